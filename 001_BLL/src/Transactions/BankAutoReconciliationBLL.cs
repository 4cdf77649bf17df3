/*
 * Drives automatic bank reconciliation in three separate calls: loading the combo-box choices,
 * loading the uploaded bank statement beside the cash-bank book, and saving. Each call builds a
 * BankRecoDAL for the user given to the constructor. The lookup and data calls pack their results
 * into a ListContainer and compress it with BLLCompressor. The save call instead passes both file
 * names through UploadFileBLL.GenerateCSVFile and returns the DAL's string. Both Fill helpers read
 * named tables from the same DataSet, so they need tblBankstmtQuery and tblCashbankQuery to come
 * back together.
 */
#region USING DIRECTIVES

using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using AppConstants;
using Model;
using Model.Transactions;

#endregion

namespace BLL.Transactions
{
    /// <summary>
    /// Business Layer for Auto Bank Reco Module
    /// </summary>
    public sealed class BankAutoReconciliationBLL
    {
        /// <summary>
        /// User object passed to every BankRecoDAL this class creates; it is set only in the
        /// constructor.
        /// </summary>
        private Model.Authentication.UserSC currUserObj;

        private Model.Authentication.UserSC CurrUserObj
        {
            get { return currUserObj; }
            set { currUserObj = value; }
        }//CurrUserObj

        #region CONSTRUCTOR
        /// <summary>
        /// Constructor for BLL
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public BankAutoReconciliationBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }//BankAutoReconciliationBLL()
        #endregion

        /// <summary>
        /// Method to Get All List for Bank Reco Info
        /// </summary>
        /// <param name="vBankRecoParamSC"></param>
        /// <returns></returns>
        public ServiceResponse GetListForBankReco(Model.Transactions.BankRecoParamSC vBankRecoParamSC)
        {
            List<Model.Transactions.BankRecoParamSC> mBankRecoParamSC = null;
            DAL.Transactions.BankRecoDAL mBankRecoDAL = null;
            ServiceResponse rServiceResponse = null;
            ListContainer mListContainer = null;
            DataSet mDataSet = null;

            // A new DAL instance is built per request; nothing is cached between calls.
            mBankRecoDAL = new DAL.Transactions.BankRecoDAL(CurrUserObj);
            mListContainer = new ListContainer();

            mDataSet = mBankRecoDAL.GetListForBankReco(vBankRecoParamSC);

            // When the DAL returns no DataSet, a "No Data Found" message is sent before the combo
            // sources are read.
            if (mDataSet == null)
                DAL.DALException.SendMessage("No Data Found");

            //Combo Box Source
            {
                ComboBoxSource BankComboBoxSource = null;

                // Bank accounts come from TblBank with caccountname passed first and caccountcode
                // second; the manual screen passes these two columns in the reverse order.
                BankComboBoxSource = BLLHelper.FillComboBoxSource(mDataSet.Tables["TblBank"], "caccountname", "caccountcode");
                mListContainer.Add(BankComboBoxSource);

                // Reconciliation status options come from TblRecoOption. The same local is reused,
                // and each source is added right after it is built, so the container holds the
                // bank list first and the status list second.
                BankComboBoxSource = BLLHelper.FillComboBoxSource(mDataSet.Tables["TblRecoOption"], "ccatdesc", "RecoStatus");
                mListContainer.Add(BankComboBoxSource);
            }

            rServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return rServiceResponse;
        }//GetListForBankReco()


        /// <summary>
        /// Method to Get Data for Auto Bank Reco - Source File
        /// </summary>
        /// <param name="vBankRecoParamSC"></param>
        /// <returns></returns>
        public ServiceResponse GetDataForAutoBankReco(Model.Transactions.BankRecoParamSC vBankRecoParamSC)
        {
            List<BankStatementDetailsParamSC> mBankStatementDetailsParamSC = null;
            List<CashBankDetailsParamSC> mCashBankDetailsParamSC = null;
            DAL.Transactions.BankRecoDAL mBankRecoDAL = null;
            ServiceResponse rServiceResponse = null;
            ListContainer mListContainer = null;
            DataSet mDataSet = null;

            mBankRecoDAL = new DAL.Transactions.BankRecoDAL(CurrUserObj);
            mListContainer = new ListContainer();

            // A single DAL call returns both the statement and the book tables, and both Fill
            // helpers read from this one DataSet.
            mDataSet = mBankRecoDAL.GetDataForAutoBankReco(vBankRecoParamSC);
            mBankStatementDetailsParamSC = FillBankStatement(mDataSet);
            mCashBankDetailsParamSC = FillCashBankDetails(mDataSet);


            // Only a missing or empty bank statement triggers the message; an empty cash-bank list
            // is still sent on.
            if (mBankStatementDetailsParamSC == null || mBankStatementDetailsParamSC.Count == 0)
                DAL.DALException.SendMessage("Bank Statement Details Not Found");

            // Statement rows go in first and book rows second, in one AddCollection call.
            mListContainer.AddCollection(mBankStatementDetailsParamSC, mCashBankDetailsParamSC);
            rServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return rServiceResponse;
        }//GetDataForAutoBankReco()


