/*
 * Adds two filter settings, an int NFILETYPE and a string CSTATUSFLAG, to ReportBaseSC, whose
 * SetValue these setters call. An unset NFILETYPE reads as 0 and an unset CSTATUSFLAG reads as
 * null.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    public class DormentInstructionVerificationStatusReportParamSC : ReportBaseSC
    {
        private int _NFILETYPE;
        [Display(Name = "NFILETYPE")]
        public int NFILETYPE
        {
            get { return _NFILETYPE; }
            set { SetValue(ref _NFILETYPE, value, "NFILETYPE"); }
        }
        private string _CSTATUSFLAG;
        [Display(Name = "CSTATUSFLAG")]
        public string CSTATUSFLAG
        {
            get { return _CSTATUSFLAG; }
            set { SetValue(ref _CSTATUSFLAG, value, "CSTATUSFLAG"); }
        }
    }
}
