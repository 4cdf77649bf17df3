/*
 * Builds two Oracle SQL report queries over pledge records for one firm and date range, runs each
 * through ExecuteDataTable and returns the resulting DataTable. GetDataForExternalPledge reads
 * TBLCDSLEXTERNALPLEDGOR and gets each quantity from the database function
 * dpcdsl.fn_rptexppledgebal. GetDataForInternalPledge reads TBLCDSLPLEDGEDTL, sums its quantity
 * columns in SQL, and can narrow rows to the branches a login may see. Both map the pledge code
 * and subcode pair to a status text and a balance. Both report through the ref parameter
 * lcErrorMessage: "OK" on success, a stack trace on failure, and the SQL text as well when
 * lbReturnError is true.
 */
using System;
using System.Data;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Returns rows for firm vFirmnumber with a transaction date from vFromdate to vTodate,
        /// both ends included. Here the date column is named Ddate and the status column cStatus,
        /// unlike the internal report, so callers reading columns by name must use these names.
        /// lcErrorMessage is written on every path, including the one that throws.
        /// </summary>
        public DataTable GetDataForExternalPledge(long vFirmnumber, DateTime vFromdate, DateTime vTodate, bool vIsPledgeSetupDate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try so the catch block can still append whatever query text
            // exists; if nothing was assigned yet, the appended query is empty.
            string lcQuery = string.Empty;
            try
            {
                // The flag becomes the literal 'Y' or 'N' and is compared with 'N' inside SQL.
                // When vIsPledgeSetupDate is false the test reads 'N'='N', so every row shows
                // trunc(sysdate), today's date at midnight. When it is true the test reads
                // 'Y'='N', so each row shows its own dtransactiondate.
                lcQuery = string.Format("select case when {0}='N' then trunc(sysdate) else TBLCDSLEXTERNALPLEDGOR.dtransactiondate end as Ddate, " +
                    "TBLCDSLEXTERNALPLEDGOR.npledgesequenceno, TBLCDSLEXTERNALPLEDGOR.cisincode, TBLCDSLISIN.cisinshortname, ",
                    vIsPledgeSetupDate == true ? "'Y'" : "'N'");
                lcQuery = lcQuery + "TBLCDSLEXTERNALPLEDGOR.cpledgorboid,TBLCDSLEXTERNALPLEDGOR.cpledgeeboid,TBLCDSLEXTERNALPLEDGOR.dpledgeexpdate, ";
                lcQuery = lcQuery + " case ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'A' and TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then ";
                lcQuery = lcQuery + " 'Pledged' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'A' and TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'M' then ";
                lcQuery = lcQuery + " 'Pledged' ";
                lcQuery = lcQuery + "  when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'S' and TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then ";
                lcQuery = lcQuery + "  'Pledged' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'S' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'M' then ";
                lcQuery = lcQuery + " 'Pledged' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'C' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then ";
                lcQuery = lcQuery + " 'Cancelled' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'C' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'M' then ";
                lcQuery = lcQuery + " 'Cancelled' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'D' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then ";
                lcQuery = lcQuery + " 'Closed' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'D' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'M' then ";
                lcQuery = lcQuery + " 'Closed' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'N' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then ";
                lcQuery = lcQuery + " 'Cancelled' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'N' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'M' then ";
                lcQuery = lcQuery + " 'Cancelled' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'R' and TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then ";
                lcQuery = lcQuery + " 'Rejected' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'R' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'M' then ";
                lcQuery = lcQuery + " 'Rejected' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'T' and   TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then ";
                lcQuery = lcQuery + " 'Transferred' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'T' and    TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'M' then ";
                lcQuery = lcQuery + " 'Transferred' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'I' and    TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then ";
                lcQuery = lcQuery + " 'Rejected in EOD Due to Insufficient Stock' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'P' and    TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then ";
                lcQuery = lcQuery + " 'Closed Due to CA' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'J' and TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then 'Pending for OTP' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'K' and TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then 'Margin Pledge Cancelled in EOD' ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'G' and TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then 'Margin Pledge OTP validated'  ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'H' and TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then 'Pending'    ";
                lcQuery = lcQuery + " end as cStatus, ";
                // Each quantity comes from dpcdsl.fn_rptexppledgebal. It is called with the firm
                // number, the transaction date rendered as dd/mm/yyyy text and the pledge sequence
                // number. Its last argument selects the figure: 2 feeds ntotpledge, 5 feeds
                // ntotunpledge and 6 feeds ntotconfiscate.
                lcQuery = lcQuery + string.Format(" dpcdsl.fn_rptexppledgebal({0},to_char(TBLCDSLEXTERNALPLEDGOR.dtransactiondate,'dd/mm/yyyy'),TBLCDSLEXTERNALPLEDGOR.npledgesequenceno,2) as ntotpledge, ", vFirmnumber);
                lcQuery = lcQuery + string.Format(" dpcdsl.fn_rptexppledgebal({0},to_char(TBLCDSLEXTERNALPLEDGOR.dtransactiondate,'dd/mm/yyyy'),TBLCDSLEXTERNALPLEDGOR.npledgesequenceno,5) as ntotunpledge, ", vFirmnumber);
                lcQuery = lcQuery + string.Format(" dpcdsl.fn_rptexppledgebal({0},to_char(TBLCDSLEXTERNALPLEDGOR.dtransactiondate,'dd/mm/yyyy'),TBLCDSLEXTERNALPLEDGOR.npledgesequenceno,6) as ntotconfiscate, ", vFirmnumber);
                // Balance is 0 for the cancelled, closed, rejected, transferred and other listed
                // pairs. It is computed only for codes A and S with subcode C or M. An unlisted
                // pair gets NULL, since this CASE also has no ELSE.
                lcQuery = lcQuery + " case ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'C' and TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then  0 ";
                lcQuery = lcQuery + " when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'C' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'M' then  0 ";
                lcQuery = lcQuery + "when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'N' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then  0 ";
                lcQuery = lcQuery + "when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'N' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'M' then  0 ";
                lcQuery = lcQuery + "when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'R' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then  0 ";
                lcQuery = lcQuery + "when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'R' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'M' then  0 ";
                lcQuery = lcQuery + "when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'T' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then  0 ";
                lcQuery = lcQuery + "when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'T' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'M' then  0 ";
                lcQuery = lcQuery + "when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'I' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then  0 ";
                lcQuery = lcQuery + "when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'P' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then  0 ";
                lcQuery = lcQuery + "when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode in ( 'J','K','H','G') and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then  0 ";
                lcQuery = lcQuery + "when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'A' and TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then ";
                // The balance calls the function again instead of reusing the three aliased
                // columns, because SQL cannot refer to a select-list alias within the same select
                // list. It is pledged minus the sum of unpledged and confiscated: for 100 pledged,
                // 30 unpledged and 10 confiscated the row shows 100 - (30 + 10) = 60.
                lcQuery = lcQuery + string.Format(" ((dpcdsl.fn_rptexppledgebal({0},to_char(TBLCDSLEXTERNALPLEDGOR.dtransactiondate,'dd/mm/yyyy'),TBLCDSLEXTERNALPLEDGOR.npledgesequenceno,2)) - ", vFirmnumber);
                lcQuery = lcQuery + string.Format("((dpcdsl.fn_rptexppledgebal({0},to_char(TBLCDSLEXTERNALPLEDGOR.dtransactiondate,'dd/mm/yyyy'),TBLCDSLEXTERNALPLEDGOR.npledgesequenceno,5)) + ", vFirmnumber);
                lcQuery = lcQuery + string.Format("(dpcdsl.fn_rptexppledgebal({0},to_char(TBLCDSLEXTERNALPLEDGOR.dtransactiondate,'dd/mm/yyyy'),TBLCDSLEXTERNALPLEDGOR.npledgesequenceno,6)))) ", vFirmnumber);
                // These string.Format calls pass no arguments, so the text goes through unchanged.
                // A literal brace added to such a string would still be parsed as a format item
                // and would make Format throw.
                lcQuery = lcQuery + string.Format(" when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'A' and TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'M' then ");
                lcQuery = lcQuery + string.Format("((dpcdsl.fn_rptexppledgebal({0},to_char(TBLCDSLEXTERNALPLEDGOR.dtransactiondate,'dd/mm/yyyy'),TBLCDSLEXTERNALPLEDGOR.npledgesequenceno,2)) - ", vFirmnumber);
                lcQuery = lcQuery + string.Format("((dpcdsl.fn_rptexppledgebal({0},to_char(TBLCDSLEXTERNALPLEDGOR.dtransactiondate,'dd/mm/yyyy'),TBLCDSLEXTERNALPLEDGOR.npledgesequenceno,5)) + ", vFirmnumber);
                lcQuery = lcQuery + string.Format("(dpcdsl.fn_rptexppledgebal({0},to_char(TBLCDSLEXTERNALPLEDGOR.dtransactiondate,'dd/mm/yyyy'),TBLCDSLEXTERNALPLEDGOR.npledgesequenceno,6)))) ", vFirmnumber);
                lcQuery = lcQuery + string.Format("when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'S' and TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then ");
                lcQuery = lcQuery + string.Format("((dpcdsl.fn_rptexppledgebal({0},to_char(TBLCDSLEXTERNALPLEDGOR.dtransactiondate,'dd/mm/yyyy'),TBLCDSLEXTERNALPLEDGOR.npledgesequenceno,2)) - ", vFirmnumber);
                lcQuery = lcQuery + string.Format("((dpcdsl.fn_rptexppledgebal({0},to_char(TBLCDSLEXTERNALPLEDGOR.dtransactiondate,'dd/mm/yyyy'),TBLCDSLEXTERNALPLEDGOR.npledgesequenceno,5)) + ", vFirmnumber);
                lcQuery = lcQuery + string.Format("(dpcdsl.fn_rptexppledgebal({0},to_char(TBLCDSLEXTERNALPLEDGOR.dtransactiondate,'dd/mm/yyyy'),TBLCDSLEXTERNALPLEDGOR.npledgesequenceno,6)))) ", vFirmnumber);
                lcQuery = lcQuery + string.Format("when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'S' and TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'M' then ");
                lcQuery = lcQuery + string.Format("((dpcdsl.fn_rptexppledgebal({0},to_char(TBLCDSLEXTERNALPLEDGOR.dtransactiondate,'dd/mm/yyyy'),TBLCDSLEXTERNALPLEDGOR.npledgesequenceno,2)) - ", vFirmnumber);
                lcQuery = lcQuery + string.Format("((dpcdsl.fn_rptexppledgebal({0},to_char(TBLCDSLEXTERNALPLEDGOR.dtransactiondate,'dd/mm/yyyy'),TBLCDSLEXTERNALPLEDGOR.npledgesequenceno,5)) + ", vFirmnumber);
                lcQuery = lcQuery + string.Format("(dpcdsl.fn_rptexppledgebal({0},to_char(TBLCDSLEXTERNALPLEDGOR.dtransactiondate,'dd/mm/yyyy'),TBLCDSLEXTERNALPLEDGOR.npledgesequenceno,6)))) ", vFirmnumber);
                lcQuery = lcQuery + string.Format("when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'D' and  TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'C' then  0 ");
                lcQuery = lcQuery + string.Format("when TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode = 'D' and TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode = 'M' then   0 ");
                lcQuery = lcQuery + string.Format("end As ntotbal ");
                // Tables are joined by the cisincode equality in the WHERE clause. A pledge whose
                // ISIN has no TBLCDSLISIN row is therefore left out of the report.
                lcQuery = lcQuery + string.Format("From TBLCDSLEXTERNALPLEDGOR, TBLCDSLISIN ");
                // vFirmnumber is a long, so it is written into the SQL text as plain digits.
                lcQuery = lcQuery + string.Format("Where TBLCDSLEXTERNALPLEDGOR.nfirmnumber = {0} ", vFirmnumber);
                lcQuery = lcQuery + string.Format(" and TBLCDSLEXTERNALPLEDGOR.cisincode = TBLCDSLISIN.cisincode ");
                // Both bounds are formatted as day/month/year text and parsed back by to_date with
                // the matching mask, which yields midnight of that day. The comparison against
                // dtransactiondate uses that midnight value.
                lcQuery = lcQuery + string.Format("and TBLCDSLEXTERNALPLEDGOR.dtransactiondate >=to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lcQuery = lcQuery + string.Format("and TBLCDSLEXTERNALPLEDGOR.dtransactiondate <=to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                // The GROUP BY lists every plain column the select list reads, including both code
                // columns used by the CASE expressions. Oracle rejects an ungrouped column used
                // outside an aggregate, so any new plain column in the select list must be added
                // here too. This query has no aggregate, so grouping only merges rows that are
                // identical in all these columns.
                lcQuery = lcQuery + string.Format("group by TBLCDSLEXTERNALPLEDGOR.dtransactiondate,TBLCDSLEXTERNALPLEDGOR.npledgesequenceno, ");
                lcQuery = lcQuery + string.Format(" TBLCDSLEXTERNALPLEDGOR.cisincode,TBLCDSLISIN.cisinshortname,TBLCDSLEXTERNALPLEDGOR.cpledgorboid, TBLCDSLEXTERNALPLEDGOR.cpledgeeboid, ");
                lcQuery = lcQuery + string.Format("TBLCDSLEXTERNALPLEDGOR.dpledgeexpdate,TBLCDSLEXTERNALPLEDGOR.ccdslpledgecode,TBLCDSLEXTERNALPLEDGOR.ccdslpledgesubcode ");
                // Rows come back ordered by pledge sequence number alone, whatever the date column
                // shows.
                lcQuery = lcQuery + string.Format("order by npledgesequenceno ");
                // "OK" is set before the query runs. If execution then fails, the catch block
                // overwrites it.
                lcErrorMessage = "OK";
                if (lbReturnError == true)
                {
                    lcErrorMessage = "OK " + lcQuery.ToString();
                }
                // ExecuteDataTable runs the finished text, and its table is returned as it is.
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                // The message carries the exception's stack trace rather than its message text.
                // The caller receives both this string through the ref parameter and the exception
                // itself, because a bare throw rethrows it with its stack intact.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Same date filter and status mapping as the external report, but over TBLCDSLPLEDGEDTL,
        /// with the quantities summed in SQL. The date column is named dinwarddate and the status
        /// column cpledgedesc. Branch filtering applies only when vIsBranchLogin is exactly "Y",
        /// compared case-sensitively. Any other value, including null, returns all the firm's rows,
        /// and vFINANCIALYEAR and vLoginName are then not read.
        /// </summary>
        public DataTable GetDataForInternalPledge(long vFirmnumber, DateTime vFromdate, DateTime vTodate, bool vIsPledgeSetupDate, String vIsBranchLogin, String vFINANCIALYEAR, String vLoginName, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Kept outside the try so the catch can append the partly or fully built text.
            string lcQuery = string.Empty;
            try
            {
                // The date logic matches the external query: with vIsPledgeSetupDate false, every
                // row shows today's date. The ORDER BY below sorts on this alias, so in that case
                // rows are effectively sorted by sequence number.
                lcQuery = string.Format("select case when {0}='N' then trunc(sysdate) else TBLCDSLPLEDGEDTL.dtransactiondate end  as dinwarddate,TBLCDSLPLEDGEDTL.npledgesequenceno,TBLCDSLPLEDGEDTL.cisincode, ",
                          vIsPledgeSetupDate == true ? "'Y'" : "'N'");
                lcQuery = lcQuery + "TBLCDSLISIN.cisinshortname,TBLCDSLPLEDGEDTL.cpledgorboid,TBLCDSLPLEDGEDTL.cpledgeeboid,TBLCDSLPLEDGEDTL.dpledgeexpdate, ";
                lcQuery = lcQuery + "  case ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'A' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 'Pledged' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'A' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'M' then 'Pledged' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'S' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 'Pledged' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'S' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'M' then 'Pledged' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'C' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 'Cancelled' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'C' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'M' then 'Cancelled' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'D' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 'Closed' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'D' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'M' then 'Closed' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'N' and  TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 'Cancelled' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'N' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'M' then 'Cancelled' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'R' and  TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 'Rejected' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'R' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'M' then 'Rejected' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'T' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 'Transferred' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'T' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'M' then 'Transferred' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'I' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 'Rejected in EOD Due to Insufficient Stock' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'P' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 'Closed Due to CA' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'J' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 'Pending for OTP' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'K' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 'Margin Pledge Cancelled in EOD' ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'G' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 'Margin Pledge OTP validated'  ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'H' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 'Pending'    ";
                lcQuery = lcQuery + " end  as cpledgedesc, ";
                // nvl turns null quantities into 0 before summing. A group whose quantities are
                // all null therefore shows 0 rather than NULL. Each sum covers all detail rows
                // that share the grouped values.
                lcQuery = lcQuery + " sum(nvl(nquantity, 0)) as ntotpledge,sum(nvl(nunpledgequantity, 0)) as ntotunpledge, sum(nvl(nconfiscatequantity, 0)) as ntotconfiscate, ";
                lcQuery = lcQuery + " case ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'C' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then  0 ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'C' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'M' then 0 ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'N' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 0 ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'N' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'M' then 0 ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'R' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 0 ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'R' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'M' then 0 ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'T' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 0 ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'T' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'M' then 0 ";
                // For A and S, the balance sums each row's quantity minus its unpledged and
                // confiscated amounts. Two rows of (100, 30, 10) and (50, 0, 0) give 60 + 50 =
                // 110, which equals ntotpledge 150 minus ntotunpledge 30 and ntotconfiscate 10.
                // The other listed pairs give 0, and unlisted pairs give NULL.
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'A' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then ";
                lcQuery = lcQuery + " sum((nvl(nquantity, 0) -(nvl(nunpledgequantity, 0) + nvl(nconfiscatequantity, 0)))) ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'A' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'M' then ";
                lcQuery = lcQuery + " sum((nvl(nquantity, 0) -(nvl(nunpledgequantity, 0) + nvl(nconfiscatequantity, 0)))) ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'S' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then ";
                lcQuery = lcQuery + " sum((nvl(nquantity, 0) - (nvl(nunpledgequantity, 0) + nvl(nconfiscatequantity, 0)))) ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'S' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'M' then ";
                lcQuery = lcQuery + " sum((nvl(nquantity, 0) -(nvl(nunpledgequantity, 0) + nvl(nconfiscatequantity, 0)))) ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'D' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 0 ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'D' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'M' then 0 ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'I' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 0 ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode = 'P' and TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then 0 ";
                lcQuery = lcQuery + " when TBLCDSLPLEDGEDTL.ccdslpledgecode in ( 'J','K','H','G') and  TBLCDSLPLEDGEDTL.ccdslpledgesubcode = 'C' then  0 ";
                lcQuery = lcQuery + " end as ntotbal ";
                // TBLCDSLPLSUBTYPEBACKOFF is joined on cpledgecode and cpledgesubcode, which are
                // different columns from the ccdslpledgecode and ccdslpledgesubcode read by the
                // CASE expressions. Only detail rows whose cpledgecode and cpledgesubcode pair
                // exists in that table are reported.
                lcQuery = lcQuery + " From TBLCDSLPLEDGEDTL, TBLCDSLISIN, TBLCDSLPLSUBTYPEBACKOFF ";

                // The client master table is added to FROM only for a branch login. Its join
                // conditions are added under the same test further down. Both tests must stay in
                // step: otherwise the table would be cross-joined, or referenced without being in
                // FROM.
                if (vIsBranchLogin == "Y")
                {
                    lcQuery = lcQuery + " ,TBLCDSLCLMAST ";
                }

                // The firm filter is always applied. The conditions after it use the same
                // inclusive date bounds as the external query.
                lcQuery = lcQuery + string.Format(" Where TBLCDSLPLEDGEDTL.nfirmnumber = {0} ", vFirmnumber);
                lcQuery = lcQuery + string.Format(" and TBLCDSLPLEDGEDTL.cisincode = TBLCDSLISIN.cisincode ");
                lcQuery = lcQuery + string.Format("  and TBLCDSLPLEDGEDTL.cpledgecode = TBLCDSLPLSUBTYPEBACKOFF.cpledgecode ");
                lcQuery = lcQuery + string.Format(" and TBLCDSLPLEDGEDTL.cpledgesubcode = TBLCDSLPLSUBTYPEBACKOFF.cpledgesubcode ");
                lcQuery = lcQuery + string.Format(" and TBLCDSLPLEDGEDTL.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lcQuery = lcQuery + string.Format(" and TBLCDSLPLEDGEDTL.dtransactiondate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));

                if (vIsBranchLogin == "Y")
                {
                    // Null values become empty strings. Each single quote is doubled so the value
                    // stays inside the quoted SQL literal it is placed in. For example, a login
                    // containing one apostrophe is sent with two, and Oracle reads them as one.
                    string lcFinancialYear = (vFINANCIALYEAR ?? string.Empty).Replace("'", "''");
                    string lcLoginName = (vLoginName ?? string.Empty).Replace("'", "''");
                    // Each pledge is linked to the client master row for its pledgor BO id within
                    // the same firm. That row supplies the branch code tested next.
                    lcQuery = lcQuery + " and TBLCDSLPLEDGEDTL.cpledgorboid=TBLCDSLCLMAST.cclientboid ";
                    lcQuery = lcQuery + " and TBLCDSLPLEDGEDTL.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ";
                    // Allowed branch codes are the union of two sets. The first is the codes tied
                    // to the operator in tblCdslInetuser for the given financial year. The second
                    // is the codes in TBLCDSLIESUBBRANCH for that operator where Callowdplogin is
                    // 'Y'. Placeholder {1} supplies the firm number to both selects. An operator
                    // found in neither set gets an empty table.
                    lcQuery = lcQuery + string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser " +
                        " where tblCdslInetuser.cfinancialyear='{0}' " +
                        " and tblCdslInetuser.nfirmnumber={1} " +
                        " and tblCdslInetuser.cOperator='{2}'   " +
                        " union " +
                        " select cbranchcode from TBLCDSLIESUBBRANCH " +
                       " where TBLCDSLIESUBBRANCH.nfirmnumber={1}  and TBLCDSLIESUBBRANCH.cOperator='{2}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  " +
                       " ) ", lcFinancialYear, vFirmnumber, lcLoginName);
                }

                // Same grouping rule as the external query. Here the sums make one row per
                // distinct pledge key, adding up the quantities of every detail row that shares
                // these values.
                lcQuery = lcQuery + " group by TBLCDSLPLEDGEDTL.dtransactiondate, TBLCDSLPLEDGEDTL.npledgesequenceno, ";
                lcQuery = lcQuery + " TBLCDSLPLEDGEDTL.cisincode, TBLCDSLISIN.cisinshortname, ";
                lcQuery = lcQuery + "  TBLCDSLPLEDGEDTL.cpledgorboid, TBLCDSLPLEDGEDTL.cpledgeeboid, ";
                lcQuery = lcQuery + "  TBLCDSLPLEDGEDTL.dpledgeexpdate, TBLCDSLPLEDGEDTL.ccdslpledgecode, TBLCDSLPLEDGEDTL.ccdslpledgesubcode ";
                // Rows are sorted by the date alias first and then by sequence number. With
                // vIsPledgeSetupDate true, earlier transaction dates come first.
                lcQuery = lcQuery + " order by dinwarddate, npledgesequenceno ";

                lcErrorMessage = "OK";

                // When requested, the message carries the full SQL text after "OK ", so callers
                // can log exactly what ran.
                if (lbReturnError == true)
                {
                    lcErrorMessage = "OK " + lcQuery.ToString();
                }

                // The query runs only after lcErrorMessage is set, so a failure here is reported
                // by the catch block's overwrite.
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                // As in the external method, the stack trace goes into the ref message and the
                // original exception is rethrown below.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }
    }
}
