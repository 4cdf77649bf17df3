/*
 * Wraps the report library's bill summary queries so that callers get either a DataTable or null.
 * Each method creates a new MainReport and points its OraConnection at the inherited
 * currentDatabase. It then passes the filters together with the current user's branch-login flag,
 * financial year and login name, and reads the status text that comes back through the out
 * parameter. Any status other than OK, or any exception, ends in null, and exceptions are first
 * handed to DALException.SendException. No state is kept between calls, so the methods can be
 * called in any order.
 */
using System;
using System.Data.Common;
using System.Data;
using TelraVio;
using Model.Authentication;
using Model.Common;
using Model.Reports;
using Oracle.ManagedDataAccess.Client;
using Model;

namespace DAL.Reports
{
    /// <summary>
    /// Holds only the user context inherited from DALBase; every call builds its own report object
    /// and discards it afterwards.
    /// </summary>
    public sealed class BillSummaryDAL : DALBase
    {
        public BillSummaryDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }

        /// <summary>
        /// Returns branch-level summary data. The string IsBranchLogin is turned into a bool, and
        /// only exactly "Y" gives true, so "y", null or any other value gives false.
        /// </summary>
        public DataTable GetDataForBranchBillSummary(long vFirmnumber, string vBranchcode, DateTime vFromdate, DateTime vTodate)
        {
            string strmsg = "";

            try
            {
                MainReport RptMaster = new MainReport();
                RptMaster.OraConnection = currentDatabase;
                DataTable DTResult = RptMaster.GetDataForBranchBillSummary(
                    vFirmnumber,
                    vBranchcode,
                    vFromdate,
                    vTodate,
                    CurrUserObj.IsBranchLogin == "Y" ? true : false,
                    CurrUserObj.CFINANCIALYEAR,
                    CurrUserObj.LoginName,
                    out strmsg,
                    false
                 );
                // This is an exact match after trimming. A status of " OK " passes, but "OK -
                // done" or an empty string returns null and discards whatever table came back.
                if (strmsg.Trim() != "OK") { return null; }
                return DTResult;
            }
            catch (Exception ex)
            {
                // The exception is reported and swallowed. Callers see the same null as for a
                // non-OK status, so they cannot tell the two apart.
                DALException.SendException(ex);
                return null;
            }

        }

        /// <summary>
        /// Lists the clients for the client summary; unlike the other wrappers it also takes a bill
        /// date alongside the period.
        /// </summary>
        public DataTable GetListForClientBillSummary(long vFirmnumber, DateTime vBilldate, DateTime vFromdate, DateTime vTodate)
        {
            string strmsg = "";

            try
            {
                MainReport RptMaster = new MainReport();
                RptMaster.OraConnection = currentDatabase;
                DataTable DTResult = RptMaster.GetListForClientBillSummary(
                    vFirmnumber,
                    vBilldate,
                    vFromdate,
                    vTodate,
                    CurrUserObj.IsBranchLogin == "Y" ? true : false,
                    CurrUserObj.CFINANCIALYEAR,
                    CurrUserObj.LoginName,
                    out strmsg,
                    false
                 );
                if (strmsg.Trim() != "OK") { return null; }
                return DTResult;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Unlike its siblings, this method takes the financial year from the caller rather than
        /// from the user. It forwards the raw IsBranchLogin string instead of a bool and accepts
        /// nullable bill and ledger dates. vClientId defaults to an empty string and is forwarded
        /// right after vBranchCode.
        /// </summary>
        public DataTable GetDataForClientBillSummary(
            long vFirmnumber,
            DateTime? vBilldate,
            DateTime vFromdate,
            DateTime vTodate,
            DateTime? vLedgerdate,
            string vFinancialYear,
            string vReportOption,
            string vBranchCode,
            string vShowValue,
            DateTime vHoldDate,
            DateTime vMrkDate,
            string vClientId = ""
            )
        {
            string strmsg = "";

            try
            {
                MainReport RptMaster = new MainReport();
                RptMaster.OraConnection = currentDatabase;
                DataTable DTResult = RptMaster.GetDataForClientBillSummary(
                    vFirmnumber,
                    vBilldate,
                    vFromdate,
                    vTodate,
                    vLedgerdate,
                    vFinancialYear,
                    vReportOption,
                    vBranchCode,
                    vClientId,
                    CurrUserObj.IsBranchLogin,
                    vShowValue,
                    vHoldDate,
                    vMrkDate,
                    CurrUserObj.LoginName,
                    out strmsg,
                    false
                 );
                // Only the first two characters are compared, so "OK" followed by any extra text
                // passes. A trimmed status shorter than two characters makes Substring throw
                // ArgumentOutOfRangeException, which the catch below reports and turns into null.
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
        /// Follows the same pattern as the branch summary, filtered by family code instead of
        /// branch.
        /// </summary>
        public DataTable GetDataForFamilyBillSummary(long vFirmnumber, string vFamilycode, DateTime vFromdate, DateTime vTodate)
        {
            string strmsg = "";

            try
            {
                MainReport RptMaster = new MainReport();
                RptMaster.OraConnection = currentDatabase;
                DataTable DTResult = RptMaster.GetDataForFamilyBillSummary(
                    vFirmnumber,
                    vFamilycode, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y" ? true : false,
                    CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName,
                    out strmsg, false
                 );
                if (strmsg.Trim() != "OK") { return null; }
                return DTResult;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        /// <summary>
        /// Returns the fee-code list for the period and uses the same exact OK check.
        /// </summary>
        public DataTable GetFeesCodeListBillSummary(long vFirmnumber, string vFeesCode, DateTime vFromdate, DateTime vTodate)
        {
            string strmsg = "";

            try
            {
                MainReport RptMaster = new MainReport();
                RptMaster.OraConnection = currentDatabase;
                DataTable DTResult = RptMaster.GetFeesCodeListBillSummary(
                    vFirmnumber,
                    vFeesCode, vFromdate, vTodate,
                    CurrUserObj.IsBranchLogin == "Y" ? true : false,
                    CurrUserObj.CFINANCIALYEAR,
                    CurrUserObj.LoginName,
                    out strmsg,
                    false
                 );
                if (strmsg.Trim() != "OK") { return null; }
                return DTResult;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }
        /// <summary>
        /// Returns fee-wise summary data and passes the same user context as the other wrappers.
        /// </summary>
        public DataTable GetDataForFeeBillSummary(long vFirmnumber, string vFeecode, DateTime vFromdate, DateTime vTodate)
        {

            string strmsg = "";

            try
            {
                MainReport RptMaster = new MainReport();
                RptMaster.OraConnection = currentDatabase;
                DataTable DTResult = RptMaster.GetDataForFeeBillSummary(vFirmnumber, vFeecode, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out strmsg, false);
                if (strmsg.Trim() != "OK") { return null; }
                return DTResult;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }



    }
}
