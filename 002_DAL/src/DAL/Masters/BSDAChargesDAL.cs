/*
 * Loads the charge settings for one fee code together with two description texts, and saves a fee
 * code's settings from an import file. The load returns its descriptions through out parameters
 * and, unless the action code is I, passes the charge rows to a caller-supplied BorrowReader. The
 * save returns the procedure's result text. Both methods dispose their command in a finally block
 * and send failures to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Authentication;
using Model.Masters;

namespace DAL.Masters
{
    public sealed class BSDAChargesDAL : DALBase
    {
        #region Constructor

        public BSDAChargesDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Both out strings are set to empty first, so they hold a value even when the call fails
        /// and SendException returns. vIUACT must not be null, because Equals is called on it
        /// before execution.
        /// </summary>
        public void GetBSDAChargesDetails(int vNFIRMNUMBER, string vFeesCode, string vIUACT, out string vFeesCodeDesc, out string vCAMCCAL, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            vFeesCodeDesc = string.Empty;
            vCAMCCAL = string.Empty;
            string vResult = string.Empty;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bsdacharges.sp_getbsdadetails");

                DALDatabase.SetResult(currentDatabase, cmd);
                // Each description output is declared with a size of 5000.
                currentDatabase.AddOutParameter(cmd, "ocfeesdesc", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "ocamcdesc", DbType.String, 5000);

                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int16, vNFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(cmd, "icfeesmaincode", DbType.String, vFeesCode);


                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_bsdacharges");

                if (vIUACT.Equals("I"))
                {
                    currentDatabase.ExecuteReader(cmd).Close();
                }
                else
                {
                    DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
                }
                // The output values are read after execution on either path, so both descriptions
                // are set whichever branch ran.
                vResult = DALDatabase.GetResult(currentDatabase, cmd);
                vFeesCodeDesc = DALDatabase.GetValue(currentDatabase, cmd, "ocfeesdesc");
                vCAMCCAL = DALDatabase.GetValue(currentDatabase, cmd, "ocamcdesc");
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Sends the firm, action code, fee code, import file name and apply-to-all flag from
        /// vBSDAChargesSC. It returns the text that GetResult reads back, or an empty string if
        /// SendException returns.
        /// </summary>
        public string SaveBSDAChargesDetails(BSDAChargesSC vBSDAChargesSC)
        {
            string vResult = string.Empty;
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bsdacharges.sp_bsdacharges");
                DALDatabase.SetResult(currentDatabase, cmd);

                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int16, vBSDAChargesSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icuact", DbType.String, vBSDAChargesSC.CUSERACT);
                currentDatabase.AddInParameter(cmd, "icfeesmaincode", DbType.String, vBSDAChargesSC.CFEESCODE);
                currentDatabase.AddInParameter(cmd, "icimportfilename", DbType.String, vBSDAChargesSC.CFILENAME);
                currentDatabase.AddInParameter(cmd, "icapplytoall", DbType.String, vBSDAChargesSC.CAPPLYTOALL);

                currentDatabase.ExecuteNonQuery(cmd);
                vResult = DALDatabase.GetResult(currentDatabase, cmd);

            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            return vResult;
        }

        #endregion
    }
}
