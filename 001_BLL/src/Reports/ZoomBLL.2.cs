/*
 * Serves the zoom views of the finance reports. Each public Get method asks ZoomDAL for one
 * voucher or bill, converts the returned rows with the matching Fill method, wraps the lists in a
 * ListContainer and serializes it through BLLCompressor into a ServiceResponse. A new ZoomDAL is
 * created for each call, using the current user given to the constructor. Each Fill method returns
 * null for an empty table and otherwise one model object per row in table order, so callers of
 * these public methods must check for null.
 */
using BelmeRa.DAL;
using BelmeRa.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BelmeRa.Model.Common;
using BelmeRa.Model.Reports;

namespace BLL.Reports
{
    public sealed class ZoomBLL
    {
        /// <summary>
        /// Set once in the constructor; each request passes it to its own ZoomDAL.
        /// </summary>
        BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        public ZoomBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// vType is passed to the DAL and also decides below which tables are read and how many
        /// lists the response holds.
        /// </summary>
        public ServiceResponse GetFinanceZoom(int vFirmNumber, string vType, string vVoucherNo, string vCurrentYear)
        {
            DAL.Reports.ZoomDAL mZoomDAL = null;
            List<JVREMainSC> mJVREMainSC = null;
            List<CBMainSC> mCBMainSC = null;
            List<CBDetSC> mCBDetSC = null;
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            DataSet mDataSet = null;

            mZoomDAL = new DAL.Reports.ZoomDAL(CurrUserObj);
            mListContainer = new ListContainer();
            mJVREMainSC = new List<JVREMainSC>();

            mDataSet = mZoomDAL.JVCBMainZoom(vFirmNumber, vType, vVoucherNo, vCurrentYear);
            // The comparison is exact and case-sensitive. Only "JV" takes the journal path, and
            // every other value, null included, goes through FillRE and FillREDet.
            if (vType == "JV")
            {
                // A journal zoom uses only TblDet; TblMain is not read on this path, and the
                // response holds one list.
                mJVREMainSC = FillJV(mDataSet.Tables["TblDet"]);
                mListContainer.AddCollection(mJVREMainSC);
            }
            else
            {
                mCBMainSC = FillRE(mDataSet.Tables["TblMain"]);
                mCBDetSC = FillREDet(mDataSet.Tables["TblDet"]);
                // Both lists go into one AddCollection call, main before detail, so a non-JV
                // response carries two lists where a JV response carries one.
                mListContainer.AddCollection(mCBMainSC, mCBDetSC);
            }

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        public ServiceResponse GetFinanceBillZoom(int vFirmNumber, string vBillno, string vBillDate,
                                                       string vFromDate, string vToDate, string vBoid)
        {
            DAL.Reports.ZoomDAL mZoomDAL = null;
            List<BillMainSC> mBillMainSC = null;
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            DataTable mDataTable = null;
            mZoomDAL = new DAL.Reports.ZoomDAL(CurrUserObj);

            mListContainer = new ListContainer();
            mBillMainSC = new List<BillMainSC>();
            // Bill number and all dates reach the DAL as the caller's strings, neither parsed nor
            // checked here.
            mDataTable = mZoomDAL.BillMainZoom(vFirmNumber, vBillno, vBillDate, vFromDate, vToDate, vBoid);

            // There is no empty-result message here, so an empty table just gives a null list to
            // AddCollection.
            mBillMainSC = FillBill(mDataTable);

            mListContainer.AddCollection(mBillMainSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        public ServiceResponse GetBillDetZoom(int vFirmNumber, string vBoid, long vBillno, int vFeescode,
                                                                string vFromDate, string vToDate)
        {
            DAL.Reports.ZoomDAL mZoomDAL = null;
            List<BillDetSC> mBillDetSC = null;
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            DataTable mDataTable = null;

            mZoomDAL = new DAL.Reports.ZoomDAL(CurrUserObj);

            mListContainer = new ListContainer();
            mBillDetSC = new List<BillDetSC>();
            mDataTable = mZoomDAL.BillDetZoom(vFirmNumber, vBoid, vBillno, vFeescode, vFromDate, vToDate);

            // As with the bill zoom, an empty table yields a null list that is serialized as it
            // is.
            mBillDetSC = FillBillDet(mDataTable);

            mListContainer.AddCollection(mBillDetSC);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        public List<BillMainSC> FillBill(DataTable vDataTable)
        {
            List<BillMainSC> mBillMainSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // NBILLVALUE and NCDSLAMT are read as Double, while NBILLNO and NFEESCODE are read as
            // Int32.
            mBillMainSC = (from DataRow dr in vDataTable.Rows
                           select new BillMainSC()
                           {
                               DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE"),
                               NDPID = BLLConverter.GetInt64(dr, "NDPID"),
                               CFEESDESCRIPTION = BLLConverter.GetString(dr, "CFEESDESCRIPTION"),
                               NBILLVALUE = BLLConverter.GetDouble(dr, "NBILLVALUE"),
                               NCDSLAMT = BLLConverter.GetDouble(dr, "NCDSLAMT"),
                               NBILLNO = BLLConverter.GetInt32(dr, "NBILLNO"),
                               NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),
                               CSHOWCDSLCHGSINBILL = BLLConverter.GetString(dr, "CSHOWCDSLCHGSINBILL")
                           }).ToList();

            return mBillMainSC;
        }

        public List<BillDetSC> FillBillDet(DataTable vDataTable)
        {
            List<BillDetSC> mBillDetSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            mBillDetSC = (from DataRow dr in vDataTable.Rows
                          select new BillDetSC()
                          {
                              // NCDSLTRANSACTIONNO turns negative values into null and keeps null
                              // as null, because GetValueOrDefault gives 0, which is not below 0.
                              // Zero or positive values are kept: -1 gives null, 0 gives 0 and
                              // 4521 gives 4521. The column is read twice, once for the test and
                              // once for the value. NQUANTITY, NVALUE, NRATEAPPLIED and
                              // NCDSLCHARGES are all read as Double.
                              DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                              NDPID = BLLConverter.GetInt64(dr, "NDPID"),
                              CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                              CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                              NCDSLTRANSACTIONNO = (BLLConverter.GetNullableInt64(dr, "NCDSLTRANSACTIONNO").GetValueOrDefault() < 0 ? null : BLLConverter.GetNullableInt64(dr, "NCDSLTRANSACTIONNO")),
                              CFEESDESCRIPTION = BLLConverter.GetString(dr, "CFEESDESCRIPTION"),
                              CDRCR = BLLConverter.GetString(dr, "CDRCR"),
                              NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                              NVALUE = BLLConverter.GetDouble(dr, "NVALUE"),
                              NRATEAPPLIED = BLLConverter.GetDouble(dr, "NRATEAPPLIED"),
                              NCDSLCHARGES = BLLConverter.GetDouble(dr, "NCDSLCHARGES"),
                              CSHOWCDSLCHGSINBILL = BLLConverter.GetString(dr, "cshowcdslchgsinbill")
                          }
                          ).ToList();
            return mBillDetSC;
        }

        public List<JVREMainSC> FillJV(DataTable vDataTable)
        {
            List<JVREMainSC> mJVREMainSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            mJVREMainSC = (from DataRow dr in vDataTable.Rows
                           select new JVREMainSC()
                           {
                               // Rows keep the table's order, and NJOURNALORDER is copied but not
                               // used to sort here. Debit and credit are read with the nullable
                               // getter into nullable fields.
                               NDPID = BLLConverter.GetInt64(dr, "NDPID"),
                               DJOURNALDATE = BLLConverter.GetDateTime(dr, "DJOURNALDATE"),
                               CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                               CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                               CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                               CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                               NJOURNALDEBIT = BLLConverter.GetNullableDouble(dr, "NJOURNALDEBIT"),
                               NJOURNALCREDIT = BLLConverter.GetNullableDouble(dr, "NJOURNALCREDIT"),
                               CJOURNALDEBITCREDIT = BLLConverter.GetString(dr, "CJOURNALDEBITCREDIT"),
                               CJOURNALDESCRIPTION = BLLConverter.GetString(dr, "CJOURNALDESCRIPTION"),
                               NJOURNALORDER = BLLConverter.GetInt32(dr, "NJOURNALORDER"),
                               cseriescode = BLLConverter.GetString(dr, "cseriescode"),
                               nvoucherno = BLLConverter.GetInt64(dr, "nvoucherno"),
                           }).ToList();
            return mJVREMainSC;
        }

        public List<CBDetSC> FillREDet(DataTable vDataTable)
        {
            // The catch rethrows with a bare throw, which keeps the original stack trace, so any
            // conversion error reaches the caller unchanged.
            try
            {
                List<CBDetSC> mCBDetSC = null;

                if (vDataTable.Rows.Count == 0)
                    return null;

                mCBDetSC = (from DataRow dr in vDataTable.Rows
                             select new CBDetSC()
                             {
                                 // Most fields use the TryGet variants, while the two journal
                                 // amounts use GetNullableDouble.
                                 NDPID = BLLConverter.TryGetInt64(dr, "NDPID"),
                                 CBRANCHCODE = BLLConverter.TryGetString(dr, "CBRANCHCODE"),
                                 CACCOUNTCODE = BLLConverter.TryGetString(dr, "CACCOUNTCODE"),
                                 CACCOUNTNAME = BLLConverter.TryGetString(dr, "CACCOUNTNAME"),
                                 NJOURNALDEBIT = BLLConverter.GetNullableDouble(dr, "NJOURNALDEBIT"),
                                 NJOURNALCREDIT = BLLConverter.GetNullableDouble(dr, "NJOURNALCREDIT"),
                                 CBRANCHNAME = BLLConverter.TryGetString(dr, "CBRANCHNAME"),
                                 CJOURNALDEBITCREDIT = BLLConverter.TryGetString(dr, "CJOURNALDEBITCREDIT"),
                                 CJOURNALDESCRIPTION = BLLConverter.TryGetString(dr, "CJOURNALDESCRIPTION"),
                                 CBANKCODE = BLLConverter.TryGetString(dr, "CBANKCODE"),
                                 CBANKACCOUNTNUMBER = BLLConverter.TryGetString(dr, "CBANKACCOUNTNUMBER"),
                                 CRECEIPTCHEQUENO = BLLConverter.TryGetString(dr, "CRECEIPTCHEQUENO")
                             }).ToList();
                return mCBDetSC;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public List<CBMainSC> FillRE(DataTable vDataTable)
        {
            List<CBMainSC> mCBMainSC = null;
            // An empty TblMain yields null even if TblDet has rows, since each table is filled on
            // its own.
            if (vDataTable.Rows.Count == 0)
                return null;

            mCBMainSC = (from DataRow dr in vDataTable.Rows
                         select new CBMainSC()
                         {
                             // The row's CACCOUNTCODE and CACCOUNTNAME go into the CRPACCOUNTCODE
                             // and CRPACCOUNTNAME fields. The series code, voucher number, cheque
                             // number and amount use the plain getters, with the amount taken from
                             // the lower-case column nvoucheramount as a non-nullable Double.
                             NDPID = BLLConverter.TryGetInt64(dr, "NDPID"),
                             CRPACCOUNTCODE = BLLConverter.TryGetString(dr, "CACCOUNTCODE"),
                             CRPACCOUNTNAME = BLLConverter.TryGetString(dr, "CACCOUNTNAME"),
                             cseriescode = BLLConverter.GetString(dr, "cseriescode"),
                             nvoucherno = BLLConverter.GetInt64(dr, "nvoucherno"),
                             CCHEQUENUMBER = BLLConverter.GetString(dr, "CCHEQUENUMBER"),
                             NVOUCHERAMOUNT = BLLConverter.GetDouble(dr, "nvoucheramount")
                         }).ToList();
            return mCBMainSC;
        }
    }
}
