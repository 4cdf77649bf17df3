/*
 * Holds the fields used to look up and record an internal rejection of a client account setup,
 * each exposed as a property whose setter passes through SetValue, inherited from ModelBase, along
 * with the property's own name. The dates are nullable so a criterion can be left unset, and the
 * firm number falls back to a shared default when it was never assigned.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    public class BOSetupInternalRejectSC : ModelBase<BOSetupInternalRejectSC>
    {
        private int _NFIRMNUMBER;
        /// <summary>
        /// Both dates start as null rather than a placeholder date, so an unset reject or revoke
        /// date stays distinct from any real date.
        /// </summary>
        private DateTime? _DREJECTDATE = null;
        private DateTime? _DREVOKEDATE = null;
        private long _NDPID;
        private string _CCLIENTBOID;
        private string _CCLIENTNAME;
        private string _CINTERNALREFERENCENO;
        private string _CREJECTIONCODE;
        private string _CREJECTIONDESC;
        private string _CREJECTSTATUS;
        private string _CREMARKS;
        private string _CREJECTBY;
        private string _CREVOKEBY;
        private int _NTRANSACTION;
        private string _CPANNUMBER;

        /// <summary>
        /// The getter returns DefaultValue.FirmNumber whenever the stored value is 0. A new
        /// instance, or one explicitly set to 0, therefore reads as the default firm, while a
        /// stored 5 reads back as 5.
        /// </summary>
        public int NFIRMNUMBER { get { if (_NFIRMNUMBER == 0)return DefaultValue.FirmNumber; else return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        public string CINTERNALREFERENCENO { get { return _CINTERNALREFERENCENO; } set { SetValue(ref _CINTERNALREFERENCENO, value, nameof(CINTERNALREFERENCENO)); } }
        public string CREJECTIONCODE { get { return _CREJECTIONCODE; } set { SetValue(ref _CREJECTIONCODE, value, nameof(CREJECTIONCODE)); } }
        public string CREJECTIONDESC { get { return _CREJECTIONDESC; } set { SetValue(ref _CREJECTIONDESC, value, nameof(CREJECTIONDESC)); } }
        public string CREJECTSTATUS { get { return _CREJECTSTATUS; } set { SetValue(ref _CREJECTSTATUS, value, nameof(CREJECTSTATUS)); } }
        public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// Null here means no reject date was given, so a search built from this object must treat
        /// null and a real date differently.
        /// </summary>
        public DateTime? DREJECTDATE { get { return _DREJECTDATE; } set { SetValue(ref _DREJECTDATE, value, nameof(DREJECTDATE)); } }
        public DateTime? DREVOKEDATE { get { return _DREVOKEDATE; } set { SetValue(ref _DREVOKEDATE, value, nameof(DREVOKEDATE)); } }
        public string CREJECTBY { get { return _CREJECTBY; } set { SetValue(ref _CREJECTBY, value, nameof(CREJECTBY)); } }
        public string CREVOKEBY { get { return _CREVOKEBY; } set { SetValue(ref _CREVOKEBY, value, nameof(CREVOKEBY)); } }

        public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }

        public string CPANNUMBER { get { return _CPANNUMBER; } set { SetValue(ref _CPANNUMBER, value, nameof(CPANNUMBER)); } }
    }
}
