/*
 * One row of a report as ReportDematAgeingBLL fills it from the DAL's table.
 */

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Per-security detail row for a DRF. It derives from ModelBase&lt;ReportDRFDematDetailSC&gt;
    /// and sets every field through the inherited SetValue.
    /// </summary>
    public class ReportDRFDematDetailSC : ModelBase<ReportDRFDematDetailSC>
    {
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CREJECTIONREASON; public string CREJECTIONREASON { get { return _CREJECTIONREASON; } set { SetValue(ref _CREJECTIONREASON, value, nameof(CREJECTIONREASON)); } }
        private string _CSECURITYDESCRIPTION; public string CSECURITYDESCRIPTION { get { return _CSECURITYDESCRIPTION; } set { SetValue(ref _CSECURITYDESCRIPTION, value, nameof(CSECURITYDESCRIPTION)); } }
        /// <summary>
        /// All four counts are int and default to 0. ReportDematRegisterSC holds NDEMATREQQTY,
        /// NDEMATACCEPTEDQTY and NDEMATREJECTEDQTY as double?, so copying from there into here
        /// needs a null check and a cast.
        /// </summary>
        private int _NNOOFCERTIFICATES; public int NNOOFCERTIFICATES { get { return _NNOOFCERTIFICATES; } set { SetValue(ref _NNOOFCERTIFICATES, value, nameof(NNOOFCERTIFICATES)); } }
        /// <summary>
        /// Nothing here ties the accepted and rejected quantities to the requested one. For
        /// example, 100 requested with 60 accepted and 40 rejected adds up, but a row holding 100,
        /// 60 and 10 is accepted just as well.
        /// </summary>
        private int _NDEMATACCEPTEDQTY; public int NDEMATACCEPTEDQTY { get { return _NDEMATACCEPTEDQTY; } set { SetValue(ref _NDEMATACCEPTEDQTY, value, nameof(NDEMATACCEPTEDQTY)); } }
        private int _NDEMATREQQTY; public int NDEMATREQQTY { get { return _NDEMATREQQTY; } set { SetValue(ref _NDEMATREQQTY, value, nameof(NDEMATREQQTY)); } }
        private int _NDEMATREJECTEDQTY; public int NDEMATREJECTEDQTY { get { return _NDEMATREJECTEDQTY; } set { SetValue(ref _NDEMATREJECTEDQTY, value, nameof(NDEMATREJECTEDQTY)); } }
    }
}
