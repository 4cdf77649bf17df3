/*
 * Reads branch master rows for a branch report. The shape of each row depends on the output type.
 * For PDF and DOC output, the address parts are folded into one multi-line column. Other outputs
 * return each formatted part in its own column. Both query shapes expose the source as a, so the
 * code-range, name-range, list and branch-login filters that follow apply to either one. Explicit
 * branch lists become bind parameters through BuildCodeList. The method returns the first table of
 * the executed DataSet.
 */
namespace DAL.Reports
{
 #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using BelmeRa.Model.Reports;
    using BelmeRa.Model.Authentication;
 #endregion

    /// <summary>
    /// Queries run against currentDatabase and read login details from CurrUserObj, both inherited
    /// from DALBase.
    /// </summary>
    public sealed class ReportBranchMasterDAL :DALBase
    {
        #region Constructor

        public ReportBranchMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        #endregion
        #region Methods

        /// <summary>
        /// Builds the base query for the requested output type, appends optional filters and the
        /// branch-login restriction, then a sort, and returns one row per branch of NFIRMNUMBER.
        /// </summary>
        public DataTable GetBranchData(RBranchMasterSC vRBranchMasterSC)
        {
            DataSet dsReader = null;
            DbCommand currentDBCommand = null;
            string strSQL = string.Empty;
            List<KeyValuePair<string, string>> lstParameters = new List<KeyValuePair<string, string>>();
            
            try
            {

                // Only PDF and DOC get the merged address column. Every other output type takes
                // the else path.
                if (vRBranchMasterSC.REPORTOUTPUTTYPE == BelmeRa.Model.Reports.ReportOutputType.PDF || vRBranchMasterSC.REPORTOUTPUTTYPE == BelmeRa.Model.Reports.ReportOutputType.DOC)
                {

                    // Each non-empty part is followed by chr(13), a carriage return, and empty
                    // parts are skipped. The decode against '' catches null parts, because an
                    // empty string is stored as null.
                    strSQL = "select a.nfirmnumber,a.cbranchcode,a.cbranchname,initcap(decode(a.cbranchaddress1,'','',trim(a.cbranchaddress1)||chr(13))||decode(a.cbranchaddress2,'','',trim(a.cbranchaddress2)||chr(13)) ||decode(a.cbranchaddress3,'','',trim(a.cbranchaddress3)||chr(13))||decode(a.cbranchcitypin,'','',trim(a.cbranchcitypin)||chr(13))   ||decode(a.cbranchstatecountry,'','',trim(a.cbranchstatecountry)||chr(13)) ";
                    strSQL += " ||decode(a.cbranchphonefaxmail,'','',trim(a.cbranchphonefaxmail)||chr(13))) as cbranchaddress1 ";
                    // The subquery formats the parts. City and pin become, for example, Abc,  Pin
                    // - 123, from city abc and zip 123. State and country are joined with commas.
                    // Phone, fax and mail get their labels only when present.
                    strSQL += " from  (select nfirmnumber, cbranchcode, initcap(cbranchname) as cbranchname, initcap(trim(nvl(cbranchaddress1,''))) as cbranchaddress1,initcap(trim(nvl(cbranchaddress2,''))) as cbranchaddress2,initcap(trim(nvl(cbranchaddress3,''))) as cbranchaddress3,initcap(trim(decode(trim(nvl(cbranchcity,' ')),'','',trim(initcap(nvl(cbranchcity,' ')))||', ')||decode(trim(nvl(CBRANCHZIP,' ')),'','',' Pin - '||trim(nvl(CBRANCHZIP,' '))||', '))) as cbranchcitypin,initcap(trim( decode(trim(nvl(cbranchstate,' ')),'','',trim(initcap(nvl(cbranchstate,' ')))||', ')||decode(trim(nvl(cbranchcountry,' ')),'','', trim(nvl(cbranchcountry,' '))||', '))) as cbranchstatecountry  ,trim(decode(trim(nvl(cbranchphone1,' ')),'','',' Phone : '||trim(nvl(cbranchphone1,' ')))||decode(trim(nvl(cbranchfax,' ')),'','',' Fax : '||trim(nvl(cbranchfax,' ')))||decode(trim(nvl(cbranchemail,' ')),'','',' Mail : '||trim(nvl(cbranchemail,' ')))) as cbranchphonefaxmail   from tblbrmast ) a  where  " ;
                    strSQL += string.Format(" a.nfirmnumber= {0} ", vRBranchMasterSC.NFIRMNUMBER);
                }
                else
                {
                    // These are the same derived columns as the subquery above, but read straight
                    // from tblbrmast aliased a, one row per branch.
                    strSQL = string.Format("select nfirmnumber, cbranchcode, initcap(cbranchname) as cbranchname, initcap(trim(nvl(cbranchaddress1,''))) as cbranchaddress1,initcap(trim(nvl(cbranchaddress2,''))) as cbranchaddress2,initcap(trim(nvl(cbranchaddress3,''))) as cbranchaddress3,initcap(trim(decode(trim(nvl(cbranchcity,' ')),'','',trim(initcap(nvl(cbranchcity,' ')))||', ')||decode(trim(nvl(CBRANCHZIP,' ')),'','',' Pin - '||trim(nvl(CBRANCHZIP,' '))||', '))) as cbranchcitypin,initcap(trim( decode(trim(nvl(cbranchstate,' ')),'','',trim(initcap(nvl(cbranchstate,' ')))||', ')||decode(trim(nvl(cbranchcountry,' ')),'','', trim(nvl(cbranchcountry,' '))||', '))) as cbranchstatecountry  ,trim(decode(trim(nvl(cbranchphone1,' ')),'','',' Phone : '||trim(nvl(cbranchphone1,' ')))||decode(trim(nvl(cbranchfax,' ')),'','',' Fax : '||trim(nvl(cbranchfax,' ')))||decode(trim(nvl(cbranchemail,' ')),'','',' Mail : '||trim(nvl(cbranchemail,' ')))) as cbranchphonefaxmail   from tblbrmast a where  a.nfirmnumber= {0} ", vRBranchMasterSC.NFIRMNUMBER);
                }
                

                if (!string.IsNullOrWhiteSpace(vRBranchMasterSC.CFROMBRANCHCODE) & (!string.IsNullOrWhiteSpace(vRBranchMasterSC.CTOBRANCHCODE) && vRBranchMasterSC.BCODE))
                {
                    // Quotes are doubled inside the literal. The range is inclusive, and codes
                    // compare as text.
                    strSQL += string.Format(" And (a.cbranchcode >= '{0}' ", vRBranchMasterSC.CFROMBRANCHCODE.Replace("'", "''"));
                    strSQL += string.Format(" And a.cbranchcode <= '{0}' )", vRBranchMasterSC.CTOBRANCHCODE.Replace("'", "''"));
                }

                // Both bounds are padded with spaces to 40 characters before comparing. In the
                // PDF/DOC path, a.cbranchname is the capitalised name from the subquery. In the
                // other path it is the stored name, so the same bounds can match different rows.
                if (!string.IsNullOrWhiteSpace(vRBranchMasterSC.CFROMBRANCHNAME) & (!string.IsNullOrWhiteSpace(vRBranchMasterSC.CTOBRANCHNAME) && vRBranchMasterSC.BALPHA))
                {
                    strSQL += string.Format(" And (a.cbranchname >= rpad('{0}',40,' ') ", vRBranchMasterSC.CFROMBRANCHNAME.Replace("'", "''"));
                    strSQL += string.Format(" And a.cbranchname <= rpad('{0}',40,' '))", vRBranchMasterSC.CTOBRANCHNAME.Replace("'", "''"));
                }

                if (!string.IsNullOrWhiteSpace(vRBranchMasterSC.CudsBranch) && vRBranchMasterSC.BNONE)
                {
                    // With NONE-style selection via BNONE, a list such as (B1,B2) becomes in
                    // (:pBranch0,:pBranch1).
                    strSQL += string.Format(" And  a.cbranchcode in {0} ", BuildCodeList(vRBranchMasterSC.CudsBranch, "pBranch", lstParameters));
                }

                // For branch logins, rows are limited to the operator's branch codes for this
                // financial year and firm, plus sub-branches flagged Callowdplogin = 'Y'.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    strSQL += string.Format(" and a.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", CurrUserObj.CFINANCIALYEAR, vRBranchMasterSC.NFIRMNUMBER, CurrUserObj.LoginName);
                    strSQL += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vRBranchMasterSC.NFIRMNUMBER, CurrUserObj.LoginName);
                }

