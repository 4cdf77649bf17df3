/*
 * Backs a batch re-initialization screen. GetInitBatchDetails makes one DAL call and, inside its
 * reader callback, uses the form status and, on batch selection, the ICOPTION text to pick which
 * mapper turns the rows into model objects; whatever the callback adds to the ListContainer is
 * then serialized into a ServiceResponse. SaveInitBatchNo forwards its arguments to the DAL save
 * and returns its string. The three Fill methods share one pattern: null when the reader has no
 * rows, otherwise one object per row read by column name.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using DAL;
using static DAL.DALBase;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Utilities;

namespace BLL.Utilities
{
    public sealed class ReInitializeBatchNoBLL
    {
        /// <summary>
        /// Passed to each ReinitializeBatchNoDAL created in this class.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public ReInitializeBatchNoBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// On load returns the batch numbers as combo-box items. On batch selection returns rows shaped by
        /// ICOPTION. Any other status adds nothing, so the container goes back empty.
        /// </summary>
        public ServiceResponse GetInitBatchDetails(InitializeBatchNoSC vInitBatchNoParam, FormStatus vStatus)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainerObj = null;
            List<BoUploadSC> mBoUploadSC = null;
            List<ReInitializeCommonSC> mReInitializeCommonSC = null;
            mListContainerObj = new ListContainer();
            DAL.Utilities.ReinitializeBatchNoDAL ReInitBatchNopBLLObj = new DAL.Utilities.ReinitializeBatchNoDAL(this.CurrUserObj);
            // The container is filled only inside this callback, which captures it together with
            // vStatus and vInitBatchNoParam; the serialization at the end sends whatever the
            // callback added.
            ReInitBatchNopBLLObj.GetInitBatchDetails(vInitBatchNoParam, delegate(DbDataReader vReader)
                {
                    if (vStatus == FormStatus.OnLoad)
                    {
                        ComboBoxSource mComboboxSource = null;
                        // Without rows the source stays null, which the check below treats the
                        // same as an empty source.
                        if (vReader.HasRows)
                        {
                            // NBATCHNO serves as both the display text and the value of each item.
                            mComboboxSource = BLLHelper.FillComboBoxSource(vReader, "NBATCHNO", "NBATCHNO", false);
                        }
                        // A null or empty batch list is reported before the source is added to the
                        // container.
                        if (mComboboxSource == null || mComboboxSource.Count == 0) DALException.SendMessage("No Batch Number Found");
                        mListContainerObj.AddCollection(mComboboxSource);
                    }
                    else if (vStatus == FormStatus.OnBatchSelection)
                    {
                        // ICOPTION is matched by exact, case-sensitive string equality: for
                        // example "common" or null matches neither test and falls through to the
                        // BO upload mapping.
                        if (vInitBatchNoParam.ICOPTION== "COMMON")
                        {
                            mReInitializeCommonSC = FillReInitializeCommonSC(vReader);
                            // The Fill methods return null for an empty result set, so a null list
                            // can be added here.
                            mListContainerObj.Add(mReInitializeCommonSC);
                        }
                        else if (vInitBatchNoParam.ICOPTION == "Buyers Details")
                        {
                            List<ReInitBuyerDetSC> mReInitBuyerDetSC = new List<ReInitBuyerDetSC>();
                            mReInitBuyerDetSC = FillReInitBuyerDetSC(vReader);
                            mListContainerObj.Add(mReInitBuyerDetSC);
                        }
                        else
                        {
                            // Any ICOPTION other than the two named values reads the rows as BO
                            // upload records.
                            mBoUploadSC = FillBoUpload(vReader);
                            mListContainerObj.Add(mBoUploadSC);
                        }
                    }
                });
            // Serialize takes the container by ref, and its result is both stored and returned.
            return mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainerObj);
        }

        /// <summary>
        /// Hands the batch parameters and vUact to ReinitializeBatchNoDAL.SaveInitBatchNo and
        /// returns its string as is; nothing is checked here.
        /// </summary>
        public string SaveInitBatchNo(InitializeBatchNoSC vInitBatchParam, string vUact)
        {
            DAL.Utilities.ReinitializeBatchNoDAL ReInitBatchNoDALObj=new DAL.Utilities.ReinitializeBatchNoDAL(CurrUserObj);
            return ReInitBatchNoDALObj.SaveInitBatchNo(vInitBatchParam, vUact);
        }

        private static List<BoUploadSC> FillBoUpload(DbDataReader vDbDataReader)
        {
            string[] columns;

            List<BoUploadSC> mList = null;
            if (!vDbDataReader.HasRows) return null;
            // Column names are read once, before rows are enumerated, and given to TryGetString
            // for CCLIENTBOID, the only field read that way; the other three fields use GetString
            // and GetDateTime by name.
            columns = ReaderHelper.GetColumnNames(vDbDataReader);
            // Enumerating the reader walks the rows of its current result set forward once, and
            // ToList collects them all before the callback returns.
            mList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                     select new BoUploadSC()
                     {  
                         CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                         CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                         CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", columns),
                         DACCOUNTOPENINGDATE = ReaderHelper.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                       }).ToList();
            return mList;
        }


        /// <summary>
        /// Reads the COMMON rows: NSERIALNO as Int64, DEXECUTIONDATE as DateTime, NQUANTITY,
        /// NTRANSACTION and NSUBTRANSACTION as Int32, and every other column as a string, or
        /// returns null when the reader has no rows.
        /// </summary>
        private List<ReInitializeCommonSC> FillReInitializeCommonSC(DbDataReader vDbDataReader)
        {
           List<ReInitializeCommonSC> mList = null;
            if (!vDbDataReader.HasRows) return null;
            mList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                     select new ReInitializeCommonSC()
                     {
                         CINSTRUCTIONTYPE = ReaderHelper.GetString(dr, "CINSTRUCTIONTYPE"),
                         NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                         DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE"),
                         CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                         CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                         CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                         CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                         CFILLER1 = ReaderHelper.GetString(dr, "CFILLER1"),
                         CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                         CSETTLEMENTTYPE = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE"),
                         CCOUNTERBOID = ReaderHelper.GetString(dr, "CCOUNTERBOID"),
                         CCOUNTERDPID = ReaderHelper.GetString(dr, "CCOUNTERDPID"),
                         NQUANTITY = ReaderHelper.GetInt32(dr, "NQUANTITY"),
                         NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                         NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                         CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                       }).ToList();
            return mList;

        }

        /// <summary>
        /// Reads the buyer details rows: CCLIENTBOID, cbuyerboid and cbuyerbotype as strings, one
        /// object per row, or null when the reader has no rows.
        /// </summary>
        private List<ReInitBuyerDetSC> FillReInitBuyerDetSC(DbDataReader vDbDataReader)
        {
           List<ReInitBuyerDetSC> mList = null;
            if (!vDbDataReader.HasRows) return null;
              
            mList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                     select new ReInitBuyerDetSC()
                     {
                         
                         CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                         cbuyerboid = ReaderHelper.GetString(dr, "cbuyerboid"),
                         cbuyerbotype = ReaderHelper.GetString(dr, "cbuyerbotype"),
                       }).ToList();
            return mList;
        }
    }
}
