/*
 * Models one account line of a cash or bank voucher, covering account, amounts, cheque, bank,
 * branch and dividend-bank fields, and keeps the editable side of the line in step with its
 * debit/credit marker. Assigning CDEBITCREDIT flips CREDITENABLE and DEBITENABLE. GetPropertyError
 * is reached per property name and adds account-code checks and zero-amount checks for the chosen
 * side on top of the base validation. The amounts are non-nullable doubles that start at 0, so a
 * freshly added line fails the zero check for whichever side its marker selects until an amount is
 * entered.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    public class CashBankReceiptPaymentAccDetailsSC : ModelBase<CashBankReceiptPaymentAccDetailsSC>, IDataErrorInfo
    {

        private string _CACCOUNTCODE;
        private string _CACCOUNTNAME;
        private string _CDEBITCREDIT;
        private double _NDEBITAMOUNT;
        private double _NCREDITAMOUNT;
        private string _CNARRATION;
        /// <summary>
        /// Both enable flags start false, so a new line has neither side enabled until CDEBITCREDIT
        /// is assigned.
        /// </summary>
        private bool _CDEBITENABLE;
        private bool _CCREDITENABLE;
        private string _CBALANCEAMOUNT;
        private string _CCRDR_SHOWACCOUNT;
        /// <summary>
        /// The cheque date and the cash or bank date are non-nullable and seeded with
        /// DefaultValue.Date, so they always hold a value.
        /// </summary>
        private DateTime _DCHEQUEDATE = DefaultValue.Date;
        private string _CCHEQUE;
        private string _CCHEQUENUMBER;
        private DateTime _DCASHBANKDATE = DefaultValue.Date;
        private string _CACCOUNT;
        private string _CBANKCODE;
        private string _CBANKNAME;
        private string _CBRANCHCODE;
        private string _CBRANCHNAME;
        private int _NROWNUMBER;
        private string _CDIVIDENDBANKCODE;
        private string _CDIVIDENDBANKACNO;
        private string _CGROUPCODE;
        private string _CDPACCOUNT;
        private string _CCONTRAENTRY;
        private string _CPREVIOUSYEAR;
        private int _NBANKRECO;
        private string _CDOCNUMBER;
        private double _NAMOUNT;
        private string _CCOLCONTRAENTRY;
        private string _CLASTMODIFIEDBY;
        public string CCOLCONTRAENTRY
        {
            get { return _CCOLCONTRAENTRY; }
            set { SetValue(ref _CCOLCONTRAENTRY, value, nameof(CCOLCONTRAENTRY)); }
        }

        [Display(Name = "CLASTMODIFIEDBY")]
        public string CLASTMODIFIEDBY
        {
            get { return _CLASTMODIFIEDBY; }
            set { SetValue(ref _CLASTMODIFIEDBY, value, nameof(CLASTMODIFIEDBY)); }
        }

        [Display(Name = "DCHEQUEDATE")]
        public DateTime DCHEQUEDATE { get { return _DCHEQUEDATE; } set { SetValue(ref _DCHEQUEDATE, value, nameof(DCHEQUEDATE)); } }

        [Display(Name = "DCASHBANKDATE")]
        public DateTime DCASHBANKDATE { get { return _DCASHBANKDATE; } set { SetValue(ref _DCASHBANKDATE, value, nameof(DCASHBANKDATE)); } }

        [Display(Name = "Account Code")]
        public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        [Display(Name = "Account Name")]
        public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        [Display(Name = "cdebitcredit")]
        public string CDEBITCREDIT
        {
            get { return _CDEBITCREDIT; }
            // After storing the marker through SetValue, the setter reads it back and derives the
            // flags. "Dr" disables credit and enables debit, while "Cr", null or any other text,
            // including "dr" because the comparison is case-sensitive, enables credit and disables
            // debit. DEBITENABLE is computed second, from CREDITENABLE, so the two flags always
            // end up opposite after this setter runs.
            set { SetValue(ref _CDEBITCREDIT, value, nameof(CDEBITCREDIT)); CREDITENABLE = CDEBITCREDIT == "Dr" ? false : true; DEBITENABLE = !CREDITENABLE; }
        }
        [Display(Name = "ndebitamount")]
        public double NDEBITAMOUNT { get { return _NDEBITAMOUNT; } set { SetValue(ref _NDEBITAMOUNT, value, nameof(NDEBITAMOUNT)); } }
        [Display(Name = "ncreditamount")]
        public double NCREDITAMOUNT { get { return _NCREDITAMOUNT; } set { SetValue(ref _NCREDITAMOUNT, value, nameof(NCREDITAMOUNT)); } }
        [Display(Name = "cnarration")]
        public string CNARRATION { get { return _CNARRATION; } set { SetValue(ref _CNARRATION, value, nameof(CNARRATION)); } }
        /// <summary>
        /// This flag can also be assigned directly, not only through the CDEBITCREDIT setter, and a
        /// direct assignment does not update DEBITENABLE.
        /// </summary>
        [Display(Name = "ccreditenable")]
        public bool CREDITENABLE { get { return _CCREDITENABLE; } set { SetValue(ref _CCREDITENABLE, value, nameof(CREDITENABLE)); } }
        [Display(Name = "cdebitenable")]
        public bool DEBITENABLE { get { return _CDEBITENABLE; } set { SetValue(ref _CDEBITENABLE, value, nameof(DEBITENABLE)); } }

        /// <summary>
        /// The balance is stored as text here, unlike the nullable double CBALANCEAMOUNT on the
        /// voucher model.
        /// </summary>
        public string CBALANCEAMOUNT { get { return _CBALANCEAMOUNT; } set { SetValue(ref _CBALANCEAMOUNT, value, nameof(CBALANCEAMOUNT)); } }
        [Display(Name = "cbranchcode")]
        public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        [Display(Name = "cbranchname")]
        public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        [Display(Name = "ccheque")]
        public string CCHEQUE { get { return _CCHEQUE; } set { SetValue(ref _CCHEQUE, value, nameof(CCHEQUE)); } }
        public string CCHEQUENUMBER { get { return _CCHEQUENUMBER; } set { SetValue(ref _CCHEQUENUMBER, value, nameof(CCHEQUENUMBER)); } }
        [Display(Name = "caccount")]
        public string CACCOUNT { get { return _CACCOUNT; } set { SetValue(ref _CACCOUNT, value, nameof(CACCOUNT)); } }
        [Display(Name = "cbankcode")]
        public string CBANKCODE { get { return _CBANKCODE; } set { SetValue(ref _CBANKCODE, value, nameof(CBANKCODE)); } }
        [Display(Name = "cBankname")]
        public string CBANKNAME { get { return _CBANKNAME; } set { SetValue(ref _CBANKNAME, value, nameof(CBANKNAME)); } }
        [Display(Name = "NROWNUMBER")]
        public int NROWNUMBER { get { return _NROWNUMBER; } set { SetValue(ref _NROWNUMBER, value, nameof(NROWNUMBER)); } }

        [Display(Name = "cdividendbankcode")]
        public string CDIVIDENDBANKCODE { get { return _CDIVIDENDBANKCODE; } set { SetValue(ref _CDIVIDENDBANKCODE, value, nameof(CDIVIDENDBANKCODE)); } }
        [Display(Name = "cdividendbankacno")]
        public string CDIVIDENDBANKACNO { get { return _CDIVIDENDBANKACNO; } set { SetValue(ref _CDIVIDENDBANKACNO, value, nameof(CDIVIDENDBANKACNO)); } }
        [Display(Name = "cdpaccount")]
        public string CDPACCOUNT { get { return _CDPACCOUNT; } set { SetValue(ref _CDPACCOUNT, value, nameof(CDPACCOUNT)); } }
        [Display(Name = "CGROUPCODE")]
        public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        public string CCONTRAENTRY { get { return _CCONTRAENTRY; } set { SetValue(ref _CCONTRAENTRY, value, nameof(CCONTRAENTRY)); } }
        public string CPREVIOUSYEAR { get { return _CPREVIOUSYEAR; } set { SetValue(ref _CPREVIOUSYEAR, value, nameof(CPREVIOUSYEAR)); } }
        public int NBANKRECO { get { return _NBANKRECO; } set { SetValue(ref _NBANKRECO, value, nameof(NBANKRECO)); } }

        [Display(Name = "cdocnumber")]
        public string CDOCNUMBER { get { return _CDOCNUMBER; } set { SetValue(ref _CDOCNUMBER, value, nameof(CDOCNUMBER)); } }
        /// <summary>
        /// NAMOUNT is separate from NDEBITAMOUNT and NCREDITAMOUNT, and GetPropertyError never
        /// checks it.
        /// </summary>
        public double NAMOUNT { get { return _NAMOUNT; } set { SetValue(ref _NAMOUNT, value, nameof(NAMOUNT)); } }


        /// <summary>
        /// Runs the base class checks first and then adds checks only for the property named. Any
        /// other name falls through to default and adds nothing here.
        /// </summary>
        public override void GetPropertyError(string propertyName, ErrorInfo vErrorInfo)
        {
            base.GetPropertyError(propertyName, vErrorInfo);

            switch (propertyName)
            {
                case nameof(CACCOUNTCODE):
                    // The account code goes through ValidateStringEmpty and then through
                    // ValidateStringLength with bounds 1 and 16.
                    ValidateStringEmpty(CACCOUNTCODE);
                    ValidateStringLength(CACCOUNTCODE, 1, 16);
                    break;
                case nameof(CACCOUNTNAME):
                    ValidateStringEmpty(CACCOUNTNAME);
                    break;
                case nameof(NDEBITAMOUNT):
                    // Only a "Dr" line with a debit of exactly 0 gets the message. For example, Dr
                    // with 0 is flagged, Dr with 250 passes, and Cr with 0 passes here because the
                    // credit case handles that side.
                    if( (this.CDEBITCREDIT == "Dr") && (this.NDEBITAMOUNT == 0 )) SetErrorInfo(vErrorInfo, "Debit Amount can not be zero", vErrorInfo);
                    break;
                case nameof(NCREDITAMOUNT):
                    // This mirrors the debit rule: a "Cr" line with a credit of exactly 0 gets the
                    // message, while a "Dr" line with zero credit passes.
                    if  ((this.NCREDITAMOUNT == 0 || this.NCREDITAMOUNT == 0 ) && this.CDEBITCREDIT == "Cr" ) SetErrorInfo(vErrorInfo, "Credit Amount can not be zero", vErrorInfo);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Writes the message into info and copies ErrorType from errorType. Both callers pass the
        /// same vErrorInfo for both arguments, so ErrorType is reassigned to itself and only
        /// ErrorText changes.
        /// </summary>
        void SetErrorInfo(ErrorInfo info, string errorText, ErrorInfo errorType)
        {
            info.ErrorText = errorText;
            info.ErrorType = errorType.ErrorType;
        }
    }
}
