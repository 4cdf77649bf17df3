/*
 * Loads a firm's remissiers together with a branch list, and saves remissier changes.
 * GetRemissiers hands a callback to RemissierMasterDAL. The callback reads remissier rows from the
 * first result set and branch rows from the second, and both lists are returned serialized in one
 * ListContainer. Each fill helper returns null when its set has no rows.
 */
using DAL;
using static DAL.DALBase;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Masters
{
    public class RemissierMasterBLL
    {
        private UserSC CurrUserObj { get; set; }
        public RemissierMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetRemissiers(int vFirmnumber, string vIcremissiercode)
        {
            ServiceResponse ReturnData = null;
            ListContainer mList = new ListContainer();
            List<RemissierMasterSC> mRemissierMasterSC = null;
            List<BranchMasterSC> mBranchMasterSC = null;
            RemissierMasterDAL Obj = new RemissierMasterDAL(CurrUserObj);
            // vIcremissiercode is only passed to the DAL; unlike the charges and promoter loads,
            // it does not change which result sets are read here, and both sets are always
            // consumed in order.
            Obj.GetRemissiers(vFirmnumber, vIcremissiercode, vReader =>
                {
                    string[] columnNames = ReaderHelper.GetColumnNames(vReader);
                    mRemissierMasterSC = FillRemissierMasterSC(vReader);
                    vReader.NextResult();
                    mBranchMasterSC= FillBranchMasterSC(vReader);
                });
            mList.AddCollection(mRemissierMasterSC, mBranchMasterSC);
            ReturnData = BLLCompressor.Serialize(ref mList);

            return ReturnData;
        }

        /// <summary>
        /// The action string comes first and the model second, the same order the DAL's
        /// SaveRemissiers call takes them; the DAL's result string is returned unchanged.
        /// </summary>
        public string SaveRemissiers(string vIUACT, RemissierMasterSC vRemissierMasterSC)
        {
            string mReturnValue = string.Empty;
            mReturnValue = new RemissierMasterDAL(CurrUserObj).SaveRemissiers( vIUACT, vRemissierMasterSC);
            return mReturnValue;
        }

        private static List<RemissierMasterSC> FillRemissierMasterSC(DbDataReader vDbDataReader)
        {
            List<RemissierMasterSC> mRemissierMasterSC = null;
            if (!vDbDataReader.HasRows) return null;

            {
                mRemissierMasterSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                      select new RemissierMasterSC
                                      {
                                          NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                                          NFIRMNUMBER = ReaderHelper.GetInt16(dr, "NFIRMNUMBER"),
                                          Icremissiercode = ReaderHelper.GetString(dr, "cremissiercode"),
                                          Icremissiername = ReaderHelper.GetString(dr, "cremissiername"),
                                          Icbranchcode = ReaderHelper.GetString(dr, "cbranchcode"),
                                          Icremissieraddress1 = ReaderHelper.GetString(dr, "cremissieraddress1"),
                                          Icremissieraddress2 = ReaderHelper.GetString(dr, "cremissieraddress2"),
                                          Icremissieraddress3 = ReaderHelper.GetString(dr, "cremissieraddress3"),
                                      }).ToList();
                return mRemissierMasterSC;
            }
        }

        private static List<BranchMasterSC> FillBranchMasterSC(DbDataReader vDbDataReader)
        {
            List<BranchMasterSC> mBranchMasterSC = null;
            if (!vDbDataReader.HasRows) return null;

            {
                mBranchMasterSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                   select new BranchMasterSC
                                      {
                                        // Branch rows use mixed-case column names and read the
                                        // firm number as Int32, whereas remissier rows read
                                        // NFIRMNUMBER as Int16.
                                        NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nFirmnumber"),
                                          CBRANCHNAME = ReaderHelper.GetString(dr, "cBranchName"),
                                          CBRANCHCODE = ReaderHelper.GetString(dr, "cBranchCode")
                                      }).ToList();
                return mBranchMasterSC;
            }
        }

    }
}
