/*
 * Lists scanned instruction form signature records and resets a scanned signature file through
 * procedures in dpcdsl.pk_scansignatures. The get method sends firm number, file type and an
 * optional issue date range, and streams cur_out_signrecords to the caller's BorrowReader. The
 * save method passes a firm number and a file name to sp_rescansignature and returns its result
 * text.
 */
using DAL;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using TelraVio;
using System;
using System.Data;
using System.Data.Common;

namespace DAL.AddOnUtility
{
    public class ResetScanInstructionDAL : DALBase
    {
        public ResetScanInstructionDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Nothing is returned directly; rows reach the caller through vBorrowReader once
        /// ExecuteReader has run.
        /// </summary>
        public void GetResetScanInstructionDetails(ResetScanInstructionSC vResetScanInstructionSC, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_scansignatures.sp_getInstformrecords");
                // Firm number and file type are bound as Int16 here.
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int16, vResetScanInstructionSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "infiletype", DbType.Int16, vResetScanInstructionSC.NFILETYPE);
                // A null from or to date is sent as a null parameter. Otherwise it is sent as
                // day/month/four-digit year text.
                currentDatabase.AddInParameter(lDbCommand, "icfromdateofissue", DbType.String, vResetScanInstructionSC.DFROMDATE == null ? null : vResetScanInstructionSC.DFROMDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lDbCommand, "ictodateofissue", DbType.String, vResetScanInstructionSC.DTODATE == null ? null : vResetScanInstructionSC.DTODATE.Value.ToString("dd/MM/yyyy"));

                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_signrecords");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }
        /// <summary>
        /// vFile is bound as icsignfile. The returned text comes from GetResult after
        /// ExecuteNonQuery, with SetResult registered before the inputs.
        /// </summary>
        public string SaveResetScanInstruction(int vFirmNumber, string vFile, string vOutputFolder)
        {
            DbCommand lDbCommand = null;
            string lResult = null;
            try
            {

                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_scansignatures.sp_rescansignature");
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(lDbCommand, "icsignfile", DbType.String, vFile);
                currentDatabase.ExecuteNonQuery(lDbCommand);
                lResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
            return lResult;
        }
    }

}
