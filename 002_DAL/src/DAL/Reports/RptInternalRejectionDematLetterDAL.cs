/*
 * Fetches data for internal rejection letters on dematerialisation requests: a client list,
 * request details that can be narrowed to one request number, and the full letter data set. Each
 * call builds a new RptLetters proxy on the inherited currentDatabase connection and passes the
 * current user's branch-login flag, financial year and login name. Calls are independent of one
 * another, and any non-OK status or exception returns null.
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
    public sealed class RptInternalRejectionDematLetterDAL : DALBase
    {
        public RptInternalRejectionDematLetterDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        //----------View ---------------
        public DataTable GetClientListForInternalRejectionDematLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;
                // The branch flag is true only when IsBranchLogin equals "Y" exactly, with case
                // mattering.
                DataTable dt = oRptProxy.GetClientListForInternalRejectionDematLetter(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sErrormsg);
                // An exact match after trimming is required; "OK." or "OK 4" returns null.
                if (sErrormsg.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception exc)
            {
                // Reported and swallowed, so this null cannot be told apart from a failed status.
                DALException.SendException(exc);
                return null;
            }
        }

        /// <summary>
        /// vCDRFNO defaults to null, so callers can omit it and pass null to the proxy along with
        /// the firm and date range.
        /// </summary>
        public DataTable GetDRFDetailsForInternalRejectionDematLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate, string vCDRFNO = null)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;
                // The request number is passed before the user-context values, following the order
                // of the proxy signature.
                DataTable dt = oRptProxy.GetDRFDetailsForInternalRejectionDematLetter(vFirmNumber, vFromdate, vTodate, vCDRFNO, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sErrormsg);
                if (sErrormsg.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }

        public DataSet GetDataForInternalRejectionDematLetter(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionLetterParamSC)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;

                // This uses the same positional list as the client rejection call, including
                // SelectionFrom, SelectionTo and nInstId, so a change to either parameter object
                // field order has to be made in both places.
                DataSet ds = oRptProxy.GetDataForInternalRejectionDematLetterData(vRptInternalRejectionLetterParamSC.NFIRMNUMBER, vRptInternalRejectionLetterParamSC.NSORTORDER, vRptInternalRejectionLetterParamSC.CODE
                   , vRptInternalRejectionLetterParamSC.CFROMCLIENTID, vRptInternalRejectionLetterParamSC.CTOCLIENTID, vRptInternalRejectionLetterParamSC.ALPHA
                   , vRptInternalRejectionLetterParamSC.CFROMCLIENTNAME, vRptInternalRejectionLetterParamSC.CTOCLIENTNAME, vRptInternalRejectionLetterParamSC.NONE, vRptInternalRejectionLetterParamSC.UDSClients
                   , vRptInternalRejectionLetterParamSC.SelectionFrom, vRptInternalRejectionLetterParamSC.SelectionTo, vRptInternalRejectionLetterParamSC.DFROMDATE
                   , vRptInternalRejectionLetterParamSC.DTODATE, vRptInternalRejectionLetterParamSC.nInstId, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sErrormsg);


                // Only an exact OK returns the data set; any other trimmed status returns null.
                if (sErrormsg.Trim() != "OK")
                {
                    return null;
                }
                return ds;
            }
            catch (Exception exc)
            {
                // The exception is handed to DALException and then dropped; the method reports
                // failure only through null.
                DALException.SendException(exc);
                return null;
            }
        }
    }
}
