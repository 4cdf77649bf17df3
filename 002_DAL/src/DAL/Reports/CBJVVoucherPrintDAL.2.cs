/*
 * Fetches the rows behind cash/bank and journal voucher printing from TelraVio.MainReport, which
 * runs against the connection held in currentDatabase. Each public method follows the same steps:
 * it builds a new MainReport, gives it the connection, passes filters from its arguments or the
 * parameter object plus values from the logged-in user, and reads a status string back through a
 * ref argument. The table is returned only when that status starts with "OK". Otherwise the method
 * returns null, and an exception also gives null after it is handed to DALException.SendException.
 * The methods share no state beyond the base class's user object and connection.
 */
using System;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;


namespace DAL.Reports
{
    public sealed class CBJVVoucherPrintDAL : DALBase
    {
        #region constructors

        /// <summary>
        /// The user object goes to the base class; the methods later read CurrUserObj's financial
        /// year, branch-login flag and login name, so it must carry those values.
        /// </summary>
        public CBJVVoucherPrintDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        /// <summary>
        /// Builds the voucher list from the option, code and date range in the parameter object,
        /// while the financial year and login details come from the current user rather than from
        /// the parameters.
        /// </summary>
        public DataTable GetListForCBJVVoucher(BelmeRa.Model.Reports.CBJVVoucherPrintParamSC vCBJVVoucherPrintParamSC)
        {
            // MainReport fills this through the ref argument; starting it as an empty string keeps
            // it non-null when the status check trims it.
            string vError = "";
            DataTable vDt = null;

            try
            {
                // A fresh MainReport is made for each call, and its OraConnection must be set
                // before the query method runs.
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;

                // Only an IsBranchLogin value of exactly "Y" becomes true; "y", "N" or null all
                // pass false.
                vDt = vMainReport.GetListForCBJVVoucher(vCBJVVoucherPrintParamSC.NFIRMNUMBER,
                                                        vCBJVVoucherPrintParamSC.CVOPTION,
                                                        vCBJVVoucherPrintParamSC.CVCODE,
                                                        CurrUserObj.CFINANCIALYEAR,
                                                        vCBJVVoucherPrintParamSC.DFROMDATE,
                                                        vCBJVVoucherPrintParamSC.DTODATE,
                                                        CurrUserObj.IsBranchLogin == "Y" ? true : false,
                                                        CurrUserObj.LoginName,
                                                        ref vError,
                                                        true);

                // The status passes only if its first two characters after trimming are "OK", so
                // "OK" or "OK rows found" returns the table and "ERROR" returns null. A status
                // shorter than two characters makes Substring throw, which lands in the catch
                // block and also gives null.
                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return vDt;
            }
            catch (Exception Ex)
            {
                // Callers get null both here and on a non-OK status, so they cannot tell the two
                // outcomes apart from the return value.
                DALException.SendException(Ex);
                return null;
            }
        }

