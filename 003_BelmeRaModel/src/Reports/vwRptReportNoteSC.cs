/*
 * A note printed at the foot of a report: its code and firm.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// The notes are six separate strings rather than a collection, so showing another note line
    /// means adding a property here.
    /// </summary>
    public class vwRptReportNoteSC : ModelBase<vwRptReportNoteSC>
    {
        /// <summary>
        /// Each note line is a string that stays null until set, so a report printing all six meets
        /// nulls for any line left empty.
        /// </summary>
        private string _cNotes1; public string cNotes1 { get { return _cNotes1; } set { SetValue(ref _cNotes1, value, nameof(cNotes1)); } }
        private string _cNotes2; public string cNotes2 { get { return _cNotes2; } set { SetValue(ref _cNotes2, value, nameof(cNotes2)); } }
        private string _cNotes3; public string cNotes3 { get { return _cNotes3; } set { SetValue(ref _cNotes3, value, nameof(cNotes3)); } }
        private string _cNotes4; public string cNotes4 { get { return _cNotes4; } set { SetValue(ref _cNotes4, value, nameof(cNotes4)); } }
        private string _cNotes5; public string cNotes5 { get { return _cNotes5; } set { SetValue(ref _cNotes5, value, nameof(cNotes5)); } }
        private string _cNotes6; public string cNotes6 { get { return _cNotes6; } set { SetValue(ref _cNotes6, value, nameof(cNotes6)); } }
        /// <summary>
        /// nCode and nFirmnumber are ints and read 0 until set, so a note object never loaded has
        /// code 0 and firm 0.
        /// </summary>
        private int _nCode; public int nCode { get { return _nCode; } set { SetValue(ref _nCode, value, nameof(nCode)); } }
        private int _nFirmnumber; public int nFirmnumber { get { return _nFirmnumber; } set { SetValue(ref _nFirmnumber, value, nameof(nFirmnumber)); } }
    }
}
