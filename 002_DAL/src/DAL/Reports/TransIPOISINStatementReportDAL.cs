/*
 * Fetches ISIN-wise and IPO transaction statement data through MainReport, in the same order as
 * the other report classes. Each call creates a new MainReport, sets OraConnection to
 * currentDatabase, passes a status by ref, and returns null if the status does not start with "OK"
 * or an exception is reported. Unlike the transaction/holding methods, both calls take the
 * branch-login flag, user and financial year from CurrUserObj rather than from the request
 * parameters.
 */
using System;
using System.Data;
using Model;
using Model.Reports;
using Model.Reports.Main_Reports;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.DAL;
using TelraVio;

namespace DAL.Reports
{
    public sealed class TransIPOISINStatementReportDAL : DALBase
    {
        public TransIPOISINStatementReportDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }
        /// <summary>
        /// Takes its filters as separate arguments instead of a parameter object; isIPO is passed
        /// to the routine unchanged.
        /// </summary>
        public DataTable GetListForIsinTran(long vFirmnumber,
                                       DateTime vFromDate,
                                       DateTime vToDate,
                                       string vIsinCode,
                                       string vBranchCode,
                                       string vFromFamilyCode,
                                       string vToFamilyCode,
                                       bool isIPO)
        {
            string lstrOutStatus = "";
            DataTable lDataSet = null;
            try
            {
                MainReport dbobject = new MainReport();
                dbobject.OraConnection = currentDatabase;

                // Passes CurrUserObj.Name as the user, whereas GetDataForIsinTransaction passes
                // CurrUserObj.LoginName in that slot.
                lDataSet = dbobject.GetListForIsinTran(vFirmnumber,
                                                       vFromDate,
                                                       vToDate,
                                                       vIsinCode,
                                                       vBranchCode,
                                                       vFromFamilyCode,
                                                       vToFamilyCode,CurrUserObj.IsBranchLogin,CurrUserObj.Name, CurrUserObj.CFINANCIALYEAR, isIPO,
                                                       ref lstrOutStatus, true);

                // The trimmed status must begin with "OK", case-sensitively, or the table is
                // dropped. A status shorter than two characters throws and ends in the catch.
                if ((lstrOutStatus.Trim()).Substring(0, 2) != "OK")
                {
                    return null;
                }

                return lDataSet;
            }
            catch (Exception lexp)
            {
                // A reported exception gives the same null as a failed status.
                DALException.SendException(lexp);
                return null;
            }

        }

        /// <summary>
        /// Reads the date, branch and family filters from the parameter object, along with the
        /// CFROMCODE to CTOCODE and CFROMDESC to CTODESC ranges. IsAllHold and IsIPO are forwarded
        /// as given.
        /// </summary>
        public DataTable GetDataForIsinTransaction(TransIPOISINStatementReportSCParam vTransIPOISINStatementReportSCParam)
        {
            string lstrOutStatus = "";
            DataTable lDataSet = null;
            try
            {
                MainReport dbobject = new MainReport();
                dbobject.OraConnection = currentDatabase;
                lDataSet = dbobject.GetDataForIsinTransaction(vTransIPOISINStatementReportSCParam.NFIRMNUMBER,
                                                              vTransIPOISINStatementReportSCParam.DFROMDATE,
                                                              vTransIPOISINStatementReportSCParam.DTODATE,
                                                              vTransIPOISINStatementReportSCParam.CBRANCHCODE,
                                                              vTransIPOISINStatementReportSCParam.CFROMFAMILYCODE,
                                                              vTransIPOISINStatementReportSCParam.CTOFAMILYCODE,
                                                              vTransIPOISINStatementReportSCParam.ALPHA,
                                                              vTransIPOISINStatementReportSCParam.CFROMDESC,
                                                              vTransIPOISINStatementReportSCParam.CTODESC,
                                                              vTransIPOISINStatementReportSCParam.CODE,
                                                              vTransIPOISINStatementReportSCParam.CFROMCODE,
                                                              vTransIPOISINStatementReportSCParam.CTOCODE,
                                                              vTransIPOISINStatementReportSCParam.NONE,
                                                              vTransIPOISINStatementReportSCParam.UDSOTHERS,
                                                              vTransIPOISINStatementReportSCParam.IsAllHold,
                                                              vTransIPOISINStatementReportSCParam.IsIPO, CurrUserObj.IsBranchLogin,
                                                              CurrUserObj.LoginName,CurrUserObj.CFINANCIALYEAR, ref lstrOutStatus, true);
                // Same status rule: the routine's table is returned only on an OK status.
                if ((lstrOutStatus.Trim()).Substring(0, 2) != "OK")
                {
                    return null;
                }

                return lDataSet;
            }
            catch (Exception lexp)
            {
                DALException.SendException(lexp);
                return null;
            }
        }
    }
}
