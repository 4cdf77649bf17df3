/*
 * The common upload file export: the filters and flags of each instruction kind (dates,
 * exchange, settlement, slip ranges, which kinds are exported) and the rows it returns. Every value
 * goes through SetValue.
 */
using System;

namespace BelmeRa.Model.Export
{
    /// <summary>
    /// Each property has the same shape: a private field, a getter that returns it, and a setter
    /// that hands field, value and nameof to the base SetValue. The types decide what unset looks
    /// like. Strings start null and int and long start at 0. DateTime? fields start null, so a
    /// caller can tell "not given" apart from any date. The three plain DateTime fields,
    /// DEXECUTIONDATE, DINCLEXCLFROMDATE and DINCLEXCLTODATE, start at DateTime.MinValue and cannot
    /// express absence.
    /// </summary>
    public class CommonFileUploadSC : ModelBase<CommonFileUploadSC>
    {
        /// <summary>
        /// Held as a long. 0 is both its unset value and a value a caller could set, and the class
        /// does not tell the two apart.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private string _CINSTRUCTIONTYPE; public string CINSTRUCTIONTYPE { get { return _CINSTRUCTIONTYPE; } set { SetValue(ref _CINSTRUCTIONTYPE, value, nameof(CINSTRUCTIONTYPE)); } }
        /// <summary>
        /// The serial number is a string, so leading zeros survive, and if serials are compared as
        /// text then "10" orders before "9".
        /// </summary>
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        /// <summary>
        /// Plain DateTime, so a row read without an execution date shows 0001-01-01 rather than
        /// null.
        /// </summary>
        private DateTime _DEXECUTIONDATE; public DateTime DEXECUTIONDATE { get { return _DEXECUTIONDATE; } set { SetValue(ref _DEXECUTIONDATE, value, nameof(DEXECUTIONDATE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// Quantity is a double, so fractional quantities fit, but the values are binary floating
        /// point: 0.1 + 0.2 gives 0.30000000000000004, so equality tests on summed quantities need
        /// a tolerance or rounding first.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// Transaction and subtransaction are separate ints, each 0 when unset, so a pair read back
        /// as 0 and 0 may simply mean that neither was filled.
        /// </summary>
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CEXCHCODE; public string CEXCHCODE { get { return _CEXCHCODE; } set { SetValue(ref _CEXCHCODE, value, nameof(CEXCHCODE)); } }
        private string _CMARKETTYPEDESC; public string CMARKETTYPEDESC { get { return _CMARKETTYPEDESC; } set { SetValue(ref _CMARKETTYPEDESC, value, nameof(CMARKETTYPEDESC)); } }
        private string _CSETTLEMENTTYPE; public string CSETTLEMENTTYPE { get { return _CSETTLEMENTTYPE; } set { SetValue(ref _CSETTLEMENTTYPE, value, nameof(CSETTLEMENTTYPE)); } }
        /// <summary>
        /// The counter BO id and counter DP id are strings here, whereas this row's own NDPID is a
        /// long, so matching one against the other needs a conversion.
        /// </summary>
        private string _CCOUNTERCDSLBOID; public string CCOUNTERCDSLBOID { get { return _CCOUNTERCDSLBOID; } set { SetValue(ref _CCOUNTERCDSLBOID, value, nameof(CCOUNTERCDSLBOID)); } }
        private string _CCOUNTERDPID; public string CCOUNTERDPID { get { return _CCOUNTERDPID; } set { SetValue(ref _CCOUNTERDPID, value, nameof(CCOUNTERDPID)); } }
        private string _CSTATUSREMARK; public string CSTATUSREMARK { get { return _CSTATUSREMARK; } set { SetValue(ref _CSTATUSREMARK, value, nameof(CSTATUSREMARK)); } }
        /// <summary>
        /// The lower-case name is kept as it stands. The list is a single string, so any splitting
        /// into separate options happens wherever it is read, not in this class.
        /// </summary>
        private string _coptionlist; public string coptionlist { get { return _coptionlist; } set { SetValue(ref _coptionlist, value, nameof(coptionlist)); } }
        /// <summary>
        /// An int here, while TempBOPOAParamSC holds its firm number as a long, so passing a firm
        /// number from that request into this class narrows it.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// The OM group is an exchange, settlement and CM id, all strings. The EP group below
        /// repeats the same three, so the two groups can hold different exchanges at once. The
        /// string form here and the long OMnexchangeid near the end are separate fields.
        /// </summary>
        private string _OMcexchangeid; public string OMcexchangeid { get { return _OMcexchangeid; } set { SetValue(ref _OMcexchangeid, value, nameof(OMcexchangeid)); } }
        private string _OMcsettlementid; public string OMcsettlementid { get { return _OMcsettlementid; } set { SetValue(ref _OMcsettlementid, value, nameof(OMcsettlementid)); } }
        private string _OMccmid; public string OMccmid { get { return _OMccmid; } set { SetValue(ref _OMccmid, value, nameof(OMccmid)); } }
        private string _EPcexchangeid; public string EPcexchangeid { get { return _EPcexchangeid; } set { SetValue(ref _EPcexchangeid, value, nameof(EPcexchangeid)); } }
        private string _EPcsettlementid; public string EPcsettlementid { get { return _EPcsettlementid; } set { SetValue(ref _EPcsettlementid, value, nameof(EPcsettlementid)); } }
        private string _EPccmid; public string EPccmid { get { return _EPccmid; } set { SetValue(ref _EPccmid, value, nameof(EPccmid)); } }
        /// <summary>
        /// The OFM and ID slip ranges are longs with separate from and to ends. The setters pass
        /// each end to SetValue as given, with no ordering check of their own. So from 250 and to
        /// 100 are kept exactly as set, and an untouched range reads 0 to 0.
        /// </summary>
        private long _OFMnslipnofrom; public long OFMnslipnofrom { get { return _OFMnslipnofrom; } set { SetValue(ref _OFMnslipnofrom, value, nameof(OFMnslipnofrom)); } }
        private long _OFMnslipnoto; public long OFMnslipnoto { get { return _OFMnslipnoto; } set { SetValue(ref _OFMnslipnoto, value, nameof(OFMnslipnoto)); } }
        private long _IDnslipnofrom; public long IDnslipnofrom { get { return _IDnslipnofrom; } set { SetValue(ref _IDnslipnofrom, value, nameof(IDnslipnofrom)); } }
        private long _IDnslipnoto; public long IDnslipnoto { get { return _IDnslipnoto; } set { SetValue(ref _IDnslipnoto, value, nameof(IDnslipnoto)); } }
        /// <summary>
        /// The OFM and ID transaction dates are nullable, so null stands apart from any date the
        /// caller picks.
        /// </summary>
        private DateTime? _OFMICTRANDATE; public DateTime? OFMICTRANDATE { get { return _OFMICTRANDATE; } set { SetValue(ref _OFMICTRANDATE, value, nameof(OFMICTRANDATE)); } }
        private DateTime? _IDICTRANDATE; public DateTime? IDICTRANDATE { get { return _IDICTRANDATE; } set { SetValue(ref _IDICTRANDATE, value, nameof(IDICTRANDATE)); } }
        /// <summary>
        /// Filter-by choices for the DIS issued and DIS cancel groups, held as free strings. The
        /// class keeps no list of allowed values, so any text set here is stored.
        /// </summary>
        private string _DISIssuedToClFilterBy; public string DISIssuedToClFilterBy { get { return _DISIssuedToClFilterBy; } set { SetValue(ref _DISIssuedToClFilterBy, value, nameof(DISIssuedToClFilterBy)); } }
        private string _DISCancelToClFilterBy; public string DISCancelToClFilterBy { get { return _DISCancelToClFilterBy; } set { SetValue(ref _DISCancelToClFilterBy, value, nameof(DISCancelToClFilterBy)); } }
        /// <summary>
        /// Each nullable ICTRANDATE field from here to EXTCSARICTRANDATE belongs to its own prefix
        /// and is set on its own. Leaving one null says nothing about the others, and a null is
        /// distinct from DateTime.MinValue.
        /// </summary>
        private DateTime? _DSICTRANDATE; public DateTime? DSICTRANDATE { get { return _DSICTRANDATE; } set { SetValue(ref _DSICTRANDATE, value, nameof(DSICTRANDATE)); } }
        private DateTime? _RSICTRANDATE; public DateTime? RSICTRANDATE { get { return _RSICTRANDATE; } set { SetValue(ref _RSICTRANDATE, value, nameof(RSICTRANDATE)); } }
        private DateTime? _DMICTRANDATE; public DateTime? DMICTRANDATE { get { return _DMICTRANDATE; } set { SetValue(ref _DMICTRANDATE, value, nameof(DMICTRANDATE)); } }
        private DateTime? _BLFICTRANDATE; public DateTime? BLFICTRANDATE { get { return _BLFICTRANDATE; } set { SetValue(ref _BLFICTRANDATE, value, nameof(BLFICTRANDATE)); } }
        private DateTime? _BILFICTRANDATE; public DateTime? BILFICTRANDATE { get { return _BILFICTRANDATE; } set { SetValue(ref _BILFICTRANDATE, value, nameof(BILFICTRANDATE)); } }
        private DateTime? _UFICTRANDATE; public DateTime? UFICTRANDATE { get { return _UFICTRANDATE; } set { SetValue(ref _UFICTRANDATE, value, nameof(UFICTRANDATE)); } }
        private DateTime? _PLICTRANDATE; public DateTime? PLICTRANDATE { get { return _PLICTRANDATE; } set { SetValue(ref _PLICTRANDATE, value, nameof(PLICTRANDATE)); } }
        private DateTime? _UPLICTRANDATE; public DateTime? UPLICTRANDATE { get { return _UPLICTRANDATE; } set { SetValue(ref _UPLICTRANDATE, value, nameof(UPLICTRANDATE)); } }
        private DateTime? _AUPLICTRANDATE; public DateTime? AUPLICTRANDATE { get { return _AUPLICTRANDATE; } set { SetValue(ref _AUPLICTRANDATE, value, nameof(AUPLICTRANDATE)); } }
        private DateTime? _CSICTRANDATE; public DateTime? CSICTRANDATE { get { return _CSICTRANDATE; } set { SetValue(ref _CSICTRANDATE, value, nameof(CSICTRANDATE)); } }
        private DateTime? _EXTPLARICTRANDATE; public DateTime? EXTPLARICTRANDATE { get { return _EXTPLARICTRANDATE; } set { SetValue(ref _EXTPLARICTRANDATE, value, nameof(EXTPLARICTRANDATE)); } }
        private DateTime? _EXTUPLARICTRANDATE; public DateTime? EXTUPLARICTRANDATE { get { return _EXTUPLARICTRANDATE; } set { SetValue(ref _EXTUPLARICTRANDATE, value, nameof(EXTUPLARICTRANDATE)); } }
        private DateTime? _EXTCSARICTRANDATE; public DateTime? EXTCSARICTRANDATE { get { return _EXTCSARICTRANDATE; } set { SetValue(ref _EXTCSARICTRANDATE, value, nameof(EXTCSARICTRANDATE)); } }
        /// <summary>
        /// The DIS issued client range has two nullable ends, so a caller may give only a from
        /// date, only a to date, both or neither. The setters add no check that from comes before
        /// to.
        /// </summary>
        private DateTime? _DISISSUEDCLIENTFROM; public DateTime? DISISSUEDCLIENTFROM { get { return _DISISSUEDCLIENTFROM; } set { SetValue(ref _DISISSUEDCLIENTFROM, value, nameof(DISISSUEDCLIENTFROM)); } }
        private DateTime? _DISISSUEDCLIENTTO; public DateTime? DISISSUEDCLIENTTO { get { return _DISISSUEDCLIENTTO; } set { SetValue(ref _DISISSUEDCLIENTTO, value, nameof(DISISSUEDCLIENTTO)); } }
        /// <summary>
        /// A single nullable date for the DIS issued POA case, with no matching to date, unlike the
        /// client range above.
        /// </summary>
        private DateTime? _DISSUEDISPOA; public DateTime? DISSUEDISPOA { get { return _DISSUEDISPOA; } set { SetValue(ref _DISSUEDISPOA, value, nameof(DISSUEDISPOA)); } }
        /// <summary>
        /// The DIS cancel client range mirrors the issued one: two independent nullable ends, each
        /// null when unset.
        /// </summary>
        private DateTime? _DISCANCELCLIENTFROM; public DateTime? DISCANCELCLIENTFROM { get { return _DISCANCELCLIENTFROM; } set { SetValue(ref _DISCANCELCLIENTFROM, value, nameof(DISCANCELCLIENTFROM)); } }
        private DateTime? _DISCANCELCLIENTTO; public DateTime? DISCANCELCLIENTTO { get { return _DISCANCELCLIENTTO; } set { SetValue(ref _DISCANCELCLIENTTO, value, nameof(DISCANCELCLIENTTO)); } }
        private DateTime? _DCANCELDISPOA; public DateTime? DCANCELDISPOA { get { return _DCANCELDISPOA; } set { SetValue(ref _DCANCELDISPOA, value, nameof(DCANCELDISPOA)); } }
        /// <summary>
        /// Closure dates of the OFFMCLOSRD and INERDP groups, each nullable and set separately.
        /// </summary>
        private DateTime? _OFFMCLOSRDCLOSERDATE; public DateTime? OFFMCLOSRDCLOSERDATE { get { return _OFFMCLOSRDCLOSERDATE; } set { SetValue(ref _OFFMCLOSRDCLOSERDATE, value, nameof(OFFMCLOSRDCLOSERDATE)); } }
        private DateTime? _INERDPCLOSUREDATE; public DateTime? INERDPCLOSUREDATE { get { return _INERDPCLOSUREDATE; } set { SetValue(ref _INERDPCLOSUREDATE, value, nameof(INERDPCLOSUREDATE)); } }
        /// <summary>
        /// Unlike the nullable ranges around it, these two ends are plain DateTime, so an unset end
        /// reads 0001-01-01. Code that asks whether this range was given cannot test for null and
        /// has to compare with DateTime.MinValue instead.
        /// </summary>
        private DateTime _DINCLEXCLFROMDATE; public DateTime DINCLEXCLFROMDATE { get { return _DINCLEXCLFROMDATE; } set { SetValue(ref _DINCLEXCLFROMDATE, value, nameof(DINCLEXCLFROMDATE)); } }
        private DateTime _DINCLEXCLTODATE; public DateTime DINCLEXCLTODATE { get { return _DINCLEXCLTODATE; } set { SetValue(ref _DINCLEXCLTODATE, value, nameof(DINCLEXCLTODATE)); } }
        /// <summary>
        /// A nullable switch issue date, null until a caller sets it.
        /// </summary>
        private DateTime? _DSWITCHISSUEDATE; public DateTime? DSWITCHISSUEDATE { get { return _DSWITCHISSUEDATE; } set { SetValue(ref _DSWITCHISSUEDATE, value, nameof(DSWITCHISSUEDATE)); } }
        /// <summary>
        /// The MP, MR, MUN and MCF transaction dates are four nullable dates, each independent of
        /// the rest.
        /// </summary>
        private DateTime? _MPICTRANDATE; public DateTime? MPICTRANDATE { get { return _MPICTRANDATE; } set { SetValue(ref _MPICTRANDATE, value, nameof(MPICTRANDATE)); } }
        private DateTime? _MRICTRANDATE; public DateTime? MRICTRANDATE { get { return _MRICTRANDATE; } set { SetValue(ref _MRICTRANDATE, value, nameof(MRICTRANDATE)); } }
        private DateTime? _MUNICTRANDATE; public DateTime? MUNICTRANDATE { get { return _MUNICTRANDATE; } set { SetValue(ref _MUNICTRANDATE, value, nameof(MUNICTRANDATE)); } }
        private DateTime? _MCFICTRANDATE; public DateTime? MCFICTRANDATE { get { return _MCFICTRANDATE; } set { SetValue(ref _MCFICTRANDATE, value, nameof(MCFICTRANDATE)); } }
        /// <summary>
        /// A string rather than a bool, so the class does not limit it to two values, and whatever
        /// text the caller sets is kept.
        /// </summary>
        private string _CEASYEXPORT; public string CEASYEXPORT { get { return _CEASYEXPORT; } set { SetValue(ref _CEASYEXPORT, value, nameof(CEASYEXPORT)); } }
        /// <summary>
        /// An int that starts at 0. What each number means is not defined in this class.
        /// </summary>
        private int _ExportType; public int ExportType { get { return _ExportType; } set { SetValue(ref _ExportType, value, nameof(ExportType)); } }
        /// <summary>
        /// From here on there is one long per instruction kind. Each starts at 0, and the setters
        /// accept any long, not just 0 and 1, so a value such as 2 is stored as given. None is tied
        /// to any date field above, so a kind's long and its date are set in separate steps.
        /// </summary>
        private long _noffmarket; public long noffmarket { get { return _noffmarket; } set { SetValue(ref _noffmarket, value, nameof(noffmarket)); } }
        private long _ninterdp; public long ninterdp { get { return _ninterdp; } set { SetValue(ref _ninterdp, value, nameof(ninterdp)); } }
        private long _ndestat; public long ndestat { get { return _ndestat; } set { SetValue(ref _ndestat, value, nameof(ndestat)); } }
        private long _nrestat; public long nrestat { get { return _nrestat; } set { SetValue(ref _nrestat, value, nameof(nrestat)); } }
        private long _ndemat; public long ndemat { get { return _ndemat; } set { SetValue(ref _ndemat, value, nameof(ndemat)); } }
        private long _nbofreeze; public long nbofreeze { get { return _nbofreeze; } set { SetValue(ref _nbofreeze, value, nameof(nbofreeze)); } }
        private long _nboisinunfreeze; public long nboisinunfreeze { get { return _nboisinunfreeze; } set { SetValue(ref _nboisinunfreeze, value, nameof(nboisinunfreeze)); } }
        private long _nunfreeze; public long nunfreeze { get { return _nunfreeze; } set { SetValue(ref _nunfreeze, value, nameof(nunfreeze)); } }
        private long _npledge; public long npledge { get { return _npledge; } set { SetValue(ref _npledge, value, nameof(npledge)); } }
        private long _nunpledge; public long nunpledge { get { return _nunpledge; } set { SetValue(ref _nunpledge, value, nameof(nunpledge)); } }
        private long _nautounpledge; public long nautounpledge { get { return _nautounpledge; } set { SetValue(ref _nautounpledge, value, nameof(nautounpledge)); } }
        private long _nconfiscate; public long nconfiscate { get { return _nconfiscate; } set { SetValue(ref _nconfiscate, value, nameof(nconfiscate)); } }
        /// <summary>
        /// These sit beside npledgeaccrej and nunpledgeaccrej further down. The names differ only
        /// by the ext prefix, and each is a separate field that starts at 0.
        /// </summary>
        private long _nextpledgeaccrej; public long nextpledgeaccrej { get { return _nextpledgeaccrej; } set { SetValue(ref _nextpledgeaccrej, value, nameof(nextpledgeaccrej)); } }
        private long _nextunpledgeaccrej; public long nextunpledgeaccrej { get { return _nextunpledgeaccrej; } set { SetValue(ref _nextunpledgeaccrej, value, nameof(nextunpledgeaccrej)); } }
        private long _nextconfaccrej; public long nextconfaccrej { get { return _nextconfaccrej; } set { SetValue(ref _nextconfaccrej, value, nameof(nextconfaccrej)); } }
        /// <summary>
        /// The upper-case longs follow the same pattern as the lower-case ones and read 0 until
        /// set. NINCLEXCLSTMTFREQ is a long like its neighbours, so any value given is stored with
        /// no range applied.
        /// </summary>
        private long _NISSUEDISCLIENT; public long NISSUEDISCLIENT { get { return _NISSUEDISCLIENT; } set { SetValue(ref _NISSUEDISCLIENT, value, nameof(NISSUEDISCLIENT)); } }
        private long _NISSUEDISPOA; public long NISSUEDISPOA { get { return _NISSUEDISPOA; } set { SetValue(ref _NISSUEDISPOA, value, nameof(NISSUEDISPOA)); } }
        private long _NCANCELDISCLIENT; public long NCANCELDISCLIENT { get { return _NCANCELDISCLIENT; } set { SetValue(ref _NCANCELDISCLIENT, value, nameof(NCANCELDISCLIENT)); } }
        private long _NCANCELDISPOA; public long NCANCELDISPOA { get { return _NCANCELDISPOA; } set { SetValue(ref _NCANCELDISPOA, value, nameof(NCANCELDISPOA)); } }
        private long _NOFFMARKETCLOSURE; public long NOFFMARKETCLOSURE { get { return _NOFFMARKETCLOSURE; } set { SetValue(ref _NOFFMARKETCLOSURE, value, nameof(NOFFMARKETCLOSURE)); } }
        private long _NINTERDPCLOSURE; public long NINTERDPCLOSURE { get { return _NINTERDPCLOSURE; } set { SetValue(ref _NINTERDPCLOSURE, value, nameof(NINTERDPCLOSURE)); } }
        private long _NINCLEXCLSTMTFREQ; public long NINCLEXCLSTMTFREQ { get { return _NINCLEXCLSTMTFREQ; } set { SetValue(ref _NINCLEXCLSTMTFREQ, value, nameof(NINCLEXCLSTMTFREQ)); } }
        private long _NISSUEDISSWITCH; public long NISSUEDISSWITCH { get { return _NISSUEDISSWITCH; } set { SetValue(ref _NISSUEDISSWITCH, value, nameof(NISSUEDISSWITCH)); } }
        /// <summary>
        /// Margin pledge, repledge, unpledge and confiscate longs, then ext-prefixed counterparts
        /// of each: eight separate fields, each 0 until set.
        /// </summary>
        private long _nmarginpledge; public long nmarginpledge { get { return _nmarginpledge; } set { SetValue(ref _nmarginpledge, value, nameof(nmarginpledge)); } }
        private long _nmarginRepledge; public long nmarginRepledge { get { return _nmarginRepledge; } set { SetValue(ref _nmarginRepledge, value, nameof(nmarginRepledge)); } }
        private long _nmarginUnpledge; public long nmarginUnpledge { get { return _nmarginUnpledge; } set { SetValue(ref _nmarginUnpledge, value, nameof(nmarginUnpledge)); } }
        private long _nmarginConfiscate; public long nmarginConfiscate { get { return _nmarginConfiscate; } set { SetValue(ref _nmarginConfiscate, value, nameof(nmarginConfiscate)); } }
        private long _nextmarginpledge; public long nextmarginpledge { get { return _nextmarginpledge; } set { SetValue(ref _nextmarginpledge, value, nameof(nextmarginpledge)); } }
        private long _nextmarginRepledge; public long nextmarginRepledge { get { return _nextmarginRepledge; } set { SetValue(ref _nextmarginRepledge, value, nameof(nextmarginRepledge)); } }
        private long _nextmarginUnpledge; public long nextmarginUnpledge { get { return _nextmarginUnpledge; } set { SetValue(ref _nextmarginUnpledge, value, nameof(nextmarginUnpledge)); } }
        private long _nextmarginConfiscate; public long nextmarginConfiscate { get { return _nextmarginConfiscate; } set { SetValue(ref _nextmarginConfiscate, value, nameof(nextmarginConfiscate)); } }
        /// <summary>
        /// Filter-by strings for the OM, OFM, ID and EP groups, matched by prefix to that group's
        /// exchange, slip-range or date fields above. The strings are not checked against those
        /// fields.
        /// </summary>
        private string _OMFilterBy; public string OMFilterBy { get { return _OMFilterBy; } set { SetValue(ref _OMFilterBy, value, nameof(OMFilterBy)); } }
        private string _OFMFilterBy; public string OFMFilterBy { get { return _OFMFilterBy; } set { SetValue(ref _OFMFilterBy, value, nameof(OFMFilterBy)); } }
        private string _IDFilterBy; public string IDFilterBy { get { return _IDFilterBy; } set { SetValue(ref _IDFilterBy, value, nameof(IDFilterBy)); } }
        private string _EPFilterBy; public string EPFilterBy { get { return _EPFilterBy; } set { SetValue(ref _EPFilterBy, value, nameof(EPFilterBy)); } }
        /// <summary>
        /// More per-kind longs, again starting at 0 and stored as given.
        /// </summary>
        private long _nonmarket; public long nonmarket { get { return _nonmarket; } set { SetValue(ref _nonmarket, value, nameof(nonmarket)); } }
        private long _nearlypayin; public long nearlypayin { get { return _nearlypayin; } set { SetValue(ref _nearlypayin, value, nameof(nearlypayin)); } }
        private long _nremat; public long nremat { get { return _nremat; } set { SetValue(ref _nremat, value, nameof(nremat)); } }
        private long _npledgeaccrej; public long npledgeaccrej { get { return _npledgeaccrej; } set { SetValue(ref _npledgeaccrej, value, nameof(npledgeaccrej)); } }
        private long _nunpledgeaccrej; public long nunpledgeaccrej { get { return _nunpledgeaccrej; } set { SetValue(ref _nunpledgeaccrej, value, nameof(nunpledgeaccrej)); } }
        /// <summary>
        /// A string rather than a bool, so any text set here is kept unchanged.
        /// </summary>
        private string _CCALLAPI; public string CCALLAPI { get { return _CCALLAPI; } set { SetValue(ref _CCALLAPI, value, nameof(CCALLAPI)); } }
        /// <summary>
        /// Long exchange ids for the OM and EP groups, held beside the string OMcexchangeid and
        /// EPcexchangeid. Each setter changes only its own field, so the two forms stay in step
        /// only if a caller sets both.
        /// </summary>
        private long _OMnexchangeid; public long OMnexchangeid { get { return _OMnexchangeid; } set { SetValue(ref _OMnexchangeid, value, nameof(OMnexchangeid)); } }
        private long _EPnexchangeid; public long EPnexchangeid { get { return _EPnexchangeid; } set { SetValue(ref _EPnexchangeid, value, nameof(EPnexchangeid)); } }
    }
}
