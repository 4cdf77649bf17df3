/*
 * Builds either the cash/bank register or the journal register, depending on the window type in
 * the parameters, from a DataTable fetched by CashBankAndJVRegisterReportDAL, and packs the mapped
 * rows in a ListContainer. Excel and Print outputs go straight through SerializationHelper with no
 * empty-data check. Other outputs send the no-data message on an empty table and go through
 * BLLCompressor. Cash/bank rows get formatted voucher amounts and Dr/Cr balance text, and the
 * OldVoucher field lets GetVoucherNo show an amount only on the first of consecutive rows with the
 * same voucher number, so the result depends on row order.
 */
using System.Linq;
using DAL;
using DAL.Reports;
using Model;
using Model.Authentication;
using Model.Reports;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace BLL.Reports
{
    public sealed class CashBankAndJVRegisterReportBLL
    {

        private UserSC CurrUserObj { get; set; }

        public CashBankAndJVRegisterReportBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;

        }
        /// <summary>
        /// Last voucher number seen by GetVoucherNo; it is null for a new instance and is kept
        /// between calls on the same instance, so its value carries over from one report to the
        /// next.
        /// </summary>
        private string OldVoucher;
      
        #region -------------------- Public Members --------------------
        public ServiceResponse GetDataForCashBankAndJVRegisterReport(CashBankAndJVRegisterReportParam vReportCBJVRegParamSC)
        {
            DataTable mDataTable = null;
            ListContainer mListContainer = new ListContainer();          
            CashBankAndJVRegisterReportDAL mCashBankAndJVRegisterReportDAL = new CashBankAndJVRegisterReportDAL(CurrUserObj);
            // Any window type other than CashBankRegisterReport is treated as the journal
            // register.
            if (vReportCBJVRegParamSC.CurrWindowType == Model.WindowType.CashBankRegisterReport)
            {
                mDataTable = mCashBankAndJVRegisterReportDAL.GetDataForCBReg(vReportCBJVRegParamSC);
                List<CashBankRegisterReportSC> mCASHBANKREGISTERREPORTSC = FillCashBankRegisterReportSC(mDataTable);
                mListContainer.Add(mCASHBANKREGISTERREPORTSC);
            }
            else
            {
                mDataTable = mCashBankAndJVRegisterReportDAL.GetDataForJVReg(vReportCBJVRegParamSC);
                List<JournalRegisterReportSC> mCASHBANKREGISTERREPORTJVSC = FillJournalRegisterReportSC(mDataTable);
                mListContainer.Add(mCASHBANKREGISTERREPORTJVSC);
            }
            // Excel and Print skip the empty-table check below and bypass BLLCompressor.
            if (vReportCBJVRegParamSC.REPORTOUTPUTTYPE == ReportOutputType.Excel || vReportCBJVRegParamSC.REPORTOUTPUTTYPE == ReportOutputType.Print)
            {
                ServiceResponse mServiceResponse1 = new ServiceResponse();
                mServiceResponse1.DataStream = SerializationHelper.Serialize(mListContainer);
                return mServiceResponse1;
            }
            else
            {
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");               
                return BLLCompressor.Serialize(ref mListContainer);
            }
        }
        #endregion

        #region -------------------- Private Methods --------------------
     
        private List<CashBankRegisterReportSC> FillCashBankRegisterReportSC(DataTable vDataTable)
        {
            List<CashBankRegisterReportSC> mlstCASHBANKREGISTERREPORTSC = new List<CashBankRegisterReportSC>();
            // An empty table yields null rather than an empty list, and that null is what goes
            // into the container.
            if (vDataTable.Rows.Count == 0)
                return null;
            // One CalculateCrDr instance serves every row of this table, so whatever
            // GetBalanceForCB keeps between calls spans the whole register in row order.
            CalculateCrDr mCalculateCrDr = new CalculateCrDr();
            // ToList evaluates rows in table order, which GetVoucherNo and the shared
            // CalculateCrDr rely on; a voucher number of "Y" is blanked to a single space for
            // display while GetVoucherNo still receives the raw value, and COPBAL is the opening
            // balance as Dr/Cr text from GetBalance.
            mlstCASHBANKREGISTERREPORTSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                            select new CashBankRegisterReportSC
                                            {
                                                // A DP id of 0 is shown as "All Dp" and any other id
                                                // as its number in text, e.g. 12 becomes "12".
                                                NDPID = Convert.ToString(BLLConverter.GetInt32(dr, "NDPID") == 0 ? "All Dp" : BLLConverter.GetInt32(dr, "NDPID").ToString()),
                                                DCASHBANKDATE = BLLConverter.GetDateTime(dr, "DCASHBANKDATE"),
                                                CVOUCHERNUMBER = (BLLConverter.GetString(dr, "CVOUCHERNUMBER") == "Y" ? " " : BLLConverter.GetString(dr, "CVOUCHERNUMBER")),
                                                CCHEQUENUMBER = BLLConverter.GetString(dr, "CCHEQUENUMBER"),
                                                CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                                                CENTRYDESCRIPTION = BLLConverter.GetString(dr, "CENTRYDESCRIPTION"),
                                                NCREDITAMOUNT = BLLConverter.GetNullableDouble(dr, "NCREDITAMOUNT"),
                                                NDEBITAMOUNT = BLLConverter.GetNullableDouble(dr, "NDEBITAMOUNT"),
                                                CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                                                CVOUCHERAMOUNT = GetVoucherNo(BLLConverter.GetNullableDouble(dr, "NVOUCHERAMOUNT"), BLLConverter.GetString(dr, "CVOUCHERNUMBER")),
                                                NOPBAL = BLLConverter.GetNullableDouble(dr, "NOPBAL"),
                                                COPBAL = GetBalance(BLLConverter.GetNullableDouble(dr, "NOPBAL")),
                                                CBALANCE = mCalculateCrDr.GetBalanceForCB(BLLConverter.GetDouble(dr, "NDEBITAMOUNT"), BLLConverter.GetDouble(dr, "NCREDITAMOUNT"), BLLConverter.GetNullableDouble(dr, "NOPBAL"), BLLConverter.GetString(dr, "CENTRYDESCRIPTION")),
                                                CBACCOUNTCODE = BLLConverter.GetString(dr, "CBACCOUNTCODE"),
                                                CBACCOUNTNAME = BLLConverter.GetString(dr, "CBACCOUNTNAME")
                                            }).ToList();
            return mlstCASHBANKREGISTERREPORTSC;
        }
        
        /// <summary>
        /// Returns the amount only on the first of consecutive rows with the same voucher number
        /// and null on the repeats, with " Dr" when the number starts with "RE" and " Cr"
        /// otherwise, or a single space when the amount is missing; e.g. RE01 1500, RE01 1500, PA02
        /// 200.5 give "1500.00 Dr", null, "200.50 Cr". A voucher number shorter than two characters
        /// that reaches the amount branch gets " Cr".
        /// </summary>
        private string GetVoucherNo(double? NVOUCHERAMOUNT, string CVOUCHERNUMBER)
        {
            if (OldVoucher != CVOUCHERNUMBER)
            {
                OldVoucher = CVOUCHERNUMBER;
                if (NVOUCHERAMOUNT.HasValue)
                    return string.Format("{0:0.00}", (Convert.ToDouble(NVOUCHERAMOUNT)))+ (CVOUCHERNUMBER.StartsWith("RE", StringComparison.Ordinal) ? " Dr" : " Cr");
                else
                    return " ";
            }
            else
                return null;
        }
        /// <summary>
        /// Null or 0 gives "Nil", a positive value gives e.g. "1234.50 Dr", and a negative one
        /// drops its sign, so -75 gives "75.00 Cr".
        /// </summary>
        private string GetBalance(double? nopbal)
        {
            double mBalance = 0;
            string mBalanceStatus = string.Empty;
            if (nopbal.HasValue)
                mBalance = (double)nopbal.Value;

            if (mBalance == 0)
                mBalanceStatus = "Nil";
            else
                mBalanceStatus = mBalance > 0 ? string.Format("{0:0.00}", mBalance) + " Dr" : string.Format("{0:0.00}", (mBalance * (-1)))  + " Cr";

            return mBalanceStatus;

        }
        private List<JournalRegisterReportSC> FillJournalRegisterReportSC(DataTable vDataTable)
        {
            List<JournalRegisterReportSC> mlstCASHBANKREGISTERREPORTSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            CalculateCrDr mCalculateCrDr = new CalculateCrDr();
            mlstCASHBANKREGISTERREPORTSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                            select new JournalRegisterReportSC
                                            {
                                                // Unlike the cash/bank register, the DP id stays
                                                // numeric here, so 0 is not turned into "All Dp".
                                                NDPID = BLLConverter.GetInt32(dr, "NDPID"),
                                                DJOURNALDATE = BLLConverter.GetDateTime(dr, "DJOURNALDATE"),
                                                CJOURNALVOUCHER = BLLConverter.GetString(dr, "CJOURNALVOUCHER"),
                                                CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                                                CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                                                CJOURNALDEBITCREDIT = BLLConverter.GetString(dr, "CJOURNALDEBITCREDIT"),
                                                NJOURNALDEBIT = BLLConverter.GetNullableDouble(dr, "NJOURNALDEBIT"),
                                                NJOURNALCREDIT = BLLConverter.GetNullableDouble(dr, "NJOURNALCREDIT"),
                                                CJOURNALDESCRIPTION = BLLConverter.GetString(dr, "CJOURNALDESCRIPTION"),
                                                NENTRYCODE = BLLConverter.GetInt32(dr, "NENTRYCODE")
                                            }).ToList();
            return mlstCASHBANKREGISTERREPORTSC;
        }
       
        #endregion

    }
}
