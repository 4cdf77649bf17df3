/*
 * Fetches a firm's report of active and inactive ISIN holdings by passing every field of the
 * request object to the MISReports class from TelraVio. That class runs against the database
 * connection inherited from DALBase. The library reports its outcome through a ref status string,
 * and the table is returned only when that status begins with OK. Otherwise, or when any exception
 * is raised, the caller receives null.
 */
using System;
using System.Data;
using TelraVio;
using Model.Reports;
using Model.MISReports;
using Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL.MISReport
{
    public sealed class ActiveInactiveISINHolderDAL : DALBase
    {
        #region ActiveInactiveISINHolderDAL

         /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj">logged-in User information</param>
        public ActiveInactiveISINHolderDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
		{
		}
        #endregion

        #region GetActiveInactiveISINData
        /// <summary>
        /// To Get the Active Inactive ISIN Details of Client
        /// </summary>
        /// <param name="vActiveInactiveISINHolderReportSC">Model Object</param>
        /// <returns>Datatable</returns>
        public DataTable GetActiveInactiveISINData(ActiveInactiveISINHolderReportSC vActiveInactiveISINHolderReportSC)
        {
            string strRetVal = "";           

            try
            {
                // The library object must be given its connection before the query call, because
                // it has no other way to reach the firm's database.
                MISReports MisRep = new MISReports(); //Class in TELRAVIO.dll

                MisRep.OraConnection = currentDatabase; // Passing database as connection

                // The request fields pass through unchanged, and the library writes its status
                // text into strRetVal. The final argument is always false here.
                DataTable dtActiveInactive = MisRep.GetDataForAmcIsinActiveInactive(vActiveInactiveISINHolderReportSC.NFIRMNUMBER, vActiveInactiveISINHolderReportSC.DDATE,
                                                               vActiveInactiveISINHolderReportSC.SHOWVALUATION, vActiveInactiveISINHolderReportSC.DMARKETDATE,
                                                               vActiveInactiveISINHolderReportSC.CFINANCIALYEAR, vActiveInactiveISINHolderReportSC.SHOWVALUATIONLEDGER,
                                                               vActiveInactiveISINHolderReportSC.DLEDGERDATE, vActiveInactiveISINHolderReportSC.ISNEWRATE,
                                                               vActiveInactiveISINHolderReportSC.IsBranchLogin, vActiveInactiveISINHolderReportSC.UserName, ref strRetVal, false);

                // Only the first two characters of the trimmed status are compared. A status such
                // as " OK done" is accepted, and any other text makes the caller get null instead
                // of the table.
                if (strRetVal.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dtActiveInactive;
            }
            catch (Exception ex)
            {
                // The exception is handed to DALException.SendException, and null is returned. A
                // null result can therefore mean either a failure or a status that is not OK.
                DALException.SendException(ex); // Proper Error Message
                return null;
            }
        }
        #endregion

    }
}
