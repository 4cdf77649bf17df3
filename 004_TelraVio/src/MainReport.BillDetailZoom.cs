/*
 * Builds and runs one Oracle query that lists the transaction lines behind a client's bill for a
 * fee code, bill number and date range, and returns them as a DataTable from ExecuteDataTable. Fee
 * code 910 reads stamp-duty rows from TBLCDSLOBLIGETORYBILL, while every other code reads charge
 * rows from TBLCDSLTRNHISTORYNEW. Both queries give their columns the same aliases, so callers
 * read one set of column names. The ref message carries the query text on success and the query
 * plus stack trace on failure.
 */
using System;
using System.Data;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        public DataTable BillDetZoom(int vFirmNumber, string vBoid, long vBillno, int vFeescode, string vFromDate, string vToDate, string vuser, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQry = null;
            // The operator value "CLLVL" is swapped for "DPCDSL" before lookup. Null becomes
            // empty, and single quotes are doubled so the value can sit inside a SQL literal, e.g.
            // AB'C becomes AB''C.
            string lcUser = ((vuser == "CLLVL" ? "DPCDSL" : vuser) ?? string.Empty).Replace("'", "''");
            string lcBoid = (vBoid ?? string.Empty).Replace("'", "''");
            // Dates go into to_date(..., 'dd/mm/yyyy'), so callers must pass that format; other
            // formats make Oracle raise an error, which reaches the catch block.
            string lcFromDate = (vFromDate ?? string.Empty).Replace("'", "''");
            string lcToDate = (vToDate ?? string.Empty).Replace("'", "''");
            try
            {

                if (vFeescode != 910)
                {
                    lcQry = new StringBuilder();
                    // tbluser collapses the operator's menu rows to one row per firm using max, so
                    // the join never multiplies result rows. If the operator has no rows for the
                    // firm, the inner join returns an empty table.
                    lcQry.AppendFormat(" with tbluser as (select tblcdslmenudet.nfirmnumber,max(tblcdslmenudet.cshowcdslchgsinbill) as cshowcdslchgsinbill from tblcdslmenudet ");
                    lcQry.AppendFormat(" where trim(upper(tblcdslmenudet.coperator))=trim(upper('{0}')) and tblcdslmenudet.nfirmnumber={1} ", lcUser, vFirmNumber);
                    lcQry.AppendFormat(" group by tblcdslmenudet.nfirmnumber) ");

                    // Transaction type -10 takes its description from the transaction itself.
                    // Other types take it from the fee master, which is outer-joined with (+), so
                    // a missing fee leaves the description null rather than dropping the row.
                    lcQry.AppendFormat("Select TBLCDSLCOMPANY.ndpid,TBLCDSLTRNHISTORYNEW.dTransactiondate,TBLCDSLTRNHISTORYNEW.cIsincode,TBLCDSLISIN.cIsinshortname,TBLCDSLTRNHISTORYNEW.ncdsltransactionno,case when TBLCDSLTRNHISTORYNEW.ntransactiontype=-10 then trim(TBLCDSLTRNHISTORYNEW.ccdsldescription) else TBLCDSLDPCLFEES.cFeesDescription end as cFeesDescription ,TBLCDSLTRNHISTORYNEW.cDrcr,sum(TBLCDSLTRNHISTORYNEW.nQuantity) as nquantity,(NVL(sum(TBLCDSLTRNHISTORYNEW.nQuantity),0) * ");
                    // nvalue is the summed quantity times the stored rate, or the closing rate
                    // from dpcdsl.newclosingrate when the stored rate is 0 or null. For example,
                    // quantity 100 with no stored rate and a closing rate of 25.5 gives 2550.
                    lcQry.AppendFormat(" decode(nvl(TBLCDSLTRNHISTORYNEW.ncdslrateapplicable, 0), 0,    dpcdsl.newclosingrate(TBLCDSLTRNHISTORYNEW.cisincode, TBLCDSLTRNHISTORYNEW.dtransactiondate, parameter.cgetfacevalue, parameter.cgetlastclrate).getrate(), ");
                    lcQry.AppendFormat("  nvl(TBLCDSLTRNHISTORYNEW.ncdslrateapplicable, 0))) as nvalue, ");
                    // A nonzero manual rate overrides the applied rate for each row, e.g. manual 8
                    // and applied 12 gives 8, and manual 0 gives 12.
                    lcQry.AppendFormat(" sum(decode(nvl(TBLCDSLTRNHISTORYNEW.nmanualrate,0),0,nvl(TBLCDSLTRNHISTORYNEW.nrateapplied,0),nvl(TBLCDSLTRNHISTORYNEW.nmanualrate,0))) as nRateApplied,sum(nvl(TBLCDSLTRNHISTORYNEW.ncdslcharges,0)) as ncdslcharges,tbluser.cshowcdslchgsinbill ");
                    lcQry.AppendFormat("From TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW,TBLCDSLISIN TBLCDSLISIN,TBLCDSLDPCLFEES TBLCDSLDPCLFEES,TBLCDSLCOMPANY,tbluser,  ");
                    lcQry.AppendFormat(" (select TBLCDSLPARAMETER.nfirmnumber, cgetfacevalue, cgetlastclrate  from TBLCDSLPARAMETER  TBLCDSLPARAMETER) parameter ");
                    // Only rows with a positive combined rate and with cTransactionbilled 'Y' are
                    // returned.
                    lcQry.AppendFormat("Where TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfirmnumber=tbluser.nfirmnumber  and TBLCDSLTRNHISTORYNEW.nfirmnumber = parameter.nfirmnumber and TBLCDSLTRNHISTORYNEW.nFeescode=TBLCDSLDPCLFEES.nFeescode(+) And (TBLCDSLTRNHISTORYNEW.nRateapplied + TBLCDSLTRNHISTORYNEW.nManualrate) > 0   And TBLCDSLTRNHISTORYNEW.cIsincode=TBLCDSLISIN.cIsincode ");
                    lcQry.AppendFormat("And TBLCDSLTRNHISTORYNEW.cTransactionbilled='Y' And TBLCDSLTRNHISTORYNEW.dTransactiondate>=to_date('{0}' , 'dd/mm/yyyy') ", lcFromDate);
                    lcQry.AppendFormat("And TBLCDSLTRNHISTORYNEW.dTransactiondate<=to_date('{0}', 'dd/mm/yyyy')  And TBLCDSLTRNHISTORYNEW.nBillnumber=to_number('{1}') ", lcToDate, vBillno);
                    // Client, fee code and firm are all matched here, so this branch is limited to
                    // one client's rows for the requested fee.
                    lcQry.AppendFormat("And TBLCDSLTRNHISTORYNEW.cClientboid='{0}' And TBLCDSLTRNHISTORYNEW.nFeescode='{1}' And TBLCDSLTRNHISTORYNEW.nFirmnumber='{2}' ", lcBoid, vFeescode, vFirmNumber);
                    // nQuantity is also a grouping key, so the sums only merge rows that share it
                    // along with the other keys.
                    lcQry.AppendFormat("Group by TBLCDSLTRNHISTORYNEW.dTransactiondate,TBLCDSLTRNHISTORYNEW.cIsincode,TBLCDSLISIN.cIsinshortname,TBLCDSLTRNHISTORYNEW.ncdsltransactionno,TBLCDSLDPCLFEES.cFeesDescription,TBLCDSLTRNHISTORYNEW.cDrcr,TBLCDSLTRNHISTORYNEW.nQuantity,TBLCDSLTRNHISTORYNEW.ncdslRateapplicable,TBLCDSLTRNHISTORYNEW.nfirmnumber,TBLCDSLTRNHISTORYNEW.nexchangeid,TBLCDSLCOMPANY.ndpid, TBLCDSLTRNHISTORYNEW.ntransactiontype,TBLCDSLTRNHISTORYNEW.ccdsldescription,parameter.cgetfacevalue, parameter.cgetlastclrate,tbluser.cshowcdslchgsinbill ");
                    lcQry.AppendFormat("Order by TBLCDSLTRNHISTORYNEW.dTransactiondate,TBLCDSLISIN.cIsinshortname ");
                }
                else
                {
                    // The stamp-duty branch filters on date range and bill number, and on firm
                    // only through the tbluser join. It has no GROUP BY, so each source row is its
                    // own output line.
                    lcQry = new StringBuilder();
                    lcQry.AppendFormat(" with tbluser as (select tblcdslmenudet.nfirmnumber,max(tblcdslmenudet.cshowcdslchgsinbill) as cshowcdslchgsinbill from tblcdslmenudet ");
                    lcQry.AppendFormat(" where trim(upper(tblcdslmenudet.coperator))=trim(upper('{0}')) and tblcdslmenudet.nfirmnumber={1} ", lcUser, vFirmNumber);
                    lcQry.AppendFormat(" group by tblcdslmenudet.nfirmnumber) ");

                    lcQry.AppendFormat(" Select TBLCDSLCOMPANY.ndpid,TBLCDSLOBLIGETORYBILL.dTransactiondate,TBLCDSLOBLIGETORYBILL.cIsincode,TBLCDSLISIN.cIsinshortname,TBLCDSLOBLIGETORYBILL.ncdsltransactionno,case when TBLCDSLOBLIGETORYBILL.ntransactiontype = -10 then ");
                    // The stamp-duty percentage is appended to the description, e.g. "Transfer (
                    // stamp duty % 0.015 ) ".
                    lcQry.AppendFormat(" trim(TBLCDSLOBLIGETORYBILL.ccdsldescription) else  TBLCDSLDPCLFEES.cFeesDescription  end||' ( stamp duty % '||trim(to_char(TBLCDSLOBLIGETORYBILL.nstampdutypercentage))||' ) ' as cFeesDescription,   ");
                    lcQry.AppendFormat(" TBLCDSLOBLIGETORYBILL.cDrcr,TBLCDSLOBLIGETORYBILL.nQuantity  as nquantity,(NVL( (TBLCDSLOBLIGETORYBILL.nQuantity), 0) * decode(nvl(TBLCDSLOBLIGETORYBILL.ncdslrateapplicable, 0),0,dpcdsl.newclosingrate(TBLCDSLOBLIGETORYBILL.cisincode, TBLCDSLOBLIGETORYBILL.dtransactiondate, parameter.cgetfacevalue, parameter.cgetlastclrate) ");
                    // nRateApplied carries the stamp duty and ncdslcharges carries the
                    // consideration amount, so they fit the column names of the other branch.
                    lcQry.AppendFormat(" .getrate(), nvl(TBLCDSLOBLIGETORYBILL.ncdslrateapplicable, 0))) as nvalue, TBLCDSLOBLIGETORYBILL.nstampduty  as nRateApplied, TBLCDSLOBLIGETORYBILL.nconsiderationamt  as ncdslcharges,tbluser.cshowcdslchgsinbill ");
                    lcQry.AppendFormat(" From TBLCDSLOBLIGETORYBILL TBLCDSLOBLIGETORYBILL,TBLCDSLISIN TBLCDSLISIN,TBLCDSLDPCLFEES TBLCDSLDPCLFEES, TBLCDSLCOMPANY,tbluser, (select TBLCDSLPARAMETER.nfirmnumber, cgetfacevalue, cgetlastclrate ");
                    lcQry.AppendFormat(" from TBLCDSLPARAMETER TBLCDSLPARAMETER) parameter Where TBLCDSLOBLIGETORYBILL.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber and TBLCDSLOBLIGETORYBILL.nfirmnumber = tbluser.nfirmnumber ");
                    lcQry.AppendFormat(" and TBLCDSLOBLIGETORYBILL.nfirmnumber = parameter.nfirmnumber ");
                    lcQry.AppendFormat(" and TBLCDSLOBLIGETORYBILL.nFeescode = TBLCDSLDPCLFEES.nFeescode(+) ");
                    lcQry.AppendFormat(" And (TBLCDSLOBLIGETORYBILL.nstampduty) > 0 ");
                    lcQry.AppendFormat(" And TBLCDSLOBLIGETORYBILL.cIsincode = TBLCDSLISIN.cIsincode ");
                    lcQry.AppendFormat(" And TBLCDSLOBLIGETORYBILL.cTransactionbilled = 'Y' ");
                    lcQry.AppendFormat(" And TBLCDSLOBLIGETORYBILL.dTransactiondate>=to_date('{0}' , 'dd/mm/yyyy') ", lcFromDate);
                    lcQry.AppendFormat(" And TBLCDSLOBLIGETORYBILL.dTransactiondate<=to_date('{0}', 'dd/mm/yyyy')  And TBLCDSLOBLIGETORYBILL.nBillnumber=to_number('{1}') ", lcToDate, vBillno);
                    lcQry.AppendFormat(" Order by TBLCDSLOBLIGETORYBILL.dTransactiondate, TBLCDSLISIN.cIsinshortname ");
                }
                // The message is set before execution, so on success the caller gets "OK" and the
                // exact SQL that was run.
                lcErrorMessage = "OK    " + lcQry.ToString();
                return ExecuteDataTable(lcQry.ToString());
            }
            catch (Exception ex)
            {
                // The query text and stack trace are kept in the ref message, and the query is
                // appended once more when lbReturnError is true.
                lcErrorMessage = "Error : Query : " + lcQry.ToString() + " " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQry.ToString();
                }
                // Rethrowing keeps the original exception, so callers get both the exception and
                // the filled message.
                throw;
            }
        }
    }
}
