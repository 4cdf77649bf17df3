/*
 * Filters of the dormant, common, debit balance, DIS and closing notice letters: ledger balance limit and date, finance choice, extra group and the unused slip choice.
 */
using System;

namespace BelmeRa.Model.Reports
{
    public class RptDormantCommonDebitDISCloseNoteLetterParamSC : ReportBaseSC
    {
        private double _nLedgerBal; public double nLedgerBal { get { return _nLedgerBal; } set { SetValue(ref _nLedgerBal, value, nameof(nLedgerBal)); } }
        private bool _IncludeFinance; public bool IncludeFinance { get { return _IncludeFinance; } set { SetValue(ref _IncludeFinance, value, nameof(IncludeFinance)); } }
        private DateTime? _DLDBALANCEDATE; public DateTime? DLDBALANCEDATE { get { return _DLDBALANCEDATE; } set { SetValue(ref _DLDBALANCEDATE, value, nameof(DLDBALANCEDATE)); } }
        private string _CEXTRAGROUPCODE; public string CEXTRAGROUPCODE { get { return _CEXTRAGROUPCODE; } set { SetValue(ref _CEXTRAGROUPCODE, value, nameof(CEXTRAGROUPCODE)); } }
        private bool _IsUnusedSlip; public bool IsUnusedSlip { get { return _IsUnusedSlip; } set { SetValue(ref _IsUnusedSlip, value, nameof(IsUnusedSlip)); } }
    }
}
