/*
 * Fetches the client list and the letter data for internal rejections of client requests, creating
 * a new RptLetters proxy on the inherited currentDatabase connection for each call. The current
 * user's branch-login flag, financial year and login name are added to every query. A status other
 * than exactly OK, or any thrown exception, yields null.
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
    public sealed class RptInternalRejectionClientLetterDAL : DALBase
    {
        public RptInternalRejectionClientLetterDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        //----------View ---------------
        public DataTable GetClientListForInternalRejectionClientLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;
                // Only the exact value "Y" in IsBranchLogin sets the branch flag; any other value,
                // including null, sends false.
                DataTable dt = oRptProxy.GetClientListForInternalRejectionClientLetter(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sErrormsg);
                // The check is exact after trimming, so text after OK counts as a failure.
                if (sErrormsg.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception exc)
            {
                // Logged through DALException and then swallowed; the caller only receives null.
                DALException.SendException(exc);
                return null;
            }
        }
        public DataSet GetDataForInternalRejectionClientLetter(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionLetterParamSC)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;

                // SelectionFrom, SelectionTo and nInstId are passed beside the client range; this
                // argument order is shared with the demat and DIS rejection calls and must match
                // the proxy signature.
                DataSet ds = oRptProxy.GetDataForInternalRejectionClientLetterData(vRptInternalRejectionLetterParamSC.NFIRMNUMBER, vRptInternalRejectionLetterParamSC.NSORTORDER, vRptInternalRejectionLetterParamSC.CODE
                   , vRptInternalRejectionLetterParamSC.CFROMCLIENTID, vRptInternalRejectionLetterParamSC.CTOCLIENTID, vRptInternalRejectionLetterParamSC.ALPHA
                   , vRptInternalRejectionLetterParamSC.CFROMCLIENTNAME, vRptInternalRejectionLetterParamSC.CTOCLIENTNAME, vRptInternalRejectionLetterParamSC.NONE, vRptInternalRejectionLetterParamSC.UDSClients
                   , vRptInternalRejectionLetterParamSC.SelectionFrom, vRptInternalRejectionLetterParamSC.SelectionTo, vRptInternalRejectionLetterParamSC.DFROMDATE
                   , vRptInternalRejectionLetterParamSC.DTODATE, vRptInternalRejectionLetterParamSC.nInstId, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sErrormsg);


                // The DataSet is returned only on an exact OK; otherwise the caller gets null and
                // no detail about the cause.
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
