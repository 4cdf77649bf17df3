/*
 * Builds one SQL query that lists the client accounts of a firm for one financial year, runs it
 * and returns the rows as a DataTable. The query is a UNION ALL of two selects. The first joins
 * depository accounts to the client master, detail, back-office and status tables. The second
 * lists accounts flagged 'N', 'R' or 'D' from the general account table, with blank or zero
 * placeholders in every client-detail column. Both selects filter on the financial year through
 * tblfintable and on the firm number, and the combined rows are sorted by client name, then code.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Data.SqlClient;

using System.Diagnostics;
using System.Reflection.Emit;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using System.Security.Cryptography;



namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// vBoid filters only the first select and vBoidlike only the second. vIsBranchLogin "Y"
        /// limits the first select to branches open to vLogInName. lcErrorMessage reports success
        /// or failure, and every exception is rethrown after the message is set.
        /// </summary>
        public DataTable GetClientFinancialStSingle(int vFirmnumber, string vFinancialyear, string vBoid, string vBoidlike, string vOnlyBo, string vIsBranchLogin, string vLogInName, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try so the catch block can append whatever query text was built
            // before a failure.
            System.Text.StringBuilder lcSQL = new System.Text.StringBuilder();

            // "*" asks for all accounts: blanking vBoid makes the check before the LIKE filter
            // skip it. This affects only the first select, because vBoidlike is left as passed.
            if (vOnlyBo == "*")
            {
                vBoid = "";
            }

            try
            {
                // These AppendFormat calls have no arguments, so the text goes in unchanged, but
                // any literal brace added here must be doubled or the call throws FormatException.
                // The two selects have 44 columns each, and they must stay in the same order with
                // compatible types, because UNION ALL matches columns by position.
                lcSQL.AppendFormat(" select distinct TBLCDSLGENERALACCT.nFirmnumber,");
                lcSQL.AppendFormat(" TBLCDSLGENERALACCT.caccountcode as cClientBoId,  ");
                lcSQL.AppendFormat(" TBLCDSLGENERALACCT.caccountname as cClientName,  ");
                lcSQL.AppendFormat(" TBLCDSLCLMAST.cBranchCode,  ");
                lcSQL.AppendFormat(" TBLCDSLCLMAST.cFamilyCode,  ");
                lcSQL.AppendFormat(" TBLCDSLCLMAST.cgroupcode,  ");
                // POA and holding columns are constant single spaces in both selects, not read
                // from any table.
                lcSQL.AppendFormat(" ' ' as  cClientPOA , ");
                lcSQL.AppendFormat(" ' ' as cNoHolding, ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cClientAddress1,  ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cClientAddress2, ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cClientAddress3, ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cClientCity,  ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cClientState,  ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cClientCountry,  ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cClientPincode,  ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno,  ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cClientFaxno,  ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cITPanNumber, ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cEmailAddress,  ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cPClientAddress1,  ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cPClientAddress2, ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cPClientAddress3,  ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cPClientcity, ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cPClientstate,  ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cPClientCountry, ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cPClientPincode,  ");
                lcSQL.AppendFormat(" ' ' as cPTelindicator, ");
                lcSQL.AppendFormat(" ' ' as cpclienttelephoneno, ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cPClientFaxno, ");
                lcSQL.AppendFormat(" ' ' as cPEmailAddress, ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.nCustomerCategorycode, ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.nCustomerStatuscode, ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.nBoSubStatus, ");
                lcSQL.AppendFormat(" TBLCDSLCLDETAILS.cCustomereducationcode, ");
                lcSQL.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cEasiFacility, ");
                lcSQL.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cEasiestFacility, ");
                lcSQL.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cOmittransactionstatement, ");
                lcSQL.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement, ");
                lcSQL.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cOmitBill, ");
                lcSQL.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cOmitTranstmtWhileBillPrn, ");
                lcSQL.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cFreezaccount, ");
                lcSQL.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cDigitalStatus, ");
                lcSQL.AppendFormat(" TBLCDSLGENERALACCT.cdpaccount,tblcdslclmast.CLDCLIENTCODE   ");
                // Old-style comma joins put every join condition in the WHERE clause, so dropping
                // one of them turns that table into a cross product.
                lcSQL.AppendFormat("from TBLCDSLCLMAST,TBLCDSLGENERALACCT, tblcdslbrmast, TBLCDSLCLBACKOFFDETAILS, TBLCDSLCLDETAILS,   TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTSTATUS,");
                lcSQL.AppendFormat("TBLCDSLCUSTSUBSTATUS, TBLCDSLDPSTATUS, TBLCDSLCUSTPRODUCT,tblfintable  ");
                lcSQL.AppendFormat("where   ");
                // The year goes into a quoted literal after passing through SqlText; the same
                // treatment is used at the second select's year filter.
                lcSQL.AppendFormat(" tblfintable.cfinancialyear = '{0}' ", SqlText(vFinancialyear));
                lcSQL.AppendFormat(" and tblfintable.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                lcSQL.AppendFormat(" and tblfintable.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                lcSQL.AppendFormat(" and TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber   ");
                lcSQL.AppendFormat(" and TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid  ");
                // Only DP accounts whose trimmed code is exactly 16 characters qualify. A
                // 15-character code is excluded here and does not reach the second select either,
                // since that one needs a non-'Y' flag.
                lcSQL.AppendFormat(" and ((TBLCDSLGENERALACCT.cdpaccount = 'Y' and length(trim(TBLCDSLGENERALACCT.caccountcode)) = 16 )  )");
                lcSQL.AppendFormat(" and TBLCDSLGENERALACCT.cbranchcode = tblcdslbrmast.cbranchcode    ");
                lcSQL.AppendFormat(" and TBLCDSLGENERALACCT.nfirmnumber = tblcdslbrmast.nfirmnumber    ");
                // The (+) marks TBLCDSLCUSTSTHOLDER as the optional side of an outer join, so both
                // key columns need it. No column is selected from it, and the distinct collapses
                // any rows it repeats.
                lcSQL.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                lcSQL.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");
                lcSQL.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber   ");
                lcSQL.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid   ");
                lcSQL.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber   ");
                lcSQL.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid   ");
                // Status, sub-status and product are inner joins, so a client whose codes have no
                // match in these lookup tables drops out of the result.
                lcSQL.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode  ");
                lcSQL.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode  ");
                lcSQL.AppendFormat(" and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode  ");
                lcSQL.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno  ");
                // The opening parenthesis of the IN subquery is closed only by the next append, so
                // the two appends must stay together. The allowed branches are those assigned to
                // the operator for the year, plus sub-branches where Callowdplogin is 'Y'.
                if (vIsBranchLogin == "Y")
                {
                    lcSQL.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", SqlText(vFinancialyear), vFirmnumber, SqlText(vLogInName));
                    lcSQL.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, SqlText(vLogInName));
                }
                // The '%x%' pattern matches the text anywhere in the BO id. For example, "123"
                // matches any id containing those three digits.
                if (!string.IsNullOrWhiteSpace(vBoid))
                {
                    lcSQL.AppendFormat(" and TBLCDSLCLMAST.cclientboid like '%{0}%' ", SqlText(vBoid));
                }
                // These conditions are all joined by "and", so their place after the optional
                // filters does not change the result.
                lcSQL.AppendFormat(" and  TBLCDSLCUSTSUBSTATUS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno  ");
                // Outer join keeps clients whose status has no row in TBLCDSLDPSTATUS.
                lcSQL.AppendFormat(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                // string.Format builds the text first and AppendFormat then parses it again, which
                // works because an int has no braces. This fragment has no leading space and
                // relies on the previous one ending with a space.
                lcSQL.AppendFormat(string.Format("and TBLCDSLGENERALACCT.nfirmnumber = {0} ", vFirmnumber));

                // UNION ALL keeps rows from both selects even when they repeat; each distinct
                // removes duplicates only within its own select.
                lcSQL.AppendFormat(" union all select distinct TBLCDSLGENERALACCT.nFirmnumber,");
                lcSQL.AppendFormat(" TBLCDSLGENERALACCT.caccountcode as cClientBoId,  ");
                lcSQL.AppendFormat(" TBLCDSLGENERALACCT.caccountname as cClientName,  ");
                lcSQL.AppendFormat(" TBLCDSLGENERALACCT.cBranchCode,  ");
                lcSQL.AppendFormat(" ' '  as cFamilyCode,  ");
                lcSQL.AppendFormat(" ' '  as cgroupcode,  ");
                lcSQL.AppendFormat(" ' ' as  cClientPOA , ");
                lcSQL.AppendFormat(" ' ' as cNoHolding, ");
                lcSQL.AppendFormat(" ' ' as cClientAddress1,  ");
                lcSQL.AppendFormat(" ' ' as cClientAddress2, ");
                lcSQL.AppendFormat(" ' ' as cClientAddress3, ");
                lcSQL.AppendFormat(" ' ' as cClientCity,  ");
                lcSQL.AppendFormat(" ' ' as cClientState,  ");
                lcSQL.AppendFormat(" ' ' as cClientCountry,  ");
                lcSQL.AppendFormat(" ' ' as cClientPincode,  ");
                lcSQL.AppendFormat(" ' ' as cclienttelephoneno,  ");
                lcSQL.AppendFormat(" ' ' as cClientFaxno,  ");
                lcSQL.AppendFormat(" ' ' as cITPanNumber, ");
                lcSQL.AppendFormat(" ' ' as cEmailAddress,  ");
                lcSQL.AppendFormat(" ' ' as cPClientAddress1,  ");
                lcSQL.AppendFormat(" ' ' as cPClientAddress2, ");
                lcSQL.AppendFormat(" ' ' as cPClientAddress3,  ");
                lcSQL.AppendFormat(" ' ' as cPClientcity, ");
                lcSQL.AppendFormat(" ' ' as cPClientstate,  ");
                lcSQL.AppendFormat(" ' ' as cPClientCountry, ");
                lcSQL.AppendFormat(" ' ' as cPClientPincode,  ");
                lcSQL.AppendFormat(" ' ' as cPTelindicator, ");
                lcSQL.AppendFormat(" ' ' as cpclienttelephoneno, ");
                lcSQL.AppendFormat(" ' ' as cPClientFaxno, ");
                lcSQL.AppendFormat(" ' ' as cPEmailAddress, ");
                // Numeric placeholders are 0 rather than ' ' to match the numeric columns of the
                // first select.
                lcSQL.AppendFormat(" 0 as nCustomerCategorycode, ");
                lcSQL.AppendFormat(" 0 as nCustomerStatuscode, ");
                lcSQL.AppendFormat(" 0 as nBoSubStatus, ");
                lcSQL.AppendFormat(" ' ' as cCustomereducationcode, ");
                lcSQL.AppendFormat(" ' ' as cEasiFacility, ");
                lcSQL.AppendFormat(" ' ' as cEasiestFacility, ");
                lcSQL.AppendFormat(" ' ' as cOmittransactionstatement, ");
                lcSQL.AppendFormat(" ' ' as cOmitBoHoldingStatement, ");
                lcSQL.AppendFormat(" ' ' as cOmitBill, ");
                lcSQL.AppendFormat(" ' ' as cOmitTranstmtWhileBillPrn, ");
                lcSQL.AppendFormat(" ' ' as cFreezaccount, ");
                lcSQL.AppendFormat(" ' ' as cDigitalStatus, ");
                lcSQL.AppendFormat(" TBLCDSLGENERALACCT.cdpaccount ,' ' as CLDCLIENTCODE  ");
                // Only three tables are joined here, so no client master or detail data exists for
                // these accounts, hence the constant placeholders.
                lcSQL.AppendFormat("from  TBLCDSLGENERALACCT, tblcdslbrmast,tblfintable ");
                lcSQL.AppendFormat("where   ");
                // These flags exclude 'Y', so no account matches both selects, and no code-length
                // rule applies here.
                lcSQL.AppendFormat("  ( TBLCDSLGENERALACCT.cdpaccount in ('N', 'R','D'))");
                // Branch master is outer joined, so accounts with an unknown branch are still
                // listed; no column is read from it.
                lcSQL.AppendFormat(" and TBLCDSLGENERALACCT.cbranchcode = tblcdslbrmast.cbranchcode  (+) ");
                lcSQL.AppendFormat(" and TBLCDSLGENERALACCT.nfirmnumber = tblcdslbrmast.nfirmnumber  (+) ");
                lcSQL.AppendFormat(" and tblfintable.cfinancialyear = '{0}' ", SqlText(vFinancialyear));
                lcSQL.AppendFormat(" and tblfintable.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                lcSQL.AppendFormat(" and tblfintable.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                lcSQL.AppendFormat(string.Format("and TBLCDSLGENERALACCT.nfirmnumber = {0} ", vFirmnumber));
                // Only this select is narrowed by vBoidlike, and the "*" option does not clear it.
                if (!string.IsNullOrWhiteSpace(vBoidlike))
                {
                    lcSQL.AppendFormat(" and TBLCDSLGENERALACCT.caccountcode like '%{0}%' ", SqlText(vBoidlike));
                }
                // The ORDER BY sorts the whole union, using the column aliases from the first
                // select.
                lcSQL.AppendFormat(" Order By cClientName,cClientBoId");
                // Set before the query runs; if execution throws, the catch block overwrites it.
                lcErrorMessage = "OK";

                return ExecuteDataTable(lcSQL.ToString());
            }
            catch (Exception lo)
            {
                // The message holds the stack trace, not the exception's message text.
                lcErrorMessage = "Error : " + lo.StackTrace.ToString();
                // The appended query may be partial when the failure happened while the text was
                // still being built.
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcSQL.ToString();
                // A bare throw keeps the original stack, so callers get both the exception and the
                // filled lcErrorMessage.
                throw;
            }

        }

    }
}
