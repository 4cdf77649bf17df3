/*
 * Produces the voucher series master report. GetVoucherDataPrint deserializes the request into
 * report parameters, fetches rows through the data layer and maps them to report models. It
 * returns them wrapped in a ListContainer and serialized. GetVoucherSeriesReportData runs the same
 * data-layer query but returns the DataTable unmapped. The current user given to the constructor
 * is the per-instance state, and each data-layer object is built from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BelmeRa.Model;
using BelmeRa.DAL;
using BelmeRa.Model.Authentication;
using BLL;
using COLT = BelmeRa.Model.Reports;
using IOTL = System.IO;
using CDC = Ionic.Zip;
using COV = System.Convert;
using Microsoft.Win32;
using System.Windows.Forms;
using DAL.Reports.Master;

namespace BLL.Reports.Main_Reports.Master
{
    public sealed class ReportVoucherSeriesMasterBLL
    {
        #region Currentuser Property
        UserSC CurrUserObject { get; set; }
        #endregion

        #region ConstructorDeclaration
        public ReportVoucherSeriesMasterBLL(UserSC vCurrUserObject)
        {
            CurrUserObject = vCurrUserObject;
        }

        #endregion
        private static Int64 result = 0;
        private static String OldName = String.Empty;

        #region  Get Data

        public ServiceResponse GetVoucherDataPrint(ServiceRequest vServiceRequest)
        {
            // The request must carry a serialized RVoucherSeriesSC, which becomes the query
            // parameters.
            COLT.RVoucherSeriesSC mReportVoucherSeriesParams = BLLCompressor.DeSerialize<COLT.RVoucherSeriesSC>(vServiceRequest);
            List<COLT.ReportVoucherSeriesSC> mReportVoucherSeriesList = null;
            DataTable mDataTable = new DataTable();
            ListContainer mListContainer = new ListContainer();
            ReportVoucherSeriesDAL vReportVoucherSeriesDAL = new ReportVoucherSeriesDAL(CurrUserObject);
            mDataTable = vReportVoucherSeriesDAL.GetVoucherData(mReportVoucherSeriesParams);
            // Rows are mapped before the row count is checked, so an empty table yields an empty
            // list before the no-data message is sent.
            mReportVoucherSeriesList = FillReportVoucherSeriesSC(mDataTable);
            if (mDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
            // The list is added as the only element of an object array, so the container holds a
            // single collection.
            mListContainer.AddCollection(new object[] { mReportVoucherSeriesList });
            return (mListContainer == null) ? null : BLLCompressor.Serialize(ref mListContainer);
        }

        public DataTable GetVoucherSeriesReportData(COLT.RVoucherSeriesSC vRVoucherSeriesSC)
        {
            DataTable mDataTable = null;
            var vReportVoucherSeriesDA = new ReportVoucherSeriesDAL(CurrUserObject);
            // Same query as the print path, but the raw DataTable is returned with no mapping, no
            // row-count check and no serialization.
            mDataTable = vReportVoucherSeriesDA.GetVoucherData(vRVoucherSeriesSC);
            return mDataTable;
        }



        #endregion

        #region  ReportFillSC
        /// <summary>
        /// Any exception while mapping is passed on to the caller, so a missing or badly typed
        /// column is not mistaken for "no rows".
        /// </summary>
        public static List<COLT.ReportVoucherSeriesSC> FillReportVoucherSeriesSC(DataTable vDataTable)
        {
            // Starting from an empty list means a table with no rows returns an empty list, not
            // null.
            List<COLT.ReportVoucherSeriesSC> mReportVoucherSerieslist = new List<COLT.ReportVoucherSeriesSC>();

            try
            {
                mReportVoucherSerieslist = (from DataRow dr in vDataTable.Rows
                                            select new COLT.ReportVoucherSeriesSC
                                            {
                                                // Columns are read by lower-case names. dseriesdate
                                                // and nlastseriesno go through the nullable
                                                // converters; nfirmnumber, ndpid and ncorrelate go
                                                // through non-nullable ones.
                                                NFIRMNUMBER = BLLConverter.GetInt32(dr, "nfirmnumber"),
                                                NDPID = BLLConverter.GetInt64(dr, "ndpid"),
                                                CSERIESCODE = BLLConverter.GetString(dr, "cseriescode"),
                                                CSERIESDESCRIPTION = BLLConverter.GetString(dr, "cseriesdescription"),
                                                CSERIESTAG = BLLConverter.GetString(dr, "cseriestag"),
                                                CSERIESMONTH = BLLConverter.GetString(dr, "cseriesmonth"),
                                                CSERIESTYPE = BLLConverter.GetString(dr, "cseriestype"),
                                                DSERIESDATE = BLLConverter.GetNullableDateTime(dr, "dseriesdate"),
                                                NLASTSERIESNO = BLLConverter.GetNullableInt64(dr, "nlastseriesno"),
                                                CBRANCHNAME = BLLConverter.GetString(dr, "cbranchname"),
                                                NCORRELATE = BLLConverter.GetInt64(dr, "ncorrelate"),
                                                CACCOUNTNAME = BLLConverter.GetString(dr, "caccountname")
                                            }).ToList();
            }
            catch (Exception)
            {
                // The bare throw rethrows with the original stack trace and adds no handling of
                // its own.
                throw;
            }

            return mReportVoucherSerieslist;
        }
        #endregion
    }
}
