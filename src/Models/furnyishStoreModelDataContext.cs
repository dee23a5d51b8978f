/*
 * Maps four tables of furnyishStoreDB to classes for LINQ to SQL and exposes each one as a
 * queryable table on a single DataContext. Furniture rows are the hub: display items and user
 * orders each point to one through their FID column, and LINQ to SQL follows that key to load the
 * linked FurnitureTable on demand through a private EntityRef. The database fills in each Id on
 * insert.
 */
namespace FurnyishStore.Models
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;

	[Table(Name="dbo.FurnitureTable")]
	public class FurnitureTable
	{
		/// <summary>
		/// IsDbGenerated makes LINQ to SQL leave Id out of inserts and copy the new identity into
		/// this property after SubmitChanges.
		/// </summary>
		[Column(DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id { get; set; }
		[Column] public string ItemName { get; set; }
		[Column] public double? ItemPrice { get; set; }
		[Column] public string ItemDescription { get; set; }
		[Column] public string ItemType { get; set; }
		[Column] public string ItemSubType { get; set; }
		[Column] public int? ItemQuantity { get; set; }
	}

	[Table(Name="dbo.DisplayItem")]
	public class DisplayItem
	{
		/// <summary>
		/// Stays unloaded until the FurnitureTable property is read, then holds the furniture row
		/// whose primary key Id equals FID.
		/// </summary>
		private EntityRef<FurnitureTable> _FurnitureTable;

		[Column(DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id { get; set; }
		[Column] public int FID { get; set; }

		[Association(Storage="_FurnitureTable", ThisKey="FID", IsForeignKey=true)]
		public FurnitureTable FurnitureTable { get { return _FurnitureTable.Entity; } set { _FurnitureTable.Entity = value; } }
	}

	[Table(Name="dbo.furnyishStoreTable")]
	public class furnyishStoreTable
	{
		[Column(DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id { get; set; }
		[Column] public string FirstName { get; set; }
		[Column] public string LastName { get; set; }
		[Column] public string Email { get; set; }
		[Column] public string Phone { get; set; }
		[Column] public string Gender { get; set; }
		[Column] public string Password { get; set; }
		[Column] public string ConfirmPassword { get; set; }
	}

	[Table(Name="dbo.UserOrder")]
	public class UserOrder
	{
		private EntityRef<FurnitureTable> _FurnitureTable;

		[Column(DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id { get; set; }
		[Column] public int FID { get; set; }
		[Column] public int? ItemQuantity { get; set; }
		[Column] public string ItemType { get; set; }
		[Column] public DateTime? Date { get; set; }

		[Association(Storage="_FurnitureTable", ThisKey="FID", IsForeignKey=true)]
		public FurnitureTable FurnitureTable { get { return _FurnitureTable.Entity; } set { _FurnitureTable.Entity = value; } }
	}

	[Database(Name="furnyishStoreDB")]
	public class furnyishStoreModelDataContext : DataContext
	{
		/// <summary>
		/// Static, so every context instance shares one attribute mapping instead of building its
		/// own.
		/// </summary>
		private static MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// Looks up the furnyishStoreDBConnectionString entry each time a context is created; if
		/// that entry is missing, the indexer returns null and this constructor throws.
		/// </summary>
		public furnyishStoreModelDataContext() :
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["furnyishStoreDBConnectionString"].ConnectionString, mappingSource)
		{
		}

		public Table<FurnitureTable> FurnitureTables { get { return this.GetTable<FurnitureTable>(); } }
		public Table<DisplayItem> DisplayItems { get { return this.GetTable<DisplayItem>(); } }
		public Table<furnyishStoreTable> furnyishStoreTables { get { return this.GetTable<furnyishStoreTable>(); } }
		public Table<UserOrder> UserOrders { get { return this.GetTable<UserOrder>(); } }
	}
}
