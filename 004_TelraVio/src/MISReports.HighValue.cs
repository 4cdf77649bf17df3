/*
 * Builds one Oracle query that lists instruction rows whose value, closing rate times quantity,
 * exceeds vHighValue for a firm and date range, then runs it. Client and ISIN conditions are built
 * first as text fragments. Three CTEs follow: firm rate settings, the distinct ISIN/date pairs in
 * range, and a closing rate for each pair. Then one block is written per requested file type, each
 * a source-table select unioned with a matching select from TBLCDSLTRNHISTORYNEW. In
 * non-transaction mode source rows qualify by the total value of their serial number; in
 * transaction mode each row is tested alone.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        /// <summary>
        /// Get Data for High Value
        /// </summary>
        public DataTable GetDataForHighValue(long vFirmnumber, int vFiletype, bool vIsTransaction, double vHighValue, DateTime vFromdate,
           DateTime vTodate, string vBranch, bool vAlpha, string vClientNameFrom, string vClientNameTo, bool vCode, string vClientIdFrom,
           string vClientIdTo, bool vNone, string vUdsClient, string vIsincode, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Collects the client-master conditions once, each starting with ' and ', so the same
            // fragment can be pasted unchanged into every main select below. It stays empty when
            // no filter applies, and the IsNullOrWhiteSpace checks further down then skip it. The
            // fragment names TBLCDSLCLMAST columns, so it only works inside selects that join that
            // table, which every main select here does. It is never added to the CTEs or to the
            // serial-total subqueries.
            string lcQryBranch = String.Empty;
            // Declared outside the try so the catch block can still append the query text to the
            // error message. Both mode branches append into this one builder. The two mode tests
            // are exact opposites, so each call builds exactly one statement.
            StringBuilder lcQuery = new StringBuilder();
            try
            {
                if (!string.IsNullOrWhiteSpace(vIsincode))
                {
                    // The ISIN is escaped once here because it is later pasted raw into as many as
                    // eight separate equality conditions. Doubling each single quote makes a value
                    // such as AB'C reach the database as 'AB''C', which SQL reads as the literal
                    // AB'C. A null or blank ISIN is left untouched, and every ISIN condition is
                    // then skipped.
                    vIsincode = vIsincode.Replace("'", "''");
                }
                if (!string.IsNullOrWhiteSpace(vBranch))
                {
                    // An exact branch-code match. The value is quote-escaped inline, as is every
                    // value in this fragment, because lcQryBranch is built only once and then
                    // reused verbatim.
                    lcQryBranch += String.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}'  ", vBranch.Replace("'", "''"));
                }
                // The name range needs both bounds filled and vAlpha set; if either bound is
                // blank, the whole range is dropped rather than left open at one end. The
                // comparison is an inclusive string comparison. From 'A' and To 'C' therefore
                // keeps 'ALPHA' and 'C' but drops 'CHARLIE', which sorts after 'C'. The flags are
                // independent, so with vAlpha and vCode both set, both ranges are ANDed.
                if (!string.IsNullOrWhiteSpace(vClientNameFrom) && !string.IsNullOrWhiteSpace(vClientNameTo) && vAlpha)
                {
                    lcQryBranch += String.Format(" and (TBLCDSLCLMAST.cclientname >= '{0}' and TBLCDSLCLMAST.cclientname <= '{1}' ) ", vClientNameFrom.Replace("'", "''"), vClientNameTo.Replace("'", "''"));
                }
                // Same pattern for the client BO id range, gated on vCode. Both bounds must be
                // non-blank, and both ends of the range are inclusive.
                if (!string.IsNullOrWhiteSpace(vClientIdFrom) && !string.IsNullOrWhiteSpace(
                   vClientIdTo) && vCode)
                {
                    lcQryBranch += String.Format(" and (TBLCDSLCLMAST.cclientboid >= '{0}' and TBLCDSLCLMAST.cclientboid <= '{1}' ) ", vClientIdFrom.Replace("'", "''"), vClientIdTo.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(vUdsClient) && vNone)
                {
                    // vUdsClient is expected as ids separated by the three characters ',' with no
                    // outer quotes. Splitting on that separator, doubling quotes inside each id
                    // and rejoining restores the same shape, and the surrounding '{0}' supplies
                    // the outer quotes. For example, A1','B2 becomes in ('A1','B2'), and a single
                    // id with no separator becomes in ('A1'). The filter is added only when vNone
                    // is true.
                    lcQryBranch += String.Format(" and (TBLCDSLCLMAST.cclientboid in ('{0}' ) ) ",
                        String.Join("','", vUdsClient.Split(new[] { "','" }, StringSplitOptions.None).Select(lcClient => lcClient.Replace("'", "''"))));
                }

                // Non-transaction mode. A source-table row is reported when the summed value of
                // all rows sharing its serial number exceeds vHighValue. The history rows in each
                // block are still tested one by one. The statement opens with three CTEs that the
                // main selects join to for their closing rates.
                if (!vIsTransaction)
                {
                    // Records whether a select has already been written into the isindetails
                    // union, so ' union all ' goes only between selects and never before the first
                    // one.
                    Boolean lbUnion = false;
                    // clparameter reads the firm's rate settings, and nvl turns a null flag into
                    // 'Y', so both flags default to on. If TBLCDSLPARAMETER holds no row for the
                    // firm, the later cross join yields no closing rates. Every main select
                    // inner-joins tblclosingrate, so each would then return nothing.
                    lcQuery.AppendLine(" with clparameter as ");
                    lcQuery.AppendLine("  (select nvl(TBLCDSLPARAMETER.cgetfacevalue, 'Y') as cgetfacevalue,                ");
                    lcQuery.AppendLine("          nvl(TBLCDSLPARAMETER.cgetlastclrate, 'Y') as cgetlastclrate,              ");
                    lcQuery.AppendLine("          trunc(TBLCDSLPARAMETER.dlastclosingdate) as dlastclosingdate              ");
                    lcQuery.AppendLine("     from TBLCDSLPARAMETER                                                          ");
                    // AppendFormat adds no line break. The trailing '), ' closes this CTE, and its
                    // comma introduces the next one, so the following line continues the same WITH
                    // list.
                    lcQuery.AppendFormat("    where TBLCDSLPARAMETER.nfirmnumber = {0}), ", vFirmnumber);
                    // isindetails gathers the distinct ISIN and date pairs that any selected
                    // source may need a rate for. The distinct over the union all means a pair
                    // found in several tables is priced only once by tblclosingrate.
                    lcQuery.AppendLine(" isindetails as                                                                 ");
                    lcQuery.AppendLine("  (select distinct instructions.cisincode,instructions.dexecutiondate           ");
                    lcQuery.AppendLine("     from (                                                                    ");

                    // File type codes used throughout the method: 5 reads TBLCDSLOFFMARKET, 3 and
                    // 10 read TBLCDSLONMARKET filtered by nfiletype, 4 reads
                    // TBLCDSLINTERDEPOSITORY, and 0 selects all four. Any other code adds no
                    // source select here, which leaves only the history rows in isindetails.
                    if (vFiletype == 5 || vFiletype == 0)
                    {
                        // The group by collapses repeated ISIN/date pairs within this table before
                        // the union, so the distinct above has fewer rows to compare.
                        lcQuery.AppendLine(" select TBLCDSLOFFMARKET.cisincode as cisincode,TBLCDSLOFFMARKET.dexecutiondate as dexecutiondate ");
                        lcQuery.AppendLine("  from TBLCDSLOFFMARKET  ");
                        lcQuery.AppendFormat(" where TBLCDSLOFFMARKET.nfirmnumber = {0} ", vFirmnumber);
                        // Dates are formatted with a day, month, four-digit-year pattern that
                        // matches the TO_DATE mask, and both bounds are inclusive. The same pair
                        // of date conditions recurs in every source and history select of the
                        // statement.
                        lcQuery.AppendLine(String.Format("  and TBLCDSLOFFMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format("  And TBLCDSLOFFMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(" group by TBLCDSLOFFMARKET.cisincode,TBLCDSLOFFMARKET.dexecutiondate ");
                        lbUnion = true;
                    }
                    if (vFiletype == 3 || vFiletype == 0)
                    {
                        // Separator logic for isindetails. With vFiletype 0 the off-market select
                        // is already written, so ' union all ' comes first. With vFiletype 3
                        // nothing precedes this select, so no separator is written.
                        if (lbUnion)
                        {
                            lcQuery.AppendLine(" union all ");
                        }
                        lcQuery.AppendLine(" select TBLCDSLONMARKET.cisincode as cisincode,TBLCDSLONMARKET.dexecutiondate as dexecutiondate ");
                        lcQuery.AppendLine("  from TBLCDSLONMARKET  ");
                        // AppendFormat again adds no line break. The next line begins with spaces,
                        // which keep the nfiletype condition apart from the following 'and'.
                        lcQuery.AppendFormat(" where TBLCDSLONMARKET.nfirmnumber = {0} and TBLCDSLONMARKET.nfiletype=3 ", vFirmnumber);
                        lcQuery.AppendLine(String.Format("  and TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format("  And TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(" group by TBLCDSLONMARKET.cisincode,TBLCDSLONMARKET.dexecutiondate ");
                        lbUnion = true;
                    }
                    // Type 10 rows live in the same TBLCDSLONMARKET table as type 3 rows and are
                    // told apart only by nfiletype.
                    if (vFiletype == 10 || vFiletype == 0)
                    {
                        if (lbUnion)
                        {
                            lcQuery.AppendLine(" union all ");
                        }
                        lcQuery.AppendLine(" select TBLCDSLONMARKET.cisincode as cisincode,TBLCDSLONMARKET.dexecutiondate as dexecutiondate ");
                        lcQuery.AppendLine("  from TBLCDSLONMARKET  ");
                        lcQuery.AppendFormat(" where TBLCDSLONMARKET.nfirmnumber = {0} and TBLCDSLONMARKET.nfiletype=10 ", vFirmnumber);
                        lcQuery.AppendLine(String.Format("  and TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format("  And TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(" group by TBLCDSLONMARKET.cisincode,TBLCDSLONMARKET.dexecutiondate ");
                        lbUnion = true;
                    }
                    // Inter-depository rows contribute their ISIN/date pairs here, last of the
                    // four source tables.
                    if (vFiletype == 4 || vFiletype == 0)
                    {
                        if (lbUnion)
                        {
                            lcQuery.AppendLine(" union all ");
                        }
                        lcQuery.AppendLine(" select TBLCDSLINTERDEPOSITORY.cisincode as cisincode,TBLCDSLINTERDEPOSITORY.dexecutiondate as dexecutiondate ");
                        lcQuery.AppendLine("  from TBLCDSLINTERDEPOSITORY  ");
                        lcQuery.AppendFormat(" where TBLCDSLINTERDEPOSITORY.nfirmnumber = {0}   ", vFirmnumber);
                        lcQuery.AppendLine(String.Format("  and TBLCDSLINTERDEPOSITORY.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format("  And TBLCDSLINTERDEPOSITORY.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(" group by TBLCDSLINTERDEPOSITORY.cisincode,TBLCDSLINTERDEPOSITORY.dexecutiondate ");
                        lbUnion = true;
                    }
                    // The history table is always part of isindetails, whatever vFiletype is,
                    // because every report block also unions in history rows that need closing
                    // rates. lbUnion decides whether a separator precedes it. For vFiletype 0 this
                    // gives five unioned selects; for vFiletype 5 it gives two.
                    if (lbUnion)
                    {
                        lcQuery.AppendLine(" union all ");
                    }
                    // History rows carry dtransactiondate, which is aliased to dexecutiondate so
                    // the union's second column has one name across all parts.
                    lcQuery.AppendLine(" select TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.dtransactiondate as dexecutiondate ");
                    lcQuery.AppendLine("  from TBLCDSLTRNHISTORYNEW  ");
                    lcQuery.AppendFormat(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0}   ", vFirmnumber);
                    lcQuery.AppendLine(String.Format("  and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                    lcQuery.AppendLine(String.Format("  And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                    // Only positive transaction types flagged cincludetransaction = 'Y' contribute
                    // rate pairs. A history row listed later whose ISIN and date are not in this
                    // set finds no tblclosingrate match and drops out of the inner join.
                    lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.ntransactiontype>0 and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                    // The first ')' closes the union as the derived table named instructions. The
                    // second closes the isindetails CTE, and the comma introduces tblclosingrate.
                    lcQuery.AppendLine(" group by TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLTRNHISTORYNEW.dtransactiondate ) instructions), ");
                    lbUnion = true;
                    lcQuery.AppendLine("  tblclosingrate as ");
                    lcQuery.AppendLine(" (select isindetails.cisincode,isindetails.dexecutiondate, ");
                    // tblclosingrate prices each ISIN/date pair by calling dpcdsl.newclosingrate
                    // with the ISIN, the date and the two parameter flags, then calling getrate()
                    // on its result. isindetails is cross-joined with clparameter, so the number
                    // of pairs is multiplied by the number of parameter rows for the firm. With
                    // one parameter row, each pair gets exactly one rate.
                    lcQuery.AppendLine("         dpcdsl.newclosingrate(isindetails.cisincode, isindetails.dexecutiondate, clparameter.cgetfacevalue, clparameter.cgetlastclrate) ");
                    lcQuery.AppendLine("         .getrate() as nclosingrate ");
                    lcQuery.AppendLine("    from isindetails, clparameter) ");

                    // Off-market block. The first half lists TBLCDSLOFFMARKET rows (alias j), and
                    // the second half adds history rows tagged OFF-CDSL. Every select in the
                    // statement yields the same 16 columns in the same order, which union all
                    // requires. Any column added here must therefore be added at the same position
                    // in every other select of both modes.
                    if (vFiletype == 5 || vFiletype == 0)
                    {
                        // A negative serial number is shown as the text 'Closer', and any other
                        // value becomes its text form. CSERIALNO is therefore character data in
                        // every select, matching the to_char used in the history halves.
                        lcQuery.AppendLine("Select j.cslipno,decode(sign(j.NSERIALNO), -1, 'Closer', to_char(j.NSERIALNO)) as CSERIALNO, ");
                        lcQuery.AppendLine("j.CCLIENTBOID, TBLCDSLCLMAST.cclientname as CCLIENTNAME, ");
                        lcQuery.AppendLine("j.DEXECUTIONDATE,j.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME, ");
                        lcQuery.AppendLine("j.NQUANTITY, ");
                        // nvalue is the per-row value: the closing rate for that ISIN on the
                        // execution date times the quantity. For example, 400 units at a rate of
                        // 125.5 gives 50200.
                        lcQuery.AppendLine(" tblclosingrate.nclosingrate * j.nquantity as nvalue, ");
                        lcQuery.AppendLine("j.CMAKER,j.CCHECKER,j.CRECHECKER, ");
                        lcQuery.AppendLine("j.CSTATUSFLAG As CSTATUS,tblcdslinsttrf.cdescription as ctranreason,TBLCDSLOFFMKTREM.cremarks as cremarks, 'OFF' AS CFILETYPE ");
                        // Comma-style joins, where the WHERE conditions below define every join.
                        // The (+) markers make the transfer-reason and remarks tables optional.
                        lcQuery.AppendLine(" From TBLCDSLOFFMARKET j, TBLCDSLISIN, TBLCDSLCLMAST,tblcdslinsttrf,TBLCDSLOFFMKTREM,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" Where j.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcQuery.AppendLine("  And j.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcQuery.AppendLine("  And j.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQuery.AppendLine("  And j.cisincode = TBLCDSLISIN.cisincode ");
                        // (+) is Oracle's outer-join marker on the optional side. A row with no
                        // transfer-code match or no remarks row is still listed, with ctranreason
                        // or cremarks null. A remarks row matches only when firm, client, serial
                        // and slip all agree.
                        lcQuery.AppendLine("  And j.ntransfercode = tblcdslinsttrf.ntransfercode(+) ");
                        lcQuery.AppendLine("  And j.nfirmnumber = TBLCDSLOFFMKTREM.nfirmnumber(+) ");
                        lcQuery.AppendLine("  And j.cclientboid = TBLCDSLOFFMKTREM.cclientboid(+) ");
                        lcQuery.AppendLine("  And j.NSERIALNO = TBLCDSLOFFMKTREM.NSERIALNO(+) ");
                        lcQuery.AppendLine("  And j.cslipno = TBLCDSLOFFMKTREM.cslipno(+) ");
                        lcQuery.AppendLine("  and nfiletype = 5 ");
                        lcQuery.AppendLine(String.Format("  and j.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format("  And j.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(" and j.cisincode = tblclosingrate.cisincode ");
                        lcQuery.AppendLine(" and j.dexecutiondate = tblclosingrate.dexecutiondate ");
                        // The client filter fragment comes after the fixed joins. Its conditions
                        // name TBLCDSLCLMAST, which this select joins on firm and client id.
                        if (!String.IsNullOrWhiteSpace(lcQryBranch))
                        {
                            lcQuery.AppendLine(String.Format("{0}", lcQryBranch));
                        }
                        // Uses the ISIN value already quote-escaped at the top of the method.
                        if (!String.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcQuery.AppendLine(String.Format(" and j.cisincode = '{0}' ", vIsincode));
                        }
                        // A source row is kept when its serial number belongs to a serial whose
                        // total value over the period exceeds vHighValue. The inner sum covers all
                        // TBLCDSLOFFMARKET rows of the firm in the date range and applies no
                        // client, branch, ISIN or file-type filter. Example: serial 42 has rows of
                        // 100 units at 25 (2500) and 40 units at 50 (2000), for a total of 4500.
                        // With vHighValue 4000 both rows are listed, although neither exceeds the
                        // threshold alone.
                        lcQuery.AppendLine("  and j.nserialno in ");
                        lcQuery.AppendLine("   (select a.nserialno   ");
                        lcQuery.AppendLine("   from (select sum(tblclosingrate.nclosingrate * nquantity) as t, l.nserialno ");
                        lcQuery.AppendLine("  from TBLCDSLOFFMARKET l,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" where l.nfirmnumber = {0} ", vFirmnumber));
                        lcQuery.AppendLine(" and l.cisincode = tblclosingrate.cisincode ");
                        lcQuery.AppendLine(" and l.dexecutiondate = tblclosingrate.dexecutiondate ");
                        lcQuery.AppendLine(String.Format(" and l.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And l.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        // The inner query already yields one row per serial. The outer group by
                        // therefore also sees one row per serial, and sum(a.t) equals that
                        // serial's total.
                        lcQuery.AppendLine("     group by l.nserialno ) a ");
                        lcQuery.AppendLine("   group by a.nserialno ");
                        // InvariantCulture writes the threshold with a '.' decimal separator and
                        // no grouping, so 250000.75 stays 250000.75 even where the current culture
                        // would print a comma. The test is strict, so a total exactly equal to
                        // vHighValue is left out.
                        lcQuery.AppendLine(String.Format(CultureInfo.InvariantCulture, "  having sum(a.t) > {0} ) ", vHighValue));
                        // Second half of the block: history rows, matched to the same closing-rate
                        // CTE by ISIN and transaction date.
                        lcQuery.AppendLine(" Union all ");
                        // A null history serial number is shown as '0'.
                        lcQuery.AppendLine(" Select TBLCDSLTRNHISTORYNEW.cslipno, to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as cSERIALNO, ");
                        lcQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname as CCLIENTNAME, ");
                        lcQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE,TBLCDSLTRNHISTORYNEW.CISINCODE as CISINCODE, ");
                        lcQuery.AppendLine(" TBLCDSLISIN.cisinshortname As CCOMPANYNAME,TBLCDSLTRNHISTORYNEW.NQUANTITY, ");
                        lcQuery.AppendLine(" tblclosingrate.nclosingrate * nquantity as NVALUE , ");
                        // History rows carry no maker, checker, status, reason or remarks. Single
                        // blanks keep the column count and types in line with the source half of
                        // the union.
                        lcQuery.AppendLine(" ' ' as CMAKER, ");
                        lcQuery.AppendLine(" ' ' as CCHECKER,  ");
                        lcQuery.AppendLine(" ' ' as CRECHECKER, ");
                        lcQuery.AppendLine(" ' ' As CSTATUS,' ' as ctranreason,' ' as cremarks, ");
                        lcQuery.AppendLine(" 'OFF-CDSL' as CFileType ");
                        lcQuery.AppendLine("   From TBLCDSLTRNHISTORYNEW, TBLCDSLISIN, TBLCDSLCLMAST,tblclosingrate ");
                        lcQuery.AppendLine(String.Format("  Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcQuery.AppendLine("    And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcQuery.AppendLine("    And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcQuery.AppendLine("    And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode ");
                        lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate ");
                        // History rows are always tested individually against the threshold, in
                        // both modes; they are never grouped by serial.
                        lcQuery.AppendLine(String.Format(CultureInfo.InvariantCulture, " and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue));
                        // Off-market history rows are those with fee code 11 or 13, plus
                        // fee-code-0 debit rows of transaction type 17 or 18 whose counter DP id
                        // does not begin with 'IN'. The ID-CDSL half takes the fee-code-0 rows
                        // whose counter DP id does begin with 'IN', so the two halves never
                        // overlap. A row with a null counter DP id passes neither test.
                        lcQuery.AppendLine("    and ((TBLCDSLTRNHISTORYNEW.nFeescode = 11 or TBLCDSLTRNHISTORYNEW.nFeescode = 13) or " +
                            " (nfeescode = 0 and ntransactiontype in (17, 18) and cdrcr = 'D' and substr(TBLCDSLTRNHISTORYNEW.ccounterdp,1,2)!='IN')) ");
                        // Transaction type -10 is excluded from every history half in both modes.
                        lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                        lcQuery.AppendLine(String.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        if (!String.IsNullOrWhiteSpace(lcQryBranch))
                        {
                            lcQuery.AppendLine(String.Format("{0}", lcQryBranch));
                        }
                        if (!String.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcQuery.AppendLine(String.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }
                        // Drops history rows whose transaction number appears as an instruction
                        // reference in tblcdsltempINSTREFOFFMKT, with to_number converting the
                        // stored reference text for the comparison. Each block checks its own temp
                        // table: ONMKT, EPAY and INTERDP in the blocks below.
                        lcQuery.AppendLine("    And not exists ");
                        lcQuery.AppendLine("  (select 'X' ");
                        lcQuery.AppendLine("  from tblcdsltempINSTREFOFFMKT k ");
                        lcQuery.AppendLine("  where to_number(k.cinstructionreferenceno) = TBLCDSLTRNHISTORYNEW.ncdsltransactionno ) ");
                    }
                    // On-market block. Its leading separator depends on vFiletype == 0 rather than
                    // on a flag. With a single file type this is the first select after the CTEs,
                    // while with 0 the off-market block has already been written.
                    if (vFiletype == 3 || vFiletype == 0)
                    {
                        if (vFiletype == 0)
                        {
                            lcQuery.AppendLine(" union all ");
                        }
                        // Same 16-column layout as the off-market select, but on-market rows have
                        // no transfer reason or remarks, so those two columns are blanks.
                        lcQuery.AppendLine("Select m.cslipno,decode(sign(m.NSERIALNO), -1, 'Closer', to_char(m.NSERIALNO)) as CSERIALNO, m.CCLIENTBOID, TBLCDSLCLMAST.cclientname As CCLIENTNAME, ");
                        lcQuery.AppendLine("m.DEXECUTIONDATE,m.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME,NQUANTITY, ");
                        lcQuery.AppendLine(" tblclosingrate.nclosingrate * m.nquantity as nvalue, ");
                        lcQuery.AppendLine("m.CMAKER, ");
                        lcQuery.AppendLine("m.CCHECKER, ");
                        lcQuery.AppendLine("m.CRECHECKER, ");
                        lcQuery.AppendLine("m.CSTATUSFLAG As CSTATUS,' ' as ctranreason,' ' as cremarks, ");
                        lcQuery.AppendLine("'ON' AS CFILETYPE ");
                        lcQuery.AppendLine(" From TBLCDSLONMARKET m, TBLCDSLISIN, TBLCDSLCLMAST,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" Where m.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcQuery.AppendLine("  And m.cisincode = TBLCDSLISIN.cisincode ");
                        lcQuery.AppendLine("  And m.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQuery.AppendLine("  And m.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        // Type 3 rows only; type 10 rows in the same table go to the EPA block.
                        lcQuery.AppendLine("  and NFILETYPE = 3 ");
                        lcQuery.AppendLine(String.Format("  And m.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format("  And m.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(" and m.cisincode = tblclosingrate.cisincode ");
                        lcQuery.AppendLine(" and m.dexecutiondate = tblclosingrate.dexecutiondate ");
                        if (!String.IsNullOrWhiteSpace(lcQryBranch))
                        {
                            lcQuery.AppendLine(String.Format("{0}", lcQryBranch));
                        }
                        if (!String.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcQuery.AppendLine(String.Format(" and m.cisincode = '{0}' ", vIsincode));
                        }
                        // These serial totals sum every TBLCDSLONMARKET row of the firm in range,
                        // type 3 and type 10 alike, because the subquery has no nfiletype
                        // condition. The outer select then keeps only type 3 rows whose serial
                        // qualifies.
                        lcQuery.AppendLine("  and m.nserialno in ");
                        lcQuery.AppendLine("  (select a.nserialno   ");
                        lcQuery.AppendLine("  from (select sum(tblclosingrate.nclosingrate * nquantity) as t , ");
                        lcQuery.AppendLine("  w.nserialno ");
                        lcQuery.AppendLine("  from TBLCDSLONMARKET w ,tblclosingrate ");
                        lcQuery.AppendLine(String.Format("   where w.nfirmnumber = {0} ", vFirmnumber));
                        lcQuery.AppendLine(" and w.cisincode = tblclosingrate.cisincode ");
                        lcQuery.AppendLine(" and w.dexecutiondate = tblclosingrate.dexecutiondate ");
                        lcQuery.AppendLine(String.Format("   and w.dexecutiondate >=TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format("   And w.dexecutiondate <=TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine("   group by w.nserialno ) a ");
                        lcQuery.AppendLine("   group by a.nserialno ");
                        lcQuery.AppendLine(String.Format(CultureInfo.InvariantCulture, "   having sum(a.t) > {0}) ", vHighValue));
                        lcQuery.AppendLine(" Union all ");
                        // History half of the on-market block, tagged ON-CDSL, with the same blank
                        // placeholders as the other history halves.
                        lcQuery.AppendLine(" Select TBLCDSLTRNHISTORYNEW.cslipno,to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as CSERIALNO,TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME, ");
                        lcQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE,TBLCDSLTRNHISTORYNEW.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME, ");
                        lcQuery.AppendLine(" NQUANTITY, ");
                        lcQuery.AppendLine(" tblclosingrate.nclosingrate * nquantity as NVALUE , ");
                        lcQuery.AppendLine(" ' ' as CMAKER, ");
                        lcQuery.AppendLine(" ' ' as CCHECKER, ");
                        lcQuery.AppendLine(" ' ' as CRECHECKER, ");
                        lcQuery.AppendLine(" ' ' As CSTATUS,' ' as ctranreason,' ' as cremarks, ");
                        lcQuery.AppendLine(" 'ON-CDSL' AS CFILETYPE ");
                        lcQuery.AppendLine("  From TBLCDSLTRNHISTORYNEW, TBLCDSLISIN, TBLCDSLCLMAST,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode ");
                        lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate ");
                        lcQuery.AppendLine(String.Format(CultureInfo.InvariantCulture, " and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue));
                        // On-market history rows are those with fee code 9.
                        lcQuery.AppendLine(" and (TBLCDSLTRNHISTORYNEW.nFeescode = 9)  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                        lcQuery.AppendLine(String.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        if (!String.IsNullOrWhiteSpace(lcQryBranch))
                        {
                            lcQuery.AppendLine(String.Format("{0}", lcQryBranch));
                        }
                        if (!String.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcQuery.AppendLine(String.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }
                        // Excludes history rows whose transaction number is already listed in
                        // tblcdsltempINSTREFONMKT.
                        lcQuery.AppendLine(" And not exists ");
                        lcQuery.AppendLine(" (select 'X' ");
                        lcQuery.AppendLine("  from tblcdsltempINSTREFONMKT k ");
                        lcQuery.AppendLine(" where to_number(k.cinstructionreferenceno) = TBLCDSLTRNHISTORYNEW.ncdsltransactionno) ");
                    }
                    // EPA block, with the same shape as the on-market block but restricted to
                    // nfiletype 10 and tagged EPA and EPA-CDSL.
                    if (vFiletype == 10 || vFiletype == 0)
                    {
                        if (vFiletype == 0)
                        {
                            lcQuery.AppendLine(" union all ");
                        }
                        // Source half of the EPA block, reading TBLCDSLONMARKET under alias n.
                        lcQuery.AppendLine(" Select n.cslipno,decode(sign(n.NSERIALNO), -1, 'Closer', to_char(n.NSERIALNO)) as CSERIALNO,n.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME,n.DEXECUTIONDATE, ");
                        lcQuery.AppendLine(" n.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME,NQUANTITY, ");
                        lcQuery.AppendLine(" tblclosingrate.nclosingrate * n.nquantity as nvalue, ");
                        lcQuery.AppendLine(" n.CMAKER, ");
                        lcQuery.AppendLine(" n.CCHECKER, ");
                        lcQuery.AppendLine(" n.CRECHECKER, ");
                        lcQuery.AppendLine(" n.CSTATUSFLAG As CSTATUS,' ' as ctranreason,' ' as cremarks, ");
                        lcQuery.AppendLine(" 'EPA' AS CFILETYPE ");
                        lcQuery.AppendLine(" From TBLCDSLONMARKET n, TBLCDSLCLMAST, TBLCDSLISIN,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" Where n.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcQuery.AppendLine(" And n.cisincode = TBLCDSLISIN.cisincode ");
                        lcQuery.AppendLine(" And n.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQuery.AppendLine(" And n.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcQuery.AppendLine(" and NFILETYPE = 10 ");
                        lcQuery.AppendLine(String.Format(" And n.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And n.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(" and n.cisincode = tblclosingrate.cisincode ");
                        lcQuery.AppendLine(" and n.dexecutiondate = tblclosingrate.dexecutiondate ");
                        if (!String.IsNullOrWhiteSpace(lcQryBranch))
                        {
                            lcQuery.AppendLine(String.Format("{0}", lcQryBranch));
                        }
                        if (!String.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcQuery.AppendLine(String.Format(" and n.cisincode = '{0}' ", vIsincode));
                        }
                        // Serial totals for the EPA rows. Like the on-market subquery, this sums
                        // every TBLCDSLONMARKET row of the firm in range, so a serial's total
                        // includes rows of both file types when they share a serial number.
                        lcQuery.AppendLine(" and n.nserialno in ");
                        lcQuery.AppendLine(" (select a.nserialno ");
                        lcQuery.AppendLine(" from (select sum(tblclosingrate.nclosingrate * nquantity) as t, ");
                        lcQuery.AppendLine(" s.nserialno  from TBLCDSLONMARKET s,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" where s.nfirmnumber = {0} ", vFirmnumber));
                        lcQuery.AppendLine(" and s.cisincode = tblclosingrate.cisincode ");
                        lcQuery.AppendLine(" and s.dexecutiondate = tblclosingrate.dexecutiondate ");
                        lcQuery.AppendLine(String.Format(" and s.dexecutiondate >=TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And s.dexecutiondate <=TO_DATE('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(" group by s.nserialno) a ");
                        lcQuery.AppendLine(" group by a.nserialno ");
                        lcQuery.AppendLine(String.Format(CultureInfo.InvariantCulture, " having sum(a.t) > {0} ) ", vHighValue));
                        lcQuery.AppendLine(" Union all ");
                        lcQuery.AppendLine(" Select TBLCDSLTRNHISTORYNEW.cslipno,to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as CSERIALNO,TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME, ");
                        lcQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE,TBLCDSLTRNHISTORYNEW.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME, ");
                        lcQuery.AppendLine(" NQUANTITY, ");
                        lcQuery.AppendLine(" tblclosingrate.nclosingrate * nquantity as NVALUE , ");
                        lcQuery.AppendLine(" ' ' as CMAKER, ");
                        lcQuery.AppendLine(" ' ' as CCHECKER, ");
                        lcQuery.AppendLine(" ' ' as CRECHECKER, ");
                        lcQuery.AppendLine(" ' ' As CSTATUS,' ' as ctranreason,' ' as cremarks, ");
                        lcQuery.AppendLine(" 'EPA-CDSL' AS CFILETYPE ");
                        lcQuery.AppendLine("  From TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLISIN,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode ");
                        lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate ");
                        lcQuery.AppendLine(String.Format(CultureInfo.InvariantCulture, " and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue));
                        // EPA history rows are those with fee code 23. Unlike the off-market and
                        // inter-depository halves, there is no fee-code-0 clause.
                        lcQuery.AppendLine(" And nfeescode = 23  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10  ");
                        lcQuery.AppendLine(String.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        if (!String.IsNullOrWhiteSpace(lcQryBranch))
                        {
                            lcQuery.AppendLine(String.Format("{0}", lcQryBranch));
                        }
                        if (!String.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcQuery.AppendLine(String.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }
                        // Excludes history rows already referenced in tblcdsltempINSTREFEPAY.
                        lcQuery.AppendLine(" And not exists (select 'X' ");
                        lcQuery.AppendLine(" from tblcdsltempINSTREFEPAY k");
                        lcQuery.AppendLine("  where to_number(k.cinstructionreferenceno) = TBLCDSLTRNHISTORYNEW.ncdsltransactionno ) ");
                    }
                    // Inter-depository block, the last of the four. With vFiletype 0 it is
                    // preceded by a separator; with vFiletype 4 it is the only block.
                    if (vFiletype == 4 || vFiletype == 0)
                    {
                        if (vFiletype == 0)
                        {
                            lcQuery.AppendLine(" union all ");
                        }
                        lcQuery.AppendLine(" Select f.cslipno,decode(sign(f.NSERIALNO), -1, 'Closer', to_char(f.NSERIALNO)) as CSERIALNO, f.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME,f.DEXECUTIONDATE, ");
                        lcQuery.AppendLine(" f.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME,f.NQUANTITY, ");
                        lcQuery.AppendLine(" tblclosingrate.nclosingrate * f.nquantity as nvalue, ");
                        lcQuery.AppendLine(" f.CMAKER, ");
                        lcQuery.AppendLine(" f.CCHECKER, ");
                        lcQuery.AppendLine(" f.CRECHECKER, ");
                        // Like the off-market block, this one fills ctranreason from the
                        // transfer-reason table and cremarks from its own remarks table,
                        // TBLCDSLINTDPREM. The on-market and EPA blocks output blanks for these
                        // two columns.
                        lcQuery.AppendLine(" f.CSTATUSFLAG As CSTATUS,tblcdslinsttrf.cdescription as ctranreason,TBLCDSLINTDPREM.cremarks as cremarks, ");
                        lcQuery.AppendLine(" 'ID' AS CFILETYPE ");
                        lcQuery.AppendLine(" From TBLCDSLINTERDEPOSITORY f, TBLCDSLCLMAST, TBLCDSLISIN,tblcdslinsttrf,TBLCDSLINTDPREM,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" Where f.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcQuery.AppendLine(" And f.cisincode = TBLCDSLISIN.cisincode ");
                        lcQuery.AppendLine(" And f.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcQuery.AppendLine(" And f.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQuery.AppendLine("  And f.ntransfercode = tblcdslinsttrf.ntransfercode(+) ");
                        lcQuery.AppendLine("  And f.nfirmnumber = TBLCDSLINTDPREM.nfirmnumber(+) ");
                        lcQuery.AppendLine("  And f.cclientboid = TBLCDSLINTDPREM.cclientboid(+) ");
                        lcQuery.AppendLine("  And f.NSERIALNO = TBLCDSLINTDPREM.NSERIALNO(+) ");
                        lcQuery.AppendLine("  And f.cslipno = TBLCDSLINTDPREM.cslipno(+) ");
                        lcQuery.AppendLine(" And NFILETYPE = 4 ");
                        lcQuery.AppendLine(String.Format(" and f.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And f.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(" and f.cisincode = tblclosingrate.cisincode ");
                        lcQuery.AppendLine(" and f.dexecutiondate = tblclosingrate.dexecutiondate ");
                        if (!String.IsNullOrWhiteSpace(lcQryBranch))
                        {
                            lcQuery.AppendLine(String.Format("{0}", lcQryBranch));
                        }
                        if (!String.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcQuery.AppendLine(String.Format(" and f.cisincode = '{0}' ", vIsincode));
                        }
                        // Serial totals for inter-depository rows, computed over all of
                        // TBLCDSLINTERDEPOSITORY for the firm and date range. The having clause
                        // keeps serials whose total exceeds vHighValue.
                        lcQuery.AppendLine(" and f.nserialno in ");
                        lcQuery.AppendLine(" (select a.nserialno ");
                        lcQuery.AppendLine("  from (select sum(tblclosingrate.nclosingrate * nquantity) as t, y.nserialno");
                        lcQuery.AppendLine("  from TBLCDSLINTERDEPOSITORY y,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" where y.nfirmnumber = {0} ", vFirmnumber));
                        lcQuery.AppendLine(" and y.cisincode = tblclosingrate.cisincode ");
                        lcQuery.AppendLine(" and y.dexecutiondate = tblclosingrate.dexecutiondate ");
                        lcQuery.AppendLine(String.Format(" and y.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And y.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine("  group by y.nserialno ) a ");
                        lcQuery.AppendLine("  group by a.nserialno ");
                        lcQuery.AppendLine(String.Format(CultureInfo.InvariantCulture, "  having sum(a.t) > {0} ) ", vHighValue));
                        lcQuery.AppendLine(" union all ");
                        // History half tagged ID-CDSL, using the same per-row threshold as the
                        // other history halves.
                        lcQuery.AppendLine(" Select TBLCDSLTRNHISTORYNEW.cslipno,to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as CSERIALNO,  ");
                        lcQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME,TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE, ");
                        lcQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME,NQUANTITY, ");
                        lcQuery.AppendLine(" tblclosingrate.nclosingrate * nquantity as NVALUE , ");
                        lcQuery.AppendLine(" ' ' as CMAKER, ");
                        lcQuery.AppendLine(" ' ' as CCHECKER, ");
                        lcQuery.AppendLine(" ' ' as CRECHECKER, ");
                        lcQuery.AppendLine(" ' ' as CSTATUS,' ' as ctranreason,' ' as cremarks, ");
                        lcQuery.AppendLine(" 'ID-CDSL' AS CFILETYPE ");
                        lcQuery.AppendLine("  From TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLISIN,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcQuery.AppendLine("  And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcQuery.AppendLine("  And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcQuery.AppendLine("  And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode ");
                        lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate ");
                        lcQuery.AppendLine(String.Format(CultureInfo.InvariantCulture, " and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue));
                        // Inter-depository history rows are those with fee code 17, or fee-code-0
                        // debit rows of type 17 or 18 whose counter DP id begins with 'IN'. This
                        // clause is the complement of the off-market fee-code-0 clause, so such a
                        // row lands in one of the two halves, or in neither when its counter DP id
                        // is null.
                        lcQuery.AppendLine("   and ((TBLCDSLTRNHISTORYNEW.nFeescode = 17) or (nfeescode = 0 and ntransactiontype in (17, 18) and cdrcr = 'D' and substr(TBLCDSLTRNHISTORYNEW.ccounterdp,1,2)='IN'))  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10  ");
                        lcQuery.AppendLine(String.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        if (!String.IsNullOrWhiteSpace(lcQryBranch))
                        {
                            lcQuery.AppendLine(String.Format("{0}", lcQryBranch));
                        }
                        if (!String.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcQuery.AppendLine(String.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }
                        lcQuery.AppendLine("  And not exists (select 'X' ");
                        lcQuery.AppendLine("  from tblcdsltempINSTREFINTERDP k ");
                        lcQuery.AppendLine("  where to_number(k.cinstructionreferenceno) = TBLCDSLTRNHISTORYNEW.ncdsltransactionno)  ");
                    }
                    // The builder is created at the top of the method and never reassigned, so
                    // this test always passes and ORDER BY always ends the statement. Placed after
                    // the last select, it sorts the whole union by column names shared by every
                    // select.
                    if (lcQuery != null)
                    {
                        lcQuery.AppendLine(" Order By DEXECUTIONDATE, CCLIENTBOID, CISINCODE ");
                    }

                }
                // Transaction mode. The same CTEs and the same four blocks are written, but every
                // source row is tested on its own value and no serial totals are computed. A
                // serial with rows worth 2500 and 2000 and a threshold of 4000 yields no rows
                // here, while non-transaction mode lists both.
                if (vIsTransaction)
                {
                    Boolean lbUnion = false;
                    // The CTE text is identical to the non-transaction branch, so any change to
                    // how rates are priced must be made in both places.
                    lcQuery.AppendLine(" with clparameter as ");
                    lcQuery.AppendLine("  (select nvl(TBLCDSLPARAMETER.cgetfacevalue, 'Y') as cgetfacevalue,                ");
                    lcQuery.AppendLine("          nvl(TBLCDSLPARAMETER.cgetlastclrate, 'Y') as cgetlastclrate,              ");
                    lcQuery.AppendLine("          trunc(TBLCDSLPARAMETER.dlastclosingdate) as dlastclosingdate              ");
                    lcQuery.AppendLine("     from TBLCDSLPARAMETER                                                          ");
                    lcQuery.AppendFormat("    where TBLCDSLPARAMETER.nfirmnumber = {0}), ", vFirmnumber);
                    lcQuery.AppendLine(" isindetails as                                                                 ");
                    lcQuery.AppendLine("  (select distinct instructions.cisincode,instructions.dexecutiondate           ");
                    lcQuery.AppendLine("     from (                                                                    ");

                    // File type selection for isindetails works as in the other branch: 5, 3, 10
                    // and 4 each add their own table, and 0 adds all four.
                    if (vFiletype == 5 || vFiletype == 0)
                    {
                        lcQuery.AppendLine(" select TBLCDSLOFFMARKET.cisincode as cisincode,TBLCDSLOFFMARKET.dexecutiondate as dexecutiondate ");
                        lcQuery.AppendLine("  from TBLCDSLOFFMARKET  ");
                        lcQuery.AppendFormat(" where TBLCDSLOFFMARKET.nfirmnumber = {0} ", vFirmnumber);
                        lcQuery.AppendLine(String.Format("  and TBLCDSLOFFMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format("  And TBLCDSLOFFMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(" group by TBLCDSLOFFMARKET.cisincode,TBLCDSLOFFMARKET.dexecutiondate ");
                        lbUnion = true;
                    }
                    if (vFiletype == 3 || vFiletype == 0)
                    {
                        if (lbUnion)
                        {
                            lcQuery.AppendLine(" union all ");
                        }
                        lcQuery.AppendLine(" select TBLCDSLONMARKET.cisincode as cisincode,TBLCDSLONMARKET.dexecutiondate as dexecutiondate ");
                        lcQuery.AppendLine("  from TBLCDSLONMARKET  ");
                        lcQuery.AppendFormat(" where TBLCDSLONMARKET.nfirmnumber = {0} and TBLCDSLONMARKET.nfiletype=3 ", vFirmnumber);
                        lcQuery.AppendLine(String.Format("  and TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format("  And TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(" group by TBLCDSLONMARKET.cisincode,TBLCDSLONMARKET.dexecutiondate ");
                        lbUnion = true;
                    }
                    if (vFiletype == 10 || vFiletype == 0)
                    {
                        if (lbUnion)
                        {
                            lcQuery.AppendLine(" union all ");
                        }
                        lcQuery.AppendLine(" select TBLCDSLONMARKET.cisincode as cisincode,TBLCDSLONMARKET.dexecutiondate as dexecutiondate ");
                        lcQuery.AppendLine("  from TBLCDSLONMARKET  ");
                        lcQuery.AppendFormat(" where TBLCDSLONMARKET.nfirmnumber = {0} and TBLCDSLONMARKET.nfiletype=10 ", vFirmnumber);
                        lcQuery.AppendLine(String.Format("  and TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format("  And TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(" group by TBLCDSLONMARKET.cisincode,TBLCDSLONMARKET.dexecutiondate ");
                        lbUnion = true;
                    }
                    if (vFiletype == 4 || vFiletype == 0)
                    {
                        if (lbUnion)
                        {
                            lcQuery.AppendLine(" union all ");
                        }
                        lcQuery.AppendLine(" select TBLCDSLINTERDEPOSITORY.cisincode as cisincode,TBLCDSLINTERDEPOSITORY.dexecutiondate as dexecutiondate ");
                        lcQuery.AppendLine("  from TBLCDSLINTERDEPOSITORY  ");
                        lcQuery.AppendFormat(" where TBLCDSLINTERDEPOSITORY.nfirmnumber = {0}   ", vFirmnumber);
                        lcQuery.AppendLine(String.Format("  and TBLCDSLINTERDEPOSITORY.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format("  And TBLCDSLINTERDEPOSITORY.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(" group by TBLCDSLINTERDEPOSITORY.cisincode,TBLCDSLINTERDEPOSITORY.dexecutiondate ");
                        lbUnion = true;
                    }
                    // As in the other branch, the history select always closes isindetails,
                    // preceded by a separator when any source select was written.
                    if (lbUnion)
                    {
                        lcQuery.AppendLine(" union all ");
                    }
                    lcQuery.AppendLine(" select TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.dtransactiondate as dexecutiondate ");
                    lcQuery.AppendLine("  from TBLCDSLTRNHISTORYNEW  ");
                    lcQuery.AppendFormat(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0}   ", vFirmnumber);
                    lcQuery.AppendLine(String.Format("  and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                    lcQuery.AppendLine(String.Format("  And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                    lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.ntransactiontype>0 and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                    lcQuery.AppendLine(" group by TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLTRNHISTORYNEW.dtransactiondate ) instructions), ");
                    lbUnion = true;
                    // tblclosingrate is built exactly as above, one rate per ISIN/date pair per
                    // parameter row.
                    lcQuery.AppendLine("  tblclosingrate as ");
                    lcQuery.AppendLine(" (select isindetails.cisincode,isindetails.dexecutiondate, ");
                    lcQuery.AppendLine("         dpcdsl.newclosingrate(isindetails.cisincode, isindetails.dexecutiondate, clparameter.cgetfacevalue, clparameter.cgetlastclrate) ");
                    lcQuery.AppendLine("         .getrate() as nclosingrate ");
                    lcQuery.AppendLine("    from isindetails, clparameter) ");
                    // Off-market rows in transaction mode. The full table name replaces the alias,
                    // and a per-row threshold replaces the serial subquery. The joins, outer joins
                    // and filters otherwise match the non-transaction block.
                    if (vFiletype == 5 || vFiletype == 0)
                    {
                        lcQuery.AppendLine("Select TBLCDSLOFFMARKET.Cslipno,decode(sign(TBLCDSLOFFMARKET.NSERIALNO), -1, 'Closer', to_char(TBLCDSLOFFMARKET.NSERIALNO)) as CSERIALNO, ");
                        lcQuery.AppendLine("TBLCDSLOFFMARKET.CCLIENTBOID,TBLCDSLCLMAST.cclientname as CCLIENTNAME, ");
                        lcQuery.AppendLine("TBLCDSLOFFMARKET.DEXECUTIONDATE,TBLCDSLOFFMARKET.CISINCODE, ");
                        lcQuery.AppendLine("TBLCDSLISIN.cisinshortname As CCOMPANYNAME,NQUANTITY, ");
                        lcQuery.AppendLine("   tblclosingrate.nclosingrate * TBLCDSLOFFMARKET.nquantity as nvalue, ");
                        lcQuery.AppendLine("TBLCDSLOFFMARKET.CMAKER, ");
                        lcQuery.AppendLine("TBLCDSLOFFMARKET.CCHECKER, ");
                        lcQuery.AppendLine("TBLCDSLOFFMARKET.CRECHECKER, ");
                        lcQuery.AppendLine("TBLCDSLOFFMARKET.CSTATUSFLAG As CSTATUS, tblcdslinsttrf.cdescription as ctranreason, TBLCDSLOFFMKTREM.cremarks as cremarks,");
                        lcQuery.AppendLine("'OFF' AS CFILETYPE ");
                        lcQuery.AppendLine("From TBLCDSLOFFMARKET, TBLCDSLISIN, TBLCDSLCLMAST,tblcdslinsttrf, TBLCDSLOFFMKTREM,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" Where TBLCDSLOFFMARKET.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcQuery.AppendLine(" And TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcQuery.AppendLine(" And TBLCDSLOFFMARKET.cisincode = TBLCDSLISIN.cisincode ");
                        lcQuery.AppendLine(" And TBLCDSLOFFMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQuery.AppendLine(" And TBLCDSLOFFMARKET.ntransfercode = tblcdslinsttrf.ntransfercode(+)  ");
                        lcQuery.AppendLine(" And TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLOFFMKTREM.nfirmnumber(+)    ");
                        lcQuery.AppendLine(" And TBLCDSLOFFMARKET.cclientboid = TBLCDSLOFFMKTREM.cclientboid(+)    ");
                        lcQuery.AppendLine(" And TBLCDSLOFFMARKET.NSERIALNO = TBLCDSLOFFMKTREM.NSERIALNO(+)        ");
                        lcQuery.AppendLine(" And TBLCDSLOFFMARKET.cslipno = TBLCDSLOFFMKTREM.cslipno(+)            ");
                        lcQuery.AppendLine(" and  TBLCDSLOFFMARKET.cisincode = tblclosingrate.cisincode  ");
                        lcQuery.AppendLine(" and TBLCDSLOFFMARKET.DEXECUTIONDATE = tblclosingrate.dexecutiondate  ");
                        // Strict per-row test: closing rate times quantity must exceed vHighValue,
                        // formatted with InvariantCulture for the same decimal-separator reason as
                        // above. A row worth exactly the threshold is left out.
                        lcQuery.AppendLine(String.Format(CultureInfo.InvariantCulture, "  and tblclosingrate.nclosingrate * nquantity >{0}", vHighValue));
                        lcQuery.AppendLine(" And nfiletype = 5 ");
                        lcQuery.AppendLine(String.Format(" and TBLCDSLOFFMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And TBLCDSLOFFMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                        if (!String.IsNullOrWhiteSpace(lcQryBranch))
                        {
                            lcQuery.AppendLine(String.Format("{0}", lcQryBranch));
                        }
                        if (!string.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcQuery.AppendLine(String.Format(" and TBLCDSLOFFMARKET.cisincode = '{0}' ", vIsincode));
                        }
                        lcQuery.AppendLine(" Union all ");
                        // History half tagged OFF-CDSL, with fee-code conditions identical to the
                        // non-transaction branch.
                        lcQuery.AppendLine(" Select TBLCDSLTRNHISTORYNEW.Cslipno,to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as CSERIALNO, ");
                        lcQuery.AppendLine("  TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname as CCLIENTNAME,TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE, ");
                        lcQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.CISINCODE as CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME, ");
                        lcQuery.AppendLine(" TBLCDSLTRNHISTORYNEW.NQUANTITY, ");
                        lcQuery.AppendLine(" tblclosingrate.nclosingrate * TBLCDSLTRNHISTORYNEW.nquantity as nvalue, ");
                        lcQuery.AppendLine("' ' as CMAKER, ");
                        lcQuery.AppendLine("' ' as CCHECKER, ");
                        lcQuery.AppendLine("' ' as CRECHECKER, ");
                        lcQuery.AppendLine("' ' As CSTATUS, ");
                        lcQuery.AppendLine("  ' ' as ctranreason, ");
                        lcQuery.AppendLine("  ' ' as cremarks,  ");
                        lcQuery.AppendLine("'OFF-CDSL' as CFileType ");
                        lcQuery.AppendLine("From TBLCDSLTRNHISTORYNEW, TBLCDSLISIN, TBLCDSLCLMAST,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcQuery.AppendLine("And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcQuery.AppendLine("And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcQuery.AppendLine("And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQuery.AppendLine(" and  TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode  ");
                        lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate ");
                        lcQuery.AppendLine(String.Format(CultureInfo.InvariantCulture, " and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue));
                        lcQuery.AppendLine("and ((TBLCDSLTRNHISTORYNEW.nfeescode = 11 or TBLCDSLTRNHISTORYNEW.nfeescode = 13) or ");
                        lcQuery.AppendLine(" (nfeescode = 0 and ntransactiontype in (17, 18) and cdrcr = 'D'  and substr(TBLCDSLTRNHISTORYNEW.ccounterdp,1,2)!='IN'))  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10  ");
                        // Here the not-exists test comes before the date conditions, unlike in the
                        // non-transaction branch. All conditions are ANDed, so the order does not
                        // change which rows qualify.
                        lcQuery.AppendLine("And not exists ");
                        lcQuery.AppendLine("(select 'X' ");
                        lcQuery.AppendLine("    from tblcdsltempINSTREFOFFMKT k where to_number(k.cinstructionreferenceno) = TBLCDSLTRNHISTORYNEW.ncdsltransactionno)");
                        lcQuery.AppendLine(String.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        // The client and ISIN filters go last, after the date conditions.
                        if (!String.IsNullOrWhiteSpace(lcQryBranch))
                        {
                            lcQuery.AppendLine(String.Format("{0}", lcQryBranch));
                        }
                        if (!String.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcQuery.AppendLine(String.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }
                    }
                    // On-market rows in transaction mode. As in the other branch, the separator is
                    // written only when vFiletype is 0.
                    if (vFiletype == 3 || vFiletype == 0)
                    {
                        if (vFiletype == 0)
                        {
                            lcQuery.AppendLine(" union all ");
                        }
                        lcQuery.AppendLine("Select TBLCDSLONMARKET.Cslipno,decode(sign(NSERIALNO), -1, 'Closer', to_char(NSERIALNO)) as CSERIALNO, ");
                        lcQuery.AppendLine("TBLCDSLONMARKET.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME,TBLCDSLONMARKET.DEXECUTIONDATE,TBLCDSLONMARKET.CISINCODE, ");
                        lcQuery.AppendLine("TBLCDSLISIN.cisinshortname As CCOMPANYNAME, NQUANTITY, ");
                        lcQuery.AppendLine(" tblclosingrate.nclosingrate * TBLCDSLONMARKET.nquantity as nvalue, ");
                        lcQuery.AppendLine("TBLCDSLONMARKET.CMAKER, ");
                        lcQuery.AppendLine("TBLCDSLONMARKET.CCHECKER, ");
                        lcQuery.AppendLine("TBLCDSLONMARKET.CRECHECKER, ");
                        lcQuery.AppendLine("TBLCDSLONMARKET.CSTATUSFLAG As CSTATUS, ");
                        lcQuery.AppendLine(" ' ' as ctranreason, ");
                        lcQuery.AppendLine(" ' ' as cremarks, ");
                        lcQuery.AppendLine("'ON' AS CFILETYPE ");
                        lcQuery.AppendLine("From TBLCDSLONMARKET, TBLCDSLISIN, TBLCDSLCLMAST,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" Where TBLCDSLONMARKET.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcQuery.AppendLine(" And TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode ");
                        lcQuery.AppendLine(" And TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQuery.AppendLine(" And TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcQuery.AppendLine(" and TBLCDSLONMARKET.cisincode = tblclosingrate.cisincode ");
                        lcQuery.AppendLine(" and TBLCDSLONMARKET.DEXECUTIONDATE = tblclosingrate.dexecutiondate  ");
                        // Each on-market row must exceed the threshold by itself.
                        lcQuery.AppendLine(String.Format(CultureInfo.InvariantCulture, " and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue));
                        lcQuery.AppendLine(" And NFILETYPE = 3 ");
                        lcQuery.AppendLine(String.Format(" And TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        if (!String.IsNullOrWhiteSpace(lcQryBranch))
                        {
                            lcQuery.AppendLine(String.Format("{0}", lcQryBranch));
                        }
                        if (!String.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcQuery.AppendLine(String.Format(" and TBLCDSLONMARKET.cisincode = '{0}' ", vIsincode));
                        }
                        lcQuery.AppendLine(" Union all ");
                        // History half tagged ON-CDSL, again limited to fee code 9.
                        lcQuery.AppendLine("Select TBLCDSLTRNHISTORYNEW.Cslipno,to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as CSERIALNO, ");
                        lcQuery.AppendLine("TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME, TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE, ");
                        lcQuery.AppendLine("TBLCDSLTRNHISTORYNEW.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME, NQUANTITY, ");
                        lcQuery.AppendLine(" tblclosingrate.nclosingrate * TBLCDSLTRNHISTORYNEW.nquantity as nvalue, ");
                        lcQuery.AppendLine("' ' as CMAKER, ");
                        lcQuery.AppendLine("' ' as CCHECKER, ");
                        lcQuery.AppendLine("' ' as CRECHECKER, ");
                        lcQuery.AppendLine("' ' As CSTATUS, ");
                        lcQuery.AppendLine("' ' as ctranreason, ");
                        lcQuery.AppendLine(" ' ' as cremarks, ");
                        lcQuery.AppendLine("'ON-CDSL' AS CFILETYPE ");
                        lcQuery.AppendLine("From TBLCDSLTRNHISTORYNEW, TBLCDSLISIN, TBLCDSLCLMAST,tblclosingrate ");
                        lcQuery.AppendLine(String.Format("Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcQuery.AppendLine("and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode ");
                        lcQuery.AppendLine("and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate  ");
                        lcQuery.AppendLine(String.Format(CultureInfo.InvariantCulture, " and tblclosingrate.nclosingrate * nquantity >  {0} ", vHighValue));
                        // Fee code 9 and the -10 exclusion sit in one parenthesised group. With
                        // only AND inside it, the grouping does not change the result.
                        lcQuery.AppendLine(" and (TBLCDSLTRNHISTORYNEW.nFeescode = 9  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ) ");
                        lcQuery.AppendLine(" And not exists ");
                        lcQuery.AppendLine("(select 'X' from tblcdsltempINSTREFONMKT k  where to_number(k.cinstructionreferenceno) = TBLCDSLTRNHISTORYNEW.ncdsltransactionno) ");
                        lcQuery.AppendLine(String.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                        if (!String.IsNullOrWhiteSpace(lcQryBranch))
                        {
                            lcQuery.AppendLine(String.Format("{0}", lcQryBranch));
                        }
                        if (!String.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcQuery.AppendLine(String.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }
                    }
                    // EPA rows in transaction mode, read from TBLCDSLONMARKET with nfiletype 10.
                    if (vFiletype == 10 || vFiletype == 0)
                    {
                        if (vFiletype == 0)
                        {
                            lcQuery.AppendLine(" union all ");
                        }
                        lcQuery.AppendLine("Select TBLCDSLONMARKET.Cslipno,decode(sign(NSERIALNO), -1, 'Closer', to_char(NSERIALNO)) as CSERIALNO,TBLCDSLONMARKET.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME, ");
                        lcQuery.AppendLine("TBLCDSLONMARKET.DEXECUTIONDATE,TBLCDSLONMARKET.CISINCODE,TBLCDSLISIN.cisinshortname As CCOMPANYNAME,NQUANTITY, ");
                        lcQuery.AppendLine(" tblclosingrate.nclosingrate * TBLCDSLONMARKET.nquantity as nvalue, ");
                        lcQuery.AppendLine("TBLCDSLONMARKET.CMAKER, ");
                        lcQuery.AppendLine("TBLCDSLONMARKET.CCHECKER, ");
                        lcQuery.AppendLine("TBLCDSLONMARKET.CRECHECKER, ");
                        lcQuery.AppendLine("TBLCDSLONMARKET.CSTATUSFLAG As CSTATUS, ");
                        lcQuery.AppendLine(" ' ' as ctranreason, ");
                        lcQuery.AppendLine(" ' ' as cremarks, ");
                        lcQuery.AppendLine("'EPA' AS CFILETYPE ");
                        lcQuery.AppendLine("From TBLCDSLONMARKET, TBLCDSLCLMAST, TBLCDSLISIN,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" Where TBLCDSLONMARKET.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcQuery.AppendLine(" And TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode ");
                        lcQuery.AppendLine(" And TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQuery.AppendLine(" And TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcQuery.AppendLine("   and TBLCDSLONMARKET.cisincode = tblclosingrate.cisincode  ");
                        lcQuery.AppendLine("  and TBLCDSLONMARKET.DEXECUTIONDATE = tblclosingrate.dexecutiondate  ");
                        // Each EPA row is judged on its own value, with no serial totals.
                        lcQuery.AppendLine(String.Format(CultureInfo.InvariantCulture, " and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue));
                        lcQuery.AppendLine("And NFILETYPE = 10 ");
                        lcQuery.AppendLine(String.Format(" AND TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        if (!String.IsNullOrWhiteSpace(lcQryBranch))
                        {
                            lcQuery.AppendLine(String.Format("{0}", lcQryBranch));
                        }
                        if (!String.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcQuery.AppendLine(String.Format(" and TBLCDSLONMARKET.cisincode = '{0}' ", vIsincode));
                        }
                        lcQuery.AppendLine("Union all ");
                        // History half tagged EPA-CDSL.
                        lcQuery.AppendLine("Select TBLCDSLTRNHISTORYNEW.Cslipno,to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as CSERIALNO, ");
                        lcQuery.AppendLine("TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME,TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE,TBLCDSLTRNHISTORYNEW.CISINCODE, ");
                        lcQuery.AppendLine("TBLCDSLISIN.cisinshortname As CCOMPANYNAME,NQUANTITY, ");
                        lcQuery.AppendLine(" tblclosingrate.nclosingrate * TBLCDSLTRNHISTORYNEW.nquantity as nvalue, ");
                        lcQuery.AppendLine("' ' as CMAKER, ");
                        lcQuery.AppendLine("' ' as CCHECKER, ");
                        lcQuery.AppendLine("' ' as CRECHECKER, ");
                        lcQuery.AppendLine("' ' As CSTATUS, ");
                        lcQuery.AppendLine("' ' as ctranreason, ");
                        lcQuery.AppendLine("' ' as cremarks, ");
                        lcQuery.AppendLine("'EPA-CDSL' AS CFILETYPE ");
                        lcQuery.AppendLine("From TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLISIN,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcQuery.AppendLine("And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcQuery.AppendLine("And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQuery.AppendLine("And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode ");
                        lcQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate ");
                        lcQuery.AppendLine(String.Format(CultureInfo.InvariantCulture, "  and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue));
                        // Fee code 23 only, excluding type -10, with tblcdsltempINSTREFEPAY as the
                        // exclusion list.
                        lcQuery.AppendLine("And nfeescode = 23  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                        lcQuery.AppendLine("And not exists ");
                        lcQuery.AppendLine("(select 'X' from tblcdsltempINSTREFEPAY k where to_number(k.cinstructionreferenceno) = TBLCDSLTRNHISTORYNEW.ncdsltransactionno)");
                        lcQuery.AppendLine(String.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                        if (!String.IsNullOrWhiteSpace(lcQryBranch))
                        {
                            lcQuery.AppendLine(String.Format("{0}", lcQryBranch));
                        }
                        if (!String.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcQuery.AppendLine(String.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }
                    }
                    // Inter-depository rows in transaction mode, the last block.
                    if (vFiletype == 4 || vFiletype == 0)
                    {
                        if (vFiletype == 0)
                        {
                            lcQuery.AppendLine(" union all ");
                        }
                        lcQuery.AppendLine("Select TBLCDSLINTERDEPOSITORY.Cslipno,decode(sign(TBLCDSLINTERDEPOSITORY.NSERIALNO), -1, 'Closer', to_char(TBLCDSLINTERDEPOSITORY.NSERIALNO)) as CSERIALNO, ");
                        lcQuery.AppendLine("TBLCDSLINTERDEPOSITORY.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME,TBLCDSLINTERDEPOSITORY.DEXECUTIONDATE,TBLCDSLINTERDEPOSITORY.CISINCODE, ");
                        lcQuery.AppendLine("TBLCDSLISIN.cisinshortname As CCOMPANYNAME,NQUANTITY, ");
                        lcQuery.AppendLine("  tblclosingrate.nclosingrate * TBLCDSLINTERDEPOSITORY.nquantity as nvalue,  ");
                        lcQuery.AppendLine("TBLCDSLINTERDEPOSITORY.CMAKER, ");
                        lcQuery.AppendLine("TBLCDSLINTERDEPOSITORY.CCHECKER, ");
                        lcQuery.AppendLine("TBLCDSLINTERDEPOSITORY.CRECHECKER, ");
                        lcQuery.AppendLine("TBLCDSLINTERDEPOSITORY.CSTATUSFLAG As CSTATUS, ");
                        lcQuery.AppendLine(" tblcdslinsttrf.cdescription as ctranreason, ");
                        lcQuery.AppendLine(" TBLCDSLINTDPREM.cremarks as cremarks, ");
                        lcQuery.AppendLine("'ID' AS CFILETYPE ");
                        lcQuery.AppendLine(" From TBLCDSLINTERDEPOSITORY, TBLCDSLCLMAST, TBLCDSLISIN,tblcdslinsttrf,TBLCDSLINTDPREM,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" Where TBLCDSLINTERDEPOSITORY.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcQuery.AppendLine(" And TBLCDSLINTERDEPOSITORY.cisincode = TBLCDSLISIN.cisincode ");
                        lcQuery.AppendLine(" And TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcQuery.AppendLine(" And TBLCDSLINTERDEPOSITORY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQuery.AppendLine(" and TBLCDSLINTERDEPOSITORY.cisincode = tblclosingrate.cisincode   ");
                        lcQuery.AppendLine(" and TBLCDSLINTERDEPOSITORY.DEXECUTIONDATE = tblclosingrate.dexecutiondate  ");
                        // Each inter-depository row must exceed the threshold alone.
                        lcQuery.AppendLine(String.Format(CultureInfo.InvariantCulture, " and tblclosingrate.nclosingrate * nquantity  >  {0} ", vHighValue));
                        // Transfer reason and TBLCDSLINTDPREM remarks remain optional through (+),
                        // so rows with neither are still listed with null values.
                        lcQuery.AppendLine(" And TBLCDSLINTERDEPOSITORY.ntransfercode = tblcdslinsttrf.ntransfercode(+) ");
                        lcQuery.AppendLine(" And TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLINTDPREM.nfirmnumber(+)    ");
                        lcQuery.AppendLine(" And TBLCDSLINTERDEPOSITORY.cclientboid = TBLCDSLINTDPREM.cclientboid(+)    ");
                        lcQuery.AppendLine(" And TBLCDSLINTERDEPOSITORY.NSERIALNO = TBLCDSLINTDPREM.NSERIALNO(+)        ");
                        lcQuery.AppendLine(" And TBLCDSLINTERDEPOSITORY.cslipno = TBLCDSLINTDPREM.cslipno(+)            ");
                        lcQuery.AppendLine(" And NFILETYPE = 4 ");
                        lcQuery.AppendLine(String.Format(" and TBLCDSLINTERDEPOSITORY.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And TBLCDSLINTERDEPOSITORY.dexecutiondate <=  TO_DATE('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                        if (!String.IsNullOrWhiteSpace(lcQryBranch))
                        {
                            lcQuery.AppendLine(String.Format("{0}", lcQryBranch));
                        }
                        if (!String.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcQuery.AppendLine(String.Format(" and TBLCDSLINTERDEPOSITORY.cisincode = '{0}' ", vIsincode));
                        }
                        lcQuery.AppendLine(" Union all ");
                        // History half tagged ID-CDSL.
                        lcQuery.AppendLine(" Select TBLCDSLTRNHISTORYNEW.Cslipno,to_char(nvl(TBLCDSLTRNHISTORYNEW.NSERIALNO, 0)) as CSERIALNO, TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname As CCLIENTNAME, ");
                        lcQuery.AppendLine("TBLCDSLTRNHISTORYNEW.dtransactiondate as DEXECUTIONDATE, TBLCDSLTRNHISTORYNEW.CISINCODE,  TBLCDSLISIN.cisinshortname As CCOMPANYNAME, ");
                        lcQuery.AppendLine(" NQUANTITY, ");
                        lcQuery.AppendLine(" tblclosingrate.nclosingrate * TBLCDSLTRNHISTORYNEW.nquantity as nvalue, ");
                        lcQuery.AppendLine("' ' as CMAKER, ");
                        lcQuery.AppendLine("' ' as CCHECKER, ");
                        lcQuery.AppendLine("' ' as CRECHECKER, ");
                        lcQuery.AppendLine("' ' as CSTATUS, ");
                        lcQuery.AppendLine("' ' as ctranreason, ");
                        lcQuery.AppendLine("' ' as cremarks,  ");
                        lcQuery.AppendLine("'ID-CDSL' AS CFILETYPE ");
                        lcQuery.AppendLine(" From TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLISIN ,tblclosingrate ");
                        lcQuery.AppendLine(String.Format(" Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vFirmnumber));
                        lcQuery.AppendLine("  And TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        lcQuery.AppendLine(" And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode ");
                        lcQuery.AppendLine("  and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dexecutiondate ");
                        lcQuery.AppendLine(String.Format(CultureInfo.InvariantCulture, " and tblclosingrate.nclosingrate * nquantity > {0} ", vHighValue));
                        // The same fee-code 17 and 'IN' counter-DP clause as in the
                        // non-transaction branch, which keeps the split from the off-market half.
                        lcQuery.AppendLine(" and ((TBLCDSLTRNHISTORYNEW.nfeescode = 17) or (nfeescode = 0 and ntransactiontype in (17, 18) and cdrcr = 'D' and substr(TBLCDSLTRNHISTORYNEW.ccounterdp,1,2)='IN'))  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10  ");
                        lcQuery.AppendLine(" And not exists ");
                        lcQuery.AppendLine("(select 'X'   from tblcdsltempINSTREFINTERDP k  where to_number(k.cinstructionreferenceno) = TBLCDSLTRNHISTORYNEW.ncdsltransactionno) ");
                        lcQuery.AppendLine(String.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >=  TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        lcQuery.AppendLine(String.Format(" And TBLCDSLTRNHISTORYNEW.dtransactiondate <=  TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                        if (!String.IsNullOrWhiteSpace(lcQryBranch))
                        {
                            lcQuery.AppendLine(String.Format("{0}", lcQryBranch));
                        }
                        if (!String.IsNullOrWhiteSpace(vIsincode))
                        {
                            lcQuery.AppendLine(String.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", vIsincode));
                        }
                    }
                    // As in the other branch, this test always passes, so the combined union is
                    // sorted by date, client and ISIN.
                    if (lcQuery != null)
                    {
                        lcQuery.AppendLine(" Order By DEXECUTIONDATE, CCLIENTBOID, CISINCODE ");
                    }

                }
                // The message is set to 'OK' before the query runs. If execution throws, the catch
                // block overwrites it, so callers see 'OK' only when ExecuteDataTable returned.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    // With lbReturnError set, the full SQL text follows 'Query : ' on a new line,
                    // so the exact statement that ran can be read back from the ref parameter.
                    lcErrorMessage = "OK" + Environment.NewLine + "Query : " + lcQuery.ToString() + "";
                }
                // The whole statement is sent as one text to ExecuteDataTable, and its table is
                // returned as is.
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                // On any exception the message records the stack trace, not ex.Message, after
                // 'Error : '.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString() + "";
                if (lbReturnError)
                {
                    // The query text is appended here too when requested. lcQuery holds whatever
                    // had been appended before the failure, which may be a partial statement if
                    // the exception arose while building.
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString() + "";
                }
                // throw; rethrows the same exception with its original stack trace, so the caller
                // gets both the exception and the filled ref message.
                throw;
            }
        }

    }
}
