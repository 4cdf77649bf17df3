/*
 * Builds and runs four Oracle reports for one firm over a date range: margin re-pledge, margin
 * unpledge, margin confiscation and physical share records. Each row carries its maker and checker
 * columns and a computed transaction value. Every method follows the same path. It normalises the
 * two date strings, concatenates one query with three common table expressions (a parameter row, a
 * closing rate per ISIN and date, and pledgor client details), runs it through ExecuteDataTable
 * and returns the DataTable. Failures are not thrown to the caller; they come back as a null table
 * plus text in the ref error string, which each call first resets to empty.
 */
using System;
using System.Data;
using System.Linq;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {

        /// <summary>
        /// Returns re-pledge rows from tblcdslmarginRePl whose dpledgesetupdate lies between the
        /// two dd/MM/yyyy strings, with both ends inclusive. Returns null when building or running
        /// the query throws. lcErrorMessage is overwritten on entry, so an empty message together
        /// with a non-null table means success. lbReturnError only decides whether the query text
        /// is added to the message.
        /// </summary>
        public DataTable getMarginRePledgeDetails(int inFirmNumber, string lcFromDate, string lcToDate, ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            DataTable ldt = null;
            string lcQuery = string.Empty;
            lcErrorMessage = string.Empty;
            // Doubling each single quote keeps a quote inside the date text within the to_date
            // literal, so a'b becomes a''b. The ?? turns a null argument into an empty string
            // first, so Replace is never called on null. Only the local copies change, because the
            // parameters are not ref.
            lcFromDate = (lcFromDate ?? string.Empty).Replace("'", "''");
            lcToDate = (lcToDate ?? string.Empty).Replace("'", "''");

            try
            {
                // clparameter takes the tblcdslparameter row with the smallest nfirmnumber in the
                // whole table, not the row for inFirmNumber. nvl turns a null cgetfacevalue or
                // cgetlastclrate into 'Y'. Its dlastclosingdate and nhighvalue columns are not
                // read anywhere else in this query.
                lcQuery = "with clparameter as ";
                lcQuery = lcQuery + "(select tblcdslparameter.nfirmnumber, nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue, ";
                lcQuery = lcQuery + "nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate, ";
                lcQuery = lcQuery + "trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate, tblcdslparameter.nhighvalue ";
                lcQuery = lcQuery + "from tblcdslparameter ";
                lcQuery = lcQuery + "where tblcdslparameter.nfirmnumber in (select min(nfirmnumber) ";
                lcQuery = lcQuery + "from tblcdslparameter)), ";
                // tblclosingrate pairs each in-range ISIN and setup date with the value of
                // dpcdsl.newclosingrate(...).getrate(), which receives the two flags from
                // clparameter. clparameter is listed with no join condition, so its flags apply to
                // every row. If tblcdslparameter is empty, this expression yields no rows.
                // DISTINCT collapses identical firm, ISIN, short name, date and rate rows, so
                // repeated pairs do not multiply the final output.
                lcQuery = lcQuery + "tblclosingrate as ";
                lcQuery = lcQuery + "(select distinct tblcdslmarginRePl.nfirmnumber, tblcdslmarginRePl.cisincode, tblcdslisin.cisinshortname, ";
                lcQuery = lcQuery + "tblcdslmarginRePl.dpledgesetupdate, ";
                lcQuery = lcQuery + "dpcdsl.newclosingrate(tblcdslmarginRePl.cisincode, tblcdslmarginRePl.dpledgesetupdate, clparameter.cgetfacevalue, clparameter.cgetlastclrate)";
                lcQuery = lcQuery + ".getrate() as nclosingrate ";
                lcQuery = lcQuery + "from tblcdslmarginRePl, clparameter, tblcdslisin ";
                // inFirmNumber is an int, so its ToString text holds only digits and possibly a
                // leading minus sign. The same firm filter and date window are repeated in each
                // expression and in the main query, so every part reads only the requested rows.
                lcQuery += "where tblcdslmarginRePl.nfirmnumber = " + inFirmNumber.ToString() + " ";
                // to_date with 'dd/MM/yyyy' expects day, month and four-digit year separated by
                // slashes. The bound it yields is midnight of that day, so under <= a setup date
                // stored with a later time on the to-date day falls outside the range.
                lcQuery += "and tblcdslmarginRePl.dpledgesetupdate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslmarginRePl.dpledgesetupdate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                lcQuery = lcQuery + "and tblcdslmarginRePl.cisincode = tblcdslisin.cisincode ";
                // The order by inside this expression and inside cldetails does not fix the order
                // of the final result; only the outer order by does that.
                lcQuery = lcQuery + "order by tblcdslmarginRePl.cisincode), ";
                // cldetails links each pledgor BO id and setup date to cclientname from
                // tblcdslclmast for the same firm, matching cpledgorboid against cclientboid. None
                // of its columns appear in the final select list.
                lcQuery = lcQuery + "cldetails as ";
                lcQuery = lcQuery + "(select distinct tblcdslmarginRePl.nfirmnumber, tblcdslmarginRePl.cpledgorboid, ";
                lcQuery = lcQuery + "tblcdslclmast.cclientname, tblcdslmarginRePl.dpledgesetupdate ";
                lcQuery = lcQuery + "from tblcdslmarginRePl, tblcdslclmast ";
                lcQuery += "where tblcdslmarginRePl.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslmarginRePl.dpledgesetupdate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslmarginRePl.dpledgesetupdate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                lcQuery = lcQuery + "and tblcdslmarginRePl.nfirmnumber = tblcdslclmast.nfirmnumber ";
                lcQuery = lcQuery + "and tblcdslmarginRePl.cpledgorboid = tblcdslclmast.cclientboid ";
                lcQuery = lcQuery + "order by tblcdslmarginRePl.cpledgorboid) ";
                // The DataTable gets one column per item in this list, named after the column or
                // its alias, so renaming, adding or dropping an item changes what callers receive.
                lcQuery = lcQuery + "select tblcdslmarginRePl.cmaker, tblcdslmarginRePl.cchecker, tblcdslmarginRePl.nserialno, ";
                lcQuery = lcQuery + "tblcdslmarginRePl.nsubtransaction, tblcdslmarginRePl.npledgesequenceno, ";
                lcQuery = lcQuery + "tblcdslmarginRePl.dpledgesetupdate, tblcdslmarginRePl.cpledgorboid, tblcdslmarginRePl.cpledgeeboid, ";
                lcQuery = lcQuery + "tblcdslmarginRePl.cpledgecode, tblcdslmarginRePl.cpledgesubcode, tblcdslmarginRePl.dpledgeexecdate, ";
                lcQuery = lcQuery + "tblcdslmarginRePl.dpledgeexpdate, tblcdslmarginRePl.cisincode, tblcdslmarginRePl.nquantity, ";
                lcQuery = lcQuery + "tblcdslmarginRePl.csecuritytype, tblcdslmarginRePl.cagreementno, tblcdslmarginRePl.npledgevalue, ";
                lcQuery = lcQuery + "tblcdslmarginRePl.clockinid, tblcdslmarginRePl.ccdslpledgecode, ";
                lcQuery = lcQuery + "tblcdslmarginRePl.ccdslpledgesubcode, tblcdslmarginRePl.cpledgeidentfier, ";
                lcQuery = lcQuery + "tblcdslmarginRePl.nexchngeid, tblcdslmarginRePl.nccid, tblcdslmarginRePl.cucc, ";
                lcQuery = lcQuery + "tblcdslmarginRePl.csegmentcode, tblcdslmarginRePl.ccmid, tblcdslmarginRePl.ctmid, ";
                lcQuery = lcQuery + "tblcdslmarginRePl.centity, tblcdslmarginRePl.ddateofreceipt, ";
                lcQuery = lcQuery + "tblcdslmarginRePl.ntransactionstatuscode, tblcdslmarginRePl.nreasoncode, ";
                lcQuery = lcQuery + "tblcdslmarginRePl.cmasterpoaid, tblclosingrate.nclosingrate, ";
                // ntranvalue is quantity times the rate from tblclosingrate, so 150 units at 42.5
                // give 6375. When the rate is null, the product is null rather than zero.
                lcQuery = lcQuery + "tblcdslmarginRePl.nquantity * tblclosingrate.nclosingrate as ntranvalue ";
                // The (+) marks in the conditions below are Oracle's older outer-join syntax,
                // placed on the side that may have no matching row.
                lcQuery = lcQuery + "from tblcdslmarginRePl, cldetails, tblclosingrate, clparameter ";
                lcQuery += "where tblcdslmarginRePl.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslmarginRePl.dpledgesetupdate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslmarginRePl.dpledgesetupdate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                // The ISIN match carries no (+), so a transaction is returned only where
                // tblclosingrate holds a row for its ISIN.
                lcQuery = lcQuery + "and tblcdslmarginRePl.cisincode = tblclosingrate.cisincode ";
                lcQuery = lcQuery + "and tblcdslmarginRePl.dpledgesetupdate = tblclosingrate.dpledgesetupdate(+) ";
                // The three cldetails conditions are all marked (+), so a pledgor with no
                // client-master row does not remove the transaction.
                lcQuery = lcQuery + "and tblcdslmarginRePl.nfirmnumber = cldetails.nfirmnumber(+) ";
                lcQuery = lcQuery + "and tblcdslmarginRePl.cpledgorboid = cldetails.cpledgorboid(+) ";
                lcQuery = lcQuery + "and tblcdslmarginRePl.dpledgesetupdate = cldetails.dpledgesetupdate(+) ";
                // clparameter holds only the lowest-numbered firm's row, so for any other
                // inFirmNumber this condition finds no match. The select list reads nothing from
                // clparameter.
                lcQuery = lcQuery + "and tblcdslmarginRePl.nfirmnumber = clparameter.nfirmnumber(+) ";
                // Rows are sorted by pledgor BO id, then ISIN short name, so one client's
                // securities sit together. Rows tied on both keys have no guaranteed order.
                lcQuery = lcQuery + "order by tblcdslmarginRePl.cpledgorboid, tblclosingrate.cisinshortname ";

                // ExecuteDataTable runs the finished text. Any exception it raises lands in the
                // catch below, as does one raised while building the string.
                ldt = ExecuteDataTable(lcQuery);
            }
            catch (Exception er)
            {
                // The text puts the stack trace first and the exception message after it, on a new
                // line.
                lcErrorMessage = "Error : " + er.StackTrace.ToString() + Environment.NewLine + "Message : " + er.Message;
                if (lbReturnError)
                {
                    // The full SQL, with the firm number and quoted date strings embedded, is
                    // appended only when the caller sets lbReturnError.
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery;
                }
                // On failure the result is always null, so a caller must test for null before
                // reading rows.
                ldt = null;
            }

            return ldt;
        }

        /// <summary>
        /// Same contract and query shape as getMarginRePledgeDetails, but it reads
        /// tblcdslmarginunpl and filters on dunpledgesetupdate, with both ends inclusive. It
        /// returns null and fills lcErrorMessage when the query throws.
        /// </summary>
        public DataTable getMarginUnPledgeDetails(int inFirmNumber, string lcFromDate, string lcToDate, ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            DataTable ldt = null;
            string lcQuery = string.Empty;
            lcErrorMessage = string.Empty;
            // Quotes are doubled here in the same way as in the re-pledge report, after a null
            // argument becomes an empty string.
            lcFromDate = (lcFromDate ?? string.Empty).Replace("'", "''");
            lcToDate = (lcToDate ?? string.Empty).Replace("'", "''");

            try
            {
                // clparameter again comes from the lowest nfirmnumber in tblcdslparameter, with
                // both flags defaulting to 'Y' when null.
                lcQuery = "with clparameter as ";
                lcQuery = lcQuery + "(select tblcdslparameter.nfirmnumber, nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue, ";
                lcQuery = lcQuery + "nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate, ";
                lcQuery = lcQuery + "trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate, tblcdslparameter.nhighvalue ";
                lcQuery = lcQuery + "from tblcdslparameter ";
                lcQuery = lcQuery + "where tblcdslparameter.nfirmnumber in (select min(nfirmnumber) ";
                lcQuery = lcQuery + "from tblcdslparameter)), ";
                lcQuery = lcQuery + "tblclosingrate as ";
                lcQuery = lcQuery + "(select distinct tblcdslmarginunpl.nfirmnumber, tblcdslmarginunpl.cisincode, ";
                lcQuery = lcQuery + "tblcdslisin.cisinshortname, tblcdslmarginunpl.dunpledgesetupdate, ";
                // The rate function receives the unpledge setup date, so each ISIN is valued as of
                // the day the unpledge was set up.
                lcQuery = lcQuery + "dpcdsl.newclosingrate(tblcdslmarginunpl.cisincode, tblcdslmarginunpl.dunpledgesetupdate, clparameter.cgetfacevalue, clparameter.cgetlastclrate)";
                lcQuery = lcQuery + ".getrate() as nclosingrate ";
                lcQuery = lcQuery + "from tblcdslmarginunpl, clparameter, tblcdslisin ";
                lcQuery += "where tblcdslmarginunpl.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslmarginunpl.dunpledgesetupdate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslmarginunpl.dunpledgesetupdate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                lcQuery = lcQuery + "and tblcdslmarginunpl.cisincode = tblcdslisin.cisincode ";
                lcQuery = lcQuery + "order by tblcdslmarginunpl.cisincode), ";
                lcQuery = lcQuery + "cldetails as ";
                // cldetails joins unpledge rows to tblcdslclmast by firm and by cpledgorboid
                // against cclientboid; its columns are not selected below.
                lcQuery = lcQuery + "(select distinct tblcdslmarginunpl.nfirmnumber, tblcdslmarginunpl.cpledgorboid, ";
                lcQuery = lcQuery + "tblcdslclmast.cclientname, tblcdslmarginunpl.dunpledgesetupdate ";
                lcQuery = lcQuery + "from tblcdslmarginunpl, tblcdslclmast ";
                lcQuery += "where tblcdslmarginunpl.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslmarginunpl.dunpledgesetupdate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslmarginunpl.dunpledgesetupdate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                lcQuery = lcQuery + "and tblcdslmarginunpl.nfirmnumber = tblcdslclmast.nfirmnumber ";
                lcQuery = lcQuery + "and tblcdslmarginunpl.cpledgorboid = tblcdslclmast.cclientboid ";
                lcQuery = lcQuery + "order by tblcdslmarginunpl.cpledgorboid) ";
                // Compared with the re-pledge report, this list adds npartcntr, cinternalslipno,
                // nacceptedqty, cunpledgedfrom and cremarks. It leaves out the execution and
                // expiry dates and the exchange, segment and lock-in fields.
                lcQuery = lcQuery + "select tblcdslmarginunpl.cmaker, tblcdslmarginunpl.cchecker, tblcdslmarginunpl.nserialno, ";
                lcQuery = lcQuery + "tblcdslmarginunpl.nsubtransaction, tblcdslmarginunpl.npledgesequenceno, ";
                lcQuery = lcQuery + "tblcdslmarginunpl.npartcntr, tblcdslmarginunpl.cinternalslipno, ";
                lcQuery = lcQuery + "tblcdslmarginunpl.dunpledgesetupdate, tblcdslmarginunpl.cpledgorboid, ";
                lcQuery = lcQuery + "tblcdslmarginunpl.cpledgeeboid, tblcdslmarginunpl.cunpledgecode, ";
                lcQuery = lcQuery + "tblcdslmarginunpl.cunpledgesubcode, tblcdslmarginunpl.cisincode, tblcdslmarginunpl.nquantity, ";
                lcQuery = lcQuery + "tblcdslmarginunpl.nacceptedqty, tblcdslmarginunpl.csecuritytype, ";
                lcQuery = lcQuery + "tblcdslmarginunpl.cagreementno, tblcdslmarginunpl.ccdslpledgecode, ";
                lcQuery = lcQuery + "tblcdslmarginunpl.ccdslpledgesubcode, tblcdslmarginunpl.ddateofreceipt, ";
                lcQuery = lcQuery + "tblcdslmarginunpl.cunpledgedfrom, tblcdslmarginunpl.cremarks, ";
                lcQuery = lcQuery + "tblcdslmarginunpl.ntransactionstatuscode, tblclosingrate.nclosingrate, ";
                // ntranvalue multiplies nquantity, not nacceptedqty, so 100 units requested with
                // 60 accepted at a rate of 10 report 1000.
                lcQuery = lcQuery + "tblcdslmarginunpl.nquantity * tblclosingrate.nclosingrate as ntranvalue ";
                lcQuery = lcQuery + "from tblcdslmarginunpl, cldetails, tblclosingrate, clparameter ";
                lcQuery += "where tblcdslmarginunpl.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslmarginunpl.dunpledgesetupdate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslmarginunpl.dunpledgesetupdate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                // Without (+) on the ISIN match, an unpledge row appears only if tblclosingrate
                // has a row for its ISIN. The date and cldetails matches are marked optional.
                lcQuery = lcQuery + "and tblcdslmarginunpl.cisincode = tblclosingrate.cisincode ";
                lcQuery = lcQuery + "and tblcdslmarginunpl.dunpledgesetupdate = tblclosingrate.dunpledgesetupdate(+) ";
                lcQuery = lcQuery + "and tblcdslmarginunpl.nfirmnumber = cldetails.nfirmnumber(+) ";
                lcQuery = lcQuery + "and tblcdslmarginunpl.cpledgorboid = cldetails.cpledgorboid(+) ";
                lcQuery = lcQuery + "and tblcdslmarginunpl.dunpledgesetupdate = cldetails.dunpledgesetupdate(+) ";
                // Nothing from clparameter is selected, and it matches only when inFirmNumber is
                // the lowest firm number in tblcdslparameter.
                lcQuery = lcQuery + "and tblcdslmarginunpl.nfirmnumber = clparameter.nfirmnumber(+) ";
                // Sorted by pledgor BO id and then ISIN short name, the same as the re-pledge
                // report.
                lcQuery = lcQuery + "order by tblcdslmarginunpl.cpledgorboid, tblclosingrate.cisinshortname ";

                // Any exception from running the query is caught below and turned into a null
                // result.
                ldt = ExecuteDataTable(lcQuery);
            }
            catch (Exception er)
            {
                // Stack trace first, then the message; the query text follows only when
                // lbReturnError is true.
                lcErrorMessage = "Error : " + er.StackTrace.ToString() + Environment.NewLine + "Message : " + er.Message;
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery;
                }
                // A failed call always returns null, whatever the query produced.
                ldt = null;
            }

            return ldt;
        }

        /// <summary>
        /// Same contract as the other margin reports, reading tblcdslmarginconf and filtering on
        /// dConfiscatesetupdate, with both ends inclusive. It returns null with a filled
        /// lcErrorMessage when the query throws.
        /// </summary>
        public DataTable getMarginConfiscateDetails(int inFirmNumber, string lcFromDate, string lcToDate, ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            DataTable ldt = null;
            string lcQuery = string.Empty;
            lcErrorMessage = string.Empty;
            // Null date text becomes empty and single quotes are doubled before the strings are
            // spliced into to_date.
            lcFromDate = (lcFromDate ?? string.Empty).Replace("'", "''");
            lcToDate = (lcToDate ?? string.Empty).Replace("'", "''");

            try
            {
                // The parameter row comes from the smallest nfirmnumber in tblcdslparameter, not
                // from inFirmNumber.
                lcQuery = "with clparameter as ";
                lcQuery = lcQuery + "(select tblcdslparameter.nfirmnumber, nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue, ";
                lcQuery = lcQuery + "nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate, ";
                lcQuery = lcQuery + "trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate, tblcdslparameter.nhighvalue ";
                lcQuery = lcQuery + "from tblcdslparameter ";
                lcQuery = lcQuery + "where tblcdslparameter.nfirmnumber in (select min(nfirmnumber) ";
                lcQuery = lcQuery + "from tblcdslparameter)), ";
                lcQuery = lcQuery + "tblclosingrate as ";
                lcQuery = lcQuery + "(select distinct tblcdslmarginconf.nfirmnumber, tblcdslmarginconf.cisincode, ";
                lcQuery = lcQuery + "tblcdslisin.cisinshortname, tblcdslmarginconf.dConfiscatesetupdate, ";
                // The rate function receives the confiscation setup date along with the two flags
                // from clparameter.
                lcQuery = lcQuery + "dpcdsl.newclosingrate(tblcdslmarginconf.cisincode, tblcdslmarginconf.dConfiscatesetupdate, clparameter.cgetfacevalue, clparameter.cgetlastclrate)";
                lcQuery = lcQuery + ".getrate() as nclosingrate ";
                lcQuery = lcQuery + "from tblcdslmarginconf, clparameter, tblcdslisin ";
                lcQuery += "where tblcdslmarginconf.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslmarginconf.dConfiscatesetupdate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslmarginconf.dConfiscatesetupdate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                lcQuery = lcQuery + "and tblcdslmarginconf.cisincode = tblcdslisin.cisincode ";
                lcQuery = lcQuery + "order by tblcdslmarginconf.cisincode), ";
                lcQuery = lcQuery + "cldetails as ";
                // cldetails maps each confiscation pledgor BO id and setup date to a client name;
                // none of its columns reach the output.
                lcQuery = lcQuery + "(select distinct tblcdslmarginconf.nfirmnumber, tblcdslmarginconf.cpledgorboid, ";
                lcQuery = lcQuery + "tblcdslclmast.cclientname, tblcdslmarginconf.dConfiscatesetupdate ";
                lcQuery = lcQuery + "from tblcdslmarginconf, tblcdslclmast ";
                lcQuery += "where tblcdslmarginconf.nfirmnumber =  " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslmarginconf.dConfiscatesetupdate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslmarginconf.dConfiscatesetupdate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                lcQuery = lcQuery + "and tblcdslmarginconf.nfirmnumber = tblcdslclmast.nfirmnumber ";
                lcQuery = lcQuery + "and tblcdslmarginconf.cpledgorboid = tblcdslclmast.cclientboid ";
                lcQuery = lcQuery + "order by tblcdslmarginconf.cpledgorboid) ";
                // The column list mirrors the unpledge report, with Confiscate code, subcode and
                // source columns in place of the unpledge ones.
                lcQuery = lcQuery + "select tblcdslmarginconf.cmaker, tblcdslmarginconf.cchecker, tblcdslmarginconf.nserialno, ";
                lcQuery = lcQuery + "tblcdslmarginconf.nsubtransaction, tblcdslmarginconf.npledgesequenceno, ";
                lcQuery = lcQuery + "tblcdslmarginconf.npartcntr, tblcdslmarginconf.cinternalslipno, ";
                lcQuery = lcQuery + "tblcdslmarginconf.dConfiscatesetupdate, tblcdslmarginconf.cpledgorboid, ";
                lcQuery = lcQuery + "tblcdslmarginconf.cpledgeeboid, tblcdslmarginconf.cConfiscatecode, ";
                lcQuery = lcQuery + "tblcdslmarginconf.cConfiscatesubcode, tblcdslmarginconf.cisincode, tblcdslmarginconf.nquantity, ";
                lcQuery = lcQuery + "tblcdslmarginconf.nacceptedqty, tblcdslmarginconf.csecuritytype, ";
                lcQuery = lcQuery + "tblcdslmarginconf.cagreementno, tblcdslmarginconf.ccdslpledgecode, ";
                lcQuery = lcQuery + "tblcdslmarginconf.ccdslpledgesubcode, tblcdslmarginconf.ddateofreceipt, ";
                lcQuery = lcQuery + "tblcdslmarginconf.cConfiscatefrom, tblcdslmarginconf.cremarks, ";
                lcQuery = lcQuery + "tblcdslmarginconf.ntransactionstatuscode, tblclosingrate.nclosingrate, ";
                // Value is nquantity times the rate, not nacceptedqty, and is null whenever the
                // rate is null.
                lcQuery = lcQuery + "tblcdslmarginconf.nquantity * tblclosingrate.nclosingrate as ntranvalue ";
                lcQuery = lcQuery + "from tblcdslmarginconf, cldetails, tblclosingrate, clparameter ";
                lcQuery += "where tblcdslmarginconf.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslmarginconf.dConfiscatesetupdate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslmarginconf.dConfiscatesetupdate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                // The ISIN match has no (+), so a confiscation row without a tblclosingrate row
                // for its ISIN is not returned.
                lcQuery = lcQuery + "and tblcdslmarginconf.cisincode = tblclosingrate.cisincode ";
                lcQuery = lcQuery + "and tblcdslmarginconf.dConfiscatesetupdate = tblclosingrate.dConfiscatesetupdate(+) ";
                lcQuery = lcQuery + "and tblcdslmarginconf.nfirmnumber = cldetails.nfirmnumber(+) ";
                lcQuery = lcQuery + "and tblcdslmarginconf.cpledgorboid = cldetails.cpledgorboid(+) ";
                lcQuery = lcQuery + "and tblcdslmarginconf.dConfiscatesetupdate = cldetails.dConfiscatesetupdate(+) ";
                lcQuery = lcQuery + "and tblcdslmarginconf.nfirmnumber = clparameter.nfirmnumber(+) ";
                // Output is grouped by pledgor BO id and then by ISIN short name.
                lcQuery = lcQuery + "order by tblcdslmarginconf.cpledgorboid, tblclosingrate.cisinshortname ";

                // Exceptions from ExecuteDataTable fall through to the catch below.
                ldt = ExecuteDataTable(lcQuery);
            }
            catch (Exception er)
            {
                // The error text has the same layout as in the other reports, so callers can
                // handle all four in one way.
                lcErrorMessage = "Error : " + er.StackTrace.ToString() + Environment.NewLine + "Message : " + er.Message;
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery;
                }
                // Null on failure, as in the other reports.
                ldt = null;
            }

            return ldt;
        }


        /// <summary>
        /// Reads physical share records from tblcdslphyshare whose dentrydate falls within the
        /// inclusive range. Client detail is keyed by cclientboid rather than a pledgor id. The
        /// error and null-result contract matches the margin reports.
        /// </summary>
        public DataTable getDematDetails(int inFirmNumber, string lcFromDate, string lcToDate, ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            DataTable ldt = null;
            string lcQuery = string.Empty;
            lcErrorMessage = string.Empty;
            // Same null-to-empty and quote-doubling step as the margin reports.
            lcFromDate = (lcFromDate ?? string.Empty).Replace("'", "''");
            lcToDate = (lcToDate ?? string.Empty).Replace("'", "''");

            try
            {
                // clparameter is built exactly as in the margin reports, from the lowest firm
                // number's row.
                lcQuery = "with clparameter as ";
                lcQuery = lcQuery + "(select tblcdslparameter.nfirmnumber, nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue, ";
                lcQuery = lcQuery + "nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate, ";
                lcQuery = lcQuery + "trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate, tblcdslparameter.nhighvalue ";
                lcQuery = lcQuery + "from tblcdslparameter ";
                lcQuery = lcQuery + "where tblcdslparameter.nfirmnumber in (select min(nfirmnumber) ";
                lcQuery = lcQuery + "from tblcdslparameter)), ";
                lcQuery = lcQuery + "tblclosingrate as ";
                lcQuery = lcQuery + "(select distinct tblcdslphyshare.nfirmnumber, tblcdslphyshare.cisincode, tblcdslisin.cisinshortname, ";
                lcQuery = lcQuery + "tblcdslphyshare.dentrydate, ";
                // Each ISIN is rated as of its entry date, using the flags from clparameter.
                lcQuery = lcQuery + "dpcdsl.newclosingrate(tblcdslphyshare.cisincode, tblcdslphyshare.dentrydate, clparameter.cgetfacevalue, clparameter.cgetlastclrate)";
                lcQuery = lcQuery + ".getrate() as nclosingrate ";
                lcQuery = lcQuery + "from tblcdslphyshare, clparameter, tblcdslisin ";
                lcQuery += "where tblcdslphyshare.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslphyshare.dentrydate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslphyshare.dentrydate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                lcQuery = lcQuery + "and tblcdslphyshare.cisincode = tblcdslisin.cisincode ";
                lcQuery = lcQuery + "order by tblcdslphyshare.cisincode), ";
                lcQuery = lcQuery + "cldetails as ";
                // cldetails matches the record's own cclientboid to tblcdslclmast in the same
                // firm; its client name is not selected.
                lcQuery = lcQuery + "(select distinct tblcdslphyshare.nfirmnumber, tblcdslphyshare.cclientboid, tblcdslclmast.cclientname, ";
                lcQuery = lcQuery + "tblcdslphyshare.dentrydate ";
                lcQuery = lcQuery + "from tblcdslphyshare, tblcdslclmast ";
                lcQuery += "where tblcdslphyshare.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslphyshare.dentrydate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslphyshare.dentrydate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                lcQuery = lcQuery + "and tblcdslphyshare.nfirmnumber = tblcdslclmast.nfirmnumber ";
                lcQuery = lcQuery + "and tblcdslphyshare.cclientboid = tblcdslclmast.cclientboid ";
                lcQuery = lcQuery + "order by tblcdslphyshare.cclientboid) ";
                // This list carries ntransaction instead of nserialno, plus certificate,
                // distinctive number, folio, lock-in, courier, rejection and document fields. It
                // has no pledge codes.
                lcQuery = lcQuery + "select tblcdslphyshare.cmaker, tblcdslphyshare.cchecker, tblcdslphyshare.ntransaction, ";
                lcQuery = lcQuery + "tblcdslphyshare.nsubtransaction, tblcdslphyshare.dentrydate, tblcdslphyshare.ndrnnumber, ";
                lcQuery = lcQuery + "tblcdslphyshare.cdrfnumber, tblcdslphyshare.CSECURITYTYPE, tblcdslphyshare.cclientboid, ";
                lcQuery = lcQuery + "tblcdslphyshare.cisincode, tblcdslphyshare.nquantity, tblcdslphyshare.cstartdistinctiveno, ";
                lcQuery = lcQuery + "tblcdslphyshare.cenddistinctiveno, tblcdslphyshare.cfolionumber, ";
                lcQuery = lcQuery + "tblcdslphyshare.ccertificatenumber, tblcdslphyshare.clockinstatus, ";
                lcQuery = lcQuery + "tblcdslphyshare.nlockincode, tblcdslphyshare.clockinremarks, ";
                lcQuery = lcQuery + "tblcdslphyshare.dlockinexpirydate, tblcdslphyshare.ccouriercode, ";
                lcQuery = lcQuery + "tblcdslphyshare.cinternaldocumentid, tblcdslphyshare.ddispatchdate, ";
                lcQuery = lcQuery + "tblcdslphyshare.ccertificatenumberto, tblcdslphyshare.nnoofcertificates, ";
                lcQuery = lcQuery + "tblcdslphyshare.dcourierdate, tblcdslphyshare.cconsigneenumber, tblcdslphyshare.cremarks, ";
                lcQuery = lcQuery + "tblcdslphyshare.drejdate, tblcdslphyshare.crejcode, tblcdslphyshare.crejremark, ";
                lcQuery = lcQuery + "tblcdslphyshare.cdestination, tblcdslphyshare.nlotno, tblcdslphyshare.cgenremark, ";
                lcQuery = lcQuery + "tblcdslphyshare.ddateofreceipt, tblcdslphyshare.cdocumenttype, tblclosingrate.nclosingrate, ";
                // Value is quantity times the entry-date rate, so 40 shares at 12.5 give 500.
                lcQuery = lcQuery + "tblcdslphyshare.nquantity * tblclosingrate.nclosingrate as ntranvalue ";
                lcQuery = lcQuery + "from tblcdslphyshare, cldetails, tblclosingrate, clparameter ";
                lcQuery += "where tblcdslphyshare.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslphyshare.dentrydate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslphyshare.dentrydate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                // A record is kept only where tblclosingrate has a row for its ISIN, because this
                // condition carries no (+).
                lcQuery = lcQuery + "and tblcdslphyshare.cisincode = tblclosingrate.cisincode ";
                lcQuery = lcQuery + "and tblcdslphyshare.dentrydate = tblclosingrate.dentrydate(+) ";
                lcQuery = lcQuery + "and tblcdslphyshare.nfirmnumber = cldetails.nfirmnumber(+) ";
                // The client join uses cclientboid on both sides and, like the date match, is
                // marked optional with (+).
                lcQuery = lcQuery + "and tblcdslphyshare.cclientboid = cldetails.cclientboid(+) ";
                lcQuery = lcQuery + "and tblcdslphyshare.dentrydate = cldetails.dentrydate(+) ";
                lcQuery = lcQuery + "and tblcdslphyshare.nfirmnumber = clparameter.nfirmnumber(+) ";
                // Sorted by client BO id and then ISIN short name.
                lcQuery = lcQuery + "order by tblcdslphyshare.cclientboid, tblclosingrate.cisinshortname ";

                // Any exception from running the query is caught below.
                ldt = ExecuteDataTable(lcQuery);
            }
            catch (Exception er)
            {
                // Stack trace, then message; the query text is appended only on request.
                lcErrorMessage = "Error : " + er.StackTrace.ToString() + Environment.NewLine + "Message : " + er.Message;
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery;
                }
                // A failed call returns null, never a partly filled table.
                ldt = null;
            }

            return ldt;
        }
    }
}
