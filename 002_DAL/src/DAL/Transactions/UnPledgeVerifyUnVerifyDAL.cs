/*
 * Loads, verifies and unverifies pledge-release, accept/reject and confiscation entries, choosing
 * the behaviour from a window type. GetUnPledgeVerifyUnVerifyDetails maps the WindowType enum to
 * one of eight dpcdsl.pk_pledge procedures. It adds firm and date inputs, adds an option input for
 * some window types, and hands the single cpledgedetails cursor to the caller's BorrowReader.
 * SaveUnPledgeVerifyUnVerifyDetails first checks the user's role using the WindowTypeString text
 * and the login name. It then calls dpcdsl.SP_instverify with the checker and file name and
 * returns the result string. Loading is driven by the enum, while the role check is driven by the
 * string.
 */
using System;
using System.Data;
using System.Data.Common;

using Model;
using Model.Transactions;
using Model.Authentication;
using TelraVio;

namespace DAL.Transactions
{
    /// <summary>
    /// Summary description for UnPledgeVerifyUnVerifyDAL.
    /// </summary>
    public sealed class UnPledgeVerifyUnVerifyDAL : DALBase
    {
        public UnPledgeVerifyUnVerifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetUnPledgeVerifyUnVerifyDetails(UnPledgeVerifyUnVerifySC vUnPledgeVerifyUnVerifySC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;

            try
            {
                // Window types are tested in order and the first match wins; any value that is not
                // listed falls through to SPUNVERIFYUNPLEDGE.
                if (vUnPledgeVerifyUnVerifySC.WindowType == WindowType.TransactionsUnPledgeVerify)
                    dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.SPVERIFYUNPLEDGE");
                else if (vUnPledgeVerifyUnVerifySC.WindowType == WindowType.TransactionsUnPledgeAcceptRejectVerify)
                    dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spverifyunpledgeaccept");
                else if (vUnPledgeVerifyUnVerifySC.WindowType == WindowType.TransactionsUnPledgeAcceptRejectUnverify)
                    dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spunverifyunpledgeaccept");
                else if (vUnPledgeVerifyUnVerifySC.WindowType == WindowType.TransactionsExternalUnPledgorAcceptRejectVerify)
                    dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spverifyunpledgeextaccept");
                else if (vUnPledgeVerifyUnVerifySC.WindowType == WindowType.TransactionsExternalUnPledgorAcceptRejectUnverify)
                    dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spunverifyunpledgeextaccept");
                else if (vUnPledgeVerifyUnVerifySC.WindowType == WindowType.TransactionsExternalConfiscateAcceptRejectVerify)
                    dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spverifyconfiscateextaccept");
                else if (vUnPledgeVerifyUnVerifySC.WindowType == WindowType.TransactionsExternalConfiscateAcceptRejectUnverify)
                    dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spunverifyconfiscateextrev");
                else
                    dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.SPUNVERIFYUNPLEDGE");

                // The firm number is bound as Int32 here. The date goes as dd/MM/yyyy text, so the
                // fifth day of the third month becomes 05/03 followed by the four-digit year, and
                // each '/' is the current culture's date separator.
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vUnPledgeVerifyUnVerifySC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "idate", DbType.String, vUnPledgeVerifyUnVerifySC.TransactionDate.ToString("dd/MM/yyyy"));

                // Only TransactionsUnPledgeVerify and three external window types get an extra
                // option input, filled from CWindowType.
                // TransactionsExternalConfiscateAcceptRejectUnverify and the fall-through types
                // send only firm and date.
                if (vUnPledgeVerifyUnVerifySC.WindowType == WindowType.TransactionsUnPledgeVerify)
                {
                    currentDatabase.AddInParameter(dbCmd, "Icoption,", DbType.String, vUnPledgeVerifyUnVerifySC.CWindowType);
                }

                else if (vUnPledgeVerifyUnVerifySC.WindowType == WindowType.TransactionsExternalUnPledgorAcceptRejectVerify ||
                        vUnPledgeVerifyUnVerifySC.WindowType == WindowType.TransactionsExternalUnPledgorAcceptRejectUnverify ||
                        vUnPledgeVerifyUnVerifySC.WindowType == WindowType.TransactionsExternalConfiscateAcceptRejectVerify)
                {
                    currentDatabase.AddInParameter(dbCmd, "lcunpledgear,", DbType.String, vUnPledgeVerifyUnVerifySC.CWindowType);
                }
                
                // The one cursor cpledgedetails carries the rows for every window type.
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cpledgedetails");

                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
        }

