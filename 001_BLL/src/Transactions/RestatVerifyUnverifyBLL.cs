/*
 * Lists restate requests that wait for a checker and saves the checker's verify or unverify
 * decision. GetRestatVerifyUnverify fills a list through a DAL callback. It raises "No Data Found"
 * through DALException when the mapper yields null and serialises the list in a ListContainer.
 * SaveRestatVerifyUnverify first replaces the file name with the one UploadFileBLL.GenerateCSVFile
 * returns. It then sends the decision code for the window type to the DAL and returns the DAL's
 * message.
 */
using Model.Transactions;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Model;
using DAL.Transactions;
using DAL;
using DAL.DALBase;

namespace BLL.Transactions
{
    public sealed class RestatVerifyUnverifyBLL
    {
        /// <summary>
        /// User set once in the constructor and handed to each RestatVerifyUnverifyDAL this class
        /// creates.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public RestatVerifyUnverifyBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetRestatVerifyUnverify(int vFirmnumber, WindowType vWindowType)
        {
            ServiceResponse lobjresponse = null;
            ListContainer mListContainer = null;

            mListContainer = new ListContainer();

            // Starts empty, so a DAL that never calls back yields an empty collection and no
            // message. The list becomes null only when the callback sees a result with no rows.
            List<RestatVerifyUnVerifySC> mRestatVerifyUnVerifySC = new List<RestatVerifyUnVerifySC>();
            new RestatVerifyUnverifyDAL(CurrUserObj).GetRestatVerifyUnverify(vFirmnumber, vWindowType, vReader =>
                {
                    mRestatVerifyUnVerifySC = FillRestatVerifyUnVerify(vReader);
                });

            if (mRestatVerifyUnVerifySC == null)
                DALException.SendMessage("No Data Found");
            mListContainer.AddCollection(mRestatVerifyUnVerifySC);


            lobjresponse = BLLCompressor.Serialize(ref mListContainer);
            return lobjresponse;
        }

        public string SaveRestatVerifyUnverify(int vFirmnumber, RestatVerifyUnverifyParamSC vRestatVerifyUnverifyParamSC, Model.WindowType vWindowType)
        {
            string lstrMsg = null;

            // The CSV file name has to be generated before the save, because the DAL reads it from
            // this same parameter object.
            vRestatVerifyUnverifyParamSC.FileName = UploadFileBLL.GenerateCSVFile(vRestatVerifyUnverifyParamSC.FileName);
            // Only Restatement_Verify maps to "V". Every other window type maps to "UV".
            lstrMsg = new RestatVerifyUnverifyDAL(CurrUserObj).SaveRestatVerifyUnverify(vFirmnumber, vRestatVerifyUnverifyParamSC, vWindowType == WindowType.Restatement_Verify ? "V" : "UV");
            return lstrMsg;
        }

        private static List<RestatVerifyUnVerifySC> FillRestatVerifyUnVerify(DbDataReader vDbDataReader)
        {
            List<RestatVerifyUnVerifySC> mRestatVerifyUnVerifySC = null;

                // Column names are collected once per result, before the row check, so that
                // TryGetString can look up CCHECKER against them.
                var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            if (!vDbDataReader.HasRows) { return null; }

                // Each row maps with NTRANSACTION as Int64 and NVALUE and NQUANTITY as doubles.
                // DLOCKINRELEASEDATE is filled from the ddispatchdate column. ToList forces the
                // mapping while the reader is open.
                mRestatVerifyUnVerifySC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new RestatVerifyUnVerifySC
                {
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                    DENTRYDATE = ReaderHelper.GetDateTime(dr, "dentrydate"),
                    CMFRRFNUMBER = ReaderHelper.GetString(dr, "cmfrrfnumber"),
                    CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                    CSHFIRSTNAME = ReaderHelper.GetString(dr, "cshfirstname"),
                    CTHFIRSTNAME = ReaderHelper.GetString(dr, "cthfirstname"),
                    CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "cisinshortname"),
                    CLOCKINSTATUS = ReaderHelper.GetString(dr, "clockinstatus"),
                    NLOCKINCODE = ReaderHelper.GetInt32(dr, "nlockincode"),
                    CLOCKINID = ReaderHelper.GetString(dr, "clockinid"),
                    DLOCKINRELEASEDATE = ReaderHelper.GetNullableDateTime(dr, "ddispatchdate"),
                    CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                    CMAKER = ReaderHelper.GetString(dr, "cmaker"),
                    NVALUE = ReaderHelper.GetDouble(dr, "nvalue"),
                    CALLQTYFLAG = ReaderHelper.GetString(dr, "callqtyflag"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "nquantity"),
                    NTRANSACTION = ReaderHelper.GetInt64(dr, "ntransaction"),
                    NREJECTIONCODE = ReaderHelper.GetInt32(dr, "nrejectioncode"),
                    DREJECTDATE = ReaderHelper.GetNullableDateTime(dr, "drejectdate"),
                    CREJECTREMARKS = ReaderHelper.GetString(dr, "crejectremarks"),
                    CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns)
                }).ToList();

                return mRestatVerifyUnVerifySC;
        }
    }
}
