/*
 * Supports bill deletion through BillDeletionDAL, built from the constructor's user. One call
 * fetches, for a firm and the vBsda value, the bill dates with their transaction ranges, the
 * billing settings and the lock check rows. A second call saves a deletion request after preparing
 * its CSV file name. The fetch returns a ListContainer compressed into a ServiceResponse, whose
 * entries are in order: the bill date list, the settings object, the lock list and the string list
 * the DAL returns.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using DAL.AddOnUtility;
using DAL.DALBase;
using Model;
using Model.AddOnUtility;
using Model.Authentication;

namespace BLL.AddOnUtility
{
    public sealed class BillDeletionBLL
    {
        private UserSC CurrUserObj { get; set; }

        public BillDeletionBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetBillDeleteDatecheck(int vInFirmNumber, string vBsda)
        {
            ServiceResponse result = null;
            List<string> mList = null;
            ListContainer mlistContainer = null;
            List<BillDeletionSC> mBillDeletionSC = null;
            BillDeletionParamSC mBillDeletionParamSC = null;
            List<BillLockCheckSC> mBillLockCheckSC = null;
            BillDeletionDAL nBillDAL = null;

            // This empty list is overwritten by the DAL's return value below.
            mList = new List<string>();
            nBillDAL = new BillDeletionDAL(CurrUserObj);

            mlistContainer = new ListContainer();
            // The callback reads three result sets in a fixed order, and the fill calls must stay
            // in the order the DAL's query emits them. Each list is fully materialized before
            // NextResult moves the reader on. A result set with no rows still adds a null entry at
            // its position, so the entries keep their positions.
            mList = nBillDAL.BillDeleteDatecheck(vInFirmNumber, vBsda, vReader =>
            {
                mBillDeletionSC = FillmBillDeletionList(vReader);
                mlistContainer.Add(mBillDeletionSC);
                vReader.NextResult();

                mBillDeletionParamSC = FillmBillDeletionParamSC(vReader);
                mlistContainer.Add(mBillDeletionParamSC);
                vReader.NextResult();

                mBillLockCheckSC = FillBillLockCheckSC(vReader);
                mlistContainer.Add(mBillLockCheckSC);
                vReader.NextResult();
            });

            // Added after the callback, so the DAL's string list is always the last entry.
            mlistContainer.Add(mList);
            result = BLLCompressor.Serialize<ListContainer>(ref mlistContainer);

            return result;
        }

        public string SaveBillDelete(BillDeletionParamSC vBillDeletionParamSC)
        {
            string result = string.Empty;
            BillDeletionDAL nBillDAL = null;

            // The caller's object is modified: CFILENAME is replaced by the value GenerateCSVFile
            // returns before the DAL saves it.
            vBillDeletionParamSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vBillDeletionParamSC.CFILENAME);
            nBillDAL = new BillDeletionDAL(CurrUserObj);
            result = nBillDAL.SaveBillDelete(vBillDeletionParamSC);
            return result;
        }

        #region "Mapping"

        private List<BillDeletionSC> FillmBillDeletionList(DbDataReader vReader)
        {
            List<BillDeletionSC> result = null;
            if (!vReader.HasRows)
                return null;

            result = (from dr in vReader.Cast<DbDataRecord>()
                      select new BillDeletionSC
                          {
                              DBILLDATE = ReaderHelper.GetDateTime(dr, "DBILLDATE"),
                              DSTARTTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                              DENDTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DENDTRANSACTIONDATE"),
                          })
                               .ToList();
            return result;
        }

        private BillDeletionParamSC FillmBillDeletionParamSC(DbDataReader vReader)
        {
            BillDeletionParamSC result = null;

            // Only the first row becomes the settings object. Any further rows are left unread and
            // are skipped by the following NextResult.
            if (!vReader.HasRows) return null;

            result = (from dr in vReader.Cast<DbDataRecord>()
                      select new BillDeletionParamSC
                          {
                              CENABLEBSDABILLING = ReaderHelper.GetString(dr, "CENABLEBSDABILLING"),
                              CINCLUDECDSLCHG = ReaderHelper.GetString(dr, "CINCLUDECDSLCHG"),
                              CMERGECOURIERCHARGES = ReaderHelper.GetString(dr, "CMERGECOURIERCHARGES"),
                          }).FirstOrDefault();
            return result;
        }

        private List<BillLockCheckSC> FillBillLockCheckSC(DbDataReader vReader)
        {
            List<BillLockCheckSC> result = null;
            if (!vReader.HasRows)
                return null;

            result = (from dr in vReader.Cast<DbDataRecord>()
                      select new BillLockCheckSC
                      {
                          DBILLDATE = ReaderHelper.GetDateTime(dr, "DBILLDATE")
                      }).ToList();
            return result;
        }
        #endregion
    }
}
