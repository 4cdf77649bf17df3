/*
 * The documents received from one account holder: PAN, passport, voter id, driving
 * licence and map-in card with their numbers, addresses and dates, the received flags and
 * the uploaded images.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// One instance holds the whole set for one holder at once. That set is a client address block,
    /// a separate address block per identity document, document numbers, file names, image bytes,
    /// nullable issue, expiry and receipt dates, and an int per document type. Every property is a
    /// private field set only through SetValue under its own name.
    /// </summary>
    public class DocumentsReceivedSC : ModelBase<DocumentsReceivedSC>
    {
        /// <summary>
        /// BDOCIMAGE is a general image beside the five per-document image arrays further down. Its
        /// getter returns the stored array reference itself, so changing the array's elements
        /// alters the row's content without calling the setter.
        /// </summary>
        private byte[] _BDOCIMAGE; public byte[] BDOCIMAGE { get { return _BDOCIMAGE; } set { SetValue(ref _BDOCIMAGE, value, nameof(BDOCIMAGE)); } }
        /// <summary>
        /// CCHECKER and CMAKER are independent strings; this class sets each one separately and
        /// does not compare them.
        /// </summary>
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        /// <summary>
        /// The client's own address is three free-text lines plus city, state, pin code and
        /// country, with telephone and fax. All are strings, so a pin code keeps any leading zeros
        /// and is not checked for digits.
        /// </summary>
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
        private string _CCLIENTFAXNO; public string CCLIENTFAXNO { get { return _CCLIENTFAXNO; } set { SetValue(ref _CCLIENTFAXNO, value, nameof(CCLIENTFAXNO)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTPINCODE; public string CCLIENTPINCODE { get { return _CCLIENTPINCODE; } set { SetValue(ref _CCLIENTPINCODE, value, nameof(CCLIENTPINCODE)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        /// <summary>
        /// CCLIENTSTATUS is text while NCUSTOMERSTATUSCODE is an int. The two are set separately,
        /// and this class does not keep them in step.
        /// </summary>
        private string _CCLIENTSTATUS; public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, nameof(CCLIENTSTATUS)); } }
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        /// <summary>
        /// The driving-licence block repeats the address layout and adds its own e-mail, fax and
        /// telephone. The passport block has the same set, while the voter-id block has no e-mail,
        /// fax or country properties. Code that copies one document's address onto another must
        /// therefore skip those properties for voter id.
        /// </summary>
        private string _CDRIVINGLICENCEADDRESS1; public string CDRIVINGLICENCEADDRESS1 { get { return _CDRIVINGLICENCEADDRESS1; } set { SetValue(ref _CDRIVINGLICENCEADDRESS1, value, nameof(CDRIVINGLICENCEADDRESS1)); } }
        private string _CDRIVINGLICENCEADDRESS2; public string CDRIVINGLICENCEADDRESS2 { get { return _CDRIVINGLICENCEADDRESS2; } set { SetValue(ref _CDRIVINGLICENCEADDRESS2, value, nameof(CDRIVINGLICENCEADDRESS2)); } }
        private string _CDRIVINGLICENCEADDRESS3; public string CDRIVINGLICENCEADDRESS3 { get { return _CDRIVINGLICENCEADDRESS3; } set { SetValue(ref _CDRIVINGLICENCEADDRESS3, value, nameof(CDRIVINGLICENCEADDRESS3)); } }
        private string _CDRIVINGLICENCECITY; public string CDRIVINGLICENCECITY { get { return _CDRIVINGLICENCECITY; } set { SetValue(ref _CDRIVINGLICENCECITY, value, nameof(CDRIVINGLICENCECITY)); } }
        private string _CDRIVINGLICENCECOUNTRY; public string CDRIVINGLICENCECOUNTRY { get { return _CDRIVINGLICENCECOUNTRY; } set { SetValue(ref _CDRIVINGLICENCECOUNTRY, value, nameof(CDRIVINGLICENCECOUNTRY)); } }
        private string _CDRIVINGLICENCEEMAIL; public string CDRIVINGLICENCEEMAIL { get { return _CDRIVINGLICENCEEMAIL; } set { SetValue(ref _CDRIVINGLICENCEEMAIL, value, nameof(CDRIVINGLICENCEEMAIL)); } }
        private string _CDRIVINGLICENCEFAXNUMBER; public string CDRIVINGLICENCEFAXNUMBER { get { return _CDRIVINGLICENCEFAXNUMBER; } set { SetValue(ref _CDRIVINGLICENCEFAXNUMBER, value, nameof(CDRIVINGLICENCEFAXNUMBER)); } }
        /// <summary>
        /// Document numbers are strings on every document, so letters and leading zeros stay as
        /// entered.
        /// </summary>
        private string _CDRIVINGLICENCENUMBER; public string CDRIVINGLICENCENUMBER { get { return _CDRIVINGLICENCENUMBER; } set { SetValue(ref _CDRIVINGLICENCENUMBER, value, nameof(CDRIVINGLICENCENUMBER)); } }
        private string _CDRIVINGLICENCEPINCODE; public string CDRIVINGLICENCEPINCODE { get { return _CDRIVINGLICENCEPINCODE; } set { SetValue(ref _CDRIVINGLICENCEPINCODE, value, nameof(CDRIVINGLICENCEPINCODE)); } }
        private string _CDRIVINGLICENCESTATE; public string CDRIVINGLICENCESTATE { get { return _CDRIVINGLICENCESTATE; } set { SetValue(ref _CDRIVINGLICENCESTATE, value, nameof(CDRIVINGLICENCESTATE)); } }
        private string _CDRIVINGLICENCETELNUMBER; public string CDRIVINGLICENCETELNUMBER { get { return _CDRIVINGLICENCETELNUMBER; } set { SetValue(ref _CDRIVINGLICENCETELNUMBER, value, nameof(CDRIVINGLICENCETELNUMBER)); } }
        /// <summary>
        /// The per-document file names are plain strings held apart from the image arrays. Setting
        /// a file name does not load or clear the matching bytes, and setting the bytes does not
        /// change the name.
        /// </summary>
        private string _CDRLICENCEFILENAME; public string CDRLICENCEFILENAME { get { return _CDRLICENCEFILENAME; } set { SetValue(ref _CDRLICENCEFILENAME, value, nameof(CDRLICENCEFILENAME)); } }
        /// <summary>
        /// CEMAILADDRESS is the client's own address, separate from the per-document e-mail
        /// strings; none of them is format-checked in this class.
        /// </summary>
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        /// <summary>
        /// CFREEZACCOUNT is spelled as it stands and is a string, not a bool, so any flag values
        /// are whatever text is stored.
        /// </summary>
        private string _CFREEZACCOUNT; public string CFREEZACCOUNT { get { return _CFREEZACCOUNT; } set { SetValue(ref _CFREEZACCOUNT, value, nameof(CFREEZACCOUNT)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        /// <summary>
        /// The map-in card has only a number, a file name, a receipt date, an int and an image,
        /// with no address properties of its own.
        /// </summary>
        private string _CMAPINCARDFILENAME; public string CMAPINCARDFILENAME { get { return _CMAPINCARDFILENAME; } set { SetValue(ref _CMAPINCARDFILENAME, value, nameof(CMAPINCARDFILENAME)); } }
        private string _CMAPINCARDNUMBER; public string CMAPINCARDNUMBER { get { return _CMAPINCARDNUMBER; } set { SetValue(ref _CMAPINCARDNUMBER, value, nameof(CMAPINCARDNUMBER)); } }
        /// <summary>
        /// The PAN card has a number, a file name, the receipt date DSPANCARDRECDATE, the int
        /// NPANNO and the image PPANCARD, with no address of its own.
        /// </summary>
        private string _CPANCARDNUMBER; public string CPANCARDNUMBER { get { return _CPANCARDNUMBER; } set { SetValue(ref _CPANCARDNUMBER, value, nameof(CPANCARDNUMBER)); } }
        private string _CPANFILENAME; public string CPANFILENAME { get { return _CPANFILENAME; } set { SetValue(ref _CPANFILENAME, value, nameof(CPANFILENAME)); } }
        /// <summary>
        /// The passport pin code property is named CPASSPINCODE, unlike the CPASSPORT prefix of its
        /// neighbours, so a search by that prefix alone misses it.
        /// </summary>
        private string _CPASSPINCODE; public string CPASSPINCODE { get { return _CPASSPINCODE; } set { SetValue(ref _CPASSPINCODE, value, nameof(CPASSPINCODE)); } }
        private string _CPASSPORTADDRESS1; public string CPASSPORTADDRESS1 { get { return _CPASSPORTADDRESS1; } set { SetValue(ref _CPASSPORTADDRESS1, value, nameof(CPASSPORTADDRESS1)); } }
        private string _CPASSPORTADDRESS2; public string CPASSPORTADDRESS2 { get { return _CPASSPORTADDRESS2; } set { SetValue(ref _CPASSPORTADDRESS2, value, nameof(CPASSPORTADDRESS2)); } }
        private string _CPASSPORTADDRESS3; public string CPASSPORTADDRESS3 { get { return _CPASSPORTADDRESS3; } set { SetValue(ref _CPASSPORTADDRESS3, value, nameof(CPASSPORTADDRESS3)); } }
        private string _CPASSPORTCITY; public string CPASSPORTCITY { get { return _CPASSPORTCITY; } set { SetValue(ref _CPASSPORTCITY, value, nameof(CPASSPORTCITY)); } }
        private string _CPASSPORTCOUNTRY; public string CPASSPORTCOUNTRY { get { return _CPASSPORTCOUNTRY; } set { SetValue(ref _CPASSPORTCOUNTRY, value, nameof(CPASSPORTCOUNTRY)); } }
        private string _CPASSPORTEMAIL; public string CPASSPORTEMAIL { get { return _CPASSPORTEMAIL; } set { SetValue(ref _CPASSPORTEMAIL, value, nameof(CPASSPORTEMAIL)); } }
        private string _CPASSPORTFAXNUMBER; public string CPASSPORTFAXNUMBER { get { return _CPASSPORTFAXNUMBER; } set { SetValue(ref _CPASSPORTFAXNUMBER, value, nameof(CPASSPORTFAXNUMBER)); } }
        private string _CPASSPORTFILENAME; public string CPASSPORTFILENAME { get { return _CPASSPORTFILENAME; } set { SetValue(ref _CPASSPORTFILENAME, value, nameof(CPASSPORTFILENAME)); } }
        private string _CPASSPORTNUMBER; public string CPASSPORTNUMBER { get { return _CPASSPORTNUMBER; } set { SetValue(ref _CPASSPORTNUMBER, value, nameof(CPASSPORTNUMBER)); } }
        private string _CPASSPORTSTATE; public string CPASSPORTSTATE { get { return _CPASSPORTSTATE; } set { SetValue(ref _CPASSPORTSTATE, value, nameof(CPASSPORTSTATE)); } }
        private string _CPASSPORTTELNUMBER; public string CPASSPORTTELNUMBER { get { return _CPASSPORTTELNUMBER; } set { SetValue(ref _CPASSPORTTELNUMBER, value, nameof(CPASSPORTTELNUMBER)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CVOTERIDCARDADDRESS1; public string CVOTERIDCARDADDRESS1 { get { return _CVOTERIDCARDADDRESS1; } set { SetValue(ref _CVOTERIDCARDADDRESS1, value, nameof(CVOTERIDCARDADDRESS1)); } }
        private string _CVOTERIDCARDADDRESS2; public string CVOTERIDCARDADDRESS2 { get { return _CVOTERIDCARDADDRESS2; } set { SetValue(ref _CVOTERIDCARDADDRESS2, value, nameof(CVOTERIDCARDADDRESS2)); } }
        private string _CVOTERIDCARDADDRESS3; public string CVOTERIDCARDADDRESS3 { get { return _CVOTERIDCARDADDRESS3; } set { SetValue(ref _CVOTERIDCARDADDRESS3, value, nameof(CVOTERIDCARDADDRESS3)); } }
        private string _CVOTERIDCARDCITY; public string CVOTERIDCARDCITY { get { return _CVOTERIDCARDCITY; } set { SetValue(ref _CVOTERIDCARDCITY, value, nameof(CVOTERIDCARDCITY)); } }
        private string _CVOTERIDCARDNUMBER; public string CVOTERIDCARDNUMBER { get { return _CVOTERIDCARDNUMBER; } set { SetValue(ref _CVOTERIDCARDNUMBER, value, nameof(CVOTERIDCARDNUMBER)); } }
        private string _CVOTERIDCARDPINCODE; public string CVOTERIDCARDPINCODE { get { return _CVOTERIDCARDPINCODE; } set { SetValue(ref _CVOTERIDCARDPINCODE, value, nameof(CVOTERIDCARDPINCODE)); } }
        private string _CVOTERIDCARDSTATE; public string CVOTERIDCARDSTATE { get { return _CVOTERIDCARDSTATE; } set { SetValue(ref _CVOTERIDCARDSTATE, value, nameof(CVOTERIDCARDSTATE)); } }
        private string _CVOTERIDCARDTELNUMBER; public string CVOTERIDCARDTELNUMBER { get { return _CVOTERIDCARDTELNUMBER; } set { SetValue(ref _CVOTERIDCARDTELNUMBER, value, nameof(CVOTERIDCARDTELNUMBER)); } }
        private string _CVOTERIDFILENAME; public string CVOTERIDFILENAME { get { return _CVOTERIDFILENAME; } set { SetValue(ref _CVOTERIDFILENAME, value, nameof(CVOTERIDFILENAME)); } }
        /// <summary>
        /// All twelve document dates are DateTime?, so null means no date was recorded, whereas
        /// unset non-nullable dates on the other client rows read DateTime.MinValue. Issue and
        /// expiry values are independent, so either can be null while the other is set.
        /// </summary>
        private DateTime? _DDRIVINGLICENCEEXPDATE; public DateTime? DDRIVINGLICENCEEXPDATE { get { return _DDRIVINGLICENCEEXPDATE; } set { SetValue(ref _DDRIVINGLICENCEEXPDATE, value, nameof(DDRIVINGLICENCEEXPDATE)); } }
        private DateTime? _DDRIVINGLICENCEIDATE; public DateTime? DDRIVINGLICENCEIDATE { get { return _DDRIVINGLICENCEIDATE; } set { SetValue(ref _DDRIVINGLICENCEIDATE, value, nameof(DDRIVINGLICENCEIDATE)); } }
        private DateTime? _DDRIVINGLICENCERECDATE; public DateTime? DDRIVINGLICENCERECDATE { get { return _DDRIVINGLICENCERECDATE; } set { SetValue(ref _DDRIVINGLICENCERECDATE, value, nameof(DDRIVINGLICENCERECDATE)); } }
        private DateTime? _DMAPINCARDRECDATE; public DateTime? DMAPINCARDRECDATE { get { return _DMAPINCARDRECDATE; } set { SetValue(ref _DMAPINCARDRECDATE, value, nameof(DMAPINCARDRECDATE)); } }
        private DateTime? _DPASSPORTEXPIRYDATE; public DateTime? DPASSPORTEXPIRYDATE { get { return _DPASSPORTEXPIRYDATE; } set { SetValue(ref _DPASSPORTEXPIRYDATE, value, nameof(DPASSPORTEXPIRYDATE)); } }
        private DateTime? _DPASSPORTISSUEDATE; public DateTime? DPASSPORTISSUEDATE { get { return _DPASSPORTISSUEDATE; } set { SetValue(ref _DPASSPORTISSUEDATE, value, nameof(DPASSPORTISSUEDATE)); } }
        private DateTime? _DPASSPORTRECDATE; public DateTime? DPASSPORTRECDATE { get { return _DPASSPORTRECDATE; } set { SetValue(ref _DPASSPORTRECDATE, value, nameof(DPASSPORTRECDATE)); } }
        /// <summary>
        /// The signature has only this receipt date and the int NSIGNATURE; there is no number,
        /// file name or image for it.
        /// </summary>
        private DateTime? _DSIGRECDATE; public DateTime? DSIGRECDATE { get { return _DSIGRECDATE; } set { SetValue(ref _DSIGRECDATE, value, nameof(DSIGRECDATE)); } }
        private DateTime? _DSPANCARDRECDATE; public DateTime? DSPANCARDRECDATE { get { return _DSPANCARDRECDATE; } set { SetValue(ref _DSPANCARDRECDATE, value, nameof(DSPANCARDRECDATE)); } }
        private DateTime? _DVOTERIDCARDEXPDATE; public DateTime? DVOTERIDCARDEXPDATE { get { return _DVOTERIDCARDEXPDATE; } set { SetValue(ref _DVOTERIDCARDEXPDATE, value, nameof(DVOTERIDCARDEXPDATE)); } }
        private DateTime? _DVOTERIDCARDIDATE; public DateTime? DVOTERIDCARDIDATE { get { return _DVOTERIDCARDIDATE; } set { SetValue(ref _DVOTERIDCARDIDATE, value, nameof(DVOTERIDCARDIDATE)); } }
        private DateTime? _DVOTERIDCARDRECDATE; public DateTime? DVOTERIDCARDRECDATE { get { return _DVOTERIDCARDRECDATE; } set { SetValue(ref _DVOTERIDCARDRECDATE, value, nameof(DVOTERIDCARDRECDATE)); } }
        private int _NCUSTOMERSTATUSCODE; public int NCUSTOMERSTATUSCODE { get { return _NCUSTOMERSTATUSCODE; } set { SetValue(ref _NCUSTOMERSTATUSCODE, value, nameof(NCUSTOMERSTATUSCODE)); } }
        /// <summary>
        /// NDOCNUMBER is an int that reads 0 on a new instance; nothing in this class assigns it.
        /// </summary>
        private int _NDOCNUMBER; public int NDOCNUMBER { get { return _NDOCNUMBER; } set { SetValue(ref _NDOCNUMBER, value, nameof(NDOCNUMBER)); } }
        /// <summary>
        /// NDRIVINGLICENCE, NMAPINCARD, NPANNO, NPASSPORT, NSIGNATURE and NVOTERID are ints that
        /// default to 0, so an unset one and an explicit 0 look the same. NPANNO is one of these
        /// ints, while the PAN number itself is the string CPANCARDNUMBER.
        /// </summary>
        private int _NDRIVINGLICENCE; public int NDRIVINGLICENCE { get { return _NDRIVINGLICENCE; } set { SetValue(ref _NDRIVINGLICENCE, value, nameof(NDRIVINGLICENCE)); } }
        /// <summary>
        /// NFIRMNUMBER is a long here but an int on FeesMasterSC and FreezeAccountsSC, so copying
        /// it onto those rows needs an explicit cast. In an unchecked context that cast wraps
        /// silently for values above 2147483647.
        /// </summary>
        private long _NFIRMNUMBER; public long NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NMAPINCARD; public int NMAPINCARD { get { return _NMAPINCARD; } set { SetValue(ref _NMAPINCARD, value, nameof(NMAPINCARD)); } }
        private int _NPANNO; public int NPANNO { get { return _NPANNO; } set { SetValue(ref _NPANNO, value, nameof(NPANNO)); } }
        private int _NPASSPORT; public int NPASSPORT { get { return _NPASSPORT; } set { SetValue(ref _NPASSPORT, value, nameof(NPASSPORT)); } }
        private int _NSIGNATURE; public int NSIGNATURE { get { return _NSIGNATURE; } set { SetValue(ref _NSIGNATURE, value, nameof(NSIGNATURE)); } }
        private int _NVOTERID; public int NVOTERID { get { return _NVOTERID; } set { SetValue(ref _NVOTERID, value, nameof(NVOTERID)); } }
        /// <summary>
        /// A null array and a zero-length array are different values for each image. This class
        /// never turns one into the other; SetValue receives whichever is assigned.
        /// </summary>
        private byte[] _PVOTERID; public byte[] PVOTERID { get { return _PVOTERID; } set { SetValue(ref _PVOTERID, value, nameof(PVOTERID)); } }
        private byte[] _PMAPINCARD; public byte[] PMAPINCARD { get { return _PMAPINCARD; } set { SetValue(ref _PMAPINCARD, value, nameof(PMAPINCARD)); } }
        private byte[] _PPANCARD; public byte[] PPANCARD { get { return _PPANCARD; } set { SetValue(ref _PPANCARD, value, nameof(PPANCARD)); } }
        private byte[] _PPASSPORT; public byte[] PPASSPORT { get { return _PPASSPORT; } set { SetValue(ref _PPASSPORT, value, nameof(PPASSPORT)); } }
        private byte[] _PDRLICENCE; public byte[] PDRLICENCE { get { return _PDRLICENCE; } set { SetValue(ref _PDRLICENCE, value, nameof(PDRLICENCE)); } }
    }
}
