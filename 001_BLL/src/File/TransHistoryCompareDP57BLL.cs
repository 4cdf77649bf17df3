/*
 * Fetches the DP57 transaction comparison for a firm and an import file name and returns it as a
 * serialized ListContainer. The DAL call returns a list of strings and also hands a reader to a
 * callback, where FillTransactionsSC maps rows into TempDp57CompareTransactionsSC. The string list
 * is added to the container first and the rows second, and the receiver depends on that order. A
 * null or empty row set is reported through DALException.SendMessage with "No Data Found".
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using DAL;
using Model.Import;
using BelmeRa.DAL.File;
using Model.Authentication;




namespace BLL.File
{
    public sealed class TransHistoryCompareDP57BLL
    {
        UserSC CurrUserObj { get; set; }
        public TransHistoryCompareDP57BLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetTransHistoryCompareDP57(int vFirmNumber, string vImportFileName)
        {
            ServiceResponse lObjServiceResponse = default(ServiceResponse);
            ListContainer lObjListContainer = new ListContainer();
            List<string> lstGetFDPMinusDropDownList = new List<string>();

            // The DAL is built with the user given to this object's constructor.
            TransHistoryCompareDP57DAL tempTransData = new TransHistoryCompareDP57DAL(CurrUserObj);

            List<TempDp57CompareTransactionsSC> mlistTempTransSC = null;

            lstGetFDPMinusDropDownList= tempTransData.GetTransHistoryCompareDP57(vFirmNumber, vImportFileName, new DAL.DALBase.BorrowReader(r =>
            {
                // Rows are mapped inside the callback, so mlistTempTransSC stays null unless the
                // DAL invokes it.
                mlistTempTransSC = FillTransactionsSC(r);
            }));

            if (mlistTempTransSC == null || mlistTempTransSC.Count == 0)
                DALException.SendMessage("No Data Found");

            lObjListContainer.Add(lstGetFDPMinusDropDownList);

            lObjListContainer.Add(mlistTempTransSC);           
           
            // Under a non-branch login the container comes back as the object itself; otherwise it
            // is serialized, and zipped above 1,000,000 bytes.
            lObjServiceResponse = BLLCompressor.Serialize<ListContainer>(ref lObjListContainer);
            return lObjServiceResponse;
        }


        private static List<TempDp57CompareTransactionsSC> FillTransactionsSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<TempDp57CompareTransactionsSC> lTModal = null;

            if (vDbDataReader.HasRows)
            {
                // Select maps each record and ToList materializes them while the reader is still
                // open. Two properties take columns with other names: CREMARKS is read from
                // CMESSAGE and CRECORDSTATUS from CSTATUS.
                lTModal = (vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new TempDp57CompareTransactionsSC()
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
                    NTRANSACTIONTYPE = ReaderHelper.GetInt32(dr, "NTRANSACTIONTYPE"),
                    NTRANSACTIONSTATUSCODE = ReaderHelper.GetInt64(dr, "NTRANSACTIONSTATUSCODE"),
                    NTRANSACTIONCODE = ReaderHelper.GetInt32(dr, "NTRANSACTIONCODE"),
                }).ToList());
            }

            // Returns null, not an empty list, when the reader has no rows.
            return (lTModal == null ? null : lTModal);

        }


    }
}
