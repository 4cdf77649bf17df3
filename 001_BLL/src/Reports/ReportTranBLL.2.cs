/*
 * Builds depository transaction statement data for client accounts. Each public entry point asks
 * ReportTranStDAL for a DataTable or DataSet, maps the rows into report model lists, and either
 * serializes them with BLLCompressor or returns them directly. Running balances come from
 * getNetBalance and getscriptgrbal. Both keep their totals and last-seen keys in thread-static
 * fields that the mapping lambdas call once per row. Because of this, the rows must arrive sorted
 * by their grouping keys, and each report path must reset the statics before mapping.
 */
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using DAL.Reports;


namespace BLL.Reports
{
    public sealed class ReportTranBLL
    {
        /// <summary>
        /// These running totals are static per thread, so they carry over between calls made on
        /// the same thread; each report path resets them before filling rows.
        /// </summary>
        [ThreadStatic]
        private static double result = 0;
        /// <summary>
        /// Running quantity for one security of one holder, ignoring transaction type;
        /// getscriptgrbal resets it whenever the holder-plus-security key changes.
        /// </summary>
        [ThreadStatic]
        private static double resultclientisin = 0;
        /// <summary>
        /// Counts rows in the current holder-plus-security group whose transaction type differs
        /// from the type recorded at the group's first row.
        /// </summary>
        [ThreadStatic]
        private static double resultcount = 0;
        /// <summary>
        /// Key of the row group whose running balance is held in result. Because ThreadStatic
        /// initializers run only on the first thread that touches the type, on other threads this
        /// starts as null rather than empty.
        /// </summary>
        [ThreadStatic]
        private static string OldName = string.Empty;
        [ThreadStatic]
        private static string Oldclientisincode = string.Empty;
        [ThreadStatic]
        private static string Oldtrantype = string.Empty;
        /// <summary>
        /// Caller's user context, handed to every ReportTranStDAL created here; its CISDISABLEMASK
        /// value is also passed into the row mappers.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public ReportTranBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// To get Batch Single transaction report
        /// </summary>
        public ServiceResponse GetBoTranSingle(string vTranStDate, string vTranEnDate, string vBoCode, int vFirmnumber)
        {
            List<SelectedClientSC> mReport = null;
            ReportTranStDAL mReportDAL = null;
            DataTable mdt = null;
            mReportDAL = new ReportTranStDAL(CurrUserObj);
            mdt = mReportDAL.GetBoTranSingle(vTranStDate, vTranEnDate, vBoCode, vFirmnumber, null);
            mReport = GetBoTranSingleExtracted(mdt);
            if (mReport != null)
                return BLLCompressor.Serialize(ref mReport);
            else
                return null;
        }

        /// <summary>
        /// Get Net Balance
        /// </summary>
        public static double? getNetBalance(double debit, double credit, string NewName, string vPRINTZERO)
        {
            // A new key restarts the running total, so rows for one holder, security and type must
            // be contiguous. For example, rows with credit 100, then debit 30, then debit 70 under
            // one key yield 100, 70 and then zero.
            if (NewName != OldName)
            {
                result = 0;
                OldName = NewName;
            }

            // Each row counts as one side only: when debit is non-zero, credit is ignored even if
            // it is also set.
            if (debit != 0)
                result = result - debit;
            else
                result = result + credit;
            // A zero balance is reported as 0 only when vPRINTZERO is exactly "Y"; any other
            // value, including null, gives null so the cell prints blank.
            if (result != 0)
                return Math.Round(result, 3);
            else
            {
                if (vPRINTZERO == "Y")
                    return 0;
                else
                    return null;
            }
        }
        /// <summary>
        /// Get Qty
        /// </summary>
        public static double? getdrcrQty(double? qty)
        {
            double? str = null;

            if (qty != 0)
                str = Convert.ToDouble(qty);

            return str;

        }

