/*
 * Holds one printable row for a cash or bank voucher: header text, voucher and cheque identifiers,
 * debit and credit amounts, the client's name and address lines, and an amount in words. Every
 * property has a plain backing field. Its setter passes a ref to that field, the new value and the
 * property name as a string to SetValue, which is inherited from ModelBase<CBVoucharPrintSC>. No
 * property reads another, so nothing here is derived and the order in which properties are set
 * does not matter. Whatever fills the row must set each value itself, including NNETAMT and
 * BalnanceInWord.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Passes itself as the type argument to ModelBase, as every model in these reports does; with
    /// no constructor, strings start as null and numbers start at 0 until set.
    /// </summary>
    public class CBVoucharPrintSC : ModelBase<CBVoucharPrintSC>
    {
        /// <summary>
        /// The three header strings and NSRNO carry no Display attribute, unlike the properties
        /// from NFIRMNUMBER down, so code looking up a DisplayAttribute finds none on them.
        /// </summary>
        private string _CRECEIPTPAYMENTDATEHEAD;
        public string CRECEIPTPAYMENTDATEHEAD
        {
            get { return _CRECEIPTPAYMENTDATEHEAD; }
            // The string literal must match the property name exactly; renaming the property
            // without editing the literal still compiles but passes SetValue a name that no longer
            // exists.
            set { SetValue(ref _CRECEIPTPAYMENTDATEHEAD, value, "CRECEIPTPAYMENTDATEHEAD"); }
        }
        private string _CRECEIPTPAYMENTVOUCHERTITLE;
        public string CRECEIPTPAYMENTVOUCHERTITLE
        {
            get { return _CRECEIPTPAYMENTVOUCHERTITLE; }
            set { SetValue(ref _CRECEIPTPAYMENTVOUCHERTITLE, value, "CRECEIPTPAYMENTVOUCHERTITLE"); }
        }
        private string _CRECEIPTPAYMENTVOUCHERHEAD;
        public string CRECEIPTPAYMENTVOUCHERHEAD
        {
            get { return _CRECEIPTPAYMENTVOUCHERHEAD; }
            set { SetValue(ref _CRECEIPTPAYMENTVOUCHERHEAD, value, "CRECEIPTPAYMENTVOUCHERHEAD"); }
        }
        private int _NSRNO;
        public int NSRNO
        {
            get { return _NSRNO; }
            set { SetValue(ref _NSRNO, value, "NSRNO"); }
        }
        private int _NFIRMNUMBER;
        /// <summary>
        /// Display names in this class repeat the upper-case property names, so a consumer that
        /// labels columns from DisplayAttribute.Name shows NFIRMNUMBER itself as the heading.
        /// </summary>
        [Display(Name = "NFIRMNUMBER")]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }
        private string _CFINANCIALYEAR;
        [Display(Name = "CFINANCIALYEAR")]
        public string CFINANCIALYEAR
        {
            get { return _CFINANCIALYEAR; }
            set { SetValue(ref _CFINANCIALYEAR, value, "CFINANCIALYEAR"); }
        }
        /// <summary>
        /// DateTime is a value type, so this can never be null; left unset it stays
        /// DateTime.MinValue, which is how an absent date appears here.
        /// </summary>
        private System.DateTime _DCASHBANKDATE;
        [Display(Name = "DCASHBANKDATE")]
        public System.DateTime DCASHBANKDATE
        {
            get { return _DCASHBANKDATE; }
            set { SetValue(ref _DCASHBANKDATE, value, "DCASHBANKDATE"); }
        }
        private string _CVOUCHERNUMBER;
        [Display(Name = "CVOUCHERNUMBER")]
        public string CVOUCHERNUMBER
        {
            get { return _CVOUCHERNUMBER; }
            set { SetValue(ref _CVOUCHERNUMBER, value, "CVOUCHERNUMBER"); }
        }
        private string _CCBCODE;
        [Display(Name = "CCBCODE")]
        public string CCBCODE
        {
            get { return _CCBCODE; }
            set { SetValue(ref _CCBCODE, value, "CCBCODE"); }
        }
        private string _CBRANCHCODE;
        [Display(Name = "CBRANCHCODE")]
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set { SetValue(ref _CBRANCHCODE, value, "CBRANCHCODE"); }
        }
        private string _CCHEQUENUMBER;
        [Display(Name = "CCHEQUENUMBER")]
        public string CCHEQUENUMBER
        {
            get { return _CCHEQUENUMBER; }
            set { SetValue(ref _CCHEQUENUMBER, value, "CCHEQUENUMBER"); }
        }
        /// <summary>
        /// The voucher, debit, credit and net amounts are double, which is binary floating point,
        /// so adding 0.1 and 0.2 gives 0.30000000000000004; any total or equality test on these
        /// values sees such tails.
        /// </summary>
        private double _NVOUCHERAMOUNT;
        [Display(Name = "NVOUCHERAMOUNT")]
        public double NVOUCHERAMOUNT
        {
            get { return _NVOUCHERAMOUNT; }
            set { SetValue(ref _NVOUCHERAMOUNT, value, "NVOUCHERAMOUNT"); }
        }
        private string _CRECEIPTPAYMENT;
        [Display(Name = "CRECEIPTPAYMENT")]
        public string CRECEIPTPAYMENT
        {
            get { return _CRECEIPTPAYMENT; }
            set { SetValue(ref _CRECEIPTPAYMENT, value, "CRECEIPTPAYMENT"); }
        }
        private string _CCONTRAENTRY;
        [Display(Name = "CCONTRAENTRY")]
        public string CCONTRAENTRY
        {
            get { return _CCONTRAENTRY; }
            set { SetValue(ref _CCONTRAENTRY, value, "CCONTRAENTRY"); }
        }
        private string _CCHEQUEPRINTED;
        [Display(Name = "CCHEQUEPRINTED")]
        public string CCHEQUEPRINTED
        {
            get { return _CCHEQUEPRINTED; }
            set { SetValue(ref _CCHEQUEPRINTED, value, "CCHEQUEPRINTED"); }
        }
        private string _CACCOUNTCODE;
        [Display(Name = "CACCOUNTCODE")]
        public string CACCOUNTCODE
        {
            get { return _CACCOUNTCODE; }
            set { SetValue(ref _CACCOUNTCODE, value, "CACCOUNTCODE"); }
        }
        /// <summary>
        /// NDEBITAMOUNT, NCREDITAMOUNT and the string CDEBITCREDIT are stored independently, and
        /// nothing here keeps them consistent, so a row with both amounts non-zero is accepted as
        /// set.
        /// </summary>
        private double _NDEBITAMOUNT;
        [Display(Name = "NDEBITAMOUNT")]
        public double NDEBITAMOUNT
        {
            get { return _NDEBITAMOUNT; }
            set { SetValue(ref _NDEBITAMOUNT, value, "NDEBITAMOUNT"); }
        }
        private double _NCREDITAMOUNT;
        [Display(Name = "NCREDITAMOUNT")]
        public double NCREDITAMOUNT
        {
            get { return _NCREDITAMOUNT; }
            set { SetValue(ref _NCREDITAMOUNT, value, "NCREDITAMOUNT"); }
        }
        private string _CDEBITCREDIT;
        [Display(Name = "CDEBITCREDIT")]
        public string CDEBITCREDIT
        {
            get { return _CDEBITCREDIT; }
            set { SetValue(ref _CDEBITCREDIT, value, "CDEBITCREDIT"); }
        }
        /// <summary>
        /// Typed double, so it accepts fractional values and holds whole numbers exactly only up to
        /// 9,007,199,254,740,992.
        /// </summary>
        private double _NORDERENTRYNUMBER;
        [Display(Name = "NORDERENTRYNUMBER")]
        public double NORDERENTRYNUMBER
        {
            get { return _NORDERENTRYNUMBER; }
            set { SetValue(ref _NORDERENTRYNUMBER, value, "NORDERENTRYNUMBER"); }
        }
        private string _CRECEIPTCHEQUENO;
        [Display(Name = "CRECEIPTCHEQUENO")]
        public string CRECEIPTCHEQUENO
        {
            get { return _CRECEIPTCHEQUENO; }
            set { SetValue(ref _CRECEIPTCHEQUENO, value, "CRECEIPTCHEQUENO"); }
        }
        private string _CPREVIOUSYEAR;
        [Display(Name = "CPREVIOUSYEAR")]
        public string CPREVIOUSYEAR
        {
            get { return _CPREVIOUSYEAR; }
            set { SetValue(ref _CPREVIOUSYEAR, value, "CPREVIOUSYEAR"); }
        }
        private string _CBANKCODE;
        [Display(Name = "CBANKCODE")]
        public string CBANKCODE
        {
            get { return _CBANKCODE; }
            set { SetValue(ref _CBANKCODE, value, "CBANKCODE"); }
        }
        private string _CBANKACCOUNTNUMBER;
        [Display(Name = "CBANKACCOUNTNUMBER")]
        public string CBANKACCOUNTNUMBER
        {
            get { return _CBANKACCOUNTNUMBER; }
            set { SetValue(ref _CBANKACCOUNTNUMBER, value, "CBANKACCOUNTNUMBER"); }
        }
        private string _CENTRYDESCRIPTION;
        [Display(Name = "CENTRYDESCRIPTION")]
        public string CENTRYDESCRIPTION
        {
            get { return _CENTRYDESCRIPTION; }
            set { SetValue(ref _CENTRYDESCRIPTION, value, "CENTRYDESCRIPTION"); }
        }
        private string _CCLIENTNAME;
        [Display(Name = "CCLIENTNAME")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); }
        }
        private string _CBRANCHNAME;
        [Display(Name = "CBRANCHNAME")]
        public string CBRANCHNAME
        {
            get { return _CBRANCHNAME; }
            set { SetValue(ref _CBRANCHNAME, value, "CBRANCHNAME"); }
        }
        private string _CACCOUNTNAME;
        [Display(Name = "CACCOUNTNAME")]
        public string CACCOUNTNAME
        {
            get { return _CACCOUNTNAME; }
            set { SetValue(ref _CACCOUNTNAME, value, "CACCOUNTNAME"); }
        }
        private string _CACCOUNTGROUPTYPE;
        [Display(Name = "CACCOUNTGROUPTYPE")]
        public string CACCOUNTGROUPTYPE
        {
            get { return _CACCOUNTGROUPTYPE; }
            set { SetValue(ref _CACCOUNTGROUPTYPE, value, "CACCOUNTGROUPTYPE"); }
        }
        /// <summary>
        /// Address lines one to three, city, state, country and pin code are separate strings with
        /// no joining or formatting here; any printed address block is assembled by the consumer.
        /// </summary>
        private string _CCLIENTADDRESS1;
        [Display(Name = "CCLIENTADDRESS1")]
        public string CCLIENTADDRESS1
        {
            get { return _CCLIENTADDRESS1; }
            set { SetValue(ref _CCLIENTADDRESS1, value, "CCLIENTADDRESS1"); }
        }
        private string _CCLIENTADDRESS2;
        [Display(Name = "CCLIENTADDRESS2")]
        public string CCLIENTADDRESS2
        {
            get { return _CCLIENTADDRESS2; }
            set { SetValue(ref _CCLIENTADDRESS2, value, "CCLIENTADDRESS2"); }
        }
        private string _CCLIENTADDRESS3;
        [Display(Name = "CCLIENTADDRESS3")]
        public string CCLIENTADDRESS3
        {
            get { return _CCLIENTADDRESS3; }
            set { SetValue(ref _CCLIENTADDRESS3, value, "CCLIENTADDRESS3"); }
        }
        private string _CCLIENTCITY;
        [Display(Name = "CCLIENTCITY")]
        public string CCLIENTCITY
        {
            get { return _CCLIENTCITY; }
            set { SetValue(ref _CCLIENTCITY, value, "CCLIENTCITY"); }
        }
        private string _CCLIENTSTATE;
        [Display(Name = "CCLIENTSTATE")]
        public string CCLIENTSTATE
        {
            get { return _CCLIENTSTATE; }
            set { SetValue(ref _CCLIENTSTATE, value, "CCLIENTSTATE"); }
        }
        private string _CCLIENTCOUNTRY;
        [Display(Name = "CCLIENTCOUNTRY")]
        public string CCLIENTCOUNTRY
        {
            get { return _CCLIENTCOUNTRY; }
            set { SetValue(ref _CCLIENTCOUNTRY, value, "CCLIENTCOUNTRY"); }
        }
        private string _CCLIENTPINCODE;
        [Display(Name = "CCLIENTPINCODE")]
        public string CCLIENTPINCODE
        {
            get { return _CCLIENTPINCODE; }
            set { SetValue(ref _CCLIENTPINCODE, value, "CCLIENTPINCODE"); }
        }
        /// <summary>
        /// NNETAMT has no Display attribute and is not computed from NDEBITAMOUNT or NCREDITAMOUNT;
        /// it holds only what the filler sets.
        /// </summary>
        private double _NNETAMT;
        public double NNETAMT
        {
            get { return _NNETAMT; }
            set { SetValue(ref _NNETAMT, value, "NNETAMT"); }
        }
        /// <summary>
        /// BalnanceInWord is a free string with no link to NNETAMT or NVOUCHERAMOUNT; setting an
        /// amount never updates it, so the two agree only if both are set together.
        /// </summary>
        private string _BalnanceInWord;
        [Display(Name = "BalnanceInWord")]
        public string BalnanceInWord
        {
            get { return _BalnanceInWord; }
            set { SetValue(ref _BalnanceInWord, value, "BalnanceInWord"); }
        }
    }
}
