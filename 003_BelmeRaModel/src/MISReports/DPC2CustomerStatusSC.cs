/*
 * A customer status of the DPC2 report; DPC2ReportBLL names it for the list it declares while it
 * fills the status combo.
 */

namespace BelmeRa.Model.MISReports
{
    public class DPC2CustomerStatusSC : ModelBase<DPC2CustomerStatusSC>
    {
    }
}
