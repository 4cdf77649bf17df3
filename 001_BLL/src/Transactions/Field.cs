/*
 * Column names of the result sets that MarginePledgeVerifyUnVerifyBLL reads, one constant a
 * column, each holding the column's own name.
 */
namespace BLL.Transactions
{
    /// <summary>
    /// Each use of these constants is replaced by its string when the calling code is compiled.
    /// Because the class is internal, only code in this same assembly can refer to them.
    /// </summary>
    internal static class Field
    {
        /// <summary>
        /// Each value is spelled exactly like the constant's name, and a lookup through a constant
        /// uses the string value. Changing a value alone therefore points every use at a different
        /// column, while code that names the constant still compiles.
        /// </summary>
        public const string NFIRMNUMBER = "NFIRMNUMBER";
        public const string NSERIALNO = "NSERIALNO";
        public const string NSUBTRANSACTION = "NSUBTRANSACTION";
        public const string DDATEOFPLEDGE = "DDATEOFPLEDGE";
        public const string CPLEDGORBOID = "CPLEDGORBOID";
        public const string CPLEDGEEBOID = "CPLEDGEEBOID";
        public const string CPLEDGETYPE = "CPLEDGETYPE";
        public const string CPLEDGESUBTYPE = "CPLEDGESUBTYPE";
        public const string CSECURITYTYPE = "CSECURITYTYPE";
        public const string DPLEDGEEXPDATE = "DPLEDGEEXPDATE";
        public const string CISINCODE = "CISINCODE";
        public const string CAGREEMENTNO = "CAGREEMENTNO";
        public const string NQUANTITY = "NQUANTITY";
        public const string NPLEDGEVALUE = "NPLEDGEVALUE";
        public const string CCLIENTNAME = "CCLIENTNAME";
        public const string NTRANSACTION = "NTRANSACTION";
        public const string CMAKER = "CMAKER";
        public const string CVERIFY = "CVERIFY";
        public const string CCHECKER = "CCHECKER";
        public const string CINTERNALSLIPNO = "CINTERNALSLIPNO";
        public const string NPLEDGESEQUENCENO = "NPLEDGESEQUENCENO";
        public const string CISINSHORTNAME = "CISINSHORTNAME";
        public const string NMPSEQUENCENO = "NMPSEQUENCENO";
        public const string CPLEDGEENAME1 = "CPLEDGEENAME1";
        public const string CPLEDGEENAME2 = "CPLEDGEENAME2";
        public const string CNAME = "CNAME";
        public const string NCONAMOUNT = "NCONAMOUNT";
        public const string DPLEDGESETUPDATE = "DPLEDGESETUPDATE";
        public const string DPLEDGEEXECDATE = "DPLEDGEEXECDATE";
        public const string CUCC = "CUCC";
        /// <summary>
        /// Like the others, this value has to match the returned column's name letter for letter,
        /// so its spelling must stay as it is.
        /// </summary>
        public const string NEXCHNGEID = "NEXCHNGEID";
        public const string CSEGMENTCODE = "CSEGMENTCODE";
        public const string CSEGMENTDESC = "CSEGMENTDESC";
        public const string CCMID = "CCMID";
        public const string CTMID = "CTMID";
        public const string CREASONCODE = "CREASONCODE";
    }
}
