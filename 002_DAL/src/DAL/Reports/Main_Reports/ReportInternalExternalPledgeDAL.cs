/*
 * Builds and runs two Oracle report queries for one firm and an inclusive transaction-date range,
 * one over tblexternalpledgor and one over tblpledgedtl, each returning a single DataTable. Both
 * turn the ccdslpledgecode and ccdslpledgesubcode pair into a status text and a balance column
 * through matching CASE lists, so a new code has to be added to both lists in both methods. The
 * external query gets its quantities from the database function dpcdsl.fn_rptexppledgebal, while
 * the internal one sums quantity columns itself. Only the internal query narrows rows by branch,
 * using the user object held in DALBase. Arguments are formatted into the SQL text, and SqlText
 * doubles single quotes in the user's text values.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Authentication;
namespace DAL.Reports.Main_Reports
{
    /// <summary>
    /// Both methods read currentDatabase and CurrUserObj, which come from DALBase.
    /// </summary>
    public sealed class ReportInternalExternalPledgeDAL : DALBase
    {
        /// <summary>
        /// Only passes the user object on to DALBase; nothing else is set here.
        /// </summary>
        public ReportInternalExternalPledgeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        /// <summary>
        /// Turns any value into text with Convert.ToString and doubles every single quote, so ab'c
        /// becomes ab''c and stays one Oracle literal when placed between quotes in the query.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Returns one row per distinct external pledge entry of vFirmnumber whose dtransactiondate
        /// falls between vFromdate and vTodate inclusive, with the ISIN short name, a status text,
        /// three quantities and a balance. Only the date part of the two DateTime arguments is
        /// used, as dd/MM/yyyy text.
        /// </summary>
        public DataTable GetDataForExternalPledge(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {

            DataSet dsDataset = null;
            DbCommand dbCommand = null;
            string strQuery = string.Empty;

            try
            {
                // Ddate is the database server's current day with the time removed, the same on
                // every row, not a date taken from the pledge.
                strQuery = "select trunc(sysdate) as Ddate, tblexternalpledgor.npledgesequenceno, tblexternalpledgor.cisincode, tblisin.cisinshortname, ";
                strQuery += "tblexternalpledgor.cpledgorboid,tblexternalpledgor.cpledgeeboid,tblexternalpledgor.dpledgeexpdate, ";
                strQuery += " case ";
                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'A' and tblexternalpledgor.ccdslpledgesubcode = 'C' then ";
                strQuery += " 'Pledged' ";
                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'A' and tblexternalpledgor.ccdslpledgesubcode = 'M' then ";
                strQuery += " 'Pledged' ";
                strQuery += "  when tblexternalpledgor.ccdslpledgecode = 'S' and tblexternalpledgor.ccdslpledgesubcode = 'C' then ";
                strQuery += "  'Pledged' ";
                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'S' and  tblexternalpledgor.ccdslpledgesubcode = 'M' then ";
                strQuery += " 'Pledged' ";

                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'C' and  tblexternalpledgor.ccdslpledgesubcode = 'C' then ";
                strQuery += " 'Cancelled' ";
                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'C' and  tblexternalpledgor.ccdslpledgesubcode = 'M' then ";
                strQuery += " 'Cancelled' ";

                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'D' and  tblexternalpledgor.ccdslpledgesubcode = 'C' then ";
                strQuery += " 'Closed' ";
                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'D' and  tblexternalpledgor.ccdslpledgesubcode = 'M' then ";
                strQuery += " 'Closed' ";

                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'N' and  tblexternalpledgor.ccdslpledgesubcode = 'C' then ";
                strQuery += " 'Cancelled' ";
                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'N' and  tblexternalpledgor.ccdslpledgesubcode = 'M' then ";
                strQuery += " 'Cancelled' ";

                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'R' and tblexternalpledgor.ccdslpledgesubcode = 'C' then ";
                strQuery += " 'Rejected' ";
                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'R' and  tblexternalpledgor.ccdslpledgesubcode = 'M' then ";
                strQuery += " 'Rejected' ";

                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'T' and   tblexternalpledgor.ccdslpledgesubcode = 'C' then ";
                strQuery += " 'Transferred' ";
                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'T' and    tblexternalpledgor.ccdslpledgesubcode = 'M' then ";
                strQuery += " 'Transferred' ";


                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'I' and    tblexternalpledgor.ccdslpledgesubcode = 'C' then ";
                strQuery += " 'Rejected in EOD Due to Insufficient Stock' ";

                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'P' and    tblexternalpledgor.ccdslpledgesubcode = 'C' then ";
                strQuery += " 'Closed Due to CA' ";

                strQuery += " end as cStatus, ";

                // The same function is called with last argument 2, 5 and 6 to fill ntotpledge,
                // ntotunpledge and ntotconfiscate; it also gets the firm number, the row's
                // transaction date as dd/mm/yyyy text and the row's pledge sequence number.
                strQuery += string.Format(" dpcdsl.fn_rptexppledgebal({0},to_char(tblexternalpledgor.dtransactiondate,'dd/mm/yyyy'),tblexternalpledgor.npledgesequenceno,2) as ntotpledge, ", vFirmnumber);
                strQuery += string.Format(" dpcdsl.fn_rptexppledgebal({0},to_char(tblexternalpledgor.dtransactiondate,'dd/mm/yyyy'),tblexternalpledgor.npledgesequenceno,5) as ntotunpledge, ", vFirmnumber);
                strQuery += string.Format(" dpcdsl.fn_rptexppledgebal({0},to_char(tblexternalpledgor.dtransactiondate,'dd/mm/yyyy'),tblexternalpledgor.npledgesequenceno,6) as ntotconfiscate, ", vFirmnumber);

                // The balance is zero for every status other than A and S; for A and S it is
                // pledged minus (unpledged plus confiscated), e.g. 1000 - (200 + 50) = 750. Pairs
                // left out of this list give NULL, just as in cStatus.
                strQuery += " case ";


                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'C' and tblexternalpledgor.ccdslpledgesubcode = 'C' then  0 ";
                strQuery += " when tblexternalpledgor.ccdslpledgecode = 'C' and  tblexternalpledgor.ccdslpledgesubcode = 'M' then  0 ";

                strQuery += "when tblexternalpledgor.ccdslpledgecode = 'N' and  tblexternalpledgor.ccdslpledgesubcode = 'C' then  0 ";
                strQuery += "when tblexternalpledgor.ccdslpledgecode = 'N' and  tblexternalpledgor.ccdslpledgesubcode = 'M' then  0 ";

                strQuery += "when tblexternalpledgor.ccdslpledgecode = 'R' and  tblexternalpledgor.ccdslpledgesubcode = 'C' then  0 ";
                strQuery += "when tblexternalpledgor.ccdslpledgecode = 'R' and  tblexternalpledgor.ccdslpledgesubcode = 'M' then  0 ";

                strQuery += "when tblexternalpledgor.ccdslpledgecode = 'T' and  tblexternalpledgor.ccdslpledgesubcode = 'C' then  0 ";
                strQuery += "when tblexternalpledgor.ccdslpledgecode = 'T' and  tblexternalpledgor.ccdslpledgesubcode = 'M' then  0 ";

                strQuery += "when tblexternalpledgor.ccdslpledgecode = 'I' and  tblexternalpledgor.ccdslpledgesubcode = 'C' then  0 ";

                strQuery += "when tblexternalpledgor.ccdslpledgecode = 'P' and  tblexternalpledgor.ccdslpledgesubcode = 'C' then  0 ";

                // The function is called again here instead of reusing the aliases above, because
                // Oracle does not allow a select-list alias to be referenced in the same select
                // list; an A or S row therefore costs six function calls.
                strQuery += "when tblexternalpledgor.ccdslpledgecode = 'A' and tblexternalpledgor.ccdslpledgesubcode = 'C' then ";
                strQuery += string.Format(" ((dpcdsl.fn_rptexppledgebal({0},to_char(tblexternalpledgor.dtransactiondate,'dd/mm/yyyy'),tblexternalpledgor.npledgesequenceno,2)) - ", vFirmnumber);
                strQuery += string.Format("((dpcdsl.fn_rptexppledgebal({0},to_char(tblexternalpledgor.dtransactiondate,'dd/mm/yyyy'),tblexternalpledgor.npledgesequenceno,5)) + ", vFirmnumber);
                strQuery += string.Format("(dpcdsl.fn_rptexppledgebal({0},to_char(tblexternalpledgor.dtransactiondate,'dd/mm/yyyy'),tblexternalpledgor.npledgesequenceno,6)))) ", vFirmnumber);

                // The four A and S branches are identical, so a change to the balance formula has
                // to be repeated in each one.
                strQuery += string.Format(" when tblexternalpledgor.ccdslpledgecode = 'A' and tblexternalpledgor.ccdslpledgesubcode = 'M' then ");
                strQuery += string.Format("((dpcdsl.fn_rptexppledgebal({0},to_char(tblexternalpledgor.dtransactiondate,'dd/mm/yyyy'),tblexternalpledgor.npledgesequenceno,2)) - ", vFirmnumber);
                strQuery += string.Format("((dpcdsl.fn_rptexppledgebal({0},to_char(tblexternalpledgor.dtransactiondate,'dd/mm/yyyy'),tblexternalpledgor.npledgesequenceno,5)) + ", vFirmnumber);
                strQuery += string.Format("(dpcdsl.fn_rptexppledgebal({0},to_char(tblexternalpledgor.dtransactiondate,'dd/mm/yyyy'),tblexternalpledgor.npledgesequenceno,6)))) ", vFirmnumber);

                strQuery += string.Format("when tblexternalpledgor.ccdslpledgecode = 'S' and tblexternalpledgor.ccdslpledgesubcode = 'C' then ");
                strQuery += string.Format("((dpcdsl.fn_rptexppledgebal({0},to_char(tblexternalpledgor.dtransactiondate,'dd/mm/yyyy'),tblexternalpledgor.npledgesequenceno,2)) - ", vFirmnumber);
                strQuery += string.Format("((dpcdsl.fn_rptexppledgebal({0},to_char(tblexternalpledgor.dtransactiondate,'dd/mm/yyyy'),tblexternalpledgor.npledgesequenceno,5)) + ", vFirmnumber);
                strQuery += string.Format("(dpcdsl.fn_rptexppledgebal({0},to_char(tblexternalpledgor.dtransactiondate,'dd/mm/yyyy'),tblexternalpledgor.npledgesequenceno,6)))) ", vFirmnumber);

                strQuery += string.Format("when tblexternalpledgor.ccdslpledgecode = 'S' and tblexternalpledgor.ccdslpledgesubcode = 'M' then ");
                strQuery += string.Format("((dpcdsl.fn_rptexppledgebal({0},to_char(tblexternalpledgor.dtransactiondate,'dd/mm/yyyy'),tblexternalpledgor.npledgesequenceno,2)) - ", vFirmnumber);
                strQuery += string.Format("((dpcdsl.fn_rptexppledgebal({0},to_char(tblexternalpledgor.dtransactiondate,'dd/mm/yyyy'),tblexternalpledgor.npledgesequenceno,5)) + ", vFirmnumber);
                strQuery += string.Format("(dpcdsl.fn_rptexppledgebal({0},to_char(tblexternalpledgor.dtransactiondate,'dd/mm/yyyy'),tblexternalpledgor.npledgesequenceno,6)))) ", vFirmnumber);


                strQuery += string.Format("when tblexternalpledgor.ccdslpledgecode = 'D' and  tblexternalpledgor.ccdslpledgesubcode = 'C' then  0 ");
                strQuery += string.Format("when tblexternalpledgor.ccdslpledgecode = 'D' and tblexternalpledgor.ccdslpledgesubcode = 'M' then   0 ");
                strQuery += string.Format("end As ntotbal ");



                // Comma join: the cisincode condition below makes it an inner join, so a pledge
                // whose ISIN has no row in tblisin is left out.
                strQuery += string.Format("From tblexternalpledgor, tblisin ");
                strQuery += string.Format("Where tblexternalpledgor.nfirmnumber = {0} ", vFirmnumber);
                strQuery += string.Format(" and tblexternalpledgor.cisincode = tblisin.cisincode ");
                // Both bounds are inclusive. The C# pattern dd/MM/yyyy has to keep producing what
                // the Oracle mask dd/mm/yyyy reads; in .NET MM is the month, while mm would be
                // minutes.
                strQuery += string.Format("and tblexternalpledgor.dtransactiondate >=to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                strQuery += string.Format("and tblexternalpledgor.dtransactiondate <=to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));


                // No aggregate is used, so this GROUP BY works like DISTINCT over these columns
                // and folds identical entries into one row. dtransactiondate has to be grouped on
                // because the function calls use it, even though it is not selected.
                strQuery += string.Format("group by tblexternalpledgor.dtransactiondate,tblexternalpledgor.npledgesequenceno, ");
                strQuery += string.Format(" tblexternalpledgor.cisincode,tblisin.cisinshortname,tblexternalpledgor.cpledgorboid, tblexternalpledgor.cpledgeeboid, ");
                strQuery += string.Format("tblexternalpledgor.dpledgeexpdate,tblexternalpledgor.ccdslpledgecode,tblexternalpledgor.ccdslpledgesubcode ");
                // Rows come out in pledge sequence order.
                strQuery += string.Format("order by npledgesequenceno ");


                // GetSqlStringCommand wraps the finished text as a plain SQL command with no
                // parameters; ExecuteDataSet opens and closes the connection itself and fills one
                // table.
                dbCommand = currentDatabase.GetSqlStringCommand(strQuery);

                dsDataset = currentDatabase.ExecuteDataSet(dbCommand);

            }
            catch (Exception exp)
            {
                // Any failure while building or running the query is handed to
                // DALException.SendException.
                DALException.SendException(exp);

            }
            finally
            {
                // Runs whether or not the query succeeded; the null check covers a failure that
                // happens before the command exists.
                if (dbCommand != null) dbCommand.Dispose();
            }
            // The single SELECT yields exactly one result table.
            return dsDataset.Tables[0];
        }

        /// <summary>
        /// Returns one row per internal pledge group of vFirmnumber in the inclusive date range,
        /// with quantities summed over that group's tblpledgedtl rows. For branch users it keeps
        /// only pledgors whose client branch the user is allowed to see.
        /// </summary>
        public DataTable GetDataForInternalPledge(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {

            DataSet dsDataset = null;
            DbCommand dbCommand = null;
            string strQuery = string.Empty;

            try
            {
                // dinwarddate is the server's current day on every row, so in the final ORDER BY
                // the order is decided by npledgesequenceno.
                strQuery = "select trunc(sysdate) as dinwarddate,tblpledgedtl.npledgesequenceno,tblpledgedtl.cisincode, ";
                strQuery += "tblisin.cisinshortname,tblpledgedtl.cpledgorboid,tblpledgedtl.cpledgeeboid,tblpledgedtl.dpledgeexpdate, ";
                // Same code-to-status mapping as cStatus in GetDataForExternalPledge, named
                // cpledgedesc here; unlisted pairs give NULL.
                strQuery += "  case ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'A' and tblpledgedtl.ccdslpledgesubcode = 'C' then 'Pledged' ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'A' and tblpledgedtl.ccdslpledgesubcode = 'M' then 'Pledged' ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'S' and tblpledgedtl.ccdslpledgesubcode = 'C' then 'Pledged' ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'S' and tblpledgedtl.ccdslpledgesubcode = 'M' then 'Pledged' ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'C' and tblpledgedtl.ccdslpledgesubcode = 'C' then 'Cancelled' ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'C' and tblpledgedtl.ccdslpledgesubcode = 'M' then 'Cancelled' ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'D' and tblpledgedtl.ccdslpledgesubcode = 'C' then 'Closed' ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'D' and tblpledgedtl.ccdslpledgesubcode = 'M' then 'Closed' ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'N' and  tblpledgedtl.ccdslpledgesubcode = 'C' then 'Cancelled' ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'N' and tblpledgedtl.ccdslpledgesubcode = 'M' then 'Cancelled' ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'R' and  tblpledgedtl.ccdslpledgesubcode = 'C' then 'Rejected' ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'R' and tblpledgedtl.ccdslpledgesubcode = 'M' then 'Rejected' ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'T' and tblpledgedtl.ccdslpledgesubcode = 'C' then 'Transferred' ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'T' and tblpledgedtl.ccdslpledgesubcode = 'M' then 'Transferred' ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'I' and tblpledgedtl.ccdslpledgesubcode = 'C' then 'Rejected in EOD Due to Insufficient Stock' ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'P' and tblpledgedtl.ccdslpledgesubcode = 'C' then 'Closed Due to CA' ";
                strQuery += " end  as cpledgedesc, ";

                // nvl turns a missing quantity into 0 before summing, so a group whose values are
                // all NULL shows 0 instead of NULL.
                strQuery += " sum(nvl(nquantity, 0)) as ntotpledge,sum(nvl(nunpledgequantity, 0)) as ntotunpledge, sum(nvl(nconfiscatequantity, 0)) as ntotconfiscate, ";
                strQuery += " case ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'C' and tblpledgedtl.ccdslpledgesubcode = 'C' then  0 ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'C' and tblpledgedtl.ccdslpledgesubcode = 'M' then 0 ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'N' and tblpledgedtl.ccdslpledgesubcode = 'C' then 0 ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'N' and tblpledgedtl.ccdslpledgesubcode = 'M' then 0 ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'R' and tblpledgedtl.ccdslpledgesubcode = 'C' then 0 ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'R' and tblpledgedtl.ccdslpledgesubcode = 'M' then 0 ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'T' and tblpledgedtl.ccdslpledgesubcode = 'C' then 0 ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'T' and tblpledgedtl.ccdslpledgesubcode = 'M' then 0 ";
                // For A and S the balance is summed per detail row: rows of 500 - (100 + 0) and
                // 300 - (0 + 50) give 400 + 250 = 650, which equals ntotpledge minus the other two
                // totals (800 - 150).
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'A' and tblpledgedtl.ccdslpledgesubcode = 'C' then ";
                strQuery += " sum((nvl(nquantity, 0) -(nvl(nunpledgequantity, 0) + nvl(nconfiscatequantity, 0)))) ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'A' and tblpledgedtl.ccdslpledgesubcode = 'M' then ";
                strQuery += " sum((nvl(nquantity, 0) -(nvl(nunpledgequantity, 0) + nvl(nconfiscatequantity, 0)))) ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'S' and tblpledgedtl.ccdslpledgesubcode = 'C' then ";
                strQuery += " sum((nvl(nquantity, 0) - (nvl(nunpledgequantity, 0) + nvl(nconfiscatequantity, 0)))) ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'S' and tblpledgedtl.ccdslpledgesubcode = 'M' then ";
                strQuery += " sum((nvl(nquantity, 0) -(nvl(nunpledgequantity, 0) + nvl(nconfiscatequantity, 0)))) ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'D' and tblpledgedtl.ccdslpledgesubcode = 'C' then 0 ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'D' and tblpledgedtl.ccdslpledgesubcode = 'M' then 0 ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'I' and tblpledgedtl.ccdslpledgesubcode = 'C' then 0 ";
                strQuery += " when tblpledgedtl.ccdslpledgecode = 'P' and tblpledgedtl.ccdslpledgesubcode = 'C' then 0 ";
                strQuery += " end as ntotbal ";

                // tblpledgesubtype is joined on cpledgecode and cpledgesubcode, so a detail
                // without a matching subtype row drops out. These are different columns from the
                // ccdsl codes that the CASE lists test.
                strQuery += " From tblpledgedtl, tblisin, tblpledgesubtype ";

                // tblclmast is added to FROM under the same check as its join conditions below.
                // The two blocks must stay in step: the table without its conditions pairs every
                // client row with every pledge, and the conditions without the table make the
                // query fail.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    strQuery += " ,tblclmast ";
                }

                strQuery += string.Format(" Where tblpledgedtl.nfirmnumber = {0} ", vFirmnumber);
                strQuery += string.Format(" and tblpledgedtl.cisincode = tblisin.cisincode ");
                strQuery += string.Format("  and tblpledgedtl.cpledgecode = tblpledgesubtype.cpledgecode ");
                strQuery += string.Format(" and tblpledgedtl.cpledgesubcode = tblpledgesubtype.cpledgesubcode ");
                strQuery += string.Format(" and tblpledgedtl.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                strQuery += string.Format(" and tblpledgedtl.dtransactiondate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));



                // Only the exact value "Y" turns the branch filter on; any other value returns
                // every pledgor of the firm.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    // Each pledge is matched to its client record by cpledgorboid against
                    // cclientboid and by firm. It is kept only when the client's branch is in the
                    // union of the user's branches from tblInternetUser for
                    // CurrUserObj.CFINANCIALYEAR and the tbliesubbranch rows marked Callowdplogin
                    // = 'Y'.
                    strQuery += " and tblpledgedtl.cpledgorboid=tblclmast.cclientboid ";
                    strQuery += " and tblpledgedtl.nfirmnumber=tblclmast.nfirmnumber ";
                    // The financial year and login name go through SqlText because they sit inside
                    // quotes, while the firm number is a long formatted as digits. The subquery's
                    // opening parenthesis is closed at the end of the next line.
                    strQuery += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", SqlText(CurrUserObj.CFINANCIALYEAR), vFirmnumber, SqlText(CurrUserObj.LoginName));
                    strQuery += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, SqlText(CurrUserObj.LoginName));

                }


                // Every non-aggregated selected column and the two code columns the CASE lists
                // read must appear here. A column added to the select list without being added
                // here makes Oracle reject the query as not a GROUP BY expression.
                strQuery += " group by tblpledgedtl.dtransactiondate, tblpledgedtl.npledgesequenceno, ";
                strQuery += " tblpledgedtl.cisincode, tblisin.cisinshortname, ";
                strQuery += "  tblpledgedtl.cpledgorboid, tblpledgedtl.cpledgeeboid, ";
                strQuery += "  tblpledgedtl.dpledgeexpdate, tblpledgedtl.ccdslpledgecode, tblpledgedtl.ccdslpledgesubcode ";

                strQuery += " order by dinwarddate, npledgesequenceno ";

                // Runs the same way as the external query: one command without parameters and one
                // DataSet.
                dbCommand = currentDatabase.GetSqlStringCommand(strQuery);

                dsDataset = currentDatabase.ExecuteDataSet(dbCommand);

            }
            catch (Exception exp)
            {
                // Any failure while building or running the query is handed to
                // DALException.SendException.
                DALException.SendException(exp);

            }
            finally
            {
                // Disposes the command whether or not the query ran; the null check covers a
                // failure before it was created.
                if (dbCommand != null) dbCommand.Dispose();
            }


            // The single SELECT yields exactly one result table.
            return dsDataset.Tables[0];
        }
    }
}
