/*
 * Reads off-market buyer registrations and buyer activation records, each joined to the client
 * master to get the client name. OffmktBuyersData builds a registration query and an activation
 * query, labels them TblMain and TblDPU9, and hands both to ExecuteQueryUsingThread before
 * returning the loDataSet member. DPU9Data runs the activation query alone with a setup-date
 * range, and OffmktBuyersRegData runs the registration query alone. All three share the same
 * optional client, firm and branch filters and report status through the ref lcErrorMessage. On
 * failure they return null with the stack trace and query text, and do not rethrow.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection

    {
        /// <summary>
        /// A null vClientboid means all clients, and a vFirmnumber of 0 or less drops the firm
        /// filter. vIsBranch must be exactly "Y" for the branch restriction to apply. lbReturnError
        /// only appends the registration query text to the "OK" message.
        /// </summary>
        public DataSet OffmktBuyersData(long vFirmnumber, String vClientboid, string vIsBranch, String vFinancialyear, string vUsername, ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            StringBuilder loSql = new StringBuilder();
            StringBuilder loSql1 = new StringBuilder();
            String Branchstring = String.Empty;

            try
            {
                loSql = new StringBuilder();

                /*Sub Branch Based Access Control */
                if (vIsBranch == "Y")
                {
                    // The branch filter keeps clients whose branch is assigned to vUsername for
                    // vFinancialyear and the firm in tblCdslInetuser, or is listed for that user
                    // in TBLCDSLIESUBBRANCH with Callowdplogin 'Y'. This first piece opens the "in
                    // (" list and the next piece closes it, so the two must always be appended
                    // together.
                    Branchstring += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), vFirmnumber, EscapeSqlLiteral(vUsername));
                    Branchstring += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlLiteral(vUsername));
                }

                loSql.AppendFormat("Select tblcdsloffmktbuyers.NFIRMNUMBER, tblcdsloffmktbuyers.CCLIENTBOID, ");
                loSql.AppendFormat("tblcdslclmast.CCLIENTNAME, tblcdsloffmktbuyers.CBUYERBOID, ");
                loSql.AppendFormat("tblcdsloffmktbuyers.CBUYERBOTYPE, tblcdsloffmktbuyers.CBUYERPANEXMPTIONFLAG, tblcdsloffmktbuyers.CBUYERPAN,tblcdsloffmktbuyers.CUPLOADSTATUS ");
                loSql.AppendFormat(" from tblcdsloffmktbuyers , tblcdslclmast  ");
                // This is an inner join on firm and client, so registrations without a client
                // master row never reach TblMain.
                loSql.AppendFormat(" where tblcdsloffmktbuyers.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER     ");
                loSql.AppendFormat(" and tblcdsloffmktbuyers.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID        ");

                if (vClientboid != null)
                {
                    // An empty string is not null, so it still adds a filter, one that matches
                    // only an empty cclientboid.
                    loSql.AppendFormat("   and tblcdsloffmktbuyers.CCLIENTBOID  = '{0}' ", EscapeSqlLiteral(vClientboid));
                }
                if (vFirmnumber > 0)
                {
                    loSql.AppendFormat("   and tblcdsloffmktbuyers.NFIRMNUMBER  = {0} ", vFirmnumber);
                }

                // When vIsBranch is not "Y", Branchstring stays empty and no branch condition is
                // added.
                if (!string.IsNullOrWhiteSpace(Branchstring))
                {
                    loSql.AppendFormat("{0}", Branchstring);
                }

                loSql1 = new StringBuilder();

                // Branchstring is cleared and then rebuilt with the same text, so the activation
                // query gets its own copy of the branch filter.
                Branchstring = string.Empty;

                if (vIsBranch == "Y")
                {
                    Branchstring += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), vFirmnumber, EscapeSqlLiteral(vUsername));
                    Branchstring += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlLiteral(vUsername));
                }

                loSql1.AppendFormat("Select tblcdslbuyeractivation.NFIRMNUMBER, tblcdslbuyeractivation.NSEQUENCENO, tblcdslbuyeractivation.CCLIENTBOID, ");
                loSql1.AppendFormat("tblcdslclmast.CCLIENTNAME, tblcdslbuyeractivation.CSELLERPAN, tblcdslbuyeractivation.CBUYERBOID, ");
                loSql1.AppendFormat("tblcdslbuyeractivation.CBUYERPAN, tblcdslbuyeractivation.CACTIVEDELINKED, tblcdslbuyeractivation.DSETUPDATE, ");
                loSql1.AppendFormat("tblcdslbuyeractivation.DLINKACTIVATEDDATE, tblcdslbuyeractivation.DOTPDATETIME, tblcdslbuyeractivation.CUSERID, ");
                loSql1.AppendFormat("tblcdslbuyeractivation.CSELLERPANEXEMPTIONFLAG, tblcdslbuyeractivation.CBUYERPANEXEMPTIONFLAG, tblcdslbuyeractivation.CTRANSACTIONSOURCE, tblcdslbuyeractivation.NBATCHNO ");
                loSql1.AppendFormat(" from tblcdslbuyeractivation , tblcdslclmast  ");
                // The outer joins keep activation rows that have no client master match, giving
                // them a null CCLIENTNAME. When the branch filter applies, those rows have a null
                // cbranchcode, which fails the IN test, so they drop out again.
                loSql1.AppendFormat(" where tblcdslbuyeractivation.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER(+)     ");
                loSql1.AppendFormat(" and tblcdslbuyeractivation.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID(+)        ");

                if (vClientboid != null)
                {
                    loSql1.AppendFormat("   and tblcdslbuyeractivation.CCLIENTBOID  = '{0}' ", EscapeSqlLiteral(vClientboid));
                }
                if (vFirmnumber > 0)
                {
                    loSql1.AppendFormat("   and tblcdslbuyeractivation.NFIRMNUMBER  = {0} ", vFirmnumber);
                }
                if (!string.IsNullOrWhiteSpace(Branchstring))
                {
                    loSql1.AppendFormat("{0}", Branchstring);
                }

                // Each entry pairs a query with the table name its result is labelled with, here
                // TblMain for registrations and TblDPU9 for activations.
                List<lcQueryList> loQueryList = new List<lcQueryList>();
                lcQueryList lcQuery1 = new lcQueryList();
                lcQueryList lcQuery2 = new lcQueryList();
                lcQuery1.lcQuery = loSql.ToString();
                lcQuery1.lcTableName = "TblMain";
                lcQuery2.lcQuery = loSql1.ToString();
                lcQuery2.lcTableName = "TblDPU9";
                loQueryList.Add(lcQuery1);
                loQueryList.Add(lcQuery2);

                // Both queries go to ExecuteQueryUsingThread, and the return below hands back the
                // loDataSet member, not a value returned by this call.
                ExecuteQueryUsingThread(loQueryList);
                lcErrorMessage = "OK";

                if (lbReturnError)
                {
                    // Only the registration query text is appended here; the activation query is
                    // not included in the message.
                    lcErrorMessage = "OK" + loSql.ToString();
                }

                return loDataSet;
            }
            catch (Exception loE)
            {
                // The message holds the stack trace followed by the registration query as far as
                // it was built. The caller sees the failure only through this text and the null
                // return.
                lcErrorMessage = loE.StackTrace.ToString() + " " + loSql.ToString();
                return null;
            }
        }

        /// <summary>
        /// This is the same activation query as TblDPU9 in OffmktBuyersData, plus an inclusive
        /// range on DSETUPDATE. It has the same optional client, firm and branch filters.
        /// </summary>
        public DataTable DPU9Data(long vFirmnumber, DateTime vFromdate, DateTime vTodate, String vClientboid, string vIsBranch, String vFinancialyear, string vUsername, ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            StringBuilder loSql = new StringBuilder();
            String Branchstring = string.Empty;

            try
            {
                loSql = new StringBuilder();

                /*Sub Branch Based Access Control */
                if (vIsBranch == "Y")
                {
                    Branchstring += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), vFirmnumber, EscapeSqlLiteral(vUsername));
                    Branchstring += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlLiteral(vUsername));
                }

                loSql.AppendFormat("Select tblcdslbuyeractivation.NFIRMNUMBER, tblcdslbuyeractivation.NSEQUENCENO, tblcdslbuyeractivation.CCLIENTBOID, ");
                loSql.AppendFormat("tblcdslclmast.CCLIENTNAME, tblcdslbuyeractivation.CSELLERPAN, tblcdslbuyeractivation.CBUYERBOID, ");
                loSql.AppendFormat("tblcdslbuyeractivation.CBUYERPAN, tblcdslbuyeractivation.CACTIVEDELINKED, tblcdslbuyeractivation.DSETUPDATE, ");
                loSql.AppendFormat("tblcdslbuyeractivation.DLINKACTIVATEDDATE, tblcdslbuyeractivation.DOTPDATETIME, tblcdslbuyeractivation.CUSERID, ");
                loSql.AppendFormat("tblcdslbuyeractivation.CSELLERPANEXEMPTIONFLAG, tblcdslbuyeractivation.CBUYERPANEXEMPTIONFLAG, tblcdslbuyeractivation.CTRANSACTIONSOURCE, tblcdslbuyeractivation.NBATCHNO ");
                loSql.AppendFormat(" from tblcdslbuyeractivation , tblcdslclmast  ");
                loSql.AppendFormat(" where tblcdslbuyeractivation.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER(+)     ");
                loSql.AppendFormat(" and tblcdslbuyeractivation.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID(+)        ");
                // In .NET, "dd/MM/yyyy" uses capital MM for the month, since lowercase mm would be
                // minutes. It yields a two-digit day and month and a four-digit year, which
                // matches Oracle's 'dd/mm/yyyy' mask, where mm means month.
                loSql.AppendFormat(" and tblcdslbuyeractivation.DSETUPDATE >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                loSql.AppendFormat(" and tblcdslbuyeractivation.DSETUPDATE <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                if (vClientboid != null)
                {
                    loSql.AppendFormat("   and tblcdslbuyeractivation.CCLIENTBOID  = '{0}' ", EscapeSqlLiteral(vClientboid));
                }
                if (vFirmnumber > 0)
                {
                    loSql.AppendFormat("   and tblcdslbuyeractivation.NFIRMNUMBER  = {0} ", vFirmnumber);
                }
                if (!string.IsNullOrWhiteSpace(Branchstring))
                {
                    loSql.AppendFormat("{0}", Branchstring);
                }

                // This is set before ExecuteDataTable runs; if that call throws, the catch
                // replaces it with the stack trace.
                lcErrorMessage = "OK";

                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + loSql.ToString();
                }

                return ExecuteDataTable(loSql.ToString());
            }
            catch (Exception loE)
            {
                lcErrorMessage = loE.StackTrace.ToString() + " " + loSql.ToString();
                // Failure comes back as null, not as an exception, so callers need to check the
                // result before using it.
                return null;
            }
        }
        
        /// <summary>
        /// This is the same registration query as TblMain in OffmktBuyersData, run on its own
        /// through ExecuteDataTable and returned as a single DataTable.
        /// </summary>
        public DataTable OffmktBuyersRegData(long vFirmnumber, String vClientboid, string vIsBranch, String vFinancialyear, string vUsername, ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            StringBuilder loSql = new StringBuilder();
            String Branchstring = string.Empty;

            try
            {
                loSql = new StringBuilder();

                /*Sub Branch Based Access Control */
                if (vIsBranch == "Y")
                {
                    Branchstring += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), vFirmnumber, EscapeSqlLiteral(vUsername));
                    Branchstring += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlLiteral(vUsername));
                }

                loSql.AppendFormat("Select tblcdsloffmktbuyers.NFIRMNUMBER, tblcdsloffmktbuyers.CCLIENTBOID, ");
                loSql.AppendFormat("tblcdslclmast.CCLIENTNAME, tblcdsloffmktbuyers.CBUYERBOID, ");
                loSql.AppendFormat("tblcdsloffmktbuyers.CBUYERBOTYPE, tblcdsloffmktbuyers.CBUYERPANEXMPTIONFLAG, tblcdsloffmktbuyers.CBUYERPAN,tblcdsloffmktbuyers.CUPLOADSTATUS ");
                loSql.AppendFormat(" from tblcdsloffmktbuyers , tblcdslclmast  ");
                loSql.AppendFormat(" where tblcdsloffmktbuyers.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER     ");
                // As in TblMain, the joins to the client master are inner joins, so only
                // registrations with a matching client master row are returned.
                loSql.AppendFormat(" and tblcdsloffmktbuyers.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID        ");

                if (vClientboid != null)
                {
                    loSql.AppendFormat("   and tblcdsloffmktbuyers.CCLIENTBOID  = '{0}' ", EscapeSqlLiteral(vClientboid));
                }
                if (vFirmnumber > 0)
                {
                    loSql.AppendFormat("   and tblcdsloffmktbuyers.NFIRMNUMBER  = {0} ", vFirmnumber);
                }

                if (!string.IsNullOrWhiteSpace(Branchstring))
                {
                    loSql.AppendFormat("{0}", Branchstring);
                }

                lcErrorMessage = "OK";

                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + loSql.ToString();
                }

                // If ExecuteDataTable throws, control goes to the catch below, which returns null.
                return ExecuteDataTable(loSql.ToString());
            }
            catch (Exception loE)
            {
                lcErrorMessage = loE.StackTrace.ToString() + " " + loSql.ToString();
                return null;
            }
        }

    }
}
