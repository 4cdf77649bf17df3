/*
 * Builds Oracle SQL text for three drill-down views over one client's debit and credit depository
 * transactions within a firm and date range, and runs it through the class's query helpers.
 * GetDataForSubbrokertrackerZoom builds a per-counterparty summary. It pairs a debit query and a
 * credit query with table names, hands the pair list to ExecuteQueryUsingThread, and then returns
 * the shared loDataSet field. GetDataForSubbrokertrackerSubZoom lists the individual transactions
 * behind one summary row, using the same fee-code sets for each side. GetDataForTranBreakupSubZoom
 * lists the transactions of one bill, grouped by date and ISIN, with computed values. Each method
 * leaves "OK" in the ref error message on success; on failure it stores the stack trace there,
 * optionally adds the query text, and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        #region IVariable

        /// <summary>
        /// Result container returned by GetDataForSubbrokertrackerZoom. That method only reads this
        /// field after ExecuteQueryUsingThread returns, so every call on one instance hands back
        /// this same field, holding whatever tables are in it at that point.
        /// </summary>
        DataSet loDataSet = new DataSet();
        #endregion IVariable

        #region IQueryColumn

        /// <summary>
        /// Pairs one SQL text with the table name it is queued under.
        /// GetDataForSubbrokertrackerZoom builds two of these, "DebitTable" and "CreditTable", and
        /// passes them as a list to ExecuteQueryUsingThread.
        /// </summary>
        private struct lcQueryList
        {
            public String lcQuery; 
            public String lcTableName; 
        }
        #endregion IQueryColumn

        #region MethodGetSubBrokerTrackerReport

        /// <summary>
        /// to get the data for the pop up in the subbrokertracker
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="Clientcode"></param>
        /// <param name="vFromdate"></param>
        /// <param name="vTodate"></param>
        /// <param name="lcErrorMessage"></param>
        /// <param name="lbReturnError"></param>
        /// <returns></returns>

        public DataSet GetDataForSubbrokertrackerZoom(long vFirmnumber, string Clientcode, DateTime vFromdate, DateTime vTodate,
                                                 ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();
            StringBuilder lcQryintr = new StringBuilder();
            String lcQry = string.Empty;
            String lcInterCrquery = string.Empty;

            try
            {
                // Debit summary, one row per pair of counterparty DP and beneficiary ID. CCOUNTDP
                // joins the two IDs into one key; the decode's 0 branch is never reached because
                // every outer row is filtered to cdrcr = 'D'. nOffrec and nIntrec come from the
                // two counting views below, which are outer-joined, so a pair missing from a view
                // gets 0 through nvl. Example: 3 rows of fee 11 or 13 and 2 rows of fee 17 give
                // nOffrec 3, nIntrec 2, ntotalrec 5.
                lcQuery.AppendLine("  select distinct decode(TBLCDSLTRNHISTORYNEW.cdrcr,'D',TBLCDSLTRNHISTORYNEW.ccounterdp || TBLCDSLTRNHISTORYNEW.ccounterbenid,0) AS CCOUNTDP, ");
                lcQuery.AppendLine("  nvl(tempOffDr.recs,0) AS nOffrec, nvl(tempIntDr.recs,0) as nIntrec, ");
                lcQuery.AppendLine("  nvl(tempOffdr.recs, 0) + nvl(tempintdr.recs, 0) as ntotalrec,TBLCDSLTRNHISTORYNEW.ccounterdp, TBLCDSLTRNHISTORYNEW.ccounterbenid ");
                lcQuery.AppendLine(" from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW, ");
                // tempOffDr counts the client's debit rows with fee code 11 or 13 per counterparty
                // pair. Grouping by cdrcr adds no split, since cdrcr is fixed to 'D'.
                lcQuery.AppendLine(" (select TBLCDSLTRNHISTORYNEW.cdrcr, TBLCDSLTRNHISTORYNEW.ccounterdp, TBLCDSLTRNHISTORYNEW.ccounterbenid, ");
                lcQuery.AppendLine("   count(*) as recs ");
                lcQuery.AppendLine("   from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW ");
                lcQuery.AppendLine(string.Format(" Where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmnumber));
                lcQuery.AppendLine("  and (TBLCDSLTRNHISTORYNEW.nfeescode = 11 or  TBLCDSLTRNHISTORYNEW.nfeescode = 13) ");
                // A row is counted only if at least one counterparty column holds something other
                // than a single blank. A null column fails != as well, so a row with both columns
                // null or blank is left out.
                lcQuery.AppendLine("  and (TBLCDSLTRNHISTORYNEW.ccounterdp != ' ' or  TBLCDSLTRNHISTORYNEW.ccounterbenid != ' ') ");
                lcQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                // Both bounds are inclusive. The dates are passed as dd/MM/yyyy text and parsed by
                // to_DATE, which yields midnight, so if dtransactiondate carries a time of day,
                // rows after midnight on vTodate fall outside the range.
                lcQuery.AppendLine(string.Format(" and dtransactiondate >= to_DATE('{0}','DD/MM/YYYY') and dtransactiondate <= to_DATE('{1}','DD/MM/YYYY') ",
                                                             vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                // The client code goes through EscapeSqlLiteral and is placed inside quotes, while
                // the firm number is a long and is formatted in directly.
                lcQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.cclientboid = '{0}' ", EscapeSqlLiteral(Clientcode)));

                lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cdrcr = 'D' ");
                lcQuery.AppendLine(" group by TBLCDSLTRNHISTORYNEW.cdrcr,TBLCDSLTRNHISTORYNEW.ccounterdp,TBLCDSLTRNHISTORYNEW.ccounterbenid) tempOffDr, ");
                // tempIntDr has the same shape but counts only fee code 17. Together the two views
                // split a pair's debits into two counts whose sum is ntotalrec.
                lcQuery.AppendLine(" (select TBLCDSLTRNHISTORYNEW.cdrcr, TBLCDSLTRNHISTORYNEW.ccounterdp,TBLCDSLTRNHISTORYNEW.ccounterbenid, ");
                lcQuery.AppendLine("  count(*) as recs ");
                lcQuery.AppendLine("  from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW ");
                lcQuery.AppendLine(string.Format(" Where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmnumber));
                lcQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.nfeescode = 17 ");
                lcQuery.AppendLine("  and (TBLCDSLTRNHISTORYNEW.ccounterdp != ' ' or  TBLCDSLTRNHISTORYNEW.ccounterbenid != ' ') ");
                lcQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                lcQuery.AppendLine(string.Format(" and dtransactiondate >= to_DATE('{0}','DD/MM/YYYY') and dtransactiondate <= to_DATE('{1}','DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.cclientboid = '{0}' ", EscapeSqlLiteral(Clientcode)));
                lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cdrcr = 'D' ");
                lcQuery.AppendLine(" group by TBLCDSLTRNHISTORYNEW.cdrcr,TBLCDSLTRNHISTORYNEW.ccounterdp,TBLCDSLTRNHISTORYNEW.ccounterbenid) tempIntDr ");

                // Outer rows repeat the firm, date, client, side and exclusion filters of the
                // views and limit fee codes to 11, 13 and 17. Every outer row is therefore counted
                // in one of the two views, so each listed pair has at least one debit, and no
                // HAVING clause is needed here.
                lcQuery.AppendLine(string.Format(" Where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmnumber));
                lcQuery.AppendLine(string.Format(" and dtransactiondate >= to_DATE('{0}','DD/MM/YYYY') and dtransactiondate <= to_DATE('{1}','DD/MM/YYYY') ",
                                                             vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(" and (TBLCDSLTRNHISTORYNEW.ccounterdp != ' ' or TBLCDSLTRNHISTORYNEW.ccounterbenid != ' ') ");
                lcQuery.AppendLine(" and (TBLCDSLTRNHISTORYNEW.ccounterdp is not null or  TBLCDSLTRNHISTORYNEW.ccounterbenid is not null) ");
                lcQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.cclientboid = '{0}' ", EscapeSqlLiteral(Clientcode)));
                lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cdrcr = 'D' ");
                lcQuery.AppendLine(" and (TBLCDSLTRNHISTORYNEW.nfeescode = 11 or TBLCDSLTRNHISTORYNEW.nfeescode = 13 or ");
                lcQuery.AppendLine("    TBLCDSLTRNHISTORYNEW.nfeescode = 17) ");
                lcQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                // (+) marks the view columns as the optional side of an Oracle outer join. A pair
                // matches only when both DP and beneficiary ID are equal. If either is null in the
                // outer row, equality is never true, so that pair's counts come back null and nvl
                // turns them into 0.
                lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.ccounterbenid = tempoffdr.ccounterbenid(+) ");
                lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.ccounterdp = tempoffdr.ccounterdp(+) ");
                lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.ccounterbenid = tempintdr.ccounterbenid(+) ");
                lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.ccounterdp = tempintdr.ccounterdp(+) ");
                // Grouping by the pair and its two counts collapses the pair's many transaction
                // rows into one summary row. Each view has one row per pair, so the counts are
                // constant within a pair and cause no further split.
                lcQuery.AppendLine("group by TBLCDSLTRNHISTORYNEW.cdrcr, TBLCDSLTRNHISTORYNEW.ccounterdp,TBLCDSLTRNHISTORYNEW.ccounterbenid, ");
                lcQuery.AppendLine("  tempOffDr.recs, ");
                lcQuery.AppendLine("  tempIntDr.recs ");

                // The credit summary mirrors the debit one with cdrcr = 'C'. tempoffcr counts fee
                // codes 10 and 12, and tempintcr counts fee code 16; CCOUNTDP is always the joined
                // IDs because every outer row is a credit.
                lcQryintr.AppendLine("   select distinct decode(TBLCDSLTRNHISTORYNEW.cdrcr,'C',TBLCDSLTRNHISTORYNEW.ccounterdp || TBLCDSLTRNHISTORYNEW.ccounterbenid,0) as CCOUNTDP, ");
                lcQryintr.AppendLine("   nvl(tempOffCr.recs,0) as nOffrec ,nvl(tempintcr.recs,0) as nIntrec, nvl(tempOffCr.recs, 0) + nvl(tempintcr.recs, 0) as ntotalrec,TBLCDSLTRNHISTORYNEW.ccounterdp, TBLCDSLTRNHISTORYNEW.ccounterbenid ");
                lcQryintr.AppendLine("   from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW, ");
                lcQryintr.AppendLine("   (select TBLCDSLTRNHISTORYNEW.cdrcr,TBLCDSLTRNHISTORYNEW.ccounterdp,TBLCDSLTRNHISTORYNEW.ccounterbenid,count(*) as recs ");
                lcQryintr.AppendLine("      from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW ");
                lcQryintr.AppendLine(string.Format(" Where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmnumber));
                lcQryintr.AppendLine("   and (TBLCDSLTRNHISTORYNEW.nfeescode = 10 or TBLCDSLTRNHISTORYNEW.nfeescode = 12)  and (TBLCDSLTRNHISTORYNEW.ccounterdp != ' ' or ");
                lcQryintr.AppendLine("       TBLCDSLTRNHISTORYNEW.ccounterbenid != ' ') ");
                lcQryintr.AppendLine("  and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                lcQryintr.AppendLine(string.Format("   and TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcQryintr.AppendLine(string.Format("   and TBLCDSLTRNHISTORYNEW.dtransactiondate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                lcQryintr.AppendLine(string.Format("   and TBLCDSLTRNHISTORYNEW.cclientboid = '{0}' ", EscapeSqlLiteral(Clientcode)));
                lcQryintr.AppendLine("   and TBLCDSLTRNHISTORYNEW.cdrcr = 'C' ");
                lcQryintr.AppendLine(" group by TBLCDSLTRNHISTORYNEW.cdrcr,TBLCDSLTRNHISTORYNEW.ccounterdp,TBLCDSLTRNHISTORYNEW.ccounterbenid) tempoffcr, ");
                lcQryintr.AppendLine("   (select TBLCDSLTRNHISTORYNEW.cdrcr,TBLCDSLTRNHISTORYNEW.ccounterdp, TBLCDSLTRNHISTORYNEW.ccounterbenid,  count(*) as recs ");
                lcQryintr.AppendLine("      from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW ");
                lcQryintr.AppendLine(string.Format("     Where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmnumber));
                lcQryintr.AppendLine("       and TBLCDSLTRNHISTORYNEW.nfeescode = 16  and (TBLCDSLTRNHISTORYNEW.ccounterdp != ' ' or  TBLCDSLTRNHISTORYNEW.ccounterbenid != ' ') ");
                lcQryintr.AppendLine("  and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                lcQryintr.AppendLine(string.Format("       and TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcQryintr.AppendLine(string.Format("       and TBLCDSLTRNHISTORYNEW.dtransactiondate <=  to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                lcQryintr.AppendLine(string.Format("       and TBLCDSLTRNHISTORYNEW.cclientboid = '{0}' ", EscapeSqlLiteral(Clientcode)));
                lcQryintr.AppendLine("       and TBLCDSLTRNHISTORYNEW.cdrcr = 'C' ");
                lcQryintr.AppendLine("     group by TBLCDSLTRNHISTORYNEW.cdrcr, TBLCDSLTRNHISTORYNEW.ccounterdp, TBLCDSLTRNHISTORYNEW.ccounterbenid) tempintcr ");
                // Unlike the debit query, the outer credit rows are not limited by fee code or by
                // blank counterparty columns. A pair whose credits carry only other fee codes, or
                // only blank IDs, therefore matches neither view and would show zero counts.
                lcQryintr.AppendLine(string.Format("  Where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmnumber));
                lcQryintr.AppendLine(string.Format("    and TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcQryintr.AppendLine(string.Format("    and TBLCDSLTRNHISTORYNEW.dtransactiondate <=  to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                lcQryintr.AppendLine("  and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                lcQryintr.AppendLine(string.Format("    and TBLCDSLTRNHISTORYNEW.cclientboid =  '{0}' ", EscapeSqlLiteral(Clientcode)));
                lcQryintr.AppendLine("    and TBLCDSLTRNHISTORYNEW.cdrcr = 'C' ");
                lcQryintr.AppendLine("    and TBLCDSLTRNHISTORYNEW.ccounterbenid = tempoffcr.ccounterbenid(+) ");
                lcQryintr.AppendLine("    and TBLCDSLTRNHISTORYNEW.ccounterdp = tempoffcr.ccounterdp(+) ");
                lcQryintr.AppendLine("    and TBLCDSLTRNHISTORYNEW.ccounterbenid = tempintcr.ccounterbenid(+) ");
                lcQryintr.AppendLine("    and TBLCDSLTRNHISTORYNEW.ccounterdp = tempintcr.ccounterdp(+) ");
                lcQryintr.AppendLine("  group by TBLCDSLTRNHISTORYNEW.cdrcr, TBLCDSLTRNHISTORYNEW.ccounterdp,TBLCDSLTRNHISTORYNEW.ccounterbenid, tempOffCr.recs,  tempintCr.recs ");
                // This drops such zero rows. Example: a pair with credits only under uncounted fee
                // codes gets nvl(null,0)+nvl(null,0) = 0 and is removed, while a pair with one fee
                // 16 credit stays with ntotalrec 1.
                lcQryintr.AppendLine(" having nvl(tempoffcr.recs,0)+nvl(tempintcr.recs,0) >0 ");

                // The debit query is added first and the credit query second, each carrying its
                // table name with it to ExecuteQueryUsingThread.
                List<lcQueryList> lcColumnData = new List<lcQueryList>();
                lcQueryList lc1;
                lc1.lcQuery = lcQuery.ToString();
                lc1.lcTableName = "DebitTable";

                lcQueryList lc;
                lc.lcQuery = lcQryintr.ToString();
                lc.lcTableName = "CreditTable";

                lcColumnData.Add(lc1);
                lcColumnData.Add(lc);
                // The return value of this call is not used; the caller receives the loDataSet
                // field as it stands after the call returns.
                ExecuteQueryUsingThread(lcColumnData);


                // OK is written only after both queries have run without throwing.
                lcErrorMessage = "OK";
                return loDataSet;
            }
            catch (Exception ex)
            {
                // The stack trace, not the exception message, is stored. Because lcErrorMessage is
                // a ref parameter, the caller's variable already holds this text when the rethrown
                // exception reaches the caller.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();

                if (lbReturnError)
                {
                    // With lbReturnError set, both SQL texts are appended, debit first and then
                    // credit, as far as they had been built when the failure happened.
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString() + Environment.NewLine + lcQryintr.ToString();
                } 
                // throw; rethrows the same exception with its original stack, so callers still
                // have to catch it; the message adds information but does not replace the
                // exception.
                throw;
            }
        }

        #endregion MethodGetSubBrokerTrackerReport

        #region MethodGetSubBrokerTrackerReportZoom

        /// <summary>
        /// To get the data for the pop up in the subbroker tracker zoom
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vClientcode"></param>
        /// <param name="vccounterdp"></param>
        /// <param name="vccounterbenid"></param>
        /// <param name="vcdrcr"></param>
        /// <param name="vFromdate"></param>
        /// <param name="vTodate"></param>
        /// <param name="lcErrorMessage"></param>
        /// <param name="lbReturnError"></param>
        /// <returns></returns>

        public DataTable GetDataForSubbrokertrackerSubZoom(long vFirmnumber,
                                                               string vClientcode, string vccounterdp, string vccounterbenid, string vcdrcr,
                                                               DateTime vFromdate, DateTime vTodate,
                                                               ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();
            String lcQry = string.Empty;
            String lcInterCrquery = string.Empty;

            try
            {
                // The side is chosen by an exact, case-sensitive string compare. Only "C" takes
                // the credit branch; "D", lowercase "c", null or anything else builds the debit
                // query.
                if (vcdrcr == "C")
                {
                    lcQuery.AppendLine("  select TBLCDSLTRNHISTORYNEW.dtransactiondate, ");
                    lcQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.cisincode,  ");
                    lcQuery.AppendLine(" TBLCDSLISIN.cisinshortname,  ");
                    lcQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.nFeescode,  ");
                    // Fee codes 10, 12 and 16 are the ones the credit summary counts, so these
                    // rows are the transactions behind a credit summary row. The decode always
                    // returns nquantity here because cdrcr is fixed to 'C'.
                    lcQuery.AppendLine(" decode(TBLCDSLTRNHISTORYNEW.cdrcr, 'C', TBLCDSLTRNHISTORYNEW.nquantity, 0) as nqty ");
                    lcQuery.AppendLine(" from TBLCDSLISIN TBLCDSLISIN, TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW  ");
                    // The inner join to TBLCDSLISIN supplies cisinshortname. A transaction whose
                    // ISIN code has no row there is left out, even though the summary counts it.
                    lcQuery.AppendLine(" Where TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode  ");
                    // DP and beneficiary ID must match exactly and are passed separately, as the
                    // summary returns them in ccounterdp and ccounterbenid; both go through
                    // EscapeSqlLiteral.
                    lcQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.ccounterdp = '{0}' ", EscapeSqlLiteral(vccounterdp)));
                    lcQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.ccounterbenid = '{0}' ", EscapeSqlLiteral(vccounterbenid)));
                    lcQuery.AppendLine(string.Format(" and cclientboid = '{0}' ", EscapeSqlLiteral(vClientcode)));
                    lcQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cdrcr = 'C'  ");
                    lcQuery.AppendLine("  and (TBLCDSLTRNHISTORYNEW.nfeescode = 10 or TBLCDSLTRNHISTORYNEW.nfeescode = 12 or  ");
                    lcQuery.AppendLine("      TBLCDSLTRNHISTORYNEW.nfeescode = 16)  ");
                    lcQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                    lcQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                    lcQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                    // There is no ORDER BY, so rows come back in whatever order the database
                    // returns them.
                    lcQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmnumber));
                }
                else
                {
                    lcQuery.AppendLine("  select TBLCDSLTRNHISTORYNEW.dtransactiondate,  "); lcQuery.AppendLine("  TBLCDSLTRNHISTORYNEW.cisincode,  ");
                    lcQuery.AppendLine("  TBLCDSLISIN.cisinshortname,  ");
                    lcQuery.AppendLine("  TBLCDSLTRNHISTORYNEW.nFeescode,  ");
                    // The debit branch mirrors the credit one with cdrcr = 'D' and fee codes 11,
                    // 13 and 17, the same sets the debit summary counts.
                    lcQuery.AppendLine("  decode(TBLCDSLTRNHISTORYNEW.cdrcr, 'D', TBLCDSLTRNHISTORYNEW.nquantity, 0) as nqty ");
                    lcQuery.AppendLine(" from TBLCDSLISIN TBLCDSLISIN, TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW  ");
                    lcQuery.AppendLine(" Where TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode  ");
                    lcQuery.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.ccounterdp = '{0}' ", EscapeSqlLiteral(vccounterdp)));
                    lcQuery.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.ccounterbenid = '{0}' ", EscapeSqlLiteral(vccounterbenid)));
                    lcQuery.AppendLine(string.Format("  and cclientboid = '{0}' ", EscapeSqlLiteral(vClientcode)));
                    lcQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cdrcr = 'D'  ");
                    lcQuery.AppendLine("  and (TBLCDSLTRNHISTORYNEW.nfeescode = 11 or TBLCDSLTRNHISTORYNEW.nfeescode = 13 or  ");
                    lcQuery.AppendLine("      TBLCDSLTRNHISTORYNEW.nfeescode = 17)  ");
                    lcQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                    lcQuery.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                    lcQuery.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.dtransactiondate <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                    lcQuery.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmnumber));
                }

                // OK is set before ExecuteDataTable runs. If the query fails, the catch block
                // overwrites it, so OK is seen only alongside a returned table.
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                // Error handling matches the summary method: the stack trace is stored, the query
                // text is appended on request, and the exception is rethrown.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();

                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }
        #endregion MethodGetSubBrokerTrackerReportZoom

        #region MethodGetTranBreakupReportZoom

        /// <summary>
        /// To get the data for the pop up in the summary-detailed-detailed latest
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vFromDate"></param>
        /// <param name="vToDate"></param>
        /// <param name="vClientId"></param>
        /// <param name="vFeescode"></param>
        /// <param name="vBillNumber"></param>
        /// <param name="lcErrorMessage"></param>
        /// <param name="lbReturnError"></param>
        /// <returns></returns>

        public DataTable GetDataForTranBreakupSubZoom(int vFirmnumber, DateTime vFromDate, DateTime vToDate,
                                                              string vClientId, long vFeescode, string vBillNumber,
                                                              ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();
            String lcQry = string.Empty;
            String lcInterCrquery = string.Empty;

            try
            {
                // TBLPARAM restricts the parameter table to one firm, and its two flags feed the
                // closing-rate call below. It is inner-joined on nfirmnumber, so a firm without a
                // parameter row returns no rows at all. AppendFormat adds no line break, so each
                // fragment begins with a space to keep SQL tokens apart.
                lcQuery.AppendFormat(" WITH TBLPARAM AS (select nfirmnumber,cgetfacevalue,cgetlastclrate from TBLCDSLPARAMETER where nfirmnumber = {0} ) ", vFirmnumber);
                lcQuery.AppendLine(" Select TBLCDSLCOMPANY.ndpid,          ");
                lcQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.dTransactiondate, ");
                lcQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.cIsincode,        ");
                lcQuery.AppendLine(" TBLCDSLISIN.cIsinshortname,            ");
                lcQuery.AppendLine(" TBLCDSLDPCLFEES.cFeesDescription,      ");
                lcQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.cDrcr,            ");
                // vFeescode is written in as a literal, so this CASE is decided for the whole
                // call. For 43, 44, 45 or 46 the column shows 0; for any other code it is the
                // summed quantity. Example: vFeescode 44 gives nQuantity 0 even when the matched
                // rows hold 100 units.
                lcQuery.AppendFormat(" sum(CASE WHEN {0} IN (43,44,45,46) THEN 0 ELSE TBLCDSLTRNHISTORYNEW.nQuantity END ) as nQuantity,   ", vFeescode);
                lcQuery.AppendLine(" (NVL(sum(TBLCDSLTRNHISTORYNEW.nQuantity), 0) * ");
                // nvalue multiplies the raw summed quantity, not the zeroed nQuantity above, by
                // the rate from dpcdsl.NEWCLOSINGRATE(...).getrate(). When ncdslrateapplicable is
                // null or 0 the factor is 0. Example: quantity 50 and rate 12.5 give 625, but with
                // ncdslrateapplicable 0 the result is 0.
                lcQuery.AppendLine(" decode(nvl(TBLCDSLTRNHISTORYNEW.ncdslrateapplicable, 0),0,0, dpcdsl.NEWCLOSINGRATE(TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLTRNHISTORYNEW.dtransactiondate,tblparam.cgetfacevalue,tblparam.cgetlastclrate).getrate())) as nvalue,");
                // For each row the manual rate is used when it is non-zero, otherwise
                // nrateapplied, with nulls treated as 0, and the chosen values are summed.
                // Example: manual rates 0 and 3 with applied rates 2 and 5 give 2 + 3 = 5.
                lcQuery.AppendLine("       sum(decode(nvl(TBLCDSLTRNHISTORYNEW.nmanualrate, 0),                     ");
                lcQuery.AppendLine("                  0,                                                        ");
                lcQuery.AppendLine("                  nvl(TBLCDSLTRNHISTORYNEW.nrateapplied, 0),                    ");
                lcQuery.AppendLine("                  nvl(TBLCDSLTRNHISTORYNEW.nmanualrate, 0))) as nRateApplied,   ");
                lcQuery.AppendLine("       sum(nvl(TBLCDSLTRNHISTORYNEW.ncdslcharges, 0)) as ncdslcharges           ");
                lcQuery.AppendLine("  From TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW, tblparam  ,                       ");
                lcQuery.AppendLine("       TBLCDSLISIN          TBLCDSLISIN,                                            ");
                lcQuery.AppendLine("       TBLCDSLDPCLFEES      TBLCDSLDPCLFEES,                                        ");
                lcQuery.AppendLine("       TBLCDSLCOMPANY                                                           ");
                lcQuery.AppendLine(" Where TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                ");
                lcQuery.AppendLine("   and TBLCDSLTRNHISTORYNEW.nfirmnumber = tblparam.nfirmnumber                ");
                // The outer join on the fee table keeps transactions whose fee code has no
                // description, leaving cFeesDescription null. The ISIN and company joins are
                // inner, so rows without those matches drop out.
                lcQuery.AppendLine("   and TBLCDSLTRNHISTORYNEW.nFeescode = TBLCDSLDPCLFEES.nFeescode(+)                ");
                lcQuery.AppendLine("   And TBLCDSLTRNHISTORYNEW.cIsincode = TBLCDSLISIN.cIsincode                       ");
                // Only transactions marked as billed are included, and the bill number filter
                // below narrows them to one bill.
                lcQuery.AppendLine("   And TBLCDSLTRNHISTORYNEW.cTransactionbilled = 'Y'                            ");
                lcQuery.AppendFormat(" And TBLCDSLTRNHISTORYNEW.dTransactiondate >= to_date('{0}','dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" And TBLCDSLTRNHISTORYNEW.dTransactiondate <= to_date('{0}','dd/mm/yyyy') ", vToDate.ToString("dd/MM/yyyy"));
                // to_number converts the escaped bill number text inside the database. Non-numeric
                // text makes Oracle raise a conversion error, which ends up in the catch block
                // below.
                lcQuery.AppendFormat(" And TBLCDSLTRNHISTORYNEW.nBillnumber = to_number('{0}')      ", EscapeSqlLiteral(vBillNumber));
                lcQuery.AppendFormat(" And TBLCDSLTRNHISTORYNEW.cClientboid = '{0}'   ", EscapeSqlLiteral(vClientId));
                // The fee-code CASE returns 1 or null, and 1 = null is not true, so unmatched rows
                // drop out. With vFeescode 43 it keeps rows of transaction type -10 whose own fee
                // code is not 44, 45 or 46.
                lcQuery.AppendFormat("  and 1 = (case when {0} = 43 and   TBLCDSLTRNHISTORYNEW.ntransactiontype = -10 and  TBLCDSLTRNHISTORYNEW.nfeescode not in (46, 45, 44) then ", vFeescode);
                // For any other vFeescode it keeps non -10 rows whose fee code equals vFeescode.
                // When vFeescode is 44, 45 or 46 it also keeps every type -10 row, whatever its
                // fee code. Example: vFeescode 12 keeps only non -10 rows with fee 12, while 45
                // keeps non -10 rows with fee 45 plus all -10 rows.
                lcQuery.AppendFormat("  1  when {0} <> 43 and  ((TBLCDSLTRNHISTORYNEW.ntransactiontype <> -10 AND  TBLCDSLTRNHISTORYNEW.nFeescode = {1} ) OR (TBLCDSLTRNHISTORYNEW.ntransactiontype = -10 AND  {2} IN (46,45,44) )) then 1  end) ", vFeescode, vFeescode, vFeescode);
                lcQuery.AppendFormat(" And TBLCDSLTRNHISTORYNEW.nFirmnumber = {0}  ", vFirmnumber);
                lcQuery.AppendLine(" Group by TBLCDSLTRNHISTORYNEW.dTransactiondate,                                ");
                lcQuery.AppendLine("          TBLCDSLTRNHISTORYNEW.cIsincode,                                       ");
                lcQuery.AppendLine("          TBLCDSLISIN.cIsinshortname,                                           ");
                lcQuery.AppendLine("          TBLCDSLDPCLFEES.cFeesDescription,                                     ");
                lcQuery.AppendLine("          TBLCDSLTRNHISTORYNEW.cDrcr,                                           ");
                // Quantity, firm, exchange and the parameter flags are group keys, so rows are
                // summed only when they share the same quantity and exchange. One date and ISIN
                // can therefore yield several output rows, and because nexchangeid is not
                // selected, such rows can look alike. Grouping by ncdslRateapplicable and the
                // rate-call inputs is what lets nvalue use them outside an aggregate.
                lcQuery.AppendLine("          TBLCDSLTRNHISTORYNEW.nQuantity,                                       ");
                lcQuery.AppendLine("          TBLCDSLTRNHISTORYNEW.ncdslRateapplicable,                             ");
                lcQuery.AppendLine("          TBLCDSLTRNHISTORYNEW.nfirmnumber,                                     ");
                lcQuery.AppendLine("          TBLCDSLTRNHISTORYNEW.nexchangeid,                                     ");
                lcQuery.AppendLine("          TBLCDSLCOMPANY.ndpid,tblparam.cgetfacevalue,tblparam.cgetlastclrate   ");
                // Results are ordered by transaction date, then by ISIN short name.
                lcQuery.AppendLine(" Order by TBLCDSLTRNHISTORYNEW.dTransactiondate, TBLCDSLISIN.cIsinshortname         ");


                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();

                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }
        #endregion MethodGetTranBreakupReportZoom

    }
}
