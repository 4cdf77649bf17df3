/*
 * Supports the margin unpledge request screen through the pk_marginUnpledge package. GetMarginHelp
 * fetches a single availability cursor. GetMargineUnPledgeDetails loads an existing request
 * together with its type, subtype and add-repledge cursors. SaveMargineUnPledgeDetails submits a
 * file and returns the procedure's result text. Each method creates and disposes its own command,
 * and no state is kept between calls.
 */
using System;
using System.Data.Common;
using Model.Authentication;
using Model.Transactions;
using System.Data;

namespace BelmeRa.DAL.Transactions
{
    /// <summary>
    /// The base class is written as global::DAL.DALBase because this file has no using DAL
    /// directive. Inside namespace BelmeRa.DAL.Transactions, a bare DAL would resolve to
    /// BelmeRa.DAL instead of the root DAL namespace.
    /// </summary>
    public sealed class MarginUnPledgeRequestDAL : global::DAL.DALBase
    {

        public MarginUnPledgeRequestDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region Margine UnPledge Details

        #region GetAvailableBalance
        /// <summary>
        /// icoption takes ICoption, icmpmrpoption takes CUnpledgeoption, and the pledge sequence
        /// number selects the pledge. One output cursor is registered.
        /// </summary>
        public void GetMarginHelp(MargineUnPledgeParam vMargineUnPledgeParam, BorrowReader vBorrowReader)
        {

            DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginUnpledge.spmarginunpledgehelp");

                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int64, vMargineUnPledgeParam.NFirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "icoption", DbType.String, vMargineUnPledgeParam.ICoption);
                currentDatabase.AddInParameter(vDbCommand, "icmpmrpoption", DbType.String, vMargineUnPledgeParam.CUnpledgeoption);
                currentDatabase.AddInParameter(vDbCommand, "inpledgeseqno", DbType.Int64, vMargineUnPledgeParam.NPLEDGESEQUENCENO);
                AddCursor(currentDatabase, vDbCommand, "cur_out_unpledgeavailable");
                // The caller owns vBorrowReader, and ExecuteReader fills it from the registered
                // cursor.
                ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);

            }
            catch (Exception Ex)
            {
                SendException(Ex);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }
        #endregion GetAvailableBalance

        #region Flat file & Edit Margine UnPlege Details

        /// <summary>
        /// Takes the same firm, pledge sequence, option and unpledge-option inputs as
        /// GetMarginHelp, plus a serial number. It registers four output cursors before
        /// ExecuteReader runs.
        /// </summary>
        public void GetMargineUnPledgeDetails(MargineUnPledgeParam vMargineUnPledgeParam, BorrowReader vBorrowReader)
        {

            DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginUnpledge.spgetmarginunpledge");

                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int64, vMargineUnPledgeParam.NFirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "inserialno", DbType.Int64, vMargineUnPledgeParam.NSerialNo);
                currentDatabase.AddInParameter(vDbCommand, "inpledgeseqno", DbType.Int64, vMargineUnPledgeParam.NPLEDGESEQUENCENO);
                currentDatabase.AddInParameter(vDbCommand, "icmpmrpoption", DbType.String, vMargineUnPledgeParam.CUnpledgeoption);
                currentDatabase.AddInParameter(vDbCommand, "icoption", DbType.String, vMargineUnPledgeParam.ICoption);
                AddCursor(currentDatabase, vDbCommand, "cur_out_unpledgedetails");
                AddCursor(currentDatabase, vDbCommand, "cur_out_pledge_type");
                AddCursor(currentDatabase, vDbCommand, "cur_out_pledge_subtype");
                AddCursor(currentDatabase, vDbCommand, "cur_out_addmrpledge");
                ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
            }
            catch (Exception Ex)
            {
                SendException(Ex);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Only the firm number and CFilename are passed to the procedure. The method returns an
        /// empty string if the exception is passed to SendException and that call returns.
        /// </summary>
        public string SaveMargineUnPledgeDetails(MargineUnPledgeParam vMargineUnPledgeParam, string vUact)
        {
            DbCommand vDbCommand = null;
            string vResult = string.Empty;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginunpledge.sp_marginunpledge");
                // SetResult is applied before the parameters and the call, so GetResult can read
                // the outcome from this command afterwards.
                SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int64, vMargineUnPledgeParam.NFirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "Icfilename", DbType.String, vMargineUnPledgeParam.CFilename);

                currentDatabase.ExecuteNonQuery(vDbCommand);
                vResult = GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception Ex)
            {
                SendException(Ex);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            return vResult;
        }

        #endregion Flat file & Edit Margine UnPlege Details
        #endregion UnPledge Details

    }
}
