/*
 * Lists fee codes with their current and new descriptions, and saves description changes from an
 * uploaded file. The read path maps the DAL result into ChangeFeesDescriptionSC items and
 * serializes them. The save path first converts the file name with UploadFileBLL.GenerateCSVFile
 * and hands the returned name to the DAL.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.AddOnUtility;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using System.Data.Common;
using static DAL.DALBase;
using BelmeRa.Model.Authentication;

namespace BLL.AddOnUtility
{
    public sealed class ChangeFeesDescriptionBLL
    {
        /// <summary>
        /// User object given to each ChangeFeesDescriptionDAL created here.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public ChangeFeesDescriptionBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetChangeFeesDescriptionDetails()
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<ChangeFeesDescriptionSC> mChangeFeesDescriptionSC = null;

            ChangeFeesDescriptionDAL mChangeFeesDescriptionDAL = new ChangeFeesDescriptionDAL(CurrUserObj);
            mChangeFeesDescriptionDAL.GetChangeFeesDescriptionDetails(new BorrowReader(delegate(DbDataReader vReader)
            {
                mChangeFeesDescriptionSC = FillChangeFeesDescriptionSC(vReader);
            }));
            mListContainer.Add(mChangeFeesDescriptionSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        public string SaveChangeFeesDescriptionDetails(string vCFileName,string vCUact)
        {
            string ServRes = string.Empty;
            // The DAL receives the name returned by GenerateCSVFile, not the one the caller passed
            // in.
            vCFileName = UploadFileBLL.GenerateCSVFile(vCFileName);
            ChangeFeesDescriptionDAL mChangeFeesDescriptionDAL = new ChangeFeesDescriptionDAL(CurrUserObj);
            ServRes = mChangeFeesDescriptionDAL.SaveChangeFeesDescriptionDetails(vCFileName, vCUact);
            return ServRes;
        }


        private static List<ChangeFeesDescriptionSC> FillChangeFeesDescriptionSC(DbDataReader vDbDataReader)
        {
            List<ChangeFeesDescriptionSC> mFormpriv = null;
            // An empty result gives null rather than an empty list.
            if (!vDbDataReader.HasRows) return null;
            mFormpriv = (from dr in vDbDataReader.Cast<DbDataRecord>()
                         select new ChangeFeesDescriptionSC() 
                                { 
                                // Only the exact text "Y" gives true. "N", "y", empty or null text
                                // all give false, because string equality here is ordinal and
                                // case-sensitive.
                                CAPPLYSERVICETAX=(ReaderHelper.GetString(dr,"CAPPLYSERVICETAX")=="Y"?1:0)==1,
                                CFEESDESCRIPTION= ReaderHelper.GetString(dr,"CFEESDESCRIPTION") ,
                                CNEWFEESDESCRIPTION=ReaderHelper.GetString(dr,"CNEWFEESDESCRIPTION"),
                                NFEESCODE=ReaderHelper.GetInt32(dr,"NFEESCODE")
                                }).ToList();
            return mFormpriv;
        }
    }
}
