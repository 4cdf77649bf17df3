/*
 * One authorised signatory of a BO (or POA): name, number, type, scanned image and grid state.
 */
namespace BelmeRa.Model.Masters.Client
{
    public class BOAutorisedSignatorySC : ModelBase<BOAutorisedSignatorySC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CASNAME; public string CASNAME { get { return _CASNAME; } set { SetValue(ref _CASNAME, value, nameof(CASNAME)); } }
        private int _NASNUMBER; public int NASNUMBER { get { return _NASNUMBER; } set { SetValue(ref _NASNUMBER, value, nameof(NASNUMBER)); } }
        private string _CASSTATUSNEW; public string CASSTATUSNEW { get { return _CASSTATUSNEW; } set { SetValue(ref _CASSTATUSNEW, value, nameof(CASSTATUSNEW)); } }
        private string _CASSTATUSOLD; public string CASSTATUSOLD { get { return _CASSTATUSOLD; } set { SetValue(ref _CASSTATUSOLD, value, nameof(CASSTATUSOLD)); } }
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private byte[] _POAImageByte; public byte[] POAImageByte { get { return _POAImageByte; } set { SetValue(ref _POAImageByte, value, nameof(POAImageByte)); } }
        private int _NORDER; public int NORDER { get { return _NORDER; } set { SetValue(ref _NORDER, value, nameof(NORDER)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CTYPE; public string CTYPE { get { return _CTYPE; } set { SetValue(ref _CTYPE, value, nameof(CTYPE)); } }
        private string _CGridStateStatus; public string CGridStateStatus { get { return _CGridStateStatus; } set { SetValue(ref _CGridStateStatus, value, nameof(CGridStateStatus)); } }
    }
}
