/*
 * Static lookups for the depository screens. Each method opens a Database for the given user with
 * DALDatabase.GetDatabase, builds a stored-procedure or SQL-text command, and binds its inputs. It
 * then either hands the rows to the caller's BorrowReader through DALDatabase.ExecuteReader or
 * returns a single value. Stored procedures return rows through cursor outputs that are added with
 * DALDatabase.AddCursor before execution. Methods with a try block pass exceptions to
 * DALException.SendException. GetAutoImportInstructions also writes: it sets cautoimport to 'D' on
 * the rows it reads.
 */
using System;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using System.Data;
using System.Data.Common;


namespace DAL
{
    public sealed class DALBussinessHelper
    {
        /// <summary>
        /// Runs sp_checkpan for the firm and PAN, with a string output ocresult sized by
        /// DALResources.ResultSize. Rows come back to the callback through the cur_out_table_1
        /// cursor.
        /// </summary>
        public static void IsValidPanCard(int vFirmNumber, string vPanCardNumber, UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {
            Database userDatabase = null;
            DbCommand cmd = null;
            string sql = string.Empty;

            try
            {
                userDatabase = DALDatabase.GetDatabase(vUserSC, true);

                cmd = userDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_checkpan");


                userDatabase.AddInParameter(cmd, "infirmnumber", System.Data.DbType.Int32, vFirmNumber);
                userDatabase.AddInParameter(cmd, "icpanid", System.Data.DbType.String, vPanCardNumber);
                userDatabase.AddOutParameter(cmd, "ocresult", System.Data.DbType.String, DALResources.ResultSize);
                
                DALDatabase.AddCursor(userDatabase, cmd, "cur_out_table_1");
                DALDatabase.ExecuteReader(userDatabase, cmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Reads signature data for one client and slip through the four cursors named below, added
        /// in this order.
        /// </summary>
        public static void GetSignatureList(int vFirmNumber, string vClientBOID, string vSlipNo, string vCSIGNFLAG, UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {            
            Database userDatabase = null;
            DbCommand cmd = null;
            try
            {
                // For a BO ID starting with "2", flag "B" is sent as "P". For example ("2…", "B")
                // sends "P", while ("1…", "B") keeps "B". Other flags are not changed. vClientBOID
                // must not be null.
                if (vClientBOID.StartsWith("2") && vCSIGNFLAG == "B")
                    vCSIGNFLAG ="P";


                userDatabase = DALDatabase.GetDatabase(vUserSC, true);

                cmd = userDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getsignature");

                userDatabase.AddInParameter(cmd, "infirmnumber", System.Data.DbType.Int32, vFirmNumber);
                userDatabase.AddInParameter(cmd, "icclientboid", System.Data.DbType.String, vClientBOID);
                userDatabase.AddInParameter(cmd, "icslipno", System.Data.DbType.String, vSlipNo);
                // The user's login name and financial year are sent along with the slip inputs.
                userDatabase.AddInParameter(cmd, "icuser", System.Data.DbType.String, vUserSC.LoginName);
                userDatabase.AddInParameter(cmd, "icfinyear", System.Data.DbType.String, vUserSC.CFINANCIALYEAR);
                userDatabase.AddInParameter(cmd, "icsignflag", System.Data.DbType.String, vCSIGNFLAG);
                
                DALDatabase.AddCursor(userDatabase, cmd, "Cur_out_clientdetails");
                DALDatabase.AddCursor(userDatabase, cmd, "cur_out_clsignature");
                DALDatabase.AddCursor(userDatabase, cmd, "cur_out_poasignature");
                DALDatabase.AddCursor(userDatabase, cmd, "cur_out_slipimage");
            
                DALDatabase.ExecuteReader(userDatabase, cmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Both branches call sp_gethelp with the same four inputs and the chelplist cursor. They
        /// differ only in how ICSLQUERY and the help option are built. The ICSLQUERY property of
        /// the passed object is overwritten.
        /// </summary>
        public static void GetHelpList(HelpListParamSC vHelpListParamSC, UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {
            Database userDatabase = null;
            DbCommand cmd = null;
            
            try
            {
                // The enum name with underscores turned into spaces is the help option the
                // procedure receives. This branch is taken only when that text is CashBankJvSLFA.
                if (vHelpListParamSC.SearchOption.ToString().Replace("_", " ") == "CashBankJvSLFA")
                {
                    // Builds "branchflag|financialyear", for example "Y|X" for flag Y and year X.
                    // Any ICSLQUERY the caller set is discarded here.
                    vHelpListParamSC.ICSLQUERY = string.Join("|", vUserSC.IsBranchLogin,vUserSC.CFINANCIALYEAR);
                    userDatabase = DALDatabase.GetDatabase(vUserSC, true);

                    cmd = userDatabase.GetStoredProcCommand("dpcdsl.pk_help.sp_gethelp");

                    userDatabase.AddInParameter(cmd, "infirmnumber", System.Data.DbType.Int32, vHelpListParamSC.FirmNumber);
                    // A branch login ("Y") asks for CashBankBranchJvSLFA instead. IsBranchLogin
                    // must not be null.
                    userDatabase.AddInParameter(cmd, "ichelpoption", System.Data.DbType.String, vUserSC.IsBranchLogin.Equals("Y") ? "CashBankBranchJvSLFA" : vHelpListParamSC.SearchOption.ToString().Replace("_", " "));
                    userDatabase.AddInParameter(cmd, "ichelpstring", System.Data.DbType.String, vHelpListParamSC.HelpString);
                    userDatabase.AddInParameter(cmd, "icsqlquery", System.Data.DbType.String, vHelpListParamSC.ICSLQUERY);

                    DALDatabase.AddCursor(userDatabase, cmd, "chelplist");
                }
                else
                {
                    // Here the caller's query text is trimmed and appended as a third part, for
                    // example "N|X|abc". A null ICSLQUERY throws before any database call.
                    vHelpListParamSC.ICSLQUERY = string.Join("|", vUserSC.IsBranchLogin, vUserSC.CFINANCIALYEAR, vHelpListParamSC.ICSLQUERY.Trim());

                    userDatabase = DALDatabase.GetDatabase(vUserSC, true);

                    cmd = userDatabase.GetStoredProcCommand("dpcdsl.pk_help.sp_gethelp");

                    userDatabase.AddInParameter(cmd, "infirmnumber", System.Data.DbType.Int32, vHelpListParamSC.FirmNumber);
                    userDatabase.AddInParameter(cmd, "ichelpoption", System.Data.DbType.String, vHelpListParamSC.SearchOption.ToString().Replace("_", " "));
                    userDatabase.AddInParameter(cmd, "ichelpstring", System.Data.DbType.String, vHelpListParamSC.HelpString);
                    userDatabase.AddInParameter(cmd, "icsqlquery", System.Data.DbType.String, vHelpListParamSC.ICSLQUERY);

                    DALDatabase.AddCursor(userDatabase, cmd, "chelplist");
                }
                DALDatabase.ExecuteReader(userDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Looks up one ISIN through sp_getisindetails, with no date input.
        /// </summary>
        public static void CheckAndRetrieveISIN(string vISIN, UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            string commandText = string.Empty;
            Database userDatabase = null;

            try
            {
                userDatabase = DALDatabase.GetDatabase(vUserSC, true);

                cmd = userDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_getisindetails");

                userDatabase.AddInParameter(cmd, "ISINCODE", System.Data.DbType.String, vISIN);

                DALDatabase.AddCursor(userDatabase, cmd, "cur_out_first_table");
                

                DALDatabase.ExecuteReader(userDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Looks up the ISIN as of the day before the given closing date, sent as dd/MM/yyyy text.
        /// </summary>
        public static void CheckAndRetrieveISIN(string vISIN, DateTime vClosingDate, UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            Database userDatabase = null;

            try
            {
                userDatabase = DALDatabase.GetDatabase(vUserSC, true);

                cmd = userDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_getisindetails");

                userDatabase.AddInParameter(cmd, "ISINCODE", System.Data.DbType.String, vISIN);
                // Sends the previous day as dd/MM/yyyy text, so a closing date on the first of a
                // month sends the last day of the month before.
                userDatabase.AddInParameter(cmd, "icclosingdate", System.Data.DbType.String, vClosingDate.AddDays(-1).ToString("dd/MM/yyyy"));

                DALDatabase.AddCursor(userDatabase, cmd, "cur_out_first_table");

                DALDatabase.ExecuteReader(userDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// The firm number is formatted into the SQL text, while the BO ID is bound as
        /// :icclientboid. clientName starts empty and stays empty if the lookup fails and
        /// SendException returns.
        /// </summary>
        public static string GetClientName(int vFirmNumber, string vClientBOID, UserSC vUserSC, string vHelpstring = null)
        {
            DbCommand cmd = null;
            string commandText = string.Empty;
            string clientName = string.Empty;
            Database userDatabase = null;

            try
            {
                userDatabase = DALDatabase.GetDatabase(vUserSC, true);

                // With no help string only the master table is read. Otherwise the details table
                // is joined and filtered on ncustomerstatuscode.
                if (string.IsNullOrEmpty(vHelpstring))
                {
                    commandText = string.Format(@"select cclientname from TBLCDSLCLMAST where nfirmnumber={0} and cclientboid=:icclientboid", vFirmNumber);
                }
                else
                {
                    // "BO to BO" and "CM to BO" accept any status except 26. Every other non-empty
                    // help string accepts only status 26.
                    if (vHelpstring == "BO to BO" || vHelpstring == "CM to BO")
                    {
                        commandText = string.Format(@"select cclientname from TBLCDSLCLMAST,TBLCDSLCLDETAILS where TBLCDSLCLMAST.nfirmnumber={0} and TBLCDSLCLMAST.cclientboid=:icclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid and TBLCDSLCLDETAILS.ncustomerstatuscode!=26", vFirmNumber);
                    }
                    else
                    {
                        commandText = string.Format(@"select cclientname from TBLCDSLCLMAST,TBLCDSLCLDETAILS where TBLCDSLCLMAST.nfirmnumber={0} and TBLCDSLCLMAST.cclientboid=:icclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid and TBLCDSLCLDETAILS.ncustomerstatuscode=26", vFirmNumber);
                    }
                      
                }

                cmd = userDatabase.GetSqlStringCommand(commandText);
                userDatabase.AddInParameter(cmd, "icclientboid", System.Data.DbType.String, vClientBOID);

                clientName = DALDatabase.ExecuteScalarString(userDatabase, cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }

            return clientName;
        }

        public static string GetDPName(int vDPID, UserSC vUserSC)
        {
            DbCommand cmd = null;
            string commandText = string.Empty;
            string DPName = string.Empty;
            Database userDatabase = null;

            try
            {
                userDatabase = DALDatabase.GetDatabase(vUserSC, true);

                // The DP id is formatted into the SQL text; no parameter is bound.
                commandText = string.Format(@"select cdpname from TBLCDSLDPMAST where ndpid={0}", vDPID);

                cmd = userDatabase.GetSqlStringCommand(commandText);

                DPName = DALDatabase.ExecuteScalarString(userDatabase, cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }

            return DPName;
        }

        public static void GetServerDate(UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            string commandText = string.Empty;
            Database userDatabase = null;

            try
            {
                userDatabase = DALDatabase.GetDatabase(vUserSC, true);

                // Oracle's sysdate from dual. DATE is quoted because it is a reserved word, so the
                // reader sees one column named DATE.
                commandText = string.Format(@"select sysdate as ""DATE"" from dual");

                cmd = userDatabase.GetSqlStringCommand(commandText);

                DALDatabase.ExecuteReader(userDatabase, cmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        public static void GetHolidayMaster(UserSC vUserSC, int vFirmNumber, DateTime vHolidayDate, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            string commandText = string.Empty;
            Database userDatabase = null;

            try
            {
                userDatabase = DALDatabase.GetDatabase(vUserSC, true);

                // Selects the firm's holidays on or after the given date, in ascending order.
                // "yyy" gives at least three year digits, so a four-digit year prints in full. The
                // month is the current culture's abbreviation.
                commandText = string.Format(@"select DHOLIDAYDATE from TBLCDSLHOLIDAY where DHOLIDAYDATE>='{0}' and nfirmnumber={1} order by dholidaydate",vHolidayDate.ToString("dd-MMM-yyy"),vFirmNumber);

                cmd = userDatabase.GetSqlStringCommand(commandText);

                DALDatabase.ExecuteReader(userDatabase, cmd, vBorrowReader);


            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Three cursors for the firm (banks, bank names and file types), added in this order.
        /// </summary>
        public static void GetBankDetails(int vFirmNumber, UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            Database userDatabase = null;
            try
            {
                userDatabase = DALDatabase.GetDatabase(vUserSC, true);

                cmd = userDatabase.GetStoredProcCommand("dpcdsl.pk_bankreco.get_bankdetails");

                userDatabase.AddInParameter(cmd, "infirmnumber", System.Data.DbType.Int32, vFirmNumber);

                DALDatabase.AddCursor(userDatabase, cmd, "cur_out_banks");
                DALDatabase.AddCursor(userDatabase, cmd, "cur_out_banknames");
                DALDatabase.AddCursor(userDatabase, cmd, "cur_out_filetypes");
                
                DALDatabase.ExecuteReader(userDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Bank details of the logged-in user's own firm.
        /// </summary>
        public static void GetBankDetails(UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {
            GetBankDetails(vUserSC.NFirmNumber, vUserSC, vBorrowReader);
        }

        /// <summary>
        /// Returns one cursor of fee records from sp_getchargesvariation for the firm.
        /// </summary>
        public static void GetCDSLChargeCode(int vFIRMNUMBER, UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {
            Database userDatabase = null;
            DbCommand cmd = null;
            
            try
            {
                userDatabase = DALDatabase.GetDatabase(vUserSC, true);

                cmd = userDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getchargesvariation");

                userDatabase.AddInParameter(cmd, "infirmnumber", System.Data.DbType.Int32, vFIRMNUMBER);
                DALDatabase.AddCursor(userDatabase, cmd, "cur_out_feesrecord");

                DALDatabase.ExecuteReader(userDatabase, cmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Reads import rows of type 'I' whose file code is in the fixed list and whose cautoimport
        /// is 'Y', then sets cautoimport to 'D' on exactly those rows by rowid. The returned table
        /// holds the rows as they were read, before the update. It is null if the read fails and
        /// SendException returns.
        /// </summary>
        public static DataTable GetAutoImportInstructions(UserSC vUserSC)
        {
            DbCommand cmd = null;
            Database userDatabase = null;
            DataTable dtbl = null;
            try
            {
                userDatabase = DALDatabase.GetDatabase(vUserSC, true);

                // rowid is selected as crowid so the update below can target each row that was
                // read.
                cmd = userDatabase.GetSqlStringCommand(@"select TBLCDSLIMPEXP.coption, TBLCDSLIMPEXP.cslipnumbers, TBLCDSLIMPEXP.nnoofrecords,rowid as crowid
  from TBLCDSLIMPEXP
  where cfiletype = 'I'
  and TBLCDSLIMPEXP.cfilecode in ('ON03', 'ID04', 'OF05', 'PO03', 'PO10', 'PO04', 'ER10', 'PO11',
                               'EAON', 'EAOF', 'EAID', 'EAEP')
  and TBLCDSLIMPEXP.cautoimport = 'Y'");

                dtbl = DALDatabase.ExecuteDataTable(userDatabase, cmd, "Table1");

                // The update runs only when at least one row was read.
                if (dtbl != null && dtbl.Rows.Count > 0)
                {
                    cmd.Dispose();
                    // The read command is disposed and a Database is fetched again before the
                    // update is built.
                    userDatabase = DALDatabase.GetDatabase(vUserSC, true);

                    cmd = userDatabase.GetSqlStringCommand(@"update 
  TBLCDSLIMPEXP set TBLCDSLIMPEXP.cautoimport = 'D'
  where cfiletype = 'I'
  and TBLCDSLIMPEXP.cfilecode in ('ON03', 'ID04', 'OF05', 'PO03', 'PO10', 'PO04', 'ER10', 'PO11',
                               'EAON', 'EAOF', 'EAID', 'EAEP')
  and rowid =:i_Rowid");

                    // Array binding: ArrayBindCount equals the row count and the parameter value
                    // is the array of rowids, so a single ExecuteNonQuery runs the update once per
                    // rowid. With 3 rows, the statement runs 3 times in one call.
                    var Rowid = dtbl.AsEnumerable().Select(x => Convert.ToString(x["crowid"])).ToArray();

                    ((Oracle.ManagedDataAccess.Client.OracleCommand)(cmd)).ArrayBindCount = dtbl.Rows.Count;
                    ((Oracle.ManagedDataAccess.Client.OracleCommand)(cmd)).Parameters.Add(":i_Rowid", Oracle.ManagedDataAccess.Client.OracleDbType.Varchar2, Rowid, System.Data.ParameterDirection.Input);

                    userDatabase.ExecuteNonQuery(cmd);
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }

            return dtbl;
        }

        /// <summary>
        /// Returns true when no TBLCDSLIMPEXP row of the firm has this file name, because
        /// ExecuteScalar gives null for an empty result. Returns false when such a row exists, or
        /// after an exception if SendException returns.
        /// </summary>
        public static bool CheckImportFileName(int vFirmNumber, string vFileName, UserSC vUserSC)
        {
            DbCommand cmd = null;
            Database userDatabase = null;
            try
            {
                userDatabase = DALDatabase.GetDatabase(vUserSC, true);

                cmd = userDatabase.GetSqlStringCommand(string.Format("select * from TBLCDSLIMPEXP where cFileName=:icfilename and nfirmnumber={0}", vFirmNumber));
                userDatabase.AddInParameter(cmd, "icfilename", System.Data.DbType.String, vFileName);

                var result = userDatabase.ExecuteScalar(cmd);

                if (result == null)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            return false;
        }

        /// <summary>
        /// Checks a connection for lcdatahandler under the login taken from the app settings and
        /// returns the text that checkdigiConnection produced.
        /// </summary>
        public static string SchedularHost(UserSC vUserSC,string lcquery,string lcdatahandler)
        {
            Database userDatabase = null;
            userDatabase = DALDatabase.GetDatabase(vUserSC, true);
            BelmeRa.Model.Authentication.UserSC laSchedulelocalUserSC = new BelmeRa.Model.Authentication.UserSC();
            laSchedulelocalUserSC.LoginName =System.Configuration.ConfigurationManager.AppSettings["DigitalLoginName"];
            // The check connects under the login of the DigitalLoginName and DigitalPassword
            // settings, with the caller's data string as the target.
            laSchedulelocalUserSC.Password = BelmeRa.Model.EncryptionUtility.Encrypt(System.Configuration.ConfigurationManager.AppSettings["DigitalPassword"]);
            laSchedulelocalUserSC.DataString = lcdatahandler;
            DAL.Authentication.DataDAL chk= new DAL.Authentication.DataDAL(laSchedulelocalUserSC);

            userDatabase = DALDatabase.GetDatabase(laSchedulelocalUserSC, true);

            string ddd= chk.checkdigiConnection(lcquery, lcdatahandler);

            BelmeRa.Model.Authentication.UserSC laSchedularUserSC = new BelmeRa.Model.Authentication.UserSC();
            laSchedularUserSC = vUserSC;
            userDatabase = DALDatabase.GetDatabase(vUserSC, true);
            // A result that begins with "~" leads to DALException.SendMessage with a fixed
            // message. If that call returns, the result is returned as is.
            if (ddd.IndexOf("~") == 0)
            {
                DALException.SendMessage("Acme Connection Not Found");
            }
            return ddd;
        }
    }
}
