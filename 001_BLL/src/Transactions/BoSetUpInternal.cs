/*
 * Loads, saves and checks internal account setup rejections and revocations for a firm, handing
 * each call to a DAL object built with the caller's user. The read methods pass a callback to the
 * DAL that maps reader rows into model objects. They then wrap the list in a ListContainer and
 * return it compressed through BLLCompressor. A reader with no rows gives a null list, which is
 * reported as "No Data Found". Revocation saves first turn the uploaded file into CSV and pass the
 * new file name on.
 */
using System.Data.Common;
using System.Linq;
using System.Collections.Generic;
using Model;
using Model.Transactions;
using Model.Masters;
using Model.Authentication;
using DAL;
using DAL.Transactions;
using DAL.DALBase;

namespace BLL.Transactions
{
    public sealed class BOSetupInternalRejectBLL
    {
        private UserSC CurrUserObj {get; set;}
        public BOSetupInternalRejectBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns the firm's reject rows as a compressed ListContainer; the list is assigned
        /// inside the DAL callback, so it holds whatever FillBOInternalReject built from the
        /// reader.
        /// </summary>
        public ServiceResponse GetBOInternalRejectData(int vFirmnumber)
        {
            ServiceResponse lServiceResponse = null;
            ListContainer lListContainer = null;

            lListContainer = null;

            lListContainer = new ListContainer();

            List<BOSetupInternalRejectSC> mBOSetupInternalRejectSC = new List<BOSetupInternalRejectSC>();

            BOSetupInternalRejectDAL lBOInternalRejectDAL = new BOSetupInternalRejectDAL(CurrUserObj);
            lBOInternalRejectDAL.GetBOInternalRejectData(vFirmnumber, (vReader) =>
            {
                mBOSetupInternalRejectSC = FillBOInternalReject(vReader);
            });

            // FillBOInternalReject returns null for a reader with no rows; that case is sent as
            // the "No Data Found" message before the list is added.
            if (mBOSetupInternalRejectSC == null) DALException.SendMessage("No Data Found");

            lListContainer.AddCollection(mBOSetupInternalRejectSC);

            // The container is passed by ref to the serializer, and the resulting ServiceResponse
            // is the method's only output.
            lServiceResponse = BLLCompressor.Serialize<ListContainer>(ref lListContainer);
            return lServiceResponse;
        }

        public string SaveBOInternalReject(string vICUACT, BOSetupInternalRejectSC vBOSetupInternalRejectSC)
        {

            string lResult = string.Empty;
            BOSetupInternalRejectDAL lBOInternalRejectDAL = new BOSetupInternalRejectDAL(CurrUserObj);
            lResult = lBOInternalRejectDAL.SaveBOInternalReject(vICUACT, vBOSetupInternalRejectSC);
            return lResult;
          
        }

        public int CheckInternalRefNo(string vInternalRefNo, int vFirmNumber)
        {
            BOSetupInternalRejectDAL lBOInternalRejectDAL = new BOSetupInternalRejectDAL(CurrUserObj);
            int lTransId = lBOInternalRejectDAL.CheckInternalRefNo(vInternalRefNo, vFirmNumber);
            return lTransId;
        }
        /// <summary>
        /// Maps each reader row to one reject record; the rejection code and the reject and revoke
        /// dates use nullable getters, while every other field uses a non-nullable getter.
        /// </summary>
        private static List<BOSetupInternalRejectSC> FillBOInternalReject(DbDataReader vDbDataReader)
        {
            List<BOSetupInternalRejectSC> mList = null;

            // An empty reader gives null rather than an empty list, which the caller treats as no
            // data.
            if (vDbDataReader.HasRows == false) return null;

            // ToList forces every row to be read here, inside the DAL callback, instead of
            // deferring the reads to when the list is used.
            mList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BOSetupInternalRejectSC()
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                NDPID = ReaderHelper.GetInt32(dr, "ndpid"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                NTRANSACTION = ReaderHelper.GetInt32(dr, "ntransaction"),
                NREJECTIONCODE = ReaderHelper.GetNullableInt32(dr, "nrejectioncode"),
                CREJECTIONDESC = ReaderHelper.GetString(dr, "crejectiondesc"),
                CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                CREJECTSTATUS = ReaderHelper.GetString(dr,"crejectstatus"),
                CREJECTBY = ReaderHelper.GetString(dr, "crejectedby"),
                CREVOKEBY = ReaderHelper.GetString(dr, "crevokedby"),
                DREJECTDATE = ReaderHelper.GetNullableDateTime(dr, "drejectdate"),
                DREVOKEDATE = ReaderHelper.GetNullableDateTime(dr,"drevokeddate")
                
            }).ToList();
            return mList;
        }
    }
}


namespace BLL.Transactions
{
    /// <summary>
    /// Follows the same pattern as the reject class, for revocations: the DAL read is mapped to a
    /// list and compressed, and saves go through the DAL with the current user.
    /// </summary>
    public sealed class BOSetupInternalRevokeBLL
    {
        private UserSC CurrUserObj {get; set;}
        public BOSetupInternalRevokeBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetBOInternalRevokeData(int vFirmnumber)
        {
            ServiceResponse lServiceResponse = null;
            ListContainer lListContainer = null;

            lListContainer = null;

            lListContainer = new ListContainer();

            List<BOSetupInternalRevokeSC> mBOSetupInternalRevokeSC = new List<BOSetupInternalRevokeSC>();

            BOSetupInternalRevokeDAL lBOInternalRevokeDAL = new BOSetupInternalRevokeDAL(CurrUserObj);
            lBOInternalRevokeDAL.GetBOInternalRevokeData(vFirmnumber, (vReader) =>
            {
                mBOSetupInternalRevokeSC = FillBOInternalRevoke(vReader);
            });

            // An empty reader yields null from FillBOInternalRevoke, which is reported as "No Data
            // Found".
            if (mBOSetupInternalRevokeSC == null) DALException.SendMessage("No Data Found");

            lListContainer.AddCollection(mBOSetupInternalRevokeSC);

            lServiceResponse = BLLCompressor.Serialize<ListContainer>(ref lListContainer);
            return lServiceResponse;
        }

        /// <summary>
        /// The uploaded file name is replaced by the CSV file name before the DAL save, so the DAL
        /// gets the converted file along with the firm, vICUACT and directory.
        /// </summary>
        public string SaveBOInternalRevoke(int vFirmnumber, string vICUACT, string vFileName, string vFileDirectory)
        {
            string lResult = null;
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);

            BOSetupInternalRevokeDAL lBOInternalRevokeDAL = new BOSetupInternalRevokeDAL(CurrUserObj);
            lResult = lBOInternalRevokeDAL.SaveBOInternalRevoke(vFirmnumber, vICUACT , vFileName, vFileDirectory);
            return lResult;

        }

        /// <summary>
        /// Builds revoke records from client, branch, family, maker and a nullable reject date;
        /// returns null for an empty reader.
        /// </summary>
        private static List<BOSetupInternalRevokeSC> FillBOInternalRevoke(DbDataReader vDbDataReader)
        {
            List<BOSetupInternalRevokeSC> mList = null;

            if (vDbDataReader.HasRows == false) return null;

            mList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BOSetupInternalRevokeSC()
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                DREJECTDATE = ReaderHelper.GetNullableDateTime(dr, "DREJECTDATE"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                CFAMILYCODE = ReaderHelper.GetString(dr, "cfamilycode"),
                CMAKER = ReaderHelper.GetString(dr,"cmaker")

            }).ToList();
            return mList;
        }
    }
}
