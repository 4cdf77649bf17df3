/*
 * Builds Oracle SQL text for the slip book reports of one firm and returns each result as a
 * DataTable, reading inward batches, per-book detail, client, branch and POA issues, stop
 * registers and POA instructions. Every public method follows the same path: it concatenates the
 * query with the firm number and dates written as dd/MM/yyyy literals, gets a command from
 * currentDatabase, runs ExecuteDataSet, passes any exception to DALException.SendException,
 * disposes the command and returns the first table. The summary methods call dpcdsl.pk_reportquery
 * functions once per row and tag rows with a flag column. The zoom methods return the detail lines
 * behind one figure, chosen by an integer or string option. No state is kept between calls beyond
 * what the base class holds, so the methods can be called in any order.
 */
using System;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;


namespace DAL.Reports
{
    /// <summary>
    /// Every method works through currentDatabase, which this class never declares and so takes
    /// from DALBase. The only thing the constructor does is pass the user object on to that base.
    /// </summary>
    public sealed class ReportChequeBookMasterDAL : DALBase
    {
        public ReportChequeBookMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Doubles every single quote so a value can sit between the quotes of a SQL literal
        /// without ending it; for example A'B becomes A''B, which Oracle reads back as A'B. Null is
        /// returned unchanged. Only the text inputs go through it, while numbers and dates are
        /// formatted straight into the query.
        /// </summary>
        private static string EscapeSqlText(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        #region Cheque Book Report
        /// <summary>
        /// Produces the day-by-day movement table for one firm between vFromDate and vTodate. An
        /// inner UNION ALL of five selects gives one row per source and date, and the outer query
        /// sums the five figure columns per date and flag. A date that appears in several sources
        /// therefore collapses into one line. The first row, from dual, is dated at vFromDate with
        /// flag 0, all others carry flag 1, and the final order by flag then date puts that row on
        /// top.
        /// </summary>
        public DataTable GetRptAllInventMaintainData(long vFirmnumber, DateTime vFromDate, DateTime vTodate)
        {
            string vQueryString = string.Empty;
            DataSet vDataSetData = null;

            DbCommand vDbCommand = null;
            try
            {
                vDataSetData = new DataSet();
                // The outer select renames the inner columns with an n prefix, and the inner
                // TOTPOA comes out as nTOTOUTWARDPOA, so anything binding these fields must use
                // the outer names.
                vQueryString = string.Format(" select a.dinwarddate,sum(a.TOTINWARD) as nTOTINWARD,sum(a.TOTOUTWARD) as nTOTOUTWARD,sum(a.TOTOUTWARDbranch) as nTOTOUTWARDbranch ,sum(a.TOTPOA) as nTOTOUTWARDPOA,sum(a.TOTDISTROY) as nTOTDISTROY,a.flag as nflag ");
                vQueryString += string.Format(" from ( ");
                // Range-start row flagged 0. Each column calls fn_rptchqinwardbalforsl with the
                // firm, the from-date as text and a code from 11 to 15, one code per column in the
                // order the aliases appear. Dual yields exactly one row, so this part always adds
                // exactly one line.
                vQueryString += string.Format("select to_date('{0}','dd/mm/yyyy') as dinwarddate, ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format("       dpcdsl.pk_reportquery.fn_rptchqinwardbalforsl({0},'{1}',11) AS TOTINWARD, ", vFirmnumber, vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format("       dpcdsl.pk_reportquery.fn_rptchqinwardbalforsl({0},'{1}',12) AS TOTOUTWARD, ", vFirmnumber, vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format("       dpcdsl.pk_reportquery.fn_rptchqinwardbalforsl({0},'{1}',13) as TOTOUTWARDbranch, ", vFirmnumber, vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format("       dpcdsl.pk_reportquery.fn_rptchqinwardbalforsl({0},'{1}',14) as TOTPOA, ", vFirmnumber, vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format("       dpcdsl.pk_reportquery.fn_rptchqinwardbalforsl({0},'{1}',15) as TOTDISTROY,0 as flag ", vFirmnumber, vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format("  From dual ");
                vQueryString += string.Format(" union all ");
                // One row per inward date in the range. The group by makes each distinct
                // dinwarddate appear once, and all five figures are computed for that date with
                // codes 2 to 6. The date is turned back into dd/mm/yyyy text because the function
                // receives its date argument as a string in every call here.
                vQueryString += string.Format(" select tblchqbookinward.dinwarddate as dinwarddate, ");
                vQueryString += string.Format("       dpcdsl.pk_reportquery.fn_rptchqinwardbalforsl({0},to_char(tblchqbookinward.dinwarddate,'dd/mm/yyyy'),2) AS TOTINWARD, ", vFirmnumber);
                vQueryString += string.Format("       dpcdsl.pk_reportquery.fn_rptchqinwardbalforsl({0},to_char(tblchqbookinward.dinwarddate,'dd/mm/yyyy'),3) AS TOTOUTWARD,  ", vFirmnumber);
                vQueryString += string.Format("       dpcdsl.pk_reportquery.fn_rptchqinwardbalforsl({0},to_char(tblchqbookinward.dinwarddate,'dd/mm/yyyy'),4) as TOTOUTWARDbranch,  ", vFirmnumber);
                vQueryString += string.Format("       dpcdsl.pk_reportquery.fn_rptchqinwardbalforsl({0},to_char(tblchqbookinward.dinwarddate,'dd/mm/yyyy'),5) as TOTPOA,  ", vFirmnumber);
                vQueryString += string.Format("       dpcdsl.pk_reportquery.fn_rptchqinwardbalforsl({0},to_char(tblchqbookinward.dinwarddate,'dd/mm/yyyy'),6) as TOTDISTROY,1 as flag  ", vFirmnumber);
                vQueryString += string.Format("  From TBLchqbookinward ");
                // The firm filter and both date bounds are inclusive, so passing the same date as
                // from and to returns that single day.
                vQueryString += string.Format(" WHERE tblchqbookinward.NFIRMNUMBER = {0}  ", vFirmnumber);
                vQueryString += string.Format("   AND tblchqbookinward.dinwarddate >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format("   AND tblchqbookinward.dinwarddate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" group by tblchqbookinward.dinwarddate ");
                vQueryString += string.Format("Union All ");
                // Client issue dates add only the outward figure, code 3, with every other column
                // zero. The NOT IN below excludes dates that already have an inward batch, because
                // the inward part has already computed code 3 for them. Without the exclusion, the
                // outer sum would count that day's outward figure twice.
                vQueryString += string.Format("select tblclientchq.dissuedon as dinwarddate, 0 AS TOTINWARD, ");
                vQueryString += string.Format("       dpcdsl.pk_reportquery.fn_rptchqinwardbalforsl({0},to_char(tblclientchq.dissuedon,'dd/mm/yyyy'), 3) AS TOTOUTWARD, ", vFirmnumber);
                vQueryString += string.Format("       0 AS TOTOUTWARDbranch, 0 as TOTPOA,0 as TOTDISTROY ,1 as flag ");
                vQueryString += string.Format("  From tblclientchq ");
                vQueryString += string.Format(" WHERE tblclientchq.NFIRMNUMBER = {0} ", vFirmnumber);
                vQueryString += string.Format("   AND tblclientchq.dissuedon >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format("   AND tblclientchq.dissuedon <= to_date('{0}', 'dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                // The subquery repeats the firm and range filters, so only inward dates inside the
                // same window can block a client issue date.
                vQueryString += string.Format("  and tblclientchq.dissuedon not in ");
                vQueryString += string.Format(" (select distinct dinwarddate  from tblchqbookinward ");
                vQueryString += string.Format(" where tblchqbookinward.nfirmnumber = {0} ", vFirmnumber);
                vQueryString += string.Format(" and tblchqbookinward.dinwarddate >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" AND tblchqbookinward.dinwarddate <= to_date('{0}', 'dd/mm/yyyy')) ", vTodate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" group by tblclientchq.dissuedon ");
                vQueryString += string.Format("Union All ");
                // Branch issue dates add only the branch figure, code 4, and are excluded on
                // inward dates for the same double-count reason. Worked case: a day with one
                // client issue and one branch issue but no inward batch gives two flag-1 rows for
                // that date. One row holds TOTOUTWARD and the other TOTOUTWARDbranch, and the
                // outer group by merges them into one line holding both.
                vQueryString += string.Format("select tblbranchchq.DISSUEDON as dinwarddate, ");
                vQueryString += string.Format("       0 AS TOTINWARD,   0 AS TOTOUTWARD, ");
                vQueryString += string.Format("       dpcdsl.pk_reportquery.fn_rptchqinwardbalforsl({0},to_char(tblbranchchq.DISSUEDON,'dd/mm/yyyy'),4) AS TOTOUTWARDbranch, ", vFirmnumber);
                vQueryString += string.Format("       0 as TOTPOA, ");
                vQueryString += string.Format("       0 as TOTDISTROY,1 as flag ");
                vQueryString += string.Format("  From tblbranchchq ");
                vQueryString += string.Format(" Where tblbranchchq.nfirmnumber =  {0} ", vFirmnumber);
                vQueryString += string.Format("   AND tblbranchchq.dissuedon >= to_date('{0}', 'dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format("   AND tblbranchchq.dissuedon <= to_date('{0}', 'dd/mm/yyyy')   ", vTodate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" and tblbranchchq.dissuedon not in ");
                vQueryString += string.Format(" (select distinct dinwarddate   From tblchqbookinward ");
                vQueryString += string.Format(" Where tblchqbookinward.nfirmnumber = {0} ", vFirmnumber);
                vQueryString += string.Format("           and tblchqbookinward.dinwarddate >= to_date('{0}', 'dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format("           AND tblchqbookinward.dinwarddate <= to_date('{0}', 'dd/mm/yyyy'))   ", vTodate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" group by tblbranchchq.dissuedon ");
                vQueryString += string.Format("Union All ");
                // POA outward dates from the per-book detail add only code 5. TOTDISTROY gets a
                // value only from the opening and inward parts, so destroyed counts appear only on
                // the first row and on inward dates.
                vQueryString += string.Format("select tblchqbookindet.dpoaoutwarddate as dinwarddate, ");
                vQueryString += string.Format("       0 AS TOTINWARD, 0 AS TOTOUTWARD, 0 AS TOTOUTWARDbranch, ");
                vQueryString += string.Format("       dpcdsl.pk_reportquery.fn_rptchqinwardbalforsl({0},to_char(tblchqbookindet.dpoaoutwarddate,'dd/mm/yyyy'),5) AS TOTPOA, ", vFirmnumber);
                vQueryString += string.Format("       0 as TOTDISTROY,1 as flag ");
                vQueryString += string.Format("  From tblchqbookindet ");
                vQueryString += string.Format("  Where tblchqbookindet.nfirmnumber = {0} ", vFirmnumber);
                vQueryString += string.Format("  AND tblchqbookindet.dpoaoutwarddate >=  to_date('{0}', 'dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format("  AND tblchqbookindet.dpoaoutwarddate <= to_date('{0}', 'dd/mm/yyyy')   ", vTodate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format("   and tblchqbookindet.dpoaoutwarddate not in ");
                vQueryString += string.Format("  (select distinct dinwarddate   From tblchqbookinward ");
                vQueryString += string.Format("   Where tblchqbookinward.nfirmnumber = {0} ", vFirmnumber);
                vQueryString += string.Format("      and tblchqbookinward.dinwarddate >=  to_date('{0}', 'dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format("      AND tblchqbookinward.dinwarddate <= to_date('{0}', 'dd/mm/yyyy') )   ", vTodate.ToString("dd/MM/yyyy"));
                // The closing parenthesis ends the inline view a, which the outer group by then
                // folds. Grouping by flag as well as date keeps the opening row apart even when
                // vFromDate itself has activity and so also has a flag-1 row.
                vQueryString += string.Format(" group by tblchqbookindet.dpoaoutwarddate ) a ");
                vQueryString += string.Format(" group by dinwarddate,flag ");
                vQueryString += string.Format("  order by flag,dinwarddate ");

                // The statement is sent as plain text with every value already written into it; no
                // parameters are attached to the command.
                vDbCommand = currentDatabase.GetSqlStringCommand(vQueryString);
                vDataSetData = currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception vExc)
            {
                // Any failure while building or running the command is handed to
                // DALException.SendException, and whether the return below is reached depends on
                // that call.
                DALException.SendException(vExc);
            }
            finally
            {
                // Disposing in finally releases the command on both the success path and the
                // failure path.
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            // Only the first table of the result is returned, which is where ExecuteDataSet places
            // the rows of this single query.
            return vDataSetData.Tables[0];
        }

        /// <summary>
        /// Returns the detail rows behind one figure of the movement table. vInvFlag picks the
        /// source, from 1 to 5. vFlag 0 asks for everything strictly before vDate, and any other
        /// value asks for vDate alone; these are the same 0 and 1 the summary puts in its flag
        /// column. A vSlipLot above zero narrows the result to books of that size, while the
        /// default 0 leaves size unfiltered. Each branch assigns the query text afresh, so only one
        /// branch's text is ever run.
        /// </summary>
        public DataTable GetRptAllInventMaintainDataZoom(long vFirmnumber, int vInvFlag, DateTime vDate, int vFlag, long vSlipLot = 0)
        {
            string vQueryString = string.Empty;
            DataSet vDataSetData = null;

            DbCommand vDbCommand = null;
            try
            {
                vDataSetData = new DataSet();
                // Inward stock: books whose number lies inside an inward batch's start and end
                // book numbers, excluding batches whose cdisbooktype is 'L'. There is no calloted
                // filter, so allotted and unallotted books both appear, with CALLOTED shown. nslip
                // counts the slips in a book; start 101 and end 125 give 125 - 101 + 1 = 25.
                if (vInvFlag == 1)
                {
                    vQueryString = string.Format(" Select tblchqbookindet.NBOOKNUMBER,tblchqbookindet.CSLIPNO,tblchqbookindet.NSTARTSLIPNO, tblchqbookindet.NENDSLIPNO, ");
                    vQueryString += string.Format("(tblchqbookindet.NENDSLIPNO - tblchqbookindet.NSTARTSLIPNO + 1) as nslip, tblchqbookindet.CALLOTED ");
                    vQueryString += string.Format("From tblchqbookindet, tblchqbookinward ");
                    vQueryString += string.Format("Where tblchqbookindet.nFirmnumber = {0} ", vFirmnumber);
                    vQueryString += string.Format("  And (tblchqbookindet.NBOOKNUMBER between tblchqbookinward.NSTARTBOOKNO and   tblchqbookinward.NENDBOOKNO) ");
                    vQueryString += string.Format("  and tblchqbookindet.nfirmnumber = tblchqbookinward.nfirmnumber and  tblchqbookinward.cdisbooktype<>'L' ");
                    // vFlag 0 uses a strict less-than on the inward date, so a batch received on
                    // vDate itself belongs only to the vFlag 1 result.
                    if (vFlag == 0)
                        vQueryString += string.Format("  and tblchqbookinward.DINWARDDATE < to_date('{0}','dd/mm/yyyy') ", vDate.ToString("dd/MM/yyyy"));
                    else
                        vQueryString += string.Format("  and tblchqbookinward.DINWARDDATE = to_date('{0}','dd/mm/yyyy') ", vDate.ToString("dd/MM/yyyy"));
                    // The lot size here is the slip count computed from each book row, not the
                    // batch's NNOOFSLIPSPERBOOK that options 3 to 5 compare.
                    if (vSlipLot > 0)
                        vQueryString += string.Format("  and (tblchqbookindet.NENDSLIPNO-tblchqbookindet.NSTARTSLIPNO+1) ={0} ", vSlipLot);
                }
                if (vInvFlag == 2)
                {
                    // Client issues: BO id, a name from DPCDSL.FN_GETNAME, and the book and slip
                    // range. The last slip is start plus count minus one, so start 101 with 25
                    // slips ends at 125.
                    vQueryString = string.Format(" Select tblClientchq.cClientboid,DPCDSL.FN_GETNAME({0}, tblClientchq.cClientboid, 'Client') as Clientname, ", vFirmnumber);
                    vQueryString += string.Format(" tblClientchq.nBooknumber,tblClientchq.CSLIPNO,tblClientchq.nStartChequeno,tblClientchq.nStartChequeno + tblClientchq.nTotalCheques - 1 as nEndCheqno, ");
                    vQueryString += string.Format(" tblClientchq.nTotalCheques  From tblClientchq tblClientchq ");
                    vQueryString += string.Format(" Where tblClientchq.nFirmnumber = {0} ", vFirmnumber);
                    if (vFlag == 0)
                        vQueryString += string.Format(" And tblClientchq.dIssuedon < to_date('{0}','dd/mm/yyyy') ", vDate.ToString("dd/MM/yyyy"));
                    else
                        vQueryString += string.Format(" And tblClientchq.dIssuedon = to_date('{0}','dd/mm/yyyy') ", vDate.ToString("dd/MM/yyyy"));
                    // Two kinds of rows are dropped here. 'L' type books are excluded, and so is
                    // any book number listed in tblbranchchqdet for the same firm, which the NOT
                    // EXISTS removes so it never shows up as a client issue.
                    vQueryString += string.Format(" and tblclientchq.cdisbooktype<>'L' ");
                    vQueryString += string.Format(" and not exists ");
                    vQueryString += string.Format("(select 'X' from tblbranchchqdet ");
                    vQueryString += string.Format(" where tblbranchchqdet.nfirmnumber = {0} ", vFirmnumber);
                    vQueryString += string.Format("          and tblbranchchqdet.nbooknumber = tblclientchq.nbooknumber) ");

                    // Lot size is compared with the issue row's NTOTALCHEQUES.
                    if (vSlipLot > 0)
                        vQueryString += string.Format("  and tblClientchq.NTOTALCHEQUES ={0} ", vSlipLot);
                }
                if (vInvFlag == 3)
                {
                    // Branch issues. Several columns are aliased to the client query's names
                    // (Clientname, nStartChequeno, nEndCheqno, nTotalCheques), and CSLIPNO is a
                    // single space. Here the start and end are book numbers, so nTotalCheques
                    // counts books, not slips; books 11 to 20 give 10.
                    vQueryString = string.Format(" Select tblbranchchq.CBRANCHCODE,tblbrmast.cbranchname as Clientname, ' ' as CSLIPNO,");
                    vQueryString += string.Format(" tblbranchchq.NSTARTBOOKNO as nStartChequeno,tblbranchchq.NENDBOOKNO as nEndCheqno, ");
                    vQueryString += string.Format(" (tblbranchchq.NENDBOOKNO-tblbranchchq.NSTARTBOOKNO+1) as nTotalCheques ");
                    vQueryString += string.Format(" From tblbranchchq tblbranchchq,tblbrmast,tblchqbookinward ");
                    // The (+) marks make the join to tblbrmast an Oracle outer join, so an issue
                    // whose branch code has no master row still appears, with an empty Clientname.
                    vQueryString += string.Format(" Where tblbranchchq.nFirmnumber = {0} and tblbranchchq.cbranchcode=tblbrmast.cbranchcode(+) ", vFirmnumber);
                    vQueryString += string.Format(" and tblbranchchq.nfirmnumber=tblbrmast.nfirmnumber(+) ");
                    if (vFlag == 0)
                        vQueryString += string.Format(" And tblbranchchq.dIssuedon<to_date('{0}','dd/mm/yyyy') ", vDate.ToString("dd/MM/yyyy"));
                    else
                        vQueryString += string.Format(" And tblbranchchq.dIssuedon=to_date('{0}','dd/mm/yyyy') ", vDate.ToString("dd/MM/yyyy"));
                    // Each issue is tied to the inward batch whose book range holds its first
                    // book, and that link is what makes the batch's NNOOFSLIPSPERBOOK available to
                    // the lot filter.
                    vQueryString += string.Format(" and tblbranchchq.NSTARTBOOKNO between tblchqbookinward.NSTARTBOOKNO and tblchqbookinward.NENDBOOKNO  ");
                    vQueryString += string.Format(" and tblbranchchq.nfirmnumber = tblchqbookinward.nfirmnumber ");
                    if (vSlipLot > 0)
                        vQueryString += string.Format(" and tblchqbookinward.NNOOFSLIPSPERBOOK ={0} ", vSlipLot);
                }
                if (vInvFlag == 4)
                {
                    // POA outward: books marked calloted = 'Y' and dated by dpoaoutwarddate,
                    // mapped to their inward batch by book number, with columns under the shared
                    // names.
                    vQueryString = string.Format("    Select NBOOKNUMBER as nBooknumber,tblchqbookindet.CSLIPNO,tblchqbookindet.NSTARTSLIPNO as nStartChequeno,tblchqbookindet.NENDSLIPNO as nEndCheqno, ");
                    vQueryString += string.Format("(tblchqbookindet.NENDSLIPNO-tblchqbookindet.NSTARTSLIPNO+1) nTotalCheques ");
                    vQueryString += string.Format("from tblchqbookinward,tblchqbookindet ");
                    vQueryString += string.Format("where tblchqbookinward.nfirmnumber = {0} ", vFirmnumber);
                    vQueryString += string.Format("and tblchqbookinward.nfirmnumber=tblchqbookindet.nfirmnumber ");
                    vQueryString += string.Format(" and tblchqbookindet.nbooknumber between tblchqbookinward.nstartbookno and tblchqbookinward.nendbookno ");
                    if (vFlag == 0)
                        vQueryString += string.Format(" and tblchqbookindet.dpoaoutwarddate < to_date('{0}','dd/mm/yyyy') ", vDate.ToString("dd/MM/yyyy"));
                    else
                        vQueryString += string.Format(" and tblchqbookindet.dpoaoutwarddate = to_date('{0}','dd/mm/yyyy') ", vDate.ToString("dd/MM/yyyy"));
                    vQueryString += string.Format(" and tblchqbookindet.calloted='Y'");
                    if (vSlipLot > 0)
                        vQueryString += string.Format(" and tblchqbookinward.NNOOFSLIPSPERBOOK  ={0} ", vSlipLot);
                }
                if (vInvFlag == 5)
                {
                    // Destroyed books: calloted = 'D' within non-'L' batches. Unlike option 4, the
                    // date tested is the batch's inward date rather than a date on the book row.
                    vQueryString = string.Format(" Select NBOOKNUMBER as nBooknumber,tblchqbookindet.CSLIPNO, ");
                    vQueryString += string.Format(" tblchqbookindet.NSTARTSLIPNO as nStartChequeno,tblchqbookindet.NENDSLIPNO as nEndCheqno, ");
                    vQueryString += string.Format(" (tblchqbookindet.NENDSLIPNO-tblchqbookindet.NSTARTSLIPNO+1) nTotalCheques  ");
                    vQueryString += string.Format("  from tblchqbookinward,tblchqbookindet ");
                    vQueryString += string.Format("  where tblchqbookinward.nfirmnumber = {0} ", vFirmnumber);
                    vQueryString += string.Format("  and tblchqbookinward.nfirmnumber=tblchqbookindet.nfirmnumber ");
                    vQueryString += string.Format("  and tblchqbookindet.nbooknumber between tblchqbookinward.nstartbookno and tblchqbookinward.nendbookno ");
                    vQueryString += string.Format(" and tblchqbookinward.cdisbooktype<>'L' ");
                    if (vFlag == 0)
                        vQueryString += string.Format("  and tblchqbookinward.dinwarddate < to_date('{0}','dd/mm/yyyy') ", vDate.ToString("dd/MM/yyyy"));
                    else
                        vQueryString += string.Format("  and tblchqbookinward.dinwarddate = to_date('{0}','dd/mm/yyyy') ", vDate.ToString("dd/MM/yyyy"));
                    vQueryString += string.Format("  and tblchqbookindet.calloted='D' ");
                    if (vSlipLot > 0)
                        vQueryString += string.Format(" and tblchqbookinward.NNOOFSLIPSPERBOOK = {0}  ", vSlipLot);
                }

                // When vInvFlag is none of 1 to 5, no branch runs and the command is created from
                // an empty string.
                vDbCommand = currentDatabase.GetSqlStringCommand(vQueryString);
                vDataSetData = currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception vExc)
            {
                DALException.SendException(vExc);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return vDataSetData.Tables[0];
        }


        /// <summary>
        /// Breaks the movement table down by lot size, meaning slips per book, so each row carries
        /// nslipbook as well as a date. Five parts are joined by UNION ALL without an outer sum,
        /// and each part has its own nflag from 0 to 4, so one date and size can yield several
        /// rows. The final order by nslipbook, dinwarddate, nflag keeps one size together, with its
        /// opening row first.
        /// </summary>
        public DataTable GetRptLotWiseInventMaintainData(long vFirmnumber, DateTime vFromDate, DateTime vTodate)
        {
            string vQueryString = string.Empty;
            DataSet vDataSetData = null;

            DbCommand vDbCommand = null;
            try
            {
                vDataSetData = new DataSet();
                // Opening part: every lot size seen in inward batches before vFromDate, each dated
                // at vFromDate and computed with fn_rptchqinwardslipbal codes 11 to 15. The group
                // by still splits rows by the old inward date, so a size received on three earlier
                // days yields three identical rows, and DISTINCT reduces them to one.
                vQueryString = string.Format("select distinct to_date('{0}', 'dd/mm/yyyy') as dinwarddate,tblchqbookinward.NNOOFSLIPSPERBOOK as nslipbook, ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" dpcdsl.pk_reportquery.fn_rptchqinwardslipbal({0},tblchqbookinward.NNOOFSLIPSPERBOOK,'{1}',11) AS nTOTINWARD, ", vFirmnumber, vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" dpcdsl.pk_reportquery.fn_rptchqinwardslipbal({0},tblchqbookinward.NNOOFSLIPSPERBOOK,'{1}',12)  AS nTOTOUTWARD, ", vFirmnumber, vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" dpcdsl.pk_reportquery.fn_rptchqinwardslipbal({0},tblchqbookinward.NNOOFSLIPSPERBOOK,'{1}',13)  as nTOTOUTWARDbranch, ", vFirmnumber, vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" dpcdsl.pk_reportquery.fn_rptchqinwardslipbal({0},tblchqbookinward.NNOOFSLIPSPERBOOK,'{1}', 14)  as nTOTOUTWARDPOA, ", vFirmnumber, vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" dpcdsl.pk_reportquery.fn_rptchqinwardslipbal({0},tblchqbookinward.NNOOFSLIPSPERBOOK,'{1}', 15)  as nTOTDISTROY, ", vFirmnumber, vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" 0 as nflag  From tblchqbookinward ");
                vQueryString += string.Format(" Where tblchqbookinward.nfirmnumber = {0} ", vFirmnumber);
                // The comparison is strictly before vFromDate, so batches received on the
                // from-date itself appear only in the inward part below.
                vQueryString += string.Format(" AND tblchqbookinward.dinwarddate < to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" group by tblchqbookinward.dinwarddate, tblchqbookinward.NNOOFSLIPSPERBOOK ");
                vQueryString += string.Format(" Union All ");
                // Inward part: one row per inward date and lot size in the range, with all five
                // figures from codes 2 to 6 and nflag 1.
                vQueryString += string.Format(" select tblchqbookinward.dinwarddate as dinwarddate, ");
                vQueryString += string.Format(" tblchqbookinward.NNOOFSLIPSPERBOOK as nslipbook, ");
                vQueryString += string.Format(" dpcdsl.pk_reportquery.fn_rptchqinwardslipbal({0},tblchqbookinward.NNOOFSLIPSPERBOOK,to_char(tblchqbookinward.dinwarddate,'dd/mm/yyyy'), 2) AS nTOTINWARD, ", vFirmnumber);
                vQueryString += string.Format(" dpcdsl.pk_reportquery.fn_rptchqinwardslipbal({0},tblchqbookinward.NNOOFSLIPSPERBOOK,to_char(tblchqbookinward.dinwarddate,'dd/mm/yyyy'), 3) AS nTOTOUTWARD, ", vFirmnumber);
                vQueryString += string.Format(" dpcdsl.pk_reportquery.fn_rptchqinwardslipbal({0}, tblchqbookinward.NNOOFSLIPSPERBOOK,to_char(tblchqbookinward.dinwarddate,'dd/mm/yyyy'), 4) as nTOTOUTWARDbranch, ", vFirmnumber);
                vQueryString += string.Format(" dpcdsl.pk_reportquery.fn_rptchqinwardslipbal({0}, tblchqbookinward.NNOOFSLIPSPERBOOK,to_char(tblchqbookinward.dinwarddate,'dd/mm/yyyy'), 5) as nTOTOUTWARDPOA, ", vFirmnumber);
                vQueryString += string.Format(" dpcdsl.pk_reportquery.fn_rptchqinwardslipbal({0}, tblchqbookinward.NNOOFSLIPSPERBOOK,to_char(tblchqbookinward.dinwarddate,'dd/mm/yyyy'), 6) as nTOTDISTROY, ", vFirmnumber);
                vQueryString += string.Format(" 1 as nflag ");
                vQueryString += string.Format(" From tblchqbookinward ");
                vQueryString += string.Format(" Where tblchqbookinward.nfirmnumber = {0} ", vFirmnumber);
                vQueryString += string.Format(" AND tblchqbookinward.dinwarddate >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" AND tblchqbookinward.dinwarddate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" group by tblchqbookinward.dinwarddate, tblchqbookinward.NNOOFSLIPSPERBOOK ");
                vQueryString += string.Format(" Union All ");
                // Client part: the lot size is the issue's NTOTALCHEQUES, and only code 3 is
                // computed. The NOT EXISTS drops any date and size pair that the inward part
                // already produced, meaning an inward batch on the same day with the same slips
                // per book. This keeps the outward figure for that pair from being shown twice.
                vQueryString += string.Format(" select tblclientchq.dissuedon as dinwarddate,tblclientchq.NTOTALCHEQUES as nslipbook,0 AS nTOTINWARD, ");
                vQueryString += string.Format(" dpcdsl.pk_reportquery.fn_rptchqinwardslipbal({0},tblclientchq.NTOTALCHEQUES,to_char(tblclientchq.dissuedon,'dd/mm/yyyy'), 3) AS nTOTOUTWARD, ", vFirmnumber);
                vQueryString += string.Format(" 0 AS nTOTOUTWARDbranch, 0 AS nTOTOUTWARDPOA, 0 as nTOTDISTROY,  2 as nflag ");
                vQueryString += string.Format(" From tblclientchq ");
                vQueryString += string.Format(" Where tblclientchq.nfirmnumber = {0} ", vFirmnumber);
                vQueryString += string.Format(" AND tblclientchq.dissuedon >= to_date('{0}', 'dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" AND tblclientchq.dissuedon <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" and not exists ");
                vQueryString += string.Format(" (select 'x'  From tblchqbookinward ");
                vQueryString += string.Format(" Where tblchqbookinward.nfirmnumber =  {0} ", vFirmnumber);
                vQueryString += string.Format(" and tblchqbookinward.dinwarddate >= to_date('{0}', 'dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" AND tblchqbookinward.dinwarddate <=  to_date('{0}', 'dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" and tblclientchq.dissuedon = tblchqbookinward.dinwarddate ");
                vQueryString += string.Format(" and tblclientchq.NTOTALCHEQUES =  tblchqbookinward.NNOOFSLIPSPERBOOK) ");
                vQueryString += string.Format(" group by tblclientchq.dissuedon, tblclientchq.NTOTALCHEQUES ");
                vQueryString += string.Format(" Union All ");
                // Branch part: branch rows carry no lot size of their own. The inline view tbltemp
                // pairs in-range branch issues with the inward batch whose book range holds their
                // start book and exposes that batch's slips per book as nslipbook. Code 4 is then
                // computed per date and size, with nflag 3.
                vQueryString += string.Format(" select tblbranchchq.DISSUEDON as dinwarddate,tbltemp.nslipbook,0 AS nTOTINWARD,0 AS nTOTOUTWARD, ");
                vQueryString += string.Format(" dpcdsl.pk_reportquery.fn_rptchqinwardslipbal({0},tbltemp.nslipbook, to_char(tblbranchchq.DISSUEDON,'dd/mm/yyyy'),4) AS nTOTOUTWARDbranch,  ", vFirmnumber);
                vQueryString += string.Format(" 0 AS nTOTOUTWARDPOA, 0 as nTOTDISTROY, 3 as nflag ");
                vQueryString += string.Format(" From tblbranchchq, ");
                vQueryString += string.Format(" (select tblchqbookinward.nnoofslipsperbook as nslipbook,tblchqbookinward.nstartbookno, tblchqbookinward.nendbookno ");
                vQueryString += string.Format(" From tblchqbookinward, tblbranchchq ");
                vQueryString += string.Format(" where tblbranchchq.nstartbookno between tblchqbookinward.nstartbookno    and tblchqbookinward.nendbookno ");
                vQueryString += string.Format(" and tblbranchchq.nfirmnumber = tblchqbookinward.nfirmnumber ");
                vQueryString += string.Format(" AND tblbranchchq.dissuedon >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" AND tblbranchchq.dissuedon <= to_date('{0}', 'dd/mm/yyyy')) tbltemp ", vTodate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" Where tblbranchchq.nfirmnumber =  {0} ", vFirmnumber);
                vQueryString += string.Format(" AND tblbranchchq.dissuedon >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" AND tblbranchchq.dissuedon <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                // The book-range match is repeated against tbltemp so each branch row joins only
                // to the batch that contains its start book, not to every batch in the view.
                vQueryString += string.Format(" and tblbranchchq.nstartbookno between tbltemp.nstartbookno and  tbltemp.nendbookno ");
                // A branch issue is skipped when an inward batch received that same day holds its
                // start book, because the inward part already reports code 4 for that date and
                // that batch's size.
                vQueryString += string.Format(" and not exists ");
                vQueryString += string.Format(" (select 'x'    From tblchqbookinward, tblchqbookindet ");
                vQueryString += string.Format(" Where tblchqbookinward.nfirmnumber =   {0} ", vFirmnumber);
                vQueryString += string.Format(" and tblchqbookinward.dinwarddate >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" AND tblchqbookinward.dinwarddate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" and tblbranchchq.dissuedon = tblchqbookinward.dinwarddate ");
                vQueryString += string.Format(" and tblbranchchq.nstartbookno between tblchqbookinward.nstartbookno and tblchqbookinward.nendbookno) ");
                vQueryString += string.Format(" group by tblbranchchq.dissuedon, tbltemp.nslipbook ");
                vQueryString += string.Format(" Union All ");
                // POA part: tbltemp maps detail books to their inward batch's slips per book, and
                // code 5 is computed per POA outward date and size, with nflag 4.
                vQueryString += string.Format(" select tblchqbookindet.dpoaoutwarddate as dinwarddate, tbltemp.nslipbook, 0 AS nTOTINWARD, 0 AS nTOTOUTWARD, 0 as nTOTOUTWARDbranch, ");
                vQueryString += string.Format(" dpcdsl.pk_reportquery.fn_rptchqinwardslipbal({0},tbltemp.nslipbook,to_char(tblchqbookindet.dpoaoutwarddate,'dd/mm/yyyy'), 5) AS nTOTOUTWARDPOA,  ", vFirmnumber);
                vQueryString += string.Format(" 0 as nTOTDISTROY,  4 as nflag ");
                vQueryString += string.Format(" From tblchqbookindet, ");
                vQueryString += string.Format(" (select tblchqbookinward.nnoofslipsperbook as nslipbook, tblchqbookinward.nstartbookno,  tblchqbookinward.nendbookno ");
                vQueryString += string.Format(" from tblchqbookinward, tblchqbookindet ");
                vQueryString += string.Format(" where tblchqbookindet.nbooknumber between  tblchqbookinward.nstartbookno and    tblchqbookinward.nendbookno ");
                vQueryString += string.Format(" and tblchqbookindet.nfirmnumber =  tblchqbookinward.nfirmnumber) tbltemp ");
                vQueryString += string.Format(" Where tblchqbookindet.nfirmnumber =  {0} ", vFirmnumber);
                vQueryString += string.Format(" AND tblchqbookindet.dpoaoutwarddate >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" AND tblchqbookindet.dpoaoutwarddate <=  to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" and tblchqbookindet.nbooknumber between tbltemp.nstartbookno and  tbltemp.nendbookno ");
                // A POA book is skipped when an inward batch received on its POA outward date
                // holds its number, because the inward part already reports code 5 for that
                // date.
                vQueryString += string.Format(" and not exists ");
                vQueryString += string.Format(" (select 'x'  From tblchqbookinward ");
                vQueryString += string.Format(" Where tblchqbookinward.nfirmnumber =  {0} ", vFirmnumber);
                vQueryString += string.Format(" and tblchqbookinward.dinwarddate >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" AND tblchqbookinward.dinwarddate <= to_date('{0}', 'dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" and tblchqbookindet.dpoaoutwarddate = tblchqbookinward.dinwarddate ");
                vQueryString += string.Format(" and tblchqbookindet.nbooknumber between  tblchqbookinward.nstartbookno and   tblchqbookinward.nendbookno) ");
                vQueryString += string.Format(" group by tblchqbookindet.dpoaoutwarddate, tbltemp.nslipbook ");
                vQueryString += string.Format(" order by nslipbook, dinwarddate, nflag ");
                vDbCommand = currentDatabase.GetSqlStringCommand(vQueryString);
                vDataSetData = currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception vExc)
            {
                DALException.SendException(vExc);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return vDataSetData.Tables[0];
        }

        /// <summary>
        /// Lists slip books issued to POA holders in the date range, with four instruction counts
        /// per book, ordered by account name. Up to three optional filters are gathered in
        /// vPOACondition and appended after the fixed conditions. Each filter applies only when its
        /// switch on the parameter object is true and its text values are not blank, and the
        /// filters can combine.
        /// </summary>
        public DataTable GetRptChqBookIssueToPoaData(RCheqbookIssueInfoSC vReportCheckBookMasterParam)
        {
            string vQueryString = string.Empty;
            string vPOACondition = string.Empty;
            DataSet vDataSetData = null;

            DbCommand vDbCommand = null;
            try
            {
                vDataSetData = new DataSet();
                // Code filter: with CODE set and both bounds given, this is an inclusive range on
                // CMASTERPOAID. The comparison is on text, so ids of unequal length compare
                // character by character; for example '10' falls between '1' and '2'.
                if (!string.IsNullOrWhiteSpace(vReportCheckBookMasterParam.CFROMCODE)
                    && !string.IsNullOrWhiteSpace(vReportCheckBookMasterParam.CTOCODE)
                    && vReportCheckBookMasterParam.CODE)
                    vPOACondition += string.Format(" and tblpoachq.CMASTERPOAID>='{0}' and tblpoachq.CMASTERPOAID<='{1}' ",
                        EscapeSqlText(vReportCheckBookMasterParam.CFROMCODE), EscapeSqlText(vReportCheckBookMasterParam.CTOCODE));

                // Name filter: with ALPHA set and both bounds given, this is the same inclusive
                // text range applied to the account name.
                if (!string.IsNullOrWhiteSpace(vReportCheckBookMasterParam.CFROMDESC)
                    && !string.IsNullOrWhiteSpace(vReportCheckBookMasterParam.CTODESC)
                    && vReportCheckBookMasterParam.ALPHA)
                    vPOACondition += string.Format(" and tblpoaassignment.CACCOUNTNAME>='{0}' and tblpoaassignment.CACCOUNTNAME<='{1}' ",
                        EscapeSqlText(vReportCheckBookMasterParam.CFROMDESC), EscapeSqlText(vReportCheckBookMasterParam.CTODESC));

                // Single-id filter: with NONE set, IN followed by one quoted literal compares
                // CMASTERPOAID with that one value, which is the same as an equality test.
                if (!string.IsNullOrWhiteSpace(vReportCheckBookMasterParam.UDSOTHERS)
                    && vReportCheckBookMasterParam.NONE)
                    vPOACondition += string.Format(" and tblpoachq.CMASTERPOAID in '{0}'   ", EscapeSqlText(vReportCheckBookMasterParam.UDSOTHERS));

                vQueryString = string.Format("Select tblpoachq.nBooknumber,tblpoachq.dIssuedon  as dIssuedon,tblpoachq.CMASTERPOAID,tblpoaassignment.CACCOUNTNAME, ");
                vQueryString += string.Format("tblpoachq.cslipno,tblpoachq.nStartChequeno,tblpoachq.nStartChequeno + (tblpoachq.nTotalcheques - 1) as nEndchequeno,tblpoachq.nTotalcheques, ");

                // Each count calls fn_instructionpoa with the firm, the POA id, cslipno, the first
                // slip, the last slip (start plus total minus one) and a code. The codes 3, 5, 4
                // and 10 pair with the aliases nonmrk, noffmrk, ninterdepository and nearlypay, in
                // that order. For example, a book starting at 51 with 50 slips is passed 51 and
                // 100.
                vQueryString += string.Format("dpcdsl.pk_reportquery.fn_instructionpoa({0},tblpoachq.CMASTERPOAID,tblpoachq.cslipno,tblpoachq.nstartchequeno,tblpoachq.nstartchequeno +" +
                       "  tblpoachq.ntotalcheques - 1,3) as nonmrk, ", vReportCheckBookMasterParam.NFIRMNUMBER);
                vQueryString += string.Format("dpcdsl.pk_reportquery.fn_instructionpoa({0},tblpoachq.CMASTERPOAID,tblpoachq.cslipno,tblpoachq.nstartchequeno,tblpoachq.nstartchequeno +" +
                   "  tblpoachq.ntotalcheques - 1,5) as noffmrk,  ", vReportCheckBookMasterParam.NFIRMNUMBER);
                vQueryString += string.Format("dpcdsl.pk_reportquery.fn_instructionpoa({0},tblpoachq.CMASTERPOAID, tblpoachq.cslipno,tblpoachq.nstartchequeno,tblpoachq.nstartchequeno +" +
                    " tblpoachq.ntotalcheques - 1, 4) as ninterdepository, ", vReportCheckBookMasterParam.NFIRMNUMBER);
                vQueryString += string.Format("dpcdsl.pk_reportquery.fn_instructionpoa({0},tblpoachq.CMASTERPOAID,tblpoachq.cslipno,tblpoachq.nstartchequeno,tblpoachq.nstartchequeno +" +
                    "  tblpoachq.ntotalcheques - 1, 10) as nearlypay ", vReportCheckBookMasterParam.NFIRMNUMBER);
                // The join to the assignment is inner on both id and firm, so a book whose POA has
                // no assignment row for that firm is left out.
                vQueryString += string.Format(" From tblpoaassignment, tblpoachq ");
                vQueryString += string.Format("Where tblpoachq.CMASTERPOAID = tblpoaassignment.CMASTERPOAID ");
                vQueryString += string.Format("And tblpoachq.nFirmnumber = tblpoaassignment.nFirmnumber ");
                vQueryString += string.Format("And tblpoachq.nFirmnumber = {0} ", vReportCheckBookMasterParam.NFIRMNUMBER);
                // Both ends of the issue date range are inclusive.
                vQueryString += string.Format("and tblpoachq.dIssuedon >= to_date('{0}', 'dd/mm/yyyy') ", vReportCheckBookMasterParam.DFROMDATE.ToString("dd/MM/yyyy"));
                vQueryString += string.Format("And tblpoachq.dIssuedon <=  to_date('{0}', 'dd/mm/yyyy') ", vReportCheckBookMasterParam.DTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(vPOACondition))
                    vQueryString += string.Format("{0}", vPOACondition);
                vQueryString += string.Format("order by tblpoaassignment.CACCOUNTNAME ");
                vDbCommand = currentDatabase.GetSqlStringCommand(vQueryString);
                vDataSetData = currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception vExc)
            {
                DALException.SendException(vExc);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return vDataSetData.Tables[0];
        }

        /// <summary>
        /// Returns each POA id and account name that has at least one book issued to the firm in
        /// the date range. DISTINCT collapses the one row per book that the join would otherwise
        /// give. A null or blank vMasterPOAID skips the id filter and lists every such POA; any
        /// other value is escaped and matched exactly.
        /// </summary>
        public DataTable GetPOAListData(long vNFirmnumber, DateTime vFromDate, DateTime vToDate, string vMasterPOAID)
        {
            string vQueryString = string.Empty;
            DataSet vDataSetData = null;

            DbCommand vDbCommand = null;
            try
            {
                vDataSetData = new DataSet();
                vQueryString = string.Format(" select distinct tblpoaassignment.nfirmnumber,tblpoaassignment.caccountname as cpoaname, tblpoaassignment.cmasterpoaid as cmasterpoaid  ");
                vQueryString += string.Format("  from tblpoaassignment, tblpoachq ");
                vQueryString += string.Format("  where tblpoachq.cmasterpoaid = tblpoaassignment.cmasterpoaid ");
                vQueryString += string.Format("  and tblpoachq.nfirmnumber = tblpoaassignment.nfirmnumber ");
                vQueryString += string.Format("  and tblpoachq.nfirmnumber = {0} ", vNFirmnumber);
                vQueryString += string.Format("  and tblpoachq.dissuedon >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                vQueryString += string.Format("  and tblpoachq.dissuedon <= to_date('{0}', 'dd/mm/yyyy') ", vToDate.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(vMasterPOAID))
                    vQueryString += string.Format("  and tblpoaassignment.cmasterpoaid = '{0}' ", EscapeSqlText(vMasterPOAID));

                vDbCommand = currentDatabase.GetSqlStringCommand(vQueryString);
                vDataSetData = currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception vExc)
            {
                DALException.SendException(vExc);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return vDataSetData.Tables[0];
        }

        /// <summary>
        /// Returns the POA instructions in a serial range for one POA id. vOption picks one source
        /// by its exact, case-sensitive text, or "All" joins the four sources with UNION, which
        /// also removes rows repeated across sources. Each part shows the serial through
        /// DECODE(SIGN(...)): a negative serial reads 'Closure' and any other serial becomes its
        /// text. An Instructiontype literal tells the sources apart.
        /// </summary>
        public DataTable GetPoaIssueZoomData(long vFirmnumber, string vPoamasterid, long vFromslipno, long vToslipno, string vOption)
        {
            string vQueryString = string.Empty;
            DataSet vDataSetData = null;

            DbCommand vDbCommand = null;
            try
            {
                vDataSetData = new DataSet();
                // The id is escaped once here and reused in every part.
                string vSafePoamasterid = EscapeSqlText(vPoamasterid);
                if (vOption == "OnMarket" || vOption == "All")
                {
                    vQueryString = string.Format("Select tblonmarket.cslipno,decode(sign(tblonmarket.NSERIALNO),-1,'Closure',to_char(tblonmarket.NSERIALNO)) as nSerialno, ");
                    vQueryString += string.Format("  tblOnmarket.dDateofissue,tblOnmarket.dExecutiondate,tblOnmarket.cIsincode, ");
                    vQueryString += string.Format("   dpcdsl.fn_getname({0}, tblOnmarket.cIsincode, 'Isin') as Isinname, ", vFirmnumber);
                    vQueryString += string.Format("  tblOnmarket.nQuantity,'On Market' as Instructiontype ");
                    vQueryString += string.Format(" From tblOnmarket tblOnmarket ");
                    vQueryString += string.Format(" Where tblOnmarket.nFirmnumber = {0} ", vFirmnumber);
                    // The EXISTS is not tied to the outer row. It only checks that the POA id has
                    // at least one book meeting the start and count bounds, and when it does, the
                    // outer filters alone decide which instructions appear.
                    vQueryString += string.Format("  And exists (select 'X' from tblpoachq ");
                    vQueryString += string.Format("  where tblpoachq.nfirmnumber = {0} ", vFirmnumber);
                    vQueryString += string.Format("  and tblpoachq.CMASTERPOAID = '{0}' ", vSafePoamasterid);
                    vQueryString += string.Format("  and tblpoachq.nstartchequeno >= {0} ", vFromslipno);
                    vQueryString += string.Format("   and (tblpoachq.ntotalcheques - tblpoachq.nstartchequeno + 1) <= {0}) ", vToslipno);
                    // On-market and early pay-in both read tblOnmarket and differ only in
                    // nFiletype, which is 3 here and 10 in the early pay-in part.
                    vQueryString += string.Format("  And tblOnmarket.nFiletype = 3 ");
                    // The serial range is inclusive. A negative closure serial is returned only
                    // when vFromslipno is at or below it.
                    vQueryString += string.Format("  And tblOnmarket.nSerialno >= {0} and tblOnmarket.nSerialno <= {1} ", vFromslipno, vToslipno);
                    vQueryString += string.Format("  And tblOnmarket.cPoainstruction = 'Y' ");
                }
                if (vOption == "OffMarket" || vOption == "All")
                {
                    // UNION is added only for "All", because the on-market text is already in
                    // place then; for a single option this part starts the query.
                    if (vOption == "All")
                        vQueryString += string.Format(" Union ");
                    // Off-market and inter-depository parts have no file-type filter, unlike the
                    // two tblOnmarket parts.
                    vQueryString += string.Format(" Select tblOffmarket.cslipno,decode(sign(tbloffmarket.NSERIALNO), -1,'Closure', to_char(tbloffmarket.NSERIALNO)) as nSerialno, ");
                    vQueryString += string.Format("       tblOffmarket.dDateofissue,tblOffmarket.dExecutiondate,tblOffmarket.cIsincode, ");
                    vQueryString += string.Format("       dpcdsl.fn_getname({0}, tblOffmarket.cIsincode, 'Isin') as Isinname, ", vFirmnumber);
                    vQueryString += string.Format("       tblOffmarket.nQuantity,'Off Market' as Instructiontype ");
                    vQueryString += string.Format("  From tblOffmarket tblOffmarket ");
                    vQueryString += string.Format(" Where tblOffmarket.nFirmnumber = {0} ", vFirmnumber);
                    vQueryString += string.Format("   And exists (select 'X' from tblpoachq ");
                    vQueryString += string.Format("         where tblpoachq.nfirmnumber = {0} ", vFirmnumber);
                    vQueryString += string.Format("           and tblpoachq.CMASTERPOAID = '{0}' ", vSafePoamasterid);
                    vQueryString += string.Format("           and tblpoachq.nstartchequeno >=  {0} ", vFromslipno);
                    vQueryString += string.Format("           and (tblpoachq.ntotalcheques - tblpoachq.nstartchequeno + 1) <= {0}) ", vToslipno);
                    vQueryString += string.Format("   And tblOffmarket.nSerialno >= {0} and tblOffmarket.nSerialno <= {1} ", vFromslipno, vToslipno);
                    vQueryString += string.Format("   And tblOffmarket.cPoainstruction = 'Y' ");
                }
                if (vOption == "Interdepository" || vOption == "All")
                {
                    if (vOption == "All")
                        vQueryString += string.Format(" Union ");
                    vQueryString += string.Format("Select tblInterdepository.cslipno,decode(sign(tblinterdepository.NSERIALNO),-1,'Closure', to_char(tblinterdepository.NSERIALNO)) as nSerialno, ");
                    vQueryString += string.Format("       tblInterdepository.dDateofissue,tblInterdepository.dExecutiondate, ");
                    vQueryString += string.Format("       tblInterdepository.cIsincode,dpcdsl.fn_getname({0}, tblInterdepository.cIsincode, 'Isin') as Isinname, ", vFirmnumber);
                    vQueryString += string.Format("       tblInterdepository.nQuantity,'InterDepository' as Instructiontype ");
                    vQueryString += string.Format("  From tblInterdepository tblInterdepository ");
                    vQueryString += string.Format(" Where tblInterdepository.nFirmnumber = {0} ", vFirmnumber);
                    vQueryString += string.Format("   And exists (select 'X' from tblpoachq where tblpoachq.nfirmnumber =  {0} ", vFirmnumber);
                    vQueryString += string.Format("           and tblpoachq.CMASTERPOAID = '{0}' ", vSafePoamasterid);
                    vQueryString += string.Format("           and tblpoachq.nstartchequeno >=  {0} ", vFromslipno);
                    vQueryString += string.Format("           and (tblpoachq.ntotalcheques - tblpoachq.nstartchequeno + 1) <= {0}) ", vToslipno);
                    vQueryString += string.Format("   And tblInterdepository.nSerialno >= {0} and tblInterdepository.nSerialno <= {1} ", vFromslipno, vToslipno);
                    vQueryString += string.Format("   And tblInterdepository.cPoainstruction = 'Y' ");
                }
                if (vOption == "EarlyPayin" || vOption == "All")
                {
                    if (vOption == "All")
                        vQueryString += string.Format(" Union ");
                    vQueryString += string.Format("Select tblonmarket.cslipno,decode(sign(tblonmarket.NSERIALNO),-1,'Closure',to_char(tblonmarket.NSERIALNO)) as nSerialno, ");
                    vQueryString += string.Format("       tblOnmarket.dDateofissue,tblOnmarket.dExecutiondate, ");
                    vQueryString += string.Format("       tblOnmarket.cIsincode, dpcdsl.fn_getname({0}, tblOnmarket.cIsincode, 'Isin') as Isinname, ", vFirmnumber);
                    vQueryString += string.Format("       tblOnmarket.nQuantity,'Early Payin' as Instructiontype ");
                    vQueryString += string.Format("  From tblOnmarket tblOnmarket ");
                    vQueryString += string.Format(" Where tblOnmarket.nFirmnumber = {0} ", vFirmnumber);
                    vQueryString += string.Format("   And exists (select 'X' from tblpoachq where tblpoachq.nfirmnumber =  {0} ", vFirmnumber);
                    vQueryString += string.Format("           and tblpoachq.CMASTERPOAID = '{0}' ", vSafePoamasterid);
                    vQueryString += string.Format("           and tblpoachq.nstartchequeno >=  {0} ", vFromslipno);
                    vQueryString += string.Format("           and (tblpoachq.ntotalcheques - tblpoachq.nstartchequeno + 1) <= {0}) ", vToslipno);
                    vQueryString += string.Format("   And tblOnmarket.nFiletype = 10 ");
                    vQueryString += string.Format("   And tblOnmarket.nSerialno >={0} and tblOnmarket.nSerialno <= {1} ", vFromslipno, vToslipno);
                    vQueryString += string.Format("   And tblOnmarket.cPoainstruction = 'Y'");
                }
                // Positional order: column 1 is cslipno, 2 is the serial text and 6 is Isinname.
                // Because the serial column is text, it sorts by characters, so serial 10 comes
                // before serial 9.
                vQueryString += string.Format(" order by 1,2, 6 ");

                vDbCommand = currentDatabase.GetSqlStringCommand(vQueryString);
                vDataSetData = currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception vExc)
            {
                DALException.SendException(vExc);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return vDataSetData.Tables[0];
        }

        #endregion

        #region CheckBook Reports
        /// <summary>
        /// Client slip stop register: stops dated in the range, joined to the client master on firm
        /// and BO id to add the client name, ordered by stop date and then BO id. The join is
        /// inner, so a stop whose BO id has no master row is not listed.
        /// </summary>
        public DataTable GetRptChqBookStopRegData(RCheqbookIssueInfoSC vReportCheckBookMasterParam)
        {
            string vQueryString = string.Empty;
            DataSet vDataSetData = null;

            DbCommand vDbCommand = null;
            try
            {
                vDataSetData = new DataSet();
                vQueryString = string.Format("select tblclientchqstop.nfirmnumber, tblclientchqstop.dstoppeddate as dstoppeddate, ");
                vQueryString += string.Format(" tblclientchqstop.cclientboid as cclientboid, tblclmast.cclientname,tblclientchqstop.CSLIPNO, tblclientchqstop.nstartchequeno, ");
                vQueryString += string.Format(" tblclientchqstop.nendchequeno, tblclientchqstop.cremarks, tblclientchqstop.coperator ");
                vQueryString += string.Format(" from tblclientchqstop tblclientchqstop, tblclmast tblclmast ");
                vQueryString += string.Format(" where tblclientchqstop.nfirmnumber = {0} ", vReportCheckBookMasterParam.NFIRMNUMBER);
                vQueryString += string.Format(" and tblclientchqstop.nfirmnumber = tblclmast.nfirmnumber ");
                vQueryString += string.Format(" and tblclientchqstop.cclientboid = tblclmast.cclientboid ");
                vQueryString += string.Format(" and tblclientchqstop.dstoppeddate >= to_date('{0}','dd/mm/yyyy') ", vReportCheckBookMasterParam.DFROMDATE.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" and tblclientchqstop.dstoppeddate <= to_date('{0}','dd/mm/yyyy') ", vReportCheckBookMasterParam.DTODATE.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" order by dstoppeddate, cclientboid ");

                vDbCommand = currentDatabase.GetSqlStringCommand(vQueryString);
                vDataSetData = currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception vExc)
            {
                DALException.SendException(vExc);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return vDataSetData.Tables[0];
        }

        /// <summary>
        /// The same register for POA books: stops joined to the POA assignment for the account
        /// name, ordered by stop date and then POA id. Here too the inner join drops stops that
        /// have no assignment row.
        /// </summary>
        public DataTable GetRptPoaChqBookStopRegData(RCheqbookIssueInfoSC vReportCheckBookMasterParam)
        {
            string vQueryString = string.Empty;
            DataSet vDataSetData = null;

            DbCommand vDbCommand = null;
            try
            {
                vDataSetData = new DataSet();
                vQueryString = string.Format("select tblpoachqstop.nfirmnumber, tblpoachqstop.dstoppeddate as dstoppeddate, ");
                vQueryString += string.Format(" tblpoachqstop.cmasterpoaid as cmasterpoaid, tblpoaassignment.caccountname,tblpoachqstop.cslipno, tblpoachqstop.nstartchequeno, ");
                vQueryString += string.Format(" tblpoachqstop.nendchequeno, tblpoachqstop.cremarks, tblpoachqstop.coperator ");
                vQueryString += string.Format(" from tblpoachqstop tblpoachqstop, tblpoaassignment ");
                vQueryString += string.Format(" where tblpoachqstop.nfirmnumber = {0} ", vReportCheckBookMasterParam.NFIRMNUMBER);
                vQueryString += string.Format(" and tblpoachqstop.nfirmnumber = tblpoaassignment.nfirmnumber ");
                vQueryString += string.Format(" and tblpoachqstop.cmasterpoaid = tblpoaassignment.cmasterpoaid ");
                vQueryString += string.Format(" and tblpoachqstop.dstoppeddate >= to_date('{0}','dd/mm/yyyy') ", vReportCheckBookMasterParam.DFROMDATE.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" and tblpoachqstop.dstoppeddate <=  to_date('{0}','dd/mm/yyyy') ", vReportCheckBookMasterParam.DTODATE.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" order by dstoppeddate, tblpoachqstop.cmasterpoaid ");

                vDbCommand = currentDatabase.GetSqlStringCommand(vQueryString);
                vDataSetData = currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception vExc)
            {
                DALException.SendException(vExc);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return vDataSetData.Tables[0];
        }

        /// <summary>
        /// Lists unallotted books (calloted = 'N') from inward batches received in the range,
        /// labelled by the batch's cslipbooktag: 'C' reads Client, 'P' reads Poa and any other
        /// value becomes a single space. A book matches its batch when its first slip number lies
        /// in the batch's slip range. noofslips counts inclusively, so slips 1 to 20 give 20.
        /// </summary>
        public DataTable GetRptSlipBookPendingSummaryData(RCheqbookIssueInfoSC vReportCheckBookMasterParam)
        {
            DataSet vDataSetData = null;
            DbCommand vDbCommand = null;
            string vQueryString = string.Empty;
            try
            {
                vQueryString = "select case tblchqbookinward.cslipbooktag when 'C' then 'Client' when 'P' then 'Poa' else ' ' end as  cslipbooktag, ";
                vQueryString += " tblchqbookindet.nbooknumber,tblchqbookindet.cslipno, tblchqbookindet.nstartslipno, tblchqbookindet.nendslipno, ";
                vQueryString += " tblchqbookindet.nendslipno - tblchqbookindet.nstartslipno + 1 as noofslips ";
                vQueryString += " from tblchqbookindet tblchqbookindet, tblchqbookinward ";
                vQueryString += string.Format("  where tblchqbookindet.nfirmnumber = {0} ", vReportCheckBookMasterParam.NFIRMNUMBER);
                vQueryString += " and tblchqbookindet.calloted = 'N' ";
                vQueryString += " and tblchqbookindet.nfirmnumber = tblchqbookinward.nfirmnumber ";
                vQueryString += " and tblchqbookindet.nstartslipno between tblchqbookinward.nstartslipno and tblchqbookinward.nendslipno ";
                vQueryString += string.Format(" and tblChqbookinward.dInwarddate >=to_date('{0}', 'dd/mm/yyyy') ", vReportCheckBookMasterParam.DFROMDATE.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" and tblChqbookinward.dInwarddate <= to_date('{0}', 'dd/mm/yyyy') ", vReportCheckBookMasterParam.DTODATE.ToString("dd/MM/yyyy"));
                vQueryString += " order by cslipbooktag, nbooknumber ";

                vDbCommand = currentDatabase.GetSqlStringCommand(vQueryString);
                vDataSetData = currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception vExc)
            {
                DALException.SendException(vExc);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return vDataSetData.Tables[0];
        }

        /// <summary>
        /// Lists unallotted books, as the pending summary does, but matches each book to its batch
        /// by book number against the batch's start and end books. It labels 'P' as POA and every
        /// other tag as Client. nsliptot counts slips per book the same inclusive way, and rows are
        /// ordered by label and then book number.
        /// </summary>
        public DataTable GetRptChqNotAllotedData(RCheqbookIssueInfoSC vReportCheckBookMasterParam)
        {
            DataSet vDataSetData = null;
            DbCommand vDbCommand = null;
            string vQueryString = string.Empty;
            try
            {
                vQueryString = "select tblchqbookindet.nfirmnumber,CASE tblchqbookinward.cslipbooktag WHEN 'P' THEN 'POA' ELSE 'Client' END  as cpoatag, tblchqbookindet.nbooknumber, ";
                vQueryString += " tblchqbookindet.cslipno,tblchqbookindet.nstartslipno, tblchqbookindet.nendslipno, ";
                vQueryString += " tblchqbookindet.nendslipno - tblchqbookindet.nstartslipno + 1 as nsliptot ";
                vQueryString += " from tblchqbookindet tblchqbookindet, tblchqbookinward ";
                vQueryString += string.Format(" where tblchqbookindet.nfirmnumber = {0} ", vReportCheckBookMasterParam.NFIRMNUMBER);
                vQueryString += " and tblchqbookindet.calloted = 'N'  and tblchqbookindet.nfirmnumber = tblchqbookinward.nfirmnumber ";
                vQueryString += " and tblchqbookindet.nbooknumber between tblchqbookinward.nstartbookno and tblchqbookinward.nendbookno ";
                vQueryString += string.Format(" and tblChqbookinward.dInwarddate >=to_date('{0}', 'dd/mm/yyyy') ", vReportCheckBookMasterParam.DFROMDATE.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" and tblChqbookinward.dInwarddate <= to_date('{0}', 'dd/mm/yyyy') ", vReportCheckBookMasterParam.DTODATE.ToString("dd/MM/yyyy"));
                vQueryString += " order by cpoatag, tblchqbookindet.nbooknumber ";

                vDbCommand = currentDatabase.GetSqlStringCommand(vQueryString);
                vDataSetData = currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception vExc)
            {
                DALException.SendException(vExc);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return vDataSetData.Tables[0];
        }

        /// <summary>
        /// One row per inward batch for the firm in the range, read straight from tblchqbookinward
        /// with no joins. noofbooks and noofslip count inclusively: books 11 to 20 give 10 and
        /// slips 1 to 200 give 200. nnoofslipsperbook is read as stored, not derived from those
        /// counts, and rows come back in inward-date order.
        /// </summary>
        public DataTable GetRptSlipBookSummaryData(RCheqbookIssueInfoSC vReportCheckBookMasterParam)
        {
            DataSet vDataSetData = null;
            DbCommand vDbCommand = null;
            string vQueryString = string.Empty;
            try
            {
                vQueryString = "select tblchqbookinward.nfirmnumber,tblchqbookinward.dinwarddate,tblchqbookinward.nstartbookno,tblchqbookinward.nendbookno, ";
                vQueryString += " tblchqbookinward.nendbookno - tblchqbookinward.nstartbookno + 1 as noofbooks, ";
                vQueryString += " tblchqbookinward.cslipno,tblchqbookinward.nstartslipno,tblchqbookinward.nendslipno, ";
                vQueryString += " tblchqbookinward.nendslipno - tblchqbookinward.nstartslipno + 1 as noofslip, ";
                vQueryString += " tblchqbookinward.nnoofslipsperbook, tblchqbookinward.coperator ";
                vQueryString += " from tblchqbookinward tblchqbookinward ";
                vQueryString += string.Format(" where tblchqbookinward.nfirmnumber = {0} ", vReportCheckBookMasterParam.NFIRMNUMBER);
                vQueryString += string.Format(" and tblchqbookinward.dinwarddate >= to_date('{0}','dd/mm/yyyy') ", vReportCheckBookMasterParam.DFROMDATE.ToString("dd/MM/yyyy"));
                vQueryString += string.Format(" and tblchqbookinward.dinwarddate <= to_date('{0}','dd/mm/yyyy') ", vReportCheckBookMasterParam.DTODATE.ToString("dd/MM/yyyy"));
                vQueryString += " order by tblchqbookinward.dinwarddate";

                vDbCommand = currentDatabase.GetSqlStringCommand(vQueryString);
                vDataSetData = currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception vExc)
            {
                DALException.SendException(vExc);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return vDataSetData.Tables[0];
        }

        #endregion
    }
}
