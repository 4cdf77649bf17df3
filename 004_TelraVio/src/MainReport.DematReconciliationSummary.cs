/*
 * Builds and runs one Oracle WITH query that compares issued and reconciled instruction serials.
 * For each DP id, issue date, branch, execution date and file type, it counts how many distinct
 * serials were issued and how many have a slip reconciliation row. The mainloop subquery counts
 * issued serials from the on-market, off-market and interdepository tables for file types 3, 5, 4
 * and 10, also split by entry method. recoloop counts reconciled serials and keeps the highest
 * reconciler and reconciliation date. The outer SELECT outer-joins the two, derives the pending
 * count and applies the optional filters gathered in lcWhere. Errors are reported through the ref
 * message and rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Oracle.ManagedDataAccess.Client;
namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
       /// <summary>
       /// Unlike the detail query, all four file types are always computed, and nInstoption only
       /// filters the result. vEntrymode 0, 1 or 2 keeps one entry method; any other value, such as
       /// -1, keeps all. When vIsPendingQty is true, only rows with at least one unreconciled
       /// serial remain. lcErrorMessage is OK on success; otherwise it holds the stack trace, plus
       /// the query when lbReturnError is set, and the exception is rethrown.
       /// </summary>
       public DataTable GetDataForDematReconSummary(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBranchCode, Int32 nInstoption, Int32 vEntrymode, bool vIsPendingQty, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared before the try so the catch can append the partial or full query text.
            string lcParam = string.Empty;
            // Collects optional conditions for the outer query. They are appended after the join
            // conditions, so they refer to mainloop and recoloop columns.
            string lcWhere = string.Empty;
            try
            {
                if (!string.IsNullOrWhiteSpace(vBranchCode))
                {
                    // Quotes are doubled as in the detail query. The branch condition filters
                    // outer rows only after both subqueries have been grouped over every branch.
                    lcWhere += string.Format(" and mainloop.cbranchcode = '{0}' ", vBranchCode.Replace("'", "''"));
                }

                if (vEntrymode >= 0 && vEntrymode <= 2)
                { lcWhere += string.Format(" and mainloop.nentrymethod = {0} ", vEntrymode); }

                // Values 3, 4, 5 and 10 match the file types built below. 0 or any other value
                // adds no condition and shows all four.
                if (nInstoption == 3 || nInstoption == 4 || nInstoption == 5 || nInstoption == 10)
                { lcWhere += string.Format(" and mainloop.nfiletype = {0} ", nInstoption); }
                // Example: maincont 12 and subcont 9 give 3, so the row stays. With no recoloop
                // match, subcont becomes 0 and all 12 count as pending.
                if (vIsPendingQty) { lcWhere += string.Format(" and  (mainloop.maincont - nvl(recoloop.subcont,0)) >0  "); }

                // mainloop holds one grouped SELECT per file type, joined by UNION ALL. None of
                // them filters on firm; the firm is restricted only in the outer WHERE.
                lcParam = " with mainloop as ( ";

                //---- TxpInstruction =3 For On Market Transfer---Start------------------------------------
                lcParam += string.Format(" select TBLCDSLCOMPANY.nfirmnumber,TBLCDSLCOMPANY.ndpid,  count(distinct TBLCDSLONMARKET.nserialno) as maincont, TBLCDSLONMARKET.ddateofissue, ");
                lcParam += string.Format(" TBLCDSLCLMAST.cbranchcode, dexecutiondate, TBLCDSLONMARKET.nfiletype, TBLCDSLONMARKET.nentrymethod ");
                lcParam += string.Format(" from TBLCDSLONMARKET, TBLCDSLCOMPANY,TBLCDSLCLMAST   where TBLCDSLONMARKET.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                lcParam += string.Format(" and nfiletype = 3 ");
                lcParam += string.Format(" and TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lcParam += string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                lcParam += string.Format(" and TBLCDSLONMARKET.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                lcParam += string.Format(" and TBLCDSLONMARKET.cclientboid=TBLCDSLCLMAST.cclientboid ");
                lcParam += string.Format("  group by TBLCDSLCOMPANY.nfirmnumber,ddateofissue, TBLCDSLCLMAST.cbranchcode, dexecutiondate, nfiletype, TBLCDSLONMARKET.nentrymethod, ndpid ");
                lcParam += string.Format(" union all ");
                //---- TxpInstruction =5 For Off Market --Start------------------------------------
                lcParam += string.Format(" select TBLCDSLCOMPANY.nfirmnumber,TBLCDSLCOMPANY.ndpid, count(distinct TBLCDSLOFFMARKET.nserialno) as maincont, TBLCDSLOFFMARKET.ddateofissue, ");
                lcParam += string.Format(" TBLCDSLCLMAST.cbranchcode, dexecutiondate, TBLCDSLOFFMARKET.nfiletype, TBLCDSLOFFMARKET.nentrymethod ");
                lcParam += string.Format(" from TBLCDSLOFFMARKET, TBLCDSLCOMPANY,TBLCDSLCLMAST  ");
                lcParam += string.Format(" where TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                lcParam += string.Format(" and nfiletype = 5 ");
                lcParam += string.Format(" and TBLCDSLOFFMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                lcParam += string.Format(" and TBLCDSLOFFMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                lcParam += string.Format(" and TBLCDSLOFFMARKET.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                lcParam += string.Format(" and TBLCDSLOFFMARKET.cclientboid=TBLCDSLCLMAST.cclientboid ");
                lcParam += string.Format(" group by TBLCDSLCOMPANY.nfirmnumber,ddateofissue, TBLCDSLCLMAST.cbranchcode, dexecutiondate, nfiletype, TBLCDSLOFFMARKET.nentrymethod, ndpid ");
                lcParam += string.Format(" union all ");

                //---- TxpInstruction =4 For Inter Depository--------Start------------------------------------
                lcParam += string.Format(" select TBLCDSLCOMPANY.nfirmnumber,TBLCDSLCOMPANY.ndpid, count(distinct TBLCDSLINTERDEPOSITORY.nserialno) as maincont, ");
                lcParam += string.Format(" TBLCDSLINTERDEPOSITORY.ddateofissue, TBLCDSLCLMAST.cbranchcode, dexecutiondate, ");
                lcParam += string.Format(" TBLCDSLINTERDEPOSITORY.nfiletype, TBLCDSLINTERDEPOSITORY.nentrymethod ");
                lcParam += string.Format(" from TBLCDSLINTERDEPOSITORY, TBLCDSLCOMPANY,TBLCDSLCLMAST ");
                lcParam += string.Format(" where TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                lcParam += string.Format(" and nfiletype = 4 ");
                lcParam += string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                lcParam += string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                lcParam += string.Format(" and TBLCDSLINTERDEPOSITORY.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                lcParam += string.Format(" and TBLCDSLINTERDEPOSITORY.cclientboid=TBLCDSLCLMAST.cclientboid ");
                lcParam += string.Format(" group by TBLCDSLCOMPANY.nfirmnumber,ddateofissue, TBLCDSLCLMAST.cbranchcode, dexecutiondate, nfiletype, TBLCDSLINTERDEPOSITORY.nentrymethod, ndpid ");
                lcParam += string.Format(" union all ");

                //---- TxpInstruction =10 For Early Pay-In--- Start------------------------------------
                lcParam += string.Format(" select TBLCDSLCOMPANY.nfirmnumber,TBLCDSLCOMPANY.ndpid, count(distinct TBLCDSLONMARKET.nserialno) as maincont, TBLCDSLONMARKET.ddateofissue, ");
                lcParam += string.Format(" TBLCDSLCLMAST.cbranchcode, dexecutiondate, TBLCDSLONMARKET.nfiletype, TBLCDSLONMARKET.nentrymethod ");
                lcParam += string.Format(" from TBLCDSLONMARKET, TBLCDSLCOMPANY,TBLCDSLCLMAST ");
                lcParam += string.Format(" where TBLCDSLONMARKET.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                lcParam += string.Format(" and nfiletype = 10 ");
                lcParam += string.Format(" and TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                lcParam += string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                lcParam += string.Format(" and TBLCDSLONMARKET.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                lcParam += string.Format(" and TBLCDSLONMARKET.cclientboid=TBLCDSLCLMAST.cclientboid ");
                lcParam += string.Format(" group by TBLCDSLCOMPANY.nfirmnumber,ddateofissue, TBLCDSLCLMAST.cbranchcode, dexecutiondate, nfiletype, TBLCDSLONMARKET.nentrymethod, ndpid  ");
                lcParam += string.Format(" ), ");

                // recoloop counts reconciled serials per DP id, branch, issue date and execution
                // date, and tags each SELECT with a constant file type to match
                // mainloop.nfiletype. It has no entry-method column, so mainloop rows that differ
                // only in entry method match the same recoloop row and get the same subcont.
                lcParam += string.Format(" recoloop as ");
                lcParam += string.Format(" ( select TBLCDSLCOMPANY.ndpid, count(distinct TBLCDSLONMARKET.nserialno) as subcont, cbranchcode, ddateofissue, ");
                // max() keeps one reconciler and one reconciliation date per group, the highest
                // values, when several slips in the group were reconciled.
                lcParam += string.Format(" dexecutiondate, max(creconciledby) as creconciledby, max(dreconciledon) as dreconciledon,3 as nfiletype ");
                lcParam += string.Format(" from TBLCDSLSLIPRECO, TBLCDSLONMARKET, TBLCDSLCOMPANY ");
                lcParam += string.Format(" where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                lcParam += string.Format(" and TBLCDSLSLIPRECO.nserialno = TBLCDSLONMARKET.nserialno ");
                lcParam += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLONMARKET.nfirmnumber ");
                lcParam += string.Format(" and TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                lcParam += string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                lcParam += string.Format(" and TBLCDSLSLIPRECO.nfiletype = 3 ");
                lcParam += string.Format(" group by ddateofissue, cbranchcode, dexecutiondate, ndpid ");
                // Each SELECT carries its own constant nfiletype, so duplicate removal by UNION
                // cannot merge rows from different file types.
                lcParam += string.Format(" union ");
                lcParam += string.Format(" select TBLCDSLCOMPANY.ndpid, count(distinct TBLCDSLOFFMARKET.nserialno) as subcont, cbranchcode, ddateofissue, ");
                lcParam += string.Format(" dexecutiondate, max(creconciledby) as creconciledby, max(dreconciledon) as dreconciledon,5 as nfiletype ");
                lcParam += string.Format(" from TBLCDSLSLIPRECO, TBLCDSLOFFMARKET, TBLCDSLCOMPANY ");
                lcParam += string.Format(" where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                lcParam += string.Format(" and TBLCDSLSLIPRECO.nserialno = TBLCDSLOFFMARKET.nserialno ");
                lcParam += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLOFFMARKET.nfirmnumber ");
                lcParam += string.Format(" and TBLCDSLOFFMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                lcParam += string.Format(" and TBLCDSLOFFMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                lcParam += string.Format(" and TBLCDSLSLIPRECO.nfiletype = 5 ");
                lcParam += string.Format(" group by ddateofissue, cbranchcode, dexecutiondate, ndpid ");
                lcParam += string.Format(" union  ");
                lcParam += string.Format(" select TBLCDSLCOMPANY.ndpid, count(distinct TBLCDSLINTERDEPOSITORY.nserialno) as subcont, cbranchcode, ddateofissue, ");
                lcParam += string.Format(" dexecutiondate, max(creconciledby) as creconciledby, max(dreconciledon) as dreconciledon,4 as nfiletype ");
                lcParam += string.Format(" from TBLCDSLSLIPRECO, TBLCDSLINTERDEPOSITORY, TBLCDSLCOMPANY ");
                lcParam += string.Format(" where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                lcParam += string.Format(" and TBLCDSLSLIPRECO.nserialno = TBLCDSLINTERDEPOSITORY.nserialno ");
                lcParam += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLINTERDEPOSITORY.nfirmnumber ");
                lcParam += string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                lcParam += string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                lcParam += string.Format(" and TBLCDSLSLIPRECO.nfiletype = 4 ");
                lcParam += string.Format(" group by ddateofissue, cbranchcode, dexecutiondate, ndpid ");
                lcParam += string.Format(" union  ");
                lcParam += string.Format(" select TBLCDSLCOMPANY.ndpid, count(distinct TBLCDSLONMARKET.nserialno) as subcont, cbranchcode, ddateofissue, ");
                lcParam += string.Format(" dexecutiondate, max(creconciledby) as creconciledby, max(dreconciledon) as dreconciledon,10 as nfiletype ");
                lcParam += string.Format(" from TBLCDSLSLIPRECO, TBLCDSLONMARKET, TBLCDSLCOMPANY ");
                lcParam += string.Format(" where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                lcParam += string.Format(" and TBLCDSLSLIPRECO.nserialno = TBLCDSLONMARKET.nserialno ");
                lcParam += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLONMARKET.nfirmnumber ");
                lcParam += string.Format(" and TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                lcParam += string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                lcParam += string.Format(" and TBLCDSLSLIPRECO.nfiletype = 10 ");
                lcParam += string.Format(" group by ddateofissue, cbranchcode, dexecutiondate, ndpid ");
                lcParam += string.Format(" ) ");

                // decode turns the file type and entry method codes into labels. Codes not listed
                // give a null label.
                lcParam += string.Format(" select mainloop.ndpid , mainloop.ddateofissue, mainloop.cbranchcode, mainloop.dexecutiondate,decode(mainloop.nfiletype,3,'On Market',4,'Interdepository',5,'Off Market',10,'Early Pay-In') as cfiledesc, ");
                lcParam += string.Format(" decode(mainloop.nentrymethod,0,'Manual Entry',1,'Imported Entry',2,'Web Entry') as centrydesc, ");
                // nPendqty is issued minus reconciled serial counts, with a missing recoloop row
                // counted as zero reconciled.
                lcParam += string.Format(" mainloop.maincont as nmaincont,nvl(recoloop.subcont,0) as nsubcont,( mainloop.maincont-nvl(recoloop.subcont,0)) as nPendqty,recoloop.creconciledby,recoloop.dreconciledon,mainloop.nfiletype,mainloop.nentrymethod ");
                lcParam += string.Format(" from mainloop ,recoloop ");
                lcParam += string.Format(" where  ");
                // This is the only firm condition in the query; recoloop is matched by DP id
                // rather than by firm.
                lcParam += string.Format(" mainloop.nfirmnumber={0} ", vFirmnumber);
                // The (+) on every recoloop column makes this a left outer join. Groups with no
                // reconciled serials still appear, with null reconciler fields.
                lcParam += string.Format(" and mainloop.ndpid=recoloop.ndpid(+) ");
                lcParam += string.Format(" and mainloop.dexecutiondate=recoloop.dexecutiondate(+) ");
                lcParam += string.Format(" and mainloop.ddateofissue=recoloop.ddateofissue(+) ");
                lcParam += string.Format(" and mainloop.dexecutiondate=recoloop.dexecutiondate(+) ");
                lcParam += string.Format(" and mainloop.cbranchcode=recoloop.cbranchcode(+) ");
                lcParam += string.Format(" and mainloop.nfiletype=recoloop.nfiletype(+) ");

                // lcWhere follows the join conditions, which lets the pending condition use
                // recoloop.subcont.
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    lcParam += lcWhere;
                }

                // Sorted by DP id, issue date, branch and the numeric file type code.
                lcParam += string.Format(" order by ndpid,ddateofissue,cbranchcode,nfiletype ");

                // OK is set before execution; if the call throws, the catch replaces it.
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcParam.ToString());
            }
            catch (Exception ex)
            {
                // The message carries the stack trace, not ex.Message.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError) { lcErrorMessage += Environment.NewLine + "Query : " + lcParam.ToString(); }
                // A bare throw keeps the original stack after the ref message has been filled.
                throw;
            }
        }
    }
}
