/*
 * Checks client accounts against client codes held in a linked back-office system and applies code
 * updates. ClientAccountVerify asks ClientAccountVerifyDAL for one reader and returns its rows,
 * each pairing a client's own BOID and stored code with the linked system's code, name and active
 * flag, as a single serialized list. UpdateLdClientCode first replaces both file names with what
 * UploadFileBLL.GenerateCSVFile returns, then hands everything to the DAL and returns its string
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Model;
using DAL;
using DAL.Utilities;
using Model.Utilities;
using Model.Authentication;

namespace BLL.Utilities
{
    public sealed class ClientAccountVerifyBLL
    {
        #region Variable Declaration

        /// <summary>
        /// User handed to every ClientAccountVerifyDAL this class creates; it is assigned only in
        /// the constructor.
        /// </summary>
        UserSC CurrUserObj
        { get; set; }

        #endregion
        #region Constructor

        /// <summary>
        ///  Initializes a new instance of the <see cref="ClientAccountVerifyBLL" /> class.
        /// </summary>
        /// <param name="vCurrUserObj">Current UserModel Object</param>
        public ClientAccountVerifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Public Functions
        public ServiceResponse ClientAccountVerify(int vFirmNumber, string vLdFirmNumber, string vcDpId, string vcCurFinYear)
        {
            ListContainer mContainer = null;
            ServiceResponse mResponse = null;
            ClientAccountVerifyDAL mClientAccountVerifyDAL = null;
            List<ClientAccountVerifySC> mClientAccountVerify = null;
            mContainer = new ListContainer();            
            mClientAccountVerifyDAL = new ClientAccountVerifyDAL(CurrUserObj);
            // Only the reader's current result set is read; no NextResult is called, so any later
            // result sets are ignored.
            mClientAccountVerifyDAL.GetClientAccountVerify(vFirmNumber, vLdFirmNumber, vcDpId, vcCurFinYear, delegate(DbDataReader vReader)
            {                                           
                mClientAccountVerify = FillClientAccountVerifyValues(vReader);
            });
            // The container holds a single entry, which is null when the DAL's result set had no
            // rows or the callback never ran.
            mContainer.AddCollection(new object[] {  mClientAccountVerify });
            mResponse = BLLCompressor.Serialize(ref mContainer);
            return mResponse;
        }

        /// <summary>
        ///Hold unhold clients
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vUact"></param>
        /// <param name="vFileDirectory"></param>
        /// <param name="vFileName"></param>
        /// <param name="vChangeCode"></param>
        /// <param name="vcCurFinYear"></param>
        /// <param name="vLDCLoseFileName"></param>
        public string  UpdateLdClientCode(int vFirmNumber, string vUact, string vFileDirectory, string vFileName, string vChangeCode, string vcCurFinYear , string vLDCLoseFileName)
        {
            string mResult = string.Empty;
            ClientAccountVerifyDAL mClientAccountVerifyDAL = null;
            // Both file names are replaced before the DAL call, so the DAL receives the values
            // returned by GenerateCSVFile and not the raw names passed in.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            vLDCLoseFileName = UploadFileBLL.GenerateCSVFile(vLDCLoseFileName);
            mClientAccountVerifyDAL = new ClientAccountVerifyDAL(CurrUserObj);
            mResult = mClientAccountVerifyDAL.UpdateLdClientCode(vFirmNumber, vUact, vFileDirectory, vFileName, vChangeCode, vcCurFinYear, vLDCLoseFileName);
            return mResult;
           
        }
        #endregion

        #region LocalFunctions

        /// <summary>
        /// Fills the Client account Verify Values.
        /// </summary>
        /// <param name="vDbDataReader">The v database data reader.</param>
        /// <returns></returns>
        static List<ClientAccountVerifySC> FillClientAccountVerifyValues(DbDataReader vDbDataReader)
        {
            List<ClientAccountVerifySC> mClientAccountVerify = null;
            // An empty result set returns null rather than an empty list.
            if (!vDbDataReader.HasRows) return null;
            mClientAccountVerify = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new ClientAccountVerifySC
                                    {
                                        // Column names are matched in the case written here, for
                                        // example cldfirmnumber but CCDSLLDCLIENTCODE.
                                        cclientboid = ReaderHelper.GetString(dr, "cclientboid"),
                                        cclientname = ReaderHelper.GetString(dr, "cclientname"),
                                        cldFirmNumber = ReaderHelper.GetString(dr, "cldfirmnumber"),
                                        ccdslldclientcode = ReaderHelper.GetString(dr, "CCDSLLDCLIENTCODE"),
                                        cldclientcode = ReaderHelper.GetString(dr, "cldclientcode"),
                                        cldclientname = ReaderHelper.GetString(dr, "cldclientname"),
                                        cstatus = ReaderHelper.GetString(dr, "cstatus"),
                                        cldactive = ReaderHelper.GetString(dr, "cldactive")
                                    }).ToList();

            return mClientAccountVerify;
        }
        #endregion
    }
}
