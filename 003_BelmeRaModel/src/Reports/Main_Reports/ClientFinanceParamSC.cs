/*
 * Filters of the client finance report: holding date, report option and whether nil balances are included.
 */
using System;

namespace BelmeRa.Model.Reports.Main_Reports
{
    public class ClientFinanceParamSC : ReportBaseSC
    {
        private DateTime _dHoldDate; public DateTime dHoldDate { get { return _dHoldDate; } set { SetValue(ref _dHoldDate, value, nameof(dHoldDate)); } }
        private int _nOption; public int nOption { get { return _nOption; } set { SetValue(ref _nOption, value, nameof(nOption)); } }
        private bool _IsNillBalance; public bool IsNillBalance { get { return _IsNillBalance; } set { SetValue(ref _IsNillBalance, value, nameof(IsNillBalance)); } }
    }
}
