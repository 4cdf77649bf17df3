/*
 * Serves closing-rate data in three ways: it reads rates together with an exchange list for
 * filtering, saves rates from an uploaded file, and looks up ISIN details by prefix. Each DAL call
 * hands a DbDataReader to a lambda defined here, and the static Fill methods map its rows. The
 * results go into a ListContainer in a fixed order before BLLCompressor serializes them, so
 * callers must read positions in that order. The instance methods build their DAL from the user
 * given to the constructor, while GetISINDetails is static and takes the user as an argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL;
using BelmeRa.Model;
using System.IO;
using System.Data.Common;
using BelmeRa.Model.Authentication;
using DAL.Masters;
using BelmeRa.Model.Masters.View;

namespace BLL.Masters
{
    public class ClosingRatesBLL
    {
        private UserSC CurrUserObj { get; set; }

        #region Constructor
        public ClosingRatesBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        public ServiceResponse GetClosingRates(string vclDateFrom, string vclDateTo, int vExchangeID, int vGetExchangeList)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer pCollection = new ListContainer();
            List<ClosingRatesSC> mClosingRatesSC = null;
            ComboBoxSource mComboBoxSource = null;

            ClosingRatesDAL mClosingRatesDAL = new ClosingRatesDAL(CurrUserObj);
            // The reader carries two result sets, rates first and then the exchange list.
            // NextResult must run between the two Fill calls, or FillComboBoxSource would read the
            // rate rows.
            mClosingRatesDAL.GetClosingRates(vclDateFrom, vclDateTo, vExchangeID, vGetExchangeList, (vReader) =>
            {
                mClosingRatesSC = FillClosingRatesSC(vReader);
                vReader.NextResult();
                mComboBoxSource = BLLHelper.FillComboBoxSource(vReader, "CEXCHSHORTCODE", "CEXCHANGEID", "CEXCHANGEID");

                // The "All Exchange" entry with value "-1" is put at index 0 only when at least
                // one exchange came back, so a null or empty list gets no such entry.
                if (mComboBoxSource != null)
                {
                    if (mComboBoxSource.Count > 0)
                        mComboBoxSource.Insert(0, new ComboBoxData() { DisplayMember = "All Exchange", CValueMember = "-1", COtherDetails = "All Exchange - -1" });
                }
            });

            // Position 0 holds the rates and position 1 holds the exchange list, and either can be
            // null.
            pCollection.AddCollection(new object[] { mClosingRatesSC, mComboBoxSource });
            mServiceResponse = BLLCompressor.Serialize(ref pCollection);
            return mServiceResponse;
        }

        public ServiceResponse SaveClosingRates(ClosingParam vClosingParam, string vUact, ClosingRatesSC vClosingRatesSC)
        {
            ServiceResponse mServiceResponse = null;
            List<string> listMsg = new List<string>();
            ListContainer pCollection = new ListContainer();
            List<ClosingRatesSC> mClosingRatesSC = null;

            ClosingRatesDAL mClosingRatesDAL = new ClosingRatesDAL(CurrUserObj);
            // The incoming file name is replaced by the value UploadFileBLL.GenerateCSVFile
            // returns, so the DAL works with that returned name.
            vClosingParam.FileName = UploadFileBLL.GenerateCSVFile(vClosingParam.FileName);

            listMsg = mClosingRatesDAL.SaveClosingRates(vClosingParam, vUact, vClosingRatesSC, (vReader) =>
            {
                mClosingRatesSC = FillClosingRatesSC(vReader);
            });

            // The save messages come first, then the rate rows the DAL returned through the
            // callback.
            pCollection.AddCollection(new object[] { listMsg, mClosingRatesSC});
            mServiceResponse = BLLCompressor.Serialize(ref pCollection);
            return mServiceResponse;
        }

        public static ServiceResponse GetISINDetails(int vFirmNumber, string vISINCode, UserSC vUserSC)
        {
            ServiceResponse mServiceResponse = null;
            HelpListParamSC mHelpListParam = null;
            List<ISINDetailsSC> mISINDetailsSC = null;
            mHelpListParam = new HelpListParamSC { FirmNumber = vFirmNumber, HelpString = vISINCode, SearchOption = SearchType.StartingWith };
            ClosingRatesDAL.GetHelpList(mHelpListParam, vUserSC, (vReader) =>
            {
                mISINDetailsSC = FillISINDetails(vReader);
            });
            // The list is serialized on its own, not inside a ListContainer, so this response has
            // a different shape from the other two methods.
            mServiceResponse = BLLCompressor.Serialize(ref mISINDetailsSC);
            return mServiceResponse;
        }

        private static List<ClosingRatesSC> FillClosingRatesSC(DbDataReader vDbDataReader)
        {
            List<ClosingRatesSC> mClosingRatesSC = null;

            if (!vDbDataReader.HasRows) return null;
            // CEXCHANGEID joins the trimmed short code and the trimmed id with a dash, so a short
            // code "AB " and an id " 7" give "AB-7". CEXCHANGEIDNew keeps the id as it was read.
            mClosingRatesSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                        select new ClosingRatesSC()
                        {
                            DMARKETRATEASON = ReaderHelper.GetDateTime(dr, "DMARKETRATEASON"),
                            CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                            CSHORTNAME = ReaderHelper.GetString(dr, "SHORTNAME"),
                            CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                            NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                            CEXCHANGEIDNew = ReaderHelper.GetString(dr, "CEXCHANGEID"),


                            CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHSHORTCODE").Trim() + "-" + ReaderHelper.GetString(dr, "CEXCHANGEID").Trim(),
                        }).ToList();
            return mClosingRatesSC;
        }

        private static List<ISINDetailsSC> FillISINDetails(DbDataReader vDbDataReader)
        {
            List<ISINDetailsSC> mListISINDetailsSC = null;

            // The column labels, including the ones containing spaces, must match the help-list
            // query's output exactly, because each field is looked up by that name.
            if (!vDbDataReader.HasRows) return null;
            mListISINDetailsSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new ISINDetailsSC()
                                  {
                                      NFIRMNUMBER = ReaderHelper.GetInt32(dr, "FIRMNUMBER"),
                                      CISINNAME = ReaderHelper.GetString(dr, "ISIN Name"),
                                      CISIN = ReaderHelper.GetString(dr, "ISIN "),
                                      CSECURITYTYPEDESCRIPTION = ReaderHelper.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
                                      NISINPAIDUPVAL = ReaderHelper.GetDouble(dr, "NISINPAIDUPVAL")
                                  }).ToList();
            return mListISINDetailsSC;
        }
    }
}
