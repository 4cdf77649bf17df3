/*
 * Loads and saves the authorised signature that reports print for a firm. The read side takes two
 * result sets from one reader: the reports with their print-signature flag, then a single row
 * holding the signatory's name and scanned image. Both are packed into a ListContainer. The save
 * side first uploads any scanned images, converts the given file name to a CSV path, and then
 * passes everything to the data layer.
 */
#region USING
using System;
using System.Data.Common;
using System.Collections.Generic;

using DAL;
using System.Linq;
using Model;
using Model.Authentication;
using Model.AddOnUtility;
using BelmeRa.DAL.AddOnUtility;
#endregion

namespace BLL.AddOnUtility
{
    public sealed class PrintAuthorisedSignatureInReportBLL
    {
        /// <summary>
        /// Set once in the constructor and handed to every PrintAuthorisedSignatureInReportDAL.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #region Constructor
        public PrintAuthorisedSignatureInReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion
        public ServiceResponse GetReportInfoForAuthorisedSign(int vFirmNumber)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vList;
            PrintAuthorisedSignatureInReportDAL vPrintAuthSign = new PrintAuthorisedSignatureInReportDAL(CurrUserObj);
            vList = new ListContainer();
            List<PrintAuthorisedSignatureInReportSC> mlistReportInfo = new List<PrintAuthorisedSignatureInReportSC>();
            ScanAuthorisedSignatureSC mlistScanSignature = new ScanAuthorisedSignatureSC();
            vPrintAuthSign.GetReportInfoForAuthorisedSign(vFirmNumber, vDbDataReader =>
            {
                mlistReportInfo = FillReportInfo(vDbDataReader);
                // Moves from the report rows to the signature row; the signature read depends on
                // this order.
                vDbDataReader.NextResult();
                mlistScanSignature = FillSignatureInfo(vDbDataReader);
            });
            // An empty or missing report list is passed to DALException.SendMessage before
            // anything is serialized.
            if (mlistReportInfo == null || mlistReportInfo.Count == 0) DALException.SendMessage("No Report Names List Found");
            vList.AddCollection(mlistReportInfo, mlistScanSignature);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vList);
            return vServiceResponse;
        }

        public string SaveAuthorisedSignatureInReport(int vFirmNumber, string vUact, string vAuthorisedSignatory, string vFileName, Dictionary<string, byte[]> vScanImage)
        {
            string vSaveMessage = null;
            PrintAuthorisedSignatureInReportDAL vPrintAuthorisedSig = new PrintAuthorisedSignatureInReportDAL(CurrUserObj);

            if (vScanImage != null)
            {
                // Each key and its byte array are uploaded separately, and the false flag is
                // passed to every upload.
                foreach (KeyValuePair<string, byte[]> pair in vScanImage)
                {
                    UploadFileBLL.UploadAuthorisedSignatureImage(pair.Key, pair.Value, false);
                }
            }

            // A blank or null file name is passed on unchanged; only a non-blank name is replaced
            // by the generated CSV path.
            if (!string.IsNullOrWhiteSpace(vFileName)) vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            // The flag depends only on whether the dictionary is null. An empty dictionary uploads
            // nothing but still sends "Y".
            vSaveMessage = vPrintAuthorisedSig.SaveAuthorisedSignatureInReport(vFirmNumber, vUact, vAuthorisedSignatory, (vScanImage == null ? "N" : "Y"), vFileName);
            return vSaveMessage;
        }

        #region Private Method(s)

        private static List<PrintAuthorisedSignatureInReportSC> FillReportInfo(DbDataReader vDbDataReader)
        {
            List<PrintAuthorisedSignatureInReportSC> mList = null;
            if (!vDbDataReader.HasRows) return null;

            mList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new PrintAuthorisedSignatureInReportSC
            {
                NREPORTNUMBER = ReaderHelper.GetInt32(dr, "NREPORTNO"),
                CREPORTNAME = ReaderHelper.GetString(dr, "CREPORTNAME"),
                CPRINTSIGNATURE = ReaderHelper.GetString(dr, "CPRINTSIGNATURE")
            }).ToList();
            return mList;
        }

        private static ScanAuthorisedSignatureSC FillSignatureInfo(DbDataReader vDbDataReader)
        {
            ScanAuthorisedSignatureSC mOneEntitiy = null;
            if (!vDbDataReader.HasRows) return null;

            // Builds at most one entity from the row set. The CAUTHORISEDSIGNATORY column fills
            // CAUTHORISEDNAME, and PSCANNEDIMAGE fills the image bytes.
            mOneEntitiy = ReaderHelper.Single(vDbDataReader, dr => new ScanAuthorisedSignatureSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CAUTHORISEDNAME = ReaderHelper.GetString(dr, "CAUTHORISEDSIGNATORY"),
                ScanImageByte = ReaderHelper.GetByte(dr, "PSCANNEDIMAGE")
            });

            return mOneEntitiy;
        }
        #endregion
    }

}
