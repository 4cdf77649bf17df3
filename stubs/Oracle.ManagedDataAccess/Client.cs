// Stand-in for the Oracle managed client (Oracle.ManagedDataAccess.Client), which can't be had here:
// the types and members the DAL and TelraVio call. Connections and commands run against the
// in-memory database in OracleStandIn.cs, which says how commands are answered and logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Oracle.ManagedDataAccess.Client
{
    /// <summary>The provider factory: creates the client's connections, commands, parameters and adapters.</summary>
    public sealed class OracleClientFactory : DbProviderFactory
    {
        public static readonly OracleClientFactory Instance = new OracleClientFactory();

        private OracleClientFactory()
        {
        }

        public override DbCommand CreateCommand() => new OracleCommand();
        public override DbConnection CreateConnection() => new OracleConnection();
        public override DbParameter CreateParameter() => new OracleParameter();
        public override DbDataAdapter CreateDataAdapter() => new OracleDataAdapter();
    }

    /// <summary>Oracle types of parameters (values as the Oracle client numbers them).</summary>
    public enum OracleDbType
    {
        Blob = 102,
        RefCursor = 121,
        Varchar2 = 126
    }

    /// <summary>An error the database reports, with its Oracle error number (e.g. 1017).</summary>
    public sealed class OracleException : DbException
    {
        internal OracleException(int number, string message)
            : base(message)
        {
            Number = number;
        }

        public int Number { get; }
    }

    /// <summary>A connection; opening it checks the login against the stand-in's users.</summary>
    public sealed class OracleConnection : DbConnection
    {
        private ConnectionState state = ConnectionState.Closed;

        public OracleConnection()
        {
        }

        public OracleConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString { get; set; }
        public override string Database => string.Empty;
        public override string DataSource => Setting("Data Source");
        public override string ServerVersion => string.Empty;
        public override ConnectionState State => state;

        public override void Open()
        {
            if (state == ConnectionState.Open)
                throw new InvalidOperationException("Connection is already open");
            OracleStandIn.Login(DataSource, Setting("User Id"), Setting("Password"));
            state = ConnectionState.Open;
        }

        /// <summary>Logs in with the connection's password and changes it to the new one.</summary>
        public void OpenWithNewPassword(string newPassword)
        {
            Open();
            OracleStandIn.ChangePassword(Setting("User Id"), newPassword);
        }

        public override void Close()
        {
            state = ConnectionState.Closed;
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        public new OracleCommand CreateCommand()
        {
            return new OracleCommand { Connection = this };
        }

        protected override DbCommand CreateDbCommand() => CreateCommand();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            RequireOpen(this);
            return new OracleTransaction(this, isolationLevel);
        }

        internal static void RequireOpen(DbConnection connection)
        {
            if (connection == null || connection.State != ConnectionState.Open)
                throw new InvalidOperationException("Connection must be open for this operation");
        }

        private string Setting(string name)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? string.Empty };
            object value;
            return builder.TryGetValue(name, out value) ? Convert.ToString(value) : null;
        }
    }

    /// <summary>A transaction; Commit and Rollback are logged as "COMMIT" and "ROLLBACK".</summary>
    public sealed class OracleTransaction : DbTransaction
    {
        private OracleConnection connection;
        private readonly IsolationLevel isolationLevel;

        internal OracleTransaction(OracleConnection connection, IsolationLevel isolationLevel)
        {
            this.connection = connection;
            this.isolationLevel = isolationLevel;
        }

        public override IsolationLevel IsolationLevel => isolationLevel;
        protected override DbConnection DbConnection => connection;

        public override void Commit() => End("COMMIT");
        public override void Rollback() => End("ROLLBACK");

        private void End(string text)
        {
            if (connection == null)
                throw new InvalidOperationException("Transaction has already been completed");
            OracleConnection.RequireOpen(connection);
            OracleStandIn.LogEnd(text);
            connection = null;
        }
    }

    /// <summary>A command, answered by the stand-in database.</summary>
    public sealed class OracleCommand : DbCommand
    {
        private readonly OracleParameterCollection parameters = new OracleParameterCollection();

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction { get; set; }
        protected override DbParameterCollection DbParameterCollection => parameters;

        public new OracleParameterCollection Parameters => parameters;
        public bool BindByName { get; set; }
        public int ArrayBindCount { get; set; }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter() => new OracleParameter();

        public override int ExecuteNonQuery()
        {
            int rowsAffected;
            Run(out rowsAffected);
            return rowsAffected;
        }

        /// <summary>The first column of the first row of the first result, or null when there is none.</summary>
        public override object ExecuteScalar()
        {
            int rowsAffected;
            DataTable first = Run(out rowsAffected).FirstOrDefault();
            return first != null && first.Rows.Count > 0 && first.Columns.Count > 0 ? first.Rows[0][0] : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            int rowsAffected;
            List<DataTable> results = Run(out rowsAffected);
            if (results.Count == 0)
                results.Add(new DataTable());
            return new DataTableReader(results.ToArray());
        }

        private List<DataTable> Run(out int rowsAffected)
        {
            OracleConnection.RequireOpen(Connection);
            return OracleStandIn.Execute(this, out rowsAffected);
        }
    }

    /// <summary>A parameter; OracleDbType (RefCursor = 121) is kept apart from DbType.</summary>
    public sealed class OracleParameter : DbParameter
    {
        public OracleParameter()
        {
        }

        public OracleParameter(string parameterName, OracleDbType oracleDbType, object value, ParameterDirection direction)
        {
            ParameterName = parameterName;
            OracleDbType = oracleDbType;
            Value = value;
            Direction = direction;
        }

        public OracleDbType OracleDbType { get; set; } = OracleDbType.Varchar2;
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }

        public override void ResetDbType()
        {
            DbType = DbType.String;
        }
    }

    /// <summary>The parameters of a command; names are looked up without regard to case.</summary>
    public sealed class OracleParameterCollection : DbParameterCollection
    {
        private readonly List<OracleParameter> items = new List<OracleParameter>();

        public OracleParameter Add(string name, OracleDbType oracleDbType, ParameterDirection direction)
        {
            return Add(name, oracleDbType, null, direction);
        }

        public OracleParameter Add(string name, OracleDbType oracleDbType, object value, ParameterDirection direction)
        {
            OracleParameter parameter = new OracleParameter(name, oracleDbType, value, direction);
            items.Add(parameter);
            return parameter;
        }

        public override int Count => items.Count;
        public override object SyncRoot => items;
        public override int Add(object value)
        {
            items.Add((OracleParameter)value);
            return items.Count - 1;
        }
        public override void AddRange(Array values)
        {
            foreach (object value in values)
                Add(value);
        }
        public override void Clear() => items.Clear();
        public override bool Contains(object value) => items.Contains(value as OracleParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => items.GetEnumerator();
        public override int IndexOf(object value) => items.IndexOf(value as OracleParameter);
        public override int IndexOf(string parameterName) => items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        public override void Insert(int index, object value) => items.Insert(index, (OracleParameter)value);
        public override void Remove(object value) => items.Remove(value as OracleParameter);
        public override void RemoveAt(int index) => items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => items.RemoveAt(Find(parameterName));
        protected override DbParameter GetParameter(int index) => items[index];
        protected override DbParameter GetParameter(string parameterName) => items[Find(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => items[index] = (OracleParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => items[Find(parameterName)] = (OracleParameter)value;

        private int Find(string parameterName)
        {
            int index = IndexOf(parameterName);
            if (index < 0)
                throw new IndexOutOfRangeException("Parameter not found: " + parameterName);
            return index;
        }
    }

    /// <summary>A data adapter over OracleCommand; filling works as for any ADO.NET provider.</summary>
    public sealed class OracleDataAdapter : DbDataAdapter
    {
    }
}
