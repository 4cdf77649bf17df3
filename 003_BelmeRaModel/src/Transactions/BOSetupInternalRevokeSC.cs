/*
 * Carries the values for finding and revoking an internally set-up client account: name, reference
 * number, opening date, branch, family code, maker and verifier. Every setter passes through
 * ModelBase's SetValue with the property's own name.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    public class BOSetupInternalRevokeSC : ModelBase<BOSetupInternalRevokeSC>
    {
        private int _NFIRMNUMBER;
        private string _CCLIENTBOID;
        private string _CCLIENTNAME;
        private string _CINTERNALREFERENCENO;
        /// <summary>
        /// The account opening date and the reject date are nullable and start null, so either one
        /// can be left out of a search.
        /// </summary>
        private DateTime? _DACCOUNTOPENINGDATE = null;
        private string _CBRANCHCODE;
        private string _CFAMILYCODE;
        private string _CMAKER;
        private string _CVERIFY;
        private DateTime? _DREJECTDATE = null;

        /// <summary>
        /// This uses the same fallback as the reject criteria: a stored 0 reads back as
        /// DefaultValue.FirmNumber, and any other value reads back as itself.
        /// </summary>
        public int NFIRMNUMBER { get { if (_NFIRMNUMBER == 0)return DefaultValue.FirmNumber; else return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        public string CINTERNALREFERENCENO { get { return _CINTERNALREFERENCENO; } set { SetValue(ref _CINTERNALREFERENCENO, value, nameof(CINTERNALREFERENCENO)); } }
        public DateTime? DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, nameof(DACCOUNTOPENINGDATE)); } }
        public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        public string CVERIFY { get { return _CVERIFY; } set { SetValue(ref _CVERIFY, value, nameof(CVERIFY)); } }
        public DateTime? DREJECTDATE { get { return _DREJECTDATE; } set { SetValue(ref _DREJECTDATE, value, nameof(DREJECTDATE)); } }
    }
}
