/*
 * One row of a report as ReportCourierBLL fills it from the DAL's table.
 */

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// List row for the courier report: a firm number, a DRF number and a courier's code and name.
    /// It derives from ModelBase&lt;ReportCourierListSC&gt;.
    /// </summary>
    public class ReportCourierListSC : ModelBase<ReportCourierListSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// CDRFNUMBER is a string, the same type as cDrfnumberFrom, cDrfnumberTo and CDRFNO on
        /// ReportCourierParamSC.
        /// </summary>
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        private string _CCOURIERCODE; public string CCOURIERCODE { get { return _CCOURIERCODE; } set { SetValue(ref _CCOURIERCODE, value, nameof(CCOURIERCODE)); } }
        private string _CCOURIERNAME; public string CCOURIERNAME { get { return _CCOURIERNAME; } set { SetValue(ref _CCOURIERNAME, value, nameof(CCOURIERNAME)); } }
    }
}
