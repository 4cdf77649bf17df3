/*
 * Lists a firm's restat entries awaiting a verify or unverify decision and saves that decision
 * through RestatVerifyUnverifyDAL, for the user supplied to the constructor.
 * GetRestatVerifyUnverify passes a callback to the DAL, and FillRestatVerifyUnVerify projects the
 * reader's rows into RestatVerifyUnVerifySC objects. That list is then wrapped in a ListContainer
 * and compressed by BLLCompressor. SaveRestatVerifyUnverify replaces the parameter's FileName with
 * the result of UploadFileBLL.GenerateCSVFile before the DAL call, and picks the status flag from
 * the window type.
 */
using System.Linq;
using DAL;
using static DAL.DALBase;
using DAL.Transactions;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Transactions;
using System.Collections.Generic;

namespace BLL.Transactions
{
    /// <summary>
    /// The BLL Class responsible for Restat Verify Details.
    /// </summary>
    public sealed class RestatVerifyUnverifyBLL
    {
        /// <summary>
        /// Gets CurrUserObj.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="RestatVerifyUnverifyBLL"/> class.
        /// </summary>
        /// <param name="vCurrUserObj">UserSC object.</param>
        public RestatVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            // The stored user is passed to each RestatVerifyUnverifyDAL created by the methods
            // below.
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Method to Get Restat Verify Unverify Details.
        /// </summary>
        /// <param name="vFirmnumber">Firmnumber.</param>
        /// <param name="vWindowType">Window type.</param>
        /// <returns>ServiceResponse.</returns>
        public ServiceResponse GetRestatVerifyUnverify(int vFirmnumber, WindowType vWindowType)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            mListContainer = new ListContainer();
            // An empty list, not null, is what gets serialized if the DAL never runs the callback,
            // and in that case no message is sent.
            List<RestatVerifyUnVerifySC> mRestatVerifyUnVerifySC = new List<RestatVerifyUnVerifySC>();
            
            new RestatVerifyUnverifyDAL(CurrUserObj)
                .GetRestatVerifyUnverify(vFirmnumber, vWindowType, vReader =>
                    {
                        mRestatVerifyUnVerifySC = FillRestatVerifyUnVerify(vReader);
                    });

            // Null here can only come from FillRestatVerifyUnVerify finding no rows, and that case
            // is reported as "No Data Found".
            if (mRestatVerifyUnVerifySC == null)
                DALException.SendMessage("No Data Found");
            mListContainer.AddCollection(new object[] { mRestatVerifyUnVerifySC });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Method to Save Restat Verify Unverify.
        /// </summary>
        /// <param name="vFirmnumber">It contains firm number.</param>
        /// <param name="vRestatVerifyUnverifyParamSC">Contains param details to save.</param>
        /// <param name="vWindowType">indicates window type.</param>
        /// <returns>message</returns>
        public string SaveRestatVerifyUnverify(int vFirmnumber, RestatVerifyUnverifyParamSC vRestatVerifyUnverifyParamSC, WindowType vWindowType)
        {
            string mMessage = null;
            // The generated file name replaces the original on the caller's object before the DAL
            // sees it.
            vRestatVerifyUnverifyParamSC.FileName = UploadFileBLL.GenerateCSVFile(vRestatVerifyUnverifyParamSC.FileName);
            mMessage = new RestatVerifyUnverifyDAL(CurrUserObj)
                             .SaveRestatVerifyUnverify(vFirmnumber, vRestatVerifyUnverifyParamSC, (vWindowType == WindowType.RestatVerify) ? "V" : "UV");

            return mMessage;
        }
        /// <summary>
        /// Fill RestatVerifyUnVerify List.
        /// </summary>
        /// <param name="vDbDataReader">Datareader.</param>
        /// <returns>List.</returns>
        static List<RestatVerifyUnVerifySC> FillRestatVerifyUnVerify(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<RestatVerifyUnVerifySC> mRestatVerifyUnVerifySC = null;
            // The column list is read before the HasRows check so that TryGetString can look for
            // CCHECKER among the columns the query really returned.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            if (!vDbDataReader.HasRows)
                return null;
            // ToList consumes every row inside the DAL callback, while the forward-only reader is
            // still open.
            mRestatVerifyUnVerifySC =
                        (from System.Data.Common.DbDataRecord dr in vDbDataReader
                         select new RestatVerifyUnVerifySC
                         {
                             NFIRMNUMBER=ReaderHelper.GetInt32(dr,"nfirmnumber"),
                    DENTRYDATE=ReaderHelper.GetDateTime(dr,"dentrydate"),
                    CMFRRFNUMBER=ReaderHelper.GetString(dr,"cmfrrfnumber"),
                    CCLIENTBOID=ReaderHelper.GetString(dr,"cclientboid"),
                    CCLIENTNAME=ReaderHelper.GetString(dr,"cclientname"),
                    CSHFIRSTNAME=ReaderHelper.GetString(dr,"cshfirstname"),
                    CTHFIRSTNAME=ReaderHelper.GetString(dr,"cthfirstname"),
                    CISINCODE=ReaderHelper.GetString(dr,"cisincode"),
                    CISINSHORTNAME=ReaderHelper.GetString(dr,"cisinshortname"),
                    CLOCKINSTATUS=ReaderHelper.GetString(dr,"clockinstatus"),
                    CLOCKINCODE=ReaderHelper.GetString(dr,"clockincode"),
                    CLOCKINID=ReaderHelper.GetString(dr,"clockinid"),
                    DLOCKINRELEASEDATE=ReaderHelper.GetNullableDateTime(dr,"ddispatchdate"),
                    CREMARKS=ReaderHelper.GetString(dr,"cremarks"),
                    CMAKER=ReaderHelper.GetString(dr,"cmaker"),
                    NVALUE=ReaderHelper.GetDouble(dr,"nvalue"),
                    CALLQTYFLAG=ReaderHelper.GetString(dr,"callqtyflag"),
                    NQUANTITY=ReaderHelper.GetDouble(dr,"nquantity"),
                    NTRANSACTION=ReaderHelper.GetInt64(dr,"ntransaction"),
                    CREJECTIONCODE=System.Convert.ToString(ReaderHelper.GetInt32(dr,"nrejectioncode")),
                    DREJECTDATE=ReaderHelper.GetNullableDateTime(dr,"drejectdate"),
                    CREJECTREMARKS=ReaderHelper.GetString(dr,"crejectremarks"),
                    CCHECKER=ReaderHelper.TryGetString(dr,"CCHECKER",mColumns),
                    DDATEOFRECEIPT=ReaderHelper.GetNullableDateTime(dr,"DDATEOFRECEIPT"),
                    CMFTYPEDATA=ReaderHelper.GetString(dr,"CMFTYPEDATA")
                         }).ToList();

                return mRestatVerifyUnVerifySC;
        }
    }
}
