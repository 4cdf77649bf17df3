/*
 * What a bulk deletion works on (BulkJVDeleteParam.IMPORTTYPE): journal vouchers, or cash/bank
 * vouchers, which BulkJVDeleteBLL reads for any type other than BULK_JV_DELETE.
 */
namespace Enumeration
{
    public enum ImportType
    {
        BULK_JV_DELETE,
        BULK_CASH_BANK_DELETE
    }
}
