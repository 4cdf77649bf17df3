/*
 * Serves the debtor/creditor ageing report and stores an uploaded file reference for it.
 * GetDataForDebitCreditAging fetches a DataTable from ReportDebitCreditAgingAnalysisDAL, and
 * FillDebitCredit then shapes the rows according to two request settings. With cIsNewCheck set,
 * balances are copied as read; otherwise cDebitCreditOption clamps balances of the unwanted sign
 * to zero, and rows left empty in the first buckets are dropped. The shaped list goes into a
 * ListContainer that BLLCompressor serializes into the response. SaveDataForDebitCreditAging is
 * separate from the report path: it runs the file name through UploadFileBLL and hands the result
 * to the DAL.
 */
#region NameSpaces...
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using BelmeRa.DAL;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using BelmeRa.DAL.MISReport;
using BelmeRa.Model.Authentication;

#endregion

namespace BLL.MISReports
{
    public sealed class DebitorCreditorAgeingAnalysisBLL
    {
        #region Properties...
        /// <summary>
        /// Get or set Current User Object
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor...
        /// <summary>
        /// Keeps the user for constructing the DAL in both public methods.
        /// </summary>
        public DebitorCreditorAgeingAnalysisBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Methods...

        public ServiceResponse GetDataForDebitCreditAging(DebitCreditAgingAnalysisParamSC vDebitCreditAgingAnalysisParamSC)
        {
            ServiceResponse response = null;
            ListContainer listContainer = null;
            List<DebitCreditAgingAnalysisSC> vDebitCreditAgingAnalysisSC = null;
            DataTable mDataTable = null;
            listContainer = new ListContainer();
            DAL.MISReport.ReportDebitCreditAgingAnalysisDAL vDebitCreditAgingAnalysisDAL = new DAL.MISReport.ReportDebitCreditAgingAnalysisDAL(CurrUserObj);
            // The whole parameter object goes to the DAL, but only cDebitCreditOption and
            // cIsNewCheck are used again here, to shape the rows.
            mDataTable = vDebitCreditAgingAnalysisDAL.GetDataForDebitCreditAging(vDebitCreditAgingAnalysisParamSC);
            // Filling runs before the empty-table check, and FillDebitCredit returns null for a
            // table with zero rows, so the container receives a null entry before SendMessage is
            // reached.
            vDebitCreditAgingAnalysisSC = FillDebitCredit(mDataTable, vDebitCreditAgingAnalysisParamSC.cDebitCreditOption, vDebitCreditAgingAnalysisParamSC.cIsNewCheck);
            listContainer.Add(vDebitCreditAgingAnalysisSC);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            response = BLLCompressor.Serialize(ref listContainer);
            return response;
        }

        /// <summary>
        /// Returns whatever string the DAL's save returns. The caller's file name is replaced by
        /// the value UploadFileBLL.GenerateCSVFile produces from it, so the DAL never sees the name
        /// as supplied.
        /// </summary>
        public string SaveDataForDebitCreditAging(int vINFIRMNUMBER, string vICUACT, string vICFILENAME)
        {
            string response = string.Empty;
            vICFILENAME = UploadFileBLL.GenerateCSVFile(vICFILENAME);
            DAL.MISReport.ReportDebitCreditAgingAnalysisDAL vDebitCreditAgingAnalysisDAL = new DAL.MISReport.ReportDebitCreditAgingAnalysisDAL(CurrUserObj);
            response = vDebitCreditAgingAnalysisDAL.SaveDataForDebitCreditAging(vINFIRMNUMBER, vICUACT, vICFILENAME);
            return response;
        }


        #endregion

        #region Private Methods...

