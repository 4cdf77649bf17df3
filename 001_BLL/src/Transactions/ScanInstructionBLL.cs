/*
 * Loads the scanned pages and file details of instruction slips, and records uploaded scan files
 * against an instruction. Each public method builds a ScanInstructionDAL with the user passed to
 * the constructor. Reads hand a DbDataReader to FillScanInstructionList through a callback, and
 * the resulting list goes back inside a ListContainer serialized by BLLCompressor. Saves work the
 * other way: a ServiceRequest is deserialized into a ListContainer, and its items are picked out
 * by type or by position before the DAL call.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Model;
using BLL;
using Model.Authentication;
using Model.Transactions;
using DAL;
using DAL.DALBase;
using DAL.Transactions;

namespace BLL.Transactions
{
    public sealed class ScanInstructionBLL
    {
        /// <summary>
        /// The user handed to every ScanInstructionDAL this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public ScanInstructionBLL(UserSC vCurrUserObj)
        { CurrUserObj = vCurrUserObj; }

        public ServiceResponse GetScanInstructionDetails(ScanInstructionParam vScanInstructionParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer cList = new ListContainer();
            List<ScanInstructionSC> mScanInstructionList = null; //Initialise the list
            new ScanInstructionDAL(CurrUserObj).GetScanInstructionDetails(vScanInstructionParam,
                    delegate(DbDataReader vReader)
                    {
                        mScanInstructionList = FillScanInstructionList(vReader);
                    });
            // A null list means the reader had no rows. The list, null or not, is still added to
            // the container afterwards.
            if (mScanInstructionList == null) DALException.SendMessage("No Details Found");
            cList.Add(mScanInstructionList);
            return mServiceResponse = BLLCompressor.Serialize(ref cList);
        }

        public string SaveScanInstructionDetails(ServiceRequest vServiceRequest)
        {
            ListContainer vScanInstructionSC = BLLCompressor.DeSerialize<ListContainer>(vServiceRequest);
            Dictionary<string, byte[]> vFileNameForIns = vScanInstructionSC.GetSourceOfType<Dictionary<string, byte[]>>();
            string vCSCANFILENAME = vScanInstructionSC.GetSourceOfType<string>();
            string vcFileName = UploadFileBLL.GenerateCSVFile(vCSCANFILENAME);
            // Items are found by their type, so the container is expected to hold one dictionary
            // of file name to bytes, one string scan file name and one int instruction id.
            int vNINSTID = vScanInstructionSC.GetSourceOfType<int>();
            foreach (var item in vFileNameForIns)
            {
                // Every file goes through UploadInstruction before the DAL save is called.
                UploadFileBLL.UploadInstruction(item.Key, item.Value, false);
            }

            string mResult = new ScanInstructionDAL(CurrUserObj).SaveScanInstructionDetails(vNINSTID, vcFileName);
            return mResult;
        }

        public string UpdateScanInstructionZip(ServiceRequest vServiceRequest)
        {
            string mResult = string.Empty;
            ListContainer cList = BLLCompressor.DeSerialize<ListContainer>(vServiceRequest);

            string vCFILENAME = UploadFileBLL.GenerateCSVFile(cList.GetSourceOfType<string>());

            int vNINSTID = cList.GetSourceOfType<int>();
            DateTime vDINSTDATE = cList.GetSourceOfType<DateTime>();
            // The quantity is read by position, as the fourth item, rather than by type, so the
            // order in which the caller fills the container matters here.
            long vQty = Convert.ToInt64(cList[3]);
            // The date is passed as text in day, month, year order, with a two-digit day and month
            // and a four-digit year.
            mResult = new ScanInstructionDAL(CurrUserObj).UpdateScanInstructionZip(vNINSTID, vCFILENAME, vDINSTDATE.ToString("dd/MM/yyyy"), vQty);

            return mResult;
        }


        private List<ScanInstructionSC> FillScanInstructionList(DbDataReader vDbDataReader)
        {
            List<ScanInstructionSC> mScanInstructionList = null;
            if (!vDbDataReader.HasRows) return null;
            else
            {
                mScanInstructionList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                        select new ScanInstructionSC
                                        {
                                            // Both the slip number and the serial text come from
                                            // the NSERIALNO column. The slip number uses
                                            // GetStringWithoutTrim and the serial uses GetString.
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
}
