/*
 * One fee scheme on the basic services demat account charges screen.
 */
using System;

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Each setter passes the field by ref, the value and a nameof-built name to the base SetValue.
    /// The class holds a fee code with its description, a date range, an amount, and two pairs of
    /// from/to bounds.
    /// </summary>
    public class BSDAChargesDetailsSC : ModelBase<BSDAChargesDetailsSC>
    {
        private string _CSELECTFEECODE; public string CSELECTFEECODE { get { return _CSELECTFEECODE; } set { SetValue(ref _CSELECTFEECODE, value, nameof(CSELECTFEECODE)); } }
        private string _CSELECTFEEDESC; public string CSELECTFEEDESC { get { return _CSELECTFEEDESC; } set { SetValue(ref _CSELECTFEEDESC, value, nameof(CSELECTFEEDESC)); } }
        /// <summary>
        /// Both dates are non-nullable, so an unset bound reads DateTime.MinValue. The class does
        /// not check that DFROMDATE comes before DTODATE.
        /// </summary>
        private DateTime _DFROMDATE; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime _DTODATE; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
        private double _NAMCVALUE; public double NAMCVALUE { get { return _NAMCVALUE; } set { SetValue(ref _NAMCVALUE, value, nameof(NAMCVALUE)); } }
        /// <summary>
        /// The debt bounds are double?, so a missing debt limit stays null. The plain value bounds
        /// on either side read 0 when unset.
        /// </summary>
        private double? _NFROMDEBTVALUE; public double? NFROMDEBTVALUE { get { return _NFROMDEBTVALUE; } set { SetValue(ref _NFROMDEBTVALUE, value, nameof(NFROMDEBTVALUE)); } }
        private double _NFROMVALUE; public double NFROMVALUE { get { return _NFROMVALUE; } set { SetValue(ref _NFROMVALUE, value, nameof(NFROMVALUE)); } }
        private double? _NTODEBTVALUE; public double? NTODEBTVALUE { get { return _NTODEBTVALUE; } set { SetValue(ref _NTODEBTVALUE, value, nameof(NTODEBTVALUE)); } }
        private double _NTOVALUE; public double NTOVALUE { get { return _NTOVALUE; } set { SetValue(ref _NTOVALUE, value, nameof(NTOVALUE)); } }
    }
}
