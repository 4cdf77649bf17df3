/*
 * One line of a pledge or unpledge setup letter: pledgor, pledgee, security, quantity, dates and
 * the client's address lines, with its place in the batch.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// As in the rejection letter row, every setter passes its backing field and its nameof name to
    /// the inherited SetValue. The class adds no logic, so unset strings stay null, numbers stay 0
    /// and dates stay DateTime.MinValue.
    /// </summary>
    public class RptPledgeSetupLetterSC : ModelBase<RptPledgeSetupLetterSC>
    {
        /// <summary>
        /// INDEX is stored as given, with no check for duplicates or order across the rows of a
        /// batch.
        /// </summary>
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NSERIALNO is a long, so serial numbers beyond the int limit of 2,147,483,647 still fit.
        /// The rejection letter row holds its serial number as an int.
        /// </summary>
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        /// <summary>
        /// The pledgor and the pledgee each carry their own BOID, DPID and client id strings. These
        /// are not derived from one another, so a letter shows whichever values the loader set on
        /// each side.
        /// </summary>
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CPLEDGORDPID; public string CPLEDGORDPID { get { return _CPLEDGORDPID; } set { SetValue(ref _CPLEDGORDPID, value, nameof(CPLEDGORDPID)); } }
        private string _CPLEDGORCLIENTID; public string CPLEDGORCLIENTID { get { return _CPLEDGORCLIENTID; } set { SetValue(ref _CPLEDGORCLIENTID, value, nameof(CPLEDGORCLIENTID)); } }
        /// <summary>
        /// NPLEDGESEQUENCENO is an int that defaults to 0, so a row whose sequence was never set
        /// cannot be told apart from one numbered 0.
        /// </summary>
        private int _NPLEDGESEQUENCENO; public int NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CISSUERNAME; public string CISSUERNAME { get { return _CISSUERNAME; } set { SetValue(ref _CISSUERNAME, value, nameof(CISSUERNAME)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        /// <summary>
        /// NQUANTITY is a double and keeps fractions, while NPLEDGEVALUE is an int that holds only
        /// whole numbers up to 2,147,483,647. A fractional pledge value has to be converted before
        /// it can be stored there.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private int _NPLEDGEVALUE; public int NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, nameof(NPLEDGEVALUE)); } }
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        private string _CPLEDGEENAME; public string CPLEDGEENAME { get { return _CPLEDGEENAME; } set { SetValue(ref _CPLEDGEENAME, value, nameof(CPLEDGEENAME)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CPLEDGEEDPID; public string CPLEDGEEDPID { get { return _CPLEDGEEDPID; } set { SetValue(ref _CPLEDGEEDPID, value, nameof(CPLEDGEEDPID)); } }
        private string _CPLEDGEECLIENTID; public string CPLEDGEECLIENTID { get { return _CPLEDGEECLIENTID; } set { SetValue(ref _CPLEDGEECLIENTID, value, nameof(CPLEDGEECLIENTID)); } }
        /// <summary>
        /// DPLEDGEEXPDATE, DDATEOFPLEDGE and DTRANSACTIONDATE are separate non-nullable dates with
        /// no ordering check among them. An expiry date that is never set reads DateTime.MinValue.
        /// </summary>
        private DateTime _DPLEDGEEXPDATE; public DateTime DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE)); } }
        private string _CAGREEMENTNO; public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO)); } }
        private DateTime _DDATEOFPLEDGE; public DateTime DDATEOFPLEDGE { get { return _DDATEOFPLEDGE; } set { SetValue(ref _DDATEOFPLEDGE, value, nameof(DDATEOFPLEDGE)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
        private string _CCLIENTCITYPIN; public string CCLIENTCITYPIN { get { return _CCLIENTCITYPIN; } set { SetValue(ref _CCLIENTCITYPIN, value, nameof(CCLIENTCITYPIN)); } }
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CCLIENTSHNAME; public string CCLIENTSHNAME { get { return _CCLIENTSHNAME; } set { SetValue(ref _CCLIENTSHNAME, value, nameof(CCLIENTSHNAME)); } }
        /// <summary>
        /// SPECIALINDEXFORSORT is a string here, unlike the int field of the same name on the
        /// rejection letter row. Ordering by it therefore compares text, so "10" comes before "9"
        /// unless the values are padded to equal width.
        /// </summary>
        private string _SPECIALINDEXFORSORT; public string SPECIALINDEXFORSORT { get { return _SPECIALINDEXFORSORT; } set { SetValue(ref _SPECIALINDEXFORSORT, value, nameof(SPECIALINDEXFORSORT)); } }
        /// <summary>
        /// CDPNAME is a single string with no link to the DPID fields above, and it holds whatever
        /// name the loader supplies.
        /// </summary>
        private string _CDPNAME; public string CDPNAME { get { return _CDPNAME; } set { SetValue(ref _CDPNAME, value, nameof(CDPNAME)); } }
        /// <summary>
        /// CITPANNUMBER and CITPANNUMBERORIGNAL are two independent strings. The class has no code
        /// that copies one into the other, so the row can carry two different values side by side.
        /// </summary>
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private string _CITPANNUMBERORIGNAL; public string CITPANNUMBERORIGNAL { get { return _CITPANNUMBERORIGNAL; } set { SetValue(ref _CITPANNUMBERORIGNAL, value, nameof(CITPANNUMBERORIGNAL)); } }
        /// <summary>
        /// The three email addresses are stored without any format check, and each may be null.
        /// </summary>
        private string _CEMAILADDRESSBCC; public string CEMAILADDRESSBCC { get { return _CEMAILADDRESSBCC; } set { SetValue(ref _CEMAILADDRESSBCC, value, nameof(CEMAILADDRESSBCC)); } }
        private string _CEMAILADDRESSCC; public string CEMAILADDRESSCC { get { return _CEMAILADDRESSCC; } set { SetValue(ref _CEMAILADDRESSCC, value, nameof(CEMAILADDRESSCC)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        /// <summary>
        /// CEMAILADDRESSORIGNAL is kept apart from CEMAILADDRESS in the same way as the two
        /// CITPANNUMBER fields, with nothing linking them.
        /// </summary>
        private string _CEMAILADDRESSORIGNAL; public string CEMAILADDRESSORIGNAL { get { return _CEMAILADDRESSORIGNAL; } set { SetValue(ref _CEMAILADDRESSORIGNAL, value, nameof(CEMAILADDRESSORIGNAL)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CCLIENTFAXNO; public string CCLIENTFAXNO { get { return _CCLIENTFAXNO; } set { SetValue(ref _CCLIENTFAXNO, value, nameof(CCLIENTFAXNO)); } }
        /// <summary>
        /// CCLIENTTHNAME is one of three separate client name strings, alongside CCLIENTNAME and
        /// CCLIENTSHNAME, and none of them is filled from another.
        /// </summary>
        private string _CCLIENTTHNAME; public string CCLIENTTHNAME { get { return _CCLIENTTHNAME; } set { SetValue(ref _CCLIENTTHNAME, value, nameof(CCLIENTTHNAME)); } }
        /// <summary>
        /// NSUBTRANSACTION is an int that defaults to 0 when the loader leaves it unset.
        /// </summary>
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
    }
}
