/*
 * The confiscate verify/unverify request: firm, window ("V" or "U"), transaction date, file type,
 * file name and checker.
 */
namespace BelmeRa.Model.Transactions
{
    public class ConfiscateVerifyUnverifyParam
    {
        public string Checker { get; set; }
        public string FileName { get; set; }
        public int FileType { get; set; }
        public int FirmNumber { get; set; }
        public string WindowType { get; set; }
    }
}
