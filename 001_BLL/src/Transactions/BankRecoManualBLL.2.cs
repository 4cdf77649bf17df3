/*
 * Serves the manual bank reconciliation screen through BankRecoManualDAL. It loads bank,
 * reconciliation option and month lists, and it loads the ledger entries of a chosen bank with its
 * opening, closing and running balances. It also passes an uploaded file to the data layer for
 * saving. Balances come back through out parameters, while the entries are mapped by FillGrid and
 * returned serialized in a ListContainer. The only state kept is the user from the constructor,
 * which each call hands to a new DAL object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL;
using static DAL.DALBase;
using DAL.Transactions;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Utilities;

namespace BLL.Transactions
{
    public sealed class BankRecoManualBLL
    {
        /// <summary>
        /// Store CurrUserObj
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructor which initial properties for BLL
        /// </summary>
        /// <param name="vCurrUserObj">store current application user</param>
        public BankRecoManualBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// method to GetListForManualBankReco
        /// </summary>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetListForManualBankReco(BankRecoManualParamSC vBankRecoManualParamSC)
        {
            BankRecoManualDAL mBankrecoDAL = null;
            ServiceResponse response = null;
            ListContainer mListContainer = null;
            DataSet mDataSet = null;

            mBankrecoDAL = new BankRecoManualDAL(CurrUserObj);
            mListContainer = new ListContainer();
            // The manual DAL exposes this query under the name GetListForBankReco. A null result
            // is reported as "No Data Found" before any table is read.
            mDataSet = mBankrecoDAL.GetListForBankReco(vBankRecoManualParamSC);
            if (mDataSet == null)
                DALException.SendMessage("No Data Found");
            // Three lists are added in order: bank accounts with code passed before name, then
            // reconciliation options, then months from TblMonth keyed by curmonth.
            ComboBoxSource bankLst = BLLHelper.FillComboBoxSource(mDataSet.Tables["tblcdslbank"], "caccountcode", "caccountname");
            mListContainer.Add(bankLst);

            bankLst = BLLHelper.FillComboBoxSource(mDataSet.Tables["TblRecoOption"], "ccatdesc", "RecoStatus");
            mListContainer.Add(bankLst);
            bankLst = BLLHelper.FillComboBoxSource(mDataSet.Tables["TblMonth"], "ccatdesc", "curmonth");
            mListContainer.Add(bankLst);

            response = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return response;
        }

        /// <summary>
        /// method to GetDataForManualBankReco
        /// </summary>
        /// <param name="vBankRecoManualParamSC"></param>
        /// <returns></returns>
        public ServiceResponse GetDataForManualBankReco(BankRecoManualParamSC vBankRecoManualParamSC, out double OpBal, out double CloseBal, out double RunBal)
        {
            List<BankRecoManualSC> lstBanks = null;//to collect bank information
            BankRecoManualDAL mBankreco = null;
            ServiceResponse response = null;
            ListContainer mListContainer = null;
            DataSet mDataSet = null;

            mBankreco = new BankRecoManualDAL(CurrUserObj);
            mListContainer = new ListContainer();
            mDataSet = mBankreco.GetDataForManualBankReco(vBankRecoManualParamSC);
            if (string.IsNullOrEmpty(Convert.ToString(mDataSet.Tables["TblOpBal"].Rows[0][0])))
            {
                OpBal = 0.00;
            }
            else
            {
                OpBal = Convert.ToDouble(mDataSet.Tables["TblOpBal"].Rows[0][0]);
            }

            if (string.IsNullOrEmpty(Convert.ToString(mDataSet.Tables["TblClBal"].Rows[0][0])))
            {
                CloseBal = 0.00;
            }
            else
            {
                CloseBal = Convert.ToDouble(mDataSet.Tables["TblClBal"].Rows[0][0]);
            }

            if (string.IsNullOrEmpty(Convert.ToString(mDataSet.Tables["TblRunBal"].Rows[0][0])))
            {
                RunBal = 0.00;
            }
            else
            {
                RunBal = Convert.ToDouble(mDataSet.Tables["TblRunBal"].Rows[0][0]);
            }
            // FillGrid runs before the row check, and for an empty TblMain it returns an empty
            // list; the check below decides the "not found" case.
            lstBanks = FillGrid(mDataSet);
            if (mDataSet.Tables["TblMain"].Rows.Count == 0)
                DALException.SendMessage("No Data Found");
            // The container holds a single collection with just the entry list, while the three
            // balances travel separately in the out parameters.
            mListContainer.AddCollection(new object[] { lstBanks });
            response = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return response;
        }

        /// <summary>
        /// method to SaveManualReco
        /// </summary>
        /// <returns>SaveManualReco</returns>
        public string SaveManualReco(int vInFirmNumber, string vIUAct,string vFileName, string vFileDirectory)
        {
            string strReturn = string.Empty;
            
            // Only one file is handled here: its name is replaced by the GenerateCSVFile result
            // before the DAL save, and the DAL's string comes back unchanged.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            strReturn = (new BankRecoManualDAL(CurrUserObj)).SaveManualReco(vInFirmNumber, vIUAct, vFileName, vFileDirectory);
            return strReturn;
        }

        /// <summary>
        /// method to FillGrid
        /// </summary>
        /// <returns>FillGrid</returns>
        private List<BankRecoManualSC> FillGrid(DataSet mDataSet)
        {
            List<BankRecoManualSC> lstReturn = null;

            if (mDataSet == null || mDataSet.Tables.Count == 0)
                return null;

            // Each TblMain row becomes one grid line. CBANKRECODATE and COLDDATE are kept as
            // strings, so DVALUEDATE holds the text from the data set rather than a parsed date.
            // The cheque number comes from CCHQNO, and NORDERENTRYNUMBER and NENTRYNUMBER are read
            // as 32-bit integers.
            lstReturn = (from DataRow dr in mDataSet.Tables["TblMain"].Rows
                         select new BankRecoManualSC
                         {
                             DDATE = BLLConverter.GetDateTime(dr, "DCASHBANKDATE"),
                             CVOUCHER = BLLConverter.GetString(dr, "CVOUCHERNUMBER"),
                             CACCTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                             CACCTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                             CCHEQUE = BLLConverter.GetString(dr, "CCHQNO"),
                             CDESCRIPTION = BLLConverter.GetString(dr, "CENTRYDESCRIPTION"),
                             CRECEIPT = BLLConverter.GetDouble(dr, "NCREDITAMOUNT"),
                             CPAYMENT = BLLConverter.GetDouble(dr, "NDEBITAMOUNT"),
                             DVALUEDATE = BLLConverter.GetString(dr, "CBANKRECODATE"),
                             CCOL10 = BLLConverter.GetString(dr, "CCOL10"),
                             NORDERENTRYNUMBER = BLLConverter.GetInt32(dr, "NORDERENTRYNUMBER"),
                             CFINANCIALYEAR = BLLConverter.GetString(dr, "CFINANCIALYEAR"),
                             COLDDATE = BLLConverter.GetString(dr, "COLDDATE"),
                             NENTRYNUMBER = BLLConverter.GetInt32(dr, "NENTRYNUMBER"),

                         }).ToList();
            return lstReturn;
        }
    }
}
