/*
 * Prepares bank reconciliation data by asking ReportBankReconcilationDAL for a DataSet. It maps
 * the main table to report rows, each carrying opening and closing balance text and four voucher
 * lists. The result is packed differently depending on the requested output type. Excel export is
 * handed straight to the DAL together with the target file name. Balances become display strings
 * with a Dr or Cr suffix, or Nil for zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL;
using DAL.Reports;
using Model;
using Model.Authentication;
using Model.Reports;
using Model.Reports.Main_Reports;

namespace BLL.Reports
{
    public sealed class ReportBankReconcilationBLL
    {
        #region Private Properties
        /// <summary>
        /// User given to every ReportBankReconcilationDAL this class creates. It is set once in the
        /// constructor.
        /// </summary>
        private UserSC CurrUserObj
        {
            get;
            set;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor .
        /// </summary>
        /// <param name="vCurrUserObject">UserSC</param>
        public ReportBankReconcilationBLL(UserSC vCurrUserObject)
        {
            this.CurrUserObj = vCurrUserObject;
        }
        #endregion

        #region Get Data For Bank Reconcilation Report
        /// <summary>
        /// Get Data For Bank Reconcilation Report
        /// </summary>
        /// <param name="vBankReconcilationReportParamSC">BankReconcilationReportParamSC</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetDataForBankReconcilationReport(BankReconcilationReportParamSC vBankReconcilationReportParamSC)
        {
            DataSet mDataSet = null;
            ListContainer mListContainer = new ListContainer();

            ReportBankReconcilationDAL mBankReconcilationReportDAL = new ReportBankReconcilationDAL(CurrUserObj);

            mDataSet = mBankReconcilationReportDAL.GetDataForBankReconcilationReport(vBankReconcilationReportParamSC);

            List<BankReconcilationReportSC> mBankReconcilationReportList = FillBankReconcilationReportSC(mDataSet);
            mListContainer.Add(mBankReconcilationReportList);


            // PDF and Word take a separate path. The container is serialized with
            // SerializationHelper straight into the DataStream of a new ServiceResponse, skipping
            // both BLLCompressor and the no-data check. An empty result therefore reaches the
            // caller as a container holding a null list.
            if (vBankReconcilationReportParamSC.REPORTOUTPUTTYPE == ReportOutputType.PDF || vBankReconcilationReportParamSC.REPORTOUTPUTTYPE == ReportOutputType.WORD)
            {
                ServiceResponse mReturn = new ServiceResponse();

                mReturn.DataStream = SerializationHelper.Serialize(mListContainer);
                return mReturn;
            }
            else
            {
                // For other output types, a null list (meaning TblMain had no rows) is reported
                // through DALException.SendMessage before the container is compressed.
                if (mBankReconcilationReportList == null)
                    DALException.SendMessage("No Data found for this criteria.");

                return BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            }
        }
        #endregion

        #region ExportToExcelBankRecoReport

        /// <summary>
        /// ExportToExcelBankRecoReport .
        /// </summary>
        /// <param name="vBankReconcilationReportParamSC">BankReconcilationReportParamSC</param>
        /// <param name="vCEXPORTFILENAME">string</param>
        public void ExportToExcelBankRecoReport(BankReconcilationReportParamSC vBankReconcilationReportParamSC,
                                                                    string vCEXPORTFILENAME)
        {
            ReportBankReconcilationDAL mBankReconcilationReportDAL = new ReportBankReconcilationDAL(CurrUserObj);

            // Nothing is mapped or returned here. The DAL receives the same parameter object as
            // the on-screen report, plus the file name to write.
            mBankReconcilationReportDAL.ExportToExcelBankRecoReport(vBankReconcilationReportParamSC, vCEXPORTFILENAME);
        }



        #endregion

        #region Fill Entities
        /// <summary>
        /// Fill List of BankReconcilationReportSC
        /// </summary>
        /// <param name="vDataSet">DataSet</param>
        /// <returns>List of BankReconcilationReportSC</returns>
        private List<BankReconcilationReportSC> FillBankReconcilationReportSC(DataSet vDataSet)
        {
            List<BankReconcilationReportSC> mReturn = null;
            // TblMain alone decides whether anything is returned. With no main rows the result is
            // null, even when the receipt, payment, credit or debit tables have rows.
            if (vDataSet.Tables["TblMain"].Rows.Count == 0)
                return null;

            // The four voucher tables are mapped again for every main row, so each report row gets
            // its own lists with the same contents. TblRecp feeds receipts, TblPay payments,
            // TblCredit credits and TblDebit debits. The opening balance is kept both as a
            // nullable number in OPBALANCE and as text in COPENINGBALANCE.
            mReturn = vDataSet.Tables["TblMain"].Rows.Cast<DataRow>().Select(
                        dr => new BankReconcilationReportSC
                        {
                            NFLAG = BLLConverter.GetInt32(dr, "NFLAG"),
                            OPBALANCE = BLLConverter.GetNullableDouble(dr, "nopbal"),
                            CCLOSINGBALANCE = GetBalance(BLLConverter.GetNullableDouble(dr, "nopbal"), BLLConverter.GetDouble(dr, "NBANKVOUCHERAMT"), BLLConverter.GetDouble(dr, "NCLOSE") ),
                            COPENINGBALANCE = GetBalance(BLLConverter.GetNullableDouble(dr, "nopbal")),
                            BankRecoReceiptList = FillBankReconcilationSC(vDataSet.Tables["TblRecp"]),
                            BankRecoPaymentList = FillBankReconcilationSC(vDataSet.Tables["TblPay"]),
                            BankRecoCreditList = FillBankReconcilationSC(vDataSet.Tables["TblCredit"]),
                            BankRecoDebitList = FillBankReconcilationSC(vDataSet.Tables["TblDebit"]),
                        }).ToList();

            return mReturn;

        }

        /// <summary>
        /// Fill List of BankReconcilationSC
        /// </summary>
        /// <param name="vDataTable">DataTable</param>
        /// <returns>List of BankReconcilationSC</returns>
        private List<BankReconcilationSC> FillBankReconcilationSC(DataTable vDataTable)
        {
            List<BankReconcilationSC> mReturn = null;

            // A voucher table with no rows gives a null list, so any of a report row's four lists
            // may be null.
            if (vDataTable.Rows.Count == 0)
                return null;

            mReturn = vDataTable.Rows.Cast<DataRow>().Select(
                        dr => new BankReconcilationSC
                        {
                            DVOUCHERDATE = BLLConverter.GetDateTime(dr, "DVOUCHERDATE"),
                            CVOUCHERNO = BLLConverter.GetString(dr, "CVOUCHERNO"),
                            CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                            CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                            CCHEQUE = BLLConverter.GetString(dr, "CCHEQUE"),
                            CNARRATION = BLLConverter.GetString(dr, "CNARRATION"),
                            NVOUCHERAMT = BLLConverter.GetNullableDouble(dr, "NVOUCHERAMT"),
                            CDRCR = BLLConverter.GetString(dr, "CDRCR"),
                            CBANKCODE = BLLConverter.GetString(dr, "CBANKCODE"),
                            CRECEIPTPAYMENT = BLLConverter.GetString(dr, "CRECEIPTPAYMENT"),
                            NFLAG = BLLConverter.GetInt32(dr, "NFLAG"),
                            DDATE = BLLConverter.GetDateTime(dr, "DDATE"),
                            DVALUEDATE = BLLConverter.GetDateTime(dr, "DVALUEDATE")
                        }).ToList();

            return mReturn;
        }
        #endregion

        #region --Set Opening and Closing Balance--
        /// <summary>
        /// Get Combined(including Receipt, Payment, Credit, Debit) balance
        /// </summary>
        /// <param name="nopbal">Opening Balance</param>
        /// <param name="nbankstmt">Bank Statement Balance</param>
        /// <param name="nclbal">Closing Balance</param>
        /// <returns>Formatted balance</returns>
        private string GetBalance(double? nopbal, double? nbankstmt, double? nclbal)
        {
            // The closing balance is opening balance plus bank voucher amount plus NCLOSE, with a
            // null opening balance counted as zero. The other two arrive as plain doubles, so they
            // are always added. For example, 1000 + 250.50 + (-1500) gives -249.50, shown as
            // 249.50 Cr.
            double mBalance = 0;
            string mReturn = String.Empty;
            if (nopbal.HasValue)
                mBalance = nopbal.Value;
            if(nbankstmt.HasValue)
                mBalance = mBalance + nbankstmt.Value;
            if (nclbal.HasValue)
                mBalance = mBalance + nclbal.Value;

            // The sign decides the text. Zero prints Nil, a positive sum prints with two decimals
            // and Dr (42.5 gives 42.50 Dr), and a negative sum prints its absolute value with Cr.
            if (Math.Round(mBalance, 2, MidpointRounding.AwayFromZero) == 0)
                mReturn = "Nil";
            else
                mReturn = mBalance > 0 ? string.Format("{0:0.00}",mBalance) + " Dr" : string.Format("{0:0.00}", (mBalance) * -1) + " Cr";
                
            return mReturn;
        }

        /// <summary>
        /// Get Opening balance
        /// </summary>
        /// <param name="nopbal">Opening Balance</param>
        /// <returns>Formatted balance</returns>
        private string GetBalance(double? nopbal)
        {
            // Uses the same formatting as the three-argument overload, applied to the opening
            // balance alone. A null opening balance prints Nil.
            double mBalance = 0;
            string mReturn = String.Empty;
            if (nopbal.HasValue)
                mBalance = nopbal.Value;

            if (mBalance == 0)
                mReturn = "Nil";
            else
                mReturn = mBalance > 0 ? string.Format("{0:0.00}", mBalance) + " Dr" : string.Format("{0:0.00}", (mBalance) * -1) + " Cr";

            return mReturn;
        }
        #endregion
    }
}
