/*
 * Loads the data for the internal rejection pledge letter report. There are three lookups: a
 * client list for a firm and date range, pledge-number details, and the full letter data as a
 * DataSet. Every call builds a fresh TelraVio.RptLetters bound to the inherited currentDatabase.
 * It sends the user's branch flag, financial year and login name, and returns the result only if
 * the ref status trims to exactly "OK". Otherwise, or when an exception is caught, it returns
 * null.
 */
using System;
using System.Data;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

namespace DAL.Reports
{
    public sealed class RptInternalRejectionPledgeLetterDAL : DALBase
    {
        public RptInternalRejectionPledgeLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        public DataTable GetClientListForInternalRejectionPledgeLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {

            string strError = string.Empty;
            try
            {

                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;

                // This call ends with a fixed false after the ref status, so the argument order
                // must match this RptLetters method.
                var dt = objData.GetClientListForInternalRejectionPledgeLetter(vFirmnumber, vFromdate, vTodate, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref strError, false);
                // The trimmed status must be exactly "OK"; "OK." or "ok" make the method return
                // null.
                if (strError.Trim() != "OK") return null;
                
                return dt;
            }
            catch (Exception Ex)
            {

                DALException.SendException(Ex);
                return null;
            }
        }
        /// <summary>
        /// vInstType is required and vPRFNo is optional. A null vPRFNo is sent to RptLetters as
        /// null.
        /// </summary>
        public DataTable GetPledgeNoDetailsForInternalRejectionPledgeLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate, int vInstType, int? vPRFNo = null)
        {

            string strError = string.Empty;
            try
            {

                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;

                var dt = objData.GetPledgeNoDetailsForInternalRejectionPledgeLetter(vFirmNumber, vFromdate, vTodate,vInstType , vPRFNo, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref strError, false);
                if (strError.Trim() != "OK") return null;
                return dt;
            }
            catch (Exception Ex)
            {

                // The exception is reported through DALException.SendException and not rethrown,
                // so null is the only sign of failure.
                DALException.SendException(Ex);
                return null;
            }
        }
        public DataSet GetDataForInternalRejectionPledgeLetter(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionLetterParamSC)
        {

            string strError = string.Empty;
            try
            {

                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;

                // NSORTORDER is passed after SelectionTo here, and no nInstId is sent. The
                // positions must follow this RptLetters method and not the other letter calls.
                var ds = objData.GetDataForInternalRejectionPledgeLetterData(vRptInternalRejectionLetterParamSC.NFIRMNUMBER,vRptInternalRejectionLetterParamSC.CODE, vRptInternalRejectionLetterParamSC.CFROMCLIENTID, vRptInternalRejectionLetterParamSC.CTOCLIENTID, vRptInternalRejectionLetterParamSC.ALPHA, vRptInternalRejectionLetterParamSC.CFROMCLIENTNAME, vRptInternalRejectionLetterParamSC.CTOCLIENTNAME, vRptInternalRejectionLetterParamSC.NONE, vRptInternalRejectionLetterParamSC.UDSClients, vRptInternalRejectionLetterParamSC.SelectionFrom, vRptInternalRejectionLetterParamSC.SelectionTo, vRptInternalRejectionLetterParamSC.NSORTORDER, vRptInternalRejectionLetterParamSC.DFROMDATE, vRptInternalRejectionLetterParamSC.DTODATE, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, vRptInternalRejectionLetterParamSC.REPORTOUTPUTTYPE.ToString(), ref strError, false);
                if (strError.Trim() != "OK") return null;

                return ds;

            }
            catch (Exception Ex)
            {

                // A null parameter object throws while its fields are read and also lands here,
                // returning null.
                DALException.SendException(Ex);
                return null;
            }
        }
    }
}
