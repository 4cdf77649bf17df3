/*
 * Loads a firm's rematerialization entries for the verify or unverify screen and saves a decision
 * on them, acting through RematVerifyUnverifyDAL for the user given at construction.
 * GetRematVerifyUnverify lets the DAL run the query and call back with a reader.
 * FillRematVerifyUnverify turns that reader into a list, which is wrapped in a ListContainer and
 * compressed by BLLCompressor. SaveRematVerifyUnverify first replaces the parameter's FileName
 * with what UploadFileBLL.GenerateCSVFile returns, then saves with a status flag derived from the
 * window type.
 */
using System.Collections.Generic;
using System.Linq;
using DAL;
using static DAL.DALBase;
using DAL.Transactions;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Transactions;

namespace BLL.Transactions
{
    /// <summary>
    /// The BLL Class responsible for Rematerialization Verify Details.
    /// </summary>
    public sealed class RematVerifyUnverifyBLL
    {
        /// <summary>
        /// Gets CurrUserObj.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="RematVerifyUnverifyBLL"/> class.
        /// </summary>
        /// <param name="vCurrUserObj">UserSC object.</param>
        public RematVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            // The same user object is handed to every DAL instance this class creates, so each
            // query and save runs for the user the object was built with.
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Method to Get Rematerialization Verify Unverify Details.
        /// </summary>
        /// <param name="vFirmNumber">Firm Number.</param>
        /// <param name="vWindowType">Window type.</param>
        /// <returns>ServiceResponse.</returns>
        public ServiceResponse GetRematVerifyUnverify(int vFirmNumber, WindowType vWindowType)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            mListContainer = new ListContainer();
            // Starts as an empty list rather than null. If the DAL never invokes the callback, an
            // empty list is serialized and no "No Data Found" message is sent.
            List<RematVerifyUnverifySC> mRematVerifyUnverifySC = new List<RematVerifyUnverifySC>();
            
            // The rows are read inside this callback, which is the only place this code sees the
            // reader.
            new RematVerifyUnverifyDAL(CurrUserObj)
                .GetRematVerifyUnverify(vFirmNumber, vWindowType, vReader =>
                    {
                        mRematVerifyUnverifySC = FillRematVerifyUnverify(vReader);
                    });

            // FillRematVerifyUnverify returns null only when the result has no rows, so this check
            // separates an empty result from a filled one.
            if (mRematVerifyUnverifySC == null)
            DALException.SendMessage("No Data Found");
            
            mListContainer.AddCollection(new object[] { mRematVerifyUnverifySC });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Method to Save Rematerialization Verify Unverify.
        /// </summary>
        /// <param name="vFirmnumber">It contains firm number.</param>
        /// <param name="vRematVerifyUnverifyParamSC">Contains param details to save.</param>
        /// <param name="vWindowType">indicates window type.</param>
        /// <returns>message</returns>
        public string SaveRematVerifyUnverify(int vFirmnumber, RematVerifyUnverifyParamSC vRematVerifyUnverifyParamSC, WindowType vWindowType)
        {
            string mMessage = null;
            // FileName is overwritten in place, so the caller's parameter object carries the
            // generated value after this call, not the name it was sent with.
            vRematVerifyUnverifyParamSC.FileName = UploadFileBLL.GenerateCSVFile(vRematVerifyUnverifyParamSC.FileName);
            // Only TransactionsRematVerify, the window GetRematVerifyUnverify reads as verify,
            // maps to "V". Every other window type, including unrelated ones, is saved as "UV".
            mMessage = new RematVerifyUnverifyDAL(CurrUserObj)
                             .SaveRematVerifyUnverify(vFirmnumber, vRematVerifyUnverifyParamSC, (vWindowType == WindowType.TransactionsRematVerify) ? "V" : "UV");

            return mMessage;
        }
        /// <summary>
        /// Fill RematVerifyUnverify List.
        /// </summary>
        /// <param name="vDbDataReader">Datareader.</param>
        /// <returns>List.</returns>
        static List<RematVerifyUnverifySC> FillRematVerifyUnverify(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<RematVerifyUnverifySC> mRematVerifyUnverifySC = null;
            // The column names are taken before the row loop so that TryGetString can check
            // CCHECKER against the columns actually returned. Every other field is read without
            // that check.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            if (!vDbDataReader.HasRows)
                return null;
            // Enumerating the reader walks it forward once, and ToList reads every row now, while
            // the DAL still has the reader open inside the callback.
            mRematVerifyUnverifySC =
                    (from System.Data.Common.DbDataRecord dr in vDbDataReader
                     select new RematVerifyUnverifySC
                     {
                         // Some property names differ from their columns: DREJDATE comes from
                         // drejectdate, NREJCODE from nrejectioncode and CREJREMARK from
                         // crejectremarks. Nullable readers are used only for the release, reject
                         // and receipt dates.
                         NFIRMNUMBER=ReaderHelper.GetInt32(dr,"nfirmnumber"),
                    DENTRYDATE=ReaderHelper.GetDateTime(dr,"dentrydate"),
                    CRRFNUMBER=ReaderHelper.GetString(dr,"crrfnumber"),
                    CCLIENTBOID=ReaderHelper.GetString(dr,"cclientboid"),
                    CCLIENTNAME=ReaderHelper.GetString(dr,"cclientname"),
                    CISINCODE=ReaderHelper.GetString(dr,"cisincode"),
                    CLOCKINSTATUS=ReaderHelper.GetString(dr,"clockinstatus"),
                    CLOTTYPE=ReaderHelper.GetString(dr,"clottype"),
                    NQUANTITY=ReaderHelper.GetDouble(dr,"nquantity"),
                    CLOCKINCODE=ReaderHelper.GetString(dr,"clockincode"),
                    CLOCKINID=ReaderHelper.GetString(dr,"clockinid"),
                    DLOCKINRELEASEDATE=ReaderHelper.GetNullableDateTime(dr,"dlockinreleasedate"),
                    CREMATREMARKS=ReaderHelper.GetString(dr,"crematremarks"),
                    CMAKER=ReaderHelper.GetString(dr,"cmaker"),
                    NTRANSACTION=ReaderHelper.GetInt64(dr,"ntransaction"),
                    CSHFIRSTNAME=ReaderHelper.GetString(dr,"cshfirstname"),
                    CTHFIRSTNAME=ReaderHelper.GetString(dr,"cthfirstname"),
                    CISINSHORTNAME=ReaderHelper.GetString(dr,"cisinshortname"),
                    NVALUE=ReaderHelper.GetInt32(dr,"nvalue"),
                    DREJDATE=ReaderHelper.GetNullableDateTime(dr,"drejectdate"),
                    NREJCODE=ReaderHelper.GetInt32(dr,"nrejectioncode"),
                    CREJREMARK=ReaderHelper.GetString(dr,"crejectremarks"),
                    CCHECKER=ReaderHelper.TryGetString(dr,"CCHECKER",mColumns),
                    DDATEOFRECEIPT=ReaderHelper.GetNullableDateTime(dr,"DDATEOFRECEIPT")
                         }).ToList();

                return mRematVerifyUnverifySC;
        }
    }
}
