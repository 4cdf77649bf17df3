/*
 * Reads and saves scanned signatures through one stored procedure package. GetScanDetails streams
 * a signature records cursor and a names cursor into a BorrowReader for a firm and an option.
 * SaveBOScanDetails checks a role chosen by the window title string, then passes the signature
 * file to the scan procedure and returns its result message.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;
using TelraVio;

namespace DAL.Masters
{
    public sealed class ScanBOCorporateHUFDAL : DALBase
    {
        public ScanBOCorporateHUFDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// vOption is passed through unchanged as icoption. The signature records cursor is added
        /// before the names cursor, which fixes the order of the two result sets.
        /// </summary>
        public void GetScanDetails(int vFirmNumber,string vOption ,BorrowReader vBorrowReader)
        {
            DbCommand DALCommand = null;          
            try
            {
                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_scansignatures.sp_getsignrecords");
                currentDatabase.AddInParameter(DALCommand, "infirmnumber", System.Data.DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(DALCommand, "icoption", System.Data.DbType.String, vOption);
                DALDatabase.AddCursor(currentDatabase, DALCommand, "cur_out_signrecords");
                DALDatabase.AddCursor(currentDatabase, DALCommand, "cur_out_asnames");
                DALDatabase.ExecuteReader(currentDatabase, DALCommand, vBorrowReader,true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DALCommand != null)
                    DALCommand.Dispose();
            }
        }


        /// <summary>
        /// vWindowType only picks the role to check and is never sent to the procedure, so all
        /// three windows run the same save with just the firm and the file name.
        /// </summary>
        public string SaveBOScanDetails(int vFirmnuber, string vFileName, string vWindowType)
        {
            DbCommand DALCommand = null;
            string lMessage = null;
            try
            {
                ValidateConnection lobjValidate = new ValidateConnection();
                lobjValidate.OraConnection = currentDatabase;

                // The window type is matched against exact, case-sensitive display strings. A
                // string that matches none of the three runs no role check and still saves.
                if (vWindowType == "Scan BO Signatures")
                {
                    string lRetmsg = lobjValidate.checkRoles("CDSLSCANSIGNBOCLOTHERS", CurrUserObj.LoginName, 0);
                    if (lRetmsg != "OK")
                        DALException.SendMessage(lRetmsg);
                }
                else if (vWindowType == "MastersScanCorporateSignature")
                {
                    string lRetmsg = lobjValidate.checkRoles("CDSLSCANSIGNCORCLOTHERS", CurrUserObj.LoginName, 0);
                    if (lRetmsg != "OK")
                        DALException.SendMessage(lRetmsg);
                }
                else if (vWindowType == "MastersScanHUFSignature")
                {
                    string lRetmsg = lobjValidate.checkRoles("CDSLSCANSIGNHUFCLOTHERS", CurrUserObj.LoginName, 0);
                    if (lRetmsg != "OK")
                        DALException.SendMessage(lRetmsg);
                }

                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_scansignatures.sp_scansignature");
                DALDatabase.SetResult(currentDatabase, DALCommand);
                // The firm number is bound as Int32 here, while the read binds it as Int64.
                currentDatabase.AddInParameter(DALCommand, "infirmnumber", System.Data.DbType.Int32, vFirmnuber);
                currentDatabase.AddInParameter(DALCommand, "icsignfile", DbType.String, vFileName);
                currentDatabase.ExecuteNonQuery(DALCommand);
                // The message is read after the procedure runs; if an exception occurs first,
                // lMessage remains null.
                lMessage = DALDatabase.GetResult(currentDatabase, DALCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DALCommand != null)
                    DALCommand.Dispose();
            }
            return lMessage;
        }
    }


}
