/*
 * Fetches financial transaction status report data for a firm and date range by handing the report
 * criteria to TelraVio.Utility over the current database. It returns the table only when the
 * utility's error field starts with "OK", and null otherwise.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using Model.Authentication;
using Model.Reports;
using Model.Utilities;
using TelraVio;
using DAL;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace BelmeRa.DAL.Utilities
{
    public sealed class LDFinancialTranStatusReportDAL : DALBase
    {
        public LDFinancialTranStatusReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        public DataTable GetDataForLdFinancialTranData(LDFinancialTranStatusReportSC vReportData)
        {
            string lcErrorField = "";
            try
            {              
                TelraVio.Utility lTelraVio = new TelraVio.Utility();

                lTelraVio.OraConnection = currentDatabase;
                DataTable lMyDataTable = lTelraVio.GetDataForLdFinancialTranData(vReportData.NFIRMNUMBER,vReportData.DFROMDATE, vReportData.DTODATE, out lcErrorField);

                // The error field is trimmed and its first two characters compared, so a reply
                // like "OK - done" passes and anything else gives null instead of the table.
                if (lcErrorField.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return lMyDataTable;
                }                
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                // Null is also the result if SendException hands control back.
                return null;
            }
        }
    }
}
