/*
 * Drives manual bank reconciliation: loading the combo-box choices, loading the grid of cash-bank
 * entries with opening, closing and running balances, and saving. Each call builds a
 * BankRecoManualDAL for the user given to the constructor. The lookup and grid calls return a
 * compressed ListContainer. The grid call also hands back the three balances through out
 * parameters, and the save call converts its file name with UploadFileBLL.GenerateCSVFile before
 * passing it to the DAL.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using AppConstants;
using Model;
using Model.Transactions;

#endregion

namespace BLL.Transactions
{
    /// <summary>
    /// Business Layer for Manual Bank Reco Module
    /// </summary>
    public sealed class BankRecoManualBLL
    {
        /// <summary>
        /// User object given to every BankRecoManualDAL this class creates; it is set only in the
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
        public BankRecoManualBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }//BankRecoManualBLL()
        #endregion

        /// <summary>
        /// Method to Get All List for Bank Reco Info
        /// </summary>
        /// <param name="vBankRecoManualParamSC"></param>
        /// <returns></returns>
        public ServiceResponse GetListForManualBankReco(Model.Transactions.BankRecoManualParamSC vBankRecoManualParamSC)
        {
            List<Model.Transactions.BankRecoManualParamSC> mBankRecoManualParamSC = null;
            DAL.Transactions.BankRecoManualDAL mBankRecoManualDAL = null;
            ServiceResponse rServiceResponse = null;
            ListContainer mListContainer = null;
            DataSet mDataSet = null;

            mBankRecoManualDAL = new DAL.Transactions.BankRecoManualDAL(CurrUserObj);
            mListContainer = new ListContainer();

            mDataSet = mBankRecoManualDAL.GetListForBankReco(vBankRecoManualParamSC);

            // When the DAL returns no DataSet, a "No Data Found" message is sent before any table
            // is read.
            if (mDataSet == null)
                DAL.DALException.SendMessage("No Data Found");

            //Combo Box Source
            {
                ComboBoxSource BankComboBoxSource = null;

                // Here caccountcode is passed first and caccountname second, the reverse of the
                // automatic screen's bank list.
                BankComboBoxSource = BLLHelper.FillComboBoxSource(mDataSet.Tables["TblBank"], "caccountcode", "caccountname");
                mListContainer.Add(BankComboBoxSource);

                BankComboBoxSource = BLLHelper.FillComboBoxSource(mDataSet.Tables["TblRecoOption"], "ccatdesc", "RecoStatus");
                mListContainer.Add(BankComboBoxSource);

                // A third list, months from TblMonth, is loaded only by the manual screen; it is
                // added after the bank and status lists.
                BankComboBoxSource = BLLHelper.FillComboBoxSource(mDataSet.Tables["TblMonth"], "ccatdesc", "curmonth");
                mListContainer.Add(BankComboBoxSource);
 
            }

            rServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return rServiceResponse;
        }//GetListForManualBankReco()


        /// <summary>
        /// Method to Get Data for Manual Bank Reco
        /// </summary>
        /// <param name="vBankRecoManualParamSC"></param>
        /// <param name="OpBal"></param>
        /// <param name="CloseBal"></param>
        /// <param name="RunBal"></param>
        /// <returns></returns>
        public ServiceResponse GetDataForManualBankReco(Model.Transactions.BankRecoManualParamSC vBankRecoManualParamSC, out double OpBal, out double CloseBal, out double RunBal)
        {
            List<BankRecoManualParamSC> mBankRecoManualParamSC = null;
            List<BankRecoManualSC> mBankRecoManualSC = null;
            DAL.Transactions.BankRecoManualDAL mBankRecoManualDAL = null;
            ServiceResponse rServiceResponse = null;
            ListContainer mListContainer = null;
            DataSet mDataSet = null;

            mBankRecoManualDAL = new DAL.Transactions.BankRecoManualDAL(CurrUserObj);
            mListContainer = new ListContainer();

            mDataSet = mBankRecoManualDAL.GetDataForManualBankReco(vBankRecoManualParamSC);

            if (string.IsNullOrEmpty(Convert.ToString(mDataSet.Tables["TblOpBal"].Rows[0][0])))
            {
                OpBal = 0;
            }
            else
            {
                OpBal = Convert.ToDouble(mDataSet.Tables["TblOpBal"].Rows[0][0]);
            }
            // Same null-to-zero rule for the closing balance read from TblClBal.
            if (string.IsNullOrEmpty(Convert.ToString(mDataSet.Tables["TblClBal"].Rows[0][0])))
            {
                CloseBal = 0;
            }
            else
            {
                CloseBal = Convert.ToDouble(mDataSet.Tables["TblClBal"].Rows[0][0]);
            }
            // Same rule for the running balance from TblRunBal. With this line all three out
            // values are assigned, as C# requires before the method returns.
            if (string.IsNullOrEmpty(Convert.ToString(mDataSet.Tables["TblRunBal"].Rows[0][0])))
            {
                RunBal = 0;
            }
            else
            {
                RunBal = Convert.ToDouble(mDataSet.Tables["TblRunBal"].Rows[0][0]);
            }
            // The grid is filled after the balances, so the balances are already set even when
            // TblMain turns out to be empty.
            mBankRecoManualSC = FillGrid(mDataSet);

            // The empty check comes after FillGrid, so an empty TblMain first gives an empty list
            // and then the message.
            if (mDataSet.Tables["TblMain"].Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found");

            mListContainer.AddCollection(mBankRecoManualSC);
            rServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return rServiceResponse;
        }//GetDataForManualBankReco()


        /// <summary>
        /// Method to Save Manual Bank Reco 
        /// </summary>
        /// <param name="vInFirmNumber"></param>
        /// <param name="vIUAct"></param>
        /// <param name="vFileName"></param>
        /// <param name="vFileDirectory"></param>
        /// <returns></returns>
        public string SaveManualReco(int vInFirmNumber, string vIUAct, string vFileName, string vFileDirectory)
        {
            string rXMLReturn = string.Empty;
            // The name passed to the DAL is the string GenerateCSVFile returns, not the one
            // received; the DAL's string is returned unchanged.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            rXMLReturn = new DAL.Transactions.BankRecoManualDAL(CurrUserObj).SaveManualReco(vInFirmNumber, vIUAct, vFileName, vFileDirectory);
            return rXMLReturn;
        }//SaveManualReco()

        /// <summary>
        /// Method to fill Manual Bank Reco Grid List
        /// </summary>
        /// <param name="mDataSet"></param>
        /// <returns></returns>
        private List<BankRecoManualSC> FillGrid(DataSet mDataSet)
        {
            List<BankRecoManualSC> rBankRecoManualSC = null;

            // No DataSet, or no tables, gives null; otherwise TblMain must exist, because its Rows
            // is read directly.
            if (mDataSet == null || mDataSet.Tables.Count == 0)
            {
                return null;
            }

            rBankRecoManualSC = (from dr in mDataSet.Tables["TblMain"].Rows.Cast<DataRow>()
                                 select new BankRecoManualSC()
                                                {
                                                    // DCASHBANKDATE becomes DDATE, and credit maps to
                                                    // CRECEIPT and debit to CPAYMENT, both read as
                                                    // doubles.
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
                                                    NORDERENTRYNUMBER = BLLConverter.GetInt32(dr,"NORDERENTRYNUMBER"),
                                                    CFINANCIALYEAR = BLLConverter.GetString ( dr,"CFINANCIALYEAR"),
                                                    COLDDATE = BLLConverter.GetString (dr,"COLDDATE"),
                                                    NENTRYNUMBER = BLLConverter.GetInt32(dr,"NENTRYNUMBER")

                                                }).ToList();
            return rBankRecoManualSC;
        }//FillGrid()



    }//class BankRecoManualBLL
}//BLL.Transactions
