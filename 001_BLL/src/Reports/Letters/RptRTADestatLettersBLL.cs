#region NameSpaces
/* System Header */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

/* DAL Header */
using DAL.Reports;

/* BLL Header */
using BLL.EOD;
using BLL.Report;
using BLL;

/* Model Header */
using Model;
using Model.Reports;
using Model.Statements;
using Model.Administration;
using Model.Authentication;
using Model.General;
using Model.EOD;
#endregion

namespace BLL.Reports.Letters
{
    /// <summary>
    /// Turns database rows into report data for letters to registrars (RTAs), either a setup letter
    /// or a rejection letter, chosen by the report name string. Each public method uses that name
    /// to pick the matching DAL class and reads a DataTable or DataSet for the firm and date range
    /// or the parameter object. Private fill helpers map the rows into model lists, and
    /// BLLCompressor.Serialize compresses the result. The letter-data path also reads an optional
    /// signatory table and adds it beside the letter rows in an indexed container. Rejection rows
    /// are numbered through GetSerialNO, whose counter lives in instance fields, so serial numbers
    /// depend on row order and carry over between calls on the same instance.
    /// </summary>
    public sealed class RptRTADestatLettersBLL
    {
        #region PrivateProperty

        /// <summary>
        /// Set once by the constructor and handed to every DAL object built in this class.
        /// </summary>
        UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Key of the run of rows that SRNO is counting. It starts null, so the first non-null key
        /// seen always restarts the count at 1.
        /// </summary>
        private string OldSerialCombination;
        /// <summary>
        /// Running serial within the current key run, shared by all calls made on this instance.
        /// </summary>
        private int SRNO = 0;

        #endregion

        #region Constructor

        public RptRTADestatLettersBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion

        /// <summary>
        /// Returns DRN rows for one firm and date range; vnsrno is passed unchanged to the DAL.
        /// Both report names share FillDRNList, which yields null for an empty table. Any other
        /// name reads nothing, so a null list is what gets added to the container.
        /// </summary>
        public ServiceResponse GetDRNNoListForRTADestatSetupAndRejectionLetters(int vFirmnumber, DateTime vFromdate, DateTime vTodate,long? vnsrno, string vReportName)
        {
            ServiceResponse lServiceResponse = null;
            List<RptRtaDrnSC> lRptRtaDrnSC = null;
            ListContainer lContainer = new ListContainer();
            DataTable lDataTable = null;



            switch (vReportName)
            {
                case "RTADestatSetupLetter":
                    lDataTable = new RptDestatRTASetupLetDAL(this.CurrUserObj).GetDrnSingleRTADestateSetupLetter(vFirmnumber, vFromdate, vTodate, vnsrno);
                    lRptRtaDrnSC = this.FillDRNList(lDataTable);
                    break;
                case "RTADestatRejectionLetter":
                    lDataTable = new RptDestatRTARejLetDAL(this.CurrUserObj).GetDrnSingleRTADestateRejectLetter(vFirmnumber, vFromdate, vTodate, vnsrno);
                    lRptRtaDrnSC = this.FillDRNList(lDataTable);
                    break;
            }
            // The list is wrapped in a ListContainer before compression, unlike
            // GetRTAListForDestatSetupAndRejection, which serializes its list directly, so clients
            // must unpack the two responses differently.
            lContainer.Add(lRptRtaDrnSC);
            lServiceResponse = BLLCompressor.Serialize<ListContainer>(ref lContainer);

            return lServiceResponse;
        }

        /// <summary>
        /// Lists registrar code and name pairs that have letter data for the firm and date range.
        /// </summary>
        public ServiceResponse GetRTAListForDestatSetupAndRejection(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vReportName)
        {
            ServiceResponse lServiceResponse = null;
            DataTable lDataTable = null;
            List<SelectedRTASC> lSelectedRTASC = null;


            switch (vReportName)
            {
                case "RTADestatSetupLetter":
               lDataTable = new RptDestatRTASetupLetDAL(this.CurrUserObj).GetRTADestatSetupListSingleData(vFirmnumber, vFromdate, vTodate);
               // An empty or missing result is handed to DALException.SendMessage with a fixed
               // message before any mapping takes place.
               if (!(lDataTable != null && lDataTable.Rows.Count > 0)) { DAL.DALException.SendMessage("No Data found for this criteria."); }
               lSelectedRTASC = FillRTALISTDATASC(lDataTable);
               break;
                case "RTADestatRejectionLetter":
               lDataTable = new RptDestatRTARejLetDAL(this.CurrUserObj).GetRTADestatRejectListSingleData(vFirmnumber, vFromdate, vTodate);
               if (!(lDataTable != null && lDataTable.Rows.Count > 0)) { DAL.DALException.SendMessage("No Data found for this criteria."); }
               lSelectedRTASC = FillRTALISTDATASC(lDataTable);
               break;
           }


            // Serialized as a bare list with no container. With an unrecognised report name, the
            // null list is what gets serialized.
            lServiceResponse = BLLCompressor.Serialize<List<SelectedRTASC>>(ref lSelectedRTASC);
         

            return lServiceResponse;
        }

