/*
 * Builds and runs one Oracle SQL query that summarises a single firm's instruction records by
 * issue date over an inclusive date range, and returns the result as a DataTable. The query first
 * collects every distinct firm and date pair found in the on-market, off-market and
 * inter-depository tables under their file types in an instructions CTE. It then builds four
 * grouped summaries, each with a count, a quantity total and the lowest and highest serial number
 * per date. Finally it outer-joins those summaries onto the date list, so each date gives one row.
 * The ref error message is set to OK before execution; on failure it is overwritten with
 * diagnostic text and the exception is rethrown.
 */
using Ionic.Zip;
using System;
using System.Data;
using System.Text;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        #region summaryreports

        /// <summary>
        /// Builds the whole statement as text and hands it to ExecuteDataTable. A date with no
        /// matching rows in one summary still gets a row, with nulls in that summary's columns.
        /// lbReturnError only changes what goes into lcErrorMessage on failure; the exception is
        /// rethrown either way.
        /// </summary>
        public DataTable GetDataForSummaryMakerchecker(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try so the catch block can append the query text built so far.
            StringBuilder lcSQLString = null;
            string lcString = string.Empty;
            string lcbatchid = string.Empty;

            try
            {
                lcSQLString = new StringBuilder();
                // The instructions CTE is the driving list of dates. Every output row comes from
                // one of its firm and date pairs, so a date missing here never appears in the
                // result, even if a summary below has rows for it.
                lcSQLString.AppendLine("  with instructions as ");
                lcSQLString.AppendLine(" (select distinct TBLCDSLONMARKET.nfirmnumber, TBLCDSLONMARKET.ddateofissue  ");
                lcSQLString.AppendLine("    from TBLCDSLONMARKET ");
                // vFirmnumber is an Int64, so it is formatted into the SQL as plain digits.
                lcSQLString.AppendLine(string.Format(" where TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmnumber));
                lcSQLString.AppendLine("     and TBLCDSLONMARKET.nfiletype = 3 ");
                // The .NET pattern dd/MM/yyyy, with capital MM for month, lines up with the Oracle
                // mask dd/mm/yyyy inside to_date. Both bounds use >= and <=, so the range includes
                // both ends.
                lcSQLString.AppendLine(string.Format(" and TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcSQLString.AppendLine(string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));

                // UNION removes duplicate pairs across branches. If on-market has rows on days 1
                // and 2 and off-market has rows on day 2, instructions holds just days 1 and 2.
                lcSQLString.AppendLine("  union ");
                lcSQLString.AppendLine("  select distinct TBLCDSLOFFMARKET.nfirmnumber, TBLCDSLOFFMARKET.ddateofissue ");
                lcSQLString.AppendLine("    from TBLCDSLOFFMARKET ");
                lcSQLString.AppendLine(string.Format(" where TBLCDSLOFFMARKET.nfirmnumber = {0} ", vFirmnumber));
                lcSQLString.AppendLine("     and TBLCDSLOFFMARKET.nfiletype = 5 ");
                lcSQLString.AppendLine(string.Format(" and TBLCDSLOFFMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcSQLString.AppendLine(string.Format(" and TBLCDSLOFFMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                lcSQLString.AppendLine("  union ");
                lcSQLString.AppendLine("  select distinct TBLCDSLINTERDEPOSITORY.nfirmnumber, ");
                lcSQLString.AppendLine("                  TBLCDSLINTERDEPOSITORY.ddateofissue ");
                lcSQLString.AppendLine("    from TBLCDSLINTERDEPOSITORY ");
                lcSQLString.AppendLine(string.Format(" where TBLCDSLINTERDEPOSITORY.nfirmnumber =  {0} ", vFirmnumber));
                lcSQLString.AppendLine("     and TBLCDSLINTERDEPOSITORY.nfiletype = 4 ");
                lcSQLString.AppendLine(string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue  >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcSQLString.AppendLine(string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                lcSQLString.AppendLine("  union ");
                // The fourth branch reads TBLCDSLONMARKET again, this time for file type 10. That
                // lets dates with only type 10 rows, which feed instepay, still produce an output
                // row.
                lcSQLString.AppendLine("  select distinct TBLCDSLONMARKET.nfirmnumber, TBLCDSLONMARKET.ddateofissue ");
                lcSQLString.AppendLine("    from TBLCDSLONMARKET ");
                lcSQLString.AppendLine(string.Format(" where TBLCDSLONMARKET.nfirmnumber =  {0} ", vFirmnumber));
                lcSQLString.AppendLine("     and TBLCDSLONMARKET.nfiletype = 10 ");
                lcSQLString.AppendLine(string.Format(" and TBLCDSLONMARKET.ddateofissue  >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcSQLString.AppendLine(string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                // This ordering inside the CTE does not fix the result order; the ORDER BY at the
                // end of the statement does.
                lcSQLString.AppendLine("   order by 1), ");
                // instonmkt groups file type 3 on-market rows by firm and date. The constant OnMrk
                // label is returned as a column, so it is null on dates with no such rows.
                lcSQLString.AppendLine("instonmkt as ");
                lcSQLString.AppendLine(" (select TBLCDSLONMARKET.nfirmnumber,'OnMrk' as coption, ");
                lcSQLString.AppendLine("         TBLCDSLONMARKET.ddateofissue, ");
                lcSQLString.AppendLine("         count(*) as ncont, ");
                lcSQLString.AppendLine("         sum(TBLCDSLONMARKET.nquantity) as nquantity, ");
                lcSQLString.AppendLine("         min(TBLCDSLONMARKET.nSerialno) as nmin, ");
                lcSQLString.AppendLine("         max(TBLCDSLONMARKET.nSerialno) as nmax ");
                lcSQLString.AppendLine("    from TBLCDSLONMARKET ");
                lcSQLString.AppendLine(string.Format(" where nfirmnumber =  {0} ", vFirmnumber));
                lcSQLString.AppendLine(string.Format(" and TBLCDSLONMARKET.ddateofissue  >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcSQLString.AppendLine(string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                lcSQLString.AppendLine("     and TBLCDSLONMARKET.nfiletype = 3 ");
                lcSQLString.AppendLine("   group by TBLCDSLONMARKET.nfirmnumber, TBLCDSLONMARKET.ddateofissue), ");
                // instoffmkt has the same shape as instonmkt over TBLCDSLOFFMARKET, labelled
                // OffMrk, grouped by firm and date within the range.
                lcSQLString.AppendLine("instoffmkt as ");
                lcSQLString.AppendLine(" (select TBLCDSLOFFMARKET.nfirmnumber, 'OffMrk' as coption,");
                lcSQLString.AppendLine("         TBLCDSLOFFMARKET.ddateofissue, ");
                lcSQLString.AppendLine("         count(*) as ncont, ");
                lcSQLString.AppendLine("         sum(TBLCDSLOFFMARKET.nquantity) as nquantity, ");
                lcSQLString.AppendLine("         min(TBLCDSLOFFMARKET.nSerialno) as nmin, ");
                lcSQLString.AppendLine("         max(TBLCDSLOFFMARKET.nSerialno) as nmax ");
                lcSQLString.AppendLine("    from TBLCDSLOFFMARKET ");
                lcSQLString.AppendLine(string.Format(" where nfirmnumber =  {0} ", vFirmnumber));
                lcSQLString.AppendLine(string.Format(" and TBLCDSLOFFMARKET.ddateofissue  >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcSQLString.AppendLine(string.Format(" and TBLCDSLOFFMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));

                lcSQLString.AppendLine("   group by TBLCDSLOFFMARKET.nfirmnumber, TBLCDSLOFFMARKET.ddateofissue), ");
                // instinterdepo has the same shape over TBLCDSLINTERDEPOSITORY, labelled
                // Interdepository.
                lcSQLString.AppendLine("instinterdepo as ");
                lcSQLString.AppendLine(" (select TBLCDSLINTERDEPOSITORY.nfirmnumber,'Interdepository' as coption, ");
                lcSQLString.AppendLine("         TBLCDSLINTERDEPOSITORY.ddateofissue, ");
                lcSQLString.AppendLine("         count(*) as ncont, ");
                lcSQLString.AppendLine("         sum(TBLCDSLINTERDEPOSITORY.nquantity) as nquantity, ");
                lcSQLString.AppendLine("         min(TBLCDSLINTERDEPOSITORY.nSerialno) as nmin, ");
                lcSQLString.AppendLine("         max(TBLCDSLINTERDEPOSITORY.nSerialno) as nmax ");
                lcSQLString.AppendLine("    from TBLCDSLINTERDEPOSITORY ");
                lcSQLString.AppendLine(string.Format(" where nfirmnumber =  {0} ", vFirmnumber));
                lcSQLString.AppendLine(string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue  >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcSQLString.AppendLine(string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));

                lcSQLString.AppendLine("   group by TBLCDSLINTERDEPOSITORY.nfirmnumber, TBLCDSLINTERDEPOSITORY.ddateofissue), ");
                // instepay repeats the on-market summary for file type 10 under the ErPayIn label.
                // Because it filters on a different file type, its counts and serial ranges are
                // separate from instonmkt on the same date.
                lcSQLString.AppendLine("instepay as ");
                lcSQLString.AppendLine(" (select TBLCDSLONMARKET.nfirmnumber,'ErPayIn' as coption, ");
                lcSQLString.AppendLine("         TBLCDSLONMARKET.ddateofissue, ");
                lcSQLString.AppendLine("         count(*) as ncont, ");
                lcSQLString.AppendLine("         sum(TBLCDSLONMARKET.nquantity) as nquantity, ");
                lcSQLString.AppendLine("         min(TBLCDSLONMARKET.nSerialno) as nmin, ");
                lcSQLString.AppendLine("         max(TBLCDSLONMARKET.nSerialno) as nmax ");
                lcSQLString.AppendLine("    from TBLCDSLONMARKET ");
                lcSQLString.AppendLine(string.Format(" where nfirmnumber =  {0} ", vFirmnumber));
                lcSQLString.AppendLine(string.Format(" and TBLCDSLONMARKET.ddateofissue  >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcSQLString.AppendLine(string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));

                lcSQLString.AppendLine("     and TBLCDSLONMARKET.nfiletype = 10 ");
                lcSQLString.AppendLine("   group by TBLCDSLONMARKET.nfirmnumber, TBLCDSLONMARKET.ddateofissue) ");
                // The aliases, including spellings such as nearypayqty, become the column names of
                // the returned DataTable. Anything reading those columns by name depends on them
                // staying as they are.
                lcSQLString.AppendLine("select instructions.ddateofissue,instonmkt.coption as conoption, ");
                lcSQLString.AppendLine("       instonmkt.ncont as nonmrkcont, ");
                lcSQLString.AppendLine("       instonmkt.nquantity as nonmrkqty, ");
                lcSQLString.AppendLine("       instonmkt.nmin as nonmrkmin, ");
                lcSQLString.AppendLine("       instonmkt.nmax as nonmrkmax, ");
                lcSQLString.AppendLine("       instoffmkt.coption as coffoption,instoffmkt.ncont as noffmrkcont, ");
                lcSQLString.AppendLine("       instoffmkt.nquantity as noffmrkqty, ");
                lcSQLString.AppendLine("       instoffmkt.nmin as noffmrkmin, ");
                lcSQLString.AppendLine("       instoffmkt.nmax as noffmrkmax, ");
                lcSQLString.AppendLine("       instinterdepo.coption as cintoption,instinterdepo.ncont as ninterdepocont, ");
                lcSQLString.AppendLine("       instinterdepo.nquantity as ninterdepoqty, ");
                lcSQLString.AppendLine("       instinterdepo.nmin as ninterdepomin, ");
                lcSQLString.AppendLine("       instinterdepo.nmax as ninterdepomax, ");
                lcSQLString.AppendLine("       instepay.coption as cerpayoption,instepay.ncont as nearlypaycont, ");
                lcSQLString.AppendLine("       instepay.nquantity as nearypayqty, ");
                lcSQLString.AppendLine("       instepay.nmin as nearlypaymin, ");
                lcSQLString.AppendLine("       instepay.nmax as nearlypaymax ");
                // The (+) marker is Oracle's old outer-join syntax, and it is placed on the
                // summary side, so instructions is the preserved table. Example: a date with only
                // off-market rows returns values in the off-market columns and nulls in the
                // on-market, inter-depository and ErPayIn columns. Each summary has at most one
                // row per firm and date, so the join does not multiply rows.
                lcSQLString.AppendLine("  from instructions, instonmkt, instoffmkt, instinterdepo, instepay ");
                lcSQLString.AppendLine(" where instructions.nfirmnumber = instonmkt.nfirmnumber(+) ");
                lcSQLString.AppendLine("   and instructions.ddateofissue = instonmkt.ddateofissue(+) ");
                lcSQLString.AppendLine("   and instructions.nfirmnumber = instoffmkt.nfirmnumber(+)   ");
                lcSQLString.AppendLine("   and instructions.ddateofissue = instoffmkt.ddateofissue(+) ");
                lcSQLString.AppendLine("   and instructions.nfirmnumber = instinterdepo.nfirmnumber(+) ");
                lcSQLString.AppendLine("   and instructions.ddateofissue = instinterdepo.ddateofissue(+) ");
                lcSQLString.AppendLine("   and instructions.nfirmnumber = instepay.nfirmnumber(+) ");
                lcSQLString.AppendLine("   and instructions.ddateofissue = instepay.ddateofissue(+) ");
                // The firm is fixed by the WHERE clauses, so in practice the rows come back in
                // issue-date order.
                lcSQLString.AppendLine(" order by instructions.nfirmnumber, instructions.ddateofissue ");
                // OK is written before the query runs. If ExecuteDataTable throws, the catch
                // replaces it, so callers that catch the exception see the error text rather than
                // OK.
                lcErrorMessage = "OK";

                return ExecuteDataTable(lcSQLString.ToString());

            }
            catch (Exception excep)
            {
                // The stack trace is recorded, not the exception message, so the text shows where
                // the failure happened rather than the database's error wording.
                lcErrorMessage = "Error : " + excep.StackTrace.ToString();
                if (lbReturnError)
                {
                    // The query text goes into the message only when the caller asks for it. It is
                    // whatever had been appended to the builder when the exception occurred.
                    lcErrorMessage += Environment.NewLine + "Query : " + lcSQLString.ToString();
                }
                // A bare throw rethrows the caller-visible exception with its original stack
                // trace, after lcErrorMessage has been filled in.
                throw;
            }
        }

        #endregion



    }

}
