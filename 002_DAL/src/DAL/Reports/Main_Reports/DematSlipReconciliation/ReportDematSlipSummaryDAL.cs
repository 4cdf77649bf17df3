/*
 * Builds and runs two Oracle reporting queries over the transfer slip tables and returns the first
 * result table of each. The summary method counts distinct slip serial numbers per depository id,
 * issue date, execution date, branch, slip type and entry method. It then outer-joins counts of
 * slips found in tblslipreco on the same keys to get reconciled and pending figures. The details
 * method lists slips with no matching tblslipreco row, with quantity and values priced at the
 * issue date and at a chosen market date. Both methods build the SQL text by concatenation, run it
 * through the inherited currentDatabase and dispose the command in a finally block, sharing no
 * other state, so they can be called in any order.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;

using Model;
using Model.Authentication;

using Microsoft.Practices.EnterpriseLibrary.Data;

using DAL;


namespace DAL.Reports.Main_Reports.DematSlipReconciliation
{
    /// <summary>
    /// Sealed data-access class whose two methods are independent; each call builds its own SQL
    /// text and command and keeps nothing between calls.
    /// </summary>
    public sealed class ReportDematSlipSummaryDAL : DALBase
    {
        /// <summary>
        /// Passes the current user object to DALBase and sets up nothing else; the currentDatabase
        /// used by both methods is not declared in this class, so it comes from the base.
        /// </summary>
        public ReportDematSlipSummaryDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Returns one row per issued-slip group with its issued, reconciled and pending counts.
        /// vEntrymode and nInstoption outside their accepted values add no filter, so for example
        /// vEntrymode -1 or nInstoption 0 returns every entry method or slip type.
        /// </summary>
        public DataTable GetDataForDematReconSummary(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBranchCode, int nInstoption, int vEntrymode, bool vIsPendingQty)
        {
            string vQry = string.Empty;
            DataSet dSet = null; DbCommand dCmd = null;
            // Extra outer WHERE conditions are gathered here first and written against the
            // mainloop and recoloop aliases, because they are applied to the joined result rather
            // than inside either subquery.
            string vAdditionalQry = string.Empty;
            // Quotes in the branch code are doubled, so a code such as A'B becomes 'A''B' and
            // stays one SQL literal. Entry mode is filtered only for 0, 1 or 2 and slip type only
            // for 3, 4, 5 or 10. The pending filter keeps rows whose issued count minus reconciled
            // count is above zero: maincont 12 with subcont 9 gives 3 and the row stays, while 12
            // with 12 gives 0 and it is dropped.
            try
            {

                //Branch Code
                if (!string.IsNullOrWhiteSpace(vBranchCode))
                    vAdditionalQry += string.Format(" and mainloop.cbranchcode = '{0}' ", vBranchCode.Replace("'", "''"));
                //Entry Mode
                if (vEntrymode >= 0 && vEntrymode <= 2)
                    vAdditionalQry += string.Format(" and mainloop.nentrymethod = {0} ", vEntrymode);
                //File Type Inout OPtion
                if (nInstoption == 3 || nInstoption == 4 || nInstoption == 5 || nInstoption == 10)
                    vAdditionalQry += string.Format(" and mainloop.nfiletype = {0} ", nInstoption);
                //Is Pending Quantity
                if (vIsPendingQty)
                    vAdditionalQry += string.Format(" and  (mainloop.maincont - nvl(recoloop.subcont,0)) >0  ");

                // mainloop gathers issued slips in four parts: tblonmarket with file type 3,
                // tbloffmarket with 5, tblinterdepository with 4 and tblonmarket again with 10.
                // Each part joins to tblclmast on firm and client BO id to pick up the branch.
                vQry = " with mainloop as ( ";
                // count(distinct nserialno) counts a slip once even when it has several rows in
                // the group; three rows sharing serial 501 plus one row with serial 502 give
                // maincont 2.
                vQry += string.Format(" select tblcompany.nfirmnumber,tblcompany.ndpid,  count(distinct tblonmarket.nserialno) as maincont, tblonmarket.ddateofissue, ");
                vQry += string.Format(" tblclmast.cbranchcode, dexecutiondate, tblonmarket.nfiletype, tblonmarket.nentrymethod ");
                vQry += string.Format(" from tblonmarket, tblcompany,tblclmast   where tblonmarket.nfirmnumber = tblcompany.nfirmnumber ");
                vQry += string.Format(" and nfiletype = 3 ");
                // Dates are sent as dd/MM/yyyy text and parsed back with the same mask, so both
                // bounds are inclusive and sit at midnight of the given day. The same pair of
                // bounds is repeated in every part of both subqueries.
                vQry += string.Format(" and tblonmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                vQry += string.Format(" and tblonmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                vQry += string.Format(" and tblonmarket.nfirmnumber=tblclmast.nfirmnumber ");
                vQry += string.Format(" and tblonmarket.cclientboid=tblclmast.cclientboid ");
                // These grouping keys define one summary row. The outer join below matches on most
                // of them, so a key changed here must also be changed in recoloop and in the join
                // conditions.
                vQry += string.Format("  group by tblcompany.nfirmnumber,ddateofissue, tblclmast.cbranchcode, dexecutiondate, nfiletype, tblonmarket.nentrymethod, ndpid ");

                // UNION ALL keeps every group; rows from different parts can never coincide
                // anyway, because each part carries a different nfiletype.
                vQry += string.Format(" union all ");
                vQry += string.Format(" select tblcompany.nfirmnumber,tblcompany.ndpid, count(distinct tbloffmarket.nserialno) as maincont, tbloffmarket.ddateofissue, ");
                vQry += string.Format(" tblclmast.cbranchcode, dexecutiondate, tbloffmarket.nfiletype, tbloffmarket.nentrymethod ");
                vQry += string.Format(" from tbloffmarket, tblcompany,tblclmast  ");
                vQry += string.Format(" where tbloffmarket.nfirmnumber = tblcompany.nfirmnumber ");
                vQry += string.Format(" and nfiletype = 5 ");
                vQry += string.Format(" and tbloffmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                vQry += string.Format(" and tbloffmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                vQry += string.Format(" and tbloffmarket.nfirmnumber=tblclmast.nfirmnumber ");
                vQry += string.Format(" and tbloffmarket.cclientboid=tblclmast.cclientboid ");
                vQry += string.Format(" group by tblcompany.nfirmnumber,ddateofissue, tblclmast.cbranchcode, dexecutiondate, nfiletype, tbloffmarket.nentrymethod, ndpid ");

                vQry += string.Format(" union all ");
                vQry += string.Format(" select tblcompany.nfirmnumber,tblcompany.ndpid, count(distinct tblinterdepository.nserialno) as maincont, ");
                vQry += string.Format(" tblinterdepository.ddateofissue, tblclmast.cbranchcode, dexecutiondate, ");
                vQry += string.Format(" tblinterdepository.nfiletype, tblinterdepository.nentrymethod ");
                vQry += string.Format(" from tblinterdepository, tblcompany,tblclmast ");
                vQry += string.Format(" where tblinterdepository.nfirmnumber = tblcompany.nfirmnumber ");
                vQry += string.Format(" and nfiletype = 4 ");
                vQry += string.Format(" and tblinterdepository.ddateofissue >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                vQry += string.Format(" and tblinterdepository.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                vQry += string.Format(" and tblinterdepository.nfirmnumber=tblclmast.nfirmnumber ");
                vQry += string.Format(" and tblinterdepository.cclientboid=tblclmast.cclientboid ");
                vQry += string.Format(" group by tblcompany.nfirmnumber,ddateofissue, tblclmast.cbranchcode, dexecutiondate, nfiletype, tblinterdepository.nentrymethod, ndpid ");

                // This part reads tblonmarket again but keeps only file type 10, so early pay-in
                // slips form rows separate from the on-market ones.
                vQry += string.Format(" union all ");
                vQry += string.Format(" select tblcompany.nfirmnumber,tblcompany.ndpid, count(distinct tblonmarket.nserialno) as maincont, tblonmarket.ddateofissue, ");
                vQry += string.Format(" tblclmast.cbranchcode, dexecutiondate, tblonmarket.nfiletype, tblonmarket.nentrymethod ");
                vQry += string.Format(" from tblonmarket, tblcompany,tblclmast ");
                vQry += string.Format(" where tblonmarket.nfirmnumber = tblcompany.nfirmnumber ");
                vQry += string.Format(" and nfiletype = 10 ");
                vQry += string.Format(" and tblonmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                vQry += string.Format(" and tblonmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                vQry += string.Format(" and tblonmarket.nfirmnumber=tblclmast.nfirmnumber ");
                vQry += string.Format(" and tblonmarket.cclientboid=tblclmast.cclientboid ");
                vQry += string.Format(" group by tblcompany.nfirmnumber,ddateofissue, tblclmast.cbranchcode, dexecutiondate, nfiletype, tblonmarket.nentrymethod, ndpid  ");

                vQry += string.Format(" ), ");

                // recoloop counts reconciled slips by joining tblslipreco to each slip table on
                // serial number and firm, within the same issue-date window. Each part emits its
                // file type as a literal so the outer join can match it to mainloop on nfiletype.
                // It carries the entry method of each slip and is not limited to one firm.
                vQry += string.Format(" recoloop as ");
                vQry += string.Format(" ( select tblcompany.ndpid, count(distinct tblonmarket.nserialno) as subcont, cbranchcode, ddateofissue, ");
                // Grouping also on creconciledby and dreconciledon means that slips of one
                // mainloop group reconciled by different users or on different days form separate
                // recoloop rows, and each of them joins to that group as its own output row with
                // its own partial count.
                vQry += string.Format(" dexecutiondate, creconciledby, dreconciledon,3 as nfiletype, tblonmarket.nentrymethod ");
                vQry += string.Format(" from tblslipreco, tblonmarket, tblcompany ");
                vQry += string.Format(" where tblslipreco.nfirmnumber = tblcompany.nfirmnumber ");
                vQry += string.Format(" and tblslipreco.nserialno = tblonmarket.nserialno ");
                vQry += string.Format(" and tblslipreco.nfirmnumber = tblonmarket.nfirmnumber ");
                vQry += string.Format(" and tblonmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                vQry += string.Format(" and tblonmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                vQry += string.Format(" and tblslipreco.nfiletype = 3 ");
                vQry += string.Format(" group by ddateofissue, cbranchcode, dexecutiondate, creconciledby, dreconciledon, ndpid, tblonmarket.nentrymethod ");
                // UNION removes duplicate rows, but rows from different parts differ in their
                // literal nfiletype, and within a part GROUP BY already yields distinct rows.
                vQry += string.Format(" union ");
                vQry += string.Format(" select tblcompany.ndpid, count(distinct tbloffmarket.nserialno) as subcont, cbranchcode, ddateofissue, ");
                vQry += string.Format(" dexecutiondate, creconciledby, dreconciledon,5 as nfiletype, tbloffmarket.nentrymethod ");
                vQry += string.Format(" from tblslipreco, tbloffmarket, tblcompany ");
                vQry += string.Format(" where tblslipreco.nfirmnumber = tblcompany.nfirmnumber ");
                vQry += string.Format(" and tblslipreco.nserialno = tbloffmarket.nserialno ");
                vQry += string.Format(" and tblslipreco.nfirmnumber = tbloffmarket.nfirmnumber ");
                vQry += string.Format(" and tbloffmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                vQry += string.Format(" and tbloffmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                vQry += string.Format(" and tblslipreco.nfiletype = 5 ");
                vQry += string.Format(" group by ddateofissue, cbranchcode, dexecutiondate, creconciledby, dreconciledon, ndpid, tbloffmarket.nentrymethod ");
                vQry += string.Format(" union  ");
                vQry += string.Format(" select tblcompany.ndpid, count(distinct tblinterdepository.nserialno) as subcont, cbranchcode, ddateofissue, ");
                vQry += string.Format(" dexecutiondate, creconciledby, dreconciledon,4 as nfiletype, tblinterdepository.nentrymethod ");
                vQry += string.Format(" from tblslipreco, tblinterdepository, tblcompany ");
                vQry += string.Format(" where tblslipreco.nfirmnumber = tblcompany.nfirmnumber ");
                vQry += string.Format(" and tblslipreco.nserialno = tblinterdepository.nserialno ");
                vQry += string.Format(" and tblslipreco.nfirmnumber = tblinterdepository.nfirmnumber ");
                vQry += string.Format(" and tblinterdepository.ddateofissue >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                vQry += string.Format(" and tblinterdepository.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                vQry += string.Format(" and tblslipreco.nfiletype = 4 ");
                vQry += string.Format(" group by ddateofissue, cbranchcode, dexecutiondate, creconciledby, dreconciledon, ndpid, tblinterdepository.nentrymethod ");
                vQry += string.Format(" union  ");
                vQry += string.Format(" select tblcompany.ndpid, count(distinct tblonmarket.nserialno) as subcont, cbranchcode, ddateofissue, ");
                vQry += string.Format(" dexecutiondate, creconciledby, dreconciledon,10 as nfiletype, tblonmarket.nentrymethod ");
                vQry += string.Format(" from tblslipreco, tblonmarket, tblcompany ");
                vQry += string.Format(" where tblslipreco.nfirmnumber = tblcompany.nfirmnumber ");
                vQry += string.Format(" and tblslipreco.nserialno = tblonmarket.nserialno ");
                vQry += string.Format(" and tblslipreco.nfirmnumber = tblonmarket.nfirmnumber ");
                vQry += string.Format(" and tblonmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                vQry += string.Format(" and tblonmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                vQry += string.Format(" and tblslipreco.nfiletype = 10 ");
                vQry += string.Format(" group by ddateofissue, cbranchcode, dexecutiondate, creconciledby, dreconciledon, ndpid, tblonmarket.nentrymethod ");
                vQry += string.Format(" ) ");

                // decode turns codes into labels: file types 3, 4, 5 and 10 become On Market,
                // Interdepository, Off Market and Early Pay-In, and entry methods 0, 1 and 2
                // become Manual, Imported and Web Entry. Any other code yields null, since no
                // default is given.
                vQry += string.Format(" select mainloop.ndpid , mainloop.ddateofissue, mainloop.cbranchcode, mainloop.dexecutiondate,decode(mainloop.nfiletype,3,'On Market',4,'Interdepository',5,'Off Market',10,'Early Pay-In') as cfiledesc, ");
                vQry += string.Format(" decode(mainloop.nentrymethod,0,'Manual Entry',1,'Imported Entry',2,'Web Entry') as centrydesc, ");
                // nvl turns a missing reconciled count into 0, so a group with 12 issued slips and
                // no reconciled ones shows nsubcont 0 and nPendqty 12. With 9 reconciled it shows
                // 9 and 3.
                vQry += string.Format(" mainloop.maincont as nmaincont,nvl(recoloop.subcont,0) as nsubcont,( mainloop.maincont-nvl(recoloop.subcont,0)) as nPendqty,recoloop.creconciledby,recoloop.dreconciledon,mainloop.nfiletype,mainloop.nentrymethod ");
                vQry += string.Format(" from mainloop ,recoloop ");
                vQry += string.Format(" where  ");
                // The firm filter is applied here to mainloop only; recoloop is tied to it through
                // ndpid and the other join keys.
                vQry += string.Format(" mainloop.nfirmnumber={0} ", vFirmnumber);
                // The Oracle (+) marker on the recoloop side makes these outer-join conditions.
                // Every mainloop row is kept, and recoloop columns are null where no reconciled
                // group has the same depository id, issue date, execution date, branch, file
                // type and entry method.
                vQry += string.Format(" and mainloop.ndpid=recoloop.ndpid(+) ");
                vQry += string.Format(" and mainloop.dexecutiondate=recoloop.dexecutiondate(+) ");
                vQry += string.Format(" and mainloop.ddateofissue=recoloop.ddateofissue(+) ");
                vQry += string.Format(" and mainloop.dexecutiondate=recoloop.dexecutiondate(+) ");
                vQry += string.Format(" and mainloop.cbranchcode=recoloop.cbranchcode(+) ");
                vQry += string.Format(" and mainloop.nfiletype=recoloop.nfiletype(+) ");
                vQry += string.Format(" and mainloop.nentrymethod=recoloop.nentrymethod(+) ");
                // The optional filters land after the join conditions and before ORDER BY. Each
                // starts with and, so the WHERE clause stays valid whether or not any are present.
                if (!string.IsNullOrWhiteSpace(vAdditionalQry))
                    vQry += vAdditionalQry;
                // Rows come out ordered by depository id, issue date, branch and then file type
                // code.
                vQry += string.Format(" order by ndpid,ddateofissue,cbranchcode,nfiletype ");

                // The statement is sent as plain text with no parameters. ExecuteDataSet runs it
                // and fills a new DataSet.
                dCmd = currentDatabase.GetSqlStringCommand(vQry.ToString());
                dSet = currentDatabase.ExecuteDataSet(dCmd);
            }
            catch (Exception CustomExp)
            {
                // The exception goes to DALException.SendException; the finally block still
                // disposes the command whether or not the query succeeded.
                DALException.SendException(CustomExp);
            }
            finally
            { if (dCmd != null)dCmd.Dispose(); }
            // Only the first table is read, because the statement is a single SELECT.
            return dSet.Tables[0];
        }

        /// <summary>
        /// Lists unreconciled slips for one firm, one row per depository id, issue date, branch,
        /// serial, client, ISIN and counterparty, with summed quantity and two values. nInstoption
        /// 0 combines all four slip types, while 3, 5, 4 or 10 selects just one.
        /// </summary>
        public DataTable GetDataForDematReconDetails(long vFirmnumber, DateTime vFromdate, DateTime vTodate, DateTime vMarketdate, string vBranchCode, int nInstoption)
        {
            string vQry = string.Empty;
            DataSet dSet = null; DbCommand dCmd = null;
            string vAdditionalBranchQry = string.Empty;
            try
            {
                // The branch condition is built once and appended inside each union part, because
                // each part has its own WHERE clause. Quotes are doubled as in the summary.
                if (!string.IsNullOrWhiteSpace(vBranchCode))
                    vAdditionalBranchQry += string.Format(" and tblclmast.cbranchcode = '{0}' ", vBranchCode.Replace("'", "''"));

                //OnMarket
                if (nInstoption == 3 || nInstoption == 0)
                {
                    // A negative serial number is shown as Closure and any other as its digits,
                    // via decode(sign(...)); -7 gives Closure and 1234 gives 1234. The column is
                    // therefore text, and for this slip type ccmid is returned as the issue-to
                    // value.
                    vQry = " select ndpid, ddateofissue, tblclmast.Cbranchcode,'On Market' as cfiletype,  decode(sign(tblonmarket.NSERIALNO),-1,'Closure', to_char(tblonmarket.NSERIALNO)) as nserialno, ";
                    // Both values multiply the summed quantity by a closing rate and take 0 when
                    // no rate row is found: 100 shares at a rate of 25.5 give 2550, and with no
                    // rate they give 0. nasonval uses the rate on the issue date, ntodayval the
                    // rate on vMarketdate.
                    vQry += string.Format(" tblonmarket.cclientboid,tblclmast.cclientname,ccmid as cissueto, sum(nquantity) as nqty, sum(nquantity) * nvl(tblmarketason.nclosingrate, 0) as nasonval,sum(nquantity) * nvl(tblmarkettoday.nclosingrate, 0) as ntodayval, ");
                    // tblmarkethistory is joined twice under two aliases so each row can carry
                    // both the issue-date rate and the chosen-date rate.
                    vQry += string.Format(" tblonmarket.cisincode  from tblcompany, tblonmarket tblonmarket,tblclmast, tblmarkethistory tblmarketason, tblmarkethistory tblmarkettoday ");
                    vQry += string.Format(" where tblonmarket.nfiletype = 3 ");
                    vQry += string.Format(" and tblonmarket.nfirmnumber = {0} ", vFirmnumber);
                    vQry += string.Format(" and tblonmarket.nfirmnumber = tblcompany.nfirmnumber ");
                    vQry += string.Format(" and tblonmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    vQry += string.Format(" and tblonmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    // not exists drops any slip whose serial number already has a tblslipreco row
                    // for the same firm with file type 3, leaving only unreconciled slips.
                    vQry += string.Format(" and not exists (select 'X' ");
                    vQry += string.Format(" from tblslipreco tblslipreco    where tblslipreco.nserialno = tblonmarket.nserialno ");
                    vQry += string.Format(" and tblslipreco.nfirmnumber = tblonmarket.nfirmnumber ");
                    vQry += string.Format(" and tblslipreco.nfirmnumber = {0} ", vFirmnumber);
                    vQry += string.Format(" and tblslipreco.nfiletype = 3) ");
                    vQry += string.Format(" and tblonmarket.nfirmnumber = tblclmast.nfirmnumber ");
                    vQry += string.Format(" and tblonmarket.cclientboid = tblclmast.cclientboid ");
                    // The (+) marks on the ISIN, date and exchange id conditions together keep a
                    // slip when no rate row matches. A constant condition on the outer table
                    // without (+) would make that join behave as an inner join.
                    vQry += string.Format(" and tblonmarket.cisincode = tblmarketason.cisincode(+) ");
                    vQry += string.Format(" and tblmarketason.dmarketrateason(+) = tblonmarket.ddateofissue ");
                    vQry += string.Format(" and tblmarketason.nexchangeid(+) = 11 ");
                    vQry += string.Format(" and tblonmarket.cisincode = tblmarkettoday.cisincode(+) ");
                    vQry += string.Format(" and tblmarkettoday.dmarketrateason(+) = to_date('{0}','dd/mm/yyyy') ", vMarketdate.ToString("dd/MM/yyyy"));
                    vQry += string.Format(" and tblmarkettoday.nexchangeid(+) = 11 ");
                    // The branch condition must come before GROUP BY, because it filters rows in
                    // this part's WHERE clause.
                    if (!string.IsNullOrWhiteSpace(vAdditionalBranchQry))
                        vQry += vAdditionalBranchQry;
                    // The two closing rates are in GROUP BY so they can be used outside sum().
                    // nserialno is grouped on the table column, so rows of one slip that share the
                    // other keys add their quantities together.
                    vQry += string.Format(" group by ndpid, ddateofissue,    tblclmast.Cbranchcode,nserialno, tblonmarket.cclientboid, ");
                    vQry += string.Format(" tblclmast.cclientname, tblonmarket.cisincode, ccmid, tblmarketason.nclosingrate, tblmarkettoday.nclosingrate ");
                }

                //Offmarket
                if (nInstoption == 5 || nInstoption == 0)
                {
                    // The on-market block assigns vQry instead of appending, so it always starts
                    // the statement. Each later block adds UNION ALL when nInstoption is 0, or
                    // otherwise resets vQry so its part stands alone.
                    if (nInstoption == 0)
                        vQry += string.Format(" union all ");
                    else
                        vQry = string.Empty;
                    // Off-market slips return CCOUNTERCDSLBOID as the issue-to value; otherwise
                    // this part mirrors the on-market one with file type 5 and the same pricing
                    // joins.
                    vQry += string.Format(" select ndpid,ddateofissue,tblclmast.Cbranchcode,'Off Market' as cfiletype,decode(sign(tbloffmarket.NSERIALNO), -1,'Closure',to_char(tbloffmarket.NSERIALNO)) as nserialno, tbloffmarket.cclientboid,tblclmast.cclientname, ");
                    vQry += string.Format(" CCOUNTERCDSLBOID as cissueto, sum(nquantity) as nqty, sum(nquantity) * nvl(tblmarketason.nclosingrate, 0) as nasonval, sum(nquantity) * nvl(tblmarkettoday.nclosingrate, 0) as ntodayval,  tbloffmarket.cisincode ");
                    vQry += string.Format(" from tblcompany, tbloffmarket tbloffmarket, tblclmast,   tblmarkethistory tblmarketason,  tblmarkethistory tblmarkettoday ");
                    vQry += string.Format(" where tbloffmarket.nfiletype = 5 ");
                    vQry += string.Format(" and tbloffmarket.nfirmnumber = {0} ", vFirmnumber);
                    vQry += string.Format(" and tbloffmarket.nfirmnumber = tblcompany.nfirmnumber ");
                    vQry += string.Format(" and tbloffmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    vQry += string.Format(" and tbloffmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    // Only a tblslipreco row with file type 5 for this firm and serial hides an
                    // off-market slip.
                    vQry += string.Format(" and not exists  (select 'X' ");
                    vQry += string.Format(" from tblslipreco tblslipreco  where tblslipreco.nserialno = tbloffmarket.nserialno ");
                    vQry += string.Format(" and tblslipreco.nfirmnumber = tbloffmarket.nfirmnumber ");
                    vQry += string.Format(" and tblslipreco.nfirmnumber = {0} ", vFirmnumber);
                    vQry += string.Format(" and tblslipreco.nfiletype = 5) ");
                    vQry += string.Format(" and tbloffmarket.nfirmnumber = tblclmast.nfirmnumber ");
                    vQry += string.Format(" and tbloffmarket.cclientboid = tblclmast.cclientboid ");
                    vQry += string.Format(" and tbloffmarket.cisincode = tblmarketason.cisincode(+) ");
                    vQry += string.Format(" and tblmarketason.dmarketrateason(+) = tbloffmarket.ddateofissue ");
                    vQry += string.Format(" and tblmarketason.nexchangeid(+) = 11 ");
                    vQry += string.Format(" and tbloffmarket.cisincode = tblmarkettoday.cisincode(+) ");
                    vQry += string.Format(" and tblmarkettoday.dmarketrateason(+) = to_date('{0}','dd/mm/yyyy') ", vMarketdate.ToString("dd/MM/yyyy"));
                    vQry += string.Format(" and tblmarkettoday.nexchangeid(+) = 11 ");
                    if (!string.IsNullOrWhiteSpace(vAdditionalBranchQry))
                        vQry += vAdditionalBranchQry;
                    vQry += string.Format(" group by ndpid,  ddateofissue,      tblclmast.Cbranchcode, nserialno,   tbloffmarket.cclientboid, ");
                    vQry += string.Format(" tblclmast.cclientname, tbloffmarket.cisincode,    CCOUNTERCDSLBOID,   tblmarketason.nclosingrate,  tblmarkettoday.nclosingrate ");
                }

                //Interdepository
                if (nInstoption == 4 || nInstoption == 0)
                {
                    if (nInstoption == 0)
                        vQry += string.Format(" union all ");
                    else
                        vQry = string.Empty;
                    // Interdepository slips return CCOUNTERDPID as the issue-to value and are
                    // matched to tblslipreco with file type 4.
                    vQry += string.Format(" select ndpid, ddateofissue, tblclmast.Cbranchcode,   'Interdepository' as cfiletype, decode(sign(tblinterdepository.NSERIALNO), -1, 'Closure', to_char(tblinterdepository.NSERIALNO)) as nserialno, tblinterdepository.cclientboid, ");
                    vQry += string.Format(" tblclmast.cclientname, CCOUNTERDPID as cissueto, sum(nquantity) as nqty, sum(nquantity) * nvl(tblmarketason.nclosingrate, 0) as nasonval, sum(nquantity) * nvl(tblmarkettoday.nclosingrate, 0) as ntodayval, tblinterdepository.cisincode ");
                    vQry += string.Format(" from tblcompany, tblinterdepository tblinterdepository, tblclmast, tblmarkethistory   tblmarketason, tblmarkethistory   tblmarkettoday ");
                    vQry += string.Format(" where tblinterdepository.nfiletype = 4 ");
                    vQry += string.Format(" and tblinterdepository.nfirmnumber = {0} ", vFirmnumber);
                    vQry += string.Format(" and tblinterdepository.nfirmnumber = tblcompany.nfirmnumber ");
                    vQry += string.Format(" and tblinterdepository.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    vQry += string.Format(" and tblinterdepository.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    vQry += string.Format(" and not exists  (select 'X' ");
                    vQry += string.Format(" from tblslipreco tblslipreco   where tblslipreco.nserialno = tblinterdepository.nserialno ");
                    vQry += string.Format(" and tblslipreco.nfirmnumber = tblinterdepository.nfirmnumber ");
                    vQry += string.Format(" and tblslipreco.nfirmnumber = {0} ", vFirmnumber);
                    vQry += string.Format(" and tblslipreco.nfiletype = 4) ");
                    vQry += string.Format(" and tblinterdepository.nfirmnumber = tblclmast.nfirmnumber ");
                    vQry += string.Format(" and tblinterdepository.cclientboid = tblclmast.cclientboid ");
                    vQry += string.Format(" and tblinterdepository.cisincode = tblmarketason.cisincode(+) ");
                    vQry += string.Format(" and tblmarketason.dmarketrateason(+) = tblinterdepository.ddateofissue ");
                    vQry += string.Format(" and tblmarketason.nexchangeid(+) = 11 ");
                    vQry += string.Format(" and tblinterdepository.cisincode = tblmarkettoday.cisincode(+) ");
                    vQry += string.Format(" and tblmarkettoday.dmarketrateason(+) = to_date('{0}','dd/mm/yyyy') ", vMarketdate.ToString("dd/MM/yyyy"));
                    vQry += string.Format(" and tblmarkettoday.nexchangeid(+) = 11 ");
                    if (!string.IsNullOrWhiteSpace(vAdditionalBranchQry))
                        vQry += vAdditionalBranchQry;
                    vQry += string.Format(" group by ndpid,ddateofissue,  tblclmast.Cbranchcode, nserialno,  tblinterdepository.cclientboid,   tblclmast.cclientname,  tblinterdepository.cisincode, ");
                    vQry += string.Format(" CCOUNTERDPID, tblmarketason.nclosingrate, tblmarkettoday.nclosingrate ");
                }

                //Early Pay-In
                if (nInstoption == 10 || nInstoption == 0)
                {
                    if (nInstoption == 0)
                        vQry += string.Format(" union all ");
                    else
                        vQry = string.Empty;
                    // Early pay-in slips are read from tblonmarket with file type 10 and use ccmid
                    // as the issue-to value. Only a tblslipreco row with file type 10 hides one of
                    // them, so a type 3 reconciliation with the same serial does not.
                    vQry += string.Format(" select ndpid,ddateofissue,tblclmast.Cbranchcode,'Early Pay-In' as cfiletype,decode(sign(tblonmarket.NSERIALNO),-1,'Closure',to_char(tblonmarket.NSERIALNO)) as nserialno,  tblonmarket.cclientboid, ");
                    vQry += string.Format(" tblclmast.cclientname,ccmid as cissueto,sum(nquantity) as nqty, sum(nquantity) * nvl(tblmarketason.nclosingrate, 0) as nasonval, sum(nquantity) * nvl(tblmarkettoday.nclosingrate, 0) as ntodayval, ");
                    vQry += string.Format(" tblonmarket.cisincode from tblcompany, tblonmarket      tblonmarket, tblclmast, tblmarkethistory tblmarketason, tblmarkethistory tblmarkettoday ");
                    vQry += string.Format(" where tblonmarket.nfiletype = 10 ");
                    vQry += string.Format(" and tblonmarket.nfirmnumber = {0} ", vFirmnumber);
                    vQry += string.Format(" and tblonmarket.nfirmnumber = tblcompany.nfirmnumber ");
                    vQry += string.Format(" and tblonmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    vQry += string.Format(" and tblonmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    vQry += string.Format(" and not exists  (select 'X'   from tblslipreco tblslipreco ");
                    vQry += string.Format(" where tblslipreco.nserialno = tblonmarket.nserialno ");
                    vQry += string.Format(" and tblslipreco.nfirmnumber = {0} ", vFirmnumber);
                    vQry += string.Format(" and tblslipreco.nfirmnumber = tblonmarket.nfirmnumber ");
                    vQry += string.Format(" and tblslipreco.nfiletype = 10) ");
                    vQry += string.Format(" and tblonmarket.nfirmnumber = tblclmast.nfirmnumber ");
                    vQry += string.Format(" and tblonmarket.cclientboid = tblclmast.cclientboid ");
                    vQry += string.Format(" and tblonmarket.cisincode = tblmarketason.cisincode(+) ");
                    vQry += string.Format(" and tblmarketason.dmarketrateason(+) = tblonmarket.ddateofissue ");
                    vQry += string.Format(" and tblmarketason.nexchangeid(+) = 11 ");
                    vQry += string.Format(" and tblonmarket.cisincode = tblmarkettoday.cisincode(+) ");
                    vQry += string.Format(" and tblmarkettoday.dmarketrateason(+) = to_date('{0}','dd/mm/yyyy') ", vMarketdate.ToString("dd/MM/yyyy"));
                    vQry += string.Format(" and tblmarkettoday.nexchangeid(+) = 11 ");
                    if (!string.IsNullOrWhiteSpace(vAdditionalBranchQry))
                        vQry += vAdditionalBranchQry;
                    vQry += string.Format(" group by ndpid, ddateofissue,  tblclmast.Cbranchcode, nserialno, tblonmarket.cclientboid, ");
                    vQry += string.Format(" tblclmast.cclientname, tblonmarket.cisincode, ccmid, tblmarketason.nclosingrate,  tblmarkettoday.nclosingrate ");
                }

                // A positional ORDER BY is used because it applies to the whole union. It sorts on
                // issue date, branch, slip type label and serial text, not on ndpid.
                vQry += string.Format(" order by 2, 3, 4, 5 ");

                // Executes the assembled text as a plain command and keeps the filled DataSet.
                dCmd = currentDatabase.GetSqlStringCommand(vQry.ToString());
                dSet = currentDatabase.ExecuteDataSet(dCmd);
            }
            catch (Exception CustomExp)
            {
                // The exception goes to DALException.SendException; the command is still disposed
                // in the finally block.
                DALException.SendException(CustomExp);
            }
            finally
            { if (dCmd != null) dCmd.Dispose(); }
            // Returns the single result table of the statement.
            return dSet.Tables[0];
        }

    }
}