                // Only the exact value Alphabet sorts by name. A blank or any other value sorts by
                // code.
                if (!string.IsNullOrWhiteSpace(vRBranchMasterSC.CSORT) && vRBranchMasterSC.CSORT == "Alphabet")
                    strSQL += " order by cbranchname ";
                else
                    strSQL += " order by cbranchcode ";

                

                
                currentDBCommand = currentDatabase.GetSqlStringCommand(strSQL);
                // Each placeholder added by BuildCodeList is bound by name as fixed-length text.
                foreach (KeyValuePair<string, string> param in lstParameters)
                    currentDatabase.AddInParameter(currentDBCommand, param.Key, DbType.AnsiStringFixedLength, param.Value);
                dsReader = currentDatabase.ExecuteDataSet(currentDBCommand);

            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (currentDBCommand != null)
                    currentDBCommand.Dispose();
            }
            // The single result set is the first table of the DataSet.
            return dsReader.Tables[0];
        }

        /// <summary>
        /// Turns a comma list, optionally bracketed and quoted, into bind parameters named prefix
        /// plus running count, and returns the placeholder list for an IN clause.
        /// </summary>
        private static string BuildCodeList(string vList, string vPrefix, List<KeyValuePair<string, string>> vParameters)
        {
            string text = vList.Trim();
            if (text.StartsWith("(") && text.EndsWith(")"))
                text = text.Substring(1, text.Length - 2);
            List<string> names = new List<string>();
            foreach (string item in text.Split(','))
            {
                string code = item.Trim();
                // The two-character minimum keeps a lone quote character as a literal code.
                if (code.Length >= 2 && code.StartsWith("'") && code.EndsWith("'"))
                    code = code.Substring(1, code.Length - 2).Replace("''", "'");
                string name = vPrefix + vParameters.Count;
                vParameters.Add(new KeyValuePair<string, string>(name, code));
                names.Add(":" + name);
            }
            return "(" + string.Join(",", names) + ")";
        }
        #endregion
    }//End of Class
}//End of NameSpace Using DAL.Reports