        /// <summary>
        /// Builds the full letter rows plus the signatory names. The result container is indexed,
        /// and the letter list is stored under the report name itself, so the client looks it up by
        /// "RTADestatSetupLetter" or "RTADestatRejectionLetter".
        /// </summary>
        public ServiceResponse GetRTADestatSetupAndRejectionLetterData(Model.Reports.RptRTADestatLettersParamSC vRptRTADestatLettersParamSC, string vReportName)
        {
            List<RptRTADestatLettersSC> lRptRTADestatLettersSC = null;
            ListContainer lResultContainer = new ListContainer { AllowIndexing = true };
            // Starts as an empty object so that AddCollection always receives a value, even when
            // TblAuthSign is absent or empty.
            PrintAuthoriseSignNameSC lPrintAuthoriseSignNameSC = new PrintAuthoriseSignNameSC();

            DataTable lDataTable = new DataTable();
            DataSet lDataSet = new DataSet();

            ListContainer Lcontainer = new ListContainer { AllowIndexing = true };

            switch (vReportName)
            {
                case "RTADestatSetupLetter":
                    lDataSet = new RptDestatRTASetupLetDAL(CurrUserObj).GetDataRTADestateSetupLetter(vRptRTADestatLettersParamSC);
                    // Tables are fetched by name. The string indexer of DataTableCollection yields
                    // null for a missing name, which the next check treats the same as a table
                    // with no rows.
                    lDataTable = lDataSet.Tables["TblMain"];
                    if (!(lDataTable != null && lDataTable.Rows.Count > 0)) { DAL.DALException.SendMessage("No Data found for this criteria."); }
                    lRptRTADestatLettersSC = FillRTADestatSetupLetterData(lDataTable, vRptRTADestatLettersParamSC);
                    // The signatory table is optional; only a present, non-empty table replaces
                    // the empty default.
                    if (lDataSet.Tables["TblAuthSign"] != null && lDataSet.Tables["TblAuthSign"].Rows.Count > 0) { lPrintAuthoriseSignNameSC = FillPrintAuthorisedData(lDataSet.Tables["TblAuthSign"]); }
                    lResultContainer.Add("RTADestatSetupLetter", lRptRTADestatLettersSC); lResultContainer.AddCollection(lPrintAuthoriseSignNameSC);
                    break;
                case "RTADestatRejectionLetter":
                    lDataSet = new RptDestatRTARejLetDAL(CurrUserObj).GetDataRTADestateRejectLetter(vRptRTADestatLettersParamSC);
                    lDataTable = lDataSet.Tables["TblMain"];
                    if (!(lDataTable != null && lDataTable.Rows.Count > 0)) { DAL.DALException.SendMessage("No Data found for this criteria."); }
                    // Called through the instance because the rejection mapping numbers its rows
                    // with the serial fields.
                    lRptRTADestatLettersSC = this.FillRTADestatRejectionLetterData(lDataTable, vRptRTADestatLettersParamSC);
                    if (lDataSet.Tables["TblAuthSign"] != null && lDataSet.Tables["TblAuthSign"].Rows.Count > 0) { lPrintAuthoriseSignNameSC = FillPrintAuthorisedData(lDataSet.Tables["TblAuthSign"]); }
                    lResultContainer.Add("RTADestatRejectionLetter", lRptRTADestatLettersSC); lResultContainer.AddCollection(lPrintAuthoriseSignNameSC);
                    break;
            }
            if (lResultContainer == null) { return null; }
            return BLLCompressor.Serialize<ListContainer>(ref lResultContainer);

        }

        #region PrivateMethods


