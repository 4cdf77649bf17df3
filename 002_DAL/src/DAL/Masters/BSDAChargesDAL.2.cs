/*
 * Reads and saves BSDA charge setups for a firm's fee code. GetBSDAChargesDetails calls the detail
 * procedure once and returns two description texts through out parameters. Unless the action code
 * is "I", it also streams the charge rows to a borrowed reader. SaveBSDAChargesDetails sends the
 * action, fee code, import file name and apply-to-all flag, and returns the procedure's result
 * text.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using TelraVio;

namespace DAL.Masters
{
    public sealed class BSDAChargesDAL : DALBase
    {
        public BSDAChargesDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        public void GetBSDAChargesDetails(int vNFIRMNUMBER, string vFeesCode, string vIUACT, out string vFeesCodeDesc, out string vCAMCCAL, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand currentCommand = null;
            // The out values are set to string.Empty up front, so they are definitely assigned
            // even when the call fails and SendException returns. In that case they keep the empty
            // value.
            vFeesCodeDesc = string.Empty;
            vCAMCCAL = string.Empty;
            string result = string.Empty;

            try
            {
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bsdacharges.sp_getbsdadetails");
                currentDatabase.SetResult(currentCommand);

                currentDatabase.AddOutParameter(currentCommand, "ocfeesdesc", DbType.String, 5000);
                currentDatabase.AddOutParameter(currentCommand, "ocamcdesc", DbType.String, 5000);
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", DbType.Int16, vNFIRMNUMBER);
                currentDatabase.AddInParameter(currentCommand, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(currentCommand, "icfeesmaincode", DbType.String, vFeesCode);
                currentDatabase.AddCursor(currentCommand, "cur_out_bsdacharges");

                // For action "I", the using block opens and closes the reader at once, so only the
                // output parameters are used. For any other action, the rows go to vBorrowReader.
                // A null vIUACT makes Equals throw NullReferenceException, which the catch routes
                // to SendException.
                if (vIUACT.Equals("I"))
                    using (currentDatabase.ExecuteReader(currentCommand)) { }
                else
                    currentDatabase.ExecuteReader(currentCommand, vBorrowReader, true);

                result = currentDatabase.GetResult(currentCommand);

                // The two description outputs are read back only after the procedure has run.
                vFeesCodeDesc = currentDatabase.GetValue(currentCommand, "ocfeesdesc");
                vCAMCCAL = currentDatabase.GetValue(currentCommand, "ocamcdesc");
            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                if (currentCommand != null) currentCommand.Dispose();
            }

        }
        /// <summary>
        /// CUSERACT supplies the action code. The firm number is bound as Int16, as in the read
        /// method.
        /// </summary>
        public string SaveBSDAChargesDetails(BSDAChargesSC vBSDAChargesSC)
        {
            string result = string.Empty;
            DbCommand currentCommand = null;

            try
            {
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bsdacharges.sp_bsdacharges");
                currentDatabase.SetResult(currentCommand);

                currentDatabase.AddInParameter(currentCommand, "infirmnumber", DbType.Int16, vBSDAChargesSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(currentCommand, "icuact", DbType.String, vBSDAChargesSC.CUSERACT);
                currentDatabase.AddInParameter(currentCommand, "icfeesmaincode", DbType.String, vBSDAChargesSC.CFEESCODE);
                currentDatabase.AddInParameter(currentCommand, "icimportfilename", DbType.String, vBSDAChargesSC.CFILENAME);
                currentDatabase.AddInParameter(currentCommand, "icapplytoall", DbType.String, vBSDAChargesSC.CAPPLYTOALL);

                currentDatabase.ExecuteNonQuery(currentCommand);

                result = currentDatabase.GetResult(currentCommand);
            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                if (currentCommand != null) currentCommand.Dispose();
            }
            return result;

        }
    }
}
