/*
 * Builds Enterprise Library Database objects from the signed-in user's credentials and extends
 * them with helpers for output parameters, Oracle ref cursors, readers, data sets and scalars.
 * Stored procedures report their outcome through a text output parameter: SetResult adds it before
 * execution, and GetResult or GetResultToRollBack read it afterwards, turning error, alert and
 * Oracle texts into exceptions through DALException. For transactional work,
 * ExecuteReaderToRollBack opens a connection and a transaction on the command, and
 * GetResultToRollBack must be called afterwards to commit or roll back and close it.
 * QueryGenerator builds anonymous blocks whose cursor placeholders are filled by parameters added
 * with AddCursor.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using System.Data.OleDb;
using Model.Authentication;
using System.Globalization;
using System.Diagnostics;
using Model;

namespace DAL
{
    internal static class DALDatabase
    {
        /// <summary>
        /// Returns the database.
        /// </summary>
        /// <returns></returns>
        internal static Database GetDatabase( UserSC vUserSC,bool DecryptPassword=false)
        {
            string ConnectionString = string.Empty;
            string dataString = string.Empty;
            
            try
            {
                if (vUserSC.IsBranchLogin=="Y")
                {
                    ConnectionString = string.Format("Data Source={0};User Id={1};Password={2};pooling=false;",
                                                             vUserSC.DataString,
                                                             vUserSC.LoginName,
                                                             DecryptPassword ? EncryptionUtility.Decrypt(vUserSC.Password) : vUserSC.Password);
                }
                else
                {
                    ConnectionString = string.Format("Data Source={0};User Id={1};Password={2};",
                                                             vUserSC.DataString,
                                                             vUserSC.LoginName,
                                                             DecryptPassword ? EncryptionUtility.Decrypt(vUserSC.Password) : vUserSC.Password);

                }

                return new GenericDatabase(ConnectionString, BelmeRa.DAL.OracleDataAccess.DbProviderFactory);
            }
            catch (Exception excp)
            {
                throw excp;
            }
        }

        /// <summary>
        /// Always decrypts the stored password and turns pooling off. Any failure, such as
        /// decryption throwing or a null user object, yields null instead of an exception, so
        /// callers must check for null.
        /// </summary>
        public static string getConnectionString(UserSC vUserSC)
        {
            try
            {
                return string.Format("Data Source={0};User Id={1};Password={2};Pooling=FALSE;",
                                                             vUserSC.DataString,
                                                             vUserSC.LoginName,
                                                             EncryptionUtility.Decrypt(vUserSC.Password));
               
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Loads Oracle.DataAccess.dll by full path from the application base directory and creates
        /// its OracleClientFactory by reflection, matching the type name without regard to case. A
        /// missing file throws from LoadFile, while an unknown type name makes CreateInstance
        /// return null, which is returned as is.
        /// </summary>
        internal static DbProviderFactory GetDbProvider() 
        {
            string path = $"{AppDomain.CurrentDomain.BaseDirectory}Oracle.DataAccess.dll";
            var assembely = System.Reflection.Assembly.LoadFile(path);
            dynamic obj = assembely.CreateInstance("Oracle.DataAccess.Client.OracleClientFactory", true);
            return obj;
        }

        #region Database Extensions

        /// <summary>
        /// Reads an output parameter after execution. Null, DBNull, empty text and any text
        /// containing "error" in any case all yield default(T); otherwise Convert.ChangeType
        /// converts the value. For example, "42" as int gives 42, while "Error in save" as int
        /// gives 0. Text that cannot be converted throws.
        /// </summary>
        internal static T GetValue<T>(this Database currentDatabase,DbCommand DbCommand, string ParameterName)
        {
            object vObject = currentDatabase.GetParameterValue(DbCommand, ParameterName);

            if (vObject == DBNull.Value || vObject == null || Convert.ToString(vObject) == string.Empty)
            {
                return default(T);
            }
            else if (Convert.ToString(vObject).ToLower().Contains("error"))
            {
                return default(T);
            }
            else
            {
                var vReturnValue = (T)Convert.ChangeType(vObject, typeof(T));
                return vReturnValue;
            }
        }

        internal static DateTime GetDateTime(this Database currentDatabase, DbCommand DbCommand, string ParameterName)
        {

            object vObject = currentDatabase.GetParameterValue(DbCommand, ParameterName);

            if (vObject == DBNull.Value || vObject == null || Convert.ToString(vObject) == string.Empty)
            {
                return default(DateTime);
            }
            else
            {
                var objectstring = vObject.ToString().Trim();
                DateTime myDateTime = ModelConverters.DateTime(objectstring);
                return myDateTime;
            }
        }

        /// <summary>
        /// String variant used for result parameters. It removes every upper-case "OK" and trims,
        /// so "OK 1024" becomes "1024". Null or empty values give an empty string, never null.
        /// </summary>
        internal static string GetValue(this Database currentDatabase, DbCommand DbCommand, string ParameterName)
        {
            object vObject = currentDatabase.GetParameterValue(DbCommand, ParameterName);

            if (vObject == DBNull.Value || vObject == null || Convert.ToString(vObject) == string.Empty)
            {
                return string.Empty;
            }
            else
            {
                return Convert.ToString(vObject).Replace("OK", "").Trim();
            }
        }

        /// <summary>
        /// Adds the ocresult output parameter with size ResultSize (5000) so the procedure can
        /// write its outcome text. It must be added before execution and read afterwards with
        /// GetResult or GetResultToRollBack.
        /// </summary>
        internal static void SetResult(this Database currentDatabase, DbCommand DbCommand)
        {
            currentDatabase.AddOutParameter(DbCommand, DALResources.DBResult, DbType.AnsiString, DALResources.ResultSize);
        }

        /// <summary>
        /// SendResultException throws a CustomException for Oracle, alert, error or msgww texts, so
        /// reaching the return means the procedure reported success. Exceptions raised by the
        /// checks go through SendException, which rethrows a CustomException unchanged and wraps
        /// anything else.
        /// </summary>
        internal static string GetResult(this Database currentDatabase, DbCommand DbCommand)
        {
            string vResultString = string.Empty;
            try
            {
                vResultString = GetValue(currentDatabase, DbCommand, DALResources.DBResult);
                DALException.SendResultException(vResultString);
                return vResultString;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            return vResultString;
        }

        /// <summary>
        /// Needs the command's Connection and Transaction as set by ExecuteReaderToRollBack. Checks
        /// run in order: text containing "ora" throws as an unhandled Oracle error before the error
        /// check; text containing "error" rolls back and closes; text containing "ok" has "OK"
        /// removed, then commits and closes. Text matching none of these leaves the transaction and
        /// connection as they are. Example: "OK Saved" commits and returns "Saved", and "Error:
        /// duplicate" rolls back and returns ": duplicate".
        /// </summary>
        internal static string GetResultToRollBack(this Database currentDatabase, DbCommand DbCommand)
        {
            string vResultString = string.Empty;
            try
            {
                object vObject = currentDatabase.GetParameterValue(DbCommand, DALResources.DBResult);
                vResultString = Convert.ToString(vObject).Trim();

                if (vResultString.ToLower().Contains("ora")) //for UnhandledOracle errors
                {
                    vResultString = DALException.FormatError(vResultString);
                    DbCommand.Transaction.Rollback();
                    DbCommand.Connection.Close();
                    throw new CustomException("UnHandled OracleException", vResultString, ExceptionType.UnHandledError);
                }
                else if (vResultString.ToLower().Contains("error"))
                {
                    DbCommand.Transaction.Rollback();
                    DbCommand.Connection.Close();
                }
                else if (vResultString.ToLower().Contains("ok"))
                {
                    vResultString = vResultString.Replace("OK", string.Empty).Trim();
                    DbCommand.Transaction.Commit();
                    DbCommand.Connection.Close();
                }

                return DALException.FormatError(vResultString);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            return vResultString;
        }

        /// <summary>
        /// The cast requires an Oracle managed-provider command and throws InvalidCastException for
        /// any other type. Each ref cursor output becomes one result set, in the order the
        /// parameters are added.
        /// </summary>
        internal static void AddCursor(this Database currentDatabase, DbCommand DbCommand, string CursorName)
        {
            ((OracleCommand)DbCommand).Parameters.Add(CursorName, OracleDbType.RefCursor, ParameterDirection.Output);
        }

        /// <summary>
        /// The first table is removed from its DataSet because a DataTable can belong to only one
        /// DataSet; this lets the caller add it to another. It is then renamed to vTableName.
        /// </summary>
        internal static DataTable ExecuteDataTable(this Database currentDatabase, DbCommand DbCommand, string vTableName = "Table1")
        {
            // With a single argument this binds to the library's own Database.ExecuteDataSet,
            // since an instance method wins over the extension below.
            DataSet vDataSet = currentDatabase.ExecuteDataSet(DbCommand);
            DataTable vDataTable = new DataTable();
            if (vDataSet.Tables.Count > 0)
            {
                vDataTable = vDataSet.Tables[0];
                vDataSet.Tables.RemoveAt(0);
            }
            vDataTable.TableName = vTableName;
            return vDataTable;
        }

        /// <summary>
        /// Result sets are loaded in order and named from vTableNames. For example, the names "A"
        /// and "B" map the first two result sets to tables A and B.
        /// </summary>
        internal static DataSet ExecuteDataSet(this Database currentDatabase, DbCommand DbCommand, params string[] vTableNames)
        {
            DataSet vDataSet = new DataSet();
            currentDatabase.LoadDataSet(DbCommand, vDataSet, vTableNames);
            return vDataSet;
        }

        /// <summary>
        /// Passes the provider's own reader, unwrapped from the library wrapper, to the callback.
        /// The wrapper is disposed when the callback returns, so the callback must finish all
        /// reading and must not keep the reader.
        /// </summary>
        internal static void ExecuteReader(this Database currentDatabase, DbCommand DbCommand, DALBase.BorrowReader vBorrowReader)
        {
            using (DataReaderWrapper vReader = currentDatabase.ExecuteReader(DbCommand) as DataReaderWrapper)
            {
                DbDataReader InnerReader = vReader.InnerReader as DbDataReader;
                vBorrowReader(InnerReader);
            }
        }

        internal static void ExecuteReader(this Database currentDatabase, DbCommand DbCommand, DALBase.BorrowReader vBorrowReader ,bool vAnalyseData)
        {
            // Only with a debugger attached, the command first runs into a DataSet whose table and
            // column names are printed before breaking. The command then runs a second time for
            // the reader, so its effects happen twice.
            if (vAnalyseData)
            {
                if (Debugger.IsAttached)
                {
                    DataSet vDataSet = currentDatabase.ExecuteDataSet(DbCommand);
                    Debug.WriteLine(vDataSet);
                    Debug.WriteLine(GetAllTablesColumnsNames(vDataSet));
                    Debugger.Break();
                }
            }
            using (DataReaderWrapper vReader = currentDatabase.ExecuteReader(DbCommand) as DataReaderWrapper)
            {
                DbDataReader InnerReader = vReader.InnerReader as DbDataReader;

                vBorrowReader(InnerReader);
            }
        }

        internal static void ExecuteReader(this Database currentDatabase, DbCommand DbCommand, DALBase.BorrowReader vBorrowReader, int vResultSet)
        {
            using (DataReaderWrapper vReader = currentDatabase.ExecuteReader(DbCommand) as DataReaderWrapper)
            {
                DbDataReader vInnerReader = vReader.InnerReader as DbDataReader;
                // Moves past vResultSet result sets before the callback runs. For example, 2
                // positions the reader on the third result set, and 0 leaves it on the first.
                for (int i = 0; i < vResultSet; i++)
                {
                    vInnerReader.NextResult();
                }
                vBorrowReader(vInnerReader);
            }
        }

        /// <summary>
        /// Opens a dedicated connection, begins a transaction on the command and runs the reader
        /// inside it; nothing is committed here. The caller then reads the result with
        /// GetResultToRollBack, which commits or rolls back and closes this connection.
        /// </summary>
        internal static void ExecuteReaderToRollBack(this Database currentDatabase, DbCommand DbCommand, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand.Connection = currentDatabase.CreateConnection();
            DbCommand.Connection.Open();
            DbCommand.Transaction = DbCommand.Connection.BeginTransaction();

            try
            {
                using (DbDataReader vReader = currentDatabase.ExecuteReader(DbCommand, DbCommand.Transaction) as DbDataReader)
                {
                    vBorrowReader(vReader);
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
        /// Returns the column names of the named table, one per line. With a debugger attached it
        /// also prints them and breaks.
        /// </summary>
        internal static string GetColumnsNames(this DataSet mDataset, string TableName)
        {
            StringBuilder vColumnsName = new StringBuilder();
            foreach (DataColumn dc in mDataset.Tables[TableName].Columns)
            {
                vColumnsName.AppendLine(dc.ColumnName);
            }
            if (Debugger.IsAttached)
            {
                Debug.WriteLine(vColumnsName.ToString());
                Debugger.Break();
            }
            return vColumnsName.ToString();
        }

        /// <summary>
        /// Writes each table name followed by its column names, one per line, for debug output.
        /// </summary>
        internal static string GetAllTablesColumnsNames(this DataSet mDataset)
        {
            StringBuilder mAllData = new StringBuilder();
            foreach (DataTable dt in mDataset.Tables)
            {
                mAllData.AppendLine(dt.TableName);
                foreach (DataColumn dc in dt.Columns)
                {
                    mAllData.AppendLine(dc.ColumnName);
                }
            }
            return mAllData.ToString();
        }

        internal static string GetColumnsNames(this DataSet mDataset, int TableIndex)
        {
            StringBuilder vColumnsName = new StringBuilder();
            foreach (DataColumn dc in mDataset.Tables[TableIndex].Columns)
            {
                vColumnsName.AppendLine(dc.ColumnName);
            }
            return vColumnsName.ToString();
        }

        /// <summary>
        /// Any value that does not parse as an int gives 0. Null becomes empty text and fails, and
        /// "12.5" also fails because int parsing rejects decimals.
        /// </summary>
        internal static int ExecuteScalarInt(this Database currentDatabase, DbCommand DbCommand)
        {
            int result = 0;
            object vObject = currentDatabase.ExecuteScalar(DbCommand);
            int.TryParse(Convert.ToString(vObject), out result);
            return result;
        }

        /// <summary>
        /// Parses with the current culture, so the decimal separator follows the machine's
        /// settings. Unparsable or null values give 0.0.
        /// </summary>
        internal static double ExecuteScalarDouble(this Database currentDatabase, DbCommand DbCommand)
        {
            double result = 0.0;
            object vObject = currentDatabase.ExecuteScalar(DbCommand);
            double.TryParse(Convert.ToString(vObject), out result);
            return result;
        }

        /// <summary>
        /// A null scalar becomes an empty string, because Convert.ToString of a null object returns
        /// empty.
        /// </summary>
        internal static string ExecuteScalarString(this Database currentDatabase, DbCommand DbCommand)
        {
            object vObject = currentDatabase.ExecuteScalar(DbCommand);
            return Convert.ToString(vObject).Trim();
        }

        /// <summary>
        /// Builds a provider-neutral Binary input parameter directly on the command, so the value
        /// is passed as supplied.
        /// </summary>
        internal static void AddBLOB(this Database vDatabase, DbCommand DbCommand, string vParameterName, object vValue)
        {
            DbParameter vParameter = DbCommand.CreateParameter();
            vParameter.DbType = DbType.Binary;
            vParameter.ParameterName = vParameterName;
            vParameter.Direction = ParameterDirection.Input;
            vParameter.Value = vValue;
            DbCommand.Parameters.Add(vParameter);
        }

        /// <summary>
        /// Wraps each query in an open-for statement inside one anonymous block, numbering cursor
        /// binds from 1. Example: ("select a from t", "select b from u") gives "begin  open :1 for
        /// select a from t;  open :2 for select b from u;  end;". Add one cursor per query with
        /// AddCursor, in the same order.
        /// </summary>
        internal static string QueryGenerator(params string[] vQuery)
        {
            StringBuilder vStrQuery = new StringBuilder();
            vStrQuery.Append("begin ");
            for (int i = 0; i < vQuery.Length; i++)
            {
                vStrQuery.AppendFormat(" open :{0} for", (i + 1));
                vStrQuery.AppendFormat(" {0}; ", vQuery[i]);
            }
            vStrQuery.Append(" end;");

            return vStrQuery.ToString();
        }

        /// <summary>
        /// A null reference or a database null becomes 0; other values go through Convert.ToInt32,
        /// so "15" gives 15.
        /// </summary>
        internal static int ReplaceDBnull(object vSource)
        {
            return (Convert.ToInt32(vSource == DBNull.Value ? "0" : vSource ?? "0"));
        }

        /// <summary>
        /// Uses the invariant culture so the separator is always a slash, with a two-digit day and
        /// month and a four-digit year.
        /// </summary>
        internal static string GetDate(DateTime vSource)
        {
            string vDestination = string.Empty;
            vDestination = vSource.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            return vDestination;
        }

        /// <summary>
        /// A null value becomes empty text, fails TryParse and returns an empty string. Otherwise
        /// the value is round-tripped through current-culture text and formatted without the
        /// invariant culture, so "/" becomes the current culture's date separator.
        /// </summary>
        internal static string GetDate(DateTime? vSource)
        {
            string vDestination = string.Empty;
            DateTime vTime;
            if (DateTime.TryParse(Convert.ToString(vSource), out vTime))
            {
                vDestination = vTime.ToString("dd/MM/yyyy");
            }
            else
            {
                vDestination = "";
            }
            return vDestination;
        }
        #endregion
    }
}
