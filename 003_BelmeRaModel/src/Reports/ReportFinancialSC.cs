/*
 * One ledger line of a client's financial statement.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Every statement line repeats the client's identity, address, status, family and mail
    /// details, so a run over many lines carries the client data once per row. Each of the 41
    /// properties passes its field by ref, the new value and its nameof string to ModelBase's
    /// SetValue, and each getter returns its field.
    /// </summary>
    public class ReportFinancialSC : ModelBase<ReportFinancialSC>
    {
        /// <summary>
        /// cBalance is text, not a number. Nothing here derives it from the debit and credit
        /// amounts, so summing balances means parsing this string first.
        /// </summary>
        private string _cBalance; public string cBalance { get { return _cBalance; } set { SetValue(ref _cBalance, value, nameof(cBalance)); } }
        private string _CBANKCHEQUENO; public string CBANKCHEQUENO { get { return _CBANKCHEQUENO; } set { SetValue(ref _CBANKCHEQUENO, value, nameof(CBANKCHEQUENO)); } }
        private string _CBANKCODE; public string CBANKCODE { get { return _CBANKCODE; } set { SetValue(ref _CBANKCODE, value, nameof(CBANKCODE)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        /// <summary>
        /// The three address lines are stored separately and each is null until set. Joining them
        /// for print is left to the reader.
        /// </summary>
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTCITYPIN; public string CCLIENTCITYPIN { get { return _CCLIENTCITYPIN; } set { SetValue(ref _CCLIENTCITYPIN, value, nameof(CCLIENTCITYPIN)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTPHONEFAXNO; public string CCLIENTPHONEFAXNO { get { return _CCLIENTPHONEFAXNO; } set { SetValue(ref _CCLIENTPHONEFAXNO, value, nameof(CCLIENTPHONEFAXNO)); } }
        private string _CCLIENTSHNAME; public string CCLIENTSHNAME { get { return _CCLIENTSHNAME; } set { SetValue(ref _CCLIENTSHNAME, value, nameof(CCLIENTSHNAME)); } }
        /// <summary>
        /// CCLIENTSTATECOUNTRY, CCLIENTSTATECOUNTRYPIN and CCLIENTCITYPIN are independent strings.
        /// Setting one does not update the others.
        /// </summary>
        private string _CCLIENTSTATECOUNTRY; public string CCLIENTSTATECOUNTRY { get { return _CCLIENTSTATECOUNTRY; } set { SetValue(ref _CCLIENTSTATECOUNTRY, value, nameof(CCLIENTSTATECOUNTRY)); } }
        private string _CCLIENTSTATECOUNTRYPIN; public string CCLIENTSTATECOUNTRYPIN { get { return _CCLIENTSTATECOUNTRYPIN; } set { SetValue(ref _CCLIENTSTATECOUNTRYPIN, value, nameof(CCLIENTSTATECOUNTRYPIN)); } }
        private string _CCLIENTTHNAME; public string CCLIENTTHNAME { get { return _CCLIENTTHNAME; } set { SetValue(ref _CCLIENTTHNAME, value, nameof(CCLIENTTHNAME)); } }
        private string _CCUSTOMERCATEGORY; public string CCUSTOMERCATEGORY { get { return _CCUSTOMERCATEGORY; } set { SetValue(ref _CCUSTOMERCATEGORY, value, nameof(CCUSTOMERCATEGORY)); } }
        private string _CCUSTOMERSTATUS; public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
        private string _CCUSTOMERSUBSTATUS; public string CCUSTOMERSUBSTATUS { get { return _CCUSTOMERSUBSTATUS; } set { SetValue(ref _CCUSTOMERSUBSTATUS, value, nameof(CCUSTOMERSUBSTATUS)); } }
        /// <summary>
        /// CDEBITCREDIT is a text marker with no link here to NLEDGERDEBITAMT or NLEDGERCREDITAMT.
        /// </summary>
        private string _CDEBITCREDIT; public string CDEBITCREDIT { get { return _CDEBITCREDIT; } set { SetValue(ref _CDEBITCREDIT, value, nameof(CDEBITCREDIT)); } }
        /// <summary>
        /// CDLEDGERDATE is a string held apart from DDATE. Changing DDATE leaves this text as it
        /// was, so the two must be set together to stay in step.
        /// </summary>
        private string _CDLEDGERDATE; public string CDLEDGERDATE { get { return _CDLEDGERDATE; } set { SetValue(ref _CDLEDGERDATE, value, nameof(CDLEDGERDATE)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CEMAILADDRESSBCC; public string CEMAILADDRESSBCC { get { return _CEMAILADDRESSBCC; } set { SetValue(ref _CEMAILADDRESSBCC, value, nameof(CEMAILADDRESSBCC)); } }
        private string _CEMAILADDRESSCC; public string CEMAILADDRESSCC { get { return _CEMAILADDRESSCC; } set { SetValue(ref _CEMAILADDRESSCC, value, nameof(CEMAILADDRESSCC)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        /// <summary>
        /// CFINANCIALYEAR has the same name and string type as on ReportFinancialYearSC, so a year
        /// picked there can be copied across directly.
        /// </summary>
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        private string _CGUARDIANNAME; public string CGUARDIANNAME { get { return _CGUARDIANNAME; } set { SetValue(ref _CGUARDIANNAME, value, nameof(CGUARDIANNAME)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CLEDGERNARRATION; public string CLEDGERNARRATION { get { return _CLEDGERNARRATION; } set { SetValue(ref _CLEDGERNARRATION, value, nameof(CLEDGERNARRATION)); } }
        private string _CLEDGERVOUCHERNUMBER; public string CLEDGERVOUCHERNUMBER { get { return _CLEDGERVOUCHERNUMBER; } set { SetValue(ref _CLEDGERVOUCHERNUMBER, value, nameof(CLEDGERVOUCHERNUMBER)); } }
        /// <summary>
        /// cMode keeps its lower-case c, and nameof passes exactly that spelling to SetValue.
        /// </summary>
        private string _cMode; public string cMode { get { return _cMode; } set { SetValue(ref _cMode, value, nameof(cMode)); } }
        /// <summary>
        /// DDATE is a DateTime, so when unset it reads DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DDATE; public DateTime DDATE { get { return _DDATE; } set { SetValue(ref _DDATE, value, nameof(DDATE)); } }
        /// <summary>
        /// INDEX is only stored and is 0 until set. This class applies no ordering with it.
        /// </summary>
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        /// <summary>
        /// NBALQTY is a double here but an int on ReportGlobalLedgerSC. Copying it across needs an
        /// explicit cast, which truncates toward zero: 12.7 becomes 12 and -3.9 becomes -3.
        /// </summary>
        private double _NBALQTY; public double NBALQTY { get { return _NBALQTY; } set { SetValue(ref _NBALQTY, value, nameof(NBALQTY)); } }
        /// <summary>
        /// NBANKRECO is an int here and a long on ReportGlobalLedgerSC. Copying from here to there
        /// widens implicitly, while the reverse needs a cast that cannot hold values beyond
        /// int.MaxValue.
        /// </summary>
        private int _NBANKRECO; public int NBANKRECO { get { return _NBANKRECO; } set { SetValue(ref _NBANKRECO, value, nameof(NBANKRECO)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// Credit and debit are separate doubles that default to 0, and no running balance is kept.
        /// After a debit of 500 and a credit of 200, working out 300 is the caller's job.
        /// </summary>
        private double _NLEDGERCREDITAMT; public double NLEDGERCREDITAMT { get { return _NLEDGERCREDITAMT; } set { SetValue(ref _NLEDGERCREDITAMT, value, nameof(NLEDGERCREDITAMT)); } }
        private double _NLEDGERDEBITAMT; public double NLEDGERDEBITAMT { get { return _NLEDGERDEBITAMT; } set { SetValue(ref _NLEDGERDEBITAMT, value, nameof(NLEDGERDEBITAMT)); } }
    }
}
