/*
 * Turns transaction rows from ReportTranStDAL into report objects and hands them back, either
 * serialized for the client or in a dictionary. Each row gets a running quantity balance from
 * getNetBalance and an optional group-balance caption from getscriptgrbal. Both keep their totals
 * in static fields that persist across rows, calls and instances, so the order of the DataTable
 * decides the figures, and the mapping methods reset those fields before they start. Contact and
 * tax fields go through ReportHoldingBLL helpers together with the user's CISDISABLEMASK value,
 * while the ORIGINAL properties keep the raw text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

using Model;
using Model.Authentication;
using Model.Reports;

using DAL;
using DAL.Reports;

using BLL;
using System.Data.OleDb;
using System.Data.SqlClient;

using Ionic.Zip;
using System.Windows.Forms;

using System.ServiceModel;

using Model.Utilities;
using DAL.Utilities;
using BLL.Reports;

namespace BLL.Reports
{
    public sealed class ReportTranBLL
    {

        /// <summary>
        /// Running balance for the current key in getNetBalance. getscriptgrbal also reads it when
        /// it builds its caption text.
        /// </summary>
        private static double result = 0;
        /// <summary>
        /// Running balance per client and ISIN key that getscriptgrbal keeps. It only decides
        /// whether a caption is produced; its value is never printed.
        /// </summary>
        private static double resultclientisin = 0;
        /// <summary>
        /// Counts the rows under the current client and ISIN key whose transaction type differs
        /// from the type seen on the key's first row.
        /// </summary>
        private static double resultcount = 0;

        /// <summary>
        /// Key of the last row passed to getNetBalance. A different key restarts result at zero, so
        /// rows for one key must be contiguous or their balance starts over.
        /// </summary>
        private static string OldName = string.Empty;
        private static string Oldclientisincode = string.Empty;
        private static string Oldtrantype = string.Empty;
        private static readonly object BalanceLock = new object();

        /// <summary>
        /// User context taken at construction and handed to every ReportTranStDAL this class
        /// creates.
        /// </summary>
        UserSC ckn;
        private UserSC CurrUserObj
        {
            get { return ckn; }
            set { ckn = value; }
        }

        public ReportTranBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Fetches the client rows for one BO code and date range, maps them to SelectedClientSC
        /// and serializes the list. It returns null instead of a response when the table has no
        /// rows.
        /// </summary>
        public ServiceResponse GetBoTranSingle( string vTranStDate, string vTranEnDate, string vBoCode, Int32 vFirmnumber)
        {
            
            List<SelectedClientSC> vSelectedClientList = null;
            ReportTranStDAL vReportTranStDAL = null ;
            
            DataTable vDataTable = null;
            vReportTranStDAL = new ReportTranStDAL(CurrUserObj);
            vDataTable = vReportTranStDAL.GetBoTranSingle(vTranStDate, vTranEnDate, vBoCode, vFirmnumber);
            vSelectedClientList = GetBoTranSingleExtracted(vDataTable);
            if (vSelectedClientList != null)
                return BLLCompressor.Serialize(ref vSelectedClientList);
            else
                return null;
        }

        /// <summary>
        /// Adds one row to the running balance of the account, ISIN and type key. A non-zero debit
        /// is subtracted and the credit is then ignored; otherwise the credit is added. For
        /// example, credit 100 gives 100, then debit 30 gives 70, then debit 70 gives 0, which is
        /// returned as 0 only when vPRINTZERO is "Y" and as null otherwise. A new key starts again
        /// from zero before the row is applied.
        /// </summary>
        public static double? getNetBalance(double debit, double credit, string NewName, string vPRINTZERO)
        {
            if (NewName != OldName)
            {
                result = 0;
                OldName = NewName;
            }

            if (debit != 0)
                result -= debit;
            else
                result += credit;
            // Non-zero balances are rounded to three decimal places, so 12.34567 is returned as
            // 12.346.
            if(result != 0)
                return Math.Round(result, 3);
            else
            {
                if (vPRINTZERO == "Y")
                    return 0;
                else
                    return null;
            }
        }



        

        public static double? getdrcrQty(double? qty)
        {
            double? retqty = null;
            if (qty != 0 || qty == null)
                retqty = Convert.ToDouble(qty);
            return retqty;
        }

        /// <summary>
        /// Produces a caption for a client and ISIN key, or an empty string. Oldtrantype is set
        /// only when the key changes, so resultcount grows on every later row whose type differs
        /// from the key's first type. With types A, B, B the count goes 0, 1, 2, and only the third
        /// row can get a caption, provided resultclientisin is non-zero there.
        /// </summary>
        public static string getscriptgrbal(double debit, double credit, string vclientisincode, string vtrantype, string vshortname, string vPRINTZERO)
        {
            if (vclientisincode != Oldclientisincode)
            {
                resultcount =  0;
                resultclientisin = 0;
                Oldclientisincode = vclientisincode;
                Oldtrantype = vtrantype;
            }
            else
            {
                if (vtrantype != Oldtrantype)
                    resultcount = resultcount + 1;
            }

            if (debit != 0)
                resultclientisin -= debit;
            else
                resultclientisin += credit;
            if (resultclientisin != 0)
            {
                // The short name is padded and cut to exactly 50 characters. The figure that
                // follows is result, the getNetBalance total, formatted with three decimals.
                if (resultcount > 1)
                    return vshortname.PadRight(50).Substring(0, 50) + " Balance    " + string.Format("{0:0.000}", Math.Round(result, 3));
                else
                    return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Builds the statement data for the client. PRINT and PDF produce the address,
        /// transaction, note and client lists. Any other output type produces ReportTranSC rows and
        /// a note string. Either way the result is wrapped in a ListContainer and serialized.
        /// </summary>
        public ServiceResponse GetTranStReportDataPrint(ServiceRequest vServiceRequest)
        {
            TransactionSC vTransactionSC = BLLCompressor.DeSerialize<TransactionSC>(vServiceRequest);
            ListContainer mListContainer = null;
            ReportTranStDAL mReportTranStDAL = null;
            DataSet vDataSet = null;

            List<vwRptClientAddrSC> mRptClientAddrSC = null; //Client Address
            List<vwRptTranAllSC> mRptTranAllSC = null; //All Transaction 
            List<vwRptBoHoldLedgerSC> mRptBoHoldLedgerSC = null; //Holding
            List<vwRptReportNoteSC> mRptReportNoteSC = null; //Report Note
            List<vwRptGlobBillClientListSC> mRptGlobBillClientListSC = new List<vwRptGlobBillClientListSC>();
            // Clearing the shared balance state here keeps totals from an earlier request from
            // carrying into the first rows of this one.
            result=0;
             OldName = string.Empty;
            mReportTranStDAL = new ReportTranStDAL(CurrUserObj);
            mListContainer = new ListContainer();
            if (vTransactionSC.REPORTOUTPUTTYPE == ReportOutputType.PRINT || vTransactionSC.REPORTOUTPUTTYPE == ReportOutputType.PDF)
            {
                vDataSet = mReportTranStDAL.GetClientTranStReport(vTransactionSC);
                // Tables are looked up by name, so the DAL's dataset must use TblAdress,
                // TblAllTran, TblReportNote and TblClientList.
                mRptClientAddrSC = ReportHoldingBLL.FillvwRptClientAddrSC(vDataSet.Tables["TblAdress"], CurrUserObj.CISDISABLEMASK);//Client Address
                mRptTranAllSC = FillvwTranAllSC(vDataSet.Tables["TblAllTran"], mRptTranAllSC, vTransactionSC.CPRINTZERO);//Transaction
                mRptReportNoteSC = ReportHoldingBLL.FillvwRptReportNote(vDataSet.Tables["TblReportNote"]);//Report Note
                mRptGlobBillClientListSC = ReportHoldingBLL.FillvwRptGlobClientList(vDataSet.Tables["TblClientList"], mRptGlobBillClientListSC);

                // FillvwTranAllSC returns null for an empty table, so both null and an empty count
                // mean there are no transactions to report.
                if (mRptTranAllSC == null || mRptTranAllSC.Count == 0)
                {
                    DALException.SendMessage("No data found for this criteria in transaction.");
                }

                // The holding list is still null here because this method never fills it.
                mListContainer.AddCollection(mRptClientAddrSC, mRptTranAllSC, mRptBoHoldLedgerSC, mRptReportNoteSC, mRptGlobBillClientListSC);
            }
            else
            {
                vDataSet = mReportTranStDAL.GetClientTranStReport(vTransactionSC);
                // The null check comes first because the table lookup would fail on a null
                // dataset.
                if (vDataSet == null || vDataSet.Tables["TblAllTran"].Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                List<ReportTranSC> vReportTran = FillReportTranSC(vDataSet.Tables["TblAllTran"], vTransactionSC.FinancialYear, vTransactionSC.CPRINTZERO, CurrUserObj.CISDISABLEMASK);
                string Notes = BLLHelper.GetReportsNotes(vDataSet.Tables["TblReportNote"], string.Empty);
                mListContainer.AddCollection(vReportTran, Notes);
            }
            return BLLCompressor.Serialize<ListContainer>(ref mListContainer);
        }
        /// <summary>
        /// Same data as the non-print branch of GetTranStReportDataPrint, returned under the keys
        /// "Transaction" and "Notes" without serialization. Tables are taken by position, index 1
        /// for transactions and index 3 for notes, so the DAL's table order must stay fixed.
        /// </summary>
        public Dictionary<string, object> GetReportData(TransactionSC vTransactionSC)
        {
            Dictionary<string, object> vDictionary = new Dictionary<string, object>();

            ReportTranStDAL mReportTranStDAL = new ReportTranStDAL(CurrUserObj);
            DataSet vDataSet = mReportTranStDAL.GetClientTranStReport(vTransactionSC);
            if (vDataSet == null || vDataSet.Tables[1].Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            List<ReportTranSC> vReportTran = FillReportTranSC(vDataSet.Tables[1], vTransactionSC.FinancialYear, vTransactionSC.CPRINTZERO, CurrUserObj.CISDISABLEMASK);

            string Notes = BLLHelper.GetReportsNotes(vDataSet.Tables[3], string.Empty);

            vDictionary.Add("Transaction", vReportTran);
            vDictionary.Add("Notes", Notes);
            return vDictionary;
        }

        /// <summary>
        /// Maps every row to a ReportTranSC in table order, so the running balances follow the row
        /// sequence. It returns null for a null or empty table. An exception during mapping also
        /// leaves the result null, because the list is assigned only after ToList completes.
        /// vUsername receives the CISDISABLEMASK value, and the phone, email and PAN helpers are
        /// given it along with each value.
        /// </summary>
        private static List<ReportTranSC> FillReportTranSC(DataTable vDataTable, string vFinancialYear, string vPrintZero, string vUsername)
        {
            List<ReportTranSC> vReportTranList = null;
            try
            { 
                lock (BalanceLock)
                {
                // Clearing the last key makes the first row open a new ISIN group unless its key
                // is empty. The remaining getscriptgrbal counters reset as part of that key
                // change.
                Oldclientisincode=string.Empty;
                OldName = string.Empty;
                result = 0;
                if (vDataTable == null) return null;
                if (vDataTable.Rows.Count == 0) return null;
                // Object initializers run in written order, so NBALQTY calls getNetBalance before
                // CISINGRBAL calls getscriptgrbal. The caption therefore sees result already
                // updated for the same row.
                vReportTranList = vDataTable.Rows.Cast<DataRow>()
                                .Select(dr => new ReportTranSC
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
                                    CISINSHORTNAMECODE = BLLConverter.GetString(dr, "CISINSHORTNAME").Trim() + "-" + BLLConverter.GetString(dr, "CISINCODE"),
                                    DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                    CCOUNTERSETTLEMENTID = BLLConverter.GetString(dr, "CCOUNTERSETTLEMENTID"),
                                    CDRCR = BLLConverter.GetString(dr, "CDRCR"),
                                    NCRQTY = BLLConverter.GetDouble(dr, "NCRQTY"),
                                    NDRQTY = BLLConverter.GetDouble(dr, "NDRQTY"),
                                    NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                    CCDSLDESCRIPTION = BLLConverter.GetString(dr, "CCDSLDESCRIPTION"),
                                    NCDSLTRANSACTIONNO = BLLConverter.GetString(dr, "NCDSLTRANSACTIONNO"),
                                    NFLAG = BLLConverter.GetInt32(dr, "NFLAG"),
                                    NTRANSACTIONTYPE = BLLConverter.GetInt32(dr, "NTRANSACTIONTYPE"),
                                    NDRNNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                                    MAINFLAG = BLLConverter.GetInt16(dr, "MAINFLAG"),
                                    CTRANSACTIONTYPE = BLLConverter.GetString(dr, "CTRANSACTIONTYPE"),
                                    NBALQTY = getNetBalance(BLLConverter.GetDouble(dr, "NDRQTY"), BLLConverter.GetDouble(dr, "NCRQTY"), BLLConverter.GetString(dr, "cClientBoId") + BLLConverter.GetString(dr, "cIsincode") + BLLConverter.GetString(dr, "cTransactiontype"), vPrintZero),
                                    CFINANCIALYEAR = vFinancialYear,
                                    cfreeorder = BLLConverter.GetString(dr, "cfreeorder"),
                                    CITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CITPANNUMBER"), vUsername),
                                    CITPANNUMBERORIGINAL = BLLConverter.GetString(dr, "CITPANNUMBER"),
                                    CISINGRBAL = getscriptgrbal(BLLConverter.GetDouble(dr, "NDRQTY"), BLLConverter.GetDouble(dr, "NCRQTY"), BLLConverter.GetString(dr, "cClientBoId") + BLLConverter.GetString(dr, "cIsincode"), BLLConverter.GetString(dr, "cTransactiontype"), BLLConverter.GetString(dr, "CISINSHORTNAME"), vPrintZero).ToString()
                                }).ToList();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
            }
            return vReportTranList;
        }
        /// <summary>
        /// Only the PREVIEW output type queries the DAL and calls ReportHelperBLL.CreateReport with
        /// the dataset. Any other type returns an empty DataSet.
        /// </summary>
        public DataSet GetTranClientReportDataPreview(TransactionSC vTransactionSC)
        {
            string vFilePath = "";
            DataSet vDS = new DataSet();
            if (vTransactionSC.REPORTOUTPUTTYPE == ReportOutputType.PREVIEW)
            {
                ReportTranStDAL mReportTranStDAL = new ReportTranStDAL(CurrUserObj);
                vDS = mReportTranStDAL.GetClientTranStReport(vTransactionSC);
                // The empty check uses the first table of the dataset, not a named transaction
                // table.
                if (vDS.Tables[0].Rows.Count == 0)
                {
                    DALException.SendMessage("No data found for this criteria");
                }
                vFilePath = ReportHelperBLL.CreateReport(vDS);
            }
            return vDS;
        }


        //***** EXPORT TO EXCEL *****
        public void ExportToExcelForTranState(string vCOPTION, string vCEXPORTFILENAME, Int32 vNFIRMNUMBER, string vBoid, string vFromdate, string vTodate, string vcfinancialyear)
        {
            // Export is delegated entirely to the DAL with the same arguments, and nothing is
            // returned to the caller.
            ReportTranStDAL mReportTranStDAL = null;
            mReportTranStDAL = new ReportTranStDAL(CurrUserObj);
            mReportTranStDAL.ExportToExcelForTranState(vCOPTION, vCEXPORTFILENAME, vNFIRMNUMBER, vBoid, vFromdate, vTodate, vcfinancialyear);
        }
        //***** EXPORT TO EXCEL *****


        private static List<SelectedClientSC> GetBoTranSingleExtracted(DataTable vDataTable)
        {
            // Returns null for an empty table. The cNoHolding property is filled from the cHolding
            // column.
            List<SelectedClientSC> vSelectedClientList = null;
            if (vDataTable.Rows.Count == 0) return null;
            vSelectedClientList = vDataTable.Rows.Cast<DataRow>()
                .Select(dr => new SelectedClientSC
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
                    cDigitalStatus = BLLConverter.GetString(dr, "cDigitalStatus")

                }).ToList();
            return vSelectedClientList;
        }


        /// <summary>
        /// The list passed in is replaced by a new one, so callers get the result only through the
        /// return value, which is null when the table has no rows. Only OldName is cleared here.
        /// The caller also resets result, although the first row with a non-empty key resets it
        /// anyway.
        /// </summary>
        public static List<vwRptTranAllSC> FillvwTranAllSC(DataTable vDataTable, List<vwRptTranAllSC> mRptTranAllSC,string vPRINTZERO)
        {
            mRptTranAllSC = new List<vwRptTranAllSC>();
            lock (BalanceLock)
            {
            OldName = string.Empty;
            if (vDataTable.Rows.Count == 0) return null;
            // cIsinshortnamecode joins the untrimmed short name and the ISIN with a hyphen.
            // cdTransactiondate carries the same date as text in dd/MM/yyyy form, for example
            // 05/03/2021.
            mRptTranAllSC = vDataTable.Rows.Cast<DataRow>()
                        .Select(dr => new vwRptTranAllSC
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
                            NBALQTY = getNetBalance(BLLConverter.GetDouble(dr, "NDRQTY"), BLLConverter.GetDouble(dr, "NCRQTY"), BLLConverter.GetString(dr, "cClientBoId") + BLLConverter.GetString(dr, "cIsincode") +  BLLConverter.GetString(dr, "cTransactiontype"),vPRINTZERO),
                            NCRQTY = BLLConverter.GetNullableDouble(dr, "NCRQTY"),
                            NDRQTY = BLLConverter.GetNullableDouble(dr, "NDRQTY"),
                            CCOUNTERSETTLEMENTID = BLLConverter.GetString(dr, "CCOUNTERSETTLEMENTID"),
                            nFlag = BLLConverter.GetInt32(dr, "nFlag"),
                            nTransactionType = BLLConverter.GetInt32(dr, "nTransactionType"),
                            nDrnNumber = BLLConverter.GetInt64(dr, "nDrnNumber"),
                            mainflag = BLLConverter.GetInt32(dr, "Mainflag"),
                            cTransactiontype = BLLConverter.GetString(dr, "cTransactiontype"),
                            cIsinshortnamecode = BLLConverter.GetString(dr, "cIsinshortname") + "-" + BLLConverter.GetString(dr, "cIsincode"),
                            cdTransactiondate = BLLConverter.GetDateTime(dr, "dTransactiondate").ToString("dd/MM/yyyy"),
                            NBAL = BLLConverter.GetDouble(dr, "NBAL"),
                            cfreeorder = BLLConverter.GetString(dr, "cfreeorder")
                        }).ToList();
            }
            return mRptTranAllSC;            
        }
    }
}
