/*
 * Reads the clients listed for restricting outward transfers and saves an imported list of them.
 * The read path hands LDRestrictOutwardsDetailsDAL a callback that maps BO ID, name and LD client
 * code rows. It then packs that single list into a compressed ListContainer. The save path first
 * passes the imported file name through UploadFileBLL.GenerateCSVFile. It then sends the name it
 * gets back, with the directory and UACT, to the DAL and returns the DAL's string unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using Model;
using DAL.Utilities;
using BLL.Utilities;
using Model.Utilities;
using Model.Authentication;
using DAL.DALBase;
using DAL;

namespace BLL.Utilities
{
    /// <summary>
    /// BLLClass for Display Restrict LD Outwards Records.
    /// </summary>
    public sealed class LDRestrictOutwardsDetailsBLL
    {
        #region Properties

        /// <summary>
        /// The user context given to each DAL instance. The read and save methods each create their
        /// own.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public LDRestrictOutwardsDetailsBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        public ServiceResponse getRestrictOutwardDetails(int vFirmNumber)
        {
            LDRestrictOutwardsDetailsDAL objLDRestrictOutwardsDetailsBLL = null;
            ServiceResponse mRestrictOutwardContainer = null;                        
            ListContainer mRestrictOutwardsDetailsList =null;

            objLDRestrictOutwardsDetailsBLL = new LDRestrictOutwardsDetailsDAL(CurrUserObj);
            mRestrictOutwardsDetailsList = new ListContainer();

            // The delegate function which will convert the DataReader.
            List<LDRestrictOutwardsDetailsSC> mLDRestrictOutwardsDetailsSC = null;
            // The rows are mapped before NextResult is called, so only the first result set
            // reaches the list.
            objLDRestrictOutwardsDetailsBLL.GetRestrictOutwardDetails(vFirmNumber, delegate(DbDataReader vReader) { mLDRestrictOutwardsDetailsSC = FillRestrictOutwardsDetailsSC(vReader); vReader.NextResult(); });
            // A null list is packed as is, so an empty result still produces a container, unlike
            // the financial status report.
            mRestrictOutwardsDetailsList.AddCollection(new object[] { mLDRestrictOutwardsDetailsSC });
            mRestrictOutwardContainer = BLLCompressor.Serialize<ListContainer>(ref mRestrictOutwardsDetailsList);
            return mRestrictOutwardContainer;
        }

        /// <summary>
        /// Returns whatever string the DAL reports for the save; this method adds no check of its
        /// own.
        /// </summary>
        public string SaveRestrictOutwardDetails(int vFirmNumber, string vICUACT, string vICFileDirectory, string vICImportantFileName)
        {
            string mSaveValidated = string.Empty;
            string oLDCSVFileName = string.Empty;
            // The DAL receives the file name returned by GenerateCSVFile, not the imported name
            // passed in.
            oLDCSVFileName = UploadFileBLL.GenerateCSVFile(vICImportantFileName);
            mSaveValidated = new LDRestrictOutwardsDetailsDAL(CurrUserObj).SaveRestrictOutwardDetails(vFirmNumber, vICUACT, vICFileDirectory, oLDCSVFileName);
            return mSaveValidated;
        }

        /// <summary>
        /// Yields null when the reader has no rows, or otherwise a list materialized at once by
        /// ToList.
        /// </summary>
        static List<LDRestrictOutwardsDetailsSC> FillRestrictOutwardsDetailsSC(DbDataReader vDbDataReader)
        {
            List<LDRestrictOutwardsDetailsSC> RestrictOutwardsDetailsSC = null;
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                RestrictOutwardsDetailsSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                             select new LDRestrictOutwardsDetailsSC
                                             {
                                                 // Column names are lower case here and mapped to
                                                 // upper-case properties; cldclientcode becomes
                                                 // CLDCLIENTCODE.
                                                 CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                                 CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                                 CLDCLIENTCODE = ReaderHelper.GetString(dr, "cldclientcode"),
                                             }).ToList();
            }
            return RestrictOutwardsDetailsSC;
        }
    }
}
