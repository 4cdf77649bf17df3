/*
 * Fetches one receipt, payment or journal voucher for display as two queries: a header query
 * tagged TblMain and a line-item query tagged TblDet. Both are built as Oracle SQL text from the
 * firm number, voucher type, voucher number and financial year. For receipt (RE) and payment (PY)
 * vouchers the header comes from TBLCDSLCASHBANKRP and the lines from TBLCDSLCASHBANKDET. For
 * journal (JV) vouchers the header is a single constant row, and every line, with its series code
 * and numeric voucher number, comes from TBLCDSLJOURNAL and TBLCDSLJOURNALDET. Both query texts go
 * to ExecuteQueryUsingThread in a list, header first, and the method then returns the class-level
 * loDataSet; on any exception the stack trace is written to lcErrorMessage and the exception is
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using TelraVio;
using System.Data;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Created once per MainReport instance and returned by JVCBMainZoom as is, so every call
        /// on the same instance hands back the same DataSet object rather than a new one.
        /// </summary>
        private DataSet loDataSet = new DataSet();

        /// <summary>
        /// VTrType picks the query shapes: "RE" and "PY" build a cash-bank header, "JV" a journal
        /// detail, and any other value gets an empty header query plus the cash-bank detail query.
        /// On success lcErrorMessage ends as "OK", or "OK" followed by the SQL when lbReturnError
        /// is true.
        /// </summary>
        public DataSet JVCBMainZoom(Int32 vFirmNumber, string VTrType, string vVouchNumber, string VCurrentYear, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcSelectCommand = null;
            StringBuilder loSelectCommandDet = null;
            try
            {
                lcSelectCommand = new StringBuilder();

                // There is no default branch, so a type other than RE, PY or JV leaves
                // lcSelectCommand empty, and that empty text is still queued as TblMain.
                switch (VTrType)
                {
                    // The WITH clause builds TBLCDSLSERIEScode, the set of RE series codes for
                    // this firm and year whose first 5, 6, 7 or 8 characters equal the same number
                    // of characters of some cash-bank voucher number read from its third
                    // character. The CTE is not limited to the requested voucher; the LIKE
                    // condition at the end of the main query picks the code that actually prefixes
                    // this voucher.
                    case "RE":
                        {
                            lcSelectCommand.AppendFormat(" with TBLCDSLSERIEScode as                                   ");
                            lcSelectCommand.AppendFormat(" (select distinct TBLCDSLSERIES.cseriescode as cbcode               ");
                            lcSelectCommand.AppendFormat("    from TBLCDSLSERIES, TBLCDSLCASHBANKRP                               ");
                            lcSelectCommand.AppendFormat("   where TBLCDSLSERIES.nfirmnumber = {0}                    ", vFirmNumber);
                            // Example: voucher 'XYCBR010042' read from position 3 gives
                            // 'CBR010042', and series code 'CBR01' matches the 5-character test
                            // because substr('CBR01',1,5) and substr(voucher,3,5) are both
                            // 'CBR01'.
                            lcSelectCommand.AppendFormat("     and (substr(TBLCDSLSERIES.cseriescode, 1, 5) =                 ");
                            lcSelectCommand.AppendFormat("         substr(TBLCDSLCASHBANKRP.cvouchernumber, 3, 5) or          ");
                            lcSelectCommand.AppendFormat("         substr(TBLCDSLSERIES.cseriescode, 1, 6) =                  ");
                            lcSelectCommand.AppendFormat("         substr(TBLCDSLCASHBANKRP.cvouchernumber, 3, 6) or          ");
                            lcSelectCommand.AppendFormat("         substr(TBLCDSLSERIES.cseriescode, 1, 7) =                  ");
                            lcSelectCommand.AppendFormat("         substr(TBLCDSLCASHBANKRP.cvouchernumber, 3, 7) or          ");
                            lcSelectCommand.AppendFormat("         substr(TBLCDSLSERIES.cseriescode, 1, 8) =                  ");
                            lcSelectCommand.AppendFormat("         substr(TBLCDSLCASHBANKRP.cvouchernumber, 3, 8))            ");
                            lcSelectCommand.AppendFormat("     and TBLCDSLSERIES.cseriestag = 'RE'                            ");
                            lcSelectCommand.AppendFormat("     and TBLCDSLSERIES.cfinancialyear = '{0}')              ", QuoteSafe(VCurrentYear));
                            lcSelectCommand.AppendFormat("select TBLCDSLCOMPANY.ndpid,dcashbankdate,TBLCDSLCASHBANKRP.caccountcode,");
                            // The literal is returned under the column name cchequenumber, so the
                            // RE header has the same column names as the PY header, which reads
                            // the stored cheque number.
                            lcSelectCommand.AppendFormat(" TBLCDSLCASHBANKRP.cbranchcode, nvoucheramount,'Not Applicable In Receipt' as cchequenumber,");
                            lcSelectCommand.AppendFormat("cdebitcredit,ccontraentry,cbranchname , caccountname, ");
                            lcSelectCommand.AppendFormat(" TBLCDSLSERIEScode.cbcode as cseriescode,  ");
                            // The numeric voucher number is what remains after the two leading
                            // characters and the series code. With 'XYCBR010042' and code 'CBR01'
                            // (length 5), substr from 3 + 5 = 8 gives '0042', and to_number makes
                            // it 42; if that remainder is not numeric, Oracle raises an error for
                            // the whole query.
                            lcSelectCommand.AppendFormat(" to_number(substr(TBLCDSLCASHBANKRP.cvouchernumber, 3 + length(TBLCDSLSERIEScode.cbcode))) as nvoucherno ");
                            // These are comma joins with no (+), so the branch master and general
                            // account rows are required: a voucher whose branch or account code
                            // has no master row returns no header row.
                            lcSelectCommand.AppendFormat(" From TBLCDSLCASHBANKRP, tblcdslbrmast, TBLCDSLGENERALACCT,TBLCDSLCOMPANY ,TBLCDSLSERIEScode ");
                            lcSelectCommand.AppendFormat(" Where TBLCDSLCASHBANKRP.nfirmnumber = {0} ", vFirmNumber);
                            lcSelectCommand.AppendFormat(" and TBLCDSLCASHBANKRP.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                            // String arguments pass through QuoteSafe before being placed between
                            // single quotes, while the integer firm number is inserted directly.
                            lcSelectCommand.AppendFormat(" and cvouchernumber='{0}' ", QuoteSafe(vVouchNumber));
                            // 'R' limits the header to receipt rows, so a payment voucher number
                            // requested as RE yields no header row.
                            lcSelectCommand.AppendFormat(" and creceiptpayment='R'");
                            lcSelectCommand.AppendFormat(" and tblcdslbrmast.nfirmnumber= {0}", vFirmNumber);
                            lcSelectCommand.AppendFormat(" and TBLCDSLGENERALACCT.nfirmnumber= {0}", vFirmNumber);
                            lcSelectCommand.AppendFormat(" and TBLCDSLCASHBANKRP.nfirmnumber=tblcdslbrmast.nfirmnumber ");
                            lcSelectCommand.AppendFormat(" and TBLCDSLCASHBANKRP.cbranchcode=tblcdslbrmast.cbranchcode ");
                            lcSelectCommand.AppendFormat(" and TBLCDSLCASHBANKRP.nfirmnumber=TBLCDSLGENERALACCT.nfirmnumber ");
                            lcSelectCommand.AppendFormat(" and TBLCDSLCASHBANKRP.caccountcode=TBLCDSLGENERALACCT.caccountcode ");
                            lcSelectCommand.AppendFormat(" and TBLCDSLCASHBANKRP.cfinancialyear='{0}' ", QuoteSafe(VCurrentYear));
                            // Keeps only series codes that, once trimmed, are a prefix of the
                            // voucher number from its third character. If two codes both qualify,
                            // such as 'CBR01' and 'CBR010', the header comes back once per code,
                            // each row with its own nvoucherno.
                            lcSelectCommand.AppendFormat("  and substr(TBLCDSLCASHBANKRP.cvouchernumber, 3) like trim(TBLCDSLSERIEScode.cbcode) || '%' ");

                            break;
                        }
                    // The payment header uses the same CTE and joins as the receipt branch, but
                    // with series tag 'PY', creceiptpayment 'P' and the stored cheque number in
                    // place of a literal.
                    case "PY":
                        {

                            lcSelectCommand.AppendFormat(" with TBLCDSLSERIEScode as                                   ");
                            lcSelectCommand.AppendFormat(" (select distinct TBLCDSLSERIES.cseriescode as cbcode               ");
                            lcSelectCommand.AppendFormat("    from TBLCDSLSERIES, TBLCDSLCASHBANKRP                               ");
                            lcSelectCommand.AppendFormat("   where TBLCDSLSERIES.nfirmnumber = {0}                    ", vFirmNumber);
                            lcSelectCommand.AppendFormat("     and (substr(TBLCDSLSERIES.cseriescode, 1, 5) =                 ");
                            lcSelectCommand.AppendFormat("         substr(TBLCDSLCASHBANKRP.cvouchernumber, 3, 5) or          ");
                            lcSelectCommand.AppendFormat("         substr(TBLCDSLSERIES.cseriescode, 1, 6) =                  ");
                            lcSelectCommand.AppendFormat("         substr(TBLCDSLCASHBANKRP.cvouchernumber, 3, 6) or          ");
                            lcSelectCommand.AppendFormat("         substr(TBLCDSLSERIES.cseriescode, 1, 7) =                  ");
                            lcSelectCommand.AppendFormat("         substr(TBLCDSLCASHBANKRP.cvouchernumber, 3, 7) or          ");
                            lcSelectCommand.AppendFormat("         substr(TBLCDSLSERIES.cseriescode, 1, 8) =                  ");
                            lcSelectCommand.AppendFormat("         substr(TBLCDSLCASHBANKRP.cvouchernumber, 3, 8))            ");
                            lcSelectCommand.AppendFormat("     and TBLCDSLSERIES.cseriestag = 'PY'                            ");
                            lcSelectCommand.AppendFormat("     and TBLCDSLSERIES.cfinancialyear = '{0}')              ", QuoteSafe(VCurrentYear));
                            lcSelectCommand.AppendFormat("select TBLCDSLCOMPANY.ndpid, dcashbankdate, ");
                            lcSelectCommand.AppendFormat(" TBLCDSLCASHBANKRP.caccountcode, ");
                            lcSelectCommand.AppendFormat(" TBLCDSLCASHBANKRP.cbranchcode, ");
                            lcSelectCommand.AppendFormat(" nvoucheramount, ");
                            lcSelectCommand.AppendFormat(" cchequenumber, ");
                            lcSelectCommand.AppendFormat(" cdebitcredit, ");
                            lcSelectCommand.AppendFormat(" ccontraentry, ");
                            lcSelectCommand.AppendFormat(" cbranchname, ");
                            lcSelectCommand.AppendFormat(" caccountname, ");
                            lcSelectCommand.AppendFormat(" TBLCDSLSERIEScode.cbcode as cseriescode,  ");
                            lcSelectCommand.AppendFormat(" to_number(substr(TBLCDSLCASHBANKRP.cvouchernumber, 3 + length(TBLCDSLSERIEScode.cbcode))) as nvoucherno ");
                            lcSelectCommand.AppendFormat(" From TBLCDSLCASHBANKRP, tblcdslbrmast, TBLCDSLGENERALACCT,TBLCDSLCOMPANY,TBLCDSLSERIEScode ");
                            lcSelectCommand.AppendFormat(" Where TBLCDSLCASHBANKRP.nfirmnumber = {0} ", vFirmNumber);
                            lcSelectCommand.AppendFormat(" and TBLCDSLCASHBANKRP.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                            lcSelectCommand.AppendFormat(" and cvouchernumber= '{0}' ", QuoteSafe(vVouchNumber));
                            lcSelectCommand.AppendFormat(" and creceiptpayment='P' ");
                            lcSelectCommand.AppendFormat(" and tblcdslbrmast.nfirmnumber={0} ", vFirmNumber);
                            lcSelectCommand.AppendFormat(" and TBLCDSLGENERALACCT.nfirmnumber={0} ", vFirmNumber);
                            lcSelectCommand.AppendFormat(" and TBLCDSLCASHBANKRP.nfirmnumber=tblcdslbrmast.nfirmnumber ");
                            lcSelectCommand.AppendFormat(" and TBLCDSLCASHBANKRP.cbranchcode=tblcdslbrmast.cbranchcode ");
                            lcSelectCommand.AppendFormat(" and TBLCDSLCASHBANKRP.nfirmnumber=TBLCDSLGENERALACCT.nfirmnumber ");
                            lcSelectCommand.AppendFormat(" and TBLCDSLCASHBANKRP.caccountcode=TBLCDSLGENERALACCT.caccountcode ");
                            lcSelectCommand.AppendFormat(" and TBLCDSLCASHBANKRP.cfinancialyear='{0}' ", QuoteSafe(VCurrentYear));
                            lcSelectCommand.AppendFormat("  and substr(TBLCDSLCASHBANKRP.cvouchernumber, 3) like trim(TBLCDSLSERIEScode.cbcode) || '%' ");

                            break;
                        }
                    // In this query set the journal header is a one-row constant from Oracle's
                    // DUAL; all voucher data, including the series code and number, is read by the
                    // detail query.
                    case "JV":
                        {

                            lcSelectCommand.AppendFormat("select 1 from dual");

                            break;
                        }
                }
                loSelectCommandDet = new StringBuilder();

                // The detail query is chosen apart from the switch: JV gets the journal query, and
                // every other type, unknown ones included, gets the cash-bank detail.
                if (VTrType == "JV")
                {
                    // This is the same series-code CTE as the cash-bank headers, but tagged 'JV'
                    // and matched against TBLCDSLJOURNAL.cjournalvoucher.
                    loSelectCommandDet.AppendFormat("  with TBLCDSLSERIEScode as                                             ");
                    loSelectCommandDet.AppendFormat("  (select distinct TBLCDSLSERIES.cseriescode as cbcode                  ");
                    loSelectCommandDet.AppendFormat("     from TBLCDSLSERIES, TBLCDSLJOURNAL                                     ");
                    loSelectCommandDet.AppendFormat("    where TBLCDSLSERIES.nfirmnumber = {0}                          ", vFirmNumber);
                    loSelectCommandDet.AppendFormat("      and (substr(TBLCDSLSERIES.cseriescode, 1, 5) =                    ");
                    loSelectCommandDet.AppendFormat("          substr(TBLCDSLJOURNAL.cjournalvoucher, 3, 5) or               ");
                    loSelectCommandDet.AppendFormat("          substr(TBLCDSLSERIES.cseriescode, 1, 6) =                     ");
                    loSelectCommandDet.AppendFormat("          substr(TBLCDSLJOURNAL.cjournalvoucher, 3, 6) or               ");
                    loSelectCommandDet.AppendFormat("          substr(TBLCDSLSERIES.cseriescode, 1, 7) =                     ");
                    loSelectCommandDet.AppendFormat("          substr(TBLCDSLJOURNAL.cjournalvoucher, 3, 7) or               ");
                    loSelectCommandDet.AppendFormat("          substr(TBLCDSLSERIES.cseriescode, 1, 8) =                     ");
                    loSelectCommandDet.AppendFormat("          substr(TBLCDSLJOURNAL.cjournalvoucher, 3, 8))                 ");
                    loSelectCommandDet.AppendFormat("      and TBLCDSLSERIES.cseriestag = 'JV'                               ");
                    loSelectCommandDet.AppendFormat("      and TBLCDSLSERIES.cfinancialyear = '{0}')                   ", QuoteSafe(VCurrentYear));

                    // Returns one row per journal line, with the header's date and branch repeated
                    // on each; debit and credit come as separate amounts plus a debit/credit flag.
                    loSelectCommandDet.AppendFormat(" Select TBLCDSLCOMPANY.ndpid,djournaldate, ");
                    loSelectCommandDet.AppendFormat("TBLCDSLJOURNAL.cbranchcode, ");
                    loSelectCommandDet.AppendFormat(" TBLCDSLJOURNALDET.caccountcode, ");
                    loSelectCommandDet.AppendFormat(" njournaldebit,njournalcredit, ");
                    loSelectCommandDet.AppendFormat(" cjournaldebitcredit, ");
                    loSelectCommandDet.AppendFormat(" cjournaldescription, ");
                    loSelectCommandDet.AppendFormat(" njournalorder, ");
                    loSelectCommandDet.AppendFormat(" caccountname,tblcdslbrmast.cbranchname as cbranchname,  ");
                    loSelectCommandDet.AppendFormat(" TBLCDSLSERIEScode.cbcode  as cseriescode,              ");
                    loSelectCommandDet.AppendFormat(" to_number(substr(TBLCDSLJOURNAL.cjournalvoucher, 3 + length(TBLCDSLSERIEScode.cbcode))) as nvoucherno ");
                    // TBLCDSLJOURNAL and TBLCDSLJOURNALDET are paired on voucher number, financial
                    // year and firm, so lines that carry the same voucher number in another year
                    // or firm are excluded.
                    loSelectCommandDet.AppendFormat(" From TBLCDSLJOURNAL,TBLCDSLJOURNALDET,TBLCDSLGENERALACCT,TBLCDSLCOMPANY,tblcdslbrmast,TBLCDSLSERIEScode ");
                    loSelectCommandDet.AppendFormat(" where TBLCDSLJOURNAL.nfirmnumber={0} ", vFirmNumber);
                    loSelectCommandDet.AppendFormat(" and TBLCDSLJOURNAL.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                    loSelectCommandDet.AppendFormat(" AND TBLCDSLJOURNALDET.nfirmnumber={0} ", vFirmNumber);
                    loSelectCommandDet.AppendFormat(" and TBLCDSLJOURNAL.cjournalvoucher= '{0}' ", QuoteSafe(vVouchNumber));
                    loSelectCommandDet.AppendFormat(" and TBLCDSLJOURNAL.cfinancialyear= '{0}' ", QuoteSafe(VCurrentYear));
                    loSelectCommandDet.AppendFormat(" AND TBLCDSLJOURNAL.cjournalvoucher=TBLCDSLJOURNALDET.cjournalvoucher ");
                    loSelectCommandDet.AppendFormat(" and TBLCDSLJOURNAL.cfinancialyear=TBLCDSLJOURNALDET.cfinancialyear ");
                    loSelectCommandDet.AppendFormat(" and TBLCDSLJOURNAL.nfirmnumber=TBLCDSLJOURNALDET.nfirmnumber  ");
                    loSelectCommandDet.AppendFormat(" and TBLCDSLJOURNALDET.caccountcode=TBLCDSLGENERALACCT.caccountcode ");
                    loSelectCommandDet.AppendFormat(" and TBLCDSLJOURNALDET.nfirmnumber=TBLCDSLGENERALACCT.nfirmnumber ");
                    // The (+) marks make the branch master an outer join, so a journal whose
                    // branch code has no master row still returns its lines, with a null
                    // cbranchname.
                    loSelectCommandDet.AppendFormat(" and TBLCDSLJOURNAL.cbranchcode=tblcdslbrmast.cbranchcode(+) ");
                    loSelectCommandDet.AppendFormat(" and TBLCDSLJOURNAL.nfirmnumber=tblcdslbrmast.nfirmnumber(+) ");
                    loSelectCommandDet.AppendFormat("  and substr(TBLCDSLJOURNAL.cjournalvoucher, 3) like trim(TBLCDSLSERIEScode.cbcode) || '%' ");
                    // Sorting by njournalorder returns the lines in their stored entry order.
                    loSelectCommandDet.AppendFormat(" order by njournalorder ");
                }
                else
                {
                    // lpad to length + 1 adds one leading space to the account code, since Oracle
                    // pads with spaces by default; 'A100' (length 4) becomes ' A100'. The
                    // cash-bank columns are aliased to the journal names njournaldebit,
                    // njournalcredit, cjournaldebitcredit and cjournaldescription, so TblDet has
                    // those column names for either voucher type.
                    loSelectCommandDet.AppendFormat("select TBLCDSLCOMPANY.ndpid,lpad(TBLCDSLCASHBANKDET.caccountcode, (length(TBLCDSLCASHBANKDET.caccountcode) + 1)) as caccountcode, TBLCDSLGENERALACCT.caccountname,TBLCDSLCASHBANKRP.cbranchcode, ");
                    loSelectCommandDet.AppendFormat(" ndebitamount as njournaldebit, ncreditamount as njournalcredit, TBLCDSLCASHBANKDET.cdebitcredit as cjournaldebitcredit, creceiptchequeno, cbankcode, cbankaccountnumber, centrydescription as cjournaldescription,tblcdslbrmast.cbranchname as cbranchname");
                    loSelectCommandDet.AppendFormat(" from TBLCDSLCASHBANKDET, TBLCDSLGENERALACCT, TBLCDSLCASHBANKRP,TBLCDSLCOMPANY,tblcdslbrmast ");
                    // There is no receipt/payment filter here, so the same detail query serves RE,
                    // PY and any other non-JV type.
                    loSelectCommandDet.AppendFormat(" where TBLCDSLCASHBANKDET.nfirmnumber ={0}", vFirmNumber);
                    loSelectCommandDet.AppendFormat(" and TBLCDSLCASHBANKDET.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber ");
                    loSelectCommandDet.AppendFormat(" and TBLCDSLGENERALACCT.nfirmnumber = {0}", vFirmNumber);
                    loSelectCommandDet.AppendFormat(" and TBLCDSLCASHBANKDET.cvouchernumber = '{0}' ", QuoteSafe(vVouchNumber));
                    loSelectCommandDet.AppendFormat(" and TBLCDSLCASHBANKDET.cfinancialyear ='{0}' ", QuoteSafe(VCurrentYear));
                    loSelectCommandDet.AppendFormat(" and TBLCDSLCASHBANKDET.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                    loSelectCommandDet.AppendFormat(" and TBLCDSLCASHBANKDET.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                    // Each line is tied to its header on voucher number, firm and year; the header
                    // supplies the branch code and the account to leave out.
                    loSelectCommandDet.AppendFormat(" and TBLCDSLCASHBANKRP.cvouchernumber=TBLCDSLCASHBANKDET.cvouchernumber ");
                    loSelectCommandDet.AppendFormat(" and TBLCDSLCASHBANKRP.nfirmnumber=TBLCDSLCASHBANKDET.nfirmnumber ");
                    loSelectCommandDet.AppendFormat(" and TBLCDSLCASHBANKRP.cfinancialyear=TBLCDSLCASHBANKDET.cfinancialyear ");
                    // Lines posted to the header's own account are dropped, so only the other side
                    // of the voucher is listed.
                    loSelectCommandDet.AppendFormat(" and TBLCDSLCASHBANKDET.caccountcode !=TBLCDSLCASHBANKRP.caccountcode ");
                    // As in the journal query, this is an outer join, so a missing branch master
                    // row leaves cbranchname null instead of dropping the lines.
                    loSelectCommandDet.AppendFormat(" and TBLCDSLCASHBANKRP.cbranchcode=tblcdslbrmast.cbranchcode(+) ");
                    loSelectCommandDet.AppendFormat(" and TBLCDSLCASHBANKRP.nfirmnumber=tblcdslbrmast.nfirmnumber(+) ");
                    loSelectCommandDet.AppendFormat(" order by norderentrynumber ");
                }
                // Each entry pairs the SQL text with the table name it is tagged with; the header
                // entry is added first and the detail entry second.
                List<lcQueryList> loLocalQueryList = new List<lcQueryList>();
                lcQueryList lcResultList = default(lcQueryList);

                lcQueryList lcResuList1 = default(lcQueryList);


                lcResultList.lcQuery = lcSelectCommand.ToString();
                lcResultList.lcTableName = "TblMain";
                lcResuList1.lcQuery = loSelectCommandDet.ToString();
                lcResuList1.lcTableName = "TblDet";

                loLocalQueryList.Add(lcResultList);
                loLocalQueryList.Add(lcResuList1);

                if (lbReturnError)
                {

                    lcErrorMessage = "OK" + Environment.NewLine + "Query 1 : " + lcSelectCommand.ToString() + Environment.NewLine + "Query 2 : " + loSelectCommandDet.ToString();
                }

                ExecuteQueryUsingThread(loLocalQueryList);

                // "OK" is assigned only once ExecuteQueryUsingThread has returned without
                // throwing; when lbReturnError is true it is then replaced by "OK" followed by
                // both SQL texts.
                lcErrorMessage = "OK";

                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + Environment.NewLine + "Query : " + lcSelectCommand.ToString() + Environment.NewLine + loSelectCommandDet.ToString();
                }
                return loDataSet;
            }
            catch (Exception exc)
            {
                // The stack trace is put into the ref parameter before the rethrow, so a caller
                // that catches the exception can still read it; throw with no operand keeps the
                // original exception and its stack.
                lcErrorMessage = "Error : " + exc.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : ";
                }
                throw;
            }
        }
    }
}
