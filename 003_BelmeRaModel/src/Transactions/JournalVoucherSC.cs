/*
 * The journal voucher series and account details read for the voucher screen.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one row for the voucher screen, and each setter passes its field and name to SetValue.
    /// Several members mirror JVFilterSC and JournalVoucherDetailsSC but with different numeric
    /// widths, which matters when copying between them.
    /// </summary>
    public class JournalVoucherSC : ModelBase<JournalVoucherSC>
    {
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        /// <summary>
        /// Both CBCODE and CBRANCHCODE are kept. CBCODE matches JVFilterSC.CBCODE in name and type,
        /// so it copies across without conversion.
        /// </summary>
        private string _CBCODE; public string CBCODE { get { return _CBCODE; } set { SetValue(ref _CBCODE, value, nameof(CBCODE)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CDPACCOUNT; public string CDPACCOUNT { get { return _CDPACCOUNT; } set { SetValue(ref _CDPACCOUNT, value, nameof(CDPACCOUNT)); } }
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        /// <summary>
        /// The series month, tag and type are strings, so they compare as text. "03" and "3" count
        /// as different months.
        /// </summary>
        private string _CSERIESMONTH; public string CSERIESMONTH { get { return _CSERIESMONTH; } set { SetValue(ref _CSERIESMONTH, value, nameof(CSERIESMONTH)); } }
        private string _CSERIESTAG; public string CSERIESTAG { get { return _CSERIESTAG; } set { SetValue(ref _CSERIESTAG, value, nameof(CSERIESTAG)); } }
        private string _CSERIESTYPE; public string CSERIESTYPE { get { return _CSERIESTYPE; } set { SetValue(ref _CSERIESTYPE, value, nameof(CSERIESTYPE)); } }
        private DateTime _DVOUCHERDATE; public DateTime DVOUCHERDATE { get { return _DVOUCHERDATE; } set { SetValue(ref _DVOUCHERDATE, value, nameof(DVOUCHERDATE)); } }
        /// <summary>
        /// NFIRMNUMBER is int here but long on JVInvoiceNoCreationSC. Copying from that class into
        /// this one needs an explicit cast.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NVOUCHERNO is long, whereas JVFilterSC.NVOUCHERNO is int. Copying into the filter needs
        /// an explicit cast, and in an unchecked context a value above int.MaxValue (2,147,483,647)
        /// wraps to a negative number.
        /// </summary>
        private long _NVOUCHERNO; public long NVOUCHERNO { get { return _NVOUCHERNO; } set { SetValue(ref _NVOUCHERNO, value, nameof(NVOUCHERNO)); } }
    }
}
