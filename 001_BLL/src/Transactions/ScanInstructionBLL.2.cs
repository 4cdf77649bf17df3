/*
 * Fetches scan-instruction rows and stores scanned instructions through ScanInstructionDAL, for
 * the user supplied at construction. GetScanInstructionDetails turns the DAL's reader into
 * ScanInstructionSC objects and serializes them. The two write methods instead start from a
 * compressed ServiceRequest, which they unpack with BLLCompressor.DeSerialize into a ListContainer
 * before pulling out their inputs. SaveScanInstructionDetails uploads each PDF through
 * UploadFileBLL before the DAL records the CSV. UpdateScanInstructionZip passes a CSV location,
 * firm number, formatted entry date and size to the DAL.
 */
using System.Linq;
using DAL;
using static DAL.DALBase;
using DAL.Transactions;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Transactions;
using System.Collections.Generic;

namespace BLL.Transactions
{
    /// <summary>
    /// The BLL Class responsible for Scan Instruction details.
    /// </summary>
    public sealed class ScanInstructionBLL
    {
        /// <summary>
        /// Gets CurrUserObj.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="ScanInstructionBLL"/> class.
        /// </summary>
        /// <param name="vCurrUserObj">UserSC object.</param>
        public ScanInstructionBLL(UserSC vCurrUserObj)
        {
            // Each ScanInstructionDAL created below runs for this user.
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Method to Get Scan Instruction Details.
        /// </summary>
        /// <param name="vScanInstructionParam">Contains parameter details.</param>
        /// <returns>ServiceResponse.</returns>
        public ServiceResponse GetScanInstructionDetails(ScanInstructionParam vScanInstructionParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<ScanInstructionSC> mScanInstructionList = null;
            // The list is built inside the callback while the DAL holds the reader, and it stays
            // null if the callback never runs.
            new ScanInstructionDAL(CurrUserObj).
                GetScanInstructionDetails(vScanInstructionParam, vReader =>
                    {
                        mScanInstructionList = FillScanInstructionList(vReader);
                    });
            // A null list, from no rows or no callback, is reported as "No Details Found" before
            // it is added and serialized.
            if (mScanInstructionList == null)
            DALException.SendMessage("No Details Found");
            mListContainer.Add(mScanInstructionList);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Method to Save Scan Instruction Details.
        /// </summary>
        /// <param name="vServiceRequest">Service Request.</param>
        /// <returns>message.</returns>
        public string SaveScanInstructionDetails(ServiceRequest vServiceRequest)
        {
            ListContainer mListContainer = BLLCompressor.DeSerialize<ListContainer>(vServiceRequest);
            // Each input is requested from the container through GetSourceOfType with its own type
            // and index 0. The file dictionary, the CSV name and the firm number are therefore
            // picked by type, not by one shared position.
            Dictionary<string, byte[]> mPDFFiles = mListContainer.GetSourceOfType<Dictionary<string, byte[]>>(0);
            string vCSVFileName = mListContainer.GetSourceOfType<string>(0);
            string csvFileLocationName = UploadFileBLL.GenerateCSVFile(vCSVFileName);
            int nFirmNumber = mListContainer.GetSourceOfType<int>(0);

            // Every PDF is uploaded under its dictionary key before the DAL save runs, with the
            // same false argument for each file.
            foreach (var item in mPDFFiles)
            {
                UploadFileBLL.UploadInstruction(item.Key, item.Value, false);
            }
            string mMessage = new ScanInstructionDAL(CurrUserObj).SaveScanInstructionDetails(nFirmNumber, csvFileLocationName);
            return mMessage;
        }
        /// <summary>
        /// Update Scan Instruction Zip.
        /// </summary>
        /// <param name="vServiceRequest">Service Request.</param>
        /// <returns>Message.</returns>
        public string UpdateScanInstructionZip(ServiceRequest vServiceRequest)
        {
            string csvFileLocationName = default(string);
            int nFirmNumber = default(int);
            string mMessage = string.Empty;
            long nupdatesize = default(long);

            ListContainer vList = BLLCompressor.DeSerialize<ListContainer>(vServiceRequest);

            csvFileLocationName = UploadFileBLL.GenerateCSVFile(vList.GetSourceOfType<string>(0));
            nFirmNumber = vList.GetSourceOfType<int>(0);
            System.DateTime dentrydate = vList.GetSourceOfType<System.DateTime>(0);
            // The size is taken by position, as the fourth entry, not by type. Convert.ToInt64
            // turns a null entry into 0.
            nupdatesize = System.Convert.ToInt64(vList[3]);

            // The entry date is sent as day/month/year text. In a custom format "/" is the current
            // culture's date separator, so the text follows the culture the code runs under.
            mMessage = new ScanInstructionDAL(CurrUserObj).UpdateScanInstructionZip(nFirmNumber, csvFileLocationName, dentrydate.ToString("dd/MM/yyyy"), nupdatesize);
            return mMessage;
        }
        /// <summary>
        /// Fill Scan Instruction List.
        /// </summary>
        /// <param name="vDbDataReader">Datareader.</param>
        /// <returns>List.</returns>
        List<ScanInstructionSC> FillScanInstructionList(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<ScanInstructionSC> mScanInstructionList = null;
            if (!vDbDataReader.HasRows)
                return null;
            mScanInstructionList =
                        (from System.Data.Common.DbDataRecord dr in vDbDataReader
                         select new ScanInstructionSC
                         {
                             // CSLIPNO and CSERIALNO are both read from NSERIALNO, CSLIPNO through
                             // GetStringWithoutTrim. CSCANIMAGEBYTE is read from pscannedimage
                             // with GetByte.
                             CSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "NSERIALNO"),
                             CSERIALNO = ReaderHelper.GetString(dr, "NSERIALNO"),
                             CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                             CSCAN = ReaderHelper.GetString(dr, "CSCAN"),
                             NPAGES = ReaderHelper.GetInt32(dr, "NPAGES"),
                             CSCANIMAGEBYTE = ReaderHelper.GetByte(dr, "pscannedimage"),
                             CSCANFILENAME = ReaderHelper.GetString(dr, "cfilename"),
                             CFILETYPE = ReaderHelper.GetString(dr, "cfiletype"),
                             NFILETYPE = ReaderHelper.GetInt32(dr, "nfiletype"),
                             nfilesize = ReaderHelper.GetInt64(dr, "nfilesize"),
                             nmaxbatch = ReaderHelper.GetInt64(dr, "nmaxbatch")
                         }).ToList();

            return mScanInstructionList;
        }

    }
}
