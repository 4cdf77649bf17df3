/*
 * A settlement of the firm with its start and end dates.
 */
using System;

namespace BelmeRa.Model.HelpList
{
    public class SettlementSC : ModelBase<SettlementSC>
    {
        private int _NFirmnumber; public int NFirmnumber { get { return _NFirmnumber; } set { SetValue(ref _NFirmnumber, value, nameof(NFirmnumber)); } }
        /// <summary>
        /// Names in this class use mixed case, and nameof passes them to SetValue exactly as
        /// spelled.
        /// </summary>
        private string _CSettlement; public string CSettlement { get { return _CSettlement; } set { SetValue(ref _CSettlement, value, nameof(CSettlement)); } }
        /// <summary>
        /// Both dates are non-nullable DateTime, so an unset one reads DateTime.MinValue rather
        /// than null; nothing in the class checks that DStartDate comes on or before DEndDate.
        /// </summary>
        private DateTime _DStartDate; public DateTime DStartDate { get { return _DStartDate; } set { SetValue(ref _DStartDate, value, nameof(DStartDate)); } }
        private DateTime _DEndDate; public DateTime DEndDate { get { return _DEndDate; } set { SetValue(ref _DEndDate, value, nameof(DEndDate)); } }
    }
}
