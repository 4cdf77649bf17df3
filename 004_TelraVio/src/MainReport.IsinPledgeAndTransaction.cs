/*
 * Builds Oracle SQL for ISIN pick-lists and ISIN-level reports over pledge details and transaction
 * history, runs it through the inherited ExecuteDataTable and returns the table. Each method first
 * collects optional branch, group, family and ISIN filters into one string of " and ..." clauses.
 * It adds the client master table to the FROM list when a filter or branch-login restriction needs
 * it, then appends the fixed joins, date bounds and ordering. On failure each method writes the
 * stack trace into the ref message, plus the query when lbReturnError is set, and rethrows.
 * GetDataForIsinTransaction has IsinTranstquery build its statement in two halves.
 */
using System;

namespace TelraVio
{
    using System.Collections.Generic;
    using System.Data;
    using System.Text;

    public partial class MainReport : ValidateConnection
    {

        /// <summary>
        /// Lists each distinct ISIN code and short name that has an IPO-described, included,
        /// positive-quantity transaction on exactly vHolddate for the firm, ordered by short name.
        /// Unlike the other list methods it has no branch-login restriction, so the client master
        /// is joined only when a branch or family filter is given.
        /// </summary>
        public DataTable GetListForIsinIPO(long vFirmnumber, DateTime vHolddate, string vIsincode, string vBranch, string vFamilyFrom, string vFamilyTo, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();
            var strWhereClassForAll = string.Empty;
            var lsFilterCondition = string.Empty;

            try
            {
                // Filter clauses are collected before the query is written so that the later FROM
                // and join steps can test whether any client-master column is referenced.
                if (!string.IsNullOrWhiteSpace(vBranch))
                {
                    strWhereClassForAll = strWhereClassForAll + string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", EscapeSqlText(vBranch));
                }

                // The family range applies only when both bounds are non-blank; a single bound is
                // ignored. Comparison is string order, so 'A10' falls between 'A1' and 'A2'.
                if (!string.IsNullOrWhiteSpace(vFamilyFrom) && !string.IsNullOrWhiteSpace(vFamilyTo))
                {
                    strWhereClassForAll = strWhereClassForAll + string.Format(" and ( TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}' ) ", EscapeSqlText(vFamilyFrom), EscapeSqlText(vFamilyTo));
                }

                lcQuery.AppendLine("select distinct (TBLCDSLISIN.cisincode) as cisincode, TBLCDSLISIN.cisinshortname ");
                lcQuery.AppendLine("from TBLCDSLTRNHISTORYNEW, TBLCDSLISIN  ");

                // The client master is added to FROM only when a filter refers to it, and the
                // matching join predicate below is guarded by the same test; without that join
                // every history row would pair with every client row.
                if (!string.IsNullOrWhiteSpace(strWhereClassForAll))
                {
                    lcQuery.AppendLine(" ,TBLCDSLCLMAST ");
                }


                lcQuery.AppendFormat(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmnumber);
                lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");

                if (!string.IsNullOrWhiteSpace(strWhereClassForAll))
                {
                    lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid  ");
                }

                // The C# pattern dd/MM/yyyy writes the day, month and four-digit year in the order
                // that the Oracle mask dd/mm/yyyy reads them (Oracle mm is month). to_date yields
                // midnight, so this equality matches only dates stored without a time part.
                lcQuery.AppendFormat("and TBLCDSLTRNHISTORYNEW.dtransactiondate = to_date('{0}','dd/mm/yyyy') ", vHolddate.ToString("dd/MM/yyyy"));
                // upper() makes the description match case-insensitive; '%IPO%' matches those
                // three letters anywhere in the text, not only as a separate word.
                lcQuery.AppendFormat("and (upper(TBLCDSLTRNHISTORYNEW.ccdsldescription) like '%INITIAL PUBLIC%' or upper(TBLCDSLTRNHISTORYNEW.ccdsldescription) like '%IPO%')   ");
                lcQuery.AppendFormat("and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");

                lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.nquantity > 0 ");

                if (!string.IsNullOrWhiteSpace(vIsincode))
                {
                    lcQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", EscapeSqlText(vIsincode));
                }

                // Filters are appended after the join predicates, and their leading ' and '
                // continues the WHERE chain, so they may reference TBLCDSLCLMAST columns.
                if (!string.IsNullOrWhiteSpace(strWhereClassForAll))
                {
                    lcQuery.AppendFormat("{0}", strWhereClassForAll);
                }

                lcQuery.AppendLine(" order by TBLCDSLISIN.cisinshortname  ");

                // The message is set before execution; if ExecuteDataTable throws, the catch
                // replaces it.
                lcErrorMessage = "OK";
                return this.ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                // lcErrorMessage is a ref parameter, so the caller still sees this text after the
                // rethrow below propagates the exception.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();

                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }

                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Returns one row per pledge group (date, sequence number, pledgor, client name, pledgee,
        /// expiry, subtype) for a single ISIN, with pledge date between vFromDate and vToDate
        /// inclusive and the pledge value summed per group. vIsinCode is always added as an
        /// equality filter, so it is required here rather than optional.
        /// </summary>
        public DataTable GetDataForIsinPledge(int vFirmNumber, DateTime vFromDate, DateTime vToDate, bool IsShowValueation, DateTime vMarketdate, string vBranch, string vGroup, string vFamilyFrom, string vFamilyTo, string vIsinCode, string IsBranchLogin, string UserName, string Financialyear, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();
            var strWhereClassForAll = string.Empty;
            var strQuery = string.Empty;
            var todateStr = System.DateTime.Now;

            try
            {
                if (!string.IsNullOrWhiteSpace(vBranch))
                {
                    strWhereClassForAll = strWhereClassForAll + string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlText(vBranch));
                }

                if (!string.IsNullOrWhiteSpace(vGroup))
                {
                    strWhereClassForAll = strWhereClassForAll + string.Format(" And TBLCDSLCLMAST.CGROUPCODE = '{0}' ", EscapeSqlText(vGroup));
                }

                // The opening parenthesis written by the first fragment is closed by the second,
                // so the two lines must stay together. The non-short-circuit & gives the same
                // result as && for two bools.
                if (!string.IsNullOrWhiteSpace(vFamilyFrom) & !string.IsNullOrWhiteSpace(vFamilyTo))
                {
                    strWhereClassForAll = strWhereClassForAll + string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlText(vFamilyFrom));
                    strWhereClassForAll = strWhereClassForAll + string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlText(vFamilyTo));
                }

                // With valuation on, the pledge value is recomputed from quantity times a database
                // closing-rate call instead of using the stored nPledgevalue.
                if (IsShowValueation)
                {
                    // Reads the firm's two parameter values that are passed on to the rate call.
                    // Rows[0] requires at least one parameter row for the firm; with none it
                    // throws and the catch below handles it.
                    strQuery = string.Format("select TBLCDSLPARAMETER.cgetfacevalue,TBLCDSLPARAMETER.cgetlastclrate from TBLCDSLPARAMETER where nfirmnumber= {0} ", vFirmNumber);
                    var Datatables = new DataTable();
                    Datatables = this.ExecuteDataTable(strQuery.ToString());
                    var cgetfacevalue = Datatables.Rows[0]["cgetfacevalue"].ToString();
                    var cgetlastclrate = Datatables.Rows[0]["cgetlastclrate"].ToString();

                    lcQuery.AppendLine(" Select distinct TBLCDSLPLEDGEDTL.dDateofpledge,TBLCDSLPLEDGEDTL.nPledgesequenceno,TBLCDSLPLEDGEDTL.cPledgorboid, ");
                    lcQuery.AppendLine(" TBLCDSLCLMAST.cClientname,  ");
                    // nvl counts a null quantity as 0. The rate call gets only fixed arguments
                    // (ISIN, market date and the two parameter values), so each group's value is
                    // its summed quantity times one rate, for example 150 units at a rate of 20
                    // give 3000.
                    lcQuery.AppendFormat("sum(nvl(TBLCDSLPLEDGEDTL.nQuantity,0))*dpcdsl.closingrate('{0}','{1}','{2}','{3}').getrate()  as nPledgevalue, ", EscapeSqlText(vIsinCode), vMarketdate.ToString("dd/MM/yyyy"), cgetfacevalue, cgetlastclrate);
                    lcQuery.AppendLine("TBLCDSLPLEDGEDTL.cPledgeeboid,TBLCDSLPLEDGEDTL.dPledgeexpdate, ");
                    lcQuery.AppendLine(" TBLCDSLPLSUBTYPEBACKOFF.cPledgesubtype  ");
                }
                else
                {
                    // Both branches select the same columns in the same order, so the shared FROM,
                    // WHERE and GROUP BY below fit either one.
                    lcQuery.AppendLine(" Select distinct TBLCDSLPLEDGEDTL.dDateofpledge,TBLCDSLPLEDGEDTL.nPledgesequenceno,TBLCDSLPLEDGEDTL.cPledgorboid, ");
                    lcQuery.AppendLine(" TBLCDSLCLMAST.cClientname, sum(TBLCDSLPLEDGEDTL.nPledgevalue) as nPledgevalue,TBLCDSLPLEDGEDTL.cPledgeeboid,TBLCDSLPLEDGEDTL.dPledgeexpdate, ");
                    lcQuery.AppendLine(" TBLCDSLPLSUBTYPEBACKOFF.cPledgesubtype  ");
                }

                // Comma joins resolved by the predicates below: client master by firm and pledgor
                // BO id, subtype lookup by pledge code and sub code.
                lcQuery.AppendLine(" From TBLCDSLPLEDGEDTL TBLCDSLPLEDGEDTL,TBLCDSLCLMAST TBLCDSLCLMAST,TBLCDSLPLSUBTYPEBACKOFF TBLCDSLPLSUBTYPEBACKOFF ");
                lcQuery.AppendLine(" Where TBLCDSLCLMAST.nFirmnumber = TBLCDSLPLEDGEDTL.nFirmnumber ");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.cClientboid = TBLCDSLPLEDGEDTL.cPledgorboid ");
                // Rows with sequence number 0 or below are excluded; GetListForIsinPledge applies
                // the same condition when building the ISIN list.
                lcQuery.AppendLine(" and TBLCDSLPLEDGEDTL.nPledgesequenceno > 0 ");
                lcQuery.AppendLine(" and TBLCDSLPLEDGEDTL.cPledgecode = TBLCDSLPLSUBTYPEBACKOFF.cPledgecode ");
                lcQuery.AppendLine("and TBLCDSLPLEDGEDTL.cPledgesubcode = TBLCDSLPLSUBTYPEBACKOFF.cPledgeSubcode ");
                lcQuery.AppendFormat(" and TBLCDSLPLEDGEDTL.nFirmnumber = {0} ", vFirmNumber);
                lcQuery.AppendFormat(" and TBLCDSLPLEDGEDTL.cIsincode = '{0}' ", EscapeSqlText(vIsinCode));
                // Both date bounds are inclusive.
                lcQuery.AppendFormat(" and TBLCDSLPLEDGEDTL.dDateofpledge >= to_date('{0}','dd/MM/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" and TBLCDSLPLEDGEDTL.dDateofpledge <= to_date('{0}','dd/MM/yyyy') ", vToDate.ToString("dd/MM/yyyy"));

                if (!string.IsNullOrWhiteSpace(strWhereClassForAll))
                {
                    lcQuery.AppendFormat("{0}", strWhereClassForAll);
                }

                // Branch-login users see only branches linked to the operator: those in
                // tblCdslInetuser for the financial year and firm, united with sub-branches in
                // TBLCDSLIESUBBRANCH flagged Callowdplogin='Y'. The parenthesis opened in the
                // first fragment closes at the end of the second, and only the exact string "Y"
                // turns this on.
                if (IsBranchLogin == "Y")
                {
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(Financialyear), vFirmNumber, EscapeSqlText(UserName));
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmNumber, EscapeSqlText(UserName));
                }

