/*
 * Builds Oracle SELECT text for three lookups: the mailer log by client, branch or family; the
 * clients who received a mailer in a period; and per-client counts of debit and credit transfers
 * that have a counter party. Each method writes its values straight into the SQL text: firm
 * numbers as plain numbers, dates as dd/MM/yyyy strings wrapped in to_date, and other strings
 * inside single quotes after EscapeMailerSqlValue. The finished text goes to ExecuteDataTable.
 * GetDataForEMAILSTATUS and GetDataForSubbrokertracker report failure through lcErrorMessage and
 * rethrow. GetClientListForEmailLetter reports failure the same way but returns null instead.
 */
namespace TelraVio
{
    using System;
    using System.Data.Common;
    using System.Data;
    using System.Text;
    using System.Net.Http;

    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System.Net.Http.Headers;
    using Oracle.ManagedDataAccess;
    using Oracle.ManagedDataAccess.Client;

    public partial class MISReports : ValidateConnection
    {
        /// <summary>
        /// Doubles every single quote so the value can sit between the quotes the callers put
        /// around it; for example O'NEIL becomes O''NEIL. A null comes back as null, and
        /// string.Format then writes it as an empty string, giving ''.
        /// </summary>
        private static string EscapeMailerSqlValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns mailer log rows for a firm and mailer-date range. vCLIENTSTATUS picks the
        /// source: "Branch" reads the branch mailer table and "Family" reads the family mailer
        /// table. Any other value, or a blank one, reads the client mailer table joined to the
        /// client and branch masters, filtered by the range and flag arguments and ordered by
        /// vSortorder.
        /// </summary>
        public DataTable GetDataForEMAILSTATUS(long vFirmnumber, string vBranchcode
           , string vFamilyFromcode, string vFamilyTocode
            , bool Iscode, string vClientCodeFrom, string vClientCodeTo
            , bool IsAlpha, string vClientNameFrom, string vClientNameTo
             , bool IsNone, string vClientUds
             , DateTime vFromdate, DateTime vTodate, string vCLIENTSTATUS, int vSortorder
             , bool vIsBranchlogin, string vFinancialyear, string vUsername
             , ref string lcErrorMessage, bool lbReturnError = false)
        {
            // These are declared before the try so the catch can still append whatever query text
            // was built before the failure.
            StringBuilder sbSql = new StringBuilder();
            string vSqlquery = string.Empty;
            string vOrderby = string.Empty;
            try
            {
                if (!string.IsNullOrWhiteSpace(vCLIENTSTATUS))
                {
                    if (vCLIENTSTATUS == "Branch" || vCLIENTSTATUS == "Family")
                    {
                        if (vCLIENTSTATUS == "Branch")
                        {
                            // On the branch path only the firm number and the mailer-date range
                            // filter the rows. The branch, family, client, sort and branch-login
                            // arguments are not read here, and rows are always ordered by branch
                            // code.
                            vOrderby = "  order by TBLCDSLMAILERBRANCH.cbranchcode ";
                            sbSql.AppendLine("select TBLCDSLMAILERBRANCH.nfirmnumber,TBLCDSLMAILERBRANCH.dmailerdate,TBLCDSLMAILERBRANCH.dtransactiondate,TBLCDSLMAILERBRANCH.csender,TBLCDSLMAILERBRANCH.cbranchcode,tblcdslbrmast.cbranchname, ");
                            sbSql.AppendLine("TBLCDSLMAILERBRANCH.creportname,cfilename, centryid ");
                            sbSql.AppendLine("  from TBLCDSLMAILERBRANCH ,tblcdslbrmast  ");
                            sbSql.AppendLine(String.Format(" where TBLCDSLMAILERBRANCH.nfirmnumber =   {0} ", vFirmnumber));
                            sbSql.AppendLine("   and TBLCDSLMAILERBRANCH.cbranchcode = tblcdslbrmast.cbranchcode  ");
                            sbSql.AppendLine("   and TBLCDSLMAILERBRANCH.nfirmnumber = tblcdslbrmast.nfirmnumber  ");
                            // Formatting with dd/MM/yyyy drops the time of day, so to_date gives
                            // midnight. With a vTodate of 15 March 14:30, the upper bound becomes
                            // 15/03/yyyy 00:00.
                            sbSql.AppendLine(string.Format(" and TBLCDSLMAILERBRANCH.dmailerdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                            sbSql.AppendLine(string.Format(" and TBLCDSLMAILERBRANCH.dmailerdate <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                            sbSql.AppendLine(string.Format("{0}", vOrderby));
                        }
                        else
                        {
                            // The family path mirrors the branch path. It joins the family mailer
                            // table to TBLCDSLFAMILY on family code and firm and orders by family
                            // code, and the other filter arguments are ignored here too.
                            vOrderby = "  order by TBLCDSLMAILERfamily.CFAMILYCODE ";
                            sbSql.AppendLine("select TBLCDSLMAILERfamily.nfirmnumber,TBLCDSLMAILERfamily.dmailerdate,TBLCDSLMAILERfamily.dtransactiondate,TBLCDSLMAILERfamily.csender,TBLCDSLMAILERfamily.cfamilycode,TBLCDSLFAMILY.cfamilyname, ");
                            sbSql.AppendLine("TBLCDSLMAILERfamily.creportname,cfilename, centryid ");
                            sbSql.AppendLine("  from TBLCDSLMAILERfamily ,TBLCDSLFAMILY  ");
                            sbSql.AppendLine(String.Format(" where TBLCDSLMAILERfamily.nfirmnumber =   {0} ", vFirmnumber));
                            sbSql.AppendLine("   and TBLCDSLMAILERfamily.cfamilycode = TBLCDSLFAMILY.cfamilycode  ");
                            sbSql.AppendLine("   and TBLCDSLMAILERfamily.nfirmnumber = TBLCDSLFAMILY.nfirmnumber  ");
                            sbSql.AppendLine(string.Format(" and TBLCDSLMAILERfamily.dmailerdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                            sbSql.AppendLine(string.Format(" and TBLCDSLMAILERfamily.dmailerdate <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                            sbSql.AppendLine(string.Format("{0}", vOrderby));
                        }
                    }
                    else
                    {
                        // Maps vSortorder to an ORDER BY: 0 sorts by client name then BOID, 1 by
                        // BOID, 2 by branch name, client name, BOID, and 3 by branch name, BOID.
                        // Any other value, such as 7 or -1, falls to BOID alone.
                        switch (vSortorder)
                        {
                            case 0:
                                vOrderby = "  order by cclientname,TBLCDSLMAILER.cclientboid ";
                                break;
                            case 1:
                                vOrderby = "  order by TBLCDSLMAILER.cclientboid ";
                                break;
                            case 2:
                                vOrderby = "order by cbranchname,cclientname,TBLCDSLMAILER.cclientboid ";
                                break;
                            case 3:
                                vOrderby = " order by cbranchname,TBLCDSLMAILER.cclientboid ";
                                break;
                            default:
                                vOrderby = "  order by TBLCDSLMAILER.cclientboid ";
                                break;
                        }
                        // The first condition is assigned and the later ones are appended, so this
                        // line must stay first. If it were moved below another, it would wipe out
                        // the conditions already collected.
                        if (!string.IsNullOrWhiteSpace(vBranchcode))
                        {
                            vSqlquery = string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", EscapeMailerSqlValue(vBranchcode));
                        }
                        if (!string.IsNullOrWhiteSpace(vFamilyFromcode) && !string.IsNullOrWhiteSpace(vFamilyTocode))
                        {
                            vSqlquery += string.Format(" and (TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}' )  ", EscapeMailerSqlValue(vFamilyFromcode), EscapeMailerSqlValue(vFamilyTocode));
                        }
                        // A code range applies only when both ends are non-blank and Iscode is
                        // set. With only one end given, no code condition is added at all.
                        if ((!string.IsNullOrWhiteSpace(vClientCodeFrom) && !string.IsNullOrWhiteSpace(vClientCodeTo)) && Iscode)
                        {
                            vSqlquery += string.Format(" and (TBLCDSLCLMAST.cclientboid >= '{0}' and TBLCDSLCLMAST.cclientboid <= '{1}' )", EscapeMailerSqlValue(vClientCodeFrom), EscapeMailerSqlValue(vClientCodeTo));
                        }
                        if ((!string.IsNullOrWhiteSpace(vClientNameFrom) && !string.IsNullOrWhiteSpace(vClientNameTo)) && IsAlpha)
                        {
                            vSqlquery += string.Format(" and (TBLCDSLCLMAST.cclientname >= '{0}' and TBLCDSLCLMAST.cclientname <= '{1}' )", EscapeMailerSqlValue(vClientNameFrom), EscapeMailerSqlValue(vClientNameTo));
                        }
                        // The non-short-circuit & evaluates both operands, but since both are
                        // plain bools the result matches &&. The ID list is used only when it is
                        // non-blank and IsNone is set.
                        if (!string.IsNullOrWhiteSpace(vClientUds) & IsNone)
                        {
                            // The result of BuildQuotedInList is placed straight after "in", so it
                            // must be a parenthesised list of values.
                            vSqlquery += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildQuotedInList(vClientUds));
                        }
                        if (!string.IsNullOrWhiteSpace(vCLIENTSTATUS))
                        {
                            // On this path vCLIENTSTATUS is non-blank and is neither "Branch" nor
                            // "Family", so its value is matched against the client status column.
                            vSqlquery += string.Format(" and TBLCDSLCLMAST.cclientstatus='{0}' ", EscapeMailerSqlValue(vCLIENTSTATUS));
                        }
                        if (vIsBranchlogin)
                        {
                            // The opening parenthesis of the IN subquery is closed by the next
                            // line, so the two appends must stay together. The allowed branches
                            // are the union of the operator's branches for the financial year and
                            // firm, plus the sub-branches flagged Callowdplogin = 'Y' for that
                            // operator.
                            vSqlquery += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeMailerSqlValue(vFinancialyear), vFirmnumber, EscapeMailerSqlValue(vUsername));
                            vSqlquery += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeMailerSqlValue(vUsername));
                        }
                        // These are inner joins, so a mailer row appears only when its BOID exists
                        // in the client master for the same firm and that client's branch exists
                        // in the branch master.
                        sbSql.AppendLine("select TBLCDSLMAILER.NFIRMNUMBER,TBLCDSLMAILER.DMAILERDATE,TBLCDSLMAILER.DTRANSACTIONDATE, ");
                        sbSql.AppendLine("       TBLCDSLMAILER.CSENDER,TBLCDSLMAILER.CCLIENTBOID,TBLCDSLMAILER.NREPORTCODE,  ");
                        sbSql.AppendLine("       TBLCDSLMAILER.CREPORTNAME,TBLCDSLMAILER.CFILENAME,TBLCDSLMAILER.CENTRYID,  ");
                        sbSql.AppendLine("       TBLCDSLCLMAST.cclientname,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cbranchcode  ");
                        sbSql.AppendLine("  from TBLCDSLMAILER TBLCDSLMAILER, TBLCDSLCLMAST TBLCDSLCLMAST, tblcdslbrmast  ");
                        sbSql.AppendLine(string.Format(" where TBLCDSLMAILER.nfirmnumber =   {0} ", vFirmnumber));
                        sbSql.AppendLine("   and TBLCDSLMAILER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                        sbSql.AppendLine("   and TBLCDSLMAILER.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                        sbSql.AppendLine("   and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode  ");
                        sbSql.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber  ");
                        sbSql.AppendLine(string.Format(" and TBLCDSLMAILER.dmailerdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        sbSql.AppendLine(string.Format(" and TBLCDSLMAILER.dmailerdate <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                        // Every collected condition begins with " and", so the block can follow
                        // the date range directly. The ORDER BY is appended last.
                        if (!string.IsNullOrWhiteSpace(vSqlquery))
                        {
                            sbSql.AppendLine(string.Format("{0}", vSqlquery));
                        }
                        sbSql.AppendLine(string.Format("{0}", vOrderby));
                    }
                }
                else
                {
                    // A blank vCLIENTSTATUS builds the same client mailer query as the status
                    // path: the same sort mapping, filters, joins and branch-login subquery.
                    switch (vSortorder)
                    {
                        case 0:
                            vOrderby = "  order by cclientname,TBLCDSLMAILER.cclientboid ";
                            break;
                        case 1:
                            vOrderby = "  order by TBLCDSLMAILER.cclientboid ";
                            break;
                        case 2:
                            vOrderby = "order by cbranchname,cclientname,TBLCDSLMAILER.cclientboid ";
                            break;
                        case 3:
                            vOrderby = " order by cbranchname,TBLCDSLMAILER.cclientboid ";
                            break;
                        default:
                            vOrderby = "  order by TBLCDSLMAILER.cclientboid ";
                            break;
                    }
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                    {
                        vSqlquery = string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", EscapeMailerSqlValue(vBranchcode));
                    }
                    if (!string.IsNullOrWhiteSpace(vFamilyFromcode) && !string.IsNullOrWhiteSpace(vFamilyTocode))
                    {
                        vSqlquery += string.Format(" and (TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}' )  ", EscapeMailerSqlValue(vFamilyFromcode), EscapeMailerSqlValue(vFamilyTocode));
                    }
                    if ((!string.IsNullOrWhiteSpace(vClientCodeFrom) && !string.IsNullOrWhiteSpace(vClientCodeTo)) && Iscode)
                    {
                        vSqlquery += string.Format(" and (TBLCDSLCLMAST.cclientboid >= '{0}' and TBLCDSLCLMAST.cclientboid <= '{1}' )", EscapeMailerSqlValue(vClientCodeFrom), EscapeMailerSqlValue(vClientCodeTo));
                    }
                    if ((!string.IsNullOrWhiteSpace(vClientNameFrom) && !string.IsNullOrWhiteSpace(vClientNameTo)) && IsAlpha)
                    {
                        vSqlquery += string.Format(" and (TBLCDSLCLMAST.cclientname >= '{0}' and TBLCDSLCLMAST.cclientname <= '{1}' )", EscapeMailerSqlValue(vClientNameFrom), EscapeMailerSqlValue(vClientNameTo));
                    }
                    if (!string.IsNullOrWhiteSpace(vClientUds) & IsNone)
                    {
                        vSqlquery += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildQuotedInList(vClientUds));
                    }
                    if (!string.IsNullOrWhiteSpace(vCLIENTSTATUS))
                    {
                        vSqlquery += string.Format(" and TBLCDSLCLMAST.cclientstatus='{0}' ", EscapeMailerSqlValue(vCLIENTSTATUS));
                    }
                    if (vIsBranchlogin)
                    {
                        vSqlquery += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeMailerSqlValue(vFinancialyear), vFirmnumber, EscapeMailerSqlValue(vUsername));
                        vSqlquery += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeMailerSqlValue(vUsername));
                    }
                    sbSql.AppendLine("select TBLCDSLMAILER.NFIRMNUMBER,TBLCDSLMAILER.DMAILERDATE,TBLCDSLMAILER.DTRANSACTIONDATE, ");
                    sbSql.AppendLine("       TBLCDSLMAILER.CSENDER,TBLCDSLMAILER.CCLIENTBOID,TBLCDSLMAILER.NREPORTCODE,  ");
                    sbSql.AppendLine("       TBLCDSLMAILER.CREPORTNAME,TBLCDSLMAILER.CFILENAME,TBLCDSLMAILER.CENTRYID,  ");
                    sbSql.AppendLine("       TBLCDSLCLMAST.cclientname,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cbranchcode  ");
                    sbSql.AppendLine("  from TBLCDSLMAILER TBLCDSLMAILER, TBLCDSLCLMAST TBLCDSLCLMAST, tblcdslbrmast  ");
                    sbSql.AppendLine(string.Format(" where TBLCDSLMAILER.nfirmnumber =   {0} ", vFirmnumber));
                    sbSql.AppendLine("   and TBLCDSLMAILER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                    sbSql.AppendLine("   and TBLCDSLMAILER.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                    sbSql.AppendLine("   and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode  ");
                    sbSql.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber  ");
                    sbSql.AppendLine(string.Format(" and TBLCDSLMAILER.dmailerdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                    sbSql.AppendLine(string.Format(" and TBLCDSLMAILER.dmailerdate <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                    if (!string.IsNullOrWhiteSpace(vSqlquery))
                    {
                        sbSql.AppendLine(string.Format("{0}", vSqlquery));
                    }
                    sbSql.AppendLine(string.Format("{0}", vOrderby));
                }

                // This is set before the query runs. If ExecuteDataTable throws, the catch
                // replaces it with the error text.
                lcErrorMessage = "OK";
                return ExecuteDataTable(sbSql.ToString());
            }
            catch (Exception tex)
            {
                // The message holds the stack trace, not the exception message. When lbReturnError
                // is set, the partly or fully built SQL is added after a newline, and the
                // exception is then rethrown to the caller.
                lcErrorMessage = "Error : " + tex.StackTrace.ToString();
                if (lbReturnError)
                    lcErrorMessage += Environment.NewLine + "Query : " + sbSql.ToString();
                throw;
            }
        }

        /// <summary>
        /// Lists each client of the firm who has at least one mailer row dated in the range, with
        /// branch, family, group, status description, and opening and closing dates. The list can
        /// be narrowed to one BOID, a client status, or the branches a branch-login user may see,
        /// and is ordered by BOID.
        /// </summary>
        public DataTable GetClientListForEmailLetter(int lnFirmNumber, DateTime ldFromDate, DateTime ldToDate
           , string vCLIENTSTATUS
            , string lcclientboid, bool vIsBranchlogin, string vFinancialyear, string vUsername
             , ref string lcErrorMessage)
        {
            StringBuilder lcSqlStatement = null;

            try
            {
                lcSqlStatement = new StringBuilder();
                // DISTINCT collapses the mailer join. A client with five mailers in the range
                // still yields one row, because no mailer column is selected.
                lcSqlStatement.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                lcSqlStatement.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate,TBLCDSLCLMAST.cclientstatus   ");
                lcSqlStatement.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS,TBLCDSLMAILER ");
                lcSqlStatement.AppendLine(" where ");
                // The (+) makes the status table optional: a client whose status code has no row
                // in TBLCDSLDPSTATUS is still listed, with a null description.
                lcSqlStatement.AppendLine(" TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                lcSqlStatement.AppendLine(" and TBLCDSLMAILER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcSqlStatement.AppendLine(" and TBLCDSLMAILER.cClientBoId = TBLCDSLCLMAST.cClientBoId ");
                lcSqlStatement.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                lcSqlStatement.AppendLine(" and TBLCDSLCLMAST.cClientBoId = TBLCDSLCLDETAILS.cClientBoId ");
                // AppendFormat adds no line break, so the date condition continues on the same
                // line. Each fragment starts with a space so the SQL words stay apart; the same
                // holds for the two branch-login appends below.
                lcSqlStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmNumber);
                lcSqlStatement.AppendLine(string.Format(" and TBLCDSLMAILER.dmailerdate >= to_date('{0}','dd/mm/yyyy') ", ldFromDate.ToString("dd/MM/yyyy")));
                lcSqlStatement.AppendLine(string.Format(" and TBLCDSLMAILER.dmailerdate <= to_date('{0}','dd/mm/yyyy')  ", ldToDate.ToString("dd/MM/yyyy")));

                // A non-blank BOID narrows the result to that single client, still subject to the
                // mailer-date range.
                if (!string.IsNullOrWhiteSpace(lcclientboid))
                {
                    lcSqlStatement.AppendLine(string.Format(" and  TBLCDSLCLMAST.cClientBoId = '{0}' ", EscapeMailerSqlValue(lcclientboid)));
                }
                if (!string.IsNullOrWhiteSpace(vCLIENTSTATUS))
                {
                    lcSqlStatement.AppendLine(string.Format(" and TBLCDSLCLMAST.cclientstatus='{0}' ", EscapeMailerSqlValue(vCLIENTSTATUS)));
                }

                if (vIsBranchlogin)
                {
                    // As in GetDataForEMAILSTATUS, the parenthesis opened here closes at the end
                    // of the next append, which takes the firm number from lnFirmNumber.
                    lcSqlStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeMailerSqlValue(vFinancialyear), lnFirmNumber, EscapeMailerSqlValue(vUsername));
                    lcSqlStatement.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeMailerSqlValue(vUsername));
                }
                lcSqlStatement.AppendLine(" order by TBLCDSLCLMAST.cclientboid");

                lcErrorMessage = "OK";
                return ExecuteDataTable(lcSqlStatement.ToString());
            }
            catch (Exception ex)
            {
                // Unlike the other two methods, this one takes no lbReturnError. It puts the bare
                // stack trace in lcErrorMessage, with no "Error : " prefix and no query, and
                // returns null rather than rethrowing.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Counts, per client, the debit and credit transfers in the date range that name a counter
        /// DP or counter BO id. It returns one row for each client who has any such transfer, with
        /// zero where that client has none on one side.
        /// </summary>
        public DataTable GetDataForSubbrokertracker(long vFirmnumber, string vBranchcode
          , string vFamilyFromcode, string vFamilyTocode
            , DateTime vFromdate, DateTime vTodate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder sbSql = new StringBuilder();
            string vSqlquery = string.Empty;
            string vMSqlquery = string.Empty;
            try
            {
                // The branch and family conditions refer to TBLCDSLCLMAST. They are used directly
                // in trnmain, which joins that table, and wrapped in an EXISTS subquery for the
                // two count blocks, which read only the transaction table.
                if (!string.IsNullOrWhiteSpace(vBranchcode))
                {
                    vSqlquery = string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", EscapeMailerSqlValue(vBranchcode));
                }
                if (!string.IsNullOrWhiteSpace(vFamilyFromcode) && !string.IsNullOrWhiteSpace(vFamilyTocode))
                {
                    vSqlquery += string.Format(" and (TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}' )  ", EscapeMailerSqlValue(vFamilyFromcode), EscapeMailerSqlValue(vFamilyTocode));
                }
                if (!string.IsNullOrWhiteSpace(vSqlquery))
                {
                    // Inside the EXISTS, TBLCDSLCLMAST names the subquery's own table, so the
                    // appended branch and family conditions test the client of the outer
                    // transaction row. The closing parenthesis comes from the next line.
                    // vMSqlquery is non-empty exactly when vSqlquery is, which is why the blocks
                    // below test vSqlquery before appending it.
                    vMSqlquery += " and exists (select 'x' from TBLCDSLCLMAST where TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.cclientboid =TBLCDSLCLMAST.cclientboid  ";
                    vMSqlquery +=string.Format("{0} )",vSqlquery);
                }

                // drrecs counts debit rows per firm and client. Because of the GROUP BY, each
                // client appears once whatever DISTINCT does.
                sbSql.AppendLine("with drrecs as  (select distinct nfirmnumber, cclientboid, count(*) as totdrecs ");
                sbSql.AppendLine(" From TBLCDSLTRNHISTORYNEW ");
                sbSql.AppendLine(String.Format(" Where nfirmnumber = {0} ", vFirmnumber));
                sbSql.AppendLine("          and cdrcr = 'D' ");
                sbSql.AppendLine(string.Format(" and dtransactiondate >= to_DATE('{0}','DD/MM/YYYY') and dtransactiondate <= to_DATE('{1}','DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                // Oracle treats a comparison with null as unknown. So the first test needs at
                // least one of the two counter columns to hold a value other than a single space,
                // and the not-null test that follows holds whenever the first does.
                sbSql.AppendLine("          and (TBLCDSLTRNHISTORYNEW.ccounterdp != ' ' or  TBLCDSLTRNHISTORYNEW.ccounterbenid != ' ') ");
                sbSql.AppendLine("          and (TBLCDSLTRNHISTORYNEW.ccounterdp is not null or TBLCDSLTRNHISTORYNEW.ccounterbenid is not null) ");
                // Debits count fee codes 11, 13 and 17, and credits below count 10, 12 and 16.
                // Both sides also require cincludetransaction = 'Y' and exclude transaction type
                // -10.
                sbSql.AppendLine("          and (nfeescode = 11 or nfeescode = 13 or nfeescode = 17)    and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                if (!string.IsNullOrWhiteSpace(vSqlquery))
                {
                    sbSql.AppendLine(string.Format("{0}", vMSqlquery));
                }
                // The trailing comma chains the next common table expression. drrecs, crrecs and
                // trnmain must all be defined before the final SELECT that uses them.
                sbSql.AppendLine("        group by nfirmnumber, cclientboid)  , ");
                sbSql.AppendLine(" crrecs as      (select nfirmnumber, cclientboid, count(*) as totcrecs ");
                sbSql.AppendLine("         From TBLCDSLTRNHISTORYNEW ");
                sbSql.AppendLine(string.Format("  Where nfirmnumber = {0} ", vFirmnumber));
                sbSql.AppendLine("          and cdrcr = 'C' ");
                sbSql.AppendLine(string.Format(" and dtransactiondate >= to_DATE('{0}','DD/MM/YYYY') and dtransactiondate <= to_DATE('{1}','DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                sbSql.AppendLine("          and (TBLCDSLTRNHISTORYNEW.ccounterdp != ' ' or TBLCDSLTRNHISTORYNEW.ccounterbenid != ' ') ");
                sbSql.AppendLine("          and (TBLCDSLTRNHISTORYNEW.ccounterdp is not null or TBLCDSLTRNHISTORYNEW.ccounterbenid is not null) ");
                sbSql.AppendLine("          and (nfeescode = 10 or nfeescode = 12 or nfeescode = 16)    and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                if (!string.IsNullOrWhiteSpace(vSqlquery))
                {
                    sbSql.AppendLine(string.Format("{0}", vMSqlquery));
                }
                sbSql.AppendLine("        group by nfirmnumber, cclientboid) , ");
                // trnmain supplies the client list: every client with a counterpart transfer in
                // any of the six fee codes, together with the client name from the master table.
                sbSql.AppendLine(" trnmain as (select distinct TBLCDSLTRNHISTORYNEW.nfirmnumber, TBLCDSLTRNHISTORYNEW.cclientboid,TBLCDSLCLMAST.cclientname ");
                sbSql.AppendLine(" from TBLCDSLTRNHISTORYNEW,TBLCDSLCLMAST  ");
                sbSql.AppendLine(String.Format(" Where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmnumber));
                sbSql.AppendLine(string.Format(" and dtransactiondate >= to_DATE('{0}','DD/MM/YYYY') and dtransactiondate <= to_DATE('{1}','DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                sbSql.AppendLine("  and (TBLCDSLTRNHISTORYNEW.ccounterdp != ' ' or  TBLCDSLTRNHISTORYNEW.ccounterbenid != ' ') ");
                sbSql.AppendLine("  and (TBLCDSLTRNHISTORYNEW.ccounterdp is not null or  TBLCDSLTRNHISTORYNEW.ccounterbenid is not null) ");
                sbSql.AppendLine("  and (TBLCDSLTRNHISTORYNEW.nfeescode = 11 or TBLCDSLTRNHISTORYNEW.nfeescode = 13 or ");
                sbSql.AppendLine("      TBLCDSLTRNHISTORYNEW.nfeescode = 10 or TBLCDSLTRNHISTORYNEW.nfeescode = 12 or ");
                sbSql.AppendLine("      TBLCDSLTRNHISTORYNEW.nfeescode = 17 or TBLCDSLTRNHISTORYNEW.nfeescode = 16) and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");

                // Here the branch and family conditions apply directly, because TBLCDSLCLMAST is
                // joined in this block itself.
                if (!string.IsNullOrWhiteSpace(vSqlquery))
                {
                    sbSql.AppendLine(string.Format("{0}", vSqlquery));
                }
                sbSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                sbSql.AppendLine("  and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ) ");
                // The outer joins keep every trnmain client. For example, a client with three
                // debit transfers and no credits gets ntotdrecs 3 and a null credit count, which
                // nvl turns into ntotcrecs 0. The query has no ORDER BY, so row order is left to
                // the database.
                sbSql.AppendLine("select trnmain.cclientboid,trnmain.cclientname,nvl(drrecs.totdrecs,0) as ntotdrecs,nvl(crrecs.totcrecs,0) as ntotcrecs ");
                sbSql.AppendLine(" From trnmain, drrecs,crrecs ");
                sbSql.AppendLine("  where trnmain.nfirmnumber = drrecs.nfirmnumber(+) ");
                sbSql.AppendLine("  and trnmain.cclientboid = drrecs.cclientboid(+) ");
                sbSql.AppendLine("  and trnmain.nfirmnumber = crrecs.nfirmnumber(+) ");
                sbSql.AppendLine("  and trnmain.cclientboid = crrecs.cclientboid(+) ");

                lcErrorMessage = "OK";
                return ExecuteDataTable(sbSql.ToString());
            }
            catch (Exception tex)
            {
                lcErrorMessage = "Error : " + tex.StackTrace.ToString();
                if (lbReturnError)
                    lcErrorMessage += Environment.NewLine + "Query : " + sbSql.ToString();
                throw;
            }
        }
    }
}
