/*
 * One holding row handed to the scheduled holding statement.
 */
namespace BelmeRa.Model.Reports
{
    public class ReportHoldingSC : ModelBase<ReportHoldingSC>
    {
    }
}
