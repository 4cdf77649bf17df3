/*
 * One line of the transfer of charges to the back office (LD): cash/bank and series, client,
 * narrations, balances and the options the transfer runs with. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// The class holds 34 properties that mix the values of one transfer line with the options the
    /// run uses, and every write goes through SetValue with its nameof name. A single instance can
    /// therefore carry both the line and the settings it is processed under.
    /// </summary>
    public class FinancialTransferToLDSC : ModelBase<FinancialTransferToLDSC>
    {
        /// <summary>
        /// CBCODE and CBDESC are strings, like SERIESCODE and SERIESDESC below, and are null until
        /// set.
        /// </summary>
        private string _CBCODE; public string CBCODE { get { return _CBCODE; } set { SetValue(ref _CBCODE, value, nameof(CBCODE)); } }
        private string _CBDESC; public string CBDESC { get { return _CBDESC; } set { SetValue(ref _CBDESC, value, nameof(CBDESC)); } }
        /// <summary>
        /// NDPID is a long, the only long among these classes, so it can hold values beyond the
        /// Int32 range, such as a twelve-digit number.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        /// <summary>
        /// NFIRMNUMBER is an int, while LDFIRMNUMBER further down is a string, so relating the two
        /// firms needs a conversion.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// LASTNUMBER and LDLASTNUMBER are strings, so working out a next number means parsing them
        /// first.
        /// </summary>
        private string _LASTNUMBER; public string LASTNUMBER { get { return _LASTNUMBER; } set { SetValue(ref _LASTNUMBER, value, nameof(LASTNUMBER)); } }
        private string _SERIESDESC; public string SERIESDESC { get { return _SERIESDESC; } set { SetValue(ref _SERIESDESC, value, nameof(SERIESDESC)); } }
        private string _SERIESCODE; public string SERIESCODE { get { return _SERIESCODE; } set { SetValue(ref _SERIESCODE, value, nameof(SERIESCODE)); } }
        private string _LDLASTNUMBER; public string LDLASTNUMBER { get { return _LDLASTNUMBER; } set { SetValue(ref _LDLASTNUMBER, value, nameof(LDLASTNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        /// <summary>
        /// IUACT is a free string; no set of allowed values is enforced here.
        /// </summary>
        private string _IUACT; public string IUACT { get { return _IUACT; } set { SetValue(ref _IUACT, value, nameof(IUACT)); } }
        /// <summary>
        /// IJVDATE, like IDLDBALDATE below, is a non-nullable DateTime that reads DateTime.MinValue
        /// when not given.
        /// </summary>
        private DateTime _IJVDATE; public DateTime IJVDATE { get { return _IJVDATE; } set { SetValue(ref _IJVDATE, value, nameof(IJVDATE)); } }
        private string _CDSLCACCCODE; public string CDSLCACCCODE { get { return _CDSLCACCCODE; } set { SetValue(ref _CDSLCACCCODE, value, nameof(CDSLCACCCODE)); } }
        private string _CNARRATION; public string CNARRATION { get { return _CNARRATION; } set { SetValue(ref _CNARRATION, value, nameof(CNARRATION)); } }
        private string _ILDEXCHNG; public string ILDEXCHNG { get { return _ILDEXCHNG; } set { SetValue(ref _ILDEXCHNG, value, nameof(ILDEXCHNG)); } }
        private string _OWNCODE; public string OWNCODE { get { return _OWNCODE; } set { SetValue(ref _OWNCODE, value, nameof(OWNCODE)); } }
        /// <summary>
        /// ILDNAR1 to ILDNAR4 are four independent strings, and this class does not join them with
        /// CNARRATION.
        /// </summary>
        private string _ILDNAR1; public string ILDNAR1 { get { return _ILDNAR1; } set { SetValue(ref _ILDNAR1, value, nameof(ILDNAR1)); } }
        private string _ILDNAR2; public string ILDNAR2 { get { return _ILDNAR2; } set { SetValue(ref _ILDNAR2, value, nameof(ILDNAR2)); } }
        private string _ILDNAR3; public string ILDNAR3 { get { return _ILDNAR3; } set { SetValue(ref _ILDNAR3, value, nameof(ILDNAR3)); } }
        private string _ILDNAR4; public string ILDNAR4 { get { return _ILDNAR4; } set { SetValue(ref _ILDNAR4, value, nameof(ILDNAR4)); } }
        private string _ICFINYEAR; public string ICFINYEAR { get { return _ICFINYEAR; } set { SetValue(ref _ICFINYEAR, value, nameof(ICFINYEAR)); } }
        private string _LDFIRMNUMBER; public string LDFIRMNUMBER { get { return _LDFIRMNUMBER; } set { SetValue(ref _LDFIRMNUMBER, value, nameof(LDFIRMNUMBER)); } }
        /// <summary>
        /// ICCHKCREDIT, ICNILLDBAL, CISCDSLNARRATION, CISLDNARRATION, CPOSTGSTINLDSEPERATEAC and
        /// CCHECKMINMAX are strings rather than bools, so any on/off test has to compare text.
        /// </summary>
        private string _ICCHKCREDIT; public string ICCHKCREDIT { get { return _ICCHKCREDIT; } set { SetValue(ref _ICCHKCREDIT, value, nameof(ICCHKCREDIT)); } }
        private DateTime _IDLDBALDATE; public DateTime IDLDBALDATE { get { return _IDLDBALDATE; } set { SetValue(ref _IDLDBALDATE, value, nameof(IDLDBALDATE)); } }
        /// <summary>
        /// INTRANBAL is a double, so fractional amounts are held as binary fractions and are not
        /// exact decimals.
        /// </summary>
        private double _INTRANBAL; public double INTRANBAL { get { return _INTRANBAL; } set { SetValue(ref _INTRANBAL, value, nameof(INTRANBAL)); } }
        private string _ICNILLDBAL; public string ICNILLDBAL { get { return _ICNILLDBAL; } set { SetValue(ref _ICNILLDBAL, value, nameof(ICNILLDBAL)); } }
        private string _CISCDSLNARRATION; public string CISCDSLNARRATION { get { return _CISCDSLNARRATION; } set { SetValue(ref _CISCDSLNARRATION, value, nameof(CISCDSLNARRATION)); } }
        private string _CISLDNARRATION; public string CISLDNARRATION { get { return _CISLDNARRATION; } set { SetValue(ref _CISLDNARRATION, value, nameof(CISLDNARRATION)); } }
        private string _CPOSTGSTINLDSEPERATEAC; public string CPOSTGSTINLDSEPERATEAC { get { return _CPOSTGSTINLDSEPERATEAC; } set { SetValue(ref _CPOSTGSTINLDSEPERATEAC, value, nameof(CPOSTGSTINLDSEPERATEAC)); } }
        /// <summary>
        /// NMINAMT and NMAXAMT are strings, so they must be parsed before any numeric comparison;
        /// compared as text, "900" orders after "1000".
        /// </summary>
        private string _NMINAMT; public string NMINAMT { get { return _NMINAMT; } set { SetValue(ref _NMINAMT, value, nameof(NMINAMT)); } }
        private string _NMAXAMT; public string NMAXAMT { get { return _NMAXAMT; } set { SetValue(ref _NMAXAMT, value, nameof(NMAXAMT)); } }
        private string _CCHECKMINMAX; public string CCHECKMINMAX { get { return _CCHECKMINMAX; } set { SetValue(ref _CCHECKMINMAX, value, nameof(CCHECKMINMAX)); } }
    }
}
