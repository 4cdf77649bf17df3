/*
 * Turns depository query results into unpledge setup letter data for reporting. Callers pick
 * clients or serial numbers through GetClientListForUnpledgeSetupLetter or
 * GetSrNoListForUnpledgeSetupLetter, then fetch the letter rows with
 * GetClientUnpledgeSetupLetterData. Each public method builds a fresh RptUnPledgeSetupLetterDAL
 * with the stored user and checks the returned table for rows. It then maps every DataRow to a
 * model object through the static Fill helpers and hands the result to BLLCompressor.Serialize.
 * The only shared state is the user passed to the constructor.
 */
namespace BLL.Reports.Letters
{
    using System.Data;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using Model;
    using Model.Reports;
    using DAL.Reports;
    using Model.Authentication;
    using DAL;

    /// <summary>
    /// Holds no per-call state besides the user, so one instance can serve several report calls for
    /// the same user.
    /// </summary>
    public sealed class RptUnPledgeSetupLetterBLL
    {
        UserSC CurrUserObj { get; set; }

        public RptUnPledgeSetupLetterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns the clients with unpledge setup data for a firm and date range. Unlike the other
        /// two public methods, it serializes the bare list of SelectedClientSC rather than a
        /// ListContainer, so the receiver must read it as a list.
        /// </summary>
        public ServiceResponse GetClientListForUnpledgeSetupLetter(RptPledgeLettersParamSC vRptPledgeSetupLetterParamSC)
        {

            ListContainer oListContainer = new ListContainer();
            RptUnPledgeSetupLetterDAL oRptUnPledgeSetupLetterDAL = new RptUnPledgeSetupLetterDAL(CurrUserObj);

            DataTable oDataTableClient = oRptUnPledgeSetupLetterDAL.GetClientListForUnpledgeSetupLetter(vRptPledgeSetupLetterParamSC.NFIRMNUMBER, vRptPledgeSetupLetterParamSC.DFROMDATE, vRptPledgeSetupLetterParamSC.DTODATE);
            // A null or empty table is passed to DALException.SendMessage with the shared no-data
            // message before any mapping is tried.
            if (oDataTableClient == null || oDataTableClient.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

            List<SelectedClientSC> oSelectedClientList = FillBoSingle(oDataTableClient);
            return BLLCompressor.Serialize<List<SelectedClientSC>>(ref oSelectedClientList);
        }

        /// <summary>
        /// Fetches one DataSet whose TblMain table holds the letter rows and whose TblAuthSign
        /// table holds the signatory, and returns both in a single ListContainer.
        /// </summary>
        public ServiceResponse GetClientUnpledgeSetupLetterData(RptPledgeLettersParamSC vRptPledgeSetupLetterParamSC)
        {
            // Indexing is enabled because every mapped letter row carries an INDEX taken from its
            // pledgor BO ID.
            ListContainer oListContainer = new ListContainer() { AllowIndexing = true };
            List<RptPledgeSetupLetterSC> oRptPledgeSetupLetterSCList = null;
            // Starts as an empty object, so the container always receives a signatory entry, even
            // when TblAuthSign is missing or has no rows.
            PrintAuthoriseSignNameSC oPrintAuthoriseSignNameSC = new PrintAuthoriseSignNameSC();

            DataTable oDataTableMain = null;
            List<RptPledgeLettersParamSC> oRptPledgeLettersParamSCList = null;

            RptUnPledgeSetupLetterDAL oRptUnPledgeSetupLetterDAL = new RptUnPledgeSetupLetterDAL(CurrUserObj);


            DataSet oDataSetMain = oRptUnPledgeSetupLetterDAL.GetUnPledgeData(vRptPledgeSetupLetterParamSC);
            oDataTableMain = oDataSetMain.Tables["TblMain"];


            // The signatory is read before the main table is checked. A missing or empty
            // TblAuthSign table leaves the empty default in place rather than failing.
            if ( (oDataSetMain.Tables["TblAuthSign"] != null) && (oDataSetMain.Tables["TblAuthSign"].Rows.Count != 0))
                oPrintAuthoriseSignNameSC = FillPrintAuthorisedData(oDataSetMain.Tables["TblAuthSign"]);


            if (oDataTableMain == null || oDataTableMain.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");


            oRptPledgeSetupLetterSCList = FillPledgeSetupLetterData(oDataTableMain, vRptPledgeSetupLetterParamSC);
            // Letter rows are stored under the ClientUnpledgeSetup key, while the signatory is
            // added without a key.
            oListContainer.Add("ClientUnpledgeSetup", oRptPledgeSetupLetterSCList);
            oListContainer.Add(oPrintAuthoriseSignNameSC);
            
            
            return BLLCompressor.Serialize<ListContainer>(ref oListContainer);
        }



        /// <summary>
        /// Lists serial numbers with pledgor and client name for the firm and dates. vnsrno is
        /// passed through unchanged, including null, to GetUnPledgesingleSrno.
        /// </summary>
        public ServiceResponse GetSrNoListForUnpledgeSetupLetter(int vFirnumber,DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            ServiceResponse oServiceResponse = null;
            ListContainer oListContainer = new ListContainer();
            List<RptSrNoSingleSC> oRptSrNoSingleSCList = null;

            RptUnPledgeSetupLetterDAL oRptUnPledgeSetupLetterDAL = new RptUnPledgeSetupLetterDAL(CurrUserObj);


            DataTable oDataTableSrNo = oRptUnPledgeSetupLetterDAL.GetUnPledgesingleSrno(vFirnumber, vFromDate, vToDate, vnsrno);

            if (oDataTableSrNo == null || oDataTableSrNo.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

            oRptSrNoSingleSCList = FillSingleSrNoList(oDataTableSrNo);

            oListContainer.Add(oRptSrNoSingleSCList);
            oServiceResponse = BLLCompressor.Serialize<ListContainer>(ref oListContainer);

            return oServiceResponse;
        }



        /// <summary>
        /// Maps client rows to SelectedClientSC. The status text comes from the
        /// cdpstatusdescription column, not from a column named after the field.
        /// </summary>
        static List<SelectedClientSC> FillBoSingle(DataTable vDataTable)
        {
            List<SelectedClientSC> oSelectedClientList = null;

            // An empty table yields null, not an empty list.
            if (vDataTable.Rows.Count == 0) return null;

            oSelectedClientList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                    select new SelectedClientSC
                                    {
                                        nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                        cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                                        cClientName = BLLConverter.GetString(dr, "cClientName"),
                                        cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                                        cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                                        cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                                        cGroupCode = BLLConverter.GetString(dr, "cgroupcode"),                                        
                                    }).ToList();

            return oSelectedClientList;
        }

        /// <summary>
        /// Maps each letter row to RptPledgeSetupLetterSC, deriving display fields along the way.
        /// The parameter object is read only for NSORTORDER.
        /// </summary>
        static List<RptPledgeSetupLetterSC> FillPledgeSetupLetterData(DataTable vDataTable, RptPledgeLettersParamSC vRptPledgeSetupLetterParamSC)
        {
            List<RptPledgeSetupLetterSC> oRptPledgeSetupLetterList = null;

            if (vDataTable.Rows.Count == 0) return null;

            // A non-blank BO ID is split after its eighth character: for 1234567800004321 the DP
            // ID is 12345678 and the client ID is 00004321. A blank ID gives null for both parts,
            // and a non-blank ID shorter than eight characters makes Substring throw. CCLIENTCITY
            // joins PIN, state and country with commas, giving PIN, STATE, COUNTRY, while
            // CCLIENTCITYPIN joins a single value and so equals the PIN. CSECURITYTYPE becomes
            // Free only for F; every other code, including empty, becomes Lock-In.
            oRptPledgeSetupLetterList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                         select new RptPledgeSetupLetterSC
                                         {
                                             // The telephone text is built as Tel No. : number
                                             // followed by Fax : number, each trimmed and given a
                                             // trailing space. The telephone part is dropped when
                                             // the value is blank, and the fax part is
                                             // dropped when the fax is blank. SPECIALINDEXFORSORT
                                             // concatenates key columns into one string:
                                             // NSORTORDER 0 puts client name before pledgor BO ID,
                                             // and any other value puts the BO ID first.
                                             INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CPLEDGORBOID")),
                                             NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                             NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                                             CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                                             CPLEDGORDPID = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPLEDGORBOID"))) == true ? null : BLLConverter.GetString(dr, "CPLEDGORBOID").Substring(0, 8),
                                             CPLEDGORCLIENTID = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPLEDGORBOID"))) == true ? null : BLLConverter.GetString(dr, "CPLEDGORBOID").Substring(8),
                                             NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                                             CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                             CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                             CSECURITYTYPE = BLLConverter.GetString(dr, "CSECURITYTYPE") == "F" ? "Free" : "Lock-In",
                                             NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                             NPLEDGEVALUE = BLLConverter.GetDouble(dr, "NPLEDGEVALUE"),
                                             CDPINTERNALREFERENCENO = BLLConverter.GetString(dr, "CDPINTERNALREFERENCENO"),
                                             CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                                             CPLEDGEEDPID = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPLEDGEEBOID"))) == true ? null : BLLConverter.GetString(dr, "CPLEDGEEBOID").Substring(0, 8),
                                             CPLEDGEECLIENTID = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPLEDGEEBOID"))) == true ? null : BLLConverter.GetString(dr, "CPLEDGEEBOID").Substring(8),
                                             CAGREEMENTNO = BLLConverter.GetString(dr, "CAGREEMENTNO"),
                                             DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                             CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                             CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                             CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                             CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                             CCLIENTCITY = string.Join(", ", BLLConverter.GetString(dr, "CCLIENTCITYPIN"),BLLConverter.GetString(dr,"CCLIENTSTATE"),BLLConverter.GetString(dr,"CCLIENTCOUNTRY")),CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                                             CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                                             CCLIENTCITYPIN = string.Join(", ", BLLConverter.GetString(dr, "CCLIENTCITYPIN")),
                                             CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) == true ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) == true ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),
                                             CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                                             CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                             CCLIENTSHNAME = BLLConverter.GetString(dr, "CCLIENTSHNAME"),
                                             CCLIENTTHNAME = BLLConverter.GetString(dr, "CCLIENTTHNAME"),
                                             NSUBTRANSACTION = BLLConverter.GetInt32(dr, "NSUBTRANSACTION"),
                                             SPECIALINDEXFORSORT = (vRptPledgeSetupLetterParamSC.NSORTORDER == 0) ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CPLEDGORBOID") + BLLConverter.GetString(dr, "NSERIALNO") + BLLConverter.GetString(dr, "CISINCODE") + BLLConverter.GetString(dr, "NPLEDGESEQUENCENO") + BLLConverter.GetInt32(dr, "NSUBTRANSACTION") : BLLConverter.GetString(dr, "CPLEDGORBOID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "NSERIALNO") + BLLConverter.GetString(dr, "CISINCODE") + BLLConverter.GetString(dr, "NPLEDGESEQUENCENO") + BLLConverter.GetInt32(dr, "NSUBTRANSACTION"),
                                             CDPNAME = BLLConverter.GetString(dr, "CDPNAME"),

                                         }).ToList();
            return oRptPledgeSetupLetterList;


        }

        /// <summary>
        /// Maps serial-number rows to RptSrNoSingleSC, reading only firm, serial number, pledgor BO
        /// ID and client name.
        /// </summary>
        static List<RptSrNoSingleSC> FillSingleSrNoList(DataTable vDataTable)
        {
            List<RptSrNoSingleSC> oRptSrNoSingleSCList = null;

            if (vDataTable.Rows.Count == 0) return null;

            oRptSrNoSingleSCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                    select new RptSrNoSingleSC
                                    {
                                        NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                        NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                                        CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME")

                                    }).ToList();

            return oRptSrNoSingleSCList;
        }

        /// <summary>
        /// Builds the signatory object through ReaderHelper.Single over the table rows. A null or
        /// empty table returns null, though the caller passes only tables that have rows.
        /// </summary>
        static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC oPrintAuthoriseSignNameSC = null;

            if (vDataTable == null || vDataTable.Rows.Count == 0) return null;

            oPrintAuthoriseSignNameSC = ReaderHelper.Single<PrintAuthoriseSignNameSC>(vDataTable.Rows, dr => new PrintAuthoriseSignNameSC
            {
                CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY"),
            });

            return oPrintAuthoriseSignNameSC;
        }
    }
}
