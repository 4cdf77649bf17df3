/*
 * One rejected demat request with its remark and dispatch details, and the period that selects them.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// One type carries both the rejected request rows and the period that selects them. Setters
    /// forward field, value and nameof name to SetValue from ModelBase.
    /// </summary>
    public class DematRejectRemarkSC : ModelBase<DematRejectRemarkSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCOURIERCODE; public string CCOURIERCODE { get { return _CCOURIERCODE; } set { SetValue(ref _CCOURIERCODE, value, nameof(CCOURIERCODE)); } }
        private string _CCOURIERREFNO; public string CCOURIERREFNO { get { return _CCOURIERREFNO; } set { SetValue(ref _CCOURIERREFNO, value, nameof(CCOURIERREFNO)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CMODE; public string CMODE { get { return _CMODE; } set { SetValue(ref _CMODE, value, nameof(CMODE)); } }
        private string _CREJECTIONCODE; public string CREJECTIONCODE { get { return _CREJECTIONCODE; } set { SetValue(ref _CREJECTIONCODE, value, nameof(CREJECTIONCODE)); } }
        private string _CREJECTIONREASON; public string CREJECTIONREASON { get { return _CREJECTIONREASON; } set { SetValue(ref _CREJECTIONREASON, value, nameof(CREJECTIONREASON)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// CREMARKS and CREMARKS2 are two separate strings. Neither is combined with the other
        /// here.
        /// </summary>
        private string _CREMARKS2; public string CREMARKS2 { get { return _CREMARKS2; } set { SetValue(ref _CREMARKS2, value, nameof(CREMARKS2)); } }
        /// <summary>
        /// The second and third holder names are single strings here, whereas DematSC splits them
        /// into first, middle, last and full name.
        /// </summary>
        private string _CSHNAME; public string CSHNAME { get { return _CSHNAME; } set { SetValue(ref _CSHNAME, value, nameof(CSHNAME)); } }
        private string _CTHNAME; public string CTHNAME { get { return _CTHNAME; } set { SetValue(ref _CTHNAME, value, nameof(CTHNAME)); } }
        /// <summary>
        /// The dispatch, receipt, remark and setup dates are nullable and read null when absent.
        /// </summary>
        private DateTime? _DDISPATCHDATE; public DateTime? DDISPATCHDATE { get { return _DDISPATCHDATE; } set { SetValue(ref _DDISPATCHDATE, value, nameof(DDISPATCHDATE)); } }
        /// <summary>
        /// DFROMDATE and DTODATE are non-nullable and default to DateTime.MinValue. Nothing here
        /// checks that the from date does not fall after the to date.
        /// </summary>
        private DateTime _DFROMDATE; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime? _DRECEIPTDATE; public DateTime? DRECEIPTDATE { get { return _DRECEIPTDATE; } set { SetValue(ref _DRECEIPTDATE, value, nameof(DRECEIPTDATE)); } }
        private DateTime? _DREJREMARKDATE; public DateTime? DREJREMARKDATE { get { return _DREJREMARKDATE; } set { SetValue(ref _DREJREMARKDATE, value, nameof(DREJREMARKDATE)); } }
        private DateTime? _DSETUPDATE; public DateTime? DSETUPDATE { get { return _DSETUPDATE; } set { SetValue(ref _DSETUPDATE, value, nameof(DSETUPDATE)); } }
        private DateTime _DTODATE; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
        /// <summary>
        /// HEADCAPTION is a plain string carried with the row and is not built from other members.
        /// </summary>
        private string _HEADCAPTION; public string HEADCAPTION { get { return _HEADCAPTION; } set { SetValue(ref _HEADCAPTION, value, nameof(HEADCAPTION)); } }
        /// <summary>
        /// NDEMATREJQTY and NDEMATREQQTY are nullable doubles that are never compared with each
        /// other. A requested 100 with 40 rejected is stored as two values, with no remainder
        /// computed.
        /// </summary>
        private double? _NDEMATREJQTY; public double? NDEMATREJQTY { get { return _NDEMATREJQTY; } set { SetValue(ref _NDEMATREJQTY, value, nameof(NDEMATREJQTY)); } }
        private double? _NDEMATREQQTY; public double? NDEMATREQQTY { get { return _NDEMATREQQTY; } set { SetValue(ref _NDEMATREQQTY, value, nameof(NDEMATREQQTY)); } }
        /// <summary>
        /// NDRNNUMBER is an int? here but a long in DematSC. Moving a DematSC value here needs an
        /// explicit cast, and numbers above int.MaxValue (2,147,483,647) do not fit.
        /// </summary>
        private int? _NDRNNUMBER; public int? NDRNNUMBER { get { return _NDRNNUMBER; } set { SetValue(ref _NDRNNUMBER, value, nameof(NDRNNUMBER)); } }
        private int? _NNOOFCERT; public int? NNOOFCERT { get { return _NNOOFCERT; } set { SetValue(ref _NNOOFCERT, value, nameof(NNOOFCERT)); } }
        /// <summary>
        /// The old and new received quantities, and the old and new totals, are four independent
        /// nullable doubles. No total is summed or compared in this class.
        /// </summary>
        private double? _NOLDRECDQTY; public double? NOLDRECDQTY { get { return _NOLDRECDQTY; } set { SetValue(ref _NOLDRECDQTY, value, nameof(NOLDRECDQTY)); } }
        private double? _NOLDTOTALRECDQTY; public double? NOLDTOTALRECDQTY { get { return _NOLDTOTALRECDQTY; } set { SetValue(ref _NOLDTOTALRECDQTY, value, nameof(NOLDTOTALRECDQTY)); } }
        private double? _NRECDQTY; public double? NRECDQTY { get { return _NRECDQTY; } set { SetValue(ref _NRECDQTY, value, nameof(NRECDQTY)); } }
        private double? _NTOTALRECDQTY; public double? NTOTALRECDQTY { get { return _NTOTALRECDQTY; } set { SetValue(ref _NTOTALRECDQTY, value, nameof(NTOTALRECDQTY)); } }
    }
}
