/*
 * One demat request on a client's demat confirmation or rejection letter.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Row type for one demat request on a client letter, inheriting ModelBase with itself as the
    /// type argument; each property is a plain field stored through SetValue, and no member derives
    /// one field from another.
    /// </summary>
    public class RptClientDematLettersSC : ModelBase<RptClientDematLettersSC>
    {
        /// <summary>
        /// ADDRESS sits beside the separate CCLIENTADDRESS1 to CCLIENTADDRESS3, city, state, PIN
        /// and country fields; the class does not build one from the others, so both forms must be
        /// filled if a letter layout reads either.
        /// </summary>
        private string _ADDRESS; public string ADDRESS { get { return _ADDRESS; } set { SetValue(ref _ADDRESS, value, nameof(ADDRESS)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTCITYPIN; public string CCLIENTCITYPIN { get { return _CCLIENTCITYPIN; } set { SetValue(ref _CCLIENTCITYPIN, value, nameof(CCLIENTCITYPIN)); } }
        private string _CCLIENTFAXNO; public string CCLIENTFAXNO { get { return _CCLIENTFAXNO; } set { SetValue(ref _CCLIENTFAXNO, value, nameof(CCLIENTFAXNO)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTSHNAME; public string CCLIENTSHNAME { get { return _CCLIENTSHNAME; } set { SetValue(ref _CCLIENTSHNAME, value, nameof(CCLIENTSHNAME)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        /// <summary>
        /// The status values CCLIENTSTATUS, CCUSTOMERSTATUS, CDEMATPENDINGSTATUS, CDRNSTATUS and
        /// CLOCKINSTATUS are free strings, so nothing here limits them to a fixed set of codes.
        /// </summary>
        private string _CCLIENTSTATUS; public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, nameof(CCLIENTSTATUS)); } }
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CCUSTOMERSTATUS; public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
        private string _CDEMATPENDINGSTATUS; public string CDEMATPENDINGSTATUS { get { return _CDEMATPENDINGSTATUS; } set { SetValue(ref _CDEMATPENDINGSTATUS, value, nameof(CDEMATPENDINGSTATUS)); } }
        /// <summary>
        /// The DP id appears twice, as the string CDPID and as the long NDPID further down; neither
        /// is derived from the other.
        /// </summary>
        private string _CDPID; public string CDPID { get { return _CDPID; } set { SetValue(ref _CDPID, value, nameof(CDPID)); } }
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        /// <summary>
        /// The request carries several numbers of different types: CDRFNUMBER and
        /// CDPINTERNALREFERENCENO are strings, while NDEMATREQUESTNUMBER and NDRNNUMBER are ints.
        /// RptClientDematLetterParamSC filters on the strings cDrnNoFrom and cDrnNoTo, so comparing
        /// that filter with NDRNNUMBER means converting one side.
        /// </summary>
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        private string _CDRNSTATUS; public string CDRNSTATUS { get { return _CDRNSTATUS; } set { SetValue(ref _CDRNSTATUS, value, nameof(CDRNSTATUS)); } }
        /// <summary>
        /// CEMAILADDRESS and CITPANNUMBER each have an ORIGNAL companion (CEMAILADDRESSORIGNAL,
        /// CITPANNUMBERORIGNAL); these are separate slots, so changing one leaves the other as it
        /// was.
        /// </summary>
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        /// <summary>
        /// The CC and BCC addresses are single strings, and the class neither splits nor validates
        /// them.
        /// </summary>
        private string _CEMAILADDRESSBCC; public string CEMAILADDRESSBCC { get { return _CEMAILADDRESSBCC; } set { SetValue(ref _CEMAILADDRESSBCC, value, nameof(CEMAILADDRESSBCC)); } }
        private string _CEMAILADDRESSCC; public string CEMAILADDRESSCC { get { return _CEMAILADDRESSCC; } set { SetValue(ref _CEMAILADDRESSCC, value, nameof(CEMAILADDRESSCC)); } }
        private string _CEMAILADDRESSORIGNAL; public string CEMAILADDRESSORIGNAL { get { return _CEMAILADDRESSORIGNAL; } set { SetValue(ref _CEMAILADDRESSORIGNAL, value, nameof(CEMAILADDRESSORIGNAL)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private string _CITPANNUMBERORIGNAL; public string CITPANNUMBERORIGNAL { get { return _CITPANNUMBERORIGNAL; } set { SetValue(ref _CITPANNUMBERORIGNAL, value, nameof(CITPANNUMBERORIGNAL)); } }
        private string _CLastClientId; public string CLastClientId { get { return _CLastClientId; } set { SetValue(ref _CLastClientId, value, nameof(CLastClientId)); } }
        /// <summary>
        /// The rejection code and reason are stored separately, and nothing here ties a code to its
        /// text; both start null, and nothing requires them to be set.
        /// </summary>
        private string _CREJECTIONCODE; public string CREJECTIONCODE { get { return _CREJECTIONCODE; } set { SetValue(ref _CREJECTIONCODE, value, nameof(CREJECTIONCODE)); } }
        private string _CREJECTIONREASON; public string CREJECTIONREASON { get { return _CREJECTIONREASON; } set { SetValue(ref _CREJECTIONREASON, value, nameof(CREJECTIONREASON)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CRTAFIRSTNAME; public string CRTAFIRSTNAME { get { return _CRTAFIRSTNAME; } set { SetValue(ref _CRTAFIRSTNAME, value, nameof(CRTAFIRSTNAME)); } }
        private string _CSECURITYDESCRIPTION; public string CSECURITYDESCRIPTION { get { return _CSECURITYDESCRIPTION; } set { SetValue(ref _CSECURITYDESCRIPTION, value, nameof(CSECURITYDESCRIPTION)); } }
        /// <summary>
        /// The three dates are non-nullable DateTime values, so an unset close date reads as
        /// DateTime.MinValue; NAGEINGPERIOD below is a stored int and is not computed from
        /// DDRNSETUPDATE.
        /// </summary>
        private DateTime _DCLOSEDATE; public DateTime DCLOSEDATE { get { return _DCLOSEDATE; } set { SetValue(ref _DCLOSEDATE, value, nameof(DCLOSEDATE)); } }
        private DateTime _DDRNSETUPDATE; public DateTime DDRNSETUPDATE { get { return _DDRNSETUPDATE; } set { SetValue(ref _DDRNSETUPDATE, value, nameof(DDRNSETUPDATE)); } }
        private DateTime _DLASTUPDATE; public DateTime DLASTUPDATE { get { return _DLASTUPDATE; } set { SetValue(ref _DLASTUPDATE, value, nameof(DLASTUPDATE)); } }
        /// <summary>
        /// INDEX and NSRNO are ints, while SPECIALINDEXFORSORT is a string; compared as text, a key
        /// of "10" sorts before "9", so numbers placed in it order numerically only if they are
        /// padded to the same width.
        /// </summary>
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        private int _NAGEINGPERIOD; public int NAGEINGPERIOD { get { return _NAGEINGPERIOD; } set { SetValue(ref _NAGEINGPERIOD, value, nameof(NAGEINGPERIOD)); } }
        /// <summary>
        /// The requested, accepted and rejected quantities are independent ints. The class does not
        /// check that accepted plus rejected equals requested, as in 100 requested with 60 accepted
        /// and 40 rejected, and each value is capped at 2,147,483,647.
        /// </summary>
        private int _NDEMATACCEPTEDQTY; public int NDEMATACCEPTEDQTY { get { return _NDEMATACCEPTEDQTY; } set { SetValue(ref _NDEMATACCEPTEDQTY, value, nameof(NDEMATACCEPTEDQTY)); } }
        private int _NDEMATREJECTEDQTY; public int NDEMATREJECTEDQTY { get { return _NDEMATREJECTEDQTY; } set { SetValue(ref _NDEMATREJECTEDQTY, value, nameof(NDEMATREJECTEDQTY)); } }
        private int _NDEMATREQQTY; public int NDEMATREQQTY { get { return _NDEMATREQQTY; } set { SetValue(ref _NDEMATREQQTY, value, nameof(NDEMATREQQTY)); } }
        private int _NDEMATREQUESTNUMBER; public int NDEMATREQUESTNUMBER { get { return _NDEMATREQUESTNUMBER; } set { SetValue(ref _NDEMATREQUESTNUMBER, value, nameof(NDEMATREQUESTNUMBER)); } }
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NNOOFCERTIFICATES, NRTAID and NFIRMNUMBER are ints that read 0 until set.
        /// </summary>
        private int _NNOOFCERTIFICATES; public int NNOOFCERTIFICATES { get { return _NNOOFCERTIFICATES; } set { SetValue(ref _NNOOFCERTIFICATES, value, nameof(NNOOFCERTIFICATES)); } }
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        private int _NSRNO; public int NSRNO { get { return _NSRNO; } set { SetValue(ref _NSRNO, value, nameof(NSRNO)); } }
        private string _SPECIALINDEXFORSORT; public string SPECIALINDEXFORSORT { get { return _SPECIALINDEXFORSORT; } set { SetValue(ref _SPECIALINDEXFORSORT, value, nameof(SPECIALINDEXFORSORT)); } }
        private int _NDRNNUMBER; public int NDRNNUMBER { get { return _NDRNNUMBER; } set { SetValue(ref _NDRNNUMBER, value, nameof(NDRNNUMBER)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
        private string _CLOCKINSTATUS; public string CLOCKINSTATUS { get { return _CLOCKINSTATUS; } set { SetValue(ref _CLOCKINSTATUS, value, nameof(CLOCKINSTATUS)); } }
        /// <summary>
        /// QUANTITYINWORD is a separate string and is not derived from any quantity field here, so
        /// it matches a quantity only if the caller writes it to match.
        /// </summary>
        private string _QUANTITYINWORD; public string QUANTITYINWORD { get { return _QUANTITYINWORD; } set { SetValue(ref _QUANTITYINWORD, value, nameof(QUANTITYINWORD)); } }
    }
}
