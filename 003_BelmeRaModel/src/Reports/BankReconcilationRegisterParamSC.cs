/*
 * Filter of the bank reconciliation register: the firm, the date range and the bank account code
 * (CFROMCODE), all inherited from ReportBaseSC.
 */

namespace BelmeRa.Model.Reports
{
    public class BankReconcilationRegisterParamSC : ReportBaseSC
    {
    }
}
