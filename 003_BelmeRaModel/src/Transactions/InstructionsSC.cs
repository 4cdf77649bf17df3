/*
 * One instruction as entered or read back: client, slip, settlement, counter details, ledger
 * balances and the options of the entry screen.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one instruction's values, each in a private backing field behind a property. Reads
    /// return the field directly, and every write goes through the inherited SetValue with the
    /// field passed by reference, the new value and the property's name from nameof, so each member
    /// is assigned the same way. Most names begin with a letter that matches their type: C for
    /// strings, D for dates and N for numbers. Not all of them follow it, so check the declared
    /// type rather than the prefix.
    /// </summary>
    public class InstructionsSC : ModelBase<InstructionsSC>
    {
        /// <summary>
        /// When adding or renaming a member, keep the backing field, the property and the nameof
        /// argument in step on one line. Passing another member's field or name to SetValue would
        /// write or report the wrong property, while nameof keeps the string tied to the property
        /// through renames.
        /// </summary>
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CCHECKINSTWISE; public string CCHECKINSTWISE { get { return _CCHECKINSTWISE; } set { SetValue(ref _CCHECKINSTWISE, value, nameof(CCHECKINSTWISE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CCMIDBOID; public string CCMIDBOID { get { return _CCMIDBOID; } set { SetValue(ref _CCMIDBOID, value, nameof(CCMIDBOID)); } }
        /// <summary>
        /// The current year and the settlement year are strings, so no numeric range or parse is
        /// enforced here, and an empty or malformed year is stored as given.
        /// </summary>
        private string _CCURRENTYEAR; public string CCURRENTYEAR { get { return _CCURRENTYEAR; } set { SetValue(ref _CCURRENTYEAR, value, nameof(CCURRENTYEAR)); } }
        private string _CDESCRIPTION; public string CDESCRIPTION { get { return _CDESCRIPTION; } set { SetValue(ref _CDESCRIPTION, value, nameof(CDESCRIPTION)); } }
        private string _CDORMANTVERIFY; public string CDORMANTVERIFY { get { return _CDORMANTVERIFY; } set { SetValue(ref _CDORMANTVERIFY, value, nameof(CDORMANTVERIFY)); } }
        private string _CEARLYPAYINBOID; public string CEARLYPAYINBOID { get { return _CEARLYPAYINBOID; } set { SetValue(ref _CEARLYPAYINBOID, value, nameof(CEARLYPAYINBOID)); } }
        /// <summary>
        /// CEDISSLIP, CEPFLAG and CSTAMPDUTYPAID share their names with members of
        /// InstructionsParam, but nothing here copies values between the two classes.
        /// </summary>
        private string _CEDISSLIP; public string CEDISSLIP { get { return _CEDISSLIP; } set { SetValue(ref _CEDISSLIP, value, nameof(CEDISSLIP)); } }
        private string _CEPFLAG; public string CEPFLAG { get { return _CEPFLAG; } set { SetValue(ref _CEPFLAG, value, nameof(CEPFLAG)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private string _CFEESCODE; public string CFEESCODE { get { return _CFEESCODE; } set { SetValue(ref _CFEESCODE, value, nameof(CFEESCODE)); } }
        /// <summary>
        /// The last bill and last transaction dates are text, unlike the D members below, so their
        /// format and any comparison depend on what the caller assigns.
        /// </summary>
        private string _CLASTBILLDATE; public string CLASTBILLDATE { get { return _CLASTBILLDATE; } set { SetValue(ref _CLASTBILLDATE, value, nameof(CLASTBILLDATE)); } }
        private string _CLASTTRANDATE; public string CLASTTRANDATE { get { return _CLASTTRANDATE; } set { SetValue(ref _CLASTTRANDATE, value, nameof(CLASTTRANDATE)); } }
        private string _CMARKETCODE; public string CMARKETCODE { get { return _CMARKETCODE; } set { SetValue(ref _CMARKETCODE, value, nameof(CMARKETCODE)); } }
        private string _COLDCLIENTCODE; public string COLDCLIENTCODE { get { return _COLDCLIENTCODE; } set { SetValue(ref _COLDCLIENTCODE, value, nameof(COLDCLIENTCODE)); } }
        private string _CONMKTEPAYIN; public string CONMKTEPAYIN { get { return _CONMKTEPAYIN; } set { SetValue(ref _CONMKTEPAYIN, value, nameof(CONMKTEPAYIN)); } }
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        private string _CRELATIONSHIPCODE; public string CRELATIONSHIPCODE { get { return _CRELATIONSHIPCODE; } set { SetValue(ref _CRELATIONSHIPCODE, value, nameof(CRELATIONSHIPCODE)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CSETTLEMENTYEAR; public string CSETTLEMENTYEAR { get { return _CSETTLEMENTYEAR; } set { SetValue(ref _CSETTLEMENTYEAR, value, nameof(CSETTLEMENTYEAR)); } }
        private string _CSHOWLDLEGERBALANCE; public string CSHOWLDLEGERBALANCE { get { return _CSHOWLDLEGERBALANCE; } set { SetValue(ref _CSHOWLDLEGERBALANCE, value, nameof(CSHOWLDLEGERBALANCE)); } }
        /// <summary>
        /// The slip number exists twice, as CSLIPNO in text and as NSLIPNO in a long. They are
        /// independent fields, and setting one leaves the other unchanged.
        /// </summary>
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CSTAMPDUTYPAID; public string CSTAMPDUTYPAID { get { return _CSTAMPDUTYPAID; } set { SetValue(ref _CSTAMPDUTYPAID, value, nameof(CSTAMPDUTYPAID)); } }
        private string _CTRANSFEROPTION; public string CTRANSFEROPTION { get { return _CTRANSFEROPTION; } set { SetValue(ref _CTRANSFEROPTION, value, nameof(CTRANSFEROPTION)); } }
        private string _CTRANSFERREASONCODE; public string CTRANSFERREASONCODE { get { return _CTRANSFERREASONCODE; } set { SetValue(ref _CTRANSFERREASONCODE, value, nameof(CTRANSFERREASONCODE)); } }
        private string _CTRFFROMPOOL; public string CTRFFROMPOOL { get { return _CTRFFROMPOOL; } set { SetValue(ref _CTRFFROMPOOL, value, nameof(CTRFFROMPOOL)); } }
        /// <summary>
        /// DateTime is a value type, so an execution, issue or holding date that was never set
        /// reads DateTime.MinValue (0001-01-01) rather than null. Callers tell unset from real by
        /// testing for that value.
        /// </summary>
        private DateTime _DDATEOFEXECUTION; public DateTime DDATEOFEXECUTION { get { return _DDATEOFEXECUTION; } set { SetValue(ref _DDATEOFEXECUTION, value, nameof(DDATEOFEXECUTION)); } }
        private DateTime _DDISSUEDON; public DateTime DDISSUEDON { get { return _DDISSUEDON; } set { SetValue(ref _DDISSUEDON, value, nameof(DDISSUEDON)); } }
        private DateTime _DHOLDINGDATE; public DateTime DHOLDINGDATE { get { return _DHOLDINGDATE; } set { SetValue(ref _DHOLDINGDATE, value, nameof(DHOLDINGDATE)); } }
        /// <summary>
        /// The consideration amount is the only nullable number in this class, so null can mark
        /// "not entered" apart from 0. Every other numeric member defaults to 0 and cannot show
        /// that difference.
        /// </summary>
        private double? _NCONSIDERATIONAMT; public double? NCONSIDERATIONAMT { get { return _NCONSIDERATIONAMT; } set { SetValue(ref _NCONSIDERATIONAMT, value, nameof(NCONSIDERATIONAMT)); } }
        /// <summary>
        /// NCORPSETTLEMENT and NSLIPNO are long rather than int, so they can hold values above
        /// int.MaxValue (2,147,483,647). Copying them into an int needs an explicit cast that can
        /// overflow.
        /// </summary>
        private long _NCORPSETTLEMENT; public long NCORPSETTLEMENT { get { return _NCORPSETTLEMENT; } set { SetValue(ref _NCORPSETTLEMENT, value, nameof(NCORPSETTLEMENT)); } }
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NINSTMODE; public int NINSTMODE { get { return _NINSTMODE; } set { SetValue(ref _NINSTMODE, value, nameof(NINSTMODE)); } }
        private int _NINSTRUCTIONTYPE; public int NINSTRUCTIONTYPE { get { return _NINSTRUCTIONTYPE; } set { SetValue(ref _NINSTRUCTIONTYPE, value, nameof(NINSTRUCTIONTYPE)); } }
        /// <summary>
        /// Both ledger balances are binary doubles that may be negative. Decimal amounts are not
        /// exact in them: 0.1 + 0.2 yields 0.30000000000000004, which an equality test against 0.3
        /// reports as different.
        /// </summary>
        private double _NLDLEDGERBALANCE; public double NLDLEDGERBALANCE { get { return _NLDLEDGERBALANCE; } set { SetValue(ref _NLDLEDGERBALANCE, value, nameof(NLDLEDGERBALANCE)); } }
        private double _NLEDGERBALANCE; public double NLEDGERBALANCE { get { return _NLEDGERBALANCE; } set { SetValue(ref _NLEDGERBALANCE, value, nameof(NLEDGERBALANCE)); } }
        private int _NNOOFINSTRUCTION; public int NNOOFINSTRUCTION { get { return _NNOOFINSTRUCTION; } set { SetValue(ref _NNOOFINSTRUCTION, value, nameof(NNOOFINSTRUCTION)); } }
        /// <summary>
        /// The share count is a double, so fractional values such as 10.5 are accepted, and nothing
        /// checks that the count is whole or positive.
        /// </summary>
        private double _NNOOFSHARES; public double NNOOFSHARES { get { return _NNOOFSHARES; } set { SetValue(ref _NNOOFSHARES, value, nameof(NNOOFSHARES)); } }
        /// <summary>
        /// Despite its N prefix, the settlement number is a string. A value like "007" keeps its
        /// leading zeros, and nothing parses or range-checks it.
        /// </summary>
        private string _NSETTLEMENTNUMBER; public string NSETTLEMENTNUMBER { get { return _NSETTLEMENTNUMBER; } set { SetValue(ref _NSETTLEMENTNUMBER, value, nameof(NSETTLEMENTNUMBER)); } }
        private long _NSLIPNO; public long NSLIPNO { get { return _NSLIPNO; } set { SetValue(ref _NSLIPNO, value, nameof(NSLIPNO)); } }
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private int _NTRANSFERCODE; public int NTRANSFERCODE { get { return _NTRANSFERCODE; } set { SetValue(ref _NTRANSFERCODE, value, nameof(NTRANSFERCODE)); } }
        /// <summary>
        /// VERIFYOPTION has no type prefix but is still a string written through SetValue like the
        /// rest.
        /// </summary>
        private string _VERIFYOPTION; public string VERIFYOPTION { get { return _VERIFYOPTION; } set { SetValue(ref _VERIFYOPTION, value, nameof(VERIFYOPTION)); } }
        /// <summary>
        /// CCMIDNAME and CCMIDBOID are separate fields, and setting one does not fill the other.
        /// </summary>
        private string _CCMIDNAME; public string CCMIDNAME { get { return _CCMIDNAME; } set { SetValue(ref _CCMIDNAME, value, nameof(CCMIDNAME)); } }
    }
}
