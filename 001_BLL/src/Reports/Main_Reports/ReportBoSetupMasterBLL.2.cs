/*
 * Serves the BO setup master report and its lookups: picking a single client, the list of client
 * statuses, and the report rows themselves. The lookups pass a callback to the DAL that maps the
 * open DbDataReader into a captured local, and the result is serialized once the DAL call returns.
 * The report rows come back as a DataTable and are mapped, flagged for joint holders and sorted by
 * the requested sort order. GetBoSetupDataPrint returns them serialized in a ListContainer, while
 * GetReportData returns them in a dictionary under one key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using BelmeRa.Model;
using BelmeRa.Model.Reports;

namespace BLL.Reports.Main_Reports
{
    public sealed class ReportBoSetupMasterBLL
    {
        #region Datamember
        private BelmeRa.Model.Authentication.UserSC CurrUserObject { get; set; }
        #endregion;

        #region ::constructor::
        /// <summary>
        /// constructor for ReportBoSetupMasterBLL
        /// </summary>
        /// <param name="vCurrUserObject"></param>
        public ReportBoSetupMasterBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObject)
        {
            this.CurrUserObject = vCurrUserObject;
        }
        #endregion

        #region public method
        /// <summary>
        /// method for GetSingleClientList
        /// </summary>
        /// <returns></returns>
        public ServiceResponse GetSingleClientList(RBoSetupMasterSC vRBoSetupMasterSC)
        {
            List<SelectedClientSC> mSelectedClientSC = null;
            DAL.Reports.ReportBoSetupMasterDAL lReportBoSetupMasterDAL = null;

            lReportBoSetupMasterDAL = new DAL.Reports.ReportBoSetupMasterDAL(CurrUserObject);
            // The delegate maps the reader while the DAL still has it open; mSelectedClientSC
            // stays null unless the DAL invokes the callback.
            lReportBoSetupMasterDAL.GetSingleClientList(vRBoSetupMasterSC, delegate(DbDataReader mReader)
            {
                mSelectedClientSC = FillSelectedClientSC(mReader);
            });

            // Both a null result (callback not run, or reader had no rows) and an empty list lead
            // to the "No Data Found" message.
            if (mSelectedClientSC == null || mSelectedClientSC.Count == 0)
                DAL.DALException.SendMessage("No Data Found");

            return BLLCompressor.Serialize<List<SelectedClientSC>>(ref mSelectedClientSC);
        }


        /// <summary>
        /// Returns the status code and description pairs as a serialized list, or null when the
        /// reader had no rows.
        /// </summary>
        public ServiceResponse GetClientStatusList()
        {
            List<ReportBoSetupMasterSC> mClientStatusList = null;
            DAL.Reports.ReportBoSetupMasterDAL lReportBoSetupMasterDAL = null;

            lReportBoSetupMasterDAL = new DAL.Reports.ReportBoSetupMasterDAL(CurrUserObject);
            lReportBoSetupMasterDAL.GetClientStatusList(delegate(DbDataReader mReader)
            {
                mClientStatusList = FillClientStatusList(mReader);
            });

            
            if (mClientStatusList != null)
                return BLLCompressor.Serialize<List<ReportBoSetupMasterSC>>(ref mClientStatusList);
            else
                return null;
        }

        /// <summary>
        /// Print path: the request arrives as a compressed ServiceRequest and is deserialized into
        /// the criteria before the query runs.
        /// </summary>
        public ServiceResponse GetBoSetupDataPrint(ServiceRequest vRBoSetupMasterSC)
        {
            RBoSetupMasterSC RBoSetupMasterSCObj = BLLCompressor.DeSerialize<RBoSetupMasterSC>(vRBoSetupMasterSC);
            List<ReportBoSetupMasterSC> lReportBoSetupMasterList = null;
            DataTable lDataTable = new DataTable();
            ListContainer lLC = new ListContainer();
            DAL.Reports.ReportBoSetupMasterDAL DALObj = new DAL.Reports.ReportBoSetupMasterDAL(CurrUserObject);

            lDataTable = DALObj.GetBoSetup(RBoSetupMasterSCObj);
            // NSORTORDER on the criteria selects both the grouping text and the final row order
            // inside the mapper.
            lReportBoSetupMasterList = FillReportBoSetupMasterSC(lDataTable, RBoSetupMasterSCObj.NSORTORDER);

            if (lDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this Criteria.");
            lLC.AddCollection(new object[] { lReportBoSetupMasterList });
            if (lLC == null)
                return null;
            return BLLCompressor.Serialize<ListContainer>(ref lLC);
        }
        
        /// <summary>
        /// Runs the same BO setup query and mapping as the print path but returns the list raw,
        /// under the key "BOSetupSt", instead of serializing it.
        /// </summary>
        public Dictionary<string, object> GetReportData(RBoSetupMasterSC vRBoSetupMasterSC)
        {
            DataTable lSummaryTable = null;

            DAL.Reports.ReportBoSetupMasterDAL lReportBoSetupMasterDAL = null;
            lReportBoSetupMasterDAL = new DAL.Reports.ReportBoSetupMasterDAL(CurrUserObject);

            lSummaryTable = lReportBoSetupMasterDAL.GetBoSetup(vRBoSetupMasterSC);

            if (lSummaryTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No data found for this criteria.");

            List<ReportBoSetupMasterSC> BOSetupStList = FillReportBoSetupMasterSC(lSummaryTable, vRBoSetupMasterSC.NSORTORDER);
            Dictionary<string, object> lReportGenerationArgsDict = new Dictionary<string, object>();
            lReportGenerationArgsDict.Add("BOSetupSt", BOSetupStList);
            return lReportGenerationArgsDict;
        }
        #endregion

        #region static method
        /// <summary>
        /// Reads each record from the reader as it streams; an empty reader gives null.
        /// </summary>
        public static List<SelectedClientSC> FillSelectedClientSC(DbDataReader vDbDataReader)
        {
            List<SelectedClientSC> lSelectedClientSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            // Casting the reader enumerates it forward once, so it can be consumed only by this
            // call.
            lSelectedClientSC = (from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                                 select new SelectedClientSC
                                 {
                                     cClientBoId = ReaderHelper.GetString(dr, "cClientBoId"),
                                     cClientName = ReaderHelper.GetString(dr, "cClientName"),
                                     cBranchCode = ReaderHelper.GetString(dr, "cBranchCode"),
                                     cFamilyCode = ReaderHelper.GetString(dr, "cFamilyCode"),
                                     nFirmnumber = ReaderHelper.GetInt32(dr, "nfirmnumber")
                                 }).ToList();
            return lSelectedClientSC;

        }


        /// <summary>
        /// Maps status rows to ReportBoSetupMasterSC, setting only CDPSTATUS and
        /// CDPSTATUSDESCRIPTION.
        /// </summary>
        public static List<ReportBoSetupMasterSC> FillClientStatusList(DbDataReader vDbDataReader)
        {
            List<ReportBoSetupMasterSC> lClientStatusList = null; ;
            if (!vDbDataReader.HasRows)
                return null;

            lClientStatusList = (from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                                 select new ReportBoSetupMasterSC
                                 {
                                     CDPSTATUS = ReaderHelper.GetString(dr, "cdpstatus"),
                                     CDPSTATUSDESCRIPTION = ReaderHelper.GetString(dr, "cdpstatusdescription"),
                                 }).ToList();
            return lClientStatusList;


        }

        /// <summary>
        /// Maps BO setup rows, sets the joint-holder flag and sorts by vsortorder: 0 = branch then
        /// name, 1 = branch then BO id, 2 = opening date then name, 3 = opening date then BO id.
        /// Any other value leaves rows in query order.
        /// </summary>
        public static List<ReportBoSetupMasterSC> FillReportBoSetupMasterSC(DataTable vDataTable, int vsortorder)
        {
            List<ReportBoSetupMasterSC> lReportBoSetupMasterSCList = new List<ReportBoSetupMasterSC>();
            if (vDataTable.Rows.Count == 0)
                return null;

            lReportBoSetupMasterSCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                          select new ReportBoSetupMasterSC
                                          {
                                                  // INDEX comes from BLLHelper.ApplyIndex on the BO
                                                  // id, and CCLIENTCODE holds the same BO id value.
                                                  INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CClientBOID")),
                                              SPECIALINDEXFORSORT = SetSpecialIndex(vsortorder, BLLConverter.GetString(dr, "CClientBOID"), BLLConverter.GetString(dr, "CBranchName"), BLLConverter.GetString(dr, "CClientName"), BLLConverter.GetDateTime(dr, "DACCOUNTOPENINGDATE")),
                                              CCLIENTCODE = BLLConverter.GetString(dr, "CClientBOID"),
                                              CCLIENTNAME = BLLConverter.GetString(dr, "CClientName"),
                                              CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                                              DACCOUNTOPENINGDATE = BLLConverter.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                                              DACCOUNTCLOSINGDATE = BLLConverter.GetNullableDateTime(dr, "DACCOUNTCLOSINGDATE"),
                                              CSHFIRSTNAME = BLLConverter.GetString(dr, "CSHFIRSTNAME"),
                                              CCLIENTSTATUS = BLLConverter.GetString(dr, "cclientstatus"),
                                              CBRANCHNAME = BLLConverter.GetString(dr, "CBranchName"),
                                              CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "cdpstatusdescription"),
                                              CDPSTATUS = BLLConverter.GetString(dr, "cdpstatus"),
                                              cmajordate = BLLConverter.GetString(dr, "cmajordate"),
                                              ddateofbirth = BLLConverter.GetNullableDateTime(dr, "ddateofbirth"),
                                              CGroupName = (vsortorder == 0 || vsortorder == 1) ? BLLConverter.GetString(dr, "CBranchName") : BLLConverter.GetDateTime(dr, "DACCOUNTOPENINGDATE").ToString("dd/MM/yyyy"),
                                              CBRANCHCODE = BLLConverter.GetString(dr, "cbranchcode"),
                                              CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                              CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                                              CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                              CTELEPHONENO = BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"),
                                              CADDRESS = BLLConverter.GetString(dr, "caddr"),
                                              CPINCODE = BLLConverter.GetString(dr, "cpin"),
                                              CMOBILENO = BLLConverter.GetString(dr, "cmob"),
                                              CFATHERHUSBANDNAME = BLLConverter.GetString(dr, "cfathernm"),
                                          }).ToList();
            // CJOINTHOLDER is "Y" when CSHFIRSTNAME is null, empty or whitespace, and "N"
            // otherwise.
            foreach (ReportBoSetupMasterSC Obj in lReportBoSetupMasterSCList)
            {
                if (string.IsNullOrWhiteSpace(Obj.CSHFIRSTNAME))
                    Obj.CJOINTHOLDER = "Y";
                else
                    Obj.CJOINTHOLDER = "N";
            }
            if (vsortorder == 0)
                lReportBoSetupMasterSCList = lReportBoSetupMasterSCList.OrderBy(x => x.CBRANCHNAME).ThenBy(x => x.CCLIENTNAME).ToList();
            if (vsortorder == 1)
                lReportBoSetupMasterSCList = lReportBoSetupMasterSCList.OrderBy(x => x.CBRANCHNAME).ThenBy(x => x.CCLIENTCODE).ToList();
            // Sorting on .Date drops the time part, so accounts opened on the same day are ordered
            // by the second key.
            if (vsortorder == 2)
                lReportBoSetupMasterSCList = lReportBoSetupMasterSCList.OrderBy(x => x.DACCOUNTOPENINGDATE.Date).ThenBy(x => x.CCLIENTNAME).ToList();
            if (vsortorder == 3)
                lReportBoSetupMasterSCList = lReportBoSetupMasterSCList.OrderBy(x => x.DACCOUNTOPENINGDATE.Date).ThenBy(x => x.CCLIENTCODE).ToList();
            return lReportBoSetupMasterSCList;

        }

        private static string OldName = string.Empty;

        /// <summary>
        /// Joins the fields for the sort order into one string: for example, order 0 with branch
        /// "B1" and client "ABC" gives "B1ABC", and order 1 joins the branch name with the BO id
        /// instead.
        /// </summary>
        public static string SetSpecialIndex(int vsortorder, string cclientboid, string cbranchname, string cclientname, DateTime dopeningdate)
        {
            string lIndex = string.Empty;
            switch (vsortorder)
            {
                case 0:
                    lIndex = cbranchname + cclientname;
                    break;
                case 1:
                    lIndex = cbranchname + cclientboid;
                    break;
                case 2:
                    // DateTime.ToString() with no format uses the current culture, so the date
                    // part of the key depends on the culture settings.
                    lIndex = dopeningdate.ToString() + cclientname;
                    break;
                case 3:
                    lIndex = dopeningdate.ToString() + cclientboid;
                    break;
                // Any sort order outside 0 to 3 gets the same branch-plus-name key as order 0.
                default:
                    lIndex = cbranchname + cclientname;
                    break;
            }
            return lIndex;
        }

        #endregion
    }
}
