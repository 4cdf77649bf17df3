/*
 * Runs the bill and cash/bank zoom queries for the data-access layer. Each method creates a
 * MainReport on the DALBase connection, passes its keys straight through, and returns the table or
 * dataset only when the status returned by reference starts with "OK" after trimming. Exceptions
 * go to DALException.SendException and, like a failed status, produce null.
 */
using System;
using System.Data;
using TelraVio;
using BelmeRa.Model.Authentication;

namespace DAL.Reports
{
    public sealed class ZoomDAL : DALBase
    {
        #region Constructor

        public ZoomDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion Constructor


        #region Bill Accounting

        /// <summary>
        /// Bill Main Zoom.
        /// </summary>
        public DataTable BillMainZoom(int vFirmNumber, string vBillno, string vBillDate, string vFromDate, string vToDate, string vBoid)
        {
            DataTable cDataTable = null;
            string vRetErrMsg = "";

            try
            {

                MainReport cMainReportsObj = new MainReport();
                cMainReportsObj.OraConnection = currentDatabase;


                // The dates arrive as strings and are passed unparsed, so their format is whatever
                // MainReport accepts; the login name is appended from CurrUserObj, and the final
                // flag is false, where the report DAL classes pass true.
                cDataTable = cMainReportsObj.BillMainZoom(vFirmNumber, vBillno, vBillDate, vFromDate, vToDate,vBoid, CurrUserObj.LoginName, ref vRetErrMsg, false);

                if (vRetErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return cDataTable;

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        /// <summary>
        /// Bill Detail Zoom.
        /// </summary>
        public DataTable BillDetZoom(int vFirmNumber, string vBoid, long vBillno, int vFeescode, string vFromDate, string vToDate)
        {
            DataTable cDataTable = null;
            string vRetErrMsg = "";

            try
            {

                MainReport cMainReportsObj = new MainReport();
                cMainReportsObj.OraConnection = currentDatabase;


                // Here the bill number is a long and the fee code an int, unlike BillMainZoom's
                // string bill number, and vBoid comes second rather than last.
                cDataTable = cMainReportsObj.BillDetZoom(vFirmNumber, vBoid, vBillno, vFeescode, vFromDate, vToDate, CurrUserObj.LoginName, ref vRetErrMsg, false);

                if (vRetErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return cDataTable;

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        #endregion
        #region CashBank Accounting

        /// <summary>
        /// Returns a DataSet rather than a table and sends no user name; the voucher is looked up
        /// by type, number and the year string given by the caller, not by CurrUserObj's financial
        /// year.
        /// </summary>
        public DataSet JVCBMainZoom(int vFirmNumber, string VTrType, string vVouchNumber,string VCurrentYear)
        {
            DataSet cDataSet = null;
            string vRetErrMsg = "";

            try
            {

                MainReport cMainReportsObj = new MainReport();
                cMainReportsObj.OraConnection = currentDatabase;

                
                cDataSet = cMainReportsObj.JVCBMainZoom(vFirmNumber, VTrType, vVouchNumber, VCurrentYear,  ref  vRetErrMsg, false);

                // Same rule as the bill zooms: a trimmed status not starting with exactly "OK"
                // discards the dataset and returns null.
                if (vRetErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return cDataSet;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        #endregion
    }
}
