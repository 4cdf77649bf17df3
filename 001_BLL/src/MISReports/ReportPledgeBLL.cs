/*
 * Produces the pledge register and its per-ISIN zoom view for the current user. Both public
 * methods call ReportPledgeDAL, raise the no-data message when the table is null or empty, map
 * each row into a list and pack it with BLLCompressor.Serialize. Only the register call first
 * stamps the user's branch flag, financial year and login name onto the parameters. The zoom call
 * passes the parameters to the DAL as they arrive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Model;
using Model.Authentication;
using Model.Common;
using Model.MISReports;
using DAL.MISReport;

namespace BLL.MISReports
{
    /// <summary>
    /// ReportPledgeBLL Class. Class for  BLL for pledge Reports
    /// </summary>
    public sealed class ReportPledgeBLL
    {
        /// <summary>
        /// Local variable for storing the CurrUserObj
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ReportPledgeBLL(UserSC vCurrUserObj)
        {
            // The same user object is handed to every ReportPledgeDAL created here and supplies
            // the register's filter values.
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// This methods gets all the pledge report
        /// </summary>
        /// <returns></returns>

        public ServiceResponse GetDataForPledge(ReportPledgeParamSC vReportPledgeParamSC)
        {
            List<ReportPledgeParamSC> mReportPledgeList = null;
            DataTable mDataTable = null;
            ListContainer mListContainer = new ListContainer();
            ReportPledgeDAL mReportPledgeDAL = new ReportPledgeDAL(CurrUserObj);
            // The caller's parameter object is changed in place before the DAL call. IsBranchLogin
            // is true only when the user's flag is exactly "Y".
            vReportPledgeParamSC.IsBranchLogin = CurrUserObj.IsBranchLogin == "Y" ? true : false;
            vReportPledgeParamSC.CFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;
            vReportPledgeParamSC.UserName = CurrUserObj.LoginName;
            mDataTable = mReportPledgeDAL.GetDataForPledge(vReportPledgeParamSC);
            // A null table and a table with no rows raise the same message.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            // The register rows are returned as ReportPledgeParamSC objects, the same type used
            // for the request parameters.
            mReportPledgeList = FillListForPledgeReport(mDataTable);
            mListContainer.Add(mReportPledgeList);
            return BLLCompressor.Serialize(ref mListContainer);
        }

        /// <summary>
        /// GetDataForPledgeZoom
        /// </summary>
        public ServiceResponse GetDataForPledgeZoom(ReportPledgeParamSC vReportPledgeParamSC)
        {
            List<ReportPledgeSC> mReportPledgeList = null;
            DataTable mDataTable = null;
            ListContainer mListContainer = new ListContainer();
            ReportPledgeDAL mReportPledgeDAL = new ReportPledgeDAL(CurrUserObj);
            // Unlike GetDataForPledge, no user fields are copied onto the parameters here, so the
            // caller must supply whatever the zoom query needs.
            mDataTable = mReportPledgeDAL.GetDataForPledgeZoom(vReportPledgeParamSC);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            mReportPledgeList = this.FillListForPledgeZoom(mDataTable);
            mListContainer.Add(mReportPledgeList);
            return BLLCompressor.Serialize(ref mListContainer);
        }

        /// <summary>
        /// Gets a List of ReportPledgeSC.
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        public static List<ReportPledgeParamSC> FillListForPledgeReport(DataTable vDataTable)
        {
            // Returns null rather than an empty list when the table has no rows. Because it is
            // static, it needs no user context.
            List<ReportPledgeParamSC> mReportPledgeList = new List<ReportPledgeParamSC>();
            if (vDataTable.Rows.Count.Equals(0))
                return null;
            else
                mReportPledgeList = (from DataRow dr in vDataTable.Rows
                                     select new ReportPledgeParamSC
                                     {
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
                                         CCHECKER = BLLConverter.GetString(dr, "CCHECKER")
                                     }).ToList();
            return mReportPledgeList;
        }

        /// <summary>
        /// Gets a List of ReportPledgeSC.
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        public List<ReportPledgeSC> FillListForPledgeZoom(DataTable vDataTable)
        {
            List<ReportPledgeSC> mReportPledgeList = new List<ReportPledgeSC>();
            // Returns null rather than an empty list when the table has no rows.
            if (vDataTable.Rows.Count.Equals(0))
                return null;
            else
                mReportPledgeList = (from DataRow dr in vDataTable.Rows
                                     select new ReportPledgeSC
                                     {
                                         CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                         CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                         NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                                         NPLEDGEVALUE = BLLConverter.GetNullableDouble(dr, "NPLEDGEVALUE"),
                                         NNUNPLEDGEQUANTITY = BLLConverter.GetNullableDouble(dr, "NUNPLEDGEQUANTITY"),
                                         NUNPLEDGEVALUE = BLLConverter.GetNullableDouble(dr, "NUNPLEDGEVALUE"),
                                         NBALQTY = BLLConverter.GetNullableDouble(dr, "NBALQTY"),
                                         NBALVALUE = BLLConverter.GetNullableDouble(dr, "NBALVALUE")
                                     }).ToList();
            return mReportPledgeList;
        }
    }
}
