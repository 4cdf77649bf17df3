/*
 * Loads and saves a firm's chequebook ranges. One data-access call returns two result sets through
 * a single reader. The first becomes an account picklist; NextResult then moves to the chequebook
 * rows, which are mapped to ChequebookMasterSC objects. Both go into one ListContainer that is
 * serialized into a compact ServiceResponse. Saving passes the entry and action code straight to
 * the data-access layer and returns its status string.
 */
using System.Collections.Generic;
using BelmeRa.DAL.DALBase;

using Model.Masters;
using Model;

using System.Data.Common;
using BelmeRa.DAL.Masters;
using System.Linq;
using Model.Authentication;
using Model.CommonControls;

namespace BLL.Masters
{
    public class ChequebookMasterBLL
    {
        private UserSC CurrUserObj { get; set; }

        public ChequebookMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetChequebookMaster(int vFirmnumber)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<ChequebookMasterSC> mChequebookMasterSC = null;
            ComboBoxSource mComboBoxSource = null;
            ChequebookMasterDAL mChequebookMasterDAL = new ChequebookMasterDAL(CurrUserObj);
            mChequebookMasterDAL.GetChequebookMaster(vFirmnumber, x =>
            {
                // The picklist is built from columns C2 and C1 of the first result set. It must be
                // read before NextResult, because a DbDataReader only moves forward.
                mComboBoxSource = BLLHelper.FillComboBoxSource(x, "C2", "C1", false); 
                x.NextResult();
                mChequebookMasterSC = FillChequebookMasterSC(x);
            });
            // Both collections are added together, so the chequebook list may be null here when
            // the second result set is empty.
            mListContainer.AddCollection(mChequebookMasterSC, mComboBoxSource);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        public string SaveChequebookMaster(ChequebookMasterSC vChequebookMasterSC, string vUact)
        {
            string returnString = string.Empty;

            returnString = new ChequebookMasterDAL(CurrUserObj).SaveChequebookMaster(vChequebookMasterSC, vUact);

            return returnString;
        }

        private static List<ChequebookMasterSC> FillChequebookMasterSC(DbDataReader vDbDataReader)
        {
            List<ChequebookMasterSC> mChequebookMasterSC = null;
            // An empty second result set returns null, not an empty list.
            if (!vDbDataReader.HasRows) return null;
            mChequebookMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ChequebookMasterSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                NBOOKNUMBER = ReaderHelper.GetInt64(dr, "NBOOKNUMBER"),
                NSTARTCHEQUE = ReaderHelper.GetInt64(dr, "NSTARTCHEQUE"),
                NENDCHEQUE = ReaderHelper.GetInt64(dr, "NENDCHEQUE"),
                CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
            }).ToList();
            return mChequebookMasterSC;

        }

    }
}
