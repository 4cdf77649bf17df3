/*
 * Serves a bank-entry deletion screen. It loads a list of accounts for a selector, loads entries
 * for a firm, bank and date range, and forwards a delete request. Each of these goes through a new
 * BankDeleteDAL built with the stored user. Read results are mapped from DataTables into model
 * objects, wrapped in a ListContainer and serialized with BLLCompressor, while the delete returns
 * the DAL's string result unchanged. No state is shared between calls beyond the user object set
 * in the constructor.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL.AddOnUtility;
using static DAL.DALBase;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;

namespace BLL.AddOnUtility
{
    public sealed class BankDeleteBLL
    {
        #region Properties

        /// <summary>
        /// User passed to every BankDeleteDAL this class creates; it is set once by the
        /// constructor.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public BankDeleteBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        public ServiceResponse GetCBList(long vFirmnumber)
        {
            ServiceResponse mResponse = null;
            DAL.AddOnUtility.BankDeleteDAL mDAL = null;
            ListContainer mListResponse = null;
            DataTable dr = null;
            mListResponse = new ListContainer();
            mDAL = new DAL.AddOnUtility.BankDeleteDAL(CurrUserObj);
            dr = mDAL.GetCBList(vFirmnumber);
            // Account rows become combo items built from the caccountname and caccountcode
            // columns.
            ComboBoxSource mComboBoxSource = BLLHelper.FillComboBoxSource(dr, "caccountname", "caccountcode");
            if (dr == null) DAL.DALException.SendMessage("No Data Found");
            mListResponse.Add(mComboBoxSource);
            mResponse = BLLCompressor.Serialize(ref mListResponse);

            return mResponse;
        }

        public ServiceResponse GetData(long vFirmnumber, System.DateTime vFromdate, System.DateTime vTodate, string vBankCode, bool IsUnRecoOnly)
        {
            ServiceResponse mResponse = null;
            DAL.AddOnUtility.BankDeleteDAL mDAL = null;
            List<BankDeleteDetailsSC> list = null;
            ListContainer mListResponse = null;
            DataTable dr = null;
            mDAL = new DAL.AddOnUtility.BankDeleteDAL(CurrUserObj);

            mListResponse = new ListContainer();
            // IsUnRecoOnly is handed to the DAL unchanged, so any filtering on it happens there.
            dr = mDAL.GetData(vFirmnumber, vFromdate, vTodate, vBankCode, IsUnRecoOnly);
            list = FillBankDeleteGrid(dr);
            mListResponse.Add(list);
            if (dr == null || dr.Rows.Count == 0) DAL.DALException.SendMessage("No Data Found");
            mResponse = BLLCompressor.Serialize(ref mListResponse);
            return mResponse;
        }

        public string DeleteData(long vFirmNumber, string vIUCAct,string vICBankCode,string vIBUNRECOONLY, string vIDStartDate, string vIDEndDate)
        {
            string mResult = string.Empty;
            // The flags and dates arrive here as strings and are passed through to the DAL without
            // parsing or checks.
            mResult = new DAL.AddOnUtility.BankDeleteDAL(CurrUserObj).DeleteData(vFirmNumber, vIUCAct,vICBankCode, vIBUNRECOONLY, vIDStartDate,  vIDEndDate);
            return mResult;
        }

        private static List<BankDeleteDetailsSC> FillBankDeleteGrid(DataTable mDataTable)
        {
            List<BankDeleteDetailsSC> list = null;
            // An empty table gives null, not an empty list, so callers receive null when no
            // entries match.
            if (mDataTable.Rows.Count == 0) return null;
            // Column names differ from property names: for example, NENTRYNUMBER fills NENTRYNO
            // and DTRANDATE fills DENTRYDATE. Only DCASHBANKDATE is read as a nullable date.
            list = mDataTable.Rows.Cast<DataRow>().Select(dr => new BankDeleteDetailsSC
            {
                NENTRYNO = BLLConverter.GetInt32(dr, "NENTRYNUMBER"),
                DENTRYDATE = BLLConverter.GetDateTime(dr, "DTRANDATE"),
                DVALUEDATE = BLLConverter.GetDateTime(dr, "DVALUEDATE"),
                CVOUCHERNO = BLLConverter.GetString(dr, "CVOUCHERNUMBER"),
                CFINANCIALYEAR = BLLConverter.GetString(dr, "CFINANCIALYEAR"),
                DDATE = BLLConverter.GetNullableDateTime(dr, "DCASHBANKDATE"),
            }).ToList();
            return list;
        }
    }
}
