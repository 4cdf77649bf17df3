/*
 * One inward transaction or account opening request: client, address, slip, instructions count,
 * fees, receipt details and the bank/JV details linked to it.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one inward transaction or account opening request, with every setter passing its
    /// backing field by reference and its nameof name to the inherited SetValue. Voucher amounts
    /// and taxes are not members here. They live in a separate InwardBankDetailsSC object reached
    /// through InwardBankDetailsSCData, so a complete request means filling both objects.
    /// </summary>
    public class InwardTransactionProcessingSC : ModelBase<InwardTransactionProcessingSC>
    {
        private string _CADDRESSLINE1; public string CADDRESSLINE1 { get { return _CADDRESSLINE1; } set { SetValue(ref _CADDRESSLINE1, value, nameof(CADDRESSLINE1)); } }
        private string _CADDRESSLINE2; public string CADDRESSLINE2 { get { return _CADDRESSLINE2; } set { SetValue(ref _CADDRESSLINE2, value, nameof(CADDRESSLINE2)); } }
        private string _CADDRESSLINE3; public string CADDRESSLINE3 { get { return _CADDRESSLINE3; } set { SetValue(ref _CADDRESSLINE3, value, nameof(CADDRESSLINE3)); } }
        /// <summary>
        /// The four cash/pay members hold text only. CASHPAYBANKCODE and CASHPAYBANKACCOUNT are not
        /// checked here against any InwardCashBankSC entry.
        /// </summary>
        private string _CASHBANKDESC; public string CASHBANKDESC { get { return _CASHBANKDESC; } set { SetValue(ref _CASHBANKDESC, value, nameof(CASHBANKDESC)); } }
        private string _CASHPAYBANKACCOUNT; public string CASHPAYBANKACCOUNT { get { return _CASHPAYBANKACCOUNT; } set { SetValue(ref _CASHPAYBANKACCOUNT, value, nameof(CASHPAYBANKACCOUNT)); } }
        private string _CASHPAYBANKCODE; public string CASHPAYBANKCODE { get { return _CASHPAYBANKCODE; } set { SetValue(ref _CASHPAYBANKCODE, value, nameof(CASHPAYBANKCODE)); } }
        private string _CASHPAYCHEQUE; public string CASHPAYCHEQUE { get { return _CASHPAYCHEQUE; } set { SetValue(ref _CASHPAYCHEQUE, value, nameof(CASHPAYCHEQUE)); } }
        private string _CCITY; public string CCITY { get { return _CCITY; } set { SetValue(ref _CCITY, value, nameof(CCITY)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// First, middle and last names are stored apart from CCLIENTNAME below. Setting the parts
        /// does not build the full name, so a full name such as "A B C" has to be assigned on its
        /// own.
        /// </summary>
        private string _CCLIENTFIRSTNAME; public string CCLIENTFIRSTNAME { get { return _CCLIENTFIRSTNAME; } set { SetValue(ref _CCLIENTFIRSTNAME, value, nameof(CCLIENTFIRSTNAME)); } }
        private string _CCLIENTLASTNAME; public string CCLIENTLASTNAME { get { return _CCLIENTLASTNAME; } set { SetValue(ref _CCLIENTLASTNAME, value, nameof(CCLIENTLASTNAME)); } }
        private string _CCLIENTMIDDLENAME; public string CCLIENTMIDDLENAME { get { return _CCLIENTMIDDLENAME; } set { SetValue(ref _CCLIENTMIDDLENAME, value, nameof(CCLIENTMIDDLENAME)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCOUNTRY; public string CCOUNTRY { get { return _CCOUNTRY; } set { SetValue(ref _CCOUNTRY, value, nameof(CCOUNTRY)); } }
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CFAXNO; public string CFAXNO { get { return _CFAXNO; } set { SetValue(ref _CFAXNO, value, nameof(CFAXNO)); } }
        /// <summary>
        /// The fee code is a string here, while InwardBankDetailsSC and InwardTransactionFeesSC
        /// hold NFEESCODE as an int. Matching a code of 5 across them means converting between "5"
        /// and 5.
        /// </summary>
        private string _CFEESECODE; public string CFEESECODE { get { return _CFEESECODE; } set { SetValue(ref _CFEESECODE, value, nameof(CFEESECODE)); } }
        private string _CFEESEDESC; public string CFEESEDESC { get { return _CFEESEDESC; } set { SetValue(ref _CFEESEDESC, value, nameof(CFEESEDESC)); } }
        /// <summary>
        /// CFinancialyear repeats the mixed-case name from InwardBankDetailsSC, but the two are
        /// separate fields. Setting this one leaves the nested object's year unchanged.
        /// </summary>
        private string _CFinancialyear; public string CFinancialyear { get { return _CFinancialyear; } set { SetValue(ref _CFinancialyear, value, nameof(CFinancialyear)); } }
        /// <summary>
        /// Login operator, maker and operator are three separate text members, and nothing here
        /// links or compares them.
        /// </summary>
        private string _CLOGINOPERATOR; public string CLOGINOPERATOR { get { return _CLOGINOPERATOR; } set { SetValue(ref _CLOGINOPERATOR, value, nameof(CLOGINOPERATOR)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
        private string _CPINCODE; public string CPINCODE { get { return _CPINCODE; } set { SetValue(ref _CPINCODE, value, nameof(CPINCODE)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CSTATE; public string CSTATE { get { return _CSTATE; } set { SetValue(ref _CSTATE, value, nameof(CSTATE)); } }
        /// <summary>
        /// The status flag is free text with no enforced set of values, so null, an empty string or
        /// any code is stored as given.
        /// </summary>
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private string _CTELEPHONENO; public string CTELEPHONENO { get { return _CTELEPHONENO; } set { SetValue(ref _CTELEPHONENO, value, nameof(CTELEPHONENO)); } }
        private string _CTELINDICATOR; public string CTELINDICATOR { get { return _CTELINDICATOR; } set { SetValue(ref _CTELINDICATOR, value, nameof(CTELINDICATOR)); } }
        private string _CTITLE; public string CTITLE { get { return _CTITLE; } set { SetValue(ref _CTITLE, value, nameof(CTITLE)); } }
        /// <summary>
        /// Receipt and received dates are both non-nullable, so either reads DateTime.MinValue
        /// (0001-01-01) until set. Nothing requires one to fall before the other.
        /// </summary>
        private DateTime _DRECEIPTDATE; public DateTime DRECEIPTDATE { get { return _DRECEIPTDATE; } set { SetValue(ref _DRECEIPTDATE, value, nameof(DRECEIPTDATE)); } }
        private DateTime _DRECEIVEDDATE; public DateTime DRECEIVEDDATE { get { return _DRECEIVEDDATE; } set { SetValue(ref _DRECEIVEDDATE, value, nameof(DRECEIVEDDATE)); } }
        /// <summary>
        /// The voucher details are held by reference, and the field has no initializer, so it is
        /// null on a new request. Reading InwardBankDetailsSCData.CBANKCODE then throws
        /// NullReferenceException until an InwardBankDetailsSC is assigned. Assigning the property
        /// replaces the whole reference, while edits to the child's members go through the child's
        /// own setters.
        /// </summary>
        private InwardBankDetailsSC _InwardBankDetailsSCData; public InwardBankDetailsSC InwardBankDetailsSCData { get { return _InwardBankDetailsSCData; } set { SetValue(ref _InwardBankDetailsSCData, value, nameof(InwardBankDetailsSCData)); } }
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NINSTRUCTIONTYPE; public int NINSTRUCTIONTYPE { get { return _NINSTRUCTIONTYPE; } set { SetValue(ref _NINSTRUCTIONTYPE, value, nameof(NINSTRUCTIONTYPE)); } }
        /// <summary>
        /// NOOFINSTRUCTION is spelled with one N, unlike NNOOFINSTRUCTION in InstructionsSC, so
        /// mapping by name between the two classes has to account for the difference.
        /// </summary>
        private int _NOOFINSTRUCTION; public int NOOFINSTRUCTION { get { return _NOOFINSTRUCTION; } set { SetValue(ref _NOOFINSTRUCTION, value, nameof(NOOFINSTRUCTION)); } }
        /// <summary>
        /// Quantity is a double here but an int in InwardOutwardRegisterSC. A value such as 12.5
        /// fits this member but would be truncated or rejected when copied to that one.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// Receive mode and serial number are ints that default to 0 when unset, and no range is
        /// enforced here.
        /// </summary>
        private int _NRECEIVEMODE; public int NRECEIVEMODE { get { return _NRECEIVEMODE; } set { SetValue(ref _NRECEIVEMODE, value, nameof(NRECEIVEMODE)); } }
        private int _NSERIALNO; public int NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
    }
}
