/*
 * The last settlement of an exchange, as the company parameters show it.
 */
namespace BelmeRa.Model.Admin
{
    /// <summary>
    /// Three strings: the exchange short code, the exchange code and the last settlement, held as
    /// text with no date parsing. Nothing here checks that the short code and the code name the
    /// same exchange.
    /// </summary>
    public class LastSettlementSC : ModelBase<LastSettlementSC>
    {
        private string _cexchshortcode; public string cexchshortcode { get { return _cexchshortcode; } set { SetValue(ref _cexchshortcode, value, nameof(cexchshortcode)); } }
        private string _clastsettlement; public string clastsettlement { get { return _clastsettlement; } set { SetValue(ref _clastsettlement, value, nameof(clastsettlement)); } }
        private string _cexchangecode; public string cexchangecode { get { return _cexchangecode; } set { SetValue(ref _cexchangecode, value, nameof(cexchangecode)); } }
    }
}
