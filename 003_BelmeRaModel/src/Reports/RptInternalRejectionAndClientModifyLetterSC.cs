/*
 * One line of an internal rejection or client modification letter: the client and address lines,
 * the rejected instruction or the changed value, and its place in the batch.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Every property in this class stores its value through the inherited SetValue, passing its
    /// backing field by reference and its own name from nameof, so a renamed property passes its
    /// new name automatically. A property added here should follow the same pattern so it goes
    /// through the same base logic. The class has no logic of its own, so any field the loading
    /// code leaves unset keeps its default: null for strings, 0 for numbers and DateTime.MinValue
    /// for dates.
    /// </summary>
    public class RptInternalRejectionAndClientModifyLetterSC : ModelBase<RptInternalRejectionAndClientModifyLetterSC>
    {
        /// <summary>
        /// INDEX is a plain int with no check in the setter, so duplicates, gaps or negatives are
        /// kept as given. Its default of 0 cannot be told apart from a row that was explicitly
        /// numbered 0.
        /// </summary>
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        /// <summary>
        /// CCLIENTBOID and the name and address fields that follow are independent strings. Nothing
        /// here ties them together or checks that a row's address belongs to its client. An address
        /// line that is never set stays null rather than an empty string.
        /// </summary>
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTCITYPIN; public string CCLIENTCITYPIN { get { return _CCLIENTCITYPIN; } set { SetValue(ref _CCLIENTCITYPIN, value, nameof(CCLIENTCITYPIN)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CCLIENTFAXNO; public string CCLIENTFAXNO { get { return _CCLIENTFAXNO; } set { SetValue(ref _CCLIENTFAXNO, value, nameof(CCLIENTFAXNO)); } }
        /// <summary>
        /// The three email fields are stored as given with no format check, and each is null when
        /// the loading code supplies none.
        /// </summary>
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CEMAILADDRESSCC; public string CEMAILADDRESSCC { get { return _CEMAILADDRESSCC; } set { SetValue(ref _CEMAILADDRESSCC, value, nameof(CEMAILADDRESSCC)); } }
        private string _CEMAILADDRESSBCC; public string CEMAILADDRESSBCC { get { return _CEMAILADDRESSBCC; } set { SetValue(ref _CEMAILADDRESSBCC, value, nameof(CEMAILADDRESSBCC)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// CBRANCHCODE and CBRANCHNAME are stored apart from CBRANCHCODE1 and CBRANCHNAME1 further
        /// down, and the class has no code that links the two pairs.
        /// </summary>
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        /// <summary>
        /// DREJECTDATE is a non-nullable DateTime, so a row whose date is never set reads
        /// DateTime.MinValue rather than null. Code that prints or compares it has to treat that
        /// value as absent.
        /// </summary>
        private DateTime _DREJECTDATE; public DateTime DREJECTDATE { get { return _DREJECTDATE; } set { SetValue(ref _DREJECTDATE, value, nameof(DREJECTDATE)); } }
        /// <summary>
        /// SPECIALINDEXFORSORT is an int here, so rows ordered by it compare numerically, with 9
        /// before 10. The pledge letter row holds a field of the same name as a string instead.
        /// </summary>
        private int _SPECIALINDEXFORSORT; public int SPECIALINDEXFORSORT { get { return _SPECIALINDEXFORSORT; } set { SetValue(ref _SPECIALINDEXFORSORT, value, nameof(SPECIALINDEXFORSORT)); } }
        private string _CCLIENTSHNAME; public string CCLIENTSHNAME { get { return _CCLIENTSHNAME; } set { SetValue(ref _CCLIENTSHNAME, value, nameof(CCLIENTSHNAME)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CDPID; public string CDPID { get { return _CDPID; } set { SetValue(ref _CDPID, value, nameof(CDPID)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        /// <summary>
        /// NQUANTITY is a double, so fractional quantities such as 12.5 are kept, and a whole
        /// number like 100 is held as 100.0.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// The rejection code and its description are two separate strings. Nothing here looks one
        /// up from the other, so they match only if the loader sets both consistently.
        /// </summary>
        private string _CREJECTIONCODE; public string CREJECTIONCODE { get { return _CREJECTIONCODE; } set { SetValue(ref _CREJECTIONCODE, value, nameof(CREJECTIONCODE)); } }
        private string _CREJECTIONDESC; public string CREJECTIONDESC { get { return _CREJECTIONDESC; } set { SetValue(ref _CREJECTIONDESC, value, nameof(CREJECTIONDESC)); } }
        /// <summary>
        /// NSERIALNO is an int here, while the pledge letter row holds its serial number as a long.
        /// </summary>
        private int _NSERIALNO; public int NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        private string _CDESCRIPTION; public string CDESCRIPTION { get { return _CDESCRIPTION; } set { SetValue(ref _CDESCRIPTION, value, nameof(CDESCRIPTION)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CPRFNUMBER; public string CPRFNUMBER { get { return _CPRFNUMBER; } set { SetValue(ref _CPRFNUMBER, value, nameof(CPRFNUMBER)); } }
        /// <summary>
        /// COLDVALUE and CNEWVALUE hold the values before and after the change as text, whatever
        /// their underlying type. No comparison is made, so equal values or two nulls are kept as
        /// given.
        /// </summary>
        private string _COLDVALUE; public string COLDVALUE { get { return _COLDVALUE; } set { SetValue(ref _COLDVALUE, value, nameof(COLDVALUE)); } }
        private string _CNEWVALUE; public string CNEWVALUE { get { return _CNEWVALUE; } set { SetValue(ref _CNEWVALUE, value, nameof(CNEWVALUE)); } }
        /// <summary>
        /// DUPLOADEDON is non-nullable, like DTRANSACTIONDATE, and both read DateTime.MinValue when
        /// unset.
        /// </summary>
        private DateTime _DUPLOADEDON; public DateTime DUPLOADEDON { get { return _DUPLOADEDON; } set { SetValue(ref _DUPLOADEDON, value, nameof(DUPLOADEDON)); } }
        private string _CLTBOID; public string CLTBOID { get { return _CLTBOID; } set { SetValue(ref _CLTBOID, value, nameof(CLTBOID)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CTRANSACTIONSTATUSCODE; public string CTRANSACTIONSTATUSCODE { get { return _CTRANSACTIONSTATUSCODE; } set { SetValue(ref _CTRANSACTIONSTATUSCODE, value, nameof(CTRANSACTIONSTATUSCODE)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CBRANCHCODE1; public string CBRANCHCODE1 { get { return _CBRANCHCODE1; } set { SetValue(ref _CBRANCHCODE1, value, nameof(CBRANCHCODE1)); } }
        private string _CBRANCHNAME1; public string CBRANCHNAME1 { get { return _CBRANCHNAME1; } set { SetValue(ref _CBRANCHNAME1, value, nameof(CBRANCHNAME1)); } }
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
        private string _CFEESDESCRIPTION; public string CFEESDESCRIPTION { get { return _CFEESDESCRIPTION; } set { SetValue(ref _CFEESDESCRIPTION, value, nameof(CFEESDESCRIPTION)); } }
        /// <summary>
        /// DFROMDATE and DTODATE are set independently, with no check that DFROMDATE is on or
        /// before DTODATE.
        /// </summary>
        private DateTime _DFROMDATE; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime _DTODATE; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
    }
}
