/*
 * One line of a client's transaction statement: the client (identity, holders, address, contact,
 * PAN, status, category, branch and family, and the file its statement goes to), the transaction
 * (date, number, type, debit or credit, quantity, counter settlement, DRN), the security and the
 * debit, credit and running quantities and the ledger balance printed with it.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Every property follows one pattern: a private backing field, a getter that returns it, and a
    /// setter that passes the field by reference, the value and nameof the property to the base
    /// class's SetValue. The class names itself as ModelBase's type argument, and no property is
    /// computed from another.
    /// </summary>
    public class ReportTranSC : ModelBase<ReportTranSC>
    {
        /// <summary>
        /// INDEX is a plain int, so a row that is never numbered reads 0 and cannot be told apart
        /// from a row numbered 0.
        /// </summary>
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// CFINANCIALYEAR is held as text rather than as a number or a date, so it is compared and
        /// sorted as a string.
        /// </summary>
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CCDSLDESCRIPTION; public string CCDSLDESCRIPTION { get { return _CCDSLDESCRIPTION; } set { SetValue(ref _CCDSLDESCRIPTION, value, nameof(CCDSLDESCRIPTION)); } }
        /// <summary>
        /// The three address lines and the city-PIN, state-country and state-country-PIN values are
        /// separate strings. This class neither joins nor checks them, so setting one leaves the
        /// others unchanged.
        /// </summary>
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTCITYPIN; public string CCLIENTCITYPIN { get { return _CCLIENTCITYPIN; } set { SetValue(ref _CCLIENTCITYPIN, value, nameof(CCLIENTCITYPIN)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTPHONEFAXNO; public string CCLIENTPHONEFAXNO { get { return _CCLIENTPHONEFAXNO; } set { SetValue(ref _CCLIENTPHONEFAXNO, value, nameof(CCLIENTPHONEFAXNO)); } }
        private string _CCLIENTPOA; public string CCLIENTPOA { get { return _CCLIENTPOA; } set { SetValue(ref _CCLIENTPOA, value, nameof(CCLIENTPOA)); } }
        private string _CCLIENTSHNAME; public string CCLIENTSHNAME { get { return _CCLIENTSHNAME; } set { SetValue(ref _CCLIENTSHNAME, value, nameof(CCLIENTSHNAME)); } }
        private string _CCLIENTSTATECOUNTRY; public string CCLIENTSTATECOUNTRY { get { return _CCLIENTSTATECOUNTRY; } set { SetValue(ref _CCLIENTSTATECOUNTRY, value, nameof(CCLIENTSTATECOUNTRY)); } }
        private string _CCLIENTSTATECOUNTRYPIN; public string CCLIENTSTATECOUNTRYPIN { get { return _CCLIENTSTATECOUNTRYPIN; } set { SetValue(ref _CCLIENTSTATECOUNTRYPIN, value, nameof(CCLIENTSTATECOUNTRYPIN)); } }
        private string _CCLIENTTHNAME; public string CCLIENTTHNAME { get { return _CCLIENTTHNAME; } set { SetValue(ref _CCLIENTTHNAME, value, nameof(CCLIENTTHNAME)); } }
        private string _CCOUNTERSETTLEMENTID; public string CCOUNTERSETTLEMENTID { get { return _CCOUNTERSETTLEMENTID; } set { SetValue(ref _CCOUNTERSETTLEMENTID, value, nameof(CCOUNTERSETTLEMENTID)); } }
        private string _CCUSTOMERCATEGORY; public string CCUSTOMERCATEGORY { get { return _CCUSTOMERCATEGORY; } set { SetValue(ref _CCUSTOMERCATEGORY, value, nameof(CCUSTOMERCATEGORY)); } }
        private string _CCUSTOMERSTATUS; public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
        private string _CCUSTOMERSUBSTATUS; public string CCUSTOMERSUBSTATUS { get { return _CCUSTOMERSUBSTATUS; } set { SetValue(ref _CCUSTOMERSUBSTATUS, value, nameof(CCUSTOMERSUBSTATUS)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        /// <summary>
        /// CDRCR is a string, not an enum or a bool, so the type places no limit on what text it
        /// holds.
        /// </summary>
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CEMAILADDRESSBCC; public string CEMAILADDRESSBCC { get { return _CEMAILADDRESSBCC; } set { SetValue(ref _CEMAILADDRESSBCC, value, nameof(CEMAILADDRESSBCC)); } }
        private string _CEMAILADDRESSCC; public string CEMAILADDRESSCC { get { return _CEMAILADDRESSCC; } set { SetValue(ref _CEMAILADDRESSCC, value, nameof(CEMAILADDRESSCC)); } }
        /// <summary>
        /// CEMAILADDRESSORIGINAL is a field separate from CEMAILADDRESS, as CITPANNUMBERORIGINAL is
        /// from CITPANNUMBER. Writing one member of a pair never updates the other.
        /// </summary>
        private string _CEMAILADDRESSORIGINAL; public string CEMAILADDRESSORIGINAL { get { return _CEMAILADDRESSORIGINAL; } set { SetValue(ref _CEMAILADDRESSORIGINAL, value, nameof(CEMAILADDRESSORIGINAL)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        /// <summary>
        /// cfreeorder is lowercase as declared. C# names are case-sensitive, so code that reaches
        /// it by name, including the nameof string given to SetValue, uses exactly that casing.
        /// </summary>
        private string _cfreeorder; public string cfreeorder { get { return _cfreeorder; } set { SetValue(ref _cfreeorder, value, nameof(cfreeorder)); } }
        private string _CGUARDIANNAME; public string CGUARDIANNAME { get { return _CGUARDIANNAME; } set { SetValue(ref _CGUARDIANNAME, value, nameof(CGUARDIANNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        /// <summary>
        /// CISINGRBAL is typed as string, so any arithmetic on its value needs parsing first.
        /// </summary>
        private string _CISINGRBAL; public string CISINGRBAL { get { return _CISINGRBAL; } set { SetValue(ref _CISINGRBAL, value, nameof(CISINGRBAL)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CISINSHORTNAMECODE; public string CISINSHORTNAMECODE { get { return _CISINSHORTNAMECODE; } set { SetValue(ref _CISINSHORTNAMECODE, value, nameof(CISINSHORTNAMECODE)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private string _CITPANNUMBERORIGINAL; public string CITPANNUMBERORIGINAL { get { return _CITPANNUMBERORIGINAL; } set { SetValue(ref _CITPANNUMBERORIGINAL, value, nameof(CITPANNUMBERORIGINAL)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CTRANSACTIONTYPE; public string CTRANSACTIONTYPE { get { return _CTRANSACTIONTYPE; } set { SetValue(ref _CTRANSACTIONTYPE, value, nameof(CTRANSACTIONTYPE)); } }
        private string _CTRANSACTIONTYPEDATA; public string CTRANSACTIONTYPEDATA { get { return _CTRANSACTIONTYPEDATA; } set { SetValue(ref _CTRANSACTIONTYPEDATA, value, nameof(CTRANSACTIONTYPEDATA)); } }
        /// <summary>
        /// DTRANSACTIONDATE is non-nullable, so an unset row reads DateTime.MinValue.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        /// <summary>
        /// MAINFLAG and NFLAG are plain ints with no named values defined here, so each reads 0
        /// until set.
        /// </summary>
        private int _MAINFLAG; public int MAINFLAG { get { return _MAINFLAG; } set { SetValue(ref _MAINFLAG, value, nameof(MAINFLAG)); } }
        /// <summary>
        /// NBAL and NBALQTY are double? and can be null, while NCRQTY, NDRQTY and NQUANTITY are
        /// plain doubles that read 0 when unset. Any sum that mixes them is null whenever the
        /// balance it uses is null.
        /// </summary>
        private double? _NBAL; public double? NBAL { get { return _NBAL; } set { SetValue(ref _NBAL, value, nameof(NBAL)); } }
        private double? _NBALQTY; public double? NBALQTY { get { return _NBALQTY; } set { SetValue(ref _NBALQTY, value, nameof(NBALQTY)); } }
        /// <summary>
        /// NCDSLTRANSACTIONNO is a string despite its numeric prefix, so it sorts as text: in
        /// ordinal string order "10" comes before "9".
        /// </summary>
        private string _NCDSLTRANSACTIONNO; public string NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        private double _NCRQTY; public double NCRQTY { get { return _NCRQTY; } set { SetValue(ref _NCRQTY, value, nameof(NCRQTY)); } }
        /// <summary>
        /// NDRNNUMBER is a long, so it can hold values above int.MaxValue (2,147,483,647) that an
        /// int field could not.
        /// </summary>
        private long _NDRNNUMBER; public long NDRNNUMBER { get { return _NDRNNUMBER; } set { SetValue(ref _NDRNNUMBER, value, nameof(NDRNNUMBER)); } }
        private double _NDRQTY; public double NDRQTY { get { return _NDRQTY; } set { SetValue(ref _NDRQTY, value, nameof(NDRQTY)); } }
        private int _NFLAG; public int NFLAG { get { return _NFLAG; } set { SetValue(ref _NFLAG, value, nameof(NFLAG)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// NTRANSACTIONTYPE is an int kept next to the text CTRANSACTIONTYPE and
        /// CTRANSACTIONTYPEDATA. The three are set independently, and nothing here keeps them
        /// consistent with each other.
        /// </summary>
        private int _NTRANSACTIONTYPE; public int NTRANSACTIONTYPE { get { return _NTRANSACTIONTYPE; } set { SetValue(ref _NTRANSACTIONTYPE, value, nameof(NTRANSACTIONTYPE)); } }
    }
}
