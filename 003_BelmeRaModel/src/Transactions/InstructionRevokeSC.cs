/*
 * A rejected instruction that can be revoked: slip numbers, execution date, ISIN, quantity, reason,
 * remarks, who rejected it, when and how, client, transaction numbers and the slip's counts.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// The class passes itself as the type argument of ModelBase. Each setter hands SetValue the
    /// backing field by reference, together with the property name that nameof fixes at compile
    /// time.
    /// </summary>
    public class InstructionRevokeSC : ModelBase<InstructionRevokeSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _COLDSLIPNO; public string COLDSLIPNO { get { return _COLDSLIPNO; } set { SetValue(ref _COLDSLIPNO, value, nameof(COLDSLIPNO)); } }
        private string _CREJECTEDBY; public string CREJECTEDBY { get { return _CREJECTEDBY; } set { SetValue(ref _CREJECTEDBY, value, nameof(CREJECTEDBY)); } }
        private string _CREJECTEDUSING; public string CREJECTEDUSING { get { return _CREJECTEDUSING; } set { SetValue(ref _CREJECTEDUSING, value, nameof(CREJECTEDUSING)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        /// <summary>
        /// Both dates here are nullable, so an unset date reads null. The status and verify models
        /// hold their execution date as a plain DateTime, which reads 0001-01-01 when never set.
        /// </summary>
        private DateTime? _DEXECUTIONDATE; public DateTime? DEXECUTIONDATE { get { return _DEXECUTIONDATE; } set { SetValue(ref _DEXECUTIONDATE, value, nameof(DEXECUTIONDATE)); } }
        private DateTime? _DREJECTDATE; public DateTime? DREJECTDATE { get { return _DREJECTDATE; } set { SetValue(ref _DREJECTDATE, value, nameof(DREJECTDATE)); } }
        /// <summary>
        /// The old slip number is kept twice, as this long? and as the COLDSLIPNO string. Nothing
        /// in the class ties one to the other, so setting one leaves the other as it was.
        /// </summary>
        private long? _NOLDSLIPNO; public long? NOLDSLIPNO { get { return _NOLDSLIPNO; } set { SetValue(ref _NOLDSLIPNO, value, nameof(NOLDSLIPNO)); } }
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private int? _NREASONCODE; public int? NREASONCODE { get { return _NREASONCODE; } set { SetValue(ref _NREASONCODE, value, nameof(NREASONCODE)); } }
        private int? _NREJECTED; public int? NREJECTED { get { return _NREJECTED; } set { SetValue(ref _NREJECTED, value, nameof(NREJECTED)); } }
        /// <summary>
        /// NSLIPNO, NSUBTRANSACTION and NTRANSACTION are not nullable and read 0 until set, while
        /// the other numbers in this class read null.
        /// </summary>
        private long _NSLIPNO; public long NSLIPNO { get { return _NSLIPNO; } set { SetValue(ref _NSLIPNO, value, nameof(NSLIPNO)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        private int? _NTOTAL; public int? NTOTAL { get { return _NTOTAL; } set { SetValue(ref _NTOTAL, value, nameof(NTOTAL)); } }
        /// <summary>
        /// NTRANSACTION is an int here but a long in the status details model, so copying a value
        /// from there needs an explicit cast.
        /// </summary>
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private int? _NVERIFIED; public int? NVERIFIED { get { return _NVERIFIED; } set { SetValue(ref _NVERIFIED, value, nameof(NVERIFIED)); } }
        /// <summary>
        /// Unlike the other properties here, this one is all lower case, and nameof passes that
        /// exact spelling to SetValue. The details and verify models spell it CISINSHORTNAME.
        /// </summary>
        private string _cisinshortname; public string cisinshortname { get { return _cisinshortname; } set { SetValue(ref _cisinshortname, value, nameof(cisinshortname)); } }
    }
}