        /// <summary>
        /// Runs the same client-list query shape as the voucher list, but takes firm, option, code
        /// and dates as separate arguments instead of a parameter object; financial year and login
        /// still come from CurrUserObj.
        /// </summary>
        public DataTable GetListForCBJVCLient(long vFirmNumber, string vCOption, string vCode, DateTime vFromdate, DateTime vToDate)
        {
            string vError = "";
            DataTable vDt = null;

            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;

                vDt = vMainReport.GetListForCBJVCLient(vFirmNumber,
                                                       vCOption,
                                                       vCode,
                                                       CurrUserObj.CFINANCIALYEAR,
                                                       vFromdate,
                                                       vToDate,
                                                       CurrUserObj.IsBranchLogin == "Y" ? true : false,
                                                        CurrUserObj.LoginName,
                                                        ref vError,
                                                        true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return vDt;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }

        /// <summary>
        /// Needs only the firm number, so unlike the other methods it passes no user, date or
        /// branch values to MainReport.
        /// </summary>
        public DataTable GetListForCBCODE(long vFirmNumber)
        {
            string vError = "";
            DataTable vDt = null;

            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;

                vDt = vMainReport.GetListForCBCODE(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return vDt;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }

        /// <summary>
        /// Passes a start date plus a voucher-number range (CVOUCHERFROM to CVOUCHERTO) instead of
        /// a date range, together with the user's financial year and login details.
        /// </summary>
        public DataTable GetDataForCBDeposit(BelmeRa.Model.Reports.CBJVVoucherPrintParamSC vCBJVVoucherPrintParamSC)
        {
            string vError = "";
            DataTable vDt = null;


            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;

                // Only the first character of CVOPTION is sent, so "AB" becomes "A". A null or
                // empty CVOPTION throws here and the method returns null through the catch block.
                vDt = vMainReport.GetDataForCBDeposit(vCBJVVoucherPrintParamSC.NFIRMNUMBER,
                                                        vCBJVVoucherPrintParamSC.CVOPTION.Substring(0, 1),
                                                        vCBJVVoucherPrintParamSC.CVCODE,
                                                        CurrUserObj.CFINANCIALYEAR,
                                                        vCBJVVoucherPrintParamSC.DFROMDATE,
                                                        vCBJVVoucherPrintParamSC.CVOUCHERFROM,
                                                        vCBJVVoucherPrintParamSC.CVOUCHERTO,
                                                        CurrUserObj.IsBranchLogin == "Y" ? true : false,
                                                        CurrUserObj.LoginName,
                                                        ref vError,
                                                        true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return vDt;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }

        /// <summary>
        /// Unlike the list methods, the financial year comes from the parameter object's
        /// FinancialYear, not from the logged-in user, so a caller can report on a year other than
        /// the session's.
        /// </summary>
        public DataTable GetDataForCB(BelmeRa.Model.Reports.CBJVVoucherPrintParamSC vCBJVVoucherPrintParamSC)
        {
            string vError = "";
            DataTable vDt = null;


            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;

                // Arguments go in positional order: description range, code range, the NONE and
                // UDSOTHERS values, voucher range and report option, so their order must match
                // MainReport.GetDataForCB exactly.
                vDt = vMainReport.GetDataForCB(vCBJVVoucherPrintParamSC.NFIRMNUMBER,
                                                    vCBJVVoucherPrintParamSC.CVOPTION,
                                                    vCBJVVoucherPrintParamSC.FinancialYear,
                                                    vCBJVVoucherPrintParamSC.DFROMDATE,
                                                    vCBJVVoucherPrintParamSC.DTODATE,
                                                    vCBJVVoucherPrintParamSC.ALPHA,
                                                    vCBJVVoucherPrintParamSC.CFROMDESC,
                                                    vCBJVVoucherPrintParamSC.CTODESC,
                                                    vCBJVVoucherPrintParamSC.CODE,
                                                    vCBJVVoucherPrintParamSC.CFROMCODE,
                                                    vCBJVVoucherPrintParamSC.CTOCODE,
                                                    vCBJVVoucherPrintParamSC.NONE,
                                                    vCBJVVoucherPrintParamSC.UDSOTHERS,
                                                    vCBJVVoucherPrintParamSC.CVOUCHERFROM,
                                                    vCBJVVoucherPrintParamSC.CVOUCHERTO,
                                                    vCBJVVoucherPrintParamSC.CREPORTOPTION,
                                                    CurrUserObj.IsBranchLogin == "Y" ? true : false,
                                                    CurrUserObj.LoginName,
                                                    ref vError,
                                                    true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return vDt;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }

        /// <summary>
        /// Mirrors GetDataForCB but filters on client name and client ID ranges, and sends no
        /// CVOPTION or report option; the year again comes from the parameter object.
        /// </summary>
        public DataTable GetDataForJV(BelmeRa.Model.Reports.CBJVVoucherPrintParamSC vCBJVVoucherPrintParamSC)
        {
            string vError = "";
            DataTable vDt = null;


            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;

                vDt = vMainReport.GetDataForJV(vCBJVVoucherPrintParamSC.NFIRMNUMBER,
                                                    vCBJVVoucherPrintParamSC.FinancialYear,
                                                    vCBJVVoucherPrintParamSC.DFROMDATE,
                                                    vCBJVVoucherPrintParamSC.DTODATE,
                                                    vCBJVVoucherPrintParamSC.ALPHA,
                                                    vCBJVVoucherPrintParamSC.CFROMCLIENTNAME,
                                                    vCBJVVoucherPrintParamSC.CTOCLIENTNAME,
                                                    vCBJVVoucherPrintParamSC.CODE,
                                                    vCBJVVoucherPrintParamSC.CFROMCLIENTID,
                                                    vCBJVVoucherPrintParamSC.CTOCLIENTID,
                                                    vCBJVVoucherPrintParamSC.NONE,
                                                    vCBJVVoucherPrintParamSC.UDSOTHERS,
                                                    vCBJVVoucherPrintParamSC.CVOUCHERFROM,
                                                    vCBJVVoucherPrintParamSC.CVOUCHERTO,
                                                    CurrUserObj.IsBranchLogin == "Y"?true : false ,
                                                    CurrUserObj.LoginName,
                                                    ref vError,
                                                    true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return vDt;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }
    }
}
