// File           : BelmeRa.BLL.Reports.Main_Reports.ClientDet.DematSlipReconciliationBLL.cs
// Date           : 11-10-2010

using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using Model.Reports;
using DAL.Reports.Main_Reports.DematSlipReconciliation;
using Model.Reports.Main_Reports.ClientDet;
using System.Data;
using DAL;

namespace BLL.Reports.Main_Reports.ClientDet
{
    /// <summary>
    /// Builds the demat slip reconciliation report for the current user. The window type picks
    /// either a summary query or a detail query on ReportDematSlipSummaryDAL, and the resulting
    /// table is mapped row by row into a typed list inside a ListContainer. For PDF and Excel the
    /// container is plainly serialized into ServiceResponse.DataStream; for any other output it
    /// goes through BLLCompressor. The user object given to the constructor is kept and handed to
    /// every DAL instance, so one instance serves one user's requests.
    /// </summary>
    public sealed class DematSlipReconciliationBLL
    {
        /// <summary>
        /// Used in this class only to construct the DAL objects.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }
        public DematSlipReconciliationBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;

        }
        /// <summary>
        /// Any window type other than DematReconSummaryReport falls into the detail branch, so
        /// every other value gets the detail query and the detail list.
        /// </summary>
        public ServiceResponse GetDematSlipSummary(DematSlipReconciliationParam vDematSlipReconciliationParam, WindowType vWindowType)
        {
            DataTable mDataTable = null;
            ListContainer loList = new ListContainer();
            if (vWindowType == WindowType.DematReconSummaryReport)
            {
                ReportDematSlipSummaryDAL mDAL = new ReportDematSlipSummaryDAL(CurrUserObj);
                // The summary query takes the instruction mode and the pending-quantity switch but
                // no market date. The detail query below takes DMARKETDATE instead, so the two
                // branches read different fields of the same parameter object.
                mDataTable = mDAL.GetDataForDematReconSummary(vDematSlipReconciliationParam.NFIRMNUMBER, vDematSlipReconciliationParam.DFROMDATE,
                    vDematSlipReconciliationParam.DTODATE, vDematSlipReconciliationParam.CBRANCHCODE, vDematSlipReconciliationParam.NFILETYPE, vDematSlipReconciliationParam.NInstMode, vDematSlipReconciliationParam.chkPendingQty);
                // An empty table is reported through DALException.SendMessage before mapping. The
                // mapper itself also returns null rather than an empty list for zero rows.
                if (mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data Found");
                List<DematSlipReconciliationSummarySC> DematSlipReconciliationSummarySCList = FillListDematSlipReconciliationSummarySC(mDataTable);

                loList.Add(DematSlipReconciliationSummarySCList); 
            }
            else
            {
                ReportDematSlipSummaryDAL mDAL = new ReportDematSlipSummaryDAL(CurrUserObj);
                mDataTable = mDAL.GetDataForDematReconDetails(vDematSlipReconciliationParam.NFIRMNUMBER, vDematSlipReconciliationParam.DFROMDATE,
                    vDematSlipReconciliationParam.DTODATE,vDematSlipReconciliationParam.DMARKETDATE , vDematSlipReconciliationParam.CBRANCHCODE, vDematSlipReconciliationParam.NFILETYPE);
                // Same empty check as the summary branch, made before the detail rows are mapped.
                if (mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data Found");

                List<DematSlipReconciliationDetailSC> DematSlipReconciliationDetailSCList = FillListDematSlipReconciliationDetailSC(mDataTable);

                loList.Add(DematSlipReconciliationDetailSCList);
            }

            // Only PDF and Excel skip compression and store the raw serialized ListContainer in
            // DataStream. Every other output type, screen display included, gets the response
            // BLLCompressor builds.
            if (vDematSlipReconciliationParam.REPORTOUTPUTTYPE == ReportOutputType.PDF || vDematSlipReconciliationParam.REPORTOUTPUTTYPE == ReportOutputType.Excel)
            {
                ServiceResponse loReturn = new ServiceResponse();
                loReturn.DataStream = SerializationHelper.Serialize(loList); //Normal Serialization
                return loReturn;
            }
            else
                return BLLCompressor.Serialize<ListContainer>(ref loList);

        }
        /// <summary>
        /// Maps each summary row to one DematSlipReconciliationSummarySC, in table order. NSUBCONT
        /// and DRECONCILEDON are read into nullable fields. The issue date, execution date and
        /// counts use the non-nullable readers.
        /// </summary>
        private List<DematSlipReconciliationSummarySC> FillListDematSlipReconciliationSummarySC(DataTable mDataTable)
        {
            List<Model.Reports.Main_Reports.ClientDet.DematSlipReconciliationSummarySC> loclList = new List<Model.Reports.Main_Reports.ClientDet.DematSlipReconciliationSummarySC>();
            // Returns null, not an empty list, for zero rows, and the list allocated above is
            // discarded. On the non-empty path it is also replaced by the ToList result.
            if (mDataTable.Rows.Count == 0)
                return null;

            loclList = (from dr in mDataTable.Rows.Cast<DataRow>()  
                        select new DematSlipReconciliationSummarySC
                        { 

                            NDPID = BLLConverter.GetInt32(dr, "NDPID"),
                            CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                            NENTRYMETHOD = BLLConverter.GetInt32(dr, "NENTRYMETHOD"),
                            CENTRYDESC = BLLConverter.GetString(dr, "CENTRYDESC"),
                            NMAINCONT = BLLConverter.GetInt32(dr, "NMAINCONT"),
                            CFILEDESC = BLLConverter.GetString(dr, "CFILEDESC"),
                            NSUBCONT = BLLConverter.GetNullableInt32(dr, "NSUBCONT"),
                            CRECONCILEDBY = BLLConverter.GetString(dr, "CRECONCILEDBY"),
                            DRECONCILEDON = BLLConverter.GetNullableDateTime(dr, "DRECONCILEDON"),
                            DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                            DEXECUTIONDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                            NPENDQTY = BLLConverter.GetInt32(dr, "NPENDQTY")
                        }).ToList();

            return loclList;
        }

        /// <summary>
        /// Same mapping pattern for the detail rows. NSERIALNO is read with GetString, so the
        /// serial number arrives as text. CFILETYPE is carried on each row.
        /// </summary>
        private List<DematSlipReconciliationDetailSC> FillListDematSlipReconciliationDetailSC(DataTable mDataTable)
        {
            List<Model.Reports.Main_Reports.ClientDet.DematSlipReconciliationDetailSC> loclList = new List<Model.Reports.Main_Reports.ClientDet.DematSlipReconciliationDetailSC>();
            // Returns null for zero rows, matching the summary mapper.
            if (mDataTable.Rows.Count == 0)
                return null;

            loclList = (from dr in mDataTable.Rows.Cast<DataRow>()  
                        select new DematSlipReconciliationDetailSC
                        {
                           
                            CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),  
                            NDPID = BLLConverter.GetInt32(dr, "NDPID"),   
                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                            CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                            CISSUETO = BLLConverter.GetString(dr, "CISSUETO"),
                            DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                            NASONVAL = BLLConverter.GetInt32(dr, "NASONVAL"),
                            NQTY = BLLConverter.GetInt32(dr, "NQTY"),
                            NSERIALNO = BLLConverter.GetString(dr, "NSERIALNO"),
                            NTODAYVAL = BLLConverter.GetInt32(dr, "NTODAYVAL"),
                            CFILETYPE=BLLConverter.GetString(dr,"CFILETYPE")
                        }).ToList();

            return loclList;
        }
    }
}
