/*
 * One row of a report as DematRegisterBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type for the demat register report. It derives from
    /// ModelBase&lt;ReportDematRegisterSC&gt; and sets all twenty-one fields through the inherited
    /// SetValue.
    /// </summary>
    public class ReportDematRegisterSC : ModelBase<ReportDematRegisterSC>
    {
        /// <summary>
        /// NFIRMNUMBER and NDEMATREQUESTNUMBER are int and default to 0.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        private int _NDEMATREQUESTNUMBER; public int NDEMATREQUESTNUMBER { get { return _NDEMATREQUESTNUMBER; } set { SetValue(ref _NDEMATREQUESTNUMBER, value, nameof(NDEMATREQUESTNUMBER)); } }
        /// <summary>
        /// The four quantities are double?, so null can stand for a missing figure as distinct from
        /// 0.
        /// </summary>
        private double? _NDEMATREQQTY; public double? NDEMATREQQTY { get { return _NDEMATREQQTY; } set { SetValue(ref _NDEMATREQQTY, value, nameof(NDEMATREQQTY)); } }
        private double? _NDEMATACCEPTEDQTY; public double? NDEMATACCEPTEDQTY { get { return _NDEMATACCEPTEDQTY; } set { SetValue(ref _NDEMATACCEPTEDQTY, value, nameof(NDEMATACCEPTEDQTY)); } }
        /// <summary>
        /// NPENDQTY is stored as given, not computed from the other quantities. With 100 requested,
        /// 60 accepted and 30 rejected, the class holds whatever pending value it receives, whether
        /// it is 10 or not.
        /// </summary>
        private double? _NPENDQTY; public double? NPENDQTY { get { return _NPENDQTY; } set { SetValue(ref _NPENDQTY, value, nameof(NPENDQTY)); } }
        private double? _NDEMATREJECTEDQTY; public double? NDEMATREJECTEDQTY { get { return _NDEMATREJECTEDQTY; } set { SetValue(ref _NDEMATREJECTEDQTY, value, nameof(NDEMATREJECTEDQTY)); } }
        /// <summary>
        /// All three dates are DateTime? here, while ReportDematAgeingSC keeps DDRNSETUPDATE
        /// non-nullable. Copying into that class therefore needs a null check or GetValueOrDefault.
        /// </summary>
        private DateTime? _DDRNSETUPDATE; public DateTime? DDRNSETUPDATE { get { return _DDRNSETUPDATE; } set { SetValue(ref _DDRNSETUPDATE, value, nameof(DDRNSETUPDATE)); } }
        private DateTime? _DCLOSEDATE; public DateTime? DCLOSEDATE { get { return _DCLOSEDATE; } set { SetValue(ref _DCLOSEDATE, value, nameof(DCLOSEDATE)); } }
        /// <summary>
        /// Ddateofreceipt keeps its mixed case, and nameof passes that exact spelling to SetValue.
        /// </summary>
        private DateTime? _Ddateofreceipt; public DateTime? Ddateofreceipt { get { return _Ddateofreceipt; } set { SetValue(ref _Ddateofreceipt, value, nameof(Ddateofreceipt)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CREJECTIONREASON; public string CREJECTIONREASON { get { return _CREJECTIONREASON; } set { SetValue(ref _CREJECTIONREASON, value, nameof(CREJECTIONREASON)); } }
        private string _CCLIENTSTATUS; public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, nameof(CCLIENTSTATUS)); } }
        /// <summary>
        /// CALLQTYFLAG is kept as a string, not a bool, so any value the source supplies is stored
        /// unchanged.
        /// </summary>
        private string _CALLQTYFLAG; public string CALLQTYFLAG { get { return _CALLQTYFLAG; } set { SetValue(ref _CALLQTYFLAG, value, nameof(CALLQTYFLAG)); } }
        /// <summary>
        /// CMAKER and CCHECKER are independent strings; this class does not check that they differ.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        /// <summary>
        /// NRTAID is double here, while ReportDematAgeingSC and ReportDestatAgeingSC hold it as
        /// int. Copying from here into those classes needs an explicit cast, which truncates any
        /// fraction.
        /// </summary>
        private double _NRTAID; public double NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        private string _CRTAFIRSTNAME; public string CRTAFIRSTNAME { get { return _CRTAFIRSTNAME; } set { SetValue(ref _CRTAFIRSTNAME, value, nameof(CRTAFIRSTNAME)); } }
    }
}
