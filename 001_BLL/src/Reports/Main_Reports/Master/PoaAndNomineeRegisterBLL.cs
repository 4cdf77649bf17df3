/*
 * Serves the power-of-attorney, nominee and client-code registers, with a report-name string
 * choosing the data-layer class. GetClientListForPOAAndNomineeReports returns the clients matching
 * a firm and date range as SelectedClientSC records. GetPOAAndNomineeReportsData returns the full
 * register rows. Each path checks the returned DataTable for null or zero rows through
 * DALException.SendMessage, maps every row with a Fill method and serializes the result into a
 * ServiceResponse. The only shared state is the user object from the constructor, which is handed
 * to each data-layer class, and FormatAddress is called while mapping nominee rows to build a
 * multi-line address.
 */
using Model.Reports;
using System.Collections.Generic;
using System.Data;
using Model;
using System.Linq;
using Model.Authentication;
using DAL.Reports;
using DAL;
using DAL.Reports.Master;
using BelmeRa.DAL.Reports.Main_Reports.Master;

namespace BLL.Reports.Main_Reports.Master
{
    /// <summary>
    /// Each public call creates its own data-layer object, so an instance keeps no per-request
    /// state besides the user.
    /// </summary>
    public sealed class PoaAndNomineeRegisterBLL
    {
        /// <summary>
        /// Passed unchanged to ReportPOARegDAL, ReportNomineeRegDAL and ReportClUccRegDAL on every
        /// call.
        /// </summary>
        private UserSC CurrUserObject { get; set; }
        public PoaAndNomineeRegisterBLL(UserSC vCurrUserObject)
        {
            CurrUserObject = vCurrUserObject;
        }

