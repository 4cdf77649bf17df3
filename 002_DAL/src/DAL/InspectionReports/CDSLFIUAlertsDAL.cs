/*
 * Fetches FIU alert rows for a firm, date range and transaction option from
 * InspectionRptConnection. The table is returned only when the status message written back starts
 * with OK. Otherwise, or after an exception is handed to DALException, null is returned.
 */
using System;
using System.Data;
using BelmeRa.Model.Authentication;
using TelraVio;

namespace DAL.InspectionReports
{
    public class CDSLFIUAlertsDAL:DALBase
    {
        public CDSLFIUAlertsDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// To Get FIU Alert Data
        /// </summary>
        public DataTable GetFIUAlertData(int vFirmnumber,DateTime dFromDate, DateTime dToDate, string cTranOption, double nPeriod)
        {
            string strMessage = string.Empty;
            try
            {
                
                // Convert.ToInt32 rounds halves to the even neighbour, so a period of 2.5 becomes
                // 2 days and 3.5 becomes 4.
                int nDay = Convert.ToInt32(nPeriod);
                InspectionRptConnection objLDPDSLOutTransDAL = new InspectionRptConnection();
                objLDPDSLOutTransDAL.OraConnection = this.currentDatabase;
                DataTable dt = objLDPDSLOutTransDAL.GetFIUAlertData(vFirmnumber, dFromDate, dToDate, cTranOption, nDay, ref strMessage, false);
                if (strMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                return null;
            }

        }
    }
}
