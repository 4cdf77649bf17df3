/*
 * Bundles a firm number with series, financial-year, type, file-name and voucher-number strings as
 * plain public fields, without any SetValue routing.
 */
namespace BelmeRa.Model.Transactions
{
   public class CashBankReceiptParam
    {
        public int NFIRMNUMBER;
        public string CSERIESTAG;
        public string CFINANCIALYEAR;
        public string UACT;
        public string TYPE;
        public string FILENAME;
        public string VOUCHERNUMBER;
    }
}
