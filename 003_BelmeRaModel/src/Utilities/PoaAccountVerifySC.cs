/*
 * One client's POA compared with its back-office (LD) account. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// Names mix lower, camel and upper case (cldFirmNumber, CDDPIFLAG). nameof hands each one to
    /// SetValue as it stands, so code that finds properties by name must match the case exactly.
    /// </summary>
    public class PoaAccountVerifySC : ModelBase<PoaAccountVerifySC>
    {
        private string _cclientboid; public string cclientboid { get { return _cclientboid; } set { SetValue(ref _cclientboid, value, nameof(cclientboid)); } }
        private string _cclientname; public string cclientname { get { return _cclientname; } set { SetValue(ref _cclientname, value, nameof(cclientname)); } }
        /// <summary>
        /// The POA status code; its text is in cpoastatusdesc.
        /// </summary>
        private string _cpoastatus; public string cpoastatus { get { return _cpoastatus; } set { SetValue(ref _cpoastatus, value, nameof(cpoastatus)); } }
        private string _cpoastatusdesc; public string cpoastatusdesc { get { return _cpoastatusdesc; } set { SetValue(ref _cpoastatusdesc, value, nameof(cpoastatusdesc)); } }
        /// <summary>
        /// The firm number is a string here, unlike the int NFIRMNUMBER used by the other models.
        /// </summary>
        private string _cldFirmNumber; public string cldFirmNumber { get { return _cldFirmNumber; } set { SetValue(ref _cldFirmNumber, value, nameof(cldFirmNumber)); } }
        /// <summary>
        /// Two client codes, ccdslldclientcode and cldclientcode, are set independently; nothing
        /// here checks that they agree.
        /// </summary>
        private string _ccdslldclientcode; public string ccdslldclientcode { get { return _ccdslldclientcode; } set { SetValue(ref _ccdslldclientcode, value, nameof(ccdslldclientcode)); } }
        private string _cldclientcode; public string cldclientcode { get { return _cldclientcode; } set { SetValue(ref _cldclientcode, value, nameof(cldclientcode)); } }
        /// <summary>
        /// The back-office client name is kept apart from cclientname.
        /// </summary>
        private string _cldclientname; public string cldclientname { get { return _cldclientname; } set { SetValue(ref _cldclientname, value, nameof(cldclientname)); } }
        /// <summary>
        /// The power-of-attorney value as a string; no allowed values are enforced.
        /// </summary>
        private string _cpowerofattorney; public string cpowerofattorney { get { return _cpowerofattorney; } set { SetValue(ref _cpowerofattorney, value, nameof(cpowerofattorney)); } }
        private string _cldstatus; public string cldstatus { get { return _cldstatus; } set { SetValue(ref _cldstatus, value, nameof(cldstatus)); } }
        /// <summary>
        /// CDDPIFLAG and CCDSLDDPIPOA are free strings with no constraint in this class.
        /// </summary>
        private string _CDDPIFLAG; public string CDDPIFLAG { get { return _CDDPIFLAG; } set { SetValue(ref _CDDPIFLAG, value, nameof(CDDPIFLAG)); } }
        private string _CCDSLDDPIPOA; public string CCDSLDDPIPOA { get { return _CCDSLDDPIPOA; } set { SetValue(ref _CCDSLDDPIPOA, value, nameof(CCDSLDDPIPOA)); } }
    }
}
