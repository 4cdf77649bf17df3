/*
 * Loads debtor/creditor ageing balances through ReportDebitCreditAgingAnalysisDAL, maps each row
 * into an ageing record, and returns the list packed into a compressed ServiceResponse. The
 * caller's option picks one side. "Creditors" zeroes every positive balance and "Debitors" zeroes
 * every negative one, so each column keeps only amounts of the chosen sign. Rows whose current
 * balance and first three ageing columns all end up zero are then dropped. A separate save path
 * turns a file name into a CSV file through UploadFileBLL and passes it, with firm number and
 * account, to the same DAL.
 */
using DAL;
using DAL.MISReport;
using Model;
using Model.MISReports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BLL.MISReports
{
    public sealed class DebitorCreditorAgeingAnalysisBLL
    {
        /// <summary>
        /// User context given to every DAL object this class creates, so each query runs for the
        /// logged-in user.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        #region Contructor
        public DebitorCreditorAgeingAnalysisBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        public Model.ServiceResponse GetDataForDebitCreditAging(Model.MISReports.DebitCreditAgingAnalysisParamSC vDebitCreditAgingAnalysisParamSC)
        {
            Model.ServiceResponse ServiceResponseOutput = null;
            Model.ListContainer ListContainerOutput = null;

            List<Model.MISReports.DebitCreditAgingAnalysisSC> vDebitCreditAgingAnalysisList = null;
            System.Data.DataTable vDataTable = null;
            ListContainerOutput = new ListContainer();

            DAL.MISReport.ReportDebitCreditAgingAnalysisDAL vReportDebitCreditAgingAnalysisDAL = new ReportDebitCreditAgingAnalysisDAL(CurrUserObj);

            vDataTable = vReportDebitCreditAgingAnalysisDAL.GetDataForDebitCreditAging(vDebitCreditAgingAnalysisParamSC);
            // The rows are mapped before the emptiness check, so an empty table puts a null list,
            // not an empty one, into the container.
            vDebitCreditAgingAnalysisList = FillDebitCredit(vDataTable, vDebitCreditAgingAnalysisParamSC.cDebitCreditOption);
            ListContainerOutput.Add(vDebitCreditAgingAnalysisList);


            // Reports the no-data message through DALException only after the list has already
            // been added to the container.
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            // The container is passed by ref to the compressor, which produces the response
            // returned to the caller.
            ServiceResponseOutput = BLLCompressor.Serialize(ref ListContainerOutput);

            return ServiceResponseOutput;
        }

        public string SaveDataForDebitCreditAging(int vINFIRMNUMBER, string vICUACT, string vICFILENAME)
        {
            string Output = string.Empty;

            // The name given by the caller is replaced by whatever GenerateCSVFile returns, and
            // only that returned value reaches the DAL.
            vICFILENAME = UploadFileBLL.GenerateCSVFile(vICFILENAME);

            DAL.MISReport.ReportDebitCreditAgingAnalysisDAL vReportDebitCreditAgingAnalysisDAL = new ReportDebitCreditAgingAnalysisDAL(CurrUserObj);

            // Returns the DAL's string result unchanged.
            Output = vReportDebitCreditAgingAnalysisDAL.SaveDataForDebitCreditAging(vINFIRMNUMBER, vICUACT, vICFILENAME);

            return Output;
        }

        /// <summary>
        /// Returns null, not an empty list, when the table has no rows. The option must match
        /// "Creditors" or "Debitors" exactly, including case; any other value keeps every sign.
        /// Example: with "Creditors", a balance of 150 becomes 0 and -150 stays -150; with
        /// "Debitors", -150 becomes 0 and 150 stays. The same rule applies to CURRDRCR and COL1 to
        /// COL12. Any '&amp;' in the client name becomes "AND", so "A &amp; B" turns into "A AND
        /// B".
        /// </summary>
        private List<Model.MISReports.DebitCreditAgingAnalysisSC> FillDebitCredit(System.Data.DataTable mDataTable, string vDebitCreditOption)
        {
            List<Model.MISReports.DebitCreditAgingAnalysisSC> list = null;
            if (mDataTable.Rows.Count == 0) return null;

            list = mDataTable.Rows.Cast<System.Data.DataRow>().Select(dr => new Model.MISReports.DebitCreditAgingAnalysisSC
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
                nfreebal = BLLConverter.GetDouble(dr, "nfreebal"),
                namount = BLLConverter.GetDouble(dr, "namount"),
                cClientPOA = BLLConverter.GetString(dr, "cClientPOA"),
            }).ToList();

            // Drops rows where CURRDRCR, COL1, COL2 and COL3 are all zero after the sign filter.
            // COL4 to COL12 are not checked, so a row that is zero in those four but 500 in COL7
            // is still removed.
            for (int i = 0; i < list.Count; i++)
            {
                if (list.ElementAt(i).CURRDRCR == 0 && list.ElementAt(i).COL1 == 0 && list.ElementAt(i).COL2 == 0 && list.ElementAt(i).COL3 == 0)
                {
                    list.RemoveAt(i);
                    // Steps back after RemoveAt, because the next row shifts into slot i and would
                    // otherwise be skipped.
                    i--;
                }
            }

            return list;
        }
    }
}
