/*
 * Lists scan instruction records for reset and saves a reset from an uploaded file. The DAL calls
 * back with one reader whose rows are mapped to ResetScanInstructionSC, which includes splitting
 * the serial number into a slip part and a numeric part. The list is serialised inside a
 * ListContainer. Saving converts the file name with GenerateCSVFile before the DAL call.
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
    public class ResetScanInstructionBLL
    {
        #region Constructor || Property

        private UserSC CurrUserObj { get; set; }

        public ResetScanInstructionBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This method used to Load the Reset Scan Instruction Details
        /// </summary>
        public ServiceResponse GetResetScanInstructionDetails(ResetScanInstructionSC vResetScanInstructionSC)
        {
            ServiceResponse cServiceResponse = null;

            List<ResetScanInstructionSC> mResetScanInstructionSC = null;

            ListContainer cListContainer = new ListContainer();

            ResetScanInstructionDAL cResetScanInstructionDAL = new ResetScanInstructionDAL(CurrUserObj);

            cResetScanInstructionDAL.GetResetScanInstructionDetails(vResetScanInstructionSC, vReader =>
            {
                mResetScanInstructionSC = FillResetScanInstructionSC(vReader);
            }
            );

            // A result set with no rows gives a null list, and the container then holds null.
            cListContainer.Add(mResetScanInstructionSC);
            cServiceResponse = BLLCompressor.Serialize<ListContainer>(ref cListContainer);

            return cServiceResponse;
        }

        /// <summary>
        /// This method used to Save the Reset Scan Instruction
        /// </summary>
        public string SaveResetScanInstruction(int vFirmNumber, string vFile, string vOutputFolder)
        {
            String ReturnData = string.Empty;

            ResetScanInstructionDAL cResetScanInstructionDAL = new ResetScanInstructionDAL(CurrUserObj);
            // The uploaded file name is always converted, even when empty, and the converted name
            // goes to the DAL with the output folder.
            vFile = UploadFileBLL.GenerateCSVFile(vFile);
            ReturnData = cResetScanInstructionDAL.SaveResetScanInstruction(vFirmNumber, vFile, vOutputFolder);

            return ReturnData;
        }

        #endregion

        #region Fill Object

        private List<ResetScanInstructionSC> FillResetScanInstructionSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<ResetScanInstructionSC> mResetScanInstructionSC = null;
            if (!vDbDataReader.HasRows) return null;

            mResetScanInstructionSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new ResetScanInstructionSC
            {
                CFILETYPE = ReaderHelper.GetString(dr, "CFILETYPE"),
                NFILETYPE = ReaderHelper.GetInt32(dr, "NFILETYPE"),
                DINSTDATE = ReaderHelper.GetNullableDateTime(dr, "DINSTDATE"),
                CSERIALNO = ReaderHelper.GetStringWithoutTrim(dr, "CSERIALNO"),
                CSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "CSERIALNO").Substring(0, 3),
                NSERIALNO = Convert.ToInt64(ReaderHelper.GetStringWithoutTrim(dr, "CSERIALNO").Substring(4)),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                CFILENAME = ReaderHelper.GetString(dr, "CFILENAME"),
                NFILESIZE = ReaderHelper.GetInt32(dr, "NFILESIZE"),
                NPAGES = ReaderHelper.GetInt32(dr, "NPAGES")
            }).ToList();
            return mResetScanInstructionSC;
        }

        #endregion
    }
}
