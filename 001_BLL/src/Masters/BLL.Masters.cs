/*
 * Maps ADO.NET data reader rows onto client-master model objects and lookup lists, with one mapper
 * per kind of record. Each list mapper takes a whole reader and returns null when it has no rows.
 * Otherwise it enumerates every remaining row as a DbDataRecord, projects it through a LINQ
 * Select, and materialises the list at once with ToList. The central KYC and
 * power-of-attorney/guardian mappers instead take one record the caller has already positioned;
 * they read only that row and never advance a reader. Every column is read through ReaderHelper,
 * and the leading letter of each column name matches its accessor: C columns as strings, D as
 * dates, N as integers. FillYesNo reads no data and builds a fixed two-entry list.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Masters
{
    #region Client
    public sealed partial class ClientBLL
    {
        /// <summary>
        /// Builds one central KYC model from a single flat record that holds three holders side by
        /// side. Each field appears three times, and the suffix CKYC1, CKYC2 or CKYC3 picks the
        /// holder. The three blocks read the same 32 columns in the same order, so adding a field
        /// means adding it to all three blocks and to the model. Dates go through GetDateTime and
        /// NCKYCREFERENCENO through GetInt32; every other column is read as a string.
        /// </summary>
        private static Model.Masters.Client.CKYCDetailsSC FillCentralKYC(DbDataRecord dr)
        {
            // All properties are set in one object initializer and none depends on another, so the
            // order of the assignments has no effect on the result.
            return new Model.Masters.Client.CKYCDetailsSC() {
                CHOLDERTYPEFLAGCODECKYC1 = ReaderHelper.GetString(dr, "CHOLDERTYPEFLAGCODECKYC1"),
                CHOLDERTYPECODECKYC1 = ReaderHelper.GetString(dr, "CHOLDERTYPECODECKYC1"),
                CACTYPECODECKYC1 = ReaderHelper.GetString(dr, "CACTYPECODECKYC1"),
                CFATHERSPOUSEFLAGCKYC1 = ReaderHelper.GetString(dr, "CFATHERSPOUSEFLAGCKYC1"),
                CFATHERSPOUSEPREFIXCKYC1 = ReaderHelper.GetString(dr, "CFATHERSPOUSEPREFIXCKYC1"),
                CCOUNTRYCODECKYC1 = ReaderHelper.GetString(dr, "CCOUNTRYCODECKYC1"),
                CCOUNTRYCODERESDCKYC1 = ReaderHelper.GetString(dr, "CCOUNTRYCODERESDCKYC1"),
                CIDTYPECODECKYC1 = ReaderHelper.GetString(dr, "CIDTYPECODECKYC1"),
                CTAXIDENTIFICATIONNOCKYC1 = ReaderHelper.GetString(dr, "CTAXIDENTIFICATIONNOCKYC1"),
                CCOUNTRYCODETINCKYC1 = ReaderHelper.GetString(dr, "CCOUNTRYCODETINCKYC1"),
                CPERADDTYPECODECKYC1 = ReaderHelper.GetString(dr, "CPERADDTYPECODECKYC1"),
                CCORRADDTYPECODECKYC1 = ReaderHelper.GetString(dr, "CCORRADDTYPECODECKYC1"),
                CRISKCATEGORYCKYC1 = ReaderHelper.GetString(dr, "CRISKCATEGORYCKYC1"),
                CIPVBRANCHCKYC1 = ReaderHelper.GetString(dr, "CIPVBRANCHCKYC1"),
                CIPVEMPCODECKYC1 = ReaderHelper.GetString(dr, "CIPVEMPCODECKYC1"),
                DDECLARATIONDATECKYC1 = ReaderHelper.GetDateTime(dr, "DDECLARATIONDATECKYC1"),
                CDECLARATIONPLACECKYC1 = ReaderHelper.GetString(dr, "CDECLARATIONPLACECKYC1"),
                CIDPROOFCODECKYC1 = ReaderHelper.GetString(dr, "CIDPROOFCODECKYC1"),
                CAPPMAIDENPREFIXCKYC1 = ReaderHelper.GetString(dr, "CAPPMAIDENPREFIXCKYC1"),
                CAPPMAIDENNAMECKYC1 = ReaderHelper.GetString(dr, "CAPPMAIDENNAMECKYC1"),
                CMOTHERSMAIDENNAMECKYC1 = ReaderHelper.GetString(dr, "CMOTHERSMAIDENNAMECKYC1"),
                NCKYCREFERENCENOCKYC1 = ReaderHelper.GetInt32(dr, "NCKYCREFERENCENOCKYC1"),
                CCKYCRESPONSEREFNOCKYC1 = ReaderHelper.GetString(dr, "CCKYCRESPONSEREFNOCKYC1"),
                CCKYCREMARKCKYC1 = ReaderHelper.GetString(dr, "CCKYCREMARKCKYC1"),
                CCKYCNOCKYC1 = ReaderHelper.GetString(dr, "CCKYCNOCKYC1"),
                CEIDNUMBERCKYC1 = ReaderHelper.GetString(dr, "CEIDNUMBERCKYC1"),
                CKYCCIDPROOFCODECKYC1 = ReaderHelper.GetString(dr, "CKYCCIDPROOFCODECKYC1"),
                CNAMEASPERPANCKYC1 = ReaderHelper.GetString(dr, "CNAMEASPERPANCKYC1"),
                CAPPTYPECODECKYC1 = ReaderHelper.GetString(dr, "CAPPTYPECODECKYC1"),
                CFNAMEASPERPANCKYC1 = ReaderHelper.GetString(dr, "CFNAMEASPERPANCKYC1"),
                CMNAMEASPERPANCKYC1 = ReaderHelper.GetString(dr, "CMNAMEASPERPANCKYC1"),
                CLNAMEASPERPANCKYC1 = ReaderHelper.GetString(dr, "CLNAMEASPERPANCKYC1"),
                CHOLDERTYPEFLAGCODECKYC2 = ReaderHelper.GetString(dr, "CHOLDERTYPEFLAGCODECKYC2"),
                CHOLDERTYPECODECKYC2 = ReaderHelper.GetString(dr, "CHOLDERTYPECODECKYC2"),
                CACTYPECODECKYC2 = ReaderHelper.GetString(dr, "CACTYPECODECKYC2"),
                CFATHERSPOUSEFLAGCKYC2 = ReaderHelper.GetString(dr, "CFATHERSPOUSEFLAGCKYC2"),
                CFATHERSPOUSEPREFIXCKYC2 = ReaderHelper.GetString(dr, "CFATHERSPOUSEPREFIXCKYC2"),
                CCOUNTRYCODECKYC2 = ReaderHelper.GetString(dr, "CCOUNTRYCODECKYC2"),
                CCOUNTRYCODERESDCKYC2 = ReaderHelper.GetString(dr, "CCOUNTRYCODERESDCKYC2"),
                CIDTYPECODECKYC2 = ReaderHelper.GetString(dr, "CIDTYPECODECKYC2"),
                CTAXIDENTIFICATIONNOCKYC2 = ReaderHelper.GetString(dr, "CTAXIDENTIFICATIONNOCKYC2"),
                CCOUNTRYCODETINCKYC2 = ReaderHelper.GetString(dr, "CCOUNTRYCODETINCKYC2"),
                CPERADDTYPECODECKYC2 = ReaderHelper.GetString(dr, "CPERADDTYPECODECKYC2"),
                CCORRADDTYPECODECKYC2 = ReaderHelper.GetString(dr, "CCORRADDTYPECODECKYC2"),
                CRISKCATEGORYCKYC2 = ReaderHelper.GetString(dr, "CRISKCATEGORYCKYC2"),
                CIPVBRANCHCKYC2 = ReaderHelper.GetString(dr, "CIPVBRANCHCKYC2"),
                CIPVEMPCODECKYC2 = ReaderHelper.GetString(dr, "CIPVEMPCODECKYC2"),
                DDECLARATIONDATECKYC2 = ReaderHelper.GetDateTime(dr, "DDECLARATIONDATECKYC2"),
                CDECLARATIONPLACECKYC2 = ReaderHelper.GetString(dr, "CDECLARATIONPLACECKYC2"),
                CIDPROOFCODECKYC2 = ReaderHelper.GetString(dr, "CIDPROOFCODECKYC2"),
                CAPPMAIDENPREFIXCKYC2 = ReaderHelper.GetString(dr, "CAPPMAIDENPREFIXCKYC2"),
                CAPPMAIDENNAMECKYC2 = ReaderHelper.GetString(dr, "CAPPMAIDENNAMECKYC2"),
                CMOTHERSMAIDENNAMECKYC2 = ReaderHelper.GetString(dr, "CMOTHERSMAIDENNAMECKYC2"),
                NCKYCREFERENCENOCKYC2 = ReaderHelper.GetInt32(dr, "NCKYCREFERENCENOCKYC2"),
                CCKYCRESPONSEREFNOCKYC2 = ReaderHelper.GetString(dr, "CCKYCRESPONSEREFNOCKYC2"),
                CCKYCREMARKCKYC2 = ReaderHelper.GetString(dr, "CCKYCREMARKCKYC2"),
                CCKYCNOCKYC2 = ReaderHelper.GetString(dr, "CCKYCNOCKYC2"),
                CEIDNUMBERCKYC2 = ReaderHelper.GetString(dr, "CEIDNUMBERCKYC2"),
                CKYCCIDPROOFCODECKYC2 = ReaderHelper.GetString(dr, "CKYCCIDPROOFCODECKYC2"),
                CNAMEASPERPANCKYC2 = ReaderHelper.GetString(dr, "CNAMEASPERPANCKYC2"),
                CAPPTYPECODECKYC2 = ReaderHelper.GetString(dr, "CAPPTYPECODECKYC2"),
                CFNAMEASPERPANCKYC2 = ReaderHelper.GetString(dr, "CFNAMEASPERPANCKYC2"),
                CMNAMEASPERPANCKYC2 = ReaderHelper.GetString(dr, "CMNAMEASPERPANCKYC2"),
                CLNAMEASPERPANCKYC2 = ReaderHelper.GetString(dr, "CLNAMEASPERPANCKYC2"),
                CHOLDERTYPEFLAGCODECKYC3 = ReaderHelper.GetString(dr, "CHOLDERTYPEFLAGCODECKYC3"),
                CHOLDERTYPECODECKYC3 = ReaderHelper.GetString(dr, "CHOLDERTYPECODECKYC3"),
                CACTYPECODECKYC3 = ReaderHelper.GetString(dr, "CACTYPECODECKYC3"),
                CFATHERSPOUSEFLAGCKYC3 = ReaderHelper.GetString(dr, "CFATHERSPOUSEFLAGCKYC3"),
                CFATHERSPOUSEPREFIXCKYC3 = ReaderHelper.GetString(dr, "CFATHERSPOUSEPREFIXCKYC3"),
                CCOUNTRYCODECKYC3 = ReaderHelper.GetString(dr, "CCOUNTRYCODECKYC3"),
                CCOUNTRYCODERESDCKYC3 = ReaderHelper.GetString(dr, "CCOUNTRYCODERESDCKYC3"),
                CIDTYPECODECKYC3 = ReaderHelper.GetString(dr, "CIDTYPECODECKYC3"),
                CTAXIDENTIFICATIONNOCKYC3 = ReaderHelper.GetString(dr, "CTAXIDENTIFICATIONNOCKYC3"),
                CCOUNTRYCODETINCKYC3 = ReaderHelper.GetString(dr, "CCOUNTRYCODETINCKYC3"),
                CPERADDTYPECODECKYC3 = ReaderHelper.GetString(dr, "CPERADDTYPECODECKYC3"),
                CCORRADDTYPECODECKYC3 = ReaderHelper.GetString(dr, "CCORRADDTYPECODECKYC3"),
                CRISKCATEGORYCKYC3 = ReaderHelper.GetString(dr, "CRISKCATEGORYCKYC3"),
                CIPVBRANCHCKYC3 = ReaderHelper.GetString(dr, "CIPVBRANCHCKYC3"),
                CIPVEMPCODECKYC3 = ReaderHelper.GetString(dr, "CIPVEMPCODECKYC3"),
                DDECLARATIONDATECKYC3 = ReaderHelper.GetDateTime(dr, "DDECLARATIONDATECKYC3"),
                CDECLARATIONPLACECKYC3 = ReaderHelper.GetString(dr, "CDECLARATIONPLACECKYC3"),
                CIDPROOFCODECKYC3 = ReaderHelper.GetString(dr, "CIDPROOFCODECKYC3"),
                CAPPMAIDENPREFIXCKYC3 = ReaderHelper.GetString(dr, "CAPPMAIDENPREFIXCKYC3"),
                CAPPMAIDENNAMECKYC3 = ReaderHelper.GetString(dr, "CAPPMAIDENNAMECKYC3"),
                CMOTHERSMAIDENNAMECKYC3 = ReaderHelper.GetString(dr, "CMOTHERSMAIDENNAMECKYC3"),
                NCKYCREFERENCENOCKYC3 = ReaderHelper.GetInt32(dr, "NCKYCREFERENCENOCKYC3"),
                CCKYCRESPONSEREFNOCKYC3 = ReaderHelper.GetString(dr, "CCKYCRESPONSEREFNOCKYC3"),
                CCKYCREMARKCKYC3 = ReaderHelper.GetString(dr, "CCKYCREMARKCKYC3"),
                CCKYCNOCKYC3 = ReaderHelper.GetString(dr, "CCKYCNOCKYC3"),
                CEIDNUMBERCKYC3 = ReaderHelper.GetString(dr, "CEIDNUMBERCKYC3"),
                CKYCCIDPROOFCODECKYC3 = ReaderHelper.GetString(dr, "CKYCCIDPROOFCODECKYC3"),
                CNAMEASPERPANCKYC3 = ReaderHelper.GetString(dr, "CNAMEASPERPANCKYC3"),
                CAPPTYPECODECKYC3 = ReaderHelper.GetString(dr, "CAPPTYPECODECKYC3"),
                CFNAMEASPERPANCKYC3 = ReaderHelper.GetString(dr, "CFNAMEASPERPANCKYC3"),
                CMNAMEASPERPANCKYC3 = ReaderHelper.GetString(dr, "CMNAMEASPERPANCKYC3"),
                CLNAMEASPERPANCKYC3 = ReaderHelper.GetString(dr, "CLNAMEASPERPANCKYC3")
            };
        }
        /// <summary>
        /// Builds the power-of-attorney and guardian model from one record with two parallel blocks
        /// of 22 columns: those ending in CPOA fill one side, and those ending in CGRD fill the
        /// other. Each block is a variant of a central KYC holder block. It adds CTYPE and
        /// CFATHERHUSBANDNAME, and leaves out APPMAIDENNAME, the CKYC reference, response, remark
        /// and number columns, EIDNUMBER, KYCCIDPROOFCODE, APPTYPECODE and the NAMEASPERPAN
        /// columns. Unlike FillCentralKYC this mapper is public, so code outside the class can map
        /// a record with it directly.
        /// </summary>
        public static Model.Masters.Client.POAGardianSC FillPOAGardianDetails(DbDataRecord dr)
        {
            // Only the DDECLARATIONDATE columns are read as dates; this record has no N columns,
            // so every other field comes through GetString.
            return new Model.Masters.Client.POAGardianSC() {
                CTYPECPOA = ReaderHelper.GetString(dr, "CTYPECPOA"),
                CHOLDERTYPEFLAGCODECPOA = ReaderHelper.GetString(dr, "CHOLDERTYPEFLAGCODECPOA"),
                CHOLDERTYPECODECPOA = ReaderHelper.GetString(dr, "CHOLDERTYPECODECPOA"),
                CACTYPECODECPOA = ReaderHelper.GetString(dr, "CACTYPECODECPOA"),
                CFATHERSPOUSEFLAGCPOA = ReaderHelper.GetString(dr, "CFATHERSPOUSEFLAGCPOA"),
                CFATHERSPOUSEPREFIXCPOA = ReaderHelper.GetString(dr, "CFATHERSPOUSEPREFIXCPOA"),
                CCOUNTRYCODECPOA = ReaderHelper.GetString(dr, "CCOUNTRYCODECPOA"),
                CCOUNTRYCODERESDCPOA = ReaderHelper.GetString(dr, "CCOUNTRYCODERESDCPOA"),
                CIDTYPECODECPOA = ReaderHelper.GetString(dr, "CIDTYPECODECPOA"),
                CTAXIDENTIFICATIONNOCPOA = ReaderHelper.GetString(dr, "CTAXIDENTIFICATIONNOCPOA"),
                CCOUNTRYCODETINCPOA = ReaderHelper.GetString(dr, "CCOUNTRYCODETINCPOA"),
                CPERADDTYPECODECPOA = ReaderHelper.GetString(dr, "CPERADDTYPECODECPOA"),
                CCORRADDTYPECODECPOA = ReaderHelper.GetString(dr, "CCORRADDTYPECODECPOA"),
                CRISKCATEGORYCPOA = ReaderHelper.GetString(dr, "CRISKCATEGORYCPOA"),
                CIPVBRANCHCPOA = ReaderHelper.GetString(dr, "CIPVBRANCHCPOA"),
                CIPVEMPCODECPOA = ReaderHelper.GetString(dr, "CIPVEMPCODECPOA"),
                DDECLARATIONDATECPOA = ReaderHelper.GetDateTime(dr, "DDECLARATIONDATECPOA"),
                CDECLARATIONPLACECPOA = ReaderHelper.GetString(dr, "CDECLARATIONPLACECPOA"),
                CMOTHERSMAIDENNAMECPOA = ReaderHelper.GetString(dr, "CMOTHERSMAIDENNAMECPOA"),
                CFATHERHUSBANDNAMECPOA = ReaderHelper.GetString(dr, "CFATHERHUSBANDNAMECPOA"),
                CAPPMAIDENPREFIXCPOA = ReaderHelper.GetString(dr, "CAPPMAIDENPREFIXCPOA"),
                CIDPROOFCODECPOA = ReaderHelper.GetString(dr, "CIDPROOFCODECPOA"),
                CTYPECGRD = ReaderHelper.GetString(dr, "CTYPECGRD"),
                CHOLDERTYPEFLAGCODECGRD = ReaderHelper.GetString(dr, "CHOLDERTYPEFLAGCODECGRD"),
                CHOLDERTYPECODECGRD = ReaderHelper.GetString(dr, "CHOLDERTYPECODECGRD"),
                CACTYPECODECGRD = ReaderHelper.GetString(dr, "CACTYPECODECGRD"),
                CFATHERSPOUSEFLAGCGRD = ReaderHelper.GetString(dr, "CFATHERSPOUSEFLAGCGRD"),
                CFATHERSPOUSEPREFIXCGRD = ReaderHelper.GetString(dr, "CFATHERSPOUSEPREFIXCGRD"),
                CCOUNTRYCODECGRD = ReaderHelper.GetString(dr, "CCOUNTRYCODECGRD"),
                CCOUNTRYCODERESDCGRD = ReaderHelper.GetString(dr, "CCOUNTRYCODERESDCGRD"),
                CIDTYPECODECGRD = ReaderHelper.GetString(dr, "CIDTYPECODECGRD"),
                CTAXIDENTIFICATIONNOCGRD = ReaderHelper.GetString(dr, "CTAXIDENTIFICATIONNOCGRD"),
                CCOUNTRYCODETINCGRD = ReaderHelper.GetString(dr, "CCOUNTRYCODETINCGRD"),
                CPERADDTYPECODECGRD = ReaderHelper.GetString(dr, "CPERADDTYPECODECGRD"),
                CCORRADDTYPECODECGRD = ReaderHelper.GetString(dr, "CCORRADDTYPECODECGRD"),
                CRISKCATEGORYCGRD = ReaderHelper.GetString(dr, "CRISKCATEGORYCGRD"),
                CIPVBRANCHCGRD = ReaderHelper.GetString(dr, "CIPVBRANCHCGRD"),
                CIPVEMPCODECGRD = ReaderHelper.GetString(dr, "CIPVEMPCODECGRD"),
                DDECLARATIONDATECGRD = ReaderHelper.GetDateTime(dr, "DDECLARATIONDATECGRD"),
                CDECLARATIONPLACECGRD = ReaderHelper.GetString(dr, "CDECLARATIONPLACECGRD"),
                CMOTHERSMAIDENNAMECGRD = ReaderHelper.GetString(dr, "CMOTHERSMAIDENNAMECGRD"),
                CFATHERHUSBANDNAMECGRD = ReaderHelper.GetString(dr, "CFATHERHUSBANDNAMECGRD"),
                CAPPMAIDENPREFIXCGRD = ReaderHelper.GetString(dr, "CAPPMAIDENPREFIXCGRD"),
                CIDPROOFCODECGRD = ReaderHelper.GetString(dr, "CIDPROOFCODECGRD")
            };
        }

        /// <summary>
        /// Returns a new two-entry lookup on every call, so a caller that adds, removes or reorders
        /// entries never affects the list another caller received. The values are the strings "1"
        /// and "0", not numbers or booleans, so code matching a selection has to compare against
        /// those strings.
        /// </summary>
        private static Model.ComboBoxSource FillYesNo()
        {
            Model.ComboBoxSource returnComboBox = new Model.ComboBoxSource();
            // YES is added first, so it is the first entry of the returned source and carries the
            // value "1".
            returnComboBox.Add(new Model.ComboBoxData() {
                DisplayMember = "YES",
                CValueMember = "1"
            });
            // NO follows as the second entry with value "0"; no other entries are ever added.
            returnComboBox.Add(new Model.ComboBoxData() {
                DisplayMember = "NO",
                CValueMember = "0"
            });
            return returnComboBox;
        }
        /// <summary>
        /// Maps each family row to its code, name and branch code. The branch column is named
        /// cBranchCode in mixed case, the same name FillBranchMasterSC reads, so a family's branch
        /// code can be matched against the branch list.
        /// </summary>
        private static List<Model.Masters.FamilyMasterSC> FillFamilyMasterSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.FamilyMasterSC> returnList = null;
            // An empty result gives null, not an empty list, so callers must test for null before
            // counting or iterating. The same rule holds for every list mapper in this class.
            if (vDbDataReader.HasRows == false)
                return null;
            // Cast enumerates the reader itself, advancing it row by row. ToList runs the whole
            // projection before returning, so each record is read while the reader is still
            // positioned on it. Afterwards the reader is exhausted and can't be enumerated again
            // for a second list. If the enumeration yields anything other than DbDataRecord, Cast
            // throws InvalidCastException.
            returnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.FamilyMasterSC() {
                CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                CFAMILYNAME = ReaderHelper.GetString(dr, "CFAMILYNAME"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "cBranchCode")
            }).ToList();
            return returnList;
        }
        /// <summary>
        /// Maps branch rows to name and code only. Both column names are written in mixed case,
        /// unlike the upper-case names most other mappers use, and are passed to ReaderHelper
        /// exactly as written.
        /// </summary>
        private static List<Model.Masters.BranchMasterSC> FillBranchMasterSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.BranchMasterSC> returnList = null;
            if (vDbDataReader.HasRows == false)
                return null;
            returnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.BranchMasterSC() {
                CBRANCHNAME = ReaderHelper.GetString(dr, "cBranchName"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "cBranchCode")
            }).ToList();
            return returnList;
        }
        /// <summary>
        /// Each sub-status row carries NCUSTOMERPRODUCTNO and NCUSTOMERSTATUSCODE alongside its own
        /// sub-status code and text. A sub-status can therefore be matched against the rows
        /// FillStatusSC builds, which hold the same two columns. For example, sub-status rows with
        /// product 2 and status 5 pair with the status row whose product is 2 and code is 5.
        /// </summary>
        public static List<Model.Masters.Client.SubStatusSC> FillSubStatusSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.Client.SubStatusSC> returnList = null;
            if (vDbDataReader.HasRows == false)
                return null;
            returnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.Client.SubStatusSC() {
                NCUSTOMERPRODUCTNO = ReaderHelper.GetInt32(dr, "NCUSTOMERPRODUCTNO"),
                NCUSTOMERSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSTATUSCODE"),
                NCUSTOMERSUBSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSUBSTATUSCODE"),
                CSUBSTATUS = ReaderHelper.GetString(dr, "CSUBSTATUS")
            }).ToList();
            return returnList;
        }
        /// <summary>
        /// Status rows pair the status text with its code and NCUSTOMERPRODUCTNO, the same product
        /// number FillProductSC reads, so a status list can be narrowed to one product by that
        /// value.
        /// </summary>
        public static List<Model.Masters.Client.StatusSC> FillStatusSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.Client.StatusSC> returnList = null;
            if (vDbDataReader.HasRows == false)
                return null;
            returnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.Client.StatusSC() {
                CCUSTOMERSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERSTATUS"),
                NCUSTOMERSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSTATUSCODE"),
                NCUSTOMERPRODUCTNO = ReaderHelper.GetInt32(dr, "NCUSTOMERPRODUCTNO")
            }).ToList();
            return returnList;
        }
        /// <summary>
        /// Product rows carry only CCUSTOMERPRODUCTSTATUS and the product number, and that number
        /// is the value the status and sub-status rows repeat.
        /// </summary>
        public static List<Model.Masters.Client.ProductSC> FillProductSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.Client.ProductSC> returnList = null;
            string[] cols = ReaderHelper.GetColumnNames(vDbDataReader);
            if (vDbDataReader.HasRows == false)
                return null;
            returnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.Client.ProductSC() {
                CCUSTOMERPRODUCTSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTSTATUS"),
                NCUSTOMERPRODUCTNO = ReaderHelper.GetInt32(dr, "NCUSTOMERPRODUCTNO")
            }).ToList();
            return returnList;
        }
        /// <summary>
        /// Each fee main code is paired with DFROMDATE and DTODATE, read through GetDateTime. The
        /// dates are copied as stored: nothing checks that the from date comes before the to date,
        /// and no row is filtered by the current date.
        /// </summary>
        public static List<Model.Masters.Client.FeesMainCodeSC> FillFeesMainCodeSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.Client.FeesMainCodeSC> returnList = null;
            if (vDbDataReader.HasRows == false)
                return null;
            returnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.Client.FeesMainCodeSC() {
                CFEESMAINCODE = ReaderHelper.GetString(dr, "CFEESMAINCODE"),
                DFROMDATE = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                DTODATE = ReaderHelper.GetDateTime(dr, "DTODATE")
            }).ToList();
            return returnList;
        }
        /// <summary>
        /// Maps per-fee rows for a remissier: the remissier code, a fee code with its description,
        /// and the two sharing values for that fee. NSHARINGONNET and NSHARINGPERCENT go through
        /// the nullable accessor, while NFEESCODE uses GetInt32, so only the two sharing values
        /// reach the model as nullable integers.
        /// </summary>
        private static List<Model.Masters.Client.RemissierIndividualSC> FillRemissierIndividualSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.Client.RemissierIndividualSC> returnList = null;
            if (vDbDataReader.HasRows == false)
                return null;
            // The CRP property is filled here from the column CRUPEESPERCENT, whereas
            // FillRemissierSC fills its CRP from a column named CRP. A query feeding this mapper
            // must therefore return CRUPEESPERCENT, and one feeding the other mapper must return
            // CRP.
            returnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.Client.RemissierIndividualSC() {
                CRP = ReaderHelper.GetString(dr, "CRUPEESPERCENT"),
                CREMISSIERCODE = ReaderHelper.GetString(dr, "CREMISSIERCODE"),
                CFEESDESCRIPTION = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                NFEESCODE = ReaderHelper.GetInt32(dr, "NFEESCODE"),
                NSHARINGONNET = ReaderHelper.GetNullableInt32(dr, "NSHARINGONNET"),
                NSHARINGPERCENT = ReaderHelper.GetNullableInt32(dr, "NSHARINGPERCENT")
            }).ToList();
            return returnList;
        }
        /// <summary>
        /// Maps one row per remissier with its code, name, CRP, the same two nullable sharing
        /// values and CINDIVIDUALBREAKUP. Compared with FillRemissierIndividualSC it carries the
        /// name and CINDIVIDUALBREAKUP but no fee code or description, so fee-level rows come only
        /// from that mapper.
        /// </summary>
        private static List<Model.Masters.Client.RemissierSC> FillRemissierSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.Client.RemissierSC> returnList = null;
            if (vDbDataReader.HasRows == false)
                return null;
            returnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.Client.RemissierSC() {
                CREMISSIERCODE = ReaderHelper.GetString(dr, "CREMISSIERCODE"),
                CRP = ReaderHelper.GetString(dr, "CRP"),
                NSHARINGPERCENT = ReaderHelper.GetNullableInt32(dr, "NSHARINGPERCENT"),
                NSHARINGONNET = ReaderHelper.GetNullableInt32(dr, "NSHARINGONNET"),
                CINDIVIDUALBREAKUP = ReaderHelper.GetString(dr, "CINDIVIDUALBREAKUP"),
                CREMISSIERNAME = ReaderHelper.GetString(dr, "CREMISSIERNAME")
            }).ToList();
            return returnList;
        }
        /// <summary>
        /// Maps SMS output rows to an integer output type, its description and CSMSTOBESEND. All
        /// are copied as read with no filtering, so every row reaches the list whatever its
        /// CSMSTOBESEND value.
        /// </summary>
        private static List<Model.Masters.Client.SMSOutputSC> FillSMSOutputSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.Client.SMSOutputSC> returnList = null;
            if (vDbDataReader.HasRows == false)
                return null;
            returnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.Client.SMSOutputSC() {
                NSMSOUTPUTTYPE = ReaderHelper.GetInt32(dr, "NSMSOUTPUTTYPE"),
                CSMSOUTPUTDESC = ReaderHelper.GetString(dr, "CSMSOUTPUTDESC"),
                CSMSTOBESEND = ReaderHelper.GetString(dr, "CSMSTOBESEND")
            }).ToList();
            return returnList;
        }
        /// <summary>
        /// Maps authorised signatory rows: serial number NBOASNO, the signatory date, the name, the
        /// CBOAS type flag and codes, and the CFSP flag, code, prefix and name fields. Rows keep
        /// the reader's order; nothing sorts them by NBOASNO or drops repeated numbers.
        /// </summary>
        public static List<Model.Masters.Client.BOAutorisedSignatorySC> FillBOAutorisedSignatorySC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.Client.BOAutorisedSignatorySC> returnList = null;
            if (vDbDataReader.HasRows == false)
                return null;
            string[] cols = ReaderHelper.GetColumnNames(vDbDataReader);
            returnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.Client.BOAutorisedSignatorySC() {
                CNAME = ReaderHelper.GetString(dr, "CNAME"),
                NBOASNO = ReaderHelper.GetInt32(dr, "NBOASNO"),
                DBOASIGNATORYDATE = ReaderHelper.GetDateTime(dr, "DBOASIGNATORYDATE"),
                CBOASTYPEFLAG = ReaderHelper.GetString(dr, "CBOASTYPEFLAG"),
                CBOASTYPEFLAGCODE = ReaderHelper.GetString(dr, "CBOASTYPEFLAGCODE"),
                CBOASTYPECODE = ReaderHelper.GetString(dr, "CBOASTYPECODE"),
                CFSPFLAG = ReaderHelper.GetString(dr, "CFSPFLAG"),
                CFSPFLAGCODE = ReaderHelper.GetString(dr, "CFSPFLAGCODE"),
                CFSPPREFIX = ReaderHelper.GetString(dr, "CFSPPREFIX"),
                CFSPNAME = ReaderHelper.GetString(dr, "CFSPNAME")
            }).ToList();
            return returnList;
        }
        /// <summary>
        /// Maps bank rows to CDPBANKNAME, CDPBANKMICRCODE, CDPBRANCH and the integer id NDPBANKID.
        /// The id is read through GetInt32 rather than the nullable accessor, in the reader's row
        /// order.
        /// </summary>
        private static List<Model.Masters.BankMasterSC> FillBankMasterSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.BankMasterSC> returnList = null;
            if (vDbDataReader.HasRows == false)
                return null;
            returnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.BankMasterSC() {
                CDPBANKNAME = ReaderHelper.GetString(dr, "CDPBANKNAME"),
                CDPBANKMICRCODE = ReaderHelper.GetString(dr, "CDPBANKMICRCODE"),
                CDPBRANCH = ReaderHelper.GetString(dr, "CDPBRANCH"),
                NDPBANKID = ReaderHelper.GetInt32(dr, "NDPBANKID")
            }).ToList();
            return returnList;
        }
    }
    #endregion
}
