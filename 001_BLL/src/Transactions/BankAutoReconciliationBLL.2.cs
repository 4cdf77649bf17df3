/*
 * Serves the automatic bank reconciliation screen. One call loads the bank account and
 * reconciliation option lists. Another loads bank statement lines together with the ledger's cash
 * and bank entries. A third hands two uploaded files to the data layer for saving. Each call
 * builds a new BankRecoDAL from the user given to the constructor, and that user is the only state
 * the class keeps. Read results are turned into model lists by two private mappers, packed into a
 * ListContainer and serialized with BLLCompressor into the ServiceResponse returned to the caller.
 */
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
    /// <summary>
    /// Holds only the current user, so one instance can serve repeated calls without carrying data
    /// from one call to the next.
    /// </summary>
    public sealed class BankAutoReconciliationBLL
    {
        /// <summary>
        /// Store CurrUserObj
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructor which initial properties for BLL
        /// </summary>
        /// <param name="vCurrUserObj">store current application user</param>
        public BankAutoReconciliationBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// method to GetListForBankReco
        /// </summary>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetListForBankReco(BankRecoParamSC vBankRecoParamSC)
        {
            BankRecoDAL mBankrecoDAL = null;
            ServiceResponse response = null;
            ListContainer mListContainer = null;
            DataSet mDataSet = null;

            mBankrecoDAL = new BankRecoDAL(CurrUserObj);
            mListContainer = new ListContainer();
            // A null data set is reported as "No Data Found" before the two named tables are read.
            mDataSet = mBankrecoDAL.GetListForBankReco(vBankRecoParamSC);
            if (mDataSet == null)
                DALException.SendMessage("No Data Found");
            // Bank accounts come from table tblcdslbank with caccountname passed before
            // caccountcode, whereas the manual reconciliation screen passes the same two columns
            // in the opposite order.
            ComboBoxSource bankLst = BLLHelper.FillComboBoxSource(mDataSet.Tables["tblcdslbank"], "caccountname", "caccountcode");
            mListContainer.Add(bankLst);

            // The reconciliation option list is added after the bank list, so the container
            // receives the banks first and the options second.
            bankLst = BLLHelper.FillComboBoxSource(mDataSet.Tables["TblRecoOption"], "ccatdesc", "RecoStatus");
            mListContainer.Add(bankLst);

            response = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return response;
        }

        /// <summary>
        /// method to GetDataForAutoBankReco
        /// </summary>
        /// <param name="vBankRecoParamSC"></param>
        /// <returns></returns>
        public ServiceResponse GetDataForAutoBankReco(BankRecoParamSC vBankRecoParamSC)
        {
            List<BankStatementDetailsParamSC> lstBanks = null;//to collect bank information
            List<CashBankDetailsParamSC> lstCashbank = null;//to collect Cash and bank statements
            BankRecoDAL mBankreco = null;
            ServiceResponse response = null;
            ListContainer mListContainer = null;
            DataSet mDataSet = null;

            mBankreco = new BankRecoDAL(CurrUserObj);
            mListContainer = new ListContainer();
            mDataSet = mBankreco.GetDataForAutoBankReco(vBankRecoParamSC);
            // Both mappers return null when the data set is null or has no tables, and then the
            // test below reports that no statement was found.
            lstBanks = FillBankStatement(mDataSet);
            // The cash and bank list is not checked, so it may be null or empty while statements
            // exist and it is still sent.
            lstCashbank = FillCashBankDetails(mDataSet);
            // Only the statement list decides the "not found" case, which covers both a null
            // result from the mapper and a table with no rows.
            if (lstBanks == null || lstBanks.Count == 0)
                DALException.SendMessage("Bank Statement Details Not Found");
            // Both lists go in as one collection, with statements first and ledger entries second.
            mListContainer.AddCollection(new object[] { lstBanks, lstCashbank });
            response = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return response;
        }

        /// <summary>
        /// method to SaveBankAutoReco
        /// </summary>
        /// <returns>SaveBankAutoReco</returns>
        public string SaveBankAutoReco(int vInFirmNumber, string vIUCACT, string vICFileName1, string vICFileName2, string vICFileDirectory, string vICurrentYear)
        {
            string strReturn = string.Empty;
            
            // Each file name is replaced by what UploadFileBLL.GenerateCSVFile returns, so the
            // data layer receives the converted names rather than the ones the caller passed. Firm
            // number, account, directory and year pass through unchanged, and the DAL's string
            // result is returned as is.
            vICFileName1 = UploadFileBLL.GenerateCSVFile(vICFileName1);
            vICFileName2 = UploadFileBLL.GenerateCSVFile(vICFileName2);
            strReturn = (new BankRecoDAL(CurrUserObj)).SaveBankAutoReco(vInFirmNumber, vIUCACT, vICFileName1, vICFileName2, vICFileDirectory, vICurrentYear);
            return strReturn;
        }

        /// <summary>
        /// method to FillBankStatement
        /// </summary>
        /// <returns>FillBankStatement</returns>
        private List<BankStatementDetailsParamSC> FillBankStatement(DataSet mDataSet)
        {
            List<BankStatementDetailsParamSC> lstReturn = null;

            if (mDataSet == null || mDataSet.Tables.Count == 0)
                return null;

            // Rows of TBLCDSLBANKSTMTQuery map one to one into statement objects, and an existing
            // but empty table yields an empty list, not null. NENTRYNUMBER feeds both NBANKENTRYNO
            // and NBANKCOL1, and CVOUCHERNUMBER feeds both CBANKVOUCHERNO and CBANKCOL2, so each
            // pair starts out equal.
            lstReturn = (from DataRow dr in mDataSet.Tables["TBLCDSLBANKSTMTQuery"].Rows
                         select new BankStatementDetailsParamSC
                         {
                             // The entry number is read with the nullable 64-bit getter, while
                             // NBANKRECO and NCOL further down use the non-nullable GetInt64.
                             NBANKENTRYNO = BLLConverter.GetNullableInt64(dr, "NENTRYNUMBER"),
                             DBANKTRANDATE = BLLConverter.GetDateTime(dr, "DTRANDATE"),
                             DVALUEDATE = BLLConverter.GetDateTime(dr, "DVALUEDATE"),
                             CBANKCHEQUENO = BLLConverter.GetString(dr, "CCHEQUENO"),
                             CBANKPARTICULARS = BLLConverter.GetString(dr, "CPARTICULARS"),
                             NBANKCREDITAMT = BLLConverter.GetDouble(dr, "NCREDITAMOUNT"),
                             NBANKDEBITAMT = BLLConverter.GetDouble(dr, "NDEBITAMOUNT"),
                             CBANKACCTNO = BLLConverter.GetString(dr, "CACCOUNTNUMBER"),
                             CBANKVOUCHERNO = BLLConverter.GetString(dr, "CVOUCHERNUMBER"),
                             NBANKRECO = BLLConverter.GetInt64(dr, "NBANKRECO"),
                             CCOMPAREAMT = BLLConverter.GetString(dr, "CCOMPAREAMT"),
                             CBANKFINYEAR = BLLConverter.GetString(dr, "CFINANCIALYEAR"),
                             CBANKUPD = BLLConverter.GetString(dr, "CUPD"),
                             NBANKCOMPAMT = BLLConverter.GetDouble(dr, "NCOMPAMT"),
                             NBANKCOL = BLLConverter.GetInt64(dr, "NCOL"),
                             NBANKCOL1 = BLLConverter.GetNullableInt64(dr, "NENTRYNUMBER"),
                             CBANKCOL2 =BLLConverter.GetString(dr,"CVOUCHERNUMBER"),
                         }).ToList();
            return lstReturn;
        }

        /// <summary>
        /// method to FillCashBankDetails
        /// </summary>
        /// <returns>FillCashBankDetails</returns>
        private List<CashBankDetailsParamSC> FillCashBankDetails(DataSet mDataSet)
        {
            List<CashBankDetailsParamSC> lstReturn = null;

            if (mDataSet == null || mDataSet.Tables.Count == 0)
                return null;

            // Reads tblCashbankQuery from the same data set as the statement mapper, and an empty
            // table again gives an empty list. The cash side reads its compare text from CCOMPARE,
            // where the statement side reads CCOMPAREAMT, and it reads NCOL with GetInt16 rather
            // than GetInt64.
            lstReturn = (from DataRow dr in mDataSet.Tables["tblCashbankQuery"].Rows
                         select new CashBankDetailsParamSC
                         {
                             // NENTRYNUMBER is copied into both NENTRYNUMBER and NCASHCOL1,
                             // CVOUCHERNUMBER into both CVOUCHERNUMBER and CCASHCOL2, and
                             // CFINANCIALYEAR into both CCASHFINANCIALYEAR and Cfinanceyear.
                             NENTRYNUMBER = BLLConverter.GetNullableInt64(dr, "NENTRYNUMBER"),
                             CVOUCHERNUMBER = BLLConverter.GetString(dr, "CVOUCHERNUMBER"),
                             DCASHBANKDATE = BLLConverter.GetDateTime(dr, "DCASHBANKDATE"),
                             CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                             CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                             CCHEQUENUMBER = BLLConverter.GetString(dr, "CCHEQUENUMBER"),
                             CENTRYDESCRIPTION = BLLConverter.GetString(dr, "CENTRYDESCRIPTION"),
                             NCREDITAMOUNT = BLLConverter.GetDouble(dr, "NCREDITAMOUNT"),
                             NDEBITAMOUNT = BLLConverter.GetDouble(dr, "NDEBITAMOUNT"),
                             CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                             NCASHBANKRECO = BLLConverter.GetInt64(dr, "NBANKRECO"),
                             CCASHCOMPARE = BLLConverter.GetString(dr, "CCOMPARE"),
                             CCASHFINANCIALYEAR = BLLConverter.GetString(dr, "CFINANCIALYEAR"),
                             CCASHUPD = BLLConverter.GetString(dr, "CUPD"),
                             NCASHCOMPAMT = BLLConverter.GetDouble(dr, "NCOMPAMT"),
                             NCASHCOL = BLLConverter.GetInt16(dr, "NCOL"),
                             NCASHCOL1 =BLLConverter.GetNullableInt64(dr,"NENTRYNUMBER"),
                             CCASHCOL2 =BLLConverter.GetString(dr,"CVOUCHERNUMBER"),
                             Cfinanceyear =BLLConverter.GetString(dr,"CFINANCIALYEAR"),
                             
                         }).ToList();
            return lstReturn;
        }
    }
}
