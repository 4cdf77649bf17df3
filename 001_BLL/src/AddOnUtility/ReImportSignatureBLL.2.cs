/*
 * Loads the client rows offered for signature re-import and saves a re-import request. On load,
 * the DAL calls back with a reader whose single result set is mapped to a list, and that list goes
 * into a ListContainer before serialisation. On save, the uploaded file name is converted with
 * GenerateCSVFile and passed to the DAL together with the option, criteria and output folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.AddOnUtility;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;

namespace BLL.AddOnUtility
{
    public sealed class ReImportSignatureBLL
    {
        #region Constructor || Property

        private UserSC CurrUserObj { get; set; }

        public ReImportSignatureBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This method used to Load the Reset Signature Details
        /// </summary>
        public ServiceResponse GetResetSignatureDetails(ReImportSignatureParam vReImportSignatureParam)
        {
            ServiceResponse cServiceResponse = null;

            List<ReImportSignatureSC> mReImportSignatureSC = null;

            ListContainer cListContainer = new ListContainer();

            ReImportSignatureDAL cReImportSignatureDAL = new ReImportSignatureDAL(CurrUserObj);

            // The list stays null when the callback is not invoked or the result set has no rows,
            // and the null is still added to the container.
            cReImportSignatureDAL.GetResetSignatureDetails(vReImportSignatureParam, vReader =>
            {
                mReImportSignatureSC = FillReImportSignatureSC(vReader);
            }
            );

            cListContainer.Add(mReImportSignatureSC);
            cServiceResponse = BLLCompressor.Serialize<ListContainer>(ref cListContainer);

            return cServiceResponse;
        }

        /// <summary>
        /// This method used to Save Reset Signature Details
        /// </summary>
        public string SaveResetSignatureDetails(int vFirmNumber, string vICUact, string vOption, string vSignCriteria, string vFile, string vOutputFolder)
        {
            String ReturnData = string.Empty;
            ReImportSignatureDAL cReImportSignatureDAL = new ReImportSignatureDAL(CurrUserObj);
            // The file name is always converted here, with no blank-name check, so an empty name
            // still goes through GenerateCSVFile.
            vFile = UploadFileBLL.GenerateCSVFile(vFile);
            ReturnData = cReImportSignatureDAL.SaveResetSignatureDetails(vFirmNumber, vICUact, vOption, vSignCriteria, vFile, vOutputFolder);
            return ReturnData;
        }

        #endregion

        #region Fill Object

        private List<ReImportSignatureSC> FillReImportSignatureSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<ReImportSignatureSC> mReImportSignatureSC = null;
            if (!vDbDataReader.HasRows) return null;

            // Each row supplies CDPINTERNALREFERENCENO, CCLIENTNAME and CCLIENTBOID, all read as
            // strings through ReaderHelper.
            mReImportSignatureSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new ReImportSignatureSC
            {
                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CCLIENTBOID =  ReaderHelper.GetString(dr, "CCLIENTBOID")
            }).ToList();
            return mReImportSignatureSC;
        }

        #endregion
    }
}
