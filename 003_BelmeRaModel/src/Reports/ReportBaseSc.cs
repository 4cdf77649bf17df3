/*
 * Carries the filter choices for one report run as bindable properties, each setter passing its
 * backing field, the new value and its own name to the inherited SetValue. SetCompany copies the
 * firm's profile from another CompanySC into the inherited members and leaves every report filter
 * as it was. Clear empties only the generic from/to code and description range. The client and RTA
 * lists are plain auto-properties that start null, while some selection flags and dates get start
 * values when the object is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
	public class ReportBaseSC : CompanySC
	{
		private bool _IsNewClientDetails;
		private bool _IsOtherListControl;
		private bool _IsImportedClient;
		public bool IsNewClientDetails
		{
			get { return _IsNewClientDetails; }
			set { SetValue(ref _IsNewClientDetails, value, nameof(IsNewClientDetails)); }
		}
		/// <summary>
		/// A public field rather than a property, so writes to it bypass SetValue; UserName below
		/// works the same way.
		/// </summary>
		public bool IsBranchLogin;
		public bool IsOtherListControl
		{
			get { return _IsOtherListControl; }
			set { SetValue(ref _IsOtherListControl, value, nameof(IsOtherListControl)); }
		}
		public bool IsImportedClient
		{
			get { return _IsImportedClient; }
			set { SetValue(ref _IsImportedClient, value, nameof(IsImportedClient)); }
		}
		public string UserName;

		private int _NFIRMNUMBER;
		public bool IsDualPrinting
		{
			get { return _IsDualPrinting; }
			set { SetValue(ref _IsDualPrinting, value, nameof(IsDualPrinting)); }
		}
		/// <summary>
		/// Integer form of IsDualPrinting, computed on every read: true gives 1 and false gives 0.
		/// It has no setter or backing field, and the IsDualPrinting setter passes only its own
		/// name to SetValue, not this one.
		/// </summary>
		public int NDualPrinting
		{
			get { return IsDualPrinting ? 1 : 0; }
		}
		public string UDSOTHERS
		{
			get { return _UDSOTHERS; }
			set { SetValue(ref _UDSOTHERS, value, nameof(UDSOTHERS)); }
		}
		private string _LocalOutputFolder; public string LocalOutputFolder { get { return _LocalOutputFolder; } set { SetValue(ref _LocalOutputFolder, value, nameof(LocalOutputFolder)); } }
		private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
		private string _CGROUPNAME; public string CGROUPNAME { get { return _CGROUPNAME; } set { SetValue(ref _CGROUPNAME, value, nameof(CGROUPNAME)); } }
		private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
		private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
		private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
		private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
		private string _CFROMFAMILYCODE; public string CFROMFAMILYCODE { get { return _CFROMFAMILYCODE; } set { SetValue(ref _CFROMFAMILYCODE, value, nameof(CFROMFAMILYCODE)); } }
		private string _CFROMFAMILYNAME; public string CFROMFAMILYNAME { get { return _CFROMFAMILYNAME; } set { SetValue(ref _CFROMFAMILYNAME, value, nameof(CFROMFAMILYNAME)); } }
		private string _CTOFAMILYCODE; public string CTOFAMILYCODE { get { return _CTOFAMILYCODE; } set { SetValue(ref _CTOFAMILYCODE, value, nameof(CTOFAMILYCODE)); } }
		private string _CTOFAMILYNAME; public string CTOFAMILYNAME { get { return _CTOFAMILYNAME; } set { SetValue(ref _CTOFAMILYNAME, value, nameof(CTOFAMILYNAME)); } }
		/// <summary>
		/// NONE, ALPHA, CODE and UDS are independent flags: NONE starts true and the others start
		/// false. Setting one never clears the others here, so a caller that treats them as a
		/// single choice must reset the rest itself.
		/// </summary>
		private bool _NONE = true; public bool NONE { get { return _NONE; } set { SetValue(ref _NONE, value, nameof(NONE)); } }
		private bool _ALPHA; public bool ALPHA { get { return _ALPHA; } set { SetValue(ref _ALPHA, value, nameof(ALPHA)); } }
		private bool _CODE; public bool CODE { get { return _CODE; } set { SetValue(ref _CODE, value, nameof(CODE)); } }
		private bool _UDS; public bool UDS { get { return _UDS; } set { SetValue(ref _UDS, value, nameof(UDS)); } }
		/// <summary>
		/// The client range is held as separate id and name strings for each end; nothing here
		/// keeps an id and its name in step, and both start null.
		/// </summary>
		private string _CTOCLIENTID; public string CTOCLIENTID { get { return _CTOCLIENTID; } set { SetValue(ref _CTOCLIENTID, value, nameof(CTOCLIENTID)); } }
		private string _CTOCLIENTNAME; public string CTOCLIENTNAME { get { return _CTOCLIENTNAME; } set { SetValue(ref _CTOCLIENTNAME, value, nameof(CTOCLIENTNAME)); } }
		private string _CFROMCLIENTID; public string CFROMCLIENTID { get { return _CFROMCLIENTID; } set { SetValue(ref _CFROMCLIENTID, value, nameof(CFROMCLIENTID)); } }
		private string _CFROMCLIENTNAME; public string CFROMCLIENTNAME { get { return _CFROMCLIENTNAME; } set { SetValue(ref _CFROMCLIENTNAME, value, nameof(CFROMCLIENTNAME)); } }
		private bool _SHOWVALUATION; public bool SHOWVALUATION { get { return _SHOWVALUATION; } set { SetValue(ref _SHOWVALUATION, value, nameof(SHOWVALUATION)); } }
		private string _CEXCHANGE; public string CEXCHANGE { get { return _CEXCHANGE; } set { SetValue(ref _CEXCHANGE, value, nameof(CEXCHANGE)); } }
		private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
		/// <summary>
		/// DMARKETDATE, DFROMDATE and DTODATE each take the local DateTime.Now when the object is
		/// built, time of day included, so a caller that wants whole days must strip it. No check
		/// keeps DFROMDATE on or before DTODATE.
		/// </summary>
		private DateTime _DMARKETDATE = DateTime.Now; public DateTime DMARKETDATE { get { return _DMARKETDATE; } set { SetValue(ref _DMARKETDATE, value, nameof(DMARKETDATE)); } }
		/// <summary>
		/// Starts true, unlike the other print flags, which start false.
		/// </summary>
		private bool _PAGESKIP = true; public bool PAGESKIP { get { return _PAGESKIP; } set { SetValue(ref _PAGESKIP, value, nameof(PAGESKIP)); } }
		/// <summary>
		/// Starts as the enum's zero value until a caller assigns an output type.
		/// </summary>
		private ReportOutputType _REPORTOUTPUTTYPE; public ReportOutputType REPORTOUTPUTTYPE { get { return _REPORTOUTPUTTYPE; } set { SetValue(ref _REPORTOUTPUTTYPE, value, nameof(REPORTOUTPUTTYPE)); } }
		private DateTime _DFROMDATE = DateTime.Now; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
		private DateTime _DTODATE = DateTime.Now; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
		private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
		/// <summary>
		/// DLDSTARTDATE and DLDENDDATE have no start value, so they read DateTime.MinValue until
		/// assigned.
		/// </summary>
		private DateTime _DLDSTARTDATE; public DateTime DLDSTARTDATE { get { return _DLDSTARTDATE; } set { SetValue(ref _DLDSTARTDATE, value, nameof(DLDSTARTDATE)); } }
		private DateTime _DLDENDDATE; public DateTime DLDENDDATE { get { return _DLDENDDATE; } set { SetValue(ref _DLDENDDATE, value, nameof(DLDENDDATE)); } }
		/// <summary>
		/// Starts at 0; the meaning of each number is left to the code that reads it.
		/// </summary>
		private int _NSORTORDER; public int NSORTORDER { get { return _NSORTORDER; } set { SetValue(ref _NSORTORDER, value, nameof(NSORTORDER)); } }

		private string _UDSClients; public string UDSClients { get { return _UDSClients; } set { SetValue(ref _UDSClients, value, nameof(UDSClients)); } }
		/// <summary>
		/// Separate from the inherited CFINANCIALYEAR; SetCompany fills only that inherited member,
		/// so this one stays null until set directly.
		/// </summary>
		private string _FinancialYear; public string FinancialYear { get { return _FinancialYear; } set { SetValue(ref _FinancialYear, value, nameof(FinancialYear)); } }
		private string _ScreenClientID; public string ScreenClientID { get { return _ScreenClientID; } set { SetValue(ref _ScreenClientID, value, nameof(ScreenClientID)); } }
		private string _ScreenClientName; public string ScreenClientName { get { return _ScreenClientName; } set { SetValue(ref _ScreenClientName, value, nameof(ScreenClientName)); } }
		private string _ScreenBranchName; public string ScreenBranchName { get { return _ScreenBranchName; } set { SetValue(ref _ScreenBranchName, value, nameof(ScreenBranchName)); } }
		private bool _IsDualPrinting;
		/// <summary>
		/// ActualClients and FilteredClients are plain auto-properties: they start null and their
		/// setters never call SetValue. ActualRTAs and FilteredRTAs below behave the same way.
		/// </summary>
		[Serialization.DoNotSerialize] public List<SelectedClientSC> ActualClients { get; set; }
		[Serialization.DoNotSerialize] public List<SelectedClientSC> FilteredClients { get; set; }
		/// <summary>
		/// Hides the inherited NFIRMNUMBER with its own backing field. SetCompany writes both the
		/// inherited member, through base, and this one, so either reference reads the same firm.
		/// </summary>
		[Display(Name = "Firm Number")] public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }

		/// <summary>
		/// Plain auto-property: it starts false and its setter never calls SetValue.
		/// </summary>
		public bool bRunDateRunTime { get; set; }

		#region RTA Details
		/// <summary>
		/// RTANONE, RTAALPHA, RTACODE and RTAUDS follow the same pattern as NONE, ALPHA, CODE and
		/// UDS: RTANONE starts true, and nothing here makes the four mutually exclusive.
		/// </summary>
		private bool _RTANONE = true; public bool RTANONE { get { return _RTANONE; } set { SetValue(ref _RTANONE, value, nameof(RTANONE)); } }
		private bool _RTAALPHA; public bool RTAALPHA { get { return _RTAALPHA; } set { SetValue(ref _RTAALPHA, value, nameof(RTAALPHA)); } }
		private bool _RTACODE; public bool RTACODE { get { return _RTACODE; } set { SetValue(ref _RTACODE, value, nameof(RTACODE)); } }
		private bool _RTAUDS; public bool RTAUDS { get { return _RTAUDS; } set { SetValue(ref _RTAUDS, value, nameof(RTAUDS)); } }
		/// <summary>
		/// The RTA range ids are nullable and start null. ScreenRTAID, by contrast, is a plain long
		/// that starts at 0.
		/// </summary>
		private long? _NTORTAID; public long? NTORTAID { get { return _NTORTAID; } set { SetValue(ref _NTORTAID, value, nameof(NTORTAID)); } }
		private string _CTORTANAME; public string CTORTANAME { get { return _CTORTANAME; } set { SetValue(ref _CTORTANAME, value, nameof(CTORTANAME)); } }
		private long? _NFROMRTAID; public long? NFROMRTAID { get { return _NFROMRTAID; } set { SetValue(ref _NFROMRTAID, value, nameof(NFROMRTAID)); } }
		private string _CFROMRTANAME; public string CFROMRTANAME { get { return _CFROMRTANAME; } set { SetValue(ref _CFROMRTANAME, value, nameof(CFROMRTANAME)); } }
		private string _UDSRTAs; public string UDSRTAs { get { return _UDSRTAs; } set { SetValue(ref _UDSRTAs, value, nameof(UDSRTAs)); } }
		private long _ScreenRTAID; public long ScreenRTAID { get { return _ScreenRTAID; } set { SetValue(ref _ScreenRTAID, value, nameof(ScreenRTAID)); } }
		private string _ScreenRTAName; public string ScreenRTAName { get { return _ScreenRTAName; } set { SetValue(ref _ScreenRTAName, value, nameof(ScreenRTAName)); } }
		#endregion

		[Serialization.DoNotSerialize] public List<SelectedRTASC> ActualRTAs { get; set; }
		[Serialization.DoNotSerialize] public List<SelectedRTASC> FilteredRTAs { get; set; }
		/// <summary>
		/// These four range properties use the fields declared after them. They are the only values
		/// Clear resets.
		/// </summary>
		[Display(Name ="From Code")] public string CFROMCODE { get { return _CFROMCODE; } set { SetValue(ref _CFROMCODE, value, nameof(CFROMCODE)); } }
		[Display(Name ="To Code")] public string CTOCODE { get { return _CTOCODE; } set { SetValue(ref _CTOCODE, value, nameof(CTOCODE)); } }
		[Display(Name ="From Description")] public string CFROMDESC { get { return _CFROMDESC; } set { SetValue(ref _CFROMDESC, value, nameof(CFROMDESC)); } }
		[Display(Name ="To Description")] public string CTODESC { get { return _CTODESC; } set { SetValue(ref _CTODESC, value, nameof(CTODESC)); } }

		private string _CFROMCODE;
		private string _CTOCODE;
		private string _CFROMDESC;
		private string _CTODESC;
		private string _UDSOTHERS;
		/// <summary>
		/// Copies the company profile member by member from vCompanySC into the members inherited
		/// from CompanySC. Report filters, ranges, lists and FinancialYear are not touched. A null
		/// argument throws NullReferenceException on the first read. A member added to CompanySC
		/// needs its own line here, or it keeps its earlier value.
		/// </summary>
		public void SetCompany(CompanySC vCompanySC)
		{
			CFINANCIALYEAR = vCompanySC.CFINANCIALYEAR;
			NDPID = vCompanySC.NDPID;
			// The base qualifier sends the value to the inherited NFIRMNUMBER. The unqualified
			// NFIRMNUMBER after it resolves to the hiding property declared in this class.
			base.NFIRMNUMBER = vCompanySC.NFIRMNUMBER;
			NFIRMNUMBER = vCompanySC.NFIRMNUMBER;
			CCOMPANYNAME = vCompanySC.CCOMPANYNAME;
			DENDDATE = vCompanySC.DENDDATE;
			PCOMPANYLOGO = vCompanySC.PCOMPANYLOGO;
			DSTARTDATE = vCompanySC.DSTARTDATE;
			CDPTYPE = vCompanySC.CDPTYPE;
			CMULTIPLEDP = vCompanySC.CMULTIPLEDP;
			CADDRESS1 = vCompanySC.CADDRESS1;
			CADDRESS2 = vCompanySC.CADDRESS2;
			CADDRESS3 = vCompanySC.CADDRESS3;
			CSTATE = vCompanySC.CSTATE;
			CCITY = vCompanySC.CCITY;
			CPIN = vCompanySC.CPIN;
			CTELEPHONE = vCompanySC.CTELEPHONE;
			CFAX = vCompanySC.CFAX;
			CEMAIL = vCompanySC.CEMAIL;
			CSEBINUMBER = vCompanySC.CSEBINUMBER;
			CITPANNUMBER = vCompanySC.CITPANNUMBER;
			CSTREGNUMBER = vCompanySC.CSTREGNUMBER;
			DSTREGDDATE = vCompanySC.DSTREGDDATE;
			CWEBSITE = vCompanySC.CWEBSITE;
			CCIN = vCompanySC.CCIN;
			CPREPRINTED = vCompanySC.CPREPRINTED;
			NREPORTTOP = vCompanySC.NREPORTTOP;
			CROUNDOFFBILLAMOUNT = vCompanySC.CROUNDOFFBILLAMOUNT;
			NROUNDOFFOPTION = vCompanySC.NROUNDOFFOPTION;
			CPRINTZERO = vCompanySC.CPRINTZERO;
			CPRINTBRANCHNAME = vCompanySC.CPRINTBRANCHNAME;
			CPRINTFAMILYNAME = vCompanySC.CPRINTFAMILYNAME;
			CSHOWLDLEDGERBALANCE = vCompanySC.CSHOWLDLEDGERBALANCE;
			CPRINTTRNNOINBILL = vCompanySC.CPRINTTRNNOINBILL;
			CGETFACEVALUE = vCompanySC.CGETFACEVALUE;
			CCHARGEAMC = vCompanySC.CCHARGEAMC;
			CAPPLYTOALLHOLDERS = vCompanySC.CAPPLYTOALLHOLDERS;
		}
		/// <summary>
		/// Sets the four generic range values to empty strings, not null, so readers after Clear
		/// see "" rather than null. Client, family, group, branch and RTA ranges, dates, flags and
		/// lists keep their values.
		/// </summary>
		public void Clear()
		{
			CTOCODE = string.Empty;
			CTODESC = string.Empty;
			CFROMDESC = string.Empty;
			CFROMCODE = string.Empty;
		}
		#region CR1.7
		/// <summary>
		/// Starts false, like every bool here that has no explicit start value.
		/// </summary>
		private bool _ISCLIENTWISEPDF;
		public bool ISCLIENTWISEPDF { get { return _ISCLIENTWISEPDF; } set { SetValue(ref _ISCLIENTWISEPDF, value, nameof(ISCLIENTWISEPDF)); } }
		#endregion

		#region CR 1.7
		/// <summary>
		/// Starts at DateTime.MinValue until assigned.
		/// </summary>
		private DateTime _DHOLDINGMARKETTYPE;
		[Display(Name = "Code")]
		public DateTime DHOLDINGMARKETTYPE { get { return _DHOLDINGMARKETTYPE; } set { SetValue(ref _DHOLDINGMARKETTYPE, value, nameof(DHOLDINGMARKETTYPE)); } }
		#endregion

		#region FSProject_2.8(#225_226_FS_Backoffice_Ledger_Report)
		/// <summary>
		/// Starts false; nothing here links it to SHOWVALUATION, so the two flags are set
		/// independently.
		/// </summary>
		private bool _SHOWVALUATIONLEDGER;
		public bool SHOWVALUATIONLEDGER { get { return _SHOWVALUATIONLEDGER; } set { SetValue(ref _SHOWVALUATIONLEDGER, value, nameof(SHOWVALUATIONLEDGER)); } }
		#endregion

		#region FSProject_2.8(#225_226_FS_Backoffice_Ledger_Report)
		/// <summary>
		/// Has no start value and reads DateTime.MinValue until a caller assigns a ledger date.
		/// </summary>
		private DateTime _DLEDGERDATE;
		public DateTime DLEDGERDATE { get { return _DLEDGERDATE; } set { SetValue(ref _DLEDGERDATE, value, nameof(DLEDGERDATE)); } }
		#endregion

		#region #508_CDSLChange_Process

		/// <summary>
		/// Starts false and is set only by callers; nothing in this class reads it.
		/// </summary>
		private bool _ISNEWRATE;
		public bool ISNEWRATE { get { return _ISNEWRATE; } set { SetValue(ref _ISNEWRATE, value, nameof(ISNEWRATE)); } }

		#endregion
	}
}
