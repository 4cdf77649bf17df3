/*
 * Reads and saves one kind of margin request, all keyed by firm number, through three procedures
 * in the same package. The two read methods fill a caller-supplied BorrowReader from result
 * cursors and return nothing. The save method returns the procedure's result text. No state is
 * kept between calls, so the methods can be called in any order. Each method disposes its command
 * in finally and hands any exception to DALException.SendException.
 */
namespace BelmeRa.DAL.Transactions
{
    using global::DAL;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Transactions;
    using System;
    using System.Data;
    using System.Data.Common;

    public class MarginInvocationReqDAL : DALBase
        {
        #region ------ CONSTRUCTORS AND END METHODS ------
        public MarginInvocationReqDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }
        #endregion

            #region ------ PUBLIC METHODS ------
            /// <summary>
            /// The lookup is narrowed by firm, pledgor BO id and ISIN code. Only one cursor, the
            /// available rows, is exposed to vBorrowReader.
            /// </summary>
            public void GetMarginInvocationReqHelp(MarginInvocationReqParam vMarginInvocationReqParam, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand ("dpcdsl.pk_marginconfiscate.spmarginconfiscatehelp");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vMarginInvocationReqParam.NFirmNumber);
                currentDatabase.AddInParameter(cmd, "icpledgorboid", DbType.String, vMarginInvocationReqParam.CPLEDGORBOID);
                currentDatabase.AddInParameter(cmd, "icisincode", DbType.String, vMarginInvocationReqParam.CISINCODE);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_confiscateavailable");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }        

        /// <summary>
        /// Serial number and pledge sequence number pick the record, and the two option strings are
        /// passed through unchanged.
        /// </summary>
        public void GetMarginInvocationReqDetails(MarginInvocationReqParam vMarginInvocationReqParam,BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand ("dpcdsl.pk_marginconfiscate.sp_getmarginconfiscate");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vMarginInvocationReqParam.NFirmNumber);
                currentDatabase.AddInParameter(cmd, "inserialno", DbType.Int64, vMarginInvocationReqParam.NSerialNo);
                currentDatabase.AddInParameter(cmd, "inpledgeseqno", DbType.Int64, vMarginInvocationReqParam.NPLEDGESEQUENCENO);
                currentDatabase.AddInParameter(cmd, "icmpmrpoption", DbType.String, vMarginInvocationReqParam.CInvocationoption);
                currentDatabase.AddInParameter(cmd, "icoption", DbType.String, vMarginInvocationReqParam.ICoption);
                // Four cursors are added in this order: details, pledge types, pledge subtypes,
                // then the extra pledge rows. A consumer that steps through the result sets in
                // turn depends on that order.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_confiscatedetails");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_pledge_type");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_pledge_subtype");
                DALDatabase.AddCursor(currentDatabase, cmd,"cur_out_addmrpledge");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }


        /// <summary>
        /// The procedure receives only the firm number and the file name. It runs through
        /// ExecuteNonQuery, and its outcome comes back as a string.
        /// </summary>
        public string SaveMarginInvocationReqDetails(MarginInvocationReqParam vMarginInvocationReqParam, string vUact)
        {
            DbCommand cmd = null;
            string vResult = string.Empty;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand ("dpcdsl.pk_marginconfiscate.sp_marginconfiscate");
                // SetResult is called on the new command before any input is added, and GetResult
                // reads the same command after execution. Every save method in these classes uses
                // this pairing.
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vMarginInvocationReqParam.NFirmNumber);
                currentDatabase.AddInParameter(cmd, "Icfilename", DbType.String, vMarginInvocationReqParam.CFilename);
                currentDatabase.ExecuteNonQuery(cmd);
                vResult = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            // vResult starts as string.Empty, so that value comes back if control returns from the
            // catch before GetResult has run.
            return vResult;
        }
        #endregion   
        }
}
