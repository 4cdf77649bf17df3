/*
 * The margin pledge verify/unverify request: firm, window, transaction date, checker, file name and
 * file type.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    public class MarginePledgeVerifyUnVerifyParam
    {
        public string Checker { get; set; }
        public string FileName { get; set; }
        public int FileType { get; set; }
        public int FirmNumber { get; set; }
        public DateTime TransactionDate { get; set; }
        public string WindowType { get; set; }
        public string WindowTypeString { get; set; }
    }
}
