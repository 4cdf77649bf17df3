/*
 * Builds Oracle SQL text for depository reports, runs it through the inherited ExecuteDataTable
 * and returns the resulting DataTable. One method lists a single client's transactions in one ISIN
 * up to a given date. Four others share one query shape over the pledge, unpledge, confiscation
 * and margin-pledge tables. That shape has three CTEs: parameter flags, a closing rate per ISIN
 * and date, and the pledgor's client name. Each row's quantity is then valued at that rate. Caller
 * strings pass through EscapeQuotesForSql before they are spliced into the SQL. The first method
 * rethrows on failure, while the four pledge methods swallow the error and return null.
 */
using Ionic.Zip;
using System;
using System.Data;
using TelraVio;
using System.Net.Http;
using System.Text;
using System.Linq;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {

        /// <summary>
        /// Doubles each single quote so a caller value can sit inside a quoted SQL literal without
        /// ending it early; for example AB'C becomes AB''C, which Oracle reads back as AB'C. Every
        /// string argument spliced into the queries below goes through here, but numeric arguments
        /// do not.
        /// </summary>
        private static string EscapeQuotesForSql(string value)
        {
            // A null value is handed back unchanged rather than throwing; string.Format and string
            // concatenation then render it as nothing between the quotes.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns one client's included transactions with a positive quantity in one ISIN, on or
        /// before vTodate, for one firm. Unlike the pledge methods below, it sets lcErrorMessage
        /// and then rethrows, so callers must catch. lbReturnError only decides whether the query
        /// text is added to the message.
        /// </summary>
        public DataTable GetDataForSummaryMakercheckerSubZoom(long vFirmnumber, DateTime vTodate, string vcclientboid, string vIsin, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try so the catch block can still read the partly or fully built
            // query when lbReturnError is set.
            System.Text.StringBuilder lcquery = null;

            try
            {
                lcquery = new System.Text.StringBuilder();
                // The AS aliases become the DataTable column names callers read. The client id
                // comes back as clboid, not cclientboid, so renaming an alias breaks any consumer
                // that looks columns up by name.
                lcquery.AppendLine("  select TBLCDSLTRNHISTORYNEW.cisincode,                          ");
                lcquery.AppendLine("  TBLCDSLISIN.cisinshortname           As cisinshortname,          ");
                lcquery.AppendLine("  TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE   AS DTRANSACTIONDATE,     ");
                lcquery.AppendLine("  TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO as NCDSLTRANSACTIONNO,   ");
                lcquery.AppendLine("  TBLCDSLTRNHISTORYNEW.ccdsldescription   As ccdsldescription,     ");
                lcquery.AppendLine("  TBLCDSLTRNHISTORYNEW.nquantity          As nquantity,            ");
                lcquery.AppendLine("  TBLCDSLTRNHISTORYNEW.cdrcr              as cdrcr,                ");
                lcquery.AppendLine("  TBLCDSLTRNHISTORYNEW.nfeescode          as nfeescode,            ");
                lcquery.AppendLine("  TBLCDSLTRNHISTORYNEW.cclientboid        as clboid,               ");
                lcquery.AppendLine("  TBLCDSLTRNHISTORYNEW.NCDSLTRADENO       as NCDSLTRADENO          ");
                // Old-style comma joins: every join condition lives in the WHERE clause below, so
                // dropping one of those lines turns that join into a cross product.
                lcquery.AppendLine(" from TBLCDSLTRNHISTORYNEW, TBLCDSLISIN, TBLCDSLCLMAST                     ");
                // AppendFormat adds no line break, so each formatted fragment ends with a space
                // and the next begins with spaces; without that padding keywords like and would
                // run into the previous literal.
                lcquery.AppendFormat("where TBLCDSLTRNHISTORYNEW.CCLIENTBOID = '{0}' ", EscapeQuotesForSql(vcclientboid));
                // The date goes in as text and Oracle parses it back with to_date. The C# format
                // string and the Oracle mask must describe the same day, month and year order, or
                // the cutoff shifts or to_date raises an error.
                lcquery.AppendFormat("  and TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                // Zero-quantity rows are left out, so only movements that actually carry shares
                // are listed.
                lcquery.AppendLine("  and TBLCDSLTRNHISTORYNEW.NQUANTITY > 0                           ");
                // The firm number is a long and is written straight into the SQL as a number
                // literal, without quotes and without escaping.
                lcquery.AppendFormat("  and TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmnumber);
                lcquery.AppendFormat("  and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", EscapeQuotesForSql(vIsin));
                // The (+) marks TBLCDSLISIN as the optional side. A transaction whose ISIN has no
                // master row still comes back, with a null cisinshortname.
                lcquery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode(+)        ");
                // TBLCDSLCLMAST contributes no columns. This join and the next act only as a
                // filter that keeps transactions whose client exists in the client master for the
                // same firm.
                lcquery.AppendLine("  And TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid     ");
                lcquery.AppendLine("  And TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber     ");
                // Only rows flagged cincludetransaction = 'Y' are reported; any other value,
                // including null, drops the row.
                lcquery.AppendLine("  and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y'                 ");


                // Set before the query runs. If ExecuteDataTable throws, the catch replaces it, so
                // callers see "OK" only when execution returned normally.
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcquery.ToString());

            }
            catch (Exception ex)
            {
                // Only the stack trace is recorded here, not ex.Message; the pledge methods below
                // record both.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + lcquery.ToString();
                }
                // A bare throw keeps the original stack trace. The caller gets the exception and
                // also the filled-in lcErrorMessage through the ref parameter.
                throw;
            }
        }

        /// <summary>
        /// Lists pledge rows in the date range for inFirmNumber, each with client name, ISIN short
        /// name, closing rate and quantity times rate. Dates are expected as dd/MM/yyyy strings and
        /// both ends are inclusive. On failure it returns null with the error text in
        /// lcErrorMessage instead of throwing.
        /// </summary>
        public DataTable getPledgeDetails(int inFirmNumber, string lcFromDate, string lcToDate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            DataTable ldttemp = null;
            string lc_mysql = string.Empty;

            // Cleared up front so an empty message after the call means no exception was caught; a
            // stale value from an earlier call cannot leak through.
            lcErrorMessage = string.Empty;
            try
            {

                // The clparameter CTE supplies the two rate flags, defaulting each to 'Y' when
                // null through nvl. It also carries dlastclosingdate and nhighvalue, which the
                // final select never reads.
                lc_mysql = "with clparameter as ";
                lc_mysql = lc_mysql + "(select tblcdslparameter.nfirmnumber, nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue, ";
                lc_mysql = lc_mysql + "nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate, ";
                lc_mysql = lc_mysql + "trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate, tblcdslparameter.nhighvalue ";
                lc_mysql = lc_mysql + "from tblcdslparameter ";
                // Parameters come from the row with the lowest nfirmnumber in tblcdslparameter,
                // whatever inFirmNumber is. So every firm's rates use that one firm's flags.
                lc_mysql = lc_mysql + "where tblcdslparameter.nfirmnumber in (select min(nfirmnumber) ";
                lc_mysql = lc_mysql + "from tblcdslparameter)), ";


                // Builds one closing rate per firm, ISIN and transaction date. clparameter is
                // listed without a join condition, so each pledge row pairs with the parameter row
                // and distinct collapses repeats of the same ISIN and date.
                lc_mysql = lc_mysql + "tblclosingrate as ";
                lc_mysql = lc_mysql + "(select distinct tblcdslpledgedtl.nfirmnumber, tblcdslpledgedtl.cisincode, ";
                lc_mysql = lc_mysql + "tblcdslisin.cisinshortname, tblcdslpledgedtl.dtransactiondate, ";
                // The rate comes from calling getrate() on the object returned by
                // dpcdsl.newclosingrate. This fragment ends with a dot and the next begins with
                // getrate(), so no space may be added between them.
                lc_mysql = lc_mysql + "dpcdsl.newclosingrate(tblcdslpledgedtl.cisincode, tblcdslpledgedtl.dtransactiondate, clparameter.cgetfacevalue, clparameter.cgetlastclrate)." ;
                lc_mysql = lc_mysql + "getrate() as nclosingrate ";
                lc_mysql = lc_mysql + "from tblcdslpledgedtl, clparameter, tblcdslisin ";
                lc_mysql = lc_mysql + "where tblcdslpledgedtl.nfirmnumber = " + inFirmNumber + " ";
                // Both bounds use >= and <=, so rows on the from-date and on the to-date are both
                // included. The same range is repeated in each CTE and in the main query, so a
                // change to one must be copied to all three.
                lc_mysql = lc_mysql + "and tblcdslpledgedtl.dtransactiondate >= to_date('" + EscapeQuotesForSql(lcFromDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslpledgedtl.dtransactiondate <= to_date('" + EscapeQuotesForSql(lcToDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslpledgedtl.cisincode = tblcdslisin.cisincode ";
                // This ORDER BY inside the CTE does not fix the order of the final result; only
                // the last ORDER BY does.
                lc_mysql = lc_mysql + "order by tblcdslpledgedtl.cisincode), ";

                // cldetails pairs each pledgor account with its client name, per firm and
                // transaction date. A pledgor missing from tblcdslclmast for that firm is absent
                // from this CTE.
                lc_mysql = lc_mysql + "cldetails as ";
                lc_mysql = lc_mysql + "(select distinct tblcdslpledgedtl.nfirmnumber, tblcdslpledgedtl.cpledgorboid, ";
                lc_mysql = lc_mysql + "tblcdslclmast.cclientname, tblcdslpledgedtl.dtransactiondate ";
                lc_mysql = lc_mysql + "from tblcdslpledgedtl, tblcdslclmast ";
                lc_mysql = lc_mysql + "where tblcdslpledgedtl.nfirmnumber = " + inFirmNumber + " ";
                lc_mysql = lc_mysql + "and tblcdslpledgedtl.dtransactiondate >= to_date('" + EscapeQuotesForSql(lcFromDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslpledgedtl.dtransactiondate <= to_date('" + EscapeQuotesForSql(lcToDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslpledgedtl.nfirmnumber = tblcdslclmast.nfirmnumber ";
                lc_mysql = lc_mysql + "and tblcdslpledgedtl.cpledgorboid = tblcdslclmast.cclientboid ";
                lc_mysql = lc_mysql + "order by tblcdslpledgedtl.cpledgorboid) ";

                // Main select: the raw pledge columns plus the name from cldetails and the short
                // name and rate from tblclosingrate.
                lc_mysql = lc_mysql + "select tblcdslpledgedtl.cmaker, ";
                lc_mysql = lc_mysql + "tblcdslpledgedtl.cchecker, tblcdslpledgedtl.nserialno, ";
                lc_mysql = lc_mysql + "tblcdslpledgedtl.dtransactiondate, tblcdslpledgedtl.cpledgorboid, cldetails.cclientname, ";
                lc_mysql = lc_mysql + "tblcdslpledgedtl.cpledgeeboid, ";
                lc_mysql = lc_mysql + "tblcdslpledgedtl.ddateofpledge, tblcdslpledgedtl.cisincode, tblclosingrate.cisinshortname, ";
                lc_mysql = lc_mysql + "tblcdslpledgedtl.nquantity, tblclosingrate.nclosingrate, ";
                // The transaction value is quantity times closing rate; 100 shares at a rate of
                // 25.5 give 2550. A null rate makes the product null.
                lc_mysql = lc_mysql + "tblcdslpledgedtl.nquantity * tblclosingrate.nclosingrate as ntranvalue, ";
                lc_mysql = lc_mysql + "tblcdslpledgedtl.csecuritytype, tblcdslpledgedtl.cagreementno, tblcdslpledgedtl.cstatusflag, tblcdslpledgedtl.nbatchno, ";
                lc_mysql = lc_mysql + "tblcdslpledgedtl.npledgesequenceno, tblcdslpledgedtl.npledgevalue, ";
                lc_mysql = lc_mysql + "tblcdslpledgedtl.dpledgeexpdate, tblcdslpledgedtl.clockinid, tblcdslpledgedtl.ccdslpledgecode, ";
                lc_mysql = lc_mysql + "tblcdslpledgedtl.ccdslpledgesubcode, tblcdslpledgedtl.ddateofreceipt, ";
                lc_mysql = lc_mysql + "tblcdslpledgedtl.nsequenceno, tblcdslpledgedtl.cmtfpledge, tblcdslpledgedtl.nexchngeid, ";
                lc_mysql = lc_mysql + "tblcdslpledgedtl.nccid, tblcdslpledgedtl.cucc, tblcdslpledgedtl.csegmentcode, ";
                lc_mysql = lc_mysql + "tblcdslpledgedtl.ccmid, tblcdslpledgedtl.ctmid, tblcdslpledgedtl.centity, ";
                lc_mysql = lc_mysql + "tblcdslpledgedtl.nreasoncode, tblcdslpledgedtl.cpledgecode, tblcdslpledgedtl.cpledgesubcode, ";
                lc_mysql = lc_mysql + "tblcdslpledgedtl.ntransaction, tblcdslpledgedtl.nsubtransaction ";
                // clparameter is listed again here so its firm number can be joined on below,
                // although none of its columns are selected.
                lc_mysql = lc_mysql + "from tblcdslpledgedtl, cldetails, tblclosingrate, clparameter ";
                lc_mysql = lc_mysql + "where tblcdslpledgedtl.nfirmnumber = " + inFirmNumber + " ";
                lc_mysql = lc_mysql + "and tblcdslpledgedtl.dtransactiondate >= to_date('" + EscapeQuotesForSql(lcFromDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslpledgedtl.dtransactiondate <= to_date('" + EscapeQuotesForSql(lcToDate) + "','dd/MM/yyyy') ";
                // These joins have no (+), so a pledge row is dropped when it has no matching ISIN
                // and date in tblclosingrate or no matching pledgor and date in cldetails.
                lc_mysql = lc_mysql + "and tblcdslpledgedtl.cisincode = tblclosingrate.cisincode ";
                lc_mysql = lc_mysql + "and tblcdslpledgedtl.dtransactiondate = tblclosingrate.dtransactiondate ";
                lc_mysql = lc_mysql + "and tblcdslpledgedtl.nfirmnumber = cldetails.nfirmnumber ";
                lc_mysql = lc_mysql + "and tblcdslpledgedtl.cpledgorboid = cldetails.cpledgorboid ";
                lc_mysql = lc_mysql + "and tblcdslpledgedtl.dtransactiondate = cldetails.dtransactiondate ";
                // clparameter holds only the lowest firm number, so this inner join returns rows
                // only when inFirmNumber equals that firm number.
                lc_mysql = lc_mysql + "and tblcdslpledgedtl.nfirmnumber = clparameter.nfirmnumber ";
                // In SQL, != 'Y' is not true when cmtfpledge is null, so rows with a null flag are
                // left out along with the 'Y' rows.
                lc_mysql = lc_mysql + "and tblcdslpledgedtl.cmtfpledge != 'Y' ";
                // Rows are grouped by pledgor account and, within each account, ordered by ISIN
                // short name.
                lc_mysql = lc_mysql + "order by tblcdslpledgedtl.cpledgorboid, tblclosingrate.cisinshortname ";
                // ldttemp is assigned only if execution returns normally; any exception skips
                // straight to the catch.
                ldttemp = ExecuteDataTable(lc_mysql);
            }
            catch (Exception ex)
            {
                // Records both the stack trace and the exception message; the query text is
                // appended only when lbReturnError is true.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString() + Environment.NewLine + "Message : " + ex.Message;
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lc_mysql;
                }
                // Failure is reported by a null table together with a non-empty lcErrorMessage,
                // and nothing is rethrown.
                ldttemp = null;
            }

            return ldttemp;
        }

        /// <summary>
        /// Same query shape as getPledgeDetails but reads the unpledge table. Its select list is
        /// shorter, and most of its final joins carry (+). There is no cmtfpledge filter. It
        /// returns null on failure with the details in lcErrorMessage.
        /// </summary>
        public DataTable getUnPledgeDetails(int inFirmNumber, string lcFromDate, string lcToDate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            DataTable ldttemp = null;
            string lc_mysql = string.Empty;

            lcErrorMessage = string.Empty;
            try
            {

                // Same parameter CTE as in getPledgeDetails: flags from the lowest-numbered firm,
                // defaulting to 'Y'.
                lc_mysql = "with clparameter as ";
                lc_mysql = lc_mysql + "(select tblcdslparameter.nfirmnumber, nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue, ";
                lc_mysql = lc_mysql + "nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate, ";
                lc_mysql = lc_mysql + "trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate, tblcdslparameter.nhighvalue ";
                lc_mysql = lc_mysql + "from tblcdslparameter ";
                lc_mysql = lc_mysql + "where tblcdslparameter.nfirmnumber in (select min(nfirmnumber) ";
                lc_mysql = lc_mysql + "from tblcdslparameter)), ";


                // Closing rates are computed per ISIN and transaction date of the unpledge rows,
                // using the same rate function as the pledge report.
                lc_mysql = lc_mysql + "tblclosingrate as ";
                lc_mysql = lc_mysql + "(select distinct tblcdslunpledgedtl.nfirmnumber, tblcdslunpledgedtl.cisincode, ";
                lc_mysql = lc_mysql + "tblcdslisin.cisinshortname, tblcdslunpledgedtl.dtransactiondate, ";
                lc_mysql = lc_mysql + "dpcdsl.newclosingrate(tblcdslunpledgedtl.cisincode, tblcdslunpledgedtl.dtransactiondate, clparameter.cgetfacevalue, clparameter.cgetlastclrate)";
                lc_mysql = lc_mysql + ".getrate() as nclosingrate ";
                lc_mysql = lc_mysql + "from tblcdslunpledgedtl, clparameter, tblcdslisin ";
                lc_mysql = lc_mysql + "where tblcdslunpledgedtl.nfirmnumber = " + inFirmNumber + " ";
                lc_mysql = lc_mysql + "and tblcdslunpledgedtl.dtransactiondate >= to_date('" + EscapeQuotesForSql(lcFromDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslunpledgedtl.dtransactiondate <=to_date('" + EscapeQuotesForSql(lcToDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslunpledgedtl.cisincode = tblcdslisin.cisincode ";
                lc_mysql = lc_mysql + "order by tblcdslunpledgedtl.cisincode), ";

                // Client names are looked up for each unpledge pledgor, firm and date from the
                // client master.
                lc_mysql = lc_mysql + "cldetails as ";
                lc_mysql = lc_mysql + "(select distinct tblcdslunpledgedtl.nfirmnumber, tblcdslunpledgedtl.cpledgorboid, ";
                lc_mysql = lc_mysql + "tblcdslclmast.cclientname, tblcdslunpledgedtl.dtransactiondate ";
                lc_mysql = lc_mysql + "from tblcdslunpledgedtl, tblcdslclmast ";
                lc_mysql = lc_mysql + "where tblcdslunpledgedtl.nfirmnumber = " + inFirmNumber + " ";
                lc_mysql = lc_mysql + "and tblcdslunpledgedtl.dtransactiondate >= to_date('" + EscapeQuotesForSql(lcFromDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslunpledgedtl.dtransactiondate <= to_date('" + EscapeQuotesForSql(lcToDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslunpledgedtl.nfirmnumber = tblcdslclmast.nfirmnumber ";
                lc_mysql = lc_mysql + "and tblcdslunpledgedtl.cpledgorboid = tblcdslclmast.cclientboid ";
                lc_mysql = lc_mysql + "order by tblcdslunpledgedtl.cpledgorboid) ";

                // The select list differs from the pledge report: there are no lockin, exchange,
                // clearing or segment columns here.
                lc_mysql = lc_mysql + "select tblcdslunpledgedtl.cmaker, ";
                lc_mysql = lc_mysql + "tblcdslunpledgedtl.cchecker, tblcdslunpledgedtl.nserialno, ";
                lc_mysql = lc_mysql + "tblcdslunpledgedtl.dtransactiondate, tblcdslunpledgedtl.cpledgorboid, cldetails.cclientname, ";
                lc_mysql = lc_mysql + "tblcdslunpledgedtl.cpledgeeboid, ";
                lc_mysql = lc_mysql + "tblcdslunpledgedtl.dtransactiondate, tblcdslunpledgedtl.cisincode, tblclosingrate.cisinshortname, ";
                lc_mysql = lc_mysql + "tblcdslunpledgedtl.nquantity, tblclosingrate.nclosingrate, ";
                // Valued the same way as pledges, quantity times the closing rate for that ISIN
                // and date.
                lc_mysql = lc_mysql + "tblcdslunpledgedtl.nquantity * tblclosingrate.nclosingrate as ntranvalue, ";
                lc_mysql = lc_mysql + "tblcdslunpledgedtl.csecuritytype, tblcdslunpledgedtl.cagreementno, tblcdslunpledgedtl.cstatusflag, tblcdslunpledgedtl.nbatchno, ";
                lc_mysql = lc_mysql + "tblcdslunpledgedtl.npledgesequenceno, tblcdslunpledgedtl.npledgevalue, ";
                lc_mysql = lc_mysql + "tblcdslunpledgedtl.ddateofreceipt, tblcdslunpledgedtl.ccdslpledgecode, ";
                lc_mysql = lc_mysql + "tblcdslunpledgedtl.ccdslpledgesubcode, tblcdslunpledgedtl.ddateofreceipt, ";
                lc_mysql = lc_mysql + "tblcdslunpledgedtl.nsequenceno, ";
                lc_mysql = lc_mysql + "tblcdslunpledgedtl.cpledgecode, tblcdslunpledgedtl.cpledgesubcode, ";
                lc_mysql = lc_mysql + "tblcdslunpledgedtl.nserialno, tblcdslunpledgedtl.nsubtransaction ";
                // clparameter is joined only on firm number and none of its columns are selected.
                lc_mysql = lc_mysql + "from tblcdslunpledgedtl, cldetails, tblclosingrate, clparameter ";
                lc_mysql = lc_mysql + "where tblcdslunpledgedtl.nfirmnumber = " + inFirmNumber + " ";
                lc_mysql = lc_mysql + "and tblcdslunpledgedtl.dtransactiondate >= to_date('" + EscapeQuotesForSql(lcFromDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslunpledgedtl.dtransactiondate <= to_date('" + EscapeQuotesForSql(lcToDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslunpledgedtl.cisincode = tblclosingrate.cisincode ";
                lc_mysql = lc_mysql + "and tblcdslunpledgedtl.dtransactiondate = tblclosingrate.dtransactiondate (+) ";
                // All three cldetails conditions carry (+). An unpledge row whose pledgor has no
                // client-master entry is still returned, with a null cclientname.
                lc_mysql = lc_mysql + "and tblcdslunpledgedtl.nfirmnumber = cldetails.nfirmnumber (+) ";
                lc_mysql = lc_mysql + "and tblcdslunpledgedtl.cpledgorboid = cldetails.cpledgorboid (+) ";
                lc_mysql = lc_mysql + "and tblcdslunpledgedtl.dtransactiondate = cldetails.dtransactiondate (+) ";
                // With (+) here, rows are not dropped when inFirmNumber differs from the lowest
                // firm number in the parameter table.
                lc_mysql = lc_mysql + "and tblcdslunpledgedtl.nfirmnumber = clparameter.nfirmnumber (+) ";
                // Same final ordering as the pledge report, by pledgor account then ISIN short
                // name.
                lc_mysql = lc_mysql + "order by tblcdslunpledgedtl.cpledgorboid, tblclosingrate.cisinshortname ";
                ldttemp = ExecuteDataTable(lc_mysql);
            }
            catch (Exception ex)
            {
                // Same error format as the other pledge methods: stack trace, then message, then
                // the query only when lbReturnError is set.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString() + Environment.NewLine + "Message : " + ex.Message;
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lc_mysql;
                }
                // Returns null on failure, so callers must check for null before reading rows.
                ldttemp = null;
            }

            return ldttemp;
        }

        /// <summary>
        /// Same query shape as getUnPledgeDetails but over the confiscation table, with the same
        /// select list and the same pattern of (+) joins. It returns null on failure with the
        /// details in lcErrorMessage.
        /// </summary>
        public DataTable getConfiscateDetails(int inFirmNumber, string lcFromDate, string lcToDate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            DataTable ldttemp = null;
            string lc_mysql = string.Empty;

            lcErrorMessage = string.Empty;
            try
            {
                // Parameter CTE identical to the other pledge reports.
                lc_mysql = "with clparameter as ";
                lc_mysql = lc_mysql + "(select tblcdslparameter.nfirmnumber, nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue, ";
                lc_mysql = lc_mysql + "nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate, ";
                lc_mysql = lc_mysql + "trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate, tblcdslparameter.nhighvalue ";
                lc_mysql = lc_mysql + "from tblcdslparameter ";
                lc_mysql = lc_mysql + "where tblcdslparameter.nfirmnumber in (select min(nfirmnumber) ";
                lc_mysql = lc_mysql + "from tblcdslparameter)), ";


                // Closing rate per ISIN and transaction date of the confiscation rows,
                // cross-joined with clparameter the same way as in the other reports.
                lc_mysql = lc_mysql + "tblclosingrate as ";
                lc_mysql = lc_mysql + "(select distinct tblcdslconfiscate.nfirmnumber, tblcdslconfiscate.cisincode, ";
                lc_mysql = lc_mysql + "tblcdslisin.cisinshortname, tblcdslconfiscate.dtransactiondate, ";
                lc_mysql = lc_mysql + "dpcdsl.newclosingrate(tblcdslconfiscate.cisincode, tblcdslconfiscate.dtransactiondate, clparameter.cgetfacevalue, clparameter.cgetlastclrate)";
                lc_mysql = lc_mysql + ".getrate() as nclosingrate ";
                lc_mysql = lc_mysql + "from tblcdslconfiscate, clparameter, tblcdslisin ";
                lc_mysql = lc_mysql + "where tblcdslconfiscate.nfirmnumber = " + inFirmNumber + " ";
                lc_mysql = lc_mysql + "and tblcdslconfiscate.dtransactiondate >= to_date('" + EscapeQuotesForSql(lcFromDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslconfiscate.dtransactiondate <=to_date('" + EscapeQuotesForSql(lcToDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslconfiscate.cisincode = tblcdslisin.cisincode ";
                lc_mysql = lc_mysql + "order by tblcdslconfiscate.cisincode), ";

                // Client names for confiscation pledgors, keyed by firm, pledgor account and
                // transaction date.
                lc_mysql = lc_mysql + "cldetails as ";
                lc_mysql = lc_mysql + "(select distinct tblcdslconfiscate.nfirmnumber, tblcdslconfiscate.cpledgorboid, ";
                lc_mysql = lc_mysql + "tblcdslclmast.cclientname, tblcdslconfiscate.dtransactiondate ";
                lc_mysql = lc_mysql + "from tblcdslconfiscate, tblcdslclmast ";
                lc_mysql = lc_mysql + "where tblcdslconfiscate.nfirmnumber = " + inFirmNumber + " ";
                lc_mysql = lc_mysql + "and tblcdslconfiscate.dtransactiondate >= to_date('" + EscapeQuotesForSql(lcFromDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslconfiscate.dtransactiondate <= to_date('" + EscapeQuotesForSql(lcToDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslconfiscate.nfirmnumber = tblcdslclmast.nfirmnumber ";
                lc_mysql = lc_mysql + "and tblcdslconfiscate.cpledgorboid = tblcdslclmast.cclientboid ";
                lc_mysql = lc_mysql + "order by tblcdslconfiscate.cpledgorboid) ";

                lc_mysql = lc_mysql + "select tblcdslconfiscate.cmaker, ";
                lc_mysql = lc_mysql + "tblcdslconfiscate.cchecker, tblcdslconfiscate.nserialno, ";
                lc_mysql = lc_mysql + "tblcdslconfiscate.dtransactiondate, tblcdslconfiscate.cpledgorboid, cldetails.cclientname, ";
                lc_mysql = lc_mysql + "tblcdslconfiscate.cpledgeeboid, ";
                lc_mysql = lc_mysql + "tblcdslconfiscate.dtransactiondate, tblcdslconfiscate.cisincode, tblclosingrate.cisinshortname, ";
                lc_mysql = lc_mysql + "tblcdslconfiscate.nquantity, tblclosingrate.nclosingrate, ";
                // The value is quantity times closing rate, and it is null wherever the rate is
                // null.
                lc_mysql = lc_mysql + "tblcdslconfiscate.nquantity * tblclosingrate.nclosingrate as ntranvalue, ";
                lc_mysql = lc_mysql + "tblcdslconfiscate.csecuritytype, tblcdslconfiscate.cagreementno, tblcdslconfiscate.cstatusflag, tblcdslconfiscate.nbatchno, ";
                lc_mysql = lc_mysql + "tblcdslconfiscate.npledgesequenceno, tblcdslconfiscate.npledgevalue, ";
                lc_mysql = lc_mysql + "tblcdslconfiscate.ddateofreceipt, tblcdslconfiscate.ccdslpledgecode, ";
                lc_mysql = lc_mysql + "tblcdslconfiscate.ccdslpledgesubcode, tblcdslconfiscate.ddateofreceipt, ";
                lc_mysql = lc_mysql + "tblcdslconfiscate.nsequenceno, ";
                lc_mysql = lc_mysql + "tblcdslconfiscate.cpledgecode, tblcdslconfiscate.cpledgesubcode, ";
                lc_mysql = lc_mysql + "tblcdslconfiscate.nserialno, tblcdslconfiscate.nsubtransaction ";
                // Same four-way join as the unpledge report, with the confiscation table as the
                // driving table.
                lc_mysql = lc_mysql + "from tblcdslconfiscate, cldetails, tblclosingrate, clparameter ";
                lc_mysql = lc_mysql + "where tblcdslconfiscate.nfirmnumber = " + inFirmNumber + " ";
                lc_mysql = lc_mysql + "and tblcdslconfiscate.dtransactiondate >= to_date('" + EscapeQuotesForSql(lcFromDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslconfiscate.dtransactiondate <= to_date('" + EscapeQuotesForSql(lcToDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslconfiscate.cisincode = tblclosingrate.cisincode ";
                lc_mysql = lc_mysql + "and tblcdslconfiscate.dtransactiondate = tblclosingrate.dtransactiondate (+) ";
                // Confiscation rows without a client-master match are kept, with a null client
                // name.
                lc_mysql = lc_mysql + "and tblcdslconfiscate.nfirmnumber = cldetails.nfirmnumber (+) ";
                lc_mysql = lc_mysql + "and tblcdslconfiscate.cpledgorboid = cldetails.cpledgorboid (+) ";
                lc_mysql = lc_mysql + "and tblcdslconfiscate.dtransactiondate = cldetails.dtransactiondate (+) ";
                lc_mysql = lc_mysql + "and tblcdslconfiscate.nfirmnumber = clparameter.nfirmnumber (+) ";
                // Ordered by pledgor account and then ISIN short name.
                lc_mysql = lc_mysql + "order by tblcdslconfiscate.cpledgorboid, tblclosingrate.cisinshortname ";
                ldttemp = ExecuteDataTable(lc_mysql);
            }
            catch (Exception ex)
            {
                // The error message includes the query text only when lbReturnError is true.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString() + Environment.NewLine + "Message : " + ex.Message;
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lc_mysql;
                }
                // A null table paired with the filled-in lcErrorMessage is the failure signal.
                ldttemp = null;
            }
            return ldttemp;
        }

        /// <summary>
        /// Margin-pledge version of the report. Every date filter, rate lookup and client-name join
        /// uses dpledgesetupdate where the other reports use dtransactiondate. It returns null on
        /// failure with the details in lcErrorMessage.
        /// </summary>
        public DataTable getMarginPledgeDetails(int inFirmNumber, string lcFromDate, string lcToDate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            DataTable ldttemp = null;
            string lc_mysql = string.Empty;

            lcErrorMessage = string.Empty;
            try
            {
                lc_mysql = "with clparameter as ";
                // Parameter CTE identical to the other pledge reports.
                lc_mysql = lc_mysql + "(select tblcdslparameter.nfirmnumber, nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue, ";
                lc_mysql = lc_mysql + "nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate, ";
                lc_mysql = lc_mysql + "trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate, tblcdslparameter.nhighvalue ";
                lc_mysql = lc_mysql + "from tblcdslparameter ";
                lc_mysql = lc_mysql + "where tblcdslparameter.nfirmnumber in (select min(nfirmnumber) ";
                lc_mysql = lc_mysql + "from tblcdslparameter)), ";


                lc_mysql = lc_mysql + "tblclosingrate as ";
                // The closing-rate CTE exposes its date column as dpledgesetupdate, so the final
                // join must match on that name.
                lc_mysql = lc_mysql + "(select distinct tblcdslmarginpl.nfirmnumber, tblcdslmarginpl.cisincode, tblcdslisin.cisinshortname, ";
                lc_mysql = lc_mysql + "tblcdslmarginpl.dpledgesetupdate, ";
                // The rate is taken as of the pledge setup date for each ISIN.
                lc_mysql = lc_mysql + "dpcdsl.newclosingrate(tblcdslmarginpl.cisincode, tblcdslmarginpl.dpledgesetupdate, clparameter.cgetfacevalue, clparameter.cgetlastclrate)";
                lc_mysql = lc_mysql + ".getrate() as nclosingrate ";
                lc_mysql = lc_mysql + "from tblcdslmarginpl, clparameter, tblcdslisin ";
                lc_mysql = lc_mysql + "where tblcdslmarginpl.nfirmnumber = " + inFirmNumber + " ";
                lc_mysql = lc_mysql + "and tblcdslmarginpl.dpledgesetupdate >= to_date('" + EscapeQuotesForSql(lcFromDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslmarginpl.dpledgesetupdate <= to_date('" + EscapeQuotesForSql(lcToDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslmarginpl.cisincode = tblcdslisin.cisincode ";
                lc_mysql = lc_mysql + "order by tblcdslmarginpl.cisincode), ";

                lc_mysql = lc_mysql + "cldetails as ";
                // Client names are keyed on firm, pledgor account and pledge setup date.
                lc_mysql = lc_mysql + "(select distinct tblcdslmarginpl.nfirmnumber, tblcdslmarginpl.cpledgorboid, ";
                lc_mysql = lc_mysql + "tblcdslclmast.cclientname, tblcdslmarginpl.dpledgesetupdate ";
                lc_mysql = lc_mysql + "from tblcdslmarginpl, tblcdslclmast ";
                lc_mysql = lc_mysql + "where tblcdslmarginpl.nfirmnumber = " + inFirmNumber + " ";
                lc_mysql = lc_mysql + "and tblcdslmarginpl.dpledgesetupdate >= to_date('" + EscapeQuotesForSql(lcFromDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslmarginpl.dpledgesetupdate <= to_date('" + EscapeQuotesForSql(lcToDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslmarginpl.nfirmnumber = tblcdslclmast.nfirmnumber ";
                lc_mysql = lc_mysql + "and tblcdslmarginpl.cpledgorboid = tblcdslclmast.cclientboid ";
                lc_mysql = lc_mysql + "order by tblcdslmarginpl.cpledgorboid) ";

                // This select list omits cclientname and cisinshortname even though both CTEs are
                // joined. The result carries the rate and computed value but no client or ISIN
                // names.
                lc_mysql = lc_mysql + "select tblcdslmarginpl.cmaker, tblcdslmarginpl.cchecker, tblcdslmarginpl.nserialno, ";
                lc_mysql = lc_mysql + "tblcdslmarginpl.nsubtransaction, tblcdslmarginpl.npledgesequenceno, ";
                lc_mysql = lc_mysql + "tblcdslmarginpl.dpledgesetupdate, tblcdslmarginpl.cpledgorboid, tblcdslmarginpl.cpledgeeboid, ";
                lc_mysql = lc_mysql + "tblcdslmarginpl.cpledgecode, tblcdslmarginpl.cpledgesubcode, tblcdslmarginpl.dpledgeexecdate, ";
                lc_mysql = lc_mysql + "tblcdslmarginpl.dpledgeexpdate, tblcdslmarginpl.cisincode, tblcdslmarginpl.nquantity, ";
                lc_mysql = lc_mysql + "tblcdslmarginpl.csecuritytype, tblcdslmarginpl.cagreementno, tblcdslmarginpl.npledgevalue, ";
                lc_mysql = lc_mysql + "tblcdslmarginpl.clockinid, tblcdslmarginpl.ccdslpledgecode, ";
                lc_mysql = lc_mysql + "tblcdslmarginpl.ccdslpledgesubcode, tblcdslmarginpl.cpledgeidentfier, ";
                lc_mysql = lc_mysql + "tblcdslmarginpl.nexchngeid, tblcdslmarginpl.nccid, tblcdslmarginpl.cucc, ";
                lc_mysql = lc_mysql + "tblcdslmarginpl.csegmentcode, tblcdslmarginpl.ccmid, tblcdslmarginpl.ctmid, ";
                lc_mysql = lc_mysql + "tblcdslmarginpl.centity, tblcdslmarginpl.ddateofreceipt, ";
                lc_mysql = lc_mysql + "tblcdslmarginpl.ntransactionstatuscode, tblcdslmarginpl.nreasoncode, ";
                lc_mysql = lc_mysql + "tblcdslmarginpl.cmasterpoaid, tblclosingrate.nclosingrate, ";
                // The value is quantity times the rate as of the setup date; for example, 40 units
                // at 12.5 give 500.
                lc_mysql = lc_mysql + "tblcdslmarginpl.nquantity * tblclosingrate.nclosingrate as ntranvalue ";
                // Same four-way join as the other reports, driven by the margin-pledge table.
                lc_mysql = lc_mysql + "from tblcdslmarginpl, cldetails, tblclosingrate, clparameter ";
                lc_mysql = lc_mysql + "where tblcdslmarginpl.nfirmnumber = " + inFirmNumber + " ";
                lc_mysql = lc_mysql + "and tblcdslmarginpl.dpledgesetupdate >= to_date('" + EscapeQuotesForSql(lcFromDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslmarginpl.dpledgesetupdate <= to_date('" + EscapeQuotesForSql(lcToDate) + "','dd/MM/yyyy') ";
                lc_mysql = lc_mysql + "and tblcdslmarginpl.cisincode = tblclosingrate.cisincode ";
                // The date joins carry (+) on the CTE side, as in the unpledge and confiscation
                // reports. Rows whose pledgor has no client-master match are still returned, and
                // the firm-number join does not drop rows.
                lc_mysql = lc_mysql + "and tblcdslmarginpl.dpledgesetupdate = tblclosingrate.dpledgesetupdate(+) ";
                lc_mysql = lc_mysql + "and tblcdslmarginpl.nfirmnumber = cldetails.nfirmnumber(+) ";
                lc_mysql = lc_mysql + "and tblcdslmarginpl.cpledgorboid = cldetails.cpledgorboid(+) ";
                lc_mysql = lc_mysql + "and tblcdslmarginpl.dpledgesetupdate = cldetails.dpledgesetupdate(+) ";
                lc_mysql = lc_mysql + "and tblcdslmarginpl.nfirmnumber = clparameter.nfirmnumber(+) ";
                // The ordering uses cisinshortname from tblclosingrate, which is allowed even
                // though that column is not in the select list.
                lc_mysql = lc_mysql + "order by tblcdslmarginpl.cpledgorboid, tblclosingrate.cisinshortname ";
                ldttemp = ExecuteDataTable(lc_mysql);
            }
            catch (Exception ex)
            {
                // Same error handling as the other pledge reports: stack trace and message, plus
                // the query when lbReturnError is set.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString() + Environment.NewLine + "Message : " + ex.Message;
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lc_mysql;
                }
                ldttemp = null;
            }
            // Returns either the executed table or null when an exception was caught.
            return ldttemp;
        }
    }
}
