/*
 * Drill-down lookups for a bill, its fee-level lines and a voucher, each passed to a MainReport
 * routine on currentDatabase. The pattern matches the other report classes, except that every call
 * here passes false as the final argument where they pass true. Results are returned only when the
 * trimmed status starts with "OK"; exceptions are reported and turned into null.
 */
using System;
using System.Data;
using Model;
using Model.Reports;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelraVio;

namespace DAL.Reports
{
    public sealed class ZoomDAL:DALBase
    {
        public ZoomDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// The bill number, bill date and date range arrive as strings and are passed on unparsed,
        /// in whatever form the caller supplies.
        /// </summary>
        public DataTable BillMainZoom(int vFirmNumber, string vBillno, string vBillDate, string vFromDate, string vToDate, string vBoid)
        {
            DataTable lDataTable = null;
            string lstrOutStatus = "";
            try
            {
                MainReport dbobject = new MainReport();
                dbobject.OraConnection = currentDatabase;
                lDataTable = dbobject.BillMainZoom(vFirmNumber,
                                                   vBillno,
                                                   vBillDate,
                                                   vFromDate,
                                                   vToDate,
                                                   vBoid,
                                                   ref lstrOutStatus, false);

                // A status shorter than two characters throws inside the try and is reported like
                // any other failure.
                if ((lstrOutStatus.Trim()).Substring(0, 2) != "OK")
                {
                    return null;
                }

                return lDataTable;
            }
            catch (Exception lexp)
            {
                DALException.SendException(lexp);
                return null;
            }
        }

        /// <summary>
        /// Picks a bill line by vBoid, the numeric bill number and the fee code, within the given
        /// date range.
        /// </summary>
        public DataTable BillDetZoom(int vFirmNumber, string vBoid, long vBillno, int vFeescode, string vFromDate, string vToDate)
        {
            DataTable lDataTable = null;
            string lstrOutStatus = "";
            try
            {
                MainReport dbobject = new MainReport();
                dbobject.OraConnection = currentDatabase;
                lDataTable = dbobject.BillDetZoom(vFirmNumber,
                                                   vBoid,
                                                   vBillno,
                                                   vFeescode,
                                                   vFromDate,
                                                   vToDate,
                                                   ref lstrOutStatus, false);

                if ((lstrOutStatus.Trim()).Substring(0, 2) != "OK")
                {
                    return null;
                }
                return lDataTable;
            }
            catch (Exception lexp)
            {
                DALException.SendException(lexp);
                return null;
            }
        }

        /// <summary>
        /// Returns a DataSet rather than a table. The transaction type, voucher number and year are
        /// all passed as strings.
        /// </summary>
        public DataSet JVCBMainZoom(int vFirmNumber, string VTrType, string vVouchNumber, string VCurrentYear)
        {
            DataSet lDataSet = null;
            string lstrOutStatus = "";
            try
            {
                MainReport dbobject = new MainReport();
                dbobject.OraConnection = currentDatabase;
                lDataSet = dbobject.JVCBMainZoom(vFirmNumber,
                                                   VTrType,
                                                   vVouchNumber,
                                                   VCurrentYear,
                                                   ref lstrOutStatus, false);


                // A non-OK status returns null even if the routine produced data.
                if ((lstrOutStatus.Trim()).Substring(0, 2) != "OK")
                {
                    return null;
                }
                return lDataSet;
            }
            catch (Exception lexp)
            {
                DALException.SendException(lexp);
                return null;
            }
        }
    }
}
