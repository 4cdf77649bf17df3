/*
 * Describes one cash or bank receipt or payment voucher row as a flat set of change-tracked
 * properties. It covers bank and branch identity, voucher number and date, debit, credit and
 * amount figures, balances, series and financial-year tags, and markers such as contra entry and
 * bank reconciliation. Every setter passes through ModelBase's SetValue with the property's own
 * name, and each property carries a Display name. Money and counter values are nullable so they
 * can stay unset, whereas the voucher and series dates are not nullable and start at a shared
 * default.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    public class CashBankReceiptPaymentSC : ModelBase<CashBankReceiptPaymentSC>
    {
        private int _NFIRMNUMBER;
        private string _CBCODE;
        private string _CBRANCHCODE;
        private string _CBRANCHNAME;
        private string _CBANKCODE;
        private string _CBANKNAME;
        private string _CDOCNUMBER;
        private double? _NVOUCHERNO;
        /// <summary>
        /// The voucher date is a non-nullable DateTime seeded with DefaultValue.Date, so it always
        /// holds a value. Code that needs to detect "no date" must compare against that default
        /// rather than against null.
        /// </summary>
        private DateTime _DVOUCHERDATE = DefaultValue.Date;
        private double? _NDEBIT;
        private double? _NCREDIT;
        private double? _NAMOUNT;
        private string _CCLIENTNAME;
        private double? _CBALANCEAMOUNT;
        private string _CNARRATION;
        private double? _NBALANCE;
        private string _CCRDR;
        private string _ACCRDR;
        private string _CSERIESTAG;
        private string _CFINANCIALYEAR;
        private string _CSERIESMONTH;
        private string _CSERIESTYPE;
        private int? _NCORRELATE;
        private string _CGROUPCODE;
        private string _CDPACCOUNT;
        /// <summary>
        /// The cash or bank date, unlike the voucher and series dates, is nullable and starts as
        /// null.
        /// </summary>
        private DateTime? _DCASHBANKDATE;
        private string _CCHEQUENUMBER;
        private string _CDEBITCREDIT;
        private string _CCONTRAENTRY;
        private string _CACCOUNTNAME;
        private string _CPREVIOUSYEAR;
        private int? _NBANKRECO;
        /// <summary>
        /// This is seeded like the voucher date, so DSERIESDATE is never unset either.
        /// </summary>
        private DateTime _DSERIESDATE = DefaultValue.Date;
        private string _CBALANCE;
        private string _CLASTMODIFIEDBY;

        [Display(Name = "nfirmnumber")]
        public int NFIRMNUMBER { get { return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        [Display(Name = "cbcode")]
        public string CBCODE { get { return _CBCODE; } set { SetValue(ref _CBCODE, value, nameof(CBCODE)); } }
        [Display(Name = "cbranchcode")]
        public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        [Display(Name = "cbranchname")]
        public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        [Display(Name = "cbankcode")]
        public string CBANKCODE { get { return _CBANKCODE; } set { SetValue(ref _CBANKCODE, value, nameof(CBANKCODE)); } }
        [Display(Name = "cbankname")]
        public string CBANKNAME { get { return _CBANKNAME; } set { SetValue(ref _CBANKNAME, value, nameof(CBANKNAME)); } }
        [Display(Name = "cdocnumber")]
        public string CDOCNUMBER { get { return _CDOCNUMBER; } set { SetValue(ref _CDOCNUMBER, value, nameof(CDOCNUMBER)); } }
        /// <summary>
        /// The voucher number is a nullable double, so null means no number was given, which is
        /// different from a stored 0.
        /// </summary>
        [Display(Name = "nvoucherno")]
        public double? NVOUCHERNO { get { return _NVOUCHERNO; } set { SetValue(ref _NVOUCHERNO, value, nameof(NVOUCHERNO)); } }
        [Display(Name = "dvoucherdate")]
        public DateTime DVOUCHERDATE { get { return _DVOUCHERDATE; } set { SetValue(ref _DVOUCHERDATE, value, nameof(DVOUCHERDATE)); } }
        /// <summary>
        /// NDEBIT, NCREDIT and NAMOUNT are independent nullable figures. Nothing here derives one
        /// from another, so a caller must set each one it needs.
        /// </summary>
        [Display(Name = "ndebit")]
        public double? NDEBIT { get { return _NDEBIT; } set { SetValue(ref _NDEBIT, value, nameof(NDEBIT)); } }
        [Display(Name = "ncredit")]
        public double? NCREDIT { get { return _NCREDIT; } set { SetValue(ref _NCREDIT, value, nameof(NCREDIT)); } }
        [Display(Name = "cchequenumber;")]
        public string CCHEQUENUMBER { get { return _CCHEQUENUMBER; } set { SetValue(ref _CCHEQUENUMBER, value, nameof(CCHEQUENUMBER)); } }
        [Display(Name = "namount")]
        public double? NAMOUNT { get { return _NAMOUNT; } set { SetValue(ref _NAMOUNT, value, nameof(NAMOUNT)); } }
        [Display(Name = "cclientname")]
        public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// This is a nullable double, while the account-detail line model stores its CBALANCEAMOUNT
        /// as a string, so values cannot move between the two without conversion.
        /// </summary>
        [Display(Name = "cbalanceamount")]
        public double? CBALANCEAMOUNT { get { return _CBALANCEAMOUNT; } set { SetValue(ref _CBALANCEAMOUNT, value, nameof(CBALANCEAMOUNT)); } }
        [Display(Name = "cnarration")]
        public string CNARRATION { get { return _CNARRATION; } set { SetValue(ref _CNARRATION, value, nameof(CNARRATION)); } }
        [Display(Name = "nbalance")]
        public double? NBALANCE { get { return _NBALANCE; } set { SetValue(ref _NBALANCE, value, nameof(NBALANCE)); } }
        /// <summary>
        /// CCRDR and ACCRDR are separate strings, and setting one leaves the other unchanged.
        /// </summary>
        [Display(Name = "ccrdr")]
        public string CCRDR { get { return _CCRDR; } set { SetValue(ref _CCRDR, value, nameof(CCRDR)); } }
        [Display(Name = "ACCRDR")]
        public string ACCRDR { get { return _ACCRDR; } set { SetValue(ref _ACCRDR, value, nameof(ACCRDR)); } }
        [Display(Name = "cseriestag")]
        public string CSERIESTAG { get { return _CSERIESTAG; } set { SetValue(ref _CSERIESTAG, value, nameof(CSERIESTAG)); } }
        [Display(Name = "cfinancialyear")]
        public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        [Display(Name = "cseriesmonth")]
        public string CSERIESMONTH { get { return _CSERIESMONTH; } set { SetValue(ref _CSERIESMONTH, value, nameof(CSERIESMONTH)); } }
        [Display(Name = "cseriestype")]
        public string CSERIESTYPE { get { return _CSERIESTYPE; } set { SetValue(ref _CSERIESTYPE, value, nameof(CSERIESTYPE)); } }
        /// <summary>
        /// NCORRELATE and NBANKRECO are nullable ints, so null means unset while 0 is a real stored
        /// value.
        /// </summary>
        [Display(Name = "ncorrelate")]
        public int? NCORRELATE { get { return _NCORRELATE; } set { SetValue(ref _NCORRELATE, value, nameof(NCORRELATE)); } }
        [Display(Name = "cgroupcode")]
        public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        [Display(Name = "cdpaccount")]
        public string CDPACCOUNT { get { return _CDPACCOUNT; } set { SetValue(ref _CDPACCOUNT, value, nameof(CDPACCOUNT)); } }
        [Display(Name = "dcashbankdate")]
        public DateTime? DCASHBANKDATE { get { return _DCASHBANKDATE; } set { SetValue(ref _DCASHBANKDATE, value, nameof(DCASHBANKDATE)); } }
        /// <summary>
        /// CDEBITCREDIT is plain text here. Unlike the line model, setting it toggles no enable
        /// flags on this class.
        /// </summary>
        [Display(Name = "cdebitcredit")]
        public string CDEBITCREDIT { get { return _CDEBITCREDIT; } set { SetValue(ref _CDEBITCREDIT, value, nameof(CDEBITCREDIT)); } }
        [Display(Name = "ccontraentry")]
        public string CCONTRAENTRY { get { return _CCONTRAENTRY; } set { SetValue(ref _CCONTRAENTRY, value, nameof(CCONTRAENTRY)); } }
        [Display(Name = "caccountname")]
        public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        [Display(Name = "cpreviousyear")]
        public string CPREVIOUSYEAR { get { return _CPREVIOUSYEAR; } set { SetValue(ref _CPREVIOUSYEAR, value, nameof(CPREVIOUSYEAR)); } }
        [Display(Name = "nbankreco")]
        public int? NBANKRECO { get { return _NBANKRECO; } set { SetValue(ref _NBANKRECO, value, nameof(NBANKRECO)); } }
        [Display(Name = "DSERIESDATE")]
        public DateTime DSERIESDATE { get { return _DSERIESDATE; } set { SetValue(ref _DSERIESDATE, value, nameof(DSERIESDATE)); } }
        /// <summary>
        /// The Display name for this property is "lastmodifiedby", without the leading C used in
        /// the property name.
        /// </summary>
        [Display(Name = "lastmodifiedby")]
        public string CLASTMODIFIEDBY { get { return _CLASTMODIFIEDBY; } set { SetValue(ref _CLASTMODIFIEDBY, value, nameof(CLASTMODIFIEDBY)); } }



    }
}
