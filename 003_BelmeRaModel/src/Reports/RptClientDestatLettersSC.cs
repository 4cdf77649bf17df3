/*
 * One line of a client destat letter (setup, rejection or confirmation): the request, the
 * client's address and contact lines, the security and registrar, and its place and serial in the batch.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Holds one letter line as get/set properties over private backing fields. Each getter returns
    /// its field, and each setter passes that field by ref, the new value and the property's nameof
    /// string to SetValue; the class names itself as ModelBase's type argument. Because nameof
    /// follows renames, the string stays in step with the property name, but each setter must still
    /// pair its own field with its own name, or a value would land in another property. No property
    /// here is computed from another, so every one holds only what was last assigned.
    /// </summary>
    public class RptClientDestatLettersSC : ModelBase<RptClientDestatLettersSC>
    {
        /// <summary>
        /// INDEX and NSERIALNO are separate ints, both 0 until set; nothing in this class keeps
        /// them in step.
        /// </summary>
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        private string _CCLIENTDPID; public string CCLIENTDPID { get { return _CCLIENTDPID; } set { SetValue(ref _CCLIENTDPID, value, nameof(CCLIENTDPID)); } }
        private string _CCLIENTID; public string CCLIENTID { get { return _CCLIENTID; } set { SetValue(ref _CCLIENTID, value, nameof(CCLIENTID)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// SPECIALINDEXFORSORT is a string here, while the remat line class holds an int under the
        /// same name; as strings, "10" sorts before "9", so any sort on this property orders by
        /// characters, not by number.
        /// </summary>
        private string _SPECIALINDEXFORSORT; public string SPECIALINDEXFORSORT { get { return _SPECIALINDEXFORSORT; } set { SetValue(ref _SPECIALINDEXFORSORT, value, nameof(SPECIALINDEXFORSORT)); } }
        private int _NDRNNUMBER; public int NDRNNUMBER { get { return _NDRNNUMBER; } set { SetValue(ref _NDRNNUMBER, value, nameof(NDRNNUMBER)); } }
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        /// <summary>
        /// NQUANTITY is a double, so it takes fractional quantities, and arithmetic on it follows
        /// binary floating point, where 0.1 + 0.2 is not exactly 0.3.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CFOLIONUMBER; public string CFOLIONUMBER { get { return _CFOLIONUMBER; } set { SetValue(ref _CFOLIONUMBER, value, nameof(CFOLIONUMBER)); } }
        /// <summary>
        /// NTRANSACTION and NSUBTRANSACTION are longs here, but the remat line class keeps
        /// NTRANSACTION as an int, so a value above 2,147,483,647 taken from this class does not
        /// fit in that one.
        /// </summary>
        private long _NTRANSACTION; public long NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private long _NSUBTRANSACTION; public long NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        /// <summary>
        /// Nullable, so an absent date reads as null; DENTRYDATE and DCLOSEDATE are plain DateTime
        /// and read as DateTime.MinValue when never set.
        /// </summary>
        private DateTime? _DLOCKINEXPIRYDATE; public DateTime? DLOCKINEXPIRYDATE { get { return _DLOCKINEXPIRYDATE; } set { SetValue(ref _DLOCKINEXPIRYDATE, value, nameof(DLOCKINEXPIRYDATE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        /// <summary>
        /// Non-nullable, so an unset entry date cannot be told apart from one that was set to
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        private int _NNOOFCERTIFICATES; public int NNOOFCERTIFICATES { get { return _NNOOFCERTIFICATES; } set { SetValue(ref _NNOOFCERTIFICATES, value, nameof(NNOOFCERTIFICATES)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CRTAFIRSTNAME; public string CRTAFIRSTNAME { get { return _CRTAFIRSTNAME; } set { SetValue(ref _CRTAFIRSTNAME, value, nameof(CRTAFIRSTNAME)); } }
        private string _CLOCKINSTATUS; public string CLOCKINSTATUS { get { return _CLOCKINSTATUS; } set { SetValue(ref _CLOCKINSTATUS, value, nameof(CLOCKINSTATUS)); } }
        private string _CSECURITYDESCRIPTION; public string CSECURITYDESCRIPTION { get { return _CSECURITYDESCRIPTION; } set { SetValue(ref _CSECURITYDESCRIPTION, value, nameof(CSECURITYDESCRIPTION)); } }
        /// <summary>
        /// The address and contact lines are separate strings, each null until set; C# string
        /// concatenation with + treats null as empty, so joining them adds nothing for a missing
        /// part instead of throwing.
        /// </summary>
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CCLIENTCITYPIN; public string CCLIENTCITYPIN { get { return _CCLIENTCITYPIN; } set { SetValue(ref _CCLIENTCITYPIN, value, nameof(CCLIENTCITYPIN)); } }
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CCLIENTFAXNO; public string CCLIENTFAXNO { get { return _CCLIENTFAXNO; } set { SetValue(ref _CCLIENTFAXNO, value, nameof(CCLIENTFAXNO)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
        private string _CCLIENTSHNAME; public string CCLIENTSHNAME { get { return _CCLIENTSHNAME; } set { SetValue(ref _CCLIENTSHNAME, value, nameof(CCLIENTSHNAME)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        /// <summary>
        /// CITPANNUMBERORIGNAL has its own backing field, so setting CITPANNUMBER leaves it
        /// unchanged, and the reverse is also true; CEMAILADDRESS and CEMAILADDRESSORIGNAL are kept
        /// apart the same way.
        /// </summary>
        private string _CITPANNUMBERORIGNAL; public string CITPANNUMBERORIGNAL { get { return _CITPANNUMBERORIGNAL; } set { SetValue(ref _CITPANNUMBERORIGNAL, value, nameof(CITPANNUMBERORIGNAL)); } }
        private string _CEMAILADDRESSBCC; public string CEMAILADDRESSBCC { get { return _CEMAILADDRESSBCC; } set { SetValue(ref _CEMAILADDRESSBCC, value, nameof(CEMAILADDRESSBCC)); } }
        private string _CEMAILADDRESSCC; public string CEMAILADDRESSCC { get { return _CEMAILADDRESSCC; } set { SetValue(ref _CEMAILADDRESSCC, value, nameof(CEMAILADDRESSCC)); } }
        private string _CEMAILADDRESSORIGNAL; public string CEMAILADDRESSORIGNAL { get { return _CEMAILADDRESSORIGNAL; } set { SetValue(ref _CEMAILADDRESSORIGNAL, value, nameof(CEMAILADDRESSORIGNAL)); } }
        /// <summary>
        /// NRRNNUMBER is a separate int from NDRNNUMBER; both read 0 until set.
        /// </summary>
        private int _NRRNNUMBER; public int NRRNNUMBER { get { return _NRRNNUMBER; } set { SetValue(ref _NRRNNUMBER, value, nameof(NRRNNUMBER)); } }
        /// <summary>
        /// NDEMATREJECTEDQTY is a double here but an int in the remat line class, so moving a value
        /// from this class into that one needs an explicit cast, which drops the fraction: 12.5
        /// becomes 12.
        /// </summary>
        private double _NDEMATREJECTEDQTY; public double NDEMATREJECTEDQTY { get { return _NDEMATREJECTEDQTY; } set { SetValue(ref _NDEMATREJECTEDQTY, value, nameof(NDEMATREJECTEDQTY)); } }
        private DateTime _DCLOSEDATE; public DateTime DCLOSEDATE { get { return _DCLOSEDATE; } set { SetValue(ref _DCLOSEDATE, value, nameof(DCLOSEDATE)); } }
        /// <summary>
        /// CDRNSTATUS, CREJECTIONREASON, CDPREMARKS and CREJECTIONCODE are free strings; this class
        /// checks none of them against a fixed set of values.
        /// </summary>
        private string _CDRNSTATUS; public string CDRNSTATUS { get { return _CDRNSTATUS; } set { SetValue(ref _CDRNSTATUS, value, nameof(CDRNSTATUS)); } }
        private string _CREJECTIONREASON; public string CREJECTIONREASON { get { return _CREJECTIONREASON; } set { SetValue(ref _CREJECTIONREASON, value, nameof(CREJECTIONREASON)); } }
        private string _CDPREMARKS; public string CDPREMARKS { get { return _CDPREMARKS; } set { SetValue(ref _CDPREMARKS, value, nameof(CDPREMARKS)); } }
        private string _CREJECTIONCODE; public string CREJECTIONCODE { get { return _CREJECTIONCODE; } set { SetValue(ref _CREJECTIONCODE, value, nameof(CREJECTIONCODE)); } }
        private int _NSERIALNO; public int NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
    }
}
