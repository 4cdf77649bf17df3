// Replacement for Microsoft Enterprise Library's Data Access Application Block (Database,
// GenericDatabase, DataReaderWrapper), which no package registry serves. It holds only the members
// that the DAL and TelraVio call and works as the block does: objects come from the
// DbProviderFactory the database was given; each call opens a connection of its own (or runs on the
// transaction it is given), executes and closes it again; a reader from ExecuteReader(command) closes
// its connection when it is closed.
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>A database reached through a connection string and an ADO.NET provider factory.</summary>
    public abstract class Database
    {
        protected Database(string connectionString, DbProviderFactory dbProviderFactory)
        {
            ConnectionString = connectionString;
            DbProviderFactory = dbProviderFactory;
        }

        public string ConnectionString { get; }

        public DbProviderFactory DbProviderFactory { get; }

        public virtual DbConnection CreateConnection()
        {
            DbConnection connection = DbProviderFactory.CreateConnection();
            connection.ConnectionString = ConnectionString;
            return connection;
        }

        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return CreateCommand(CommandType.StoredProcedure, storedProcedureName);
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            return CreateCommand(CommandType.Text, query);
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType)
        {
            AddParameter(command, name, dbType, 0, ParameterDirection.Input, null);
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            AddParameter(command, name, dbType, 0, ParameterDirection.Input, value);
        }

        public void AddOutParameter(DbCommand command, string name, DbType dbType, int size)
        {
            AddParameter(command, name, dbType, size, ParameterDirection.Output, null);
        }

        public virtual object GetParameterValue(DbCommand command, string name)
        {
            return command.Parameters[name].Value;
        }

        /// <summary>The reader is a DataReaderWrapper that closes its connection when it is closed.</summary>
        public virtual IDataReader ExecuteReader(DbCommand command)
        {
            DbConnection connection = OpenConnection();
            try
            {
                command.Connection = connection;
                return new RefCountingDataReader(connection, command.ExecuteReader());
            }
            catch
            {
                connection.Close();
                throw;
            }
        }

        /// <summary>Runs on the transaction's connection and returns the provider's own reader.</summary>
        public virtual IDataReader ExecuteReader(DbCommand command, DbTransaction transaction)
        {
            command.Connection = transaction.Connection;
            command.Transaction = transaction;
            return command.ExecuteReader();
        }

        public virtual int ExecuteNonQuery(DbCommand command)
        {
            using (DbConnection connection = OpenConnection())
            {
                command.Connection = connection;
                return command.ExecuteNonQuery();
            }
        }

        public virtual object ExecuteScalar(DbCommand command)
        {
            using (DbConnection connection = OpenConnection())
            {
                command.Connection = connection;
                return command.ExecuteScalar();
            }
        }

        /// <summary>The first result set is named "Table", the next ones "Table1", "Table2", ...</summary>
        public virtual DataSet ExecuteDataSet(DbCommand command)
        {
            DataSet dataSet = new DataSet();
            dataSet.Locale = CultureInfo.InvariantCulture;
            LoadDataSet(command, dataSet, "Table");
            return dataSet;
        }

        public virtual void LoadDataSet(DbCommand command, DataSet dataSet, string tableName)
        {
            LoadDataSet(command, dataSet, new[] { tableName });
        }

        /// <summary>Fills the result sets in order into the tables named, e.g. {"A", "B"} gives A and B.</summary>
        public virtual void LoadDataSet(DbCommand command, DataSet dataSet, string[] tableNames)
        {
            using (DbConnection connection = OpenConnection())
            using (DbDataAdapter adapter = DbProviderFactory.CreateDataAdapter())
            {
                command.Connection = connection;
                adapter.SelectCommand = command;
                for (int i = 0; i < tableNames.Length; i++)
                {
                    adapter.TableMappings.Add(i == 0 ? "Table" : "Table" + i, tableNames[i]);
                }
                adapter.Fill(dataSet);
            }
        }

        private DbCommand CreateCommand(CommandType commandType, string commandText)
        {
            DbCommand command = DbProviderFactory.CreateCommand();
            command.CommandType = commandType;
            command.CommandText = commandText;
            return command;
        }

        private void AddParameter(DbCommand command, string name, DbType dbType, int size, ParameterDirection direction, object value)
        {
            DbParameter parameter = DbProviderFactory.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Size = size;
            parameter.Direction = direction;
            parameter.Value = value ?? System.DBNull.Value;
            command.Parameters.Add(parameter);
        }

        private DbConnection OpenConnection()
        {
            DbConnection connection = CreateConnection();
            try
            {
                connection.Open();
            }
            catch
            {
                connection.Dispose();
                throw;
            }
            return connection;
        }
    }

    /// <summary>A Database for any ADO.NET provider, given by its factory.</summary>
    public class GenericDatabase : Database
    {
        public GenericDatabase(string connectionString, DbProviderFactory dbProviderFactory)
            : base(connectionString, dbProviderFactory)
        {
        }
    }
}
