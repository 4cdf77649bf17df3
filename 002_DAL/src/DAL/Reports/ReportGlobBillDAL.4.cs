/*
 * Builds the per-client bill records for a depository billing report from query result tables.
 * FillGlobalBillMainSC makes one header per client by joining a client table with the header
 * table, and passes the mask switch to getpan, getemail1 and getmobilefax.
 * FillReportGlobalBillFirstPageSC and FillReportTranscationOnlySC map fee, tax and transaction
 * rows by column position. FillAllClientsDetails then moves each client's rows onto that client's
 * header and removes them from the source lists as it goes. ApplyIndex and CalculateCrDr keep
 * state from one call to the next, so their results depend on the order rows are fed in.
 * WriteMessageLog appends timestamped lines to a daily log file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DataAccessLayer;
using BusinessLayer;
using System.IO;

using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Data.Common;
using Model.Cdsl;

using Model;

namespace DAL.Reports
{
    public sealed partial class ReportGlobBillDAL : DALBase
    {
    
        /// <summary>
        /// Static, so every caller in the process shares one counter, and its value carries over
        /// between reports unless something resets it.
        /// </summary>
        private static int _CurrentIndex = 1;
        /// <summary>
        /// Gives a group number that changes only when the passed value differs from the value of
        /// the previous call. Only consecutive repeats count as the same group: the inputs
        /// "A","B","A" make three changes, so the rows must be sorted by this value first. A repeat
        /// returns _OldIndex. A change stores the value, moves _OldIndex on by one, and returns
        /// _CurrentIndex before increasing it.
        /// </summary>
        internal static int ApplyIndex(string vOldValue)
        {
            
            if (vOldValue == _NewValue)
            {
                return _OldIndex;
            }
            else
            {
                _NewValue = vOldValue;
                // _OldIndex and _CurrentIndex both move on by one for each change, so they keep
                // counting changes in step.
                _OldIndex = _OldIndex + 1;
                return _CurrentIndex++;
            }
        }
        /// <summary>
        /// Keeps a running total per client and bill in instance fields, so one instance must be
        /// used for a single pass over rows that are grouped by those keys. A change of key starts
        /// the total again from zero.
        /// </summary>
        public class CalculateCrDr
        {

            /// <summary>
            /// Running total of the amounts passed in since the last reset; it starts at zero
            /// whenever the active key changes.
            /// </summary>
            private double _CurrentBalance;
            /// <summary>
            /// All three reset methods compare against and overwrite this field, so calling
            /// different reset methods on one instance makes each of them see keys set by the
            /// others.
            /// </summary>
            private string _ActiveBOID;
            private string _ActiveISIN;
            private string _Activebillnumber;
            private int Counter;

            /// <summary>
            /// Sets the total back to zero when either the client or the ISIN differs from the last
            /// pair seen, and records the new pair.
            /// </summary>
            private void ResetValue(string BOID, string ISIN)
            {
                if (_ActiveBOID != BOID || _ActiveISIN != ISIN)
                {
                    _CurrentBalance = 0;
                    _ActiveBOID = BOID;
                    _ActiveISIN = ISIN;
                }
            }
            /// <summary>
            /// Same reset rule as the ISIN overload, but keyed on client and bill number.
            /// </summary>
            private void ResetValueBill(string BOID, string billnumber)
            {
                if (_ActiveBOID != BOID || _Activebillnumber != billnumber)
                {
                    _CurrentBalance = 0;
                    _ActiveBOID = BOID;
                    _Activebillnumber = billnumber;
                }
            }
            /// <summary>
            /// Resets only when the client changes, so the total runs across all bills and ISINs of
            /// one client.
            /// </summary>
            private void ResetValue(string BOID)
            {
                if (_ActiveBOID != BOID)
                {
                    _CurrentBalance = 0;
                    _ActiveBOID = BOID;
                }
            }
            /// <summary>
            /// Returns the bill amount less the amounts added so far for this client and bill. For
            /// a bill of 1000, a first call with Ntotal 200 returns 800. A second call for the same
            /// bill with 300 returns 500. A call for another bill starts from zero again and
            /// returns its own bill amount less its first Ntotal.
            /// </summary>
            public double GetBalanceForBill(double nbillamount, double Ntotal, string BOID, string Bill)
            {
                ResetValueBill(BOID, Bill);
                if (Ntotal != 0)
                    _CurrentBalance = _CurrentBalance + Ntotal;
                return nbillamount - _CurrentBalance;

            }


        }
        /// <summary>
        /// Turns a credit/debit flag into a buy/sell letter. An MFLAG of 1 gives null, so that row
        /// shows no side. Otherwise "C" gives "B" and every other value, null included, gives "S".
        /// </summary>
        private static string GetBuySell(string vDRCR, Int32 vMFLAG)
        {
            if (vMFLAG == 1)
            {
                return null;
            }
            else
            {
                return (vDRCR == "C" ? "B" : "S");
            }
        }
        /// <summary>
        /// Works out the closing figure as previous plus other plus bill total less payments. For
        /// example, 100 + 50 + 30 - 200 = -20 gives "20.00 Cr", and a result of +20 gives "20.00
        /// Dr".
        /// </summary>
        private static string GetTotal(double vPREVBAL, double vOTHERBAL, double vBILLTOTAMT,double vPAYBAL)
        {
            string _lcValue;
       
            double _lcbal = vPREVBAL + vOTHERBAL + vBILLTOTAMT-vPAYBAL;
            if (_lcbal < 0)
            {
                // Math.Abs drops the minus sign because the Cr/Dr suffix already carries it; the
                // format gives exactly two decimals.
                return _lcValue = String.Format("{0:0.00}", Math.Abs(_lcbal)) + " Cr";
            }
            else if (_lcbal > 0)
            {
                return _lcValue = String.Format("{0:0.00}", Math.Abs(_lcbal)) + " Dr";
            }
            else
            {
                // A result of exactly zero gives null rather than "0.00", so nothing is printed
                // for a settled balance.
                return null;
            }
        }

        /// <summary>
        /// Masks an e-mail address for printing. The first two characters of the local part stay
        /// visible, the rest of it is replaced by asterisks, and the domain from '@' on is kept as
        /// it is.
        /// </summary>
        public static string getemail1(string cemail, string ISDISABLEMASK)
        {
            string _lemail = cemail;
            string _lvalue = string.Empty;
            // Only the exact value "Y" turns masking off; any other value, null included, masks.
            if (ISDISABLEMASK == "Y")
                return cemail;
            else
            {
                // Null, empty or blank input is returned unchanged, so the Length checks below
                // never see null.
                if (string.IsNullOrWhiteSpace(cemail))
                    return cemail;

                // Values of four characters or fewer are returned unmasked.
                if (_lemail.Length > 4)
                {
                    try
                    {
                        if (_lemail.Contains('@'))
                        {
                            if (_lemail.IndexOf('@') < 3)
                            {
                                _lvalue = _lvalue = "".PadLeft(_lemail.IndexOf('@'), '*') +  _lemail.Substring(_lemail.IndexOf('@'));
                            }
                            else
                            {
                                _lvalue = _lemail.Substring(0, 2) + "".PadLeft(_lemail.IndexOf('@') - 2, '*')
                                    +  _lemail.Substring(_lemail.IndexOf('@'));
                            }
                        }
                        else
                        {
                            // With no '@', two characters stay and the rest are starred: "abcdefg"
                            // gives "ab" plus "*".PadRight(5, '*'), which is "ab*****".
                            _lvalue = _lemail.Length > 2 ? _lemail.Substring(0, 2) + "*".PadRight(_lemail.Length - 2, '*') : "*".PadRight(_lemail.Length, '*');
                        }
                    }
                    catch (Exception _excep)
                    {
                        
                    }
                }
                else
                    _lvalue = cemail;
                // If any step above throws, _lvalue is still the empty string, so an empty string
                // is returned.
                return _lvalue;
            }
        }
        /// <summary>
        /// Masks the number in a contact value that starts with "Tel No." and then appends the fax
        /// value unchanged. The whole result is the masked contact followed by cfax.
        /// </summary>
        public static string getmobilefax(string cmobile,string cfax, string ISDISABLEMASK)
        {
            try
            {
                string _lvalue;
                string _llmobmask = cmobile;
                string _llmobmask1 = cfax;
                if (ISDISABLEMASK =="Y")
                    return cmobile+ cfax;
                if (string.IsNullOrWhiteSpace(cmobile))
                    return cmobile + cfax;
                // A value that is only the label, with no number after it, needs no masking.
                if (cmobile == "Tel No.")
                    return cmobile + cfax;
                if (cmobile.Contains("Tel No."))
                {
                    // Skips the seven-character label plus the one separator after it, leaving
                    // only the number.
                    _llmobmask = cmobile.Substring(8);
                }
                 _lvalue = "";
                // Only labelled numbers longer than four characters are masked; any other contact
                // value passes through unchanged.
                if (_llmobmask.Length > 4 && cmobile.Contains("Tel No."))
                {
                     // Stars all but the last four digits and drops the separator. "Tel No.
                     // 9876543210" gives the number "9876543210" (10 characters), so 6 stars plus
                     // "3210" plus whatever follows at index 18, which is nothing here: "Tel
                     // No.******3210".
                     _lvalue = "Tel No." + "".PadLeft(_llmobmask .Trim().Count() - 4, '*') + _llmobmask .Substring(_llmobmask .Trim().Length - 4) + cmobile.Substring(_llmobmask .Trim().Length + 8);
                }
                else
                    _lvalue = cmobile;
                return _lvalue + cfax;
            }
            catch (Exception)
            {

                // Any exception gives null for the whole value, fax included, rather than a partly
                // masked string.
                return null;
            }
        }

        /// <summary>
        /// Like getmobilefax, but it takes a single string in which the fax part may already follow
        /// the phone after " Fax :  ". Only the phone digits are masked.
        /// </summary>
        public static string getmobile(string cmobile, string ISDISABLEMASK)
        {
            try
            {
                string _lvalue;
                string _llmobmask = cmobile;
                if (ISDISABLEMASK == "Y")
                    return cmobile;
                if (string.IsNullOrWhiteSpace(cmobile))
                    return cmobile;
                if (cmobile == "Tel No.")
                    return cmobile;
                if (cmobile.Contains("Tel No."))
                    _llmobmask = cmobile.Substring(8, cmobile.Contains(" Fax :  ") ? cmobile.IndexOf('F') - 9 : cmobile.Length - 8);

                _lvalue = "";
                if (_llmobmask.Length > 4 && cmobile.Contains("Tel No."))
                {
                    // The text after the number is copied unmasked. The example above becomes "Tel
                    // No.******3210 Fax :  022123".
                    _lvalue = "Tel No." + "".PadLeft(_llmobmask.Trim().Count() - 4, '*') + _llmobmask.Substring(_llmobmask.Trim().Length - 4) + cmobile.Substring(_llmobmask.Trim().Length + 8);
                }
                else
                    _lvalue = cmobile;
                return _lvalue ;
            }
            catch (Exception)
            {

                return null;
            }
        }

        /// <summary>
        /// Masks a tax number by keeping its first two and last four characters and starring the
        /// middle. Values of five characters or fewer come back unchanged.
        /// </summary>
        public static string getpan(string cpan, string ISDISABLEMASK)
        {
            string _lpan = cpan;
            string _lvalue = string.Empty;
            if (ISDISABLEMASK == "Y")
                return cpan;
            else
            {
                if (string.IsNullOrWhiteSpace(cpan))
                    return cpan;

                if (!string.IsNullOrWhiteSpace(_lpan) && _lpan.Length > 5)
                {
                    // For a ten-character value "ABCDE1234F": "AB", then 10 - 6 = 4 stars, then
                    // "234F", giving "AB****234F".
                    _lvalue = _lpan.Substring(0, 2) + "".PadLeft(_lpan.Count() - 6, '*') + _lpan.Substring(_lpan.Length - 4);
                }
                else
                    _lvalue = cpan;
                return _lvalue;
            }
        }

        /// <summary>
        /// Attaches each header's detail rows by matching CCLIENTBOID, for six kinds of list. After
        /// a client's rows are copied, they are removed from the source list. The input lists are
        /// therefore emptied as the loop runs, and a repeated BOID later in the header list finds
        /// nothing left.
        /// </summary>
        private List<Model.Reports.GlobalBillMainSC> FillAllClientsDetails(List<Model.Reports.GlobalBillMainSC> vGlobalBillMainSC,
          List<Model.Reports.ReportALLTranscationSC> vReportALLTranscationSC,
          List<Model.Reports.ReportGlobalBillFirstPageSC> vReportGlobalBillFirstPageSC,
        List<Model.Reports.ReportTranscationOnlySC> vReportTranscationOnlySC,
        List<Model.Reports.ReportGlobalHoldingSC> vReportGlobalHoldingSC,
        List<Model.Reports.ReportGlobalLedgerSC> vReportGlobalLedgerSC,
        List<Model.Reports.ReportGlobalSummarySC> vReportGlobalSummarySC)
        {
            vGlobalBillMainSC.ForEach(x =>
                {

                    // A null or empty source list gives null. A non-empty list with no match gives
                    // an empty list. So once earlier clients have used up all the rows, later
                    // clients get null instead of an empty list.
                    x.ReportALLTranscationSC = vReportALLTranscationSC == null || vReportALLTranscationSC.Count == 0
                      ? null : vReportALLTranscationSC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();
                    // Removing the matched rows makes later clients scan fewer rows, and it
                    // mutates the caller's list.
                    if (vReportALLTranscationSC != null && vReportALLTranscationSC.Count > 0)
                        vReportALLTranscationSC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);

                    x.ReportGlobalBillFirstPageSC = vReportGlobalBillFirstPageSC == null || vReportGlobalBillFirstPageSC.Count == 0
                        ? null : vReportGlobalBillFirstPageSC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();
                    if (vReportGlobalBillFirstPageSC != null && vReportGlobalBillFirstPageSC.Count > 0)
                        vReportGlobalBillFirstPageSC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);

                    x.ReportTranscationOnlySC = vReportTranscationOnlySC == null || vReportTranscationOnlySC.Count == 0
                       ? null : vReportTranscationOnlySC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();
                    if (vReportTranscationOnlySC != null && vReportTranscationOnlySC.Count > 0)
                        vReportTranscationOnlySC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);

                    x.ReportGlobalHoldingSC = vReportGlobalHoldingSC == null || vReportGlobalHoldingSC.Count == 0
                     ? null : vReportGlobalHoldingSC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();
                    if (vReportGlobalHoldingSC != null && vReportGlobalHoldingSC.Count > 0)
                        vReportGlobalHoldingSC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);

                    x.ReportGlobalLedgerSC = vReportGlobalLedgerSC == null || vReportGlobalLedgerSC.Count == 0
                    ? null : vReportGlobalLedgerSC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();
                    if (vReportGlobalLedgerSC != null && vReportGlobalLedgerSC.Count > 0)
                        vReportGlobalLedgerSC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);

                    x.ReportGlobalSummarySC = vReportGlobalSummarySC == null || vReportGlobalSummarySC.Count == 0
                         ? null : vReportGlobalSummarySC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();
                    if (vReportGlobalSummarySC != null && vReportGlobalSummarySC.Count > 0)
                        vReportGlobalSummarySC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);

                });

            // Returns the same list instance that was passed in, with its items filled in place.
            return vGlobalBillMainSC;


        
        }
        #region Fill SC
        /// <summary>
        /// Maps fee and tax rows to first-page records, reading columns by position. The joined
        /// copy is only a check: if none of vDataTable's rows belong to a client in vMainQuery,
        /// null is returned. The records themselves are built from every row of vDataTable.
        /// </summary>
        private static List<Model.Reports.ReportGlobalBillFirstPageSC> FillReportGlobalBillFirstPageSC(DataTable vDataTable, DataTable vMainQuery, string vWindowType, bool vIsDisplayBillno)
        {
            var _lquery = from a in vMainQuery.AsEnumerable()
                          join b in vDataTable.AsEnumerable()
                            on a.Field<string>("CCLIENTBOID") equals b.Field<string>("CCLIENTBOID")
                          select b;
            // CopyToDataTable throws on an empty sequence, so Any() guards it and null stands for
            // no matching rows.
            DataTable _lvReportGlobalBillFirstPageSC = _lquery.Any() ? _lquery.CopyToDataTable() : null;
            if (_lvReportGlobalBillFirstPageSC == null)
            return null;
            if (vDataTable.Rows.Count == 0)
                return null;
            List<Model.Reports.ReportGlobalBillFirstPageSC> _lvReportGlobalBillFirstPageSC1 = null;
            _lvReportGlobalBillFirstPageSC1 = (from dr in vDataTable.Rows.Cast<DataRow>()
                                               select new Model.Reports.ReportGlobalBillFirstPageSC
                                        {
                                            
                                            // Each field depends on the column's position in the
                                            // query's select list. Moving, adding or removing a
                                            // column there shifts these indexes and fills the
                                            // wrong fields, or fails on conversion.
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
                                            ninvoicenumber = Convert.ToInt64(dr.ItemArray.GetValue(18)),
                                            cinvoicenumber = dr.ItemArray.GetValue(19).ToString(),
                                            nbillnumber = vIsDisplayBillno ? Convert.ToInt64(dr.ItemArray.GetValue(21)) : 0,
                                            Balance = Convert.ToDouble(dr.ItemArray.GetValue(29)),

                                            ntotbill = Convert.ToDouble(dr.ItemArray.GetValue(36)),
                                                    NSERVICETAXKERALAPERCENT =dr.ItemArray.GetValue(16)==DBNull.Value? 0: Convert.ToDouble(dr.ItemArray.GetValue(16)),
                                                    NSERVICETAXKERALA =Convert.ToDouble(dr.ItemArray.GetValue(11)),
                                        }).ToList();
            return _lvReportGlobalBillFirstPageSC1;
        }
        /// <summary>
        /// Maps transaction rows to records by column position; an empty table gives null. A row
        /// whose ISIN column holds the all-X value is an additional charge row: its quantity is 0,
        /// its ISIN and short name are null, and it is described as "Additional Charges". NCharge
        /// takes the manual rate when it is above zero and otherwise the applied rate, so manual 0
        /// and applied 5.5 gives 5.5.
        /// </summary>
        private static List<Model.Reports.ReportTranscationOnlySC> FillReportTranscationOnlySC(DataTable vDataTable)
               {
                   if (vDataTable.Rows.Count == 0)
                       return null;
            List<Model.Reports.ReportTranscationOnlySC> _lvReportTranscationOnlySC1 = null;
            _lvReportTranscationOnlySC1 = (from dr in vDataTable.Rows.Cast<DataRow>()
                                     select new Model.Reports.ReportTranscationOnlySC
                                        {
                                            CCLIENTBOID=dr.ItemArray.GetValue(0).ToString(),
                                            NFIRMNUMBER=Convert.ToInt16(dr.ItemArray.GetValue(1)),
                                            CBRANCHCODE=dr.ItemArray.GetValue(2).ToString(),
                                            CCLIENTNAME=dr.ItemArray.GetValue(3).ToString(),
                                            NBILLNUMBER=Convert.ToInt32(dr.ItemArray.GetValue(4)),
                                            DTRANSACTIONDATE=Convert.ToDateTime(dr.ItemArray.GetValue(5)),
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
                                            NCharge =  Convert.ToDouble(dr.ItemArray.GetValue(12))>0? Convert.ToDouble(dr.ItemArray.GetValue(12)) : Convert.ToDouble(dr.ItemArray.GetValue(11)),
                                         CADDTIONALCHARGEDESC = (dr.ItemArray.GetValue(10).ToString() == "XXXXXXXXXXXX" ? "Additional Charges" : null)                                                                                 
                                        }).ToList();
            return _lvReportTranscationOnlySC1;
        }

        /// <summary>
        /// Builds one bill header per pair of matching rows from vDataTable and the first table of
        /// the data set, joined on CCLIENTBOID. The header table being empty gives null.
        /// vReportoutput is passed to each masking method as its switch, so "Y" prints the tax
        /// number, e-mail and phone unmasked.
        /// </summary>
        public static List<Model.Reports.GlobalBillMainSC> FillGlobalBillMainSC(DataSet vDataSet, string vFinancialYear, DataTable vDataTable, string vReportoutput,
              string vWindowType, string vUsername)
        {
            List<Model.Reports.GlobalBillMainSC> _lvGlobalBillMainSC1 = null;
            if (vDataSet.Tables[0].Rows.Count == 0)
                return null;
            // This is an inner join, so clients missing from either table get no header, and a
            // BOID repeated in vDataTable produces duplicate headers.
            _lvGlobalBillMainSC1 = (from a in vDataTable.AsEnumerable()
                                    join b in vDataSet.Tables[0].AsEnumerable()
                                    on a.Field<string>("CCLIENTBOID") equals b.Field<string>("CCLIENTBOID")
                                    select new Model.Reports.GlobalBillMainSC
                                    {
                                      CCLIENTBOID  = b.Field<string>("CCLIENTBOID")?.ToString().Trim(),
                                      CCLIENTNAME  = b.Field<string>("CCLIENTNAME")?.ToString().Trim(),
                                      CNAMEOFYEAR  = b.Field<string>("CNAMEOFYEAR")?.ToString(),
                                      CBILLHEADONE1= b.Field<string>("CBILLHEADONE1")?.ToString().Trim(),
                                      CBILLHEADONE2= b.Field<string>("CBILLHEADONE2")?.ToString().Trim(),
                                      CBILLHEADONE3= b.Field<string>("CBILLHEADONE3")?.ToString().Trim(),
                                      CBILLHEADTWO1= b.Field<string>("CBILLHEADTWO1")?.ToString().Trim(),
                                      CBILLHEADTWO2= b.Field<string>("CBILLHEADTWO2")?.ToString().Trim(),
                                      CBILLHEADTWO3= b.Field<string>("CBILLHEADTWO3")?.ToString().Trim(),
                                      CBILLHEADTHREE1 = b.Field<string>("CBILLHEADTHREE1")?.ToString().Trim(),
                                      CBILLHEADTHREE2 = b.Field<string>("CBILLHEADTHREE2")?.ToString().Trim(),
                                      CBILLHEADTHREE3 = b.Field<string>("CBILLHEADTHREE3")?.ToString().Trim(),
                                      CBILLHEADFOUR1  = b.Field<string>("CBILLHEADFOUR1")?.ToString().Trim(),
                                      CBILLHEADFOUR2  = b.Field<string>("CBILLHEADFOUR2")?.ToString().Trim(),
                                      CBILLHEADFOUR3  = b.Field<string>("CBILLHEADFOUR3")?.ToString().Trim(),
                                      CBILLHEADFIVE1  = b.Field<string>("CBILLHEADFIVE1")?.ToString().Trim(),
                                      CBILLHEADFIVE2  = b.Field<string>("CBILLHUBNMAE")?.ToString().Trim(),
                                      CBILLHEADFIVE3  = "",
                                      CCUSTODIANHEADER = b.Field<string>("CCUSTODIANHEADER")?.ToString().Trim(),
                                      CCUSTODIANHEADER1 = b.Field<string>("CCUSTODIANHEADER1")?.ToString().Trim(),
                                      CCUSTODIANHEADER2 = b.Field<string>("CCUSTODIANHEADER2")?.ToString().Trim(),
                                      CCUSTODIANHEADERHEADERSEBI = b.Field<string>("CCUSTODIANHEADERSEBI")?.ToString().Trim(),
                                      CSUBCODE = b.Field<string>("CSUBCODE")?.ToString().Trim(),
                                      CSERVICETAXNUMBER = b.Field<string>("CSERVICETAXNUMBER")?.ToString().Trim(),
                                      CCONTACTNUMBER = b.Field<string>("CCONTACTNUMBER")?.ToString().Trim(),
                                      CFAXNUMBER = b.Field<string>("CFAXNUMBER")?.ToString().Trim(),
                                      CUSERNAME = vUsername.ToString().Trim(),
                                      CBOIDNUMBER = b.Field<string>("CCLIENTBOID")?.ToString().Trim(),
                                      CCURRENCYCODE = b.Field<string>("CCURRENCYCODE"),
                                      CCLOSINGEXCHANGE = b.Field<string>("CCLOSINGEXCHANGE"),
                                      CCLOSINGCUSTODIAN = b.Field<string>("CCLOSINGCUSTODIAN"),
                                      CCLOSINGDEPOSITORY = b.Field<string>("CCLOSINGDEPOSITORY"),
                                      CCLOSINGDEPOSITORYHOLDING = b.Field<string>("CCLOSINGDEPOSITORYHOLDING"),
                                      CCLOSINGEXCHANGEID = b.Field<string>("CCLOSINGEXCHANGEID"),
                                      CCLOSINGCUSTODIANID = b.Field<string>("CCLOSINGCUSTODIANID"),
                                      CCLOSINGDEPOSITORYID = b.Field<string>("CCLOSINGDEPOSITORYID"),
                                      CCLOSINGDEPOSITORYHOLDINGID = b.Field<string>("CCLOSINGDEPOSITORYHOLDINGID"),
                                      CCLIENTTYPE = b.Field<string>("CCLIENTTYPE"),
                                      CBANKADDRESS = b.Field<string>("CADDRESS1") + " " + b.Field<string>("CADDRESS2") + " " + b.Field<string>("CADDRESS3"),
                                      CBANKOBL1 = b.Field<string>("CBANKOBL1")?.ToString(),
                                      CBANKOBL2 = b.Field<string>("CBANKOBL2")?.ToString(),
                                      cpan = getpan(b.Field<string>("cpan"), vReportoutput),
                                      CFORMAT = b.Field<string>("CFORMAT"),
                                      CBANKIFSCODE = b.Field<string>("CBANKIFSCODE")?.ToString(),
                                      CBANKLIMIT = b.Field<string>("CBANKLIMIT")?.ToString(),
                                      CBANKMICRNO = b.Field<string>("CBANKMICRNO")?.ToString(),
                                      CBANKCURRENCY = b.Field<string>("ccurrencyname")?.ToString(),
                                      CFAX1 = getemail1(b.Field<string>("CEMAIL"), vReportoutput),
                                      CFAX2 = getmobilefax(b.Field<string>("CCONTACTNUMBER"), b.Field<string>("CFAXNUMBER"), vReportoutput),
                                  }).ToList();
            return _lvGlobalBillMainSC1;
        }

        #endregion
        #region Write SC
        /// <summary>
        /// Builds one line from the exchange text, today's date, the time and the message, and
        /// appends it to a file in a fixed folder. The file name is made from lcFileCode and
        /// today's date, so each code gets one file per day. "hh" is a 12-hour clock with no AM/PM
        /// marker.
        /// </summary>
        private void WriteMessageLog(string lcExchange, string lcFileCode, string lcMessage)
        {
            string _lcMessage = "";
            _lcMessage = lcExchange + "Date : " + Convert.ToDateTime(DateTime.Today.ToString()).ToString("dd/MM/yyyy")
                + " Time : " + Convert.ToDateTime(DateTime.Now.ToString()).ToString("hh:mm:ss")
                + " Message : " + lcMessage;
            string _lcFile = "c:\\temp\\MobileHoldingMessageLog";
            string _lcCode = lcFileCode;
            string _lcFile1 = _lcFile + _lcCode + Convert.ToDateTime(DateTime.Today.ToString()).ToString("ddMMyyyy") + ".log";
            // Append mode creates the file if needed and adds to its end. FileShare.ReadWrite lets
            // other readers and writers keep it open at the same time.
            using (FileStream _lFile = File.Open(_lcFile1, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            using (StreamWriter _SWriter = new StreamWriter(_lFile))
            {
                _SWriter.WriteLine(_lcMessage);
                _SWriter.Close();
            }

        }
        #endregion

    

    }

  
  
}
