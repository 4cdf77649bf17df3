/*
 * Builds and runs one Oracle query that lists, for one firm and an issue-date range, every
 * instruction whose serial number has no slip reconciliation row for the same firm and file type.
 * Four near-identical SELECT blocks cover file types 3, 5, 4 and 10. They read the on-market,
 * off-market and interdepository tables, and types 3 and 10 both come from the on-market table.
 * nInstoption picks one block, or 0 chains all four with UNION ALL in that order. Each block sums
 * quantity per instruction and values it at the closing rate on the issue date and on a separate
 * market date. The finished text goes through ExecuteDataTable, and the ref message reports OK or
 * the failure.
 */
using System;
using System.Data;
using System.Linq;
using Oracle.ManagedDataAccess.Client;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// vFromdate and vTodate bound ddateofissue as whole dates formatted dd/MM/yyyy, both ends
        /// inclusive. vMarketdate picks the rate row used for ntodayval. A blank or whitespace
        /// vBranchCode means every branch. lcErrorMessage is set to OK just before execution. On
        /// any exception it gets the stack trace, plus the SQL text when lbReturnError is true, and
        /// the exception is rethrown, so callers must catch it and can read both.
        /// </summary>
        public DataTable GetDataForDematReconDetails(long vFirmnumber, DateTime vFromdate, DateTime vTodate, DateTime vMarketdate, string vBranchCode, int nInstoption, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try so the catch can append whatever part of the query was
            // built when the failure happened.
            string ls_qry = string.Empty;
            // The branch clause is shared by every block. It is built once and appended to each
            // SELECT before its GROUP BY.
            string filter = string.Empty;

            try
            {
                if (!string.IsNullOrWhiteSpace(vBranchCode))
                {
                    // Single quotes are doubled, so a code such as A'1 becomes the literal 'A''1'
                    // and cannot end the SQL string early.
                    filter += string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", vBranchCode.Replace("'", "''"));
                }

                // The on-market block assigns rather than appends because it is always the first
                // block when it runs; options 0 and 3 include it.
                if (nInstoption == 3 || nInstoption == 0)
                {
                    // Negative serial numbers show as the word Closure and all others as their
                    // digits, so this column is text in every block.
                    ls_qry = " select ndpid, ddateofissue, TBLCDSLCLMAST.Cbranchcode,'On Market' as cfiletype, "
                             + " decode(sign(TBLCDSLONMARKET.NSERIALNO),-1,'Closure', to_char(TBLCDSLONMARKET.NSERIALNO)) as nserialno, ";
                    // cissueto takes a different source column per block: ccmid here and for early
                    // pay-in, CCOUNTERCDSLBOID for off-market and CCOUNTERDPID for
                    // interdepository. UNION ALL matches columns by position, so every block must
                    // keep the same column count and order. Example: nqty 150 at a closing rate of
                    // 20 gives nasonval 3000, and a missing rate row gives 0 through nvl.
                    ls_qry += string.Format(" TBLCDSLONMARKET.cclientboid,TBLCDSLCLMAST.cclientname,ccmid as cissueto, "
                                            + "sum(nquantity) as nqty, sum(nquantity) * nvl(TBLCDSLMARKETason.nclosingrate, 0) as nasonval,"
                                            + "sum(nquantity) * nvl(TBLCDSLMARKETtoday.nclosingrate, 0) as ntodayval, ");
                    // The market history table is joined twice under two aliases: one for the rate
                    // on the issue date and one for the rate on vMarketdate.
                    ls_qry += string.Format(" TBLCDSLONMARKET.cisincode "
                                            + " from TBLCDSLCOMPANY, TBLCDSLONMARKET TBLCDSLONMARKET,TBLCDSLCLMAST, "
                                            + "TBLCDSLMARKEThistory TBLCDSLMARKETason, TBLCDSLMARKEThistory TBLCDSLMARKETtoday ");
                    ls_qry += string.Format(" where TBLCDSLONMARKET.nfiletype = 3 ");
                    ls_qry += string.Format(" and TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmnumber);
                    ls_qry += string.Format(" and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                    ls_qry += string.Format(" and TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    ls_qry += string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    // Anti-join: an instruction is listed only while the reconciliation table has
                    // no row with the same serial, firm and file type 3. Once it is reconciled, it
                    // drops out of this report.
                    ls_qry += string.Format(" and not exists (select 'X' ");
                    ls_qry += string.Format(" from TBLCDSLSLIPRECO TBLCDSLSLIPRECO "
                                            + "   where TBLCDSLSLIPRECO.nserialno = TBLCDSLONMARKET.nserialno ");
                    ls_qry += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLONMARKET.nfirmnumber ");
                    ls_qry += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = {0} ", vFirmnumber);
                    ls_qry += string.Format(" and TBLCDSLSLIPRECO.nfiletype = 3) ");
                    ls_qry += string.Format(" and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    ls_qry += string.Format(" and TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    // The Oracle (+) marks make both rate aliases the optional side of outer
                    // joins. Instructions with no rate row for that ISIN, date and exchange id 11
                    // are still returned, with a null rate.
                    ls_qry += string.Format(" and TBLCDSLONMARKET.cisincode = TBLCDSLMARKETason.cisincode(+) ");
                    ls_qry += string.Format(" and TBLCDSLMARKETason.dmarketrateason(+) = TBLCDSLONMARKET.ddateofissue ");
                    ls_qry += string.Format(" and TBLCDSLMARKETason.nexchangeid(+) = 11 ");
                    ls_qry += string.Format(" and TBLCDSLONMARKET.cisincode = TBLCDSLMARKETtoday.cisincode(+) ");
                    ls_qry += string.Format(" and TBLCDSLMARKETtoday.dmarketrateason(+) = to_date('{0}','dd/mm/yyyy') ", vMarketdate.ToString("dd/MM/yyyy"));
                    ls_qry += string.Format(" and TBLCDSLMARKETtoday.nexchangeid(+) = 11 ");
                    // filter is either empty or the branch clause. It sits before GROUP BY, so
                    // rows from other branches are dropped before summing.
                    if (!string.IsNullOrWhiteSpace(filter))
                    {
                        ls_qry += filter;
                    }
                    // Both closing rates are grouping keys, so they can appear outside sum() in
                    // the value expressions.
                    ls_qry += string.Format(" group by ndpid, ddateofissue, "
                                            + "   TBLCDSLCLMAST.Cbranchcode,nserialno, TBLCDSLONMARKET.cclientboid, ");
                    ls_qry += string.Format(" TBLCDSLCLMAST.cclientname, TBLCDSLONMARKET.cisincode, ccmid, "
                                            + "TBLCDSLMARKETason.nclosingrate, TBLCDSLMARKETtoday.nclosingrate ");
                }
                // For option 5 the text is reset, and nothing has been built yet since the first
                // block runs only for 0 or 3. For option 0 this block is joined to the previous
                // one with UNION ALL.
                if (nInstoption == 5 || nInstoption == 0)
                {
                    if (nInstoption == 0)
                        ls_qry += string.Format(" union all ");
                    else
                        ls_qry = string.Empty;

                    ls_qry += string.Format(" select ndpid,ddateofissue,TBLCDSLCLMAST.Cbranchcode,"
                                            + "'Off Market' as cfiletype,"
                                            + "decode(sign(TBLCDSLOFFMARKET.NSERIALNO), -1,'Closure',"
                                            + "to_char(TBLCDSLOFFMARKET.NSERIALNO)) as nserialno, TBLCDSLOFFMARKET.cclientboid,"
                                            + "TBLCDSLCLMAST.cclientname, ");
                    ls_qry += string.Format(" CCOUNTERCDSLBOID as cissueto, sum(nquantity) as nqty,"
                                            + " sum(nquantity) * nvl(TBLCDSLMARKETason.nclosingrate, 0) as nasonval,"
                                            + " sum(nquantity) * nvl(TBLCDSLMARKETtoday.nclosingrate, 0) as ntodayval, ");
                    ls_qry += string.Format(" TBLCDSLOFFMARKET.cisincode ");

                    ls_qry += string.Format(" from TBLCDSLCOMPANY, TBLCDSLOFFMARKET TBLCDSLOFFMARKET, TBLCDSLCLMAST,"
                                            + "   TBLCDSLMARKEThistory TBLCDSLMARKETason, "
                                            + " TBLCDSLMARKEThistory TBLCDSLMARKETtoday ");
                    // Same shape as the on-market block, but rows come from the off-market table
                    // with file type 5, and the reconciliation check also uses type 5.
                    ls_qry += string.Format(" where TBLCDSLOFFMARKET.nfiletype = 5 ");
                    ls_qry += string.Format(" and TBLCDSLOFFMARKET.nfirmnumber = {0} ", vFirmnumber);
                    ls_qry += string.Format(" and TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                    ls_qry += string.Format(" and TBLCDSLOFFMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    ls_qry += string.Format(" and TBLCDSLOFFMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    ls_qry += string.Format(" and not exists "
                                            + " (select 'X' ");
                    ls_qry += string.Format(" from TBLCDSLSLIPRECO TBLCDSLSLIPRECO "
                                            + " where TBLCDSLSLIPRECO.nserialno = TBLCDSLOFFMARKET.nserialno ");
                    ls_qry += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLOFFMARKET.nfirmnumber ");
                    ls_qry += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = {0} ", vFirmnumber);
                    ls_qry += string.Format(" and TBLCDSLSLIPRECO.nfiletype = 5) ");
                    ls_qry += string.Format(" and TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    ls_qry += string.Format(" and TBLCDSLOFFMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    ls_qry += string.Format(" and TBLCDSLOFFMARKET.cisincode = TBLCDSLMARKETason.cisincode(+) ");
                    ls_qry += string.Format(" and TBLCDSLMARKETason.dmarketrateason(+) = TBLCDSLOFFMARKET.ddateofissue ");
                    ls_qry += string.Format(" and TBLCDSLMARKETason.nexchangeid(+) = 11 ");
                    ls_qry += string.Format(" and TBLCDSLOFFMARKET.cisincode = TBLCDSLMARKETtoday.cisincode(+) ");
                    ls_qry += string.Format(" and TBLCDSLMARKETtoday.dmarketrateason(+) = to_date('{0}','dd/mm/yyyy') ", vMarketdate.ToString("dd/MM/yyyy"));
                    ls_qry += string.Format(" and TBLCDSLMARKETtoday.nexchangeid(+) = 11 ");
                    if (!string.IsNullOrWhiteSpace(filter))
                    {
                        ls_qry += filter;
                    }
                    ls_qry += string.Format(" group by ndpid,  ddateofissue, "
                                            + "     TBLCDSLCLMAST.Cbranchcode, nserialno,  "
                                            + " TBLCDSLOFFMARKET.cclientboid, ");
                    ls_qry += string.Format(" TBLCDSLCLMAST.cclientname, TBLCDSLOFFMARKET.cisincode, "
                                            + "   CCOUNTERCDSLBOID,   TBLCDSLMARKETason.nclosingrate,"
                                            + "  TBLCDSLMARKETtoday.nclosingrate ");
                }
                // Interdepository block for option 4 or 0. It is joined by UNION ALL only when 0
                // has already produced the earlier blocks.
                if (nInstoption == 4 || nInstoption == 0)
                {
                    if (nInstoption == 0)
                        ls_qry += string.Format(" union all ");
                    else
                        ls_qry = string.Empty;

                    ls_qry += string.Format(" select ndpid, ddateofissue, "
                                            + "TBLCDSLCLMAST.Cbranchcode,"
                                            + "   'Interdepository' as cfiletype,"
                                            + " decode(sign(TBLCDSLINTERDEPOSITORY.NSERIALNO), -1, 'Closure',"
                                            + " to_char(TBLCDSLINTERDEPOSITORY.NSERIALNO)) as nserialno, TBLCDSLINTERDEPOSITORY.cclientboid, ");
                    ls_qry += string.Format(" TBLCDSLCLMAST.cclientname, CCOUNTERDPID as cissueto, "
                                            + "sum(nquantity) as nqty,"
                                            + " sum(nquantity) * nvl(TBLCDSLMARKETason.nclosingrate, 0) as nasonval,"
                                            + " sum(nquantity) * nvl(TBLCDSLMARKETtoday.nclosingrate, 0) as ntodayval, TBLCDSLINTERDEPOSITORY.cisincode ");

                    ls_qry += string.Format(" from TBLCDSLCOMPANY, TBLCDSLINTERDEPOSITORY TBLCDSLINTERDEPOSITORY, "
                                            + "TBLCDSLCLMAST, TBLCDSLMARKEThistory "
                                            + "  TBLCDSLMARKETason, TBLCDSLMARKEThistory "
                                            + "  TBLCDSLMARKETtoday ");
                    ls_qry += string.Format(" where TBLCDSLINTERDEPOSITORY.nfiletype = 4 ");
                    ls_qry += string.Format(" and TBLCDSLINTERDEPOSITORY.nfirmnumber = {0} ", vFirmnumber);
                    ls_qry += string.Format(" and TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                    ls_qry += string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    ls_qry += string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    ls_qry += string.Format(" and not exists "
                                            + " (select 'X' ");
                    ls_qry += string.Format(" from TBLCDSLSLIPRECO TBLCDSLSLIPRECO "
                                            + "  where TBLCDSLSLIPRECO.nserialno = TBLCDSLINTERDEPOSITORY.nserialno ");
                    ls_qry += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLINTERDEPOSITORY.nfirmnumber ");
                    ls_qry += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = {0} ", vFirmnumber);
                    ls_qry += string.Format(" and TBLCDSLSLIPRECO.nfiletype = 4) ");
                    ls_qry += string.Format(" and TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    ls_qry += string.Format(" and TBLCDSLINTERDEPOSITORY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    ls_qry += string.Format(" and TBLCDSLINTERDEPOSITORY.cisincode = TBLCDSLMARKETason.cisincode(+) ");
                    ls_qry += string.Format(" and TBLCDSLMARKETason.dmarketrateason(+) = TBLCDSLINTERDEPOSITORY.ddateofissue ");
                    ls_qry += string.Format(" and TBLCDSLMARKETason.nexchangeid(+) = 11 ");
                    ls_qry += string.Format(" and TBLCDSLINTERDEPOSITORY.cisincode = TBLCDSLMARKETtoday.cisincode(+) ");
                    ls_qry += string.Format(" and TBLCDSLMARKETtoday.dmarketrateason(+) = to_date('{0}','dd/mm/yyyy') ", vMarketdate.ToString("dd/MM/yyyy"));
                    ls_qry += string.Format(" and TBLCDSLMARKETtoday.nexchangeid(+) = 11 ");
                    if (!string.IsNullOrWhiteSpace(filter))
                    {
                        ls_qry += filter;
                    }
                    ls_qry += string.Format(" group by ndpid,ddateofissue, "
                                            + " TBLCDSLCLMAST.Cbranchcode, nserialno, "
                                            + " TBLCDSLINTERDEPOSITORY.cclientboid,  "
                                            + " TBLCDSLCLMAST.cclientname, "
                                            + " TBLCDSLINTERDEPOSITORY.cisincode, ");
                    ls_qry += string.Format(" CCOUNTERDPID, TBLCDSLMARKETason.nclosingrate, "
                                            + "TBLCDSLMARKETtoday.nclosingrate ");
                }
                // Early pay-in rows live in the on-market table under file type 10. This block
                // differs from the first only in its file type filter, its label and its
                // reconciliation check.
                if (nInstoption == 10 || nInstoption == 0)
                {
                    if (nInstoption == 0)
                        ls_qry += string.Format(" union all ");
                    else
                        ls_qry = string.Empty;

                    ls_qry += string.Format(" select ndpid,ddateofissue,"
                                            + "TBLCDSLCLMAST.Cbranchcode,"
                                            + "'Early Pay-In' as cfiletype,"
                                            + "decode(sign(TBLCDSLONMARKET.NSERIALNO),-1,'Closure',"
                                            + "to_char(TBLCDSLONMARKET.NSERIALNO)) as nserialno, "
                                            + " TBLCDSLONMARKET.cclientboid, ");
                    ls_qry += string.Format(" TBLCDSLCLMAST.cclientname,ccmid as cissueto,"
                                            + "sum(nquantity) as nqty, sum(nquantity) * nvl(TBLCDSLMARKETason.nclosingrate, 0) as nasonval,"
                                            + " sum(nquantity) * nvl(TBLCDSLMARKETtoday.nclosingrate, 0) as ntodayval, ");
                    ls_qry += string.Format(" TBLCDSLONMARKET.cisincode from TBLCDSLCOMPANY, TBLCDSLONMARKET "
                                            + "     TBLCDSLONMARKET, TBLCDSLCLMAST, "
                                            + "TBLCDSLMARKEThistory TBLCDSLMARKETason, TBLCDSLMARKEThistory TBLCDSLMARKETtoday ");
                    ls_qry += string.Format(" where TBLCDSLONMARKET.nfiletype = 10 ");
                    ls_qry += string.Format(" and TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmnumber);
                    ls_qry += string.Format(" and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                    ls_qry += string.Format(" and TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    ls_qry += string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    ls_qry += string.Format(" and not exists "
                                            + " (select 'X' "
                                            + "  from TBLCDSLSLIPRECO TBLCDSLSLIPRECO ");
                    ls_qry += string.Format(" where TBLCDSLSLIPRECO.nserialno = TBLCDSLONMARKET.nserialno ");
                    ls_qry += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = {0} ", vFirmnumber);
                    ls_qry += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLONMARKET.nfirmnumber ");
                    ls_qry += string.Format(" and TBLCDSLSLIPRECO.nfiletype = 10) ");
                    ls_qry += string.Format(" and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    ls_qry += string.Format(" and TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    ls_qry += string.Format(" and TBLCDSLONMARKET.cisincode = TBLCDSLMARKETason.cisincode(+) ");
                    ls_qry += string.Format(" and TBLCDSLMARKETason.dmarketrateason(+) = TBLCDSLONMARKET.ddateofissue ");
                    ls_qry += string.Format(" and TBLCDSLMARKETason.nexchangeid(+) = 11 ");
                    ls_qry += string.Format(" and TBLCDSLONMARKET.cisincode = TBLCDSLMARKETtoday.cisincode(+) ");
                    ls_qry += string.Format(" and TBLCDSLMARKETtoday.dmarketrateason(+) = to_date('{0}','dd/mm/yyyy') ", vMarketdate.ToString("dd/MM/yyyy"));
                    ls_qry += string.Format(" and TBLCDSLMARKETtoday.nexchangeid(+) = 11 ");
                    if (!string.IsNullOrWhiteSpace(filter))
                    {
                        ls_qry += filter;
                    }
                    ls_qry += string.Format(" group by ndpid, ddateofissue, "
                                            + " TBLCDSLCLMAST.Cbranchcode, nserialno, TBLCDSLONMARKET.cclientboid, ");
                    ls_qry += string.Format(" TBLCDSLCLMAST.cclientname, TBLCDSLONMARKET.cisincode, ccmid, "
                                            + "TBLCDSLMARKETason.nclosingrate,  TBLCDSLMARKETtoday.nclosingrate ");
                }

                // Positions 2 to 5 are issue date, branch, file type label and the serial text.
                // Any nInstoption other than 0, 3, 4, 5 or 10 builds no SELECT, so only this ORDER
                // BY clause is sent for execution.
                ls_qry += string.Format(" order by 2, 3, 4, 5 ");
                // OK is set before the call; if execution throws, the catch overwrites it.
                lcErrorMessage = "OK";
                return this.ExecuteDataTable(ls_qry.ToString());
            }
            catch (Exception error)
            {
                // The stack trace is recorded, not error.Message.
                lcErrorMessage = "Error : " + error.StackTrace.ToString();
                if (lbReturnError)
                {
                    // Appends the query text built so far, which is the whole query when the
                    // failure came from execution.
                    lcErrorMessage += Environment.NewLine + "Query : " + ls_qry.ToString();
                }
                // A bare throw keeps the original stack. The caller's ref variable already holds
                // the error text.
                throw;
            }
        }
    }
}
