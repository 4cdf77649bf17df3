/*
 * Builds one Oracle query that lists the charge lines of a single client bill and runs it. The
 * query has one block per tax, duty or round-off column of the bill summary table, each emitted as
 * its own row with a fixed fee code from 900 to 911. After those come two blocks that total
 * transaction-history charges per fee code, with code 43 kept apart under an "Other Chg." label. A
 * CTE named tbluser supplies a per-firm display flag, and every block inner-joins it. The query
 * text is written to lcErrorMessage before it runs. On failure the message is rewritten with the
 * query and stack trace, and the exception is rethrown.
 */
using System;
using System.Data;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Returns the rows ordered by bill number, bill date and fee code. lcErrorMessage is
        /// overwritten on both the success and the failure path. The date strings go inside to_date
        /// calls with the mask 'dd/mm/yyyy', so they must arrive in that form. vBillDate and
        /// vBillno are echoed back as literal columns in every row. lbReturnError only makes the
        /// error message longer; the exception still propagates.
        /// </summary>
        public DataTable BillMainZoom(int vFirmNumber, string vBillno,string vBillDate, string vFromDate, string vToDate, string vBoid, string vuser, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // sb is declared outside the try so the catch block can put whatever query text was
            // built into the error message.
            StringBuilder sb = null;
            try
            {

                sb = new StringBuilder();
                // Each string parameter is passed through EscapeSqlLiteral before it is placed
                // between quotes in the SQL. vFirmNumber is an int and is formatted directly.
                vBillno = EscapeSqlLiteral(vBillno);
                vBillDate = EscapeSqlLiteral(vBillDate);
                vFromDate = EscapeSqlLiteral(vFromDate);
                vToDate = EscapeSqlLiteral(vToDate);
                vBoid = EscapeSqlLiteral(vBoid);
                vuser = EscapeSqlLiteral(vuser);
                // The CTE yields one row per firm: the max of cshowcdslchgsinbill across the
                // matching operator rows. Taking the max collapses several matching rows into one,
                // so the later joins do not multiply. If no operator row matches, tbluser is empty
                // and every block returns nothing, because each block inner-joins it.
                sb.AppendFormat(" with tbluser as (select tblcdslmenudet.nfirmnumber,max(tblcdslmenudet.cshowcdslchgsinbill) as cshowcdslchgsinbill from tblcdslmenudet ");
                // The C# test is exact and case-sensitive, so only the literal "CLLVL" is looked
                // up as "DPCDSL". In SQL both sides are trimmed and upper-cased, so a stored
                // operator ' dpcdsl ' still matches "DPCDSL".
                sb.AppendFormat(" where trim(upper(tblcdslmenudet.coperator))=trim(upper('{0}')) and tblcdslmenudet.nfirmnumber={1} ", vuser=="CLLVL"?"DPCDSL": vuser, vFirmNumber);
                sb.AppendFormat(" group by tblcdslmenudet.nfirmnumber) ");
                // Block for code 900, whose value comes from nServicetax. The bill date and bill
                // number columns are the caller's strings, not values read from the table.
                sb.AppendFormat(" Select TBLCDSLCOMPANY.ndpid,'{0}' as dBillDate, ", vBillDate);
                // ncdslamt is fixed at 0 in every summary block. Only the two transaction-history
                // blocks at the end sum real ncdslcharges.
                sb.AppendFormat(" '{0}' as nBillno, TBLCDSLDPCLFEES.cnewFeesdescription as cFeesdescription,900 as nFeescode,TBLCDSLBILLSUMMARY.nServicetax as nBillvalue,0 as ncdslamt,tbluser.cshowcdslchgsinbill ", vBillno);
                // TBLCDSLDPCLFEES is not joined to the summary row. It is narrowed only by the
                // fixed fee code on the WHERE line, and it contributes the cnewFeesdescription
                // text.
                sb.AppendFormat("From TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY,TBLCDSLDPCLFEES TBLCDSLDPCLFEES,TBLCDSLCOMPANY,tbluser  ");
                // The client BO id and bill number filter the summary table. In this block and the
                // other summary blocks, the bill number is compared as a quoted string against
                // cBillnumber.
                sb.AppendFormat("Where TBLCDSLBILLSUMMARY.nFirmnumber = {0}   And TBLCDSLBILLSUMMARY.cClientboid='{1}' and TBLCDSLBILLSUMMARY.cBillnumber= '{2}' ", vFirmNumber, vBoid, vBillno);
                // A row appears only if the bill amount and this component are both above zero, so
                // a zero tax produces no line. The summary's own period must lie inside the
                // requested range: start on or after vFromDate and end on or before vToDate. A
                // summary whose period merely overlaps the range is excluded.
                sb.AppendFormat("And TBLCDSLBILLSUMMARY.nBillamount>0 And TBLCDSLBILLSUMMARY.nServicetax>0 and TBLCDSLBILLSUMMARY.dStarttransactiondate >=to_date('{0}', 'dd/mm/yyyy')  And TBLCDSLBILLSUMMARY.dEndtransactiondate <=to_date('{1}', 'dd/mm/yyyy')  and TBLCDSLDPCLFEES.nFeescode=900   and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber   and TBLCDSLBILLSUMMARY.nfirmnumber = tbluser.nfirmnumber  ", vFromDate, vToDate);
                // UNION ALL keeps duplicate rows. Every block must return the same eight columns
                // in the same order: ndpid, dBillDate, nBillno, cFeesdescription, nFeescode,
                // nBillvalue, ncdslamt, cshowcdslchgsinbill.
                sb.AppendFormat(" Union All ");

                // Code 901 takes its value from nServicetaxii. Its filters match those of the 900
                // block.
                sb.AppendFormat("Select TBLCDSLCOMPANY.ndpid,'{0}' as dBillDate,'{1}' as nBillno, TBLCDSLDPCLFEES.cnewFeesdescription as cFeesdescription,901 as nFeescode,TBLCDSLBILLSUMMARY.nServicetaxii as nBillvalue,0 as ncdslamt ,tbluser.cshowcdslchgsinbill ", vBillDate, vBillno);
                sb.AppendFormat("From TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY,TBLCDSLDPCLFEES TBLCDSLDPCLFEES,TBLCDSLCOMPANY,tbluser ");
                sb.AppendFormat("Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} And TBLCDSLBILLSUMMARY.cClientboid='{1}' and TBLCDSLBILLSUMMARY.cBillnumber='{2}' ", vFirmNumber,vBoid, vBillno);
                sb.AppendFormat("And TBLCDSLBILLSUMMARY.nBillamount>0 And  TBLCDSLBILLSUMMARY.nServicetaxii>0 and TBLCDSLBILLSUMMARY.dStarttransactiondate >=to_date('{0}', 'dd/mm/yyyy')  And TBLCDSLBILLSUMMARY.dEndtransactiondate <=to_date('{1}', 'dd/mm/yyyy')  and TBLCDSLDPCLFEES.nFeescode=901 and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber  and TBLCDSLBILLSUMMARY.nfirmnumber = tbluser.nfirmnumber ", vFromDate, vToDate);
                sb.AppendFormat(" Union All ");

                // Code 902 takes its value from nServicetaxiii. The fee description again comes
                // from the fee table row with the same code.
                sb.AppendFormat("Select TBLCDSLCOMPANY.ndpid,'{0}' as dBillDate,'{1}' as nBillno, TBLCDSLDPCLFEES.cnewFeesdescription as cFeesdescription,902 as nFeescode,TBLCDSLBILLSUMMARY.nServicetaxiii as nBillvalue,0 as ncdslamt,tbluser.cshowcdslchgsinbill ", vBillDate, vBillno);
                sb.AppendFormat("From TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY,TBLCDSLDPCLFEES TBLCDSLDPCLFEES,TBLCDSLCOMPANY,tbluser ");
                sb.AppendFormat("Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} And TBLCDSLBILLSUMMARY.cClientboid='{1}' and TBLCDSLBILLSUMMARY.cBillnumber='{2}' ", vFirmNumber,vBoid,vBillno);
                sb.AppendFormat("And TBLCDSLBILLSUMMARY.nBillamount>0 And  TBLCDSLBILLSUMMARY.nServicetaxiii>0 and TBLCDSLBILLSUMMARY.dStarttransactiondate >=to_date('{0}', 'dd/mm/yyyy')  And TBLCDSLBILLSUMMARY.dEndtransactiondate <=to_date('{1}', 'dd/mm/yyyy')  and TBLCDSLDPCLFEES.nFeescode=902 and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber   and TBLCDSLBILLSUMMARY.nfirmnumber = tbluser.nfirmnumber ", vFromDate, vToDate);
                sb.AppendFormat(" Union All ");

                // Code 903 takes its value from nServicetaxiV. Oracle column names are
                // case-insensitive here, so this matches nServicetaxiv on the WHERE line.
                sb.AppendFormat("Select TBLCDSLCOMPANY.ndpid,'{0}' as dBillDate,'{1}' as nBillno, TBLCDSLDPCLFEES.cnewFeesdescription as cFeesdescription,903 as nFeescode,TBLCDSLBILLSUMMARY.nServicetaxiV as nBillvalue,0 as ncdslamt,tbluser.cshowcdslchgsinbill ", vBillDate, vBillno);
                sb.AppendFormat("From TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY,TBLCDSLDPCLFEES TBLCDSLDPCLFEES,TBLCDSLCOMPANY,tbluser ");
                sb.AppendFormat("Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} And TBLCDSLBILLSUMMARY.cClientboid='{1}' and TBLCDSLBILLSUMMARY.cBillnumber='{2}' ", vFirmNumber, vBoid, vBillno);
                sb.AppendFormat("And TBLCDSLBILLSUMMARY.nBillamount>0 And  TBLCDSLBILLSUMMARY.nServicetaxiv>0 and TBLCDSLBILLSUMMARY.dStarttransactiondate >=to_date('{0}', 'dd/mm/yyyy')  And TBLCDSLBILLSUMMARY.dEndtransactiondate <=to_date('{1}', 'dd/mm/yyyy')  and TBLCDSLDPCLFEES.nFeescode=903 and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber  and TBLCDSLBILLSUMMARY.nfirmnumber = tbluser.nfirmnumber ", vFromDate, vToDate);
                sb.AppendFormat(" Union All ");

                // Code 904 takes its value from nServicetaxV.
                sb.AppendFormat("Select TBLCDSLCOMPANY.ndpid,'{0}' as dBillDate,'{1}' as nBillno, TBLCDSLDPCLFEES.cnewFeesdescription as cFeesdescription,904 as nFeescode,TBLCDSLBILLSUMMARY.nServicetaxV as nBillvalue,0 as ncdslamt,tbluser.cshowcdslchgsinbill ", vBillDate, vBillno);
                sb.AppendFormat("From TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY,TBLCDSLDPCLFEES TBLCDSLDPCLFEES,TBLCDSLCOMPANY,tbluser ");
                sb.AppendFormat("Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} And TBLCDSLBILLSUMMARY.cClientboid='{1}' and TBLCDSLBILLSUMMARY.cBillnumber='{2}' ", vFirmNumber,vBoid,vBillno);
                sb.AppendFormat("And TBLCDSLBILLSUMMARY.nBillamount>0 And  TBLCDSLBILLSUMMARY.nServicetaxV>0 and TBLCDSLBILLSUMMARY.dStarttransactiondate >=to_date('{0}', 'dd/mm/yyyy')  And TBLCDSLBILLSUMMARY.dEndtransactiondate <=to_date('{1}', 'dd/mm/yyyy')  and TBLCDSLDPCLFEES.nFeescode=904 and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber   and TBLCDSLBILLSUMMARY.nfirmnumber = tbluser.nfirmnumber ", vFromDate, vToDate);
                sb.AppendFormat(" Union All ");

                // Codes 905 to 908 use literal descriptions and leave the fee table out of FROM.
                // These lines appear whether or not the fee table holds those codes.
                sb.AppendFormat("Select TBLCDSLCOMPANY.ndpid,'{0}' as dBillDate,'{1}' as nBillno, 'Cgst Tax' as cFeesdescription,905 as nFeescode,TBLCDSLBILLSUMMARY.ncgststax as nBillvalue,0 as ncdslamt,tbluser.cshowcdslchgsinbill ", vBillDate, vBillno);
                sb.AppendFormat("From TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY, TBLCDSLCOMPANY,tbluser ");
                sb.AppendFormat("Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} And TBLCDSLBILLSUMMARY.cClientboid='{1}' and TBLCDSLBILLSUMMARY.cBillnumber='{2}' ", vFirmNumber,vBoid,vBillno);
                sb.AppendFormat("And TBLCDSLBILLSUMMARY.nBillamount>0 And TBLCDSLBILLSUMMARY.ncgststax>0 and TBLCDSLBILLSUMMARY.dStarttransactiondate >=to_date('{0}', 'dd/mm/yyyy')  And TBLCDSLBILLSUMMARY.dEndtransactiondate <=to_date('{1}', 'dd/mm/yyyy')    and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber   and TBLCDSLBILLSUMMARY.nfirmnumber = tbluser.nfirmnumber ", vFromDate, vToDate);
                sb.AppendFormat(" Union All ");

                sb.AppendFormat("Select TBLCDSLCOMPANY.ndpid,'{0}' as dBillDate,'{1}' as nBillno, 'Sgst Tax' as cFeesdescription,906 as nFeescode,TBLCDSLBILLSUMMARY.nsgststax as nBillvalue,0 as ncdslamt,tbluser.cshowcdslchgsinbill ", vBillDate, vBillno);
                sb.AppendFormat("From TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY, TBLCDSLCOMPANY,tbluser ");
                sb.AppendFormat("Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} And TBLCDSLBILLSUMMARY.cClientboid='{1}' and TBLCDSLBILLSUMMARY.cBillnumber='{2}' ", vFirmNumber, vBoid, vBillno);
                sb.AppendFormat("And TBLCDSLBILLSUMMARY.nBillamount>0 And  TBLCDSLBILLSUMMARY.nsgststax>0 and TBLCDSLBILLSUMMARY.dStarttransactiondate >=to_date('{0}', 'dd/mm/yyyy')  And TBLCDSLBILLSUMMARY.dEndtransactiondate <=to_date('{1}', 'dd/mm/yyyy')    and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber   and TBLCDSLBILLSUMMARY.nfirmnumber = tbluser.nfirmnumber ", vFromDate,vToDate);
                sb.AppendFormat(" Union All ");

                // Code 907 is built the same way as 905 and 906, from nigststax.
                sb.AppendFormat("Select TBLCDSLCOMPANY.ndpid,'{0}' as dBillDate,'{1}' as nBillno, 'Igst Tax' as cFeesdescription,907 as nFeescode,TBLCDSLBILLSUMMARY.nigststax as nBillvalue,0 as ncdslamt,tbluser.cshowcdslchgsinbill ", vBillDate, vBillno);
                sb.AppendFormat("From TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY, TBLCDSLCOMPANY,tbluser ");
                sb.AppendFormat("Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} And TBLCDSLBILLSUMMARY.cClientboid='{1}' and TBLCDSLBILLSUMMARY.cBillnumber='{2}' ", vFirmNumber, vBoid, vBillno);
                sb.AppendFormat("And TBLCDSLBILLSUMMARY.nBillamount>0 And  TBLCDSLBILLSUMMARY.nigststax>0 and TBLCDSLBILLSUMMARY.dStarttransactiondate >=to_date('{0}', 'dd/mm/yyyy')  And TBLCDSLBILLSUMMARY.dEndtransactiondate <=to_date('{1}', 'dd/mm/yyyy')    and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber   and TBLCDSLBILLSUMMARY.nfirmnumber = tbluser.nfirmnumber ", vFromDate, vToDate);
                sb.AppendFormat(" Union All ");

                // Code 908 comes from nugststax.
                sb.AppendFormat("Select TBLCDSLCOMPANY.ndpid,'{0}' as dBillDate,'{1}' as nBillno, 'Ugst Tax' as cFeesdescription,908 as nFeescode,TBLCDSLBILLSUMMARY.nugststax as nBillvalue,0 as ncdslamt,tbluser.cshowcdslchgsinbill ", vBillDate, vBillno);
                sb.AppendFormat("From TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY, TBLCDSLCOMPANY,tbluser ");
                sb.AppendFormat("Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} And TBLCDSLBILLSUMMARY.cClientboid='{1}' and TBLCDSLBILLSUMMARY.cBillnumber='{2}' ", vFirmNumber, vBoid, vBillno);
                sb.AppendFormat("And TBLCDSLBILLSUMMARY.nBillamount>0 And  TBLCDSLBILLSUMMARY.nugststax>0 and TBLCDSLBILLSUMMARY.dStarttransactiondate >=to_date('{0}', 'dd/mm/yyyy')  And TBLCDSLBILLSUMMARY.dEndtransactiondate <=to_date('{1}', 'dd/mm/yyyy')    and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber   and TBLCDSLBILLSUMMARY.nfirmnumber = tbluser.nfirmnumber ", vFromDate, vToDate);
                sb.AppendFormat(" Union All ");

                // Code 909 carries a literal description and its value from Nservicetaxkerala.
                sb.AppendFormat("Select TBLCDSLCOMPANY.ndpid,'{0}' as dBillDate,'{1}' as nBillno, 'Kerala Flood Cess' as cFeesdescription,909 as nFeescode,TBLCDSLBILLSUMMARY.Nservicetaxkerala as nBillvalue,0 as ncdslamt,tbluser.cshowcdslchgsinbill ", vBillDate, vBillno);
                sb.AppendFormat("From TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY, TBLCDSLCOMPANY,tbluser ");
                sb.AppendFormat("Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} And TBLCDSLBILLSUMMARY.cClientboid='{1}' and TBLCDSLBILLSUMMARY.cBillnumber='{2}' ", vFirmNumber, vBoid, vBillno);
                sb.AppendFormat("And TBLCDSLBILLSUMMARY.nBillamount>0 And  TBLCDSLBILLSUMMARY.Nservicetaxkerala>0 and TBLCDSLBILLSUMMARY.dStarttransactiondate >=to_date('{0}', 'dd/mm/yyyy')  And TBLCDSLBILLSUMMARY.dEndtransactiondate <=to_date('{1}', 'dd/mm/yyyy')    and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber   and TBLCDSLBILLSUMMARY.nfirmnumber = tbluser.nfirmnumber ", vFromDate, vToDate);
                sb.AppendFormat(" Union All ");

                // Code 910 comes from Nstampduty. The literal description ends with a space, and
                // that space is returned as part of cFeesdescription.
                sb.AppendFormat("Select TBLCDSLCOMPANY.ndpid,'{0}' as dBillDate,'{1}' as nBillno, 'Stamp Duty ' as cFeesdescription,910 as nFeescode,TBLCDSLBILLSUMMARY.Nstampduty as nBillvalue,0 as ncdslamt,tbluser.cshowcdslchgsinbill ", vBillDate, vBillno);
                sb.AppendFormat("From TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY, TBLCDSLCOMPANY,tbluser ");
                sb.AppendFormat("Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} And TBLCDSLBILLSUMMARY.cClientboid='{1}' and TBLCDSLBILLSUMMARY.cBillnumber='{2}' ", vFirmNumber, vBoid, vBillno);
                sb.AppendFormat("And TBLCDSLBILLSUMMARY.nBillamount>0 And  TBLCDSLBILLSUMMARY.Nstampduty>0 and TBLCDSLBILLSUMMARY.dStarttransactiondate >=to_date('{0}', 'dd/mm/yyyy')  And TBLCDSLBILLSUMMARY.dEndtransactiondate <=to_date('{1}', 'dd/mm/yyyy')    and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber   and TBLCDSLBILLSUMMARY.nfirmnumber = tbluser.nfirmnumber ", vFromDate, vToDate);
                sb.AppendFormat(" Union All ");

                // Code 911 comes from Ndiffchg. This is the one summary block filtered with <>0
                // instead of >0 (next lines), so a negative round-off is also listed.
                sb.AppendFormat("Select TBLCDSLCOMPANY.ndpid,'{0}' as dBillDate,'{1}' as nBillno, 'Round Off ' as cFeesdescription,911 as nFeescode,TBLCDSLBILLSUMMARY.Ndiffchg as nBillvalue,0 as ncdslamt,tbluser.cshowcdslchgsinbill ", vBillDate, vBillno);
                sb.AppendFormat("From TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY, TBLCDSLCOMPANY,tbluser ");
                sb.AppendFormat("Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} And TBLCDSLBILLSUMMARY.cClientboid='{1}' and TBLCDSLBILLSUMMARY.cBillnumber='{2}' ", vFirmNumber, vBoid, vBillno);
                sb.AppendFormat("And TBLCDSLBILLSUMMARY.nBillamount>0 And  TBLCDSLBILLSUMMARY.Ndiffchg<>0 and TBLCDSLBILLSUMMARY.dStarttransactiondate >=to_date('{0}', 'dd/mm/yyyy')  And TBLCDSLBILLSUMMARY.dEndtransactiondate <=to_date('{1}', 'dd/mm/yyyy')    and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber   and TBLCDSLBILLSUMMARY.nfirmnumber = tbluser.nfirmnumber ", vFromDate, vToDate);
                sb.AppendFormat(" Union All ");

                // This block totals transaction-history rows per fee code. The (+) outer join to
                // the fee table keeps fee codes that have no fee row; their cFeesdescription is
                // null.
                sb.AppendFormat("Select TBLCDSLCOMPANY.ndpid,'{0}' as dBillDate,'{1}' as nBillno,TBLCDSLDPCLFEES.cFeesdescription,TBLCDSLTRNHISTORYNEW.nFeescode,", vBillDate, vBillno);
                // For each row the manual rate wins when it is nonzero; otherwise the applied rate
                // is used, with nulls treated as 0. For example, manual 0 and applied 5 gives 5,
                // and manual 3 and applied 5 gives 3. These per-row values are summed into
                // nBillValue, and the CDSL charges are summed into ncdslamt.
                sb.AppendFormat("sum(decode(nvl(TBLCDSLTRNHISTORYNEW.nmanualrate,0),0,nvl(TBLCDSLTRNHISTORYNEW.nrateapplied,0),nvl(TBLCDSLTRNHISTORYNEW.nmanualrate,0))) as nBillValue,sum(TBLCDSLTRNHISTORYNEW.ncdslcharges) as ncdslamt,tbluser.cshowcdslchgsinbill ");
                sb.AppendFormat("From TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW, TBLCDSLDPCLFEES TBLCDSLDPCLFEES,TBLCDSLCOMPANY,tbluser ");
                sb.AppendFormat("where TBLCDSLTRNHISTORYNEW.nFeescode=TBLCDSLDPCLFEES.nFeescode(+) ");
                // Here the bill number is matched against nbillnumber in the history table, still
                // as a quoted literal. The date range applies to each transaction date instead of
                // a summary period.
                sb.AppendFormat("And TBLCDSLTRNHISTORYNEW.nbillnumber='{0}' And TBLCDSLTRNHISTORYNEW.nFirmnumber={1} ", vBillno, vFirmNumber);
                // This sum has no nvl. In SQL, a null in either rate makes the sum null, and such
                // a row fails the test.
                sb.AppendFormat("And (TBLCDSLTRNHISTORYNEW.nRateapplied + TBLCDSLTRNHISTORYNEW.nManualrate) > 0  ");
                // Fee code 43 is left out here and handled by the last block, under its own label.
                sb.AppendFormat("And TBLCDSLTRNHISTORYNEW.nfeescode<>43 ");
                sb.AppendFormat("And TBLCDSLTRNHISTORYNEW.cClientboid='{0}' And TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{1}', 'dd/mm/yyyy') ", vBoid, vFromDate);
                sb.AppendFormat("And TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vToDate);
                sb.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfirmnumber = tbluser.nfirmnumber ");
                // Grouping is by bill number, fee description, fee code, DP id and the display
                // flag. The result is one line per fee code for the bill.
                sb.AppendFormat("Group by TBLCDSLTRNHISTORYNEW.nBillnumber,TBLCDSLDPCLFEES.cfeesdescription,TBLCDSLTRNHISTORYNEW.nfeescode,TBLCDSLCOMPANY.ndpid ,tbluser.cshowcdslchgsinbill   ");
                sb.AppendFormat(" Union All ");

                // Fee code 43 rows are labelled 'Other Chg. - ' followed by the transaction's own
                // CDSL description.
                sb.AppendFormat("Select TBLCDSLCOMPANY.ndpid,'{0}' as dBillDate,'{1}' as nBillno,'Other Chg. - '||TBLCDSLTRNHISTORYNEW.ccdsldescription as cFeesdescription,TBLCDSLTRNHISTORYNEW.nFeescode,",vBillDate, vBillno);
                sb.AppendFormat("sum(decode(nvl(TBLCDSLTRNHISTORYNEW.nmanualrate,0),0,nvl(TBLCDSLTRNHISTORYNEW.nrateapplied,0),nvl(TBLCDSLTRNHISTORYNEW.nmanualrate,0))) as nBillValue,sum(TBLCDSLTRNHISTORYNEW.ncdslcharges) as ncdslamt,tbluser.cshowcdslchgsinbill ");
                sb.AppendFormat("From TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW, TBLCDSLDPCLFEES TBLCDSLDPCLFEES,TBLCDSLCOMPANY,tbluser ");
                sb.AppendFormat("where TBLCDSLTRNHISTORYNEW.nFeescode=TBLCDSLDPCLFEES.nFeescode(+) ");
                sb.AppendFormat("And TBLCDSLTRNHISTORYNEW.nbillnumber='{0}' And TBLCDSLTRNHISTORYNEW.nFirmnumber={1} ", vBillno, vFirmNumber);
                sb.AppendFormat("And (TBLCDSLTRNHISTORYNEW.nRateapplied + TBLCDSLTRNHISTORYNEW.nManualrate) > 0  ");
                sb.AppendFormat("And TBLCDSLTRNHISTORYNEW.nfeescode=43 ");
                sb.AppendFormat("And TBLCDSLTRNHISTORYNEW.cClientboid='{0}' And TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{1}', 'dd/mm/yyyy') ", vBoid, vFromDate);
                sb.AppendFormat("And TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vToDate);
                sb.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber   and TBLCDSLTRNHISTORYNEW.nfirmnumber = tbluser.nfirmnumber ");
                // Grouping also includes ccdsldescription, so each distinct description under code
                // 43 becomes its own line. The ORDER BY applies to the whole UNION ALL and uses
                // the output column aliases.
                sb.AppendFormat("Group by TBLCDSLTRNHISTORYNEW.nBillnumber,TBLCDSLDPCLFEES.cfeesdescription,TBLCDSLTRNHISTORYNEW.ccdsldescription,TBLCDSLTRNHISTORYNEW.nfeescode,TBLCDSLCOMPANY.ndpid,tbluser.cshowcdslchgsinbill order by  nbillno,dbilldate,nfeescode ");
                // The full query is stored, prefixed with "OK", before it runs. The caller can
                // therefore read the executed SQL on success too.
                lcErrorMessage = "OK    " + sb.ToString();
                // The built text is passed to ExecuteDataTable, and its table is returned as the
                // result.
                return ExecuteDataTable(sb.ToString());
            }
            catch (Exception ex)
            {
                // Replaces any earlier message with the query text and the stack trace of the
                // failure.
                lcErrorMessage = "Error : Query : " + sb.ToString() + " " + ex.StackTrace.ToString();
                // With lbReturnError set, the query text is appended a second time after a line
                // break.
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + sb.ToString();
                }

                // A bare throw rethrows the original exception with its stack intact. The caller
                // receives both the exception and the filled lcErrorMessage.
                throw;
            }


        }

    }
}
