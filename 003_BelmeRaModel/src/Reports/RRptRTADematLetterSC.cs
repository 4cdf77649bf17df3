/*
 * Filters of the RTA demat letters: DRN range, RTA list and sort choices, the setup-date or pending-period selection, and whether letters go ISIN-wise or RTA-wise.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// IsPeriaod and IsSetupdate are separate bools, and so are IsISINWISE and IsRTAWISE. Nothing
    /// here stops both of a pair being true, or both false, so callers decide which to honour.
    /// </summary>
    public class RRptRTADematLetterSC : ReportBaseSC
    {
        /// <summary>
        /// cSortAplha is free text, and any value is stored as given.
        /// </summary>
        private string _cSortAplha; public string cSortAplha { get { return _cSortAplha; } set { SetValue(ref _cSortAplha, value, nameof(cSortAplha)); } }
        private bool _IsRTALIST; public bool IsRTALIST { get { return _IsRTALIST; } set { SetValue(ref _IsRTALIST, value, nameof(IsRTALIST)); } }
        /// <summary>
        /// DRN bounds are strings, so a range compares as text, where "9" sorts after "10". A from
        /// value above the to value is not rejected.
        /// </summary>
        private string _cDrnNoFrom; public string cDrnNoFrom { get { return _cDrnNoFrom; } set { SetValue(ref _cDrnNoFrom, value, nameof(cDrnNoFrom)); } }
        private string _cDrnNoTo; public string cDrnNoTo { get { return _cDrnNoTo; } set { SetValue(ref _cDrnNoTo, value, nameof(cDrnNoTo)); } }
        private bool _IsPeriaod; public bool IsPeriaod { get { return _IsPeriaod; } set { SetValue(ref _IsPeriaod, value, nameof(IsPeriaod)); } }
        private bool _IsSetupdate; public bool IsSetupdate { get { return _IsSetupdate; } set { SetValue(ref _IsSetupdate, value, nameof(IsSetupdate)); } }
        /// <summary>
        /// Unset dates read as DateTime.MinValue, and no check keeps dSetupdateFrom at or before
        /// dSetupdateTo.
        /// </summary>
        private DateTime _dSetupdateFrom; public DateTime dSetupdateFrom { get { return _dSetupdateFrom; } set { SetValue(ref _dSetupdateFrom, value, nameof(dSetupdateFrom)); } }
        private DateTime _dSetupdateTo; public DateTime dSetupdateTo { get { return _dSetupdateTo; } set { SetValue(ref _dSetupdateTo, value, nameof(dSetupdateTo)); } }
        private DateTime _dSetupdatePeriod; public DateTime dSetupdatePeriod { get { return _dSetupdatePeriod; } set { SetValue(ref _dSetupdatePeriod, value, nameof(dSetupdatePeriod)); } }
        /// <summary>
        /// An int that defaults to 0 and is kept apart from dSetupdatePeriod; neither is derived
        /// from the other.
        /// </summary>
        private int _nPendingPeriod; public int nPendingPeriod { get { return _nPendingPeriod; } set { SetValue(ref _nPendingPeriod, value, nameof(nPendingPeriod)); } }
        private bool _IsISINWISE; public bool IsISINWISE { get { return _IsISINWISE; } set { SetValue(ref _IsISINWISE, value, nameof(IsISINWISE)); } }
        private bool _IsRTAWISE; public bool IsRTAWISE { get { return _IsRTAWISE; } set { SetValue(ref _IsRTAWISE, value, nameof(IsRTAWISE)); } }
    }
}
