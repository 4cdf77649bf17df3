/*
 * One branch of the branch master: code, name, address and contacts, region, status and
 * the activation and deactivation dates.
 */
using System;

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Each of the twenty-five properties stores through the base SetValue, using a nameof-built
    /// property name. All of the text fields are strings with no length or format check in this
    /// class.
    /// </summary>
    public class BranchMasterSC : ModelBase<BranchMasterSC>
    {
        /// <summary>
        /// The address is held as three free-text lines, followed by city, country, state and pin
        /// as separate strings.
        /// </summary>
        private string _CBRANCHADD1; public string CBRANCHADD1 { get { return _CBRANCHADD1; } set { SetValue(ref _CBRANCHADD1, value, nameof(CBRANCHADD1)); } }
        private string _CBRANCHADD2; public string CBRANCHADD2 { get { return _CBRANCHADD2; } set { SetValue(ref _CBRANCHADD2, value, nameof(CBRANCHADD2)); } }
        private string _CBRANCHADD3; public string CBRANCHADD3 { get { return _CBRANCHADD3; } set { SetValue(ref _CBRANCHADD3, value, nameof(CBRANCHADD3)); } }
        private string _CBRANCHCITY; public string CBRANCHCITY { get { return _CBRANCHCITY; } set { SetValue(ref _CBRANCHCITY, value, nameof(CBRANCHCITY)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHCOUNTRY; public string CBRANCHCOUNTRY { get { return _CBRANCHCOUNTRY; } set { SetValue(ref _CBRANCHCOUNTRY, value, nameof(CBRANCHCOUNTRY)); } }
        private string _CBRANCHEMAIL; public string CBRANCHEMAIL { get { return _CBRANCHEMAIL; } set { SetValue(ref _CBRANCHEMAIL, value, nameof(CBRANCHEMAIL)); } }
        private string _CBRANCHFAX; public string CBRANCHFAX { get { return _CBRANCHFAX; } set { SetValue(ref _CBRANCHFAX, value, nameof(CBRANCHFAX)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CBRANCHPHONE; public string CBRANCHPHONE { get { return _CBRANCHPHONE; } set { SetValue(ref _CBRANCHPHONE, value, nameof(CBRANCHPHONE)); } }
        private string _CBRANCHPIN; public string CBRANCHPIN { get { return _CBRANCHPIN; } set { SetValue(ref _CBRANCHPIN, value, nameof(CBRANCHPIN)); } }
        private string _CBRANCHSTATE; public string CBRANCHSTATE { get { return _CBRANCHSTATE; } set { SetValue(ref _CBRANCHSTATE, value, nameof(CBRANCHSTATE)); } }
        /// <summary>
        /// CBRANCHSTATUS and CBRSTATUS are two separate properties. Setting one does not change the
        /// other.
        /// </summary>
        private string _CBRANCHSTATUS; public string CBRANCHSTATUS { get { return _CBRANCHSTATUS; } set { SetValue(ref _CBRANCHSTATUS, value, nameof(CBRANCHSTATUS)); } }
        private string _CBRSTATUS; public string CBRSTATUS { get { return _CBRSTATUS; } set { SetValue(ref _CBRSTATUS, value, nameof(CBRSTATUS)); } }
        /// <summary>
        /// The contact person, designation and training fields are plain strings with no link to
        /// another master in this class.
        /// </summary>
        private string _CCONTACTPERSON; public string CCONTACTPERSON { get { return _CCONTACTPERSON; } set { SetValue(ref _CCONTACTPERSON, value, nameof(CCONTACTPERSON)); } }
        private string _CDESIGNATION; public string CDESIGNATION { get { return _CDESIGNATION; } set { SetValue(ref _CDESIGNATION, value, nameof(CDESIGNATION)); } }
        private string _CPERSONTRAINEDIN; public string CPERSONTRAINEDIN { get { return _CPERSONTRAINEDIN; } set { SetValue(ref _CPERSONTRAINEDIN, value, nameof(CPERSONTRAINEDIN)); } }
        private string _CREGIONCODE; public string CREGIONCODE { get { return _CREGIONCODE; } set { SetValue(ref _CREGIONCODE, value, nameof(CREGIONCODE)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// CTRDESC is stored as given; nothing here ties it to CPERSONTRAINEDIN.
        /// </summary>
        private string _CTRDESC; public string CTRDESC { get { return _CTRDESC; } set { SetValue(ref _CTRDESC, value, nameof(CTRDESC)); } }
        /// <summary>
        /// All three dates are DateTime?, so a branch that was never activated or deactivated keeps
        /// null instead of DateTime.MinValue.
        /// </summary>
        private DateTime? _DACTIVATEDATE; public DateTime? DACTIVATEDATE { get { return _DACTIVATEDATE; } set { SetValue(ref _DACTIVATEDATE, value, nameof(DACTIVATEDATE)); } }
        private DateTime? _DDEACTIVATEDATE; public DateTime? DDEACTIVATEDATE { get { return _DDEACTIVATEDATE; } set { SetValue(ref _DDEACTIVATEDATE, value, nameof(DDEACTIVATEDATE)); } }
        /// <summary>
        /// DDEACTIVATEDATEAC is its own property, independent of DDEACTIVATEDATE above.
        /// </summary>
        private DateTime? _DDEACTIVATEDATEAC; public DateTime? DDEACTIVATEDATEAC { get { return _DDEACTIVATEDATEAC; } set { SetValue(ref _DDEACTIVATEDATEAC, value, nameof(DDEACTIVATEDATEAC)); } }
        /// <summary>
        /// NDPID is a long, wider than the int firm number below. It holds values past int's limit
        /// of 2,147,483,647.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        /// <summary>
        /// The firm number is an int here, as it is in BSDAChargesSC and CMAccountMasterSC.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
