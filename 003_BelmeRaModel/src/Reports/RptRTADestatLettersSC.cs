/*
 * One line of a registrar destat setup or rejection letter: the registrar's address, the client,
 * the request and security, and its place and serial in the batch.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Carries one line of data as 38 settable properties and no logic: ordering and serial values,
    /// request and transaction numbers, the security and lock-in expiry, the client, registrar
    /// address and phones, the close date and status. Every setter passes its backing field by ref,
    /// the value and its nameof string to the inherited SetValue. Only DLOCKINEXPIRYDATE can be
    /// null among the value types; DCLOSEDATE and every number default to DateTime.MinValue or 0
    /// until set.
    /// </summary>
    public class RptRTADestatLettersSC : ModelBase<RptRTADestatLettersSC>
    {
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        /// <summary>
        /// SPECIALINDEXFORSORT is a string, so ordinal string ordering puts "10" before "9". In
        /// RptRTARematSetupAndRejectionLetterSC the same name is an int, which orders 9 before 10.
        /// </summary>
        private string _SPECIALINDEXFORSORT; public string SPECIALINDEXFORSORT { get { return _SPECIALINDEXFORSORT; } set { SetValue(ref _SPECIALINDEXFORSORT, value, nameof(SPECIALINDEXFORSORT)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NDRNNUMBER is long, so request numbers above the int ceiling of 2,147,483,647 still fit.
        /// </summary>
        private long _NDRNNUMBER; public long NDRNNUMBER { get { return _NDRNNUMBER; } set { SetValue(ref _NDRNNUMBER, value, nameof(NDRNNUMBER)); } }
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        /// <summary>
        /// NQUANTITY is a double here but an int in RptRTARematSetupAndRejectionLetterSC, so moving
        /// 12.5 into that class needs a cast that drops the fraction to 12.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        /// <summary>
        /// NNOOFCERTIFICATES is an int count that reads 0 until assigned.
        /// </summary>
        private int _NNOOFCERTIFICATES; public int NNOOFCERTIFICATES { get { return _NNOOFCERTIFICATES; } set { SetValue(ref _NNOOFCERTIFICATES, value, nameof(NNOOFCERTIFICATES)); } }
        /// <summary>
        /// DLOCKINEXPIRYDATE is nullable, so null is a distinct value from any date, and readers
        /// must check HasValue before using Value.
        /// </summary>
        private DateTime? _DLOCKINEXPIRYDATE; public DateTime? DLOCKINEXPIRYDATE { get { return _DLOCKINEXPIRYDATE; } set { SetValue(ref _DLOCKINEXPIRYDATE, value, nameof(DLOCKINEXPIRYDATE)); } }
        /// <summary>
        /// CFOLIONUMBER is a string and keeps any leading zeros or letters exactly as given.
        /// </summary>
        private string _CFOLIONUMBER; public string CFOLIONUMBER { get { return _CFOLIONUMBER; } set { SetValue(ref _CFOLIONUMBER, value, nameof(CFOLIONUMBER)); } }
        /// <summary>
        /// NTRANSACTION and NSUBTRANSACTION are separate longs, and nothing here joins them into
        /// one reference.
        /// </summary>
        private long _NTRANSACTION; public long NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private long _NSUBTRANSACTION; public long NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CRTAFIRSTNAME; public string CRTAFIRSTNAME { get { return _CRTAFIRSTNAME; } set { SetValue(ref _CRTAFIRSTNAME, value, nameof(CRTAFIRSTNAME)); } }
        private string _CLOCKINSTATUS; public string CLOCKINSTATUS { get { return _CLOCKINSTATUS; } set { SetValue(ref _CLOCKINSTATUS, value, nameof(CLOCKINSTATUS)); } }
        private string _CSECURITYDESCRIPTION; public string CSECURITYDESCRIPTION { get { return _CSECURITYDESCRIPTION; } set { SetValue(ref _CSECURITYDESCRIPTION, value, nameof(CSECURITYDESCRIPTION)); } }
        private string _CRTAADDRESS1; public string CRTAADDRESS1 { get { return _CRTAADDRESS1; } set { SetValue(ref _CRTAADDRESS1, value, nameof(CRTAADDRESS1)); } }
        private string _CRTAADDRESS2; public string CRTAADDRESS2 { get { return _CRTAADDRESS2; } set { SetValue(ref _CRTAADDRESS2, value, nameof(CRTAADDRESS2)); } }
        private string _CRTAADDRESS3; public string CRTAADDRESS3 { get { return _CRTAADDRESS3; } set { SetValue(ref _CRTAADDRESS3, value, nameof(CRTAADDRESS3)); } }
        private string _CRTACITY; public string CRTACITY { get { return _CRTACITY; } set { SetValue(ref _CRTACITY, value, nameof(CRTACITY)); } }
        private string _CRTASTATE; public string CRTASTATE { get { return _CRTASTATE; } set { SetValue(ref _CRTASTATE, value, nameof(CRTASTATE)); } }
        /// <summary>
        /// CRTASTATECOUNTRY and CRTACOUNTRY are two separate fields, and setting one does not
        /// change the other.
        /// </summary>
        private string _CRTASTATECOUNTRY; public string CRTASTATECOUNTRY { get { return _CRTASTATECOUNTRY; } set { SetValue(ref _CRTASTATECOUNTRY, value, nameof(CRTASTATECOUNTRY)); } }
        private string _CRTACOUNTRY; public string CRTACOUNTRY { get { return _CRTACOUNTRY; } set { SetValue(ref _CRTACOUNTRY, value, nameof(CRTACOUNTRY)); } }
        private string _CRTAPHONE1; public string CRTAPHONE1 { get { return _CRTAPHONE1; } set { SetValue(ref _CRTAPHONE1, value, nameof(CRTAPHONE1)); } }
        private string _CRTAPHONE2; public string CRTAPHONE2 { get { return _CRTAPHONE2; } set { SetValue(ref _CRTAPHONE2, value, nameof(CRTAPHONE2)); } }
        private string _CRTAZIP; public string CRTAZIP { get { return _CRTAZIP; } set { SetValue(ref _CRTAZIP, value, nameof(CRTAZIP)); } }
        /// <summary>
        /// CRTACITYPIN is stored apart from CRTACITY and CRTAZIP, and none of the three is built
        /// from the others.
        /// </summary>
        private string _CRTACITYPIN; public string CRTACITYPIN { get { return _CRTACITYPIN; } set { SetValue(ref _CRTACITYPIN, value, nameof(CRTACITYPIN)); } }
        private string _CDPID; public string CDPID { get { return _CDPID; } set { SetValue(ref _CDPID, value, nameof(CDPID)); } }
        private string _CEMAILADDRESSORIGNAL; public string CEMAILADDRESSORIGNAL { get { return _CEMAILADDRESSORIGNAL; } set { SetValue(ref _CEMAILADDRESSORIGNAL, value, nameof(CEMAILADDRESSORIGNAL)); } }
        /// <summary>
        /// NDEMATREJECTEDQTY is a double, as in RptRTADematRejLetSC, but an int in the remat letter
        /// class.
        /// </summary>
        private double _NDEMATREJECTEDQTY; public double NDEMATREJECTEDQTY { get { return _NDEMATREJECTEDQTY; } set { SetValue(ref _NDEMATREJECTEDQTY, value, nameof(NDEMATREJECTEDQTY)); } }
        /// <summary>
        /// DCLOSEDATE is non-nullable, so a line without a close date reads DateTime.MinValue.
        /// </summary>
        private DateTime _DCLOSEDATE; public DateTime DCLOSEDATE { get { return _DCLOSEDATE; } set { SetValue(ref _DCLOSEDATE, value, nameof(DCLOSEDATE)); } }
        /// <summary>
        /// CDRNSTATUS is free text, so the class accepts any status string.
        /// </summary>
        private string _CDRNSTATUS; public string CDRNSTATUS { get { return _CDRNSTATUS; } set { SetValue(ref _CDRNSTATUS, value, nameof(CDRNSTATUS)); } }
        /// <summary>
        /// NSERIALNO and INDEX are independent ints, and neither is assigned from the other.
        /// </summary>
        private int _NSERIALNO; public int NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private string _CCLIENTID; public string CCLIENTID { get { return _CCLIENTID; } set { SetValue(ref _CCLIENTID, value, nameof(CCLIENTID)); } }
        /// <summary>
        /// CBRANCHCODE and CCLIENTID are plain strings that read null until assigned.
        /// </summary>
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
    }
}
