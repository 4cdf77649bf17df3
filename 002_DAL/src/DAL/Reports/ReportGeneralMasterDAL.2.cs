/*
 * Reads general ledger accounts for reports through Oracle queries built as strings.
 * GetGeneralMasterList lists the accounts of one firm, optionally narrowed to one account code.
 * GetDataForGeneralMasterReport gathers optional filters into a condition string, joins accounts
 * to their account group and branch, and sorts within each group. Quoted values pass through
 * SqlText, and user code lists pass through SqlInList.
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
  public sealed class ReportGeneralMasterDAL : DALBase
  {
    public ReportGeneralMasterDAL(UserSC vCurrUserObj)
      : base(vCurrUserObj)
    {

    }

    /// <summary>
    /// Escapes single quotes for use inside a quoted SQL literal.
    /// </summary>
    private static string SqlText(object value)
    {
      return Convert.ToString(value).Replace("'", "''");
    }

    /// <summary>
    /// Rebuilds a comma list into a quoted IN list, keeping doubled quotes inside quoted items as
    /// one quote.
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

    /// <summary>
    /// Returns every account of the firm, or only the account with the given code when vCode is not
    /// blank.
    /// </summary>
    public DataTable GetGeneralMasterList(string vCode, int vFirmNumber)
    {
      string sqlCmd = string.Empty;
      DataSet ds = null;
      DbCommand dcmd = null;

      try
      {
        sqlCmd = "Select TBLCDSLGENERALACCT.NFIRMNUMBER,TBLCDSLGENERALACCT.CACCOUNTCODE,TBLCDSLGENERALACCT.CACCOUNTNAME,TBLCDSLGENERALACCT.CBRANCHCODE   ";
        sqlCmd += string.Format(" from TBLCDSLGENERALACCT where nfirmnumber = {0} ", vFirmNumber);

        if (!string.IsNullOrWhiteSpace(vCode))
          sqlCmd += string.Format(" and CACCOUNTCODE='{0}'", SqlText(vCode));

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


    /// <summary>
    /// Each filter applies only when its flag is set and its values are not blank.
    /// </summary>
    public DataTable GetDataForGeneralMasterReport(long vFirmNumber, bool IsAlpha, string vFromName, string vToName, bool vIsCode, string vFromCode, string vToCode, bool vIsNone, string vUDSStr, string vFinanCialYear, int vSort)
    {
      DataSet ds = null;
      DbCommand dcmd = null;
      string sqlCmd = string.Empty;
      string Cnd = string.Empty;

      try
      {
        // The name range compares the trimmed account name, inclusive at both ends.
        if (!string.IsNullOrWhiteSpace(vFromName) & !string.IsNullOrWhiteSpace(vToName) & IsAlpha)
        {
          Cnd += string.Format(" And (trim(TBLCDSLGENERALACCT.CACCOUNTNAME) >= '{0}' ", SqlText(vFromName));
          Cnd += string.Format(" And trim(TBLCDSLGENERALACCT.CACCOUNTNAME) <= '{0}' )", SqlText(vToName));
        }
        if (!string.IsNullOrWhiteSpace(vFromCode) & !string.IsNullOrWhiteSpace(vToCode) & vIsCode)
        {
          Cnd += string.Format(" And (TBLCDSLGENERALACCT.CACCOUNTCODE >= '{0}' ", SqlText(vFromCode));
          Cnd += string.Format(" And TBLCDSLGENERALACCT.CACCOUNTCODE <= '{0}' )", SqlText(vToCode));
        }
        if (!string.IsNullOrWhiteSpace(vUDSStr) & vIsNone)
          Cnd += string.Format(" And TBLCDSLGENERALACCT.CACCOUNTCODE  in {0} ", SqlInList(vUDSStr));
        // A firm number of zero or less adds no firm condition, so accounts of all firms are
        // returned.
        if (vFirmNumber > 0)
          Cnd += string.Format(" And TBLCDSLGENERALACCT.nfirmnumber= {0} ", vFirmNumber);

        sqlCmd = "select TBLCDSLGENERALACCT.nfirmnumber, caccountcode, caccountname, TBLCDSLGENERALACCT.cgroupcode,  ";
        sqlCmd += "TBLCDSLACCOUNTGROUP.caccountgrouptype as CGROUPTYPE,TBLCDSLGENERALACCT.cbranchcode, TBLCDSLBRMAST.cbranchname ";
        sqlCmd += " from TBLCDSLGENERALACCT, TBLCDSLACCOUNTGROUP, TBLCDSLBRMAST ";
        // The inner joins drop accounts with no matching account group or branch.
        sqlCmd += " where TBLCDSLGENERALACCT.cgroupcode = TBLCDSLACCOUNTGROUP.caccountgroupcode ";
        sqlCmd += " and TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLBRMAST.nfirmnumber ";
        sqlCmd += " and TBLCDSLGENERALACCT.cbranchcode = TBLCDSLBRMAST.cbranchcode ";

        if (!string.IsNullOrWhiteSpace(Cnd))
        {
          sqlCmd += string.Format("{0}", Cnd);
        }

        // Rows are always grouped by group code; vSort 0 then orders by account name and any other
        // value by account code.
        if(vSort==0)
          sqlCmd += " Order by TBLCDSLGENERALACCT.cgroupcode,TBLCDSLGENERALACCT.CACCOUNTNAME";
        else
          sqlCmd += " Order by TBLCDSLGENERALACCT.cgroupcode,TBLCDSLGENERALACCT.CACCOUNTCODE ";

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
