/*
 * What the instruction book issue screen sends to work out the next books: firm, file
 * type, account, branch or POA, book range and option, and the slip numbers it gets back.
 */

namespace BelmeRa.Model.Masters
{
    public class IssueInstructionBookParam
    {
        public string icbranchcode { get; set; }
        public string icclientboid { get; set; }
        public string icmasterpoaid { get; set; }
        public string icmultipledp { get; set; }
        public string icoption { get; set; }
        public long inbooknumberfrom { get; set; }
        public long inbooknumberto { get; set; }
        public long infiletype { get; set; }
        public int infirmnumber { get; set; }
        public string ocresult { get; set; }
        public int onendslipnumber { get; set; }
        public int onnumberofslips { get; set; }
        public int onstartslipnumber { get; set; }
    }
}
