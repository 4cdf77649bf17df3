/*
 * Builds the SQL for the ISIN transaction report, runs groups of queries in parallel into the
 * shared loDataSet, and lists billed clients. IsinTranstquery writes one Oracle statement across
 * two builders: the first gets the outer select and the history branch of an inline view, the
 * second the optional opening-balance branch plus the closing joins and ordering, so they must be
 * concatenated first then second. ExecuteQueryUsingThread starts a thread per query. Each thread
 * calls ExecuteQuery, which adds its named table to loDataSet under a lock. Failures are captured
 * and rethrown after every thread has joined.
 */
using Ionic.Zip;
using System;
using System.Data;
using System.Text;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Data.SqlClient;
using System.Threading;

namespace TelraVio
{
    public partial class MainReport:ValidateConnection
    {
        /// <summary>
        /// vAllCond is appended inside each union branch and must be " and ..." clauses on
        /// TBLCDSLCLMAST or TBLCDSLISIN columns. The two date strings are expected as dd/mm/yyyy
        /// text. vIsIPO switches between IPO-only history rows and history plus opening balances;
        /// vIsAllHold matters only when vIsIPO is false.
        /// </summary>
        public void IsinTranstquery(StringBuilder vAllTran1, StringBuilder vAllTran4, string vAllCond, string vCondQuery, long vfirmnumber, string vStartBillDate, string vEndBillDate,Boolean vIsAllHold,Boolean vIsIPO)
        {
            // Single quotes are doubled because the text goes inside quoted to_date literals; a
            // null input stays null through ?. and formats as empty text.
            vStartBillDate = vStartBillDate?.Replace("'", "''");
            vEndBillDate = vEndBillDate?.Replace("'", "''");

            //All Transaction
            vAllTran1.AppendFormat(" select  ");
            vAllTran1.AppendFormat(" a.cclientboid,a.cclientname ,a.nfirmnumber, ");
            vAllTran1.AppendFormat(" a.dtransactiondate,a.CCOUNTERSETTLEMENTID, ");
            // Quantity is split by cdrcr: a 'C' row of 100 gives nCrqty 100 and nDrqty 0, and a
            // 'D' row the reverse; any other flag gives 0 in both.
            vAllTran1.AppendFormat(" a.cdrcr,decode(a.cdrcr,'C',a.nquantity,0) as nCrqty,decode(a.cdrcr,'D',a.nquantity,0) as nDrqty, ");
            vAllTran1.AppendFormat(" a.nquantity,a.cisincode,  ");
            vAllTran1.AppendFormat(" a.cisinshortname,a.CCDSLDESCRIPTION, ");
            vAllTran1.AppendFormat(" a.NCDSLTRANSACTIONNO, ");
            vAllTran1.AppendFormat(" a.nflag ,a.ntransactiontype,a.mainflag as nMAINFLAG, ");
            // cfreeorder prefixes 1 for 'Free' and 2 for every other category, so 'Free' becomes
            // '1Free' and 'Pledge' becomes '2Pledge', which puts free rows first in the final
            // ordering.
            vAllTran1.AppendFormat(" a.ctransactiontype , decode(a.ctransactiontype,'Free',1,2)||trim(a.ctransactiontype) as cfreeorder,a.cldclientcode,a.cfeesmaincode , ");
            vAllTran1.AppendFormat("  a.cgroupcode,TBLCDSLGRMAST.cgroupname,   ");
            vAllTran1.AppendFormat(" TBLCDSLCLDETAILS.cdividendbankcode,TBLCDSLCLDETAILS.cdividendbankbranch,TBLCDSLCLDETAILS.cdividendbankacno,                                      ");
            // Two address strings are built by trimming each part and joining with spaces and a
            // Pin label; Oracle's || treats a null part as empty, so missing parts only leave
            // extra spaces.
            vAllTran1.AppendFormat(" trim(TBLCDSLCLDETAILS.cpclientaddress1)||' '||trim(TBLCDSLCLDETAILS.cpclientaddress2)||' '||                                                 ");
            vAllTran1.AppendFormat(" trim(TBLCDSLCLDETAILS.cpclientaddress3)||' '||trim(TBLCDSLCLDETAILS.cpclientcity)||', Pin '||trim(TBLCDSLCLDETAILS.cpclientpincode)||' '||       ");
            vAllTran1.AppendFormat(" trim(TBLCDSLCLDETAILS.cpclientstate)||' '||trim(TBLCDSLCLDETAILS.cpclientcountry) as cpclientaddr,                                           ");
            vAllTran1.AppendFormat(" trim(TBLCDSLCLDETAILS.cclientaddress1)||' '||trim(TBLCDSLCLDETAILS.cclientaddress2)||' '||                                                   ");
            vAllTran1.AppendFormat(" trim(TBLCDSLCLDETAILS.cclientaddress3)||' '||trim(TBLCDSLCLDETAILS.cclientcity)||'  Pin '||trim(TBLCDSLCLDETAILS.cclientpincode)||' '||          ");
            vAllTran1.AppendFormat(" trim(TBLCDSLCLDETAILS.cclientstate)||' '||trim(TBLCDSLCLDETAILS.cclientcountry) as cclientaddr                                               ");

            // The inline view opened here is closed by " ) a" in vAllTran4, which is why the two
            // builders form a single statement.
            vAllTran1.AppendFormat("   FROM ( ");
            vAllTran1.AppendFormat(" Select TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLCLMAST.cclientname) as cclientname, ");
            vAllTran1.AppendFormat("  TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,  TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
            vAllTran1.AppendFormat("  TBLCDSLTRNHISTORYNEW.cdrcr as cdrcr, ");
            vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nquantity as nquantity,TBLCDSLTRNHISTORYNEW.cisincode as cisincode,  ");
            vAllTran1.AppendFormat("   TBLCDSLISIN.cisinshortname as cisinshortname,TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION as CCDSLDESCRIPTION, ");
            // Transaction numbers above 1 are shown as text, and anything else gives a single
            // space: 5 gives '5', while 1 gives ' ' because sign(0) is 0.
            vAllTran1.AppendFormat(" decode(sign(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO - 1),1,to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO),' ') as NCDSLTRANSACTIONNO, ");
            // History rows carry nflag 2 and opening balances carry 1, so under equal ordering
            // keys an opening balance sorts before movements.
            vAllTran1.AppendFormat("   2 as nflag ,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype, 2 as mainflag, ");
            // Maps ntransactiontype to a display category used for ordering. Types 21 and 22 look
            // further at the transaction code or status code, and unmatched values fall to 'Free'.
            vAllTran1.AppendFormat(" decode(TBLCDSLTRNHISTORYNEW.ntransactiontype,6,'Demat',7,'Remat',8,'Pledge',9,'Pledge',10,'Pledge',11,'Pledge',12,'Lock-In',21,decode(TBLCDSLTRNHISTORYNEW.ntransactioncode, 2262, 'Lock-In', 2212, 'Lock-In', 'Free'),22,decode(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode, 2203, 'Lock-In', 2205, 'Lock-In', 'Free'),23,'Lock-In','Free') as ctransactiontype ,TBLCDSLCLMAST.cldclientcode,tempfee.cfeesmaincode ");
            vAllTran1.AppendFormat(" From  TBLCDSLTRNHISTORYNEW, ");
            // tempfee picks one fee code per client of the firm: the maximum cfeesmaincode among
            // TBLCDSLCUSTFEE rows with the fixed dtodate value.
            vAllTran1.AppendFormat(" TBLCDSLISIN, TBLCDSLCLBACKOFFDETAILS,  TBLCDSLCLMAST,(select TBLCDSLCUSTFEE.nfirmnumber,TBLCDSLCUSTFEE.cclientboid,max(TBLCDSLCUSTFEE.cfeesmaincode) as cfeesmaincode from TBLCDSLCUSTFEE,TBLCDSLCLMAST where TBLCDSLCUSTFEE.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCUSTFEE.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLCUSTFEE.dtodate='31dec2999' and  TBLCDSLCUSTFEE.nfirmnumber=  {0} group by TBLCDSLCUSTFEE.nfirmnumber,TBLCDSLCUSTFEE.cclientboid ) tempfee ", vfirmnumber);

            vAllTran1.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber     ");
            vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=  {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
            vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
            vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
            // The back-office details join is an inner join, so a client without a
            // TBLCDSLCLBACKOFFDETAILS row yields no history rows.
            vAllTran1.AppendFormat(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
            // (+) makes tempfee an outer join: clients without a fee row still appear, with a null
            // cfeesmaincode.
            vAllTran1.AppendFormat(" and TBLCDSLCLMAST.cclientboid=tempfee.cclientboid(+) and TBLCDSLCLMAST.nfirmnumber=tempfee.nfirmnumber(+) ");
            vAllTran1.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype>0 or TBLCDSLTRNHISTORYNEW.ntransactiontype=-99 or TBLCDSLTRNHISTORYNEW.ntransactiontype=-1) ");

            // In IPO mode only history rows whose description mentions an initial public offering
            // or IPO are kept, and the opening-balance branch below is skipped.
            if (vIsIPO == true)
            {
                vAllTran1.AppendFormat(" and (upper(TBLCDSLTRNHISTORYNEW.ccdsldescription) like '%INITIAL PUBLIC%' or upper(TBLCDSLTRNHISTORYNEW.ccdsldescription) like '%IPO%')    ");
            }



            if (!string.IsNullOrWhiteSpace(vAllCond))
            {
                vAllTran1.AppendFormat("{0}", vAllCond);
            }

            // Opening balances are added only outside IPO mode. union all keeps duplicate rows,
            // and its columns must match the history branch in number and order.
            if (vIsIPO == false)
            {
                vAllTran4.AppendFormat(" union all Select TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLCLMAST.cclientname) as cclientname, ");
                // Opening rows are dated at the period start and marked as credits, so the outer
                // select counts them in nCrqty.
                vAllTran4.AppendFormat("  to_date('{0}', 'dd/mm/yyyy')  as dtransactiondate , ' ' AS CCOUNTERSETTLEMENTID, ", vStartBillDate);
                vAllTran4.AppendFormat(" 'C' as cdrcr, ");
                vAllTran4.AppendFormat(" TBLCDSLBOHOLDINGNEW.nholdingqty as nquantity,TBLCDSLBOHOLDINGNEW.cisincode as cisincode, ");
                vAllTran4.AppendFormat(" TBLCDSLISIN.cisinshortname as cisinshortname,'Opening Balance' as CCDSLDESCRIPTION, ");
                vAllTran4.AppendFormat(" ' ' as NCDSLTRANSACTIONNO, ");
                vAllTran4.AppendFormat("   1 as nflag,0 as ntransactiontype , 2 as mainflag, ");
                vAllTran4.AppendFormat(" decode(TBLCDSLBOHOLDINGNEW.nholdingtype,10,'Demat',11,'Demat',6,'Remat',8,'Remat',3,'Pledge',2,'Lock-In','Free') as ctransactiontype,TBLCDSLCLMAST.cldclientcode,tempfee.cfeesmaincode  ");
                vAllTran4.AppendFormat(" From  TBLCDSLBOHOLDINGNEW,TBLCDSLISIN,TBLCDSLCLBACKOFFDETAILS,  TBLCDSLCLMAST,(select TBLCDSLCUSTFEE.nfirmnumber,TBLCDSLCUSTFEE.cclientboid,max(TBLCDSLCUSTFEE.cfeesmaincode) as cfeesmaincode from TBLCDSLCUSTFEE,TBLCDSLCLMAST where TBLCDSLCUSTFEE.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCUSTFEE.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLCUSTFEE.dtodate='31dec2999' and  TBLCDSLCUSTFEE.nfirmnumber=  {0} group by TBLCDSLCUSTFEE.nfirmnumber,TBLCDSLCUSTFEE.cclientboid ) tempfee ", vfirmnumber);

                vAllTran4.AppendFormat(" where TBLCDSLISIN.cisincode=TBLCDSLBOHOLDINGNEW.cisincode and TBLCDSLBOHOLDINGNEW.nfirmnumber= {0}   ",vfirmnumber);
                vAllTran4.AppendFormat(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                vAllTran4.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOHOLDINGNEW.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLBOHOLDINGNEW.cclientboid   ");
                vAllTran4.AppendFormat(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                vAllTran4.AppendFormat(" and TBLCDSLCLMAST.cclientboid=tempfee.cclientboid(+) and TBLCDSLCLMAST.nfirmnumber=tempfee.nfirmnumber(+) ");

                vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nholdingqty >0   ");

                // Holdings come from the firm's latest holding date strictly before the period
                // start; if there is none, nvl falls back to the start date itself. Only positive
                // quantities are kept.
                vAllTran4.AppendFormat(" AND TBLCDSLBOHOLDINGNEW.dholdingdate= (select nvl(max(dholdingdate),to_date('{0}', 'dd/mm/yyyy'))  from TBLCDSLCLHOLDINGDATESNEW ", vStartBillDate);
                vAllTran4.AppendFormat(" where dholdingdate<to_date('{0}', 'dd/mm/yyyy') and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=  {1}  ) ", vStartBillDate, vfirmnumber);
                if (!string.IsNullOrWhiteSpace(vAllCond))
                {
                    vAllTran4.AppendFormat("{0}", vAllCond);
                }

                // Without vIsAllHold, an opening balance is kept only when the same client and
                // ISIN have at least one qualifying included transaction in the period. With it,
                // every positive holding appears, even with no movement.
                if (!vIsAllHold)
                {
                    vAllTran4.AppendFormat("  and TBLCDSLBOHOLDINGNEW.cclientboid IN   (select TBLCDSLTRNHISTORYNEW.cclientboid from TBLCDSLTRNHISTORYNEW  where TBLCDSLTRNHISTORYNEW.nfirmnumber= {0} and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLBOHOLDINGNEW.CCLIENTBOID  ", vfirmnumber);
                    vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLBOHOLDINGNEW.nfirmnumber ");
                    vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLBOHOLDINGNEW.cisincode ");
                    vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                    vAllTran4.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype > 0 or TBLCDSLTRNHISTORYNEW.ntransactiontype = -99 or  TBLCDSLTRNHISTORYNEW.ntransactiontype = -1) ");
                    vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{0}','dd/mm/yyyy') ", vStartBillDate);
                    vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}','dd/mm/yyyy') )   ", vEndBillDate);
                }

            }
            // Appended in both modes. It closes the inline view, joins client details as an inner
            // join and group master as an outer join, so rows without a TBLCDSLCLDETAILS match
            // drop out.
            vAllTran4.AppendFormat(" ) a,TBLCDSLCLDETAILS,TBLCDSLGRMAST  ");
            vAllTran4.AppendFormat("  where a.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
            vAllTran4.AppendFormat("  and a.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber    ");
            vAllTran4.AppendFormat("  and a.cgroupcode=TBLCDSLGRMAST.cgroupcode(+)        ");
            vAllTran4.AppendFormat("  and a.nfirmnumber=TBLCDSLGRMAST.nfirmnumber(+)       ");
            // Rows are grouped per firm, client and ISIN, with free categories first, then ordered
            // by date, with an opening balance (nflag 1) ahead of movements of the same category
            // on the same date.
            vAllTran4.AppendFormat(" order by nfirmnumber,cclientboid,mainflag,cisinshortname,cisincode,cfreeorder,ctransactiontype,dtransactiondate ,nflag,cdrcr ");




        }

        /// <summary>
        /// Runs each query on its own thread and waits for all of them; each result arrives as a
        /// named table in loDataSet.
        /// </summary>
        private void ExecuteQueryUsingThread(List<lcQueryList> lcList)
        {
            try
            {
                int count = lcList.Count;
                Exception threadError = null;
                List<Thread> threads = new List<Thread>();
                foreach (var d in lcList)
                {
                    // Copied into per-iteration locals so that each thread's lambda captures its
                    // own query and table name.
                    var lcNewQuery = d.lcQuery;
                    var lcTableName = d.lcTableName;
                    Thread thread = new Thread(() =>
                    {
                        // Failures are caught inside the thread because an unhandled exception on
                        // a worker thread ends the process. threadError holds a single exception,
                        // so when several threads fail only the last one written is kept.
                        try { ExecuteQuery(lcNewQuery, false, lcTableName); }
                        catch (Exception tex) { threadError = tex; }
                    });
                    thread.Start();
                    threads.Add(thread);
                }
                // Join blocks until every thread has ended, so threadError is read only after all
                // writes to it.
                foreach (Thread thread in threads)
                {
                    thread.Join();
                }
                if (threadError != null)
                {
                    // ExceptionDispatchInfo rethrows the worker's exception with its original
                    // stack trace.
                    ExceptionDispatchInfo.Capture(threadError).Throw();
                }
                // After the joins, each successful ExecuteQuery has added one table; this compares
                // the total table count in loDataSet with the number of queries.
                while (loDataSet.Tables.Count != count)
                {

                }
            }
            catch (Exception ex)
            {
                // The failure is logged and rethrown, so callers still receive it.
                ValidateConnection.WriteLog("Exception Message in Main Report Connection : " + ex.Message.ToString() + Environment.NewLine + "Trace : " + ex.StackTrace.ToString());
                throw;
            }
        }

        /// <summary>
        /// Runs one query and adds the result to loDataSet under the given name; it is the worker
        /// body used by ExecuteQueryUsingThread.
        /// </summary>
        private void ExecuteQuery(string lcQuery, bool lbReturnError, string lcTableName = null)
        {
            string lcErrorMessage = "";
            try
            {
                DataTable dataTable = ExecuteDataTable(lcQuery.ToString());
                dataTable.TableName = lcTableName;
                // DataSet does not support concurrent writes, so the lock serializes adds from the
                // worker threads. Adding a table whose name is already present throws
                // DuplicateNameException, which is logged and rethrown below.
                lock (loDataSet)
                {
                    loDataSet.Tables.Add(dataTable);
                }
                int count = loDataSet.Tables.Count;
            }
            catch (Exception ex)
            {
                // The message is a local, so it reaches only the log.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                ValidateConnection.WriteLog(lcErrorMessage);
                throw;
            }
        }
        /// <summary>
        /// Lists distinct clients that have a bill summary with a positive amount and a billing
        /// period inside vFromdate..vTodate, with branch, family, group and status description. A
        /// non-blank vClientBOID narrows the list to one client.
        /// </summary>
        public DataTable GetClientListForClientWiseNillSummary( long vFirmnumber, string vClientBOID, DateTime vFromdate, DateTime vTodate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            string query = string.Empty;
            try
            {
               
                query = "  select distinct TBLCDSLBILLSUMMARY.nfirmnumber,TBLCDSLBILLSUMMARY.cclientboid, TBLCDSLCLMAST.cclientname, ";
                query += " TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription   ";
                query += " from TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY, TBLCDSLCLMAST TBLCDSLCLMAST,TBLCDSLDPSTATUS ";
                query += " where TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                if (!string.IsNullOrWhiteSpace(vClientBOID))
                {
                    // Quotes in the BO id are doubled because the value sits inside a quoted SQL
                    // literal.
                    query += string.Format(" and TBLCDSLCLMAST.cclientboid='{0}'", vClientBOID.Replace("'", "''"));
                }
                query += " and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ";
                // The status text comes from TBLCDSLDPSTATUS through the client's status code and
                // is shown in initcap form.
                query += " and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ";
                query += " and TBLCDSLBILLSUMMARY.nbillamount > 0 ";
                // The whole billing period must fit: it must start on or after vFromdate and end
                // on or before vTodate, so a period that crosses either bound is left out.
                query += string.Format("  and TBLCDSLBILLSUMMARY.dstarttransactiondate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                query += string.Format("  and TBLCDSLBILLSUMMARY.dendtransactiondate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                query += string.Format(" and TBLCDSLBILLSUMMARY.nfirmnumber = {0} ", vFirmnumber);

                lcErrorMessage = "OK";

                return ExecuteDataTable(query.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + query.ToString();
                }
                throw;
            }
        }


    }
}
