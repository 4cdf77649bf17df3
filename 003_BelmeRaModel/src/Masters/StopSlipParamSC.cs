/*
 * What the stop, destroy and cancel slip screen saves: account or POA, book type, slip
 * range, dates and remarks.
 */
using System;

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Carries the inputs of one stop, destroy or cancel request. Each setter goes through
    /// ModelBase's SetValue with the property name supplied by nameof.
    /// </summary>
    public class StopSlipParamSC : ModelBase<StopSlipParamSC>
    {
        private string _CCANCELREMARK; public string CCANCELREMARK { get { return _CCANCELREMARK; } set { SetValue(ref _CCANCELREMARK, value, nameof(CCANCELREMARK)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// CDISBOOKTYPE and COPTION are free strings, and nothing here limits them to a set of
        /// values.
        /// </summary>
        private string _CDISBOOKTYPE; public string CDISBOOKTYPE { get { return _CDISBOOKTYPE; } set { SetValue(ref _CDISBOOKTYPE, value, nameof(CDISBOOKTYPE)); } }
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        private string _CREMARK; public string CREMARK { get { return _CREMARK; } set { SetValue(ref _CREMARK, value, nameof(CREMARK)); } }
        /// <summary>
        /// CSLIPNOFROM is a text slip number kept beside the numeric NFROMSLIPNO, and nothing in
        /// this class keeps the two in step.
        /// </summary>
        private string _CSLIPNOFROM; public string CSLIPNOFROM { get { return _CSLIPNOFROM; } set { SetValue(ref _CSLIPNOFROM, value, nameof(CSLIPNOFROM)); } }
        /// <summary>
        /// Both dates are non-nullable DateTime, so an unset date reads as DateTime.MinValue (1
        /// January 0001) rather than null.
        /// </summary>
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        private DateTime _DSTOPPEDDATE; public DateTime DSTOPPEDDATE { get { return _DSTOPPEDDATE; } set { SetValue(ref _DSTOPPEDDATE, value, nameof(DSTOPPEDDATE)); } }
        private double _NFIRMNUMBER; public double NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NFROMSLIPNO and NTOSLIPNO are longs that bound the slip range. Nothing here checks that
        /// from is not above to, so a range of 500 to 400 is kept as given.
        /// </summary>
        private long _NFROMSLIPNO; public long NFROMSLIPNO { get { return _NFROMSLIPNO; } set { SetValue(ref _NFROMSLIPNO, value, nameof(NFROMSLIPNO)); } }
        private int _NSTOPPED; public int NSTOPPED { get { return _NSTOPPED; } set { SetValue(ref _NSTOPPED, value, nameof(NSTOPPED)); } }
        private long _NTOSLIPNO; public long NTOSLIPNO { get { return _NTOSLIPNO; } set { SetValue(ref _NTOSLIPNO, value, nameof(NTOSLIPNO)); } }
        /// <summary>
        /// POAID sits beside CCLIENTBOID, and both can be set on the same object. The class does
        /// not enforce a choice between them.
        /// </summary>
        private string _POAID; public string POAID { get { return _POAID; } set { SetValue(ref _POAID, value, nameof(POAID)); } }
    }
}
