/*
 * Lists, saves and bulk-imports debarred entities through Oracle stored procedures on the
 * inherited currentDatabase. Listing returns one cursor, filtered by firm, through the caller's
 * BorrowReader. Saving binds the entity's fields, runs as a non-query and returns the result text.
 * Importing sends a file name, returns one cursor and hands back the procedure's message through a
 * ref string. Every method routes exceptions to DALException.SendException and disposes its
 * command in a finally block.
 */
using System;
using System.Data.Common;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using Model.Authentication;
using Model.Masters;

namespace DAL.Masters
{
    public sealed class DebarredEntityMasterDAL : DALBase
    {
        #region "constructor"
        public DebarredEntityMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }
        #endregion

        #region "debarred entity master"
        /// <summary>
        /// Only rows for vFirmNumber are requested, and the int firm number is bound as Int64.
        /// </summary>
        public void GetDebarredEntityMaster(int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand debarredDbCmd = null;
            try
            {
                debarredDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_debarredmaster");
                currentDatabase.AddInParameter(debarredDbCmd, "Infirmnumber", DbType.Int64, vFirmNumber);
                DALDatabase.AddCursor(currentDatabase, debarredDbCmd, "Cur_out_debarred");
                DALDatabase.ExecuteReader(currentDatabase, debarredDbCmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (debarredDbCmd != null) debarredDbCmd.Dispose();
            }

        }
        #endregion

        #region Save Entity
        /// <summary>
        /// Returns the procedure's result text, or an empty string if an exception is handled
        /// before it is read.
        /// </summary>
        public string SaveDebarredEntityMaster(DebarredEntityMasterSC vDebarredEntityMasterSC, string vUact)
        {
            DbCommand debarredDbCmd = null;
            string vResult = string.Empty;
            try
            {
                debarredDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.SP_debarredmaster");
                DALDatabase.SetResult(currentDatabase, debarredDbCmd);
                currentDatabase.AddInParameter(debarredDbCmd, "Infirmnumber", DbType.Int64, vDebarredEntityMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(debarredDbCmd, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(debarredDbCmd, "Icaccountname", DbType.String, vDebarredEntityMasterSC.CACCOUNTNAME);
                currentDatabase.AddInParameter(debarredDbCmd, "Icpannumber", DbType.String, vDebarredEntityMasterSC.CPANNUMBER);
                currentDatabase.AddInParameter(debarredDbCmd, "Icaddress1", DbType.String, vDebarredEntityMasterSC.CADDRESS1);
                currentDatabase.AddInParameter(debarredDbCmd, "Icaddress2", DbType.String, vDebarredEntityMasterSC.CADDRESS2);
                currentDatabase.AddInParameter(debarredDbCmd, "Icaddress3", DbType.String, vDebarredEntityMasterSC.CADDRESS3);
                currentDatabase.AddInParameter(debarredDbCmd, "Iccity", DbType.String, vDebarredEntityMasterSC.CCITY);
                // The pincode is converted to a 64-bit number before binding. A value that can't
                // be converted throws, and the exception goes to SendException before the
                // procedure runs.
                currentDatabase.AddInParameter(debarredDbCmd, "Inpincode", DbType.Int64, Convert.ToInt64(vDebarredEntityMasterSC.CPINCODE));
                currentDatabase.AddInParameter(debarredDbCmd, "Ictelephone1", DbType.String, vDebarredEntityMasterSC.CTELEPHONE1);
                currentDatabase.AddInParameter(debarredDbCmd, "Ictelephone2", DbType.String, vDebarredEntityMasterSC.CTELEPHONE2);
                // Both dates must have values, because .Value on an empty nullable throws
                // InvalidOperationException before the procedure runs. They are sent as
                // day/month/four-digit-year text.
                currentDatabase.AddInParameter(debarredDbCmd, "Idstartdate", DbType.String, vDebarredEntityMasterSC.DSTARTDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(debarredDbCmd, "Idenddate", DbType.String, vDebarredEntityMasterSC.DENDDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.ExecuteNonQuery(debarredDbCmd);
                vResult = DALDatabase.GetResult(currentDatabase, debarredDbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (debarredDbCmd != null) debarredDbCmd.Dispose();
            }
            return vResult;
        }
        #endregion

        #region Import Debarred
        /// <summary>
        /// The procedure's message comes back through the ref parameter. If an exception is handled
        /// first, StrResult keeps whatever value the caller passed in.
        /// </summary>
        public void ImportDebarred(DebarredEntityMasterSC vDebarredEntityMasterSC, ref string StrResult, DALBase.BorrowReader vBorrowReader)
        {
            
            DbCommand liveinfo = null;
            try
            {
                liveinfo = currentDatabase.GetStoredProcCommand("pk_executequerymasters.sp_debarredimport");
                // The result output is declared here directly, as a 500-character ANSI string,
                // instead of through SetResult. It is read after the reader has run.
                currentDatabase.AddOutParameter(liveinfo, "ocresult", DbType.AnsiString, 500);
                currentDatabase.AddInParameter(liveinfo, "infirmnumber", DbType.Int32, vDebarredEntityMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(liveinfo, "icimportfile", DbType.String, vDebarredEntityMasterSC.icimportfilename);
                DALDatabase.AddCursor(currentDatabase, liveinfo, "cur_out_table_1");
                DALDatabase.ExecuteReader(currentDatabase, liveinfo, vBorrowReader);
                // Convert.ToString turns a null or DBNull output into an empty string.
                StrResult = Convert.ToString(currentDatabase.GetParameterValue(liveinfo, "ocresult"));
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (liveinfo != null) liveinfo.Dispose();
            }
        }
        #endregion
    }
}
