/*
 * Holds one client header row for the bill summary report: firm number, CCLIENTBOID, name, branch,
 * family, group and status description. It shares NFIRMNUMBER and CCLIENTBOID with
 * RptClBillSummarySC; these are the only two fields the two classes have in common. Each setter
 * passes its backing field and the upper-case property name to SetValue, which is inherited from
 * ModelBase.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    public class RptClBillSummaryMainSC : ModelBase<RptClBillSummaryMainSC>
    {
        private int _NFIRMNUMBER;
        /// <summary>
        /// Display names here are lower case while the SetValue literals are upper case; the two
        /// strings differ only in case, so a case-sensitive comparison treats them as different.
        /// </summary>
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
        private string _CDPSTATUSDESCRIPTION;
        [Display(Name = "cdpstatusdescription")]
        public string CDPSTATUSDESCRIPTION
        {
            get { return _CDPSTATUSDESCRIPTION; }
            set { SetValue(ref _CDPSTATUSDESCRIPTION, value, "CDPSTATUSDESCRIPTION"); }
        }
    }
}
