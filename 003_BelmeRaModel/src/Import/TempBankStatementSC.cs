/*
 * Holds one imported bank statement line, while TempBankStatementParam carries the firm, bank,
 * account and file details of an import as plain properties. Statement values pass through the
 * inherited SetValue with the property name as a string. The firm number and value date fall back
 * to values taken from DefaultValue.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class TempBankStatementSC : ImportBaseSC
    {
        private int _NFIRMNUMBER;
        [Display(Name = "nfirmnumber" , AutoGenerateField = false)]
        public int NFIRMNUMBER { get { return (_NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER); } set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); } }

        private string _CVOUCHERDATE;
        [Display(Name = "Voucher Date")]
        public string CVOUCHERDATE { get { return _CVOUCHERDATE; } set { SetValue(ref _CVOUCHERDATE, value, "CVOUCHERDATE"); } }

        private string _CCHEQUENO;
        [Display(Name = "Cheque No")]
        public string CCHEQUENO { get { return _CCHEQUENO; } set { SetValue(ref _CCHEQUENO, value, "CCHEQUENO"); } }

        private string _CDESCRIPTION;
        [Display(Name = "Description")]
        public string CDESCRIPTION { get { return _CDESCRIPTION; } set { SetValue(ref _CDESCRIPTION, value, "CDESCRIPTION"); } }

        private double _NDEBITAMT;
        [Display(Name = "Debit Amount")]
        public double NDEBITAMT { get { return _NDEBITAMT; } set { SetValue(ref _NDEBITAMT, value, "NDEBITAMT"); } }

        private double _NCREDITAMT;
        [Display(Name = "Credit Amount")]
        public double NCREDITAMT { get { return _NCREDITAMT; } set { SetValue(ref _NCREDITAMT, value, "NCREDITAMT"); } }

        private string _CNARRATION;
        [Display(Name = "Narration")]
        public string CNARRATION { get { return _CNARRATION; } set { SetValue(ref _CNARRATION, value, "CNARRATION"); } }
        /// <summary>
        /// Initialised per instance from DefaultValue.Date. In a .NET custom format the / is
        /// replaced by the current culture's date separator, so this text depends on the thread
        /// culture at construction time.
        /// </summary>
        public string _icvaluedate = DefaultValue.Date.ToString("dd/MM/yyyy");

        [Display(Name = "Value Date")]
        public string icvaluedate { get { return _icvaluedate; } set { SetValue(ref _icvaluedate, value, "icvaluedate"); } }
    }


    public class TempBankStatementParam : ImportBaseSC
    {
        public int infirmnumber { get; set; }
        public string icuact { get; set; }
        public string icbank { get; set; }
        public string icbankcode { get; set; }
        public string icbankaccountno { get; set; }

        public string icimportfile { get; set; }
        public string icfiletype { get; set; }
    }
}
