/*
 * One line of a dormant, common, debit-balance, DIS, close-note or freeze letter: the client and
 * address lines, the balance in figures and words, the holding, and the unused instruction slips.
 */
using System;
using System.Collections.Generic;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Holds one line for several letter kinds at once, so any single row may leave many properties
    /// at their defaults: null for strings and the list, 0 for numbers, and DateTime.MinValue for
    /// dates. Every setter passes its own backing field, the new value and its nameof string to
    /// SetValue, and no property is computed from another. Names mix upper and lower case, and C#
    /// is case sensitive, so pairs that differ only by case are distinct properties.
    /// </summary>
    public class RptDormantCommonDebitDISCloseNoteLetterSC : ModelBase<RptDormantCommonDebitDISCloseNoteLetterSC>
    {
        /// <summary>
        /// INDEX is an int, 0 until set.
        /// </summary>
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        /// <summary>
        /// CCLIENTBOID is one string; cDpId and cBoId further down are two more, each with its own
        /// field, so setting CCLIENTBOID does not fill them.
        /// </summary>
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CCLIENTFAXNO; public string CCLIENTFAXNO { get { return _CCLIENTFAXNO; } set { SetValue(ref _CCLIENTFAXNO, value, nameof(CCLIENTFAXNO)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
        private string _CCLIENTCITYPIN; public string CCLIENTCITYPIN { get { return _CCLIENTCITYPIN; } set { SetValue(ref _CCLIENTCITYPIN, value, nameof(CCLIENTCITYPIN)); } }
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CEMAILADDRESSBCC; public string CEMAILADDRESSBCC { get { return _CEMAILADDRESSBCC; } set { SetValue(ref _CEMAILADDRESSBCC, value, nameof(CEMAILADDRESSBCC)); } }
        private string _CEMAILADDRESSCC; public string CEMAILADDRESSCC { get { return _CEMAILADDRESSCC; } set { SetValue(ref _CEMAILADDRESSCC, value, nameof(CEMAILADDRESSCC)); } }
        /// <summary>
        /// cbranchcode and cbranchname are separate from CBRANCHCODE1 and CBRANCHNAME1 further
        /// down; all four have their own fields, so a change to one pair does not reach the other.
        /// </summary>
        private string _cbranchcode; public string cbranchcode { get { return _cbranchcode; } set { SetValue(ref _cbranchcode, value, nameof(cbranchcode)); } }
        /// <summary>
        /// The balance appears three ways, as the double nledbal, the string Balance and the string
        /// BalnanceInWord; none is derived from another, so if nledbal becomes 250, the two strings
        /// keep their earlier text until they are set.
        /// </summary>
        private double _nledbal; public double nledbal { get { return _nledbal; } set { SetValue(ref _nledbal, value, nameof(nledbal)); } }
        private string _citpannumber; public string citpannumber { get { return _citpannumber; } set { SetValue(ref _citpannumber, value, nameof(citpannumber)); } }
        private string _BalnanceInWord; public string BalnanceInWord { get { return _BalnanceInWord; } set { SetValue(ref _BalnanceInWord, value, nameof(BalnanceInWord)); } }
        /// <summary>
        /// CCLIENTSHNAME and cclientshname differ only in case, so they are two properties with two
        /// fields, and a row can carry different text in each.
        /// </summary>
        private string _CCLIENTSHNAME; public string CCLIENTSHNAME { get { return _CCLIENTSHNAME; } set { SetValue(ref _CCLIENTSHNAME, value, nameof(CCLIENTSHNAME)); } }
        /// <summary>
        /// CDLEDGERDATE is a string, while DDATE and DTRANDATE are DateTime and NDATE is an int;
        /// this class neither parses the string nor keeps the four in step.
        /// </summary>
        private string _CDLEDGERDATE; public string CDLEDGERDATE { get { return _CDLEDGERDATE; } set { SetValue(ref _CDLEDGERDATE, value, nameof(CDLEDGERDATE)); } }
        private string _CLEDGERVOUCHERNUMBER; public string CLEDGERVOUCHERNUMBER { get { return _CLEDGERVOUCHERNUMBER; } set { SetValue(ref _CLEDGERVOUCHERNUMBER, value, nameof(CLEDGERVOUCHERNUMBER)); } }
        private string _CBANKCODE; public string CBANKCODE { get { return _CBANKCODE; } set { SetValue(ref _CBANKCODE, value, nameof(CBANKCODE)); } }
        private string _CBANKCHEQUENO; public string CBANKCHEQUENO { get { return _CBANKCHEQUENO; } set { SetValue(ref _CBANKCHEQUENO, value, nameof(CBANKCHEQUENO)); } }
        private string _CLEDGERNARRATION; public string CLEDGERNARRATION { get { return _CLEDGERNARRATION; } set { SetValue(ref _CLEDGERNARRATION, value, nameof(CLEDGERNARRATION)); } }
        /// <summary>
        /// NLEDGERDEBITAMT and NLEDGERCREDITAMT are separate doubles and CDEBITCREDIT is a separate
        /// string; nothing here nets them or checks that the side named in CDEBITCREDIT matches the
        /// amount that is non-zero.
        /// </summary>
        private double _NLEDGERDEBITAMT; public double NLEDGERDEBITAMT { get { return _NLEDGERDEBITAMT; } set { SetValue(ref _NLEDGERDEBITAMT, value, nameof(NLEDGERDEBITAMT)); } }
        private double _NLEDGERCREDITAMT; public double NLEDGERCREDITAMT { get { return _NLEDGERCREDITAMT; } set { SetValue(ref _NLEDGERCREDITAMT, value, nameof(NLEDGERCREDITAMT)); } }
        private string _CDEBITCREDIT; public string CDEBITCREDIT { get { return _CDEBITCREDIT; } set { SetValue(ref _CDEBITCREDIT, value, nameof(CDEBITCREDIT)); } }
        private DateTime _DDATE; public DateTime DDATE { get { return _DDATE; } set { SetValue(ref _DDATE, value, nameof(DDATE)); } }
        private int _NBANKRECO; public int NBANKRECO { get { return _NBANKRECO; } set { SetValue(ref _NBANKRECO, value, nameof(NBANKRECO)); } }
        /// <summary>
        /// NBALQTY is a double, so fractional holdings fit, and it reads 0 when unset.
        /// </summary>
        private double _NBALQTY; public double NBALQTY { get { return _NBALQTY; } set { SetValue(ref _NBALQTY, value, nameof(NBALQTY)); } }
        private string _Balance; public string Balance { get { return _Balance; } set { SetValue(ref _Balance, value, nameof(Balance)); } }
        private string _Mode; public string Mode { get { return _Mode; } set { SetValue(ref _Mode, value, nameof(Mode)); } }
        private string _cclientshname; public string cclientshname { get { return _cclientshname; } set { SetValue(ref _cclientshname, value, nameof(cclientshname)); } }
        /// <summary>
        /// Spelled ORIGINAL here, whereas the destat and remat line classes spell their property
        /// ORIGNAL; code that names it must use the spelling of the class at hand.
        /// </summary>
        private string _CITPANNUMBERORIGINAL; public string CITPANNUMBERORIGINAL { get { return _CITPANNUMBERORIGINAL; } set { SetValue(ref _CITPANNUMBERORIGINAL, value, nameof(CITPANNUMBERORIGINAL)); } }
        private int _NDATE; public int NDATE { get { return _NDATE; } set { SetValue(ref _NDATE, value, nameof(NDATE)); } }
        private DateTime _DTRANDATE; public DateTime DTRANDATE { get { return _DTRANDATE; } set { SetValue(ref _DTRANDATE, value, nameof(DTRANDATE)); } }
        /// <summary>
        /// NDORMANTDAYS is a stored int, not counted from DTRANDATE or DDATE, so it keeps its set
        /// value when those dates change.
        /// </summary>
        private int _NDORMANTDAYS; public int NDORMANTDAYS { get { return _NDORMANTDAYS; } set { SetValue(ref _NDORMANTDAYS, value, nameof(NDORMANTDAYS)); } }
        private string _cbranchname; public string cbranchname { get { return _cbranchname; } set { SetValue(ref _cbranchname, value, nameof(cbranchname)); } }
        private string _cDpId; public string cDpId { get { return _cDpId; } set { SetValue(ref _cDpId, value, nameof(cDpId)); } }
        private string _cBoId; public string cBoId { get { return _cBoId; } set { SetValue(ref _cBoId, value, nameof(cBoId)); } }
        private string _SPECIALINDEXFORSORT; public string SPECIALINDEXFORSORT { get { return _SPECIALINDEXFORSORT; } set { SetValue(ref _SPECIALINDEXFORSORT, value, nameof(SPECIALINDEXFORSORT)); } }
        private string _cldclientcode; public string cldclientcode { get { return _cldclientcode; } set { SetValue(ref _cldclientcode, value, nameof(cldclientcode)); } }
        private string _CBRANCHCODE1; public string CBRANCHCODE1 { get { return _CBRANCHCODE1; } set { SetValue(ref _CBRANCHCODE1, value, nameof(CBRANCHCODE1)); } }
        private string _CBRANCHNAME1; public string CBRANCHNAME1 { get { return _CBRANCHNAME1; } set { SetValue(ref _CBRANCHNAME1, value, nameof(CBRANCHNAME1)); } }
        /// <summary>
        /// CFREEZEINTREFNO is a string and NFREEZEID is a double; the two are held apart.
        /// </summary>
        private string _CFREEZEINTREFNO; public string CFREEZEINTREFNO { get { return _CFREEZEINTREFNO; } set { SetValue(ref _CFREEZEINTREFNO, value, nameof(CFREEZEINTREFNO)); } }
        private double _NFREEZEID; public double NFREEZEID { get { return _NFREEZEID; } set { SetValue(ref _NFREEZEID, value, nameof(NFREEZEID)); } }
        /// <summary>
        /// The freeze codes are doubles, each with a text property beside it (NFREEZEACTTYPE with
        /// CFREEZEACTIVATIONTYPE, NFREEZESUBOPTION with CFREEZESUBOPTION, NFREEZEREASONCODE with
        /// CFREEZEREASON, NFREEZEINITIATEDBY with CFREEZEINITIATEDBY). A double holds whole numbers
        /// exactly up to 2^53, so whole-number codes compare reliably, but this class never looks
        /// up the text from the code.
        /// </summary>
        private double _NFREEZEACTTYPE; public double NFREEZEACTTYPE { get { return _NFREEZEACTTYPE; } set { SetValue(ref _NFREEZEACTTYPE, value, nameof(NFREEZEACTTYPE)); } }
        private string _CFREEZEACTIVATIONTYPE; public string CFREEZEACTIVATIONTYPE { get { return _CFREEZEACTIVATIONTYPE; } set { SetValue(ref _CFREEZEACTIVATIONTYPE, value, nameof(CFREEZEACTIVATIONTYPE)); } }
        private double _NFREEZESUBOPTION; public double NFREEZESUBOPTION { get { return _NFREEZESUBOPTION; } set { SetValue(ref _NFREEZESUBOPTION, value, nameof(NFREEZESUBOPTION)); } }
        private string _CFREEZESUBOPTION; public string CFREEZESUBOPTION { get { return _CFREEZESUBOPTION; } set { SetValue(ref _CFREEZESUBOPTION, value, nameof(CFREEZESUBOPTION)); } }
        /// <summary>
        /// DFREEZEINITDATE, DFREEZEACTDATE and DUNFREEZEDATE are non-nullable, so a row with no
        /// such date set reads DateTime.MinValue instead of null.
        /// </summary>
        private DateTime _DFREEZEINITDATE; public DateTime DFREEZEINITDATE { get { return _DFREEZEINITDATE; } set { SetValue(ref _DFREEZEINITDATE, value, nameof(DFREEZEINITDATE)); } }
        private DateTime _DFREEZEACTDATE; public DateTime DFREEZEACTDATE { get { return _DFREEZEACTDATE; } set { SetValue(ref _DFREEZEACTDATE, value, nameof(DFREEZEACTDATE)); } }
        private double _NFREEZEREASONCODE; public double NFREEZEREASONCODE { get { return _NFREEZEREASONCODE; } set { SetValue(ref _NFREEZEREASONCODE, value, nameof(NFREEZEREASONCODE)); } }
        private string _CFREEZEREASON; public string CFREEZEREASON { get { return _CFREEZEREASON; } set { SetValue(ref _CFREEZEREASON, value, nameof(CFREEZEREASON)); } }
        private double _NFREEZEINITIATEDBY; public double NFREEZEINITIATEDBY { get { return _NFREEZEINITIATEDBY; } set { SetValue(ref _NFREEZEINITIATEDBY, value, nameof(NFREEZEINITIATEDBY)); } }
        private string _CFREEZEINITIATEDBY; public string CFREEZEINITIATEDBY { get { return _CFREEZEINITIATEDBY; } set { SetValue(ref _CFREEZEINITIATEDBY, value, nameof(CFREEZEINITIATEDBY)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        private DateTime _DUNFREEZEDATE; public DateTime DUNFREEZEDATE { get { return _DUNFREEZEDATE; } set { SetValue(ref _DUNFREEZEDATE, value, nameof(DUNFREEZEDATE)); } }
        private string _CINSTRUCTIONTYPE; public string CINSTRUCTIONTYPE { get { return _CINSTRUCTIONTYPE; } set { SetValue(ref _CINSTRUCTIONTYPE, value, nameof(CINSTRUCTIONTYPE)); } }
        /// <summary>
        /// nbooknumber, nstartchequeno and ntotalcheques are longs, 0 until set; the class stores
        /// them as given and derives no range of numbers from them.
        /// </summary>
        private long _nbooknumber; public long nbooknumber { get { return _nbooknumber; } set { SetValue(ref _nbooknumber, value, nameof(nbooknumber)); } }
        private long _nstartchequeno; public long nstartchequeno { get { return _nstartchequeno; } set { SetValue(ref _nstartchequeno, value, nameof(nstartchequeno)); } }
        private long _ntotalcheques; public long ntotalcheques { get { return _ntotalcheques; } set { SetValue(ref _ntotalcheques, value, nameof(ntotalcheques)); } }
        /// <summary>
        /// The property shares its name with its element type UNUSEDSLIPSC, which C# allows. The
        /// list is null until assigned. Only assigning a whole list goes through SetValue, while
        /// Add or Remove on the list already held change its contents without calling the setter.
        /// </summary>
        private List<UNUSEDSLIPSC> _UNUSEDSLIPSC; public List<UNUSEDSLIPSC> UNUSEDSLIPSC { get { return _UNUSEDSLIPSC; } set { SetValue(ref _UNUSEDSLIPSC, value, nameof(UNUSEDSLIPSC)); } }
        /// <summary>
        /// CCLIENTTHNAME has no lower-case twin in this class, unlike CCLIENTSHNAME and
        /// cclientshname.
        /// </summary>
        private string _CCLIENTTHNAME; public string CCLIENTTHNAME { get { return _CCLIENTTHNAME; } set { SetValue(ref _CCLIENTTHNAME, value, nameof(CCLIENTTHNAME)); } }
    }
}
