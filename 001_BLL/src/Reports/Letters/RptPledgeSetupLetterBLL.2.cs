/*
 * Builds the service responses for a pledge setup letter: a client picker list, a serial number
 * picker list, and the letter rows with signatory details. Each public method creates a
 * RptPledgeSetupLetterDAL for the current user, reports an empty or missing result through
 * DALException.SendMessage, maps the DataTable rows into model objects, and serializes them with
 * BLLCompressor. The private Fill methods hold all row-to-object mapping; apart from the user
 * passed to each DAL, no state is shared between calls.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using System;
using BelmeRa.Model.Reports;

namespace BLL.Reports.Letters
{
    public sealed class RptPledgeSetupLetterBLL
    {
        /// <summary>
        /// Set once by the constructor and handed to every DAL instance, so all queries run in this
        /// user's context.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public RptPledgeSetupLetterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetClientListForPledgeSetupLetter(RptPledgeLettersParamSC vRptPledgeSetupLetterParamSC)
        {
            var Response = new ListContainer();

            var VerTranDal = new RptPledgeSetupLetterDAL(CurrUserObj);
            // Rows are filtered by the letter parameters and mapped to SelectedClientSC for client
            // selection.
            var ldt = VerTranDal.GetClientListForPledgeSetupLetter(vRptPledgeSetupLetterParamSC);
            if (ldt == null || ldt.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            List<SelectedClientSC> Client = FillBoSingle(ldt);
            return BLLCompressor.Serialize(ref Client);
        }

        public ServiceResponse GetClientPledgeSetupLetterData(RptPledgeLettersParamSC vRptPledgeSetupLetterParamSC)
        {
            // AllowIndexing is on because each letter row carries an INDEX built from its pledgor
            // BO ID.
            var rsp = new ListContainer { AllowIndexing = true };
            // Starts as an empty object, so the response carries a signatory entry even when
            // TblAuthSign is missing or has no rows.
            var pSC = new PrintAuthoriseSignNameSC();
            List<RptPledgeSetupLetterSC> lstClientPledgeSetup = null;
            DataTable lMarkList = null;

            var VerTranDal = new RptPledgeSetupLetterDAL(CurrUserObj);

            // One call returns a DataSet: TblMain holds the letter rows and TblAuthSign the
            // signature row.
            var ds = VerTranDal.GetData(vRptPledgeSetupLetterParamSC);
            lMarkList = ds.Tables["TblMain"];
            if (ds.Tables["TblAuthSign"] != null &&
                ds.Tables["TblAuthSign"].Rows.Count != 0) pSC = FillPrintAuthorisedData(ds.Tables["TblAuthSign"]);

            if (lMarkList == null || lMarkList.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            lstClientPledgeSetup = FillPledgeSetupLetterData(lMarkList, vRptPledgeSetupLetterParamSC);
            // The letter list is added under the key "ClientPledgeSetup" and the signatory object
            // without a key.
            rsp.Add("ClientPledgeSetup", lstClientPledgeSetup);
            rsp.Add(pSC);
            return BLLCompressor.Serialize(ref rsp);
        }

        /// <summary>
        /// A null vnsrno is passed to the DAL unchanged, along with the firm number and date range.
        /// </summary>
        public ServiceResponse GetSrNoListForPledgeSetupLetter(int vFirnumber, DateTime vFromDate, DateTime vToDate,
            long? vnsrno)
        {
            ServiceResponse rsp = null;
            var response = new ListContainer();

            List<RptSrNoSingleSC> lSingleSrNo = null;

            var VerTranDal = new RptPledgeSetupLetterDAL(CurrUserObj);
            var ldt = VerTranDal.GetsingleSrno(vFirnumber, vFromDate, vToDate, vnsrno);
            if (ldt == null || ldt.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            lSingleSrNo = FillSingleSrNoList(ldt);
            response.Add(lSingleSrNo);
            rsp = BLLCompressor.Serialize(ref response);
            return rsp;
        }
        #region Private Section

        private static List<SelectedClientSC> FillBoSingle(DataTable vDataTable)
        {
            List<SelectedClientSC> lstsingle = null;
            // Returns null rather than an empty list when there are no rows.
            if (vDataTable.Rows.Count == 0) return null;
            lstsingle = (from dr in vDataTable.Rows.Cast<DataRow>()
                select new SelectedClientSC
                {
                    // Status text comes from the cdpstatusdescription column, not from a column
                    // named after the property.
                    nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                    cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                    cClientName = BLLConverter.GetString(dr, "cClientName"),
                    cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                    cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                    cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                    cGroupCode = BLLConverter.GetString(dr, "cgroupcode")
                }).ToList();

            return lstsingle;
        }
        private static List<RptPledgeSetupLetterSC> FillPledgeSetupLetterData(DataTable vDataTable, RptPledgeLettersParamSC vRptPledgeSetupLetterParamSC)
        {
            List<RptPledgeSetupLetterSC> lstsingle = null;
            // Returns null for an empty table, as the other Fill methods do.
            if (vDataTable.Rows.Count == 0) return null;

            lstsingle = (from dr in vDataTable.Rows.Cast<DataRow>()
                select new RptPledgeSetupLetterSC
                {
                    INDEX = BLLHelper.ApplyIndex(dr.GetString("CPLEDGORBOID")),

                    NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                    NSERIALNO = dr.GetInt64("NSERIALNO"),
                    CPLEDGORBOID = dr.GetString("CPLEDGORBOID"),
                    CPLEDGORDPID =string.IsNullOrWhiteSpace( dr.GetString("CPLEDGORBOID"))?null: dr.GetString("CPLEDGORBOID").Substring(0, 8),
                    CPLEDGORCLIENTID = string.IsNullOrWhiteSpace(dr.GetString("CPLEDGORBOID"))?null:dr.GetString("CPLEDGORBOID").Substring(8),
                    NPLEDGESEQUENCENO = dr.GetInt32("NPLEDGESEQUENCENO"),
                    CISINCODE = dr.GetString("CISINCODE"),
                    CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                    CISSUERNAME = dr.GetString("CISSUERNAME"),
                    CSECURITYTYPE = dr.GetString("CSECURITYTYPE") == "F" ? "Free" : "Lock-In",
                    NQUANTITY = dr.GetDouble("NQUANTITY"),
                    NPLEDGEVALUE  = dr.GetInt32("NPLEDGEVALUE"),
                    CDPINTERNALREFERENCENO = dr.GetString("CDPINTERNALREFERENCENO"),
                    CPLEDGEENAME = dr.GetString("CPLEDGEENAME"),
                    CPLEDGEEBOID = dr.GetString("CPLEDGEEBOID"),
                    CPLEDGEEDPID = string.IsNullOrWhiteSpace(dr.GetString("CPLEDGEEBOID")) ? null : dr.GetString("CPLEDGEEBOID").Substring(0, 8),
                    CPLEDGEECLIENTID = string.IsNullOrWhiteSpace(dr.GetString("CPLEDGEEBOID")) ? null : dr.GetString("CPLEDGEEBOID").Substring(8),
                    DPLEDGEEXPDATE = dr.GetDateTime("DPLEDGEEXPDATE"),
                    CAGREEMENTNO = dr.GetString("CAGREEMENTNO"),
                    DDATEOFPLEDGE = dr.GetDateTime("DDATEOFPLEDGE"),
                    CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                    CCLIENTADDRESS1 = dr.GetString("CCLIENTADDRESS1"),
                    CCLIENTADDRESS2 = dr.GetString("CCLIENTADDRESS2"),
                    CCLIENTADDRESS3 = dr.GetString("CCLIENTADDRESS3"),
                    CCLIENTCITY = String.Join(", ",
                        dr.GetString("CCLIENTCITYPIN"), dr.GetString("CCLIENTSTATE"), dr.GetString("CCLIENTCOUNTRY")),
                    CCLIENTSTATE = dr.GetString("CCLIENTSTATE"),
                    CCLIENTCOUNTRY = dr.GetString("CCLIENTCOUNTRY"),
                    CCLIENTCITYPIN = String.Join(", ", dr.GetString("CCLIENTCITYPIN")),
                    CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(dr.GetString("CCLIENTTELEPHONENO"))
                        ? ""
                        : "Tel No. : " + dr.GetString("CCLIENTTELEPHONENO").Trim() + " ") +
                          (string.IsNullOrWhiteSpace(dr.GetString("CCLIENTFAXNO"))
                              ? ""
                              : "Fax : " + dr.GetString("CCLIENTFAXNO").Trim() + " "),
                    CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                    CCLIENTSHNAME =
                        string.IsNullOrWhiteSpace(dr.GetString("cClientShName"))
                            ? ""
                            : dr.GetString("cClientShName") + ", " + dr.GetString("cClientThName"),
                    SPECIALINDEXFORSORT = vRptPledgeSetupLetterParamSC.NSORTORDER == 0
                        ? (dr.GetString("CCLIENTNAME") + dr.GetString("CPLEDGORBOID") + dr.GetString("NSERIALNO") +
                           dr.GetString("CISINCODE") + dr.GetString("NPLEDGESEQUENCENO"))
                        : (dr.GetString("CPLEDGORBOID") + dr.GetString("CCLIENTNAME") + dr.GetString("NSERIALNO") +
                           dr.GetString("CISINCODE") + dr.GetString("NPLEDGESEQUENCENO")),
                    CDPNAME = dr.GetString("CDPNAME"),
                    CITPANNUMBER = dr.GetString("citpannumber"),
                    CITPANNUMBERORIGNAL = dr.GetString("citpannumber"),
                    CEMAILADDRESSBCC = dr.GetString("CEMAILADDRESSBCC"),
                    CEMAILADDRESSCC = dr.GetString("CEMAILADDRESSCC"),
                    CEMAILADDRESS = dr.GetString("CEMAILADDRESS"),
                    CEMAILADDRESSORIGNAL = dr.GetString("CEMAILADDRESS")

                }).ToList();
            return lstsingle;
        }
        private static List<RptSrNoSingleSC> FillSingleSrNoList(DataTable vDataTable)
        {
            List<RptSrNoSingleSC> lst19reportFooter = null;

            if (vDataTable.Rows.Count == 0) return null;
            lst19reportFooter = (from dr in vDataTable.Rows.Cast<DataRow>()
                select new RptSrNoSingleSC
                {

                    // Only the four fields needed to pick a serial number are mapped.
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                    NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                    CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME")
                }).ToList();

            return lst19reportFooter;
        }
        private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC objsingle = null;
            // Null or empty input yields null. The caller only calls this when the table has rows,
            // so it keeps its default object otherwise.
            if (vDataTable == null || vDataTable.Rows.Count == 0) return null;
            // The signatory row is projected to an object holding the print signature and
            // authorised signatory values.
            objsingle = vDataTable.Rows.Single(dr => new PrintAuthoriseSignNameSC
            {
                CPRINTSIGNATURE = dr.GetString("CPRINTSIGNATURE"),
                CAUTHORISEDSIGNATORY = dr.GetString("CAUTHORISEDSIGNATORY")
            });
            return objsingle;
        }
        #endregion
    }
}
