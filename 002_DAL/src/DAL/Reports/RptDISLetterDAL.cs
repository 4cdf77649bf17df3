/*
 * Fetches the client list and the letter data for delivery instruction slip letters through a new
 * RptLetters proxy on the inherited currentDatabase connection for each call. Both methods also
 * pass the current user's branch-login flag, financial year and login name, so results depend on
 * who is signed in. A status other than exactly OK, or any exception, makes either method return
 * null.
 */
using System;
using Model;
using Callero.DAO;
using System.Data.Common;
using Callero.DAO.Data;
using System.Data;
using Model.Reports;
using Model.Authentication;
using TelraVio;

namespace DAL.Reports
{
    public sealed class RptDISLetterDAL : DALBase
    {
        public RptDISLetterDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        //----------View ---------------
        public DataTable GetClientListForDISLetter(long vFirmnumber, DateTime vFromDate, DateTime vTodate)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;
                // IsBranchLogin becomes a bool through a case-sensitive match, so only "Y" gives
                // true; "y", "N" or null all give false.
                DataTable dt = oRptProxy.GetClientListForDISLetter(vFirmnumber, vFromDate, vTodate, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sErrormsg);
                // This is an exact match after trimming, so a status such as "OK 12" is treated as
                // a failure.
                if (sErrormsg.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception exc)
            {
                // The exception is reported and then swallowed, so callers have to treat null as
                // meaning either no result or a failure.
                DALException.SendException(exc);
                return null;
            }
        }

        public DataSet GetDataForRptDISLetter(RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitLetterParamSC)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;

                // The argument order must match the proxy signature. This list differs from the
                // dormant-letter call by carrying CEXTRAGROUPCODE and IsUnusedSlip.
                DataSet ds = oRptProxy.GetDataForRptDISLetter(vRptDormantAndCommonAndDebitLetterParamSC.NFIRMNUMBER, vRptDormantAndCommonAndDebitLetterParamSC.DFROMDATE
                   , vRptDormantAndCommonAndDebitLetterParamSC.DTODATE, vRptDormantAndCommonAndDebitLetterParamSC.CBRANCHCODE, vRptDormantAndCommonAndDebitLetterParamSC.CGROUPCODE
                   , vRptDormantAndCommonAndDebitLetterParamSC.CFROMFAMILYCODE, vRptDormantAndCommonAndDebitLetterParamSC.CTOFAMILYCODE, vRptDormantAndCommonAndDebitLetterParamSC.CFROMCLIENTNAME
                   , vRptDormantAndCommonAndDebitLetterParamSC.CTOCLIENTNAME, vRptDormantAndCommonAndDebitLetterParamSC.ALPHA, vRptDormantAndCommonAndDebitLetterParamSC.CFROMCLIENTID
                   , vRptDormantAndCommonAndDebitLetterParamSC.CTOCLIENTID, vRptDormantAndCommonAndDebitLetterParamSC.CODE, vRptDormantAndCommonAndDebitLetterParamSC.UDSClients, vRptDormantAndCommonAndDebitLetterParamSC.NONE
                   , vRptDormantAndCommonAndDebitLetterParamSC.CEXTRAGROUPCODE, vRptDormantAndCommonAndDebitLetterParamSC.NSORTORDER, vRptDormantAndCommonAndDebitLetterParamSC.IsUnusedSlip, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sErrormsg);

                // The DataSet is accepted only on an exact OK, unlike the dormant-letter data
                // call, which tests only the first two characters.
                if (sErrormsg.Trim() != "OK")
                {
                    return null;
                }
                return ds;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
    }
}
