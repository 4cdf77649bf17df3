/*
 * One MTF pledge instruction imported from the front office that can be deleted. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.AddOnUtility
{
    /// <summary>
    /// Has the same members with the same types as DeleteMarginInstructionImportedfromJallaLorSC.
    /// The two are separate classes, so a change to one is not reflected in the other.
    /// </summary>
    public class DeleteMTFInstructionImportedfromJallaLorSC : ModelBase<DeleteMTFInstructionImportedfromJallaLorSC>
    {
        /// <summary>
        /// Serial and sub-transaction numbers are both long and read 0 when unset.
        /// </summary>
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private long _NSUBTRANSACTION; public long NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        /// <summary>
        /// The pledge setup and execution dates are non-nullable, so an unset one reads
        /// DateTime.MinValue. The class does not check which of the two comes first.
        /// </summary>
        private DateTime _DPLEDGESETUPDATE; public DateTime DPLEDGESETUPDATE { get { return _DPLEDGESETUPDATE; } set { SetValue(ref _DPLEDGESETUPDATE, value, nameof(DPLEDGESETUPDATE)); } }
        private DateTime _DEXECUTIONDATE; public DateTime DEXECUTIONDATE { get { return _DEXECUTIONDATE; } set { SetValue(ref _DEXECUTIONDATE, value, nameof(DEXECUTIONDATE)); } }
        /// <summary>
        /// Pledgor and pledgee each have an ID and a name. The pledgor's name is stored in
        /// CCLIENTNAME, and the pledgee's name in CPLEDGEENAME.
        /// </summary>
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CPLEDGEENAME; public string CPLEDGEENAME { get { return _CPLEDGEENAME; } set { SetValue(ref _CPLEDGEENAME, value, nameof(CPLEDGEENAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// Quantity is a double, as in the other delete classes, so copying it into
        /// ChangeExecutionDateSC's int needs a cast that drops any fraction.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// Pledge code and sub-code are separate strings, and no combined value is built from them
        /// here.
        /// </summary>
        private string _CPLEDGECODE; public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value, nameof(CPLEDGECODE)); } }
        private string _CPLEDGESUBCODE; public string CPLEDGESUBCODE { get { return _CPLEDGESUBCODE; } set { SetValue(ref _CPLEDGESUBCODE, value, nameof(CPLEDGESUBCODE)); } }
        /// <summary>
        /// Exchange ID and exchange short code are both held, and each is set on its own.
        /// </summary>
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private string _CEXCHSHORTCODE; public string CEXCHSHORTCODE { get { return _CEXCHSHORTCODE; } set { SetValue(ref _CEXCHSHORTCODE, value, nameof(CEXCHSHORTCODE)); } }
        /// <summary>
        /// CCCID, CUCC, CCMID and CTMID are plain strings with no format enforced here.
        /// </summary>
        private string _CCCID; public string CCCID { get { return _CCCID; } set { SetValue(ref _CCCID, value, nameof(CCCID)); } }
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        /// <summary>
        /// Segment code and segment description are set separately, so nothing here keeps the
        /// description matched to the code.
        /// </summary>
        private string _CSEGMENTCODE; public string CSEGMENTCODE { get { return _CSEGMENTCODE; } set { SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE)); } }
        private string _CSEGMENTDESC; public string CSEGMENTDESC { get { return _CSEGMENTDESC; } set { SetValue(ref _CSEGMENTDESC, value, nameof(CSEGMENTDESC)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CTMID; public string CTMID { get { return _CTMID; } set { SetValue(ref _CTMID, value, nameof(CTMID)); } }
        /// <summary>
        /// CENTITY is a free string; an unset value reads null.
        /// </summary>
        private string _CENTITY; public string CENTITY { get { return _CENTITY; } set { SetValue(ref _CENTITY, value, nameof(CENTITY)); } }
    }
}
