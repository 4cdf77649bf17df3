/*
 * Builds the data behind two client letters, the welcome letter and the account-opening letter, by
 * reading DAL results and mapping their rows to model objects. A report name, "WelcomeLetter" or
 * "ACOpenLet", selects which DAL class each public method calls: one method returns the client
 * rows for a firm and date range, the other returns the full letter data. For the letter data,
 * TblMain rows become letter records and a one-row signatory table becomes the printed names. For
 * the account-opening letter, each record also gets its signatories from TblAuthSign, and rows are
 * removed from that table as they are attached. Results go back through BLLCompressor, with the
 * letter data inside a ListContainer keyed by report, and the user given to the constructor is
 * passed to every DAL call.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Model;
using Model.Reports;
using Model.Authentication;
using DAL;
using DAL.Reports;
using System.Text;

namespace BLL.Reports
{
    /// <summary>
    /// Holds the current user, and each public call creates its own DAL object from that stored
    /// user.
    /// </summary>
    public sealed class RptAccountOpeningAndWelcomeLetterBLL
    {
        /// <summary>
        /// Set once by the constructor and passed to every DAL constructor. On the account-opening
        /// path its CISDISABLEMASK value also feeds the phone, e-mail and PAN formatting.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        int i = 1;
        public RptAccountOpeningAndWelcomeLetterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Fetches the client rows for a firm and date range from the DAL that matches vReportName.
        /// ClientStatus is forwarded only on the "ACOpenLet" path and is ignored for the welcome
        /// letter. Callers must pass one of the two handled names, because the fill step reads Rows
        /// of the resulting table without a null check. Returns null when the query yields no rows,
        /// and otherwise the list serialized by BLLCompressor.Serialize.
        /// </summary>
        public ServiceResponse GetClientListForAccountOpeningAndWelcomeLetter(string vReportName, int vFirmnumber, DateTime vFromDate, DateTime vToDate, string ClientStatus = null)
        {
            List<SelectedClientSC> clientList = null;
            DataTable vDataTable = null;
            // The comparison is exact and case-sensitive, so a name such as "welcomeletter"
            // matches neither branch.
            if (vReportName == "WelcomeLetter")
            {
                RptWelcomeLetterDAL objRptWelcomeLetterDAL = new RptWelcomeLetterDAL(CurrUserObj);
                vDataTable = objRptWelcomeLetterDAL.GetClientListForWelcomeLetter(vFirmnumber, vFromDate, vToDate);
            }
            else if (vReportName == "ACOpenLet")    //Account Opening Letter
            {
                RptAccountOpeningLetterDAL objRptAccountOpeningLetterDAL = new RptAccountOpeningLetterDAL(CurrUserObj);
                vDataTable = objRptAccountOpeningLetterDAL.GetClientListForAccountOpeningLetter(vFirmnumber, vFromDate, vToDate, ClientStatus);
            }

            // Both DAL paths must return the same columns, because one mapper reads firm number,
            // BOID, name, branch, family, the opening and closing dates and cclientstatus from
            // either table.
            clientList = FillClientListForWelcomeAndAccountOpening(vDataTable);
            // A null list means no rows, and in that case the method returns null rather than a
            // serialized empty list.
            if (clientList != null)

                return BLLCompressor.Serialize<List<SelectedClientSC>>(ref clientList);
            return null;
        }
        /// <summary>
        /// Builds the printable data for either letter. Each branch loads a DataSet from its DAL,
        /// maps the main rows from TblMain and, when present, reads the printed signatory names
        /// from a one-row table: TblAuthSign for the welcome letter and TblCompanyAuthSign for the
        /// account-opening letter. The letter list and the names go into a ListContainer, which is
        /// serialized without zipping. A report name other than the two handled leaves the
        /// container key empty and the list null.
        /// </summary>
        public ServiceResponse GetReportDataForAccountOpeningLetterAndWelcomeLetter(RptAccountOpeningAndWelComeLetterParamSC vRptAccountOpeningAndWelComeLetterParamSC, string vReportName)
        {
            ListContainer lstContainerobj = new ListContainer { AllowIndexing = true };
            DataTable dt = null;
            DataSet ds = null;
            string rptName = string.Empty;
            List<RptAccountOpeningAndWelComeLetterSC> welcomeLetterAccountOpeningLetter = null;
            // Starts as an empty object, so the container always receives a names entry even when
            // the signatory table is missing or empty.
            PrintAuthoriseSignNameSC printNames = new PrintAuthoriseSignNameSC();
            if (vReportName == "WelcomeLetter")
            {
                rptName = "WelcomLetter";
                RptWelcomeLetterDAL objRptWelcomeLetterDAL = new RptWelcomeLetterDAL(CurrUserObj);
                ds = objRptWelcomeLetterDAL.GetReportDataForWelcomeLetter(vRptAccountOpeningAndWelComeLetterParamSC);
                // DataTableCollection's string indexer returns null for an absent table, so the
                // null tests below cover both a missing table and an empty one.
                dt = ds.Tables["TblMain"];
                   if (ds.Tables["TblAuthSign"] != null && ds.Tables["TblAuthSign"].Rows.Count != 0)
                    printNames = FillPrintAuthorisedData(ds.Tables["TblAuthSign"]);
                // An empty result is reported through DALException.SendMessage with a user-facing
                // message before any mapping takes place.
                if (dt == null || dt.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                // The welcome letter needs only TblMain, so only that table is handed on, together
                // with the parameters that control the sort key.
                welcomeLetterAccountOpeningLetter = FillWelcomeLetter(dt, vRptAccountOpeningAndWelComeLetterParamSC);

            }
            else if (vReportName == "ACOpenLet")
            {
                rptName = "ACOpenLet";
                RptAccountOpeningLetterDAL objRptAccountOpeningLetterDAL = new RptAccountOpeningLetterDAL(CurrUserObj);
                ds = objRptAccountOpeningLetterDAL.GetReportDataForAccountOpeningLetter(vRptAccountOpeningAndWelComeLetterParamSC);
                dt = ds.Tables["TblMain"];
                // Unlike the welcome letter, the printed names here come from TblCompanyAuthSign.
                // TblAuthSign holds per-client signatories, which FillAccountOpeningLetter reads
                // later.
                if (ds.Tables["TblCompanyAuthSign"] != null && ds.Tables["TblCompanyAuthSign"].Rows.Count != 0)
                    printNames = FillPrintAuthorisedData(ds.Tables["TblCompanyAuthSign"]);
                if (dt == null || dt.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                // The whole DataSet is passed because the mapper reads both TblMain and
                // TblAuthSign. The user's CISDISABLEMASK goes in as the mapper's third parameter.
                welcomeLetterAccountOpeningLetter = FillAccountOpeningLetter(ds, vRptAccountOpeningAndWelComeLetterParamSC, CurrUserObj.CISDISABLEMASK);

            }


            // The list is stored under the report key, "WelcomLetter" (spelled as here) for the
            // welcome letter or "ACOpenLet" for the account-opening letter. The consumer must look
            // the list up with that exact string.
            lstContainerobj.Add(rptName, welcomeLetterAccountOpeningLetter);
            lstContainerobj.Add(printNames);

            // Unlike the client list, which goes through BLLCompressor.Serialize, this result uses
            // SerializeWithoutZipping.
            return BLLCompressor.SerializeWithoutZipping<ListContainer>(ref lstContainerobj);
        }

        /// <summary>
        /// Maps every row of a client-list table to a SelectedClientSC. A table with no rows
        /// returns null, so callers never get an empty list from this method. The opening and
        /// closing dates are read as nullable, so rows without them still map.
        /// </summary>
        private static List<SelectedClientSC> FillClientListForWelcomeAndAccountOpening(DataTable vDataTable)
        {
            List<SelectedClientSC> clientList = null;

            if (vDataTable.Rows.Count == 0)
                return null;
            clientList = vDataTable.Rows.Cast<DataRow>()
                                .Select(dr => new SelectedClientSC
                                {
                                    nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                    cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                                    cClientName = BLLConverter.GetString(dr, "cClientName"),
                                    cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                                    cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                                    dAcOpen = BLLConverter.GetNullableDateTime(dr, "daccountopeningdate"),
                                    dAcClose = BLLConverter.GetNullableDateTime(dr, "daccountclosingdate"),
                                    cClientStatus=BLLConverter.GetString(dr, "cclientstatus")
                                }).ToList();
            return clientList;

        }
        /// <summary>
        /// Maps TblMain rows to welcome-letter records, one per row, or returns null when there are
        /// no rows. CCLIENTCITY joins pin, state and country with ", " in that order, and blank
        /// parts keep their separators: "411001", "" and "India" give "411001, , India". The "Tel
        /// No. : " part is dropped only when the telephone value is exactly a single space. The
        /// "Fax : " part is dropped when the fax value is null or whitespace. For example, phone
        /// "2222" with a blank fax gives "Tel No. : 2222 ".
        /// </summary>
        private List<RptAccountOpeningAndWelComeLetterSC> FillWelcomeLetter(DataTable mDataTable, RptAccountOpeningAndWelComeLetterParamSC vRptAccountOpeningAndWelComeLetterParamSC)
        {

            List<RptAccountOpeningAndWelComeLetterSC> welcomeLetter = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            // SPECIALINDEXFORSORT puts the client name before the BOID when NSORTORDER is 0, and
            // the BOID before the name for any other value.
            welcomeLetter = mDataTable.Rows.Cast<DataRow>()
                                           .Select(dr => new RptAccountOpeningAndWelComeLetterSC
                                           {
                                               INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                               CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                               CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                               CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                               CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                               CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                               CCLIENTCITY = string.Join(", ", BLLConverter.GetString(dr, "CCLIENTCITYPIN"), BLLConverter.GetString(dr, "CCLIENTSTATE"), BLLConverter.GetString(dr, "CCLIENTCOUNTRY")),
                                               CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                                               CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                                               CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                                               CCLIENTTELEPHONENO = (BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") == " " ? ("") : ("Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ")) + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? ("") : ("Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " ")),
                                               CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                                               CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                               CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                               CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                               SPECIALINDEXFORSORT = vRptAccountOpeningAndWelComeLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME")

                                           }).ToList();
            return welcomeLetter;
        }
        /// <summary>
        /// Builds a comma-separated line from city, pin, state and country, skipping null, empty or
        /// whitespace parts and leaving a comma after each part it keeps. For example, "Pune", "",
        /// "MH" and "India" give "Pune,MH,India,". When every part is blank the result stays null
        /// rather than an empty string.
        /// </summary>
        private string CombineAddress(string vCity,string vPinCode,string vState,string vCountry)
        {
            string vComAddress = null;
            if (!string.IsNullOrWhiteSpace(vCity))
                vComAddress = vComAddress + vCity + ",";
            if (!string.IsNullOrWhiteSpace(vPinCode))
                vComAddress = vComAddress +vPinCode + ",";
            if (!string.IsNullOrWhiteSpace(vState))
                vComAddress = vComAddress +vState + ",";
            if (!string.IsNullOrWhiteSpace(vCountry))
                vComAddress = vComAddress +vCountry + ",";

            return vComAddress;
        }
        /// <summary>
        /// Maps each TblMain row of the account-opening DataSet to a letter record. vUsername is
        /// passed with the phone, e-mail and PAN values to ReportHoldingBLL.getmobile, getemail and
        /// getpan, while the ...ORIGNAL fields keep the unprocessed values. Holder names join
        /// suffix, title, first, middle and last name, skip parts equal to a single space and end
        /// with a trailing space. CCLIENTCITY joins city, " Pin : " with the pin, state and
        /// country, skipping blank parts: "Pune", "411001", "MH" and "India" give "Pune  Pin :
        /// 411001 MH India".
        /// </summary>
        private List<RptAccountOpeningAndWelComeLetterSC> FillAccountOpeningLetter(DataSet vData, RptAccountOpeningAndWelComeLetterParamSC vRReportACOpenSC, string vUsername)
        {
            DataTable dt = null;
            // Starts as an empty list and is replaced only after ToList finishes. If mapping
            // throws and DALException.SendException returns, the caller gets this empty list
            // rather than part of the results.
            List<RptAccountOpeningAndWelComeLetterSC> AccOpeningAndWelcomeLetter = new List<RptAccountOpeningAndWelComeLetterSC>();
            // Other derived fields follow these rules. cAlleasifacility is "Yes" when either
            // ceasiestfacility or ceasifacility is "Y". cholder maps Nholder 1, 2 and 3 to holder
            // labels and any other value to "". NMCNOMINEENM always starts with the first nominee
            // and appends the second and third after ", " only when they are non-blank, so "A", ""
            // and "C" give "A, C". CARTYPE has "Annual Report" replaced by a space. CFootNote
            // appends the password only when IsPassword is set and the password is non-blank.
            try
            {

                // A missing DataSet returns null.
                if (vData == null)
                    return null;
                // TblMain supplies the records. TblAuthSign is shared by all of them, and
                // FillAuthoriseNm changes it while ToList walks the rows in table order, so each
                // record sees the table as the earlier records left it.
                dt = vData.Tables["TblMain"];
                // An empty TblMain returns null. A 16-character CCLIENTBOID is split into CDPID
                // (its first 8 characters) and CLASTCLIENTBOID (its last 8), so "1234567800001234"
                // gives "12345678" and "00001234"; any other length copies the whole id into both
                // fields. cclosureinitby is a single space unless cclientstatus is "C" or "X", in
                // which case it is "Dp " when ninitiatedbydp is 0 and "Bo" otherwise. CBSDAACCOUNT
                // maps "N" to "No", "Y" to "Yes" and any other value to "Opted out".
                if (dt.Rows.Count == 0)
                    return null;
                // Each slip line shows the book number and a slip range whose end is start + total
                // - 1, so start 101 and total 25 give "Slips From : 101 To 125". The "{0:0;-0; }"
                // format prints zero as a space. A line appears only when its flag is set and its
                // book number is positive, and both the on-market and early pay-in lines follow
                // IsOnmrkslip. Segments are padded to fixed widths (60, or 59 for csliplist and 55
                // for cdematreq's first part) and then trimmed, so an unset first item leaves only
                // the second text.
                AccOpeningAndWelcomeLetter = dt.Rows.Cast<DataRow>()
                                              .Select(dr => new RptAccountOpeningAndWelComeLetterSC
                   {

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
                       CCLIENTCITY =
                                         (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY")) ? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + " ") +
                                         (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : " Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + " ") +
                                         (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + " ") +
                                         (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),
                       CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                       CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),


                       CCLIENTTELEPHONENO = ReportHoldingBLL.getmobile(((BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") == " " ? ("") : ("Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ")) + (BLLConverter.GetString(dr, "CCLIENTFAXNO") == " " ? ("") : ("Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "))), vUsername),
                       CCLIENTTELEPHONENOORIGNAL = (BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") == " " ? ("") : ("Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ")) + (BLLConverter.GetString(dr, "CCLIENTFAXNO") == " " ? ("") : ("Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " ")),

                       CCUSTOMERCATEGORY = BLLConverter.GetString(dr, "CCUSTOMERCATEGORY"),
                       CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
                       CDIVIDENDBANKACNO = BLLConverter.GetString(dr, "CDIVIDENDBANKACNO"),
                       CDIVIDENDBANKCODE = BLLConverter.GetString(dr, "CDIVIDENDBANKCODE"),

                       CDPBANKADDRESS1and2 = (BLLConverter.GetString(dr, "CDPBANKADDRESS1").Trim() + BLLConverter.GetString(dr, "CDPBANKADDRESS2")).Trim(),
                       CDPBANKADDRESS3citypin = BLLConverter.GetString(dr, "CDPBANKADDRESS3").Trim() + " " + BLLConverter.GetString(dr, "CDPBANKCITY").Trim() + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CDPBANKZIP")) ? " " : (" Pin " + BLLConverter.GetString(dr, "CDPBANKZIP"))).Trim(),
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
                       CPCLIENTCITY =
                                          (BLLConverter.GetString(dr, "CPCLIENTCITY") == " " ? ("") : BLLConverter.GetString(dr, "CPCLIENTCITY").Trim() + " ") +
                                          (BLLConverter.GetString(dr, "CPclientpincode") == " " ? ("") : " Pin : " + BLLConverter.GetString(dr, "CPclientpincode").Trim() + " ") +
                                          (BLLConverter.GetString(dr, "CPclientstate") == " " ? ("") : BLLConverter.GetString(dr, "CPclientstate").Trim() + " ") +
                                          (BLLConverter.GetString(dr, "CPclientcountry") == " " ? ("") : BLLConverter.GetString(dr, "CPclientcountry").Trim() + " "),
                       CPCLIENTTELEPHONENO = ReportHoldingBLL.getmobile(((BLLConverter.GetString(dr, "CPCLIENTTELEPHONENO") == " " ? ("") : ("Tel No : " + BLLConverter.GetString(dr, "CPCLIENTTELEPHONENO").Trim() + " ")) + (BLLConverter.GetString(dr, "CPCLIENTFAXNO") == " " ? ("") : ("Fax : " + BLLConverter.GetString(dr, "CPCLIENTFAXNO").Trim() + " "))), vUsername),
                       CPEMAILADDRESS = ReportHoldingBLL.getemail(BLLConverter.GetString(dr, "CPEMAILADDRESS"), vUsername),
                       CPOAID = BLLConverter.GetString(dr, "CPOAID"),
                       CPTELINDICATOR = BLLConverter.GetString(dr, "CPTELINDICATOR"),
                       CPURCHASEWAIVER = BLLConverter.GetString(dr, "CPURCHASEWAIVER"),

                       CRBIAPPROVALDATE = BLLConverter.GetString(dr, "CRBIAPPROVALDATE"),
                       CRBIREFERENCENO = BLLConverter.GetString(dr, "CRBIREFERENCENO"),
                       CSEBIROCREGISTRATIONDATE = BLLConverter.GetString(dr, "CSEBIROCREGISTRATIONDATE"),
                       CSEBIROCREGISTRATIONNO = BLLConverter.GetString(dr, "CSEBIROCREGISTRATIONNO"),

                       CSHFIRSTNAME = (BLLConverter.GetString(dr, "CSHSUFFIX") == " " ? ("") : BLLConverter.GetString(dr, "CSHSUFFIX").Trim() + ' ') + (BLLConverter.GetString(dr, "CSHTITLE") == " " ? ("") : BLLConverter.GetString(dr, "CSHTITLE").Trim() + ' ') + (BLLConverter.GetString(dr, "CSHFIRSTNAME") == " " ? ("") : BLLConverter.GetString(dr, "CSHFIRSTNAME").Trim() + ' ') + (BLLConverter.GetString(dr, "CSHMIDDLENAME") == " " ? ("") : BLLConverter.GetString(dr, "CSHMIDDLENAME").Trim() + ' ') + (BLLConverter.GetString(dr, "CSHLASTNAME") == " " ? ("") : BLLConverter.GetString(dr, "CSHLASTNAME").Trim() + ' '),
                       CSHITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CSHITPANNUMBER"), vUsername),

                       CSUBSTATUS = BLLConverter.GetString(dr, "CSUBSTATUS"),
                       CTAXDEDUCTIONSTATUS = BLLConverter.GetString(dr, "CTAXDEDUCTIONSTATUS"),

                       CTHFIRSTNAME = (BLLConverter.GetString(dr, "CTHSUFFIX") == " " ? ("") : BLLConverter.GetString(dr, "CTHSUFFIX").Trim() + ' ') + (BLLConverter.GetString(dr, "CTHTITLE") == " " ? ("") : BLLConverter.GetString(dr, "CTHTITLE").Trim() + ' ') + (BLLConverter.GetString(dr, "CTHFIRSTNAME") == " " ? ("") : BLLConverter.GetString(dr, "CTHFIRSTNAME").Trim() + ' ') + (BLLConverter.GetString(dr, "CTHMIDDLENAME") == " " ? ("") : BLLConverter.GetString(dr, "CTHMIDDLENAME").Trim() + ' ') + (BLLConverter.GetString(dr, "CTHLASTNAME") == " " ? ("") : BLLConverter.GetString(dr, "CTHLASTNAME").Trim() + ' '),
                       CTHITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CTHITPANNUMBER"), vUsername),

                       DACCOUNTCLOSINGDATE = BLLConverter.GetNullableDateTime(dr, "DACCOUNTCLOSINGDATE"),
                       DACCOUNTOPENINGDATE = BLLConverter.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                       DDATEOFBIRTH = BLLConverter.GetNullableDateTime(dr, "DDATEOFBIRTH"),
                       DDATEOFINCORPORATION = BLLConverter.GetNullableDateTime(dr, "DDATEOFINCORPORATION"),

                       NBOSUBSTATUS = BLLConverter.GetInt16(dr, "NBOSUBSTATUS"),
                       NCUSTOMERCATEGORYCODE = BLLConverter.GetInt16(dr, "NCUSTOMERCATEGORYCODE"),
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
                       CSEX = BLLConverter.GetString(dr, "CSEX"),
                       cldclientcode = BLLConverter.GetString(dr, "cldclientcode"),
                       ceasiestfacility = BLLConverter.GetString(dr, "ceasiestfacility"),
                       ceasifacility = BLLConverter.GetString(dr, "ceasifacility"),
                       cnationdescription = BLLConverter.GetString(dr, "cnationdescription"),
                       cclosureinitby = (BLLConverter.GetString(dr, "cclientstatus") != "C" && BLLConverter.GetString(dr, "cclientstatus") != "X" ? " " : BLLConverter.GetInt16(dr, "ninitiatedbydp") == 0 ? "Dp " : "Bo"),
                       CSMSREG = BLLConverter.GetString(dr, "CSMS"),
                       CDOWNLOADEMAILIDTORTA = BLLConverter.GetString(dr, "CDOWNLOADEMAILIDTORTA"),
                       CPLPROCESSINGSTANDINST = BLLConverter.GetString(dr, "CPLPROCESSINGSTANDINST"),
                       CUID = BLLConverter.GetString(dr, "CUID"),
                       CRGESS = BLLConverter.GetString(dr, "CRGESS"),
                       CBSDAACCOUNT = BLLConverter.GetString(dr, "CBSDAACCOUNT") == "N" ? "No" : BLLConverter.GetString(dr, "CBSDAACCOUNT") == "Y" ? "Yes" : "Opted out",
                       CARTYPE = BLLConverter.GetString(dr, "CARTYPE").Replace("Annual Report"," "),
                       cmobilenumber1 = ReportHoldingBLL.getmobile(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"), vUsername),
                       cdividendbankbranch = BLLConverter.GetString(dr, "cdividendbankbranch"),
                       cholder = BLLConverter.GetInt16(dr, "Nholder") == 1 ? "1st Holder" : BLLConverter.GetInt16(dr, "Nholder") == 2 ? "2nd Holder" : BLLConverter.GetInt16(dr, "Nholder") == 3 ? "3rd Holder " : "",
                       coccupation = BLLConverter.GetString(dr, "coccupation"),
                       cstdesc = BLLConverter.GetString(dr, "cstdesc"),
                       csliplist = ((vRReportACOpenSC.IsAgreement ? "# Copy of Agreement. " : "").PadRight(60).Substring(0, 59) + (vRReportACOpenSC.IsDemateList ? "# List of Scrips eligible for Demat" : "")).Trim(),
                       coffmrkslip = (
                         ((vRReportACOpenSC.IsOffmrkslip && BLLConverter.GetInt32(dr, "NOffBOOKNUMBER") > 0) ? ("# Off Market Instruction Slip : ( Book - " + string.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NOffBOOKNUMBER")) + " Slips From : " + string.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NOffSTARTCHEQUENO")) + " To " + string.Format("{0:0;-0; }", (BLLConverter.GetInt32(dr, "NOffSTARTCHEQUENO") + BLLConverter.GetInt32(dr, "NOffTOTALCHEQUES") - 1)) + " ) ") : "").PadRight(60) +
                         ((vRReportACOpenSC.IsInterdeposlip && BLLConverter.GetInt32(dr, "NIndBOOKNUMBER") > 0) ? ("> Interdepository Instruction : ( Book - " + string.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NIndBOOKNUMBER")) + " Slips From : " + string.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NIndSTARTCHEQUENO")) + " To " + string.Format("{0:0;-0; }", (BLLConverter.GetInt32(dr, "NIndSTARTCHEQUENO") + BLLConverter.GetInt32(dr, "NIndTOTALCHEQUES") - 1)) + " ) ") : "").PadRight(60)
                         ).Trim(),
                       conmrkslip = (((vRReportACOpenSC.IsOnmrkslip && BLLConverter.GetInt32(dr, "NOnBOOKNUMBER") > 0) ? ("# On Market Instruction Slip : ( Book - " + string.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NOnBOOKNUMBER")) + " Slips From : " + string.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NOnSTARTCHEQUENO")) + " To " + string.Format("{0:0;-0; }", (BLLConverter.GetInt32(dr, "NOnSTARTCHEQUENO") + (BLLConverter.GetInt32(dr, "NOnTOTALCHEQUES")) - 1)) + " ) ") : "").PadRight(60) +
                                    ((vRReportACOpenSC.IsOnmrkslip && BLLConverter.GetInt32(dr, "NEarBOOKNUMBER") > 0) ? ("> Early Pay In Instruction Slip : ( Book - " + string.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NEarBOOKNUMBER")) + " Slips From : " + string.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NEarSTARTCHEQUENO")) + " To " + string.Format("{0:0;-0; }", (BLLConverter.GetInt32(dr, "NEarSTARTCHEQUENO") + (BLLConverter.GetInt32(dr, "NEarTOTALCHEQUES")) - 1)) + " ) ") : "").PadRight(60)).Trim(),


                       cdematreq = ((vRReportACOpenSC.IsDRF ? "# Demat request form(DRF) " : "").PadRight(55).Substring(0, 55) + (vRReportACOpenSC.IsPoaCopy ? "# Certified true copy of POA " : "").PadRight(60)).Trim(),
                       cgenslip = (vRReportACOpenSC.IsGenInst && BLLConverter.GetInt32(dr, "NGenBOOKNUMBER") > 0) ? ("> General Instruction  : ( Book - " + string.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NGenBOOKNUMBER")) + " Slips From : " + string.Format("{0:0;-0; }", BLLConverter.GetInt32(dr, "NGenSTARTCHEQUENO")) + " To " + string.Format("{0:0;-0; }", (BLLConverter.GetInt32(dr, "NGenSTARTCHEQUENO") + BLLConverter.GetInt32(dr, "NGenTOTALCHEQUES") - 1)) + " ) ") : "",
                       CFootNote = "Please quote your Client ID - " + BLLConverter.GetString(dr, "CCLIENTBOID") + " in all future communications with us. " + ((!vRReportACOpenSC.IsPassword || string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cpassword")) ? "" : " Your Password is " + BLLConverter.GetString(dr, "cpassword"))),
                       CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                       CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                       cfeesmaincode = BLLConverter.GetString(dr, "cfeesmaincode"),
                       CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                       CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                       NMCNOMINEENM = BLLConverter.GetString(dr, "NM1CNOMINEENM") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "NM2CNOMINEENM")) ? "" : ", " + BLLConverter.GetString(dr, "NM2CNOMINEENM")) + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "NM3CNOMINEENM")) ? "" : ", " + BLLConverter.GetString(dr, "NM3CNOMINEENM")),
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
                       ADDRESS  = BLLHelper.FormatAddress(BLLConverter.GetString(dr, "CCLIENTADDRESS1"),  BLLConverter.GetString(dr, "CCLIENTADDRESS2"), BLLConverter.GetString(dr, "CCLIENTADDRESS3"), BLLConverter.GetString(dr, "CCLIENTCITYPIN"), BLLConverter.GetString(dr, "CCLIENTSTATE") + ", " + BLLConverter.GetString(dr, "CCLIENTCOUNTRY")),
                       ReportAthoriseSignSC=FillAuthoriseNm(vData.Tables["TblAuthSign"],BLLConverter.GetString(dr, "CCLIENTBOID"))
                       }).ToList();
            }
            catch (Exception ex)
            {
                // Exceptions raised during mapping, including the one from a missing TblMain, are
                // handed to DALException.SendException.
                DALException.SendException(ex);
            }

            return AccOpeningAndWelcomeLetter;
        }
        /// <summary>
        /// Returns the rows of vDataTable whose CCLIENTBOID equals vboid, mapped to signatories, or
        /// null when the table is missing, empty or has no match. After mapping, the first matching
        /// row is removed from vDataTable itself, and only one row per call. For example, a client
        /// with two signatory rows and two TblMain records gets both signatories on the first
        /// record and the one remaining signatory on the second.
        /// </summary>
        private static List<ReportAthoriseSignSC> FillAuthoriseNm(DataTable vDataTable, string vboid)
        {
            if (vDataTable == null || vDataTable.Rows.Count == 0)
               return null;
            // The Where is lazy. Both Any and CopyToDataTable run it before the Remove below, so
            // both see the table unchanged.
            EnumerableRowCollection<DataRow> rows = vDataTable.AsEnumerable().Where(x => x.Field<string>("CCLIENTBOID") == vboid);
            // CopyToDataTable throws on an empty sequence, which is why Any is checked first.
            DataTable tt = !rows.Any() ? null : rows.CopyToDataTable();
            if (tt == null || tt.Rows.Count == 0)
                return null;
            List<ReportAthoriseSignSC> ddd = null;
            ddd = tt.Rows.Cast<DataRow>()
                                                   .Select(dr => new ReportAthoriseSignSC {
                                         CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                         NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                         NASNUMBER = BLLConverter.GetInt32(dr, "NASNUMBER"),
                                         CBOASNAME = BLLConverter.GetString(dr,"CASNAME")
                                     }).ToList();
            // FirstOrDefault cannot return null here, because the checks above proved that at
            // least one match exists.
            vDataTable.Rows.Remove(vDataTable.AsEnumerable().Where(x => x.Field<string>("CCLIENTBOID") == vboid).FirstOrDefault());
            return ddd;
        }
        /// <summary>
        /// Reads the printed-signature and authorised-signatory names from a one-row table and
        /// returns null when the table is missing or empty. Single throws when there is more than
        /// one row, so the table must hold exactly one row.
        /// </summary>
        private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC printAuthorisedName = null;
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                return null;

            printAuthorisedName = vDataTable.Rows.Cast<DataRow>().Select(dr => new PrintAuthoriseSignNameSC
            {
                CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY"),

            }).Single();
            return printAuthorisedName;
        }

    }
     
}
