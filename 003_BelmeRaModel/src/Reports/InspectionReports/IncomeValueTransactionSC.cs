/*
 * Filters of the income value transaction inspection report (the report base filters plus the
 * transaction value limit), and one line of it: the client, address and occupation, the transaction
 * and its credit and debit quantities and value.
 */
using System;

namespace BelmeRa.Model.Reports.InspectionReports
{
    /// <summary>
    /// One class holds both the request filter (nTransactionValue on top of ReportBaseSC) and the
    /// fields of a returned line, so a single instance may carry a filter value and line values
    /// together. It derives from ReportBaseSC, not from ModelBase directly like the one-line
    /// classes beside it.
    /// </summary>
    public class IncomeValueTransactionSC : ReportBaseSC
    {
        /// <summary>
        /// Each property keeps its value in the private field on the same line and writes it only
        /// through SetValue, passing the field by ref and its own name through nameof, so renaming
        /// a property changes that name string with it. As a double, the limit is binary floating
        /// point, so a value such as 0.1 is not stored exactly.
        /// </summary>
        private double _nTransactionValue; public double nTransactionValue { get { return _nTransactionValue; } set { SetValue(ref _nTransactionValue, value, nameof(nTransactionValue)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// A DateTime that is never set reads as default(DateTime), 1 January of year 1, and never
        /// as null.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CAIDESCRIPTION; public string CAIDESCRIPTION { get { return _CAIDESCRIPTION; } set { SetValue(ref _CAIDESCRIPTION, value, nameof(CAIDESCRIPTION)); } }
        private string _CCATEGORYDESC; public string CCATEGORYDESC { get { return _CCATEGORYDESC; } set { SetValue(ref _CCATEGORYDESC, value, nameof(CCATEGORYDESC)); } }
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
        private string _CCLIENTPINCODE; public string CCLIENTPINCODE { get { return _CCLIENTPINCODE; } set { SetValue(ref _CCLIENTPINCODE, value, nameof(CCLIENTPINCODE)); } }
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CCUSTOMEROCCUPATIONTYPE; public string CCUSTOMEROCCUPATIONTYPE { get { return _CCUSTOMEROCCUPATIONTYPE; } set { SetValue(ref _CCUSTOMEROCCUPATIONTYPE, value, nameof(CCUSTOMEROCCUPATIONTYPE)); } }
        /// <summary>
        /// Nullable, so an absent birth date is null and not year 1.
        /// </summary>
        private DateTime? _DDATEOFBIRTH; public DateTime? DDATEOFBIRTH { get { return _DDATEOFBIRTH; } set { SetValue(ref _DDATEOFBIRTH, value, nameof(DDATEOFBIRTH)); } }
        /// <summary>
        /// Stored on its own. Nothing here derives it from DDATEOFBIRTH, so the two can disagree
        /// when only one is set.
        /// </summary>
        private int? _NAGENOW; public int? NAGENOW { get { return _NAGENOW; } set { SetValue(ref _NAGENOW, value, nameof(NAGENOW)); } }
        /// <summary>
        /// Credit and debit quantities are separate doubles and no net figure is kept. A caller
        /// wanting one computes it, for example 150 credit less 40 debit gives 110.
        /// </summary>
        private double _NCREDITQTY; public double NCREDITQTY { get { return _NCREDITQTY; } set { SetValue(ref _NCREDITQTY, value, nameof(NCREDITQTY)); } }
        private double _NDEBITQTY; public double NDEBITQTY { get { return _NDEBITQTY; } set { SetValue(ref _NDEBITQTY, value, nameof(NDEBITQTY)); } }
        private double _NVAL; public double NVAL { get { return _NVAL; } set { SetValue(ref _NVAL, value, nameof(NVAL)); } }
    }
}