                // GROUP BY lists every selected non-aggregate column; a column added to either
                // select list above must be added here as well.
                lcQuery.AppendLine(" group by TBLCDSLPLEDGEDTL.dDateofpledge,  ");
                lcQuery.AppendLine(" TBLCDSLPLEDGEDTL.nPledgesequenceno, ");
                lcQuery.AppendLine(" TBLCDSLPLEDGEDTL.cPledgorboid,      ");
                lcQuery.AppendLine(" TBLCDSLCLMAST.cClientname,          ");
                lcQuery.AppendLine(" TBLCDSLPLEDGEDTL.cPledgeeboid,      ");
                lcQuery.AppendLine(" TBLCDSLPLEDGEDTL.dPledgeexpdate,    ");
                lcQuery.AppendLine(" TBLCDSLPLSUBTYPEBACKOFF.cPledgesubtype ");
                lcQuery.AppendLine(" order by TBLCDSLPLEDGEDTL.dDateofpledge,TBLCDSLPLEDGEDTL.nPledgesequenceno ");

                lcErrorMessage = "OK";
                // On success with lbReturnError the message carries the query text after 'OK '. It
                // is written before execution, so a failure still replaces it in the catch.
                if (lbReturnError)
                {
                    lcErrorMessage = "OK " + lcQuery.ToString();
                }
                return this.ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();

                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }

