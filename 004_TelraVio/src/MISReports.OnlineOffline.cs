/*
 * Builds and runs a depository transaction report for one firm and a date range, covering one
 * category picked by vFiletype (1 to 5) on the sell side, the buy side or both. For the chosen
 * category, a head query reads that category's slip table. Union parts then read the transaction
 * history table and keep only history entries whose transaction number has no matching instruction
 * reference in the slip table. Each unchosen category gets a placeholder select with the same
 * column list, filtered on nfirmnumber = -1. Branch, family-range and group filters are appended
 * as SQL text to the real parts. Six query and table-name pairs, five categories plus a firm
 * lookup, go to ExecuteQueryUsingThread, and loDataSet is returned.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using System.Collections.Generic;
using System.Text;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        /// <summary>
        /// Returns the report data for firm vFirmnumber between vFromdate and vTodate. vFiletype
        /// picks the category: 1 On Market, 2 Off Market, 3 Interdepository, 4 Early Pay-In, 5
        /// NSCCL. Any other value leaves all five as placeholders. vOption is compared
        /// case-sensitively to "S", "P" and "B"; any other value builds no real sell or buy parts.
        /// Blank filter arguments are ignored. lcErrorMessage is written on both success and
        /// failure, and lbReturnError controls whether SQL text is added to it. Exceptions are
        /// rethrown after the message is set.
        /// </summary>
        public DataSet GetDataForOnLineOffLine(

            long vFirmnumber,
            DateTime vFromdate,
            DateTime vTodate,
            int vFiletype,
            string vOption,
            string vBRANCHCODE,
            string vFROMFAMILYCODE,
            string vTOFAMILYCODE,
            string vGROUPCODE,

            ref string lcErrorMessage,
            bool lbReturnError = false)

            {
            // Each category has two builders. The head builder holds the query against the
            // category's own slip table, or a placeholder. The Direct builder holds the union
            // parts read from TBLCDSLTRNHISTORYNEW. The two are concatenated only for the category
            // matching vFiletype, so the Direct text must begin with " union all " whenever the
            // head is non-empty. Every select in one category must keep the same column count and
            // order, because they are combined with union.
            StringBuilder loOnMarketSql = new StringBuilder();
            StringBuilder loOnMarketDirectSql = new StringBuilder();

            // Off-market builders follow the same head/Direct split. The head reads
            // TBLCDSLOFFMARKET rows with nfiletype 5. The Direct part reads history rows by the
            // fee codes listed further down.
            StringBuilder loOffMarketSql = new StringBuilder();
            StringBuilder loOffMarketDirectSql = new StringBuilder();

            // Interdepository builders. The head reads TBLCDSLINTERDEPOSITORY rows with nfiletype
            // 4 and joins four separate error lookups. The Direct part reads history rows with fee
            // code 17 for sell and 16 for buy.
            StringBuilder loInterdepoSql = new StringBuilder();
            StringBuilder loInterdepoDirectSql = new StringBuilder();

            // Early pay-in builders. The head reads TBLCDSLONMARKET rows with nfiletype 10, the
            // same table the On Market head reads with nfiletype 3. The Direct part matches
            // history rows on transaction code 2277.
            StringBuilder loEarlyPaySql = new StringBuilder();
            StringBuilder loEarlyPayDirectSql = new StringBuilder();

            // NSCCL builders. Here the head is a select that filters on nfirmnumber = -1 even when
            // NSCCL is chosen, so the real content of this category comes from the Direct union
            // parts with fee codes 19 and 18.
            StringBuilder loNscclSql = new StringBuilder();
            StringBuilder loNscclDirectSql = new StringBuilder();

            // Holds the firm lookup query. It is sent as the MainTable entry whatever the
            // filetype, and its text is added to the error message when a failure occurs with
            // lbReturnError set.
            StringBuilder loFirmSql = new StringBuilder();

            // Collects the optional client filters as a string of " and ..." clauses on
            // TBLCDSLCLMAST. Because it starts with " and", it can only be appended right after a
            // WHERE clause that already has at least one condition, which is how every real part
            // below uses it.
            string lcCriteria = string.Empty;

            try
                {
                // Reset inside the try so the filter string is rebuilt from the arguments on every
                // call before any part appends it.
                lcCriteria = string.Empty;

                // A blank, whitespace-only or null branch code adds no condition. Single quotes
                // are doubled so the value stays inside the SQL literal: a code A'B becomes
                // 'A''B', which Oracle reads back as A'B.
                if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
                    {
                    lcCriteria += string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}'  ", vBRANCHCODE.Replace("'", "''"));
                    }

                // The family filter is applied only when both bounds are given; one bound alone
                // adds nothing. The range is inclusive at both ends and compares text, so from F1
                // to F2 also admits F10, because F10 sorts between them character by character.
                if (!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) && !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
                    {
                    lcCriteria += string.Format(" and (TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}' ) ", vFROMFAMILYCODE.Replace("'", "''"), vTOFAMILYCODE.Replace("'", "''"));
                    }

                // Group code filter, with the same quote doubling as the branch filter. All three
                // conditions are joined with and, so a client must satisfy every filter that was
                // supplied.
                if (!string.IsNullOrWhiteSpace(vGROUPCODE))
                    {
                    lcCriteria += string.Format(" and (TBLCDSLCLMAST.cgroupcode = '{0}'  ) ", vGROUPCODE.Replace("'", "''"));
                    }

                // Set before any query is built so the ref argument already holds a success value.
                // The catch block overwrites it if building or running the queries throws.
                lcErrorMessage = "OK";
                // vFirmnumber is a long, so it is formatted straight into the SQL without quotes.
                // This returns the firm's row from TBLCDSLCOMPANY, and becomes the MainTable
                // entry.
                loFirmSql.AppendLine(string.Format("select nfirmnumber  from TBLCDSLCOMPANY where nfirmnumber= {0} ",vFirmnumber));


                #region "Normal - On market"
                // Only filetype 1 builds real On Market parts. Any other value falls to the else
                // below, which writes the placeholder select into the head builder.
                if (vFiletype == 1)
                    {
                    // "S" builds the sell head plus the sell Direct part, and "B" builds those and
                    // then the buy part. With "P" this block is skipped, so the head builder stays
                    // empty and the buy part becomes the first select.
                    if (vOption == "S" || vOption == "B")
                        {

                        #region "OnmarketSell"
                        // Sell head. It reads instruction rows from TBLCDSLONMARKET and adds
                        // client details from TBLCDSLCLMAST and the ISIN short name. Its aliases
                        // decide the result column names whenever this select comes first in the
                        // union.
                        loOnMarketSql.AppendLine("select TBLCDSLONMARKET.NFIRMNUMBER as nfirmnumber,TBLCDSLONMARKET.Cslipno, ");
                        // A negative serial number is shown as the text Closure; any other value
                        // is shown as its digits. For example, -7 gives Closure and 42 gives '42'.
                        // CSERIALNO is therefore always text in this column.
                        loOnMarketSql.AppendLine("decode(sign(TBLCDSLONMARKET.NSERIALNO),-1,'Closure',to_char(TBLCDSLONMARKET.NSERIALNO)) as CSERIALNO, ");
                        loOnMarketSql.AppendLine("TBLCDSLONMARKET.cclientboid as cclientboid, ");
                        loOnMarketSql.AppendLine("TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode, ");
                        loOnMarketSql.AppendLine("TBLCDSLONMARKET.CISINCODE as CISINCODE, ");
                        loOnMarketSql.AppendLine("TBLCDSLISIN.cisinshortname, ");
                        loOnMarketSql.AppendLine("TBLCDSLONMARKET.nquantity as nquantity, ");
                        // The settlement type and instruction reference number fill the same
                        // columns that the Direct parts fill from CSETTLENO and the CDSL
                        // transaction number, so both sources line up under one heading.
                        loOnMarketSql.AppendLine("TBLCDSLONMARKET.CSETTLEMENTTYPE as CSETTLENO, ");
                        loOnMarketSql.AppendLine("TBLCDSLONMARKET.CINSTRUCTIONREFERENCENO as CCDSLTRANSACTIONNO, ");
                        // Columns with no counterpart in this source are filled with a single
                        // space rather than null. This keeps the column list identical to the
                        // other selects in the union.
                        loOnMarketSql.AppendLine("' ' as csflag, ");
                        loOnMarketSql.AppendLine("TBLCDSLONMARKET.CCMID as ccmid,  ");
                        loOnMarketSql.AppendLine("' ' as CCOUNTERDPID, ");
                        loOnMarketSql.AppendLine("' ' as counterbenid, ");
                        loOnMarketSql.AppendLine("' ' as CCOUNTERBOID, ");
                        loOnMarketSql.AppendLine("TBLCDSLONMARKET.CEARLYPAYINBOID as CEARLYPAYINBOID, ");
                        loOnMarketSql.AppendLine("TBLCDSLONMARKET.ddateofissue as ddateofissue,       ");
                        loOnMarketSql.AppendLine("TBLCDSLONMARKET.dexecutiondate as DTRANSACTIONDATE, ");
                        loOnMarketSql.AppendLine("TBLCDSLONMARKET.nentrymethod as nentrymethod,       ");
                        // Maps the entry method code to a label: 0 gives Manual, 1 Import and 2
                        // ASP. Any other code gives null, because decode has no default here.
                        // Direct parts use method 3 and the label Direct instead.
                        loOnMarketSql.AppendLine("decode(TBLCDSLONMARKET.nEntrymethod, 0, 'Manual', 1, 'Import', 2, 'ASP') as cRflag, ");
                        // The slip number from the tblslip subquery. It is null when the row's
                        // serial number has no entry in TBLCDSLSLIPRECO, because of the outer join
                        // further down.
                        loOnMarketSql.AppendLine("tblslip.mslip as cmslip,              ");
                        loOnMarketSql.AppendLine("TBLCDSLONMARKET.NBATCHNO as NBATCHNO,     ");
                        loOnMarketSql.AppendLine("TBLCDSLONMARKET.CMAKER as CMAKER,         ");
                        loOnMarketSql.AppendLine("TBLCDSLONMARKET.CCHECKER as CCHECKER,     ");
                        loOnMarketSql.AppendLine("TBLCDSLONMARKET.CRECHECKER as CRECHECKER, ");
                        // The fee code is a constant 9 for every head row, while the Direct parts
                        // take NFEESCODE from each history row.
                        loOnMarketSql.AppendLine("9 as nfeescode,                       ");
                        // The rate is whatever dpcdsl.fn_marketclrate returns for this firm, the
                        // date of issue, the ISIN and the row's exchange id, with null replaced by
                        // 0.
                        loOnMarketSql.AppendLine(string.Format(" nvl(dpcdsl.fn_marketclrate({0},TBLCDSLONMARKET.ddateofissue,TBLCDSLONMARKET.cisincode, ",vFirmnumber));
                        loOnMarketSql.AppendLine("    TBLCDSLONMARKET.nexchangeid),0) As NCDSLRATEAPPLICABLE, ");
                        // The value is quantity times rate, each null replaced by 0. For example,
                        // 100 units at a rate of 25.5 give 2550, and a missing rate gives 0 rather
                        // than null.
                        loOnMarketSql.AppendLine("nvl(TBLCDSLONMARKET.nquantity, 0) * ");
                        loOnMarketSql.AppendLine(string.Format(" nvl(dpcdsl.fn_marketclrate({0},TBLCDSLONMARKET.ddateofissue,TBLCDSLONMARKET.cisincode, ",vFirmnumber));
                        loOnMarketSql.AppendLine("                           TBLCDSLONMARKET.nexchangeid),0) as nclvalue, ");
                        // The probable status code is returned as is, and its description comes
                        // from TBLCDSLERRORCDAS through an outer join. An unknown code still
                        // returns the row, with a null description.
                        loOnMarketSql.AppendLine("CCDSLPROBABLESTATUS as cstatussucess,           ");
                        loOnMarketSql.AppendLine("TBLCDSLERRORCDAS.cerrordescription as cerrordesc1,      ");
                        loOnMarketSql.AppendLine("' ' as cerrordesc2,                             ");
                        loOnMarketSql.AppendLine("' ' as cerrordesc3,                             ");
                        loOnMarketSql.AppendLine("' ' as cerrordesc4,                             ");
                        // cflag is '1' for sell-side parts and '2' for buy-side parts. csubflag
                        // starts with the category digit 1 to 5, so sorting on this text orders
                        // the categories in that sequence.
                        loOnMarketSql.AppendLine("'1' as cflag,                                   ");
                        loOnMarketSql.AppendLine("'1On Market' as csubflag,                       ");
                        loOnMarketSql.AppendLine("TBLCDSLONMARKET.NTRANSACTION as NTRANSACTION,       ");
                        loOnMarketSql.AppendLine("TBLCDSLONMARKET.NSUBTRANSACTION as NSUBTRANSACTION, ");
                        // Only the error description from the first slot is filled for this
                        // category. NQUANTITYPASSED comes from the unqualified column, which only
                        // TBLCDSLONMARKET among the joined tables is expected to supply.
                        loOnMarketSql.AppendLine("NQUANTITYPASSED as NQUANTITYPASSED ,' ' as cinsttrnfremark ,' ' as Ceasirefno     ");
                        // TBLCDSLMARKEThistory is given the alias TBLCDSLMARKET, and the joins
                        // below refer to it by that alias.
                        loOnMarketSql.AppendLine("from TBLCDSLMARKEThistory TBLCDSLMARKET,TBLCDSLONMARKET,          ");
                        loOnMarketSql.AppendLine("     TBLCDSLCLMAST,TBLCDSLISIN,TBLCDSLERRORCDAS,                      ");
                        // tblslip lists each distinct serial number, as text, that appears in both
                        // TBLCDSLSLIPRECO and TBLCDSLONMARKET for the same firm. DISTINCT keeps a
                        // serial with several slip rows from multiplying the head rows.
                        loOnMarketSql.AppendLine("     (select DISTINCT to_char(TBLCDSLSLIPRECO.nserialno) as mslip  ");
                        loOnMarketSql.AppendLine("        from TBLCDSLSLIPRECO, TBLCDSLONMARKET                 ");
                        loOnMarketSql.AppendLine("       where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLONMARKET.nfirmnumber          ");
                        loOnMarketSql.AppendLine("         and TBLCDSLSLIPRECO.nserialno = TBLCDSLONMARKET.nserialno) tblslip     ");
                        // The (+) marker is Oracle's outer-join syntax on the optional side.
                        // Instruction rows with no slip record are kept, with a null cmslip,
                        // instead of being dropped.
                        loOnMarketSql.AppendLine("where TBLCDSLONMARKET.nserialno = tblslip.mslip(+)                          ");
                        // Both dates are written as day/month/year text and parsed back by to_date
                        // with the matching mask. Both ends use >= and <=, so the range includes
                        // the From and To days.
                        loOnMarketSql.AppendLine(string.Format(" and TBLCDSLONMARKET.DEXECUTIONDATE >= to_date('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loOnMarketSql.AppendLine(string.Format(" and TBLCDSLONMARKET.DEXECUTIONDATE <= to_date('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        // Restricts the head to the requested firm. The client join that follows
                        // also matches on firm, so a client is looked up within the same firm
                        // only.
                        loOnMarketSql.AppendLine(string.Format(" and TBLCDSLONMARKET.nfirmnumber = {0} ",vFirmnumber));
                        loOnMarketSql.AppendLine("  and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber          ");
                        loOnMarketSql.AppendLine("  and TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid          ");
                        loOnMarketSql.AppendLine("  and TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode(+)             ");
                        // nfiletype 3 marks the On Market rows of TBLCDSLONMARKET. The Early
                        // Pay-In head reads the same table with nfiletype 10.
                        loOnMarketSql.AppendLine("  and TBLCDSLONMARKET.nfiletype = 3                                ");
                        loOnMarketSql.AppendLine("  AND TBLCDSLONMARKET.ccdslprobablestatus = TBLCDSLERRORCDAS.CERRORCODE(+) ");
                        // Outer join to the market history on date of issue and ISIN. The
                        // exchange-id condition also carries (+), so it limits which history rows
                        // match without dropping instruction rows that have none.
                        loOnMarketSql.AppendLine("  and TBLCDSLONMARKET.ddateofissue = TBLCDSLMARKET.DMARKETRATEASON(+)  ");
                        loOnMarketSql.AppendLine("  and TBLCDSLONMARKET.cisincode = TBLCDSLMARKET.cisincode(+)           ");
                        loOnMarketSql.AppendLine("  and TBLCDSLMARKET.nexchangeid(+) = 11                            ");
                        #endregion

                        // The client filters come last, after the final join condition, so each "
                        // and" clause extends the head's WHERE clause.
                        if (!string.IsNullOrWhiteSpace(lcCriteria))
                            {
                            loOnMarketSql.AppendLine(string.Format("{0}", lcCriteria));
                            }

                        #region "Off Market"

                        // union all keeps duplicate rows, so a Direct row identical to a head row
                        // would still appear twice. The placeholders further down use plain union
                        // instead.
                        loOnMarketDirectSql.AppendLine(" union all ");

                        // Sell Direct part. It reads history rows of fee code 9 whose CDSL
                        // transaction number does not appear as an instruction reference in
                        // TBLCDSLONMARKET for the same firm, dates and nfiletype 3.
                        loOnMarketDirectSql.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER as nfirmnumber,TBLCDSLTRNHISTORYNEW.Cslipno, ");
                        // nvl turns a missing serial number into 0 before the sign test, so a null
                        // serial is shown as '0' instead of null.
                        loOnMarketDirectSql.AppendLine("  decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)),-1,'Closure',to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno, ");
                        loOnMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CCLIENTBOID as CCLIENTBOID, ");
                        loOnMarketDirectSql.AppendLine("  TBLCDSLCLMAST.CCLIENTNAME,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,                       ");
                        loOnMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CISINCODE as cisincode,     ");
                        loOnMarketDirectSql.AppendLine("  TBLCDSLISIN.CISINSHORTNAME,                      ");
                        loOnMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.NQUANTITY,                  ");
                        loOnMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO,     ");
                        // The numeric transaction number is turned into text with to_char, so this
                        // column lines up with the head's instruction reference column at the same
                        // position.
                        loOnMarketDirectSql.AppendLine("  to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO) as CCDSLTRANSACTIONNO, ");
                        loOnMarketDirectSql.AppendLine("  ' ' as csflag, ");
                        loOnMarketDirectSql.AppendLine("  ' ' as ccmid,  ");
                        // The counter DP and counter beneficiary id come straight from history. In
                        // the off-market Direct parts the two are concatenated instead.
                        loOnMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CCOUNTERDP as CCOUNTERDPID,    ");
                        loOnMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CCOUNTERBENID as COUNTERBENID, ");
                        loOnMarketDirectSql.AppendLine("  ' ' as CCOUNTERBOID,                            ");
                        loOnMarketDirectSql.AppendLine("  ' ' as CEARLYPAYINBOID,                         ");
                        // History rows have a single transaction date, which fills both the
                        // issue-date and transaction-date columns. The rate below is therefore
                        // looked up by transaction date.
                        loOnMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as ddateofissue, ");
                        loOnMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as DTRANSACTIONDATE, ");
                        // Fixed markers for history rows: entry method 3 labelled Direct, slip
                        // '0', batch 0 and blank maker, checker and rechecker. These let the
                        // report tell history rows apart from slip entries.
                        loOnMarketDirectSql.AppendLine("  3 as nentrymethod,  ");
                        loOnMarketDirectSql.AppendLine("  'Direct' as cRflag, ");
                        loOnMarketDirectSql.AppendLine("  '0' as cmslip,        ");
                        loOnMarketDirectSql.AppendLine("  0 as NBATCHNO,      ");
                        loOnMarketDirectSql.AppendLine("  ' ' as CMAKER,      ");
                        loOnMarketDirectSql.AppendLine("  ' ' as CCHECKER,    ");
                        loOnMarketDirectSql.AppendLine("  ' ' as CRECHECKER,  ");
                        loOnMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.NFEESCODE as NFEESCODE, ");
                        loOnMarketDirectSql.AppendLine(string.Format(" nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE, ", vFirmnumber));
                        loOnMarketDirectSql.AppendLine("      TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLTRNHISTORYNEW.nexchangeid),0) As NCDSLRATEAPPLICABLE, ");
                        loOnMarketDirectSql.AppendLine(string.Format(" nvl(TBLCDSLTRNHISTORYNEW.nquantity, 0) * nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE, ",vFirmnumber));
                        loOnMarketDirectSql.AppendLine("      TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLTRNHISTORYNEW.nexchangeid),0) as nclvalue, ");
                        // The numeric status code is turned into text so it can be outer-joined to
                        // cerrorcode in TBLCDSLERRORCDAS1. A code missing from that table leaves
                        // cerrordesc1 null.
                        loOnMarketDirectSql.AppendLine("  to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) as cstatussucess, ");
                        loOnMarketDirectSql.AppendLine("  TBLCDSLERRORCDAS1.cerrordescription as cerrordesc1, ");
                        loOnMarketDirectSql.AppendLine("  ' ' as cerrordesc2, ");
                        loOnMarketDirectSql.AppendLine("  ' ' as cerrordesc3, ");
                        loOnMarketDirectSql.AppendLine("  ' ' as cerrordesc4, ");
                        loOnMarketDirectSql.AppendLine("  '1' as cflag,       ");
                        loOnMarketDirectSql.AppendLine("  '1On Market' as csubflag, ");
                        loOnMarketDirectSql.AppendLine("  0 as NTRANSACTION,    ");
                        loOnMarketDirectSql.AppendLine("  0 as NSUBTRANSACTION, ");
                        // Transaction and quantity-passed counters are 0 for history rows.
                        // Ceasirefno is read from the history table, while heads fill it with a
                        // space.
                        loOnMarketDirectSql.AppendLine("  0 as NQUANTITYPASSED ,' ' as cinsttrnfremark,Ceasirefno as Ceasirefno ");
                        // Joins history, market history, client master, ISIN master, the error
                        // table aliased TBLCDSLERRORCDAS1, and the inline view tbldirect built
                        // just below.
                        loOnMarketDirectSql.AppendLine(" From TBLCDSLMARKEThistory TBLCDSLMARKET,TBLCDSLTRNHISTORYNEW, ");
                        loOnMarketDirectSql.AppendLine(" TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLERRORCDAS TBLCDSLERRORCDAS1, ");
                        // tbldirect is the set of history transaction numbers minus the
                        // instruction references already on file. For example, history numbers
                        // 101, 102 and 103 with an instruction reference '102' leave 101 and 103.
                        // MINUS also removes duplicates, so each number appears once and the join
                        // does not multiply rows.
                        loOnMarketDirectSql.AppendLine(" ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as CINSTRUCTIONREFERENCENO ");
                        loOnMarketDirectSql.AppendLine("     from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW ");
                        loOnMarketDirectSql.AppendLine(string.Format(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        loOnMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loOnMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <= to_date('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        // The same fee-code and transaction-type filters are repeated in the outer
                        // WHERE. The subquery only supplies the numbers, and the outer query still
                        // has to pick the matching history rows.
                        loOnMarketDirectSql.AppendLine("  and (nfeescode = 9) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                        // The text instruction references are converted with to_number so they can
                        // be compared with the numeric history transaction numbers inside the
                        // MINUS.
                        loOnMarketDirectSql.AppendLine("  minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO ");
                        loOnMarketDirectSql.AppendLine("   from TBLCDSLONMARKET ");
                        loOnMarketDirectSql.AppendLine(string.Format(" where TBLCDSLONMARKET.nfirmnumber = {0} ",vFirmnumber));
                        loOnMarketDirectSql.AppendLine(string.Format(" and TBLCDSLONMARKET.dexecutiondate > = to_date('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loOnMarketDirectSql.AppendLine(string.Format(" and TBLCDSLONMARKET.dexecutiondate <=  to_date('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loOnMarketDirectSql.AppendLine("  and TBLCDSLONMARKET.nfiletype = 3 ");
                        // Null references are excluded from the subtracted set, so only
                        // instructions that carry a reference can remove a history row.
                        loOnMarketDirectSql.AppendLine("  and TBLCDSLONMARKET.CINSTRUCTIONREFERENCENO is not null)))) tbldirect ");
                        // The outer parenthesis groups the core joins and filters. The
                        // market-history outer joins follow after it, and the client filters are
                        // appended after those.
                        loOnMarketDirectSql.AppendLine(" where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER    ");
                        loOnMarketDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID  ");
                        loOnMarketDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE        ");
                        loOnMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >= TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loOnMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <= TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        // Only history rows flagged Y in cincludetransaction are reported. This
                        // filter is applied in the outer query and not inside tbldirect.
                        loOnMarketDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                        loOnMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmnumber));
                        // The join to tbldirect keeps exactly the history rows whose number
                        // survived the MINUS, that is, history entries with no instruction on file
                        // in the slip table.
                        loOnMarketDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.ncdsltransactionno = tbldirect.cINSTRUCTIONREFERENCENO  ");
                        loOnMarketDirectSql.AppendLine(" and to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) =  TBLCDSLERRORCDAS1.cerrorcode(+)  ");
                        loOnMarketDirectSql.AppendLine(" And (nfeescode = 9) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ) ");
                        loOnMarketDirectSql.AppendLine(" AND TBLCDSLTRNHISTORYNEW.dtransactiondate = TBLCDSLMARKET.DMARKETRATEASON(+) ");
                        loOnMarketDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLMARKET.cisincode(+) ");
                        loOnMarketDirectSql.AppendLine(" and TBLCDSLMARKET.nexchangeid(+) = 11 ");
                        #endregion

                        // Client filters for the sell Direct part. They work because this part's
                        // FROM list includes TBLCDSLCLMAST.
                        if (!string.IsNullOrWhiteSpace(lcCriteria))
                            {
                            loOnMarketDirectSql.AppendLine(string.Format("{0}", lcCriteria));
                            }


                        }
                    // Buy side. It is built for "P" alone or as the last part for "B". There is no
                    // buy head from the slip table: buy rows come only from history.
                    if (vOption == "P" || vOption == "B")
                        {
                        #region "OnmarketBuy"
                        // The separator is added only for "B". With "P" the head and sell part are
                        // empty, so this select must come first and must not start with a union.
                        // With "S" this block is skipped.
                        if (vOption == "B")
                            {
                            loOnMarketDirectSql.AppendLine(" union all ");
                            }

                        // Buy Direct part. It has the same column list as the sell part but reads
                        // fee code 6 and sets cflag to '2'. When vOption is "P", its aliases
                        // become the result column names.
                        loOnMarketDirectSql.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER as nfirmnumber,TBLCDSLTRNHISTORYNEW.Cslipno, ");
                        loOnMarketDirectSql.AppendLine(" decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)),-1,'Closure',to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno, ");
                        loOnMarketDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.CCLIENTBOID as CCLIENTBOID, ");
                        loOnMarketDirectSql.AppendLine(" TBLCDSLCLMAST.CCLIENTNAME, TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,                      ");
                        loOnMarketDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.CISINCODE as cisincode,     ");
                        loOnMarketDirectSql.AppendLine(" TBLCDSLISIN.CISINSHORTNAME,                      ");
                        loOnMarketDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.NQUANTITY,                  ");
                        loOnMarketDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO,     ");
                        loOnMarketDirectSql.AppendLine(" to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO) as CCDSLTRANSACTIONNO, ");
                        loOnMarketDirectSql.AppendLine(" ' ' as csflag, ");
                        loOnMarketDirectSql.AppendLine(" ' ' as ccmid,  ");
                        loOnMarketDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERDP as CCOUNTERDPID,    ");
                        loOnMarketDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERBENID as COUNTERBENID, ");
                        loOnMarketDirectSql.AppendLine(" ' ' as CCOUNTERBOID,                            ");
                        loOnMarketDirectSql.AppendLine(" ' ' as CEARLYPAYINBOID,                         ");
                        loOnMarketDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as ddateofissue,  ");
                        loOnMarketDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as DTRANSACTIONDATE, ");
                        loOnMarketDirectSql.AppendLine(" 3 as nentrymethod,  ");
                        loOnMarketDirectSql.AppendLine(" 'Direct' as cRflag, ");
                        loOnMarketDirectSql.AppendLine(" '0' as cmslip,        ");
                        loOnMarketDirectSql.AppendLine(" 0 as NBATCHNO,      ");
                        loOnMarketDirectSql.AppendLine(" ' ' as CMAKER,      ");
                        loOnMarketDirectSql.AppendLine(" ' ' as CCHECKER,    ");
                        loOnMarketDirectSql.AppendLine(" ' ' as CRECHECKER,  ");
                        loOnMarketDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.NFEESCODE as NFEESCODE, ");
                        loOnMarketDirectSql.AppendLine(string.Format(" nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,TBLCDSLTRNHISTORYNEW.cisincode, ", vFirmnumber));
                        loOnMarketDirectSql.AppendLine("    TBLCDSLTRNHISTORYNEW.nexchangeid),0) As NCDSLRATEAPPLICABLE, ");
                        loOnMarketDirectSql.AppendLine(string.Format(" nvl(TBLCDSLTRNHISTORYNEW.nquantity, 0) * nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE, ", vFirmnumber));
                        loOnMarketDirectSql.AppendLine("    TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLTRNHISTORYNEW.nexchangeid),0) as nclvalue, ");
                        loOnMarketDirectSql.AppendLine(" to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) as cstatussucess, ");
                        loOnMarketDirectSql.AppendLine(" TBLCDSLERRORCDAS1.cerrordescription as cerrordesc1, ");
                        loOnMarketDirectSql.AppendLine(" ' ' as cerrordesc2,        ");
                        loOnMarketDirectSql.AppendLine(" ' ' as cerrordesc3,        ");
                        loOnMarketDirectSql.AppendLine(" ' ' as cerrordesc4,        ");
                        loOnMarketDirectSql.AppendLine(" '2' as cflag,              ");
                        loOnMarketDirectSql.AppendLine(" '1On Market' as csubflag,  ");
                        loOnMarketDirectSql.AppendLine(" 0 as NTRANSACTION,         ");
                        loOnMarketDirectSql.AppendLine(" 0 as NSUBTRANSACTION,      ");
                        loOnMarketDirectSql.AppendLine(" 0 as NQUANTITYPASSED,' ' as cinsttrnfremark,Ceasirefno as Ceasirefno ");
                        loOnMarketDirectSql.AppendLine(" From TBLCDSLMARKEThistory TBLCDSLMARKET,TBLCDSLTRNHISTORYNEW, ");
                        loOnMarketDirectSql.AppendLine(" TBLCDSLCLMAST,TBLCDSLISIN,TBLCDSLERRORCDAS TBLCDSLERRORCDAS1, ");
                        // Same MINUS as the sell side, but the history side is limited to fee code
                        // 6. It is still subtracted against TBLCDSLONMARKET instruction references
                        // with nfiletype 3.
                        loOnMarketDirectSql.AppendLine(" ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as cINSTRUCTIONREFERENCENO ");
                        loOnMarketDirectSql.AppendLine("     from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW ");
                        loOnMarketDirectSql.AppendLine(string.Format(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        loOnMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loOnMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <= to_date('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loOnMarketDirectSql.AppendLine("  and (nfeescode = 6  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ) ");
                        loOnMarketDirectSql.AppendLine("  minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO ");
                        loOnMarketDirectSql.AppendLine("  from TBLCDSLONMARKET ");
                        loOnMarketDirectSql.AppendLine(string.Format(" where TBLCDSLONMARKET.nfirmnumber = {0} ",vFirmnumber));
                        loOnMarketDirectSql.AppendLine(string.Format(" and TBLCDSLONMARKET.dexecutiondate >= to_date('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loOnMarketDirectSql.AppendLine(string.Format(" and TBLCDSLONMARKET.dexecutiondate <= to_date('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loOnMarketDirectSql.AppendLine("  and TBLCDSLONMARKET.nfiletype = 3 ");
                        loOnMarketDirectSql.AppendLine("  and TBLCDSLONMARKET.CINSTRUCTIONREFERENCENO is not null)))) tbldirect ");
                        loOnMarketDirectSql.AppendLine(" where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER  ");
                        loOnMarketDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID ");
                        loOnMarketDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE       ");
                        loOnMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >=  TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loOnMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <=  TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loOnMarketDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                        loOnMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        // Joining to tbldirect is what limits buy rows to history entries with no
                        // matching On Market instruction reference in the date range.
                        loOnMarketDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.ncdsltransactionno =  tbldirect.cINSTRUCTIONREFERENCENO  ");
                        loOnMarketDirectSql.AppendLine(" And (nfeescode = 6  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 )) ");
                        loOnMarketDirectSql.AppendLine(" and to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) = TBLCDSLERRORCDAS1.cerrorcode(+) ");
                        loOnMarketDirectSql.AppendLine(" AND TBLCDSLTRNHISTORYNEW.dtransactiondate = TBLCDSLMARKET.DMARKETRATEASON(+) ");
                        loOnMarketDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLMARKET.cisincode(+) ");
                        loOnMarketDirectSql.AppendLine(" and TBLCDSLMARKET.nexchangeid(+) = 11 ");
                        #endregion

                        // Client filters for the buy part. When vOption is "B", each of the three
                        // selects gets its own copy of the criteria.
                        if (!string.IsNullOrWhiteSpace(lcCriteria))
                            {
                            loOnMarketDirectSql.AppendLine(string.Format("{0}", lcCriteria));
                            }
                        }
                    }
                #endregion

                #region "Dummy - On market"
                else
                    {
                    // Placeholder used when vFiletype is not 1. It lists the same columns with
                    // constant values so the OnMrkTable entry still has its full column list.
                    loOnMarketSql.AppendLine("select 0 as nfirmnumber,' ' as Cslipno, ");
                    loOnMarketSql.AppendLine("'0' as CSERIALNO, ");
                    loOnMarketSql.AppendLine("' ' as cclientboid, ");
                    loOnMarketSql.AppendLine("' ' as cclientname,' ' as cbranchcode,' ' as cfamilycode,' ' as cgroupcode, ");
                    loOnMarketSql.AppendLine("' ' as CISINCODE, ");
                    loOnMarketSql.AppendLine("' ' as cisinshortname, ");
                    loOnMarketSql.AppendLine("0 as nquantity, ");
                    loOnMarketSql.AppendLine("' ' as CSETTLENO, ");
                    loOnMarketSql.AppendLine("' ' as CCDSLTRANSACTIONNO, ");
                    loOnMarketSql.AppendLine("' ' as csflag, ");
                    loOnMarketSql.AppendLine("' ' as ccmid,  ");
                    loOnMarketSql.AppendLine("' ' as CCOUNTERDPID, ");
                    loOnMarketSql.AppendLine("' ' as counterbenid, ");
                    loOnMarketSql.AppendLine("' ' as CCOUNTERBOID, ");
                    loOnMarketSql.AppendLine("' ' as CEARLYPAYINBOID, ");
                    // null is used for the two date columns because there is no constant date, and
                    // Oracle accepts null in a column whose other selects return dates.
                    loOnMarketSql.AppendLine("null as ddateofissue,       ");
                    loOnMarketSql.AppendLine("null as DTRANSACTIONDATE, ");
                    loOnMarketSql.AppendLine("0 as nentrymethod,       ");
                    loOnMarketSql.AppendLine("' ' as cRflag, ");
                    loOnMarketSql.AppendLine("' ' as cmslip,              ");
                    loOnMarketSql.AppendLine("0 as NBATCHNO,     ");
                    loOnMarketSql.AppendLine("' ' as CMAKER,         ");
                    loOnMarketSql.AppendLine("' ' as CCHECKER,     ");
                    loOnMarketSql.AppendLine("' 'as CRECHECKER, ");
                    loOnMarketSql.AppendLine("0 as nfeescode,                       ");
                    loOnMarketSql.AppendLine("0 As NCDSLRATEAPPLICABLE, ");
                    loOnMarketSql.AppendLine(" 0 as nclvalue, ");
                    loOnMarketSql.AppendLine("' ' as cstatussucess,           ");
                    loOnMarketSql.AppendLine("' ' as cerrordesc1,      ");
                    loOnMarketSql.AppendLine("' ' as cerrordesc2,                             ");
                    loOnMarketSql.AppendLine("' ' as cerrordesc3,                             ");
                    loOnMarketSql.AppendLine("' ' as cerrordesc4,                             ");
                    loOnMarketSql.AppendLine("'1' as cflag,                                   ");
                    loOnMarketSql.AppendLine("'1On Market' as csubflag,                       ");
                    loOnMarketSql.AppendLine("0 as NTRANSACTION,       ");
                    loOnMarketSql.AppendLine("0 as NSUBTRANSACTION, ");
                    loOnMarketSql.AppendLine("0 as NQUANTITYPASSED  ,' ' as cinsttrnfremark,' ' as Ceasirefno   ");
                    // The filter nfirmnumber = -1 limits this select to rows stored under firm -1.
                    // TBLCDSLONMARKET is only the FROM target that supplies the rows.
                    loOnMarketSql.AppendLine("from  TBLCDSLONMARKET where nfirmnumber=-1          ");

                    loOnMarketDirectSql.AppendLine(" union  ");

                    loOnMarketDirectSql.AppendLine("select 0 as nfirmnumber,' ' as Cslipno, ");
                    loOnMarketDirectSql.AppendLine("'0' as CSERIALNO, ");
                    loOnMarketDirectSql.AppendLine("' ' as cclientboid, ");
                    loOnMarketDirectSql.AppendLine("' ' as cclientname,' ' as cbranchcode,' ' as cfamilycode,' ' as cgroupcode, ");
                    loOnMarketDirectSql.AppendLine("' ' as CISINCODE, ");
                    loOnMarketDirectSql.AppendLine("' ' as cisinshortname, ");
                    loOnMarketDirectSql.AppendLine("0 as nquantity, ");
                    loOnMarketDirectSql.AppendLine("' ' as CSETTLENO, ");
                    loOnMarketDirectSql.AppendLine("' ' as CCDSLTRANSACTIONNO, ");
                    loOnMarketDirectSql.AppendLine("' ' as csflag, ");
                    loOnMarketDirectSql.AppendLine("' ' as ccmid,  ");
                    loOnMarketDirectSql.AppendLine("' ' as CCOUNTERDPID, ");
                    loOnMarketDirectSql.AppendLine("' ' as counterbenid, ");
                    loOnMarketDirectSql.AppendLine("' ' as CCOUNTERBOID, ");
                    loOnMarketDirectSql.AppendLine("' ' as CEARLYPAYINBOID, ");
                    loOnMarketDirectSql.AppendLine("null as ddateofissue,       ");
                    loOnMarketDirectSql.AppendLine("null as DTRANSACTIONDATE, ");
                    loOnMarketDirectSql.AppendLine("0 as nentrymethod,       ");
                    loOnMarketDirectSql.AppendLine("' ' as cRflag, ");
                    loOnMarketDirectSql.AppendLine("' ' as cmslip,              ");
                    loOnMarketDirectSql.AppendLine("0 as NBATCHNO,     ");
                    loOnMarketDirectSql.AppendLine("' ' as CMAKER,         ");
                    loOnMarketDirectSql.AppendLine("' ' as CCHECKER,     ");
                    loOnMarketDirectSql.AppendLine("' 'as CRECHECKER, ");
                    loOnMarketDirectSql.AppendLine("0 as nfeescode,                       ");
                    loOnMarketDirectSql.AppendLine("0 As NCDSLRATEAPPLICABLE, ");
                    loOnMarketDirectSql.AppendLine(" 0 as nclvalue, ");
                    loOnMarketDirectSql.AppendLine("' ' as cstatussucess,           ");
                    loOnMarketDirectSql.AppendLine("' ' as cerrordesc1,      ");
                    loOnMarketDirectSql.AppendLine("' ' as cerrordesc2,                             ");
                    loOnMarketDirectSql.AppendLine("' ' as cerrordesc3,                             ");
                    loOnMarketDirectSql.AppendLine("' ' as cerrordesc4,                             ");
                    loOnMarketDirectSql.AppendLine("'1' as cflag,                                   ");
                    loOnMarketDirectSql.AppendLine("'1On Market' as csubflag,                       ");
                    loOnMarketDirectSql.AppendLine("0 as NTRANSACTION,       ");
                    loOnMarketDirectSql.AppendLine("0 as NSUBTRANSACTION, ");
                    loOnMarketDirectSql.AppendLine("0 as NQUANTITYPASSED ,' ' as cinsttrnfremark,' ' as Ceasirefno  ");
                    loOnMarketDirectSql.AppendLine("from  TBLCDSLONMARKET where nfirmnumber=-1          ");

                    }

                #endregion

                #region "Normal - Off market"
                // Only filetype 2 builds real Off Market parts. Any other value takes the
                // placeholder branch below.
                if (vFiletype == 2)
                    {
                    // Same option handling as On Market: "S" and "B" build the head and the sell
                    // Direct part, "P" skips this block, and "B" adds the buy part after a union
                    // all.
                    if (vOption == "S" || vOption == "B")
                        {
                        #region "Offmarketsell"
                        // Off-market sell head from TBLCDSLOFFMARKET. It adds a remark column
                        // built from transfer-code, remark and relationship lookups, which the On
                        // Market head leaves blank.
                        loOffMarketSql.AppendLine(" select TBLCDSLOFFMARKET.NFIRMNUMBER as nfirmnumber,TBLCDSLoffmarket.Cslipno, ");
                        loOffMarketSql.AppendLine(" decode(sign(TBLCDSLOFFMARKET.NSERIALNO), -1, 'Closure', to_char(TBLCDSLOFFMARKET.NSERIALNO)) as CSERIALNO, ");
                        loOffMarketSql.AppendLine(" TBLCDSLOFFMARKET.cclientboid as cclientboid,   ");
                        loOffMarketSql.AppendLine(" TBLCDSLCLMAST.cclientname, TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,                    ");
                        loOffMarketSql.AppendLine(" TBLCDSLOFFMARKET.CISINCODE as CISINCODE,       ");
                        loOffMarketSql.AppendLine(" TBLCDSLISIN.cisinshortname,                    ");
                        loOffMarketSql.AppendLine(" TBLCDSLOFFMARKET.nquantity as nquantity,       ");
                        loOffMarketSql.AppendLine(" TBLCDSLOFFMARKET.CSETTLEMENTTYPE as CSETTLENO, ");
                        loOffMarketSql.AppendLine(" TBLCDSLOFFMARKET.CINSTRUCTIONREFERENCENO as CCDSLTRANSACTIONNO, ");
                        loOffMarketSql.AppendLine(" ' ' as csflag,  ");
                        loOffMarketSql.AppendLine(" ' ' as ccmid,   ");
                        loOffMarketSql.AppendLine(" ' ' as CCOUNTERDPID, ");
                        // The counter CDSL BO id of the instruction fills counterbenid.
                        // CCOUNTERDPID stays blank for these head rows.
                        loOffMarketSql.AppendLine(" TBLCDSLOFFMARKET.CCOUNTERCDSLBOID as counterbenid, ");
                        loOffMarketSql.AppendLine(" ' ' as CCOUNTERBOID,    ");
                        loOffMarketSql.AppendLine(" ' ' as CEARLYPAYINBOID, ");
                        loOffMarketSql.AppendLine(" TBLCDSLOFFMARKET.ddateofissue as ddateofissue,  ");
                        loOffMarketSql.AppendLine(" TBLCDSLOFFMARKET.dexecutiondate as DTRANSACTIONDATE, ");
                        loOffMarketSql.AppendLine(" TBLCDSLOFFMARKET.nentrymethod as nentrymethod, ");
                        loOffMarketSql.AppendLine(" decode(TBLCDSLOFFMARKET.nEntrymethod, 0, 'Manual', 1, 'Import', 2, 'ASP') as cRflag, ");
                        loOffMarketSql.AppendLine(" tblslip.mslip as cmslip,              ");
                        loOffMarketSql.AppendLine(" TBLCDSLOFFMARKET.NBATCHNO as NBATCHNO,    ");
                        loOffMarketSql.AppendLine(" TBLCDSLOFFMARKET.CMAKER as CMAKER,        ");
                        loOffMarketSql.AppendLine(" TBLCDSLOFFMARKET.CCHECKER as CCHECKER,    ");
                        loOffMarketSql.AppendLine(" TBLCDSLOFFMARKET.CRECHECKER as CRECHECKER, ");
                        // The fee code is a constant 13 for head rows of this category.
                        loOffMarketSql.AppendLine(" 13 as nfeescode, ");
                        loOffMarketSql.AppendLine(string.Format(" nvl(dpcdsl.fn_marketclrate({0}, TBLCDSLOFFMARKET.ddateofissue, TBLCDSLOFFMARKET.cisincode, ",vFirmnumber));
                        loOffMarketSql.AppendLine("                            TBLCDSLOFFMARKET.nexchangeid),0) As NCDSLRATEAPPLICABLE, ");
                        loOffMarketSql.AppendLine(string.Format(" nvl(TBLCDSLOFFMARKET.nquantity, 0) * nvl(dpcdsl.fn_marketclrate({0},TBLCDSLOFFMARKET.ddateofissue, ",vFirmnumber));
                        loOffMarketSql.AppendLine("         TBLCDSLOFFMARKET.cisincode, TBLCDSLOFFMARKET.nexchangeid), 0) as nclvalue, ");
                        // Status comes from the row's own cerrorcode, which is also the key for
                        // the error description join below.
                        loOffMarketSql.AppendLine(" TBLCDSLOFFMARKET.cerrorcode as cstatussucess, ");
                        loOffMarketSql.AppendLine(" TBLCDSLERRORCDAS1.cerrordescription as cerrordesc1, ");
                        loOffMarketSql.AppendLine(" ' ' as cerrordesc2, ");
                        loOffMarketSql.AppendLine(" ' ' as cerrordesc3, ");
                        loOffMarketSql.AppendLine(" ' ' as cerrordesc4, ");
                        loOffMarketSql.AppendLine(" '1' as cflag,        ");
                        loOffMarketSql.AppendLine(" '2Off Market' as csubflag, ");
                        loOffMarketSql.AppendLine(" TBLCDSLOFFMARKET.NTRANSACTION as NTRANSACTION,       ");
                        loOffMarketSql.AppendLine(" TBLCDSLOFFMARKET.NSUBTRANSACTION as NSUBTRANSACTION, ");
                        // The remark depends on the transfer code. Code 6 gives the description
                        // and remark joined by a comma. Code 31 gives description, remark and
                        // relationship text joined by ' - '. Any other code gives the description
                        // alone. Oracle treats a null in || as empty, so a missing remark with
                        // code 6 gives 'Text,'.
                        loOffMarketSql.AppendLine(" NQUANTITYPASSED as NQUANTITYPASSED   ,  case TBLCDSLOFFMARKET.ntransfercode   ");
                        loOffMarketSql.AppendLine("           when 6 then                                                    ");
                        loOffMarketSql.AppendLine("            trim(tblcdslinsttrf.cdescription) || ',' ||                       ");
                        loOffMarketSql.AppendLine("            trim(TBLCDSLOFFMKTREM.cremarks)                                   ");
                        loOffMarketSql.AppendLine("             when 31 then                                                 ");
                        loOffMarketSql.AppendLine("              trim(tblcdslinsttrf.cdescription) || ' - ' || trim(TBLCDSLOFFMKTREM.cremarks) || ' - ' ||   ");
                        loOffMarketSql.AppendLine("              trim(TBLCDSLRELATIONSHIP.crelationshipdesc)                     ");
                        loOffMarketSql.AppendLine("           else                                                            ");
                        loOffMarketSql.AppendLine("            tblcdslinsttrf.cdescription                                        ");
                        loOffMarketSql.AppendLine("       end  as cinsttrnfremark,' ' as Ceasirefno          ");
                        loOffMarketSql.AppendLine("  from TBLCDSLMARKEThistory TBLCDSLMARKET,  TBLCDSLOFFMARKET,    ");
                        loOffMarketSql.AppendLine("  TBLCDSLCLMAST, TBLCDSLISIN,                           ");
                        // The remark table and the relationship table are listed here and joined
                        // with (+), so a row without a remark or relationship entry is kept and
                        // its parts become empty.
                        loOffMarketSql.AppendLine("  TBLCDSLERRORCDAS TBLCDSLERRORCDAS1,  tblcdslinsttrf, TBLCDSLOFFMKTREM ,TBLCDSLRELATIONSHIP,  ");
                        // The slip subquery is like the On Market one but is paired with
                        // TBLCDSLOFFMARKET serial numbers.
                        loOffMarketSql.AppendLine("  (select DISTINCT to_char(TBLCDSLSLIPRECO.nserialno) as mslip ");
                        loOffMarketSql.AppendLine("     from TBLCDSLSLIPRECO, TBLCDSLOFFMARKET ");
                        loOffMarketSql.AppendLine("    where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLOFFMARKET.nfirmnumber ");
                        loOffMarketSql.AppendLine("      and TBLCDSLSLIPRECO.nserialno = TBLCDSLOFFMARKET.nserialno) tblslip ");
                        loOffMarketSql.AppendLine("  where TBLCDSLOFFMARKET.nserialno = tblslip.mslip(+)  ");
                        loOffMarketSql.AppendLine(string.Format("  and TBLCDSLOFFMARKET.DEXECUTIONDATE >= to_date('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loOffMarketSql.AppendLine(string.Format("  and TBLCDSLOFFMARKET.DEXECUTIONDATE <= to_date('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loOffMarketSql.AppendLine(string.Format("  and TBLCDSLOFFMARKET.nfirmnumber = {0} ",vFirmnumber));
                        loOffMarketSql.AppendLine(" and TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                        loOffMarketSql.AppendLine(" and TBLCDSLOFFMARKET.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                        loOffMarketSql.AppendLine(" and TBLCDSLOFFMARKET.cisincode = TBLCDSLISIN.cisincode(+)     ");
                        // The remark row is matched on four keys: firm, serial, slip number and
                        // client BO id. A remark under another slip or client is not picked up.
                        loOffMarketSql.AppendLine(" and TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLOFFMKTREM.nfirmnumber(+)   ");
                        loOffMarketSql.AppendLine("   and TBLCDSLOFFMARKET.nserialno = TBLCDSLOFFMKTREM.nserialno(+)     ");
                        loOffMarketSql.AppendLine("   and TBLCDSLOFFMARKET.cslipno = TBLCDSLOFFMKTREM.cslipno(+)         ");
                        loOffMarketSql.AppendLine("   and TBLCDSLOFFMARKET.cclientboid = TBLCDSLOFFMKTREM.cclientboid(+)         ");
                        // The transfer code and relationship code lookups are outer joins, so rows
                        // with codes missing from those tables still appear, with null description
                        // pieces.
                        loOffMarketSql.AppendLine(" and TBLCDSLOFFMARKET.ntransfercode = tblcdslinsttrf.ntransfercode(+)     ");
                        loOffMarketSql.AppendLine("    and TBLCDSLOFFMARKET.nrelationshipcode = TBLCDSLRELATIONSHIP.nrelationshipcode(+)  ");
                        loOffMarketSql.AppendLine(" and TBLCDSLOFFMARKET.cerrorcode = TBLCDSLERRORCDAS1.cerrorcode(+) ");
                        // nfiletype 5 marks the off-market rows in TBLCDSLOFFMARKET.
                        loOffMarketSql.AppendLine(" and TBLCDSLOFFMARKET.nfiletype = 5                        ");
                        loOffMarketSql.AppendLine(" and TBLCDSLOFFMARKET.ddateofissue = TBLCDSLMARKET.DMARKETRATEASON(+) ");
                        loOffMarketSql.AppendLine(" and TBLCDSLOFFMARKET.cisincode = TBLCDSLMARKET.cisincode(+) ");
                        loOffMarketSql.AppendLine(" and TBLCDSLMARKET.nexchangeid(+) = 11 ");
                        #endregion

                        if (!string.IsNullOrWhiteSpace(lcCriteria))
                            {
                            loOffMarketSql.AppendLine(string.Format("{0}", lcCriteria));
                            }

                        #region "Offmarketsell"

                        // Separator between the off-market head and its sell Direct part.
                        loOffMarketDirectSql.AppendLine(" union all ");

                        // Off-market sell Direct part. It reads history rows by fee code and by
                        // type and direction, minus the instruction references in
                        // TBLCDSLOFFMARKET.
                        loOffMarketDirectSql.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER as nfirmnumber,TBLCDSLTRNHISTORYNEW.Cslipno, ");
                        loOffMarketDirectSql.AppendLine("  decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)),-1,'Closure',to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno, ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CCLIENTBOID as CCLIENTBOID, ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLCLMAST.CCLIENTNAME,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,                       ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CISINCODE as cisincode,     ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLISIN.CISINSHORTNAME,                      ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.NQUANTITY,                  ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO,     ");
                        loOffMarketDirectSql.AppendLine("  to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO) as CCDSLTRANSACTIONNO, ");
                        loOffMarketDirectSql.AppendLine("  ' ' as csflag, ");
                        loOffMarketDirectSql.AppendLine("  ' ' as ccmid,  ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CCOUNTERDP as CCOUNTERDPID,   ");
                        // The counter DP id and the counter beneficiary id are concatenated with
                        // no separator. For example, AB and CD give ABCD, while CCOUNTERDPID still
                        // holds AB alone.
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CCOUNTERDP || TBLCDSLTRNHISTORYNEW.CCOUNTERBENID as COUNTERBENID, ");
                        loOffMarketDirectSql.AppendLine("  ' ' as CCOUNTERBOID,    ");
                        loOffMarketDirectSql.AppendLine("  ' ' as CEARLYPAYINBOID, ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as ddateofissue,     ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as DTRANSACTIONDATE, ");
                        loOffMarketDirectSql.AppendLine("  3 as nentrymethod,   ");
                        loOffMarketDirectSql.AppendLine("  'Direct' as cRflag,  ");
                        loOffMarketDirectSql.AppendLine("  '0' as cmslip,         ");
                        loOffMarketDirectSql.AppendLine("  0 as NBATCHNO,       ");
                        loOffMarketDirectSql.AppendLine("  ' ' as CMAKER,       ");
                        loOffMarketDirectSql.AppendLine("  ' ' as CCHECKER,     ");
                        loOffMarketDirectSql.AppendLine("  ' ' as CRECHECKER,   ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.NFEESCODE as NFEESCODE, ");
                        loOffMarketDirectSql.AppendLine(string.Format(" nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,TBLCDSLTRNHISTORYNEW.cisincode, ",vFirmnumber));
                        loOffMarketDirectSql.AppendLine("                             TBLCDSLTRNHISTORYNEW.nexchangeid),0) As NCDSLRATEAPPLICABLE, ");
                        loOffMarketDirectSql.AppendLine(string.Format(" nvl(TBLCDSLTRNHISTORYNEW.nquantity, 0) * nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE, ",vFirmnumber));
                        loOffMarketDirectSql.AppendLine("                             TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLTRNHISTORYNEW.nexchangeid),0) as nclvalue, ");
                        loOffMarketDirectSql.AppendLine("  to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) as cstatussucess, ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLERRORCDAS1.cerrordescription as cerrordesc1, ");
                        loOffMarketDirectSql.AppendLine("  ' ' as cerrordesc2, ");
                        loOffMarketDirectSql.AppendLine("  ' ' as cerrordesc3, ");
                        loOffMarketDirectSql.AppendLine("  ' ' as cerrordesc4, ");
                        loOffMarketDirectSql.AppendLine("  '1' as cflag,       ");
                        loOffMarketDirectSql.AppendLine("  '2Off Market' as csubflag, ");
                        loOffMarketDirectSql.AppendLine("  0 as NTRANSACTION,    ");
                        loOffMarketDirectSql.AppendLine("  0 as NSUBTRANSACTION, ");
                        loOffMarketDirectSql.AppendLine("  0 as NQUANTITYPASSED,' ' as cinsttrnfremark,Ceasirefno as Ceasirefno  ");
                        loOffMarketDirectSql.AppendLine("  From TBLCDSLMARKEThistory TBLCDSLMARKET, TBLCDSLTRNHISTORYNEW, ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLCLMAST,TBLCDSLISIN, TBLCDSLERRORCDAS TBLCDSLERRORCDAS1, ");
                        loOffMarketDirectSql.AppendLine("  ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as CINSTRUCTIONREFERENCENO ");
                        loOffMarketDirectSql.AppendLine("      from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW ");
                        loOffMarketDirectSql.AppendLine(string.Format(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        loOffMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loOffMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <= to_date('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        // History rows count as off-market sell when the fee code is 11 or 13, or
                        // when the fee code is 0 with transaction type 17 or 18 and cdrcr is D.
                        // Type -10 is excluded in every case.
                        loOffMarketDirectSql.AppendLine("       and ((NFEESCODE = 11 Or NFEESCODE = 13) or ");
                        loOffMarketDirectSql.AppendLine("           (nfeescode = 0 and ntransactiontype in (17, 18) and  cdrcr = 'D')  )  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10  ");
                        // Here the subtracted references come from TBLCDSLOFFMARKET with no
                        // nfiletype condition, unlike the On Market MINUS, which restricts to
                        // nfiletype 3.
                        loOffMarketDirectSql.AppendLine("    minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO ");
                        loOffMarketDirectSql.AppendLine("            from TBLCDSLOFFMARKET ");
                        loOffMarketDirectSql.AppendLine(string.Format("   where TBLCDSLOFFMARKET.nfirmnumber = {0} ",vFirmnumber));
                        loOffMarketDirectSql.AppendLine(string.Format(" and TBLCDSLOFFMARKET.dexecutiondate >=  to_date('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loOffMarketDirectSql.AppendLine(string.Format(" and TBLCDSLOFFMARKET.dexecutiondate <=  to_date('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loOffMarketDirectSql.AppendLine("             and TBLCDSLOFFMARKET.CINSTRUCTIONREFERENCENO is not null)))) tbldirect ");
                        loOffMarketDirectSql.AppendLine("  where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER  ");
                        loOffMarketDirectSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID ");
                        loOffMarketDirectSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE       ");
                        loOffMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >= TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loOffMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <= TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loOffMarketDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                        loOffMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        loOffMarketDirectSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.ncdsltransactionno =  tbldirect.cINSTRUCTIONREFERENCENO  ");
                        loOffMarketDirectSql.AppendLine("  and to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) = TBLCDSLERRORCDAS1.cerrorcode(+)  ");
                        // The fee-code and direction conditions are repeated in the outer query so
                        // that joining tbldirect returns only the history rows that qualified
                        // inside the subquery.
                        loOffMarketDirectSql.AppendLine("  and ((NFEESCODE = 11 Or NFEESCODE = 13) or  (nfeescode = 0 and ntransactiontype in (17, 18)  ");
                        loOffMarketDirectSql.AppendLine("  and cdrcr = 'D')))  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                        loOffMarketDirectSql.AppendLine("  AND TBLCDSLTRNHISTORYNEW.dtransactiondate = TBLCDSLMARKET.DMARKETRATEASON(+) ");
                        loOffMarketDirectSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLMARKET.cisincode(+) ");
                        loOffMarketDirectSql.AppendLine("  and TBLCDSLMARKET.nexchangeid(+) = 11 ");
                        #endregion

                        if (!string.IsNullOrWhiteSpace(lcCriteria))
                            {
                            loOffMarketDirectSql.AppendLine(string.Format("{0}", lcCriteria));
                            }

                        }

                    // Off-market buy part, built for "P" or after the sell parts for "B".
                    if (vOption == "P" || vOption == "B")
                        {
                        #region "OffmarketBuy"
                        // Separator only for "B". For "P" this select opens the off-market query,
                        // because the head and sell builders are empty.
                        if (vOption == "B")
                            {
                            loOffMarketDirectSql.AppendLine(" union all ");
                            }

                        loOffMarketDirectSql.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER as nfirmnumber,TBLCDSLTRNHISTORYNEW.Cslipno, ");
                        loOffMarketDirectSql.AppendLine(" decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)),-1,'Closure',to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno, ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CCLIENTBOID as CCLIENTBOID, ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLCLMAST.CCLIENTNAME,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode, ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CISINCODE as cisincode, ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLISIN.CISINSHORTNAME,     ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.NQUANTITY, ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO, ");
                        loOffMarketDirectSql.AppendLine("  to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO) as CCDSLTRANSACTIONNO, ");
                        loOffMarketDirectSql.AppendLine("  ' ' as csflag, ");
                        loOffMarketDirectSql.AppendLine("  ' ' as ccmid,  ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CCOUNTERDP as CCOUNTERDPID,   ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CCOUNTERDP ||TBLCDSLTRNHISTORYNEW.CCOUNTERBENID as COUNTERBENID, ");
                        loOffMarketDirectSql.AppendLine("  ' ' as CCOUNTERBOID,                           ");
                        loOffMarketDirectSql.AppendLine("  ' ' as CEARLYPAYINBOID,                        ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as ddateofissue, ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as DTRANSACTIONDATE, ");
                        loOffMarketDirectSql.AppendLine("  3 as nentrymethod,   ");
                        loOffMarketDirectSql.AppendLine("  'Direct' as cRflag,  ");
                        loOffMarketDirectSql.AppendLine("  '0' as cmslip,         ");
                        loOffMarketDirectSql.AppendLine("  0 as NBATCHNO,       ");
                        loOffMarketDirectSql.AppendLine("  ' ' as CMAKER,       ");
                        loOffMarketDirectSql.AppendLine("  ' ' as CCHECKER,     ");
                        loOffMarketDirectSql.AppendLine("  ' ' as CRECHECKER,   ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.NFEESCODE as NFEESCODE, ");
                        loOffMarketDirectSql.AppendLine(string.Format("  nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE, TBLCDSLTRNHISTORYNEW. cisincode, ", vFirmnumber));
                        loOffMarketDirectSql.AppendLine("         TBLCDSLTRNHISTORYNEW.nexchangeid), 0) As NCDSLRATEAPPLICABLE, ");
                        loOffMarketDirectSql.AppendLine(string.Format("  nvl(TBLCDSLTRNHISTORYNEW.nquantity, 0) * nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE, ", vFirmnumber));
                        loOffMarketDirectSql.AppendLine("         TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLTRNHISTORYNEW.nexchangeid), 0) as nclvalue, ");
                        loOffMarketDirectSql.AppendLine("  to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) as cstatussucess, ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLERRORCDAS1.cerrordescription as cerrordesc1, ");
                        loOffMarketDirectSql.AppendLine("  ' ' as cerrordesc2, ");
                        loOffMarketDirectSql.AppendLine("  ' ' as cerrordesc3, ");
                        loOffMarketDirectSql.AppendLine("  ' ' as cerrordesc4, ");
                        loOffMarketDirectSql.AppendLine("  '2' as cflag,       ");
                        loOffMarketDirectSql.AppendLine("  '2Off Market' as csubflag, ");
                        loOffMarketDirectSql.AppendLine("  0 as NTRANSACTION,   ");
                        loOffMarketDirectSql.AppendLine("  0 as NSUBTRANSACTION, ");
                        loOffMarketDirectSql.AppendLine("  0 as NQUANTITYPASSED ,' ' as cinsttrnfremark,Ceasirefno as Ceasirefno ");
                        loOffMarketDirectSql.AppendLine("  From TBLCDSLMARKEThistory TBLCDSLMARKET, ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLISIN, ");
                        loOffMarketDirectSql.AppendLine("  TBLCDSLERRORCDAS TBLCDSLERRORCDAS1, ");
                        loOffMarketDirectSql.AppendLine("  ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as cINSTRUCTIONREFERENCENO ");
                        loOffMarketDirectSql.AppendLine("      from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW ");
                        loOffMarketDirectSql.AppendLine(string.Format(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        loOffMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >=  to_date('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loOffMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <=  to_date('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        // History rows count as off-market buy when the fee code is 10 or 12, or
                        // when the fee code is 0 with type 17 or 18 and cdrcr is C. This mirrors
                        // the sell filter, which uses 11 or 13 and D.
                        loOffMarketDirectSql.AppendLine("       and ((NFEESCODE = 10 Or NFEESCODE = 12) or  (nfeescode = 0 and ntransactiontype in (17, 18)  ");
                        loOffMarketDirectSql.AppendLine("       and cdrcr = 'C'))  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10  ");
                        // The same off-market instruction references are subtracted as on the sell
                        // side, so a reference filed there removes the history row from both buy
                        // and sell.
                        loOffMarketDirectSql.AppendLine("    minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO ");
                        loOffMarketDirectSql.AppendLine("      from TBLCDSLOFFMARKET ");
                        loOffMarketDirectSql.AppendLine(string.Format(" where TBLCDSLOFFMARKET.nfirmnumber = {0} ",vFirmnumber));
                        loOffMarketDirectSql.AppendLine(string.Format(" and TBLCDSLOFFMARKET.dexecutiondate >=  to_date('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loOffMarketDirectSql.AppendLine(string.Format(" and TBLCDSLOFFMARKET.dexecutiondate <=  to_date('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loOffMarketDirectSql.AppendLine("       and TBLCDSLOFFMARKET.CINSTRUCTIONREFERENCENO is not null)))) tbldirect ");
                        loOffMarketDirectSql.AppendLine(" where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER  ");
                        loOffMarketDirectSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID ");
                        loOffMarketDirectSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE       ");
                        loOffMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >= TO_DATE('{0}','dd/mm/yyyy')   ",vFromdate.ToString("dd/MM/yyyy")));
                        loOffMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <= TO_DATE('{0}','dd/mm/yyyy')   ",vTodate.ToString("dd/MM/yyyy")));
                        loOffMarketDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                        loOffMarketDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        loOffMarketDirectSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.ncdsltransactionno =  tbldirect.cINSTRUCTIONREFERENCENO  ");
                        loOffMarketDirectSql.AppendLine("  and to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) = TBLCDSLERRORCDAS1.cerrorcode(+)  ");
                        loOffMarketDirectSql.AppendLine("  And ((NFEESCODE = 10 Or NFEESCODE = 12) or (nfeescode = 0 and ntransactiontype in (17, 18) and cdrcr = 'C')))  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                        loOffMarketDirectSql.AppendLine("  AND TBLCDSLTRNHISTORYNEW.dtransactiondate = TBLCDSLMARKET.DMARKETRATEASON(+) ");
                        loOffMarketDirectSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLMARKET.cisincode(+) ");
                        loOffMarketDirectSql.AppendLine("  and TBLCDSLMARKET.nexchangeid(+) = 11 ");

                        #endregion

                        if (!string.IsNullOrWhiteSpace(lcCriteria))
                            {
                            loOffMarketDirectSql.AppendLine(string.Format("{0}", lcCriteria));
                            }

                        }

                    }
                #endregion

                #region "Dummy - Off market"
                else
                    {
                    // Placeholder head for Off Market when vFiletype is not 2, with csubflag '2Off
                    // Market' so the placeholder still carries its category digit.
                    loOffMarketSql.AppendLine(" select 0 as nfirmnumber,' ' as Cslipno,  ");
                    loOffMarketSql.AppendLine("'0' as CSERIALNO, ");
                    loOffMarketSql.AppendLine("' ' as cclientboid, ");
                    loOffMarketSql.AppendLine("' ' as cclientname,' ' as cbranchcode,' ' as cfamilycode,' ' as cgroupcode, ");
                    loOffMarketSql.AppendLine("' ' as CISINCODE, ");
                    loOffMarketSql.AppendLine("' ' as cisinshortname, ");
                    loOffMarketSql.AppendLine("0 as nquantity, ");
                    loOffMarketSql.AppendLine("' ' as CSETTLENO, ");
                    loOffMarketSql.AppendLine("' ' as CCDSLTRANSACTIONNO, ");
                    loOffMarketSql.AppendLine("' ' as csflag, ");
                    loOffMarketSql.AppendLine("' ' as ccmid,  ");
                    loOffMarketSql.AppendLine("' ' as CCOUNTERDPID, ");
                    loOffMarketSql.AppendLine("' ' as counterbenid, ");
                    loOffMarketSql.AppendLine("' ' as CCOUNTERBOID, ");
                    loOffMarketSql.AppendLine("' ' as CEARLYPAYINBOID, ");
                    loOffMarketSql.AppendLine("null as ddateofissue,       ");
                    loOffMarketSql.AppendLine("null as DTRANSACTIONDATE, ");
                    loOffMarketSql.AppendLine("0 as nentrymethod,       ");
                    loOffMarketSql.AppendLine("' ' as cRflag, ");
                    loOffMarketSql.AppendLine("' ' as cmslip,              ");
                    loOffMarketSql.AppendLine("0 as NBATCHNO,     ");
                    loOffMarketSql.AppendLine("' ' as CMAKER,         ");
                    loOffMarketSql.AppendLine("' ' as CCHECKER,     ");
                    loOffMarketSql.AppendLine("' 'as CRECHECKER, ");
                    loOffMarketSql.AppendLine("0 as nfeescode,                       ");
                    loOffMarketSql.AppendLine("0 As NCDSLRATEAPPLICABLE, ");
                    loOffMarketSql.AppendLine(" 0 as nclvalue, ");
                    loOffMarketSql.AppendLine("' ' as cstatussucess,           ");
                    loOffMarketSql.AppendLine("' ' as cerrordesc1,      ");
                    loOffMarketSql.AppendLine("' ' as cerrordesc2,                             ");
                    loOffMarketSql.AppendLine("' ' as cerrordesc3,                             ");
                    loOffMarketSql.AppendLine("' ' as cerrordesc4,                             ");
                    loOffMarketSql.AppendLine("'1' as cflag,                                   ");
                    loOffMarketSql.AppendLine("'2Off Market' as csubflag,                       ");
                    loOffMarketSql.AppendLine("0 as NTRANSACTION,       ");
                    loOffMarketSql.AppendLine("0 as NSUBTRANSACTION, ");
                    loOffMarketSql.AppendLine("0 as NQUANTITYPASSED ,' ' as cinsttrnfremark,' ' as Ceasirefno              ");
                    loOffMarketSql.AppendLine("from  TBLCDSLOFFMARKET where nfirmnumber=-1          ");


                    loOffMarketDirectSql.AppendLine(" union ");
                    loOffMarketDirectSql.AppendLine(" select 0 as nfirmnumber,' ' as Cslipno, ");
                    loOffMarketDirectSql.AppendLine("'0' as CSERIALNO, ");
                    loOffMarketDirectSql.AppendLine("' ' as cclientboid, ");
                    loOffMarketDirectSql.AppendLine("' ' as cclientname,' ' as cbranchcode,' ' as cfamilycode,' ' as cgroupcode, ");
                    loOffMarketDirectSql.AppendLine("' ' as CISINCODE, ");
                    loOffMarketDirectSql.AppendLine("' ' as cisinshortname, ");
                    loOffMarketDirectSql.AppendLine("0 as nquantity, ");
                    loOffMarketDirectSql.AppendLine("' ' as CSETTLENO, ");
                    loOffMarketDirectSql.AppendLine("' ' as CCDSLTRANSACTIONNO, ");
                    loOffMarketDirectSql.AppendLine("' ' as csflag, ");
                    loOffMarketDirectSql.AppendLine("' ' as ccmid,  ");
                    loOffMarketDirectSql.AppendLine("' ' as CCOUNTERDPID, ");
                    loOffMarketDirectSql.AppendLine("' ' as counterbenid, ");
                    loOffMarketDirectSql.AppendLine("' ' as CCOUNTERBOID, ");
                    loOffMarketDirectSql.AppendLine("' ' as CEARLYPAYINBOID, ");
                    loOffMarketDirectSql.AppendLine("null as ddateofissue,       ");
                    loOffMarketDirectSql.AppendLine("null as DTRANSACTIONDATE, ");
                    loOffMarketDirectSql.AppendLine("0 as nentrymethod,       ");
                    loOffMarketDirectSql.AppendLine("' ' as cRflag, ");
                    loOffMarketDirectSql.AppendLine("' ' as cmslip,              ");
                    loOffMarketDirectSql.AppendLine("0 as NBATCHNO,     ");
                    loOffMarketDirectSql.AppendLine("' ' as CMAKER,         ");
                    loOffMarketDirectSql.AppendLine("' ' as CCHECKER,     ");
                    loOffMarketDirectSql.AppendLine("' 'as CRECHECKER, ");
                    loOffMarketDirectSql.AppendLine("0 as nfeescode,                       ");
                    loOffMarketDirectSql.AppendLine("0 As NCDSLRATEAPPLICABLE, ");
                    loOffMarketDirectSql.AppendLine(" 0 as nclvalue, ");
                    loOffMarketDirectSql.AppendLine("' ' as cstatussucess,           ");
                    loOffMarketDirectSql.AppendLine("' ' as cerrordesc1,      ");
                    loOffMarketDirectSql.AppendLine("' ' as cerrordesc2,                             ");
                    loOffMarketDirectSql.AppendLine("' ' as cerrordesc3,                             ");
                    loOffMarketDirectSql.AppendLine("' ' as cerrordesc4,                             ");
                    loOffMarketDirectSql.AppendLine("'1' as cflag,                                   ");
                    loOffMarketDirectSql.AppendLine("'2Off Market' as csubflag,                       ");
                    loOffMarketDirectSql.AppendLine("0 as NTRANSACTION,       ");
                    loOffMarketDirectSql.AppendLine("0 as NSUBTRANSACTION, ");
                    loOffMarketDirectSql.AppendLine("0 as NQUANTITYPASSED ,' ' as cinsttrnfremark,' ' as Ceasirefno              ");
                    loOffMarketDirectSql.AppendLine("from  TBLCDSLOFFMARKET where nfirmnumber=-1          ");
                    }
                #endregion

                #region "Normal - Interdepository"
                // Only filetype 3 builds real Interdepository parts.
                if (vFiletype == 3)
                    {
                    if (vOption == "S" || vOption == "B")
                        {
                        #region "Interdepository sell"
                        // Interdepository sell head from TBLCDSLINTERDEPOSITORY. Unlike the other
                        // heads it fills counter DP, counter BO and all four error description
                        // columns.
                        loInterdepoSql.AppendLine(" select TBLCDSLINTERDEPOSITORY.NFIRMNUMBER as nfirmnumber,TBLCDSLINTERDEPOSITORY.Cslipno, ");
                        loInterdepoSql.AppendLine(" decode(sign(TBLCDSLINTERDEPOSITORY.NSERIALNO),-1,'Closure',to_char(TBLCDSLINTERDEPOSITORY.NSERIALNO)) as CSERIALNO, ");
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.cclientboid as cclientboid, ");
                        loInterdepoSql.AppendLine(" TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,                         ");
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.CISINCODE as CISINCODE,     ");
                        loInterdepoSql.AppendLine(" TBLCDSLISIN.cisinshortname,                        ");
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.nquantity as nquantity,     ");
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.CSETTLEMENTTYPE as CSETTLENO, ");
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.CINSTRUCTIONREFERENCENO as CCDSLTRANSACTIONNO, ");
                        loInterdepoSql.AppendLine(" ' ' as csflag, ");
                        loInterdepoSql.AppendLine(" ' ' as ccmid,  ");
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.CCOUNTERdpID as CCOUNTERDPID, ");
                        // The counter BO id fills both counterbenid and CCOUNTERBOID for these
                        // rows.
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.CCOUNTERBOID as counterbenid, ");
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.CCOUNTERBOID as CCOUNTERBOID, ");
                        loInterdepoSql.AppendLine(" ' ' as CEARLYPAYINBOID,                          ");
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.ddateofissue as ddateofissue, ");
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.dexecutiondate as DTRANSACTIONDATE, ");
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.nentrymethod as nentrymethod, ");
                        loInterdepoSql.AppendLine(" decode(TBLCDSLINTERDEPOSITORY.nEntrymethod,0,'Manual',1,'Import',2,'ASP') as cRflag, ");
                        loInterdepoSql.AppendLine(" tblslip.mslip as cmslip,                   ");
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.NBATCHNO as NBATCHNO,   ");
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.CMAKER as CMAKER,       ");
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.CCHECKER as CCHECKER,   ");
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.CRECHECKER as CRECHECKER, ");
                        // The fee code is a constant 17 for interdepository head rows. This
                        // matches the fee code the sell Direct part filters on.
                        loInterdepoSql.AppendLine(" 17 as nfeescode, ");
                        loInterdepoSql.AppendLine(string.Format(" nvl(dpcdsl.fn_marketclrate({0}, TBLCDSLINTERDEPOSITORY.ddateofissue, ",vFirmnumber));
                        loInterdepoSql.AppendLine("            TBLCDSLINTERDEPOSITORY.cisincode, TBLCDSLINTERDEPOSITORY.nexchangeid),0) As NCDSLRATEAPPLICABLE,  ");
                        loInterdepoSql.AppendLine(string.Format(" nvl(TBLCDSLINTERDEPOSITORY.nquantity, 0) * nvl(dpcdsl.fn_marketclrate({0},TBLCDSLINTERDEPOSITORY.ddateofissue, ",vFirmnumber));
                        loInterdepoSql.AppendLine("            TBLCDSLINTERDEPOSITORY.cisincode, TBLCDSLINTERDEPOSITORY.nexchangeid),0) as nclvalue,             ");
                        // The status column is blank here. Errors are reported through the four
                        // description columns, each matched from its own error code.
                        loInterdepoSql.AppendLine(" ' ' as cstatussucess, ");
                        loInterdepoSql.AppendLine(" TBLCDSLERRORCDAS1.cerrordescription as cerrordesc1, ");
                        loInterdepoSql.AppendLine(" TBLCDSLERRORCDAS2.cerrordescription as cerrordesc2, ");
                        loInterdepoSql.AppendLine(" TBLCDSLERRORCDAS3.cerrordescription as cerrordesc3, ");
                        loInterdepoSql.AppendLine(" TBLCDSLERRORCDAS4.cerrordescription as cerrordesc4, ");
                        loInterdepoSql.AppendLine(" '1' as cflag,                               ");
                        loInterdepoSql.AppendLine(" '3Interdepository' as csubflag,             ");
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.NTRANSACTION as NTRANSACTION, ");
                        loInterdepoSql.AppendLine(" TBLCDSLINTERDEPOSITORY.NSUBTRANSACTION as NSUBTRANSACTION, ");
                        // Transfer codes 6 and 31 both show only the remark text from
                        // TBLCDSLINTDPREM. Any other code shows the transfer description. There is
                        // no concatenation, unlike the off-market remark.
                        loInterdepoSql.AppendLine(" NQUANTITYPASSED as NQUANTITYPASSED, case TBLCDSLINTERDEPOSITORY.ntransfercode ");
                        loInterdepoSql.AppendLine("            when 6 then                             ");
                        loInterdepoSql.AppendLine("             TBLCDSLINTDPREM.cremarks                   ");
                        loInterdepoSql.AppendLine("            when 31 then                            ");
                        loInterdepoSql.AppendLine("             TBLCDSLINTDPREM.cremarks                   ");
                        loInterdepoSql.AppendLine("            else                                    ");
                        loInterdepoSql.AppendLine("             tblcdslinsttrf.cdescription                ");
                        loInterdepoSql.AppendLine("        end as cinsttrnfremark,' ' as Ceasirefno ");
                        // TBLCDSLERRORCDAS appears four times under aliases 1 to 4, one per error
                        // code column. This lets one row show up to four separate descriptions.
                        loInterdepoSql.AppendLine(" from TBLCDSLMARKEThistory TBLCDSLMARKET,TBLCDSLINTERDEPOSITORY,tblcdslinsttrf,TBLCDSLINTDPREM,TBLCDSLCLMAST, TBLCDSLISIN, ");
                        loInterdepoSql.AppendLine(" TBLCDSLERRORCDAS TBLCDSLERRORCDAS1, TBLCDSLERRORCDAS TBLCDSLERRORCDAS2, TBLCDSLERRORCDAS TBLCDSLERRORCDAS3, TBLCDSLERRORCDAS TBLCDSLERRORCDAS4, ");
                        loInterdepoSql.AppendLine(" (select DISTINCT to_char(TBLCDSLSLIPRECO.nserialno) as mslip ");
                        loInterdepoSql.AppendLine("    from TBLCDSLSLIPRECO, TBLCDSLINTERDEPOSITORY ");
                        loInterdepoSql.AppendLine("   where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLINTERDEPOSITORY.nfirmnumber ");
                        loInterdepoSql.AppendLine("     and TBLCDSLSLIPRECO.nserialno = TBLCDSLINTERDEPOSITORY.nserialno) tblslip ");
                        loInterdepoSql.AppendLine(" where TBLCDSLINTERDEPOSITORY.nserialno = tblslip.mslip(+) ");
                        loInterdepoSql.AppendLine(string.Format(" and TBLCDSLINTERDEPOSITORY.DEXECUTIONDATE >= TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loInterdepoSql.AppendLine(string.Format(" and TBLCDSLINTERDEPOSITORY.DEXECUTIONDATE <= TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loInterdepoSql.AppendLine(string.Format(" and TBLCDSLINTERDEPOSITORY.nfirmnumber = {0} ",vFirmnumber));
                        loInterdepoSql.AppendLine(" and TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        loInterdepoSql.AppendLine(" and TBLCDSLINTERDEPOSITORY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        loInterdepoSql.AppendLine(" and TBLCDSLINTERDEPOSITORY.cisincode = TBLCDSLISIN.cisincode(+) ");
                        loInterdepoSql.AppendLine(" and TBLCDSLINTERDEPOSITORY.ntransfercode = tblcdslinsttrf.ntransfercode(+)    ");
                        // The remark row is matched on firm, serial, slip number and client BO id,
                        // all as outer joins, so rows without a remark are kept.
                        loInterdepoSql.AppendLine(" and TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLINTDPREM.nfirmnumber(+)       ");
                        loInterdepoSql.AppendLine("   and TBLCDSLINTERDEPOSITORY.nserialno = TBLCDSLINTDPREM.nserialno(+)         ");
                        loInterdepoSql.AppendLine("   and TBLCDSLINTERDEPOSITORY.cslipno = TBLCDSLINTDPREM.cslipno(+)             ");
                        loInterdepoSql.AppendLine("   and TBLCDSLINTERDEPOSITORY.cclientboid = TBLCDSLINTDPREM.cclientboid(+)             ");
                        // Each error code joins its own alias with (+). An empty or unknown code
                        // leaves only that description null, without affecting the others.
                        loInterdepoSql.AppendLine(" and TBLCDSLINTERDEPOSITORY.cerrorcode1 = TBLCDSLERRORCDAS1.cerrorcode(+) ");
                        loInterdepoSql.AppendLine(" and TBLCDSLINTERDEPOSITORY.cerrorcode2 = TBLCDSLERRORCDAS2.cerrorcode(+) ");
                        loInterdepoSql.AppendLine(" and TBLCDSLINTERDEPOSITORY.cerrorcode3 = TBLCDSLERRORCDAS3.cerrorcode(+) ");
                        loInterdepoSql.AppendLine(" and TBLCDSLINTERDEPOSITORY.cerrorcode4 = TBLCDSLERRORCDAS4.cerrorcode(+) ");
                        // nfiletype 4 marks interdepository rows in TBLCDSLINTERDEPOSITORY.
                        loInterdepoSql.AppendLine(" and TBLCDSLINTERDEPOSITORY.nfiletype = 4 ");
                        loInterdepoSql.AppendLine(" and TBLCDSLINTERDEPOSITORY.ddateofissue = TBLCDSLMARKET.DMARKETRATEASON(+) ");
                        loInterdepoSql.AppendLine(" and TBLCDSLINTERDEPOSITORY.cisincode = TBLCDSLMARKET.cisincode(+) ");
                        loInterdepoSql.AppendLine(" and TBLCDSLMARKET.nexchangeid(+) = 11 ");
                        #endregion

                        if (!string.IsNullOrWhiteSpace(lcCriteria))
                            {
                            loInterdepoSql.AppendLine(string.Format("{0}", lcCriteria));
                            }

                        #region "Interdepository sell"

                        // Separator between the interdepository head and its sell Direct part.
                        loInterdepoDirectSql.AppendLine(" union all ");

                        loInterdepoDirectSql.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER as nfirmnumber,TBLCDSLTRNHISTORYNEW.Cslipno, ");
                        loInterdepoDirectSql.AppendLine(" decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)),-1,'Closure',to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno,  ");
                        loInterdepoDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.CCLIENTBOID as CCLIENTBOID,  ");
                        loInterdepoDirectSql.AppendLine(" TBLCDSLCLMAST.CCLIENTNAME,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,  ");
                        loInterdepoDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.CISINCODE as cisincode,  ");
                        loInterdepoDirectSql.AppendLine(" TBLCDSLISIN.CISINSHORTNAME,  ");
                        loInterdepoDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.NQUANTITY,  ");
                        loInterdepoDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO,  ");
                        loInterdepoDirectSql.AppendLine(" to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO) as cCDSLTRANSACTIONNO,  ");
                        loInterdepoDirectSql.AppendLine(" ' ' as csflag,   ");
                        loInterdepoDirectSql.AppendLine(" ' ' as ccmid,   ");
                        loInterdepoDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERDP as CCOUNTERDPID,      ");
                        loInterdepoDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERBENID as COUNTERBENID,   ");
                        loInterdepoDirectSql.AppendLine(" ' ' as CCOUNTERBOID,     ");
                        loInterdepoDirectSql.AppendLine(" ' ' as CEARLYPAYINBOID,  ");
                        loInterdepoDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as ddateofissue,  ");
                        loInterdepoDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as DTRANSACTIONDATE,  ");
                        loInterdepoDirectSql.AppendLine(" 3 as nentrymethod,  ");
                        loInterdepoDirectSql.AppendLine(" 'Direct' as cRflag,  ");
                        // The alias here is mslip rather than cmslip. In a union the result names
                        // come from the first select, so this alias only matters when this select
                        // comes first, which never happens for the sell part.
                        loInterdepoDirectSql.AppendLine(" '0' as mslip,         ");
                        loInterdepoDirectSql.AppendLine(" 0 as NBATCHNO,      ");
                        loInterdepoDirectSql.AppendLine(" ' ' as CMAKER,      ");
                        loInterdepoDirectSql.AppendLine(" ' ' as CCHECKER,    ");
                        loInterdepoDirectSql.AppendLine(" ' ' as CRECHECKER,    ");
                        loInterdepoDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.NFEESCODE as NFEESCODE,  ");
                        loInterdepoDirectSql.AppendLine(string.Format(" nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,  ",vFirmnumber));
                        loInterdepoDirectSql.AppendLine("        TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLTRNHISTORYNEW.nexchangeid),0) As NCDSLRATEAPPLICABLE,  ");
                        loInterdepoDirectSql.AppendLine(string.Format(" nvl(TBLCDSLTRNHISTORYNEW.nquantity, 0) *  nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,  ",vFirmnumber));
                        loInterdepoDirectSql.AppendLine("         TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLTRNHISTORYNEW.nexchangeid),0) as nclvalue,  ");
                        loInterdepoDirectSql.AppendLine(" to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) as cstatussucess,  ");
                        loInterdepoDirectSql.AppendLine(" TBLCDSLERRORCDAS1.cerrordescription as cerrordesc1,  ");
                        loInterdepoDirectSql.AppendLine(" ' ' as cerrordesc2,   ");
                        loInterdepoDirectSql.AppendLine(" ' ' as cerrordesc3,   ");
                        loInterdepoDirectSql.AppendLine(" ' ' as cerrordesc4,   ");
                        loInterdepoDirectSql.AppendLine(" '1' as cflag,          ");
                        loInterdepoDirectSql.AppendLine(" '3Interdepository' as csubflag,  ");
                        loInterdepoDirectSql.AppendLine(" 0 as NTRANSACTION,              ");
                        loInterdepoDirectSql.AppendLine(" 0 as NSUBTRANSACTION,           ");
                        loInterdepoDirectSql.AppendLine(" 0 as NQUANTITYPASSED ,' ' as cinsttrnfremark ,Ceasirefno as Ceasirefno           ");
                        loInterdepoDirectSql.AppendLine(" From TBLCDSLMARKEThistory TBLCDSLMARKET,    ");
                        loInterdepoDirectSql.AppendLine("   TBLCDSLTRNHISTORYNEW,             ");
                        loInterdepoDirectSql.AppendLine("  TBLCDSLCLMAST,                     ");
                        loInterdepoDirectSql.AppendLine("  TBLCDSLISIN,                       ");
                        loInterdepoDirectSql.AppendLine("  TBLCDSLERRORCDAS TBLCDSLERRORCDAS1,            ");
                        loInterdepoDirectSql.AppendLine("  ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as cINSTRUCTIONREFERENCENO  ");
                        loInterdepoDirectSql.AppendLine("      from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW   ");
                        loInterdepoDirectSql.AppendLine(string.Format(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        loInterdepoDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loInterdepoDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        // Interdepository sell history rows are those with fee code 17, excluding
                        // type -10.
                        loInterdepoDirectSql.AppendLine("       and (NFEESCODE = 17 )  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10   ");
                        // References are subtracted from TBLCDSLINTERDEPOSITORY for the same firm
                        // and dates, with no nfiletype condition.
                        loInterdepoDirectSql.AppendLine("    minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO  ");
                        loInterdepoDirectSql.AppendLine("    from TBLCDSLINTERDEPOSITORY  ");
                        loInterdepoDirectSql.AppendLine(string.Format("  where TBLCDSLINTERDEPOSITORY.nfirmnumber = {0}  ",vFirmnumber));
                        loInterdepoDirectSql.AppendLine(string.Format("  and TBLCDSLINTERDEPOSITORY.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loInterdepoDirectSql.AppendLine(string.Format("  and TBLCDSLINTERDEPOSITORY.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loInterdepoDirectSql.AppendLine("     and TBLCDSLINTERDEPOSITORY.CINSTRUCTIONREFERENCENO is not null)))) tbldirect  ");
                        loInterdepoDirectSql.AppendLine(" where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER   ");
                        loInterdepoDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID  ");
                        loInterdepoDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE   ");
                        loInterdepoDirectSql.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >=  TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loInterdepoDirectSql.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <= TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loInterdepoDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                        loInterdepoDirectSql.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        loInterdepoDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.ncdsltransactionno = tbldirect.cINSTRUCTIONREFERENCENO   ");
                        // The error outer join and the fee-code repeat share one line. The closing
                        // parenthesis ends the core WHERE group before the market-history joins.
                        loInterdepoDirectSql.AppendLine(" and to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) =  TBLCDSLERRORCDAS1.cerrorcode(+) And (NFEESCODE = 17  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10  )) ");
                        loInterdepoDirectSql.AppendLine(" AND TBLCDSLTRNHISTORYNEW.dtransactiondate = TBLCDSLMARKET.DMARKETRATEASON(+)  ");
                        loInterdepoDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLMARKET.cisincode(+)  ");
                        loInterdepoDirectSql.AppendLine(" and TBLCDSLMARKET.nexchangeid(+) = 11  ");
                        #endregion

                        if (!string.IsNullOrWhiteSpace(lcCriteria))
                            {
                            loInterdepoDirectSql.AppendLine(string.Format("{0}", lcCriteria));
                            }

                        }
                    if (vOption == "P" || vOption == "B")
                        {
                        #region "Interdepository buy"
                        // Separator only for "B"; with "P" the interdepository query starts with
                        // this buy select.
                        if (vOption == "B")
                            {
                            loInterdepoDirectSql.AppendLine(" union all  ");
                            }

                        loInterdepoDirectSql.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER as nfirmnumber,TBLCDSLTRNHISTORYNEW.Cslipno,  ");
                        loInterdepoDirectSql.AppendLine("  decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)),-1,'Closure',to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno, ");
                        loInterdepoDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CCLIENTBOID as CCLIENTBOID,  ");
                        loInterdepoDirectSql.AppendLine("  TBLCDSLCLMAST.CCLIENTNAME, TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,                       ");
                        loInterdepoDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CISINCODE as cisincode,      ");
                        loInterdepoDirectSql.AppendLine("  TBLCDSLISIN.CISINSHORTNAME,                       ");
                        loInterdepoDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.NQUANTITY,                   ");
                        loInterdepoDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO,      ");
                        loInterdepoDirectSql.AppendLine("  to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO) as cCDSLTRANSACTIONNO,  ");
                        loInterdepoDirectSql.AppendLine("  ' ' as csflag,    ");
                        loInterdepoDirectSql.AppendLine("  ' ' as ccmid,     ");
                        loInterdepoDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CCOUNTERDP as CCOUNTERDPID,             ");
                        loInterdepoDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CCOUNTERBENID as COUNTERBENID,          ");
                        loInterdepoDirectSql.AppendLine("  ' ' as CCOUNTERBOID,                                     ");
                        loInterdepoDirectSql.AppendLine("  ' ' as CEARLYPAYINBOID,                                  ");
                        loInterdepoDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as ddateofissue,       ");
                        loInterdepoDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as DTRANSACTIONDATE,   ");
                        loInterdepoDirectSql.AppendLine("  3 as nentrymethod,  ");
                        loInterdepoDirectSql.AppendLine("  'Direct' as cRflag, ");
                        loInterdepoDirectSql.AppendLine("  '0' as cmslip,        ");
                        loInterdepoDirectSql.AppendLine("  0 as NBATCHNO,      ");
                        loInterdepoDirectSql.AppendLine("  ' ' as CMAKER,      ");
                        loInterdepoDirectSql.AppendLine("  ' ' as CCHECKER,    ");
                        loInterdepoDirectSql.AppendLine("  ' ' as CRECHECKER,  ");
                        loInterdepoDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.NFEESCODE as NFEESCODE,  ");
                        loInterdepoDirectSql.AppendLine(string.Format("  nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,TBLCDSLTRNHISTORYNEW.cisincode,  ",vFirmnumber));
                        loInterdepoDirectSql.AppendLine("      TBLCDSLTRNHISTORYNEW.nexchangeid),0) As NCDSLRATEAPPLICABLE,  ");
                        // Buy value is quantity times rate, each null replaced by 0, the same
                        // formula as the sell side.
                        loInterdepoDirectSql.AppendLine(string.Format("  nvl(TBLCDSLTRNHISTORYNEW.nquantity, 0) * nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW. DTRANSACTIONDATE,  ",vFirmnumber));
                        loInterdepoDirectSql.AppendLine("       TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLTRNHISTORYNEW.nexchangeid), 0) as nclvalue,  ");
                        loInterdepoDirectSql.AppendLine("  to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) as cstatussucess,  ");
                        loInterdepoDirectSql.AppendLine("  TBLCDSLERRORCDAS1.cerrordescription as cerrordesc1,  ");
                        loInterdepoDirectSql.AppendLine("  ' ' as cerrordesc2,    ");
                        loInterdepoDirectSql.AppendLine("  ' ' as cerrordesc3,    ");
                        loInterdepoDirectSql.AppendLine("  ' ' as cerrordesc4,    ");
                        // cflag '2' marks these rows as buy side within the Interdepository
                        // category.
                        loInterdepoDirectSql.AppendLine("  '2' as cflag,          ");
                        loInterdepoDirectSql.AppendLine("  '3Interdepository' as csubflag,  ");
                        loInterdepoDirectSql.AppendLine("  0 as NTRANSACTION,     ");
                        loInterdepoDirectSql.AppendLine("  0 as NSUBTRANSACTION,  ");

                        loInterdepoDirectSql.AppendLine("  0 as NQUANTITYPASSED, ' ' as cinsttrnfremark,Ceasirefno as Ceasirefno    ");
                        loInterdepoDirectSql.AppendLine(" From TBLCDSLMARKEThistory TBLCDSLMARKET, TBLCDSLTRNHISTORYNEW,  ");
                        loInterdepoDirectSql.AppendLine("  TBLCDSLCLMAST, TBLCDSLISIN,  TBLCDSLERRORCDAS TBLCDSLERRORCDAS1,  ");
                        loInterdepoDirectSql.AppendLine("  ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as cINSTRUCTIONREFERENCENO  ");
                        loInterdepoDirectSql.AppendLine("      from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW  ");
                        loInterdepoDirectSql.AppendLine(string.Format(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        loInterdepoDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loInterdepoDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        // Interdepository buy history rows use fee code 16, against 17 for the
                        // sell side.
                        loInterdepoDirectSql.AppendLine("       and (NFEESCODE = 16 )  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10   ");
                        loInterdepoDirectSql.AppendLine("    minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO  ");
                        loInterdepoDirectSql.AppendLine("  from TBLCDSLINTERDEPOSITORY  ");
                        loInterdepoDirectSql.AppendLine(string.Format("  where TBLCDSLINTERDEPOSITORY.nfirmnumber = {0} ",vFirmnumber));
                        loInterdepoDirectSql.AppendLine(string.Format("   and TBLCDSLINTERDEPOSITORY.dexecutiondate >=  TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loInterdepoDirectSql.AppendLine(string.Format("    and TBLCDSLINTERDEPOSITORY.dexecutiondate <=  TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loInterdepoDirectSql.AppendLine("   and TBLCDSLINTERDEPOSITORY.CINSTRUCTIONREFERENCENO is not null)))) tbldirect  ");
                        loInterdepoDirectSql.AppendLine(" where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER   ");
                        loInterdepoDirectSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID   ");
                        loInterdepoDirectSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE   ");
                        loInterdepoDirectSql.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >= TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loInterdepoDirectSql.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <=TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loInterdepoDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                        loInterdepoDirectSql.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        loInterdepoDirectSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.ncdsltransactionno =  tbldirect.cINSTRUCTIONREFERENCENO    ");
                        loInterdepoDirectSql.AppendLine("  and to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) =  TBLCDSLERRORCDAS1.cerrorcode(+) ");
                        loInterdepoDirectSql.AppendLine("  And (NFEESCODE = 16  )  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ) ");
                        loInterdepoDirectSql.AppendLine("  AND TBLCDSLTRNHISTORYNEW.dtransactiondate = TBLCDSLMARKET.DMARKETRATEASON(+)            ");
                        loInterdepoDirectSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLMARKET.cisincode(+)                         ");
                        loInterdepoDirectSql.AppendLine("  and TBLCDSLMARKET.nexchangeid(+) = 11                                               ");


                        #endregion

                        if (!string.IsNullOrWhiteSpace(lcCriteria))
                            {
                            loInterdepoDirectSql.AppendLine(string.Format("{0}", lcCriteria));
                            }

                        }

                    }
                #endregion

                #region "Dummy Normal - Interdepository"
                else
                    {
                    // Placeholder head for Interdepository when vFiletype is not 3, keeping the
                    // InterdepoTable column list.
                    loInterdepoSql.AppendLine(" select 0 as nfirmnumber,' ' as Cslipno, ");
                    loInterdepoSql.AppendLine("'0' as CSERIALNO, ");
                    loInterdepoSql.AppendLine("' ' as cclientboid, ");
                    loInterdepoSql.AppendLine("' ' as cclientname,' ' as cbranchcode,' ' as cfamilycode,' ' as cgroupcode, ");
                    loInterdepoSql.AppendLine("' ' as CISINCODE, ");
                    loInterdepoSql.AppendLine("' ' as cisinshortname, ");
                    loInterdepoSql.AppendLine("0 as nquantity, ");
                    loInterdepoSql.AppendLine("' ' as CSETTLENO, ");
                    loInterdepoSql.AppendLine("' ' as CCDSLTRANSACTIONNO, ");
                    loInterdepoSql.AppendLine("' ' as csflag, ");
                    loInterdepoSql.AppendLine("' ' as ccmid,  ");
                    loInterdepoSql.AppendLine("' ' as CCOUNTERDPID, ");
                    loInterdepoSql.AppendLine("' ' as counterbenid, ");
                    loInterdepoSql.AppendLine("' ' as CCOUNTERBOID, ");
                    loInterdepoSql.AppendLine("' ' as CEARLYPAYINBOID, ");
                    loInterdepoSql.AppendLine("null as ddateofissue,       ");
                    loInterdepoSql.AppendLine("null as DTRANSACTIONDATE, ");
                    loInterdepoSql.AppendLine("0 as nentrymethod,       ");
                    loInterdepoSql.AppendLine("' ' as cRflag, ");
                    loInterdepoSql.AppendLine("' ' as cmslip,              ");
                    loInterdepoSql.AppendLine("0 as NBATCHNO,     ");
                    loInterdepoSql.AppendLine("' ' as CMAKER,         ");
                    loInterdepoSql.AppendLine("' ' as CCHECKER,     ");
                    loInterdepoSql.AppendLine("' 'as CRECHECKER, ");
                    loInterdepoSql.AppendLine("0 as nfeescode,                       ");
                    loInterdepoSql.AppendLine("0 As NCDSLRATEAPPLICABLE, ");
                    loInterdepoSql.AppendLine(" 0 as nclvalue, ");
                    loInterdepoSql.AppendLine("' ' as cstatussucess,           ");
                    loInterdepoSql.AppendLine("' ' as cerrordesc1,      ");
                    loInterdepoSql.AppendLine("' ' as cerrordesc2,                             ");
                    loInterdepoSql.AppendLine("' ' as cerrordesc3,                             ");
                    loInterdepoSql.AppendLine("' ' as cerrordesc4,                             ");
                    loInterdepoSql.AppendLine("'1' as cflag,                                   ");
                    loInterdepoSql.AppendLine("'3Interdepository' as csubflag,                       ");
                    loInterdepoSql.AppendLine("0 as NTRANSACTION,       ");
                    loInterdepoSql.AppendLine("0 as NSUBTRANSACTION, ");
                    loInterdepoSql.AppendLine("0 as NQUANTITYPASSED   ,' ' as cinsttrnfremark ,' ' as Ceasirefno  ");
                    loInterdepoSql.AppendLine("from  TBLCDSLINTERDEPOSITORY where nfirmnumber=-1          ");

                    loInterdepoDirectSql.AppendLine(" union ");
                    loInterdepoDirectSql.AppendLine(" select 0 as nfirmnumber,' ' as Cslipno, ");
                    loInterdepoDirectSql.AppendLine("'0' as CSERIALNO, ");
                    loInterdepoDirectSql.AppendLine("' ' as cclientboid, ");
                    loInterdepoDirectSql.AppendLine("' ' as cclientname,' ' as cbranchcode,' ' as cfamilycode,' ' as cgroupcode, ");
                    loInterdepoDirectSql.AppendLine("' ' as CISINCODE, ");
                    loInterdepoDirectSql.AppendLine("' ' as cisinshortname, ");
                    loInterdepoDirectSql.AppendLine("0 as nquantity, ");
                    loInterdepoDirectSql.AppendLine("' ' as CSETTLENO, ");
                    loInterdepoDirectSql.AppendLine("' ' as CCDSLTRANSACTIONNO, ");
                    loInterdepoDirectSql.AppendLine("' ' as csflag, ");
                    loInterdepoDirectSql.AppendLine("' ' as ccmid,  ");
                    loInterdepoDirectSql.AppendLine("' ' as CCOUNTERDPID, ");
                    loInterdepoDirectSql.AppendLine("' ' as counterbenid, ");
                    loInterdepoDirectSql.AppendLine("' ' as CCOUNTERBOID, ");
                    loInterdepoDirectSql.AppendLine("' ' as CEARLYPAYINBOID, ");
                    loInterdepoDirectSql.AppendLine("null as ddateofissue,       ");
                    loInterdepoDirectSql.AppendLine("null as DTRANSACTIONDATE, ");
                    loInterdepoDirectSql.AppendLine("0 as nentrymethod,       ");
                    loInterdepoDirectSql.AppendLine("' ' as cRflag, ");
                    loInterdepoDirectSql.AppendLine("' ' as cmslip,              ");
                    loInterdepoDirectSql.AppendLine("0 as NBATCHNO,     ");
                    loInterdepoDirectSql.AppendLine("' ' as CMAKER,         ");
                    loInterdepoDirectSql.AppendLine("' ' as CCHECKER,     ");
                    loInterdepoDirectSql.AppendLine("' 'as CRECHECKER, ");
                    loInterdepoDirectSql.AppendLine("0 as nfeescode,                       ");
                    loInterdepoDirectSql.AppendLine("0 As NCDSLRATEAPPLICABLE, ");
                    loInterdepoDirectSql.AppendLine(" 0 as nclvalue, ");
                    loInterdepoDirectSql.AppendLine("' ' as cstatussucess,           ");
                    loInterdepoDirectSql.AppendLine("' ' as cerrordesc1,      ");
                    loInterdepoDirectSql.AppendLine("' ' as cerrordesc2,                             ");
                    loInterdepoDirectSql.AppendLine("' ' as cerrordesc3,                             ");
                    loInterdepoDirectSql.AppendLine("' ' as cerrordesc4,                             ");
                    loInterdepoDirectSql.AppendLine("'1' as cflag,                                   ");
                    loInterdepoDirectSql.AppendLine("'3Interdepository' as csubflag,                       ");
                    loInterdepoDirectSql.AppendLine("0 as NTRANSACTION,       ");
                    loInterdepoDirectSql.AppendLine("0 as NSUBTRANSACTION, ");
                    loInterdepoDirectSql.AppendLine("0 as NQUANTITYPASSED  ,' ' as cinsttrnfremark ,' ' as Ceasirefno            ");
                    loInterdepoDirectSql.AppendLine("from  TBLCDSLINTERDEPOSITORY where nfirmnumber=-1          ");

                    }
                #endregion

                #region "Normal - Early Payin"
                // Only filetype 4 builds real Early Pay-In parts. Unlike the other categories, a
                // filetype of 4 with an option other than "S" or "B" still produces only the
                // placeholder, through the inner else.
                if (vFiletype == 4)
                    {
                    // Early pay-in has a sell side only. There is no "P" block, so "B" gives the
                    // same parts as "S".
                    if (vOption == "S" || vOption == "B")
                        {
                        #region "EarlyPayinsell"
                        // Early pay-in head. It reads TBLCDSLONMARKET with nfiletype 10, with the
                        // same joins and rate formula as the On Market head.
                        loEarlyPaySql.AppendLine("select TBLCDSLONMARKET.NFIRMNUMBER as nfirmnumber,tblcdslonmarket.Cslipno, ");
                        loEarlyPaySql.AppendLine(" decode(sign(TBLCDSLONMARKET.NSERIALNO),-1,'Closure',to_char(TBLCDSLONMARKET.NSERIALNO)) as CSERIALNO,  ");
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET.cclientboid as cclientboid, ");
                        loEarlyPaySql.AppendLine(" TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,                  ");
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET.CISINCODE as CISINCODE,     ");
                        loEarlyPaySql.AppendLine(" TBLCDSLISIN.cisinshortname,                 ");
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET.nquantity as nquantity,     ");
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET.CSETTLEMENTTYPE as CSETTLENO,  ");
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET.CINSTRUCTIONREFERENCENO as CCDSLTRANSACTIONNO,  ");
                        loEarlyPaySql.AppendLine(" ' ' as Csflag,                ");
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET.CCMID as ccmid,   ");
                        loEarlyPaySql.AppendLine(" ' ' as CCOUNTERDPID,          ");
                        loEarlyPaySql.AppendLine(" ' ' as counterbenid,          ");
                        loEarlyPaySql.AppendLine(" ' ' as CCOUNTERBOID,          ");
                        // The early pay-in BO id is reported from the instruction row. Direct
                        // parts fill it with a space.
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET.CEARLYPAYINBOID as CEARLYPAYINBOID,  ");
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET.ddateofissue as ddateofissue,       ");
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET.dexecutiondate as DTRANSACTIONDATE, ");
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET.nentrymethod as nentrymethod,       ");
                        loEarlyPaySql.AppendLine(" decode(TBLCDSLONMARKET.nEntrymethod, 0, 'Manual', 1, 'Import', 2, 'ASP') as CRflag,  ");
                        loEarlyPaySql.AppendLine(" tblslip.mslip as Cmslip,              ");
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET.NBATCHNO as NBATCHNO,     ");
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET.CMAKER as CMAKER,         ");
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET.CCHECKER as CCHECKER,     ");
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET.CRECHECKER as CRECHECKER, ");
                        loEarlyPaySql.AppendLine(" 9 as nfeescode,  ");
                        loEarlyPaySql.AppendLine(string.Format(" nvl(dpcdsl.fn_marketclrate({0},TBLCDSLONMARKET.ddateofissue,TBLCDSLONMARKET.cisincode,   ",vFirmnumber));
                        loEarlyPaySql.AppendLine("                            TBLCDSLONMARKET.nexchangeid),0) As NCDSLRATEAPPLICABLE, ");
                        loEarlyPaySql.AppendLine(string.Format(" nvl(TBLCDSLONMARKET.nquantity, 0) * nvl(dpcdsl.fn_marketclrate({0}, TBLCDSLONMARKET.ddateofissue,     ",vFirmnumber));
                        loEarlyPaySql.AppendLine("                            TBLCDSLONMARKET.cisincode,TBLCDSLONMARKET.nexchangeid),0) as nclvalue,   ");
                        loEarlyPaySql.AppendLine(" CCDSLPROBABLESTATUS as cstatussucess,  ");
                        loEarlyPaySql.AppendLine(" TBLCDSLERRORCDAS.cerrordescription as cerrordesc1,  ");
                        loEarlyPaySql.AppendLine(" ' ' as cerrordesc2, ");
                        loEarlyPaySql.AppendLine(" ' ' as cerrordesc3, ");
                        loEarlyPaySql.AppendLine(" ' ' as cerrordesc4, ");
                        loEarlyPaySql.AppendLine(" '1' as cflag,       ");
                        loEarlyPaySql.AppendLine(" '4Early pay-In' as csubflag,  ");
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET.NTRANSACTION as NTRANSACTION,  ");
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET.NSUBTRANSACTION as NSUBTRANSACTION,  ");
                        loEarlyPaySql.AppendLine(" NQUANTITYPASSED as NQUANTITYPASSED ,' ' as cinsttrnfremark,' ' as Ceasirefno  ");
                        loEarlyPaySql.AppendLine(" from TBLCDSLMARKEThistory TBLCDSLMARKET,  ");
                        loEarlyPaySql.AppendLine(" TBLCDSLONMARKET, TBLCDSLCLMAST,TBLCDSLISIN,  ");
                        loEarlyPaySql.AppendLine(" TBLCDSLERRORCDAS,                        ");
                        loEarlyPaySql.AppendLine("   (select DISTINCT to_char(TBLCDSLSLIPRECO.nserialno) as mslip  ");
                        loEarlyPaySql.AppendLine("    from TBLCDSLSLIPRECO, TBLCDSLONMARKET  ");
                        loEarlyPaySql.AppendLine("   where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLONMARKET.nfirmnumber  ");
                        loEarlyPaySql.AppendLine("     and TBLCDSLSLIPRECO.nserialno = TBLCDSLONMARKET.nserialno) tblslip  ");
                        loEarlyPaySql.AppendLine(" where TBLCDSLONMARKET.nserialno = tblslip.mslip(+)  ");
                        loEarlyPaySql.AppendLine(string.Format(" and TBLCDSLONMARKET.DEXECUTIONDATE >=  TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loEarlyPaySql.AppendLine(string.Format(" and TBLCDSLONMARKET.DEXECUTIONDATE <=  TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loEarlyPaySql.AppendLine(string.Format(" and TBLCDSLONMARKET.nfirmnumber =  {0} ",vFirmnumber));
                        loEarlyPaySql.AppendLine(" and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                        loEarlyPaySql.AppendLine(" and TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                        loEarlyPaySql.AppendLine(" and TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode(+)     ");
                        loEarlyPaySql.AppendLine(" AND TBLCDSLONMARKET.ccdslprobablestatus = TBLCDSLERRORCDAS.CERRORCODE(+)  ");
                        // nfiletype 10 separates early pay-in rows from the On Market rows, which
                        // use nfiletype 3 in the same table.
                        loEarlyPaySql.AppendLine(" and TBLCDSLONMARKET.nfiletype = 10                                ");
                        loEarlyPaySql.AppendLine(" and TBLCDSLONMARKET.ddateofissue = TBLCDSLMARKET.DMARKETRATEASON(+)   ");
                        loEarlyPaySql.AppendLine(" and TBLCDSLONMARKET.cisincode = TBLCDSLMARKET.cisincode(+)            ");
                        loEarlyPaySql.AppendLine(" and TBLCDSLMARKET.nexchangeid(+) = 11                             ");

                        #endregion

                        if (!string.IsNullOrWhiteSpace(lcCriteria))
                            {
                            loEarlyPaySql.AppendLine(string.Format("{0}", lcCriteria));
                            }

                        #region "Early pay-In sell"

                        // Separator between the early pay-in head and its Direct part.
                        loEarlyPayDirectSql.AppendLine(" union all ");

                        loEarlyPayDirectSql.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER as nfirmnumber,TBLCDSLTRNHISTORYNEW.Cslipno, ");
                        loEarlyPayDirectSql.AppendLine("   decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)), -1, 'Closure',to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno, ");
                        loEarlyPayDirectSql.AppendLine("   TBLCDSLTRNHISTORYNEW.CCLIENTBOID as CCLIENTBOID, ");
                        loEarlyPayDirectSql.AppendLine("   TBLCDSLCLMAST.CCLIENTNAME,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,                       ");
                        loEarlyPayDirectSql.AppendLine("   TBLCDSLTRNHISTORYNEW.CISINCODE as cisincode,     ");
                        loEarlyPayDirectSql.AppendLine("   TBLCDSLISIN.CISINSHORTNAME,                      ");
                        loEarlyPayDirectSql.AppendLine("   TBLCDSLTRNHISTORYNEW.NQUANTITY,                  ");
                        loEarlyPayDirectSql.AppendLine("   TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO,     ");
                        loEarlyPayDirectSql.AppendLine("   to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO) as cCDSLTRANSACTIONNO, ");
                        loEarlyPayDirectSql.AppendLine("   ' ' as csflag, ");
                        loEarlyPayDirectSql.AppendLine("   ' ' as ccmid,  ");
                        loEarlyPayDirectSql.AppendLine("   TBLCDSLTRNHISTORYNEW.CCOUNTERDP as CCOUNTERDPID,    ");
                        loEarlyPayDirectSql.AppendLine("   TBLCDSLTRNHISTORYNEW.CCOUNTERBENID as COUNTERBENID, ");
                        loEarlyPayDirectSql.AppendLine("   ' ' as CCOUNTERBOID,                            ");
                        loEarlyPayDirectSql.AppendLine("   ' ' as CEARLYPAYINBOID,                         ");
                        loEarlyPayDirectSql.AppendLine("   TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as ddateofissue, ");
                        loEarlyPayDirectSql.AppendLine("   TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as DTRANSACTIONDATE, ");
                        loEarlyPayDirectSql.AppendLine("   3 as nentrymethod,   ");
                        loEarlyPayDirectSql.AppendLine("   'Direct' as cRflag,  ");
                        loEarlyPayDirectSql.AppendLine("   '0' as cmslip,         ");
                        loEarlyPayDirectSql.AppendLine("   0 as NBATCHNO,       ");
                        loEarlyPayDirectSql.AppendLine("   ' ' as CMAKER,       ");
                        loEarlyPayDirectSql.AppendLine("   ' ' as CCHECKER,     ");
                        loEarlyPayDirectSql.AppendLine("   ' ' as CRECHECKER,   ");
                        loEarlyPayDirectSql.AppendLine("   TBLCDSLTRNHISTORYNEW.NFEESCODE as NFEESCODE, ");
                        loEarlyPayDirectSql.AppendLine(string.Format(" nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,TBLCDSLTRNHISTORYNEW.cisincode, ",vFirmnumber));
                        loEarlyPayDirectSql.AppendLine("   TBLCDSLTRNHISTORYNEW.nexchangeid),0) As NCDSLRATEAPPLICABLE, ");
                        loEarlyPayDirectSql.AppendLine(string.Format(" nvl(TBLCDSLTRNHISTORYNEW.nquantity, 0) * nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE, ",vFirmnumber));
                        loEarlyPayDirectSql.AppendLine("   TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLTRNHISTORYNEW.nexchangeid),0) as nclvalue, ");
                        loEarlyPayDirectSql.AppendLine("   to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) as cstatussucess, ");
                        loEarlyPayDirectSql.AppendLine("   TBLCDSLERRORCDAS1.cerrordescription as cerrordesc1, ");
                        loEarlyPayDirectSql.AppendLine("   ' ' as cerrordesc2, ");
                        loEarlyPayDirectSql.AppendLine("   ' ' as cerrordesc3, ");
                        loEarlyPayDirectSql.AppendLine("   ' ' as cerrordesc4, ");
                        loEarlyPayDirectSql.AppendLine("   '1' as cflag,       ");
                        loEarlyPayDirectSql.AppendLine("   '4Early Pay-In' as csubflag, ");
                        loEarlyPayDirectSql.AppendLine("   0 as NTRANSACTION,   ");
                        loEarlyPayDirectSql.AppendLine("   0 as NSUBTRANSACTION, ");
                        loEarlyPayDirectSql.AppendLine("   0 as NQUANTITYPASSED ,' ' as cinsttrnfremark,Ceasirefno as Ceasirefno ");
                        loEarlyPayDirectSql.AppendLine("   From TBLCDSLMARKEThistory TBLCDSLMARKET, TBLCDSLTRNHISTORYNEW, ");
                        loEarlyPayDirectSql.AppendLine(" TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLERRORCDAS TBLCDSLERRORCDAS1, ");
                        loEarlyPayDirectSql.AppendLine(" ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as cINSTRUCTIONREFERENCENO ");
                        loEarlyPayDirectSql.AppendLine("     from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW ");
                        loEarlyPayDirectSql.AppendLine(string.Format(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        loEarlyPayDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >=  TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loEarlyPayDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <=  TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        // History rows qualify with fee code 23 and transaction code 2277, or with
                        // fee code 0, transaction code 2277, type 4 and cincludetransaction Y.
                        // Type -10 is excluded.
                        loEarlyPayDirectSql.AppendLine("  and ((NFEESCODE = 23 and TBLCDSLTRNHISTORYNEW.Ntransactioncode = 2277) or  (NFEESCODE = 0 and ");
                        loEarlyPayDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.Ntransactioncode = 2277 and  ntransactiontype = 4 and cincludetransaction = 'Y'))  ");
                        loEarlyPayDirectSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10  ");
                        // Subtracts TBLCDSLONMARKET references with nfiletype 10 only, so On
                        // Market references with nfiletype 3 do not remove early pay-in history
                        // rows.
                        loEarlyPayDirectSql.AppendLine("   minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO ");
                        loEarlyPayDirectSql.AppendLine("           from TBLCDSLONMARKET ");
                        loEarlyPayDirectSql.AppendLine(string.Format(" where TBLCDSLONMARKET.nfirmnumber = {0} ",vFirmnumber));
                        loEarlyPayDirectSql.AppendLine(string.Format(" and TBLCDSLONMARKET.dexecutiondate >=  TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loEarlyPayDirectSql.AppendLine(string.Format(" and TBLCDSLONMARKET.dexecutiondate <=  TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loEarlyPayDirectSql.AppendLine(" and TBLCDSLONMARKET.nfiletype = 10 ");
                        loEarlyPayDirectSql.AppendLine(" and TBLCDSLONMARKET.CINSTRUCTIONREFERENCENO is not null)))) tbldirect ");
                        loEarlyPayDirectSql.AppendLine("  where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER  ");
                        loEarlyPayDirectSql.AppendLine("  And TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID ");
                        loEarlyPayDirectSql.AppendLine("  And TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE      ");
                        loEarlyPayDirectSql.AppendLine(string.Format(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >=  TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loEarlyPayDirectSql.AppendLine(string.Format(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <=  TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loEarlyPayDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                        loEarlyPayDirectSql.AppendLine(string.Format("  And TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        loEarlyPayDirectSql.AppendLine("  And TBLCDSLTRNHISTORYNEW.ncdsltransactionno =  tbldirect.cINSTRUCTIONREFERENCENO  ");
                        loEarlyPayDirectSql.AppendLine("  and to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) =   TBLCDSLERRORCDAS1.cerrorcode(+)  ");
                        loEarlyPayDirectSql.AppendLine("  and ((NFEESCODE = 23 and TBLCDSLTRNHISTORYNEW.Ntransactioncode = 2277) or  (NFEESCODE = 0 and ");
                        loEarlyPayDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.Ntransactioncode = 2277 and  ntransactiontype = 4 and cincludetransaction = 'Y'))  ");
                        loEarlyPayDirectSql.AppendLine("   and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ) ");
                        loEarlyPayDirectSql.AppendLine("  AND TBLCDSLTRNHISTORYNEW.dtransactiondate = TBLCDSLMARKET.DMARKETRATEASON(+) ");
                        loEarlyPayDirectSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLMARKET.cisincode(+) ");
                        loEarlyPayDirectSql.AppendLine("  and TBLCDSLMARKET.nexchangeid(+) = 11 ");
                        #endregion

                        if (!string.IsNullOrWhiteSpace(lcCriteria))
                            {
                            // Client filters for the early pay-in Direct part, appended after the
                            // market-history joins.
                            loEarlyPayDirectSql.AppendLine(string.Format("{0}", lcCriteria));
                            }

                        }

                    else
                        {
                        // Reached when vFiletype is 4 but vOption is not "S" or "B", for example
                        // "P". The head gets the placeholder and the Direct builder stays empty,
                        // so EarlyPayTable gets the placeholder select alone.
                        loEarlyPaySql.AppendLine(" select 0 as nfirmnumber,' ' as Cslipno, ");
                        loEarlyPaySql.AppendLine("'0' as CSERIALNO, ");
                        loEarlyPaySql.AppendLine("' ' as cclientboid, ");
                        loEarlyPaySql.AppendLine("' ' as cclientname,' ' as cbranchcode,' ' as cfamilycode,' ' as cgroupcode, ");
                        loEarlyPaySql.AppendLine("' ' as CISINCODE, ");
                        loEarlyPaySql.AppendLine("' ' as cisinshortname, ");
                        loEarlyPaySql.AppendLine("0 as nquantity, ");
                        loEarlyPaySql.AppendLine("' ' as CSETTLENO, ");
                        loEarlyPaySql.AppendLine("' ' as CCDSLTRANSACTIONNO, ");
                        loEarlyPaySql.AppendLine("' ' as csflag, ");
                        loEarlyPaySql.AppendLine("' ' as ccmid,  ");
                        loEarlyPaySql.AppendLine("' ' as CCOUNTERDPID, ");
                        loEarlyPaySql.AppendLine("' ' as counterbenid, ");
                        loEarlyPaySql.AppendLine("' ' as CCOUNTERBOID, ");
                        loEarlyPaySql.AppendLine("' ' as CEARLYPAYINBOID, ");
                        loEarlyPaySql.AppendLine("null as ddateofissue,       ");
                        loEarlyPaySql.AppendLine("null as DTRANSACTIONDATE, ");
                        loEarlyPaySql.AppendLine("0 as nentrymethod,       ");
                        loEarlyPaySql.AppendLine("' ' as cRflag, ");
                        loEarlyPaySql.AppendLine("' ' as cmslip,              ");
                        loEarlyPaySql.AppendLine("0 as NBATCHNO,     ");
                        loEarlyPaySql.AppendLine("' ' as CMAKER,         ");
                        loEarlyPaySql.AppendLine("' ' as CCHECKER,     ");
                        loEarlyPaySql.AppendLine("' 'as CRECHECKER, ");
                        loEarlyPaySql.AppendLine("0 as nfeescode,                       ");
                        loEarlyPaySql.AppendLine("0 As NCDSLRATEAPPLICABLE, ");
                        loEarlyPaySql.AppendLine(" 0 as nclvalue, ");
                        loEarlyPaySql.AppendLine("' ' as cstatussucess,           ");
                        loEarlyPaySql.AppendLine("' ' as cerrordesc1,      ");
                        loEarlyPaySql.AppendLine("' ' as cerrordesc2,                             ");
                        loEarlyPaySql.AppendLine("' ' as cerrordesc3,                             ");
                        loEarlyPaySql.AppendLine("' ' as cerrordesc4,                             ");
                        loEarlyPaySql.AppendLine("'1' as cflag,                                   ");
                        loEarlyPaySql.AppendLine("'4Early pay-In' as csubflag,                       ");
                        loEarlyPaySql.AppendLine("0 as NTRANSACTION,       ");
                        loEarlyPaySql.AppendLine("0 as NSUBTRANSACTION, ");
                        loEarlyPaySql.AppendLine("0 as NQUANTITYPASSED  ,' ' as cinsttrnfremark,' ' as Ceasirefno             ");
                        loEarlyPaySql.AppendLine("from  TBLCDSLONMARKET where nfirmnumber=-1          ");
                        }
                    }


                else
                    {
                    // Placeholder head for Early Pay-In when vFiletype is not 4.
                    loEarlyPaySql.AppendLine(" select 0 as nfirmnumber,' ' as Cslipno, ");
                    loEarlyPaySql.AppendLine("'0' as CSERIALNO, ");
                    loEarlyPaySql.AppendLine("' ' as cclientboid, ");
                    loEarlyPaySql.AppendLine("' ' as cclientname,' ' as cbranchcode,' ' as cfamilycode,' ' as cgroupcode, ");
                    loEarlyPaySql.AppendLine("' ' as CISINCODE, ");
                    loEarlyPaySql.AppendLine("' ' as cisinshortname, ");
                    loEarlyPaySql.AppendLine("0 as nquantity, ");
                    loEarlyPaySql.AppendLine("' ' as CSETTLENO, ");
                    loEarlyPaySql.AppendLine("' ' as CCDSLTRANSACTIONNO, ");
                    loEarlyPaySql.AppendLine("' ' as csflag, ");
                    loEarlyPaySql.AppendLine("' ' as ccmid,  ");
                    loEarlyPaySql.AppendLine("' ' as CCOUNTERDPID, ");
                    loEarlyPaySql.AppendLine("' ' as counterbenid, ");
                    loEarlyPaySql.AppendLine("' ' as CCOUNTERBOID, ");
                    loEarlyPaySql.AppendLine("' ' as CEARLYPAYINBOID, ");
                    loEarlyPaySql.AppendLine("null as ddateofissue,       ");
                    loEarlyPaySql.AppendLine("null as DTRANSACTIONDATE, ");
                    loEarlyPaySql.AppendLine("0 as nentrymethod,       ");
                    loEarlyPaySql.AppendLine("' ' as cRflag, ");
                    loEarlyPaySql.AppendLine("' ' as cmslip,              ");
                    loEarlyPaySql.AppendLine("0 as NBATCHNO,     ");
                    loEarlyPaySql.AppendLine("' ' as CMAKER,         ");
                    loEarlyPaySql.AppendLine("' ' as CCHECKER,     ");
                    loEarlyPaySql.AppendLine("' 'as CRECHECKER, ");
                    loEarlyPaySql.AppendLine("0 as nfeescode,                       ");
                    loEarlyPaySql.AppendLine("0 As NCDSLRATEAPPLICABLE, ");
                    loEarlyPaySql.AppendLine(" 0 as nclvalue, ");
                    loEarlyPaySql.AppendLine("' ' as cstatussucess,           ");
                    loEarlyPaySql.AppendLine("' ' as cerrordesc1,      ");
                    loEarlyPaySql.AppendLine("' ' as cerrordesc2,                             ");
                    loEarlyPaySql.AppendLine("' ' as cerrordesc3,                             ");
                    loEarlyPaySql.AppendLine("' ' as cerrordesc4,                             ");
                    loEarlyPaySql.AppendLine("'1' as cflag,                                   ");
                    loEarlyPaySql.AppendLine("'4Early pay-In' as csubflag,                       ");
                    loEarlyPaySql.AppendLine("0 as NTRANSACTION,       ");
                    loEarlyPaySql.AppendLine("0 as NSUBTRANSACTION, ");
                    loEarlyPaySql.AppendLine("0 as NQUANTITYPASSED ,' ' as cinsttrnfremark ,' ' as Ceasirefno             ");
                    loEarlyPaySql.AppendLine("from  TBLCDSLONMARKET where nfirmnumber=-1          ");

                    loEarlyPayDirectSql.AppendLine(" union ");

                    loEarlyPayDirectSql.AppendLine(" select 0 as nfirmnumber,' ' as Cslipno, ");
                    loEarlyPayDirectSql.AppendLine("'0' as CSERIALNO, ");
                    loEarlyPayDirectSql.AppendLine("' ' as cclientboid, ");
                    loEarlyPayDirectSql.AppendLine("' ' as cclientname,' ' as cbranchcode,' ' as cfamilycode,' ' as cgroupcode, ");
                    loEarlyPayDirectSql.AppendLine("' ' as CISINCODE, ");
                    loEarlyPayDirectSql.AppendLine("' ' as cisinshortname, ");
                    loEarlyPayDirectSql.AppendLine("0 as nquantity, ");
                    loEarlyPayDirectSql.AppendLine("' ' as CSETTLENO, ");
                    loEarlyPayDirectSql.AppendLine("' ' as CCDSLTRANSACTIONNO, ");
                    loEarlyPayDirectSql.AppendLine("' ' as csflag, ");
                    loEarlyPayDirectSql.AppendLine("' ' as ccmid,  ");
                    loEarlyPayDirectSql.AppendLine("' ' as CCOUNTERDPID, ");
                    loEarlyPayDirectSql.AppendLine("' ' as counterbenid, ");
                    loEarlyPayDirectSql.AppendLine("' ' as CCOUNTERBOID, ");
                    loEarlyPayDirectSql.AppendLine("' ' as CEARLYPAYINBOID, ");
                    loEarlyPayDirectSql.AppendLine("null as ddateofissue,       ");
                    loEarlyPayDirectSql.AppendLine("null as DTRANSACTIONDATE, ");
                    loEarlyPayDirectSql.AppendLine("0 as nentrymethod,       ");
                    loEarlyPayDirectSql.AppendLine("' ' as cRflag, ");
                    loEarlyPayDirectSql.AppendLine("' ' as cmslip,              ");
                    loEarlyPayDirectSql.AppendLine("0 as NBATCHNO,     ");
                    loEarlyPayDirectSql.AppendLine("' ' as CMAKER,         ");
                    loEarlyPayDirectSql.AppendLine("' ' as CCHECKER,     ");
                    loEarlyPayDirectSql.AppendLine("' 'as CRECHECKER, ");
                    loEarlyPayDirectSql.AppendLine("0 as nfeescode,                       ");
                    loEarlyPayDirectSql.AppendLine("0 As NCDSLRATEAPPLICABLE, ");
                    loEarlyPayDirectSql.AppendLine(" 0 as nclvalue, ");
                    loEarlyPayDirectSql.AppendLine("' ' as cstatussucess,           ");
                    loEarlyPayDirectSql.AppendLine("' ' as cerrordesc1,      ");
                    loEarlyPayDirectSql.AppendLine("' ' as cerrordesc2,                             ");
                    loEarlyPayDirectSql.AppendLine("' ' as cerrordesc3,                             ");
                    loEarlyPayDirectSql.AppendLine("' ' as cerrordesc4,                             ");
                    loEarlyPayDirectSql.AppendLine("'1' as cflag,                                   ");
                    loEarlyPayDirectSql.AppendLine("'4Early pay-In' as csubflag,                       ");
                    loEarlyPayDirectSql.AppendLine("0 as NTRANSACTION,       ");
                    loEarlyPayDirectSql.AppendLine("0 as NSUBTRANSACTION, ");
                    loEarlyPayDirectSql.AppendLine("0 as NQUANTITYPASSED ,' ' as cinsttrnfremark,' ' as Ceasirefno              ");
                    loEarlyPayDirectSql.AppendLine("from  TBLCDSLONMARKET where nfirmnumber=-1          ");
                    }

                #endregion

                #region "Normal - NSCCL"
                // Only filetype 5 builds the NSCCL Direct parts.
                if (vFiletype == 5)
                    {
                    // Sell side for "S" and "B". The head built here has firm -1 in its WHERE, and
                    // the Direct part follows it after union all.
                    if (vOption == "S" || vOption == "B")
                        {
                        #region "NSCCL sell"
                        // NSCCL head. It reads TBLCDSLONMARKET columns but filters on nfirmnumber
                        // = -1 and joins no other tables, so client name, ISIN name, rate and
                        // value are constants. It contributes only rows stored under firm -1.
                        loNscclSql.AppendLine(" select TBLCDSLONMARKET.NFIRMNUMBER as nfirmnumber,TBLCDSLonmarket.Cslipno, ");
                        loNscclSql.AppendLine("decode(sign(TBLCDSLONMARKET.NSERIALNO),-1,'Closure',to_char(TBLCDSLONMARKET.NSERIALNO)) as CSERIALNO, ");
                        loNscclSql.AppendLine("TBLCDSLONMARKET.cclientboid as cclientboid, ");
                        loNscclSql.AppendLine("' ' as cclientname,' ' as cbranchcode,' ' as cfamilycode,' ' as cgroupcode, ");
                        loNscclSql.AppendLine("TBLCDSLONMARKET.CISINCODE as CISINCODE, ");
                        loNscclSql.AppendLine("' ' as cisinshortname, ");
                        loNscclSql.AppendLine("TBLCDSLONMARKET.nquantity as nquantity, ");
                        loNscclSql.AppendLine("TBLCDSLONMARKET.CSETTLEMENTTYPE as CSETTLENO, ");
                        loNscclSql.AppendLine("TBLCDSLONMARKET.CINSTRUCTIONREFERENCENO as CCDSLTRANSACTIONNO, ");
                        loNscclSql.AppendLine("' ' as csflag, ");
                        loNscclSql.AppendLine("TBLCDSLONMARKET.CCMID as ccmid,  ");
                        loNscclSql.AppendLine("' ' as CCOUNTERDPID, ");
                        loNscclSql.AppendLine("' ' as counterbenid, ");
                        loNscclSql.AppendLine("' ' as CCOUNTERBOID, ");
                        loNscclSql.AppendLine("TBLCDSLONMARKET.CEARLYPAYINBOID as CEARLYPAYINBOID, ");
                        loNscclSql.AppendLine("TBLCDSLONMARKET.ddateofissue as ddateofissue,       ");
                        loNscclSql.AppendLine("TBLCDSLONMARKET.dexecutiondate as DTRANSACTIONDATE, ");
                        loNscclSql.AppendLine("TBLCDSLONMARKET.nentrymethod as nentrymethod,       ");
                        loNscclSql.AppendLine("decode(TBLCDSLONMARKET.nEntrymethod, 0, 'Manual', 1, 'Import', 2, 'ASP') as cRflag, ");
                        loNscclSql.AppendLine("' ' as cmslip,              ");
                        loNscclSql.AppendLine("TBLCDSLONMARKET.NBATCHNO as NBATCHNO,     ");
                        loNscclSql.AppendLine("TBLCDSLONMARKET.CMAKER as CMAKER,         ");
                        loNscclSql.AppendLine("TBLCDSLONMARKET.CCHECKER as CCHECKER,     ");
                        loNscclSql.AppendLine("TBLCDSLONMARKET.CRECHECKER as CRECHECKER, ");
                        loNscclSql.AppendLine("9 as nfeescode,                       ");
                        // Rate and value are fixed at 0 in this head, while the NSCCL Direct parts
                        // compute them with dpcdsl.fn_marketclrate.
                        loNscclSql.AppendLine(" 0 As NCDSLRATEAPPLICABLE, ");
                        loNscclSql.AppendLine(" 0 as nclvalue, ");
                        loNscclSql.AppendLine("CCDSLPROBABLESTATUS as cstatussucess,           ");
                        loNscclSql.AppendLine("' ' as cerrordesc1,      ");
                        loNscclSql.AppendLine("' ' as cerrordesc2,                             ");
                        loNscclSql.AppendLine("' ' as cerrordesc3,                             ");
                        loNscclSql.AppendLine("' ' as cerrordesc4,                             ");
                        loNscclSql.AppendLine("'1' as cflag,                                   ");
                        loNscclSql.AppendLine("'5NSCCL'  as csubflag,                       ");
                        loNscclSql.AppendLine("TBLCDSLONMARKET.NTRANSACTION as NTRANSACTION,       ");
                        loNscclSql.AppendLine("TBLCDSLONMARKET.NSUBTRANSACTION as NSUBTRANSACTION, ");
                        loNscclSql.AppendLine("NQUANTITYPASSED as NQUANTITYPASSED ,' ' as cinsttrnfremark ,' ' as Ceasirefno             ");
                        loNscclSql.AppendLine("from  TBLCDSLONMARKET         ");
                        loNscclSql.AppendLine(" where  TBLCDSLONMARKET.nfirmnumber = -1 ");
                        #endregion

                        #region "NSCCL"

                        // Separator placed after the NSCCL head. The head does not take the client
                        // criteria, so this part is the first one that gets them.
                        loNscclDirectSql.AppendLine(" union all ");

                        loNscclDirectSql.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER as nfirmnumber,TBLCDSLTRNHISTORYNEW.Cslipno, ");
                        loNscclDirectSql.AppendLine("  decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)),-1,'Closure',to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno, ");
                        loNscclDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CCLIENTBOID as CCLIENTBOID, ");
                        loNscclDirectSql.AppendLine("  TBLCDSLCLMAST.CCLIENTNAME,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,                       ");
                        loNscclDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CISINCODE as cisincode,     ");
                        loNscclDirectSql.AppendLine("  TBLCDSLISIN.CISINSHORTNAME,                      ");
                        loNscclDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.NQUANTITY,                  ");
                        loNscclDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO,     ");
                        loNscclDirectSql.AppendLine("  to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO) as cCDSLTRANSACTIONNO, ");
                        loNscclDirectSql.AppendLine("  ' ' as csflag, ");
                        loNscclDirectSql.AppendLine("  ' ' as ccmid, ");
                        loNscclDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CCOUNTERDP as CCOUNTERDPID,   ");
                        loNscclDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.CCOUNTERBENID as COUNTERBENID, ");
                        loNscclDirectSql.AppendLine("  ' ' as CCOUNTERBOID,                           ");
                        loNscclDirectSql.AppendLine("  ' ' as CEARLYPAYINBOID,                        ");
                        loNscclDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as ddateofissue,     ");
                        loNscclDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as DTRANSACTIONDATE, ");
                        loNscclDirectSql.AppendLine("  3 as nentrymethod,  ");
                        loNscclDirectSql.AppendLine("  'Direct' as cRflag, ");
                        loNscclDirectSql.AppendLine("  '0' as cmslip,        ");
                        loNscclDirectSql.AppendLine("  0 as NBATCHNO,      ");
                        loNscclDirectSql.AppendLine("  ' ' as CMAKER,      ");
                        loNscclDirectSql.AppendLine("  ' ' as CCHECKER,    ");
                        loNscclDirectSql.AppendLine("  ' ' as CRECHECKER,  ");
                        loNscclDirectSql.AppendLine("  TBLCDSLTRNHISTORYNEW.NFEESCODE as NFEESCODE,               ");
                        loNscclDirectSql.AppendLine(string.Format("  nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,TBLCDSLTRNHISTORYNEW.cisincode, ",vFirmnumber));
                        loNscclDirectSql.AppendLine("                  TBLCDSLTRNHISTORYNEW.nexchangeid),0) As NCDSLRATEAPPLICABLE, ");
                        loNscclDirectSql.AppendLine(string.Format("  nvl(TBLCDSLTRNHISTORYNEW.nquantity, 0) * nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE, ",vFirmnumber));
                        loNscclDirectSql.AppendLine("                  TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLTRNHISTORYNEW.nexchangeid), ");
                        loNscclDirectSql.AppendLine("      0) as nclvalue, ");
                        loNscclDirectSql.AppendLine("  to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) as cstatussucess, ");
                        loNscclDirectSql.AppendLine("  TBLCDSLERRORCDAS1.cerrordescription as cerrordesc1, ");
                        loNscclDirectSql.AppendLine("  ' ' as cerrordesc2,   ");
                        loNscclDirectSql.AppendLine("  ' ' as cerrordesc3,   ");
                        loNscclDirectSql.AppendLine("  ' ' as cerrordesc4,   ");
                        loNscclDirectSql.AppendLine("  '1' as cflag,         ");
                        loNscclDirectSql.AppendLine("  '5NSCCL' as csubflag, ");
                        loNscclDirectSql.AppendLine("  0 as NTRANSACTION,    ");
                        loNscclDirectSql.AppendLine("  0 as NSUBTRANSACTION, ");
                        loNscclDirectSql.AppendLine("  0 as NQUANTITYPASSED ,' ' as cinsttrnfremark ,Ceasirefno as Ceasirefno ");
                        loNscclDirectSql.AppendLine(" From TBLCDSLMARKEThistory TBLCDSLMARKET, TBLCDSLTRNHISTORYNEW, ");
                        loNscclDirectSql.AppendLine(" TBLCDSLCLMAST, TBLCDSLISIN,  TBLCDSLERRORCDAS TBLCDSLERRORCDAS1, ");
                        loNscclDirectSql.AppendLine(" ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as cINSTRUCTIONREFERENCENO ");
                        loNscclDirectSql.AppendLine("     from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW ");
                        loNscclDirectSql.AppendLine(string.Format(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        loNscclDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >=   TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loNscclDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <=   TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        // NSCCL sell history rows use fee code 19, excluding type -10.
                        loNscclDirectSql.AppendLine("      and (NFEESCODE = 19)  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10  ");
                        // NSCCL references are subtracted from TBLCDSLOFFMARKET, not
                        // TBLCDSLONMARKET, with no nfiletype condition.
                        loNscclDirectSql.AppendLine("   minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO ");
                        loNscclDirectSql.AppendLine("           from TBLCDSLOFFMARKET ");
                        loNscclDirectSql.AppendLine(string.Format(" where TBLCDSLOFFMARKET.nfirmnumber = {0} ",vFirmnumber));
                        loNscclDirectSql.AppendLine(string.Format(" and TBLCDSLOFFMARKET.dexecutiondate >=  TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loNscclDirectSql.AppendLine(string.Format(" and TBLCDSLOFFMARKET.dexecutiondate <=  TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loNscclDirectSql.AppendLine("             and TBLCDSLOFFMARKET.CINSTRUCTIONREFERENCENO is not null)))) tbldirect ");
                        loNscclDirectSql.AppendLine(" where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER  ");
                        loNscclDirectSql.AppendLine("  And TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID   ");
                        loNscclDirectSql.AppendLine("  And TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE   ");
                        loNscclDirectSql.AppendLine(string.Format(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >=  TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loNscclDirectSql.AppendLine(string.Format(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <=  TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loNscclDirectSql.AppendLine(string.Format(" And TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        loNscclDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                        loNscclDirectSql.AppendLine("  And TBLCDSLTRNHISTORYNEW.ncdsltransactionno =  tbldirect.cINSTRUCTIONREFERENCENO  ");
                        loNscclDirectSql.AppendLine("  and to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) =  TBLCDSLERRORCDAS1.cerrorcode(+)  ");
                        loNscclDirectSql.AppendLine("  And (NFEESCODE = 19  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 )) ");
                        loNscclDirectSql.AppendLine("  AND TBLCDSLTRNHISTORYNEW.dtransactiondate = TBLCDSLMARKET.DMARKETRATEASON(+) ");
                        loNscclDirectSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLMARKET.cisincode(+) ");
                        loNscclDirectSql.AppendLine("  and TBLCDSLMARKET.nexchangeid(+) = 11 ");
                        #endregion


                        if (!string.IsNullOrWhiteSpace(lcCriteria))
                            {
                            loNscclDirectSql.AppendLine(string.Format("{0}", lcCriteria));
                            }

                        }
                    if (vOption == "P" || vOption == "B")
                        {
                        #region "NSCCL Buy"
                        // Separator only for "B". For "P" the NSCCL query starts with the buy
                        // select, because the head and sell builders are empty.
                        if (vOption == "B")
                            {
                            loNscclDirectSql.AppendLine(" union all ");
                            }
                        loNscclDirectSql.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER as nfirmnumber,TBLCDSLTRNHISTORYNEW.Cslipno, ");
                        loNscclDirectSql.AppendLine(" decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)),-1,'Closure',to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno, ");
                        loNscclDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.CCLIENTBOID as CCLIENTBOID,  ");
                        loNscclDirectSql.AppendLine(" TBLCDSLCLMAST.CCLIENTNAME, TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,                       ");
                        loNscclDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.CISINCODE as cisincode,      ");
                        loNscclDirectSql.AppendLine(" TBLCDSLISIN.CISINSHORTNAME,                       ");
                        loNscclDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.NQUANTITY,                   ");
                        loNscclDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO,      ");
                        loNscclDirectSql.AppendLine(" to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO) as CCDSLTRANSACTIONNO, ");
                        loNscclDirectSql.AppendLine(" ' ' as csflag,  ");
                        loNscclDirectSql.AppendLine(" ' ' as ccmid,   ");
                        loNscclDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERDP as CCOUNTERDPID,    ");
                        loNscclDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERBENID as COUNTERBENID, ");
                        loNscclDirectSql.AppendLine(" ' ' as CCOUNTERBOID,                            ");
                        loNscclDirectSql.AppendLine(" ' ' as CEARLYPAYINBOID,                         ");
                        loNscclDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as ddateofissue,     ");
                        loNscclDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE as DTRANSACTIONDATE, ");
                        loNscclDirectSql.AppendLine(" 3 as nentrymethod,   ");
                        loNscclDirectSql.AppendLine(" 'Direct' as cRflag,  ");
                        loNscclDirectSql.AppendLine(" '0' as cmslip,         ");
                        loNscclDirectSql.AppendLine(" 0 as NBATCHNO,       ");
                        loNscclDirectSql.AppendLine(" ' ' as CMAKER,       ");
                        loNscclDirectSql.AppendLine(" ' ' as CCHECKER,     ");
                        loNscclDirectSql.AppendLine(" ' ' as CRECHECKER,   ");
                        loNscclDirectSql.AppendLine(" TBLCDSLTRNHISTORYNEW.NFEESCODE as NFEESCODE, ");
                        loNscclDirectSql.AppendLine(string.Format(" nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,TBLCDSLTRNHISTORYNEW.cisincode, ",vFirmnumber));
                        loNscclDirectSql.AppendLine("                            TBLCDSLTRNHISTORYNEW.nexchangeid),0) As NCDSLRATEAPPLICABLE, ");
                        loNscclDirectSql.AppendLine(string.Format(" nvl(TBLCDSLTRNHISTORYNEW.nquantity, 0) *  nvl(dpcdsl.fn_marketclrate({0},TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE, ",vFirmnumber));
                        loNscclDirectSql.AppendLine("                            TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLTRNHISTORYNEW.nexchangeid),0) as nclvalue,   ");
                        loNscclDirectSql.AppendLine(" to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) as cstatussucess, ");
                        loNscclDirectSql.AppendLine(" TBLCDSLERRORCDAS1.cerrordescription as cerrordesc1, ");
                        loNscclDirectSql.AppendLine(" ' ' as cerrordesc2, ");
                        loNscclDirectSql.AppendLine(" ' ' as cerrordesc3, ");
                        loNscclDirectSql.AppendLine(" ' ' as cerrordesc4, ");
                        loNscclDirectSql.AppendLine(" '2' as cflag,       ");
                        loNscclDirectSql.AppendLine(" '5NSCCL' as csubflag, ");
                        loNscclDirectSql.AppendLine(" 0 as NTRANSACTION,    ");
                        loNscclDirectSql.AppendLine(" 0 as NSUBTRANSACTION, ");
                        loNscclDirectSql.AppendLine(" 0 as NQUANTITYPASSED,' ' as cinsttrnfremark ,Ceasirefno as Ceasirefno  ");
                        loNscclDirectSql.AppendLine(" From TBLCDSLMARKEThistory TBLCDSLMARKET,  TBLCDSLTRNHISTORYNEW,  TBLCDSLCLMAST, ");
                        loNscclDirectSql.AppendLine(" TBLCDSLISIN, TBLCDSLERRORCDAS TBLCDSLERRORCDAS1, ");
                        loNscclDirectSql.AppendLine(" ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as cINSTRUCTIONREFERENCENO ");
                        loNscclDirectSql.AppendLine("     from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW ");
                        loNscclDirectSql.AppendLine(string.Format(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        loNscclDirectSql.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.dtransactiondate >=  TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loNscclDirectSql.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <=  TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        // NSCCL buy history rows use fee code 18, against 19 for sell.
                        loNscclDirectSql.AppendLine("      and (NFEESCODE = 18  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ) ");
                        loNscclDirectSql.AppendLine("   minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO ");
                        loNscclDirectSql.AppendLine("           from TBLCDSLOFFMARKET ");
                        loNscclDirectSql.AppendLine(string.Format(" where TBLCDSLOFFMARKET.nfirmnumber = {0} ",vFirmnumber));
                        loNscclDirectSql.AppendLine(string.Format("  and TBLCDSLOFFMARKET.dexecutiondate >=  TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loNscclDirectSql.AppendLine(string.Format(" and TBLCDSLOFFMARKET.dexecutiondate <=  TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loNscclDirectSql.AppendLine("            and TBLCDSLOFFMARKET.CINSTRUCTIONREFERENCENO is not null)))) tbldirect ");
                        loNscclDirectSql.AppendLine(" where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER ");
                        loNscclDirectSql.AppendLine("  And TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID   ");
                        loNscclDirectSql.AppendLine("  And TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE         ");
                        loNscclDirectSql.AppendLine(string.Format("  And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >=  TO_DATE('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy")));
                        loNscclDirectSql.AppendLine(string.Format("  And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <=  TO_DATE('{0}','dd/mm/yyyy') ",vTodate.ToString("dd/MM/yyyy")));
                        loNscclDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                        loNscclDirectSql.AppendLine(string.Format("  And TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ",vFirmnumber));
                        loNscclDirectSql.AppendLine("  And TBLCDSLTRNHISTORYNEW.ncdsltransactionno =  tbldirect.cINSTRUCTIONREFERENCENO  ");
                        loNscclDirectSql.AppendLine("  and to_char(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode) =    TBLCDSLERRORCDAS1.cerrorcode(+)  ");
                        loNscclDirectSql.AppendLine("  And (NFEESCODE = 18)  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ) ");
                        loNscclDirectSql.AppendLine(" AND TBLCDSLTRNHISTORYNEW.dtransactiondate = TBLCDSLMARKET.DMARKETRATEASON(+) ");
                        loNscclDirectSql.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLMARKET.cisincode(+) ");
                        loNscclDirectSql.AppendLine(" and TBLCDSLMARKET.nexchangeid(+) = 11 ");

                        #endregion


                        if (!string.IsNullOrWhiteSpace(lcCriteria))
                            {
                            loNscclDirectSql.AppendLine(string.Format("{0}", lcCriteria));
                            }

                        }
                    }


                else
                    {
                    // Placeholder head for NSCCL when vFiletype is not 5.
                    loNscclSql.AppendLine(" select 0 as nfirmnumber,' ' as Cslipno, ");
                    loNscclSql.AppendLine("'0' as CSERIALNO, ");
                    loNscclSql.AppendLine("' ' as cclientboid, ");
                    loNscclSql.AppendLine("' ' as cclientname,' ' as cbranchcode,' ' as cfamilycode,' ' as cgroupcode, ");
                    loNscclSql.AppendLine("' ' as CISINCODE, ");
                    loNscclSql.AppendLine("' ' as cisinshortname, ");
                    loNscclSql.AppendLine("0 as nquantity, ");
                    loNscclSql.AppendLine("' ' as CSETTLENO, ");
                    loNscclSql.AppendLine("' ' as CCDSLTRANSACTIONNO, ");
                    loNscclSql.AppendLine("' ' as csflag, ");
                    loNscclSql.AppendLine("' ' as ccmid,  ");
                    loNscclSql.AppendLine("' ' as CCOUNTERDPID, ");
                    loNscclSql.AppendLine("' ' as counterbenid, ");
                    loNscclSql.AppendLine("' ' as CCOUNTERBOID, ");
                    loNscclSql.AppendLine("' ' as CEARLYPAYINBOID, ");
                    loNscclSql.AppendLine("null as ddateofissue,       ");
                    loNscclSql.AppendLine("null as DTRANSACTIONDATE, ");
                    loNscclSql.AppendLine("0 as nentrymethod,       ");
                    loNscclSql.AppendLine("' ' as cRflag, ");
                    loNscclSql.AppendLine("' ' as cmslip,              ");
                    loNscclSql.AppendLine("0 as NBATCHNO,     ");
                    loNscclSql.AppendLine("' ' as CMAKER,         ");
                    loNscclSql.AppendLine("' ' as CCHECKER,     ");
                    loNscclSql.AppendLine("' 'as CRECHECKER, ");
                    loNscclSql.AppendLine("0 as nfeescode,                       ");
                    loNscclSql.AppendLine("0 As NCDSLRATEAPPLICABLE, ");
                    loNscclSql.AppendLine(" 0 as nclvalue, ");
                    loNscclSql.AppendLine("' ' as cstatussucess,           ");
                    loNscclSql.AppendLine("' ' as cerrordesc1,      ");
                    loNscclSql.AppendLine("' ' as cerrordesc2,                             ");
                    loNscclSql.AppendLine("' ' as cerrordesc3,                             ");
                    loNscclSql.AppendLine("' ' as cerrordesc4,                             ");
                    loNscclSql.AppendLine("'1' as cflag,                                   ");
                    loNscclSql.AppendLine("'5NSCCL' as csubflag,                       ");
                    loNscclSql.AppendLine("0 as NTRANSACTION,       ");
                    loNscclSql.AppendLine("0 as NSUBTRANSACTION, ");
                    loNscclSql.AppendLine("0 as NQUANTITYPASSED ,' ' as cinsttrnfremark ,' ' as Ceasirefno             ");
                    loNscclSql.AppendLine("from  TBLCDSLONMARKET where nfirmnumber=-1          ");
                    loNscclDirectSql.AppendLine(" union ");
                    loNscclDirectSql.AppendLine("0 as nfirmnumber,' ' as Cslipno,'0' as CSERIALNO, ");
                    loNscclDirectSql.AppendLine("' ' as cclientboid, ");
                    loNscclDirectSql.AppendLine("' ' as cclientname,' ' as cbranchcode,' ' as cfamilycode,' ' as cgroupcode, ");
                    loNscclDirectSql.AppendLine("' ' as CISINCODE, ");
                    loNscclDirectSql.AppendLine("' ' as cisinshortname, ");
                    loNscclDirectSql.AppendLine("0 as nquantity, ");
                    loNscclDirectSql.AppendLine("' ' as CSETTLENO, ");
                    loNscclDirectSql.AppendLine("' ' as CCDSLTRANSACTIONNO, ");
                    loNscclDirectSql.AppendLine("' ' as csflag, ");
                    loNscclDirectSql.AppendLine("' ' as ccmid,  ");
                    loNscclDirectSql.AppendLine("' ' as CCOUNTERDPID, ");
                    loNscclDirectSql.AppendLine("' ' as counterbenid, ");
                    loNscclDirectSql.AppendLine("' ' as CCOUNTERBOID, ");
                    loNscclDirectSql.AppendLine("' ' as CEARLYPAYINBOID, ");
                    loNscclDirectSql.AppendLine("null as ddateofissue,       ");
                    loNscclDirectSql.AppendLine("null as DTRANSACTIONDATE, ");
                    loNscclDirectSql.AppendLine("0 as nentrymethod,       ");
                    loNscclDirectSql.AppendLine("' ' as cRflag, ");
                    loNscclDirectSql.AppendLine("' ' as cmslip,              ");
                    loNscclDirectSql.AppendLine("0 as NBATCHNO,     ");
                    loNscclDirectSql.AppendLine("' ' as CMAKER,         ");
                    loNscclDirectSql.AppendLine("' ' as CCHECKER,     ");
                    loNscclDirectSql.AppendLine("' 'as CRECHECKER, ");
                    loNscclDirectSql.AppendLine("0 as nfeescode,                       ");
                    loNscclDirectSql.AppendLine("0 As NCDSLRATEAPPLICABLE, ");
                    loNscclDirectSql.AppendLine(" 0 as nclvalue, ");
                    loNscclDirectSql.AppendLine("' ' as cstatussucess,           ");
                    loNscclDirectSql.AppendLine("' ' as cerrordesc1,      ");
                    loNscclDirectSql.AppendLine("' ' as cerrordesc2,                             ");
                    loNscclDirectSql.AppendLine("' ' as cerrordesc3,                             ");
                    loNscclDirectSql.AppendLine("' ' as cerrordesc4,                             ");
                    loNscclDirectSql.AppendLine("'1' as cflag,                                   ");
                    loNscclDirectSql.AppendLine("'5NSCCL' as csubflag,                       ");
                    loNscclDirectSql.AppendLine("0 as NTRANSACTION,       ");
                    loNscclDirectSql.AppendLine("0 as NSUBTRANSACTION, ");
                    loNscclDirectSql.AppendLine("0 as NQUANTITYPASSED   ,' ' as cinsttrnfremark ,' ' as Ceasirefno ");
                    loNscclDirectSql.AppendLine("from  TBLCDSLONMARKET where nfirmnumber=-1          ");
                    }

                #endregion

                // Reset to OK once all builders are filled, before the query list is assembled.
                lcErrorMessage = "OK";

                #region "Common Fixed Queries - Don't Touch"

                // Each lcQueryList pairs SQL text in lcQuery with a target name in lcTableName.
                // The list carries them to ExecuteQueryUsingThread.
                List<lcQueryList> loQueries = new List<lcQueryList>();

                // One entry per category plus the firm lookup, six in all. Each entry is filled by
                // the branches below.
                lcQueryList loOnMarket;
                loOnMarket = new lcQueryList();

                lcQueryList loOffMarket;
                loOffMarket = new lcQueryList();

                lcQueryList loOnInterdepo;
                loOnInterdepo = new lcQueryList();

                lcQueryList loEarlyPay;
                loEarlyPay = new lcQueryList();

                lcQueryList loNscc;
                loNscc = new lcQueryList();

                lcQueryList loMainQuery;
                loMainQuery = new lcQueryList();

                #region "query"
                // The Direct text is added only for the chosen filetype. For every other category,
                // the entry holds just the placeholder head.
                if (vFiletype == 1)
                    {
                    // For example, with vFiletype 1 and vOption "B", the text is: sell head,
                    // criteria, union all, sell Direct, criteria, union all, buy Direct, criteria.
                    loOnMarket.lcQuery = loOnMarketSql.ToString() + loOnMarketDirectSql.ToString();
                    }
                else
                    {
                    loOnMarket.lcQuery = loOnMarketSql.ToString();
                    }
                // Table names are fixed strings. Any code reading the returned tables by name
                // depends on these exact values.
                loOnMarket.lcTableName = "OnMrkTable";

                if (vFiletype == 2)
                    {
                    loOffMarket.lcQuery = loOffMarketSql.ToString() + loOffMarketDirectSql.ToString();
                    }
                else
                    {
                    loOffMarket.lcQuery = loOffMarketSql.ToString();
                    }
                loOffMarket.lcTableName = "OffMrkTable";

                if (vFiletype == 3)
                    {
                    loOnInterdepo.lcQuery = loInterdepoSql.ToString() + loInterdepoDirectSql.ToString();
                    }
                else
                    {
                    loOnInterdepo.lcQuery = loInterdepoSql.ToString();
                    }
                loOnInterdepo.lcTableName = "InterdepoTable";

                if (vFiletype == 4)
                    {
                    loEarlyPay.lcQuery = loEarlyPaySql.ToString() + loEarlyPayDirectSql.ToString();
                    }
                else
                    {
                    loEarlyPay.lcQuery = loEarlyPaySql.ToString();
                    }
                loEarlyPay.lcTableName = "EarlyPayTable";

                if (vFiletype == 5)
                    {
                    loNscc.lcQuery = loNscclSql.ToString() + loNscclDirectSql.ToString();
                    }
                else
                    {
                    loNscc.lcQuery = loNscclSql.ToString();
                    }
                loNscc.lcTableName = "NscclTable";

                // The firm lookup becomes the MainTable entry whatever the filetype and option.
                loMainQuery.lcQuery = loFirmSql.ToString();
                loMainQuery.lcTableName = "MainTable";

                // Entries are added in category order, then MainTable.
                loQueries.Add(loOnMarket);
                loQueries.Add(loOffMarket);
                loQueries.Add(loOnInterdepo);
                loQueries.Add(loEarlyPay);
                loQueries.Add(loNscc);
                loQueries.Add(loMainQuery);
                #endregion

                // Hands the six query and table-name pairs to ExecuteQueryUsingThread. This method
                // opens no connection and reads no results itself.
                this.ExecuteQueryUsingThread(loQueries);
                #endregion

                // Set once more after the queries are handed off, so a successful path ends with
                // OK unless the next branch extends it.
                lcErrorMessage = "OK";

                // With lbReturnError set, the success message also carries the Interdepository
                // head and Direct SQL text, whichever filetype was requested.
                if (lbReturnError == true)
                    {
                    lcErrorMessage = "OK" + Environment.NewLine + "Query : " + loInterdepoSql.ToString() + loInterdepoDirectSql.ToString();
                    }

                // Returns the loDataSet member; this method does not create or fill it directly.
                return loDataSet;
           }
            catch (Exception ex)
                {
                // The message and stack trace are written into the ref argument before rethrowing.
                // A caller that catches the exception can still read why it failed from its own
                // variable.
                lcErrorMessage = "Error : " + ex.Message + Environment.NewLine + ex.StackTrace.ToString();
                // With lbReturnError set, the failure message also gets the firm lookup SQL text.
                if (lbReturnError == true)
                    {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : "+loFirmSql.ToString();
                    }
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers still receive the failure after lcErrorMessage has been filled in.
                throw;
                }
            }
        }
}