        /// <summary>
        /// Method to Save Auto Bank Reco 
        /// </summary>
        /// <param name="vInFirmNumber"></param>
        /// <param name="vIUCACT"></param>
        /// <param name="vICFileName1"></param>
        /// <param name="vICFileName2"></param>
        /// <param name="vICFileDirectory"></param>
        /// <param name="vICurrentYear"></param>
        /// <returns></returns>
        public string SaveBankAutoReco(int vInFirmNumber, string vIUCACT, string vICFileName1, string vICFileName2, string vICFileDirectory, string vICurrentYear)
        {
            string rXMLReturn = string.Empty;

            // Each name is replaced by the string GenerateCSVFile returns, and the DAL receives
            // those results instead of the names as passed in.
            vICFileName1 = UploadFileBLL.GenerateCSVFile(vICFileName1);
            vICFileName2 = UploadFileBLL.GenerateCSVFile(vICFileName2);

            // The DAL's string is returned as is, without wrapping in a ServiceResponse or
            // compressing.
            rXMLReturn = new DAL.Transactions.BankRecoDAL(CurrUserObj).SaveBankAutoReco(vInFirmNumber, vIUCACT, vICFileName1, vICFileName2, vICFileDirectory, vICurrentYear);
            return rXMLReturn;
        }//SaveBankAutoReco()


        /// <summary>
        /// Method to fill Bank Statement List
        /// </summary>
        /// <param name="mDataSet"></param>
        /// <returns></returns>
        private List<BankStatementDetailsParamSC> FillBankStatement(DataSet mDataSet)
        {
            List<BankStatementDetailsParamSC> rBankStatementDetailsParamSCList = null;

            // A null DataSet, or one with no tables, gives null. Once any table exists,
            // tblBankstmtQuery must be among them, because its Rows is read directly.
            if (mDataSet == null || mDataSet.Tables.Count == 0)
            {
                return null;
            }

            // Statement columns are mapped onto BANK-prefixed fields. The cash-bank mapping below
            // reads many of the same column names into CASH-prefixed or unprefixed fields.
            rBankStatementDetailsParamSCList = (from dr in mDataSet.Tables["tblBankstmtQuery"].Rows.Cast<DataRow>()
                                                select new BankStatementDetailsParamSC()
                                                {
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
                                                    CBANKCOL2 = BLLConverter.GetString(dr, "CVOUCHERNUMBER"),

                                                }).ToList();
            return rBankStatementDetailsParamSCList;
        }//FillBankStatement()


        /// <summary>
        /// Method to fill Cash Bank Details List
        /// </summary>
        /// <param name="mDataSet"></param>
        /// <returns></returns>
        private List<CashBankDetailsParamSC> FillCashBankDetails(DataSet mDataSet)
        {
            List<CashBankDetailsParamSC> rCashBankDetailsSCList = null;

            // Same rule as FillBankStatement: no DataSet or no tables gives null, otherwise
            // tblCashbankQuery must exist.
            if (mDataSet == null || mDataSet.Tables.Count == 0)
            {
                return null;
            }

            // One CashBankDetailsParamSC is built per cash-bank book row, and ToList reads them
            // all before the method returns.
            rCashBankDetailsSCList = (from dr in mDataSet.Tables["tblCashbankQuery"].Rows.Cast<DataRow>()
                                      select new CashBankDetailsParamSC()
                                      {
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
                                          NCASHCOL1 = BLLConverter.GetNullableInt64(dr, "NENTRYNUMBER"),
                                          CCASHCOL2 = BLLConverter.GetString(dr, "CVOUCHERNUMBER"),
                                          Cfinanceyear = BLLConverter.GetString(dr, "CFINANCIALYEAR")
                                      }).ToList();
            return rCashBankDetailsSCList;
        }//FillCashBankDetails()

    }//class BankAutoReconciliationBLL
}//BLL.Transactions
