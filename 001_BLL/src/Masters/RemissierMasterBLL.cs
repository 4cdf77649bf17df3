/*
 * Reads and saves the sub-broker master. GetRemissiers gives RemissierMasterDAL a callback that
 * reads two result sets in order, sub-brokers then branches, packs both lists into a ListContainer
 * and serializes it with BLLCompressor. SaveRemissiers passes the action flag and the record
 * straight to the DAL and returns its message. Both methods create their DAL with the user stored
 * by the constructor.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DAL.DALBase;
using Model;

namespace BLL.Masters
{
    public class RemissierMasterBLL
    {
        #region Properties

        private Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion


        #region Constructors
        public RemissierMasterBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Either list is null when its result set has no rows; the branch set is read even when no
        /// sub-brokers came back.
        /// </summary>
        public ServiceResponse GetRemissiers(int vFirmnumber, string vIcremissiercode)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<Model.Masters.RemissierMasterSC> mRemissierMasterSC = null;
            List<Model.Masters.BranchMasterSC> mBranchMasterSC = null;

            DAL.Masters.RemissierMasterDAL mdbHelper = new DAL.Masters.RemissierMasterDAL(CurrUserObj);
            mdbHelper.GetRemissiers(vFirmnumber, vIcremissiercode, delegate(DbDataReader vReader)
            {
                string[] vColumnNames = ReaderHelper.GetColumnNames(vReader);

                mRemissierMasterSC = FillRemissierMasterSC(vReader);
                // The branch list comes from the second result set, so this step has to sit
                // between the two Fill calls.
                vReader.NextResult();

                mBranchMasterSC = FillBranchMasterSC(vReader);
            });

            // Added in a fixed order, sub-brokers first and branches second.
            mListContainer.AddCollection(mRemissierMasterSC, mBranchMasterSC);

            vServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return vServiceResponse;
        }

        /// <summary>
        /// vIUACT and the record are passed through untouched with no checks here; the DAL's return
        /// text is the result.
        /// </summary>
        public string SaveRemissiers(string vIUACT, Model.Masters.RemissierMasterSC vRemissierMasterSC)
        {
            string ReturnMessage = string.Empty;
            ReturnMessage = new DAL.Masters.RemissierMasterDAL(CurrUserObj).SaveRemissiers(vIUACT, vRemissierMasterSC);

            return ReturnMessage;
        }
        #endregion

        #region Helper
        /// <summary>
        /// Column names are lower-case while the properties start with I, e.g. cremissiercode fills
        /// Icremissiercode. NDPID is read as Int32 and NFIRMNUMBER as Int16.
        /// </summary>
        private static List<Model.Masters.RemissierMasterSC> FillRemissierMasterSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.RemissierMasterSC> vRemissierMasterSCList = null;
            if (!vDbDataReader.HasRows)
                return null;

            return vDbDataReader.Cast<DbDataRecord>()
                            .Select(dr => new Model.Masters.RemissierMasterSC
                            {
                                NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                                NFIRMNUMBER = ReaderHelper.GetInt16(dr, "NFIRMNUMBER"),
                                Icremissiercode = ReaderHelper.GetString(dr, "cremissiercode"),
                                Icremissiername = ReaderHelper.GetString(dr, "cremissiername"),
                                Icbranchcode = ReaderHelper.GetString(dr, "cbranchcode"),
                                Icremissieraddress1 = ReaderHelper.GetString(dr, "cremissieraddress1"),
                                Icremissieraddress2 = ReaderHelper.GetString(dr, "cremissieraddress2"),
                                Icremissieraddress3 = ReaderHelper.GetString(dr, "cremissieraddress3")
                            }).ToList();
        }

        /// <summary>
        /// Returns null when there are no branch rows. NFIRMNUMBER is read with GetInt32 here,
        /// unlike the Int16 read in the sub-broker mapping.
        /// </summary>
        private static List<Model.Masters.BranchMasterSC> FillBranchMasterSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.BranchMasterSC> vRemissierMasterSCList = null;
            if (!vDbDataReader.HasRows)
                return null;

            return vDbDataReader.Cast<DbDataRecord>()
                            .Select(dr => new Model.Masters.BranchMasterSC
                            {
                                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nFirmnumber"),
                                CBRANCHNAME = ReaderHelper.GetString(dr, "cBranchName"),
                                CBRANCHCODE = ReaderHelper.GetString(dr, "cBranchCode"),
                            }).ToList();
        }
        
        #endregion
    }
}
