/*
 * One demat or destat request pending with a registrar, on the RTA pending letter.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Flat row pairing one request (number, quantity, setup date, NAGE) with the client's contact
    /// fields and the registrar's name, address and phones. Each setter passes the value and its
    /// name to SetValue, and the class computes nothing. NAGE is stored rather than worked out here
    /// from DDRNSETUPDATE, so the two can disagree if only one is set. The email and PAN values
    /// each come as two independent properties.
    /// </summary>
    public class ReportRTAPendingSC : ModelBase<ReportRTAPendingSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        /// <summary>
        /// BCC is declared before CC. Order has no effect here, but the two remain separate single
        /// strings with no splitting.
        /// </summary>
        private string _CEMAILADDRESSBCC; public string CEMAILADDRESSBCC { get { return _CEMAILADDRESSBCC; } set { SetValue(ref _CEMAILADDRESSBCC, value, nameof(CEMAILADDRESSBCC)); } }
        private string _CEMAILADDRESSCC; public string CEMAILADDRESSCC { get { return _CEMAILADDRESSCC; } set { SetValue(ref _CEMAILADDRESSCC, value, nameof(CEMAILADDRESSCC)); } }
        private string _CEMAILADDRESSORIGNAL; public string CEMAILADDRESSORIGNAL { get { return _CEMAILADDRESSORIGNAL; } set { SetValue(ref _CEMAILADDRESSORIGNAL, value, nameof(CEMAILADDRESSORIGNAL)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private string _CITPANNUMBERORIGNAL; public string CITPANNUMBERORIGNAL { get { return _CITPANNUMBERORIGNAL; } set { SetValue(ref _CITPANNUMBERORIGNAL, value, nameof(CITPANNUMBERORIGNAL)); } }
        /// <summary>
        /// The registrar address lines, city and state are separate strings, and nothing here joins
        /// them into one block.
        /// </summary>
        private string _CRTAADDRESS1; public string CRTAADDRESS1 { get { return _CRTAADDRESS1; } set { SetValue(ref _CRTAADDRESS1, value, nameof(CRTAADDRESS1)); } }
        private string _CRTAADDRESS2; public string CRTAADDRESS2 { get { return _CRTAADDRESS2; } set { SetValue(ref _CRTAADDRESS2, value, nameof(CRTAADDRESS2)); } }
        private string _CRTAADDRESS3; public string CRTAADDRESS3 { get { return _CRTAADDRESS3; } set { SetValue(ref _CRTAADDRESS3, value, nameof(CRTAADDRESS3)); } }
        private string _CRTACITY; public string CRTACITY { get { return _CRTACITY; } set { SetValue(ref _CRTACITY, value, nameof(CRTACITY)); } }
        private string _CRTAFIRSTNAME; public string CRTAFIRSTNAME { get { return _CRTAFIRSTNAME; } set { SetValue(ref _CRTAFIRSTNAME, value, nameof(CRTAFIRSTNAME)); } }
        /// <summary>
        /// Two phone strings with no format enforced here.
        /// </summary>
        private string _CRTAPHONE1; public string CRTAPHONE1 { get { return _CRTAPHONE1; } set { SetValue(ref _CRTAPHONE1, value, nameof(CRTAPHONE1)); } }
        private string _CRTAPHONE2; public string CRTAPHONE2 { get { return _CRTAPHONE2; } set { SetValue(ref _CRTAPHONE2, value, nameof(CRTAPHONE2)); } }
        private string _CRTASTATE; public string CRTASTATE { get { return _CRTASTATE; } set { SetValue(ref _CRTASTATE, value, nameof(CRTASTATE)); } }
        /// <summary>
        /// Not nullable, so an unset setup date reads DateTime.MinValue, and anything computed from
        /// it would then be measured from that minimum.
        /// </summary>
        private DateTime _DDRNSETUPDATE; public DateTime DDRNSETUPDATE { get { return _DDRNSETUPDATE; } set { SetValue(ref _DDRNSETUPDATE, value, nameof(DDRNSETUPDATE)); } }
        /// <summary>
        /// INDEX and NSPECIALINDEX are two independent ints that read 0 when unset; nothing here
        /// assigns either of them.
        /// </summary>
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        private int _NAGE; public int NAGE { get { return _NAGE; } set { SetValue(ref _NAGE, value, nameof(NAGE)); } }
        /// <summary>
        /// The quantity is a double while the request number is an int, so the number tops out at
        /// 2,147,483,647.
        /// </summary>
        private double _NDEMATREQQTY; public double NDEMATREQQTY { get { return _NDEMATREQQTY; } set { SetValue(ref _NDEMATREQQTY, value, nameof(NDEMATREQQTY)); } }
        private int _NDEMATREQUESTNUMBER; public int NDEMATREQUESTNUMBER { get { return _NDEMATREQUESTNUMBER; } set { SetValue(ref _NDEMATREQUESTNUMBER, value, nameof(NDEMATREQUESTNUMBER)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// The int NRTAID and the string RTAIDADDR are stored separately. Nothing here derives
        /// RTAIDADDR from NRTAID or from the address fields.
        /// </summary>
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        private int _NSPECIALINDEX; public int NSPECIALINDEX { get { return _NSPECIALINDEX; } set { SetValue(ref _NSPECIALINDEX, value, nameof(NSPECIALINDEX)); } }
        private string _RTAIDADDR; public string RTAIDADDR { get { return _RTAIDADDR; } set { SetValue(ref _RTAIDADDR, value, nameof(RTAIDADDR)); } }
    }
}
