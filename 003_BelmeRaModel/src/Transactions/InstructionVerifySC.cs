/*
 * One instruction line listed for verification: slip, dates, client, ISIN, quantity, market and
 * settlement, counter party, value, status, maker and checkers, payment, UCC and POA details.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Every property is a backing field plus a setter that calls the inherited SetValue with that
    /// field by reference and the nameof name. DINSTPAYMENTDATE is the one nullable value type
    /// here, so it alone can read null; the other dates read 0001-01-01 and the numbers read 0 when
    /// never set.
    /// </summary>
    public class InstructionVerifySC : ModelBase<InstructionVerifySC>
    {
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        /// <summary>
        /// CCHECKER, CRECHECKER and CDORMANTCHECKER each hold their own string, and the maker is in
        /// CMAKER. No code in this class links or orders them.
        /// </summary>
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        /// <summary>
        /// The counter side's exchange code, market type description and settlement are text, as
        /// are the line's own CEXCHANGECODE, CMARKETTYPEDESC and CSETTLEMENTTYPE, so comparing the
        /// two sides is a string comparison.
        /// </summary>
        private string _CCNTREXCHCODE; public string CCNTREXCHCODE { get { return _CCNTREXCHCODE; } set { SetValue(ref _CCNTREXCHCODE, value, nameof(CCNTREXCHCODE)); } }
        private string _CCNTRMARKETTYPEDESC; public string CCNTRMARKETTYPEDESC { get { return _CCNTRMARKETTYPEDESC; } set { SetValue(ref _CCNTRMARKETTYPEDESC, value, nameof(CCNTRMARKETTYPEDESC)); } }
        /// <summary>
        /// Counter party ids sit in several separate strings: this one, plus COUNTERNSDLCLID and
        /// COUNTERNSDLDPID further down. Filling one leaves the others null.
        /// </summary>
        private string _CCOUNTERCDSLBOID; public string CCOUNTERCDSLBOID { get { return _CCOUNTERCDSLBOID; } set { SetValue(ref _CCOUNTERCDSLBOID, value, nameof(CCOUNTERCDSLBOID)); } }
        private string _CCOUNTERSETTLEMENT; public string CCOUNTERSETTLEMENT { get { return _CCOUNTERSETTLEMENT; } set { SetValue(ref _CCOUNTERSETTLEMENT, value, nameof(CCOUNTERSETTLEMENT)); } }
        /// <summary>
        /// CCUSPABOID, CCUSPADPID and CCUSPAFLAG are three independent strings, and setting the
        /// flag does not clear or fill the two ids.
        /// </summary>
        private string _CCUSPABOID; public string CCUSPABOID { get { return _CCUSPABOID; } set { SetValue(ref _CCUSPABOID, value, nameof(CCUSPABOID)); } }
        private string _CCUSPADPID; public string CCUSPADPID { get { return _CCUSPADPID; } set { SetValue(ref _CCUSPADPID, value, nameof(CCUSPADPID)); } }
        private string _CCUSPAFLAG; public string CCUSPAFLAG { get { return _CCUSPAFLAG; } set { SetValue(ref _CCUSPAFLAG, value, nameof(CCUSPAFLAG)); } }
        private string _CDORMANTCHECKER; public string CDORMANTCHECKER { get { return _CDORMANTCHECKER; } set { SetValue(ref _CDORMANTCHECKER, value, nameof(CDORMANTCHECKER)); } }
        /// <summary>
        /// CDORMANTVERIFY, CREJECTED, CREVERIFY and CSTATUSFLAG are all plain strings, so any flag
        /// test on them is a string comparison, and an unset one reads null.
        /// </summary>
        private string _CDORMANTVERIFY; public string CDORMANTVERIFY { get { return _CDORMANTVERIFY; } set { SetValue(ref _CDORMANTVERIFY, value, nameof(CDORMANTVERIFY)); } }
        private string _CEARLYPAYINBOID; public string CEARLYPAYINBOID { get { return _CEARLYPAYINBOID; } set { SetValue(ref _CEARLYPAYINBOID, value, nameof(CEARLYPAYINBOID)); } }
        private string _CEPFLAG; public string CEPFLAG { get { return _CEPFLAG; } set { SetValue(ref _CEPFLAG, value, nameof(CEPFLAG)); } }
        private string _CEXCHANGECODE; public string CEXCHANGECODE { get { return _CEXCHANGECODE; } set { SetValue(ref _CEXCHANGECODE, value, nameof(CEXCHANGECODE)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        /// <summary>
        /// The payment block (bank account, branch, name, cheque number, description and
        /// CINSTPAYMENTTRANSFREE) matches the same-named strings of the status details model. Those
        /// values copy across directly; only the payment date differs in type.
        /// </summary>
        private string _CINSTPAYMENTBANKAC; public string CINSTPAYMENTBANKAC { get { return _CINSTPAYMENTBANKAC; } set { SetValue(ref _CINSTPAYMENTBANKAC, value, nameof(CINSTPAYMENTBANKAC)); } }
        private string _CINSTPAYMENTBANKBRANCH; public string CINSTPAYMENTBANKBRANCH { get { return _CINSTPAYMENTBANKBRANCH; } set { SetValue(ref _CINSTPAYMENTBANKBRANCH, value, nameof(CINSTPAYMENTBANKBRANCH)); } }
        private string _CINSTPAYMENTBANKNAME; public string CINSTPAYMENTBANKNAME { get { return _CINSTPAYMENTBANKNAME; } set { SetValue(ref _CINSTPAYMENTBANKNAME, value, nameof(CINSTPAYMENTBANKNAME)); } }
        private string _CINSTPAYMENTCHEQUENUMBER; public string CINSTPAYMENTCHEQUENUMBER { get { return _CINSTPAYMENTCHEQUENUMBER; } set { SetValue(ref _CINSTPAYMENTCHEQUENUMBER, value, nameof(CINSTPAYMENTCHEQUENUMBER)); } }
        private string _CINSTPAYMENTDESC; public string CINSTPAYMENTDESC { get { return _CINSTPAYMENTDESC; } set { SetValue(ref _CINSTPAYMENTDESC, value, nameof(CINSTPAYMENTDESC)); } }
        private string _CINSTPAYMENTTRANSFREE; public string CINSTPAYMENTTRANSFREE { get { return _CINSTPAYMENTTRANSFREE; } set { SetValue(ref _CINSTPAYMENTTRANSFREE, value, nameof(CINSTPAYMENTTRANSFREE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CMARKETTYPEDESC; public string CMARKETTYPEDESC { get { return _CMARKETTYPEDESC; } set { SetValue(ref _CMARKETTYPEDESC, value, nameof(CMARKETTYPEDESC)); } }
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private string _COUNTERCLIENTNAME; public string COUNTERCLIENTNAME { get { return _COUNTERCLIENTNAME; } set { SetValue(ref _COUNTERCLIENTNAME, value, nameof(COUNTERCLIENTNAME)); } }
        private string _COUNTERNSDLCLID; public string COUNTERNSDLCLID { get { return _COUNTERNSDLCLID; } set { SetValue(ref _COUNTERNSDLCLID, value, nameof(COUNTERNSDLCLID)); } }
        private string _COUNTERNSDLDPID; public string COUNTERNSDLDPID { get { return _COUNTERNSDLDPID; } set { SetValue(ref _COUNTERNSDLDPID, value, nameof(COUNTERNSDLDPID)); } }
        private string _CPOAINSTRUCTION; public string CPOAINSTRUCTION { get { return _CPOAINSTRUCTION; } set { SetValue(ref _CPOAINSTRUCTION, value, nameof(CPOAINSTRUCTION)); } }
        private string _CRECHECKER; public string CRECHECKER { get { return _CRECHECKER; } set { SetValue(ref _CRECHECKER, value, nameof(CRECHECKER)); } }
        private string _CREJECTED; public string CREJECTED { get { return _CREJECTED; } set { SetValue(ref _CREJECTED, value, nameof(CREJECTED)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CREVERIFY; public string CREVERIFY { get { return _CREVERIFY; } set { SetValue(ref _CREVERIFY, value, nameof(CREVERIFY)); } }
        /// <summary>
        /// The serial number is held three ways, as CSERIALNO, CSERIALNOCHAR and the NSERIALNO
        /// long. Each has its own field, so nothing here keeps them in step.
        /// </summary>
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        private string _CSERIALNOCHAR; public string CSERIALNOCHAR { get { return _CSERIALNOCHAR; } set { SetValue(ref _CSERIALNOCHAR, value, nameof(CSERIALNOCHAR)); } }
        private string _CSETTLEMENTTYPE; public string CSETTLEMENTTYPE { get { return _CSETTLEMENTTYPE; } set { SetValue(ref _CSETTLEMENTTYPE, value, nameof(CSETTLEMENTTYPE)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private string _CTRANSFEROPTION; public string CTRANSFEROPTION { get { return _CTRANSFEROPTION; } set { SetValue(ref _CTRANSFEROPTION, value, nameof(CTRANSFEROPTION)); } }
        /// <summary>
        /// The transfer reason is kept both as this description and as the int NTRANSFERREASONCODE,
        /// and changing the code leaves the description as it was.
        /// </summary>
        private string _CTRANSFERREASONDESCRIPTION; public string CTRANSFERREASONDESCRIPTION { get { return _CTRANSFERREASONDESCRIPTION; } set { SetValue(ref _CTRANSFERREASONDESCRIPTION, value, nameof(CTRANSFERREASONDESCRIPTION)); } }
        /// <summary>
        /// CUCC, CUCCCMID, CUCCSEGMENT and CUCCTMCPID are separate strings alongside the int
        /// NUCCEXCHID. The UCC details are therefore not one value and can be filled in part.
        /// </summary>
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        private string _CUCCCMID; public string CUCCCMID { get { return _CUCCCMID; } set { SetValue(ref _CUCCCMID, value, nameof(CUCCCMID)); } }
        private string _CUCCSEGMENT; public string CUCCSEGMENT { get { return _CUCCSEGMENT; } set { SetValue(ref _CUCCSEGMENT, value, nameof(CUCCSEGMENT)); } }
        private string _CUCCTMCPID; public string CUCCTMCPID { get { return _CUCCTMCPID; } set { SetValue(ref _CUCCTMCPID, value, nameof(CUCCTMCPID)); } }
        /// <summary>
        /// The execution date has no null state and reads DateTime.MinValue when unset, whereas the
        /// payment date below is DateTime? and reads null.
        /// </summary>
        private DateTime _DEXECUTIONDATE; public DateTime DEXECUTIONDATE { get { return _DEXECUTIONDATE; } set { SetValue(ref _DEXECUTIONDATE, value, nameof(DEXECUTIONDATE)); } }
        /// <summary>
        /// This is DateTime?, while the details model keeps DINSTPAYMENTDATE as a string. Moving a
        /// date between the two needs formatting or parsing, and a null here has no date to format.
        /// </summary>
        private DateTime? _DINSTPAYMENTDATE; public DateTime? DINSTPAYMENTDATE { get { return _DINSTPAYMENTDATE; } set { SetValue(ref _DINSTPAYMENTDATE, value, nameof(DINSTPAYMENTDATE)); } }
        /// <summary>
        /// The closing rate, the two amounts NCONAMT and NCONSIDERATIONAMOUNT, and NVALUE are four
        /// separate doubles. No property here derives one from another, and the status list model
        /// names its amount NCONSIDERATIONAMT.
        /// </summary>
        private double _NCLOSINGRATE; public double NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        private double _NCONAMT; public double NCONAMT { get { return _NCONAMT; } set { SetValue(ref _NCONAMT, value, nameof(NCONAMT)); } }
        private double _NCONSIDERATIONAMOUNT; public double NCONSIDERATIONAMOUNT { get { return _NCONSIDERATIONAMOUNT; } set { SetValue(ref _NCONSIDERATIONAMOUNT, value, nameof(NCONSIDERATIONAMOUNT)); } }
        /// <summary>
        /// NDPID is a long, while the DP ids elsewhere in this class, such as CCUSPADPID and
        /// COUNTERNSDLDPID, are strings.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private int _NENTRYMETHOD; public int NENTRYMETHOD { get { return _NENTRYMETHOD; } set { SetValue(ref _NENTRYMETHOD, value, nameof(NENTRYMETHOD)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// The import batch number is an int, like NBATCHNO in the status details model, but under
        /// a different name.
        /// </summary>
        private int _NIMPBATCHNO; public int NIMPBATCHNO { get { return _NIMPBATCHNO; } set { SetValue(ref _NIMPBATCHNO, value, nameof(NIMPBATCHNO)); } }
        /// <summary>
        /// NQUANTITY is a non-nullable double, so a quantity read from the revoke model's double?
        /// must have its null case handled before assignment. Whole quantities up to
        /// 9,007,199,254,740,992 are held exactly.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        /// <summary>
        /// NTRANSACTION and NSUBTRANSACTION are ints here, as in the revoke model, while the status
        /// details model holds NTRANSACTION as a long. A long copied in is cut to int, so
        /// 3,000,000,000 would arrive as -1,294,967,296 when the cast is unchecked.
        /// </summary>
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private int _NTRANSFERREASONCODE; public int NTRANSFERREASONCODE { get { return _NTRANSFERREASONCODE; } set { SetValue(ref _NTRANSFERREASONCODE, value, nameof(NTRANSFERREASONCODE)); } }
        private int _NUCCEXCHID; public int NUCCEXCHID { get { return _NUCCEXCHID; } set { SetValue(ref _NUCCEXCHID, value, nameof(NUCCEXCHID)); } }
        private double _NVALUE; public double NVALUE { get { return _NVALUE; } set { SetValue(ref _NVALUE, value, nameof(NVALUE)); } }
    }
}
