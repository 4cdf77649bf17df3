/*
 * One instruction line of a client's instruction mail: BO id, ISIN code and name, quantity, counter
 * DP and BO id, execution date, transfer code and its description.
 */
using System;

namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// The property names mix upper and lower case and are kept as they stand. Each setter still
    /// passes its exact name through nameof to SetValue.
    /// </summary>
    public class EmailDetailsSC : ModelBase<EmailDetailsSC>
    {
        private string _CBOID; public string CBOID { get { return _CBOID; } set { SetValue(ref _CBOID, value, nameof(CBOID)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// NQUANTITY is a double, so fractional quantities are held; a quantity of 100 reads back
        /// as 100.0.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _ccounterdpid; public string ccounterdpid { get { return _ccounterdpid; } set { SetValue(ref _ccounterdpid, value, nameof(ccounterdpid)); } }
        private string _ccounterboid; public string ccounterboid { get { return _ccounterboid; } set { SetValue(ref _ccounterboid, value, nameof(ccounterboid)); } }
        /// <summary>
        /// DEXECDATE is non-nullable and reads DateTime.MinValue when no execution date is set.
        /// </summary>
        private DateTime _DEXECDATE; public DateTime DEXECDATE { get { return _DEXECDATE; } set { SetValue(ref _DEXECDATE, value, nameof(DEXECDATE)); } }
        /// <summary>
        /// ntransfercode is an int and cdescription a separate string; nothing here fills one from
        /// the other, so both must be set together to stay consistent.
        /// </summary>
        private int _ntransfercode; public int ntransfercode { get { return _ntransfercode; } set { SetValue(ref _ntransfercode, value, nameof(ntransfercode)); } }
        private string _cdescription; public string cdescription { get { return _cdescription; } set { SetValue(ref _cdescription, value, nameof(cdescription)); } }
        /// <summary>
        /// CSERIALNO and CSETTLEMENTTYPE are plain strings with no format imposed here.
        /// </summary>
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        private string _CSETTLEMENTTYPE; public string CSETTLEMENTTYPE { get { return _CSETTLEMENTTYPE; } set { SetValue(ref _CSETTLEMENTTYPE, value, nameof(CSETTLEMENTTYPE)); } }
    }
}
