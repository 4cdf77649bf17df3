/*
 * Lists the active clients of one firm, with their DP status description and account opening and
 * closing dates, optionally narrowed to a single client BO id and sorted by BO id. It builds the
 * query text with Oracle-style (+) outer joins and runs it through ExecuteDataTable; failures come
 * back through the ref message and a null table.
 */
using System;
using System.Text;
using Ionic.Zip;
using System.Net.Mail;
using System.Net.Http;
using System.Data;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        public DataTable GetClientListForHighValue(int lnFirmNumber, string lcclientboid, ref string lcErrorMessage)
        {
            System.Text.StringBuilder stbr = null;
            
            stbr = new System.Text.StringBuilder();
            try
            {
                stbr.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                stbr.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate,TBLCDSLCLMAST.cclientstatus   ");
                stbr.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS ");
                stbr.AppendLine(" where TBLCDSLCLMAST.cclientstatus='A' ");
                // The status description is looked up by the client's status code; the outer join
                // keeps clients that have no matching status row.
                stbr.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                stbr.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+) ");
                stbr.AppendLine(" and TBLCDSLCLMAST.cClientBoId = TBLCDSLCLDETAILS.cClientBoId(+) ");
                stbr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmNumber);
                if (!string.IsNullOrWhiteSpace(lcclientboid))
                {
                    // Doubling single quotes keeps an id such as O'Neil inside the literal as
                    // O''Neil.
                    stbr.AppendFormat(" and TBLCDSLCLDETAILS.cClientBoId ='{0}' ", lcclientboid.Replace("'", "''"));
                }
                stbr.AppendLine(" order by TBLCDSLCLMAST.cclientboid");

                // Set before execution; if ExecuteDataTable throws, the catch replaces it.
                lcErrorMessage = "OK";
               
                return this.ExecuteDataTable(stbr.ToString());
            }
            catch (Exception ex)
            {
                // Callers get the stack trace text, not the exception message, and a null table.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }
    }
}
