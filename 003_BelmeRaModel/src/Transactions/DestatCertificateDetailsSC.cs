/*
 * One ISIN line of a destat request: ISIN, paid-up value, security type, pages, status, total,
 * folio, DRN and DRF numbers, client, RTA and sub-transaction.
 */

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Most numeric fields here are nullable, so a line read without a paid-up value, page count,
    /// total or DRN number holds null instead of zero. NRTAID and NSUBTRANSACTION are plain ints
    /// and default to 0.
    /// </summary>
    public class DestatCertificateDetailsSC : ModelBase<DestatCertificateDetailsSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        private string _CFOLIONUMBER; public string CFOLIONUMBER { get { return _CFOLIONUMBER; } set { SetValue(ref _CFOLIONUMBER, value, nameof(CFOLIONUMBER)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CPARTIALSTATUS; public string CPARTIALSTATUS { get { return _CPARTIALSTATUS; } set { SetValue(ref _CPARTIALSTATUS, value, nameof(CPARTIALSTATUS)); } }
        private string _CSECURITYTYPEDESCRIPTION; public string CSECURITYTYPEDESCRIPTION { get { return _CSECURITYTYPEDESCRIPTION; } set { SetValue(ref _CSECURITYTYPEDESCRIPTION, value, nameof(CSECURITYTYPEDESCRIPTION)); } }
        /// <summary>
        /// NDRNNUMBER is int? here, while the demat help-list row keeps the DRN number as a long.
        /// Copying that long in needs an explicit cast, and an unchecked cast wraps any value above
        /// int.MaxValue.
        /// </summary>
        private int? _NDRNNUMBER; public int? NDRNNUMBER { get { return _NDRNNUMBER; } set { SetValue(ref _NDRNNUMBER, value, nameof(NDRNNUMBER)); } }
        /// <summary>
        /// NISINPAIDUPVAL is double? here but a plain double on the verify row, so moving it there
        /// needs a null check or GetValueOrDefault.
        /// </summary>
        private double? _NISINPAIDUPVAL; public double? NISINPAIDUPVAL { get { return _NISINPAIDUPVAL; } set { SetValue(ref _NISINPAIDUPVAL, value, nameof(NISINPAIDUPVAL)); } }
        private int? _NNOOFPAGES; public int? NNOOFPAGES { get { return _NNOOFPAGES; } set { SetValue(ref _NNOOFPAGES, value, nameof(NNOOFPAGES)); } }
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        /// <summary>
        /// NTOTAL is stored as given and is not computed here from the paid-up value, the pages or
        /// anything else.
        /// </summary>
        private double? _NTOTAL; public double? NTOTAL { get { return _NTOTAL; } set { SetValue(ref _NTOTAL, value, nameof(NTOTAL)); } }
    }
}