        /// <summary>
        /// Numbers rows within consecutive runs of the same key. A changed key restarts the count
        /// at 1 and a repeated key adds one. For keys A, A, B, A the results are 1, 2, 1, 1: a key
        /// that comes back after another key starts over, so rows must arrive grouped by key to get
        /// one sequence per key.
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
                SRNO = SRNO + 1;
                return SRNO;
            }
        }

        /// <summary>
        /// Maps each row to a DRN item. NRTACODE comes from the NRTAID column and CRTANAME from
        /// CRTAFIRSTNAME. Returns null, not an empty list, when there are no rows.
        /// </summary>
        private List<RptRtaDrnSC> FillDRNList(DataTable vDataTable)
        {
            List<RptRtaDrnSC> lListRptDRNSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            lListRptDRNSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptRtaDrnSC()
            {
                NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                NRTACODE = BLLConverter.GetInt64(dr, "NRTAID"),
                CRTANAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                NDEMATREQUESTNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER"),
            }).ToList();

            return lListRptDRNSC;
        }

        /// <summary>
        /// Maps the registrar code and name columns one-to-one; returns null for an empty table.
        /// </summary>
        private static List<SelectedRTASC> FillRTALISTDATASC(DataTable VDataTable)
        {
            List<SelectedRTASC> lLstSelectedRTA = null;
            if (VDataTable.Rows.Count == 0)
                return null;
            lLstSelectedRTA = VDataTable.Rows.Cast<DataRow>().Select(dr => new SelectedRTASC()
            {
                NRTACODE = BLLConverter.GetInt64(dr, "NRTACODE"),
                CRTANAME = BLLConverter.GetString(dr, "CRTANAME")
            }).ToList();


            return lLstSelectedRTA;
        }

        /// <summary>
        /// Maps setup-letter rows one output per input row, in table order, with no serial number.
        /// The client BOID is split by position: characters 0–7 go to CDPID and characters 8–15
        /// replace CCLIENTBOID, so "1234567890123456" gives "12345678" and "90123456". INDEX is
        /// still derived from the full BOID.
        /// </summary>
        private static List<RptRTADestatLettersSC> FillRTADestatSetupLetterData(DataTable vDataTable, RptRTADestatLettersParamSC vRptRTADestatLettersParamSC)
        {
            List<RptRTADestatLettersSC> lLstRTADestatLettersSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            // SPECIALINDEXFORSORT is a concatenated string. A non-zero NSORTORDER puts the
            // registrar id first and a zero puts the registrar name first, followed by client name
            // and BOID; for id 12, name "ABC" and client "X" the keys start "12ABCX" or "ABC12X".
            // CRTASTATE and CRTASTATECOUNTRY both hold "state, country". CRTAPHONE1 becomes empty
            // only when the value is exactly one space; otherwise it is trimmed and wrapped, so "
            // 22 " gives "Tel No. :22 ". CRTACITYPIN reads "city, Pin zip".
            lLstRTADestatLettersSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptRTADestatLettersSC()
            {
                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                
                SPECIALINDEXFORSORT = (vRptRTADestatLettersParamSC.NSORTORDER != 0 ) 
                                       ? BLLConverter.GetInt32(dr, "NRTAID") + BLLConverter.GetString(dr, "CRTAFIRSTNAME") 
                                          + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") :
                                          BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetInt32(dr, "NRTAID") 
                                            + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID"),

                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                NDRNNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8),
                CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                NNOOFCERTIFICATES = BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),
                DLOCKINEXPIRYDATE = BLLConverter.GetNullableDateTime(dr, "DLOCKINEXPIRYDATE"),
                CFOLIONUMBER = BLLConverter.GetString(dr, "CFOLIONUMBER"),
                NTRANSACTION = BLLConverter.GetInt64(dr, "NTRANSACTION"),
                NSUBTRANSACTION = BLLConverter.GetInt64(dr, "NSUBTRANSACTION"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),

                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                CLOCKINSTATUS = BLLConverter.GetString(dr, "CLOCKINSTATUS"),
                CSECURITYDESCRIPTION = BLLConverter.GetString(dr, "CSECURITYDESCRIPTION"),
                CRTAADDRESS1 = BLLConverter.GetString(dr, "CRTAADDRESS1"),
                CRTAADDRESS2 = BLLConverter.GetString(dr, "CRTAADDRESS2"),
                CRTAADDRESS3 = BLLConverter.GetString(dr, "CRTAADDRESS3"),
                CRTACITY = BLLConverter.GetString(dr, "CRTACITY"),
                CRTASTATE = BLLConverter.GetString(dr, "CRTASTATE") + ", " + BLLConverter.GetString(dr, "CRTACOUNTRY"),
                CRTASTATECOUNTRY = BLLConverter.GetString(dr, "CRTASTATE") + ", " + BLLConverter.GetString(dr, "CRTACOUNTRY"),
                CRTACOUNTRY = BLLConverter.GetString(dr, "CRTACOUNTRY"),
                CRTAPHONE1 = (BLLConverter.GetString(dr, "CRTAPHONE1") == " " ? "" : "Tel No. :" + BLLConverter.GetString(dr, "CRTAPHONE1").Trim() + " "),
                CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2"),
                CRTAZIP = BLLConverter.GetString(dr, "CRTAZIP"),
                CRTACITYPIN = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP"),
                CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
            }).ToList();
            return lLstRTADestatLettersSC;
        }


        /// <summary>
        /// Maps rejection-letter rows. Unlike the setup mapping, it keeps the full BOID in
        /// CCLIENTBOID and puts characters 8–15 in CCLIENTID and characters 0–7 in CDPID.
        /// NDRNNUMBER is read through GetInt64.
        /// </summary>
        private List<RptRTADestatLettersSC> FillRTADestatRejectionLetterData(DataTable vDataTable, RptRTADestatLettersParamSC vRptRTADestatLettersParamSC)
        {
            List<RptRTADestatLettersSC> lLstRTADestatLettersSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            // The sort key, phone, state and city-pin rules are the same as in the setup mapping.
            // NSERIALNO comes from GetSerialNO keyed on the full BOID. ToList walks the rows in
            // table order, so the serial restarts whenever the BOID changes between neighbouring
            // rows: BOIDs P, P, Q give 1, 2, 1.
            lLstRTADestatLettersSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptRTADestatLettersSC()
            {
                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),

                SPECIALINDEXFORSORT = (vRptRTADestatLettersParamSC.NSORTORDER != 0 )
                                    ? BLLConverter.GetInt32(dr, "NRTAID") + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") :
                                         BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetInt32(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID"),
               
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                NDEMATREJECTEDQTY = BLLConverter.GetDouble(dr, "NDEMATREJECTEDQTY"),
                DCLOSEDATE = BLLConverter.GetDateTime(dr, "DCLOSEDATE"),
                CDRNSTATUS = BLLConverter.GetString(dr, "CDRNSTATUS"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                NDRNNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                CRTAADDRESS1 = BLLConverter.GetString(dr, "CRTAADDRESS1"),
                CRTAADDRESS2 = BLLConverter.GetString(dr, "CRTAADDRESS2"),
                CRTAADDRESS3 = BLLConverter.GetString(dr, "CRTAADDRESS3"),
                CRTACITY = BLLConverter.GetString(dr, "CRTACITY"),
                CRTASTATE = BLLConverter.GetString(dr, "CRTASTATE") + ", " + BLLConverter.GetString(dr, "CRTACOUNTRY"),
                CRTACOUNTRY = BLLConverter.GetString(dr, "CRTACOUNTRY"),
                CRTACITYPIN = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP"),
                CRTAPHONE1 = (BLLConverter.GetString(dr, "CRTAPHONE1") == " " ? "" : "Tel No. :" + BLLConverter.GetString(dr, "CRTAPHONE1").Trim() + " "),
                CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2"),
                CRTAZIP = BLLConverter.GetString(dr, "CRTAZIP"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                NSERIALNO = GetSerialNO(BLLConverter.GetString(dr, "CCLIENTBOID")),
                CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                CCLIENTID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8),
            }).ToList();
            return lLstRTADestatLettersSC;
        }

        /// <summary>
        /// Reads the signature print value and the signatory name into one object through
        /// ReaderHelper.Single. Returns null for a null or empty table, although the caller only
        /// invokes it when rows exist.
        /// </summary>
        private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC lPrintAuthoriseSignNameSC = null;
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                return null;

            lPrintAuthoriseSignNameSC = ReaderHelper.Single<PrintAuthoriseSignNameSC>(vDataTable.Rows, dr => new PrintAuthoriseSignNameSC()
            {
                CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY")
            });
            return lPrintAuthoriseSignNameSC;
        }

        #endregion
    }
}
