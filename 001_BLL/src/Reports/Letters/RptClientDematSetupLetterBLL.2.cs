/*
 * Builds the data for client demat setup letters and for two pick lists, one of single clients and
 * one of demat request numbers. Each public method creates its own RptClientDematSetupLetterDAL
 * for the current user and fetches a DataTable or DataSet. It passes the rows to a private Fill
 * helper that maps them onto model objects, then serializes the result through BLLCompressor into
 * a ServiceResponse. The letter path also keeps a running per-client serial number in two instance
 * fields: FillDematSetupLetter resets them before each projection and GetSerialNO advances them
 * row by row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Reports;

namespace BLL.Reports.Letters
{
    public sealed class RptClientDematSetupLetterBLL
    {
        public RptClientDematSetupLetterBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Returns null rather than a response when the query yields no rows, because FillBoSingle
        /// gives null for an empty table; otherwise the client list is serialized on its own,
        /// without a ListContainer.
        /// </summary>
        public ServiceResponse GetBoSingleClientDematSetupLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            List<SelectedClientSC> BOReportObj = null;
            RptClientDematSetupLetterDAL RptClientDematSetupLetterDAL = new RptClientDematSetupLetterDAL(CurrUserObj);
            DataTable DTable = RptClientDematSetupLetterDAL.GetBoSingleClientDematSetupLetter(vFirmnumber, vFromdate, vTodate);
            BOReportObj = FillBoSingle(DTable);
            if (BOReportObj != null)
                return BLLCompressor.Serialize(ref BOReportObj);
            else
                return null;
        }

        /// <summary>
        /// Always returns a serialized container with one entry, which is the DRN list or null when
        /// no rows match. vNDRNNO is passed unchanged to the DAL.
        /// </summary>
        public ServiceResponse GetDrnSingleClientDematSetupLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vNDRNNO)
        {
            ListContainer ReportObj = new ListContainer();
            List<RptDRNSingleSC> DrnReportObj = null;
            RptClientDematSetupLetterDAL RptClientDematSetupLetterDAL = new RptClientDematSetupLetterDAL(CurrUserObj);
            DataTable DTable = RptClientDematSetupLetterDAL.GetDrnSingleClientDematSetupLetter(vFirmnumber, vFromdate, vTodate, vNDRNNO);
            DrnReportObj = FillDRNList(DTable);
            ReportObj.Add(DrnReportObj);
            return BLLCompressor.Serialize(ref ReportObj);
        }
        /// <summary>
        /// Reads two named tables from one DataSet: TblMain holds the letter rows and TblAuthSign
        /// the signatory data. The indexed container holds the letter list at position 0 and the
        /// signatory object at position 1.
        /// </summary>
        public ServiceResponse GetDataForDematSetupLetter(RptClientDematLetterParamSC vRptClientDematLetterParamSC)
        {
            ListContainer ReportObj = new ListContainer() { AllowIndexing = true };
            List<RptClientDematLettersSC> DrndematLetter = null;
            DataTable DTable = null;
            // Starts as an empty object so the container still gets a signatory entry when
            // TblAuthSign is missing or has no rows.
            PrintAuthoriseSignNameSC vPrintAuthoriseSignNameSC = new PrintAuthoriseSignNameSC();
            RptClientDematSetupLetterDAL RptClientDematSetupLetterDAL = new RptClientDematSetupLetterDAL(CurrUserObj);
            DataSet DataSet = RptClientDematSetupLetterDAL.GetDataForClientDematSetupLetter(vRptClientDematLetterParamSC);
            DTable = DataSet.Tables["TblMain"];
            if (DataSet.Tables["TblAuthSign"] != null && DataSet.Tables["TblAuthSign"].Rows.Count != 0)
                vPrintAuthoriseSignNameSC = FillPrintAuthorisedData(DataSet.Tables["TblAuthSign"]);
            // An absent or empty TblMain is reported through DALException.SendMessage with a fixed
            // message.
            if (DTable == null || DTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            DrndematLetter = FillDematSetupLetter(DTable, vRptClientDematLetterParamSC);
            ReportObj.Add(DrndematLetter);
            ReportObj.Add(vPrintAuthoriseSignNameSC);
            return BLLCompressor.Serialize(ref ReportObj);
        }

        #region Helper
        /// <summary>
        /// Running counters shared by FillDematSetupLetter and GetSerialNO: SRNO is the last serial
        /// handed out and OldSerialCombination is the BO id it belongs to.
        /// </summary>
        private int SRNO = 0;
        private string OldSerialCombination = null;
        /// <summary>
        /// Maps each TblMain row onto a letter object and builds display strings along the way. The
        /// phone text adds a 'Tel No. : ' part and a 'Fax : ' part only for non-blank values, each
        /// followed by a space. The city line joins city, ' Pin : ' plus pincode, state and
        /// country, skipping blank parts; city Pune, pin 411001, state MH and a blank country give
        /// 'Pune,  Pin : 411001, MH, '. The short name is empty whenever cClientShName is blank,
        /// even if cClientThName has a value.
        /// </summary>
        private List<RptClientDematLettersSC> FillDematSetupLetter(DataTable mDataTable, RptClientDematLetterParamSC vRptClientDematLetterParamSC)
        {
            // Resetting here makes a second call on the same instance start numbering from 1
            // again, instead of continuing from the previous letter set.
            SRNO = 0;
            OldSerialCombination = null;
            List<RptClientDematLettersSC> DataList = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            // Rows are projected in table order and ToList runs the projection at once, so
            // GetSerialNO sees the rows in the order TblMain holds them. When NSORTORDER is 0,
            // SPECIALINDEXFORSORT concatenates RTA id, client name, BO id and request number with
            // no separators. For any other value it uses RTA id, BO id, name and request number.
            DataList = (from DataRow dr in mDataTable.Rows
                        select new RptClientDematLettersSC
                        {
                            // QUANTITYINWORD shows the quantity with three decimals, a minus sign
                            // for negatives and a single space for zero; 150 gives '150.000 ( '
                            // followed by the MyNumberConverter text and ' Only)'. CDPID takes the
                            // first 8 characters of the BO id and CLastClientId the next 8, so a
                            // BO id shorter than 16 characters makes Substring throw.
                            // CLOCKINSTATUS becomes 'Yes' only for exactly 'Y'.
                            INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                            NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                            NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDEMATREQUESTNUMBER"),
                            NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                            NDEMATREQQTY = BLLConverter.GetInt32(dr, "NDEMATREQQTY"),
                            CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                            NDPID = BLLConverter.GetInt64(dr, "NDPID"),
                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                            CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                            CDEMATPENDINGSTATUS = BLLConverter.GetString(dr, "CDEMATPENDINGSTATUS"),
                            DDRNSETUPDATE = BLLConverter.GetDateTime(dr, "DDRNSETUPDATE"),
                            NNOOFCERTIFICATES = BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),
                            NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                            CDPINTERNALREFERENCENO = BLLConverter.GetString(dr, "CDPINTERNALREFERENCENO"),
                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                            CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                            CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                            CSECURITYDESCRIPTION = BLLConverter.GetString(dr, "CSECURITYDESCRIPTION"),
                            CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                            CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                            CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                            CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                            CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                            CCLIENTTELEPHONENO = ((string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") +
                              (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " ")),

                            CCLIENTCITY = ((string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY")) ? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + ", ") +

                              (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : " Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ", ") +

                              (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ", ") +

                              (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim())),




                            CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                            CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                            CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " +
                              BLLConverter.GetString(dr, "cClientThName"),
                            CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                            CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                            SPECIALINDEXFORSORT = vRptClientDematLetterParamSC.NSORTORDER == 0 ? (BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "NDEMATREQUESTNUMBER")) :
                              (BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "NDEMATREQUESTNUMBER")),
                            NSRNO = GetSerialNO(BLLConverter.GetString(dr, "CCLIENTBOID")),
                            CLOCKINSTATUS = BLLConverter.GetString(dr, "CLOCKINSTATUS") == "Y" ? "Yes" : "No",
                            QUANTITYINWORD = String.Format("{0:0.000;-0.000; }", BLLConverter.GetDouble(dr, "NDEMATREQQTY")) + " ( " + MyNumberConverter.Convert(BLLConverter.GetInt32(dr, "NDEMATREQQTY")) + " Only)",
                            CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                            CLastClientId = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8),
                            CITPANNUMBER = BLLConverter.GetString(dr, "citpannumber"),
                            CITPANNUMBERORIGNAL = BLLConverter.GetString(dr, "citpannumber"),
                            CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                            CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                            CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                            CEMAILADDRESSORIGNAL = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                        }).ToList();
            return DataList;
        }

        /// <summary>
        /// A BO id that differs from the previous row's restarts the count at 1, and a repeat adds
        /// 1. Only adjacent repeats count, so ids A, A, B, A yield 1, 2, 1, 1.
        /// </summary>
        private int GetSerialNO(string vNewCombination)
        {
            if (OldSerialCombination != vNewCombination)
            {
                SRNO = 1;
                OldSerialCombination = vNewCombination;
                return SRNO;
            }
            else
            {
                SRNO += 1;
                return SRNO;
            }
        }
        /// <summary>
        /// Returns null for an empty table, and GetBoSingleClientDematSetupLetter relies on that
        /// null to skip serialization. Client status comes from the cdpstatusdescription column.
        /// </summary>
        private static List<SelectedClientSC> FillBoSingle(DataTable vDataTable)
        {
            List<SelectedClientSC> DataList = null;
            if (vDataTable.Rows.Count == 0) return null;
            DataList = (from DataRow dr in vDataTable.Rows
                        select new SelectedClientSC
                        {
                            nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                            cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                            cClientName = BLLConverter.GetString(dr, "cClientName"),
                            cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                            cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                            cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                            cGroupCode = BLLConverter.GetString(dr, "cgroupcode")
                        }).ToList();
            return DataList;
        }
        /// <summary>
        /// Keeps only the BO id, name, request number and firm number of each row; an empty table
        /// gives null.
        /// </summary>
        private List<RptDRNSingleSC> FillDRNList(DataTable vDataTable)
        {
            List<RptDRNSingleSC> DataList = null;
            if (vDataTable.Rows.Count == 0) return null;
            DataList = (from DataRow dr in vDataTable.Rows
                        select new RptDRNSingleSC
                        {
                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                            NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDEMATREQUESTNUMBER"),
                            NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER")
                        }).ToList();
            return DataList;
        }
        /// <summary>
        /// Returns null on a null or empty table. The only caller checks both first and keeps its
        /// own empty default in that case.
        /// </summary>
        private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC DataList = null;
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                return null;
            DataList = ReaderHelper.Single(vDataTable.Rows, dr => new PrintAuthoriseSignNameSC
            {

                CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY")
            });
            return DataList;
        }
        #endregion
    }
}
