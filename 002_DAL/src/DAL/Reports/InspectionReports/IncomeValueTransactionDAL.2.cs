/*
 * Fetches the rows of the income value transaction inspection report. A new
 * InspectionRptConnection is pointed at the inherited currentDatabase and given the criteria plus
 * the user's branch flag, financial year and login name. Its table is returned only when the
 * status message it writes back begins with OK; otherwise, or on any exception, the caller gets
 * null.
 */
using Oracle.ManagedDataAccess.Client;
using System.Data;
using BelmeRa.Model;
using System;
using TelraVio;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.InspectionReports;


namespace DAL.Reports.InspectionReports
{
    public sealed class IncomeValueTransactionDAL : DALBase
    {
        public IncomeValueTransactionDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public DataTable GetDataForIncomeValueTransaction(IncomeValueTransactionSC vIncomeValueTransactionSC)
        {
            string sMessage = "";
            try
            {
                InspectionRptConnection oInspectionRptConnection = new InspectionRptConnection();
                oInspectionRptConnection.OraConnection = currentDatabase;
                // IsBranchLogin counts as true only when it is exactly "Y".
                DataTable odt = oInspectionRptConnection.GetDataForIncomeTransaction(vIncomeValueTransactionSC.NFIRMNUMBER, vIncomeValueTransactionSC.DFROMDATE, vIncomeValueTransactionSC.DTODATE, vIncomeValueTransactionSC.CBRANCHCODE, vIncomeValueTransactionSC.CGROUPCODE, vIncomeValueTransactionSC.CFROMFAMILYCODE, vIncomeValueTransactionSC.CTOFAMILYCODE, vIncomeValueTransactionSC.NSORTORDER, vIncomeValueTransactionSC.nTransactionValue, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sMessage, true);
                // Only the first two characters of the trimmed status are tested, so "OK" followed
                // by more text still passes.
                if (sMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return odt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
    }
}
