/*
 * One row of an FIU alert: the client, the transaction or account, its values and the
 * payment instrument details, as the alert option gives them.
 */
using System;

namespace BelmeRa.Model.InspectionReports
{
    /// <summary>
    /// One row type for every FIU alert option, built on ModelBase&lt;CDSLFIUAlertsSC&gt;, with its
    /// filter kept in CDSLFIUAlertsParamSC. It gathers transaction, payment-instrument and account
    /// members in one shape. Any member a row is never given keeps its type's default: null for
    /// strings, 0 for numbers, DateTime.MinValue for dates.
    /// </summary>
    public class CDSLFIUAlertsSC : ModelBase<CDSLFIUAlertsSC>
    {
        /// <summary>
        /// The BO id and client name are strings shared by every alert option.
        /// </summary>
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// The quantity is a double, so fractional holdings are kept.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// NTRANVALUE and NCONSIDERATIONAMT are separate doubles. Neither is derived from the other
        /// or from NQUANTITY here.
        /// </summary>
        private double _NTRANVALUE; public double NTRANVALUE { get { return _NTRANVALUE; } set { SetValue(ref _NTRANVALUE, value, nameof(NTRANVALUE)); } }
        /// <summary>
        /// The transaction date is a DateTime that reads MinValue when a row carries no
        /// transaction.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private double _NCONSIDERATIONAMT; public double NCONSIDERATIONAMT { get { return _NCONSIDERATIONAMT; } set { SetValue(ref _NCONSIDERATIONAMT, value, nameof(NCONSIDERATIONAMT)); } }
        /// <summary>
        /// The payment date is a DateTime as well, so an alert without a payment instrument leaves
        /// it at DateTime.MinValue.
        /// </summary>
        private DateTime _DINSTPAYMENTDATE; public DateTime DINSTPAYMENTDATE { get { return _DINSTPAYMENTDATE; } set { SetValue(ref _DINSTPAYMENTDATE, value, nameof(DINSTPAYMENTDATE)); } }
        /// <summary>
        /// The payment mode, account, branch, cheque number and description are all strings. A
        /// cheque number therefore keeps any leading zeros as assigned.
        /// </summary>
        private string _CINSTPAYMENTMODE; public string CINSTPAYMENTMODE { get { return _CINSTPAYMENTMODE; } set { SetValue(ref _CINSTPAYMENTMODE, value, nameof(CINSTPAYMENTMODE)); } }
        private string _CINSTPAYMENTBANKAC; public string CINSTPAYMENTBANKAC { get { return _CINSTPAYMENTBANKAC; } set { SetValue(ref _CINSTPAYMENTBANKAC, value, nameof(CINSTPAYMENTBANKAC)); } }
        private string _CINSTPAYMENTBANKBRANCH; public string CINSTPAYMENTBANKBRANCH { get { return _CINSTPAYMENTBANKBRANCH; } set { SetValue(ref _CINSTPAYMENTBANKBRANCH, value, nameof(CINSTPAYMENTBANKBRANCH)); } }
        private string _CINSTPAYMENTCHEQUENUMBER; public string CINSTPAYMENTCHEQUENUMBER { get { return _CINSTPAYMENTCHEQUENUMBER; } set { SetValue(ref _CINSTPAYMENTCHEQUENUMBER, value, nameof(CINSTPAYMENTCHEQUENUMBER)); } }
        private string _CINSTPAYMENTDESC; public string CINSTPAYMENTDESC { get { return _CINSTPAYMENTDESC; } set { SetValue(ref _CINSTPAYMENTDESC, value, nameof(CINSTPAYMENTDESC)); } }
        /// <summary>
        /// caicode is a lowercase string member.
        /// </summary>
        private string _caicode; public string caicode { get { return _caicode; } set { SetValue(ref _caicode, value, nameof(caicode)); } }
        /// <summary>
        /// nincomefrom and nincometo are two independent doubles. Nothing here checks that
        /// nincomefrom is no greater than nincometo.
        /// </summary>
        private double _nincomefrom; public double nincomefrom { get { return _nincomefrom; } set { SetValue(ref _nincomefrom, value, nameof(nincomefrom)); } }
        private double _nincometo; public double nincometo { get { return _nincometo; } set { SetValue(ref _nincometo, value, nameof(nincometo)); } }
        /// <summary>
        /// The account opening and closing dates are DateTime and read MinValue when unset.
        /// </summary>
        private DateTime _DACCOUNTOPENINGDATE; public DateTime DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, nameof(DACCOUNTOPENINGDATE)); } }
        private DateTime _DACCOUNTCLOSINGDATE; public DateTime DACCOUNTCLOSINGDATE { get { return _DACCOUNTCLOSINGDATE; } set { SetValue(ref _DACCOUNTCLOSINGDATE, value, nameof(DACCOUNTCLOSINGDATE)); } }
        /// <summary>
        /// NDAYS is a double stored as assigned. This class does not work it out from the opening
        /// and closing dates.
        /// </summary>
        private double _NDAYS; public double NDAYS { get { return _NDAYS; } set { SetValue(ref _NDAYS, value, nameof(NDAYS)); } }
        /// <summary>
        /// The branch and family codes are plain strings.
        /// </summary>
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        /// <summary>
        /// CLDCLIENTCODE is uppercase here, whereas RptFIUTransactionSC spells the same idea
        /// cldclientcode.
        /// </summary>
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        /// <summary>
        /// NBASE is the last member, a double that reads 0 when unset.
        /// </summary>
        private double _NBASE; public double NBASE { get { return _NBASE; } set { SetValue(ref _NBASE, value, nameof(NBASE)); } }
    }
}
