/*
 * Filters of the client pledge information report: the report base filters, the valuation date and
 * whether details are listed.
 */
using System;

namespace BelmeRa.Model.Reports
{
    public class RptClientPledgeInformationParam : ReportBaseSC
    {
        private DateTime? _DVALUATIONDATE; public DateTime? DVALUATIONDATE { get { return _DVALUATIONDATE; } set { SetValue(ref _DVALUATIONDATE, value, nameof(DVALUATIONDATE)); } }
        private bool _ISDetails; public bool ISDetails { get { return _ISDetails; } set { SetValue(ref _ISDetails, value, nameof(ISDetails)); } }
    }
}
