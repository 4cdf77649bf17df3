/*
 * An ISIN line of an unpledge request that the pledgor accepts or rejects: ISIN, quantities,
 * closing rate and value, transaction numbers, slip number, remarks, status and maker.
 */

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Every property has the same shape. A private backing field holds the value, and the setter
    /// passes the new value, a reference to that field and the property name to SetValue from
    /// ModelBase. Because the name comes from nameof, renaming a property keeps the passed name in
    /// step. The class computes and checks nothing, so each value is exactly what a caller or
    /// loader assigned.
    /// </summary>
    public class ExternalUnPledgorAcceptRejectISINSC : ModelBase<ExternalUnPledgorAcceptRejectISINSC>
    {
        private string _CFILLER1; public string CFILLER1 { get { return _CFILLER1; } set { SetValue(ref _CFILLER1, value, nameof(CFILLER1)); } }
        private string _CINTERNALSLIPNO; public string CINTERNALSLIPNO { get { return _CINTERNALSLIPNO; } set { SetValue(ref _CINTERNALSLIPNO, value, nameof(CINTERNALSLIPNO)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private double _NCLOSINGRATE; public double NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        /// <summary>
        /// NEXTUNPLVALUE is not derived from NQUANTITY and NCLOSINGRATE here. For example, changing
        /// NQUANTITY from 100 to 50 leaves NEXTUNPLVALUE as it was, so code that edits either one
        /// must set the value itself.
        /// </summary>
        private double _NEXTUNPLVALUE; public double NEXTUNPLVALUE { get { return _NEXTUNPLVALUE; } set { SetValue(ref _NEXTUNPLVALUE, value, nameof(NEXTUNPLVALUE)); } }
        /// <summary>
        /// The firm is an int here, while the accept/reject request carries it as a long
        /// NFirmNumber. Copying it across needs an explicit cast, and in an unchecked context a
        /// value above int.MaxValue wraps to a negative number.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// NQUANTITYAR is a separate double beside NQUANTITY. Nothing here keeps it equal to
        /// NQUANTITY or below it.
        /// </summary>
        private double _NQUANTITYAR; public double NQUANTITYAR { get { return _NQUANTITYAR; } set { SetValue(ref _NQUANTITYAR, value, nameof(NQUANTITYAR)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
    }
}
