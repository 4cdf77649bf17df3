/*
 * Builds the courier dispatch report and a list of request forms with their couriers. Each public
 * method fetches a table through the courier data-access class built from the stored user, maps
 * the rows with a private fill method, and returns the container compressed by BLLCompressor. The
 * two methods differ in where they check for no data: the report checks the mapped list, and the
 * form list checks the table before mapping.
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
    public sealed class ReportCourierBLL
    {
        #region "Constructor"
        public ReportCourierBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }
        #endregion

        #region "Private Declarations"
        private UserSC CurrUserObj { get; set; }
        #endregion

        /// <summary>
        /// Mapping runs first, and its fill method accepts a null table. When the list is null, the
        /// no-data message is sent and null is returned explicitly, so a container holding the null
        /// entry is never serialized.
        /// </summary>
        public ServiceResponse GetDataForCourierReport(ReportCourierParamSC vReportCourierParamSC)
        {
            ListContainer vListContainer = new ListContainer();
           
            DAL.MISReport.ReportCourierDAL objReportCourierDAL = new DAL.MISReport.ReportCourierDAL(CurrUserObj);
            DataTable dtReportCourier = objReportCourierDAL.GetDataForCourierReport(vReportCourierParamSC);
            List<ReportCourierSC> lstReportCourier = FillCourierReportSC(dtReportCourier);

            vListContainer.Add(lstReportCourier);

            if (lstReportCourier == null)
            {
                DAL.DALException.SendMessage("No Data found for this criteria.");
                return null;
            }

            return BLLCompressor.Serialize(ref vListContainer);
        }
        
        /// <summary>
        /// The table is checked before mapping, with no early return after the message. The
        /// response comes only from the final Serialize call.
        /// </summary>
        public ServiceResponse GetListForDrf(ReportCourierParamSC vReportCourierParamSC)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = new ListContainer();

            DAL.MISReport.ReportCourierDAL objReportCourierDAL = new DAL.MISReport.ReportCourierDAL(CurrUserObj);
            DataTable dtReportCourier = objReportCourierDAL.GetListForDrf(vReportCourierParamSC);

            if ((dtReportCourier == null) || (dtReportCourier.Rows.Count == 0))
            {
                DAL.DALException.SendMessage("No Data found for this criteria.");
            }

            List<ReportCourierListSC> lstReportCourier = FillReportCourierList(dtReportCourier);

            vListContainer.Add(lstReportCourier);

            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);

            return vServiceResponse;
        }


        /// <summary>
        /// The only fill method here that guards against a null table as well as an empty one,
        /// returning null in both cases. NDRNNUMBER is read as Int32 here, whereas the ageing
        /// reports read the same column as Int64.
        /// </summary>
        private List<ReportCourierSC> FillCourierReportSC(DataTable mDataTable)
        {
            List<ReportCourierSC> mReportCourierSC = null;
            if (mDataTable == null || mDataTable.Rows.Count == 0)
            {
                return null;
            }
            mReportCourierSC =
                   (from DataRow dr in mDataTable.Rows
                    select new ReportCourierSC()
                    {
                        DENTRYDATE  = BLLConverter.GetDateTime(dr,"DENTRYDATE"),
                        DDISPATCHDATE  = BLLConverter.GetDateTime(dr,"DDISPATCHDATE"),
                        CDRFNUMBER = BLLConverter.GetString(dr,"CDRFNUMBER"),
                        NDRNNUMBER  = BLLConverter.GetInt32(dr,"NDRNNUMBER"),
                        CCOURIERCODE  = BLLConverter.GetString(dr,"CCOURIERCODE"),
                        CINTERNALDOCUMENTID = BLLConverter.GetString(dr,"CINTERNALDOCUMENTID"),
                        CCOURIERNAME = BLLConverter.GetString(dr,"CCOURIERNAME"),
                        CCLIENTBOID = BLLConverter.GetString(dr,"CCLIENTBOID"),
                        CCLIENTNAME = BLLConverter.GetString(dr,"CCLIENTNAME")
                    }).ToList();
            return mReportCourierSC;
        }


        /// <summary>
        /// Expects a non-null table, and zero rows returns null. Each record keeps only the firm
        /// number, form number, courier code and courier name.
        /// </summary>
        private List<ReportCourierListSC> FillReportCourierList(DataTable mDataTable)
        {
            List<ReportCourierListSC> mReportTransactionAuditTrailSC = null;
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            mReportTransactionAuditTrailSC =
                   (from DataRow dr in mDataTable.Rows
                    select new ReportCourierListSC()
                    {
                        NFIRMNUMBER  = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                        CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                        CCOURIERCODE = BLLConverter.GetString(dr, "CCOURIERCODE"),
                        CCOURIERNAME = BLLConverter.GetString(dr, "CCOURIERNAME")
                    }).ToList();
            return mReportTransactionAuditTrailSC;
        }



    }
}
