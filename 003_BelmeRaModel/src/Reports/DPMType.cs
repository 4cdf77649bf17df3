/*
 * Which annexure of the Zentech export a request asks for.
 */

namespace BelmeRa.Model.Reports
{
    public enum DPMType
    {
        Annexure1,
        Annexure2
    }
}
