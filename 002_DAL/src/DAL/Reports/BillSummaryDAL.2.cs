/*
 * Wraps the bill summary report calls for branch, client, family, fee and fee-scheme views. Each
 * method builds a MainReport on the inherited currentDatabase connection and forwards its filters.
 * Most methods also pass the current user's branch flag, financial year and login name, and read a
 * status text back through a ref string. A table is returned only when that status reports OK. A
 * non-OK status or any exception gives null, and exceptions are first handed to
 * DALException.SendException. No state is kept between calls, so the methods can be called in any
 * order.
 */
using BelmeRa.Model.Authentication;
using TelraVio;
using System;
using System.Data;

namespace DAL.Reports
{

    #region BillSummaryDAL


    public sealed class BillSummaryDAL : DALBase
    {
        public BillSummaryDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }
        public DataTable GetDataForBranchBillSummary(long vFirmnumber, string vBranchcode, DateTime vFromdate, DateTime vTodate)
        {

            // Starts empty, so if the callee never sets it the OK test below fails and null is
            // returned.
            string vMessageText = "";
            try
            {
                var v = new MainReport { OraConnection = currentDatabase };
                // IsBranchLogin becomes true only when it is exactly "Y"; "y", "N" or null all
                // give false.
                var result = v.GetDataForBranchBillSummary(vFirmnumber, vBranchcode, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y" ? true : false, this.CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vMessageText, false);
                // Only an exact OK after trimming counts as success: " OK " passes, but "OK, 0
                // rows" is rejected and gives null.
                if (vMessageText.Trim() != "OK")
                    return null;
                else
                    return result;
            }
            catch (Exception ex)
            {

                // Exceptions are reported, not rethrown, so callers get null here just as for a
                // non-OK status and cannot tell the two apart.
                DALException.SendException(ex);
                return null;
            }

        }
        public DataTable GetListForClientBillSummary(long vFirmnumber, DateTime vBilldate, DateTime vFromdate, DateTime vTodate)
        {
            string vMessageText = "";
            try
            {
                var v = new MainReport { OraConnection = currentDatabase };
                // Same pattern as the branch summary, with a bill date and a date range in place
                // of the branch code.
                var result = v.GetListForClientBillSummary(vFirmnumber, vBilldate, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y" ? true : false, this.CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vMessageText, false);
                if (vMessageText.Trim() != "OK")
                    return null;
                else
                    return result;

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }

        public DataTable GetDataForClientBillSummary(long vFirmnumber, DateTime? vBilldate, DateTime vFromdate, DateTime vTodate, DateTime? vLedgerdate, string vFinancialYear, string vReportOption, string vBranchCode, string vShowValue, DateTime vHoldDate, DateTime vMrkDate, string vClientId = "")
        {

            string vMessageText = "";

            try
            {

                var v = new MainReport { OraConnection = currentDatabase };
                // Unlike the sibling methods, this passes the raw IsBranchLogin string rather than
                // a bool, and the caller supplies the financial year. vClientId defaults to an
                // empty string when omitted.
                var result = v.GetDataForClientBillSummary(vFirmnumber, vBilldate, vFromdate, vTodate, vLedgerdate, vFinancialYear, vReportOption, vBranchCode, vClientId, CurrUserObj.IsBranchLogin, vShowValue
                    , vHoldDate, vMrkDate, CurrUserObj.LoginName, ref vMessageText, false);
                // Only the first two trimmed characters are compared, so "OK - 120 rows" counts as
                // success. A status shorter than two characters makes Substring throw, and the
                // catch then returns null.
                if (vMessageText.Trim().Substring(0, 2) != "OK")
                    return null;
                else
                    return result;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;

            }

        }

        public DataTable GetDataForFamilyBillSummary(long vFirmnumber, string vFamilycode, DateTime vFromdate, DateTime vTodate)
        {

            string vMessageText = "";
            try
            {
                var v = new MainReport { OraConnection = currentDatabase };
                var result = v.GetDataForFamilyBillSummary(vFirmnumber, vFamilycode, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y" ? true : false, this.CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vMessageText, false);
                if (vMessageText.Trim() != "OK")
                    return null;
                else
                    return result;

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        public DataTable GetFeesCodeListBillSummary(long vFirmnumber, string vFeesCode, DateTime vFromdate, DateTime vTodate, string vFeesFlag)
        {
            string vMessageText = "";
            try
            {
                DataTable result = new DataTable();
                var v = new MainReport { OraConnection = currentDatabase };
                // Only the "FEESCHEM" flag runs a query. Any other flag leaves the message empty,
                // so the check below returns null rather than the empty table created above.
                if (vFeesFlag == "FEESCHEM")
                    result = v.GetFeesSchemCodeListBillSummary(vFirmnumber, vFeesCode, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y" ? true : false, this.CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vMessageText, false);

                if (vMessageText.Trim() != "OK")
                    return null;
                else
                    return result;

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }
        public DataTable GetDataForFeeBillSummary(long vFirmnumber, string vFeecode, DateTime vFromdate, DateTime vTodate)
        {

            string vMessageText = "";
            try
            {
                var v = new MainReport { OraConnection = currentDatabase };
                // Fee-code counterpart of the family summary; it takes the same user context and
                // applies the same exact-OK rule.
                var result = v.GetDataForFeeBillSummary(vFirmnumber, vFeecode, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y" ? true : false, this.CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vMessageText, false);
                if (vMessageText.Trim() != "OK")
                    return null;
                else
                    return result;


            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        public DataTable GetDataForClientBillFeeTranDet(long vFirmnumber, string vBranchcode, DateTime vFromdate, DateTime vTodate, string vclientboid, string vFeeschemcode, int vfeescode)
        {

            string vMessageText = "";
            try
            {
                var v = new MainReport { OraConnection = currentDatabase };
                // Adds the client BO id, fee scheme code and the int fee code to the usual branch,
                // date range and user context.
                var result = v.GetDataForClientBillFeeTranDet(vFirmnumber, vBranchcode, vFromdate, vTodate, vclientboid, vFeeschemcode, vfeescode, CurrUserObj.IsBranchLogin == "Y" ? true : false, this.CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vMessageText, false);
                if (vMessageText.Trim() != "OK")
                    return null;
                else
                    return result;

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }
    }
    #endregion
}
