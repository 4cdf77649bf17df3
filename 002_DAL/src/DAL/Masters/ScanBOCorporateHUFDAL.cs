/*
 * Retrieves and saves scanned signature records for a firm. GetScanDetails passes an option string
 * to the signature lookup procedure and hands its two cursors to a BorrowReader. SaveBOScanDetails
 * first checks the user's role, chosen by a window name string, then records a signature file name
 * with the save procedure and returns its result text. The window name is matched against fixed
 * literals, so callers must pass them exactly.
 */
using System;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Common;
using Model.Masters;
using Model;
using Model.Authentication;
namespace DAL.Masters
{
    public sealed class ScanBOCorporateHUFDAL : DALBase
    {
        public ScanBOCorporateHUFDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// vOption is passed unchanged as icoption and is not validated here, so which records come
        /// back depends on how the procedure reads it.
        /// </summary>
        public void GetScanDetails(int vFirmNumber, string vOption, BorrowReader vBorrowReader)
        {
            DbCommand lobjDBCommand = null;
            try
            {
                lobjDBCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_scansignatures.sp_getsignrecords");
                currentDatabase.AddInParameter(lobjDBCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(lobjDBCommand, "icoption", DbType.String, vOption);
                DALDatabase.AddCursor(currentDatabase, lobjDBCommand, "cur_out_signrecords");
                DALDatabase.AddCursor(currentDatabase, lobjDBCommand, "cur_out_asnames");
                DALDatabase.ExecuteReader(currentDatabase, lobjDBCommand, vBorrowReader, true);
            }
            catch (Exception objException)
            {
                DALException.SendException(objException);
            }
            finally
            {
                if (lobjDBCommand != null)
                    lobjDBCommand.Dispose();
            }
        }

        /// <summary>
        /// vWindowType is a plain string here, not the WindowType enum, and == compares it
        /// ordinally and case-sensitively. "Scan BO Signatures" checks SCANSIGNBOCLOTHERS,
        /// "MastersScanCorporateSignature" checks SCANSIGNCORCLOTHERS, "MastersScanHUFSignature"
        /// checks SCANSIGNHUFCLOTHERS, and any other string runs no role check before saving.
        /// </summary>
        public string SaveBOScanDetails(int vFirmnuber, string vFileName, string vWindowType)
        {
            DbCommand lobjDBCommand = null;
            String lstrResult = null;
            try
            {
                TelraVio.ValidateConnection lobjVC = new TelraVio.ValidateConnection();
                lobjVC.OraConnection = currentDatabase;

                // The three checks are separate if statements, but at most one can match because
                // the literals differ.
                if (vWindowType == "Scan BO Signatures")
                {
                    string lstrRoleStatus;
                    lstrRoleStatus = lobjVC.checkRoles("SCANSIGNBOCLOTHERS", CurrUserObj.LoginName);
                    // A status other than the exact string "OK" is forwarded as message text to
                    // DALException.SendMessage.
                    if (lstrRoleStatus != "OK")
                    {
                        DALException.SendMessage(lstrRoleStatus);
                    }
                }

                if (vWindowType == "MastersScanCorporateSignature")
                {
                    string lstrRoleStatus;
                    lstrRoleStatus = lobjVC.checkRoles("SCANSIGNCORCLOTHERS", CurrUserObj.LoginName);
                    if (lstrRoleStatus != "OK")
                    {
                        DALException.SendMessage(lstrRoleStatus);
                    }
                }

                if (vWindowType == "MastersScanHUFSignature")
                {
                    string lstrRoleStatus;
                    lstrRoleStatus = lobjVC.checkRoles("SCANSIGNHUFCLOTHERS", CurrUserObj.LoginName);
                    if (lstrRoleStatus != "OK")
                    {
                        DALException.SendMessage(lstrRoleStatus);
                    }
                }

                // The save procedure receives only the firm number and the file name; the window
                // type affects only which role is checked, not what is stored.
                lobjDBCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_scansignatures.sp_scansignature");
                DALDatabase.SetResult(currentDatabase, lobjDBCommand);
                currentDatabase.AddInParameter(lobjDBCommand, "infirmnumber", DbType.Int32, vFirmnuber);
                currentDatabase.AddInParameter(lobjDBCommand, "icsignfile", DbType.String, vFileName);
                currentDatabase.ExecuteNonQuery(lobjDBCommand);
                // The result text is read after ExecuteNonQuery, and lstrResult stays null if
                // execution does not complete.
                lstrResult = DALDatabase.GetResult(currentDatabase, lobjDBCommand);
            }
            catch (Exception lobjException)
            {
                DALException.SendException(lobjException);
            }
            finally
            {
                if (lobjDBCommand != null)
                    lobjDBCommand.Dispose();
            }
            return lstrResult;
        }
    }
}
