/*
 * Serves the margin invocation request screen through the pk_marginconfiscate package. One method
 * looks up availability for a pledgor BO id and ISIN. One loads an existing request together with
 * its type, subtype and pledge-repledge cursors. One saves a file. Every method opens and disposes
 * its own command. The two readers stream cursors into the caller's BorrowReader, and the save
 * returns the procedure's result text.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Authentication;
using Model.Transactions;
using DAL;

// generate MarginInvocationReq Details
// to insert new MarginInvocationReq details

namespace BelmeRa.DAL.Transactions
{
    /// <summary>
    /// Unlike the other margin DAL classes here, this class is not sealed.
    /// </summary>
    public class MarginInvocationReqDAL : DALBase
    {
        public MarginInvocationReqDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Filters by firm number, pledgor BO id and ISIN code, and a single output cursor is
        /// registered for the reader.
        /// </summary>
        public void GetMarginInvocationReqHelp(MarginInvocationReqParam vMarginInvocationReqParam, BorrowReader vBorrowReader)
        {

            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginconfiscate.spmarginconfiscatehelp");

                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int64, vMarginInvocationReqParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCommand, "icpledgorboid", DbType.String, vMarginInvocationReqParam.CClientBoid);
                currentDatabase.AddInParameter(vDbCommand, "icisincode", DbType.String, vMarginInvocationReqParam.CISINCODE);
                AddCursor(currentDatabase, vDbCommand, "cur_out_confiscateavailable");

                ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {

                SendException(ex);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// NSERIALNO is bound as DbType.String here, while the firm number is Int64. Four output
        /// cursors are registered before ExecuteReader runs.
        /// </summary>
        public void GetMarginInvocationReqDetails(MarginInvocationReqParam vMarginInvocationReqParam, BorrowReader vBorrowReader)
        {

            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginconfiscate.sp_getmarginconfiscate");

                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int64, vMarginInvocationReqParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCommand, "inserialno", DbType.String, vMarginInvocationReqParam.NSERIALNO);
                currentDatabase.AddInParameter(vDbCommand, "icpledgorboid", DbType.String, vMarginInvocationReqParam.CClientBoid);
                AddCursor(currentDatabase, vDbCommand, "cur_out_confiscatedetails");
                AddCursor(currentDatabase, vDbCommand, "cur_out_pledge_type");
                AddCursor(currentDatabase, vDbCommand, "cur_out_pledge_subtype");
                AddCursor(currentDatabase, vDbCommand, "cur_out_mpledgerepledge");
                ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                SendException(ex);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Only the firm number and the file name are passed to the procedure. The method returns
        /// an empty string if the exception is passed to SendException and that call returns.
        /// </summary>
        public string SaveMarginInvocationReqDetails(MarginInvocationReqParam vMarginInvocationReqParam, string vUact)
        {

            DbCommand vDbCommand = null;

            string vResult = string.Empty;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginconfiscate.sp_marginconfiscate");
                // SetResult is applied before the parameters and the call, so GetResult can read
                // the outcome from this command afterwards.
                SetResult(currentDatabase, vDbCommand);

                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int64, vMarginInvocationReqParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCommand, "Icfilename", DbType.String, vMarginInvocationReqParam.CFilename);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                vResult = GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                SendException(ex);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            return vResult;
        }


    }
}
