/*
 * The cash/bank and journal voucher details of an inward transaction: vouchers, series, bank,
 * amounts and service taxes.
 */
namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds the voucher side of an inward transaction, with each setter passing its backing field
    /// by reference and its nameof name to the inherited SetValue. InwardTransactionProcessingSC
    /// carries one instance of this class in InwardBankDetailsSCData. Until assigned, strings here
    /// read null and numbers read 0.
    /// </summary>
    public class InwardBankDetailsSC : ModelBase<InwardBankDetailsSC>
    {
        private string _CBANKACCOUNTNUMBER; public string CBANKACCOUNTNUMBER { get { return _CBANKACCOUNTNUMBER; } set { SetValue(ref _CBANKACCOUNTNUMBER, value, nameof(CBANKACCOUNTNUMBER)); } }
        private string _CBANKCODE; public string CBANKCODE { get { return _CBANKCODE; } set { SetValue(ref _CBANKCODE, value, nameof(CBANKCODE)); } }
        private string _CBSERIES; public string CBSERIES { get { return _CBSERIES; } set { SetValue(ref _CBSERIES, value, nameof(CBSERIES)); } }
        private string _CCASHBANKVOUCHER; public string CCASHBANKVOUCHER { get { return _CCASHBANKVOUCHER; } set { SetValue(ref _CCASHBANKVOUCHER, value, nameof(CCASHBANKVOUCHER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// The debit/credit indicator is free text. Nothing here ties it to which of NDEBITAMOUNT
        /// or NCREDITAMOUNT is non-zero, so the two can disagree unless the caller keeps them
        /// consistent.
        /// </summary>
        private string _CDEBITCREDIT; public string CDEBITCREDIT { get { return _CDEBITCREDIT; } set { SetValue(ref _CDEBITCREDIT, value, nameof(CDEBITCREDIT)); } }
        private string _CENTRYDESCRIPTION; public string CENTRYDESCRIPTION { get { return _CENTRYDESCRIPTION; } set { SetValue(ref _CENTRYDESCRIPTION, value, nameof(CENTRYDESCRIPTION)); } }
        /// <summary>
        /// CFinancialyear uses mixed case, unlike its neighbours. nameof passes exactly
        /// "CFinancialyear" to SetValue, so any binding or mapping by name must use that spelling.
        /// </summary>
        private string _CFinancialyear; public string CFinancialyear { get { return _CFinancialyear; } set { SetValue(ref _CFinancialyear, value, nameof(CFinancialyear)); } }
        private string _CJOURNALVOUCHER; public string CJOURNALVOUCHER { get { return _CJOURNALVOUCHER; } set { SetValue(ref _CJOURNALVOUCHER, value, nameof(CJOURNALVOUCHER)); } }
        private string _CJVSERIES; public string CJVSERIES { get { return _CJVSERIES; } set { SetValue(ref _CJVSERIES, value, nameof(CJVSERIES)); } }
        private string _CJVSTATUSFLAG; public string CJVSTATUSFLAG { get { return _CJVSTATUSFLAG; } set { SetValue(ref _CJVSTATUSFLAG, value, nameof(CJVSTATUSFLAG)); } }
        /// <summary>
        /// The old cash/bank and journal voucher numbers sit beside CCASHBANKVOUCHER and
        /// CJOURNALVOUCHER. Setting a current voucher does not move its previous value here, so the
        /// caller fills both.
        /// </summary>
        private string _COLDCASHBANKVOUCHER; public string COLDCASHBANKVOUCHER { get { return _COLDCASHBANKVOUCHER; } set { SetValue(ref _COLDCASHBANKVOUCHER, value, nameof(COLDCASHBANKVOUCHER)); } }
        private string _COLDJOURNALVOUCHER; public string COLDJOURNALVOUCHER { get { return _COLDJOURNALVOUCHER; } set { SetValue(ref _COLDJOURNALVOUCHER, value, nameof(COLDJOURNALVOUCHER)); } }
        private string _CRECEIPTCHEQUENO; public string CRECEIPTCHEQUENO { get { return _CRECEIPTCHEQUENO; } set { SetValue(ref _CRECEIPTCHEQUENO, value, nameof(CRECEIPTCHEQUENO)); } }
        /// <summary>
        /// Credit and debit amounts are non-nullable doubles, so an untouched amount reads 0 and
        /// cannot be told apart from an explicit zero.
        /// </summary>
        private double _NCREDITAMOUNT; public double NCREDITAMOUNT { get { return _NCREDITAMOUNT; } set { SetValue(ref _NCREDITAMOUNT, value, nameof(NCREDITAMOUNT)); } }
        private double _NDEBITAMOUNT; public double NDEBITAMOUNT { get { return _NDEBITAMOUNT; } set { SetValue(ref _NDEBITAMOUNT, value, nameof(NDEBITAMOUNT)); } }
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        private double _NOPAMT; public double NOPAMT { get { return _NOPAMT; } set { SetValue(ref _NOPAMT, value, nameof(NOPAMT)); } }
        /// <summary>
        /// The four service tax amounts are separate doubles with no total member. A sum such as 18
        /// + 9 + 0 + 0 = 27 has to be computed by whoever reads them.
        /// </summary>
        private double _NSERVICETAXI; public double NSERVICETAXI { get { return _NSERVICETAXI; } set { SetValue(ref _NSERVICETAXI, value, nameof(NSERVICETAXI)); } }
        private double _NSERVICETAXII; public double NSERVICETAXII { get { return _NSERVICETAXII; } set { SetValue(ref _NSERVICETAXII, value, nameof(NSERVICETAXII)); } }
        private double _NSERVICETAXIII; public double NSERVICETAXIII { get { return _NSERVICETAXIII; } set { SetValue(ref _NSERVICETAXIII, value, nameof(NSERVICETAXIII)); } }
        private double _NSERVICETAXIV; public double NSERVICETAXIV { get { return _NSERVICETAXIV; } set { SetValue(ref _NSERVICETAXIV, value, nameof(NSERVICETAXIV)); } }
        /// <summary>
        /// The JV voucher number is a long, while CJOURNALVOUCHER holds a voucher as text. The two
        /// are independent, and neither is converted into the other.
        /// </summary>
        private long _NJVVOUCHERNO; public long NJVVOUCHERNO { get { return _NJVVOUCHERNO; } set { SetValue(ref _NJVVOUCHERNO, value, nameof(NJVVOUCHERNO)); } }
        private string _CCASHBANKNAME; public string CCASHBANKNAME { get { return _CCASHBANKNAME; } set { SetValue(ref _CCASHBANKNAME, value, nameof(CCASHBANKNAME)); } }
        private string _CNARRATION; public string CNARRATION { get { return _CNARRATION; } set { SetValue(ref _CNARRATION, value, nameof(CNARRATION)); } }
    }
}
