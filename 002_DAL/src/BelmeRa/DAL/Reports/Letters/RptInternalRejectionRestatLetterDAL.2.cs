/*
 * Retrieves internal rejection restat letter data at three levels of detail: matching clients for
 * a period, DRF details for that period, and the complete letter data set. Each method builds a
 * fresh RptLetters, binds it to currentDatabase from DALBase, and passes the caller's filters
 * along with CurrUserObj's branch-login flag, financial year and login name. The callee reports
 * success through a ref status string, which must trim to exactly "OK" for the table or data set
 * to be returned. Exceptions are forwarded to DALException.SendException, and the method returns
 * null instead of throwing.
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
    public sealed class RptInternalRejectionRestatLetterDAL : global::DAL.DALBase
    {
        public RptInternalRejectionRestatLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public DataTable GetClientListForInternalRejectionRestatLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            // The status starts empty, so if the callee never writes it, the "OK" check fails and
            // null is returned.
            string sException = string.Empty;
            try
            {
                RptLetters lReport = new RptLetters();
                lReport.OraConnection = currentDatabase;
                // The user context goes after the date bounds. For example, IsBranchLogin "Y"
                // sends true, and any other value sends false.
                DataTable dt = (lReport.GetClientListForInternalRejectionRestatLetter(vFirmnumber, vFromdate, vTodate , CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sException));
                if (sException.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                // Reporting happens before the null return, so the error is recorded even though
                // the caller only sees null.
                global::DAL.DALException.SendException(ex);
                return null;
            }
        }

        public DataTable GetDRFDetailsForInternalRejectionRestatLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate, string vCDRFNO = null)
        {
            string sException = string.Empty;
            try
            {
                RptLetters lReport = new RptLetters();
                lReport.OraConnection = currentDatabase;
                // vCDRFNO may be null by default and is forwarded with the same user context as
                // the client list query.
                DataTable dt = (lReport.GetDRFDetailsForInternalRejectionRestatLetter(vFirmNumber, vFromdate, vTodate, vCDRFNO, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sException));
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

        public DataSet GetDataForInternalRejectionRestatLetter(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionLetterParamSC)
        {
            string sException = string.Empty;
            try
            {
                RptLetters lReport = new RptLetters();
                lReport.OraConnection = currentDatabase;
                // REPORTOUTPUTTYPE is passed as its ToString() text, and the last argument is the
                // literal false. The argument order is positional and must match RptLetters.
                DataSet dt = (lReport.GetDataForInternalRejectionRestatLetterData(vRptInternalRejectionLetterParamSC.NFIRMNUMBER, vRptInternalRejectionLetterParamSC.NSORTORDER, vRptInternalRejectionLetterParamSC.CODE, vRptInternalRejectionLetterParamSC.CFROMCLIENTID, vRptInternalRejectionLetterParamSC.CTOCLIENTID, vRptInternalRejectionLetterParamSC.ALPHA, vRptInternalRejectionLetterParamSC.CFROMCLIENTNAME, vRptInternalRejectionLetterParamSC.CTOCLIENTNAME, vRptInternalRejectionLetterParamSC.NONE, vRptInternalRejectionLetterParamSC.UDSClients,
                    vRptInternalRejectionLetterParamSC.SelectionFrom, vRptInternalRejectionLetterParamSC.SelectionTo,
                    vRptInternalRejectionLetterParamSC.DFROMDATE, vRptInternalRejectionLetterParamSC.DTODATE, vRptInternalRejectionLetterParamSC.nInstId,
                    CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, vRptInternalRejectionLetterParamSC.REPORTOUTPUTTYPE.ToString(), ref sException, false));
                // Only an exact trimmed "OK" returns the data set. Any other status text,
                // including an empty one, yields null.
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
    }
}
