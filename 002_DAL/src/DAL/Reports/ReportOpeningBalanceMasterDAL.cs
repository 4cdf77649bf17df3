/*
 * Builds and runs an Oracle query listing general-account opening balances by branch for one firm
 * and financial year, with each balance placed in a debit or a credit column. Branch-code range,
 * branch-name range and explicit-list filters are added from the caller's flags, and branch logins
 * are limited to the operator's branches. Text bounds pass through EscapeSqlLiteral, and the
 * explicit list is rebuilt by BuildQuotedInList before use.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Linq;
using Model.Authentication;
using Model.Reports;

namespace DAL.Reports
{
    public sealed class ReportOpeningBalanceMasterDAL : DALBase
    {
        public ReportOpeningBalanceMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        /// <summary>
        /// Escape a value for use inside a quoted SQL literal
        /// </summary>
        private static string EscapeSqlLiteral(string vValue)
        {
            // Doubling single quotes keeps A'B as the single literal 'A''B'; null comes back as
            // null.
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Rebuild a parenthesised list of codes as a list of quoted SQL literals
        /// </summary>
        private static string BuildQuotedInList(string vList)
        {
            // Strips the outer parentheses, splits on commas, trims each item, removes one pair of
            // enclosing quotes and undoes doubled quotes, then escapes and quotes again. For
            // example ('B1', B2 ,'C''D') becomes ('B1','B2','C''D'). A comma inside a quoted item
            // still splits it.
            string[] items = vList.Trim().TrimStart('(').TrimEnd(')').Split(',')
                .Select(s => s.Trim())
                .Select(s => s.Length >= 2 && s.StartsWith("'") && s.EndsWith("'") ? s.Substring(1, s.Length - 2).Replace("''", "'") : s)
                .Select(s => "'" + EscapeSqlLiteral(s) + "'")
                .ToArray();
            return "(" + string.Join(",", items) + ")";
        }

         /// <summary>
         /// The query is accumulated in whereCondition, which holds the whole statement, not only
         /// its filters.
         /// </summary>
         public DataTable GetDataForOpeningBalanceMasterReport(long vFirmNumber, bool IsAlpha, string vFromName, string vToName, bool vIsCode, string vFromCode, string vToCode, bool vIsNone, string vUDSStr, string vFinanCialYear, int vSort)
        {
            DataSet dataSet = null;
            DbCommand dbCommand = null;
            string whereCondition = string.Empty;

            try
            {
                whereCondition = "select tblopening.caccountcode, caccountname, tblopening.cbranchcode, cbranchname, ";
                // decode puts nopening in ndebit only when cdebitcredit is exactly 'Debit ' with a
                // trailing space, and in ncredit when it is 'Credit'; other values give 0 in both.
                // A Credit row of 500 gives ndebit 0 and ncredit 500, and a null amount gives 0.
                whereCondition += "decode(nvl(tblopening.cdebitcredit, ''), 'Debit ', nvl(tblopening.nopening, 0), 0) as ndebit, ";
                whereCondition += "decode(nvl(tblopening.cdebitcredit, ''), 'Credit', nvl(tblopening.nopening, 0), 0) as ncredit ";
                whereCondition += "from tblopening, tblgeneralacct, tblbrmast ";
                whereCondition += "where tblopening.nfirmnumber = tblbrmast.nfirmnumber ";
                whereCondition += "and tblopening.cbranchcode = tblbrmast.cbranchcode ";
                whereCondition += "and tblopening.nfirmnumber = tblgeneralacct.nfirmnumber ";
                whereCondition += " and tblopening.caccountcode = tblgeneralacct.caccountcode ";
                // Firm number and financial year are always applied; a firm number of 0 is used as
                // it stands.
                whereCondition += string.Format(" and tblbrmast.nfirmnumber = {0} ", vFirmNumber);
                whereCondition += string.Format(" and tblopening.cfinancialyear = '{0}'", EscapeSqlLiteral(vFinanCialYear));

                // The branch-code range needs vIsCode and both bounds non-blank; bounds are
                // inclusive.
                if (!string.IsNullOrWhiteSpace(vFromCode) & !string.IsNullOrWhiteSpace(vToCode) && vIsCode)
                {
                    whereCondition += string.Format(" And (Tblbrmast.cbranchcode >= '{0}' ", EscapeSqlLiteral(vFromCode));
                    whereCondition += string.Format(" And Tblbrmast.cbranchcode <= '{0}' )", EscapeSqlLiteral(vToCode));
                }

                if (!string.IsNullOrWhiteSpace(vFromName) & !string.IsNullOrWhiteSpace(vToName) && IsAlpha)
                {
                    whereCondition += string.Format(" And (Tblbrmast.cbranchname >= '{0}' ", EscapeSqlLiteral(vFromName));
                    whereCondition += string.Format(" And Tblbrmast.cbranchname <= '{0}' )", EscapeSqlLiteral(vToName));
                }
                if (!string.IsNullOrWhiteSpace(vUDSStr) && vIsNone)
                {
                    whereCondition += string.Format(" And  Tblbrmast.cbranchcode in {0} ", BuildQuotedInList(vUDSStr));
                }
                // For branch logins the restriction tests the account's branch in tblgeneralacct
                // against the operator's branches and allowed sub-branches.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    whereCondition += string.Format(" and tblgeneralacct.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", CurrUserObj.CFINANCIALYEAR, vFirmNumber, CurrUserObj.LoginName);
                    whereCondition += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmNumber, CurrUserObj.LoginName);
                }
                // vSort 0 orders by branch name; any other value orders by branch code.
                if (vSort == 0)
                    whereCondition += " order by cbranchname  ";
                else
                    whereCondition += " order by cbranchcode  ";



                // Create Command Object
                dbCommand = currentDatabase.GetSqlStringCommand(whereCondition);

                // Execute the Query
                dataSet = currentDatabase.ExecuteDataSet(dbCommand);
            }
            catch (Exception ex)
            {
                // Any failure while building or running the query is passed to
                // DALException.SendException.
                DALException.SendException(ex);
            }
            finally
            {
                // Dispose all the Objects
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            // The single select produces one table, returned as the report data.
            return dataSet.Tables[0];
        }
    }
}
