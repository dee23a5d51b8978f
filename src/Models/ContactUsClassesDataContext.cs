/*
 * Maps the ContactTable table of furnyishStoreDB for LINQ to SQL. ContactTable holds one contact
 * message and raises change events that let the data context track edits.
 * ContactUsClassesDataContext connects to the database and exposes the table as ContactTables. Id
 * is assigned by the database on insert.
 */
namespace FurnyishStore.Models
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ContactTable")]
	public class ContactTable : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single args object with an empty property name is reused for every changing event,
		/// because listeners only need to know that some change is coming.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Name;
		
		private string _Email;
		
		private string _Phone;
		
		private string _Message;
		
		public ContactTable()
		{
		}
		
		/// <summary>
		/// IsDbGenerated together with AutoSync.OnInsert means the new identity value is copied
		/// back into Id after SubmitChanges inserts the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// The equality check skips both events when the same value is assigned, so the
				// context does not mark the row as changed.
				if ((this._Id != value))
				{
					// Changing is raised before the field is written, so a tracking context can
					// copy the original values first.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(50)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="VarChar(50)")]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Phone", DbType="VarChar(20)")]
		public string Phone
		{
			get
			{
				return this._Phone;
			}
			set
			{
				if ((this._Phone != value))
				{
					this.SendPropertyChanging();
					this._Phone = value;
					this.SendPropertyChanged("Phone");
				}
			}
		}
		
		/// <summary>
		/// The VarChar sizes describe the columns only; the setters accept strings of any length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Message", DbType="VarChar(200)")]
		public string Message
		{
			get
			{
				return this._Message;
			}
			set
			{
				if ((this._Message != value))
				{
					this.SendPropertyChanging();
					this._Message = value;
					this.SendPropertyChanged("Message");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, this one builds new args each time so listeners learn
				// which property changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="furnyishStoreDB")]
	public class ContactUsClassesDataContext : System.Data.Linq.DataContext
	{

		/// <summary>
		/// One static mapping source is shared by every instance, so the Table and Column
		/// attributes are read once.
		/// </summary>
		private static global::System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// Reads the named connection string from configuration. If the entry is missing, the
		/// indexer returns null and the call throws.
		/// </summary>
		public ContactUsClassesDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["furnyishStoreDBConnectionString"].ConnectionString, mappingSource)
		{
		}
		
		public ContactUsClassesDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public ContactUsClassesDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public ContactUsClassesDataContext(string connection, global::System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public ContactUsClassesDataContext(System.Data.IDbConnection connection, global::System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public System.Data.Linq.Table<ContactTable> ContactTables
		{
			get
			{
				// Returns the table object; queries on it run only when they are enumerated or
				// submitted.
				return this.GetTable<ContactTable>();
			}
		}
	}
}
