/*
 * Produces the general master report. The parameter object is deserialized from the ServiceRequest
 * and its fields are passed one by one to the DAL query. The returned rows are mapped to
 * ReportGeneralMasterSC objects with account, branch, group and firm fields, and are returned
 * compressed inside a ListContainer.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using DAL.Reports;

using Model = BelmeRa.Model;
using Model_DTO = BelmeRa.Model;

using BL_RPT = BelmeRa.Model.Reports;

namespace BLL.Reports
{
    public sealed class ReportGeneralMasterBLL
    {
        /// <summary>
        /// Handed to the DAL object created in the report method, so the query runs for this user.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }



        public ReportGeneralMasterBLL(Model.Authentication.UserSC CurrUserObj)
        {
            this.CurrUserObj = CurrUserObj;
        }



        public Model.ServiceResponse GetDataForGeneralMasterReport(Model.ServiceRequest vServiceRequest)
        {
            BL_RPT.ReportGeneralMasterParamSC lReportGeneralMasterParamSC = BLLCompressor.DeSerialize<BL_RPT.ReportGeneralMasterParamSC>(vServiceRequest);
            List<BL_RPT.ReportGeneralMasterSC> lReportGeneralMasterScList = null;
            Model.ListContainer lServiceReponseListContainer = new Model.ListContainer();
            ReportGeneralMasterDAL ldalReportGeneralMaster = new ReportGeneralMasterDAL(CurrUserObj);

            // Eleven parameter fields are passed by position, so their order must match the DAL
            // method's signature. Swapping two string arguments, such as CFROMCODE and CTOCODE,
            // would still compile but would change the filter.
            DataTable ldtbl = ldalReportGeneralMaster.GetDataForGeneralMasterReport(lReportGeneralMasterParamSC.NFIRMNUMBER, lReportGeneralMasterParamSC.ALPHA, lReportGeneralMasterParamSC.CFROMDESC, lReportGeneralMasterParamSC.CTODESC, lReportGeneralMasterParamSC.CODE, lReportGeneralMasterParamSC.CFROMCODE, lReportGeneralMasterParamSC.CTOCODE, lReportGeneralMasterParamSC.NONE, lReportGeneralMasterParamSC.UDSOTHERS, lReportGeneralMasterParamSC.CFINANCIALYEAR, lReportGeneralMasterParamSC.NSORTORDER);

            // For an empty table this returns null, and AddCollection is called with that null
            // after the "No Data found" message.
            lReportGeneralMasterScList = FillReportCourierMasterSC(ldtbl);

            if (ldtbl.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            lServiceReponseListContainer.AddCollection(lReportGeneralMasterScList);

            return BLLCompressor.Serialize<Model.ListContainer>(ref lServiceReponseListContainer);

        }
        /// <summary>
        /// Despite the name, this private method maps general master rows into
        /// ReportGeneralMasterSC. It is separate from the courier class's method of the same name,
        /// and it returns null rather than an empty list when there are no rows.
        /// </summary>
        private List<BL_RPT.ReportGeneralMasterSC> FillReportCourierMasterSC(DataTable vDataTable)
        {
            List<BL_RPT.ReportGeneralMasterSC> lReportCourierMasterScList = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            lReportCourierMasterScList =
               (from dr in vDataTable.Rows.Cast<DataRow>()
                select new BL_RPT.ReportGeneralMasterSC()
                {
                    CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                    CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                    CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                    CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                    CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                    CGROUPTYPE = BLLConverter.GetString(dr, "CGROUPTYPE"),
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                }).ToList();

            return lReportCourierMasterScList;
        }
    }
}
