/*
 * Turns drill-down queries for journal, receipt and bill entries into typed lists and sends them
 * back compressed. Each public Get method builds a new ZoomDAL for the user given to the
 * constructor and fetches a DataSet or a DataTable. It then maps the rows through one or two Fill
 * helpers, adds the lists to a ListContainer and serializes that with BLLCompressor. Every Fill
 * helper returns null rather than an empty list when its table has no rows, and that null is what
 * goes into the container. The bill detail call takes a bill number and a fee code, values that
 * FillBill's rows carry as NBILLNO and NFEESCODE.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Model;
using Model.Reports;

#endregion

namespace BLL.Reports
{
    /// <summary>
    /// Business Layer for Zoom Reports
    /// </summary>
    public sealed class ZoomBLL
    {
        /// <summary>
        /// User object handed to every ZoomDAL this class creates; it is set once in the
        /// constructor and only read after that.
        /// </summary>
        private Model.Authentication.UserSC currUserObj;

        private Model.Authentication.UserSC CurrUserObj
        {
            get { return currUserObj; }
            set { currUserObj = value; }
        }//CurrUserObj

        #region CONSTRUCTOR
        /// <summary>
        /// Constructor for BLL
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ZoomBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            // Stores the caller's user so each Get method can pass it to its own ZoomDAL; nothing
            // here checks it for null.
            CurrUserObj = vCurrUserObj;
        }//ZoomBLL()
        #endregion
        /// <summary>
        /// Method to Get JV/RE Zoom
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vType"></param>
        /// <param name="vVoucherNo"></param>
        /// <param name="vCurrentYear"></param>
        /// <returns></returns>
        public ServiceResponse GetFinanceZoom(int vFirmNumber, string vType, string vVoucherNo, string vCurrentYear)
        {
            DAL.Reports.ZoomDAL mZoomDAL = null;
            List<JVREMainSC> mJVREMainSCList = null;
            List<CBMainSC> mCBMainSCList = null;
            List<CBDetSC> mCBDetSCList = null;
            ServiceResponse rServiceResponse = null;
            ListContainer mListContainer = null;
            DataSet mDataSet = null;
            // A fresh ZoomDAL is created on every call, so no DAL state carries over from one
            // request to the next.
            mZoomDAL = new DAL.Reports.ZoomDAL(CurrUserObj);
            mListContainer = new ListContainer();
            mJVREMainSCList = new List<JVREMainSC>();
            // One DAL call returns every table for the voucher; which of them are read depends on
            // vType below.
            mDataSet = mZoomDAL.JVCBMainZoom(vFirmNumber, vType, vVoucherNo, vCurrentYear);

            // This is an exact, case-sensitive match. Only "JV" takes this branch; "jv", null or
            // any other type falls to the else branch, which reads TblMain as well as TblDet.
            if (vType == "JV")
            {
                // Journal vouchers are mapped from the detail rows only. TblMain is not read on
                // this path, so the container gets a single collection.
                mJVREMainSCList = FillJV(mDataSet.Tables["TblDet"]);
                mListContainer.AddCollection(mJVREMainSCList);
            }
            else
            {
                // Receipt path: header rows from TblMain and line rows from TblDet are mapped
                // separately, then added in one AddCollection call with the headers first.
                mCBMainSCList = FillRE(mDataSet.Tables["TblMain"]);
                mCBDetSCList = FillREDet(mDataSet.Tables["TblDet"]);
                mListContainer.AddCollection(mCBMainSCList, mCBDetSCList);
            }

            // Serialization is always the last step; the container passed by ref is what the
            // caller receives in compressed form.
            rServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return rServiceResponse;
        }//GetFinanceZoom()


        /// <summary>
        /// Method to Get Bill Zoom
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vBillno"></param>
        /// <param name="vBillDate"></param>
        /// <param name="vFromDate"></param>
        /// <param name="vToDate"></param>
        /// <param name="vBoid"></param>
        /// <returns></returns>
        public ServiceResponse GetFinanceBillZoom(int vFirmNumber, string vBillno, string vBillDate, string vFromDate, string vToDate, string vBoid)
        {
            DAL.Reports.ZoomDAL mZoomDAL = null;
            List<BillMainSC> mBillMainSCList = null;
            ServiceResponse rServiceResponse = null;
            ListContainer mListContainer = null;
            DataTable mDataTable = null;
            mZoomDAL = new DAL.Reports.ZoomDAL(CurrUserObj);
            mListContainer = new ListContainer();
            mBillMainSCList = new List<BillMainSC>();
            // The bill lookup returns one DataTable rather than a DataSet, so it goes straight
            // into FillBill.
            mDataTable = mZoomDAL.BillMainZoom(vFirmNumber, vBillno, vBillDate, vFromDate, vToDate, vBoid);
            // When the table is empty FillBill returns null, and that null is what gets added to
            // the container.
            mBillMainSCList = FillBill(mDataTable);
            mListContainer.AddCollection(mBillMainSCList);
            rServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return rServiceResponse;
        }//GetFinanceBillZoom()

        /// <summary>
        /// Fetches the line-level charges behind one bill. The bill number and fee code pick the
        /// bill line, and vBoid and the date range are passed to the DAL query as well. The result
        /// is mapped by FillBillDet and compressed in the same way as the other zoom calls.
        /// </summary>
        public ServiceResponse GetBillDetZoom(int vFirmNumber, string vBoid, long vBillno, int vFeescode, string vFromDate, string vToDate)
        {
            DAL.Reports.ZoomDAL mZoomDAL = null;
            List<BillDetSC> mBillDetSCList = null;
            ServiceResponse rServiceResponse = null;
            ListContainer mListContainer = null;
            DataTable mDataTable = null;
            mZoomDAL = new DAL.Reports.ZoomDAL(CurrUserObj);
            mListContainer = new ListContainer();
            mBillDetSCList = new List<BillDetSC>();
            // vBillno arrives as a long here, while FillBill reads NBILLNO with GetInt32.
            mDataTable = mZoomDAL.BillDetZoom(vFirmNumber, vBoid, vBillno, vFeescode, vFromDate, vToDate);
            mBillDetSCList = FillBillDet(mDataTable);
            mListContainer.AddCollection(mBillDetSCList);
            rServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return rServiceResponse;
        }//GetBillDetZoom()

        /// <summary>
        /// Method to fill Bill List
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        public List<BillMainSC> FillBill(DataTable vDataTable)
        {
            List<BillMainSC> rECFDetListQuery = null;
            // An empty table gives null, not an empty list; the Get methods pass that null on
            // unchanged.
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            // Each row becomes one BillMainSC through BLLConverter readers keyed by column name.
            // ToList runs the query at once, so all rows are read before the method returns.
            rECFDetListQuery = (from dr in vDataTable.Rows.Cast<DataRow>()
                                select new BillMainSC()
                                {
                                    DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE"),
                                    NDPID = BLLConverter.GetInt32(dr, "NDPID"),
                                    CFEESDESCRIPTION = BLLConverter.GetString(dr, "CFEESDESCRIPTION"),
                                    NBILLVALUE = BLLConverter.GetDouble(dr, "NBILLVALUE"),
                                    NCDSLAMT = BLLConverter.GetDouble(dr, "NCDSLAMT"),
                                    NBILLNO = BLLConverter.GetInt32(dr, "NBILLNO"),
                                    NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),
                                }).ToList();
            return rECFDetListQuery;
        }//FillBill()

        /// <summary>
        /// Maps one BillDetSC per row of the bill detail table, following the same pattern as
        /// FillBill; returns null when there are no rows.
        /// </summary>
        public List<BillDetSC> FillBillDet(DataTable vDataTable)
        {
            List<BillDetSC> rECFDetListQuery = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            rECFDetListQuery = (from dr in vDataTable.Rows.Cast<DataRow>()
                                select new BillDetSC()
                                {
                                    DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                    NDPID = BLLConverter.GetInt32(dr, "NDPID"),
                                    CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                    CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                    NCDSLTRANSACTIONNO = BLLConverter.GetNullableInt64(dr, "NCDSLTRANSACTIONNO") < 0 ? null : BLLConverter.GetNullableInt64(dr, "NCDSLTRANSACTIONNO"),
                                    CFEESDESCRIPTION = BLLConverter.GetString(dr, "CFEESDESCRIPTION"),
                                    CDRCR = BLLConverter.GetString(dr, "CDRCR"),
                                    NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                    NVALUE = BLLConverter.GetDouble(dr, "NVALUE"),
                                    NRATEAPPLIED = BLLConverter.GetDouble(dr, "NRATEAPPLIED"),
                                    NCDSLCHARGES = BLLConverter.GetDouble(dr, "NCDSLCHARGES"),
                                }).ToList();
            return rECFDetListQuery;
        }//FillBillDet()


        /// <summary>
        /// Method to fill JV List
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        public List<JVREMainSC> FillJV(DataTable vDataTable)
        {
            List<JVREMainSC> rECFDetListQuery = null;

            // Same rule as the other Fill helpers: no rows gives null.
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }

            // Debit and credit are read as nullable doubles, so a database null stays null instead
            // of turning into zero. Journal order and voucher number use non-nullable readers.
            rECFDetListQuery = (from dr in vDataTable.Rows.Cast<DataRow>()
                                select new JVREMainSC()
                                {
                                    NDPID = BLLConverter.GetInt32(dr, "NDPID"),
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
                                    nvoucherno = BLLConverter.GetInt64(dr, "nvoucherno")
                                }).ToList();
            return rECFDetListQuery;
        }//FillJV()

        /// <summary>
        /// Method to fill RE Detail List
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        public List<Model.Reports.CBDetSC> FillREDet(DataTable vDataTable)
        {
          // The catch only rethrows with a bare throw, so the exception and its stack trace reach
          // the caller unchanged.
          try
          {
              List<Model.Reports.CBDetSC> rECFDetListQuery = null;
              if (vDataTable.Rows.Count == 0)
              {
                  return null;
              }
              rECFDetListQuery = (from dr in vDataTable.Rows.Cast<DataRow>()
                                  select new Model.Reports.CBDetSC()
                                  {
                                      // The Try readers are used for the id and text columns here,
                                      // while debit and credit use the same nullable reads as
                                      // FillJV.
                                      NDPID = BLLConverter.TryGetInt32(dr, "NDPID"),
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
                                      CRECEIPTCHEQUENO = BLLConverter.TryGetString(dr, "CRECEIPTCHEQUENO"),
                                  }).ToList();

                  return rECFDetListQuery;
              }
          catch (Exception)
          {
              throw;
          }
            
          
        }//FillREDet()

        /// <summary>
        /// Maps receipt header rows from TblMain into CBMainSC, one object per row; returns null
        /// when the table is empty.
        /// </summary>
        public List<Model.Reports.CBMainSC> FillRE(DataTable vDataTable)
        {
            List<Model.Reports.CBMainSC> rECFDetListQuery = null;

            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }

            rECFDetListQuery = (from dr in vDataTable.Rows.Cast<DataRow>()
                                select new Model.Reports.CBMainSC()
                                {
                                    NDPID = BLLConverter.TryGetInt32(dr, "NDPID"),
                                    CRPACCOUNTCODE = BLLConverter.TryGetString(dr, "CACCOUNTCODE"),
                                    CRPACCOUNTNAME = BLLConverter.TryGetString(dr, "CACCOUNTNAME"),
                                    cseriescode = BLLConverter.GetString(dr, "cseriescode"),
                                    nvoucherno = BLLConverter.GetInt64(dr, "nvoucherno"),
                                    CCHEQUENUMBER = BLLConverter.GetString(dr, "CCHEQUENUMBER"),
                                    NVOUCHERAMOUNT = BLLConverter.GetDouble(dr, "nvoucheramount")
                                }
                                ).ToList();
            return rECFDetListQuery;
        }
        //FillRE()

        
    }//class ZoomBLL
}//NameSpace
