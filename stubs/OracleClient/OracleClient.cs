// Stand-in for System.Data.OracleClient (and the Oracle server behind it), which need Oracle's native client.
// It hands every command on to MySqlConnector and a local MariaDB running in Oracle mode (stubs/mariadb.cnf):
// the connection string's Data Source is resolved through the appSettings key "System.Data.OracleClient:<Data Source>"
// (as an Oracle client resolves a service name), ":name" parameters become "@name", and "DELETE X WHERE" gets its FROM.
// Not Oracle code: written from the site's callers (DB.cs and the SqlDataSources).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.OracleClient
{
    public sealed class OracleClientFactory : DbProviderFactory
    {
        public static readonly OracleClientFactory Instance = new OracleClientFactory();

        public override DbConnection CreateConnection() { return new OracleConnection(); }
        public override DbCommand CreateCommand() { return new OracleCommand(); }
        public override DbParameter CreateParameter() { return new OracleParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new OracleDataAdapter(); }
    }

    public sealed class OracleDataAdapter : DbDataAdapter { }

    // Mono's DbProviderFactories keeps its own row for the "System.Data.OracleClient" invariant whatever the config says:
    // this module, named in Web.config, points that row at the stand-in's factory, for the site's SqlDataSources.
    public sealed class OracleClientModule : System.Web.IHttpModule
    {
        public void Init(System.Web.HttpApplication context)
        {
            DataTable providers = (DataTable)typeof(DbProviderFactories).GetMethod("GetProviderTable",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
            providers.Columns["AssemblyQualifiedName"].ReadOnly = false;
            providers.Rows.Find("System.Data.OracleClient")["AssemblyQualifiedName"] = typeof(OracleClientFactory).AssemblyQualifiedName;
        }

        public void Dispose() { }
    }

    public sealed class OracleConnection : DbConnection
    {
        string connectionString;
        internal readonly MySqlConnection Inner = new MySqlConnection();

        public OracleConnection() { }
        public OracleConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
                // Keywords other than Data Source, User ID and Password are read and dropped with
                // no error, whereas OracleClient throws an ArgumentException for a keyword it does
                // not support.
                DbConnectionStringBuilder oracle = new DbConnectionStringBuilder { ConnectionString = value };
                string dataSource = oracle.ContainsKey("Data Source") ? (string)oracle["Data Source"] : "";
                MySqlConnectionStringBuilder server = new MySqlConnectionStringBuilder(
                    ConfigurationManager.AppSettings["System.Data.OracleClient:" + dataSource] ?? "");
                if (oracle.ContainsKey("User ID")) server.UserID = (string)oracle["User ID"];
                if (oracle.ContainsKey("Password")) server.Password = (string)oracle["Password"];
                Inner.ConnectionString = server.ConnectionString;
            }
        }

        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return new OracleCommand { Connection = this }; }
    }

    public sealed class OracleParameter : DbParameter
    {
        public OracleParameter() { }
        public OracleParameter(string name, object value) { ParameterName = name; Value = value; }

        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.Object; }
    }

    public sealed class OracleParameterCollection : DbParameterCollection
    {
        readonly List<DbParameter> list = new List<DbParameter>();

        public override int Count { get { return list.Count; } }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override object SyncRoot { get { return list; } }
        public override int Add(object value) { list.Add((DbParameter)value); return list.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { list.Clear(); }
        public override bool Contains(object value) { return list.Contains((DbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)list).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return list.GetEnumerator(); }
        public override int IndexOf(object value) { return list.IndexOf((DbParameter)value); }
        public override int IndexOf(string parameterName) { return list.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { list.Insert(index, (DbParameter)value); }
        public override void Remove(object value) { list.Remove((DbParameter)value); }
        public override void RemoveAt(int index) { list.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { list.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return list[index]; }
        protected override DbParameter GetParameter(string parameterName) { return list[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { list[index] = value; }
        protected override void SetParameter(string parameterName, DbParameter value) { list[IndexOf(parameterName)] = value; }
    }

    public sealed class OracleCommand : DbCommand
    {
        readonly OracleParameterCollection parameters = new OracleParameterCollection();

        public OracleCommand() { }
        public OracleCommand(string commandText, OracleConnection connection) { CommandText = commandText; Connection = connection; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OracleConnection Connection { get; set; }
        public new OracleParameterCollection Parameters { get { return parameters; } }
        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (OracleConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        /// <summary>
        /// The transaction set here is stored but never passed to the MySQL command that ToMySql
        /// builds, unlike OracleClient, which runs the command inside the transaction it is given.
        /// </summary>
        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// CommandType and CommandTimeout are not read, so a stored procedure name goes to MySQL as
        /// plain SQL text and the command's timeout is not applied. Each parameter passes on only
        /// its name and value, so DbType, Size and Direction are dropped and output parameters get
        /// nothing back, unlike OracleClient.
        /// </summary>
        MySqlCommand ToMySql()
        {
            string sql = Regex.Replace(CommandText, @"(?<![\w:]):(?=[A-Za-z_])", "@");
            sql = Regex.Replace(sql, @"^\s*DELETE\s+(?!FROM\b)", "DELETE FROM ", RegexOptions.IgnoreCase);
            MySqlCommand command = new MySqlCommand(sql, Connection.Inner);
            foreach (DbParameter p in parameters)
                command.Parameters.AddWithValue("@" + p.ParameterName.TrimStart(':', '@'), p.Value ?? DBNull.Value);
            return command;
        }

        /// <summary>
        /// Cancel does nothing here, whereas OracleClient's Cancel tries to stop the command that
        /// is running on the connection.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new OracleParameter(); }
        public override int ExecuteNonQuery() { return ToMySql().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return ToMySql().ExecuteScalar(); }
        public new OracleDataReader ExecuteReader() { return new OracleDataReader(ToMySql().ExecuteReader()); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return new OracleDataReader(ToMySql().ExecuteReader(behavior)); }
    }

    public sealed class OracleDataReader : DbDataReader
    {
        readonly DbDataReader inner;

        internal OracleDataReader(DbDataReader inner) { this.inner = inner; }

        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override object this[int ordinal] { get { return inner[ordinal]; } }
        public override object this[string name] { get { return inner[name]; } }
        public override void Close() { inner.Close(); }
        public override bool GetBoolean(int ordinal) { return inner.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return inner.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return inner.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return inner.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return inner.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return inner.GetDouble(ordinal); }
        public override IEnumerator GetEnumerator() { return ((IEnumerable)inner).GetEnumerator(); }
        public override Type GetFieldType(int ordinal) { return inner.GetFieldType(ordinal); }
        public override float GetFloat(int ordinal) { return inner.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return inner.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return inner.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return inner.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
        public override string GetString(int ordinal) { return inner.GetString(ordinal); }
        public override object GetValue(int ordinal) { return inner.GetValue(ordinal); }
        public override int GetValues(object[] values) { return inner.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override bool NextResult() { return inner.NextResult(); }
        public override bool Read() { return inner.Read(); }
    }
}
