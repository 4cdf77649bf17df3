/*
 * One transaction of a client in the transaction and holding statement: date, ISIN, type, debit/credit quantities and the running balance.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Each property stores through SetValue with its nameof name, and the class computes nothing,
    /// so the balances and quantities below are only as consistent as the code that fills them.
    /// </summary>
    public class TranSC : ModelBase<TranSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// DTRANSACTIONDATE is not nullable, so an unset row reads DateTime.MinValue rather than
        /// null.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CCOUNTERSETTLEMENTID; public string CCOUNTERSETTLEMENTID { get { return _CCOUNTERSETTLEMENTID; } set { SetValue(ref _CCOUNTERSETTLEMENTID, value, nameof(CCOUNTERSETTLEMENTID)); } }
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        /// <summary>
        /// NCRQTY and NDRQTY are nullable while NQUANTITY below is not: an unset credit quantity
        /// reads null but an unset NQUANTITY reads 0, so a row can carry a 0 quantity with neither
        /// side filled.
        /// </summary>
        private double? _NCRQTY; public double? NCRQTY { get { return _NCRQTY; } set { SetValue(ref _NCRQTY, value, nameof(NCRQTY)); } }
        private double? _NDRQTY; public double? NDRQTY { get { return _NDRQTY; } set { SetValue(ref _NDRQTY, value, nameof(NDRQTY)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CCDSLDESCRIPTION; public string CCDSLDESCRIPTION { get { return _CCDSLDESCRIPTION; } set { SetValue(ref _CCDSLDESCRIPTION, value, nameof(CCDSLDESCRIPTION)); } }
        /// <summary>
        /// The transaction number is an int? and may be null, unlike NDRNNUMBER further down, which
        /// reads 0 when unset.
        /// </summary>
        private int? _NCDSLTRANSACTIONNO; public int? NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        /// <summary>
        /// NFLAG and NMAINFLAG are separate ints, both 0 by default, and nothing here ties one to
        /// the other.
        /// </summary>
        private int _NFLAG; public int NFLAG { get { return _NFLAG; } set { SetValue(ref _NFLAG, value, nameof(NFLAG)); } }
        private string _CTRANSACTIONTYPENAME; public string CTRANSACTIONTYPENAME { get { return _CTRANSACTIONTYPENAME; } set { SetValue(ref _CTRANSACTIONTYPENAME, value, nameof(CTRANSACTIONTYPENAME)); } }
        private int _NDRNNUMBER; public int NDRNNUMBER { get { return _NDRNNUMBER; } set { SetValue(ref _NDRNNUMBER, value, nameof(NDRNNUMBER)); } }
        private int _NMAINFLAG; public int NMAINFLAG { get { return _NMAINFLAG; } set { SetValue(ref _NMAINFLAG, value, nameof(NMAINFLAG)); } }
        private string _CTRANSACTIONTYPE; public string CTRANSACTIONTYPE { get { return _CTRANSACTIONTYPE; } set { SetValue(ref _CTRANSACTIONTYPE, value, nameof(CTRANSACTIONTYPE)); } }
        private string _CFREEORDER; public string CFREEORDER { get { return _CFREEORDER; } set { SetValue(ref _CFREEORDER, value, nameof(CFREEORDER)); } }
        /// <summary>
        /// NBALQTY is stored as given and is not worked out from the credit and debit quantities:
        /// for example, NCRQTY 10 and NDRQTY 4 leave NBALQTY null unless it is set.
        /// </summary>
        private double? _NBALQTY; public double? NBALQTY { get { return _NBALQTY; } set { SetValue(ref _NBALQTY, value, nameof(NBALQTY)); } }
        private string _CISINSHORTNAMECODE; public string CISINSHORTNAMECODE { get { return _CISINSHORTNAMECODE; } set { SetValue(ref _CISINSHORTNAMECODE, value, nameof(CISINSHORTNAMECODE)); } }
        /// <summary>
        /// CISINGRBAL is text, not a number, so no arithmetic can be done on it without parsing it
        /// first.
        /// </summary>
        private string _CISINGRBAL; public string CISINGRBAL { get { return _CISINGRBAL; } set { SetValue(ref _CISINGRBAL, value, nameof(CISINGRBAL)); } }
    }
}
