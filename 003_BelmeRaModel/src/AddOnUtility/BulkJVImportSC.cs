/*
 * One journal-voucher line read from a bulk import, with its status text and its status (S or U). Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.AddOnUtility
{
    /// <summary>
    /// Every value-typed member here is nullable, unlike in BulkJVDeleteSC. A row read from a file
    /// can therefore hold a missing date or amount as null instead of a default.
    /// </summary>
    public class BulkJVImportSC : ModelBase<BulkJVImportSC>
    {
        private string _CVOUCHERNO; public string CVOUCHERNO { get { return _CVOUCHERNO; } set { SetValue(ref _CVOUCHERNO, value, nameof(CVOUCHERNO)); } }
        /// <summary>
        /// This date and DTRANSACTIONDATE below are separate members, and either can be null on its
        /// own.
        /// </summary>
        private DateTime? _DJVDATE; public DateTime? DJVDATE { get { return _DJVDATE; } set { SetValue(ref _DJVDATE, value, nameof(DJVDATE)); } }
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        /// <summary>
        /// With double?, an empty amount stays null. Reading NDRAMOUNT.Value on it throws
        /// InvalidOperationException, while NDRAMOUNT ?? 0 gives 0.
        /// </summary>
        private double? _NDRAMOUNT; public double? NDRAMOUNT { get { return _NDRAMOUNT; } set { SetValue(ref _NDRAMOUNT, value, nameof(NDRAMOUNT)); } }
        private double? _NCRAMOUNT; public double? NCRAMOUNT { get { return _NCRAMOUNT; } set { SetValue(ref _NCRAMOUNT, value, nameof(NCRAMOUNT)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        /// <summary>
        /// The debit/credit flag is free text held beside the two amounts. Nothing in this class
        /// ties the flag to which amount is filled.
        /// </summary>
        private string _CDEBITCREDIT; public string CDEBITCREDIT { get { return _CDEBITCREDIT; } set { SetValue(ref _CDEBITCREDIT, value, nameof(CDEBITCREDIT)); } }
        private string _CDESCRIPTION; public string CDESCRIPTION { get { return _CDESCRIPTION; } set { SetValue(ref _CDESCRIPTION, value, nameof(CDESCRIPTION)); } }
        /// <summary>
        /// Status text here and the short status in CSTATUS at the end are set independently;
        /// setting one does not change the other.
        /// </summary>
        private string _CSHOWSTATUS; public string CSHOWSTATUS { get { return _CSHOWSTATUS; } set { SetValue(ref _CSHOWSTATUS, value, nameof(CSHOWSTATUS)); } }
        private DateTime? _DTRANSACTIONDATE; public DateTime? DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CCONTRAENTRY; public string CCONTRAENTRY { get { return _CCONTRAENTRY; } set { SetValue(ref _CCONTRAENTRY, value, nameof(CCONTRAENTRY)); } }
        /// <summary>
        /// The financial year is held as a string, so no year range or format is checked here.
        /// </summary>
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        private string _CCHEQUENUMBER; public string CCHEQUENUMBER { get { return _CCHEQUENUMBER; } set { SetValue(ref _CCHEQUENUMBER, value, nameof(CCHEQUENUMBER)); } }
        private string _CRECEIPTPAYMENT; public string CRECEIPTPAYMENT { get { return _CRECEIPTPAYMENT; } set { SetValue(ref _CRECEIPTPAYMENT, value, nameof(CRECEIPTPAYMENT)); } }
        /// <summary>
        /// The bank code and account number are plain strings that read null for a line without
        /// bank details.
        /// </summary>
        private string _CBANKCODE; public string CBANKCODE { get { return _CBANKCODE; } set { SetValue(ref _CBANKCODE, value, nameof(CBANKCODE)); } }
        private string _CBANKACCOUNTNUMBER; public string CBANKACCOUNTNUMBER { get { return _CBANKACCOUNTNUMBER; } set { SetValue(ref _CBANKACCOUNTNUMBER, value, nameof(CBANKACCOUNTNUMBER)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
    }
}
