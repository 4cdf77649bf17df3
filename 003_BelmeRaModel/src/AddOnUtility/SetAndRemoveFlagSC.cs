/*
 * One client whose flag can be set or removed, with its status details. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.AddOnUtility
{
    /// <summary>
    /// Fourteen values describe one client: thirteen strings that start as null and one nullable
    /// end date. No setter validates them or ties them together, so a row holds exactly what was
    /// put into it.
    /// </summary>
    public class SetAndRemoveFlagSC : ModelBase<SetAndRemoveFlagSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CPOAID; public string CPOAID { get { return _CPOAID; } set { SetValue(ref _CPOAID, value, nameof(CPOAID)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        private string _CDIGITALSTATUS; public string CDIGITALSTATUS { get { return _CDIGITALSTATUS; } set { SetValue(ref _CDIGITALSTATUS, value, nameof(CDIGITALSTATUS)); } }
        /// <summary>
        /// This lowercase name, and the three status names below, are passed to SetValue through
        /// nameof. The name string is therefore lowercase too, unlike the upper-case names of the
        /// other members.
        /// </summary>
        private string _cinternettradingclient; public string cinternettradingclient { get { return _cinternettradingclient; } set { SetValue(ref _cinternettradingclient, value, nameof(cinternettradingclient)); } }
        private string _CFINANCETRANSFER; public string CFINANCETRANSFER { get { return _CFINANCETRANSFER; } set { SetValue(ref _CFINANCETRANSFER, value, nameof(CFINANCETRANSFER)); } }
        /// <summary>
        /// Nullable, so a missing end date is null, as distinct from the DateTime.MinValue that a
        /// non-nullable date would default to.
        /// </summary>
        private DateTime? _DEFFECTIVEENDDATE; public DateTime? DEFFECTIVEENDDATE { get { return _DEFFECTIVEENDDATE; } set { SetValue(ref _DEFFECTIVEENDDATE, value, nameof(DEFFECTIVEENDDATE)); } }
        /// <summary>
        /// The product status, status and sub-status are three separate strings; changing one
        /// neither clears nor updates the others.
        /// </summary>
        private string _ccustomerproductstatus; public string ccustomerproductstatus { get { return _ccustomerproductstatus; } set { SetValue(ref _ccustomerproductstatus, value, nameof(ccustomerproductstatus)); } }
        private string _ccustomerstatus; public string ccustomerstatus { get { return _ccustomerstatus; } set { SetValue(ref _ccustomerstatus, value, nameof(ccustomerstatus)); } }
        private string _ccustomersubstatus; public string ccustomersubstatus { get { return _ccustomersubstatus; } set { SetValue(ref _ccustomersubstatus, value, nameof(ccustomersubstatus)); } }
    }
}
