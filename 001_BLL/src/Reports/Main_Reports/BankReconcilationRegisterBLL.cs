/*
 * Builds the bank reconciliation register report from one DAL call that returns a DataSet of three
 * named tables. Each table goes through its own fill method, producing the register rows, the
 * bank-side MIS rows and the cash-book-side MIS rows. The three lists are added to one
 * ListContainer in that order before BLLCompressor.Serialize turns it into the ServiceResponse.
 * Only the register list is tested for emptiness, and empty MIS tables simply give null lists. All
 * three fill methods have the same shape: null for an empty table, otherwise one model object per
 * row.
 */
using BelmeRa.DAL.Reports.Main_Reports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Common;
using BelmeRa.Model.Reports;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace BLL.Reports.Main_Reports
{
    public sealed class BankReconcilationRegisterBLL
    {
        /// <summary>
        /// Held from construction and handed to the BankReconcilationRegisterDAL created for each
        /// request.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public BankReconcilationRegisterBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }

        /// <summary>
        /// The DAL's three tables are read by the names TelraVio gives them (MAINDATA register,
        /// BANKMAINDATA bank MIS, CBMAINDATA cash book MIS): their queries run on threads, so the
        /// tables arrive in no fixed order.
        /// </summary>
        public ServiceResponse GetDataForBankReconcilationRegister(BankReconcilationRegisterParamSC vBankReconcilationRegisterParamSC)
        {
            DataSet mDataSet = null;
            ListContainer mListContainer = new ListContainer();

            BankReconcilationRegisterDAL msBankReconcilationRegisterDAL = new BankReconcilationRegisterDAL(CurrUserObj);
            // Each of the three table names looked up below must be present in this set, since the
            // DataSet's name indexer gives null for an unknown name and the fill methods read Rows
            // on their table without a null check.
            mDataSet = msBankReconcilationRegisterDAL.GetDataForBankReconcilationRegister(vBankReconcilationRegisterParamSC);

            List<BankReconcilationRegisterSC> lstBankReconcilationRegisterSC = FillBankReconcilationRegisterSC(mDataSet.Tables["MAINDATA"]);
            // Lists are added one by one (register, bank MIS, cash book MIS), so the client reads
            // them by position in the container.
            mListContainer.Add(lstBankReconcilationRegisterSC);
            // The no-data message depends only on the register list, which is null when MAINDATA
            // has no rows, and the test runs after that list has already been added to the
            // container.
            if (lstBankReconcilationRegisterSC == null)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            // An empty BANKMAINDATA or CBMAINDATA gives a null list that is still passed to Add in
            // its turn, with no message for either.
            List<MISBankReconcilationRegisterSC> lstMISBankReconcilationRegisterSC = FillMISBankReconcilationRegisterSC(mDataSet.Tables["BANKMAINDATA"]);
            mListContainer.Add(lstMISBankReconcilationRegisterSC);
            List<MISCBReconcilationRegisterSC> lstMISCBReconcilationRegisterSC = FillMISCBReconcilationRegisterSC(mDataSet.Tables["CBMAINDATA"]);
            mListContainer.Add(lstMISCBReconcilationRegisterSC);

            return (BLLCompressor.Serialize(ref mListContainer));
        }

        /// <summary>
        /// Maps MAINDATA rows, the fullest of the three shapes and the only one carrying
        /// NRUNNINGBALANCE together with both the bank statement fields and the cash book fields
        /// (DCASHBANKDATE, NVOUCHERAMOUNT).
        /// </summary>
        private List<BankReconcilationRegisterSC> FillBankReconcilationRegisterSC(DataTable vDataTable)
        {
            List<BankReconcilationRegisterSC> mBankReconcilationRegisterSC = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            mBankReconcilationRegisterSC = (from DataRow dr in vDataTable.Rows
                                            select new BankReconcilationRegisterSC()
                                            {
                                                // Amounts and DCASHBANKDATE are read with the
                                                // nullable getters into nullable fields. The bank
                                                // dates, the firm number (Int16) and the entry
                                                // number (Int64) use the non-nullable getters.
                                                NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                                                CBANKCODE = BLLConverter.GetString(dr, "CBANKCODE"),
                                                CACCOUNTNUMBER = BLLConverter.GetString(dr, "CACCOUNTNUMBER"),
                                                DTRANDATE = BLLConverter.GetDateTime(dr, "DTRANDATE"),
                                                DVALUEDATE = BLLConverter.GetDateTime(dr, "DVALUEDATE"),
                                                CCHEQUENO = BLLConverter.GetString(dr, "CCHEQUENO"),
                                                NENTRYNUMBER = BLLConverter.GetInt64(dr, "NENTRYNUMBER"),
                                                CPARTICULARS = BLLConverter.GetString(dr, "CPARTICULARS"),
                                                CDEPOSITBRANCH = BLLConverter.GetString(dr, "CDEPOSITBRANCH"),
                                                NDEBITAMOUNT = BLLConverter.GetNullableDouble(dr, "NDEBITAMOUNT"),
                                                NCREDITAMOUNT = BLLConverter.GetNullableDouble(dr, "NCREDITAMOUNT"),
                                                NRUNNINGBALANCE = BLLConverter.GetNullableDouble(dr, "NRUNNINGBALANCE"),
                                                NBANKRECO = BLLConverter.GetNullableDouble(dr, "NBANKRECO"),
                                                CVOUCHERNUMBER = BLLConverter.GetString(dr, "CVOUCHERNUMBER"),
                                                DCASHBANKDATE = BLLConverter.GetNullableDateTime(dr, "DCASHBANKDATE"),
                                                NVOUCHERAMOUNT = BLLConverter.GetNullableDouble(dr, "NVOUCHERAMOUNT")
                                            }).ToList();
            return mBankReconcilationRegisterSC;
        }

        /// <summary>
        /// Maps BANKMAINDATA rows: the register's bank statement columns, without NRUNNINGBALANCE,
        /// DCASHBANKDATE or NVOUCHERAMOUNT.
        /// </summary>
        private List<MISBankReconcilationRegisterSC> FillMISBankReconcilationRegisterSC(DataTable vDataTable)
        {
            List<MISBankReconcilationRegisterSC> mMISList = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            // The table's row order is kept, and nothing here sorts or filters.
            mMISList = (from DataRow dr in vDataTable.Rows
                        select new MISBankReconcilationRegisterSC()
                        {
                            NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                            CBANKCODE = BLLConverter.GetString(dr, "CBANKCODE"),
                            CACCOUNTNUMBER = BLLConverter.GetString(dr, "CACCOUNTNUMBER"),
                            DTRANDATE = BLLConverter.GetDateTime(dr, "DTRANDATE"),
                            DVALUEDATE = BLLConverter.GetDateTime(dr, "DVALUEDATE"),
                            CCHEQUENO = BLLConverter.GetString(dr, "CCHEQUENO"),
                            NENTRYNUMBER = BLLConverter.GetInt64(dr, "NENTRYNUMBER"),
                            CPARTICULARS = BLLConverter.GetString(dr, "CPARTICULARS"),
                            CDEPOSITBRANCH = BLLConverter.GetString(dr, "CDEPOSITBRANCH"),
                            NDEBITAMOUNT = BLLConverter.GetNullableDouble(dr, "NDEBITAMOUNT"),
                            NCREDITAMOUNT = BLLConverter.GetNullableDouble(dr, "NCREDITAMOUNT"),
                            NBANKRECO = BLLConverter.GetNullableDouble(dr, "NBANKRECO"),
                            CVOUCHERNUMBER = BLLConverter.GetString(dr, "CVOUCHERNUMBER"),
                        }).ToList();
            return mMISList;
        }

        /// <summary>
        /// Maps CBMAINDATA rows, the cash book side. Unlike the register, it reads DCASHBANKDATE
        /// with the non-nullable GetDateTime, and each row also carries CACCOUNTCODE and
        /// CDEBITCREDIT.
        /// </summary>
        private List<MISCBReconcilationRegisterSC> FillMISCBReconcilationRegisterSC(DataTable vDataTable)
        {
            List<MISCBReconcilationRegisterSC> mMISCBList = null;

            // Same empty rule as the other two fill methods: zero rows give null, not an empty
            // list.
            if (vDataTable.Rows.Count == 0)
                return null;

            mMISCBList = (from DataRow dr in vDataTable.Rows
                          select new MISCBReconcilationRegisterSC()
                          {
                              NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                              DCASHBANKDATE = BLLConverter.GetDateTime(dr, "DCASHBANKDATE"),
                              CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                              CDEBITCREDIT = BLLConverter.GetString(dr, "CDEBITCREDIT"),
                              NENTRYNUMBER = BLLConverter.GetInt64(dr, "NENTRYNUMBER"),
                              NBANKRECO = BLLConverter.GetNullableDouble(dr, "NBANKRECO"),
                              CVOUCHERNUMBER = BLLConverter.GetString(dr, "CVOUCHERNUMBER"),
                              NVOUCHERAMOUNT = BLLConverter.GetNullableDouble(dr, "NVOUCHERAMOUNT")
                          }).ToList();
            return mMISCBList;
        }
    }
}
