/*
 * Builds and runs the SQL for an exceptional-holding report and returns the resulting data set.
 * The public method turns each optional filter argument into an "And ..." fragment and picks an
 * ORDER BY clause. It reads two firm parameters and passes everything to
 * ExceptionalClientholdingquery, which fills two string builders with the main query. The main
 * query and a firm notes query then go to ExecuteQueryUsingThread as tables "TblMain" and
 * "TBLCDSLREPORTNote". Two private helpers double single quotes and rebuild a client list so that
 * user text sits inside quoted SQL literals.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Data;
using System.IO.Compression;


namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Every filter is optional and adds to one WHERE fragment. A blank branch, group or range
        /// end leaves that filter out. lcErrorMessage is set to "OK" on success or to the stack
        /// trace on failure, and the exception is still rethrown. With lbReturnError set, the
        /// message also carries the generated SQL text.
        /// </summary>
        public DataSet GetDataForExceptionalHoldReport(long vnFirmnumber,string vcDestination, string vOption, DateTime vFromTranDate, DateTime vToTranDate,
          string vcBranchcode, string vcGroupcode, string vcFamilyFrom, string vcFamilyTo, bool vIsAlpha,
           string vcClientNameFrom, string vcClientNameTo, bool vIsCode, string vcClientCodeFrom, string vcClientCodeTo, bool vIsNone,
           string vClientUds, DateTime vHoldDate, bool vIsShowVal, DateTime vMarketdate, int vnExchId,
           bool vIsLedger, DateTime vLedgerDate, int vnSortOrder, bool vIsClientList, bool IsShowPledgee, bool vIspermenentaddr,
           bool vIsEasy, bool vIsExcludeEasy, bool vIsExcludeDigital, bool vIsDigital, DateTime vAcOpenFromDate,
           DateTime vAcOpenToDate, string vclientstatus, string vcFinancialyear,string vFormName, bool vIsBranchlogin,string vUsername, ref string lcErrorMessage, bool lbReturnError=false)
        {
            // Each fragment starts with " And", so the fragment is meant to follow an existing
            // condition in the generated query.
            string lcWhereCond = string.Empty;
            string lcOrderBy = null;
            StringBuilder lcSqlStrBuilder = null;
            StringBuilder lcSqlStrBuilderFinalQry = null;
            string lcSQL= string.Empty;
            string lcConnection = string.Empty;

            try
            {
                if (!string.IsNullOrWhiteSpace(vcBranchcode))
                {
                    lcWhereCond += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeHoldReportValue(vcBranchcode));
                }
                if (!string.IsNullOrWhiteSpace(vcGroupcode))
                {
                    lcWhereCond += string.Format(" And TBLCDSLCLMAST.cgroupcode = '{0}' ", EscapeHoldReportValue(vcGroupcode));
                }
                // The single & evaluates both sides, but the range is added only when both ends
                // are non-blank. One bound alone adds no family filter.
                if (!string.IsNullOrWhiteSpace(vcFamilyFrom) & !string.IsNullOrWhiteSpace(vcFamilyTo))
                {
                    lcWhereCond += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeHoldReportValue(vcFamilyFrom));
                    lcWhereCond += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeHoldReportValue(vcFamilyTo));
                }
                if (!string.IsNullOrWhiteSpace(vcClientNameFrom) & !string.IsNullOrWhiteSpace(vcClientNameTo) & vIsAlpha)
                {
                    lcWhereCond += string.Format(" And (TBLCDSLCLMAST.cClientname >= '{0}' ", EscapeHoldReportValue(vcClientNameFrom));
                    lcWhereCond += string.Format(" And TBLCDSLCLMAST.cClientname <= '{0}' )", EscapeHoldReportValue(vcClientNameTo));
                }
                if (!string.IsNullOrWhiteSpace(vcClientCodeFrom) & !string.IsNullOrWhiteSpace(vcClientCodeTo) & vIsCode)
                {
                    lcWhereCond += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeHoldReportValue(vcClientCodeFrom));
                    lcWhereCond += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeHoldReportValue(vcClientCodeTo));
                }
                // vClientUds is used only when vIsNone is set. It is rebuilt into a quoted IN list
                // rather than inserted as given.
                if (!string.IsNullOrWhiteSpace(vClientUds) & vIsNone)
                {
                    lcWhereCond += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildHoldReportInList(vClientUds));
                }
                // The two digital flags cancel each other: if both are set, or neither, no
                // cDigitalStatus filter is added.
                if (vIsExcludeDigital && !vIsDigital)
                {
                    lcWhereCond += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'N' ";
                }
                if (vIsDigital && !vIsExcludeDigital)
                {
                    lcWhereCond += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'Y' ";
                }
                // "L" and a single space both mean no status filter. Null passes both tests and
                // formats as an empty literal, giving cclientstatus=''.
                if (vclientstatus != "L" && vclientstatus != " ")
                {
                    lcWhereCond += string.Format(" And  TBLCDSLCLMAST.cclientstatus='{0}' ", EscapeHoldReportValue(vclientstatus));
                }
                // For branch logins, clients are limited to branches linked to the operator in the
                // current financial year. Sub-branches with Callowdplogin='Y' are joined in
                // through the UNION inside the same parentheses.
                if (vIsBranchlogin)
                {
                    lcWhereCond += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeHoldReportValue(vcFinancialyear), vnFirmnumber, EscapeHoldReportValue(vUsername));
                    lcWhereCond += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vnFirmnumber, EscapeHoldReportValue(vUsername));
                }
                // The easy flags also cancel in pairs. Include means either facility flag is 'Y';
                // exclude means both are 'N'.
                if (vIsEasy && !vIsExcludeEasy)
                {
                    lcWhereCond += " and (TBLCDSLCLBACKOFFDETAILS.CEASIESTFACILITY='Y' or TBLCDSLCLBACKOFFDETAILS.COMITTRANSACTIONSTATEMENT='Y' ) ";
                }
                if (vIsExcludeEasy && !vIsEasy)
                {
                    lcWhereCond += " and (TBLCDSLCLBACKOFFDETAILS.CEASIESTFACILITY='N' and TBLCDSLCLBACKOFFDETAILS.COMITTRANSACTIONSTATEMENT='N' )  ";
                }

                // cclientboid always comes last, so rows with equal keys keep a stable order. For
                // example, 5 sorts by pincode, then name, then client id. Any value outside 0–7
                // falls back to the plain client id order of case 0.
                switch (vnSortOrder)
                {
                    case 0:
                        lcOrderBy = " Order By  cclientboid ";
                        break;
                    case 1:
                        lcOrderBy = " Order By  cclientname, cclientboid ";
                        break;
                    case 2:
                        lcOrderBy = " Order By  cbranchname, cclientboid ";
                        break;
                    case 3:
                        lcOrderBy = " Order By  cbranchname, cclientname, cclientboid ";
                        break;
                    case 4:
                        lcOrderBy = " Order By  cclientpincode, cclientboid ";
                        break;
                    case 5:
                        lcOrderBy = " Order By  cclientpincode, cclientname, cclientboid ";
                        break;
                    case 6:
                        lcOrderBy = " Order By  cclientpincode, cbranchname, cclientboid ";
                        break;
                    case 7:
                        lcOrderBy = " Order By  cclientpincode, cbranchname, cclientname, cclientboid ";
                        break;
                    default:
                        lcOrderBy = " Order By  cclientboid ";
                        break;
                }

                bool lbNoHoldWithNoTran = false;
                // Only the exact option text "ExcNoHoldWithNoTran" turns this flag on. vOption
                // itself is also passed on unchanged.
                if (vOption == "ExcNoHoldWithNoTran")
                {
                    lbNoHoldWithNoTran = true;
                }

                lcSqlStrBuilder = new StringBuilder();
                lcSqlStrBuilderFinalQry = new StringBuilder();

                // Rows[0] assumes the firm has a parameter row. If the table is empty, the index
                // throws and the catch block records and rethrows it.
                string lcParamQry = string.Format("select TBLCDSLPARAMETER.cgetfacevalue,TBLCDSLPARAMETER.cgetlastclrate from TBLCDSLPARAMETER where nfirmnumber= {0} ", vnFirmnumber);
                DataTable loParamTable = ExecuteDataTable(lcParamQry);
                string lcGetFaceValue = loParamTable.Rows[0]["cgetfacevalue"].ToString();
                string lcGetLastClRate = loParamTable.Rows[0]["cgetlastclrate"].ToString();

                // The hold, market and ledger dates are all sent as dd/MM/yyyy strings.
                // lcConnection is still empty here, and "HoldingNew" is passed as a fixed name.
                ExceptionalClientholdingquery(lcSqlStrBuilder, lcSqlStrBuilderFinalQry, vOption, vIsShowVal, lcConnection, vnFirmnumber,
                    vMarketdate.Date.ToString("dd/MM/yyyy"), vHoldDate.Date.ToString("dd/MM/yyyy"), vnExchId, vcDestination, IsShowPledgee,
                    lbNoHoldWithNoTran, vIspermenentaddr, lcWhereCond, lcOrderBy, "HoldingNew", vcFinancialyear, vIsLedger,
                    vLedgerDate.Date.ToString("dd/MM/yyyy"), vFromTranDate.ToString("dd/MM/yyyy"), vToTranDate.ToString("dd/MM/yyyy"),
                    vAcOpenFromDate.ToString("dd/MM/yyyy"), vAcOpenToDate.ToString("dd/MM/yyyy"), lcGetFaceValue, lcGetLastClRate);

                // Note code 1 for the firm becomes the second table.
                lcSQL = "select tblcdslnotes.nfirmnumber  as nfirmnumber,tblcdslnotes.ncode,tblcdslnotes.cnotes1,tblcdslnotes.cnotes2,tblcdslnotes.cnotes3,tblcdslnotes.cnotes4,tblcdslnotes.cnotes5,tblcdslnotes.cnotes6 from tblcdslnotes where ncode=1 and nfirmnumber=" + vnFirmnumber.ToString();

                List<lcQueryList> loQueryList = new List<lcQueryList>();
                // default(...) is followed by field assignments, which means lcQueryList is a
                // struct. Each item pairs a query with the table name it fills.
                lcQueryList loMainQuery = default(lcQueryList);
                lcQueryList loNoteQuery = default(lcQueryList);
                // The main query is the concatenation of both builders, in that order.
                loMainQuery.lcQuery = lcSqlStrBuilder.ToString() + lcSqlStrBuilderFinalQry.ToString();
                loMainQuery.lcTableName = "TblMain";
                loNoteQuery.lcQuery = lcSQL;
                loNoteQuery.lcTableName = "TBLCDSLREPORTNote";
                loQueryList.Add(loMainQuery);
                loQueryList.Add(loNoteQuery);

                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + Environment.NewLine + "Query 1 : " + lcSqlStrBuilder.ToString() + lcSqlStrBuilderFinalQry.ToString();
                }

                // The query list is handed to ExecuteQueryUsingThread, and the method then returns
                // the inherited loDataSet.
                ExecuteQueryUsingThread(loQueryList);
                return loDataSet;
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcSqlStrBuilder.ToString() + lcSqlStrBuilderFinalQry.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Doubling each single quote keeps the value inside one SQL literal, so a'b becomes a''b.
        /// Null stays null, which string.Format writes as nothing.
        /// </summary>
        private static string EscapeHoldReportValue(string vcValue)
        {
            return vcValue == null ? null : vcValue.Replace("'", "''");
        }

        /// <summary>
        /// Accepts a list with or without outer parentheses and quotes, and returns one with every
        /// item freshly quoted. For example, "('A1','B''2', C3)" loses its parentheses and splits
        /// into three items. 'A1' and 'B''2' are unquoted to A1 and B'2, and C3 stays as it is.
        /// Each item is then re-escaped and quoted, giving ('A1','B''2','C3').
        /// </summary>
        private static string BuildHoldReportInList(string vcList)
        {
            // vcList must not be null, since Trim is called on it. The only caller checks it for
            // null or whitespace first.
            string lcList = vcList.Trim();
            if (lcList.StartsWith("(") && lcList.EndsWith(")"))
            {
                lcList = lcList.Substring(1, lcList.Length - 2);
            }
            List<string> loItems = new List<string>();
            foreach (string lcItem in lcList.Split(','))
            {
                string lcValue = lcItem.Trim();
                // The length of at least 2 stops a lone quote character from being stripped into a
                // negative-length substring. Doubled quotes are undone here because
                // EscapeHoldReportValue doubles them again below.
                if (lcValue.Length >= 2 && lcValue.StartsWith("'") && lcValue.EndsWith("'"))
                {
                    lcValue = lcValue.Substring(1, lcValue.Length - 2).Replace("''", "'");
                }
                loItems.Add("'" + EscapeHoldReportValue(lcValue) + "'");
            }
            // An input of "()" still yields one empty item, so the result is ('').
            return "(" + string.Join(",", loItems) + ")";
        }
    }
}
