/*
 * Turns billing requests into database calls through BillDataDAL and packs what comes back into
 * ServiceResponse objects. Each public method builds a fresh BillDataDAL for the current user. It
 * then either reads a DataTable or DataSet, or passes a callback that walks the DAL's reader
 * through several result sets in a fixed order, mapping each set with a private Fill helper. The
 * mapped lists, status strings and flags are added to a ListContainer in a set order, so clients
 * find each item by its position. Methods that save uploaded data first replace the file name on
 * the parameter with the one UploadFileBLL.GenerateCSVFile returns, and bill saving may call the
 * DAL save twice.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Odbc;
using System.Data;
using System.Data.Common;

using Model;
using DAL;
using DAL.DALBase;
using BLL;

using DAL.Transactions;
using Model.Masters;
using Model.Transactions;
using BLL.Masters;
using Model.Authentication;
using BLL.Authentication;

using Model.Reports;
using System.Globalization;
#endregion
namespace BLL.Transactions
{
    /// <summary>
    /// Holds only the current user besides its methods, so each public call stands alone and no
    /// method here needs another to have run first.
    /// </summary>
    public sealed class BillDataBLL
    {
        #region Variables
        /// <summary>
        /// Session user handed to every BillDataDAL this class creates; set once by the constructor
        /// and not changed anywhere in this class.
        /// </summary>
        UserSC CurrUserObj;

        #endregion
        public BillDataBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Loads fee descriptions with their codes and returns them as one combo box source, with
        /// CFEESDESCRIPTION as the shown text and NFEESCODE as the value, as the only item in the
        /// response.
        /// </summary>
        public ServiceResponse GetBillData()
        {
            ServiceResponse mServiceResponse = null;
            BillDataDAL mBillDataDAL = null;
            List<AdditionalChgParamSC> mlistAdditionalChgParamSC = null;
            ListContainer mListContainer = null;
            mListContainer = new ListContainer();

            mBillDataDAL = new BillDataDAL(CurrUserObj);
            DataTable mDataTable = mBillDataDAL.GetBillData();
            ComboBoxSource mComboBoxSource = BLLHelper.FillComboBoxSource(mDataTable, "CFEESDESCRIPTION", "NFEESCODE");
            if (mDataTable == null)
                DALException.SendMessage("No Data Found");
            mListContainer.Add(mComboBoxSource);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Reads three result sets in one DAL call: existing additional charges, the clients
        /// matching the criteria, and the fee code list. The response holds them at positions 0, 1
        /// and 2 in that order.
        /// </summary>
        public ServiceResponse Getdataforadditionalcharges(AdditionalChgParamSC vAdditionalChgParamSC)
        {
            List<AdditionalChgParamSC> mlistAdditionalChgParamSC = null;
            BillDataDAL mBillDataDAL;
            AdditionalChgParamSC mAdditionalChgParamSC;
            ListContainer mListContainer = new ListContainer();
            ServiceResponse vServiceResponse = null;
            List<SelectedClientSC> mSelectedClientSCList = null;
            ComboBoxSource mComboBoxSource = new ComboBoxSource();
            String mErrorStatus = null;

            mBillDataDAL = new BillDataDAL(CurrUserObj);
            // The callback must consume the sets in the order the DAL returns them; NextResult
            // moves the shared reader forward, so swapping these calls would feed a set to the
            // wrong mapper.
            mBillDataDAL.Getdataforadditionalcharges(vAdditionalChgParamSC, delegate(DbDataReader vReader)
            {
                mlistAdditionalChgParamSC = FillBillData(vReader);
                vReader.NextResult();
                mSelectedClientSCList = FillSelectedClientSCList(vReader);
                vReader.NextResult();
                mComboBoxSource = BLLHelper.FillComboBoxSource(vReader, "CFEESDESCRIPTION", "NFEESCODE", false);
            });
            // AddCollection adds the three objects as separate entries; either list can be null
            // when its result set had no rows.
            mListContainer.AddCollection(new object[] { mlistAdditionalChgParamSC, mSelectedClientSCList, mComboBoxSource });
            vServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return vServiceResponse;
        }
        /// <summary>
        /// Maps every row of the reader's current result set to a SelectedClientSC and returns
        /// null, not an empty list, when the set has no rows. The client status is filled from the
        /// CDPSTATUSDESCRIPTION column.
        /// </summary>
        private static List<SelectedClientSC> FillSelectedClientSCList(DbDataReader vDbDataReader)
        {
            List<SelectedClientSC> mSelectedClientSCList = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                // ToList reads the whole set now, while the reader is still on this result set; a
                // deferred query enumerated after NextResult would read the next set instead.
                mSelectedClientSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SelectedClientSC
                {
                    nFirmnumber = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    cClientBoId = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    cClientName = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    cBranchCode = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                    cFamilyCode = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                    cGroupCode = ReaderHelper.GetString(dr, "CGROUPCODE"),
                    cClientStatus = ReaderHelper.GetString(dr, "CDPSTATUSDESCRIPTION"),
                }).ToList();
                return mSelectedClientSCList;
            }
        }
        /// <summary>
        /// Saves the charges described by the parameter and gets back both a status string from the
        /// DAL and the refreshed charge rows through the callback. Position 0 of the response is
        /// the status and position 1 the charge list, which is null when no rows came back.
        /// </summary>
        public ServiceResponse Savedataforadditionalcharges(AdditionalChgParamSC vAdditionalChgParamSC)
        {
            List<AdditionalChgParamSC> mlistAdditionalChgParamSC = null;
            BillDataDAL mBillDataDAL;
            ListContainer mListContainer;
            ServiceResponse vServiceResponse = null;
            String mErrorStatus = string.Empty;

            mListContainer = new ListContainer();
            mBillDataDAL = new BillDataDAL(CurrUserObj);
            mErrorStatus = mBillDataDAL.Savedataforadditionalcharges(vAdditionalChgParamSC, delegate(DbDataReader vReader)
            {
                mlistAdditionalChgParamSC = FillBillData(vReader);
            });            
            mListContainer.Add(mErrorStatus);
            mListContainer.AddCollection(new object[] { mlistAdditionalChgParamSC });
            vServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return vServiceResponse;
           
        }
        /// <summary>
        /// Shared by the load and save paths for additional charges, so both return rows of the
        /// same shape. nAmount comes from NMANUALRATE and nCdslcharge from NCDSLCHARGES, both read
        /// as nullable doubles, while the CDSL transaction and trade numbers are read as 64-bit
        /// integers.
        /// </summary>
        private static List<AdditionalChgParamSC> FillBillData(DbDataReader vDbDataReader)
        {
            List<AdditionalChgParamSC> mlistAdditionalChgParamSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mlistAdditionalChgParamSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new AdditionalChgParamSC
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
                return mlistAdditionalChgParamSC;
            }

        }
        
        /// <summary>
        /// Fetches rows for bulk editing as a DataTable rather than through a reader, maps them
        /// with FillList and returns the single list at position 0. A null or empty table is
        /// reported through DALException.SendMessage as no data for the criteria.
        /// </summary>
        public ServiceResponse GetdataforBulkadditionalcharges(AdditionalChgParamSC vAdditionalChgParamSC)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<AdditionalChgParamSC> mlistAdditionalChgParamSC = null;

            DataTable mDataTable = null;
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            mDataTable = mBillDataDAL.GetdataforBulkadditionalcharges(vAdditionalChgParamSC);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            // Every mapped row takes its firm number from the request, not from the table.
            mlistAdditionalChgParamSC = FillList(mDataTable, vAdditionalChgParamSC.NFIRMNUMBER);
            //----------------- Add Data in Container and Serialize it  ----------//

            mListContainer.Add(mlistAdditionalChgParamSC);
            vServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Imports bulk charges and returns the DAL's status list at position 0 and the resulting
        /// grid rows at position 1.
        /// </summary>
        public ServiceResponse ImportDataForBulkAdditionalCharges(AdditionalChgParamSC vAdditionalChgParamSC)
        {
            List<string> mErrorStatus = new List<string>();
            List<AdditionalChgParamSC> mlistFillGrid = null;
            ListContainer mListContainer = new ListContainer();
            ServiceResponse vServiceResponse = null;
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            mErrorStatus = mBillDataDAL.ImportDataForBulkAdditionalCharges(vAdditionalChgParamSC, delegate(DbDataReader vReader)
            {
                mlistFillGrid = FillGrid(vReader);
                // An empty first result set becomes an empty list here, unlike the other Fill
                // callers, so position 1 is not null once the callback has run.
                if (mlistFillGrid == null)
                    mlistFillGrid = new List<AdditionalChgParamSC>();
                vReader.NextResult();
                
            });
            mListContainer.AddCollection(new object[] { mErrorStatus, mlistFillGrid });
            vServiceResponse = BLLCompressor.Serialize(ref mListContainer);            
            return vServiceResponse;
        }
        /// <summary>
        /// Maps import outcome rows into the grid shape: the transaction date is stored in
        /// DFROMDATE, the charge and CDSL descriptions go to cchargesdesc and ccdsldesc, and
        /// CSTATUS carries the per-row status returned by the database.
        /// </summary>
        private static List<AdditionalChgParamSC> FillGrid(DbDataReader vDbDataReader)
        {
            List<AdditionalChgParamSC> mlistFillGrid = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mlistFillGrid = vDbDataReader.Cast<DbDataRecord>().Select(dr => new AdditionalChgParamSC
                {
                    DFROMDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                    cClientboid = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    cClientname = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    cchargesdesc = ReaderHelper.GetString(dr, "CCHARGEDESCRIPTION"),
                    ccdsldesc = ReaderHelper.GetString(dr, "CCDSLDESCRIPTION"),
                    nAmount = ReaderHelper.GetDouble(dr, "NAMOUNT"),
                    ncdslAmount = ReaderHelper.GetDouble(dr, "NCDSLAMT"),
                    CTRANSACTIONBILLED = ReaderHelper.GetString(dr, "CTRANSACTIONBILLED"),
                    cstatus = ReaderHelper.GetString(dr, "CSTATUS")

                }).ToList();
                return mlistFillGrid;
            }
        }
        /// <summary>
        /// Returns only the DAL's status string rather than a ServiceResponse.
        /// </summary>
        public string SavedataforBulkadditionalcharges(AdditionalChgParamSC vAdditionalChgParamSC)
        {
            string vErrorStatus = string.Empty;
            // The file name on the parameter is overwritten with what GenerateCSVFile returns
            // before the DAL is called, so the DAL works with the generated name rather than the
            // one the caller sent.
            vAdditionalChgParamSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vAdditionalChgParamSC.CFILENAME);           
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            vErrorStatus = mBillDataDAL.SavedataforBulkadditionalcharges(vAdditionalChgParamSC);
            return vErrorStatus;
        }
        /// <summary>
        /// Builds editable bulk-charge rows from a DataTable. nAmount and NOLDAMOUNT are both read
        /// from NMANUALRATE, so each row starts with the two equal. The client name is read from
        /// the CLIENTNAME column, and CTRANSACTIONBILLED goes through GetStringWithoutTrim, unlike
        /// the other text columns.
        /// </summary>
        private List<AdditionalChgParamSC> FillList(DataTable mDataTable, Int32 vNfirmnumber)
        {
            List<AdditionalChgParamSC> mlistAdditionalChgParamSC = null;

            // An empty table gives null, not an empty list.
            if (mDataTable.Rows.Count == 0)
                return mlistAdditionalChgParamSC;

            mlistAdditionalChgParamSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new AdditionalChgParamSC
            {
                DFROMDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                cClientboid = BLLConverter.GetString(dr, "CCLIENTBOID"),
                cClientname = BLLConverter.GetString(dr, "CLIENTNAME"),
                cFeesDesc = BLLConverter.GetString(dr, "CFEESDESCRIPTION"),
                cDescription = BLLConverter.GetString(dr, "CCDSLDESCRIPTION"),
                nAmount = BLLConverter.GetDouble(dr, "NMANUALRATE"),
                nCdslcharge = BLLConverter.GetDouble(dr, "NCDSLCHARGES"),
                nFeescode = BLLConverter.GetInt32(dr, "NFEESCODE"),               
                CTRANSACTIONBILLED = BLLConverter.GetStringWithoutTrim(dr, "CTRANSACTIONBILLED"),
                NFIRMNUMBER = vNfirmnumber,
                NOLDAMOUNT = BLLConverter.GetDouble(dr, "NMANUALRATE"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CFROMFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE")

            }).ToList();
            return mlistAdditionalChgParamSC;
        }
        /// <summary>
        /// Load check for bill generation. Position 0 holds the billing frequencies as a combo box
        /// source, with cBillingdescription shown and NBILLINGFREQUENCY as the value. Position 1
        /// holds the firm's billing settings, and the DAL's status list is added last.
        /// </summary>
        public ServiceResponse GetBillFrequencyData(int vNFirmNumber)
        {
            ServiceResponse vServiceResponse = null;
            List<string> mErrorStatus = new List<string>();
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            BillGenerationParamSC mlistBillGenerationParamSC = null;
            ListContainer mlistContainer = new ListContainer();
            mErrorStatus = mBillDataDAL.BillLoadcheck(vNFirmNumber, delegate(DbDataReader vReader)
            {
                mlistContainer.Add(BLLHelper.FillComboBoxSource(vReader, "cBillingdescription", "NBILLINGFREQUENCY", false));
                vReader.NextResult();
                // Only the first row of the second set is used; the result is null when that set
                // is empty.
                mlistBillGenerationParamSC = FillBillGenerationParamSC(vReader);
                mlistContainer.Add(mlistBillGenerationParamSC);
            });
            mlistContainer.Add(mErrorStatus);
            vServiceResponse = BLLCompressor.Serialize(ref mlistContainer);
            return vServiceResponse;
        }
        /// <summary>
        /// Runs the checks made before generation and returns, in order, account codes, ISINs
        /// missing closing rates, the clients in scope, then the status list. Each list is null
        /// when its result set was empty, so callers must test for null at each position.
        /// </summary>
        public ServiceResponse GetBillRefreshCheckforMissData(BillGenerationParamSC vBillGenerationParamSC)
        {
            ServiceResponse vServiceResponse = null;
            List<string> mErrorStatus = new List<string>();
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            List<MissingClosingRateSC> mMissingClosingRateSC = null;
            List<AccountCodeCheckSC> mAccountCodeCheckSC = null;
            List<ClientWiseBillSC> mClientListSC = null;
            ListContainer mlistContainer = new ListContainer();
            mErrorStatus = mBillDataDAL.BillRefreshCheckforMissData(vBillGenerationParamSC, delegate(DbDataReader vReader)
            {
                mAccountCodeCheckSC = FillAccountCodeCheck(vReader);
                mlistContainer.Add(mAccountCodeCheckSC);
                vReader.NextResult();
                mMissingClosingRateSC = FillMissingClosingRateSC(vReader);
                mlistContainer.Add(mMissingClosingRateSC);
                vReader.NextResult();
                mClientListSC = FillClientListSC(vReader);
                mlistContainer.Add(mClientListSC);
            });
            mlistContainer.Add(mErrorStatus);
            vServiceResponse = BLLCompressor.Serialize(ref mlistContainer);
            return vServiceResponse;
        }

        public ServiceResponse GetBillCheckDataforMissData(BillGenerationParamSC vBillGenerationParamSC)
        {
            ServiceResponse vServiceResponse = null;           

            return vServiceResponse;
        }
        
        
        /// <summary>
        /// Replaces CFILENAME with the generated file name, then returns the DAL's status string
        /// unchanged.
        /// </summary>
        public string SaveBillMissData(BillGenerationParamSC vBillGenerationParamSC)
        {
            string vErrorStatus = string.Empty;
            vBillGenerationParamSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vBillGenerationParamSC.CFILENAME);
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            vErrorStatus = mBillDataDAL.SaveBillMissData(vBillGenerationParamSC);

            return vErrorStatus;
            
        }
        /// <summary>
        /// Same flow as SaveBillMissData, but stores through the DAL's missing-rate save.
        /// </summary>
        public string SaveBillMissRate(BillGenerationParamSC vBillGenerationParamSC)
        {
            string vErrorStatus = string.Empty;
            vBillGenerationParamSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vBillGenerationParamSC.CFILENAME);
            
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            vErrorStatus = mBillDataDAL.SaveBillMissRate(vBillGenerationParamSC);
            return vErrorStatus;

        }
        /// <summary>
        /// Generates bills. The first DAL call fills client statuses at position 0 and missing bill
        /// rows at position 1, then the request's NFLAG and dBillStartDate at positions 2 and 3,
        /// with the status list last at position 4.
        /// </summary>
        public ServiceResponse SaveBillData(BillGenerationParamSC vBillGenerationParamSC)
        {
            ServiceResponse vServiceResponse = null;
            List<string> mErrorStatus = new List<string>();
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            List<MissBilldataSC> mMissBilldataSC = null;
            List<ClientStatusSC> mClientStatusSC = null;
            ListContainer mlistContainer = new ListContainer();
            mErrorStatus = mBillDataDAL.SaveBillData(vBillGenerationParamSC, delegate(DbDataReader vReader)
            {
                mClientStatusSC = FillmClientStatusSC(vReader);
                mlistContainer.Add(mClientStatusSC);
                vReader.NextResult();
                mMissBilldataSC = FillmMissBilldataSC(vReader);
                mlistContainer.Add(mMissBilldataSC);
                mlistContainer.Add(vBillGenerationParamSC.NFLAG);
                mlistContainer.Add(vBillGenerationParamSC.dBillStartDate);
            });
            mlistContainer.Add(mErrorStatus);
            // Only a flag of 23 can lead to a second pass, and only when the first call returned
            // no missing bill rows.
            if (vBillGenerationParamSC.NFLAG == 23)
            {
                // The cast reads the container as a plain list, and index 1 is the missing bill
                // data list, which FillmMissBilldataSC leaves null for an empty set.
                if (((List<object>)mlistContainer)[1] == null)
                {
                    // The second pass runs with the flag reset to 0 and a start date taken from
                    // the fifth status entry. The first nine characters of that entry are parsed
                    // with a dd/MM/yyyy short date pattern, so the DAL must have returned at least
                    // five entries.
                    vBillGenerationParamSC.NFLAG = 0;
                    vBillGenerationParamSC.dBillStartDate = Convert.ToDateTime(mErrorStatus[4].Substring(0, 9),
                            new System.Globalization.DateTimeFormatInfo { ShortDatePattern = "dd/MM/yyyy" });
                    // A fresh container replaces the first pass's results, so the response
                    // reflects only the second call: client statuses, status list, start date,
                    // then flag. The date now comes before the flag, the reverse of the first
                    // pass.
                    mlistContainer = new ListContainer();
                    mErrorStatus = mBillDataDAL.SaveBillData(vBillGenerationParamSC, delegate(DbDataReader vReader)
                    {
                        mClientStatusSC = FillmClientStatusSC(vReader);
                        mlistContainer.Add(mClientStatusSC);
                    });
                    mlistContainer.Add(mErrorStatus);
                    mlistContainer.Add(vBillGenerationParamSC.dBillStartDate);
                    mlistContainer.Add(vBillGenerationParamSC.NFLAG);
                }
            }
            vServiceResponse = BLLCompressor.Serialize(ref mlistContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Returns the status list at position 0 and client statuses at position 1. A null or empty
        /// client status result is reported through DALException.SendMessage as no data found.
        /// </summary>
        public ServiceResponse ObligetoryBillData(BillGenerationParamSC vBillGenerationParamSC)
        {
            ServiceResponse vServiceResponse = null;
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            ListContainer mListContainer = new ListContainer();
            List<string> mErrorStatus = new List<string>();
            List<ClientStatusSC> mListClientStatusSC = null;
            mErrorStatus = mBillDataDAL.ObligetoryBillData(vBillGenerationParamSC, delegate(DbDataReader vReader)
            {
                mListClientStatusSC = FillmClientStatusSC(vReader);
                vReader.NextResult();
            });
            if (mListClientStatusSC == null || mListClientStatusSC.Count == 0)
                DALException.SendMessage("No Data Found");
            mListContainer.AddCollection(new object[] { mErrorStatus, mListClientStatusSC });
            vServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return vServiceResponse;
        }
        /// <summary>
        /// Check before regeneration: account rows with bill numbers, dates, amounts and invoice
        /// numbers at position 0, the first row of billing settings at position 1, and the status
        /// list at position 2.
        /// </summary>
        public ServiceResponse GetBillRegenDatecheck(BillGenerationParamSC vBillGenerationParamSC)
        {
            ServiceResponse vServiceResponse = null;
            List<string> mErrorStatus = new List<string>();
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            List<AccountCodeCheckRegenSC> mAccountCodeCheckRegenSC = null;
            ListContainer mlistContainer = new ListContainer();
            mErrorStatus = mBillDataDAL.BillRegenDatecheck(vBillGenerationParamSC, delegate(DbDataReader vReader)
            {
                mAccountCodeCheckRegenSC = FillAccountCodeCheckRegen(vReader);
                mlistContainer.Add(mAccountCodeCheckRegenSC);
                vReader.NextResult();
                BillGenerationParamSC mBillGenerationParamSC = FillBillGenerationParamSC(vReader);
                mlistContainer.Add(mBillGenerationParamSC);
            });
            mlistContainer.Add(mErrorStatus);
            vServiceResponse = BLLCompressor.Serialize(ref mlistContainer);
            return vServiceResponse;
        }
        /// <summary>
        /// Regenerates bills from an uploaded file. The file name is replaced first, then client
        /// statuses come back at position 0 and the status list at position 1.
        /// </summary>
        public ServiceResponse SaveBillRegenData(BillGenerationParamSC vBillGenerationParamSC)
        {
            ServiceResponse vServiceResponse = null;
            List<string> mErrorStatus = new List<string>();
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            List<ClientStatusSC> mClientStatusSC = null;
            ListContainer mlistContainer = new ListContainer();
            vBillGenerationParamSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vBillGenerationParamSC.CFILENAME);
            mErrorStatus = mBillDataDAL.SaveBillRegenData(vBillGenerationParamSC, delegate(DbDataReader vReader)
            {
                mClientStatusSC = FillmClientStatusSC(vReader);
                mlistContainer.Add(mClientStatusSC);
            });
            mlistContainer.Add(mErrorStatus);
            vServiceResponse = BLLCompressor.Serialize(ref mlistContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Feeds the amendment filters. The one DAL table is mapped according to cOption, and the
        /// resulting list is the only item in the container.
        /// </summary>
        public ServiceResponse GetListData(BillAmendmentParamSC vBillAmendmentParamSC)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer mListContainer = new ListContainer();

            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            DataTable mDataTable = mBillDataDAL.GetListData(vBillAmendmentParamSC);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            // Matching is exact and case-sensitive; an option not listed here adds nothing,
            // leaving the container empty. Client and Bill share one mapper and so return the same
            // shape.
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
                    List<ClientAndBillListSC> mlistClientAndBillListSC = FillClientAndBillList(mDataTable);
                    mListContainer.Add(mlistClientAndBillListSC);
                    break;
                case "Bill":
                    List<ClientAndBillListSC> mlistClientAndBillListSC1 = FillClientAndBillList(mDataTable);
                    mListContainer.Add(mlistClientAndBillListSC1);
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
            vServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Returns the amendment detail rows from the DataSet as the single item in the response.
        /// </summary>
        public ServiceResponse GetDataForBillAmendment(BillAmendmentParamSC vBillAmendmentParamSC)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<BillAmendmentDataSC> mlistBillAmendmentDataSC = null;

            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            DataSet mDataTable = mBillDataDAL.GetDataForBillAmendment(vBillAmendmentParamSC);
            if (mDataTable == null || mDataTable.Tables.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            else if (mDataTable.Tables["TblBillCheck"].Rows.Count == 0)
            { }
            // FillBillAmendmentDatalist reads the TblMain table by name, so the DataSet must
            // contain a table with that name.
            mlistBillAmendmentDataSC = FillBillAmendmentDatalist(mDataTable);
            mListContainer.Add(mlistBillAmendmentDataSC);
            return vServiceResponse = BLLCompressor.Serialize(ref mListContainer);
        }
        /// <summary>
        /// Follows the same pattern as SaveBillRegenData: the generated file name goes in first,
        /// then client statuses come back at position 0 and the status list at position 1.
        /// </summary>
        public ServiceResponse SaveBillAmendData(BillAmendmentParamSC vBillAmendmentParamSC)
        {
            ServiceResponse vServiceResponse = null;
            List<string> mErrorStatus = new List<string>();
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            List<ClientStatusSC> mClientStatusSC = null;
            ListContainer mlistContainer = new ListContainer();
            vBillAmendmentParamSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vBillAmendmentParamSC.CFILENAME);
            mErrorStatus = mBillDataDAL.SaveBillAmendData(vBillAmendmentParamSC, delegate(DbDataReader vReader)
            {
                mClientStatusSC = FillmClientStatusSC(vReader);
                mlistContainer.Add(mClientStatusSC);
            });
            mlistContainer.Add(mErrorStatus);
            vServiceResponse = BLLCompressor.Serialize(ref mlistContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Returns the first row of billing settings as a BillAmendmentParamSC at position 0 and
        /// the status list at position 1.
        /// </summary>
        public ServiceResponse GetBillAmendLoadcheck(BillAmendmentParamSC vBillAmendmentParamSC)
        {
            ServiceResponse vServiceResponse = null;
            List<string> mErrorStatus = new List<string>();
            BillDataDAL mBillDataDAL = new BillDataDAL(CurrUserObj);
            ListContainer mlistContainer = new ListContainer();
            mErrorStatus = mBillDataDAL.BillAmendLoadcheck(vBillAmendmentParamSC, delegate(DbDataReader vReader)
            {
                BillAmendmentParamSC mBillAmendmentParamSC = FillBillAmendmentParamSC(vReader);
                mlistContainer.Add(mBillAmendmentParamSC);
            });
            mlistContainer.Add(mErrorStatus);
            vServiceResponse = BLLCompressor.Serialize(ref mlistContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Reads only the first row of the current set. FirstOrDefault stops after it and leaves
        /// any further rows unread; an empty set gives null.
        /// </summary>
        private BillGenerationParamSC FillBillGenerationParamSC(DbDataReader vReader)
        {
            BillGenerationParamSC mBillGenerationParamSC = null;
            if (!vReader.HasRows)
                return null;
            else
            {
                mBillGenerationParamSC = vReader.Cast<DbDataRecord>().Select(dr => new BillGenerationParamSC
                {
                    CENABLEBSDABILLING = ReaderHelper.GetString(dr, "CENABLEBSDABILLING"),
                    CINCLUDECDSLCHG = ReaderHelper.GetString(dr, "CINCLUDECDSLCHG"),
                    CMERGECOURIERCHARGES = ReaderHelper.GetString(dr, "CMERGECOURIERCHARGES")
                }).FirstOrDefault();
                return mBillGenerationParamSC;
            }
        }
        /// <summary>
        /// Each row gives the ISIN, the transaction date, the closing rate with its as-of date, and
        /// the exchange id. CISINSHORTNAME is filled from the CISINNAME column.
        /// </summary>
        private List<MissingClosingRateSC> FillMissingClosingRateSC(DbDataReader vReader)
        {
            List<MissingClosingRateSC> mMissingClosingRateSC = null;
            if (!vReader.HasRows)
                return null;
            else
            {
                mMissingClosingRateSC = vReader.Cast<DbDataRecord>().Select(dr => new MissingClosingRateSC
                {
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINNAME"),
                    DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                    NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                    DMARKETRATEASON = ReaderHelper.GetDateTime(dr, "DMARKETRATEASON"),
                    NEXCHANGEID = ReaderHelper.GetInt32(dr, "NEXCHANGEID"),
                }).ToList();
                return mMissingClosingRateSC;
            }

        }
        /// <summary>
        /// Keeps only client id and name from the third set of the refresh check.
        /// </summary>
        private List<ClientWiseBillSC> FillClientListSC(DbDataReader vReader)
        {
            List<ClientWiseBillSC> mClientListSC = null;
            if (!vReader.HasRows)
                return null;
            else
            {
                mClientListSC = vReader.Cast<DbDataRecord>().Select(dr => new ClientWiseBillSC
                {
                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME")
                }).ToList();
                return mClientListSC;
            }
        }
        /// <summary>
        /// One account code per row of the first set of the refresh check.
        /// </summary>
        private List<AccountCodeCheckSC> FillAccountCodeCheck(DbDataReader vReader)
        {
            List<AccountCodeCheckSC> mAccountCodeCheckSC = null;
            if (!vReader.HasRows)
                return null;
            else
            {
                mAccountCodeCheckSC = vReader.Cast<DbDataRecord>().Select(dr => new AccountCodeCheckSC
                {
                    CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE")
                }).ToList();
                return mAccountCodeCheckSC;
            }
        }
        /// <summary>
        /// Maps missing bill rows for the generation response. CROWID stays a string, and
        /// NBILLNUMBER is read as a double.
        /// </summary>
        private List<MissBilldataSC> FillmMissBilldataSC(DbDataReader vReader)
        {
            List<MissBilldataSC> mMissBilldataSC = null;
            if (!vReader.HasRows)
                return null;
            else
            {
                mMissBilldataSC = vReader.Cast<DbDataRecord>().Select(dr => new MissBilldataSC
                {
                    CROWID = ReaderHelper.GetString(dr, "CROWID"),
                    DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    NFEESCODE=ReaderHelper.GetInt32(dr, "NFEESCODE"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    CNEWFEESDESCRIPTION = ReaderHelper.GetString(dr, "CNEWFEESDESCRIPTION"),
                    NRATE = ReaderHelper.GetDouble(dr, "NRATE"),
                    NBILLNUMBER = ReaderHelper.GetDouble(dr, "NBILLNUMBER")
                }).ToList();
                return mMissBilldataSC;
            }
        }
        /// <summary>
        /// Shared by every bill save, regeneration and amendment path. CSTATUS joins the status and
        /// the trimmed remark with a hyphen, so status "OK" with remark "Done " gives "OK-Done",
        /// while CREMARK is also kept as read.
        /// </summary>
        private List<ClientStatusSC> FillmClientStatusSC(DbDataReader vReader)
        {
            List<ClientStatusSC> mClientStatusSC = null;
            if (!vReader.HasRows)
                return null;
            else
            {
                mClientStatusSC = vReader.Cast<DbDataRecord>().Select(dr => new ClientStatusSC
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
                // Sorted descending by the combined status text with the default string comparer,
                // so rows whose status starts with "S" come before those starting with "F",
                // grouping rows by status.
                return mClientStatusSC.OrderByDescending(x => x.CSTATUS).ToList();
            }
        }
        /// <summary>
        /// Maps rows for the regeneration check, each with its bill number, start and end
        /// transaction dates, bill amount, client status and CLDINVOICENO.
        /// </summary>
        private List<AccountCodeCheckRegenSC> FillAccountCodeCheckRegen(DbDataReader vReader)
        {
            List<AccountCodeCheckRegenSC> mAccountCodeCheckRegenSC = null;
            if (!vReader.HasRows)
                return null;
            else
            {
                mAccountCodeCheckRegenSC = vReader.Cast<DbDataRecord>().Select(dr => new AccountCodeCheckRegenSC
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
                return mAccountCodeCheckRegenSC;
            }
        }
        
        //============================ BILL AMENDMENT ====================//
        #region BILL AMENDMENT
        private List<BranchListSC> FillBranchList(DataTable mDataTable)
        {
            // Branch filter entries, with the firm number read as a 64-bit value; an empty table
            // gives null.
            List<BranchListSC> mlistBranchListSC = null;

            if (mDataTable.Rows.Count == 0)
                return null;

            mlistBranchListSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new BranchListSC
            {
                NFIRMNUMBER = BLLConverter.GetInt64(dr, "NFIRMNUMBER"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE") 
            }).ToList();
            return mlistBranchListSC;
        }

        private List<FamilyListSC> FillFamilyList(DataTable mDataTable)
        {
            // Family filter entries with code and name; an empty table gives null.
            List<FamilyListSC> mlistFamilyListSC = null;

            if (mDataTable.Rows.Count == 0)
                return null;

            mlistFamilyListSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new FamilyListSC
            {
                NFIRMNUMBER = BLLConverter.GetInt64(dr, "NFIRMNUMBER"),
                CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME")
            }).ToList();
            return mlistFamilyListSC;
        }
        private List<ClientAndBillListSC> FillClientAndBillList(DataTable mDataTable)
        {
            // Used for both the Client and Bill options. NBILLNUMBER goes through TryGetdouble,
            // while the other columns use the plain getters.
            List<ClientAndBillListSC> mlistClientAndBillListSC = null;

            if (mDataTable.Rows.Count == 0)
                return null;

            mlistClientAndBillListSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new ClientAndBillListSC
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                NBILLNUMBER = BLLConverter.TryGetdouble(dr, "NBILLNUMBER"),
                NFIRMNUMBER=BLLConverter.GetInt64(dr, "NFIRMNUMBER"),
            }).ToList();
            return mlistClientAndBillListSC;
        }
        private List<ChargesListSC> FillChargesList(DataTable mDataTable)
        {
            // Fee code filter entries. The firm number is 32-bit here but 64-bit for branches,
            // families and clients.
            List<ChargesListSC> mlistChargesListSC = null;

            if (mDataTable.Rows.Count == 0)
                return null;

            mlistChargesListSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new ChargesListSC
            {
                NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),
                CNEWFEESDESCRIPTION = BLLConverter.GetString(dr, "CNEWFEESDESCRIPTION"),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
            }).ToList();
            return mlistChargesListSC;
        }
        private List<IsinListSC> FillIsinList(DataTable mDataTable)
        {
            // ISIN filter entries with short names; an empty table gives null.
            List<IsinListSC> mlistIsinListSC = null;

            if (mDataTable.Rows.Count == 0)
                return null;

            mlistIsinListSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new IsinListSC
            {
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
            }).ToList();
            return mlistIsinListSC;
        }
        private BillAmendmentParamSC FillBillAmendmentParamSC(DbDataReader vReader)
        {
            // Uses the same three columns and the same first-row rule as
            // FillBillGenerationParamSC, but fills a BillAmendmentParamSC.
            BillAmendmentParamSC mBillAmendmentParamSC = null;
            if (!vReader.HasRows)
                return null;
            else
            {
                mBillAmendmentParamSC = vReader.Cast<DbDataRecord>().Select(dr => new BillAmendmentParamSC
                {
                    CENABLEBSDABILLING = ReaderHelper.GetString(dr, "CENABLEBSDABILLING"),
                    CINCLUDECDSLCHG = ReaderHelper.GetString(dr, "CINCLUDECDSLCHG"),
                    CMERGECOURIERCHARGES = ReaderHelper.GetString(dr, "CMERGECOURIERCHARGES")
                }).FirstOrDefault();
                return mBillAmendmentParamSC;
            }
        }
        private List<BillAmendmentDataSC> FillBillAmendmentDatalist(DataSet mDataset)
        {
            // Maps TblMain rows into amendment detail. NMANUALRATE is read twice, as a nullable
            // value into NMANUALRATE and as a double into NOLDMANUALRATE, so each row starts with
            // a current and an original rate.
            List<BillAmendmentDataSC> mlistBillAmendmentDataSC = null;

            // Only a DataSet with no tables gives null; a TblMain that is present but has no rows
            // gives an empty list.
            if (mDataset.Tables.Count == 0)
                return null;

            mlistBillAmendmentDataSC = mDataset.Tables["TblMain"].Rows.Cast<DataRow>().Select(dr => new BillAmendmentDataSC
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
                CLDINVOICENO=BLLConverter.GetString(dr, "CLDINVOICENO"),
            }).ToList();
            return mlistBillAmendmentDataSC;
        }
        #endregion
        
    }
}
