/*
 * Bundles the arguments for verifying or unverifying a pledge file as plain auto-properties; it is
 * not a ModelBase, so no SetValue is involved.
 */
using System;

namespace BelmeRa.Model.Transactions
{
	public class PledgeVerifyUnVerifyParam
	{
		public int FirmNumber { get; set; }
		public string WindowType { get; set; }
		public DateTime TransactionDate { get; set; }
		public string Checker { get; set; }
		public string FileName { get; set; }
		public string VerifyOption { get; set; }
		public string FileType { get; set; }
		public string WindowTypeString { get; set; }
	}
}
