/*
 * Lists instruction forms for scanning, and records scanned instruction files and zipped
 * instruction batches for a firm. The listing call checks no role. Both writing calls first
 * require the current login to hold the OTHERSSCANINST role, and only then build their stored
 * procedure command. Each writing call returns the result text read after execution, and every
 * method disposes its command in finally.
 */
using System;
using Model.Authentication;
using Model.Transactions;
using System.Data.Common;
using TelraVio;

namespace DAL.Transactions
{
    public sealed class ScanInstructionDAL : DALBase
    {
        public ScanInstructionDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {

        }

        /// <summary>
        /// Filters by firm, file type, scan flag and issue date; the matching rows arrive at the
        /// supplied reader through one cursor.
        /// </summary>
        public void GetScanInstructionDetails(ScanInstructionParam vScanInstructionParam, BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getinstformdetails");

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", System.Data.DbType.Int32, vScanInstructionParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "infiletype", System.Data.DbType.Int32, vScanInstructionParam.NFILETYPE);
                currentDatabase.AddInParameter(dbCmd, "icscan", System.Data.DbType.String, vScanInstructionParam.CSCAN);
                // The issue date is sent as day/month/year text, so only its calendar day counts
                // and the time of day is dropped.
                currentDatabase.AddInParameter(dbCmd, "icdateofissue", System.Data.DbType.String, vScanInstructionParam.DDATEOFISSUE.ToString("dd/MM/yyyy"));

                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_inst_details");

                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader,true);

            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
        }

        public string SaveScanInstructionDetails(int vNFIRMNUMBER, string vFileName)
        {
            // Starts as an empty string rather than null, so the caller gets "" when no result is
            // read.
            string vRetVal = string.Empty;
            DbCommand dbCmd = null;
            try
            {
                ValidateConnection objcheck = new ValidateConnection();
                objcheck.OraConnection = currentDatabase; 
                // Any reply but "OK" goes to SendMessage before the command is created;
                // UpdateScanInstructionZip repeats the same check.
                string vDesc = objcheck.checkRoles("OTHERSSCANINST", CurrUserObj.LoginName);
                if (vDesc != "OK")
                    DALException.SendMessage(vDesc);

                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_scansignatures.sp_scaninstructions");

                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", System.Data.DbType.Int32, vNFIRMNUMBER);
                // Only the firm and the file name are passed; the procedure receives no directory
                // or date.
                currentDatabase.AddInParameter(dbCmd, "icinstfile", System.Data.DbType.String, vFileName);

                currentDatabase.ExecuteNonQuery(dbCmd);

                vRetVal = DALDatabase.GetResult(currentDatabase, dbCmd);

            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
            return vRetVal;
        }

        public string UpdateScanInstructionZip(int vNFIRMNUMBER, string vFileName,string vInstDate,long vbatchno)
        {
            string vRetVal = string.Empty;
            DbCommand dbCmd = null;
            try
            {
                ValidateConnection objcheck = new ValidateConnection();
                objcheck.OraConnection = currentDatabase;
                string vDesc = objcheck.checkRoles("OTHERSSCANINST", CurrUserObj.LoginName);
                if (vDesc != "OK")
                    DALException.SendMessage(vDesc);

                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_exportcdsldata.sp_updatezipinst");

                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", System.Data.DbType.Int32, vNFIRMNUMBER);
                // vInstDate goes to the procedure unchanged, so the caller does the formatting.
                currentDatabase.AddInParameter(dbCmd, "icinstdate", System.Data.DbType.String, vInstDate);
                currentDatabase.AddInParameter(dbCmd, "icimportfilename", System.Data.DbType.String, vFileName);
                // The batch number is bound as a 64-bit integer to match the long argument.
                currentDatabase.AddInParameter(dbCmd, "inbacthno", System.Data.DbType.Int64, vbatchno);

                currentDatabase.ExecuteNonQuery(dbCmd);

                vRetVal = DALDatabase.GetResult(currentDatabase, dbCmd);

            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
            return vRetVal;
        }
    }
}
