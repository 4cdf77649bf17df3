/*
 * Reads and deletes delivery instructions imported into the back office, one import batch at a
 * time. GetBatchDetailNo hands the data layer a callback that reads one or two result sets from
 * the same reader: the batch list always, and the instruction rows only when a batch number is
 * given. It packs both into a ListContainer and serializes it for the service.
 * SaveInstructionDeleteDetails passes the chosen batch and action code straight to the data layer
 * and returns its message.
 */
#region USING

using DAL;
using DAL.AddOnUtility;
using Model;
using System.Linq;
using Model.AddOnUtility;
using System.Data.Common;
using System.Collections.Generic;

#endregion

namespace BLL.AddOnUtility
{
    public sealed class DeleteInstructionImportedfromJallaLorBLL
    {
        #region Property section

        /// <summary>
        /// Set once by the constructor and passed to every data-layer object this class creates.
        /// </summary>
        Model.Authentication.UserSC CurrentuserObj { get; set; }

        #endregion

        #region  CONSTRUCTOR

        public DeleteInstructionImportedfromJallaLorBLL(Model.Authentication.UserSC vCurrentuserObj)
        {
            CurrentuserObj = vCurrentuserObj;
        }

        #endregion

        public ServiceResponse GetBatchDetailNo(ImportedfromJallaLorDetailSC vImportedfromJallaLorDetailSC)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vList;

            ComboBoxSource mbranchBatchNo = null;
            List<DeleteInstructionImportedfromJallaLorSC> mList = null;

            DeleteInstructionImportedfromJallaLorDAL vObj = new DeleteInstructionImportedfromJallaLorDAL(CurrentuserObj);
            vList = new ListContainer();

            // The data layer supplies the open reader only inside this callback, so every result
            // set must be read here, in the order the query returns them.
            vObj.GetBatchDetailNo(vImportedfromJallaLorDetailSC, vDbDataReader =>
            {
                // Batch numbers fill both the value and the display text of the combo source, with
                // CBATCHTYPE carried as the extra column.
                mbranchBatchNo = BLLHelper.FillComboBoxSource(vDbDataReader, "NIMPBATCHNO", "NIMPBATCHNO", "CBATCHTYPE");

                // With NBATCHNO 0 the second result set is never read and mList stays null, so the
                // container holds the batch list and a null instruction list.
                if (vImportedfromJallaLorDetailSC.NBATCHNO != 0)
                {
                    // Moves past the batch rows to the instruction rows; reading them before this
                    // call would map batch columns instead.
                    vDbDataReader.NextResult();
                    mList = FillList(vDbDataReader);
                }
            });

            // The combo source goes in first and the instruction list second, and readers of the
            // container rely on that order.
            vList.AddCollection(mbranchBatchNo);
            vList.Add(mList);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vList);
            return vServiceResponse;
        }


        /// <summary>
        /// vCUact is passed through unchanged, and the returned string is whatever message the data
        /// layer produces.
        /// </summary>
        public string SaveInstructionDeleteDetails(Model.AddOnUtility.ImportedfromJallaLorDetailSC vImportedfromJallaLorDetailSC, string vCUact)
        {
            string retVal = string.Empty;

            DeleteInstructionImportedfromJallaLorDAL vobj = new DeleteInstructionImportedfromJallaLorDAL(CurrentuserObj);

            retVal = vobj.SaveInstructionDeleteDetails(vImportedfromJallaLorDetailSC, vCUact);

            return retVal;
        }



        //------------------------------private Methods----------------------------
        private List<DeleteInstructionImportedfromJallaLorSC> FillList(DbDataReader vReader)
        {

            List<DeleteInstructionImportedfromJallaLorSC> mLIst = null;
            // An empty result set gives null rather than an empty list.
            if (!vReader.HasRows) return null;
            // Column names are read once, so the TryGet helpers can check whether each column
            // exists instead of failing on a column the query did not return.
            string[] mColumns = ReaderHelper.GetColumnNames(vReader);
            {
                // ToList runs the query at once while the reader is still open; a deferred query
                // would be enumerated after the callback had returned.
                mLIst = vReader.Cast<DbDataRecord>().Select(dr => new DeleteInstructionImportedfromJallaLorSC()
                       {
                           CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", mColumns),
                           CCMID = ReaderHelper.TryGetString(dr, "CCMID", mColumns),
                           CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME", mColumns),
                           CCOUNTERBOID = ReaderHelper.TryGetString(dr, "CCOUNTERBOID", mColumns),
                           CCOUNTERCDSLBOID = ReaderHelper.TryGetString(dr, "CCOUNTERCDSLBOID", mColumns),
                           CCOUNTERDPID = ReaderHelper.TryGetString(dr, "CCOUNTERDPID", mColumns),
                           CDPNAME = ReaderHelper.TryGetString(dr, "CDPNAME", mColumns),
                           CEARLYPAYINBOID = ReaderHelper.TryGetString(dr, "CEARLYPAYINBOID", mColumns),
                           CISINCODE = ReaderHelper.TryGetString(dr, "CISINCODE", mColumns),
                           CISINSHORTNAME = ReaderHelper.TryGetString(dr, "CISINSHORTNAME", mColumns),
                           CMAKER = ReaderHelper.TryGetString(dr, "CMAKER", mColumns),
                           CMARKETTYPEDESC = ReaderHelper.TryGetString(dr, "CMARKETTYPEDESC", mColumns),
                           CSETTLEMENTTYPE = ReaderHelper.TryGetString(dr, "CSETTLEMENTTYPE", mColumns),
                           DEXECUTIONDATE = ReaderHelper.TryGetDateTime(dr, "DEXECUTIONDATE", mColumns),
                           DDATEOFISSUE = ReaderHelper.TryGetDateTime(dr, "DDATEOFISSUE", mColumns),
                           NEXCHANGEID = ReaderHelper.TryGetString(dr, "NEXCHANGEID", mColumns),
                           NQUANTITY = ReaderHelper.TryGetDouble(dr, "NQUANTITY", mColumns),
                           NSERIALNO = ReaderHelper.TryGetInt64(dr, "NSERIALNO", mColumns),
                           CSLIPNO = ReaderHelper.TryGetString(dr, "CSLIPNO", mColumns)
                       }).ToList();
            }
            return mLIst;

        }
    }
}
