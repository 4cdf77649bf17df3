/*
 * Builds the voucher series master report: RVoucherSeriesSC filters from the request go to
 * ReportVoucherSeriesDAL.GetVoucherData, and each row becomes a ReportVoucherSeriesSC carrying
 * series code, description, tag, month, type, date, last number, branch and account name.
 * GetVoucherDataPrint packs the records into a ListContainer for the service reply and calls
 * DALException.SendMessage when no row matches. GetVoucherSeriesReportData returns the unmapped
 * table, and the public static fill method lets its callers build the same records.
 */
using System;
using System.Text;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Ionic.Zip;
using Model;
using DAL.Reports.Master;
using Model.Reports;
using Model.Authentication;

namespace BLL.Reports.Main_Reports.Master
{
    public sealed class ReportVoucherSeriesMasterBLL
    {
        private static long result = 0;
        private static string OldName = string.Empty;
        private UserSC _CurrUserObject;
        /// <summary>
        /// User supplied at construction and handed to each ReportVoucherSeriesDAL, so every query
        /// runs under it.
        /// </summary>
        private UserSC CurrUserObject { get { return this._CurrUserObject; } set { this._CurrUserObject = value; } }
        #region Constructors

        public ReportVoucherSeriesMasterBLL(UserSC vCurrUserObject)
        {
            this.CurrUserObject = vCurrUserObject;
        }
        #endregion Constructors

        public Model.ServiceResponse GetVoucherDataPrint(Model.ServiceRequest vServiceRequest)
        {
            RVoucherSeriesSC objRVoucherSeriesSC = BLLCompressor.DeSerialize<RVoucherSeriesSC>(vServiceRequest);

            List<ReportVoucherSeriesSC> objReportVoucherSeriesSC = null;

            DataTable objDataTable = new DataTable();

            ListContainer objListContainer = new ListContainer();

            ReportVoucherSeriesDAL objReportVoucherSeriesDAL = new ReportVoucherSeriesDAL(CurrUserObject);

            objDataTable = objReportVoucherSeriesDAL.GetVoucherData(objRVoucherSeriesSC);
            // With zero rows the fill yields an empty list, so the container receives an empty
            // collection rather than null.
            objReportVoucherSeriesSC = FillReportVoucherSeriesSC(objDataTable);

            if (objDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");

            objListContainer.AddCollection(objReportVoucherSeriesSC);
            if (objListContainer == null)
            {
                return null;
            }
            else
            {
                return BLLCompressor.Serialize(ref objListContainer);
            }
        }

        public DataTable GetVoucherSeriesReportData(RVoucherSeriesSC vRVoucherSeriesSC)
        {
            DataTable objDataTable = null;
            ReportVoucherSeriesDAL objReportVoucherSeriesDAL = new ReportVoucherSeriesDAL(CurrUserObject);
            // Returns the DAL table untouched, with no empty-row check and no mapping.
            objDataTable = objReportVoucherSeriesDAL.GetVoucherData(vRVoucherSeriesSC);
            return objDataTable;
        }

        #region Conversion (Fill Methods)

        public static List<ReportVoucherSeriesSC> FillReportVoucherSeriesSC(DataTable vDataTable)
        {
            // Starts as an empty list, so an empty table yields an empty list rather than null.
            List<ReportVoucherSeriesSC> objReportVoucherSeriesSC = new List<ReportVoucherSeriesSC>();
            try
            {
                // DSERIESDATE and NLASTSERIESNO are read through the nullable getters, so a record
                // can hold no value for them. NCORRELATE is read as Int64 and NDPID as Int32, and
                // the lower-case column names must match what GetVoucherData returns.
                objReportVoucherSeriesSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                    new ReportVoucherSeriesSC
                    {
                        NFIRMNUMBER = BLLConverter.GetInt32(dr, "nfirmnumber"),
                        NDPID = BLLConverter.GetInt32(dr, "ndpid"),
                        CSERIESCODE = BLLConverter.GetString(dr, "cseriescode"),
                        CSERIESDESCRIPTION = BLLConverter.GetString(dr, "cseriesdescription"),
                        CSERIESTAG = BLLConverter.GetString(dr, "cseriestag"),
                        CSERIESMONTH = BLLConverter.GetString(dr, "cseriesmonth"),
                        CSERIESTYPE = BLLConverter.GetString(dr, "cseriestype"),
                        DSERIESDATE = BLLConverter.GetNullableDateTime(dr, "dseriesdate"),
                        NLASTSERIESNO = BLLConverter.GetNullableInt32(dr, "nlastseriesno"),
                        CBRANCHNAME = BLLConverter.GetString(dr, "cbranchname"),
                        NCORRELATE = BLLConverter.GetInt64(dr, "ncorrelate"),
                        CACCOUNTNAME = BLLConverter.GetString(dr, "caccountname")
                    }
                   ).ToList();
            }
            catch (Exception)
            {
                throw;
            }
            return objReportVoucherSeriesSC;
        }

        #endregion Conversion (Fill Methods)
    }
}
