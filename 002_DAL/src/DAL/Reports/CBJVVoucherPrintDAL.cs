/*
 * Feeds the cash/bank and journal voucher printing: lookup lists of vouchers, clients and
 * cash/bank codes, plus the data for the printed vouchers. Each method creates a new MainReport on
 * currentDatabase. It forwards values from a CBJVVoucherPrintParamSC or from its own arguments,
 * together with the user's branch-login flag and login name. It returns the table only when the
 * status begins with OK. Every other status, and every exception after it has been reported
 * through DALException.SendException, yields null.
 */
using System;
using System.Data.Common;
using System.Data;
using TelraVio;
using Model.Authentication;
using Model.Common;
using Oracle.ManagedDataAccess.Client;
using Model;
using Model.Reports;

namespace DAL.Reports
{
    public sealed class CBJVVoucherPrintDAL : DALBase
    {
        public CBJVVoucherPrintDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }

        #region GetListFromdatabase
        /// <summary>
        /// Returns the voucher list for the chosen option and code over a date range. The financial
        /// year comes from the logged-in user, not from the parameter object.
        /// </summary>
        public DataTable GetListForCBJVVoucher(CBJVVoucherPrintParamSC vCBJVVoucherPrintParamSC)
        {
            string strmsg = "";

            try
            {
                MainReport RptMaster = new MainReport();
                RptMaster.OraConnection = currentDatabase;
                DataTable DTResult = RptMaster.GetListForCBJVVoucher(
                    vCBJVVoucherPrintParamSC.NFIRMNUMBER,
                    vCBJVVoucherPrintParamSC.CVOPTION, vCBJVVoucherPrintParamSC.CVCODE,
                    this.CurrUserObj.CFINANCIALYEAR,
                    vCBJVVoucherPrintParamSC.DFROMDATE,
                    vCBJVVoucherPrintParamSC.DTODATE,
                    CurrUserObj.IsBranchLogin == "Y" ? true : false,
                    CurrUserObj.LoginName, out strmsg, true
                 );
                // This is a prefix check, so any status starting with OK passes. A status shorter
                // than two characters throws inside the try and ends as null.
                if (strmsg.Trim().Substring(0, 2) != "OK") { return null; }
                return DTResult;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }


        }

        #endregion

