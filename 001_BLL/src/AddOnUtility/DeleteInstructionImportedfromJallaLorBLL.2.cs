/*
 * Lists imported batches and, for a chosen batch, its imported instruction rows, and forwards
 * delete requests to DeleteInstructionImportedfromJallaLorDAL. GetBatchDetailNo always reads the
 * first result set into a combo-box source. It reads a second result set into instruction rows
 * only when a batch number is set, then serialises both through ListContainer and BLLCompressor.
 * SaveInstructionDeleteDetails passes the detail object and the action code through unchanged and
 * returns the DAL's message.
 */
using System.Collections.Generic;
using System.Linq;
using static DAL.DALBase;
using DAL.AddOnUtility;
using BelmeRa.Model.AddOnUtility;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;

namespace BLL.AddOnUtility
{
    public sealed class DeleteInstructionImportedfromJallaLorBLL
    {
        #region Definitions

        /// <summary>
        /// User context from the constructor, handed to every DAL instance built here.
        /// </summary>
        private UserSC CurrentuserObj { get; set; }

        #endregion

        #region Constructors

        public DeleteInstructionImportedfromJallaLorBLL(UserSC vCurrentuserObj)
        {
            CurrentuserObj = vCurrentuserObj;
        }

        #endregion

        #region Functions
        public ServiceResponse GetBatchDetailNo(ImportedfromJallaLorDetailSC vImportedfromJallaLorDetailSC)
        {
            ServiceResponse mServiceResponse = null;
            ComboBoxSource mbranchBatchNo = null;
            List<DeleteInstructionImportedfromJallaLorSC> mList = null;
            ListContainer mlistContainer = new ListContainer();
            DeleteInstructionImportedfromJallaLorDAL mDeleteInstructionImportedfromJallaLorDAL = new DeleteInstructionImportedfromJallaLorDAL(CurrentuserObj);

            // The callback consumes result sets in order, so the DAL's query must return the batch
            // list first and the instruction rows second.
            mDeleteInstructionImportedfromJallaLorDAL.GetBatchDetailNo(vImportedfromJallaLorDetailSC, vReader =>
            {
                // Built from the NIMPBATCHNO and CBATCHTYPE columns of the first result set,
                // whatever the batch number is.
                mbranchBatchNo = vReader.FillComboBoxSource("NIMPBATCHNO", "NIMPBATCHNO", "CBATCHTYPE");
                // A batch number of 0 means only the batch list is read, and mList stays null. For
                // a batch of, say, 42 the reader moves to the second result set and its rows are
                // mapped.
                if (vImportedfromJallaLorDetailSC.NBATCHNO != 0)
                {
                    vReader.NextResult();
                    mList = FillList(vReader);
                }
            });

            mlistContainer.AddCollection(mbranchBatchNo);
            // Added even when null, so the container keeps the same two slots in the same order in
            // both cases.
            mlistContainer.Add(mList);

            mServiceResponse = BLLCompressor.Serialize(ref mlistContainer);

            return mServiceResponse;
        }

        public string SaveInstructionDeleteDetails(ImportedfromJallaLorDetailSC vImportedfromJallaLorDetailSC, string vCUact) 
        {
            string mRetMsg = string.Empty; 

            // vCUact goes to the DAL untouched; this layer applies no check to it.
            mRetMsg = new DeleteInstructionImportedfromJallaLorDAL(CurrentuserObj).SaveInstructionDeleteDetails(vImportedfromJallaLorDetailSC, vCUact);
            
            return mRetMsg;
        }
        #endregion

        #region fill methods

        private List<DeleteInstructionImportedfromJallaLorSC> FillList(DbDataReader vReader)
        {
            string[] mColumns;
            List<DeleteInstructionImportedfromJallaLorSC> mlist = null;

            // A chosen batch whose second result set is empty also yields null, so the client
            // cannot tell it apart from the no-batch case by this slot.
            if (!vReader.HasRows)
                return null;

            // Column names are read once per result set and shared by every row's TryGet calls.
            mColumns = vReader.GetColumnNames();

            // Each TryGet call gets the column list read above along with the column name, and one
            // object is produced per record.
            mlist = (from DbDataRecord dr in vReader
                                  select new DeleteInstructionImportedfromJallaLorSC()
                                  {
                                      CCLIENTBOID = dr.TryGetString("CCLIENTBOID", mColumns),
                                      CCMID = dr.TryGetString("CCMID", mColumns),
                                      CCLIENTNAME = dr.TryGetString("CCLIENTNAME", mColumns),
                                      CCOUNTERBOID = dr.TryGetString("CCOUNTERBOID", mColumns),
                                      CCOUNTERCDSLBOID = dr.TryGetString("CCOUNTERCDSLBOID", mColumns),
                                      CCOUNTERDPID = dr.TryGetString("CCOUNTERDPID", mColumns),
                                      CDPNAME = dr.TryGetString("CDPNAME", mColumns),
                                      CEARLYPAYINBOID = dr.TryGetString("CEARLYPAYINBOID", mColumns),
                                      CISINCODE = dr.TryGetString("CISINCODE", mColumns),
                                      CISINSHORTNAME = dr.TryGetString("CISINSHORTNAME", mColumns),
                                      CMAKER = dr.TryGetString("CMAKER", mColumns),
                                      CMARKETTYPEDESC = dr.TryGetString("CMARKETTYPEDESC", mColumns),
                                      CSETTLEMENTTYPE = dr.TryGetString("CSETTLEMENTTYPE", mColumns),
                                      DEXECUTIONDATE = dr.TryGetDateTime("DEXECUTIONDATE", mColumns),
                                      DDATEOFISSUE = dr.TryGetDateTime("DDATEOFISSUE", mColumns),
                                      CEXCHANGEID = dr.TryGetString("CEXCHANGEID", mColumns),
                                      NQUANTITY = dr.TryGetDouble("NQUANTITY", mColumns),
                                      NSERIALNO = dr.TryGetInt64("NSERIALNO", mColumns),
                                      CSLIPNO = dr.TryGetString("CSLIPNO", mColumns)
                                  }).ToList();
            return mlist;
        }
        #endregion
    }
}
