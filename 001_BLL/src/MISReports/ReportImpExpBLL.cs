/*
 * Produces the two import/export reports: the list of file types that can be reported on, and the
 * detailed log of file imports and exports. Each public method asks ReportImpExpDAL for a
 * DataTable and maps its rows into report objects. It puts the resulting list into a ListContainer
 * and returns it compressed by BLLCompressor. The detail report is mapped one of two ways, chosen
 * by the output type on the parameter object: one shape for on-screen display and one for other
 * outputs.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL;
using DAL.AccountsManagement;
using DAL.ClientManagement;
using DAL.MISReport;
using DAL.SecurityManagement;
using Model;
using Model.Authentication;
using Model.Exceptions;
using Model.Master;
using Model.PaginateParams;
using Model.Reports;
using Gen = General;
using Model.MISReports;

namespace BLL.MISReports
{
    /// <summary>
    /// Holds only the caller's user object and hands it to every ReportImpExpDAL it creates. Each
    /// call builds its own DAL, container and response, so no state carries from one call to the
    /// next.
    /// </summary>
    public sealed class ReportImpExpBLL
    {
        
        #region Properties

        private UserSC CurrUserObj { get; set; }

        #endregion

        public ReportImpExpBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
         
        }

        /// <summary>
        /// Returns the list of file descriptions, types, options and codes that the import/export
        /// report can be run for, as a one-entry compressed container.
        /// </summary>
        public ServiceResponse GetListForImportExport(ReportImpExpParam vReportImpExpParam)
        {
            List<ReportListImportExportSC> Import = null;
            DataTable dt = null;
            ListContainer lst = new ListContainer();
            ReportImpExpDAL vEmployeeMasterDAL = new ReportImpExpDAL(CurrUserObj);
            dt = vEmployeeMasterDAL.GetListForImportExport(vReportImpExpParam);         
            
            // Rows are mapped before the empty check, so when the table has no rows FillListImpExp
            // gives back null and that null is still added to the container.
            Import = FillListImpExp(dt);
                if (dt.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");  
            
            lst.Add(Import);
            if (lst == null)
            {
                return null;
            }

            return BLLCompressor.Serialize(ref lst);  
            }

        public ServiceResponse GetDataForImportExport(ReportImpExpParam vReportImpExpParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer lst = new ListContainer();
            List<ReportImportExportSC> mReportImportExportSC = null;
            DataTable mDataTable = null;
            ReportImpExpDAL vReportImpExpDAL = new ReportImpExpDAL(CurrUserObj);
            mDataTable = vReportImpExpDAL.GetDataForImportExport(vReportImpExpParam);
         
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
            // The output type is compared through its string form, so only the exact text "Screen"
            // picks the screen mapping. Any other value uses fillList, which merges option and
            // code into one column and leaves CDAY unset.
            if (((ReportBaseSC)vReportImpExpParam).REPORTOUTPUTTYPE.ToString() == "Screen")
                mReportImportExportSC = fillListScr(mDataTable);
            else
                mReportImportExportSC = fillList(mDataTable);           
                // The container always gets exactly one entry. For a table with no rows that entry
                // is the null returned by the fill methods.
                lst.Add(mReportImportExportSC);
         
            mServiceResponse = BLLCompressor.Serialize(ref lst);
            return mServiceResponse;
        }

        /// <summary>
        /// Maps each row of the file-type list to one ReportListImportExportSC, keeping row order.
        /// A table with no rows gives null, not an empty list, so callers get null for "nothing
        /// found".
        /// </summary>
        private List<ReportListImportExportSC> FillListImpExp(DataTable mDataTable)
        {
            List<ReportListImportExportSC> ReportListImportExportSC = null;

            if (mDataTable.Rows.Count == 0) return null;
            ReportListImportExportSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                    select new ReportListImportExportSC
                                    {
                                        CFILEDESCRIPTION = BLLConverter.GetString(dr, "CFILEDESCRIPTION"),
                                        CFILETYPE = BLLConverter.GetString(dr, "CFILETYPE"),
                                        COPTION = BLLConverter.GetString(dr, "COPTION"),
                                        COPTION1 = BLLConverter.GetString(dr, "COPTION1"),
                                        CFILECODE = BLLConverter.GetString(dr, "CFILECODE"),
                                    }).ToList();

            return ReportListImportExportSC;
        }

        /// <summary>
        /// Screen mapping of the import/export log. COPTION and CFILECODE stay separate columns and
        /// CDAY is included, so the display can show them on their own. An empty table gives null.
        /// </summary>
        private List<ReportImportExportSC> fillListScr(DataTable mDataTable)
        {
            List<ReportImportExportSC> ReportMakerCheckerDetail = null;

            if (mDataTable.Rows.Count == 0) return null;
            ReportMakerCheckerDetail = (from dr in mDataTable.Rows.Cast<DataRow>()
                                        select new ReportImportExportSC
                                        {

                                            CFILENAME = BLLConverter.GetString(dr, "CFILENAME"),
                                            COPTION = BLLConverter.GetString(dr, "COPTION"),
                                            CFILECODE = BLLConverter.GetString(dr, "CFILECODE"),
                                            NNOOFRECORDS = BLLConverter.GetInt32(dr, "NNOOFRECORDS"),
                                            DFILEFROM = BLLConverter.GetNullableDateTime(dr, "DFILEFROM"),
                                            DFILEDATE = BLLConverter.GetNullableDateTime(dr, "DFILEDATE"),
                                            CUSERNAME = BLLConverter.GetString(dr, "CUSERNAME"),
                                            CTYPE = BLLConverter.GetString(dr, "CTYPE"),
                                            CSTATUS = BLLConverter.GetString(dr, "CSTATUS"),
                                            DIMPEXPDATE = BLLConverter.GetDateTime(dr, "DIMPEXPDATE"),
                                            CDAY = BLLConverter.GetString(dr, "CDAY"),
                                            CIMPEXPTIME = BLLConverter.GetString(dr, "CIMPEXPTIME"),
                                            ImpExpCondition = BLLConverter.TryGetString(dr, "ImpExpCondition"),
                                        }).ToList();

            return ReportMakerCheckerDetail;
        }

        /// <summary>
        /// Mapping used for every output type except "Screen". It differs from fillListScr in three
        /// ways: it folds the file code into COPTION, it sets no separate CFILECODE, and it omits
        /// CDAY. An empty table gives null.
        /// </summary>
        private List<ReportImportExportSC> fillList(DataTable mDataTable)
        {
            List<ReportImportExportSC> Imp = null;

            if (mDataTable.Rows.Count == 0) return null;
            Imp = (from dr in mDataTable.Rows.Cast<DataRow>()
                   select new ReportImportExportSC
                   {
                       CFILENAME = BLLConverter.GetString(dr, "CFILENAME"),
                       COPTION = BLLConverter.GetString(dr, "COPTION") + " - " + BLLConverter.GetString(dr, "CFILECODE"),
                       NNOOFRECORDS = BLLConverter.GetInt32(dr, "NNOOFRECORDS"),
                       DFILEFROM = BLLConverter.GetNullableDateTime(dr, "DFILEFROM"),
                       DFILEDATE = BLLConverter.GetNullableDateTime(dr, "DFILEDATE"),
                       CUSERNAME = BLLConverter.GetString(dr, "CUSERNAME"),
                       CTYPE = BLLConverter.GetString(dr, "CTYPE"),
                       CSTATUS = BLLConverter.GetString(dr, "CSTATUS"),
                       DIMPEXPDATE = BLLConverter.GetDateTime(dr, "DIMPEXPDATE"),
                       CIMPEXPTIME = BLLConverter.GetString(dr, "CIMPEXPTIME"),
                       ImpExpCondition = BLLConverter.TryGetString(dr, "ImpExpCondition"),
                   }).ToList();

            return Imp;
        }

    }
    
}
