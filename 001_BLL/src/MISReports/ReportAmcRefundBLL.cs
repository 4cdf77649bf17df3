/*
 * Produces the annual maintenance charge refund report for a set of search parameters. The public
 * method fetches a table through the refund data-access class built from the stored user and maps
 * the rows into refund records with fillList. It serializes the container only when rows were
 * found; otherwise it sends a no-data message.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL = BelmeRa.DAL;
using BelmeRa.BLL;
using Model;
using Model.Authentication;
using Model.MISReports;
using Model.Reports;
namespace BLL.MISReports
{
    public sealed class ReportAmcRefundBLL
    {
        #region "Constructor"

        public ReportAmcRefundBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region "Private Declarations"

        private UserSC CurrUserObj { get; set; }

        #endregion


        /// <summary>
        /// The parameter object goes to the data-access call unchanged. Unlike the ageing report,
        /// no user fields are copied into it here.
        /// </summary>
        public ServiceResponse GetDataReportAmcRefund(ReportAmcRefundParamSC vReportAmcRefundParamSC)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer lstcontainer = new ListContainer();
            List<ReportAmcRefundSC> lstReportAmcRefundSC = null;
            DataTable vGetDataReportAmcRefundList = null;
            DAL.MISReport.ReportAmcRefundDAL objReportAmcRefundDAL = new DAL.MISReport.ReportAmcRefundDAL(CurrUserObj);
            vGetDataReportAmcRefundList = objReportAmcRefundDAL.GetDataReportAmcRefund(vReportAmcRefundParamSC);
            // Mapping and adding to the container happen before the emptiness check. The container
            // is therefore built on every call, even though it is serialized only in the else
            // branch.
            lstReportAmcRefundSC = fillList(vGetDataReportAmcRefundList); 
            lstcontainer.Add(lstReportAmcRefundSC);
            // vServiceResponse is assigned only in the else branch, so any return reached through
            // the no-data branch is null.
            if ((vGetDataReportAmcRefundList == null) || (vGetDataReportAmcRefundList.Rows.Count == 0))
                DAL.DALException.SendMessage("No Data found for this criteria.");
            else
                vServiceResponse = BLLCompressor.Serialize(ref lstcontainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Zero rows returns null. NAMCAMT and NAMCREFUND are read as nullable doubles, while the
        /// three date columns use the non-nullable reader.
        /// </summary>
        private List<ReportAmcRefundSC> fillList(DataTable mDataTable)
        {
            List<ReportAmcRefundSC> mReportAmcRefundSC = null;
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            mReportAmcRefundSC =
                   (from DataRow dr in mDataTable.Rows
                    select new ReportAmcRefundSC
                    {
                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                        cldclientcode = BLLConverter.GetString(dr, "cldclientcode"),
                        CFEESMAINCODE  = BLLConverter.GetString(dr, "CFEESMAINCODE"),
                        CSTATUS   = BLLConverter.GetString(dr, "CSTATUS"),
                        DACCOUNTCLOSINGDATE   = BLLConverter.GetDateTime(dr, "DACCOUNTCLOSINGDATE"),
                        DAMCDATE   = BLLConverter.GetDateTime(dr, "DAMCDATE"),
                        DTRANSACTIONDATE   = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                        NFIRMNUMBER    = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                        NFEESCODE    = BLLConverter.GetInt32(dr, "NFEESCODE"),
                        NBILLNUMBER    = BLLConverter.GetInt32(dr, "NBILLNUMBER"),
                        NAMCAMT    = BLLConverter.GetNullableDouble(dr, "NAMCAMT"),
                        NAMCPERIOD    = BLLConverter.GetInt32(dr, "NAMCPERIOD"),
                        NAMCREFUND = BLLConverter.GetNullableDouble(dr, "NAMCREFUND")
                    }).ToList();
            return mReportAmcRefundSC;
        }

    }
}
