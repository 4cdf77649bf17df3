/*
 * Fetches data for internal rejection letters on delivery instruction slips: a client list, slip
 * serial-number details and the letter data set. Each method creates a new RptLetters proxy on the
 * inherited currentDatabase connection and adds the current user's branch-login flag, financial
 * year and login name. The status string starts as string.Empty and is accepted only as an exact
 * OK after trimming; otherwise, or on an exception, the method returns null.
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
    public sealed class RptInternalRejectionDISLetterDAL : DALBase
    {
        public RptInternalRejectionDISLetterDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        //----------View ---------------
        public DataTable GetClientListForInternalRejectionDISLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate, int? vnInstId)
        {
            string sErrormsg = string.Empty;
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;
                // vnInstId is nullable and is forwarded unchanged, so a caller can leave the list
                // unrestricted by it whenever the proxy accepts null.
                DataTable dt = oRptProxy.GetClientListForInternalRejectionDISLetter(vFirmnumber, vFromdate, vTodate, vnInstId, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sErrormsg);
                // Exact comparison after trimming: " OK" passes, but "OK-2" is treated as a
                // failure.
                if (sErrormsg.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception exc)
            {
                // Reported through DALException and then swallowed; the caller sees only null.
                DALException.SendException(exc);
                return null;
            }
        }

        /// <summary>
        /// vInstType is required while vSRNO defaults to null, so a caller can ask for every serial
        /// number in the date range by omitting it.
        /// </summary>
        public DataTable GetSerialNoDetailsInternalRejectionDISLetter(int vFirmNumber,DateTime vFromdate,DateTime vTodate,int vInstType,int? vSRNO=null)
        {
            string sErrormsg = string.Empty;
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;
                // The arguments follow the proxy's positional order: firm, dates, instrument type,
                // serial number, then the user context.
                DataTable dt = oRptProxy.GetSerialNoDetailsInternalRejectionDISLetter(vFirmNumber,vFromdate,vTodate,vInstType,vSRNO, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sErrormsg);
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

        public DataSet GetDataInternalRejectionDISLetter(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionLetterParamSC)
        {
            string sErrormsg = string.Empty;
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;

                // This uses the same field order as the client and demat rejection data calls,
                // including nInstId after the date range.
                DataSet ds = oRptProxy.GetDataInternalRejectionDISLetterData(vRptInternalRejectionLetterParamSC.NFIRMNUMBER, vRptInternalRejectionLetterParamSC.NSORTORDER, vRptInternalRejectionLetterParamSC.CODE
                   , vRptInternalRejectionLetterParamSC.CFROMCLIENTID, vRptInternalRejectionLetterParamSC.CTOCLIENTID, vRptInternalRejectionLetterParamSC.ALPHA
                   , vRptInternalRejectionLetterParamSC.CFROMCLIENTNAME, vRptInternalRejectionLetterParamSC.CTOCLIENTNAME, vRptInternalRejectionLetterParamSC.NONE, vRptInternalRejectionLetterParamSC.UDSClients
                   , vRptInternalRejectionLetterParamSC.SelectionFrom, vRptInternalRejectionLetterParamSC.SelectionTo, vRptInternalRejectionLetterParamSC.DFROMDATE
                   , vRptInternalRejectionLetterParamSC.DTODATE, vRptInternalRejectionLetterParamSC.nInstId, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sErrormsg);


                // The DataSet is used only when the status is exactly OK once trimmed.
                if (sErrormsg.Trim() != "OK")
                {
                    return null;
                }
                return ds;
            }
            catch (Exception exc)
            {
                // The exception is logged and swallowed, so null is the only sign of failure.
                DALException.SendException(exc);
                return null;
            }
        }

    }
}
