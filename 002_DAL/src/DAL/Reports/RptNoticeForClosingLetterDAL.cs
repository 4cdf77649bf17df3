/*
 * Fetches closing-notice letter data through RptLetters. One method lists the candidate clients in
 * a date range, and the other returns the letter DataSet for the chosen filters. Both convert the
 * user's IsBranchLogin to a bool and return null when the library status fails its check.
 * Exceptions from the query are sent to DALException.SendException before null is returned.
 */
using System;
using System.Data;
using TelraVio;
using Model.Reports;
using Model.Authentication; 

namespace DAL.Reports
{
    public sealed class RptNoticeForClosingLetterDAL : DALBase
    {
        public RptNoticeForClosingLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        /// <summary>
        /// Takes the firm number as an int, where the holding DAL uses a long.
        /// </summary>
        public DataTable GetClientListForNoticeForCLoseLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            // The RptLetters object is built before the try, so an exception from its construction
            // reaches the caller without going through DALException.
            RptLetters objRptLetters = new RptLetters(){ OraConnection = currentDatabase };
            string lErrorMessage = "";
            try
            {
                // The flag becomes true only for an exact "Y"; "y", "N" or null all give false.
                // The financial year comes before the login name in this call.
                DataTable dtGetClientListForNoticeForCLoseLetter = objRptLetters.GetClientListForNoticeForCLoseLetter(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y"? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out lErrorMessage);
                // An exact trimmed "OK" is required for the list.
                if (lErrorMessage.Trim() != "OK")
                {
                    return null;
                }
                return dtGetClientListForNoticeForCLoseLetter;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// The parameter type covers several letter kinds, but only the fields listed below are
        /// forwarded for the closing notice.
        /// </summary>
        public DataSet GetDataForRptNoticeForCLoseLetter(RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitLetterParamSC)
        {
            RptLetters objRptLetters = new RptLetters() { OraConnection = currentDatabase };
            string lErrorMessage = "";

            try
            {
                // The year comes from the parameter's FinancialYear, not from
                // CurrUserObj.CFINANCIALYEAR, so the caller chooses the year. DLDBALANCEDATE
                // travels alongside the from/to dates.
                DataSet dsGetDataForRptNoticeForCLoseLetter = objRptLetters.GetDataForRptNoticeForCLoseLetterData(
                    vRptDormantAndCommonAndDebitLetterParamSC.NFIRMNUMBER, vRptDormantAndCommonAndDebitLetterParamSC.DLDBALANCEDATE,
                    vRptDormantAndCommonAndDebitLetterParamSC.DFROMDATE, vRptDormantAndCommonAndDebitLetterParamSC.DTODATE,
                    vRptDormantAndCommonAndDebitLetterParamSC.CFROMCLIENTNAME, vRptDormantAndCommonAndDebitLetterParamSC.CTOCLIENTNAME, vRptDormantAndCommonAndDebitLetterParamSC.ALPHA,
                    vRptDormantAndCommonAndDebitLetterParamSC.CFROMCLIENTID, vRptDormantAndCommonAndDebitLetterParamSC.CTOCLIENTID,
                    vRptDormantAndCommonAndDebitLetterParamSC.CODE, vRptDormantAndCommonAndDebitLetterParamSC.UDSClients, vRptDormantAndCommonAndDebitLetterParamSC.NONE,
                    vRptDormantAndCommonAndDebitLetterParamSC.IncludeFinance,
                    vRptDormantAndCommonAndDebitLetterParamSC.CBRANCHCODE,vRptDormantAndCommonAndDebitLetterParamSC.CGROUPCODE,
                    vRptDormantAndCommonAndDebitLetterParamSC.CFROMFAMILYCODE, vRptDormantAndCommonAndDebitLetterParamSC.CTOFAMILYCODE, vRptDormantAndCommonAndDebitLetterParamSC.CEXTRAGROUPCODE,
                    vRptDormantAndCommonAndDebitLetterParamSC.NSORTORDER,
                    vRptDormantAndCommonAndDebitLetterParamSC.FinancialYear,
                    CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.LoginName,
                    out lErrorMessage
                    );
                // This is a prefix test: "OK" plus any trailing text succeeds, and a status
                // shorter than two characters throws inside the try and ends as null.
                if (lErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dsGetDataForRptNoticeForCLoseLetter;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
    }
}
