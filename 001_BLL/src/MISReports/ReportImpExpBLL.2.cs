/*
 * Serves three import/export report calls: entries for an import/export selection list, the
 * file-level report data, and a zoom view of import/export runs. Each call builds a
 * ReportImpExpDAL with the user from construction, fetches a DataTable, maps its rows through a
 * private fill method and serializes the list inside a ListContainer with BLLCompressor. The
 * file-level call maps rows in one of two shapes, depending on whether the output type reads
 * "Screen". Every fill method returns null for a zero-row table, so a serialized container can
 * carry a null list.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Authentication;
using DAL.MISReport;
using DAL;
using BLL;

namespace BLL.MISReports
{
    public sealed class ReportImpExpBLL
    {
        #region Public Methods 

        #region Constructor Region


        /// <summary>
        /// User supplied at construction; each of the three calls passes it to a new
        /// ReportImpExpDAL.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public ReportImpExpBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion


        /// <summary>
        /// Get List For Import Export ComboBox.
        /// </summary>
        public ServiceResponse GetListForImportExport(ReportImpExpParam vReportImpExpParam)
        {
            List<ReportListImportExportSC> mReportListImportExportSClst = null;
            DataTable mDataTable = null;
            ListContainer vListContainer = new ListContainer();

            // Selection-list entries come from their own DAL query and are mapped by
            // FillListImpExp before any emptiness check.
            ReportImpExpDAL mReportImpExpDAL = new ReportImpExpDAL(this.CurrUserObj);
            mDataTable = mReportImpExpDAL.GetListForImportExport(vReportImpExpParam);
            mReportListImportExportSClst = FillListImpExp(mDataTable);
            // Rows.Count is read directly on the returned table, so this call depends on the DAL
            // returning a table object rather than null. For zero rows, the container then
            // receives FillListImpExp's null.
            if (mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            vListContainer.Add(mReportListImportExportSClst);
            
            if (vListContainer == null)
            {
                return null;
            }
            else
            {
                return BLLCompressor.Serialize(ref vListContainer);
            }
        }

        /// <summary>
        /// Get Data For ImpExp files.
        /// </summary>
        public ServiceResponse GetDataForImportExport(ReportImpExpParam vReportImpExpParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<ReportImportExportSC> mReportListImportExportSClst = null;
            DataTable mDataTable = null;

            ReportImpExpDAL mReportImpExpDAL = new ReportImpExpDAL(this.CurrUserObj);
            mDataTable = mReportImpExpDAL.GetDataForImportExport(vReportImpExpParam);

            // Here the empty check comes before mapping, the reverse of the order in
            // GetListForImportExport. The same null-or-empty test guards both cases.
            if ((mDataTable == null || mDataTable.Rows.Count == 0))
                DALException.SendMessage("No Data found for this criteria.");
            // The output type is compared through its string form against the exact text "Screen".
            // That value selects fillListScr, which keeps option and file code apart and adds the
            // day column. Any other value selects fillList, which joins the two into one COPTION
            // string.
            if (vReportImpExpParam.REPORTOUTPUTTYPE.ToString() == "Screen")
            mReportListImportExportSClst = fillListScr(mDataTable);
             else
                mReportListImportExportSClst = fillList(mDataTable);
            // Both branches produce a list of ReportImportExportSC, so callers read the same model
            // type for screen and non-screen output; only which fields are filled differs.
            vListContainer.Add(mReportListImportExportSClst);
            mServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Get Zoom Data For ImpExp files.
        /// </summary>
        public ServiceResponse GetDataForImportExportZoom(ReportImpExpParam vReportImpExpParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<ReportImpExpZoomSC> mReportImpExpZoomSClst = null;
            DataTable mDataTable = null;

            ReportImpExpDAL mReportImpExpDAL = new ReportImpExpDAL(this.CurrUserObj);
            // The zoom query returns per-run detail rows, which FillReportIMPEXPZoom reduces to
            // date, user and error log text.
            mDataTable = mReportImpExpDAL.GetDataForImportExportZoom(vReportImpExpParam);

            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            // The check above precedes mapping. A zero-row table still maps to null, and that null
            // is what goes into the container.
            mReportImpExpZoomSClst = FillReportIMPEXPZoom(mDataTable);
            vListContainer.Add(mReportImpExpZoomSClst);

            mServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return mServiceResponse;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// To Fill ReportImportExportSC LIST Using Import export List Stored Procedure.
        /// </summary>
        private List<ReportListImportExportSC> FillListImpExp(DataTable mDataTable)
        {
            // Maps the five columns of each selection-list entry. COPTION and COPTION1 are read
            // separately, and the file code and file type are kept as their own fields. Returns
            // null for zero rows.
            List<ReportListImportExportSC> mReportListImportExportSClst = null;
            if (mDataTable.Rows.Count == 0)
                return null;

            mReportListImportExportSClst = (from dr in mDataTable.Rows.Cast<DataRow>()
                                            select new ReportListImportExportSC()
                                            {

                                                CFILEDESCRIPTION = BLLConverter.GetString(dr, "CFILEDESCRIPTION"),

                                                CFILETYPE = BLLConverter.GetString(dr, "CFILETYPE"),

                                                COPTION = BLLConverter.GetString(dr, "COPTION"),

                                                COPTION1 = BLLConverter.GetString(dr, "COPTION1"),
                                                CFILECODE = BLLConverter.GetString(dr, "CFILECODE")

                                            }).ToList();


            return mReportListImportExportSClst;
        }

        /// <summary>
        /// Screen shape with thirteen fields. NNOOFRECORDS and DIMPEXPDATE use non-nullable
        /// readers, and the two file dates use nullable ones. ImpExpCondition alone is read with
        /// the TryGet variant. Returns null for zero rows.
        /// </summary>
        private List<ReportImportExportSC> fillListScr(DataTable mDataTable)
        {
            List<ReportImportExportSC> mReportListImportExportSClst = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            mReportListImportExportSClst = (from dr in mDataTable.Rows.Cast<DataRow>()
                                            select new ReportImportExportSC()
                                            {
                                                 CFILENAME = BLLConverter.GetString(dr, "CFILENAME"),

                                                COPTION= BLLConverter.GetString(dr, "COPTION"),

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

                                                 ImpExpCondition = BLLConverter.TryGetString(dr, "ImpExpCondition")

                                            }).ToList();
            return mReportListImportExportSClst;
        }

        /// <summary>
        /// Zoom rows carry three fields: the import/export date, the user name and the error log
        /// text. Returns null for zero rows.
        /// </summary>
        private List<ReportImpExpZoomSC> FillReportIMPEXPZoom(DataTable mDataTable)
        {
            List<ReportImpExpZoomSC> mReportIMPEXPRecordsSClst = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            mReportIMPEXPRecordsSClst = (from dr in mDataTable.Rows.Cast<DataRow>()
                                         select new ReportImpExpZoomSC()
                                         {

                                             DIMPEXPDATE = BLLConverter.GetDateTime(dr, "DIMPEXPDATE"),
                                             CUSERNAME = BLLConverter.GetString(dr, "CUSERNAME"),
                                             CERRORLOG = BLLConverter.GetString(dr, "CERRORLOG")
                                         }).ToList();
            return mReportIMPEXPRecordsSClst;

        }

        /// <summary>
        /// Non-screen shape of the same ReportImportExportSC. CFILECODE and CDAY are left unset,
        /// and COPTION carries both the option and the file code. Returns null for zero rows.
        /// </summary>
        private List<ReportImportExportSC> fillList(DataTable mDataTable)
        {
            List<ReportImportExportSC> mReportListImportExportSClst = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            mReportListImportExportSClst = (from dr in mDataTable.Rows.Cast<DataRow>()
                                            select new ReportImportExportSC()
                                            {
                                                CFILENAME = BLLConverter.GetString(dr, "CFILENAME"),

                                                COPTION= BLLConverter.GetString(dr, "COPTION") + " - " + BLLConverter.GetString(dr, "CFILECODE"),

                                                NNOOFRECORDS = BLLConverter.GetInt32(dr, "NNOOFRECORDS"),

                                                DFILEFROM = BLLConverter.GetNullableDateTime(dr, "DFILEFROM"),

                                                DFILEDATE = BLLConverter.GetNullableDateTime(dr, "DFILEDATE"),

                                                CUSERNAME = BLLConverter.GetString(dr, "CUSERNAME"),

                                                CTYPE = BLLConverter.GetString(dr, "CTYPE"),

                                                CSTATUS = BLLConverter.GetString(dr, "CSTATUS"),

                                                DIMPEXPDATE = BLLConverter.GetDateTime(dr, "DIMPEXPDATE"),

                                                CIMPEXPTIME = BLLConverter.GetString(dr, "CIMPEXPTIME"),

                                                ImpExpCondition = BLLConverter.TryGetString(dr, "ImpExpCondition")

                                            }).ToList();
            return mReportListImportExportSClst;
        }

        #endregion


    }
}
