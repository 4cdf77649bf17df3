/*
 * Builds three Oracle SQL statements for a GST tax-payable report over one firm and a date range,
 * then hands them to ExecuteQueryUsingThread, each tagged with a result table name. The first
 * statement (TblGST) totals billed amounts and CGST, SGST, IGST and UGST per client, invoice and
 * bill, and flags each row as B2B, B2CL or B2CS. The second (TblEINVGST) adds client and company
 * address data, and the DP id argument switches several of its aggregates and filters. The third
 * (TblJVINCOME) reads amounts and GST lines from journal vouchers. All three are built before any
 * is run, and every filter value is pasted into the SQL text. The method returns the loDataSet
 * member; on failure it writes a stack trace to the ref message and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        /// <summary>
        /// Produces the three report queries for firm vFirmnumber. vFromdate and vTodate bound
        /// every date filter, and vFinancialyear supplies the year digits in invoice numbers and
        /// the branch-login lookup. vIsZerobill set to true keeps bills whose amount is not
        /// positive. vIsbranchlogin with vUsername limits TblGST and TblEINVGST rows to the
        /// operator's branches. vDpid only changes how the e-invoice query is built. lcErrorMessage
        /// is always written, both on success and before a rethrow. lbReturnError only adds the
        /// first query's text to the error message.
        /// </summary>
        public DataSet GstTaxpayable(long vFirmnumber, long vDpid, DateTime vFromdate, DateTime vTodate, string vFinancialyear, bool vIsZerobill, bool vIsbranchlogin, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // The builders are declared before the try block so the catch block can still read the
            // SQL built so far when it composes the error message.
            StringBuilder lsbsql = new StringBuilder();
            // Holds the e-invoice statement. This text is also copied into lcErrorMessage after a
            // successful run.
            StringBuilder lsbsqleinvoice = new StringBuilder();

            // Holds the journal voucher statement. It is the only one of the three that ignores
            // the zero-bill and branch-login switches.
            StringBuilder lsbsqljv = new StringBuilder();
            try
            {
                // Both substrings need vFinancialyear to have at least nine characters. Otherwise
                // Substring throws ArgumentOutOfRangeException, which the catch block reports and
                // rethrows. For "1234-5678", Substring(2, 2) gives "34" and Substring(7, 2) gives
                // "78". Single quotes are doubled because the digits are pasted inside SQL string
                // literals.
                string lcFinYearFrom = vFinancialyear.Substring(2, 2).Replace("'", "''");
                string lcFinYearTo = vFinancialyear.Substring(7, 2).Replace("'", "''");
                // Every fragment goes through AppendFormat, so a literal brace added to any SQL
                // text here would have to be doubled. The fragments are joined with no separator.
                // Each one must therefore begin or end with whitespace, or the last token of one
                // will run into the first token of the next.
                lsbsql.AppendFormat(" Select b.Cclientboid, ");
                // The client name is trimmed here and the same Trim expression is repeated in the
                // GROUP BY. The two must stay identical or Oracle rejects the query.
                lsbsql.AppendFormat("        Trim(c.Cclientname) As Cclientname, TBLCDSLCLDETAILS.citpannumber,c.cldclientcode,    ");
                lsbsql.AppendFormat("  tempobligatebill.cgstnumber as Cgstnumber,  ");
                lsbsql.AppendFormat("       tempobligatebill.cclientservicestate as Cclbrservicestate, tempobligatebill.cclientstate as cclientstate,TBLCDSLCLDETAILS.cclientgstno, ");
                // Builds the displayed invoice number as prefix, state code, the two year pairs
                // and the invoice number. For example, prefix "XY", state code "27", year
                // "1234-5678" and invoice 15 give "XY27347815". Invoice numbers of zero or less
                // give a single space. The state code is wrapped in min() because the outer query
                // is grouped and the column is not in the GROUP BY.
                lsbsql.AppendFormat("       case when b.ninvoicenumber>0 then trim(TBLCDSLPARAMETER.cinvoiceprefix)||min(tempobligatebill.cgststatecode) || '{0}'||'{1}' || b.ninvoicenumber else ' ' end  As Ngstinvoicenumber,  ", lcFinYearFrom, lcFinYearTo);
                lsbsql.AppendFormat("        tempobligatebill.nbillnumber, ");
                lsbsql.AppendFormat("        Min(b.dstarttransactiondate) As Dstarttransactiondate, ");
                lsbsql.AppendFormat("        Max(b.dendtransactiondate) As Dendtransactiondate, ");
                // nvl turns a missing bill amount into 0 so the sum is not null. The taxable and
                // non-taxable sums come from outer-joined derived tables. A bill with no matching
                // rows in one of them therefore gets null in that column, not 0.
                lsbsql.AppendFormat("         Round(Sum(nvl(b.nbillamount,0)), 2) As Nbillvalue, ");
                lsbsql.AppendFormat("        round(sum(temptaxableamt.ntaxableamt),2) as ntaxableamt,     ");
                lsbsql.AppendFormat("        round(sum(tempnontaxableamt.nnontaxableamt),2) as nnontaxableamt,  ");
                // The tax totals come straight from the bill summary rows b, not from the
                // obligatory-bill lines. They are summed over every b row that falls in the same
                // client, invoice and bill group.
                lsbsql.AppendFormat("        sum(b.ndiffchg) as ndiffchg,  ");
                lsbsql.AppendFormat("        Round(Sum(b.ncgststax), 2) As Ncgstvalue, ");
                // Percentages are already maximised per bill inside tempobligatebill. Max here
                // just picks that one value for the grouped row and rounds it to two decimals.
                lsbsql.AppendFormat("        Round(Max(tempobligatebill.Ncgstpercent), 2) As Ncgstpercent, ");
                lsbsql.AppendFormat("        Round(Sum(b.nsgststax), 2) As Nsgstvalue,                      ");
                lsbsql.AppendFormat("        Round(Max(tempobligatebill.Nsgstpercent), 2) As Nsgstpercent,  ");
                lsbsql.AppendFormat("        Round(Sum(b.nigststax), 2) As Nigstvalue,                      ");
                lsbsql.AppendFormat("        Round(Max(tempobligatebill.Nigstpercent), 2) As Nigstpercent,  ");
                lsbsql.AppendFormat("        Round(Sum(b.nugststax), 2) As Nugstvalue,                      ");
                lsbsql.AppendFormat("        Round(Max(tempobligatebill.Nugstpercent), 2) As Nugstpercent,   ");
                lsbsql.AppendFormat("        Round(Sum(b.nservicetaxkerala), 2) As nservicetaxkeralavalue,   ");
                lsbsql.AppendFormat("        Round(Max(tempobligatebill.nservicetaxkeralapercent), 2) As nservicetaxkeralapercent,  ");
                lsbsql.AppendFormat("        Round(Sum(b.nstampduty), 2) As nstampduty ,  ");
                // Exactly one of the three flags is '1' for each row, and the other two are a
                // single space. A client with a non-blank GST number is B2B. Without one, the
                // rounded bill total decides: 250000.00 or more is B2CL, and 249999.99 is B2CS. A
                // client with no details row has a null GST number, and nvl turns it into ' ', so
                // that client is treated as having none.
                lsbsql.AppendFormat("       case when nvl(trim(TBLCDSLCLDETAILS.cclientgstno),' ')!=' ' then '1' else ' ' end as B2B, ");
                lsbsql.AppendFormat("       case when nvl(trim(TBLCDSLCLDETAILS.cclientgstno),' ') =' ' and  Round(Sum(nvl(b.nbillamount, 0)), 2) >=250000 then '1' else ' ' end as B2CL, ");
                lsbsql.AppendFormat("       case when nvl(trim(TBLCDSLCLDETAILS.cclientgstno),' ') =' ' and  Round(Sum(nvl(b.nbillamount, 0)), 2) <250000 then '1' else ' ' end as B2CS,   ");
                lsbsql.AppendFormat("  max(TBLCDSLEINVOICE.CACKNOWLEDGEMENTNUMBER ) as CACKNOWLEDGEMENTNUMBER ");
                lsbsql.AppendFormat("   From TBLCDSLCLMAST c,                                                   ");
                lsbsql.AppendFormat("        TBLCDSLBILLSUMMARY b, TBLCDSLCLDETAILS,  TBLCDSLPARAMETER,TBLCDSLEINVOICE,   ");
                // tempobligatebill yields one row per firm, client and bill from billed
                // obligatory-bill lines in the date range. It carries the highest GST percentages,
                // the service and client states in upper case, and the firm's GST number and state
                // code. These last two are found by matching the service state name to a
                // back-office state and that state's code to the firm's DP states. Lines whose
                // service state has no such match are left out of this derived table.
                lsbsql.AppendFormat("        (select max(TBLCDSLOBLIGETORYBILL.Ncgstpercent) as Ncgstpercent,    ");
                lsbsql.AppendFormat("                max(TBLCDSLOBLIGETORYBILL.Nsgstpercent) as Nsgstpercent,    ");
                lsbsql.AppendFormat("                max(TBLCDSLOBLIGETORYBILL.Nigstpercent) as Nigstpercent,    ");
                lsbsql.AppendFormat("                max(TBLCDSLOBLIGETORYBILL.Nugstpercent) as Nugstpercent,  ");
                lsbsql.AppendFormat("                max(TBLCDSLOBLIGETORYBILL.nservicetaxkeralapercent) as nservicetaxkeralapercent,  ");
                lsbsql.AppendFormat("                upper(max(TBLCDSLOBLIGETORYBILL.cclientservicestate)) as cclientservicestate,upper(min(TBLCDSLOBLIGETORYBILL.cclientstate)) as  cclientstate, ");
                lsbsql.AppendFormat("                TBLCDSLOBLIGETORYBILL.nfirmnumber,                         ");
                lsbsql.AppendFormat("                TBLCDSLOBLIGETORYBILL.cclientboid,                         ");
                lsbsql.AppendFormat("                TBLCDSLOBLIGETORYBILL.nbillnumber,min(TBLCDSLDPSTATES.cgstnumber) as cgstnumber,min(TBLCDSLBACKOFFSTATES.cgststatecode) as cgststatecode    ");
                lsbsql.AppendFormat("           from TBLCDSLOBLIGETORYBILL  ,TBLCDSLDPSTATES,TBLCDSLBACKOFFSTATES              ");
                // Both ends of the range are inclusive. Each date is written as day/month/year
                // text and parsed back by TO_DATE with the matching mask, so the C# format and the
                // Oracle mask must change together.
                lsbsql.AppendFormat("          where TBLCDSLOBLIGETORYBILL.dtransactiondate >=  TO_DATE('{0}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy"));
                lsbsql.AppendFormat("            And TBLCDSLOBLIGETORYBILL.dtransactiondate <=  TO_DATE('{0}','dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy"));
                lsbsql.AppendFormat("            and TBLCDSLOBLIGETORYBILL.ctransactionbilled = 'Y'             ");
                lsbsql.AppendFormat("            and upper(trim(TBLCDSLOBLIGETORYBILL.cclientservicestate)) = upper(trim(TBLCDSLBACKOFFSTATES.cstatename))     ");
                lsbsql.AppendFormat("             and  TBLCDSLBACKOFFSTATES.cgststatecode =TBLCDSLDPSTATES.cgststatecode    ");
                // The firm filter is applied to both the DP states table and the obligatory-bill
                // lines. Without the first, another firm's GST number for the same state could be
                // picked by min().
                lsbsql.AppendFormat("            and TBLCDSLDPSTATES.nfirmnumber = {0}", vFirmnumber);
                lsbsql.AppendFormat("            and TBLCDSLOBLIGETORYBILL.nfirmnumber = {0}", vFirmnumber);
                // Grouping by firm, client and bill is what lets the outer query join this table
                // on exactly those three columns.
                lsbsql.AppendFormat("          group by TBLCDSLOBLIGETORYBILL.nfirmnumber,                      ");
                lsbsql.AppendFormat("                   TBLCDSLOBLIGETORYBILL.cclientboid,                      ");
                lsbsql.AppendFormat("                   TBLCDSLOBLIGETORYBILL.nbillnumber) tempobligatebill,      ");
                
                // temptaxableamt sums nrateapplied per firm, client and bill over billed lines
                // that carry some tax or stamp duty. Only nstampduty is wrapped in nvl. A line
                // with a null tax column makes the whole total null, so it fails both the <>0 test
                // here and the =0 test in tempnontaxableamt.
                lsbsql.AppendFormat("    (select   TBLCDSLOBLIGETORYBILL.nfirmnumber, TBLCDSLOBLIGETORYBILL.cclientboid,TBLCDSLOBLIGETORYBILL.nbillnumber, ");
                lsbsql.AppendFormat("               sum( case when nvl(TBLCDSLOBLIGETORYBILL.nmanualrate,0)=0 then  TBLCDSLOBLIGETORYBILL.nrateapplied  else TBLCDSLOBLIGETORYBILL.nrateapplied end ) as ntaxableamt ");
                lsbsql.AppendFormat("        from  TBLCDSLOBLIGETORYBILL     ");
                lsbsql.AppendFormat("        where TBLCDSLOBLIGETORYBILL.nfirmnumber = {0}", vFirmnumber);
                lsbsql.AppendFormat("        and TBLCDSLOBLIGETORYBILL.dtransactiondate >=  TO_DATE('{0}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy"));
                lsbsql.AppendFormat("        And TBLCDSLOBLIGETORYBILL.dtransactiondate <=  TO_DATE('{0}','dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy"));
                lsbsql.AppendFormat("        and TBLCDSLOBLIGETORYBILL.ctransactionbilled = 'Y'   ");
                lsbsql.AppendFormat("        and  (TBLCDSLOBLIGETORYBILL.ncgststax+TBLCDSLOBLIGETORYBILL.nsgststax+TBLCDSLOBLIGETORYBILL.nigststax+TBLCDSLOBLIGETORYBILL.nugststax+TBLCDSLOBLIGETORYBILL.nservicetaxkerala+nvl(TBLCDSLOBLIGETORYBILL.nstampduty,0)) <>0  ");
                lsbsql.AppendFormat("        group by TBLCDSLOBLIGETORYBILL.nfirmnumber, TBLCDSLOBLIGETORYBILL.cclientboid,TBLCDSLOBLIGETORYBILL.nbillnumber) temptaxableamt, ");
                // tempnontaxableamt is the counterpart of temptaxableamt. It sums nrateapplied
                // over billed lines in range whose tax plus stamp duty total is exactly zero.
                lsbsql.AppendFormat("     (select  TBLCDSLOBLIGETORYBILL.nfirmnumber, TBLCDSLOBLIGETORYBILL.cclientboid,TBLCDSLOBLIGETORYBILL.nbillnumber, ");

                lsbsql.AppendFormat("        sum(case when nvl(TBLCDSLOBLIGETORYBILL.nmanualrate,0)=0 then TBLCDSLOBLIGETORYBILL.nrateapplied else TBLCDSLOBLIGETORYBILL.nrateapplied end ) as nnontaxableamt ");
                lsbsql.AppendFormat("                from  TBLCDSLOBLIGETORYBILL   ");
                lsbsql.AppendFormat("        where  TBLCDSLOBLIGETORYBILL.nfirmnumber = {0}", vFirmnumber);
                lsbsql.AppendFormat("        and TBLCDSLOBLIGETORYBILL.dtransactiondate >=  TO_DATE('{0}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy"));
                lsbsql.AppendFormat("        And TBLCDSLOBLIGETORYBILL.dtransactiondate <=  TO_DATE('{0}','dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy"));
                lsbsql.AppendFormat("        and TBLCDSLOBLIGETORYBILL.ctransactionbilled = 'Y' ");
                lsbsql.AppendFormat("        and  (TBLCDSLOBLIGETORYBILL.ncgststax+TBLCDSLOBLIGETORYBILL.nsgststax+TBLCDSLOBLIGETORYBILL.nigststax+TBLCDSLOBLIGETORYBILL.nugststax+TBLCDSLOBLIGETORYBILL.nservicetaxkerala+nvl(TBLCDSLOBLIGETORYBILL.nstampduty,0)) =0 ");
                lsbsql.AppendFormat("        group by TBLCDSLOBLIGETORYBILL.nfirmnumber, TBLCDSLOBLIGETORYBILL.cclientboid,TBLCDSLOBLIGETORYBILL.nbillnumber ) tempnontaxableamt ");
                // From here on, the client master c and the parameter table are joined without
                // (+). A bill summary row for a client missing from TBLCDSLCLMAST is dropped. So
                // is every row when the firm has no TBLCDSLPARAMETER row.
                lsbsql.AppendFormat("  Where b.Nfirmnumber = c.Nfirmnumber                                  ");
                lsbsql.AppendFormat("    And b.Cclientboid = c.Cclientboid                                  ");
                lsbsql.AppendFormat("    And b.Nfirmnumber =  {0}", vFirmnumber);
                lsbsql.AppendFormat("    and c.nfirmnumber= TBLCDSLPARAMETER.nfirmnumber ");
                // The (+) marks make the obligatory-bill, taxable, non-taxable, client-detail and
                // e-invoice tables optional. Bill summaries with no match in any of them are still
                // returned, with nulls in those columns.
                lsbsql.AppendFormat("    And b.Nfirmnumber = tempobligatebill.Nfirmnumber(+)                ");
                lsbsql.AppendFormat("    And b.Cclientboid = tempobligatebill.Cclientboid(+)                ");
                // cbillnumber is compared as a number. A bill summary row of this firm whose
                // cbillnumber is not numeric makes to_number raise an Oracle error, and the whole
                // query fails.
                lsbsql.AppendFormat("    And to_number(b.cbillnumber) = tempobligatebill.nbillnumber(+)     ");
                lsbsql.AppendFormat("    And b.Nfirmnumber = tempnontaxableamt.Nfirmnumber(+)           ");
                lsbsql.AppendFormat("    And b.Cclientboid = tempnontaxableamt.Cclientboid(+)           ");
                lsbsql.AppendFormat("    And to_number(b.cbillnumber) = tempnontaxableamt.nbillnumber(+) ");
                lsbsql.AppendFormat("    And b.Nfirmnumber = temptaxableamt.Nfirmnumber(+)              ");
                lsbsql.AppendFormat("    And b.Cclientboid = temptaxableamt.Cclientboid(+)              ");
                lsbsql.AppendFormat("    And to_number(b.cbillnumber) = temptaxableamt.nbillnumber(+)   ");
                // Client details are optional. A client with no details row still appears, but
                // with null PAN and GST number, and is flagged as B2C.
                lsbsql.AppendFormat("    And b.Nfirmnumber = TBLCDSLCLDETAILS.Nfirmnumber(+)                ");
                lsbsql.AppendFormat("    And b.Cclientboid = TBLCDSLCLDETAILS.Cclientboid(+)                ");
                lsbsql.AppendFormat("  and b.nfirmnumber = TBLCDSLEINVOICE.Nfirmnumber(+)      ");
                lsbsql.AppendFormat("  and b.cclientboid = TBLCDSLEINVOICE.cclientboid(+)      ");
                // The e-invoice row is matched on different keys depending on the client BO id.
                // When its five characters starting at position 4 are '11300', the bill number is
                // used; otherwise the invoice number is used. The e-invoice number is passed
                // through dpcdsl.valnum before to_number.
                lsbsql.AppendFormat(" and case when substr(b.cclientboid,4,5)='11300' then to_number(b.cbillnumber) else b.ninvoicenumber  end  = to_number(dpcdsl.valnum(TBLCDSLEINVOICE.CINVOICENUMBER(+)))      ");
                // A bill summary is kept only when its whole period lies inside the range. A bill
                // starting before vFromdate or ending after vTodate is excluded, even if part of
                // it overlaps.
                lsbsql.AppendFormat("    And b.dstarttransactiondate >= TO_DATE('{0}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy"));
                lsbsql.AppendFormat("    And b.dendtransactiondate <=  TO_DATE('{0}','dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy"));
                // With vIsZerobill false, bills whose amount is zero or negative are dropped. A
                // null amount also fails this test.
                if (!vIsZerobill)
                {
                    lsbsql.AppendFormat("    And b.nbillamount>0 ");
                }

                // Branch login limits clients to branch codes the operator can use. These come
                // from the operator's row in tblCdslInetuser for this financial year and firm,
                // plus sub-branches in TBLCDSLIESUBBRANCH marked Callowdplogin = 'Y'.
                if (vIsbranchlogin)
                {
                    string lcSafeFinancialyear = vFinancialyear.Replace("'", "''");
                    // A null user name becomes an empty literal. Quotes are doubled because both
                    // values are pasted inside SQL string literals.
                    string lcSafeUsername = (vUsername ?? string.Empty).Replace("'", "''");
                    lsbsql.AppendFormat(" and c.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", lcSafeFinancialyear, vFirmnumber, lcSafeUsername);
                    // The closing parenthesis at the end of this fragment closes the IN list
                    // opened on the previous line, so both fragments must be appended together.
                    lsbsql.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, lcSafeUsername);
                }

                // Every non-aggregated column in the select list, including the trimmed name, must
                // appear here. The grouping gives one row per client, invoice number and bill
                // number.
                lsbsql.AppendFormat("  Group By b.Cclientboid,                                              ");
                lsbsql.AppendFormat("           Trim(c.Cclientname),                                        ");
                lsbsql.AppendFormat("              tempobligatebill.cgstnumber ,             ");
                lsbsql.AppendFormat("       tempobligatebill.cclientservicestate,tempobligatebill.cclientstate,TBLCDSLCLDETAILS.cclientgstno,c.cldclientcode,   ");
                lsbsql.AppendFormat("           b.ninvoicenumber ,TBLCDSLPARAMETER.cinvoiceprefix , tempobligatebill.nbillnumber, TBLCDSLCLDETAILS.citpannumber  ");
                // Rows are ordered by the client's service state name, then invoice number. Rows
                // with a null state name (no tempobligatebill match) sort after the others under
                // Oracle's default ascending order.
                lsbsql.AppendFormat("   Order By   tempobligatebill.cclientservicestate,b.ninvoicenumber      ");




                // The e-invoice query works in two levels. Derived table a gives one row per bill
                // with client, company and tax data. This outer select regroups a by invoice or by
                // bill and joins the client GST-number state lookup. Most descriptive columns use
                // min() because they are not part of the outer grouping.
                lsbsqleinvoice.AppendFormat("     Select  a.Cclientboid  as Cclientboid, a.ninvoicenumber,   ");
                lsbsqleinvoice.AppendFormat("     min(a.Cclientname) as Cclientname,                                 ");
                lsbsqleinvoice.AppendFormat("     min(a.cclientaddress1) as cclientaddress1,                         ");
                lsbsqleinvoice.AppendFormat("     min(a.cclientaddress2) as cclientaddress2,                         ");
                lsbsqleinvoice.AppendFormat("     min( a.cclientaddress3) as cclientaddress3,                         ");
                lsbsqleinvoice.AppendFormat("     min(a.CCLIENTCITY) as CCLIENTCITY,                                 ");
                lsbsqleinvoice.AppendFormat("     min(a.CCLIENTSTATE) as CCLIENTSTATE,                               ");
                lsbsqleinvoice.AppendFormat("     a.Cclbrservicestate  as Cclbrservicestate,                         ");
                lsbsqleinvoice.AppendFormat("     a.cclientbillstate  as cclientbillstate,                           ");
                lsbsqleinvoice.AppendFormat("     min(a.CCLIENTPINCODE) as CCLIENTPINCODE,                           ");
                lsbsqleinvoice.AppendFormat("     min(a.cemailaddress) as cemailaddress,                             ");
                lsbsqleinvoice.AppendFormat("     min(a.Citpannumber) as Citpannumber,                               ");
                lsbsqleinvoice.AppendFormat("     min(a.cclienttelephoneno) as cclienttelephoneno,                   ");
                lsbsqleinvoice.AppendFormat("      a.cclientgstno as cclientgstno,                                   ");
                // When the parameter ccombineinvoice is 'Y', the nbillnumber column holds the
                // invoice number. The same expression is used in the outer GROUP BY, so all bills
                // sharing an invoice collapse into one row. For any other value, each bill keeps
                // its own row.
                lsbsqleinvoice.AppendFormat("     case when  tblcdslparameter.ccombineinvoice='Y' then a.ninvoicenumber  else a.nbillnumber end  as nbillnumber, ");
                lsbsqleinvoice.AppendFormat("     a.cgstinvoicenumber  as cgstinvoicenumber,                        ");
                lsbsqleinvoice.AppendFormat("     a.Ngstinvoicenumber  as Ngstinvoicenumber,                       ");
                lsbsqleinvoice.AppendFormat("     min(a.csacdesc) as csacdesc,                                      ");
                lsbsqleinvoice.AppendFormat("     min(a.nserviceaccode) as nserviceaccode,                          ");
                lsbsqleinvoice.AppendFormat("     a.cstatgstnumber  as cstatgstnumber,                              ");
                lsbsqleinvoice.AppendFormat("     max( a.Dendtransactiondate)  as Dendtransactiondate,                    ");
                lsbsqleinvoice.AppendFormat("     round(sum(a.ntaxableamt), 2) as ntaxableamt,                       ");
                lsbsqleinvoice.AppendFormat("     round(sum(a.nnontaxableamt), 2) as nnontaxableamt,                       ");
                // nvl turns a null minimum percentage into 0. This happens when none of the
                // grouped bills matched tempobligatebill.
                lsbsqleinvoice.AppendFormat("     nvl(min(a.Ncgstpercent),0) as Ncgstpercent,                              ");
                lsbsqleinvoice.AppendFormat("     nvl(min(a.Nsgstpercent),0) as Nsgstpercent,                              ");
                lsbsqleinvoice.AppendFormat("     nvl(min(a.Nigstpercent),0) as Nigstpercent,                                ");
                lsbsqleinvoice.AppendFormat("    nvl(min( a.Nugstpercent),0) as Nugstpercent,                              ");
                lsbsqleinvoice.AppendFormat("    Round(Sum(a.Ncgstvalue), 2) As Ncgstvalue,                         ");
                lsbsqleinvoice.AppendFormat("    Round(Sum(a.Nsgstvalue), 2) As Nsgstvalue,                         ");
                lsbsqleinvoice.AppendFormat("    Round(Sum(a.Nigstvalue), 2) As Nigstvalue,                         ");
                lsbsqleinvoice.AppendFormat("    Round(Sum(a.Nugstvalue), 2) As Nugstvalue,                         ");
                lsbsqleinvoice.AppendFormat("     a.cclientbillgststate  as cclientbillgststate,                    ");
                // The client GST state code is chosen by the company DP id from tblcdslcompany,
                // not by vDpid. For company DP id 33300 and a client country other than INDIA, the
                // code is '97'. For that company with a GST number, it is the first two characters
                // of the trimmed number: "27ABCDE1234F1Z5" gives "27". In every other case it is
                // the code looked up from the client's state name.
                lsbsqleinvoice.AppendFormat("  case when  min(upper(a.cclientcountry))!='INDIA' and    min(a.ccompanydpid)=33300 then '97' ");
                lsbsqleinvoice.AppendFormat(" when trim(a.CCLIENTGSTNO) is not null and  min(a.ccompanydpid) = 33300 then substr(trim(a.CCLIENTGSTNO),1,2) else a.cclientgststatecode end as cclientgststatecode, ");
                // RECEIVERSTATE is set only for company DP id 33300. It is the state named by the
                // client's GST number prefix when one was found, and otherwise the client's own
                // state. For any other company the CASE has no ELSE branch, so the column is null.
                lsbsqleinvoice.AppendFormat(" (case when min(a.ccompanydpid) = 33300 and min(trim(clientgstnostate.cclientgstnostate)) is not null then min(clientgstnostate.cclientgstnostate ) ");
                lsbsqleinvoice.AppendFormat("  when min(a.ccompanydpid) = 33300 and min(trim(clientgstnostate.cclientgstnostate)) is null then min(a.CCLIENTSTATE) end) as RECEIVERSTATE, ");
                lsbsqleinvoice.AppendFormat("      a.B2B  as B2B,                                                   ");
                lsbsqleinvoice.AppendFormat("     a.B2CL  as B2CL,                                                  ");
                lsbsqleinvoice.AppendFormat("     a.B2CS  as B2CS,                                                  ");
                lsbsqleinvoice.AppendFormat("      min(a.ccompanyname) as ccompanyname,                             ");
                lsbsqleinvoice.AppendFormat("     min(a.ccompanyaddress1) as ccompanyaddress1,                      ");
                lsbsqleinvoice.AppendFormat("     min(a.ccompanyaddress2) as ccompanyaddress2,                      ");
                lsbsqleinvoice.AppendFormat("     min(a.ccompanyaddress3 ) as ccompanyaddress3,                     ");
                lsbsqleinvoice.AppendFormat("     min(a.ccompanystate) as ccompanystate,                            ");
                lsbsqleinvoice.AppendFormat("     min(a.ccompanycity) as ccompanycity,                              ");
                lsbsqleinvoice.AppendFormat("     min(a.ccompanypin) as ccompanypin,                                ");
                lsbsqleinvoice.AppendFormat("     min(a.ccompanytelephone) as ccompanytelephone,                    ");
                lsbsqleinvoice.AppendFormat("     min(a.ccompanyitpannumber) as ccompanyitpannumber,                ");
                lsbsqleinvoice.AppendFormat("     min(a.ccompanydpid) as ccompanydpid ,min(a.dpostdate) as dpostdate   ");
                lsbsqleinvoice.AppendFormat(" from (                                                                 ");
                // Derived table a starts here. It groups bill summary rows per client and bill
                // with the client's full address, so the outer select can regroup by invoice.
                lsbsqleinvoice.AppendFormat(" Select b.Cclientboid,b.ninvoicenumber ,b.nfirmnumber, ");
                lsbsqleinvoice.AppendFormat("        Trim(c.Cclientname) As Cclientname,TBLCDSLCLDETAILS.cclientaddress1,TBLCDSLCLDETAILS.cclientaddress2,TBLCDSLCLDETAILS.cclientaddress3,TBLCDSLCLDETAILS.CCLIENTCITY,TBLCDSLCLDETAILS.CCLIENTSTATE, ");
                lsbsqleinvoice.AppendFormat("       tempobligatebill.cclientservicestate as Cclbrservicestate, tempobligatebill.cclientstate as cclientbillstate,");
                lsbsqleinvoice.AppendFormat("       TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLDETAILS.cemailaddress,trim(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,TBLCDSLCLDETAILS.Citpannumber, TBLCDSLCLDETAILS.cclienttelephoneno, TBLCDSLCLDETAILS.cclientgstno, ");
                lsbsqleinvoice.AppendFormat("       tempobligatebill.nbillnumber, ");
                // Same invoice-number layout as the TblGST query. Invoice numbers of zero or less
                // give a single space.
                lsbsqleinvoice.AppendFormat("      case when b.ninvoicenumber>0 then trim(TBLCDSLPARAMETER.cinvoiceprefix)||min(tempobligatebill.cgststatecode) || '{0}'||'{1}' || b.ninvoicenumber else ' ' end  As cgstinvoicenumber,  ", lcFinYearFrom, lcFinYearTo);
                // Ngstinvoicenumber has no prefix and no check on the invoice number. With state
                // code "27", year "1234-5678" and invoice 0, it is "2734780".
                lsbsqleinvoice.AppendFormat("       min(tempobligatebill.cgststatecode) || '{0}'||'{1}' || b.ninvoicenumber As Ngstinvoicenumber,  ", lcFinYearFrom, lcFinYearTo);
                lsbsqleinvoice.AppendFormat("       tblcdslparameter.csacdesc,tblcdslparameter.nserviceaccode, min(tempobligatebill.cgstnumber) as cstatgstnumber, ");
                lsbsqleinvoice.AppendFormat("        Max(b.dendtransactiondate) As Dendtransactiondate, ");
                if (vDpid == 33300)
                {
                    lsbsqleinvoice.AppendFormat("        round(Max(temptaxableamt.ntaxableamt),2) as ntaxableamt,     ");
                    lsbsqleinvoice.AppendFormat("        round(Max(tempnontaxableamt.nnontaxableamt),2) as nnontaxableamt,     ");
                }
                else
                {
                    lsbsqleinvoice.AppendFormat("        round(sum(temptaxableamt.ntaxableamt),2) as ntaxableamt,     ");
                    lsbsqleinvoice.AppendFormat("        round(sum(tempnontaxableamt.nnontaxableamt),2) as nnontaxableamt,     ");
                }
                lsbsqleinvoice.AppendFormat("        Round(Max(tempobligatebill.Ncgstpercent), 2) As Ncgstpercent, ");
                lsbsqleinvoice.AppendFormat("        Round(Max(tempobligatebill.Nsgstpercent), 2) As Nsgstpercent,  ");
                lsbsqleinvoice.AppendFormat("        Round(Max(tempobligatebill.Nigstpercent), 2) As Nigstpercent,  ");
                lsbsqleinvoice.AppendFormat("        Round(Max(tempobligatebill.Nugstpercent), 2) As Nugstpercent,   ");

                // The same switch applies to the four tax values. For vDpid 33300, the largest
                // single b value per group is used; for other DP ids, the values are totalled.
                if (vDpid == 33300)
                {
                    lsbsqleinvoice.AppendFormat("        Round(Max(b.ncgststax), 2) As Ncgstvalue, ");
                    lsbsqleinvoice.AppendFormat("        Round(Max(b.nsgststax), 2) As Nsgstvalue,                      ");
                    lsbsqleinvoice.AppendFormat("        Round(Max(b.nigststax), 2) As Nigstvalue,                      ");
                    lsbsqleinvoice.AppendFormat("        Round(Max(b.nugststax), 2) As Nugstvalue,                       ");
                }
                else
                {
                    lsbsqleinvoice.AppendFormat("        Round(Sum(b.ncgststax), 2) As Ncgstvalue, ");
                    lsbsqleinvoice.AppendFormat("        Round(Sum(b.nsgststax), 2) As Nsgstvalue,                      ");
                    lsbsqleinvoice.AppendFormat("        Round(Sum(b.nigststax), 2) As Nigstvalue,                      ");
                    lsbsqleinvoice.AppendFormat("        Round(Sum(b.nugststax), 2) As Nugstvalue,                       ");
                }

                lsbsqleinvoice.AppendFormat("     min(tempobligatebill.cgststatecode) as cclientbillgststate,      ");
                // The client's own GST state code comes from the second, outer-joined copy of the
                // back-office states table. It is null when the client state name has no match
                // there.
                lsbsqleinvoice.AppendFormat("     min(tempobligatebill.cclientgststatecode) as cclientgststatecode,      ");
                // These flags use the same rules as the TblGST query, but they hold the labels
                // 'B2B', 'B2CL' or 'B2CS' instead of '1'. The outer select groups on them, so they
                // must stay deterministic per bill.
                lsbsqleinvoice.AppendFormat("     case                                                                   ");
                lsbsqleinvoice.AppendFormat("       when nvl(trim(TBLCDSLCLDETAILS.cclientgstno), ' ') != ' ' then       ");
                lsbsqleinvoice.AppendFormat("        'B2B'                                                               ");
                lsbsqleinvoice.AppendFormat("       else                                                                 ");
                lsbsqleinvoice.AppendFormat("        ' '                                                                 ");
                lsbsqleinvoice.AppendFormat("     end as B2B,                                                            ");
                lsbsqleinvoice.AppendFormat("     case                                                                   ");
                lsbsqleinvoice.AppendFormat("       when nvl(trim(TBLCDSLCLDETAILS.cclientgstno), ' ') = ' ' and         ");
                lsbsqleinvoice.AppendFormat("            Round(Sum(nvl(b.nbillamount, 0)), 2) >= 250000 then             ");
                lsbsqleinvoice.AppendFormat("        'B2CL'                                                              ");
                lsbsqleinvoice.AppendFormat("       else                                                                 ");
                lsbsqleinvoice.AppendFormat("        ' '                                                                 ");
                lsbsqleinvoice.AppendFormat("     end as B2CL,                                                           ");
                lsbsqleinvoice.AppendFormat("     case                                                                   ");
                lsbsqleinvoice.AppendFormat("       when nvl(trim(TBLCDSLCLDETAILS.cclientgstno), ' ') = ' ' and         ");
                lsbsqleinvoice.AppendFormat("            Round(Sum(nvl(b.nbillamount, 0)), 2) < 250000 then              ");
                lsbsqleinvoice.AppendFormat("        'B2CS'                                                              ");
                lsbsqleinvoice.AppendFormat("       else                                                                 ");
                lsbsqleinvoice.AppendFormat("        ' '                                                                 ");
                lsbsqleinvoice.AppendFormat("     end as B2CS,                                                           ");
                // Company details are joined on firm number only. If the firm has several company
                // rows, min() takes each column separately, so the fields shown together may come
                // from different company rows.
                lsbsqleinvoice.AppendFormat("     min(tblcdslcompany.ccompanyname) as ccompanyname,                      ");
                lsbsqleinvoice.AppendFormat("     min(tblcdslcompany.caddress1) as ccompanyaddress1,                     ");
                lsbsqleinvoice.AppendFormat("     min(tblcdslcompany.caddress2) as ccompanyaddress2,                     ");
                lsbsqleinvoice.AppendFormat("     min(tblcdslcompany.caddress3) as ccompanyaddress3,                     ");
                lsbsqleinvoice.AppendFormat("     min(tblcdslcompany.cstate) as ccompanystate,                           ");
                lsbsqleinvoice.AppendFormat("     min(tblcdslcompany.ccity) as  ccompanycity,                            ");
                lsbsqleinvoice.AppendFormat("     min(tblcdslcompany.cpin) as ccompanypin,                               ");
                lsbsqleinvoice.AppendFormat("     min(tblcdslcompany.ctelephone) as ccompanytelephone,                   ");
                lsbsqleinvoice.AppendFormat("     min(tblcdslcompany.citpannumber) as ccompanyitpannumber,               ");
                // ccompanydpid drives the state-code CASE, RECEIVERSTATE and the row filter in the
                // outer select. dpostdate is the latest post date among the grouped bill
                // summaries.
                lsbsqleinvoice.AppendFormat("     min(tblcdslcompany.ndpid) as ccompanydpid ,max(b.dpostdate) as dpostdate    ");

                lsbsqleinvoice.AppendFormat("   From TBLCDSLCLMAST c,   tblcdslcompany,                                  ");
                lsbsqleinvoice.AppendFormat("        TBLCDSLBILLSUMMARY b, TBLCDSLCLDETAILS,  TBLCDSLPARAMETER,          ");
                lsbsqleinvoice.AppendFormat("        (select max(TBLCDSLOBLIGETORYBILL.Ncgstpercent) as Ncgstpercent,    ");
                lsbsqleinvoice.AppendFormat("                max(TBLCDSLOBLIGETORYBILL.Nsgstpercent) as Nsgstpercent,    ");
                lsbsqleinvoice.AppendFormat("                max(TBLCDSLOBLIGETORYBILL.Nigstpercent) as Nigstpercent,    ");
                lsbsqleinvoice.AppendFormat("                max(TBLCDSLOBLIGETORYBILL.Nugstpercent) as Nugstpercent,  ");
                lsbsqleinvoice.AppendFormat("                max(TBLCDSLOBLIGETORYBILL.nservicetaxkeralapercent) as nservicetaxkeralapercent,  ");
                lsbsqleinvoice.AppendFormat("                upper(max(TBLCDSLOBLIGETORYBILL.cclientservicestate)) as cclientservicestate,upper(min(TBLCDSLOBLIGETORYBILL.cclientstate)) as  cclientstate, ");
                lsbsqleinvoice.AppendFormat("                TBLCDSLOBLIGETORYBILL.nfirmnumber,                         ");
                lsbsqleinvoice.AppendFormat("                TBLCDSLOBLIGETORYBILL.cclientboid,                         ");
                lsbsqleinvoice.AppendFormat("                TBLCDSLOBLIGETORYBILL.nbillnumber,min(TBLCDSLDPSTATES.cgstnumber) as cgstnumber,min(TBLCDSLBACKOFFSTATES.cgststatecode) as cgststatecode,    ");
                // A second copy of the back-office states table, aliased
                // TBLCDSLBACKOFFSTATESCLIENT, resolves the client's own state to a GST state code,
                // apart from the service state resolved through the first copy.
                lsbsqleinvoice.AppendFormat("                min(TBLCDSLBACKOFFSTATESCLIENT.cgststatecode) as   cclientgststatecode      ");
                lsbsqleinvoice.AppendFormat("           from TBLCDSLOBLIGETORYBILL  ,TBLCDSLDPSTATES,TBLCDSLBACKOFFSTATES ,TBLCDSLBACKOFFSTATES   TBLCDSLBACKOFFSTATESCLIENT              ");
                lsbsqleinvoice.AppendFormat("          where TBLCDSLOBLIGETORYBILL.dtransactiondate >=  TO_DATE('{0}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy"));
                lsbsqleinvoice.AppendFormat("            And TBLCDSLOBLIGETORYBILL.dtransactiondate <=  TO_DATE('{0}','dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy"));
                lsbsqleinvoice.AppendFormat("            and TBLCDSLOBLIGETORYBILL.ctransactionbilled = 'Y'             ");
                lsbsqleinvoice.AppendFormat("            and upper(trim(TBLCDSLOBLIGETORYBILL.cclientservicestate)) = upper(trim(TBLCDSLBACKOFFSTATES.cstatename))     ");
                lsbsqleinvoice.AppendFormat("             and  TBLCDSLBACKOFFSTATES.cgststatecode =TBLCDSLDPSTATES.cgststatecode    ");

                // The (+) makes the client-state match optional. A line whose client state name is
                // unknown still contributes, with a null client state code, instead of being
                // dropped.
                lsbsqleinvoice.AppendFormat("             and upper(trim(TBLCDSLOBLIGETORYBILL.cclientstate)) = upper(trim(TBLCDSLBACKOFFSTATESCLIENT.cstatename(+))) ");

                lsbsqleinvoice.AppendFormat("            and TBLCDSLDPSTATES.nfirmnumber = {0}", vFirmnumber);
                lsbsqleinvoice.AppendFormat("            and TBLCDSLOBLIGETORYBILL.nfirmnumber = {0}", vFirmnumber);
                lsbsqleinvoice.AppendFormat("          group by TBLCDSLOBLIGETORYBILL.nfirmnumber,                      ");
                lsbsqleinvoice.AppendFormat("                   TBLCDSLOBLIGETORYBILL.cclientboid,                      ");
                lsbsqleinvoice.AppendFormat("                   TBLCDSLOBLIGETORYBILL.nbillnumber) tempobligatebill,      ");
                // This taxable-amount table is identical to the one in the TblGST query:
                // nrateapplied summed over lines with a non-zero tax plus stamp duty total.
                lsbsqleinvoice.AppendFormat("    (select   TBLCDSLOBLIGETORYBILL.nfirmnumber, TBLCDSLOBLIGETORYBILL.cclientboid,TBLCDSLOBLIGETORYBILL.nbillnumber, ");
                lsbsqleinvoice.AppendFormat("               sum( case when nvl(TBLCDSLOBLIGETORYBILL.nmanualrate,0)=0 then  TBLCDSLOBLIGETORYBILL.nrateapplied  else TBLCDSLOBLIGETORYBILL.nrateapplied end ) as ntaxableamt ");
                lsbsqleinvoice.AppendFormat("        from  TBLCDSLOBLIGETORYBILL     ");
                lsbsqleinvoice.AppendFormat("        where TBLCDSLOBLIGETORYBILL.nfirmnumber = {0}", vFirmnumber);
                lsbsqleinvoice.AppendFormat("        and TBLCDSLOBLIGETORYBILL.dtransactiondate >=  TO_DATE('{0}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy"));
                lsbsqleinvoice.AppendFormat("        And TBLCDSLOBLIGETORYBILL.dtransactiondate <=  TO_DATE('{0}','dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy"));
                lsbsqleinvoice.AppendFormat("        and TBLCDSLOBLIGETORYBILL.ctransactionbilled = 'Y'   ");
                lsbsqleinvoice.AppendFormat("        and  (TBLCDSLOBLIGETORYBILL.ncgststax+TBLCDSLOBLIGETORYBILL.nsgststax+TBLCDSLOBLIGETORYBILL.nigststax+TBLCDSLOBLIGETORYBILL.nugststax+TBLCDSLOBLIGETORYBILL.nservicetaxkerala+nvl(TBLCDSLOBLIGETORYBILL.nstampduty,0)) <>0  ");
                lsbsqleinvoice.AppendFormat("        group by TBLCDSLOBLIGETORYBILL.nfirmnumber, TBLCDSLOBLIGETORYBILL.cclientboid,TBLCDSLOBLIGETORYBILL.nbillnumber) temptaxableamt, ");
                lsbsqleinvoice.AppendFormat("     (select  TBLCDSLOBLIGETORYBILL.nfirmnumber, TBLCDSLOBLIGETORYBILL.cclientboid,TBLCDSLOBLIGETORYBILL.nbillnumber, ");

                lsbsqleinvoice.AppendFormat("        sum(case when nvl(TBLCDSLOBLIGETORYBILL.nmanualrate,0)=0 then TBLCDSLOBLIGETORYBILL.nrateapplied else TBLCDSLOBLIGETORYBILL.nrateapplied end ) as nnontaxableamt ");
                lsbsqleinvoice.AppendFormat("                from  TBLCDSLOBLIGETORYBILL   ");
                lsbsqleinvoice.AppendFormat("        where  TBLCDSLOBLIGETORYBILL.nfirmnumber = {0}", vFirmnumber);
                lsbsqleinvoice.AppendFormat("        and TBLCDSLOBLIGETORYBILL.dtransactiondate >=  TO_DATE('{0}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy"));
                lsbsqleinvoice.AppendFormat("        And TBLCDSLOBLIGETORYBILL.dtransactiondate <=  TO_DATE('{0}','dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy"));
                lsbsqleinvoice.AppendFormat("        and TBLCDSLOBLIGETORYBILL.ctransactionbilled = 'Y' ");


                // Keeps only billed lines whose tax plus stamp duty total is zero. For vDpid
                // 33300, a union branch follows before the derived table is closed.
                if (vDpid == 33300)
                {
                    lsbsqleinvoice.AppendFormat("        and   (TBLCDSLOBLIGETORYBILL.ncgststax+TBLCDSLOBLIGETORYBILL.nsgststax+TBLCDSLOBLIGETORYBILL.nigststax+TBLCDSLOBLIGETORYBILL.nugststax+TBLCDSLOBLIGETORYBILL.nservicetaxkerala+nvl(TBLCDSLOBLIGETORYBILL.nstampduty,0)) =0 ");
                }
                else
                {
                    lsbsqleinvoice.AppendFormat("  and   (TBLCDSLOBLIGETORYBILL.ncgststax+TBLCDSLOBLIGETORYBILL.nsgststax+TBLCDSLOBLIGETORYBILL.nigststax+TBLCDSLOBLIGETORYBILL.nugststax+TBLCDSLOBLIGETORYBILL.nservicetaxkerala+nvl(TBLCDSLOBLIGETORYBILL.nstampduty,0)) =0 ");
                }

                lsbsqleinvoice.AppendFormat("        group by TBLCDSLOBLIGETORYBILL.nfirmnumber, TBLCDSLOBLIGETORYBILL.cclientboid,TBLCDSLOBLIGETORYBILL.nbillnumber ");
                // For vDpid 33300, a second branch adds each bill's total stamp duty, counting
                // only lines where it is positive, as a non-taxable amount. UNION removes exact
                // duplicate rows, but a bill can still appear twice when both branches give
                // different totals.
                if (vDpid == 33300)
                {
                    lsbsqleinvoice.AppendFormat("    union select  TBLCDSLOBLIGETORYBILL.nfirmnumber, TBLCDSLOBLIGETORYBILL.cclientboid,TBLCDSLOBLIGETORYBILL.nbillnumber, ");
                    lsbsqleinvoice.AppendFormat("        sum(nvl(TBLCDSLOBLIGETORYBILL.nstampduty,0))  as nnontaxableamt ");
                    lsbsqleinvoice.AppendFormat("                from  TBLCDSLOBLIGETORYBILL   ");
                    lsbsqleinvoice.AppendFormat("        where  TBLCDSLOBLIGETORYBILL.nfirmnumber = {0}", vFirmnumber);
                    lsbsqleinvoice.AppendFormat("        and TBLCDSLOBLIGETORYBILL.dtransactiondate >=  TO_DATE('{0}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy"));
                    lsbsqleinvoice.AppendFormat("        And TBLCDSLOBLIGETORYBILL.dtransactiondate <=  TO_DATE('{0}','dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy"));
                    lsbsqleinvoice.AppendFormat("        and TBLCDSLOBLIGETORYBILL.ctransactionbilled = 'Y' ");
                    lsbsqleinvoice.AppendFormat("        and  (nvl(TBLCDSLOBLIGETORYBILL.nstampduty,0)>0)  ");
                    lsbsqleinvoice.AppendFormat("        group by TBLCDSLOBLIGETORYBILL.nfirmnumber, TBLCDSLOBLIGETORYBILL.cclientboid,TBLCDSLOBLIGETORYBILL.nbillnumber ");
                }
                // Closes tempnontaxableamt for both DP id paths. The union branch, when present,
                // has to be appended before this line.
                lsbsqleinvoice.AppendFormat("     ) tempnontaxableamt ");
                lsbsqleinvoice.AppendFormat("  Where b.Nfirmnumber = c.Nfirmnumber                                  ");
                lsbsqleinvoice.AppendFormat("    And b.Cclientboid = c.Cclientboid                                  ");
                lsbsqleinvoice.AppendFormat("    And b.Nfirmnumber =  {0}", vFirmnumber);
                // The company table is joined without (+), so a firm with no tblcdslcompany row
                // produces no e-invoice rows at all.
                lsbsqleinvoice.AppendFormat("    and c.nfirmnumber=tblcdslcompany.nfirmnumber  ");
                lsbsqleinvoice.AppendFormat("    and c.nfirmnumber= TBLCDSLPARAMETER.nfirmnumber ");
                lsbsqleinvoice.AppendFormat("    And b.Nfirmnumber = tempobligatebill.Nfirmnumber(+)                ");
                lsbsqleinvoice.AppendFormat("    And b.Cclientboid = tempobligatebill.Cclientboid(+)                ");
                lsbsqleinvoice.AppendFormat("    And to_number(b.cbillnumber) = tempobligatebill.nbillnumber(+)     ");
                lsbsqleinvoice.AppendFormat("    And b.Nfirmnumber = tempnontaxableamt.Nfirmnumber(+)           ");
                lsbsqleinvoice.AppendFormat("    And b.Cclientboid = tempnontaxableamt.Cclientboid(+)           ");
                lsbsqleinvoice.AppendFormat("    And to_number(b.cbillnumber) = tempnontaxableamt.nbillnumber(+) ");
                lsbsqleinvoice.AppendFormat("    And b.Nfirmnumber = temptaxableamt.Nfirmnumber(+)              ");
                lsbsqleinvoice.AppendFormat("    And b.Cclientboid = temptaxableamt.Cclientboid(+)              ");
                lsbsqleinvoice.AppendFormat("    And to_number(b.cbillnumber) = temptaxableamt.nbillnumber(+)   ");
                lsbsqleinvoice.AppendFormat("    And b.Nfirmnumber = TBLCDSLCLDETAILS.Nfirmnumber(+)                ");
                lsbsqleinvoice.AppendFormat("    And b.Cclientboid = TBLCDSLCLDETAILS.Cclientboid(+)                ");
                lsbsqleinvoice.AppendFormat("    And b.dstarttransactiondate >= TO_DATE('{0}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy"));
                lsbsqleinvoice.AppendFormat("    And b.dendtransactiondate <=  TO_DATE('{0}','dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy"));
                // Outside DP id 33300, zero-bill filtering matches the TblGST query.
                if (!vIsZerobill && vDpid != 33300)
                {
                    lsbsqleinvoice.AppendFormat("    And b.nbillamount>0 ");
                }

                // For DP id 33300, a bill with no positive amount is still kept when it carries
                // positive stamp duty. This matches the stamp-duty branch of tempnontaxableamt.
                if (vDpid == 33300 && !vIsZerobill)
                {
                    lsbsqleinvoice.AppendFormat("    And (b.nbillamount>0 or b.nstampduty>0) ");
                }
                // Same branch restriction and quote doubling as in the TblGST query.
                if (vIsbranchlogin)
                {
                    string lcSafeFinancialyear = vFinancialyear.Replace("'", "''");
                    string lcSafeUsername = (vUsername ?? string.Empty).Replace("'", "''");
                    lsbsqleinvoice.AppendFormat(" and c.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", lcSafeFinancialyear, vFirmnumber, lcSafeUsername);
                    lsbsqleinvoice.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, lcSafeUsername);
                }

                // Grouping per client, bill, invoice and address fields gives derived table a one
                // row per bill.
                lsbsqleinvoice.AppendFormat("  Group By b.Cclientboid,                                              ");
                lsbsqleinvoice.AppendFormat("           Trim(c.Cclientname),                                        ");
                lsbsqleinvoice.AppendFormat("                  TBLCDSLCLDETAILS.cclientaddress1,TBLCDSLCLDETAILS.cclientaddress2,TBLCDSLCLDETAILS.cclientaddress3,TBLCDSLCLDETAILS.CCLIENTCITY,  ");
                lsbsqleinvoice.AppendFormat("            TBLCDSLCLDETAILS. cclientstate, TBLCDSLCLDETAILS.CCLIENTPINCODE,TBLCDSLCLDETAILS.cclientcountry, TBLCDSLCLDETAILS.cemailaddress, TBLCDSLCLDETAILS.Citpannumber, TBLCDSLCLDETAILS.cclienttelephoneno,  ");
                lsbsqleinvoice.AppendFormat("              tempobligatebill.cgstnumber ,             ");
                lsbsqleinvoice.AppendFormat("       tempobligatebill.cclientservicestate,tempobligatebill.cclientstate,TBLCDSLCLDETAILS.cclientgstno,tempobligatebill.nbillnumber,   ");
                lsbsqleinvoice.AppendFormat("           b.ninvoicenumber ,TBLCDSLPARAMETER.cinvoiceprefix,tblcdslparameter.csacdesc,tblcdslparameter.nserviceaccode,b.nfirmnumber   ");
                // tblcdslparameter is joined again outside a so the outer select can read
                // ccombineinvoice. The trailing comma requires one of the two clientgstnostate
                // variants below to follow.
                lsbsqleinvoice.AppendFormat("              ) a,tblcdslparameter ,                               ");
                // For DP id 33300, clientgstnostate maps each client's GST number prefix to an
                // upper-case state name. It requires that state code to exist in both the
                // back-office states and the firm's DP states. Only clients with a bill summary in
                // the date range are included.
                if (vDpid == 33300)
                {
                    lsbsqleinvoice.AppendFormat("  (select TBLCDSLCLDETAILS.cclientgstno, TBLCDSLCLDETAILS.cclientboid, TBLCDSLCLDETAILS.nfirmnumber, upper(trim(TBLCDSLBACKOFFSTATES.CSTATENAME)) as cclientgstnostate ");
                    lsbsqleinvoice.AppendFormat(" from tblcdslcldetails,TBLCDSLDPSTATES,TBLCDSLBACKOFFSTATES, TBLCDSLBACKOFFSTATES TBLCDSLBACKOFFSTATESCLIENT ");
                    lsbsqleinvoice.AppendFormat(" where trim(tblcdslcldetails.cclientgstno) is not null");
                    lsbsqleinvoice.AppendFormat("  and TBLCDSLBACKOFFSTATES.cgststatecode =  substr(trim(tblcdslcldetails.cclientgstno), 1, 2) ");
                    lsbsqleinvoice.AppendFormat("  and TBLCDSLDPSTATES.cgststatecode =  substr(trim(tblcdslcldetails.cclientgstno), 1, 2) ");
                    lsbsqleinvoice.AppendFormat("   and TBLCDSLBACKOFFSTATES.cgststatecode = TBLCDSLDPSTATES.cgststatecode ");
                    lsbsqleinvoice.AppendFormat("   and upper(trim(TBLCDSLBACKOFFSTATES.CSTATENAME)) = upper(trim(TBLCDSLBACKOFFSTATESCLIENT.cstatename)) ");
                    lsbsqleinvoice.AppendFormat("  and TBLCDSLDPSTATES.nfirmnumber = {0}", vFirmnumber);
                    lsbsqleinvoice.AppendFormat("  and exists (select 'x' from tblcdslbillsummary where ");
                    lsbsqleinvoice.AppendFormat("    tblcdslbillsummary.dstarttransactiondate >= TO_DATE('{0}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy"));
                    lsbsqleinvoice.AppendFormat("    And tblcdslbillsummary.dendtransactiondate <=  TO_DATE('{0}','dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy"));
                    lsbsqleinvoice.AppendFormat(" and tblcdslbillsummary.nfirmnumber={0} ", vFirmnumber);
                    lsbsqleinvoice.AppendFormat(" and tblcdslcldetails.cclientboid=tblcdslbillsummary.cclientboid ");
                    lsbsqleinvoice.AppendFormat(" and tblcdslcldetails.nfirmnumber=tblcdslbillsummary.nfirmnumber)  ) clientgstnostate  ");
                }
                else
                {
                    // For other DP ids, a one-row placeholder from dual keeps the join shape. Its
                    // firm number is 0, so the outer join matches only when a.nfirmnumber is 0;
                    // otherwise the lookup columns stay null.
                    lsbsqleinvoice.AppendFormat(" ( select ' ' as  cclientgstno, ' ' as  cclientboid, 0 as  nfirmnumber, ' ' as cclientgstnostate from dual   ) clientgstnostate  ");
                }

                lsbsqleinvoice.AppendFormat("        where a.nfirmnumber=tblcdslparameter.nfirmnumber           ");
                // The lookup is joined by firm and client with (+), so clients without a
                // resolvable GST number state are kept.
                lsbsqleinvoice.AppendFormat(" and a.nfirmnumber=clientgstnostate.nfirmnumber(+)   ");
                lsbsqleinvoice.AppendFormat(" and a.cclientboid=clientgstnostate.cclientboid(+)   ");
                // Rows pass only when the CASE yields 1. For company DP id 11300, only clients
                // with a non-blank GST number pass. Any other company DP id passes every row. A
                // null company DP id makes the CASE null, and the row is dropped.
                lsbsqleinvoice.AppendFormat(" and 1 = (case  ");
                lsbsqleinvoice.AppendFormat("       when nvl(trim(a.cclientgstno ),' ')!=' ' and  ");
                lsbsqleinvoice.AppendFormat("            ccompanydpid=11300   then 1 ");
                lsbsqleinvoice.AppendFormat("      when ccompanydpid<>11300  then    1   end) ");

                lsbsqleinvoice.AppendFormat("        group by  case when  tblcdslparameter.ccombineinvoice='Y' then a.ninvoicenumber  else a.nbillnumber end, a.cclientboid,  a.ninvoicenumber ,  ");
                lsbsqleinvoice.AppendFormat("        a.cgstinvoicenumber, a.Cclbrservicestate,a.cclientbillstate , a.cclientgstno, a.cgstinvoicenumber ,  ");
                lsbsqleinvoice.AppendFormat("  a.Ngstinvoicenumber,a.cstatgstnumber,  a.cclientbillgststate, a.cclientgststatecode,a.B2B ,a.B2CL,a.B2CS  ");
                // Sorting by service state and invoice number keeps this table in the same order
                // as TblGST.
                lsbsqleinvoice.AppendFormat("  Order By Cclbrservicestate,  ninvoicenumber ");




                // tbljvincome totals each journal voucher in range whose header has callowinvno =
                // 'Y'. It gives the net client amount and the four GST amounts, keyed by the
                // account code of the voucher's order-1 line.
                lsbsqljv.AppendFormat(" with tbljvincome as                                                                                            ");
                lsbsqljv.AppendFormat("  (select a.nfirmnumber,                                                                                         ");
                lsbsqljv.AppendFormat("          a.cfinancialyear,                                                                                      ");
                lsbsqljv.AppendFormat("          a.cjournalvoucher,                                                                                     ");
                lsbsqljv.AppendFormat("          a.ninvoicenumber,                                                                                      ");
                lsbsqljv.AppendFormat("          a.cclientservicestate,                                                                                 ");
                lsbsqljv.AppendFormat("          a.djournaldate,                                                                                        ");
                lsbsqljv.AppendFormat("          tblcdsljournaldet.caccountcode,                                                                        ");                
                // The net client debit is the order-1 debit total minus all four GST totals,
                // except that a zero debit total stays 0. The zero check keeps the GST from being
                // subtracted a second time on the side with no amount. For example, debit 1180
                // with 90 CGST and 90 SGST gives 1000.
                lsbsqljv.AppendFormat("          case                                                                                                   ");
                lsbsqljv.AppendFormat("            when sum(a.njvclientdebit) = 0 then                                                                  ");
                lsbsqljv.AppendFormat("             0                                                                                                   ");
                lsbsqljv.AppendFormat("            else                                                                                                 ");
                lsbsqljv.AppendFormat("             sum(a.njvclientdebit) -                                                                             ");
                lsbsqljv.AppendFormat("             (sum(a.njvcgst) + sum(a.njvsgst) + sum(a.njvugst) +                                                 ");
                lsbsqljv.AppendFormat("              sum(a.njvigst))                                                                                    ");
                lsbsqljv.AppendFormat("          end as njvclientdebit,                                                                                 ");
                // Same netting for the credit side. A voucher whose order-1 line is a credit ends
                // with njvclientdebit 0 and a net credit.
                lsbsqljv.AppendFormat("          case                                                                                                   ");
                lsbsqljv.AppendFormat("            when sum(a.njvclientcredit) = 0 then                                                                 ");
                lsbsqljv.AppendFormat("             0                                                                                                   ");
                lsbsqljv.AppendFormat("            else                                                                                                 ");
                lsbsqljv.AppendFormat("             sum(a.njvclientcredit) -                                                                            ");
                lsbsqljv.AppendFormat("             (sum(a.njvcgst) + sum(a.njvsgst) + sum(a.njvugst) +                                                 ");
                lsbsqljv.AppendFormat("              sum(a.njvigst))                                                                                    ");
                lsbsqljv.AppendFormat("          end as njvclientcredit,                                                                                ");
                lsbsqljv.AppendFormat("          sum(a.njvcgst) as njvcgst,                                                                             ");
                lsbsqljv.AppendFormat("          sum(a.njvsgst) as njvsgst,                                                                             ");
                lsbsqljv.AppendFormat("          sum(a.njvugst) as njvugst,                                                                             ");
                lsbsqljv.AppendFormat("          sum(a.njvigst) as njvigst                                                                              ");               
                lsbsqljv.AppendFormat("     from (select tblcdsljournaldet.nfirmnumber,                                                                 ");
                lsbsqljv.AppendFormat("                  tblcdsljournaldet.cfinancialyear,                                                              ");
                lsbsqljv.AppendFormat("                  tblcdsljournaldet.cjournalvoucher,                                                             ");
                lsbsqljv.AppendFormat("                  tblcdsljournal.ninvoicenumber,                                                                 ");
                lsbsqljv.AppendFormat("                  tblcdsljournal.cclientservicestate,                                                            ");
                lsbsqljv.AppendFormat("                  tblcdsljournal.djournaldate,                                                                   ");
                lsbsqljv.AppendFormat("                  tblcdsljournaldet.caccountcode,                                                                ");               
                lsbsqljv.AppendFormat("                  tblcdsljournaldet.njournaldebit,                                                               ");
                lsbsqljv.AppendFormat("                  tblcdsljournaldet.njournalcredit,                                                              ");
                // Only lines with njournalorder 1 supply the client debit and credit. All other
                // lines contribute 0 to these two columns.
                lsbsqljv.AppendFormat("                  (case                                                                                          ");
                lsbsqljv.AppendFormat("                    when tblcdsljournaldet.njournalorder = 1 then                                                ");
                lsbsqljv.AppendFormat("                     (case                                                                                       ");
                lsbsqljv.AppendFormat("                       when tblcdsljournaldet.njournaldebit = 0 then                                             ");
                lsbsqljv.AppendFormat("                        0                                                                                        ");
                lsbsqljv.AppendFormat("                       else                                                                                      ");
                lsbsqljv.AppendFormat("                        tblcdsljournaldet.njournaldebit                                                          ");
                lsbsqljv.AppendFormat("                     end)                                                                                        ");
                lsbsqljv.AppendFormat("                    else                                                                                         ");
                lsbsqljv.AppendFormat("                     0                                                                                           ");
                lsbsqljv.AppendFormat("                  end) as njvclientdebit,                                                                        ");
                lsbsqljv.AppendFormat("                  case                                                                                           ");
                lsbsqljv.AppendFormat("                    when tblcdsljournaldet.njournalorder = 1 then                                                ");
                lsbsqljv.AppendFormat("                     (case                                                                                       ");
                lsbsqljv.AppendFormat("                       when tblcdsljournaldet.njournalcredit = 0 then                                            ");
                lsbsqljv.AppendFormat("                        0                                                                                        ");
                lsbsqljv.AppendFormat("                       else                                                                                      ");
                lsbsqljv.AppendFormat("                        tblcdsljournaldet.njournalcredit                                                         ");
                lsbsqljv.AppendFormat("                     end)                                                                                        ");
                lsbsqljv.AppendFormat("                    else                                                                                         ");
                lsbsqljv.AppendFormat("                     0                                                                                           ");
                lsbsqljv.AppendFormat("                  end as njvclientcredit,                                                                        ");
                // Lines on account SYS81 feed njvcgst, SYS82 feeds njvsgst, SYS83 feeds njvigst
                // and SYS84 feeds njvugst. Each takes the line's credit, or its debit when the
                // credit is zero or null. Lines on any other account contribute 0.
                lsbsqljv.AppendFormat("                  case                                                                                           ");
                lsbsqljv.AppendFormat("                    when tblcdsljournaldet.caccountcode = 'SYS81' then                                           ");
                lsbsqljv.AppendFormat("                     (case                                                                                       ");
                lsbsqljv.AppendFormat("                       when nvl(tblcdsljournaldet.njournalcredit, 0) = 0 then                                    ");
                lsbsqljv.AppendFormat("                        tblcdsljournaldet.njournaldebit                                                          ");
                lsbsqljv.AppendFormat("                       else                                                                                      ");
                lsbsqljv.AppendFormat("                        tblcdsljournaldet.njournalcredit                                                         ");
                lsbsqljv.AppendFormat("                     end)                                                                                        ");
                lsbsqljv.AppendFormat("                    else                                                                                         ");
                lsbsqljv.AppendFormat("                     0                                                                                           ");
                lsbsqljv.AppendFormat("                  end as njvcgst,                                                                                ");
                lsbsqljv.AppendFormat("                  case                                                                                           ");
                lsbsqljv.AppendFormat("                    when tblcdsljournaldet.caccountcode = 'SYS82' then                                           ");
                lsbsqljv.AppendFormat("                     (case                                                                                       ");
                lsbsqljv.AppendFormat("                       when nvl(tblcdsljournaldet.njournalcredit, 0) = 0 then                                    ");
                lsbsqljv.AppendFormat("                        tblcdsljournaldet.njournaldebit                                                          ");
                lsbsqljv.AppendFormat("                       else                                                                                      ");
                lsbsqljv.AppendFormat("                        tblcdsljournaldet.njournalcredit                                                         ");
                lsbsqljv.AppendFormat("                     end)                                                                                        ");
                lsbsqljv.AppendFormat("                    else                                                                                         ");
                lsbsqljv.AppendFormat("                     0                                                                                           ");
                lsbsqljv.AppendFormat("                  end as njvsgst,                                                                                ");
                lsbsqljv.AppendFormat("                  case                                                                                           ");
                lsbsqljv.AppendFormat("                    when tblcdsljournaldet.caccountcode = 'SYS83' then                                           ");
                lsbsqljv.AppendFormat("                     (case                                                                                       ");
                lsbsqljv.AppendFormat("                       when nvl(tblcdsljournaldet.njournalcredit, 0) = 0 then                                    ");
                lsbsqljv.AppendFormat("                        tblcdsljournaldet.njournaldebit                                                          ");
                lsbsqljv.AppendFormat("                       else                                                                                      ");
                lsbsqljv.AppendFormat("                        tblcdsljournaldet.njournalcredit                                                         ");
                lsbsqljv.AppendFormat("                     end)                                                                                        ");
                lsbsqljv.AppendFormat("                    else                                                                                         ");
                lsbsqljv.AppendFormat("                     0                                                                                           ");
                lsbsqljv.AppendFormat("                  end as njvigst,                                                                                ");
                lsbsqljv.AppendFormat("                  case                                                                                           ");
                lsbsqljv.AppendFormat("                    when tblcdsljournaldet.caccountcode = 'SYS84' then                                           ");
                lsbsqljv.AppendFormat("                     (case                                                                                       ");
                lsbsqljv.AppendFormat("                       when nvl(tblcdsljournaldet.njournalcredit, 0) = 0 then                                    ");
                lsbsqljv.AppendFormat("                        tblcdsljournaldet.njournaldebit                                                          ");
                lsbsqljv.AppendFormat("                       else                                                                                      ");
                lsbsqljv.AppendFormat("                        tblcdsljournaldet.njournalcredit                                                         ");
                lsbsqljv.AppendFormat("                     end)                                                                                        ");
                lsbsqljv.AppendFormat("                    else                                                                                         ");
                lsbsqljv.AppendFormat("                     0                                                                                           ");
                lsbsqljv.AppendFormat("                  end as njvugst                                                                                 ");
                // Inner table a pairs each journal header with all its detail lines for the firm
                // and date range. Headers whose callowinvno is not 'Y' are left out.
                lsbsqljv.AppendFormat("             from tblcdsljournal, tblcdsljournaldet                                                              ");
                lsbsqljv.AppendFormat("            where tblcdsljournal.nfirmnumber =  {0}", vFirmnumber);
                lsbsqljv.AppendFormat("              and tblcdsljournal.nfirmnumber = tblcdsljournaldet.nfirmnumber                                     ");
                lsbsqljv.AppendFormat("              and tblcdsljournal.cfinancialyear =                                                                ");
                lsbsqljv.AppendFormat("                  tblcdsljournaldet.cfinancialyear                                                               ");
                lsbsqljv.AppendFormat("              and tblcdsljournal.cjournalvoucher =                                                               ");
                lsbsqljv.AppendFormat("                  tblcdsljournaldet.cjournalvoucher                                                              ");
                lsbsqljv.AppendFormat("              and tblcdsljournal.djournaldate >=  TO_DATE('{0}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy"));
                lsbsqljv.AppendFormat("              and tblcdsljournal.djournaldate <= TO_DATE('{0}','dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy"));
                lsbsqljv.AppendFormat("              and tblcdsljournal.callowinvno = 'Y') a,                                                           ");              
                // Every row of a is joined again to the voucher's order-1 detail line. That line's
                // caccountcode becomes the grouping key, and later the client BO id to match. A
                // voucher with two order-1 lines would have each amount counted once per such
                // line.
                lsbsqljv.AppendFormat("          tblcdsljournaldet                                                                                      ");
                lsbsqljv.AppendFormat("    where a.nfirmnumber = tblcdsljournaldet.nfirmnumber                                                          ");
                lsbsqljv.AppendFormat("      and a.cfinancialyear = tblcdsljournaldet.cfinancialyear                                                    ");
                lsbsqljv.AppendFormat("      and a.cjournalvoucher = tblcdsljournaldet.cjournalvoucher                                                  ");
                lsbsqljv.AppendFormat("      and tblcdsljournaldet.njournalorder = 1                                                                    ");
                // Grouping by voucher and the order-1 account gives one tbljvincome row per
                // voucher. ninvoicenumber appears twice in the list, which does not change the
                // grouping.
                lsbsqljv.AppendFormat("    group by a.nfirmnumber,                                                                                      ");
                lsbsqljv.AppendFormat("             a.cfinancialyear,                                                                                   ");
                lsbsqljv.AppendFormat("             a.cjournalvoucher,                                                                                  ");
                lsbsqljv.AppendFormat("             tblcdsljournaldet.caccountcode,                                                                     ");
                lsbsqljv.AppendFormat("             a.ninvoicenumber,                                                                                   ");
                lsbsqljv.AppendFormat("             a.ninvoicenumber,                                                                                   ");
                lsbsqljv.AppendFormat("             a.cclientservicestate,                                                                              ");
                lsbsqljv.AppendFormat("             a.djournaldate)                                                                                     ");
                // DISTINCT removes identical rows left by the join to the client lookup below.
                lsbsqljv.AppendFormat(" select distinct tbljvincome.nfirmnumber,                                                                        ");
                lsbsqljv.AppendFormat("                 tbljvincome.cfinancialyear,                                                                     ");
                lsbsqljv.AppendFormat("                 tbljvincome.cjournalvoucher,                                                                    ");
                lsbsqljv.AppendFormat("                 tbljvincome.ninvoicenumber,                                                                     ");
                lsbsqljv.AppendFormat("                 tbljvincome.cclientservicestate,                                                                ");
                lsbsqljv.AppendFormat("                 tbljvincome.caccountcode,                                                                       ");
                lsbsqljv.AppendFormat("                 case                                                                                            ");
                // njvamt is the net debit when positive, otherwise the net credit. The worked
                // voucher above gives 1000.
                lsbsqljv.AppendFormat("                   when tbljvincome.njvclientdebit > 0 then                                                      ");
                lsbsqljv.AppendFormat("                    tbljvincome.njvclientdebit                                                                   ");
                lsbsqljv.AppendFormat("                   else                                                                                          ");
                lsbsqljv.AppendFormat("                    tbljvincome.njvclientcredit                                                                  ");
                lsbsqljv.AppendFormat("                 end as njvamt,                                                                                  ");
                lsbsqljv.AppendFormat("                 tbljvincome.djournaldate,                                                                       ");
                lsbsqljv.AppendFormat("                 tbljvincome.njvcgst,                                                                            ");
                lsbsqljv.AppendFormat("                 tbljvincome.njvsgst,                                                                            ");
                lsbsqljv.AppendFormat("                 tbljvincome.njvugst,                                                                            ");
                lsbsqljv.AppendFormat("                 tbljvincome. njvigst,                                                                           ");
                lsbsqljv.AppendFormat("                 a.cclientname,                                                                                  ");
                lsbsqljv.AppendFormat("                 a.cbranchcode, a.cclientgstno,                                                                 ");
                lsbsqljv.AppendFormat("                 a.cservicesti as cclientstate                                                                   ");
                // Lookup a returns client name, branch, trimmed state and GST number for every
                // client BO id that is an order-1 account code. Vouchers whose order-1 account is
                // not a client BO id get no row.
                lsbsqljv.AppendFormat("  from (select tblcdslclmast.cclientboid as caccountcode,                                                        ");
                lsbsqljv.AppendFormat("                tblcdslclmast.cclientname as cclientname,                                                        ");
                lsbsqljv.AppendFormat("                tblcdslclmast.cbranchcode,                                                                       ");
                lsbsqljv.AppendFormat("                trim(tblcdslcldetails.cclientstate) as cservicesti,                                              ");
                lsbsqljv.AppendFormat("                 tblcdslcldetails.cclientgstno                                                                   ");
                lsbsqljv.AppendFormat("           from tblcdslcldetails, tblcdslbrmast, tblcdslclmast, tbljvincome                                      ");
                lsbsqljv.AppendFormat("          where tbljvincome.nfirmnumber = tblcdslclmast.nfirmnumber                                              ");
                lsbsqljv.AppendFormat("            and tbljvincome.caccountcode = tblcdslclmast.cclientboid                                             ");
                lsbsqljv.AppendFormat("            and tblcdslclmast.nfirmnumber = tblcdslcldetails.nfirmnumber(+)                                      ");
                lsbsqljv.AppendFormat("            and tblcdslclmast.cclientboid = tblcdslcldetails.cclientboid(+)                                      ");
                // The branch master is joined without (+). A client whose branch code has no
                // tblcdslbrmast row is dropped, with its vouchers.
                lsbsqljv.AppendFormat("            and tblcdslclmast.nfirmnumber = tblcdslbrmast.nfirmnumber                                            ");
                lsbsqljv.AppendFormat("            and tblcdslclmast.cbranchcode = tblcdslbrmast.cbranchcode                                            ");
                lsbsqljv.AppendFormat("          ) a,                                                                                                   ");
                lsbsqljv.AppendFormat("        tbljvincome                                                                                              ");
                // Joins each voucher to its client by account code. The state is returned as
                // cclientstate, taken from the client details rather than from the journal's
                // service state.
                lsbsqljv.AppendFormat("  where tbljvincome.caccountcode = a.caccountcode                                                    ");

                // Each lcQueryList pairs one statement with the table name it is tagged with:
                // TblGST, TblEINVGST and TblJVINCOME. The three are added in that order.
                List<lcQueryList> objclsExceptionList = new List<lcQueryList>();
                lcQueryList dtlk1 = new lcQueryList();
                lcQueryList dtlk2 = new lcQueryList();
                dtlk1.lcQuery = lsbsql.ToString();
                dtlk1.lcTableName = "TblGST";
                dtlk2.lcQuery = lsbsqleinvoice.ToString();
                dtlk2.lcTableName = "TblEINVGST";
                lcQueryList dtlk3 = new lcQueryList();
                dtlk3.lcQuery = lsbsqljv.ToString();
                dtlk3.lcTableName = "TblJVINCOME";
                objclsExceptionList.Add(dtlk1);
                objclsExceptionList.Add(dtlk2);
                objclsExceptionList.Add(dtlk3);

                // All three statements are passed in one call, so an error in any of them reaches
                // the catch block below.
                ExecuteQueryUsingThread(objclsExceptionList);
                // On success the message is "OK" followed directly by the e-invoice SQL text, with
                // no separator.
                lcErrorMessage = "OK" + lsbsqleinvoice.ToString();
                // The method does not assign loDataSet anywhere. What is returned is whatever the
                // class member holds after ExecuteQueryUsingThread.
                return loDataSet;
            }

            catch (Exception Ex)
            {
                // lcErrorMessage is a ref parameter, so the caller sees this text even though the
                // exception is rethrown. It holds the stack trace, not the exception message.
                lcErrorMessage = "Error : " + Ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    // Only the TblGST statement is added. The e-invoice and journal voucher
                    // statements never appear in the error message.
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + lsbsql.ToString();
                }
                // A bare throw rethrows the original exception with its stack trace intact. The
                // caller must handle it, since no DataSet is returned on this path.
                throw;
            }
        }
    }
}
