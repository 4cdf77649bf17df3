/*
 * Loads the BO holder deletion and modification rows that match a search object and returns them
 * as a compressed service response. GetBOHolderDeletelist asks the DAL to run the query and hands
 * it a callback that receives the reader. FillBOHolderDeletelist turns each row into a
 * BOHolderDelModifySC. The resulting list is placed in a ListContainer and serialized through
 * BLLCompressor.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DAL;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;

namespace BLL.Masters
{
    public class BOHolderDelModifyBLL
    {
        /// <summary>
        /// The user given at construction; every DAL object this class builds receives it.
        /// </summary>
        UserSC CurrUserObj { get; set; }
        public BOHolderDelModifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetBOHolderDeletelist(BOHolderDelModifySC vBOHolderDelModifySC)
        {
            ServiceResponse mserviceResponse = null;
            List<BOHolderDelModifySC> mlistSC = null;
            ListContainer mlistContainer = null;
            BOHolderDelModifyDAL mDAL = null;
            mDAL = new BOHolderDelModifyDAL(CurrUserObj);
            mlistContainer = new ListContainer();
            ComboBoxSource mFileOptions = new ComboBoxSource();

            // The DAL calls back with a reader and the list is filled only inside that callback,
            // so mlistSC stays null if the callback never runs.
            mDAL.GetBOHolderDeletelist(vBOHolderDelModifySC, vReader =>
            {
                mlistSC = FillBOHolderDeletelist(vReader);
            });
            // Both a null list (the reader had no rows) and an empty list lead to the "No Data
            // Found" message through DALException.SendMessage.
            if ((mlistSC == null) || (mlistSC.Count == 0)) DALException.SendMessage("No Data Found");
            mlistContainer.AddCollection(mlistSC);
            mserviceResponse = BLLCompressor.Serialize(ref mlistContainer);
            return mserviceResponse;


        }
        private static List<BOHolderDelModifySC> FillBOHolderDeletelist(DbDataReader vReader)
        {
            List<BOHolderDelModifySC> vDetailsSClist = null;
            // Returns null instead of an empty list when the reader has no rows, which the
            // caller's null check depends on.
            if (!vReader.HasRows) { return null; }
            vDetailsSClist = vReader.Cast<DbDataRecord>().Select(dr => new BOHolderDelModifySC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CHOLDER = ReaderHelper.GetString(dr, "CHOLDER"),
                NDELETIONFLAG = ReaderHelper.GetInt16(dr, "NDELETIONFLAG"),
                NREASONCODE = ReaderHelper.GetInt16(dr, "NREASONCODE"),
                DDATEOFDEATH = ReaderHelper.GetDateTime(dr, "DDATEOFDEATH"),
                DENTRYDATE = ReaderHelper.GetDateTime(dr, "DENTRYDATE"),
                COLDFHNAME = ReaderHelper.GetString(dr, "COLDFHNAME"),
                CNEWFHNAME = ReaderHelper.GetString(dr, "CNEWFHNAME"),

            }).ToList();
            return vDetailsSClist;
        }
    }
}
