/*
 * Lists remat requests that wait for a checker and records the checker's verify or unverify
 * decision. GetRematVerifyUnverify fills a list through a DAL callback. It reports "No Data Found"
 * through DALException when the mapper yields null, then serialises the list inside a
 * ListContainer. SaveRematVerifyUnverify first swaps the parameter's file name for the one
 * UploadFileBLL.GenerateCSVFile returns. It then sends a decision code derived from the window
 * type to the DAL and returns the DAL's message.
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
    public sealed class RematVerifyUnverifyBLL
    {
        /// <summary>
        /// User set once in the constructor and handed to each RematVerifyUnverifyDAL created here.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public RematVerifyUnverifyBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetRematVerifyUnverify(int vFirmNumber, WindowType vWindowType)
        {
            ServiceResponse lobjresponse = null;
            ListContainer mListContainer = null;

            mListContainer = new ListContainer();

            // Starts as an empty list, so when the DAL never invokes the callback the response
            // carries an empty collection and no message is raised. It becomes null only when the
            // callback sees a result with no rows.
            List<RematVerifyUnverifySC> mRematVerifyUnverifySC = new List<RematVerifyUnverifySC>();
            new RematVerifyUnverifyDAL(CurrUserObj).GetRematVerifyUnverify(vFirmNumber, vWindowType, vReader =>
                {
                    mRematVerifyUnverifySC = FillRematVerifyUnverify(vReader);
                });

            if (mRematVerifyUnverifySC == null)
                DALException.SendMessage("No Data Found");
            mListContainer.AddCollection(mRematVerifyUnverifySC);


            lobjresponse = BLLCompressor.Serialize(ref mListContainer);
            return lobjresponse;
        }

        public string SaveRematVerifyUnverify(int vFirmnumber, RematVerifyUnverifyParamSC vRematVerifyUnverifyParamSC, WindowType vWindowType)
        {
            string lstrMsg = null;
            // The file name is replaced before the DAL call because the DAL receives this same
            // parameter object and so gets the generated name.
            vRematVerifyUnverifyParamSC.FileName = UploadFileBLL.GenerateCSVFile(vRematVerifyUnverifyParamSC.FileName);
            // Only Rematerialisation_Verify maps to "V". Every other window type maps to "UV".
            lstrMsg = new RematVerifyUnverifyDAL(CurrUserObj).SaveRematVerifyUnverify(vFirmnumber, vRematVerifyUnverifyParamSC, vWindowType == WindowType.Rematerialisation_Verify ? "V" : "UV");
            return lstrMsg;
        }

        private static List<RematVerifyUnverifySC> FillRematVerifyUnverify(DbDataReader vDbDataReader)
        {
            List<RematVerifyUnverifySC> lobjRematVerifyUnverifySC = null;

            // Column names are read once per result, before the row check. CCHECKER is then looked
            // up with TryGetString against this list, while every other column is read directly by
            // name.
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            if (!vDbDataReader.HasRows) { return null; }

                // ToList maps all rows while the reader is still on this result. Null is returned
                // instead of an empty list when there are no rows.
                lobjRematVerifyUnverifySC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new RematVerifyUnverifySC
                {
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                    DENTRYDATE = ReaderHelper.GetDateTime(dr, "dentrydate"),
                    CRRFNUMBER = ReaderHelper.GetString(dr, "crrfnumber"),
                    CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                    CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                    CLOCKINSTATUS = ReaderHelper.GetString(dr, "clockinstatus"),
                    CLOTTYPE = ReaderHelper.GetString(dr, "clottype"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "nquantity"),
                    NLOCKINCODE = ReaderHelper.GetInt32(dr, "nlockincode"),
                    CLOCKINID = ReaderHelper.GetString(dr, "clockinid"),
                    DLOCKINRELEASEDATE = ReaderHelper.GetNullableDateTime(dr, "dlockinreleasedate"),
                    CREMATREMARKS = ReaderHelper.GetString(dr, "crematremarks"),
                    CMAKER = ReaderHelper.GetString(dr, "cmaker"),
                    NTRANSACTION = ReaderHelper.GetInt64(dr, "ntransaction"),
                    CSHFIRSTNAME = ReaderHelper.GetString(dr, "cshfirstname"),
                    CTHFIRSTNAME = ReaderHelper.GetString(dr, "cthfirstname"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "cisinshortname"),
                    NVALUE = ReaderHelper.GetInt32(dr, "nvalue"),
                    DREJDATE = ReaderHelper.GetNullableDateTime(dr, "drejectdate"),
                    NREJCODE = ReaderHelper.GetInt32(dr, "nrejectioncode"),
                    CREJREMARK = ReaderHelper.GetString(dr, "crejectremarks"),
                    CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns)
                }).ToList();

            return lobjRematVerifyUnverifySC;
        }
    }
}
