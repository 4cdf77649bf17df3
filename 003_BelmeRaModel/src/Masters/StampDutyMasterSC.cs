/*
 * One stamp duty rate of a fee code between two dates.
 */

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Holds one stamp duty rate of a fee code as bindable properties. Each setter passes its
    /// backing field by reference, the new value and the property's own name (from nameof) to
    /// ModelBase's SetValue. DFROMDATE and DTODATE are strings, so comparing or sorting them
    /// follows text order unless a caller parses them first. NSTAMPDUTY is nullable and reads as
    /// null until set, while NSTAMPDUTYDEB and NSTAMPDUTYGOV read as 0.0.
    /// </summary>
    public class StampDutyMasterSC : ModelBase<StampDutyMasterSC>
    {
        private string _CDPFEESDESCRIPTION; public string CDPFEESDESCRIPTION { get { return _CDPFEESDESCRIPTION; } set { SetValue(ref _CDPFEESDESCRIPTION, value, nameof(CDPFEESDESCRIPTION)); } }
        private string _DFROMDATE; public string DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private string _DTODATE; public string DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        private double? _NSTAMPDUTY; public double? NSTAMPDUTY { get { return _NSTAMPDUTY; } set { SetValue(ref _NSTAMPDUTY, value, nameof(NSTAMPDUTY)); } }
        private double _NSTAMPDUTYDEB; public double NSTAMPDUTYDEB { get { return _NSTAMPDUTYDEB; } set { SetValue(ref _NSTAMPDUTYDEB, value, nameof(NSTAMPDUTYDEB)); } }
        private double _NSTAMPDUTYGOV; public double NSTAMPDUTYGOV { get { return _NSTAMPDUTYGOV; } set { SetValue(ref _NSTAMPDUTYGOV, value, nameof(NSTAMPDUTYGOV)); } }
    }
}
