/*
 * Turns query results, which are DataTables and DataSets read by column position, into the model
 * lists that feed the bill report, and masks contact and PAN values on the way.
 * FillGlobalBillMainSC joins the client list with the main bill table to make one header per
 * client. The row mappers build the first-page and transaction-only lists, and
 * FillAllClientsDetails then moves the rows for each section onto the matching header by
 * CCLIENTBOID. ApplyIndex and CalculateCrDr keep state across calls, in static fields and in
 * instance fields respectively, so the order in which rows are fed to them decides their results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model = BelmeRa.Model;

namespace DAL.Reports
{
    public sealed partial class ReportGlobBillDAL : DALBase
    {
        /// <summary>
        /// Static, so one counter is shared by every instance and every report in the process. It
        /// starts at 1 and is never reset in this code.
        /// </summary>
        private static int _CurrentIndex = 1;

        #region Public Functions

        /// <summary>
        /// Consecutive equal values share an index, and a new value advances the counters. The
        /// state is static, so it carries over between calls and reports unless it is reset
        /// elsewhere.
        /// </summary>
        internal static int ApplyIndex(String vOldValue) {
            // On a repeated value the result is _OldIndex, not _CurrentIndex. The two counters
            // advance together on each new value, so they stay the same distance apart as when the
            // first call was made.
            if (vOldValue == _NewValue) return _OldIndex;
            else {
                // The comparison is with the previous value only, so a value that comes back after
                // a different one gets a new index. For example, A, A, B, A gives three distinct
                // runs.
                _NewValue = vOldValue;
                _OldIndex++;
                // The value of _CurrentIndex is returned before the increment, so the first new
                // value after start-up gets 1.
                return _CurrentIndex++;
            }
        }

        /// <summary>
        /// Rows with MFLAG 1 get no buy/sell marker. "C" maps to "B", and any other value,
        /// including empty, maps to "S".
        /// </summary>
        private static String GetBuySell(String vDRCR, Int32 vMFLAG) {
            // MFLAG 1 rows leave CDRCR null, so the report shows no B or S for them.
            if (vMFLAG == 1) return null;
            else return vDRCR == "C" ? "B" : "S";
        }

        /// <summary>
        /// FillGlobalBillMainSC passes the other balance minus the bill, then the bill itself, with
        /// payment 0. The bill therefore cancels out and the result is previous plus other balance,
        /// the same sum as TOTAL. For example, previous 100 and other 50 give "150.00 Dr" whatever
        /// the bill amount is.
        /// </summary>
        private static String GetTotal(Double vPREVBAL, Double vOTHERBAL, Double vBILLTOTAMT, Double vPAYBAL) {
            String total;
            // Example: previous 100, other 50, bill 30 and paid 200 give -20, shown as "20.00 Cr".
            // An exact zero returns null rather than the "NIL" used by the balance columns.
            double v_TOT_TEMP = vPREVBAL + vOTHERBAL + vBILLTOTAMT - vPAYBAL;
            // Math.Abs keeps the sign out of the text, so the direction is shown only by the Cr or
            // Dr suffix.
            if (v_TOT_TEMP < 0) return total = string.Format("{0:0.00}", Math.Abs(v_TOT_TEMP)) + " Cr";
            else if (v_TOT_TEMP > 0) return total = string.Format("{0:0.00}", Math.Abs(v_TOT_TEMP)) + " Dr";
            return null;
        }

        /// <summary>
        /// Masking is skipped when ISDISABLEMASK is "Y". Null, blank and values of four characters
        /// or fewer are returned unchanged.
        /// </summary>
        public static string getemail1(string cemail, string ISDISABLEMASK) {
            // _mobileno holds the email here. It is only a working copy of cemail.
            string _mobileno = cemail;
            string _mass = string.Empty;
            if (ISDISABLEMASK == "Y")
                return cemail;
            if (string.IsNullOrWhiteSpace(cemail))
                return cemail;
            // The length check uses the untrimmed text, so leading or trailing spaces count toward
            // the five-character minimum.
            if (_mobileno.Length > 4) {
                try {
                    if (_mobileno.Contains("@")) {
                        if (_mobileno.IndexOf('@') < 3) {
                            _mass = _mass + "".PadLeft(_mobileno.IndexOf('@'), '*') + _mobileno.Substring(_mobileno.IndexOf('@'));
                        } else {
                            _mass = _mobileno.Substring(0, 2) + "".PadLeft(_mobileno.IndexOf('@') - 2, '*') + _mobileno.Substring(_mobileno.IndexOf('@'));
                        }
                    } else {
                        // Without an "@", the first two characters are kept and the rest becomes
                        // one star padded with spaces. For example, "abcdef" becomes "ab*   ".
                        if (_mobileno.Length > 2)
                            _mass = _mobileno.Substring(0, 2) + "*".PadRight(_mobileno.Length - 2);
                        else
                            _mass = "*".PadRight(_mobileno.Length);
                    }
                } catch (Exception) {
                }
            } else
                _mass = cemail;
            // If an exception is caught above, the empty string is returned.
            return _mass;
        }

        /// <summary>
        /// Masks a phone text that contains "Tel No." so that only the last four digits of the
        /// number show. Text without "Tel No." is returned unchanged by the else branch below.
        /// </summary>
        public static string getmobile(string cmobile,string ISDISABLEMASK) {
            try {
                string _mobileno = cmobile;
                if (ISDISABLEMASK=="Y")
                    return cmobile;
                if (string.IsNullOrWhiteSpace(cmobile))
                    return cmobile;
                // The bare label has no number after it, and Substring(8, ...) on its seven
                // characters would throw and return null. This check keeps the label as it is.
                if (cmobile == "Tel No.")
                    return cmobile;
                // Skips the 8-character "Tel No." prefix and its separator. When " Fax :  "
                // follows, the number is cut just before the first 'F'.
                if (cmobile.Contains("Tel No."))
                    _mobileno = cmobile.Substring(8, cmobile.Contains(" Fax :  ") ? cmobile.IndexOf('F') - 9 : cmobile.Length - 8);
                string _masknumber = string.Empty;
                // With a fax part, for example "Tel No.:12345 Fax :  999", the number is "12345",
                // the first 'F' being at index 14. The tail kept from index 13 is " Fax :  999",
                // so the result is "Tel No.*2345 Fax :  999". The separator at index 7 is dropped
                // from the output.
                if (_mobileno.Length > 4 && cmobile.Contains("Tel No."))
                {
                    // Shows only the last four digits and then appends whatever followed the
                    // number. For example, "Tel No.:9876543210" becomes "Tel No.******3210".
                    _masknumber = "Tel No."+"".PadLeft(_mobileno.Trim().Count() - 4, '*') + _mobileno.Substring(_mobileno.Trim().Length - 4) + cmobile.Substring(_mobileno.Trim().Length+8);
                    
                }
                else
                    _masknumber = cmobile;
                return _masknumber;
            }
            catch (Exception)
            {

                // Any exception yields null, not the unmasked input.
                return null;
            }
        }

        /// <summary>
        /// Works like getmobile, but the fax text cfax is kept apart and appended to every result
        /// that is not an exception. In FillGlobalBillMainSC the phone comes from column 28 and the
        /// fax from column 29.
        /// </summary>
        public static string getmobilefax(string cmobile,string cfax, string ISDISABLEMASK)
        {
            try
            {
                string _mobileno = cmobile;
                string _fax = cfax;
                if (ISDISABLEMASK == "Y")
                    return cmobile + cfax;
                if (string.IsNullOrWhiteSpace(cmobile))
                    return cmobile + cfax;
                // Without this check, Substring(8) on the seven-character label would throw, and
                // the catch would return null instead of the label and fax.
                if (cmobile == "Tel No.")
                    return cmobile + cfax;
                if (cmobile.Contains("Tel No."))
                {
                    // Without a fax marker, everything after the prefix is treated as the number.
                    _mobileno = cmobile.Substring(8);
                    
                }
                string _masknumber = string.Empty;
                // For example, cmobile "Tel No.:9876543210" with cfax " Fax : 22" gives "Tel
                // No.******3210 Fax : 22". The tail Substring is empty here because the whole
                // remainder was taken as the number.
                if (_mobileno.Length > 4 && cmobile.Contains("Tel No."))
                {
                    _masknumber = "Tel No."+"".PadLeft(_mobileno.Trim().Count() - 4, '*') + _mobileno.Substring(_mobileno.Trim().Length - 4) + cmobile.Substring(_mobileno.Trim().Length+8);

                }
                else
                    _masknumber = cmobile;
                return _masknumber+cfax;
            }
            catch (Exception)
            {

                // Null here drops the fax text as well.
                return null;
            }
        }

        /// <summary>
        /// Masks a PAN so that only its first two and last four characters show, unless masking is
        /// disabled.
        /// </summary>
        public static string getpan(string cpan, string ISDISABLEMASK) {
            string _pan = cpan;
            string _panno = string.Empty;
            if (ISDISABLEMASK == "Y")
                return cpan;
            if (string.IsNullOrWhiteSpace(cpan))
                return cpan;
            if (!string.IsNullOrWhiteSpace(_pan)) {
                // A six-character value gets zero stars, so "ABCDEF" comes back unchanged. Masking
                // shows only from seven characters up.
                if (_pan.Length > 5) {
                    // Keeps the first two and last four characters and stars the middle. For
                    // example, "ABCDEFGHIJ" becomes "AB****GHIJ".
                    _panno = _pan.Substring(0, 2) + "".PadLeft(_pan.Count() - 6, '*') + _pan.Substring(_pan.Length - 4);
                } else
                    _panno = cpan;
            }
            // For one to five characters, the original value is returned.
            return _panno;
        }


        #endregion

        #region Data Filling

        /// <summary>
        /// Gives each client the rows whose CCLIENTBOID matches and removes those rows from the
        /// input lists. The caller's lists are therefore changed. A client whose BOID appears again
        /// later in the main list gets an empty list, because the earlier entry already took its
        /// rows. Once a list has been emptied, every remaining client gets null for that section,
        /// not an empty list.
        /// </summary>
        private List<Model.Reports.GlobalBillMainSC> FillAllClientsDetails(List<Model.Reports.GlobalBillMainSC> vGlobalBillMainSC, List<Model.Reports.ReportALLTranscationSC> vReportALLTranscationSC, List<Model.Reports.ReportGlobalBillFirstPageSC> vReportGlobalBillFirstPageSC, List<Model.Reports.ReportTranscationOnlySC> vReportTranscationOnlySC, List<Model.Reports.ReportGlobalHoldingSC> vReportGlobalHoldingSC, List<Model.Reports.ReportGlobalLedgerSC> vReportGlobalLedgerSC, List<Model.Reports.ReportGlobalSummarySC> vReportGlobalSummarySC) {
            // Clients are handled in list order. Which header receives the rows of a BOID that
            // appears more than once therefore depends on that order.
            vGlobalBillMainSC.ForEach(x => {
                // ToList must run before RemoveAll below. Otherwise the deferred Where would see
                // the rows after they were removed.
                x.ReportALLTranscationSC = vReportALLTranscationSC == null || vReportALLTranscationSC.Count == 0 ? null : vReportALLTranscationSC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();
                
                // RemoveAll shrinks the input lists as the loop goes on, so each later client
                // scans fewer rows. A row whose BOID matches no header is simply left in the list.
                if (vReportALLTranscationSC != null && vReportALLTranscationSC.Count > 0)
                    vReportALLTranscationSC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);

                x.ReportGlobalBillFirstPageSC = vReportGlobalBillFirstPageSC == null || vReportGlobalBillFirstPageSC.Count == 0 ? null : vReportGlobalBillFirstPageSC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();
                if (vReportGlobalBillFirstPageSC != null && vReportGlobalBillFirstPageSC.Count > 0)
                    vReportGlobalBillFirstPageSC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);

                x.ReportTranscationOnlySC = vReportTranscationOnlySC == null || vReportTranscationOnlySC.Count == 0 ? null : vReportTranscationOnlySC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();
                if (vReportTranscationOnlySC != null && vReportTranscationOnlySC.Count > 0)
                    vReportTranscationOnlySC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);

                x.ReportGlobalHoldingSC = vReportGlobalHoldingSC == null || vReportGlobalHoldingSC.Count == 0 ? null : vReportGlobalHoldingSC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();
                if (vReportGlobalHoldingSC != null && vReportGlobalHoldingSC.Count > 0)
                    vReportGlobalHoldingSC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);

                x.ReportGlobalLedgerSC = vReportGlobalLedgerSC == null || vReportGlobalLedgerSC.Count == 0 ? null : vReportGlobalLedgerSC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();
                if (vReportGlobalLedgerSC != null && vReportGlobalLedgerSC.Count > 0)
                    vReportGlobalLedgerSC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);

                // The summary section follows the same take-then-remove pattern as the five
                // sections above.
                x.ReportGlobalSummarySC = vReportGlobalSummarySC == null || vReportGlobalSummarySC.Count == 0 ? null : vReportGlobalSummarySC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();
                if (vReportGlobalSummarySC != null && vReportGlobalSummarySC.Count > 0) vReportGlobalSummarySC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);
            });

            // The same list instance is returned, changed in place. A null vGlobalBillMainSC
            // throws at ForEach, so callers must pass a list.
            return vGlobalBillMainSC;
        }

        /// <summary>
        /// Maps the first-page rows by position. vIsDisplayBillno decides whether nbillnumber is
        /// read. In MobileHolding the caller passes true only when the user's CISDISABLEMASK is
        /// "Y".
        /// </summary>
        private static List<Model.Reports.ReportGlobalBillFirstPageSC> FillReportGlobalBillFirstPageSC(DataTable vDataTable, DataTable vMainQuery, String vWindowType, Boolean vIsDisplayBillno) {
           
            // This join only decides whether any row matches. The list below is still built from
            // every row of vDataTable, not only the joined rows.
            var query = from a in vMainQuery.AsEnumerable()
                        join b in vDataTable.AsEnumerable()
                        on a.Field<string>("CCLIENTBOID") equals b.Field<string>("CCLIENTBOID")
                        select b;

            // CopyToDataTable throws on an empty sequence, so Any is checked first.
            DataTable anotherTable = (query.Any()) ? query.CopyToDataTable<DataRow>() : null;

            // Null is returned when no client in vMainQuery has a first-page row, even if
            // vDataTable itself has rows.
            if (anotherTable == null) return null;
            if (vDataTable.Rows.Count == 0) return null;
            List<Model.Reports.ReportGlobalBillFirstPageSC> _ReportGlobalBillFirstPageSC = null;
           // Fields are read by column position, so the query's column order must stay fixed.
           // Columns 17 and 33 are not read.
           _ReportGlobalBillFirstPageSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                select new Model.Reports.ReportGlobalBillFirstPageSC
                                                {
                                                    // Convert on DBNull throws for every numeric and
                                                    // date column except 16. Column 0 fills both
                                                    // CCLIENTBOID and CCLIENTBOID1, and column 29 fills
                                                    // both NDIFFCHG and Balance. A bill number text of
                                                    // "0" is shown as a single space.
                                                    CCLIENTBOID = dr.ItemArray.GetValue(0).ToString(),
                                                    NFIRMNUMBER = Convert.ToInt16(dr.ItemArray.GetValue(1)),
                                                    CBRANCHCODE = dr.ItemArray.GetValue(2).ToString(),
                                                    CCLIENTNAME = dr.ItemArray.GetValue(3).ToString(),
                                                    NFEESCODE = Convert.ToInt16(dr.ItemArray.GetValue(4)),
                                                    CFEESDESCRIPTION = dr.ItemArray.GetValue(5).ToString(),
                                                    CCLIENTBOID1 = dr.ItemArray.GetValue(0).ToString(),
                                                    NBILLVALUE = Convert.ToDouble(dr.ItemArray.GetValue(6)),
                                                    CBILLNUMBER = dr.ItemArray.GetValue(20).ToString() == "0" ? " " : dr.ItemArray.GetValue(20).ToString(),
                                                    CDBILLDATE = Convert.ToDateTime(dr.ItemArray.GetValue(22)).ToString("dd/MM/yyyy"),
                                                    DBILLDATE = Convert.ToDateTime(dr.ItemArray.GetValue(23)),
                                                    CDSTARTTRANSACTIONDATE = Convert.ToDateTime(dr.ItemArray.GetValue(24)).ToString("dd/MM/yyyy"),
                                                    CDENDTRANSACTIONDATE = Convert.ToDateTime(dr.ItemArray.GetValue(25)).ToString("dd/MM/yyyy"),
                                                    NBILLAMOUNT = Convert.ToDouble(dr.ItemArray.GetValue(26)),
                                                    CBRANCHNAME = dr.ItemArray.GetValue(27).ToString(),
                                                    CDPSTATUSDESCRIPTION = dr.ItemArray.GetValue(28).ToString(),
                                                    NDIFFCHG = Convert.ToDouble(dr.ItemArray.GetValue(29)),
                                                    CFAMILYNAME = dr.ItemArray.GetValue(30).ToString(),
                                                    NCGSTPERCENT = Convert.ToDouble(dr.ItemArray.GetValue(12)),
                                                    NCGSTSTAX = Convert.ToDouble(dr.ItemArray.GetValue(7)),
                                                    NSGSTPERCENT = Convert.ToDouble(dr.ItemArray.GetValue(13)),
                                                    NSGSTSTAX = Convert.ToDouble(dr.ItemArray.GetValue(8)),
                                                    NUGSTPERCENT = Convert.ToDouble(dr.ItemArray.GetValue(14)),
                                                    NUGSTSTAX = Convert.ToDouble(dr.ItemArray.GetValue(9)),
                                                    NIGSTPERCENT = Convert.ToDouble(dr.ItemArray.GetValue(15)),
                                                    NIGSTSTAX = Convert.ToDouble(dr.ItemArray.GetValue(10)),
                                                    CCLIENTGSTNO = dr.ItemArray.GetValue(34).ToString(),
                                                    CCLIENTSERVICESTATE = dr.ItemArray.GetValue(32).ToString(),
                                                    cgstservicestatenumber = dr.ItemArray.GetValue(31).ToString(),
                                                    coblcclientstate = dr.ItemArray.GetValue(35).ToString(),
                                                    NSERVICETAXKERALAPERCENT = dr.ItemArray.GetValue(16) == DBNull.Value ? 0 : Convert.ToDouble(dr.ItemArray.GetValue(16)),
                                                    NSERVICETAXKERALA = Convert.ToDouble(dr.ItemArray.GetValue(11)),
                                                    ninvoicenumber = Convert.ToInt64(dr.ItemArray.GetValue(18)),
                                                    cinvoicenumber = dr.ItemArray.GetValue(19).ToString(),
                                                    nbillnumber = !vIsDisplayBillno ? 0 : Convert.ToInt64(dr.ItemArray.GetValue(21)),
                                                    Balance = Convert.ToDouble(dr.ItemArray.GetValue(29)),
                                                    ntotbill=Convert.ToDouble(dr.ItemArray.GetValue(36))
                                                }).ToList();

            return _ReportGlobalBillFirstPageSC;

        }

        /// <summary>
        /// Returns null for an empty table, otherwise one entry per row in table order.
        /// </summary>
        private static List<Model.Reports.ReportTranscationOnlySC> FillReportTranscationOnlySC(DataTable vDataTable) {
            // A null vDataTable throws here. Only an empty one yields null.
            if (vDataTable.Rows.Count == 0) return null;
            List<Model.Reports.ReportTranscationOnlySC> _ReportTranscationOnlySC = null;
            
            // Column 19 is read twice, once for GetBuySell and once for MFLAG. A non-numeric or
            // null value there throws during ToList, not row by row afterwards.
            _ReportTranscationOnlySC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                            select new Model.Reports.ReportTranscationOnlySC
                                            {
                                                // The ISIN "XXXXXXXXXXXX" in column 10 marks an
                                                // additional-charge row. For that row quantity is 0,
                                                // the ISIN and short name are null, and the
                                                // description is "Additional Charges". A positive
                                                // manual rate (column 12) takes priority over the
                                                // applied rate (column 11) for NCharge. For example,
                                                // manual 0 and applied 5.5 give 5.5.
                                                CCLIENTBOID = dr.ItemArray.GetValue(0).ToString(),
                                                NFIRMNUMBER = Convert.ToInt16(dr.ItemArray.GetValue(1)),
                                                CBRANCHCODE = dr.ItemArray.GetValue(2).ToString(),
                                                CCLIENTNAME = dr.ItemArray.GetValue(3).ToString(),
                                                NBILLNUMBER = Convert.ToInt32(dr.ItemArray.GetValue(4)),
                                                DTRANSACTIONDATE = Convert.ToDateTime(dr.ItemArray.GetValue(5)),
                                                CDTRANSACTIONDATE = Convert.ToDateTime(dr.ItemArray.GetValue(6)).ToString("dd/MM/yyyy"),
                                                CTRANSACTIONBILLED = dr.ItemArray.GetValue(7).ToString(),
                                                CDRCR = GetBuySell(dr.ItemArray.GetValue(8).ToString(), Convert.ToInt16(dr.ItemArray.GetValue(19))),
                                                NQUANTITY = dr.ItemArray.GetValue(10).ToString() == "XXXXXXXXXXXX" ? 0 : Convert.ToDouble(dr.ItemArray.GetValue(9)),
                                                CISINCODE = dr.ItemArray.GetValue(10).ToString() == "XXXXXXXXXXXX" ? null : dr.ItemArray.GetValue(10).ToString(),
                                                NRATEAPPLIED = Convert.ToDouble(dr.ItemArray.GetValue(11)),
                                                NMANUALRATE = Convert.ToDouble(dr.ItemArray.GetValue(12)),
                                                NCDSLRATEAPPLICABLE = Convert.ToDouble(dr.ItemArray.GetValue(13)),
                                                CISINSHORTNAME = dr.ItemArray.GetValue(10).ToString() == "XXXXXXXXXXXX" ? null : dr.ItemArray.GetValue(14).ToString(),
                                                CCDSLDESCRIPTION = dr.ItemArray.GetValue(15).ToString(),
                                                NFEESCODE = Convert.ToInt16(dr.ItemArray.GetValue(16)),
                                                CFEESDESCRIPTION = dr.ItemArray.GetValue(17).ToString(),
                                                CDPSTATUSDESCRIPTION = dr.ItemArray.GetValue(18).ToString(),
                                                MFLAG = Convert.ToInt16(dr.ItemArray.GetValue(19)),
                                                NCharge = Convert.ToDouble(dr.ItemArray.GetValue(12)) > 0 ? Convert.ToDouble(dr.ItemArray.GetValue(12)) : Convert.ToDouble(dr.ItemArray.GetValue(11)),
                                                CADDTIONALCHARGEDESC = dr.ItemArray.GetValue(10).ToString() == "XXXXXXXXXXXX" ? "Additional Charges" : null
                                            }).ToList();

            return _ReportTranscationOnlySC;

        }

        public partial class CalculateCrDr
        {
            /// <summary>
            /// The running balance of the current BOID and ISIN group. It is set back to 0 by
            /// ResetValue when either key changes.
            /// </summary>
            private Double _CurrentBalance;
            /// <summary>
            /// Together with _ActiveISIN, this field is the key of the current group. Both start
            /// null, so the first call with non-null values always resets.
            /// </summary>
            private String _ActiveBOID;
            private String _ActiveISIN;
            private String _Activebillnumber;
            private Int32 Counter;
            /// <summary>
            /// The running balance starts again at 0 whenever the BOID or ISIN changes. Rows must
            /// therefore arrive grouped by BOID and ISIN, or the balance restarts mid-group.
            /// </summary>
            private void ResetValue(String BOID, String ISIN)
            {
                // For example, rows keyed (B1,I1), (B1,I1), (B1,I2) reset at the first and third
                // row. String != compares by value, ordinal and case-sensitive, so "b1" and "B1"
                // are different groups.
                if (_ActiveBOID != BOID || _ActiveISIN != ISIN)
                {
                    // The balance is cleared before the keys are updated, so the first row of a
                    // new group starts from 0.
                    _CurrentBalance = 0;
                    _ActiveBOID = BOID;
                    _ActiveISIN = ISIN;
                }
            }
        }

        /// <summary>
        /// Builds one bill header per pair of matching rows, joined on CCLIENTBOID between
        /// vDataTable and the first table of vDataSet. A BOID repeated in either source yields
        /// repeated headers. Every column is read by position, so the query's column order must
        /// stay fixed.
        /// </summary>
        public static List<Model.Reports.GlobalBillMainSC> FillGlobalBillMainSC(DataSet vDataSet, String vFinancialYear, DataTable vDataTable, String vReportoutput, String vWindowType, String vUsername) {
            List<Model.Reports.GlobalBillMainSC> _GlobalBillMainSC = null;

            // Only an empty first table returns null. An empty vDataTable gives an empty list
            // instead.
            if (vDataSet.Tables[0].Rows.Count == 0) return null;

            // This is an inner join, so a client without a bill row, or a bill row without a
            // client, produces no header. CPREVBAL gives " " for null, "NIL" for zero, and Cr for
            // negative or Dr for positive amounts, for example -150.5 gives "150.50 Cr". CPAYBAL
            // uses two spaces for null. COTHERBAL shows other minus bill, so other 80 with bill 30
            // gives "50.00 Dr". The vUsername argument is the value the masking helpers compare
            // with "Y". The masked phone comes from columns 28 and 29, but the unmasked original
            // comes from column 27.
            _GlobalBillMainSC = (from a in vDataTable.AsEnumerable()
                                 join b in vDataSet.Tables[0].AsEnumerable()
                                 on a.Field<String>("CCLIENTBOID") equals b.Field<string>("CCLIENTBOID")
                                 select new Model.Reports.GlobalBillMainSC
                                 {
                                     // Column 6 is the bill total. It is used without a DBNull
                                     // check in CBILLTOTAMT, NBILLTOTAMT, COTHERBAL and CTOTAL, so
                                     // those expressions need it non-null.
                                     NFIRMNUMBER = Convert.ToInt16(b.ItemArray.GetValue(0)),
                                     CCLIENTBOID = b.ItemArray.GetValue(1).ToString(),
                                     CCLIENTNAME = b.ItemArray.GetValue(2).ToString(),
                                     CBRANCHNAME = b.ItemArray.GetValue(3).ToString(),
                                     CBILLCLBOID = b.ItemArray.GetValue(4).ToString(),
                                     NBILLFIRMNUMBER = Convert.ToInt16(b.ItemArray.GetValue(5)),
                                     CDSTARTTRANSACTIONDATE = Convert.ToDateTime(b.ItemArray.GetValue(7)).ToString("dd/MM/yyyy"),
                                     CDENDTRANSACTIONDATE = Convert.ToDateTime(b.ItemArray.GetValue(8)).ToString("dd/MM/yyyy"),
                                     CHOLDCLBOID = b.ItemArray.GetValue(9).ToString(),
                                     NHOLDFIRMNUMBER = Convert.ToInt16(b.ItemArray.GetValue(10)),
                                     COMITBILL = b.ItemArray.GetValue(11).ToString(),
                                     CFAMILYNAME = b.ItemArray.GetValue(12).ToString(),
                                     CDPSTATUSDESCRIPTION = b.ItemArray.GetValue(14).ToString(),
                                     CPREVBAL = b.ItemArray.GetValue(15) == DBNull.Value ? " " : Convert.ToDouble(b.ItemArray.GetValue(15)) < 0 ? string.Format("{0:0.00}", Math.Abs(Convert.ToDouble(b.ItemArray.GetValue(15)))) + " Cr" : Math.Abs(Convert.ToDouble(b.ItemArray.GetValue(15))) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(Convert.ToDouble(b.ItemArray.GetValue(15)))) + " Dr",
                                     NPREVBAL = b.ItemArray.GetValue(15) == DBNull.Value ? 0 : Convert.ToDouble(b.ItemArray.GetValue(15)),
                                     CPAYBAL = b.ItemArray.GetValue(16) == DBNull.Value ? "  " : Convert.ToDouble(b.ItemArray.GetValue(16)) < 0 ? string.Format("{0:0.00}", Math.Abs(Convert.ToDouble(b.ItemArray.GetValue(16)))) + " Cr" : Math.Abs(Convert.ToDouble(b.ItemArray.GetValue(16))) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(Convert.ToDouble(b.ItemArray.GetValue(16)))) + " Dr",
                                     NPAYBAL = b.ItemArray.GetValue(16) == DBNull.Value ? 0 : Convert.ToDouble(b.ItemArray.GetValue(16)),
                                     COTHERBAL = b.ItemArray.GetValue(17) == DBNull.Value ? " " : Convert.ToDouble(b.ItemArray.GetValue(17)) - Convert.ToDouble(b.ItemArray.GetValue(6)) < 0 ? string.Format("{0:0.00}", Math.Abs(Convert.ToDouble(b.ItemArray.GetValue(17)) - Convert.ToDouble(b.ItemArray.GetValue(6)))) + " Cr" : Math.Abs(Convert.ToDouble(b.ItemArray.GetValue(17)) - Convert.ToDouble(b.ItemArray.GetValue(6))) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(Convert.ToDouble(b.ItemArray.GetValue(17)) - Convert.ToDouble(b.ItemArray.GetValue(6)))) + " Dr",
                                     NOTHERBAL = b.ItemArray.GetValue(17) == DBNull.Value ? 0 : Convert.ToDouble(b.ItemArray.GetValue(17)),
                                     CBILLTOTAMT = Convert.ToDouble(b.ItemArray.GetValue(6)) < 0 ? string.Format("{0:0.00}", Math.Abs(Convert.ToDouble(b.ItemArray.GetValue(6)))) + " Cr" : Math.Abs(Convert.ToDouble(b.ItemArray.GetValue(6))) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(Convert.ToDouble(b.ItemArray.GetValue(6)))) + " Dr",
                                     NBILLTOTAMT = Convert.ToDouble(b.ItemArray.GetValue(6)),
                                     CTOTAL = GetTotal(b.ItemArray.GetValue(15) == DBNull.Value ? 0 : Convert.ToDouble(b.ItemArray.GetValue(15)), (b.ItemArray.GetValue(17) == DBNull.Value ? 0 : Convert.ToDouble(b.ItemArray.GetValue(17))) - Convert.ToDouble(b.ItemArray.GetValue(6)), Convert.ToDouble(b.ItemArray.GetValue(6)), 0),
                                     TOTAL = (b.ItemArray.GetValue(15) == DBNull.Value ? 0 : Convert.ToDouble(b.ItemArray.GetValue(15))) + (b.ItemArray.GetValue(17) == DBNull.Value ? 0 : Convert.ToDouble(b.ItemArray.GetValue(17))) - (0),
                                     CFAMILYCODE = b.ItemArray.GetValue(18).ToString(),
                                     CBRANCHCODE = b.ItemArray.GetValue(19).ToString(),
                                     CEMAILADDRESS = getemail1(b.ItemArray.GetValue(20).ToString(), vUsername),
                                     CEMAILADDRESSORIGINAL = b.ItemArray.GetValue(20).ToString(),
                                     CCLIENTADDRESS1 = b.ItemArray.GetValue(21).ToString(),
                                     CCLIENTADDRESS2 = b.ItemArray.GetValue(22).ToString(),
                                     CCLIENTADDRESS3 = b.ItemArray.GetValue(23).ToString(),
                                     CCLIENTCITYPIN = b.ItemArray.GetValue(24).ToString(),
                                     CCLIENTSTATECOUNTRY = b.ItemArray.GetValue(25).ToString(),
                                     CCLIENTCITYSTATPIN = b.ItemArray.GetValue(26).ToString(),
                                     CCLIENTPHONEFAXNO = getmobilefax(b.ItemArray.GetValue(28).ToString(), b.ItemArray.GetValue(29).ToString(), vUsername),
                                     CCLIENTPHONEFAXNOORIGINAL = b.ItemArray.GetValue(27).ToString(),
                                     CLDCLIENTCODE = b.ItemArray.GetValue(30).ToString(),
                                     CCLIENTSHNAME = b.ItemArray.GetValue(31).ToString(),
                                     CCLIENTTHNAME = b.ItemArray.GetValue(32).ToString(),
                                     CCUSTOMERSTATUS = b.ItemArray.GetValue(33).ToString(),
                                     CCUSTOMERSUBSTATUS = b.ItemArray.GetValue(34).ToString(),
                                     CDPSTATUSDESCRIPTION1 = b.ItemArray.GetValue(35).ToString(),
                                     CGUARDIANNAME = b.ItemArray.GetValue(36).ToString(),
                                     CCUSTOMERCATEGORY = b.ItemArray.GetValue(37).ToString(),
                                     CCLIENTPOA = b.ItemArray.GetValue(38).ToString(),
                                     CEMAILADDRESSCC = b.ItemArray.GetValue(39).ToString(),
                                     CEMAILADDRESSBCC = b.ItemArray.GetValue(40).ToString(),
                                     CITPANNUMBER = getpan(b.ItemArray.GetValue(13).ToString(), vUsername),
                                     CITPANNUMBERORIGINAL = b.ItemArray.GetValue(13).ToString(),
                                     nserviceaccode = Convert.ToInt64(b.ItemArray.GetValue(41)),
                                     CSACDESC = b.ItemArray.GetValue(44).ToString()

                                 }).ToList();



            // When the first table has rows, the result is never null, though it may be empty.
            return _GlobalBillMainSC;
        }

        #endregion
    }
}
