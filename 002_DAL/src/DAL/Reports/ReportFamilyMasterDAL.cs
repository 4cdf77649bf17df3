/*
 * Builds and runs a family master report query for one firm and returns family code, name, branch
 * and address columns as a DataTable. GetFamilyData builds the Oracle SQL text in stages. It first
 * picks a column shape by output type, then adds a firm filter and, for branch logins, a branch
 * restriction. Optional code-range, name-range and explicit-list filters follow, then an ordering.
 * Text values are spliced in through EscapeSql, and explicit lists are rebuilt by ToSqlInList,
 * before the command runs on the base class's currentDatabase.
 */
using System;
using System.Data.Common;
using System.Data;
using Model.Reports;
using Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL.Reports
{
    /// <summary>
    /// This object represents the properties and methods of a ReportFamilyMasterDAL.
    /// </summary>
    public sealed class ReportFamilyMasterDAL : DALBase
    {
        public ReportFamilyMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region Methods

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null, which string.Format renders as an empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds a comma-separated code list as a quoted IN list. The caller has already
        /// rejected blank input. Example: "('A01','O''B')" has its parentheses stripped, then
        /// splits into 'A01' and 'O''B', which are unwrapped to A01 and O'B and re-escaped, giving
        /// ('A01','O''B'); bare input "A01, B02" gives ('A01','B02').
        /// </summary>
        private static string ToSqlInList(string list)
        {
            string inner = list.Trim();
            // One outer pair of parentheses is removed only when both are present, so lists given
            // with or without them produce the same result.
            if (inner.StartsWith("(") && inner.EndsWith(")")) inner = inner.Substring(1, inner.Length - 2);
            string[] items = inner.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                // Pre-quoted tokens are unwrapped and their doubled quotes undone before EscapeSql
                // runs, so quoted and bare tokens both end up escaped exactly once; a
                // one-character token is escaped as it stands.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'")) item = item.Substring(1, item.Length - 2).Replace("''", "'");
                items[i] = "'" + EscapeSql(item) + "'";
            }
            return "(" + string.Join(",", items) + ")";
        }

        /// <summary>
        /// Returns one row per family of vRFamilyMasterSC.NFIRMNUMBER, filtered by whichever of the
        /// code, name and list options are switched on and sorted by CSORT.
        /// </summary>
        public DataTable GetFamilyData(RFamilyMasterSC vRFamilyMasterSC)
        {
            DataSet ds = null;
            DbCommand dbCmd = null;
            string strsql = string.Empty;
            try
            {
                // HTML output gets a single multi-line address column; every other output type
                // gets the address parts as separate columns.
                if (vRFamilyMasterSC.REPORTOUTPUTTYPE == ReportOutputType.HTML)
                {
                    strsql = "select a.nfirmnumber, a.cbranchcode, initcap(a.cbranchname) as cbranchname, a.cfamilycode, initcap(a.cfamilyname) as cfamilyname, ";
                    // In Oracle '' is NULL and DECODE treats two NULLs as equal, so an empty part
                    // adds nothing, while a non-empty part is trimmed and followed by chr(13) as a
                    // line break.
                    strsql = strsql + "initcap(decode(a.cfamilyaddress1, '', '', trim(a.cfamilyaddress1) || chr(13)) || ";
                    strsql = strsql + "decode(a.cfamilyaddress2, '', '', trim(a.cfamilyaddress2) || chr(13)) || ";
                    strsql = strsql + "decode(a.cfamilyaddress3, '', '', trim(a.cfamilyaddress3) || chr(13)) || ";
                    strsql = strsql + "decode(a.cfamilycitypin, '', '', trim(a.cfamilycitypin) || chr(13)) || ";
                    strsql = strsql + " decode(a.cfamilystatecountry, '', '', trim(a.cfamilystatecountry) || chr(13)) || ";
                    strsql = strsql + " decode(a.cfamilyphonefaxmail, '', '', ' '|| trim(a.cfamilyphonefaxmail) || chr(13))) as cfamilyaddress1 ";
                    // The inner query forms the address parts from tblfamily joined to tblbrmast
                    // on firm and branch; cfamilyphonefaxmail carries only the email, prefixed
                    // with " Mail : ".
                    strsql = strsql + "from (select tblfamily.nfirmnumber, tblfamily.cbranchcode, cbranchname,cfamilycode, cfamilyname, initcap(trim(nvl(caddress1, ''))) as cfamilyaddress1, ";
                    strsql = strsql + " initcap(trim(nvl(caddress2, ''))) as cfamilyaddress2, initcap(trim(nvl(caddress3, ''))) as cfamilyaddress3, ";
                    // A missing city or pin becomes ' ', which trims to NULL and is skipped.
                    // Example: city "pune", pin "411001" gives "Pune,  Pin - 411001," after the
                    // outer trim.
                    strsql = strsql + " initcap(trim(decode(trim(nvl(ccity, ' ')), '', '', trim(initcap(nvl(ccity, ' '))) || ', ') || ";
                    strsql = strsql + "       decode(trim(nvl(cpin, ' ')), '', '', ' Pin - ' || trim(nvl(cpin, ' ')) || ', '))) as cfamilycitypin, ";
                    strsql = strsql + " initcap(trim(decode(trim(nvl(cstate, ' ')), '', '', trim(initcap(nvl(cstate, ' '))) || ', ') || ";
                    strsql = strsql + "       decode(trim(nvl(ccountry, ' ')), '', '', trim(nvl(ccountry, ' ')) || ', '))) as cfamilystatecountry, ";
                    strsql = strsql + "   trim(decode(trim(nvl(cfamilyemail, ' ')), '', '', ' Mail : ' || trim(nvl(cfamilyemail, ' ')))) as cfamilyphonefaxmail ";
                    strsql = strsql + " from tblfamily,tblbrmast where tblfamily.nfirmnumber=tblbrmast.nfirmnumber and tblfamily.cbranchcode=tblbrmast.cbranchcode  ) a ";
                    // The firm number is numeric and goes into the SQL unquoted.
                    strsql = strsql + string.Format("where a.nfirmnumber= {0} ", vRFamilyMasterSC.NFIRMNUMBER);
                    // Branch logins only see branches listed for the operator in tblInternetUser
                    // for the current financial year, plus sub-branches in tbliesubbranch with
                    // Callowdplogin='Y'.
                    if (CurrUserObj.IsBranchLogin == "Y")
                    {
                        // This line opens the IN subquery's parenthesis and the next line closes
                        // it, so the two must stay together.
                        strsql = strsql + string.Format(" and a.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSql(CurrUserObj.CFINANCIALYEAR), vRFamilyMasterSC.NFIRMNUMBER, EscapeSql(CurrUserObj.LoginName));
                        strsql = strsql + string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vRFamilyMasterSC.NFIRMNUMBER, EscapeSql(CurrUserObj.LoginName));
                    }
                }
                else
                {
                    // Same inner query as the HTML shape, but the address parts are returned
                    // separately and without the outer initcap.
                    strsql = "select a.nfirmnumber, a.cbranchcode, initcap(a.cbranchname) as cbranchname, a.cfamilycode, initcap(a.cfamilyname) as cfamilyname, ";
                    strsql = strsql + "a.cfamilyaddress1,";
                    strsql = strsql + "a.cfamilyaddress2,   ";
                    strsql = strsql + " a.cfamilyaddress3,  ";
                    strsql = strsql + " a.cfamilycitypin, ";
                    strsql = strsql + "  a.cfamilystatecountry,   ";
                    strsql = strsql + " a.cfamilyphonefaxmail ";
                    strsql = strsql + "from (select tblfamily.nfirmnumber, tblfamily.cbranchcode, cbranchname,cfamilycode, cfamilyname, initcap(trim(nvl(caddress1, ''))) as cfamilyaddress1, ";
                    strsql = strsql + " initcap(trim(nvl(caddress2, ''))) as cfamilyaddress2, initcap(trim(nvl(caddress3, ''))) as cfamilyaddress3, ";
                    strsql = strsql + " initcap(trim(decode(trim(nvl(ccity, ' ')), '', '', trim(initcap(nvl(ccity, ' '))) || ', ') || ";
                    strsql = strsql + "       decode(trim(nvl(cpin, ' ')), '', '', ' Pin - ' || trim(nvl(cpin, ' ')) || ', '))) as cfamilycitypin, ";
                    strsql = strsql + " initcap(trim(decode(trim(nvl(cstate, ' ')), '', '', trim(initcap(nvl(cstate, ' '))) || ', ') || ";
                    strsql = strsql + "       decode(trim(nvl(ccountry, ' ')), '', '', trim(nvl(ccountry, ' ')) || ', '))) as cfamilystatecountry, ";
                    strsql = strsql + "   trim(decode(trim(nvl(cfamilyemail, ' ')), '', '', ' Mail : ' || trim(nvl(cfamilyemail, ' ')))) as cfamilyphonefaxmail ";
                    strsql = strsql + " from tblfamily,tblbrmast where tblfamily.nfirmnumber=tblbrmast.nfirmnumber and tblfamily.cbranchcode=tblbrmast.cbranchcode  ) a ";
                    strsql = strsql + string.Format("where a.nfirmnumber= {0} ", vRFamilyMasterSC.NFIRMNUMBER);
                    // Same branch restriction as in the HTML shape.
                    if (CurrUserObj.IsBranchLogin == "Y")
                    {
                        strsql = strsql + string.Format(" and a.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSql(CurrUserObj.CFINANCIALYEAR), vRFamilyMasterSC.NFIRMNUMBER, EscapeSql(CurrUserObj.LoginName));
                        strsql = strsql + string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vRFamilyMasterSC.NFIRMNUMBER, EscapeSql(CurrUserObj.LoginName));
                    }
                }
                // The code range applies only when both ends are non-blank and CODE is set; the
                // comparison is string ordering, so "A10" sorts before "A9".
                if (!string.IsNullOrWhiteSpace(vRFamilyMasterSC.CFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vRFamilyMasterSC.CTOFAMILYCODE) && vRFamilyMasterSC.CODE)
                {
                    strsql += string.Format(" And (a.cfamilycode >= '{0}' ", EscapeSql(vRFamilyMasterSC.CFROMFAMILYCODE));
                    strsql += string.Format(" And a.cfamilycode <= '{0}' )", EscapeSql(vRFamilyMasterSC.CTOFAMILYCODE));
                }
                // a.cfamilyname here is the raw stored name from the inner query, not the initcap
                // form shown in the select list.
                if (!string.IsNullOrWhiteSpace(vRFamilyMasterSC.CFROMFAMILYNAME) & !string.IsNullOrWhiteSpace(vRFamilyMasterSC.CTOFAMILYNAME) && vRFamilyMasterSC.ALPHA)
                {
                    strsql += string.Format(" And (a.cfamilyname >= '{0}' ", EscapeSql(vRFamilyMasterSC.CFROMFAMILYNAME));
                    strsql += string.Format(" And a.cfamilyname <= '{0}' )", EscapeSql(vRFamilyMasterSC.CTOFAMILYNAME));
                }
                // An explicit family list applies only when NONE is set.
                if (!string.IsNullOrWhiteSpace(vRFamilyMasterSC.CudsFAMILY) && vRFamilyMasterSC.NONE)
                {
                    strsql += string.Format(" And  a.cfamilycode in {0} ", ToSqlInList(vRFamilyMasterSC.CudsFAMILY));
                }


                // Only the exact value "NAME" sorts by name; anything else, including null, sorts
                // by family code.
                if (!string.IsNullOrWhiteSpace(vRFamilyMasterSC.CSORT) && vRFamilyMasterSC.CSORT == "NAME")
                    strsql = strsql + " order by a.cfamilyname  ";
                else
                    strsql = strsql + " order by a.cfamilycode  ";

                dbCmd = currentDatabase.GetSqlStringCommand(strsql);
                ds = currentDatabase.ExecuteDataSet(dbCmd);
            }

            catch (Exception exc)
            {
                DALException.SendException(exc);
            }
            finally
            {
                // The command is disposed whether or not building or running it threw.
                if (dbCmd != null) dbCmd.Dispose();
            }
            // Only the first table of the result set is returned.
            return ds.Tables[0];
        }

        #endregion
    }
}
