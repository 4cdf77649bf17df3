/*
 * Turns the multi-table DataSet from the authentication data layer into typed reference lists and
 * packs them into one service response. GetGlobalData is the entry point: it hands the stored user
 * to DataDAL, reads nine tables by position, and sends each to a Fill method that projects rows
 * through a static selector delegate. The Fill methods keep no state, so the public ones can be
 * reused on any table with the expected column names. Empty tables give null for most lists, but
 * instruction types, FTP settings and report settings always come back as a list.
 */
using System;
using System.Linq;
 
namespace BLL.Authentication
{
    /// <summary>
    /// Each instance is bound to one user through its constructor; everything else in the class is
    /// static and shares only the read-only selector delegates.
    /// </summary>
    public sealed class DataBLL
    {
        /// <summary>
        /// User passed in at construction; its only use is building the DataDAL in GetGlobalData.
        /// </summary>
        private Model.Authentication.UserSC currUserObj;
        private Model.Authentication.UserSC CurrUserObj
        {
            get
            {
                return currUserObj;
            }
            set
            {
                currUserObj = value;
            }
        }
 
        /// <summary>
        /// The user object is stored as given and handed later to the data layer, so it must be in
        /// place before GetGlobalData runs.
        /// </summary>
        public DataBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
 
        /// <summary>
        /// The arguments pass unchanged to DataDAL.GetGlobalData, and this method only shapes its
        /// result. The steps run in a fixed order: fetch, check for null, fill each list, add all
        /// lists to the container in one call, then serialize.
        /// </summary>
        public Model.ServiceResponse GetGlobalData(int vFirmNumber, string vFinancialyear, bool vIsBranchLogin, string vUserName, string cmultidp)
        {
            Model.ServiceResponse response = null;
            System.Data.DataSet globalData = new System.Data.DataSet();
            Model.ListContainer container = new Model.ListContainer();
            System.Collections.Generic.List<Model.Masters.BranchMasterSC> branches = null;
            System.Collections.Generic.List<Model.Masters.FamilyMasterSC> families = null;
            System.Collections.Generic.List<Model.Masters.ExchangeMasterSC> exchanges = null;
            System.Collections.Generic.List<Model.Masters.GroupMasterSC> groups = null;
            System.Collections.Generic.List<Model.InstructionTypeSC> instructionTypes = null;
            System.Collections.Generic.List<Model.CompanySC> companies = null;
            System.Collections.Generic.List<Model.Helpers.ReportSettingSC> reportSettings = null;
            System.Collections.Generic.List<Model.Helpers.LdFtpSettingSC> ftpSettings = null;
            Model.ComboBoxSource comboBoxSource = new Model.ComboBoxSource();
 
            DAL.Authentication.DataDAL dataDal = new DAL.Authentication.DataDAL(CurrUserObj);
            globalData = dataDal.GetGlobalData(vFirmNumber, vFinancialyear, vIsBranchLogin, vUserName, cmultidp);
 
            // A null DataSet goes to DALException.SendMessage with a branch-licence message; the
            // table reads below assume the DataSet is present.
            if (globalData == null)
                DAL.DALException.SendMessage("~Branch license not purchase");
 
            // Tables are read by index, so the data layer must return them in this order: 0
            // branches, 1 families, 2 exchanges, 3 company, 4 instruction types, 5 groups, 6
            // combo-box source, 7 report settings, 8 FTP settings. Reordering or dropping a result
            // set would feed rows to a selector that expects other column names.
            branches = FillBranchMasterSC(globalData.Tables[0]);
            families = FillFamilyMasterSC(globalData.Tables[1]);
            exchanges = FillExchangeMasterSC(globalData.Tables[2]);
            companies = FillCompany(globalData.Tables[3]);
            instructionTypes = FillInstructionTypeSC(globalData.Tables[4]);
            groups = FillGroupMasterSC(globalData.Tables[5]);
 
            // Table 6 goes to the shared BLLHelper instead of a local selector, and the arguments
            // 1, 1 are passed as they stand.
            comboBoxSource = BLLHelper.FillComboBoxSource(globalData.Tables[6], 1, 1);
 
            reportSettings = FillReportSetting(globalData.Tables[7]);
 
            ftpSettings = FillLdFtpSettingSC(globalData.Tables[8]);
 
            // For empty tables, branches, families, exchanges, companies and groups arrive here as
            // null and go into the container as they are. The argument order here is the order the
            // container receives them.
            container.AddCollection(branches, families, exchanges, companies, instructionTypes, groups, comboBoxSource, reportSettings, ftpSettings);
            // The container is passed by ref to BLLCompressor.Serialize, and the ServiceResponse
            // it returns is the method's result.
            response = BLLCompressor.Serialize<Model.ListContainer>(ref container);
            return response;
        }
        /// <summary>
        /// The instruction code is looked up from the category description with every space and
        /// hyphen removed, while the display text keeps the raw description. For example, "Inter -
        /// Depository" becomes "InterDepository" before GetInstructionCode sees it. Descriptions
        /// that differ only in spacing or hyphens therefore map to the same code.
        /// </summary>
        private static readonly Func<System.Data.DataRow, Model.InstructionTypeSC> instructionTypeSelector = (dr) => new Model.InstructionTypeSC()
        {
            Code = Model.InstructionTypeSC.GetInstructionCode(BLLConverter.GetString(dr, "CCATDESC").Replace(" ", "").Replace("-", "")),
            DisplayString = BLLConverter.GetString(dr, "CCATDESC")
        };
        /// <summary>
        /// Projects every row through the selector and then appends a placeholder entry.
        /// </summary>
        private static System.Collections.Generic.List<Model.InstructionTypeSC> FillInstructionTypeSC(System.Data.DataTable vDataTable)
        {
            System.Collections.Generic.List<Model.InstructionTypeSC> result = null;
 
            if (vDataTable.Rows.Count == 0)
            {
                result = new System.Collections.Generic.List<Model.InstructionTypeSC>();
            }
 
 
            result = vDataTable.Rows.Cast<System.Data.DataRow>().Select(instructionTypeSelector).ToList();
            // The placeholder has Code -1 and the text Select and is added after the data rows. It
            // is always the last item, and with an empty table it is the only one.
            result.Add(new Model.InstructionTypeSC() { Code = -1, DisplayString = "Select" });
            return result;
        }
        /// <summary>
        /// Maps one company profile row column by column. Column names mix upper and lower case as
        /// the table supplies them, and the logo column is read through BLLConverter.GetByte.
        /// Adding a property means adding both the model member and a matching column in table 3.
        /// </summary>
        private static readonly Func<System.Data.DataRow, Model.CompanySC> companySelector = (dr) => new Model.CompanySC()
        {
            NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
            CCOMPANYNAME = BLLConverter.GetString(dr, "ccompanyname"),
            CADDRESS1 = BLLConverter.GetString(dr, "caddress1"),
            NDPID = BLLConverter.GetInt32(dr, "NDPID"),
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
            CINTERDPEXECTIME= BLLConverter.GetString(dr, "CINTERDPEXECTIME"),   
            CUSESMTPFORINDEMAIL= BLLConverter.GetString(dr, "CUSESMTPFORINDEMAIL"),
            CFTPEXPBOPATH= BLLConverter.GetString(dr, "CFTPEXPBOPATH"),         
            CFTPEXPINSTPATH= BLLConverter.GetString(dr, "CFTPEXPINSTPATH"),      
            CFTPBORESPPATH= BLLConverter.GetString(dr, "CFTPBORESPPATH"),         
            CFTPINSTRESPPATH= BLLConverter.GetString(dr, "CFTPINSTRESPPATH"),    
            PCOMPANYLOGO = BLLConverter.GetByte(dr, "pcompanylogo"),
            CCARRYPMTDETAILSININST = BLLConverter.GetString(dr, "ccarrypmtdetailsininst")
            
        };
 
