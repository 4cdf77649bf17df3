/*
 * One holding of the holding-type-wise report: client, ISIN, holding type, settlement, quantity,
 * rate, value and the client's status and codes.
 */
namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// A row of the holding-type-wise result. Each setter passes its backing field, the value and
    /// its nameof name to SetValue from ModelBase&lt;HoldingTypewiseDetailsSC&gt;, and each getter
    /// returns the field unchanged. Property names keep mixed casing, such as cgroupcode next to
    /// CBRANCHCODE, and nameof passes that exact casing, so anything that matches columns to
    /// properties by name must use the same casing.
    /// </summary>
    public class HoldingTypewiseDetailsSC : ModelBase<HoldingTypewiseDetailsSC>
    {
        /// <summary>
        /// This is a plain int, so an unset firm number reads as 0 rather than null.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CHOLDINGTYPEDESCRIPTION; public string CHOLDINGTYPEDESCRIPTION { get { return _CHOLDINGTYPEDESCRIPTION; } set { SetValue(ref _CHOLDINGTYPEDESCRIPTION, value, nameof(CHOLDINGTYPEDESCRIPTION)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CSETTLEMENTID; public string CSETTLEMENTID { get { return _CSETTLEMENTID; } set { SetValue(ref _CSETTLEMENTID, value, nameof(CSETTLEMENTID)); } }
        /// <summary>
        /// Quantity, rate and amount are non-nullable doubles that default to 0. NAMT is stored as
        /// set and is not worked out here from NHOLDINGQTY and NRATE: with 100 units at 12.5, the
        /// row holds 1250 only if the filler set it.
        /// </summary>
        private double _NHOLDINGQTY; public double NHOLDINGQTY { get { return _NHOLDINGQTY; } set { SetValue(ref _NHOLDINGQTY, value, nameof(NHOLDINGQTY)); } }
        private double _NRATE; public double NRATE { get { return _NRATE; } set { SetValue(ref _NRATE, value, nameof(NRATE)); } }
        private double _NAMT; public double NAMT { get { return _NAMT; } set { SetValue(ref _NAMT, value, nameof(NAMT)); } }
        private string _CSECURITYTYPEDESCRIPTION; public string CSECURITYTYPEDESCRIPTION { get { return _CSECURITYTYPEDESCRIPTION; } set { SetValue(ref _CSECURITYTYPEDESCRIPTION, value, nameof(CSECURITYTYPEDESCRIPTION)); } }
        private string _cisinlisteddescription; public string cisinlisteddescription { get { return _cisinlisteddescription; } set { SetValue(ref _cisinlisteddescription, value, nameof(cisinlisteddescription)); } }
        /// <summary>
        /// Four status and category strings sit side by side, and the class draws no link between
        /// CSTATUS, CSUBSTATUS and CCLIENTSTATUS.
        /// </summary>
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        private string _CSUBSTATUS; public string CSUBSTATUS { get { return _CSUBSTATUS; } set { SetValue(ref _CSUBSTATUS, value, nameof(CSUBSTATUS)); } }
        private string _CCUSTOMERCATEGORY; public string CCUSTOMERCATEGORY { get { return _CCUSTOMERCATEGORY; } set { SetValue(ref _CCUSTOMERCATEGORY, value, nameof(CCUSTOMERCATEGORY)); } }
        private string _CCLIENTSTATUS; public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, nameof(CCLIENTSTATUS)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _cgroupcode; public string cgroupcode { get { return _cgroupcode; } set { SetValue(ref _cgroupcode, value, nameof(cgroupcode)); } }
        /// <summary>
        /// Like every string here, this stays null until set, and no format is checked for it or
        /// for cClientPOA.
        /// </summary>
        private string _citpannumber; public string citpannumber { get { return _citpannumber; } set { SetValue(ref _citpannumber, value, nameof(citpannumber)); } }
        private string _cClientPOA; public string cClientPOA { get { return _cClientPOA; } set { SetValue(ref _cClientPOA, value, nameof(cClientPOA)); } }
    }
}
