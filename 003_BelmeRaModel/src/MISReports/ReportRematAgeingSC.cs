/*
 * One row of a report as ReportAgeingAnalysisBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type with CRRFNUMBER and NRRNNUMBER identifiers, client and instrument columns, setup
    /// and close dates, a pending-day count, NRTAID and its name, a quantity mode with three
    /// quantities, a rejection reason, a certificate count, and maker and checker names.
    /// </summary>
    public class ReportRematAgeingSC : ModelBase<ReportRematAgeingSC>
    {
        private string _CRRFNUMBER; public string CRRFNUMBER { get { return _CRRFNUMBER; } set { SetValue(ref _CRRFNUMBER, value, nameof(CRRFNUMBER)); } }
        /// <summary>
        /// NRRNNUMBER is a long, separate from the text CRRFNUMBER above; the type does not relate
        /// the two.
        /// </summary>
        private long _NRRNNUMBER; public long NRRNNUMBER { get { return _NRRNNUMBER; } set { SetValue(ref _NRRNNUMBER, value, nameof(NRRNNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// DRRNSETUPDATE is non-nullable and reads DateTime.MinValue when unset, while DCLOSEDATE
        /// below is nullable, so a row can carry no close date at all.
        /// </summary>
        private DateTime _DRRNSETUPDATE; public DateTime DRRNSETUPDATE { get { return _DRRNSETUPDATE; } set { SetValue(ref _DRRNSETUPDATE, value, nameof(DRRNSETUPDATE)); } }
        private DateTime? _DCLOSEDATE; public DateTime? DCLOSEDATE { get { return _DCLOSEDATE; } set { SetValue(ref _DCLOSEDATE, value, nameof(DCLOSEDATE)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        /// <summary>
        /// NPENDDAYS is a stored int, not computed here from the setup and close dates, so it shows
        /// whatever count was assigned.
        /// </summary>
        private int _NPENDDAYS; public int NPENDDAYS { get { return _NPENDDAYS; } set { SetValue(ref _NPENDDAYS, value, nameof(NPENDDAYS)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        private string _CRTAFIRSTNAME; public string CRTAFIRSTNAME { get { return _CRTAFIRSTNAME; } set { SetValue(ref _CRTAFIRSTNAME, value, nameof(CRTAFIRSTNAME)); } }
        /// <summary>
        /// CQTYMODE is text, and the type does not check it against the three quantities that
        /// follow.
        /// </summary>
        private string _CQTYMODE; public string CQTYMODE { get { return _CQTYMODE; } set { SetValue(ref _CQTYMODE, value, nameof(CQTYMODE)); } }
        /// <summary>
        /// NREMATREQQTY, NREMATACCEPTEDQTY and NREMATREJECTEDQTY are independent doubles set one by
        /// one. A row can hold, say, 100 requested with 60 accepted and 30 rejected, because
        /// nothing here ties them together.
        /// </summary>
        private double _NREMATREQQTY; public double NREMATREQQTY { get { return _NREMATREQQTY; } set { SetValue(ref _NREMATREQQTY, value, nameof(NREMATREQQTY)); } }
        private double _NREMATACCEPTEDQTY; public double NREMATACCEPTEDQTY { get { return _NREMATACCEPTEDQTY; } set { SetValue(ref _NREMATACCEPTEDQTY, value, nameof(NREMATACCEPTEDQTY)); } }
        private double _NREMATREJECTEDQTY; public double NREMATREJECTEDQTY { get { return _NREMATREJECTEDQTY; } set { SetValue(ref _NREMATREJECTEDQTY, value, nameof(NREMATREJECTEDQTY)); } }
        private string _CREJECTIONREASON; public string CREJECTIONREASON { get { return _CREJECTIONREASON; } set { SetValue(ref _CREJECTIONREASON, value, nameof(CREJECTIONREASON)); } }
        /// <summary>
        /// NNOOFCERTIFICATES is an int and reads 0 when unset.
        /// </summary>
        private int _NNOOFCERTIFICATES; public int NNOOFCERTIFICATES { get { return _NNOOFCERTIFICATES; } set { SetValue(ref _NNOOFCERTIFICATES, value, nameof(NNOOFCERTIFICATES)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
    }
}
