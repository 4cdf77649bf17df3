/*
 * Turns database rows into the model objects that the client business class works with.
 * FillCentralKYC and FillPOAGardianDetails each build one object from a single DbDataRecord that
 * the caller has already positioned, reading named columns through ReaderHelper. The list mappers
 * take a whole DbDataReader and return null when it has no rows. Otherwise they project each
 * record into a new item and build the list with ToList, which moves the reader forward through
 * its rows. FillYesNo reads nothing and returns a fixed two-entry source.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Masters;

using BelmeRa.Model.Masters.Client;

namespace BLL.Masters
{
    public sealed partial class ClientBLL
    {
        #region Private Methods

        /// <summary>
        /// Builds a CKYCDetailsSC from one record whose columns come in three parallel groups,
        /// suffixed CKYC1, CKYC2 and CKYC3. Each group repeats the same field list and fills the
        /// property of the same name. Within a group, the declaration date is read with
        /// GetDateTime, the reference number with GetInt32 and every other column with GetString.
        /// The method neither advances the record nor tests for rows, so the caller must pass a
        /// record already on the row to map. It is private, so only code inside ClientBLL can reach
        /// it.
        /// </summary>
        private static CKYCDetailsSC FillCentralKYC(DbDataRecord dr)
        {

            // Every assignment here uses the property name as its column literal, and only the
            // trailing digit tells the groups apart. For example, CCKYCNOCKYC2 is filled only from
            // the column CCKYCNOCKYC2, never from the CKYC1 or CKYC3 columns. A new field follows
            // the same rule, and its literal must match the column name that the query returns.
            var vCKYCDetailsSC = new CKYCDetailsSC()
            {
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
                CLNAMEASPERPANCKYC3 = ReaderHelper.GetString(dr, "CLNAMEASPERPANCKYC3"),


            };



            return vCKYCDetailsSC;
        }


        /// <summary>
        /// Builds a POAGardianSC from one record holding two column groups, suffixed CPOA and CGRD,
        /// that share one field list. That list overlaps the central KYC list but differs from it.
        /// It adds CTYPE and CFATHERHUSBANDNAME, and it has no CAPPMAIDENNAME, no PAN name columns
        /// and no CCKYC or NCKYC columns. Only the declaration date goes through GetDateTime, the
        /// rest use GetString, and there are no integer reads. Unlike FillCentralKYC it is public,
        /// so code outside ClientBLL can call it with any record that exposes these columns.
        /// </summary>
        public static POAGardianSC FillPOAGardianDetails(DbDataRecord dr)
        {
            // Both groups come from the same record and differ only by suffix. Changing a CPOA
            // suffix to CGRD, or the reverse, would fill a POA property from a guardian column
            // without any error at this point.
            var vPOAGardianSC = new POAGardianSC()
            {

                // POA DATA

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


                // GRD DATA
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

            return vPOAGardianSC;
        }

        /// <summary>
        /// Returns a new ComboBoxSource on each call, with two entries in fixed order: YES first
        /// with value "1", then NO with value "0". The values are strings held in CValueMember, so
        /// a caller matching a stored flag must compare against the text "1" or "0". Because the
        /// source is rebuilt each time, a caller that adds or removes entries does not change what
        /// later callers receive.
        /// </summary>
        private static ComboBoxSource FillYesNo()
        {
            ComboBoxSource options = new ComboBoxSource();
            options.Add(new ComboBoxData() { DisplayMember = "YES", CValueMember = "1" });
            options.Add(new ComboBoxData() { DisplayMember = "NO", CValueMember = "0" });
            return options;
        }

        /// <summary>
        /// Maps each row to a FamilyMasterSC holding code, name and branch code. The branch code is
        /// looked up with the mixed-case literal cBranchCode, the same literal FillBranchMasterSC
        /// uses, while the other two columns use upper case. When there are rows, the reader has
        /// been moved through all of them by the time this returns.
        /// </summary>
        private static List<FamilyMasterSC> FillFamilyMasterSC(DbDataReader vDbDataReader)
        {
            // Stays null unless the reader has rows, so an empty result never produces an empty
            // list.
            List<FamilyMasterSC> vReturnList = null;
            // HasRows is tested before any enumeration. An empty result set therefore returns null
            // rather than an empty list. For example, a query yielding no rows gives null, and one
            // yielding three rows gives a list of three items in the order the reader returns
            // them.
            if (vDbDataReader.HasRows)
            {
                // Cast enumerates the reader forward and hands each record to Select while it is
                // the current row. ToList forces that single pass now, while the reader is still
                // open, instead of leaving a deferred query for the caller to run later.
                vReturnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FamilyMasterSC()
                {
                    CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                    CFAMILYNAME = ReaderHelper.GetString(dr, "CFAMILYNAME"),
                    CBRANCHCODE = ReaderHelper.GetString(dr, "cBranchCode")

                }).ToList();


                return vReturnList;
            }

            // Reached only when HasRows is false, so callers must test for null before iterating.
            return null;
        }

        /// <summary>
        /// Maps each row to a BranchMasterSC with branch name and code, both read from mixed-case
        /// literals (cBranchName, cBranchCode) unlike most mappers here. It returns null for an
        /// empty reader.
        /// </summary>
        private static List<BranchMasterSC> FillBranchMasterSC(DbDataReader vDbDataReader)
        {
            List<BranchMasterSC> vReturnList = null;
            if (vDbDataReader.HasRows)
            {
                vReturnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BranchMasterSC()
                {
                    CBRANCHNAME = ReaderHelper.GetString(dr, "cBranchName"),
                    CBRANCHCODE = ReaderHelper.GetString(dr, "cBranchCode")

                }).ToList();


                return vReturnList;
            }

            return null;
        }


        /// <summary>
        /// Maps each row to a SubStatusSC that pairs the sub-status code and text with the product
        /// number from the same row. One result list can therefore carry entries for several
        /// products side by side. Unlike the family and branch mappers it is public, and it returns
        /// null when the reader has no rows.
        /// </summary>
        public static List<SubStatusSC> FillSubStatusSC(DbDataReader vDbDataReader)
        {
            List<SubStatusSC> vReturnList = null;
            if (vDbDataReader.HasRows)
            {
                vReturnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SubStatusSC()
                {

                    CCUSTOMERPRODUCTNO = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTNO"),
                    CCUSTOMERSUBSTATUSCODE = ReaderHelper.GetString(dr, "CCUSTOMERSUBSTATUSCODE"),
                    CSUBSTATUS = ReaderHelper.GetString(dr, "CSUBSTATUS")
                }).ToList();


                return vReturnList;
            }

            return null;
        }



        /// <summary>
        /// Maps each row to a StatusSC. The CCUSTOMERSTATUSCODE property is filled from the column
        /// NCUSTOMERSTATUSCODE, not from a column of its own name, and is read with GetString. This
        /// mapping depends on the query returning that N-prefixed column name. Status text and
        /// product number come from columns whose names match their properties.
        /// </summary>
        public static List<StatusSC> FillStatusSC(DbDataReader vDbDataReader)
        {
            List<StatusSC> vReturnList = null;
            if (vDbDataReader.HasRows)
            {
                vReturnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new StatusSC()
                {

                    CCUSTOMERSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERSTATUS"),
                    CCUSTOMERSTATUSCODE = ReaderHelper.GetString(dr, "NCUSTOMERSTATUSCODE"),
                    CCUSTOMERPRODUCTNO = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTNO")

                }).ToList();


                return vReturnList;
            }

            return null;
        }

        /// <summary>
        /// Maps each row straight into display and value members, as FillYesNo does with
        /// ComboBoxData. CAIDESCRIPTION becomes DisplayMember, CAICODE becomes CValueMember, and
        /// CCUSTOMERPRODUCTNO is kept in COtherDetails, so each entry carries the product number of
        /// its row. Null is returned for an empty reader.
        /// </summary>
        public static List<AICODESC> FillAICodeSC(DbDataReader vDbDataReader)
        {
            List<AICODESC> vReturnList = null;
            if (vDbDataReader.HasRows)
            {
                vReturnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new AICODESC()
                {
                    DisplayMember = ReaderHelper.GetString(dr, "CAIDESCRIPTION"),
                    CValueMember = ReaderHelper.GetString(dr, "CAICODE"),
                    COtherDetails = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTNO")

                }).ToList();

                return vReturnList;
            }
            return null;
        }


        /// <summary>
        /// Maps each row to an ACOPERATIONMODESC with the mode code and its description, both read
        /// as strings from columns of the same name. An empty reader yields null.
        /// </summary>
        public static List<ACOPERATIONMODESC> FillAcOperationModeSC(DbDataReader vDbDataReader)
        {
            List<ACOPERATIONMODESC> vReturnList = null;
            if (vDbDataReader.HasRows)
            {
                vReturnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ACOPERATIONMODESC()
                {
                    COPERATIONDESC = ReaderHelper.GetString(dr, "COPERATIONDESC"),
                    COPERATIONMODE = ReaderHelper.GetString(dr, "COPERATIONMODE")
                }).ToList();

                return vReturnList;
            }
            return null;
        }

        /// <summary>
        /// Maps each row to a CDSLPOAFLAGSC with CMASTERPOAFLAG, CMASTERPOATYPE and CPOAFLAGDESC,
        /// each read as a string from the column of the same name. Items keep reader order, and an
        /// empty reader yields null.
        /// </summary>
        public static List<CDSLPOAFLAGSC> FillCdslPoaFlagSC(DbDataReader vDbDataReader)
        {
            List<CDSLPOAFLAGSC> vReturnList = null;
            if (vDbDataReader.HasRows)
            {
                vReturnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CDSLPOAFLAGSC()
                {

                    CMASTERPOAFLAG = ReaderHelper.GetString(dr, "CMASTERPOAFLAG"),
                    CMASTERPOATYPE = ReaderHelper.GetString(dr, "CMASTERPOATYPE"),
                    CPOAFLAGDESC = ReaderHelper.GetString(dr, "CPOAFLAGDESC")
                }).ToList();

                return vReturnList;
            }
            return null;
        }

        /// <summary>
        /// Maps each row to a ProductSC holding the product number and its status. Column names are
        /// collected from the reader before HasRows is tested, so that call runs even when the
        /// result is empty and null is returned.
        /// </summary>
        public static List<ProductSC> FillProductSC(DbDataReader vDbDataReader)
        {
            List<ProductSC> vReturnList = null;
            var vaaa = ReaderHelper.GetColumnNames(vDbDataReader);
            if (vDbDataReader.HasRows)
            {
                vReturnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ProductSC()
                {

                    CCUSTOMERPRODUCTSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTSTATUS"),
                    CCUSTOMERPRODUCTNO = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTNO"),
                }).ToList();

                return vReturnList;
            }
            return null;
        }

        /// <summary>
        /// Maps each row to a FeesMainCodeSC with the fee main code, its description and the two
        /// dates DFROMDATE and DTODATE, both read through GetDateTime. An empty reader yields null.
        /// </summary>
        public static List<FeesMainCodeSC> FillFeesMainCodeSC(DbDataReader vDbDataReader)
        {
            List<FeesMainCodeSC> vReturnList = null;
            if (vDbDataReader.HasRows)
            {
                vReturnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FeesMainCodeSC()
                {

                    CFEESMAINCODE = ReaderHelper.GetString(dr, "CFEESMAINCODE"),
                    DFROMDATE = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                    DTODATE = ReaderHelper.GetDateTime(dr, "DTODATE"),
                    CFEESDESCRIPTION = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                }).ToList();

                return vReturnList;
            }
            return null;
        }
        /// <summary>
        /// Maps each row to a RemissierIndividualSC. CRP is filled from the column CRUPEESPERCENT,
        /// not from a column named CRP. NFEESCODE goes through GetInt32, while NSHARINGONNET and
        /// NSHARINGPERCENT go through GetNullableInt32, so the two sharing columns are read
        /// differently from the fee code. The method is private, so only ClientBLL code calls it,
        /// and an empty reader yields null.
        /// </summary>
        private static List<RemissierIndividualSC> FillRemissierIndividualSC(DbDataReader vDbDataReader)
        {
            List<RemissierIndividualSC> vReturnList = null;
            if (vDbDataReader.HasRows)
            {
                vReturnList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new RemissierIndividualSC()
                {

                    CRP = ReaderHelper.GetString(dr, "CRUPEESPERCENT"),
                    CREMISSIERCODE = ReaderHelper.GetString(dr, "CREMISSIERCODE"),
                    CFEESDESCRIPTION = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                    NFEESCODE = ReaderHelper.GetInt32(dr, "NFEESCODE"),
                    NSHARINGONNET = ReaderHelper.GetNullableInt32(dr, "NSHARINGONNET"),
                    NSHARINGPERCENT = ReaderHelper.GetNullableInt32(dr, "NSHARINGPERCENT"),

                }).ToList();

                return vReturnList;
            }
            return null;
        }

      

        #endregion
    }
}
