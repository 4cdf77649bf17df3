/*
 * An internally rejected demat, destat, remat, restat or pledge request that can be revoked: reference,
 * client, execution date, ISIN, quantity, reason, remarks, who rejected it and when.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Setters route field, value and nameof name to SetValue from ModelBase. The row carries no
    /// logic between its members.
    /// </summary>
    public class DematInternalRevokeSC : ModelBase<DematInternalRevokeSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CREFNO; public string CREFNO { get { return _CREFNO; } set { SetValue(ref _CREFNO, value, nameof(CREFNO)); } }
        /// <summary>
        /// CREJECTBY records the rejecter here. The revoker lives separately in
        /// DematInternalRejectRevokeDetailsSC as CREVOKEBY.
        /// </summary>
        private string _CREJECTBY; public string CREJECTBY { get { return _CREJECTBY; } set { SetValue(ref _CREJECTBY, value, nameof(CREJECTBY)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// Both dates are nullable and read null when absent.
        /// </summary>
        private DateTime? _DEXECDATE; public DateTime? DEXECDATE { get { return _DEXECDATE; } set { SetValue(ref _DEXECDATE, value, nameof(DEXECDATE)); } }
        private DateTime? _DREJECTDATE; public DateTime? DREJECTDATE { get { return _DREJECTDATE; } set { SetValue(ref _DREJECTDATE, value, nameof(DREJECTDATE)); } }
        /// <summary>
        /// NQUANTITY and NREASONCODE are nullable. NSUBTRANSACTION and NTRANSACTION are not, so
        /// when unset they read 0 rather than null.
        /// </summary>
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private int? _NREASONCODE; public int? NREASONCODE { get { return _NREASONCODE; } set { SetValue(ref _NREASONCODE, value, nameof(NREASONCODE)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
    }
}
