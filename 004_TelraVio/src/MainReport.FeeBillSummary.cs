/*
 * Builds Oracle SQL text for fee-billing reports and a branch picker and runs each query through
 * ExecuteDataTable. GetDataForFeeBillSummary lists client bills with a positive amount whose
 * transaction period lies inside a date range, joined to the client's fee scheme, branch and
 * family. GetDataForClientBillFeeTranDet lists each client's transactions for one fee code
 * together with fee-scheme terms. It outer-joins the latest billing audit row per transaction, so
 * transactions with no audit row still appear. GetListForBranch lists the branches that have
 * clients holding on a given date. Each can narrow results to the branches a branch-login operator
 * may see, and string values pass through EscapeQuote.
 */
using System;
using System.Data;
using System.Text;
using System.Transactions;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {

        #region "FeeBilling"

        public DataTable GetDataForFeeBillSummary(long vFirmnumber, string vFeecode, DateTime vFromdate, DateTime vTodate, bool vIsBranch, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared before the try block so the catch block can report the query text built so
            // far.
            StringBuilder loStringBuilder = new StringBuilder();
            try
            {
                // The bill number is converted with to_number so it comes back as a number, not
                // text.
                loStringBuilder.AppendFormat("select  TBLCDSLCUSTFEE.cfeesmaincode,TBLCDSLBILLSUMMARY.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLFLAGDETAILS.cbsdaaccount,TBLCDSLBILLSUMMARY.dbilldate,to_number(TBLCDSLBILLSUMMARY.cbillnumber) as nbillnumber, ");
                loStringBuilder.AppendFormat(" TBLCDSLBILLSUMMARY.dstarttransactiondate,TBLCDSLBILLSUMMARY.dendtransactiondate,TBLCDSLBILLSUMMARY.nbillamount,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cfamilycode,TBLCDSLFAMILY.cfamilyname ");
                loStringBuilder.AppendFormat(" from TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY, TBLCDSLCLMAST TBLCDSLCLMAST, TBLCDSLCUSTFEE,TBLCDSLCLFLAGDETAILS,tblcdslbrmast,TBLCDSLFAMILY ");
                loStringBuilder.AppendFormat(" Where TBLCDSLBILLSUMMARY.nfirmnumber = {0} ", vFirmnumber);
                // A bill is included only when its whole transaction period lies inside the range:
                // it must start on or after vFromdate and end on or before vTodate.
                loStringBuilder.AppendFormat(" and TBLCDSLBILLSUMMARY.dstarttransactiondate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                loStringBuilder.AppendFormat(" and TBLCDSLBILLSUMMARY.dendtransactiondate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                // Zero-amount bills and negative-amount bills are left out.
                loStringBuilder.AppendFormat(" and TBLCDSLBILLSUMMARY.nbillamount > 0 ");
                loStringBuilder.AppendFormat(" and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loStringBuilder.AppendFormat(" and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loStringBuilder.AppendFormat(" and TBLCDSLCUSTFEE.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loStringBuilder.AppendFormat(" and TBLCDSLCUSTFEE.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loStringBuilder.AppendFormat(" and TBLCDSLCUSTFEE.nfirmnumber = TBLCDSLCLFLAGDETAILS.nfirmnumber ");
                loStringBuilder.AppendFormat(" and TBLCDSLCUSTFEE.cclientboid = TBLCDSLCLFLAGDETAILS.cclientboid ");
                // Branch and family are joined on firm and code, and family also on branch, so a
                // client whose branch or family row is missing is dropped.
                loStringBuilder.AppendFormat("  And TBLCDSLCLMAST.nFirmnumber = tblcdslbrmast.nFirmnumber ");
                loStringBuilder.AppendFormat("  And TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                loStringBuilder.AppendFormat("  And TBLCDSLCLMAST.nFirmnumber = TBLCDSLFAMILY.nFirmnumber ");
                loStringBuilder.AppendFormat("  And TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ");
                loStringBuilder.AppendFormat("  And TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                // A client's fee-scheme row is chosen by the bill's start date falling within that
                // scheme's date range. A client with overlapping scheme periods would return one
                // row per matching scheme.
                loStringBuilder.AppendFormat(" and TBLCDSLBILLSUMMARY.dstarttransactiondate between TBLCDSLCUSTFEE.dfromdate and TBLCDSLCUSTFEE.dtodate ");
                if (!string.IsNullOrWhiteSpace(vFeecode))
                {
                    // An empty or blank vFeecode adds no scheme filter.
                    loStringBuilder.AppendFormat(" And TBLCDSLCUSTFEE.cfeesmaincode = '{0}' ", EscapeQuote(vFeecode));
                }
                if (vIsBranch == true)
                {
                    // The IN subquery opened here is closed by the next append, and UNION adds
                    // sub-branches with DP login allowed.
                    loStringBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' ", EscapeQuote(vFinancialyear), vFirmnumber, EscapeQuote(vUsername));
                    loStringBuilder.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeQuote(vUsername));
                }
                // Ordering by column position 3 sorts by cclientname, the third selected column.
                loStringBuilder.AppendFormat(" Order by 3 ");
                lcErrorMessage = "OK";
                return ExecuteDataTable(loStringBuilder.ToString());
            }
            catch (Exception ex)
            {
                // The stack trace goes into lcErrorMessage, plus the query when lbReturnError is
                // true, and then the exception is rethrown.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loStringBuilder.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// This method has no try/catch, so an exception from ExecuteDataTable goes straight to the
        /// caller without filling lcErrorMessage with error text.
        /// </summary>
        public DataTable GetDataForClientBillFeeTranDet(long vFirmnumber, string vBranchcode, DateTime vFromdate, DateTime vTodate, string vClientcode, string vFeesscheme, int vfeescode, bool vIsBranch, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            string loStringBuilder = string.Empty;
            // The WITH clause defines tblcdslclbill, one audit row per transaction key for the
            // firm, date range and fee code, which the main query later outer-joins.
            loStringBuilder = @"           with tblcdslclbill as                                                                         ";
            loStringBuilder += " (select tblcdslclbilldata.nfirmnumber, tblcdslclbilldata.dtransactiondate,                             ";
            loStringBuilder += "        tblcdslclbilldata.cclientboid, tblcdslclbilldata.ntransactiontype,                             ";
            loStringBuilder += "        tblcdslclbilldata.cisincode, tblcdslclbilldata.ncdsltransactionno,                             ";
            loStringBuilder += "        tblcdslclbilldata.ccountersettlementid, tblcdslclbilldata.ncdsltradeno,                        ";
            loStringBuilder += "        tblcdslclbilldata.ntransactionstatuscode, tblcdslclbilldata.ntransactioncode,                  ";
            loStringBuilder += "        tblcdslclbilldata.nfeescode, min(tblcdslclbilldata.cfeesmaincode) as cfeesmaincodeaudit        ";
            loStringBuilder += "   from tblcdslclbilldata,                                                                             ";
            // Subquery d finds, for each transaction key, the latest dmodifiedon among the
            // bill-data rows.
            loStringBuilder += "        (select nfirmnumber, dtransactiondate, cclientboid, ntransactiontype, cisincode,               ";
            loStringBuilder += "                 ncdsltransactionno, ccountersettlementid, ncdsltradeno, ntransactionstatuscode,       ";
            loStringBuilder += "                 ntransactioncode, nfeescode,                                                          ";
            loStringBuilder += "                 max(tblcdslclbilldata.dmodifiedon) as dmodifiedon                                     ";
            loStringBuilder += "            from tblcdslclbilldata                                                                     ";
            // The firm, date and fee-code filters appear in both d and the outer CTE query, so
            // both scan only the same slice of tblcdslclbilldata.
            loStringBuilder += string.Format("           where nfirmnumber = {0} ", vFirmnumber);
            loStringBuilder += string.Format("              and dtransactiondate >=  to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
            loStringBuilder += string.Format("             and dtransactiondate <=  to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
            loStringBuilder += string.Format("             and nfeescode = {0} ", vfeescode);
            if (!string.IsNullOrWhiteSpace(vClientcode))
            {
                loStringBuilder += string.Format("    and tblcdslclbilldata.cclientboid='{0}' ", EscapeQuote(vClientcode));
            }
            loStringBuilder += "           group by nfirmnumber, dtransactiondate, cclientboid, ntransactiontype, cisincode,           ";
            loStringBuilder += "                    ncdsltransactionno, ccountersettlementid, ncdsltradeno, ntransactionstatuscode,    ";
            loStringBuilder += "                    ntransactioncode, nfeescode ) d                                                    ";
            loStringBuilder += "  where tblcdslclbilldata.nfirmnumber = d.nfirmnumber                                                  ";
            loStringBuilder += "    and tblcdslclbilldata.dtransactiondate = d.dtransactiondate                                        ";
            loStringBuilder += "    and tblcdslclbilldata.cclientboid = d.cclientboid                                                  ";
            loStringBuilder += "    and tblcdslclbilldata.ntransactiontype = d.ntransactiontype                                        ";
            loStringBuilder += "    and tblcdslclbilldata.cisincode = d.cisincode                                                      ";
            loStringBuilder += "    and tblcdslclbilldata.ncdsltransactionno = d.ncdsltransactionno                                    ";
            loStringBuilder += "    and tblcdslclbilldata.ccountersettlementid = d.ccountersettlementid                                ";
            loStringBuilder += "    and tblcdslclbilldata.ncdsltradeno = d.ncdsltradeno                                                ";
            loStringBuilder += "    and tblcdslclbilldata.ntransactionstatuscode = d.ntransactionstatuscode                            ";
            loStringBuilder += "    and tblcdslclbilldata.ntransactioncode = d.ntransactioncode                                        ";
            loStringBuilder += "    and tblcdslclbilldata.nfeescode = d.nfeescode                                                      ";
            // Joining back on dmodifiedon keeps only the most recently modified rows for each key.
            loStringBuilder += "    and tblcdslclbilldata.dmodifiedon = d.dmodifiedon                                                  ";
            loStringBuilder += string.Format("    and tblcdslclbilldata.nfirmnumber = {0} ", vFirmnumber);
            loStringBuilder += string.Format("    and tblcdslclbilldata.dtransactiondate >=  to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
            loStringBuilder += string.Format("     and tblcdslclbilldata.dtransactiondate <=  to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
            loStringBuilder += string.Format("   and tblcdslclbilldata.nfeescode ={0} ", vfeescode);
            if (!string.IsNullOrWhiteSpace(vClientcode))
            {
                loStringBuilder += string.Format("    and tblcdslclbilldata.cclientboid='{0}' ", EscapeQuote(vClientcode));
            }
            // This grouping collapses rows that share the latest dmodifiedon. min(cfeesmaincode)
            // picks one scheme code, the alphabetically first, as cfeesmaincodeaudit.
            loStringBuilder += "  group by tblcdslclbilldata.nfirmnumber, tblcdslclbilldata.dtransactiondate,                          ";      
            loStringBuilder += "           tblcdslclbilldata.cclientboid, tblcdslclbilldata.ntransactiontype,                          ";
            loStringBuilder += "           tblcdslclbilldata.cisincode, tblcdslclbilldata.ncdsltransactionno,                          ";
            loStringBuilder += "           tblcdslclbilldata.ccountersettlementid, tblcdslclbilldata.ncdsltradeno,                     ";
            loStringBuilder += "           tblcdslclbilldata.ntransactionstatuscode, tblcdslclbilldata.ntransactioncode,               ";
            loStringBuilder += "           tblcdslclbilldata.nfeescode)                                                                ";


            // The main select combines client, scheme window, free-instruction count, transaction
            // rate and bill number, fee terms, and the audited scheme code from the CTE.
            loStringBuilder += "select tblcdslclmast.cclientboid,tblcdslclmast.cclientname, tblcdslcustfee.cfeesmaincode, tblcdslcustfee.dfromdate, ";
            loStringBuilder += "       tblcdslcustfee.dtodate, tblcdslclientfreeinst.ninstructionover,          ";
            loStringBuilder += "       tblcdsltrnhistorynew.dtransactiondate, tblcdsltrnhistorynew.nrateapplied,";
            loStringBuilder += "       tblcdsltrnhistorynew.nbillnumber, tblcdsltrnhistorynew.cfreeinstruction, ";
            loStringBuilder += "       tblcdslclfees.nfixedamount,tblcdslclfees.namccode,tblcdslclfees.nfreeinstructions as NFEESCHEMFREEINSTRUCTIONS,tblcdslclfees.choldingcheck,tblcdslclbill.cfeesmaincodeaudit, ";
            loStringBuilder += " tblcdsltrnhistorynew.ntransactiontype, tblcdsltrnhistorynew.cisincode, ";
            loStringBuilder += " tblcdsltrnhistorynew.ncdsltransactionno, tblcdsltrnhistorynew.ccountersettlementid, ";
            loStringBuilder += " tblcdsltrnhistorynew.ncdsltradeno, tblcdsltrnhistorynew.ntransactionstatuscode, ";
            loStringBuilder += " tblcdsltrnhistorynew.ntransactioncode  ";

            loStringBuilder += "  from tblcdslclmast, tblcdslclientfreeinst, tblcdslcustfee, tblcdsltrnhistorynew, tblcdslclfees,tblcdslclbill ";
            loStringBuilder += " where tblcdslclmast.cclientboid = tblcdslcustfee.cclientboid                       ";
            loStringBuilder += "   and tblcdslclmast.nfirmnumber = tblcdslcustfee.nfirmnumber                       ";
            loStringBuilder += "   and tblcdslclmast.cclientboid = tblcdslclientfreeinst.cclientboid                ";
            loStringBuilder += "   and tblcdslclmast.nfirmnumber = tblcdslclientfreeinst.nfirmnumber                ";
            loStringBuilder += string.Format("    and tblcdslclientfreeinst.nfeescode = {0} ", vfeescode);
            // A transaction counts only when its date lies in the client's scheme window, in the
            // report range, and in the fee definition's own date window.
            loStringBuilder += "   and tblcdsltrnhistorynew.dtransactiondate between tblcdslcustfee.dfromdate and   ";
            loStringBuilder += "       tblcdslcustfee.dtodate                                                       ";
            loStringBuilder += "   and tblcdslclmast.cclientboid = tblcdsltrnhistorynew.cclientboid                 ";
            loStringBuilder += "   and tblcdslclmast.nfirmnumber = tblcdsltrnhistorynew.nfirmnumber                 ";
            loStringBuilder += string.Format("   and tblcdsltrnhistorynew.dtransactiondate  >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
            loStringBuilder += string.Format("   and tblcdsltrnhistorynew.dtransactiondate  <=  to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
            loStringBuilder += "   and tblcdslcustfee.nfirmnumber = tblcdslclfees.nfirmnumber                       ";
            loStringBuilder += "   and tblcdslcustfee.cfeesmaincode = tblcdslclfees.cfeesmaincode                   ";
            loStringBuilder += "    and tblcdsltrnhistorynew.dtransactiondate between tblcdslclfees.dfromdate and   ";
            loStringBuilder += "       tblcdslclfees.dtodate                                                        ";
            // The fee code is required to match in tblcdslclfees and tblcdsltrnhistorynew here,
            // and in tblcdslclientfreeinst above.
            loStringBuilder += string.Format("   and tblcdslclfees.nfeescode = {0} ", vfeescode);
            loStringBuilder += string.Format("   and tblcdsltrnhistorynew.nfeescode ={0} ", vfeescode);
            loStringBuilder += string.Format("   and tblcdslclmast.nfirmnumber ={0} ", vFirmnumber);
            // EXISTS keeps clients that have at least one scheme row. With vFeesscheme given, that
            // row's scheme code must start with the value.
            loStringBuilder += "   and exists (select 'x'                                                           ";
            loStringBuilder += "          from tblcdslcustfee h                                                     ";
            loStringBuilder += "         where tblcdslclmast.cclientboid = h.cclientboid                            ";
            loStringBuilder += "           and tblcdslclmast.nfirmnumber = h.nfirmnumber                            ";
            if (!string.IsNullOrWhiteSpace(vFeesscheme))
            {
                // LIKE with a trailing % is a prefix match, so a % or _ inside vFeesscheme also
                // acts as a wildcard.
                loStringBuilder += string.Format("     and h.cfeesmaincode like '{0}%'", EscapeQuote(vFeesscheme));
            }
            loStringBuilder += "        )                                                                           ";
            if (!string.IsNullOrWhiteSpace(vClientcode))
            {
                loStringBuilder += string.Format("    and tblcdslclmast.cclientboid='{0}' ", EscapeQuote(vClientcode));
            }
            // An explicit branch code and the branch-login restriction can both apply. A client
            // must then pass both.
            if (!string.IsNullOrWhiteSpace(vBranchcode))
            {
                loStringBuilder += string.Format("  And TBLCDSLCLMAST.cBranchcode = '{0}' ", EscapeQuote(vBranchcode));
            }
            if (vIsBranch == true)
            {
                loStringBuilder += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' ", EscapeQuote(vFinancialyear), vFirmnumber, EscapeQuote(vUsername));
                loStringBuilder += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeQuote(vUsername));
            }
            // The (+) marks make this an outer join to the CTE: transactions with no matching
            // audit row still appear, with cfeesmaincodeaudit null.
            loStringBuilder += "  and tblcdsltrnhistorynew.nfirmnumber = tblcdslclbill.nfirmnumber(+)                                         ";
            loStringBuilder += "  and tblcdsltrnhistorynew.dtransactiondate = tblcdslclbill.dtransactiondate(+)                                        ";
            loStringBuilder += "  and tblcdsltrnhistorynew.cclientboid = tblcdslclbill.cclientboid(+)                                                  ";
            loStringBuilder += "  and tblcdsltrnhistorynew.ntransactiontype = tblcdslclbill.ntransactiontype(+)                                        ";
            loStringBuilder += "  and tblcdsltrnhistorynew.cisincode = tblcdslclbill.cisincode(+)                                                      ";
            loStringBuilder += "  and tblcdsltrnhistorynew.ncdsltransactionno = tblcdslclbill.ncdsltransactionno(+)                                    ";
            // Both settlement IDs are right-padded with spaces to 13 characters before comparing,
            // so 'AB' and 'AB' followed by trailing spaces match. rpad also cuts longer values to
            // 13 characters, and a null ID gives null and never matches.
            loStringBuilder += "  and rpad(tblcdsltrnhistorynew.CCOUNTERSETTLEMENTID,13,' ') =rpad(tblcdslclbill.CCOUNTERSETTLEMENTID(+),13,' ')       ";
            loStringBuilder += "  and tblcdsltrnhistorynew.ncdsltradeno = tblcdslclbill.ncdsltradeno(+)                                                ";
            loStringBuilder += "  and tblcdsltrnhistorynew.ntransactionstatuscode = tblcdslclbill.ntransactionstatuscode(+)                            ";
            loStringBuilder += "  and tblcdsltrnhistorynew.ntransactioncode = tblcdslclbill.ntransactioncode(+)                                        ";
            loStringBuilder += "  and tblcdsltrnhistorynew.nfeescode = tblcdslclbill.nfeescode(+)  ";
            // Rows are grouped by client and in date order within each client.
            loStringBuilder += " order by tblcdslclmast.cclientboid, tblcdsltrnhistorynew.dtransactiondate          ";
            lcErrorMessage = "OK";
            return ExecuteDataTable(loStringBuilder.ToString());
        }

        #endregion

          /// <summary>
          /// Lists distinct branch codes and names of clients with holding records on vHolddate,
          /// sorted by branch name. It can be narrowed to one branch or to the operator's permitted
          /// branches.
          /// </summary>
          public DataTable GetListForBranch(long vFirmnumber, DateTime vHolddate, string vBranch, string vBranchLogin, string vUsername, string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder loStringBuilder = new StringBuilder();
            string by = string.Empty;
            try
            {
                // An empty or blank vBranch adds no branch filter. The condition is kept in by and
                // appended after the fixed joins.
                if (!string.IsNullOrWhiteSpace(vBranch))
                {
                    by += string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", EscapeQuote(vBranch));
                }
                loStringBuilder.AppendLine(" select distinct tblcdslbrmast.cbranchcode as cbranchcode, tblcdslbrmast.cbranchname ");
                loStringBuilder.AppendLine(" from TBLCDSLCLHOLDINGDATESNEW, TBLCDSLCLMAST, tblcdslbrmast ");
                loStringBuilder.AppendFormat(" where TBLCDSLCLHOLDINGDATESNEW.nfirmnumber = {0} ", vFirmnumber);
                loStringBuilder.AppendLine(" and TBLCDSLCLHOLDINGDATESNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loStringBuilder.AppendLine(" and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loStringBuilder.AppendFormat(" and TBLCDSLCLHOLDINGDATESNEW.dholdingdate =to_date('{0}','dd/mm/yyyy') ", vHolddate.ToString("dd/MM/yyyy"));
                loStringBuilder.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                loStringBuilder.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                loStringBuilder.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                loStringBuilder.AppendFormat(" and tblcdslbrmast.nfirmnumber = {0} ", vFirmnumber);
                if (!string.IsNullOrWhiteSpace(by))
                {
                    loStringBuilder.AppendFormat("{0}", by);
                }
                // vBranchLogin must be exactly "Y". Both this filter and the one from by can
                // apply, and they must come before ORDER BY.
                if (vBranchLogin == "Y")
                {
                    loStringBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeQuote(vFinancialyear), vFirmnumber, EscapeQuote(vUsername));
                    loStringBuilder.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeQuote(vUsername));
                }
                loStringBuilder.AppendLine(" order by tblcdslbrmast.cbranchname ");
                lcErrorMessage = "OK";
                return ExecuteDataTable(loStringBuilder.ToString());
            }
            catch (Exception ex)
            {
                // The same error pattern as the other methods: stack trace, optional query text,
                // then rethrow.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loStringBuilder.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a SQL string literal.
        /// </summary>
        private static string EscapeQuote(string value)
        {
            // A null input returns null. string.Format renders null as an empty string, so a null
            // vUsername yields cOperator=''. For example, AB'C becomes AB''C.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
