/*
 * One instruction in the instruction status list and the filters that select the list.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Every property is set through the inherited SetValue, with the field passed by reference and
    /// the name nameof gives. The value types are all non-nullable, so an unset date reads
    /// 0001-01-01 and an unset number reads 0.
    /// </summary>
    public class InstructionStatusSC : ModelBase<InstructionStatusSC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CEASI; public string CEASI { get { return _CEASI; } set { SetValue(ref _CEASI, value, nameof(CEASI)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CINSTMODEDESC; public string CINSTMODEDESC { get { return _CINSTMODEDESC; } set { SetValue(ref _CINSTMODEDESC, value, nameof(CINSTMODEDESC)); } }
        private string _CPOA; public string CPOA { get { return _CPOA; } set { SetValue(ref _CPOA, value, nameof(CPOA)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CROCODE; public string CROCODE { get { return _CROCODE; } set { SetValue(ref _CROCODE, value, nameof(CROCODE)); } }
        /// <summary>
        /// The serial number appears both as this string and as NSERIALNO. Each has its own field,
        /// so the two can differ unless the code filling them sets both.
        /// </summary>
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private DateTime _DEXECUTIONDATE; public DateTime DEXECUTIONDATE { get { return _DEXECUTIONDATE; } set { SetValue(ref _DEXECUTIONDATE, value, nameof(DEXECUTIONDATE)); } }
        /// <summary>
        /// Exch, MktType and Settlement use mixed case while most names here are upper case, and
        /// nameof hands SetValue each spelling exactly as written.
        /// </summary>
        private string _Exch; public string Exch { get { return _Exch; } set { SetValue(ref _Exch, value, nameof(Exch)); } }
        /// <summary>
        /// The from and to dates are stored as given, with no check here that ICFROMDATE falls on
        /// or before ICTODATE. Left at default, both read DateTime.MinValue.
        /// </summary>
        private DateTime _ICFROMDATE; public DateTime ICFROMDATE { get { return _ICFROMDATE; } set { SetValue(ref _ICFROMDATE, value, nameof(ICFROMDATE)); } }
        private string _ICINSTATUS; public string ICINSTATUS { get { return _ICINSTATUS; } set { SetValue(ref _ICINSTATUS, value, nameof(ICINSTATUS)); } }
        private string _ICOPTION; public string ICOPTION { get { return _ICOPTION; } set { SetValue(ref _ICOPTION, value, nameof(ICOPTION)); } }
        private string _ICPOA; public string ICPOA { get { return _ICPOA; } set { SetValue(ref _ICPOA, value, nameof(ICPOA)); } }
        private DateTime _ICTODATE; public DateTime ICTODATE { get { return _ICTODATE; } set { SetValue(ref _ICTODATE, value, nameof(ICTODATE)); } }
        private string _MktType; public string MktType { get { return _MktType; } set { SetValue(ref _MktType, value, nameof(MktType)); } }
        /// <summary>
        /// The consideration amount is a double, so amounts such as 0.1 and 0.2 add up to
        /// 0.30000000000000004 rather than 0.3. Exact equality tests on summed values can therefore
        /// fail.
        /// </summary>
        private double _NCONSIDERATIONAMT; public double NCONSIDERATIONAMT { get { return _NCONSIDERATIONAMT; } set { SetValue(ref _NCONSIDERATIONAMT, value, nameof(NCONSIDERATIONAMT)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private string _Settlement; public string Settlement { get { return _Settlement; } set { SetValue(ref _Settlement, value, nameof(Settlement)); } }
        /// <summary>
        /// cinsttype and ddateofissue are lower case, unlike the upper-case DDATEOFISSUE in the
        /// details and verify-param models, and nameof passes that lower-case spelling to SetValue.
        /// </summary>
        private string _cinsttype; public string cinsttype { get { return _cinsttype; } set { SetValue(ref _cinsttype, value, nameof(cinsttype)); } }
        private DateTime _ddateofissue; public DateTime ddateofissue { get { return _ddateofissue; } set { SetValue(ref _ddateofissue, value, nameof(ddateofissue)); } }
    }
}
