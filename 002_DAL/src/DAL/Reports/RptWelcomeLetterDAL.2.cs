/*
 * Provides the welcome letter screens with a client list for a date range and the letter's data
 * set. Both methods call RptLetters on the inherited connection and add the current user's branch
 * flag, financial year and login name. They report exceptions through DALException.SendException
 * before returning null.
 */
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using TelraVio;
using System;
using System.Data;


namespace DAL.Reports
{
    #region RptWelcomeLetterBAL
    public sealed class RptWelcomeLetterDAL : DALBase
    {
        public RptWelcomeLetterDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }
        public DataTable GetClientListForWelcomeLetter(int vFirmnumber, DateTime vFromDate, DateTime vToDate)
        {
            string vMessageText = string.Empty;
            try
            {
                var v = new RptLetters { OraConnection = currentDatabase };
                // The branch flag is true only for "Y", and the list is accepted only when the
                // trimmed status is exactly OK.
                var result = v.GetClientListForWelcomeLetter(vFirmnumber, vFromDate, vToDate, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vMessageText);
                if (vMessageText.Trim() != "OK")
                    return null;
                else
                    return result;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }

        public DataSet GetReportDataForWelcomeLetter(RptAccountOpeningAndWelComeLetterParamSC vRRptClWelcomeLetSC)
        {
            string vMessageText = string.Empty;

            try
            {
                var v = new RptLetters { OraConnection = currentDatabase };
                // Forwards branch, group, family range, client code and name ranges, the NONE and
                // UDSClients options, the date range and NSORTORDER, followed by the user context.
                var result = v.GetReportDataForWelcomeLetterData(vRRptClWelcomeLetSC.NFIRMNUMBER, vRRptClWelcomeLetSC.CBRANCHCODE, vRRptClWelcomeLetSC.CGROUPCODE, vRRptClWelcomeLetSC.CFROMFAMILYCODE, vRRptClWelcomeLetSC.CTOFAMILYCODE, vRRptClWelcomeLetSC.UDSClients, vRRptClWelcomeLetSC.CODE, vRRptClWelcomeLetSC.CFROMCLIENTID, vRRptClWelcomeLetSC.CTOCLIENTID, vRRptClWelcomeLetSC.ALPHA, vRRptClWelcomeLetSC.CFROMCLIENTNAME, vRRptClWelcomeLetSC.CTOCLIENTNAME, vRRptClWelcomeLetSC.NONE, vRRptClWelcomeLetSC.DFROMDATE, vRRptClWelcomeLetSC.DTODATE, vRRptClWelcomeLetSC.NSORTORDER, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, (CurrUserObj.LoginName), ref vMessageText, false);
                // This check accepts any status starting with OK, so "OK: 3 clients" returns the
                // data set while the list method above would reject it. A status under two
                // characters throws and yields null.
                if (vMessageText.Trim().Substring(0, 2) != "OK")
                    return null;
                else
                    return result;
            }
            catch (Exception ex)
            {

                DALException.SendException(ex);
                return null;
            }

        }
    }
    #endregion
}
