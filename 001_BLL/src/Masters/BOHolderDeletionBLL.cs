/*
 * Reads and saves BO holder deletion data for the current user. Reading passes the firm and client
 * BO id to BOHolderDeletionDAL, maps the callback's rows to BOHolderDeletionSC records with the
 * reference number, name parts and holder, and serializes the list in a ListContainer. Saving
 * hands the parameter object to the DAL unchanged and returns its string reply; no CSV conversion
 * happens on this path.
 */
using System.Data.Common;
using System.Linq;
using System.Collections.Generic;

using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;

namespace BLL.Masters
{
    public sealed class BOHolderDeletionBLL
    {
        #region Properties
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructors

        public BOHolderDeletionBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion Constructors

        public ServiceResponse GetDataForBOHolderDeletion(int vFirmNumber, string vClientBOID)
        {
            ServiceResponse lServiceResponse = null;
            List<BelmeRa.Model.Masters.Client.BOHolderDeletionSC> mBOHolderDeletionSC = null;
            ListContainer lListContainer = new ListContainer();

            new DAL.Masters.BOHolderDeletionDAL(CurrUserObj).GetDataForBOHolderDeletion(vFirmNumber, vClientBOID, vReader =>
            {
                mBOHolderDeletionSC = FillBOHolderDel(vReader);
            });

            // The list is stored with Add, not AddCollection as in most of the other classes here.
            // It may be null when the callback never runs or finds no rows.
            lListContainer.Add(mBOHolderDeletionSC);
            lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
            return lServiceResponse;
        }

        public string SaveDataForBOHolderDeletion(BelmeRa.Model.Masters.Client.BOHolderDelParamSC vBOHolderDelParamSC)
        {
            string lnResponse = string.Empty;

            lnResponse = new DAL.Masters.BOHolderDeletionDAL(CurrUserObj).SaveDataForBOHolderDeletion(vBOHolderDelParamSC);
            return lnResponse;
        }

        #region private

        /// <summary>
        /// Returns null for an empty set; otherwise it returns one record per row, with the first,
        /// middle and last names kept as separate fields.
        /// </summary>
        private static List<BelmeRa.Model.Masters.Client.BOHolderDeletionSC> FillBOHolderDel(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Masters.Client.BOHolderDeletionSC> mBOHolderDeletionSC = null;

            if (!vDbDataReader.HasRows)
                return null;
            mBOHolderDeletionSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Masters.Client.BOHolderDeletionSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                CCLIENTFIRSTNAME= ReaderHelper.GetString(dr, "CCLIENTFIRSTNAME"),
                CCLIENTMIDDLENAME = ReaderHelper.GetString(dr, "CCLIENTMIDDLENAME"),
                CCLIENTLASTNAME = ReaderHelper.GetString(dr, "CCLIENTLASTNAME"),
                CHOLDER = ReaderHelper.GetString(dr, "CHOLDER")
            }).ToList();

            return mBOHolderDeletionSC;
        }

        #endregion

    }
}
