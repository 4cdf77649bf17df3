/*
 * Serves the bill screens by running one BillDataDAL call per public method for the current user
 * and mapping the returned DataTable, DataSet or reader result sets into lists of model objects.
 * Those lists go into a ListContainer, which BLLCompressor serializes into a ServiceResponse. For
 * reader-based calls, the DAL invokes a delegate with an open DbDataReader. Each private Fill
 * method consumes the current result set, and NextResult moves on, so the mapping order must match
 * the order the query returns its sets. Callers read the container by position, so the order of
 * Add calls is part of each method's contract.
 */
using System.Collections.Generic;
using BLL.Authentication;
using static DAL.DALBase;
using DAL.Transactions;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Utilities;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace BLL.Transactions
{
    /// <summary>
    /// Holds only the calling user's context. Every method creates its own BillDataDAL, so an
    /// instance keeps no data between calls apart from that user object.
    /// </summary>
    public sealed class BillDataBLL
    {
        #region CurrUserObj

        /// <summary>
        /// User context handed to each BillDataDAL created here. GetBillFrequencyData also reads
        /// the financial year from it. Only the constructor assigns it.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the caller's user object as given, with no check. The same reference is passed to
        /// every BillDataDAL this instance creates.
        /// </summary>
        public BillDataBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Returns the fee-code list as a single combo source built from the CFEESDESCRIPTION and
        /// NFEESCODE columns of the DAL's table, so the serialized container holds one element.
        /// </summary>
        public ServiceResponse GetBillData()
        {
            ServiceResponse mResponse = null;
            BillDataDAL mBillDataDAL = null;
            ListContainer mListContainer = null;
            DataTable mDtBillData = null;

            mListContainer = new ListContainer();
            mBillDataDAL = new BillDataDAL(CurrUserObj);
            mDtBillData = mBillDataDAL.GetBillData();

            ComboBoxSource cbs = BLLHelper.FillComboBoxSource(mDtBillData, "CFEESDESCRIPTION", "NFEESCODE");
            // A null table is reported as "No Data Found" through DALException.SendMessage. An
            // empty but non-null table passes this check unchanged.
            if (mDtBillData == null)
            {
                DAL.DALException.SendMessage("No Data Found");
            }
            mListContainer.Add(cbs);
            mResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mResponse;
        }

        /// <summary>
        /// Reads three result sets from one DAL call, in order: the additional-charge rows, the
        /// matching client details, then the fee-code combo source. The container receives them in
        /// that same order through AddCollection.
        /// </summary>
        public ServiceResponse Getdataforadditionalcharges(AdditionalChgParamSC vAdditionalChgParamSC)
        {
            List<AdditionalChgParamSC> mlistAdditionalChgParamSC = null;
            BillDataDAL mBillDataDAL = null;
            ListContainer mListContainer = new ListContainer();
            ServiceResponse mResponse = null;
            List<SelectedClientSC> mSelectedClientSCList = null;
            // Starts as an empty source, so the combo entry is not null even if the delegate is
            // never invoked. The two lists stay null in that case, or when their result set has no
            // rows.
            ComboBoxSource mComboBoxSource = new ComboBoxSource();
            mBillDataDAL = new BillDataDAL(CurrUserObj);
            mBillDataDAL.Getdataforadditionalcharges(vAdditionalChgParamSC, delegate (System.Data.Common.DbDataReader vReader)
            {
                mlistAdditionalChgParamSC = FillBillData(vReader);
                // Moves the reader from the charge rows to the client result set. Without this
                // call, FillSelectedClientSCList would still be reading the first set.
                vReader.NextResult();
                mSelectedClientSCList = FillSelectedClientSCList(vReader);
                // Moves on to the third result set, which feeds the fee combo; its columns match
                // those used by GetBillData.
                vReader.NextResult();
                mComboBoxSource = BLLHelper.FillComboBoxSource(vReader, "CFEESDESCRIPTION", "NFEESCODE", false);
               
                
            });
            mListContainer.AddCollection(mlistAdditionalChgParamSC, mSelectedClientSCList, mComboBoxSource);
            mResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mResponse;
        }
        /// <summary>
        /// Maps every row of the current result set to a SelectedClientSC, with
        /// CDPSTATUSDESCRIPTION filling cClientStatus. An empty set returns null rather than an
        /// empty list.
        /// </summary>
        private static List<SelectedClientSC> FillSelectedClientSCList(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<SelectedClientSC> mSelectedClientSC = null;
            if (vDbDataReader.HasRows == false)
                return null;
            // Enumerating a DbDataReader yields one DbDataRecord per Read, so this query advances
            // the shared reader to the end of the current result set. ToList copies every row out
            // before the caller calls NextResult.
            mSelectedClientSC = (
                  from DbDataRecord dr in vDbDataReader

                  select new SelectedClientSC()
                  {
                      nFirmnumber = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                      cClientBoId = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                      cClientName = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                      cBranchCode = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                      cFamilyCode = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                      cGroupCode = ReaderHelper.GetString(dr, "CGROUPCODE"),
                      cClientStatus = ReaderHelper.GetString(dr, "CDPSTATUSDESCRIPTION")


                  }).ToList();
            return mSelectedClientSC;
        }

        /// <summary>
        /// Saves one additional charge through the DAL, which returns a message string and also
        /// passes a reader whose first result set is mapped by FillBillData. The container holds
        /// the message first and the saved rows second. The rows are null when that set is empty or
        /// the delegate is not invoked.
        /// </summary>
        public ServiceResponse Savedataforadditionalcharges(AdditionalChgParamSC vAdditionalChgParamSC)
        {
            List<AdditionalChgParamSC> ListAdditionalChgParamSC = null;
            BillDataDAL mBillDataDAL = null;
            ListContainer mListContainer = new ListContainer();
            ServiceResponse mResponse = null;
            string mMessage = string.Empty;
            mBillDataDAL = new BillDataDAL(CurrUserObj);
            mMessage = mBillDataDAL.Savedataforadditionalcharges(vAdditionalChgParamSC, delegate (System.Data.Common.DbDataReader vReader)
            {
                ListAdditionalChgParamSC = FillBillData(vReader);

            });
            mListContainer.Add(mMessage);
            mListContainer.AddCollection(ListAdditionalChgParamSC);
            mResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mResponse;
        }

        /// <summary>
        /// Shared mapper for both additional-charge calls. It takes nAmount from NMANUALRATE and
        /// nCdslcharge from NCDSLCHARGES as nullable doubles. The CDSL transaction and trade
        /// numbers are read as 64-bit values.
        /// </summary>
        private static List<AdditionalChgParamSC> FillBillData(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<AdditionalChgParamSC> mListAdditionalChgParamSC = null;
            // An empty result set gives null rather than an empty list, so callers must accept a
            // null entry in the container.
            if (vDbDataReader.HasRows == false)
                return null;
            mListAdditionalChgParamSC = (
                  from DbDataRecord dr in vDbDataReader

                  select new AdditionalChgParamSC()
                  {
                      NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                      dTrandate = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                      cClientboid = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                      cClientname = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                      cFeesDesc = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                      cDescription = ReaderHelper.GetString(dr, "CCDSLDESCRIPTION"),
                      nAmount = ReaderHelper.GetNullableDouble(dr, "NMANUALRATE"),
                      nCdslcharge = ReaderHelper.GetNullableDouble(dr, "NCDSLCHARGES"),
                      nFeescode = ReaderHelper.GetInt32(dr, "NFEESCODE"),
                      ncdsltransactionno = ReaderHelper.GetInt64(dr, "ncdsltransactionno"),
                      ncdsltradeno = ReaderHelper.GetInt64(dr, "ncdsltradeno")

                  }).ToList();
            return mListAdditionalChgParamSC;
        }


        /// <summary>
        /// Loads candidate rows for bulk additional charges as a DataTable. A null or empty table
        /// is reported with the "No Data found for this criteria." message before FillList maps it.
        /// </summary>
        public ServiceResponse GetdataforBulkadditionalcharges(AdditionalChgParamSC vAdditionalChgParamSC)
        {
            ServiceResponse mResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<AdditionalChgParamSC> mListUploaded = null;
            DataTable mDataTable = null;
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            mDataTable = mBillDataDAL.GetdataforBulkadditionalcharges(vAdditionalChgParamSC);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            // The firm number comes from the request, not from the table, and is stamped onto
            // every mapped row.
            mListUploaded = FillList(mDataTable, vAdditionalChgParamSC.NFIRMNUMBER);

            mListContainer.Add(mListUploaded);
            mResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mResponse;
        }

        /// <summary>
        /// The DAL returns a list of messages and also invokes the delegate with the imported rows.
        /// The container holds the messages first and the grid rows second.
        /// </summary>
        public ServiceResponse ImportDataForBulkAdditionalCharges(AdditionalChgParamSC vAdditionalChgParamSC)
        {
            List<string> mMessage = new List<string>();
            List<AdditionalChgParamSC> mlistFillGrid = null;
            ListContainer mListContainer = new ListContainer();
            ServiceResponse mResponse = null;
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            mMessage = mBillDataDAL.ImportDataForBulkAdditionalCharges(vAdditionalChgParamSC, delegate (System.Data.Common.DbDataReader vReader)
              {
                  mlistFillGrid = FillGrid(vReader);
                  // A result set with no rows yields an empty list instead of null, so the grid
                  // slot is a list whenever the delegate runs.
                  if (mlistFillGrid == null)
                      mlistFillGrid = new List<AdditionalChgParamSC>();
                  // Moves past the grid rows; no later result set is read here.
                  vReader.NextResult();
              });
            mListContainer.AddCollection(mMessage, mlistFillGrid);
            mResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mResponse;
        }
        private static List<AdditionalChgParamSC> FillGrid(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<AdditionalChgParamSC> mListUbilledGridSC = null;
            if (vDbDataReader.HasRows == false)
                return null;
            mListUbilledGridSC = (
                  from DbDataRecord dr in vDbDataReader

                  select new AdditionalChgParamSC()
                  {
                      DFROMDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                      cClientboid = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                      cClientname = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                      cchargesdesc = ReaderHelper.GetString(dr, "CCHARGEDESCRIPTION"),
                      ccdsldesc = ReaderHelper.GetString(dr, "CCDSLDESCRIPTION"),
                      nAmount = Convert.ToDouble(ReaderHelper.GetDouble(dr, "NAMOUNT")),
                      ncdslAmount = Convert.ToDouble(ReaderHelper.GetDouble(dr, "NCDSLAMT")),
                      CTRANSACTIONBILLED = ReaderHelper.GetString(dr, "CTRANSACTIONBILLED"),
                      cstatus = ReaderHelper.GetString(dr, "CSTATUS"),

                  }).ToList();
            return mListUbilledGridSC;

        }

        /// <summary>
        /// Replaces CFILENAME on the caller's object with the value from
        /// UploadFileBLL.GenerateCSVFile before the DAL save, so the request object is changed in
        /// place. The DAL's result string is returned without serialization.
        /// </summary>
        public string SavedataforBulkadditionalcharges(AdditionalChgParamSC vAdditionalChgParamSC)
        {
            String mResult = string.Empty;
            BillDataDAL mBillDataDAL = null;
            vAdditionalChgParamSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vAdditionalChgParamSC.CFILENAME);
            mBillDataDAL = new BillDataDAL(CurrUserObj);
            mResult = mBillDataDAL.SavedataforBulkadditionalcharges(vAdditionalChgParamSC);
            return mResult;
        }

        /// <summary>
        /// Maps the bulk-charge table. The client name comes from CLIENTNAME, not the CCLIENTNAME
        /// used by the reader mappers, and CTRANSACTIONBILLED is read without trimming. Returns
        /// null for a table with no rows.
        /// </summary>
        private List<AdditionalChgParamSC> FillList(DataTable mDataTable, int vNfirmnumber)
        {
            List<AdditionalChgParamSC> mListUploaded = null;
            if (mDataTable.Rows.Count == 0) return null;
            // NMANUALRATE is read as Int32 and widened to double for nAmount, and the same Int32
            // read is stored again in NOLDAMOUNT. Editing nAmount later leaves that second copy as
            // it was. For example, a rate read as 15 gives nAmount 15.0 and NOLDAMOUNT 15.
            mListUploaded = (
                 from DataRow dr in mDataTable.Rows
                 select new AdditionalChgParamSC()
                 {
                     DFROMDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                     cClientboid = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     cClientname = BLLConverter.GetString(dr, "CLIENTNAME"),
                     cFeesDesc = BLLConverter.GetString(dr, "CFEESDESCRIPTION"),
                     cDescription = BLLConverter.GetString(dr, "CCDSLDESCRIPTION"),
                     nAmount = Convert.ToDouble(BLLConverter.GetInt32(dr, "NMANUALRATE")),
                     nCdslcharge = Convert.ToDouble(BLLConverter.GetInt32(dr, "NCDSLCHARGES")),
                     nFeescode = BLLConverter.GetInt32(dr, "NFEESCODE"),
                     CTRANSACTIONBILLED = BLLConverter.GetStringWithoutTrim(dr, "CTRANSACTIONBILLED"),
                     NFIRMNUMBER = vNfirmnumber,
                     NOLDAMOUNT = BLLConverter.GetInt32(dr, "NMANUALRATE"),
                     CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                     CFROMFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                     CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE")
                 }).ToList();

            return mListUploaded;
        }

        /// <summary>
        /// Runs the bill load check for a firm and the current user's financial year. When the
        /// delegate runs, the container ends up as the billing-frequency combo source, then the
        /// first-row BillGenerationParamSC settings, then the DAL's message list.
        /// </summary>
        public ServiceResponse GetBillFrequencyData(int vNFirmNumber)
        {
            ServiceResponse mResponse = null;
            List<string> mMessage = new List<string>();
            BillDataDAL lBillDataDAL = new BillDataDAL(CurrUserObj);
            BillGenerationParamSC mlistBillGenerationParamSC = null;
            ListContainer mlistContainer = new ListContainer();
            string vCFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;
            mMessage = lBillDataDAL.BillLoadcheck(vNFirmNumber, vCFINANCIALYEAR, delegate (System.Data.Common.DbDataReader vReader)
            {
                // The combo source is built from the cBillingdescription and NBILLINGFREQUENCY
                // columns of the first result set.
                mlistContainer.Add(BLLHelper.FillComboBoxSource(vReader, "cBillingdescription", "NBILLINGFREQUENCY", false));
                vReader.NextResult();
                // Only the first row of the second result set is used. The value is added even
                // when that set is empty and the mapper returns null.
                mlistBillGenerationParamSC = FillBillGenerationParamSC(vReader);
                mlistContainer.Add(mlistBillGenerationParamSC);

            });
            // The message list is added after the delegate's entries, so it is last in the
            // container.
            mlistContainer.Add(mMessage);
            mResponse = BLLCompressor.Serialize<ListContainer>(ref mlistContainer);
            return mResponse;
        }

        /// <summary>
        /// Runs the refresh check by calling the private overload with vCheckData false.
        /// GetBillCheckDataforMissData makes the same call with true.
        /// </summary>
        public ServiceResponse GetBillRefreshCheckforMissData(BillGenerationParamSC vBillGenerationParamSC)
        {
            return GetBillRefreshCheckforMissData(vBillGenerationParamSC, false);
        }

        // vCheckData reads the missing-data check instead of the refresh check, into the same lists.
        private ServiceResponse GetBillRefreshCheckforMissData(BillGenerationParamSC vBillGenerationParamSC, bool vCheckData)
        {
            ServiceResponse mResponse = null;
            List<MissingClosingRateSC> mMissingClosingRateSC = null;
            List<AccountCodeCheckSC> mAccountCodeCheckSC = null;
            List<ClientWiseBillSC> mClientListSC = null;
            List<string> mMessage = new List<string>();
            BillDataDAL lBillDataDAL = new BillDataDAL(CurrUserObj);
            ListContainer mlistContainer = new ListContainer();
            // Both modes read three result sets in this order: account codes, missing closing
            // rates, then clients. Each list is added as soon as it is mapped, possibly as null.
            mMessage = lBillDataDAL.BillRefreshCheckforMissData(vBillGenerationParamSC, delegate (System.Data.Common.DbDataReader vReader)
             {
                 
                 mAccountCodeCheckSC = FillAccountCodeCheck(vReader);
                 mlistContainer.Add(mAccountCodeCheckSC);
                 vReader.NextResult();

                 mMissingClosingRateSC = FillMissingClosingRateSC(vReader);
                 mlistContainer.Add(mMissingClosingRateSC);
                 vReader.NextResult();

                 mClientListSC = FillClientListSC(vReader);
                 mlistContainer.Add(mClientListSC);
             }, vCheckData);
            // The DAL messages come after the three lists, so they are the fourth element when the
            // delegate runs.
            mlistContainer.Add(mMessage);
            mResponse = BLLCompressor.Serialize<ListContainer>(ref mlistContainer);
            return mResponse;
        }



        /// <summary>
        /// Uses the same private overload with vCheckData true, so the container layout matches
        /// GetBillRefreshCheckforMissData.
        /// </summary>
        public ServiceResponse GetBillCheckDataforMissData(BillGenerationParamSC vBillGenerationParamSC)
        {
            return GetBillRefreshCheckforMissData(vBillGenerationParamSC, true);
        }

        /// <summary>
        /// Replaces CFILENAME with the generated CSV file name, then saves the missing bill data
        /// and returns the DAL's string as is.
        /// </summary>
        public string SaveBillMissData(BillGenerationParamSC vBillGenerationParamSC)
        {
            BillDataDAL mBillDataDAL = null;
            string mResult = string.Empty;
            vBillGenerationParamSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vBillGenerationParamSC.CFILENAME);
            mBillDataDAL = new BillDataDAL(CurrUserObj);
            mResult = mBillDataDAL.SaveBillMissData(vBillGenerationParamSC);
            return mResult;
        }

        /// <summary>
        /// Follows the same sequence as SaveBillMissData, but through the DAL's SaveBillMissRate
        /// call.
        /// </summary>
        public string SaveBillMissRate(BillGenerationParamSC vBillGenerationParamSC)
        {
            BillDataDAL mBillDataDAL = null;
            string mResult = string.Empty;
            vBillGenerationParamSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vBillGenerationParamSC.CFILENAME);
            mBillDataDAL = new BillDataDAL(CurrUserObj);
            mResult = mBillDataDAL.SaveBillMissRate(vBillGenerationParamSC);
            return mResult;
        }

        /// <summary>
        /// Saves bill data and fills the container in this order: client status list, missing-bill
        /// list, the request's NFLAG, its dBillStartDate, then the DAL messages. With NFLAG 23 and
        /// no missing-bill rows, a second save replaces that container.
        /// </summary>
        public ServiceResponse SaveBillData(BillGenerationParamSC vBillGenerationParamSC)
        {

            ServiceResponse mResponse = null;
            List<MissBilldataSC> mMissBilldataSC = null;
            List<ClientStatusSC> mClientStatusSC = null;
            List<string> mMessage = new List<string>();
            BillDataDAL lBillDataDAL = new BillDataDAL(CurrUserObj);
            ListContainer mlistContainer = new ListContainer();
            mMessage = lBillDataDAL.SaveBillData(vBillGenerationParamSC, delegate (System.Data.Common.DbDataReader vReader)
            {
                mClientStatusSC = FillmClientStatusSC(vReader);
                mlistContainer.Add(mClientStatusSC);
                vReader.NextResult();
                mMissBilldataSC = FillmMissBilldataSC(vReader);
                mlistContainer.Add(mMissBilldataSC);
                // NFLAG and dBillStartDate are added inside the delegate, so they appear only when
                // the DAL invokes it.
                mlistContainer.Add(vBillGenerationParamSC.NFLAG);
                mlistContainer.Add(vBillGenerationParamSC.dBillStartDate);
            });
            mlistContainer.Add(mMessage);
            // Index 1 holds the missing-bill list because the delegate adds the client status list
            // first. It is null when FillmMissBilldataSC saw an empty set. For example, flag 23
            // with status rows and no missing rows gives status, null, 23, date, messages, so the
            // second save runs.
            if (vBillGenerationParamSC.NFLAG == 23)
            {
                if (mlistContainer[1] == null)
                {
                    vBillGenerationParamSC.NFLAG = 0;
                    // The second save uses NFLAG 0 and a start date taken from the fifth DAL
                    // message: its first nine characters are parsed with a dd/MM/yyyy short-date
                    // pattern. The caller's request object keeps both changed values after the
                    // method returns.
                    vBillGenerationParamSC.dBillStartDate = Convert.ToDateTime(mMessage[4].Substring(0, 9), new System.Globalization.DateTimeFormatInfo { ShortDatePattern = "dd/MM/yyyy" });
                    // The first container is discarded. The new one holds the client status list,
                    // the messages, then dBillStartDate before NFLAG, which is the reverse of the
                    // first pass's order.
                    mlistContainer = new ListContainer();
                    // This second call maps only the first result set; no missing-bill set is
                    // read.
                    mMessage = lBillDataDAL.SaveBillData(vBillGenerationParamSC, delegate (System.Data.Common.DbDataReader vReader)
                    {
                        mClientStatusSC = FillmClientStatusSC(vReader);
                        mlistContainer.Add(mClientStatusSC);

                    });

                    mlistContainer.Add(mMessage);
                    mlistContainer.Add(vBillGenerationParamSC.dBillStartDate);
                    mlistContainer.Add(vBillGenerationParamSC.NFLAG);

                }
            }
            mResponse = BLLCompressor.Serialize<ListContainer>(ref mlistContainer);
            return mResponse;
        }

        /// <summary>
        /// Fetches client status rows for the obligatory bill run. A null or empty list is reported
        /// with "No Data Found" through DALException.SendMessage. The container holds the messages
        /// first, then the status list.
        /// </summary>
        public ServiceResponse ObligetoryBillData(BillGenerationParamSC vBillGenerationParamSC)
        {
            ServiceResponse mResponse = null;
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            ListContainer mListContainer = new ListContainer();
            List<string> mMessage = new List<string>();
            List<ClientStatusSC> mListClientStatusSC = null;
            mMessage = mBillDataDAL.ObligetoryBillData(vBillGenerationParamSC, delegate (System.Data.Common.DbDataReader vReader)
            {
                mListClientStatusSC = FillmClientStatusSC(vReader);

            });
            if (mListClientStatusSC == null || mListClientStatusSC.Count == 0)
                DAL.DALException.SendMessage("No Data Found");
            mListContainer.AddCollection(mMessage, mListClientStatusSC);
            mResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mResponse;

        }


        /// <summary>
        /// Runs the regeneration date check. The first result set is mapped to
        /// AccountCodeCheckRegenSC rows, the second gives the billing settings row, and the DAL
        /// messages are added last.
        /// </summary>
        public ServiceResponse GetBillRegenDatecheck(BillGenerationParamSC vBillGenerationParamSC)
        {
            ServiceResponse mResponse = null;
            List<AccountCodeCheckRegenSC> mAccountCodeCheckRegenSC = null;
            List<string> mMessage = new List<string>();
            BillDataDAL lBillDataDAL = new BillDataDAL(CurrUserObj);
            ListContainer mlistContainer = new ListContainer();
            mMessage = lBillDataDAL.BillRegenDatecheck(vBillGenerationParamSC, delegate (System.Data.Common.DbDataReader vReader)
            {
                mAccountCodeCheckRegenSC = FillAccountCodeCheckRegen(vReader);
                mlistContainer.Add(mAccountCodeCheckRegenSC);
                vReader.NextResult();
                // Only the first row of this set is mapped, and a null value is still added.
                BillGenerationParamSC mlistBillGenerationParamSC = FillBillGenerationParamSC(vReader);
                mlistContainer.Add(mlistBillGenerationParamSC);
            });
            mlistContainer.Add(mMessage);
            mResponse = BLLCompressor.Serialize<ListContainer>(ref mlistContainer);
            return mResponse;
        }


        /// <summary>
        /// Replaces CFILENAME with the generated CSV name and saves the regeneration. Returns the
        /// client status list followed by the DAL messages.
        /// </summary>
        public ServiceResponse SaveBillRegenData(BillGenerationParamSC vBillGenerationParamSC)
        {

            ServiceResponse mResponse = null;
            List<ClientStatusSC> mClientStatusSC = null;
            List<string> mMessage = new List<string>();
            BillDataDAL lBillDataDAL = new BillDataDAL(CurrUserObj);
            ListContainer mlistContainer = new ListContainer();
            vBillGenerationParamSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vBillGenerationParamSC.CFILENAME);
            mMessage = lBillDataDAL.SaveBillRegenData(vBillGenerationParamSC, delegate (System.Data.Common.DbDataReader vReader)
            {
                mClientStatusSC = FillmClientStatusSC(vReader);
                mlistContainer.Add(mClientStatusSC);

            });
            mlistContainer.Add(mMessage);
            mResponse = BLLCompressor.Serialize<ListContainer>(ref mlistContainer);
            return mResponse;
        }

        /// <summary>
        /// Fetches one lookup table and maps it according to cOption: Branch, Family, Client or
        /// Bill (sharing one mapper), Isin, or Feescode. The match is exact and case-sensitive, so
        /// any other value leaves the container empty, though it is still serialized and returned.
        /// </summary>
        public ServiceResponse GetListData(BillAmendmentParamSC vBillAmendmentParamSC)
        {
            ServiceResponse mResponse = null;
            ListContainer mListContainer = new ListContainer();
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            DataTable mDataTable = mBillDataDAL.GetListData(vBillAmendmentParamSC);
            // A null or empty table is reported through SendMessage. Each Fill method below
            // returns null for a table with no rows.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            switch (vBillAmendmentParamSC.cOption)
            {
                case "Branch":
                    List<BranchListSC> mlistBranchListSC = FillBranchList(mDataTable);
                    mListContainer.Add(mlistBranchListSC);
                    break;
                case "Family":
                    List<FamilyListSC> mlistFamilyListSC = FillFamilyList(mDataTable);
                    mListContainer.Add(mlistFamilyListSC);
                    break;
                case "Client":
                case "Bill":
                    List<ClientAndBillListSC> mlistClientAndBillListSC = FillClientAndBillList(mDataTable);
                    mListContainer.Add(mlistClientAndBillListSC);
                    break;
                case "Isin":
                    List<IsinListSC> mlistIsinListSC = FillIsinList(mDataTable);
                    mListContainer.Add(mlistIsinListSC);
                    break;
                case "Feescode":
                    List<ChargesListSC> mlistChargesListSC = FillChargesList(mDataTable);
                    mListContainer.Add(mlistChargesListSC);
                    break;

            }
            mResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mResponse;
        }

        /// <summary>
        /// Loads a DataSet for the amendment grid. Only the TblMain table is mapped into
        /// BillAmendmentDataSC rows, which become the container's single element.
        /// </summary>
        public ServiceResponse GetDataForBillAmendment(BillAmendmentParamSC vBillAmendmentParamSC)
        {
            ServiceResponse mResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<BillAmendmentDataSC> mlistBillAmendmentDataSC = null;
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            DataSet mDataset = mBillDataDAL.GetDataForBillAmendment(vBillAmendmentParamSC);
            if (mDataset == null || mDataset.Tables.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            else if (mDataset.Tables["TblBillCheck"].Rows.Count == 0)
            {
            }
            mlistBillAmendmentDataSC = FillBillAmendmentDatalist(mDataset);
            mListContainer.Add(mlistBillAmendmentDataSC);

            return mResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);


        }

        /// <summary>
        /// Replaces CFILENAME with the generated CSV name and saves the amendment. Returns the
        /// client status list followed by the DAL messages.
        /// </summary>
        public ServiceResponse SaveBillAmendData(BillAmendmentParamSC vBillAmendmentParamSC)
        {

            ServiceResponse mResponse = null;
            List<ClientStatusSC> mClientStatusSC = null;
            List<string> mMessage = new List<string>();
            BillDataDAL lBillDataDAL = new BillDataDAL(CurrUserObj);
            ListContainer mlistContainer = new ListContainer();
            vBillAmendmentParamSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vBillAmendmentParamSC.CFILENAME);
            mMessage = lBillDataDAL.SaveBillAmendData(vBillAmendmentParamSC, delegate (System.Data.Common.DbDataReader vReader)
            {
                mClientStatusSC = FillmClientStatusSC(vReader);
                mlistContainer.Add(mClientStatusSC);

            });
            mlistContainer.Add(mMessage);
            mResponse = BLLCompressor.Serialize<ListContainer>(ref mlistContainer);
            return mResponse;
        }
        /// <summary>
        /// Loads the billing settings row for amendment into a BillAmendmentParamSC, possibly null,
        /// and adds the DAL messages after it.
        /// </summary>
        public ServiceResponse GetBillAmendLoadcheck(BillAmendmentParamSC vBillAmendmentParamSC)
        {
            ServiceResponse mResponse = null;
            List<string> mMessage = new List<string>();
            BillDataDAL lBillDataDAL = new BillDataDAL(CurrUserObj);
            ListContainer mlistContainer = new ListContainer();
            mMessage = lBillDataDAL.BillAmendLoadcheck(vBillAmendmentParamSC, delegate (System.Data.Common.DbDataReader vReader)
            {
                BillAmendmentParamSC mlistBillAmendmentParamSC = FillBillAmendmentParamSC(vReader);
                mlistContainer.Add(mlistBillAmendmentParamSC);

            });
            mlistContainer.Add(mMessage);
            mResponse = BLLCompressor.Serialize<ListContainer>(ref mlistContainer);
            return mResponse;


        }
        #endregion

        #region Private Fuctions
        /// <summary>
        /// Maps only the first row of the current result set to the three billing setting flags.
        /// FirstOrDefault stops enumerating after that row, so later rows of this set are left
        /// unread. An empty set returns null before the query runs.
        /// </summary>
        private BillGenerationParamSC FillBillGenerationParamSC(System.Data.Common.DbDataReader vReader)
        {
            BillGenerationParamSC mlistBillGenerationParamSC = null;
            if (vReader.HasRows == false)
                return null;
            mlistBillGenerationParamSC = (
                  from DbDataRecord dr in vReader

                  select new BillGenerationParamSC()
                  {
                      CENABLEBSDABILLING = ReaderHelper.GetString(dr, "CENABLEBSDABILLING"),
                      CINCLUDECDSLCHG = ReaderHelper.GetString(dr, "CINCLUDECDSLCHG"),
                      CMERGECOURIERCHARGES = ReaderHelper.GetString(dr, "CMERGECOURIERCHARGES"),


                  }).FirstOrDefault();
            return mlistBillGenerationParamSC;
        }

        /// <summary>
        /// Maps each row to a MissingClosingRateSC, with CISINNAME filling CISINSHORTNAME. Returns
        /// null for an empty set.
        /// </summary>
        private List<MissingClosingRateSC> FillMissingClosingRateSC(System.Data.Common.DbDataReader vReader)
        {
            List<MissingClosingRateSC> mlistMissingClosingRateSC = null;
            if (vReader.HasRows == false)
                return null;
            mlistMissingClosingRateSC = (
                  from DbDataRecord dr in vReader

                  select new MissingClosingRateSC()
                  {
                      CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                      CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINNAME"),
                      DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                      NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                      DMARKETRATEASON = ReaderHelper.GetDateTime(dr, "DMARKETRATEASON"),
                      CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                  }).ToList();
            return mlistMissingClosingRateSC;
        }

        /// <summary>
        /// Copies only the client id and name from each row, and returns null for an empty set.
        /// </summary>
        private List<ClientWiseBillSC> FillClientListSC(System.Data.Common.DbDataReader vReader)
        {
            List<ClientWiseBillSC> mlistClientListSC = null;
            if (vReader.HasRows == false)
                return null;
            mlistClientListSC = (
                  from DbDataRecord dr in vReader

                  select new ClientWiseBillSC()
                  {
                      CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                      CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),

                  }).ToList();
            return mlistClientListSC;
        }

        /// <summary>
        /// Maps the single CACCOUNTCODE column of each row. This is the first result set of the
        /// refresh and check calls.
        /// </summary>
        private List<AccountCodeCheckSC> FillAccountCodeCheck(System.Data.Common.DbDataReader vReader)
        {
            List<AccountCodeCheckSC> mlistAccountCodeCheckSC = null;
            if (vReader.HasRows == false)
                return null;
            mlistAccountCodeCheckSC = (
                  from DbDataRecord dr in vReader

                  select new AccountCodeCheckSC()
                  {
                      CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                  }).ToList();
            return mlistAccountCodeCheckSC;
        }

        /// <summary>
        /// Maps the second result set of SaveBillData. Its null result for an empty set is what
        /// SaveBillData tests at container index 1 when NFLAG is 23.
        /// </summary>
        private List<MissBilldataSC> FillmMissBilldataSC(System.Data.Common.DbDataReader vReader)
        {
            List<MissBilldataSC> mlistMissBilldataSC = null;
            if (vReader.HasRows == false)
                return null;
            mlistMissBilldataSC = (
                  from DbDataRecord dr in vReader

                  select new MissBilldataSC()
                  {
                      CROWID = ReaderHelper.GetString(dr, "CROWID"),
                      DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                      CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                      CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                      NFEESCODE = ReaderHelper.GetInt32(dr, "NFEESCODE"),
                      NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                      CNEWFEESDESCRIPTION = ReaderHelper.GetString(dr, "CNEWFEESDESCRIPTION"),
                      NRATE = ReaderHelper.GetDouble(dr, "NRATE"),
                      NBILLNUMBER = ReaderHelper.GetDouble(dr, "NBILLNUMBER"),

                  }).ToList();
            return mlistMissBilldataSC;
        }

        /// <summary>
        /// Shared by SaveBillData, ObligetoryBillData, SaveBillRegenData and SaveBillAmendData.
        /// CSTATUS is built as the status, a hyphen and the trimmed remark. For example, status
        /// "OK" and remark " Saved " give "OK-Saved", while CREMARK keeps the untrimmed text.
        /// </summary>
        private List<ClientStatusSC> FillmClientStatusSC(System.Data.Common.DbDataReader vReader)
        {
            List<ClientStatusSC> mlistClientStatusSC = null;
            if (vReader.HasRows == false)
                return null;
            mlistClientStatusSC = (
                  from DbDataRecord dr in vReader

                  select new ClientStatusSC()
                  {
                      CFROMDATE = ReaderHelper.GetString(dr, "CFROMDATE"),
                      CTODATE = ReaderHelper.GetString(dr, "CTODATE"),
                      CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                      CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                      CBILLNUMBER = ReaderHelper.GetString(dr, "CBILLNUMBER"),
                      CREMARK = ReaderHelper.GetString(dr, "CREMARK"),
                      NDIFFAMT = ReaderHelper.GetDouble(dr, "NDIFFAMT"),
                      NNEWBILLAMT = ReaderHelper.GetDouble(dr, "NNEWBILLAMT"),
                      NOLDBILLAMT = ReaderHelper.GetDouble(dr, "NOLDBILLAMT"),
                      CSTATUS = ReaderHelper.GetString(dr, "CSTATUS") + "-" + ReaderHelper.GetString(dr, "CREMARK").Trim(),
                  }).ToList();

            // Orders the rows by that combined text, descending, using the default
            // culture-sensitive string comparer. This only runs when rows exist, since an empty
            // set has already returned null.
            mlistClientStatusSC = mlistClientStatusSC.OrderByDescending(x => x.CSTATUS).ToList();
            return mlistClientStatusSC;
        }

        /// <summary>
        /// Maps the first result set of GetBillRegenDatecheck: client, bill number, transaction
        /// period, bill amount, client status and CLDINVOICENO. Returns null for an empty set.
        /// </summary>
        private List<AccountCodeCheckRegenSC> FillAccountCodeCheckRegen(System.Data.Common.DbDataReader vReader)
        {
            List<AccountCodeCheckRegenSC> mlistAccountCodeCheckRegenSC = null;
            if (vReader.HasRows == false)
                return null;
            mlistAccountCodeCheckRegenSC = (
                  from DbDataRecord dr in vReader

                  select new AccountCodeCheckRegenSC()
                  {
                      CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                      CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                      CBILLNUMBER = ReaderHelper.GetString(dr, "CBILLNUMBER"),
                      DSTARTTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                      DENDTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DENDTRANSACTIONDATE"),
                      NBILLAMOUNT = ReaderHelper.GetDouble(dr, "NBILLAMOUNT"),
                      CCLIENTSTATUS = ReaderHelper.GetString(dr, "CCLIENTSTATUS"),
                      CLDINVOICENO = ReaderHelper.GetString(dr, "CLDINVOICENO"),
                  }).ToList();
            return mlistAccountCodeCheckRegenSC;
        }

        /// <summary>
        /// Branch mapper for GetListData, with the firm number read as a 64-bit value. Returns null
        /// for an empty table.
        /// </summary>
        private List<BranchListSC> FillBranchList(DataTable mDataTable)
        {
            List<BranchListSC> mListBranchList = null;
            if (mDataTable.Rows.Count == 0) return null;
            mListBranchList = (
                 from DataRow dr in mDataTable.Rows
                 select new BranchListSC()
                 {
                     NFIRMNUMBER = BLLConverter.GetInt64(dr, "NFIRMNUMBER"),
                     CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                     CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE")
                 }).ToList();

            return mListBranchList;
        }
        /// <summary>
        /// Family mapper for GetListData, with the firm number read as a 64-bit value. Returns null
        /// for an empty table.
        /// </summary>
        private List<FamilyListSC> FillFamilyList(DataTable mDataTable)
        {
            List<FamilyListSC> mListFamilyList = null;
            if (mDataTable.Rows.Count == 0) return null;
            mListFamilyList = (
                 from DataRow dr in mDataTable.Rows
                 select new FamilyListSC()
                 {
                     NFIRMNUMBER = BLLConverter.GetInt64(dr, "NFIRMNUMBER"),
                     CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                     CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),

                 }).ToList();

            return mListFamilyList;
        }
        /// <summary>
        /// Serves both the Client and Bill options. NBILLNUMBER is read through TryGetdouble, while
        /// the other columns use the plain getters.
        /// </summary>
        private List<ClientAndBillListSC> FillClientAndBillList(DataTable mDataTable)
        {
            List<ClientAndBillListSC> mListClientAndBillList = null;
            if (mDataTable.Rows.Count == 0) return null;
            mListClientAndBillList = (
                 from DataRow dr in mDataTable.Rows
                 select new ClientAndBillListSC()
                 {
                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                     NBILLNUMBER = BLLConverter.TryGetdouble(dr, "NBILLNUMBER"),
                     NFIRMNUMBER = BLLConverter.GetInt64(dr, "NFIRMNUMBER")
                 }).ToList();

            return mListClientAndBillList;
        }
        /// <summary>
        /// Fee-code mapper for GetListData. Here the firm number is read as Int32, unlike the
        /// branch and family mappers.
        /// </summary>
        private List<ChargesListSC> FillChargesList(DataTable mDataTable)
        {
            List<ChargesListSC> mlistChargesListSC = null;
            if (mDataTable.Rows.Count == 0) return null;
            mlistChargesListSC = (
                 from DataRow dr in mDataTable.Rows
                 select new ChargesListSC()
                 {
                     NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),
                     CNEWFEESDESCRIPTION = BLLConverter.GetString(dr, "CNEWFEESDESCRIPTION"),
                     NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                 }).ToList();

            return mlistChargesListSC;
        }
        /// <summary>
        /// ISIN mapper for GetListData. Like FillChargesList, it reads the firm number as Int32 and
        /// returns null for an empty table.
        /// </summary>
        private List<IsinListSC> FillIsinList(DataTable mDataTable)
        {
            List<IsinListSC> mlistIsinListSC = null;
            if (mDataTable.Rows.Count == 0) return null;
            mlistIsinListSC = (
                 from DataRow dr in mDataTable.Rows
                 select new IsinListSC()
                 {
                     CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                     CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                     NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                 }).ToList();

            return mlistIsinListSC;
        }

        /// <summary>
        /// Mirrors FillBillGenerationParamSC but fills a BillAmendmentParamSC: the same three flag
        /// columns from the first row only, or null for an empty set.
        /// </summary>
        private BillAmendmentParamSC FillBillAmendmentParamSC(System.Data.Common.DbDataReader vReader)
        {
            BillAmendmentParamSC mlistBillAmendmentParamSC = null;
            if (vReader.HasRows == false)
                return null;
            mlistBillAmendmentParamSC = (
                  from DbDataRecord dr in vReader

                  select new BillAmendmentParamSC()
                  {
                      CENABLEBSDABILLING = ReaderHelper.GetString(dr, "CENABLEBSDABILLING"),
                      CINCLUDECDSLCHG = ReaderHelper.GetString(dr, "CINCLUDECDSLCHG"),
                      CMERGECOURIERCHARGES = ReaderHelper.GetString(dr, "CMERGECOURIERCHARGES"),


                  }).FirstOrDefault();
            return mlistBillAmendmentParamSC;
        }
        /// <summary>
        /// Maps every row of the TblMain table. NMANUALRATE is read twice, as a nullable double
        /// into NMANUALRATE and through GetDouble into NOLDMANUALRATE, so each row carries a
        /// separate copy of the read rate. Returns null only when the DataSet has no tables.
        /// </summary>
        private List<BillAmendmentDataSC> FillBillAmendmentDatalist(DataSet mDataset)
        {
            List<BillAmendmentDataSC> mListBillAmendmentDataSC = null;
            if (mDataset.Tables.Count == 0) return null;
            mListBillAmendmentDataSC = (
                 from DataRow dr in mDataset.Tables["TblMain"].Rows
                 select new BillAmendmentDataSC()
                 {
                     NBILLNUMBER = BLLConverter.GetDouble(dr, "NBILLNUMBER"),
                     DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                     CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                     CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                     NCDSLRATEAPPLICABLE = BLLConverter.GetDouble(dr, "NCDSLRATEAPPLICABLE"),
                     CDRCR = BLLConverter.GetString(dr, "CDRCR"),
                     CCDSLDESCRIPTION = BLLConverter.GetString(dr, "CCDSLDESCRIPTION"),
                     NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                     NRATEAPPLIED = BLLConverter.GetDouble(dr, "NRATEAPPLIED"),
                     NCDSLCHARGES = BLLConverter.GetDouble(dr, "NCDSLCHARGES"),
                     NMANUALRATE = BLLConverter.GetNullableDouble(dr, "NMANUALRATE"),
                     NFEESCODE = BLLConverter.GetDouble(dr, "NFEESCODE"),
                     NCDSLTRANSACTIONNO = BLLConverter.GetDouble(dr, "NCDSLTRANSACTIONNO"),
                     NCDSLTRADENO = BLLConverter.GetDouble(dr, "NCDSLTRADENO"),
                     DTRANSACTIONDATE1 = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE1"),
                     CFLAG = BLLConverter.GetString(dr, "CFLAG"),
                     NOLDMANUALRATE = BLLConverter.GetDouble(dr, "NMANUALRATE"),
                     CLDINVOICENO = BLLConverter.GetString(dr, "CLDINVOICENO"),

                 }).ToList();

            return mListBillAmendmentDataSC;
        }
        #endregion
    }
}
