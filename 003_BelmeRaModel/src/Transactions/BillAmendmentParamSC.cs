/*
 * The bill amendment request: firm, period, bill/branch/client/family/ISIN/fees-code ranges, the
 * amendment code and option, and the billing switches.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// The fields are mostly from/to pairs (bill, branch, client, family, ISIN, fees code, date).
    /// Each setter only stores through the base class's SetValue, so nothing checks that a From
    /// value is at or before its To value.
    /// </summary>
    public class BillAmendmentParamSC : ModelBase<BillAmendmentParamSC>
    {
        /// <summary>
        /// The bill range is held as strings, so compared as text "10" falls before "9". The
        /// fees-code range below is int and compares numerically.
        /// </summary>
        private string _CBILLFROM; public string CBILLFROM { get { return _CBILLFROM; } set { SetValue(ref _CBILLFROM, value, nameof(CBILLFROM)); } }
        private string _CBILLTO; public string CBILLTO { get { return _CBILLTO; } set { SetValue(ref _CBILLTO, value, nameof(CBILLTO)); } }
        private string _CBRANCHCODEFROM; public string CBRANCHCODEFROM { get { return _CBRANCHCODEFROM; } set { SetValue(ref _CBRANCHCODEFROM, value, nameof(CBRANCHCODEFROM)); } }
        private string _CBRANCHCODETO; public string CBRANCHCODETO { get { return _CBRANCHCODETO; } set { SetValue(ref _CBRANCHCODETO, value, nameof(CBRANCHCODETO)); } }
        private string _CCLIENTCODEFROM; public string CCLIENTCODEFROM { get { return _CCLIENTCODEFROM; } set { SetValue(ref _CCLIENTCODEFROM, value, nameof(CCLIENTCODEFROM)); } }
        private string _CCLIENTCODETO; public string CCLIENTCODETO { get { return _CCLIENTCODETO; } set { SetValue(ref _CCLIENTCODETO, value, nameof(CCLIENTCODETO)); } }
        /// <summary>
        /// CENABLEBSDABILLING, CINCLUDECDSLCHG and CMERGECOURIERCHARGES are strings, not bools.
        /// Their accepted values are not defined in this class, and each is null when unset.
        /// </summary>
        private string _CENABLEBSDABILLING; public string CENABLEBSDABILLING { get { return _CENABLEBSDABILLING; } set { SetValue(ref _CENABLEBSDABILLING, value, nameof(CENABLEBSDABILLING)); } }
        private string _CFAMILYFROM; public string CFAMILYFROM { get { return _CFAMILYFROM; } set { SetValue(ref _CFAMILYFROM, value, nameof(CFAMILYFROM)); } }
        private string _CFAMILYTO; public string CFAMILYTO { get { return _CFAMILYTO; } set { SetValue(ref _CFAMILYTO, value, nameof(CFAMILYTO)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        private string _CINCLUDECDSLCHG; public string CINCLUDECDSLCHG { get { return _CINCLUDECDSLCHG; } set { SetValue(ref _CINCLUDECDSLCHG, value, nameof(CINCLUDECDSLCHG)); } }
        private string _CISINFROM; public string CISINFROM { get { return _CISINFROM; } set { SetValue(ref _CISINFROM, value, nameof(CISINFROM)); } }
        private string _CISINTO; public string CISINTO { get { return _CISINTO; } set { SetValue(ref _CISINTO, value, nameof(CISINTO)); } }
        private string _CMERGECOURIERCHARGES; public string CMERGECOURIERCHARGES { get { return _CMERGECOURIERCHARGES; } set { SetValue(ref _CMERGECOURIERCHARGES, value, nameof(CMERGECOURIERCHARGES)); } }
        /// <summary>
        /// DFROMDATE and DTODATE are non-nullable, so an unset bound reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime _DFROMDATE; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime _DTODATE; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
        /// <summary>
        /// These are int while BillAmendmentDataSC holds NFEESCODE as a double. Comparing a row's
        /// code with this range promotes the int implicitly, but assigning a row's code here needs
        /// an explicit cast, and (int)3.9 gives 3.
        /// </summary>
        private int _NFEESCODEFROM; public int NFEESCODEFROM { get { return _NFEESCODEFROM; } set { SetValue(ref _NFEESCODEFROM, value, nameof(NFEESCODEFROM)); } }
        private int _NFEESCODETO; public int NFEESCODETO { get { return _NFEESCODETO; } set { SetValue(ref _NFEESCODETO, value, nameof(NFEESCODETO)); } }
        /// <summary>
        /// NFIRMNUMBER is int here but long in BranchListSC, so copying a branch's firm number into
        /// this request needs an explicit cast.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _cCode; public string cCode { get { return _cCode; } set { SetValue(ref _cCode, value, nameof(cCode)); } }
        private string _cOption; public string cOption { get { return _cOption; } set { SetValue(ref _cOption, value, nameof(cOption)); } }
        /// <summary>
        /// dFinEndDate is a separate field from DTODATE, and the class does not tie one to the
        /// other.
        /// </summary>
        private DateTime _dFinEndDate; public DateTime dFinEndDate { get { return _dFinEndDate; } set { SetValue(ref _dFinEndDate, value, nameof(dFinEndDate)); } }
    }
}
