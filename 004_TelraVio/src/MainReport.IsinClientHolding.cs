/*
 * Builds Oracle SQL for a report of client holdings per ISIN on a given holding date, and a
 * companion lookup of the ISINs held on that date. GetDataForIsinClientholdingquery first reads
 * the firm's face-value and last-closing-rate settings and collects optional client and ISIN
 * conditions into one filter string. vIsnewrate then picks one of two query shapes: a flat grouped
 * join priced through dpcdsl.closingrate, or a WITH query that computes one rate per ISIN in a CTE
 * and sums holdings in an inline view. That query and a notes query go to ExecuteQueryUsingThread
 * under fixed table names, and loDataSet is returned. ToNumberList and ToLiteralList normalise the
 * holding-type and ISIN-list inputs before they are spliced into IN clauses, and both public
 * methods report through the ref lcErrorMessage and rethrow any exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {

        /// <summary>
        /// Turns a comma-separated list of holding-type codes into a canonical list of integers for
        /// an IN clause. Each item is parsed as an invariant-culture int and printed back, so "
        /// '1', 2 ,'3'" becomes "1,2,3". An item that is not an integer after stripping makes
        /// int.Parse throw, and the exception propagates to the caller's catch block. This includes
        /// an empty item, as in "1,,2", and an empty input. A null value throws at Split.
        /// </summary>
        private static string ToNumberList(string value)
        {
            List<string> items = new List<string>();
            foreach (string item in value.Split(','))
            {
                // Trim, then Trim('\''), then Trim handles spaces on both sides of the quotes, so
                // "' 5 '" becomes "5". Trim('\'') removes every leading and trailing quote, so
                // "''5''" also yields 5.
                items.Add(int.Parse(item.Trim().Trim('\'').Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", items);
        }

        /// <summary>
        /// Rebuilds a user-typed ISIN list as a parenthesised list of quoted literals. The rest is
        /// split on commas and each item is trimmed. An item wrapped in single quotes loses them
        /// and has doubled quotes collapsed, then every item goes through EscapeSqlLiteral and is
        /// quoted again. For example "(A1, 'B2')" and "A1,B2" both yield the items A1 and B2, each
        /// escaped and quoted inside "(...)". Splitting happens before quotes are examined, so an
        /// item cannot carry a comma, and an empty item becomes an empty quoted literal.
        /// </summary>
        private static string ToLiteralList(string value)
        {
            string list = value.Trim();
            // Only a balanced outer pair is removed. In "(A1,B2" the "(" is kept and becomes part
            // of the first code.
            if (list.StartsWith("(") && list.EndsWith(")"))
            {
                list = list.Substring(1, list.Length - 2);
            }
            List<string> items = new List<string>();
            foreach (string item in list.Split(','))
            {
                string code = item.Trim();
                // The length check keeps a lone "'" from counting as both opening and closing
                // quote, which would make Substring's length -1. Such an item is passed to
                // EscapeSqlLiteral as it is.
                if (code.Length >= 2 && code.StartsWith("'") && code.EndsWith("'"))
                {
                    // Collapsing "''" to "'" turns a value written in SQL quoting back into its
                    // plain text before it is passed to EscapeSqlLiteral.
                    code = code.Substring(1, code.Length - 2).Replace("''", "'");
                }
                items.Add("'" + EscapeSqlLiteral(code) + "'");
            }
            return "(" + string.Join(",", items) + ")";
        }

        /// <summary>
        /// Returns loDataSet after ExecuteQueryUsingThread has run two queries: holdings under the
        /// table name TBLCDSLISINHold and the firm's notes under TBLCDSLREPORTNote. vIsnewrate
        /// picks the query shape and vSortorder picks the leading sort key. Each ISIN filter has an
        /// enabling flag: vAlpha for the name range, vCode for the code range and vNone for
        /// vIsinUds. A filter applies only when its flag is true and its inputs are non-blank, and
        /// the flags are checked independently, so several can combine. On failure lcErrorMessage
        /// is filled before the exception is rethrown.
        /// </summary>
        public DataSet GetDataForIsinClientholdingquery(int vFirmNumber, DateTime vHoldingdate, bool IsIPOHold, string vBranch, string vGroup, string vFamilyFrom, string vFamilyTo, bool vAlpha, string vIsinNameFrom, string vIsinNameTo, bool vCode, string vIsinCodeFrom, string vIsinCodeTo, bool vNone, string vIsinUds, bool vShowValue, DateTime vClosingDate, int vExchangeId, int vSortorder, string IsBranchLogin, string UserName, string Financialyear, bool vShowPledgeeHolding, bool vIsnewrate, string vType, ref string lcErrorMessage, bool lbReturnError = false)
        {
            System.Text.StringBuilder vSqlquery = new System.Text.StringBuilder();
            System.Text.StringBuilder vSqlquery1 = new System.Text.StringBuilder();
            System.String vFilterCond = string.Empty;
            String vSort = string.Empty;
            DateTime vStartdate = DateTime.Now;
            try
            {


                // The firm's parameter row supplies the face-value and last-closing-rate settings
                // passed to dpcdsl.closingrate in the vIsnewrate == false shape; the other shape
                // reads the same columns in its own parameter CTE. Rows[0] assumes a row exists
                // for vFirmNumber. With none, the indexer throws and the catch block takes over.
                string vprm = string.Format("select TBLCDSLPARAMETER.cgetfacevalue,TBLCDSLPARAMETER.cGetlastclrate from TBLCDSLPARAMETER where nfirmnumber= {0} ", vFirmNumber);

                DataTable dtprm = new DataTable();
                dtprm = ExecuteDataTable(vprm.ToString());

                // Both values are kept as text and later placed between single quotes as the third
                // and fourth arguments of dpcdsl.closingrate.
                string FaceVal = dtprm.Rows[0]["cgetfacevalue"].ToString();
                string Rate = dtprm.Rows[0]["cGetlastclrate"].ToString();

                // vSortorder 1 sorts by ISIN code; any other value, including 0 or negatives,
                // sorts by ISIN short name. The same choice is made again in the new-rate shape
                // because its outer select has no TBLCDSLBOHOLDINGNEW.
                if (vSortorder == 1)
                {
                    vSort = " TBLCDSLBOHOLDINGNEW.cisincode ";
                }
                else
                {
                    vSort = " TBLCDSLISIN.CISINSHORTNAME ";
                }

                // vFilterCond collects optional conditions, each starting with " And", so it can
                // follow any existing WHERE predicate. It is used unchanged by both query shapes,
                // which is why the ISIN conditions below must name a table present in whichever
                // shape is built.
                if (!string.IsNullOrWhiteSpace(vBranch))
                {
                    vFilterCond += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlLiteral(vBranch));
                }
                if (!string.IsNullOrWhiteSpace(vGroup))
                {
                    vFilterCond += string.Format(" And TBLCDSLCLMAST.CGROUPCODE = '{0}' ", EscapeSqlLiteral(vGroup));
                }
                // The family range applies only when both ends are given; a single bound is
                // ignored rather than treated as open-ended. The comparison is on text, so codes
                // order as strings, e.g. "10" before "9". The single & evaluates both sides, which
                // works because IsNullOrWhiteSpace accepts null.
                if (!string.IsNullOrWhiteSpace(vFamilyFrom) & !string.IsNullOrWhiteSpace(vFamilyTo))
                {
                    vFilterCond += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlLiteral(vFamilyFrom));
                    vFilterCond += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlLiteral(vFamilyTo));
                }
                // "0" means all holding types. Any other value, e.g. "1,3", becomes "nholdingtype
                // in (1,3)" through ToNumberList. A null vType is not "0" and so reaches
                // ToNumberList.
                if (vType != "0")
                {
                    vFilterCond += string.Format(" And TBLCDSLBOHOLDINGNEW.nholdingtype in ({0}) ", ToNumberList(vType));
                }
                // Old shape: ISIN conditions refer to TBLCDSLISIN, which is joined directly in
                // that query's FROM list.
                if (vIsnewrate == false)
                {
                    if (!string.IsNullOrWhiteSpace(vIsinNameFrom) & !string.IsNullOrWhiteSpace(vIsinNameTo) & vAlpha)
                    {
                        // trim on the column makes padded short names compare by their visible
                        // text.
                        vFilterCond += string.Format(" And (trim(TBLCDSLISIN.cisinshortname) >= '{0}' ", EscapeSqlLiteral(vIsinNameFrom));
                        vFilterCond += string.Format(" And trim(TBLCDSLISIN.cisinshortname) <= '{0}' )", EscapeSqlLiteral(vIsinNameTo));
                    }
                    if (!string.IsNullOrWhiteSpace(vIsinCodeFrom) & !string.IsNullOrWhiteSpace(vIsinCodeTo) & vCode)
                    {
                        vFilterCond += string.Format(" And (TBLCDSLISIN.cisincode >= '{0}' ", EscapeSqlLiteral(vIsinCodeFrom));
                        vFilterCond += string.Format(" And TBLCDSLISIN.cisincode <= '{0}' )", EscapeSqlLiteral(vIsinCodeTo));
                    }
                    // vNone with vIsinUds restricts the report to an explicit list. ToLiteralList
                    // accepts the list with or without parentheses and quotes and always returns
                    // it parenthesised.
                    if (!string.IsNullOrWhiteSpace(vIsinUds) & vNone)
                    {
                        vFilterCond += string.Format(" And  TBLCDSLISIN.cisincode in {0} ", ToLiteralList(vIsinUds));
                    }
                }
                else
                {
                    // New-rate shape: the filters land inside the isinholding CTE, where ISIN
                    // columns come from the isindetails CTE instead of TBLCDSLISIN. isindetails
                    // carries cisinshortname only when this same name-range test passes, so this
                    // test and its four copies below must stay identical.
                    if (!string.IsNullOrWhiteSpace(vIsinNameFrom) & !string.IsNullOrWhiteSpace(vIsinNameTo) & vAlpha)
                    {
                        vFilterCond += string.Format(" And (trim(isindetails.cisinshortname) >= '{0}' ", EscapeSqlLiteral(vIsinNameFrom));
                        vFilterCond += string.Format(" And trim(isindetails.cisinshortname) <= '{0}' )", EscapeSqlLiteral(vIsinNameTo));
                    }
                    if (!string.IsNullOrWhiteSpace(vIsinCodeFrom) & !string.IsNullOrWhiteSpace(vIsinCodeTo) & vCode)
                    {
                        vFilterCond += string.Format(" And (isindetails.cisincode >= '{0}' ", EscapeSqlLiteral(vIsinCodeFrom));
                        vFilterCond += string.Format(" And isindetails.cisincode <= '{0}' )", EscapeSqlLiteral(vIsinCodeTo));
                    }
                    if (!string.IsNullOrWhiteSpace(vIsinUds) & vNone)
                    {
                        vFilterCond += string.Format(" And  isindetails.cisincode in {0} ", ToLiteralList(vIsinUds));
                    }
                }
                // Old shape: one grouped join over holdings, holding types, ISIN master, client
                // master, client details, branch master and family. It sums quantity per client,
                // ISIN, settlement and holding type for the firm on vHoldingdate.
                if (vIsnewrate == false)
                {
                    vSqlquery.AppendLine("select TBLCDSLBOHOLDINGNEW.nfirmnumber,TBLCDSLCLMAST.cclientboid,initcap(TBLCDSLCLMAST.cclientname) as cclientname, initcap(tblcdslbrmast.cbranchname) AS cbranchname,  ");
                    vSqlquery.AppendLine("TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE, initcap(TBLCDSLFAMILY.cfamilyname) AS CFAMILYNAME, TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLDETAILS.cclienttelephoneno, TBLCDSLCLDETAILS.cemailaddress, ");
                    vSqlquery.AppendLine("TBLCDSLBOHOLDINGNEW.cisincode AS CISINCODE, ");
                    vSqlquery.AppendLine("TBLCDSLISIN.CISINSHORTNAME AS CISINSHORTNAME, ");
                    vSqlquery.AppendLine("TBLCDSLBOHOLDINGNEW.CSETTLEMENTID as CSETTLEMENTID, ");
                    vSqlquery.AppendLine("TBLCDSLHOLDINGTYPE.CHOLDINGTYPEDESCRIPTION, ");
                    vSqlquery.AppendLine("sum(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY) as NHOLDINGQTY, ");
                    // With vShowValue, the rate is dpcdsl.closingrate for each ISIN at
                    // vClosingDate, and the amount is the summed quantity (nulls counted as 0)
                    // times that rate. dmrkdate is then the closing date. Without it, rate and
                    // amount are constant 0 and dmrkdate falls back to the holding date, so the
                    // column set is the same either way.
                    if (vShowValue)
                    {
                        vSqlquery.AppendFormat("dpcdsl.closingrate(TBLCDSLBOHOLDINGNEW.cisincode,'{0}','{1}','{2}').getrate() as nrate, ", vClosingDate.ToString("dd/MM/yyyy"),FaceVal,Rate);
                        vSqlquery.AppendFormat("sum(nvl(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY,0))*dpcdsl.closingrate(TBLCDSLBOHOLDINGNEW.cisincode,'{0}','{1}','{2}').getrate()  as namt, ", vClosingDate.ToString("dd/MM/yyyy"),FaceVal,Rate);
                        vSqlquery.AppendFormat(" TO_DATE('{0}','dd/mm/yyyy') as dmrkdate, ", vClosingDate.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        vSqlquery.AppendFormat("0 as nRATE,0 as nAmt,TO_DATE('{0}','dd/mm/yyyy') as dmrkdate, ", vHoldingdate.ToString("dd/MM/yyyy"));

                    }
                    vSqlquery.AppendLine(" TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE as NHOLDINGTYPE , ");
                    vSqlquery.AppendLine(" TBLCDSLBOHOLDINGNEW.dholdingdate as dholdingdate    ");
                    // Tables are joined by listing them here and equating keys in the WHERE below.
                    // The family join uses firm, branch and family code together, so a family code
                    // is matched within its branch.
                    vSqlquery.AppendFormat(" From TBLCDSLBOHOLDINGNEW,TBLCDSLHOLDINGTYPE,TBLCDSLISIN,TBLCDSLCLMAST,TBLCDSLCLDETAILS,   ");
                    vSqlquery.AppendLine(" tblcdslbrmast,TBLCDSLFAMILY   ");
                    vSqlquery.AppendLine("Where TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode ");
                    vSqlquery.AppendLine("and TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE=TBLCDSLHOLDINGTYPE.NHOLDINGTYPE ");
                    vSqlquery.AppendLine("and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                    vSqlquery.AppendLine("and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");
                    vSqlquery.AppendLine("and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                    vSqlquery.AppendLine("and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                    // Firm and holding date are fixed. The date is sent as dd/MM/yyyy text and
                    // converted by TO_DATE with a matching mask.
                    vSqlquery.AppendFormat("and TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmNumber);
                    vSqlquery.AppendFormat("and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate.ToString("dd/MM/yyyy"));
                    vSqlquery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode=tblcdslbrmast.cbranchcode ");
                    vSqlquery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=tblcdslbrmast.nfirmnumber ");
                    vSqlquery.AppendFormat(" and TBLCDSLCLMAST.cfamilycode=TBLCDSLFAMILY.cfamilycode ");
                    vSqlquery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLFAMILY.nfirmnumber ");
                    vSqlquery.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                    // This shape reports only positive holding quantities.
                    vSqlquery.AppendLine("and TBLCDSLBOHOLDINGNEW.NHOLDINGQTY > 0 ");
                    // IsIPOHold keeps a holding only if a history row exists for the same client,
                    // firm and ISIN that meets four conditions. It must be dated on the holding
                    // date, have a positive quantity, have an include flag of 'Y', and have a
                    // description containing "INITIAL PUBLIC" or "IPO" in any case. The
                    // parenthesis at the end of the last appended line closes the EXISTS subquery.
                    if (IsIPOHold)
                    {
                        vSqlquery.AppendLine(" and exists (select 'X' from TBLCDSLTRNHISTORYNEW where  ");
                        vSqlquery.AppendLine(" TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLBOHOLDINGNEW.cisincode  ");
                        vSqlquery.AppendLine(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLBOHOLDINGNEW.nfirmnumber   ");
                        vSqlquery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLBOHOLDINGNEW.cclientboid  ");
                        vSqlquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate=TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate.ToString("dd/MM/yyyy"));
                        vSqlquery.AppendLine(" and (TBLCDSLTRNHISTORYNEW.nquantity > 0)  ");
                        vSqlquery.AppendLine(" and (upper(TBLCDSLTRNHISTORYNEW.ccdsldescription) like '%INITIAL PUBLIC%' or upper(TBLCDSLTRNHISTORYNEW.ccdsldescription) like '%IPO%')  ");
                        vSqlquery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y')  ");
                    }
                    // For branch logins (exactly "Y"), clients are limited to two sets of
                    // branches. One is the branches listed in tblCdslInetuser for this operator,
                    // firm and financial year; the other is the sub-branches in TBLCDSLIESUBBRANCH
                    // flagged Callowdplogin 'Y'. The IN subquery's parenthesis opens in the first
                    // AppendFormat and closes at the end of the second, so the two calls must stay
                    // together.
                    if (IsBranchLogin == "Y")
                    {
                        vSqlquery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(Financialyear), vFirmNumber, EscapeSqlLiteral(UserName));
                        vSqlquery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmNumber, EscapeSqlLiteral(UserName));

                    }
                    // Holding type 13 is excluded unless vShowPledgeeHolding is true. This holds
                    // even when vType lists 13, since both conditions are ANDed.
                    if (!vShowPledgeeHolding)
                    {
                        vSqlquery.AppendLine("and TBLCDSLBOHOLDINGNEW.nholdingtype !=13 ");
                    }
                    if (!string.IsNullOrWhiteSpace(vFilterCond))
                    {
                        vSqlquery.AppendLine(vFilterCond);
                    }
                    // The grouping keys cover every selected non-summed column. The initcap calls
                    // and the rate call are built only from grouped columns and constants, so a
                    // newly selected column must be added here too.
                    vSqlquery.AppendLine("group by TBLCDSLBOHOLDINGNEW.nfirmnumber,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLBOHOLDINGNEW.cisincode,CISINSHORTNAME,TBLCDSLBOHOLDINGNEW.csettlementid,TBLCDSLHOLDINGTYPE.CHOLDINGTYPEDESCRIPTION,TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE, dholdingdate, ");
                    vSqlquery.AppendLine("  tblcdslbrmast.cbranchname,TBLCDSLFAMILY.cfamilyname ,");
                    vSqlquery.AppendLine("TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLDETAILS.cclienttelephoneno, TBLCDSLCLDETAILS.cemailaddress    ");
                    // The chosen key leads, and holding type, short name and code break ties. With
                    // vSortorder 1 the clause reads "order by TBLCDSLBOHOLDINGNEW.cisincode
                    // ,NHOLDINGTYPE,CISINSHORTNAME, CISINCODE".
                    vSqlquery.AppendFormat(" order by  {0} ", vSort);
                    vSqlquery.AppendLine(",NHOLDINGTYPE,CISINSHORTNAME, CISINCODE ");
                }
                else
                {

                    // New-rate shape, built as a WITH query in four steps. isindetails lists each
                    // ISIN the firm holds on vHoldingdate, tblclosingrate computes a
                    // dpcdsl.newclosingrate for each listed ISIN, isinholding joins holdings to
                    // those rates and applies all filters, and the final select sums by client,
                    // ISIN, settlement and holding type. vShowValue is not consulted here; rate
                    // and amount are always filled.
                    vSqlquery.AppendLine("   with parameter as                                                                         ");
                    vSqlquery.AppendFormat("   (select CGETLASTCLRATE,CGETFACEVALUE,nfirmnumber from  TBLCDSLPARAMETER where  nfirmnumber = {0} ), ",vFirmNumber);
                    vSqlquery.AppendLine("    isindetails as                          ");  
                    vSqlquery.AppendLine("   (select TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLBOHOLDINGNEW.nfirmnumber           ");
                    // The short name is pulled into isindetails only for the name-range filter,
                    // which refers to isindetails.cisinshortname. The column, the TBLCDSLISIN
                    // table, its join and its grouping entry are all added under this same
                    // condition.
                    if (!string.IsNullOrWhiteSpace(vIsinNameFrom) & !string.IsNullOrWhiteSpace(vIsinNameTo) & vAlpha)
                    {
                        vSqlquery.AppendLine("          ,TBLCDSLISIN.cisinshortname               ");
                    }
                    vSqlquery.AppendLine("      from TBLCDSLBOHOLDINGNEW                     ");
                    if (!string.IsNullOrWhiteSpace(vIsinNameFrom) & !string.IsNullOrWhiteSpace(vIsinNameTo) & vAlpha)
                    {
                        vSqlquery.AppendLine("          ,TBLCDSLISIN           ");
                    }
                   
                    vSqlquery.AppendFormat("     where TBLCDSLBOHOLDINGNEW.nfirmnumber =  {0} ",vFirmNumber);
                    if (!string.IsNullOrWhiteSpace(vIsinNameFrom) & !string.IsNullOrWhiteSpace(vIsinNameTo) & vAlpha)
                    {
                        vSqlquery.AppendLine("     and TBLCDSLBOHOLDINGNEW.cisincode= TBLCDSLISIN.cisincode            ");
                    }
                    vSqlquery.AppendFormat("      and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy')  ", vHoldingdate.ToString("dd/MM/yyyy"));
                    // Grouping makes isindetails hold each ISIN once even when many clients hold
                    // it.
                    vSqlquery.AppendLine("     group by TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLBOHOLDINGNEW.nfirmnumber         ");
                    if (!string.IsNullOrWhiteSpace(vIsinNameFrom) & !string.IsNullOrWhiteSpace(vIsinNameTo) & vAlpha)
                    {
                        vSqlquery.AppendLine("      ,TBLCDSLISIN.cisinshortname              ");
                    }
                   vSqlquery.AppendLine(" ), ");
                   vSqlquery.AppendLine("  tblclosingrate as                             ");
                   vSqlquery.AppendLine("   (select isindetails.cisincode,               ");
                   // The closing date goes in as a date via to_date, whereas the old shape passes
                   // text to dpcdsl.closingrate. Face value and last-rate setting come from the
                   // parameter CTE columns.
                   vSqlquery.AppendFormat("           dpcdsl.newclosingrate(isindetails.cisincode, to_date('{0}', 'dd/mm/yyyy'),parameter.CGETFACEVALUE,parameter.CGETLASTCLRATE)  ", vClosingDate.ToString("dd/MM/yyyy"));
                   vSqlquery.AppendLine("           .getrate() as nclosingrate            ");                   
                   vSqlquery.AppendLine("      from isindetails,parameter where isindetails.nfirmnumber=parameter.nfirmnumber ),                         ");                                      
                   // isinholding keeps individual holding rows with their value. Joining
                   // TBLCDSLCLMAST here lets the client-level filters and the branch-login
                   // restriction apply before summing.
                   vSqlquery.AppendLine("  isinholding as                                 ");
                   vSqlquery.AppendLine("   (select TBLCDSLBOHOLDINGNEW.nfirmnumber,          ");
                   vSqlquery.AppendLine("           isindetails.cisincode,                ");
                   vSqlquery.AppendLine("           TBLCDSLBOHOLDINGNEW.cclientboid,          ");
                   vSqlquery.AppendLine("           TBLCDSLBOHOLDINGNEW.nholdingtype,         ");
                   vSqlquery.AppendLine("           TBLCDSLBOHOLDINGNEW.csettlementid,        ");
                   vSqlquery.AppendLine("            TBLCDSLBOHOLDINGNEW.nholdingqty,         ");
                   // nholdingvalue is computed per row, but the final select recomputes the amount
                   // from quantity and rate.
                   vSqlquery.AppendLine("           (TBLCDSLBOHOLDINGNEW.nholdingqty * tblclosingrate.nclosingrate) as nholdingvalue ");
                   vSqlquery.AppendLine("      from TBLCDSLBOHOLDINGNEW,                       ");
                   vSqlquery.AppendLine("           tblclosingrate,                        ");
                   vSqlquery.AppendLine("           isindetails,                           ");
                   vSqlquery.AppendLine("           TBLCDSLCLMAST                            ");
                   vSqlquery.AppendFormat("     where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ",vFirmNumber);
                   vSqlquery.AppendFormat("     and TBLCDSLBOHOLDINGNEW.dholdingdate =TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate.ToString("dd/MM/yyyy"));
                   vSqlquery.AppendLine("       and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode   ");
                   vSqlquery.AppendLine("       and TBLCDSLBOHOLDINGNEW.cisincode = isindetails.cisincode      ");
                   vSqlquery.AppendLine("       and TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber    ");
                   vSqlquery.AppendLine("       and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLMAST.cclientboid    ");
                    // This is the same IPO test as in the old shape, correlated on
                    // TBLCDSLBOHOLDINGNEW inside isinholding.
                    if (IsIPOHold)
                    {
                        vSqlquery.AppendLine(" and exists (select 'X' from TBLCDSLTRNHISTORYNEW where  ");
                        vSqlquery.AppendLine(" TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLBOHOLDINGNEW.cisincode  ");
                        vSqlquery.AppendLine(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLBOHOLDINGNEW.nfirmnumber   ");
                        vSqlquery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLBOHOLDINGNEW.cclientboid  ");
                        vSqlquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate=TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate.ToString("dd/MM/yyyy"));
                        vSqlquery.AppendLine(" and (TBLCDSLTRNHISTORYNEW.nquantity > 0)  ");
                        vSqlquery.AppendLine(" and (upper(TBLCDSLTRNHISTORYNEW.ccdsldescription) like '%INITIAL PUBLIC%' or upper(TBLCDSLTRNHISTORYNEW.ccdsldescription) like '%IPO%')  ");
                        vSqlquery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y')  ");
                    }
                    if (IsBranchLogin == "Y")
                    {
                        vSqlquery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(Financialyear), vFirmNumber, EscapeSqlLiteral(UserName));
                        vSqlquery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmNumber, EscapeSqlLiteral(UserName));

                    }
                    if (!vShowPledgeeHolding)
                    {
                        vSqlquery.AppendLine("and TBLCDSLBOHOLDINGNEW.nholdingtype !=13 ");
                    }
                    // vFilterCond may reference TBLCDSLCLMAST and isindetails, both of which are
                    // in isinholding's FROM list.
                    if (!string.IsNullOrWhiteSpace(vFilterCond))
                    {
                        vSqlquery.AppendLine(vFilterCond);
                    }
                    // Closes the isinholding CTE; the main select follows.
                    vSqlquery.AppendLine("                                       )                          ");  
	                // Output columns follow the old shape's order and names, so readers of
	                // TBLCDSLISINHold see the same layout from either path. DMRKDATE and
	                // DHOLDINGDATE are constants taken from vClosingDate and vHoldingdate.
	                vSqlquery.AppendLine("  select TBLCDSLCLMAST.nfirmnumber,                                   ");
                    vSqlquery.AppendLine("         TBLCDSLCLMAST.cclientboid,                                   ");
                    vSqlquery.AppendLine("         TBLCDSLCLMAST.cclientname,                                   ");
                    vSqlquery.AppendLine("         tblcdslbrmast.CBRANCHNAME,                                   ");
                    vSqlquery.AppendLine("         TBLCDSLCLMAST.cfamilycode,                                   ");
                    vSqlquery.AppendLine("         TBLCDSLFAMILY.cfamilyname,                                   ");
                    vSqlquery.AppendLine("         TBLCDSLCLMAST.cbranchcode,                                   ");
                    vSqlquery.AppendLine("         TBLCDSLCLMAST.cldclientcode,                                 ");
                    vSqlquery.AppendLine("         TBLCDSLCLDETAILS.cclienttelephoneno, TBLCDSLCLDETAILS.cemailaddress, ");
                    vSqlquery.AppendLine("         brholding.cisincode,                                     ");
                    vSqlquery.AppendLine("         TBLCDSLISIN.cisinshortname,                                  ");  
                    vSqlquery.AppendLine("         brholding.csettlementid,                                 ");   
                    vSqlquery.AppendLine("         TBLCDSLHOLDINGTYPE.choldingtypedescription,                  ");   
                    vSqlquery.AppendLine("         brholding.NHOLDINGQTY,                                   ");   
                    vSqlquery.AppendLine("         brholding.NRATE,                                         ");   
                    vSqlquery.AppendLine("         brholding.NAMT,                                          ");
                    vSqlquery.AppendFormat("         to_date('{0}', 'dd/mm/yyyy') as DMRKDATE,    ", vClosingDate.ToString("dd/MM/yyyy"));
                    vSqlquery.AppendLine("         brholding.nholdingtype,                                  ");   
                    vSqlquery.AppendFormat("         to_date('{0}', 'dd/mm/yyyy') as DHOLDINGDATE ",vHoldingdate.ToString("dd/MM/yyyy"));
                    vSqlquery.AppendLine("    from tblcdslbrmast,TBLCDSLFAMILY, TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLISIN,TBLCDSLHOLDINGTYPE,   "); 
                    // brholding sums quantity and amount per firm, client, ISIN, settlement and
                    // holding type. nclosingrate is grouped too so it can be selected; this adds
                    // no rows while tblclosingrate has one rate per ISIN. For example, two rows of
                    // 100 and 50 of one ISIN at rate 12 give NHOLDINGQTY 150 and NAMT 1800.
                    vSqlquery.AppendLine("         (select isinholding.nfirmnumber,                         ");
                    vSqlquery.AppendLine("                 isinholding.cclientboid,                         "); 
                    vSqlquery.AppendLine("                 isinholding.cisincode,                           "); 
                    vSqlquery.AppendLine("                 isinholding.csettlementid,                       "); 
                    vSqlquery.AppendLine("                 isinholding.nholdingtype,                        "); 
                    vSqlquery.AppendLine("                 sum(isinholding.nholdingqty) as NHOLDINGQTY,     "); 
                    vSqlquery.AppendLine("                  tblclosingrate.nclosingrate  as NRATE,       ");   
                    vSqlquery.AppendLine("                 sum(isinholding.nholdingqty * tblclosingrate.nclosingrate) as NAMT  "); 
                    vSqlquery.AppendLine("            from isinholding, tblclosingrate, TBLCDSLISIN, TBLCDSLHOLDINGTYPE       ");  
                    vSqlquery.AppendLine("           where isinholding.cisincode = tblclosingrate.cisincode           ");   
                    vSqlquery.AppendLine("             and isinholding.cisincode = TBLCDSLISIN.cisincode                  "); 
                    vSqlquery.AppendLine("             and isinholding.nholdingtype = TBLCDSLHOLDINGTYPE.nholdingtype     ");   
                    vSqlquery.AppendLine("           group by isinholding.nfirmnumber,                                ");   
                    vSqlquery.AppendLine("                    isinholding.cclientboid,                                ");   
                    vSqlquery.AppendLine("                    isinholding.cisincode,                                  ");   
                    vSqlquery.AppendLine("                    isinholding.csettlementid,                              ");   
                    vSqlquery.AppendLine("                    isinholding.nholdingtype,tblclosingrate.nclosingrate ) brholding                    ");
                    // tblcdslbrmast is pinned to vFirmNumber, and the client master is tied to it
                    // by firm and branch. The family join again matches on firm, branch and family
                    // code.
                    vSqlquery.AppendFormat("   where tblcdslbrmast.nfirmnumber =  {0} ",vFirmNumber);
                    vSqlquery.AppendLine("     and brholding.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                      ");  
                    vSqlquery.AppendLine("     and brholding.cclientboid = TBLCDSLCLMAST.cclientboid                      ");  
                    vSqlquery.AppendLine("     and brholding.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber                      ");  
                    vSqlquery.AppendLine("     and brholding.cclientboid = TBLCDSLCLDETAILS.cclientboid                      ");  
                    vSqlquery.AppendLine("     and TBLCDSLCLMAST.nfirmnumber=tblcdslbrmast.nfirmnumber                        ");  
                    vSqlquery.AppendLine("     and TBLCDSLCLMAST.cbranchcode=tblcdslbrmast.cbranchcode                        ");  
                    vSqlquery.AppendLine("     and TBLCDSLCLMAST.nfirmnumber=TBLCDSLFAMILY.nfirmnumber                        ");  
                    vSqlquery.AppendLine("     and TBLCDSLCLMAST.cbranchcode=TBLCDSLFAMILY.cbranchcode                        ");  
                    vSqlquery.AppendLine("     and TBLCDSLCLMAST.cfamilycode=TBLCDSLFAMILY.cfamilycode                        ");  
                    vSqlquery.AppendLine("     and brholding.cisincode=TBLCDSLISIN.cisincode                              ");  
                    vSqlquery.AppendLine("     and brholding.nholdingtype=TBLCDSLHOLDINGTYPE.nholdingtype                 ");  
                    // TBLCDSLBOHOLDINGNEW is not in this outer FROM, so the ISIN-code sort key is
                    // taken from brholding instead.
                    if (vSortorder == 1)
                    {
                        vSort = " brholding.cisincode ";
                    }
                    else
                    {
                        vSort = " TBLCDSLISIN.CISINSHORTNAME ";
                    }
                   vSqlquery.AppendFormat(" order by  {0} ", vSort);
                    vSqlquery.AppendLine(",NHOLDINGTYPE,CISINSHORTNAME, CISINCODE ");
                }

                // The notes query is run in the same batch and fetches the firm's rows with ncode
                // 1.
                vSqlquery1.AppendFormat("select * from tblcdslnotes where ncode=1 and nfirmnumber={0} ", vFirmNumber);

                // Each lcQueryList pairs SQL text with the table name its result goes under. Code
                // that reads the result by TBLCDSLISINHold or TBLCDSLREPORTNote depends on these
                // exact names.
                List<lcQueryList> loQueryList = new List<lcQueryList>();
                lcQueryList loDataLoc_IsinHold;
                lcQueryList loDataLoc_Note;

                loDataLoc_IsinHold = new lcQueryList();
                loDataLoc_Note = new lcQueryList();

                loDataLoc_IsinHold.lcQuery = vSqlquery.ToString();
                loDataLoc_IsinHold.lcTableName = "TBLCDSLISINHold";


                loDataLoc_Note.lcQuery = vSqlquery1.ToString();
                loDataLoc_Note.lcTableName = "TBLCDSLREPORTNote";



                loQueryList.Add(loDataLoc_IsinHold);
                loQueryList.Add(loDataLoc_Note);

                // Both queries are handed over together; loDataSet is returned once this call
                // completes.
                ExecuteQueryUsingThread(loQueryList);

                // On success lcErrorMessage carries "OK" followed by the full holdings SQL.
                lcErrorMessage = "OK" + vSqlquery.ToString();

                return loDataSet;
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace, then stores the stack trace in lcErrorMessage.
                // With lbReturnError it also appends the SQL built so far. throw; rethrows the
                // original exception with its stack intact, and the ref value is still visible to
                // the caller.
                ValidateConnection.WriteLog("Exception Message : " + ex.Message.ToString() + Environment.NewLine + "Trace : " + ex.StackTrace.ToString());
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + vSqlquery.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the distinct ISINs, code and short name ordered by short name, that have a
        /// positive holding for the firm on vHolddate. The list can be narrowed to one ISIN, a
        /// branch, a family range or the operator's branches. Unlike the report method it writes no
        /// log; it only fills lcErrorMessage and rethrows.
        /// </summary>
        public DataTable GetListForIsin(long vFirmnumber, DateTime vHolddate, string vIsincode, string vBranch, string vFamilyFrom, string vFamilyTo, string IsBranchLogin, string UserName, string Financialyear, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder vSqlQuery = new StringBuilder();
            string vFilterCond = string.Empty;
            string lcStrDecQuery = string.Empty;
            try
            {

                if (!string.IsNullOrWhiteSpace(vBranch))
                {
                    vFilterCond += string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", EscapeSqlLiteral(vBranch));
                }
                // The family range again needs both ends; && short-circuits here, though the
                // result is the same as with &.
                if (!string.IsNullOrWhiteSpace(vFamilyFrom) && !string.IsNullOrWhiteSpace(vFamilyTo))
                {
                    vFilterCond += string.Format(" and ( TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}' ) ", EscapeSqlLiteral(vFamilyFrom), EscapeSqlLiteral(vFamilyTo));

                }

                vSqlQuery.AppendLine("select distinct (TBLCDSLISIN.cisincode) as cisincode, TBLCDSLISIN.cisinshortname ");
                vSqlQuery.AppendLine("from TBLCDSLBOHOLDINGNEW, TBLCDSLISIN ");
                // TBLCDSLCLMAST is added to FROM only when a client filter or the branch-login
                // restriction refers to it. The join condition below uses the same test, so the
                // two must change together; otherwise the query either names an absent table or
                // includes it without join keys.
                if (!string.IsNullOrWhiteSpace(vFilterCond) || IsBranchLogin == "Y")
                {
                    vSqlQuery.AppendLine(" ,TBLCDSLCLMAST ");
                }
                vSqlQuery.AppendFormat(" where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                vSqlQuery.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode ");
                if (!string.IsNullOrWhiteSpace(vFilterCond) || IsBranchLogin == "Y")
                {
                    vSqlQuery.AppendLine(" and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid  ");

                }
                vSqlQuery.AppendFormat("and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ", vHolddate.ToString("dd/MM/yyyy"));
                vSqlQuery.AppendLine(" and TBLCDSLBOHOLDINGNEW.nholdingqty > 0 ");

                // A blank vIsincode lists all held ISINs; otherwise only that one code is kept.
                if (!string.IsNullOrWhiteSpace(vIsincode))
                {
                    vSqlQuery.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cisincode = '{0}' ", EscapeSqlLiteral(vIsincode));
                }
                if (!string.IsNullOrWhiteSpace(vFilterCond))
                {
                    vSqlQuery.AppendFormat("{0}", vFilterCond);
                }
                // This is the same branch-login restriction as in the report; its IN subquery
                // spans both AppendFormat calls.
                if (IsBranchLogin == "Y")
                {
                    vSqlQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(Financialyear), vFirmnumber, EscapeSqlLiteral(UserName));
                    vSqlQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeSqlLiteral(UserName));

                }
                vSqlQuery.AppendLine(" order by TBLCDSLISIN.cisinshortname  ");
                // lcErrorMessage is set to "OK" plus the SQL before execution; if ExecuteDataTable
                // throws, the catch block overwrites it.
                lcErrorMessage = "OK" + vSqlQuery.ToString();
                return ExecuteDataTable(vSqlQuery.ToString());


            }

            catch (Exception ex)
            {

                // Only the stack trace is kept, plus the SQL when lbReturnError is true, before
                // the exception is rethrown unchanged.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + vSqlQuery.ToString();
                }
                throw;
            }
        }
    }
}
