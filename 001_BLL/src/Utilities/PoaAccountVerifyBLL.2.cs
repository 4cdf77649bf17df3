/*
 * Serves a POA account verification screen. PoaAccountVerify makes one DAL call and, depending on
 * the client status argument, either turns the first result set into combo-box status items or
 * skips to the next result set and maps its rows into PoaAccountVerifySC records. Either result
 * goes into a ListContainer that BLLCompressor serializes into a ServiceResponse. UpdateLdPoaCode
 * passes a generated CSV file name to the DAL update and returns its string.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using DAL;
using static DAL.DALBase;
using DAL.Utilities;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Utilities;

namespace BLL.Utilities
{
    public sealed class PoaAccountVerifyBLL
    {
        /// <summary>
        /// The user given to the constructor; every DAL object created in this class receives it.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public PoaAccountVerifyBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Makes one DAL call in either branch; vcClientStatus decides which result set is read and
        /// what goes into the container, and the other arguments are passed through unchanged.
        /// </summary>
        public ServiceResponse PoaAccountVerify(int vFirmNumber, string vLdFirmNumber, string vcDpId, string vcCurFinYear, DateTime vFromDate, DateTime vToDate, string vcClientStatus)
        {

            List<PoaAccountVerifySC> mPoaAccountVerify = null;

            ListContainer mListContainerObj = new ListContainer();
            ServiceResponse mServiceResponse = null;
            PoaAccountVerifyDAL PoaAccountVerifyObj = new PoaAccountVerifyDAL(this.CurrUserObj);

            // Exact comparison with a single space, so an empty string or null takes the data
            // branch, not the status-list branch.
            if (vcClientStatus == " ")
            {
                ComboBoxSource mComboboxSource = new ComboBoxSource();
                PoaAccountVerifyObj.GetPoaAccountVerify(vFirmNumber, vLdFirmNumber, vcDpId, vcCurFinYear, vFromDate, vToDate, vcClientStatus, delegate (DbDataReader vReader)
                {
                    // Status descriptions become display text and the CDPSTATUS codes the values;
                    // a null or empty result is swapped for a new empty source, so this branch
                    // never adds null to the container.
                    mComboboxSource = BLLHelper.FillComboBoxSource(vReader, "CDPSTATUSDESCRIPTION", "CDPSTATUS", false);
                    if (mComboboxSource == null || mComboboxSource.Count == 0) { mComboboxSource = new ComboBoxSource(); }
                });

                mListContainerObj.AddCollection(mComboboxSource);
            }
            else
            {
                PoaAccountVerifyObj.GetPoaAccountVerify(vFirmNumber, vLdFirmNumber, vcDpId, vcCurFinYear, vFromDate, vToDate, vcClientStatus, delegate (DbDataReader vReader)
                {
                    // Moves past the first result set, so the mapping below reads the rows of the
                    // second one.
                    vReader.NextResult();
                    mPoaAccountVerify = FillPoaAccountVerifyValues(vReader);
                });

                // FillPoaAccountVerifyValues returns null when the result set has no rows, and
                // that case is reported through DALException.SendMessage.
                if (mPoaAccountVerify == null) DALException.SendMessage("No Data Found To Update Ld Database");

                mListContainerObj.AddCollection(mPoaAccountVerify);
            }
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainerObj);
            return mServiceResponse;
        }

        /// <summary>
        /// vFileName is replaced by what UploadFileBLL.GenerateCSVFile returns before the DAL
        /// update sees it, and the DAL's string result is returned unchanged.
        /// </summary>
        public string UpdateLdPoaCode(int vFirmNumber, string vUact, string vFileDirectory, string vFileName, string vLdFirmNumner, string vcCurFinYear)
        {
            string cFileName = string.Empty;
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            cFileName = new PoaAccountVerifyDAL(CurrUserObj).UpdateLdPoaCode(vFirmNumber, vUact, vFileDirectory, vFileName, vLdFirmNumner, vcCurFinYear);
            return cFileName;
        }

        /// <summary>
        /// Returns null rather than an empty list when the reader has no rows; otherwise each row
        /// is mapped by column name, and ToList reads every row of the current result set while the
        /// reader is still open.
        /// </summary>
        private static List<PoaAccountVerifySC> FillPoaAccountVerifyValues(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;

            List<PoaAccountVerifySC>  mList = null;

            mList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                               select new PoaAccountVerifySC()
                               {
                                   cclientboid = ReaderHelper.GetString(dr, "cclientboid"),
                                   cclientname = ReaderHelper.GetString(dr, "cclientname"),
                                   cpoastatus = ReaderHelper.GetString(dr, "cpoastatus"),
                                   cpoastatusdesc = ReaderHelper.GetString(dr, "cpoastatusdesc"),
                                   cldFirmNumber = ReaderHelper.GetString(dr, "cldfirmnumber"),
                                   ccdslldclientcode = ReaderHelper.GetString(dr, "ccdslldclientcode"),
                                   cldclientcode = ReaderHelper.GetString(dr, "cldclientcode"),
                                   cldclientname = ReaderHelper.GetString(dr, "cldclientname"),
                                   cpowerofattorney = ReaderHelper.GetString(dr, "cpowerofattorney"),
                                   cldstatus = ReaderHelper.GetString(dr, "cldstatus"),
                                   CDDPIFLAG = ReaderHelper.GetString(dr, "CDDPIFLAG"),
                                   CCDSLDDPIPOA = ReaderHelper.GetString(dr, "CCDSLDDPIPOA"),
                               }).ToList();
            return mList;
        }
    }
}
