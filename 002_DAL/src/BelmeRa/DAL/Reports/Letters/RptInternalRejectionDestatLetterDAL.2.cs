/*
 * Loads a client list, DRF details and full letter data for internal rejection destat letters,
 * each through a new RptLetters object that uses the inherited currentDatabase connection. All
 * three methods add the current user's branch-login flag, financial year and login name to the
 * caller's filters, so the results depend on who is logged in. A status string comes back by ref,
 * and only a trimmed value of exactly "OK" lets the result through. Any exception goes to
 * DALException.SendException and becomes a null return, so null means either a failed status or a
 * thrown error.
 */
using System;
using TelraVio;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.Letters;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess;
using BelmeRa.Model.Reports;

namespace BelmeRa.DAL.Reports.Letters
{
    public sealed class RptInternalRejectionDestatLetterDAL : global::DAL.DALBase
    {
        public RptInternalRejectionDestatLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public DataTable GetClientListForInternalRejectionDestatLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string sException = string.Empty;
            try
            {
                RptLetters lReport = new RptLetters();
                lReport.OraConnection = currentDatabase;
                // IsBranchLogin is compared with "Y" ordinally and case-sensitively. "Y" sends
                // true, while "y", "N" or null all send false.
                DataTable dt = (lReport.GetClientListForInternalRejectionDestatLetter(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sException));
                // Trimming comes before the ordinal compare, so " OK " passes but "ok" or "OK."
                // returns null.
                if (sException.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                // The exception is reported rather than rethrown, and the method goes on to return
                // null.
                global::DAL.DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// vCDRFNO defaults to null, so callers may omit it. It is forwarded unchanged next to the
        /// same user context as the client list query.
        /// </summary>
        public DataTable GetDRFDetailsForInternalRejectionDstatLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate, string vCDRFNO = null)
        {
            string sException = string.Empty;
            try
            {
                RptLetters lReport = new RptLetters();
                lReport.OraConnection = currentDatabase;
                DataTable dt = (lReport.GetDRFDetailsForInternalRejectionDestatLetter(vFirmNumber, vFromdate, vTodate, vCDRFNO, CurrUserObj.IsBranchLogin=="Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sException));
                if (sException.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                global::DAL.DALException.SendException(ex);
                return null;
            }
        }

        public DataSet GetDataForInternalRejectionDestatLetter(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionLetterParamSC)
        {
            string sException = string.Empty;
            try
            {
                RptLetters lReport = new RptLetters();
                lReport.OraConnection = currentDatabase;
                // Filters from the parameter object come first, then the user context read from
                // CurrUserObj, then the output type as its ToString() text. The order is
                // positional and must match RptLetters. The final false is a fixed literal.
                DataSet dt = (lReport.GetDataForInternalRejectionDestatLetterData(vRptInternalRejectionLetterParamSC.NFIRMNUMBER, vRptInternalRejectionLetterParamSC.NSORTORDER, vRptInternalRejectionLetterParamSC.CODE, vRptInternalRejectionLetterParamSC.CFROMCLIENTID, vRptInternalRejectionLetterParamSC.CTOCLIENTID, vRptInternalRejectionLetterParamSC.ALPHA, vRptInternalRejectionLetterParamSC.CFROMCLIENTNAME, vRptInternalRejectionLetterParamSC.CTOCLIENTNAME, vRptInternalRejectionLetterParamSC.NONE, vRptInternalRejectionLetterParamSC.UDSClients,
                    vRptInternalRejectionLetterParamSC.SelectionFrom, vRptInternalRejectionLetterParamSC.SelectionTo,
                    vRptInternalRejectionLetterParamSC.DFROMDATE, vRptInternalRejectionLetterParamSC.DTODATE, vRptInternalRejectionLetterParamSC.nInstId,
                    CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, vRptInternalRejectionLetterParamSC.REPORTOUTPUTTYPE.ToString(), ref sException , false));
                // An empty DataSet with status "OK" is still returned. Only the status decides
                // between the data and null.
                if (sException.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                // Callers see null both for database errors and for a non-OK status, and cannot
                // tell the two apart from the return value.
                global::DAL.DALException.SendException(ex);
                return null;
            }
        }
    }
}
