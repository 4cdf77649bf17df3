/*
 * Reads BO modify file rows through a data-access object and returns them packed into a serialized
 * service response. It also passes an upload status check straight through to the same data-access
 * class. Both public methods build a fresh data-access object from the stored user, so the user
 * given to the constructor is the only state they share. A static method, used as the reader
 * callback, maps each record into a BoModifyFilesDetailsSC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Import;

namespace BLL.File
{
    public sealed class BoModifyFilesUsingAPIBLL
    {
        /// <summary>
        /// User context handed to every data-access object this class creates; the constructor sets
        /// it once.
        /// </summary>
        BelmeRa.Model.Authentication.UserSC CurrUserObj { set; get; }

        /// <summary>
        /// Created On 05-Sep-23
        /// BLL Class for BoModifyFilesUsingAPI
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public BoModifyFilesUsingAPIBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// The data-access call runs the query with the given criteria and invokes the callback
        /// with a reader. The callback maps the rows into a list, which becomes the only item of
        /// the container that is then serialized.
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetBoModifyFilesData(BoModifyFilesUsingAPISC vInstructionsSC)
        {
            BelmeRa.Model.ServiceResponse _ServiceResponse = null;
            BelmeRa.Model.ListContainer _ListContainer = null;
            DAL.File.BoModifyFilesUsingAPIDAL mBoModifyFilesUsingAPIDAL = null;

            // Initializations
            _ListContainer = new BelmeRa.Model.ListContainer();
            mBoModifyFilesUsingAPIDAL = new DAL.File.BoModifyFilesUsingAPIDAL(CurrUserObj);

            // Stays null if the callback is never invoked or the reader has no rows, and in both
            // cases null is what goes into the container.
            List<BoModifyFilesDetailsSC> mBoModifyFilesDetailsSC = null;

            DAL.File.BoModifyFilesUsingAPIDAL vBoModifyFilesUsingAPIDAL = new DAL.File.BoModifyFilesUsingAPIDAL(CurrUserObj);
            vBoModifyFilesUsingAPIDAL.GetBoModifyFilesData(vInstructionsSC,
                delegate (System.Data.Common.DbDataReader mReader)
                {
                    // Mapping happens inside the callback, where the reader is available, and the
                    // captured local carries the result back out to this method.
                    mBoModifyFilesDetailsSC = FillBODetails(mReader);
                });

            _ListContainer.Add(mBoModifyFilesDetailsSC);

            _ServiceResponse = BLLCompressor.Serialize(ref _ListContainer);

            return _ServiceResponse;
        }

        /// <summary>
        /// Forwards all fifteen arguments unchanged and in the same order to the data-access method
        /// and returns its status string as is. Many of the parameters are strings, so swapping two
        /// of them still compiles.
        /// </summary>
        public string CheckUploadStatus(string lcFileName, string lccdslbmapireqkey, string lcToken, string lccdslbmapiStatusurl, string lccdslbmapiresurl,
        string lcUploadFileName, long lnDpId, int lnFirmNumber, string lcAcknowledgementId, string lcUploadDate, string lcFilecode, string lCDSLCFAPIREQKEY, string lCCDSLCFAPISTATUSURL, string lCCDSLCFAPIREFURL, string lCCDSLCFAPIRESURL)
        {
            DAL.File.BoModifyFilesUsingAPIDAL vBoModifyFilesUsingAPIDAL = new DAL.File.BoModifyFilesUsingAPIDAL(CurrUserObj);

            string Status = string.Empty;

            Status = vBoModifyFilesUsingAPIDAL.CheckUploadStatus(lcFileName, lccdslbmapireqkey, lcToken, lccdslbmapiStatusurl, lccdslbmapiresurl,
                lcUploadFileName, lnDpId, lnFirmNumber, lcAcknowledgementId, lcUploadDate, lcFilecode, lCDSLCFAPIREQKEY, lCCDSLCFAPISTATUSURL, lCCDSLCFAPIREFURL, lCCDSLCFAPIRESURL);

            return Status;
        }

        /// <summary>
        /// DateTime : 05/09/2023	
        /// Description : Bo Modify API Filling Details
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        public static List<BoModifyFilesDetailsSC> FillBODetails(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<BoModifyFilesDetailsSC> _BoModifyFilesDetailsSC_List = null;

            // Returns null rather than an empty list when there are no rows, so callers must
            // handle null.
            if (!vDbDataReader.HasRows) return null;
            // Enumerating the reader yields each row as a DbDataRecord, and ToList reads every row
            // before returning because the reader is forward-only. Columns are looked up by name,
            // so the query's column names must match these strings.
            _BoModifyFilesDetailsSC_List = (from System.Data.Common.DbDataRecord dr in vDbDataReader
                                             select new BoModifyFilesDetailsSC
                                             {
                                                // The upload date is the only nullable field, and
                                                // the batch number is read as a 64-bit value.
                                                DUPLOADDATE = ReaderHelper.GetNullableDateTime(dr, "DUPLOADDATE"),
                                                NBATCHNUMBER = ReaderHelper.GetInt64(dr, "NBATCHNUMBER"),
                                                CFILENAME = ReaderHelper.GetString(dr, "CFILENAME"),
                                                CTOKENNUMBER = ReaderHelper.GetString(dr, "CTOKENNUMBER"),
                                                CACKNOWLEDGMENTID = ReaderHelper.GetString(dr, "CACKNOWLEDGMENTID"),
                                                CFILESTATUS = ReaderHelper.GetString(dr, "CFILESTATUS"),
                                                CRESPONSE = ReaderHelper.GetString(dr, "CRESPONSE"),
                                                CRESPONSEFILE = ReaderHelper.GetString(dr, "CRESPONSEFILE"),
                                                CCDSLAPIREQKEY = ReaderHelper.GetString(dr, "CCDSLAPIREQKEY"),
                                                CCDSLAPISTATUSURL = ReaderHelper.GetString(dr, "CCDSLAPISTATUSURL"),
                                                CCDSLAPIRESURL = ReaderHelper.GetString(dr, "CCDSLAPIRESURL"),
                                                CCDSLAPIREFURL = ReaderHelper.GetString(dr, "CCDSLAPIREFURL")
                                             }).ToList();
            return _BoModifyFilesDetailsSC_List;
        }
    }
}
