/*
 * Builds a transaction statement for securities identified by ISIN, attaching to each row a
 * running quantity balance that restarts whenever the client, ISIN or transaction type changes.
 * GetDataForIsinTransaction fetches rows from TransIPOISINStatementReportDAL,
 * FillTransIPOISINStatementReport maps them into TransIPOISINStatementReportSC objects, and the
 * list is stored under the name TransactionList before compression. The running balance lives in
 * thread-static fields shared by every instance on one thread: FillTransIPOISINStatementReport resets them, then calls
 * getNetBalance once per row in table order, so each group's rows must arrive together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL;
using DAL.Reports;
using Model.Reports.Main_Reports;
using Model;
using System.Linq.Expressions;

namespace BLL.Reports.Main_Reports
{
    public sealed class TransIPOISINStatementReportBLL
    {
        /// <summary>
        /// Running balance of the current group, carried from one getNetBalance call to the next.
        /// </summary>
        [ThreadStatic]
        private static double result=0;
        private static double resultclientisin = 0;
        private static double resultcount = 0;
        /// <summary>
        /// Group key of the previous row; a different key resets result to zero.
        /// </summary>
        [ThreadStatic]
        private static string OldName = string.Empty;   
        #region private variables
        private Model.Authentication.UserSC CurrUserObj;
        #endregion
        public TransIPOISINStatementReportBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public Model.ServiceResponse GetDataForIsinTransaction(TransIPOISINStatementReportSCParam vTransIPOISINStatementReportSCParam)
        {
            Model.ServiceResponse response = null;
            DataTable dataTable = null; 
            
            ListContainer lstContainer = new ListContainer { AllowIndexing = true };
            TransIPOISINStatementReportDAL One_trasisindataDAL = new TransIPOISINStatementReportDAL(CurrUserObj);

            dataTable = One_trasisindataDAL.GetDataForIsinTransaction(vTransIPOISINStatementReportSCParam);
            if (dataTable == null || dataTable.Rows.Count == 0) { DALException.SendMessage("No Data found for this criteria."); }
            // NSORTORDER only chooses each row's grouping value, CGrIndex; it does not reorder the
            // list.
            List<TransIPOISINStatementReportSC> lstTransIPOISINStatementReportSC = FillTransIPOISINStatementReport(dataTable, vTransIPOISINStatementReportSCParam.NSORTORDER);

            // Excel or PDF output and on-screen output go through the same steps: the list is
            // added under TransactionList and compressed.
            if (vTransIPOISINStatementReportSCParam.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.Excel || vTransIPOISINStatementReportSCParam.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.PDF)
            {
                lstContainer.Add("TransactionList",lstTransIPOISINStatementReportSC);
                return BLLCompressor.Serialize<ListContainer>(ref lstContainer);
            }
            else
            {
                lstContainer.Add("TransactionList", lstTransIPOISINStatementReportSC);
                return BLLCompressor.Serialize<ListContainer>(ref lstContainer);
            }
            
        }

        /// <summary>
        /// Adds one row to the running balance for key NewName: a nonzero debit is subtracted, and
        /// only otherwise is the credit added, so a row carrying both counts the debit alone.
        /// Example for one key: credit 100 gives 100, then debit 30 gives 70; a row with a new key
        /// and debit 5 then restarts at -5. Nonzero results are rounded to three decimals; a zero
        /// balance returns 0 when vPRINTZERO is "Y" and null for any other value.
        /// </summary>
        public static double? getNetBalance(double debit, double credit, string NewName, string vPRINTZERO)
        {
            if (NewName != OldName)
            {
                result = 0;
                OldName = NewName;

            }
            if (debit != 0)
                result = result - debit;
            else
                result = result + credit;

            if (result != 0)
            {
                // Only the returned value is rounded; result keeps full precision for the next
                // row.
                return Math.Round(result, 3);
            }
            else
            {
                if (vPRINTZERO == "Y")
                    return 0;
                else
                    return null;
            }
        }
        private List<TransIPOISINStatementReportSC> FillTransIPOISINStatementReport(DataTable mDataTable,int vSortOrder)
        {
            List<TransIPOISINStatementReportSC> lstTransIPOISINStatementReportSC = null;

            // Empty input returns null before the static state is touched.
            if (mDataTable.Rows.Count == 0) return null;
            // Both static fields are reset so a balance left by an earlier report cannot carry
            // into the first group of this one.
            result = 0;
            OldName = string.Empty;
            // NBALQTY calls getNetBalance inside the select, so ToList evaluates it row by row in
            // table order. The group key is the client BOID, ISIN code and transaction type joined
            // into one string, and passing "N" leaves zero balances as null. CGrIndex takes the
            // ISIN short name when the sort order is 0 and the ISIN code otherwise.
            lstTransIPOISINStatementReportSC = (from DataRow dr in mDataTable.Rows
                                                select new TransIPOISINStatementReportSC
                                                {
                                                    INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CISINCODE")),
                                                    NBALQTY = getNetBalance(BLLConverter.GetDouble(dr, "NDRQTY"), BLLConverter.GetDouble(dr, "NCRQTY"), BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CISINCODE") + BLLConverter.GetString(dr, "CTRANSACTIONTYPE"), "N"),
                                                    CCDSLDESCRIPTION = BLLConverter.GetString(dr, "CCDSLDESCRIPTION"),
                                                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                    CCOUNTERSETTLEMENTID = BLLConverter.GetString(dr, "CCOUNTERSETTLEMENTID"),
                                                    CDRCR = BLLConverter.GetString(dr, "CDRCR"),
                                                    CFREEORDER = BLLConverter.GetString(dr, "CFREEORDER"),
                                                    CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                    CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                    CTRANSACTIONTYPE = BLLConverter.GetString(dr, "CTRANSACTIONTYPE"),
                                                    DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                                    NCDSLTRANSACTIONNO = BLLConverter.GetDouble(dr, "NCDSLTRANSACTIONNO"),
                                                    NCRQTY = BLLConverter.GetNullableDouble(dr, "NCRQTY"),
                                                    NDRQTY = BLLConverter.GetNullableDouble(dr, "NDRQTY"),
                                                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                    NFLAG = BLLConverter.GetInt32(dr, "NFLAG"),
                                                    NMAINFLAG = BLLConverter.GetInt32(dr, "NMAINFLAG"),
                                                    NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                                    NTRANSACTIONTYPE = BLLConverter.GetInt32(dr, "NTRANSACTIONTYPE"),
                                                    CCLIENTNAMECODE = BLLConverter.GetString(dr, "CCLIENTNAME") +"         CLIENT ID: "+ BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                    CGrIndex =(vSortOrder==0?BLLConverter.GetString(dr, "CISINSHORTNAME"):BLLConverter.GetString(dr, "CISINCODE")),
                                                    CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                                    CFEESMAINCODE = BLLConverter.GetString(dr, "CFEESMAINCODE")
                                                }).ToList();
            return lstTransIPOISINStatementReportSC;
        }
    }
}
