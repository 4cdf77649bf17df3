/*
 * Returns PAN cross-verification rows for a firm. It runs a stored procedure with the firm number
 * and an LD firm number and streams the ref cursor into the caller's BorrowReader. Any exception
 * goes to DALException.SendException, and the command is disposed in finally.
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

namespace DAL.Utilities
{
    public sealed class PANCrossVerificationDAL : DALBase
    {

        public PANCrossVerificationDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }



        public void GetPANCrossVerification(int vFirmNumber,string vLDFirmNumber, BorrowReader vBorrowReader)
        {
            
            DbCommand command = null;
            string outputresult = string.Empty;
            try
            {
                
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_getpancross");


                currentDatabase.AddInParameter(command, "INFIRMNUMBER", DbType.Int32, vFirmNumber);
                // The LD firm number is sent as a string, while the firm number is sent as Int32.
                currentDatabase.AddInParameter(command, "LDFIRMNUMBER", DbType.String, vLDFirmNumber);

                DALDatabase.AddCursor(currentDatabase, command, "cur_out_pandetails out sys_refcursor");

                // Nothing is returned, so the caller reads the rows from vBorrowReader.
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






    }
}
