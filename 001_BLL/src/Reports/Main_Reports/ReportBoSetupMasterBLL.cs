/*
 * Builds the account holder setup report and the client lookup lists that feed its selection
 * screen. Each public method creates a ReportBoSetupMasterDAL for the current user and gets rows
 * back in one of two ways: through a reader callback, which the Fill*SC methods map to records, or
 * as a DataTable. FillReportBoSetupMasterSC takes that table and maps it, sets the joint holder
 * flag on each record, and orders the list by the requested sort order. GetBoSetupDataPrint and
 * GetReportData share that mapping and differ only in how they package the result: a compressed
 * ListContainer or a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data.SqlClient;
using CYNENIA.BLLBase;
using DAL.Reports;
using CYNENIA.Controls;
using CYNENIA.ErrorHandling;
using CYNENIA.BLLConverter;
using BLL.Reports;
using DAL.DALBase;
using Model.Reports;
using DAL.Reports.Main_Reports;
using DAL;

namespace BLL.Reports.Main_Reports
{
    /// <summary>
    /// Each instance keeps only the user object passed to its constructor and hands it to every DAL
    /// object it creates, so one instance serves one user's calls.
    /// </summary>
    public sealed class ReportBoSetupMasterBLL
    {
        #region "Property"

        private Model.Authentication.UserSC CurrUserObject { get; set; }

        #endregion

        #region "Constructor"

        public ReportBoSetupMasterBLL(Model.Authentication.UserSC vCurrUserObject)
        {
            CurrUserObject = vCurrUserObject;
        }

        #endregion

        #region "Method"

        /// <summary>
        /// The DAL reads the rows and passes its reader to the callback, which fills the list. The
        /// list is then serialized after the DAL call returns, so if the DAL never invokes the
        /// callback the list stays null.
        /// </summary>
        public Model.ServiceResponse GetSingleClientList(Model.Reports.RBoSetupMasterSC vRBoSetupMasterSC)
        {
            DAL.Reports.ReportBoSetupMasterDAL objReportBoSetupMasterDAL; 

            List<Model.Reports.SelectedClientSC> mSelectedClientSC = null;
            BorrowReader CallBackBorrowReaderDelegate;

            objReportBoSetupMasterDAL = null;
            // The anonymous delegate writes into the captured local, because a BorrowReader
            // callback returns nothing and can hand data back only through variables it closes
            // over.
            CallBackBorrowReaderDelegate = delegate(DbDataReader mReader)
            {
                mSelectedClientSC = FillSelectedClientSC(mReader);
            };

            objReportBoSetupMasterDAL = new DAL.Reports.ReportBoSetupMasterDAL(CurrUserObject);
            objReportBoSetupMasterDAL.GetSingleClientList(vRBoSetupMasterSC, CallBackBorrowReaderDelegate);

            // An empty list is treated the same as null here. FillSelectedClientSC returns null
            // rather than an empty list when the reader has no rows.
            if (mSelectedClientSC == null || mSelectedClientSC.Count == 0)
                DAL.DALException.SendMessage("No Data Found");

            return BLLCompressor.Serialize<List<Model.Reports.SelectedClientSC>>(ref mSelectedClientSC);
        }

        public Model.ServiceResponse GetClientStatusList()
        {
            DAL.Reports.ReportBoSetupMasterDAL objReportBoSetupMasterDAL;
            List<Model.Reports.ReportBoSetupMasterSC> mClientStatusList = null;
            BorrowReader CallBackBorrowReaderDelegate;

            objReportBoSetupMasterDAL = null;
            CallBackBorrowReaderDelegate = delegate(DbDataReader mReader)
            {
                mClientStatusList = FillClientStatusList(mReader);
            };

            objReportBoSetupMasterDAL = new DAL.Reports.ReportBoSetupMasterDAL(CurrUserObject);
            objReportBoSetupMasterDAL.GetClientStatusList(CallBackBorrowReaderDelegate);

            // Unlike GetSingleClientList, an empty result sends no message and returns a null
            // response instead of serializing anything.
            if (mClientStatusList != null)
                return BLLCompressor.Serialize<List<Model.Reports.ReportBoSetupMasterSC>>(ref mClientStatusList);
            else
                return null;
        }

        public Model.ServiceResponse GetBoSetupDataPrint(Model.ServiceRequest vRBoSetupMasterSC)
        {
            // The request arrives compressed and is unpacked into the report criteria, whose
            // NSORTORDER decides both the row order and the grouping used below.
            Model.Reports.RBoSetupMasterSC objRBoSetupMasterSC = BLLCompressor.DeSerialize<Model.Reports.RBoSetupMasterSC>(vRBoSetupMasterSC);

            List<Model.Reports.ReportBoSetupMasterSC> mReportBoSetupMasterSC = null;
            System.Data.DataTable dt = new System.Data.DataTable();
            Model.ListContainer container = new Model.ListContainer();
            DAL.Reports.ReportBoSetupMasterDAL objReportBoSetupMasterDAL = new DAL.Reports.ReportBoSetupMasterDAL(CurrUserObject);
            dt = objReportBoSetupMasterDAL.GetBoSetup(objRBoSetupMasterSC);

            // Mapping runs before the row count check, and for an empty table
            // FillReportBoSetupMasterSC returns null. That null is what goes into the container
            // when no rows are found.
            mReportBoSetupMasterSC = FillReportBoSetupMasterSC(dt, objRBoSetupMasterSC.NSORTORDER);

            if (dt.Rows.Count == 0)
            { DAL.DALException.SendMessage("No Data found for this Criteria."); }              
                        

            // The list is wrapped as the single element of an object array, so the receiver reads
            // the records from the container's first collection.
            container.AddCollection(new object[] { mReportBoSetupMasterSC });

            if (container == null)
                return null;
            else
                return BLLCompressor.Serialize(ref container);
        }

        public Dictionary<string, object> GetReportData(Model.Reports.RBoSetupMasterSC vRBoSetupMasterSC)
        {
            System.Data.DataTable dt =null; 
            DAL.Reports.ReportBoSetupMasterDAL objReportBoSetupMasterDAL=null; 
            objReportBoSetupMasterDAL = new DAL.Reports.ReportBoSetupMasterDAL(CurrUserObject);
            dt = objReportBoSetupMasterDAL.GetBoSetup(vRBoSetupMasterSC);

            if (dt.Rows.Count == 0)
            { DAL.DALException.SendMessage("No data found for this criteria."); }



            List<ReportBoSetupMasterSC> objReportBoSetupMasterSC = FillReportBoSetupMasterSC(dt, vRBoSetupMasterSC.NSORTORDER);

            Dictionary<string, object> returnFields = new Dictionary<string, object>();
            // This path returns the mapped list uncompressed under the fixed key "BOSetupSt".
            // Whoever reads the dictionary must use that exact key.
            returnFields.Add("BOSetupSt", objReportBoSetupMasterSC);
            return returnFields;
        }

        //***** For Bo Setup
        public static List<Model.Reports.SelectedClientSC> FillSelectedClientSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<Model.Reports.SelectedClientSC> lstSelectedClientSC = null;
            // A reader with no rows yields null, not an empty list. GetSingleClientList relies on
            // this when it checks for missing data.
            if (!vDbDataReader.HasRows)
                return null;

            lstSelectedClientSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new Model.Reports.SelectedClientSC
                                    {
                                        cClientBoId = dr.GetString("cClientBoId"),
                                        cClientName = dr.GetString("cClientName"),
                                        cBranchCode = dr.GetString("cBranchCode"),
                                        cFamilyCode = dr.GetString("cFamilyCode"),
                                        nFirmnumber = dr.GetInt32("nfirmnumber")
                                        
                                    }).ToList();

            return lstSelectedClientSC;
        
        }

        /// <summary>
        /// Maps each status row to a record that has only the status code and its description set.
        /// An empty reader gives null.
        /// </summary>
        public static List<Model.Reports.ReportBoSetupMasterSC> FillClientStatusList(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<Model.Reports.ReportBoSetupMasterSC> lstClientStatus = null;
            if (!vDbDataReader.HasRows)
                return null;

            lstClientStatus = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new Model.Reports.ReportBoSetupMasterSC
            {
                CDPSTATUS = dr.GetString("cdpstatus"),
                CDPSTATUSDESCRIPTION = dr.GetString("cdpstatusdescription")
            }).ToList();

            return lstClientStatus;
        }

        static long result = 0;
        static string OldName = string.Empty;
        /// <summary>
        /// The static fields above this method are never read or written by any code in this class.
        /// </summary>
        public static List<Model.Reports.ReportBoSetupMasterSC> FillReportBoSetupMasterSC(System.Data.DataTable vDataTable, int vsortorder)
        {
                List<Model.Reports.ReportBoSetupMasterSC> lstReportBoSetupMasterSC;
                lstReportBoSetupMasterSC = new List<ReportBoSetupMasterSC>();

            // An empty table returns null before any mapping, flagging or sorting runs.
            if (vDataTable.Rows.Count == 0)
                return null;

            // SPECIALINDEXFORSORT and CGroupName both depend on the sort order. For orders 0 and
            // 1, CGroupName is the branch name. For every other value it is the opening date
            // formatted as dd/MM/yyyy, so a sort order of 7 groups by date even though no ordering
            // below applies to it.
            lstReportBoSetupMasterSC = vDataTable.Rows.Cast<System.Data.DataRow>().Select(dr => new Model.Reports.ReportBoSetupMasterSC
                                 {
                                     INDEX = BLLHelper.ApplyIndex(dr.GetString("CClientBOID")),
                                     SPECIALINDEXFORSORT = SetSpecialIndex(vsortorder, dr.GetString("CClientBOID"), dr.GetString("CBranchName"), dr.GetString("CClientName"), dr.GetDateTime("DACCOUNTOPENINGDATE")),
                                     CCLIENTCODE = dr.GetString("CClientBOID"),
                                     CCLIENTNAME = dr.GetString("CClientName"),
                                     CITPANNUMBER = dr.GetString("CITPANNUMBER"),
                                     DACCOUNTOPENINGDATE = dr.GetDateTime("DACCOUNTOPENINGDATE"),
                                     DACCOUNTCLOSINGDATE = dr.GetNullableDateTime("DACCOUNTCLOSINGDATE"),
                                     CSHFIRSTNAME = dr.GetString("CSHFIRSTNAME"),
                                     CCLIENTSTATUS = dr.GetString("cclientstatus"),
                                     CBRANCHNAME = dr.GetString("CBranchName"),
                                     CDPSTATUSDESCRIPTION = dr.GetString("cdpstatusdescription"),
                                     CDPSTATUS = dr.GetString("cdpstatus"),
                                     cmajordate = dr.GetString("cmajordate"),
                                     ddateofbirth = dr.GetNullableDateTime("ddateofbirth"),
                                     CGroupName = (vsortorder == 0 || vsortorder == 1) ? dr.GetString("CBranchName") :
                                            dr.GetDateTime("DACCOUNTOPENINGDATE").ToString("dd/MM/yyyy"),
                                     CBRANCHCODE = dr.GetString("cbranchcode"),
                                     CFAMILYCODE = dr.GetString("CFAMILYCODE"),
                                     CGROUPCODE = dr.GetString("CGROUPCODE"),
                                     CLDCLIENTCODE = dr.GetString("CLDCLIENTCODE"),
                                     CTELEPHONENO = dr.GetString("CCLIENTTELEPHONENO"),
                                     CADDRESS = dr.GetString("caddr"),
                                     CPINCODE = dr.GetString("cpin"),
                                     CMOBILENO = dr.GetString("cmob"),
                                     CFATHERHUSBANDNAME = dr.GetString("cfathernm")
                                 }).ToList();

            foreach (Model.Reports.ReportBoSetupMasterSC dr1 in lstReportBoSetupMasterSC)
            { 

                // The flag is "Y" when the first holder name is null, empty or only whitespace,
                // and "N" when it has any visible text.
                if (string.IsNullOrWhiteSpace(dr1.CSHFIRSTNAME))
                    dr1.CJOINTHOLDER = "Y";
                else
                    dr1.CJOINTHOLDER = "N";
            }

            // Only sort orders 0 to 3 reorder the list. Orders 0 and 1 sort by branch and orders 2
            // and 3 by the opening date's date part, then by client name (even orders) or client
            // BO id (odd orders). Any other value leaves the rows in the order the table returned
            // them.
            if (vsortorder == 0)
            {
                lstReportBoSetupMasterSC = lstReportBoSetupMasterSC.OrderBy(x => x.CBRANCHNAME).
                                            ThenBy(x => x.CCLIENTNAME).ToList();
            }

            if (vsortorder == 1)
            {
                lstReportBoSetupMasterSC = lstReportBoSetupMasterSC.OrderBy(x => x.CBRANCHNAME).
                                            ThenBy(x => x.CCLIENTCODE).ToList();
            }

            if (vsortorder == 2)
            {
                lstReportBoSetupMasterSC = lstReportBoSetupMasterSC.OrderBy(x => x.DACCOUNTOPENINGDATE.Date).
                                            ThenBy(x => x.CCLIENTNAME).ToList();
            }

            if (vsortorder == 3)
            {
                lstReportBoSetupMasterSC = lstReportBoSetupMasterSC.OrderBy(x => x.DACCOUNTOPENINGDATE.Date).
                                            ThenBy(x => x.CCLIENTCODE).ToList();
            }

            return lstReportBoSetupMasterSC;
        }

        public static string SetSpecialIndex(int vsortorder, string cclientboid, string cbranchname, string cclientname, DateTime dopeningdate)
        {
            
            string lspecialindex = string.Empty;
            // Builds a single string key by joining the sort field values with no separator. For
            // sort order 1, branch "B1" and BO id "123" give "B1123". Any value outside 0 to 3
            // falls back to the same pair as order 0.
            switch (vsortorder)
            {
                case 0:
                    lspecialindex = cbranchname + cclientname;
                    break;
                case 1:
                    lspecialindex = cbranchname + cclientboid;
                    break;
                case 2:
                    // Adding a DateTime to a string uses the DateTime's default ToString, which
                    // follows the current culture. The date part of this key therefore reads
                    // differently from the dd/MM/yyyy group name.
                    lspecialindex = dopeningdate + cclientname;
                    break;
                case 3:
                    lspecialindex = dopeningdate + cclientboid;
                    break;
                default:
                    lspecialindex = cbranchname + cclientname;
                    break;
            }
            return lspecialindex;
        }

        #endregion


    }
}
