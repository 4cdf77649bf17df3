/*
 * Loads the data for the internal rejection DIS letter report. There are three lookups: a client
 * list, serial-number details for a firm and date range, and the full letter data as a DataSet.
 * Each method makes a new TelraVio.RptLetters and binds it to the inherited currentDatabase. It
 * adds the current user's branch flag, financial year and login name, and gets back a status
 * string through ref. A result is returned only when that status trims to exactly "OK". Any other
 * status, or any exception, gives null.
 */
using System;
using System.Data;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

namespace DAL.Reports
{
    public sealed class RptInternalRejectionDISLetterDAL : DALBase
    {
        /// <summary>
        /// The user object goes to DALBase. The methods read the current user through the inherited
        /// CurrUserObj.
        /// </summary>
        public RptInternalRejectionDISLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        /// <summary>
        /// vnInstId is passed through unchanged, so a null reaches RptLetters as null and is not
        /// defaulted here.
        /// </summary>
        public DataTable GetClientListForInternalRejectionDISLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate, int? vnInstId)
        {

            // RptLetters fills this through ref. Success means the trimmed value equals "OK"
            // exactly, so "ok" or "OK." count as failure.
            string strError = string.Empty;
            try
            {

                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;

                // The branch flag is a case-sensitive test: "Y" gives true, while "y", "N" or a
                // null IsBranchLogin give false.
                var dt = objData.GetClientListForInternalRejectionDISLetter(vFirmnumber, vFromdate, vTodate, vnInstId, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref strError);
                if (strError.Trim() != "OK") return null;
                return dt;
            }
            catch (Exception Ex)
            {

                // Exceptions go to DALException.SendException and are not rethrown, so callers get
                // the same null as for a non-OK status.
                DALException.SendException(Ex);
                return null;
            }
        }
        public DataTable GetSerialNoDetailsInternalRejectionDISLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate, int vInstType, int? vSRNO = null)
        {

            string strError = string.Empty;
            try
            {

                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;

                // vInstType and the optional vSRNO come after the dates and before the user
                // filters. A null vSRNO is forwarded as null.
                var dt = objData.GetSerialNoDetailsInternalRejectionDISLetter(vFirmNumber, vFromdate, vTodate,vInstType, vSRNO, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref strError);
                if (strError.Trim() != "OK") return null;

                return dt;
            }
            catch (Exception Ex)
            {

                DALException.SendException(Ex);
                return null;
            }
        }
        public DataSet GetDataInternalRejectionDISLetter(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionLetterParamSC)
        {

            string strError = string.Empty;
            try
            {

                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;

                // Each field is read from the parameter object here, so a null parameter throws
                // and ends in the catch's null. REPORTOUTPUTTYPE is sent as its ToString() text,
                // and the last argument is fixed at false.
                var ds = objData.GetDataInternalRejectionDISLetterData(vRptInternalRejectionLetterParamSC.NFIRMNUMBER, vRptInternalRejectionLetterParamSC.NSORTORDER, vRptInternalRejectionLetterParamSC.CODE, vRptInternalRejectionLetterParamSC.CFROMCLIENTID, vRptInternalRejectionLetterParamSC.CTOCLIENTID, vRptInternalRejectionLetterParamSC.ALPHA, vRptInternalRejectionLetterParamSC.CFROMCLIENTNAME, vRptInternalRejectionLetterParamSC.CTOCLIENTNAME, vRptInternalRejectionLetterParamSC.NONE, vRptInternalRejectionLetterParamSC.UDSClients, vRptInternalRejectionLetterParamSC.SelectionFrom, vRptInternalRejectionLetterParamSC.SelectionTo, vRptInternalRejectionLetterParamSC.DFROMDATE, vRptInternalRejectionLetterParamSC.DTODATE, vRptInternalRejectionLetterParamSC.nInstId, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, vRptInternalRejectionLetterParamSC.REPORTOUTPUTTYPE.ToString(), ref strError, false);
                if (strError.Trim() != "OK") return null;

                return ds;

            }
            catch (Exception Ex)
            {

                DALException.SendException(Ex);
                return null;
            }
        }
    }
}