        /// <summary>
        /// An empty table gives null, not an empty list, so code reading the company profile must
        /// handle a missing list.
        /// </summary>
        private static System.Collections.Generic.List<Model.CompanySC> FillCompany(System.Data.DataTable vDataTable)
        {
            System.Collections.Generic.List<Model.CompanySC> result = null;
 
            if (vDataTable.Rows.Count == 0)
                return null;
 
            result = vDataTable.Rows.Cast<System.Data.DataRow>().Select(companySelector).ToList();
            return result;
        }
        /// <summary>
        /// Several branch properties do not match their column names. CBRANCHPIN reads cBranchzip,
        /// CBRANCHPHONE reads cBranchPhone1 and CREGIONCODE reads cRoCode, so a column rename must
        /// be made on the column side of each pair.
        /// </summary>
        private static readonly Func<System.Data.DataRow, Model.Masters.BranchMasterSC> branchMasterSelector = (dr) => new Model.Masters.BranchMasterSC()
        {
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
            NDPID = BLLConverter.GetInt32(dr, "nDpId")
        };
        /// <summary>
        /// Public and static, so other code can reuse the mapping without a user instance. Returns
        /// null for an empty table.
        /// </summary>
        public static System.Collections.Generic.List<Model.Masters.BranchMasterSC> FillBranchMasterSC(System.Data.DataTable vDataTable)
        {
            System.Collections.Generic.List<Model.Masters.BranchMasterSC> result = null;
 
            if (vDataTable.Rows.Count == 0)
                return null;
 
            result = vDataTable.Rows.Cast<System.Data.DataRow>().Select(branchMasterSelector).ToList();
            return result;
        }
        /// <summary>
        /// Family rows carry the code and name of their branch as well as their own. The address
        /// columns are read through TryGetString, while the code, name and number columns use
        /// GetString and GetInt32.
        /// </summary>
        private static readonly Func<System.Data.DataRow, Model.Masters.FamilyMasterSC> familyMasterSelector = (dr) => new Model.Masters.FamilyMasterSC()
        {
            NFIRMNUMBER = BLLConverter.GetInt32(dr, "nFirmnumber"),
            NDPID = BLLConverter.GetInt32(dr, "nDpid"),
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
        };
        /// <summary>
        /// Same shape as the branch fill: one item per row, or null when the table has no rows.
        /// </summary>
        public static System.Collections.Generic.List<Model.Masters.FamilyMasterSC> FillFamilyMasterSC(System.Data.DataTable vDataTable)
        {
            System.Collections.Generic.List<Model.Masters.FamilyMasterSC> result = null;
 
            if (vDataTable.Rows.Count == 0)
                return null;
 
            result = vDataTable.Rows.Cast<System.Data.DataRow>().Select(familyMasterSelector).ToList();
            return result;
        }
        /// <summary>
        /// Keeps only the exchange short code and numeric id from each row.
        /// </summary>
        private static readonly Func<System.Data.DataRow, Model.Masters.ExchangeMasterSC> exchangeMasterSelector = (dr) => new Model.Masters.ExchangeMasterSC()
        {
            CEXCHSHORTCODE = BLLConverter.GetString(dr, "cExchshortcode"),
            NEXCHANGEID = BLLConverter.GetInt32(dr, "nExchangeId")
        };
        /// <summary>
        /// Returns null for an empty table, so code listing exchanges must handle a missing list.
        /// </summary>
        public static System.Collections.Generic.List<Model.Masters.ExchangeMasterSC> FillExchangeMasterSC(System.Data.DataTable vDataTable)
        {
            System.Collections.Generic.List<Model.Masters.ExchangeMasterSC> result = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            result = vDataTable.Rows.Cast<System.Data.DataRow>().Select(exchangeMasterSelector).ToList();
            return result;
        }
        /// <summary>
        /// Group rows map to three values: code, name and firm number.
        /// </summary>
        private static readonly Func<System.Data.DataRow, Model.Masters.GroupMasterSC> groupMasterSelector = (dr) => new Model.Masters.GroupMasterSC()
        {
            CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
            CGROUPNAME = BLLConverter.GetString(dr, "CGROUPNAME"),
            NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER")
        };
        /// <summary>
        /// Returns null for an empty table, like the other master-list fills.
        /// </summary>
        public static System.Collections.Generic.List<Model.Masters.GroupMasterSC> FillGroupMasterSC(System.Data.DataTable vDataTable)
        {
            System.Collections.Generic.List<Model.Masters.GroupMasterSC> result = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            result = vDataTable.Rows.Cast<System.Data.DataRow>().Select(groupMasterSelector).ToList();
            return result;
        }
        /// <summary>
        /// The connection-string column is named cldconnectionstring in the table but is stored in
        /// cLdConnectstr.
        /// </summary>
        private static readonly Func<System.Data.DataRow, Model.Helpers.LdFtpSettingSC> ldFtpSettingSelector = (dr) => new Model.Helpers.LdFtpSettingSC()
        {
            CHOSTNAME = BLLConverter.GetString(dr, "CHOSTNAME"),
            CLOGINUSER = BLLConverter.GetString(dr, "CLOGINUSER"),
            CLOGINPASSWORD = BLLConverter.GetString(dr, "CLOGINPASSWORD"),
            NPORTNUMBER = BLLConverter.GetInt32(dr, "NPORTNUMBER"),
            cLdConnectstr = BLLConverter.GetString(dr, "cldconnectionstring")
 
        };
        /// <summary>
        /// Never returns null or an empty list. With no rows the caller still gets one entry whose
        /// text fields are a single space and whose port number is not set, so consumers can always
        /// read the first item.
        /// </summary>
        public static System.Collections.Generic.List<Model.Helpers.LdFtpSettingSC> FillLdFtpSettingSC(System.Data.DataTable vDataTable)
        {
            System.Collections.Generic.List<Model.Helpers.LdFtpSettingSC> result = null;
            if (vDataTable.Rows.Count == 0)
            {
                Model.Helpers.LdFtpSettingSC defaultSetting = new Model.Helpers.LdFtpSettingSC();
                defaultSetting = new Model.Helpers.LdFtpSettingSC()
                          {
                              CHOSTNAME = " ",
                              CLOGINUSER = " ",
                              CLOGINPASSWORD = " ",
                              cLdConnectstr = " "
                          };
                result = new System.Collections.Generic.List<Model.Helpers.LdFtpSettingSC>();
                result.Add(defaultSetting);
                return result;
            }
            else
            {
                // With rows present, each row becomes one setting in table order and no
                // placeholder is added.
                result = vDataTable.Rows.Cast<System.Data.DataRow>().Select(ldFtpSettingSelector).ToList();
                return result;
            }
 
        }
 
