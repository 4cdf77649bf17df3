/*
 * Static helpers for lookups and checks. Each one opens the calling user's database and builds
 * either a stored-procedure call, with named inputs and output cursors, or a plain SQL command.
 * The rows go to a reader the caller supplies, or the method returns a scalar, string or table.
 * Every method except SchedularHost reports failures through DALException.SendException and
 * disposes its command in finally, so the value-returning methods fall back to their initial value
 * when SendException returns. GetAutoImportInstructions also marks the rows it reads so that later
 * calls skip them.
 */
using System;
using System.Data.Common;
using System.Linq;
using DAL.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using System.Data;


namespace DAL
{
    public sealed class DALBussinessHelper
    {
        /// <summary>
        /// Sends the firm and PAN to the checking procedure, and the rows come back through the
        /// cursor to the reader. The ocresult output is declared with room for 5000 characters.
        /// </summary>
        public static void IsValidPanCard(int vFirmNumber, string vPanCardNumber, Model.Authentication.UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {
            Database lcDatabase = null;
            DbCommand lcDbCommand = null;
            string lcSPName = string.Empty;
            try
            {
                // The class is static and does not derive from DALBase, so each method gets its
                // own database from the user object instead of sharing a base-class field.
                lcDatabase = DALDatabase.GetDatabase(vUserSC, true);
                lcDbCommand = lcDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_checkpan");
                lcDatabase.AddInParameter(lcDbCommand, "infirmnumber", System.Data.DbType.Int32, vFirmNumber);
                lcDatabase.AddInParameter(lcDbCommand, "icpanid", System.Data.DbType.String, vPanCardNumber);                
                lcDatabase.AddOutParameter(lcDbCommand, "ocresult", System.Data.DbType.String,5000);

                DALDatabase.AddCursor(lcDatabase, lcDbCommand, "cur_out_table_1");
                DALDatabase.ExecuteReader(lcDatabase, lcDbCommand, vBorrowReader);

            }
            catch (Exception Ex)
            {
                    DALException.SendException(Ex);
            }
            finally
            {
                if (lcDbCommand != null)
                    lcDbCommand.Dispose();

            }

        }

        /// <summary>
        /// The procedure gets the firm, BOID, slip number, login name, financial year and signature
        /// flag. It returns four cursors in a fixed order: client details, client signatures, POA
        /// signatures and slip image.
        /// </summary>
        public static void GetSignatureList(int vFirmNumber,string vClientBOID,string vSlipNo,string vCSIGNFLAG, Model.Authentication.UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {
            Database lcDatabase = null;
            DbCommand lcDbCommand = null;
            try
            {
                // Example: a BOID starting with "2" and flag "B" sends "P". Any other flag, or a
                // BOID that starts otherwise, goes through unchanged. A null BOID makes StartsWith
                // throw, and the call ends in the catch.
                if (vClientBOID.StartsWith("2") && vCSIGNFLAG == "B") // to pick account opening signatures
                    vCSIGNFLAG = "P";
                
                lcDatabase = DALDatabase.GetDatabase(vUserSC, true);
                lcDbCommand = lcDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getsignature");
                lcDatabase.AddInParameter(lcDbCommand, "infirmnumber", System.Data.DbType.Int32, vFirmNumber);
                lcDatabase.AddInParameter(lcDbCommand, "icclientboid", System.Data.DbType.String, vClientBOID);
                lcDatabase.AddInParameter(lcDbCommand, "icslipno", System.Data.DbType.String, vSlipNo);
                lcDatabase.AddInParameter(lcDbCommand, "icuser", System.Data.DbType.String, vUserSC.LoginName);
                lcDatabase.AddInParameter(lcDbCommand, "icfinyear", System.Data.DbType.String, vUserSC.CFINANCIALYEAR);
                lcDatabase.AddInParameter(lcDbCommand, "icsignflag", System.Data.DbType.String, vCSIGNFLAG);

                DALDatabase.AddCursor(lcDatabase, lcDbCommand, "Cur_out_clientdetails");
                DALDatabase.AddCursor(lcDatabase, lcDbCommand, "cur_out_clsignature");
                DALDatabase.AddCursor(lcDatabase, lcDbCommand, "cur_out_poasignature");
                DALDatabase.AddCursor(lcDatabase, lcDbCommand, "cur_out_slipimage");
                DALDatabase.ExecuteReader(lcDatabase, lcDbCommand, vBorrowReader);

            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (lcDbCommand != null)
                    lcDbCommand.Dispose();
            }
        }



        /// <summary>
        /// Both branches call the same help procedure with the same four inputs and one cursor.
        /// They differ only in how ICSLQUERY is built and, for the CashBankJvSLFA option, in the
        /// option name sent for branch logins.
        /// </summary>
        public static void GetHelpList(Model.HelpListParamSC vHelpListParamSC, Model.Authentication.UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {
            Database lcDatabase = null;
            DbCommand lcDbCommand = null;

            try{
            
               // SearchOption becomes text with underscores replaced by spaces, so an option named
               // Cash_Bank would reach the procedure as "Cash Bank". The comparison is made on
               // that replaced text.
               if(vHelpListParamSC.SearchOption.ToString().Replace("_"," ")== "CashBankJvSLFA")
                {
                    // For this option, whatever ICSLQUERY the caller set is overwritten with only
                    // the branch flag and the financial year, joined by "|". The change is made on
                    // the caller's own parameter object.
                    vHelpListParamSC.ICSLQUERY=string.Join("|",vUserSC.IsBranchLogin,vUserSC.CFINANCIALYEAR);
                    lcDatabase = DALDatabase.GetDatabase(vUserSC, true);
                    lcDbCommand = lcDatabase.GetStoredProcCommand("dpcdsl.pk_help.sp_gethelp");
                    lcDatabase.AddInParameter(lcDbCommand, "infirmnumber", System.Data.DbType.Int32, vHelpListParamSC.FirmNumber);
                    // A branch login with IsBranchLogin equal to "Y" gets the separate branch
                    // option name. Any other value keeps the caller's option text. A null flag
                    // makes Equals throw.
                    lcDatabase.AddInParameter(lcDbCommand, "ichelpoption", System.Data.DbType.String, vUserSC.IsBranchLogin.Equals("Y")?"CashBankBranchJvSLFA": vHelpListParamSC.SearchOption.ToString().Replace("_"," "));
                    lcDatabase.AddInParameter(lcDbCommand, "ichelpstring", System.Data.DbType.String, vHelpListParamSC.HelpString);
                    lcDatabase.AddInParameter(lcDbCommand, "icsqlquery", System.Data.DbType.String, vHelpListParamSC.ICSLQUERY);

                    DALDatabase.AddCursor(lcDatabase, lcDbCommand, "chelplist");
                }

                else
                {
                    // Other options add the caller's trimmed ICSLQUERY after the flag and year, so
                    // the procedure receives three parts separated by "|". A null ICSLQUERY makes
                    // Trim throw, and the call ends in the catch.
                    vHelpListParamSC.ICSLQUERY=string.Join("|",vUserSC.IsBranchLogin,vUserSC.CFINANCIALYEAR,vHelpListParamSC.ICSLQUERY.Trim());
                lcDatabase = DALDatabase.GetDatabase(vUserSC, true);
                lcDbCommand = lcDatabase.GetStoredProcCommand("dpcdsl.pk_help.sp_gethelp");
                lcDatabase.AddInParameter(lcDbCommand, "infirmnumber", System.Data.DbType.Int32, vHelpListParamSC.FirmNumber);
                lcDatabase.AddInParameter(lcDbCommand, "ichelpoption", System.Data.DbType.String, vHelpListParamSC.SearchOption.ToString().Replace("_", " "));
                lcDatabase.AddInParameter(lcDbCommand, "ichelpstring", System.Data.DbType.String, vHelpListParamSC.HelpString);
                lcDatabase.AddInParameter(lcDbCommand, "icsqlquery", System.Data.DbType.String, vHelpListParamSC.ICSLQUERY);

                DALDatabase.AddCursor(lcDatabase, lcDbCommand, "chelplist");
                    }
            // Runs once after either branch has built the command and registered the chelplist
            // cursor.
            DALDatabase.ExecuteReader(lcDatabase, lcDbCommand, vBorrowReader);


            }
            catch (Exception Ex)
            {
                    DALException.SendException(Ex);
            }
            finally
            {
                if (lcDbCommand != null)
                    lcDbCommand.Dispose();


            }

        }


        /// <summary>
        /// Looks up the ISIN as of the day before the given closing date. The date is sent as text,
        /// not as a date value.
        /// </summary>
        public static void CheckAndRetrieveISIN(string vISIN, DateTime vClosingDate, Model.Authentication.UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand lcDbCommand = null;
            string lcSPName = string.Empty;

            Database lcDatabase = null;
            try
            {

                lcDatabase = DALDatabase.GetDatabase(vUserSC, true);
                lcDbCommand = lcDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_getisindetails");
                lcDatabase.AddInParameter(lcDbCommand, "ISINCODE", System.Data.DbType.String, vISIN);
                // AddDays(-1) crosses month and year ends correctly. In a custom format the slash
                // is the current culture's date separator, so the text depends on the thread
                // culture.
                lcDatabase.AddInParameter(lcDbCommand, "icclosingdate", System.Data.DbType.String, vClosingDate.AddDays(-1).ToString("dd/MM/yyyy"));
				DALDatabase.AddCursor(lcDatabase, lcDbCommand, "cur_out_first_table");
                DALDatabase.ExecuteReader(lcDatabase, lcDbCommand, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lcDbCommand != null)
                    lcDbCommand.Dispose();
            }

            
        }

        /// <summary>
        /// Returns the client's name for the firm and BOID. Which rows qualify depends on
        /// vHelpstring. The BOID is bound as the :icclientboid parameter, while the firm number is
        /// formatted into the text.
        /// </summary>
        public static string GetClientName(int vFirmNumber, string vClientBOID, Model.Authentication.UserSC vUserSC,string vHelpstring=null)
        {
            DbCommand lcDbCommand = null;

            string llsql = string.Empty;
            string LcResult = string.Empty;
            Database lcDatabase = null;
            try
            {

                lcDatabase = DALDatabase.GetDatabase(vUserSC, true);
                // With no help string, only the client master is searched, whatever the client's
                // status.
                if (string.IsNullOrEmpty(vHelpstring))
                {
                    llsql = string.Format("select cclientname from tblclmast where nfirmnumber={0} and cclientboid=:icclientboid", vFirmNumber);
                }
                else
                {
                   // "BO to BO" and "CM to BO" join the details table and exclude clients whose
                   // status code is 26. Any other non-empty help string instead requires status
                   // code 26. An unmatched client yields an empty name.
                   if(vHelpstring=="BO to BO" || vHelpstring== "CM to BO")
                    {
                        llsql = string.Format("select cclientname from tblclmast,tblcldetails where tblclmast.nfirmnumber={0} and tblclmast.cclientboid=:icclientboid and tblclmast.nfirmnumber=tblcldetails.nfirmnumber and tblclmast.cclientboid = tblcldetails.cclientboid and tblcldetails.ncustomerstatuscode!=26",
                                                                             vFirmNumber);
                    }
                    else
                    {
                        llsql = string.Format("select cclientname from tblclmast,tblcldetails where tblclmast.nfirmnumber={0} and tblclmast.cclientboid=:icclientboid and tblclmast.nfirmnumber=tblcldetails.nfirmnumber and tblclmast.cclientboid = tblcldetails.cclientboid and tblcldetails.ncustomerstatuscode=26",
                                                                         vFirmNumber);
                    }
                }
                lcDbCommand = lcDatabase.GetSqlStringCommand(llsql);
                lcDatabase.AddInParameter(lcDbCommand, "icclientboid", System.Data.DbType.String, vClientBOID);
                LcResult = DALDatabase.ExecuteScalarString(lcDatabase, lcDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lcDbCommand != null)
                    lcDbCommand.Dispose();
            }

            return LcResult;

        }

        /// <summary>
        /// Looks up one name by its numeric id. The id is formatted into the SQL text.
        /// </summary>
        public static string GetDPName(int vDPID, Model.Authentication.UserSC vUserSC)
        {
            DbCommand lcDbCommand = null;

            string llsql = string.Empty;
            string LcResult = string.Empty;
            Database lcDatabase = null;

            try
            {
                lcDatabase = DALDatabase.GetDatabase(vUserSC, true);
                llsql = string.Format("select cdpname from tbldpmast where ndpid={0}", vDPID);
                lcDbCommand = lcDatabase.GetSqlStringCommand(llsql);
                LcResult = DALDatabase.ExecuteScalarString(lcDatabase, lcDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lcDbCommand != null)
                    lcDbCommand.Dispose();
            }

            return LcResult;
        }

        /// <summary>
        /// Reads the database server's clock and not the client's, as one row with a column named
        /// exactly DATE. The quotes keep that column name in upper case.
        /// </summary>
        public static void GetServerDate(Model.Authentication.UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand lcDbCommand = null;
            string llsql = string.Empty;
            Database lcDatabase = null;


            try
            {
                lcDatabase = DALDatabase.GetDatabase(vUserSC, true);
                llsql = string.Format("select sysdate as \"DATE\" from dual");
                lcDbCommand = lcDatabase.GetSqlStringCommand(llsql);
                DALDatabase.ExecuteReader(lcDatabase, lcDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lcDbCommand != null)
                    lcDbCommand.Dispose();


            } 
        }

        /// <summary>
        /// Passes the firm's holidays on or after vHolidayDate to the reader in ascending order.
        /// The date reaches Oracle as quoted text, so the comparison relies on Oracle converting
        /// that text to a date.
        /// </summary>
        public static void GetHolidayMaster(Model.Authentication.UserSC vUserSC,int vFirmNumber, DateTime vHolidayDate, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand lcDbCommand = null;
            string llsql = string.Empty;
            Database lcDatabase = null;


            try
            {
                lcDatabase = DALDatabase.GetDatabase(vUserSC, true);
                // With "yyy", .NET prints the full year for four-digit years. MMM uses the current
                // culture's short month name.
                llsql = string.Format("select DHOLIDAYDATE from tblholiday where DHOLIDAYDATE>='{0}' and nfirmnumber={1} order by dholidaydate",vHolidayDate.ToString("dd-MMM-yyy"),vFirmNumber);
                lcDbCommand = lcDatabase.GetSqlStringCommand(llsql);
                DALDatabase.ExecuteReader(lcDatabase, lcDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lcDbCommand != null)
                    lcDbCommand.Dispose();
            }

        }

        //GetBankDetails Based on Firmnumber
        public static void GetBankDetails(Model.Authentication.UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {
            Database lcDatabase = null;
            DbCommand lcDbCommand = null;
            try
            {

                lcDatabase = DALDatabase.GetDatabase(vUserSC, true);
                lcDbCommand = lcDatabase.GetStoredProcCommand("dpcdsl.pk_bankreco.get_bankdetails");
                // The firm comes from the user object, so this method always reads the logged-in
                // user's firm.
                lcDatabase.AddInParameter(lcDbCommand, "infirmnumber", System.Data.DbType.Int32, vUserSC.NFirmNumber);

                // Three cursors in order: banks, bank names and file types.
                DALDatabase.AddCursor(lcDatabase, lcDbCommand, "cur_out_banks");
                DALDatabase.AddCursor(lcDatabase, lcDbCommand, "cur_out_banknames");
                DALDatabase.AddCursor(lcDatabase, lcDbCommand, "cur_out_filetypes");
                DALDatabase.ExecuteReader(lcDatabase, lcDbCommand, vBorrowReader, true);

            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (lcDbCommand != null)
                    lcDbCommand.Dispose();

            }
        }

        //Fetch the Charge Codes during ISIN List Account Opening
        public static void GetCDSLChargeCode(int vFIRMNUMBER, Model.Authentication.UserSC vUserSC, DALBase.BorrowReader vBorrowReader)
        {
            Database lcDatabase = null;
            DbCommand lcDbCommand = null;
            try
            {

                lcDatabase = DALDatabase.GetDatabase(vUserSC, true);
                // Fetches the firm's fee records through one cursor.
                lcDbCommand = lcDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getchargesvariation");
                lcDatabase.AddInParameter(lcDbCommand, "infirmnumber", System.Data.DbType.Int32, vFIRMNUMBER);

                DALDatabase.AddCursor(lcDatabase, lcDbCommand, "cur_out_feesrecord");
                DALDatabase.ExecuteReader(lcDatabase, lcDbCommand, vBorrowReader);

            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (lcDbCommand != null)
                    lcDbCommand.Dispose();

            }
        }

        /// <summary>
        /// Returns the pending auto-import rows for the listed file codes and marks them 'D', so
        /// the next call does not return them again. It returns null if the select fails.
        /// </summary>
        public static DataTable GetAutoImportInstructions(Model.Authentication.UserSC vUserSC)
        {
            DbCommand lcDbCommand = null;
            Database lcDatabase = null;
            DataTable ldtInstructions = null;
            try
            {
                lcDatabase = DALDatabase.GetDatabase(vUserSC, true);
                // The rowid is selected as crowid so that the second statement can update each row
                // by its exact address.
                lcDbCommand = lcDatabase.GetSqlStringCommand(@"select tblimpexp.coption, tblimpexp.cslipnumbers, tblimpexp.nnoofrecords,rowid as crowid
  from tblimpexp
  where cfiletype = 'I'
  and tblimpexp.cfilecode in ('ON03', 'ID04', 'OF05', 'PO03', 'PO10', 'PO04', 'ER10', 'PO11',
                               'EAON', 'EAOF', 'EAID', 'EAEP')
  and tblimpexp.cautoimport = 'Y'");
                ldtInstructions = DALDatabase.ExecuteDataTable(lcDatabase, lcDbCommand, "Table1");
                // The update runs only when rows were found, so an empty result comes back as an
                // empty table without a second round trip.
                if (ldtInstructions != null && ldtInstructions.Rows.Count > 0)
                {
                    lcDatabase = DALDatabase.GetDatabase(vUserSC, true);

                    // The update repeats the file type and code filters on top of the rowid match.
                    // Setting cautoimport to 'D' takes each row out of the select's cautoimport =
                    // 'Y' filter.
                    lcDbCommand = lcDatabase.GetSqlStringCommand(@"update 
  tblimpexp set tblimpexp.cautoimport = 'D'
  where cfiletype = 'I'
  and tblimpexp.cfilecode in ('ON03', 'ID04', 'OF05', 'PO03', 'PO10', 'PO04', 'ER10', 'PO11',
                               'EAON', 'EAOF', 'EAID', 'EAEP')
  and rowid =:i_Rowid");
          
                    // Oracle array binding: ArrayBindCount equals the row count and the parameter
                    // value is the array of rowids, so one ExecuteNonQuery runs the update once
                    // for each rowid. For example, three rows give three updates in a single round
                    // trip. The casts need an Oracle managed command.
                    var arr = ldtInstructions.AsEnumerable().Select(x=> Convert.ToString(x["crowid"])).ToArray();
                    ((OracleCommand)lcDbCommand).ArrayBindCount = ldtInstructions.Rows.Count;
                    ((OracleCommand)lcDbCommand).Parameters.Add(":i_Rowid", OracleDbType.Varchar2, arr, ParameterDirection.Input);
                    // If the update fails, SendException is called and, if it returns, the table
                    // already read is still returned with its rows left at 'Y'.
                    lcDatabase.ExecuteNonQuery(lcDbCommand);
                }

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lcDbCommand != null)
                    lcDbCommand.Dispose();
            }

            return ldtInstructions;
        }

        /// <summary>
        /// Returns true when no tblimpexp row for the firm has this file name, and false when one
        /// exists. ExecuteScalar gives null only when there are no rows.
        /// </summary>
        public static Boolean CheckImportFileName(int vFirmNumber, string vFileName, Model.Authentication.UserSC vUserSC)
        {
            DbCommand lcDbCommand = null;

            Database lcDatabase = null;
            try
            {

                lcDatabase = DALDatabase.GetDatabase(vUserSC, true);
                lcDbCommand = lcDatabase.GetSqlStringCommand(string.Format("select * from tblimpexp where cFileName=:icfilename and nfirmnumber={0}", vFirmNumber));
                lcDatabase.AddInParameter(lcDbCommand, "icfilename", System.Data.DbType.String, vFileName);
                var result = lcDatabase.ExecuteScalar(lcDbCommand);

                return (result != null) ? false : true;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lcDbCommand != null)
                    lcDbCommand.Dispose();
            }
            // Reached only when the query threw and SendException returned, so a failed check
            // reports the name as unusable.
            return false;
        }

        /// <summary>
        /// Builds a separate user object with the login of the DigitalLoginName and DigitalPassword
        /// settings and the given data string, and runs the query through DataDAL's
        /// checkdigiConnection under that user. It returns that method's string. There is no try or
        /// finally here, so any exception reaches the caller directly.
        /// </summary>
        public static string SchedularHost(Model.Authentication.UserSC vUserSC, string lcquery, string lcdatahandler)
        {
            DbCommand lcDbCommand = null;
            Database lcDatabase = null;
            DataTable ldtInstructions = null;

            lcDatabase = DALDatabase.GetDatabase(vUserSC, true);

            var LcUserSC = new Model.Authentication.UserSC();
            LcUserSC.LoginName = System.Configuration.ConfigurationManager.AppSettings["DigitalLoginName"];
            LcUserSC.Password = Model.EncryptionUtility.Encrypt(System.Configuration.ConfigurationManager.AppSettings["DigitalPassword"]);
            LcUserSC.DataString = lcdatahandler;
            DataDAL Dal = new DataDAL(LcUserSC);
            lcDatabase = DALDatabase.GetDatabase(LcUserSC, true);
            string result = Dal.checkdigiConnection(lcquery,lcdatahandler);

            Model.Authentication.UserSC lcUserSCNew = new Model.Authentication.UserSC();
            lcUserSCNew = vUserSC;
            lcDatabase = DALDatabase.GetDatabase(vUserSC, true);
			
            // Checks only for a leading tilde: a tilde elsewhere in the text does not trigger the
            // message. A null result throws here.
            if (result.IndexOf("~") == 0)
            {
                DALException.SendMessage("Ld Connection Not Found");
            }          

            // The result is returned even in the tilde case whenever SendMessage returns.
            return result;

		}

    }

}
