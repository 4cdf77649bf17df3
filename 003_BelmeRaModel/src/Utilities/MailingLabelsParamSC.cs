/*
 * The mailing label filter: permanent or correspondence address, on top of the common report
 * filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.Utilities
{
    public class MailingLabelsParamSC : ReportBaseSC
    {
        private bool _ISPERMENENT; public bool ISPERMENENT { get { return _ISPERMENENT; } set { SetValue(ref _ISPERMENENT, value, nameof(ISPERMENENT)); } }
    }
}
