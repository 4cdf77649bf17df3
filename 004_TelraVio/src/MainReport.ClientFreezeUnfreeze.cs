/*
 * Builds one Oracle SQL query that lists a firm's client freeze records whose initiation date
 * falls in a range, and passes it to ExecuteDataTable. The query joins each freeze to client
 * master, branch master and the freeze lookup tables, and it can be narrowed to one branch or to
 * the branches the calling operator may see. The ref lcErrorMessage reports "OK" on success, or an
 * error text (optionally with the query) before the exception is rethrown.
 */
using System;
using System.Data;
using System.Linq;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Returns the rows from ExecuteDataTable; callers get both a thrown exception and a filled
        /// lcErrorMessage on failure, so they must catch rather than test the message alone.
        /// </summary>
        public DataTable ClientFreezeUnFreezeData(long vFirmnumber, string vBranchcode, DateTime vFromdate, DateTime vTodate, bool vIsBranch, string vFinancialyear ,string vUsername,  ref string lcErrorMessage, bool lbReturnError = false )
        {
            // Declared outside the try so the catch block can append the query text built so far.
            string lcQry = String.Empty;
            try
            {
                lcQry = @" select t.nfirmnumber, ";
                lcQry = lcQry + @"       t.cclientboid,                                                              ";
                lcQry = lcQry + @"       tblcdslclmast.cldclientcode,                                                ";
                lcQry = lcQry + @"       tblcdslclmast.cbranchcode,                                                  ";
                lcQry = lcQry + @"       tblcdslbrmast.cbranchname,                                                  ";
                lcQry = lcQry + @"       t.cfreezeintrefno,                                                          ";
                lcQry = lcQry + @"       t.nfreezeid,                                                                ";
                lcQry = lcQry + @"       t.nfreezeacttype,tblcdslfreezeactivationtype.cfreezeactivationtype,         ";
                lcQry = lcQry + @"       t.nfreezesuboption,tblcdslfreezesuboption.cfreezesuboption,                 ";
                lcQry = lcQry + @"       t.dfreezeinitdate,                                                          ";
                lcQry = lcQry + @"       t.dfreezeactdate,                                                           ";
                lcQry = lcQry + @"       t.nfreezereasoncode,                                                        ";
                lcQry = lcQry + @"       tblcdslfreezereason.cfreezereason,                                          ";
                lcQry = lcQry + @"       t.nfreezeinitiatedby,                                                       ";
                lcQry = lcQry + @"       tblcdslfreezeinitiatedby.cfreezeinitiatedby,                                ";
                // Maps single-letter freeze status codes to labels, for example 'U' becomes
                // 'Unfreeze'; any code not listed leaves cstatus null.
                lcQry = lcQry + @"       case                                                                        ";
                lcQry = lcQry + @"         when t.cfreezestatus = 'A' then                                           ";
                lcQry = lcQry + @"          'Active'                                                                 ";
                lcQry = lcQry + @"         when t.cfreezestatus = 'P' then                                           ";
                lcQry = lcQry + @"          'Pending'                                                                ";
                lcQry = lcQry + @"         when t.cfreezestatus = 'U' then                                           ";
                lcQry = lcQry + @"          'Unfreeze'                                                               ";
                lcQry = lcQry + @"         when t.cfreezestatus = 'L' then                                           ";
                lcQry = lcQry + @"          'cancel'                                                                 ";
                lcQry = lcQry + @"         when t.cfreezestatus = 'F' then                                           ";
                lcQry = lcQry + @"          'Failure'                                                                ";
                lcQry = lcQry + @"         when t.cfreezestatus = 'C' then                                           ";
                lcQry = lcQry + @"          'closed'                                                                 ";
                lcQry = lcQry + @"         when t.cfreezestatus = 'N' then                                           ";
                lcQry = lcQry + @"          'cancelled due to Auto CA'                                               ";
                lcQry = lcQry + @"         when t.cfreezestatus = 'T' then                                           ";
                lcQry = lcQry + @"          'Transfer due to auto CA'                                                ";
                lcQry = lcQry + @"         when t.cfreezestatus = 'D' then                                           ";
                lcQry = lcQry + @"          'Closed due to Auto CA'                                                  ";
                lcQry = lcQry + @"       end cstatus,                                                                ";
                // The unfreeze table is outer-joined on firm, BO id and freeze id, so
                // dunfreezedate is null for freezes with no unfreeze row.
                lcQry = lcQry + @"       m.dunfreezedate                                                             ";
                // Comma joins with (+) in the where clause: the lookup and unfreeze joins marked
                // (+) keep the freeze row with null descriptions, while the client master and
                // branch master joins are inner and drop freezes whose client or branch row is
                // missing.
                lcQry = lcQry + @"  from tblcdslclfreeze          t,                                                 ";
                lcQry = lcQry + @"       tblcdslclunfreeze        m,                                                 ";
                lcQry = lcQry + @"       tblcdslclmast,                                                              ";
                lcQry = lcQry + @"       tblcdslbrmast,                                                              ";
                lcQry = lcQry + @"       tblcdslfreezeinitiatedby,                                                   ";
                lcQry = lcQry + @"       tblcdslfreezereason,                                                        ";
                lcQry = lcQry + @"       tblcdslfreezeactivationtype,                                                ";
                lcQry = lcQry + @"       tblcdslfreezesuboption                                                      ";
                // The firm number is a long, so it is written unquoted into the query.
                lcQry = lcQry + string.Format(@" where t.nfirmnumber = {0} ", vFirmnumber);
                lcQry = lcQry + @"   and t.nfirmnumber = m.nfirmnumber(+)                                            ";
                lcQry = lcQry + @"   and t.cclientboid = m.cclientboid(+)                                            ";
                lcQry = lcQry + @"   and t.nfreezeid = m.nfreezeid(+)                                                ";
                lcQry = lcQry + @"   and t.nfirmnumber = tblcdslclmast.nfirmnumber                                   ";
                // .NET "MM" (month) matches Oracle's 'mm' mask; lowercase "mm" in .NET would give
                // minutes and produce wrong dates. Only day, month and four-digit year are kept,
                // so any time of day in vFromdate is dropped.
                lcQry = lcQry + string.Format(@"   and t.dfreezeinitdate>= to_date('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy"));
                // to_date with no time gives midnight, so on the last day only rows whose
                // dfreezeinitdate is at exactly midnight pass this bound.
                lcQry = lcQry + string.Format(@"   and  t.dfreezeinitdate<= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                lcQry = lcQry + @"   and t.cclientboid = tblcdslclmast.cclientboid                                   ";
                lcQry = lcQry + @"   and tblcdslclmast.nfirmnumber = tblcdslbrmast.nfirmnumber                       ";
                lcQry = lcQry + @"   and tblcdslclmast.cbranchcode = tblcdslbrmast.cbranchcode                       ";
                lcQry = lcQry + @"   and t.nfreezereasoncode = tblcdslfreezereason.nfreezereasoncode(+)              ";
                lcQry = lcQry + @"   and t.nfreezeinitiatedby =tblcdslfreezeinitiatedby.nfreezeinitiatedbycode(+)    ";
                lcQry = lcQry + @"   and t.nfreezeacttype=tblcdslfreezeactivationtype.nfreezeactivationtypecode(+)   ";
                lcQry = lcQry + @"  and t.nfreezesuboption=tblcdslfreezesuboption.nfreezesuboptioncode  (+)          ";
                // if only one branch has been selected
                if (!string.IsNullOrWhiteSpace(vBranchcode))
                {                   
                    // Single quotes are doubled so the branch code stays inside its string
                    // literal; a null or whitespace-only code skips this filter.
                    lcQry = lcQry + string.Format(@"  And TBLCDSLCLMAST.cBranchcode = '{0}' ", vBranchcode.Replace("'", "''"));
                }
                // Keeps only branch codes from the union of two subqueries: tblCdslInetuser rows
                // for this financial year, firm and operator, and TBLCDSLIESUBBRANCH rows for this
                // firm and operator with Callowdplogin 'Y'. A null year or user name is turned
                // into an empty string before quoting.
                if (vIsBranch)
                {
                    // Only show branches for which LIO is mapped or has login credentials                   
                    lcQry = lcQry + string.Format(@" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' ", (vFinancialyear ?? string.Empty).Replace("'", "''"), vFirmnumber, (vUsername ?? string.Empty).Replace("'", "''"));
                    // This fragment closes the parenthesis opened by the previous one, so both
                    // must always be appended together.
                    lcQry = lcQry + string.Format(@" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, (vUsername ?? string.Empty).Replace("'", "''"));
                }
                // Sorts on the third select column, cldclientcode. Each earlier fragment ends with
                // a space, which keeps this one from running into it, and any new fragment needs
                // the same.
                lcQry = lcQry + string.Format(@"Order by 3 ");

                // Set before execution; if ExecuteDataTable throws, the catch block overwrites it.
                lcErrorMessage = "OK";

                return ExecuteDataTable(lcQry.ToString());
            }
            catch (Exception ex)
            {
                // Holds the stack trace rather than ex.Message.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString() ;
                // The query text is added only when lbReturnError is true.
                if (lbReturnError) { lcErrorMessage += Environment.NewLine + "Query : " + lcQry.ToString(); }
                // Rethrows the original exception with its stack intact after lcErrorMessage has
                // been filled.
                throw;
            }
        }
    }
}
