/*
 * Fetches demat ageing data through new TelraVio MISReports objects on the inherited
 * currentDatabase, in two forms: a main list and the detail for one DRF. The main list takes the
 * firm, a from date, a status, pending days and an Excel flag. It also reads the branch-login
 * flag, user name and financial year from the parameter object, not from CurrUserObj. The detail
 * takes only the firm and a DRF number. Both return null unless the status starts with "OK", and
 * both return null on any exception.
 */
#region Namespace Declration
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using BelmeRa.Model.MISReports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
#endregion Namespace Declration
namespace DAL.MISReport
{
    public sealed class ReportDematAgeingDAL : DALBase
    {
        #region Constructor.

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ReportDematAgeingDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion Constructor.

        #region Public Methods

        public DataTable GetDataForMainDematList(ReportDematAgeingParamSC vReportDematAgeingParamSC)
        {
            string lcErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports oMISReports = new TelraVio.MISReports();
                oMISReports.OraConnection = currentDatabase;
                // Branch login, user name and financial year are read from the parameter object,
                // so the caller must fill them in; CurrUserObj is not consulted here.
                DataTable lDTData = oMISReports.GetDataForMainDematList(vReportDematAgeingParamSC.NFIRMNUMBER,
                                                                         vReportDematAgeingParamSC.DFROMDATE,
                                                                         vReportDematAgeingParamSC.cStatus,
                                                                         vReportDematAgeingParamSC.nPendingdays,
                                                                         vReportDematAgeingParamSC.cExcel,
                                                                         vReportDematAgeingParamSC.IsBranchLogin,
                                                                         vReportDematAgeingParamSC.UserName,
                                                                         vReportDematAgeingParamSC.CFINANCIALYEAR,
                                                                         ref lcErrMsg, true);
                // Only the first two characters are compared, and case-sensitively. A status
                // shorter than two characters makes Substring throw, and the catch returns null.
                if (lcErrMsg.Trim().Substring(0, 2) != "OK") return null;
                return lDTData;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        public DataTable GetDataForDRFDematDetail(ReportDematAgeingParamSC vReportDematAgeingParamSC)
        {
            string lcErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports oMISReports = new TelraVio.MISReports();
                oMISReports.OraConnection = currentDatabase;
                // Looks up a single DRF by cdrfno within the firm, passing false as the last
                // argument where the main list passes true.
                DataTable lDTData = oMISReports.GetDataForDRFDematDetail(vReportDematAgeingParamSC.NFIRMNUMBER,
                                                                         vReportDematAgeingParamSC.cdrfno,
                                                                         ref lcErrMsg, false);
                // Uses the same two-character rule as the main list, so "OK" followed by any text
                // passes.
                if (lcErrMsg.Trim().Substring(0, 2) != "OK") return null;
                return lDTData;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }

        #endregion Public Methods
    }
}
