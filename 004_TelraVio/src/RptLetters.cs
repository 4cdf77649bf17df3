/*
 * Builds SQL text for RTA demat-request letters and reports and runs it through ExecuteDataTable,
 * which comes from the base class or another part of this partial class. Most methods build one
 * query, run it, and return a single DataTable. They report status through the ref lcErrorMessage:
 * "OK" on success, or the exception's stack trace with a null return on failure.
 * GetReportRTAPendingdataset is the exception: it builds a detail query and a signatory query and
 * hands both to ExecuteQueryUsingThread, which runs each on its own thread. Each result is added
 * to the instance DataSet loDataSet under loThreadLock, and the first thread failure is rethrown
 * to the caller.
 */
using TelraVio;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {

        #region Throgh Thread

        /// <summary>
        /// Guards every write to loDataSet and to loThreadException from the worker threads that
        /// ExecuteQueryUsingThread starts, so concurrent Tables.Add calls and the first-error check
        /// never interleave.
        /// </summary>
        private readonly object loThreadLock = new object();
        /// <summary>
        /// Holds the first exception raised by any worker thread in the current batch.
        /// ExecuteQueryUsingThread clears it before starting threads and rethrows it after every
        /// thread has joined.
        /// </summary>
        private Exception loThreadException;

        /// <summary>
        /// Execute Query Using Thread
        /// </summary>
        private void ExecuteQueryUsingThread(List<lcQueryList> lcList)
        {
            // Kept so every started thread can be joined before this method returns or rethrows.
            List<Thread> loThreads = new List<Thread>();
            // Reset here so an error left over from an earlier batch is not rethrown for this one.
            loThreadException = null;
            foreach (var item in lcList)
            {
                // Copies the query and table name into locals created inside the loop body, so
                // each lambda captures its own pair rather than shared state.
                string lcNewQuery = item.lcQuery;
                string lcTableName = item.lcTableName;

                // One thread is started per list entry, so all queries run at the same time; with
                // two entries there are two threads and two tables.
                Thread t = new Thread(() =>
                {
                    // Errors are never thrown out of the thread; ExecuteQuery records them in
                    // loThreadException so the calling thread can see them after Join.
                    ExecuteQuery(lcNewQuery, lbReturnError: false, lcTableName);
                });
                t.Start();
                loThreads.Add(t);
            }
            foreach (Thread loThread in loThreads)
            {
                // Blocks until each worker finishes. This ensures loDataSet holds every successful
                // table, and loThreadException is final, before the check below.
                loThread.Join();
            }
            if (loThreadException != null)
            {
                // Rethrows the first recorded worker exception on the calling thread and keeps its
                // original stack trace. Any later failures from other threads are not reported.
                ExceptionDispatchInfo.Capture(loThreadException).Throw();
            }

        }

        /// <summary>
        /// Execute Query From Thread
        /// </summary>
        private void ExecuteQuery(string lcQuery, bool lbReturnError, string lcTableName = null)
        {
            string lcErrorMessage = "";
            try
            {
                // Runs one query and names the resulting table. The name lets callers find it in
                // loDataSet, for example "TblMain" or "TblAuthSign".
                DataTable ldTable = ExecuteDataTable(lcQuery.ToString());
                ldTable.TableName = lcTableName;
                // DataSet table collections are not safe for concurrent writes, so threads add
                // their tables one at a time. If a table with the same name is already present,
                // Add throws, and that error is recorded like a query failure.
                lock (loThreadLock)
                {
                    loDataSet.Tables.Add(ldTable);
                }
                int lnTableCount = loDataSet.Tables.Count;
            }
            catch (Exception ex)
            {
                // Only the first failing thread stores its exception; a failure arriving after
                // that is dropped by the null check.
                lock (loThreadLock)
                {
                    if (loThreadException == null)
                    {
                        loThreadException = ex;
                    }
                }
                // This message is local to the method and is not returned. The caller learns of
                // the failure only through loThreadException.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();

                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns the distinct active RTAs (code and first name) that have at least one request
        /// for the firm whose DRN status is 'S' or whose pending status is 'Setup'. The RTA is
        /// reached through the ISIN of the request, not through the request's own RTA id.
        /// </summary>
        public DataTable GetRTADematPendingListSingleData(long lnFirmNumber, ref string lcErrorMessage)
        {
            string lcQuery = string.Empty;
            try
            {
                lcQuery = " select distinct  ";
                lcQuery += " TBLCDSLRTAMAST.nrtaid as NRTACODE,TBLCDSLRTAMAST.crtafirstname as CRTANAME  ";
                lcQuery += " from TBLCDSLRTAMAST, TBLCDSLPHYSICALTODEMAT, TBLCDSLISIN ";
                lcQuery += " where TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode ";
                lcQuery += " and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ";
                lcQuery += " and TBLCDSLRTAMAST.crtastatus = 'A' ";
                // The brackets keep the OR inside the other AND conditions, so either status
                // qualifies a request without loosening the firm filter.
                lcQuery += " and (TBLCDSLPHYSICALTODEMAT.cdrnstatus = 'S' or TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Setup') ";
                lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null  ");
                lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                // "OK" is set before the query runs. If ExecuteDataTable throws, the catch
                // overwrites it with the stack trace, so callers see "OK" only when a table is
                // returned.
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                // The caller gets the stack trace rather than the exception message, along with a
                // null table.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Lists pending requests for the firm with their RTA. Unlike the method above, it joins
        /// the request to the RTA master directly through the request's own nrtaid.
        /// </summary>
        public DataTable GetRTADematPendListSingleDrnData(int lnFirNumber, long? lnSrNo, ref string lcErrorMessage)
        {
            string lcQuery = string.Empty;
            try
            {
                lcQuery = "select distinct TBLCDSLPHYSICALTODEMAT.nfirmnumber as nfirmnumber, ";
                lcQuery += "  TBLCDSLPHYSICALTODEMAT.ndematrequestnumber as NDEMATREQUESTNUMBER,TBLCDSLRTAMAST.nrtaid as NRTACODE, ";
                lcQuery += "  TBLCDSLRTAMAST.crtafirstname as CRTANAME ";
                lcQuery += "  from TBLCDSLRTAMAST, TBLCDSLPHYSICALTODEMAT ";
                lcQuery += "  where TBLCDSLPHYSICALTODEMAT.nrtaid = TBLCDSLRTAMAST.nrtaid ";
                lcQuery += "  and TBLCDSLRTAMAST.crtastatus = 'A' ";
                lcQuery += string.Format("and (TBLCDSLPHYSICALTODEMAT.cdrnstatus = 'S' or TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Setup')  ");
                lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirNumber);
                lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null  ");
                // A null or zero lnSrNo means no request-number filter. For example, lnSrNo = 1045
                // limits the rows to request 1045, while null or 0 returns every qualifying
                // request of the firm.
                if (lnSrNo != null && lnSrNo != 0)
                {
                    lcQuery += string.Format(" and  TBLCDSLPHYSICALTODEMAT.ndematrequestnumber = {0} ", lnSrNo);
                }
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Get DataSet for RTA Wise DRN Pending Report
        /// </summary>
        public DataSet GetReportRTAPendingdataset(long lnFirmNumber, bool lbRtaCode, long? lnRtaIdFrom, long? lnRtaIdTo, bool lbRtaAlpha, string lcRtaNameFrom, string lcRtaNameTo, string lcUdsRta, bool lbNoRta, string lcDrnNoFrom, string lcDrnNoTo, string lcSortOption, string lcRtaIsInAddress, bool lbDateRange, bool lbSetupDate, DateTime ldSetupDateFrom, DateTime ldSetupDateTo, DateTime ldSetupDatePeriod, int lnPendingPeriod, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Filled with optional " And ..." conditions that are appended after the fixed WHERE
            // conditions of whichever main query is built below.
            string lcQuery = string.Empty;
            string lcwherecls = string.Empty;
            // Always filled with one of the two ORDER BY variants, and appended last because ORDER
            // BY has to end the statement.
            string lcorderby = string.Empty;
            // Holds the second query, which fetches the firm's signatory details; it is run
            // alongside the main query.
            StringBuilder lcAuthSignQuery = new StringBuilder();
            try
            {
                if (lbRtaCode)
                {
                    // A null RTA id counts as zero through ??, so a missing bound returns an error
                    // before any SQL is built. For example, lnRtaIdFrom = 50 and lnRtaIdTo = 20
                    // pass this check but fail the next one.
                    if ((lnRtaIdFrom ?? 0) == 0 || (lnRtaIdTo ?? 0) == 0)
                    {
                        lcErrorMessage = "From RTA Id and/or To RTA Id can not be zero";
                        return null;
                    }
                    else if (lnRtaIdFrom > lnRtaIdTo)
                    {
                        lcErrorMessage = "From RTA Id can not be Greater than To RTA Id";
                        return null;
                    }
                    lcwherecls += string.Format(" And (TBLCDSLRTAMAST.nrtaid >= {0} ", lnRtaIdFrom);
                    lcwherecls += string.Format(" And TBLCDSLRTAMAST.nrtaid <= {0} )", lnRtaIdTo);
                }
                // The name range applies only when both names are non-blank and lbRtaAlpha is set.
                // Quotes are doubled so a name such as O'Neil stays inside the SQL literal.
                // Trimmed names are compared as text, so the bounds are inclusive and
                // case-sensitive as the database orders them.
                if ((!string.IsNullOrWhiteSpace(lcRtaNameFrom) && !string.IsNullOrWhiteSpace(lcRtaNameTo)) && lbRtaAlpha)
                {
                    lcwherecls += string.Format(" And (trim(TBLCDSLRTAMAST.crtafirstname) >= '{0}' ", lcRtaNameFrom.Replace("'", "''"));
                    lcwherecls += string.Format(" And trim(TBLCDSLRTAMAST.crtafirstname) <= '{0}' )", lcRtaNameTo.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(lcUdsRta) && lbNoRta)
                {
                    // BuildRtaIdList turns lcUdsRta into the text placed after IN. Its output
                    // format is set by that method, not here.
                    lcwherecls += string.Format(" And  TBLCDSLRTAMAST.nrtaid  in {0} ", BuildRtaIdList(lcUdsRta));
                }
                // Request numbers are trimmed and compared as strings, so the range is lexical.
                // For example, a range from "100" to "200" also includes "1500", because '1' sorts
                // before '2'.
                if (!string.IsNullOrWhiteSpace(lcDrnNoFrom) && !string.IsNullOrWhiteSpace(lcDrnNoTo))
                {
                    lcwherecls += string.Format(" And (Rtrim(ltrim(TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER)) >= '{0}' ", lcDrnNoFrom.Replace("'", "''"));
                    lcwherecls += string.Format(" And Rtrim(ltrim(TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER)) <= '{0}' )", lcDrnNoTo.Replace("'", "''"));
                }

                if (vReportoutput == "Digital")
                {
                    // nvl turns a null email into one space, which has length 1. The length > 1
                    // test therefore keeps only rows with an email of at least two characters.
                    lcwherecls += string.Format(" and TBLCDSLRTADET.crtaemail is not null and length(nvl(TBLCDSLRTADET.crtaemail,' '))>1 ");
                }

                // "Alpha" sorts by RTA name first; any other value sorts by RTA id first. The
                // remaining sort keys (address, client, request, ISIN) are the same in both
                // variants.
                if (lcSortOption == "Alpha")
                {
                    lcorderby += string.Format("order by TBLCDSLRTAMAST.crtafirstname, TBLCDSLPHYSICALTODEMAT.nrtaid, TBLCDSLRTADET.crtaaddress1, TBLCDSLCLMAST.cclientname,  ");
                    lcorderby += string.Format(" TBLCDSLCLMAST.cclientboid, TBLCDSLPHYSICALTODEMAT.ndematrequestnumber, TBLCDSLISIN.cisinshortname, TBLCDSLISIN.cisincode  ");
                }
                else
                {
                    lcorderby += string.Format("order by  TBLCDSLPHYSICALTODEMAT.nrtaid,TBLCDSLRTAMAST.crtafirstname, TBLCDSLRTADET.crtaaddress1, TBLCDSLCLMAST.cclientname,  ");
                    lcorderby += string.Format(" TBLCDSLCLMAST.cclientboid, TBLCDSLPHYSICALTODEMAT.ndematrequestnumber, TBLCDSLISIN.cisinshortname, TBLCDSLISIN.cisincode  ");
                }
                // "N" takes the RTA address straight from TBLCDSLRTADET. Any other value goes to
                // the branch below, which prefers the ISIN's own address.
                if (lcRtaIsInAddress == "N")
                {
                    lcQuery = "select TBLCDSLPHYSICALTODEMAT.nfirmnumber, TBLCDSLPHYSICALTODEMAT.ndematrequestnumber, TBLCDSLPHYSICALTODEMAT.nrtaid, ";
                    lcQuery += string.Format("TBLCDSLPHYSICALTODEMAT.ndematreqqty, TBLCDSLPHYSICALTODEMAT.cisincode, TBLCDSLPHYSICALTODEMAT.cclientboid, ");
                    lcQuery += string.Format(" TBLCDSLPHYSICALTODEMAT.ddrnsetupdate,  ");
                    lcQuery += string.Format(" TBLCDSLCLMAST.cclientboid,  TBLCDSLCLMAST.cclientname,  ");
                    lcQuery += string.Format("initcap(TBLCDSLRTADET.crtaaddress1) as crtaaddress1, initcap(TBLCDSLRTADET.crtaaddress2) as crtaaddress2, initcap(TBLCDSLRTADET.crtaaddress3) as crtaaddress3, initcap(TBLCDSLRTADET.crtacity) as crtacity, initcap(TBLCDSLRTADET.crtastate) as crtastate,  ");
                    lcQuery += string.Format("initcap(TBLCDSLRTADET.crtacountry) as crtacountry, TBLCDSLRTADET.crtazip, TBLCDSLRTADET.crtaphone1, TBLCDSLRTADET.crtaphone2, TBLCDSLISIN.cisinshortname,  ");
                    lcQuery += string.Format("TBLCDSLCLMAST.nfirmnumber, TBLCDSLRTAMAST.crtafirstname,TBLCDSLRTADET.Crtaemail,  ");
                    // nage is the number of whole days from the setup date to the reference date,
                    // rounded, minus one. For example, a reference date 10 days after setup gives
                    // 10 - 1 = 9. lbDateRange uses ldSetupDatePeriod as the reference.
                    if (lbDateRange)
                    {
                        lcQuery += string.Format("ROUND((to_date('{0}', 'dd/MM/yyyy') - TBLCDSLPHYSICALTODEMAT.ddrnsetupdate))-1 as nage  ", ldSetupDatePeriod.ToString("dd/MM/yyyy"));
                    }
                    // With lbSetupDate, the age is measured to ldSetupDateTo, the upper bound of
                    // the setup-date range.
                    if (lbSetupDate)
                    {
                        lcQuery += string.Format("ROUND((to_date('{0}', 'dd/MM/yyyy') - TBLCDSLPHYSICALTODEMAT.ddrnsetupdate))-1 as nage  ", ldSetupDateTo.ToString("dd/MM/yyyy"));
                    }
                    lcQuery += string.Format("from TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLPHYSICALTODEMAT, TBLCDSLRTADET, TBLCDSLRTAMAST  ");
                    lcQuery += string.Format("where TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                    lcQuery += string.Format("and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                    // (+) is the Oracle outer-join marker, so requests whose ISIN or RTA detail
                    // row is missing are not dropped by these two joins alone.
                    lcQuery += string.Format("and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+)  ");
                    lcQuery += string.Format("and TBLCDSLPHYSICALTODEMAT.nrtaid = TBLCDSLRTADET.nrtaid(+)  ");
                    lcQuery += string.Format("and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+)  ");
                    lcQuery += string.Format("and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid  ");
                    lcQuery += string.Format("and TBLCDSLRTAMAST.crtastatus = 'A'  ");
                    lcQuery += string.Format("and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0}  ", lnFirmNumber);
                    lcQuery += string.Format("and (TBLCDSLPHYSICALTODEMAT.cdrnstatus = 'S' or TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Setup')  ");
                    if (lbDateRange)
                    {
                        // Keeps only requests older than lnPendingPeriod by the same age formula.
                        // For example, with lnPendingPeriod = 30, a request set up 31 days before
                        // the reference date has age 30 and is excluded, while one set up 32 days
                        // before has age 31 and is kept.
                        lcQuery += string.Format("and (ROUND(to_date('{0}', 'dd/MM/yyyy') - TBLCDSLPHYSICALTODEMAT.ddrnsetupdate) -1 > {1})  ", ldSetupDatePeriod.ToString("dd/MM/yyyy"), lnPendingPeriod);
                    }
                    if (lbSetupDate)
                    {
                        // Both bounds are inclusive and compared as dates built from
                        // day/month/year text.
                        lcQuery += string.Format("and (TBLCDSLPHYSICALTODEMAT.ddrnsetupdate >= to_date('{0}','dd/MM/yyyy') and TBLCDSLPHYSICALTODEMAT.ddrnsetupdate <= to_date('{1}','dd/MM/yyyy'))  ", ldSetupDateFrom.ToString("dd/MM/yyyy"), ldSetupDateTo.ToString("dd/MM/yyyy"));
                    }

                    lcQuery += string.Format("and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+)  ");
                    lcQuery += string.Format("and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid  ");
                    lcQuery += string.Format("and TBLCDSLRTAMAST.crtastatus = 'A'  ");
                    lcQuery += string.Format("and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0}  ", lnFirmNumber);
                    lcQuery += string.Format("and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null  ");

                    // The optional filters go after every fixed condition because each one starts
                    // with " And".
                    if (!string.IsNullOrWhiteSpace(lcwherecls.ToString()))
                    {
                        lcQuery += lcwherecls;
                    }
                    if (!string.IsNullOrWhiteSpace(lcorderby.ToString()))
                    {
                        lcQuery += lcorderby;
                    }
                }
                else
                {
                    // tbltemp chooses one address per ISIN and RTA pair: when the ISIN's address1
                    // is null, decode takes every address, phone and zip field from the RTA
                    // detail; otherwise it takes them all from the ISIN. The choice is made as a
                    // block, so the fields are never mixed.
                    lcQuery = string.Format(" with tbltemp as (select crtaaddress1 as rtaadd, TBLCDSLISIN.cisinaddress1 as isinadd, ");
                    lcQuery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, initcap(crtaaddress1), initcap(cisinaddress1)) as crtaaddress1, ");
                    lcQuery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, initcap(crtaaddress2), initcap(cisinaddress2)) as crtaaddress2, ");
                    lcQuery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, initcap(crtaaddress3), initcap(cisinaddress3)) as crtaaddress3, ");
                    lcQuery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, initcap(crtacity), initcap(cisincity)) as crtacity, ");
                    lcQuery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, initcap(crtastate), initcap(cisinstate)) as crtastate, ");
                    lcQuery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, initcap(crtacountry), initcap(cisincountry)) as crtacountry, ");
                    lcQuery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, crtaphone1, cisinphone1) as crtaphone1, ");
                    lcQuery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, crtaphone2, cisinphone2) as crtaphone2, ");
                    lcQuery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, crtazip, cisinzip) as crtazip, TBLCDSLISIN.cisincode, TBLCDSLISIN.nrtaid  ");
                    lcQuery += string.Format("from TBLCDSLISIN, TBLCDSLRTADET  where TBLCDSLISIN.nrtaid = TBLCDSLRTADET.nrtaid)  ");
                    lcQuery += string.Format(" select TBLCDSLPHYSICALTODEMAT.nfirmnumber, TBLCDSLPHYSICALTODEMAT.ndematrequestnumber, TBLCDSLPHYSICALTODEMAT.nrtaid, ");
                    lcQuery += string.Format("      TBLCDSLPHYSICALTODEMAT.ndematreqqty, TBLCDSLPHYSICALTODEMAT.cisincode, TBLCDSLPHYSICALTODEMAT.cclientboid, ");
                    lcQuery += string.Format("        TBLCDSLPHYSICALTODEMAT.ddrnsetupdate, ");
                    lcQuery += string.Format("        TBLCDSLCLMAST.cclientboid,  TBLCDSLCLMAST.cclientname, ");
                    // Address columns come from tbltemp, so the choice between ISIN and RTA
                    // address made above is what the report prints.
                    lcQuery += string.Format("      tbltemp.crtaaddress1, tbltemp.crtaaddress2, tbltemp.crtaaddress3, tbltemp.crtacity, tbltemp.crtastate, ");
                    lcQuery += string.Format("      tbltemp.crtacountry, tbltemp.crtazip, tbltemp.crtaphone1, tbltemp.crtaphone2, TBLCDSLISIN.cisinshortname, ");
                    lcQuery += string.Format("      TBLCDSLCLMAST.nfirmnumber, TBLCDSLRTAMAST.crtafirstname,TBLCDSLRTADET.Crtaemail, ");
                    if (lbDateRange)
                    {
                        lcQuery += string.Format("     ROUND((to_date('{0}', 'dd/MM/yyyy') - TBLCDSLPHYSICALTODEMAT.ddrnsetupdate))-1 as nage ", ldSetupDatePeriod.ToString("dd/MM/yyyy"));
                    }
                    if (lbSetupDate)
                    {
                        lcQuery += string.Format("     ROUND((to_date('{0}', 'dd/MM/yyyy') - TBLCDSLPHYSICALTODEMAT.ddrnsetupdate))-1 as nage ", ldSetupDateTo.ToString("dd/MM/yyyy"));
                    }
                    lcQuery += string.Format(" from TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLPHYSICALTODEMAT, TBLCDSLRTADET, TBLCDSLRTAMAST,tbltemp ");
                    lcQuery += string.Format(" where TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.nrtaid = TBLCDSLRTADET.nrtaid(+) ");
                    lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    // Ties each request's ISIN and RTA to its tbltemp row, so each row receives
                    // the address chosen for its own ISIN.
                    lcQuery += string.Format(" and TBLCDSLISIN.cisincode = tbltemp.cisincode ");
                    lcQuery += string.Format(" and TBLCDSLRTADET.nrtaid = tbltemp.nrtaid ");
                    lcQuery += string.Format(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    lcQuery += string.Format(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                    lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                    lcQuery += string.Format(" and (TBLCDSLPHYSICALTODEMAT.cdrnstatus = 'S' or TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Setup') ");
                    // Same age filter as the other branch: rows are kept only when the rounded day
                    // difference minus one exceeds lnPendingPeriod.
                    if (lbDateRange)
                    {
                        lcQuery += string.Format("and (ROUND(to_date('{0}', 'dd/MM/yyyy') - TBLCDSLPHYSICALTODEMAT.ddrnsetupdate)-1 > {1})  ", ldSetupDatePeriod.ToString("dd/MM/yyyy"), lnPendingPeriod);
                    }
                    if (lbSetupDate)
                    {
                        lcQuery += string.Format("and (TBLCDSLPHYSICALTODEMAT.ddrnsetupdate >= to_date('{0}','dd/MM/yyyy') and TBLCDSLPHYSICALTODEMAT.ddrnsetupdate <= to_date('{1}','dd/MM/yyyy'))  ", ldSetupDateFrom.ToString("dd/MM/yyyy"), ldSetupDateTo.ToString("dd/MM/yyyy"));
                    }

                    lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    lcQuery += string.Format(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    lcQuery += string.Format(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                    lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                    lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null ");

                    if (!string.IsNullOrWhiteSpace(lcwherecls.ToString()))
                    {
                        lcQuery += lcwherecls;
                    }
                    if (!string.IsNullOrWhiteSpace(lcorderby.ToString()))
                    {
                        lcQuery += lcorderby;
                    }
                }
                // Reads the firm's authorised signatory together with the print-signature flag of
                // report code 23. Only the firm number varies with the inputs.
                lcAuthSignQuery.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lcAuthSignQuery.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lcAuthSignQuery.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                lcAuthSignQuery.AppendFormat(" and TBLCDSLREPORT.nreportcode=23 ");
                // The two queries go into one batch so they run in parallel. The table names
                // "TblMain" and "TblAuthSign" are how callers find each result in the returned
                // DataSet.
                List<lcQueryList> lstQueryList = new List<lcQueryList>();
                lcQueryList newQuery = new lcQueryList();
                lcQueryList newQuery2 = new lcQueryList();
                newQuery.lcQuery = lcQuery.ToString();
                newQuery.lcTableName = "TblMain";
                newQuery2.lcQuery = lcAuthSignQuery.ToString();
                newQuery2.lcTableName = "TblAuthSign";
                lstQueryList.Add(newQuery);
                lstQueryList.Add(newQuery2);
                // If either query fails, this call rethrows the first failure once both threads
                // have finished, and control passes to the catch below.
                ExecuteQueryUsingThread(lstQueryList);
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    // With lbReturnError set, the message carries both SQL texts after "OK" so the
                    // generated statements can be inspected.
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString() + Environment.NewLine + lcAuthSignQuery.ToString();
                }

                // Returns the instance's shared DataSet, not a copy, so the tables added by the
                // worker threads are visible to the caller through this object.
                return this.loDataSet;
            }
            catch (Exception ex)    
            {
                // The message starts with "Error : " and the stack trace; with lbReturnError, only
                // the main query text is added.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                return null;
            }
        }

        /// <summary>
        /// Like GetRTADematPendListSingleDrnData but limited to requests whose setup date lies
        /// between vFromDate and vTodate, both bounds inclusive.
        /// </summary>
        public DataTable GetRTADematSetupListSingleDrnData(int lnFirNumber, DateTime vFromDate, DateTime vTodate, long? lnSrNo, ref string lcErrorMessage)
        {
            string lcQuery = string.Empty;
            try
            {
                lcQuery = "select distinct TBLCDSLPHYSICALTODEMAT.nfirmnumber as nfirmnumber, ";
                lcQuery += "  TBLCDSLPHYSICALTODEMAT.ndematrequestnumber as NDEMATREQUESTNUMBER,TBLCDSLRTAMAST.nrtaid as NRTACODE, ";
                lcQuery += "  TBLCDSLRTAMAST.crtafirstname as CRTANAME ";
                lcQuery += "  from TBLCDSLRTAMAST, TBLCDSLPHYSICALTODEMAT ";
                lcQuery += "  where TBLCDSLPHYSICALTODEMAT.nrtaid = TBLCDSLRTAMAST.nrtaid ";
                lcQuery += "  and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null ";
                lcQuery += "  and TBLCDSLRTAMAST.crtastatus = 'A' ";
                lcQuery += string.Format("and (TBLCDSLPHYSICALTODEMAT.cdrnstatus = 'S' or TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Setup')  ");
                // Oracle format masks are not case-sensitive, so 'dd/mm/yyyy' reads the month from
                // the middle part written by the .NET "dd/MM/yyyy" pattern.
                lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.ddrnsetupdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.ddrnsetupdate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirNumber);
                // As in the method above, a null or zero lnSrNo leaves out the request-number
                // filter.
                if (lnSrNo != null && lnSrNo != 0)
                {
                    lcQuery += string.Format(" and  TBLCDSLPHYSICALTODEMAT.ndematrequestnumber = {0} ", lnSrNo);
                }
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Returns distinct firm and RTA pairs, reached through each request's ISIN, for pending
        /// requests whose setup date falls in the inclusive range ldDateFrom to ldDateTo.
        /// </summary>
        public DataTable GetRTADematSetupListSingleData(long lnFirmNumber,  DateTime ldDateFrom, DateTime ldDateTo, ref string lcErrorMessage)
        {
            string lcQuery = string.Empty;
            try
            {
                lcQuery = "  select distinct TBLCDSLPHYSICALTODEMAT.nfirmnumber, ";
                lcQuery += " TBLCDSLRTAMAST.nrtaid as NRTACODE,TBLCDSLRTAMAST.crtafirstname as CRTANAME  ";
                lcQuery += " from TBLCDSLRTAMAST, TBLCDSLPHYSICALTODEMAT, TBLCDSLISIN ";
                lcQuery += " where TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode ";
                lcQuery += " and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ";
                lcQuery += " and TBLCDSLRTAMAST.crtastatus = 'A' ";
                lcQuery += " and (TBLCDSLPHYSICALTODEMAT.cdrnstatus = 'S' or TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Setup') ";
                lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.ddrnsetupdate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.ddrnsetupdate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                lcQuery += string.Format(" and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null ");
                // Set before the query runs; the catch replaces it with the stack trace if
                // ExecuteDataTable throws.
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }
    }
}
