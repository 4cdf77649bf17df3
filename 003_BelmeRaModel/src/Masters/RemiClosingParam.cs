/*
 * One sub-broker (remisier) fee scheme saved with its sharing percentages, the file of
 * break-up details and its directory.
 */

namespace BelmeRa.Model.Masters
{
    public class RemiClosingParam
    {
        public string CINDIVIDUALBREAKUP { get; set; }
        public string CREMIFEESCODE { get; set; }
        public string CREMIFEESDESCRIPTION { get; set; }
        public string CRP { get; set; }
        public string FileName { get; set; }
        public string Icfiledirectory { get; set; }
        public double NSHARINGONNET { get; set; }
        public double NSHARINGPERCENT { get; set; }
        public int NfirmNumber { get; set; }
    }
}
