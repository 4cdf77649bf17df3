/*
 * Loads BO closure instructions awaiting verification or re-verification and records the checker's
 * decision. GetBoClosureInstVerifyReVerifyData sends the firm, main option, option and issue date
 * from the search model, with bulk verify and restrict fixed to "N", and streams the
 * Cur_out_inst_verify cursor to the caller. SaveBoClosureInstVerifyReVerifyData checks the role
 * that matches the option code, then calls sp_instverifyboclosureSL and returns its result text.
 * COPTION both selects the role and is sent to the procedure as icoption.
 */
using System;
using System.Data;
using System.Web;
using System.Data.Common;
using System.Data.SqlTypes;
using Oracle.ManagedDataAccess.Client;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Masters;
using TelraVio;

namespace DAL.Transactions
{
    public sealed class BoClosureInstructionVerifyDAL : DALBase
    {
        //--------------------------------------------------
        #region Constructors

        public BoClosureInstructionVerifyDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        #endregion

        //--------------------------------------------------
        #region "Select Methods"

        public void GetBoClosureInstVerifyReVerifyData(BoClosureInstructionVerifySC vBoClosureInstructionVerifySC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getinstboclosurerecords");
                // The firm number is bound as Double here, while the save method binds it as
                // Int32.
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Double, vBoClosureInstructionVerifySC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vBoClosureInstructionVerifySC.CMAINOPTION);
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vBoClosureInstructionVerifySC.COPTION);
                // Bulk verification and restriction are always off for this lookup.
                currentDatabase.AddInParameter(dbCommand, "icbulkverify", DbType.String, "N");
                currentDatabase.AddInParameter(dbCommand, "icrestrict", DbType.String, "N");
                
                // The date is sent as text in two-digit day, two-digit month and four-digit year
                // form, separated by slashes. The invariant culture keeps this format independent
                // of the server's regional settings; for example, day 5 of month 3 becomes
                // "05/03/" followed by the year.
                currentDatabase.AddInParameter(dbCommand, "icdateofissue", DbType.String, vBoClosureInstructionVerifySC.DDATEOFISSUE.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
              
                
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_inst_verify");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }
   
        #endregion

        #region "Modification methods"

        public string SaveBoClosureInstVerifyReVerifyData(BoClosureInstructionVerifySCParam vData)
        {
            string sResult = string.Empty;
            DbCommand dbCommand = null;

            try
            {
                ValidateConnection lValidateConnection = new ValidateConnection();
                lValidateConnection.OraConnection = currentDatabase;

                // Only "V" and "R" trigger a role check: "V" needs CDSLVERIFYBOCLOSUREINST and "R"
                // needs CDSLREVERIFYBOCLOSUREINST. Any other option reaches the procedure without
                // a role check.
                if (vData.COPTION == "V")
                {
                    string retValue = lValidateConnection.checkRoles("CDSLVERIFYBOCLOSUREINST", CurrUserObj.LoginName, 0);
                    if (retValue != "OK")
                        DALException.SendMessage(retValue);
                }

                else if (vData.COPTION == "R")
                {
                    string retValue = lValidateConnection.checkRoles("CDSLREVERIFYBOCLOSUREINST", CurrUserObj.LoginName, 0);
                    if (retValue != "OK")
                        DALException.SendMessage(retValue);
                }

                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_instverifyboclosureSL");

                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vData.NFIRMNUMBER);
                // The action code is sent as a single space, and so is the file directory further
                // down.
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, " ");
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int32, vData.NFILETYPE);
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vData.COPTION);
                // Both the checker and re-checker values are sent on every call, whichever option
                // is chosen.
                currentDatabase.AddInParameter(dbCommand, "icchecker", DbType.String, vData.CCHEKER);
                currentDatabase.AddInParameter(dbCommand, "icrechecker", DbType.String, vData.CRECHEKER);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vData.CFILENAME);
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, " ");

                currentDatabase.ExecuteNonQuery(dbCommand);

                sResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            // sResult starts as an empty string and is replaced only when GetResult completes.
            return sResult;
        }
        #endregion
    }
}
