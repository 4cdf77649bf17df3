/*
 * Passes import requests for journal and cash/bank voucher files to BulkJVImportDAL and turns the
 * rows it sends back into status-tagged lists. Each public method creates its own DAL object with
 * the current user and lets the DAL call back with an open reader. A private Fill method maps the
 * rows, and the outcome is packed into a ListContainer that BLLCompressor serializes into a
 * ServiceResponse. Both import methods derive a one-letter CSTATUS from the text status column and
 * sort failed rows ahead of imported ones, so the caller sees problems first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using System.Data.Common;
using DAL;
using Model.Authentication;
using System.ServiceModel;
using Model.LedgerAccounting;
using Model.AddOnUtility;
using DAL.AddOnUtility;

namespace BLL.AddOnUtility
{
    public sealed class BulkJVImportBLL
    {
        private UserSC CurrUserObj
        {
            get;
            set;
        }

        public BulkJVImportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetJVSeriesCombo(int vFirmnumber, string vOption, string vFinYear)
        {

            ServiceResponse resp = null;
            ListContainer lct = new ListContainer();
            // Starts as an empty source, so an empty combo is still returned if the DAL never
            // invokes the callback.
            ComboBoxSource mJVSeriesSource = new ComboBoxSource();
            BulkJVImportDAL Dtl = new BulkJVImportDAL(CurrUserObj);
            Dtl.GetJVSeriesCombo(vFirmnumber, vOption, vFinYear, vReader =>
            {
                // Builds the combo items from the CSERIESCODE and NLASTSERIESNO columns of the
                // reader's current result set.
                mJVSeriesSource = BLLHelper.FillComboBoxSource(vReader, "CSERIESCODE", "NLASTSERIESNO", false);
            });
            lct.AddCollection(new object[] { mJVSeriesSource });
            resp = BLLCompressor.Serialize(ref lct);
            return resp;
        }
               
        public ServiceResponse ImportJVFile(string vJVSeries, string vJVNumber, string vImportFormat, BulkJVImportParam vBulkJVImportParam)
        {

            ServiceResponse resp = null;
            string mSuccessMsg = string.Empty;
            ListContainer lct = new ListContainer();
            List<BulkJVImportSC> mBulkJVImportList = new List<BulkJVImportSC>();
            BulkJVImportDAL Dtl = new BulkJVImportDAL(CurrUserObj);

            // The DAL runs the import and reports an overall message through mSuccessMsg, while
            // the per-row results arrive through the reader callback.
            Dtl.ImportJVFile(vJVSeries, vJVNumber, vImportFormat, vBulkJVImportParam, out mSuccessMsg, vReader =>
            {
                mBulkJVImportList = FillJVImportList(vReader);                
            });

            // FillJVImportList returns null rather than an empty list when the reader has no rows,
            // so a null here means the file yielded no rows and is reported as a format error.
            if (mBulkJVImportList == null)
                DALException.SendException("Please check file Format Again.", "Bulk JV Import Error");




            foreach (BulkJVImportSC row in mBulkJVImportList)
            {
                // Any status text containing "Un-Success" marks the row as failed (U), and every
                // other text becomes S; for example "Un-Success: account not found" gives U.
                if (row.CSHOWSTATUS.Contains("Un-Success"))
                    row.CSTATUS = "U";
                else
                    row.CSTATUS = "S";
            }

            // Descending order puts U before S, and the sort is stable, so rows keep their reader
            // order within each group: S, U, S, U becomes U, U, S, S.
            mBulkJVImportList = mBulkJVImportList.OrderByDescending(x => x.CSTATUS).ToList();


            // The list goes in first and the message second, and callers read the container in
            // this order.
            lct.AddCollection(new object[] { mBulkJVImportList});
            lct.Add(mSuccessMsg);
            resp = BLLCompressor.Serialize(ref lct);
            ServiceResponse respObj;
            return respObj = resp;

        }

        /// <summary>
        /// Maps each journal result row to a BulkJVImportSC; the raw status text lands in
        /// CSHOWSTATUS, and the caller fills CSTATUS afterwards.
        /// </summary>
        private static List<BulkJVImportSC> FillJVImportList(DbDataReader vDbDataReader)
        {
            List<BulkJVImportSC> JVImportList = null;

            if (!vDbDataReader.HasRows)
                return null;

            JVImportList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BulkJVImportSC()
            {
                CVOUCHERNO = ReaderHelper.GetString(dr, "cvouchernumber"),
                DJVDATE = ReaderHelper.GetNullableDateTime(dr, "djvdate"),
                CACCOUNTCODE = ReaderHelper.GetString(dr, "caccountcode"),
                NDRAMOUNT = ReaderHelper.GetNullableDouble(dr, "ndebitamount"),
                NCRAMOUNT = ReaderHelper.GetNullableDouble(dr, "ncreditamount"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                CDEBITCREDIT = ReaderHelper.GetString(dr, "cdebitcredit"),
                CDESCRIPTION = ReaderHelper.GetString(dr, "cjvdescription"),

                 CSHOWSTATUS = ReaderHelper.GetString(dr,"cstatus")
             }).ToList();

            return JVImportList;
        }


        /// <summary>
        /// Follows the same flow as ImportJVFile for cash/bank vouchers, except that the DAL takes
        /// only a series and the returned list gets no format check.
        /// </summary>
        public ServiceResponse ImportCashBankFile(string vSeries, BulkJVImportParam vBulkJVImportParam)
        {

            ServiceResponse resp = null;
            string mSuccessMsg = string.Empty;
            ListContainer lct = new ListContainer();
            List<BulkJVImportSC> mBulkJVImportList = new List<BulkJVImportSC>();
            BulkJVImportDAL Dtl = new BulkJVImportDAL(CurrUserObj);

            Dtl.ImportCashBankFile(vSeries, vBulkJVImportParam, out mSuccessMsg, vReader =>
            {
                mBulkJVImportList = FillCBImportList(vReader) ?? new List<BulkJVImportSC>();
            });

            foreach (BulkJVImportSC row in mBulkJVImportList)
            {
                if (row.CSHOWSTATUS.Contains("Un-Success"))
                    row.CSTATUS = "U";
                else
                    row.CSTATUS = "S";
            }

            mBulkJVImportList = mBulkJVImportList.OrderByDescending(x => x.CSTATUS).ToList();

            lct.AddCollection(new object[] { mBulkJVImportList});
            lct.Add(mSuccessMsg);
            resp = BLLCompressor.Serialize(ref lct);
            ServiceResponse respObj;
            return respObj = resp;

        }

        /// <summary>
        /// Cash/bank rows carry a transaction date instead of a JV date and add contra entry,
        /// financial year, cheque, receipt/payment and bank fields.
        /// </summary>
        private static List<BulkJVImportSC> FillCBImportList(DbDataReader vDbDataReader)
        {
            List<BulkJVImportSC> JVImportList = null;

            if (!vDbDataReader.HasRows)
                return null;

            JVImportList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BulkJVImportSC()
            {
                CVOUCHERNO = ReaderHelper.GetString(dr, "CVOUCHERNUMBER"),
                DTRANSACTIONDATE = ReaderHelper.GetNullableDateTime(dr, "DTRANSACTIONDATE"),
                CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                NDRAMOUNT = ReaderHelper.GetNullableDouble(dr, "NDEBITAMOUNT"),
                NCRAMOUNT = ReaderHelper.GetNullableDouble(dr, "NCREDITAMOUNT"),
                CDEBITCREDIT = ReaderHelper.GetString(dr, "CDEBITCREDIT"),
                CCONTRAENTRY = ReaderHelper.GetString(dr, "CCONTRAENTRY"),
                CFINANCIALYEAR = ReaderHelper.GetString(dr, "CFINANCIALYEAR"),
                CCHEQUENUMBER = ReaderHelper.GetString(dr, "CCHEQUENUMBER"),
                CRECEIPTPAYMENT = ReaderHelper.GetString(dr, "CRECEIPTPAYMENT"),
                CBANKCODE = ReaderHelper.GetString(dr, "CBANKCODE"),
                CBANKACCOUNTNUMBER = ReaderHelper.GetString(dr, "CBANKACCOUNTNUMBER"),
                CDESCRIPTION = ReaderHelper.GetString(dr, "CENTRYDESCRIPTION"),

                CSHOWSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
            }).ToList();

            return JVImportList;
        }
        
    }
}
