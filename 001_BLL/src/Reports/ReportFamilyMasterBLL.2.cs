/*
 * Serves the family master report. GetFamilyMasterDataPrint deserializes an RFamilyMasterSC from
 * the ServiceRequest, loads the family rows through the DAL, maps them to ReportFamilyMasterSC
 * objects and returns them compressed in a ListContainer. GetFamilyMasterReportData runs the same
 * DAL query and returns the DataTable without mapping.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ldCDBL = BLL;
using Report_DAL = DAL.Reports;
using Report_SC = BelmeRa.Model.Reports;
using User_SC = BelmeRa.Model.Authentication.UserSC;

namespace BLL.Reports
{
    public  sealed class ReportFamilyMasterBLL
    {
        /// <summary>
        /// Handed to each DAL object created below, so the family queries run for this user.
        /// </summary>
        private User_SC CurrUserObj { get; set; }

        public ReportFamilyMasterBLL(User_SC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public BelmeRa.Model.ServiceResponse GetFamilyMasterDataPrint(BelmeRa.Model.ServiceRequest vServiceRequest)
        {
            Report_SC.RFamilyMasterSC lRFamilyMasterSC = BLLCompressor.DeSerialize<Report_SC.RFamilyMasterSC>(vServiceRequest);
            // Despite its name, this list holds the family master objects.
            List<Report_SC.ReportFamilyMasterSC> lReportBranchMasterSC = null;
            DataTable ldtbl = new DataTable();
            BelmeRa.Model.ListContainer lServiceReponseListContainer = new BelmeRa.Model.ListContainer();
            Report_DAL.ReportFamilyMasterDAL ldalreportFamilyMaster = new Report_DAL.ReportFamilyMasterDAL(CurrUserObj);

            ldtbl = ldalreportFamilyMaster.GetFamilyData(lRFamilyMasterSC);
            // Mapping runs before the empty check. An empty table yields an empty list here, not
            // null, and that empty list is what gets added to the container.
            lReportBranchMasterSC =FillReportFamilyMasterSC(ldtbl);

            if (ldtbl.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            lServiceReponseListContainer.AddCollection(lReportBranchMasterSC);

            if (lServiceReponseListContainer == null)
            {
                return null;
            }
            else
            {
                return BLLCompressor.Serialize<BelmeRa.Model.ListContainer>(ref lServiceReponseListContainer);

            }
        }
        /// <summary>
        /// Uses the same DAL query as the print method, but the parameters arrive already
        /// deserialized and the raw table is returned.
        /// </summary>
        public DataTable GetFamilyMasterReportData(Report_SC.RFamilyMasterSC vRFamilyMasterSC)
        {
            DataTable ldtbl = null;
            Report_DAL.ReportFamilyMasterDAL ldalreportFamilyMaster = new Report_DAL.ReportFamilyMasterDAL(CurrUserObj);
            ldtbl = ldalreportFamilyMaster.GetFamilyData(vRFamilyMasterSC);
            return ldtbl;
        }
        /// <summary>
        /// Has no empty-table check and no exception handling. It returns an empty list when there
        /// are no rows and lets conversion or missing-column errors reach the caller. The list
        /// created on the first line is replaced by the query result.
        /// </summary>
        public static List<Report_SC.ReportFamilyMasterSC> FillReportFamilyMasterSC(DataTable vDataTable)
        {
            List<Report_SC.ReportFamilyMasterSC> lReportFamilyMasterScList = new List<Report_SC.ReportFamilyMasterSC>();
            lReportFamilyMasterScList =
                   (from dr in vDataTable.Rows.Cast<DataRow>()
                    select new Report_SC.ReportFamilyMasterSC()
                    {
                        // Column names here are lower case, unlike the upper-case names used by
                        // the other mappings, and they must still match the columns the DAL
                        // returns.
                        NFIRMNUMBER = ldCDBL.BLLConverter.GetInt32(dr, "nfirmnumber"),
                        CFAMILYCODE = ldCDBL.BLLConverter.GetString(dr, "cfamilycode"),
                        CFAMILYNAME = ldCDBL.BLLConverter.GetString(dr, "cfamilyname"),
                        CBRANCHCODE = ldCDBL.BLLConverter.GetString(dr, "cbranchcode"),
                        CBRANCHNAME = ldCDBL.BLLConverter.GetString(dr, "cbranchname"),
                        CFAMILYADDRESS1 = ldCDBL.BLLConverter.GetString(dr, "cfamilyaddress1"),

                    }).ToList();
            return lReportFamilyMasterScList;
        }
    }
}
