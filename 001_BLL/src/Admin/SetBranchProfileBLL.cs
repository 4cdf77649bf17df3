/*
 * Loads a branch's operators and profile rows for the admin screen, and saves branch settings from
 * an uploaded file. GetBranchProfile asks SetBranchProfileDAL for one reader with two result sets
 * and hands each set to a static fill method in turn. SaveBranchProfile converts the uploaded file
 * name through UploadFileBLL before the DAL save. The caller's UserSC, fixed at construction, is
 * given to every DAL object created here.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Model;
using Model.Admin;
using DAL.Admin;
using Model.Authentication;
using DAL.DALBase;

namespace BLL.Admin
{
    public sealed class SetBranchProfileBLL
    {
        /// <summary>
        /// Set once by the constructor and never changed; each call builds a new DAL object from it
        /// rather than keeping one.
        /// </summary>
        Model.Authentication.UserSC CurrUserObj { get; set; }
        public SetBranchProfileBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// get GetBranchProfile  
        /// </summary>
        /// <param name="FirmNumber"> FirmNumber</param>
        /// <param name="FinancialYear"> FinancialYear</param>
        /// <param name="OperatorCode"> OperatorCode</param>
        /// <returns>ServiceResponse</returns>
        public Model.ServiceResponse GetBranchProfile(int vFirmNumber, string vFinancialYear, string vOperatorCode)
        {
            ServiceResponse response = null;
            ListContainer collection = new ListContainer();
            List<Model.Admin.SetBranchProfileSC> mListBranchProfileDetails = new List<SetBranchProfileSC>();
            List<Model.Admin.BranchOperatorSC> mListBranchDetails = new List<BranchOperatorSC>();
            // The fill calls must follow the order of the DAL's result sets: operators first, then
            // profiles after NextResult moves the reader on.
            new SetBranchProfileDAL(CurrUserObj).GetBranchProfile(vFirmNumber, vFinancialYear, vOperatorCode, vReader =>
            {                
                mListBranchDetails = FillOperators(vReader);
                vReader.NextResult();
                mListBranchProfileDetails = FillBranchProfile(vReader); 
            });
            // Only the profile list is checked. An empty operator list, which FillOperators
            // returns as null, still goes into the response.
            if (mListBranchProfileDetails == null || mListBranchProfileDetails.Count == 0) DAL.DALException.SendMessage("No Data Found");
            
            // The lists reach AddCollection as profiles then operators, the reverse of the order
            // they were read in.
            collection.AddCollection(mListBranchProfileDetails, mListBranchDetails);
            response = BLLCompressor.Serialize((object)collection);
            return response;
        }

        /// <summary>
        /// SaveBranchProfile 
        /// </summary>
        /// <param name="Firmnumber"> Firmnumber</param>
        /// <param name="FileName"> FileName</param>
        /// <returns>string</returns>
        public string SaveBranchProfile(int vFirmnumber, string vFileName)
        {
            string Message = string.Empty;

            // The uploaded name is replaced by the result of UploadFileBLL.GenerateCSVFile, and
            // only that returned name reaches the DAL.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);

            Message = new SetBranchProfileDAL(CurrUserObj).SaveBranchProfile(vFirmnumber,
                                                                              vFileName);
            return Message;
        }

        /// <summary>
        /// fill list BranchOperatorSC
        /// </summary>
        /// <param name="DbDataReader"> DbDataReader</param>
        /// <returns>List<BranchOperatorSC></returns>
        private static List<BranchOperatorSC> FillOperators(DbDataReader vDbDataReader)
        {
            List<BranchOperatorSC> _Collection = null;
            // Returns null rather than an empty list when the result set has no rows, so callers
            // must allow for null.
            if (!vDbDataReader.HasRows) return null;
            _Collection = vDbDataReader.Cast<DbDataRecord>().
                Select(dr => new BranchOperatorSC
                {
                }).ToList();
            return _Collection;
        }

        /// <summary>
        /// FillBranchProfile
        /// </summary>
        /// <param name="DbDataReader"> DbDataReader</param>
        /// <returns>List<SetBranchProfileSC></returns>
        private static List<SetBranchProfileSC> FillBranchProfile(DbDataReader vDbDataReader)
        {
            List<SetBranchProfileSC> _Collection = null;
            if (!vDbDataReader.HasRows) return null;
            // Each row becomes one profile object; the branch code, the name and three other
            // columns are copied as strings without change.
            _Collection = vDbDataReader.Cast<DbDataRecord>().
                Select(dr => new SetBranchProfileSC()
                {

                    cbranchcode = ReaderHelper.GetString(dr, "cbranchcode"),
                    CBRANCHNAME = ReaderHelper.GetString(dr, "cbranchname"),
                    cshowsignature = ReaderHelper.GetString(dr, "cshowsignature"),
                    cshowexcel = ReaderHelper.GetString(dr, "cshowexcel"),
                    cissuedistoho = ReaderHelper.GetString(dr, "cissuedistoho"),
                }).ToList();
            return _Collection;
        }
    }
}
