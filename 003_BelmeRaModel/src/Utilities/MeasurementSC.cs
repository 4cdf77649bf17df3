/*
 * The layout of a label sheet: rows, columns, sizes and margins. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// The layout values are plain ints with no unit stated and no range check. A zero or negative
    /// count or size is stored as given.
    /// </summary>
    public class MeasurementSC : ModelBase<MeasurementSC>
    {
        /// <summary>
        /// CPRINTBOID is the only string property here.
        /// </summary>
        private string _CPRINTBOID; public string CPRINTBOID { get { return _CPRINTBOID; } set { SetValue(ref _CPRINTBOID, value, nameof(CPRINTBOID)); } }
        /// <summary>
        /// The column margin, which pairs with NROWMARGIN.
        /// </summary>
        private int _NCOLMARGIN; public int NCOLMARGIN { get { return _NCOLMARGIN; } set { SetValue(ref _NCOLMARGIN, value, nameof(NCOLMARGIN)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// The column count, which pairs with NLABELROWS.
        /// </summary>
        private int _NLABELCOLS; public int NLABELCOLS { get { return _NLABELCOLS; } set { SetValue(ref _NLABELCOLS, value, nameof(NLABELCOLS)); } }
        /// <summary>
        /// The label height, which pairs with NLABELWIDTH.
        /// </summary>
        private int _NLABELHEIGHT; public int NLABELHEIGHT { get { return _NLABELHEIGHT; } set { SetValue(ref _NLABELHEIGHT, value, nameof(NLABELHEIGHT)); } }
        private int _NLABELROWS; public int NLABELROWS { get { return _NLABELROWS; } set { SetValue(ref _NLABELROWS, value, nameof(NLABELROWS)); } }
        private int _NLABELWIDTH; public int NLABELWIDTH { get { return _NLABELWIDTH; } set { SetValue(ref _NLABELWIDTH, value, nameof(NLABELWIDTH)); } }
        private int _NROWMARGIN; public int NROWMARGIN { get { return _NROWMARGIN; } set { SetValue(ref _NROWMARGIN, value, nameof(NROWMARGIN)); } }
    }
}
