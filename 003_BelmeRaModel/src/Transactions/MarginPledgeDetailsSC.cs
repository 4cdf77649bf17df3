/*
 * One margin pledge request row: pledgor, pledgee, agreement, dates, status and maker/checker.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one pledge request row through the SetValue pattern, with public const column names
    /// further down. The constants cover most, but not all, of the members.
    /// </summary>
    public class MarginPledgeDetailsSC : ModelBase<MarginPledgeDetailsSC>
    {
        /// <summary>
        /// All the date members of this class are non-nullable DateTime, unlike
        /// MarginPledgeSC.DDATEOFPLEDGE. An unset date here reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CPLEDGECODE; public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value, nameof(CPLEDGECODE)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private DateTime _DDATEOFPLEDGE; public DateTime DDATEOFPLEDGE { get { return _DDATEOFPLEDGE; } set { SetValue(ref _DDATEOFPLEDGE, value, nameof(DDATEOFPLEDGE)); } }
        private DateTime _DPLEDGEEXPDATE; public DateTime DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE)); } }
        private string _CAGREEMENTNO; public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CPLEDGESUBCODE; public string CPLEDGESUBCODE { get { return _CPLEDGESUBCODE; } set { SetValue(ref _CPLEDGESUBCODE, value, nameof(CPLEDGESUBCODE)); } }
        private string _CPLEDGETYPE; public string CPLEDGETYPE { get { return _CPLEDGETYPE; } set { SetValue(ref _CPLEDGETYPE, value, nameof(CPLEDGETYPE)); } }
        private string _CPLEDGESUBTYPE; public string CPLEDGESUBTYPE { get { return _CPLEDGESUBTYPE; } set { SetValue(ref _CPLEDGESUBTYPE, value, nameof(CPLEDGESUBTYPE)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        /// <summary>
        /// NPLEDGESEQUENCENO is long, but NFIRMNUMBER is int, so a firm number taken from a long
        /// field elsewhere needs a cast.
        /// </summary>
        private long _NPLEDGESEQUENCENO; public long NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CPLEDGENAME; public string CPLEDGENAME { get { return _CPLEDGENAME; } set { SetValue(ref _CPLEDGENAME, value, nameof(CPLEDGENAME)); } }
        /// <summary>
        /// CPLACCEPTREJECT and CPLARREMARKS are free strings with no values fixed by this class.
        /// </summary>
        private string _CPLACCEPTREJECT; public string CPLACCEPTREJECT { get { return _CPLACCEPTREJECT; } set { SetValue(ref _CPLACCEPTREJECT, value, nameof(CPLACCEPTREJECT)); } }
        private string _CLOCKINID; public string CLOCKINID { get { return _CLOCKINID; } set { SetValue(ref _CLOCKINID, value, nameof(CLOCKINID)); } }
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        /// <summary>
        /// PRFNO is long and, unlike most members here, has no column constant below.
        /// </summary>
        private long _PRFNO; public long PRFNO { get { return _PRFNO; } set { SetValue(ref _PRFNO, value, nameof(PRFNO)); } }
        private string _CREASONCODE; public string CREASONCODE { get { return _CREASONCODE; } set { SetValue(ref _CREASONCODE, value, nameof(CREASONCODE)); } }
        /// <summary>
        /// NTRANSACTION is int and has its own column constant, unlike the NSUBTRANSACTION members
        /// on other classes.
        /// </summary>
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private string _CINTERNALSLIPNO; public string CINTERNALSLIPNO { get { return _CINTERNALSLIPNO; } set { SetValue(ref _CINTERNALSLIPNO, value, nameof(CINTERNALSLIPNO)); } }
        private string _CPLARREMARKS; public string CPLARREMARKS { get { return _CPLARREMARKS; } set { SetValue(ref _CPLARREMARKS, value, nameof(CPLARREMARKS)); } }

        // Column names of the result set these members are read from.
        public const string CPLEDGECODEColumn = "CPLEDGECODE";
        /// <summary>
        /// Each constant's value is exactly its member's name, so nameof on the member gives the
        /// same text. Being const, the values are compiled into every caller, so changing one
        /// requires rebuilding the code that uses it.
        /// </summary>
        public const string CPLEDGORBOIDColumn = "CPLEDGORBOID";
        public const string CPLEDGEEBOIDColumn = "CPLEDGEEBOID";
        public const string DPLEDGEEXPDATEColumn = "DPLEDGEEXPDATE";
        public const string CAGREEMENTNOColumn = "CAGREEMENTNO";
        public const string CSECURITYTYPEColumn = "CSECURITYTYPE";
        public const string CCLIENTNAMEColumn = "CCLIENTNAME";
        public const string CPLEDGESUBCODEColumn = "CPLEDGESUBCODE";
        public const string CPLEDGETYPEColumn = "CPLEDGETYPE";
        public const string CPLEDGESUBTYPEColumn = "CPLEDGESUBTYPE";
        public const string CSTATUSFLAGColumn = "CSTATUSFLAG";
        public const string CMAKERColumn = "CMAKER";
        public const string NPLEDGESEQUENCENOColumn = "NPLEDGESEQUENCENO";
        public const string NFIRMNUMBERColumn = "NFIRMNUMBER";
        public const string CCHECKERColumn = "CCHECKER";
        public const string CLOCKINIDColumn = "CLOCKINID";
        public const string DDATEOFRECEIPTColumn = "DDATEOFRECEIPT";
        /// <summary>
        /// DDATEOFPLEDGE and DTRANSACTIONDATE appear late in the list, not in property order. The
        /// order of the constants carries no meaning.
        /// </summary>
        public const string DDATEOFPLEDGEColumn = "DDATEOFPLEDGE";
        public const string DTRANSACTIONDATEColumn = "DTRANSACTIONDATE";
        public const string NTRANSACTIONColumn = "NTRANSACTION";
        public const string CINTERNALSLIPNOColumn = "CINTERNALSLIPNO";
        /// <summary>
        /// Of the 26 members, 22 have a constant. CPLEDGENAME, CPLACCEPTREJECT, PRFNO and
        /// CREASONCODE have none, so code that gets column names only from these constants has no
        /// entry for those four.
        /// </summary>
        public const string CPLARREMARKSColumn = "CPLARREMARKS";
    }
}
