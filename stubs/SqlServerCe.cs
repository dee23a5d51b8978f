// Stand-in for SQL Server, which can't be had on these machines. When the connection string's
// Data Source ends in .sdf, LINQ to SQL takes its connection from the provider registered as
// "System.Data.SqlServerCe.3.5" (Web.config); this one hands the commands to SQLite.
using System.Collections;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();
        public override DbConnection CreateConnection() => new SqlCeConnection();
    }

    public class SqlCeConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public override string ConnectionString { get => Inner.ConnectionString; set => Inner.ConnectionString = value; }
        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();
        /// <summary>
        /// This stub ignores the isolationLevel argument and SQLite opens the transaction at its
        /// default level, unlike SqlCeConnection, which starts the transaction at the level
        /// requested.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => new SqlCeTransaction(this);
        protected override DbCommand CreateDbCommand() => new SqlCeCommand { Connection = this };
    }

    public class SqlCeTransaction : DbTransaction
    {
        readonly SqlCeConnection connection;
        internal readonly SqliteTransaction Inner;

        public SqlCeTransaction(SqlCeConnection connection) { this.connection = connection; Inner = connection.Inner.BeginTransaction(); }
        protected override DbConnection DbConnection => connection;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();
    }

    public class SqlCeCommand : DbCommand
    {
        readonly SqliteCommand inner = new SqliteCommand();
        SqlCeConnection connection;
        SqlCeTransaction transaction;

        // T-SQL that SQLite does not take, rewritten to what it does.
        string Sql
        {
            get
            {
                // Unlike SqlCeCommand, which runs its text as given, this stub rewrites it first:
                // "[dbo]." is dropped, the identity read becomes last_insert_rowid(), and a
                // leading "SELECT TOP (5) " becomes "SELECT " with " LIMIT 5" appended at the end.
                string sql = CommandText.Replace("[dbo].", "").Replace("CONVERT(Int,@@IDENTITY)", "last_insert_rowid()");
                Match top = Regex.Match(sql, @"^SELECT TOP \(?(\d+)\)? ");
                return top.Success ? "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value : sql;
            }
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get => connection; set { connection = (SqlCeConnection)value; inner.Connection = connection?.Inner; } }
        protected override DbParameterCollection DbParameterCollection => inner.Parameters;
        protected override DbTransaction DbTransaction { get => transaction; set { transaction = (SqlCeTransaction)value; inner.Transaction = transaction?.Inner; } }
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => inner.CreateParameter();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { inner.CommandText = Sql; return new SqlCeDataReader(inner.ExecuteReader(behavior)); }
        public override int ExecuteNonQuery() { inner.CommandText = Sql; return inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { inner.CommandText = Sql; return inner.ExecuteScalar(); }
    }

    public class SqlCeDataReader : DbDataReader
    {
        readonly SqliteDataReader inner;

        public SqlCeDataReader(SqliteDataReader inner) { this.inner = inner; }
        public override object this[int ordinal] => inner[ordinal];
        public override object this[string name] => inner[name];
        public override int Depth => inner.Depth;
        public override int FieldCount => inner.FieldCount;
        public override bool HasRows => inner.HasRows;
        public override bool IsClosed => inner.IsClosed;
        public override int RecordsAffected => inner.RecordsAffected;
        public override bool GetBoolean(int ordinal) => inner.GetBoolean(ordinal);
        public override byte GetByte(int ordinal) => inner.GetByte(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => inner.GetChar(ordinal);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override string GetDataTypeName(int ordinal) => inner.GetDataTypeName(ordinal);
        public override DateTime GetDateTime(int ordinal) => inner.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => inner.GetDecimal(ordinal);
        public override double GetDouble(int ordinal) => inner.GetDouble(ordinal);
        public override IEnumerator GetEnumerator() => inner.GetEnumerator();
        public override Type GetFieldType(int ordinal) => inner.GetFieldType(ordinal);
        public override float GetFloat(int ordinal) => inner.GetFloat(ordinal);
        public override Guid GetGuid(int ordinal) => inner.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => inner.GetInt16(ordinal);
        public override int GetInt32(int ordinal) => inner.GetInt32(ordinal);
        public override long GetInt64(int ordinal) => inner.GetInt64(ordinal);
        public override string GetName(int ordinal) => inner.GetName(ordinal);
        public override int GetOrdinal(string name) => inner.GetOrdinal(name);
        public override string GetString(int ordinal) => inner.GetString(ordinal);
        public override object GetValue(int ordinal) => inner.GetValue(ordinal);
        public override int GetValues(object[] values) => inner.GetValues(values);
        public override bool IsDBNull(int ordinal) => inner.IsDBNull(ordinal);
        public override bool NextResult() => inner.NextResult();
        public override bool Read() => inner.Read();
        public override void Close() => inner.Close();
    }
}
