/*
 * Builds and runs Oracle queries for holding reports grouped by customer product category: one
 * client's transactions in one ISIN, the list of product categories, summed holding value per
 * category, per-holding detail rows, and the cash and bank account list. Quotes are doubled at the
 * point of use through SqlText, and product-number lists are reduced to digits, commas and spaces
 * through SqlNumberList. The two holding queries share one shape: a clparameter CTE supplies the
 * rate flags, tblclosingrate prices each ISIN, and branch and client range filters narrow the
 * clients. Each method returns ExecuteDataTable's result and rethrows failures after writing
 * lcErrorMessage.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        
        /// <summary>
        /// Lists one client's transactions in one ISIN with positive quantity, dated up to and
        /// including vHolddate, oldest first.
        /// </summary>
        public DataTable GetListForBranchClientTranZoomquery(long vFirmnumber, DateTime vHolddate, string vIsin, string vClientId, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder loStr = new StringBuilder();
            try
            {
                loStr.AppendLine(" Select TBLCDSLTRNHISTORYNEW.dTransactiondate, ");
                loStr.AppendLine(" TBLCDSLTRNHISTORYNEW.nCdsltransactionno,      ");
                loStr.AppendLine(" TBLCDSLTRNHISTORYNEW.cCdsldescription,        ");
                loStr.AppendLine(" TBLCDSLTRNHISTORYNEW.cDrcr,                   ");
                loStr.AppendLine(" TBLCDSLTRNHISTORYNEW.nQuantity                ");
                loStr.AppendLine("  From TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW   ");
                loStr.AppendFormat(" Where TBLCDSLTRNHISTORYNEW.nFirmnumber = {0} ", vFirmnumber);
                loStr.AppendFormat(" And TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", SqlText(vIsin));
                loStr.AppendFormat(" And TBLCDSLTRNHISTORYNEW.cClientboid = '{0}' ", SqlText(vClientId));
                loStr.AppendLine(" And TBLCDSLTRNHISTORYNEW.nQuantity > 0 ");
                loStr.AppendFormat("   And TBLCDSLTRNHISTORYNEW.dTransactiondate <= to_date('{0}', 'dd/mm/yyyy') ", vHolddate.ToString("dd/MM/yyyy"));
                // Type -1 is always included. Other rows qualify only when cincludetransaction =
                // 'Y' and the type is -99 or positive but not 6. So type 6 is never returned, type
                // 3 with 'N' is dropped, and type -1 with 'N' is kept.
                loStr.AppendLine(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype = -1 or ");
                loStr.AppendLine("    (((TBLCDSLTRNHISTORYNEW.ntransactiontype > 0 and ");
                loStr.AppendLine("    TBLCDSLTRNHISTORYNEW.ntransactiontype != 6) or ");
                loStr.AppendLine("    TBLCDSLTRNHISTORYNEW.ntransactiontype = -99) and ");
                loStr.AppendLine("    TBLCDSLTRNHISTORYNEW.cincludetransaction = 'Y'))  ");
                loStr.AppendLine(" order by TBLCDSLTRNHISTORYNEW.dTransactiondate ");
                // lbReturnError is only read on failure; the success message is plain "OK".
                lcErrorMessage = "OK";
                DataTable loDataTable = ExecuteDataTable(loStr.ToString());
                return loDataTable;
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loStr.ToString();
                }
                throw;
            }
        }
        /// <summary>
        /// Reads every customer product category, with no filter, sorted by status text.
        /// </summary>
        public DataTable GetCatagoryTypeDetails(ref string lcErrorMessage, bool lbReturnError = false)
        {
            string loStr = string.Empty;
            try
            {


                loStr = "select tblcdslcustproduct.ccustomerproductstatus, tblcdslcustproduct.ncustomerproductno" +
                    "   from tblcdslcustproduct " +
                    "   order by tblcdslcustproduct.ccustomerproductstatus  ";

                // The success message always includes the query text, whether or not lbReturnError
                // is set.
                lcErrorMessage = "OK   " + loStr.ToString();
                DataTable loDataTable = ExecuteDataTable(loStr.ToString());

                return loDataTable;
            }
            catch (Exception ex)
            {

                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : ";
                }
                throw;
            }

        }

        /// <summary>
        /// Returns one row per customer product category with the summed value of its clients' type
        /// 1 holdings on vHoldingdate, priced at closing rates for vClosingDate. Clients are
        /// limited by the product numbers in vncustomerproductno, optional inclusive name and code
        /// ranges, and branch login when vBranchLogin is "Y". A category with no clvalue rows is
        /// absent, because the final join is an inner join.
        /// </summary>
        public DataTable GetDataForCatagorywiseHoldingSummary(int vFirmNumber, DateTime vHoldingdate, bool vShowValue, DateTime vClosingDate, string vncustomerproductno, string vFromClientName, string vToClientName, string vFromClientCode, string vToClientCode, bool vAlpha, bool vCode, int vSortorder, string vBranchLogin, string vUsername, string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder loStr = new StringBuilder();
            string lcOrderByClause = string.Empty;
            try
            {
                // lcOrderByClause collects extra AND conditions rather than an ordering. The name
                // and code ranges are independent, and both apply when both are enabled. Names are
                // trimmed before comparison; codes are not.
                if (!string.IsNullOrWhiteSpace(vFromClientName) && !string.IsNullOrWhiteSpace(vToClientName) && vAlpha)
                {
                    lcOrderByClause = string.Format(@" And (trim(Tblcdslclmast.cclientname ) >= '{0}' ", SqlText(vFromClientName));
                    lcOrderByClause = lcOrderByClause + string.Format(" And trim(Tblcdslclmast.cclientname) <= '{0}' )", SqlText(vToClientName));
                }
                if (!string.IsNullOrWhiteSpace(vFromClientCode) && !string.IsNullOrWhiteSpace(vToClientCode) && vCode)
                {
                    lcOrderByClause = lcOrderByClause + string.Format(" And (TBLCDSLCLMAST.cclientboid >= '{0}' ", SqlText(vFromClientCode));
                    lcOrderByClause = lcOrderByClause + string.Format(" And TBLCDSLCLMAST.cclientboid <= '{0}' )", SqlText(vToClientCode));
                }
                //query for getting last closing-rate date.
                loStr.AppendLine(" with clparameter as ");
                // clparameter takes the parameter rows of the lowest nfirmnumber in
                // tblcdslparameter; vFirmNumber plays no part here. Both rate flags default to 'Y'
                // when null.
                loStr.AppendLine(" (select tblcdslparameter.nfirmnumber, nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue, ");
                loStr.AppendLine("         nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate, ");
                loStr.AppendLine("         trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate ");
                loStr.AppendLine("    from tblcdslparameter ");
                loStr.AppendLine("   where tblcdslparameter.nfirmnumber in (select min(nfirmnumber) ");
                loStr.AppendLine("                                        from tblcdslparameter)), ");

                // tblclosingrate holds one row per firm and ISIN held as type 1 on vHoldingdate.
                // DISTINCT collapses the repeats that come from many clients holding the same
                // ISIN.
                loStr.AppendLine(" tblclosingrate as ");
                loStr.AppendLine("  (select distinct tblcdslboholdingnew.nfirmnumber, tblcdslboholdingnew.cisincode, tblcdslisin.cisinshortname, " );
                // The rate comes from dpcdsl.newclosingrate for the ISIN, vClosingDate and the two
                // clparameter flags, read through getrate() on the result.
                loStr.AppendFormat("                   dpcdsl.newclosingrate(tblcdslboholdingnew.cisincode, to_date('{0}', 'dd/MM/yyyy') , clparameter.cgetfacevalue, clparameter.cgetlastclrate)   " , vClosingDate.ToString("dd/MM/yyyy"));
                loStr.AppendLine("                   .getrate() as nclosingrate ");
                loStr.AppendLine("     from tblcdslboholdingnew, clparameter, tblcdslisin ");
                loStr.AppendFormat("    where tblcdslboholdingnew.nfirmnumber = {0} " , vFirmNumber);
                loStr.AppendFormat("      and tblcdslboholdingnew.dholdingdate = to_date('{0}', 'dd/MM/yyyy')    " , vHoldingdate.ToString("dd/MM/yyyy"));
                loStr.AppendLine("      and tblcdslboholdingnew.nholdingtype in (1) ");
                loStr.AppendLine("      and tblcdslboholdingnew.cisincode = tblcdslisin.cisincode), ");

                // clvalue prices each client's type 1 holding as quantity times closing rate, e.g.
                // 100 units at 12.5 give 1250. The (+) joins keep holdings with no rate row, with
                // a null value, and SUM later skips those nulls.
                loStr.AppendLine(" clvalue as ");
                loStr.AppendLine("  (select tblcdslboholdingnew.nfirmnumber, tblcdslboholdingnew.cclientboid, ");
                loStr.AppendLine("          tblcdslboholdingnew.nholdingqty * tblclosingrate.nclosingrate as holdingvalue, ");
                loStr.AppendLine("          tblcdslcldetails.ncustomerproductno ");
                loStr.AppendLine("     from tblcdslboholdingnew, tblclosingrate, tblcdslclmast,tblcdslholdingtype,tblcdslcldetails ");
                loStr.AppendFormat("    where tblcdslboholdingnew.nfirmnumber = {0} ", vFirmNumber);
                loStr.AppendLine("      and tblcdslboholdingnew.nfirmnumber = tblclosingrate.nfirmnumber(+) ");
                loStr.AppendLine("      and tblcdslboholdingnew.cisincode = tblclosingrate.cisincode(+) ");
                loStr.AppendLine("      and tblcdslboholdingnew.nholdingtype = tblcdslholdingtype.nholdingtype ");
                loStr.AppendLine("      and tblcdslboholdingnew.nfirmnumber = tblcdslclmast.nfirmnumber ");
                loStr.AppendLine("      and tblcdslboholdingnew.cclientboid = tblcdslclmast.cclientboid ");
                loStr.AppendLine("      and tblcdslboholdingnew.nholdingtype in (1) ");
                loStr.AppendFormat("    and tblcdslboholdingnew.dholdingdate = to_date('{0}', 'dd/MM/yyyy')    ", vHoldingdate.ToString("dd/MM/yyyy"));
                loStr.AppendLine("      and tblcdslboholdingnew.nfirmnumber = tblcdslcldetails.nfirmnumber ");
                loStr.AppendLine("      and tblcdslboholdingnew.cclientboid = tblcdslcldetails.cclientboid ");
                // Product numbers pass through SqlNumberList, so "3,5" stays "3,5" while other
                // characters are dropped before the list is placed in IN.
                loStr.AppendFormat("  and tblcdslcldetails.ncustomerproductno in ({0}) ", SqlNumberList(vncustomerproductno));
                // The branch flag here is the string "Y", not a bool.
                if (vBranchLogin == "Y")
                {
                    loStr.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' " , SqlText(vFinancialyear), vFirmNumber, SqlText(vUsername));
                    loStr.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) " , vFirmNumber, SqlText(vUsername));
                }

                // The range conditions go inside clvalue, before the closing parenthesis appended
                // next.
                if (!string.IsNullOrWhiteSpace(lcOrderByClause))
                {
                    loStr.AppendLine(lcOrderByClause);
                }
                loStr.AppendLine("  ) ");

                // Final select: sums clvalue's holding values per product number and joins the
                // status text, ordered by that text.
                loStr.AppendLine(" select tblcdslcustproduct.ccustomerproductstatus, holdvalue.holdingvalue, " );
                loStr.AppendLine("        tblcdslcustproduct.ncustomerproductno ");
                loStr.AppendLine("   from tblcdslcustproduct, ");
                loStr.AppendLine("        (select clvalue.ncustomerproductno, sum(clvalue.holdingvalue) as holdingvalue ");
                loStr.AppendLine("            from clvalue ");
                loStr.AppendLine("           group by clvalue.ncustomerproductno) holdvalue ");
                loStr.AppendLine("  where tblcdslcustproduct.ncustomerproductno = holdvalue.ncustomerproductno ");
                loStr.AppendLine("  order by tblcdslcustproduct.ccustomerproductstatus ");

                // The query text is included in the success message regardless of lbReturnError.
                lcErrorMessage = "OK   " + loStr.ToString();
                DataTable loDataTable = ExecuteDataTable(loStr.ToString());
                return loDataTable; 

            }
            catch (Exception ex)
            {

                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : ";
                }
                throw;
            }

        }

        /// <summary>
        /// Returns one row per type 1 holding on vHoldingdate for active clients (cclientstatus
        /// 'A') in the chosen products. Each row has quantity, holding type text and client name,
        /// plus, when vShowValue is true, the ISIN short name, closing rate and quantity times
        /// rate. Client filters work as in the summary method. The query has no ORDER BY, so the
        /// database decides row order.
        /// </summary>
        public DataTable GetDataForCatagorywiseHolding(int vFirmNumber, DateTime vHoldingdate, bool vShowValue, DateTime vClosingDate, string vncustomerproductno, string vFromClientName, string vToClientName, string vFromClientCode, string vToClientCode, bool vAlpha, bool vCode, int vSortorder, string vBranchLogin, string vUsername, string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder loStr = new StringBuilder();
            string lcOrderByClause = string.Empty;
            try
            {
                if (!string.IsNullOrWhiteSpace(vFromClientName) && !string.IsNullOrWhiteSpace(vToClientName) && vAlpha)
                {
                    lcOrderByClause = string.Format(@" And (trim(Tblcdslclmast.cclientname ) >= '{0}' ", SqlText(vFromClientName));
                    lcOrderByClause = lcOrderByClause + string.Format(" And trim(Tblcdslclmast.cclientname) <= '{0}' )", SqlText(vToClientName));
                }
                if (!string.IsNullOrWhiteSpace(vFromClientCode) && !string.IsNullOrWhiteSpace(vToClientCode) && vCode)
                {
                    lcOrderByClause = lcOrderByClause + string.Format(" And (TBLCDSLCLMAST.cclientboid >= '{0}' ", SqlText(vFromClientCode));
                    lcOrderByClause = lcOrderByClause + string.Format(" And TBLCDSLCLMAST.cclientboid <= '{0}' )", SqlText(vToClientCode));
                }
                //query for getting last closing-rate date.
                loStr.AppendLine(" with clparameter as ");
                loStr.AppendLine(" (select tblcdslparameter.nfirmnumber, nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue, ");
                loStr.AppendLine("         nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate, ");
                loStr.AppendLine("         trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate ");
                loStr.AppendLine("    from tblcdslparameter ");
                loStr.AppendLine("   where tblcdslparameter.nfirmnumber in (select min(nfirmnumber) ");
                loStr.AppendLine("                                        from tblcdslparameter)), ");
     
                // tblclosingrate must be defined in both branches because the main query joins it
                // either way.
                if (vShowValue)
                {
                    loStr.AppendLine(" tblclosingrate as ");
                    loStr.AppendLine("  (select distinct tblcdslboholdingnew.nfirmnumber, tblcdslboholdingnew.cisincode, tblcdslisin.cisinshortname, ");
                    loStr.AppendFormat("                   dpcdsl.newclosingrate(tblcdslboholdingnew.cisincode, to_date('{0}', 'dd/MM/yyyy') , clparameter.cgetfacevalue, clparameter.cgetlastclrate)   ", vClosingDate.ToString("dd/MM/yyyy"));
                    loStr.AppendLine("                   .getrate() as nclosingrate ");
                    loStr.AppendLine("     from tblcdslboholdingnew, clparameter, tblcdslisin ");
                    loStr.AppendFormat("    where tblcdslboholdingnew.nfirmnumber = {0} ", vFirmNumber);
                    loStr.AppendFormat("      and tblcdslboholdingnew.dholdingdate = to_date('{0}', 'dd/MM/yyyy')    ", vHoldingdate.ToString("dd/MM/yyyy"));
                    loStr.AppendLine("      and tblcdslboholdingnew.nholdingtype in (1) ");
                    loStr.AppendLine("      and tblcdslboholdingnew.cisincode = tblcdslisin.cisincode), ");
                }
                else
                {
                    // Without values, tblclosingrate is a single row from dual with ISIN ' ' and
                    // rate 0. A holding whose ISIN is not ' ' finds no match in the outer join, so
                    // its rate, value and short name come back null.
                    loStr.AppendLine(" tblclosingrate as ");
                    loStr.AppendFormat("  (select {0} as  nfirmnumber, ' ' as  cisincode, ' ' as cisinshortname, ", vFirmNumber);
                    // The trailing comma is required because cldetails follows as another CTE.
                    loStr.AppendFormat("           0 as nclosingrate    from dual ),");
                }

                // cldetails lists active clients that have a cldetails row in one of the chosen
                // product numbers. A client in two chosen products yields two rows here, so each
                // of its holdings appears twice.
                loStr.AppendLine(" cldetails as ");
                loStr.AppendLine(" (select tblcdslclmast.nfirmnumber, tblcdslclmast.cclientboid, tblcdslclmast.cclientname ");
                loStr.AppendLine(" from tblcdslclmast, tblcdslcldetails ");
                loStr.AppendFormat(" where tblcdslclmast.nfirmnumber = {0} ", vFirmNumber);
                loStr.AppendLine(" and tblcdslclmast.cclientstatus ='A' ");
                loStr.AppendLine(" and tblcdslclmast.nfirmnumber = tblcdslcldetails.nfirmnumber ");
                loStr.AppendLine(" and tblcdslclmast.cclientboid = tblcdslcldetails.cclientboid ");
                loStr.AppendFormat("  and tblcdslcldetails.ncustomerproductno in ({0}) ", SqlNumberList(vncustomerproductno));
                loStr.AppendLine("   )");

                loStr.AppendLine(" select tblcdslboholdingnew.nfirmnumber, tblcdslboholdingnew.cclientboid, ");
                loStr.AppendLine("                      tblcdslboholdingnew.nholdingqty * tblclosingrate.nclosingrate as holdingvalue, tblclosingrate.nclosingrate, ");
                loStr.AppendLine("                      tblcdslboholdingnew.nholdingqty, tblcdslholdingtype.choldingtypedescription, ");
                loStr.AppendLine("                      tblcdslboholdingnew.cisincode, tblclosingrate.cisinshortname, cldetails.cclientname ");
                // TBLCDSLCLMAST is joined directly as well as through cldetails, so the branch and
                // range conditions below can refer to it by name.
                loStr.AppendLine("     from tblcdslboholdingnew, tblclosingrate, cldetails, tblcdslholdingtype ,TBLCDSLCLMAST ");
                loStr.AppendFormat("    where tblcdslboholdingnew.nfirmnumber = {0} ", vFirmNumber);
                loStr.AppendLine("      and tblcdslboholdingnew.nfirmnumber = tblclosingrate.nfirmnumber(+) ");
                loStr.AppendLine("      and tblcdslboholdingnew.cisincode = tblclosingrate.cisincode(+) ");
                loStr.AppendLine("      and tblcdslboholdingnew.nholdingtype = tblcdslholdingtype.nholdingtype ");
                loStr.AppendLine("      and tblcdslboholdingnew.nfirmnumber = cldetails.nfirmnumber ");
                loStr.AppendLine("      and tblcdslboholdingnew.cclientboid = cldetails.cclientboid ");
                loStr.AppendLine("      and tblcdslboholdingnew.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loStr.AppendLine("      and tblcdslboholdingnew.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loStr.AppendLine("      and tblcdslboholdingnew.nholdingtype in (1) ");
                loStr.AppendFormat("      and tblcdslboholdingnew.dholdingdate = to_date('{0}', 'dd/MM/yyyy')    ", vHoldingdate.ToString("dd/MM/yyyy"));
                // Branch and range filters are appended last; nothing follows them.
                if (vBranchLogin == "Y")
                {
                    loStr.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' ", SqlText(vFinancialyear), vFirmNumber, SqlText(vUsername));
                    loStr.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmNumber, SqlText(vUsername));
                }

                if (!string.IsNullOrWhiteSpace(lcOrderByClause))
                {
                    loStr.AppendLine(lcOrderByClause);
                }

                lcErrorMessage = "OK   " + loStr.ToString();
                DataTable loDataTable = ExecuteDataTable(loStr.ToString());
                return loDataTable;

            }
            catch (Exception ex)
            {

                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : ";
                }
                throw;
            }

        }

        /// <summary>
        /// Getting list of bank and cash accounts
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="lcErrorMessage"></param>
        /// <param name="lbReturnError"></param>
        /// <returns>DataTable</returns>
        public DataTable GetListForCBCODE(long vFirmnumber, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder loStr = new StringBuilder();
            try
            {
                
                loStr.AppendFormat("  select TBLCDSLGENERALACCT.caccountcode ,TBLCDSLGENERALACCT.caccountname  from TBLCDSLGENERALACCT  ");
                loStr.AppendFormat(" where nfirmnumber= {0} ", vFirmnumber);
                // The OR is parenthesised so it stays inside the firm filter. Without the
                // parentheses, CASHACCTS rows of every firm would match.
                loStr.AppendFormat(" and (cgroupcode='BANKACCTS' OR cgroupcode='CASHACCTS') ");
                loStr.AppendFormat(" order by caccountcode  ");
                
                lcErrorMessage = "OK";
                DataTable loDataTable = ExecuteDataTable(loStr.ToString());
                return loDataTable;
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loStr.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value stays one SQL literal, e.g. a'b becomes a''b. Null
        /// comes back as null, which string.Format renders as empty text.
        /// </summary>
        private static string SqlText(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only digits, commas and spaces, so "1, 2;3" becomes "1, 23". Null returns null,
        /// and input with none of those characters returns an empty string.
        /// </summary>
        private static string SqlNumberList(string vValue)
        {
            if (vValue == null)
            {
                return null;
            }
            return new string(vValue.Where(c => char.IsDigit(c) || c == ',' || c == ' ').ToArray());
        }
    }
}
