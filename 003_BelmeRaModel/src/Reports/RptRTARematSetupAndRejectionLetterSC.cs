/*
 * One line of a registrar remat setup or rejection letter: the registrar's address, the client,
 * the request, security and lock-in, and its place and serial in the batch.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Carries one line of data as 32 settable properties and no logic: ordering and serial values,
    /// the request, security and lock-in release, the client and two further holder names,
    /// registrar address and phones, a rejected quantity and the close date. Each setter hands its
    /// backing field by ref, the value and its nameof string to the inherited SetValue. Quantities
    /// and the sort value are int here, unlike the double and string forms of the same names in
    /// RptRTADestatLettersSC.
    /// </summary>
    public class RptRTARematSetupAndRejectionLetterSC : ModelBase<RptRTARematSetupAndRejectionLetterSC>
    {
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NRRNNUMBER is int, as in RptRRNSingleSC, so a value read there can be assigned here
        /// without a cast.
        /// </summary>
        private int _NRRNNUMBER; public int NRRNNUMBER { get { return _NRRNNUMBER; } set { SetValue(ref _NRRNNUMBER, value, nameof(NRRNNUMBER)); } }
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        /// <summary>
        /// NQUANTITY is an int, so a double such as 12.7 assigned through a cast is truncated to
        /// 12.
        /// </summary>
        private int _NQUANTITY; public int NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CRRFNUMBER; public string CRRFNUMBER { get { return _CRRFNUMBER; } set { SetValue(ref _CRRFNUMBER, value, nameof(CRRFNUMBER)); } }
        /// <summary>
        /// DLOCKINRELEASEDATE is nullable, so null marks the absence of a date, and readers must
        /// check HasValue first.
        /// </summary>
        private DateTime? _DLOCKINRELEASEDATE; public DateTime? DLOCKINRELEASEDATE { get { return _DLOCKINRELEASEDATE; } set { SetValue(ref _DLOCKINRELEASEDATE, value, nameof(DLOCKINRELEASEDATE)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// ISINDESC is text and does not change when CISINCODE or CISINSHORTNAME is set.
        /// </summary>
        private string _ISINDESC; public string ISINDESC { get { return _ISINDESC; } set { SetValue(ref _ISINDESC, value, nameof(ISINDESC)); } }
        private string _CRTAFIRSTNAME; public string CRTAFIRSTNAME { get { return _CRTAFIRSTNAME; } set { SetValue(ref _CRTAFIRSTNAME, value, nameof(CRTAFIRSTNAME)); } }
        private string _CLOCKINSTATUS; public string CLOCKINSTATUS { get { return _CLOCKINSTATUS; } set { SetValue(ref _CLOCKINSTATUS, value, nameof(CLOCKINSTATUS)); } }
        private string _CRTAADDRESS1; public string CRTAADDRESS1 { get { return _CRTAADDRESS1; } set { SetValue(ref _CRTAADDRESS1, value, nameof(CRTAADDRESS1)); } }
        private string _CRTAADDRESS2; public string CRTAADDRESS2 { get { return _CRTAADDRESS2; } set { SetValue(ref _CRTAADDRESS2, value, nameof(CRTAADDRESS2)); } }
        private string _CRTAADDRESS3; public string CRTAADDRESS3 { get { return _CRTAADDRESS3; } set { SetValue(ref _CRTAADDRESS3, value, nameof(CRTAADDRESS3)); } }
        private string _CRTACITY; public string CRTACITY { get { return _CRTACITY; } set { SetValue(ref _CRTACITY, value, nameof(CRTACITY)); } }
        private string _CRTASTATE; public string CRTASTATE { get { return _CRTASTATE; } set { SetValue(ref _CRTASTATE, value, nameof(CRTASTATE)); } }
        private string _CRTACOUNTRY; public string CRTACOUNTRY { get { return _CRTACOUNTRY; } set { SetValue(ref _CRTACOUNTRY, value, nameof(CRTACOUNTRY)); } }
        private string _CRTAPHONE1; public string CRTAPHONE1 { get { return _CRTAPHONE1; } set { SetValue(ref _CRTAPHONE1, value, nameof(CRTAPHONE1)); } }
        private string _CRTAPHONE2; public string CRTAPHONE2 { get { return _CRTAPHONE2; } set { SetValue(ref _CRTAPHONE2, value, nameof(CRTAPHONE2)); } }
        private string _CRTAZIP; public string CRTAZIP { get { return _CRTAZIP; } set { SetValue(ref _CRTAZIP, value, nameof(CRTAZIP)); } }
        /// <summary>
        /// CCLIENTSHNAME and CCLIENTTHNAME are independent of CCLIENTNAME and stay null unless
        /// assigned.
        /// </summary>
        private string _CCLIENTSHNAME; public string CCLIENTSHNAME { get { return _CCLIENTSHNAME; } set { SetValue(ref _CCLIENTSHNAME, value, nameof(CCLIENTSHNAME)); } }
        private string _CCLIENTTHNAME; public string CCLIENTTHNAME { get { return _CCLIENTTHNAME; } set { SetValue(ref _CCLIENTTHNAME, value, nameof(CCLIENTTHNAME)); } }
        private string _CDPID; public string CDPID { get { return _CDPID; } set { SetValue(ref _CDPID, value, nameof(CDPID)); } }
        private int _NSRNO; public int NSRNO { get { return _NSRNO; } set { SetValue(ref _NSRNO, value, nameof(NSRNO)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        /// <summary>
        /// SPECIALINDEXFORSORT is an int here, so it orders numerically, with 9 before 10. The same
        /// name is a string in RptRTADestatLettersSC, where "10" comes before "9".
        /// </summary>
        private int _SPECIALINDEXFORSORT; public int SPECIALINDEXFORSORT { get { return _SPECIALINDEXFORSORT; } set { SetValue(ref _SPECIALINDEXFORSORT, value, nameof(SPECIALINDEXFORSORT)); } }
        private string _CRTACITYPIN; public string CRTACITYPIN { get { return _CRTACITYPIN; } set { SetValue(ref _CRTACITYPIN, value, nameof(CRTACITYPIN)); } }
        /// <summary>
        /// NDEMATREJECTEDQTY is int here but double in RptRTADestatLettersSC and
        /// RptRTADematRejLetSC, so copying from those needs a cast that drops any fraction.
        /// </summary>
        private int _NDEMATREJECTEDQTY; public int NDEMATREJECTEDQTY { get { return _NDEMATREJECTEDQTY; } set { SetValue(ref _NDEMATREJECTEDQTY, value, nameof(NDEMATREJECTEDQTY)); } }
        /// <summary>
        /// DCLOSEDATE is non-nullable, so an unset line reads DateTime.MinValue.
        /// </summary>
        private DateTime _DCLOSEDATE; public DateTime DCLOSEDATE { get { return _DCLOSEDATE; } set { SetValue(ref _DCLOSEDATE, value, nameof(DCLOSEDATE)); } }
    }
}