        /// <summary>
        /// Get Script wise balance
        /// </summary>
        public static string getscriptgrbal(double debit, double credit, string vclientisincode, string vtrantype, string vshortname, string vPRINTZERO)
        {
            // Security-wise state is static per thread and shared by every instance on it; rows must
            // arrive grouped by holder and security or the totals mix across groups.
            if (vclientisincode != Oldclientisincode)
            {
                // Starting a new holder-plus-security group clears both counters and records this
                // row's type as the reference type for the whole group.
                resultcount = 0;
                resultclientisin = 0;
                Oldclientisincode = vclientisincode;
                Oldtrantype = vtrantype;
            }
            else
            {
                // Oldtrantype is not updated here, so every row whose type differs from the
                // group's first type raises the count, not just each change of type.
                if (vtrantype != Oldtrantype)
                    resultcount = resultcount + 1;
            }
            if (debit != 0)
                resultclientisin = resultclientisin - debit;
            else
                resultclientisin = resultclientisin + credit;
            // A group line is produced only when the group's net quantity is non-zero and at least
            // two rows differ in type from the first. For example, types T1, T2, T2 give counts 0,
            // 1, 2, so the third row gets the line.
            if (resultclientisin != 0)
            {
                if (resultcount > 1)
                {
                    // The name is padded and then cut to exactly 50 characters. The figure printed
                    // is result, the per-holder, security and type balance that getNetBalance has
                    // just set for this same row in FillReportTranSC, formatted to three decimals.
                    return vshortname.PadRight(50).Substring(0, 50) + " Balance    " + string.Format("{0:0.000}", Math.Round(result, 3));
                }
                else
                    return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// To get Transaction Statement report data for Print
        /// </summary>
        public ServiceResponse GetTranStReportDataPrint(ServiceRequest vServiceRequest)
        {
            // The request carries a serialized TransactionSC whose REPORTOUTPUTTYPE selects
            // between the two output shapes below.
            TransactionSC mReportSC = BLLCompressor.DeSerialize<TransactionSC>(vServiceRequest);
            ListContainer mLstContainer = null;
            ReportTranStDAL mReportDAL = null;
            DataSet ds = null;
            List<vwRptClientAddrSC> mRptClientAddrSC = null;
            List<vwRptTranAllSC> mRptTranAllSC = null;
            List<vwRptBoHoldLedgerSC> mRptBoHoldLedgerSC = null;
            List<vwRptReportNoteSC> mRptReportNoteSC = null;
            List<vwRptGlobBillClientListSC> mRptClientListSC = new List<vwRptGlobBillClientListSC>();
            // Clears the thread's running balance left by earlier calls on this thread before any
            // rows are mapped.
            result = 0;
            OldName = string.Empty;
            mReportDAL = new ReportTranStDAL(CurrUserObj);
            mLstContainer = new ListContainer();
            if (mReportSC.REPORTOUTPUTTYPE == ReportOutputType.PDF || mReportSC.REPORTOUTPUTTYPE == ReportOutputType.TEXT)
            {
                // PDF and TEXT output read the DataSet's tables by name and package the address,
                // transaction, note and client-list collections. The ledger slot is passed as
                // null.
                ds = mReportDAL.GetClientTranStReport(mReportSC);
                mRptClientAddrSC = ReportHoldingBLL.FillvwRptClientAddrSC(ds.Tables["TblAdress"], CurrUserObj.CISDISABLEMASK);
                mRptTranAllSC = FillvwTranAllSC(ds.Tables["TblAllTran"], mRptTranAllSC, mReportSC.CPRINTZERO);
                mRptReportNoteSC = ReportHoldingBLL.FillvwRptReportNote(ds.Tables["TBLCDSLREPORTNote"]);
                mRptClientListSC = ReportHoldingBLL.FillvwRptGlobClientList(ds.Tables["TblClientList"], mRptClientListSC);
                // FillvwTranAllSC returns null for an empty table, so both null and an empty list
                // lead to the no-data message.
                if (mRptTranAllSC == null || mRptTranAllSC.Count == 0)
                {
                    DAL.DALException.SendMessage("No data found for this criteria in transaction.");
                }
                mLstContainer.AddCollection(mRptClientAddrSC, mRptTranAllSC, mRptBoHoldLedgerSC, mRptReportNoteSC, mRptClientListSC);
            }
            else
            {
                // Every other output type maps the transaction table into ReportTranSC rows and
                // pairs them with the report notes.
                ds = mReportDAL.GetClientTranStReport(mReportSC);
                if (ds == null || ds.Tables["TblAllTran"].Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                var reportTranSC = FillReportTranSC(ds.Tables["TblAllTran"], mReportSC.FinancialYear, mReportSC.CPRINTZERO, CurrUserObj.CISDISABLEMASK);
                var reportNoteData = BLLHelper.GetReportsNotes(ds.Tables["TBLCDSLREPORTNote"], "");
                mLstContainer.AddCollection(reportTranSC, reportNoteData);
            }

            return BLLCompressor.Serialize(ref mLstContainer);
        }

        /// <summary>
        /// To get Transaction report data for Preview
        /// </summary>
        public Dictionary<string, object> GetReportData(TransactionSC vTransactionSC)
        {
            Dictionary<string, object> dataSerialized = new Dictionary<string, object>();
            ReportTranStDAL mReportDAL = new ReportTranStDAL(CurrUserObj);
            // Unlike the print path, this reads the tables by position, with 1 for transactions
            // and 3 for notes, so it depends on the order in which the DAL returns the DataSet's
            // tables.
            DataSet ds = mReportDAL.GetClientTranStReport(vTransactionSC);
            // The reset happens after the data call but before mapping, and mapping is the only
            // part that reads these statics.
            result = 0;
            OldName = string.Empty;
            if (ds == null || ds.Tables[1].Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            var reportTranSC = FillReportTranSC(ds.Tables[1], vTransactionSC.FinancialYear, vTransactionSC.CPRINTZERO, CurrUserObj.CISDISABLEMASK);
            var reportNoteData = BLLHelper.GetReportsNotes(ds.Tables[3], "");
            // The dictionary keys "Transaction" and "Notes" are what callers of this preview
            // method look up.
            dataSerialized.Add("Transaction", reportTranSC);
            dataSerialized.Add("Notes", reportNoteData);
            return dataSerialized;
        }

        /// <summary>
        /// To fill ReportTranSC
        /// </summary>
        private static List<ReportTranSC> FillReportTranSC(DataTable vDataTable, string vFinancialYear, string vPrintZero, string vUsername)
        {
            // Returns null, not an empty list, for a null or empty table. Callers check the row
            // count themselves before calling.
            List<ReportTranSC> mReport = null;
            try
            {
                // Clearing the last security key makes the first mapped row start a fresh group in
                // getscriptgrbal. That fresh start resets resultcount and resultclientisin, as
                // long as the first key is not empty.
                Oldclientisincode = string.Empty;
                if (vDataTable == null)
                    return null;
                if (vDataTable.Rows.Count == 0)
                    return null;

                // Select is lazy, and ToList enumerates the rows in table order. Within each
                // object initializer, members are set top to bottom, so NBALQTY is computed before
                // CISINGRBAL and the shared statics update in row order.
                mReport = vDataTable.Rows.Cast<DataRow>().Select
                 (
                       dr => new ReportTranSC
                       {
                           INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                           NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                           CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                           CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                           CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                           CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                           CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                           CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                           CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                           CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                           CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                           CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                           CCLIENTSTATECOUNTRY = BLLConverter.GetString(dr, "CCLIENTSTATECOUNTRY"),
                           CCLIENTSTATECOUNTRYPIN = BLLConverter.GetString(dr, "CCLIENTSTATECOUNTRYPIN"),
                           CCLIENTPHONEFAXNO = ReportHoldingBLL.getmobile(BLLConverter.GetString(dr, "CCLIENTPHONEFAXNO"), vUsername),
                           CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                           CCLIENTSHNAME = BLLConverter.GetString(dr, "CCLIENTSHNAME"),
                           CCLIENTTHNAME = BLLConverter.GetString(dr, "CCLIENTTHNAME"),
                           CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
                           CCUSTOMERSUBSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSUBSTATUS"),
                           CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                           NBAL = BLLConverter.GetNullableDouble(dr, "NBAL"),
                           CCLIENTPOA = BLLConverter.GetString(dr, "CCLIENTPOA"),
                           CGUARDIANNAME = BLLConverter.GetString(dr, "CGUARDIANNAME"),
                           CCUSTOMERCATEGORY = BLLConverter.GetString(dr, "CCUSTOMERCATEGORY"),
                           CEMAILADDRESS = ReportHoldingBLL.getemail(BLLConverter.GetString(dr, "CEMAILADDRESS"), vUsername),
                           CEMAILADDRESSORIGINAL = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                           CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                           CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                           CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                           CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                           CISINSHORTNAMECODE = BLLConverter.GetString(dr, "CISINSHORTNAME").Trim() + '-' + BLLConverter.GetString(dr, "CISINCODE"),
                           DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                           CCOUNTERSETTLEMENTID = BLLConverter.GetString(dr, "CCOUNTERSETTLEMENTID"),
                           CDRCR = BLLConverter.GetString(dr, "CDRCR"),
                           NCRQTY = BLLConverter.GetDouble(dr, "NCRQTY"),
                           NDRQTY = BLLConverter.GetDouble(dr, "NDRQTY"),
                           NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                           CCDSLDESCRIPTION = BLLConverter.GetString(dr, "CCDSLDESCRIPTION"),
                           NCDSLTRANSACTIONNO = BLLConverter.GetString(dr, "NCDSLTRANSACTIONNO"),
                           NFLAG = BLLConverter.GetInt32(dr, "NFLAG"),
                           CTRANSACTIONTYPEDATA = BLLConverter.GetString(dr, "CTRANSACTIONTYPEDATA"),
                           NDRNNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                           MAINFLAG = BLLConverter.GetInt16(dr, "MAINFLAG"),
                           CTRANSACTIONTYPE = BLLConverter.GetString(dr, "CTRANSACTIONTYPE"),
                           NBALQTY = getNetBalance(
                           BLLConverter.GetDouble(dr, "NDRQTY"), BLLConverter.GetDouble(dr, "NCRQTY"),
                           BLLConverter.GetString(dr, "cClientBoId") + BLLConverter.GetString(dr, "cIsincode") + BLLConverter.GetString(dr, "cTransactiontype"), vPrintZero),
                           CFINANCIALYEAR = vFinancialYear,
                           cfreeorder = BLLConverter.GetString(dr, "cfreeorder"),
                           CITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CITPANNUMBER"), vUsername),
                           CITPANNUMBERORIGINAL = BLLConverter.GetString(dr, "CITPANNUMBER"),
                           CISINGRBAL = getscriptgrbal(
                           BLLConverter.GetDouble(dr, "NDRQTY"), BLLConverter.GetDouble(dr, "NCRQTY"),
                           BLLConverter.GetString(dr, "cClientBoId") + BLLConverter.GetString(dr, "cIsincode"), BLLConverter.GetString(dr, "cTransactiontype"), BLLConverter.GetString(dr, "CISINSHORTNAME"), vPrintZero).ToString(),
                       }
                      ).ToList();
            }
            catch (Exception)
            {
                // Errors from any row's conversion propagate unchanged, so a single bad row
                // produces no list at all.
                throw;
            }
            finally
            {

            }
            return mReport;
        }

        /// <summary>
        /// To get Transaction Client report data for Print Preview
        /// </summary>
        public DataSet GetTranClientReportDataPreview(TransactionSC vTransactionSC)
        {
            string vFilePath = string.Empty;
            DataSet ds = new DataSet();

            // Only RDLC output queries the data. Any other output type gets back the empty DataSet
            // created above.
            if (vTransactionSC.REPORTOUTPUTTYPE == ReportOutputType.RDLC)
            {
                ds = new ReportTranStDAL(CurrUserObj).GetClientTranStReport(vTransactionSC);
                // The emptiness check looks only at the first table of the returned set.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    DAL.DALException.SendMessage("No data found for this criteria");
                }
                // CreateReport receives the whole DataSet after the row check.
                vFilePath = ReportHelperBLL.CreateReport(ds);
            }

            return ds;
        }

        /// <summary>
        /// To get Export Excel For Transaction Statement
        /// </summary>
        public void ExportToExcelForTranState(string vCOPTION, string vCEXPORTFILENAME, int vNFIRMNUMBER, string vBoid, string vFromdate, string vTodate, string vcfinancialyear)
        {
            // Passes all export parameters straight to the data layer, and no result comes back.
            new ReportTranStDAL(CurrUserObj).ExportToExcelForTranState(vCOPTION, vCEXPORTFILENAME, vNFIRMNUMBER, vBoid, vFromdate, vTodate, vcfinancialyear);
        }

        /// <summary>
        /// Maps the single-client lookup rows for GetBoTranSingle. It returns null for an empty
        /// table, which makes the caller return null instead of a serialized response.
        /// </summary>
        private static List<SelectedClientSC> GetBoTranSingleExtracted(DataTable vDataTable)
        {
            List<SelectedClientSC> mReportSC = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            mReportSC = vDataTable.Rows.Cast<DataRow>().Select
                (
                    dr => new SelectedClientSC
                    {
                        nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                        cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                        cClientName = BLLConverter.GetString(dr, "cClientName"),
                        cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                        cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                        cGroupCode = BLLConverter.GetString(dr, "cgroupcode"),
                        cClientPOA = BLLConverter.GetString(dr, "cClientPOA"),
                        cNoHolding = BLLConverter.GetString(dr, "cHolding"),
                        cClientAddress1 = BLLConverter.GetString(dr, "cClientAddress1"),
                        cPClientAddress1 = BLLConverter.GetString(dr, "cPClientAddress1"),
                        cEasiestFacility = BLLConverter.GetString(dr, "cEasiestFacility"),
                        cOmittransactionstatement = BLLConverter.GetString(dr, "cOmittransactionstatement"),
                        cDigitalStatus = BLLConverter.GetString(dr, "cDigitalStatus"),
                        CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE")
                    }
                ).ToList();

            return mReportSC;
        }

        /// <summary>
        /// To fill vwRptTranAllSC
        /// </summary>
        public static List<vwRptTranAllSC> FillvwTranAllSC(DataTable vDataTable, List<vwRptTranAllSC> mRptTranAllSC, string vPRINTZERO)
        {
            // The list passed in is replaced, so callers must use the return value.
            mRptTranAllSC = new List<vwRptTranAllSC>();
            // Only OldName is reset here; a non-empty first key then differs from it, so
            // getNetBalance restarts result on the first row. The callers also zero result
            // themselves.
            OldName = string.Empty;
            if (vDataTable.Rows.Count == 0)
                return null;

            mRptTranAllSC = vDataTable.Rows.Cast<DataRow>().Select
             (
                   dr => new vwRptTranAllSC
                   {
                       nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                       cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                       dTransactiondate = BLLConverter.GetDateTime(dr, "dTransactiondate"),
                       cDrCr = BLLConverter.GetString(dr, "cDrCr"),
                       nQuantity = BLLConverter.GetDouble(dr, "nQuantity"),
                       cIsincode = BLLConverter.GetString(dr, "cIsincode"),
                       cIsinShortname = BLLConverter.GetString(dr, "cIsinShortname"),
                       cCdslDescription = BLLConverter.GetString(dr, "cCdslDescription"),
                       nCdslTransactionNo = BLLConverter.GetString(dr, "nCdslTransactionNo"),
                       NBALQTY = getNetBalance(BLLConverter.GetDouble(dr, "NDRQTY"), BLLConverter.GetDouble(dr, "NCRQTY"), BLLConverter.GetString(dr, "cClientBoId") + BLLConverter.GetString(dr, "cIsincode") + BLLConverter.GetString(dr, "cTransactiontype"), vPRINTZERO),
                       NCRQTY = BLLConverter.GetNullableDouble(dr, "NCRQTY"),
                       NDRQTY = BLLConverter.GetNullableDouble(dr, "NDRQTY"),
                       CCOUNTERSETTLEMENTID = BLLConverter.GetString(dr, "CCOUNTERSETTLEMENTID"),
                       nFlag = BLLConverter.GetInt32(dr, "nFlag"),
                       cTransactionTypedata = BLLConverter.GetString(dr, "cTransactionTypedata"),
                       nDrnNumber = BLLConverter.GetInt64(dr, "nDrnNumber"),
                       mainflag = BLLConverter.GetInt32(dr, "Mainflag"),
                       cTransactiontype = BLLConverter.GetString(dr, "cTransactiontype"),
                       cIsinshortnamecode = BLLConverter.GetString(dr, "cIsinshortname") + '-' + BLLConverter.GetString(dr, "cIsincode"),
                       cdTransactiondate = BLLConverter.GetDateTime(dr, "dTransactiondate").ToString("dd/MM/yyyy"),
                       NBAL = BLLConverter.GetDouble(dr, "NBAL"),
                       cfreeorder = BLLConverter.GetString(dr, "cfreeorder")
                   }
                  ).ToList();

            return mRptTranAllSC;
        }
    }
}
