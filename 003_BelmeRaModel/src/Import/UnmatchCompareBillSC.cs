/*
 * One unmatched pair of the bill comparison: the back-office transaction and, in the cdsl... members, the
 * CDSL transaction it is set against, each with its serial number.
 */
using System;

namespace BelmeRa.Model.Import
{
    /// <summary>
    /// Holds two parallel sets of members on ImportBaseSC: eleven unprefixed back-office members
    /// and ten cdsl-prefixed twins. Every pair sits in separate backing fields, so nothing here
    /// copies or compares one side against the other. NFEESCODE is the only member without a cdsl
    /// counterpart.
    /// </summary>
    public class UnmatchCompareBillSC : ImportBaseSC
    {
        /// <summary>
        /// srno is a long serial number for the back-office side; cdslsrno is its separate twin.
        /// </summary>
        private long _srno; public long srno { get { return _srno; } set { SetValue(ref _srno, value, nameof(srno)); } }
        /// <summary>
        /// DTRANDT is a DateTime, so an unset transaction date reads DateTime.MinValue rather than
        /// null.
        /// </summary>
        private DateTime _DTRANDT; public DateTime DTRANDT { get { return _DTRANDT; } set { SetValue(ref _DTRANDT, value, nameof(DTRANDT)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// The transaction number is a long on both sides.
        /// </summary>
        private long _NCDSLTRANSACTIONNO; public long NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// Quantities, charges and rates are double on both sides, so they can carry fractions. For
        /// example, a quantity of 10.5 is stored as given.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// CDRCR is kept as free text, and this class applies no check to its value.
        /// </summary>
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        private double _NCDSLCHARGES; public double NCDSLCHARGES { get { return _NCDSLCHARGES; } set { SetValue(ref _NCDSLCHARGES, value, nameof(NCDSLCHARGES)); } }
        private double _NCDSLRATE; public double NCDSLRATE { get { return _NCDSLRATE; } set { SetValue(ref _NCDSLRATE, value, nameof(NCDSLRATE)); } }
        /// <summary>
        /// The fees code exists only on the back-office side, as an int that reads 0 when unset.
        /// </summary>
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        /// <summary>
        /// The cdsl-prefixed block starts here. Each member mirrors an unprefixed one by type and
        /// name but keeps its own field, so assigning cdslNQUANTITY does not change NQUANTITY.
        /// </summary>
        private long _cdslsrno; public long cdslsrno { get { return _cdslsrno; } set { SetValue(ref _cdslsrno, value, nameof(cdslsrno)); } }
        /// <summary>
        /// An unset CDSL-side date also reads DateTime.MinValue.
        /// </summary>
        private DateTime _cdslDTRANDT; public DateTime cdslDTRANDT { get { return _cdslDTRANDT; } set { SetValue(ref _cdslDTRANDT, value, nameof(cdslDTRANDT)); } }
        private string _cdslCCLIENTBOID; public string cdslCCLIENTBOID { get { return _cdslCCLIENTBOID; } set { SetValue(ref _cdslCCLIENTBOID, value, nameof(cdslCCLIENTBOID)); } }
        private long _cdslNCDSLTRANSACTIONNO; public long cdslNCDSLTRANSACTIONNO { get { return _cdslNCDSLTRANSACTIONNO; } set { SetValue(ref _cdslNCDSLTRANSACTIONNO, value, nameof(cdslNCDSLTRANSACTIONNO)); } }
        private string _cdslCISINCODE; public string cdslCISINCODE { get { return _cdslCISINCODE; } set { SetValue(ref _cdslCISINCODE, value, nameof(cdslCISINCODE)); } }
        private string _cdslCISINSHORTNAME; public string cdslCISINSHORTNAME { get { return _cdslCISINSHORTNAME; } set { SetValue(ref _cdslCISINSHORTNAME, value, nameof(cdslCISINSHORTNAME)); } }
        /// <summary>
        /// The CDSL-side quantity is a double, matching NQUANTITY.
        /// </summary>
        private double _cdslNQUANTITY; public double cdslNQUANTITY { get { return _cdslNQUANTITY; } set { SetValue(ref _cdslNQUANTITY, value, nameof(cdslNQUANTITY)); } }
        private string _cdslCDRCR; public string cdslCDRCR { get { return _cdslCDRCR; } set { SetValue(ref _cdslCDRCR, value, nameof(cdslCDRCR)); } }
        private double _cdslNCDSLCHARGES; public double cdslNCDSLCHARGES { get { return _cdslNCDSLCHARGES; } set { SetValue(ref _cdslNCDSLCHARGES, value, nameof(cdslNCDSLCHARGES)); } }
        /// <summary>
        /// The last cdsl-prefixed member. There is no cdslNFEESCODE.
        /// </summary>
        private double _cdslNCDSLRATE; public double cdslNCDSLRATE { get { return _cdslNCDSLRATE; } set { SetValue(ref _cdslNCDSLRATE, value, nameof(cdslNCDSLRATE)); } }
    }
}
