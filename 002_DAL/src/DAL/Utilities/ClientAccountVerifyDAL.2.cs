/*
 * Reads LD client details and applies LD client-code changes through stored procedures. Both
 * methods first ask DataDAL.checkLdConnection about the connection for the firm, using a
 * four-character code cut from the financial year, and only then touch the database.
 * GetClientAccountVerify passes the client-details cursor to a BorrowReader. UpdateLdClientCode
 * checks the user's role, runs an update procedure and returns its result text. A failed
 * connection check is handled differently by the two methods: the reader method calls SendMessage,
 * while the update returns the check's own text to the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Utilities;
using BelmeRa.Model.Authentication;
using DAL.Authentication;

namespace DAL.Utilities
{
    public sealed class ClientAccountVerifyDAL : DALBase
    {
        public ClientAccountVerifyDAL(UserSC vCurrUserObj) :
            base(vCurrUserObj)
        {
        }

        public void GetClientAccountVerify(int vFirmNumber, string vLdFirmnumber, string vcDpId, string vcCurFinYear, BorrowReader vBorrowReader)
        {
            DataDAL objDataDal = new DataDAL(CurrUserObj);
            // The code joins the characters at positions 2–3 and 7–8 of the year, so "ab12-cd34"
            // gives "12" + "34" = "1234". A year shorter than nine characters makes Substring
            // throw, and because this runs before the try, that exception is not passed to
            // SendException.
            string chkResult = objDataDal.checkLdConnection(vFirmNumber, vcCurFinYear.Substring(2, 2) + vcCurFinYear.Substring(7, 2));
            if (chkResult != "OK")
            {
                DALException.SendMessage("Ld Connection Not Found");
            }
            DbCommand cmdClientAccountVerify = null;
            string strOk = string.Empty;

            try
            {

                cmdClientAccountVerify = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_lddatabasequery.sp_getldclientdetails");

                currentDatabase.AddInParameter(cmdClientAccountVerify, "INFIRMNUMBER", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmdClientAccountVerify, "ICLDFIRMNUMBER", DbType.String, vLdFirmnumber);
                currentDatabase.AddInParameter(cmdClientAccountVerify, "ICDPID", DbType.String, vcDpId);


                // Only one cursor is declared and SetResult is not called here, so the caller gets
                // data only through the reader.
                DALDatabase.AddCursor(currentDatabase, cmdClientAccountVerify, "cur_out_ldclientdetails");
               

                DALDatabase.ExecuteReader(currentDatabase, cmdClientAccountVerify, vBorrowReader, true);
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
            }
            finally
            {
                if (cmdClientAccountVerify != null) cmdClientAccountVerify.Dispose();
            }
        }


        public string UpdateLdClientCode(int vFirmNumber, string vUact, string vFileDirectory, string vFileName,  string vChangeCode, string vcCurFinYear, string vLDCLoseFileName)
        {
            DataDAL objDataDal = new DataDAL(CurrUserObj);
            string chkResult = objDataDal.checkLdConnection(vFirmNumber, vcCurFinYear.Substring(2, 2) + vcCurFinYear.Substring(7, 2));
            if (chkResult != "OK")
            {
                // A failed connection check returns its message as the method's result, and no
                // command is created.
                return chkResult;
            }
            DbCommand cmdClientAccountVerify = null;
            string strOk = string.Empty;

            try
            {
                TelraVio.ValidateConnection ValConn = new TelraVio.ValidateConnection();
                ValConn.OraConnection = currentDatabase;
                // The role check sits inside the try, so an exception from checkRoles or
                // SendMessage goes through SendException, and the finally block still runs.
                string rolesResult = ValConn.checkRoles("CDSLCLACVERIFY", CurrUserObj.LoginName, 0);
                if (rolesResult != "OK")
                {
                    DALException.SendMessage(rolesResult);
                }
                cmdClientAccountVerify = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_lddatabasequery.sp_ldclientupdate");

                DALDatabase.SetResult(currentDatabase, cmdClientAccountVerify);

                currentDatabase.AddInParameter(cmdClientAccountVerify, "INFIRMNUMBER", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmdClientAccountVerify, "ICUACT", DbType.String, vUact);
                currentDatabase.AddInParameter(cmdClientAccountVerify, "ICFILEDIRECTORY", DbType.String, vFileDirectory);
                currentDatabase.AddInParameter(cmdClientAccountVerify, "ICIMPORTFILENAME", DbType.String, vFileName);
                currentDatabase.AddInParameter(cmdClientAccountVerify, "ICCHANGECODE", DbType.String, vChangeCode);
                currentDatabase.AddInParameter(cmdClientAccountVerify, "ICLDCLOSEIMPORTFILENAME", DbType.String, vLDCLoseFileName);

                currentDatabase.ExecuteNonQuery(cmdClientAccountVerify);

                strOk = DALDatabase.GetResult(currentDatabase, cmdClientAccountVerify);
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
            }
            finally
            {
                if (cmdClientAccountVerify != null) cmdClientAccountVerify.Dispose();
            }

            return strOk;
        }
    }
}
