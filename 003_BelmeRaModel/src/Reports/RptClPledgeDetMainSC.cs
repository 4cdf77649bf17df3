/*
 * Holds one client header row for the pledge detail report: firm number, CCLIENTBOID, name,
 * branch, family, group and status description. Its properties match those of
 * RptClBillSummaryMainSC name for name, with lower-case Display names and upper-case SetValue
 * literals. The two are still separate types, so an instance of one can't be assigned to a
 * variable of the other.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    public class RptClPledgeDetMainSC : ModelBase<RptClPledgeDetMainSC>
    {
        private int _NFIRMNUMBER;
        [Display(Name = "nfirmnumber")]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }
        private string _CCLIENTBOID;
        [Display(Name = "cclientboid")]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); }
        }
        private string _CCLIENTNAME;
        [Display(Name = "cclientname")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); }
        }
        private string _CBRANCHCODE;
        [Display(Name = "cbranchcode")]
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set { SetValue(ref _CBRANCHCODE, value, "CBRANCHCODE"); }
        }
        private string _CFAMILYCODE;
        [Display(Name = "cfamilycode")]
        public string CFAMILYCODE
        {
            get { return _CFAMILYCODE; }
            set { SetValue(ref _CFAMILYCODE, value, "CFAMILYCODE"); }
        }
        private string _CGROUPCODE;
        [Display(Name = "cgroupcode")]
        public string CGROUPCODE
        {
            get { return _CGROUPCODE; }
            set { SetValue(ref _CGROUPCODE, value, "CGROUPCODE"); }
        }
        /// <summary>
        /// CDPSTATUSDESCRIPTION is a free-text string; nothing here restricts it to a fixed set of
        /// values, and it stays null until set.
        /// </summary>
        private string _CDPSTATUSDESCRIPTION;
        [Display(Name = "cdpstatusdescription")]
        public string CDPSTATUSDESCRIPTION
        {
            get { return _CDPSTATUSDESCRIPTION; }
            set { SetValue(ref _CDPSTATUSDESCRIPTION, value, "CDPSTATUSDESCRIPTION"); }
        }
    }
}
