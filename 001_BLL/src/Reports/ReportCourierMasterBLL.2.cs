/*
 * Produces the courier master report. The parameter object is deserialized from the
 * ServiceRequest, the DAL returns the matching courier rows, and these are mapped to
 * ReportCourierMasterSC objects and returned compressed inside a ListContainer.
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
    public sealed class ReportCourierMasterBLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; }

     

        /// <summary>
        /// The parameter has the same name as the property, so "this." is needed to assign the
        /// property instead of the parameter itself.
        /// </summary>
        public ReportCourierMasterBLL(Model.Authentication.UserSC CurrUserObj)
        {
            this.CurrUserObj = CurrUserObj;
        }



        public Model.ServiceResponse GetDataForCourierMaster(Model.ServiceRequest vServiceRequest)
        {
            BL_RPT.ReportCourierMasterParamSC lReportCourierMasterParamSC = BLLCompressor.DeSerialize<BelmeRa.Model.Reports.ReportCourierMasterParamSC>(vServiceRequest);
            List<BL_RPT.ReportCourierMasterSC> lReportCourierMasterScList = null;
            Model.ListContainer lServiceReponseListContainer = new Model.ListContainer();
            ReportCourierMasterDAL ldalReportCourierMaster = new ReportCourierMasterDAL(CurrUserObj);

            DataTable ldtbl = ldalReportCourierMaster.GetDataForCourierMaster(lReportCourierMasterParamSC);

            // For an empty table the mapping returns null, and AddCollection receives that null
            // after the "No Data found" message.
            lReportCourierMasterScList = FillReportCourierMasterSC(ldtbl);

            if (ldtbl.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            lServiceReponseListContainer.AddCollection(lReportCourierMasterScList);

            return BLLCompressor.Serialize<Model.ListContainer>(ref lServiceReponseListContainer);

        }
        /// <summary>
        /// Returns null rather than an empty list when the table has no rows.
        /// </summary>
        private List<BL_RPT.ReportCourierMasterSC> FillReportCourierMasterSC(DataTable vDataTable)
        {
            List<BL_RPT.ReportCourierMasterSC> lReportCourierMasterScList = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            lReportCourierMasterScList =
               (from dr in vDataTable.Rows.Cast<DataRow>()
                select new BL_RPT.ReportCourierMasterSC()
                {
                    // Each column name must match the DAL's result. CCOURIERPHONEFAX is read from
                    // the column "CCOURIERPHONEFAXMAIL", so renaming either side breaks that
                    // field.
                    CCOURIERCODE = BLLConverter.GetString(dr, "CCOURIERCODE"),
                    CCOURIERNAME = BLLConverter.GetString(dr, "CCOURIERNAME"),
                    CCOURIERADDRESS1 = BLLConverter.GetString(dr, "CCOURIERADDRESS1"),
                    CCOURIERCITYPIN = BLLConverter.GetString(dr, "CCOURIERCITYPIN"),
                    CCOURIERPHONEFAX = BLLConverter.GetString(dr, "CCOURIERPHONEFAXMAIL"),
                }).ToList();

            return lReportCourierMasterScList;
        }

        private static long result = 0L;
        private static string OldName = string.Empty;
    }
}
