/*
 * Builds the data for client remat setup and rejection letters. Each public method picks a setup
 * or a rejection data-access class by report name, maps the returned DataTable rows into report
 * objects, and serializes them through BLLCompressor into a ServiceResponse. The two letter
 * builders give each row a running serial number, kept in per-instance fields, and a sort index,
 * kept in static fields shared across the process. Both builders do their whole row mapping under
 * SpecialIndexLock, so each report's sort indexes are handed out as one unbroken run.
 */
using DAL;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using DAL.Reports;
using DAL.Reports.Letters;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace BLL.Reports.Letters
{
    public sealed class RptClientRematSetupAndRejectionLetterBLL
    {
        /// <summary>
        /// User context passed to every data-access object this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Running serial number and the key it belongs to. These are unlocked instance fields,
        /// written only by GetSerialNO and reset by FillRematSetupLetter, so one instance should
        /// not map two reports at the same time.
        /// </summary>
        private int SRNO = 0;
        private string OldSerialCombination;

        /// <summary>
        /// Static, so the last key is shared by every instance and every request in the process and
        /// is never reset here. Reports take SpecialIndexLock so their sort keys do not interleave.
        /// </summary>
        private static string OldCombination;
        /// <summary>
        /// Guards OldCombination and SpecialIndex. It is taken by GetSpecialIndex and also around
        /// each builder's whole mapping. A C# lock is reentrant on the same thread, so the nested
        /// take inside GetSpecialIndex does not block.
        /// </summary>
        private static readonly object SpecialIndexLock = new object();
        /// <summary>
        /// Last sort index handed out. It starts at 0 when the type loads and is only ever
        /// incremented, so indexes from separate reports do not repeat within one run of the
        /// process.
        /// </summary>
        private static int SpecialIndex;

        /// <summary>
        /// Stores the user context that each method later passes to the DAL objects it creates.
        /// </summary>
        public RptClientRematSetupAndRejectionLetterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns the client list for the BO selection. The named report's DAL reads rows for the
        /// firm and date range, FillBoSingle maps them, and the list is serialized. When the query
        /// returns no rows, FillBoSingle returns null and this method returns null as well, with no
        /// ServiceResponse.
        /// </summary>
        public ServiceResponse GetBoSingleClientRematSetupAndRejectionLetter(string vReportName, int vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            List<SelectedClientSC> mSelectedClientSCList = null;
            DataTable mDataTable = null;
            // Report names are compared exactly and case-sensitively, and only these two literals
            // select a data source.
            if (vReportName == "ClientRematSetupLetter")
            {
                RptClientRematSetupLetterDAL mRptClientRematSetupLetterDAL = new RptClientRematSetupLetterDAL(CurrUserObj);
                mDataTable = mRptClientRematSetupLetterDAL.GetBoSingleClientRematSetupLetter(vFirmnumber, vFromdate, vTodate);
            }
            else if (vReportName == "ClientRematRejectionLetter")
            {
                RptClientRematRejectionLetterDAL mRptClientRematRejectionLetterDAL = new RptClientRematRejectionLetterDAL(CurrUserObj);
                mDataTable = mRptClientRematRejectionLetterDAL.GetBoSingleClientRematRejectionLetter(vFirmnumber, vFromdate, vTodate);
            }
            mSelectedClientSCList = FillBoSingle(mDataTable);
            if (mSelectedClientSCList != null)
                return BLLCompressor.Serialize<List<SelectedClientSC>>(ref mSelectedClientSCList);
            else return null;
        }

        /// <summary>
        /// Fetches RRN rows for the firm, the date range and the optional vNDRNNO, which is passed
        /// unchanged to the DAL. Unlike GetBoSingleClientRematSetupAndRejectionLetter, this method
        /// always serializes its container, even when FillRRNList returned null for an empty table.
        /// </summary>
        public ServiceResponse GetRRNForClientRematSetupAndRejectionLetter(string vReportName, int vFirmnumber, DateTime vFromdate, DateTime vTodate, int? vNDRNNO)
        {
            ServiceResponse mServiceResponse;
            ListContainer mListContainer = new ListContainer();
            DataTable mDataTable = null;
            List<RptRRNSingleSC> mRptLetterSingleSCList = null;
            if (vReportName == "ClientRematSetupLetter")
            {
                RptClientRematSetupLetterDAL mRptClientRematSetupLetterDAL = new RptClientRematSetupLetterDAL(CurrUserObj);
                mDataTable = mRptClientRematSetupLetterDAL.GetRRNForClientRematSetupLetter(vFirmnumber, vFromdate, vTodate, vNDRNNO);
            }
            else if (vReportName == "ClientRematRejectionLetter")
            {
                RptClientRematRejectionLetterDAL mRptClientRematRejectionLetterDAL = new RptClientRematRejectionLetterDAL(CurrUserObj);
                mDataTable = mRptClientRematRejectionLetterDAL.GetRRNForClientRematRejectionLetter(vFirmnumber, vFromdate, vTodate, vNDRNNO);
            }
            mRptLetterSingleSCList = FillRRNList(mDataTable);
            mListContainer.Add(mRptLetterSingleSCList);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Builds the letter payload. The DAL returns a DataSet whose TblMain table holds the
        /// letter rows and whose optional TblAuthSign table holds the signature data. The container
        /// receives the mapped rows first and the signature object second.
        /// </summary>
        public ServiceResponse GetDataForClientRematSetupAndRejectionLetter(RptClientRematSetupAndRejectionParamSC vRptClientRematSetupAndRejectionParamSC, string vReportName)
        {
            ListContainer mListContainer = new ListContainer() { AllowIndexing = true };
            DataTable mDataTable = null;
            DataSet Ds = null;

            List<RptClientRematSetupAndRejectionSC> mClientRematSetupAndRejectionSCList = null;
            // Starts as an empty object, so when TblAuthSign is missing or has no rows the
            // container still carries a non-null signature entry.
            PrintAuthoriseSignNameSC mRptPrintAuthorisedSignatureSotreSC = new PrintAuthoriseSignNameSC();

            if (vReportName == "ClientRematSetupLetter")
            {
                RptClientRematSetupLetterDAL mRptClientRematSetupLetterDAL = new RptClientRematSetupLetterDAL(CurrUserObj);
                Ds = mRptClientRematSetupLetterDAL.GetDataForClientRematSetupLetter(vRptClientRematSetupAndRejectionParamSC);
                // DataTableCollection's string indexer returns null for a table name that is not
                // present, and the check below treats that the same as an empty table.
                mDataTable = Ds.Tables["TblMain"];
                if (Ds.Tables["TblAuthSign"] != null && Ds.Tables["TblAuthSign"].Rows.Count != 0)
                    mRptPrintAuthorisedSignatureSotreSC = FillPrintAuthorisedData(Ds.Tables["TblAuthSign"]);
                if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

                // Setup rows build their sort key from NSORTORDER in the parameters; see
                // FillRematSetupLetter.
                mClientRematSetupAndRejectionSCList = FillRematSetupLetter(mDataTable, vRptClientRematSetupAndRejectionParamSC);
            }
            else if (vReportName == "ClientRematRejectionLetter")
            {
                RptClientRematRejectionLetterDAL mRptClientRematRejectionLetterDAL = new RptClientRematRejectionLetterDAL(CurrUserObj);
                Ds = mRptClientRematRejectionLetterDAL.GetDataForClientRematRejectionLetter(vRptClientRematSetupAndRejectionParamSC);
                mDataTable = Ds.Tables["TblMain"];
                if (Ds.Tables["TblAuthSign"] != null && Ds.Tables["TblAuthSign"].Rows.Count != 0)
                    mRptPrintAuthorisedSignatureSotreSC = FillPrintAuthorisedData(Ds.Tables["TblAuthSign"]);
                if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

                // Rejection letters number and sort rows by client only, without the RRF number.
                mClientRematSetupAndRejectionSCList = FillClientRematRejectionLetter(mDataTable, vRptClientRematSetupAndRejectionParamSC);
            }
            // A report name that matches neither branch skips both, so the list added here is
            // null.
            mListContainer.Add(mClientRematSetupAndRejectionSCList);
            mListContainer.Add(mRptPrintAuthorisedSignatureSotreSC);
            return BLLCompressor.Serialize<ListContainer>(ref mListContainer);
        }

        /// <summary>
        /// Numbers consecutive rows that share a key from 1 upward and restarts at 1 whenever the
        /// key differs from the one in the previous call. Only adjacent runs are counted: keys A,
        /// A, B, A give 1, 2, 1, 1. Rows therefore need to arrive grouped by key for the numbers to
        /// count within each group, and the LINQ projection calls this in table order.
        /// </summary>
        private int GetSerialNO(string vNewCombination)
        {
            // On a new instance OldSerialCombination is null, so the first non-null key starts the
            // count at 1.
            if (OldSerialCombination != vNewCombination)
            {
                SRNO = 1;
                OldSerialCombination = vNewCombination;
                return SRNO;
            }
            else
            {
                SRNO++;
                return SRNO;
            }
        }

        /// <summary>
        /// Returns the same sort index for consecutive equal keys and a new, higher index when the
        /// key changes. With SpecialIndex at 5 and Z as the last key, the keys X, X, Y, X give 6,
        /// 6, 7, 8. Because the counter is static and never reset, indexes keep rising from one
        /// report to the next, so only their relative order within a single report carries meaning.
        /// </summary>
        public static int GetSpecialIndex(string vCombination)
        {
            lock (SpecialIndexLock)
            {
                // The first call in the process compares against null, so any non-null key
                // receives index 1.
                if (OldCombination != vCombination)
                {
                    OldCombination = vCombination;
                    SpecialIndex++;
                    return SpecialIndex;
                }
                else return SpecialIndex;
            }
        }

        /// <summary>
        /// Maps each row into a SelectedClientSC; the status field is read from the
        /// cdpstatusdescription column. It returns null instead of an empty list when there are no
        /// rows, which makes the caller return null too.
        /// </summary>
        private static List<SelectedClientSC> FillBoSingle(DataTable vDataTable)
        {
            List<SelectedClientSC> mBoSingleList = null;
            // Rows is read directly, so vDataTable must not be null.
            if (vDataTable.Rows.Count == 0) return null;
            mBoSingleList = (from DataRow dr in vDataTable.Rows
                             select new SelectedClientSC
                             {
                                 nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                 cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                                 cClientName = BLLConverter.GetString(dr, "cClientName"),
                                 cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                                 cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                                 cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                                 cGroupCode = BLLConverter.GetString(dr, "cgroupcode")
                             }
                             ).ToList();
            return mBoSingleList;
        }

        /// <summary>
        /// Maps RRN rows into RptRRNSingleSC objects. Zero rows give null, and the caller still
        /// adds that null to its container.
        /// </summary>
        private List<RptRRNSingleSC> FillRRNList(DataTable vDataTable)
        {
            List<RptRRNSingleSC> mRRnList = null;
            if (vDataTable.Rows.Count == 0) return null;
            mRRnList = (from DataRow dr in vDataTable.Rows
                        select new RptRRNSingleSC
                        {
                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                            NRRNNUMBER = BLLConverter.GetInt32(dr, "NRRNNUMBER"),
                            NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                        }
                             ).ToList();
            return mRRnList;
        }

        /// <summary>
        /// Maps setup-letter rows in table order, so the serial and sort-index helpers see the rows
        /// in the order the DAL returned them.
        /// </summary>
        private List<RptClientRematSetupAndRejectionSC> FillRematSetupLetter(DataTable mDataTable, RptClientRematSetupAndRejectionParamSC vRptClientRematSetupAndRejectionParamSC)
        {
            // Clears the serial state so numbering starts at 1 with this report's first row,
            // whatever an earlier call on this instance left behind.
            SRNO = 0;
            OldSerialCombination = string.Empty;
            List<RptClientRematSetupAndRejectionSC> mClientRematSetupAndRejectionSCList = null;

            if (mDataTable.Rows.Count == 0) return null;
            // ToList runs the deferred query inside the lock, so every GetSpecialIndex call for
            // this report happens under it and no other report's keys can fall between two of this
            // report's rows. Without materializing the results inside the lock, the query would
            // run after the lock had been released.
            lock (SpecialIndexLock) mClientRematSetupAndRejectionSCList = (from DataRow dr in mDataTable.Rows
                                                   select new RptClientRematSetupAndRejectionSC
                                                   {
                                                       // Each field reads the column of the same name
                                                       // unless noted here. CCLIENTCITY joins pin, state
                                                       // and country as "P, S, C". The phone number is
                                                       // trimmed and given a "Tel No. : " prefix, or left
                                                       // empty when blank. CCLIENTSHNAME is the second and
                                                       // third holder names joined with a comma, and empty
                                                       // when the second name is blank. CDPID and
                                                       // CLastClientId split the BO id at position 8:
                                                       // 1234567800001234 gives 12345678 and 00001234, so
                                                       // the id needs at least 16 characters. NSRNO counts
                                                       // by BO id plus RRF number. The sort key is RTA id,
                                                       // name, BO id, RRF when NSORTORDER is 0, and
                                                       // otherwise RTA id, BO id, name, RRF.
                                                       INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                                       NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                       NRRNNUMBER = BLLConverter.GetInt32(dr, "NRRNNUMBER"),

                                                       NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                                                       NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                                       CLOTTYPE = BLLConverter.GetString(dr, "CLOTTYPE"),
                                                       NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                                       DLOCKINRELEASEDATE = BLLConverter.GetNullableDateTime(dr, "DLOCKINRELEASEDATE"),

                                                       CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                       CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                       CRRFNUMBER = BLLConverter.GetString(dr, "CRRFNUMBER"),
                                                       CRRNSTATUS = BLLConverter.GetString(dr, "CRRNSTATUS"),
                                                       DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),

                                                       NLOCKINCODE = BLLConverter.GetInt32(dr, "NLOCKINCODE"),

                                                       CDPINTERNALREFERENCENO = BLLConverter.GetString(dr, "CDPINTERNALREFERENCENO"),
                                                       CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                       CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                       CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                                                       CLOCKINSTATUS = BLLConverter.GetString(dr, "CLOCKINSTATUS"),
                                                       CSECURITYDESCRIPTION = BLLConverter.GetString(dr, "CSECURITYDESCRIPTION"),

                                                       CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                       CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                                       CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                       CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITYPIN") + ", " + BLLConverter.GetString(dr, "CCLIENTSTATE") + ", " + BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),

                                                       CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                                                       CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                                                       CCLIENTTELEPHONENO = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim(),
                                                       CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),

                                                       CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                       CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),

                                                       CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),
                                                       CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                                       CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                                       CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                                                       CLastClientId = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8),
                                                       NSRNO = GetSerialNO(BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRRFNUMBER")),

                                                       CITPANNUMBERORIGNAL = BLLConverter.GetString(dr, "citpannumber"),
                                                       CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                                                       CITPANNUMBER = BLLConverter.GetString(dr, "citpannumber"),
                                                       CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),

                                                       CEMAILADDRESSORIGNAL = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                       SPECIALINDEXFORSORT = GetSpecialIndex(vRptClientRematSetupAndRejectionParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRRFNUMBER") : BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CRRFNUMBER"))

                                                   }).ToList();
            return mClientRematSetupAndRejectionSCList;
        }

        /// <summary>
        /// Maps rejection-letter rows in table order, using the same serial and sort-index helpers
        /// as the setup builder.
        /// </summary>
        private List<RptClientRematSetupAndRejectionSC> FillClientRematRejectionLetter(DataTable vDataTable, RptClientRematSetupAndRejectionParamSC vRptClientRematSetupAndRejectionParamSC)
        {
            List<RptClientRematSetupAndRejectionSC> mClientRematRejectionLetterSCList = null;

            if (vDataTable.Rows.Count == 0) return null;
            // As in the setup builder, the query is materialized under SpecialIndexLock, so this
            // report's sort indexes form one unbroken run.
            lock (SpecialIndexLock) mClientRematRejectionLetterSCList = (from DataRow dr in vDataTable.Rows
                                                 select new RptClientRematSetupAndRejectionSC
                                                 {
                                                     // CREJREMARK and CREMARKS get a fixed label in front
                                                     // of non-blank text and are empty otherwise.
                                                     // CCLIENTTELEPHONENO combines phone and fax, each
                                                     // trimmed and followed by a space: phone " 123 " and
                                                     // fax "456" give "Tel No. : 123 Fax : 456 ". CDPID
                                                     // and CCLIENTID split the BO id at position 8, so
                                                     // the id needs at least 16 characters. The PAN and
                                                     // email "ORIGNAL" fields read the same columns as
                                                     // their plain counterparts. NSRNO counts by BO id
                                                     // alone. The sort key is name then BO id when
                                                     // NSORTORDER is 0, and BO id then name otherwise.
                                                     INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                                     NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                     CRRFNUMBER = BLLConverter.GetString(dr, "CRRFNUMBER"),
                                                     CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                     NDEMATREJECTEDQTY = BLLConverter.GetInt32(dr, "NDEMATREJECTEDQTY"),
                                                     DCLOSEDATE = BLLConverter.GetDateTime(dr, "DCLOSEDATE"),
                                                     CRRNSTATUS = BLLConverter.GetString(dr, "CRRNSTATUS"),
                                                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),

                                                     CREJREMARK = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREJREMARK")) ? "CDSL Reason : " + BLLConverter.GetString(dr, "CREJREMARK") : "",
                                                     CREMARKS = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREMARKS")) ? " Dp Remarks : " + BLLConverter.GetString(dr, "CREMARKS") : "",
                                                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                     CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                     NRRNNUMBER = BLLConverter.GetInt32(dr, "NRRNNUMBER"),

                                                     CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                     CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                                     CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),

                                                     CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITYPIN") + ", " + BLLConverter.GetString(dr, "CCLIENTSTATE") + ", " + BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                                                     CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                                                     CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),

                                                     CCLIENTTELEPHONENO = (string.Concat(string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " ")),
                                                     CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),

                                                     CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                     CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),

                                                     CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                                     CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                                     CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                                                     NSRNO = GetSerialNO(BLLConverter.GetString(dr, "CCLIENTBOID")),

                                                     CCLIENTID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8),

                                                     CITPANNUMBERORIGNAL = BLLConverter.GetString(dr, "citpannumber"),
                                                     CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                                                     CITPANNUMBER = BLLConverter.GetString(dr, "citpannumber"),
                                                     CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),

                                                     CEMAILADDRESSORIGNAL = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                     CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),

                                                     SPECIALINDEXFORSORT = GetSpecialIndex(vRptClientRematSetupAndRejectionParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME"))

                                                 }).ToList();
            return mClientRematRejectionLetterSCList;
        }

        /// <summary>
        /// Maps the signature table into a single PrintAuthoriseSignNameSC through
        /// ReaderHelper.Single. Null or empty input gives null, although both callers only call
        /// this when the table has rows.
        /// </summary>
        private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC vPrintAuthorisedData = null;
            if (vDataTable == null || vDataTable.Rows.Count == 0) return null;
            vPrintAuthorisedData = ReaderHelper.Single<PrintAuthoriseSignNameSC>(vDataTable.Rows,
                      dr => new PrintAuthoriseSignNameSC()
                      {
                          CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                          CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY"),
                      }
                      );
            return vPrintAuthorisedData;
        }
    }
}
