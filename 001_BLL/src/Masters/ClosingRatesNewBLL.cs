/*
 * Works on closing rates for one date and ISIN. GetClosingRatesNew reads rate rows plus full ISIN
 * details, SaveClosingRatesNew stores rates from an uploaded file and returns refreshed rows, and
 * GetISINDetailsNew offers prefix lookup. Data flows the same way in each case: ClosingRatesNewDAL
 * runs the query and calls a lambda with a DbDataReader, a static Fill method maps the rows by
 * column name, and BLLCompressor serializes the result. Every Fill method returns null rather than
 * an empty list when its result set has no rows.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using DAL;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters.View;

namespace BLL.Masters
{
    public class ClosingRatesNewBLL
    {
        private UserSC CurrUserObj { get; set; }

        #region Constructor
        public ClosingRatesNewBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        /// <summary>
        /// The reader returns two result sets in order, rates and then ISIN details, and NextResult
        /// moves from one to the other. Without that call, the details would be mapped from the
        /// rate rows. Container position 0 holds the rates and position 1 holds the details.
        /// </summary>
        public ServiceResponse GetClosingRatesNew(string vclDate, string vcIsincode)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer pCollection = new ListContainer();
            List<ClosingRatesSC> mClosingRatesSC = null;
            List<ClosingRatesISINDtlsSC> mClosingRatesISINDtlsSC = null;


            // The DAL is built from the user stored by the constructor, not from a per-call
            // argument.
            ClosingRatesNewDAL mClosingRatesDAL = new ClosingRatesNewDAL(CurrUserObj);
            mClosingRatesDAL.GetClosingRatesNew(vclDate, vcIsincode, (vReader) =>
            {
                mClosingRatesSC = FillClosingRatesSC(vReader);
                vReader.NextResult();
                mClosingRatesISINDtlsSC = FillClosingRatesISINDtlsSC(vReader);

            });

            pCollection.AddCollection(new object[] { mClosingRatesSC ,mClosingRatesISINDtlsSC });
            mServiceResponse = BLLCompressor.Serialize(ref pCollection);
            return mServiceResponse;
        }

        public ServiceResponse SaveClosingRatesNew(ClosingParam vClosingParam, string vUact, ClosingRatesSC vClosingRatesSC)
        {
            ServiceResponse mServiceResponse = null;
            List<string> listMsg = new List<string>();
            ListContainer pCollection = new ListContainer();
            List<ClosingRatesSC> mClosingRatesSC = null;

            ClosingRatesNewDAL mClosingRatesDAL = new ClosingRatesNewDAL(CurrUserObj);
            // The file name is swapped for the one UploadFileBLL.GenerateCSVFile returns before
            // the parameter reaches the DAL.
            vClosingParam.FileName = UploadFileBLL.GenerateCSVFile(vClosingParam.FileName);

            listMsg = mClosingRatesDAL.SaveClosingRatesNew(vClosingParam, vUact, vClosingRatesSC, (vReader) =>
            {
                mClosingRatesSC = FillClosingRatesSC(vReader);
            });

            // Callers read the save messages at position 0 and the refreshed rates at position 1.
            // The rates stay null if the callback is not run or the reader has no rows.
            pCollection.AddCollection(new object[] { listMsg, mClosingRatesSC });
            mServiceResponse = BLLCompressor.Serialize(ref pCollection);
            return mServiceResponse;
        }

        public static ServiceResponse GetISINDetailsNew(int vFirmNumber, string vISINCode, UserSC vUserSC)
        {
            ServiceResponse mServiceResponse = null;
            HelpListParamSC mHelpListParam = null;
            List<ISINDetailsSC> mISINDetailsSC = null;
            // StartingWith makes the ISIN code act as a prefix. The user comes in as an argument
            // because this method is static, and the list is serialized directly rather than
            // inside a ListContainer.
            mHelpListParam = new HelpListParamSC { FirmNumber = vFirmNumber, HelpString = vISINCode, SearchOption = SearchType.StartingWith };
            ClosingRatesNewDAL.GetHelpList(mHelpListParam, vUserSC, (vReader) =>
            {
                mISINDetailsSC = FillISINDetails(vReader);
            });
            mServiceResponse = BLLCompressor.Serialize(ref mISINDetailsSC);
            return mServiceResponse;
        }

        /// <summary>
        /// Maps only the code, the short name and the closing rate, with the short name taken from
        /// the CISINSHORTNAME column. The other ClosingRatesSC fields keep their defaults.
        /// </summary>
        private static List<ClosingRatesSC> FillClosingRatesSC(DbDataReader vDbDataReader)
        {
            List<ClosingRatesSC> mClosingRatesSC = null;

            if (!vDbDataReader.HasRows) return null;
            mClosingRatesSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                               select new ClosingRatesSC()
                               {

                                   CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                   CSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                   NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                               }).ToList();
            return mClosingRatesSC;
        }

       
        /// <summary>
        /// Reads the ISIN detail result set. Numeric columns such as NRTAID, NISSUERID and
        /// NMARKETLOT are read as doubles, and the flags, statuses and descriptions are read as
        /// strings.
        /// </summary>
        private static List<ClosingRatesISINDtlsSC> FillClosingRatesISINDtlsSC(DbDataReader vDbDataReader)
        {
            List<ClosingRatesISINDtlsSC> mClosingRatesISINDtlsSC = null;

            if (!vDbDataReader.HasRows) return null;
            mClosingRatesISINDtlsSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                               select new ClosingRatesISINDtlsSC()
                               {
                                   NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                                   NRTAID = ReaderHelper.GetDouble(dr, "NRTAID"),
                                   NMARKETLOT = ReaderHelper.GetDouble(dr, "NMARKETLOT"),
                                   CISINSUSPENSIONFLAG = ReaderHelper.GetString(dr, "CISINSUSPENSIONFLAG"),
                                   CISINSTATUS = ReaderHelper.GetString(dr, "CISINSTATUS"),
                                   NISINPAIDUPVAL = ReaderHelper.GetDouble(dr, "NISINPAIDUPVAL"),
                                   NISSUERID = ReaderHelper.GetDouble(dr, "NISSUERID"),
                                   CISINSTATUSDESCRIPTION = ReaderHelper.GetString(dr, "CISINSTATUSDESCRIPTION"),
                                   CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                                   CSECURITYTYPEDESCRIPTION = ReaderHelper.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
                                   CINDUSTRY = ReaderHelper.GetString(dr, "CINDUSTRY"),
                                   NISINPARVALUE = ReaderHelper.GetDouble(dr, "NISINPARVALUE"),
                                   CISSUERNAME = ReaderHelper.GetString(dr, "CISSUERNAME")

                               }).ToList();
            return mClosingRatesISINDtlsSC;
        }
        /// <summary>
        /// The firm number is read as an int and the paid-up value as a double. The labels "ISIN
        /// Name" and "ISIN " must match the query output exactly for the lookup by name to find
        /// them.
        /// </summary>
        private static List<ISINDetailsSC> FillISINDetails(DbDataReader vDbDataReader)
        {
            List<ISINDetailsSC> mListISINDetailsSC = null;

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
