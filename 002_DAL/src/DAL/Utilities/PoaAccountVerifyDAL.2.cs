/*
 * Reads and updates POA details held in the LD database for a firm. Each method first asks
 * DataDAL.checkLdConnection for a connection that matches the firm and a four-digit year code cut
 * from the current financial year. Only after that check does it build its stored-procedure
 * command. GetPoaAccountVerify streams two ref cursors into a BorrowReader, while UpdateLdPoaCode
 * imports a POA file and returns the procedure's result text.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Data.Common;
using BelmeRa.Model.Utilities;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;
using DAL.Authentication;

namespace DAL.Utilities
{
    public sealed class PoaAccountVerifyDAL : DALBase
    {
        public PoaAccountVerifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }


        public void GetPoaAccountVerify(int vFirmNumber, string vLdFirmnumber, string vcDpId, string vcCurFinYear, DateTime vFromDate, DateTime vToDate, string vcClientStatus, BorrowReader vBorrowReader)
        {
            string vLdconnstring = string.Empty;
            DataDAL vDataDAL = new DataDAL(CurrUserObj);
            // The year code joins characters 2-3 and 7-8 of vcCurFinYear, so "2023-2024" gives
            // "23" + "24" = "2324". The string needs at least nine characters or Substring throws.
            // This call sits outside the try block, so that exception reaches the caller.
            string vResultOk = vDataDAL.checkLdConnection(vFirmNumber, vcCurFinYear.Substring(2, 2) + vcCurFinYear.Substring(7, 2));
            // On a failed check the method calls SendMessage but does not return, so whether the
            // query below still runs depends on SendMessage.
            if (vResultOk != "OK")
            {
                DALException.SendMessage("Ld Connection Not Found");
            }
            DbCommand command = null;
            string outputresult = string.Empty;
            try
            {
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_getldpoadetails");


                currentDatabase.AddInParameter(command, "INFIRMNUMBER", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(command, "ICLDFIRMNUMBER", DbType.String, vLdFirmnumber);
                currentDatabase.AddInParameter(command, "ICDPID", DbType.String, vcDpId);
                // Both range dates are sent as dd/MM/yyyy strings, so 1 April 2023 becomes
                // "01/04/2023".
                currentDatabase.AddInParameter(command, "ICFROMDATE", DbType.String, vFromDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "ICTODATE", DbType.String, vToDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command , "icclientstatus", DbType.String, vcClientStatus );

                // The two cursors are registered in this order, which is the order in which they
                // are added to the command.
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_clientpoastatus");
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_ldclientdetails");
                
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader, true);

       }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                if (command != null) command.Dispose();
               
            }

        }



        public string UpdateLdPoaCode(int vFirmNumber, string vUact, string vFileDirectory, string vFileName, string vLdFirmNumber, string vcCurFinYear)
        {
            DataDAL vDataDAL = new DataDAL(CurrUserObj);
            string vResultOk = vDataDAL.checkLdConnection(vFirmNumber, vcCurFinYear.Substring(2, 2) + vcCurFinYear.Substring(7, 2));
            // Here a failed check returns the checker's message directly, so the caller gets that
            // text instead of a procedure result.
            if (vResultOk != "OK")
            {
                return vResultOk;
            }

            DbCommand command = null;
            string output = string.Empty;
            try
            {
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_ldpoaupdate");

                DALDatabase.SetResult(currentDatabase, command);

                currentDatabase.AddInParameter(command, "INFIRMNUMBER", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(command, "ICUACT", DbType.String, vUact);
                currentDatabase.AddInParameter(command, "ICFILEDIRECTORY", DbType.String, vFileDirectory);
                currentDatabase.AddInParameter(command, "ICIMPORTFILENAME", DbType.String, vFileName);
                currentDatabase.AddInParameter(command, "icldfirmnumber", DbType.String, vLdFirmNumber);
                currentDatabase.ExecuteNonQuery(command);

                output = DALDatabase.GetResult(currentDatabase, command);
            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                if (command != null) command.Dispose();
               
            }

            // Holds the procedure's result, or the empty string if an exception was caught and
            // SendException returned.
            return output;

        }



    }
}
