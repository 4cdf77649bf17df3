/*
 * Runs two external unpledge procedures against the inherited currentDatabase.
 * GetExternalUnPledgorAcceptRejectDetails sends a firm number, pledge sequence number and option,
 * then passes five result cursors into the caller's BorrowReader.
 * SaveExternalUnPledgorAcceptRejectDetails submits a file name with an action code and returns the
 * procedure's result text. Each method owns and disposes its own command, and the two methods
 * share no state.
 */
using System;
using System.Data;
using System.Data.Common;

using BelmeRa.DAL;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;

namespace DAL.Transactions
{
    public sealed class ExternalUnPledgorAcceptRejectDAL : DALBase
    {
        public ExternalUnPledgorAcceptRejectDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// NFirmNumber, NSequenceNo and ICoption are sent unchanged. The caller reads the unpledge
        /// details, pledge type and subtype lists, ISIN rows and pledge details back from
        /// vBorrowReader.
        /// </summary>
        public void GetExternalUnPledgorAcceptRejectDetails(ExternalUnPledgorAcceptRejectParam vExternalUnPledgorAcceptRejectParam, BorrowReader vBorrowReader)
        {
            DbCommand hCmd = null;

            try
            {
                hCmd = currentDatabase.GetStoredProcCommand("DPCDSL.PK_PLEDGE.spunpledgeexternal");

                currentDatabase.AddInParameter(hCmd, "infirmnumber", DbType.Int64, vExternalUnPledgorAcceptRejectParam.NFirmNumber);
                currentDatabase.AddInParameter(hCmd, "inpledgesequenceno", DbType.Int64, vExternalUnPledgorAcceptRejectParam.NSequenceNo);
                currentDatabase.AddInParameter(hCmd, "icoption", DbType.String, vExternalUnPledgorAcceptRejectParam.ICoption);

                DALDatabase.AddCursor(currentDatabase, hCmd, "cur_out_unpledgedetails");
                DALDatabase.AddCursor(currentDatabase, hCmd, "cur_out_pledge_type");
                DALDatabase.AddCursor(currentDatabase, hCmd, "cur_out_pledge_subtype");                
                DALDatabase.AddCursor(currentDatabase, hCmd, "cur_out_isin");
                DALDatabase.AddCursor(currentDatabase, hCmd, "cur_out_pledgedetails");                

                DALDatabase.ExecuteReader(currentDatabase, hCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (hCmd != null) hCmd.Dispose();
            }
        }

        /// <summary>
        /// vUact is sent as the action code and CFilename as the file name. The return value is the
        /// text from GetResult, or string.Empty if SendException returns instead of throwing.
        /// </summary>
        public string SaveExternalUnPledgorAcceptRejectDetails(ExternalUnPledgorAcceptRejectParam vExternalUnPledgorAcceptRejectParam, string vUact)
        {
            DbCommand hCmd = null;
            string value = string.Empty;

            try
            {
                hCmd = currentDatabase.GetStoredProcCommand("DPCDSL.PK_PLEDGE.spextpledgeacceptwpf");

                DALDatabase.SetResult(currentDatabase, hCmd);

                currentDatabase.AddInParameter(hCmd, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(hCmd, "Icfilename", DbType.String, vExternalUnPledgorAcceptRejectParam.CFilename);
                // The directory argument is always a single space, so only the file name carries
                // caller data.
                currentDatabase.AddInParameter(hCmd, "icfiledir", DbType.String, " ");

                currentDatabase.ExecuteNonQuery(hCmd);

                value = DALDatabase.GetResult(currentDatabase, hCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (hCmd != null) hCmd.Dispose();
            }
            return value;
        }
    }
}
