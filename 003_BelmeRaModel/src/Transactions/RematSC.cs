/*
 * One remat request: client, ISIN, quantity, certificates, lock-in and status details.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Every property below follows one shape. A private backing field is read directly by the
    /// getter and written only through the inherited SetValue, which receives the field by ref
    /// along with nameof of the property. Because of nameof, renaming a property keeps the passed
    /// name in step. The class passes itself as the type argument of ModelBase.
    /// </summary>
    public class RematSC : ModelBase<RematSC>
    {
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CFEESCODE; public string CFEESCODE { get { return _CFEESCODE; } set { SetValue(ref _CFEESCODE, value, nameof(CFEESCODE)); } }
        private string _CISINCode; public string CISINCode { get { return _CISINCode; } set { SetValue(ref _CISINCode, value, nameof(CISINCode)); } }
        private string _CLockinID; public string CLockinID { get { return _CLockinID; } set { SetValue(ref _CLockinID, value, nameof(CLockinID)); } }
        private string _CLockinStatus; public string CLockinStatus { get { return _CLockinStatus; } set { SetValue(ref _CLockinStatus, value, nameof(CLockinStatus)); } }
        private string _CLockingCode; public string CLockingCode { get { return _CLockingCode; } set { SetValue(ref _CLockingCode, value, nameof(CLockingCode)); } }
        private string _CLotType; public string CLotType { get { return _CLotType; } set { SetValue(ref _CLotType, value, nameof(CLotType)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CRemarks; public string CRemarks { get { return _CRemarks; } set { SetValue(ref _CRemarks, value, nameof(CRemarks)); } }
        private string _CReqFormNo; public string CReqFormNo { get { return _CReqFormNo; } set { SetValue(ref _CReqFormNo, value, nameof(CReqFormNo)); } }
        private string _CSHolderName; public string CSHolderName { get { return _CSHolderName; } set { SetValue(ref _CSHolderName, value, nameof(CSHolderName)); } }
        private string _CStatusFlag; public string CStatusFlag { get { return _CStatusFlag; } set { SetValue(ref _CStatusFlag, value, nameof(CStatusFlag)); } }
        private string _CTHolderName; public string CTHolderName { get { return _CTHolderName; } set { SetValue(ref _CTHolderName, value, nameof(CTHolderName)); } }
        /// <summary>
        /// DDATEOFRECEIPT and DEntryDate are non-nullable, so an instance whose dates were never
        /// assigned reports DateTime.MinValue rather than an absent value. Only DLockinReleaseDate
        /// below can hold null.
        /// </summary>
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        private DateTime _DEntryDate; public DateTime DEntryDate { get { return _DEntryDate; } set { SetValue(ref _DEntryDate, value, nameof(DEntryDate)); } }
        /// <summary>
        /// Nullable, so a request with no lock-in release date carries null. Readers must check
        /// HasValue before using Value, which throws InvalidOperationException when empty.
        /// </summary>
        private DateTime? _DLockinReleaseDate; public DateTime? DLockinReleaseDate { get { return _DLockinReleaseDate; } set { SetValue(ref _DLockinReleaseDate, value, nameof(DLockinReleaseDate)); } }
        /// <summary>
        /// NCertificateNo and NQtyCertificateNo are plain int and read 0 when unset, so 0 cannot be
        /// told apart from a value that was never assigned.
        /// </summary>
        private int _NCertificateNo; public int NCertificateNo { get { return _NCertificateNo; } set { SetValue(ref _NCertificateNo, value, nameof(NCertificateNo)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NQtyCertificateNo; public int NQtyCertificateNo { get { return _NQtyCertificateNo; } set { SetValue(ref _NQtyCertificateNo, value, nameof(NQtyCertificateNo)); } }
        /// <summary>
        /// NQuantity is a nullable double, unlike the int certificate fields, so null means no
        /// quantity was set. As binary floating point it can hold fractions, but not every decimal
        /// fraction exactly, so equality checks on it need care.
        /// </summary>
        private double? _NQuantity; public double? NQuantity { get { return _NQuantity; } set { SetValue(ref _NQuantity, value, nameof(NQuantity)); } }
        private int _NRefNo; public int NRefNo { get { return _NRefNo; } set { SetValue(ref _NRefNo, value, nameof(NRefNo)); } }
        /// <summary>
        /// NTransaction is int here, while RematVerifyUnverifySC declares NTRANSACTION as long.
        /// Copying from that class into this one needs an explicit narrowing cast, which outside a
        /// checked context wraps values above int.MaxValue (2,147,483,647) without an error.
        /// </summary>
        private int _NTransaction; public int NTransaction { get { return _NTransaction; } set { SetValue(ref _NTransaction, value, nameof(NTransaction)); } }
    }
}