        public string SaveUnPledgeVerifyUnVerifyDetails(Model.Transactions.UnPledgeVerifyUnVerifyParam vUnPledgeVerifyUnVerifyParam, string vUact)
        {
            // The role checks run before the try block, so anything thrown by ValidateConnection,
            // checkRoles or SendMessage reaches the caller without going through
            // DALException.SendException.
            ValidateConnection vc = new ValidateConnection();
            vc.OraConnection = currentDatabase;

            // WindowTypeString is compared with ==, which is ordinal and case-sensitive, against
            // eight window names, each tied to its own role name. For example,
            // TransactionsUnPledgeAcceptRejectUnverify is checked against UNPLEDGEARUNVERIFY for
            // the current login. A string that matches none of the names skips the role check and
            // goes straight to the save.
            if (vUnPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsUnPledgeVerify")
            {
                string bytePresence = vc.checkRoles("UNPLEDGEVERIFY", CurrUserObj.LoginName);
                // checkRoles signals success only with the exact text OK. Any other returned text
                // is handed to DALException.SendMessage as the message.
                if (bytePresence != "OK")
                {
                    DALException.SendMessage(bytePresence);
                }
            }
            else if (vUnPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsUnPledgeUnVerify")
            {
                string bytePresence = vc.checkRoles("UNPLEDGEUNVERIFY", CurrUserObj.LoginName);
                if (bytePresence != "OK")
                {
                    DALException.SendMessage(bytePresence);
                }
            }
            else if (vUnPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsUnPledgeAcceptRejectVerify")
            {
                string bytePresence = vc.checkRoles("UNPLEDGEARVERIFY", CurrUserObj.LoginName);
                if (bytePresence != "OK")
                {
                    DALException.SendMessage(bytePresence);
                }
            }
            else if (vUnPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsUnPledgeAcceptRejectUnverify")
            {
                string bytePresence = vc.checkRoles("UNPLEDGEARUNVERIFY", CurrUserObj.LoginName);
                if (bytePresence != "OK")
                {
                    DALException.SendMessage(bytePresence);
                }
            }
            else if (vUnPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsExternalUnPledgorAcceptRejectVerify")
            {
                string bytePresence = vc.checkRoles("EXTUNPLEDGEARVERIFY", CurrUserObj.LoginName);
                if (bytePresence != "OK")
                {
                    DALException.SendMessage(bytePresence);
                }
            }
            else if (vUnPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsExternalUnPledgorAcceptRejectUnverify")
            {
                string bytePresence = vc.checkRoles("EXTUNPLEDGEARUNVERIFY", CurrUserObj.LoginName);
                if (bytePresence != "OK")
                {
                    DALException.SendMessage(bytePresence);
                }
            }
            else if (vUnPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsExternalConfiscateAcceptRejectVerify")
            {
                string bytePresence = vc.checkRoles("EXTCONFISCATEVERIFY", CurrUserObj.LoginName);
                if (bytePresence != "OK")
                {
                    DALException.SendMessage(bytePresence);
                }
            }
            else if (vUnPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsExternalConfiscateAcceptRejectUnverify")
            {
                string bytePresence = vc.checkRoles("EXTCONFISCATEUNVERIFY", CurrUserObj.LoginName);
                if (bytePresence != "OK")
                {
                    DALException.SendMessage(bytePresence);
                }
            }
            DbCommand dbCmd = null;
            string result = string.Empty;

            try
            {
                // The switch-ISIN verification save uses the same SP_instverify procedure. Here
                // the checker comes from the parameter object, while the rechecker, dormant
                // checker and file directory are each sent as a single space.
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.SP_instverify");
                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "infirmnumber,", DbType.Int32, vUnPledgeVerifyUnVerifyParam.FirmNumber);
                currentDatabase.AddInParameter(dbCmd, "Icuact,", DbType.String, vUact);
                currentDatabase.AddInParameter(dbCmd, "Infiletype,", DbType.Int32, vUnPledgeVerifyUnVerifyParam.FileType);
                // Icoption receives the parameter object's WindowType, not the WindowTypeString
                // used for the role check above.
                currentDatabase.AddInParameter(dbCmd, "Icoption", DbType.String,vUnPledgeVerifyUnVerifyParam.WindowType);
                currentDatabase.AddInParameter(dbCmd, "Icchecker", DbType.String, vUnPledgeVerifyUnVerifyParam.Checker);
                currentDatabase.AddInParameter(dbCmd, "Icrechecker", DbType.String, " ");
                currentDatabase.AddInParameter(dbCmd, "Icdormantchecker", DbType.String, " ");
                currentDatabase.AddInParameter(dbCmd, "Icfilename", DbType.String, vUnPledgeVerifyUnVerifyParam.FileName);
                currentDatabase.AddInParameter(dbCmd, "Icfiledirectory", DbType.String, " ");
                currentDatabase.ExecuteNonQuery(dbCmd);

                result = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }

            // If a failure occurred and SendException returned, the caller receives string.Empty.
            return result;
        }
    }
}
