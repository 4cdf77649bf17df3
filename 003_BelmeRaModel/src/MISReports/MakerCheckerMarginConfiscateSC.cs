/*
 * One row of a report as ReportMakerCheckerOtherThanInstBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Derives from ModelBase with itself as the generic argument. Each property keeps a private
    /// field, returns it unchanged from the getter, and sends every assignment through SetValue
    /// with a ref to that field and its nameof name.
    /// </summary>
    public class MakerCheckerMarginConfiscateSC : ModelBase<MakerCheckerMarginConfiscateSC>
    {
        /// <summary>
        /// Has the same 24-property layout as MakerCheckerMarginUnpledgeSC, with CONFISCATE fields
        /// where that class has its UNPLEDGE ones. Nothing links the two types, so a change to a
        /// shared property has to be made in each class separately.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        /// <summary>
        /// NSERIALNO, NPLEDGESEQUENCENO and NPARTCNTR are non-nullable ints, so each reads 0 until
        /// assigned; NSUBTRANSACTION beside them is a nullable double and reads null instead.
        /// </summary>
        private int _NSERIALNO; public int NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private double? _NSUBTRANSACTION; public double? NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        private int _NPLEDGESEQUENCENO; public int NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private int _NPARTCNTR; public int NPARTCNTR { get { return _NPARTCNTR; } set { SetValue(ref _NPARTCNTR, value, nameof(NPARTCNTR)); } }
        private string _CINTERNALSLIPNO; public string CINTERNALSLIPNO { get { return _CINTERNALSLIPNO; } set { SetValue(ref _CINTERNALSLIPNO, value, nameof(CINTERNALSLIPNO)); } }
        /// <summary>
        /// DCONFISCATESETUPDATE and DDATEOFRECEIPT cannot be null. When unset they hold
        /// DateTime.MinValue, 1 January 0001, which passes any "on or before" date check.
        /// </summary>
        private DateTime _DCONFISCATESETUPDATE; public DateTime DCONFISCATESETUPDATE { get { return _DCONFISCATESETUPDATE; } set { SetValue(ref _DCONFISCATESETUPDATE, value, nameof(DCONFISCATESETUPDATE)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CCONFISCATECODE; public string CCONFISCATECODE { get { return _CCONFISCATECODE; } set { SetValue(ref _CCONFISCATECODE, value, nameof(CCONFISCATECODE)); } }
        private string _CCONFISCATESUBCODE; public string CCONFISCATESUBCODE { get { return _CCONFISCATESUBCODE; } set { SetValue(ref _CCONFISCATESUBCODE, value, nameof(CCONFISCATESUBCODE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        /// <summary>
        /// NQUANTITY and NACCEPTEDQTY are independent nullable doubles with no code here tying one
        /// to the other; NACCEPTEDQTY &lt; NQUANTITY is false when either is null.
        /// </summary>
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double? _NACCEPTEDQTY; public double? NACCEPTEDQTY { get { return _NACCEPTEDQTY; } set { SetValue(ref _NACCEPTEDQTY, value, nameof(NACCEPTEDQTY)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        private string _CAGREEMENTNO; public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO)); } }
        private string _CCDSLPLEDGECODE; public string CCDSLPLEDGECODE { get { return _CCDSLPLEDGECODE; } set { SetValue(ref _CCDSLPLEDGECODE, value, nameof(CCDSLPLEDGECODE)); } }
        private string _CCDSLPLEDGESUBCODE; public string CCDSLPLEDGESUBCODE { get { return _CCDSLPLEDGESUBCODE; } set { SetValue(ref _CCDSLPLEDGESUBCODE, value, nameof(CCDSLPLEDGESUBCODE)); } }
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        private string _CCONFISCATEFROM; public string CCONFISCATEFROM { get { return _CCONFISCATEFROM; } set { SetValue(ref _CCONFISCATEFROM, value, nameof(CCONFISCATEFROM)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CTRANSACTIONSTATUSCODE; public string CTRANSACTIONSTATUSCODE { get { return _CTRANSACTIONSTATUSCODE; } set { SetValue(ref _CTRANSACTIONSTATUSCODE, value, nameof(CTRANSACTIONSTATUSCODE)); } }
        /// <summary>
        /// NTRANVALUE is nullable like the other doubles; Enumerable.Sum over double? values skips
        /// nulls, so rows holding 10, null and 5 total 15.
        /// </summary>
        private double? _NTRANVALUE; public double? NTRANVALUE { get { return _NTRANVALUE; } set { SetValue(ref _NTRANVALUE, value, nameof(NTRANVALUE)); } }
    }
}
