/*
 * One row of a report as ReportOnLineOffLineBLL fills it from the DAL's table.
 */
using System.Collections.Generic;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row grouping five lists of OnLineOffLineSC rows under one int NFIRMNUMBER.
    /// </summary>
    public class ReportOnLineOffLineSC : ModelBase<ReportOnLineOffLineSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// None of the lists has an initializer, so each is null until assigned. Only replacing a
        /// list reference calls the setter and SetValue; adding items to an assigned list changes
        /// it in place without either.
        /// </summary>
        private List<OnLineOffLineSC> _OnMarketList; public List<OnLineOffLineSC> OnMarketList { get { return _OnMarketList; } set { SetValue(ref _OnMarketList, value, nameof(OnMarketList)); } }
        private List<OnLineOffLineSC> _OffMarketList; public List<OnLineOffLineSC> OffMarketList { get { return _OffMarketList; } set { SetValue(ref _OffMarketList, value, nameof(OffMarketList)); } }
        private List<OnLineOffLineSC> _InterDepositoryList; public List<OnLineOffLineSC> InterDepositoryList { get { return _InterDepositoryList; } set { SetValue(ref _InterDepositoryList, value, nameof(InterDepositoryList)); } }
        private List<OnLineOffLineSC> _EarlyPayinList; public List<OnLineOffLineSC> EarlyPayinList { get { return _EarlyPayinList; } set { SetValue(ref _EarlyPayinList, value, nameof(EarlyPayinList)); } }
        private List<OnLineOffLineSC> _NscclList; public List<OnLineOffLineSC> NscclList { get { return _NscclList; } set { SetValue(ref _NscclList, value, nameof(NscclList)); } }
    }
}
