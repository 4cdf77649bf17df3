/*
 * Loads internal revoke data and saves a revoke through BOSetupInternalRevokeDAL, always acting as
 * the user given to the constructor. GetBOInternalRevokeData passes the DAL a callback that maps
 * the reader through FillBOInternalRevoke. It then packs the list in a ListContainer and
 * serializes it with BLLCompressor into a ServiceResponse. SaveBOInternalRevoke first replaces the
 * file name with the value from UploadFileBLL.GenerateCSVFile, then hands it to the DAL together
 * with its other arguments.
 */
using BelmeRa.Model.Transactions;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using static DAL.DALBase;
using System.Data.Common;
using DAL.Transactions;
using DAL;
using BLL.Transactions;

namespace BLL.Transactions
{
    public sealed class BOSetupInternalRevokeBLL
    {
        #region << Constructor >>
        /// <summary>
        /// Set once in the constructor and given to each DAL object this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public BOSetupInternalRevokeBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion << Constructor >>

        #region << Methods >>
        public ServiceResponse GetBOInternalRevokeData(int vFirmnumber)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;

            mListContainer = new ListContainer();

            // Starts as an empty list, so if the callback never runs, an empty collection is
            // packed instead of triggering the not-found message.
            List<BOSetupInternalRevokeSC> mBOSetupInternalRevokeSC = new List<BOSetupInternalRevokeSC>();

            new BOSetupInternalRevokeDAL(CurrUserObj).GetBOInternalRevokeData(vFirmnumber, (DbDataReader vReader) =>
             {
                 mBOSetupInternalRevokeSC = FillBOInternalRevoke(vReader);
             });

            // Null only when the callback ran on a reader with no rows. In that case SendMessage
            // is called with the not-found text.
            if (mBOSetupInternalRevokeSC == null) DALException.SendMessage("No Data Found");

            mListContainer.AddCollection(mBOSetupInternalRevokeSC);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        public string SaveBOInternalRevoke(int vFirmnumber, string vICUACT, string vFileName, string vFileDirectory)
        {
            string mResult = null;

            // The DAL receives whatever GenerateCSVFile returns, not the name the caller sent.
            // vFileDirectory is passed on as given.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);

            mResult = new BOSetupInternalRevokeDAL(CurrUserObj).SaveBOInternalRevoke(vFirmnumber, vICUACT, vFileName, vFileDirectory);

            return mResult;
        }
        #endregion << Methods >>

        #region << Private methods >>
        private static List<BOSetupInternalRevokeSC> FillBOInternalRevoke(DbDataReader vDbDataReader)
        {
            List<BOSetupInternalRevokeSC> mBOSetupInternalRevokeSC = null;

            // Null rather than an empty list, so the caller can raise its not-found message.
            if (!vDbDataReader.HasRows) return null;


            // Only six columns are mapped. DREJECTDATE is passed in upper case as written, unlike
            // the lower-case names around it. ToList reads all rows while still inside the
            // callback.
            mBOSetupInternalRevokeSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                        select new BOSetupInternalRevokeSC
                                        {

                                            CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                            CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                            DREJECTDATE = ReaderHelper.GetNullableDateTime(dr, "DREJECTDATE"),
                                            CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                                            CFAMILYCODE = ReaderHelper.GetString(dr, "cfamilycode"),
                                            CMAKER = ReaderHelper.GetString(dr, "cmaker")
                                        }).ToList<BOSetupInternalRevokeSC>();
            return mBOSetupInternalRevokeSC;
        }
        #endregion << Private methods >>
    }
}
