/*
 * One unpledge of a client's pledge.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    public class UnPledgeDetSC : ModelBase<UnPledgeDetSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// The transaction date is non-nullable and reads DateTime.MinValue until set.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private int _NPLEDGESEQUENCENO; public int NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        /// <summary>
        /// The pledge value and quantity are doubles, so they carry binary rounding: 0.1 + 0.2
        /// gives 0.30000000000000004. Comparing sums with == can therefore fail.
        /// </summary>
        private double _NPLEDGEVALUE; public double NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, nameof(NPLEDGEVALUE)); } }
        /// <summary>
        /// NQUANTITY is a double here but an int in TranClosureSC. Moving a quantity from this type
        /// into that one needs an explicit cast, which drops any fraction.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
    }
}
