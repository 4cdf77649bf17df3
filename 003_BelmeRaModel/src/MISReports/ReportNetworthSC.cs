/*
 * One row of a report as ReportNetworthBLL fills it from the DAL's table.
 */

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type of seven plain doubles: clear-member, promoter, bank and overall values,
    /// NHOLDPERCENTAGE, NHOLDINGVALUE and NPERHOLDTONETWORTH. Each reads 0 until set.
    /// </summary>
    public class ReportNetworthSC : ModelBase<ReportNetworthSC>
    {
        private double _NCLEARMEMBERVAL; public double NCLEARMEMBERVAL { get { return _NCLEARMEMBERVAL; } set { SetValue(ref _NCLEARMEMBERVAL, value, nameof(NCLEARMEMBERVAL)); } }
        private double _NPROMOTERVAL; public double NPROMOTERVAL { get { return _NPROMOTERVAL; } set { SetValue(ref _NPROMOTERVAL, value, nameof(NPROMOTERVAL)); } }
        private double _NBANKVAL; public double NBANKVAL { get { return _NBANKVAL; } set { SetValue(ref _NBANKVAL, value, nameof(NBANKVAL)); } }
        private double _NALLVAL; public double NALLVAL { get { return _NALLVAL; } set { SetValue(ref _NALLVAL, value, nameof(NALLVAL)); } }
        /// <summary>
        /// NHOLDPERCENTAGE and NPERHOLDTONETWORTH are stored figures, not computed here. Any
        /// relation to NHOLDINGVALUE or to the filter's nCompanynetworth comes from whatever fills
        /// the row.
        /// </summary>
        private double _NHOLDPERCENTAGE; public double NHOLDPERCENTAGE { get { return _NHOLDPERCENTAGE; } set { SetValue(ref _NHOLDPERCENTAGE, value, nameof(NHOLDPERCENTAGE)); } }
        private double _NHOLDINGVALUE; public double NHOLDINGVALUE { get { return _NHOLDINGVALUE; } set { SetValue(ref _NHOLDINGVALUE, value, nameof(NHOLDINGVALUE)); } }
        private double _NPERHOLDTONETWORTH; public double NPERHOLDTONETWORTH { get { return _NPERHOLDTONETWORTH; } set { SetValue(ref _NPERHOLDTONETWORTH, value, nameof(NPERHOLDTONETWORTH)); } }
    }
}
