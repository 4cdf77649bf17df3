/*
 * One row of a report as ReportMakerCheckerBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Every setter here passes the backing field by ref, the new value and the property name to
    /// the base SetValue. Because the name comes from nameof, renaming a property also renames the
    /// string it passes. After the issue date come twenty properties in four groups of five: CON
    /// with NONMRK, COFF with NOFFMRK, CINT with NINTERDEPO, and CERPAY with NEARLYPAY.
    /// </summary>
    public class ReportSummaryMakerCheckerSC : ModelBase<ReportSummaryMakerCheckerSC>
    {
        /// <summary>
        /// This is a plain DateTime, so a row that never sets it reads DateTime.MinValue, not null.
        /// </summary>
        private DateTime _DDATEOFISSUE; public DateTime DDATEOFISSUE { get { return _DDATEOFISSUE; } set { SetValue(ref _DDATEOFISSUE, value, nameof(DDATEOFISSUE)); } }
        /// <summary>
        /// Each group opens with a string option; the class puts no rule on its values.
        /// </summary>
        private string _CONOPTION; public string CONOPTION { get { return _CONOPTION; } set { SetValue(ref _CONOPTION, value, nameof(CONOPTION)); } }
        /// <summary>
        /// In every group the count, minimum and maximum are int?, so a missing value stays null.
        /// The quantity is a plain double and reads 0 when it is not set, so an unset quantity
        /// looks the same as a real zero.
        /// </summary>
        private int? _NONMRKCONT; public int? NONMRKCONT { get { return _NONMRKCONT; } set { SetValue(ref _NONMRKCONT, value, nameof(NONMRKCONT)); } }
        private double _NONMRKQTY; public double NONMRKQTY { get { return _NONMRKQTY; } set { SetValue(ref _NONMRKQTY, value, nameof(NONMRKQTY)); } }
        private int? _NONMRKMIN; public int? NONMRKMIN { get { return _NONMRKMIN; } set { SetValue(ref _NONMRKMIN, value, nameof(NONMRKMIN)); } }
        private int? _NONMRKMAX; public int? NONMRKMAX { get { return _NONMRKMAX; } set { SetValue(ref _NONMRKMAX, value, nameof(NONMRKMAX)); } }
        /// <summary>
        /// This group has the same shape as the one above: an option string, then a nullable count,
        /// a plain double quantity, and a nullable minimum and maximum.
        /// </summary>
        private string _COFFOPTION; public string COFFOPTION { get { return _COFFOPTION; } set { SetValue(ref _COFFOPTION, value, nameof(COFFOPTION)); } }
        private int? _NOFFMRKCONT; public int? NOFFMRKCONT { get { return _NOFFMRKCONT; } set { SetValue(ref _NOFFMRKCONT, value, nameof(NOFFMRKCONT)); } }
        private double _NOFFMRKQTY; public double NOFFMRKQTY { get { return _NOFFMRKQTY; } set { SetValue(ref _NOFFMRKQTY, value, nameof(NOFFMRKQTY)); } }
        private int? _NOFFMRKMIN; public int? NOFFMRKMIN { get { return _NOFFMRKMIN; } set { SetValue(ref _NOFFMRKMIN, value, nameof(NOFFMRKMIN)); } }
        private int? _NOFFMRKMAX; public int? NOFFMRKMAX { get { return _NOFFMRKMAX; } set { SetValue(ref _NOFFMRKMAX, value, nameof(NOFFMRKMAX)); } }
        /// <summary>
        /// The NINTERDEPO fields that follow keep the same nullable and non-nullable split as the
        /// other groups.
        /// </summary>
        private string _CINTOPTION; public string CINTOPTION { get { return _CINTOPTION; } set { SetValue(ref _CINTOPTION, value, nameof(CINTOPTION)); } }
        private int? _NINTERDEPOCONT; public int? NINTERDEPOCONT { get { return _NINTERDEPOCONT; } set { SetValue(ref _NINTERDEPOCONT, value, nameof(NINTERDEPOCONT)); } }
        private double _NINTERDEPOQTY; public double NINTERDEPOQTY { get { return _NINTERDEPOQTY; } set { SetValue(ref _NINTERDEPOQTY, value, nameof(NINTERDEPOQTY)); } }
        private int? _NINTERDEPOMIN; public int? NINTERDEPOMIN { get { return _NINTERDEPOMIN; } set { SetValue(ref _NINTERDEPOMIN, value, nameof(NINTERDEPOMIN)); } }
        private int? _NINTERDEPOMAX; public int? NINTERDEPOMAX { get { return _NINTERDEPOMAX; } set { SetValue(ref _NINTERDEPOMAX, value, nameof(NINTERDEPOMAX)); } }
        private string _CERPAYOPTION; public string CERPAYOPTION { get { return _CERPAYOPTION; } set { SetValue(ref _CERPAYOPTION, value, nameof(CERPAYOPTION)); } }
        private int? _NEARLYPAYCONT; public int? NEARLYPAYCONT { get { return _NEARLYPAYCONT; } set { SetValue(ref _NEARLYPAYCONT, value, nameof(NEARLYPAYCONT)); } }
        /// <summary>
        /// This group's quantity is spelled NEARYPAYQTY, while its siblings use NEARLYPAY. Any
        /// binding or column lookup by name must use this exact spelling.
        /// </summary>
        private double _NEARYPAYQTY; public double NEARYPAYQTY { get { return _NEARYPAYQTY; } set { SetValue(ref _NEARYPAYQTY, value, nameof(NEARYPAYQTY)); } }
        private int? _NEARLYPAYMIN; public int? NEARLYPAYMIN { get { return _NEARLYPAYMIN; } set { SetValue(ref _NEARLYPAYMIN, value, nameof(NEARLYPAYMIN)); } }
        private int? _NEARLYPAYMAX; public int? NEARLYPAYMAX { get { return _NEARLYPAYMAX; } set { SetValue(ref _NEARLYPAYMAX, value, nameof(NEARLYPAYMAX)); } }
    }
}
