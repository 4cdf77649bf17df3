/*
 * Builds the unused cheque-slip report for the current user. The caller's parameter object is
 * stamped with the user's branch-login flag, login name and financial year, then passed to the
 * data layer. The table named "Table1" in the returned DataSet is mapped row by row into
 * slip-detail objects, and that list is serialized into the ServiceResponse. The user object given
 * to the constructor is the only state, and every call reads it.
 */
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
using COLT = BelmeRa.Model.Reports;

namespace BLL.Reports.Main_Reports.Master.Cheque_Book
{
    public sealed class ReportUnUsedSlipsBLL
    {
        /// <summary>
        /// Set once by the constructor. It supplies the login name, branch flag and financial year
        /// stamped onto each request, and it is handed to the data-layer object.
        /// </summary>
        BelmeRa.Model.Authentication.UserSC CurrUserObject { get; set; }
        public ReportUnUsedSlipsBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObject)
        {
            CurrUserObject = vCurrUserObject;
        }
      
        #region GetDataForUnusedSlip


        public ServiceResponse GetDataForUnusedSlip(BelmeRa.Model.Reports.ReportUnusedSlipParamSC vReportUnusedSlipParamSC)
        {
            List<COLT.ReportUnUsedSlipDetailsSC> ListReportUnusedSlipDetails = null;
            DAL.Reports.ReportUnusedSlipDAL mReportUSlipUsageDAL = null;
            ServiceResponse mServiceResponse = null;
            mReportUSlipUsageDAL = new DAL.Reports.ReportUnusedSlipDAL(CurrUserObject);
            // Only the exact string "Y" counts as a branch login; any other value, including null,
            // gives false. These three assignments change the caller's own parameter object before
            // the data layer sees it.
            vReportUnusedSlipParamSC.IsBranchLogin = CurrUserObject.IsBranchLogin == "Y";
            vReportUnusedSlipParamSC.UserName = CurrUserObject.LoginName;
            vReportUnusedSlipParamSC.CFINANCIALYEAR = CurrUserObject.CFINANCIALYEAR;
            DataSet dsUnusedSlips = mReportUSlipUsageDAL.GetDataForUnusedSlip(vReportUnusedSlipParamSC);

            // The result table is looked up by the name "Table1". If the DataSet has no table of
            // that name, the collection indexer yields null and reading Rows throws. An empty
            // table is passed to DALException.SendMessage with the no-data text.
            if (dsUnusedSlips.Tables["Table1"].Rows.Count == 0) DAL.DALException.SendMessage("No Data Found For this Criteria");

            ListReportUnusedSlipDetails = FillUnusedSlipsData(dsUnusedSlips.Tables["Table1"]);
            mServiceResponse = BLLCompressor.Serialize(ref ListReportUnusedSlipDetails);
            return mServiceResponse;
        }

        static List<COLT.ReportUnUsedSlipDetailsSC> FillUnusedSlipsData(DataTable vDataTable)
        {
            // A table with no rows gives null here, not an empty list.
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                List<COLT.ReportUnUsedSlipDetailsSC> ListReportUnusedSlipDetails = null;
                // Each row becomes one slip-detail object. The three cheque numbers and the book
                // number are read as Int64 and the issue date as a non-nullable DateTime.
                ListReportUnusedSlipDetails = (from dr in vDataTable.AsEnumerable()
                                               select new COLT.ReportUnUsedSlipDetailsSC
                                               {
                                                   CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                   CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                   NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER"),
                                                   NSTARTCHEQUENO = BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"),
                                                   NTOTALCHEQUES = BLLConverter.GetInt64(dr, "NTOTALCHEQUES"),
                                                   DISSUEDATE = BLLConverter.GetDateTime(dr, "DISSUEDATE"),
                                                   NENDCHEQUENO = BLLConverter.GetInt64(dr, "NENDCHEQUENO"),
                                                   CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO")
                                               }).ToList();
                return ListReportUnusedSlipDetails;
            }
        }
        #endregion
    }
}
