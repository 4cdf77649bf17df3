/*
 * Reads and saves chequebook master data for one firm. GetChequebookMaster expects the DAL's
 * reader to carry two result sets in a fixed order. The first becomes a ComboBoxSource built from
 * columns C2 and C1. The second, reached with NextResult, becomes a list of ChequebookMasterSC.
 * Both go into one ListContainer that BLLCompressor serializes into the returned ServiceResponse.
 * SaveChequebookMaster hands the model and the action code to ChequebookMasterDAL and returns its
 * string reply unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using DAL.Masters;
using System.Data.Common;
using BelmeRa.Model.Authentication;

namespace BLL.Masters
{
    public class ChequebookMasterBLL
    {
        private UserSC CurrUserObj { get; set; }

        public ChequebookMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetChequebookMaster(Int32 vFirmnumber)
        {
            ServiceResponse MServiceResponse = null;
            ListContainer lst = new ListContainer();
            List<ChequebookMasterSC> mChequebookMasterSC = null;
            ComboBoxSource mComboBoxSource = null;

            ChequebookMasterDAL MobjChequebookMasterDAL = new ChequebookMasterDAL(CurrUserObj);
            MobjChequebookMasterDAL.GetChequebookMaster(vFirmnumber, vReader =>
            {
                mComboBoxSource = BLLHelper.FillComboBoxSource(vReader, "C2", "C1", false); 
                // This moves to the second result set, so the two fills must stay in this order,
                // combo source first and chequebook rows second.
                vReader.NextResult();
                mChequebookMasterSC = FillChequebookMasterSC(vReader);
            });
            // The chequebook list goes in first and the combo source second. The list is null when
            // the second result set has no rows.
            lst.AddCollection(mChequebookMasterSC, mComboBoxSource);

            MServiceResponse = BLLCompressor.Serialize(ref lst);
            return MServiceResponse;
        }

        public string SaveChequebookMaster(ChequebookMasterSC vChequebookMasterSC, string vUact)
        {
            string MRet = string.Empty;
            MRet = new ChequebookMasterDAL(CurrUserObj).SaveChequebookMaster(vChequebookMasterSC, vUact);
            return MRet;
        }

        private static List<ChequebookMasterSC> FillChequebookMasterSC(DbDataReader vDbDataReader)
        {
            List<ChequebookMasterSC> LlstChequebookMasterSC = null;

            // With no rows this returns null rather than an empty list.
            if (!vDbDataReader.HasRows) return null;
            // Each record maps to one ChequebookMasterSC. The book number, the start and end
            // cheque numbers and NDPID are read as Int64, and the firm number is read as Int32.
            LlstChequebookMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                      select new ChequebookMasterSC
                                      {
                                          NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                          CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                                          NBOOKNUMBER = ReaderHelper.GetInt64(dr, "NBOOKNUMBER"),
                                          NSTARTCHEQUE = ReaderHelper.GetInt64(dr, "NSTARTCHEQUE"),
                                          NENDCHEQUE = ReaderHelper.GetInt64(dr, "NENDCHEQUE"),
                                          CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                                          NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                                      }).ToList<ChequebookMasterSC>();

            return LlstChequebookMasterSC;
        }
    }
}
