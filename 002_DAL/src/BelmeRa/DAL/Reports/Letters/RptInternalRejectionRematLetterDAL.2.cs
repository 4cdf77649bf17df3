/*
 * Serves internal rejection remat letters with three queries: a client list for a date range, DRF
 * details that can be narrowed to one DRF number, and the full letter data set built from a
 * parameter object. Each call creates its own RptLetters, points it at the inherited
 * currentDatabase, and appends the logged-in user's branch flag, financial year and login name. A
 * result passes only if the ref status trims to "OK". A different status or any exception yields
 * null, and exceptions are first sent to DALException.SendException.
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
    public sealed class RptInternalRejectionRematLetterDAL : global::DAL.DALBase
    {
        public RptInternalRejectionRematLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public DataTable GetClientListForInternalRejectionRematLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string sException = string.Empty;
            try
            {
                RptLetters lReport = new RptLetters();
                lReport.OraConnection = currentDatabase;
                // The branch flag becomes a bool here, so only the exact string "Y" counts as a
                // branch login. Any other value, including null, is sent as false.
                DataTable dt = (lReport.GetClientListForInternalRejectionRematLetter(vFirmnumber, vFromdate, vTodate , CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sException));
                // A failed status and an empty result are different things. A table with no rows
                // but status "OK" is still returned to the caller.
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

        /// <summary>
        /// A null vCDRFNO is the default and is passed on unchanged, leaving any filtering by DRF
        /// number to RptLetters.
        /// </summary>
        public DataTable GetDRFDetailsForInternalRejectionRematLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate, string vCDRFNO = null)
        {
            string sException = string.Empty;
            try
            {
                RptLetters lReport = new RptLetters();
                lReport.OraConnection = currentDatabase;
                DataTable dt = (lReport.GetDRFDetailsForInternalRejectionRematLetter(vFirmNumber, vFromdate, vTodate, vCDRFNO, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sException));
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

        public DataSet GetDataForInternalRejectionRematLetter(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionLetterParamSC)
        {
            string sException = string.Empty;
            try
            {
                RptLetters lReport = new RptLetters();
                lReport.OraConnection = currentDatabase;
                // The selection range, date range and nInstId come from the parameter object. The
                // user context is read from CurrUserObj at call time, so the same parameters can
                // return different data for different logged-in users.
                DataSet dt = (lReport.GetDataForInternalRejectionRematLetterData(vRptInternalRejectionLetterParamSC.NFIRMNUMBER, vRptInternalRejectionLetterParamSC.NSORTORDER, vRptInternalRejectionLetterParamSC.CODE, vRptInternalRejectionLetterParamSC.CFROMCLIENTID, vRptInternalRejectionLetterParamSC.CTOCLIENTID, vRptInternalRejectionLetterParamSC.ALPHA, vRptInternalRejectionLetterParamSC.CFROMCLIENTNAME, vRptInternalRejectionLetterParamSC.CTOCLIENTNAME, vRptInternalRejectionLetterParamSC.NONE, vRptInternalRejectionLetterParamSC.UDSClients,
                    vRptInternalRejectionLetterParamSC.SelectionFrom, vRptInternalRejectionLetterParamSC.SelectionTo,
                    vRptInternalRejectionLetterParamSC.DFROMDATE, vRptInternalRejectionLetterParamSC.DTODATE, vRptInternalRejectionLetterParamSC.nInstId,
                    CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, vRptInternalRejectionLetterParamSC.REPORTOUTPUTTYPE.ToString(), ref sException, false));
                // The status is compared after Trim, so surrounding spaces are ignored but any
                // other text makes the method return null.
                if (sException.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                // The exception is swallowed after being reported, so the caller receives null
                // instead of the error.
                global::DAL.DALException.SendException(ex);
                return null;
            }
        }
    }
}
