/*
 * One fees code with its description and the dates it applies between.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Has the same CFEESMAINCODE and CFEESDESCRIPTION strings as FeesMasterSC plus a date range,
    /// but no firm number or sort code.
    /// </summary>
    public class FeesMainCodeSC : ModelBase<FeesMainCodeSC>
    {
        private string _CFEESDESCRIPTION; public string CFEESDESCRIPTION { get { return _CFEESDESCRIPTION; } set { SetValue(ref _CFEESDESCRIPTION, value, nameof(CFEESDESCRIPTION)); } }
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
        /// <summary>
        /// Both dates are non-nullable and read DateTime.MinValue when unset; whether DTODATE
        /// counts as inclusive is not decided in this class.
        /// </summary>
        private DateTime _DFROMDATE; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime _DTODATE; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
    }
}
