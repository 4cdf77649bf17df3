/*
 * Produces the demat slip reconciliation report in summary or detail form. GetDematSlipSummary
 * picks one of two ReportDematSlipSummaryDAL queries by window type and maps the rows through the
 * matching Fill method. It places the resulting list in the first slot of a ListContainer, then
 * chooses how to serialize it from the requested output type.
 */
using BelmeRa.Model;
using System.Data;
using DAL.Reports.Main_Reports.DematSlipReconciliation;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Reports.Main_Reports.ClientDet;
using System.Collections.Generic;
using System.Linq;


namespace BLL.Reports.Main_Reports.ClientDet
{
    public sealed class DematSlipReconciliationBLL
    {
        public DematSlipReconciliationBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Any window type other than SummaryReport takes the detail path. Only the summary query
        /// receives the instruction mode and the pending-quantity flag, and only the detail query
        /// receives the market date. Firm number, date range, branch code and file type go to both.
        /// </summary>
        public ServiceResponse GetDematSlipSummary(DematSlipReconciliationParam vDematSlipReconciliationParam, WindowType vWindowType)
        {
            DataTable TblData = null;
            ListContainer ReportObj = new ListContainer();
            if (vWindowType == WindowType.SummaryReport)
            {
                ReportDematSlipSummaryDAL ReportDematSlipSummaryDAL = new ReportDematSlipSummaryDAL(CurrUserObj);
                TblData = ReportDematSlipSummaryDAL.GetDataForDematReconSummary(vDematSlipReconciliationParam.NFIRMNUMBER, vDematSlipReconciliationParam.DFROMDATE, vDematSlipReconciliationParam.DTODATE, vDematSlipReconciliationParam.CBRANCHCODE, vDematSlipReconciliationParam.NFILETYPE, vDematSlipReconciliationParam.NInstMode, vDematSlipReconciliationParam.chkPendingQty);
                // An empty result is reported through DALException.SendMessage before any mapping.
                if (TblData.Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data Found");
                List<DematSlipReconciliationSummarySC> MainReportObj = FillListDematSlipReconciliationSummarySC(TblData);
                ReportObj.Add(MainReportObj);
            }
            else
            {
                ReportDematSlipSummaryDAL ReportDematSlipSummaryDAL = new ReportDematSlipSummaryDAL(CurrUserObj);
                TblData = ReportDematSlipSummaryDAL.GetDataForDematReconDetails(vDematSlipReconciliationParam.NFIRMNUMBER, vDematSlipReconciliationParam.DFROMDATE, vDematSlipReconciliationParam.DTODATE, vDematSlipReconciliationParam.DMARKETDATE, vDematSlipReconciliationParam.CBRANCHCODE, vDematSlipReconciliationParam.NFILETYPE);
                if (TblData.Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data Found");
                List<DematSlipReconciliationDetailSC> MainReportObj = FillListDematSlipReconciliationDetailSC(TblData);
                ReportObj.Add(MainReportObj);
            }
            // Excel and Text outputs are returned uncompressed as a SerializationHelper stream in
            // DataStream; every other output type goes through BLLCompressor.
            if (vDematSlipReconciliationParam.REPORTOUTPUTTYPE == ReportOutputType.Excel || vDematSlipReconciliationParam.REPORTOUTPUTTYPE == ReportOutputType.Text)
            {
                ServiceResponse vServiceResponse = new ServiceResponse
                {
                    DataStream = SerializationHelper.Serialize(ReportObj)
                };
                return vServiceResponse;
            }
            else
                return BLLCompressor.Serialize(ref ReportObj);
        }

        #region All Fill And Formatting Methods
        /// <summary>
        /// The list allocated first is replaced by the projection result. An empty table yields
        /// null, although GetDematSlipSummary checks the row count before calling.
        /// </summary>
        private List<DematSlipReconciliationSummarySC> FillListDematSlipReconciliationSummarySC(DataTable mDataTable)
        {
            List<DematSlipReconciliationSummarySC> DataList = new List<DematSlipReconciliationSummarySC>();
            if (mDataTable.Rows.Count == 0) return null;
            DataList = (from DataRow dr in mDataTable.Rows
                        select new DematSlipReconciliationSummarySC()
                        {

                            // DRECONCILEDON and NSUBCONT use the nullable converters, so missing
                            // values stay null in the model; the other columns use the plain
                            // converters.
                            CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                            CENTRYDESC = BLLConverter.GetString(dr, "CENTRYDESC"),
                            CFILEDESC = BLLConverter.GetString(dr, "CFILEDESC"),
                            CRECONCILEDBY = BLLConverter.GetString(dr, "CRECONCILEDBY"),
                            DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                            DEXECUTIONDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                            DRECONCILEDON = BLLConverter.GetNullableDateTime(dr, "DRECONCILEDON"),
                            NDPID = BLLConverter.GetInt64(dr, "NDPID"),
                            NENTRYMETHOD = BLLConverter.GetInt32(dr, "NENTRYMETHOD"),
                            NMAINCONT = BLLConverter.GetInt32(dr, "NMAINCONT"),
                            NPENDQTY = BLLConverter.GetInt32(dr, "NPENDQTY"),
                            NSUBCONT = BLLConverter.GetNullableInt32(dr, "NSUBCONT"),
    

                        }).ToList();
            return DataList;

        }
        /// <summary>
        /// Follows the same pattern as the summary mapper, applied to the detail columns and the
        /// detail model.
        /// </summary>
        private List<DematSlipReconciliationDetailSC> FillListDematSlipReconciliationDetailSC(DataTable mDataTable)
        {
            List<DematSlipReconciliationDetailSC> DataList = new List<DematSlipReconciliationDetailSC>();
            if (mDataTable.Rows.Count == 0) return null;
            DataList = (from DataRow dr in mDataTable.Rows
                        select new DematSlipReconciliationDetailSC()
                        {                       
                             // NSERIALNO is read as text with GetString, while NQTY, NASONVAL and
                             // NTODAYVAL are read as Int32.
                             CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                            NDPID = BLLConverter.GetInt64(dr, "NDPID"),
                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                            CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                            CISSUETO = BLLConverter.GetString(dr, "CISSUETO"),
                            DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                            NASONVAL = BLLConverter.GetInt32(dr, "NASONVAL"),
                            NQTY = BLLConverter.GetInt32(dr, "NQTY"),                                                                                 
                            NSERIALNO =BLLConverter.GetString(dr, "NSERIALNO"),
                             NTODAYVAL = BLLConverter.GetInt32(dr, "NTODAYVAL"),
                             CFILETYPE=BLLConverter.GetString(dr,"CFILETYPE"),                            

                        }).ToList();
            return DataList;

        }

        #endregion
    }
}
