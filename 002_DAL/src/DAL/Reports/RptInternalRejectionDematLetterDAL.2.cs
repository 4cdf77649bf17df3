/*
 * Loads the data for the internal rejection demat letter report. There are three lookups: a client
 * list for a firm and date range, DRF details, and the full letter data as a DataSet. Each call
 * makes its own TelraVio.RptLetters on the inherited currentDatabase. It passes the user's branch
 * flag, financial year and login name, and accepts the result only when the ref status trims to
 * exactly "OK". Otherwise, or when an exception is caught, the method returns null.
 */
using System;
using System.Data;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
namespace DAL.Reports
{
    public sealed class RptInternalRejectionDematLetterDAL : DALBase
    {
        public RptInternalRejectionDematLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        /// <summary>
        /// The firm number is a long here but an int in the DRF lookup. No institution id is taken
        /// or sent.
        /// </summary>
        public DataTable GetClientListForInternalRejectionDematLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {

            string strError = string.Empty;
            try
            {

                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;

                // "Y" in IsBranchLogin is the only value that turns the branch flag on. Any other
                // value, including null, sends false.
                var dt = objData.GetClientListForInternalRejectionDematLetter(vFirmnumber, vFromdate, vTodate, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref strError);
                // Only a trimmed status of exactly "OK" lets the table through. Any other text
                // discards it and returns null.
                if (strError.Trim() != "OK") return null;

                return dt;
            }
            catch (Exception Ex)
            {

                DALException.SendException(Ex);
                return null;
            }
        }
        public DataTable GetDRFDetailsForInternalRejectionDematLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate,string vCDRFNO = null)
        {

            string strError = string.Empty;
            try
            {

                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;

                // vCDRFNO defaults to null and is passed on unchanged, between the dates and the
                // user filters.
                var dt = objData.GetDRFDetailsForInternalRejectionDematLetter(vFirmNumber, vFromdate, vTodate,vCDRFNO, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref strError);
                if (strError.Trim() != "OK") return null;

                return dt;
            }
            catch (Exception Ex)
            {

                // A thrown exception is passed to DALException.SendException and swallowed, so the
                // caller sees null just as for a failed status.
                DALException.SendException(Ex);
                return null;
            }
        }
        public DataSet GetDataForInternalRejectionDematLetter(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionLetterParamSC)
        {

            string strError = string.Empty;
            try
            {

                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;

                // Unlike the two lists, the full letter data sends nInstId from the parameter
                // object. The trailing argument is fixed at false, and a null parameter object
                // ends in the catch.
                var ds = objData.GetDataForInternalRejectionDematLetterData(vRptInternalRejectionLetterParamSC.NFIRMNUMBER, vRptInternalRejectionLetterParamSC.NSORTORDER, vRptInternalRejectionLetterParamSC.CODE, vRptInternalRejectionLetterParamSC.CFROMCLIENTID, vRptInternalRejectionLetterParamSC.CTOCLIENTID, vRptInternalRejectionLetterParamSC.ALPHA, vRptInternalRejectionLetterParamSC.CFROMCLIENTNAME, vRptInternalRejectionLetterParamSC.CTOCLIENTNAME, vRptInternalRejectionLetterParamSC.NONE, vRptInternalRejectionLetterParamSC.UDSClients, vRptInternalRejectionLetterParamSC.SelectionFrom, vRptInternalRejectionLetterParamSC.SelectionTo, vRptInternalRejectionLetterParamSC.DFROMDATE, vRptInternalRejectionLetterParamSC.DTODATE,vRptInternalRejectionLetterParamSC.nInstId , (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, vRptInternalRejectionLetterParamSC.REPORTOUTPUTTYPE.ToString(), ref strError, false);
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
