/*
 * Lists and deletes bulk-imported vouchers through BulkJVDeleteDAL. The fetch uses the parameter's
 * import type to choose a mapping for journal vouchers or for cash/bank vouchers. Two save methods
 * forward the delete request for each kind, together with the vIUACT string. The fetch wraps its
 * one list in a ListContainer compressed into a ServiceResponse, and the saves return the DAL's
 * string unchanged. Each call builds a new DAL from the user given to the constructor.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using DAL.AddOnUtility;
using DAL.DALBase;
using Model;
using Model.AddOnUtility;
using Model.Authentication;

namespace BLL.AddOnUtility
{
    public sealed class BulkJVDeleteBLL
    {

        private UserSC CurrUserObj { get; set; }

        public BulkJVDeleteBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetDeleteBulkImport(BulkJVDeleteParam vBulkJVDeleteParam)
        {
            ServiceResponse result = null;
            ListContainer mlistContainer = null;
            List<BulkJVDeleteSC> mlist = null;
            BulkJVDeleteDAL nBulkJVDAL = null;

            nBulkJVDAL = new BulkJVDeleteDAL(CurrUserObj);
            mlistContainer = new ListContainer();
         
            nBulkJVDAL.GetDeleteBulkImport(vBulkJVDeleteParam, vReader =>
            {
                // IMPORTTYPE is cast to JVImportType. JournalVoucher takes the direct mapping, and
                // every other value, unknown ones included, takes the cash/bank mapping.
                if ((JVImportType)vBulkJVDeleteParam.IMPORTTYPE == JVImportType.JournalVoucher)
                {
                    mlist = FillList(vReader);
                }
                else
                {
                    mlist = FillCashBankList(vReader);
                }


            });

            // mlist stays null if the reader has no rows or the callback never runs, so the
            // container's single entry can be null.
            mlistContainer.Add(mlist);

            result = BLLCompressor.Serialize<ListContainer>(ref mlistContainer);

            return result;
        }

        public string SaveDeleteBulkImport(BulkJVDeleteParam vBulkJVDeleteParam, string vIUACT)
        {
            string result = string.Empty;
            BulkJVDeleteDAL nBulkJVDAL = null;

            nBulkJVDAL = new BulkJVDeleteDAL(CurrUserObj);
            result = nBulkJVDAL.SaveDeleteBulkImport(vBulkJVDeleteParam, vIUACT);

            return result;
        }
        /// <summary>
        /// Same pattern as the journal delete but calls the DAL's cash/bank delete. The caller
        /// decides which of the two to use.
        /// </summary>
        public string SaveCashBankDelete(BulkJVDeleteParam vBulkJVDeleteParam, string vIUACT)
        {
            string result = string.Empty;
            BulkJVDeleteDAL nBulkJVDAL = null;
       
            nBulkJVDAL = new BulkJVDeleteDAL(CurrUserObj);
            result = nBulkJVDAL.SaveCashBankDelete(vBulkJVDeleteParam, vIUACT);

            return result;
        }
        #region "Mapping"

        /// <summary>
        /// Reads every column directly, unlike FillCashBankList. It is the only mapping that fills
        /// JOURNALDATETIME, taken from TJOURNALDATETIME, and it reads the amounts as doubles.
        /// </summary>
        private List<BulkJVDeleteSC> FillList(DbDataReader vReader)
        {
            List<BulkJVDeleteSC> result = null;

            if (!vReader.HasRows) return null;
            result = (from dr in vReader.Cast<DbDataRecord>()
                      select new BulkJVDeleteSC
                      {
                          CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                          CJOURNALDEBITCREDIT = ReaderHelper.GetString(dr, "CJOURNALDEBITCREDIT"),
                          CJOURNALDESCRIPTION = ReaderHelper.GetString(dr, "CJOURNALDESCRIPTION"),
                          CJOURNALVOUCHER = ReaderHelper.GetString(dr, "CJOURNALVOUCHER"),
                          JOURNALDATETIME = ReaderHelper.GetDateTime(dr, "TJOURNALDATETIME"),
                          NJOURNALCREDIT = ReaderHelper.GetDouble(dr, "NJOURNALCREDIT"),
                          NJOURNALDEBIT = ReaderHelper.GetDouble(dr, "NJOURNALDEBIT"),

                      }).ToList();

            return result;
        }
        private List<BulkJVDeleteSC> FillCashBankList(DbDataReader vReader)
        {
            List<BulkJVDeleteSC> result = null;

            if (!vReader.HasRows) return null;

            // Column names are read once so each TryGet call can check its column against this
            // array. A cash/bank result may omit the journal or bank columns, and those fields are
            // then left to TryGet's fallback. CACCOUNTCODE alone is read directly.
            string[] mColumns = ReaderHelper.GetColumnNames(vReader);

            result = (from dr in vReader.Cast<DbDataRecord>()
                      select new BulkJVDeleteSC
                      {
                          CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                          CJOURNALDEBITCREDIT = ReaderHelper.TryGetString(dr, "CJOURNALDEBITCREDIT", mColumns),
                          CJOURNALDESCRIPTION = ReaderHelper.TryGetString(dr, "CJOURNALDESCRIPTION", mColumns),
                          CJOURNALVOUCHER = ReaderHelper.TryGetString(dr, "CJOURNALVOUCHER", mColumns),
                          NJOURNALCREDIT = ReaderHelper.TryGetDouble(dr, "NJOURNALCREDIT", mColumns),
                          NJOURNALDEBIT = ReaderHelper.TryGetDouble(dr, "NJOURNALDEBIT", mColumns),
                          CBANKCODE = ReaderHelper.TryGetString(dr, "CBANKCODE", mColumns),
                          CRECEIPTCHEQUENO = ReaderHelper.TryGetString(dr, "CRECEIPTCHEQUENO", mColumns),
                          CBANKACCOUNTNUMBER = ReaderHelper.TryGetString(dr, "CBANKACCOUNTNUMBER", mColumns),
                      })
                          .ToList();

            return result;

        }
        #endregion
    }
}
