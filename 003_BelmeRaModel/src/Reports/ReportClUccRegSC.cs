/*
 * One client UCC link of the client UCC register: client, branch and family, UCC, segment, CM and TM ids, exchange, consent and link status.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Codes and their names are held side by side: branch code and name, family code and name,
    /// segment code and name, exchange id and name. Each pair is set independently, and the class
    /// does not keep them in step.
    /// </summary>
    public class ReportClUccRegSC : ModelBase<ReportClUccRegSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        /// <summary>
        /// daccountopeningdate and cldclientcode are declared in lower case, unlike
        /// DACCOUNTOPENINGDATE and CLDCLIENTCODE in ReportBoSetupMasterSC; nameof passes them to
        /// SetValue with exactly this casing.
        /// </summary>
        private DateTime _daccountopeningdate; public DateTime daccountopeningdate { get { return _daccountopeningdate; } set { SetValue(ref _daccountopeningdate, value, nameof(daccountopeningdate)); } }
        private string _cldclientcode; public string cldclientcode { get { return _cldclientcode; } set { SetValue(ref _cldclientcode, value, nameof(cldclientcode)); } }
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        private string _CSEGMENTNAME; public string CSEGMENTNAME { get { return _CSEGMENTNAME; } set { SetValue(ref _CSEGMENTNAME, value, nameof(CSEGMENTNAME)); } }
        /// <summary>
        /// CCMID and CTMID are separate strings, with no format check in the class.
        /// </summary>
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CTMID; public string CTMID { get { return _CTMID; } set { SetValue(ref _CTMID, value, nameof(CTMID)); } }
        /// <summary>
        /// The consent flag exists as the string CCONSENTFLAG and as the int NCONSENTFLAG. Neither
        /// setter touches the other, so the int stays 0 when only the string is set.
        /// </summary>
        private string _CCONSENTFLAG; public string CCONSENTFLAG { get { return _CCONSENTFLAG; } set { SetValue(ref _CCONSENTFLAG, value, nameof(CCONSENTFLAG)); } }
        /// <summary>
        /// CLINKSTATUS is a string; any value, null included, is accepted.
        /// </summary>
        private string _CLINKSTATUS; public string CLINKSTATUS { get { return _CLINKSTATUS; } set { SetValue(ref _CLINKSTATUS, value, nameof(CLINKSTATUS)); } }
        private string _CSEGMENTCODE; public string CSEGMENTCODE { get { return _CSEGMENTCODE; } set { SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE)); } }
        private int _NCONSENTFLAG; public int NCONSENTFLAG { get { return _NCONSENTFLAG; } set { SetValue(ref _NCONSENTFLAG, value, nameof(NCONSENTFLAG)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// CexchangeName is mixed case as declared; nameof hands SetValue "CexchangeName" exactly.
        /// </summary>
        private string _CexchangeName; public string CexchangeName { get { return _CexchangeName; } set { SetValue(ref _CexchangeName, value, nameof(CexchangeName)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
    }
}
