/*
 * Lists imported margin batches and, for a chosen batch, its margin instruction rows, and passes
 * delete requests to DeleteMarginInstructionImportedfromJallaLorDAL. GetMarginBatchDetailNo reads
 * the batch list from the first result set every time. It reads margin rows from a second result
 * set only for a nonzero batch number, and returns both as one ServiceResponse built by
 * ListContainer and BLLCompressor. SaveMarginInstructionDeleteDetails forwards the detail object
 * and action code to the DAL and returns the DAL's message without change.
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
    public class DeleteMarginInstructionImportedfromJallaLorBLL
    {
        #region Definitions

        /// <summary>
        /// User context kept from construction and given to each margin DAL instance created below.
        /// </summary>
        private UserSC CurrentuserObj { get; set; }

        #endregion

        #region Constructors

        public DeleteMarginInstructionImportedfromJallaLorBLL(UserSC vCurrentuserObj)
        {
            CurrentuserObj = vCurrentuserObj;
        }

        #endregion

        #region Functions
        /// <summary>
        /// Produces a two-slot container: the batch combo source, then the margin rows or null.
        /// </summary>
        public ServiceResponse GetMarginBatchDetailNo(MarginImportedfromJallaLorDetailSC vImportedfromJallaLorDetailSC)
        {
            ServiceResponse mServiceResponse = null;
            ComboBoxSource mbranchBatchNo = null;
            List<DeleteMarginInstructionImportedfromJallaLorSC> mList = null;
            ListContainer mlistContainer = new ListContainer();
            DeleteMarginInstructionImportedfromJallaLorDAL mDeleteInstructionImportedfromJallaLorDAL = new DeleteMarginInstructionImportedfromJallaLorDAL(CurrentuserObj);

            // The callback reads the reader's result sets in the order the DAL's query returns
            // them: batch list, then margin rows.
            mDeleteInstructionImportedfromJallaLorDAL.GetMarginBatchDetailNo(vImportedfromJallaLorDetailSC, vReader =>
            {
                // Fills the combo source from NIMPBATCHNO and CBATCHTYPE before the batch number
                // is examined, so the batch list is returned on every call.
                mbranchBatchNo = vReader.FillComboBoxSource("NIMPBATCHNO", "NIMPBATCHNO", "CBATCHTYPE");
                // A zero NBATCHNO skips the second result set and leaves mList null. A value such
                // as 15 makes the reader advance so that batch's rows are mapped.
                if (vImportedfromJallaLorDetailSC.NBATCHNO != 0)
                {
                    vReader.NextResult();
                    mList = FillList(vReader);
                }
            });

            mlistContainer.AddCollection(mbranchBatchNo);
            // A null list is still added, keeping the rows in the second position for every
            // request.
            mlistContainer.Add(mList);

            mServiceResponse = BLLCompressor.Serialize(ref mlistContainer);

            return mServiceResponse;
        }

        public string SaveMarginInstructionDeleteDetails(MarginImportedfromJallaLorDetailSC vImportedfromJallaLorDetailSC, string vCUact) 
        {
            string mRetMsg = string.Empty; 

            // The action code and detail object are passed through unchanged; any meaning of
            // vCUact lives in the DAL.
            mRetMsg = new DeleteMarginInstructionImportedfromJallaLorDAL(CurrentuserObj).SaveMarginInstructionDeleteDetails(vImportedfromJallaLorDetailSC, vCUact);
            
            return mRetMsg;
        }
        #endregion

        #region fill methods

        private List<DeleteMarginInstructionImportedfromJallaLorSC> FillList(DbDataReader vReader)
        {
            string[] mColumns;
            List<DeleteMarginInstructionImportedfromJallaLorSC> mlist = null;

            // No rows gives null instead of an empty list, the same value the no-batch path leaves
            // behind.
            if (!vReader.HasRows)
                return null;

            // Column names come from the current result set once and are reused across all rows.
            mColumns = vReader.GetColumnNames();

            // Maps each record to one margin row, reading serial and sub-transaction as Int64, two
            // dates, a double quantity and string fields, each through a TryGet call that also
            // receives the shared column list.
            mlist = (from DbDataRecord dr in vReader
                     select new DeleteMarginInstructionImportedfromJallaLorSC()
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
