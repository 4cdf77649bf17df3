/*
 * One holding or transaction line of a client's combined bill statement: ISIN, particulars, date and
 * transaction number, the free, pledged, demat and remat quantities, closing rate and charges.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Same getter/SetValue pattern as the other report rows. The class holds values and computes
    /// none of them.
    /// </summary>
    public class ReportCombBillHoldTranSC : ModelBase<ReportCombBillHoldTranSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CISIN; public string CISIN { get { return _CISIN; } set { SetValue(ref _CISIN, value, nameof(CISIN)); } }
        private string _CPARTICULARS; public string CPARTICULARS { get { return _CPARTICULARS; } set { SetValue(ref _CPARTICULARS, value, nameof(CPARTICULARS)); } }
        /// <summary>
        /// DateTime is a value type, so an unset DTRANDATE reads DateTime.MinValue rather than
        /// null, and a missing date has to be tested against that value.
        /// </summary>
        private DateTime _DTRANDATE; public DateTime DTRANDATE { get { return _DTRANDATE; } set { SetValue(ref _DTRANDATE, value, nameof(DTRANDATE)); } }
        private int _NTRANSNO; public int NTRANSNO { get { return _NTRANSNO; } set { SetValue(ref _NTRANSNO, value, nameof(NTRANSNO)); } }
        /// <summary>
        /// NFLAG is a plain int whose meaning is not fixed in this class. It holds whatever the
        /// filling code stores and is 0 when unset.
        /// </summary>
        private int _NFLAG; public int NFLAG { get { return _NFLAG; } set { SetValue(ref _NFLAG, value, nameof(NFLAG)); } }
        /// <summary>
        /// NFREE, NPLEDGE, NDEMAT and NREMAT are independent doubles with no total kept beside
        /// them. Adding 10 free to 5 pledged to get 15 is left to the reader.
        /// </summary>
        private double _NFREE; public double NFREE { get { return _NFREE; } set { SetValue(ref _NFREE, value, nameof(NFREE)); } }
        private double _NPLEDGE; public double NPLEDGE { get { return _NPLEDGE; } set { SetValue(ref _NPLEDGE, value, nameof(NPLEDGE)); } }
        private double _NDEMAT; public double NDEMAT { get { return _NDEMAT; } set { SetValue(ref _NDEMAT, value, nameof(NDEMAT)); } }
        private double _NREMAT; public double NREMAT { get { return _NREMAT; } set { SetValue(ref _NREMAT, value, nameof(NREMAT)); } }
        /// <summary>
        /// NCLRATE is stored as given. No value is multiplied by it inside this class.
        /// </summary>
        private double _NCLRATE; public double NCLRATE { get { return _NCLRATE; } set { SetValue(ref _NCLRATE, value, nameof(NCLRATE)); } }
        /// <summary>
        /// NCHARGES is not derived from NCLRATE or from any quantity here, so it must be set on its
        /// own.
        /// </summary>
        private double _NCHARGES; public double NCHARGES { get { return _NCHARGES; } set { SetValue(ref _NCHARGES, value, nameof(NCHARGES)); } }
    }
}
