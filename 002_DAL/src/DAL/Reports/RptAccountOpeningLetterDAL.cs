/*
 * Fetches account-opening letter data through RptLetters. The list method returns clients opened
 * in a date range with a given status, and the data method returns the letter DataSet for a full
 * filter set. Both pass the user's branch flag, login name and financial year, return null on a
 * failed status, and send any exception in the query to DALException.SendException.
 */
using System;
using System.Data;
using TelraVio;
using Model.Reports;
using Model.Authentication;

namespace DAL.Reports
{
    public sealed class RptAccountOpeningLetterDAL : DALBase
    {
        public RptAccountOpeningLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }


        public DataSet GetReportDataForAccountOpeningLetter(RptAccountOpeningAndWelComeLetterParamSC vRReportACOpenSC)
        {
            // UDS set with a null, empty or whitespace-only UDSClients triggers the prompt. This
            // check sits outside the try, so anything thrown by SendMessage reaches the caller
            // directly.
            if (vRReportACOpenSC.UDS && string.IsNullOrWhiteSpace(vRReportACOpenSC.UDSClients))
                DALException.SendMessage("Please select uds client list");
            string lErrorMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters() { OraConnection = currentDatabase };
                // IsBranchLogin is passed as it stands, unlike the closing and demat letter DALs,
                // which convert it to a bool. CDPSTATUS follows the NONE flag.
                DataSet dsGetReportDataForAccountOpeningLetter = objRptLetters.GetReportDataForAccountOpeningLetter(vRReportACOpenSC.NFIRMNUMBER,
                                                                                            vRReportACOpenSC.DFROMDATE, vRReportACOpenSC.DTODATE,
                                                                                            vRReportACOpenSC.CBRANCHCODE, vRReportACOpenSC.CGROUPCODE, vRReportACOpenSC.CFROMFAMILYCODE,
                                                                                            vRReportACOpenSC.CTOFAMILYCODE, vRReportACOpenSC.CFROMCLIENTNAME, vRReportACOpenSC.CTOCLIENTNAME,
                                                                                            vRReportACOpenSC.ALPHA, vRReportACOpenSC.CFROMCLIENTID, vRReportACOpenSC.CTOCLIENTID, vRReportACOpenSC.CODE,
                                                                                            vRReportACOpenSC.UDSClients, vRReportACOpenSC.NONE, vRReportACOpenSC.CDPSTATUS,
                                                                                            CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR,
                                                                                            out lErrorMessage);
                // Only the first two characters are compared, so a status like "OK 5" returns the
                // DataSet.
                if (lErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dsGetReportDataForAccountOpeningLetter;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// vClientstatus is forwarded unchanged, and any value the library does not recognise is
        /// left for the library to handle.
        /// </summary>
        public DataTable GetClientListForAccountOpeningLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vClientstatus)
        {
            string lErrorMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters() { OraConnection = currentDatabase };
                // The argument order here is financial year, then IsBranchLogin, then LoginName,
                // which differs from the data method above.
                DataTable dtGetClientListForAccountOpeningLetter = objRptLetters.GetClientListForAccountOpeningLetter(vFirmnumber, vFromdate, vTodate,
                            vClientstatus, CurrUserObj.CFINANCIALYEAR, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, out lErrorMessage);
                // The client list needs an exact trimmed "OK".
                if (lErrorMessage.Trim() != "OK")
                {
                    return null;
                }
                return dtGetClientListForAccountOpeningLetter;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
    }
}
