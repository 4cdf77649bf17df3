/*
 * Builds and runs an Oracle query that lists client families with their branch names and address
 * details for one firm, for the family master report. GetFamilyData picks between one merged
 * address column for Excel output and separate address columns otherwise, then appends optional
 * filters and a sort order to the same SQL string. Text values from the search object and the
 * logged-in user go through SqlText, and a user-supplied code list goes through SqlInList, before
 * they are put into the query. Branch-login users see only families in branches mapped to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;

namespace DAL.Reports
{
  public sealed class ReportFamilyMasterDAL : DALBase
  {
    public ReportFamilyMasterDAL(UserSC vCurrUserObj)
      : base(vCurrUserObj)
    {

    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal; a null object
    /// becomes an empty string through Convert.ToString.
    /// </summary>
    private static string SqlText(object value)
    {
      return Convert.ToString(value).Replace("'", "''");
    }

    /// <summary>
    /// Turns a loose list into a quoted SQL IN list. Outer brackets are dropped, items are split on
    /// commas outside quotes, and whitespace outside quotes is removed. For example ( 'A01',
    /// 'B''X', C ) becomes ('A01','B''X','C').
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
          // Inside a quoted item a doubled quote stands for one literal quote and both characters
          // are consumed; any other quote opens or closes quoting.
          if (quoted && i + 1 < body.Length && body[i + 1] == '\'') { item.Append('\''); i++; }
          else quoted = !quoted;
        }
        else if (!quoted && c == ',') { items.Add(item.ToString()); item.Clear(); }
        else if (!quoted && char.IsWhiteSpace(c)) continue;
        else item.Append(c);
      }
      // Adds the last item, which has no comma after it, so a trailing comma yields an empty ''
      // item.
      items.Add(item.ToString());
      return "(" + string.Join(",", items.Select(s => "'" + SqlText(s) + "'")) + ")";
    }

    /// <summary>
    /// Returns the first table of the result set; the search object supplies the firm, the optional
    /// filters and the sort key.
    /// </summary>
    public DataTable GetFamilyData(RFamilyMasterSC vRFamilyMasterSC)
    {
      DataSet ds = null;
      DbCommand dcmd = null;
      string sqlCmd = string.Empty;

      try
      {
        // Excel output needs the whole address in one cell, so the outer select joins the parts
        // built by the inner query.
        if (vRFamilyMasterSC.REPORTOUTPUTTYPE == ReportOutputType.Excel)
        {
          sqlCmd = "select a.nfirmnumber, a.cbranchcode, initcap(a.cbranchname) as cbranchname, a.cfamilycode, initcap(a.cfamilyname) as cfamilyname, ";
          // Each non-blank part is trimmed and followed by chr(13), a carriage return; in Oracle
          // an empty string is NULL, and decode matches NULL to NULL, so a blank part adds
          // nothing.
          sqlCmd += "initcap(decode(a.cfamilyaddress1, '', '', trim(a.cfamilyaddress1) || chr(13)) || ";
          sqlCmd += "decode(a.cfamilyaddress2, '', '', trim(a.cfamilyaddress2) || chr(13)) || ";
          sqlCmd += "decode(a.cfamilyaddress3, '', '', trim(a.cfamilyaddress3) || chr(13)) || ";
          sqlCmd += "decode(a.cfamilycitypin, '', '', trim(a.cfamilycitypin) || chr(13)) || ";
          sqlCmd += " decode(a.cfamilystatecountry, '', '', trim(a.cfamilystatecountry) || chr(13)) || ";
          sqlCmd += " decode(a.cfamilyphonefaxmail, '', '', ' '|| trim(a.cfamilyphonefaxmail) || chr(13))) as cfamilyaddress1 ";
          // The inner query joins families to the branch master on firm and branch code and
          // formats city with pin, state with country, and the email line.
          sqlCmd += "from (select TBLCDSLFAMILY.nfirmnumber, TBLCDSLFAMILY.cbranchcode, cbranchname,cfamilycode, cfamilyname, initcap(trim(nvl(caddress1, ''))) as cfamilyaddress1, ";
          sqlCmd += " initcap(trim(nvl(caddress2, ''))) as cfamilyaddress2, initcap(trim(nvl(caddress3, ''))) as cfamilyaddress3, ";
          sqlCmd += " initcap(trim(decode(trim(nvl(ccity, ' ')), '', '', trim(initcap(nvl(ccity, ' '))) || ', ') || ";
          sqlCmd += "       decode(trim(nvl(cpin, ' ')), '', '', ' Pin - ' || trim(nvl(cpin, ' ')) || ', '))) as cfamilycitypin, ";
          sqlCmd += " initcap(trim(decode(trim(nvl(cstate, ' ')), '', '', trim(initcap(nvl(cstate, ' '))) || ', ') || ";
          sqlCmd += "       decode(trim(nvl(ccountry, ' ')), '', '', trim(nvl(ccountry, ' ')) || ', '))) as cfamilystatecountry, ";
          sqlCmd += "   trim(decode(trim(nvl(cfamilyemail, ' ')), '', '', ' Mail : ' || trim(nvl(cfamilyemail, ' ')))) as cfamilyphonefaxmail ";
          sqlCmd += " from TBLCDSLFAMILY,TBLCDSLBRMAST where TBLCDSLFAMILY.nfirmnumber=TBLCDSLBRMAST.nfirmnumber and TBLCDSLFAMILY.cbranchcode=TBLCDSLBRMAST.cbranchcode  ) a ";
          sqlCmd += string.Format("where a.nfirmnumber= {0} ", vRFamilyMasterSC.NFIRMNUMBER);
          // Limits branch-login users to branches listed for their operator name and financial
          // year, plus sub-branches flagged Callowdplogin = 'Y'.
          if (CurrUserObj.IsBranchLogin == "Y")
          {
            sqlCmd += string.Format(" and a.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", SqlText(CurrUserObj.CFINANCIALYEAR), vRFamilyMasterSC.NFIRMNUMBER, SqlText(CurrUserObj.LoginName));
            sqlCmd += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vRFamilyMasterSC.NFIRMNUMBER, SqlText(CurrUserObj.LoginName));
          }
        }
        else
        {
          // Non-Excel output keeps the address parts as separate columns taken straight from the
          // inner query.
          sqlCmd = "select a.nfirmnumber, a.cbranchcode, initcap(a.cbranchname) as cbranchname, a.cfamilycode, initcap(a.cfamilyname) as cfamilyname, ";
          sqlCmd += "a.cfamilyaddress1,";
          sqlCmd += "a.cfamilyaddress2,   ";
          sqlCmd += " a.cfamilyaddress3,  ";
          sqlCmd += " a.cfamilycitypin, ";
          sqlCmd += "  a.cfamilystatecountry,   ";
          sqlCmd += " a.cfamilyphonefaxmail ";
          sqlCmd += "from (select TBLCDSLFAMILY.nfirmnumber, TBLCDSLFAMILY.cbranchcode, cbranchname,cfamilycode, cfamilyname, initcap(trim(nvl(caddress1, ''))) as cfamilyaddress1, ";
          sqlCmd += " initcap(trim(nvl(caddress2, ''))) as cfamilyaddress2, initcap(trim(nvl(caddress3, ''))) as cfamilyaddress3, ";      
          sqlCmd += " initcap(trim(decode(trim(nvl(ccity, ' ')), '', '', trim(initcap(nvl(ccity, ' '))) || ', ') || ";
          sqlCmd += "       decode(trim(nvl(cpin, ' ')), '', '', ' Pin - ' || trim(nvl(cpin, ' ')) || ', '))) as cfamilycitypin, ";
          sqlCmd += " initcap(trim(decode(trim(nvl(cstate, ' ')), '', '', trim(initcap(nvl(cstate, ' '))) || ', ') || ";
          sqlCmd += "       decode(trim(nvl(ccountry, ' ')), '', '', trim(nvl(ccountry, ' ')) || ', '))) as cfamilystatecountry, ";
          sqlCmd += "   trim(decode(trim(nvl(cfamilyemail, ' ')), '', '', ' Mail : ' || trim(nvl(cfamilyemail, ' ')))) as cfamilyphonefaxmail ";
          sqlCmd += " from TBLCDSLFAMILY,TBLCDSLBRMAST where TBLCDSLFAMILY.nfirmnumber=TBLCDSLBRMAST.nfirmnumber and TBLCDSLFAMILY.cbranchcode=TBLCDSLBRMAST.cbranchcode  ) a ";
          sqlCmd += string.Format("where a.nfirmnumber= {0} ", vRFamilyMasterSC.NFIRMNUMBER);
          if (CurrUserObj.IsBranchLogin == "Y")
          {
            sqlCmd += string.Format(" and a.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", SqlText(CurrUserObj.CFINANCIALYEAR), vRFamilyMasterSC.NFIRMNUMBER, SqlText(CurrUserObj.LoginName));
            sqlCmd += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vRFamilyMasterSC.NFIRMNUMBER, SqlText(CurrUserObj.LoginName));
          }
        }


        // The code range applies only when both bounds are non-blank and CODE is set; it is an
        // inclusive string comparison, so 'F001' to 'F010' keeps 'F005' but not 'F011'.
        if (!string.IsNullOrWhiteSpace(vRFamilyMasterSC.CFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vRFamilyMasterSC.CTOFAMILYCODE) && vRFamilyMasterSC.CODE)
        {
          sqlCmd += string.Format(" And (a.cfamilycode >= '{0}' ", SqlText(vRFamilyMasterSC.CFROMFAMILYCODE));
          sqlCmd += string.Format(" And a.cfamilycode <= '{0}' )", SqlText(vRFamilyMasterSC.CTOFAMILYCODE));
        }

        // The name range follows the same rule under the ALPHA flag, comparing the stored family
        // name.
        if (!string.IsNullOrWhiteSpace(vRFamilyMasterSC.CFROMFAMILYNAME) & !string.IsNullOrWhiteSpace(vRFamilyMasterSC.CTOFAMILYNAME) && vRFamilyMasterSC.ALPHA )
        {
          sqlCmd += string.Format(" And (a.cfamilyname >= '{0}' ", SqlText(vRFamilyMasterSC.CFROMFAMILYNAME));
          sqlCmd += string.Format(" And a.cfamilyname <= '{0}' )", SqlText(vRFamilyMasterSC.CTOFAMILYNAME));
        }

        // When NONE is set, a non-blank CudsFAMILY list restricts the rows to exactly those family
        // codes.
        if (!string.IsNullOrWhiteSpace(vRFamilyMasterSC.CudsFAMILY) && vRFamilyMasterSC.NONE)
        {
          sqlCmd += string.Format(" And  a.cfamilycode in {0} ", SqlInList(vRFamilyMasterSC.CudsFAMILY));
        }

        // Only the exact value "NAME" sorts by family name; null, blank or any other value sorts
        // by family code.
        if (!string.IsNullOrWhiteSpace(vRFamilyMasterSC.CSORT) && vRFamilyMasterSC.CSORT == "NAME")
          sqlCmd += " order by a.cfamilyname  ";
        else
          sqlCmd += " order by a.cfamilycode  ";

        dcmd = currentDatabase.GetSqlStringCommand(sqlCmd);
        ds = currentDatabase.ExecuteDataSet(dcmd);        
      }
      catch (Exception ex)
      {
        // Errors go to DALException.SendException, and the command is disposed in the finally
        // block either way.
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
