/*
 * Lists pledge entries awaiting verification or unverification, then applies the chosen action
 * through dpcdsl.SP_instverify. The list query takes firm, window type, transaction date and
 * verify option, and returns one cursor into the caller's BorrowReader. The save path first checks
 * the logged-in user's role for the window, using a ValidateConnection bound to the same database.
 * Only then does it build the verify command and return its result string. Both methods pass
 * exceptions to DALException.SendException and dispose the command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Data;

using TelraVio;

namespace DAL.Transactions
{
    public sealed class PledgeVerifyUnVerifyDAL : DALBase
    {
        public PledgeVerifyUnVerifyDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// The transaction date is sent as dd/MM/yyyy text, and rows come back through the single
        /// Cur_out_pledgedetails cursor.
        /// </summary>
        public void GetPledgeVerifyUnverifyDetails(Model.Transactions.PledgeVerifyUnVerifyParam vPledgeVerifyUnVerifyParam, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {

                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_Executequeryverify.Sp_getpledgerecords");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber,", DbType.Int32, vPledgeVerifyUnVerifyParam.FirmNumber);
                currentDatabase.AddInParameter(dbCommand, "Icoption,", DbType.String, vPledgeVerifyUnVerifyParam.WindowType);
                currentDatabase.AddInParameter(dbCommand, "Icdtransactiondate,", DbType.String, vPledgeVerifyUnVerifyParam.TransactionDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(dbCommand, "icplarverify", DbType.String, vPledgeVerifyUnVerifyParam.VerifyOption);

                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_pledgedetails");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception vEx)
            {
                DAL.DALException.SendException(vEx);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Maps the window to a role, checks that role, then runs SP_instverify. The role is chosen
        /// from WindowTypeString, while the procedure's Icoption receives WindowType; the two
        /// properties are read separately.
        /// </summary>
        public string SavePledgeVerifyUnverifySDetails(Model.Transactions.PledgeVerifyUnVerifyParam vPledgeVerifyUnVerifyParam, string vUact)
        {
            DbCommand dbCommand = null;
            string cResult = string.Empty;
            try
            {
                // ValidateConnection is given currentDatabase as its OraConnection, so the role
                // lookup runs against the same database as the save.
                ValidateConnection vALIDATECONNECTION = new ValidateConnection();
                vALIDATECONNECTION.OraConnection = currentDatabase;
                string vAUTHstatus;
                // Six exact window strings map to six roles: pledge verify and unverify,
                // accept/reject verify and unverify, and external pledgor accept/reject verify and
                // unverify. A window string that matches none of them gets no role check and goes
                // straight to the procedure.
                if (vPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsPledgeVerify")
                {
                    vAUTHstatus = vALIDATECONNECTION.checkRoles("PLEDGEVERIFY", CurrUserObj.LoginName);
                    // Any status other than the exact string OK is handed, as returned, to
                    // DALException.SendMessage.
                    if (vAUTHstatus != "OK") DAL.DALException.SendMessage(vAUTHstatus);  
                }
                else
                    if (vPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsPledgeUnVerify")
                    {
                        vAUTHstatus = vALIDATECONNECTION.checkRoles("PLEDGEUNVERIFY", CurrUserObj.LoginName);
                        if (vAUTHstatus != "OK") DAL.DALException.SendMessage(vAUTHstatus); 
                    }
                else
                    if (vPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsPledgeAcceptRejectVerify")
                    {
                        vAUTHstatus = vALIDATECONNECTION.checkRoles("PLEDGEARVERIFY", CurrUserObj.LoginName);
                        if (vAUTHstatus != "OK") DAL.DALException.SendMessage(vAUTHstatus);  
                    }
                else
                    if (vPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsPledgeAcceptRejectUnverify")
                    {
                        vAUTHstatus = vALIDATECONNECTION.checkRoles("PLEDGEARUNVERIFY", CurrUserObj.LoginName);
                        if (vAUTHstatus != "OK") DAL.DALException.SendMessage(vAUTHstatus);  
                    }
                else
                    if (vPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsExternalPledgorAcceptRejectVerify")
                    {
                        vAUTHstatus = vALIDATECONNECTION.checkRoles("EXTPLEDGEARVERIFY", CurrUserObj.LoginName);
                        if (vAUTHstatus != "OK") DAL.DALException.SendMessage(vAUTHstatus);  
                }
                else
                    if (vPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsExternalPledgorAcceptRejectUnverify")
                    {
                        vAUTHstatus = vALIDATECONNECTION.checkRoles("EXTPLEDGEARUNVERIFY", CurrUserObj.LoginName);
                        if (vAUTHstatus != "OK") DAL.DALException.SendMessage(vAUTHstatus);  
                    }

                // This is the same instruction-verify procedure the remat verify path calls, here
                // given pledge-specific inputs.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_instverify");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber,", DbType.Int32, vPledgeVerifyUnVerifyParam.FirmNumber);
                currentDatabase.AddInParameter(dbCommand, "Icuact,", DbType.String, vUact);
                currentDatabase.AddInParameter(dbCommand, "Infiletype,", DbType.Int32, vPledgeVerifyUnVerifyParam.FileType);
                currentDatabase.AddInParameter(dbCommand, "Icoption", DbType.String, vPledgeVerifyUnVerifyParam.WindowType);
                currentDatabase.AddInParameter(dbCommand, "Icchecker", DbType.String, vPledgeVerifyUnVerifyParam.Checker);
                // Rechecker, dormant checker and file directory are always a single space, not
                // empty; checker and file name come from the parameter object.
                currentDatabase.AddInParameter(dbCommand, "Icrechecker", DbType.String, " ");
                currentDatabase.AddInParameter(dbCommand, "Icdormantchecker", DbType.String, " ");
                currentDatabase.AddInParameter(dbCommand, "Icfilename", DbType.String, vPledgeVerifyUnVerifyParam.FileName);
                currentDatabase.AddInParameter(dbCommand, "Icfiledirectory", DbType.String, " ");

                currentDatabase.ExecuteNonQuery(dbCommand);
                cResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception vEx)
            {
                DAL.DALException.SendException(vEx);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();

            }
            return cResult;
        }
    }
}
