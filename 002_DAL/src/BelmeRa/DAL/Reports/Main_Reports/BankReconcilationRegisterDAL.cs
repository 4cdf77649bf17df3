/*
 * Returns the bank reconciliation register for a firm, date range and from-code by delegating to
 * MainReport on the inherited currentDatabase.
 */
using System;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using System.Data;
using System.Data.Common;
using TelraVio;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Reports.Main_Reports;
using DAL;
using BelmeRa.Model.MISReports;

namespace BelmeRa.DAL.Reports.Main_Reports
{
    public sealed class BankReconcilationRegisterDAL : DALBase
    {
        public BankReconcilationRegisterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        public DataSet GetDataForBankReconcilationRegister(BankReconcilationRegisterParamSC vBankReconcilationRegisterParamSC)
        {
            DataSet vDataSet = new DataSet();
            string vResult = "";
            MainReport vMainReport = new MainReport();
            vMainReport.OraConnection = currentDatabase;
            // There is no try/catch, so any exception from BankReconcilationRegisterData reaches
            // the caller unchanged.
            vDataSet = vMainReport.BankReconcilationRegisterData(vBankReconcilationRegisterParamSC.NFIRMNUMBER, vBankReconcilationRegisterParamSC.DFROMDATE, vBankReconcilationRegisterParamSC.DTODATE, vBankReconcilationRegisterParamSC.CFROMCODE, ref vResult, false);
            // Any trimmed status beginning with "OK" returns the data; anything else returns null.
            if (vResult.Trim().Substring(0, 2) != "OK")
            {
                return null;
            }
            return vDataSet;
        }
    }
}
