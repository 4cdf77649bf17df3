/*
 * Loads and saves daily closing rates and looks up ISIN details through the data layer, mapping
 * reader rows into model lists and returning them as compressed service responses. The instance
 * methods build their DAL from the constructor's user and pass it a callback that maps rows with
 * FillClosingRatesSC. GetClosingRates also reads a second result set of exchanges. The static
 * GetISINDetails takes its user as an argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.Masters.View;
using Model;
using Model.Authentication;
using DAL.Masters;
using Model.Query;
using DAL.DALBase;
using System.ServiceModel;
using DAL;
using System.Data.Common;
using Model.Metadata;

namespace BLL.Masters
{
    public class ClosingRatesBLL
    {
        #region Properties

        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public ClosingRatesBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The callback must read the rate rows before calling NextResult, because the reader is
        /// forward only and the exchange list sits in the second result set. NextResult still runs
        /// when the first set is empty and FillClosingRatesSC returned null. Both lists stay null
        /// if the callback never sets them.
        /// </summary>
        public ServiceResponse GetClosingRates(int vFirmnumber, string vclDateFrom, string vclDateTo, int vExchangeID, int vGetExchangeList)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<ClosingRatesSC> mClosingRatesSC = null;
            ComboBoxSource mComboBoxSource = null;
            ClosingRatesDAL mClosingRatesDAL = new ClosingRatesDAL(CurrUserObj);
            mClosingRatesDAL.GetClosingRates(vFirmnumber, vclDateFrom, vclDateTo, vExchangeID, vGetExchangeList, vReader =>
            {
                mClosingRatesSC = FillClosingRatesSC(vReader);
                vReader.NextResult();
                mComboBoxSource = BLLHelper.FillComboBoxSource(vReader, "CEXCHSHORTCODE", "NEXCHANGEID", "CEXCHANGEID");
                // The "All Exchange" entry with value "-1" goes at index 0 only when at least one
                // exchange came back, so an empty exchange list stays empty instead of holding
                // just the catch-all item.
                if (mComboBoxSource != null)
                {
                    if (mComboBoxSource.Count > 0)
                        mComboBoxSource.Insert(0, new ComboBoxData { DisplayMember = "All Exchange", CValueMember = "-1", COtherDetails = "All Exchange" + " - " + "-1" });
                }


            });
            vListContainer.AddCollection(mClosingRatesSC, mComboBoxSource);
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

        public ServiceResponse SaveClosingRates(ClosingParam vClosingParam, string vUact, ClosingRatesSC vClosingRatesSC)
        {
            ServiceResponse vServiceResponse = null;
            List<string> mResult = new List<string>();
            ListContainer mListContainer = new ListContainer();
            List<ClosingRatesSC> mClosingRatesSC = null;

            ClosingRatesDAL mClosingRatesDAL = new ClosingRatesDAL(CurrUserObj);
            // The file name is replaced by whatever GenerateCSVFile returns before the save, so
            // the DAL gets the generated name and not the one the caller sent.
            vClosingParam.FileName = UploadFileBLL.GenerateCSVFile(vClosingParam.FileName);
            mResult = mClosingRatesDAL.SaveClosingRates(vClosingParam, vUact, vClosingRatesSC, vReader =>
            {

                mClosingRatesSC = FillClosingRatesSC(vReader);

            });
            // The response carries the DAL's message list first and the rate rows from the
            // callback second; the rows stay null if the callback is not run.
            mListContainer.AddCollection(mResult, mClosingRatesSC);
            vServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return vServiceResponse;


        }


        public static ServiceResponse GetISINDetails(int vFirmNumber, string vISINCode, UserSC vUserSC)
        {
            ServiceResponse vServiceResponse = null;

            HelpListParamSC vHelpListParamSC = null;
            List<ISINDetailsSC> mISINDetailsSC = null;

            vHelpListParamSC = new HelpListParamSC { FirmNumber = vFirmNumber, HelpString = vISINCode, SearchOption = SearchType.HoldingTypeDependentISINS };

            ClosingRatesDAL.GetHelpList(vHelpListParamSC, vUserSC, vReader => mISINDetailsSC = FillISINDetails(vReader));

            // The ISIN list is serialized on its own rather than inside a ListContainer, so this
            // response has a different shape from the other methods here.
            vServiceResponse = BLLCompressor.Serialize(ref mISINDetailsSC);
            return vServiceResponse;
        }

        static List<ClosingRatesSC> FillClosingRatesSC(DbDataReader vDbDataReader)
        {
            List<ClosingRatesSC> lClosingRatesSC = null;
            if (vDbDataReader.HasRows == false) return null;

            // The reader is enumerated once as DbDataRecord items, and ToList materializes every
            // row before returning, which lets the caller move on to the next result set.
            // CEXCHANGEID joins the trimmed short code and exchange id with a dash, so "ABC " and
            // "7" give "ABC-7".
            lClosingRatesSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                               select new ClosingRatesSC
                               {
                                   DMARKETRATEASON = ReaderHelper.GetDateTime(dr, "DMARKETRATEASON"),
                                   CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                   CSHORTNAME = ReaderHelper.GetString(dr, "SHORTNAME"),
                                   CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                                   NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                                   NEXCHANGEID = ReaderHelper.GetInt32(dr, "NEXCHANGEID"),
                                   CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHSHORTCODE").Trim() + "-" + ReaderHelper.GetString(dr, "NEXCHANGEID").Trim()
                               }).ToList();
            return lClosingRatesSC;
        }

        static List<ISINDetailsSC> FillISINDetails(DbDataReader vDbDataReader)
        {
            List<ISINDetailsSC> mISINDetailsSC = null;
            if (vDbDataReader.HasRows == false) return null;

            mISINDetailsSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                              select new ISINDetailsSC
                              {
                                  // Column names are passed exactly as written, including the
                                  // space inside "ISIN Name" and the trailing space after "ISIN",
                                  // so they must match what the ISIN query returns.
                                  NFIRMNUMBER = ReaderHelper.GetInt32(dr, "FIRMNUMBER"),
                                  CISINNAME = ReaderHelper.GetString(dr, "ISIN Name"),
                                  CISIN = ReaderHelper.GetString(dr, "ISIN "),
                                  CSECURITYTYPEDESCRIPTION = ReaderHelper.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
                                  NISINPAIDUPVAL = ReaderHelper.GetDouble(dr, "NISINPAIDUPVAL"),
                              }).ToList();
            return mISINDetailsSC;
        }

        #endregion
    }
}
