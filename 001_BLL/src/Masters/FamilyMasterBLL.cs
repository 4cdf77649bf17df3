/*
 * Loads a firm's client families together with its branch list from one reader, saves family
 * records, and requests a spreadsheet export of the family setup. Each operation goes through a
 * FamilyMasterDAL bound to the stored user. The read callback receives a reader holding two result
 * sets in fixed order, families first and branches second. Each set is mapped into its own list,
 * and both lists are added to one ListContainer that BLLCompressor serializes. Save and export
 * return the DAL's string result.
 */
using System.Linq;
using System.Collections.Generic;
using Model.Masters;
using System.Data.Common;
using Model;
using DAL.Masters;
using DAL;
using System.Web;

namespace BLL.Masters
{
    public sealed class FamilyMasterBLL
    {
        Model.Authentication.UserSC mCurrUserObj;


        Model.Authentication.UserSC CurrUserObj { get => mCurrUserObj; set => mCurrUserObj = value; }
        public FamilyMasterBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public Model.ServiceResponse GetFamilyDetails(int vFirmnumber)
        {
            Model.ServiceResponse serResp = null;
            Model.ListContainer mListContainer;
            List<FamilyMasterSC> mFamilyMasterSC;
            List<BranchMasterSC> mBranchMasterSC;

            // Everything starts null, so if the DAL never invokes the callback, both lists reach
            // the container as null.
            mListContainer = null;
            mFamilyMasterSC = null;
            mBranchMasterSC = null;
            FamilyMasterDAL NewFamilyMasterDAL = null;
            mListContainer = new ListContainer();
            NewFamilyMasterDAL = new FamilyMasterDAL(CurrUserObj);
            NewFamilyMasterDAL.GetFamilyDetails(vFirmnumber, vReader =>
            {                
                mFamilyMasterSC = FillFamilyMasterSC(vReader);
                // Order matters here. FillFamilyMasterSC consumes the first result set, and
                // NextResult moves to the branch set. Dropping or reordering these calls would
                // make FillBranchMasterSC read from the wrong set.
                vReader.NextResult();
                mBranchMasterSC = FillBranchMasterSC(vReader);               
            });
            // Families are added before branches, matching the order of the result sets.
            mListContainer.AddCollection(mFamilyMasterSC, mBranchMasterSC);
            serResp = BLLCompressor.Serialize(ref mListContainer);
            return serResp;
        }
        /// <summary>
        /// vIUACT goes to the DAL unchanged with the family record, and the DAL's string is
        /// returned without inspection.
        /// </summary>
        public string SaveFamilyDetails(FamilyMasterSC vFamilyMasterSC, string vIUACT)
        {
            string rValue;
            FamilyMasterDAL NewFamilyMasterDAL = null;
            NewFamilyMasterDAL = new FamilyMasterDAL(CurrUserObj);
            rValue = NewFamilyMasterDAL.SaveFamilyDetails(vFamilyMasterSC, vIUACT);
            return rValue;
        }

        public string ExportToExcelForFamilyMasterSetup(string vCOPTION, string vCEXPORTFILENAME, int vNFIRMNUMBER)
        {
            List<string> mlstAddress = new List<string>();
            // Element 1 of the DAL's list is returned, and element 0 is passed to
            // DALException.SendMessage when element 1 is blank. Fewer than two elements makes the
            // indexing throw ArgumentOutOfRangeException.
            mlstAddress = new FamilyMasterDAL(CurrUserObj).ExportToExcelForFamilyMasterSetup(vCOPTION, vNFIRMNUMBER);
            if (string.IsNullOrWhiteSpace(mlstAddress[1]))
            { DALException.SendMessage(mlstAddress[0]); }
            return mlstAddress[1];

        }
        
        #region "Fill Data"
        /// <summary>
        /// Public, unlike the branch mapper, so code outside this class can map a family result set
        /// with it. Returns null for a set without rows.
        /// </summary>
        public static List<FamilyMasterSC> FillFamilyMasterSC(DbDataReader vDbDataReader)
        {
            List<FamilyMasterSC> mList = null;
            if (!vDbDataReader.HasRows)
                return null;
            string[] mColumnNames = ReaderHelper.GetColumnNames(vDbDataReader);
            mList = (
                            from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                            select new FamilyMasterSC()
                            {
                                // Both activation dates use the nullable getter, so a row without
                                // a date keeps null instead of a default DateTime.
                                NFIRMNUMBER=ReaderHelper.GetInt32(dr, "nFirmnumber"),
                                NDPID=ReaderHelper.GetInt32(dr,"nDpid"),
                                CFAMILYCODE = ReaderHelper.GetString(dr, "cFamilyCode"),
                                CFAMILYNAME = ReaderHelper.GetString(dr, "cFamilyName"),
                                CBRANCHCODE = ReaderHelper.GetString(dr, "cBranchCode"),
                                CBRANCHNAME = ReaderHelper.GetString(dr, "cBranchName"),
                                CFAMILYADDRESS1 = ReaderHelper.GetString(dr, "caddress1"),
                                CFAMILYADDRESS2 = ReaderHelper.GetString(dr, "caddress2"),
                                CFAMILYADDRESS3 = ReaderHelper.GetString(dr, "caddress3"),
                                CFAMILYCITY = ReaderHelper.GetString(dr, "ccity"),
                                CFAMILYCOUNTRY = ReaderHelper.GetString(dr, "ccountry"),
                                CFAMILYSTATE = ReaderHelper.GetString(dr, "cstate"),
                                CFAMILYPIN = ReaderHelper.GetString(dr, "cpin"),
                                CFAMILYEMAIL = ReaderHelper.GetString(dr, "cfamilyemail"),
                                CCONTACTPERSON = ReaderHelper.GetString(dr, "CCONTACTPERSON"),
                                CDESIGNATION =ReaderHelper.GetString(dr,"CDESIGNATION"),
                                DDEACTIVATEDATE=ReaderHelper.GetNullableDateTime(dr, "DDACTIVATEDATE"),
                                DACTIVATEDATE=ReaderHelper.GetNullableDateTime(dr,"DACTIVATEDATE")
                            }).ToList();

            return mList;
        }
        /// <summary>
        /// Reached only after NextResult in GetFamilyDetails. An empty branch set yields null even
        /// when families were found, and the reverse holds as well.
        /// </summary>
        private static List<BranchMasterSC> FillBranchMasterSC(DbDataReader vDbDataReader)
        {
            List<BranchMasterSC> mList = null;

            if (!vDbDataReader.HasRows)
                return null;


            mList = (
                            from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                            select new BranchMasterSC()
                            {
                                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nFirmnumber"),
                                CBRANCHNAME = ReaderHelper.GetString(dr, "cBranchName"),
                                CBRANCHCODE = ReaderHelper.GetString(dr, "cBranchCode"),
                            }).ToList();

            return mList;
        }
        #endregion
    }
}
