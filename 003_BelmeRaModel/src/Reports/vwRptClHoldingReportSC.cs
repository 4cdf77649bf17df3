/*
 * One holding line printed on a client's holding statement.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Carries one security holding line on a client statement: client, ISIN and names, holding
    /// type, settlement, date, quantity, and optional rate, amount and balance. Each setter passes
    /// its backing field, value and nameof name to SetValue of
    /// ModelBase&lt;vwRptClHoldingReportSC&gt;. Property names keep their mixed casing (NBAL beside
    /// nAmt), and nameof sends that exact spelling to SetValue.
    /// </summary>
    public class vwRptClHoldingReportSC : ModelBase<vwRptClHoldingReportSC>
    {
        private string _cClientBoId; public string cClientBoId { get { return _cClientBoId; } set { SetValue(ref _cClientBoId, value, nameof(cClientBoId)); } }
        private string _cClientPOA; public string cClientPOA { get { return _cClientPOA; } set { SetValue(ref _cClientPOA, value, nameof(cClientPOA)); } }
        private string _cHoldingtypeDescription; public string cHoldingtypeDescription { get { return _cHoldingtypeDescription; } set { SetValue(ref _cHoldingtypeDescription, value, nameof(cHoldingtypeDescription)); } }
        private string _cIsincode; public string cIsincode { get { return _cIsincode; } set { SetValue(ref _cIsincode, value, nameof(cIsincode)); } }
        private string _cisinlisteddescription; public string cisinlisteddescription { get { return _cisinlisteddescription; } set { SetValue(ref _cisinlisteddescription, value, nameof(cisinlisteddescription)); } }
        private string _cIsinshortname; public string cIsinshortname { get { return _cIsinshortname; } set { SetValue(ref _cIsinshortname, value, nameof(cIsinshortname)); } }
        private string _cSettlementId; public string cSettlementId { get { return _cSettlementId; } set { SetValue(ref _cSettlementId, value, nameof(cSettlementId)); } }
        /// <summary>
        /// Non-nullable, so an unset holding date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _dholdingdate; public DateTime dholdingdate { get { return _dholdingdate; } set { SetValue(ref _dholdingdate, value, nameof(dholdingdate)); } }
        /// <summary>
        /// nAmt, NBAL and nRate are double?, so a missing value stays null instead of becoming 0.
        /// Code reading them must handle null.
        /// </summary>
        private double? _nAmt; public double? nAmt { get { return _nAmt; } set { SetValue(ref _nAmt, value, nameof(nAmt)); } }
        private double? _NBAL; public double? NBAL { get { return _NBAL; } set { SetValue(ref _NBAL, value, nameof(NBAL)); } }
        private int _nFirmnumber; public int nFirmnumber { get { return _nFirmnumber; } set { SetValue(ref _nFirmnumber, value, nameof(nFirmnumber)); } }
        /// <summary>
        /// A plain double, so an unset quantity reads as 0, unlike the nullable rate and amount.
        /// </summary>
        private double _nHoldingQty; public double nHoldingQty { get { return _nHoldingQty; } set { SetValue(ref _nHoldingQty, value, nameof(nHoldingQty)); } }
        /// <summary>
        /// The int code and cHoldingtypeDescription are stored independently, and nothing here
        /// keeps them consistent.
        /// </summary>
        private int _nHoldingtype; public int nHoldingtype { get { return _nHoldingtype; } set { SetValue(ref _nHoldingtype, value, nameof(nHoldingtype)); } }
        private double? _nRate; public double? nRate { get { return _nRate; } set { SetValue(ref _nRate, value, nameof(nRate)); } }
    }
}
