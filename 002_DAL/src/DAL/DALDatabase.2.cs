using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using BelmeRa.DAL;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using EntDatabase = Microsoft.Practices.EnterpriseLibrary.Data.Database;

namespace DAL
{
    /// <summary>
    /// Extension helpers over the Enterprise Library Database that build per-user connections, read
    /// output parameters and turn result strings into exceptions.
    /// </summary>
    internal static class DALDatabase
    {
        /// <summary>
        /// Get data base class for a
        /// user connection to Database instance
        /// </summary>
        /// <param name="vUserSC">Object of type UserSC</param>
        /// <param name="DecryptPassword">
        /// Set to true if you are UserSC password was encrypted with AES Encryption Algorithm 
        /// </param>
        internal static EntDatabase GetDatabase(UserSC vUserSC, bool DecryptPassword = false)
        {
            string conStr = string.Empty;
            // The user of the call being served on this thread, read by BLLCompressor.
            BelmeRa.User.Current = vUserSC;
            try
            {
                // Branch logins get a connection string with pooling off, so each connection is
                // closed for real when released; other logins use the provider's default pooling.
                if (vUserSC.IsBranchLogin == "Y")
                    conStr = string.Format(@"Data Source={0};User Id={1};Password={2};pooling=false;", vUserSC.DataString,
                        vUserSC.LoginName,
                        DecryptPassword ? EncryptionUtility.Decrypt(vUserSC.Password) : vUserSC.Password);
                else conStr = string.Format(@"Data Source={0};User Id={1};Password={2};", vUserSC.DataString,
                    vUserSC.LoginName,
                    DecryptPassword ? EncryptionUtility.Decrypt(vUserSC.Password) : vUserSC.Password);
                // The factory comes from OracleDataAccess, not from GetDbProvider below, so the
                // managed Oracle client is what backs this database.
                return new GenericDatabase(conStr, OracleDataAccess.DbProviderFactory);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static string getConnectionString(UserSC vUserSC)
        {
            try
            {
                // The password is always decrypted here, so this expects an encrypted UserSC
                // password; any failure, including a null user, yields null rather than an
                // exception.
                return string.Format(@"Data Source={0};User Id={1};Password={2};Pooling=FALSE;", vUserSC.DataString,
                       vUserSC.LoginName,
                       EncryptionUtility.Decrypt(vUserSC.Password));
            }
            catch
            {
                return null;
            }
        }
        internal static DbProviderFactory GetDbProvider()
        {
            // BaseDirectory ends with a separator, so the DLL must sit directly in the application
            // folder.
            string path = string.Format(@"{0}Oracle.DataAccess.dll", AppDomain.CurrentDomain.BaseDirectory);
            Assembly token = Assembly.LoadFile(path);

            // The second argument makes the type-name lookup case-insensitive; a null instance
            // would come back if the type is not found.
            dynamic providerFactory = token.CreateInstance("Oracle.DataAccess.Client.OracleClientFactory", true);
            return providerFactory;
        }
        /// <typeparam name="T">Data Type to cast output of method</typeparam>
        /// <param name="currentDatabase">Calling DalDatabase currentDatabase object</param>
        /// <param name="DbCommand">As DbCommand object</param>
        /// <param name="ParameterName">Output Value</param>
        internal static T GetValue<T>(this EntDatabase currentDatabase, DbCommand DbCommand, string ParameterName)
        {
            object objOut = currentDatabase.GetParameterValue(DbCommand, ParameterName);
            // Null, DBNull and empty text all map to default(T), e.g. 0 for int, so callers cannot
            // tell "no value" from a real zero.
            if (objOut == null || objOut == DBNull.Value || string.IsNullOrEmpty(Convert.ToString(objOut)))
            {
                return default(T);
            }
            else
            {
                // Any output containing "error" in any case is treated as no value rather than
                // converted, so a failing procedure yields default(T) instead of a cast exception.
                if (Convert.ToString(objOut).ToLower().Contains("error"))
                {
                    return default(T);
                }
                else
                {
                    // ChangeType uses the current culture, so a value such as "1,5" converts
                    // differently on differently configured machines.
                    T objT = (T)Convert.ChangeType(objOut, typeof(T));
                    return objT;
                }
            }
        }
        internal static DateTime GetDateTime(this EntDatabase currentDatabase, DbCommand DbCommand, string ParameterName)
        {
            object objOut = currentDatabase.GetParameterValue(DbCommand, ParameterName);
            if (objOut == null || objOut == DBNull.Value || string.IsNullOrEmpty(Convert.ToString(objOut)))
            {
                return default(DateTime);
            }
            else
            {
                string vDate = objOut.ToString().Trim();
                // Trimmed first so padded CHAR output still parses.
                DateTime objDT = ModelConverters.DateTime(vDate);
                return objDT;
            }
        }
        internal static string GetValue(this EntDatabase currentDatabase, DbCommand DbCommand, string ParameterName)
        {
            object objOut = currentDatabase.GetParameterValue(DbCommand, ParameterName);
            if (objOut == DBNull.Value || objOut == null || Convert.ToString(objOut) == string.Empty)
            {
                return string.Empty;
            }
            else
            {
                // Every "OK" is removed, not just a leading marker, e.g. "OK 42" becomes "42" but
                // "BOOKED" becomes "BOED".
                return Convert.ToString(objOut).Replace("OK", "").Trim();
            }
        }
        /// <summary>
        /// Set the ocResult Parameter in the data base command 
        /// as Output parameter
        /// </summary>
        /// <param name="currentDatabase">must be a valid Database object</param>
        /// <param name="DbCommand">valid DbCommand object</param>
        internal static void SetResult(this EntDatabase currentDatabase, DbCommand DbCommand)
        {
            // The size must be large enough for the longest result or error text the procedure
            // writes.
            currentDatabase.AddOutParameter(DbCommand, "ocresult", DbType.AnsiString, DALResources.ResultSize);
        }
        /// <summary>
        /// Get the curresponding results from the 
        /// DbCommand ocResult parameter
        /// </summary>
        /// <param name="currentDatabase">must be a valid Database object</param>
        /// <param name="DbCommand">valid DbCommand object</param>
        internal static string GetResult(this EntDatabase currentDatabase, DbCommand DbCommand)
        {
            string result = string.Empty;
            try
            {
                result = currentDatabase.GetValue(DbCommand, "ocresult");
                // Throws when the result reports an Oracle error, alert, error or "msgww", so a
                // returned value means the call succeeded.
                DALException.SendResultException(result);
                return result;
            }
            catch (Exception ex)
            {
                // SendException always rethrows for a non-null exception, so the return below is
                // reached only on success.
                DALException.SendException(ex);
            }
            return result;
        }
        /// <summary>
        /// Get the curresponding results from the 
        /// DbCommand ocResult parameter
        /// </summary>
        /// <param name="currentDatabase">must be a valid Database object</param>
        /// <param name="DbCommand">valid DbCommand object</param>
        internal static string GetResultToRollBack(this EntDatabase currentDatabase, DbCommand DbCommand)
        {
            string result = string.Empty;
            try
            {
                object objOut = currentDatabase.GetParameterValue(DbCommand, "ocresult");
                result = Convert.ToString(objOut).Trim();

                // Checked before "error" so ORA- messages surface as unhandled Oracle exceptions
                // and the transaction is left uncommitted.
                if (result.ToLower().Contains("ora-"))
                {
                    result = DALException.FormatError(result);
                    DbCommand.Transaction.Rollback();
                    DbCommand.Connection.Close();
                    throw new CustomException("UnHandled OracleException", result, ExceptionType.Default);
                }
                if (result.ToLower().Contains("error"))
                {
                    // Relies on ExecuteReaderToRollBack having opened the connection and
                    // transaction on this command; otherwise Transaction is null here.
                    DbCommand.Transaction.Rollback();
                    DbCommand.Connection.Close();
                }
                else if (result.ToLower().Contains("ok"))
                {
                    // Only uppercase "OK" is removed, while the test above matched any case.
                    result = result.Replace("OK", string.Empty).Trim();
                    DbCommand.Transaction.Commit();
                    DbCommand.Connection.Close();
                }
                else
                {
                    DbCommand.Transaction.Rollback();
                    DbCommand.Connection.Close();
                    return DALException.FormatError(result);
                }

                return DALException.FormatError(result);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            return result;
        }

        /// <summary>
        /// Add a ref parameter to the returns from a stored function
        /// in the data base command
        /// </summary>
        /// <param name="currentDatabase">must be a valid Database object</param>
        /// <param name="DbCommand">valid DbCommand object</param>
        /// <param name="CursorName">Name of the cursor parameter in store function</param>
        internal static void AddCursor(this EntDatabase currentDatabase, DbCommand DbCommand, string CursorName)
        {
            ((OracleCommand)DbCommand).Parameters.Add(CursorName, OracleDbType.RefCursor, ParameterDirection.Output);
        }
        /// <summary>
        /// Execute a database command and return result
        /// as a single dat atable
        /// </summary>
        internal static DataTable ExecuteDataTable(this EntDatabase currentDatabase, DbCommand DbCommand, string vTableName = "Table1")
        {
            // Every table after the first stays in the discarded DataSet.
            DataSet tmpDs = currentDatabase.ExecuteDataSet(DbCommand);
            DataTable tmpDt = null;
            if (tmpDs.Tables.Count > 0)
            {
                tmpDt = tmpDs.Tables[0];
                tmpDs.Tables.RemoveAt(0);
            }
            // If no table came back, tmpDt is still null and this line throws a
            // NullReferenceException.
            tmpDt.TableName = vTableName;
            return tmpDt;
        }
        /// <summary>
        /// Execute a database command and return result
        /// as a dat aset
        /// </summary>
        internal static DataSet ExecuteDataSet(this EntDatabase currentDatabase, DbCommand DbCommand, params string[] vTableNames)
        {
            DataSet ds = new DataSet();
            currentDatabase.LoadDataSet(DbCommand, ds, vTableNames);
            return ds;
        }
        /// <summary>
        /// Execute a database command and return result
        /// as a single first data reader
        /// </summary>
        internal static void ExecuteReader(this EntDatabase currentDatabase, DbCommand DbCommand, DALBase.BorrowReader vBorrowReader)
        {
            using (Microsoft.Practices.EnterpriseLibrary.Data.DataReaderWrapper dr = currentDatabase.ExecuteReader(DbCommand) as Microsoft.Practices.EnterpriseLibrary.Data.DataReaderWrapper)
            {
                // The wrapper is unwrapped so the callback gets the provider reader with its
                // Oracle-specific members.
                DbDataReader rp = dr.InnerReader as DbDataReader;
                vBorrowReader(rp);
            }
        }
        /// <summary>
        /// Execute a database command and return result
        /// as a single data reader after a data anaylsis
        /// </summary>
        internal static void ExecuteReader(this EntDatabase currentDatabase, DbCommand DbCommand, DALBase.BorrowReader vBorrowReader, bool vAnalyseData)
        {
            // The analysis pass runs the command once more before the reader, so it is only for
            // debugging with side-effect-free commands.
            if (vAnalyseData)
            {
                if (Debugger.IsAttached)
                {
                    DataSet mDSet = currentDatabase.ExecuteDataSet(DbCommand);
                    Debug.WriteLine(mDSet);
                    Debug.WriteLine(mDSet.GetAllTablesColumnsNames());
                    Debugger.Break();
                }
            }
            using (Microsoft.Practices.EnterpriseLibrary.Data.DataReaderWrapper dr = currentDatabase.ExecuteReader(DbCommand) as Microsoft.Practices.EnterpriseLibrary.Data.DataReaderWrapper)
            {
                DbDataReader rp = dr.InnerReader as DbDataReader;
                vBorrowReader(rp);
            }
        }
        /// <summary>
        /// Execute a database command and return result
        /// as a single data reader of particular single first resultset
        /// </summary>
        internal static void ExecuteReader(this EntDatabase currentDatabase, DbCommand DbCommand, DALBase.BorrowReader vBorrowReader, int vResultSet)
        {
            using (Microsoft.Practices.EnterpriseLibrary.Data.DataReaderWrapper dr = currentDatabase.ExecuteReader(DbCommand) as Microsoft.Practices.EnterpriseLibrary.Data.DataReaderWrapper)
            {
                DbDataReader rp = dr.InnerReader as DbDataReader;
                // vResultSet is a zero-based index; e.g. 2 skips two result sets and hands over
                // the third. NextResult's false return is ignored.
                for (int count = 0; count < vResultSet; count++)
                {
                    rp.NextResult();
                }
                vBorrowReader(rp);
            }
        }
        /// <summary>
        /// Execute a database command and return result
        /// as a single first data reader when transaction is in
        /// progess
        /// </summary>
        internal static void ExecuteReaderToRollBack(this EntDatabase currentDatabase, DbCommand DbCommand, DALBase.BorrowReader vBorrowReader)
        {
            // A new connection and transaction are opened here and left open on success;
            // GetResultToRollBack must be called afterwards to commit or roll back and close.
            DbCommand.Connection = currentDatabase.CreateConnection();
            DbCommand.Connection.Open();
            DbCommand.Transaction = DbCommand.Connection.BeginTransaction();
            try
            {
                using (DbDataReader dr = currentDatabase.ExecuteReader(DbCommand, DbCommand.Transaction) as DbDataReader)
                {
                    vBorrowReader(dr);
                }
            }
            catch
            {
                DbCommand.Transaction.Rollback();
                DbCommand.Connection.Close();
                throw;
            }
        }
        /// <summary>
        /// Get all the column names of a particular 
        /// table in the data set
        /// </summary>
        internal static string GetColumnsNames(this DataSet mDataset, string TableName)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataColumn item in mDataset.Tables[TableName].Columns)
            {
                sb.AppendLine(item.ColumnName);
            }
            // Breaks into an attached debugger on every call.
            if (Debugger.IsAttached)
            {
                Debug.WriteLine(sb.ToString());
                Debugger.Break();
            }
            return sb.ToString();
        }
        /// <summary>
        /// Get all the column anmes of all the table in a dataset
        /// </summary>
        internal static string GetAllTablesColumnsNames(this DataSet mDataset)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataTable TableName in mDataset.Tables)
            {
                sb.AppendLine(TableName.TableName);
                foreach (DataColumn item in TableName.Columns)
                {
                    sb.AppendLine(item.ColumnName);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Get all the column names of a particular 
        /// table index in the data set
        /// </summary>
        internal static string GetColumnsNames(this DataSet mDataset, int TableIndex)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataColumn item in mDataset.Tables[TableIndex].Columns)
            {
                sb.AppendLine(item.ColumnName);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Execute an instance of DBCommand 
        /// and cast the result as integer
        /// </summary>
        internal static int ExecuteScalarInt(this EntDatabase currentDatabase, DbCommand DbCommand)
        {
            int intResult = 0;
            object Result = currentDatabase.ExecuteScalar(DbCommand);
            // A null, non-numeric or out-of-range scalar silently becomes 0.
            int.TryParse(Convert.ToString(Result), out intResult);
            return intResult;
        }
        /// <summary>
        /// Execute an instance of DBCommand 
        /// and cast the result as double
        /// </summary>
        internal static double ExecuteScalarDouble(this EntDatabase currentDatabase, DbCommand DbCommand)
        {
            double intResult = 0.0;
            object Result = currentDatabase.ExecuteScalar(DbCommand);
            // Parsing uses the current culture, so the decimal separator depends on the machine.
            double.TryParse(Convert.ToString(Result), out intResult);
            return intResult;
        }
        /// <summary>
        /// Execute an instance of DBCommand 
        /// and cast the result as string
        /// </summary>
        internal static string ExecuteScalarString(this EntDatabase currentDatabase, DbCommand DbCommand)
        {
            object Result = currentDatabase.ExecuteScalar(DbCommand);
            // A null scalar becomes an empty string rather than throwing.
            return Convert.ToString(Result).Trim();
        }
        /// <summary>
        /// Stream a BLOB as an input parameter in a DBCommand command
        /// </summary>
        internal static void AddBLOB(this EntDatabase vDatabase, DbCommand DbCommand, string vParameterName, dynamic vValue)
        {
            DbParameter blob = DbCommand.CreateParameter();
            blob.DbType = DbType.Binary;
            blob.ParameterName = vParameterName;
            blob.Direction = ParameterDirection.Input;
            blob.Value = vValue;
            DbCommand.Parameters.Add(blob);
        }
        /// <summary>
        /// Compile the query to create a BEGIN...END; block with OPEN :ref FOR ... statement
        /// </summary>
        internal static string QueryGenerator(params string[] vQuery)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("begin ");
            for (int i = 0; i < vQuery.Length; i++)
            {
                // Placeholders are numbered from 1, e.g. two queries give "begin  open :1 for q1;
                // open :2 for q2;  end;", so callers must add one RefCursor parameter per query in
                // that order.
                sb.AppendFormat(" open :{0} for", i + 1);
                sb.AppendFormat(" {0}; ", vQuery[i]);
            }
            sb.Append(" end;");
            return sb.ToString();
        }
        /// <summary>
        /// Replace DBNull data with 0
        /// </summary>
        internal static int ReplaceDBnull(object vSource)
        {
            if (vSource == DBNull.Value)
                return 0;
            // Null is treated like DBNull and returns 0; non-numeric text throws.
            return Convert.ToInt32(vSource ?? "0");
        }
        /// <summary>
        /// Convert the DataTime vaue to a string format dd/MM/yyyy
        /// </summary>
        internal static string GetDate(DateTime vSource)
        {
            string objDate = string.Empty;
            objDate = vSource.ToString(DALResources.DateFormat, CultureInfo.InvariantCulture);
            return objDate;
        }
        /// <summary>
        /// Convert the DataTime vaue to a string format dd/MM/yyyy
        /// </summary>
        internal static string GetDate(DateTime? vSource)
        {
            string objDate = string.Empty;
            DateTime tmpDT;
            // Round-trips through the current culture's text, so null gives an empty string.
            if (DateTime.TryParse(Convert.ToString(vSource), out tmpDT))
            {
                objDate = tmpDT.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            else objDate = "";
            return objDate;
        }
    }
}
