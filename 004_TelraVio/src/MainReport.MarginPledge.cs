/*
 * Builds and runs one Oracle query that lists a firm's margin pledges set up between two dates.
 * Each row carries its security short name, a text status, the total repledged, unpledged and
 * confiscated quantities, and an available balance. Five inline grouped subqueries sum the
 * repledge, unpledge and confiscation rows per pledge sequence number and are outer-joined to the
 * pledge rows, so pledges without such rows still appear with zeros. For a branch login the
 * clients are further limited to the branches that login may see. The SQL goes to ExecuteDataTable
 * and its DataTable is returned; lcErrorMessage reports "OK" or the stack trace, and exceptions
 * are rethrown.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Data.Common;
using System.Data.Odbc;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Ionic.Zip;
using System.Data.OleDb;
using System.Security;
using System.Net.Http;
using System.Windows.Forms;
using System.IO.Compression;
namespace TelraVio {
    public partial class MainReport : ValidateConnection {


        /// <summary>
        /// Both dates are inclusive and apply to dpledgesetupdate, in the outer query and inside
        /// each subquery. isBranchLogin must be exactly "Y" for the branch filter, and
        /// vFINANCIALYEAR and vLoginName are read only in that case. With lbReturnError true, the
        /// SQL text is added to lcErrorMessage on success and on failure.
        /// </summary>
        public DataTable GetDataForMarginPledge(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate,
                                                 String isBranchLogin, String vFINANCIALYEAR, String vLoginName,
                                                 ref String lcErrorMessage, bool lbReturnError = false) {
            // The builder is declared before the try so the catch block can append whatever query
            // text has been built so far.
            StringBuilder lsQuery = new StringBuilder();

            try {
                // dpledgesetupdate is returned as dinwarddate, which is also the first sort key.
                lsQuery.AppendLine("select tblcdslmarginpl.dpledgesetupdate as dinwarddate,                      ");
                lsQuery.AppendLine("       tblcdslmarginpl.npledgesequenceno,                                     ");
                lsQuery.AppendLine("       tblcdslmarginpl.cisincode,                                             ");
                lsQuery.AppendLine("       TBLCDSLISIN.cisinshortname,                                                ");
                lsQuery.AppendLine("       tblcdslmarginpl.cpledgorboid,                                          ");
                lsQuery.AppendLine("       tblcdslmarginpl.cpledgeeboid, tblcdslmarginpl.cucc,                    ");
                lsQuery.AppendLine("       tblcdslmarginpl.dpledgeexpdate,                                        ");
                // Maps the single-letter CDSL pledge status to text. The CASE has no ELSE, so
                // letters not listed, such as 'B', 'M' or 'Q', give a null cpledgedesc.
                lsQuery.AppendLine("           case tblcdslmarginpl.ccdslpledgecode                              ");
                lsQuery.AppendLine("  when 'A' then                                                              ");
                lsQuery.AppendLine("  'Accepted'                                                                 ");
                lsQuery.AppendLine("  when 'C' then                                                              ");
                lsQuery.AppendLine("  'Deleted by Pledgor'                                                       ");
                lsQuery.AppendLine("  when 'D' then                                                              ");
                lsQuery.AppendLine("  'Closed'                                                                   ");
                lsQuery.AppendLine("  when 'E' then                                                              ");
                lsQuery.AppendLine("  'Reversal by Pledgee'                                                      ");
                lsQuery.AppendLine("  when 'F' then                                                              ");
                lsQuery.AppendLine("  'Reversal by Pledgor'                                                      ");
                lsQuery.AppendLine("  when 'G' then                                                              ");
                lsQuery.AppendLine("  'Margin Pledge OTP validated'                                              ");
                lsQuery.AppendLine("  when 'H' then                                                              ");
                lsQuery.AppendLine("  'Pending'                                                                  ");
                lsQuery.AppendLine("  when 'I' then                                                              ");
                lsQuery.AppendLine("  'Rejected In EOD Due To Insuffcient Bal'                                   ");
                lsQuery.AppendLine("  when 'J' then                                                              ");
                lsQuery.AppendLine("  'Pending for OTP'                                                          ");
                lsQuery.AppendLine("  when 'K' then                                                              ");
                lsQuery.AppendLine("  'Margin Pledge Cancelled in EOD'                                           ");
                lsQuery.AppendLine("  when 'L' then                                                              ");
                lsQuery.AppendLine("  'All'                                                                      ");
                lsQuery.AppendLine("  when 'N' then                                                              ");
                lsQuery.AppendLine("  'Cancelled due to Auto CA'                                                 ");
                lsQuery.AppendLine("  when 'O' then                                                              ");
                lsQuery.AppendLine("  'Overdue'                                                                  ");
                lsQuery.AppendLine("  when 'P' then                                                              ");
                lsQuery.AppendLine("  'Closed due to Auto CA'                                                    ");
                lsQuery.AppendLine("  when 'R' then                                                              ");
                lsQuery.AppendLine("  'Rejected'                                                                 ");
                lsQuery.AppendLine("  when 'S' then                                                              ");
                lsQuery.AppendLine("  'Setup'                                                                    ");
                lsQuery.AppendLine("  when 'T' then                                                              ");
                lsQuery.AppendLine("  'Transferred due to Auto CA'                                               ");

                lsQuery.AppendLine("       end as cpledgedesc,                                                    ");
                lsQuery.AppendLine("  tblcdslmarginpl.nquantity as npledgeqty, ");
                // nvl turns a missing match from an outer-joined subquery into 0, so neither these
                // totals nor the balance below are null for that reason.
                lsQuery.AppendLine("  nvl(tblcdslmarginre.nrepledgequantity, 0) as ntotrepledge,    ");
                lsQuery.AppendLine("  nvl(tblcdslmarginun.nunpledgequantity, 0)  as ntotunpledge,    ");
                lsQuery.AppendLine("nvl(tblcdslmarginMRun.nunMRpledgequantity, 0)  as ntotmrunpledge,  ");
                lsQuery.AppendLine(" nvl(tblcdslmarginconf.nconfiscatequantity,0)  as ntotconfiscate,   ");
                lsQuery.AppendLine("  nvl(tblcdslmarginMRconf.nMRconfiscatequantity,0) as ntotmrconfiscate,    ");
                // The available balance is computed only for status 'A' or 'D'; every other status
                // reports 0. The formula is quantity − ((repledged − (MR unpledged + MR
                // confiscated)) + unpledged + confiscated). Example: quantity 100, repledged 30,
                // MR unpledged 10, MR confiscated 5, unpledged 20 and confiscated 15 give a net
                // repledge of 30 − 15 = 15, then 100 − (15 + 20 + 15) = 50.
                lsQuery.AppendLine(" case when  tblcdslmarginpl.ccdslpledgecode in ('A', 'D') then ");
                lsQuery.AppendLine("   tblcdslmarginpl.nquantity-((nvl(tblcdslmarginre.nrepledgequantity, 0)-(nvl(tblcdslmarginMRun.nunMRpledgequantity, 0)+ ");
                lsQuery.AppendLine("  nvl(tblcdslmarginMRconf.nMRconfiscatequantity,0)))+  ");
                lsQuery.AppendLine("  nvl(tblcdslmarginun.nunpledgequantity, 0)+ nvl(tblcdslmarginconf.nconfiscatequantity,0))  else 0 end as navailbal    ");
                // These are inner joins, so a pledge with no matching ISIN row, pledge subtype row
                // or client master row for its pledgor is left out.
                lsQuery.AppendLine("  From tblcdslmarginpl, TBLCDSLISIN, TBLCDSLPLSUBTYPEBACKOFF,TBLCDSLCLMAST,                                                                  ");
                // Sums repledges per firm and margin-pledge sequence number (nmpsequenceno). The
                // repledge's pledgor BO ID is matched to the original pledge's pledgee BO ID, and
                // only repledges with status 'A' or 'D' and a positive sequence number count.
                lsQuery.AppendLine("   (select nvl(sum(tblcdslmarginrepl.nquantity), 0) as nrepledgequantity, tblcdslmarginrepl.nfirmnumber,  tblcdslmarginrepl.nmpsequenceno ");
                lsQuery.AppendLine("   from tblcdslmarginrepl, tblcdslmarginpl ");
                lsQuery.AppendLine("    where tblcdslmarginrepl.nfirmnumber = tblcdslmarginpl.nfirmnumber  ");
                lsQuery.AppendLine("      and tblcdslmarginrepl.cpledgorboid = tblcdslmarginpl.cpledgeeboid  ");
                lsQuery.AppendLine("      and tblcdslmarginrepl.nmpsequenceno =   tblcdslmarginpl.npledgesequenceno  ");
                lsQuery.AppendFormat("    and tblcdslmarginrepl.nfirmnumber = {0} ", vFirmnumber);
                lsQuery.AppendFormat("    and tblcdslmarginrepl.ccdslpledgecode in ('A','D') ");
                lsQuery.AppendFormat("    and tblcdslmarginrepl.npledgesequenceno > 0  ");
                // The C# format "dd/MM/yyyy" writes day, month and four-digit year, which Oracle
                // reads back with the mask 'dd/mm/yyyy'. The resulting value carries no time of
                // day, so each bound means midnight of that date.
                lsQuery.AppendFormat("    and tblcdslmarginpl.dpledgesetupdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lsQuery.AppendFormat("    and tblcdslmarginpl.dpledgesetupdate <=to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                lsQuery.AppendLine("    group by tblcdslmarginrepl.nfirmnumber,   tblcdslmarginrepl.nmpsequenceno) tblcdslmarginre,  ");

                // Sums direct unpledges: rows with cunpledgedfrom 'MP' whose pledgor and sequence
                // number match the margin pledge itself. Only rows with status 'A' or 'D' and
                // nacceptedqty > 0 count, but the sum is taken over nquantity.
                lsQuery.AppendLine("  (select nvl(sum(tblcdslmarginunpl.nquantity), 0) as nunpledgequantity, tblcdslmarginunpl.nfirmnumber,   tblcdslmarginunpl.npledgesequenceno ");
                lsQuery.AppendLine("     from tblcdslmarginunpl, tblcdslmarginpl  ");
                lsQuery.AppendLine("    where tblcdslmarginunpl.nfirmnumber = tblcdslmarginpl.nfirmnumber  ");
                lsQuery.AppendLine("     and tblcdslmarginunpl.cpledgorboid = tblcdslmarginpl.cpledgorboid  ");
                lsQuery.AppendLine("     and tblcdslmarginunpl.npledgesequenceno =   tblcdslmarginpl.npledgesequenceno ");
                lsQuery.AppendFormat("   and tblcdslmarginunpl.nfirmnumber = {0} ", vFirmnumber);
                lsQuery.AppendFormat("   and tblcdslmarginpl.dpledgesetupdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lsQuery.AppendFormat("   and tblcdslmarginpl.dpledgesetupdate <=to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                lsQuery.AppendLine("     and tblcdslmarginunpl.cunpledgedfrom = 'MP'  ");
                lsQuery.AppendLine("      and tblcdslmarginunpl.nacceptedqty > 0 ");
                lsQuery.AppendFormat("    and tblcdslmarginunpl.ccdslpledgecode in ('A','D') ");
                lsQuery.AppendLine("     group by tblcdslmarginunpl.nfirmnumber,  tblcdslmarginunpl.npledgesequenceno) tblcdslmarginun,  ");

                // Sums unpledges with cunpledgedfrom 'MR', which are matched to a repledge on
                // pledgor and sequence number. The repledge's nmpsequenceno carries the total back
                // to the original pledge, and grouping is by that nmpsequenceno.
                lsQuery.AppendLine("  (select nvl(sum(tblcdslmarginunpl.nquantity), 0) as nunMRpledgequantity, tblcdslmarginunpl.nfirmnumber,  tblcdslmarginrepl.nmpsequenceno  ");
                lsQuery.AppendLine("       from tblcdslmarginunpl, tblcdslmarginrepl,tblcdslmarginpl               ");
                lsQuery.AppendLine("     where tblcdslmarginunpl.nfirmnumber = tblcdslmarginrepl.nfirmnumber      ");
                lsQuery.AppendLine("      and tblcdslmarginunpl.cpledgorboid = tblcdslmarginrepl.cpledgorboid    ");
                lsQuery.AppendLine("     and tblcdslmarginunpl.npledgesequenceno =  tblcdslmarginrepl.npledgesequenceno   ");
                // The extra join to tblcdslmarginpl on nmpsequenceno and firm lets the date window
                // apply to the original pledge's setup date.
                lsQuery.AppendLine("     and tblcdslmarginrepl.nmpsequenceno=  tblcdslmarginpl.npledgesequenceno   ");
                lsQuery.AppendLine("     and tblcdslmarginrepl.nfirmnumber=  tblcdslmarginpl.nfirmnumber   ");
                lsQuery.AppendFormat("      and tblcdslmarginunpl.nfirmnumber = {0} ", vFirmnumber);
                lsQuery.AppendFormat("      and tblcdslmarginpl.dpledgesetupdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lsQuery.AppendFormat("      and tblcdslmarginpl.dpledgesetupdate <=to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                lsQuery.AppendLine("       and tblcdslmarginunpl.cunpledgedfrom = 'MR'  ");
                lsQuery.AppendLine("      and tblcdslmarginunpl.nacceptedqty > 0 ");
                lsQuery.AppendFormat("    and tblcdslmarginunpl.ccdslpledgecode in ('A','D') ");
                lsQuery.AppendLine("       group by tblcdslmarginunpl.nfirmnumber,  tblcdslmarginrepl.nmpsequenceno) tblcdslmarginMRun,  ");


                // Sums confiscations with cconfiscatefrom 'MP', matched and filtered the same way
                // as the direct unpledges.
                lsQuery.AppendLine("  (select nvl(sum(tblcdslmarginconf.nquantity), 0) as nconfiscatequantity, tblcdslmarginconf.nfirmnumber,    tblcdslmarginconf.npledgesequenceno ");
                lsQuery.AppendLine("   from tblcdslmarginconf, tblcdslmarginpl  ");
                lsQuery.AppendLine(" where tblcdslmarginconf.nfirmnumber = tblcdslmarginpl.nfirmnumber   ");
                lsQuery.AppendLine("   and tblcdslmarginconf.cpledgorboid = tblcdslmarginpl.cpledgorboid  ");
                lsQuery.AppendLine("   and tblcdslmarginconf.npledgesequenceno = tblcdslmarginpl.npledgesequenceno  ");
                lsQuery.AppendFormat("      and tblcdslmarginconf.nfirmnumber = {0} ", vFirmnumber);
                lsQuery.AppendFormat("      and tblcdslmarginpl.dpledgesetupdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lsQuery.AppendFormat("      and tblcdslmarginpl.dpledgesetupdate <=to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                lsQuery.AppendLine("   and tblcdslmarginconf.cconfiscatefrom = 'MP'  ");
                lsQuery.AppendLine("      and tblcdslmarginconf.nacceptedqty > 0 ");
                lsQuery.AppendFormat("    and tblcdslmarginconf.ccdslpledgecode in ('A','D') ");
                lsQuery.AppendLine("  group by tblcdslmarginconf.nfirmnumber, tblcdslmarginconf.npledgesequenceno) tblcdslmarginconf,  ");

                // Sums confiscations with cconfiscatefrom 'MR', routed through the repledge to the
                // original pledge in the same way as the MR unpledges.
                lsQuery.AppendLine(" (select nvl(sum(tblcdslmarginconf.nquantity), 0) as nMRconfiscatequantity,tblcdslmarginconf.nfirmnumber, tblcdslmarginrepl.nmpsequenceno  ");
                lsQuery.AppendLine("   from tblcdslmarginconf, tblcdslmarginrepl,tblcdslmarginpl    ");
                lsQuery.AppendLine("   where tblcdslmarginconf.nfirmnumber = tblcdslmarginrepl.nfirmnumber  ");
                lsQuery.AppendLine("  and tblcdslmarginconf.cpledgorboid = tblcdslmarginrepl.cpledgorboid  ");
                lsQuery.AppendLine("  and tblcdslmarginconf.npledgesequenceno =    tblcdslmarginrepl.npledgesequenceno  ");
                lsQuery.AppendLine("  and tblcdslmarginrepl.nmpsequenceno=  tblcdslmarginpl.npledgesequenceno  ");
                lsQuery.AppendLine("  and tblcdslmarginrepl.nfirmnumber=  tblcdslmarginpl.nfirmnumber   ");
                lsQuery.AppendFormat("      and tblcdslmarginconf.nfirmnumber = {0} ", vFirmnumber);
                lsQuery.AppendFormat("      and tblcdslmarginpl.dpledgesetupdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lsQuery.AppendFormat("      and tblcdslmarginpl.dpledgesetupdate <=to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                lsQuery.AppendLine(" and tblcdslmarginconf.cconfiscatefrom = 'MR' ");
                lsQuery.AppendLine("      and tblcdslmarginconf.nacceptedqty > 0 ");
                lsQuery.AppendFormat("    and tblcdslmarginconf.ccdslpledgecode in ('A','D') ");
                lsQuery.AppendLine(" group by tblcdslmarginconf.nfirmnumber, tblcdslmarginrepl.nmpsequenceno) tblcdslmarginMRconf   ");

                // npledgesequenceno > 0 excludes pledge rows with a zero or negative sequence
                // number; the repledge subquery applies the same rule to its own rows.
                lsQuery.AppendFormat("  where tblcdslmarginpl.nfirmnumber ={0} ", vFirmnumber);
                lsQuery.AppendFormat("    and tblcdslmarginpl.npledgesequenceno > 0  ");
                lsQuery.AppendLine("   and tblcdslmarginpl.cisincode = TBLCDSLISIN.cisincode                                                                                                    ");
                lsQuery.AppendLine("   and tblcdslmarginpl.cpledgecode = TBLCDSLPLSUBTYPEBACKOFF.cpledgecode                                                                                       ");
                lsQuery.AppendLine("   and tblcdslmarginpl.cpledgesubcode = TBLCDSLPLSUBTYPEBACKOFF.cpledgesubcode                                                                                 ");
                lsQuery.AppendFormat("   and tblcdslmarginpl.dpledgesetupdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lsQuery.AppendFormat("   and tblcdslmarginpl.dpledgesetupdate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                // The (+) marks make each subquery an outer join on firm and pledge sequence
                // number, with the three repledge-based subqueries joined on nmpsequenceno.
                lsQuery.AppendFormat("and tblcdslmarginpl.nfirmnumber = tblcdslmarginre.nfirmnumber(+)  ");
                lsQuery.AppendFormat("and tblcdslmarginpl.npledgesequenceno = tblcdslmarginre.nmpsequenceno(+)  ");
                lsQuery.AppendFormat("and tblcdslmarginpl.nfirmnumber = tblcdslmarginun.nfirmnumber(+)  ");
                lsQuery.AppendFormat("and tblcdslmarginpl.npledgesequenceno =    tblcdslmarginun.npledgesequenceno(+)  ");
                lsQuery.AppendFormat("and tblcdslmarginpl.nfirmnumber = tblcdslmarginconf.nfirmnumber(+)  ");
                lsQuery.AppendFormat("and tblcdslmarginpl.npledgesequenceno =  tblcdslmarginconf.npledgesequenceno(+)  ");
                lsQuery.AppendFormat("and tblcdslmarginpl.nfirmnumber = tblcdslmarginMRconf.nfirmnumber(+)  ");
                lsQuery.AppendFormat("and tblcdslmarginpl.npledgesequenceno =    tblcdslmarginMRconf.nmpsequenceno(+)  ");
                lsQuery.AppendFormat("and tblcdslmarginpl.nfirmnumber = tblcdslmarginMRun.nfirmnumber(+)  ");
                lsQuery.AppendFormat("and tblcdslmarginpl.npledgesequenceno =    tblcdslmarginMRun.nmpsequenceno(+)  ");

                // Each pledge is tied to the client master by pledgor BO ID, and that client
                // master row supplies the branch code used by the branch filter.
                lsQuery.AppendLine(" and tblcdslmarginpl.cpledgorboid=TBLCDSLCLMAST.cclientboid ");
                lsQuery.AppendLine(" and tblcdslmarginpl.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");

                // For a branch login, keeps only clients whose branch is listed for this operator
                // in tblCdslInetuser for the financial year, or in TBLCDSLIESUBBRANCH with
                // Callowdplogin 'Y'. UNION merges the two lists without duplicates.
                if (isBranchLogin == "Y") {
                    // Single quotes are doubled so the values can sit inside SQL string literals.
                    // A null argument stays null through ?., and String.Format then writes it as
                    // an empty string.
                    String lsFinancialYear = vFINANCIALYEAR?.Replace("'", "''");
                    String lsLoginName = vLoginName?.Replace("'", "''");
                    lsQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", lsFinancialYear, vFirmnumber, lsLoginName);
                    lsQuery.AppendFormat("   union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, lsLoginName);
                }

                // Because dinwarddate is the alias of dpledgesetupdate, rows are sorted by setup
                // date, then by sequence number.
                lsQuery.AppendLine(" order by dinwarddate, npledgesequenceno     ");

                // "OK" is set before the query runs; if ExecuteDataTable throws, the catch block
                // replaces it.
                lcErrorMessage = "OK";
                if (lbReturnError) {
                    lcErrorMessage = "OK " + lsQuery.ToString();
                }
                return ExecuteDataTable(lsQuery.ToString());
            } catch (Exception ex) {
                // The stack trace, plus the SQL when lbReturnError is true, is stored in the ref
                // parameter, and throw with no operand rethrows the exception unchanged.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError) {
                    lcErrorMessage += System.Environment.NewLine + "Query : " + lsQuery.ToString();
                }
                throw;
            }
        }
    }
}