        #region GetListFromBelmeRaAccess
        /// <summary>
        /// Performs the same kind of lookup as above, driven by plain arguments instead of a
        /// parameter object. vCOption and vCode are passed through unchanged.
        /// </summary>
        public DataTable GetListForCBJVCLient(long vFirmNumber, string vCOption, string vCode, DateTime vFromdate, DateTime vToDate)
        {
            string strmsg = "";

            try
            {
                MainReport RptMaster = new MainReport();
                RptMaster.OraConnection = currentDatabase;
                DataTable DTResult = RptMaster.GetListForCBJVCLient(
                    vFirmNumber, vCOption, vCode,
                    this.CurrUserObj.CFINANCIALYEAR,
                    vFromdate, vToDate,
                    CurrUserObj.IsBranchLogin == "Y" ? true : false,
                    CurrUserObj.LoginName, out strmsg, true);
                if (strmsg.Trim().Substring(0, 2) != "OK") { return null; }
                return DTResult;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the cash/bank code list for one firm. It passes only the firm number, with no
        /// user details.
        /// </summary>
        public DataTable GetListForCBCODE(long vFirmNumber)
        {
            string strmsg = "";

            try
            {
                MainReport RptMaster = new MainReport();
                RptMaster.OraConnection = currentDatabase;
                DataTable DTResult = RptMaster.GetListForCBCODE(
                     vFirmNumber, out strmsg, true);
                if (strmsg.Trim().Substring(0, 2) != "OK") { return null; }
                return DTResult;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        #endregion

        #region Report
        /// <summary>
        /// Returns deposit data. Only DFROMDATE and the voucher number range bound the selection;
        /// no end date is passed.
        /// </summary>
        public DataTable GetDataForCBDeposit(CBJVVoucherPrintParamSC vCBJVVoucherPrintParamSC)
        {
            string strmsg = "";

            try
            {
                MainReport RptMaster = new MainReport();
                RptMaster.OraConnection = currentDatabase;
                DataTable DTResult = RptMaster.GetDataForCBDeposit(
                    vCBJVVoucherPrintParamSC.NFIRMNUMBER,
                    vCBJVVoucherPrintParamSC.CVOPTION.Substring(0, 1),
                    vCBJVVoucherPrintParamSC.CVCODE, this.CurrUserObj.CFINANCIALYEAR,
                    vCBJVVoucherPrintParamSC.DFROMDATE,
                    vCBJVVoucherPrintParamSC.CVOUCHERFROM,
                    vCBJVVoucherPrintParamSC.CVOUCHERTO,
                    CurrUserObj.IsBranchLogin == "Y" ? true : false,
                    CurrUserObj.LoginName, out strmsg, true
                 );
                if (strmsg.Trim().Substring(0, 2) != "OK") { return null; }
                return DTResult;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns cash/bank voucher data. Unlike the list methods, it takes the financial year
        /// from the parameter object and passes the full CVOPTION. The selection uses the from and
        /// to description, the from and to code, the ALPHA, CODE, NONE and UDSOTHERS values, the
        /// voucher number range and CREPORTOPTION.
        /// </summary>
        public DataTable GetDataForCB(CBJVVoucherPrintParamSC vCBJVVoucherPrintParamSC)
        {
            string strmsg = "";

            try
            {
                MainReport RptMaster = new MainReport();
                RptMaster.OraConnection = currentDatabase;
                DataTable DTResult = RptMaster.GetDataForCB(
                    vCBJVVoucherPrintParamSC.NFIRMNUMBER,
                    vCBJVVoucherPrintParamSC.CVOPTION,
                    vCBJVVoucherPrintParamSC.FinancialYear,
                    vCBJVVoucherPrintParamSC.DFROMDATE,
                    vCBJVVoucherPrintParamSC.DTODATE,
                    vCBJVVoucherPrintParamSC.ALPHA,
                    vCBJVVoucherPrintParamSC.CFROMDESC,
                    vCBJVVoucherPrintParamSC.CTODESC,
                    vCBJVVoucherPrintParamSC.CODE,
                    vCBJVVoucherPrintParamSC.CFROMCODE, vCBJVVoucherPrintParamSC.CTOCODE,
                    vCBJVVoucherPrintParamSC.NONE,
                    vCBJVVoucherPrintParamSC.UDSOTHERS,
                    vCBJVVoucherPrintParamSC.CVOUCHERFROM,
                    vCBJVVoucherPrintParamSC.CVOUCHERTO,
                    vCBJVVoucherPrintParamSC.CREPORTOPTION, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.LoginName, out strmsg, true
                 );
                if (strmsg.Trim().Substring(0, 2) != "OK") { return null; }
                return DTResult;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns journal voucher data in the same shape as GetDataForCB. Here the from and to
        /// values are client names and client IDs, and there is no option or report-option
        /// argument.
        /// </summary>
        public DataTable GetDataForJV(CBJVVoucherPrintParamSC vCBJVVoucherPrintParamSC)
        {
            string strmsg = "";

            try
            {
                MainReport RptMaster = new MainReport();
                RptMaster.OraConnection = currentDatabase;
                DataTable DTResult = RptMaster.GetDataForJV(
                    vCBJVVoucherPrintParamSC.NFIRMNUMBER,
                    vCBJVVoucherPrintParamSC.FinancialYear,
                    vCBJVVoucherPrintParamSC.DFROMDATE,
                    vCBJVVoucherPrintParamSC.DTODATE,
                    vCBJVVoucherPrintParamSC.ALPHA,
                    vCBJVVoucherPrintParamSC.CFROMCLIENTNAME,
                    vCBJVVoucherPrintParamSC.CTOCLIENTNAME,
                    vCBJVVoucherPrintParamSC.CODE,
                    vCBJVVoucherPrintParamSC.CFROMCLIENTID, vCBJVVoucherPrintParamSC.CTOCLIENTID,
                    vCBJVVoucherPrintParamSC.NONE,
                    vCBJVVoucherPrintParamSC.UDSOTHERS,
                    vCBJVVoucherPrintParamSC.CVOUCHERFROM,
                    vCBJVVoucherPrintParamSC.CVOUCHERTO, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.LoginName, out strmsg, true);

                // Applies the same OK-prefix rule as the other voucher methods.
                if (strmsg.Trim().Substring(0, 2) != "OK") { return null; }
                return DTResult;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        #endregion




    }
}
