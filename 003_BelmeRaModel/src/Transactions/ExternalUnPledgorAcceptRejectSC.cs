/*
 * An external unpledge request awaiting acceptance or rejection: firm, pledge sequence number,
 * pledgor BO id and name, unpledge date and DP.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    public class ExternalUnPledgorAcceptRejectSC : ModelBase<ExternalUnPledgorAcceptRejectSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NPLEDGESEQUENCENO; public int NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CPLEDGORNAME; public string CPLEDGORNAME { get { return _CPLEDGORNAME; } set { SetValue(ref _CPLEDGORNAME, value, nameof(CPLEDGORNAME)); } }
        private DateTime _DDATEOFUNPLEDGE; public DateTime DDATEOFUNPLEDGE { get { return _DDATEOFUNPLEDGE; } set { SetValue(ref _DDATEOFUNPLEDGE, value, nameof(DDATEOFUNPLEDGE)); } }
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
    }
}
