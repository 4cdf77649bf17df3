/*
 * Produces holding-pattern reports, either summary or zoomed detail, by client or by ISIN. Each
 * public method picks one of two DAL queries from CurrWindowType and maps the rows with the shared
 * FillReportHoldingPatternSC. It then packages the list in one of two ways depending on
 * REPORTOUTPUTTYPE. Excel and CSV requests get an uncompressed DataStream from
 * Model.SerializationHelper. Every other output type gets a null-result check and a
 * BLLCompressor-packed response.
 */
using System.Collections.Generic;
using System.Linq;
using Model.MISReports;
using Model.Authentication;
using DAL.MISReport;
using Model;
using System.Data;
using BLL;
using DAL;

namespace BLL.MISReports
{
    public class HoldingPatternReportBLL
    {
        #region "Private Member Variable"

        /// <summary>
        /// User context from the constructor; each ReportHoldingPatternDAL created here is built
        /// with it.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region "Constructor"
        public HoldingPatternReportBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }
        #endregion

        #region "Public Methods"
        /// <summary>
        /// Example: with CurrWindowType Holding_Pattern_Client and REPORTOUTPUTTYPE Excel, the
        /// client query runs and the rows are mapped and put in a container. The result returns in
        /// a new ServiceResponse's DataStream without the second null check. With the same window
        /// and any other output type, the list is checked for null and the container is compressed.
        /// </summary>
        public ServiceResponse GetDataHoldingPatternReport(Model.MISReports.ReportHoldingPatternParamSC ReportHoldingPatternParamSC)
        {
            DataTable dataTableReportHoldingPattern = null;
            ListContainer ListContainerReportHoldingPattern = new ListContainer();
          
            ReportHoldingPatternDAL ReportHoldingPatternDALObj = new ReportHoldingPatternDAL(CurrUserObj);
            // Holding_Pattern_ISIN shares the default label, so any window type other than
            // Holding_Pattern_Client runs the ISIN query.
            switch (ReportHoldingPatternParamSC.CurrWindowType)
            {
                case Model.Enumerators.WindowType.Holding_Pattern_Client:
                dataTableReportHoldingPattern = ReportHoldingPatternDALObj.GetDataForClientHoldingPatternReport(ReportHoldingPatternParamSC); 
                    break;

                case Model.Enumerators.WindowType.Holding_Pattern_ISIN:
                default:
                    dataTableReportHoldingPattern = ReportHoldingPatternDALObj.GetDataForISINHoldingPatternReport(ReportHoldingPatternParamSC); 
                    break;
            }
            // Only the summary method checks the raw table here. The mapping below still runs
            // afterward.
            if (dataTableReportHoldingPattern == null || dataTableReportHoldingPattern.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            List<Model.MISReports.ReportHoldingPatternSC> ReportHoldingPatternResult =
                FillReportHoldingPatternSC(dataTableReportHoldingPattern);

            ListContainerReportHoldingPattern.Add(ReportHoldingPatternResult);

            // Export formats skip BLLCompressor and use Model.SerializationHelper. The response is
            // a bare ServiceResponse whose only set member is DataStream.
            if (ReportHoldingPatternParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.Excel
                || ReportHoldingPatternParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.CSV)
            {
                ServiceResponse vServiceResponse = new ServiceResponse();

                vServiceResponse.DataStream = Model.SerializationHelper.Serialize(ListContainerReportHoldingPattern);

                return vServiceResponse;
            }
            else
            {
                // A null result means the table had no rows, because FillReportHoldingPatternSC
                // returns null then. So a second no-data message is sent on this path.
                if (ReportHoldingPatternResult == null)
                    DAL.DALException.SendMessage("No Data found for this criteria.");

                return BLLCompressor.Serialize<ListContainer>(ref ListContainerReportHoldingPattern);
            }
        }
		/// <summary>
		/// Same flow as GetDataHoldingPatternReport but with the zoom queries. There is no
		/// table-level no-data check before mapping. The no-data message is sent only on the
		/// non-export path, when the mapped list is null.
		/// </summary>
		public ServiceResponse GetDataForHoldingPatternZoomReport(Model.MISReports.ReportHoldingPatternParamSC ReportHoldingPatternParamSC)
        {
            DataTable dataTableReportHoldingPattern = null;
            ListContainer ListContainerReportHoldingPattern = new ListContainer();
          
            ReportHoldingPatternDAL ReportHoldingPatternDALObj = new ReportHoldingPatternDAL(CurrUserObj);
            // Same window rule as the summary: Holding_Pattern_Client selects the client zoom
            // query, and every other value selects the ISIN zoom query.
            switch (ReportHoldingPatternParamSC.CurrWindowType)
            {
                case Model.Enumerators.WindowType.Holding_Pattern_Client:
                    dataTableReportHoldingPattern = ReportHoldingPatternDALObj.GetDataForHoldingPatterClientZoom(ReportHoldingPatternParamSC);
                    break;

                case Model.Enumerators.WindowType.Holding_Pattern_ISIN:
                default:
                    dataTableReportHoldingPattern = ReportHoldingPatternDALObj.GetDataForHoldingPatterIsinZoom(ReportHoldingPatternParamSC); 
                    break;
            }

            List<Model.MISReports.ReportHoldingPatternSC> ReportHoldingPatternResult =
                FillReportHoldingPatternSC(dataTableReportHoldingPattern);

            ListContainerReportHoldingPattern.Add(ReportHoldingPatternResult);

            // Excel and CSV return the uncompressed container even when it holds a null list,
            // because the null check exists only in the else branch.
            if (ReportHoldingPatternParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.Excel
                || ReportHoldingPatternParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.CSV)
            {
                ServiceResponse vServiceResponse = new ServiceResponse();

                vServiceResponse.DataStream = Model.SerializationHelper.Serialize(ListContainerReportHoldingPattern);

                return vServiceResponse;
            }
            else
            {
                if (ReportHoldingPatternResult == null)
                    DAL.DALException.SendMessage("No Data found for this criteria.");

                return BLLCompressor.Serialize<ListContainer>(ref ListContainerReportHoldingPattern);
            }
        }
        #endregion

        #region "Private Method"
       

        /// <summary>
        /// One mapper serves all four queries, so ReportHoldingPatternSC carries both client and
        /// ISIN fields. Strings and NHOLDINGTYPE use Try getters, while NFREEBAL, NVAL and NPER use
        /// GetDouble. Branch and family are read by lowercase column names. An empty table returns
        /// null.
        /// </summary>
        private List<Model.MISReports.ReportHoldingPatternSC> FillReportHoldingPatternSC(DataTable vDataTable)
        {

            List<Model.MISReports.ReportHoldingPatternSC> vHoldingPatternReport = null;


            if (vDataTable.Rows.Count == 0)
                return null;
            vHoldingPatternReport = vDataTable.Rows.Cast<DataRow>().Select
                                    (dr => new Model.MISReports.ReportHoldingPatternSC()
                                    {
                                        CHOLDINGTYPEDESCRIPTION = BLLConverter.TryGetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                                        CCLIENTBOID = BLLConverter.TryGetString(dr, "CCLIENTBOID") ,
                                        CCLIENTNAME = BLLConverter.TryGetString(dr, "CCLIENTNAME") ,
                                        CBRANCHCODE = BLLConverter.TryGetString(dr, "cbranchcode") ,
                                        CBRANCHNAME = BLLConverter.TryGetString(dr, "cbranchname") ,
                                        CFAMILYCODE = BLLConverter.TryGetString(dr, "cfamilycode") ,
                                        CFAMILYNAME = BLLConverter.TryGetString(dr, "cfamilyname") ,
                                        NFREEBAL = BLLConverter.GetDouble(dr, "NFREEBAL") ,
                                        NVAL = BLLConverter.GetDouble(dr, "NVAL") ,
                                        NPER = BLLConverter.GetDouble(dr, "NPER"),
                                        NHOLDINGTYPE = BLLConverter.TryGetInt32(dr, "NHOLDINGTYPE"),
                                        CISINCODE = BLLConverter.TryGetString(dr, "CISINCODE"),
                                        CISINSHORTNAME = BLLConverter.TryGetString(dr, "CISINSHORTNAME"),
                                        CLDCLIENTCODE = BLLConverter.TryGetString(dr, "CLDCLIENTCODE")
                                       

                                    }).ToList<Model.MISReports.ReportHoldingPatternSC>();
            return vHoldingPatternReport;
        }
        #endregion
    }
}
