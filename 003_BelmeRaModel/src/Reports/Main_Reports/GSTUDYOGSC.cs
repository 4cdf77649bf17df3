/*
 * One GST upload row for a client bill in the common upload layout.
 */
using System;


namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// A flat row of properties with no methods of its own. Each property keeps a private backing
    /// field, and its setter passes that field by reference, the incoming value and the property's
    /// name to SetValue, inherited from ModelBase&lt;GSTUDYOGSC&gt;. The getters return the field
    /// untouched, so nothing here validates, trims, converts or cross-checks values: readers get
    /// back exactly what the filler set.
    /// </summary>
    public class GSTUDYOGSC : ModelBase<GSTUDYOGSC>
    {
        /// <summary>
        /// Most columns from here down to CUSTOMERGSTREGISTRATIONSTATUS are strings, even where the
        /// name points at a date, amount or rate, so they stay null until set. The name handed to
        /// SetValue comes from nameof, so it stays equal to the property name after a rename. When
        /// copying a line to add a column, change the field, the property and the nameof argument
        /// together, or the setter will write one field while passing another property's name.
        /// </summary>
        private string _CADVRECEIPTTRANSACTION; public string CADVRECEIPTTRANSACTION { get { return _CADVRECEIPTTRANSACTION; } set { SetValue(ref _CADVRECEIPTTRANSACTION, value, nameof(CADVRECEIPTTRANSACTION)); } }
        private string _CADVRECEIPTTRANSACTIONID; public string CADVRECEIPTTRANSACTIONID { get { return _CADVRECEIPTTRANSACTIONID; } set { SetValue(ref _CADVRECEIPTTRANSACTIONID, value, nameof(CADVRECEIPTTRANSACTIONID)); } }
        /// <summary>
        /// This value is held as text, not as a DateTime, and nothing here parses it or checks its
        /// format. Comparing two such values compares characters, not dates, unless the caller
        /// parses them first.
        /// </summary>
        private string _CADVRECEIPTTRANSACTIONREFDATE; public string CADVRECEIPTTRANSACTIONREFDATE { get { return _CADVRECEIPTTRANSACTIONREFDATE; } set { SetValue(ref _CADVRECEIPTTRANSACTIONREFDATE, value, nameof(CADVRECEIPTTRANSACTIONREFDATE)); } }
        private string _CADVRECEIPTTRANSACTIONSUBTYPE; public string CADVRECEIPTTRANSACTIONSUBTYPE { get { return _CADVRECEIPTTRANSACTIONSUBTYPE; } set { SetValue(ref _CADVRECEIPTTRANSACTIONSUBTYPE, value, nameof(CADVRECEIPTTRANSACTIONSUBTYPE)); } }
        private string _CADVRECEIPTTRNREFNO; public string CADVRECEIPTTRNREFNO { get { return _CADVRECEIPTTRNREFNO; } set { SetValue(ref _CADVRECEIPTTRNREFNO, value, nameof(CADVRECEIPTTRNREFNO)); } }
        private string _CADVRECTRANSACTIONLINEID; public string CADVRECTRANSACTIONLINEID { get { return _CADVRECTRANSACTIONLINEID; } set { SetValue(ref _CADVRECTRANSACTIONLINEID, value, nameof(CADVRECTRANSACTIONLINEID)); } }
        /// <summary>
        /// Like the other date-named strings, this one carries no format, so any layout the upload
        /// needs has to be produced before the value is set.
        /// </summary>
        private string _CBILLEXPORTDATE; public string CBILLEXPORTDATE { get { return _CBILLEXPORTDATE; } set { SetValue(ref _CBILLEXPORTDATE, value, nameof(CBILLEXPORTDATE)); } }
        private string _CBRANCHGST; public string CBRANCHGST { get { return _CBRANCHGST; } set { SetValue(ref _CBRANCHGST, value, nameof(CBRANCHGST)); } }
        private string _CBUYERADDRESS1; public string CBUYERADDRESS1 { get { return _CBUYERADDRESS1; } set { SetValue(ref _CBUYERADDRESS1, value, nameof(CBUYERADDRESS1)); } }
        private string _CBUYERADDRESS2; public string CBUYERADDRESS2 { get { return _CBUYERADDRESS2; } set { SetValue(ref _CBUYERADDRESS2, value, nameof(CBUYERADDRESS2)); } }
        private string _CBUYERCITY; public string CBUYERCITY { get { return _CBUYERCITY; } set { SetValue(ref _CBUYERCITY, value, nameof(CBUYERCITY)); } }
        private string _CBUYERLEGALNAME; public string CBUYERLEGALNAME { get { return _CBUYERLEGALNAME; } set { SetValue(ref _CBUYERLEGALNAME, value, nameof(CBUYERLEGALNAME)); } }
        private string _CBUYERPINCODE; public string CBUYERPINCODE { get { return _CBUYERPINCODE; } set { SetValue(ref _CBUYERPINCODE, value, nameof(CBUYERPINCODE)); } }
        /// <summary>
        /// The columns ending in ADJADVRECEIPT are strings, so summing them needs parsing first.
        /// Sorting them as strings also goes by characters: string.CompareOrdinal("10", "9") is
        /// negative because '1' comes before '9'.
        /// </summary>
        private string _CCGSTADJADVRECEIPT; public string CCGSTADJADVRECEIPT { get { return _CCGSTADJADVRECEIPT; } set { SetValue(ref _CCGSTADJADVRECEIPT, value, nameof(CCGSTADJADVRECEIPT)); } }
        private string _CCLBRSERVICESTATE; public string CCLBRSERVICESTATE { get { return _CCLBRSERVICESTATE; } set { SetValue(ref _CCLBRSERVICESTATE, value, nameof(CCLBRSERVICESTATE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTGSTNUMBER; public string CCLIENTGSTNUMBER { get { return _CCLIENTGSTNUMBER; } set { SetValue(ref _CCLIENTGSTNUMBER, value, nameof(CCLIENTGSTNUMBER)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        /// <summary>
        /// Numeric-sounding text columns such as this one and CFOBVALUE are not tied to the double
        /// properties at the end of the class, so setting one never updates another.
        /// </summary>
        private string _CCUSTOMDUTY; public string CCUSTOMDUTY { get { return _CCUSTOMDUTY; } set { SetValue(ref _CCUSTOMDUTY, value, nameof(CCUSTOMDUTY)); } }
        private string _CCUSTOMERCOUNTRYCODE; public string CCUSTOMERCOUNTRYCODE { get { return _CCUSTOMERCOUNTRYCODE; } set { SetValue(ref _CCUSTOMERCOUNTRYCODE, value, nameof(CCUSTOMERCOUNTRYCODE)); } }
        private string _CCUSTOMERLOCATION; public string CCUSTOMERLOCATION { get { return _CCUSTOMERLOCATION; } set { SetValue(ref _CCUSTOMERLOCATION, value, nameof(CCUSTOMERLOCATION)); } }
        /// <summary>
        /// The discount and charge columns before and after tax (here and at CHARGESAFTERGST and
        /// CHARGESBEFOREGST) are four independent strings; the class does not derive any of them
        /// from another.
        /// </summary>
        private string _CDISCOUNTAFTERGST; public string CDISCOUNTAFTERGST { get { return _CDISCOUNTAFTERGST; } set { SetValue(ref _CDISCOUNTAFTERGST, value, nameof(CDISCOUNTAFTERGST)); } }
        private string _CDISCOUNTBEFOREGST; public string CDISCOUNTBEFOREGST { get { return _CDISCOUNTBEFOREGST; } set { SetValue(ref _CDISCOUNTBEFOREGST, value, nameof(CDISCOUNTBEFOREGST)); } }
        private string _CECOMOPERATOR; public string CECOMOPERATOR { get { return _CECOMOPERATOR; } set { SetValue(ref _CECOMOPERATOR, value, nameof(CECOMOPERATOR)); } }
        private string _CFOBVALUE; public string CFOBVALUE { get { return _CFOBVALUE; } set { SetValue(ref _CFOBVALUE, value, nameof(CFOBVALUE)); } }
        private string _CGSTCESSADJADVRECEIPT; public string CGSTCESSADJADVRECEIPT { get { return _CGSTCESSADJADVRECEIPT; } set { SetValue(ref _CGSTCESSADJADVRECEIPT, value, nameof(CGSTCESSADJADVRECEIPT)); } }
        /// <summary>
        /// The cess amount and rate are text, unlike the double? tax values and percentages further
        /// down, so code that handles all tax figures alike has to parse these two first.
        /// </summary>
        private string _CGSTCESSAMOUNT; public string CGSTCESSAMOUNT { get { return _CGSTCESSAMOUNT; } set { SetValue(ref _CGSTCESSAMOUNT, value, nameof(CGSTCESSAMOUNT)); } }
        private string _CGSTCESSRATE; public string CGSTCESSRATE { get { return _CGSTCESSRATE; } set { SetValue(ref _CGSTCESSRATE, value, nameof(CGSTCESSRATE)); } }
        private string _CGSTINECOM; public string CGSTINECOM { get { return _CGSTINECOM; } set { SetValue(ref _CGSTINECOM, value, nameof(CGSTINECOM)); } }
        private string _CGSTINVOICENUMBER; public string CGSTINVOICENUMBER { get { return _CGSTINVOICENUMBER; } set { SetValue(ref _CGSTINVOICENUMBER, value, nameof(CGSTINVOICENUMBER)); } }
        private string _CGSTNUMBER; public string CGSTNUMBER { get { return _CGSTNUMBER; } set { SetValue(ref _CGSTNUMBER, value, nameof(CGSTNUMBER)); } }
        private string _CGSTSUPPLYCATEGORY; public string CGSTSUPPLYCATEGORY { get { return _CGSTSUPPLYCATEGORY; } set { SetValue(ref _CGSTSUPPLYCATEGORY, value, nameof(CGSTSUPPLYCATEGORY)); } }
        private string _CHARGESAFTERGST; public string CHARGESAFTERGST { get { return _CHARGESAFTERGST; } set { SetValue(ref _CHARGESAFTERGST, value, nameof(CHARGESAFTERGST)); } }
        private string _CHARGESBEFOREGST; public string CHARGESBEFOREGST { get { return _CHARGESBEFOREGST; } set { SetValue(ref _CHARGESBEFOREGST, value, nameof(CHARGESBEFOREGST)); } }
        private string _CHSN; public string CHSN { get { return _CHSN; } set { SetValue(ref _CHSN, value, nameof(CHSN)); } }
        private string _CHSNDES; public string CHSNDES { get { return _CHSNDES; } set { SetValue(ref _CHSNDES, value, nameof(CHSNDES)); } }
        private string _CIGSTADJADVRECEIPT; public string CIGSTADJADVRECEIPT { get { return _CIGSTADJADVRECEIPT; } set { SetValue(ref _CIGSTADJADVRECEIPT, value, nameof(CIGSTADJADVRECEIPT)); } }
        private string _CINVOICETYPE; public string CINVOICETYPE { get { return _CINVOICETYPE; } set { SetValue(ref _CINVOICETYPE, value, nameof(CINVOICETYPE)); } }
        private string _CLINEITEM; public string CLINEITEM { get { return _CLINEITEM; } set { SetValue(ref _CLINEITEM, value, nameof(CLINEITEM)); } }
        private string _CNATOFDOC; public string CNATOFDOC { get { return _CNATOFDOC; } set { SetValue(ref _CNATOFDOC, value, nameof(CNATOFDOC)); } }
        /// <summary>
        /// All the original-invoice columns are strings. CORIGINALINVOICEVALUE in particular is
        /// text while NINVOVAL is a double, and the two are not linked.
        /// </summary>
        private string _CORIGINALINVOICEDATE; public string CORIGINALINVOICEDATE { get { return _CORIGINALINVOICEDATE; } set { SetValue(ref _CORIGINALINVOICEDATE, value, nameof(CORIGINALINVOICEDATE)); } }
        private string _CORIGINALINVOICENUMBER; public string CORIGINALINVOICENUMBER { get { return _CORIGINALINVOICENUMBER; } set { SetValue(ref _CORIGINALINVOICENUMBER, value, nameof(CORIGINALINVOICENUMBER)); } }
        private string _CORIGINALINVOICEVALUE; public string CORIGINALINVOICEVALUE { get { return _CORIGINALINVOICEVALUE; } set { SetValue(ref _CORIGINALINVOICEVALUE, value, nameof(CORIGINALINVOICEVALUE)); } }
        private string _CORIGINALPOS; public string CORIGINALPOS { get { return _CORIGINALPOS; } set { SetValue(ref _CORIGINALPOS, value, nameof(CORIGINALPOS)); } }
        private string _CORIGINALTRANSID; public string CORIGINALTRANSID { get { return _CORIGINALTRANSID; } set { SetValue(ref _CORIGINALTRANSID, value, nameof(CORIGINALTRANSID)); } }
        private string _CORIGINALTRNTYPE; public string CORIGINALTRNTYPE { get { return _CORIGINALTRNTYPE; } set { SetValue(ref _CORIGINALTRNTYPE, value, nameof(CORIGINALTRNTYPE)); } }
        private string _CPLACEOFSUPPLY; public string CPLACEOFSUPPLY { get { return _CPLACEOFSUPPLY; } set { SetValue(ref _CPLACEOFSUPPLY, value, nameof(CPLACEOFSUPPLY)); } }
        private string _CPREGSTREGIMECRDR; public string CPREGSTREGIMECRDR { get { return _CPREGSTREGIMECRDR; } set { SetValue(ref _CPREGSTREGIMECRDR, value, nameof(CPREGSTREGIMECRDR)); } }
        private string _CREASONCRDRNOTE; public string CREASONCRDRNOTE { get { return _CREASONCRDRNOTE; } set { SetValue(ref _CREASONCRDRNOTE, value, nameof(CREASONCRDRNOTE)); } }
        private string _CREMARKS1; public string CREMARKS1 { get { return _CREMARKS1; } set { SetValue(ref _CREMARKS1, value, nameof(CREMARKS1)); } }
        private string _CREMARKS2; public string CREMARKS2 { get { return _CREMARKS2; } set { SetValue(ref _CREMARKS2, value, nameof(CREMARKS2)); } }
        /// <summary>
        /// This column is stored as text with no shape enforced, and the class does not check it
        /// against DENDTRANSACTIONDATE.
        /// </summary>
        private string _CRETURNMONTH; public string CRETURNMONTH { get { return _CRETURNMONTH; } set { SetValue(ref _CRETURNMONTH, value, nameof(CRETURNMONTH)); } }
        private string _CREVERSECHARGE; public string CREVERSECHARGE { get { return _CREVERSECHARGE; } set { SetValue(ref _CREVERSECHARGE, value, nameof(CREVERSECHARGE)); } }
        private string _CSERVICES; public string CSERVICES { get { return _CSERVICES; } set { SetValue(ref _CSERVICES, value, nameof(CSERVICES)); } }
        private string _CSGSTUTGSTADJADVRECEIPT; public string CSGSTUTGSTADJADVRECEIPT { get { return _CSGSTUTGSTADJADVRECEIPT; } set { SetValue(ref _CSGSTUTGSTADJADVRECEIPT, value, nameof(CSGSTUTGSTADJADVRECEIPT)); } }
        private string _CSHIPFROMSTATE; public string CSHIPFROMSTATE { get { return _CSHIPFROMSTATE; } set { SetValue(ref _CSHIPFROMSTATE, value, nameof(CSHIPFROMSTATE)); } }
        private string _CSHIPPINGBILL; public string CSHIPPINGBILL { get { return _CSHIPPINGBILL; } set { SetValue(ref _CSHIPPINGBILL, value, nameof(CSHIPPINGBILL)); } }
        private string _CSHIPTOSTATECODE; public string CSHIPTOSTATECODE { get { return _CSHIPTOSTATECODE; } set { SetValue(ref _CSHIPTOSTATECODE, value, nameof(CSHIPTOSTATECODE)); } }
        private string _CSUBORGCODE; public string CSUBORGCODE { get { return _CSUBORGCODE; } set { SetValue(ref _CSUBORGCODE, value, nameof(CSUBORGCODE)); } }
        private string _CSUPPLYCODE; public string CSUPPLYCODE { get { return _CSUPPLYCODE; } set { SetValue(ref _CSUPPLYCODE, value, nameof(CSUPPLYCODE)); } }
        private string _CSUPPLYDESCRIPTION; public string CSUPPLYDESCRIPTION { get { return _CSUPPLYDESCRIPTION; } set { SetValue(ref _CSUPPLYDESCRIPTION, value, nameof(CSUPPLYDESCRIPTION)); } }
        private string _CTRNCANDT; public string CTRNCANDT { get { return _CTRNCANDT; } set { SetValue(ref _CTRNCANDT, value, nameof(CTRNCANDT)); } }
        private string _CTRNSUBTYPE; public string CTRNSUBTYPE { get { return _CTRNSUBTYPE; } set { SetValue(ref _CTRNSUBTYPE, value, nameof(CTRNSUBTYPE)); } }
        private string _CTRNTYPE; public string CTRNTYPE { get { return _CTRNTYPE; } set { SetValue(ref _CTRNTYPE, value, nameof(CTRNTYPE)); } }
        private string _CUSTOMERGSTREGISTRATIONSTATUS; public string CUSTOMERGSTREGISTRATIONSTATUS { get { return _CUSTOMERGSTREGISTRATIONSTATUS; } set { SetValue(ref _CUSTOMERGSTREGISTRATIONSTATUS, value, nameof(CUSTOMERGSTREGISTRATIONSTATUS)); } }
        /// <summary>
        /// This is the only DateTime and it is not nullable. A row that never sets it keeps
        /// default(DateTime), which is DateTime.MinValue, not null, so a test for "unset" must
        /// compare against that value.
        /// </summary>
        private DateTime _DENDTRANSACTIONDATE; public DateTime DENDTRANSACTIONDATE { get { return _DENDTRANSACTIONDATE; } set { SetValue(ref _DENDTRANSACTIONDATE, value, nameof(DENDTRANSACTIONDATE)); } }
        /// <summary>
        /// The double? columns keep null apart from zero. In C# any sum with a null operand is
        /// null: with NCGSTVALUE null and NSGSTVALUE 9.0, NCGSTVALUE + NSGSTVALUE is null, not 9.
        /// Totals over these columns need GetValueOrDefault() or ?? 0.
        /// </summary>
        private double? _NBILLVALUE; public double? NBILLVALUE { get { return _NBILLVALUE; } set { SetValue(ref _NBILLVALUE, value, nameof(NBILLVALUE)); } }
        private double? _NCGSTPERCENT; public double? NCGSTPERCENT { get { return _NCGSTPERCENT; } set { SetValue(ref _NCGSTPERCENT, value, nameof(NCGSTPERCENT)); } }
        private double? _NCGSTVALUE; public double? NCGSTVALUE { get { return _NCGSTVALUE; } set { SetValue(ref _NCGSTVALUE, value, nameof(NCGSTVALUE)); } }
        /// <summary>
        /// NGROSS, NINVOVAL and NTOTALGST are plain doubles. They read 0 when never set and cannot
        /// mark a missing value the way the double? columns can.
        /// </summary>
        private double _NGROSS; public double NGROSS { get { return _NGROSS; } set { SetValue(ref _NGROSS, value, nameof(NGROSS)); } }
        private double? _NIGSTPERCENT; public double? NIGSTPERCENT { get { return _NIGSTPERCENT; } set { SetValue(ref _NIGSTPERCENT, value, nameof(NIGSTPERCENT)); } }
        private double? _NIGSTVALUE; public double? NIGSTVALUE { get { return _NIGSTVALUE; } set { SetValue(ref _NIGSTVALUE, value, nameof(NIGSTVALUE)); } }
        private double _NINVOVAL; public double NINVOVAL { get { return _NINVOVAL; } set { SetValue(ref _NINVOVAL, value, nameof(NINVOVAL)); } }
        /// <summary>
        /// Only whole numbers from int.MinValue to 2,147,483,647 fit here; this property has no
        /// room for a fractional quantity.
        /// </summary>
        private int _NQTY; public int NQTY { get { return _NQTY; } set { SetValue(ref _NQTY, value, nameof(NQTY)); } }
        private double? _NSGSTVALUE; public double? NSGSTVALUE { get { return _NSGSTVALUE; } set { SetValue(ref _NSGSTVALUE, value, nameof(NSGSTVALUE)); } }
        private double? _NTAXABLEAMT; public double? NTAXABLEAMT { get { return _NTAXABLEAMT; } set { SetValue(ref _NTAXABLEAMT, value, nameof(NTAXABLEAMT)); } }
        /// <summary>
        /// This value is stored as given, not computed from NCGSTVALUE, NSGSTVALUE and NIGSTVALUE.
        /// After changing any of those, the caller has to set it again if the row is to stay
        /// consistent.
        /// </summary>
        private double _NTOTALGST; public double NTOTALGST { get { return _NTOTALGST; } set { SetValue(ref _NTOTALGST, value, nameof(NTOTALGST)); } }
        /// <summary>
        /// Despite the N prefix it shares with the numeric columns, this one is a string. It keeps
        /// leading zeros and text exactly as set, and it defaults to null, not 0.
        /// </summary>
        private string _NTRN; public string NTRN { get { return _NTRN; } set { SetValue(ref _NTRN, value, nameof(NTRN)); } }
        /// <summary>
        /// Like the other rate columns this one is nullable, so null and 0 differ for any code that
        /// checks HasValue.
        /// </summary>
        private double? _NUSGSTRATE; public double? NUSGSTRATE { get { return _NUSGSTRATE; } set { SetValue(ref _NUSGSTRATE, value, nameof(NUSGSTRATE)); } }
    }
}
