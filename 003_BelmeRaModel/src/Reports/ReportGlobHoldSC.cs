/*
 * One holding line of the global holding report: client, ISIN, balances and value.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Each holding line repeats the client's identity, address, status and family, so one client
    /// with three securities yields three rows carrying the same client fields. The 49 properties
    /// are 30 strings, 2 DateTimes, 16 doubles and 1 int. Each setter goes through ModelBase's
    /// SetValue with its nameof name, and each getter returns its field.
    /// </summary>
    public class ReportGlobHoldSC : ModelBase<ReportGlobHoldSC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        /// <summary>
        /// The address is split into three lines plus separate city, state, country and pin code
        /// fields, while ReportFinancialSC combines some of these. Mapping between the two classes
        /// means joining or splitting them.
        /// </summary>
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
        /// <summary>
        /// Fax and telephone numbers are separate strings, each null until set.
        /// </summary>
        private string _CCLIENTFAXNO; public string CCLIENTFAXNO { get { return _CCLIENTFAXNO; } set { SetValue(ref _CCLIENTFAXNO, value, nameof(CCLIENTFAXNO)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTPINCODE; public string CCLIENTPINCODE { get { return _CCLIENTPINCODE; } set { SetValue(ref _CCLIENTPINCODE, value, nameof(CCLIENTPINCODE)); } }
        /// <summary>
        /// CCLIENTPOA is text, not a bool, and this class does not restrict its values.
        /// </summary>
        private string _CCLIENTPOA; public string CCLIENTPOA { get { return _CCLIENTPOA; } set { SetValue(ref _CCLIENTPOA, value, nameof(CCLIENTPOA)); } }
        private string _CCLIENTSHNAME; public string CCLIENTSHNAME { get { return _CCLIENTSHNAME; } set { SetValue(ref _CCLIENTSHNAME, value, nameof(CCLIENTSHNAME)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CCLIENTTHNAME; public string CCLIENTTHNAME { get { return _CCLIENTTHNAME; } set { SetValue(ref _CCLIENTTHNAME, value, nameof(CCLIENTTHNAME)); } }
        private string _CCUSTOMERSTATUS; public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
        private string _CCUSTOMERSUBSTATUS; public string CCUSTOMERSUBSTATUS { get { return _CCUSTOMERSUBSTATUS; } set { SetValue(ref _CCUSTOMERSUBSTATUS, value, nameof(CCUSTOMERSUBSTATUS)); } }
        /// <summary>
        /// CDIGITALSTATUS, CEASIFACILITY and COMITBOHOLDINGSTATEMENT are stored as text, not bool,
        /// and this class does not fix their allowed values.
        /// </summary>
        private string _CDIGITALSTATUS; public string CDIGITALSTATUS { get { return _CDIGITALSTATUS; } set { SetValue(ref _CDIGITALSTATUS, value, nameof(CDIGITALSTATUS)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        private string _CEASIFACILITY; public string CEASIFACILITY { get { return _CEASIFACILITY; } set { SetValue(ref _CEASIFACILITY, value, nameof(CEASIFACILITY)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        /// <summary>
        /// CISINCODE and CISINSHORTNAME are independent. Neither is looked up from the other here.
        /// </summary>
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _COMITBOHOLDINGSTATEMENT; public string COMITBOHOLDINGSTATEMENT { get { return _COMITBOHOLDINGSTATEMENT; } set { SetValue(ref _COMITBOHOLDINGSTATEMENT, value, nameof(COMITBOHOLDINGSTATEMENT)); } }
        /// <summary>
        /// CSETTLEMENTID is a string that is null until set. Rows with and without it share the
        /// same shape.
        /// </summary>
        private string _CSETTLEMENTID; public string CSETTLEMENTID { get { return _CSETTLEMENTID; } set { SetValue(ref _CSETTLEMENTID, value, nameof(CSETTLEMENTID)); } }
        /// <summary>
        /// DHOLDINGDATE and DMRKDATE are separate DateTimes, each DateTime.MinValue when unset.
        /// Nothing here requires them to be equal or in order.
        /// </summary>
        private DateTime _DHOLDINGDATE; public DateTime DHOLDINGDATE { get { return _DHOLDINGDATE; } set { SetValue(ref _DHOLDINGDATE, value, nameof(DHOLDINGDATE)); } }
        private DateTime _DMRKDATE; public DateTime DMRKDATE { get { return _DMRKDATE; } set { SetValue(ref _DMRKDATE, value, nameof(DMRKDATE)); } }
        /// <summary>
        /// NAMT is stored, not computed. With NBAL 100 and NRATE 25.5 it still reads 0 unless the
        /// filler sets 2550 itself.
        /// </summary>
        private double _NAMT; public double NAMT { get { return _NAMT; } set { SetValue(ref _NAMT, value, nameof(NAMT)); } }
        /// <summary>
        /// NBAL and NCURRENTBAL are two distinct doubles, and neither is kept as the sum of the
        /// breakdown below. NFREE 60 and NPLEDGE 40 do not by themselves make NBAL 100.
        /// </summary>
        private double _NBAL; public double NBAL { get { return _NBAL; } set { SetValue(ref _NBAL, value, nameof(NBAL)); } }
        private double _NCURRENTBAL; public double NCURRENTBAL { get { return _NCURRENTBAL; } set { SetValue(ref _NCURRENTBAL, value, nameof(NCURRENTBAL)); } }
        /// <summary>
        /// NDEMATCLOSE and NDEMATPENDVAR are separate fields. Neither is derived from the other or
        /// from NBAL.
        /// </summary>
        private double _NDEMATCLOSE; public double NDEMATCLOSE { get { return _NDEMATCLOSE; } set { SetValue(ref _NDEMATCLOSE, value, nameof(NDEMATCLOSE)); } }
        private double _NDEMATPENDVAR; public double NDEMATPENDVAR { get { return _NDEMATPENDVAR; } set { SetValue(ref _NDEMATPENDVAR, value, nameof(NDEMATPENDVAR)); } }
        private double _NEARMARKED; public double NEARMARKED { get { return _NEARMARKED; } set { SetValue(ref _NEARMARKED, value, nameof(NEARMARKED)); } }
        /// <summary>
        /// The only int among the numeric fields, so an unset firm number reads 0.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NFREE, NLENDING, NLOCKIN and NPLEDGE are independent doubles, each 0 until set.
        /// </summary>
        private double _NFREE; public double NFREE { get { return _NFREE; } set { SetValue(ref _NFREE, value, nameof(NFREE)); } }
        private double _NLENDING; public double NLENDING { get { return _NLENDING; } set { SetValue(ref _NLENDING, value, nameof(NLENDING)); } }
        private double _NLOCKIN; public double NLOCKIN { get { return _NLOCKIN; } set { SetValue(ref _NLOCKIN, value, nameof(NLOCKIN)); } }
        private double _NPLEDGE; public double NPLEDGE { get { return _NPLEDGE; } set { SetValue(ref _NPLEDGE, value, nameof(NPLEDGE)); } }
        /// <summary>
        /// NPLEDGEESETUP and NPLEDGORSETUP are two separate fields with similar names and their own
        /// nameof strings. Mixing them up sets the wrong field without any error.
        /// </summary>
        private double _NPLEDGEESETUP; public double NPLEDGEESETUP { get { return _NPLEDGEESETUP; } set { SetValue(ref _NPLEDGEESETUP, value, nameof(NPLEDGEESETUP)); } }
        private double _NPLEDGORSETUP; public double NPLEDGORSETUP { get { return _NPLEDGORSETUP; } set { SetValue(ref _NPLEDGORSETUP, value, nameof(NPLEDGORSETUP)); } }
        /// <summary>
        /// NRATE is only stored. No amount is recalculated when it changes.
        /// </summary>
        private double _NRATE; public double NRATE { get { return _NRATE; } set { SetValue(ref _NRATE, value, nameof(NRATE)); } }
        /// <summary>
        /// NREMATLOCK and NREMATPEND are separate doubles, each 0 until set.
        /// </summary>
        private double _NREMATLOCK; public double NREMATLOCK { get { return _NREMATLOCK; } set { SetValue(ref _NREMATLOCK, value, nameof(NREMATLOCK)); } }
        private double _NREMATPEND; public double NREMATPEND { get { return _NREMATPEND; } set { SetValue(ref _NREMATPEND, value, nameof(NREMATPEND)); } }
        /// <summary>
        /// NSAFEKEEP is the last of the breakdown quantities and is not added into any total here.
        /// </summary>
        private double _NSAFEKEEP; public double NSAFEKEEP { get { return _NSAFEKEEP; } set { SetValue(ref _NSAFEKEEP, value, nameof(NSAFEKEEP)); } }
    }
}
