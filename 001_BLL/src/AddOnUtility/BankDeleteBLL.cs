/*
 * Backs a bank entry deletion screen. It lists a firm's cash/bank accounts as combo box items,
 * fetches entries for a firm, date range and bank code (optionally unreconciled only), and passes
 * a delete request straight to the DAL. The read methods wrap their result in a ListContainer
 * compressed into a ServiceResponse, while the delete returns the DAL's string unchanged. Each
 * call builds a new BankDeleteDAL from the user given to the constructor.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using Model;
using Model.AddOnUtility;
using DAL;
using DAL.AddOnUtility;
using DAL.DALBase;

using Model.Authentication;

namespace BLL.AddOnUtility
{

    public sealed class BankDeleteBLL
    {

        private UserSC CurrUserObj { get; set; }

        public BankDeleteBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetCBList(long vFirmnumber)
        {
            ServiceResponse result = null;
            BankDeleteDAL mBankDeleteDAL = null;
            List<BankDeleteSC> mBankDeleteSCList = null;
            ListContainer mListConatainer = null;
            DataTable mDataTable = null;

            mListConatainer = new ListContainer();
            mBankDeleteDAL = new BankDeleteDAL(CurrUserObj);
            mDataTable = mBankDeleteDAL.GetCBList(vFirmnumber);
            ComboBoxSource CBComboBox = BLLHelper.FillComboBoxSource(mDataTable, "caccountname", "caccountcode");
            if (mDataTable == null) DALException.SendMessage("No Data Found");
            mListConatainer.Add(CBComboBox);
            result = BLLCompressor.Serialize<ListContainer>(ref mListConatainer);

            return result;
        }

        /// <summary>
        /// IsUnRecoOnly is forwarded to the DAL together with the date range and bank code. The
        /// container always holds exactly one entry, and that entry is null when the table has no
        /// rows.
        /// </summary>
        public ServiceResponse GetData(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBankCode, bool IsUnRecoOnly)
        {
            ServiceResponse result = null;
            BankDeleteDAL mBankDeleteDAL = null;
            List<BankDeleteDetailsSC> mBankDeleteSCList = null;
            ListContainer mListConatainer = null;
            DataTable mDataTable = null;

            mBankDeleteDAL = new BankDeleteDAL(CurrUserObj);
            mListConatainer = new ListContainer();
            mDataTable = mBankDeleteDAL.GetData(vFirmnumber, vFromdate, vTodate, vBankCode, IsUnRecoOnly);
            mBankDeleteSCList = FillBankDeleteGrid(mDataTable);
            mListConatainer.Add(mBankDeleteSCList);

            if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data Found");
            result = BLLCompressor.Serialize<ListContainer>(ref mListConatainer);

            return result;
        }

        /// <summary>
        /// All filter values arrive as strings, dates included, and are passed on unparsed along
        /// with vIUCAct. The return value is whatever string the DAL produces.
        /// </summary>
        public string DeleteData(long vFirmNumber, string vIUCAct, string vICBankCode, string vIBUNRECOONLY, string vIDStartDate, string vIDEndDate)
        {
            string result = string.Empty;
            BankDeleteDAL mBankDeleteDAL = null;

            mBankDeleteDAL = new BankDeleteDAL(CurrUserObj);
            result = mBankDeleteDAL.DeleteData(vFirmNumber, vIUCAct, vICBankCode, vIBUNRECOONLY, vIDStartDate, vIDEndDate);
            return result;
        }

        #region "Mapping"

        /// <summary>
        /// Maps each row to a grid item, renaming NENTRYNUMBER, DTRANDATE and CVOUCHERNUMBER to the
        /// model's NENTRYNO, DENTRYDATE and CVOUCHERNO. Returns null, not an empty list, for a
        /// table with no rows.
        /// </summary>
        private static List<BankDeleteDetailsSC> FillBankDeleteGrid(DataTable mDataTable)
        {
            List<Model.AddOnUtility.BankDeleteDetailsSC> response = null;
            if (mDataTable.Rows.Count == 0)
                return null;

            response = (from dr in mDataTable.Rows.Cast<DataRow>()
                        select new Model.AddOnUtility.BankDeleteDetailsSC
                        {
                            NENTRYNO = BLLConverter.GetInt32(dr, "NENTRYNUMBER"),
                            DENTRYDATE = BLLConverter.GetDateTime(dr, "DTRANDATE"),
                            DVALUEDATE = BLLConverter.GetDateTime(dr, "DVALUEDATE"),
                            CVOUCHERNO = BLLConverter.GetString(dr, "CVOUCHERNUMBER"),
                            CFINANCIALYEAR = BLLConverter.GetString(dr, "CFINANCIALYEAR"),
                            DDATE = BLLConverter.GetNullableDateTime(dr, "DCASHBANKDATE"),
                        })
                .ToList();
            return response;
        }

        #endregion
    }
}
