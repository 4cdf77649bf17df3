/*
 * Builds the data behind client restat setup and rejection letters from DAL queries, and returns
 * each result as a compressed ServiceResponse. Each of the three public methods takes a report
 * name and uses it to choose either the setup DAL or the rejection DAL. It then checks the
 * returned table for rows, maps the rows to model objects with a private Fill method, and
 * serializes the result through BLLCompressor. All DAL objects are built with the user object
 * given to the constructor. Rejection-letter serial numbers come from two instance fields that
 * keep their values between rows and between calls on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DAL;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Reports.Letters;

using RestatSetupLtrDAL = BelmeRa.DAL.Reports.Letters.RptClientRestatSetupLetterDAL;
using RestatRejectionLtrDAL = BelmeRa.DAL.Reports.Letters.RptClientRestatRejectionLetterDAL;
using System.Linq;

namespace BLL.Reports.Letters
{
    /// <summary>
    /// Instances hold per-user context plus the serial-number counter, so numbering continues
    /// across calls made on one instance.
    /// </summary>
    public sealed class RptClientRestatLettersBLL
    {

        /// <summary>
        /// Passed to the constructor of every setup or rejection DAL object this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Holds the client BO ID of the previous row seen by GetSerialNO. It starts as null, so
        /// the first row with a non-null ID always begins a new sequence.
        /// </summary>
        private string OldSerialCombination;

        /// <summary>
        /// Holds the last serial number handed out for the current BO ID. It is not reset between
        /// method calls, only when the BO ID changes.
        /// </summary>
        private int SRNO = 0;

        public RptClientRestatLettersBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /*USED FOR DRP SETUP LETTER AND DRP REJECTION LETTER*/

        public ServiceResponse GetDRNNoListForClientRestatSetupAndRejectionLetters(int vFirmnumber, DateTime vFromdate
                                                                                                    , DateTime vTodate
                                                                                                    , long? vnsrno
                                                                                                    , string vReportName)
        {
            // Produces the DRN pick list. The report name selects the DAL query, the rows become
            // RptDRNSingleSC items, and the list is wrapped in a ListContainer before
            // serialization.
            ServiceResponse ServResponse = null;
            List<RptDRNSingleSC> OPListRptDRNSingleSC = null;
            ListContainer Container = new ListContainer();

            DataTable OPDataTable = null;

            // Only the two report names below are matched. For any other name the list stays null,
            // and that null is still added to the container.
            switch (vReportName)
            {
                case "ClientRestatSetupLetter":

                    OPDataTable = new RestatSetupLtrDAL(CurrUserObj).GetSingleDrnClientRestatSetup(vFirmnumber
                                                                                                , vFromdate
                                                                                                , vTodate
                                                                                                , vnsrno);

                    // A null table or one with zero rows is reported through DALException with a
                    // fixed "No Data found" message.
                    if (OPDataTable == null || OPDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                        OPListRptDRNSingleSC = FillDRNList(OPDataTable);

                    break;

                case "ClientRestatRejectionLetter":

                    // The rejection query takes the same firm, date range and optional number
                    // filters as the setup query above.
                    OPDataTable = new RestatRejectionLtrDAL(CurrUserObj).GetSingleDrnClientRestatRejection(vFirmnumber
                                                                                                , vFromdate
                                                                                                , vTodate
                                                                                                , vnsrno);

                    if (OPDataTable == null || OPDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                        OPListRptDRNSingleSC = FillDRNList(OPDataTable);

                    break;
                default:
                    break;
            }
            
            // The list is added without a key, unlike the keyed add used for letter data.
            Container.Add(OPListRptDRNSingleSC);

            // Serialize takes the container by ref and returns the ServiceResponse that goes back
            // to the caller.
            ServResponse = BLLCompressor.Serialize<ListContainer>(ref Container);

            return ServResponse;

        }

        public ServiceResponse GetClientListForRestatSetupAndRejection(long vFirmnumber, DateTime vFromdate
                                                                                               , DateTime vTodate
                                                                                               , string vReportName)
        {
            // Produces the client pick list for a firm and date range. The firm number is a long
            // here but an int in the DRN list method.
            ServiceResponse ServResponse = null;
            DataTable OPDataTable = null;
            List<SelectedClientSC> OPListSelectedClientSC = null;

            // There is no default branch, so an unrecognised report name serializes a null list.
            switch (vReportName)
            {
                case "ClientRestatSetupLetter":

                    OPDataTable = new RestatSetupLtrDAL(CurrUserObj).GetBoSingleClientRestatSetup(vFirmnumber
                                                                                                , vFromdate
                                                                                                , vTodate);

                    if (OPDataTable == null || OPDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                        OPListSelectedClientSC = FillBoSingle(OPDataTable);

                    break;
                case "ClientRestatRejectionLetter":

                    OPDataTable = new RestatRejectionLtrDAL(CurrUserObj).GetBoSingleClientRestatRejection(vFirmnumber
                                                                                                , vFromdate
                                                                                                , vTodate);

                    if (OPDataTable == null || OPDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                        OPListSelectedClientSC = FillBoSingle(OPDataTable);

                    break;
            }

            // The client list is serialized directly, without a ListContainer around it.
            ServResponse = BLLCompressor.Serialize<List<SelectedClientSC>>(ref OPListSelectedClientSC);

            return ServResponse;
        }

        public ServiceResponse GetRestatSetupAndRejectionLetterData(RptClientRestatLettersParamSC vRptClientRestatLettersParamSC
                                                                                                , string vReportName)
        {
            // AllowIndexing is enabled so the letter list can be added under its report name as a
            // key.
            ListContainer OPContainer = new ListContainer() { AllowIndexing = true };
            List<RptClientRestatLettersSC> OPListRptClientRestatLettersSC = null;
            DataTable OPDataTable = null;
            DataSet OPDataSet = null;

            // Starts as an empty object, so the container always receives a signature object even
            // when the signature table yields nothing.
            PrintAuthoriseSignNameSC OPPrintAuthoriseSignNameSC = new PrintAuthoriseSignNameSC();

            switch (vReportName)
            {
                case "ClientRestatSetupLetter":

                    RestatSetupLtrDAL RestatSetupModel = new RestatSetupLtrDAL(CurrUserObj);

                    // The DataSet is expected to carry the tables "TblMain" and "TblAuthSign".
                    // Both are looked up by name, and a missing name gives null.
                    OPDataSet = new RestatSetupLtrDAL(CurrUserObj).GetDataClientRestatSetup(vRptClientRestatLettersParamSC);

                    OPDataTable = OPDataSet.Tables["TblMain"];

                    // A missing or empty TblAuthSign table is skipped, so the empty default object
                    // is kept.
                    if (OPDataSet.Tables["TblAuthSign"] != null && OPDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                        OPPrintAuthoriseSignNameSC = FillPrintAuthorisedData(OPDataSet.Tables["TblAuthSign"]);

                    if (OPDataTable == null || OPDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                        // Maps the main rows. The sort order in the parameter object decides how
                        // SPECIALINDEXFORSORT is put together.
                        OPListRptClientRestatLettersSC = FillRestatSetupLetterData(OPDataTable, vRptClientRestatLettersParamSC);

                    // The signature object goes in first without a key, and then the letter list
                    // goes in under the report name.
                    OPContainer.Add(OPPrintAuthoriseSignNameSC);
                    OPContainer.Add("ClientRestatSetupLetter", OPListRptClientRestatLettersSC);

                    break;

                case "ClientRestatRejectionLetter":

                    RestatRejectionLtrDAL RestatRejectionModel = new RestatRejectionLtrDAL(CurrUserObj);

                    // The rejection branch reuses one DAL instance for the query.
                    OPDataSet = RestatRejectionModel.GetDataClientRestatRejection(vRptClientRestatLettersParamSC);

                    OPDataTable = OPDataSet.Tables["TblMain"];

                    // As in the setup branch, a missing or empty signature table leaves the empty
                    // default object in place.
                    if (OPDataSet.Tables["TblAuthSign"] != null && OPDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                        OPPrintAuthoriseSignNameSC = FillPrintAuthorisedData(OPDataSet.Tables["TblAuthSign"]);

                    if (OPDataTable == null || OPDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                        // This mapper is an instance method because it draws serial numbers from
                        // the shared counter fields.
                        OPListRptClientRestatLettersSC = FillRestatRejectionLetterData(OPDataTable, vRptClientRestatLettersParamSC);

                    OPContainer.Add(OPPrintAuthoriseSignNameSC);
                    // The key matches the report name, so a consumer can look the list up the same
                    // way for either letter type.
                    OPContainer.Add("ClientRestatRejectionLetter", OPListRptClientRestatLettersSC);

                    break;
                default:
                    break;
            }

            return BLLCompressor.Serialize<ListContainer>(ref OPContainer);
        }


        /// <summary>
        /// Numbers rows within runs of the same key. A change of key restarts at 1, and a repeated
        /// key increments. For the keys A, A, B, A the results are 1, 2, 1, 1. Numbering therefore
        /// depends on rows for one client arriving next to each other. A null first key also gets
        /// 1, because null equals the initial null and SRNO goes from 0 to 1.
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

        /*Pring SignName*/
        private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)

        {
            // Reads the two signature columns from the table's rows through ReaderHelper.Single.
            // It returns null for a null or empty table. Callers only pass tables that have rows.
            PrintAuthoriseSignNameSC OPPrintAuthoriseSignNameSC = null;

            if (vDataTable == null || vDataTable.Rows.Count == 0)
                return null;

            OPPrintAuthoriseSignNameSC = ReaderHelper.Single(vDataTable.Rows, dr => new PrintAuthoriseSignNameSC()
            {
                CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY")
            });

            return OPPrintAuthoriseSignNameSC;
        }

        /// <summary>
        /// Turns each row into a SelectedClientSC. There is no null check, so the table passed in
        /// must not be null. A table with zero rows returns null rather than an empty list.
        /// </summary>
        private static List<SelectedClientSC> FillBoSingle(DataTable vDataTable)
        {
            List<SelectedClientSC> OPListSelectedClientSC = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            OPListSelectedClientSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new SelectedClientSC()
            {
                nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                cClientName = BLLConverter.GetString(dr, "cClientName"),
                cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                cGroupCode = BLLConverter.GetString(dr, "cgroupcode"),
            }).ToList();

            return OPListSelectedClientSC;
        }

        private static List<RptClientRestatLettersSC> FillRestatSetupLetterData(DataTable vDataTable, RptClientRestatLettersParamSC vRptClientRestatLettersParamSC)
        {
            // Maps setup-letter rows. It is static and uses no shared state, so its output does
            // not depend on earlier calls.
            List<RptClientRestatLettersSC> OPListRptClientRestatLettersSC = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            // Splits a non-blank BO ID into its first eight characters (CCLIENTDPID) and the rest
            // (CCLIENTID), so "1234567800001234" gives "12345678" and "00001234". A non-blank ID
            // shorter than eight characters makes Substring throw. The sort key concatenates
            // values with no separator. With sort order 0 it is RTA id, name, BO ID, then DRF
            // number; with any other order it is RTA id, BO ID, name, then DRF number. The city
            // line is joined with ", ", so "400001", "S", "C" gives "400001, S, C", and blank
            // parts still leave their commas. The phone field is built as "Tel No. : x Fax : y ",
            // each part dropped when blank and each ending in a space.
            OPListRptClientRestatLettersSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptClientRestatLettersSC()
            {
                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                CCLIENTDPID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                CCLIENTID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                SPECIALINDEXFORSORT = vRptClientRestatLettersParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CDRFNUMBER") : BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CDRFNUMBER"),
                NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                CFOLIONUMBER = BLLConverter.GetString(dr, "CFOLIONUMBER"),
                NTRANSACTION = BLLConverter.GetInt64(dr, "NTRANSACTION"),
                NSUBTRANSACTION = BLLConverter.GetInt64(dr, "NSUBTRANSACTION"),
                DLOCKINEXPIRYDATE = BLLConverter.GetNullableDateTime(dr, "DLOCKINEXPIRYDATE"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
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
                CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY"),
                CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                CCLIENTCITYPIN = string.Join(", ", new string[] { BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                                                                  BLLConverter.GetString(dr, "CCLIENTSTATE"),
                                                                  BLLConverter.GetString(dr, "CCLIENTCOUNTRY") }),
                CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") +
                                      (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),
                CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                CCLIENTSHNAME = BLLConverter.GetString(dr, "CCLIENTSHNAME"),
                CCLIENTTHNAME = BLLConverter.GetString(dr, "CCLIENTTHNAME"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME")
            }).ToList();

            // Returns one letter record per main-table row, in the order the DAL supplied them.
            return OPListRptClientRestatLettersSC;
        }

        private List<RptClientRestatLettersSC> FillRestatRejectionLetterData(DataTable vDataTable, RptClientRestatLettersParamSC vRptClientRestatLettersParamSC)
        {
            // Same shape as the setup mapper but with rejection fields, plus a serial number per
            // client run.
            List<RptClientRestatLettersSC> OPListRptClientRestatLettersSC = null;

            // A zero-row table returns null before any serial number is consumed, so the counter
            // fields stay unchanged.
            if (vDataTable.Rows.Count == 0)
                return null;

            // Rejection reason and DP remarks each get a fixed label prefix, and become empty
            // strings when blank. DPID, client ID, sort key, city line and phone line follow the
            // same rules as in the setup mapper. NSERIALNO calls GetSerialNO once per row in the
            // order ToList enumerates, which is the row order of the table. Rows for one BO ID
            // therefore count 1, 2, 3 and restart for the next ID.
            OPListRptClientRestatLettersSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptClientRestatLettersSC()
            {
                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                CCLIENTDPID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                CCLIENTID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                SPECIALINDEXFORSORT = vRptClientRestatLettersParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CDRFNUMBER") : BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CDRFNUMBER"),
                CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                NDEMATREJECTEDQTY = BLLConverter.GetDouble(dr, "NDEMATREJECTEDQTY"),
                DCLOSEDATE = BLLConverter.GetDateTime(dr, "DCLOSEDATE"),
                CDRNSTATUS = BLLConverter.GetString(dr, "CDRNSTATUS"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CREJECTIONREASON = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREJECTIONREASON")) ? "CDSL Remarks : " + BLLConverter.GetString(dr, "CREJECTIONREASON") : "",
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                CDPREMARKS = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CDPREMARKS")) ? "Remarks : " + BLLConverter.GetString(dr, "CDPREMARKS") : "",
                CREJECTIONCODE = BLLConverter.GetString(dr, "CREJECTIONCODE").ToString(),
                NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY"),
                CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                CCLIENTCITYPIN = string.Join(", ", new string[] { BLLConverter.GetString(dr, "CCLIENTCITYPIN"), 
                                                                  BLLConverter.GetString(dr, "CCLIENTSTATE"), 
                                                                  BLLConverter.GetString(dr, "CCLIENTCOUNTRY") }),
                CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") +
                                      (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),
                CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                NSERIALNO = GetSerialNO(BLLConverter.GetString(dr, "CCLIENTBOID")),

            }).ToList();

            // The counter fields keep the last BO ID and number, so a later call whose first row
            // has the same ID continues that sequence.
            return OPListRptClientRestatLettersSC;

        }

        private List<RptDRNSingleSC> FillDRNList(DataTable vDataTable)
        {
            // Builds the DRN pick list entries, each holding the client, the firm and the request
            // number.
            List<RptDRNSingleSC> OPListRptDRNSingleSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // The DRN value is read from the "NDRNNUMBER" column into NDEMATREQUESTNUMBER. Only
            // four columns are read.
            OPListRptDRNSingleSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptDRNSingleSC()
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER")
            }).ToList();

            // A table with zero rows has already returned null above, so this list always has at
            // least one item.
            return OPListRptDRNSingleSC;
        }


    }
}
