/*
 * One stamp-duty line of the bill comparison: date, BO, transaction number, ISIN, quantity, transaction
 * type, consideration, stamp duty and its rate.
 */
using System;

namespace BelmeRa.Model.Import
{
    /// <summary>
    /// Adds the fields of one compared stamp-duty line to the inherited record status and remarks.
    /// Each setter passes its property name through nameof to the inherited SetValue, so renaming a
    /// property keeps the name handed to SetValue in step.
    /// </summary>
    public class CompareStampBillSC : ImportBaseSC
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// DateTime is a value type, so a line whose date was never set reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime _DTRANDATE; public DateTime DTRANDATE { get { return _DTRANDATE; } set { SetValue(ref _DTRANDATE, value, nameof(DTRANDATE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// Held as a long, so transaction numbers above int.MaxValue (2,147,483,647) still fit.
        /// </summary>
        private long _NCDSLTRANSACTIONNO; public long NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CTRANTYPE; public string CTRANTYPE { get { return _CTRANTYPE; } set { SetValue(ref _CTRANTYPE, value, nameof(CTRANTYPE)); } }
        /// <summary>
        /// Consideration, duty and rate are stored as set. Nothing in this class derives one from
        /// another, so a caller that changes one must set the others itself.
        /// </summary>
        private double _NCONSIDERATIONAMT; public double NCONSIDERATIONAMT { get { return _NCONSIDERATIONAMT; } set { SetValue(ref _NCONSIDERATIONAMT, value, nameof(NCONSIDERATIONAMT)); } }
        private double _NSTAMPDUTY; public double NSTAMPDUTY { get { return _NSTAMPDUTY; } set { SetValue(ref _NSTAMPDUTY, value, nameof(NSTAMPDUTY)); } }
        private double _NSTAMPDUTYRATE; public double NSTAMPDUTYRATE { get { return _NSTAMPDUTYRATE; } set { SetValue(ref _NSTAMPDUTYRATE, value, nameof(NSTAMPDUTYRATE)); } }
    }
}
