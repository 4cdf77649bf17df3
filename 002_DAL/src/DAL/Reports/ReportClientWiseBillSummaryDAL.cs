/*
 * Builds the client-wise bill summary from tblbillsummary joined to the client master tblclmast.
 * One method returns the distinct clients that have positive bills whose whole transaction period
 * lies inside the chosen range. The other builds a detail query and a per-month totals query with
 * the same filters. It hands both to a stored procedure as SQL text, and the results come back as
 * cursors loaded into a DataSet. Filter values are spliced into the SQL text, so client strings
 * first pass through EscapeSqlText, and branch users are limited to the branches tied to their
 * login.
 */
using System;
using System.Linq;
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
    public sealed class ReportClientWiseBillSummaryDAL :DALBase
    {
        public ReportClientWiseBillSummaryDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }

        /// <summary>
        /// Doubles each single quote so that a value stays inside its quoted SQL literal; for
        /// example, AB'C becomes AB''C. Null passes through as null, and callers only use this
        /// after a non-blank check.
        /// </summary>
        private static string EscapeSqlText(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Returns one row per client, with distinct removing the repeats caused by multiple bills.
        /// Each row carries the client's name, branch, family, group and a capitalised status
        /// description. A blank or whitespace vClientBOID means all clients.
        /// </summary>
        public DataTable GetClientListForClientWiseNillSummary(long vFirmnumber, string vClientBOID, DateTime vFromdate, DateTime vTodate)
        {
            string strSQLQuery = string.Empty;
            DataSet DsResult = null;
            DbCommand dbCommand = null;

            try
            {
                #region SQL
                strSQLQuery = "  select distinct tblbillsummary.nfirmnumber,tblbillsummary.cclientboid, tblclmast.cclientname, ";
                strSQLQuery += " tblclmast.cbranchcode,tblclmast.CFAMILYCODE,tblclmast.cgroupcode,initcap(tbldpstatus.cdpstatusdescription) as cdpstatusdescription   ";
                // tbldpstatus has no alias; it is joined only through the client status condition
                // appended further down.
                strSQLQuery += " from tblbillsummary tblbillsummary, tblclmast tblclmast,tbldpstatus ";
                strSQLQuery += " where tblbillsummary.nfirmnumber = tblclmast.nfirmnumber ";

                if (!string.IsNullOrWhiteSpace(vClientBOID))
                    strSQLQuery += string.Format(" and tblclmast.cclientboid='{0}'", EscapeSqlText(vClientBOID));

                // Branch users see only the branches assigned to them in tblInternetUser for the
                // current financial year, firm and operator, plus the sub-branches in
                // tbliesubbranch marked Callowdplogin = 'Y'. The subquery's parenthesis opens in
                // the first fragment and closes in the second, so both fragments must be appended
                // together.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    strSQLQuery += string.Format("  and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ",
                        CurrUserObj.CFINANCIALYEAR, vFirmnumber, CurrUserObj.LoginName);
                    strSQLQuery += string.Format("  union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ",
                        vFirmnumber,
                        CurrUserObj.LoginName);
                }
                strSQLQuery += " and tblbillsummary.cclientboid = tblclmast.cclientboid ";
                strSQLQuery += " and tblclmast.cclientstatus = tbldpstatus.cdpstatus ";
                // Only bills with an amount above zero count, so zero and negative amounts never
                // appear.
                strSQLQuery += " and tblbillsummary.nbillamount > 0 ";
                // Dates are written as dd/MM/yyyy text to match the to_date mask; for example, day
                // 5 of month 4 becomes 05/04/yyyy. Together with the next line, this keeps only
                // bills whose start and end dates both fall inside the range. A bill that starts
                // before vFromdate is left out even if it ends inside the range.
                strSQLQuery += string.Format("  and tblbillsummary.dstarttransactiondate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                strSQLQuery += string.Format("  and tblbillsummary.dendtransactiondate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                strSQLQuery += string.Format(" and tblbillsummary.nfirmnumber = {0} ", vFirmnumber);
                // This is a second branch restriction, keyed to the user's own NFirmNumber rather
                // than vFirmnumber. Both restrictions are joined with AND, so a row must pass each
                // of them.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    strSQLQuery += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}' ",CurrUserObj.CFINANCIALYEAR,CurrUserObj.NFirmNumber, CurrUserObj.LoginName);
                    strSQLQuery += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y' ) ", CurrUserObj.NFirmNumber, CurrUserObj.LoginName);
                }
                #endregion
                dbCommand = currentDatabase.GetSqlStringCommand(strSQLQuery.ToString());

                DsResult = currentDatabase.ExecuteDataSet(dbCommand);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }

            return DsResult.Tables[0];
        }

        /// <summary>
        /// Returns a DataSet holding TblClBill, the bill rows ordered by bill date, and
        /// TblClBillSum, the bill totals per calendar month. Both queries share the firm,
        /// date-range, positive-amount, optional client and branch filters, so the monthly totals
        /// add up to the sum of the detail rows.
        /// </summary>
        public DataSet GetReportDataForClientWiseBillSummary(long vFirmnumber, string vClientid, DateTime vFromdate, DateTime vTodate)
        {
            DataSet DsResult = null;
            DbCommand dbCommand = null;
            string[] strTablename = null;
            string qry = string.Empty;
            string strSQLQueryone = string.Empty;
            string strSQLQuerytwo = string.Empty;

            try
            {
                // The DataSet is created before any query is built, so if a later step fails the
                // caller still receives a DataSet, possibly empty, rather than null.
                DsResult = new DataSet();

                #region SQL

                qry = "select tblbillsummary.nfirmnumber,tblbillsummary.cclientboid, tblclmast.cclientname,tblbillsummary.dbilldate, tblbillsummary.cbillnumber, tblbillsummary.dstarttransactiondate, ";
                qry += "  tblbillsummary.dendtransactiondate, tblbillsummary.nbillamount ";
                qry += " from tblbillsummary tblbillsummary,tblclmast ";

                qry += string.Format(" where  tblbillsummary.dstarttransactiondate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                qry += string.Format(" and tblbillsummary.dendtransactiondate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                qry += string.Format(" and tblbillsummary.nfirmnumber = {0} ", vFirmnumber);
                qry += " and tblbillsummary.nfirmnumber=tblclmast.nfirmnumber ";
                qry += " and tblbillsummary.cclientboid=tblclmast.cclientboid ";
                qry += "  and tblbillsummary.nbillamount > 0 ";

                if (!string.IsNullOrWhiteSpace(vClientid))
                    qry += string.Format(" and tblbillsummary.cclientboid = '{0}' ", EscapeSqlText(vClientid));

                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    qry += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}' ", CurrUserObj.CFINANCIALYEAR, CurrUserObj.NFirmNumber, CurrUserObj.LoginName);
                    qry += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y' ) ", CurrUserObj.NFirmNumber, CurrUserObj.LoginName);
                }

                qry += "  order by tblbillsummary.dbilldate ";

                // The finished detail query is kept as text, and qry is then reused to build the
                // monthly query.
                strSQLQueryone = qry;


                // Groups by the start date's year, month name and two-digit month, so a bill
                // spanning two months is counted wholly in the month it starts. Oracle's Month
                // format pads names to a fixed width, so cmonthname carries trailing spaces.
                qry = " select  to_char(tblbillsummary.dstarttransactiondate, 'yyyy') as cyear,  ";
                qry += " to_char(tblbillsummary.dstarttransactiondate, 'Month') as cmonthname, sum(tblbillsummary.nbillamount) as namount,  ";
                qry += " to_char(tblbillsummary.dstarttransactiondate, 'MM') as   cmonth  ";
                qry += " from tblbillsummary tblbillsummary,tblclmast  ";
                qry += " where tblbillsummary.nbillamount > 0  ";
                qry += " and tblbillsummary.nfirmnumber=tblclmast.nfirmnumber ";
                qry += " and tblbillsummary.cclientboid=tblclmast.cclientboid ";
                qry += string.Format(" and tblbillsummary.nfirmnumber = {0}  ", vFirmnumber);
                qry += string.Format(" and tblbillsummary.dstarttransactiondate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));

                qry += string.Format(" and tblbillsummary.dendtransactiondate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));

                if (!string.IsNullOrWhiteSpace(vClientid))
                    qry += string.Format("  and tblbillsummary.cclientboid = '{0}' ", EscapeSqlText(vClientid));

                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    qry += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}' ", CurrUserObj.CFINANCIALYEAR, CurrUserObj.NFirmNumber, CurrUserObj.LoginName);
                    qry += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y' ) ", CurrUserObj.NFirmNumber, CurrUserObj.LoginName);
                }

                qry += " group by to_char(tblbillsummary.dstarttransactiondate, 'yyyy'),  ";
                qry += "        to_char(tblbillsummary.dstarttransactiondate, 'Month'),  ";
                qry += "        to_char(tblbillsummary.dstarttransactiondate, 'MM')  ";
                // Sorts by column 1 (cyear) and then column 4 (cmonth). Sorting on the zero-padded
                // number rather than the name keeps months in calendar order: '02' comes before
                // '10', whereas sorting by name would put April before February.
                qry += " order by 1, 4 ";

                strSQLQuerytwo = qry;
                #endregion
                // The two queries travel as text input parameters to the stored procedure, and the
                // third text parameter is a fixed one-row query against dual. The parameter names
                // belong to the procedure and are kept as they stand.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, 0);
                currentDatabase.AddInParameter(dbCommand, "icclientaddr", DbType.String, strSQLQueryone);
                currentDatabase.AddInParameter(dbCommand, "icclientstatus1", DbType.String, strSQLQuerytwo);
                currentDatabase.AddInParameter(dbCommand, "icclientstatus2", DbType.String, "select 'a' as cst from dual ");

                // Registers one output cursor for each of the three query texts.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_third_table");
                // Names the first two loaded tables; the third, one-row result is not named by
                // this list.
                strTablename = new string[] { "TblClBill", "TblClBillSum" };




                currentDatabase.LoadDataSet(dbCommand, DsResult, strTablename);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }

            return DsResult;
        }


    }
}
