/*
 * One slip of a book issued to a POA holder, in the slip book zoom.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Carries one instruction row from a book issued to a POA holder: instruction type, slip
    /// serial as text and as long, the ISIN code and name, two dates, and a quantity. Every setter
    /// goes through SetValue of ModelBase&lt;ZoomRptPoaIssueChqBookSC&gt; with a nameof name, and
    /// no property derives a value.
    /// </summary>
    public class ZoomRptPoaIssueChqBookSC : ModelBase<ZoomRptPoaIssueChqBookSC>
    {
        private string _CINSTRUCTIONTYPE; public string CINSTRUCTIONTYPE { get { return _CINSTRUCTIONTYPE; } set { SetValue(ref _CINSTRUCTIONTYPE, value, nameof(CINSTRUCTIONTYPE)); } }
        /// <summary>
        /// CSERIALNO and NSERIALNO are separate fields, so setting one leaves the other unchanged.
        /// </summary>
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINNAME; public string CISINNAME { get { return _CISINNAME; } set { SetValue(ref _CISINNAME, value, nameof(CISINNAME)); } }
        /// <summary>
        /// Both dates are non-nullable DateTime, so a missing value reads as DateTime.MinValue.
        /// Nothing here checks that the execution date follows the issue date.
        /// </summary>
        private DateTime _DDATEOFISSUE; public DateTime DDATEOFISSUE { get { return _DDATEOFISSUE; } set { SetValue(ref _DDATEOFISSUE, value, nameof(DDATEOFISSUE)); } }
        private DateTime _DEXECUTIONDATE; public DateTime DEXECUTIONDATE { get { return _DEXECUTIONDATE; } set { SetValue(ref _DEXECUTIONDATE, value, nameof(DEXECUTIONDATE)); } }
        /// <summary>
        /// A double, so fractional quantities are held as well as whole ones.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
    }
}
