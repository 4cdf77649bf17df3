/*
 * One transaction of the FIU report with the client's address, occupation, category and
 * identity details, on top of the common report filter
 * the DAL reads.
 */
using System;
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.InspectionReports
{
    /// <summary>
    /// A report row built on ReportBaseSC. It joins a transaction with the client's address,
    /// occupation, category and identity members, and each setter forwards the value and its nameof
    /// name to SetValue.
    /// </summary>
    public class RptFIUTransactionSC : ReportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// The transaction date is a DateTime and reads DateTime.MinValue if never set.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// NRATE, NQUANTITY and NTRANVALUE are independent doubles. NTRANVALUE is not computed
        /// here, so 100 units at 12.5 show 1250 only if 1250 was assigned.
        /// </summary>
        private double _NRATE; public double NRATE { get { return _NRATE; } set { SetValue(ref _NRATE, value, nameof(NRATE)); } }
        private double _NTRANVALUE; public double NTRANVALUE { get { return _NTRANVALUE; } set { SetValue(ref _NTRANVALUE, value, nameof(NTRANVALUE)); } }
        /// <summary>
        /// CDRCR is free text with no check on its value.
        /// </summary>
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        private string _CCDSLDESC; public string CCDSLDESC { get { return _CCDSLDESC; } set { SetValue(ref _CCDSLDESC, value, nameof(CCDSLDESC)); } }
        /// <summary>
        /// CDISREFNO is kept as a string.
        /// </summary>
        private string _CDISREFNO; public string CDISREFNO { get { return _CDISREFNO; } set { SetValue(ref _CDISREFNO, value, nameof(CDISREFNO)); } }
        /// <summary>
        /// The three address lines are separate strings, and nothing here joins or trims them.
        /// </summary>
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
        /// <summary>
        /// The pincode is a string, so leading zeros stay as assigned.
        /// </summary>
        private string _CCLIENTPINCODE; public string CCLIENTPINCODE { get { return _CCLIENTPINCODE; } set { SetValue(ref _CCLIENTPINCODE, value, nameof(CCLIENTPINCODE)); } }
        /// <summary>
        /// C# is case-sensitive, so CCUSTOMEROCCUPATIONTYPE and ccustomeroccupationtype (declared
        /// further down) are two distinct properties with their own backing fields. Writing one
        /// leaves the other unchanged.
        /// </summary>
        private string _CCUSTOMEROCCUPATIONTYPE; public string CCUSTOMEROCCUPATIONTYPE { get { return _CCUSTOMEROCCUPATIONTYPE; } set { SetValue(ref _CCUSTOMEROCCUPATIONTYPE, value, nameof(CCUSTOMEROCCUPATIONTYPE)); } }
        /// <summary>
        /// DDATEOFBIRTH and NAGENOW are stored independently. No age is worked out from the birth
        /// date in this class.
        /// </summary>
        private DateTime _DDATEOFBIRTH; public DateTime DDATEOFBIRTH { get { return _DDATEOFBIRTH; } set { SetValue(ref _DDATEOFBIRTH, value, nameof(DDATEOFBIRTH)); } }
        private int _NAGENOW; public int NAGENOW { get { return _NAGENOW; } set { SetValue(ref _NAGENOW, value, nameof(NAGENOW)); } }
        /// <summary>
        /// This member is the lowercase cldclientcode, unlike CLDCLIENTCODE in BSDAHoldingSC and
        /// CDSLFIUAlertsSC.
        /// </summary>
        private string _cldclientcode; public string cldclientcode { get { return _cldclientcode; } set { SetValue(ref _cldclientcode, value, nameof(cldclientcode)); } }
        /// <summary>
        /// citpannumber is a plain string.
        /// </summary>
        private string _citpannumber; public string citpannumber { get { return _citpannumber; } set { SetValue(ref _citpannumber, value, nameof(citpannumber)); } }
        /// <summary>
        /// NAICODE is an int and CAICODE is a string. They are separate members, so setting one
        /// does not fill the other.
        /// </summary>
        private int _NAICODE; public int NAICODE { get { return _NAICODE; } set { SetValue(ref _NAICODE, value, nameof(NAICODE)); } }
        /// <summary>
        /// ncustomeroccupation is an int, while ccustomeroccupation is a string. Each keeps its own
        /// value.
        /// </summary>
        private int _ncustomeroccupation; public int ncustomeroccupation { get { return _ncustomeroccupation; } set { SetValue(ref _ncustomeroccupation, value, nameof(ncustomeroccupation)); } }
        private string _ccustomeroccupationtype; public string ccustomeroccupationtype { get { return _ccustomeroccupationtype; } set { SetValue(ref _ccustomeroccupationtype, value, nameof(ccustomeroccupationtype)); } }
        /// <summary>
        /// ccategory and ccategorydesc are two independent strings.
        /// </summary>
        private string _ccategory; public string ccategory { get { return _ccategory; } set { SetValue(ref _ccategory, value, nameof(ccategory)); } }
        private string _ccategorydesc; public string ccategorydesc { get { return _ccategorydesc; } set { SetValue(ref _ccategorydesc, value, nameof(ccategorydesc)); } }
        private string _CAICODE; public string CAICODE { get { return _CAICODE; } set { SetValue(ref _CAICODE, value, nameof(CAICODE)); } }
        /// <summary>
        /// ccustomeroccupation is the last member, a string distinct from the int
        /// ncustomeroccupation.
        /// </summary>
        private string _ccustomeroccupation; public string ccustomeroccupation { get { return _ccustomeroccupation; } set { SetValue(ref _ccustomeroccupation, value, nameof(ccustomeroccupation)); } }
    }
}
