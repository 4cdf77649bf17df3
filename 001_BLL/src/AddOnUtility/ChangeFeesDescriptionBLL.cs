/*
 * Lists fee descriptions and saves renamed ones. GetChangeFeesDescriptionDetails maps the DAL's
 * reader rows into ChangeFeesDescriptionSC objects and serializes them.
 * SaveChangeFeesDescriptionDetails first converts the uploaded file name through
 * UploadFileBLL.GenerateCSVFile, then hands it and the action code to the DAL.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using System.Data.Common;
using DAL;
using Model.Authentication;
using System.ServiceModel;
using Model.AddOnUtility;
using DAL.AddOnUtility;

namespace BLL.AddOnUtility
{
    /// <summary>
    /// B/L class for Change Fees Description
    /// </summary>
    public sealed class ChangeFeesDescriptionBLL
    {
        private UserSC CurrUserObj
        {
            get;
            set;
        }

        public ChangeFeesDescriptionBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// To Get Fees Description Details
        /// </summary>

        public ServiceResponse GetChangeFeesDescriptionDetails()
        {
            ServiceResponse resp = null;
            ListContainer lct = new ListContainer();
            List<ChangeFeesDescriptionSC> mChangeFeesDescriptionSC = null;
            ChangeFeesDescriptionDAL DAL = new ChangeFeesDescriptionDAL(CurrUserObj);

            DAL.GetChangeFeesDescriptionDetails(vReader =>
                {
                    mChangeFeesDescriptionSC = FillChangeFeesDescriptionSC(vReader);

                });
            // The list is null, not empty, when the reader has no rows.
            lct.Add(mChangeFeesDescriptionSC);
            resp = BLLCompressor.Serialize(ref lct);
            ServiceResponse respObj;
            return respObj = resp;
        }

        /// <summary>
        /// To Save Fees Description
        /// </summary>

        public string SaveChangeFeesDescriptionDetails(string vCFileName, string vCUact)
        {
            string result = string.Empty;

            // The DAL receives the name returned by GenerateCSVFile, not the one the caller passed
            // in, so this call must stay ahead of the save.
            vCFileName = UploadFileBLL.GenerateCSVFile(vCFileName);

            ChangeFeesDescriptionDAL DAL = new ChangeFeesDescriptionDAL(CurrUserObj);
            result = DAL.SaveChangeFeesDescriptionDetails(vCFileName, vCUact);

            return result;
        }

        /// <summary>
        /// Each row pairs the current description with its new one under the same fee code.
        /// </summary>
        private static List<ChangeFeesDescriptionSC> FillChangeFeesDescriptionSC(DbDataReader vDbDataReader)
        {
            List<ChangeFeesDescriptionSC> ChangeFeesDescriptionSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            ChangeFeesDescriptionSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ChangeFeesDescriptionSC()
            {
                CAPPLYSERVICETAX = ReaderHelper.GetString(dr, "CAPPLYSERVICETAX") == "Y" ? true : false,
                CFEESDESCRIPTION = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                CNEWFEESDESCRIPTION = ReaderHelper.GetString(dr, "CNEWFEESDESCRIPTION"),
                NFEESCODE = ReaderHelper.GetInt32(dr, "NFEESCODE")
            }).ToList();


            return ChangeFeesDescriptionSC;
        }


    }
}
