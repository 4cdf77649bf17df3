/*
 * One alert behind an alert summary line: the client and contact details, the alert, its status
 * and remarks, and the transaction it was raised for.
 */
namespace BelmeRa.Model.InspectionReports
{
    /// <summary>
    /// A flat record with no logic. Every setter hands its backing field, the new value and nameof
    /// the property to SetValue, so a new field copies that one-line pattern and nameof keeps the
    /// passed name in step if the property is renamed.
    /// </summary>
    public class ZoomAlertDtlsSC : ModelBase<ZoomAlertDtlsSC>
    {
        /// <summary>
        /// NFIRMNUMBER is an int, so a record built without setting it carries 0 rather than null.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CALERTDESC; public string CALERTDESC { get { return _CALERTDESC; } set { SetValue(ref _CALERTDESC, value, nameof(CALERTDESC)); } }
        /// <summary>
        /// DALERTDATE and DSTATUSDATE are strings despite their leading D, so they hold whatever
        /// text the filler supplies. Sorting or comparing them goes by characters, not by date; for
        /// example "10/01" sorts before "9/01".
        /// </summary>
        private string _DALERTDATE; public string DALERTDATE { get { return _DALERTDATE; } set { SetValue(ref _DALERTDATE, value, nameof(DALERTDATE)); } }
        /// <summary>
        /// NALERTTRANNO is an int and reads 0 when it has not been set.
        /// </summary>
        private int _NALERTTRANNO; public int NALERTTRANNO { get { return _NALERTTRANNO; } set { SetValue(ref _NALERTTRANNO, value, nameof(NALERTTRANNO)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        /// <summary>
        /// Status, remarks and their date are three independent strings. Nothing here ties a change
        /// of CSTATUS to a new DSTATUSDATE, so whoever updates one must set the other.
        /// </summary>
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _DSTATUSDATE; public string DSTATUSDATE { get { return _DSTATUSDATE; } set { SetValue(ref _DSTATUSDATE, value, nameof(DSTATUSDATE)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CFAMILYFLAG; public string CFAMILYFLAG { get { return _CFAMILYFLAG; } set { SetValue(ref _CFAMILYFLAG, value, nameof(CFAMILYFLAG)); } }
        /// <summary>
        /// CEMAILOF and CMOBILEOF are strings separate from CEMAILADDRESS and CCLIENTTELEPHONENO;
        /// no member links them or checks them against each other.
        /// </summary>
        private string _CEMAILOF; public string CEMAILOF { get { return _CEMAILOF; } set { SetValue(ref _CEMAILOF, value, nameof(CEMAILOF)); } }
        private string _CMOBILEOF; public string CMOBILEOF { get { return _CMOBILEOF; } set { SetValue(ref _CMOBILEOF, value, nameof(CMOBILEOF)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CDIVIDENDBANKACNO; public string CDIVIDENDBANKACNO { get { return _CDIVIDENDBANKACNO; } set { SetValue(ref _CDIVIDENDBANKACNO, value, nameof(CDIVIDENDBANKACNO)); } }
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        private string _CAIDESCRIPTION; public string CAIDESCRIPTION { get { return _CAIDESCRIPTION; } set { SetValue(ref _CAIDESCRIPTION, value, nameof(CAIDESCRIPTION)); } }
        private string _CCOUNTERCDSLBOID; public string CCOUNTERCDSLBOID { get { return _CCOUNTERCDSLBOID; } set { SetValue(ref _CCOUNTERCDSLBOID, value, nameof(CCOUNTERCDSLBOID)); } }
        private string _CDESCRIPTION; public string CDESCRIPTION { get { return _CDESCRIPTION; } set { SetValue(ref _CDESCRIPTION, value, nameof(CDESCRIPTION)); } }
        /// <summary>
        /// Both amounts are doubles and default to 0, so a row whose amounts were never filled
        /// shows 0 rather than a blank.
        /// </summary>
        private double _NCONAMT; public double NCONAMT { get { return _NCONAMT; } set { SetValue(ref _NCONAMT, value, nameof(NCONAMT)); } }
        private double _NAMT; public double NAMT { get { return _NAMT; } set { SetValue(ref _NAMT, value, nameof(NAMT)); } }
        private string _CASNAME; public string CASNAME { get { return _CASNAME; } set { SetValue(ref _CASNAME, value, nameof(CASNAME)); } }
        /// <summary>
        /// The last field of the record. Any new column follows the same pattern: a private backing
        /// field and a public property on one line.
        /// </summary>
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
    }
}
