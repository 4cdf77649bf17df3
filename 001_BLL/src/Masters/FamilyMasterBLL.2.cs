/*
 * Reads and saves family master records for one firm, and exports them. GetFamilyDetails has the
 * DAL run a query that returns two result sets on one reader. The first set is mapped to
 * FamilyMasterSC items; NextResult then moves to the second, which is mapped to BranchMasterSC
 * items. Both lists go into one ListContainer, which is serialized into a ServiceResponse.
 * SaveFamilyDetails and ExportToExcelForFamilyMasterSetup hand their arguments to a new
 * FamilyMasterDAL built with the stored UserSC and return its string result.
 */
namespace BLL.Masters
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.ServiceModel;
    using System.Linq;
    using BelmeRa.Model;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Masters;
    using DAL.Masters;
    using DAL;

    /// <summary>
    /// Summary description for FamilyMasterBLL.
    /// </summary>

    public sealed class FamilyMasterBLL
    {
        //Initial
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructor call by Top Layer
        /// </summary>
        /// <param name="vCurrUserObj">UserSC</param>
        public FamilyMasterBLL(UserSC vCurrUserObj)
        {
            // Kept for the object's life and passed to each FamilyMasterDAL; it is not
            // null-checked.
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// This method is used to GetFamilyDetails
        /// </summary>
        /// <param name="vFirmnumber">Firm of FamilyMaster</param>
        /// <returns>Returns BelmeRa.Model.ServiceResponse Object</returns>
        public BelmeRa.Model.ServiceResponse GetFamilyDetails(int vFirmnumber)
        {
            BelmeRa.Model.ServiceResponse oServiceResponse = null;
            BelmeRa.Model.ListContainer oListContainer = null;
            //Collection of FamilyMasterSC is Defined/Declare/Inistialize Here.
            List<BelmeRa.Model.Masters.FamilyMasterSC> mFamilyMasterSC = null;
            List<BelmeRa.Model.Masters.BranchMasterSC> mBranchMasterSC = null;
            FamilyMasterDAL objFamilyMasterDAL = null;
            oListContainer = new BelmeRa.Model.ListContainer();
            objFamilyMasterDAL = new FamilyMasterDAL(this.CurrUserObj);
            // vFirmnumber is passed to the DAL, which supplies the reader through this callback.
            // Both lists stay null if the callback never runs.
            objFamilyMasterDAL.GetFamilyDetails(vFirmnumber, vReader =>
            {
                mFamilyMasterSC = FillFamilyMasterSC(vReader);
                // The families must be read before this call, because NextResult moves past the
                // first result set. Swapping the two Fill calls would map family rows as branches.
                vReader.NextResult();
                mBranchMasterSC = FillBranchMasterSC(vReader);
            });
            // Families go in first and branches second. Either may be null if its result set had
            // no rows.
            oListContainer.AddCollection(mFamilyMasterSC, mBranchMasterSC);
            oServiceResponse = BLLCompressor.Serialize(ref oListContainer);
            return oServiceResponse;
        }

        /// <summary>
        /// This method is used to SaveFamilyRate
        /// </summary>
        /// <param name="vFamilyMasterSC">Object of FamilyMasterSC</param>
        /// <param name="vIUACT">Param vIUACT</param>  
        /// <returns>Returns (string) </returns>
        public string SaveFamilyDetails(BelmeRa.Model.Masters.FamilyMasterSC vFamilyMasterSC, string vIUACT)
        {
            string returnString;
            FamilyMasterDAL objFamilyMasterDAL = null;
            objFamilyMasterDAL = new FamilyMasterDAL(this.CurrUserObj);
            // vIUACT and the SC object go to the DAL unchanged, and its return string is passed
            // back as is.
            returnString = objFamilyMasterDAL.SaveFamilyDetails(vFamilyMasterSC, vIUACT);
            return returnString;
        }
        /// <summary>
        /// This method is used to ExportToExcelForFamilyMasterSetup
        /// </summary>
        /// <param name="vCOPTION">used to pass the parameter</param>
        /// <param name="vCEXPORTFILENAME">used to pass the parameter</param>
        /// <param name="vNFIRMNUMBER">used to pass the parameter</param>
        /// <returns>Returns the exported file path</returns>
        public string ExportToExcelForFamilyMasterSetup(string vCOPTION, string vCEXPORTFILENAME, int vNFIRMNUMBER)
        {
            List<string> returnArr = new List<string>();
            // The DAL's list must hold at least two entries, or the indexing below throws
            // ArgumentOutOfRangeException. Index 0 serves as the message and index 1 as the
            // result.
            returnArr = new FamilyMasterDAL(this.CurrUserObj).ExportToExcelForFamilyMasterSetup(vCOPTION, vNFIRMNUMBER);
            // If index 1 is null, empty or whitespace, index 0 is sent through
            // DALException.SendMessage. If that call returns, the blank value is still returned on
            // the next line.
            if (string.IsNullOrWhiteSpace(returnArr[1])) DALException.SendMessage(returnArr[0]);
            return returnArr[1];
        }

        /// <summary>
        /// This method is used to FillFamilyMasterSC Collection
        /// </summary>
        /// <param name="vDbDataReader">Object of DbDataReader</param>
        /// <returns>Returns List of FamilyMasterSC</returns>
        public static List<BelmeRa.Model.Masters.FamilyMasterSC> FillFamilyMasterSC(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Masters.FamilyMasterSC> lstFamilyMasterSC = null;
            // An empty first result set returns null, so the caller gets a null family list.
            if (!vDbDataReader.HasRows)
                return null;
            string[] columnNames = ReaderHelper.GetColumnNames(vDbDataReader);
           
            // Each row becomes one FamilyMasterSC, and ToList reads them all before
            // GetFamilyDetails calls NextResult.
            lstFamilyMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new BelmeRa.Model.Masters.FamilyMasterSC
                                 {
                                     // NDPID is read as a 64-bit integer and NFIRMNUMBER as a
                                     // 32-bit one, and the two dates use GetNullableDateTime.
                                     // COLDBRANCHCODE reads the same cBranchCode column as
                                     // CBRANCHCODE, so both hold the same value when loaded.
                                     NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nFirmnumber"),
                                     NDPID = ReaderHelper.GetInt64(dr, "nDpid"),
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
                                     CDESIGNATION = ReaderHelper.GetString(dr, "CDESIGNATION"),
                                     DDEACTIVATEDATE = ReaderHelper.GetNullableDateTime(dr, "DDACTIVATEDATE"),
                                     DACTIVATEDATE = ReaderHelper.GetNullableDateTime(dr, "DACTIVATEDATE"),
                                     COLDBRANCHCODE = ReaderHelper.GetString(dr, "cBranchCode")

                                 }).ToList();
            return lstFamilyMasterSC;

        }

        /// <summary>
        /// This method is used to FillBranchMasterSC Collection 
        /// </summary>
        /// <param name="vDbDataReader">Object of DbDataReader</param>
        /// <returns>Returns List of BranchMasterSC</returns>
        private static List<BelmeRa.Model.Masters.BranchMasterSC> FillBranchMasterSC(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Masters.BranchMasterSC> lstBranchMasterSC = null;
            // With no branch rows, null is returned instead of an empty list.
            if (!vDbDataReader.HasRows)
                return null;
            // This runs on the second result set reached by NextResult in GetFamilyDetails. It
            // takes only the firm number, branch name and branch code from each row.
            lstBranchMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new BelmeRa.Model.Masters.BranchMasterSC
                                 {
                                     NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nFirmnumber"),
                                     CBRANCHNAME = ReaderHelper.GetString(dr, "cBranchName"),
                                     CBRANCHCODE = ReaderHelper.GetString(dr, "cBranchCode")
                                 }).ToList();
            return lstBranchMasterSC;

        }
    }

}
