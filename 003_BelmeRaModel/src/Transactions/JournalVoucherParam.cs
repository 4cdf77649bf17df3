/*
 * The journal voucher request: firm, financial year, branch, voucher, ledger date, action, file name
 * and the allow-invoice-number flag.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    public class JournalVoucherParam
    {
        public string CBRANCHCODE { get; set; }
        public string CFINANCIALYEAR { get; set; }
        public string CJOURNALVOUCHER { get; set; }
        public DateTime DLEDGERDATE { get; set; }
        public string FILENAME { get; set; }
        public int NFIRMNUMBER { get; set; }
        public string UACT { get; set; }
        public string cALLOWINVNo { get; set; }
    }
}
