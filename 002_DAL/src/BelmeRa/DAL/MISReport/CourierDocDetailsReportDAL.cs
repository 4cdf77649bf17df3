/*
 * Loads courier dispatch rows for a firm, date range and courier code from the MISReports library.
 * The table is returned when the library reports OK, and null is returned otherwise.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;

using Model;
using Model.MISReports;
using Model.Authentication;
using Model.Reports;
using TelraVio;
using BelmeRa.DAL;
using BelmeRa.DAL.MISReport;
namespace BelmeRa.DAL.MISReport
{
    public sealed class CourierDocDetailsReportDAL : global::DAL.DALBase
    {
        #region "Private Members"

        #endregion

        #region "Constructors"

        public CourierDocDetailsReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region "Private Methods"

        #endregion

        #region "Public Methods"

        #region "GetDataForCourier"
        /// <summary>
        /// The dates and courier code are passed to the library unchanged; the query itself is
        /// built inside MISReports.GetDataForCourier.
        /// </summary>
        public DataTable GetDataForCourier(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vCourierCode)
        {
            string vErrMsg = "";
            // Branch login is fixed to false here, so this method never narrows the request to the
            // user's branches.
            bool vIsBranchLogin = false;
            try
            {
                TelraVio.MISReports vMISReports = new TelraVio.MISReports();
                vMISReports.OraConnection = this.currentDatabase;
                DataTable vDataTable = vMISReports.GetDataForCourier(vFirmnumber, vFromdate, vTodate, vCourierCode, ref vErrMsg, vIsBranchLogin);
                // Unlike most reports here, the whole trimmed message must equal OK, so OK
                // followed by trailing text returns null.
                if (vErrMsg.Trim() != "OK")
                {
                    return null;
                }
                else
                {
                    return vDataTable;
                }
            }
            catch (Exception ex)
            {
                global::DAL.DALException.SendException(ex);
                return null;
            }
        }
        #endregion

        #endregion
    }
}
