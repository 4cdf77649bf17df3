/*
 * Fetches the data for welcome letters: the list of clients in a firm and date range, and the
 * report DataSet built from a RptAccountOpeningAndWelComeLetterParamSC. Both methods create a
 * fresh RptLetters on the DALBase connection and pass the user's branch flag, financial year and
 * login name. They decide from the helper's trimmed out status whether to return the data or null.
 * Exceptions are reported through DALException and give null as well.
 */
using System;
using Model.Reports;
using System.Data;
using Model.Authentication;
using TelraVio;
using Model;

namespace DAL.Reports
{
    public sealed class RptWelcomeLetterDAL : DALBase
    {
        public RptWelcomeLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        } 

        /// <summary>
        /// The list is returned only for an exact OK after trimming. An empty status or one with
        /// text after OK gives null.
        /// </summary>
        public DataTable GetClientListForWelcomeLetter(int vFirmnumber, DateTime vFromDate, DateTime vToDate)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                // Branch flag is true only when IsBranchLogin equals "Y" exactly.
                DataTable dtblRecords = objRptLetters.GetClientListForWelcomeLetter(vFirmnumber, vFromDate, vToDate, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out strMessage);
                if (strMessage.Trim() != "OK")
                {
                    return null;
                }
                else
                {
                     return dtblRecords;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported. Non-OK statuses return null without a report.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Filters are passed by position: branch, group, family range and UDSClients come before
        /// the client code, ID and name filters. NSORTORDER follows the dates, and the trailing
        /// argument is false. The helper's parameter order must be kept.
        /// </summary>
        public DataSet GetReportDataForWelcomeLetter(RptAccountOpeningAndWelComeLetterParamSC vRRptClWelcomeLetSC)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataSet dtsetRecords = objRptLetters.GetReportDataForWelcomeLetterData(vRRptClWelcomeLetSC.NFIRMNUMBER, vRRptClWelcomeLetSC.CBRANCHCODE,
                                                                                       vRRptClWelcomeLetSC.CGROUPCODE, vRRptClWelcomeLetSC.CFROMFAMILYCODE, 
                                                                                       vRRptClWelcomeLetSC.CTOFAMILYCODE, vRRptClWelcomeLetSC.UDSClients, vRRptClWelcomeLetSC.CODE,
                                                                                       vRRptClWelcomeLetSC.CFROMCLIENTID, vRRptClWelcomeLetSC.CTOCLIENTID, vRRptClWelcomeLetSC.ALPHA, 
                                                                                       vRRptClWelcomeLetSC.CFROMCLIENTNAME, vRRptClWelcomeLetSC.CTOCLIENTNAME, vRRptClWelcomeLetSC.NONE, 
                                                                                       vRRptClWelcomeLetSC.DFROMDATE, vRRptClWelcomeLetSC.DTODATE, vRRptClWelcomeLetSC.NSORTORDER, 
                                                                                       (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out strMessage,false);
                // Prefix test, unlike the list method. "OK: 12" passes here. A trimmed status
                // under two characters makes Substring throw, and the catch turns that into a
                // reported null.
                if (strMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return dtsetRecords;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

       
    }
}
