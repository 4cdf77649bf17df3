/*
 * Loads the global lookup data that a session needs after login and returns it as one serialized
 * response. GetGlobalData asks the data access layer for a multi-table DataSet for the given firm,
 * financial year, branch-login flag, user name and cmultidp value. It hands each table, by fixed
 * position, to a matching Fill method that turns its rows into model objects. The resulting lists
 * go into a ListContainer in the same order, and the container is serialized through
 * BLLCompressor. The Fill methods are otherwise independent of one another and differ mainly in
 * what they return for an empty table.
 */
using BelmeRa.Model;
using System;
using System.Data;
using System.Linq;
using LdNetDAL = DAL.Authentication.DataDAL;

namespace BLL.Authentication
{
	/// <summary>
	/// Business-layer wrapper that turns the authentication data set into model lists; the only
	/// state it holds is the current user, which it hands on to the data access layer.
	/// </summary>
	public sealed class DataBLL
	{
		/// <summary>
		/// User context given to the constructor and passed unchanged to every DataDAL instance
		/// this class creates.
		/// </summary>
		private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

		// Constructor to initialize CurrUserObj
		public DataBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
		{
			CurrUserObj = vCurrUserObj;
		}

		#region Methods
		/// <summary>
		/// Reads nine tables from DataDAL.GetGlobalData and maps them by index: 0 branches, 1
		/// families, 2 exchanges, 3 company, 4 instruction types, 5 groups, 6 combo box source, 7
		/// report settings, 8 FTP settings. The DataSet must contain at least these nine tables in
		/// this order, because each Fill call reads a fixed index.
		/// </summary>
		public BelmeRa.Model.ServiceResponse GetGlobalData(int vFirmNumber, string vFinancialyear, bool vIsBranchLogin, string vUserName,string cmultidp)
		{
			BelmeRa.Model.ServiceResponse oServiceResponse = null;

			// Create new classes
			DataSet oDataSet = new DataSet();
			BelmeRa.Model.ListContainer oListContainer = new BelmeRa.Model.ListContainer();
			System.Collections.Generic.List<BelmeRa.Model.Masters.BranchMasterSC> oListBranch = null;
			System.Collections.Generic.List<BelmeRa.Model.Masters.FamilyMasterSC> oListFamily = null;
			System.Collections.Generic.List<BelmeRa.Model.Masters.ExchangeMasterSC> oListExchange = null;
			System.Collections.Generic.List<BelmeRa.Model.Masters.GroupMasterSC> oListGroup = null;			
			System.Collections.Generic.List<BelmeRa.Model.InstructionTypeSC> oListInstructionType = null;
			System.Collections.Generic.List<BelmeRa.Model.CompanySC> oListCompany = null;
			System.Collections.Generic.List<BelmeRa.Model.Helpers.ReportSettingSC> oListReportSetting = null;
			System.Collections.Generic.List<BelmeRa.Model.Helpers.LdFtpSettingSC> oLdFtpSetting = null;

			ComboBoxSource oComboBoxSource = new ComboBoxSource();

			// A new DataDAL is built per call from CurrUserObj, so the query runs in the current
			// user's context.
			LdNetDAL oLdNetDAL = new LdNetDAL(CurrUserObj);
			oDataSet = oLdNetDAL.GetGlobalData(vFirmNumber,vFinancialyear,vIsBranchLogin,vUserName,cmultidp);
			// A null DataSet from the data access layer is reported through
			// DAL.DALException.SendMessage with the branch-license message before any table is
			// read.
			if (oDataSet == null) DAL.DALException.SendMessage("~Branch license not purchase");
			oListBranch = FillBranchMasterSC(oDataSet.Tables[0]);
			oListFamily = FillFamilyMasterSC(oDataSet.Tables[1]);
			oListExchange = FillExchangeMasterSC(oDataSet.Tables[2]);
			oListCompany = FillCompany(oDataSet.Tables[3]);
			oListInstructionType = FillInstructionTypeSC(oDataSet.Tables[4]);
			oListGroup = FillGroupMasterSC(oDataSet.Tables[5]);
			// Table 6 is not mapped here but is passed to the shared BLLHelper.FillComboBoxSource
			// together with the two integer arguments shown.
			oComboBoxSource = BLLHelper.FillComboBoxSource(oDataSet.Tables[6], 1, 1);
			oListReportSetting = FillReportSetting(oDataSet.Tables[7]);
			oLdFtpSetting = FillLdFtpSettingSC(oDataSet.Tables[8]);



			// Items are added in the same order that the tables were read. Branch, family,
			// exchange, company and group entries can be null here, because their Fill methods
			// return null for an empty table.
			oListContainer.AddCollection(new object[] {  oListBranch, oListFamily, oListExchange, oListCompany,
															oListInstructionType, oListGroup, oComboBoxSource, oListReportSetting, oLdFtpSetting });

			// The container is passed by reference to BLLCompressor.Serialize, and the
			// ServiceResponse it produces is returned without further change.
			oServiceResponse = BLLCompressor.Serialize(ref oListContainer);

			return oServiceResponse;
		}
		//FillInstructionType
		private static System.Collections.Generic.List<BelmeRa.Model.InstructionTypeSC> FillInstructionTypeSC(DataTable vDataTable)
		{
			System.Collections.Generic.List<BelmeRa.Model.InstructionTypeSC> oList = null;

			if (vDataTable.Rows.Count == 0)
			{

				oList = new System.Collections.Generic.List<BelmeRa.Model.InstructionTypeSC>();
			}

			oList = (from DataRow dr in vDataTable.Rows
					 select new BelmeRa.Model.InstructionTypeSC()
					 {
						 // Spaces and hyphens are stripped from the category description before
						 // the lookup, so "Re-Mat Request" is looked up as "ReMatRequest". The
						 // text shown to the user keeps its original spacing.
						 Code = BelmeRa.Model.InstructionTypeSC.GetInstructionCode(BLLConverter.GetString(dr, "CCATDESC").Replace(" ","").Replace("-", "")),
						 DisplayString = BLLConverter.GetString(dr, "CCATDESC")
					 }).ToList();
			// A "Select" entry with Code -1 is appended after the mapped rows, at the end of the
			// list. An empty table therefore yields a list with just this one entry.
			oList.Add(new BelmeRa.Model.InstructionTypeSC() { Code = -1, DisplayString = "Select" });
			return oList;
		}
		#region Company
		/// <summary>
		/// Maps each company row to a CompanySC with its address, registration, printing, FTP path
		/// and default-control flag columns. It returns null, not an empty list, when the table has
		/// no rows.
		/// </summary>
		private static System.Collections.Generic.List<BelmeRa.Model.CompanySC> FillCompany(DataTable vDataTable)
		{
			System.Collections.Generic.List<BelmeRa.Model.CompanySC> oList = null;

			if (vDataTable.Rows.Count == 0) return null;

			 // Column names are passed to BLLConverter in mixed case exactly as written. The
			 // flag-style fields are read as strings, and NFIRMNUMBER, NDPID, NREPORTTOP and
			 // NROUNDOFFOPTION are read as integers.
			 oList = (from DataRow dr in vDataTable.Rows
					 select new BelmeRa.Model.CompanySC
					 {
						 NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
						 CCOMPANYNAME = BLLConverter.GetString(dr, "ccompanyname"),
						 CADDRESS1 = BLLConverter.GetString(dr, "caddress1"),
						 NDPID = BLLConverter.GetInt64(dr, "NDPID"),
						 CADDRESS2 = BLLConverter.GetString(dr, "caddress2"),
						 CADDRESS3 = BLLConverter.GetString(dr, "caddress3"),
						 CSTATE = BLLConverter.GetString(dr, "cstate"),
						 CCITY = BLLConverter.GetString(dr, "ccity"),
						 CPIN = BLLConverter.GetString(dr, "cpin"),
						 CTELEPHONE = BLLConverter.GetString(dr, "ctelephone"),
						 CFAX = BLLConverter.GetString(dr, "cfax"),
						 CEMAIL = BLLConverter.GetString(dr, "cemail"),
						 CDPTYPE = BLLConverter.GetString(dr, "cdptype"),
						 CSEBINUMBER = BLLConverter.GetString(dr, "csebinumber"),
						 CITPANNUMBER = BLLConverter.GetString(dr, "citpannumber"),
						 CSTREGNUMBER = BLLConverter.GetString(dr, "cstregnumber"),
						 DSTREGDDATE = BLLConverter.GetDateTime(dr, "dstregddate"),
						 CWEBSITE = BLLConverter.GetString(dr, "cwebsite"),
						 CCIN = BLLConverter.GetString(dr, "CCIN"),
						 CPREPRINTED = BLLConverter.GetString(dr, "cpreprinted"),
						 NREPORTTOP = BLLConverter.GetInt32(dr, "nreporttop"),
						 CPRINTBRANCHNAME = BLLConverter.GetString(dr, "cprintbranchname"),
						 CPRINTFAMILYNAME = BLLConverter.GetString(dr, "cprintfamilyname"),
						 CROUNDOFFBILLAMOUNT = BLLConverter.GetString(dr, "croundoffbillamount"),
						 NROUNDOFFOPTION = BLLConverter.GetInt32(dr, "nroundoffoption"),
						 CSHOWLDLEDGERBALANCE = BLLConverter.GetString(dr, "CSHOWLDLEDGERBALANCE"),

						 CPRINTZERO = BLLConverter.GetString(dr, "cprintzero"),
						 cPrintPhyshareTranno = BLLConverter.GetString(dr, "cPrintPhyshareTranno"),
						 CPRINTTRNNOINBILL = BLLConverter.GetString(dr, "CPRINTTRNNOINBILL"),
						 CCHARGEAMC = BLLConverter.GetString(dr, "CCHARGEAMC"),
						 CGETFACEVALUE = BLLConverter.GetString(dr, "CGETFACEVALUE"),
						 CAPPLYTOALLHOLDERS = BLLConverter.GetString(dr, "CAPPLYTOALLHOLDERS"),
						 CRESTRICT = BLLConverter.GetString(dr, "CRESTRICT"),
						 COLDEXCELFORMAT = BLLConverter.GetString(dr, "COLDEXCELFORMAT"),
						 CPOSTGSTINLDSEPERATEAC = BLLConverter.GetString(dr, "CPOSTGSTINLDSEPERATEAC"),
						 CLdJvIndividual = BLLConverter.GetString(dr, "CLdJvIndividual"),
						 CINTERDPEXECTIME = BLLConverter.GetString(dr, "CINTERDPEXECTIME"),
						 CUSESMTPFORINDEMAIL = BLLConverter.GetString(dr, "CUSESMTPFORINDEMAIL"),





						 CFTPEXPBOPATH = BLLConverter.GetString(dr, "CFTPEXPBOPATH"),
						 CFTPEXPINSTPATH = BLLConverter.GetString(dr, "CFTPEXPINSTPATH"),
						 CFTPBORESPPATH = BLLConverter.GetString(dr, "CFTPBORESPPATH"),
						 CFTPINSTRESPPATH = BLLConverter.GetString(dr, "CFTPINSTRESPPATH"),
						 PCOMPANYLOGO = BLLConverter.GetByte(dr, "pcompanylogo"),

						 CCARRYPMTDETAILSININST = BLLConverter.GetString(dr, "ccarrypmtdetailsininst"),
						 cupdateholdinginld = BLLConverter.GetString(dr, "cupdateholdinginld"),
						 cimpholdingusingdpm4 = BLLConverter.GetString(dr, "cimpholdingusingdpm4"),
						 cexclbrchgentinprint = BLLConverter.GetString(dr, "cexclbrchgentinprint"),

						 // Default Control
						 ChkIgnoreHolidaysDefault	= BLLConverter.GetString(dr, "cIgnoreHolidys"),
						 ChkIgnoreInactive	= BLLConverter.GetString(dr, "cIgnoreInactive"),
						 ChkUIgnoreNonPOA	= BLLConverter.GetString(dr, "cIgnoreNonPOA"),
						 CIGNOREHIGHVALUEREVERIFY = BLLConverter.GetString(dr, "CIGNOREHIGHVALUEREVERIFY"),
						 CIGNOREDORMANTREVERIFY = BLLConverter.GetString(dr, "CIGNOREDORMANTREVERIFY"),
						 CRECHECKER = BLLConverter.GetString(dr, "CRECHECKER"),
						 CDORMANTCHECKER = BLLConverter.GetString(dr, "CDORMANTCHECKER"),
						 CAUTOSERIALNOFORDEMAT = BLLConverter.GetString(dr, "CAUTOSERIALNOFORDEMAT"),
						 CAUTOSERIALNOFORREMAT = BLLConverter.GetString(dr, "CAUTOSERIALNOFORREMAT"),
						 CAUTOSERIALNOFORDESTAT = BLLConverter.GetString(dr, "CAUTOSERIALNOFORDESTAT"),
						 CAUTOSERIALNOFORRESTAT = BLLConverter.GetString(dr, "CAUTOSERIALNOFORRESTAT"),
						 CAUTOSERIALNOFORPLEDGE = BLLConverter.GetString(dr, "CAUTOSERIALNOFORPLEDGE"),
						 CHELPWITHDETAILS = BLLConverter.GetString(dr, "CHELPWITHDETAILS")
					 }).ToList<BelmeRa.Model.CompanySC>();
			return oList;
		}

		
		/// <summary>
		/// Maps branch rows to BranchMasterSC. It returns null for an empty table, and with one
		/// branch row the result is a one-element list.
		/// </summary>
		public static System.Collections.Generic.List<BelmeRa.Model.Masters.BranchMasterSC> FillBranchMasterSC(DataTable vDataTable)
		{
			System.Collections.Generic.List<BelmeRa.Model.Masters.BranchMasterSC> oList = null;

			if (vDataTable.Rows.Count == 0) return null;

			 oList = (from DataRow dr in vDataTable.Rows
					 select new BelmeRa.Model.Masters.BranchMasterSC
					 {
                         

                       // Several model fields take their values from differently named columns:
                       // CBRANCHADD1 reads cBranchAddress1, CBRANCHPIN reads cBranchzip,
                       // CBRANCHPHONE reads cBranchPhone1, and CREGIONCODE reads cRoCode.
                       CBRANCHCODE = BLLConverter.GetString(dr, "cBranchCode"),
                        CBRANCHNAME = BLLConverter.GetString(dr, "cBranchName"),
						CBRANCHADD1 = BLLConverter.GetString(dr, "cBranchAddress1"),
						CBRANCHADD2 = BLLConverter.GetString(dr, "cBranchAddress2"),
						CBRANCHADD3 = BLLConverter.GetString(dr, "cBranchAddress3"),
						CBRANCHCOUNTRY = BLLConverter.GetString(dr, "cBranchCountry"),
						CBRANCHSTATE = BLLConverter.GetString(dr, "cBranchState"),
						CBRANCHCITY = BLLConverter.GetString(dr, "cBranchCity"),
						CBRANCHPIN = BLLConverter.GetString(dr, "cBranchzip"),
						CBRANCHPHONE = BLLConverter.GetString(dr, "cBranchPhone1"),
						CBRANCHFAX = BLLConverter.GetString(dr, "cBranchFax"),
						CBRANCHEMAIL = BLLConverter.GetString(dr, "cBranchEmail"),
						CREGIONCODE = BLLConverter.GetString(dr, "cRoCode"),
						NFIRMNUMBER = BLLConverter.GetInt32(dr, "nFirmnumber"),
						NDPID = BLLConverter.GetInt64(dr, "nDpId")
					 }).ToList<BelmeRa.Model.Masters.BranchMasterSC>();
			return oList;
		}

		
		/// <summary>
		/// Maps family rows to FamilyMasterSC and returns null for an empty table.
		/// </summary>
		public static System.Collections.Generic.List<BelmeRa.Model.Masters.FamilyMasterSC> FillFamilyMasterSC(DataTable vDataTable)
		{
			System.Collections.Generic.List<BelmeRa.Model.Masters.FamilyMasterSC> oList = null;

			if (vDataTable.Rows.Count == 0) return null;

			oList = (from DataRow dr in vDataTable.Rows
					 select new BelmeRa.Model.Masters.FamilyMasterSC
					 {
						 // The identity and branch columns use BLLConverter.GetString or
						 // GetInt32/GetInt64. The address columns use TryGetString instead, which
						 // keeps them apart from the columns read with GetString.
						 NFIRMNUMBER = BLLConverter.GetInt32(dr, "nFirmnumber"),
						 NDPID = BLLConverter.GetInt64(dr, "nDpid"),
						 CFAMILYCODE = BLLConverter.GetString(dr, "cFamilyCode"),
						 CFAMILYNAME = BLLConverter.GetString(dr, "cFamilyName"),
						 CBRANCHCODE = BLLConverter.GetString(dr, "cBranchCode"),
						 CBRANCHNAME = BLLConverter.GetString(dr, "cBranchName"),
						 CFAMILYADDRESS1 = BLLConverter.TryGetString(dr, "caddress1"),
						 CFAMILYADDRESS2 = BLLConverter.TryGetString(dr, "caddress2"),
						 CFAMILYADDRESS3 = BLLConverter.TryGetString(dr, "caddress3"),
						 CFAMILYCITY = BLLConverter.TryGetString(dr, "ccity"),
						 CFAMILYCOUNTRY = BLLConverter.TryGetString(dr, "ccountry"),
						 CFAMILYSTATE = BLLConverter.TryGetString(dr, "cstate"),
						 CFAMILYPIN = BLLConverter.TryGetString(dr, "cpin")
					 }).ToList<BelmeRa.Model.Masters.FamilyMasterSC>();
			return oList;
		}

		
		/// <summary>
		/// Maps exchange rows to ExchangeMasterSC, keeping only the short code and the exchange id.
		/// It returns null for an empty table.
		/// </summary>
		public static System.Collections.Generic.List<BelmeRa.Model.Masters.ExchangeMasterSC> FillExchangeMasterSC(DataTable vDataTable)
		{
			System.Collections.Generic.List<BelmeRa.Model.Masters.ExchangeMasterSC> oList = null;

			if (vDataTable.Rows.Count == 0) return null;

			 oList = (from DataRow dr in vDataTable.Rows
					 select new BelmeRa.Model.Masters.ExchangeMasterSC
					 {
						 CEXCHSHORTCODE = BLLConverter.GetString(dr, "cExchshortcode"),
						 CEXCHANGEID = BLLConverter.GetString(dr, "cExchangeId")
					 }).ToList<BelmeRa.Model.Masters.ExchangeMasterSC>();
			return oList;
		}

		
		/// <summary>
		/// Maps group rows to GroupMasterSC with code, name and firm number, and returns null for
		/// an empty table.
		/// </summary>
		public static System.Collections.Generic.List<BelmeRa.Model.Masters.GroupMasterSC> FillGroupMasterSC(DataTable vDataTable)
		{
			System.Collections.Generic.List<BelmeRa.Model.Masters.GroupMasterSC> oList = null;

			if (vDataTable.Rows.Count == 0) return null;

			oList = (from DataRow dr in vDataTable.Rows
					 select new BelmeRa.Model.Masters.GroupMasterSC
					 {
						 CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
						 CGROUPNAME = BLLConverter.GetString(dr, "CGROUPNAME"),
						 NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER")
					 }).ToList<BelmeRa.Model.Masters.GroupMasterSC>();
			return oList;
		}



