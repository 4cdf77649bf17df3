/*
 * One transaction of the bill comparison: back-office or CDSL side of a billed transaction (date, BO,
 * transaction number, ISIN, quantity, side, CDSL charge, rate and fee code), and for the stamp-duty
 * comparison the consideration and stamp duty of both sides.
 */
using System;

namespace BelmeRa.Model.Import
{
    /// <summary>
    /// One class carries the fields of both comparisons; any field a caller does not set keeps its
    /// default: 0 for numbers, null for strings and DateTime.MinValue for DTRANDT.
    /// </summary>
    public class CompareBillSC : ImportBaseSC
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private DateTime _DTRANDT; public DateTime DTRANDT { get { return _DTRANDT; } set { SetValue(ref _DTRANDT, value, nameof(DTRANDT)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// Transaction and trade numbers are long, so values above the int limit of 2,147,483,647
        /// fit.
        /// </summary>
        private long _NCDSLTRANSACTIONNO; public long NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CCOUNTERSETTLEMENTID; public string CCOUNTERSETTLEMENTID { get { return _CCOUNTERSETTLEMENTID; } set { SetValue(ref _CCOUNTERSETTLEMENTID, value, nameof(CCOUNTERSETTLEMENTID)); } }
        private long _NCDSLTRADENO; public long NCDSLTRADENO { get { return _NCDSLTRADENO; } set { SetValue(ref _NCDSLTRADENO, value, nameof(NCDSLTRADENO)); } }
        private string _CTRANSACTIONSTATUSCODE; public string CTRANSACTIONSTATUSCODE { get { return _CTRANSACTIONSTATUSCODE; } set { SetValue(ref _CTRANSACTIONSTATUSCODE, value, nameof(CTRANSACTIONSTATUSCODE)); } }
        private string _CTRANSACTIONCODE; public string CTRANSACTIONCODE { get { return _CTRANSACTIONCODE; } set { SetValue(ref _CTRANSACTIONCODE, value, nameof(CTRANSACTIONCODE)); } }
        /// <summary>
        /// NFEESCODE is an int, and cnewfeesdescription is a string named in lower case, which is
        /// the exact name nameof passes to SetValue.
        /// </summary>
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        private double _NCONSIDERATIONAMT; public double NCONSIDERATIONAMT { get { return _NCONSIDERATIONAMT; } set { SetValue(ref _NCONSIDERATIONAMT, value, nameof(NCONSIDERATIONAMT)); } }
        private string _CTRANSACTIONBILLED; public string CTRANSACTIONBILLED { get { return _CTRANSACTIONBILLED; } set { SetValue(ref _CTRANSACTIONBILLED, value, nameof(CTRANSACTIONBILLED)); } }
        private string _cnewfeesdescription; public string cnewfeesdescription { get { return _cnewfeesdescription; } set { SetValue(ref _cnewfeesdescription, value, nameof(cnewfeesdescription)); } }
        private string _CTRANTYPE; public string CTRANTYPE { get { return _CTRANTYPE; } set { SetValue(ref _CTRANTYPE, value, nameof(CTRANTYPE)); } }
        /// <summary>
        /// Back-office and CDSL figures sit side by side, NBACKCONDAMT with NCDSLCONDAMT and
        /// NBACKSTAMPDUTY with NCDSLSTAMDUTY; the class holds no difference field, so a mismatch
        /// such as 100.00 against 99.50 is found by subtracting the pair, here 0.50.
        /// </summary>
        private double _NBACKCONDAMT; public double NBACKCONDAMT { get { return _NBACKCONDAMT; } set { SetValue(ref _NBACKCONDAMT, value, nameof(NBACKCONDAMT)); } }
        private double _NCDSLCONDAMT; public double NCDSLCONDAMT { get { return _NCDSLCONDAMT; } set { SetValue(ref _NCDSLCONDAMT, value, nameof(NCDSLCONDAMT)); } }
        private double _NBACKSTAMPDUTY; public double NBACKSTAMPDUTY { get { return _NBACKSTAMPDUTY; } set { SetValue(ref _NBACKSTAMPDUTY, value, nameof(NBACKSTAMPDUTY)); } }
        /// <summary>
        /// NCDSLSTAMDUTY is spelled without the P of NBACKSTAMPDUTY, and that spelling is the name
        /// any binding must use.
        /// </summary>
        private double _NCDSLSTAMDUTY; public double NCDSLSTAMDUTY { get { return _NCDSLSTAMDUTY; } set { SetValue(ref _NCDSLSTAMDUTY, value, nameof(NCDSLSTAMDUTY)); } }
        /// <summary>
        /// NBACKSTPERT and NSTAMPDUTYRATE are separate doubles; nothing here computes stamp duty
        /// from a rate and an amount, so each value stands as set.
        /// </summary>
        private double _NBACKSTPERT; public double NBACKSTPERT { get { return _NBACKSTPERT; } set { SetValue(ref _NBACKSTPERT, value, nameof(NBACKSTPERT)); } }
        private double _NSTAMPDUTYRATE; public double NSTAMPDUTYRATE { get { return _NSTAMPDUTYRATE; } set { SetValue(ref _NSTAMPDUTYRATE, value, nameof(NSTAMPDUTYRATE)); } }
        /// <summary>
        /// As doubles, amounts and quantities carry binary rounding, so 0.1 + 0.2 reads
        /// 0.30000000000000004; comparing two sides with == can report a mismatch where the figures
        /// agree to two decimals, and a tolerance avoids that.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// CDRCR is a string, so the class accepts any side marker rather than a fixed set.
        /// </summary>
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        private double _NCDSLCHARGES; public double NCDSLCHARGES { get { return _NCDSLCHARGES; } set { SetValue(ref _NCDSLCHARGES, value, nameof(NCDSLCHARGES)); } }
        private double _NCDSLRATE; public double NCDSLRATE { get { return _NCDSLRATE; } set { SetValue(ref _NCDSLRATE, value, nameof(NCDSLRATE)); } }
        /// <summary>
        /// NFILETYPE is an int that reads 0 until set.
        /// </summary>
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
    }
}
