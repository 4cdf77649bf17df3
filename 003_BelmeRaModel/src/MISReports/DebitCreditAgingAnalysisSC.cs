/*
 * One row of a report as DebitorCreditorAgeingAnalysisBLL fills it from the DAL's table.
 */

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds one account's values for the debit/credit aging report as properties that the
    /// surrounding code reads and writes. It carries four string keys (account code and name,
    /// branch, family), a current double, twelve numbered double columns, a freeze-account string,
    /// two more doubles and a client POA string. Every setter passes its backing field by
    /// reference, plus the property's own name, to the base class's SetValue, so whatever that
    /// method does applies to each field alike. The class has no logic, checks or required call
    /// order of its own.
    /// </summary>
    public class DebitCreditAgingAnalysisSC : ModelBase<DebitCreditAgingAnalysisSC>
    {
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        /// <summary>
        /// CURRDRCR is a plain double, so a row that was never filled reads 0.0. A reader cannot
        /// tell that apart from a real zero balance.
        /// </summary>
        private double _CURRDRCR; public double CURRDRCR { get { return _CURRDRCR; } set { SetValue(ref _CURRDRCR, value, nameof(CURRDRCR)); } }
        /// <summary>
        /// COL1 to COL12 are twelve separate doubles with no array or index behind them. Code that
        /// walks the columns must name each one, and a thirteenth column needs its own field and
        /// property written by hand. The class gives them no meaning or order beyond their names.
        /// </summary>
        private double _COL1; public double COL1 { get { return _COL1; } set { SetValue(ref _COL1, value, nameof(COL1)); } }
        private double _COL2; public double COL2 { get { return _COL2; } set { SetValue(ref _COL2, value, nameof(COL2)); } }
        private double _COL3; public double COL3 { get { return _COL3; } set { SetValue(ref _COL3, value, nameof(COL3)); } }
        private double _COL4; public double COL4 { get { return _COL4; } set { SetValue(ref _COL4, value, nameof(COL4)); } }
        private double _COL5; public double COL5 { get { return _COL5; } set { SetValue(ref _COL5, value, nameof(COL5)); } }
        private double _COL6; public double COL6 { get { return _COL6; } set { SetValue(ref _COL6, value, nameof(COL6)); } }
        private double _COL7; public double COL7 { get { return _COL7; } set { SetValue(ref _COL7, value, nameof(COL7)); } }
        private double _COL8; public double COL8 { get { return _COL8; } set { SetValue(ref _COL8, value, nameof(COL8)); } }
        private double _COL9; public double COL9 { get { return _COL9; } set { SetValue(ref _COL9, value, nameof(COL9)); } }
        private double _COL10; public double COL10 { get { return _COL10; } set { SetValue(ref _COL10, value, nameof(COL10)); } }
        private double _COL11; public double COL11 { get { return _COL11; } set { SetValue(ref _COL11, value, nameof(COL11)); } }
        private double _COL12; public double COL12 { get { return _COL12; } set { SetValue(ref _COL12, value, nameof(COL12)); } }
        /// <summary>
        /// CFREEZACCOUNT is a string, not a bool, so any test on it depends on the exact text
        /// stored; it is null when unset.
        /// </summary>
        private string _CFREEZACCOUNT; public string CFREEZACCOUNT { get { return _CFREEZACCOUNT; } set { SetValue(ref _CFREEZACCOUNT, value, nameof(CFREEZACCOUNT)); } }
        /// <summary>
        /// nfreebal and namount keep lower-case names, and nameof passes those exact names to
        /// SetValue. Anything that binds by name must match that case.
        /// </summary>
        private double _nfreebal; public double nfreebal { get { return _nfreebal; } set { SetValue(ref _nfreebal, value, nameof(nfreebal)); } }
        private double _namount; public double namount { get { return _namount; } set { SetValue(ref _namount, value, nameof(namount)); } }
        private string _cClientPOA; public string cClientPOA { get { return _cClientPOA; } set { SetValue(ref _cClientPOA, value, nameof(cClientPOA)); } }
    }
}
