/*
 * Reads and saves branch profile settings for a firm. GetBranchProfile lets SetBranchProfileDAL
 * hand over one reader with two result sets, operators first and branch profiles second, and maps
 * both. It calls DALException.SendMessage with "No Data Found" when no profile rows came back,
 * then serializes both lists in a ListContainer. SaveBranchProfile converts the upload file name
 * with UploadFileBLL.GenerateCSVFile and passes it with the firm number to the DAL.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Admin
{
    public sealed class SetBranchProfileBLL
    {
        /// <summary>
        /// Gets or Sets the CurrUserObj
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructs an instance of CurrUserObj refrence for later use
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public SetBranchProfileBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Gets the branch profiles with their operators
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetBranchProfile(int vFirmNumber, string vFinancialYear, string vOperatorCode)
        {
            BelmeRa.Model.ServiceResponse response = null;
            BelmeRa.Model.ListContainer mListContainer = new BelmeRa.Model.ListContainer();
            // Both lists start empty, but the callback replaces them with the Fill results, which
            // are null when a set has no rows; the check below therefore tests for null as well as
            // a zero count.
            List<BelmeRa.Model.Admin.SetBranchProfileSC> mListBranchProfileDetails = new List<BelmeRa.Model.Admin.SetBranchProfileSC>();
            List<BelmeRa.Model.Admin.BranchOperatorSC> mListBranchDetails = new List<BelmeRa.Model.Admin.BranchOperatorSC>();

            DAL.Admin.SetBranchProfileDAL mSetBranchProfileDAL = new DAL.Admin.SetBranchProfileDAL(CurrUserObj);
            // The operators set must be read before NextResult and the profiles set after it;
            // swapping these calls would map each set against the other's columns.
            mSetBranchProfileDAL.GetBranchProfile(vFirmNumber, vFinancialYear, vOperatorCode, (vReader) =>
            {
                mListBranchDetails = FillOperators(vReader);
                vReader.NextResult();
                mListBranchProfileDetails = FillBranchProfile(vReader);
            });

            // Only the branch profile list decides the no-data case; an empty operator list on its
            // own does not lead to it.
            if (mListBranchProfileDetails == null || mListBranchProfileDetails.Count == 0)
            {
                DAL.DALException.SendMessage("No Data Found");
            }
            // Profiles go into the container first and operators second, the reverse of the order
            // in which they were read.
            mListContainer.AddCollection(mListBranchProfileDetails, mListBranchDetails);

            // The container goes to the Serialize overload that takes an object rather than the
            // ref overload used elsewhere.
            response = BLLCompressor.Serialize(mListContainer);

            return response;
        }
        public string SaveBranchProfile(int vFirmnumber, string vFileName)
        {
            string mResponse = string.Empty;
            // The DAL receives the generated name, not the one passed in.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            DAL.Admin.SetBranchProfileDAL mSetBranchProfileDAL = new DAL.Admin.SetBranchProfileDAL(CurrUserObj);
            mResponse = mSetBranchProfileDAL.SaveBranchProfile(vFirmnumber, vFileName);
            return mResponse;
        }
        private static List<BelmeRa.Model.Admin.BranchOperatorSC> FillOperators(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Admin.BranchOperatorSC> response = null;

            //skip if no record found
            if (vDbDataReader.HasRows == false)
                return null;

            response = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Admin.BranchOperatorSC()
            {
            }).ToList();
            return response;
        }
        private static List<BelmeRa.Model.Admin.SetBranchProfileSC> FillBranchProfile(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Admin.SetBranchProfileSC> response = null;

            //skip if no record found
            if (vDbDataReader.HasRows == false)
                return null;

            // Branch code, name and the three show/issue columns are copied as strings per row;
            // the column cbranchname fills CBRANCHNAME.
            response = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Admin.SetBranchProfileSC()
            {
                cbranchcode = dr.GetString("cbranchcode"),
                CBRANCHNAME = dr.GetString("cbranchname"),
                cshowsignature = dr.GetString("cshowsignature"),
                cshowexcel = dr.GetString("cshowexcel"),
                cissuedistoho = dr.GetString("cissuedistoho")
            }).ToList();

            return response;
        }
    }
}
