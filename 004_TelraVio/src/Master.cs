/*
 * Builds Oracle-style SQL text for two kinds of lookups and runs it through the base class's
 * ExecuteDataTable. PrintAutoDISClientDetails picks one of three query shapes from an option
 * string and returns a single DataTable of issued cheque-book rows with client or POA details.
 * GetData and GetCDSLCHGData each build two fee queries and pass them to ExecuteQueryUsingThread.
 * That method starts one thread per query, waits for all of them, and collects the results as
 * named tables in the shared loDataSet field, which the public method then returns. Each public
 * method writes "OK" or an error text to its ref message and rethrows any failure.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using System.Linq;
using System.Security.Policy;
using System.Net.Http;
using System.Runtime.ExceptionServices;


namespace TelraVio
{
    /// <summary>
    /// Relies on the inherited ExecuteDataTable to run each SQL string; this class only composes
    /// the text and gathers the results.
    /// </summary>
    public class Master : ValidateConnection
    {
        /// <summary>
        /// Builds one SELECT chosen by voption and filtered to a firm and an issue-date range, then
        /// returns its rows. Option matching uses exact, case-sensitive string equality. The three
        /// option groups are disjoint, so at most one block appends text. An option outside all
        /// three leaves the builder empty, and that empty text is still executed. The ref message
        /// is set to "OK" before execution. If the query throws, the catch overwrites it with
        /// "Error : " and the stack trace before rethrowing. Because it is a ref parameter, the
        /// caller's variable still holds that text when the exception reaches it.
        /// </summary>
        public DataTable PrintAutoDISClientDetails(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string voption, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Several fragments below go through AppendFormat with no arguments, so any literal
            // brace added to them must be doubled.
            StringBuilder lcWELogin = new StringBuilder();

            string lcWhereClause = string.Empty;

            try
            {
                // Client branch: TBLCDSLCLMAST and TBLCDSLCLDETAILS are inner-joined, so a client
                // with no details row is dropped. The holder table and the tempfee subquery are
                // outer-joined with (+), so missing rows there give nulls instead of dropping the
                // client.
                if (voption == "DISBOOKPRINT")
                {

                    lcWELogin.AppendFormat(" select TBLCDSLCLIENTCHQ.*,TBLCDSLCLMAST.cclientname,  ");
                    lcWELogin.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.cclientaddress1, '')) AS cclientaddress1,  ");
                    lcWELogin.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.cclientaddress2, '')) AS cclientaddress2,   ");
                    lcWELogin.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.cclientaddress3, '')) AS cclientaddress3,   ");
                    lcWELogin.AppendLine(" trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity, ' ')))  as  cclientcity,   ");
                    lcWELogin.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientpincode, ' ') AS cclientpincode, ");
                    lcWELogin.AppendLine(" trim(initcap(nvl(TBLCDSLCLDETAILS.cclientstate, ' '))) as cclientstate, ");
                    lcWELogin.AppendLine("  trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcountry, ' '))) as cclientcountry, ");
                    lcWELogin.AppendLine(" trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO, ' '))  as CCLIENTTELEPHONENO, ");
                    lcWELogin.AppendLine(" trim(nvl(TBLCDSLCLMAST.cldclientcode, ' '))  as cldclientcode,TBLCDSLCLDETAILS.Cemailaddress, ");
                    lcWELogin.AppendLine(" tempfee.cfeesmaincode as cfeesmaincode, ");
                    // Concatenates five name parts with single spaces. Only the ends are trimmed,
                    // so missing parts leave doubled inner spaces. For example, with only first
                    // name A and last name B, the pieces give "  A  B", which trims to "A  B".
                    lcWELogin.AppendFormat(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,''))||' ' || trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,");
                    lcWELogin.AppendFormat(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName ");
                    lcWELogin.AppendFormat(" from TBLCDSLCLIENTCHQ,TBLCDSLCLMAST,TBLCDSLCUSTSTHOLDER ,TBLCDSLCLDETAILS , ");
                    // Groups by firm and client and takes max(cfeesmaincode), so tempfee holds at
                    // most one row per client. The outer join therefore cannot multiply cheque
                    // rows. Only fee rows whose dtodate equals the literal shown are considered.
                    lcWELogin.AppendFormat(" (select TBLCDSLCUSTFEE.nfirmnumber,TBLCDSLCUSTFEE.cclientboid , max(cfeesmaincode) as cfeesmaincode from TBLCDSLCUSTFEE where TBLCDSLCUSTFEE.dtodate='31dec2999'   ");
                    lcWELogin.AppendFormat("        and  TBLCDSLCUSTFEE.nfirmnumber={0}  group by TBLCDSLCUSTFEE.nfirmnumber,TBLCDSLCUSTFEE.cclientboid ) tempfee ", vFirmnumber);
                    lcWELogin.AppendFormat(" where TBLCDSLCLIENTCHQ.nfirmnumber={0} ", vFirmnumber);
                    lcWELogin.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                    lcWELogin.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");
                    lcWELogin.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                    lcWELogin.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid   ");
                    lcWELogin.AppendFormat(" and  TBLCDSLCLIENTCHQ.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCLIENTCHQ.cclientboid=TBLCDSLCLMAST.cclientboid ");
                    // Only cheque rows whose status flag is exactly T are returned.
                    lcWELogin.AppendFormat(" and  TBLCDSLCLIENTCHQ.cstatusflag in ('T') ");
                    lcWELogin.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tempfee.nfirmnumber (+) ");
                    lcWELogin.AppendFormat(" and TBLCDSLCLMAST.cclientboid = tempfee.cclientboid (+) ");
                    // The dates are sent as day/month/year text, so any time of day is dropped.
                    // to_date gives midnight of the to-date. If dissuedon carries a time, a row
                    // issued later on that day is greater than the bound and is not returned.
                    lcWELogin.AppendFormat(" and TBLCDSLCLIENTCHQ.dissuedon>= to_date('{0}','dd/MM/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    lcWELogin.AppendFormat(" and  TBLCDSLCLIENTCHQ.dissuedon<=to_date('{0}','dd/MM/yyyy') ", vTodate.ToString("dd/MM/yyyy"));

                }

                // Same query text as the DISBOOKPRINT block, reached by two other option values.
                if (voption == "AutoManualDisBookPrint" || voption == "AutoManualDisReqBookPrint")
                {

                    lcWELogin.AppendFormat(" select TBLCDSLCLIENTCHQ.*,TBLCDSLCLMAST.cclientname,  ");
                    lcWELogin.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.cclientaddress1, '')) AS cclientaddress1,  ");
                    lcWELogin.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.cclientaddress2, '')) AS cclientaddress2,   ");
                    lcWELogin.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.cclientaddress3, '')) AS cclientaddress3,   ");
                    lcWELogin.AppendLine(" trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity, ' ')))  as  cclientcity,   ");
                    lcWELogin.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientpincode, ' ') AS cclientpincode, ");
                    lcWELogin.AppendLine(" trim(initcap(nvl(TBLCDSLCLDETAILS.cclientstate, ' '))) as cclientstate, ");
                    lcWELogin.AppendLine("  trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcountry, ' '))) as cclientcountry, ");
                    lcWELogin.AppendLine(" trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO, ' '))  as CCLIENTTELEPHONENO, ");
                    lcWELogin.AppendLine(" trim(nvl(TBLCDSLCLMAST.cldclientcode, ' '))  as cldclientcode,TBLCDSLCLDETAILS.Cemailaddress, ");
                    lcWELogin.AppendLine(" tempfee.cfeesmaincode as cfeesmaincode, ");
                    lcWELogin.AppendFormat(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,''))||' ' || trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,");
                    lcWELogin.AppendFormat(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName ");
                    lcWELogin.AppendFormat(" from TBLCDSLCLIENTCHQ,TBLCDSLCLMAST,TBLCDSLCUSTSTHOLDER ,TBLCDSLCLDETAILS , ");
                    lcWELogin.AppendFormat(" (select TBLCDSLCUSTFEE.nfirmnumber,TBLCDSLCUSTFEE.cclientboid , max(cfeesmaincode) as cfeesmaincode from TBLCDSLCUSTFEE where TBLCDSLCUSTFEE.dtodate='31dec2999'    ");
                    lcWELogin.AppendFormat("        and  TBLCDSLCUSTFEE.nfirmnumber={0}  group by TBLCDSLCUSTFEE.nfirmnumber,TBLCDSLCUSTFEE.cclientboid ) tempfee  ", vFirmnumber);
                    lcWELogin.AppendFormat(" where TBLCDSLCLIENTCHQ.nfirmnumber={0} ", vFirmnumber);
                    lcWELogin.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                    lcWELogin.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");
                    lcWELogin.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                    lcWELogin.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid   ");
                    lcWELogin.AppendFormat(" and  TBLCDSLCLIENTCHQ.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCLIENTCHQ.cclientboid=TBLCDSLCLMAST.cclientboid ");
                    lcWELogin.AppendFormat(" and  TBLCDSLCLIENTCHQ.cstatusflag in ('T') ");
                    lcWELogin.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tempfee.nfirmnumber (+) ");
                    lcWELogin.AppendFormat(" and TBLCDSLCLMAST.cclientboid = tempfee.cclientboid (+) ");
                    lcWELogin.AppendFormat(" and TBLCDSLCLIENTCHQ.dissuedon>= to_date('{0}','dd/MM/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    lcWELogin.AppendFormat(" and  TBLCDSLCLIENTCHQ.dissuedon<=to_date('{0}','dd/MM/yyyy') ", vTodate.ToString("dd/MM/yyyy"));

                }


                // POA branch: reads POA cheque rows instead of client cheque rows. CMASTERPOAID is
                // aliased to cclientboid, and blank literals fill the address, name, fee and email
                // columns. This gives it the same named columns the client branches produce. No
                // status-flag filter is applied here.
                if (voption == "AutoManualDisBookPrintPOA" || voption == "AutoManualDisReqBookPrintPOA")
                {
                    lcWELogin.AppendFormat("   select TBLCDSLpoaCHQ.NFIRMNUMBER,TBLCDSLpoaCHQ.CMASTERPOAID as cclientboid,TBLCDSLpoaCHQ.CSLIPNO,\t ");
                    lcWELogin.AppendFormat(" TBLCDSLpoaCHQ.NSTARTCHEQUENO,TBLCDSLpoaCHQ.NTOTALCHEQUES,TBLCDSLpoaCHQ.DISSUEDON,TBLCDSLpoaCHQ.COPERATOR,\t  ");
                    lcWELogin.AppendFormat(" TBLCDSLpoaCHQ.NFILETYPE,TBLCDSLpoaCHQ.NBOOKNUMBER,TBLCDSLpoaCHQ.NDISPATCHCODE,TBLCDSLpoaCHQ.DDISPATCHDATE,\t ");
                    lcWELogin.AppendFormat(" TBLCDSLpoaCHQ.CREFERENCE,TBLCDSLpoaCHQ.NBATCHNO,TBLCDSLpoaCHQ.CSTATUSFLAG,TBLCDSLpoaCHQ.DDATEOFRECEIPT,TBLCDSLpoaCHQ.CCHECKER,  ");
                    lcWELogin.AppendFormat("       tblcdslpoaassignment.caccountname as cclientname,                         ");
                    lcWELogin.AppendFormat("       ' ' AS cclientaddress1,                                                   ");
                    lcWELogin.AppendFormat("       ' ' AS cclientaddress2,                                                   ");
                    lcWELogin.AppendFormat("       ' ' AS cclientaddress3,                                                   ");
                    lcWELogin.AppendFormat("       ' ' as cclientcity,                                                       ");
                    lcWELogin.AppendFormat("       ' ' AS cclientpincode,                                                    ");
                    lcWELogin.AppendFormat("       ' ' as cclientstate,                                                      ");
                    lcWELogin.AppendFormat("       ' ' as cclientcountry,                                                    ");
                    lcWELogin.AppendFormat("       ' ' as CCLIENTTELEPHONENO,                                                ");
                    lcWELogin.AppendFormat("       ' ' as cldclientcode,                                                     ");
                    lcWELogin.AppendFormat("       ' ' as cfeesmaincode,                                                     ");
                    lcWELogin.AppendFormat("       ' ' as cClientShName,                                                     ");
                    lcWELogin.AppendFormat("       ' ' as cClientThName  ,' ' as Cemailaddress                                                    ");
                    lcWELogin.AppendFormat("  from TBLCDSLPOACHQ, tblcdslpoaassignment                                       ");
                    lcWELogin.AppendFormat(" where TBLCDSLPOACHQ.nfirmnumber = {0} ", vFirmnumber);
                    lcWELogin.AppendFormat("   and TBLCDSLPOACHQ.nfirmnumber = tblcdslpoaassignment.nfirmnumber              ");
                    lcWELogin.AppendFormat("   and TBLCDSLPOACHQ.CMASTERPOAID = tblcdslpoaassignment.CMASTERPOAID            ");
                    lcWELogin.AppendFormat("  and TBLCDSLPOACHQ.dissuedon >=to_date('{0}','dd/MM/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    lcWELogin.AppendFormat("   and TBLCDSLPOACHQ.dissuedon <= to_date('{0}','dd/MM/yyyy') ", vTodate.ToString("dd/MM/yyyy"));

                }

                // The query text is appended to the message only when lbReturnError is true.
                lcErrorMessage = "OK";
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcWELogin.ToString();
                }
                return ExecuteDataTable(lcWELogin.ToString());
            }
            catch (Exception lcerr)
            {
                lcErrorMessage = "Error : " + lcerr.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcWELogin.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Holds the result of the last ExecuteQueryUsingThread call. That method assigns a new
        /// DataSet each time, so a set returned by an earlier call is not changed by later calls.
        /// </summary>
        DataSet loDataSet = new DataSet();

        /// <summary>
        /// Returns a DataSet with two tables: TblMain holds every row of tblcdsldpclfees, with no
        /// firm filter. TblBillCheck holds distinct fee codes and descriptions for the firm where
        /// nfeescode is 2. It excludes code NIL and codes whose first five characters are '*CDSL'.
        /// Tables are added as each thread finishes, so their order in the collection can vary;
        /// read them by name. With lbReturnError, only the TblMain query text is added to the
        /// message.
        /// </summary>
        public DataSet GetData(long vnFirmnumber, ref string lcErrorMessage, bool lbReturnError = false)
        {
            string lcWhereClause = string.Empty;
            StringBuilder lcCDSLFees = new StringBuilder();
            StringBuilder lcDpclFees = new StringBuilder();
            string lcQuery = string.Empty;

            try
            {
                lcCDSLFees.AppendFormat("   select g.nfeescode,g.cnewfeesdescription from tblcdsldpclfees g ");
                // The '*CDSL' prefix test here is the complement of the one in GetCDSLCHGData, so
                // the two methods split the nfeescode 2 codes between them.
                lcDpclFees.AppendFormat(" select distinct tblcdslclfees.cfeesmaincode,tblcdslclfees.cfeesdescription from tblcdslclfees where cfeesmaincode <>'NIL' and substr(cfeesmaincode,1,5) != '*CDSL' and  nfeescode=2 and dtodate='31dec2999' ");
                lcDpclFees.AppendFormat("  and tblcdslclfees.nfirmnumber =  {0} ", vnFirmnumber);

                var lcList = new List<lcQueryList>();
                lcList.Add(new lcQueryList() { lcQuery = lcCDSLFees.ToString(), lcTableName = "TblMain" });
                lcList.Add(new lcQueryList() { lcQuery = lcDpclFees.ToString(), lcTableName = "TblBillCheck" });
                ExecuteQueryUsingThread(lcList);

                // "OK" is written only after both threads have finished without error.
                lcErrorMessage = "OK";
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcCDSLFees.ToString();
                }
                return loDataSet;
            }
            catch (Exception lcerr)
            {
                lcErrorMessage = "Error : " + lcerr.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcCDSLFees.ToString();
                }
                throw;
            }
        }



        /// <summary>
        /// Works like GetData and returns the same two table names. TblMain uses the same
        /// unfiltered query. TblBillCheck keeps only fee codes whose first five characters are
        /// '*CDSL', with no NIL exclusion.
        /// </summary>
        public DataSet GetCDSLCHGData(long vnFirmnumber, ref string lcErrorMessage, bool lbReturnError = false)
        {
            string lcWhereClause = string.Empty;
            StringBuilder lcCDSLCHGFees = new StringBuilder();
            StringBuilder lcDpclFees = new StringBuilder();
            string lcQuery = string.Empty;

            try
            {
                lcCDSLCHGFees.AppendFormat("   select g.nfeescode,g.cnewfeesdescription from tblcdsldpclfees g ");
                lcDpclFees.AppendFormat(" select distinct tblcdslclfees.cfeesmaincode,tblcdslclfees.cfeesdescription from tblcdslclfees where  substr(cfeesmaincode,1,5) = '*CDSL' and  nfeescode=2 and dtodate='31dec2999' ");
                lcDpclFees.AppendFormat("  and tblcdslclfees.nfirmnumber =  {0} ", vnFirmnumber);

                var lcList = new List<lcQueryList>();
                lcList.Add(new lcQueryList() { lcQuery = lcCDSLCHGFees.ToString(), lcTableName = "TblMain" });
                lcList.Add(new lcQueryList() { lcQuery = lcDpclFees.ToString(), lcTableName = "TblBillCheck" });
                ExecuteQueryUsingThread(lcList);

                lcErrorMessage = "OK";
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcCDSLCHGFees.ToString();
                }
                return loDataSet;
            }
            catch (Exception lcerr)
            {
                lcErrorMessage = "Error : " + lcerr.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcCDSLCHGFees.ToString();
                }
                throw;
            }
        }
        /// <summary>
        /// Runs each query on its own thread and blocks until every thread has joined, so the
        /// DataSet is complete before control returns. Each iteration copies the query and table
        /// name into fresh locals, so every lambda captures its own pair. A thread's exception is
        /// stored in lcThreadError instead of escaping the thread. If several threads fail, the one
        /// stored last is the one rethrown. Tables from threads that succeeded stay in loDataSet.
        /// </summary>
        private void ExecuteQueryUsingThread(List<lcQueryList> lcList)
        {
            // Replacing the set here keeps tables from a previous call from mixing with, or
            // colliding by name with, this call's tables.
            loDataSet = new DataSet();
            Exception lcThreadError = null;
            var lcThreads = new List<Thread>();

            foreach (var lcitem in lcList)
            {

                var lcNewQuery = lcitem.lcQuery;
                var lcTableName = lcitem.lcTableName;
                var lcThread = new Thread(() =>
                {
                    try
                    {
                        ExecuteQuery(lcNewQuery, false, lcTableName);
                    }
                    catch (Exception lcThreadErr)
                    {
                        lcThreadError = lcThreadErr;
                    }
                });
                lcThread.Start();
                lcThreads.Add(lcThread);
            }
            // The error check must come after all joins; checking earlier could miss an exception
            // from a thread still running.
            foreach (var lcThread in lcThreads)
            {
                lcThread.Join();
            }
            if (lcThreadError != null)
            {
                // ExceptionDispatchInfo rethrows the worker's exception on this thread and keeps
                // its original stack trace.
                ExceptionDispatchInfo.Capture(lcThreadError).Throw();
            }
        }

        /// <summary>
        /// Runs one query on a worker thread, names the resulting table and adds it to loDataSet.
        /// The table name must be set before the add, and names within one call must differ.
        /// DataTableCollection.Add throws on a duplicate name, and that exception reaches
        /// ExecuteQueryUsingThread through the rethrow below.
        /// </summary>
        private void ExecuteQuery(string lcQuery, bool lbReturnError, string lcTableName = null)
        {
            string lcErrorMessage = "";
            try
            {

                var lcdt = ExecuteDataTable(lcQuery.ToString());
                lcdt.TableName = lcTableName;
                // DataSet is not safe for concurrent writes, and several workers add tables at
                // once, so every add is serialized on the set itself.
                lock (loDataSet)
                {
                    loDataSet.Tables.Add(lcdt);
                }

                var lcLen = loDataSet.Tables.Count;
            }
            catch (Exception lcerr)
            {
                lcErrorMessage = "Error : " + lcerr.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                // Rethrowing lets the calling thread's lambda record the failure in lcThreadError.
                throw;
            }
        }

        /// <summary>
        /// Pairs one SQL string with the table name its result is stored under in loDataSet.
        /// </summary>
        struct lcQueryList
        {
            public string lcQuery;
            public string lcTableName;
        }

    }

}