                throw;
            }
        }

        /// <summary>
        /// Lists distinct firm, ISIN code and short name for pledges dated within the inclusive
        /// range with sequence number above 0. vSortOrder 0 orders by short name; any other value,
        /// such as 1 or -1, orders by ISIN code.
        /// </summary>
        public DataTable GetListForIsinPledge(long vFirmnumber, DateTime vFromDate, DateTime vToDate, string vIsincode, string vBranch, string vFamilyFrom, string vFamilyTo, int vSortOrder, string IsBranchLogin, string UserName, string Financialyear, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();
            var strWhereClassForAll = string.Empty;
            var lsFilterCondition = string.Empty;

            try
            {
                if (!string.IsNullOrWhiteSpace(vBranch))
                {
                    strWhereClassForAll = strWhereClassForAll + string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", EscapeSqlText(vBranch));
                }

                if (!string.IsNullOrWhiteSpace(vFamilyFrom) && !string.IsNullOrWhiteSpace(vFamilyTo))
                {
                    strWhereClassForAll = strWhereClassForAll + string.Format(" and ( TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}' ) ", EscapeSqlText(vFamilyFrom), EscapeSqlText(vFamilyTo));
                }


                lcQuery.AppendLine("select distinct TBLCDSLPLEDGEDTL.nFirmnumber,TBLCDSLPLEDGEDTL.cIsincode as cisincode, TBLCDSLISIN.cisinshortname ");
                lcQuery.AppendLine("from TBLCDSLPLEDGEDTL, TBLCDSLISIN ");

                // Branch login also needs the client master, because its restriction tests
                // TBLCDSLCLMAST.cbranchcode even when no other filter is set.
                if (!string.IsNullOrWhiteSpace(strWhereClassForAll) || IsBranchLogin == "Y")
                {
                    lcQuery.AppendLine(" ,TBLCDSLCLMAST ");
                }

                lcQuery.AppendFormat(" where TBLCDSLPLEDGEDTL.nfirmnumber = {0} ", vFirmnumber);
                lcQuery.AppendLine(" and TBLCDSLPLEDGEDTL.cisincode = TBLCDSLISIN.cisincode ");
                lcQuery.AppendFormat(" and  ( TBLCDSLPLEDGEDTL.dDateofpledge >= to_date('{0}','dd/mm/yyyy') and TBLCDSLPLEDGEDTL.dDateofpledge <= to_date('{1}','dd/mm/yyyy')  ) ", vFromDate.ToString("dd/MM/yyyy"), vToDate.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" And TBLCDSLPLEDGEDTL.nPledgesequenceno > 0 ");

                if (!string.IsNullOrWhiteSpace(strWhereClassForAll) || IsBranchLogin == "Y")
                {
                    lcQuery.AppendLine(" and TBLCDSLPLEDGEDTL.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLPLEDGEDTL.cclientboid=TBLCDSLCLMAST.cclientboid  ");
                }

                // A blank vIsincode lists every ISIN in range; a value narrows the list to that
                // one code.
                if (!string.IsNullOrWhiteSpace(vIsincode))
                {
                    lcQuery.AppendFormat(" and TBLCDSLPLEDGEDTL.cisincode = '{0}' ", EscapeSqlText(vIsincode));
                }

                if (!string.IsNullOrWhiteSpace(strWhereClassForAll))
                {
                    lcQuery.AppendFormat("{0}", strWhereClassForAll);
                }
                if (IsBranchLogin == "Y")
                {

                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(Financialyear), vFirmnumber, EscapeSqlText(UserName));
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeSqlText(UserName));
                }
                if (vSortOrder == 0)
                {
                    lcQuery.AppendLine(" order by TBLCDSLISIN.cisinshortname  ");
                }
                else
                {
                    lcQuery.AppendLine(" order by TBLCDSLPLEDGEDTL.cIsincode   ");
                }


                lcErrorMessage = "OK";
                return this.ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();

                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }

                throw;
            }
        }

        /// <summary>
        /// Lists distinct ISIN code and short name from included transaction history between the
        /// two dates inclusive, limited to transaction types above 0 or exactly -99 or -1. IsPoa
        /// adds the same IPO description filter that GetListForIsinIPO uses.
        /// </summary>
        public DataTable GetListForIsinTran(long vFirmnumber, DateTime vStartBillDate, DateTime vEndBillDate, string vIsincode, string vBranch, string vFamilyFrom, string vFamilyTo, string IsBranchLogin, string UserName, string Financialyear, bool IsPoa, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();
            var strWhereClassForAll = string.Empty;
            var lsFilterCondition = string.Empty;

            try
            {
                if (!string.IsNullOrWhiteSpace(vBranch))
                {
                    strWhereClassForAll = strWhereClassForAll + string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", EscapeSqlText(vBranch));
                }

                if (!string.IsNullOrWhiteSpace(vFamilyFrom) && !string.IsNullOrWhiteSpace(vFamilyTo))
                {
                    strWhereClassForAll = strWhereClassForAll + string.Format(" and ( TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}' ) ", EscapeSqlText(vFamilyFrom), EscapeSqlText(vFamilyTo));
                }

                lcQuery.AppendLine("select distinct (TBLCDSLISIN.cisincode) as cisincode, TBLCDSLISIN.cisinshortname ");
                lcQuery.AppendLine("from TBLCDSLTRNHISTORYNEW, TBLCDSLISIN ");

                if (!string.IsNullOrWhiteSpace(strWhereClassForAll) || IsBranchLogin == "Y")
                {
                    lcQuery.AppendLine(" ,TBLCDSLCLMAST ");
                }

                lcQuery.AppendFormat(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmnumber);
                lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");

                if (!string.IsNullOrWhiteSpace(strWhereClassForAll) || IsBranchLogin == "Y")
                {
                    lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid  ");
                }

                lcQuery.AppendFormat(" and ( TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{0}','dd/mm/yyyy') and  TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{1}','dd/mm/yyyy') ) ", vStartBillDate.ToString("dd/MM/yyyy"), vEndBillDate.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
                // The same type condition appears in the history part built by IsinTranstquery.
                lcQuery.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype>0 or TBLCDSLTRNHISTORYNEW.ntransactiontype=-99 or TBLCDSLTRNHISTORYNEW.ntransactiontype=-1) ");

                if (IsPoa)
                {
                    lcQuery.AppendFormat(" and (upper(TBLCDSLTRNHISTORYNEW.ccdsldescription) like '%INITIAL PUBLIC%' or upper(TBLCDSLTRNHISTORYNEW.ccdsldescription) like '%IPO%')   ");
                }

                if (!string.IsNullOrWhiteSpace(vIsincode))
                {
                    lcQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", EscapeSqlText(vIsincode));
                }

                if (!string.IsNullOrWhiteSpace(strWhereClassForAll))
                {
                    lcQuery.AppendFormat("{0}", strWhereClassForAll);
                }
                if (IsBranchLogin == "Y")
                {

                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(Financialyear), vFirmnumber, EscapeSqlText(UserName));
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeSqlText(UserName));
                }
                lcQuery.AppendLine(" order by TBLCDSLISIN.cisinshortname  ");

                lcErrorMessage = "OK";

                // Here no space separates "OK" from the query text.
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + lcQuery.ToString();
                }
                return this.ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();

                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Produces the detailed ISIN transaction report: per-client history rows in the date range
        /// and, unless IsIPO is set, opening-balance rows from holdings, with address and group
        /// details. The flag/value pairs choose which ISIN filters apply. IsAllHold controls
        /// whether opening balances are limited to client and ISIN pairs that moved in the period.
        /// </summary>
        public DataTable GetDataForIsinTransaction(long vFirmnumber, DateTime vStartTrandate, DateTime vEndTrandate, string vBranch, string vFamilyFromCode, string vFamilyToCode, bool IsAlpha, string vIsinFromName, string vIsinToName, bool IsCode, string vIsinFromCode, string vIsinToCode, bool IsNone, string vIsinUds, bool IsAllHold, bool IsIPO, string IsBranchLogin, string UserName, string Financialyear, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();
            var strWhereClassForAll = string.Empty;
            var lsFilterCondition = string.Empty;

            try
            {
                StringBuilder sbHistQuery = new StringBuilder();
                StringBuilder sbTransactionQuery = new StringBuilder();
                string strWhereClassForISINTransaction = string.Empty;

                // All filters go into one string that IsinTranstquery appends inside each union
                // branch. It may therefore reference only TBLCDSLCLMAST and TBLCDSLISIN, which
                // every branch joins.
                if (!string.IsNullOrWhiteSpace(vBranch))
                {
                    strWhereClassForISINTransaction = strWhereClassForISINTransaction + String.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlText(vBranch));
                }

                if ((!string.IsNullOrWhiteSpace(vFamilyFromCode) & !string.IsNullOrWhiteSpace(vFamilyToCode)))
                {
                    strWhereClassForISINTransaction = strWhereClassForISINTransaction + String.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlText(vFamilyFromCode));
                    strWhereClassForISINTransaction = strWhereClassForISINTransaction + String.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlText(vFamilyToCode));
                }

                // Each ISIN selection mode is checked against its own flag. If several flags are
                // true with values present, their conditions are ANDed; a flag with blank bounds
                // adds nothing.
                if ((!string.IsNullOrWhiteSpace(vIsinFromName) & !string.IsNullOrWhiteSpace(vIsinToName) & IsAlpha == true))
                {
                    strWhereClassForISINTransaction = strWhereClassForISINTransaction + String.Format(" And (TBLCDSLISIN.cisinshortname >= '{0}' ", EscapeSqlText(vIsinFromName));
                    strWhereClassForISINTransaction = strWhereClassForISINTransaction + String.Format(" And TBLCDSLISIN.cisinshortname <= '{0}' )", EscapeSqlText(vIsinToName));
                }

                if ((!string.IsNullOrWhiteSpace(vIsinFromCode) & !string.IsNullOrWhiteSpace(vIsinToCode) & IsCode == true))
                {
                    strWhereClassForISINTransaction = strWhereClassForISINTransaction + String.Format(" And (TBLCDSLISIN.cisincode >= '{0}' ", EscapeSqlText(vIsinFromCode));
                    strWhereClassForISINTransaction = strWhereClassForISINTransaction + String.Format(" And TBLCDSLISIN.cisincode <= '{0}' )", EscapeSqlText(vIsinToCode));
                }

                // vIsinUds is turned into an IN list by BuildSqlTextList and is used only when
                // IsNone is true.
                if ((!string.IsNullOrWhiteSpace(vIsinUds) & IsNone == true))
                {
                    strWhereClassForISINTransaction = strWhereClassForISINTransaction + string.Format(" And  TBLCDSLISIN.cisincode in {0} ", BuildSqlTextList(vIsinUds));
                }
                // The operator branch restriction used elsewhere, appended here to the shared
                // condition string so that it lands inside each union branch.
                if (IsBranchLogin == "Y")
                {

                    strWhereClassForISINTransaction = strWhereClassForISINTransaction + string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(Financialyear), vFirmnumber, EscapeSqlText(UserName));
                    strWhereClassForISINTransaction = strWhereClassForISINTransaction + string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeSqlText(UserName));
                }
                // The same condition string is passed for both condition parameters. Dates go as
                // dd/MM/yyyy text because IsinTranstquery embeds them in to_date calls with that
                // mask.
                IsinTranstquery(sbHistQuery, sbTransactionQuery, strWhereClassForISINTransaction, strWhereClassForISINTransaction, vFirmnumber, vStartTrandate.ToString("dd/MM/yyyy"), vEndTrandate.ToString("dd/MM/yyyy"), IsAllHold, IsIPO);
                // lcQuery is only filled for the error message. The statement actually run is the
                // history part followed by the transaction part, and it is valid SQL only when
                // joined in that order.
                lcQuery.Append(sbHistQuery.ToString()).Append(sbTransactionQuery.ToString());

                lcErrorMessage = "OK";

                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + sbHistQuery.ToString() + sbTransactionQuery.ToString();
                }
                return this.ExecuteDataTable(sbHistQuery.ToString() + sbTransactionQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();

                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }
    }
}