        /// <summary>
        /// Maps each row to a DebitCreditAgingAnalysisSC and returns null for a table with no rows.
        /// The account code is read from the column ACCOUTCODE. In both branches any ampersand in
        /// CLIENTNAME becomes the word AND, so "A &amp; B" turns into "A AND B" with the spaces
        /// kept. NCURRBALANCE feeds CURRDRCR, and NNETFINALDRCR1 to 12 feed COL1 to COL12.
        /// </summary>
        private List<DebitCreditAgingAnalysisSC> FillDebitCredit(DataTable mDataTable, string vDebitCreditOption, bool vcIsNewCheck)
        {
            List<DebitCreditAgingAnalysisSC> items = null;
            if (mDataTable.Rows.Count == 0) return null;
            // With cIsNewCheck set, every balance is copied as read and no row is removed,
            // whatever cDebitCreditOption says.
            if (vcIsNewCheck)
            {
                items = mDataTable.Rows.Cast<DataRow>().Select(dr => new DebitCreditAgingAnalysisSC
                {
                    CACCOUNTCODE = BLLConverter.GetString(dr, "ACCOUTCODE"),
                    CACCOUNTNAME = BLLConverter.GetString(dr, "CLIENTNAME").Contains('&') ? BLLConverter.GetString(dr, "CLIENTNAME").Replace("&", "AND") : BLLConverter.GetString(dr, "CLIENTNAME"),
                    CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                    CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                    CURRDRCR = BLLConverter.GetDouble(dr, "NCURRBALANCE"),
                    COL1 = BLLConverter.GetDouble(dr, "NNETFINALDRCR1"),
                    COL2 = BLLConverter.GetDouble(dr, "NNETFINALDRCR2"),
                    COL3 = BLLConverter.GetDouble(dr, "NNETFINALDRCR3"),
                    COL4 = BLLConverter.GetDouble(dr, "NNETFINALDRCR4"),
                    COL5 = BLLConverter.GetDouble(dr, "NNETFINALDRCR5"),
                    COL6 = BLLConverter.GetDouble(dr, "NNETFINALDRCR6"),
                    COL7 = BLLConverter.GetDouble(dr, "NNETFINALDRCR7"),
                    COL8 = BLLConverter.GetDouble(dr, "NNETFINALDRCR8"),
                    COL9 = BLLConverter.GetDouble(dr, "NNETFINALDRCR9"),
                    COL10 = BLLConverter.GetDouble(dr, "NNETFINALDRCR10"),
                    COL11 = BLLConverter.GetDouble(dr, "NNETFINALDRCR11"),
                    COL12 = BLLConverter.GetDouble(dr, "NNETFINALDRCR12"),
                    CFREEZACCOUNT = BLLConverter.GetString(dr, "CFREEZACCOUNT"),
                    nfreebal = BLLConverter.GetDouble(dr, "nfreebal"),
                    namount = BLLConverter.GetDouble(dr, "namount"),
                    cClientPOA = BLLConverter.GetString(dr, "cClientPOA"),

                }).ToList();
            }
            else
            {
                // Each balance is clamped by sign: with "Creditors" a positive value becomes 0,
                // and with "Debitors" a negative value becomes 0. Any other option string,
                // compared ordinally and case-sensitively, keeps the value. For example,
                // NCURRBALANCE 150 gives 0 under "Creditors" and stays 150 under "Debitors", while
                // -80 stays -80 under "Creditors" and gives 0 under "Debitors". Zero itself is
                // kept in every case.
                items = mDataTable.Rows.Cast<DataRow>().Select(dr => new DebitCreditAgingAnalysisSC
                {
                    CACCOUNTCODE = BLLConverter.GetString(dr, "ACCOUTCODE"),
                    CACCOUNTNAME = BLLConverter.GetString(dr, "CLIENTNAME").Contains('&') ? BLLConverter.GetString(dr, "CLIENTNAME").Replace("&", "AND") : BLLConverter.GetString(dr, "CLIENTNAME"),
                    CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                    CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                    CURRDRCR = (vDebitCreditOption == "Creditors" && BLLConverter.GetDouble(dr, "NCURRBALANCE") > 0) ? 0 : (vDebitCreditOption == "Debitors" && BLLConverter.GetDouble(dr, "NCURRBALANCE") < 0) ? 0 : BLLConverter.GetDouble(dr, "NCURRBALANCE"),
                    COL1 = (vDebitCreditOption == "Creditors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR1") > 0) ? 0 : (vDebitCreditOption == "Debitors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR1") < 0) ? 0 : BLLConverter.GetDouble(dr, "NNETFINALDRCR1"),
                    COL2 = (vDebitCreditOption == "Creditors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR2") > 0) ? 0 : (vDebitCreditOption == "Debitors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR2") < 0) ? 0 : BLLConverter.GetDouble(dr, "NNETFINALDRCR2"),
                    COL3 = (vDebitCreditOption == "Creditors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR3") > 0) ? 0 : (vDebitCreditOption == "Debitors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR3") < 0) ? 0 : BLLConverter.GetDouble(dr, "NNETFINALDRCR3"),
                    COL4 = (vDebitCreditOption == "Creditors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR4") > 0) ? 0 : (vDebitCreditOption == "Debitors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR4") < 0) ? 0 : BLLConverter.GetDouble(dr, "NNETFINALDRCR4"),
                    COL5 = (vDebitCreditOption == "Creditors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR5") > 0) ? 0 : (vDebitCreditOption == "Debitors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR5") < 0) ? 0 : BLLConverter.GetDouble(dr, "NNETFINALDRCR5"),
                    COL6 = (vDebitCreditOption == "Creditors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR6") > 0) ? 0 : (vDebitCreditOption == "Debitors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR6") < 0) ? 0 : BLLConverter.GetDouble(dr, "NNETFINALDRCR6"),
                    COL7 = (vDebitCreditOption == "Creditors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR7") > 0) ? 0 : (vDebitCreditOption == "Debitors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR7") < 0) ? 0 : BLLConverter.GetDouble(dr, "NNETFINALDRCR7"),
                    COL8 = (vDebitCreditOption == "Creditors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR8") > 0) ? 0 : (vDebitCreditOption == "Debitors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR8") < 0) ? 0 : BLLConverter.GetDouble(dr, "NNETFINALDRCR8"),
                    COL9 = (vDebitCreditOption == "Creditors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR9") > 0) ? 0 : (vDebitCreditOption == "Debitors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR9") < 0) ? 0 : BLLConverter.GetDouble(dr, "NNETFINALDRCR9"),
                    COL10 = (vDebitCreditOption == "Creditors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR10") > 0) ? 0 : (vDebitCreditOption == "Debitors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR10") < 0) ? 0 : BLLConverter.GetDouble(dr, "NNETFINALDRCR10"),
                    COL11 = (vDebitCreditOption == "Creditors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR11") > 0) ? 0 : (vDebitCreditOption == "Debitors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR11") < 0) ? 0 : BLLConverter.GetDouble(dr, "NNETFINALDRCR11"),
                    COL12 = (vDebitCreditOption == "Creditors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR12") > 0) ? 0 : (vDebitCreditOption == "Debitors" && BLLConverter.GetDouble(dr, "NNETFINALDRCR12") < 0) ? 0 : BLLConverter.GetDouble(dr, "NNETFINALDRCR12"),
                    CFREEZACCOUNT = BLLConverter.GetString(dr, "CFREEZACCOUNT"),
                    nfreebal= BLLConverter.GetDouble(dr,"nfreebal"),
                    namount=BLLConverter.GetDouble(dr,"namount"),
                    cClientPOA = BLLConverter.GetString(dr, "cClientPOA"),

                }).ToList();
                // Drops rows whose current balance and first three buckets are all zero after
                // clamping. COL4 to COL12 are not checked, so a row with amounts only in later
                // buckets is removed too. Decrementing i after RemoveAt makes the loop revisit the
                // same index, which now holds the next row. For example, with rows A and B both
                // all-zero, A is removed at 0, i returns to 0, and B, shifted there, is removed
                // next instead of being skipped.
                for (int i = 0; i < items.Count; i++)
                {
                    if (items.ElementAt(i).CURRDRCR == 0 && items.ElementAt(i).COL1 == 0 && items.ElementAt(i).COL2 == 0 && items.ElementAt(i).COL3 == 0)
                    { items.RemoveAt(i); i--; }
                }
            }
            return items;
        }
        #endregion
    }
}
