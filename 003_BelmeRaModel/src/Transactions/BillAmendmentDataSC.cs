/*
 * One billed transaction shown for bill amendment: bill number, date, client, ISIN, CDSL
 * description, quantity, rates and charges, fee code and the manual rate that may be changed.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Every setter passes through the base class's SetValue with the property name, and nothing is
    /// derived here. NCDSLCHARGES is not recomputed when NQUANTITY, NRATEAPPLIED or NMANUALRATE
    /// changes.
    /// </summary>
    public class BillAmendmentDataSC : ModelBase<BillAmendmentDataSC>
    {
        private string _CCDSLDESCRIPTION; public string CCDSLDESCRIPTION { get { return _CCDSLDESCRIPTION; } set { SetValue(ref _CCDSLDESCRIPTION, value, nameof(CCDSLDESCRIPTION)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        private string _CFLAG; public string CFLAG { get { return _CFLAG; } set { SetValue(ref _CFLAG, value, nameof(CFLAG)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CLDINVOICENO; public string CLDINVOICENO { get { return _CLDINVOICENO; } set { SetValue(ref _CLDINVOICENO, value, nameof(CLDINVOICENO)); } }
        /// <summary>
        /// Two transaction dates are held, DTRANSACTIONDATE and DTRANSACTIONDATE1. Both are
        /// non-nullable, so either one left unset reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private DateTime _DTRANSACTIONDATE1; public DateTime DTRANSACTIONDATE1 { get { return _DTRANSACTIONDATE1; } set { SetValue(ref _DTRANSACTIONDATE1, value, nameof(DTRANSACTIONDATE1)); } }
        /// <summary>
        /// NBILLNUMBER, NCDSLTRADENO, NCDSLTRANSACTIONNO and NFEESCODE are doubles here, unlike the
        /// long and int forms in AdditionalChgParamSC and BillAmendmentParamSC. A double holds
        /// whole numbers exactly only up to 2^53 (9,007,199,254,740,992), and moving a value to
        /// long or int needs an explicit cast.
        /// </summary>
        private double _NBILLNUMBER; public double NBILLNUMBER { get { return _NBILLNUMBER; } set { SetValue(ref _NBILLNUMBER, value, nameof(NBILLNUMBER)); } }
        private double _NCDSLCHARGES; public double NCDSLCHARGES { get { return _NCDSLCHARGES; } set { SetValue(ref _NCDSLCHARGES, value, nameof(NCDSLCHARGES)); } }
        private double _NCDSLRATEAPPLICABLE; public double NCDSLRATEAPPLICABLE { get { return _NCDSLRATEAPPLICABLE; } set { SetValue(ref _NCDSLRATEAPPLICABLE, value, nameof(NCDSLRATEAPPLICABLE)); } }
        private double _NCDSLTRADENO; public double NCDSLTRADENO { get { return _NCDSLTRADENO; } set { SetValue(ref _NCDSLTRADENO, value, nameof(NCDSLTRADENO)); } }
        private double _NCDSLTRANSACTIONNO; public double NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        private double _NFEESCODE; public double NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        /// <summary>
        /// NMANUALRATE is nullable but NOLDMANUALRATE is not, so a cleared manual rate is null
        /// while the old rate always holds a number (0 when unset). Detecting a change therefore
        /// means checking NMANUALRATE.HasValue as well as comparing the values.
        /// </summary>
        private double? _NMANUALRATE; public double? NMANUALRATE { get { return _NMANUALRATE; } set { SetValue(ref _NMANUALRATE, value, nameof(NMANUALRATE)); } }
        private double _NOLDMANUALRATE; public double NOLDMANUALRATE { get { return _NOLDMANUALRATE; } set { SetValue(ref _NOLDMANUALRATE, value, nameof(NOLDMANUALRATE)); } }
        /// <summary>
        /// NQUANTITY is a double, so fractional quantities can be stored, and no property here
        /// multiplies it by a rate.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double _NRATEAPPLIED; public double NRATEAPPLIED { get { return _NRATEAPPLIED; } set { SetValue(ref _NRATEAPPLIED, value, nameof(NRATEAPPLIED)); } }
    }
}
