/*
 * The status of transactions for one file type: on-market, off-market, inter-depository and early pay-in instructions.
 */
using System.Collections.Generic;

namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// Holds the rows for one file type in four lists of StatusTranSC.
    /// </summary>
    public class StatusofTransactionsSC : ModelBase<StatusofTransactionsSC>
    {
        /// <summary>
        /// Applies to the whole object; nothing checks that the rows' own NFILETYPE values match
        /// it.
        /// </summary>
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        /// <summary>
        /// The lists are null until assigned. Adding through List.Add skips SetValue, because only
        /// replacing a list calls the setter.
        /// </summary>
        private List<StatusTranSC> _OnMarketList; public List<StatusTranSC> OnMarketList { get { return _OnMarketList; } set { SetValue(ref _OnMarketList, value, nameof(OnMarketList)); } }
        private List<StatusTranSC> _OffMarketList; public List<StatusTranSC> OffMarketList { get { return _OffMarketList; } set { SetValue(ref _OffMarketList, value, nameof(OffMarketList)); } }
        private List<StatusTranSC> _InterDepositoryList; public List<StatusTranSC> InterDepositoryList { get { return _InterDepositoryList; } set { SetValue(ref _InterDepositoryList, value, nameof(InterDepositoryList)); } }
        private List<StatusTranSC> _EarlyPayinList; public List<StatusTranSC> EarlyPayinList { get { return _EarlyPayinList; } set { SetValue(ref _EarlyPayinList, value, nameof(EarlyPayinList)); } }
    }
}
