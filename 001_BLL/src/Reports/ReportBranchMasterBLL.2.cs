/*
 * Serves the branch master report in two forms. GetBranchData returns the DAL's DataTable
 * unchanged. GetBranchMasterDataPrint deserializes the parameters from a ServiceRequest with
 * BLLCompressor, loads the same data, maps each row to a ReportBranchMasterSC and returns the list
 * compressed inside a ListContainer. The static mapping method uses no instance state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ldCDBL = BLL;
using Reports_DAL = DAL.Reports;
using Reports_SC = BelmeRa.Model.Reports;
using User_SC = BelmeRa.Model.Authentication.UserSC;

namespace BLL.Reports
{
    public sealed class ReportBranchMasterBLL
    {
        /// <summary>
        /// Handed to each DAL object created by the methods below, so the queries run for this
        /// user.
        /// </summary>
        private User_SC CurrUserObj { get; set; }

        public ReportBranchMasterBLL(User_SC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public DataTable GetBranchData(Reports_SC.RBranchMasterSC vRBranchMasterSC)
        {
            DataTable ldtbl = null;
            Reports_DAL.ReportBranchMasterDAL ldalreportBranchMaster = null;
            ldalreportBranchMaster = new Reports_DAL.ReportBranchMasterDAL(CurrUserObj);
            ldtbl = ldalreportBranchMaster.GetBranchData(vRBranchMasterSC);
            return ldtbl;
        }
        /// <summary>
        /// The rows are mapped before the empty check runs. An empty table yields an empty list,
        /// which is still added to the container after the "No Data found" message.
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetBranchMasterDataPrint(BelmeRa.Model.ServiceRequest vServiceRequest)
        {
            Reports_SC.RBranchMasterSC lBranchMasterSC = BLLCompressor.DeSerialize<Reports_SC.RBranchMasterSC>(vServiceRequest);
            List<Reports_SC.ReportBranchMasterSC> lReportBranchMasterSC = null;
            DataTable ldtbl = new DataTable();
            BelmeRa.Model.ListContainer lServiceReponseListContainer = new BelmeRa.Model.ListContainer();
            Reports_DAL.ReportBranchMasterDAL ldalreportBranchMaster = new Reports_DAL.ReportBranchMasterDAL(CurrUserObj);

            ldtbl = ldalreportBranchMaster.GetBranchData(lBranchMasterSC);
            lReportBranchMasterSC = FillReportBranchMasterSC(ldtbl);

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
        /// Static, and builds each object only from the row's own columns.
        /// </summary>
        public static List<Reports_SC.ReportBranchMasterSC> FillReportBranchMasterSC(DataTable vDataTable)
        {
            List<Reports_SC.ReportBranchMasterSC> lReportBranchMasterScList = new List<Reports_SC.ReportBranchMasterSC>();

            // Any exception during mapping, such as a missing column or a failed conversion, is
            // swallowed. The assignment happens only after ToList completes, so in that case the
            // caller gets the empty list created above rather than partial rows.
            try
            {
                lReportBranchMasterScList =
                    (from dr in vDataTable.Rows.Cast<DataRow>()
                     select new Reports_SC.ReportBranchMasterSC()
                     {
                         NFIRMNUMBER = ldCDBL.BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                         CBRANCHADDRESS1 = ldCDBL.BLLConverter.GetString(dr, "CBRANCHADDRESS1"),
                         CBRANCHCODE = ldCDBL.BLLConverter.GetString(dr, "CBRANCHCODE"),
                         CBRANCHNAME = ldCDBL.BLLConverter.GetString(dr, "CBRANCHNAME"),
                     }).ToList();
            }
            catch (Exception)
            { }
            return lReportBranchMasterScList;
        }
    }
}
