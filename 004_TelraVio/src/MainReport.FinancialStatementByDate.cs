/*
 * Builds and runs one Oracle statement that lists a firm's included depository transactions
 * between two dates, one row per transaction with client, ISIN, a readable transaction type and
 * separate credit and debit quantities. A CTE named tranall first narrows the history table by
 * firm, date range and include flag, and the outer query joins client, ISIN, back-office and fee
 * tables onto those rows. The DataTable from ExecuteDataTable is returned, and a status string
 * comes back through the ref parameter.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        #region "Financial Statement"

        public DataTable GetClientFinancialStSingle(int vFirmnumber, DateTime vDFROMDATE, DateTime vDTODATE,
            ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Created before the try so the catch block can still add the SQL built so far to the
            // error message.
            var lcQueryStatement = new StringBuilder();
            try
            {
                lcQueryStatement.AppendFormat(" with tranall as ( ");
                lcQueryStatement.AppendFormat(" select *  from TBLCDSLTRNHISTORYNEW ");
                lcQueryStatement.AppendFormat(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0}", vFirmnumber);
                // Both bounds are inclusive; dates are written as day/month/year text and parsed
                // back by to_date with the matching mask, so the C# format and the Oracle mask
                // must stay in step.
                lcQueryStatement.AppendFormat("   and TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy') ",
                    vDFROMDATE.ToString("dd/MM/yyyy"));
                lcQueryStatement.AppendFormat("   and TBLCDSLTRNHISTORYNEW.dtransactiondate <= to_date('{0}', 'dd/mm/yyyy')",
                    vDTODATE.ToString("dd/MM/yyyy"));
                lcQueryStatement.AppendFormat("   and TBLCDSLTRNHISTORYNEW.cincludetransaction = 'Y' ) ");
                // The outer FROM gives tranall the alias TBLCDSLTRNHISTORYNEW, so every column
                // reference below reads the already filtered CTE rows rather than the base table.
                lcQueryStatement.AppendFormat(" select  TBLCDSLCLMAST.nfirmnumber as nfirmnumber," +
                    "TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.cclientname, ");
                lcQueryStatement.AppendFormat("           TBLCDSLTRNHISTORYNEW.cisincode as cisincode,  " +
                    "TBLCDSLISIN.cisinshortname as cisinshortname, ");
                lcQueryStatement.AppendFormat("          TBLCDSLTRNHISTORYNEW.dtransactiondate as dtransactiondate,  ");
                // Shows the transaction number only when it is above one: for 5, sign(4) is 1 and
                // '5' is shown; for 1 or 0 the sign is 0 or -1 and a single space is returned.
                lcQueryStatement.AppendFormat("          decode(sign(TBLCDSLTRNHISTORYNEW.ncdsltransactionno - 1), 1,  ");
                lcQueryStatement.AppendFormat("                  to_char(TBLCDSLTRNHISTORYNEW.ncdsltransactionno), ' ') as " +
                    "ncdsltransactionno,  ");
                // Type 6 gives Demat, 7 Remat, 8 to 11 Pledge, 12 and 23 Lock-In; for 21 and 22
                // the label depends on ntransactioncode or ntransactionstatuscode, where two
                // listed codes each give Lock-In; any other value falls through to Free.
                lcQueryStatement.AppendFormat("          decode(TBLCDSLTRNHISTORYNEW.ntransactiontype, 6, 'Demat', 7, 'Remat', 8, 'Pledge', 9,  ");
                lcQueryStatement.AppendFormat("                  'Pledge', 10, 'Pledge', 11, 'Pledge', 12, 'Lock-In', 21,                   ");
                lcQueryStatement.AppendFormat("                  decode(TBLCDSLTRNHISTORYNEW.ntransactioncode, 2262, 'Lock-In', 2212, 'Lock-In', 'Free'),  ");
                lcQueryStatement.AppendFormat("                  22,  ");
                lcQueryStatement.AppendFormat("                  decode(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode, 2203, " +
                    "'Lock-In', 2205, 'Lock-In',  ");
                lcQueryStatement.AppendFormat("                          'Free'), 23, 'Lock-In', 'Free') as ctransactiontype,   ");
                lcQueryStatement.AppendFormat("          TBLCDSLTRNHISTORYNEW.ccountersettlementid as ccountersettlementid,         ");
                lcQueryStatement.AppendFormat("          TBLCDSLTRNHISTORYNEW.ccdsldescription as ccdsldescription,                 ");
                lcQueryStatement.AppendFormat("          TBLCDSLTRNHISTORYNEW.cdrcr as cdrcr,                                      ");
                // A 'C' row with quantity 100 gives ncrqty 100 and ndrqty 0, a 'D' row the
                // reverse; any other cdrcr value gives zero in both.
                lcQueryStatement.AppendFormat("          case when cdrcr in ('C') then TBLCDSLTRNHISTORYNEW.nquantity else 0  end  as ncrqty,  ");
                lcQueryStatement.AppendFormat("          case when cdrcr in ('D') then TBLCDSLTRNHISTORYNEW.nquantity else 0  end  as ndrqty   ");
                lcQueryStatement.AppendFormat("     from tranall TBLCDSLTRNHISTORYNEW, TBLCDSLISIN, TBLCDSLDPCLFEES, " +
                    "TBLCDSLCLBACKOFFDETAILS, TBLCDSLCLMAST  ");
                lcQueryStatement.AppendFormat("    where TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                lcQueryStatement.AppendFormat("      and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                lcQueryStatement.AppendFormat("      and TBLCDSLTRNHISTORYNEW.nfeescode = TBLCDSLDPCLFEES.nfeescode(+)  ");
                lcQueryStatement.AppendFormat("      and TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmnumber);
                lcQueryStatement.AppendFormat("      and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode  ");
                lcQueryStatement.AppendFormat("      and TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy') ",
                    vDFROMDATE.ToString("dd/MM/yyyy"));
                lcQueryStatement.AppendFormat("      and TBLCDSLTRNHISTORYNEW.dtransactiondate <= to_date('{0}', 'dd/mm/yyyy') ",
                    vDTODATE.ToString("dd/MM/yyyy"));
                lcQueryStatement.AppendFormat("      and TBLCDSLTRNHISTORYNEW.cincludetransaction = 'Y'   ");
                lcQueryStatement.AppendFormat("      and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                lcQueryStatement.AppendFormat("      and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                // Only positive types and the values -99 and -1 pass; zero and other negative
                // types are left out.
                lcQueryStatement.AppendFormat("      and (TBLCDSLTRNHISTORYNEW.ntransactiontype > 0 or " +
                    "TBLCDSLTRNHISTORYNEW.ntransactiontype = -99 or ");
                lcQueryStatement.AppendFormat("          TBLCDSLTRNHISTORYNEW.ntransactiontype = -1) ");
                // Sorting on the computed ctransactiontype label groups each client's ISIN rows by
                // type before date and direction.
                lcQueryStatement.AppendFormat("   order by nfirmnumber, cclientboid,  cisinshortname, cisincode,  ");
                lcQueryStatement.AppendFormat("         ctransactiontype, dtransactiondate,  cdrcr                ");
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQueryStatement.ToString());
            }
            catch (Exception lEX)
            {
                // Only the stack trace is recorded; with lbReturnError the query is appended, and
                // the exception is then rethrown, so callers get both the ref message and the
                // original exception.
                lcErrorMessage = "Error : " + lEX.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine +
                      "Query : " + lcQueryStatement.ToString();
                }
                throw;
            }
        }

        #endregion
    }
}
