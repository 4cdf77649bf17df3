/*
 * Produces debit/credit ageing data covering three years for a firm from the MISReports component.
 * It passes an up-to date and a debit/credit option from the parameter model. Unlike most report
 * calls in this folder, it sends no user, branch-login or financial-year context. The table is
 * returned when the component's status starts with OK; otherwise, or on any exception, the result
 * is null.
 */
using System;
using System.Data;

using System.Data.Common;


using MISReportModel = BelmeRa.Model.MISReports;
using ReportModel = BelmeRa.Model.Reports;

using BelmeRa.Model;

using BelmeRa.Model.Authentication;

using TelraVio;

namespace DAL.MISReport
{
    public sealed class ClientAgeingDetailsReportDAL : DALBase
    
    {
        #region Constructor
        public ClientAgeingDetailsReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        

        #endregion

        #region GetDataForDebitCreditAgingFOR3year
        public DataTable GetDataForDebitCreditAgingFOR3year(MISReportModel.ClientAgeingDetailsReportParamSC vClientAgeingDetailsReportParamSC)
        {
            string cGeneratedReport = string.Empty;

            try
            {
                TelraVio.MISReports oReport = new TelraVio.MISReports();
                oReport.OraConnection = currentDatabase;
                // Besides the firm number, only these two model fields are read. The status
                // returned through the ref argument decides the result below.
                DataTable vDtbl = oReport.GetDataForDebitCreditAgingFOR3year(vClientAgeingDetailsReportParamSC.NFIRMNUMBER
                                            , vClientAgeingDetailsReportParamSC.UPTODATE
                                            , vClientAgeingDetailsReportParamSC.DEBITCREDITOPTION
                                            , ref cGeneratedReport
                                            , true
                                            );
                // check status
                if (cGeneratedReport.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return vDtbl;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        #endregion GetDataForDebitCreditAgingFOR3year


    } //end of class ClientAgeingDetailsReportDAL
}
