/*
 * Reads BO holder deletion rows and saves their reversal for the user given at construction.
 * GetBOHolderDeletelist passes a reader callback to BOHolderRevertDeleteDAL and maps each row with
 * FillBOHolderDeletelist. It then packs the list into a ListContainer and serializes it with
 * BLLCompressor. SaveBOHolderRevertlist hands the whole search object to the DAL and passes the
 * DAL's message string straight back.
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
    public class BOHolderRevertDeleteBLL
    {
        /// <summary>
        /// User context passed to each BOHolderRevertDeleteDAL created by this class, for both
        /// reading and saving.
        /// </summary>
        UserSC CurrUserObj { get; set; }
        public BOHolderRevertDeleteBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetBOHolderDeletelist(BOHolderRevertDeleteSC vBOHolderRevertDeleteSC)
        {
            ServiceResponse mserviceResponse = null;
            List<BOHolderRevertDeleteSC> mlistSC = null;
            ListContainer mlistContainer = null;
            BOHolderRevertDeleteDAL mDAL = null;
            mDAL = new BOHolderRevertDeleteDAL(CurrUserObj);
            mlistContainer = new ListContainer();
            ComboBoxSource mFileOptions = new ComboBoxSource();

            // The list is assigned inside the reader callback, so it stays null unless the DAL
            // invokes the callback.
            mDAL.GetBOHolderDeletelist(vBOHolderRevertDeleteSC, vReader =>
            {
                mlistSC = FillBOHolderDeletelist(vReader);
            });
            // A missing or empty result is reported as "No Data Found" through
            // DALException.SendMessage before the container is built.
            if ((mlistSC == null) || (mlistSC.Count == 0)) DALException.SendMessage("No Data Found");
            mlistContainer.AddCollection(mlistSC);
            mserviceResponse = BLLCompressor.Serialize(ref mlistContainer);
            return mserviceResponse;
            

        }
        /// <summary>
        /// Maps the same eight columns as the holder delete/modify listing into
        /// BOHolderRevertDeleteSC. It returns null, not an empty list, when the reader has no rows.
        /// </summary>
        private static List<BOHolderRevertDeleteSC> FillBOHolderDeletelist(DbDataReader vReader)
        {
            List<BOHolderRevertDeleteSC> vDetailsSClist = null;
            if (!vReader.HasRows) { return null; }
            vDetailsSClist = vReader.Cast<DbDataRecord>().Select(dr => new BOHolderRevertDeleteSC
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

        /// <summary>
        /// Makes no checks of its own; whatever message the DAL returns from saving the revert goes
        /// back to the caller unchanged.
        /// </summary>
        public string SaveBOHolderRevertlist(BOHolderRevertDeleteSC vBOHolderRevertDeleteSC)
        {
            string mMessage = string.Empty;
            mMessage = new BOHolderRevertDeleteDAL(CurrUserObj).SaveBOHolderRevertlist(vBOHolderRevertDeleteSC);
            return mMessage;
        }
    }
}
