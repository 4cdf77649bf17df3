/*
 * Builds and runs one Oracle SQL statement reporting, for a firm, how much of each margin repledge
 * is still available. Repledge rows in Accepted or Closed state are matched to their originating
 * margin pledge, whose setup date must fall in the requested range. Each row is then reduced by
 * accepted MR unpledges and confiscations. An inner derived table produces one row per repledge
 * with a resolved pledgor name and decoded status. The outer query groups and sums those rows per
 * pledgor, ISIN, sequence numbers, pledgee and UCC. Branch logins are further limited to clients
 * in the operator's permitted branches. The SQL runs through ExecuteDataTable, with the outcome
 * reported through a ref message.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Linq;
using System.Text;

 
 



namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {

        
        /// <summary>
        /// vFirmnumber is always applied; unlike some other reports, zero is not treated as "all
        /// firms". vFINANCIALYEAR and vLoginName are used only when isBranchLogin is exactly "Y",
        /// which is a case-sensitive comparison. lbReturnError adds the SQL text to lcErrorMessage.
        /// </summary>
        public DataTable GetDataForRePledgeMarginDetailsPledge(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate, string isBranchLogin, string vFINANCIALYEAR, string vLoginName, ref string lcErrorMessage, Boolean lbReturnError = false)
        {
           
            // The builder is created before the try so the catch block can report the partially
            // built SQL.
            StringBuilder lcSql = new StringBuilder();
            try
            {
                 
                // The outer select reads from the derived table tblpldata defined below. It
                // re-aggregates repledge, unpledge and confiscation quantities over the grouping
                // columns listed at the end.
                lcSql.AppendLine(@"select       tblpldata.cpledgorboid, tblpldata.cpledgername, tblpldata.cisincode,  tblpldata.cisinshortname,   ");
                lcSql.AppendLine(@"      tblpldata.nmpsequenceno, tblpldata.npledgesequenceno, tblpldata.cpledgeeboid, tblpldata.cucc,  ");
                lcSql.AppendLine(@"       sum(tblpldata.nrepledgeqty) as ntotreplqty,                           ");
                lcSql.AppendLine(@"       sum(tblpldata.ntotmrunpledge) as nunrepl,                                    ");
                lcSql.AppendLine(@"       sum(tblpldata.ntotmrconfiscate) as nconfrepl,                                ");
                // Available quantity is total repledged minus unpledged plus confiscated. For
                // example, 100 repledged, 30 unpledged and 20 confiscated leave 50 available.
                lcSql.AppendLine(@"       sum(tblpldata.nrepledgeqty) -                                               ");
                lcSql.AppendLine(@"       (sum(tblpldata.ntotmrunpledge) + sum(tblpldata.ntotmrconfiscate)) as navailablereplqty  ");
                lcSql.AppendLine(@"                                                                                   ");
                // DISTINCT over these columns removes exact duplicate rows that the joins below
                // could produce for one repledge serial number.
                lcSql.AppendLine(@"  from (select distinct tblcdslmarginrepl.nserialno,                               ");
                lcSql.AppendLine(@"                        tblcdslmarginrepl.nmpsequenceno,                           ");
                lcSql.AppendLine(@"                        tblcdslmarginrepl.npledgesequenceno,                       ");
                lcSql.AppendLine(@"                        tblcdslmarginrepl.dpledgesetupdate,                        ");
                lcSql.AppendLine(@"                        tblcdslmarginrepl.cpledgecode,                             ");
                lcSql.AppendLine(@"                        tblcdslmarginrepl.cpledgorboid,                            ");
                lcSql.AppendLine(@"                                                                                   ");
                // The pledgor name falls back in three steps. It uses the client master name
                // first, then the pledgee master name, then the depository participant name from
                // the derived table x. Only a null counts as missing at each step.
                lcSql.AppendLine(@"                        case                                                       ");
                lcSql.AppendLine(@"                          when pledger.cclientname is null then                    ");
                lcSql.AppendLine(@"                           case                                                    ");
                lcSql.AppendLine(@"                             when TBLCDSLPLEDGEEMAST.cpledgeename is null then         ");
                lcSql.AppendLine(@"                              x.cdpname                                            ");
                lcSql.AppendLine(@"                             else                                                  ");
                lcSql.AppendLine(@"                              TBLCDSLPLEDGEEMAST.cpledgeename                          ");
                lcSql.AppendLine(@"                           end                                                     ");
                lcSql.AppendLine(@"                          else                                                     ");
                lcSql.AppendLine(@"                           pledger.cclientname                                     ");
                lcSql.AppendLine(@"                        end cpledgername,                                          ");
                lcSql.AppendLine(@"                        tblcdslmarginrepl.cpledgeeboid, tblcdslmarginrepl.cucc,    ");
                lcSql.AppendLine(@"                        tblcdslmarginrepl.dpledgeexecdate,                         ");
                lcSql.AppendLine(@"                        tblcdslmarginrepl.dpledgeexpdate,                          ");
                lcSql.AppendLine(@"                        tblcdslmarginrepl.cisincode,  TBLCDSLISIN.cisinshortname,    ");
                // The repledge quantity comes straight from the repledge row. Unpledge and
                // confiscation totals come from the grouped subqueries and default to 0 through
                // nvl when no matching group exists.
                lcSql.AppendLine(@"                        tblcdslmarginrepl.nquantity as nrepledgeqty,               ");
                lcSql.AppendLine(@"                        --                                                         ");
                // The trailing SQL comments are safe here only because AppendLine ends the line.
                // The same text in an AppendFormat call would comment out whatever followed on
                // that line.
                lcSql.AppendLine(@"                        nvl(tblcdslmarginunrepl.nunMRpledgequantity, 0) as ntotmrunpledge, --mrpl un        ");
                lcSql.AppendLine(@"                        nvl(tblcdslmarginconfrepl.nMRconfiscatequantity, 0) as ntotmrconfiscate, --mr conf   ");
                lcSql.AppendLine(@"                                                                                   ");
                // Decodes the status code into display text. A code not listed yields null, and
                // the inner WHERE clause keeps only 'A' (Accepted) and 'D' (Closed).
                lcSql.AppendLine(@"                        case tblcdslmarginrepl.ccdslpledgecode                     ");
                lcSql.AppendLine(@"                          when 'A' then                                            ");
                lcSql.AppendLine(@"                           'Accepted'                                              ");
                lcSql.AppendLine(@"                          when 'C' then                                            ");
                lcSql.AppendLine(@"                           'Deleted by Pledgor'                                    ");
                lcSql.AppendLine(@"                          when 'D' then                                            ");
                lcSql.AppendLine(@"                           'Closed'                                                ");
                lcSql.AppendLine(@"                          when 'E' then                                            ");
                lcSql.AppendLine(@"                           'Reversal by Pledgee'                                   ");
                lcSql.AppendLine(@"                          when 'F' then                                            ");
                lcSql.AppendLine(@"                           'Reversal by Pledgor'                                   ");
                lcSql.AppendLine(@"                          when 'G' then                                            ");
                lcSql.AppendLine(@"                           'Margin Pledge OTP validated'                           ");
                lcSql.AppendLine(@"                          when 'H' then                                            ");
                lcSql.AppendLine(@"                           'Pending'                                               ");
                lcSql.AppendLine(@"                          when 'I' then                                            ");
                lcSql.AppendLine(@"                           'Rejected In EOD Due To Insuffcient Bal'                ");
                lcSql.AppendLine(@"                          when 'J' then                                            ");
                lcSql.AppendLine(@"                           'Pending for OTP'                                       ");
                lcSql.AppendLine(@"                          when 'K' then                                            ");
                lcSql.AppendLine(@"                           'Margin Pledge Cancelled in EOD'                        ");
                lcSql.AppendLine(@"                          when 'L' then                                            ");
                lcSql.AppendLine(@"                           'All'                                                   ");
                lcSql.AppendLine(@"                          when 'N' then                                            ");
                lcSql.AppendLine(@"                           'Cancelled due to Auto CA'                              ");
                lcSql.AppendLine(@"                          when 'O' then                                            ");
                lcSql.AppendLine(@"                           'Overdue'                                               ");
                lcSql.AppendLine(@"                          when 'P' then                                            ");
                lcSql.AppendLine(@"                           'Closed due to Auto CA'                                 ");
                lcSql.AppendLine(@"                          when 'R' then                                            ");
                lcSql.AppendLine(@"                           'Rejected'                                              ");
                lcSql.AppendLine(@"                          when 'S' then                                            ");
                lcSql.AppendLine(@"                           'Setup'                                                 ");
                lcSql.AppendLine(@"                          when 'T' then                                            ");
                lcSql.AppendLine(@"                           'Transferred due to Auto CA'                            ");
                lcSql.AppendLine(@"                        end as ccdslpledgestatus,                                  ");
                lcSql.AppendLine(@"                        tblcdslmarginrepl.nfirmnumber,                             ");
                lcSql.AppendLine(@"                        tblcdslmarginrepl.cagreementno,                            ");
                lcSql.AppendLine(@"                        tblcdslmarginrepl.csecuritytype,                           ");
                lcSql.AppendLine(@"                                                                                   ");
                lcSql.AppendLine(@"                        tblcdslmarginrepl.ddateofreceipt                           ");
                // Old-style comma joins are used. The (+) markers in the WHERE clause make the
                // pledger, pledge type, subtype, pledgee master, x, unpledge and confiscation
                // sources optional. TBLCDSLISIN and tblcdslmarginpl are required matches.
                lcSql.AppendLine(@"          from tblcdslmarginrepl,                                                  ");
                lcSql.AppendLine(@"                TBLCDSLISIN,                                                                   ");
                lcSql.AppendLine(@"               TBLCDSLPLTYPEBACKOFF,                                                      ");
                lcSql.AppendLine(@"               TBLCDSLPLSUBTYPEBACKOFF,                                                   ");
                lcSql.AppendLine(@"               TBLCDSLCLMAST pledger,                                                  ");
                lcSql.AppendLine(@"                                                                                   ");
                lcSql.AppendLine(@"               TBLCDSLPLEDGEEMAST,                                                     ");
                // x maps each repledge serial number to a depository participant name. It does
                // this by reading characters 3 through 8 of the pledgor BO id as a number and
                // matching it to TBLCDSLDPMAST.ndpid. to_number fails the whole statement if those
                // characters are not numeric.
                lcSql.AppendLine(@"               (select distinct to_number(substr(tblcdslmarginrepl.cpledgorboid,   ");
                lcSql.AppendLine(@"                                                 3,                                ");
                lcSql.AppendLine(@"                                                 6)) as ndpid,                     ");
                lcSql.AppendLine(@"                                TBLCDSLDPMAST.cdpname as cdpname,                      ");
                lcSql.AppendLine(@"                                tblcdslmarginrepl.nserialno                        ");
                lcSql.AppendLine(@"                  from TBLCDSLDPMAST, tblcdslmarginrepl                                ");
                lcSql.AppendLine(@"                 where to_number(substr(tblcdslmarginrepl.cpledgorboid, 3, 6)) =   ");
                lcSql.AppendLine(@"                       TBLCDSLDPMAST.ndpid                                             ");
                // AppendFormat adds no line break. The firm number therefore shares a line with
                // the next fragment, which still works because each fragment starts with spaces.
                lcSql.AppendFormat(@"                   and tblcdslmarginrepl.nfirmnumber = {0} ", vFirmnumber);
                lcSql.AppendLine(@"                                                        ) x,                       ");
                lcSql.AppendLine(@"                                                                                   ");
                // Totals accepted MR unpledge quantities per firm and pledge sequence number.
                // Source rows are matched to repledges by firm, pledgor BO id and pledge sequence
                // number.
                lcSql.AppendLine(@"               --mrunpl                                                            ");
                lcSql.AppendLine(@"               (select nvl(sum(tblcdslmarginunpl.nquantity), 0) as nunMRpledgequantity, ");
                lcSql.AppendLine(@"                       tblcdslmarginunpl.nfirmnumber,                                           ");
                lcSql.AppendLine(@"                       tblcdslmarginrepl.npledgesequenceno                                      ");
                lcSql.AppendLine(@"                  from tblcdslmarginunpl, tblcdslmarginrepl                                     ");
                lcSql.AppendLine(@"                 where tblcdslmarginunpl.nfirmnumber =                                          ");
                lcSql.AppendLine(@"                       tblcdslmarginrepl.nfirmnumber                                            ");
                lcSql.AppendLine(@"                   and tblcdslmarginunpl.cpledgorboid =                                         ");
                lcSql.AppendLine(@"                       tblcdslmarginrepl.cpledgorboid                                           ");
                lcSql.AppendLine(@"                   and tblcdslmarginunpl.npledgesequenceno =                                    ");
                lcSql.AppendLine(@"                       tblcdslmarginrepl.npledgesequenceno                                      ");
                lcSql.AppendLine(@"                                                                                                ");
                lcSql.AppendFormat(@"                   and tblcdslmarginunpl.nfirmnumber = {0} ", vFirmnumber);
                // Only unpledges from MR with a positive accepted quantity count, and only those
                // in Accepted or Closed state.
                lcSql.AppendLine(@"                   and tblcdslmarginunpl.cunpledgedfrom = 'MR'                                  ");
                lcSql.AppendLine(@"                   and tblcdslmarginunpl.nacceptedqty > 0                                       ");
                lcSql.AppendLine(@"                   and tblcdslmarginunpl.ccdslpledgecode in ('A', 'D')                          ");
                lcSql.AppendLine(@"                 group by tblcdslmarginunpl.nfirmnumber,                                        ");
                // Grouping is by firm and pledge sequence number only. The outer join below
                // therefore attaches one summed quantity to every repledge row with that sequence
                // number.
                lcSql.AppendLine(@"                          tblcdslmarginrepl.npledgesequenceno) tblcdslmarginunrepl,             ");
                lcSql.AppendLine(@"                                                                                                ");
                // Built the same way as the unpledge subquery, but over confiscations whose source
                // is MR.
                lcSql.AppendLine(@"               --  mr conf                                                                      ");
                lcSql.AppendLine(@"               (select nvl(sum(tblcdslmarginconf.nquantity), 0) as nMRconfiscatequantity,       ");
                lcSql.AppendLine(@"                       tblcdslmarginconf.nfirmnumber,                                           ");
                lcSql.AppendLine(@"                       tblcdslmarginrepl.npledgesequenceno                                      ");
                lcSql.AppendLine(@"                  from tblcdslmarginconf, tblcdslmarginrepl                                     ");
                lcSql.AppendLine(@"                 where tblcdslmarginconf.nfirmnumber =                                          ");
                lcSql.AppendLine(@"                       tblcdslmarginrepl.nfirmnumber                                            ");
                lcSql.AppendLine(@"                   and tblcdslmarginconf.cpledgorboid =                                         ");
                lcSql.AppendLine(@"                       tblcdslmarginrepl.cpledgorboid                                           ");
                lcSql.AppendLine(@"                   and tblcdslmarginconf.npledgesequenceno =                                    ");
                lcSql.AppendLine(@"                       tblcdslmarginrepl.npledgesequenceno                                      ");
                lcSql.AppendLine(@"                                                                                                ");
                lcSql.AppendFormat(@"                   and tblcdslmarginconf.nfirmnumber = {0} ", vFirmnumber);
                lcSql.AppendLine(@"                   and tblcdslmarginconf.cconfiscatefrom = 'MR'                                 ");
                lcSql.AppendLine(@"                   and tblcdslmarginconf.nacceptedqty > 0                                       ");
                lcSql.AppendLine(@"                   and tblcdslmarginconf.ccdslpledgecode in ('A', 'D')                          ");
                lcSql.AppendLine(@"                 group by tblcdslmarginconf.nfirmnumber,                                        ");
                lcSql.AppendLine(@"                          tblcdslmarginrepl.npledgesequenceno) tblcdslmarginconfrepl ,           ");
                lcSql.AppendLine(@"               tblcdslmarginpl                                                                   ");
                // Oracle's (+) marks the optional side of an outer join. A repledge without a
                // matching client master row is kept, and its pledger columns are null.
                lcSql.AppendLine(@"         where tblcdslmarginrepl.cpledgorboid = pledger.cclientboid(+)                          ");
                lcSql.AppendLine(@"           and tblcdslmarginrepl.nfirmnumber = pledger.nfirmnumber(+)                           ");
                // This is an inner join. A repledge whose ISIN is missing from TBLCDSLISIN is
                // dropped from the report.
                lcSql.AppendLine(@"           and tblcdslmarginrepl.cisincode=TBLCDSLISIN.cisincode                                  ");
                lcSql.AppendLine(@"           and tblcdslmarginrepl.cpledgecode = TBLCDSLPLTYPEBACKOFF.cpledgecode(+)                     ");
                lcSql.AppendLine(@"           and tblcdslmarginrepl.cpledgecode =                                                  ");
                lcSql.AppendLine(@"               TBLCDSLPLSUBTYPEBACKOFF.cpledgecode(+)                                                  ");
                lcSql.AppendLine(@"           and tblcdslmarginrepl.cpledgesubcode =                                               ");
                lcSql.AppendLine(@"               TBLCDSLPLSUBTYPEBACKOFF.cpledgesubcode(+)                                               ");
                // The pledgor BO id is looked up as a pledgee BO id in the pledgee master. That
                // supplies the second fallback name in the CASE above.
                lcSql.AppendLine(@"           and tblcdslmarginrepl.cpledgorboid =                                                 ");
                lcSql.AppendLine(@"               TBLCDSLPLEDGEEMAST.cpledgeeboid(+)                                                   ");
                // This is the only firm filter on the main repledge rows. The subqueries carry
                // their own copies of the same filter.
                lcSql.AppendFormat(@"           and tblcdslmarginrepl.nfirmnumber = {0} ", vFirmnumber);
                // Only Accepted ('A') and Closed ('D') repledges are reported, matching the states
                // counted in the subqueries.
                lcSql.AppendLine(@"           and tblcdslmarginrepl.ccdslpledgecode in ('A', 'D')                                  ");
                // Both x conditions are outer joins. When either the serial number or the DP id
                // has no match, the DP name is simply null.
                lcSql.AppendLine(@"           and tblcdslmarginrepl.nserialno = x.nserialno(+)                                     ");
                lcSql.AppendLine(@"           and to_number(substr(tblcdslmarginrepl.cpledgorboid, 3, 6)) =                        ");
                lcSql.AppendLine(@"               x.ndpid(+)                                                                       ");
                lcSql.AppendLine(@"                                                                                                ");
                lcSql.AppendLine(@"              --                                                                                ");
                // Both optional totals are joined on firm and pledge sequence number. Repledges
                // with no confiscation or unpledge get 0 from nvl.
                lcSql.AppendLine(@"           and tblcdslmarginrepl.nfirmnumber =                                                  ");
                lcSql.AppendLine(@"               tblcdslmarginconfrepl.nfirmnumber(+)                                             ");
                lcSql.AppendLine(@"           and tblcdslmarginrepl.npledgesequenceno =                                            ");
                lcSql.AppendLine(@"               tblcdslmarginconfrepl.npledgesequenceno(+)                                       ");
                lcSql.AppendLine(@"                                                                                                ");
                lcSql.AppendLine(@"           and tblcdslmarginrepl.nfirmnumber =                                                  ");
                lcSql.AppendLine(@"               tblcdslmarginunrepl.nfirmnumber(+)                                               ");
                lcSql.AppendLine(@"           and tblcdslmarginrepl.npledgesequenceno =                                            ");
                lcSql.AppendLine(@"               tblcdslmarginunrepl.npledgesequenceno(+)                                         ");
                lcSql.AppendLine(@"                                                                                                ");
                lcSql.AppendLine(@"        -- and tblcdslmarginrepl.cisincode = 'IN9155A01020'                                     ");
                // This is an inner join to the originating margin pledge. The repledge's MP
                // sequence number must equal the pledge's sequence number, and its pledgor must be
                // the pledge's pledgee, with the same ISIN. Repledges without such a pledge are
                // excluded.
                lcSql.AppendLine(@"  AND  tblcdslmarginrepl.nfirmnumber=tblcdslmarginpl.Nfirmnumber  ");
                lcSql.AppendLine(@" AND  tblcdslmarginrepl.Nmpsequenceno=tblcdslmarginpl.npledgesequenceno   ");
                lcSql.AppendLine(@"  AND  tblcdslmarginrepl.Cpledgorboid=tblcdslmarginpl.Cpledgeeboid   ");
                lcSql.AppendLine(@"  AND tblcdslmarginrepl.Cisincode=tblcdslmarginpl.Cisincode   ");
            // The date range applies to the originating pledge's setup date, not the repledge's
            // own dates. Both bounds are inclusive and passed as day-only strings.
            lcSql.AppendFormat(@"   and tblcdslmarginpl.dpledgesetupdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lcSql.AppendFormat(@"   and tblcdslmarginpl.dpledgesetupdate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
          // The branch restriction is added only for branch logins. Any other value, including
          // null or lowercase "y", returns all branches.
          if (isBranchLogin == "Y")
                {
                    // This keeps a row only if the original pledge's pledgor exists in the client
                    // master for the same firm and belongs to a permitted branch.
                    lcSql.AppendLine(@"                 and exists (select 'x' from TBLCDSLCLMAST where tblcdslmarginpl.cpledgorboid=TBLCDSLCLMAST.cclientboid ");
                    lcSql.AppendLine(@"                   and tblcdslmarginpl.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                    // Permitted branches for the operator come from two sources. One is the
                    // internet-user table for the given financial year. The other is the
                    // sub-branch table rows flagged Callowdplogin = 'Y'. Quotes in the year and
                    // login name are doubled so they stay inside the SQL literals.
                    lcSql.AppendFormat(@"  and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", (vFINANCIALYEAR ?? "").Replace("'", "''"), vFirmnumber, (vLoginName ?? "").Replace("'", "''"));
                    // The closing parentheses end both the IN list and the EXISTS subquery. This
                    // fragment must stay paired with the two lines above it.
                    lcSql.AppendFormat(@"   union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )) ", vFirmnumber, (vLoginName ?? "").Replace("'", "''"));
                }
                // This closes the derived table tblpldata that the outer select reads from.
                lcSql.AppendLine(@"        ) tblpldata                                                                            ");
                lcSql.AppendLine(@"                                                                                                ");
                // One output row per pledgor, ISIN, MP and pledge sequence numbers, pledgee and
                // UCC. Name and ISIN short name are grouped too, so they must stay listed here to
                // remain selectable.
                lcSql.AppendLine(@" group by tblpldata.cisincode, tblpldata.cpledgorboid,tblpldata.cisinshortname,tblpldata.cpledgername,    tblpldata.nmpsequenceno, tblpldata.npledgesequenceno, tblpldata.cpledgeeboid,   tblpldata.cucc                  ");
                // Rows are sorted by pledgor first, then by sequence numbers and ISIN.
                lcSql.AppendLine(@" order by    tblpldata.cpledgorboid, tblpldata.cpledgername,    tblpldata.nmpsequenceno, tblpldata.npledgesequenceno, tblpldata.cisincode                  ");

              
                // The message is set before execution. If ExecuteDataTable throws, the catch block
                // replaces it.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    // Only a single space separates "OK" from the SQL here, while the catch block
                    // puts the query on a new line.
                    lcErrorMessage = "OK " + lcSql.ToString();
                }
                // The SQL is executed once and the resulting table is returned unchanged.
                return ExecuteDataTable(lcSql.ToString());
            }
            catch (Exception ex)
            {
                // The stack trace is recorded rather than the exception message. The query text is
                // added only on request.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage += Environment.NewLine + "Query : " + lcSql.ToString();
                }
                // The exception is rethrown after filling lcErrorMessage, so callers get both the
                // message and the original exception.
                throw;
            }
        }

    }

  
   

}
