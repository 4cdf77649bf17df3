/*
 * Builds the bank reconciliation report from a DataSet returned by the DAL. Each row of the
 * "TblMain" table becomes a BankReconcilationReportSC object. Its opening and closing balances are
 * turned into text with a Dr or Cr suffix, and it also receives four detail lists built from the
 * "TblRecp", "TblPay", "TblCredit" and "TblDebit" tables. The resulting list is placed in a
 * ListContainer, which is returned either as a plain serialized stream or through BLLCompressor,
 * depending on the requested output type. Excel export goes straight to the DAL, and the only
 * state kept is the user object passed to every DAL instance created here.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BelmeRa.Model.Authentication;
using BLLConverter = BLL.BLLConverter;
using BelmeRa.Model.Reports;
using DBDAL = DAL.Reports;
using BLLDTO = BelmeRa.Model;
using ModelDTO = BelmeRa.Model;
using SerializationHelper = BelmeRa.Model.SerializationHelper;

namespace BLL.Reports
{
    public sealed class ReportBankReconcilationBLL
    {
        /// <summary>
        /// Set once by the constructor and handed to each DAL object the methods create, so every
        /// query runs for the user this instance was built with.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public ReportBankReconcilationBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }


        /// <summary>
        /// Takes the parameter object itself rather than a serialized request, and reads its
        /// REPORTOUTPUTTYPE to choose how the response is encoded.
        /// </summary>
        public BLLDTO.ServiceResponse GetDataForBankReconcilationReport(BankReconcilationReportParamSC vBankReconcilationReportParamSC)
        {
            DataSet lResultDataSet = null;
            BLLDTO.ListContainer lServiceReponseListContainer = new BLLDTO.ListContainer();
           DBDAL.ReportBankReconcilationDAL ldalreportDALS = new DBDAL.ReportBankReconcilationDAL(CurrUserObj);
            lResultDataSet = ldalreportDALS.GetDataForBankReconcilationReport(vBankReconcilationReportParamSC);

            List<BankReconcilationReportSC> lBankReconcilationReportSCs = FillBankReconcilationReportSC(lResultDataSet);

            // FillBankReconcilationReportSC returns null when "TblMain" has no rows, so a null
            // here is the empty-result case, reported through DALException.SendMessage.
            if (lBankReconcilationReportSCs == null)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            lServiceReponseListContainer.Add(lBankReconcilationReportSCs);

            // DATASET and UNSPECIFIED get the container serialized with SerializationHelper into
            // DataStream. Every other output type falls through to BLLCompressor.Serialize below.
            if (vBankReconcilationReportParamSC.REPORTOUTPUTTYPE == ModelDTO.Reports.ReportOutputType.DATASET || vBankReconcilationReportParamSC.REPORTOUTPUTTYPE == ModelDTO.Reports.ReportOutputType.UNSPECIFIED)
            {
                ModelDTO.ServiceResponse lSC = new ModelDTO.ServiceResponse()
                {
                    DataStream = ModelDTO.SerializationHelper.Serialize(lServiceReponseListContainer)
                };
                return lSC;
            }

            if (lBankReconcilationReportSCs == null)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            return BLLCompressor.Serialize<ModelDTO.ListContainer>(ref lServiceReponseListContainer);

       }

        /// <summary>
        /// No mapping happens here: the DAL receives the parameters and the target file name
        /// unchanged.
        /// </summary>
        public void ExportToExcelBankRecoReport(BankReconcilationReportParamSC vBankReconcilationReportParamSC, string vCEXPORTFILENAME)
        {
            DBDAL.ReportBankReconcilationDAL rBankReconcilationDAL = new DBDAL.ReportBankReconcilationDAL(CurrUserObj);
            rBankReconcilationDAL.ExportToExcelBankRecoReport(vBankReconcilationReportParamSC, vCEXPORTFILENAME);
        }

        private List<BankReconcilationReportSC> FillBankReconcilationReportSC(DataSet vDataSet)
        {
            List<BankReconcilationReportSC> lBankReconcilationReportSCs = null;

            // Expects a table named "TblMain" in the DataSet. The four detail tables must also be
            // present, because each main row reads them by name.
            if (vDataSet.Tables["TblMain"].Rows.Count == 0)
                return null;

            lBankReconcilationReportSCs=
                (from dr in vDataSet.Tables["TblMain"].Rows.Cast<DataRow>()
                 select new BankReconcilationReportSC()
                 {
                     // The detail lists are built inside the projection, so each main row gets its
                     // own converted copy of all four tables. The closing balance adds the opening
                     // balance, NBANKVOUCHERAMT and NCLOSE; for example 1000 + (-250.5) + 0 =
                     // 749.5 prints as "749.50 Dr". The opening balance alone goes through the
                     // one-argument GetBalance.
                     NFLAG = BLLConverter.GetInt32(dr, "NFLAG"),
                     OPBALANCE = BLLConverter.GetNullableDouble(dr, "nopbal"),
                     CCLOSINGBALANCE = GetBalance(BLLConverter.GetNullableDouble(dr, "nopbal"), BLLConverter.GetDouble(dr, "NBANKVOUCHERAMT"), BLLConverter.GetDouble(dr, "NCLOSE")),//nopbal +NBANKSTMT + nclosingbal
                     COPENINGBALANCE = GetBalance(BLLConverter.GetNullableDouble(dr, "nopbal")),
                     BankRecoReceiptList = FillBankReconcilationSC(vDataSet.Tables["TblRecp"]),
                     BankRecoPaymentList = FillBankReconcilationSC(vDataSet.Tables["TblPay"]),
                     BankRecoCreditList = FillBankReconcilationSC(vDataSet.Tables["TblCredit"]),
                     BankRecoDebitList = FillBankReconcilationSC(vDataSet.Tables["TblDebit"]),
                 }).ToList();

            return lBankReconcilationReportSCs;
        }

        /// <summary>
        /// Returns null rather than an empty list for a table with no rows, so any of the four
        /// detail lists on a report object can be null.
        /// </summary>
        private List<BankReconcilationSC> FillBankReconcilationSC(DataTable vDataTable)
        {
            List<BankReconcilationSC> lBankReconcilationScList = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            lBankReconcilationScList =
                (from dr in vDataTable.Rows.Cast<DataRow>()
                 select new BankReconcilationSC()
                 {
                     DVOUCHERDATE = BLLConverter.GetDateTime(dr,"DVOUCHERDATE"),
                     CVOUCHERNO = BLLConverter.GetString( dr,"CVOUCHERNO"),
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
                     DVALUEDATE =BLLConverter.GetDateTime(dr,"DVALUEDATE")
                 }).ToList();

            return lBankReconcilationScList;
        }


        /// <summary>
        /// Null parts are skipped and so count as zero. A positive total prints with " Dr", while a
        /// negative total is negated and prints with " Cr"; for example -42.5 gives "42.50 Cr".
        /// </summary>
        private string GetBalance(double? nopbal, double? nbankstmt, double? nclbal)
        {
            double lbalance = 0;
            string lstrAmt = string.Empty;

            if (nopbal != null)
                lbalance = nopbal.Value;

            if (nbankstmt != null)
                lbalance = lbalance + nbankstmt.Value;

            if (nclbal != null)
                lbalance = lbalance + nclbal.Value;

            // The sum is compared after rounding to two places, so a tiny rounding remainder such
            // as 1e-12 prints "Nil".
            if (System.Math.Round(lbalance, 2, System.MidpointRounding.AwayFromZero) == 0)
                lstrAmt = "Nil";
            else
                lstrAmt = lbalance > 0 ? string.Format("{0:0.00}", lbalance) + " Dr" : string.Format("{0:0.00}", lbalance * -1) + " Cr";

            return lstrAmt;
        }

        /// <summary>
        /// Compares the raw value with zero, without the rounding used by the three-argument
        /// version. So 0.001 prints "0.00 Dr" here, where the other overload would print "Nil".
        /// </summary>
        private string GetBalance(double? nopbal)
        {
            double lbalance = 0;
            string lstrAmt = string.Empty;

            if (nopbal != null)
                lbalance = nopbal.Value;
            

            if (lbalance == 0)
                lstrAmt = "Nil";
            else
                lstrAmt = lbalance > 0 ? string.Format("{0:0.00}", lbalance) + " Dr" : string.Format("{0:0.00}", lbalance * -1) + " Cr";

            return lstrAmt;
        }

    }
}
