/*
 * Produces the service tax register from ReportServiceTaxRegisterDAL in one of two shapes, chosen
 * by CHKDETAIL. The detail shape is a per-row list from TblServiceMainTax, and the summary shape
 * is a list from TblServiceSummaryTax. Both use ReportServiceTaxSC and end up as a single list in
 * a ListContainer serialized by BLLCompressor. The DataSet must hold the table the flag selects,
 * since it is looked up by name; the other table is neither checked nor mapped.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.MISReports;

namespace BLL.MISReports
{
    public sealed class ReportServiceTaxRegisterBLL
    {
        private UserSC CurrUserObj { get; set; }
        public ReportServiceTaxRegisterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// The request is passed to the DAL unchanged. The container holds one list, and that entry
        /// is null when the chosen table is empty, because both fill methods return null for zero
        /// rows.
        /// </summary>
        public ServiceResponse GetDataForServiceTax(ReportServiceTaxParamSC vReportServiceTaxParamSC)
        {
            ServiceResponse oServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<ReportServiceTaxSC> mListDetail = null;
            List<ReportServiceTaxSC> mListSummary = null;
            DataSet mDataSet = null;

            DAL.MISReport.ReportServiceTaxRegisterDAL oReportServiceTaxRegisterDAL =
                new DAL.MISReport.ReportServiceTaxRegisterDAL(CurrUserObj);



            mDataSet = oReportServiceTaxRegisterDAL.GetDataForServiceTax(vReportServiceTaxParamSC);
            // The no-data test looks only at the selected table, so rows in the other table do not
            // prevent the message.
            if (vReportServiceTaxParamSC.CHKDETAIL)
            {
                if (mDataSet.Tables["TblServiceMainTax"].Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                mListDetail = fillListDetail(mDataSet.Tables["TblServiceMainTax"]);
                mListContainer.Add(mListDetail);
            }
            else
            {
                if (mDataSet.Tables["TblServiceSummaryTax"].Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                mListSummary = fillListSummary(mDataSet.Tables["TblServiceSummaryTax"]);
                mListContainer.Add(mListSummary);
            }
            oServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return oServiceResponse;
        }

        /// <summary>
        /// Detail mapping produces one entry per row, carrying client code, bill number and date,
        /// client name and the two state fields along with the amounts. It returns null for an
        /// empty table.
        /// </summary>
        private List<ReportServiceTaxSC> fillListDetail(DataTable mDataTable)
        {
            List<ReportServiceTaxSC> mList = null;
            if (mDataTable.Rows.Count == 0)
                return null;

            mList = (from DataRow dr in mDataTable.Rows
                     select new ReportServiceTaxSC()
                     {
                         // CCLIENTBONAME is filled from the CCLIENTNAME column, and NSTAMPDUTY
                         // from the lower-case nstampduty column. The three dates use GetDateTime,
                         // every amount uses GetNullableDouble, and NDPID is read as a 64-bit
                         // integer.
                         CCLIENTCODE = BLLConverter.GetString(dr, "CCLIENTCODE"),
                         DENDTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DENDTRANSACTIONDATE"),
                         DSTARTTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                         NBILLAMOUNT = BLLConverter.GetNullableDouble(dr, "NBILLAMOUNT"),
                         NBILLAMTWITHOUTSERVICETAX = BLLConverter.GetNullableDouble(dr, "NBILLAMTWITHOUTSERVICETAX"),
                         NBILLAMTWITHSERVICETAX = BLLConverter.GetNullableDouble(dr, "NBILLAMTWITHSERVICETAX"),
                         NBILLNUMBER = BLLConverter.GetInt32(dr, "NBILLNUMBER"),
                         NDPID = BLLConverter.GetInt64(dr, "NDPID"),
                         NSERVICETAX = BLLConverter.GetNullableDouble(dr, "NSERVICETAX"),
                         NSERVICETAXII = BLLConverter.GetNullableDouble(dr, "NSERVICETAXII"),
                         NSERVICETAXIII = BLLConverter.GetNullableDouble(dr, "NSERVICETAXIII"),
                         NSERVICETAXIV = BLLConverter.GetNullableDouble(dr, "NSERVICETAXIV"),
                         NSERVICETAXV = BLLConverter.GetNullableDouble(dr, "NSERVICETAXV"),
                         CCLIENTBONAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                         DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE"),
                         CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                         CCLIENTSERVICESTATE = BLLConverter.GetString(dr, "CCLIENTSERVICESTATE"),
                         NSTAMPDUTY = BLLConverter.GetNullableDouble(dr, "nstampduty"),


                     }).ToList();
            return mList;
        }

        /// <summary>
        /// Summary mapping fills only the two transaction dates, NDPID and the amounts. Client
        /// code, bill number, bill date, client name and both state fields are not set here.
        /// </summary>
        private List<ReportServiceTaxSC> fillListSummary(DataTable mDataTable)
        {
            List<ReportServiceTaxSC> mList = null;
            if (mDataTable.Rows.Count == 0)
                return null;

            mList = (from DataRow dr in mDataTable.Rows
                     select new ReportServiceTaxSC()
                     {
                         // The five service tax columns and stamp duty are read the same way as in
                         // fillListDetail.
                         DENDTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DENDTRANSACTIONDATE"),
                         DSTARTTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                         NBILLAMOUNT = BLLConverter.GetNullableDouble(dr, "NBILLAMOUNT"),
                         NBILLAMTWITHOUTSERVICETAX = BLLConverter.GetNullableDouble(dr, "NBILLAMTWITHOUTSERVICETAX"),
                         NBILLAMTWITHSERVICETAX = BLLConverter.GetNullableDouble(dr, "NBILLAMTWITHSERVICETAX"),
                         NDPID = BLLConverter.GetInt64(dr, "NDPID"),
                         NSERVICETAX = BLLConverter.GetNullableDouble(dr, "NSERVICETAX"),
                         NSERVICETAXII = BLLConverter.GetNullableDouble(dr, "NSERVICETAXII"),
                         NSERVICETAXIII = BLLConverter.GetNullableDouble(dr, "NSERVICETAXIII"),
                         NSERVICETAXIV = BLLConverter.GetNullableDouble(dr, "NSERVICETAXIV"),
                         NSERVICETAXV = BLLConverter.GetNullableDouble(dr, "NSERVICETAXV"),
                         NSTAMPDUTY = BLLConverter.GetNullableDouble(dr, "nstampduty"),


                     }).ToList();
            return mList;
        }


    }
}
