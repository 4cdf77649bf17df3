/*
 * Turns database rows into data for four kinds of client letters, chosen by a report-name string:
 * destat setup, destat rejection, destat confirm and remat confirm. Each public method picks the
 * DAL class that matches the name, fetches a DataTable or DataSet, maps the rows into model
 * objects with one of the private Fill helpers, and returns the result serialized by BLLCompressor
 * as a ServiceResponse. Two methods return short lists of DRN rows or client rows for a firm and a
 * date range. The third returns the full letter rows together with the authorised-signatory block.
 * The rejection mapping numbers its rows through instance fields, so the order of the rows and the
 * instance's earlier calls both affect the serial numbers it writes.
 */
using DAL;
using DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BLL.Reports.Letters
{
    using static BLLHelper;

    /// <summary>
    /// Holds state shared across calls on one instance: the current user, which goes to every DAL
    /// object created here, and the running serial counter used only by the rejection-letter
    /// mapping.
    /// </summary>
    public sealed class RptClientDestatLettersBLL
    {
        /// <summary>
        /// Last BO ID seen by GetSerialNO. It starts as null, so numbering on a new instance starts
        /// at 1. Together with SRNO it survives between calls. A later call whose first BO ID
        /// equals the last BO ID of the previous call continues that count instead of restarting.
        /// </summary>
        string OldSerialCombination = null;
        /// <summary>
        /// Set only by the constructor and passed unchanged into each DAL constructor below.
        /// </summary>
        BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Serial within the current run of equal BO IDs. It is 0 until GetSerialNO first runs.
        /// </summary>
        int SRNO = 0;
        /// <summary>
        /// A new instance starts with SRNO at 0 and no previous BO ID. That is the only point at
        /// which the serial state is reset.
        /// </summary>
        public RptClientDestatLettersBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns DRN rows (BO ID, client name, DRN number, firm) for the firm and date range,
        /// with vnsrno passed on to every DAL query. vIsRejectionDate reaches only the rejection
        /// DAL call; the other three branches ignore it. The list is wrapped in a ListContainer
        /// before it is serialized, unlike GetClientListForDestatSetupAndRejection, which
        /// serializes the bare list.
        /// </summary>
        public ServiceResponse GetDRNNoListForClientDestatSetupAndRejectionLetters(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vnsrno, bool vIsRejectionDate
            , string vReportName)
        {
            ServiceResponse serviceResponse = null;
            List<RptDRNSingleSC> vL = null; ListContainer lContainer = new ListContainer(); DataTable vDataTable = null;

            // Report names are matched exactly and case-sensitively. Any other name falls to
            // default, which leaves vL null, so the container is serialized holding a null entry.
            switch (vReportName)
            {
                case "ClientDestatSetupLetter":
                    RptClientDestatSetupLetterDAL rptClientDestatSetupLetterDAL = new RptClientDestatSetupLetterDAL(CurrUserObj);
                    vDataTable = rptClientDestatSetupLetterDAL.GetSingleDrnClientDestatSetup(vFirmnumber, vFromdate, vTodate, vnsrno);
                    if (vDataTable == null || vDataTable.Rows.Count == 0)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    vL = FillDRNList(vDataTable);
                    break;
                case "ClientDestatRejectionLetter":
                    RptClientDestatRejectionLetterDAL rptClientDestatRejectionLetterDAL = new RptClientDestatRejectionLetterDAL(CurrUserObj);
                    vDataTable = rptClientDestatRejectionLetterDAL.GetSingleDrnClientDestatRejection(vFirmnumber, vFromdate, vTodate, vnsrno, vIsRejectionDate);
                    if (vDataTable == null || vDataTable.Rows.Count == 0)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    vL = FillDRNList(vDataTable);
                    break;
                case "DestatClientConfirmLetter":
                    RptClientDestatConfirmLetterDAL rptClientDestatConfirmLetterDAL = new RptClientDestatConfirmLetterDAL(CurrUserObj);
                    vDataTable = rptClientDestatConfirmLetterDAL.GetSingleDrnClientDestatClose(vFirmnumber, vFromdate, vTodate, vnsrno);
                    if (vDataTable == null || vDataTable.Rows.Count == 0)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    vL = FillDRNList(vDataTable);
                    break;
                case "RematClientConfirmLetter":
                    RptClientRematConfirmLetterDAL rptClientRematConfirmLetterDAL = new RptClientRematConfirmLetterDAL(CurrUserObj);
                    vDataTable = rptClientRematConfirmLetterDAL.GetSingleDrnClientRematClose(vFirmnumber, vFromdate, vTodate, vnsrno);
                    if (vDataTable == null || vDataTable.Rows.Count == 0)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    vL = FillDRNList(vDataTable);
                    break;
                default:
                    break;
            }

            // Added without a key, unlike the keyed entries in
            // GetDestatSetupAndRejectionLetterData.
            lContainer.Add(vL);
            serviceResponse = BLLCompressor.Serialize(ref lContainer);

            return serviceResponse;
        }

        /// <summary>
        /// Client-level counterpart of the DRN list. It returns one SelectedClientSC per row for
        /// the firm and date range. Here the firm number is a long, while the DRN method takes an
        /// int. vIsRejectionDate again affects only the rejection branch.
        /// </summary>
        public ServiceResponse GetClientListForDestatSetupAndRejection(long vFirmnumber, DateTime vFromdate, DateTime vTodate, bool vIsRejectionDate, string vReportName)
        {
            ServiceResponse serviceResponse = null;
            DataTable vDataTable = null; List<SelectedClientSC> vList = null;

            switch (vReportName)
            {
                case "ClientDestatSetupLetter":
                    RptClientDestatSetupLetterDAL rptClientDestatSetupLetterDAL = new RptClientDestatSetupLetterDAL(CurrUserObj);
                    vDataTable = rptClientDestatSetupLetterDAL.GetBoSingleClientDestatSetup(vFirmnumber, vFromdate, vTodate);
                    if (vDataTable == null || vDataTable.Rows.Count == 0)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    vList = FillBoSingle(vDataTable);
                    break;
                case "ClientDestatRejectionLetter":
                    RptClientDestatRejectionLetterDAL rptClientDestatRejectionLetterDAL = new RptClientDestatRejectionLetterDAL(CurrUserObj);
                    vDataTable = rptClientDestatRejectionLetterDAL.GetBoSingleClientDestatRejection(vFirmnumber, vFromdate, vTodate, vIsRejectionDate);
                    if (vDataTable == null || vDataTable.Rows.Count == 0)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    vList = FillBoSingle(vDataTable);
                    break;
                case "DestatClientConfirmLetter":
                    RptClientDestatConfirmLetterDAL rptClientDestatConfirmLetterDAL = new RptClientDestatConfirmLetterDAL(CurrUserObj);
                    vDataTable = rptClientDestatConfirmLetterDAL.GetBoSingleClientDestatClose(vFirmnumber, vFromdate, vTodate);
                    if (vDataTable == null || vDataTable.Rows.Count == 0)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    vList = FillBoSingle(vDataTable);
                    break;
                case "RematClientConfirmLetter":
                    RptClientRematConfirmLetterDAL rptClientRematConfirmLetterDAL = new RptClientRematConfirmLetterDAL(CurrUserObj);
                    vDataTable = rptClientRematConfirmLetterDAL.GetBoSingleClientRematCloseLetter(vFirmnumber, vFromdate, vTodate);
                    if (vDataTable == null || vDataTable.Rows.Count == 0)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    vList = FillBoSingle(vDataTable);
                    break;
                default:
                    break;
            }
            // The list itself is serialized. For an unknown report name the payload is therefore a
            // null list rather than a container.
            serviceResponse = BLLCompressor.Serialize(ref vList);
            return serviceResponse;
        }

        /// <summary>
        /// Builds printable letter data. For each report name the DAL returns a DataSet whose
        /// "TblMain" holds the letter rows and whose optional "TblAuthSign" holds the signatory
        /// text. Destat setup and destat confirm letters share FillDestatSetupLetterData; rejection
        /// and remat confirm letters each have their own mapper. In every branch the container
        /// receives the signature object first, then the rows under a key equal to the report name.
        /// </summary>
        public ServiceResponse GetDestatSetupAndRejectionLetterData(RptClientDestatLettersParamSC vRptClientDestatLettersParamSC, string vReportName)
        {
            // AllowIndexing is switched on only for this container, which is the only one here
            // that receives keyed entries.
            ListContainer lContainer = new ListContainer() { AllowIndexing = true }; List<RptClientDestatLettersSC> vL = null;
            // Starts as an empty PrintAuthoriseSignNameSC. When no signatory table or row comes
            // back, the response therefore carries an object with unset fields, not null.
            DataTable vDataTable = null; DataSet vDataSet = null; PrintAuthoriseSignNameSC printAuthoriseSignNameSC = new PrintAuthoriseSignNameSC();

            switch (vReportName)
            {
                case "ClientDestatSetupLetter":
                    RptClientDestatSetupLetterDAL rptClientDestatSetupLetterDAL = new RptClientDestatSetupLetterDAL(CurrUserObj);
                    vDataSet = rptClientDestatSetupLetterDAL.GetDataClientDestatSetup(vRptClientDestatLettersParamSC);
                    // Looked up by name. A DataSet without a "TblMain" table returns null here,
                    // and the guard below treats that the same as an empty table.
                    vDataTable = vDataSet.Tables["TblMain"];
                    // Both checks are needed: the table may be missing from the DataSet, and an
                    // empty table leaves nothing for FillPrintAuthorisedData to read.
                    if (vDataSet.Tables["TblAuthSign"] != null)
                    {
                        if (vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                        {
                            printAuthoriseSignNameSC = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);
                        }
                    }
                    if (vDataTable == null || vDataTable.Rows.Count == 0)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    // The sort-order flag in the parameter object is passed along because it
                    // decides how SPECIALINDEXFORSORT is built for each row.
                    vL = FillDestatSetupLetterData(vDataTable, vRptClientDestatLettersParamSC);
                    // Every branch uses the same order: the signatory object first, then the
                    // letter rows keyed by report name.
                    lContainer.Add(printAuthoriseSignNameSC);
                    lContainer.Add("ClientDestatSetupLetter", vL);
                    break;
                case "ClientDestatRejectionLetter":
                    RptClientDestatRejectionLetterDAL rptClientDestatRejectionLetterDAL = new RptClientDestatRejectionLetterDAL(CurrUserObj);
                    vDataSet = rptClientDestatRejectionLetterDAL.GetDataClientDestatRejection(vRptClientDestatLettersParamSC);
                    vDataTable = vDataSet.Tables["TblMain"];
                    if (vDataSet.Tables["TblAuthSign"] != null)
                    {
                        if (vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                        {
                            printAuthoriseSignNameSC = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);
                        }
                    }
                    if (vDataTable == null || vDataTable.Rows.Count == 0)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    // This is the only branch that uses the instance mapper, so only rejection
                    // letters get NSERIALNO values.
                    vL = FillDestatRejectionLetterData(vDataTable, vRptClientDestatLettersParamSC);
                    lContainer.Add(printAuthoriseSignNameSC);
                    lContainer.Add("ClientDestatRejectionLetter", vL);
                    break;
                case "DestatClientConfirmLetter":
                    RptClientDestatConfirmLetterDAL rptClientDestatConfirmLetterDAL = new RptClientDestatConfirmLetterDAL(CurrUserObj);
                    vDataSet = rptClientDestatConfirmLetterDAL.GetDataClientDestatCloseData(vRptClientDestatLettersParamSC);
                    vDataTable = vDataSet.Tables["TblMain"];
                    if (vDataSet.Tables["TblAuthSign"] != null)
                    {
                        if (vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                        {
                            printAuthoriseSignNameSC = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);
                        }
                    }
                    if (vDataTable == null || vDataTable.Rows.Count == 0)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    // The destat confirm letter reuses the setup-letter mapping. Its rows
                    // therefore have exactly the same shape as setup-letter rows, even though the
                    // DAL method differs.
                    vL = FillDestatSetupLetterData(vDataTable, vRptClientDestatLettersParamSC);
                    lContainer.Add(printAuthoriseSignNameSC);
                    lContainer.Add("DestatClientConfirmLetter", vL);
                    break;
                case "RematClientConfirmLetter":
                    RptClientRematConfirmLetterDAL rptClientRematConfirmLetterDAL = new RptClientRematConfirmLetterDAL(CurrUserObj);
                    vDataSet = rptClientRematConfirmLetterDAL.GetDataForClientRematCloseLetterData(vRptClientDestatLettersParamSC);
                    vDataTable = vDataSet.Tables["TblMain"];
                    if (vDataSet.Tables["TblAuthSign"] != null)
                    {
                        if (vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                        {
                            printAuthoriseSignNameSC = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);
                        }
                    }
                    if (vDataTable == null || vDataTable.Rows.Count == 0)
                    {
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    // Remat rows carry RRF and RRN columns. The mapper stores them in the DRF and
                    // DRN fields, so all four letters share one model shape.
                    vL = FillRematConfirmLetterData(vDataTable, vRptClientDestatLettersParamSC);
                    lContainer.Add(printAuthoriseSignNameSC);
                    lContainer.Add("RematClientConfirmLetter", vL);
                    break;
                default:
                    break;
            }
            // For an unknown report name the container holds no entries and is still serialized.
            return BLLCompressor.Serialize(ref lContainer);
        }

        /// <summary>
        /// Numbers rows within runs of equal keys. A key that differs from the previous call's key
        /// restarts at 1; an equal key adds 1. For example, keys A, A, B, A give 1, 2, 1, 1,
        /// because the last A follows B. Numbering is per consecutive group, not per distinct key,
        /// so the row order from the DAL decides the result.
        /// </summary>
        int GetSerialNO(string vNewCombination)
        {
            // Uses plain string comparison, so keys that differ only in case or spacing count as
            // different.
            if (OldSerialCombination != vNewCombination)
            {

                SRNO = 1;
                OldSerialCombination = vNewCombination;
                return SRNO;
            }
            else
            {
                // Also reached on the very first call when the key is null, because the field
                // starts as null. SRNO then goes from 0 to 1, the same result as a restart.
                SRNO = SRNO + 1;
                return SRNO;
            }
        }

        /// <summary>
        /// Maps client rows for the selection list. Expects a non-null table. Returns null rather
        /// than an empty list when there are no rows.
        /// </summary>
        static List<SelectedClientSC> FillBoSingle(DataTable vDataTable)
        {
            List<SelectedClientSC> vL = null;
            if (vDataTable.Rows.Count == 0) { return null; }

            vL = (from DataRow dr in vDataTable.Rows
                  select new SelectedClientSC()
                  {
                      // Column names are read as the DAL returns them. The client status comes
                      // from the cdpstatusdescription column and the group from cgroupcode.
                      nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                      cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                      cClientName = BLLConverter.GetString(dr, "cClientName"),
                      cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                      cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                      cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                      cGroupCode = BLLConverter.GetString(dr, "cgroupcode")
                  }).ToList();
            return vL;
        }

        /// <summary>
        /// Builds setup and destat-confirm letter rows, one per DataRow, in table order. It is
        /// static because it uses no instance state, so it never touches the serial counter.
        /// </summary>
        static List<RptClientDestatLettersSC> FillDestatSetupLetterData(DataTable vDataTable, RptClientDestatLettersParamSC vRptClientDestatLettersParamSC)
        {
            List<RptClientDestatLettersSC> vL = null;
            // An empty table gives null rather than an empty list, and that null is what gets
            // stored in the container.
            if (vDataTable.Rows.Count == 0) { return null; }

            // SPECIALINDEXFORSORT joins the RTA id, then the client name before the BO ID when
            // NSORTORDER is 0 (or the BO ID before the name otherwise), then the DRF number, with
            // no separators. For RTA 5, name X, BO B and DRF D this gives "5XBD" or "5BXD".
            // CCLIENTCITY always holds two ", " separators, so blank parts leave ", , ". The phone
            // text includes "Tel No. : " and "Fax : " parts only when they are non-blank, each
            // ending in a space: T and F give "Tel No. : T Fax : F ".
            vL = (from DataRow dr in vDataTable.Rows
                  select new RptClientDestatLettersSC()
                  {
                      // CCLIENTDPID and CCLIENTID split the BO ID after its eighth character, so
                      // "1234567812345678" gives "12345678" and "12345678". A blank ID gives null
                      // for both. A non-blank ID shorter than eight characters makes Substring
                      // throw ArgumentOutOfRangeException. CCLIENTSHNAME is empty when
                      // cClientShName is blank, otherwise cClientShName, a comma and
                      // cClientThName, even if the latter is blank. CEMAILADDRESSORIGNAL reads the
                      // same column as CEMAILADDRESS.
                      INDEX = ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                      CCLIENTDPID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                      CCLIENTID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8),
                      NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                      SPECIALINDEXFORSORT = vRptClientDestatLettersParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CDRFNUMBER") : BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CDRFNUMBER"),
                      NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                      NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                      NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                      CFOLIONUMBER = BLLConverter.GetString(dr, "CFOLIONUMBER"),
                      NTRANSACTION = BLLConverter.GetInt64(dr, "NTRANSACTION"),
                      NSUBTRANSACTION = BLLConverter.GetInt64(dr, "NSUBTRANSACTION"),
                      DLOCKINEXPIRYDATE = BLLConverter.GetNullableDateTime(dr, "DLOCKINEXPIRYDATE"),
                      CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                      CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                      CDRFNUMBER = BLLConverter.TryGetString(dr, "CDRFNUMBER"),
                      DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                      NNOOFCERTIFICATES = BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),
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
                      CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") +
                                          (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),
                      CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                      CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                      CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                      CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),
                      CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                      CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                      CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                      CITPANNUMBERORIGNAL = BLLConverter.GetString(dr, "citpannumber"),
                      CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                      CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                      CEMAILADDRESSORIGNAL = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                      NRRNNUMBER = BLLConverter.TryGetInt32(dr, "NRRNNUMBER"),
                  }).ToList();
            return vL;
        }

        /// <summary>
        /// Maps rejection-letter rows. It is an instance method because NSERIALNO comes from
        /// GetSerialNO, which reads and writes the shared counter fields. ToList walks the rows in
        /// table order, and the counter survives between calls. On a reused instance, numbering can
        /// therefore carry on from the previous call's last BO ID.
        /// </summary>
        List<RptClientDestatLettersSC> FillDestatRejectionLetterData(DataTable vDataTable, RptClientDestatLettersParamSC vRptClientDestatLettersParamSC)
        {
            List<RptClientDestatLettersSC> vL = null;
            if (vDataTable.Rows.Count == 0) { return null; }

            // The sort key and the address and phone text are built as in the setup mapper. The
            // rejection reason and DP remarks get the "CDSL Remarks : " and "Remarks : " prefixes
            // only when they are non-blank; otherwise they are empty strings. Unlike the setup
            // mapper, the DRN number here is read with TryGetInt32 and the DRF number with
            // GetString.
            vL = (from DataRow dr in vDataTable.Rows
                  select new RptClientDestatLettersSC()
                  {
                      // Uses the same eight-character BO ID split as the setup mapper. NSERIALNO
                      // is keyed on the BO ID, so consecutive rows for one client get 1, 2, 3 and
                      // the next client restarts at 1.
                      INDEX = ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                      CCLIENTDPID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                      CCLIENTID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8),
                      NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                      SPECIALINDEXFORSORT = vRptClientDestatLettersParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CDRFNUMBER") : BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CDRFNUMBER"),
                      CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                      CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                      NDEMATREJECTEDQTY = BLLConverter.GetDouble(dr, "NDEMATREJECTEDQTY"),
                      DCLOSEDATE = BLLConverter.GetDateTime(dr, "DCLOSEDATE"),
                      CDRNSTATUS = BLLConverter.GetString(dr, "CDRNSTATUS"),
                      CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                      CREJECTIONREASON = (!string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREJECTIONREASON")) ? "CDSL Remarks : " + BLLConverter.GetString(dr, "CREJECTIONREASON") : ""),
                      CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                      CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                      CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                      CDPREMARKS = (!string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CDPREMARKS")) ? "Remarks : " + BLLConverter.GetString(dr, "CDPREMARKS") : ""),
                      CREJECTIONCODE = BLLConverter.GetString(dr, "CREJECTIONCODE"),
                      NDRNNUMBER = BLLConverter.TryGetInt32(dr, "NDRNNUMBER"),
                      CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                      CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                      CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                      CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITYPIN") + ", " + BLLConverter.GetString(dr, "CCLIENTSTATE") + ", " + BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                      CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                      CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                      CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") +
                                                                                        (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),
                      CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                      CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                      CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                      CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                      CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                      CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),
                      NSERIALNO = GetSerialNO(BLLConverter.GetString(dr, "CCLIENTBOID")),
                      CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                      CITPANNUMBERORIGNAL = BLLConverter.GetString(dr, "citpannumber"),
                  }).ToList();
            return vL;
        }

        /// <summary>
        /// Remat confirm rows share the letter model with destat rows. The RRF number fills
        /// CDRFNUMBER, the RRN number fills NDRNNUMBER, and DLOCKINRELEASEDATE fills
        /// DLOCKINEXPIRYDATE, so layouts that read those fields show the remat values.
        /// </summary>
        static List<RptClientDestatLettersSC> FillRematConfirmLetterData(DataTable vDataTable, RptClientDestatLettersParamSC vRptClientDestatLettersParamSC)
        {
            List<RptClientDestatLettersSC> vL = null;
            if (vDataTable.Rows.Count == 0) { return null; }

            // The sort key uses CRRFNUMBER where the other mappers use the DRF number and is
            // otherwise ordered the same way. RTA 5, name X, BO B and RRF R give "5XBR" when
            // NSORTORDER is 0 and "5BXR" otherwise.
            vL = (from DataRow dr in vDataTable.Rows
                  select new RptClientDestatLettersSC()
                  {
                      // Uses the same eight-character BO ID split as the other mappers.
                      // NSUBTRANSACTION, NNOOFCERTIFICATES and CFOLIONUMBER are not set here, so
                      // those fields keep their default values.
                      INDEX = ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                      CCLIENTDPID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                      CCLIENTID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8),
                      NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                      SPECIALINDEXFORSORT = vRptClientDestatLettersParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRRFNUMBER") : BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CRRFNUMBER"),
                      NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                      NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                      NTRANSACTION = BLLConverter.GetInt64(dr, "NTRANSACTION"),
                      DLOCKINEXPIRYDATE = BLLConverter.GetNullableDateTime(dr, "DLOCKINRELEASEDATE"),
                      CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                      CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                      DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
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
                      CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") +
                                          (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),
                      CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                      CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                      CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                      CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),
                      CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                      CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                      CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                      CITPANNUMBERORIGNAL = BLLConverter.GetString(dr, "citpannumber"),
                      CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                      CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                      CEMAILADDRESSORIGNAL = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                      CDRFNUMBER = BLLConverter.TryGetString(dr, "CRRFNUMBER"),
                      NDRNNUMBER = BLLConverter.TryGetInt32(dr, "NRRNNUMBER"),
                  }).ToList();
            return vL;
        }

        /// <summary>
        /// Shapes the DRN list rows, placing the NDRNNUMBER column in NDEMATREQUESTNUMBER. An empty
        /// table gives null, which the caller still adds to its container.
        /// </summary>
        List<RptDRNSingleSC> FillDRNList(DataTable vDataTable)
        {
            List<RptDRNSingleSC> vL = null;
            if (vDataTable.Rows.Count == 0) { return null; }

            vL = (from DataRow dr in vDataTable.Rows
                  select new RptDRNSingleSC()
                  {
                      CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                      CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                      NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                      NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER")
                  }).ToList();
            return vL;
        }

        /// <summary>
        /// Reads the print-signature and authorised-signatory text from the signatory table. A null
        /// or empty table gives null. The callers here only pass a non-empty table, so their
        /// fallback is the blank object created before the switch.
        /// </summary>
        static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC vL = null;
            if (vDataTable == null) { return null; }
            if (vDataTable.Rows.Count == 0) { return null; }
            // How a table with more than one row is handled is left to ReaderHelper.Single. Only
            // the two signature columns are read into the result.
            vL = ReaderHelper.Single(vDataTable.Rows, dr => new PrintAuthoriseSignNameSC()
            {
                CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY"),
            });
            return vL;
        }
    }
}
