/*
 * Checks whether an Oracle database user may open an application menu by combining the user's
 * grants in dba_role_privs with the menu-to-role tables, and also logs menu usage, tests branch
 * licensing and opens short-lived connections to two further data sources. Queries on the main
 * database go through the dynamic OraConnection, which must be assigned before any of those
 * methods runs. The public methods build SQL text, run it through the ExecuteReader overloads or
 * ExecuteDataTable, and report the outcome as a DataTable or as strings such as "OK", "99" or
 * "25~Branch License has not been purchased". ExecuteReader passes some results back through the
 * lnCdslDiet and lcLdConString fields, which the caller reads right after its query.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Configuration;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using System.Diagnostics;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace TelraVio
{
    public class ValidateConnection
    {
        /// <summary>
        /// Holds the inner reader of the most recent ExecuteReader call. The wrapper that owns it
        /// is disposed in that method's finally block, so once ExecuteReader returns, this field
        /// points at the reader of an already disposed wrapper; only the call in progress reads
        /// from it.
        /// </summary>
        private DbDataReader loDbDataReader;
        /// <summary>
        /// lnCdslDiet is written by ExecuteReader, from column 0 when both flags are set or from
        /// column 3 when checkroles is false, and read by CheckRole and CheckBranchAccess right
        /// after their query. If that query fails or returns no rows, the field keeps whatever an
        /// earlier call stored, starting from 0. lcLdConString is written only by
        /// ExecuteReader(string, string) with the trimmed scalar result, and LdConnection then
        /// hands it to OpenLdConnection.
        /// </summary>
        private int lnCdslDiet; string lcLdConString = string.Empty;
        /// <summary>
        /// Declared dynamic, so GetSqlStringCommand, ExecuteReader, ExecuteScalar, ExecuteDataSet
        /// and ExecuteNonQuery are bound at run time; an object lacking one of them, or a null
        /// value, fails only when that call runs, with a RuntimeBinderException. ExecuteReader also
        /// requires the object's ExecuteReader result to be an Enterprise Library
        /// DataReaderWrapper.
        /// </summary>
        public dynamic OraConnection { get; set; }
        public dynamic vCurUserObj { get; set; }

        /// <summary>
        /// Decides whether lcuserid may use a role or menu and returns "OK" or a message text. The
        /// checks run in a fixed order and the first one that settles the answer returns: holding
        /// DBA grants access, a missing role or menu mapping is refused, holding belmera_admin
        /// grants access, and otherwise the user must hold lcRoleCode itself. Each step calls
        /// ExecuteReader in checkroles mode, which returns the first column of the first row as
        /// text, or "" when there is no row or the query fails.
        /// </summary>
        public string checkRoles(string lcRoleCode, string lcuserid, Int16 lnmenuid = 0)
        {
            string lnretVal = string.Empty;
            string lcSql = string.Empty;
            // Doubles single quotes so the values can sit inside the quoted SQL literals built
            // below; for example it's becomes it''s. A null value stays null and then concatenates
            // as nothing, which gives an empty literal ''.
            lcRoleCode = EscapeSql(lcRoleCode);
            lcuserid = EscapeSql(lcuserid);
            // count(*) yields exactly one row even when nothing matches, so on success the
            // returned text is a number such as "0" or "1".
            lcSql = "select count(*) from dba_role_privs where granted_role=upper('dba') and grantee= '" + lcuserid + "' order by grantee";
            WriteLog(lcSql + Environment.NewLine);
            // Both the SQL and its result go to the log file. The result arrives as text because
            // checkroles mode returns the first column without converting it.
            lnretVal = ExecuteReader(lcSql, true);
            WriteLog(lnretVal + Environment.NewLine);

            // Convert.ToInt16 turns the count text into a number. Should the query have failed,
            // the text is "" and the conversion throws FormatException, which propagates out of
            // checkRoles. Any count above zero means the user holds DBA and skips every later
            // check.
            if (Convert.ToInt16(lnretVal) > 0)
            {
                return "OK";
            }

            // 1 - SELECT statement to check the Role for the Menu option
            if (lnmenuid > 0)
            {
                // With a positive lnmenuid the lookup is by menu index and lcRoleCode plays no
                // part in this step; with the default 0 or a negative id it is by role code, with
                // trailing blanks trimmed from the stored crolecode before comparing. Either way
                // only the first matching cRoleCode is read.
                lcSql = "select cRoleCode from TBLCDSLMENUROLES where nmenuindex=  " + lnmenuid;
            }
            else
            {
                lcSql = "select cRoleCode from TBLCDSLMENUROLES where rtrim(crolecode)= '" + lcRoleCode + "'";
            }

            // The "l", "2" and "3" prefixes mark in the log which step wrote each line.
            WriteLog("l" + lcSql + Environment.NewLine);
            lnretVal = ExecuteReader(lcSql, true);
            WriteLog("l" + lnretVal + Environment.NewLine);
            // An empty result covers no matching row, a null cRoleCode and a failed query alike,
            // since checkroles mode returns "" for each of them.
            if (lnretVal == "")
            {
                return "Role does not exist in Roles Lookup";
            }

            // 2 - SELECT statement to check if the connected user has the BELMERA_ADMIN
            lcSql = "select count(*) from dba_role_privs where granted_role=upper('belmera_admin') and grantee= '" + lcuserid + "'";
            WriteLog("2" + lcSql + Environment.NewLine);
            // Same count pattern as the DBA check, but it is reached only after the role or menu
            // mapping above was found, so belmera_admin holders still need an existing mapping.
            lnretVal = ExecuteReader(lcSql, true);
            WriteLog("2" + lnretVal + Environment.NewLine);

            // A failed count again arrives as "" and makes Convert.ToInt16 throw FormatException.
            if (Convert.ToInt16(lnretVal) > 0)
            {
                return "OK";
            }

            // Check if the user has the role
            lcSql = "select * from dba_role_privs where granted_role= '" + lcRoleCode + "'" + " and grantee = '" + lcuserid + "'";
            WriteLog("3" + lcSql + Environment.NewLine);
            // select * returns the matching grant row; only its first column is read, and any
            // non-empty value counts as holding the role. lcRoleCode is compared with granted_role
            // as given, without the upper() used for the DBA and belmera_admin names.
            lnretVal = ExecuteReader(lcSql, true);
            WriteLog("3" + lnretVal + Environment.NewLine);
            // No row, or a failed query, refuses access with this message.
            if (lnretVal == "")
            {
                return "Permission denied or Roles not defined, Contact Database Administrator";
            }

            return "OK";
        }

        /// <summary>
        /// Inserts one usage row into TBLCDSLOPTIONHIS for a menu the operator opened. Returns "99"
        /// on success or "01~Could not Insert Record " followed by the provider message on failure;
        /// the exception is not rethrown, so callers must check the returned code.
        /// </summary>
        public string OptionHistory(Int32 lnFirmNumber, string lcOperator, string lcMenuLevelName, string lcMenuName, Int32 lnAspUniqueId, Int32 lnAccessedFrom, string lcLoginComputer)
        {
            string lcError;
            string lcSqlCommand = "";
            try
            {
                lcSqlCommand = "Insert into TBLCDSLOPTIONHIS (NFIRMNUMBER,COPERATOR,CLEVELNAME,CMENUNAME,NASPUNIQUEID,NACCESSEDFROM,CLOGINCOMPUTER) ";
                // The numeric arguments are concatenated directly as literals, while the four text
                // values are quote-escaped and wrapped in single quotes; the column list above and
                // this value list must stay in the same order.
                lcSqlCommand = lcSqlCommand + "values(" + lnFirmNumber + ",'" + EscapeSql(lcOperator) + "','" + EscapeSql(lcMenuLevelName) + "','" + EscapeSql(lcMenuName) + "'," + lnAspUniqueId + "," + lnAccessedFrom + ",'" + EscapeSql(lcLoginComputer) + "')";
                DbCommand cmdTemp = OraConnection.GetSqlStringCommand(lcSqlCommand);
                OraConnection.ExecuteNonQuery(cmdTemp);
                // The same variable doubles as the return value: the SQL text is replaced by the
                // success code once ExecuteNonQuery has returned without throwing.
                lcSqlCommand = "99";
            }
            catch (Exception ex)
            {
                lcSqlCommand = "01~Could not Insert Record " + ex.Message.ToString();
            }
            return lcSqlCommand;
        }
        /// <summary>
        /// Public entry to ExecuteDataTable: the query runs unchanged, the first result table comes
        /// back, or null when the command produced none, and errors are logged and rethrown.
        /// </summary>
        public DataTable GetDataTable(string lcQuery)
        {
            return ExecuteDataTable(lcQuery);
        }

        /// <summary>
        /// Returns a "code~message" string depending on lcCheckFor. "Client" succeeds with
        /// "99~Success" only for DP id 33500. "Branch" looks up the operator's row in
        /// tblCdslInetuser for the given firm and financial year and judges the licence from the
        /// returned text and lnCdslDiet.
        /// </summary>
        public string CheckBranchAccess(Int32 lnFirmNumber, int lnDpId, string lcCheckFor, string lcUserId, string lcFinYear, ref string lcErrorMessage)
        {
            switch (lcCheckFor)
            {
                case "Client":
                    if (lnDpId != 33500)
                    {
                        break;
                    }
                    else
                    {
                        return "99~Success";
                    }

                case "Branch":
                    // The column order matters: ExecuteReader in its default mode reads column
                    // index 3 of the first row, ncdsldiet here, into lnCdslDiet, so moving or
                    // adding a column ahead of it changes the value the licence check below sees.
                    // The ORDER BY makes that first row the one with the lowest branch code.
                    string lcSqlStrh = "Select tblCdslInetuser.CBRANCHCODE,tblCdslInetuser.nsubho,tblCdslInetuser.callowdplogin,tblCdslInetuser.ncdsldiet ";
                    lcSqlStrh += " from tblCdslInetuser ";
                    lcSqlStrh = lcSqlStrh + " where tblCdslInetuser.cOperator= '" + EscapeSql(lcUserId) + "'";
                    lcSqlStrh = lcSqlStrh + " and tblCdslInetuser.CFINANCIALYEAR= '" + EscapeSql(lcFinYear) + "'";
                    lcSqlStrh = lcSqlStrh + " and tblCdslInetuser.nFirmnumber=" + lnFirmNumber;
                    lcSqlStrh += " Order by cbranchcode ";
                    // Called with default flags, so ExecuteReader returns "" whenever no exception
                    // was raised, whether or not a row was found, and timestamped error text
                    // otherwise. Its (int) unboxing of ncdsldiet only succeeds when the provider
                    // returns the value as Int32; any other type lands in its catch and produces
                    // error text.
                    string loDrMast = ExecuteReader(lcSqlStrh);
                    // Under that return rule every run without an exception yields code 25 here. A
                    // non-empty string, which is error text, is passed back as is when lnCdslDiet
                    // is non-zero or the user is DPCDSL, and is otherwise replaced by code 26;
                    // lnCdslDiet may then hold a value from an earlier call, since the failed
                    // query did not overwrite it.
                    if (loDrMast == "")
                    {
                        return "25~Branch License has not been purchased";
                    }
                    else
                    {
                        if (lnCdslDiet != 0 || lcUserId == "DPCDSL")
                        {
                            return loDrMast;
                        }
                        else
                        {
                            return "26~Branch License has not been purchased";
                        }
                    }
            }
            // Reached by "Client" with any DP id other than 33500 and by any lcCheckFor value
            // other than "Client" or "Branch".
            return "ER~Failed";
        }

        /// <summary>
        /// Reads the connection target stored in TBLCDSLAPPSETTING and tests a connection to it.
        /// The ExecuteReader(string, string) call must come first because it leaves the value in
        /// lcLdConString, which is what OpenLdConnection receives. A failed lookup returns its
        /// error text; otherwise the result of OpenLdConnection is returned, "OK" or a stack trace.
        /// </summary>
        public string LdConnection(Int32 lnFirmnumber, string lcFinYear, ref string lcErrorMessage)
        {
            string lcSqlStr = "select TBLCDSLAPPSETTING.cldconnectionstring from TBLCDSLAPPSETTING   ";
            // ExecuteScalar reads only the first column of the first row, so with several rows in
            // TBLCDSLAPPSETTING only one of them is used. A non-empty return here is error text,
            // not the setting.
            string lcConnResult = ExecuteReader(lcSqlStr, lcFinYear);
            if (lcConnResult != "")
            {
                return lcConnResult;
            }
            else
            {
                // An empty result means the lookup succeeded and lcLdConString now holds the
                // trimmed setting; the field is passed in as the parameter of the same name.
                lcConnResult = OpenLdConnection(lcLdConString, ref lcErrorMessage);
                return lcConnResult;
            }
        }

        /// <summary>
        /// Runs lcQuery through OraConnection and returns the first table of the resulting DataSet,
        /// or null when there is none. Failures are logged with message and stack trace and then
        /// rethrown, unlike the ExecuteReader overloads, which turn them into strings.
        /// </summary>
        internal DataTable ExecuteDataTable(string lcQuery)
        {
            DataTable lotbl = null;
            DbCommand loExecuteDataTable = null;
            DataSet loAdapter;
            try
            {
                loExecuteDataTable = OraConnection.GetSqlStringCommand(lcQuery);
                // ExecuteDataSet runs the command and fills a new DataSet with one table per
                // result set.
                loAdapter = OraConnection.ExecuteDataSet(loExecuteDataTable);

                // A statement that returns no result set leaves the DataSet without tables, and
                // the method then returns null.
                if (loAdapter.Tables.Count > 0)
                {
                    lotbl = loAdapter.Tables[0];
                    // A DataTable can belong to only one DataSet, so removing it here lets callers
                    // add the returned table to a DataSet of their own without an
                    // ArgumentException.
                    loAdapter.Tables.RemoveAt(0);
                }
            }
            catch (Exception ex)
            {
                WriteLog("ExecuteTbl : " + ex.Message.ToString() + Environment.NewLine + "Trace : " + ex.StackTrace.ToString());
                // throw; rather than throw ex keeps the original stack trace for the caller.
                throw;
            }
            finally
            {
                // The command is disposed whether the query succeeded or not; it is still null if
                // GetSqlStringCommand itself failed, hence the check.
                if (loExecuteDataTable != null)
                {
                    loExecuteDataTable.Dispose();
                }
            }
            return lotbl;
        }
        /// <summary>
        /// Runs lcQuery as a scalar and stores the trimmed text of the result in lcLdConString for
        /// LdConnection to use. Returns "" on success and timestamped error text on failure, in
        /// which case the field keeps its previous value.
        /// </summary>
        internal string ExecuteReader(string lcQuery, string lcFinYear)
        {
            DbCommand loCmd = null;
            try
            {
                loCmd = OraConnection.GetSqlStringCommand(lcQuery);
                // Convert.ToString turns DBNull.Value into an empty string and Trim strips
                // surrounding blanks, so lcLdConString can be empty even when the query succeeded.
                lcLdConString = Convert.ToString(OraConnection.ExecuteScalar(loCmd)).Trim();
            }
            catch (Exception ex)
            {
                WriteLog("EXCRed : " + ex.Message);
                StackTrace lcSt = new StackTrace(ex);
                // Builds the error text from today's date as dd/MM/yyyy, the time as hh:mm:ss, a
                // stack trace rebuilt from the exception, and its message. The round trip through
                // ToString and Convert.ToDateTime uses the current culture, and hh is the 12-hour
                // clock without an AM/PM marker, so 15:04:09 is written as 03:04:09.
                return "Date : " + Convert.ToDateTime(DateTime.Today.ToString()).ToString("dd/MM/yyyy") + " Time : " + Convert.ToDateTime(DateTime.Now.ToString()).ToString("hh:mm:ss") + " Message : " + lcSt.ToString().Trim() + " Exception : " + ex.Message.ToString().Trim();
            }
            finally
            {
                if (loCmd != null)
                {
                    loCmd.Dispose();
                }
            }
            return "";
        }
        /// <summary>
        /// Runs lcQuery, reads at most the first row and, depending on the flags, returns its first
        /// column or stores a value in lnCdslDiet. checkroles without chkdiet returns column 0 as
        /// text; checkroles with chkdiet stores column 0 as Int32 and returns ""; without
        /// checkroles it stores column 3 and returns "", whatever chkdiet says. Errors give "" in
        /// checkroles mode and timestamped text otherwise.
        /// </summary>
        internal string ExecuteReader(string lcQuery, bool checkroles = false, bool chkdiet = false)
        {
            DataReaderWrapper loDataReaderWrapper = null;
            DbCommand loCmd = null;
            try
            {
                loCmd = ((dynamic)OraConnection).GetSqlStringCommand(lcQuery);
                // The provider reader is taken from the wrapper's InnerReader because HasRows is a
                // DbDataReader property that the wrapper returned by OraConnection does not expose
                // through IDataReader.
                loDataReaderWrapper = (DataReaderWrapper)((dynamic)OraConnection).ExecuteReader(loCmd);
                loDbDataReader = (DbDataReader)loDataReaderWrapper.InnerReader;
                // With no row the method returns "" in every mode and lnCdslDiet is left
                // unchanged.
                if (loDbDataReader.HasRows == true)
                {
                    loDbDataReader.Read();
                    if (checkroles == true)
                    {
                        if ((chkdiet == true))
                        {
                            // Convert.ToInt32 accepts the provider's numeric type, such as
                            // decimal; a value outside the Int32 range throws OverflowException
                            // and ends up in the catch.
                            lnCdslDiet = Convert.ToInt32(loDbDataReader.GetValue(0)); ;
                        }
                        else
                        {
                            // A DBNull in column 0 becomes "" through ToString, which callers read
                            // the same way as no row.
                            return loDbDataReader.GetValue(0).ToString();
                        }
                    }
                    else
                    {
                        // (int) on the boxed value is an unboxing conversion and succeeds only for
                        // an exact Int32; a decimal or long raises InvalidCastException and the
                        // method returns error text instead.
                        lnCdslDiet = (int)loDbDataReader.GetValue(3); ;
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog("EXCRed-I : " + ex.Message);
                // In checkroles mode the error is reduced to "", so checkRoles and CheckRole see a
                // failed query the same way as an empty one; the message still reaches the log.
                if (checkroles == true)
                {
                    return "";
                }
                // Same layout as the other overload's error text, but with ex.ToString(), which
                // already includes the exception type and stack trace, instead of a separately
                // built StackTrace.
                return "Date : " + Convert.ToDateTime(DateTime.Today.ToString()).ToString("dd/MM/yyyy") + " Time : " + Convert.ToDateTime(DateTime.Now.ToString()).ToString("hh:mm:ss") + " Message : " + ex.Message.Trim() + " Exception : " + ex.ToString().Trim();
            }
            finally
            {
                // The wrapper is disposed before the command that produced it, and the early
                // return of column 0 inside try still passes through this block.
                if (loDataReaderWrapper != null)
                {
                    loDataReaderWrapper.Dispose();
                }
                if (loCmd != null)
                {
                    loCmd.Dispose();
                }
            }
            return "";
        }

        /// <summary>
        /// Returns null for null; the result is only for placing inside single-quoted SQL literals,
        /// where two quotes stand for one.
        /// </summary>
        private static string EscapeSql(string lcValue)
        {
            return lcValue == null ? null : lcValue.Replace("'", "''");
        }

        /// <summary>
        /// Appends vMessage as is, adding no newline, which is why callers end their messages with
        /// Environment.NewLine. Every exception, including one from ErrorLogPath, is caught and
        /// dropped, so logging cannot interrupt the calling query, and a failed write leaves no
        /// trace.
        /// </summary>
        internal static void WriteLog(object vMessage)
        {
            try
            {
                //ErrorLogPath() is method name which returns path for log file
                File.AppendAllText(ErrorLogPath(), Convert.ToString(vMessage));
            }
            catch (Exception ee)
            {

            }
        }

        /// <summary>
        /// Builds the log path in the application's base directory, one file per day and client:
        /// the day as dd-MMM-yyyy, a hyphen, the ClientName app setting and .txt. If ClientName is
        /// missing, AppSettings gives null, String.Format writes nothing for it, and the name ends
        /// in -.txt.
        /// </summary>
        private static String ErrorLogPath()
        {
            String logPath = string.Empty;
            logPath = AppDomain.CurrentDomain.BaseDirectory;

            // Creating the directory when absent keeps AppendAllText from failing on a missing
            // folder.
            if (!Directory.Exists(logPath))
            {
                Directory.CreateDirectory(logPath);
            }
            // No separator is inserted between directory and file name, so this relies on
            // BaseDirectory ending in one. MMM gives the current culture's month abbreviation.
            logPath = string.Format("{0}{1:dd-MMM-yyyy}-{2}.txt", logPath, DateTime.Now, System.Configuration.ConfigurationManager.AppSettings["ClientName"]);
            return logPath;
        }
        /// <summary>
        /// Tests that a connection to lcLdConString can be opened: it returns "OK" when the
        /// connection reaches Open state and disposes it in finally, so nothing stays open. On
        /// failure it stores the provider message in lcErrorMessage and returns the stack trace
        /// text. The parameter hides the field of the same name.
        /// </summary>
        internal string OpenLdConnection(string lcLdConString, ref string lcErrorMessage)
        {
            // Only the Data Source part comes from the caller; the user id and password are fixed
            // in the string.
            string lcConnString = "User ID=lddpuser;Password=YOUR_PASSWORD;Data Source=" + lcLdConString;
            OracleConnection loDDConn = null;
            try
            {
                loDDConn = new OracleConnection(lcConnString);
                loDDConn.Open();
                if (loDDConn.State == ConnectionState.Open)
                {
                    return "OK";
                }
            }
            catch (Exception ex)
            {
                // Callers get the reason from lcErrorMessage, while the return value carries where
                // the failure happened.
                lcErrorMessage = ex.Message;
                return ex.StackTrace.ToString();
            }
            finally
            {
                if (loDDConn != null)
                {
                    loDDConn.Dispose();
                }
            }
            return "OK";
        }

        /// <summary>
        /// Returns the menu rights of lcUserName as a DataTable. A count query first tells whether
        /// the user holds DBA: ExecuteReader in checkroles-and-chkdiet mode stores the count in
        /// lnCdslDiet, which is copied into a local at once. A value of exactly 1 selects the query
        /// granting every action; any other value selects the role-based query for the single menu
        /// lnMenuIndex. If the count query fails, the field keeps its earlier value and that value
        /// decides the branch.
        /// </summary>
        public DataTable CheckRole(int lnFirmNumber, int lnMenuIndex, string lcUserName)
        {
            string lcSqlStr = "";
            lcUserName = EscapeSql(lcUserName);
            // granted_role is compared with upper-case 'DBA' directly, and the grantee must match
            // lcUserName exactly as stored in dba_role_privs.
            lcSqlStr = "select count(*) from dba_role_privs  where grantee ='" + lcUserName + "' and granted_role='DBA' ";

            ExecuteReader(lcSqlStr, true, true);
            int lncdsldl = lnCdslDiet;
            lcSqlStr = "";
            if (lncdsldl == 1)
            {
                // In the DBA case every active menu with a TBLCDSLMENUDET row for this user and
                // firm is returned, lnMenuIndex is not used, and every action column is the
                // constant 'Y'. This result has fewer columns than the role-based one, with no
                // visible, croledesc, ccheckoperator or cmenuauthorised columns, so callers must
                // not rely on them here.
                lcSqlStr = "select TBLCDSLMASTMENU.nmenuindex, trim(TBLCDSLMASTMENU.ccontrolname) as ccontrolname,";
                lcSqlStr = lcSqlStr + "trim(TBLCDSLMASTMENU.ccaptionprompt) as ccaptionprompt, TBLCDSLMENUDET.nfirmnumber,";
                lcSqlStr = lcSqlStr + "           TBLCDSLMENUDET.coperator, upper(TBLCDSLMASTMENU.ckeygesture) as ckeygesture,";
                lcSqlStr = lcSqlStr + "           TBLCDSLMENUDET.csetasquicklaunch as csetasquicklaunch, 'Y' as isallcol,";
                lcSqlStr = lcSqlStr + "           'Y' as isaddcol, 'Y' as iseditcol, 'Y' as isdeletecol, 'Y' as isimportcol,";
                lcSqlStr = lcSqlStr + "           'Y' as isexportcol ";
                lcSqlStr = lcSqlStr + "      from TBLCDSLMASTMENU, TBLCDSLMENUDET ";
                lcSqlStr = lcSqlStr + "     where TBLCDSLMASTMENU.nmenuindex = TBLCDSLMENUDET.nmenuindex ";
                lcSqlStr = lcSqlStr + "       and TBLCDSLMENUDET.coperator = '" + lcUserName + "'";
                lcSqlStr = lcSqlStr + "       and TBLCDSLMENUDET.nfirmnumber = " + lnFirmNumber;
                lcSqlStr = lcSqlStr + "       and TBLCDSLMASTMENU.cactivemenu = 'Y' ";
                lcSqlStr = lcSqlStr + "     order by nmenuindex ";
            }
            else
            {
                // The role-based query is a chain of named subqueries joined at the end: usermenus
                // lists active menus with this user's detail data, menurolesdesc holds each menu's
                // '~'-joined role codes, and menuroles says which action roles the user actually
                // holds per menu.
                lcSqlStr = "with dba_role_privs as ";
                lcSqlStr = lcSqlStr + " (select /*+ ordered */                                                                            ";
                lcSqlStr = lcSqlStr + "   decode(sa.grantee#, 1, 'PUBLIC', u1.name) grantee, u2.name granted_role                         ";
                lcSqlStr = lcSqlStr + "    from sys.sysauth$ sa, sys.user$ u1, sys.user$ u2, sys.defrole$ ud                              ";
                lcSqlStr = lcSqlStr + "   where sa.grantee# = ud.user#(+)                                                                 ";
                lcSqlStr = lcSqlStr + "     and sa.privilege# = ud.role#(+)                                                               ";
                lcSqlStr = lcSqlStr + "     and u1.user# = sa.grantee#                                                                    ";
                lcSqlStr = lcSqlStr + "     and u2.user# = sa.privilege#                                                                  ";
                lcSqlStr = lcSqlStr + "   group by decode(sa.grantee#, 1, 'PUBLIC', u1.name), u2.name),                                   ";
                lcSqlStr = lcSqlStr + "usermenus as                                                                                       ";
                // usermenus keeps every active master menu through the outer join (+) to the
                // user's TBLCDSLMENUDET rows for this firm, so a menu without a detail row still
                // appears, with null detail columns.
                lcSqlStr = lcSqlStr + " (select TBLCDSLMASTMENU.nmenuindex, trim(TBLCDSLMASTMENU.ccontrolname) as ccontrolname,                   ";
                lcSqlStr = lcSqlStr + "         trim(TBLCDSLMASTMENU.ccaptionprompt) as ccaptionprompt, tempmenudet.nfirmnumber,              ";
                // Without a detail row coperator is null, nvl turns it into a blank, and the user
                // name is put in its place, so the column shows the user name either way.
                lcSqlStr = lcSqlStr + "         case nvl(tempmenudet.coperator, ' ')                                                      ";
                lcSqlStr = lcSqlStr + "              when ' ' then                                                                        ";
                lcSqlStr = lcSqlStr + "               '" + lcUserName + "'";
                lcSqlStr = lcSqlStr + "              else                                                                                 ";
                lcSqlStr = lcSqlStr + "               tempmenudet.coperator                                                               ";
                lcSqlStr = lcSqlStr + "          end as coperator, upper(TBLCDSLMASTMENU.ckeygesture) as ckeygesture,                         ";
                lcSqlStr = lcSqlStr + "         tempmenudet.csetasquicklaunch as csetasquicklaunch,                                       ";
                // ccheckoperator records whether the detail row existed: 'Y' when it did, 'N' when
                // the menu came only from the master table.
                lcSqlStr = lcSqlStr + "         case nvl(tempmenudet.coperator, ' ')                                                      ";
                lcSqlStr = lcSqlStr + "              when ' ' then                                                                        ";
                lcSqlStr = lcSqlStr + "               'N'                                                                                 ";
                lcSqlStr = lcSqlStr + "              else                                                                                 ";
                lcSqlStr = lcSqlStr + "               'Y'                                                                                 ";
                lcSqlStr = lcSqlStr + "          end as ccheckoperator, tempmenudet.cmenuauthorised                                       ";
                lcSqlStr = lcSqlStr + "    from TBLCDSLMASTMENU,                                                                              ";
                lcSqlStr = lcSqlStr + "         (select TBLCDSLMENUDET.nfirmnumber, TBLCDSLMENUDET.coperator,                                     ";
                lcSqlStr = lcSqlStr + "                  TBLCDSLMENUDET.csetasquicklaunch, TBLCDSLMENUDET.nmenuindex,                             ";
                lcSqlStr = lcSqlStr + "                  TBLCDSLMENUDET.cmenuauthorised                                                       ";
                lcSqlStr = lcSqlStr + "             from TBLCDSLMENUDET                                                                       ";
                lcSqlStr = lcSqlStr + "            where TBLCDSLMENUDET.coperator = '" + lcUserName + "'";
                lcSqlStr = lcSqlStr + "              and TBLCDSLMENUDET.nfirmnumber = " + lnFirmNumber + " ) tempmenudet                                          ";
                lcSqlStr = lcSqlStr + "   where TBLCDSLMASTMENU.nmenuindex = tempmenudet.nmenuindex(+)                                        ";
                lcSqlStr = lcSqlStr + "     and TBLCDSLMASTMENU.cactivemenu = 'Y'                                                             ";
                lcSqlStr = lcSqlStr + "   order by nmenuindex),                                                                           ";
                lcSqlStr = lcSqlStr + "menurolesdesc as                                                                                   ";
                lcSqlStr = lcSqlStr + " (select TBLCDSLMENUROLES.nmenuindex,                                                                  ";
                // menurolesdesc gives each menu its role codes joined with '~' and sorted by
                // crolecode. A list with no '~', meaning a single role, gets one appended: a menu
                // with only CL_ADD yields CL_ADD~, while CL_ADD and CL_EDIT yield CL_ADD~CL_EDIT.
                lcSqlStr = lcSqlStr + "         case instr(temprole.crolecode, '~', 1)                                                    ";
                lcSqlStr = lcSqlStr + "              when 0 then                                                                          ";
                lcSqlStr = lcSqlStr + "               temprole.crolecode || '~'                                                           ";
                lcSqlStr = lcSqlStr + "              else                                                                                 ";
                lcSqlStr = lcSqlStr + "               temprole.crolecode                                                                  ";
                lcSqlStr = lcSqlStr + "          end as crolecode                                                                         ";
                lcSqlStr = lcSqlStr + "    from TBLCDSLMENUROLES,                                                                             ";
                lcSqlStr = lcSqlStr + "         (select nmenuindex,                                                                       ";
                lcSqlStr = lcSqlStr + "                  listagg(crolecode, '~') within group(order by crolecode) crolecode               ";
                lcSqlStr = lcSqlStr + "             from TBLCDSLMENUROLES                                                                     ";
                lcSqlStr = lcSqlStr + "            group by nmenuindex) temprole                                                          ";
                lcSqlStr = lcSqlStr + "   where TBLCDSLMENUROLES.nmenuindex = temprole.nmenuindex                                             ";
                // The outer GROUP BY collapses the per-role rows of TBLCDSLMENUROLES back to one
                // row per menu.
                lcSqlStr = lcSqlStr + "   group by TBLCDSLMENUROLES.nmenuindex, temprole.crolecode),                                          ";
                lcSqlStr = lcSqlStr + "menuroles as                                                                                       ";
                // menuroles gives one row per master menu with a 'Y' or 'N' flag per action. A
                // flag is 'Y' when the user holds, in sys.dba_role_privs, some role mapped to that
                // menu in TBLCDSLMENUROLES whose name contains the action's keyword. The outer
                // join keeps menus with no mapped roles, where every flag is 'N', and DISTINCT
                // removes the repeats the join creates.
                lcSqlStr = lcSqlStr + " (select distinct TBLCDSLMASTMENU.nmenuindex, TBLCDSLMASTMENU.ccaptionprompt,                              ";
                lcSqlStr = lcSqlStr + "                  case                                                                             ";
                lcSqlStr = lcSqlStr + "                      when exists                                                                  ";
                lcSqlStr = lcSqlStr + "                       (select t.granted_role as cgranted_role                                     ";
                lcSqlStr = lcSqlStr + "                              from sys.dba_role_privs t, TBLCDSLMENUROLES                              ";
                lcSqlStr = lcSqlStr + "                             where t.grantee = '" + lcUserName + "'";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.crolecode = t.granted_role                         ";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.nmenuindex = TBLCDSLMASTMENU.nmenuindex                ";
                // LIKE '%IMP%' matches the keyword anywhere in the role name, so roles are
                // classified by substring, not by exact name.
                lcSqlStr = lcSqlStr + "                               and t.granted_role like '%IMP%') then                               ";
                lcSqlStr = lcSqlStr + "                       'Y'                                                                         ";
                lcSqlStr = lcSqlStr + "                      else                                                                         ";
                lcSqlStr = lcSqlStr + "                       'N'                                                                         ";
                lcSqlStr = lcSqlStr + "                  end as cimport,                                                                  ";
                lcSqlStr = lcSqlStr + "                  case                                                                             ";
                lcSqlStr = lcSqlStr + "                      when exists                                                                  ";
                lcSqlStr = lcSqlStr + "                       (select t.granted_role as cgranted_role                                     ";
                lcSqlStr = lcSqlStr + "                              from sys.dba_role_privs t, TBLCDSLMENUROLES                              ";
                lcSqlStr = lcSqlStr + "                             where t.grantee = '" + lcUserName + "'";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.crolecode = t.granted_role                         ";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.nmenuindex = TBLCDSLMASTMENU.nmenuindex                ";
                lcSqlStr = lcSqlStr + "                               and t.granted_role like '%ALL%') then                               ";
                lcSqlStr = lcSqlStr + "                       'Y'                                                                         ";
                lcSqlStr = lcSqlStr + "                      else                                                                         ";
                lcSqlStr = lcSqlStr + "                       'N'                                                                         ";
                lcSqlStr = lcSqlStr + "                  end as croleall,                                                                 ";
                lcSqlStr = lcSqlStr + "                  case                                                                             ";
                lcSqlStr = lcSqlStr + "                      when exists                                                                  ";
                lcSqlStr = lcSqlStr + "                       (select t.granted_role as cgranted_role                                     ";
                lcSqlStr = lcSqlStr + "                              from sys.dba_role_privs t, TBLCDSLMENUROLES                              ";
                lcSqlStr = lcSqlStr + "                             where t.grantee = '" + lcUserName + "'";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.crolecode = t.granted_role                         ";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.nmenuindex = TBLCDSLMASTMENU.nmenuindex                ";
                lcSqlStr = lcSqlStr + "                               and t.granted_role like '%ADD%') then                               ";
                lcSqlStr = lcSqlStr + "                       'Y'                                                                         ";
                lcSqlStr = lcSqlStr + "                      else                                                                         ";
                lcSqlStr = lcSqlStr + "                       'N'                                                                         ";
                lcSqlStr = lcSqlStr + "                  end as cadd,                                                                     ";
                lcSqlStr = lcSqlStr + "                  case                                                                             ";
                lcSqlStr = lcSqlStr + "                      when exists                                                                  ";
                lcSqlStr = lcSqlStr + "                       (select t.granted_role as cgranted_role                                     ";
                lcSqlStr = lcSqlStr + "                              from sys.dba_role_privs t, TBLCDSLMENUROLES                              ";
                lcSqlStr = lcSqlStr + "                             where t.grantee = '" + lcUserName + "'";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.crolecode = t.granted_role                         ";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.nmenuindex = TBLCDSLMASTMENU.nmenuindex                ";
                lcSqlStr = lcSqlStr + "                               and t.granted_role like '%EDIT%') then                              ";
                lcSqlStr = lcSqlStr + "                       'Y'                                                                         ";
                lcSqlStr = lcSqlStr + "                      else                                                                         ";
                lcSqlStr = lcSqlStr + "                       'N'                                                                         ";
                lcSqlStr = lcSqlStr + "                  end as cedit,                                                                    ";
                lcSqlStr = lcSqlStr + "                  case                                                                             ";
                lcSqlStr = lcSqlStr + "                      when exists                                                                  ";
                lcSqlStr = lcSqlStr + "                       (select t.granted_role as cgranted_role                                     ";
                lcSqlStr = lcSqlStr + "                              from sys.dba_role_privs t, TBLCDSLMENUROLES                              ";
                lcSqlStr = lcSqlStr + "                             where t.grantee = '" + lcUserName + "'";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.crolecode = t.granted_role                         ";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.nmenuindex = TBLCDSLMASTMENU.nmenuindex                ";
                lcSqlStr = lcSqlStr + "                               and t.granted_role like '%DELETE%') then                            ";
                lcSqlStr = lcSqlStr + "                       'Y'                                                                         ";
                lcSqlStr = lcSqlStr + "                      else                                                                         ";
                lcSqlStr = lcSqlStr + "                       'N'                                                                         ";
                lcSqlStr = lcSqlStr + "                  end as cdelete,                                                                  ";
                lcSqlStr = lcSqlStr + "                  case                                                                             ";
                lcSqlStr = lcSqlStr + "                      when exists                                                                  ";
                lcSqlStr = lcSqlStr + "                       (select t.granted_role as cgranted_role                                     ";
                lcSqlStr = lcSqlStr + "                              from sys.dba_role_privs t, TBLCDSLMENUROLES                              ";
                lcSqlStr = lcSqlStr + "                             where t.grantee = '" + lcUserName + "'";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.crolecode = t.granted_role                         ";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.nmenuindex = TBLCDSLMASTMENU.nmenuindex                ";
                lcSqlStr = lcSqlStr + "                               and t.granted_role like '%EXP%') then                               ";
                lcSqlStr = lcSqlStr + "                       'Y'                                                                         ";
                lcSqlStr = lcSqlStr + "                      else                                                                         ";
                lcSqlStr = lcSqlStr + "                       'N'                                                                         ";
                lcSqlStr = lcSqlStr + "                  end as cexport,                                                                  ";
                lcSqlStr = lcSqlStr + "                  case                                                                             ";
                lcSqlStr = lcSqlStr + "                      when exists                                                                  ";
                lcSqlStr = lcSqlStr + "                       (select t.granted_role as cgranted_role                                     ";
                lcSqlStr = lcSqlStr + "                              from sys.dba_role_privs t, TBLCDSLMENUROLES                              ";
                lcSqlStr = lcSqlStr + "                             where t.grantee = '" + lcUserName + "'";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.crolecode = t.granted_role                         ";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.nmenuindex = TBLCDSLMASTMENU.nmenuindex                ";
                // Because UNVERIFY contains VERIFY, a granted role with UNVERIFY in its name sets
                // cverify as well as cunverify.
                lcSqlStr = lcSqlStr + "                               and t.granted_role like '%VERIFY%') then                            ";
                lcSqlStr = lcSqlStr + "                       'Y'                                                                         ";
                lcSqlStr = lcSqlStr + "                      else                                                                         ";
                lcSqlStr = lcSqlStr + "                       'N'                                                                         ";
                lcSqlStr = lcSqlStr + "                  end as cverify,                                                                  ";
                lcSqlStr = lcSqlStr + "                  case                                                                             ";
                lcSqlStr = lcSqlStr + "                      when exists                                                                  ";
                lcSqlStr = lcSqlStr + "                       (select t.granted_role as cgranted_role                                     ";
                lcSqlStr = lcSqlStr + "                              from sys.dba_role_privs t, TBLCDSLMENUROLES                              ";
                lcSqlStr = lcSqlStr + "                             where t.grantee = '" + lcUserName + "'";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.crolecode = t.granted_role                         ";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.nmenuindex = TBLCDSLMASTMENU.nmenuindex                ";
                lcSqlStr = lcSqlStr + "                               and t.granted_role like '%UNVERIFY%') then                          ";
                lcSqlStr = lcSqlStr + "                       'Y'                                                                         ";
                lcSqlStr = lcSqlStr + "                      else                                                                         ";
                lcSqlStr = lcSqlStr + "                       'N'                                                                         ";
                lcSqlStr = lcSqlStr + "                  end as cunverify,                                                                ";
                lcSqlStr = lcSqlStr + "                  case                                                                             ";
                lcSqlStr = lcSqlStr + "                      when exists                                                                  ";
                lcSqlStr = lcSqlStr + "                       (select t.granted_role as cgranted_role                                     ";
                lcSqlStr = lcSqlStr + "                              from sys.dba_role_privs t, TBLCDSLMENUROLES                              ";
                lcSqlStr = lcSqlStr + "                             where t.grantee = '" + lcUserName + "'";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.crolecode = t.granted_role                         ";
                lcSqlStr = lcSqlStr + "                               and TBLCDSLMENUROLES.nmenuindex = TBLCDSLMASTMENU.nmenuindex                ";
                lcSqlStr = lcSqlStr + "                               and t.granted_role like '%OTHERS%') then                            ";
                lcSqlStr = lcSqlStr + "                       'Y'                                                                         ";
                lcSqlStr = lcSqlStr + "                      else                                                                         ";
                lcSqlStr = lcSqlStr + "                       'N'                                                                         ";
                lcSqlStr = lcSqlStr + "                  end as cothers                                                                   ";
                lcSqlStr = lcSqlStr + "    from TBLCDSLMASTMENU, TBLCDSLMENUROLES                                                                 ";
                lcSqlStr = lcSqlStr + "   where TBLCDSLMASTMENU.nmenuindex = TBLCDSLMENUROLES.nmenuindex(+)                                       ";
                lcSqlStr = lcSqlStr + "   order by nmenuindex)                                                                            ";
                // The final select joins the three subqueries on menu index, with outer joins so a
                // menu without role data still returns its usermenus row.
                lcSqlStr = lcSqlStr + "select usermenus.nmenuindex, trim(usermenus.ccontrolname) as ccontrolname,                         ";
                lcSqlStr = lcSqlStr + "       trim(usermenus.ccaptionprompt) as ccaptionprompt, usermenus.nfirmnumber,                    ";
                lcSqlStr = lcSqlStr + "       usermenus.coperator, upper(usermenus.ckeygesture) as ckeygesture,                           ";
                lcSqlStr = lcSqlStr + "       usermenus.csetasquicklaunch as csetasquicklaunch,                                           ";
                lcSqlStr = lcSqlStr + "       menuroles.croleall as isallcol,                                                             ";
                // CASE 'N' WHEN 'N' compares two equal literals, so the first branch is always
                // taken and isimportcol is nvl(menuroles.cimport, 'N'); the ELSE branch on the
                // role list is not evaluated. The same holds for each is...col column below, while
                // isallcol reads croleall directly.
                lcSqlStr = lcSqlStr + "       case 'N'                                                                                    ";
                lcSqlStr = lcSqlStr + "            when 'N' then                                                                          ";
                lcSqlStr = lcSqlStr + "             nvl(menuroles.cimport, 'N')                                                           ";
                lcSqlStr = lcSqlStr + "            else                                                                                   ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'IMP', 1, 1)                            ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "        end as isimportcol,                                                                        ";
                lcSqlStr = lcSqlStr + "       case 'N'                                                                                    ";
                lcSqlStr = lcSqlStr + "            when 'N' then                                                                          ";
                lcSqlStr = lcSqlStr + "             nvl(menuroles.cadd, 'N')                                                              ";
                lcSqlStr = lcSqlStr + "            else                                                                                   ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'ADD', 1, 1)                            ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "        end as isaddcol,                                                                           ";
                lcSqlStr = lcSqlStr + "       case 'N'                                                                                    ";
                lcSqlStr = lcSqlStr + "            when 'N' then                                                                          ";
                lcSqlStr = lcSqlStr + "             nvl(menuroles.cedit, 'N')                                                             ";
                lcSqlStr = lcSqlStr + "            else                                                                                   ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'EDIT', 1, 1)                           ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "        end as iseditcol,                                                                          ";
                lcSqlStr = lcSqlStr + "       case 'N'                                                                                    ";
                lcSqlStr = lcSqlStr + "            when 'N' then                                                                          ";
                lcSqlStr = lcSqlStr + "             nvl(menuroles.cdelete, 'N')                                                           ";
                lcSqlStr = lcSqlStr + "            else                                                                                   ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'DELETE', 1, 1)                         ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "        end as isdeletecol,                                                                        ";
                lcSqlStr = lcSqlStr + "       case 'N'                                                                                    ";
                lcSqlStr = lcSqlStr + "            when 'N' then                                                                          ";
                lcSqlStr = lcSqlStr + "             nvl(menuroles.cexport, 'N')                                                           ";
                lcSqlStr = lcSqlStr + "            else                                                                                   ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'EXP', 1, 1)                            ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "        end as isexportcol,                                                                        ";
                // isverifycol follows the same rule and equals nvl(menuroles.cverify, 'N'), so a
                // user holding only an UNVERIFY role also gets 'Y' here through the substring
                // match in menuroles.
                lcSqlStr = lcSqlStr + "       case 'N'                                                                                    ";
                lcSqlStr = lcSqlStr + "            when 'N' then                                                                          ";
                lcSqlStr = lcSqlStr + "             nvl(menuroles.cverify, 'N')                                                           ";
                lcSqlStr = lcSqlStr + "            else                                                                                   ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'VERIFY', 1, 1)                         ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  case instr(nvl(menurolesdesc.crolecode, ' '), 'UNVERIFY', 1, 1)                  ";
                lcSqlStr = lcSqlStr + "                      when 0 then                                                                  ";
                lcSqlStr = lcSqlStr + "                       'Y'                                                                         ";
                lcSqlStr = lcSqlStr + "                      else                                                                         ";
                lcSqlStr = lcSqlStr + "                       'N'                                                                         ";
                lcSqlStr = lcSqlStr + "                  end                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "        end as isverifycol,                                                                        ";
                lcSqlStr = lcSqlStr + "       case 'N'                                                                                    ";
                lcSqlStr = lcSqlStr + "            when 'N' then                                                                          ";
                lcSqlStr = lcSqlStr + "             nvl(menuroles.cunverify, 'N')                                                         ";
                lcSqlStr = lcSqlStr + "            else                                                                                   ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'UNVERIFY', 1, 1)                       ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "        end as isunverifycol,                                                                      ";
                lcSqlStr = lcSqlStr + "       case 'N'                                                                                    ";
                lcSqlStr = lcSqlStr + "            when 'N' then                                                                          ";
                lcSqlStr = lcSqlStr + "             nvl(menuroles.cothers, 'N')                                                           ";
                lcSqlStr = lcSqlStr + "            else                                                                                   ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'OTHERS', 1, 1)                         ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                // croledesc passes the menu's '~'-joined role list through to the caller.
                lcSqlStr = lcSqlStr + "        end as isotherscol, menurolesdesc.crolecode as croledesc,                                  ";
                // Both branches are identical, so each is...visible column says whether any role
                // mapped to the menu contains the keyword, whatever the user holds: 'Y' when instr
                // finds it in the role list, 'N' when it does not or the menu has no roles, since
                // nvl then searches a blank.
                lcSqlStr = lcSqlStr + "       case 'N'                                                                                    ";
                lcSqlStr = lcSqlStr + "            when 'N' then                                                                          ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'IMP', 1, 1)                            ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "            else                                                                                   ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'IMP', 1, 1)                            ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "        end as isimportvisible,                                                                    ";
                lcSqlStr = lcSqlStr + "       case 'N'                                                                                    ";
                lcSqlStr = lcSqlStr + "            when 'N' then                                                                          ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'EXP', 1, 1)                            ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "            else                                                                                   ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'EXP', 1, 1)                            ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "        end as isexportvisible,                                                                    ";
                lcSqlStr = lcSqlStr + "       case 'N'                                                                                    ";
                lcSqlStr = lcSqlStr + "            when 'N' then                                                                          ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'ADD', 1, 1)                            ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "            else                                                                                   ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'ADD', 1, 1)                            ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "        end as isaddvisible,                                                                       ";
                lcSqlStr = lcSqlStr + "       case 'N'                                                                                    ";
                lcSqlStr = lcSqlStr + "            when 'N' then                                                                          ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'EDIT', 1, 1)                           ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "            else                                                                                   ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'EDIT', 1, 1)                           ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "        end as iseditvisible,                                                                      ";
                lcSqlStr = lcSqlStr + "       case 'N'                                                                                    ";
                lcSqlStr = lcSqlStr + "            when 'N' then                                                                          ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'DELETE', 1, 1)                         ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "            else                                                                                   ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'DELETE', 1, 1)                         ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "        end as isdeletevisible,                                                                    ";
                // isverifyvisible is 'Y' only when the role list contains VERIFY and nowhere
                // contains UNVERIFY. For CL_VERIFY~ it is 'Y'; for CL_VERIFY~CL_UNVERIFY it is
                // 'N', because the UNVERIFY test scans the whole list, not just the entry where
                // VERIFY was found.
                lcSqlStr = lcSqlStr + "       case 'N'                                                                                    ";
                lcSqlStr = lcSqlStr + "            when 'N' then                                                                          ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'VERIFY', 1, 1)                         ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  case instr(nvl(menurolesdesc.crolecode, ' '), 'UNVERIFY', 1, 1)                  ";
                lcSqlStr = lcSqlStr + "                      when 0 then                                                                  ";
                lcSqlStr = lcSqlStr + "                       'Y'                                                                         ";
                lcSqlStr = lcSqlStr + "                      else                                                                         ";
                lcSqlStr = lcSqlStr + "                       'N'                                                                         ";
                lcSqlStr = lcSqlStr + "                  end                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "            else                                                                                   ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'VERIFY', 1, 1)                         ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  case instr(nvl(menurolesdesc.crolecode, ' '), 'UNVERIFY', 1, 1)                  ";
                lcSqlStr = lcSqlStr + "                      when 0 then                                                                  ";
                lcSqlStr = lcSqlStr + "                       'Y'                                                                         ";
                lcSqlStr = lcSqlStr + "                      else                                                                         ";
                lcSqlStr = lcSqlStr + "                       'N'                                                                         ";
                lcSqlStr = lcSqlStr + "                  end                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "        end as isverifyvisible,                                                                    ";
                lcSqlStr = lcSqlStr + "       case 'N'                                                                                    ";
                lcSqlStr = lcSqlStr + "            when 'N' then                                                                          ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'UNVERIFY', 1, 1)                       ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "            else                                                                                   ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'UNVERIFY', 1, 1)                       ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "        end as isunverifyvisible,                                                                  ";
                lcSqlStr = lcSqlStr + "       case 'N'                                                                                    ";
                lcSqlStr = lcSqlStr + "            when 'N' then                                                                          ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'OTHERS', 1, 1)                         ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                lcSqlStr = lcSqlStr + "            else                                                                                   ";
                lcSqlStr = lcSqlStr + "             case instr(nvl(menurolesdesc.crolecode, ' '), 'OTHERS', 1, 1)                         ";
                lcSqlStr = lcSqlStr + "                 when 0 then                                                                       ";
                lcSqlStr = lcSqlStr + "                  'N'                                                                              ";
                lcSqlStr = lcSqlStr + "                 else                                                                              ";
                lcSqlStr = lcSqlStr + "                  'Y'                                                                              ";
                lcSqlStr = lcSqlStr + "             end                                                                                   ";
                // The constant 'N' column has no alias and sits between ccheckoperator and
                // cmenuauthorised, so callers reading columns by position must count it.
                lcSqlStr = lcSqlStr + "        end as isothersvisible, usermenus.ccheckoperator, 'N',                                     ";
                lcSqlStr = lcSqlStr + "       usermenus.cmenuauthorised                                                                   ";
                lcSqlStr = lcSqlStr + "  from usermenus, menuroles, menurolesdesc                                                         ";
                lcSqlStr = lcSqlStr + " where usermenus.nmenuindex = menuroles.nmenuindex(+)                                              ";
                lcSqlStr = lcSqlStr + "   and usermenus.nmenuindex = menurolesdesc.nmenuindex(+)                                          ";
                // The menu index is concatenated as a number, so only rows for this one menu are
                // returned, unlike the DBA branch.
                lcSqlStr = lcSqlStr + "   and usermenus.nmenuindex = " + lnMenuIndex;
            }

            // Both branches return through ExecuteDataTable, so an error in the menu query is
            // logged and rethrown, while a failure of the DBA count above was already reduced to
            // "".
            return ExecuteDataTable(lcSqlStr.ToString());

        }
        /// <summary>
        /// Returns the first value produced by lcquery on the data source lcdigiConString, or a
        /// stack trace on failure, by forwarding to OpendigitalConnection.
        /// </summary>
        public string DigitalConnection(string lcquery, string lcdigiConString, ref string lcErrorMessage)
        {
            string lcConnResult=OpendigitalConnection(lcdigiConString,lcquery, ref lcErrorMessage);
            return lcConnResult;
        }
       

        /// <summary>
        /// Uses its own connection, separate from OraConnection, runs lcquery as a scalar and
        /// returns the value as text. The using blocks close command and connection on every exit,
        /// including the return inside them. The return value alone does not tell a result from an
        /// error: only a failure sets lcErrorMessage, so callers should pass it in empty and check
        /// it afterwards.
        /// </summary>
        internal string OpendigitalConnection(string lcdigiConString,string lcquery, ref string lcErrorMessage)
        {
            // User ID and Password come from the DigitalLoginName and DigitalPassword app
            // settings; a missing setting contributes an empty value to the string.
            string lcConnString = "User ID=" + System.Configuration.ConfigurationManager.AppSettings["DigitalLoginName"] + ";Password=" + System.Configuration.ConfigurationManager.AppSettings["DigitalPassword"] + ";Data Source=" + lcdigiConString;
            try
            {
                using (OracleConnection loDDConn = new OracleConnection(lcConnString))
                {
                    loDDConn.Open();
                    if (loDDConn.State == ConnectionState.Open)
                    {
                        using (OracleCommand loDDCmd = new OracleCommand { CommandText = lcquery, Connection = loDDConn })
                        {
                            // ExecuteScalar gives null when the query returns no rows, and
                            // ToString on null throws NullReferenceException, which the catch
                            // turns into a stack trace with its message in lcErrorMessage. A
                            // database null comes back as DBNull and becomes "".
                            return loDDCmd.ExecuteScalar().ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in OpenLdConnection, the reason goes to lcErrorMessage and the stack trace
                // becomes the return value.
                lcErrorMessage = ex.Message;
                return ex.StackTrace.ToString();
            }
            return "OK";
        }



    }
}
