/*
 * Defines rows for client search lists. ClientDetailsSC holds one client account: identifiers,
 * holders, branch and family, PAN, freeze flags, maker and checker, and opening and closing dates.
 * Each setter passes the backing field, the new value and the property's own name as a string
 * literal to the inherited SetValue. SearchGrid attributes choose which columns show and set their
 * header, width, order, filter and date mask, while Display attributes give labels. Two getters
 * derive values: a firm number that falls back to a default, and an active flag read from the
 * status text. EarlyPayInClientsSC is a two-field row holding an id and a name.
 */
using BelmeRa.Model;
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model
{
    public class ClientDetailsSC : ModelBase<ClientDetailsSC>
    {
        private string _CBRANCHCODE;
        private string _CFAMILYCODE;
        /// <summary>
        /// A value of 0 means not set; the NFIRMNUMBER getter then reports DefaultValue.FirmNumber
        /// instead.
        /// </summary>
        private int _NFIRMNUMBER;
        private string _CDPSTATUSDESCRIPTION;
        private string _CINTERNALREFERENCENO;
        private string _CCLIENTBOID;
        private string _CCLIENTNAME;
        private string _CSECONDHOLDER;
        private string _CTHIRDHOLDER;
        private string _CBRANCHNAME;
        private string _CFAMILYNAME;
        /// <summary>
        /// Non-nullable, so a row with no opening date holds default(DateTime), the minimum date.
        /// </summary>
        private DateTime _DACCOUNTOPENINGDATE;
        private string _CMAKER;
        private string _CCHECKER;
        private string _CITPANNUMBER;
        private string _CLDCLIENTCODE;
        private string _CBACKOFFICEFREEZ;
        private string _CBACKOFFREEZREASON;
        private string _CGROUPCODE;
        private DateTime _DACCOUNTCLOSINGDATE;
        private string _CCLIENTSTATUS;
        private string _CFEESCODE;
        private int _NTRANSACTIONNO;

        /// <summary>
        /// Has a display label but is kept out of the grid columns, like the other freeze, maker
        /// and checker fields.
        /// </summary>
        [Display(Name = "Is Freezed")]
        [SearchGrid(Visible = false)]
        public string CBACKOFFICEFREEZ { get { return _CBACKOFFICEFREEZ; } set { SetValue(ref _CBACKOFFICEFREEZ, value, "CBACKOFFICEFREEZ"); } }

        [Display(Name = "Freez Reason")]
        [SearchGrid(Visible = false)]
        public string CBACKOFFREEZREASON { get { return _CBACKOFFREEZREASON; } set { SetValue(ref _CBACKOFFREEZREASON, value, "CBACKOFFREEZREASON"); } }

        [SearchGrid(Visible = false)]
        public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, "CMAKER"); } }

        [SearchGrid(Visible = false)]
        public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, "CCHECKER"); } }

        /// <summary>
        /// Visible but given no Order, unlike the columns numbered 1 to 5.
        /// </summary>
        [SearchGrid(Visible = true, Header = "Ref No")]
        public string CINTERNALREFERENCENO { get { return _CINTERNALREFERENCENO; } set { SetValue(ref _CINTERNALREFERENCENO, value, "CINTERNALREFERENCENO"); } }

        [SearchGrid(Header = "Client Status", Visible = true, Order = 5)]
        public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, "CDPSTATUSDESCRIPTION"); } }

        /// <summary>
        /// Client id, name, branch code, family code and status take orders 1 to 5; the id, PAN and
        /// LD code columns set the auto-filter condition to Contains.
        /// </summary>
        [SearchGrid(Width = 120, Header = "Client Id", Order = 1, AutoFilterCondition = AutoFilterCondition.Contains)]
        public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); } }

        [SearchGrid(Width = 200, Header = "Client Name", Order = 2)]
        public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); } }

        [SearchGrid(Width = 100, Header = "Branch Code", Order = 3)]
        public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, "CBRANCHCODE"); } }

        [SearchGrid(Width = 100, Header = "Family Code", Order = 4)]
        public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, "CFAMILYCODE"); } }

        [SearchGrid(Visible = false, Header = "Family Name", Width = 150)]
        public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, "CFAMILYNAME"); } }

        [SearchGrid(Visible = false, Header = "Branch Name", Width = 150)]
        public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, "CBRANCHNAME"); } }

        /// <summary>
        /// Read-only and computed from the status description on every read: blank gives false,
        /// INACTIVE in any letter case gives false, and any other text, such as Active or Closed,
        /// gives true. No setter passes this property's name to SetValue.
        /// </summary>
        [SearchGrid(Visible = false)]
        public bool ClientStatus
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_CDPSTATUSDESCRIPTION))
                { return false; }
                else
                {
                    if (_CDPSTATUSDESCRIPTION.ToUpper() == "INACTIVE") return false;
                    else return true;
                }
            }
        }

        /// <summary>
        /// A stored 0 reads back as DefaultValue.FirmNumber: setting 0 and reading gives the
        /// default, while setting 7 gives 7. The field itself keeps the 0.
        /// </summary>
        [SearchGrid(Visible = false, Header = "Firm Number")]
        public int NFIRMNUMBER { get { return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); } }

        [SearchGrid(Visible = false)]
        public string CSECONDHOLDER { get { return _CSECONDHOLDER; } set { SetValue(ref _CSECONDHOLDER, value, "CSECONDHOLDER"); } }

        [SearchGrid(Visible = false)]
        public string CTHIRDHOLDER { get { return _CTHIRDHOLDER; } set { SetValue(ref _CTHIRDHOLDER, value, "CTHIRDHOLDER"); } }

        [SearchGrid(Width = 120, Header = "Pan Number", AutoFilterCondition = AutoFilterCondition.Contains)]
        public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, "CITPANNUMBER"); } }

        [SearchGrid(Width = 120, Header = "LD Code", AutoFilterCondition = AutoFilterCondition.Contains)]
        public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, "CLDCLIENTCODE"); } }

        /// <summary>
        /// Shown through a dd/MM/yyyy mask that is also used as the display format.
        /// </summary>
        [SearchGrid(Visible = true, Header = "Account Opening Date", EnableMask = true, Mask = "dd/MM/yyyy", MaskKind = SearchGridAttribute.MaskType.DateTime, MaskUseAsDisplayFormat = true)]
        public DateTime DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, "DACCOUNTOPENINGDATE"); } }

        /// <summary>
        /// CGROUPCODE and the last three properties carry no SearchGrid or Display attribute.
        /// </summary>
        public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, "CGROUPCODE"); } }

        /// <summary>
        /// Also non-nullable, so a row with no closing date holds default(DateTime).
        /// </summary>
        [SearchGrid(Visible = true, Header = "Account Closing Date", EnableMask = true, Mask = "dd/MM/yyyy", MaskKind = SearchGridAttribute.MaskType.DateTime, MaskUseAsDisplayFormat = true)]
        public DateTime DACCOUNTCLOSINGDATE { get { return _DACCOUNTCLOSINGDATE; } set { SetValue(ref _DACCOUNTCLOSINGDATE, value, "DACCOUNTCLOSINGDATE"); } }

        public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, "CCLIENTSTATUS"); } }
        public string CFEESCODE { get { return _CFEESCODE; } set { SetValue(ref _CFEESCODE, value, "CFEESCODE"); } }
        public int NTRANSACTIONNO { get { return _NTRANSACTIONNO; } set { SetValue(ref _NTRANSACTIONNO, value, "NTRANSACTIONNO"); } }
    }

    /// <summary>
    /// A lighter client row with only an id and a name, labelled through Display and carrying no
    /// SearchGrid attributes.
    /// </summary>
    public class EarlyPayInClientsSC : ModelBase<EarlyPayInClientsSC>
    {
        private string _CEARLYPAYINBOID;
        private string _CEARLYPAYINNAME;

        [Display(Name = "Client ID")]
        public string CEARLYPAYINBOID { get { return _CEARLYPAYINBOID; } set { SetValue(ref _CEARLYPAYINBOID, value, "CEARLYPAYINBOID"); } }

        [Display(Name = "Client Name")]
        public string CEARLYPAYINNAME { get { return _CEARLYPAYINNAME; } set { SetValue(ref _CEARLYPAYINNAME, value, "CEARLYPAYINNAME"); } }
    }
}
