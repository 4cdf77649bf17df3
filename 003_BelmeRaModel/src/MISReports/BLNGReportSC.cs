/*
 * One row of a report as BLNGReportBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds values only; no member computes anything, so each value is exactly what was assigned,
    /// and nothing checks the missing-data strings against each other.
    /// </summary>
    public class BLNGReportSC : ModelBase<BLNGReportSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// NHOLDER is a double and defaults to 0 when not set.
        /// </summary>
        private double _NHOLDER; public double NHOLDER { get { return _NHOLDER; } set { SetValue(ref _NHOLDER, value, nameof(NHOLDER)); } }
        /// <summary>
        /// The six CMISSING strings are independent. The class neither counts them nor folds them
        /// into one flag, so any summary across them has to be built by whoever reads the row.
        /// </summary>
        private string _CMISSINGNAME; public string CMISSINGNAME { get { return _CMISSINGNAME; } set { SetValue(ref _CMISSINGNAME, value, nameof(CMISSINGNAME)); } }
        private string _CMISSINGADDRESS; public string CMISSINGADDRESS { get { return _CMISSINGADDRESS; } set { SetValue(ref _CMISSINGADDRESS, value, nameof(CMISSINGADDRESS)); } }
        private string _CMISSINGPAN; public string CMISSINGPAN { get { return _CMISSINGPAN; } set { SetValue(ref _CMISSINGPAN, value, nameof(CMISSINGPAN)); } }
        private string _CMISSINGMOBILE; public string CMISSINGMOBILE { get { return _CMISSINGMOBILE; } set { SetValue(ref _CMISSINGMOBILE, value, nameof(CMISSINGMOBILE)); } }
        private string _CMISSINGEMAIL; public string CMISSINGEMAIL { get { return _CMISSINGEMAIL; } set { SetValue(ref _CMISSINGEMAIL, value, nameof(CMISSINGEMAIL)); } }
        private string _CMISSINGINCOMERANGE; public string CMISSINGINCOMERANGE { get { return _CMISSINGINCOMERANGE; } set { SetValue(ref _CMISSINGINCOMERANGE, value, nameof(CMISSINGINCOMERANGE)); } }
        /// <summary>
        /// DUPDATEDON is a DateTime and is DateTime.MinValue when unset.
        /// </summary>
        private DateTime _DUPDATEDON; public DateTime DUPDATEDON { get { return _DUPDATEDON; } set { SetValue(ref _DUPDATEDON, value, nameof(DUPDATEDON)); } }
        /// <summary>
        /// Branch, family and client codes are the same three string fields found on
        /// ZoomAlertDtlsSC and ClientBillingFrequencyDetailsSC, so values can be copied between
        /// those records without conversion.
        /// </summary>
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
    }
}
