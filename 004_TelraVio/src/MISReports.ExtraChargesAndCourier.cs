/*
 * Builds Oracle SQL text for four report queries of the partial MISReports class and runs each
 * through the inherited ExecuteDataTable, returning the resulting DataTable. Each query is limited
 * to one firm number and a date window, and optional filters are appended only when their
 * arguments are not null or blank; three of the methods first gather these filters in a separate
 * clause string. Text arguments go into the SQL as quoted literals with every single quote
 * doubled, and dates go in as day/month/year strings read back by to_date. All four share one
 * error path that fills lcErrorMessage and then rethrows.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {

        #region Extrachg MIS
        /// <summary>
        /// Returns one row per bill summary group for the firm and date window, with summed charge
        /// and tax columns, a net amount and the client's holding value. Three common table
        /// expressions feed each other in order: clrateparameters supplies the firm's rate
        /// settings, billsummary aggregates the bills, and clientholding values holdings using
        /// both. The final select outer-joins billsummary to clientholding.
        /// </summary>
        public DataTable GetDataForExtrachg(long vFirmnumber
           , DateTime vFromdate
           , DateTime vTodate
           , String vBranchcode
           , String vFamilyFrom
           , String vClientFrom
           , Boolean vIsBillno
           , bool vIsBranchlogin
           , string vFinancialyear
           , string vUsername
           , ref string lcErrorMessage
           , bool lbReturnError = false
       )
        {
            StringBuilder sbsql = new StringBuilder();
            // Holds the optional filters, each starting with " And ". They are inserted into the
            // billsummary expression after its fixed conditions.
            string whereclasue = string.Empty;
            try
            {
                #region Where Clause

                // The branch and family codes are trimmed on the table side only, so a value
                // passed with padding will not match. Doubling each quote keeps a value such as
                // O'Neil inside one SQL string literal.
                if (!string.IsNullOrWhiteSpace(vBranchcode))
                {
                    whereclasue += string.Format(" And trim(TBLCDSLCLMAST.cbranchcode) = '{0}' ", vBranchcode.Replace("'", "''"));
                }

                if (!string.IsNullOrWhiteSpace(vFamilyFrom))
                {
                    whereclasue += string.Format(" And trim(TBLCDSLCLMAST.cfamilycode) = '{0}' ", vFamilyFrom.Replace("'", "''"));
                }

                if (!string.IsNullOrWhiteSpace(vClientFrom))
                {
                    whereclasue += string.Format(" And  TBLCDSLCLMAST.cclientboid  = '{0}' ", vClientFrom.Replace("'", "''"));
                }

                // For a branch login, the client's branch must be one the operator holds for the
                // financial year in tblCdslInetuser, or a sub-branch of that operator flagged
                // Callowdplogin = 'Y'. A null year or user name becomes an empty literal instead
                // of throwing.
                if (vIsBranchlogin)
                {
                    whereclasue += string.Format(" and TBLCDSLCLMAST.cbranchcode in "
                          + " (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1}"
                          + " and tblCdslInetuser.cOperator='{2}'    ", (vFinancialyear ?? string.Empty).Replace("'", "''"), vFirmnumber, (vUsername ?? string.Empty).Replace("'", "''"));
                    // This continues the subquery opened in the previous statement and supplies
                    // its closing parenthesis, so the two appends must stay together and in this
                    // order.
                    whereclasue += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0} " +
                        " and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) "
                            , vFirmnumber, (vUsername ?? string.Empty).Replace("'", "''"));
                }
                #endregion

                // clrateparameters reads the firm's face value and last closing rate settings,
                // which clientholding later passes to the closing rate function.
                sbsql.AppendLine(" with clrateparameters as ");
                sbsql.AppendLine("(select TBLCDSLPARAMETER.nfirmnumber, TBLCDSLPARAMETER.cgetfacevalue, TBLCDSLPARAMETER.cgetlastclrate ");
                sbsql.AppendLine("   from TBLCDSLPARAMETER ");
                sbsql.AppendLine(string.Format("  where TBLCDSLPARAMETER.nfirmnumber = {0} ), ", vFirmnumber));
                // billsummary aggregates TBLCDSLBILLSUMMARY per client and billing period. Its
                // joins to client master, flag details and client details are inner joins, so
                // bills without those rows are dropped.
                sbsql.AppendLine(" billsummary as ( ");
                sbsql.AppendLine(" Select TBLCDSLBILLSUMMARY.cClientboid, ");
                sbsql.AppendLine("  TBLCDSLCLMAST.cClientname, ");
                sbsql.AppendLine("  TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode, TBLCDSLCUSTSTATUS.ccustomerstatus as ccuststatus,TBLCDSLCUSTSUBSTATUS.ccustomerstatus as ccustsubstastus,");
                // With vIsBillno the bill number is both selected and grouped on, giving one row
                // per bill. Without it, an empty literal is selected and bills with the same
                // client, bill date and period merge. For example, two bills of 118 with the same
                // dates become one row with nBillamount 236.
                if (vIsBillno)
                {
                    sbsql.AppendLine("  to_number(TBLCDSLBILLSUMMARY.cBillnumber) as nbillnumber, ");
                }
                else
                {
                    sbsql.AppendLine("  '' as nbillnumber, ");
                }
                // nvl turns null amounts into 0 before summing, so a missing charge adds nothing
                // instead of making the whole sum null.
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.nBillamount, 0)) as nBillamount, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.nServiceTax, 0)) as nServiceTax, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.nServicetaxii, 0)) as nServicetaxii, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.nServiceTaxiii, 0)) as nServiceTaxiii, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.nServiceTaxiv, 0)) as nServiceTaxiv, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.nServiceTaxv, 0)) as nServiceTaxv, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.Ncgststax, 0)) as Ncgststax, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.Nsgststax, 0)) as Nsgststax, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.Nigststax, 0)) as Nigststax, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.Nugststax, 0)) as Nugststax, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.namcchg, 0)) as namcchg, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.NDOCCHG, 0)) as NDOCCHG, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.NCOURIERCHG, 0)) as NCOURIERCHG, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.NCDSLCHG, 0)) as NCDSLCHG, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.npoachg, 0)) as npoachg, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.Nservicetaxkerala, 0)) as Nservicetaxkerala, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.Nstampduty, 0)) as Nstampduty, ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.ndiffchg, 0)) as ndiffchg, ");
                // nTotbillamt is the bill amount minus every tax column, the diff charge and stamp
                // duty. For example, a bill of 118 with CGST 9 and SGST 9 and nothing else gives
                // 118 - 9 - 9 = 100.
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.nBillamount, 0)) - ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.nServiceTax, 0)) - ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.nServicetaxii, 0)) - ");
                sbsql.AppendLine("  sum(nvl(TBLCDSLBILLSUMMARY.nServiceTaxiii, 0)) -sum(nvl(TBLCDSLBILLSUMMARY.nServiceTaxiv, 0))-sum(nvl(TBLCDSLBILLSUMMARY.nServiceTaxv, 0)) -sum(nvl(TBLCDSLBILLSUMMARY.Ncgststax, 0))-sum(nvl(TBLCDSLBILLSUMMARY.Nsgststax, 0))-sum(nvl(TBLCDSLBILLSUMMARY.Nigststax, 0))-sum(nvl(TBLCDSLBILLSUMMARY.Nugststax, 0))-sum(nvl(TBLCDSLBILLSUMMARY.Nservicetaxkerala, 0))- sum(nvl(TBLCDSLBILLSUMMARY.Ndiffchg,0))  - sum(nvl(TBLCDSLBILLSUMMARY.Nstampduty,0)) as nTotbillamt, ");
                sbsql.AppendLine(" TBLCDSLCLFLAGDETAILS.cbsdaaccount,TBLCDSLCLMAST.Cldclientcode, ");
                sbsql.AppendLine(" tempcustfee.cfeesmaincode, ");
                sbsql.AppendLine(" TBLCDSLBILLSUMMARY.dstarttransactiondate as dstarttransactiondate, ");
                sbsql.AppendLine(" TBLCDSLBILLSUMMARY.dendtransactiondate as dendtransactiondate, ");
                sbsql.AppendLine(" TBLCDSLBILLSUMMARY.dbilldate as dbilldate,TBLCDSLCLDETAILS.cclientgstno,TBLCDSLOBLIGETORYBILL.cclientstate,TBLCDSLOBLIGETORYBILL.cclientservicestate, TBLCDSLBILLSUMMARY.nfirmnumber ");
                // tempcustfee keeps one fee code per client: the largest cfeesmaincode among the
                // firm's fee rows with the fixed dtodate shown. Because it is grouped by firm and
                // client, the outer join adds at most one row per bill.
                sbsql.AppendLine(string.Format("  from TBLCDSLBILLSUMMARY, TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLFLAGDETAILS,TBLCDSLCUSTPRODUCT,TBLCDSLCUSTSTATUS,TBLCDSLCUSTSUBSTATUS,(select  TBLCDSLCUSTFEE.nfirmnumber,TBLCDSLCUSTFEE.cclientboid,max(TBLCDSLCUSTFEE.cfeesmaincode) as cfeesmaincode  from TBLCDSLCUSTFEE where nfirmnumber= {0}  and dtodate='31dec2999' group by TBLCDSLCUSTFEE.nfirmnumber,TBLCDSLCUSTFEE.cclientboid ) tempcustfee, ", vFirmnumber));
                // This inline view reduces the obligation bill rows to one row per firm, client
                // and numeric bill number, taking the minimum state values. As a result, the later
                // outer join cannot multiply bill summary rows.
                sbsql.AppendLine(" (select min(TBLCDSLOBLIGETORYBILL.cclientstate) as cclientstate, ");
                sbsql.AppendLine("min(TBLCDSLOBLIGETORYBILL.cclientservicestate) as cclientservicestate,nfirmnumber, ");
                sbsql.AppendLine("cclientboid,nbillnumber from TBLCDSLOBLIGETORYBILL ");
                sbsql.AppendLine(string.Format("where nfirmnumber={0} ", vFirmnumber));
                // The EXISTS test repeats the bill window, so the view only carries bills that
                // also fall within the report dates. The text bill number is converted with
                // to_number to match the numeric nbillnumber.
                sbsql.AppendLine(" And exists (select 'x' from TBLCDSLBILLSUMMARY where  ");
                sbsql.AppendLine("    TBLCDSLBILLSUMMARY.nFirmnumber = TBLCDSLOBLIGETORYBILL.nFirmnumber  ");
                sbsql.AppendLine("    And TBLCDSLBILLSUMMARY.cClientboid = TBLCDSLOBLIGETORYBILL.cClientboid  ");
                sbsql.AppendLine("    And to_number(TBLCDSLBILLSUMMARY.cbillnumber) = TBLCDSLOBLIGETORYBILL.nbillnumber  ");
                sbsql.AppendLine(string.Format(" And  TBLCDSLBILLSUMMARY.dStarttransactiondate >= to_date('{0}','dd/mm/yyyy')"
                    , vFromdate.ToString("dd/MM/yyyy")));
                sbsql.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.dEndtransactiondate <= to_date('{0}','dd/mm/yyyy')"
                    , vTodate.ToString("dd/MM/yyyy")));
                sbsql.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.nFirmnumber = {0} ) ", vFirmnumber));
                sbsql.AppendLine(" group by   TBLCDSLOBLIGETORYBILL.nfirmnumber,TBLCDSLOBLIGETORYBILL.cclientboid,TBLCDSLOBLIGETORYBILL.nbillnumber ) TBLCDSLOBLIGETORYBILL ");
                // Joins marked (+) are Oracle outer joins. A bill still appears when it has no fee
                // code, no obligation bill, or no customer status or substatus, and those columns
                // are then null.
                sbsql.AppendLine(" Where TBLCDSLBILLSUMMARY.nFirmnumber = TBLCDSLCLMAST.nFirmnumber ");
                sbsql.AppendLine("   And TBLCDSLBILLSUMMARY.cClientboid = TBLCDSLCLMAST.cClientboid ");
                sbsql.AppendLine("   and TBLCDSLCLMAST.nFirmnumber = TBLCDSLCLFLAGDETAILS.nFirmnumber ");
                sbsql.AppendLine("   And TBLCDSLCLMAST.cClientboid = TBLCDSLCLFLAGDETAILS.cClientboid ");
                sbsql.AppendLine("   and TBLCDSLCLMAST.nFirmnumber = TBLCDSLCLDETAILS.nFirmnumber ");
                sbsql.AppendLine("   And TBLCDSLCLMAST.cClientboid = TBLCDSLCLDETAILS.cClientboid ");
                sbsql.AppendLine("   and TBLCDSLBILLSUMMARY.nFirmnumber = tempcustfee.nFirmnumber(+) ");
                sbsql.AppendLine("   And TBLCDSLBILLSUMMARY.cClientboid = tempcustfee.cClientboid(+) ");
                sbsql.AppendLine("   And TBLCDSLBILLSUMMARY.nFirmnumber = TBLCDSLOBLIGETORYBILL.nFirmnumber(+)  ");
                sbsql.AppendLine("   And TBLCDSLBILLSUMMARY.cClientboid = TBLCDSLOBLIGETORYBILL.cClientboid(+)  ");
                sbsql.AppendLine("   And to_number(TBLCDSLBILLSUMMARY.cbillnumber) = TBLCDSLOBLIGETORYBILL.nbillnumber(+)  ");
                sbsql.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                sbsql.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode(+) ");
                sbsql.AppendFormat(" and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode(+) ");
                sbsql.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerproductno=TBLCDSLCUSTSUBSTATUS.ncustomerproductno(+) ");
                sbsql.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno(+) ");
                // A bill counts only if its whole period lies in the window: it must start on or
                // after the from date and end on or before the to date. Only day, month and year
                // reach to_date.
                sbsql.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.dStarttransactiondate >= to_date('{0}','dd/mm/yyyy')"
                    , vFromdate.ToString("dd/MM/yyyy")));
                sbsql.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.dEndtransactiondate <= to_date('{0}','dd/mm/yyyy')"
                    , vTodate.ToString("dd/MM/yyyy")));
                sbsql.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.nFirmnumber = {0} ", vFirmnumber));
                // The optional filters follow the fixed date and firm conditions, so they must
                // keep their leading " And ".
                if (!string.IsNullOrWhiteSpace(whereclasue))
                {
                    sbsql.AppendLine(string.Format("{0}", whereclasue));

                }
                // The group by must list every non-aggregated selected column. The bill number is
                // added here under the same vIsBillno condition as in the select list.
                sbsql.AppendLine(" Group by TBLCDSLBILLSUMMARY.cClientboid, ");
                sbsql.AppendLine(" TBLCDSLCLMAST.cClientname, ");
                sbsql.AppendLine(" TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode, ");
                if (vIsBillno)
                {
                    sbsql.AppendLine(" TBLCDSLBILLSUMMARY.cBillnumber, ");
                }
                sbsql.AppendLine(" TBLCDSLBILLSUMMARY.dBilldate,TBLCDSLCLFLAGDETAILS.cbsdaaccount,TBLCDSLCLMAST.Cldclientcode,tempcustfee.cfeesmaincode,TBLCDSLBILLSUMMARY.dstarttransactiondate,TBLCDSLBILLSUMMARY.dendtransactiondate, TBLCDSLBILLSUMMARY.nfirmnumber,TBLCDSLCLDETAILS.cclientgstno,TBLCDSLCLDETAILS.cclientservicestate,TBLCDSLOBLIGETORYBILL.cclientservicestate ,TBLCDSLOBLIGETORYBILL.cclientstate ,TBLCDSLCUSTSTATUS.ccustomerstatus ,TBLCDSLCUSTSUBSTATUS.ccustomerstatus  ");
                // Groups whose tax columns plus stamp duty sum to a negative total are dropped.
                // Groups where the total is zero or more are kept.
                sbsql.AppendLine("Having sum(nvl(TBLCDSLBILLSUMMARY.nServiceTax, 0)) + sum(nvl(TBLCDSLBILLSUMMARY.nServicetaxii, 0)) + sum(nvl(TBLCDSLBILLSUMMARY.nServiceTaxiii, 0))  + sum(nvl(TBLCDSLBILLSUMMARY.nServiceTaxiv, 0))+ sum(nvl(TBLCDSLBILLSUMMARY.nServiceTaxv, 0))+sum(nvl(TBLCDSLBILLSUMMARY.Ncgststax, 0))+sum(nvl(TBLCDSLBILLSUMMARY.Nsgststax, 0))+sum(nvl(TBLCDSLBILLSUMMARY.Nigststax, 0))+sum(nvl(TBLCDSLBILLSUMMARY.Nugststax, 0))+sum(nvl(TBLCDSLBILLSUMMARY.Nservicetaxkerala, 0))  + sum(nvl(TBLCDSLBILLSUMMARY.Nstampduty,0))  >= 0 ");
                // Rows are ordered by the second column, the client name.
                sbsql.AppendLine(" Order by 2 ), ");
                // clientholding values each client's holdings as quantity times the rate returned
                // by dpcdsl.closingrate(...).getrate(). The rate uses the holding's ISIN, its date
                // as text, and the firm's two rate settings.
                sbsql.AppendLine(" clientholding as ");
                sbsql.AppendLine(" (select TBLCDSLBOHOLDINGNEW.nfirmnumber, TBLCDSLBOHOLDINGNEW.cclientboid, ");
                sbsql.AppendLine("         sum(TBLCDSLBOHOLDINGNEW.nholdingqty * dpcdsl.closingrate(TBLCDSLBOHOLDINGNEW.cisincode, to_char(TBLCDSLBOHOLDINGNEW.dholdingdate,'dd/MM/yyyy'), clrateparameters.cgetfacevalue, clrateparameters.cgetlastclrate) ");
                sbsql.AppendLine("              .getrate()) as nholdingvalue    ");
                sbsql.AppendLine("    from TBLCDSLBOHOLDINGNEW, billsummary, clrateparameters ");
                sbsql.AppendLine(string.Format(" where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber));
                // Only holdings dated on a billsummary row's period end date are taken. The result
                // is summed per firm and client, not per bill.
                sbsql.AppendLine("     and TBLCDSLBOHOLDINGNEW.dholdingdate = billsummary.dendtransactiondate ");
                sbsql.AppendLine("     and TBLCDSLBOHOLDINGNEW.nfirmnumber = billsummary.nfirmnumber ");
                sbsql.AppendLine("     and TBLCDSLBOHOLDINGNEW.cclientboid = billsummary.cclientboid ");
                sbsql.AppendLine("     and TBLCDSLBOHOLDINGNEW.nfirmnumber = clrateparameters.nfirmnumber ");
                sbsql.AppendLine("     and billsummary.nfirmnumber = clrateparameters.nfirmnumber  ");
                sbsql.AppendLine("   group by TBLCDSLBOHOLDINGNEW.nfirmnumber, TBLCDSLBOHOLDINGNEW.cclientboid) ");
                // The final select returns the billsummary columns in a fixed order, followed by
                // nholdingvalue and the two status columns.
                sbsql.AppendLine("select billsummary.cclientboid, billsummary.cclientname, billsummary.cbranchcode, ");
                sbsql.AppendLine("       billsummary.cfamilycode, billsummary.nbillnumber, billsummary.nbillamount, ");
                sbsql.AppendLine("       billsummary.nservicetax, billsummary.nservicetaxii, billsummary.nservicetaxiii, ");
                sbsql.AppendLine("       billsummary.nservicetaxiv, billsummary.nservicetaxv,billsummary.Ncgststax,billsummary.Nsgststax,billsummary.Nigststax,billsummary.Nugststax,billsummary.Nservicetaxkerala, billsummary.namcchg, billsummary.ndocchg, ");
                sbsql.AppendLine("       billsummary.ncourierchg, billsummary.ncdslchg, billsummary.npoachg,billsummary.ndiffchg,billsummary.Nstampduty,billsummary.ntotbillamt, ");
                sbsql.AppendLine("       billsummary.cbsdaaccount,billsummary.Cldclientcode, billsummary.cfeesmaincode, billsummary.dstarttransactiondate, ");
                sbsql.AppendLine("       billsummary.dendtransactiondate, billsummary.dbilldate,billsummary.cclientgstno,billsummary.cclientstate,billsummary.cclientservicestate, clientholding.nholdingvalue,billsummary.ccuststatus,billsummary.ccustsubstastus ");
                sbsql.AppendLine("  from billsummary, clientholding ");
                // This outer join keeps clients that have no matching holdings, with a null
                // nholdingvalue. Every billsummary row of a client gets that client's single
                // holding value.
                sbsql.AppendLine(" where billsummary.nfirmnumber = clientholding.nfirmnumber(+) ");
                sbsql.AppendLine("   and billsummary.cclientboid = clientholding.cclientboid(+) ");

                // OK is set before execution. If the query throws, the catch block below
                // overwrites it.
                lcErrorMessage = "OK";
                return base.ExecuteDataTable(sbsql.ToString());
            }
            catch (Exception ex)
            {
                // lcErrorMessage is a ref parameter, so the caller's variable already holds this
                // text when the exception reaches it.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    // When lbReturnError is set, the full SQL text is appended after a new line.
                    lcErrorMessage += Environment.NewLine + "Query : " + sbsql.ToString();
                }
                // The exception is rethrown after the message is set, so callers still have to
                // catch it.
                throw;
            }

        }




        #endregion








        #region Courier MIS
        /// <summary>
        /// Lists physical share records dispatched in the window, with their courier and client
        /// name. Records are matched to couriers and to clients of the same firm through inner
        /// joins, so records lacking either match are left out. The flags vAlpha, vCode and vNone
        /// decide which courier filters apply. They are independent, so several can be combined
        /// with AND.
        /// </summary>
        public DataTable GetDataForCourier(long vFirmnumber
            , DateTime vFromdate
            , DateTime vTodate
            , Boolean vAlpha
            , String vCourierFromName
            , String vCourierToName
            , Boolean vCode
            , String vCourierFromCode
            , String vCourierToCode
            , Boolean vNone
            , String vCourierUds
            , String vDrfnoFrom
            , String vDrfnoTo
            , ref string lcErrorMessage
            , bool lbReturnError = false
        )
        {
            StringBuilder sbsql = new StringBuilder();
            string whereclasue = string.Empty;
            try
            {
                #region Where Clause

                // The code range applies only when vCode is set and both ends are given. It is a
                // string comparison: from A to C keeps B01 and C but not CA, because CA sorts
                // after C.
                if (!string.IsNullOrWhiteSpace(vCourierFromCode) && !string.IsNullOrWhiteSpace(vCourierToCode) && vCode)
                {
                    whereclasue += string.Format(" And (TBLCDSLCOURIER.ccouriercode >= '{0}' ", vCourierFromCode.Replace("'", "''"));
                    whereclasue += string.Format(" And TBLCDSLCOURIER.ccouriercode <= '{0}' )", vCourierToCode.Replace("'", "''"));
                }

                // The name range is used only when vAlpha is set and both names are given. It
                // compares the trimmed courier name with the names as passed, which are not
                // trimmed.
                if (!string.IsNullOrWhiteSpace(vCourierFromName) && !string.IsNullOrWhiteSpace(vCourierToName) && vAlpha)
                {
                    whereclasue += string.Format(" And (trim(TBLCDSLCOURIER.ccouriername) >= '{0}' ", vCourierFromName.Replace("'", "''"));
                    whereclasue += string.Format(" And trim(TBLCDSLCOURIER.ccouriername) <= '{0}' )", vCourierToName.Replace("'", "''"));
                }

                // Under vNone, the courier code must appear in the list that BuildQuotedInList
                // builds from vCourierUds. That text is placed directly after "in", so it has to
                // form a complete parenthesised list.
                if (!string.IsNullOrWhiteSpace(vCourierUds) && vNone)
                {
                    whereclasue += string.Format(" And  TBLCDSLCOURIER.ccouriercode  in {0} ", BuildQuotedInList(vCourierUds));
                }

                // The DRF range needs both ends. The stored number is trimmed on both sides before
                // the string comparison, but the arguments are not.
                if (!string.IsNullOrWhiteSpace(vDrfnoFrom) && !string.IsNullOrWhiteSpace(vDrfnoTo))
                {
                    whereclasue += string.Format(" And (Rtrim(ltrim(TBLCDSLPHYSHARE.cdrfnumber)) >= '{0}' ", vDrfnoFrom.Replace("'", "''"));
                    whereclasue += string.Format(" And Rtrim(ltrim(TBLCDSLPHYSHARE.cdrfnumber)) <= '{0}' )", vDrfnoTo.Replace("'", "''"));
                }
                #endregion

                sbsql.AppendLine("  select TBLCDSLPHYSHARE.dentrydate,  ");
                sbsql.AppendLine("  TBLCDSLPHYSHARE.ddispatchdate, ");
                sbsql.AppendLine("  TBLCDSLPHYSHARE.cdrfnumber, ");
                sbsql.AppendLine("  TBLCDSLPHYSHARE.ndrnnumber, ");
                sbsql.AppendLine("  TBLCDSLCOURIER.ccouriercode, ");
                sbsql.AppendLine("  TBLCDSLPHYSHARE.CINTERNALDOCUMENTID, ");
                sbsql.AppendLine("  TBLCDSLCOURIER.ccouriername, ");
                sbsql.AppendLine("  TBLCDSLPHYSHARE.cclientboid, ");
                sbsql.AppendLine("  TBLCDSLCLMAST.cclientname ");
                sbsql.AppendLine("  from TBLCDSLPHYSHARE, TBLCDSLCOURIER, TBLCDSLCLMAST ");
                sbsql.AppendLine("  where TBLCDSLPHYSHARE.ccouriercode = TBLCDSLCOURIER.ccouriercode ");
                sbsql.AppendLine(string.Format("  and TBLCDSLPHYSHARE.nFirmnumber =  {0} ", vFirmnumber));
                sbsql.AppendLine("   and TBLCDSLPHYSHARE.cclientboid = TBLCDSLCLMAST.cclientboid ");
                sbsql.AppendLine("   and TBLCDSLPHYSHARE.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                // Only the dispatch date decides the window, from and to inclusive at day level.
                sbsql.AppendLine(string.Format(" and TBLCDSLPHYSHARE.ddispatchdate >= to_date('{0}','dd/mm/yyyy')"
                    , vFromdate.ToString("dd/MM/yyyy")));
                sbsql.AppendLine(string.Format(" and TBLCDSLPHYSHARE.ddispatchdate <= to_date('{0}','dd/mm/yyyy')"
                    , vTodate.ToString("dd/MM/yyyy")));
                // The optional filters follow the fixed conditions. An empty clause adds nothing.
                if (!string.IsNullOrWhiteSpace(whereclasue))
                {
                    sbsql.AppendLine(string.Format("{0}", whereclasue));
                }

                // The shared error handling pattern: OK on success, stack trace on failure, then a
                // rethrow.
                lcErrorMessage = "OK";
                return base.ExecuteDataTable(sbsql.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage += Environment.NewLine + "Query : " + sbsql.ToString();
                }
                throw;
            }

        }


        #endregion






        #region DRINT MIS




        /// <summary>
        /// Returns distinct firm, DRF number and courier rows for shares dispatched in the window.
        /// When vdrfno is given, the result is narrowed to that single DRF number.
        /// </summary>
        public DataTable GetListForDrf(long vFirmnumber, DateTime vFromdate, DateTime vTodate, String vdrfno, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder sbsql = new StringBuilder();
            try
            {
                sbsql.AppendLine("select distinct TBLCDSLPHYSHARE.nfirmnumber as nfirmnumber, ");
                sbsql.AppendLine("  TBLCDSLPHYSHARE.cdrfnumber as cdrfnumber,TBLCDSLCOURIER.ccouriercode as ccouriercode, ");
                sbsql.AppendLine("  TBLCDSLCOURIER.ccouriername as ccouriername ");
                sbsql.AppendLine("  from TBLCDSLCOURIER, TBLCDSLPHYSHARE");
                sbsql.AppendLine("  where TBLCDSLPHYSHARE.ccouriercode = TBLCDSLCOURIER.ccouriercode ");
                sbsql.AppendLine(string.Format("  and TBLCDSLPHYSHARE.nFirmnumber =  {0} ", vFirmnumber));
                sbsql.AppendLine(string.Format(" and TBLCDSLPHYSHARE.ddispatchdate >= to_date('{0}','dd/mm/yyyy')"
                    , vFromdate.ToString("dd/MM/yyyy")));
                sbsql.AppendLine(string.Format(" and TBLCDSLPHYSHARE.ddispatchdate <= to_date('{0}','dd/mm/yyyy')"
                    , vTodate.ToString("dd/MM/yyyy")));

                // This is an exact match on the stored cdrfnumber without trimming, unlike the
                // trimmed range comparison in the courier report.
                if (!string.IsNullOrWhiteSpace(vdrfno))
                {
                    sbsql.AppendLine(string.Format("and TBLCDSLPHYSHARE.cdrfnumber = '{0}' ", vdrfno.Replace("'", "''")));
                }

                // As in the other queries, OK is set before execution and replaced in the catch
                // block if execution fails.
                lcErrorMessage = "OK";
                return base.ExecuteDataTable(sbsql.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage += Environment.NewLine + "Query : " + sbsql.ToString();
                }
                throw;
            }

        }




        #endregion






        #region COURIER TRANSACTION MIS



        /// <summary>
        /// This overload lists courier document entries by entry date, optionally for one courier
        /// code. The document's type id is matched against client, branch and family records, and
        /// the status and document descriptions are added.
        /// </summary>
        public DataTable GetDataForCourier(long vFirmnumber
            , DateTime vFromdate
            , DateTime vTodate
            , String vCourierCode
            , ref string lcErrorMessage
            , bool lbReturnError = false
        )
        {
            StringBuilder sbsql = new StringBuilder();
            string whereclasue = string.Empty;
            try
            {
                #region Where Clause

                // Because the filter tests TBLCDSLCOURIER.ccouriercode, not the document's own
                // code, documents whose courier has no master row are dropped when a code is
                // given.
                if (!string.IsNullOrWhiteSpace(vCourierCode))
                {
                    whereclasue += string.Format(" And  TBLCDSLCOURIER.ccouriercode = '{0}' ", vCourierCode.Replace("'", "''"));
                }

                #endregion
                // AppendFormat adds no line breaks, so each fragment starts with a space to keep
                // tokens apart. None of these fragments contains braces, which would otherwise be
                // read as format placeholders.
                sbsql.AppendFormat("select TBLCDSLCOURIERDOC.NFIRMNUMBER,TBLCDSLCOURIERDOC.NLOTNO,TBLCDSLCOURIERDOC.NSUBTRANSACTION, ");
                sbsql.AppendFormat(" TBLCDSLCOURIERDOC.DENTRYDATE,TBLCDSLCOURIERDOC.CCOURIERCODE,TBLCDSLCOURIER.ccouriername,TBLCDSLCOURIERDOC.CTYPE,TBLCDSLCOURIERDOC.CTYPEID, ");
                sbsql.AppendFormat(" TBLCDSLCOURIERDOC.NDOCUMENTCODE,TBLCDSLDOCUMENT.cdocumentdesc,TBLCDSLCOURIERDOC.CSEARCHKEY,TBLCDSLCOURIERDOC.CREMARK, ");
                sbsql.AppendFormat(" TBLCDSLCOURIERDOC.CPODCODE,TBLCDSLCOURIERDOC.DPODDATE,TBLCDSLCOURIERDOC.NPODSTATUS,TBLCDSLPODSTATUS.Cpodstatusdesc, ");
                sbsql.AppendFormat(" TBLCDSLCOURIERDOC.CPODSTATUSREMARK,TBLCDSLCOURIERDOC.DPODSTATUSDATE,TBLCDSLCOURIERDOC.COPERATOR,TBLCDSLCOURIERDOC.DMODIFYDATE,CINOUTFLAG ");
                sbsql.AppendFormat("  from TBLCDSLCOURIERDOC,TBLCDSLCLMAST,tblcdslbrmast,TBLCDSLFAMILY,TBLCDSLPODSTATUS,TBLCDSLDOCUMENT,TBLCDSLCOURIER   ");
                sbsql.AppendFormat("  where TBLCDSLCOURIERDOC.nfirmnumber=TBLCDSLCLMAST.nfirmnumber(+) ");
                // rpad pads Ctypeid with spaces, or cuts it, to 16 characters to compare with
                // cclientboid. For example, a 14-character id gains two spaces.
                sbsql.AppendFormat("  and rpad(TBLCDSLCOURIERDOC.Ctypeid,16,' ')=TBLCDSLCLMAST.cclientboid(+) ");
                sbsql.AppendFormat("  and  TBLCDSLCOURIERDOC.Ccouriercode=TBLCDSLCOURIER.Ccouriercode(+) ");
                sbsql.AppendFormat("  and TBLCDSLCOURIERDOC.nfirmnumber=tblcdslbrmast.nfirmnumber(+) ");
                // The same type id is padded to 10 characters to try it as a branch code and,
                // below, as a family code. Each join is outer, so a non-match leaves nulls rather
                // than dropping the row.
                sbsql.AppendFormat("  and rpad(TBLCDSLCOURIERDOC.Ctypeid,10,' ')=tblcdslbrmast.cbranchcode(+) ");
                sbsql.AppendFormat("  and TBLCDSLCOURIERDOC.nfirmnumber=TBLCDSLFAMILY.nfirmnumber(+) ");
                sbsql.AppendFormat("  and rpad(TBLCDSLCOURIERDOC.Ctypeid,10,' ')=TBLCDSLFAMILY.cfamilycode(+) ");
                sbsql.AppendFormat("  and TBLCDSLCOURIERDOC.NPODSTATUS=TBLCDSLPODSTATUS.NPODSTATUS(+) ");
                // This join has no (+), so entries whose document code is missing from
                // TBLCDSLDOCUMENT are excluded.
                sbsql.AppendFormat("  and TBLCDSLCOURIERDOC.NDOCUMENTCODE=TBLCDSLDOCUMENT.NDOCUMENTCODE ");
                // The entry date bounds are inclusive and given at day level. The firm number
                // below is inserted as a plain number.
                sbsql.AppendFormat("  and TBLCDSLCOURIERDOC.DENTRYDATE>=to_date('{0}','dd/MM/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                sbsql.AppendFormat("  and TBLCDSLCOURIERDOC.DENTRYDATE<=to_date('{0}','dd/MM/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                sbsql.AppendFormat("  and TBLCDSLCOURIERDOC.nfirmnumber = {0} ", vFirmnumber);
                // AppendLine is used here, so the courier code filter follows the last fragment on
                // the same line.
                if (!string.IsNullOrWhiteSpace(whereclasue))
                {
                    sbsql.AppendLine(string.Format("{0}", whereclasue));
                }
                lcErrorMessage = "OK";
                return base.ExecuteDataTable(sbsql.ToString());
            }
            catch (Exception ex)
            {
                // The same handling as the other methods: the stack trace and, on request, the SQL
                // text go into lcErrorMessage before the rethrow.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage += Environment.NewLine + "Query : " + sbsql.ToString();
                }
                throw;
            }

        }
        #endregion

    }



}
