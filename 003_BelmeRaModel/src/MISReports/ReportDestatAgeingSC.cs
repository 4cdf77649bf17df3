/*
 * One row of a report as ReportAgeingAnalysisBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type for the ageing analysis. It derives from ModelBase&lt;ReportDestatAgeingSC&gt; and
    /// sets every field through the inherited SetValue.
    /// </summary>
    public class ReportDestatAgeingSC : ModelBase<ReportDestatAgeingSC>
    {
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        /// <summary>
        /// NDRNNUMBER is long here, so it accepts values above int.MaxValue (2,147,483,647), which
        /// the int field of the same name in ReportCourierSC cannot hold.
        /// </summary>
        private long _NDRNNUMBER; public long NDRNNUMBER { get { return _NDRNNUMBER; } set { SetValue(ref _NDRNNUMBER, value, nameof(NDRNNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// DDRNSETUPDATE is non-nullable and reads DateTime.MinValue if unset. DCLOSEDATE is
        /// DateTime? and stays null for a request that is still open.
        /// </summary>
        private DateTime _DDRNSETUPDATE; public DateTime DDRNSETUPDATE { get { return _DDRNSETUPDATE; } set { SetValue(ref _DDRNSETUPDATE, value, nameof(DDRNSETUPDATE)); } }
        private DateTime? _DCLOSEDATE; public DateTime? DCLOSEDATE { get { return _DCLOSEDATE; } set { SetValue(ref _DCLOSEDATE, value, nameof(DCLOSEDATE)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        /// <summary>
        /// NPENDDAYS is stored as given, not worked out from the dates above. For a setup on the
        /// 1st and a close on the 11th, this class neither fills in nor checks a value of 10.
        /// </summary>
        private int _NPENDDAYS; public int NPENDDAYS { get { return _NPENDDAYS; } set { SetValue(ref _NPENDDAYS, value, nameof(NPENDDAYS)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        private string _CRTAFIRSTNAME; public string CRTAFIRSTNAME { get { return _CRTAFIRSTNAME; } set { SetValue(ref _CRTAFIRSTNAME, value, nameof(CRTAFIRSTNAME)); } }
        /// <summary>
        /// CQTYMODE is a free string, and this class does not restrict its values.
        /// </summary>
        private string _CQTYMODE; public string CQTYMODE { get { return _CQTYMODE; } set { SetValue(ref _CQTYMODE, value, nameof(CQTYMODE)); } }
        /// <summary>
        /// The three quantities are plain double, defaulting to 0.0, unlike the double? fields of
        /// the same names in ReportDematRegisterSC. Copying from there into here needs a null
        /// check.
        /// </summary>
        private double _NDEMATREQQTY; public double NDEMATREQQTY { get { return _NDEMATREQQTY; } set { SetValue(ref _NDEMATREQQTY, value, nameof(NDEMATREQQTY)); } }
        private double _NDEMATACCEPTEDQTY; public double NDEMATACCEPTEDQTY { get { return _NDEMATACCEPTEDQTY; } set { SetValue(ref _NDEMATACCEPTEDQTY, value, nameof(NDEMATACCEPTEDQTY)); } }
        private double _NDEMATREJECTEDQTY; public double NDEMATREJECTEDQTY { get { return _NDEMATREJECTEDQTY; } set { SetValue(ref _NDEMATREJECTEDQTY, value, nameof(NDEMATREJECTEDQTY)); } }
        private string _CREJECTIONREASON; public string CREJECTIONREASON { get { return _CREJECTIONREASON; } set { SetValue(ref _CREJECTIONREASON, value, nameof(CREJECTIONREASON)); } }
        /// <summary>
        /// NNOOFCERTIFICATES is int and defaults to 0.
        /// </summary>
        private int _NNOOFCERTIFICATES; public int NNOOFCERTIFICATES { get { return _NNOOFCERTIFICATES; } set { SetValue(ref _NNOOFCERTIFICATES, value, nameof(NNOOFCERTIFICATES)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
    }
}
