/*
 * Builds Oracle SQL text for three client billing reports and returns the rows as DataSet or
 * DataTable objects through the inherited OraConnection and ExecuteDataTable members. Each method
 * concatenates a query from its arguments, passing quoted text values through
 * EscapeReportSqlLiteral first. The first method runs two queries through one stored procedure,
 * and the other two run a single query each. Every method writes either an "OK" text or an error
 * text into lcErrorMessage and rethrows any exception after recording it.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Doubles each single quote so that a value can sit inside a quoted SQL literal, so O'Neil
        /// becomes O''Neil; null is returned unchanged.
        /// </summary>
        private static string EscapeReportSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns a DataSet whose TblClBill table holds one row per positive-amount bill in the
        /// period and whose TblClBillSum table holds the same bills totalled per calendar month; a
        /// blank or whitespace vClientid covers all clients of the firm.
        /// </summary>
        public DataSet GetReportDataForClientWiseBillSummary(long vFirmnumber, string vClientid, DateTime vFromdate, DateTime vTodate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            string[] arrTableNames = null;
            string strSql = string.Empty;
            string strsql1 = string.Empty;
            DbCommand cmd = null;
            DataSet dsBillReport = null;

            try
            {
                dsBillReport = new DataSet();
                // Joins bill summaries to the client master on both firm number and client id, so
                // a bill whose client has no master row is left out.
                strSql = "select TBLCDSLBILLSUMMARY.nfirmnumber,TBLCDSLBILLSUMMARY.cclientboid, TBLCDSLCLMAST.cclientname,TBLCDSLBILLSUMMARY.dbilldate, TBLCDSLBILLSUMMARY.cbillnumber, TBLCDSLBILLSUMMARY.dstarttransactiondate, ";
                strSql = strSql + "  TBLCDSLBILLSUMMARY.dendtransactiondate, TBLCDSLBILLSUMMARY.nbillamount ";
                strSql = strSql + " from TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY,TBLCDSLCLMAST ";
                // A bill is included only when its whole transaction period lies inside the range,
                // so for 01/04 to 30/04 a bill running 25/03 to 24/04 is excluded.
                strSql = strSql + string.Format(" where  TBLCDSLBILLSUMMARY.dstarttransactiondate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                strSql = strSql + string.Format(" and TBLCDSLBILLSUMMARY.dendtransactiondate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                strSql = strSql + string.Format(" and TBLCDSLBILLSUMMARY.nfirmnumber = {0} ", vFirmnumber);
                strSql = strSql + " and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ";
                strSql = strSql + " and TBLCDSLBILLSUMMARY.cclientboid=TBLCDSLCLMAST.cclientboid ";
                strSql = strSql + "  and TBLCDSLBILLSUMMARY.nbillamount > 0 ";
                // The same client test is added to both queries so that the detail rows and the
                // monthly totals cover the same set of bills.
                if (!string.IsNullOrWhiteSpace(vClientid))
                {
                    strSql = strSql + string.Format(" and TBLCDSLBILLSUMMARY.cclientboid = '{0}' ", EscapeReportSqlLiteral(vClientid));
                }
                strSql = strSql + "  order by TBLCDSLBILLSUMMARY.dbilldate ";

                // Month totals are keyed on the year and month of each bill's start date, so a
                // bill running 25/03 to 24/04 counts toward March.
                strsql1 = " select  to_char(TBLCDSLBILLSUMMARY.dstarttransactiondate, 'yyyy') as cyear,  ";
                strsql1 = strsql1 + " to_char(TBLCDSLBILLSUMMARY.dstarttransactiondate, 'Month') as cmonthname, sum(TBLCDSLBILLSUMMARY.nbillamount) as namount,  ";
                strsql1 = strsql1 + " to_char(TBLCDSLBILLSUMMARY.dstarttransactiondate, 'MM') as   cmonth  ";
                strsql1 = strsql1 + " from TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY  ";
                strsql1 = strsql1 + " where TBLCDSLBILLSUMMARY.nbillamount > 0  ";
                strsql1 = strsql1 + string.Format(" and TBLCDSLBILLSUMMARY.nfirmnumber = {0}  ", vFirmnumber);
                strsql1 = strsql1 + string.Format(" and TBLCDSLBILLSUMMARY.dstarttransactiondate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                strsql1 = strsql1 + string.Format(" and TBLCDSLBILLSUMMARY.dendtransactiondate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(vClientid))
                {
                    strsql1 = strsql1 + string.Format("  and TBLCDSLBILLSUMMARY.cclientboid = '{0}' ", EscapeReportSqlLiteral(vClientid));
                }
                // Grouping on the month name as well as the month number lets the name be
                // selected, while each name still yields one row per year and month.
                strsql1 = strsql1 + " group by to_char(TBLCDSLBILLSUMMARY.dstarttransactiondate, 'yyyy'),  ";
                strsql1 = strsql1 + "        to_char(TBLCDSLBILLSUMMARY.dstarttransactiondate, 'Month'),  ";
                strsql1 = strsql1 + "        to_char(TBLCDSLBILLSUMMARY.dstarttransactiondate, 'MM')  ";
                // Sorts by the first and fourth columns, year and then two-digit month, which
                // gives calendar order; sorting by the month name would give alphabetical order.
                strsql1 = strsql1 + " order by 1, 4 ";
                // The procedure receives the finished query texts as parameters and returns its
                // results through the three cursors declared below; the firm filter sits inside
                // the query text and not in the numeric parameter.
                cmd = OraConnection.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");
                OraConnection.AddInParameter(cmd, "infirmnumber", DbType.Int64, 0);
                OraConnection.AddInParameter(cmd, "icclientaddr", DbType.String, strSql);
                OraConnection.AddInParameter(cmd, "icclientstatus1", DbType.String, strsql1);
                // The third query slot is filled with a one-row query on dual instead of a report
                // query.
                OraConnection.AddInParameter(cmd, "icclientstatus2", DbType.String, "select 'a' as cst from dual ");
                DALDatabase.AddCursor(cmd, "cur_out_first_table");
                DALDatabase.AddCursor(cmd, "cur_out_second_table");
                DALDatabase.AddCursor(cmd, "cur_out_third_table");

                // The first two result sets are loaded as TblClBill (detail) and TblClBillSum
                // (monthly totals), in the order the cursors were declared.
                arrTableNames = new string[2] { "TblClBill", "TblClBillSum" };
                OraConnection.LoadDataSet(cmd, dsBillReport, arrTableNames);

                // On success lcErrorMessage carries "OK" followed by the detail query, so callers
                // can test the prefix and read the SQL that ran.
                lcErrorMessage = "OK" + strSql.ToString();
                return dsBillReport;
            }
            catch (Exception loException)
            {
                // The stack trace is recorded rather than the exception message; the rethrow below
                // means the caller still receives the exception after lcErrorMessage is set.
                lcErrorMessage = "Error : " + loException.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    // Only the monthly summary query is appended here, even though the failure may
                    // have come from either query.
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + strsql1.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the firm's clients with their branch, family and group codes and a title-cased
        /// status description, sorted by client id; clients whose status code has no row in
        /// TBLCDSLDPSTATUS are dropped by the join.
        /// </summary>
        public DataTable GetObligationbillClList(int vFirmnumber, string vUsername, string vFinancialyear, string vLogin, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder loSql = null;
            try
            {
                loSql = new StringBuilder();
                loSql.AppendFormat(" select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid, TBLCDSLCLMAST.cclientname, ");
                loSql.AppendFormat(" TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription from TBLCDSLCLMAST,TBLCDSLDPSTATUS  ");
                loSql.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber= {0} ", vFirmnumber);
                loSql.AppendFormat(" and TBLCDSLCLMAST.cclientstatus=TBLCDSLDPSTATUS.cdpstatus ");
                // Only the exact value "Y" narrows the list to the operator's branches; any other
                // value, including null, returns every branch of the firm.
                if (vLogin == "Y")
                {
                    // The allowed branches are those assigned to the operator for the given
                    // financial year, combined with sub-branches where the operator is flagged
                    // with Callowdplogin 'Y'; the closing parenthesis of the IN list is appended
                    // on the next line.
                    loSql.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeReportSqlLiteral(vFinancialyear), vFirmnumber, EscapeReportSqlLiteral(vUsername));
                    loSql.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeReportSqlLiteral(vUsername));
                }
                loSql.AppendFormat(" order by TBLCDSLCLMAST.cclientboid");
                lcErrorMessage = "OKQuery : " + loSql.ToString();
                return ExecuteDataTable(loSql.ToString());
            }
            catch (Exception loException)
            {
                lcErrorMessage = "Error : " + loException.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + loSql.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Returns one row per client, with client and branch details, the total of unbilled
        /// obligation charges in the date range and any round-off amount; vFromdate and vTodate
        /// must already be dd/mm/yyyy text because they go straight into to_date.
        /// </summary>
        public DataTable GetObligationbillMain(int vFirmnumber, string vFromdate, string vTodate, string vboid, string vUsername, string vFinancialyear, string vLogin, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder loSql = null;
            try
            {
                loSql = new StringBuilder();
                // tblparam yields the firm's round-off flag and turns nroundoffoption into a
                // rounding position: option 1 becomes 0 decimal places and any other value becomes
                // -1, the nearest ten.
                loSql.AppendFormat("  with tblparam as (select tblcdslparameter.nfirmnumber,tblcdslparameter.croundoffbillamount, decode(nroundoffoption, 1, 0, -1) as nroundoffoption from tblcdslparameter ");
                loSql.AppendFormat(" where nfirmnumber =  {0} )  ", vFirmnumber);

                loSql.AppendFormat(" select TBLCDSLOBLIGETORYBILL.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.Cbranchcode,tblcdslbrmast.cbranchname, ");
                // The bill amount adds the applied rate, each tax column and stamp duty, with nvl
                // turning each null into 0 so that one missing tax does not make the whole sum
                // null.
                loSql.AppendFormat(" case  when croundoffbillamount = 'Y' then ");
                loSql.AppendFormat(" round(sum(nvl(TBLCDSLOBLIGETORYBILL.nrateapplied,0)+(nvl(TBLCDSLOBLIGETORYBILL.nservicetax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nservicetaxiv,0)) ");
                loSql.AppendFormat(" +(nvl(TBLCDSLOBLIGETORYBILL.nservicetaxv,0))+(nvl(TBLCDSLOBLIGETORYBILL.ncgststax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nsgststax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nigststax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nugststax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nservicetaxkerala,0))+(nvl(TBLCDSLOBLIGETORYBILL.nstampduty,0))) , nroundoffoption) ");
                loSql.AppendFormat(" else sum(nvl(TBLCDSLOBLIGETORYBILL.nrateapplied,0)+(nvl(TBLCDSLOBLIGETORYBILL.nservicetax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nservicetaxiv,0)) ");
                loSql.AppendFormat(" +(nvl(TBLCDSLOBLIGETORYBILL.nservicetaxv,0))+(nvl(TBLCDSLOBLIGETORYBILL.ncgststax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nsgststax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nigststax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nugststax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nservicetaxkerala,0))+(nvl(TBLCDSLOBLIGETORYBILL.nstampduty,0)))  end as nbillamt, ");

                // nroundoff is the rounded total minus the raw total, for example 1234.56 rounds
                // to 1235 with option 1, giving 0.44, or to 1230 with any other option, giving
                // -4.56; it is 0 when rounding is off.
                loSql.AppendFormat(" case when croundoffbillamount = 'Y' then ");
                loSql.AppendFormat(" round(sum(nvl(TBLCDSLOBLIGETORYBILL.nrateapplied,0)+(nvl(TBLCDSLOBLIGETORYBILL.nservicetax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nservicetaxiv,0)) ");
                loSql.AppendFormat(" +(nvl(TBLCDSLOBLIGETORYBILL.nservicetaxv,0))+(nvl(TBLCDSLOBLIGETORYBILL.ncgststax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nsgststax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nigststax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nugststax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nservicetaxkerala,0))+(nvl(TBLCDSLOBLIGETORYBILL.nstampduty,0))) , nroundoffoption) ");
                loSql.AppendFormat(" - sum(nvl(TBLCDSLOBLIGETORYBILL.nrateapplied,0)+(nvl(TBLCDSLOBLIGETORYBILL.nservicetax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nservicetaxiv,0)) ");
                loSql.AppendFormat(" +(nvl(TBLCDSLOBLIGETORYBILL.nservicetaxv,0))+(nvl(TBLCDSLOBLIGETORYBILL.ncgststax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nsgststax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nigststax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nugststax,0))+(nvl(TBLCDSLOBLIGETORYBILL.nservicetaxkerala,0))+(nvl(TBLCDSLOBLIGETORYBILL.nstampduty,0))) else 0 end as nroundoff ");

                loSql.AppendFormat(" from TBLCDSLOBLIGETORYBILL,TBLCDSLCLMAST,tblcdslbrmast,tblparam ");
                loSql.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber= {0} ", vFirmnumber);
                loSql.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLOBLIGETORYBILL.nfirmnumber ");
                loSql.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=tblparam.nfirmnumber ");
                loSql.AppendFormat(" and TBLCDSLCLMAST.cclientboid=TBLCDSLOBLIGETORYBILL.cclientboid ");
                loSql.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=tblcdslbrmast.nfirmnumber ");
                loSql.AppendFormat(" and TBLCDSLCLMAST.Cbranchcode=tblcdslbrmast.Cbranchcode ");
                // Only obligation rows not yet marked as billed are summed, and both date bounds
                // are inclusive.
                loSql.AppendFormat(" and TBLCDSLOBLIGETORYBILL.ctransactionbilled='N' ");
                loSql.AppendFormat(" and TBLCDSLOBLIGETORYBILL.dtransactiondate>= to_date('{0}', 'dd/mm/yyyy')  ", EscapeReportSqlLiteral(vFromdate));
                loSql.AppendFormat(" and TBLCDSLOBLIGETORYBILL.dtransactiondate<= to_date('{0}', 'dd/mm/yyyy')  ", EscapeReportSqlLiteral(vTodate));

                if(!string.IsNullOrWhiteSpace(vboid))
                {
                    loSql.AppendFormat(" and TBLCDSLOBLIGETORYBILL.cclientboid = '{0}'   ", EscapeReportSqlLiteral(vboid));
                }
                // Applies the same operator branch restriction as GetObligationbillClList.
                if (vLogin == "Y")
                {
                    loSql.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeReportSqlLiteral(vFinancialyear), vFirmnumber, EscapeReportSqlLiteral(vUsername));
                    loSql.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeReportSqlLiteral(vUsername));
                }
                // croundoffbillamount and nroundoffoption are grouped on so that the CASE
                // expressions may use them; they come from the single tblparam row, so the
                // grouping remains one row per client.
                loSql.AppendFormat(" group by TBLCDSLOBLIGETORYBILL.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.Cbranchcode,tblcdslbrmast.cbranchname,croundoffbillamount,nroundoffoption ");
                loSql.AppendFormat(" order by TBLCDSLOBLIGETORYBILL.cclientboid");
                lcErrorMessage = "OKQuery : " + loSql.ToString();
                return ExecuteDataTable(loSql.ToString());
            }
            catch (Exception loException)
            {
                // Same error handling as the other methods: the stack trace goes into
                // lcErrorMessage, the query text is added when lbReturnError is true, and the
                // exception is rethrown.
                lcErrorMessage = "Error : " + loException.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + loSql.ToString();
                }
                throw;
            }
        }


    }
}
