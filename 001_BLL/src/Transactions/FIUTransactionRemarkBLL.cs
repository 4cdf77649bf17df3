/*
 * Loads transaction remark rows for a firm and date range, and saves an uploaded remark file. The
 * get method lets the DAL run the query and hand its reader to FillFIUTransactionRemark. When the
 * mapper returns null it reports "No Data Found" through DALException.SendMessage, then serializes
 * the list inside a ListContainer. The save method passes the file name through
 * UploadFileBLL.GenerateCSVFile before the DAL call.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;

namespace BLL.Transactions
{
    public sealed class FIUTransactionRemarkBLL
    {
        /// <summary>
        /// Given to every DAL object this class creates.
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        public FIUTransactionRemarkBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }


        #region

        /// <summary>
        /// The dates are passed to the DAL as the strings received, without parsing. The list
        /// starts empty, but the callback overwrites it with the mapper's result, which is null
        /// when the reader has no rows.
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetFIUTransactionRemarkDetails(int vFirmnumber,string cTransFromDt,string cTransToDt)
        {
            BelmeRa.Model.ServiceResponse mSR = null;
            BelmeRa.Model.ListContainer mList = new BelmeRa.Model.ListContainer();
            List<FIUTransactionRemarkSC> mFIUTransactionRemarkList = new List<FIUTransactionRemarkSC>();

            DAL.Transactions.FIUTransactionRemarkDAL mFIUTransactionRemarkTransDal = new DAL.Transactions.FIUTransactionRemarkDAL(CurrUserObj);
            mFIUTransactionRemarkTransDal.GetFIUTransactionRemarkDetails(vFirmnumber, cTransFromDt, cTransToDt,

            (vReader) =>
             {
                 mFIUTransactionRemarkList = FillFIUTransactionRemark(vReader);
             });

            // Null here means the query returned no rows; a list with rows skips the message.
            if (mFIUTransactionRemarkList == null) DAL.DALException.SendMessage("No Data Found");

            mList.Add(mFIUTransactionRemarkList);

            mSR = BLLCompressor.Serialize(ref mList);
            return mSR;

        }
        /// <summary>
        /// The file name is replaced with the GenerateCSVFile result before the DAL call, and the
        /// DAL's string result is returned unchanged.
        /// </summary>
        public string SaveFIUTransactionRemarkDetails(int vFirmnumber,string vFileName)
        {
            string mSR = null;

            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);

            DAL.Transactions.FIUTransactionRemarkDAL mFIUTransactionRemarkDetails = new DAL.Transactions.FIUTransactionRemarkDAL(CurrUserObj);
            mSR = mFIUTransactionRemarkDetails.SaveFIUTransactionRemarkDetails(vFirmnumber,vFileName);
            return mSR;

        }


        /// <summary>
        /// Returns null for an empty result set. CSTATUS defaults to "P" when the column is null,
        /// empty or whitespace: "  " becomes "P" while "A" stays "A", the column being read twice
        /// in that case. NTRADEID uses the non-nullable GetDouble while the other amounts are
        /// nullable.
        /// </summary>
        private static List<FIUTransactionRemarkSC> FillFIUTransactionRemark(DbDataReader vDbDataReader)
        {
            List<FIUTransactionRemarkSC> mFIUTransactionRemark = null;

            if (vDbDataReader.HasRows == false) return mFIUTransactionRemark;

            mFIUTransactionRemark = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FIUTransactionRemarkSC()
                {
                    DTRANSACTIONDATE = ReaderHelper.GetNullableDateTime(dr, "DTRANSACTIONDATE"),
                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME= ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    CLDCLIENTCODE= ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                    CISINCODE= ReaderHelper.GetString(dr, "CISINCODE"),
                    CISINSHORTNAME= ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    NQUANTITY= ReaderHelper.GetNullableDouble(dr, "NQUANTITY"),
                    NRATE= ReaderHelper.GetNullableDouble(dr, "NRATE"),
                    NTRANVALUE= ReaderHelper.GetNullableDouble(dr, "NTRANVALUE"),
                    CDRCR= ReaderHelper.GetString(dr, "CDRCR"),
                    CCDSLDESC= ReaderHelper.GetString(dr, "CCDSLDESC"),
                    CDISREFNO= ReaderHelper.GetString(dr, "CDISREFNO"),
                    CTRANTYPE= ReaderHelper.GetString(dr, "CTRANTYPE"),
                    CREMARKS= ReaderHelper.GetString(dr, "CREMARKS"),
                    CFILENAME= ReaderHelper.GetString(dr, "CFILENAME"),
                    NTRADEID= ReaderHelper.GetDouble(dr, "NTRADEID"),
                    CSTATUS= string.IsNullOrWhiteSpace(ReaderHelper.GetString(dr, "CSTATUS"))?"P": ReaderHelper.GetString(dr, "CSTATUS")
                }).ToList();

            return mFIUTransactionRemark;
        }
        #endregion
    }
}
