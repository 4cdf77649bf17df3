/*
 * One security of an account closure transfer: the ISIN and quantity, the counter account, the
 * instruction dates, mode and codes, and who made it.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// The class has twenty-six properties, each storing through the base SetValue with a
    /// nameof-built name. It covers the client and counterparty ids, the security, the instruction
    /// codes with their descriptions, three dates, and the amounts and serial number. It also
    /// records the maker. No property checks its value against another.
    /// </summary>
    public class AcClsISINDetails : ModelBase<AcClsISINDetails>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CCDSLBONAME; public string CCDSLBONAME { get { return _CCDSLBONAME; } set { SetValue(ref _CCDSLBONAME, value, nameof(CCDSLBONAME)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// Two counter ids are kept side by side, CCOUNTERBOID and CCOUNTERCDSLBOID, along with the
        /// counter DP id. They are set separately, and nothing here keeps them consistent.
        /// </summary>
        private string _CCOUNTERBOID; public string CCOUNTERBOID { get { return _CCOUNTERBOID; } set { SetValue(ref _CCOUNTERBOID, value, nameof(CCOUNTERBOID)); } }
        private string _CCOUNTERCDSLBOID; public string CCOUNTERCDSLBOID { get { return _CCOUNTERCDSLBOID; } set { SetValue(ref _CCOUNTERCDSLBOID, value, nameof(CCOUNTERCDSLBOID)); } }
        private string _CCOUNTERDPID; public string CCOUNTERDPID { get { return _CCOUNTERDPID; } set { SetValue(ref _CCOUNTERDPID, value, nameof(CCOUNTERDPID)); } }
        private string _CDESCRIPTION; public string CDESCRIPTION { get { return _CDESCRIPTION; } set { SetValue(ref _CDESCRIPTION, value, nameof(CDESCRIPTION)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        /// <summary>
        /// CINSTMODEDESC is a separate string from the numeric NINSTMODE below. Changing one does
        /// not update the other.
        /// </summary>
        private string _CINSTMODEDESC; public string CINSTMODEDESC { get { return _CINSTMODEDESC; } set { SetValue(ref _CINSTMODEDESC, value, nameof(CINSTMODEDESC)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CMARKETTYPE; public string CMARKETTYPE { get { return _CMARKETTYPE; } set { SetValue(ref _CMARKETTYPE, value, nameof(CMARKETTYPE)); } }
        private string _CSETTLEMENTTYPE; public string CSETTLEMENTTYPE { get { return _CSETTLEMENTTYPE; } set { SetValue(ref _CSETTLEMENTTYPE, value, nameof(CSETTLEMENTTYPE)); } }
        private string _CTRANSFERCODE; public string CTRANSFERCODE { get { return _CTRANSFERCODE; } set { SetValue(ref _CTRANSFERCODE, value, nameof(CTRANSFERCODE)); } }
        /// <summary>
        /// The issue, execution and instruction dates are all non-nullable, so any that are never
        /// set read DateTime.MinValue.
        /// </summary>
        private DateTime _DDATEOFISSUE; public DateTime DDATEOFISSUE { get { return _DDATEOFISSUE; } set { SetValue(ref _DDATEOFISSUE, value, nameof(DDATEOFISSUE)); } }
        private DateTime _DEXECUTIONDATE; public DateTime DEXECUTIONDATE { get { return _DEXECUTIONDATE; } set { SetValue(ref _DEXECUTIONDATE, value, nameof(DEXECUTIONDATE)); } }
        private DateTime _DINSTRUCTIONDATETIME; public DateTime DINSTRUCTIONDATETIME { get { return _DINSTRUCTIONDATETIME; } set { SetValue(ref _DINSTRUCTIONDATETIME, value, nameof(DINSTRUCTIONDATETIME)); } }
        /// <summary>
        /// The consideration amount and the quantity below are doubles. Fractional quantities are
        /// therefore representable and unset ones read 0.
        /// </summary>
        private double _NCONSIDERATIONAMT; public double NCONSIDERATIONAMT { get { return _NCONSIDERATIONAMT; } set { SetValue(ref _NCONSIDERATIONAMT, value, nameof(NCONSIDERATIONAMT)); } }
        private int _NINSTMODE; public int NINSTMODE { get { return _NINSTMODE; } set { SetValue(ref _NINSTMODE, value, nameof(NINSTMODE)); } }
        /// <summary>
        /// NINSTRUCTION, NINSTRUCTIONTYPE and NSUBTRANSACTION are plain ints with no range check in
        /// this class.
        /// </summary>
        private int _NINSTRUCTION; public int NINSTRUCTION { get { return _NINSTRUCTION; } set { SetValue(ref _NINSTRUCTION, value, nameof(NINSTRUCTION)); } }
        private int _NINSTRUCTIONTYPE; public int NINSTRUCTIONTYPE { get { return _NINSTRUCTIONTYPE; } set { SetValue(ref _NINSTRUCTIONTYPE, value, nameof(NINSTRUCTIONTYPE)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// The serial number is a long, so it can exceed int's 2,147,483,647 limit.
        /// </summary>
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
    }
}
