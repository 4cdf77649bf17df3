/*
 * The read-only reference lists of the view screen.
 */

namespace BelmeRa.Model
{
    public enum ViewType
    {
        ExchangeInformationMaster,
        BankInformationMaster,
        SettlementInformationMaster,
        DPInformationMaster,
        CMInformationMaster,
    }
}
