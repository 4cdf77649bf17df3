/*
 * Loads journal rows for a bulk delete screen and passes save requests for them to the data layer,
 * always with the user given at construction. GetDeleteBulkImport runs the DAL query and, inside
 * the reader callback, picks one of two row mappers by the import type. It then packs the
 * resulting list into a ListContainer and serializes it into a ServiceResponse. The two save
 * methods only forward their arguments to a fresh BulkJVDeleteDAL and return its string unchanged.
 * No state is kept between calls beyond the user object.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.AddOnUtility;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using System.Data.Common;
using static DAL.DALBase;
using BelmeRa.Model.Authentication;

namespace BLL.AddOnUtility
{
    public sealed class BulkJVDeleteBLL
    {
        /// <summary>
        /// The user handed to every BulkJVDeleteDAL this class creates; it is set once, in the
        /// constructor.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public BulkJVDeleteBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetDeleteBulkImport(BulkJVDeleteParam vBulkJVDeleteParam)
        {
            ServiceResponse mServiceResponse = null;
            List<BulkJVDeleteSC> mlist = null;
            ListContainer mListContainer = new ListContainer();

            BulkJVDeleteDAL mBulkJVDeleteDAL = new BulkJVDeleteDAL(CurrUserObj);
            // The callback decides which mapper runs; if it never runs, mlist stays null and a
            // null entry is serialized.
            mBulkJVDeleteDAL.GetDeleteBulkImport(vBulkJVDeleteParam, new BorrowReader(delegate(DbDataReader vReader)
            {
                // Only BULK_JV_DELETE takes the journal mapper, which reads TJOURNALDATETIME. Any
                // other import type takes the cash/bank mapper, which adds bank code, cheque
                // number and bank account number but reads no date.
                if (vBulkJVDeleteParam.IMPORTTYPE == Enumeration.ImportType.BULK_JV_DELETE)
                {
                    mlist = FillList(vReader);
                }
                else
                {
                    mlist = FillCashBankList(vReader);
                }
            }));
            mListContainer.Add(mlist);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        public string SaveDeleteBulkImport(BulkJVDeleteParam vBulkJVDeleteParam, string vIUACT)
        {
            string mstrsaveinfo = string.Empty;
            mstrsaveinfo = new BulkJVDeleteDAL(CurrUserObj).SaveDeleteBulkImport(vBulkJVDeleteParam, vIUACT);
            return mstrsaveinfo;
        }

        public string SaveCashBankDelete(BulkJVDeleteParam vBulkJVDeleteParam, string vIUACT)
        {
            string mstrsaveinfo = string.Empty;
            mstrsaveinfo = new BulkJVDeleteDAL(CurrUserObj).SaveCashBankDelete(vBulkJVDeleteParam, vIUACT);
            return mstrsaveinfo;
        }

        private List<BulkJVDeleteSC> FillList(DbDataReader vReader)
        {
            List<BulkJVDeleteSC> li = null;
            // An empty result yields null, not an empty list, so callers see null for no rows.
            if (!vReader.HasRows)
                return null;
            // ToList reads every row now, inside the callback, instead of deferring the reads
            // until the list is used.
            li = (from dr in vReader.Cast<DbDataRecord>()
                  select new BulkJVDeleteSC()
                  {
                      CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                      CJOURNALDEBITCREDIT = ReaderHelper.GetString(dr, "CJOURNALDEBITCREDIT"),
                      CJOURNALDESCRIPTION = ReaderHelper.GetString(dr, "CJOURNALDESCRIPTION"),
                      CJOURNALVOUCHER = ReaderHelper.GetString(dr, "CJOURNALVOUCHER"),
                      JOURNALDATETIME = ReaderHelper.GetDateTime(dr, "TJOURNALDATETIME"),
                      NJOURNALCREDIT = ReaderHelper.GetDouble(dr, "NJOURNALCREDIT"),
                      NJOURNALDEBIT = ReaderHelper.GetDouble(dr, "NJOURNALDEBIT"),
                  }).ToList();
            return li;
        }

        private List<BulkJVDeleteSC> FillCashBankList(DbDataReader vReader)
        {
            string[] mColumns;
            List<BulkJVDeleteSC> li = null;
            if (!vReader.HasRows)
                return null;
            // Column names are read once per result and shared by every TryGet call below;
            // CACCOUNTCODE alone uses the plain GetString.
            mColumns = ReaderHelper.GetColumnNames(vReader);
            li = (from dr in vReader.Cast<DbDataRecord>()
                  select new BulkJVDeleteSC()
                  {
                      CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                      CJOURNALDEBITCREDIT = ReaderHelper.TryGetString(dr, "CJOURNALDEBITCREDIT",mColumns),
                      CJOURNALDESCRIPTION = ReaderHelper.TryGetString(dr, "CJOURNALDESCRIPTION",mColumns),
                      CJOURNALVOUCHER = ReaderHelper.TryGetString(dr, "CJOURNALVOUCHER",mColumns),
                      NJOURNALCREDIT = ReaderHelper.TryGetDouble(dr, "NJOURNALCREDIT",mColumns),
                      NJOURNALDEBIT = ReaderHelper.TryGetDouble(dr, "NJOURNALDEBIT",mColumns),
                      CBANKCODE = ReaderHelper.TryGetString(dr, "CBANKCODE", mColumns),
                      CRECEIPTCHEQUENO = ReaderHelper.TryGetString(dr, "CRECEIPTCHEQUENO", mColumns),
                      CBANKACCOUNTNUMBER = ReaderHelper.TryGetString(dr, "CBANKACCOUNTNUMBER", mColumns)
                  }).ToList();
            return li;
        }
    }
}
