/*
 * Builds Oracle SQL for two accounting reports, a register of one cash or bank account and a
 * register of journal vouchers, and runs it through ExecuteDataTable, returning its DataTable or
 * null if anything throws. Both methods put the statement together from text fragments. String
 * inputs have their single quotes doubled by EscapeSqlText, and dates are written as dd/MM/yyyy to
 * match the to_date masks. Optional filters are appended only when their inputs are set. Status
 * goes back through the ref lcErrorMessage: "OK" on success, or "Error : " plus the exception
 * text, with the query added when lbReturnError is true.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
namespace TelraVio
{
    public class RptMainReports:ValidateConnection
    {
        /// <summary>
        /// Returns the detail lines of vouchers posted to account vCBcode between vFromdate and
        /// vTodate, plus one made-up opening balance row dated vFromdate. Each voucher row shows
        /// the counter-account line, not the line for vCBcode itself.
        /// </summary>
        public DataTable GetDataForCBReg(Int64 vFirmnumber,string vFinancialyear,string vCBcode, DateTime vFromdate, DateTime vTodate,string vBranchCode,Int32 nSortorder,ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcSqlStatement=null;
            string lcWhere = string.Empty;
            string lcOrderby = string.Empty;
            try
            {
                 lcSqlStatement = new StringBuilder();

                 // tblopbal gives the opening balance per firm as debits minus credits, e.g.
                 // debits 5000 and credits 1200 give 3800. It counts ledger rows for this account
                 // and year dated before vFromdate, and also every row with nentrycode 1 whatever
                 // its date.
                 lcSqlStatement.AppendFormat("  with tblopbal as ");
                 lcSqlStatement.AppendFormat(" (select sum(TBLCDSLLEDGER.nledgerdebitamt)-sum(TBLCDSLLEDGER.nledgercreditamt) as nopbal,TBLCDSLLEDGER.caccountcode as caccountcode , "); 
                 lcSqlStatement.AppendFormat("TBLCDSLLEDGER.nfirmnumber   ");
                 lcSqlStatement.AppendFormat("FROM  TBLCDSLLEDGER  where ");
                 lcSqlStatement.AppendFormat(" TBLCDSLLEDGER.cfinancialyear='{0}'  ", EscapeSqlText(vFinancialyear));
                 lcSqlStatement.AppendFormat(" and (TBLCDSLLEDGER.dledgerdate<to_date('{0}','dd/mm/yyyy') OR TBLCDSLLEDGER.nentrycode=1) ", vFromdate.ToString("dd/MM/yyyy"));
                 lcSqlStatement.AppendFormat(" and TBLCDSLLEDGER.caccountcode='{0}' ", EscapeSqlText(vCBcode));
                 // With no positive firm number, no firm filter is added and tblopbal holds one
                 // row per firm, because it is grouped by nfirmnumber.
                 if (vFirmnumber > 0)
                 {
                     lcSqlStatement.AppendFormat(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vFirmnumber);
                 }
                 if (!String.IsNullOrWhiteSpace(vBranchCode))
                 {
                     lcSqlStatement.AppendFormat(" and TBLCDSLLEDGER.cbranchcode = '{0}' ", EscapeSqlText(vBranchCode));
                 }
                 lcSqlStatement.AppendFormat(" group by  TBLCDSLLEDGER.caccountcode, ");
                 lcSqlStatement.AppendFormat(" TBLCDSLLEDGER.nfirmnumber ), ");
                 
                 // tblgenname yields one row for vCBcode; max picks a single name when the account
                 // has rows under several firms.
                 lcSqlStatement.AppendFormat(" tblgenname as  ");
                 lcSqlStatement.AppendFormat(" (select  TBLCDSLGENERALACCT.caccountcode as caccountcode,max(TBLCDSLGENERALACCT.CACCOUNTNAME ) as CACCOUNTNAME from ");
                 lcSqlStatement.AppendFormat(" TBLCDSLGENERALACCT  where ");
                 // The trailing "and" joins the firm test to the account test; without a firm the
                 // where clause starts straight with the account test.
                 if (vFirmnumber > 0)
                 {
                     lcSqlStatement.AppendFormat(" TBLCDSLGENERALACCT.nfirmnumber={0} and ", vFirmnumber);
                 }
                 lcSqlStatement.AppendFormat("  TBLCDSLGENERALACCT.caccountcode='{0}' group by TBLCDSLGENERALACCT.caccountcode ) ", EscapeSqlText(vCBcode));
                 


                // Main branch: header rows in TBLCDSLCASHBANKRP carry the cash or bank account,
                // and their detail rows are joined on voucher number, year and firm, with names
                // from TBLCDSLGENERALACCT.
                lcSqlStatement.AppendFormat("select TBLCDSLCOMPANY.ndpid, ");
                lcSqlStatement.AppendFormat("       TBLCDSLCASHBANKRP.DCASHBANKDATE,  ");
                lcSqlStatement.AppendFormat("       TBLCDSLCASHBANKRP.CVOUCHERNUMBER, ");
                // When the voucher number starts with 'RE' the cheque number comes from the detail
                // receipt cheque, otherwise from the header; nvl turns a null into a single space.
                lcSqlStatement.AppendFormat("       decode(substr(TBLCDSLCASHBANKRP.cvouchernumber, 1, 2),  ");
                lcSqlStatement.AppendFormat("              'RE',  ");
                lcSqlStatement.AppendFormat("              nvl(TBLCDSLCASHBANKDET.CRECEIPTCHEQUENO, ' '),  ");
                lcSqlStatement.AppendFormat("              nvl(TBLCDSLCASHBANKRP.CCHEQUENUMBER, ' ')) as CCHEQUENUMBER,  ");
                lcSqlStatement.AppendFormat("       TBLCDSLGENERALACCT.CACCOUNTNAME, ");
                lcSqlStatement.AppendFormat("       TBLCDSLCASHBANKDET.CENTRYDESCRIPTION, ");
                lcSqlStatement.AppendFormat("       TBLCDSLCASHBANKDET.NcreditAMOUNT,  ");
                lcSqlStatement.AppendFormat("       TBLCDSLCASHBANKDET.NdebitAMOUNT,   ");
                lcSqlStatement.AppendFormat("       TBLCDSLCASHBANKDET.CACCOUNTCODE,   ");
                lcSqlStatement.AppendFormat("       TBLCDSLCASHBANKRP.NVOUCHERAMOUNT,  ");
                lcSqlStatement.AppendFormat("       TBLCDSLCASHBANKDET.CRECEIPTCHEQUENO as crecpchq, ");
                lcSqlStatement.AppendFormat("       norderentrynumber,tblopbal.nopbal ,tblgenname.caccountcode as cbaccountcode, tblgenname.CACCOUNTNAME as cbaccountname   ");
                lcSqlStatement.AppendFormat("  from TBLCDSLCASHBANKDET, TBLCDSLGENERALACCT, TBLCDSLCASHBANKRP, TBLCDSLCOMPANY,tblopbal,tblgenname  ");
                lcSqlStatement.AppendFormat(" where TBLCDSLCASHBANKRP.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                ");
                lcSqlStatement.AppendFormat("   and TBLCDSLCASHBANKDET.CACCOUNTCODE = TBLCDSLGENERALACCT.CACCOUNTCODE         ");
                lcSqlStatement.AppendFormat("   and TBLCDSLCASHBANKDET.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber           ");
                lcSqlStatement.AppendFormat("   and TBLCDSLCASHBANKDET.CVOUCHERNUMBER = TBLCDSLCASHBANKRP.Cvouchernumber      ");
                lcSqlStatement.AppendFormat("   and TBLCDSLCASHBANKDET.cfinancialyear = TBLCDSLCASHBANKRP.cfinancialyear      ");
                lcSqlStatement.AppendFormat(" and TBLCDSLCASHBANKRP.cfinancialyear = '{0}' ", EscapeSqlText(vFinancialyear));
                lcSqlStatement.AppendFormat("   and TBLCDSLCASHBANKDET.CPREVIOUSYEAR = 'N'                                ");
                lcSqlStatement.AppendFormat("   and TBLCDSLCASHBANKRP.CPREVIOUSYEAR = 'N'                                 ");
                lcSqlStatement.AppendFormat("   and TBLCDSLCASHBANKDET.nfirmnumber = TBLCDSLCASHBANKRP.nfirmnumber            ");
                // Drops the detail line for the cash or bank account itself, so only the other
                // side of each voucher is listed.
                lcSqlStatement.AppendFormat(" and TBLCDSLCASHBANKDET.caccountcode <> '{0}' ", EscapeSqlText(vCBcode));
                // Both ends of the range are inclusive; to_date with this mask carries no time, so
                // rows on vTodate stored with a later time of day fall outside.
                lcSqlStatement.AppendFormat(" and (( TBLCDSLCASHBANKRP.DCASHBANKDATE >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lcSqlStatement.AppendFormat(" and TBLCDSLCASHBANKRP.DCASHBANKDATE <= to_date('{0}', 'dd/mm/yyyy') ) )  ", vTodate.ToString("dd/MM/yyyy"));
                lcSqlStatement.AppendFormat(" and TBLCDSLCASHBANKRP.CACCOUNTCODE = '{0}' ", EscapeSqlText(vCBcode));
                // The (+) outer joins keep vouchers that have no opening balance row, leaving
                // nopbal null; the tblgenname join is an inner one, so the account must exist in
                // TBLCDSLGENERALACCT or no rows come back.
                lcSqlStatement.AppendFormat(" and TBLCDSLCASHBANKRP.nfirmnumber= tblopbal.nfirmnumber(+)                ");
                lcSqlStatement.AppendFormat(" and TBLCDSLCASHBANKRP.caccountcode= tblopbal.caccountcode(+)             ");
                lcSqlStatement.AppendFormat(" and TBLCDSLCASHBANKRP.caccountcode= tblgenname.caccountcode             ");
                if (vFirmnumber > 0)
                {
                    lcSqlStatement.AppendFormat(" and TBLCDSLCASHBANKRP.nfirmnumber={0}  ", vFirmnumber);
                }
                if (!String.IsNullOrWhiteSpace(vBranchCode))
                {
                    lcSqlStatement.AppendFormat(" and TBLCDSLCASHBANKRP.cbranchcode = '{0}' ", EscapeSqlText(vBranchCode));
                }
                // Second branch: one opening balance row with voucher number 'Y', zero amounts and
                // nopbal summed over firms. It produces no row when tblopbal is empty, because
                // grouping over no rows yields no groups.
                lcSqlStatement.AppendFormat(" union select t.ndpid as ndpid, ");
                lcSqlStatement.AppendFormat("       to_date('{0}', 'dd/mm/yyyy')  as DCASHBANKDATE,  ", vFromdate.ToString("dd/MM/yyyy"));
                lcSqlStatement.AppendFormat("       'Y' as CVOUCHERNUMBER, ");
                lcSqlStatement.AppendFormat("       ' ' as CCHEQUENUMBER,  ");
                lcSqlStatement.AppendFormat("       tblgenname.CACCOUNTNAME as CACCOUNTNAME, ");
                lcSqlStatement.AppendFormat("       'Opening Balance ' as CENTRYDESCRIPTION, ");
                lcSqlStatement.AppendFormat("       0 as NcreditAMOUNT,  ");
                lcSqlStatement.AppendFormat("       0 as NdebitAMOUNT,   ");
                lcSqlStatement.AppendFormat("      ' ' as CACCOUNTCODE,   ");
                lcSqlStatement.AppendFormat("       0 as NVOUCHERAMOUNT,  ");
                lcSqlStatement.AppendFormat("       ' ' as crecpchq, ");
                lcSqlStatement.AppendFormat("       0 as norderentrynumber,sum(tblopbal.nopbal) as nopbal ,tblgenname.caccountcode as cbaccountcode, tblgenname.CACCOUNTNAME as cbaccountname   ");
                lcSqlStatement.AppendFormat("  from tblopbal,   tblgenname,  ");

                // t supplies ndpid for the opening row: the firm's company row when a firm is
                // given, otherwise a single 0 from dual. It is cross joined, so its row count
                // multiplies the opening rows.
                if (vFirmnumber > 0)
                {
                    lcSqlStatement.AppendFormat("  (select ndpid from TBLCDSLCOMPANY where nfirmnumber={0} )   t ",vFirmnumber);
                }
                else
                {
                    lcSqlStatement.AppendFormat("   (select 0 as ndpid from dual ) t ");
                }
                lcSqlStatement.AppendFormat(" where tblopbal.caccountcode= tblgenname.caccountcode  ");
                lcSqlStatement.AppendFormat("    group by tblgenname.CACCOUNTNAME,tblgenname.caccountcode,t.ndpid ");


                // Sort order 0 sorts by date, then by voucher number descending, so on the same
                // date 'Y' comes before any voucher number that compares lower, such as one
                // starting with 'RE'. Any other value sorts by voucher number first.
                if (nSortorder == 0)
                {
                    lcSqlStatement.AppendFormat(" order by   DCASHBANKDATE, CVOUCHERNUMBER desc ");
                }
                else
                {
                    lcSqlStatement.AppendFormat(" order by   CVOUCHERNUMBER, DCASHBANKDATE  ");
                }

               


                // Set before the query runs; if execution throws, the catch overwrites it. With
                // lbReturnError the success message also carries the SQL text.
                lcErrorMessage = "OK";
                if (lbReturnError == true)
                {
                    lcErrorMessage = "OK " + lcSqlStatement.ToString();
                }
                return ExecuteDataTable(lcSqlStatement.ToString());

            }
            catch (Exception ex)
            {
                // On failure the method returns null, so callers have to check for null and read
                // lcErrorMessage.
                lcErrorMessage = "Error : " + ex.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcSqlStatement.ToString();
                }
                return null;
            }
        }

        /// <summary>
        /// Returns journal voucher lines with account names for one firm, year and date range,
        /// optionally narrowed by voucher range, branch and journal kind, in date, voucher and line
        /// order.
        /// </summary>
        public DataTable GetDataForJVReg(long vFirmnumber, string vFinancialyear, string vJvFromNo,string vJvToNo, DateTime vFromdate, DateTime vTodate, string vBranchCode,string vJvOption, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcSqlStatement = null;
            string lcWhere = string.Empty;
            string lcOrderby = string.Empty;
            string sqlstmt = string.Empty;
            try
            {
                sqlstmt = "Select TBLCDSLCOMPANY.ndpid,TBLCDSLJOURNAL.djournaldate,TBLCDSLJOURNAL.cjournalvoucher, ";
                sqlstmt += " TBLCDSLJOURNALDET.caccountcode ,TBLCDSLGENERALACCT.caccountname,TBLCDSLJOURNALDET.cjournaldebitcredit, ";
                sqlstmt += " TBLCDSLJOURNALDET.njournaldebit, TBLCDSLJOURNALDET.njournalcredit, TBLCDSLJOURNALDET.cjournaldescription,  TBLCDSLJOURNAL.nentrycode,tblcdsljournaldet.dinvoicedate,tblcdsljournaldet.cinvoicenumber ";
                sqlstmt += " From TBLCDSLJOURNAL, TBLCDSLJOURNALDET, TBLCDSLGENERALACCT, TBLCDSLCOMPANY ";
                sqlstmt += " Where TBLCDSLJOURNAL.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ";
                sqlstmt += " and TBLCDSLJOURNAL.nfirmnumber = TBLCDSLJOURNALDET.nfirmnumber ";
                // The firm test is always added here, so a firm number of 0 filters on firm 0
                // instead of taking all firms.
                sqlstmt += string.Format(" and TBLCDSLJOURNAL.nfirmnumber = {0} ", vFirmnumber);
                sqlstmt += " And TBLCDSLJOURNAL.cjournalvoucher = TBLCDSLJOURNALDET.cjournalvoucher ";
                sqlstmt += " and TBLCDSLJOURNAL.cfinancialyear = TBLCDSLJOURNALDET.cfinancialyear ";
                sqlstmt += " And TBLCDSLJOURNALDET.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ";
                sqlstmt += " And TBLCDSLJOURNALDET.caccountcode = TBLCDSLGENERALACCT.caccountcode ";
                sqlstmt += String.Format(" AND TBLCDSLJOURNAL.djournaldate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                sqlstmt += String.Format(" AND TBLCDSLJOURNAL.djournaldate <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                sqlstmt += string.Format(" and TBLCDSLJOURNAL.cfinancialyear = '{0}' ", EscapeSqlText(vFinancialyear));
                // The voucher range applies only when both bounds are non-blank and compares as
                // text, so e.g. '10' sorts before '9'.
                if (!String.IsNullOrWhiteSpace(vJvFromNo) && !String.IsNullOrWhiteSpace(vJvToNo))
                {
                    sqlstmt += String.Format(" and ( TBLCDSLJOURNAL.cjournalvoucher >= '{0}' and  TBLCDSLJOURNAL.cjournalvoucher <= '{1}' )", EscapeSqlText(vJvFromNo), EscapeSqlText(vJvToNo));
                }
                if (!String.IsNullOrWhiteSpace(vBranchCode))
                {
                    sqlstmt += String.Format("  and TBLCDSLJOURNAL.cbranchcode = '{0}' ",EscapeSqlText(vBranchCode));
                }

                // vJvOption must match one of these texts exactly; any other value, including
                // null, adds no entry code filter and returns every kind of journal.
                if (vJvOption == "Manual JV Entry")
                {
                    sqlstmt += String.Format("  and TBLCDSLJOURNAL.nEntrycode=4 ");
                }
                if (vJvOption == "Financial Transfer JV")
                {
                    sqlstmt += String.Format("  and TBLCDSLJOURNAL.nEntrycode=6 ");
                }
                // "Bulk JV" is the only option that matches two entry codes.
                if (vJvOption == "Bulk JV")
                {
                    sqlstmt += String.Format("  and TBLCDSLJOURNAL.nEntrycode in (1,8) ");
                }
                if (vJvOption == "Interest Calc")
                {
                    sqlstmt += String.Format("  and TBLCDSLJOURNAL.nEntrycode=7 ");
                }
                
                // Sorting by njournalorder keeps each voucher's lines together in their stored
                // order.
                sqlstmt += " order by TBLCDSLJOURNAL.djournaldate, TBLCDSLJOURNAL.cjournalvoucher,  TBLCDSLJOURNALDET.njournalorder ";

              
                // Unlike GetDataForCBReg, the success message never includes the query text.
                lcErrorMessage = "OK";
                return ExecuteDataTable(sqlstmt.ToString());

            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + sqlstmt;
                }
                return null;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value cannot close the SQL literal early; null stays null,
        /// which string formatting writes as empty text.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
