/*
 * Fetches data for the common client letter. GetClientListForCommonLetter lists clients for a firm
 * and date range, and GetDataForCommonLetter returns the letter DataSet chosen by a
 * RptDormantCommonDebitDISCloseNoteLetterParamSC, the same parameter type the debit financial
 * letter uses. Both create a new TelraVio.RptLetters on the DALBase connection and append the
 * user's branch flag, financial year and login name. The list demands a status of exactly OK after
 * trimming, while the data fetch accepts any status starting with OK. Neither method catches
 * exceptions, so errors from RptLetters reach the caller.
 */
#region using

using System;
using System.Data;
using Model.Authentication;
using Model.Exceptions;
using Model.Reports;
using TelraVio;

#endregion

namespace DAL.Reports
{
    public sealed class RptCommonLetterDAL : DALBase
    {
        public RptCommonLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) {}

        /// <summary>
        /// Takes a long firm number, and returns null rather than an empty table when the status is
        /// not OK.
        /// </summary>
        public DataTable GetClientListForCommonLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters {OraConnection = currentDatabase};
            // Counts IsBranchLogin as true only when it equals an uppercase "Y".
            DataTable dtCommonLetter = objRptLetters.GetClientListForCommonLetter(vFirmnumber, vFromdate, vTodate,
                                                                            CurrUserObj.IsBranchLogin == "Y",
                                                                            CurrUserObj.CFINANCIALYEAR,
                                                                            CurrUserObj.LoginName, out errMessage, false);

            if (errMessage.Trim() != "OK")
            {
                return null;
            }
            return dtCommonLetter;
        }

        /// <summary>
        /// The parameter object carries both the client filters and the finance options, and the
        /// call below reads them in its own fixed order.
        /// </summary>
        public DataSet GetDataForCommonLetter(RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitLetterParamSC)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters { OraConnection = currentDatabase };

            // This is the widest query here. After the date range come IncludeFinance,
            // DLDBALANCEDATE, the parameter's FinancialYear and nLedgerBal, then the client name
            // and id ranges, UDSClients, NONE, branch, group, the family-code range,
            // CEXTRAGROUPCODE and sort order. Both the parameter's FinancialYear and the user's
            // CFINANCIALYEAR are passed, whereas the debit letter sends only the former.
            DataSet dsLetters = objRptLetters.GetDataForCommonLetterData(vRptDormantAndCommonAndDebitLetterParamSC.
                                                                            NFIRMNUMBER,
                                                                         vRptDormantAndCommonAndDebitLetterParamSC.DFROMDATE,
                                                                         vRptDormantAndCommonAndDebitLetterParamSC.
                                                                             DTODATE,
                                                                             vRptDormantAndCommonAndDebitLetterParamSC.IncludeFinance, vRptDormantAndCommonAndDebitLetterParamSC.DLDBALANCEDATE,vRptDormantAndCommonAndDebitLetterParamSC.FinancialYear,                                                                         
                                                                                                                                                                  
                                                                         vRptDormantAndCommonAndDebitLetterParamSC.
                                                                             nLedgerBal, vRptDormantAndCommonAndDebitLetterParamSC.
                                                                             CFROMCLIENTNAME,
                                                                         vRptDormantAndCommonAndDebitLetterParamSC.
                                                                             CTOCLIENTNAME,
                                                                         vRptDormantAndCommonAndDebitLetterParamSC.ALPHA,
                                                                         vRptDormantAndCommonAndDebitLetterParamSC.
                                                                             CFROMCLIENTID,
                                                                         vRptDormantAndCommonAndDebitLetterParamSC.
                                                                             CTOCLIENTID,
                                                                         vRptDormantAndCommonAndDebitLetterParamSC.CODE,
                                                                         vRptDormantAndCommonAndDebitLetterParamSC.
                                                                             UDSClients,
                                                                         vRptDormantAndCommonAndDebitLetterParamSC.NONE,
                                                                          vRptDormantAndCommonAndDebitLetterParamSC.CBRANCHCODE,
                                                                        vRptDormantAndCommonAndDebitLetterParamSC.CGROUPCODE,
                                                                        vRptDormantAndCommonAndDebitLetterParamSC.CFROMFAMILYCODE,
                                                                        vRptDormantAndCommonAndDebitLetterParamSC.CTOFAMILYCODE,
                                                                         vRptDormantAndCommonAndDebitLetterParamSC.CEXTRAGROUPCODE,
                                                                         vRptDormantAndCommonAndDebitLetterParamSC.
                                                                             NSORTORDER,
                                                                         CurrUserObj.IsBranchLogin == "Y",
                                                                         CurrUserObj.CFINANCIALYEAR,
                                                                         CurrUserObj.LoginName, out errMessage, false);
            // This is a prefix check, so "OK" or "OK, 40 clients" pass and anything else returns
            // null. A status shorter than two characters makes Substring throw
            // ArgumentOutOfRangeException, which propagates because there is no catch.
            if (errMessage.Trim().Substring(0, 2) != "OK")
            {
                return null;
            }
            return dsLetters;
            
        }

    }
}
