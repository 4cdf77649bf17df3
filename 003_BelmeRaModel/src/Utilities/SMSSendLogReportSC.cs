/*
 * The firm's SMS gateway and what goes with a batch of messages: the provider number, its link and
 * the captions and values of the user id, password, phone number and text parameters, the sender,
 * flash-SMS caption and value, feed id, the DP (id and name) and the date up to which balances are given.
 */
namespace BelmeRa.Model.Utilities
{
    public class SMSSendLogReportSC : ModelBase<SMSSendLogReportSC>
    {
        private int _NSMSPROVIDER; public int NSMSPROVIDER { get { return _NSMSPROVIDER; } set { SetValue(ref _NSMSPROVIDER, value, nameof(NSMSPROVIDER)); } }
        private string _CSMSPROVIDERLINK; public string CSMSPROVIDERLINK { get { return _CSMSPROVIDERLINK; } set { SetValue(ref _CSMSPROVIDERLINK, value, nameof(CSMSPROVIDERLINK)); } }
        private string _CSMSUSERIDCAPTION; public string CSMSUSERIDCAPTION { get { return _CSMSUSERIDCAPTION; } set { SetValue(ref _CSMSUSERIDCAPTION, value, nameof(CSMSUSERIDCAPTION)); } }
        private string _CSMSUSERID; public string CSMSUSERID { get { return _CSMSUSERID; } set { SetValue(ref _CSMSUSERID, value, nameof(CSMSUSERID)); } }
        private string _CSMSUSERPWDCAPTION; public string CSMSUSERPWDCAPTION { get { return _CSMSUSERPWDCAPTION; } set { SetValue(ref _CSMSUSERPWDCAPTION, value, nameof(CSMSUSERPWDCAPTION)); } }
        private string _CSMSUSERPWD; public string CSMSUSERPWD { get { return _CSMSUSERPWD; } set { SetValue(ref _CSMSUSERPWD, value, nameof(CSMSUSERPWD)); } }
        private string _CPHONENOCAPTION; public string CPHONENOCAPTION { get { return _CPHONENOCAPTION; } set { SetValue(ref _CPHONENOCAPTION, value, nameof(CPHONENOCAPTION)); } }
        private string _CTEXTCAPTION; public string CTEXTCAPTION { get { return _CTEXTCAPTION; } set { SetValue(ref _CTEXTCAPTION, value, nameof(CTEXTCAPTION)); } }
        private string _CMESSAGESENDER; public string CMESSAGESENDER { get { return _CMESSAGESENDER; } set { SetValue(ref _CMESSAGESENDER, value, nameof(CMESSAGESENDER)); } }
        private int _NFEEDID; public int NFEEDID { get { return _NFEEDID; } set { SetValue(ref _NFEEDID, value, nameof(NFEEDID)); } }
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private string _CDPNAME; public string CDPNAME { get { return _CDPNAME; } set { SetValue(ref _CDPNAME, value, nameof(CDPNAME)); } }
        private string _DTODATE; public string DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
        private string _CFLASHSMSCAPTION; public string CFLASHSMSCAPTION { get { return _CFLASHSMSCAPTION; } set { SetValue(ref _CFLASHSMSCAPTION, value, nameof(CFLASHSMSCAPTION)); } }
        private string _CFLASHSMS; public string CFLASHSMS { get { return _CFLASHSMS; } set { SetValue(ref _CFLASHSMS, value, nameof(CFLASHSMS)); } }
    }
}
