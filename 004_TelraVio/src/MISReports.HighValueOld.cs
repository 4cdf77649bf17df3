/*
 * Builds and runs one Oracle SQL query that lists high-value depository movements for a firm
 * within a date range, valuing each row as closing rate times quantity. The caller's client
 * filters are first turned into one shared string of extra WHERE conditions. Then one of two
 * near-identical builders runs, chosen by vIsTransaction. Both emit the same three WITH blocks
 * (firm parameters, distinct ISIN/date pairs, and a closing rate per pair) and then append UNION
 * ALL branches per file type code, with 0 selecting every branch. Instruction mode tests
 * instruction-table rows against the threshold by the summed value of their serial number, while
 * transaction mode tests each row on its own. The finished SQL goes to ExecuteDataTable, and
 * lcErrorMessage reports OK or the stack trace, with the query text appended when lbReturnError is
 * set.
 */
using System;
using System.Data;
using System.Globalization;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TelraVio
{

    /// <summary>
    /// Reports small functions
    /// </summary>
    public partial class MISReports : ValidateConnection
    {

        #region High Value Transactions

        /// <summary>
        /// Returns High Value Transactions Data
        /// </summary>
        public DataTable GetDataForHighValueold(
            long vFirmnumber
            , int vFiletype
            , bool vIsTransaction
            , double vHighValue
            , DateTime vFromdate
            , DateTime vTodate
            , string vBranch
            , bool vAlpha
            , string vClientNameFrom
            , string vClientNameTo
            , bool vCode
            , string vClientIdFrom
            , string vClientIdTo
            , bool vNone
            , string vUdsClient
            , string vIsincode
            , ref string lcErrorMessage
            , bool lbReturnError = false)
        {
            // Collects the optional client conditions as one string in which each condition starts
            // with " and ", so it can be appended after any existing WHERE list without changing
            // it. It stays empty when no filter applies, and every branch below checks it with
            // IsNullOrWhiteSpace before appending it. Its conditions name TBLCDSLCLMAST by its
            // full, unaliased name, so it is only appended to selects that join that table under
            // that name; the serial-sum and NOT EXISTS subqueries do not join it and never receive
            // these conditions.
            string lcWhereBranch = string.Empty;
            // Declared outside the try so that the catch block can still read whatever text was
            // built before a failure. A single builder holds the whole statement, from the opening
            // WITH clause through the final ORDER BY, and exactly one of the two mode blocks below
            // writes into it.
            System.Text.StringBuilder lcbQuery = new System.Text.StringBuilder();

            // Everything from the input clean-up to the database call sits in one try, so any
            // failure while building the text or running it ends in the catch, which records the
            // error and rethrows.
            try
            {
                // vIsincode may be null. The quote doubling runs only when a value is present.
                // Later, each branch uses IsNullOrWhiteSpace to drop the ISIN condition for null,
                // empty or blank input, so no ISIN filter means all ISINs.
                if (vIsincode != null)
                {
                    // Doubling each single quote keeps the value inside the '...' literal it is
                    // later placed in. For example, AB'C becomes AB''C, which Oracle reads back as
                    // the four characters AB'C. The doubled value is stored back into vIsincode,
                    // so the branches below must not double it again.
                    vIsincode = vIsincode.Replace("'", "''");
                }

                #region Client Selection

                // The branch filter needs only a non-blank vBranch. Unlike the name, ID and list
                // filters, no flag gates it, so a branch code passed alongside any of them narrows
                // the result further.
                if (!string.IsNullOrWhiteSpace(vBranch))
                {
                    lcWhereBranch += string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}'  ", vBranch.Replace("'", "''"));
                }

                // The name range applies only when both ends are non-blank and vAlpha is true. If
                // either end is missing, no name filter is added at all, rather than an open-ended
                // range. Oracle compares the names as strings, inclusive at both ends. With 'A' to
                // 'M', the name 'M' is included but 'MA' is not, because 'MA' sorts after 'M'.
                if (!string.IsNullOrWhiteSpace(vClientNameFrom)
                    && !string.IsNullOrWhiteSpace(vClientNameTo)
                    && vAlpha)
                {
                    lcWhereBranch += string.Format(" and (TBLCDSLCLMAST.cclientname >= '{0}' and TBLCDSLCLMAST.cclientname <= '{1}' ) ", vClientNameFrom.Replace("'", "''"), vClientNameTo.Replace("'", "''"));
                }

                // Same pattern as the name range, but on cclientboid and gated by vCode. Both ends
                // must be non-blank and the comparison is string ordering, so IDs of different
                // lengths compare character by character rather than numerically.
                if (!string.IsNullOrWhiteSpace(vClientIdFrom)
                    && !string.IsNullOrWhiteSpace(vClientIdTo)
                    && vCode)
                {
                    lcWhereBranch += string.Format(" and (TBLCDSLCLMAST.cclientboid >= '{0}' and TBLCDSLCLMAST.cclientboid <= '{1}' ) ", vClientIdFrom.Replace("'", "''"), vClientIdTo.Replace("'", "''"));
                }

                // The explicit client list is used only when vNone is true and vUdsClient has
                // text. Because the conditions are simply concatenated, setting vAlpha, vCode and
                // vNone together ANDs all three filters.
                if (!string.IsNullOrWhiteSpace(vUdsClient)
                    && vNone)
                {
                    // vUdsClient is expected as IDs separated by the three characters ',' (quote,
                    // comma, quote). Each piece has its quotes doubled and the pieces are rejoined
                    // with the same separator. Worked case: A','B'C splits into A and B'C, becomes
                    // A and B''C, and rejoins as A','B''C. A value with no separator stays a
                    // single ID.
                    string lcUdsClient = string.Join("','", Array.ConvertAll(vUdsClient.Split(new[] { "','" }, StringSplitOptions.None), lcClient => lcClient.Replace("'", "''")));
                    // Wrapping the joined text in ('...') turns it into a literal list. The
                    // example above produces in ('A','B''C'), which matches the IDs A and B'C.
                    lcWhereBranch += string.Format(" and (TBLCDSLCLMAST.cclientboid in ('{0}' ) ) ", lcUdsClient);
                }

                #endregion

                #region Instructions

                // Instruction mode. Here rows from the three instruction tables pass only when the
                // summed value of all rows sharing their serial number exceeds vHighValue. Rows
                // from the history table are still tested one by one.
                if (!vIsTransaction)
                {

                    // Marks whether a select is already inside the isindetails union, so that each
                    // later select is preceded by UNION ALL only when something came before it.
                    // Without it, a single type such as vFiletype 3 would open the subquery with
                    // UNION ALL, which Oracle rejects.
                    bool lbExecuteUnion = false;
                    // The clparameter block reads the firm's parameter row, and nvl turns a null
                    // flag into 'Y'. tblclosingrate cross-joins it, so every rate call receives
                    // these flags. If the firm has no parameter row, tblclosingrate is empty, and
                    // every main select, which inner-joins it, returns nothing.
                    lcbQuery.AppendLine(" with clparameter as ");
                    lcbQuery.AppendLine("  (select nvl(TBLCDSLPARAMETER.cgetfacevalue, 'Y') as cgetfacevalue,                ");
                    lcbQuery.AppendLine("          nvl(TBLCDSLPARAMETER.cgetlastclrate, 'Y') as cgetlastclrate,              ");
                    lcbQuery.AppendLine("          trunc(TBLCDSLPARAMETER.dlastclosingdate) as dlastclosingdate              ");
                    lcbQuery.AppendLine("     from TBLCDSLPARAMETER                                                          ");
                    // AppendFormat adds no line break, so the trailing "), " closes this block and
                    // the comma introduces the next WITH block. The firm number is written as
                    // plain integer text.
                    lcbQuery.AppendFormat("    where TBLCDSLPARAMETER.nfirmnumber = {0}), ", vFirmnumber);

                    // isindetails collects every (ISIN, date) pair that any included branch may
                    // need to value. The DISTINCT means the rate function below is called once per
                    // pair rather than once per transaction row.
                    lcbQuery.AppendLine(" isindetails as                                                                 ");
                    lcbQuery.AppendLine("  (select distinct instructions.cisincode,instructions.dexecutiondate           ");
                    lcbQuery.AppendLine("     from (                                                                    ");


                    // Pairs from off-market instructions for type 5 or all types. This select has
                    // no nfiletype condition, while the TBLCDSLONMARKET selects below split that
                    // table by nfiletype 3 and 10, because one table supplies two different file
                    // types.
                    if (vFiletype == 5 || vFiletype == 0)
                    {
                        lcbQuery.AppendLine(" select TBLCDSLOFFMARKET.cisincode as cisincode,TBLCDSLOFFMARKET.dexecutiondate as dexecutiondate ");
                        lcbQuery.AppendLine("  from TBLCDSLOFFMARKET  ");
                        // No line break follows this AppendFormat, but the next fragment starts
                        // with spaces, so the SQL tokens stay separated. The date bounds are
                        // inclusive at both ends. Each date is written as day/month/year text and
                        // read back by TO_DATE with the matching mask, so only the calendar date
                        // reaches the query.
                        lcbQuery.AppendFormat(" where TBLCDSLOFFMARKET.nfirmnumber = {0} ", vFirmnumber);
                        lcbQuery.AppendLine(string.Format("  and TBLCDSLOFFMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("  And TBLCDSLOFFMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        // The GROUP BY removes repeats within this table before the union. The
                        // outer DISTINCT then removes pairs that appear in more than one table.
                        lcbQuery.AppendLine(" group by TBLCDSLOFFMARKET.cisincode,TBLCDSLOFFMARKET.dexecutiondate ");
                        lbExecuteUnion = true;

                    }

                    // Pairs from on-market instructions with file type 3. If the off-market select
                    // already ran (vFiletype 0), a UNION ALL joins them; for vFiletype 3 alone
                    // this is the first select.
                    if (vFiletype == 3 || vFiletype == 0)
                    {
                        if (lbExecuteUnion) { lcbQuery.AppendLine(" union all "); }
                        lcbQuery.AppendLine(" select TBLCDSLONMARKET.cisincode as cisincode,TBLCDSLONMARKET.dexecutiondate as dexecutiondate ");
                        lcbQuery.AppendLine("  from TBLCDSLONMARKET  ");
                        lcbQuery.AppendFormat(" where TBLCDSLONMARKET.nfirmnumber = {0} and TBLCDSLONMARKET.nfiletype=3 ", vFirmnumber);
                        lcbQuery.AppendLine(string.Format("  and TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("  And TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(" group by TBLCDSLONMARKET.cisincode,TBLCDSLONMARKET.dexecutiondate ");
                        lbExecuteUnion = true;

                    }

                    // Pairs from the same table restricted to file type 10, which feeds the EPA
                    // branch below.
                    if (vFiletype == 10 || vFiletype == 0)
                    {
                        if (lbExecuteUnion) { lcbQuery.AppendLine(" union all "); }
                        lcbQuery.AppendLine(" select TBLCDSLONMARKET.cisincode as cisincode,TBLCDSLONMARKET.dexecutiondate as dexecutiondate ");
                        lcbQuery.AppendLine("  from TBLCDSLONMARKET  ");
                        lcbQuery.AppendFormat(" where TBLCDSLONMARKET.nfirmnumber = {0} and TBLCDSLONMARKET.nfiletype=10 ", vFirmnumber);
                        lcbQuery.AppendLine(string.Format("  and TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("  And TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(" group by TBLCDSLONMARKET.cisincode,TBLCDSLONMARKET.dexecutiondate ");
                        lbExecuteUnion = true;

                    }
                    // Pairs from inter-depository instructions for file type 4. Like the
                    // off-market select, it filters by firm and date only.
                    if (vFiletype == 4 || vFiletype == 0)
                    {
                        if (lbExecuteUnion) { lcbQuery.AppendLine(" union all "); }
                        lcbQuery.AppendLine(" select TBLCDSLINTERDEPOSITORY.cisincode as cisincode,TBLCDSLINTERDEPOSITORY.dexecutiondate as dexecutiondate ");
                        lcbQuery.AppendLine("  from TBLCDSLINTERDEPOSITORY  ");
                        lcbQuery.AppendFormat(" where TBLCDSLINTERDEPOSITORY.nfirmnumber = {0}   ", vFirmnumber);
                        lcbQuery.AppendLine(string.Format("  and TBLCDSLINTERDEPOSITORY.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("  And TBLCDSLINTERDEPOSITORY.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(" group by TBLCDSLINTERDEPOSITORY.cisincode,TBLCDSLINTERDEPOSITORY.dexecutiondate ");
                        lbExecuteUnion = true;

                    }

                    // The history select is added in every case, because each file type, including
                    // 23, has a history branch below. For vFiletype 23 no instruction select comes
                    // before it, so lbExecuteUnion is false and no UNION ALL is written. Its
                    // ntransactiontype and cincludetransaction conditions do not appear in the
                    // history branches themselves, so a history row is valued only if some row in
                    // this union supplies its ISIN and date.
                    if (lbExecuteUnion) { lcbQuery.AppendLine(" union all "); }
                    lcbQuery.AppendLine(" select TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.dtransactiondate as dexecutiondate ");
                    lcbQuery.AppendLine("  from TBLCDSLTRNHISTORYNEW  ");
                    lcbQuery.AppendFormat(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0}   ", vFirmnumber);
                    lcbQuery.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                    lcbQuery.AppendLine(string.Format("  And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                    lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.ntransactiontype>0 and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                    // Closes the union, aliases it as instructions, ends the isindetails block,
                    // and leaves a trailing comma for the next block.
                    lcbQuery.AppendLine(" group by TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLTRNHISTORYNEW.dtransactiondate ) instructions), ");
                    lbExecuteUnion = true;


                    #region Closing Rate
                    // tblclosingrate yields one rate per pair by building dpcdsl.newclosingrate
                    // from the ISIN, the date and the two parameter flags, then calling its
                    // getrate method. Since isindetails is cross-joined with clparameter, 40 pairs
                    // and one parameter row give 40 calls; a second parameter row for the firm
                    // would double every rate row and every joined result row.
                    lcbQuery.AppendLine("  tblclosingrate as ");
                    lcbQuery.AppendLine(" (select isindetails.cisincode,isindetails.dexecutiondate, ");
                    lcbQuery.AppendLine("         dpcdsl.newclosingrate(isindetails.cisincode, isindetails.dexecutiondate, clparameter.cgetfacevalue, clparameter.cgetlastclrate) ");
                    lcbQuery.AppendLine("         .getrate() as nclosingrate ");
                    lcbQuery.AppendLine("    from isindetails, clparameter) ");
                    #endregion

                    #region OFF CDSL - PART

                    // Off-market branch. When present it is always the first main select, so no
                    // UNION ALL precedes it, and it fixes the result column names and order for
                    // every later branch.
                    if (vFiletype == 5 || vFiletype == 0)
                    {
                        // A negative serial number is shown as 'Closer' and any other value as its
                        // text, so -3 shows 'Closer' and 12 shows '12'. Every UNION ALL branch
                        // returns the same 16 columns in this order: slip, serial, client ID,
                        // client name, date, ISIN, company, quantity, value, maker, checker,
                        // rechecker, status, reason, remarks and file type label.
                        lcbQuery.AppendLine("Select j.cslipno,decode(sign(j.NSERIALNO), -1, 'Closer', to_char(j.NSERIALNO)) as CSERIALNO, ");
                        lcbQuery.AppendLine("j.CCLIENTBOID, TBLCDSLCLMAST.cclientname as CCLIENTNAME, ");
                        lcbQuery.AppendLine("j.DEXECUTIONDATE,j.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME, ");
                        lcbQuery.AppendLine("j.NQUANTITY, ");
                        // The row value is the pair's closing rate times the quantity. For
                        // example, 500 units at a rate of 12.5 give 6250. The same formula is used
                        // in the threshold tests below.
                        lcbQuery.AppendLine(" tblclosingrate.nclosingrate * j.nquantity as nvalue, ");
                        lcbQuery.AppendLine("j.CMAKER,j.CCHECKER,j.CRECHECKER, ");
                        lcbQuery.AppendLine("j.CSTATUSFLAG As CSTATUS,tblcdslinsttrf.cdescription as ctranreason,TBLCDSLOFFMKTREM.cremarks as cremarks, 'OFF' AS CFILETYPE ");
                        // Oracle comma-join syntax is used, so every join condition sits in the
                        // WHERE list. tblclosingrate appears as a plain table and is inner-joined
                        // on ISIN and date.
                        lcbQuery.AppendLine(" From TBLCDSLOFFMARKET j, TBLCDSLISIN, TBLCDSLCLMAST,tblcdslinsttrf,TBLCDSLOFFMKTREM,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" Where j.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine("  And j.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine("  And j.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcbQuery.AppendLine("  And j.cisincode = TBLCDSLISIN.cisincode ");
                        // The (+) marks make the transfer-reason and remarks tables optional. An
                        // instruction without a matching transfer code or remark is still listed,
                        // with a null ctranreason or cremarks. A remark must match on all four
                        // keys (firm, client, serial and slip) to be attached.
                        lcbQuery.AppendLine("  And j.ntransfercode = tblcdslinsttrf.ntransfercode(+) ");
                        lcbQuery.AppendLine("  And j.nfirmnumber = TBLCDSLOFFMKTREM.nfirmnumber(+) ");
                        lcbQuery.AppendLine("  And j.cclientboid = TBLCDSLOFFMKTREM.cclientboid(+) ");
                        lcbQuery.AppendLine("  And j.NSERIALNO = TBLCDSLOFFMKTREM.NSERIALNO(+) ");
                        lcbQuery.AppendLine("  And j.cslipno = TBLCDSLOFFMKTREM.cslipno(+) ");
                        // Limits this branch to rows with file type 5.
                        lcbQuery.AppendLine("  and nfiletype = 5 ");
                        lcbQuery.AppendLine(string.Format("  and j.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("  And j.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        // These two conditions inner-join the rate. An instruction whose ISIN and
                        // date have no tblclosingrate row is dropped from the report, not shown
                        // with a zero value.
                        lcbQuery.AppendLine(" and j.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine(" and j.dexecutiondate = tblclosingrate.dexecutiondate ");

                        // Adds the shared client conditions from the top of the method; they refer
                        // to TBLCDSLCLMAST, which this select joins.
                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        // Inserts the already quote-doubled ISIN directly into the literal,
                        // narrowing the branch to one security.
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and j.cisincode = '{0}' ", vIsincode));
                        }

                        // Keeps an instruction only if its serial number's total value exceeds the
                        // threshold. The subquery sums rate times quantity over all off-market
                        // rows of the firm in the range with that serial. Worked case: serial 7
                        // has 100 units at 50 (5000) and 200 units at 30 (6000), a total of 11000.
                        // With a threshold of 10000 both rows are listed, though neither exceeds
                        // it alone.
                        lcbQuery.AppendLine("  and j.nserialno in ");
                        lcbQuery.AppendLine("   (select a.nserialno   ");
                        lcbQuery.AppendLine("   from (select sum(tblclosingrate.nclosingrate * nquantity) as t, l.nserialno ");
                        lcbQuery.AppendLine("  from TBLCDSLOFFMARKET l,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" where l.nfirmnumber = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" and l.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine(" and l.dexecutiondate = tblclosingrate.dexecutiondate ");
                        lcbQuery.AppendLine(string.Format(" and l.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And l.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        // The inner query already groups by serial. The outer GROUP BY on the same
                        // column then yields one row per serial with the same sum, and HAVING
                        // applies the threshold.
                        lcbQuery.AppendLine("     group by l.nserialno ) a ");
                        lcbQuery.AppendLine("   group by a.nserialno ");
                        // InvariantCulture always writes a dot as the decimal separator, so
                        // 100000.5 becomes 100000.5 in the SQL even when the current culture uses
                        // a comma, which the numeric literal would not accept. The comparison is
                        // strict, so a total exactly equal to vHighValue is excluded.
                        lcbQuery.AppendLine(string.Format("  having sum(a.t) > {0} ) ", vHighValue.ToString(CultureInfo.InvariantCulture)));

                        // Adds history rows labelled OFF-CDSL. These have no maker or checker
                        // data, so single-space literals fill those columns to keep the 16-column
                        // shape.
                        lcbQuery.AppendLine(" Union all ");
                        // A null history serial becomes '0' through nvl. Unlike the instruction
                        // rows, negative history serials are not turned into 'Closer'.
                        lcbQuery.AppendLine(" Select TBLCDSLTRNHISTORYNEW.cslipno, to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as cSERIALNO, ");
                        lcbQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname as CCLIENTNAME, ");
                        lcbQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE,TBLCDSLTRNHISTORYNEW.CISINCODE as CISINCODE, ");
                        lcbQuery.AppendLine(" TBLCDSLISIN.cisinshortname As CCOMPANYNAME,TBLCDSLTRNHISTORYNEW.NQUANTITY, ");
                        lcbQuery.AppendLine(" tblclosingrate.nclosingrate * nquantity as NVALUE , ");
                        lcbQuery.AppendLine(" ' ' as CMAKER, ");
                        lcbQuery.AppendLine(" ' ' as CCHECKER,  ");
                        lcbQuery.AppendLine(" ' ' as CRECHECKER, ");
                        lcbQuery.AppendLine(" ' ' As CSTATUS,' ' as ctranreason,' ' as cremarks, ");
                        lcbQuery.AppendLine(" 'OFF-CDSL' as CFileType ");
                        lcbQuery.AppendLine("   From TBLCDSLTRNHISTORYNEW, TBLCDSLISIN, TBLCDSLCLMAST,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format("  Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine("    And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine("    And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine("    And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate ");
                        // History rows are tested one at a time: the row itself must be worth more
                        // than vHighValue, with no grouping by serial.
                        lcbQuery.AppendLine(string.Format(" and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue.ToString(CultureInfo.InvariantCulture)));
                        // Selects off-market history by fee code 11 or 13, or by fee code 0 with
                        // transaction type 17 or 18 on the debit side. The outer parentheses keep
                        // the OR inside this one condition; without them, the second alternative
                        // would bypass every other condition in the WHERE list.
                        lcbQuery.AppendLine("    and ((TBLCDSLTRNHISTORYNEW.nFeescode = 11 or TBLCDSLTRNHISTORYNEW.nFeescode = 13) or  (nfeescode = 0 and ntransactiontype in (17, 18) and cdrcr = 'D')) ");
                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }
                        // Excludes a history row when an off-market instruction of the same firm,
                        // client and ISIN carries its CDSL transaction number as
                        // cinstructionreferenceno and was executed within the range. Such
                        // movements appear through the instruction table instead. A matching
                        // instruction outside the date range does not exclude the row.
                        lcbQuery.AppendLine("    And not exists ");
                        lcbQuery.AppendLine("  (select 'X' ");
                        lcbQuery.AppendLine("  from TBLCDSLOFFMARKET k ");
                        lcbQuery.AppendLine("  where TBLCDSLTRNHISTORYNEW.ncdsltransactionno = k.cinstructionreferenceno ");
                        lcbQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.nfirmnumber = k.nfirmnumber ");
                        lcbQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cclientboid = k.cclientboid  ");
                        lcbQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cisincode = k.cisincode ");
                        lcbQuery.AppendLine(string.Format(" and k.nfirmnumber = {0} ", vFirmnumber));
                        lcbQuery.AppendLine("  and k.cinstructionreferenceno is not null ");
                        lcbQuery.AppendLine(string.Format("  and k.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        // The extra closing parenthesis ends the NOT EXISTS subquery. The next two
                        // date conditions apply to the history row itself.
                        lcbQuery.AppendLine(string.Format("  And k.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy')) ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("  And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));


                    }
                    #endregion

                    #region ON CDSL - PART

                    // On-market branch. UNION ALL is needed only for vFiletype 0, where the
                    // off-market branch came first. For vFiletype 3 alone, this select opens the
                    // main query and supplies the column names.
                    if (vFiletype == 3 || vFiletype == 0)
                    {

                        if (vFiletype == 0) { lcbQuery.AppendLine(" union all "); }
                        // The serial becomes 'Closer' when negative. The transfer-reason and
                        // remarks columns are single-space literals here, because this branch
                        // joins no reason or remark tables.
                        lcbQuery.AppendLine("Select m.cslipno,decode(sign(m.NSERIALNO), -1, 'Closer', to_char(m.NSERIALNO)) as CSERIALNO, m.CCLIENTBOID, TBLCDSLCLMAST.cclientname As CCLIENTNAME, ");
                        lcbQuery.AppendLine("m.DEXECUTIONDATE,m.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME,NQUANTITY, ");
                        lcbQuery.AppendLine(" tblclosingrate.nclosingrate * m.nquantity as nvalue, ");
                        lcbQuery.AppendLine("m.CMAKER, ");
                        lcbQuery.AppendLine("m.CCHECKER, ");
                        lcbQuery.AppendLine("m.CRECHECKER, ");
                        lcbQuery.AppendLine("m.CSTATUSFLAG As CSTATUS,' ' as ctranreason,' ' as cremarks, ");
                        lcbQuery.AppendLine("'ON' AS CFILETYPE ");
                        lcbQuery.AppendLine(" From TBLCDSLONMARKET m, TBLCDSLISIN, TBLCDSLCLMAST,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" Where m.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine("  And m.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine("  And m.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcbQuery.AppendLine("  And m.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        // File type 3 separates these rows from the file type 10 rows of the same
                        // table, which the EPA branch reports.
                        lcbQuery.AppendLine("  and NFILETYPE = 3 ");
                        lcbQuery.AppendLine(string.Format("  And m.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("  And m.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(" and m.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine(" and m.dexecutiondate = tblclosingrate.dexecutiondate ");

                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and m.cisincode = '{0}' ", vIsincode));
                        }

                        // Serial-level threshold as in the off-market branch. The sum runs over
                        // every TBLCDSLONMARKET row of the firm in the range that has a rate,
                        // grouped only by serial number, and the instruction is kept when that
                        // total exceeds vHighValue.
                        lcbQuery.AppendLine("  and m.nserialno in ");
                        lcbQuery.AppendLine("  (select a.nserialno   ");
                        lcbQuery.AppendLine("  from (select sum(tblclosingrate.nclosingrate * nquantity) as t , ");
                        lcbQuery.AppendLine("  w.nserialno ");
                        lcbQuery.AppendLine("  from TBLCDSLONMARKET w ,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format("   where w.nfirmnumber = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" and w.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine(" and w.dexecutiondate = tblclosingrate.dexecutiondate ");
                        lcbQuery.AppendLine(string.Format("   and w.dexecutiondate >=TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("   And w.dexecutiondate <=TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine("   group by w.nserialno ) a ");
                        lcbQuery.AppendLine("   group by a.nserialno ");
                        lcbQuery.AppendLine(string.Format("   having sum(a.t) > {0}) ", vHighValue.ToString(CultureInfo.InvariantCulture)));

                        // History rows labelled ON-CDSL, selected by fee code 9 and valued one row
                        // at a time.
                        lcbQuery.AppendLine(" Union all ");
                        lcbQuery.AppendLine(" Select TBLCDSLTRNHISTORYNEW.cslipno,to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as CSERIALNO,TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME, ");
                        lcbQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE,TBLCDSLTRNHISTORYNEW.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME, ");
                        lcbQuery.AppendLine(" NQUANTITY, ");
                        lcbQuery.AppendLine(" tblclosingrate.nclosingrate * nquantity as NVALUE , ");
                        lcbQuery.AppendLine(" ' ' as CMAKER, ");
                        lcbQuery.AppendLine(" ' ' as CCHECKER, ");
                        lcbQuery.AppendLine(" ' ' as CRECHECKER, ");
                        lcbQuery.AppendLine(" ' ' As CSTATUS,' ' as ctranreason,' ' as cremarks, ");
                        lcbQuery.AppendLine(" 'ON-CDSL' AS CFILETYPE ");
                        lcbQuery.AppendLine("  From TBLCDSLTRNHISTORYNEW, TBLCDSLISIN, TBLCDSLCLMAST,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate ");
                        lcbQuery.AppendLine(string.Format(" and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue.ToString(CultureInfo.InvariantCulture)));
                        lcbQuery.AppendLine(" and (TBLCDSLTRNHISTORYNEW.nFeescode = 9) ");
                        // Drops history rows that match an on-market instruction by transaction
                        // reference, firm, client and ISIN, within the same date range.
                        lcbQuery.AppendLine(" And not exists ");
                        lcbQuery.AppendLine(" (select 'X' ");
                        lcbQuery.AppendLine("  from TBLCDSLONMARKET ");
                        lcbQuery.AppendLine("  where TBLCDSLTRNHISTORYNEW.ncdsltransactionno =  TBLCDSLONMARKET.cinstructionreferenceno ");
                        lcbQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLONMARKET.nfirmnumber ");
                        lcbQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLONMARKET.cclientboid ");
                        lcbQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLONMARKET.cisincode ");
                        lcbQuery.AppendLine(string.Format("  and TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmnumber));
                        lcbQuery.AppendLine("  and TBLCDSLONMARKET.cinstructionreferenceno is not null ");
                        lcbQuery.AppendLine(string.Format("  and TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("  And TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy')) ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("  And TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("  And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        // The client and ISIN filters follow the NOT EXISTS here. Since every
                        // condition is ANDed, their position in the list does not change the
                        // result.
                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }

                    }
                    #endregion

                    #region ON EPA - PART

                    // EPA branch: on-market rows with file type 10. UNION ALL is written only for
                    // vFiletype 0, since then at least the off-market branch came before it.
                    if (vFiletype == 10 || vFiletype == 0)
                    {

                        if (vFiletype == 0) { lcbQuery.AppendLine(" union all "); }
                        lcbQuery.AppendLine(" Select n.cslipno,decode(sign(n.NSERIALNO), -1, 'Closer', to_char(n.NSERIALNO)) as CSERIALNO,n.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME,n.DEXECUTIONDATE, ");
                        lcbQuery.AppendLine(" n.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME,NQUANTITY, ");
                        lcbQuery.AppendLine(" tblclosingrate.nclosingrate * n.nquantity as nvalue, ");
                        lcbQuery.AppendLine(" n.CMAKER, ");
                        lcbQuery.AppendLine(" n.CCHECKER, ");
                        lcbQuery.AppendLine(" n.CRECHECKER, ");
                        lcbQuery.AppendLine(" n.CSTATUSFLAG As CSTATUS,' ' as ctranreason,' ' as cremarks, ");
                        // The literal label lets the caller tell EPA rows apart from ON rows,
                        // which come from the same table.
                        lcbQuery.AppendLine(" 'EPA' AS CFILETYPE ");
                        lcbQuery.AppendLine(" From TBLCDSLONMARKET n, TBLCDSLCLMAST, TBLCDSLISIN,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" Where n.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" And n.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine(" And n.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcbQuery.AppendLine(" And n.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine(" and NFILETYPE = 10 ");
                        lcbQuery.AppendLine(string.Format(" And n.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And n.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(" and n.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine(" and n.dexecutiondate = tblclosingrate.dexecutiondate ");

                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and n.cisincode = '{0}' ", vIsincode));
                        }

                        // Serial-level threshold again: the sum covers all TBLCDSLONMARKET rows of
                        // the firm in the range with a rate, grouped by serial number, with the
                        // strict greater-than test against vHighValue.
                        lcbQuery.AppendLine(" and n.nserialno in ");
                        lcbQuery.AppendLine(" (select a.nserialno ");
                        lcbQuery.AppendLine(" from (select sum(tblclosingrate.nclosingrate * nquantity) as t, ");
                        lcbQuery.AppendLine(" s.nserialno  from TBLCDSLONMARKET s,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" where s.nfirmnumber = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" and s.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine(" and s.dexecutiondate = tblclosingrate.dexecutiondate ");
                        lcbQuery.AppendLine(string.Format(" and s.dexecutiondate >=TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And s.dexecutiondate <=TO_DATE('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(" group by s.nserialno) a ");
                        lcbQuery.AppendLine(" group by a.nserialno ");
                        lcbQuery.AppendLine(string.Format(" having sum(a.t) > {0} ) ", vHighValue.ToString(CultureInfo.InvariantCulture)));

                        // History rows labelled EPA-CDSL, selected by fee code 23, with the same
                        // row-level threshold and the same exclusion of rows that match an
                        // on-market instruction.
                        lcbQuery.AppendLine(" Union all ");
                        lcbQuery.AppendLine(" Select TBLCDSLTRNHISTORYNEW.cslipno,to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as CSERIALNO,TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME, ");
                        lcbQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE,TBLCDSLTRNHISTORYNEW.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME, ");
                        lcbQuery.AppendLine(" NQUANTITY, ");
                        lcbQuery.AppendLine(" tblclosingrate.nclosingrate * nquantity as NVALUE , ");
                        lcbQuery.AppendLine(" ' ' as CMAKER, ");
                        lcbQuery.AppendLine(" ' ' as CCHECKER, ");
                        lcbQuery.AppendLine(" ' ' as CRECHECKER, ");
                        lcbQuery.AppendLine(" ' ' As CSTATUS,' ' as ctranreason,' ' as cremarks, ");
                        lcbQuery.AppendLine(" 'EPA-CDSL' AS CFILETYPE ");
                        lcbQuery.AppendLine("  From TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLISIN,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate ");
                        lcbQuery.AppendLine(string.Format(" and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue.ToString(CultureInfo.InvariantCulture)));
                        lcbQuery.AppendLine(" And nfeescode = 23 ");
                        lcbQuery.AppendLine(" And not exists (select 'X' ");
                        lcbQuery.AppendLine(" from TBLCDSLONMARKET where TBLCDSLTRNHISTORYNEW.ncdsltransactionno = TBLCDSLONMARKET.cinstructionreferenceno and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLONMARKET.nfirmnumber ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLONMARKET.cclientboid and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLONMARKET.cisincode ");
                        lcbQuery.AppendLine(string.Format(" and TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" and TBLCDSLONMARKET.cinstructionreferenceno is not null ");
                        lcbQuery.AppendLine(string.Format(" and TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy')   ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy'))   ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate >=TO_DATE('{0}','dd/mm/yyyy')   ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate <=TO_DATE('{0}','dd/mm/yyyy')   ", vTodate.ToString("dd/MM/yyyy")));
                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }

                    }
                    #endregion

                    #region ID - PART
                    // Inter-depository branch for file type 4, or for all types after the earlier
                    // branches, in which case UNION ALL is written.
                    if (vFiletype == 4 || vFiletype == 0)
                    {
                        if (vFiletype == 0) { lcbQuery.AppendLine(" union all "); }
                        lcbQuery.AppendLine(" Select f.cslipno,decode(sign(f.NSERIALNO), -1, 'Closer', to_char(f.NSERIALNO)) as CSERIALNO, f.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME,f.DEXECUTIONDATE, ");
                        lcbQuery.AppendLine(" f.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME,f.NQUANTITY, ");
                        lcbQuery.AppendLine(" tblclosingrate.nclosingrate * f.nquantity as nvalue, ");
                        lcbQuery.AppendLine(" f.CMAKER, ");
                        lcbQuery.AppendLine(" f.CCHECKER, ");
                        lcbQuery.AppendLine(" f.CRECHECKER, ");
                        // Like the off-market branch, this fills the reason and remarks columns
                        // from optional lookups, here TBLCDSLINTDPREM, so missing entries give
                        // nulls rather than dropping the row.
                        lcbQuery.AppendLine(" f.CSTATUSFLAG As CSTATUS,tblcdslinsttrf.cdescription as ctranreason,TBLCDSLINTDPREM.cremarks as cremarks, ");
                        lcbQuery.AppendLine(" 'ID' AS CFILETYPE ");
                        lcbQuery.AppendLine(" From TBLCDSLINTERDEPOSITORY f, TBLCDSLCLMAST, TBLCDSLISIN,tblcdslinsttrf,TBLCDSLINTDPREM,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" Where f.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" And f.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine(" And f.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine(" And f.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        // These four (+) conditions are outer joins: the transfer reason on
                        // transfer code, and the remark on firm, client, serial and slip together.
                        lcbQuery.AppendLine("  And f.ntransfercode = tblcdslinsttrf.ntransfercode(+) ");
                        lcbQuery.AppendLine("  And f.nfirmnumber = TBLCDSLINTDPREM.nfirmnumber(+) ");
                        lcbQuery.AppendLine("  And f.cclientboid = TBLCDSLINTDPREM.cclientboid(+) ");
                        lcbQuery.AppendLine("  And f.NSERIALNO = TBLCDSLINTDPREM.NSERIALNO(+) ");
                        lcbQuery.AppendLine("  And f.cslipno = TBLCDSLINTDPREM.cslipno(+) ");
                        lcbQuery.AppendLine(" And NFILETYPE = 4 ");
                        lcbQuery.AppendLine(string.Format(" and f.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And f.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(" and f.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine(" and f.dexecutiondate = tblclosingrate.dexecutiondate ");
                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and f.cisincode = '{0}' ", vIsincode));
                        }

                        // Serial threshold computed over TBLCDSLINTERDEPOSITORY rows of the firm
                        // in the range, summed per serial and compared strictly with vHighValue.
                        lcbQuery.AppendLine(" and f.nserialno in ");
                        lcbQuery.AppendLine(" (select a.nserialno ");
                        lcbQuery.AppendLine("  from (select sum(tblclosingrate.nclosingrate * nquantity) as t, y.nserialno");
                        lcbQuery.AppendLine("  from TBLCDSLINTERDEPOSITORY y,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" where y.nfirmnumber = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" and y.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine(" and y.dexecutiondate = tblclosingrate.dexecutiondate ");
                        lcbQuery.AppendLine(string.Format(" and y.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And y.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine("  group by y.nserialno ) a ");
                        lcbQuery.AppendLine("  group by a.nserialno ");
                        lcbQuery.AppendLine(string.Format("  having sum(a.t) > {0} ) ", vHighValue.ToString(CultureInfo.InvariantCulture)));
                        // History rows labelled ID-CDSL, selected by fee code 17. They are
                        // excluded when an inter-depository instruction references the same
                        // transaction for the same firm, client and ISIN.
                        lcbQuery.AppendLine(" union all ");
                        lcbQuery.AppendLine(" Select TBLCDSLTRNHISTORYNEW.cslipno,to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as CSERIALNO,  ");
                        lcbQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME,TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE, ");
                        lcbQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME,NQUANTITY, ");
                        lcbQuery.AppendLine(" tblclosingrate.nclosingrate * nquantity as NVALUE , ");
                        lcbQuery.AppendLine(" ' ' as CMAKER, ");
                        lcbQuery.AppendLine(" ' ' as CCHECKER, ");
                        lcbQuery.AppendLine(" ' ' as CRECHECKER, ");
                        lcbQuery.AppendLine(" ' ' as CSTATUS,' ' as ctranreason,' ' as cremarks, ");
                        lcbQuery.AppendLine(" 'ID-CDSL' AS CFILETYPE ");
                        lcbQuery.AppendLine("  From TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLISIN,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine("  And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine("  And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine("  And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate ");
                        lcbQuery.AppendLine(string.Format(" and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue.ToString(CultureInfo.InvariantCulture)));
                        lcbQuery.AppendLine("   and (TBLCDSLTRNHISTORYNEW.nFeescode = 17) ");
                        lcbQuery.AppendLine("  And not exists (select 'X' ");
                        lcbQuery.AppendLine("  from TBLCDSLINTERDEPOSITORY ");
                        lcbQuery.AppendLine("  where TBLCDSLTRNHISTORYNEW.ncdsltransactionno =  TBLCDSLINTERDEPOSITORY.cinstructionreferenceno ");
                        lcbQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLINTERDEPOSITORY.nfirmnumber ");
                        lcbQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLINTERDEPOSITORY.cclientboid ");
                        lcbQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLINTERDEPOSITORY.cisincode ");
                        lcbQuery.AppendLine(string.Format(" and TBLCDSLINTERDEPOSITORY.nfirmnumber = {0} ", vFirmnumber));
                        lcbQuery.AppendLine("  and TBLCDSLINTERDEPOSITORY.cinstructionreferenceno is not null ");
                        lcbQuery.AppendLine(string.Format(" and TBLCDSLINTERDEPOSITORY.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLINTERDEPOSITORY.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy'))  ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }

                    }
                    #endregion

                    #region NCC CDSL PART
                    // NCC history rows by fee code 19. They come only from history and have no NOT
                    // EXISTS check against an instruction table. For vFiletype 23 this is the only
                    // main select, so no UNION ALL precedes it.
                    if (vFiletype == 23 || vFiletype == 0)
                    {
                        if (vFiletype == 0) { lcbQuery.AppendLine(" union all "); }
                        lcbQuery.AppendLine(" Select TBLCDSLTRNHISTORYNEW.cslipno,to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as CSERIALNO,TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME, ");
                        lcbQuery.AppendLine("TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE,TBLCDSLTRNHISTORYNEW.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME, ");
                        lcbQuery.AppendLine("NQUANTITY, ");
                        lcbQuery.AppendLine(" tblclosingrate.nclosingrate * nquantity as NVALUE , ");
                        lcbQuery.AppendLine("' ' as CMAKER, ");
                        lcbQuery.AppendLine("' ' as CCHECKER, ");
                        lcbQuery.AppendLine("' ' as CRECHECKER, ");
                        lcbQuery.AppendLine("' ' as CSTATUS,' ' as ctranreason,' ' as cremarks, ");
                        lcbQuery.AppendLine("'NCC-CDSL' AS CFILETYPE ");
                        lcbQuery.AppendLine(" From TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLISIN,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate ");
                        lcbQuery.AppendLine(string.Format(" and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue.ToString(CultureInfo.InvariantCulture)));
                        lcbQuery.AppendLine(" and (TBLCDSLTRNHISTORYNEW.nFeescode = 19) ");
                        lcbQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >=TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate <=TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }

                    }
                    #endregion

                    // The ORDER BY sorts the whole union, because it follows the last branch.
                    // Oracle resolves its names against the first branch's column names, and every
                    // branch exposes DEXECUTIONDATE, CCLIENTBOID and CISINCODE under those names.
                    if (lcbQuery != null)
                    {
                        lcbQuery.AppendLine(" Order By DEXECUTIONDATE, CCLIENTBOID, CISINCODE ");
                    }

                }

                #endregion

                #region Transactions

                // Transaction mode. It builds the same three WITH blocks, but instruction-table
                // rows are tested one at a time against vHighValue, with no serial-number sums. In
                // the worked case above, the rows worth 5000 and 6000 against a threshold of 10000
                // are both left out here.
                if (vIsTransaction)
                {

                    // A separate flag for this mode's isindetails union, used exactly as in the
                    // other mode: it writes UNION ALL only between selects.
                    bool lbExecuteUnion = false;
                    // The same firm parameter block, with flags defaulting to 'Y'. An absent
                    // parameter row empties tblclosingrate and therefore the whole report.
                    lcbQuery.AppendLine(" with clparameter as ");
                    lcbQuery.AppendLine("  (select nvl(TBLCDSLPARAMETER.cgetfacevalue, 'Y') as cgetfacevalue,                ");
                    lcbQuery.AppendLine("          nvl(TBLCDSLPARAMETER.cgetlastclrate, 'Y') as cgetlastclrate,              ");
                    lcbQuery.AppendLine("          trunc(TBLCDSLPARAMETER.dlastclosingdate) as dlastclosingdate              ");
                    lcbQuery.AppendLine("     from TBLCDSLPARAMETER                                                          ");
                    lcbQuery.AppendFormat("    where TBLCDSLPARAMETER.nfirmnumber = {0}), ", vFirmnumber);

                    // Collects the distinct ISIN and date pairs, so each pair's rate is computed
                    // once for every branch of this mode.
                    lcbQuery.AppendLine(" isindetails as                                                                 ");
                    lcbQuery.AppendLine("  (select distinct instructions.cisincode,instructions.dexecutiondate           ");
                    lcbQuery.AppendLine("     from (                                                                    ");


                    // Off-market pairs for type 5 or all types. This is the first select in the
                    // union when present.
                    if (vFiletype == 5 || vFiletype == 0)
                    {
                        lcbQuery.AppendLine(" select TBLCDSLOFFMARKET.cisincode as cisincode,TBLCDSLOFFMARKET.dexecutiondate as dexecutiondate ");
                        lcbQuery.AppendLine("  from TBLCDSLOFFMARKET  ");
                        lcbQuery.AppendFormat(" where TBLCDSLOFFMARKET.nfirmnumber = {0} ", vFirmnumber);
                        lcbQuery.AppendLine(string.Format("  and TBLCDSLOFFMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("  And TBLCDSLOFFMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(" group by TBLCDSLOFFMARKET.cisincode,TBLCDSLOFFMARKET.dexecutiondate ");
                        lbExecuteUnion = true;

                    }

                    // On-market pairs for file type 3, preceded by UNION ALL only when an earlier
                    // select exists.
                    if (vFiletype == 3 || vFiletype == 0)
                    {
                        if (lbExecuteUnion) { lcbQuery.AppendLine(" union all "); }
                        lcbQuery.AppendLine(" select TBLCDSLONMARKET.cisincode as cisincode,TBLCDSLONMARKET.dexecutiondate as dexecutiondate ");
                        lcbQuery.AppendLine("  from TBLCDSLONMARKET  ");
                        lcbQuery.AppendFormat(" where TBLCDSLONMARKET.nfirmnumber = {0} and TBLCDSLONMARKET.nfiletype=3 ", vFirmnumber);
                        lcbQuery.AppendLine(string.Format("  and TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("  And TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(" group by TBLCDSLONMARKET.cisincode,TBLCDSLONMARKET.dexecutiondate ");
                        lbExecuteUnion = true;

                    }

                    // On-market pairs for file type 10, feeding the EPA branch.
                    if (vFiletype == 10 || vFiletype == 0)
                    {
                        if (lbExecuteUnion) { lcbQuery.AppendLine(" union all "); }
                        lcbQuery.AppendLine(" select TBLCDSLONMARKET.cisincode as cisincode,TBLCDSLONMARKET.dexecutiondate as dexecutiondate ");
                        lcbQuery.AppendLine("  from TBLCDSLONMARKET  ");
                        lcbQuery.AppendFormat(" where TBLCDSLONMARKET.nfirmnumber = {0} and TBLCDSLONMARKET.nfiletype=10 ", vFirmnumber);
                        lcbQuery.AppendLine(string.Format("  and TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("  And TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(" group by TBLCDSLONMARKET.cisincode,TBLCDSLONMARKET.dexecutiondate ");
                        lbExecuteUnion = true;

                    }
                    // Inter-depository pairs for file type 4.
                    if (vFiletype == 4 || vFiletype == 0)
                    {
                        if (lbExecuteUnion) { lcbQuery.AppendLine(" union all "); }
                        lcbQuery.AppendLine(" select TBLCDSLINTERDEPOSITORY.cisincode as cisincode,TBLCDSLINTERDEPOSITORY.dexecutiondate as dexecutiondate ");
                        lcbQuery.AppendLine("  from TBLCDSLINTERDEPOSITORY  ");
                        lcbQuery.AppendFormat(" where TBLCDSLINTERDEPOSITORY.nfirmnumber = {0}   ", vFirmnumber);
                        lcbQuery.AppendLine(string.Format("  and TBLCDSLINTERDEPOSITORY.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("  And TBLCDSLINTERDEPOSITORY.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(" group by TBLCDSLINTERDEPOSITORY.cisincode,TBLCDSLINTERDEPOSITORY.dexecutiondate ");
                        lbExecuteUnion = true;

                    }

                    // History pairs are always added, with the same type and include-flag
                    // conditions as in instruction mode. For vFiletype 23 this is the first and
                    // only select in the union.
                    if (lbExecuteUnion) { lcbQuery.AppendLine(" union all "); }
                    lcbQuery.AppendLine(" select TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.dtransactiondate as dexecutiondate ");
                    lcbQuery.AppendLine("  from TBLCDSLTRNHISTORYNEW  ");
                    lcbQuery.AppendFormat(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0}   ", vFirmnumber);
                    lcbQuery.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                    lcbQuery.AppendLine(string.Format("  And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                    lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.ntransactiontype>0 and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                    // Closes the union subquery and the isindetails block, leaving the comma
                    // before tblclosingrate.
                    lcbQuery.AppendLine(" group by TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLTRNHISTORYNEW.dtransactiondate ) instructions), ");
                    lbExecuteUnion = true;


                    #region Closing Rate
                    // One rate per ISIN and date, produced by the same object constructor and
                    // getrate call with the firm's two flags.
                    lcbQuery.AppendLine("  tblclosingrate as ");
                    lcbQuery.AppendLine(" (select isindetails.cisincode,isindetails.dexecutiondate, ");
                    lcbQuery.AppendLine("         dpcdsl.newclosingrate(isindetails.cisincode, isindetails.dexecutiondate, clparameter.cgetfacevalue, clparameter.cgetlastclrate) ");
                    lcbQuery.AppendLine("         .getrate() as nclosingrate ");
                    lcbQuery.AppendLine("    from isindetails, clparameter) ");
                    #endregion

                    #region OFF CDSL - PART
                    // Off-market instructions in transaction mode. This branch uses full table
                    // names instead of aliases, and it needs no serial subquery because the
                    // threshold is tested on each row.
                    if (vFiletype == 5 || vFiletype == 0)
                    {
                        lcbQuery.AppendLine("Select TBLCDSLOFFMARKET.Cslipno,decode(sign(TBLCDSLOFFMARKET.NSERIALNO), -1, 'Closer', to_char(TBLCDSLOFFMARKET.NSERIALNO)) as CSERIALNO, ");
                        lcbQuery.AppendLine("TBLCDSLOFFMARKET.CCLIENTBOID,TBLCDSLCLMAST.cclientname as CCLIENTNAME, ");
                        lcbQuery.AppendLine("TBLCDSLOFFMARKET.DEXECUTIONDATE,TBLCDSLOFFMARKET.CISINCODE, ");
                        lcbQuery.AppendLine("TBLCDSLISIN.cisinshortname As CCOMPANYNAME,NQUANTITY, ");
                        // The value column uses the same rate-times-quantity formula as the
                        // threshold test a few lines down, so every listed row shows a value above
                        // vHighValue.
                        lcbQuery.AppendLine("   tblclosingrate.nclosingrate * TBLCDSLOFFMARKET.nquantity as nvalue, ");
                        lcbQuery.AppendLine("TBLCDSLOFFMARKET.CMAKER, ");
                        lcbQuery.AppendLine("TBLCDSLOFFMARKET.CCHECKER, ");
                        lcbQuery.AppendLine("TBLCDSLOFFMARKET.CRECHECKER, ");
                        lcbQuery.AppendLine("TBLCDSLOFFMARKET.CSTATUSFLAG As CSTATUS, tblcdslinsttrf.cdescription as ctranreason, TBLCDSLOFFMKTREM.cremarks as cremarks,");
                        lcbQuery.AppendLine("'OFF' AS CFILETYPE ");
                        lcbQuery.AppendLine("From TBLCDSLOFFMARKET, TBLCDSLISIN, TBLCDSLCLMAST,tblcdslinsttrf, TBLCDSLOFFMKTREM,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" Where TBLCDSLOFFMARKET.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" And TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine(" And TBLCDSLOFFMARKET.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine(" And TBLCDSLOFFMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        // Optional transfer-reason and remark lookups, as in instruction mode. An
                        // instruction without them keeps nulls in those columns.
                        lcbQuery.AppendLine(" And TBLCDSLOFFMARKET.ntransfercode = tblcdslinsttrf.ntransfercode(+)  ");
                        lcbQuery.AppendLine(" And TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLOFFMKTREM.nfirmnumber(+)    ");
                        lcbQuery.AppendLine(" And TBLCDSLOFFMARKET.cclientboid = TBLCDSLOFFMKTREM.cclientboid(+)    ");
                        lcbQuery.AppendLine(" And TBLCDSLOFFMARKET.NSERIALNO = TBLCDSLOFFMKTREM.NSERIALNO(+)        ");
                        lcbQuery.AppendLine(" And TBLCDSLOFFMARKET.cslipno = TBLCDSLOFFMKTREM.cslipno(+)            ");
                        lcbQuery.AppendLine(" and  TBLCDSLOFFMARKET.cisincode = tblclosingrate.cisincode  ");
                        lcbQuery.AppendLine(" and TBLCDSLOFFMARKET.DEXECUTIONDATE = tblclosingrate.dexecutiondate  ");
                        // The per-row threshold. Unlike the other lines, this one has no space
                        // after the sign, which is harmless because a number follows. A row
                        // exactly equal to vHighValue is excluded.
                        lcbQuery.AppendLine(string.Format("  and tblclosingrate.nclosingrate * nquantity >{0}",vHighValue.ToString(CultureInfo.InvariantCulture)));
                        lcbQuery.AppendLine(" And nfiletype = 5 ");
                        lcbQuery.AppendLine(string.Format(" and TBLCDSLOFFMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLOFFMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and TBLCDSLOFFMARKET.cisincode = '{0}' ", vIsincode));
                        }

                        // OFF-CDSL history rows in transaction mode, again padded with
                        // single-space columns to match the 16-column shape.
                        lcbQuery.AppendLine(" Union all ");
                        lcbQuery.AppendLine(" Select TBLCDSLTRNHISTORYNEW.Cslipno,to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as CSERIALNO, ");
                        lcbQuery.AppendLine("  TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname as CCLIENTNAME,TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE, ");
                        lcbQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.CISINCODE as CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME, ");
                        lcbQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.NQUANTITY, ");
                        lcbQuery.AppendLine(" tblclosingrate.nclosingrate * TBLCDSLTRNHISTORYNEW.nquantity as nvalue, ");
                        lcbQuery.AppendLine("' ' as CMAKER, ");
                        lcbQuery.AppendLine("' ' as CCHECKER, ");
                        lcbQuery.AppendLine("' ' as CRECHECKER, ");
                        lcbQuery.AppendLine("' ' As CSTATUS, ");
                        lcbQuery.AppendLine("  ' ' as ctranreason, ");
                        lcbQuery.AppendLine("  ' ' as cremarks,  ");
                        lcbQuery.AppendLine("'OFF-CDSL' as CFileType ");
                        lcbQuery.AppendLine("From TBLCDSLTRNHISTORYNEW, TBLCDSLISIN, TBLCDSLCLMAST,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine("And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine("And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine("And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcbQuery.AppendLine(" and  TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode  ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate ");
                        lcbQuery.AppendLine(string.Format(" and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue.ToString(CultureInfo.InvariantCulture)));
                        // Only fee codes 11 and 13 are taken here. The fee code 0 debit rows with
                        // transaction types 17 or 18, which instruction mode includes, do not
                        // appear in this mode.
                        lcbQuery.AppendLine("and (TBLCDSLTRNHISTORYNEW.nFeescode = 11 or TBLCDSLTRNHISTORYNEW.nFeescode = 13) ");
                        // Excludes history rows that already have a matching off-market
                        // instruction in the range, keyed on the transaction reference, firm,
                        // client and ISIN.
                        lcbQuery.AppendLine("And not exists ");
                        lcbQuery.AppendLine("(select 'X' ");
                        lcbQuery.AppendLine(" from TBLCDSLOFFMARKET ");
                        lcbQuery.AppendLine(" where TBLCDSLTRNHISTORYNEW.ncdsltransactionno = TBLCDSLOFFMARKET.cinstructionreferenceno ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLOFFMARKET.nfirmnumber ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLOFFMARKET.cclientboid ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLOFFMARKET.cisincode ");
                        lcbQuery.AppendLine(string.Format(" and TBLCDSLOFFMARKET.nfirmnumber = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" and TBLCDSLOFFMARKET.cinstructionreferenceno is not null ");
                        lcbQuery.AppendLine(string.Format("  and TBLCDSLOFFMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLOFFMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy')) ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }
                    }
                    #endregion

                    #region ON CDSL - PART
                    // On-market rows with file type 3 in transaction mode. UNION ALL is written
                    // only when vFiletype is 0.
                    if (vFiletype == 3 || vFiletype == 0)
                    {
                        if (vFiletype == 0) { lcbQuery.AppendLine(" union all "); }
                        // NSERIALNO is written without a table prefix. The 'Closer' mapping is the
                        // same as in the aliased branches.
                        lcbQuery.AppendLine("Select TBLCDSLONMARKET.Cslipno,decode(sign(NSERIALNO), -1, 'Closer', to_char(NSERIALNO)) as CSERIALNO, ");
                        lcbQuery.AppendLine("TBLCDSLONMARKET.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME,TBLCDSLONMARKET.DEXECUTIONDATE,TBLCDSLONMARKET.CISINCODE, ");
                        lcbQuery.AppendLine("TBLCDSLISIN.cisinshortname As CCOMPANYNAME, NQUANTITY, ");
                        lcbQuery.AppendLine(" tblclosingrate.nclosingrate * TBLCDSLONMARKET.nquantity as nvalue, ");
                        lcbQuery.AppendLine("TBLCDSLONMARKET.CMAKER, ");
                        lcbQuery.AppendLine("TBLCDSLONMARKET.CCHECKER, ");
                        lcbQuery.AppendLine("TBLCDSLONMARKET.CRECHECKER, ");
                        lcbQuery.AppendLine("TBLCDSLONMARKET.CSTATUSFLAG As CSTATUS, ");
                        lcbQuery.AppendLine(" ' ' as ctranreason, ");
                        lcbQuery.AppendLine(" ' ' as cremarks, ");
                        lcbQuery.AppendLine("'ON' AS CFILETYPE ");
                        lcbQuery.AppendLine("From TBLCDSLONMARKET, TBLCDSLISIN, TBLCDSLCLMAST,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" Where TBLCDSLONMARKET.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" And TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine(" And TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcbQuery.AppendLine(" And TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine(" and TBLCDSLONMARKET.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine(" and TBLCDSLONMARKET.DEXECUTIONDATE = tblclosingrate.dexecutiondate  ");
                        // Each on-market row must exceed vHighValue by itself.
                        lcbQuery.AppendLine(string.Format(" and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue.ToString(CultureInfo.InvariantCulture)));
                        lcbQuery.AppendLine(" And NFILETYPE = 3 ");
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and TBLCDSLONMARKET.cisincode = '{0}' ", vIsincode));
                        }

                        // ON-CDSL history rows by fee code 9, filtered per row and excluded when
                        // an on-market instruction references them.
                        lcbQuery.AppendLine(" Union all ");
                        lcbQuery.AppendLine("Select TBLCDSLTRNHISTORYNEW.Cslipno,to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as CSERIALNO, ");
                        lcbQuery.AppendLine("TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME, TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE, ");
                        lcbQuery.AppendLine("TBLCDSLTRNHISTORYNEW.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME, NQUANTITY, ");
                        lcbQuery.AppendLine(" tblclosingrate.nclosingrate * TBLCDSLTRNHISTORYNEW.nquantity as nvalue, ");
                        lcbQuery.AppendLine("' ' as CMAKER, ");
                        lcbQuery.AppendLine("' ' as CCHECKER, ");
                        lcbQuery.AppendLine("' ' as CRECHECKER, ");
                        lcbQuery.AppendLine("' ' As CSTATUS, ");
                        lcbQuery.AppendLine("' ' as ctranreason, ");
                        lcbQuery.AppendLine(" ' ' as cremarks, ");
                        lcbQuery.AppendLine("'ON-CDSL' AS CFILETYPE ");
                        lcbQuery.AppendLine("From TBLCDSLTRNHISTORYNEW, TBLCDSLISIN, TBLCDSLCLMAST,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format("Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine("and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine("and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate  ");
                        lcbQuery.AppendLine(string.Format(" and tblclosingrate.nclosingrate * nquantity >  {0} ", vHighValue.ToString(CultureInfo.InvariantCulture)));
                        lcbQuery.AppendLine(" and (TBLCDSLTRNHISTORYNEW.nFeescode = 9) ");
                        lcbQuery.AppendLine(" And not exists ");
                        lcbQuery.AppendLine("(select 'X' ");
                        lcbQuery.AppendLine(" from TBLCDSLONMARKET ");
                        lcbQuery.AppendLine(" where TBLCDSLTRNHISTORYNEW.ncdsltransactionno =  TBLCDSLONMARKET.cinstructionreferenceno ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLONMARKET.nfirmnumber ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLONMARKET.cclientboid ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLONMARKET.cisincode ");
                        lcbQuery.AppendLine(string.Format(" and TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" and TBLCDSLONMARKET.cinstructionreferenceno is not null ");
                        lcbQuery.AppendLine(string.Format(" and TBLCDSLONMARKET.dexecutiondate >=  TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLONMARKET.dexecutiondate <=  TO_DATE('{0}','dd/mm/yyyy'))  ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }

                    }

                    #endregion

                    #region ON EPA - PART
                    // EPA rows, file type 10, in transaction mode, with the same union rule based
                    // on vFiletype 0.
                    if (vFiletype == 10 || vFiletype == 0)
                    {
                        if (vFiletype == 0) { lcbQuery.AppendLine(" union all "); }
                        lcbQuery.AppendLine("Select TBLCDSLONMARKET.Cslipno,decode(sign(NSERIALNO), -1, 'Closer', to_char(NSERIALNO)) as CSERIALNO,TBLCDSLONMARKET.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME, ");
                        lcbQuery.AppendLine("TBLCDSLONMARKET.DEXECUTIONDATE,TBLCDSLONMARKET.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME,NQUANTITY, ");
                        lcbQuery.AppendLine(" tblclosingrate.nclosingrate * TBLCDSLONMARKET.nquantity as nvalue, ");
                        lcbQuery.AppendLine("TBLCDSLONMARKET.CMAKER, ");
                        lcbQuery.AppendLine("TBLCDSLONMARKET.CCHECKER, ");
                        lcbQuery.AppendLine("TBLCDSLONMARKET.CRECHECKER, ");
                        lcbQuery.AppendLine("TBLCDSLONMARKET.CSTATUSFLAG As CSTATUS, ");
                        lcbQuery.AppendLine(" ' ' as ctranreason, ");
                        lcbQuery.AppendLine(" ' ' as cremarks, ");
                        lcbQuery.AppendLine("'EPA' AS CFILETYPE ");
                        lcbQuery.AppendLine("From TBLCDSLONMARKET, TBLCDSLCLMAST, TBLCDSLISIN,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" Where TBLCDSLONMARKET.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" And TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine(" And TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcbQuery.AppendLine(" And TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine("   and TBLCDSLONMARKET.cisincode = tblclosingrate.cisincode  ");
                        lcbQuery.AppendLine("  and TBLCDSLONMARKET.DEXECUTIONDATE = tblclosingrate.dexecutiondate  ");
                        // Per-row threshold for EPA instructions, placed before the file type
                        // condition; the order of the ANDed conditions does not matter.
                        lcbQuery.AppendLine(string.Format(" and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue.ToString(CultureInfo.InvariantCulture)));
                        lcbQuery.AppendLine("And NFILETYPE = 10 ");
                        lcbQuery.AppendLine(string.Format(" AND TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and TBLCDSLONMARKET.cisincode = '{0}' ", vIsincode));
                        }

                        // EPA-CDSL history rows by fee code 23, with the same per-row value test.
                        lcbQuery.AppendLine("Union all ");
                        lcbQuery.AppendLine("Select TBLCDSLTRNHISTORYNEW.Cslipno,to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as CSERIALNO, ");
                        lcbQuery.AppendLine("TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME,TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE,TBLCDSLTRNHISTORYNEW.CISINCODE, ");
                        lcbQuery.AppendLine("TBLCDSLISIN.cisinshortname As CCOMPANYNAME,NQUANTITY, ");
                        lcbQuery.AppendLine(" tblclosingrate.nclosingrate * TBLCDSLTRNHISTORYNEW.nquantity as nvalue, ");
                        lcbQuery.AppendLine("' ' as CMAKER, ");
                        lcbQuery.AppendLine("' ' as CCHECKER, ");
                        lcbQuery.AppendLine("' ' as CRECHECKER, ");
                        lcbQuery.AppendLine("' ' As CSTATUS, ");
                        lcbQuery.AppendLine("' ' as ctranreason, ");
                        lcbQuery.AppendLine("' ' as cremarks, ");
                        lcbQuery.AppendLine("'EPA-CDSL' AS CFILETYPE ");
                        lcbQuery.AppendLine("From TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLISIN,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine("And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine("And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcbQuery.AppendLine("And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate ");
                        lcbQuery.AppendLine(string.Format("  and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue.ToString(CultureInfo.InvariantCulture)));
                        lcbQuery.AppendLine("And nfeescode = 23 ");
                        // Skips history rows whose transaction number is the reference of an
                        // on-market instruction for the same firm, client and ISIN executed in the
                        // range.
                        lcbQuery.AppendLine("And not exists ");
                        lcbQuery.AppendLine("(select 'X' ");
                        lcbQuery.AppendLine("from TBLCDSLONMARKET ");
                        lcbQuery.AppendLine(" where TBLCDSLTRNHISTORYNEW.ncdsltransactionno =  TBLCDSLONMARKET.cinstructionreferenceno ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLONMARKET.nfirmnumber ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLONMARKET.cclientboid ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLONMARKET.cisincode ");
                        lcbQuery.AppendLine(string.Format(" and TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" and TBLCDSLONMARKET.cinstructionreferenceno is not null ");
                        lcbQuery.AppendLine(string.Format(" and TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy'))  ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }

                    }

                    #endregion

                    #region ID PART
                    // Inter-depository rows, file type 4, in transaction mode, preceded by UNION
                    // ALL only when all types are requested.
                    if (vFiletype == 4 || vFiletype == 0)
                    {
                        if (vFiletype == 0) { lcbQuery.AppendLine(" union all "); }
                        lcbQuery.AppendLine("Select TBLCDSLINTERDEPOSITORY.Cslipno,decode(sign(TBLCDSLINTERDEPOSITORY.NSERIALNO), -1, 'Closer', to_char(TBLCDSLINTERDEPOSITORY.NSERIALNO)) as CSERIALNO, ");
                        lcbQuery.AppendLine("TBLCDSLINTERDEPOSITORY.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME,TBLCDSLINTERDEPOSITORY.DEXECUTIONDATE,TBLCDSLINTERDEPOSITORY.CISINCODE, ");
                        lcbQuery.AppendLine("TBLCDSLISIN.cisinshortname As CCOMPANYNAME,NQUANTITY, ");
                        lcbQuery.AppendLine("  tblclosingrate.nclosingrate * TBLCDSLINTERDEPOSITORY.nquantity as nvalue,  ");
                        lcbQuery.AppendLine("TBLCDSLINTERDEPOSITORY.CMAKER, ");
                        lcbQuery.AppendLine("TBLCDSLINTERDEPOSITORY.CCHECKER, ");
                        lcbQuery.AppendLine("TBLCDSLINTERDEPOSITORY.CRECHECKER, ");
                        lcbQuery.AppendLine("TBLCDSLINTERDEPOSITORY.CSTATUSFLAG As CSTATUS, ");
                        lcbQuery.AppendLine(" tblcdslinsttrf.cdescription as ctranreason, ");
                        lcbQuery.AppendLine(" TBLCDSLINTDPREM.cremarks as cremarks, ");
                        lcbQuery.AppendLine("'ID' AS CFILETYPE ");
                        lcbQuery.AppendLine(" From TBLCDSLINTERDEPOSITORY, TBLCDSLCLMAST, TBLCDSLISIN,tblcdslinsttrf,TBLCDSLINTDPREM,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" Where TBLCDSLINTERDEPOSITORY.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" And TBLCDSLINTERDEPOSITORY.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine(" And TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine(" And TBLCDSLINTERDEPOSITORY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcbQuery.AppendLine(" and TBLCDSLINTERDEPOSITORY.cisincode = tblclosingrate.cisincode   ");
                        lcbQuery.AppendLine(" and TBLCDSLINTERDEPOSITORY.DEXECUTIONDATE = tblclosingrate.dexecutiondate  ");
                        // Per-row threshold for inter-depository instructions.
                        lcbQuery.AppendLine(string.Format(" and tblclosingrate.nclosingrate * nquantity  >  {0} ", vHighValue.ToString(CultureInfo.InvariantCulture)));

                        // The outer-join conditions for reason and remarks come after the
                        // threshold here. Because all conditions are ANDed, this gives the same
                        // result as the instruction-mode order.
                        lcbQuery.AppendLine(" And TBLCDSLINTERDEPOSITORY.ntransfercode = tblcdslinsttrf.ntransfercode(+) ");
                        lcbQuery.AppendLine(" And TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLINTDPREM.nfirmnumber(+)    ");
                        lcbQuery.AppendLine(" And TBLCDSLINTERDEPOSITORY.cclientboid = TBLCDSLINTDPREM.cclientboid(+)    ");
                        lcbQuery.AppendLine(" And TBLCDSLINTERDEPOSITORY.NSERIALNO = TBLCDSLINTDPREM.NSERIALNO(+)        ");
                        lcbQuery.AppendLine(" And TBLCDSLINTERDEPOSITORY.cslipno = TBLCDSLINTDPREM.cslipno(+)            ");

                        lcbQuery.AppendLine(" And NFILETYPE = 4 ");
                        lcbQuery.AppendLine(string.Format(" and TBLCDSLINTERDEPOSITORY.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLINTERDEPOSITORY.dexecutiondate <=  TO_DATE('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and TBLCDSLINTERDEPOSITORY.cisincode = '{0}' ", vIsincode));
                        }

                        // ID-CDSL history rows by fee code 17, tested per row.
                        lcbQuery.AppendLine(" Union all ");
                        lcbQuery.AppendLine(" Select TBLCDSLTRNHISTORYNEW.Cslipno,to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as CSERIALNO, TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME, ");
                        lcbQuery.AppendLine("TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE, TBLCDSLTRNHISTORYNEW.CISINCODE,  TBLCDSLISIN.cisinshortname As CCOMPANYNAME, ");
                        lcbQuery.AppendLine(" NQUANTITY, ");
                        lcbQuery.AppendLine(" tblclosingrate.nclosingrate * TBLCDSLTRNHISTORYNEW.nquantity as nvalue, ");
                        lcbQuery.AppendLine("' ' as CMAKER, ");
                        lcbQuery.AppendLine("' ' as CCHECKER, ");
                        lcbQuery.AppendLine("' ' as CRECHECKER, ");
                        lcbQuery.AppendLine("' ' as CSTATUS, ");
                        lcbQuery.AppendLine("' ' as ctranreason, ");
                        lcbQuery.AppendLine("' ' as cremarks,  ");
                        lcbQuery.AppendLine("'ID-CDSL' AS CFILETYPE ");
                        lcbQuery.AppendLine(" From TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLISIN ,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format(" Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine("  And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcbQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate ");
                        lcbQuery.AppendLine(string.Format(" and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue.ToString(CultureInfo.InvariantCulture)));
                        lcbQuery.AppendLine(" and (TBLCDSLTRNHISTORYNEW.nFeescode = 17) ");
                        // Drops history rows that match an inter-depository instruction by
                        // reference, firm, client and ISIN in the range.
                        lcbQuery.AppendLine(" And not exists ");
                        lcbQuery.AppendLine("(select 'X' ");
                        lcbQuery.AppendLine("  from TBLCDSLINTERDEPOSITORY ");
                        lcbQuery.AppendLine("  where TBLCDSLTRNHISTORYNEW.ncdsltransactionno = TBLCDSLINTERDEPOSITORY.cinstructionreferenceno ");
                        lcbQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLINTERDEPOSITORY.nfirmnumber ");
                        lcbQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLINTERDEPOSITORY.cclientboid ");
                        lcbQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLINTERDEPOSITORY.cisincode ");
                        lcbQuery.AppendLine(string.Format(" and TBLCDSLINTERDEPOSITORY.nfirmnumber = {0} ", vFirmnumber));
                        lcbQuery.AppendLine("  and TBLCDSLINTERDEPOSITORY.cinstructionreferenceno is not null ");
                        lcbQuery.AppendLine(string.Format("  and TBLCDSLINTERDEPOSITORY.dexecutiondate >=  TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLINTERDEPOSITORY.dexecutiondate <=  TO_DATE('{0}','dd/mm/yyyy')) ", vTodate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >=  TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate <=  TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));

                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }

                    }

                    #endregion

                    #region NCC CDSL
                    // NCC history rows by fee code 19 in transaction mode. There is no instruction
                    // table to check against, so there is no NOT EXISTS clause. For vFiletype 23
                    // this is the sole main select.
                    if (vFiletype == 23 || vFiletype == 0)
                    {
                        if (vFiletype == 0) { lcbQuery.AppendLine(" union all "); }
                        lcbQuery.AppendLine("Select TBLCDSLTRNHISTORYNEW.Cslipno,to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as CSERIALNO,TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME, ");
                        lcbQuery.AppendLine("TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE,TBLCDSLTRNHISTORYNEW.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME, ");
                        lcbQuery.AppendLine("NQUANTITY, ");
                        lcbQuery.AppendLine(" tblclosingrate.nclosingrate * TBLCDSLTRNHISTORYNEW.nquantity as nvalue, ");
                        lcbQuery.AppendLine(" ' ' as CMAKER, ");
                        lcbQuery.AppendLine(" ' ' as CCHECKER, ");
                        lcbQuery.AppendLine(" ' ' as CRECHECKER, ");
                        lcbQuery.AppendLine(" ' ' as CSTATUS, ");
                        lcbQuery.AppendLine(" ' ' as ctranreason, ");
                        lcbQuery.AppendLine("' ' as cremarks,  ");
                        lcbQuery.AppendLine(" 'NCC-CDSL' AS CFILETYPE ");
                        lcbQuery.AppendLine(" From TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLISIN,tblclosingrate ");
                        lcbQuery.AppendLine(string.Format("  Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcbQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode ");
                        lcbQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate ");
                        lcbQuery.AppendLine(string.Format("and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue.ToString(CultureInfo.InvariantCulture)));
                        lcbQuery.AppendLine(" and (TBLCDSLTRNHISTORYNEW.nFeescode = 19) ");
                        lcbQuery.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcbQuery.AppendLine(string.Format("  And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}', 'dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                        if (!string.IsNullOrWhiteSpace(lcWhereBranch))
                        {
                            lcbQuery.AppendLine(string.Format("{0}", lcWhereBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcbQuery.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }

                    }

                    #endregion

                    // Same final sort as instruction mode: by execution date, then client ID, then
                    // ISIN across all branches.
                    if (lcbQuery != null)
                    {
                        lcbQuery.AppendLine(" Order By DEXECUTIONDATE, CCLIENTBOID, CISINCODE ");
                    }

                }
                #endregion

                // OK is set before the query runs. If ExecuteDataTable throws, the catch block
                // overwrites it with the error text.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    // With lbReturnError set, the caller receives the exact SQL text alongside OK,
                    // so the statement that produced the table can be inspected.
                    lcErrorMessage = "OK" + System.Environment.NewLine + "Query : " + lcbQuery.ToString();
                }

                // Sends the complete SQL string to ExecuteDataTable and returns its DataTable as
                // the report.
                return ExecuteDataTable(lcbQuery.ToString());

            }

            catch (Exception ex)
            {
                // The message holds the exception's stack trace rather than its Message text.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();

                if (lbReturnError)
                {
                    // The builder may hold only part of the statement if the failure came during
                    // construction. Whatever text exists is appended after the stack trace.
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + lcbQuery.ToString();
                }

                // The rethrow keeps the original exception and stack. Because lcErrorMessage is a
                // ref parameter, the caller's variable already holds the error text when the
                // exception reaches it.
                throw;
            }
        }

        #endregion

    }

}
