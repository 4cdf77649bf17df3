/*
 * One client's fees for one transaction type and fee code on the bill summary reports.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Client, transaction and fee scheme fields sit side by side. The class computes nothing, so
    /// values such as NINSTRUCTIONOVER hold only what was assigned to them.
    /// </summary>
    public class ReportClientBillTranFeeSummarySC : ModelBase<ReportClientBillTranFeeSummarySC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCOUNTERSETTLEMENTID; public string CCOUNTERSETTLEMENTID { get { return _CCOUNTERSETTLEMENTID; } set { SetValue(ref _CCOUNTERSETTLEMENTID, value, nameof(CCOUNTERSETTLEMENTID)); } }
        /// <summary>
        /// CFEESCHEMHOLDINGCHECK and CFREEINSTRUCTION are string flags; the class accepts any
        /// value, null included.
        /// </summary>
        private string _CFEESCHEMHOLDINGCHECK; public string CFEESCHEMHOLDINGCHECK { get { return _CFEESCHEMHOLDINGCHECK; } set { SetValue(ref _CFEESCHEMHOLDINGCHECK, value, nameof(CFEESCHEMHOLDINGCHECK)); } }
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
        /// <summary>
        /// CFEESMAINCODEAUDIT is its own field beside CFEESMAINCODE; setting one leaves the other
        /// unchanged.
        /// </summary>
        private string _CFEESMAINCODEAUDIT; public string CFEESMAINCODEAUDIT { get { return _CFEESMAINCODEAUDIT; } set { SetValue(ref _CFEESMAINCODEAUDIT, value, nameof(CFEESMAINCODEAUDIT)); } }
        private string _CFREEINSTRUCTION; public string CFREEINSTRUCTION { get { return _CFREEINSTRUCTION; } set { SetValue(ref _CFREEINSTRUCTION, value, nameof(CFREEINSTRUCTION)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CTRANSACTIONCODE; public string CTRANSACTIONCODE { get { return _CTRANSACTIONCODE; } set { SetValue(ref _CTRANSACTIONCODE, value, nameof(CTRANSACTIONCODE)); } }
        private string _CTRANSACTIONSTATUSCODE; public string CTRANSACTIONSTATUSCODE { get { return _CTRANSACTIONSTATUSCODE; } set { SetValue(ref _CTRANSACTIONSTATUSCODE, value, nameof(CTRANSACTIONSTATUSCODE)); } }
        private string _CTRANSACTIONTYPE; public string CTRANSACTIONTYPE { get { return _CTRANSACTIONTYPE; } set { SetValue(ref _CTRANSACTIONTYPE, value, nameof(CTRANSACTIONTYPE)); } }
        /// <summary>
        /// DFROMDATE and DTODATE are non-nullable here, unlike in ReportChargeMasterSC. Copying a
        /// null date across through .Value throws InvalidOperationException, and a date that is
        /// never set reads DateTime.MinValue.
        /// </summary>
        private DateTime _DFROMDATE; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime _DTODATE; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        /// <summary>
        /// A long here but an int in ReportBillSummarySC. Copying from here to there needs an
        /// explicit cast, and a number above 2,147,483,647 does not fit.
        /// </summary>
        private long _NBILLNUMBER; public long NBILLNUMBER { get { return _NBILLNUMBER; } set { SetValue(ref _NBILLNUMBER, value, nameof(NBILLNUMBER)); } }
        /// <summary>
        /// The trade and transaction numbers are longs, so their values can go beyond the int
        /// range.
        /// </summary>
        private long _NCDSLTRADENO; public long NCDSLTRADENO { get { return _NCDSLTRADENO; } set { SetValue(ref _NCDSLTRADENO, value, nameof(NCDSLTRADENO)); } }
        private long _NCDSLTRANSACTIONNO; public long NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        private int _NFEESCHEMAMCCODE; public int NFEESCHEMAMCCODE { get { return _NFEESCHEMAMCCODE; } set { SetValue(ref _NFEESCHEMAMCCODE, value, nameof(NFEESCHEMAMCCODE)); } }
        /// <summary>
        /// NFEESCHEMFIXEDAMOUNT is a plain double that reads 0 when unset, while NRATEAPPLIED below
        /// is a double? that reads null. So only the rate can show that no value was given.
        /// </summary>
        private double _NFEESCHEMFIXEDAMOUNT; public double NFEESCHEMFIXEDAMOUNT { get { return _NFEESCHEMFIXEDAMOUNT; } set { SetValue(ref _NFEESCHEMFIXEDAMOUNT, value, nameof(NFEESCHEMFIXEDAMOUNT)); } }
        /// <summary>
        /// The free instruction allowance and NINSTRUCTIONOVER are ints held as given; nothing here
        /// derives one from the other.
        /// </summary>
        private int _NFEESCHEMFREEINSTRUCTIONS; public int NFEESCHEMFREEINSTRUCTIONS { get { return _NFEESCHEMFREEINSTRUCTIONS; } set { SetValue(ref _NFEESCHEMFREEINSTRUCTIONS, value, nameof(NFEESCHEMFREEINSTRUCTIONS)); } }
        private int _NINSTRUCTIONOVER; public int NINSTRUCTIONOVER { get { return _NINSTRUCTIONOVER; } set { SetValue(ref _NINSTRUCTIONOVER, value, nameof(NINSTRUCTIONOVER)); } }
        private double? _NRATEAPPLIED; public double? NRATEAPPLIED { get { return _NRATEAPPLIED; } set { SetValue(ref _NRATEAPPLIED, value, nameof(NRATEAPPLIED)); } }
    }
}
