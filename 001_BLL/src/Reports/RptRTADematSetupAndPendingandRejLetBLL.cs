/*
 * Turns registrar letter queries into compressed service responses for three letter kinds: demat
 * rejection, demat setup and pending requests. The list methods pick a data-access class by
 * comparing the form name with WindowType names. They read a DataTable for a firm and period and
 * map it to registrar rows or request-number rows. The print methods deserialize a
 * RRptRTADematLetterSC request and fetch a DataSet whose TblMain holds letter rows and whose
 * TblAuthSign holds the signatory, then return both mapped in one ListContainer. While mapping,
 * rows get a serial number and a group index from static counters that compare each row with the
 * one before, so the DAL's row order decides how letters are numbered and grouped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL;
using DAL.Reports;
using DAL.Reports.Letters;
using Model;
using Model.Authentication;
using Model.Reports;

namespace BLL.Reports
{
    /// <summary>
    /// Holds the current user per instance, but its grouping counters are static per thread, so
    /// every instance on the same thread shares them.
    /// </summary>
    public sealed class RptRTADematSetupAndPendingandRejLetBLL
    {
        /// <summary>
        /// User context passed to every DAL object this class creates; the constructor sets it
        /// once.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Key of the previous GetSerialNO call; a different key restarts SRNO at 1.
        /// </summary>
        [ThreadStatic]
        private static string OldSerialCombination = null;
        /// <summary>
        /// Running serial number within the current key group, returned by GetSerialNO.
        /// </summary>
        [ThreadStatic]
        private static int SRNO = 0;
        /// <summary>
        /// Key of the previous GetSpecialIndex call.
        /// </summary>
        [ThreadStatic]
        private static string OldCombination = null;
        /// <summary>
        /// Count of key changes so far, which GetSpecialIndex returns as the group number. All four
        /// statics are reset at the start of each fill method.
        /// </summary>
        [ThreadStatic]
        private static int SpecialIndex = 0;

        /// <summary>
        /// Keeps the caller's user so that each DAL call runs under it; nothing else is set up.
        /// </summary>
        public RptRTADematSetupAndPendingandRejLetBLL(Model.Authentication.UserSC vCurrUserObj)
            : base()
        {
            CurrUserObj = vCurrUserObj;
        }

        #region RTA LIST TABLE

        /// <summary>
        /// Returns the registrars that have letter data for the firm, as a compressed list of code
        /// and name. vFormnm must equal one of three WindowType names, and the pending branch uses
        /// only the firm number and ignores both dates. When no name matches, LCSC stays null and
        /// the method returns null instead of a response.
        /// </summary>
        public ServiceResponse GetRTALISTSingleData(string vFormnm, int vFirnumber, DateTime vFromDate, DateTime vToDate)
        {
            List<SelectedRTASC> LCSC = null;
            ListContainer ListCon = new ListContainer();

            // Each branch creates its own DAL under the current user; the three names differ, so
            // at most one branch runs.
            if (vFormnm == WindowType.RTADematRejLetter.ToString())
            {
                RptRTADematRejLetDAL LetterDAL = new RptRTADematRejLetDAL(CurrUserObj);
                System.Data.DataTable vDataTable = LetterDAL.GetRTADematRejectionListSingleData(vFirnumber, vFromDate, vToDate);
                // A null or empty table is reported through DALException.SendMessage before the
                // rows are mapped.
                if (vDataTable == null || vDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                LCSC = FillRTALISTDATASC(vDataTable);
            }
            if (vFormnm == WindowType.RTAPendingLetter.ToString())
            {
                RTAPendingLetDAL LetterDAL = new RTAPendingLetDAL(CurrUserObj);
                System.Data.DataTable vDataTable = LetterDAL.GetRTADematPendingListSingleData(vFirnumber);
                if (vDataTable == null || vDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                LCSC = FillRTALISTDATASC(vDataTable);
            }
            if (vFormnm == WindowType.RTADematSetupLetter.ToString())
            {
                RptRTADematSetupLetDAL LetterDAL = new RptRTADematSetupLetDAL(CurrUserObj);
                System.Data.DataTable vDataTable = LetterDAL.GetRTADematSetupListSingleData(vFirnumber, vFromDate, vToDate);
                if (vDataTable == null || vDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                LCSC = FillRTALISTDATASC(vDataTable);
            }

            // The bare list is serialized here, not wrapped in a ListContainer as
            // GetRTAListSingleDrnData does.
            if (LCSC != null) return BLLCompressor.Serialize(ref LCSC);
            else return null;
        }

        /// <summary>
        /// Lists dematerialisation request numbers for the firm, filtered by vnsrno, using the same
        /// form-name dispatch as GetRTALISTSingleData. Unlike that method it always returns a
        /// response: the list goes into a ListContainer and is serialized, and the list is null
        /// when no form name matched.
        /// </summary>
        public ServiceResponse GetRTAListSingleDrnData(string vFormnm, int vFirnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            ServiceResponse ServiceResponseSC = null;
            List<RptRtaDrnSC> DRNSC = null;
            ListContainer ListCon = new ListContainer();

            if (vFormnm == WindowType.RTADematRejLetter.ToString())
            {
                RptRTADematRejLetDAL LetterDAL = new RptRTADematRejLetDAL(CurrUserObj);
                System.Data.DataTable vDataTable = LetterDAL.GetRTADematRejectionListSingleDrnData(vFirnumber, vFromDate, vToDate, vnsrno);
                if (vDataTable == null || vDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                DRNSC = FillRTADrnLISTDATASC(vDataTable);
            }
            if (vFormnm == WindowType.RTAPendingLetter.ToString())
            {
                RTAPendingLetDAL LetterDAL = new RTAPendingLetDAL(CurrUserObj);
                // The pending query takes only the firm and vnsrno; the dates are not passed.
                System.Data.DataTable vDataTable = LetterDAL.GetRTADematPendListSingleDrnData(vFirnumber, vnsrno);
                if (vDataTable == null || vDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                DRNSC = FillRTADrnLISTDATASC(vDataTable);
            }
            if (vFormnm == WindowType.RTADematSetupLetter.ToString())
            {
                RptRTADematSetupLetDAL LetterDAL = new RptRTADematSetupLetDAL(CurrUserObj);
                System.Data.DataTable vDataTable = LetterDAL.GetRTADematSetupListSingleDrnData(vFirnumber, vFromDate, vToDate, vnsrno);
                if (vDataTable == null || vDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                DRNSC = FillRTADrnLISTDATASC(vDataTable);
            }
            // The client reads the request numbers from this container rather than from a bare
            // list.
            ListCon.Add(DRNSC);

            ServiceResponseSC = BLLCompressor.Serialize(ref ListCon);
            return ServiceResponseSC;

        }
        #endregion

        #region  RTA DEMAT REJECTION
        /// <summary>
        /// Builds the rejection letter. The request goes to the rejection DAL, TblMain is mapped
        /// into letter rows and TblAuthSign into the signatory, and both return together in one
        /// compressed ListContainer.
        /// </summary>
        public ServiceResponse GetLetRTADematRejDataPrint(ServiceRequest vServiceRequest)
        {
            // The request carries the filters plus the NSORTORDER, IsISINWISE and IsRTAWISE
            // options that the row mapping reads.
            RRptRTADematLetterSC vRRptRTADematLetterSC = BLLCompressor.DeSerialize<RRptRTADematLetterSC>(vServiceRequest);
            PrintAuthoriseSignNameSC vPrintAuthorisedSignNameSC = new PrintAuthoriseSignNameSC();
            DataTable vDatatable = new DataTable();
            DataSet vDataset = new DataSet();
            ListContainer ListCon = new ListContainer();

            RptRTADematRejLetDAL LetterDAL = new RptRTADematRejLetDAL(CurrUserObj);
            // The DataSet must contain a TblMain table: Tables returns null for a missing name,
            // and the Rows access that follows would then throw.
            vDataset = LetterDAL.GetRTADematRejectionData(vRRptRTADematLetterSC);
            vDatatable = vDataset.Tables["TblMain"];
            if (vDatatable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
            // Mapping resets the static counters first, so the serial and group numbers of this
            // letter start fresh.
            List<RptRTADematRejLetSC> vRptRTADematRejLetSC = FillReportRTADematRejSC(vDatatable, vRRptRTADematLetterSC);
            if (vDataset.Tables["TblAuthSign"] != null && vDataset.Tables["TblAuthSign"].Rows.Count != 0)
                vPrintAuthorisedSignNameSC = FillPrintAuthorisedData(vDataset.Tables["TblAuthSign"]);
            // Rows and signatory travel as one collection, so the report gets both from a single
            // response.
            ListCon.AddCollection(vRptRTADematRejLetSC, vPrintAuthorisedSignNameSC);

            if (ListCon == null)
            {
                return null;
            }
            else
            {
                return BLLCompressor.Serialize(ref ListCon);
            }
        }


        /// <summary>
        /// Maps request-number rows. An empty table gives null rather than an empty list. The firm
        /// number is read as Int16 here, while the letter rows read it as Int32.
        /// </summary>
        public static List<RptRtaDrnSC> FillRTADrnLISTDATASC(DataTable VDataTable)
        {
            List<RptRtaDrnSC> RTALISTOBJLIST = null;

            if (VDataTable.Rows.Count == 0) return null;
            else
            {
                RTALISTOBJLIST = VDataTable.Rows.Cast<DataRow>().Select(dr => new RptRtaDrnSC()
                {
                    NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                    NRTACODE = BLLConverter.GetInt64(dr, "NRTACODE"),
                    CRTANAME = BLLConverter.GetString(dr, "CRTANAME"),
                    NDEMATREQUESTNUMBER = BLLConverter.GetInt64(dr, "NDEMATREQUESTNUMBER")

                }).ToList();
                return RTALISTOBJLIST;
            }
        }

        /// <summary>
        /// Maps registrar rows to code and name only and ignores any other columns; an empty table
        /// gives null.
        /// </summary>
        public static List<SelectedRTASC> FillRTALISTDATASC(DataTable VDataTable)
        {
            List<SelectedRTASC> RTALISTOBJLIST = null;

            if (VDataTable.Rows.Count == 0) return null;
            else
            {
                RTALISTOBJLIST = VDataTable.Rows.Cast<DataRow>().Select(dr => new SelectedRTASC()
                {
                    NRTACODE = BLLConverter.GetInt64(dr, "NRTACODE"),
                    CRTANAME = BLLConverter.GetString(dr, "CRTANAME")
                }).ToList();
                return RTALISTOBJLIST;
            }

        }

        /// <summary>
        /// Maps rejection rows to letter lines and gives each row its group and serial numbers.
        /// Select runs row by row in table order inside ToList, and GetSpecialIndex and GetSerialNO
        /// compare each key with the previous row's. NSORTORDER 0 puts the registrar first name
        /// before the id in the RTANMLIST, RTAIDADDR and numbering keys, and any other value puts
        /// the id first; INDEX uses the opposite order. With id 12, name ABC and address X,
        /// NSORTORDER 0 gives RTANMLIST ABC12X and INDEX input 12ABCX.
        /// </summary>
        public List<RptRTADematRejLetSC> FillReportRTADematRejSC(DataTable vDataTable, RRptRTADematLetterSC vRRptRTADematRejLetSC)
        {
            // With the counters back at null and 0, the first row's key differs from the stored
            // one, so it gets serial 1 and special index 1.
            OldSerialCombination = null;
            SRNO = 0;
            OldCombination = null;
            SpecialIndex = 0;
            List<RptRTADematRejLetSC> RptRTADematRejLetSCLIST = new List<RptRTADematRejLetSC>();
            // The numbering key adds client name and BOID to the registrar name, id and address,
            // so numbering restarts for each client account under a registrar; keys A, A, B give
            // NSRNO 1, 2, 1 and NSPECIALINDEX 1, 1, 2. CRTAPHONE1 becomes "Telephone : p1 , p2"
            // only when phone 1 is not null. CDPID and CCLIENTID take the first and second eight
            // characters of CCLIENTBOID, so a BOID shorter than 16 characters makes Substring
            // throw. CRTAAddress passes the address lines with trailing spaces, and its fourth
            // part joins city, state and phone 1 with no separator.
            RptRTADematRejLetSCLIST = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptRTADematRejLetSC
            {
                INDEX = BLLHelper.ApplyIndex(vRRptRTADematRejLetSC.NSORTORDER == 0 ? Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CRTAADDRESS1") : BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAADDRESS1")),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDEMATREQUESTNUMBER"),
                NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                NDEMATREJECTEDQTY = BLLConverter.GetDouble(dr, "NDEMATREJECTEDQTY"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CRTAADDRESS1 = BLLConverter.GetString(dr, "CRTAADDRESS1"),
                CRTAADDRESS2 = BLLConverter.GetString(dr, "CRTAADDRESS2"),
                CRTAADDRESS3 = BLLConverter.GetString(dr, "CRTAADDRESS3"),
                DCLOSEDATE = BLLConverter.GetDateTime(dr, "dclosedate"),
                CRTACITY = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP"),
                CRTASTATE = BLLConverter.GetString(dr, "CRTASTATE") + ", " + BLLConverter.GetString(dr, "CRTACOUNTRY"),
                CRTAPHONE1 = BLLConverter.GetString(dr, "CRTAPHONE1") != null ? "Telephone : " + BLLConverter.GetString(dr, "CRTAPHONE1") + " , " + BLLConverter.GetString(dr, "CRTAPHONE2") : null,
                CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                RTAIDADDR = vRRptRTADematRejLetSC.NSORTORDER != 0 ? Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRTAADDRESS1") : Convert.ToString(BLLConverter.GetString(dr, "CRTAFIRSTNAME")) + BLLConverter.GetInt32(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRTAADDRESS1"),
                RTANMLIST = vRRptRTADematRejLetSC.NSORTORDER == 0 ? Convert.ToString(BLLConverter.GetString(dr, "CRTAFIRSTNAME")) + BLLConverter.GetInt32(dr, "NRTAID") + BLLConverter.GetString(dr, "CRTAADDRESS1") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CRTAADDRESS1"),
                NSPECIALINDEX = GetSpecialIndex(vRRptRTADematRejLetSC.NSORTORDER != 0 ? Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRTAADDRESS1") : Convert.ToString(BLLConverter.GetString(dr, "CRTAFIRSTNAME")) + BLLConverter.GetInt32(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRTAADDRESS1")),
                NSRNO = GetSerialNO(
                    vRRptRTADematRejLetSC.NSORTORDER != 0 ?
                    Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRTAADDRESS1") :
                    Convert.ToString(BLLConverter.GetString(dr, "CRTAFIRSTNAME")) + BLLConverter.GetInt32(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRTAADDRESS1")),
                CRTAAddress = ReportFormatingHelper.FormatAddress(BLLConverter.GetString(dr, "CRTAADDRESS1") + " ", BLLConverter.GetString(dr, "CRTAADDRESS2") + " ", BLLConverter.GetString(dr, "CRTAADDRESS3") + " ", BLLConverter.GetString(dr, "CRTACITY") + BLLConverter.GetString(dr, "CRTASTATE") + BLLConverter.GetString(dr, "CRTAPHONE1")),
                CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                CCLIENTID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8),
                CRTAEMAILID = BLLConverter.GetString(dr, "CRTAEMAIL")

            }).ToList();
            // An empty table yields an empty list here, never null.
            return RptRTADematRejLetSCLIST;

        }


        #endregion

        #region RTA DEMAT SETUP
        /// <summary>
        /// Same flow as GetLetRTADematRejDataPrint, using the setup DAL and the setup row mapping.
        /// </summary>
        public ServiceResponse GetLetRTADematSetupDataPrint(ServiceRequest vServiceRequest)
        {
            RRptRTADematLetterSC vRRptRTADematLetterSC = BLLCompressor.DeSerialize<RRptRTADematLetterSC>(vServiceRequest);
            ListContainer ListCon = new ListContainer();
            PrintAuthoriseSignNameSC vPrintAuthorisedSignNameSC = new PrintAuthoriseSignNameSC();
            DataTable vDatatable = new DataTable();
            DataSet vDataset = new DataSet();

            RptRTADematSetupLetDAL LetterDAL = new RptRTADematSetupLetDAL(CurrUserObj);
            vDataset = LetterDAL.GetRTADematSetupData(vRRptRTADematLetterSC);
            vDatatable = vDataset.Tables["TblMain"];
            if (vDatatable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
            // For an empty table this list is null rather than empty.
            List<RptRTADematSetupLetSC> vRptRTADematSetupLetSC = FillReportRTADematSetupSC(vDatatable, vRRptRTADematLetterSC);
            if (vDataset.Tables["TblAuthSign"] != null && vDataset.Tables["TblAuthSign"].Rows.Count != 0)
                vPrintAuthorisedSignNameSC = FillPrintAuthorisedData(vDataset.Tables["TblAuthSign"]);
            ListCon.AddCollection(vRptRTADematSetupLetSC, vPrintAuthorisedSignNameSC);

            if (ListCon == null)
            {
                return null;
            }
            else
            {
                return BLLCompressor.Serialize(ref ListCon);
            }
        }

        public static List<RptRTADematSetupLetSC> FillReportRTADematSetupSC(DataTable vDataTable, RRptRTADematLetterSC vRRptRTADematLetterSC)
        {
            OldSerialCombination = null;
            SRNO = 0;
            OldCombination = null;
            SpecialIndex = 0;
            List<RptRTADematSetupLetSC> RptRTADematSetupLetSCLIST = new List<RptRTADematSetupLetSC>();
            // A null or empty table returns null, not the empty list created above.
            if ((vDataTable == null) || vDataTable.Rows.Count == 0) return null;
            else
            {
                // CLOTNO reads "Lot No : n" only for a positive lot number and is null otherwise.
                // CLOCKINSTATUS shows "No" for N and a single space for anything else. Second and
                // third holders join the trimmed title, first, middle and last names with no
                // spaces between them, and show -NIL- when all four are blank. CTOTALQTY puts the
                // quantity first, then MyNumberConverter's text for its absolute value in
                // brackets, so a negative quantity keeps its sign only in the digits.
                // TranSubTranno reads "n Sub transaction : m".
                RptRTADematSetupLetSCLIST = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptRTADematSetupLetSC
                {
                    INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "NRTAID")),
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                    NDEMATREQUESTNUMBER = BLLConverter.GetInt64(dr, "NDEMATREQUESTNUMBER"),
                    NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                    NDEMATREQQTY = BLLConverter.GetDouble(dr, "NDEMATREQQTY"),
                    CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                    DDRNSETUPDATE = BLLConverter.GetDateTime(dr, "DDRNSETUPDATE"),
                    NNOOFCERTIFICATES = BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    CLOTNO = BLLConverter.GetInt32(dr, "NLOTNO") > 0 ? "Lot No : " + Convert.ToString(BLLConverter.GetInt32(dr, "NLOTNO")) : null,
                    CRTAADDRESS1 = BLLConverter.GetString(dr, "CRTAADDRESS1"),
                    CRTAADDRESS2 = BLLConverter.GetString(dr, "CRTAADDRESS2"),
                    CRTAADDRESS3 = BLLConverter.GetString(dr, "CRTAADDRESS3"),
                    CRTACITY = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP"),
                    CRTASTATE = BLLConverter.GetString(dr, "CRTASTATE") + ", " + BLLConverter.GetString(dr, "CRTACOUNTRY"),
                    CRTAZIP = BLLConverter.GetString(dr, "CRTAZIP"),
                    CRTAPHONE1 = BLLConverter.GetString(dr, "CRTAPHONE1") != null ? "Telephone : " + BLLConverter.GetString(dr, "CRTAPHONE1") + " , " + BLLConverter.GetString(dr, "CRTAPHONE2") : null,
                    CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2"),
                    CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                    CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                    NDRNNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                    CISINDESC = BLLConverter.GetString(dr, "ISINDESC"),
                    CLOCKINSTATUS = BLLConverter.GetString(dr, "CLOCKINSTATUS") == "N" ? "No" : " ",
                    CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
                    CSECONDHOLDER = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CSHTITLE").Trim() + BLLConverter.GetString(dr, "CSHFIRSTNAME").Trim() + BLLConverter.GetString(dr, "CSHMIDDLENAME").Trim() + BLLConverter.GetString(dr, "CSHLASTNAME").Trim()) ? BLLConverter.GetString(dr, "CSHTITLE").Trim() + BLLConverter.GetString(dr, "CSHFIRSTNAME").Trim() + BLLConverter.GetString(dr, "CSHMIDDLENAME").Trim() + BLLConverter.GetString(dr, "CSHLASTNAME").Trim() : "-NIL-",
                    CTHIRDHOLDER = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CTHTITLE").Trim() + BLLConverter.GetString(dr, "CTHFIRSTNAME").Trim() + BLLConverter.GetString(dr, "CTHMIDDLENAME").Trim() + BLLConverter.GetString(dr, "CTHLASTNAME").Trim()) ? BLLConverter.GetString(dr, "CTHTITLE").Trim() + BLLConverter.GetString(dr, "CTHFIRSTNAME").Trim() + BLLConverter.GetString(dr, "CTHMIDDLENAME").Trim() + BLLConverter.GetString(dr, "CTHLASTNAME").Trim() : "-NIL-",
                    CTOTALQTY = BLLConverter.GetDouble(dr, "NDEMATREQQTY") + " ( " + MyNumberConverter.Convert(Math.Abs(BLLConverter.GetDouble(dr, "NDEMATREQQTY"))) + " )",
                    CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                    CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                    CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                    CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                    CCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITY") + " " + BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                    CSTATECOUNTRY = BLLConverter.GetString(dr, "CCLIENTSTATE") + ", " + BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                    CSECURITYDESCRIPTION = BLLConverter.GetString(dr, "CSECURITYDESCRIPTION"),
                    NTRANSACTION = BLLConverter.GetInt64(dr, "NTRANSACTION"),
                    NSUBTRANSACTION = BLLConverter.GetInt64(dr, "NSUBTRANSACTION"),
                    TranSubTranno = Convert.ToString(BLLConverter.GetInt64(dr, "NTRANSACTION")) + " Sub transaction : " + Convert.ToString(BLLConverter.GetInt64(dr, "NSUBTRANSACTION")),
                    RTAIDADDR = vRRptRTADematLetterSC.IsISINWISE ? vRRptRTADematLetterSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + Convert.ToString(BLLConverter.GetInt32(dr, "NLOTNO")) + BLLConverter.GetString(dr, "CISINCODE") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NLOTNO")) + BLLConverter.GetString(dr, "CISINCODE")
                                                                   : vRRptRTADematLetterSC.IsRTAWISE ? vRRptRTADematLetterSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAADDRESS1") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CRTAADDRESS1")
                                                                   : vRRptRTADematLetterSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAADDRESS1") + Convert.ToString(BLLConverter.GetInt64(dr, "NDEMATREQUESTNUMBER")) + BLLConverter.GetString(dr, "CISINCODE") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CRTAADDRESS1") + Convert.ToString(BLLConverter.GetInt64(dr, "NDEMATREQUESTNUMBER")) + BLLConverter.GetString(dr, "CISINCODE"),
                    NSPECIALINDEX = GetSpecialIndex(BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetInt32(dr, "NRTAID") + BLLConverter.GetString(dr, "CRTAADDRESS1")),
                    NSRNO = GetSerialNO(vRRptRTADematLetterSC.IsISINWISE ? vRRptRTADematLetterSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + Convert.ToString(BLLConverter.GetInt32(dr, "NLOTNO")) + BLLConverter.GetString(dr, "CISINCODE") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NLOTNO")) + BLLConverter.GetString(dr, "CISINCODE")
                                                                     : vRRptRTADematLetterSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAADDRESS1") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CRTAADDRESS1"))
                }).ToList();
                return RptRTADematSetupLetSCLIST;
            }
        }

        /// <summary>
        /// Numbers rows within runs of equal keys: a key that differs from the previous call's
        /// restarts at 1, and an equal key adds 1. Only the immediately previous key is kept, so
        /// keys A, A, A, B, A give 1, 2, 3, 1, 1. Rows must therefore arrive sorted by key for each
        /// group to be numbered as one run.
        /// </summary>
        private static int GetSerialNO(string vNewCombination)
        {
            if (OldSerialCombination != vNewCombination)
            {
                SRNO = 1;
                OldSerialCombination = vNewCombination;
                return SRNO;
            }
            else
            {
                SRNO = SRNO + 1;
                return SRNO;
            }
        }

        /// <summary>
        /// Counts key changes. The first call after a reset, and every call whose key differs from
        /// the previous one, adds 1; an equal key returns the current value. Keys A, A, B, A give
        /// 1, 1, 2, 3, so a key that comes back after another key gets a new number. This method is
        /// public but works on the same static state as the fill methods.
        /// </summary>
        public static int GetSpecialIndex(string vCombination)
        {
            if (OldCombination != vCombination)
            {
                OldCombination = vCombination;
                SpecialIndex = SpecialIndex + 1;
                return SpecialIndex;
            }
            else
                return SpecialIndex;
        }


        #endregion

        #region RTA Pending
        /// <summary>
        /// Builds the pending letter through the pending DAL and FillReportRTAPendingSC, and
        /// returns rows and signatory in one compressed ListContainer like the other print methods.
        /// </summary>
        public ServiceResponse GetLetRTAPendDataPrint(ServiceRequest vServiceRequest)
        {
            RRptRTADematLetterSC vRRptRTADematLetterSC = BLLCompressor.DeSerialize<RRptRTADematLetterSC>(vServiceRequest);
            List<ReportRTAPendingSC> vReportRTAPendingSCLIST = null;
            PrintAuthoriseSignNameSC vPrintAuthorisedSignNameSC = new PrintAuthoriseSignNameSC();
            DataTable vDatatable = new DataTable();
            DataSet vDataset = new DataSet();
            ListContainer ListCon = new ListContainer();

            RTAPendingLetDAL LetterDAL = new RTAPendingLetDAL(CurrUserObj);
            vDataset = LetterDAL.GetReportRTAPending(vRRptRTADematLetterSC);
            vDatatable = vDataset.Tables["TblMain"];
            if (vDatatable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
            // Pending rows carry no serial number, only the group index from GetSpecialIndex.
            vReportRTAPendingSCLIST = FillReportRTAPendingSC(vDatatable, vRRptRTADematLetterSC);
            if (vDataset.Tables["TblAuthSign"] != null && vDataset.Tables["TblAuthSign"].Rows.Count != 0)
                vPrintAuthorisedSignNameSC = FillPrintAuthorisedData(vDataset.Tables["TblAuthSign"]);
            ListCon.AddCollection(vReportRTAPendingSCLIST, vPrintAuthorisedSignNameSC);

            if (ListCon == null) return null;
            else return BLLCompressor.Serialize(ref ListCon);

        }

        public static List<ReportRTAPendingSC> FillReportRTAPendingSC(DataTable vDataTable, RRptRTADematLetterSC vRRptRTADematLetterSC)
        {
            OldSerialCombination = null;
            SRNO = 0;
            OldCombination = null;
            SpecialIndex = 0;
            List<ReportRTAPendingSC> ReportRTAPendingSCLIST = new List<ReportRTAPendingSC>();
            if ((vDataTable == null) || vDataTable.Rows.Count == 0) return null;
            else
            {
                // CRTACITY reads "city, Pin zip" and CRTASTATE reads "state, country", the same
                // layout as the other two letters.
                ReportRTAPendingSCLIST = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportRTAPendingSC
                {
                    INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "NRTAID")),
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                    NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDEMATREQUESTNUMBER"),
                    NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                    NDEMATREQQTY = BLLConverter.GetDouble(dr, "NDEMATREQQTY"),
                    CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    DDRNSETUPDATE = BLLConverter.GetDateTime(dr, "DDRNSETUPDATE"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    CRTAADDRESS1 = BLLConverter.GetString(dr, "CRTAADDRESS1"),
                    CRTAADDRESS2 = BLLConverter.GetString(dr, "CRTAADDRESS2"),
                    CRTAADDRESS3 = BLLConverter.GetString(dr, "CRTAADDRESS3"),
                    CRTACITY = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP"),
                    CRTASTATE = BLLConverter.GetString(dr, "CRTASTATE") + ", " + BLLConverter.GetString(dr, "CRTACOUNTRY"),
                    CRTAPHONE1 = BLLConverter.GetString(dr, "CRTAPHONE1") != null ? "Telephone : " + BLLConverter.GetString(dr, "CRTAPHONE1") + " , " + BLLConverter.GetString(dr, "CRTAPHONE2") : null,
                    CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2"),
                    CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                    CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                    NAGE = BLLConverter.GetInt32(dr, "NAGE"),
                    RTAIDADDR = vRRptRTADematLetterSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAADDRESS1") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CRTAADDRESS1"),

                    NSPECIALINDEX = GetSpecialIndex(BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetInt32(dr, "NRTAID") + BLLConverter.GetString(dr, "CRTAADDRESS1"))

                }).ToList();
                return ReportRTAPendingSCLIST;
            }

        }


        #endregion

        #region FILL HELPER CLASSES

        /// <summary>
        /// Reads the print-signature value and the signatory name from the TblAuthSign rows through
        /// ReaderHelper.Single. A null or empty table gives null, and this replaces the default
        /// object the print methods created beforehand.
        /// </summary>
        private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC vPrintAuthorisedSignNameSC = null;
            if ((vDataTable == null) || vDataTable.Rows.Count == 0) return null;
            else
            {
                vPrintAuthorisedSignNameSC = ReaderHelper.Single<PrintAuthoriseSignNameSC>(vDataTable.Rows, dr => new PrintAuthoriseSignNameSC
                {
                    CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                    CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY"),

                });
                return vPrintAuthorisedSignNameSC;
            }
        }

        #endregion
    }
}
