/*
 * Fetches data for internal rejection letters on pledge requests: a client list, pledge-number
 * details and the letter data set. Every call builds a new RptLetters proxy on the inherited
 * currentDatabase connection and adds the current user's branch-login flag, financial year and
 * login name. The methods do not depend on each other's results, and each one turns a non-OK
 * status or any exception into null.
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
    public sealed class RptInternalRejectionPledgeLetterDAL : DALBase
    {
        public RptInternalRejectionPledgeLetterDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        //----------View ---------------
        public DataTable GetClientListForInternalRejectionPledgeLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;
                // The branch flag is true only for an IsBranchLogin of exactly "Y".
                DataTable dt = oRptProxy.GetClientListForInternalRejectionPledgeLetter(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sErrormsg);
                // This requires an exact OK after trimming; any extra text after it returns null.
                if (sErrormsg.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception exc)
            {
                // Sent to DALException and then swallowed, so failure reaches the caller only as
                // null.
                DALException.SendException(exc);
                return null;
            }
        }

        /// <summary>
        /// vPRFNo defaults to null, so callers can omit it to get every pledge in the date range
        /// for the given instrument type, assuming the proxy treats null that way.
        /// </summary>
        public DataTable GetPledgeNoDetailsForInternalRejectionPledgeLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate, int vInstType, int? vPRFNo = null)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;
                // The order is firm, dates, instrument type and pledge number, then the user
                // context, matching the proxy's positional signature.
                DataTable dt = oRptProxy.GetPledgeNoDetailsForInternalRejectionPledgeLetter(vFirmNumber, vFromdate, vTodate, vInstType, vPRFNo, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sErrormsg);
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

        public DataSet GetDataForInternalRejectionPledgeLetter(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionLetterParamSC)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;

                // This order differs from the other internal rejection calls: NSORTORDER comes
                // after SelectionTo instead of after the firm number, and no nInstId is passed.
                // Copying an argument list from a sibling DAL would shift every value.
                DataSet ds = oRptProxy.GetDataForInternalRejectionPledgeLetterData(vRptInternalRejectionLetterParamSC.NFIRMNUMBER, vRptInternalRejectionLetterParamSC.CODE
                   , vRptInternalRejectionLetterParamSC.CFROMCLIENTID, vRptInternalRejectionLetterParamSC.CTOCLIENTID, vRptInternalRejectionLetterParamSC.ALPHA
                   , vRptInternalRejectionLetterParamSC.CFROMCLIENTNAME, vRptInternalRejectionLetterParamSC.CTOCLIENTNAME, vRptInternalRejectionLetterParamSC.NONE, vRptInternalRejectionLetterParamSC.UDSClients
                   , vRptInternalRejectionLetterParamSC.SelectionFrom, vRptInternalRejectionLetterParamSC.SelectionTo
                   , vRptInternalRejectionLetterParamSC.NSORTORDER, vRptInternalRejectionLetterParamSC.DFROMDATE, vRptInternalRejectionLetterParamSC.DTODATE, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sErrormsg);


                // Only an exact OK after trimming returns the data set.
                if (sErrormsg.Trim() != "OK")
                {
                    return null;
                }
                return ds;
            }
            catch (Exception exc)
            {
                // The exception is reported and then dropped; the method returns null in place of
                // a result.
                DALException.SendException(exc);
                return null;
            }
        }
    }
}
