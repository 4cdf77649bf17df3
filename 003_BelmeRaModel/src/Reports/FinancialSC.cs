/*
 * Carries the filter and option settings for financial ledger reports, on top of the settings
 * ReportBaseSC already provides. Each property stores its value in a private field through the
 * inherited SetValue and passes a string name with it. The flags here are independent booleans,
 * and the class does not reconcile them with one another.
 */
namespace BelmeRa.Model.Reports
{
    public class FinancialSC : ReportBaseSC
    {

        /// <summary>
        /// IsOnlyDpAcc and IsOnlyBoAcc are set separately. Nothing here stops both from being true
        /// together.
        /// </summary>
        private bool _IsOnlyDpAcc;

        public bool IsOnlyDpAcc
        {
            get { return _IsOnlyDpAcc; }
            set { SetValue(ref _IsOnlyDpAcc, value, "IsOnlyDpAcc"); }
        }

        private string _CREPORTFINANCIALYEAR;

        public string CREPORTFINANCIALYEAR
        {
            get { return _CREPORTFINANCIALYEAR; }
            set { SetValue(ref _CREPORTFINANCIALYEAR, value, "CREPORTFINANCIALYEAR"); }
        }

        private bool _IsOnlyBoAcc;

        public bool IsOnlyBoAcc
        {
            get { return _IsOnlyBoAcc; }
            set { SetValue(ref _IsOnlyBoAcc, value, "IsOnlyBoAcc"); }
        }
        private bool _CallNewReport;

        public bool CallNewReport
        {
            get { return _CallNewReport; }
            set { SetValue(ref _CallNewReport, value, "CallNewReport"); }
        }

        /// <summary>
        /// ExcludeDigital and IncludeDigital are two independent flags rather than one switch. Both
        /// can be true, or both false, at the same time.
        /// </summary>
        private bool _ExcludeDigital;

        public bool ExcludeDigital
        {
            get { return _ExcludeDigital; }
            set { SetValue(ref _ExcludeDigital, value, "ExcludeDigital"); }
        }

        private bool _IncludeDigital;

        public bool IncludeDigital
        {
            get { return _IncludeDigital; }
            set { SetValue(ref _IncludeDigital, value, "IncludeDigital"); }
        }

        private string _CSpecialNote;

        public string CSpecialNote
        {
            get { return _CSpecialNote; }
            set { SetValue(ref _CSpecialNote, value, "CSpecialNote"); }
        }

        /// <summary>
        /// FinalBalance, CreditTotal and DebitTotal are strings. This class never computes one of
        /// them from the others.
        /// </summary>
        private string _FinalBalance;

        public string FinalBalance
        {
            get { return _FinalBalance; }
            set { SetValue(ref _FinalBalance, value, "FinalBalance"); }
        }

        private string _CreditTotal;

        public string CreditTotal
        {
            get { return _CreditTotal; }
            set { SetValue(ref _CreditTotal, value, "CreditTotal"); }
        }

        private string _DebitTotal;

        public string DebitTotal
        {
            get { return _DebitTotal; }
            set { SetValue(ref _DebitTotal, value, "DebitTotal"); }
        }

        private bool _IsClientList;

        public bool IsClientList
        {
            get { return _IsClientList; }
            set { SetValue(ref _IsClientList, value, "IsClientList"); }
        }

        private bool _IsIncludeGeneralAc;

        public bool IsIncludeGeneralAc
        {
            get { return _IsIncludeGeneralAc; }
            set { SetValue(ref _IsIncludeGeneralAc, value, "IsIncludeGeneralAc"); }
        }

        /// <summary>
        /// A BO id filter kept as text, null until set.
        /// </summary>
        private string _FilterBOID;

        public string FilterBOID
        {
            get { return _FilterBOID; }
            set { SetValue(ref _FilterBOID, value, "FilterBOID"); }
        }

        private string _CallingFrom;

        public string CallingFrom
        {
            get { return _CallingFrom; }
            set { SetValue(ref _CallingFrom, value, "CallingFrom"); }
        }

        private bool _IsDosPrint;

        public bool IsDosPrint
        {
            get { return _IsDosPrint; }
            set { SetValue(ref _IsDosPrint, value, "IsDosPrint"); }
        }

        private string _CFILEPATH;

        public string CFILEPATH
        {
            get { return _CFILEPATH; }
            set { SetValue(ref _CFILEPATH, value, "CFILEPATH"); }
        }

        /// <summary>
        /// The explicit false initialiser matches the bool default, so a new instance starts with
        /// IsUPC off.
        /// </summary>
        private bool _IsUPC = false;

        public bool IsUPC
        {
            get { return _IsUPC; }
            set { SetValue(ref _IsUPC, value, "IsUPC"); }
        }
    }
}
