/*
 * Builds an ISIN transaction statement. The DAL returns one row per transaction, each row is
 * mapped to a TransIPOISINStatementReportSC, and the list is serialized into a ServiceResponse
 * under the key TransactionList. During mapping, getNetBalance keeps a running balance quantity in
 * static fields. That balance restarts whenever the key made from client BOID, ISIN code and
 * transaction type changes between consecutive rows. FillTransIPOISINStatementReport clears this
 * state before mapping, so each report's balances depend on calls not overlapping and on rows
 * arriving grouped by that key.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using System.Data;
using BelmeRa.Model.Reports.Main_Reports;
using DAL;
using DAL.Reports;


namespace BLL.Reports.Main_Reports
{
    public sealed class TransIPOISINStatementReportBLL
    {
        private UserSC CurrUserObj { get; set; }

        public TransIPOISINStatementReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }



        /// <summary>
        /// These fields are static, so the running balance and the last key are shared by every
        /// instance and every call of this class; the running balance and the last key are reset
        /// at the start of each report.
        /// </summary>
        private static double result = 0;
        private static double resultclientisin = 0;
        private static double resultcount = 0;
        private static string OldName = string.Empty;
        /// <summary>
        /// Fetches the rows for the given criteria and returns them serialized; NSORTORDER only
        /// decides which column CGrIndex takes.
        /// </summary>
        public ServiceResponse GetDataForIsinTransaction(TransIPOISINStatementReportSCParam vTransIPOISINStatementReportSCParam)
        {
            var mListContainer = new ListContainer() { AllowIndexing = true };
            DataTable mDataTable = null;

            TransIPOISINStatementReportDAL mTransIPOISINStatementReportDAL = new TransIPOISINStatementReportDAL(CurrUserObj);
            mDataTable = mTransIPOISINStatementReportDAL.GetDataForIsinTransaction(vTransIPOISINStatementReportSCParam);
            // When the DAL gives a null or empty table, DALException.SendMessage is called with a
            // no-data message before any mapping.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            List<TransIPOISINStatementReportSC> mTransIPOISINStatementReportSC = FillTransIPOISINStatementReport(mDataTable, vTransIPOISINStatementReportSCParam.NSORTORDER);

            // Excel and direct output follow the same steps as every other output type: the list
            // is added under TransactionList and serialized.
            if (vTransIPOISINStatementReportSCParam.REPORTOUTPUTTYPE == ReportOutputType.MS_Excel ||
                vTransIPOISINStatementReportSCParam.REPORTOUTPUTTYPE == ReportOutputType.OutputDirect)
            {
                mListContainer.Add("TransactionList", mTransIPOISINStatementReportSC);
                return BLLCompressor.Serialize(ref mListContainer);
            }
            else
            {
                mListContainer.Add("TransactionList", mTransIPOISINStatementReportSC);
                return BLLCompressor.Serialize(ref mListContainer);
            }
        }
        /// <summary>
        /// A change of NewName from the previous call resets the balance to 0 first. A non-zero
        /// debit is subtracted and that row's credit is ignored; only a zero debit adds the credit.
        /// Example for one key: credit 100 gives 100, then debit 30 with credit 5 gives 70, then
        /// debit 70 gives 0, returned as null unless vPRINTZERO is "Y".
        /// </summary>
        public static double? getNetBalance(double debit, double credit, string NewName, string vPRINTZERO)
        {
            if (NewName != OldName)
            {
                result = 0;
                OldName = NewName;
            }
            if (debit != 0) result -= debit; else result += credit;

            // Only the returned value is rounded to 3 decimals; the stored balance keeps full
            // precision, so rounding does not build up across rows.
            if (result != 0) return Math.Round(result, 3);
            else
            {
                // Only exactly "Y" returns 0 for a zero balance; any other value, null included,
                // returns null so the balance prints blank.
                if (vPRINTZERO == "Y") return 0;
                else return null;
            }
        }

        /// <summary>
        /// Maps rows to report objects in table order; an empty table yields null rather than an
        /// empty list.
        /// </summary>
        private List<TransIPOISINStatementReportSC> FillTransIPOISINStatementReport(DataTable mDataTable, int vSortOrder)
        {
            List<TransIPOISINStatementReportSC> mTransIPOISINStatementReportSClist = null;

            if (mDataTable.Rows.Count == 0) return null;
            // Without this, a first row whose key matched the last key of an earlier report would
            // carry on that report's balance.
            result = 0;
            OldName = string.Empty;
            // ToList walks the rows in order and each initializer runs top to bottom, so
            // getNetBalance sees rows in DataTable order; rows with the same key that are not
            // adjacent start a fresh balance.
            mTransIPOISINStatementReportSClist = (from dr in mDataTable.Rows.Cast<DataRow>()
                                                  select new TransIPOISINStatementReportSC()
                                                  {
                                                      // The balance key joins CCLIENTBOID, CISINCODE and
                                                      // CTRANSACTIONTYPE with no separator, and "N" turns
                                                      // zero balances into null. CGrIndex below uses the
                                                      // ISIN short name when vSortOrder is 0 and the ISIN
                                                      // code for any other value.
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
                                                      CTRANSACTIONTYPENAME = BLLConverter.GetString(dr, "CTRANSACTIONTYPEDATA"),
                                                      CCLIENTNAMECODE = BLLConverter.GetString(dr, "CCLIENTNAME") + "         CLIENT ID: " + BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                      CGrIndex = vSortOrder == 0 ? BLLConverter.GetString(dr, "CISINSHORTNAME") : BLLConverter.GetString(dr, "CISINCODE"),
                                                      CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                                      CFEESMAINCODE = BLLConverter.GetString(dr, "CFEESMAINCODE"),
                                                  }).ToList();
            return mTransIPOISINStatementReportSClist;
        }
    }
}
