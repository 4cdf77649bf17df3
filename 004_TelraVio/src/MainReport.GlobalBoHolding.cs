/*
 * Builds Oracle queries for a firm's holding statement and for ISIN lookups. GetGlobBoHolding
 * assembles one statement with two CTEs: TBLCDSLCLMASTFILTER gathers each client's master,
 * contact, branch, family and status details with a ledger balance and a POA flag, and holding
 * spreads the firm's holdings on vFROMDATE into one column per holding type with a closing rate
 * for vMARKETDATE. The final select joins the two and sums quantities per client, ISIN, settlement
 * and date. GetISIN runs its query through ExecuteQueryUsingThread and returns the loDataSet
 * member. Both report through a ref status string and rethrow failures.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        #region HOLDING
        public DataTable GetGlobBoHolding(int vFirmnumber, DateTime vFROMDATE, DateTime vMARKETDATE, string vFinancialYear, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try so the catch block can include the SQL built so far in the
            // error message.
            StringBuilder loSqlStr = null;
            string lcBOTable = string.Empty;
            try
            {
                loSqlStr = new StringBuilder();

                loSqlStr.AppendLine("  with TBLCDSLCLMASTFILTER as ");
                loSqlStr.AppendLine(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid, ");
                // Client and branch names come back in initcap form.
                loSqlStr.AppendLine(" initcap(TBLCDSLCLMAST.cclientname) as cclientname, ");
                loSqlStr.AppendLine(" TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE,initcap(tblcdslbrmast.cbranchname) AS cbranchname, ");
                loSqlStr.AppendLine(" TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE,TBLCDSLFAMILY.cfamilyname AS CFAMILYNAME,TBLCDSLCLMAST.cgroupcode, ");
                loSqlStr.AppendLine(" TBLCDSLCLDETAILS.citpannumber,TBLCDSLCLBACKOFFDETAILS.cDigitalStatus, ");
                loSqlStr.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cEasiFacility,TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement, ");
                loSqlStr.AppendLine(" (nvl(TBLCDSLCLDETAILS.cclientaddress1, '')) AS cclientaddress1, ");
                loSqlStr.AppendLine(" (nvl(TBLCDSLCLDETAILS.cclientaddress2, '')) AS cclientaddress2, ");
                loSqlStr.AppendLine(" (nvl(TBLCDSLCLDETAILS.cclientaddress3, '')) AS cclientaddress3, ");
                loSqlStr.AppendLine(" trim((nvl(TBLCDSLCLDETAILS.cclientcity, ''))) AS cclientcity, ");
                loSqlStr.AppendLine(" trim(nvl(TBLCDSLCLDETAILS.cclientpincode, ' ')) AS cclientpincode, ");
                loSqlStr.AppendLine(" trim((nvl(TBLCDSLCLDETAILS.cclientstate, ' '))) as cclientstate, ");
                loSqlStr.AppendLine(" trim((nvl(TBLCDSLCLDETAILS.cclientcountry, ' '))) AS cclientcountry, ");
                loSqlStr.AppendLine(" trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO, ' ')) as CCLIENTTELEPHONENO, ");
                loSqlStr.AppendLine(" trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO, ' ')) as CCLIENTFAXNO, ");
                loSqlStr.AppendLine(" TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, ");
                // cClientShName and cClientThName join the suffix, title, first, middle and last
                // parts of the csh and cth columns with single spaces and trim only the outer
                // ends, so a missing inner part leaves a double space: first 'A', no middle, last
                // 'B' gives 'A  B'.
                loSqlStr.AppendLine(" trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '')) || ' ' ||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '')) || ' ' || ");
                loSqlStr.AppendLine("      trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '')) || ' ' ||trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '')) || ' ' || ");
                loSqlStr.AppendLine("       trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname, ''))) as cClientShName, ");
                loSqlStr.AppendLine(" trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '')) || ' ' ||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '')) || ' ' || ");
                loSqlStr.AppendLine("      trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '')) || ' ' ||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '')) || ' ' || ");
                loSqlStr.AppendLine("       trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname, ''))) as cClientThName, ");
                loSqlStr.AppendLine(" TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus,TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                // Clients with no ledger rows get a balance of 0 and clients with no tbltemp row
                // get 'N', because both values come from outer-joined inline views.
                loSqlStr.AppendLine(" TBLCDSLDPSTATUS.cdpstatusdescription,nvl(tbltempled.nbal, 0) as nbal,nvl(TBLTEMP.cClientPOA, 'N') as cClientPOA, ");
                loSqlStr.AppendLine(" TBLCDSLCUSTCATEGORY.ccustomercategory as ccustomercategory, ");
                // Comma-separated address lists are rewritten with semicolons, and a null address
                // becomes a single space.
                loSqlStr.AppendLine(" nvl(translate(TBLCDSLCLDETAILS.CEMAILADDRESS, ',', ';'), ' ') as CEMAILADDRESS, ");
                loSqlStr.AppendLine(" NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC, ',', ';'), ' ') as CEMAILADDRESSCC, ");
                loSqlStr.AppendLine(" NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC, ',', ';'), ' ') as CEMAILADDRESSBCC ");
                loSqlStr.AppendLine(" FROM TBLCDSLCLMAST,tblcdslbrmast,TBLCDSLCLDETAILS,TBLCDSLFAMILY,TBLCDSLCUSTSTHOLDER,TBLCDSLCUSTSTATUS, ");
                loSqlStr.AppendLine(" TBLCDSLCUSTSUBSTATUS,TBLCDSLDPSTATUS,TBLCDSLCUSTPRODUCT,TBLCDSLCUSTCATEGORY,TBLCDSLCLBACKOFFDETAILS, ");
                // Inline view tbltempled sums debit minus credit per account code for the firm, up
                // to and including vFROMDATE within the given financial year; debits of 500 and
                // credits of 200 give nbal 300.
                loSqlStr.AppendLine(" (Select TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.cAccountcode,SUM(TBLCDSLLEDGER.Nledgerdebitamt - TBLCDSLLEDGER.Nledgercreditamt) as nbal      ");
                loSqlStr.AppendFormat(" From TBLCDSLLEDGER where TBLCDSLLEDGER.nfirmnumber={0} ", vFirmnumber);
                loSqlStr.AppendFormat(" And TBLCDSLLEDGER.Dledgerdate <= To_Date('{0:dd/MM/yyyy}','dd/mm/yyyy') ", vFROMDATE.Date.ToString("dd/MM/yyyy"));
                // Single quotes in the year are doubled so the value stays inside its SQL literal.
                loSqlStr.AppendFormat(" And TBLCDSLLEDGER.Cfinancialyear = '{0}' group by TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.cAccountcode ", (vFinancialYear ?? string.Empty).Replace("'", "''"));
                loSqlStr.AppendFormat(" )   tbltempled,  ");
                // Inline view tbltemp gives each client 'Y' when an outer-joined POA holder row
                // with nholder 1 and Cpoastatus 'N' exists, else 'N'; the (+) on those filters
                // keeps clients with no such row instead of dropping them.
                loSqlStr.AppendLine(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                loSqlStr.AppendLine(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                loSqlStr.AppendLine(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                loSqlStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                loSqlStr.AppendLine(" and TBLCDSLBOPOAHOLDER.nholder(+)=1 and TBLCDSLBOPOAHOLDER.Cpoastatus(+)='N' ");
                // Inner join to TBLCDSLCOMPANY, so only clients whose firm has a company row get a
                // computed flag; others fall back to 'N' through nvl.
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                loSqlStr.AppendLine(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");
                // Details, back-office, branch, family (matched on branch too), status,
                // sub-status, product and DP status are inner joins, so a client missing any of
                // them drops out of the filter and the report; holder names, category, ledger
                // balance and POA flag are outer joins.
                loSqlStr.AppendLine(" WHERE TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid  ");
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber  ");
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid  ");
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber  ");
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode  ");
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber  ");
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode  ");
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+)  ");
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+)  ");
                loSqlStr.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode  ");
                loSqlStr.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode  ");
                loSqlStr.AppendLine(" and TBLCDSLCUSTSUBSTATUS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno  ");
                loSqlStr.AppendLine(" and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode  ");
                loSqlStr.AppendLine(" and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno  ");
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus  ");
                loSqlStr.AppendLine(" and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode(+)  ");
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltempled.nfirmnumber(+) ");
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltempled.caccountcode(+) ");
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ");
                loSqlStr.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ");
                // Non-blank text in lcBOTable is added to the filter's WHERE clause before the CTE
                // is closed.
                if (!string.IsNullOrWhiteSpace(lcBOTable))
                {
                    loSqlStr.AppendLine(lcBOTable);
                }
                // Closes the filter CTE; the comma leads into the holding CTE.
                loSqlStr.AppendLine(" ), ");
                loSqlStr.AppendLine("  holding as  (select TBLCDSLBOHOLDINGNEW.NFIRMNUMBER AS NFIRMNUMBER, TBLCDSLBOHOLDINGNEW.cclientboid AS cclientboid, ");
                loSqlStr.AppendLine(" TBLCDSLBOHOLDINGNEW.cisincode AS CISINCODE,  TBLCDSLISIN.cisinshortname as cisinshortname,  TBLCDSLBOHOLDINGNEW.CSETTLEMENTID as CSETTLEMENTID, ");
                loSqlStr.AppendLine(" TBLCDSLBOHOLDINGNEW.dholdingdate AS dholdingdate, ");
                // Each holding row puts its quantity into the one column matching nholdingtype and
                // leaves the rest null; a type outside the listed values fills no column.
                loSqlStr.AppendLine(" case  when nholdingtype = 1 then  nholdingqty  end as nfree, ");
                loSqlStr.AppendLine(" case  when nholdingtype = 2 then  nholdingqty  end as nlockin, ");
                loSqlStr.AppendLine(" case  when nholdingtype = 3 then  nholdingqty  end as npledge, ");
                loSqlStr.AppendLine(" case  when nholdingtype = 4 then  nholdingqty  end as nEarmarked, ");
                loSqlStr.AppendLine(" case  when nholdingtype = 5 then  nholdingqty  end as nSafekeep, ");
                loSqlStr.AppendLine(" case  when nholdingtype = 6 then  nholdingqty  end as nRematPend, ");
                loSqlStr.AppendLine(" case  when nholdingtype = 7 then  nholdingqty  end as nPledgorSetup, ");
                loSqlStr.AppendLine(" case  when nholdingtype = 8 then  nholdingqty  end as nRematLock, ");
                loSqlStr.AppendLine(" case  when nholdingtype = 10 then nholdingqty  end as nDematPendVar, ");
                loSqlStr.AppendLine(" case  when nholdingtype = 11 then nholdingqty  end as nDematClose, ");
                loSqlStr.AppendLine(" case  when nholdingtype = 12 then nholdingqty  end as nLending, ");
                loSqlStr.AppendLine(" case  when nholdingtype = 13 then nholdingqty  end as nPledgeeSetup, ");
                // Uses the market closing rate when present and nonzero, otherwise the ISIN's
                // paid-up value; a missing market row gives null, which nvl turns into 0, so it
                // also falls back.
                loSqlStr.AppendLine(" Case nvl(market.nclosingrate, 0)   when 0 then  isinmaster.nclosingrate  Else  market.nclosingrate  end As nrate, ");
                // Every row carries vMARKETDATE as dmrkdate, showing the rate date even when it
                // differs from the holding date.
                loSqlStr.AppendFormat(" TO_DATE('{0}', 'dd/mm/yyyy') as dmrkdate ", vMARKETDATE.Date.ToString("dd/MM/yyyy"));
                loSqlStr.AppendLine(" From TBLCDSLBOHOLDINGNEW, TBLCDSLISIN, ");
                // Inline view market keeps one row per ISIN for rates dated exactly vMARKETDATE,
                // taking the highest closing rate across exchanges and the lowest exchange id.
                loSqlStr.AppendLine(" (select TBLCDSLMARKEThistory.cisincode, min(TBLCDSLMARKEThistory.nexchangeid) as nexchangeid, max(TBLCDSLMARKEThistory.nclosingrate) as nclosingrate ");
                loSqlStr.AppendLine(" From TBLCDSLMARKEThistory ");
                loSqlStr.AppendFormat(" where TBLCDSLMARKEThistory.dmarketrateason=TO_DATE('{0:dd/MM/yyyy}','dd/mm/yyyy') ", vMARKETDATE.Date.ToString("dd/MM/yyyy"));
                loSqlStr.AppendLine(" group by TBLCDSLMARKEThistory.cisincode ");
                loSqlStr.AppendLine(" order by cisincode) market, ");
                // isinmaster is inner-joined below, so each holding gets a fallback paid-up rate
                // from TBLCDSLISIN.
                loSqlStr.AppendLine(" (select TBLCDSLISIN.cisincode, TBLCDSLISIN.nisinpaidupval as nclosingrate from TBLCDSLISIN) isinmaster  ");
                loSqlStr.AppendFormat(" where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                // Holdings are read for the single date vFROMDATE, the same date that caps the
                // ledger balance, while rates come from vMARKETDATE.
                loSqlStr.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vFROMDATE.Date.ToString("dd/MM/yyyy"));
                loSqlStr.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode  ");
                loSqlStr.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = market.cisincode(+)  ");
                loSqlStr.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = isinmaster.cisincode  ");
                loSqlStr.AppendLine(" ) ");
                // Grouping by client, ISIN, settlement and holding date plus every client column
                // and nrate collapses the per-type rows of one ISIN into one line; a plain sum
                // stays null when no row of that type exists.
                loSqlStr.AppendLine(" select holding.NFIRMNUMBER,holding.cclientboid,TBLCDSLCLMASTFILTER.CCLIENTNAME, holding.CISINCODE, holding.CISINSHORTNAME, ");
                loSqlStr.AppendLine(" holding.CSETTLEMENTID, holding.dholdingdate, sum(holding.nfree) as nfree, sum(holding.nlockin) as nlockin, ");
                loSqlStr.AppendLine(" sum(holding.npledge) as npledge, sum(holding.nEarmarked) as nEarmarked,sum(holding.nSafekeep) as nSafekeep, sum(holding.nRematPend) as nRematPend, ");
                loSqlStr.AppendLine(" sum(holding.nPledgorSetup) as nPledgorSetup,sum(holding.nRematLock) as nRematLock, ");
                // nCurrentBal adds free, lock-in and pledge with nvl so absent types count as
                // zero; namt also adds safekeep before multiplying by nrate. For free 100, pledge
                // 50, safekeep 10 and rate 2, nCurrentBal is 150 and namt is 320.
                loSqlStr.AppendLine(" sum(nvl(holding.nfree,0)) + sum(nvl(holding.nlockin,0))+sum(nvl(holding.npledge,0))  as nCurrentBal, ");
                loSqlStr.AppendLine(" sum(holding.nDematPendVar) as nDematPendVar, sum(holding.nDematClose) as nDematClose, sum(holding.nLending) as nLending, sum(holding.nPledgeeSetup) as nPledgeeSetup, ");
                loSqlStr.AppendLine(" nrate,(sum(nvl(holding.nfree,0)) + sum(nvl(holding.nlockin,0)) + sum(nvl(holding.npledge,0)) + sum(nvl(holding.nSafekeep,0))) * nrate as namt, ");
                loSqlStr.AppendLine(" TBLCDSLCLMASTFILTER.cbranchcode AS CBRANCHCODE, TBLCDSLCLMASTFILTER.cbranchname AS cbranchname, TBLCDSLCLMASTFILTER.cfamilycode AS CFAMILYCODE, ");
                loSqlStr.AppendLine(" TBLCDSLCLMASTFILTER.cfamilyname AS CFAMILYNAME,TBLCDSLCLMASTFILTER.cgroupcode,TBLCDSLCLMASTFILTER.CLDCLIENTCODE as CLDCLIENTCODE,TBLCDSLCLMASTFILTER.cClientShName,TBLCDSLCLMASTFILTER.cClientThName, ");
                loSqlStr.AppendLine(" TBLCDSLCLMASTFILTER.ccustomerstatus,TBLCDSLCLMASTFILTER.cCustomerSubStatus,TBLCDSLCLMASTFILTER.cdpstatusdescription,TBLCDSLCLMASTFILTER.nbal,TBLCDSLCLMASTFILTER.cemailaddress, ");
                loSqlStr.AppendLine(" TBLCDSLCLMASTFILTER.cclientaddress1,TBLCDSLCLMASTFILTER.cclientaddress2,TBLCDSLCLMASTFILTER.cclientaddress3,TBLCDSLCLMASTFILTER.cclientcity, ");
                loSqlStr.AppendLine(" TBLCDSLCLMASTFILTER.cclientstate,TBLCDSLCLMASTFILTER.cclientcountry,TBLCDSLCLMASTFILTER.cclientpincode,TBLCDSLCLMASTFILTER.CCLIENTTELEPHONENO,TBLCDSLCLMASTFILTER.CCLIENTFAXNO, ");
                loSqlStr.AppendLine(" TBLCDSLCLMASTFILTER.cDigitalStatus,TBLCDSLCLMASTFILTER.cEasiFacility,TBLCDSLCLMASTFILTER.cOmitBoHoldingStatement,TBLCDSLCLMASTFILTER.cClientPOA,holding.dmrkdate ");
                // Inner join between the CTEs, so holdings of clients absent from the filter are
                // dropped.
                loSqlStr.AppendLine(" from holding, TBLCDSLCLMASTFILTER where holding.nfirmnumber = TBLCDSLCLMASTFILTER.nfirmnumber ");
                loSqlStr.AppendLine(" and holding.cclientboid = TBLCDSLCLMASTFILTER.cclientboid ");
                loSqlStr.AppendLine(" group by holding.NFIRMNUMBER,holding.cclientboid,TBLCDSLCLMASTFILTER.CCLIENTNAME,holding.CISINCODE,holding.CISINSHORTNAME, ");
                loSqlStr.AppendLine(" holding.CSETTLEMENTID,holding.dholdingdate,TBLCDSLCLMASTFILTER.cbranchcode,TBLCDSLCLMASTFILTER.cbranchname,TBLCDSLCLMASTFILTER.cfamilycode, ");
                loSqlStr.AppendLine(" TBLCDSLCLMASTFILTER.cfamilyname,TBLCDSLCLMASTFILTER.cgroupcode,TBLCDSLCLMASTFILTER.CLDCLIENTCODE,TBLCDSLCLMASTFILTER.cClientShName, TBLCDSLCLMASTFILTER.cClientThName,TBLCDSLCLMASTFILTER.ccustomerstatus, ");
                loSqlStr.AppendLine(" TBLCDSLCLMASTFILTER.cCustomerSubStatus,TBLCDSLCLMASTFILTER.cdpstatusdescription, TBLCDSLCLMASTFILTER.nbal,TBLCDSLCLMASTFILTER.cemailaddress, TBLCDSLCLMASTFILTER.cclientaddress1, ");
                loSqlStr.AppendLine(" TBLCDSLCLMASTFILTER.cclientaddress2, TBLCDSLCLMASTFILTER.cclientaddress3, TBLCDSLCLMASTFILTER.cclientcity,TBLCDSLCLMASTFILTER.cclientstate, TBLCDSLCLMASTFILTER.cclientcountry, TBLCDSLCLMASTFILTER.cclientpincode, ");
                loSqlStr.AppendLine(" TBLCDSLCLMASTFILTER.CCLIENTTELEPHONENO,TBLCDSLCLMASTFILTER.CCLIENTFAXNO, TBLCDSLCLMASTFILTER.cDigitalStatus,TBLCDSLCLMASTFILTER.cEasiFacility,TBLCDSLCLMASTFILTER.cOmitBoHoldingStatement,TBLCDSLCLMASTFILTER.cClientPOA,holding.dmrkdate,nrate ");
                loSqlStr.AppendLine(" order by nfirmnumber,cclientboid,cisincode  ");

                // Set before execution; the catch block overwrites it if the query fails.
                lcErrorMessage = "OK";
                return ExecuteDataTable(loSqlStr.ToString());
            }
            catch (Exception ex)
            {
                // Only the stack trace is recorded; with lbReturnError the full SQL is appended,
                // and the exception is rethrown after the ref message is set.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loSqlStr.ToString();
                }

                throw;
            }
        }
        #endregion
        #region ISIN
        public DataSet GetISIN(string visin, ref string lcErrorMessage, bool lbReturnError = false)
        {
            string lcsqlStr = null;
            try
            {

                // Without an ISIN the query returns every row of TBLCDSLISIN; a non-blank visin
                // restricts it to that code, with single quotes doubled.
                lcsqlStr = " select CISINCODE,cisinshortname from TBLCDSLISIN";
                if (!string.IsNullOrWhiteSpace(visin))
                {
                    lcsqlStr = lcsqlStr + string.Format(" where cisincode = '{0}' ", visin.Replace("'", "''"));
                }
                lcErrorMessage = "OK";
                // A one-entry query list pairs the SQL with the name TBLCDSLISIN for
                // ExecuteQueryUsingThread.
                List<lcQueryList> loQueryList = new List<lcQueryList>();
                lcQueryList loTempQuery;
                loTempQuery = new lcQueryList();
                loTempQuery.lcQuery = lcsqlStr.ToString();
                loTempQuery.lcTableName = "TBLCDSLISIN";
                loQueryList.Add(loTempQuery);
                lcErrorMessage = "OK";

                // With lbReturnError the success message also carries the query, labelled Query 1.
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + Environment.NewLine + "Query 1 : " + lcsqlStr.ToString();
                }
                ExecuteQueryUsingThread(loQueryList);

                // Returns the instance member loDataSet rather than a value from the call, so the
                // caller gets whatever ExecuteQueryUsingThread left in it.
                return loDataSet;
            }
            catch (Exception ex)
            {
                // Failures record the stack trace, add the SQL when lbReturnError is true, and
                // rethrow.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcsqlStr.ToString();
                }

                throw;
            }
        }
        #endregion
    }
}
