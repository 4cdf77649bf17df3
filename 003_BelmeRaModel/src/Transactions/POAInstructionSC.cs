/*
 * One instruction entered through a POA: POA, client, slip, settlement, counter details and the
 * options of the entry screen.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds the header of one POA instruction, using the same SetValue-backed properties as the
    /// other models. Its CCMIDBOID, CCMIDNAME, CSETTLEMENTYEAR and NSETTLEMENTNUMBER match
    /// POAInstructionISINSC in name and type. Unset values read as null strings, zeros and
    /// DateTime.MinValue, except NCONSIDERATIONAMT, which can be null.
    /// </summary>
    public class POAInstructionSC : ModelBase<POAInstructionSC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CCHECKINSTWISE; public string CCHECKINSTWISE { get { return _CCHECKINSTWISE; } set { SetValue(ref _CCHECKINSTWISE, value, nameof(CCHECKINSTWISE)); } }
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CCMIDBOID; public string CCMIDBOID { get { return _CCMIDBOID; } set { SetValue(ref _CCMIDBOID, value, nameof(CCMIDBOID)); } }
        private string _CCMIDNAME; public string CCMIDNAME { get { return _CCMIDNAME; } set { SetValue(ref _CCMIDNAME, value, nameof(CCMIDNAME)); } }
        private string _CDORMANTVERIFY; public string CDORMANTVERIFY { get { return _CDORMANTVERIFY; } set { SetValue(ref _CDORMANTVERIFY, value, nameof(CDORMANTVERIFY)); } }
        private string _CEARLYPAYINBOID; public string CEARLYPAYINBOID { get { return _CEARLYPAYINBOID; } set { SetValue(ref _CEARLYPAYINBOID, value, nameof(CEARLYPAYINBOID)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        /// <summary>
        /// The last bill and transaction dates are strings, not DateTime. Comparing them orders by
        /// characters rather than by calendar, which matches calendar order only for a fixed
        /// year-first format.
        /// </summary>
        private string _CLASTBILLDATE; public string CLASTBILLDATE { get { return _CLASTBILLDATE; } set { SetValue(ref _CLASTBILLDATE, value, nameof(CLASTBILLDATE)); } }
        private string _CLASTTRANDATE; public string CLASTTRANDATE { get { return _CLASTTRANDATE; } set { SetValue(ref _CLASTTRANDATE, value, nameof(CLASTTRANDATE)); } }
        private string _CMARKETCODE; public string CMARKETCODE { get { return _CMARKETCODE; } set { SetValue(ref _CMARKETCODE, value, nameof(CMARKETCODE)); } }
        /// <summary>
        /// COLDCLIENTCODE begins with a capital C followed by OLD, and nameof passes it to SetValue
        /// exactly as spelled.
        /// </summary>
        private string _COLDCLIENTCODE; public string COLDCLIENTCODE { get { return _COLDCLIENTCODE; } set { SetValue(ref _COLDCLIENTCODE, value, nameof(COLDCLIENTCODE)); } }
        private string _CONMKTEPAYIN; public string CONMKTEPAYIN { get { return _CONMKTEPAYIN; } set { SetValue(ref _CONMKTEPAYIN, value, nameof(CONMKTEPAYIN)); } }
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        private string _CPOAID; public string CPOAID { get { return _CPOAID; } set { SetValue(ref _CPOAID, value, nameof(CPOAID)); } }
        private string _CPOANAME; public string CPOANAME { get { return _CPOANAME; } set { SetValue(ref _CPOANAME, value, nameof(CPOANAME)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CSETTLEMENTYEAR; public string CSETTLEMENTYEAR { get { return _CSETTLEMENTYEAR; } set { SetValue(ref _CSETTLEMENTYEAR, value, nameof(CSETTLEMENTYEAR)); } }
        /// <summary>
        /// CSLIPNO (string) and NSLIPNO (long) are separate fields, so setting one does not update
        /// the other.
        /// </summary>
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CTRANSFEROPTION; public string CTRANSFEROPTION { get { return _CTRANSFEROPTION; } set { SetValue(ref _CTRANSFEROPTION, value, nameof(CTRANSFEROPTION)); } }
        private string _CTRANSFERREASONCODE; public string CTRANSFERREASONCODE { get { return _CTRANSFERREASONCODE; } set { SetValue(ref _CTRANSFERREASONCODE, value, nameof(CTRANSFERREASONCODE)); } }
        private string _CTRFFROMPOOL; public string CTRFFROMPOOL { get { return _CTRFFROMPOOL; } set { SetValue(ref _CTRFFROMPOOL, value, nameof(CTRFFROMPOOL)); } }
        /// <summary>
        /// The execution and holding dates are non-nullable and read DateTime.MinValue until set.
        /// </summary>
        private DateTime _DDATEOFEXECUTION; public DateTime DDATEOFEXECUTION { get { return _DDATEOFEXECUTION; } set { SetValue(ref _DDATEOFEXECUTION, value, nameof(DDATEOFEXECUTION)); } }
        private DateTime _DHOLDINGDATE; public DateTime DHOLDINGDATE { get { return _DHOLDINGDATE; } set { SetValue(ref _DHOLDINGDATE, value, nameof(DHOLDINGDATE)); } }
        /// <summary>
        /// Being double?, the consideration amount separates "not entered" (null) from 0. Any
        /// arithmetic on it yields null while it is null.
        /// </summary>
        private double? _NCONSIDERATIONAMT; public double? NCONSIDERATIONAMT { get { return _NCONSIDERATIONAMT; } set { SetValue(ref _NCONSIDERATIONAMT, value, nameof(NCONSIDERATIONAMT)); } }
        /// <summary>
        /// The file type, firm, instruction mode and instruction type are ints, each reading 0
        /// until set.
        /// </summary>
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NINSTMODE; public int NINSTMODE { get { return _NINSTMODE; } set { SetValue(ref _NINSTMODE, value, nameof(NINSTMODE)); } }
        private int _NINSTRUCTIONTYPE; public int NINSTRUCTIONTYPE { get { return _NINSTRUCTIONTYPE; } set { SetValue(ref _NINSTRUCTIONTYPE, value, nameof(NINSTRUCTIONTYPE)); } }
        /// <summary>
        /// The ledger balance is a signed double, so negative balances are held as is.
        /// </summary>
        private double _NLEDGERBALANCE; public double NLEDGERBALANCE { get { return _NLEDGERBALANCE; } set { SetValue(ref _NLEDGERBALANCE, value, nameof(NLEDGERBALANCE)); } }
        /// <summary>
        /// This settlement number is a string, as in POAInstructionISINSC, so it can be assigned
        /// across directly.
        /// </summary>
        private string _NSETTLEMENTNUMBER; public string NSETTLEMENTNUMBER { get { return _NSETTLEMENTNUMBER; } set { SetValue(ref _NSETTLEMENTNUMBER, value, nameof(NSETTLEMENTNUMBER)); } }
        private long _NSLIPNO; public long NSLIPNO { get { return _NSLIPNO; } set { SetValue(ref _NSLIPNO, value, nameof(NSLIPNO)); } }
        /// <summary>
        /// NTRANSACTION is an int here but a long in PledgeVerifyUnVerifySC, so copying from there
        /// needs an explicit cast.
        /// </summary>
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
    }
}
