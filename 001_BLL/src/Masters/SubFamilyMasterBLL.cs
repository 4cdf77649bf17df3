/*
 * Loads one firm's sub-families together with its family list, and saves a single sub-family
 * record. The read path creates a SubFamilyMasterDAL for the stored user and passes it a callback.
 * That callback maps the first result set to sub-family records and the second to family records.
 * Both lists are packed into a ListContainer and turned into a ServiceResponse by BLLCompressor.
 * The save path hands the record and action code straight to the DAL and returns its string reply
 * unchanged.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using DAL.DALBase;
using DAL.Masters;
using Model;
using Model.Masters;

using BLL;

namespace BLL.Masters
{
    /// <summary>
    /// SubFamilyMasterBLL Class
    /// </summary>
    public sealed class SubFamilyMasterBLL
    {
        #region Private Members

        /// <summary>
        /// User context given to the constructor; every DAL object this class creates is built with
        /// it.
        /// </summary>
        Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Param Constructor.
        /// </summary>
        public SubFamilyMasterBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Methodss

        /// <summary>
        /// GetSubFamilyDetails
        /// </summary>
        /// <param name="vINFIRMNUMBER">INFIRMNUMBER</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetSubFamilyDetails(int vINFIRMNUMBER)
        {
            SubFamilyMasterDAL mSubFamilyMasterDAL = null;
            ServiceResponse mServiceResponse = null;
            ListContainer mContainer = null;
            List<SubFamilyMasterSC> mSubFamily = null;
            List<FamilyMasterSC> mFamily = null;

            mSubFamilyMasterDAL = new SubFamilyMasterDAL(CurrUserObj);
            // The sub-family list starts empty, but the callback overwrites it, with null when the
            // first result set has no rows.
            mSubFamily = new List<SubFamilyMasterSC>();
            mServiceResponse = new ServiceResponse();
            mContainer = new ListContainer();

            // The DAL runs the query and passes its reader to this callback, so the lists are
            // filled only inside it. The reads must stay in this order: sub-families from the
            // first result set, then families from the second.
            mSubFamilyMasterDAL.GetSubFamilyDetails(vINFIRMNUMBER, delegate(DbDataReader vReader)
            {
                mSubFamily = BLL.Masters.SubFamilyMasterBLL.FillSubFamilyMasterSC(vReader);
                // Moves the reader to the family result set. The bool it returns is ignored, so
                // FillFamily simply sees whatever result set is current.
                vReader.NextResult();
                mFamily = BLL.Masters.SubFamilyMasterBLL.FillFamily(vReader);
            });
            // The container order is fixed at sub-families then families, and a caller reads them
            // by that position; either entry may be null.
            mContainer.AddCollection(new object[] { mSubFamily, mFamily });
            // The container is passed by reference, and the ServiceResponse built from it is what
            // the client receives.
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// SaveSubFamilyDetails
        /// </summary>
        /// <param name="mSubFamilyMasterSC">mSubFamilyMasterSC</param>
        /// <param name="vIUACT">vIUACT</param>
        /// <returns></returns>
        public string SaveSubFamilyDetails(SubFamilyMasterSC mSubFamilyMasterSC, string vIUACT)
        {
            string Result = string.Empty;
            // No check is made here: the record and vIUACT go to the DAL as they are, and its
            // result string is returned unchanged.
            Result = new SubFamilyMasterDAL(CurrUserObj).SaveSubFamilyDetails(mSubFamilyMasterSC, vIUACT);
            return Result;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// FillFamily Region
        /// </summary>
        /// <param name="vDbDataReader">vDbDataReader</param>
        /// <returns>List<FamilyMasterSC></returns>
        static List<FamilyMasterSC> FillFamily(DbDataReader vDbDataReader)
        {
            List<FamilyMasterSC> mFamilyMasterSC = null;
            // An empty result set gives null rather than an empty list, so callers must handle
            // null.
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                // ToList enumerates the reader at once, while it is still on this result set; a
                // deferred query would read the wrong set after NextResult.
                mFamilyMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                   select new FamilyMasterSC
                                   {
                                       // Column names here are mixed case ("nFirmnumber"), while
                                       // the sub-family mapping below uses upper case; each name
                                       // must match what the query returns.
                                       NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nFirmnumber"),
                                       CFAMILYNAME = ReaderHelper.GetString(dr, "cFamilyName"),
                                       CFAMILYCODE = ReaderHelper.GetString(dr, "cFamilyCode")
                                   }).ToList();
                return mFamilyMasterSC;
            }
        }

        /// <summary>
        /// FillSubFamilyMasterSC
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        public static List<SubFamilyMasterSC> FillSubFamilyMasterSC(DbDataReader vDbDataReader)
        {
            List<SubFamilyMasterSC> mSubFamilySC = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mSubFamilySC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                select new SubFamilyMasterSC
                                {
                                    // Each row becomes one SubFamilyMasterSC; address, location
                                    // and PIN are strings, while NDPID and NFIRMNUMBER are read as
                                    // integers.
                                    CSUBFAMILYCODE = ReaderHelper.GetString(dr, "CSUBFAMILYCODE"),
                                    CSUBFAMILYNAME = ReaderHelper.GetString(dr, "CSUBFAMILYNAME"),
                                    CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                                    CFAMILYNAME = ReaderHelper.GetString(dr, "CFAMILYNAME"),
                                    CADDRESS1 = ReaderHelper.GetString(dr, "CADDRESS1"),
                                    CADDRESS2 = ReaderHelper.GetString(dr, "CADDRESS2"),
                                    CADDRESS3 = ReaderHelper.GetString(dr, "CADDRESS3"),
                                    CCOUNTRY = ReaderHelper.GetString(dr, "CCOUNTRY"),
                                    CCITY = ReaderHelper.GetString(dr, "CCITY"),
                                    CSTATE = ReaderHelper.GetString(dr, "CSTATE"),
                                    CPIN = ReaderHelper.GetString(dr, "CPIN"),
                                    NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER")

                                }).ToList();
                return mSubFamilySC;
            }
        }

        #endregion
    }
}
