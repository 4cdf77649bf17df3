/*
 * One account, branch or POA to which instruction books are issued: the client row with
 * its POA, book range and restriction flags.
 */

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Extends ClientDetailsSC with the fields the issue screen needs; each setter hands its
    /// backing field and nameof name to SetValue, as the other models here do.
    /// </summary>
    public class IssueInstructionMstSC : ClientDetailsSC
    {
        /// <summary>
        /// CDORMANT and CRESTRICTDISISSUE are string flags, null until set; nothing in this class
        /// acts on them.
        /// </summary>
        private string _CDORMANT; public string CDORMANT { get { return _CDORMANT; } set { SetValue(ref _CDORMANT, value, nameof(CDORMANT)); } }
        /// <summary>
        /// CMASTERPOAID and CPOANAME are separate strings, so setting the id does not fill the
        /// name.
        /// </summary>
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private string _CPOANAME; public string CPOANAME { get { return _CPOANAME; } set { SetValue(ref _CPOANAME, value, nameof(CPOANAME)); } }
        private string _CRESTRICTDISISSUE; public string CRESTRICTDISISSUE { get { return _CRESTRICTDISISSUE; } set { SetValue(ref _CRESTRICTDISISSUE, value, nameof(CRESTRICTDISISSUE)); } }
        /// <summary>
        /// NSTARTBOOKNO, NENDBOOKNO and NTOTALBOOKS are longs set independently; for books 101 to
        /// 110 the range covers 10 books, but NTOTALBOOKS holds only whatever was assigned to it.
        /// </summary>
        private long _NENDBOOKNO; public long NENDBOOKNO { get { return _NENDBOOKNO; } set { SetValue(ref _NENDBOOKNO, value, nameof(NENDBOOKNO)); } }
        private long _NSTARTBOOKNO; public long NSTARTBOOKNO { get { return _NSTARTBOOKNO; } set { SetValue(ref _NSTARTBOOKNO, value, nameof(NSTARTBOOKNO)); } }
        private long _NTOTALBOOKS; public long NTOTALBOOKS { get { return _NTOTALBOOKS; } set { SetValue(ref _NTOTALBOOKS, value, nameof(NTOTALBOOKS)); } }
        /// <summary>
        /// CBRANCHCODE and CBRANCHNAME, like the client fields after them, are strings with no
        /// format check here.
        /// </summary>
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        /// <summary>
        /// NFIRMNUMBER and NTRANSACTIONNO are ints, the same types as in InwardControlMstSC, so
        /// values pass between the two without a cast.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NTRANSACTIONNO; public int NTRANSACTIONNO { get { return _NTRANSACTIONNO; } set { SetValue(ref _NTRANSACTIONNO, value, nameof(NTRANSACTIONNO)); } }
    }
}
