/*
 * Builds and runs one Oracle query that lists a firm's clients with status 'A' whose account
 * opening date falls within the given range, ordered by BO ID. For branch logins it limits the
 * list to the operator's branches. It returns the table from ExecuteDataTable, with lcErrorMessage
 * set to "OK", or null with the stack trace when an exception is caught.
 */
using TelraVio;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using Ionic.Zip;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        public DataTable GetClientListForWelcomeLetter(int lnFirmNumber,DateTime ldFromDate,DateTime ldToDate,bool vIsBranchlogin,string vFinancialyear,string vUsername,ref string lcErrorMessage)
        {
            StringBuilder loStrBuilder = null;
            
            try{
                loStrBuilder = new StringBuilder();
                loStrBuilder.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                loStrBuilder.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate,TBLCDSLCLMAST.cclientstatus   ");
                loStrBuilder.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS ");
                loStrBuilder.AppendLine(" where TBLCDSLCLMAST.cclientstatus='A' ");
                // The status description is an outer join, so an unknown status code still yields
                // the client, with a null description.
                loStrBuilder.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                loStrBuilder.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+) ");
                loStrBuilder.AppendLine(" and TBLCDSLCLMAST.cClientBoId = TBLCDSLCLDETAILS.cClientBoId(+) ");
                loStrBuilder.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmNumber);
                // These comparisons are on the optional details table without (+). A client with
                // no details row has a null opening date and is dropped, so in practice the
                // details join acts as an inner join.
                loStrBuilder.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", ldFromDate.ToString("dd/MM/yyyy"));
                loStrBuilder.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy')  ", ldToDate.ToString("dd/MM/yyyy"));
                if (vIsBranchlogin)
                {
                    // The IN subquery opens its parenthesis here and closes it in the next append,
                    // so the two must stay together. The allowed branches are those of the
                    // operator for the financial year, plus sub-branches with Callowdplogin 'Y'.
                    loStrBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), lnFirmNumber, EscapeSqlLiteral(vUsername));
                    loStrBuilder.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ",lnFirmNumber,EscapeSqlLiteral(vUsername));
                }
                loStrBuilder.AppendLine(" order by TBLCDSLCLMAST.cclientboid");

                lcErrorMessage = "OK";
                return ExecuteDataTable(loStrBuilder.ToString());
            }
            catch (Exception err)
            {
                lcErrorMessage = err.StackTrace.ToString();
                return null;
            }
        }

    }
}
