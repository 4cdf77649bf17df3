/*
 * One row of a report as ClientOpenCloseBLL fills it from the DAL's table.
 */

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// A row type keyed by branch code and name, with five numeric members, each set through the
    /// inherited SetValue.
    /// </summary>
    public class ClientStatusOpenCloseSC : ModelBase<ClientStatusOpenCloseSC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private int _NBEGIN; public int NBEGIN { get { return _NBEGIN; } set { SetValue(ref _NBEGIN, value, nameof(NBEGIN)); } }
        /// <summary>
        /// NOPENING and NCLOSING are nullable, while NBEGIN and NASONQTY are plain ints, so only
        /// the first two can be null. A sum over them needs GetValueOrDefault or a null check.
        /// </summary>
        private int? _NOPENING; public int? NOPENING { get { return _NOPENING; } set { SetValue(ref _NOPENING, value, nameof(NOPENING)); } }
        private int? _NCLOSING; public int? NCLOSING { get { return _NCLOSING; } set { SetValue(ref _NCLOSING, value, nameof(NCLOSING)); } }
        private int _NASONQTY; public int NASONQTY { get { return _NASONQTY; } set { SetValue(ref _NASONQTY, value, nameof(NASONQTY)); } }
        /// <summary>
        /// NHOLDINGVALUE is a double, so it can carry fractions but is subject to binary rounding.
        /// </summary>
        private double _NHOLDINGVALUE; public double NHOLDINGVALUE { get { return _NHOLDINGVALUE; } set { SetValue(ref _NHOLDINGVALUE, value, nameof(NHOLDINGVALUE)); } }
    }
}
