/*
 * One row of a report as BillingFrequencyDetailsBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Shares CBILLINGDESCRIPTION and NTOTAL with ClientBillingFrequencySC but has no
    /// NBILLINGFREQUENCY, so a detail row names its frequency only by description text.
    /// </summary>
    public class ClientBillingFrequencyDetailsSC : ModelBase<ClientBillingFrequencyDetailsSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CBILLINGDESCRIPTION; public string CBILLINGDESCRIPTION { get { return _CBILLINGDESCRIPTION; } set { SetValue(ref _CBILLINGDESCRIPTION, value, nameof(CBILLINGDESCRIPTION)); } }
        /// <summary>
        /// NTOTAL is an int and reads 0 until set.
        /// </summary>
        private int _NTOTAL; public int NTOTAL { get { return _NTOTAL; } set { SetValue(ref _NTOTAL, value, nameof(NTOTAL)); } }
        /// <summary>
        /// CFEESMAINCODE is text, with no link to any fee list in this class.
        /// </summary>
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
        /// <summary>
        /// DFROMDATE and DTODATE are DateTime values with no ordering check, so a row can hold a
        /// from-date after its to-date; both are DateTime.MinValue until set.
        /// </summary>
        private DateTime _DFROMDATE; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime _DTODATE; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
    }
}
