/*
 * One line of an imported CDSL billing file as the bill comparison screen shows it: execution date, BO, ISIN,
 * CM, quantity and side, closing rate and value, settlement, status (S or F) and remarks, the CDSL charge
 * and bill amount, and the counter BO side of the transfer.
 */
using System;

namespace BelmeRa.Model.Import
{
    /// <summary>
    /// Derives from ImportBaseSC rather than directly from ModelBase and gives each file column its
    /// own typed property: dates as DateTime, ids and codes as strings, counts as int and amounts
    /// as double.
    /// </summary>
    public class BillImportDetailsSC : ImportBaseSC
    {
        /// <summary>
        /// Non-nullable, so an execution date that was never set reads DateTime.MinValue.
        /// </summary>
        private DateTime _DEXECUTIONDATE; public DateTime DEXECUTIONDATE { get { return _DEXECUTIONDATE; } set { SetValue(ref _DEXECUTIONDATE, value, nameof(DEXECUTIONDATE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        /// <summary>
        /// A double, so fractional quantities fit; like the other doubles here it is binary
        /// floating point, where 0.1 + 0.2 gives 0.30000000000000004, so totals compared with ==
        /// may not match exactly.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        private double _NCLOSINGRATE; public double NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        /// <summary>
        /// Stored as given: the class does not compute it from NQUANTITY and NCLOSINGRATE, so a
        /// value meant to equal, say, 10 × 12.5 = 125 is right only if the source sets it that way.
        /// </summary>
        private double _NTRANSACTIONVALUE; public double NTRANSACTIONVALUE { get { return _NTRANSACTIONVALUE; } set { SetValue(ref _NTRANSACTIONVALUE, value, nameof(NTRANSACTIONVALUE)); } }
        private string _CSETTLENO; public string CSETTLENO { get { return _CSETTLENO; } set { SetValue(ref _CSETTLENO, value, nameof(CSETTLENO)); } }
        private int _NPRODUCTNO; public int NPRODUCTNO { get { return _NPRODUCTNO; } set { SetValue(ref _NPRODUCTNO, value, nameof(NPRODUCTNO)); } }
        private int _NNOOFDAYS; public int NNOOFDAYS { get { return _NNOOFDAYS; } set { SetValue(ref _NNOOFDAYS, value, nameof(NNOOFDAYS)); } }
        /// <summary>
        /// NCDSLCHARGE and NBILLAMOUNT belong to the BO in CCLIENTBOID; NTOCDSLCHARGE and
        /// NTOBILLAMOUNT further down hold the matching figures for the counter side in CTOBOID.
        /// </summary>
        private double _NCDSLCHARGE; public double NCDSLCHARGE { get { return _NCDSLCHARGE; } set { SetValue(ref _NCDSLCHARGE, value, nameof(NCDSLCHARGE)); } }
        private double _NBILLAMOUNT; public double NBILLAMOUNT { get { return _NBILLAMOUNT; } set { SetValue(ref _NBILLAMOUNT, value, nameof(NBILLAMOUNT)); } }
        private int _NCOUNTERBOPRODNO; public int NCOUNTERBOPRODNO { get { return _NCOUNTERBOPRODNO; } set { SetValue(ref _NCOUNTERBOPRODNO, value, nameof(NCOUNTERBOPRODNO)); } }
        private string _CTOBOID; public string CTOBOID { get { return _CTOBOID; } set { SetValue(ref _CTOBOID, value, nameof(CTOBOID)); } }
        private string _CTOCMID; public string CTOCMID { get { return _CTOCMID; } set { SetValue(ref _CTOCMID, value, nameof(CTOCMID)); } }
        private string _CTOSETTLEMENTNO; public string CTOSETTLEMENTNO { get { return _CTOSETTLEMENTNO; } set { SetValue(ref _CTOSETTLEMENTNO, value, nameof(CTOSETTLEMENTNO)); } }
        /// <summary>
        /// An int here, so a transaction number above 2,147,483,647 does not fit; CompareBillSC
        /// holds a field of the same name as long, and assigning that one to this one needs an
        /// explicit cast.
        /// </summary>
        private int _NCDSLTRANSACTIONNO; public int NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        private double _NTOCDSLCHARGE; public double NTOCDSLCHARGE { get { return _NTOCDSLCHARGE; } set { SetValue(ref _NTOCDSLCHARGE, value, nameof(NTOCDSLCHARGE)); } }
        private double _NTOBILLAMOUNT; public double NTOBILLAMOUNT { get { return _NTOBILLAMOUNT; } set { SetValue(ref _NTOBILLAMOUNT, value, nameof(NTOBILLAMOUNT)); } }
        private string _CFILECODE; public string CFILECODE { get { return _CFILECODE; } set { SetValue(ref _CFILECODE, value, nameof(CFILECODE)); } }
    }
}