		//LdFtpSetting
		public static System.Collections.Generic.List<BelmeRa.Model.Helpers.LdFtpSettingSC> FillLdFtpSettingSC(DataTable vDataTable)
		{
			System.Collections.Generic.List<BelmeRa.Model.Helpers.LdFtpSettingSC> oList = null;

			// With no rows, a single placeholder is returned whose host, user, password and
			// connection string are each one space. NPORTNUMBER keeps its default value in that
			// case.
			if (vDataTable.Rows.Count == 0)
			{
				BelmeRa.Model.Helpers.LdFtpSettingSC ldFtpSetting = new BelmeRa.Model.Helpers.LdFtpSettingSC();
				ldFtpSetting = new BelmeRa.Model.Helpers.LdFtpSettingSC()
				{
					CHOSTNAME = " ",
					CLOGINUSER = " ",
					CLOGINPASSWORD = " ",
					cLdConnectstr = " "
				};
				oList = new System.Collections.Generic.List<BelmeRa.Model.Helpers.LdFtpSettingSC>();
				oList.Add(ldFtpSetting);
				return oList;
			}

			 // With rows present, every row becomes one LdFtpSettingSC. cLdConnectstr is read from
			 // the cldconnectionstring column.
			 oList = (from DataRow dr in vDataTable.Rows
					 select new BelmeRa.Model.Helpers.LdFtpSettingSC
					 {
						 CHOSTNAME = BLLConverter.GetString(dr, "CHOSTNAME"),
						 CLOGINUSER = BLLConverter.GetString(dr, "CLOGINUSER"),
						 CLOGINPASSWORD = BLLConverter.GetString(dr, "CLOGINPASSWORD"),
						 NPORTNUMBER = BLLConverter.GetInt32(dr, "NPORTNUMBER"),
						 cLdConnectstr = BLLConverter.GetString(dr, "cldconnectionstring")
					 }).ToList<BelmeRa.Model.Helpers.LdFtpSettingSC>();
			return oList;
		}
		/// <summary>
		/// Turns key/value report style rows into ReportSettingSC objects. Each row's ckeyname
		/// decides which pair of colour properties is filled.
		/// </summary>
		public static System.Collections.Generic.List<BelmeRa.Model.Helpers.ReportSettingSC> FillReportSetting(DataTable vDataTable)
		{
			System.Collections.Generic.List<BelmeRa.Model.Helpers.ReportSettingSC> oList = null;
			// The list is created up front, so rows whose key matches no case leave the result
			// empty rather than null.
			oList = new System.Collections.Generic.List<BelmeRa.Model.Helpers.ReportSettingSC>();
			
			// An empty table returns a new empty list, which the caller places in the container as
			// it is.
			if (vDataTable!=null &&  vDataTable.Rows.Count == 0) return new System.Collections.Generic.List<BelmeRa.Model.Helpers.ReportSettingSC>();

			foreach (DataRow dr in vDataTable.Rows)
			{
				string x;
				// The key is compared case-sensitively by the switch. A row with any key other
				// than the ten listed cases is skipped without being added.
				x = BLLConverter.GetString(dr, "ckeyname");
				switch (x)
				{
					// PageTitleFC is the only case that reads cforecolor alone. Every other case
					// also reads cbackcolor into a matching BC property.
					case "PageTitleFC":
						oList.Add(new BelmeRa.Model.Helpers.ReportSettingSC()
						{
							Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
							ID = BLLConverter.GetInt32(dr, "NID"),
							PageTitleFC = BLLConverter.GetString(dr, "cforecolor")
						});
						break;
					// Each case creates a separate ReportSettingSC with only ID, Isselected and
					// its own pair of colours set. A table with ten matching rows gives ten
					// objects, each carrying one style.
					case "PageHeaderData":
						oList.Add(new BelmeRa.Model.Helpers.ReportSettingSC()
						{
							Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
							ID = BLLConverter.GetInt32(dr, "NID"),
							PageHeaderDataBC = BLLConverter.GetString(dr, "cbackcolor"),
							PageHeaderDataFC = BLLConverter.GetString(dr, "cforecolor")
						});
						break;
					case "PageHeaderLable":
						oList.Add(new BelmeRa.Model.Helpers.ReportSettingSC()
						{
							Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
							ID = BLLConverter.GetInt32(dr, "NID"),
							PageHeaderLableBC = BLLConverter.GetString(dr, "cbackcolor"),
							PageHeaderLableFC = BLLConverter.GetString(dr, "cforecolor")
						});
						break;
					case "GroupHeaderLable":
						oList.Add(new BelmeRa.Model.Helpers.ReportSettingSC()
						{
							Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
							ID = BLLConverter.GetInt32(dr, "NID"),
							GroupHeaderLableBC = BLLConverter.GetString(dr, "cbackcolor"),
							GroupHeaderLableFC = BLLConverter.GetString(dr, "cforecolor")
						});
						break;
					case "GroupHeaderData":
						oList.Add(new BelmeRa.Model.Helpers.ReportSettingSC()
						{
							Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
							ID = BLLConverter.GetInt32(dr, "NID"),
							GroupHeaderDataBC = BLLConverter.GetString(dr, "cbackcolor"),
							GroupHeaderDataFC = BLLConverter.GetString(dr, "cforecolor")
						});
						break;
					// Odd and even table rows are stored as separate entries, so alternating row
					// colours need both keys present in the table.
					case "TableRowOdd":
						oList.Add(new BelmeRa.Model.Helpers.ReportSettingSC()
						{
							Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
							ID = BLLConverter.GetInt32(dr, "NID"),
							TableRowOddBC = BLLConverter.GetString(dr, "cbackcolor"),
							TableRowOddFC = BLLConverter.GetString(dr, "cforecolor")
						});
						break;
					case "TableRowEven":
						oList.Add(new BelmeRa.Model.Helpers.ReportSettingSC()
						{
							Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
							ID = BLLConverter.GetInt32(dr, "NID"),
							TableRowEvenBC = BLLConverter.GetString(dr, "cbackcolor"),
							TableRowEvenFC = BLLConverter.GetString(dr, "cforecolor")
						});
						break;
					case "ReportFooter":
						oList.Add(new BelmeRa.Model.Helpers.ReportSettingSC()
						{
							Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
							ID = BLLConverter.GetInt32(dr, "NID"),
							ReportFooterBC = BLLConverter.GetString(dr, "cbackcolor"),
							ReportFooterFC = BLLConverter.GetString(dr, "cforecolor")
						});
						break;
					// This case handles the exact key "TableHeader2"; a row keyed "TableHeader"
					// matches no case and is dropped.
					case "TableHeader2":
						oList.Add(new BelmeRa.Model.Helpers.ReportSettingSC()
						{
							Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
							ID = BLLConverter.GetInt32(dr, "NID"),
							TableHeader2BC = BLLConverter.GetString(dr, "cbackcolor"),
							TableHeader2FC = BLLConverter.GetString(dr, "cforecolor")
						});
						break;
					case "TableHeaderFooter":
						oList.Add(new BelmeRa.Model.Helpers.ReportSettingSC()
						{
							Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
							ID = BLLConverter.GetInt32(dr, "NID"),
							TableHeaderFooterBC = BLLConverter.GetString(dr, "cbackcolor"),
							TableHeaderFooterFC = BLLConverter.GetString(dr, "cforecolor")
						});
						break;
				}
			}
			// Rows are added in table order, so the list keeps the order in which the data access
			// layer returned the settings.
			return oList;
		}
        #endregion
        #endregion

    }
}
