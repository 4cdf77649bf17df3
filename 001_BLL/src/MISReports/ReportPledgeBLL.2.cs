/*
 * Serves two pledge reports from ReportPledgeDAL: a detail list of pledge records and a zoom list
 * with quantity, pledge value, unpledge and balance columns. Each public method fetches a
 * DataTable and sends the no-data message when it is null or empty. It then maps the rows through
 * its own fill method and returns the list in a ListContainer serialized by BLLCompressor. Only
 * the detail path stamps the request with branch login, financial year and login name from the
 * constructor's user before querying.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.MISReports;

namespace BLL.MISReports
{
    public sealed class ReportPledgeBLL
    {
        private UserSC CurrUserObj { get; set; }
        public ReportPledgeBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetDataForPledge(ReportPledgeParamSC vReportPledgeParamSC)
        {

            List<ReportPledgeParamSC> mList = null;
            DataTable mDataTable = null;
            ListContainer mListContainer = new ListContainer();
            DAL.MISReport.ReportPledgeDAL oReportPledgeDAL =
                new DAL.MISReport.ReportPledgeDAL(CurrUserObj);
            // These three fields are overwritten from CurrUserObj, replacing any values the caller
            // set. IsBranchLogin becomes true only for the exact string "Y".
            vReportPledgeParamSC.IsBranchLogin = (CurrUserObj.IsBranchLogin == "Y");
            vReportPledgeParamSC.CFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;
            vReportPledgeParamSC.UserName = CurrUserObj.LoginName;
            mDataTable = oReportPledgeDAL.GetDataForPledge(vReportPledgeParamSC);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            mList = FillListForPledgeReport(mDataTable);
            mListContainer.Add(mList);
            return BLLCompressor.Serialize<ListContainer>(ref mListContainer);
        }

        public ServiceResponse GetDataForPledgeZoom(ReportPledgeParamSC vReportPledgeParamSC)
        {

            List<ReportPledgeSC> mList = null;
            DataTable mDataTable = null;
            ListContainer mListContainer = new ListContainer();
            DAL.MISReport.ReportPledgeDAL oReportPledgeDAL =
                new DAL.MISReport.ReportPledgeDAL(CurrUserObj);
            mDataTable = oReportPledgeDAL.GetDataForPledgeZoom(vReportPledgeParamSC);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            mList = FillListForPledgeZoom(mDataTable);

            mListContainer.Add(mList);
            return BLLCompressor.Serialize<ListContainer>(ref mListContainer);

        }

        /// <summary>
        /// Static, so it does not depend on the current user. It reuses ReportPledgeParamSC as the
        /// row type, so the detail list has the same type as the request. It returns null for an
        /// empty table; otherwise the list created first is replaced by the query result.
        /// </summary>
        public static List<ReportPledgeParamSC> FillListForPledgeReport(DataTable vDataTable)
        {
            List<ReportPledgeParamSC> mList = new List<ReportPledgeParamSC>();


            if (vDataTable.Rows.Count == 0)
                return null;

            mList = (from DataRow dr in vDataTable.Rows
                     select new ReportPledgeParamSC()
                     {
                         // QtyInWord spells out the absolute quantity through MyNumberConverter,
                         // so -250 and 250 give the same words, while NQUANTITY itself keeps its
                         // sign.
                         DDATEOFPLEDGE = BLLConverter.GetNullableDateTime(dr, "DDATEOFPLEDGE"),
                         NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                         CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                         CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                         CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                         CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                         NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                         QtyInWord = MyNumberConverter.Convert(Math.Abs(BLLConverter.GetDouble(dr, "NQUANTITY"))),
                         NPLEDGEVALUE = BLLConverter.GetNullableDouble(dr, "NPLEDGEVALUE"),
                         DUNPLEDGEDATE = BLLConverter.TryGetDateTime(dr, "DUNPLEDGEDATE"),
                         NUNPLEDGEQTY = BLLConverter.TryGetdouble(dr, "NUNPLEDGEQTY"),
                         CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                         DPLEDGEEXPDATE = BLLConverter.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                         CPLEDGESUBTYPE = BLLConverter.GetString(dr, "CPLEDGESUBTYPE"),
                         CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                         CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                     }).ToList();
            return mList;
        }
        /// <summary>
        /// Instance counterpart for the zoom table, producing ReportPledgeSC rows. It returns null
        /// for an empty table, and GetDataForPledgeZoom adds that result to its container
        /// unchanged.
        /// </summary>
        public List<ReportPledgeSC> FillListForPledgeZoom(DataTable vDataTable)
        {
            List<ReportPledgeSC> mList = new List<ReportPledgeSC>();

            if (vDataTable.Rows.Count == 0)
                return null;

            mList = (from DataRow dr in vDataTable.Rows
                     select new ReportPledgeSC()
                     {
                         // Every amount column is read with GetNullableDouble. NNUNPLEDGEQUANTITY
                         // is filled from the NUNPLEDGEQUANTITY column.
                         CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                         CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                         NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                         NPLEDGEVALUE = BLLConverter.GetNullableDouble(dr, "NPLEDGEVALUE"),
                         NNUNPLEDGEQUANTITY = BLLConverter.GetNullableDouble(dr, "NUNPLEDGEQUANTITY"),
                         NUNPLEDGEVALUE = BLLConverter.GetNullableDouble(dr, "NUNPLEDGEVALUE"),
                         NBALQTY = BLLConverter.GetNullableDouble(dr, "NBALQTY"),
                         NBALVALUE = BLLConverter.GetNullableDouble(dr, "NBALVALUE"),
                     }).ToList();
            return mList;
        }
    }
}
