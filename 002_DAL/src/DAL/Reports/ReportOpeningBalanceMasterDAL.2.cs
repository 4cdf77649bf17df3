/*
 * Lists opening balances for one firm and financial year, with account and branch names, splitting
 * each amount into debit and credit columns. The range and list filters work on the branch code
 * and branch name, even though the parameters are named like account filters. Branch-login users
 * see only rows whose account belongs to a branch mapped to them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;

namespace DAL.Reports
{
  public sealed class ReportOpeningBalanceMasterDAL : DALBase
  {
    public ReportOpeningBalanceMasterDAL(UserSC vCurrUserObj)
      : base(vCurrUserObj)
    {

    }

    /// <summary>
    /// Escapes single quotes so the value can be placed inside a quoted SQL literal.
    /// </summary>
    private static string SqlText(object value)
    {
      return Convert.ToString(value).Replace("'", "''");
    }

    /// <summary>
    /// Splits a comma list outside quotes and returns it as a quoted IN list, for example A, B
    /// becomes ('A','B').
    /// </summary>
    private static string SqlInList(string value)
    {
      string body = value.Trim();
      if (body.StartsWith("(") && body.EndsWith(")"))
        body = body.Substring(1, body.Length - 2);
      var items = new List<string>();
      var item = new StringBuilder();
      bool quoted = false;
      for (int i = 0; i < body.Length; i++)
      {
        char c = body[i];
        if (c == '\'')
        {
          if (quoted && i + 1 < body.Length && body[i + 1] == '\'') { item.Append('\''); i++; }
          else quoted = !quoted;
        }
        else if (!quoted && c == ',') { items.Add(item.ToString()); item.Clear(); }
        else if (!quoted && char.IsWhiteSpace(c)) continue;
        else item.Append(c);
      }
      items.Add(item.ToString());
      return "(" + string.Join(",", items.Select(s => "'" + SqlText(s) + "'")) + ")";
    }

    public DataTable GetDataForOpeningBalanceMasterReport(long vFirmNumber, bool IsAlpha, string vFromName, string vToName, bool vIsCode, string vFromCode, string vToCode, bool vIsNone, string vUDSStr, string vFinanCialYear, int vSort)
    {
      DataSet ds = null;
      DbCommand dcmd = null;
      string sqlCmd = string.Empty;

      try
      {
        sqlCmd = "select TBLCDSLopening.caccountcode, caccountname, TBLCDSLopening.cbranchcode, cbranchname, ";
        // The amount goes to ndebit only when cdebitcredit is exactly 'Debit ' with a trailing
        // space, and to ncredit only when it is 'Credit'; any other value gives 0 in both columns.
        sqlCmd += "decode(nvl(TBLCDSLopening.cdebitcredit, ''), 'Debit ', nvl(TBLCDSLopening.nopening, 0), 0) as ndebit, ";
        sqlCmd += "decode(nvl(TBLCDSLopening.cdebitcredit, ''), 'Credit', nvl(TBLCDSLopening.nopening, 0), 0) as ncredit ";
        // Opening rows are joined to the branch master and to the account on firm number and
        // account code.
        sqlCmd += "from TBLCDSLopening, TBLCDSLGENERALACCT, TBLCDSLBRMAST ";
        sqlCmd += "where TBLCDSLopening.nfirmnumber = TBLCDSLBRMAST.nfirmnumber ";
        sqlCmd += "and TBLCDSLopening.cbranchcode = TBLCDSLBRMAST.cbranchcode ";
        sqlCmd += "and TBLCDSLopening.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ";
        sqlCmd += " and TBLCDSLopening.caccountcode = TBLCDSLGENERALACCT.caccountcode ";
        sqlCmd += string.Format(" and TBLCDSLBRMAST.nfirmnumber = {0} ", vFirmNumber);
        sqlCmd += string.Format(" and TBLCDSLopening.cfinancialyear = '{0}'", SqlText(vFinanCialYear));

        // The code and name ranges here are inclusive bounds on the branch, each used only when
        // both ends are non-blank and its flag is set.
        if (!string.IsNullOrWhiteSpace(vFromCode) & !string.IsNullOrWhiteSpace(vToCode) & vIsCode)
        {
          sqlCmd += string.Format(" And (TBLCDSLBRMAST.cbranchcode >= '{0}' ", SqlText(vFromCode));
          sqlCmd += string.Format(" And TBLCDSLBRMAST.cbranchcode <= '{0}' )", SqlText(vToCode));
        }
        if (!string.IsNullOrWhiteSpace(vFromName) & !string.IsNullOrWhiteSpace(vToName) & IsAlpha)
        {
          sqlCmd += string.Format(" And (TBLCDSLBRMAST.cbranchname >= '{0}' ", SqlText(vFromName));
          sqlCmd += string.Format(" And TBLCDSLBRMAST.cbranchname <= '{0}' )", SqlText(vToName));
        }
        if (!string.IsNullOrWhiteSpace(vUDSStr) & vIsNone)
        {
          sqlCmd += string.Format(" And  TBLCDSLBRMAST.cbranchcode in {0} ", SqlInList(vUDSStr));
        }


        // The branch check uses the account's branch code, not the branch of the opening row.
        if (CurrUserObj.IsBranchLogin == "Y")
        {
          sqlCmd += string.Format(" and TBLCDSLGENERALACCT.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", SqlText(CurrUserObj.CFINANCIALYEAR), vFirmNumber, SqlText(CurrUserObj.LoginName));
          sqlCmd += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmNumber, SqlText(CurrUserObj.LoginName));
        }

        // vSort 0 orders by branch name; any other value orders by branch code.
        if(vSort==0)
          sqlCmd += " order by cbranchname  ";
        else
          sqlCmd += " order by cbranchcode  ";

        dcmd = currentDatabase.GetSqlStringCommand(sqlCmd);
        ds = currentDatabase.ExecuteDataSet(dcmd);
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dcmd != null) dcmd.Dispose();
      }
      return ds.Tables[0];
    }
  }
}
