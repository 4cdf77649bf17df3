/*
 * One BO of an imported BSDA billing file: whether BSDA charges are ignored, import status, remarks and the
 * client status.
 */
namespace BelmeRa.Model.Import
{
    public class ImportBSDABLNGSC : ImportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CIGNOREBSDACHARGES; public string CIGNOREBSDACHARGES { get { return _CIGNOREBSDACHARGES; } set { SetValue(ref _CIGNOREBSDACHARGES, value, nameof(CIGNOREBSDACHARGES)); } }
        private string _CCLIENTSTATUS; public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, nameof(CCLIENTSTATUS)); } }
    }
}