        /// <summary>
        /// vCode is forwarded only for the nominee register; the POA path ignores it. Both paths
        /// return the same client shape, so FillBoSingle serves both. A report name other than
        /// "POAREGISTER" or "NOMINEEREGISTER" matches no case, so the list stays null and null is
        /// what gets serialized.
        /// </summary>
        public ServiceResponse GetClientListForPOAAndNomineeReports(long vFirmnumber, System.DateTime vFromDate, System.DateTime vToDate, string vCode, string vReportName)
        {
            ServiceResponse lServiceResponse = null;
            List<SelectedClientSC> lSelectedClientSC = null;
            DataTable lBoSingleDataTable = null;
            Model.ListContainer lListContainer = new Model.ListContainer();
            // A string switch matches exactly and case-sensitively, so "poaregister" falls through
            // every case.
            switch (vReportName)
            {
                case "POAREGISTER":
                    lBoSingleDataTable = new ReportPOARegDAL(CurrUserObject).GetBoSingle(vFirmnumber, vFromDate, vToDate);
                    if (lBoSingleDataTable == null || lBoSingleDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                    lSelectedClientSC = FillBoSingle(lBoSingleDataTable);
                    break;
                case "NOMINEEREGISTER":
                    lBoSingleDataTable = new ReportNomineeRegDAL(CurrUserObject).GetBoSingle(vFirmnumber, vFromDate, vToDate, vCode);
                    if (lBoSingleDataTable == null || lBoSingleDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                    lSelectedClientSC = FillBoSingle(lBoSingleDataTable);
                    break;
            }
            // The bare list goes through BLLCompressor.Serialize here, whereas
            // GetPOAAndNomineeReportsData sends a keyed ListContainer through
            // SerializeWithoutZipping.
            lServiceResponse = BLLCompressor.Serialize(ref lSelectedClientSC);
            return lServiceResponse;
        }

        /// <summary>
        /// Returns the rows of one register, chosen by vReportName among "POAREGISTER",
        /// "NOMINEEREGISTER" and "CLUCCREGISTER". The parameter object goes to the data layer
        /// untouched, so this method adds no filters of its own.
        /// </summary>
        public ServiceResponse GetPOAAndNomineeReportsData(PoaAndNomineeRegisterParamSC vPoaAndNomineeRegisterParamSC, string vReportName)
        {
            ServiceResponse lServiceResponse = null;
            // Each result list is stored under the report name as its key, so the caller reads it
            // back with the same string it sent. An unknown report name leaves the container
            // empty, and that empty container is still serialized.
            ListContainer lListContainer = new ListContainer { AllowIndexing = true };
            List<ReportPOARegSC> lReportPOARegSC = null;
            List<ReportNomineeRegSC> lReportNomineeRegSC = null;
            List<ReportClUccRegSC> lReportClUccRegSC = null;

            DataTable lCommonDataTable = null;
            switch (vReportName)
            {
                case "POAREGISTER":
                    lCommonDataTable = new ReportPOARegDAL(CurrUserObject).GetData(vPoaAndNomineeRegisterParamSC);
                    // The || short-circuits, so Rows.Count is read only when the table is not
                    // null; the same guard is repeated in every case.
                    if (lCommonDataTable == null || lCommonDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                    lReportPOARegSC = FillReportPOARegSC(lCommonDataTable);
                    lListContainer.Add(vReportName, lReportPOARegSC);
                    break;
                case "NOMINEEREGISTER":
                    lCommonDataTable = new ReportNomineeRegDAL(CurrUserObject).GetData(vPoaAndNomineeRegisterParamSC);
                    if (lCommonDataTable == null || lCommonDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                    lReportNomineeRegSC = FillReportNomineeRegSC(lCommonDataTable);
                    // The literal key equals the case label, so it matches vReportName just as the
                    // other cases do.
                    lListContainer.Add("NOMINEEREGISTER", lReportNomineeRegSC);
                    break;
                case "CLUCCREGISTER":
                    // The client-code register exists only in this method; the client-list method
                    // has no case for it.
                    lCommonDataTable = new ReportClUccRegDAL(CurrUserObject).GetData(vPoaAndNomineeRegisterParamSC);
                    if (lCommonDataTable == null || lCommonDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                    lReportClUccRegSC = FillReportClUccRegSC(lCommonDataTable);
                    lListContainer.Add(vReportName, lReportClUccRegSC);
                    break;
            }
            lServiceResponse = BLLCompressor.SerializeWithoutZipping(ref lListContainer);
            return lServiceResponse;
        }

        /// <summary>
        /// Joins the non-blank parts in the fixed order: address 1, address 2, address 3,
        /// city-pincode, state-country. IsNullOrWhiteSpace drops null, empty and all-space parts,
        /// so with only city-pincode "X" and state-country "Y" the result is "X" + NewLine + "Y".
        /// Address 1, address 2, address 3 and city-pincode are each followed by Environment.NewLine, while
        /// state-country ends the text without one. When all five are blank the result is an empty
        /// string, never null.
        /// </summary>
        public string FormatAddress(string vAddress1, string vAddress2, string vAddress3, string vCityPincode, string vStateCountry)
        {
            string lString = string.Empty;
            if (!string.IsNullOrWhiteSpace(vAddress1)) lString = vAddress1 + System.Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(vAddress2)) lString = lString + vAddress2 + System.Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(vAddress3)) lString = lString + vAddress3 + System.Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(vCityPincode)) lString = lString + vCityPincode + System.Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(vStateCountry)) lString = lString + vStateCountry;
            return lString;
        }
        /// <summary>
        /// Maps each row to a SelectedClientSC. cClientStatus is filled from the
        /// cdpstatusdescription column rather than from a column of its own name.
        /// </summary>
        private static List<SelectedClientSC> FillBoSingle(System.Data.DataTable vDataTable)
        {
            List<SelectedClientSC> lSelectedClientSC = null;
            // Returns null on an empty table by itself, apart from the caller's guard.
            if (vDataTable.Rows.Count == 0) return null;
            lSelectedClientSC = vDataTable.Rows.Cast<System.Data.DataRow>().Select(dr =>
                                               new SelectedClientSC
                                               {
                                                   nFirmnumber = dr.GetInt32("nFirmnumber"),
                                                   cClientBoId = dr.GetString("cClientBoId"),
                                                   cClientName = dr.GetString("cClientName"),
                                                   cBranchCode = dr.GetString("cBranchCode"),
                                                   cFamilyCode = dr.GetString("cFamilyCode"),
                                                   cClientStatus = dr.GetString("cdpstatusdescription"),
                                                   cGroupCode = dr.GetString("cgroupcode")
                                               }).ToList();
            return lSelectedClientSC;
        }
        /// <summary>
        /// Maps POA rows in table order. The setup date and the two effective dates are read as
        /// nullable dates, and ldclientcode is read from the cldclientcode column.
        /// </summary>
        private List<ReportPOARegSC> FillReportPOARegSC(System.Data.DataTable vDataTable)
        {
            List<ReportPOARegSC> lReportPOARegSC;
            // mSrNo is captured by the Select lambda and pre-incremented for each row. ToList
            // enumerates at once, so three rows get serials 1, 2 and 3 in row order.
            int mSrNo = 0;

            lReportPOARegSC = null;
            if (vDataTable.Rows.Count == 0) return null;

            mSrNo = 0;

            lReportPOARegSC = vDataTable.Rows.Cast<System.Data.DataRow>().Select(dr =>

                                               new ReportPOARegSC
                                               {
                                                   NSERIALNO = ++mSrNo,

                                                   CCLIENTBOID = dr.GetString("CCLIENTBOID"),

                                                   CFIRSTHOLDER = dr.GetString("CFIRSTHOLDER"),

                                                   CSECONDHOLDER = dr.GetString("CSECONDHOLDER"),

                                                   CTHIRDHOLDER = dr.GetString("CTHIRDHOLDER"),

                                                   DPOASETUPDATE = dr.GetNullableDateTime("DPOASETUPDATE"),

                                                   deffectivefromdate = dr.GetNullableDateTime("DEFFECTIVEFROMDATE"),

                                                   deffectiveenddate = dr.GetNullableDateTime("DEFFECTIVEENDDATE"),

                                                   CPOAID = dr.GetString("CPOAID"),

                                                   CDPSTATUSDESCRIPTION = dr.GetString("CDPSTATUSDESCRIPTION"),

                                                   CMASTERPOAID = dr.GetString("CMASTERPOAID"),

                                                   CACCOUNTNAME = dr.GetString("CACCOUNTNAME"),

                                                   CPOATOOPERATEACCOUNT = dr.GetString("CPOATOOPERATEACCOUNT"),

                                                   CGPABPAFLAG = dr.GetString("CGPABPAFLAG"),

                                                   CBRANCHCODE = dr.GetString("CBRANCHCODE"),

                                                   CBRANCHNAME = dr.GetString("CBRANCHNAME"),

                                                   CFAMILYCODE = dr.GetString("CFAMILYCODE"),

                                                   CFAMILYNAME = dr.GetString("CFAMILYNAME"),

                                                   CPOAADDRESS1 = dr.GetString("CPOAADDRESS1"),

                                                   CPOAADDRESS2 = dr.GetString("CPOAADDRESS2"),

                                                   CPOAADDRESS3 = dr.GetString("CPOAADDRESS3"),

                                                   CPOACITY = dr.GetString("CPOACITY"),

                                                   CPOASTATE = dr.GetString("CPOASTATE"),

                                                   CPOACOUNTRY = dr.GetString("CPOACOUNTRY"),

                                                   CPOAPIN = dr.GetString("CPOAPIN"),

                                                   CREMARKS = dr.GetString("CREMARKS"),

                                                   CMAKER = dr.GetString("CMAKER"),

                                                   CCHECKER = dr.GetString("CCHECKER"),
                                                   ldclientcode = dr.GetString("cldclientcode")
                                               }).ToList();

            return lReportPOARegSC;
        }
        /// <summary>
        /// Maps nominee rows with the same capture-and-increment serial numbering as the POA
        /// mapping, starting at 1 on each call. Besides the raw address columns, each record gets
        /// CNOMINEEFULLADDRESS from FormatAddress, an instance method, so this mapping runs on the
        /// instance. Guardian address parts are copied only as raw columns, and no combined
        /// guardian address is built.
        /// </summary>
        private List<ReportNomineeRegSC> FillReportNomineeRegSC(System.Data.DataTable vDataTable)
        {
            List<ReportNomineeRegSC> lReportNomineeRegSC;
            int mSrNo = 0;
            lReportNomineeRegSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mSrNo = 0;
            // City is joined directly to pin to form the city-pincode argument, and state to
            // country to form the state-country argument, so each pair is kept or dropped as one.
            // For example, a blank city with pin "P" still gives a "P" line.
            lReportNomineeRegSC = vDataTable.Rows.Cast<System.Data.DataRow>().Select(dr =>
                                               new ReportNomineeRegSC
                                               {
                                                   NSERIALNO = ++mSrNo,

                                                   NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),

                                                   CCLIENTBOID = dr.GetString("CCLIENTBOID"),

                                                   CDPINTERNALREFERENCENO = dr.GetString("CDPINTERNALREFERENCENO"),

                                                   CNOMINEENAME = dr.GetString("CNOMINEENAME"),

                                                   CNOMINEEADDRESS1 = dr.GetString("CNOMINEEADDRESS1"),

                                                   CNOMINEEADDRESS2 = dr.GetString("CNOMINEEADDRESS2"),

                                                   CMINOR = dr.GetString("CMINOR"),

                                                   DMINORDATEOFBIRTH = dr.GetNullableDateTime("DMINORDATEOFBIRTH"),

                                                   CNOMINEEMIDDLENAME = dr.GetString("CNOMINEEMIDDLENAME"),

                                                   CNOMINEELASTNAME = dr.GetString("CNOMINEELASTNAME"),

                                                   NREGNO = dr.GetInt32("NREGNO"),

                                                   CNOMINEEADDRESS3 = dr.GetString("CNOMINEEADDRESS3"),

                                                   CNOMINEECITY = dr.GetString("CNOMINEECITY"),

                                                   CNOMINEESTATE = dr.GetString("CNOMINEESTATE"),

                                                   CNOMINEECOUNTRY = dr.GetString("CNOMINEECOUNTRY"),

                                                   CNOMINEEPIN = dr.GetString("CNOMINEEPIN"),

                                                   DNOMINEESETUPDATE = dr.GetNullableDateTime("DNOMINEESETUPDATE"),

                                                   CNOMINEEEMAIL = dr.GetString("CNOMINEEEMAIL"),

                                                   CNOMINEEPHONE = dr.GetString("CNOMINEEPHONE"),

                                                   NSHAREPERCENT = dr.GetInt32("NSHAREPERCENT"),

                                                   CRESIDUALCODE = dr.GetString("CRESIDUALCODE"),

                                                   CRELATIONSHIP = dr.GetString("CRELATIONSHIP"),

                                                   CCLIENTNAME = dr.GetString("CCLIENTNAME"),

                                                   CDPSTATUSDESCRIPTION = dr.GetString("CDPSTATUSDESCRIPTION"),

                                                   CBRANCHCODE = dr.GetString("CBRANCHCODE"),

                                                   CFAMILYCODE = dr.GetString("CFAMILYCODE"),

                                                   CCLIENTLDCODE = dr.GetString("cldclientcode"),

                                                   CREMARK = dr.GetString("CREMARK"),

                                                   CNOMINEEFULLADDRESS = FormatAddress(dr.GetString("CNOMINEEADDRESS1"), dr.GetString("CNOMINEEADDRESS2"), dr.GetString("CNOMINEEADDRESS3"), dr.GetString("CNOMINEECITY") + dr.GetString("CNOMINEEPIN"), dr.GetString("CNOMINEESTATE") + dr.GetString("CNOMINEECOUNTRY")),

                                                   CPOAMINORDATE = dr.GetString("CPOAMINORDATE"),

                                                   CNMGUARDIANNAME = dr.GetString("CNMGUARDIANNAME"),

                                                   CNMGUARDIANADDRESS1 = dr.GetString("CNMGUARDIANADDRESS1"),

                                                   CNMGUARDIANADDRESS2 = dr.GetString("CNMGUARDIANADDRESS2"),

                                                   CNMGUARDIANADDRESS3 = dr.GetString("CNMGUARDIANADDRESS3"),

                                                   CNMGUARDIANCITY = dr.GetString("CNMGUARDIANCITY"),

                                                   CNMGUARDIANSTATE = dr.GetString("CNMGUARDIANSTATE"),

                                                   CNMGUARDIANCOUNTRY = dr.GetString("CNMGUARDIANCOUNTRY"),

                                                   CNMGUARDIANPIN = dr.GetString("CNMGUARDIANPIN"),

                                                   CNMGRRESIDUALCODE = dr.GetString("CNMGRRESIDUALCODE"),

                                                   NNMGRSHAREPERCENT = dr.GetInt32("NNMGRSHAREPERCENT"),

                                                   CNMGRRELATION = dr.GetString("CNMGRRELATION")

                                               }).ToList();
            return lReportNomineeRegSC;
        }
        /// <summary>
        /// Maps client-code link rows, without serial numbers. Several fields take a differently
        /// named column: CCONSENTFLAG comes from CCONSENTDESC, CSEGMENTNAME from CSEGMENTDESC and
        /// CexchangeName from CEXCHSHORTCODE, while NCONSENTFLAG keeps the numeric flag.
        /// NEXCHANGEID is read as a 16-bit value and widened to long, which cannot lose digits.
        /// </summary>
        private List<ReportClUccRegSC> FillReportClUccRegSC(System.Data.DataTable vDataTable)
        {
            List<ReportClUccRegSC> lReportClUccRegSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            lReportClUccRegSC = vDataTable.Rows.Cast<System.Data.DataRow>().Select(dr =>
                                               new ReportClUccRegSC
                                               {
                                                   NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),

                                                   CCLIENTBOID = dr.GetString("CCLIENTBOID"),

                                                   CDPINTERNALREFERENCENO = dr.GetString("CDPINTERNALREFERENCENO"),

                                                   CCMID = dr.GetString("CCMID"),

                                                   CTMID = dr.GetString("CTMID"),

                                                   CCONSENTFLAG = dr.GetString("CCONSENTDESC"),

                                                   CLINKSTATUS = dr.GetString("CLINKSTATUS"),

                                                   CSEGMENTCODE = dr.GetString("CSEGMENTCODE"),

                                                   NCONSENTFLAG = dr.GetInt32("NCONSENTFLAG"),

                                                   NEXCHANGEID = (long)dr.GetInt16("NEXCHANGEID"),

                                                   CUCC = dr.GetString("CUCC"),

                                                   CSEGMENTNAME = dr.GetString("CSEGMENTDESC"),

                                                   CCLIENTNAME = dr.GetString("CCLIENTNAME"),

                                                   CexchangeName = dr.GetString("CEXCHSHORTCODE")

                                               }).ToList();
            return lReportClUccRegSC;
        }
    }
}
