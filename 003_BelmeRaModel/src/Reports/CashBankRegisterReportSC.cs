/*
 * One line of the cash/bank register report: voucher, date, account, narration and amounts.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// CashBankRegisterReportSC holds one register line, and each property writes through the
    /// inherited SetValue with its nameof name. Several amounts exist in both text and numeric
    /// form, and the class keeps them apart without converting either way.
    /// </summary>
    public class CashBankRegisterReportSC : ModelBase<CashBankRegisterReportSC>
    {
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        /// <summary>
        /// CBACCOUNTCODE and CBACCOUNTNAME form a second account pair on the same line beside
        /// CACCOUNTCODE and CACCOUNTNAME, and the class does not relate the two pairs.
        /// </summary>
        private string _CBACCOUNTCODE; public string CBACCOUNTCODE { get { return _CBACCOUNTCODE; } set { SetValue(ref _CBACCOUNTCODE, value, nameof(CBACCOUNTCODE)); } }
        private string _CBACCOUNTNAME; public string CBACCOUNTNAME { get { return _CBACCOUNTNAME; } set { SetValue(ref _CBACCOUNTNAME, value, nameof(CBACCOUNTNAME)); } }
        /// <summary>
        /// CBALANCE, COPBAL and CVOUCHERAMOUNT are strings, so they keep whatever formatting the
        /// caller gives and cannot be added up without parsing first.
        /// </summary>
        private string _CBALANCE; public string CBALANCE { get { return _CBALANCE; } set { SetValue(ref _CBALANCE, value, nameof(CBALANCE)); } }
        private string _CCHEQUENUMBER; public string CCHEQUENUMBER { get { return _CCHEQUENUMBER; } set { SetValue(ref _CCHEQUENUMBER, value, nameof(CCHEQUENUMBER)); } }
        private string _CENTRYDESCRIPTION; public string CENTRYDESCRIPTION { get { return _CENTRYDESCRIPTION; } set { SetValue(ref _CENTRYDESCRIPTION, value, nameof(CENTRYDESCRIPTION)); } }
        private string _COPBAL; public string COPBAL { get { return _COPBAL; } set { SetValue(ref _COPBAL, value, nameof(COPBAL)); } }
        private string _CVOUCHERAMOUNT; public string CVOUCHERAMOUNT { get { return _CVOUCHERAMOUNT; } set { SetValue(ref _CVOUCHERAMOUNT, value, nameof(CVOUCHERAMOUNT)); } }
        private string _CVOUCHERNUMBER; public string CVOUCHERNUMBER { get { return _CVOUCHERNUMBER; } set { SetValue(ref _CVOUCHERNUMBER, value, nameof(CVOUCHERNUMBER)); } }
        /// <summary>
        /// DCASHBANKDATE is a non-nullable DateTime, so an unset line reads DateTime.MinValue.
        /// </summary>
        private DateTime _DCASHBANKDATE; public DateTime DCASHBANKDATE { get { return _DCASHBANKDATE; } set { SetValue(ref _DCASHBANKDATE, value, nameof(DCASHBANKDATE)); } }
        /// <summary>
        /// Credit, debit and the numeric opening balance are nullable doubles. A line with only a
        /// debit of 200 keeps NCREDITAMOUNT null, not 0.
        /// </summary>
        private double? _NCREDITAMOUNT; public double? NCREDITAMOUNT { get { return _NCREDITAMOUNT; } set { SetValue(ref _NCREDITAMOUNT, value, nameof(NCREDITAMOUNT)); } }
        private double? _NDEBITAMOUNT; public double? NDEBITAMOUNT { get { return _NDEBITAMOUNT; } set { SetValue(ref _NDEBITAMOUNT, value, nameof(NDEBITAMOUNT)); } }
        /// <summary>
        /// NDPID is a string here, while CBDetSC and CBMainSC use a long, so matching rows across
        /// these classes needs a conversion.
        /// </summary>
        private string _NDPID; public string NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        /// <summary>
        /// NOPBAL is the numeric counterpart of the text COPBAL, and nothing here keeps the two
        /// equal.
        /// </summary>
        private double? _NOPBAL; public double? NOPBAL { get { return _NOPBAL; } set { SetValue(ref _NOPBAL, value, nameof(NOPBAL)); } }
    }
}
