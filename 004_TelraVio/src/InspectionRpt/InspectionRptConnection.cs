/*
 * Inspection-report connection that adds no members and only runs ValidateConnection's
 * parameterless constructor.
 */
using System.Data.Common;

namespace TelraVio.InspectionRpt
{
    public class InspectionRptConnection : ValidateConnection
    {
        public InspectionRptConnection() : base()
        {
        }
    }
}
