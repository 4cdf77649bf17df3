/*
 * Defines one flat, bindable report row for a client billing obligation: client identity, address
 * and contact fields sit beside the fields of a single transaction and its fee, tax and bill
 * amounts. Every property keeps a private backing field. Writes go through the inherited SetValue,
 * which gets the field by reference and the property's name as a string; reads return the field
 * directly. No property computes anything from another, so totals and tax figures agree only as
 * far as the values written into them do.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// The class passes itself as the type argument of ModelBase. A new instance holds 0 in every
    /// numeric field, null in every string and DateTime.MinValue in DTRANSACTIONDATE until
    /// something sets them.
    /// </summary>
    public class ObligationBillRptDetailsSC : ModelBase<ObligationBillRptDetailsSC>
    {
        private int _NFIRMNUMBER;
        [Display(Name = "NFIRMNUMBER")]

        public int NFIRMNUMBER
        {

            // Getters return the backing field with no conversion or fallback, so a value that was
            // never set shows up as its type's default.
            get { return _NFIRMNUMBER; }

            // The compiler does not check the name literal handed to SetValue against the
            // property. Renaming this or any other property in the class means editing its string
            // by hand as well.
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }

        /// <summary>
        /// This and the other string fields stay null when never assigned, so code that formats,
        /// compares or concatenates them must allow for null as well as empty.
        /// </summary>
        private string _CCLIENTBOID;
        [Display(Name = "CCLIENTBOID")]

        public string CCLIENTBOID
        {

            get { return _CCLIENTBOID; }

            set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); }
        }

        private string _CCLIENTNAME;
        [Display(Name = "CCLIENTNAME")]

        public string CCLIENTNAME
        {

            get { return _CCLIENTNAME; }

            set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); }
        }

        private string _CBRANCHNAME;
        [Display(Name = "CBRANCHNAME")]

        public string CBRANCHNAME
        {

            get { return _CBRANCHNAME; }

            set { SetValue(ref _CBRANCHNAME, value, "CBRANCHNAME"); }
        }

        private string _COMITBILL;
        [Display(Name = "COMITBILL")]

        public string COMITBILL
        {

            get { return _COMITBILL; }

            set { SetValue(ref _COMITBILL, value, "COMITBILL"); }
        }

        private string _CFAMILYNAME;
        [Display(Name = "CFAMILYNAME")]

        public string CFAMILYNAME
        {

            get { return _CFAMILYNAME; }

            set { SetValue(ref _CFAMILYNAME, value, "CFAMILYNAME"); }
        }

        private string _CCLIENTITPAN;
        [Display(Name = "CCLIENTITPAN")]

        public string CCLIENTITPAN
        {

            get { return _CCLIENTITPAN; }

            set { SetValue(ref _CCLIENTITPAN, value, "CCLIENTITPAN"); }
        }

        private string _CDPSTATUSDESCRIPTION;
        [Display(Name = "CDPSTATUSDESCRIPTION")]

        public string CDPSTATUSDESCRIPTION
        {

            get { return _CDPSTATUSDESCRIPTION; }

            set { SetValue(ref _CDPSTATUSDESCRIPTION, value, "CDPSTATUSDESCRIPTION"); }
        }

        /// <summary>
        /// The balance fields here and the amount fields further down are double, a binary floating
        /// type that stores values like 0.1 only approximately. Adding 0.1 and 0.2 gives
        /// 0.30000000000000004, so sums over many rows can carry tiny residues that only rounding
        /// at display time hides.
        /// </summary>
        private double _NPREVBAL;
        [Display(Name = "NPREVBAL")]

        public double NPREVBAL
        {

            get { return _NPREVBAL; }

            set { SetValue(ref _NPREVBAL, value, "NPREVBAL"); }
        }

        private double _NPAYBAL;
        [Display(Name = "NPAYBAL")]

        public double NPAYBAL
        {

            get { return _NPAYBAL; }

            set { SetValue(ref _NPAYBAL, value, "NPAYBAL"); }
        }

        private double _NOTHERBAL;
        [Display(Name = "NOTHERBAL")]

        public double NOTHERBAL
        {

            get { return _NOTHERBAL; }

            set { SetValue(ref _NOTHERBAL, value, "NOTHERBAL"); }
        }

        private string _CFAMILYCODE;
        [Display(Name = "CFAMILYCODE")]

        public string CFAMILYCODE
        {

            get { return _CFAMILYCODE; }

            set { SetValue(ref _CFAMILYCODE, value, "CFAMILYCODE"); }
        }

        private string _CBRANCHCODE;
        [Display(Name = "CBRANCHCODE")]

        public string CBRANCHCODE
        {

            get { return _CBRANCHCODE; }

            set { SetValue(ref _CBRANCHCODE, value, "CBRANCHCODE"); }
        }

        private string _CEMAILADDRESS;
        [Display(Name = "CEMAILADDRESS")]

        public string CEMAILADDRESS
        {

            get { return _CEMAILADDRESS; }

            set { SetValue(ref _CEMAILADDRESS, value, "CEMAILADDRESS"); }
        }

        /// <summary>
        /// The three address lines, CCLIENTCITYPIN, CCLIENTSTATECOUNTRY and CCLIENTCITYSTATPIN are
        /// separate values. Nothing here builds the combined one from the others, so each has to be
        /// set on its own.
        /// </summary>
        private string _CCLIENTADDRESS1;
        [Display(Name = "CCLIENTADDRESS1")]

        public string CCLIENTADDRESS1
        {

            get { return _CCLIENTADDRESS1; }

            set { SetValue(ref _CCLIENTADDRESS1, value, "CCLIENTADDRESS1"); }
        }

        private string _CCLIENTADDRESS2;
        [Display(Name = "CCLIENTADDRESS2")]

        public string CCLIENTADDRESS2
        {

            get { return _CCLIENTADDRESS2; }

            set { SetValue(ref _CCLIENTADDRESS2, value, "CCLIENTADDRESS2"); }
        }

        private string _CCLIENTADDRESS3;
        [Display(Name = "CCLIENTADDRESS3")]

        public string CCLIENTADDRESS3
        {

            get { return _CCLIENTADDRESS3; }

            set { SetValue(ref _CCLIENTADDRESS3, value, "CCLIENTADDRESS3"); }
        }

        private string _CCLIENTCITYPIN;
        [Display(Name = "CCLIENTCITYPIN")]

        public string CCLIENTCITYPIN
        {

            get { return _CCLIENTCITYPIN; }

            set { SetValue(ref _CCLIENTCITYPIN, value, "CCLIENTCITYPIN"); }
        }

        private string _CCLIENTSTATECOUNTRY;
        [Display(Name = "CCLIENTSTATECOUNTRY")]

        public string CCLIENTSTATECOUNTRY
        {

            get { return _CCLIENTSTATECOUNTRY; }

            set { SetValue(ref _CCLIENTSTATECOUNTRY, value, "CCLIENTSTATECOUNTRY"); }
        }

        private string _CCLIENTCITYSTATPIN;
        [Display(Name = "CCLIENTCITYSTATPIN")]

        public string CCLIENTCITYSTATPIN
        {

            get { return _CCLIENTCITYSTATPIN; }

            set { SetValue(ref _CCLIENTCITYSTATPIN, value, "CCLIENTCITYSTATPIN"); }
        }

        private string _CCLIENTPHONEFAXNO;
        [Display(Name = "CCLIENTPHONEFAXNO")]

        public string CCLIENTPHONEFAXNO
        {

            get { return _CCLIENTPHONEFAXNO; }

            set { SetValue(ref _CCLIENTPHONEFAXNO, value, "CCLIENTPHONEFAXNO"); }
        }

        private string _CLDCLIENTCODE;
        [Display(Name = "CLDCLIENTCODE")]

        public string CLDCLIENTCODE
        {

            get { return _CLDCLIENTCODE; }

            set { SetValue(ref _CLDCLIENTCODE, value, "CLDCLIENTCODE"); }
        }

        private string _CCLIENTSHNAME;
        [Display(Name = "CCLIENTSHNAME")]

        public string CCLIENTSHNAME
        {

            get { return _CCLIENTSHNAME; }

            set { SetValue(ref _CCLIENTSHNAME, value, "CCLIENTSHNAME"); }
        }

        private string _CCLIENTTHNAME;
        [Display(Name = "CCLIENTTHNAME")]

        public string CCLIENTTHNAME
        {

            get { return _CCLIENTTHNAME; }

            set { SetValue(ref _CCLIENTTHNAME, value, "CCLIENTTHNAME"); }
        }

        /// <summary>
        /// Status, sub-status and category fields are free strings with no list of allowed values,
        /// so any value the source supplies is accepted.
        /// </summary>
        private string _CCUSTOMERSTATUS;
        [Display(Name = "CCUSTOMERSTATUS")]

        public string CCUSTOMERSTATUS
        {

            get { return _CCUSTOMERSTATUS; }

            set { SetValue(ref _CCUSTOMERSTATUS, value, "CCUSTOMERSTATUS"); }
        }

        private string _CCUSTOMERSUBSTATUS;
        [Display(Name = "CCUSTOMERSUBSTATUS")]

        public string CCUSTOMERSUBSTATUS
        {

            get { return _CCUSTOMERSUBSTATUS; }

            set { SetValue(ref _CCUSTOMERSUBSTATUS, value, "CCUSTOMERSUBSTATUS"); }
        }

        private string _CGUARDIANNAME;
        [Display(Name = "CGUARDIANNAME")]

        public string CGUARDIANNAME
        {

            get { return _CGUARDIANNAME; }

            set { SetValue(ref _CGUARDIANNAME, value, "CGUARDIANNAME"); }
        }

        private string _CCUSTOMERCATEGORY;
        [Display(Name = "CCUSTOMERCATEGORY")]

        public string CCUSTOMERCATEGORY
        {

            get { return _CCUSTOMERCATEGORY; }

            set { SetValue(ref _CCUSTOMERCATEGORY, value, "CCUSTOMERCATEGORY"); }
        }

        private string _CCLIENTPOA;
        [Display(Name = "CCLIENTPOA")]

        public string CCLIENTPOA
        {

            get { return _CCLIENTPOA; }

            set { SetValue(ref _CCLIENTPOA, value, "CCLIENTPOA"); }
        }

        /// <summary>
        /// The CC and BCC address fields carry no validation attribute, so any string, including
        /// null or empty, is stored as given.
        /// </summary>
        private string _CEMAILADDRESSCC;
        [Display(Name = "CEMAILADDRESSCC")]

        public string CEMAILADDRESSCC
        {

            get { return _CEMAILADDRESSCC; }

            set { SetValue(ref _CEMAILADDRESSCC, value, "CEMAILADDRESSCC"); }
        }

        private string _CEMAILADDRESSBCC;
        [Display(Name = "CEMAILADDRESSBCC")]

        public string CEMAILADDRESSBCC
        {

            get { return _CEMAILADDRESSBCC; }

            set { SetValue(ref _CEMAILADDRESSBCC, value, "CEMAILADDRESSBCC"); }
        }

        private string _CCLIENTSERVICESTATE;
        [Display(Name = "CCLIENTSERVICESTATE")]

        public string CCLIENTSERVICESTATE
        {

            get { return _CCLIENTSERVICESTATE; }

            set { SetValue(ref _CCLIENTSERVICESTATE, value, "CCLIENTSERVICESTATE"); }
        }

        /// <summary>
        /// CCLIENTSERVICESTATE and CCLIENTGSTNO are stored as given; this class does not check one
        /// against the other.
        /// </summary>
        private string _CCLIENTGSTNO;
        [Display(Name = "CCLIENTGSTNO")]

        public string CCLIENTGSTNO
        {

            get { return _CCLIENTGSTNO; }

            set { SetValue(ref _CCLIENTGSTNO, value, "CCLIENTGSTNO"); }
        }

        /// <summary>
        /// NCDSLTRANSACTIONNO, like NBILLNUMBER below, is a long, so values past int's limit of
        /// 2,147,483,647 still fit, up to 9,223,372,036,854,775,807.
        /// </summary>
        private long _NCDSLTRANSACTIONNO;
        [Display(Name = "NCDSLTRANSACTIONNO")]

        public long NCDSLTRANSACTIONNO
        {

            get { return _NCDSLTRANSACTIONNO; }

            set { SetValue(ref _NCDSLTRANSACTIONNO, value, "NCDSLTRANSACTIONNO"); }
        }

        /// <summary>
        /// DTRANSACTIONDATE is not nullable. A row whose date was never set reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DTRANSACTIONDATE;
        [Display(Name = "DTRANSACTIONDATE")]

        public DateTime DTRANSACTIONDATE
        {

            get { return _DTRANSACTIONDATE; }

            set { SetValue(ref _DTRANSACTIONDATE, value, "DTRANSACTIONDATE"); }
        }

        private string _CISINCODE;
        [Display(Name = "CISINCODE")]

        public string CISINCODE
        {

            get { return _CISINCODE; }

            set { SetValue(ref _CISINCODE, value, "CISINCODE"); }
        }

        private string _CISINSHORTNAME;
        [Display(Name = "CISINSHORTNAME")]

        public string CISINSHORTNAME
        {

            get { return _CISINSHORTNAME; }

            set { SetValue(ref _CISINSHORTNAME, value, "CISINSHORTNAME"); }
        }

        private string _CCDSLDESCRIPTION;
        [Display(Name = "CCDSLDESCRIPTION")]

        public string CCDSLDESCRIPTION
        {

            get { return _CCDSLDESCRIPTION; }

            set { SetValue(ref _CCDSLDESCRIPTION, value, "CCDSLDESCRIPTION"); }
        }

        private string _CDRCR;
        [Display(Name = "CDRCR")]

        public string CDRCR
        {

            get { return _CDRCR; }

            set { SetValue(ref _CDRCR, value, "CDRCR"); }
        }

        /// <summary>
        /// NQUANTITY is a double rather than an integer type, so fractional quantities are kept as
        /// supplied.
        /// </summary>
        private double _NQUANTITY;
        [Display(Name = "NQUANTITY")]

        public double NQUANTITY
        {

            get { return _NQUANTITY; }

            set { SetValue(ref _NQUANTITY, value, "NQUANTITY"); }
        }

        /// <summary>
        /// An unset NFEESCODE reads as 0 and cannot be told apart from a fee code that really is 0.
        /// </summary>
        private int _NFEESCODE;
        [Display(Name = "NFEESCODE")]

        public int NFEESCODE
        {

            get { return _NFEESCODE; }

            set { SetValue(ref _NFEESCODE, value, "NFEESCODE"); }
        }

        private double _NRATEAPPLIED;
        [Display(Name = "NRATEAPPLIED")]

        public double NRATEAPPLIED
        {

            get { return _NRATEAPPLIED; }

            set { SetValue(ref _NRATEAPPLIED, value, "NRATEAPPLIED"); }
        }

        /// <summary>
        /// NSERVICETAX, NSERVICETAXIV and NSERVICETAXV are three independent doubles. No
        /// relationship among them, or with the GST fields further down, is enforced here.
        /// </summary>
        private double _NSERVICETAX;
        [Display(Name = "NSERVICETAX")]

        public double NSERVICETAX
        {

            get { return _NSERVICETAX; }

            set { SetValue(ref _NSERVICETAX, value, "NSERVICETAX"); }
        }

        private double _NSERVICETAXIV;
        [Display(Name = "NSERVICETAXIV")]

        public double NSERVICETAXIV
        {

            get { return _NSERVICETAXIV; }

            set { SetValue(ref _NSERVICETAXIV, value, "NSERVICETAXIV"); }
        }

        private double _NSERVICETAXV;
        [Display(Name = "NSERVICETAXV")]

        public double NSERVICETAXV
        {

            get { return _NSERVICETAXV; }

            set { SetValue(ref _NSERVICETAXV, value, "NSERVICETAXV"); }
        }

        private double _NCDSLRATEAPPLICABLE;
        [Display(Name = "NCDSLRATEAPPLICABLE")]

        public double NCDSLRATEAPPLICABLE
        {

            get { return _NCDSLRATEAPPLICABLE; }

            set { SetValue(ref _NCDSLRATEAPPLICABLE, value, "NCDSLRATEAPPLICABLE"); }
        }

        private long _NBILLNUMBER;
        [Display(Name = "NBILLNUMBER")]

        public long NBILLNUMBER
        {

            get { return _NBILLNUMBER; }

            set { SetValue(ref _NBILLNUMBER, value, "NBILLNUMBER"); }
        }

        private string _CTRANSACTIONBILLED;
        [Display(Name = "CTRANSACTIONBILLED")]

        public string CTRANSACTIONBILLED
        {

            get { return _CTRANSACTIONBILLED; }

            set { SetValue(ref _CTRANSACTIONBILLED, value, "CTRANSACTIONBILLED"); }
        }

        /// <summary>
        /// This class does not decide which of the rate fields (NRATEAPPLIED, NCDSLRATEAPPLICABLE,
        /// NMANUALRATE, NMRKRATE) was actually used; each one just holds what was written to it.
        /// </summary>
        private double _NMANUALRATE;
        [Display(Name = "NMANUALRATE")]

        public double NMANUALRATE
        {

            get { return _NMANUALRATE; }

            set { SetValue(ref _NMANUALRATE, value, "NMANUALRATE"); }
        }

        private double _NMRKRATE;
        [Display(Name = "NMRKRATE")]

        public double NMRKRATE
        {

            get { return _NMRKRATE; }

            set { SetValue(ref _NMRKRATE, value, "NMRKRATE"); }
        }

        private string _CCOUNTERSETTLEMENTID;
        [Display(Name = "CCOUNTERSETTLEMENTID")]

        public string CCOUNTERSETTLEMENTID
        {

            get { return _CCOUNTERSETTLEMENTID; }

            set { SetValue(ref _CCOUNTERSETTLEMENTID, value, "CCOUNTERSETTLEMENTID"); }
        }

        /// <summary>
        /// The four GST properties carry the short Display names CGST, SGST, IGST and UGST, which
        /// differ from their property names. A grid or export that reads Display names shows those
        /// labels, while SetValue still receives the full property name.
        /// </summary>
        private double _NCGSTSTAX;
        [Display(Name = "CGST")]

        public double NCGSTSTAX
        {

            get { return _NCGSTSTAX; }

            set { SetValue(ref _NCGSTSTAX, value, "NCGSTSTAX"); }
        }

        private double _NSGSTSTAX;
        [Display(Name = "SGST")]

        public double NSGSTSTAX
        {

            get { return _NSGSTSTAX; }

            set { SetValue(ref _NSGSTSTAX, value, "NSGSTSTAX"); }
        }

        private double _NIGSTSTAX;
        [Display(Name = "IGST")]

        public double NIGSTSTAX
        {

            get { return _NIGSTSTAX; }

            set { SetValue(ref _NIGSTSTAX, value, "NIGSTSTAX"); }
        }

        private double _NUGSTSTAX;
        [Display(Name = "UGST")]

        public double NUGSTSTAX
        {

            get { return _NUGSTSTAX; }

            set { SetValue(ref _NUGSTSTAX, value, "NUGSTSTAX"); }
        }

        /// <summary>
        /// CFLAG is declared with String, the same type as string, so it behaves exactly like the
        /// other text fields.
        /// </summary>
        private String _CFLAG;
        [Display(Name = "CFLAG")]

        public String CFLAG
        {

            get { return _CFLAG; }

            set { SetValue(ref _CFLAG, value, "CFLAG"); }
        }

        /// <summary>
        /// The Display name here is NCHARGE without the trailing S. A column keyed by Display name
        /// and one keyed by property name will therefore not match for this field.
        /// </summary>
        private double _NCHARGES;
        [Display(Name = "NCHARGE")]

        public double NCHARGES
        {

            get { return _NCHARGES; }

            set { SetValue(ref _NCHARGES, value, "NCHARGES"); }
        }

        /// <summary>
        /// The last three properties use lower-case names, and their Display names repeat that
        /// casing exactly. A case-sensitive lookup such as the default reflection GetProperty must
        /// use the same casing.
        /// </summary>
        private double _nstampduty;
        [Display(Name = "nstampduty")]

        public double nstampduty
        {

            get { return _nstampduty; }

            set { SetValue(ref _nstampduty, value, "nstampduty"); }
        }

        /// <summary>
        /// nbillamt is a stored value, not a sum of the fee, tax and stamp duty fields above, so
        /// changing any of those leaves it unchanged.
        /// </summary>
        private double _nbillamt;
        [Display(Name = "nbillamt")]

        public double nbillamt
        {

            get { return _nbillamt; }

            set { SetValue(ref _nbillamt, value, "nbillamt"); }
        }

        /// <summary>
        /// nroundoff is likewise independent; nothing here adds it to nbillamt or derives it from
        /// that field.
        /// </summary>
        private double _nroundoff;
        [Display(Name = "nroundoff")]

        public double nroundoff
        {

            get { return _nroundoff; }

            set { SetValue(ref _nroundoff, value, "nroundoff"); }
        }
      
    }
}
