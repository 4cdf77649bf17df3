/*
 * Fetches and saves external margin invocation requests through the margin-confiscate Oracle
 * package. The get method fills a BorrowReader with four cursors chosen by firm, serial number,
 * pledge sequence and two option codes. The save method submits a file name for the firm and
 * returns the procedure's result string.
 */
using DAL;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Data.Common;

namespace BelmeRa.DAL.Transactions
{
    public class ExternalMarginInvocationReqDAL : DALBase
    {
        public ExternalMarginInvocationReqDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        public void GetExternalMarginInvocationReqDetails(MarginInvocationReqParam vMarginInvocationReqParam, BorrowReader vBorrowReader)
        {
            DbCommand oCmd = null;
            try
            {
                oCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginconfiscate.sp_getExtmarginconfiscate");
                currentDatabase.AddInParameter(oCmd, "infirmnumber", DbType.Int64, vMarginInvocationReqParam.NFirmNumber);
                // The serial number and pledge sequence are sent as 64-bit integers, like the firm
                // number.
                currentDatabase.AddInParameter(oCmd, "inserialno", DbType.Int64, vMarginInvocationReqParam.NSerialNo);
                currentDatabase.AddInParameter(oCmd, "inpledgeseqno", DbType.Int64, vMarginInvocationReqParam.NPLEDGESEQUENCENO);
                // Two option strings are sent: CInvocationoption as icmpmrpoption and ICoption as
                // icoption. This is the same parameter pair the unpledge queries use.
                currentDatabase.AddInParameter(oCmd, "icmpmrpoption", DbType.String, vMarginInvocationReqParam.CInvocationoption);
                currentDatabase.AddInParameter(oCmd, "icoption", DbType.String, vMarginInvocationReqParam.ICoption);
                // Only the first cursor's name differs from the re-pledge reader. The pledge type,
                // subtype and add cursors use the same names.
                DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_confiscatedetails");
                DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_pledge_type");
                DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_pledge_subtype");
                DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_addmrpledge");
                // Cursors are read in the order they were registered above, with the trailing true
                // that the re-pledge reader also passes.
                DALDatabase.ExecuteReader(currentDatabase, oCmd, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (oCmd != null)
                    oCmd.Dispose();
            }
        }
        public string  SaveExternalMarginInvocationReqDetails(MarginInvocationReqParam vMarginInvocationReqParam , string vUact)
        {
            DbCommand oCmd = null;
            string vResult = string.Empty;
            try
            {
                oCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginconfiscate.sp_Extmarginconfiscate");
                DALDatabase.SetResult(currentDatabase, oCmd);
                // Unlike the re-pledge save, this sends the firm number and passes no action code
                // or directory.
                currentDatabase.AddInParameter(oCmd, "infirmnumber", DbType.Int64, vMarginInvocationReqParam.NFirmNumber);
                currentDatabase.AddInParameter(oCmd, "Icfilename", DbType.String, vMarginInvocationReqParam.CFilename);
                currentDatabase.ExecuteNonQuery(oCmd);
                // The result is read only after ExecuteNonQuery completes. It stays empty if a
                // failure is handed to SendException and that returns.
                vResult = DALDatabase.GetResult(currentDatabase, oCmd);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (oCmd != null)
                    oCmd.Dispose();
            }
            return vResult;
        }
    }
}
