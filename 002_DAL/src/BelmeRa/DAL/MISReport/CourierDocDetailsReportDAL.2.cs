/*
 * Fetches courier document details for a firm, date range and courier code through the MISReports
 * helper, and returns the table only when the helper's status is OK.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using TelraVio;
using System.Data.Common;
using DAL;
using BelmeRa.Model;
namespace BelmeRa.DAL.MISReport
{
    public sealed class CourierDocDetailsReportDAL : DALBase
    {
        public CourierDocDetailsReportDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Get Records for Courier Doc Details Report
        /// </summary>
        /// <returns>Courier Doc Details Report Records</returns>
        public DataTable GetDataForCourier(long vFirmnumber,DateTime vFromdate,DateTime vTodate,string vCourierCode)
        {
            string exceptions = string.Empty;
            // Passed unchanged as the helper's last argument; it is always false here.
            bool onlyNormal = false;

            try
            {
                MISReports GetDataForCourier = new MISReports();
                GetDataForCourier.OraConnection = this.currentDatabase;
               
                {
                    DataTable dt = GetDataForCourier.GetDataForCourier(vFirmnumber,vFromdate,vTodate,vCourierCode, ref exceptions, onlyNormal);
                    // Unlike the other reports, the whole trimmed status must equal "OK", so a
                    // status such as "OK." returns null here.
                    if (exceptions.Trim() != "OK")
                    {
                        return null;
                    }
                    return dt;
                }
            }
            catch (Exception Ex)
            {
                // Any exception is handed to DALException.SendException and null is returned.
                DALException.SendException(Ex);
                return null;
            }
        }
 
    }
}
