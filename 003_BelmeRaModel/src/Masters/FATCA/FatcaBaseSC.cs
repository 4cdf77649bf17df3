/*
 * The FATCA details of one account as listed by the FATCA screen: the client, its type,
 * category, occupation and status.
 */
using System;

namespace BelmeRa.Model.Masters.FATCA
{
    /// <summary>
    /// Each row is flat: every value is set on its own through ModelBase's SetValue, and no
    /// property reads another. The type, status, category and occupation codes are therefore only
    /// as consistent with each other as whatever fills them.
    /// </summary>
    public class FatcaBaseSC : ModelBase<FatcaBaseSC>
    {
        /// <summary>
        /// CCHECKER and CMAKER hold two separate names for the same record. Nothing here stops both
        /// from holding the same value.
        /// </summary>
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCUSTOMERCATEGORY; public string CCUSTOMERCATEGORY { get { return _CCUSTOMERCATEGORY; } set { SetValue(ref _CCUSTOMERCATEGORY, value, nameof(CCUSTOMERCATEGORY)); } }
        private string _CCUSTOMEROCCUPATION; public string CCUSTOMEROCCUPATION { get { return _CCUSTOMEROCCUPATION; } set { SetValue(ref _CCUSTOMEROCCUPATION, value, nameof(CCUSTOMEROCCUPATION)); } }
        private string _CCUSTOMEROCCUPATIONTYPE; public string CCUSTOMEROCCUPATIONTYPE { get { return _CCUSTOMEROCCUPATIONTYPE; } set { SetValue(ref _CCUSTOMEROCCUPATIONTYPE, value, nameof(CCUSTOMEROCCUPATIONTYPE)); } }
        private string _CCUSTOMERPRODUCTSTATUS; public string CCUSTOMERPRODUCTSTATUS { get { return _CCUSTOMERPRODUCTSTATUS; } set { SetValue(ref _CCUSTOMERPRODUCTSTATUS, value, nameof(CCUSTOMERPRODUCTSTATUS)); } }
        /// <summary>
        /// Status, sub-status and product status are three independent strings. The class attaches
        /// no meaning to any of their values.
        /// </summary>
        private string _CCUSTOMERSTATUS; public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
        private string _CCUSTOMERSUBSTATUS; public string CCUSTOMERSUBSTATUS { get { return _CCUSTOMERSUBSTATUS; } set { SetValue(ref _CCUSTOMERSUBSTATUS, value, nameof(CCUSTOMERSUBSTATUS)); } }
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        private string _CENTRYMODE; public string CENTRYMODE { get { return _CENTRYMODE; } set { SetValue(ref _CENTRYMODE, value, nameof(CENTRYMODE)); } }
        /// <summary>
        /// CFREEZACCOUNT is a string, not a bool, so whatever flag text is loaded passes through
        /// unchanged.
        /// </summary>
        private string _CFREEZACCOUNT; public string CFREEZACCOUNT { get { return _CFREEZACCOUNT; } set { SetValue(ref _CFREEZACCOUNT, value, nameof(CFREEZACCOUNT)); } }
        private string _CGENDER; public string CGENDER { get { return _CGENDER; } set { SetValue(ref _CGENDER, value, nameof(CGENDER)); } }
        /// <summary>
        /// There are up to three PAN numbers, one for each suffix 1 to 3. NHOLDERS is set
        /// separately and is not derived from how many of these are filled, so a record with
        /// NHOLDERS 2 can still carry a third PAN.
        /// </summary>
        private string _CITPANNUMBER1; public string CITPANNUMBER1 { get { return _CITPANNUMBER1; } set { SetValue(ref _CITPANNUMBER1, value, nameof(CITPANNUMBER1)); } }
        private string _CITPANNUMBER2; public string CITPANNUMBER2 { get { return _CITPANNUMBER2; } set { SetValue(ref _CITPANNUMBER2, value, nameof(CITPANNUMBER2)); } }
        private string _CITPANNUMBER3; public string CITPANNUMBER3 { get { return _CITPANNUMBER3; } set { SetValue(ref _CITPANNUMBER3, value, nameof(CITPANNUMBER3)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CNATIONALITY; public string CNATIONALITY { get { return _CNATIONALITY; } set { SetValue(ref _CNATIONALITY, value, nameof(CNATIONALITY)); } }
        private string _CNATIONDESCRIPTION; public string CNATIONDESCRIPTION { get { return _CNATIONDESCRIPTION; } set { SetValue(ref _CNATIONDESCRIPTION, value, nameof(CNATIONDESCRIPTION)); } }
        /// <summary>
        /// Both dates are non-nullable DateTime. An account that has only one of them, such as a
        /// date of birth with no date of incorporation, reads DateTime.MinValue for the other
        /// rather than null, so a reader has to treat MinValue as empty.
        /// </summary>
        private DateTime _DDATEOFBIRTH; public DateTime DDATEOFBIRTH { get { return _DDATEOFBIRTH; } set { SetValue(ref _DDATEOFBIRTH, value, nameof(DDATEOFBIRTH)); } }
        private DateTime _DDATEOFINCORPORATION; public DateTime DDATEOFINCORPORATION { get { return _DDATEOFINCORPORATION; } set { SetValue(ref _DDATEOFINCORPORATION, value, nameof(DDATEOFINCORPORATION)); } }
        /// <summary>
        /// NDPID is long and NHOLDERS is int, and both read 0 when unset.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private int _NHOLDERS; public int NHOLDERS { get { return _NHOLDERS; } set { SetValue(ref _NHOLDERS, value, nameof(NHOLDERS)); } }
        /// <summary>
        /// The property is spelled CCLIENTTPYE. Anything that binds or maps it by name must use
        /// this exact spelling.
        /// </summary>
        private string _CCLIENTTPYE; public string CCLIENTTPYE { get { return _CCLIENTTPYE; } set { SetValue(ref _CCLIENTTPYE, value, nameof(CCLIENTTPYE)); } }
    }
}
