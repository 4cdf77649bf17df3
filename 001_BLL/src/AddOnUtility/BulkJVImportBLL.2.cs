/*
 * Imports a journal-voucher file or a cash/bank file through BulkJVImportDAL and returns per-row
 * import results; it also supplies the JV series list for a combo box. Both import methods pass a
 * string by ref that the DAL can fill and map the returned rows in the reader callback. They stamp
 * each row with a one-letter status derived from its status text and sort failed rows to the top.
 * They then serialize the list followed by that string. The two import paths differ only in the
 * DAL call and in the columns each mapper reads. Every method creates its own DAL with the user
 * given at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.AddOnUtility;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using System.Data.Common;
using static DAL.DALBase;
using BelmeRa.Model.Authentication;

namespace BLL.AddOnUtility
{
    public sealed class BulkJVImportBLL
    {
        private UserSC CurrUserObj { get; set; }
        public BulkJVImportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetJVSeriesCombo(int vFirmnumber, string vOption, string vFinYear)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            // Starts as an empty source, so if the callback never runs an empty combo source is
            // still serialized rather than null.
            ComboBoxSource mJVSeriesSource = new ComboBoxSource();
            BulkJVImportDAL mBulkJVImportDAL = new BulkJVImportDAL(CurrUserObj);
            mBulkJVImportDAL.GetJVSeriesCombo(vFirmnumber,vOption,vFinYear ,new BorrowReader(delegate(DbDataReader vReader)
            {
                mJVSeriesSource = BLLHelper.FillComboBoxSource(vReader, "CSERIESCODE", "NLASTSERIESNO", false);
            }));
            mListContainer.AddCollection(new object[] { mJVSeriesSource }); 
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        public ServiceResponse ImportJVFile(string vJVSeries, string vJVNumber, string vImportFormat,BulkJVImportParam vBulkJVImportParam)
        {
            ServiceResponse mServiceResponse = null;
            string mstrsaveinfo = string.Empty;
            ListContainer mListContainer = new ListContainer();
            List < BulkJVImportSC > mBulkJVImportList = new List<BulkJVImportSC>();
            BulkJVImportDAL mBulkJVImportDAL = new BulkJVImportDAL(CurrUserObj);
            // mstrsaveinfo goes by ref, so whatever text the DAL writes into it is what is sent
            // back alongside the rows.
            mBulkJVImportDAL.ImportJVFile(vJVSeries, vJVNumber,vImportFormat, vBulkJVImportParam, ref mstrsaveinfo, new BorrowReader(delegate(DbDataReader vReader)
            {
                // Replaces the initial empty list; a result without rows makes it null.
                mBulkJVImportList = FillJVImportList(vReader);
            }));
            if(mBulkJVImportList == null)
                    DAL.DALException.SendException("Please check file Format Again.", "Bulk JV Import Error");
            foreach (BulkJVImportSC bulkjvobj in mBulkJVImportList)
            {
                // Contains is case-sensitive, so only status text holding exactly "Un-Success"
                // maps to "U"; everything else, including blank text, maps to "S".
                if (bulkjvobj.CSHOWSTATUS.Contains("Un-Success"))
                    bulkjvobj.CSTATUS = "U";
                else
                    bulkjvobj.CSTATUS = "S";
            }
            // Descending on the status letter puts "U" before "S", so failed rows come first:
            // statuses S, U, S become U, S, S. OrderByDescending is stable, so rows with the same
            // letter keep the reader's order.
            mBulkJVImportList = mBulkJVImportList.OrderByDescending(x=>x.CSTATUS).ToList(); 
            mListContainer.AddCollection(new object[] {mBulkJVImportList});
            // The rows are added first and the save text second, so the container holds them in
            // that order.
            mListContainer.Add(mstrsaveinfo);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }
        /// <summary>
        /// As in ImportJVFile, a result with no rows is reported as a file-format problem before the
        /// loop below runs.
        /// </summary>
        public ServiceResponse ImportCashBankFile(string vSeries,BulkJVImportParam vBulkJVImportParam)
        {
            ServiceResponse mServiceResponse = null;
            string mstrsaveinfo = string.Empty;
            ListContainer mListContainer = new ListContainer();
            List<BulkJVImportSC> mBulkJVImportList = new List<BulkJVImportSC>();
            BulkJVImportDAL mBulkJVImportDAL = new BulkJVImportDAL(CurrUserObj);
            // Takes only a series and the parameter object; unlike ImportJVFile there is no
            // voucher number or import format.
            mBulkJVImportDAL.ImportCashBankFile(vSeries, vBulkJVImportParam,  ref mstrsaveinfo, new BorrowReader(delegate(DbDataReader vReader)
            {
                mBulkJVImportList = FillCBImportList(vReader);
            }));
            if(mBulkJVImportList == null)
                    DAL.DALException.SendException("Please check file Format Again.", "Bulk JV Import Error");
            // Same status stamping as in ImportJVFile: text containing "Un-Success" gives "U",
            // anything else "S".
            foreach (BulkJVImportSC bulkjvobj in mBulkJVImportList)
            {
                if (bulkjvobj.CSHOWSTATUS.Contains("Un-Success"))
                    bulkjvobj.CSTATUS = "U";
                else
                    bulkjvobj.CSTATUS = "S";
            }
            // Failed rows first, with reader order kept within each group.
            mBulkJVImportList = mBulkJVImportList.OrderByDescending(x => x.CSTATUS).ToList();
            mListContainer.AddCollection(new object[] { mBulkJVImportList });
            mListContainer.Add(mstrsaveinfo);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }
        private static List<BulkJVImportSC> FillJVImportList(DbDataReader vDbDataReader)
        {
            List<BulkJVImportSC> mListBulkJVImport = null;
            // Null rather than an empty list when the DAL returns no rows; the import methods
            // answer that null with a file-format message.
            if (!vDbDataReader.HasRows)
                return null;
            // Column names are lower-case here. The JV result carries the date as djvdate and the
            // description as cjvdescription, and cstatus feeds CSHOWSTATUS, which the status
            // stamping reads.
            mListBulkJVImport = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                           select new BulkJVImportSC()
                                           {
                                               CVOUCHERNO = ReaderHelper.GetString(dr, "cvouchernumber"),
                                               DJVDATE = ReaderHelper.GetNullableDateTime(dr, "djvdate"),
                                               CACCOUNTCODE = ReaderHelper.GetString(dr, "caccountcode"),
                                               NDRAMOUNT = ReaderHelper.GetNullableDouble(dr,"ndebitamount"),
                                               NCRAMOUNT = ReaderHelper.GetNullableDouble(dr,"ncreditamount"),
                                               CBRANCHCODE = ReaderHelper.GetString(dr,"cbranchcode"),
                                               CDEBITCREDIT = ReaderHelper.GetString(dr, "cdebitcredit"),
                                               CDESCRIPTION = ReaderHelper.GetString(dr, "cjvdescription"),
                                               CSHOWSTATUS = ReaderHelper.GetString(dr,"cstatus")                                               
                                           }).ToList();
            return mListBulkJVImport;
        }
        private static List<BulkJVImportSC> FillCBImportList(DbDataReader vDbDataReader)
        {
            List<BulkJVImportSC> mListBulkJVImport = null;
            if (!vDbDataReader.HasRows)
                return null;
            // The cash/bank result fills DTRANSACTIONDATE instead of DJVDATE and adds contra
            // entry, financial year, cheque, receipt/payment and bank fields. Its description
            // comes from CENTRYDESCRIPTION.
            mListBulkJVImport = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new BulkJVImportSC()
                                 {
                                     CVOUCHERNO = ReaderHelper.GetString(dr, "CVOUCHERNUMBER"),
                                     DTRANSACTIONDATE = ReaderHelper.GetNullableDateTime(dr, "DTRANSACTIONDATE"),
                                     CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                                     CBRANCHCODE = ReaderHelper.GetString(dr,"CBRANCHCODE"),
                                     NDRAMOUNT = ReaderHelper.GetNullableDouble(dr,"NDEBITAMOUNT"),
                                     NCRAMOUNT = ReaderHelper.GetNullableDouble(dr,"NCREDITAMOUNT"),
                                     CDEBITCREDIT = ReaderHelper.GetString(dr,"CDEBITCREDIT"),
                                     CCONTRAENTRY = ReaderHelper.GetString(dr, "CCONTRAENTRY"),
                                     CFINANCIALYEAR = ReaderHelper.GetString(dr,"CFINANCIALYEAR"),
                                     CCHEQUENUMBER = ReaderHelper.GetString(dr,"CCHEQUENUMBER"),
                                     CRECEIPTPAYMENT = ReaderHelper.GetString(dr,"CRECEIPTPAYMENT"),
                                     CBANKCODE = ReaderHelper.GetString(dr,"CBANKCODE"),
                                     CBANKACCOUNTNUMBER = ReaderHelper.GetString(dr,"CBANKACCOUNTNUMBER"),
                                     CDESCRIPTION = ReaderHelper.GetString(dr, "CENTRYDESCRIPTION"),
                                     CSHOWSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
                                 }).ToList();
            return mListBulkJVImport;
        }
    }
}
