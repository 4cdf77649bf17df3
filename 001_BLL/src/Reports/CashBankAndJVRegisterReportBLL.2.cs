/*
 * Builds either the cash/bank register or the journal register for a report request. The parameter
 * object's window type selects the DAL query and the row mapper, and its output type decides how
 * the container is serialized. Cash/bank rows get display strings for the DP id, voucher amount
 * and opening balance. The voucher amount depends on the OldVoucher field carried from one row to
 * the next, so rows must arrive grouped by voucher number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using DAL.Reports;
using BelmeRa.Model.Authentication;

namespace BLL.Reports
{
    public sealed class CashBankAndJVRegisterReportBLL
    {
        #region Properties
        private UserSC CurrUserObj
        {
            get;
            set;
        }


        /// <summary>
        /// Last voucher number seen by GetVoucherNo. It is null on a new instance and is never
        /// reset, so it carries over between calls made on the same object.
        /// </summary>
        private string OldVoucher;
        #endregion
        #region Constructor
        public CashBankAndJVRegisterReportBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }
        #endregion
  
        #region Public Methods
        /// <summary>
        /// Any window type other than CashBankRegister is treated as a journal register request.
        /// </summary>
        public ServiceResponse GetDataForCashBankAndJVRegisterReport(CashBankAndJVRegisterReportParam vReportCBJVRegParamSC)
        {
            DataTable ldtResult = null;
            ListContainer loListContainer = new ListContainer();
            CashBankAndJVRegisterReportDAL lobjCashBankAndJVRegisterReportDAL = new CashBankAndJVRegisterReportDAL(CurrUserObj);

            if (vReportCBJVRegParamSC.CurrWindowType == WindowType.CashBankRegister)
            {
                ldtResult = lobjCashBankAndJVRegisterReportDAL.GetDataForCBReg(vReportCBJVRegParamSC);

                List<CashBankRegisterReportSC> loCashBankRegisterReportList = FillCashBankRegisterReportSC(ldtResult);
                loListContainer.Add(loCashBankRegisterReportList);

            }
            else
            {
                ldtResult = lobjCashBankAndJVRegisterReportDAL.GetDataForJVReg(vReportCBJVRegParamSC);

                List<JournalRegisterReportSC> JournalRegisterReportSCList = FillJournalRegisterReportSC(ldtResult);
                loListContainer.Add(JournalRegisterReportSCList);

            }
            // Email PDF and email XLS outputs are serialized with SerializationHelper straight
            // into DataStream. This path skips both BLLCompressor and the no-data check, so an
            // empty result still produces a response.
            if (vReportCBJVRegParamSC.REPORTOUTPUTTYPE == ReportOutputType.EmailPDF || vReportCBJVRegParamSC.REPORTOUTPUTTYPE == ReportOutputType.EmailXLS)
            {
                
                ServiceResponse lobjEmailandDownloadResponse = new ServiceResponse();                               

                lobjEmailandDownloadResponse.DataStream = SerializationHelper.Serialize(loListContainer);

                return lobjEmailandDownloadResponse;
            }
            else
            {
                if (ldtResult == null || ldtResult.Rows.Count == 0)
                {
                   
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                }

                return BLLCompressor.Serialize(ref loListContainer);
            }
        }
        #endregion
       #region Private Methods

        /// <summary>
        /// A single CalculateCrDr instance computes CBALANCE for every row of this call, from the
        /// debit, credit, opening balance and entry description. ToList runs the query in row
        /// order, and GetVoucherNo relies on that order.
        /// </summary>
        private List<CashBankRegisterReportSC> FillCashBankRegisterReportSC(DataTable vDataTable)
        {

            CalculateCrDr mCalculateCrDr;

            List<CashBankRegisterReportSC> loCashBankRegisterReportList = null;
            if (vDataTable.Rows.Count == 0) return null;
            mCalculateCrDr = new CalculateCrDr();

            loCashBankRegisterReportList = (from DataRow dr in vDataTable.Rows
                                            select new CashBankRegisterReportSC
                                            {
                                                // A DP id of 0 is shown as "All Dp" and any other id
                                                // as its digits, so 12 gives "12". A voucher number
                                                // equal to "Y" is shown as a single space.
                                                NDPID = Convert.ToString(BLLConverter.GetInt64(dr, "NDPID") == 0 ? "All Dp" : Convert.ToString(BLLConverter.GetInt64(dr, "NDPID"))),
                                                DCASHBANKDATE = BLLConverter.GetDateTime(dr, "DCASHBANKDATE"),
                                                CVOUCHERNUMBER = ((BLLConverter.GetString(dr, "CVOUCHERNUMBER") == "Y")   ? " " : BLLConverter.GetString(dr, "CVOUCHERNUMBER")),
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

                                                CBACCOUNTNAME = BLLConverter.GetString(dr, "CBACCOUNTNAME"),


                                            }).ToList();

            return loCashBankRegisterReportList;
            
         }
        /// <summary>
        /// Shows the voucher amount only on the first row of each run of equal voucher numbers. For
        /// a new number, 500 with "RE01" gives "500.00 Dr" and 75.5 with "PA02" gives "75.50 Cr". A
        /// new number with no amount gives a single space, and a repeat of the previous number
        /// gives null. Only a case-sensitive "RE" prefix is marked Dr.
        /// </summary>
        private string GetVoucherNo(double? NVOUCHERAMOUNT, string CVOUCHERNUMBER)
        {


            if (OldVoucher != CVOUCHERNUMBER)
            {
                OldVoucher = CVOUCHERNUMBER;
                if (NVOUCHERAMOUNT != null)
                {
                    // A voucher number shorter than two characters is marked Cr.
                    return (string.Format("{0:0.00}", NVOUCHERAMOUNT) + ((CVOUCHERNUMBER ?? string.Empty).StartsWith("RE", StringComparison.Ordinal) ? " Dr" : " Cr"));
                }
                else
                    return " ";

            }
                
            else
                return null;
        }


        /// <summary>
        /// Formats an opening balance with a side marker, dropping the sign for credit: null or 0
        /// gives "Nil", 200 gives "200.00 Dr" and -150.5 gives "150.50 Cr". The two-decimal format
        /// uses the current culture's decimal separator.
        /// </summary>
        private string GetBalance(double? nopbal)
        {
            double BALANCE = 0.0;
            string COPBAL = string.Empty;
            if (nopbal.HasValue)
                BALANCE = (double)nopbal;
            if ((BALANCE == 0.0))
                COPBAL = "Nil";
            else
            {
                if (BALANCE > 0.0)
                    COPBAL = string.Format("{0:0.00}", BALANCE) + " Dr";
                else
                    COPBAL = string.Format("{0:0.00}", BALANCE * -1) + " Cr";
            }
            return COPBAL;
        }
        /// <summary>
        /// Maps journal rows one to one with no derived fields; an empty table returns null.
        /// </summary>
        private List<JournalRegisterReportSC> FillJournalRegisterReportSC(DataTable vDataTable)
        {
            List<JournalRegisterReportSC> loJournalRegisterReportSCList = null;

            if (vDataTable.Rows.Count == 0) return null;

            CalculateCrDr loCalculateCrDr = new CalculateCrDr();

            loJournalRegisterReportSCList = (from DataRow dr in vDataTable.Rows
                                 select new JournalRegisterReportSC
                                 {
                                     NDPID = BLLConverter.GetInt64(dr, "NDPID"),
                                     DJOURNALDATE = BLLConverter.GetDateTime(dr, "DJOURNALDATE"),
                                     CJOURNALVOUCHER = BLLConverter.GetString(dr, "CJOURNALVOUCHER"),
                                     CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                                     CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                                     CJOURNALDEBITCREDIT = BLLConverter.GetString(dr, "CJOURNALDEBITCREDIT"),
                                     NJOURNALDEBIT = BLLConverter.GetNullableDouble(dr, "NJOURNALDEBIT"),
                                     NJOURNALCREDIT = BLLConverter.GetNullableDouble(dr, "NJOURNALCREDIT"),
                                     CJOURNALDESCRIPTION = BLLConverter.GetString(dr, "CJOURNALDESCRIPTION"),
                                     NENTRYCODE = BLLConverter.GetInt32(dr, "NENTRYCODE"),
                                     DINVOICEDATE  = BLLConverter.GetDateTime(dr, "DINVOICEDATE"),
                                     CINVOICENUMBER  = BLLConverter.GetString(dr, "CINVOICENUMBER"),
                                     
                                   
                                 }).ToList();

            return loJournalRegisterReportSCList;
        }
        #endregion
    }
}
