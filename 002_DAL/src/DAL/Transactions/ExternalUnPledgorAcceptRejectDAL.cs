/*
 * Reads and saves external unpledge requests for a firm through two stored procedures in the
 * pledge package. The read method binds firm, pledge sequence and option values, registers five
 * output cursors and streams their rows into the caller's BorrowReader. The save method passes an
 * action code and a file name and returns the procedure's result text. Both use the
 * currentDatabase inherited from DALBase and hand any exception to DALException.SendException.
 */
using System;
using Model.Authentication;
using Model.Transactions;
using System.Data;

namespace DAL.Transactions
{
    /// <summary>
    /// ExternalUnPledgorAcceptRejectDAL Class
    /// </summary>
    public sealed class ExternalUnPledgorAcceptRejectDAL : DALBase
    {

        #region Constructors Block

        /// <summary>
        /// ExternalUnPledgorAcceptRejectDAL Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ExternalUnPledgorAcceptRejectDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        #endregion

        #region Get Method

        public void GetExternalUnPledgorAcceptRejectDetails(ExternalUnPledgorAcceptRejectParam vExternalUnPledgorAcceptRejectParam, BorrowReader vBorrowReader)
        {
            try
            {
                using (var cmd = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spunpledgeexternal"))
                {
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vExternalUnPledgorAcceptRejectParam.NFirmNumber);
                    currentDatabase.AddInParameter(cmd, "inpledgesequenceno", DbType.Int64, vExternalUnPledgorAcceptRejectParam.NSequenceNo);
                    currentDatabase.AddInParameter(cmd, "icoption", DbType.String,vExternalUnPledgorAcceptRejectParam.ICoption);
                    // Five ref cursors are registered after the three inputs. The reader receives
                    // one result set per cursor, starting with the unpledge details and ending
                    // with the pledge details.
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_unpledgedetails");
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_pledge_type");
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_pledge_subtype");
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_isin");
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_pledgedetails");
                    DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader,true);
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
        }
        /// <summary>
        /// Returns the remarks text read back through GetResult after the procedure runs. It stays
        /// empty if execution never reaches that read.
        /// </summary>
        public string SaveExternalUnPledgorAcceptRejectDetails(ExternalUnPledgorAcceptRejectParam vExternalUnPledgorAcceptRejectParam,string vUact)
        {
            string OUTREMARKS = string.Empty;
            try
            {
                using (var cmd = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spextpledgeacceptwpf"))
                {
                    DALDatabase.SetResult(currentDatabase, cmd);
                    currentDatabase.AddInParameter(cmd, "icuact", DbType.String, vUact);
                    currentDatabase.AddInParameter(cmd, "Icfilename", DbType.String, vExternalUnPledgorAcceptRejectParam.CFilename);
                    // The directory argument is always a single space. Only the file name from the
                    // parameter object is passed through.
                    currentDatabase.AddInParameter(cmd, "icfiledir", DbType.String, " ");
                    currentDatabase.ExecuteNonQuery(cmd);
                    OUTREMARKS = DALDatabase.GetResult(currentDatabase, cmd);
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            return OUTREMARKS;
        }
        #endregion

    }
}
