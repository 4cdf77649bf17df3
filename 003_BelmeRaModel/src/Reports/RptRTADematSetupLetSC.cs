/*
 * One demat request set up on the letter to a registrar.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Carries one row of data as 48 settable properties with no behaviour: client addresses and
    /// holders, the security and lock-in, registrar address and phones, request, transaction and
    /// certificate numbers, and ordering values. Each setter hands its backing field by ref, the
    /// new value and its nameof string to the inherited SetValue. Numbers are spread across int,
    /// long and double, and some quantity-like values are strings, so copying between this class
    /// and similarly named properties elsewhere can need a conversion. Unassigned strings read
    /// null, numbers read 0, and the one date reads DateTime.MinValue.
    /// </summary>
    public class RptRTADematSetupLetSC : ModelBase<RptRTADematSetupLetSC>
    {
        /// <summary>
        /// CCITYPIN is one combined string, separate from the three CCLIENTADDRESS lines that
        /// follow.
        /// </summary>
        private string _CCITYPIN; public string CCITYPIN { get { return _CCITYPIN; } set { SetValue(ref _CCITYPIN, value, nameof(CCITYPIN)); } }
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCUSTOMERSTATUS; public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
        private string _CDPID; public string CDPID { get { return _CDPID; } set { SetValue(ref _CDPID, value, nameof(CDPID)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        /// <summary>
        /// The four email properties are independent fields, so setting CEMAILADDRESS does not fill
        /// the CC, BCC or ORIGNAL variants.
        /// </summary>
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CEMAILADDRESSBCC; public string CEMAILADDRESSBCC { get { return _CEMAILADDRESSBCC; } set { SetValue(ref _CEMAILADDRESSBCC, value, nameof(CEMAILADDRESSBCC)); } }
        private string _CEMAILADDRESSCC; public string CEMAILADDRESSCC { get { return _CEMAILADDRESSCC; } set { SetValue(ref _CEMAILADDRESSCC, value, nameof(CEMAILADDRESSCC)); } }
        private string _CEMAILADDRESSORIGNAL; public string CEMAILADDRESSORIGNAL { get { return _CEMAILADDRESSORIGNAL; } set { SetValue(ref _CEMAILADDRESSORIGNAL, value, nameof(CEMAILADDRESSORIGNAL)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINDESC; public string CISINDESC { get { return _CISINDESC; } set { SetValue(ref _CISINDESC, value, nameof(CISINDESC)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// CITPANNUMBER and CITPANNUMBERORIGNAL are separate strings, and neither is derived from
        /// the other here.
        /// </summary>
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private string _CITPANNUMBERORIGNAL; public string CITPANNUMBERORIGNAL { get { return _CITPANNUMBERORIGNAL; } set { SetValue(ref _CITPANNUMBERORIGNAL, value, nameof(CITPANNUMBERORIGNAL)); } }
        /// <summary>
        /// CLOCKINSTATUS is text, so any status string can be stored without validation in this
        /// class.
        /// </summary>
        private string _CLOCKINSTATUS; public string CLOCKINSTATUS { get { return _CLOCKINSTATUS; } set { SetValue(ref _CLOCKINSTATUS, value, nameof(CLOCKINSTATUS)); } }
        /// <summary>
        /// CLOTNO is a string, so a value such as "007" keeps its leading zeros, which an int would
        /// drop.
        /// </summary>
        private string _CLOTNO; public string CLOTNO { get { return _CLOTNO; } set { SetValue(ref _CLOTNO, value, nameof(CLOTNO)); } }
        private string _CRTAADDRESS1; public string CRTAADDRESS1 { get { return _CRTAADDRESS1; } set { SetValue(ref _CRTAADDRESS1, value, nameof(CRTAADDRESS1)); } }
        private string _CRTAADDRESS2; public string CRTAADDRESS2 { get { return _CRTAADDRESS2; } set { SetValue(ref _CRTAADDRESS2, value, nameof(CRTAADDRESS2)); } }
        private string _CRTAADDRESS3; public string CRTAADDRESS3 { get { return _CRTAADDRESS3; } set { SetValue(ref _CRTAADDRESS3, value, nameof(CRTAADDRESS3)); } }
        private string _CRTACITY; public string CRTACITY { get { return _CRTACITY; } set { SetValue(ref _CRTACITY, value, nameof(CRTACITY)); } }
        private string _CRTAFIRSTNAME; public string CRTAFIRSTNAME { get { return _CRTAFIRSTNAME; } set { SetValue(ref _CRTAFIRSTNAME, value, nameof(CRTAFIRSTNAME)); } }
        private string _CRTAPHONE1; public string CRTAPHONE1 { get { return _CRTAPHONE1; } set { SetValue(ref _CRTAPHONE1, value, nameof(CRTAPHONE1)); } }
        private string _CRTAPHONE2; public string CRTAPHONE2 { get { return _CRTAPHONE2; } set { SetValue(ref _CRTAPHONE2, value, nameof(CRTAPHONE2)); } }
        private string _CRTASTATE; public string CRTASTATE { get { return _CRTASTATE; } set { SetValue(ref _CRTASTATE, value, nameof(CRTASTATE)); } }
        /// <summary>
        /// CRTAZIP is stored apart from CRTACITY and CRTASTATE, and nothing combines them into one
        /// line.
        /// </summary>
        private string _CRTAZIP; public string CRTAZIP { get { return _CRTAZIP; } set { SetValue(ref _CRTAZIP, value, nameof(CRTAZIP)); } }
        /// <summary>
        /// CSECONDHOLDER and CTHIRDHOLDER are plain strings that stay null when a request has no
        /// such holder, unless a caller assigns an empty string.
        /// </summary>
        private string _CSECONDHOLDER; public string CSECONDHOLDER { get { return _CSECONDHOLDER; } set { SetValue(ref _CSECONDHOLDER, value, nameof(CSECONDHOLDER)); } }
        private string _CSECURITYDESCRIPTION; public string CSECURITYDESCRIPTION { get { return _CSECURITYDESCRIPTION; } set { SetValue(ref _CSECURITYDESCRIPTION, value, nameof(CSECURITYDESCRIPTION)); } }
        /// <summary>
        /// CSTATECOUNTRY is one string for both parts, unlike CRTASTATE, which holds only the
        /// registrar's state.
        /// </summary>
        private string _CSTATECOUNTRY; public string CSTATECOUNTRY { get { return _CSTATECOUNTRY; } set { SetValue(ref _CSTATECOUNTRY, value, nameof(CSTATECOUNTRY)); } }
        private string _CTHIRDHOLDER; public string CTHIRDHOLDER { get { return _CTHIRDHOLDER; } set { SetValue(ref _CTHIRDHOLDER, value, nameof(CTHIRDHOLDER)); } }
        /// <summary>
        /// CTOTALQTY is a string while NDEMATREQQTY is a double. The text total is not computed
        /// from any numeric field, so it must be set explicitly.
        /// </summary>
        private string _CTOTALQTY; public string CTOTALQTY { get { return _CTOTALQTY; } set { SetValue(ref _CTOTALQTY, value, nameof(CTOTALQTY)); } }
        /// <summary>
        /// DDRNSETUPDATE is non-nullable, so an unset row shows DateTime.MinValue, not null.
        /// </summary>
        private DateTime _DDRNSETUPDATE; public DateTime DDRNSETUPDATE { get { return _DDRNSETUPDATE; } set { SetValue(ref _DDRNSETUPDATE, value, nameof(DDRNSETUPDATE)); } }
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        private double _NDEMATREQQTY; public double NDEMATREQQTY { get { return _NDEMATREQQTY; } set { SetValue(ref _NDEMATREQQTY, value, nameof(NDEMATREQQTY)); } }
        /// <summary>
        /// NDEMATREQUESTNUMBER and NDRNNUMBER are long here, so values above 2,147,483,647 fit. The
        /// same request name is int in RptRTADematRejLetSC and needs a cast to move there.
        /// </summary>
        private long _NDEMATREQUESTNUMBER; public long NDEMATREQUESTNUMBER { get { return _NDEMATREQUESTNUMBER; } set { SetValue(ref _NDEMATREQUESTNUMBER, value, nameof(NDEMATREQUESTNUMBER)); } }
        private long _NDRNNUMBER; public long NDRNNUMBER { get { return _NDRNNUMBER; } set { SetValue(ref _NDRNNUMBER, value, nameof(NDRNNUMBER)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NNOOFCERTIFICATES is an int count and reads 0 until assigned.
        /// </summary>
        private int _NNOOFCERTIFICATES; public int NNOOFCERTIFICATES { get { return _NNOOFCERTIFICATES; } set { SetValue(ref _NNOOFCERTIFICATES, value, nameof(NNOOFCERTIFICATES)); } }
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        /// <summary>
        /// NSPECIALINDEX, NSRNO and INDEX are independent ints, and the class keeps no ordering
        /// rule between them.
        /// </summary>
        private int _NSPECIALINDEX; public int NSPECIALINDEX { get { return _NSPECIALINDEX; } set { SetValue(ref _NSPECIALINDEX, value, nameof(NSPECIALINDEX)); } }
        private int _NSRNO; public int NSRNO { get { return _NSRNO; } set { SetValue(ref _NSRNO, value, nameof(NSRNO)); } }
        /// <summary>
        /// NSUBTRANSACTION and NTRANSACTION are longs. Assigning NTRANSACTION 12 and
        /// NSUBTRANSACTION 3 does not change TranSubTranno, which keeps whatever string was last
        /// assigned to it.
        /// </summary>
        private long _NSUBTRANSACTION; public long NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        private long _NTRANSACTION; public long NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        /// <summary>
        /// RTAIDADDR is a string separate from the numeric NRTAID and from the CRTAADDRESS lines.
        /// </summary>
        private string _RTAIDADDR; public string RTAIDADDR { get { return _RTAIDADDR; } set { SetValue(ref _RTAIDADDR, value, nameof(RTAIDADDR)); } }
        private string _TranSubTranno; public string TranSubTranno { get { return _TranSubTranno; } set { SetValue(ref _TranSubTranno, value, nameof(TranSubTranno)); } }
    }
}
