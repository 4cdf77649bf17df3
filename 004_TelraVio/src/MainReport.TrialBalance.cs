/*
 * Builds one Oracle SQL query as text and runs it, returning per-account trial-balance rows:
 * opening debit and credit, period debit and credit, plus firm, branch and client details.
 * GetDataForTrialBalanceReport picks one of four query shapes from two switches. The first is
 * whether vFromDate equals vStartDate, which decides if opening amounts come from splitting
 * in-period rows by entry code or from a separate pass over earlier rows. The second is whether
 * vCLIENTSUMMARY is "N", which decides if client accounts appear one by one or folded into one
 * summary row per firm. The same firm, branch, branch-login and entry-code filters are appended to
 * every ledger read, and text inputs go through EscapeSql before being spliced in.
 */
using TelraVio;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
         /// <summary>
         /// Every branch selects the same twelve columns in the same order (ndpid, nfirmnumber,
         /// caccountcode, caccountname, cbranchcode, cdpstatus, cldclientcode, cfamilycode,
         /// nopdebit, nopcredit, ndramt, ncramt), so callers see one schema whichever path runs.
         /// vFirmnumber 0 means no firm filter, and a null or blank vBranchcode means no branch
         /// filter. vIsBranchLogin adds login scoping only when exactly "Y". vSORTORDER 0 sorts by
         /// name and any other value sorts by code. lcErrorMessage is written on success and on
         /// failure; lbReturnError only changes the failure text.
         /// </summary>
         public DataTable GetDataForTrialBalanceReport(Int64 vFirmnumber, DateTime vFromDate, DateTime vToDate, DateTime vStartDate, string vFinancialyear, string vBranchcode,
           bool vEXCLUDENILBALANCE, int vSORTORDER, string vCLIENTSUMMARY, string vLoginName, string vIsBranchLogin, bool vINCLUDEBRANCHENTRY, ref string lcErrorMessage,
           bool lbReturnError = false)
         {
             // Declared outside the try so the catch block can quote however much of the query had
             // been built when the failure happened.
             StringBuilder lcQuery = new StringBuilder();
             // Holds the branch-login restriction, built once and pasted into every ledger read
             // below; it stays empty, and is never appended, unless vIsBranchLogin is "Y".
             StringBuilder lcQry = new StringBuilder();
           
             try
             {
                 // Escaping happens before any SQL is built, so every later splice of these three
                 // values uses the quote-doubled form; a null stays null, so the
                 // IsNullOrWhiteSpace checks on vBranchcode still treat it as absent.
                 vFinancialyear = EscapeSql(vFinancialyear);
                 vBranchcode = EscapeSql(vBranchcode);
                 vLoginName = EscapeSql(vLoginName);

                 // Plain string equality, so it is ordinal and case-sensitive: "y" or null leaves
                 // the report unscoped by login.
                 if (vIsBranchLogin == "Y")
                 {


                     // The fragment starts with " and " so it can follow whatever condition
                     // precedes it in a WHERE clause. It opens an IN list of branch codes taken
                     // from tblCdslInetuser rows for this operator and financial year; the list is
                     // closed at the final AppendLine of this block.
                     lcQry.AppendLine(" and TBLCDSLLEDGER.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='" + vFinancialyear + "'" +
                         " and tblCdslInetuser.cOperator='" + vLoginName + "' ");


                     // This firm condition sits before the union, so it narrows only the
                     // tblCdslInetuser half of the branch list.
                     if (vFirmnumber != 0)
                     {
                         lcQry.AppendLine(" and tblCdslInetuser.nfirmnumber=" + vFirmnumber + " ");
                     }

                     // The second half of the IN list adds sub-branches where this operator has
                     // Callowdplogin 'Y'; a branch code found in either table is enough for a
                     // ledger row to pass.
                     lcQry.AppendLine(" union " +
                                               "  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.cOperator='" + vLoginName + "' and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ");

                     // This firm condition narrows only the sub-branch half, since it is appended
                     // after the union keyword.
                     if (vFirmnumber != 0)
                     {
                         lcQry.AppendLine(" and TBLCDSLIESUBBRANCH.nfirmnumber=" + vFirmnumber + "  ");
                     }


                     // Closes the IN list; it must come after both optional firm conditions, or
                     // those conditions would land in the outer query, which has neither
                     // tblCdslInetuser nor TBLCDSLIESUBBRANCH in its FROM list.
                     lcQry.AppendLine(" ) ");
                 }

                
                 // DateTime equality compares the time of day too. When the report starts on
                 // vStartDate, one pass over the period's rows fills all four amount columns. When
                 // vFromDate is any later value, the second path sums rows dated before vFromDate
                 // into the opening columns instead.
                 if (vStartDate == vFromDate)
                 {
                     // Only the exact string "N" gives the per-account detail; any other value,
                     // including null, takes the client-summary shape in the else branch.
                     if (vCLIENTSUMMARY == "N")
                     {
                         // The decode calls split each ledger row by entry code. Take a row with
                         // nEntrycode 1, debit 500 and credit null: it adds 500 to nopdebit, 0 to
                         // nopcredit and 0 to both period columns. A row with nEntrycode 2 and
                         // debit 200 adds 200 to ndramt and nothing to the opening columns.
                         lcQuery.AppendLine("select TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,TBLCDSLLEDGER.caccountcode as caccountcode,caccountname,TBLCDSLGENERALACCT.cbranchcode, TBLCDSLDPSTATUS.cdpstatusdescription as cdpstatus,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.cfamilycode,\n" +
                                   "                    sum(decode(TBLCDSLLEDGER.nEntrycode, 1, TBLCDSLLEDGER.nledgerdebitamt, 0)) as nopdebit, \n" +
                                   "                    Sum(decode(TBLCDSLLEDGER.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) as nopcredit, \n" +
                                   "                     sum(decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgerdebitamt)) as ndramt,\n" +
                                   "                    sum(decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgercreditamt)) as ncramt \n" +
                                   "                  FROM TBLCDSLLEDGER, TBLCDSLGENERALACCT, TBLCDSLCOMPANY,TBLCDSLDPSTATUS,TBLCDSLCLMAST");

                         // Both date bounds are inclusive. ToString writes day, month, year in the
                         // same order the to_date mask reads them back.
                         lcQuery.AppendLine(" WHERE dledgerdate >= to_date('" + vFromDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ");
                         lcQuery.AppendLine(" AND dledgerdate <= to_date('" + vToDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ");
                         // Rows dated inside the range but tagged with another financial year are
                         // left out.
                         lcQuery.AppendLine("  and TBLCDSLLEDGER.cfinancialyear = '" + vFinancialyear + "' ");
                         // When vINCLUDEBRANCHENTRY is false, rows with nentrycode 99 are dropped.
                         // On this path that removes them from the opening and period columns
                         // alike, since both come from the same rows.
                         if (vINCLUDEBRANCHENTRY == false) { lcQuery.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 "); }
                         // The joins from ledger to company and to general account are inner, so a
                         // ledger row with no matching account in the same firm is lost. Client
                         // master and status are joined through Oracle's (+) outer-join marker, so
                         // accounts with no client master row still appear, with null client code,
                         // family code and status.
                         lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber" +
                               "                    AND TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber " +
                               "                    AND TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode " +
                               "                    and TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+)  " +
                               "                    and TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid(+)  " +
                               "                    and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");

                         // A firm number of 0 skips this filter, so every firm's rows are summed,
                         // each in its own group because nfirmnumber is grouped.
                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = " + vFirmnumber + " ");
                         }

                         // The filter is on the ledger row's branch, while the cbranchcode column
                         // shown comes from the general account.
                         if (!string.IsNullOrWhiteSpace(vBranchcode))
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.cbranchcode = '" + vBranchcode + "' ");
                         }


                         // Appended after all other conditions so its leading " and " joins onto
                         // them.
                         if (vIsBranchLogin == "Y")
                         {
                             lcQuery.AppendLine(lcQry.ToString());
                         }


                         // Lists every non-aggregated column of the select; a column added to the
                         // select must be added here too or Oracle rejects the query.
                         lcQuery.AppendLine(" group by TBLCDSLLEDGER.caccountcode, caccountname, TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,TBLCDSLGENERALACCT.cbranchcode,TBLCDSLDPSTATUS.cdpstatusdescription ,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.cfamilycode ");


                         // Keeps an account only when total debits minus total credits is
                         // non-zero. With nopdebit 500, ndramt 200, nopcredit 300 and ncramt 400,
                         // the test gives 700 - 700 = 0, so the account is dropped.
                         if (vEXCLUDENILBALANCE == true)
                         {
                             lcQuery.AppendLine(" Having ((Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, TBLCDSLLEDGER.nledgerdebitamt, 0)) + Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgerdebitamt))) - (Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) + Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgercreditamt)))) <> 0 ");
                         }

                         // The ORDER BY sits at the end, so it always applies to the whole result.
                         if (vSORTORDER == 0)
                         {
                             lcQuery.AppendLine(" Order by ndpid, CACCOUNTNAME, cACCOUNTCODE ");
                         }
                         else
                         {
                             lcQuery.AppendLine(" Order by ndpid,  cACCOUNTCODE,CACCOUNTNAME ");
                         }
                     }
                     else
                     {
                         // The blank placeholder columns keep this half's column list aligned with
                         // the union half below and with the detail shape.
                         lcQuery.AppendLine("select TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,TBLCDSLLEDGER.caccountcode as caccountcode,caccountname,TBLCDSLGENERALACCT.cbranchcode, ' ' as cdpstatus,' ' as cldclientcode,' ' as cfamilycode,\n" +
                                   "                    sum(decode(TBLCDSLLEDGER.nEntrycode, 1, TBLCDSLLEDGER.nledgerdebitamt, 0)) as nopdebit, \n" +
                                   "                    Sum(decode(TBLCDSLLEDGER.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) as nopcredit, \n" +
                                   "                     sum(decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgerdebitamt)) as ndramt,\n" +
                                   "                    sum(decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgercreditamt)) as ncramt \n" +
                                   "                  FROM TBLCDSLLEDGER, TBLCDSLGENERALACCT, TBLCDSLCOMPANY  ");

                         // Same inclusive bounds and same filters as the detail path, so the
                         // listed accounts are drawn from the same ledger rows.
                         lcQuery.AppendLine(" WHERE dledgerdate >= to_date('" + vFromDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ");
                         lcQuery.AppendLine(" AND dledgerdate <= to_date('" + vToDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ");
                         lcQuery.AppendLine("  and TBLCDSLLEDGER.cfinancialyear = '" + vFinancialyear + "' ");
                           // Only general accounts with Cdpaccount 'N' are listed one by one here;
                           // other accounts' rows reach the result only through the union row
                           // below, and only if they match a client master record.
                           lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber" +
                                 "                    AND TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber " +
                                 "                    AND TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode " +
                                 "                    and TBLCDSLGENERALACCT.Cdpaccount='N' ");
                         if (vINCLUDEBRANCHENTRY == false) { lcQuery.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 "); }

                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = " + vFirmnumber + " ");
                         }

                         if (!string.IsNullOrWhiteSpace(vBranchcode))
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.cbranchcode = '" + vBranchcode + "' ");
                         }

                         if (vIsBranchLogin == "Y")
                         {
                             lcQuery.AppendLine(lcQry.ToString());
                         }

                         // Grouped without the client columns because this half selects constants
                         // for them.
                         lcQuery.AppendLine(" group by TBLCDSLLEDGER.caccountcode, caccountname, TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,TBLCDSLGENERALACCT.cbranchcode  ");

                         // This HAVING belongs to the first half of the union and is tested per
                         // account.
                         if (vEXCLUDENILBALANCE == true)
                         {
                             lcQuery.AppendLine(" Having ((Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, TBLCDSLLEDGER.nledgerdebitamt, 0)) + Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgerdebitamt))) - (Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) + Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgercreditamt)))) <> 0 ");
                         }



                         // The second half of the union returns one row per ndpid and firm,
                         // labelled 'Clients a/c'. It totals every ledger row whose account
                         // matches a client master cclientboid in the same firm, and the join is
                         // inner, so only client accounts contribute.
                         lcQuery.AppendLine(" union select TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,'Clients a/c' as caccountcode,'Clients a/c' as caccountname,' ' as cbranchcode, ' ' as cdpstatus,' ' as cldclientcode,' ' as cfamilycode,\n" +
                             "                    sum(decode(TBLCDSLLEDGER.nEntrycode, 1, TBLCDSLLEDGER.nledgerdebitamt, 0)) as nopdebit, \n" +
                             "                    Sum(decode(TBLCDSLLEDGER.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) as nopcredit, \n" +
                             "                    sum(decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgerdebitamt)) as ndramt,\n" +
                             "                    sum(decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgercreditamt)) as ncramt \n" +
                             "                    FROM TBLCDSLLEDGER,  TBLCDSLCOMPANY, TBLCDSLCLMAST");



                         // Each half of the union has its own WHERE, so every filter is repeated.
                         // If a filter changes in one half and not the other, the summary row and
                         // the account lines are drawn from different sets of ledger rows.
                         lcQuery.AppendLine(" WHERE dledgerdate >= to_date('" + vFromDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ");
                         lcQuery.AppendLine(" AND dledgerdate <= to_date('" + vToDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ");
                         lcQuery.AppendLine("  and TBLCDSLLEDGER.cfinancialyear = '" + vFinancialyear + "' ");

                         // No general-account join here, so client accounts count whatever their
                         // Cdpaccount value is.
                         lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber" +
                              "                    and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  " +
                              "                    and TBLCDSLLEDGER.caccountcode = TBLCDSLCLMAST.cclientboid    ");

                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = " + vFirmnumber + " ");
                         }
                         if (vINCLUDEBRANCHENTRY == false) { lcQuery.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 "); }

                         if (!string.IsNullOrWhiteSpace(vBranchcode))
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.cbranchcode = '" + vBranchcode + "' ");
                         }

                         if (vIsBranchLogin == "Y")
                         {
                             lcQuery.AppendLine(lcQry.ToString());
                         }

                         // Grouping only by company collapses every client account in a firm into
                         // the single summary row.
                         lcQuery.AppendLine("  group by  TBLCDSLCOMPANY.ndpid,   TBLCDSLCOMPANY.nfirmnumber ");

                         // Here the nil test applies to the firm's combined client total, so the
                         // summary row is dropped when all clients net to zero together, even if
                         // individual clients do not.
                         if (vEXCLUDENILBALANCE == true)
                         {
                             lcQuery.AppendLine(" Having ((Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, TBLCDSLLEDGER.nledgerdebitamt, 0)) + Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgerdebitamt))) - (Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) + Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgercreditamt)))) <> 0 ");
                         }

                         // An ORDER BY after a union sorts the combined rows, so the summary row
                         // takes its place by its label among the account lines.
                         if (vSORTORDER == 0)
                         {
                             lcQuery.AppendLine(" Order by ndpid, CACCOUNTNAME, cACCOUNTCODE ");
                         }
                         else
                         {
                             lcQuery.AppendLine(" Order by ndpid,  cACCOUNTCODE,CACCOUNTNAME ");
                         }
                     }
                 }
                 else
                 {
                     // On this path four inline views each total one amount per account and firm.
                     // The general-account table drives the outer query and outer-joins to all
                     // four views.
                     if (vCLIENTSUMMARY == "N")
                     {
                         // nvl turns a missing view row into 0, so an account with no earlier rows
                         // shows zero opening amounts rather than null.
                         lcQuery.AppendLine("select TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,TBLCDSLGENERALACCT.caccountcode as caccountcode,caccountname,TBLCDSLGENERALACCT.cbranchcode,TBLCDSLDPSTATUS.cdpstatusdescription as cdpstatus,TBLCDSLCLMAST.cldclientcode, TBLCDSLCLMAST.cfamilycode, ");
                         lcQuery.AppendLine("nvl(opdr1.totamt, 0) as nopdebit,nvl(opcr1.totamt, 0) as nopcredit, ");
                         lcQuery.AppendLine("nvl(dr1.totamt, 0) as ndramt,nvl(cr1.totamt, 0) As ncramt ");

                         lcQuery.AppendLine(" FROM TBLCDSLGENERALACCT, ");
                         // opdr1 sums debits of all entry codes dated before vFromDate in the
                         // financial year. Any row between vStartDate and the day before vFromDate
                         // therefore becomes part of the opening debit.
                         lcQuery.AppendLine("(select TBLCDSLLEDGER.caccountcode, sum(nvl(nledgerdebitamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                         lcQuery.AppendLine(" from TBLCDSLLEDGER  ");
                         lcQuery.AppendLine(" where TBLCDSLLEDGER.cfinancialyear = '" + vFinancialyear + "' ");
                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = " + vFirmnumber + " ");
                         }
                         if (vINCLUDEBRANCHENTRY == false) { lcQuery.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 "); }
                         // The comparison is strict, so a row dated on vFromDate counts as period
                         // activity, not opening.
                         lcQuery.AppendLine(" and dledgerdate < to_date('" + vFromDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ");
                         if (!string.IsNullOrWhiteSpace(vBranchcode))
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.cbranchcode = '" + vBranchcode + "' ");
                         }

                         if (vIsBranchLogin == "Y")
                         {
                             lcQuery.AppendLine(lcQry.ToString());
                         }

                         lcQuery.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber ) opdr1, ");
                         // opcr1 mirrors opdr1 for credits. Its filters must match opdr1's, or the
                         // opening debit and credit would be drawn from different sets of rows.
                         lcQuery.AppendLine(" (select TBLCDSLLEDGER.caccountcode, sum(nvl(nledgercreditamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                         lcQuery.AppendLine(" from TBLCDSLLEDGER  ");
                         lcQuery.AppendLine(" where TBLCDSLLEDGER.cfinancialyear = '" + vFinancialyear + "' ");
                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = " + vFirmnumber + " ");
                         }

                         // Strict before vFromDate, matching opdr1.
                         lcQuery.AppendLine(" and dledgerdate < to_date('" + vFromDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ");
                         if (vINCLUDEBRANCHENTRY == false) { lcQuery.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 "); }

                         if (!string.IsNullOrWhiteSpace(vBranchcode))
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.cbranchcode = '" + vBranchcode + "' ");
                         }

                         if (vIsBranchLogin == "Y")
                         {
                             lcQuery.AppendLine(lcQry.ToString());
                         }

                         lcQuery.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber ) opcr1, ");
                         // dr1 sums period debits of every entry code, including code 1, because
                         // this path does not split by entry code.
                         lcQuery.AppendLine(" (select TBLCDSLLEDGER.caccountcode, sum(nvl(nledgerdebitamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                         lcQuery.AppendLine(" from TBLCDSLLEDGER  ");
                         lcQuery.AppendLine(" where TBLCDSLLEDGER.cfinancialyear = '" + vFinancialyear + "' ");
                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = " + vFirmnumber + " ");
                         }


                         // Both ends inclusive, with the same bounds as the first path.
                         lcQuery.AppendLine(" and (dledgerdate >= to_date('" + vFromDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') " +
                                          "      and  dledgerdate <= to_date('" + vToDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy')) ");
                         if (vINCLUDEBRANCHENTRY == false) { lcQuery.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 "); }
                         if (!string.IsNullOrWhiteSpace(vBranchcode))
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.cbranchcode = '" + vBranchcode + "' ");
                         }
                         if (vIsBranchLogin == "Y")
                         {
                             lcQuery.AppendLine(lcQry.ToString());
                         }


                         lcQuery.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber ) dr1, ");
                         // cr1 mirrors dr1 for credits, with identical filters.
                         lcQuery.AppendLine(" (select TBLCDSLLEDGER.caccountcode, sum(nvl(nledgercreditamt, 0)) as totamt, TBLCDSLLEDGER.nfirmnumber ");
                         lcQuery.AppendLine(" from TBLCDSLLEDGER ");
                         lcQuery.AppendLine(" where TBLCDSLLEDGER.cfinancialyear = '" + vFinancialyear + "' ");
                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = " + vFirmnumber + " ");
                         }



                         lcQuery.AppendLine(" and (dledgerdate >= to_date('" + vFromDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') " +
                                          "      and  dledgerdate <= to_date('" + vToDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy')) ");
                         if (vINCLUDEBRANCHENTRY == false) { lcQuery.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 "); }
                         if (!string.IsNullOrWhiteSpace(vBranchcode))
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.cbranchcode = '" + vBranchcode + "' ");
                         }
                         if (vIsBranchLogin == "Y")
                         {
                             lcQuery.AppendLine(lcQry.ToString());
                         }


                         lcQuery.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber ) cr1, ");

                         // Company, status and client master are added to the outer FROM after the
                         // four views.
                         lcQuery.AppendLine("  TBLCDSLCOMPANY,TBLCDSLDPSTATUS,TBLCDSLCLMAST ");
                        
                         // The optional firm condition ends in " and ", so it has to sit right
                         // after WHERE and before the first join condition; moved anywhere else,
                         // the text would not form valid SQL.
                         lcQuery.AppendLine(" WHERE ");
                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine("  TBLCDSLGENERALACCT.nfirmnumber = " + vFirmnumber + " and ");
                         }

                         // Inner join to company, so a general account whose firm has no company
                         // row is left out.
                         lcQuery.AppendLine("  TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                         // Each view is matched on both account code and firm, so a code used in
                         // two firms picks up only its own firm's totals.
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.caccountcode = opdr1.caccountcode(+) ");
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = opdr1.nfirmnumber(+) ");
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.caccountcode = opcr1.caccountcode(+) ");
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = opcr1.nfirmnumber(+) ");
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.caccountcode = dr1.caccountcode(+) ");
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = dr1.nfirmnumber(+) ");
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.caccountcode = cr1.caccountcode(+) ");
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = cr1.nfirmnumber(+) ");

                         // Outer joins to client master and status, as on the first path, so
                         // non-client accounts keep null client fields.
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+)  ");
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid(+)  ");
                         lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+)           ");

                         

                         // The view totals are grouped so HAVING can refer to them. Each view's
                         // own group by gives at most one row per account and firm, so each
                         // general account forms its own group here.
                         lcQuery.AppendLine(" group by TBLCDSLGENERALACCT.caccountcode,caccountname,TBLCDSLGENERALACCT.cbranchcode,TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,opdr1.totamt,opcr1.totamt,dr1.totamt,cr1.totamt,TBLCDSLDPSTATUS.cdpstatusdescription ,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.cfamilycode ");

                         if (vEXCLUDENILBALANCE == true)
                         {
                             // Drops accounts whose balance nets to zero. With opening debit 1000,
                             // period debit 250, opening credit 600 and period credit 650, the
                             // test gives 1250 - 1250 = 0, so the account is dropped.
                             lcQuery.AppendLine(" having (sum(nvl(opdr1.totamt,0)+nvl(dr1.totamt,0))-(nvl(opcr1.totamt,0)+nvl(cr1.totamt,0))) <> 0  ");
                         }
                         else
                         {
                             // Without nil exclusion, an account is still dropped when all four
                             // totals are zero, for example one with no ledger rows at all in the
                             // year; an account with debit 300 and credit 300 is kept.
                             lcQuery.AppendLine(" having (nvl(opdr1.totamt, 0)<>0 or nvl(opcr1.totamt, 0) <>0 or nvl(dr1.totamt, 0)<>0 or nvl(cr1.totamt, 0) <>0 )  ");
                         }

                         // Same sort choice as on the other paths.
                         if (vSORTORDER == 0)
                         {
                             lcQuery.AppendLine(" Order by ndpid, CACCOUNTNAME, cACCOUNTCODE ");
                         }
                         else
                         {
                             lcQuery.AppendLine(" Order by ndpid,  cACCOUNTCODE,CACCOUNTNAME ");
                         }
                     }
                     else
                     {
                         // This is the client-summary shape of the second path. Placeholders keep
                         // the columns aligned with the union half and with the detail shape.
                         lcQuery.AppendLine("select TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,TBLCDSLGENERALACCT.caccountcode as caccountcode,caccountname,TBLCDSLGENERALACCT.cbranchcode,' ' as  cdpstatus,' ' as cldclientcode, ' ' as cfamilycode, ");
                         lcQuery.AppendLine("nvl(opdr1.totamt, 0) as nopdebit,nvl(opcr1.totamt, 0) as nopcredit, ");
                         lcQuery.AppendLine("nvl(dr1.totamt, 0) as ndramt,nvl(cr1.totamt, 0) As ncramt ");
                         lcQuery.AppendLine(" FROM TBLCDSLGENERALACCT, ");
                         // In this branch each view joins the ledger to the general account with
                         // Cdpaccount 'N', so only those accounts' rows are totalled; the outer
                         // query repeats the same restriction.
                         lcQuery.AppendLine("(select TBLCDSLLEDGER.caccountcode, sum(nvl(nledgerdebitamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                         lcQuery.AppendLine(" from TBLCDSLLEDGER,TBLCDSLGENERALACCT  ");
                         lcQuery.AppendLine(" where TBLCDSLLEDGER.cfinancialyear = '" + vFinancialyear + "' and TBLCDSLGENERALACCT.Cdpaccount='N' ");
                         lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber=TBLCDSLGENERALACCT.nfirmnumber and TBLCDSLLEDGER.caccountcode =TBLCDSLGENERALACCT.caccountcode ");
                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = " + vFirmnumber + " ");
                         }
                         if (vINCLUDEBRANCHENTRY == false) { lcQuery.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 "); }
                         // Strict before vFromDate, so rows on vFromDate go to the period views.
                         lcQuery.AppendLine(" and dledgerdate < to_date('" + vFromDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ");
                         if (!string.IsNullOrWhiteSpace(vBranchcode))
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.cbranchcode = '" + vBranchcode + "' ");
                         }

                         if (vIsBranchLogin == "Y")
                         {
                             lcQuery.AppendLine(lcQry.ToString());
                         }

                         // Closes opdr1; opcr1, dr1 and cr1 below repeat its joins and filters,
                         // changing only the amount column or the date test.
                         lcQuery.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber ) opdr1, ");
                         lcQuery.AppendLine(" (select TBLCDSLLEDGER.caccountcode, sum(nvl(nledgercreditamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                         lcQuery.AppendLine(" from TBLCDSLLEDGER,TBLCDSLGENERALACCT  ");
                         lcQuery.AppendLine(" where TBLCDSLLEDGER.cfinancialyear = '" + vFinancialyear + "'  and TBLCDSLGENERALACCT.Cdpaccount='N' ");
                         lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber=TBLCDSLGENERALACCT.nfirmnumber and TBLCDSLLEDGER.caccountcode =TBLCDSLGENERALACCT.caccountcode ");
                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = " + vFirmnumber + " ");
                         }

                         lcQuery.AppendLine(" and dledgerdate < to_date('" + vFromDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ");
                         if (vINCLUDEBRANCHENTRY == false) { lcQuery.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 "); }
                         if (!string.IsNullOrWhiteSpace(vBranchcode))
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.cbranchcode = '" + vBranchcode + "' ");
                         }

                         if (vIsBranchLogin == "Y")
                         {
                             lcQuery.AppendLine(lcQry.ToString());
                         }

                         lcQuery.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber ) opcr1, ");
                         lcQuery.AppendLine(" (select TBLCDSLLEDGER.caccountcode, sum(nvl(nledgerdebitamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                         lcQuery.AppendLine(" from TBLCDSLLEDGER,TBLCDSLGENERALACCT  ");
                         lcQuery.AppendLine(" where TBLCDSLLEDGER.cfinancialyear = '" + vFinancialyear + "' and TBLCDSLGENERALACCT.Cdpaccount='N' ");
                         lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber=TBLCDSLGENERALACCT.nfirmnumber and TBLCDSLLEDGER.caccountcode =TBLCDSLGENERALACCT.caccountcode ");
                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = " + vFirmnumber + " ");
                         }

                         // Inclusive period bounds, matching dr1 on the detail path.
                         lcQuery.AppendLine(" and (dledgerdate >= to_date('" + vFromDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') " +
                                          "      and  dledgerdate <= to_date('" + vToDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy')) ");
                         if (vINCLUDEBRANCHENTRY == false) { lcQuery.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 "); }
                         if (!string.IsNullOrWhiteSpace(vBranchcode))
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.cbranchcode = '" + vBranchcode + "' ");
                         }
                         if (vIsBranchLogin == "Y")
                         {
                             lcQuery.AppendLine(lcQry.ToString());
                         }


                         lcQuery.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber ) dr1, ");
                         lcQuery.AppendLine(" (select TBLCDSLLEDGER.caccountcode, sum(nvl(nledgercreditamt, 0)) as totamt, TBLCDSLLEDGER.nfirmnumber ");
                         lcQuery.AppendLine(" from TBLCDSLLEDGER,TBLCDSLGENERALACCT ");
                         lcQuery.AppendLine(" where TBLCDSLLEDGER.cfinancialyear = '" + vFinancialyear + "' and TBLCDSLGENERALACCT.Cdpaccount='N' ");
                         lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber=TBLCDSLGENERALACCT.nfirmnumber and TBLCDSLLEDGER.caccountcode =TBLCDSLGENERALACCT.caccountcode ");
                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = " + vFirmnumber + " ");
                         }


                         lcQuery.AppendLine(" and (dledgerdate >= to_date('" + vFromDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') " +
                                          "      and  dledgerdate <= to_date('" + vToDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy')) ");
                         if (vINCLUDEBRANCHENTRY == false) { lcQuery.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 "); }
                         if (!string.IsNullOrWhiteSpace(vBranchcode))
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.cbranchcode = '" + vBranchcode + "' ");
                         }
                         if (vIsBranchLogin == "Y")
                         {
                             lcQuery.AppendLine(lcQry.ToString());
                         }


                         lcQuery.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber ) cr1, ");

                         // Only company is joined in this half, since its client columns are
                         // constants.
                         lcQuery.AppendLine("  TBLCDSLCOMPANY  ");

                         // Same pattern as the detail path: the optional firm condition ends in "
                         // and " and must stay directly after WHERE.
                         lcQuery.AppendLine(" WHERE ");
                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine("  TBLCDSLGENERALACCT.nfirmnumber = " + vFirmnumber + " and ");
                         }

                         lcQuery.AppendLine("  TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.caccountcode = opdr1.caccountcode(+) ");
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = opdr1.nfirmnumber(+) ");
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.caccountcode = opcr1.caccountcode(+) ");
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = opcr1.nfirmnumber(+) ");
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.caccountcode = dr1.caccountcode(+) ");
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = dr1.nfirmnumber(+) ");
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.caccountcode = cr1.caccountcode(+) ");
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = cr1.nfirmnumber(+) ");
                         // Repeats the Cdpaccount restriction on the driving table, so general
                         // accounts without that flag are not listed even with zero amounts.
                         lcQuery.AppendLine(" and TBLCDSLGENERALACCT.Cdpaccount='N' ");
                         // Grouping by the view totals gives one group per account, as on the
                         // detail path.
                         lcQuery.AppendLine(" group by TBLCDSLGENERALACCT.caccountcode,caccountname,TBLCDSLGENERALACCT.cbranchcode,TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,opdr1.totamt,opcr1.totamt,dr1.totamt,cr1.totamt ");

                         if (vEXCLUDENILBALANCE == true)
                         {
                             // Net-balance test per account, with the same arithmetic as the
                             // detail path.
                             lcQuery.AppendLine(" having (sum(nvl(opdr1.totamt,0)+nvl(dr1.totamt,0))-(nvl(opcr1.totamt,0)+nvl(cr1.totamt,0))) <> 0  ");
                         }
                         else
                         {
                             // Each group repeats a single total, so the sum of its copies is
                             // non-zero exactly when that total is; the test therefore keeps the
                             // same accounts as the plain-value test on the detail path.
                             lcQuery.AppendLine(" having (sum(nvl(opdr1.totamt, 0))<>0 or sum(nvl(opcr1.totamt, 0)) <>0 or sum(nvl(dr1.totamt, 0))<>0 or sum(nvl(cr1.totamt, 0)) <>0 )  ");
                         }

                         // The union half, labelled 'Client A/C', sums each client's four view
                         // totals into one row per ndpid and firm.
                         lcQuery.AppendLine("union select TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,'Client A/C' as caccountcode,'Client A/C' as caccountname,' ' as cbranchcode,' ' as  cdpstatus,' ' as cldclientcode, ' ' as cfamilycode, ");
                         lcQuery.AppendLine("sum(nvl(opdr1.totamt, 0)) as nopdebit,sum(nvl(opcr1.totamt, 0)) as nopcredit, ");
                         lcQuery.AppendLine("sum(nvl(dr1.totamt, 0)) as ndramt,sum(nvl(cr1.totamt, 0)) As ncramt ");

                         // The client master drives this half. A client with no ledger rows adds 0
                         // through nvl and never removes the firm's row.
                         lcQuery.AppendLine(" FROM tblcdslclmast, ");
                         // Each view joins the ledger to the client master, so only rows for
                         // accounts matching a client cclientboid in the same firm are totalled.
                         lcQuery.AppendLine("(select TBLCDSLLEDGER.caccountcode, sum(nvl(nledgerdebitamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                         lcQuery.AppendLine(" from TBLCDSLLEDGER,tblcdslclmast  ");
                         lcQuery.AppendLine(" where TBLCDSLLEDGER.cfinancialyear = '" + vFinancialyear + "' ");
                         lcQuery.AppendLine(" and tblcdslledger.nfirmnumber= tblcdslclmast.nfirmnumber and tblcdslledger.caccountcode= tblcdslclmast.cclientboid ");
                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = " + vFirmnumber + " ");
                         }
                         lcQuery.AppendLine(" and dledgerdate < to_date('" + vFromDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ");
                         if (vINCLUDEBRANCHENTRY == false) { lcQuery.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 "); }
                         if (!string.IsNullOrWhiteSpace(vBranchcode))
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.cbranchcode = '" + vBranchcode + "' ");
                         }

                         if (vIsBranchLogin == "Y")
                         {
                             lcQuery.AppendLine(lcQry.ToString());
                         }

                         lcQuery.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber ) opdr1, ");
                         lcQuery.AppendLine(" (select TBLCDSLLEDGER.caccountcode, sum(nvl(nledgercreditamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                         lcQuery.AppendLine(" from TBLCDSLLEDGER,tblcdslclmast  ");
                         lcQuery.AppendLine(" where TBLCDSLLEDGER.cfinancialyear = '" + vFinancialyear + "' ");
                         lcQuery.AppendLine(" and tblcdslledger.nfirmnumber= tblcdslclmast.nfirmnumber and tblcdslledger.caccountcode= tblcdslclmast.cclientboid ");
                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = " + vFirmnumber + " ");
                         }



                         
                         // Strict before vFromDate, matching opdr1 in this half.
                         lcQuery.AppendLine(" and dledgerdate < to_date('" + vFromDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ");
                         if (vINCLUDEBRANCHENTRY == false) { lcQuery.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 "); }
                         if (!string.IsNullOrWhiteSpace(vBranchcode))
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.cbranchcode = '" + vBranchcode + "' ");
                         }
                        

                         if (vIsBranchLogin == "Y")
                         {
                             lcQuery.AppendLine(lcQry.ToString());
                         }

                         lcQuery.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber ) opcr1, ");
                         lcQuery.AppendLine(" (select TBLCDSLLEDGER.caccountcode, sum(nvl(nledgerdebitamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                         lcQuery.AppendLine(" from TBLCDSLLEDGER,tblcdslclmast  ");
                         lcQuery.AppendLine(" where TBLCDSLLEDGER.cfinancialyear = '" + vFinancialyear + "' ");
                        
                         lcQuery.AppendLine(" and tblcdslledger.nfirmnumber= tblcdslclmast.nfirmnumber and tblcdslledger.caccountcode= tblcdslclmast.cclientboid ");
                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = " + vFirmnumber + " ");
                         }
                        
                         // Inclusive period bounds, with the same filters as the account-line half
                         // so both halves read the same rows.
                         lcQuery.AppendLine(" and (dledgerdate >= to_date('" + vFromDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') " +
                                          "      and  dledgerdate <= to_date('" + vToDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy')) ");
                         if (vINCLUDEBRANCHENTRY == false) { lcQuery.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 "); }
                         if (!string.IsNullOrWhiteSpace(vBranchcode))
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.cbranchcode = '" + vBranchcode + "' ");
                         }
                         if (vIsBranchLogin == "Y")
                         {
                             lcQuery.AppendLine(lcQry.ToString());
                         }
                         

                         lcQuery.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber ) dr1, ");
                         lcQuery.AppendLine(" (select TBLCDSLLEDGER.caccountcode, sum(nvl(nledgercreditamt, 0)) as totamt, TBLCDSLLEDGER.nfirmnumber ");
                         lcQuery.AppendLine(" from TBLCDSLLEDGER,tblcdslclmast ");
                         lcQuery.AppendLine(" where TBLCDSLLEDGER.cfinancialyear = '" + vFinancialyear + "' ");
                         lcQuery.AppendLine(" and tblcdslledger.nfirmnumber= tblcdslclmast.nfirmnumber and tblcdslledger.caccountcode= tblcdslclmast.cclientboid ");
                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = " + vFirmnumber + " ");
                         }
                        
                         lcQuery.AppendLine(" and (dledgerdate >= to_date('" + vFromDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') " +
                                          "      and  dledgerdate <= to_date('" + vToDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy')) ");
                         if (vINCLUDEBRANCHENTRY == false) { lcQuery.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 "); }
                         if (!string.IsNullOrWhiteSpace(vBranchcode))
                         {
                             lcQuery.AppendLine(" and TBLCDSLLEDGER.cbranchcode = '" + vBranchcode + "' ");
                         }
                         if (vIsBranchLogin == "Y")
                         {
                             lcQuery.AppendLine(lcQry.ToString());
                         }
                         
                         lcQuery.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber ) cr1, ");

                         // The fourth view is followed by the company table, the last source in
                         // this half.
                         lcQuery.AppendLine("  TBLCDSLCOMPANY   ");
                         // The optional firm condition filters on the client master here, since
                         // that table drives this half, and it must again come right after WHERE.
                         lcQuery.AppendLine(" WHERE ");
                         if (vFirmnumber != 0)
                         {
                             lcQuery.AppendLine("   tblcdslclmast.nfirmnumber = " + vFirmnumber + " and ");
                         }

                         lcQuery.AppendLine("  tblcdslclmast.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                         // Outer joins on both client BO id and firm, so each client picks up only
                         // its own firm's totals and clients without rows still join.
                         lcQuery.AppendLine(" and tblcdslclmast.cclientboid = opdr1.caccountcode(+) ");
                         lcQuery.AppendLine(" and tblcdslclmast.nfirmnumber = opdr1.nfirmnumber(+) ");
                         lcQuery.AppendLine(" and tblcdslclmast.cclientboid = opcr1.caccountcode(+) ");
                         lcQuery.AppendLine(" and tblcdslclmast.nfirmnumber = opcr1.nfirmnumber(+) ");
                         lcQuery.AppendLine(" and tblcdslclmast.cclientboid = dr1.caccountcode(+) ");
                         lcQuery.AppendLine(" and tblcdslclmast.nfirmnumber = dr1.nfirmnumber(+) ");
                         lcQuery.AppendLine(" and tblcdslclmast.cclientboid = cr1.caccountcode(+) ");
                         lcQuery.AppendLine(" and tblcdslclmast.nfirmnumber = cr1.nfirmnumber(+) ");
                         // Grouping by company only gives one summary row per firm.
                         lcQuery.AppendLine(" group by  TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber    ");
                         if (vEXCLUDENILBALANCE == true)
                         {
                             // Both sides are summed across clients before comparing. For a firm
                             // with clients totalling debits 900 and credits 900, the summary row
                             // is dropped.
                             lcQuery.AppendLine(" having (sum(nvl(opdr1.totamt,0)+nvl(dr1.totamt,0))-sum(nvl(opcr1.totamt,0)+nvl(cr1.totamt,0))) <> 0  ");
                         }
                         else
                         {
                             // The summary row is kept when any of the four firm-wide totals is
                             // non-zero.
                             lcQuery.AppendLine(" having (sum(nvl(opdr1.totamt, 0))<>0 or sum(nvl(opcr1.totamt, 0)) <>0 or sum(nvl(dr1.totamt, 0))<>0 or sum(nvl(cr1.totamt, 0)) <>0 )  ");
                         }

                         // Sorts the combined union result, as on the first summary path.
                         if (vSORTORDER == 0)
                         {
                             lcQuery.AppendLine(" Order by ndpid, CACCOUNTNAME, cACCOUNTCODE ");
                         }
                         else
                         {
                             lcQuery.AppendLine(" Order by ndpid,  cACCOUNTCODE,CACCOUNTNAME ");
                         }
                     }
                 }

                    // Written before execution, so on success the caller receives "OK" followed by
                    // the exact SQL that ran. If execution throws, the catch block overwrites this
                    // text.
                    lcErrorMessage = "OK    " + lcQuery.ToString();
                    // The DataTable from the inherited ExecuteDataTable is returned as is, with no
                    // post-processing of its rows.
                    return this.ExecuteDataTable(lcQuery.ToString());
                }
                
                        
                catch (Exception Ex)
                {
                    // The message carries the query as built so far and the stack trace, so a
                    // failure during building shows only part of the SQL.
                    lcErrorMessage = "Error : Query : " + lcQuery.ToString() + " " + Ex.StackTrace.ToString();
                    // With lbReturnError true, the query text is appended a second time on a new
                    // line; the exception is rethrown either way.
                    if (lbReturnError == true) { lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString(); }
                    // A bare throw keeps the original stack trace. Because lcErrorMessage is a ref
                    // parameter already assigned, a caller that catches the exception can still
                    // read the message.
                    throw;
                }
         }

         /// <summary>
         /// Doubles each single quote so a value stays inside its '...' literal; for example O'Neil
         /// becomes O''Neil. A null input returns null.
         /// </summary>
         private static string EscapeSql(string value)
         {
             return value == null ? null : value.Replace("'", "''");
         }
}
}
