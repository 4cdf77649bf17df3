/*
 * Fetches a firm's financial transaction status rows for a date range through a Utility object
 * bound to currentDatabase and returns them as a DataTable. It returns null when the reported
 * status does not start with "OK" or when any exception occurs.
 */
using DAL;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Utilities;
using TelraVio;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Data.Common;


namespace BelmeRa.DAL.Utilities
{
    public sealed  class LDFinancialTranStatusReportDAL : DALBase
    {
        public LDFinancialTranStatusReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        public DataTable GetDataForLdFinancialTranData(LDFinancialTranStatusReportSC vReportData)
        {
            string vResult = "";
            try
            {
                Utility oUtil = new Utility();
                oUtil.OraConnection = currentDatabase;
                DataTable oTable = oUtil.GetDataForLdFinancialTranData(vReportData.NFIRMNUMBER, vReportData.DFROMDATE, vReportData.DTODATE, ref vResult,false);
                // Only the first two characters of the trimmed status are compared, so "OK" and
                // "OK rows fetched" both pass. A status shorter than two characters makes
                // Substring throw, which lands in the catch and returns null.
                if (vResult.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return oTable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }
    }    

}
