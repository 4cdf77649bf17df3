/*
 * Builds the SQL for a combined depository bill report and hands it as text to an Oracle stored
 * procedure, which returns five cursors loaded into one DataSet. GetCombBillReport first turns the
 * request into a sort clause and a shared filter, lcQueryCondition. It then writes five queries:
 * billed clients with an opening ledger balance, per-charge bill lines, ledger lines, holding
 * movements with opening and closing rows, and firm notes. The filter is appended to every query
 * that reads TBLCDSLCLMAST, and the sort clause only to the client query. ToClientInList turns a
 * user-given list of client ids into a quoted SQL IN list for that filter.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace TelraVio
{
    /// <summary>
    /// Reports
    /// </summary>
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Several date pairs drive different parts. vDFROMDATE to vDTODATE bounds bill dates, and
        /// vDLDSTARTDATE to vDLDENDDATE bounds ledger and transaction dates. vdFromHoldingdate and
        /// vdToHoldingdate pick the holding snapshots, vDENDDATE is the upper bill date for the
        /// ledger placeholder rows, and vFINANCIALYEAR scopes the opening balance. On success
        /// lcErrorMessage becomes "OK" followed by the generated SQL. On any exception it becomes
        /// "Error : " plus the stack trace and the exception is rethrown, so a DataSet is returned
        /// only when no error occurred.
        /// </summary>
        public DataSet GetCombBillReport(int vFIRMNUMBER, string vSortOrder, string vBRANCHCODE, string vGROUPCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, string vFROMCLIENTNAME, string vTOCLIENTNAME, bool vIsALPHA, string vFROMCLIENTID, string vTOCLIENTID, bool vIsCODE, string vUDSClients, bool vIsNONE, string vBranchLogin, string vFINANCIALYEAR, string vLoginName, string vREPORTOUTPUTTYPE, string vFormnm, DateTime vDLDSTARTDATE, DateTime vDLDENDDATE, DateTime vDFROMDATE, System.DateTime vDTODATE, System.DateTime vdFromHoldingdate, System.DateTime vdToHoldingdate, DateTime vDENDDATE, bool vIsGst, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // The DataSet is created inside the try. For output types that skip the stored
            // procedure it is returned empty.
            DataSet dsCumCDSLReport = null;
            DbCommand spCumCDSLReport = null;
            string lcQueryCondition = string.Empty, lcClientCondition = string.Empty, lcReportQuery = string.Empty, lcReportSummaryQuery = string.Empty, lcClientClosing = string.Empty; string[] lcTableName = null;
            StringBuilder lcBilledClientQuery = null, lcBillDetailQuery = null, lcBillDetailQueryIll = null, lcHoldingDetailQuery = null; string lcReportProcName = string.Empty, lcQueryComplete = "", lcCBillReportSummaryQuery = null,lcBillReportQuery = null; string lcHoldingQueryNew = ""; string lqueryn = string.Empty;
            try
            {
                dsCumCDSLReport = new DataSet();
                lcBilledClientQuery = new StringBuilder(); lcBillDetailQuery = new StringBuilder(); lcHoldingDetailQuery = new StringBuilder(); lcBillDetailQueryIll = new StringBuilder();
                #region Sorting Condition
                // vSortOrder must equal one of these labels exactly, including spaces, dots and
                // case; anything else, null included, falls to the default order by client id. The
                // result goes only at the end of the billed-client query, so "Br. Name+Bo Id"
                // yields " Order by cbranchname,cclientboid" there. The unqualified names refer to
                // columns of that query's select list.
                switch (vSortOrder)
                {
                    case "Bo Name":
                        lcClientClosing += " Order by cclientname,cclientboid";
                        break;
                    case "Bo Id":
                        lcClientClosing += " Order by cclientboid ";
                        break;
                    case "Br. Name+Bo Name":
                        lcClientClosing += " Order by cbranchname,cclientname,cclientboid";
                        break;
                    case "Br. Name+Bo Id":
                        lcClientClosing += " Order by cbranchname,cclientboid";
                        break;
                    case "Br. Name+Family Name+Bo Name":
                        lcClientClosing += " Order by cbranchname,cfamilyname,cclientname,cclientboid";
                        break;
                    case "Br. Name+Family Name+Bo Id":
                        lcClientClosing += " Order by cbranchname,cfamilyname,cclientboid";
                        break;
                    case "Pin+Bo Id":
                        lcClientClosing += " Order by CCLIENTPINCODE,cclientboid";
                        break;
                    case "Pin+Bo Name":
                        lcClientClosing += " Order by CCLIENTPINCODE,cclientname,cclientboid";
                        break;
                    case "Pin+Br. Name+Bo Id":
                        lcClientClosing += " Order by CCLIENTPINCODE,cbranchname,cclientboid";
                        break;
                    case "Pin+Br. Name+Bo Name":
                        lcClientClosing += " Order by CCLIENTPINCODE,cbranchname,cclientname,cclientboid";
                        break;
                    case "Pin+Br. Name+Family Name+Bo Id":
                        lcClientClosing += " Order by CCLIENTPINCODE,cbranchname,cfamilyname,cclientboid";
                        break;
                    case "Pin+Br. Name+Family Name+Bo Name":
                        lcClientClosing += " Order by CCLIENTPINCODE,cbranchname,cfamilyname,cclientname,cclientboid";
                        break;
                    default:
                        lcClientClosing += " Order By TBLCDSLCLMAST.cclientboid ";
                        break;
                }
                #endregion

                #region Condition
                // Each filter value has its single quotes doubled before it goes into a quoted
                // literal, so branch "B'1" becomes " And TBLCDSLCLMAST.Cbranchcode = 'B''1' ".
                // Every piece starts with " And", which lets the whole filter be appended directly
                // after any WHERE chain below.
                if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
                {
                    lcQueryCondition += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", vBRANCHCODE.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(vGROUPCODE))
                {
                    lcQueryCondition += string.Format(" And TBLCDSLCLMAST.CGROUPCODE = '{0}' ", vGROUPCODE.Replace("'", "''"));
                }
                // The family range needs both ends non-blank; with only one end given, no family
                // filter is added. Bounds are inclusive string comparisons, so "F10" lies between
                // "F1" and "F2".
                if (!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
                {
                    lcQueryCondition += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", vFROMFAMILYCODE.Replace("'", "''"));
                    lcQueryCondition += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", vTOFAMILYCODE.Replace("'", "''"));
                }
                // The name range also needs vIsALPHA to be true. The stored name is trimmed before
                // comparing, but the bounds are used as given.
                if (!string.IsNullOrWhiteSpace(vFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vTOCLIENTNAME) & vIsALPHA)
                {
                    lcQueryCondition += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", vFROMCLIENTNAME.Replace("'", "''"));
                    lcQueryCondition += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", vTOCLIENTNAME.Replace("'", "''"));
                }
                // The client-id range needs vIsCODE to be true. If both vIsALPHA and vIsCODE are
                // set, both ranges apply together.
                if (!string.IsNullOrWhiteSpace(vFROMCLIENTID) & !string.IsNullOrWhiteSpace(vTOCLIENTID) & vIsCODE)
                {
                    lcQueryCondition += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", vFROMCLIENTID.Replace("'", "''"));
                    lcQueryCondition += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", vTOCLIENTID.Replace("'", "''"));
                }
                // The list is rebuilt by ToClientInList instead of being inserted as typed, so
                // each id ends up as its own quoted literal.
                if (!string.IsNullOrWhiteSpace(vUDSClients))
                {
                    lcQueryCondition += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", ToClientInList(vUDSClients));
                }
                #endregion
                #region Clients BillList
                // lcBilledClientQuery returns one row per billed client. A client is listed only
                // if it has a TBLCDSLBILLSUMMARY row dated from vDFROMDATE to vDTODATE and
                // COMITBILL 'N' in its back-office details. distinct removes the repeats that
                // joining one row per bill would otherwise produce.
                lcBilledClientQuery.AppendFormat(" Select  distinct TBLCDSLCLMAST.Nfirmnumber,TBLCDSLCLMAST.Cclientboid,CclientName, ");
                lcBilledClientQuery.AppendFormat(" TBLCDSLCLDETAILS.Cclientaddress1,TBLCDSLCLDETAILS.Cclientaddress2,TBLCDSLCLDETAILS.Cclientaddress3,TBLCDSLCLDETAILS.CCLIENTPINCODE,");
				// cclientcitystatPin puts city and state, each followed by ", ", only when
				// present, then the country, ",  Pin : " and the pin. City "abc", state "def",
				// country "ghi" and pin "123" give "abc, def, ghi,  Pin : 123", and with no city
				// or state the result is "ghi,  Pin : 123". The presence test is on the untrimmed
				// value, so a city made only of spaces still contributes ", ".
				lcBilledClientQuery.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientcity,' '))||', ') || decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||trim(nvl(TBLCDSLCLDETAILS.cclientcountry,' ')) ||',  Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')) AS cclientcitystatPin, ");
				// cclientcityPin uses the same city rule without state and country, giving "abc,
				// Pin : 123".
				lcBilledClientQuery.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientcity,' '))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')) AS cclientcityPin, ");
				// cclientstatecountry gives "def, ghi", or just "ghi" when the state is null.
				lcBilledClientQuery.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||trim(nvl(TBLCDSLCLDETAILS.cclientcountry,' '))  AS cclientstatecountry, ");
				// Telephone "111" and fax "222" give "Tel No. 111 Fax :  222". Either part drops
				// out when its value is null.
				lcBilledClientQuery.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,''),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' '))) as CCLIENTPHONEFAXNO , ");
                lcBilledClientQuery.AppendFormat(" TBLCDSLCUSTCATEGORY.Ccustomercategory,TBLCDSLDPSTATUS.Cdpstatusdescription,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cbranchcode, ");
                lcBilledClientQuery.AppendFormat(" TBLCDSLFAMILY.cfamilyname,citpannumber,TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus,TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus,CLDCLIENTCODE,TBLCDSLCLBACKOFFDETAILS.cemailaddresscc,TBLCDSLCLBACKOFFDETAILS.cemailaddressbcc,TBLCDSLCLDETAILS.CEMAILADDRESS, ");
                // Suffix, title, first, middle and last name are joined with single spaces and
                // only the ends are trimmed, so missing inner parts leave double spaces between
                // the parts that remain.
                lcBilledClientQuery.AppendFormat(" trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,''))||' ' || trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,");
                lcBilledClientQuery.AppendFormat(" trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName,  ");
                // A client with no opening ledger rows gets nopening 0 through nvl. The service
                // state falls back to the branch state when the client's trimmed value is empty,
                // since Oracle turns an all-space trim into null.
                lcBilledClientQuery.AppendFormat(" nvl(tbltemp.opening,0) as nopening,coalesce(trim(TBLCDSLCLDETAILS.cclientservicestate),trim(tblcdslbrmast.cbranchstate)) as cclientservicestate,TBLCDSLCLDETAILS.cclientgstno ");
                lcBilledClientQuery.AppendFormat(" From TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLFAMILY,tblcdslbrmast,TBLCDSLDPSTATUS,TBLCDSLCUSTCATEGORY, ");
                lcBilledClientQuery.AppendFormat(" TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTSTATUS,TBLCDSLCUSTSUBSTATUS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLBILLSUMMARY, ");
                // tbltemp is the opening balance per account: debit minus credit, summed over
                // ledger rows of vFINANCIALYEAR that are dated before vDLDSTARTDATE or have entry
                // code 1. Debits of 500 and credits of 200 give an opening of 300.
                lcBilledClientQuery.AppendFormat("(  select sum(nledgerdebitamt - nledgercreditamt) as opening,TBLCDSLLEDGER.nfirmnumber, TBLCDSLLEDGER.caccountcode ");
                lcBilledClientQuery.AppendFormat("  From TBLCDSLLEDGER, TBLCDSLCLMAST  Where TBLCDSLLEDGER.nfirmnumber = {0} ", vFIRMNUMBER);
                lcBilledClientQuery.AppendFormat("  and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcBilledClientQuery.AppendFormat("  and TBLCDSLLEDGER.caccountcode = TBLCDSLCLMAST.cclientboid ");
                lcBilledClientQuery.AppendFormat("  and cfinancialyear = '{0}' ", (vFINANCIALYEAR ?? string.Empty).Replace("'", "''"));
                // Each date is formatted day first in C# to pair with the 'dd/mm/yyyy' mask given
                // to to_date.
                lcBilledClientQuery.AppendFormat("  and (dledgerdate < to_date('{0}', 'dd/mm/yyyy') or (cfinancialyear = '{1}' and nentrycode = 1)) ", vDLDSTARTDATE.ToString("dd/MM/yyyy"),(vFINANCIALYEAR ?? string.Empty).Replace("'", "''"));
                // Ledger rows count toward the opening balance only while this exists finds a bill
                // in the bill-date range for a client passing the filter. The filter goes inside
                // this subquery, before its closing parenthesis.
                lcBilledClientQuery.AppendFormat("  and exists (select 'x' from  TBLCDSLBILLSUMMARY,TBLCDSLCLMAST where ");
                lcBilledClientQuery.AppendFormat("  TBLCDSLBILLSUMMARY.nfirmnumber={0} ", vFIRMNUMBER);
                lcBilledClientQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid=TBLCDSLCLMAST.cclientboid ");
                lcBilledClientQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                lcBilledClientQuery.AppendFormat("  And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') And Dbilldate <= to_date('{1}', 'dd/mm/yyyy'))   ", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBilledClientQuery.AppendFormat("{0}",lcQueryCondition);
                }
                // This parenthesis closes the exists. The grouping then gives one opening figure
                // per firm and account, which the main query outer-joins.
                lcBilledClientQuery.AppendFormat(" ) ");
                lcBilledClientQuery.AppendFormat("  group by TBLCDSLLEDGER.nfirmnumber, TBLCDSLLEDGER.caccountcode) tbltemp    ");
                lcBilledClientQuery.AppendFormat(" Where TBLCDSLCLMAST.nFirmnumber = {0} ", vFIRMNUMBER);
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber ");
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ");
                lcBilledClientQuery.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                lcBilledClientQuery.AppendFormat(" AND TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                // Only clients whose COMITBILL is exactly 'N' are billed; any other value, or
                // null, excludes the client.
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLBACKOFFDETAILS.COMITBILL = 'N' ");
                // Holder, category, status and substatus lookups are outer joins, so a missing
                // lookup leaves nulls instead of dropping the client. Family, branch, DP status,
                // details and back-office rows are required.
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode(+) ");
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                lcBilledClientQuery.AppendFormat(" And TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode(+) ");
                lcBilledClientQuery.AppendFormat(" And TBLCDSLCLDETAILS.nbosubstatus =TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode(+) ");
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTSUBSTATUS.ncustomerproductno(+) ");
                // The bill-summary join limits the list to billed clients. The date range is
                // repeated here because the exists above governs only the opening balance.
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLBILLSUMMARY.nfirmnumber ");
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLBILLSUMMARY.cclientboid ");
                lcBilledClientQuery.AppendFormat(" and (TBLCDSLBILLSUMMARY.dbilldate>=to_date('{0}','dd/mm/yyyy') and TBLCDSLBILLSUMMARY.dbilldate<=to_date('{1}','dd/mm/yyyy')) ",vDFROMDATE.ToString("dd/MM/yyyy"),vDTODATE.ToString("dd/MM/yyyy"));
                // The outer join to tbltemp keeps clients that have no opening rows.
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tbltemp.nfirmnumber(+) ");
                lcBilledClientQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = tbltemp.caccountcode(+) ");
                // The filter is appended after all joins, and the sort clause comes last because
                // ORDER BY has to end the statement.
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBilledClientQuery.AppendFormat("{0}",lcQueryCondition);
                }
                if (!string.IsNullOrWhiteSpace(lcClientClosing))
                {
                    lcBilledClientQuery.AppendFormat("{0}", lcClientClosing);
                }
                #endregion
                #region Report and Summary Query
                // lcBillDetailQuery yields one row per client and charge heading for bills in the
                // bill-date range. Every branch of the union has the same nine columns in the same
                // order, and norder numbers the headings for sorting. A client with document
                // charges of 10 and CDSL plus courier charges of 20 and 5 gets "Documentation
                // charges" 10 with norder 1 and "Transaction Charges" 25 with norder 2.
                lcBillDetailQuery.AppendFormat("  Select TBLCDSLBILLSUMMARY.nFirmnumber,TBLCDSLBILLSUMMARY.cClientboid,TBLCDSLCLMAST.cclientname As Cclientname,     ");
                // nvl stops a null charge from turning the sum null. The having clause drops
                // headings whose total is not above zero.
                lcBillDetailQuery.AppendFormat("  'Documentation charges' As CFEESDESCRIPTION, sum(nvl(ndocchg, 0)) as NBillAmt, 1 as norder,     ");
                lcBillDetailQuery.AppendFormat("  tblcdslbrmast.cbranchname, TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE                  ");
                lcBillDetailQuery.AppendFormat("  From TBLCDSLBILLSUMMARY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast ");
                lcBillDetailQuery.AppendFormat("  Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} ", vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber   ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid   ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber      ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode      ");
                lcBillDetailQuery.AppendFormat("  And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') And Dbilldate <= to_date('{1}', 'dd/mm/yyyy'))  ", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQuery.AppendFormat("{0}",lcQueryCondition);
                }
                lcBillDetailQuery.AppendFormat("  Group by TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid, TBLCDSLCLMAST.cclientname,  tblcdslbrmast.cbranchname, ");
                lcBillDetailQuery.AppendFormat("  TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE  ");
                lcBillDetailQuery.AppendFormat("  having sum(nvl(ndocchg, 0)) > 0  ");
                // Union All keeps every row. Adding a heading means copying a whole branch with
                // the same column list, joins, date range, filter and grouping.
                lcBillDetailQuery.AppendFormat("  Union All  ");
                lcBillDetailQuery.AppendFormat("  Select TBLCDSLBILLSUMMARY.nFirmnumber, TBLCDSLBILLSUMMARY.cClientboid,TBLCDSLCLMAST.cclientname As Cclientname,               ");
                lcBillDetailQuery.AppendFormat("  'Transaction Charges' As CFEESDESCRIPTION,sum(nvl(ncdslchg, 0) + nvl(ncourierchg, 0)) as NBillAmt,2 as norder,  ");
                lcBillDetailQuery.AppendFormat("  tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.CCLIENTPINCODE, TBLCDSLCLMAST.CLDCLIENTCODE                                       ");
                lcBillDetailQuery.AppendFormat("  From TBLCDSLBILLSUMMARY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast      ");
                lcBillDetailQuery.AppendFormat("  Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} ", vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber   ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid   ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber      ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode      ");
                lcBillDetailQuery.AppendFormat("  And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') And Dbilldate <= to_date('{1}', 'dd/mm/yyyy')) ", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQuery.AppendFormat("{0}",lcQueryCondition);
                }
                lcBillDetailQuery.AppendFormat("  Group by TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid, TBLCDSLCLMAST.cclientname,tblcdslbrmast.cbranchname,");
                lcBillDetailQuery.AppendFormat("  TBLCDSLCLDETAILS.CCLIENTPINCODE, TBLCDSLCLMAST.CLDCLIENTCODE    ");
                lcBillDetailQuery.AppendFormat("  having sum(nvl(ncdslchg, 0) + nvl(ncourierchg, 0)) > 0  ");
                lcBillDetailQuery.AppendFormat("  Union All  ");
                lcBillDetailQuery.AppendFormat("  Select TBLCDSLBILLSUMMARY.nFirmnumber, TBLCDSLBILLSUMMARY.cClientboid,TBLCDSLCLMAST.cclientname As Cclientname,                     ");
                // Without nvl, SUM skips null rows. If every row for a client is null the sum is
                // null, and "null > 0" is not true, so that heading is left out just as a zero
                // total is.
                lcBillDetailQuery.AppendFormat("  'AMC Charges' As CFEESDESCRIPTION,sum(namcchg) as NBillAmt, 3 as norder,                                       ");
                lcBillDetailQuery.AppendFormat("  tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE  ");
                lcBillDetailQuery.AppendFormat("  From TBLCDSLBILLSUMMARY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast                ");
                lcBillDetailQuery.AppendFormat("  Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} ", vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber   ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid   ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber      ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode      ");
                lcBillDetailQuery.AppendFormat("  And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') And Dbilldate <= to_date('{1}', 'dd/mm/yyyy'))", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQuery.AppendFormat("{0}", lcQueryCondition);
                }
                lcBillDetailQuery.AppendFormat("  Group by TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid,TBLCDSLCLMAST.cclientname,tblcdslbrmast.cbranchname,   ");
                lcBillDetailQuery.AppendFormat("  TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE ");
                lcBillDetailQuery.AppendFormat("  having sum(namcchg) > 0  ");
                lcBillDetailQuery.AppendFormat("  Union All   ");
                lcBillDetailQuery.AppendFormat("  Select TBLCDSLBILLSUMMARY.nFirmnumber,TBLCDSLBILLSUMMARY.cClientboid,TBLCDSLCLMAST.cclientname As Cclientname,             ");
                lcBillDetailQuery.AppendFormat("  'Service Tax' As CFEESDESCRIPTION,sum(nservicetax) as NBillAmt,4 as norder,  ");
                lcBillDetailQuery.AppendFormat("  tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE    ");
                lcBillDetailQuery.AppendFormat("  From TBLCDSLBILLSUMMARY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast  ");
                lcBillDetailQuery.AppendFormat("  Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} ", vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber    ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid    ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber       ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode       ");
                lcBillDetailQuery.AppendFormat("  And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') And Dbilldate <= to_date('{1}', 'dd/mm/yyyy')) ", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQuery.AppendFormat("{0}",lcQueryCondition);
                }
                lcBillDetailQuery.AppendFormat("  Group by TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid,TBLCDSLCLMAST.cclientname,tblcdslbrmast.cbranchname,   ");
                lcBillDetailQuery.AppendFormat("  TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE    ");
                lcBillDetailQuery.AppendFormat("  having sum(nservicetax) > 0  ");
                lcBillDetailQuery.AppendFormat("  Union All  ");
                lcBillDetailQuery.AppendFormat("  Select TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid,TBLCDSLCLMAST.cclientname As Cclientname,  ");
                lcBillDetailQuery.AppendFormat("  'Education Service Tax' As CFEESDESCRIPTION,sum(nservicetaxII) as NBillAmt, 5 as norder,");
                lcBillDetailQuery.AppendFormat("  tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE ");
                lcBillDetailQuery.AppendFormat("  From TBLCDSLBILLSUMMARY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast  ");
                // This fragment ends without a space, but the next one starts with spaces, so
                // tokens stay apart; any new fragment needs the same spacing.
                lcBillDetailQuery.AppendFormat("  Where TBLCDSLBILLSUMMARY.nFirmnumber ={0}" , vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber    ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid    ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber       ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode       ");
                lcBillDetailQuery.AppendFormat("  And (TBLCDSLBILLSUMMARY.dbilldate >= to_date('{0}', 'dd/mm/yyyy') And TBLCDSLBILLSUMMARY.dbilldate <= to_date('{1}', 'dd/mm/yyyy'))  ", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQuery.AppendFormat("{0}",lcQueryCondition);
                }
                lcBillDetailQuery.AppendFormat("  Group by TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid,TBLCDSLCLMAST.cclientname,tblcdslbrmast.cbranchname, ");
                lcBillDetailQuery.AppendFormat("  TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE ");
                lcBillDetailQuery.AppendFormat("  having sum(nservicetaxII) > 0 ");
                lcBillDetailQuery.AppendFormat("  Union All ");
                lcBillDetailQuery.AppendFormat("  Select TBLCDSLBILLSUMMARY.nFirmnumber,TBLCDSLBILLSUMMARY.cClientboid,TBLCDSLCLMAST.cclientname As Cclientname, ");
                lcBillDetailQuery.AppendFormat("  'Primary education service tax' As CFEESDESCRIPTION,sum(nservicetaxIII) as NBillAmt, 6 as norder, ");
                lcBillDetailQuery.AppendFormat("  tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE ");
                lcBillDetailQuery.AppendFormat("  From TBLCDSLBILLSUMMARY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast ");
                lcBillDetailQuery.AppendFormat("  Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} ", vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber   ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid   ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber      ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode      ");
                lcBillDetailQuery.AppendFormat("  And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') And Dbilldate <= to_date('{1}', 'dd/mm/yyyy') ) ", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQuery.AppendFormat("{0}",lcQueryCondition);
                }
                lcBillDetailQuery.AppendFormat("  Group by TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid,TBLCDSLCLMAST.cclientname,tblcdslbrmast.cbranchname,                                ");
                lcBillDetailQuery.AppendFormat("  TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE  ");
                lcBillDetailQuery.AppendFormat("  having sum(nservicetaxIII) > 0 ");
                lcBillDetailQuery.AppendFormat("  Union All ");
                lcBillDetailQuery.AppendFormat("  Select TBLCDSLBILLSUMMARY.nFirmnumber,TBLCDSLBILLSUMMARY.cClientboid,TBLCDSLCLMAST.cclientname As Cclientname, ");
                lcBillDetailQuery.AppendFormat("  'Swachha Barat service tax' As CFEESDESCRIPTION,sum(nservicetaxIV) as NBillAmt, 7 as norder, ");
                lcBillDetailQuery.AppendFormat("  tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE ");
                lcBillDetailQuery.AppendFormat("  From TBLCDSLBILLSUMMARY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast ");
                lcBillDetailQuery.AppendFormat("  Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} ", vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber   ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid   ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber      ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode      ");
                lcBillDetailQuery.AppendFormat("  And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') And Dbilldate <= to_date('{1}', 'dd/mm/yyyy') ) ", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQuery.AppendFormat("{0}", lcQueryCondition);
                }
                lcBillDetailQuery.AppendFormat("  Group by TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid,TBLCDSLCLMAST.cclientname,tblcdslbrmast.cbranchname,                                ");
                lcBillDetailQuery.AppendFormat("  TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE  ");
                lcBillDetailQuery.AppendFormat("  having sum(nservicetaxIV) > 0 ");
                lcBillDetailQuery.AppendFormat("  Union All ");
                lcBillDetailQuery.AppendFormat("  Select TBLCDSLBILLSUMMARY.nFirmnumber,TBLCDSLBILLSUMMARY.cClientboid,TBLCDSLCLMAST.cclientname As Cclientname, ");
                lcBillDetailQuery.AppendFormat("  'Krushi Kalyan Search tax' As CFEESDESCRIPTION,sum(nservicetaxV) as NBillAmt, 8 as norder, ");
                lcBillDetailQuery.AppendFormat("  tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE ");
                lcBillDetailQuery.AppendFormat("  From TBLCDSLBILLSUMMARY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast ");
                lcBillDetailQuery.AppendFormat("  Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} ", vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber   ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid   ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber      ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode      ");
                lcBillDetailQuery.AppendFormat("  And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') And Dbilldate <= to_date('{1}', 'dd/mm/yyyy') ) ", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQuery.AppendFormat("{0}", lcQueryCondition);
                }
                lcBillDetailQuery.AppendFormat("  Group by TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid,TBLCDSLCLMAST.cclientname,tblcdslbrmast.cbranchname,                                ");
                lcBillDetailQuery.AppendFormat("  TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE  ");
                lcBillDetailQuery.AppendFormat("  having sum(nservicetaxV) > 0 ");
                lcBillDetailQuery.AppendFormat("  Union All   ");
                lcBillDetailQuery.AppendFormat("  Select TBLCDSLBILLSUMMARY.nFirmnumber,TBLCDSLBILLSUMMARY.cClientboid,TBLCDSLCLMAST.cclientname As Cclientname,             ");
                lcBillDetailQuery.AppendFormat("  'CGST Tax' As CFEESDESCRIPTION,sum(Ncgststax) as NBillAmt,9 as norder,  ");
                lcBillDetailQuery.AppendFormat("  tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE    ");
                lcBillDetailQuery.AppendFormat("  From TBLCDSLBILLSUMMARY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast  ");
                lcBillDetailQuery.AppendFormat("  Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} ", vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber    ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid    ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber       ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode       ");
                lcBillDetailQuery.AppendFormat("  And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') And Dbilldate <= to_date('{1}', 'dd/mm/yyyy')) ", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQuery.AppendFormat("{0}",lcQueryCondition);
                }
                lcBillDetailQuery.AppendFormat("  Group by TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid,TBLCDSLCLMAST.cclientname,tblcdslbrmast.cbranchname,   ");
                lcBillDetailQuery.AppendFormat("  TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE    ");
                lcBillDetailQuery.AppendFormat("  having sum(Ncgststax) > 0  ");
                lcBillDetailQuery.AppendFormat("  Union All   ");
                lcBillDetailQuery.AppendFormat("  Select TBLCDSLBILLSUMMARY.nFirmnumber,TBLCDSLBILLSUMMARY.cClientboid,TBLCDSLCLMAST.cclientname As Cclientname,             ");
                lcBillDetailQuery.AppendFormat("  'SGST Tax' As CFEESDESCRIPTION,sum(Nsgststax) as NBillAmt,10 as norder,  ");
                lcBillDetailQuery.AppendFormat("  tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE    ");
                lcBillDetailQuery.AppendFormat("  From TBLCDSLBILLSUMMARY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast  ");
                lcBillDetailQuery.AppendFormat("  Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} ", vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber    ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid    ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber       ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode       ");
                lcBillDetailQuery.AppendFormat("  And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') And Dbilldate <= to_date('{1}', 'dd/mm/yyyy')) ", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQuery.AppendFormat("{0}",lcQueryCondition);
                }
                lcBillDetailQuery.AppendFormat("  Group by TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid,TBLCDSLCLMAST.cclientname,tblcdslbrmast.cbranchname,   ");
                lcBillDetailQuery.AppendFormat("  TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE    ");
                lcBillDetailQuery.AppendFormat("  having sum(Nsgststax) > 0  ");
                lcBillDetailQuery.AppendFormat("  Union All   ");
                lcBillDetailQuery.AppendFormat("  Select TBLCDSLBILLSUMMARY.nFirmnumber,TBLCDSLBILLSUMMARY.cClientboid,TBLCDSLCLMAST.cclientname As Cclientname,             ");
                lcBillDetailQuery.AppendFormat("  'IGST Tax' As CFEESDESCRIPTION,sum(Nigststax) as NBillAmt,11 as norder,  ");
                lcBillDetailQuery.AppendFormat("  tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE    ");
                lcBillDetailQuery.AppendFormat("  From TBLCDSLBILLSUMMARY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast  ");
                lcBillDetailQuery.AppendFormat("  Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} ", vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber    ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid    ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber       ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode       ");
                lcBillDetailQuery.AppendFormat("  And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') And Dbilldate <= to_date('{1}', 'dd/mm/yyyy')) ", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQuery.AppendFormat("{0}",lcQueryCondition);
                }
                lcBillDetailQuery.AppendFormat("  Group by TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid,TBLCDSLCLMAST.cclientname,tblcdslbrmast.cbranchname,   ");
                lcBillDetailQuery.AppendFormat("  TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE    ");
                lcBillDetailQuery.AppendFormat("  having sum(Nigststax) > 0  ");
                lcBillDetailQuery.AppendFormat("  Union All   ");
                lcBillDetailQuery.AppendFormat("  Select TBLCDSLBILLSUMMARY.nFirmnumber,TBLCDSLBILLSUMMARY.cClientboid,TBLCDSLCLMAST.cclientname As Cclientname,             ");
                lcBillDetailQuery.AppendFormat("  'UGST Tax' As CFEESDESCRIPTION,sum(Nugststax) as NBillAmt,12 as norder,  ");
                lcBillDetailQuery.AppendFormat("  tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE    ");
                lcBillDetailQuery.AppendFormat("  From TBLCDSLBILLSUMMARY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast  ");
                lcBillDetailQuery.AppendFormat("  Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} ", vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber    ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid    ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber       ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode       ");
                lcBillDetailQuery.AppendFormat("  And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') And Dbilldate <= to_date('{1}', 'dd/mm/yyyy')) ", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQuery.AppendFormat("{0}",lcQueryCondition);
                }
                lcBillDetailQuery.AppendFormat("  Group by TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid,TBLCDSLCLMAST.cclientname,tblcdslbrmast.cbranchname,   ");
                lcBillDetailQuery.AppendFormat("  TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE    ");
                lcBillDetailQuery.AppendFormat("  having sum(Nugststax) > 0  ");
                lcBillDetailQuery.AppendFormat("  Union All   ");
                lcBillDetailQuery.AppendFormat("  Select TBLCDSLBILLSUMMARY.nFirmnumber,TBLCDSLBILLSUMMARY.cClientboid,TBLCDSLCLMAST.cclientname As Cclientname,             ");
                lcBillDetailQuery.AppendFormat("  'Kerala Flood Cess' As CFEESDESCRIPTION,sum(nservicetaxkerala) as NBillAmt,13 as norder,  ");
                lcBillDetailQuery.AppendFormat("  tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE    ");
                lcBillDetailQuery.AppendFormat("  From TBLCDSLBILLSUMMARY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast  ");
                lcBillDetailQuery.AppendFormat("  Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} ", vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber    ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid    ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber       ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode       ");
                lcBillDetailQuery.AppendFormat("  And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') And Dbilldate <= to_date('{1}', 'dd/mm/yyyy')) ", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQuery.AppendFormat("{0}",lcQueryCondition);
                }
                lcBillDetailQuery.AppendFormat("  Group by TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid,TBLCDSLCLMAST.cclientname,tblcdslbrmast.cbranchname,   ");
                lcBillDetailQuery.AppendFormat("  TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE    ");
                lcBillDetailQuery.AppendFormat("  having sum(nservicetaxkerala) > 0  ");
                lcBillDetailQuery.AppendFormat("  Union All   ");
                lcBillDetailQuery.AppendFormat("  Select TBLCDSLBILLSUMMARY.nFirmnumber,TBLCDSLBILLSUMMARY.cClientboid,TBLCDSLCLMAST.cclientname As Cclientname,             ");
                lcBillDetailQuery.AppendFormat("  'Stamp Duty' As CFEESDESCRIPTION,sum(NSTAMPDUTY) as NBillAmt,14 as norder,  ");
                lcBillDetailQuery.AppendFormat("  tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE    ");
                lcBillDetailQuery.AppendFormat("  From TBLCDSLBILLSUMMARY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast  ");
                lcBillDetailQuery.AppendFormat("  Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} ", vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber    ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid    ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber       ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode       ");
                lcBillDetailQuery.AppendFormat("  And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') And Dbilldate <= to_date('{1}', 'dd/mm/yyyy')) ", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQuery.AppendFormat("{0}",lcQueryCondition);
                }
                lcBillDetailQuery.AppendFormat("  Group by TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid,TBLCDSLCLMAST.cclientname,tblcdslbrmast.cbranchname,   ");
                lcBillDetailQuery.AppendFormat("  TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE    ");
                lcBillDetailQuery.AppendFormat("  having sum(NSTAMPDUTY) > 0  ");
                lcBillDetailQuery.AppendFormat("  Union All  ");
                lcBillDetailQuery.AppendFormat("  Select TBLCDSLBILLSUMMARY.nFirmnumber,TBLCDSLBILLSUMMARY.cClientboid, TBLCDSLCLMAST.cclientname As Cclientname, ");
                // Round Off is kept whenever its total is nonzero, so negative adjustments appear
                // too. Its norder of 16 puts it after every other heading.
                lcBillDetailQuery.AppendFormat("  'Round Off' As CFEESDESCRIPTION, sum(nvl(ndiffchg, 0)) as NBillAmt, 16 as norder,  ");
                lcBillDetailQuery.AppendFormat("  tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLMAST.CLDCLIENTCODE  ");
                lcBillDetailQuery.AppendFormat("  From TBLCDSLBILLSUMMARY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast ");
                lcBillDetailQuery.AppendFormat("  Where TBLCDSLBILLSUMMARY.nFirmnumber = {0}", vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber   ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid   ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber      ");
                lcBillDetailQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode      ");
                lcBillDetailQuery.AppendFormat("  And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') And Dbilldate <= to_date('{1}', 'dd/mm/yyyy')) ", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQuery.AppendFormat("{0}",lcQueryCondition);
                }
                lcBillDetailQuery.AppendFormat("  Group by TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid,TBLCDSLCLMAST.cclientname,  ");
                lcBillDetailQuery.AppendFormat("  tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.CCLIENTPINCODE,  TBLCDSLCLMAST.CLDCLIENTCODE ");
                // The comparison here is "<> 0", not "> 0".
                lcBillDetailQuery.AppendFormat("  having sum(nvl(NDIFFCHG, 0)) <> 0 ");
                lcBillDetailQuery.AppendFormat("  Union All ");
                // This branch, norder 15, gives one combined "Transaction Charges" line for
                // clients whose billed amounts total zero. Such a client gets the row only if it
                // had at least one transaction with CINCLUDETRANSACTION 'Y' between vDLDSTARTDATE
                // and vDLDENDDATE.
                lcBillDetailQuery.AppendFormat("  Select TBLCDSLBILLSUMMARY.nFirmnumber,TBLCDSLBILLSUMMARY.cClientboid,TBLCDSLCLMAST.cclientname As Cclientname,  ");
                lcBillDetailQuery.AppendFormat("  'Transaction Charges' As CFEESDESCRIPTION, ");
                // CDSL 30, document 10, courier 5 and round-off 2 give 30 + 10 + 5 - 2 = 43.
                lcBillDetailQuery.AppendFormat("   sum(nvl(ncdslchg, 0) + nvl(ndocchg, 0) + nvl(ncourierchg, 0) - nvl(ndiffchg, 0)) as NBillAmt, ");
                lcBillDetailQuery.AppendFormat("   15 as norder,tblcdslbrmast.cbranchname, TBLCDSLCLDETAILS.CCLIENTPINCODE, TBLCDSLCLMAST.CLDCLIENTCODE ");
                lcBillDetailQuery.AppendFormat("   From TBLCDSLBILLSUMMARY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast ");
                lcBillDetailQuery.AppendFormat("   Where TBLCDSLBILLSUMMARY.nFirmnumber = {0}", vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("   and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcBillDetailQuery.AppendFormat("   and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcBillDetailQuery.AppendFormat("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber   ");
                lcBillDetailQuery.AppendFormat("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid   ");
                lcBillDetailQuery.AppendFormat("   and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber      ");
                lcBillDetailQuery.AppendFormat("   and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode  ");
                lcBillDetailQuery.AppendFormat("   And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') and Dbilldate <= to_date('{1}', 'dd/mm/yyyy')) ", vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"));
                lcBillDetailQuery.AppendFormat("   and exists  ");
                lcBillDetailQuery.AppendFormat("   (select 'X' from TBLCDSLTRNHISTORYNEW  ");
                lcBillDetailQuery.AppendFormat("   where TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber   ");
                lcBillDetailQuery.AppendFormat("   and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid   ");
                lcBillDetailQuery.AppendFormat("   and TBLCDSLTRNHISTORYNEW.nfirmnumber = {0}", vFIRMNUMBER);
                lcBillDetailQuery.AppendFormat("   and (TBLCDSLTRNHISTORYNEW.dtransactiondate >=to_date('{0}', 'dd/mm/yyyy') ", vDLDSTARTDATE.ToString("dd/MM/yyyy"));
                lcBillDetailQuery.AppendFormat("   and TBLCDSLTRNHISTORYNEW.dtransactiondate <=to_date('{0}', 'dd/mm/yyyy'))", vDLDENDDATE.ToString("dd/MM/yyyy"));
                lcBillDetailQuery.AppendFormat("   and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION = 'Y') ");
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQuery.AppendFormat("{0}", lcQueryCondition);
                }
                lcBillDetailQuery.AppendFormat("   Group by TBLCDSLBILLSUMMARY.Nfirmnumber,TBLCDSLBILLSUMMARY.Cclientboid,TBLCDSLCLMAST.cclientname, ");
                lcBillDetailQuery.AppendFormat("   tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.CCLIENTPINCODE, TBLCDSLCLMAST.CLDCLIENTCODE ");
                // nvl inside the sum counts null bill amounts as zero, so a client whose amounts
                // are all null also qualifies.
                lcBillDetailQuery.AppendFormat("   having sum(nvl(nbillamount, 0)) = 0  ");
                // This ORDER BY applies to the whole union, so rows come grouped by client and,
                // within a client, in norder sequence.
                lcBillDetailQuery.AppendFormat("   Order by cclientboid, norder         ");
               
                // lcBillDetailQueryIll gives the ledger lines for vDLDSTARTDATE to vDLDENDDATE in
                // three parts joined by Union All. The first part collapses each account's
                // entry-code-6 rows into one credit line with a null date and fixed narration. Its
                // credit amount is the negated balance: debits 0 and credits 150 give 150, and
                // debits 100 and credits 0 give -100.
                lcBillDetailQueryIll.AppendFormat("Select TBLCDSLLEDGER.CACCOUNTCODE as cAccountcode, Null As dledgerdate, 'DP Charges Transfered to Trading' As cledgernarration, ");
                lcBillDetailQueryIll.AppendFormat("'C' as cledgerdebitcredit,  0 as nledgerdebitamt,    sum(TBLCDSLLEDGER.NLEDGERDEBITAMT - TBLCDSLLEDGER.nledgercreditamt) * -1 as nledgercreditamt ");
                lcBillDetailQueryIll.AppendFormat(" From TBLCDSLLEDGER, TBLCDSLCLMAST ");
                lcBillDetailQueryIll.AppendFormat(" Where TBLCDSLLEDGER.NFIRMNUMBER ={0} ", vFIRMNUMBER);
                lcBillDetailQueryIll.AppendFormat(" And DLEDGERDATE >= TO_DATE('{0}', 'dd/mm/yyyy') And DLEDGERDATE <= TO_DATE('{1}', 'dd/mm/yyyy') ", vDLDSTARTDATE.ToString("dd/MM/yyyy"), vDLDENDDATE.ToString("dd/MM/yyyy"));
                lcBillDetailQueryIll.AppendFormat(" And TBLCDSLLEDGER.nentrycode = 6 ");
                lcBillDetailQueryIll.AppendFormat(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcBillDetailQueryIll.AppendFormat(" and TBLCDSLLEDGER.caccountcode = TBLCDSLCLMAST.cclientboid ");
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQueryIll.AppendFormat("{0}", lcQueryCondition);
                }
                lcBillDetailQueryIll.AppendFormat(" Group By caccountcode ");
                lcBillDetailQueryIll.AppendFormat(" Union All ");
                // The second part lists individual ledger rows in the period, excluding entry
                // codes 1, 5 and 6; code 6 is already summarised in the first part.
                lcBillDetailQueryIll.AppendFormat(" select TBLCDSLLEDGER.caccountcode,TBLCDSLLEDGER.dledgerdate, TBLCDSLLEDGER.cledgernarration, ");
                lcBillDetailQueryIll.AppendFormat(" TBLCDSLLEDGER.cledgerdebitcredit,TBLCDSLLEDGER.nledgerdebitamt,TBLCDSLLEDGER.nledgercreditamt ");
                lcBillDetailQueryIll.AppendFormat(" From TBLCDSLLEDGER, TBLCDSLCLMAST ");
                lcBillDetailQueryIll.AppendFormat(" where TBLCDSLLEDGER.nfirmnumber = {0} ", vFIRMNUMBER);
                lcBillDetailQueryIll.AppendFormat(" and dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and dledgerdate <= to_date('{1}', 'dd/mm/yyyy') ", vDLDSTARTDATE.ToString("dd/MM/yyyy"), vDLDENDDATE.ToString("dd/MM/yyyy"));
                lcBillDetailQueryIll.AppendFormat(" and TBLCDSLLEDGER.nentrycode <> 5 And TBLCDSLLEDGER.nentrycode <> 6 and TBLCDSLLEDGER.nentrycode <> 1 ");
                lcBillDetailQueryIll.AppendFormat(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcBillDetailQueryIll.AppendFormat(" and TBLCDSLLEDGER.caccountcode = TBLCDSLCLMAST.cclientboid ");
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQueryIll.AppendFormat("{0}", lcQueryCondition);
                }
                lcBillDetailQueryIll.AppendFormat("  union all ");
                // The third part gives one zero row for each client that has a bill from
                // vDFROMDATE to vDENDDATE but no ledger row of any kind in the ledger period. Such
                // a billed client still appears in this table.
                lcBillDetailQueryIll.AppendFormat("select  TBLCDSLCLMAST.cclientboid  as cAccountcode, ");
                lcBillDetailQueryIll.AppendFormat("  Null As dledgerdate, ' ' As cledgernarration, 'C' as cledgerdebitcredit, 0 as nledgerdebitamt,  0 as nledgercreditamt ");
                lcBillDetailQueryIll.AppendFormat(" From   TBLCDSLCLMAST ");
                lcBillDetailQueryIll.AppendFormat(" Where TBLCDSLCLMAST.NFIRMNUMBER = {0} ", vFIRMNUMBER);
                // This not exists is tied to the outer TBLCDSLCLMAST row, because its own FROM
                // lists only TBLCDSLLEDGER.
                lcBillDetailQueryIll.AppendFormat(" and not exists(select 'x' from TBLCDSLLEDGER where (DLEDGERDATE >= TO_DATE('{0}', 'dd/mm/yyyy') ",vDLDSTARTDATE.ToString("dd/MM/yyyy"));
                lcBillDetailQueryIll.AppendFormat(" And DLEDGERDATE <= TO_DATE('{0}', 'dd/mm/yyyy')) ",vDLDENDDATE.ToString("dd/MM/yyyy"));
                lcBillDetailQueryIll.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLLEDGER.nfirmnumber ");
                lcBillDetailQueryIll.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLLEDGER.caccountcode ");
                lcBillDetailQueryIll.AppendFormat("  and TBLCDSLCLMAST.NFIRMNUMBER = {0} ) ", vFIRMNUMBER);
                lcBillDetailQueryIll.AppendFormat("and exists (select 'x' from TBLCDSLBILLSUMMARY where  ");
                lcBillDetailQueryIll.AppendFormat("TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcBillDetailQueryIll.AppendFormat("and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcBillDetailQueryIll.AppendFormat("And (Dbilldate >= to_date('{0}', 'dd/mm/yyyy') ",vDFROMDATE.ToString("dd/MM/yyyy"));
                // The upper bill date here is vDENDDATE, not the vDTODATE used by the other
                // queries.
                lcBillDetailQueryIll.AppendFormat("and  Dbilldate <= to_date('{0}', 'dd/mm/yyyy')) ",vDENDDATE.ToString("dd/MM/yyyy"));
                lcBillDetailQueryIll.AppendFormat(" and TBLCDSLBILLSUMMARY.NFIRMNUMBER = {0} ) ", vFIRMNUMBER);
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcBillDetailQueryIll.AppendFormat("{0}",lcQueryCondition);
                }
                // Oracle sorts nulls last in ascending order, so each account's undated summary
                // and placeholder rows come after its dated lines.
                lcBillDetailQueryIll.AppendFormat(" order by caccountcode, dledgerdate ");
                // lcHoldingDetailQuery builds, per client and ISIN, an opening row (nflag 1),
                // transaction rows (nflag 2) and a closing row (nflag 3). When the two holding
                // dates differ, opening quantities come from the vdFromHoldingdate snapshot. When
                // they are equal, the else branch still emits one opening row per ISIN held on
                // that date but with every quantity 0, and the closing row carries that date's
                // figures.
                if (vdFromHoldingdate != vdToHoldingdate)
                {
                    // CISIN joins the value DPcdSL.FNCHKVALUE returns for the ISIN with the ISIN
                    // code itself, separated by " / ".
                    lcHoldingDetailQuery.AppendFormat(" Select TBLCDSLBOHOLDINGNEW.CCLIENTBOID,Trim(DPcdSL.FNCHKVALUE('Isin',TBLCDSLBOHOLDINGNEW.NFIRMNUMBER,TBLCDSLBOHOLDINGNEW.CISINCODE)) || ' / ' || TBLCDSLBOHOLDINGNEW.CISINCODE as CISIN, ");
                    // The opening row is dated vDLDSTARTDATE, while its quantities come from the
                    // holding snapshot date.
                    lcHoldingDetailQuery.AppendFormat(" 'Opening Balance' As CPARTICULARS,0 As NTRANSNO,TO_DATE('{0}', 'DD/MM/YYYY') As DTRANDATE, ", vDLDSTARTDATE.ToString("dd/MM/yyyy"));
                    // Quantities are bucketed by holding type: 1 into NFREE, 6, 10 and 11 into
                    // NDEMAT, 3 into NPLEDGE, and every other type into NREMAT. A case with no
                    // else gives null, so a bucket with no matching rows sums to null, not 0.
                    lcHoldingDetailQuery.AppendFormat(" sum(case when nholdingtype = 1 then nholdingqty end) As NFREE, ");
                    lcHoldingDetailQuery.AppendFormat(" sum(case when nholdingtype in (6, 10, 11) then nholdingqty end) as NDEMAT, ");
                    lcHoldingDetailQuery.AppendFormat(" sum(case when nholdingtype not in (1, 3, 6, 10, 11) then nholdingqty end) AS NREMAT, ");
                    lcHoldingDetailQuery.AppendFormat(" sum(case when nholdingtype in (3) then nholdingqty end) As NPLEDGE, ");
                    lcHoldingDetailQuery.AppendFormat(" 0 As NCLRATE, 0 As NCHARGES,TBLCDSLBOHOLDINGNEW.nfirmnumber nfirmnumber,1 as nflag ");
                    lcHoldingDetailQuery.AppendFormat(" From TBLCDSLBOHOLDINGNEW, TBLCDSLCLMAST ");
                    lcHoldingDetailQuery.AppendFormat(" Where TBLCDSLBOHOLDINGNEW.NFIRMNUMBER = {0}", vFIRMNUMBER);
                    lcHoldingDetailQuery.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcHoldingDetailQuery.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    lcHoldingDetailQuery.AppendFormat(" And TBLCDSLBOHOLDINGNEW.DHOLDINGDATE = to_date('{0}', 'dd/mm/yyyy') ", vdFromHoldingdate.ToString("dd/MM/yyyy"));
                }
                else
                {
                    lcHoldingDetailQuery.AppendFormat(" Select TBLCDSLBOHOLDINGNEW.CCLIENTBOID,Trim(DPcdSL.FNCHKVALUE('Isin',TBLCDSLBOHOLDINGNEW.NFIRMNUMBER,TBLCDSLBOHOLDINGNEW.CISINCODE)) || ' / ' || TBLCDSLBOHOLDINGNEW.CISINCODE as CISIN, ");
                    lcHoldingDetailQuery.AppendFormat(" 'Opening Balance' As CPARTICULARS,0 As NTRANSNO,TO_DATE('{0}', 'DD/MM/YYYY') As DTRANDATE, ", vDLDSTARTDATE.ToString("dd/MM/yyyy"));
                    lcHoldingDetailQuery.AppendFormat(" 0 As NFREE, ");
                    lcHoldingDetailQuery.AppendFormat(" 0 as NDEMAT, ");
                    lcHoldingDetailQuery.AppendFormat(" 0 AS NREMAT, ");
                    lcHoldingDetailQuery.AppendFormat(" 0 As NPLEDGE, ");
                    lcHoldingDetailQuery.AppendFormat(" 0 As NCLRATE, 0 As NCHARGES,TBLCDSLBOHOLDINGNEW.nfirmnumber nfirmnumber,1 as nflag ");
                    lcHoldingDetailQuery.AppendFormat(" From TBLCDSLBOHOLDINGNEW, TBLCDSLCLMAST ");
                    lcHoldingDetailQuery.AppendFormat(" Where TBLCDSLBOHOLDINGNEW.NFIRMNUMBER = {0}", vFIRMNUMBER);
                    lcHoldingDetailQuery.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcHoldingDetailQuery.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    lcHoldingDetailQuery.AppendFormat(" And TBLCDSLBOHOLDINGNEW.DHOLDINGDATE = to_date('{0}', 'dd/mm/yyyy') ", vdFromHoldingdate.ToString("dd/MM/yyyy"));
                }
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcHoldingDetailQuery.AppendFormat("{0}",lcQueryCondition);
                }
                // Grouping by client, firm and ISIN gives one opening row per ISIN held on the
                // snapshot date.
                lcHoldingDetailQuery.AppendFormat(" group by TBLCDSLBOHOLDINGNEW.cclientboid,TBLCDSLBOHOLDINGNEW.nfirmnumber,TBLCDSLBOHOLDINGNEW.cisincode ");
                lcHoldingDetailQuery.AppendFormat(" Union All ");
                // The second part lists included transactions in the period whose fee code is
                // outside the listed set, for clients with COMITBILL 'N'.
                lcHoldingDetailQuery.AppendFormat(" Select TBLCDSLTRNHISTORYNEW.CCLIENTBOID,Trim(dpcdsl.FNCHKVALUE('Isin',TBLCDSLTRNHISTORYNEW.NFIRMNUMBER,TBLCDSLTRNHISTORYNEW.CISINCODE)) || ' / ' || TBLCDSLTRNHISTORYNEW.CISINCODE as CISIN, ");
                // Fee code 38 gives "Demat Setup " plus the DRN number, 27 gives "Demat Rejection
                // " plus the DRN number, and any other code gives the trimmed description.
                lcHoldingDetailQuery.AppendFormat(" decode(TBLCDSLTRNHISTORYNEW.nfeescode, 38, 'Demat Setup ' || to_char(TBLCDSLTRNHISTORYNEW.NDRNNUMBER), 27, 'Demat Rejection ' || to_char(TBLCDSLTRNHISTORYNEW.NDRNNUMBER),trim(TBLCDSLTRNHISTORYNEW.ccdsldescription)) As cPARTICULARS, ");
                // NFREE carries the signed quantity: a credit ('C') of 100 stays 100, and any
                // other CDRCR value turns 100 into -100.
                lcHoldingDetailQuery.AppendFormat(" TBLCDSLTRNHISTORYNEW.ncdsltransactionno As NTRANSNO,TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE As dTRANDATE, DECODE(CDRCR, 'C', NQUANTITY, -1 * NQUANTITY) As NFREE, ");
                lcHoldingDetailQuery.AppendFormat(" 0 As NDEMAT, 0 AS NREMAT, 0 As NPLEDGE,0 as NCLRATE, ");
                // NCHARGES takes the manual rate unless it is 0, in which case it takes the
                // applied rate. Manual 0 with applied 5 gives 5, and manual 7 gives 7. A null
                // manual rate does not equal 0, so the result stays null.
                lcHoldingDetailQuery.AppendFormat(" decode(TBLCDSLTRNHISTORYNEW.nmanualrate,0,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED,TBLCDSLTRNHISTORYNEW.nmanualrate) as NCHARGES, ");
                lcHoldingDetailQuery.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfirmnumber as NFIRMNUMBER,2 as NFLAG ");
                lcHoldingDetailQuery.AppendFormat(" From TBLCDSLTRNHISTORYNEW, TBLCDSLCLBACKOFFDETAILS, TBLCDSLCLMAST ");
                lcHoldingDetailQuery.AppendFormat(" Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0}", vFIRMNUMBER);
                lcHoldingDetailQuery.AppendFormat(" And (DTRANSACTIONDATE >= to_date('{0}', 'DD/MM/YYYY') ", vDLDSTARTDATE.ToString("dd/MM/yyyy"));
                lcHoldingDetailQuery.AppendFormat(" And DTRANSACTIONDATE <= to_date('{0}', 'dd/mm/yyyy')) ",  vDLDENDDATE.ToString("dd/MM/yyyy"));
                lcHoldingDetailQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                // The parenthesis opened here groups the fee-code and CINCLUDETRANSACTION tests
                // and closes in the next fragment.
                lcHoldingDetailQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber and(TBLCDSLTRNHISTORYNEW.nfeescode not in (1,2,40,48,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75) ");
                lcHoldingDetailQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION = 'Y') ");
                lcHoldingDetailQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                lcHoldingDetailQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                lcHoldingDetailQuery.AppendFormat(" and (TBLCDSLCLBACKOFFDETAILS.COMITBILL = 'N') ");
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcHoldingDetailQuery.AppendFormat("{0}",lcQueryCondition);
                }
                lcHoldingDetailQuery.AppendFormat(" Union All ");
                // The third part lists transactions whose fee code is in that same set, with all
                // quantities 0, so these rows add charges only.
                lcHoldingDetailQuery.AppendFormat(" Select TBLCDSLTRNHISTORYNEW.CCLIENTBOID,Trim(DPcdsl.FNCHKVALUE('Isin',TBLCDSLTRNHISTORYNEW.NFIRMNUMBER,TBLCDSLTRNHISTORYNEW.CISINCODE)) || ' / ' ||  TBLCDSLTRNHISTORYNEW.CISINCODE as CISIN, ");
                lcHoldingDetailQuery.AppendFormat(" TBLCDSLTRNHISTORYNEW.ccdsldescription As CPARTICULARS,TBLCDSLTRNHISTORYNEW.ncdsltransactionno As NTRANSNO, ");
                lcHoldingDetailQuery.AppendFormat(" TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE As DTRANDATE,0 As NFREE,0 As NDEMAT, 0 As NREMAT, 0 As NPLEDGE,0 As NCLRATE, ");
                lcHoldingDetailQuery.AppendFormat(" decode(TBLCDSLTRNHISTORYNEW.nmanualrate,0,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED, ");
                lcHoldingDetailQuery.AppendFormat(" TBLCDSLTRNHISTORYNEW.nmanualrate) As NCHARGES,TBLCDSLTRNHISTORYNEW.nfirmnumber as NFIRMNUMBER,2 as NFLAG ");
                lcHoldingDetailQuery.AppendFormat(" From TBLCDSLTRNHISTORYNEW, TBLCDSLCLBACKOFFDETAILS, TBLCDSLCLMAST ");
                lcHoldingDetailQuery.AppendFormat(" Where TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0}", vFIRMNUMBER);
                lcHoldingDetailQuery.AppendFormat(" And (DTRANSACTIONDATE >= to_date('{0}', 'DD/MM/YYYY') And DTRANSACTIONDATE <= to_date('{1}', 'DD/MM/YYYY')) ", vDLDSTARTDATE.ToString("dd/MM/yyyy"), vDLDENDDATE.ToString("dd/MM/yyyy"));
                lcHoldingDetailQuery.AppendFormat(" And TBLCDSLTRNHISTORYNEW.nfeescode  in (1,2,40,48,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75) ");
                // These rows are not filtered on their own CINCLUDETRANSACTION. The exists only
                // requires the client to have at least one included transaction in the period, and
                // since its FROM lists only TBLCDSLTRNHISTORYNEW, its TBLCDSLCLMAST references
                // reach the outer row.
                lcHoldingDetailQuery.AppendFormat(" and exists (select 'X'  from TBLCDSLTRNHISTORYNEW ");
                lcHoldingDetailQuery.AppendFormat(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcHoldingDetailQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcHoldingDetailQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFIRMNUMBER);
                lcHoldingDetailQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >=to_date('{0}', 'dd/mm/yyyy') and TBLCDSLTRNHISTORYNEW.dtransactiondate <=to_date('{1}', 'dd/mm/yyyy') ", vDLDSTARTDATE.ToString("dd/MM/yyyy"), vDLDENDDATE.ToString("dd/MM/yyyy"));
                lcHoldingDetailQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION = 'Y') ");
                lcHoldingDetailQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                lcHoldingDetailQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                lcHoldingDetailQuery.AppendFormat(" and (TBLCDSLCLBACKOFFDETAILS.COMITBILL = 'N') ");
                lcHoldingDetailQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcHoldingDetailQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcHoldingDetailQuery.AppendFormat("{0}",lcQueryCondition);
                }
                lcHoldingDetailQuery.AppendFormat(" union All ");
                // The closing row is dated vDLDENDDATE, with quantities taken from the
                // vdToHoldingdate snapshot.
                lcHoldingDetailQuery.AppendFormat(" Select TBLCDSLBOHOLDINGNEW.CCLIENTBOID,Trim(DPcdSL.FNCHKVALUE('Isin',TBLCDSLBOHOLDINGNEW.NFIRMNUMBER,TBLCDSLBOHOLDINGNEW.CISINCODE)) || ' / ' || TBLCDSLBOHOLDINGNEW.CISINCODE as CISIN, ");
                lcHoldingDetailQuery.AppendFormat(" 'Closing Balance' As CPARTICULARS,  0 As NTRANSNO, TO_DATE('{0}', 'DD/MM/YYYY') As DTRANDATE, ", vDLDENDDATE.ToString("dd/MM/yyyy"));
                lcHoldingDetailQuery.AppendFormat(" sum(case when nholdingtype = 1 then nholdingqty end) As NFREE, ");
                lcHoldingDetailQuery.AppendFormat(" sum(case when nholdingtype in (6, 10, 11) then nholdingqty end) as NDEMAT, ");
                lcHoldingDetailQuery.AppendFormat(" sum(case when nholdingtype not in (1, 3, 6, 10, 11) then nholdingqty end) AS NREMAT, ");
                lcHoldingDetailQuery.AppendFormat(" sum(case when nholdingtype in (3) then nholdingqty end) As NPLEDGE, ");
                lcHoldingDetailQuery.AppendFormat(" 0 As NCLRATE,0 As NCHARGES,TBLCDSLBOHOLDINGNEW.nfirmnumber as NFIRMNUMBER,3 as NFLAG ");
                lcHoldingDetailQuery.AppendFormat(" From TBLCDSLBOHOLDINGNEW, TBLCDSLCLMAST Where TBLCDSLBOHOLDINGNEW.NFIRMNUMBER = {0}", vFIRMNUMBER);
                lcHoldingDetailQuery.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcHoldingDetailQuery.AppendFormat(" And TBLCDSLBOHOLDINGNEW.DHOLDINGDATE = to_date('{0}', 'dd/mm/yyyy')", vdToHoldingdate.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcQueryCondition))
                {
                    lcHoldingDetailQuery.AppendFormat("{0}", lcQueryCondition);
                }
                lcHoldingDetailQuery.AppendFormat(" group by TBLCDSLBOHOLDINGNEW.cclientboid,TBLCDSLBOHOLDINGNEW.nfirmnumber,TBLCDSLBOHOLDINGNEW.cisincode ");
                // The sort is by position: 1 client id, 2 CISIN, 5 DTRANDATE and 13 nflag. Per
                // ISIN, the opening row therefore comes first, then the transactions by date, then
                // the closing row, with nflag settling ties on the same date. Adding or moving a
                // column shifts these positions.
                lcHoldingDetailQuery.AppendFormat(" Order By 1, 2, 5, 13 ");

                // The notes query reads tblcdslnotes rows with ncode 3 for the firm, has no client
                // filter, and is passed to the procedure as the last input.
                lqueryn = string.Format("select * from tblcdslnotes where nfirmnumber={0} and ncode=3 ",vFIRMNUMBER);

                #region SPCall
                // Only these output types, matched case-sensitively, run the procedure. Any other
                // type returns the empty DataSet with lcErrorMessage still set to "OK" plus the
                // SQL.
                if (vREPORTOUTPUTTYPE == "Preview" || vREPORTOUTPUTTYPE == "PDF" || vREPORTOUTPUTTYPE == "Digital" || vREPORTOUTPUTTYPE == "Digital" || vREPORTOUTPUTTYPE == "Print")
                {
                    // The SQL texts go to the package procedure sp_getclientholdingquery as string
                    // inputs, and the firm number as an Int64.
                    spCumCDSLReport = OraConnection.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientholdingquery");
                    OraConnection.AddInParameter(spCumCDSLReport, "infirmnumber", DbType.Int64, vFIRMNUMBER);
                    OraConnection.AddInParameter(spCumCDSLReport, "icclientaddr",DbType.String, lcBilledClientQuery);
                    OraConnection.AddInParameter(spCumCDSLReport, "icholdingsql1", DbType.String, lcBillDetailQuery);
                    // icholdingsql2 receives a single space instead of a query.
                    OraConnection.AddInParameter(spCumCDSLReport, "icholdingsql2", DbType.String, " ");
                    OraConnection.AddInParameter(spCumCDSLReport, "icclientledger", DbType.String, lcBillDetailQueryIll);
                    OraConnection.AddInParameter(spCumCDSLReport, "icreportnote", DbType.String, lcHoldingDetailQuery);
                    OraConnection.AddInParameter(spCumCDSLReport, "icclientaddr", DbType.String, lqueryn);
                    // Five output cursors are registered in this order, and the table names below
                    // are applied to the results in the same order.
                    DALDatabase.AddCursor(spCumCDSLReport, "cur_out_first_table");
                    DALDatabase.AddCursor(spCumCDSLReport, "cur_out_second_table");
                    DALDatabase.AddCursor(spCumCDSLReport, "cur_out_third_table");
                    DALDatabase.AddCursor(spCumCDSLReport, "cur_out_fourth_table");
                    DALDatabase.AddCursor(spCumCDSLReport, "cur_out_fifth_table");
                    lcTableName = new string[] { "TblClient", "TblBillFirst", "TBLCDSLLEDGER", "TblHold", "TBLCDSLREPORTNote" };
                    // LoadDataSet names the loaded tables from lcTableName in order, the first
                    // result as TblClient through the fifth as TBLCDSLREPORTNote.
                    OraConnection.LoadDataSet(spCumCDSLReport, dsCumCDSLReport, lcTableName);
                    #endregion


                }
                // "OK" is followed directly by the client, bill, ledger and holding SQL, run
                // together with no separators; the notes query is not included.
                lcErrorMessage = "OK" + lcBilledClientQuery.ToString() + lcBillDetailQuery.ToString() + lcBillDetailQueryIll.ToString() + (lcHoldingDetailQuery == null ? null : lcHoldingDetailQuery.ToString());
                #endregion
			} catch (Exception ex) {
                // On failure the message holds only "Error : " and the stack trace.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                // With lbReturnError set, a line break and a "Query : " label are added after the
                // stack trace.
                if (lbReturnError) {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : ";
                }
                // throw; rethrows with the original stack, so the caller still receives the
                // exception after lcErrorMessage has been set.
                throw;
			}
            // This is reached only when no exception occurred.
            return dsCumCDSLReport;
        }

        /// <summary>
        /// ToClientInList normalises a comma-separated id list. "( 'A1', B2 ,'C''3',  )" is trimmed
        /// and stripped of its outer parentheses, then split into "'A1'", "B2", "'C''3'" and "".
        /// Surrounding quotes are removed and '' unescaped, giving A1, B2 and C'3; the empty item
        /// is dropped, and each id is requoted with quotes doubled, giving "('A1','B2','C''3')".
        /// Because splitting ignores quotes, an id cannot contain a comma.
        /// </summary>
        private static string ToClientInList(string vClients)
        {
            // A null argument would throw here; the only caller passes it only when it is not
            // blank.
            string lcList = vClients.Trim();
            // Outer parentheses are removed only as a matching pair at both ends.
            if (lcList.StartsWith("(") && lcList.EndsWith(")"))
            {
                lcList = lcList.Substring(1, lcList.Length - 2);
            }
            // Bare and quoted ids both end up as one quoted literal. An id with only an opening
            // quote keeps that quote as a character, which is then doubled.
            var lcIds = lcList.Split(',')
                .Select(x => x.Trim())
                .Select(x => x.Length >= 2 && x.StartsWith("'") && x.EndsWith("'") ? x.Substring(1, x.Length - 2).Replace("''", "'") : x)
                .Where(x => x.Length > 0)
                .Select(x => "'" + x.Replace("'", "''") + "'");
            // When nothing is left, as with "()" or " , ", the list is "('')". Oracle reads that
            // as null, so it matches no client.
            return "(" + string.Join(",", lcIds.DefaultIfEmpty("''")) + ")";
        }
    }
}
