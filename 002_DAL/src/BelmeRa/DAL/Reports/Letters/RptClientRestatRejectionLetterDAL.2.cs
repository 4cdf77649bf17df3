/*
 * Loads data for client restat rejection letters through RptLetters, which each method points at
 * the inherited currentDatabase before calling. Two methods return a single-client table: one
 * keyed by firm and date range, and one that also takes an optional serial number. The third
 * returns the full letter DataSet for a wide set of filters. Each method treats the ref status as
 * success only when it is exactly "OK" after trimming, and returns null otherwise.
 */
using System;
using System.Data;
using TelraVio;
using DAL;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.Letters;
using BelmeRa.Model.Reports;

namespace BelmeRa.DAL.Reports.Letters
{
    public sealed class RptClientRestatRejectionLetterDAL : DALBase
    {

        public RptClientRestatRejectionLetterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        public DataTable GetBoSingleClientRestatRejection(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {

            string vResult = string.Empty;
            RptLetters vRptLetters = new RptLetters();
            vRptLetters.OraConnection = currentDatabase;

            DataTable vDataTable = vRptLetters.GetBoSingleClientRestatRejection(vFirmnumber, vFromdate, vTodate, ref vResult);
            // There is no try/catch in this class, so an exception from RptLetters, or from Trim
            // on a null status, propagates to the caller.
            if (vResult.Trim() != "OK")
            {
                return null;
            }
            return vDataTable;
        }
        /// <summary>
        /// The firm number is an int here, not the long used by the sibling method. vnsrno may be
        /// null and is passed through as given.
        /// </summary>
        public DataTable GetSingleDrnClientRestatRejection(int vFirmnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {

            string vResult = string.Empty;
            RptLetters vRptLetters = new RptLetters();
            vRptLetters.OraConnection = currentDatabase;
            DataTable vDataTable = vRptLetters.GetSingleDrnClientRestatRejection(vFirmnumber, vFromDate, vToDate, vnsrno, ref vResult);
            if (vResult.Trim() != "OK")
            {
                return null;
            }
            return vDataTable;
        }

        /// <summary>
        /// Maps every filter from the parameter object positionally, including client id, name and
        /// DRN number ranges, sort order, dates, CDRFSTRINGLIST and IsRejection. No values from the
        /// current user are added.
        /// </summary>
        public DataSet GetDataClientRestatRejection(RptClientRestatLettersParamSC vRptClientRestatLettersParamSC)
        {
            string vResult = string.Empty;
            RptLetters vRptLetters = new RptLetters();
            vRptLetters.OraConnection = currentDatabase;
            
            DataSet vDataSet = vRptLetters.GetDataClientRestatRejectionData(vRptClientRestatLettersParamSC.NFIRMNUMBER, vRptClientRestatLettersParamSC.CODE, vRptClientRestatLettersParamSC.CFROMCLIENTID, vRptClientRestatLettersParamSC.CTOCLIENTID, vRptClientRestatLettersParamSC.ALPHA,
                                                 vRptClientRestatLettersParamSC.CFROMCLIENTNAME, vRptClientRestatLettersParamSC.CTOCLIENTNAME, vRptClientRestatLettersParamSC.NONE, vRptClientRestatLettersParamSC.UDSClients, vRptClientRestatLettersParamSC.cDrnNoFrom,
                                                 vRptClientRestatLettersParamSC.cDrnNoTo, vRptClientRestatLettersParamSC.NSORTORDER, vRptClientRestatLettersParamSC.DFROMDATE, vRptClientRestatLettersParamSC.DTODATE, vRptClientRestatLettersParamSC.CDRFSTRINGLIST, vRptClientRestatLettersParamSC.IsRejection, ref vResult, false);
            if (vResult.Trim() != "OK")
            {
                return null;
            }
            return vDataSet;
        }
    }
}
