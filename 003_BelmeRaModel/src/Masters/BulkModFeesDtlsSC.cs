/*
 * One account of the bulk fees code change with its current fees code.
 */
using System;

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// This row holds one account's current fee values under short names (NFIXEDMAT, NMINAMT,
    /// NMAXAMT, NFREEINST, NPERCERTIFICAT). BulkModFeesCodeSC holds the new values under longer
    /// names. Each setter uses the base SetValue with a nameof-built name.
    /// </summary>
    public class BulkModFeesDtlsSC : ModelBase<BulkModFeesDtlsSC>
    {
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
        /// <summary>
        /// The status is a free string with no check in this class.
        /// </summary>
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        /// <summary>
        /// Both dates are non-nullable, so an unset end date reads DateTime.MinValue, not an open
        /// end.
        /// </summary>
        private DateTime _DFROMDATE; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime _DTODATE; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
        /// <summary>
        /// The fees code is a double, matching NFEESCODE in BulkModFeesCodeSC.
        /// </summary>
        private double _NFEESCODE; public double NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        /// <summary>
        /// Bind this property as NFIRMNUMER, spelled as shown. Its type is int, while the same
        /// value in BulkModFeesCodeSC is a short.
        /// </summary>
        private int _NFIRMNUMER; public int NFIRMNUMER { get { return _NFIRMNUMER; } set { SetValue(ref _NFIRMNUMER, value, nameof(NFIRMNUMER)); } }
        /// <summary>
        /// Every amount is a plain double that reads 0 when unset. No flag sits beside it to mark
        /// it as absent.
        /// </summary>
        private double _NFIXEDMAT; public double NFIXEDMAT { get { return _NFIXEDMAT; } set { SetValue(ref _NFIXEDMAT, value, nameof(NFIXEDMAT)); } }
        private double _NFREEINST; public double NFREEINST { get { return _NFREEINST; } set { SetValue(ref _NFREEINST, value, nameof(NFREEINST)); } }
        private double _NMAXAMT; public double NMAXAMT { get { return _NMAXAMT; } set { SetValue(ref _NMAXAMT, value, nameof(NMAXAMT)); } }
        private double _NMINAMT; public double NMINAMT { get { return _NMINAMT; } set { SetValue(ref _NMINAMT, value, nameof(NMINAMT)); } }
        private double _NPERCENTAGE; public double NPERCENTAGE { get { return _NPERCENTAGE; } set { SetValue(ref _NPERCENTAGE, value, nameof(NPERCENTAGE)); } }
        private double _NPERCERTIFICAT; public double NPERCERTIFICAT { get { return _NPERCERTIFICAT; } set { SetValue(ref _NPERCERTIFICAT, value, nameof(NPERCERTIFICAT)); } }
    }
}
