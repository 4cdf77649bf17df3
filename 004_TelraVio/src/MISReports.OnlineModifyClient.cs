/*
 * Builds and runs one SQL query that returns transaction rows from tblcdsldpd1 joined to the
 * client master, client details, branch and family tables for a firm and an inclusive date range.
 * Optional filters for branch, family range, client range and branch login are first gathered into
 * one string of AND clauses. That string goes after the fixed join conditions, and then come the
 * date bounds and the ordering. Every string value is passed through EscapeOnlineModifyLiteral
 * before it is placed inside a quoted literal, and the rows come back from ExecuteDataTable.
 */
using Microsoft.CSharp;
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        #region Change Of Address Report
        /// <summary>
        /// On success lcErrorMessage holds "OK" followed by the query text. On failure it holds the
        /// stack trace, plus the query when lbReturnError is true, and the exception is rethrown.
        /// </summary>
        public DataTable GetDataForOnlineModifyClient(long vFirmnumber, DateTime vFromdate, DateTime vTodate  ,string vcBranchcode  ,
      string vcFamilyFrom,string vcFamilyTo , string vcClientCodeFrom,  string vcClientCodeTo, bool vIsbranchlogin  ,string vUsername ,   
    string vFinancialyear, string vOption, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcquery = null;
           
            // Holds the optional filter clauses. Each one starts with "And", so it can follow the
            // fixed join conditions directly.
            string lcSelectPara = string.Empty;

            try
            {
                lcquery = new StringBuilder();
               
                //***********************************SELECT condition start*****************

                if (!string.IsNullOrWhiteSpace(vcBranchcode ))
                {
                    lcSelectPara += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeOnlineModifyLiteral(vcBranchcode));
                }

                // A range filter is added only when both bounds are given. The bounds are
                // inclusive string comparisons, so from A01 to A05 gives Cfamilycode >= 'A01' And
                // Cfamilycode <= 'A05'.
                if (!string.IsNullOrWhiteSpace(vcFamilyFrom) & !string.IsNullOrWhiteSpace(vcFamilyTo))
                {
                    lcSelectPara += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeOnlineModifyLiteral(vcFamilyFrom));
                    lcSelectPara += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeOnlineModifyLiteral(vcFamilyTo));
                }
                if (!string.IsNullOrWhiteSpace(vcClientCodeFrom) & !string.IsNullOrWhiteSpace(vcClientCodeTo))
                {
                    lcSelectPara += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeOnlineModifyLiteral(vcClientCodeFrom));
                    lcSelectPara += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeOnlineModifyLiteral(vcClientCodeTo));
                }


                // Limits rows to the operator's branches for the financial year, joined by union
                // with the sub-branches where Callowdplogin is 'Y'. The bracket opened here is
                // closed by the next append, so the two must stay together.
                if (vIsbranchlogin)
                {
                    //**1) if branch login so it will show related branchclient only
                    lcSelectPara += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeOnlineModifyLiteral(vFinancialyear), vFirmnumber, EscapeOnlineModifyLiteral(vUsername));
                    lcSelectPara += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeOnlineModifyLiteral(vUsername));
                }
                lcquery.AppendLine("  select tblcdsldpd1.*,tblcdslclmast.CLDCLIENTCODE,tblcdslcldetails.CITPANNUMBER,tblcdslcldetails.DACCOUNTOPENINGDATE,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cfamilycode,TBLCDSLFAMILY.cfamilyname, ");
                
                // decode gives the incorporation date when it is not null and the birth date
                // otherwise, under the single alias ddob.
                lcquery.AppendLine("  TBLCDSLCLMAST.cclientname, decode(TBLCDSLCLDETAILS.ddateofincorporation,null,TBLCDSLCLDETAILS.ddateofbirth, TBLCDSLCLDETAILS.ddateofincorporation) as ddob            ");
                lcquery.AppendLine("  from tblcdsldpd1, TBLCDSLCLMAST, TBLCDSLCLDETAILS,  tblcdslbrmast,TBLCDSLFAMILY   ");
                // AppendFormat adds no line break. The following lines start with spaces, so the
                // SQL tokens stay apart.
                lcquery.AppendFormat(" where tblcdsldpd1.nfirmnumber = {0}  ", vFirmnumber);
                lcquery.AppendLine("   and tblcdsldpd1.nfirmnumber = TBLCDSLCLMAST.nfirmnumber      ");
                lcquery.AppendLine("   and tblcdsldpd1.cclientboid = TBLCDSLCLMAST.cclientboid      ");
                lcquery.AppendLine("   and tblcdsldpd1.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber      ");
                lcquery.AppendLine("   and tblcdsldpd1.cclientboid = TBLCDSLCLDETAILS.cclientboid      ");
                lcquery.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber      ");
                lcquery.AppendLine("   and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode      ");
                lcquery.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber      ");
                lcquery.AppendLine("   and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode      ");
                lcquery.AppendLine("   and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode      ");


                if (!string.IsNullOrWhiteSpace(lcSelectPara))
                {
                    lcquery.AppendLine(lcSelectPara);
                }


                // trunc drops the time part, so whole days at both ends are included. The format
                // dd/MM/yyyy matches the to_date mask dd/mm/yyyy.
                lcquery.AppendLine(string.Format(" and trunc(tblcdsldpd1.dtrandate)  >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcquery.AppendLine(string.Format(" and trunc(tblcdsldpd1.dtrandate) <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));


                lcquery.AppendLine(" order by tblcdsldpd1.cclientboid              ");


                lcErrorMessage = "OK" + lcquery.ToString();
                return ExecuteDataTable(lcquery.ToString());

            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcquery.ToString();
                }
                throw;
            }
        }

        private static string EscapeOnlineModifyLiteral(string vValue)
        {
            // Doubles each single quote so the value stays inside its SQL literal, for example
            // O'Neil becomes O''Neil. A null input is returned as null.
            return vValue == null ? vValue : vValue.Replace("'", "''");
        }

        #endregion



    }
}
