/*
 * What the instruction entry screen sends with a save: window, scan file (name, content, size),
 * eDIS and early pay-in flags, stamp duty and loose-slip flags.
 */
namespace BelmeRa.Model.Transactions
{
    public class InstructionsParam
    {
        public string CEDISSLIP { get; set; }
        public string CEPFLAG { get; set; }
        public string CSCANFILECONTENT { get; set; }
        public string CSCANFILENAME { get; set; }
        public string CSTAMPDUTYPAID { get; set; }
        public byte[] SCANFILESIZE { get; set; }
        public WindowType WindowType { get; set; }
        public string iclooseslip { get; set; }
    }
}
