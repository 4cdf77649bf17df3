/*
 * Supplies data for unpledge setup letters. GetClientListForUnpledgeSetupLetter lists clients for
 * a firm and date range. GetSrNoListForUnpledgeSetupLetter lists serial numbers for a firm, date
 * range and optional serial number. GetClientUnpledgeSetupLetterData loads the letter rows
 * together with the authorised-signatory details. Each public method creates an
 * RptUnPledgeSetupLetterDAL with the constructor's user, reports a null or empty result through
 * DALException.SendMessage, converts rows with one of the private Fill methods and returns the
 * result serialized by BLLCompressor.
 */
using DAL;
using DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace BLL.Reports.Letters
{
    public sealed class RptUnPledgeSetupLetterBLL
    {
        /// <summary>
        /// Set by the constructor and passed to every RptUnPledgeSetupLetterDAL created here.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public RptUnPledgeSetupLetterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetClientListForUnpledgeSetupLetter(RptPledgeLettersParamSC vRptPledgeSetupLetterParamSC)
        {

            ListContainer lResult = new ListContainer();
            RptUnPledgeSetupLetterDAL ldalObject = new RptUnPledgeSetupLetterDAL(CurrUserObj);
            // Only the firm number and the from and to dates of the parameter object reach the
            // data layer; its other fields do not affect this list.
            DataTable dt = ldalObject.GetClientListForUnpledgeSetupLetter(vRptPledgeSetupLetterParamSC.NFIRMNUMBER, vRptPledgeSetupLetterParamSC.DFROMDATE, vRptPledgeSetupLetterParamSC.DTODATE);

            if (dt == null || dt.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            List<SelectedClientSC> datasetList = FillBoSingle(dt);
            // The list itself is serialized, not a ListContainer as in the other two methods, so
            // the caller receives a bare list of SelectedClientSC.
            return BLLCompressor.Serialize(ref datasetList);
        }

        public ServiceResponse GetClientUnpledgeSetupLetterData(RptPledgeLettersParamSC vRptPledgeSetupLetterParamSC)
        {
            // AllowIndexing lets the letter rows be stored under the name ClientUnpledgeSetup; the
            // signature object is added after them without a name.
            ListContainer lResult = new ListContainer { AllowIndexing = true };
            List<RptPledgeSetupLetterSC> pledgerList = null;
            // Starts as an empty object, so a signature entry is always added to the result even
            // when TblAuthSign is absent or has no rows.
            PrintAuthoriseSignNameSC printAuthorisedSignSC = new PrintAuthoriseSignNameSC();


            DataTable mDataTable = null;
            RptUnPledgeSetupLetterDAL ldalObject = null;

            ldalObject = new RptUnPledgeSetupLetterDAL(CurrUserObj);
            DataSet dsTemp = ldalObject.GetUnPledgeData(vRptPledgeSetupLetterParamSC);
            // Tables are looked up by name; a missing TblMain gives null here, which the empty
            // check below treats the same as a table with no rows.
            mDataTable = dsTemp.Tables["TblMain"];

            if (dsTemp.Tables["TblAuthSign"] != null && dsTemp.Tables["TblAuthSign"].Rows.Count != 0)
                printAuthorisedSignSC = FillPrintAuthorisedData(dsTemp.Tables["TblAuthSign"]);

            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            // The parameter object is passed on because its NSORTORDER decides how each row's sort
            // key is built.
            pledgerList = FillPledgeSetupLetterData(mDataTable, vRptPledgeSetupLetterParamSC);
            lResult.Add("ClientUnpledgeSetup", pledgerList);
            lResult.Add(printAuthorisedSignSC);
            return BLLCompressor.Serialize(ref lResult);
        }




        /// <summary>
        /// The nullable serial number goes to the data layer unchanged; this method does not
        /// inspect any of its arguments itself.
        /// </summary>
        public ServiceResponse GetSrNoListForUnpledgeSetupLetter(int vFirnumber, DateTime vFromDate, DateTime vToDate, Nullable<long> vnsrno)
        {
            ServiceResponse lResult = null;
            ListContainer lResult1 = new ListContainer();
            List<RptSrNoSingleSC> datasetList = null;
            RptUnPledgeSetupLetterDAL ldalObject = new RptUnPledgeSetupLetterDAL(CurrUserObj);
            DataTable mDataTable = ldalObject.GetUnPledgesingleSrno(vFirnumber, vFromDate, vToDate, vnsrno);

            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            datasetList = FillSingleSrNoList(mDataTable);
            lResult1.Add(datasetList);
            lResult = BLLCompressor.Serialize(ref lResult1);

            return lResult;
        }



        /// <summary>
        /// Maps client rows to SelectedClientSC, taking cClientStatus from the DP status
        /// description column. An empty table yields null.
        /// </summary>
        private static List<SelectedClientSC> FillBoSingle(DataTable vDataTable)
        {
            List<SelectedClientSC> datasetList = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            datasetList =
                (from dr in vDataTable.Rows.Cast<DataRow>()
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
            return datasetList;
        }

        /// <summary>
        /// Builds one letter row per data row in table order and returns null for an empty table.
        /// Several fields are derived rather than copied straight from a column.
        /// </summary>
        private static List<RptPledgeSetupLetterSC> FillPledgeSetupLetterData(DataTable vDataTable, RptPledgeLettersParamSC vRptPledgeSetupLetterParamSC)
        {
            List<RptPledgeSetupLetterSC> datasetList = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            datasetList =
                (from dr in vDataTable.Rows.Cast<DataRow>()
                 select new RptPledgeSetupLetterSC
                 {
                     // INDEX is produced by BLLHelper.ApplyIndex from the pledgor BO ID.
                     INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CPLEDGORBOID")),
                     NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                     NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                     CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                     CPLEDGORDPID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPLEDGORBOID")) ? null : BLLConverter.GetString(dr, "CPLEDGORBOID").Substring(0, 8),
                     CPLEDGORCLIENTID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPLEDGORBOID")) ? null : BLLConverter.GetString(dr, "CPLEDGORBOID").Substring(8),
                     NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                     CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                     CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                     CSECURITYTYPE = BLLConverter.GetString(dr, "CSECURITYTYPE") == "F" ? "Free" : "Lock-In",
                     NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                     NPLEDGEVALUE = BLLConverter.GetInt32(dr, "NPLEDGEVALUE"),
                     CDPINTERNALREFERENCENO = BLLConverter.GetString(dr, "CDPINTERNALREFERENCENO"),
                     CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                     CPLEDGEEDPID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPLEDGEEBOID")) ? null : BLLConverter.GetString(dr, "CPLEDGEEBOID").Substring(0, 8),
                     CPLEDGEECLIENTID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPLEDGEEBOID")) ? null : BLLConverter.GetString(dr, "CPLEDGEEBOID").Substring(8),
                     CAGREEMENTNO = BLLConverter.GetString(dr, "CAGREEMENTNO"),
                     DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                     CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                     CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                     CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                     CCLIENTCITY = string.Join(", ", new string[]{BLLConverter.GetString(dr,"CCLIENTCITYPIN"),
                        BLLConverter.GetString(dr, "CCLIENTSTATE"),BLLConverter.GetString(dr,"CCLIENTCOUNTRY")}),
                     CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                     CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                     CCLIENTCITYPIN = string.Join(", ", new string[]{BLLConverter.GetString(dr,"CCLIENTCITYPIN")}),
                     CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ")
                                        + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),
                     CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                     CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                     CCLIENTSHNAME = BLLConverter.GetString(dr, "CCLIENTSHNAME"),
                     CCLIENTTHNAME = BLLConverter.GetString(dr, "CCLIENTTHNAME"),
                     NSUBTRANSACTION = BLLConverter.GetInt32(dr, "NSUBTRANSACTION"),

                     SPECIALINDEXFORSORT = vRptPledgeSetupLetterParamSC.NSORTORDER == 0
                     ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CPLEDGORBOID") + BLLConverter.GetString(dr, "NSERIALNO") + BLLConverter.GetString(dr, "CISINCODE") + BLLConverter.GetString(dr, "NPLEDGESEQUENCENO") + BLLConverter.GetInt32(dr, "NSUBTRANSACTION").ToString()
                     : BLLConverter.GetString(dr, "CPLEDGORBOID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "NSERIALNO") + BLLConverter.GetString(dr, "CISINCODE") + BLLConverter.GetString(dr, "NPLEDGESEQUENCENO") + BLLConverter.GetInt32(dr, "NSUBTRANSACTION").ToString(),
                     CDPNAME = BLLConverter.GetString(dr, "CDPNAME"),
                     CITPANNUMBER = BLLConverter.GetString(dr, "citpannumber"),
                     CITPANNUMBERORIGNAL = BLLConverter.GetString(dr, "citpannumber"),
                     CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                     CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                     CEMAILADDRESSORIGNAL = BLLConverter.GetString(dr, "CEMAILADDRESS")
                 }).ToList();
            return datasetList;
        }

        /// <summary>
        /// Maps serial-number rows to firm, serial number, pledgor BO ID and client name; returns
        /// null for an empty table.
        /// </summary>
        private static List<RptSrNoSingleSC> FillSingleSrNoList(DataTable vDataTable)
        {
            List<RptSrNoSingleSC> datasetList = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            datasetList =
                (from dr in vDataTable.Rows.Cast<DataRow>()
                 select new RptSrNoSingleSC
                 {
                     NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                     NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                     CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                 }).ToList();
            return datasetList;
        }

        /// <summary>
        /// Reads the signatory fields into a single object through ReaderHelper.Single. The caller
        /// only calls this when TblAuthSign has rows, so the null return covers direct use on an
        /// empty or null table.
        /// </summary>
        private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC datasetList = null;
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                return null;
            datasetList = ReaderHelper.Single(vDataTable.Rows, dr => new PrintAuthoriseSignNameSC
                 {
                     CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                     CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY"),
                 });
            return datasetList;
        }
    }
}
