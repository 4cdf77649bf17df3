/*
 * What the freeze verification screen sends: firm, option, status, window option,
 * checker and the import file.
 */

namespace BelmeRa.Model.Masters.Client
{
    public class FreezeUnFreezeVerifyUnverifyParam
    {
        public string COPTION { get; set; }
        public string CSTATUSFLAG { get; set; }
        public string Checker { get; set; }
        public string FileName { get; set; }
        public int FileType { get; set; }
        public int NFIRMNUMBER { get; set; }
        public string WindowType { get; set; }
        public string WindowTypeOption { get; set; }
    }
}
