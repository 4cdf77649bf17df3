/*
 * The scan instruction lookup: firm, file type, scan flag and issue date.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    public class ScanInstructionParam
    {
        public string CSCAN { get; set; }
        public DateTime DDATEOFISSUE { get; set; }
        public int NFILETYPE { get; set; }
        public int NFIRMNUMBER { get; set; }
    }
}
