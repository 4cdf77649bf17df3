/*
 * A power-of-attorney signature of a client's holder: BO id, holder number, POA and master POA ids,
 * account name and the scanned image.
 */
namespace BelmeRa.Model
{
    public class POASignatureSC : ModelBase<POASignatureSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private int _NHOLDER; public int NHOLDER { get { return _NHOLDER; } set { SetValue(ref _NHOLDER, value, nameof(NHOLDER)); } }
        private string _CPOAID; public string CPOAID { get { return _CPOAID; } set { SetValue(ref _CPOAID, value, nameof(CPOAID)); } }
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private byte[] _PSCANNEDIMAGE; public byte[] PSCANNEDIMAGE { get { return _PSCANNEDIMAGE; } set { SetValue(ref _PSCANNEDIMAGE, value, nameof(PSCANNEDIMAGE)); } }
    }
}
