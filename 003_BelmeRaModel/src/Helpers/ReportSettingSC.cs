/*
 * A report colour template: its id, whether it is the selected one, the firm, the template's
 * detail text, and the back (BC) and fore (FC) colours of each part of a printed report. A row read
 * from the settings table fills only the colour pair of its own key.
 */

namespace BelmeRa.Model.Helpers
{
    /// <summary>
    /// Holds each colour as a string on its own property, and setting one part leaves every other
    /// part untouched, so after a single settings row is read, every pair but one stays null.
    /// </summary>
    public class ReportSettingSC : ModelBase<ReportSettingSC>
    {
        private int _ID; public int ID { get { return _ID; } set { SetValue(ref _ID, value, nameof(ID)); } }
        /// <summary>
        /// A bool, so a template not marked as selected reads false; the class itself does not stop
        /// two templates of one firm from both being true.
        /// </summary>
        private bool _Isselected; public bool Isselected { get { return _Isselected; } set { SetValue(ref _Isselected, value, nameof(Isselected)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// A free string; the class neither builds it from the colour properties nor parses colours
        /// out of it, so it and the colours are set separately.
        /// </summary>
        private string _Detailstring; public string Detailstring { get { return _Detailstring; } set { SetValue(ref _Detailstring, value, nameof(Detailstring)); } }
        /// <summary>
        /// The page title has only a fore colour, while every part below has a BC and FC pair: page
        /// header data and label, group header label and data, table header 2, table header footer,
        /// odd and even rows, and report footer.
        /// </summary>
        private string _PageTitleFC; public string PageTitleFC { get { return _PageTitleFC; } set { SetValue(ref _PageTitleFC, value, nameof(PageTitleFC)); } }
        private string _PageHeaderDataBC; public string PageHeaderDataBC { get { return _PageHeaderDataBC; } set { SetValue(ref _PageHeaderDataBC, value, nameof(PageHeaderDataBC)); } }
        private string _PageHeaderDataFC; public string PageHeaderDataFC { get { return _PageHeaderDataFC; } set { SetValue(ref _PageHeaderDataFC, value, nameof(PageHeaderDataFC)); } }
        /// <summary>
        /// Lable is spelled this way in these names, and that spelling is what nameof passes to
        /// SetValue and what any binding by name must use.
        /// </summary>
        private string _PageHeaderLableBC; public string PageHeaderLableBC { get { return _PageHeaderLableBC; } set { SetValue(ref _PageHeaderLableBC, value, nameof(PageHeaderLableBC)); } }
        private string _PageHeaderLableFC; public string PageHeaderLableFC { get { return _PageHeaderLableFC; } set { SetValue(ref _PageHeaderLableFC, value, nameof(PageHeaderLableFC)); } }
        private string _GroupHeaderLableBC; public string GroupHeaderLableBC { get { return _GroupHeaderLableBC; } set { SetValue(ref _GroupHeaderLableBC, value, nameof(GroupHeaderLableBC)); } }
        private string _GroupHeaderLableFC; public string GroupHeaderLableFC { get { return _GroupHeaderLableFC; } set { SetValue(ref _GroupHeaderLableFC, value, nameof(GroupHeaderLableFC)); } }
        private string _GroupHeaderDataBC; public string GroupHeaderDataBC { get { return _GroupHeaderDataBC; } set { SetValue(ref _GroupHeaderDataBC, value, nameof(GroupHeaderDataBC)); } }
        private string _GroupHeaderDataFC; public string GroupHeaderDataFC { get { return _GroupHeaderDataFC; } set { SetValue(ref _GroupHeaderDataFC, value, nameof(GroupHeaderDataFC)); } }
        private string _TableHeader2BC; public string TableHeader2BC { get { return _TableHeader2BC; } set { SetValue(ref _TableHeader2BC, value, nameof(TableHeader2BC)); } }
        private string _TableHeader2FC; public string TableHeader2FC { get { return _TableHeader2FC; } set { SetValue(ref _TableHeader2FC, value, nameof(TableHeader2FC)); } }
        private string _TableHeaderFooterBC; public string TableHeaderFooterBC { get { return _TableHeaderFooterBC; } set { SetValue(ref _TableHeaderFooterBC, value, nameof(TableHeaderFooterBC)); } }
        private string _TableHeaderFooterFC; public string TableHeaderFooterFC { get { return _TableHeaderFooterFC; } set { SetValue(ref _TableHeaderFooterFC, value, nameof(TableHeaderFooterFC)); } }
        /// <summary>
        /// Odd and even rows carry separate pairs, so alternating row colours come from two
        /// independent settings rather than from one shade derived from the other.
        /// </summary>
        private string _TableRowOddBC; public string TableRowOddBC { get { return _TableRowOddBC; } set { SetValue(ref _TableRowOddBC, value, nameof(TableRowOddBC)); } }
        private string _TableRowOddFC; public string TableRowOddFC { get { return _TableRowOddFC; } set { SetValue(ref _TableRowOddFC, value, nameof(TableRowOddFC)); } }
        private string _TableRowEvenBC; public string TableRowEvenBC { get { return _TableRowEvenBC; } set { SetValue(ref _TableRowEvenBC, value, nameof(TableRowEvenBC)); } }
        private string _TableRowEvenFC; public string TableRowEvenFC { get { return _TableRowEvenFC; } set { SetValue(ref _TableRowEvenFC, value, nameof(TableRowEvenFC)); } }
        /// <summary>
        /// The colour format is whatever string the settings store, because nothing in this class
        /// parses or checks it.
        /// </summary>
        private string _ReportFooterBC; public string ReportFooterBC { get { return _ReportFooterBC; } set { SetValue(ref _ReportFooterBC, value, nameof(ReportFooterBC)); } }
        private string _ReportFooterFC; public string ReportFooterFC { get { return _ReportFooterFC; } set { SetValue(ref _ReportFooterFC, value, nameof(ReportFooterFC)); } }
    }
}