        /// <summary>
        /// Turns each settings row into its own ReportSettingSC, using the row's ckeyname to choose
        /// which colour pair to fill. Every item also gets ID from NID and Isselected from
        /// NISSELECTED. An empty table gives a new empty list.
        /// </summary>
        public static System.Collections.Generic.List<Model.Helpers.ReportSettingSC> FillReportSetting(System.Data.DataTable vDataTable)
        {
            System.Collections.Generic.List<Model.Helpers.ReportSettingSC> result = null;
            result = new System.Collections.Generic.List<Model.Helpers.ReportSettingSC>();
 
            if (vDataTable != null && vDataTable.Rows.Count == 0)
                return new System.Collections.Generic.List<Model.Helpers.ReportSettingSC>();
 
 
            foreach (System.Data.DataRow dr in vDataTable.Rows)
            {
                // Keys are matched exactly and case-sensitively. A row whose key is not listed
                // below adds nothing, so the result can hold fewer items than the table has rows.
                switch (BLLConverter.GetString(dr,"ckeyname"))
                {
                    // PageTitleFC is the only key that reads just cforecolor; its item carries no
                    // back colour.
                    case "PageTitleFC":
                        // NISSELECTED is read as a 16-bit value and Convert.ToBoolean turns any
                        // non-zero value into true, so 1 gives true and 0 gives false.
                        result.Add(new Model.Helpers.ReportSettingSC()
                        {
                            Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
                            ID = BLLConverter.GetInt32(dr, "NID"),
                            PageTitleFC = BLLConverter.GetString(dr, "cforecolor")
                        });
                        break;
                    // For example, a row keyed PageHeaderLable fills only PageHeaderLableBC from
                    // cbackcolor and PageHeaderLableFC from cforecolor. Every other colour
                    // property on that item stays unset, so a consumer must look across items to
                    // build a full colour scheme.
                    case "PageHeaderLable":
                        result.Add(new Model.Helpers.ReportSettingSC()
                        {
                            Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
                            ID = BLLConverter.GetInt32(dr, "NID"),
                            PageHeaderLableBC = BLLConverter.GetString(dr, "cbackcolor"),
                            PageHeaderLableFC = BLLConverter.GetString(dr, "cforecolor")
                        });
                        break;
                    case "PageHeaderData":
                        result.Add(new Model.Helpers.ReportSettingSC()
                        {
                            Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
                            ID = BLLConverter.GetInt32(dr, "NID"),
                            PageHeaderDataBC = BLLConverter.GetString(dr, "cbackcolor"),
                            PageHeaderDataFC = BLLConverter.GetString(dr, "cforecolor")
                        });
                        break;
                    // The Group and Table keys follow the same pattern: each reads cbackcolor into
                    // its BC property and cforecolor into its FC property.
                    case "GroupHeaderLable":
                        result.Add(new Model.Helpers.ReportSettingSC()
                        {
                            Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
                            ID = BLLConverter.GetInt32(dr, "NID"),
                            GroupHeaderLableBC = BLLConverter.GetString(dr, "cbackcolor"),
                            GroupHeaderLableFC = BLLConverter.GetString(dr, "cforecolor")
                        });
                        break;
                    case "GroupHeaderData":
                        result.Add(new Model.Helpers.ReportSettingSC()
                        {
                            Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
                            ID = BLLConverter.GetInt32(dr, "NID"),
                            GroupHeaderDataBC = BLLConverter.GetString(dr, "cbackcolor"),
                            GroupHeaderDataFC = BLLConverter.GetString(dr, "cforecolor")
                        });
                        break;
                   
                    case "TableHeaderFooter":
                        result.Add(new Model.Helpers.ReportSettingSC()
                        {
                            Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
                            ID = BLLConverter.GetInt32(dr, "NID"),
                            TableHeaderFooterBC = BLLConverter.GetString(dr, "cbackcolor"),
                            TableHeaderFooterFC = BLLConverter.GetString(dr, "cforecolor")
                        });
                        break;
                    case "TableRowEven":
                        result.Add(new Model.Helpers.ReportSettingSC()
                        {
                            Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
                            ID = BLLConverter.GetInt32(dr, "NID"),
                            TableRowEvenBC = BLLConverter.GetString(dr, "cbackcolor"),
                            TableRowEvenFC = BLLConverter.GetString(dr, "cforecolor")
                        });
                        break;
                    case "TableRowOdd":
                        result.Add(new Model.Helpers.ReportSettingSC()
                        {
                            Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
                            ID = BLLConverter.GetInt32(dr, "NID"),
                            TableRowOddBC = BLLConverter.GetString(dr, "cbackcolor"),
                            TableRowOddFC = BLLConverter.GetString(dr, "cforecolor")
                        });
                        break;
                    case "ReportFooter":
                        result.Add(new Model.Helpers.ReportSettingSC()
                        {
                            Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
                            ID = BLLConverter.GetInt32(dr, "NID"),
                            ReportFooterBC = BLLConverter.GetString(dr, "cbackcolor"),
                            ReportFooterFC = BLLConverter.GetString(dr, "cforecolor")
                        });
                        break; 
                    // Adding a new colour area needs a new case here plus matching BC and FC
                    // properties on ReportSettingSC. Without both, rows with the new key are
                    // skipped.
                    case "TableHeader2":
                        result.Add(new Model.Helpers.ReportSettingSC()
                        {
                            Isselected = Convert.ToBoolean(BLLConverter.GetInt16(dr, "NISSELECTED")),
                            ID = BLLConverter.GetInt32(dr, "NID"),
                            TableHeader2BC = BLLConverter.GetString(dr, "cbackcolor"),
                            TableHeader2FC = BLLConverter.GetString(dr, "cforecolor")
                        });
                        break; 
                }
 
            }
 
 
            
            // Items keep the table's row order, minus any rows whose keys matched no case.
            return result;
        }
    }
}
