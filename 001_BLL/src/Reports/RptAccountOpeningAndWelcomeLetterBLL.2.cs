/*
 * Turns data from the welcome-letter and account-opening-letter DAL classes into serialized lists
 * for printing those two letters. A caller first gets the candidate clients for a firm and date
 * range with GetClientListForAccountOpeningAndWelcomeLetter, then fetches the letter data with
 * GetReportDataForAccountOpeningLetterAndWelcomeLetter. Both methods pick their DAL class from the
 * report name 'WelcomeLetter' or 'ACOpenLet'. Private fill methods map each DataRow to a model
 * object, composing display strings such as city lines, phone lines and enclosure lists. For
 * account opening letters, per-client signatory and POA rows are read from side tables of the same
 * DataSet, and the first matching row is removed from those tables as each client is processed;
 * the user given to the constructor goes to every DAL, and its CISDISABLEMASK value goes to the
 * ReportHoldingBLL getters.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using System;
using DAL.Reports;
using DAL;
using System.Data.Common;
using Chilkat;

namespace BLL.Reports
{
    /// <summary>
    /// Keeps no state besides the current user, and creates a fresh DAL object on every call.
    /// </summary>
    public sealed class RptAccountOpeningAndWelcomeLetterBLL
    {
        /// <summary>
        /// User handed to each DAL constructor. Its CISDISABLEMASK value is also passed into
        /// FillAccountOpeningLetter, where every ReportHoldingBLL getter receives it as vUsername.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Stores the user as given, with no null check, for use by both public methods.
        /// </summary>
        public RptAccountOpeningAndWelcomeLetterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns the clients that can receive a letter for one firm and date range. vReportName
        /// picks the DAL: 'WelcomeLetter' ignores ClientStatus, while 'ACOpenLet' forwards it.
        /// Callers must pass one of these two keys, because the fill step reads Rows from whatever
        /// table was assigned, and for any other name the table stays null.
        /// </summary>
        public ServiceResponse GetClientListForAccountOpeningAndWelcomeLetter(string vReportName, int vFirmnumber, DateTime vFromDate, DateTime vToDate, string ClientStatus = null)
        {
            List<SelectedClientSC> _FinalListForWelcomeAndAccOpenLetter = null;
            DataTable _CommonDatatable = null;

            #region Wellcome Letter
            // The comparison is exact and case-sensitive, so 'welcomeletter' matches neither
            // branch.
            if (vReportName == "WelcomeLetter")
            {
                var _ReportDayToDayDAL = new RptWelcomeLetterDAL(CurrUserObj);
                _CommonDatatable = _ReportDayToDayDAL.GetClientListForWelcomeLetter(vFirmnumber, vFromDate, vToDate);
            }
            #endregion

            #region Account Opening Letter
            else if (vReportName == "ACOpenLet")
            {
                var _ReportDayToDayDAL = new RptAccountOpeningLetterDAL(CurrUserObj);
                _CommonDatatable = _ReportDayToDayDAL.GetClientListForAccountOpeningLetter(vFirmnumber, vFromDate, vToDate, ClientStatus);
            }
            #endregion

            // A table with no rows maps to null, so the caller gets null rather than a serialized
            // empty list; only a non-empty list is passed to BLLCompressor.Serialize.
            _FinalListForWelcomeAndAccOpenLetter = FillClientListForWelcomeAndAccountOpening(_CommonDatatable);
            if (_FinalListForWelcomeAndAccOpenLetter != null)
                return BLLCompressor.Serialize(ref _FinalListForWelcomeAndAccOpenLetter);
            return null;
        }

        /// <summary>
        /// Builds the printable data for one letter type. The DAL returns a DataSet whose 'TblMain'
        /// table has one row per client, plus signature tables and, for account opening, POA rows.
        /// The mapped list is added to a ListContainer under a report key, followed by one
        /// print-signature object. The container then goes through
        /// BLLCompressor.SerializeWithoutZipping rather than the Serialize call used by the client
        /// list method.
        /// </summary>
        public ServiceResponse GetReportDataForAccountOpeningLetterAndWelcomeLetter(RptAccountOpeningAndWelComeLetterParamSC vRptAccountOpeningAndWelComeLetterParamSC, string vReportName)
        {
            var vContainer = new ListContainer { AllowIndexing = true };
            DataTable _DataTableMain = null;


            var vDataSet = new DataSet() { };
            var _ReportName = string.Empty;
            List<RptAccountOpeningAndWelComeLetterSC> _FinalList = null;
            // Starts as an empty object, so the container receives an object rather than null when
            // the signature table is missing or empty.
            PrintAuthoriseSignNameSC mPrintAuthoriseSignNameSC = new PrintAuthoriseSignNameSC();
            #region WellComeLetter

            if (vReportName == "WelcomeLetter")
            {
                // The container key here is 'WelcomLetter', not the request name 'WelcomeLetter';
                // the list is stored under this exact string.
                _ReportName = "WelcomLetter";
                var _ReportDayToDayDAL = new RptWelcomeLetterDAL(CurrUserObj);
                vDataSet = _ReportDayToDayDAL.GetReportDataForWelcomeLetter(vRptAccountOpeningAndWelComeLetterParamSC);
                _DataTableMain = vDataSet.Tables["TblMain"];
                // Welcome letters take the print signature from 'TblAuthSign'. The account opening
                // branch takes it from 'TBLCDSLCOMPANYAuthSign' instead and leaves 'TblAuthSign'
                // for the per-client signatories read in FillAuthoriseNm.
                if ( vDataSet.Tables["TblAuthSign"] != null && vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    mPrintAuthoriseSignNameSC = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);
                // A missing or empty main table is reported through DALException.SendMessage
                // before any mapping is attempted.
                if (_DataTableMain == null || _DataTableMain.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                _FinalList = FillWelcomeLetter(_DataTableMain, vRptAccountOpeningAndWelComeLetterParamSC);
            }

            #endregion

            #region AccountOpeningLetter

            else if (vReportName == "ACOpenLet")
            {
                _ReportName = "ACOpenLet";
                var _ReportDayToDayDAL = new RptAccountOpeningLetterDAL(CurrUserObj);
                vDataSet = _ReportDayToDayDAL.GetReportDataForAccountOpeningLetter(vRptAccountOpeningAndWelComeLetterParamSC);
                _DataTableMain = vDataSet.Tables["TblMain"];
                // The code checks for null as well as for rows, because DataSet.Tables returns
                // null for a table name that is not in the set.
                if (vDataSet.Tables["TBLCDSLCOMPANYAuthSign"] != null && vDataSet.Tables["TBLCDSLCOMPANYAuthSign"].Rows.Count != 0)
                    mPrintAuthoriseSignNameSC = FillPrintAuthorisedData(vDataSet.Tables["TBLCDSLCOMPANYAuthSign"]);
                if (_DataTableMain == null || _DataTableMain.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                // The whole DataSet is passed, not just 'TblMain', because each client row also
                // needs its rows from 'TblAuthSign' and 'TBLCDSLBOPOA'.
                _FinalList = FillAccountOpeningLetter(vDataSet, vRptAccountOpeningAndWelComeLetterParamSC, CurrUserObj.CISDISABLEMASK);
            }

            #endregion

            // If vReportName matched neither branch, this adds an empty key with a null list,
            // followed by the default signature object.
            vContainer.Add(_ReportName, _FinalList);
            vContainer.Add(mPrintAuthoriseSignNameSC);
            return BLLCompressor.SerializeWithoutZipping(ref vContainer);
        }

        #region Private Methods

        /// <summary>
        /// Maps each candidate row to a SelectedClientSC and returns null for a table with no rows.
        /// The opening and closing dates are read as nullable, so clients lacking either date still
        /// map. Lower-case column names such as 'daccountopeningdate' are read exactly as spelled.
        /// </summary>
        private static List<SelectedClientSC> FillClientListForWelcomeAndAccountOpening(DataTable vDataTable)
        {
            List<SelectedClientSC> _FILLLIST = null;
            if (vDataTable.Rows.Count == 0) return null;
            _FILLLIST = (from DataRow dr in vDataTable.Rows
                         select new SelectedClientSC
                         {
                             nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                             cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                             cClientName = BLLConverter.GetString(dr, "cClientName"),
                             cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                             cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                             dAcOpen = BLLConverter.GetNullableDateTime(dr, "daccountopeningdate"),
                             dAcClose = BLLConverter.GetNullableDateTime(dr, "daccountclosingdate"),
                             cClientStatus = BLLConverter.GetString(dr, "cclientstatus")
                         }).ToList();
            return _FILLLIST;
        }

        /// <summary>
        /// Maps each welcome-letter row to one RptAccountOpeningAndWelComeLetterSC and returns null
        /// when the table has no rows. The parameter object is used only for the sort key. Unlike
        /// the account opening mapper, contact fields are copied without the ReportHoldingBLL
        /// getters.
        /// </summary>
        private List<RptAccountOpeningAndWelComeLetterSC> FillWelcomeLetter(DataTable mDataTable, RptAccountOpeningAndWelComeLetterParamSC vRptAccountOpeningAndWelComeLetterParamSC)
        {
            List<RptAccountOpeningAndWelComeLetterSC> _FILLLIST = null;
            if (mDataTable.Rows.Count == 0) return null;
            // CCLIENTCITY joins pin, state and country with ', ' even when parts are empty. 'Pune
            // 411001', 'MH', 'IN' gives 'Pune 411001, MH, IN', and '', 'MH', '' gives ', MH, '.
            // CCLIENTTELEPHONENO adds 'Tel No. : ' and 'Fax : ' parts only for non-blank columns,
            // each trimmed and followed by a space, so phone ' 98200' with a blank fax becomes
            // 'Tel No. : 98200 '.
            _FILLLIST = (from DataRow dr in mDataTable.Rows
                         select new RptAccountOpeningAndWelComeLetterSC
                         {
                             // INDEX comes from BLLHelper.ApplyIndex on the BOID, as in
                             // FillAccountOpeningLetter. SPECIALINDEXFORSORT is the name followed
                             // by the BOID when NSORTORDER is 0, and the BOID followed by the name
                             // for any other value. So name 'ABC' with BOID '1201' gives 'ABC1201'
                             // or '1201ABC'.
                             INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                             CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                             CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                             CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                             CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                             CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                             CCLIENTCITY = String.Join(", ", BLLConverter.GetString(dr, "CCLIENTCITYPIN"), BLLConverter.GetString(dr, "CCLIENTSTATE"), BLLConverter.GetString(dr, "CCLIENTCOUNTRY")),
                             CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                             CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                             CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                             CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") + (String.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),
                             CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                             CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                             CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                             CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                             SPECIALINDEXFORSORT = vRptAccountOpeningAndWelComeLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME")
                         }
                         ).ToList();
            return _FILLLIST;
        }

        /// <summary>
        /// Maps each 'TblMain' row of the account opening DataSet into a letter object. Raw columns
        /// are copied, and display strings for addresses, holders, status codes and enclosures are
        /// composed. Contact and PAN columns are passed through ReportHoldingBLL getters together
        /// with vUsername, and per-client signatory and POA lists are attached. Returns null when
        /// vData is null or 'TblMain' has no rows.
        /// </summary>
        private List<RptAccountOpeningAndWelComeLetterSC> FillAccountOpeningLetter(DataSet vData, RptAccountOpeningAndWelComeLetterParamSC vRReportACOpenSC, string vUsername)
        {
            DataTable vDtAccountOpeningLetter = null;
            // Starts as an empty list, so if the mapping throws and DALException.SendException
            // returns, the method returns this empty list rather than null.
            var _Filllist = new List<RptAccountOpeningAndWelComeLetterSC>();

            // The whole mapping runs inside this try, including the per-row FillAuthoriseNm and
            // FillBoPoa calls, so one failing row abandons every row. The Substring calls set
            // preconditions: the BOID needs at least 8 characters for Substring(3, 5), and CSEX
            // needs at least one character for Substring(0, 1).
            try
            {
                if (vData == null) return null;
                // Only 'TblMain' is walked row by row; the side tables are looked up per client
                // inside the initializer.
                vDtAccountOpeningLetter = vData.Tables["TblMain"];
                if (vDtAccountOpeningLetter.Rows.Count == 0) return null;
                // The client city line appends the trimmed city, then ' Pin : ' plus the pin, then
                // state and country, skipping blanks. 'Pune', '411001', 'MH', 'IN' gives 'Pune
                // Pin : 411001 MH IN', with two spaces because the city part and the pin part each
                // add one. CCLIENTTELEPHONENO passes the 'Tel No. : … Fax : …' line through
                // ReportHoldingBLL.getmobile. When zero-based BOID characters 3 to 7 read '33500'
                // (as in BOID '12033500...'), any 'Tel No.' text is then removed from the result.
                // CCLIENTTELEPHONENOORIGNAL skips getmobile and, for those BOIDs, omits the 'Tel
                // No. : ' prefix.
                _Filllist = (from DataRow dr in vDtAccountOpeningLetter.Rows
                             select new RptAccountOpeningAndWelComeLetterSC
                             {
                                 // A 16-character BOID is split into CDPID, the first 8
                                 // characters, and CLASTCLIENTBOID, the last 8: '1203350000012345'
                                 // gives '12033500' and '00012345'. Other lengths copy the BOID
                                 // into both. DDATEOFBIRTH uses the incorporation date when
                                 // present and the birth date otherwise. cclosureinitby is ' '
                                 // unless the status is C, X, CLS or TBC; then it is 'Dp ' when
                                 // ninitiatedbydp is 0, else 'Bo'. CBSDAACCOUNT maps N or NBSD to
                                 // 'No', Y or BSDA to 'Yes', and anything else to 'Opted out'.
                                 // cholder maps 1/FRH, 2/SRH and 3/TRH to holder labels, else ''.
                                 INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                 CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                                 CBANKACCOUNTTYPEDESC = BLLConverter.GetString(dr, "CBANKACCOUNTTYPEDESC"),
                                 CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                 CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                 CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                                 CPASSWORD = BLLConverter.GetString(dr, "CPASSWORD"),
                                 CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                 CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                 CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                 CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),

                                 CCLIENTCITY = (String.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY")) ? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + " ") +
                                                        (String.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : " Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + " ") +
                                                        (String.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + " ") +
                                                        (String.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),

                                 CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                                 CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                 CCLIENTTELEPHONENO = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(3, 5) == "33500" ? ReportHoldingBLL.getmobile((string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") + ((BLLConverter.GetString(dr, "CCLIENTFAXNO") == " " || BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() == "") ? "" : ("Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " ")), vUsername).Replace("Tel No.", "") : ReportHoldingBLL.getmobile((string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") + ((BLLConverter.GetString(dr, "CCLIENTFAXNO") == " " || BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() == "") ? "" : ("Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " ")), vUsername),
                                 CCLIENTTELEPHONENOORIGNAL = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(3, 5) == "33500" ? (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : (BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")).Trim() + " ") + ((BLLConverter.GetString(dr, "CCLIENTFAXNO") == " " || BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() == "") ? "" : ("Fax : " + (BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim()) + " ")) : (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") + ((BLLConverter.GetString(dr, "CCLIENTFAXNO") == " " || BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() == "") ? "" : ("Fax : " + (BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim()) + " ")),

                                 CCUSTOMERCATEGORY = BLLConverter.GetString(dr, "CCUSTOMERCATEGORY"),
                                 CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
                                 CDIVIDENDBANKACNO = BLLConverter.GetString(dr, "CDIVIDENDBANKACNO"),
                                 CDIVIDENDBANKCODE = BLLConverter.GetString(dr, "CDIVIDENDBANKCODE"),
                                 CDPBANKADDRESS1and2 = (BLLConverter.GetString(dr, "CDPBANKADDRESS1").Trim() + BLLConverter.GetString(dr, "CDPBANKADDRESS2")).Trim(),
                                 CDPBANKADDRESS3citypin = BLLConverter.GetString(dr, "CDPBANKADDRESS3").Trim() + " " + BLLConverter.GetString(dr, "CDPBANKCITY").Trim() + (String.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CDPBANKZIP")) ? "" : " Pin " + BLLConverter.GetString(dr, "CDPBANKZIP").Trim()),
                                 CDPBANKADDRESSSTATECOUNTY = (BLLConverter.GetString(dr, "CDPBANKSTATE").Trim() + " " + BLLConverter.GetString(dr, "CDPBANKCOUNTRY").Trim()).Trim(),
                                 CDPBANKNAME = BLLConverter.GetString(dr, "CDPBANKNAME"),
                                 cAlleasifacility = (BLLConverter.GetString(dr, "ceasiestfacility") == "Y" || BLLConverter.GetString(dr, "ceasifacility") == "Y") ? "Yes" : "No",
                                 CDPINTERNALREFERENCENO = BLLConverter.GetString(dr, "CDPINTERNALREFERENCENO"),
                                 CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                                 CECS = BLLConverter.GetString(dr, "CECS"),
                                 CEMAILADDRESS = ReportHoldingBLL.getemail(BLLConverter.GetString(dr, "CEMAILADDRESS"), vUsername),
                                 CEMAILADDRESSORIGNAL = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                 CFOREIGNADDRESS1 = BLLConverter.GetString(dr, "CFOREIGNADDRESS1"),
                                 CFOREIGNADDRESS2 = BLLConverter.GetString(dr, "CFOREIGNADDRESS2"),
                                 CFOREIGNADDRESS3 = BLLConverter.GetString(dr, "CFOREIGNADDRESS3"),
                                 CFOREIGNCITY = BLLConverter.GetString(dr, "CFOREIGNCITY"),
                                 CFOREIGNCOUNTRY = BLLConverter.GetString(dr, "CFOREIGNCOUNTRY"),
                                 CFOREIGNFAX = BLLConverter.GetString(dr, "CFOREIGNFAX"),
                                 CFOREIGNPHONE = BLLConverter.GetString(dr, "CFOREIGNPHONE"),
                                 CFOREIGNSTATE = BLLConverter.GetString(dr, "CFOREIGNSTATE"),
                                 CFOREIGNZIP = BLLConverter.GetString(dr, "CFOREIGNZIP"),
                                 CITCIRCLEWARDDISTRICT = BLLConverter.GetString(dr, "CITCIRCLEWARDDISTRICT"),
                                 CITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CITPANNUMBER"), vUsername),
                                 CITPANNUMBERORIGNAL = BLLConverter.GetString(dr, "CITPANNUMBER"),
                                 CMASTERPOAID = BLLConverter.GetString(dr, "CMASTERPOAID"),
                                 CPCLIENTADDRESS1 = BLLConverter.GetString(dr, "CPCLIENTADDRESS1"),
                                 CPCLIENTADDRESS2 = BLLConverter.GetString(dr, "CPCLIENTADDRESS2"),
                                 CPCLIENTADDRESS3 = BLLConverter.GetString(dr, "CPCLIENTADDRESS3"),

                                 CPCLIENTCITY = (BLLConverter.GetString(dr, "CPCLIENTCITY") == " " ? "" : BLLConverter.GetString(dr, "CPCLIENTCITY").Trim() + " ") +
                                 (String.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPclientpincode")) ? "" : " Pin : " + BLLConverter.GetString(dr, "CPclientpincode").Trim() + " ") +
                                 (BLLConverter.GetString(dr, "CPclientstate") == " " ? "" : BLLConverter.GetString(dr, "CPclientstate").Trim() + " ") +
                                 (BLLConverter.GetString(dr, "CPclientcountry") == " " ? "" : BLLConverter.GetString(dr, "CPclientcountry").Trim() + " "),

                                 CPCLIENTTELEPHONENO = (String.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPEMAILADDRESS")) ? " " : ReportHoldingBLL.getmobile((string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPCLIENTTELEPHONENO")) ? "" : "Tel No : " + BLLConverter.GetString(dr, "CPCLIENTTELEPHONENO").Trim() + " ") + (BLLConverter.GetString(dr, "CPCLIENTFAXNO") == " " ? "" : "Fax : " + BLLConverter.GetString(dr, "CPCLIENTFAXNO").Trim() + " "), vUsername)),
                                 CPEMAILADDRESS = String.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPEMAILADDRESS")) ? " " : ReportHoldingBLL.getemail(BLLConverter.GetString(dr, "CPEMAILADDRESS"), vUsername),
                                 CPOAID = BLLConverter.GetString(dr, "CPOAID"),
                                 CPTELINDICATOR = BLLConverter.GetString(dr, "CPTELINDICATOR"),
                                 CPURCHASEWAIVER = BLLConverter.GetString(dr, "CPURCHASEWAIVER"),
                                 CRBIAPPROVALDATE = BLLConverter.GetString(dr, "CRBIAPPROVALDATE"),
                                 CRBIREFERENCENO = BLLConverter.GetString(dr, "CRBIREFERENCENO"),
                                 CSEBIROCREGISTRATIONDATE = BLLConverter.GetString(dr, "CSEBIROCREGISTRATIONDATE"),
                                 CSEBIROCREGISTRATIONNO = BLLConverter.GetString(dr, "CSEBIROCREGISTRATIONNO"),
                                 CSHFIRSTNAME = (BLLConverter.GetString(dr, "CSHSUFFIX") == " " ? "" : BLLConverter.GetString(dr, "CSHSUFFIX").Trim() + " ") + (BLLConverter.GetString(dr, "CSHTITLE") == " " ? "" : BLLConverter.GetString(dr, "CSHTITLE").Trim() + " ") + (BLLConverter.GetString(dr, "CSHFIRSTNAME") == " " ? "" : BLLConverter.GetString(dr, "CSHFIRSTNAME").Trim() + " ") + (BLLConverter.GetString(dr, "CSHMIDDLENAME") == " " ? "" : BLLConverter.GetString(dr, "CSHMIDDLENAME").Trim() + " ") + (BLLConverter.GetString(dr, "CSHLASTNAME") == " " ? "" : BLLConverter.GetString(dr, "CSHLASTNAME").Trim() + " "),
                                 CSHITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CSHITPANNUMBER"), vUsername),
                                 CSUBSTATUS = BLLConverter.GetString(dr, "CSUBSTATUS"),
                                 CTAXDEDUCTIONSTATUS = BLLConverter.GetString(dr, "CTAXDEDUCTIONSTATUS"),
                                 CTHFIRSTNAME = (BLLConverter.GetString(dr, "CTHSUFFIX") == " " ? "" : BLLConverter.GetString(dr, "CTHSUFFIX").Trim() + " ") + (BLLConverter.GetString(dr, "CTHTITLE") == " " ? "" : BLLConverter.GetString(dr, "CTHTITLE").Trim() + " ") + (BLLConverter.GetString(dr, "CTHFIRSTNAME") == " " ? "" : BLLConverter.GetString(dr, "CTHFIRSTNAME").Trim() + " ") + (BLLConverter.GetString(dr, "CTHMIDDLENAME") == " " ? "" : BLLConverter.GetString(dr, "CTHMIDDLENAME").Trim() + " ") + (BLLConverter.GetString(dr, "CTHLASTNAME") == " " ? "" : BLLConverter.GetString(dr, "CTHLASTNAME").Trim() + " "),
                                 CTHITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CTHITPANNUMBER"), vUsername),
                                 DACCOUNTCLOSINGDATE = BLLConverter.GetNullableDateTime(dr, "DACCOUNTCLOSINGDATE"),
                                 DACCOUNTOPENINGDATE = BLLConverter.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                                 DDATEOFBIRTH = BLLConverter.GetNullableDateTime(dr, "DDATEOFINCORPORATION") == null ? BLLConverter.GetNullableDateTime(dr, "DDATEOFBIRTH") : BLLConverter.GetNullableDateTime(dr, "DDATEOFINCORPORATION"),
                                 DDATEOFINCORPORATION = BLLConverter.GetNullableDateTime(dr, "DDATEOFINCORPORATION"),
                                 CCUSTOMERSUBSTATUSCODE = BLLConverter.GetString(dr, "CCUSTOMERSUBSTATUSCODE"),
                                 CCUSTOMERCATEGORYCODE = BLLConverter.GetString(dr, "CCUSTOMERCATEGORYCODE"),
                                 NCUSTOMERSTATUSCODE = BLLConverter.GetInt16(dr, "NCUSTOMERSTATUSCODE"),
                                 NEarBOOKNUMBER = BLLConverter.GetInt32(dr, "NEarBOOKNUMBER"),
                                 NEarSTARTCHEQUENO = BLLConverter.GetInt32(dr, "NEarSTARTCHEQUENO"),
                                 NEarTOTALCHEQUES = BLLConverter.GetInt32(dr, "NEarTOTALCHEQUES"),
                                 NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                                 NGenBOOKNUMBER = BLLConverter.GetInt32(dr, "NGenBOOKNUMBER"),
                                 NGenSTARTCHEQUENO = BLLConverter.GetInt32(dr, "NGenSTARTCHEQUENO"),
                                 NGenTOTALCHEQUES = BLLConverter.GetInt32(dr, "NGenTOTALCHEQUES"),
                                 NIndBOOKNUMBER = BLLConverter.GetInt32(dr, "NIndBOOKNUMBER"),
                                 NIndSTARTCHEQUENO = BLLConverter.GetInt32(dr, "NIndSTARTCHEQUENO"),
                                 NIndTOTALCHEQUES = BLLConverter.GetInt32(dr, "NIndTOTALCHEQUES"),
                                 NOffBOOKNUMBER = BLLConverter.GetInt32(dr, "NOffBOOKNUMBER"),
                                 NOffSTARTCHEQUENO = BLLConverter.GetInt32(dr, "NOffSTARTCHEQUENO"),
                                 NOffTOTALCHEQUES = BLLConverter.GetInt32(dr, "NOffTOTALCHEQUES"),
                                 NOnBOOKNUMBER = BLLConverter.GetInt32(dr, "NOnBOOKNUMBER"),
                                 NOnSTARTCHEQUENO = BLLConverter.GetInt32(dr, "NOnSTARTCHEQUENO"),
                                 NOnTOTALCHEQUES = BLLConverter.GetInt32(dr, "NOnTOTALCHEQUES"),


                                 CLASTCLIENTBOID = (BLLConverter.GetString(dr, "CCLIENTBOID").Length == 16 ? BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8) : BLLConverter.GetString(dr, "CCLIENTBOID")),
                                 CDPID = (BLLConverter.GetString(dr, "CCLIENTBOID").Length == 16 ? BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8) : BLLConverter.GetString(dr, "CCLIENTBOID")),

                                 CSEX = BLLConverter.GetString(dr, "CSEX").Substring(0, 1),


                                 cldclientcode = BLLConverter.GetString(dr, "cldclientcode"),
                                 ceasiestfacility = BLLConverter.GetString(dr, "ceasiestfacility"),
                                 ceasifacility = BLLConverter.GetString(dr, "ceasifacility"),
                                 cnationdescription = BLLConverter.GetString(dr, "cnationdescription"),
                                 cclosureinitby = (BLLConverter.GetString(dr, "cclientstatus").Trim() != "C" && BLLConverter.GetString(dr, "cclientstatus").Trim() != "X" && BLLConverter.GetString(dr, "cclientstatus") != "CLS" && BLLConverter.GetString(dr, "cclientstatus") != "TBC") ? " " : BLLConverter.GetInt16(dr, "ninitiatedbydp") == 0 ? "Dp " : "Bo",
                                 CSMSREG = BLLConverter.GetString(dr, "CSMS"),
                                 CDOWNLOADEMAILIDTORTA = BLLConverter.GetString(dr, "CDOWNLOADEMAILIDTORTA"),
                                 CPLPROCESSINGSTANDINST = BLLConverter.GetString(dr, "CPLPROCESSINGSTANDINST"),
                                 CUID = BLLConverter.GetString(dr, "CUID"),
                                 CRGESS = BLLConverter.GetString(dr, "CRGESS"),
                                 CBSDAACCOUNT = ((BLLConverter.GetString(dr, "CBSDAACCOUNT") == "N" || BLLConverter.GetString(dr, "CBSDAACCOUNT") == "NBSD") ? "No" : ((BLLConverter.GetString(dr, "CBSDAACCOUNT").Trim()) == "Y" || BLLConverter.GetString(dr, "CBSDAACCOUNT") == "BSDA") ? "Yes" : "Opted out"),
                                 CARTYPE = BLLConverter.GetString(dr, "CARTYPE").Replace("Annual Report", " "),
                                 cmobilenumber1 = ReportHoldingBLL.getOnlymobile(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"), vUsername),
                                 cdividendbankbranch = BLLConverter.GetString(dr, "cdividendbankbranch"),
                                 cholder = (BLLConverter.GetString(dr, "Cholder").Trim() == "1" || BLLConverter.GetString(dr, "Cholder") == "FRH") ? "1st Holder" : (BLLConverter.GetString(dr, "Cholder") == "2" || BLLConverter.GetString(dr, "Cholder") == "SRH") ? "2nd Holder" : (BLLConverter.GetString(dr, "Cholder") == "3" || BLLConverter.GetString(dr, "Cholder") == "TRH") ? "3rd Holder " : "",
                                 coccupation = BLLConverter.GetString(dr, "coccupation"),
                                 cstdesc = BLLConverter.GetString(dr, "cstdesc"),
                                 csliplist = ((vRReportACOpenSC.IsAgreement ? "# Copy of Agreement. " : "").PadRight(60).Substring(0, 59) + (vRReportACOpenSC.IsDemateList ? "# List of Scrips eligible for Demat" : "")).Trim(),
                                 coffmrkslip = (((vRReportACOpenSC.IsOffmrkslip && BLLConverter.GetInt32(dr, "NOffBOOKNUMBER") > 0) ? "# Off Market Instruction Slip : ( Book - " + String.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NOffBOOKNUMBER")) + " Slips From : " + String.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NOffSTARTCHEQUENO")) + " To " + String.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NOffSTARTCHEQUENO") + BLLConverter.GetInt32(dr, "NOffTOTALCHEQUES") - 1) + " ) " : "").PadRight(60) + ((vRReportACOpenSC.IsInterdeposlip && BLLConverter.GetInt32(dr, "NIndBOOKNUMBER") > 0) ? "> Interdepository Instruction : ( Book - " + String.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NIndBOOKNUMBER")) + " Slips From : " + String.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NIndSTARTCHEQUENO")) + " To " + String.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NIndSTARTCHEQUENO") + BLLConverter.GetInt32(dr, "NIndTOTALCHEQUES") - 1) + " ) " : "").PadRight(60)).Trim(),
                                 conmrkslip = (((vRReportACOpenSC.IsOnmrkslip && BLLConverter.GetInt32(dr, "NOnBOOKNUMBER") > 0) ? "# On Market Instruction Slip : ( Book - " + String.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NOnBOOKNUMBER")) + " Slips From : " + String.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NOnSTARTCHEQUENO")) + " To " + String.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NOnSTARTCHEQUENO") + BLLConverter.GetInt32(dr, "NOnTOTALCHEQUES") - 1) + " ) " : "").PadRight(60) + ((vRReportACOpenSC.IsOnmrkslip && BLLConverter.GetInt32(dr, "NEarBOOKNUMBER") > 0) ? "> Early Pay In Instruction Slip : ( Book - " + String.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NEarBOOKNUMBER")) + " Slips From : " + String.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NEarSTARTCHEQUENO")) + " To " + String.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NEarSTARTCHEQUENO") + BLLConverter.GetInt32(dr, "NEarTOTALCHEQUES") - 1) + " ) " : "").PadRight(60)).Trim(),
                                 cdematreq = ((vRReportACOpenSC.IsDRF ? "# Demat request form(DRF) " : "").PadRight(55).Substring(0, 55) + (vRReportACOpenSC.IsPoaCopy ? "# Certified true copy of POA " : "").PadRight(60)).Trim(),

                                 cgenslip = vRReportACOpenSC.IsGenInst && BLLConverter.GetInt32(dr, "NGenBOOKNUMBER") > 0 ? "> General Instruction  : ( Book - " + String.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NGenBOOKNUMBER")) + " Slips From : " + String.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NGenSTARTCHEQUENO")) + " To " + String.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NGenSTARTCHEQUENO") + BLLConverter.GetInt32(dr, "NGenTOTALCHEQUES") - 1) + " ) " : "",

                                 CFootNote = "Please quote your Client ID - " + BLLConverter.GetString(dr, "CCLIENTBOID") + " in all future communications with us. " + ((vRReportACOpenSC.IsPassword && !String.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cpassword"))) ? " Your Password is " + BLLConverter.GetString(dr, "cpassword") : ""),
                                 CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                                 CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                                 cfeesmaincode = BLLConverter.GetString(dr, "cfeesmaincode"),
                                 CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                                 CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                                 NMCNOMINEENM = (BLLConverter.GetString(dr, "NM1CNOMINEENM") + (!String.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "NM2CNOMINEENM")) ? ", " + BLLConverter.GetString(dr, "NM2CNOMINEENM") : "") + (!String.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "NM3CNOMINEENM")) ? ", " + BLLConverter.GetString(dr, "NM3CNOMINEENM") : "")),
                                 NM1CNOMINEENM = BLLConverter.GetString(dr, "NM1CNOMINEENM"),
                                 NM2CNOMINEENM = BLLConverter.GetString(dr, "NM2CNOMINEENM"),
                                 NM3CNOMINEENM = BLLConverter.GetString(dr, "NM3CNOMINEENM"),
                                 NM1CRESIDUALCODE = BLLConverter.GetString(dr, "NM1CRESIDUALCODE"),
                                 NM2CRESIDUALCODE = BLLConverter.GetString(dr, "NM2CRESIDUALCODE"),
                                 NM3CRESIDUALCODE = BLLConverter.GetString(dr, "NM3CRESIDUALCODE"),
                                 NM1NSHAREPERCENT = BLLConverter.GetInt16(dr, "NM1NSHAREPERCENT"),
                                 NM2NSHAREPERCENT = BLLConverter.GetInt16(dr, "NM2NSHAREPERCENT"),
                                 NM3NSHAREPERCENT = BLLConverter.GetInt16(dr, "NM3NSHAREPERCENT"),
                                 NMGR1CNMGRNAME = BLLConverter.GetString(dr, "NMGR1CNMGRNAME"),
                                 NMGR2CNMGRNAME = BLLConverter.GetString(dr, "NMGR2CNMGRNAME"),
                                 NMGR3CNMGRNAME = BLLConverter.GetString(dr, "NMGR3CNMGRNAME"),
                                 ccasflag = BLLConverter.GetString(dr, "ccasflag"),
                                 cdigitalstatus = BLLConverter.GetString(dr, "cdigitalstatus"),
                                 caidescription = BLLConverter.GetString(dr, "caidescription"),
                                 cshuid = BLLConverter.GetString(dr, "cshuid"),
                                 cthuid = BLLConverter.GetString(dr, "cthuid"),
                                 cpurchasewaiver = BLLConverter.GetString(dr, "cpurchasewaiver"),
                                 ccdslfreez = BLLConverter.GetString(dr, "ccdslfreez"),
                                 cfeesdescription = BLLConverter.GetString(dr, "cfeesdescription"),
                                 ADDRESS = BLLHelper.FormatAddress(BLLConverter.GetString(dr, "CCLIENTADDRESS1"), BLLConverter.GetString(dr, "CCLIENTADDRESS2"), BLLConverter.GetString(dr, "CCLIENTADDRESS3"), BLLConverter.GetString(dr, "CCLIENTCITYPIN"), BLLConverter.GetString(dr, "CCLIENTSTATE") + ", " + BLLConverter.GetString(dr, "CCLIENTCOUNTRY")),
                                 ReportAthoriseSignSC = FillAuthoriseNm(vData.Tables["TblAuthSign"], BLLConverter.GetString(dr, "CCLIENTBOID")),
                                 ReportBoPoaSC = FillBoPoa(vData.Tables["TBLCDSLBOPOA"], BLLConverter.GetString(dr, "CCLIENTBOID")),
                                 CCLIENTTELNODIGITAL = BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"),
                                 coperationdesc = BLLConverter.GetString(dr, "coperationdesc"),
                                 CCUSTOMERPRODUCTNO = BLLConverter.GetString(dr, "ccustomerproductno")
                             }).ToList();
            }
            catch (Exception ex)
            {
                // Any exception raised while mapping is passed to DALException.SendException here.
                DALException.SendException(ex);
            }
            finally
            {
            }
            return _Filllist;
        }

        /// <summary>
        /// Joins the non-blank parts, each followed by a comma: 'Pune', '', 'MH', 'IN' gives
        /// 'Pune,MH,IN,'. When all four parts are blank, the result stays null rather than an empty
        /// string.
        /// </summary>
        private String CombineAddress(string vCity, string vPinCode, string vState, string vCountry)
        {
            string sb = null;
            if (!String.IsNullOrWhiteSpace(vCity))
                sb += vCity + ",";
            if (!String.IsNullOrWhiteSpace(vPinCode))
                sb += vPinCode + ",";
            if (!String.IsNullOrWhiteSpace(vState))
                sb += vState + ",";
            if (!String.IsNullOrWhiteSpace(vCountry))
                sb += vCountry + ",";
            return sb;
        }

        /// <summary>
        /// Returns the per-client signatory rows from 'TblAuthSign' for one BOID, or null when the
        /// table is missing, is empty, or has no row for that BOID. Matching rows are copied into a
        /// new table before mapping, and CASNAME feeds CBOASNAME. Afterwards the first matching row
        /// is removed from the shared table, so the source table shrinks as
        /// FillAccountOpeningLetter walks its clients.
        /// </summary>
        private static List<ReportAthoriseSignSC> FillAuthoriseNm(DataTable vDataTable, String vboid)
        {
            List<ReportAthoriseSignSC> _Filllist;
            if (vDataTable == null || vDataTable.Rows.Count == 0) return null;
            // Field<string> values are compared with string ==, so matching is exact and
            // case-sensitive, and a BOID that differs only by trailing spaces does not match.
            EnumerableRowCollection<DataRow> vTable = vDataTable.AsEnumerable().Where(x => x.Field<string>("CCLIENTBOID") == vboid);
            // CopyToDataTable throws on an empty sequence, which is why Any() is tested first.
            var _FinalPoaDataTable = vTable.Any() ? vTable.CopyToDataTable() : null;
            if (_FinalPoaDataTable == null || _FinalPoaDataTable.Rows.Count == 0) return null;
            _Filllist = (from DataRow dr in _FinalPoaDataTable.Rows
                         select new ReportAthoriseSignSC
                         {
                             CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                             NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                             NASNUMBER = BLLConverter.GetInt32(dr, "NASNUMBER"),
                             CBOASNAME = BLLConverter.GetString(dr, "CASNAME"),
                         }).ToList();
            // Only the first matching row is removed, even when several rows were mapped above, so
            // a later call for the same BOID still finds the remaining ones.
            vDataTable.Rows.Remove(vDataTable.AsEnumerable().Where(x => x.Field<string>("CCLIENTBOID") == vboid).FirstOrDefault());
            return _Filllist;
        }
        /// <summary>
        /// Performs the same lookup as FillAuthoriseNm on 'TBLCDSLBOPOA' for one BOID. It copies
        /// the matching rows, maps them to ReportBoPoaSC with holder labels, then removes the first
        /// matching row from the shared table. Returns null when nothing matches.
        /// </summary>
        private static List<ReportBoPoaSC> FillBoPoa(DataTable vDataTable, String vboid)
        {
            List<ReportBoPoaSC> _Filllist;
            if (vDataTable == null || vDataTable.Rows.Count == 0) return null;
            EnumerableRowCollection<DataRow> vTable = vDataTable.AsEnumerable().Where(x => x.Field<string>("CCLIENTBOID") == vboid);
            var _FinalPoaDataTable = vTable.Any() ? vTable.CopyToDataTable() : null;
            if (_FinalPoaDataTable == null || _FinalPoaDataTable.Rows.Count == 0) return null;
            _Filllist = (from DataRow dr in _FinalPoaDataTable.Rows
                         select new ReportBoPoaSC
                         {
                             // Here the holder code is compared without trimming, whereas
                             // FillAccountOpeningLetter trims it for the '1' check. So '1 ' with a
                             // trailing space gives '' here but '1st Holder' there.
                             CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                             NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                             CPOAID = BLLConverter.GetString(dr, "CPOAID"),
                             CMASTERPOAID = BLLConverter.GetString(dr, "CMASTERPOAID"),
                             CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                             cholder = (BLLConverter.GetString(dr, "Cholder") == "1" || BLLConverter.GetString(dr, "Cholder") == "FRH") ? "1st Holder" : (BLLConverter.GetString(dr, "Cholder") == "2" || BLLConverter.GetString(dr, "Cholder") == "SRH") ? "2nd Holder" : (BLLConverter.GetString(dr, "Cholder") == "3" || BLLConverter.GetString(dr, "Cholder") == "TRH") ? "3rd Holder " : "",
                             CGPABPAFLAG = BLLConverter.GetString(dr, "CGPABPAFLAG"),
                         }).ToList();
            vDataTable.Rows.Remove(vDataTable.AsEnumerable().Where(x => x.Field<string>("CCLIENTBOID") == vboid).FirstOrDefault());
            return _Filllist;
        }

        /// <summary>
        /// Builds the single print-signature object from the rows through ReaderHelper.Single,
        /// taking CPRINTSIGNATURE and CAUTHORISEDSIGNATORY. Returns null for a missing or empty
        /// table. Both call sites check for rows first, so in that case they keep their default
        /// empty object.
        /// </summary>
        private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            var _Single = new PrintAuthoriseSignNameSC();
            if (vDataTable == null || vDataTable.Rows.Count == 0) return null;
            _Single = ReaderHelper.Single(vDataTable.Rows, dr =>
                       new PrintAuthoriseSignNameSC
                       {
                           CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                           CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY"),
                       });
            return _Single;
        }

        #endregion
    }
}
