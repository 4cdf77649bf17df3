/*
 * Loads and saves margin repledge records through the pk_marginRepledge package. Each method
 * builds, runs and disposes its own stored-procedure command. GetMargineRePledgeDetails filters by
 * firm, option, pledge sequence, serial number and client BO id, and fills the caller's
 * BorrowReader from four output cursors. SaveMargineRePledgeDetails passes the action code and
 * file name and returns the procedure's result text.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Authentication;
using Model.Transactions;
using DAL;

// generate MargineRePledge Details
// to insert new MargineRePledge details
// to update MargineRePledge details

namespace BelmeRa.DAL.Transactions
{
    public sealed class MargineRePledgeDAL : DALBase
    {
        public MargineRePledgeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// All five filters are passed through unchanged, and the four output cursors are
        /// registered before ExecuteReader runs.
        /// </summary>
        public void GetMargineRePledgeDetails(MargineRePledgeParam vMargineRePledgeParam, BorrowReader vBorrowReader)
        {

            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginRepledge.spmarginrepledge");

                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int64, vMargineRePledgeParam.NFirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "icoption", DbType.String, vMargineRePledgeParam.ICoption);
                currentDatabase.AddInParameter(vDbCommand, "inpledgesequenceno", DbType.Int64, vMargineRePledgeParam.NSequenceNo);
                currentDatabase.AddInParameter(vDbCommand, "inserialno", DbType.Int64, vMargineRePledgeParam.Nserialno);
                currentDatabase.AddInParameter(vDbCommand, "icclientboid", DbType.String, vMargineRePledgeParam.CClientBoid);
                AddCursor(currentDatabase, vDbCommand, "cur_out_cMRpledgedetails ");
                AddCursor(currentDatabase, vDbCommand, "cur_out_pledge_type");
                AddCursor(currentDatabase, vDbCommand, " cur_out_pledge_subtype");
                AddCursor(currentDatabase, vDbCommand, " cur_out_addMRpledge");


                ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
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
        /// No firm number is sent. The procedure gets only vUact, the file name and a single-space
        /// directory. The method returns an empty string if the exception is passed to
        /// SendException and that call returns.
        /// </summary>
        public string SaveMargineRePledgeDetails(MargineRePledgeParam vMargineRePledgeParam, string vUact)
        {

            DbCommand vDbCommand = null;

            string vResult = string.Empty;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginRepledge.spmarginrepladgedetais");

                // SetResult must come before ExecuteNonQuery, because GetResult reads the outcome
                // from this same command after it runs.
                SetResult(currentDatabase, vDbCommand);

                currentDatabase.AddInParameter(vDbCommand, "icuact", DbType.String, vUact);

                currentDatabase.AddInParameter(vDbCommand, "Icfilename", DbType.String, vMargineRePledgeParam.CFilename);
                currentDatabase.AddInParameter(vDbCommand, "Icfiledirectory", DbType.String, " ");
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
