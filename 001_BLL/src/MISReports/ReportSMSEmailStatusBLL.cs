/*
 * Turns SMS and e-mail delivery status rows into report objects and packs them for the caller. It
 * also supplies the filter lists for the SMS status screen. GetDataForSMSEmailReport uses the
 * window type in the parameter object to pick a data-layer query and a row mapper. It adds the
 * mapped list to a ListContainer, then either serializes it directly for PDF or XLS output or
 * passes it through BLLCompressor for every other output type. Each instance keeps only the user
 * object it was built with and hands it to every ReportSMSEmailStatusDAL it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using Model.Authentication;
using Model.MISReports;
using DAL;
using System.Data;
using DAL.MISReport;
using BLL;
namespace BLL.MISReports
{
    public sealed class ReportSMSEmailStatusBLL
    {
        #region Properties
        /// <summary>
        /// Current user handed to each data-layer object; set once in the constructor and not
        /// changed afterwards.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion
        #region Constructor
        public ReportSMSEmailStatusBLL(UserSC vCurrUserObject)
        {
            this.CurrUserObj = vCurrUserObject;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the status report for one window type, and the window type decides both the query
        /// and the row shape. The SMS and INVESMS windows both produce ReportSMSStatusSC rows, the
        /// Email window produces client e-mail rows, and the INVEmail window produces branch or
        /// family e-mail rows. Each branch adds exactly one list to the container.
        /// </summary>
        public ServiceResponse GetDataForSMSEmailReport(ReportSMSEmailStatusParamSC vReportSMSEmailStatusParamSC)
        {
            DataTable mDataTable = null;
            ListContainer dataStructure = new ListContainer();

            List<ReportClientEmailStatusSC> mReportClientEmailStatusSC = null;
            List<ReportBranchEmailStatusSC> mReportBranchEmailStatusSC = null;
            List<ReportFamilyEmailStatusSC> mReportFamilyEmailStatusSC = null;
            List<ReportSMSStatusSC> mReportSMSStatusSC = null;

            ReportSMSEmailStatusDAL mReportSMSEmailStatusDAL = new ReportSMSEmailStatusDAL(this.CurrUserObj);
            // SMS status window: rows come from GetDataForSMSSTATUS and are mapped one object per
            // row.
            if (vReportSMSEmailStatusParamSC.CurrWindowType == WindowTypeReportSMSSTATUS.WindowTypeReportSMSSTATUS)
            {
                mDataTable = mReportSMSEmailStatusDAL.GetDataForSMSSTATUS(vReportSMSEmailStatusParamSC);
                // A missing or empty table is reported with the no-data message before the mapper
                // runs, because the mapper reads Rows.Count from the table it is given.
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                mReportSMSStatusSC = this.FillReportSMSStatusSC(mDataTable);
                dataStructure.Add(mReportSMSStatusSC);

                // PDF and XLS output leave here, with the container serialized by
                // SerializationHelper into DataStream and BLLCompressor skipped. Every other
                // output type falls through to the final return.
                if (vReportSMSEmailStatusParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.PDF || vReportSMSEmailStatusParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.XLS)
                {
                    // FillReportSMSStatusSC returns null rather than an empty list when the table
                    // has no rows, so null is the no-data test for file output.
                    if (mReportSMSStatusSC == null)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    return new ServiceResponse() { DataStream = SerializationHelper.Serialize(dataStructure) };
                }

            }
            else if (vReportSMSEmailStatusParamSC.CurrWindowType == WindowTypeReportSMSSTATUS.WindowTypeReportINVESMSSTATUS)
            {
                // INVESMS window: rows come from GetDataForEmailTranSTATUS but go through the SMS
                // status mapper. That query therefore has to return the SMS column set, such as
                // DSENDONDATE, CSMSSENDTONUMBER and NRETURNSTATUS.
                mDataTable = mReportSMSEmailStatusDAL.GetDataForEmailTranSTATUS(vReportSMSEmailStatusParamSC);
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                mReportSMSStatusSC = this.FillReportSMSStatusSC(mDataTable);
                dataStructure.Add(mReportSMSStatusSC);

                if (vReportSMSEmailStatusParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.PDF || vReportSMSEmailStatusParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.XLS)
                {
                    if (mReportSMSStatusSC == null)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    return new ServiceResponse() { DataStream = SerializationHelper.Serialize(dataStructure) };
                }
            }
            else if (vReportSMSEmailStatusParamSC.CurrWindowType == WindowTypeReportSMSSTATUS.WindowTypeReportEmailSTATUS)
            {
                // Email window: client-level e-mail rows, one ReportClientEmailStatusSC per row,
                // carrying both client and branch fields.
                mDataTable = mReportSMSEmailStatusDAL.GetDataForEMAILSTATUS(vReportSMSEmailStatusParamSC);
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                mReportClientEmailStatusSC = FillReportClientEmailStatusSC(mDataTable);
                dataStructure.Add(mReportClientEmailStatusSC);
                if (vReportSMSEmailStatusParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.PDF || vReportSMSEmailStatusParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.XLS)
                {
                    if (mReportClientEmailStatusSC == null)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    return new ServiceResponse() { DataStream = SerializationHelper.Serialize(dataStructure) };
                }
            }
            else if (vReportSMSEmailStatusParamSC.CurrWindowType == WindowTypeReportSMSSTATUS.WindowTypeReportINVEmailSTATUS)
            {
                // INVEmail window shares the Email window's query; only the mapper chosen below
                // differs.
                mDataTable = mReportSMSEmailStatusDAL.GetDataForEMAILSTATUS(vReportSMSEmailStatusParamSC);
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");

                // Exact, case-sensitive comparison: only the string "Branch" selects branch rows.
                // Any other value, including null or "branch", selects family rows.
                if (vReportSMSEmailStatusParamSC.CCLIENTSTATUS == "Branch")
                {
                    mReportBranchEmailStatusSC = FillReportBrEmailStatusSC(mDataTable);
                    dataStructure.Add(mReportBranchEmailStatusSC);
                }
                else
                {
                    mReportFamilyEmailStatusSC = FillReportFmEmailStatusSC(mDataTable);
                    dataStructure.Add(mReportFamilyEmailStatusSC);
                }
                if (vReportSMSEmailStatusParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.PDF || vReportSMSEmailStatusParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.XLS)
                {
                    // Only one of the two lists is filled on this path, so the test checks both.
                    // It triggers only when the list that was chosen came back null.
                    if (mReportBranchEmailStatusSC == null && mReportFamilyEmailStatusSC == null)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    return new ServiceResponse() { DataStream = SerializationHelper.Serialize(dataStructure) };
                }

            }
            else
            {
                if (vReportSMSEmailStatusParamSC.CurrWindowType == WindowTypeReportSMSSTATUS.WindowTypeReportSMSSTATUS)
                {
                    if (mReportSMSStatusSC == null)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                }
                else if (vReportSMSEmailStatusParamSC.CurrWindowType == WindowTypeReportSMSSTATUS.WindowTypeReportEmailSTATUS)
                {
                    if (mReportClientEmailStatusSC == null)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                }
            }
            // Non-PDF/XLS requests for every handled window type end here. The container is passed
            // by reference to BLLCompressor.Serialize, whose response is returned as is.
            return BLLCompressor.Serialize<ListContainer>(ref dataStructure);
        }

        /// <summary>
        /// Loads both drop-down sources for one firm's SMS status screen from a single data-layer
        /// call.
        /// </summary>
        public ServiceResponse GetListForDPSMSSTATUS(int vFirmnumber)
        {
            ServiceResponse mServiceReportResponse;
            // Indexing is switched on because both entries below are added under string keys,
            // "StatusDescription" and "SMSType", rather than by position.
            ListContainer dataStructure = new ListContainer() { AllowIndexing = true };
            ReportSMSEmailStatusDAL lReportSMSEmailStatusDAL = new ReportSMSEmailStatusDAL(this.CurrUserObj);
            // The data set is expected to hold tables named DPTable and SMSTable; the DataSet
            // Tables indexer gives null for a name it does not contain.
            DataSet lDataSet = lReportSMSEmailStatusDAL.GetListForDPSMSSTATUS(vFirmnumber);
            // Each source pairs a description column with a code column from its own table:
            // cdpstatusdescription with cdpstatus, and csmsoutputdesc with Nsmsoutputtype.
            ComboBoxSource lComboBoxSource = BLLHelper.FillComboBoxSource(lDataSet.Tables["DPTable"], "cdpstatusdescription", "cdpstatus");
            ComboBoxSource lComboBoxSource1 = BLLHelper.FillComboBoxSource(lDataSet.Tables["SMSTable"], "csmsoutputdesc", "Nsmsoutputtype");
            dataStructure.Add("StatusDescription", lComboBoxSource);
            dataStructure.Add("SMSType", lComboBoxSource1);
            mServiceReportResponse = BLLCompressor.Serialize(ref dataStructure);
            return mServiceReportResponse;
        }
        #endregion

        #region private methods


        /// <summary>
        /// Maps every row, in table order, to one client e-mail status object. Returns null rather
        /// than an empty list when there are no rows, and the caller relies on that as its no-data
        /// signal.
        /// </summary>
        private List<ReportClientEmailStatusSC> FillReportClientEmailStatusSC(DataTable vDataTable)
        {
            List<ReportClientEmailStatusSC> lreReportClientEmailStatusSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // ToList runs the query immediately, so the whole table is mapped before the method
            // returns, not when the list is first read.
            lreReportClientEmailStatusSC = (from DataRow dr in vDataTable.Rows
                                            select new ReportClientEmailStatusSC()
                                             {

                                                 NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                 DMAILERDATE = BLLConverter.GetDateTime(dr, "DMAILERDATE"),
                                                 DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                                 CSENDER = BLLConverter.GetString(dr, "CSENDER"),
                                                 CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                 NREPORTCODE = BLLConverter.GetInt32(dr, "NREPORTCODE"),
                                                 CREPORTNAME = BLLConverter.GetString(dr, "CREPORTNAME"),
                                                 CFILENAME = BLLConverter.GetString(dr, "CFILENAME"),
                                                 CENTRYID = BLLConverter.GetString(dr, "CENTRYID"),
                                                 CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                 CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                                 CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                             }).ToList();
            return lreReportClientEmailStatusSC;
        }

        /// <summary>
        /// Branch variant of the e-mail mapper: keeps the mailer and transaction dates, sender,
        /// report and file fields, and is keyed by CBRANCHCODE and CBRANCHNAME. It drops the client
        /// and report-code columns. Returns null on zero rows.
        /// </summary>
        private List<ReportBranchEmailStatusSC> FillReportBrEmailStatusSC(DataTable vDataTable)
        {
            List<ReportBranchEmailStatusSC> lreReportBranchEmailStatusSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            lreReportBranchEmailStatusSC = (from DataRow dr in vDataTable.Rows
                                            select new ReportBranchEmailStatusSC()
                                            {

                                                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                DMAILERDATE = BLLConverter.GetDateTime(dr, "DMAILERDATE"),
                                                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                                CSENDER = BLLConverter.GetString(dr, "CSENDER"),
                                                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                                CREPORTNAME = BLLConverter.GetString(dr, "CREPORTNAME"),
                                                CFILENAME = BLLConverter.GetString(dr, "CFILENAME"),
                                                CENTRYID = BLLConverter.GetString(dr, "CENTRYID"),
                                                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                            }).ToList();
            return lreReportBranchEmailStatusSC;
        }

        /// <summary>
        /// Family variant of the e-mail mapper: same shared columns as the branch variant, but
        /// keyed by CFAMILYCODE and CFAMILYNAME instead of the branch fields. Returns null on zero
        /// rows.
        /// </summary>
        private List<ReportFamilyEmailStatusSC> FillReportFmEmailStatusSC(DataTable vDataTable)
        {
            List<ReportFamilyEmailStatusSC> lreReportFamilyEmailStatusSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            lreReportFamilyEmailStatusSC = (from DataRow dr in vDataTable.Rows
                                            select new ReportFamilyEmailStatusSC()
                                            {

                                                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                DMAILERDATE = BLLConverter.GetDateTime(dr, "DMAILERDATE"),
                                                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                                CSENDER = BLLConverter.GetString(dr, "CSENDER"),
                                                CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                                CREPORTNAME = BLLConverter.GetString(dr, "CREPORTNAME"),
                                                CFILENAME = BLLConverter.GetString(dr, "CFILENAME"),
                                                CENTRYID = BLLConverter.GetString(dr, "CENTRYID"),
                                                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                                            }).ToList();
            return lreReportFamilyEmailStatusSC;
        }

        /// <summary>
        /// Maps SMS status rows for both SMS windows, one object per row in table order. Returns
        /// null on zero rows so callers can test for no data.
        /// </summary>
        private List<ReportSMSStatusSC> FillReportSMSStatusSC(DataTable vDataTable)
        {
            List<ReportSMSStatusSC> lreReportSMSStatusSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            lreReportSMSStatusSC = (from DataRow dr in vDataTable.Rows
                                    select new ReportSMSStatusSC()
                                    {
                                        // DSENDONDATE is read twice, once as the full date and
                                        // once formatted into CTIME with "h:mm:ss tt". That format
                                        // is a 12-hour clock with no leading zero on the hour, so
                                        // 14:05:09 becomes "2:05:09 PM" wherever the current
                                        // culture's PM designator is "PM".
                                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                        CTIME = BLLConverter.GetDateTime(dr, "DSENDONDATE").ToString("h:mm:ss tt"),
                                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                        DSENDONDATE =Convert.ToDateTime(BLLConverter.GetDateTime(dr, "DSENDONDATE")),
                                        CSMSSENDTONUMBER = BLLConverter.GetString(dr, "CSMSSENDTONUMBER"),
                                        CINSTRUCTIONREFERENCENO = BLLConverter.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                                        CSENDBYUSER = BLLConverter.GetString(dr, "CSENDBYUSER"),
                                        CSERIALNO = BLLConverter.GetString(dr, "CSERIALNO"),
                                        CMESSAGEDESCRIPTION = BLLConverter.GetString(dr, "CMESSAGEDESCRIPTION"),
                                        CRETURNMESSAGE = BLLConverter.GetString(dr, "CRETURNMESSAGE"),
                                        NSMSPROVIDER = BLLConverter.GetInt32(dr, "NSMSPROVIDER"),
                                        NRETURNSTATUS = BLLConverter.GetInt32(dr, "NRETURNSTATUS"),


                                    }).ToList();
            return lreReportSMSStatusSC;
        }
        #endregion //private methods
    }

}
