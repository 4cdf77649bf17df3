/*
 * Gets a DP57 transaction comparison for a firm and an imported file name. The DAL returns a list
 * of strings and also calls back with a reader, whose rows FillTransactionsSC maps into
 * transaction records. When no records come back, "No Data Found" is passed to
 * DALException.SendMessage. Both lists are put into a ListContainer, strings first, and serialized
 * with BLLCompressor into the ServiceResponse.
 */
using DAL;
using static DAL.DALBase;
using BelmeRa.DAL.File;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Import;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace BLL.File
{
    public sealed class TransHistoryCompareDP57BLL
    {
        private UserSC CurrUserObj { get; set; }
        public TransHistoryCompareDP57BLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetTransHistoryCompareDP57(int vFirmNumber, string vImportFileName)
        {
            ServiceResponse lcServiceResponse = null;

            ListContainer lcListContainer = new ListContainer();

            List<string> mStringDetailsList = new List<string>();

            TransHistoryCompareDP57DAL lcTransHistoryCompareDP57DAL = new TransHistoryCompareDP57DAL(CurrUserObj);

            List<TempDp57CompareTransactionsSC> mlistTempTransSC = null;
            // The lambda assigns the captured local, so the mapped rows are available after this
            // call, alongside the returned string list.
            mStringDetailsList = lcTransHistoryCompareDP57DAL.GetTransHistoryCompareDP57(vFirmNumber, vImportFileName, vReader =>
            {
                mlistTempTransSC = FillTransactionsSC(vReader);
            });

            // An empty result set and a null list are treated alike, because FillTransactionsSC
            // returns null when there are no rows.
            if (mlistTempTransSC == null || mlistTempTransSC.Count == 0)
                DALException.SendMessage("No Data Found");         

            // The strings go first and the transactions second; whatever reads the container
            // relies on this order.
            lcListContainer.Add(mStringDetailsList);
            lcListContainer.Add(mlistTempTransSC);

            lcServiceResponse = BLLCompressor.Serialize(ref lcListContainer);
            return lcServiceResponse;

        }

        /// <summary>
        /// Maps each row to a comparison record. CREMARKS is read from the CMESSAGE column and
        /// CRECORDSTATUS from CSTATUS, so the property names do not match the column names. It
        /// returns null when there are no rows.
        /// </summary>
        private static List<TempDp57CompareTransactionsSC> FillTransactionsSC(DbDataReader vDbDataReader)
        {
            List<TempDp57CompareTransactionsSC> lcEXPORTDP57TRANSACTIONSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            lcEXPORTDP57TRANSACTIONSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempDp57CompareTransactionsSC
            {
                NCDSLTRANSACTIONNO = ReaderHelper.GetInt64(dr, "NCDSLTRANSACTIONNO"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                CREMARKS = ReaderHelper.GetString(dr, "CMESSAGE"),
                CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                CTRANSACTIONTYPE = ReaderHelper.GetString(dr, "CTRANSACTIONTYPE"),
                CTRANSACTIONSTATUSCODE = ReaderHelper.GetString(dr, "CTRANSACTIONSTATUSCODE"),
                CTRANSACTIONCODE = ReaderHelper.GetString(dr, "CTRANSACTIONCODE"),
            }).ToList();
            return lcEXPORTDP57TRANSACTIONSC;
            
        }
    }
}
