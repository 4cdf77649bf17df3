/*
 * Fetches account-closure instructions that are waiting for verification or re-verification, then
 * records a checker's decision on them. Both steps call Oracle procedures on the inherited
 * currentDatabase. The read fills a caller-supplied BorrowReader from one ref cursor. The save
 * checks the user's role first and returns the message that DALDatabase.GetResult reads back from
 * the procedure. Each method builds its own command and disposes it in finally, so no command
 * state carries over between calls.
 */
#region  PURPOSE  :USED TO  MAINTAIN THE BO INSTRUCTION INSERT RecordS.
#endregion
using System;
using System.Data;
using System.Data.Common;
using Model.Authentication;
using Model.Transactions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.OracleClient;
using TelraVio;
namespace DAL.Transactions
{
    public sealed class BoClosureInstructionVerifyDAL : DALBase
    {
        public BoClosureInstructionVerifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }
        #region GetInstructionRecords

        /// <summary>
        /// Lists one firm's instructions, filtered by main option and option. Bulk verify and
        /// restrict are always sent as N, so callers cannot change those two flags through this
        /// method.
        /// </summary>
        public void GetBoClosureInstVerifyReVerifyData(BoClosureInstructionVerifySC vBoClosureInstructionVerifySC, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getinstboclosurerecords");
                // The firm number goes in as DbType.Double here, while the save method sends it as
                // Int32.
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Double, vBoClosureInstructionVerifySC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vBoClosureInstructionVerifySC.CMAINOPTION);
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vBoClosureInstructionVerifySC.COPTION);
                currentDatabase.AddInParameter(dbCommand, "icbulkverify", DbType.String, "N");
                currentDatabase.AddInParameter(dbCommand, "icrestrict", DbType.String, "N");
                // The issue date travels as text, day first: a two-digit day, a two-digit month,
                // then a four-digit year. In a .NET custom format the '/' stands for the current
                // culture's date separator, so the exact text follows the thread culture.
                currentDatabase.AddInParameter(dbCommand, "icdateofissue", DbType.String, vBoClosureInstructionVerifySC.DDATEOFISSUE.ToString("dd/MM/yyyy"));
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_inst_verify");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception e)
            {
                // Any failure while building or running the command is handed to
                // DALException.SendException. The finally block still disposes the command.
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        #endregion

        #region SaveNSLINSTData

        /// <summary>
        /// Records a verify (COPTION V) or re-verify (COPTION R) decision and returns the
        /// procedure's result message. returnMessage stays empty if execution never reaches
        /// GetResult.
        /// </summary>
        public string SaveBoClosureInstVerifyReVerifyData(BoClosureInstructionVerifySCParam vData)
        {
            string returnMessage = string.Empty;
            DbCommand dbCommand = null;
            try
            {
                ValidateConnection vObj = new ValidateConnection();
                vObj.OraConnection = currentDatabase;
                string errMessage;//Validation of role which is going to execute records
                // Role gate checked against the login name: V needs VERIFYBOCLOSUREINST and R
                // needs REVERIFYBOCLOSUREINST. Any other COPTION skips the check entirely. A reply
                // other than OK is passed to DALException.SendMessage before the procedure is
                // built.
                if (vData.COPTION == "V")
                {
                    errMessage = vObj.checkRoles("VERIFYBOCLOSUREINST", CurrUserObj.LoginName);
                    if (errMessage != "OK") DALException.SendMessage(errMessage);
                }
                else if (vData.COPTION == "R")
                {
                    errMessage = vObj.checkRoles("REVERIFYBOCLOSUREINST", CurrUserObj.LoginName);
                    if (errMessage != "OK") DALException.SendMessage(errMessage);
                }
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_instverifyboclosureSL");
                // SetResult is called right after the command is created and before the inputs are
                // added. GetResult runs after execution on the same dbCommand, so both calls must
                // share that one command object.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vData.NFIRMNUMBER);
                // The action code and, further down, the file directory are sent as a single space
                // rather than as empty text.
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, " ");
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int32, vData.NFILETYPE);
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vData.COPTION);
                currentDatabase.AddInParameter(dbCommand, "icchecker", DbType.String, vData.CCHEKER);
                currentDatabase.AddInParameter(dbCommand, "icrechecker", DbType.String, vData.CRECHEKER);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vData.CFILENAME);
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, " ");
                // The procedure runs as a non-query; its outcome comes back only through the
                // result set up by SetResult.
                currentDatabase.ExecuteNonQuery(dbCommand);
                returnMessage = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return returnMessage;
        }
        #endregion
    }
}
