/*
 * Carries one client's header values and three section lists for a combined bill. Each value sits
 * in a private backing field behind a property whose setter passes the field by reference, the new
 * value and the property's own name to SetValue from ModelBase. The class computes, converts and
 * checks nothing: every value is filled from outside and read back as given. No property reads
 * another, so values can be assigned in any order.
 */
namespace BelmeRa.Model.Reports
{
	using BelmeRa.Model;
	using System.ComponentModel.DataAnnotations;
	using System.Collections.Generic;
	/// <summary>
	/// The class declares no constructor and no initializers, so every string and list starts as
	/// null and every number as zero until a caller assigns it.
	/// </summary>
	public class ReportCombBillMainXTRAClientSC : ModelBase<ReportCombBillMainXTRAClientSC>
	{
		/// <summary>
		/// FileName is the only header value with no Display label.
		/// </summary>
		private string _FileName;
		public string FileName { get { return _FileName; } set { SetValue(ref _FileName, value, nameof(FileName)); } }
		/// <summary>
		/// INDEX and NFIRMNUMBER are plain ints, so an unassigned record reads 0 and looks the same
		/// as one explicitly set to 0.
		/// </summary>
		private int _INDEX;
		[Display(Name="Index")]
		public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
		private int _NFIRMNUMBER;
		[Display(Name="Firm")]
		public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
		private string _CCLIENTBOID;
		[Display(Name="Bo Id")]
		public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
		private string _CCLIENTNAME;
		[Display(Name="Client Name")]
		public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
		/// <summary>
		/// The three address lines, pin code and combined city forms are all stored separately, and
		/// no property here builds one from the others.
		/// </summary>
		private string _CCLIENTADDRESS1;
		[Display(Name="Address Line 1")]
		public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
		private string _CCLIENTADDRESS2;
		[Display(Name="Address Line 2")]
		public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
		private string _CCLIENTADDRESS3;
		[Display(Name="Address Line 3")]
		public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
		private string _CCLIENTPINCODE;
		[Display(Name="Pin Code")]
		public string CCLIENTPINCODE { get { return _CCLIENTPINCODE; } set { SetValue(ref _CCLIENTPINCODE, value, nameof(CCLIENTPINCODE)); } }
		/// <summary>
		/// City/State/Pin and City/Pin below are independent strings that overlap CCLIENTPINCODE in
		/// meaning, so each has to be filled on its own, and changing the pin code leaves them as
		/// they were.
		/// </summary>
		private string _CCLIENTCITYSTATPIN;
		[Display(Name="City/State/Pin")]
		public string CCLIENTCITYSTATPIN { get { return _CCLIENTCITYSTATPIN; } set { SetValue(ref _CCLIENTCITYSTATPIN, value, nameof(CCLIENTCITYSTATPIN)); } }
		private string _CCLIENTPHONEFAXNO;
		[Display(Name="Phone/Fax")]
		public string CCLIENTPHONEFAXNO { get { return _CCLIENTPHONEFAXNO; } set { SetValue(ref _CCLIENTPHONEFAXNO, value, nameof(CCLIENTPHONEFAXNO)); } }
		private string _CCLIENTCITYPIN;
		[Display(Name="City/Pin")]
		public string CCLIENTCITYPIN { get { return _CCLIENTCITYPIN; } set { SetValue(ref _CCLIENTCITYPIN, value, nameof(CCLIENTCITYPIN)); } }
		private string _CCLIENTSTATECOUNTRY;
		[Display(Name="Country")]
		public string CCLIENTSTATECOUNTRY { get { return _CCLIENTSTATECOUNTRY; } set { SetValue(ref _CCLIENTSTATECOUNTRY, value, nameof(CCLIENTSTATECOUNTRY)); } }
		private string _CCUSTOMERCATEGORY;
		[Display(Name="Category")]
		public string CCUSTOMERCATEGORY { get { return _CCUSTOMERCATEGORY; } set { SetValue(ref _CCUSTOMERCATEGORY, value, nameof(CCUSTOMERCATEGORY)); } }
		private string _CDPSTATUSDESCRIPTION;
		[Display(Name="DP Status")]
		public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
		private string _CBRANCHNAME;
		[Display(Name="Branch Name")]
		public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
		private string _CFAMILYNAME;
		[Display(Name="Family Name")]
		public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
		private string _CITPANNUMBER;
		[Display(Name="IT PAN")]
		public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
		/// <summary>
		/// The "original" PAN is a separate value: assigning CITPANNUMBER leaves it unchanged, and
		/// the class keeps no rule tying the two together.
		/// </summary>
		private string _CITPANNUMBERORIGINAL;
		[Display(Name="IT PAN Original")]
		public string CITPANNUMBERORIGINAL { get { return _CITPANNUMBERORIGINAL; } set { SetValue(ref _CITPANNUMBERORIGINAL, value, nameof(CITPANNUMBERORIGINAL)); } }
		private string _CCUSTOMERSUBSTATUS;
		[Display(Name="Sub Status")]
		public string CCUSTOMERSUBSTATUS { get { return _CCUSTOMERSUBSTATUS; } set { SetValue(ref _CCUSTOMERSUBSTATUS, value, nameof(CCUSTOMERSUBSTATUS)); } }
		private string _CLDCLIENTCODE;
		[Display(Name="LD Client Code")]
		public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
		private string _CEMAILADDRESSCC;
		[Display(Name="Email Id CC")]
		public string CEMAILADDRESSCC { get { return _CEMAILADDRESSCC; } set { SetValue(ref _CEMAILADDRESSCC, value, nameof(CEMAILADDRESSCC)); } }
		private string _CEMAILADDRESSBCC;
		[Display(Name="Email Id BCC")]
		public string CEMAILADDRESSBCC { get { return _CEMAILADDRESSBCC; } set { SetValue(ref _CEMAILADDRESSBCC, value, nameof(CEMAILADDRESSBCC)); } }
		private string _CFINANCIALYEAR;
		[Display(Name="Financial Year")]
		public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
		private string _CEMAILADDRESS;
		[Display(Name="Email Id")]
		public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
		/// <summary>
		/// As with the PAN pair, CEMAILADDRESS and this "original" email are set independently, and
		/// neither is copied into the other.
		/// </summary>
		private string _CEMAILADDRESSORIGINAL;
		[Display(Name="Email Id Original")]
		public string CEMAILADDRESSORIGINAL { get { return _CEMAILADDRESSORIGINAL; } set { SetValue(ref _CEMAILADDRESSORIGINAL, value, nameof(CEMAILADDRESSORIGINAL)); } }
		private string _CBRANCHCODE;
		[Display(Name="Branch")]
		public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
		/// <summary>
		/// The second and third holder names stay null for a record that has no such holder
		/// assigned, so readers must allow for null.
		/// </summary>
		private string _CCLIENTSHNAME;
		[Display(Name="Second Holder")]
		public string CCLIENTSHNAME { get { return _CCLIENTSHNAME; } set { SetValue(ref _CCLIENTSHNAME, value, nameof(CCLIENTSHNAME)); } }
		private string _CCLIENTTHNAME;
		[Display(Name="Third Holder")]
		public string CCLIENTTHNAME { get { return _CCLIENTTHNAME; } set { SetValue(ref _CCLIENTTHNAME, value, nameof(CCLIENTTHNAME)); } }
		private string _CCUSTOMERSTATUS;
		[Display(Name="Status")]
		public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
		/// <summary>
		/// NOPENING is a double while COPAMT, CTOTAMT and CGRTOTAMT are strings, so any rounding or
		/// formatting of the amounts is done before they are assigned, not here.
		/// </summary>
		private double _NOPENING;
		[Display(Name="Opening")]
		public double NOPENING { get { return _NOPENING; } set { SetValue(ref _NOPENING, value, nameof(NOPENING)); } }
		private string _CTOTAMT;
		[Display(Name="Total Amt")]
		public string CTOTAMT { get { return _CTOTAMT; } set { SetValue(ref _CTOTAMT, value, nameof(CTOTAMT)); } }
		/// <summary>
		/// CGRTOTAMT has no Display label, unlike CTOTAMT, and the class does not derive either
		/// total from the section lists.
		/// </summary>
		private string _CGRTOTAMT;
		public string CGRTOTAMT { get { return _CGRTOTAMT; } set { SetValue(ref _CGRTOTAMT, value, nameof(CGRTOTAMT)); } }
		/// <summary>
		/// The setters of the three section lists see only a newly assigned list; adding or
		/// removing rows in a list already held does not pass through them.
		/// </summary>
		private List<ReportCombBillFirstSC> _ReportCombBillFirstSC;
		public List<ReportCombBillFirstSC> ReportCombBillFirstSC { get { return _ReportCombBillFirstSC; } set {SetValue(ref _ReportCombBillFirstSC,value,nameof(ReportCombBillFirstSC));} }
		private List<ReportCombBillLedgerSC> _ReportCombBillLedgerSC;
		public List<ReportCombBillLedgerSC> ReportCombBillLedgerSC { get { return _ReportCombBillLedgerSC; } set {SetValue(ref _ReportCombBillLedgerSC,value,nameof(ReportCombBillLedgerSC));} }
		/// <summary>
		/// The holdings section is null until assigned, like the other two, so code that walks the
		/// sections must check each list first.
		/// </summary>
		private List<ReportCombBillHoldTranSC> _ReportCombBillHoldTranSC;
		public List<ReportCombBillHoldTranSC> ReportCombBillHoldTranSC { get { return _ReportCombBillHoldTranSC; } set {SetValue(ref _ReportCombBillHoldTranSC,value,nameof(ReportCombBillHoldTranSC));} }
		private string _COPBAL;
		private string _COPAMT;
		/// <summary>
		/// This Display label applies to COPAMT, the member directly after it, and not to the field
		/// declared just above.
		/// </summary>
		[Display(Name="Opening Amt")]
		public string COPAMT { get { return _COPAMT; } set { SetValue(ref _COPAMT, value, nameof(COPAMT)); } }
	}
}
