/*
 * Builds the holding pattern report and its zoom (drill-down) view. For each, the window type in
 * the parameter object decides whether the DAL is queried client-wise or ISIN-wise. The rows are
 * then mapped by one shared mapper and the list is added to a ListContainer. Output splits by
 * requested format: Excel and CSV requests get the container serialized by SerializationHelper
 * straight into a new ServiceResponse. Every other format is compressed through BLLCompressor
 * after a null-list check.
 */
using DAL;
using DAL.MISReport;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Reports;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace BLL.MISReports
{
    public class HoldingPatternReportBLL
    {
        // Current User
        UserSC CurrUserObj
        {
            get;
            set;
        }

        //constructor
        public HoldingPatternReportBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }



        //Method to get data in the dataset for holding pattern report 

        public ServiceResponse GetDataHoldingPatternReport(ReportHoldingPatternParamSC ReportHoldingPatternParamSC)
        {
            DataTable mdt = null;
            ListContainer mresult = new ListContainer();
            ReportHoldingPatternDAL mReportHoldingPatternDAL = new ReportHoldingPatternDAL(CurrUserObj);

            // WindowType.ClientHoldingPattern runs the client-wise query; any other window type
            // falls through to the ISIN-wise query.
            if (ReportHoldingPatternParamSC.CurrWindowType == WindowType.ClientHoldingPattern)
                mdt = mReportHoldingPatternDAL.GetDataForClientHoldingPatternReport(ReportHoldingPatternParamSC);
            else
                mdt = mReportHoldingPatternDAL.GetDataForISINHoldingPatternReport(ReportHoldingPatternParamSC);
            // The no-data message is raised for a null or empty table before the mapper runs.
            if (mdt == null || mdt.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            
            List<ReportHoldingPatternSC> mReportHoldingPatternTransactionSC = FillReportHoldingPatternSC(mdt);
            mresult.Add(mReportHoldingPatternTransactionSC);

            // Excel and CSV take the uncompressed SerializationHelper path. The null-list check
            // further down applies only to the other output types.
            if (ReportHoldingPatternParamSC.REPORTOUTPUTTYPE == ReportOutputType.EXCEL || ReportHoldingPatternParamSC.REPORTOUTPUTTYPE == ReportOutputType.CSV)
            {
                ServiceResponse mageCost = new ServiceResponse()
                {
                    DataStream = SerializationHelper.Serialize(mresult)
                };

                return mageCost;

            }
            else
            {
                // On the compressed path, a null list from the mapper also triggers the no-data
                // message before serialization.
                if (mReportHoldingPatternTransactionSC == null)
                    DALException.SendMessage("No Data found for this criteria.");
                return BLLCompressor.Serialize(ref mresult);
            }
        }

        /// <summary>
        /// Zoom counterpart of GetDataHoldingPatternReport, with the same window-type switch over
        /// the zoom queries and the same output split. There is no table check before mapping, so
        /// the only no-data message comes from the null-list check on the non-Excel/CSV path.
        /// </summary>
        public ServiceResponse GetDataForHoldingPatternZoomReport(ReportHoldingPatternParamSC ReportHoldingPatternParamSC)
        {
            DataTable mdt = null;
            ListContainer mresult = new ListContainer();
            ReportHoldingPatternDAL mReportHoldingPatternDAL = new ReportHoldingPatternDAL(CurrUserObj);

            if (ReportHoldingPatternParamSC.CurrWindowType == WindowType.ClientHoldingPattern)
                mdt = mReportHoldingPatternDAL.GetDataForHoldingPatterClientZoom(ReportHoldingPatternParamSC);
            else
                mdt = mReportHoldingPatternDAL.GetDataForHoldingPatterIsinZoom(ReportHoldingPatternParamSC);
            List<ReportHoldingPatternSC> mReportHoldingPatternTransactionSC = FillReportHoldingPatternSC(mdt);
            mresult.Add(mReportHoldingPatternTransactionSC);

            if (ReportHoldingPatternParamSC.REPORTOUTPUTTYPE == ReportOutputType.EXCEL || ReportHoldingPatternParamSC.REPORTOUTPUTTYPE == ReportOutputType.CSV)
            {
                ServiceResponse mageCost = new ServiceResponse()
                {
                    DataStream = SerializationHelper.Serialize(mresult)
                };

                return mageCost;
            }
            else
            {
                if (mReportHoldingPatternTransactionSC == null)
                    DALException.SendMessage("No Data found for this criteria.");
                return BLLCompressor.Serialize(ref mresult);
            }
        }

        /// <summary>
        /// Method to fill the Holding Pattern Report in the DataGrid
        /// </summary>
        /// <param name="vDataTable"></param>
        private List<ReportHoldingPatternSC> FillReportHoldingPatternSC(DataTable vDataTable)
        {
            List<ReportHoldingPatternSC> mlistSC = null;
            // Zero rows give null, which both callers treat as no data on the compressed path.
            if (vDataTable.Rows.Count == 0)
                return null;


            // One mapper serves client-wise, ISIN-wise and zoom results. Text fields and
            // NHOLDINGTYPE use the Try* converters, while NFREEBAL, NVAL and NPER use GetDouble.
            // The branch and family columns are named in lower case.
            mlistSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportHoldingPatternSC
            {
                CHOLDINGTYPEDESCRIPTION = BLLConverter.TryGetString(dr, "CHOLDINGTYPEDESCRIPTION"),

                CCLIENTBOID = BLLConverter.TryGetString(dr, "CCLIENTBOID"),

                CCLIENTNAME = BLLConverter.TryGetString(dr, "CCLIENTNAME"),

                CBRANCHCODE = BLLConverter.TryGetString(dr, "cbranchcode"),

                CBRANCHNAME = BLLConverter.TryGetString(dr, "cbranchname"),

                CFAMILYCODE = BLLConverter.TryGetString(dr, "cfamilycode"),

                CFAMILYNAME = BLLConverter.TryGetString(dr, "cfamilyname"),

                NFREEBAL = BLLConverter.GetDouble(dr, "NFREEBAL"),

                NVAL = BLLConverter.GetDouble(dr, "NVAL"),

                NPER = BLLConverter.GetDouble(dr, "NPER"),

                NHOLDINGTYPE = BLLConverter.TryGetInt32(dr, "NHOLDINGTYPE"),

                CISINCODE = BLLConverter.TryGetString(dr, "CISINCODE"),

                CISINSHORTNAME = BLLConverter.TryGetString(dr, "CISINSHORTNAME"),

                CLDCLIENTCODE = BLLConverter.TryGetString(dr, "CLDCLIENTCODE")

                

            }).ToList();
            return mlistSC;
        }
    }
}
