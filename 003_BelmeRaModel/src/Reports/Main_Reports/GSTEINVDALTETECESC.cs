/*
 * One e-invoice upload row for a client bill in the layout used by DP 20000.
 */
using System;


namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// Every property uses the backing-field and SetValue pattern with nameof, and none is computed
    /// from another. Amounts, rates and totals are therefore only as consistent as the values
    /// assigned to them.
    /// </summary>
    public class GSTEINVDALTETECESC : ModelBase<GSTEINVDALTETECESC>
    {
        /// <summary>
        /// CBILLOFSUPPLY, CHASGSTDEDUCT, CISNONGST and CISREVERSECHARGE are strings rather than
        /// bools. The exact text to output must be assigned, and each is null when left unset.
        /// </summary>
        private string _CBILLOFSUPPLY; public string CBILLOFSUPPLY { get { return _CBILLOFSUPPLY; } set { SetValue(ref _CBILLOFSUPPLY, value, nameof(CBILLOFSUPPLY)); } }
        private string _CCLIENTBILLADDRESS; public string CCLIENTBILLADDRESS { get { return _CCLIENTBILLADDRESS; } set { SetValue(ref _CCLIENTBILLADDRESS, value, nameof(CCLIENTBILLADDRESS)); } }
        private string _CCLIENTBILLSTATE; public string CCLIENTBILLSTATE { get { return _CCLIENTBILLSTATE; } set { SetValue(ref _CCLIENTBILLSTATE, value, nameof(CCLIENTBILLSTATE)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        /// <summary>
        /// This is text because a GSTIN is 15 characters mixing digits and letters. It begins with
        /// a two-digit state code such as 07, whose leading zero a numeric type would drop.
        /// COGCLIENTGSTNO and NMYGSTN are strings too.
        /// </summary>
        private string _CCLIENTGSTNO; public string CCLIENTGSTNO { get { return _CCLIENTGSTNO; } set { SetValue(ref _CCLIENTGSTNO, value, nameof(CCLIENTGSTNO)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// CCLIENTSTATCODE is a string beside CCLIENTSTATE and CCLIENTBILLSTATE, and all three are
        /// set on their own.
        /// </summary>
        private string _CCLIENTSTATCODE; public string CCLIENTSTATCODE { get { return _CCLIENTSTATCODE; } set { SetValue(ref _CCLIENTSTATCODE, value, nameof(CCLIENTSTATCODE)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CDOCSTATUS; public string CDOCSTATUS { get { return _CDOCSTATUS; } set { SetValue(ref _CDOCSTATUS, value, nameof(CDOCSTATUS)); } }
        private string _CEXPORTTYPE; public string CEXPORTTYPE { get { return _CEXPORTTYPE; } set { SetValue(ref _CEXPORTTYPE, value, nameof(CEXPORTTYPE)); } }
        private string _CGSTINMARKETPL; public string CGSTINMARKETPL { get { return _CGSTINMARKETPL; } set { SetValue(ref _CGSTINMARKETPL, value, nameof(CGSTINMARKETPL)); } }
        private string _CHASGSTDEDUCT; public string CHASGSTDEDUCT { get { return _CHASGSTDEDUCT; } set { SetValue(ref _CHASGSTDEDUCT, value, nameof(CHASGSTDEDUCT)); } }
        private string _CINVOICENO; public string CINVOICENO { get { return _CINVOICENO; } set { SetValue(ref _CINVOICENO, value, nameof(CINVOICENO)); } }
        private string _CISNONGST; public string CISNONGST { get { return _CISNONGST; } set { SetValue(ref _CISNONGST, value, nameof(CISNONGST)); } }
        private string _CISREVERSECHARGE; public string CISREVERSECHARGE { get { return _CISREVERSECHARGE; } set { SetValue(ref _CISREVERSECHARGE, value, nameof(CISREVERSECHARGE)); } }
        private string _CITEMDESC; public string CITEMDESC { get { return _CITEMDESC; } set { SetValue(ref _CITEMDESC, value, nameof(CITEMDESC)); } }
        private string _CITEMNATURE; public string CITEMNATURE { get { return _CITEMNATURE; } set { SetValue(ref _CITEMNATURE, value, nameof(CITEMNATURE)); } }
        private string _COGCLIENTGSTNO; public string COGCLIENTGSTNO { get { return _COGCLIENTGSTNO; } set { SetValue(ref _COGCLIENTGSTNO, value, nameof(COGCLIENTGSTNO)); } }
        /// <summary>
        /// CSACCODE is text, so a code is stored exactly as given, including any leading zeros.
        /// </summary>
        private string _CSACCODE; public string CSACCODE { get { return _CSACCODE; } set { SetValue(ref _CSACCODE, value, nameof(CSACCODE)); } }
        private string _CSHIPPINGBILLINGNO; public string CSHIPPINGBILLINGNO { get { return _CSHIPPINGBILLINGNO; } set { SetValue(ref _CSHIPPINGBILLINGNO, value, nameof(CSHIPPINGBILLINGNO)); } }
        private string _CSHIPPINGPORTCODE; public string CSHIPPINGPORTCODE { get { return _CSHIPPINGPORTCODE; } set { SetValue(ref _CSHIPPINGPORTCODE, value, nameof(CSHIPPINGPORTCODE)); } }
        private string _CUNITOFMEASUREMENT; public string CUNITOFMEASUREMENT { get { return _CUNITOFMEASUREMENT; } set { SetValue(ref _CUNITOFMEASUREMENT, value, nameof(CUNITOFMEASUREMENT)); } }
        private string _CVOUCHERNOLIKED; public string CVOUCHERNOLIKED { get { return _CVOUCHERNOLIKED; } set { SetValue(ref _CVOUCHERNOLIKED, value, nameof(CVOUCHERNOLIKED)); } }
        /// <summary>
        /// DINVOICEDATE is not nullable and reads DateTime.MinValue when unset.
        /// DLINKEDADVRECIEPTDATE, DOGINVOICEDATE and DSHIPPINGBILLTDATE are nullable and stay null
        /// when absent.
        /// </summary>
        private DateTime _DINVOICEDATE; public DateTime DINVOICEDATE { get { return _DINVOICEDATE; } set { SetValue(ref _DINVOICEDATE, value, nameof(DINVOICEDATE)); } }
        private DateTime? _DLINKEDADVRECIEPTDATE; public DateTime? DLINKEDADVRECIEPTDATE { get { return _DLINKEDADVRECIEPTDATE; } set { SetValue(ref _DLINKEDADVRECIEPTDATE, value, nameof(DLINKEDADVRECIEPTDATE)); } }
        private DateTime? _DOGINVOICEDATE; public DateTime? DOGINVOICEDATE { get { return _DOGINVOICEDATE; } set { SetValue(ref _DOGINVOICEDATE, value, nameof(DOGINVOICEDATE)); } }
        private DateTime? _DSHIPPINGBILLTDATE; public DateTime? DSHIPPINGBILLTDATE { get { return _DSHIPPINGBILLTDATE; } set { SetValue(ref _DSHIPPINGBILLTDATE, value, nameof(DSHIPPINGBILLTDATE)); } }
        /// <summary>
        /// NADJUSTMENTAMT, the cess fields, NITEMRATE, NOGINVOICENO and NTOTALDISCOUNT are nullable
        /// doubles. The CGST, SGST, IGST and taxable amounts are plain doubles that default to 0.
        /// So a missing cess is null, but a missing CGST is 0.
        /// </summary>
        private double? _NADJUSTMENTAMT; public double? NADJUSTMENTAMT { get { return _NADJUSTMENTAMT; } set { SetValue(ref _NADJUSTMENTAMT, value, nameof(NADJUSTMENTAMT)); } }
        private double? _NCESSAMT; public double? NCESSAMT { get { return _NCESSAMT; } set { SetValue(ref _NCESSAMT, value, nameof(NCESSAMT)); } }
        private double? _NCESSRATE; public double? NCESSRATE { get { return _NCESSRATE; } set { SetValue(ref _NCESSRATE, value, nameof(NCESSRATE)); } }
        /// <summary>
        /// Under GST, an intra-state supply carries CGST plus SGST and an inter-state supply
        /// carries IGST. Rate and amount are stored separately and are not derived here. For
        /// example, a taxable amount of 1000 at a CGST rate of 9 gives a CGST amount of 1000 × 9 /
        /// 100 = 90, and that 90 must be assigned explicitly.
        /// </summary>
        private double _NCGSTAMT; public double NCGSTAMT { get { return _NCGSTAMT; } set { SetValue(ref _NCGSTAMT, value, nameof(NCGSTAMT)); } }
        private double _NCGSTRATE; public double NCGSTRATE { get { return _NCGSTRATE; } set { SetValue(ref _NCGSTRATE, value, nameof(NCGSTRATE)); } }
        private double _NIGSTAMT; public double NIGSTAMT { get { return _NIGSTAMT; } set { SetValue(ref _NIGSTAMT, value, nameof(NIGSTAMT)); } }
        private double _NIGSTRATE; public double NIGSTRATE { get { return _NIGSTRATE; } set { SetValue(ref _NIGSTRATE, value, nameof(NIGSTRATE)); } }
        /// <summary>
        /// NITEMQTY is an int, so only whole quantities fit, while NITEMRATE is a nullable double.
        /// </summary>
        private int _NITEMQTY; public int NITEMQTY { get { return _NITEMQTY; } set { SetValue(ref _NITEMQTY, value, nameof(NITEMQTY)); } }
        private double? _NITEMRATE; public double? NITEMRATE { get { return _NITEMRATE; } set { SetValue(ref _NITEMRATE, value, nameof(NITEMRATE)); } }
        private string _NMYGSTN; public string NMYGSTN { get { return _NMYGSTN; } set { SetValue(ref _NMYGSTN, value, nameof(NMYGSTN)); } }
        /// <summary>
        /// NOGINVOICENO is a number held as double?, unlike CINVOICENO, which is text. A null here
        /// means no value rather than 0.
        /// </summary>
        private double? _NOGINVOICENO; public double? NOGINVOICENO { get { return _NOGINVOICENO; } set { SetValue(ref _NOGINVOICENO, value, nameof(NOGINVOICENO)); } }
        private double _NSGSTAMT; public double NSGSTAMT { get { return _NSGSTAMT; } set { SetValue(ref _NSGSTAMT, value, nameof(NSGSTAMT)); } }
        private double _NSGSTRATE; public double NSGSTRATE { get { return _NSGSTRATE; } set { SetValue(ref _NSGSTRATE, value, nameof(NSGSTRATE)); } }
        /// <summary>
        /// NTAXABLEAMOUNT is not computed from NITEMQTY and NITEMRATE. For example, 3 units at 100
        /// give 300 here only if 300 is assigned.
        /// </summary>
        private double _NTAXABLEAMOUNT; public double NTAXABLEAMOUNT { get { return _NTAXABLEAMOUNT; } set { SetValue(ref _NTAXABLEAMOUNT, value, nameof(NTAXABLEAMOUNT)); } }
        /// <summary>
        /// This is nullable like the cess fields, so an absent discount is null. Subtracting a null
        /// discount with lifted double? arithmetic gives null, not the undiscounted amount.
        /// </summary>
        private double? _NTOTALDISCOUNT; public double? NTOTALDISCOUNT { get { return _NTOTALDISCOUNT; } set { SetValue(ref _NTOTALDISCOUNT, value, nameof(NTOTALDISCOUNT)); } }
    }
}
