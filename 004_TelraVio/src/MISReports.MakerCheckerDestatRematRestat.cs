/*
 * Builds Oracle report queries over three request tables and runs each through ExecuteDataTable,
 * and also runs a batch of queries in parallel into the shared loDataSet. Each get…Details method
 * escapes its two date strings and assembles one WITH query with three parts: a clparameter CTE
 * holding the rate flags, a tblclosingrate CTE that prices each ISIN per entry date through
 * dpcdsl.newclosingrate, and a main select that multiplies quantity by that rate. On failure those
 * methods return null and report through the ref message. ExecuteQueryUsingThread starts one
 * thread per query, each calling ExecuteQuery, which adds its result to loDataSet under a lock,
 * and waits for all threads before returning.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Threading;
using TelraVio;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        /// <summary>
        /// Returns every header/detail pair from tblcdslphysicaltodestat and
        /// tblcdslphysicaltodestatdet for the firm whose entry date lies in the inclusive
        /// dd/MM/yyyy range, with the closing rate and ntranvalue, sorted by client BO id and then
        /// ISIN short name. lcErrorMessage is cleared on entry, so a non-null table with an empty
        /// message means success, and a null return means the message holds the error.
        /// </summary>
        public DataTable getDestatDetails(int inFirmNumber, string lcFromDate, string lcToDate, ref string lcErrorMessage, bool lbReturnError = false)
        {

            string lcQuery = string.Empty;
            lcErrorMessage = string.Empty;
            // Doubling each single quote keeps the text inside its quoted to_date literal (O'X
            // becomes O''X); a null date becomes an empty string here instead of throwing.
            lcFromDate = (lcFromDate ?? string.Empty).Replace("'", "''");
            lcToDate = (lcToDate ?? string.Empty).Replace("'", "''");

            try
            {

                // clparameter takes its flags from the tblcdslparameter row with the smallest firm
                // number in the whole table, not from inFirmNumber; a null flag defaults to 'Y'.
                lcQuery = "with clparameter as ";
                lcQuery += "(select tblcdslparameter.nfirmnumber, nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue, ";
                lcQuery += "nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate, ";
                lcQuery += "trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate, tblcdslparameter.nhighvalue ";
                lcQuery += "from tblcdslparameter ";
                lcQuery += "where tblcdslparameter.nfirmnumber in (select min(nfirmnumber) ";
                lcQuery += "from tblcdslparameter)), ";
                // One rate per ISIN and entry date in the range. clparameter is cross-joined so
                // its two flags feed newclosingrate, which prices the ISIN as of the day the
                // request was entered. The ISIN master join supplies the short name used by the
                // final sort.
                lcQuery += "tblclosingrate as ";
                lcQuery += "(select distinct tblcdslphysicaltodestatdet.nfirmnumber, tblcdslphysicaltodestatdet.cisincode, ";
                lcQuery += "tblcdslisin.cisinshortname, tblcdslphysicaltodestat.dentrydate, ";
                lcQuery += "dpcdsl.newclosingrate(tblcdslphysicaltodestatdet.cisincode, tblcdslphysicaltodestat.dentrydate, clparameter.cgetfacevalue, clparameter.cgetlastclrate)";
                lcQuery += ".getrate() as nclosingrate ";
                lcQuery += "from tblcdslphysicaltodestat, tblcdslphysicaltodestatdet, clparameter, tblcdslisin ";
                lcQuery += "where tblcdslphysicaltodestat.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslphysicaltodestat.dentrydate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslphysicaltodestat.dentrydate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslphysicaltodestat.nfirmnumber = tblcdslphysicaltodestatdet.nfirmnumber ";
                lcQuery += "and tblcdslphysicaltodestat.cdrfnumber = tblcdslphysicaltodestatdet.cdrfnumber ";
                lcQuery += "and tblcdslphysicaltodestatdet.cisincode = tblcdslisin.cisincode ";
                lcQuery += "order by tblcdslphysicaltodestatdet.cisincode), ";
                // Client name per client BO id and entry date, taken from tblcdslclmast for the
                // same firm and range.
                lcQuery += "cldetails as ";
                lcQuery += "(select distinct tblcdslphysicaltodestat.nfirmnumber, tblcdslphysicaltodestat.cclientboid, ";
                lcQuery += "tblcdslclmast.cclientname, tblcdslphysicaltodestat.dentrydate ";
                lcQuery += "from tblcdslphysicaltodestat, tblcdslclmast ";
                lcQuery += "where tblcdslphysicaltodestat.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslphysicaltodestat.dentrydate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslphysicaltodestat.dentrydate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslphysicaltodestat.nfirmnumber = tblcdslclmast.nfirmnumber ";
                lcQuery += "and tblcdslphysicaltodestat.cclientboid = tblcdslclmast.cclientboid ";
                lcQuery += "order by tblcdslphysicaltodestat.cclientboid) ";
                lcQuery += "select tblcdslphysicaltodestat.cmaker, tblcdslphysicaltodestat.cchecker, ";
                lcQuery += "tblcdslphysicaltodestat.dentrydate, tblcdslphysicaltodestat.cdrfnumber, ";
                lcQuery += "tblcdslphysicaltodestat.CSECURITYTYPE, tblcdslphysicaltodestat.cclientboid, ";
                lcQuery += "tblcdslphysicaltodestat.clockinstatus, tblcdslphysicaltodestat.nlockincode, ";
                lcQuery += "tblcdslphysicaltodestat.clockinremarks, tblcdslphysicaltodestat.dlockinexpirydate, ";
                lcQuery += "tblcdslphysicaltodestat.ccouriercode, tblcdslphysicaltodestat.cinternaldocumentid, ";
                lcQuery += "tblcdslphysicaltodestat.ddispatchdate, tblcdslphysicaltodestat.dcourierdate, ";
                lcQuery += "tblcdslphysicaltodestat.cconsigneenumber, tblcdslphysicaltodestat.cremarks, ";
                lcQuery += "tblcdslphysicaltodestat.ddateofreceipt, tblcdslphysicaltodestatdet.cdrfnumber, ";
                lcQuery += "tblcdslphysicaltodestatdet.cisincode, tblcdslphysicaltodestatdet.nquantity, ";
                lcQuery += "tblcdslphysicaltodestatdet.cfolionumber, tblcdslphysicaltodestatdet.nnoofcertificates, ";
                lcQuery += "tblcdslphysicaltodestatdet.ccouriername, tblcdslphysicaltodestatdet.ndematacceptedqty, ";
                lcQuery += "tblcdslphysicaltodestatdet.ndematrejectedqty, tblcdslphysicaltodestatdet.nrejectioncode, ";
                lcQuery += "tblcdslphysicaltodestatdet.dlastupdate, tblcdslphysicaltodestatdet.dverificationdate, ";
                lcQuery += "tblcdslphysicaltodestatdet.nrtaid, tblcdslphysicaltodestatdet.crtaremarks, ";
                lcQuery += "tblcdslphysicaltodestatdet.clockinid, tblcdslphysicaltodestatdet.cdpremarks, ";
                lcQuery += "tblcdslphysicaltodestatdet.dclosedate, tblcdslphysicaltodestatdet.cdrnstatus, ";
                lcQuery += "tblcdslphysicaltodestatdet.cqtymode, tblcdslphysicaltodestatdet.cintrefno, ";
                lcQuery += "tblcdslphysicaltodestatdet.ndrnnumber, tblcdslphysicaltodestatdet.drejremarkdate, ";
                lcQuery += "tblclosingrate.nclosingrate, ";
                // Transaction value is quantity times rate, for example 100 × 25.50 = 2550; no nvl
                // is applied, so a null rate gives a null ntranvalue.
                lcQuery += "tblcdslphysicaltodestatdet.nquantity * tblclosingrate.nclosingrate as ntranvalue ";
                lcQuery += "from tblcdslphysicaltodestat, tblcdslphysicaltodestatdet, cldetails, tblclosingrate, clparameter ";
                lcQuery += "where tblcdslphysicaltodestat.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslphysicaltodestat.dentrydate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslphysicaltodestat.dentrydate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                // Rates are matched on both ISIN and entry date, so one ISIN entered on two
                // different days is valued with two separately computed rates.
                lcQuery += "and tblcdslphysicaltodestatdet.cisincode = tblclosingrate.cisincode ";
                lcQuery += "and tblcdslphysicaltodestat.dentrydate = tblclosingrate.dentrydate(+) ";
                lcQuery += "and tblcdslphysicaltodestat.nfirmnumber = cldetails.nfirmnumber(+) ";
                lcQuery += "and tblcdslphysicaltodestat.cclientboid = cldetails.cclientboid(+) ";
                lcQuery += "and tblcdslphysicaltodestat.dentrydate = cldetails.dentrydate(+) ";
                lcQuery += "and tblcdslphysicaltodestat.nfirmnumber = clparameter.nfirmnumber(+) ";
                // Header and detail are joined on firm and cdrfnumber, so a header with three
                // detail lines yields three output rows that repeat the header columns.
                lcQuery += "and tblcdslphysicaltodestat.nfirmnumber = tblcdslphysicaltodestatdet.nfirmnumber ";
                lcQuery += "and tblcdslphysicaltodestat.cdrfnumber = tblcdslphysicaltodestatdet.cdrfnumber ";
                lcQuery += "order by tblcdslphysicaltodestat.cclientboid, tblclosingrate.cisinshortname ";

                return ExecuteDataTable(lcQuery);
            }
            catch (Exception ex)
            {
                // The message holds the stack trace followed by the exception text; the full SQL
                // is appended only when the caller sets lbReturnError.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString() + Environment.NewLine + "Message : " + ex.Message;
                if (lbReturnError)
                {
                    lcErrorMessage += Environment.NewLine + "Query : " + lcQuery;
                }
                // Callers must check for null, because this method reports failure only through
                // the return value and the ref message.
                return null;
            }
        }

        /// <summary>
        /// Same query shape and error handling as getDestatDetails, but over the single table
        /// tblcdslremat with no detail table, so each remat row in the range gives exactly one
        /// output row, valued at the rate for its ISIN on its entry date.
        /// </summary>
        public DataTable getRematDetails(int inFirmNumber, string lcFromDate, string lcToDate, ref string lcErrorMessage, bool lbReturnError = false)
        {

            string lcQuery = string.Empty;
            lcErrorMessage = string.Empty;
            lcFromDate = (lcFromDate ?? string.Empty).Replace("'", "''");
            lcToDate = (lcToDate ?? string.Empty).Replace("'", "''");

            try
            {

                lcQuery = "with clparameter as ";
                lcQuery += "(select tblcdslparameter.nfirmnumber, nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue, ";
                lcQuery += "nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate, ";
                lcQuery += "trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate, tblcdslparameter.nhighvalue ";
                lcQuery += "from tblcdslparameter ";
                lcQuery += "where tblcdslparameter.nfirmnumber in (select min(nfirmnumber) ";
                lcQuery += "from tblcdslparameter)), ";
                lcQuery += "tblclosingrate as ";
                lcQuery += "(select distinct tblcdslremat.nfirmnumber, tblcdslremat.cisincode, tblcdslisin.cisinshortname, ";
                lcQuery += "tblcdslremat.dentrydate, ";
                lcQuery += "dpcdsl.newclosingrate(tblcdslremat.cisincode, tblcdslremat.dentrydate, clparameter.cgetfacevalue, clparameter.cgetlastclrate)";
                lcQuery += ".getrate() as nclosingrate ";
                lcQuery += "from tblcdslremat, clparameter, tblcdslisin ";
                lcQuery += "where tblcdslremat.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslremat.dentrydate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslremat.dentrydate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslremat.cisincode = tblcdslisin.cisincode ";
                lcQuery += "order by tblcdslremat.cisincode), ";
                lcQuery += "cldetails as ";
                lcQuery += "(select distinct tblcdslremat.nfirmnumber, tblcdslremat.cclientboid, tblcdslclmast.cclientname, ";
                lcQuery += "tblcdslremat.dentrydate ";
                lcQuery += "from tblcdslremat, tblcdslclmast ";
                lcQuery += "where tblcdslremat.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslremat.dentrydate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslremat.dentrydate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslremat.nfirmnumber = tblcdslclmast.nfirmnumber ";
                lcQuery += "and tblcdslremat.cclientboid = tblcdslclmast.cclientboid ";
                lcQuery += "order by tblcdslremat.cclientboid) ";
                lcQuery += "select tblcdslremat.cmaker, tblcdslremat.cchecker, tblcdslremat.ntransaction, ";
                lcQuery += "tblcdslremat.dentrydate, tblcdslremat.crrfnumber, tblcdslremat.nrrnnumber, ";
                lcQuery += "tblcdslremat.clockinstatus, tblcdslremat.cclientboid, tblcdslremat.cisincode, ";
                lcQuery += "tblcdslremat.nquantity, tblcdslremat.ncertdinominator, tblcdslremat.crrnstatus, ";
                lcQuery += "tblcdslremat.clottype, tblcdslremat.dlockinreleasedate, tblcdslremat.nlockincode, ";
                lcQuery += "tblcdslremat.clockinid, tblcdslremat.cremarks, tblcdslremat.cuploadstatus, ";
                lcQuery += "tblcdslremat.crejremark, tblcdslremat.dclosedate, tblcdslremat.ndematacceptedqty, ";
                lcQuery += "tblcdslremat.ndematrejectedqty, tblcdslremat.nrtaid, tblcdslremat.ncertificateno, ";
                lcQuery += "tblcdslremat.ddateofreceipt, tblcdslremat.nqtycertificateno, tblcdslremat.drejremarkdate, ";
                lcQuery += "tblclosingrate.nclosingrate, ";
                // For example, quantity 40 at a rate of 10 gives 400; a null rate leaves
                // ntranvalue null.
                lcQuery += "tblcdslremat.nquantity * tblclosingrate.nclosingrate as ntranvalue ";
                lcQuery += "from tblcdslremat, cldetails, tblclosingrate, clparameter ";
                lcQuery += "where tblcdslremat.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslremat.dentrydate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslremat.dentrydate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslremat.cisincode = tblclosingrate.cisincode ";
                lcQuery += "and tblcdslremat.dentrydate = tblclosingrate.dentrydate(+) ";
                lcQuery += "and tblcdslremat.nfirmnumber = cldetails.nfirmnumber(+) ";
                lcQuery += "and tblcdslremat.cclientboid = cldetails.cclientboid(+) ";
                lcQuery += "and tblcdslremat.dentrydate = cldetails.dentrydate(+) ";
                lcQuery += "and tblcdslremat.nfirmnumber = clparameter.nfirmnumber(+) ";
                lcQuery += "order by tblcdslremat.cclientboid, tblclosingrate.cisinshortname ";

                return ExecuteDataTable(lcQuery);
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString() + Environment.NewLine + "Message : " + ex.Message;
                if (lbReturnError)
                {
                    lcErrorMessage += Environment.NewLine + "Query : " + lcQuery;
                }
                return null;
            }
        }

        /// <summary>
        /// Same query shape and error handling as getRematDetails, over tblcdslrestat, returning
        /// its own columns (cmfrrfnumber, callqtyflag, cmftype, nmfamount, ctrantype and so on)
        /// with the closing rate and ntranvalue.
        /// </summary>
        public DataTable getRestatDetails(int inFirmNumber, string lcFromDate, string lcToDate, ref string lcErrorMessage, bool lbReturnError = false)
        {

            string lcQuery = string.Empty;
            lcErrorMessage = string.Empty;
            lcFromDate = (lcFromDate ?? string.Empty).Replace("'", "''");
            lcToDate = (lcToDate ?? string.Empty).Replace("'", "''");

            try
            {

                lcQuery = "with clparameter as ";
                lcQuery += "(select tblcdslparameter.nfirmnumber, nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue, ";
                lcQuery += "nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate, ";
                lcQuery += "trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate, tblcdslparameter.nhighvalue ";
                lcQuery += "from tblcdslparameter ";
                lcQuery += "where tblcdslparameter.nfirmnumber in (select min(nfirmnumber) ";
                lcQuery += "from tblcdslparameter)), ";
                lcQuery += "tblclosingrate as ";
                lcQuery += "(select distinct tblcdslrestat.nfirmnumber, tblcdslrestat.cisincode, tblcdslisin.cisinshortname, ";
                lcQuery += "tblcdslrestat.dentrydate, ";
                lcQuery += "dpcdsl.newclosingrate(tblcdslrestat.cisincode, tblcdslrestat.dentrydate, clparameter.cgetfacevalue, clparameter.cgetlastclrate)";
                lcQuery += ".getrate() as nclosingrate ";
                lcQuery += "from tblcdslrestat, clparameter, tblcdslisin ";
                lcQuery += "where tblcdslrestat.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslrestat.dentrydate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslrestat.dentrydate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslrestat.cisincode = tblcdslisin.cisincode ";
                lcQuery += "order by tblcdslrestat.cisincode), ";
                lcQuery += "cldetails as ";
                lcQuery += "(select distinct tblcdslrestat.nfirmnumber, tblcdslrestat.cclientboid, tblcdslclmast.cclientname, ";
                lcQuery += "tblcdslrestat.dentrydate ";
                lcQuery += "from tblcdslrestat, tblcdslclmast ";
                lcQuery += "where tblcdslrestat.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslrestat.dentrydate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslrestat.dentrydate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslrestat.nfirmnumber = tblcdslclmast.nfirmnumber ";
                lcQuery += "and tblcdslrestat.cclientboid = tblcdslclmast.cclientboid ";
                lcQuery += "order by tblcdslrestat.cclientboid) ";
                lcQuery += "select tblcdslrestat.cmaker, tblcdslrestat.cchecker, tblcdslrestat.ntransaction, ";
                lcQuery += "tblcdslrestat.dentrydate, tblcdslrestat.cmfrrfnumber, tblcdslrestat.nrrnnumber, ";
                lcQuery += "tblcdslrestat.cclientboid, tblcdslrestat.cisincode, tblcdslrestat.callqtyflag, ";
                lcQuery += "tblcdslrestat.nquantity, tblcdslrestat.clockinstatus, tblcdslrestat.clockinid, ";
                lcQuery += "tblcdslrestat.nlockincode, tblcdslrestat.dlockinreleasedate, tblcdslrestat.cremarks, ";
                lcQuery += "tblcdslrestat.cmftype, tblcdslrestat.nmfamount, tblcdslrestat.ddateofreceipt, ";
                lcQuery += "tblcdslrestat.ctrantype, tblcdslrestat.drejremarkdate, tblclosingrate.nclosingrate, ";
                lcQuery += "tblcdslrestat.nquantity * tblclosingrate.nclosingrate as ntranvalue ";
                lcQuery += "from tblcdslrestat, cldetails, tblclosingrate, clparameter ";
                lcQuery += "where tblcdslrestat.nfirmnumber = " + inFirmNumber.ToString() + " ";
                lcQuery += "and tblcdslrestat.dentrydate >= to_date('" + lcFromDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslrestat.dentrydate <= to_date('" + lcToDate + "','dd/MM/yyyy') ";
                lcQuery += "and tblcdslrestat.cisincode = tblclosingrate.cisincode ";
                lcQuery += "and tblcdslrestat.dentrydate = tblclosingrate.dentrydate(+) ";
                lcQuery += "and tblcdslrestat.nfirmnumber = cldetails.nfirmnumber(+) ";
                lcQuery += "and tblcdslrestat.cclientboid = cldetails.cclientboid(+) ";
                lcQuery += "and tblcdslrestat.dentrydate = cldetails.dentrydate(+) ";
                lcQuery += "and tblcdslrestat.nfirmnumber = clparameter.nfirmnumber(+) ";
                lcQuery += "order by tblcdslrestat.cclientboid, tblclosingrate.cisinshortname ";

                return ExecuteDataTable(lcQuery);
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString() + Environment.NewLine + "Message : " + ex.Message;
                if (lbReturnError)
                {
                    lcErrorMessage += Environment.NewLine + "Query : " + lcQuery;
                }
                return null;
            }
        }

        /// <summary>
        /// Runs every query in lcList at the same time and returns once all of them have finished.
        /// Each successful result is added to loDataSet under its lcTableName. A failed query adds
        /// no table and reports nothing to the caller, so callers can detect a failure only by the
        /// missing table. An empty list returns at once.
        /// </summary>
        void ExecuteQueryUsingThread(List<lcQueryList> lcList)
        {
            List<Thread> loThreads = new List<Thread>();

            foreach (lcQueryList lcData in lcList)
            {
                // Copying into locals gives each lambda its own query and table name, independent
                // of the loop variable.
                string lcNewQuery = lcData.lcQuery;
                string lcTableName = lcData.lcTableName;

                Thread Trd = new Thread(() =>
                {
                    // An unhandled exception on a Thread ends the process, so each failure is
                    // caught here; ExecuteQuery has already logged it before rethrowing.
                    try
                    {
                        ExecuteQuery(lcNewQuery, false, lcTableName);
                    }
                    catch (Exception)
                    {
                    }
                });
                // Every thread is started before any is joined, so all queries run concurrently,
                // one thread per list entry.
                Trd.Start();
                loThreads.Add(Trd);
            }

            foreach (Thread loThread in loThreads)
            {
                // Join blocks until that thread ends; after this loop every query has either added
                // its table or failed.
                loThread.Join();
            }

            return;
        }

        /// <summary>
        /// Runs one query and appends its result to the shared loDataSet. loDataSet must already
        /// exist before any call. On failure the query and table name are logged and the exception
        /// is rethrown to the caller.
        /// </summary>
        void ExecuteQuery(string lcQuery, bool lbReturnError,string lcTableName=null)
        {
            string lcErrorMessage = "";
            try
            {
                DataTable loResult = ExecuteDataTable(lcQuery.ToString());
                // The name is set before the table joins the set, so readers can look it up by
                // name. A name already present in loDataSet makes Tables.Add throw, and that lands
                // in the catch below.
                loResult.TableName = lcTableName;
                // Several threads add tables concurrently and DataSet writes are not synchronized,
                // so every add goes through this lock on loDataSet.
                lock (loDataSet)
                {
                    loDataSet.Tables.Add(loResult);
                }
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                // The query and the table name are written to the log as separate lines before the
                // exception propagates.
                WriteLog(string.Format("{0}{1}", lcQuery, Environment.NewLine));
                WriteLog(string.Format("{0}{1}", lcTableName, Environment.NewLine));
                if (lbReturnError)
                {
                    lcErrorMessage += Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                // A bare throw keeps the original stack trace. lcErrorMessage is local, so the
                // caller only ever sees the exception.
                throw;
            }
        }
    }
}
