/*
 * Loads the report list and the firm's stored authorised signature for the signature-printing
 * screen, and saves the signatory, the report choice file and any scanned signature images. On
 * load, the DAL runs a query and calls back with one reader: its first result set becomes the
 * report rows and its second becomes the signature record. Both are packed into a ListContainer
 * and serialised. On save, images are uploaded first, the file name is converted, and everything
 * is then handed to the DAL in one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL;
using BelmeRa.DAL.AddOnUtility;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;

namespace BLL.AddOnUtility
{
    public sealed class PrintAuthorisedSignatureInReportBLL
    {

        #region Constructor || Property

        /// <summary>
        /// User passed to every DAL instance this class creates; set once by the constructor.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public PrintAuthorisedSignatureInReportBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Method

        /// <summary>
        /// This method used to Load the Report Info for Authorised Signature
        /// </summary>
        public ServiceResponse GetReportInfoForAuthorisedSign(int vFirmNumber)
        {
            ServiceResponse cServiceResponse = null;

            ListContainer cListContainer = new ListContainer();

            PrintAuthorisedSignatureInReportDAL cPrintAuthorisedSignatureInReportDAL = new PrintAuthorisedSignatureInReportDAL(CurrUserObj);

            List<PrintAuthorisedSignatureInReportSC> mlistReportInfo = new List<PrintAuthorisedSignatureInReportSC>();

            ScanAuthorisedSignatureSC mlistScanSignature = new ScanAuthorisedSignatureSC();

            // The two result sets must be read in this order, because each fill method
            // materialises its rows with ToList before NextResult moves the reader on. Either
            // variable ends up null when its set has no rows, which replaces the starting values.
            cPrintAuthorisedSignatureInReportDAL.GetReportInfoForAuthorisedSign(vFirmNumber, vReader =>
            {
                mlistReportInfo = FillReportInfo(vReader);
                vReader.NextResult();
                mlistScanSignature = FillSignatureInfo(vReader);
            });

            // Only an empty or missing report list is reported through DALException.SendMessage; a
            // missing signature record is passed on as null.
            if (mlistReportInfo == null || mlistReportInfo.Count == 0) DALException.SendMessage("No Report Names List Found");

            // Callers read the container by position: index 0 is the report list and index 1 is
            // the signature record.
            cListContainer.AddCollection(new object[] { mlistReportInfo, mlistScanSignature });

            cServiceResponse = BLLCompressor.Serialize<ListContainer>(ref cListContainer);

            return cServiceResponse;
        }

        public string SaveAuthorisedSignatureInReport(int vFirmNumber, string vUact, string vAuthorisedSignatory, string vFileName, Dictionary<string,byte[]> vScanImage)
        {
            PrintAuthorisedSignatureInReportDAL cPrintAuthorisedSignatureInReportDAL = new PrintAuthorisedSignatureInReportDAL(CurrUserObj);
            String ReturnData;
            // Every image in the dictionary is uploaded under its key before the DAL save runs.
            if (vScanImage != null)
            {
                foreach (var item in vScanImage)
                {
                    UploadFileBLL.UploadAuthorisedSignatureImage(item.Key, item.Value, false);
                }
            }
            // A blank or null file name skips GenerateCSVFile and reaches the DAL unchanged.
            if(!String.IsNullOrWhiteSpace(vFileName))
                vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            // The scan flag depends only on whether the dictionary is null, so an empty dictionary
            // uploads nothing yet still sends "Y".
            ReturnData=cPrintAuthorisedSignatureInReportDAL.SaveAuthorisedSignatureInReport(vFirmNumber, vUact, vAuthorisedSignatory, (vScanImage == null ? "N" : "Y"), vFileName);
            return ReturnData;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Static Method to Fill the Data Reader
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<PrintAuthorisedSignatureInReportSC> FillReportInfo(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<PrintAuthorisedSignatureInReportSC> mPrintAuthorisedSignatureInReportSC = null;
            if (!vDbDataReader.HasRows) return null;
            // Column NREPORTNO feeds NREPORTNUMBER; only the current result set is read.
            mPrintAuthorisedSignatureInReportSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new PrintAuthorisedSignatureInReportSC
            {
                NREPORTNUMBER = ReaderHelper.GetInt32(dr, "NREPORTNO"),
                CREPORTNAME = ReaderHelper.GetString(dr, "CREPORTNAME"),
                CPRINTSIGNATURE = ReaderHelper.GetString(dr, "CPRINTSIGNATURE")
            }).ToList();
            return mPrintAuthorisedSignatureInReportSC;
        }

        /// <summary>
        /// Static Method to Fill the Data Reader
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static ScanAuthorisedSignatureSC FillSignatureInfo(System.Data.Common.DbDataReader vDbDataReader)
        {
            ScanAuthorisedSignatureSC mPrintAuthorisedSignatureInReportSC = null;
            if (!vDbDataReader.HasRows) return null;
            
            // Builds one record through ReaderHelper.Single, taking the signatory name from column
            // CAUTHORISEDSIGNATORY and the image bytes from PSCANNEDIMAGE.
            mPrintAuthorisedSignatureInReportSC = ReaderHelper.Single(vDbDataReader, (System.Data.Common.DbDataRecord dr) => new ScanAuthorisedSignatureSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CAUTHORISEDNAME = ReaderHelper.GetString(dr, "CAUTHORISEDSIGNATORY"),
                ScanImageByte = ReaderHelper.GetByte(dr, "PSCANNEDIMAGE")
            });
            
            return mPrintAuthorisedSignatureInReportSC;
        }

        #endregion

    }
}
