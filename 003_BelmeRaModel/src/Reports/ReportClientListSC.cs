/*
 * One client picked for a printed bill or statement run: identity, address and the mail/print options.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Each of the twelve properties follows one pattern. The getter returns its private field. The
    /// setter passes that field by ref, the new value and the property's nameof string to SetValue
    /// from ModelBase, and the class names itself as ModelBase's type argument. Writing a backing
    /// field directly skips SetValue.
    /// </summary>
    public class ReportClientListSC : ModelBase<ReportClientListSC>
    {
        private string _ADDRESS; public string ADDRESS { get { return _ADDRESS; } set { SetValue(ref _ADDRESS, value, nameof(ADDRESS)); } }
        private string _BOID; public string BOID { get { return _BOID; } set { SetValue(ref _BOID, value, nameof(BOID)); } }
        private string _BRANCHCODE; public string BRANCHCODE { get { return _BRANCHCODE; } set { SetValue(ref _BRANCHCODE, value, nameof(BRANCHCODE)); } }
        /// <summary>
        /// The lower-case name stands as written, and nameof hands exactly that spelling to
        /// SetValue, so renaming the property changes the string as well.
        /// </summary>
        private string _cclientgstno; public string cclientgstno { get { return _cclientgstno; } set { SetValue(ref _cclientgstno, value, nameof(cclientgstno)); } }
        private string _cclientservicestate; public string cclientservicestate { get { return _cclientservicestate; } set { SetValue(ref _cclientservicestate, value, nameof(cclientservicestate)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CEMAILADDRESSBCC; public string CEMAILADDRESSBCC { get { return _CEMAILADDRESSBCC; } set { SetValue(ref _CEMAILADDRESSBCC, value, nameof(CEMAILADDRESSBCC)); } }
        private string _CEMAILADDRESSCC; public string CEMAILADDRESSCC { get { return _CEMAILADDRESSCC; } set { SetValue(ref _CEMAILADDRESSCC, value, nameof(CEMAILADDRESSCC)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private string _CLIENTNAME; public string CLIENTNAME { get { return _CLIENTNAME; } set { SetValue(ref _CLIENTNAME, value, nameof(CLIENTNAME)); } }
        /// <summary>
        /// An int, so an unset firm number reads 0.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// SrNo is only stored here and stays 0 until a caller sets it, so numbering the picked
        /// rows is up to whoever fills the list.
        /// </summary>
        private int _SrNo; public int SrNo { get { return _SrNo; } set { SetValue(ref _SrNo, value, nameof(SrNo)); } }
    }
}
