/*
 * Holds one month's total for the bill summary grid: year, month name, month and an int amount.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    public class RptClBillSummaryGridSC : ModelBase<RptClBillSummaryGridSC>
    {
        private string _CYEAR;
        [Display(Name = "cyear")]
        public string CYEAR
        {
            get { return _CYEAR; }
            set { SetValue(ref _CYEAR, value, "CYEAR"); }
        }
        private string _CMONTHNAME;
        [Display(Name = "cmonthname")]
        public string CMONTHNAME
        {
            get { return _CMONTHNAME; }
            set { SetValue(ref _CMONTHNAME, value, "CMONTHNAME"); }
        }
        private int _NAMOUNT;
        [Display(Name = "namount")]
        public int NAMOUNT
        {
            get { return _NAMOUNT; }
            set { SetValue(ref _NAMOUNT, value, "NAMOUNT"); }
        }
        /// <summary>
        /// CYEAR and CMONTH are strings, so an ordinal sort puts month "10" before "2" unless the
        /// values are zero-padded or sorted numerically.
        /// </summary>
        private string _CMONTH;
        [Display(Name = "cmonth")]
        public string CMONTH
        {
            get { return _CMONTH; }
            set { SetValue(ref _CMONTH, value, "CMONTH"); }
        }
    }
}
