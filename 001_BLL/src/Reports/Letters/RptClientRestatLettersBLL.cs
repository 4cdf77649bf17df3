/*
 * Builds the data behind client restatement setup and rejection letters from DAL tables and
 * returns it serialized through BLLCompressor. Each public method switches on a report name,
 * "ClientRestatSetupLetter" or "ClientRestatRejectionLetter", picks the matching DAL class built
 * with the current user, checks the returned table for rows and maps each DataRow into a model
 * object with BLLConverter. The two lookup methods fill selection lists with request numbers or
 * clients for a firm and date range. GetRestatSetupAndRejectionLetterData then loads the letter
 * rows and the authorised signatory for printing. Rejection rows get a running serial per client
 * from two instance fields that carry a counter from one mapped row to the next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Model.Reports.Letters;

namespace BLL.Reports.Letters
{
    /// <summary>
    /// Holds the user for every DAL call and the serial-number state used while mapping rejection
    /// rows; an instance is bound to one user from construction.
    /// </summary>
    public sealed class RptClientRestatLettersBLL
    {

        /// <summary>
        /// BOID of the previous rejection row seen by GetSerialNO; it starts null, so the first key
        /// always counts as a change.
        /// </summary>
        private string OldSerialCombination;
        /// <summary>
        /// Last serial handed out for OldSerialCombination; it restarts at 1 on every change of
        /// key.
        /// </summary>
        private int SRNO = 0;

        /// <summary>
        /// User passed to every DAL constructor in this class; only the constructor sets it.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        /// <summary>
        /// The user is stored as given, with no null check here.
        /// </summary>
        public RptClientRestatLettersBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        ///  <summary>
        /// For Client Restat Setup and Client Restat Rejection Letters - user Selecte single DRN that time fill this DRN dropdown list
        ///  </summary>
        ///  <param name="vFirmnumber"></param>
        ///  <param name="vFromdate"></param>
        ///  <param name="vTodate"></param>
        ///  <param name="vReportName"></param>
        ///  <returns></returns>
        public Model.ServiceResponse GetDRNNoListForClientRestatSetupAndRejectionLetters(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vnsrno, string vReportName)
        {

            Model.ServiceResponse oServiceResponse = null;
            List<Model.Reports.RptDRNSingleSC> oDRNList = null;
            Model.ListContainer oListContainer = new Model.ListContainer();

            DataTable oDataTable = null;

            // Only the two letter names are handled; for any other name no DAL is called, and
            // oDRNList stays null when it is added and serialized.
            switch (vReportName)
            {
                case "ClientRestatSetupLetter":
                    {
                        oDataTable = new BelmeRa.DAL.Reports.Letters.RptClientRestatSetupLetterDAL(CurrUserObj).GetSingleDrnClientRestatSetup(vFirmnumber, vFromdate, vTodate, vnsrno);
                        {
                          
                            // The double negation reads as "table is null or has no rows";
                            // short-circuiting keeps Rows from being read on a null table.
                            if (!(oDataTable != null) || !(oDataTable.Rows.Count != 0)) DAL.DALException.SendMessage("No Data found for this criteria.");
                          
                            oDRNList = FillDRNList(oDataTable);
                        }
                        break;
                    }
                case "ClientRestatRejectionLetter":
                    {
                        oDataTable = new BelmeRa.DAL.Reports.Letters.RptClientRestatRejectionLetterDAL(CurrUserObj).GetSingleDrnClientRestatRejection(vFirmnumber, vFromdate, vTodate, vnsrno);
                        {
                           
                            if (!(oDataTable != null) || !(oDataTable.Rows.Count != 0)) DAL.DALException.SendMessage("No Data found for this criteria.");
                          
                            oDRNList = FillDRNList(oDataTable);
                        }
                        break;
                    }
            }

            // The DRN list is wrapped in a ListContainer before serialising, unlike the client
            // lookup below, which serializes its bare list.
            oListContainer.Add(oDRNList);

            oServiceResponse = BLLCompressor.Serialize(ref oListContainer);
            return oServiceResponse;

        }

        ///  <summary>
        /// For Client Restat Setup and Client Restat Rejection Letters - user Selecte all option that time fill selected Boid
        ///  </summary>
        ///  <param name="vFirmnumber"></param>
        ///  <param name="vFromdate"></param>
        ///  <param name="vTodate"></param>
        ///  <param name="vReportName"></param>
        ///  <returns></returns>
        public Model.ServiceResponse GetClientListForRestatSetupAndRejection(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vReportName)
        {
            Model.ServiceResponse oServiceResponse = null;

            DataTable oDataTable = null;
            List<Model.Reports.SelectedClientSC> oBoIDList = null;

            // Uses the same two report names as the DRN lookup, but these DAL queries take only
            // the firm and the dates and return clients rather than request numbers.
            switch (vReportName)
            {

                case "ClientRestatSetupLetter":
                    {
                        oDataTable = new BelmeRa.DAL.Reports.Letters.RptClientRestatSetupLetterDAL(CurrUserObj).GetBoSingleClientRestatSetup(vFirmnumber, vFromdate, vTodate);
                        {
                         
                            if (!(oDataTable != null) || !(oDataTable.Rows.Count != 0)) DAL.DALException.SendMessage("No Data found for this criteria.");
                          
                            oBoIDList = FillBoSingle(oDataTable);
                        }
                        break;
                    }

                case "ClientRestatRejectionLetter":
                    {

                        oDataTable = new BelmeRa.DAL.Reports.Letters.RptClientRestatRejectionLetterDAL(CurrUserObj).GetBoSingleClientRestatRejection(vFirmnumber, vFromdate, vTodate);
                        {
                         
                            if (!(oDataTable != null) || !(oDataTable.Rows.Count != 0)) DAL.DALException.SendMessage("No Data found for this criteria.");
                           
                            oBoIDList = FillBoSingle(oDataTable);
                        }
                        break;

                    }
            }

            // The list itself is serialized, so the caller receives a List of SelectedClientSC
            // rather than a container; an unknown report name sends a null list.
            oServiceResponse = BLLCompressor.Serialize(ref oBoIDList);
            return oServiceResponse;

        }

    
        ///  <summary>
        /// Main backend Pdf report fill methon
        ///  </summary>
        ///  <param name="vRptClientRestatLettersParamSC"></param>
        ///  <param name="vReportName"></param>
        ///  <returns></returns>
        public Model.ServiceResponse GetRestatSetupAndRejectionLetterData(Model.Reports.Letters.RptClientRestatLettersParamSC vRptClientRestatLettersParamSC, string vReportName)
        {
            // AllowIndexing is turned on here, the only container in this class that also receives
            // a keyed Add.
            Model.ListContainer oListContainer = new Model.ListContainer { AllowIndexing = true };
            List<Model.Reports.Letters.RptClientRestatLettersSC> vCommonList = null;
            DataTable oDataTable = null;
            DataSet oDataSet = null;
            List<RptClientRestatLettersParamSC> oRptClientRestatLetters = null;

            //To fetch authorised singnatory name
            Model.Reports.PrintAuthoriseSignNameSC oPrintAuthoriseSignNameSC = new Model.Reports.PrintAuthoriseSignNameSC();

            // Both branches follow the same order: fetch the DataSet, read TblAuthSign, check
            // TblMain, map the rows, then add the signatory first and the keyed list second.
            switch (vReportName)
            {
                case "ClientRestatSetupLetter":
                    {
                        var rptRestatSetupObj = new BelmeRa.DAL.Reports.Letters.RptClientRestatSetupLetterDAL(CurrUserObj);
                        oDataSet = new BelmeRa.DAL.Reports.Letters.RptClientRestatSetupLetterDAL(CurrUserObj).GetDataClientRestatSetup(vRptClientRestatLettersParamSC);
                        // DataTableCollection's string indexer yields null when the DataSet has no
                        // table of that name; the TblMain check below covers that case.
                        oDataTable = oDataSet.Tables["TblMain"];
                        {

                            // When TblAuthSign is missing or empty, the signatory stays the empty
                            // object created above, so the container still gets an entry rather
                            // than null.
                            if (oDataSet.Tables["TblAuthSign"] != null)
                            {
                                if (oDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                                    oPrintAuthoriseSignNameSC = FillPrintAuthorisedData(oDataSet.Tables["TblAuthSign"]);
                            }

                            #region Validation - We should always show the message from DAL. Because it is not possible to check every table and then throw the error message.
                            // Covers both a missing TblMain and one with no rows; the mapping
                            // below reads Rows.Count, so the table must not be null when it is
                            // reached.
                            if (oDataTable == null || oDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                            #endregion
                            // Setup rows carry no serial number, so this mapping is static and
                            // does not touch the GetSerialNO fields.
                            vCommonList = FillRestatSetupLetterData(oDataTable, vRptClientRestatLettersParamSC);

                            oListContainer.Add(oPrintAuthoriseSignNameSC);
                            // The key equals the report name handled by this branch.
                            oListContainer.Add("ClientRestatSetupLetter", vCommonList);
                        }
                        break;
                    }
                case "ClientRestatRejectionLetter":
                    {
                        var rptRestatSetupObj = new BelmeRa.DAL.Reports.Letters.RptClientRestatRejectionLetterDAL(CurrUserObj);
                        // Here the DAL instance built on the previous line performs the fetch.
                        oDataSet = rptRestatSetupObj.GetDataClientRestatRejection(vRptClientRestatLettersParamSC);
                        oDataTable = oDataSet.Tables["TblMain"];
                        {


                            if (oDataSet.Tables["TblAuthSign"] != null)
                            {
                                if (oDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                                    oPrintAuthoriseSignNameSC = FillPrintAuthorisedData(oDataSet.Tables["TblAuthSign"]);
                            }

                            #region Validation - We should always show the message from DAL. Because it is not possible to check every table and then throw the error message.
                            if (oDataTable == null || oDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                            #endregion
                            // Rejection mapping assigns NSERIALNO per client, so the serial fields
                            // on this instance change during this call.
                            vCommonList = FillRestatRejectionLetterData(oDataTable, vRptClientRestatLettersParamSC);

                            oListContainer.Add(oPrintAuthoriseSignNameSC);
                            oListContainer.Add("ClientRestatRejectionLetter", vCommonList);
                        }
                        break;
                    }
            }

            // With an unknown report name, the container is serialized with nothing added.
            return BLLCompressor.Serialize(ref oListContainer);

        }


        /// <summary>
        /// Returns a running number that counts consecutive calls with the same key and restarts at
        /// 1 when the key changes. Keys A, A, B, B, B, A give 1, 2, 1, 2, 3, 1, so numbering per
        /// client runs without a break only when one client's rows arrive together. The state lives
        /// in OldSerialCombination and SRNO on the instance, and nothing else in the class resets
        /// them.
        /// </summary>
        private int GetSerialNO(string vNewCombination)
        {
            // A new key overwrites the stored one before returning, so the next call compares
            // against this row.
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


        #region private methods

        /// <summary>
        /// Maps each client row to SelectedClientSC; it returns null instead of an empty list when
        /// there are no rows, and the table must not be null.
        /// </summary>
        private static List<Model.Reports.SelectedClientSC> FillBoSingle(DataTable vDataTable)
        {
            List<Model.Reports.SelectedClientSC> oCommonList = null;
            if (vDataTable.Rows.Count == 0) return null;

            oCommonList = (from dr in vDataTable.Rows.Cast<DataRow>()
                           select new Model.Reports.SelectedClientSC()
                           {
                               // cClientStatus is filled from the cdpstatusdescription column.
                               // Column names here are mixed case, while the letter mappings use
                               // upper case.
                               nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                               cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                               cClientName = BLLConverter.GetString(dr, "cClientName"),
                               cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                               cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                               cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                               cGroupCode = BLLConverter.GetString(dr, "cgroupcode")

                           }).ToList();

            return oCommonList;
        }



        /// <summary>
        /// Static because setup rows need no serial. It builds one letter row per DataRow, formats
        /// the address and contact lines for printing and picks the sort key from the request's
        /// NSORTORDER.
        /// </summary>
        private static List<Model.Reports.Letters.RptClientRestatLettersSC> FillRestatSetupLetterData(DataTable vDataTable, Model.Reports.Letters.RptClientRestatLettersParamSC vRptClientRestatLettersParamSC)
        {

            List<Model.Reports.Letters.RptClientRestatLettersSC> oCommonList = null;

            // No rows gives null, not an empty list; the table itself must not be null.
            if (vDataTable.Rows.Count == 0) return null;
            // CCLIENTCITYPIN joins pin, state and country with comma-space even when some are
            // empty, so pin 400001, a blank state and a country C give "400001, , C".
            // CCLIENTTELEPHONENO drops the phone part only when the column is exactly one space;
            // otherwise it yields "Tel No. : " plus the trimmed number and a space. A non-blank
            // fax appends "Fax : " and the trimmed fax.
            oCommonList = (from dr in vDataTable.Rows.Cast<DataRow>()
                           select new Model.Reports.Letters.RptClientRestatLettersSC()
                           {
                               // CCLIENTDPID takes the first eight characters of the BOID and
                               // CCLIENTID the rest, so a BOID 1234567800001234 gives 12345678 and
                               // 00001234. A blank BOID gives null for both, and a non-blank BOID
                               // must have at least eight characters. SPECIALINDEXFORSORT
                               // concatenates RTA id, name, BOID and DRF number with no separator
                               // when NSORTORDER is 0, and puts the BOID before the name
                               // otherwise; the parameter is cast to ReportBaseSC to read
                               // NSORTORDER.
                               INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString((dr), "CCLIENTBOID")),
                               CCLIENTDPID = string.IsNullOrWhiteSpace(BLLConverter.GetString((dr), "CCLIENTBOID")) ? null : BLLConverter.GetString((dr), "CCLIENTBOID").Substring(0, 8),
                               CCLIENTID = string.IsNullOrWhiteSpace(BLLConverter.GetString((dr), "CCLIENTBOID")) ? null : BLLConverter.GetString((dr), "CCLIENTBOID").Substring(8),
                               NFIRMNUMBER = BLLConverter.GetInt32((dr), "NFIRMNUMBER"),

                               SPECIALINDEXFORSORT = ((Model.Reports.ReportBaseSC)vRptClientRestatLettersParamSC).NSORTORDER == 0 ? (BLLConverter.GetString((dr), "NRTAID") + BLLConverter.GetString((dr), "CCLIENTNAME") + BLLConverter.GetString((dr), "CCLIENTBOID") + BLLConverter.GetString((dr), "CDRFNUMBER")) : (BLLConverter.GetString((dr), "NRTAID") + BLLConverter.GetString((dr), "CCLIENTBOID") + BLLConverter.GetString((dr), "CCLIENTNAME") + BLLConverter.GetString((dr), "CDRFNUMBER")),

                               NDRNNUMBER = BLLConverter.GetInt32((dr), "NDRNNUMBER"),

                               NRTAID = BLLConverter.GetInt32((dr), "NRTAID"),
                               NQUANTITY = BLLConverter.GetDouble((dr), "NQUANTITY"),
                               CFOLIONUMBER = BLLConverter.GetString((dr), "CFOLIONUMBER"),
                               NTRANSACTION = BLLConverter.GetInt64((dr), "NTRANSACTION"),
                               NSUBTRANSACTION = BLLConverter.GetInt64((dr), "NSUBTRANSACTION"),
                               DLOCKINEXPIRYDATE = BLLConverter.GetNullableDateTime((dr), "DLOCKINEXPIRYDATE"),
                               CISINCODE = BLLConverter.GetString((dr), "CISINCODE"),
                               CCLIENTBOID = BLLConverter.GetString((dr), "CCLIENTBOID"),
                               CDRFNUMBER = BLLConverter.GetString((dr), "CDRFNUMBER"),
                               DENTRYDATE = BLLConverter.GetDateTime((dr), "DENTRYDATE"),
                               NNOOFCERTIFICATES = BLLConverter.GetInt32((dr), "NNOOFCERTIFICATES"),
                               CCLIENTNAME = BLLConverter.GetString((dr), "CCLIENTNAME"),
                               CISINSHORTNAME = BLLConverter.GetString((dr), "CISINSHORTNAME"),
                               CRTAFIRSTNAME = BLLConverter.GetString((dr), "CRTAFIRSTNAME"),
                               CLOCKINSTATUS = BLLConverter.GetString((dr), "CLOCKINSTATUS"),
                               CSECURITYDESCRIPTION = BLLConverter.GetString((dr), "CSECURITYDESCRIPTION"),
                               CCLIENTADDRESS1 = BLLConverter.GetString((dr), "CCLIENTADDRESS1"),
                               CCLIENTADDRESS2 = BLLConverter.GetString((dr), "CCLIENTADDRESS2"),
                               CCLIENTADDRESS3 = BLLConverter.GetString((dr), "CCLIENTADDRESS3"),
                               CCLIENTCITY = BLLConverter.GetString((dr), "CCLIENTCITY"),
                               CCLIENTSTATE = BLLConverter.GetString((dr), "CCLIENTSTATE"),
                               CCLIENTCITYPIN = string.Join(", ", BLLConverter.GetString((dr), "CCLIENTCITYPIN"), BLLConverter.GetString((dr), "CCLIENTSTATE"), BLLConverter.GetString((dr), "CCLIENTCOUNTRY")),
                               CCLIENTTELEPHONENO = ((BLLConverter.GetString((dr), "CCLIENTTELEPHONENO") == " ") ? "" : "Tel No. : " + BLLConverter.GetString((dr), "CCLIENTTELEPHONENO").Trim() + " ") + (string.IsNullOrWhiteSpace(BLLConverter.GetString((dr), "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString((dr), "CCLIENTFAXNO").Trim() + " "),
                               CCLIENTFAXNO = BLLConverter.GetString((dr), "CCLIENTFAXNO"),
                               CEMAILADDRESS = BLLConverter.GetString((dr), "CEMAILADDRESS"),

                               CCLIENTCOUNTRY = BLLConverter.GetString((dr), "CCLIENTCOUNTRY"),
                               CCLIENTSHNAME = BLLConverter.GetString((dr), "CCLIENTSHNAME"),
                               CCLIENTTHNAME = BLLConverter.GetString((dr), "CCLIENTTHNAME"),
                               CBRANCHCODE = BLLConverter.GetString((dr), "CBRANCHCODE"),
                               CBRANCHNAME = BLLConverter.GetString((dr), "CBRANCHNAME"),

                           }).ToList();

            return oCommonList;
        }


        /// <summary>
        /// An instance method because each row calls GetSerialNO. It mirrors the setup mapping for
        /// the BOID split, sort key, address and fax fields, and adds the rejection fields
        /// instead of the lock-in and certificate ones.
        /// </summary>
        private List<Model.Reports.Letters.RptClientRestatLettersSC> FillRestatRejectionLetterData(DataTable vDataTable, Model.Reports.Letters.RptClientRestatLettersParamSC vRptClientRestatLettersParamSC)
        {
            List<Model.Reports.Letters.RptClientRestatLettersSC> oCommonList = null;

            if (vDataTable.Rows.Count == 0) return null;
            // ToList enumerates the rows in table order, one at a time, so GetSerialNO sees the
            // BOIDs in that order; the serials count per client only if TblMain arrives grouped by
            // BOID.
            oCommonList = (from dr in vDataTable.Rows.Cast<DataRow>()
                           select new Model.Reports.Letters.RptClientRestatLettersSC()
                           {
                               // CREJECTIONREASON gets the prefix "CDSL Remarks : " and CDPREMARKS
                               // the prefix "Remarks : ", each only when the column is not blank;
                               // otherwise each is an empty string. NSERIALNO is the running count
                               // per consecutive BOID taken from GetSerialNO.
                               INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString((dr), "CCLIENTBOID")),
                               CCLIENTDPID = string.IsNullOrWhiteSpace(BLLConverter.GetString((dr), "CCLIENTBOID")) ? null : BLLConverter.GetString((dr), "CCLIENTBOID").Substring(0, 8),
                               CCLIENTID = string.IsNullOrWhiteSpace(BLLConverter.GetString((dr), "CCLIENTBOID")) ? null : BLLConverter.GetString((dr), "CCLIENTBOID").Substring(8),
                               NFIRMNUMBER = BLLConverter.GetInt32((dr), "NFIRMNUMBER"),

                               SPECIALINDEXFORSORT = ((Model.Reports.ReportBaseSC)vRptClientRestatLettersParamSC).NSORTORDER == 0 ? (BLLConverter.GetString((dr), "NRTAID") + BLLConverter.GetString((dr), "CCLIENTNAME") + BLLConverter.GetString((dr), "CCLIENTBOID") + BLLConverter.GetString((dr), "CDRFNUMBER")) : (BLLConverter.GetString((dr), "NRTAID") + BLLConverter.GetString((dr), "CCLIENTBOID") + BLLConverter.GetString((dr), "CCLIENTNAME") + BLLConverter.GetString((dr), "CDRFNUMBER")),

                               CDRFNUMBER = BLLConverter.GetString((dr), "CDRFNUMBER"),
                               CISINCODE = BLLConverter.GetString((dr), "CISINCODE"),
                               NDEMATREJECTEDQTY = BLLConverter.GetDouble((dr), "NDEMATREJECTEDQTY"),
                               DCLOSEDATE = BLLConverter.GetDateTime((dr), "DCLOSEDATE"),
                               CDRNSTATUS = BLLConverter.GetString((dr), "CDRNSTATUS"),
                               CCLIENTBOID = BLLConverter.GetString((dr), "CCLIENTBOID"),
                               CREJECTIONREASON = (!string.IsNullOrWhiteSpace(BLLConverter.GetString((dr), "CREJECTIONREASON")) ? "CDSL Remarks : " + BLLConverter.GetString((dr), "CREJECTIONREASON") : ""),

                               CCLIENTNAME = BLLConverter.GetString((dr), "CCLIENTNAME"),
                               CISINSHORTNAME = BLLConverter.GetString((dr), "CISINSHORTNAME"),
                               CRTAFIRSTNAME = BLLConverter.GetString((dr), "CRTAFIRSTNAME"),
                               CDPREMARKS = !string.IsNullOrWhiteSpace(BLLConverter.GetString((dr), "CDPREMARKS")) ? "Remarks : " + BLLConverter.GetString((dr), "CDPREMARKS") : "",
                               NREJECTIONCODE = BLLConverter.GetInt32((dr), "NREJECTIONCODE"),

                               NDRNNUMBER = BLLConverter.GetInt32((dr), "NDRNNUMBER"),

                               CCLIENTADDRESS1 = BLLConverter.GetString((dr), "CCLIENTADDRESS1"),
                               CCLIENTADDRESS2 = BLLConverter.GetString((dr), "CCLIENTADDRESS2"),
                               CCLIENTADDRESS3 = BLLConverter.GetString((dr), "CCLIENTADDRESS3"),
                               CCLIENTCITY = BLLConverter.GetString((dr), "CCLIENTCITY"),
                               CCLIENTSTATE = BLLConverter.GetString((dr), "CCLIENTSTATE"),
                               CCLIENTCITYPIN = string.Join(", ", BLLConverter.GetString((dr), "CCLIENTCITYPIN"), BLLConverter.GetString((dr), "CCLIENTSTATE"), BLLConverter.GetString((dr), "CCLIENTCOUNTRY")),
                               CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(BLLConverter.GetString((dr), "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString((dr), "CCLIENTTELEPHONENO").Trim() + " ") + (string.IsNullOrWhiteSpace(BLLConverter.GetString((dr), "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString((dr), "CCLIENTFAXNO").Trim() + " "),
                               CCLIENTFAXNO = BLLConverter.GetString((dr), "CCLIENTFAXNO"),
                               CEMAILADDRESS = BLLConverter.GetString((dr), "CEMAILADDRESS"),
                               CCLIENTCOUNTRY = BLLConverter.GetString((dr), "CCLIENTCOUNTRY"),
                               CBRANCHCODE = BLLConverter.GetString((dr), "CBRANCHCODE"),
                               CBRANCHNAME = BLLConverter.GetString((dr), "CBRANCHNAME"),

                               NSERIALNO = GetSerialNO(BLLConverter.GetString((dr), "CCLIENTBOID"))

                           }).ToList();


            return oCommonList;
        }

        /// <summary>
        /// Maps request rows for the DRN list, and the NDRNNUMBER column becomes
        /// NDEMATREQUESTNUMBER; no rows gives null.
        /// </summary>
        private List<Model.Reports.RptDRNSingleSC> FillDRNList(DataTable vDataTable)
        {
            List<Model.Reports.RptDRNSingleSC> vCommonList = null;

            if (vDataTable.Rows.Count == 0) return null;


            vCommonList = (from dr in vDataTable.Rows.Cast<DataRow>()
                           select new Model.Reports.RptDRNSingleSC()
                           {
                               CCLIENTBOID = BLLConverter.GetString((dr), "CCLIENTBOID"),
                               CCLIENTNAME = BLLConverter.GetString((dr), "CCLIENTNAME"),
                               NDEMATREQUESTNUMBER = BLLConverter.GetInt32((dr), "NDRNNUMBER"),
                               NFIRMNUMBER = BLLConverter.GetInt32((dr), "NFIRMNUMBER"),
                           }).ToList();

            return vCommonList;
        }


        /// <summary>
        /// Builds the print-signature and signatory-name values from TblAuthSign through
        /// ReaderHelper.Single. A null or empty table gives null; the callers in this class call it
        /// only after seeing at least one row.
        /// </summary>
        private static Model.Reports.PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            Model.Reports.PrintAuthoriseSignNameSC oSC = null;

            if (vDataTable == null || vDataTable.Rows.Count == 0) return null;


            oSC = ReaderHelper.Single(vDataTable.Rows, (dr) => new Model.Reports.PrintAuthoriseSignNameSC()
            {
                CPRINTSIGNATURE = BLLConverter.GetString((dr), "CPRINTSIGNATURE"),
                CAUTHORISEDSIGNATORY = BLLConverter.GetString((dr), "CAUTHORISEDSIGNATORY"),
            });

            return oSC;
        }




        #endregion
    }
}
