/*
 * One client compared with its back-office (LD) account: codes, names and status. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// The properties keep their lower-case names as they stand, and every one is a string,
    /// including cldFirmNumber. Each write passes through SetValue with the nameof name.
    /// </summary>
    public class ClientAccountVerifySC : ModelBase<ClientAccountVerifySC>
    {
        private string _cclientboid; public string cclientboid { get { return _cclientboid; } set { SetValue(ref _cclientboid, value, nameof(cclientboid)); } }
        private string _cclientname; public string cclientname { get { return _cclientname; } set { SetValue(ref _cclientname, value, nameof(cclientname)); } }
        /// <summary>
        /// cldFirmNumber is a string, while the other classes here hold NFIRMNUMBER as an int, so
        /// comparing the two needs a conversion; as text "07" does not equal "7".
        /// </summary>
        private string _cldFirmNumber; public string cldFirmNumber { get { return _cldFirmNumber; } set { SetValue(ref _cldFirmNumber, value, nameof(cldFirmNumber)); } }
        private string _ccdslldclientcode; public string ccdslldclientcode { get { return _ccdslldclientcode; } set { SetValue(ref _ccdslldclientcode, value, nameof(ccdslldclientcode)); } }
        private string _cldclientcode; public string cldclientcode { get { return _cldclientcode; } set { SetValue(ref _cldclientcode, value, nameof(cldclientcode)); } }
        private string _cldclientname; public string cldclientname { get { return _cldclientname; } set { SetValue(ref _cldclientname, value, nameof(cldclientname)); } }
        /// <summary>
        /// cstatus and cldactive are free strings; this class enforces no set of allowed values.
        /// </summary>
        private string _cstatus; public string cstatus { get { return _cstatus; } set { SetValue(ref _cstatus, value, nameof(cstatus)); } }
        private string _cldactive; public string cldactive { get { return _cldactive; } set { SetValue(ref _cldactive, value, nameof(cldactive)); } }
    }
}
