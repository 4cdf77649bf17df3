/*
 * Lists imported MTF batches and, for a chosen batch, the pledge-style instruction rows in it, and
 * forwards delete requests to DeleteMTFInstrucImportedfromJallaLorDAL. GetMTFBatchDetailNo always
 * turns the first result set into a combo-box source. It moves to a second result set only when
 * the request carries a nonzero batch number, then packs both results into a ListContainer that
 * BLLCompressor serialises. SaveMTFInstructionDeleteDetails relays the detail object and action
 * code to the DAL and returns its message as given.
 */
using System.Collections.Generic;
using System.Linq;
using static DAL.DALBase;
using System.Data.Common;
using BelmeRa.AddOnUtility;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;

namespace BLL.AddOnUtility
{
    public class DeleteMTFInstrucImportedfromJallaLorBLL
        {
        #region Definitions
        /// <summary>
        /// Current user from the constructor, passed to each DAL instance this class creates.
        /// </summary>
        private UserSC CurrentuserObj { get; set; }
        #endregion

        #region Constructors

        public DeleteMTFInstrucImportedfromJallaLorBLL(UserSC vCurrentuserObj)
        {
            CurrentuserObj = vCurrentuserObj;
        }

        #endregion

        #region Functions
        public ServiceResponse GetMTFBatchDetailNo(MTFImportedfromJallaLorDetailSC vImportedfromJallaLorDetailSC)
        {
            ServiceResponse mServiceResponse = null;
            ComboBoxSource mbranchBatchNo = null;
            List<DeleteMTFInstructionImportedfromJallaLorSC> mList = null;
            ListContainer mlistContainer = new ListContainer();
            DeleteMTFInstrucImportedfromJallaLorDAL mDeleteInstructionImportedfromJallaLorDAL = new DeleteMTFInstrucImportedfromJallaLorDAL(CurrentuserObj);

            // The DAL supplies the reader through this callback, and the callback relies on the
            // batch list being the first result set and the MTF rows the second.
            mDeleteInstructionImportedfromJallaLorDAL.GetMTFBatchDetailNo(vImportedfromJallaLorDetailSC, vReader =>
            {
                // Uses NIMPBATCHNO and CBATCHTYPE from the first result set, read for every
                // request.
                mbranchBatchNo = vReader.FillComboBoxSource("NIMPBATCHNO", "NIMPBATCHNO", "CBATCHTYPE");
                // When NBATCHNO is 0 the second result set is never touched and mList remains
                // null. With a value such as 7 the reader advances and the MTF rows for that batch
                // are mapped.
                if (vImportedfromJallaLorDetailSC.NBATCHNO != 0)
                {
                    vReader.NextResult();
                    mList = FillList(vReader);
                }
            });

            mlistContainer.AddCollection(mbranchBatchNo);
            // Added whether null or not, so clients always find the batch source first and the MTF
            // rows second.
            mlistContainer.Add(mList);

            mServiceResponse = BLLCompressor.Serialize(ref mlistContainer);

            return mServiceResponse;
        }

        public string SaveMTFInstructionDeleteDetails(MTFImportedfromJallaLorDetailSC vImportedfromJallaLorDetailSC, string vCUact) 
        {
            string mRetMsg = string.Empty; 

            // Both arguments reach the DAL exactly as received; the action code is not checked
            // here.
            mRetMsg = new DeleteMTFInstrucImportedfromJallaLorDAL(CurrentuserObj).SaveMTFInstructionDeleteDetails(vImportedfromJallaLorDetailSC, vCUact);
            
            return mRetMsg;
        }
        #endregion

        #region fill methods

        private List<DeleteMTFInstructionImportedfromJallaLorSC> FillList(DbDataReader vReader)
        {
            string[] mColumns;
            List<DeleteMTFInstructionImportedfromJallaLorSC> mlist = null;

            // An empty second result set returns null, which ends up in the same container slot as
            // the no-batch case.
            if (!vReader.HasRows)
                return null;

            // Fetched once before the loop and reused for every row rather than looked up per
            // record.
            mColumns = vReader.GetColumnNames();

            // One row object per record; numeric serial and sub-transaction, two dates and a
            // double quantity are read alongside the string columns, each through a TryGet call
            // given the shared column list.
            mlist = (from DbDataRecord dr in vReader
                                  select new DeleteMTFInstructionImportedfromJallaLorSC()
                                  {
                                      NSERIALNO = dr.TryGetInt64("NSERIALNO", mColumns),
                                      NSUBTRANSACTION = dr.TryGetInt64("NSUBTRANSACTION", mColumns),
                                      DPLEDGESETUPDATE = dr.TryGetDateTime("DPLEDGESETUPDATE", mColumns),
                                      DEXECUTIONDATE = dr.TryGetDateTime("DEXECUTIONDATE", mColumns),
                                      CPLEDGORBOID = dr.TryGetString("CPLEDGORBOID", mColumns),
                                      CCLIENTNAME = dr.TryGetString("CCLIENTNAME", mColumns),
                                      CPLEDGEEBOID = dr.TryGetString("CPLEDGEEBOID", mColumns),
                                      CPLEDGEENAME = dr.TryGetString("CPLEDGEENAME", mColumns),
                                      CISINCODE = dr.TryGetString("CISINCODE", mColumns),
                                      CISINSHORTNAME = dr.TryGetString("CISINSHORTNAME", mColumns),
                                      NQUANTITY = dr.TryGetDouble("NQUANTITY", mColumns),
                                      CPLEDGECODE = dr.TryGetString("CPLEDGECODE", mColumns),
                                      CPLEDGESUBCODE = dr.TryGetString("CPLEDGESUBCODE", mColumns),
                                      CEXCHANGEID = dr.TryGetString("CEXCHANGEID", mColumns),
                                      CEXCHSHORTCODE = dr.TryGetString("CEXCHSHORTCODE", mColumns),
                                      CCCID = dr.TryGetString("CCCID", mColumns),
                                      CUCC = dr.TryGetString("CUCC", mColumns),
                                      CSEGMENTCODE = dr.TryGetString("CSEGMENTCODE", mColumns),
                                      CSEGMENTDESC = dr.TryGetString("CSEGMENTDESC", mColumns),
                                      CCMID = dr.TryGetString("CCMID", mColumns),
                                      CTMID = dr.TryGetString("CTMID", mColumns),
                                      CENTITY = dr.TryGetString("CENTITY", mColumns)
                                  }).ToList();
            return mlist;
        }
        #endregion
    }
}
