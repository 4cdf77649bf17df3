/*
 * Loads and saves market types for a firm. GetMarketType passes a callback that reads three result
 * sets in order: exchange and clearing-house details, then file types shaped into a combo-box
 * source, then the market types themselves. All three are serialized together into one compressed
 * container. SaveMarketTypeDetails passes the firm number, action value and market type to the
 * data layer and wraps the list of strings it returns in the same kind of container.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Model;
using Model.Masters;
using Model.Authentication;
using System.Data.Common;
using System.Linq;
using DAL.Masters;

namespace BLL.Masters
{
    /// <summary>
    /// Purpose     : **Market Type Details
    /// </summary>
    public sealed class MarketTypeBLL
    {
        /// <summary>
        /// The caller's user, set once by the constructor and passed to each MarketTypeDAL.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        public MarketTypeBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Purpose     : Fetching all the records pertaining to Market Type
        /// </summary>
        public Model.ServiceResponse GetMarketType(int vFirmNumber)
        {
            Model.ServiceResponse lServiceResponse = null;
            List<MarketTypeSC> mlistMarketTypeSC = null;
            List<ExchangeDetailsSC> mlistExchangeDetailsSC = null;
            Model.ListContainer lListContainer = null;
            MarketTypeDAL staff = null;
            // This starts as an empty ComboBoxSource rather than null. If the callback does not
            // run, an empty source is still sent while the two lists stay null.
            ComboBoxSource mComboFileType = new ComboBoxSource();

            staff = new MarketTypeDAL(CurrUserObj);
            lListContainer = new ListContainer();

            // The reading order must match the order of the result sets returned for the firm.
            // Each NextResult moves to the next set, and each fill call consumes the current set
            // fully before that happens.
            staff.GetMarketTypeDetails(vFirmNumber, reader =>
            {
                mlistExchangeDetailsSC = FillExchangeIDDetails(reader);
                reader.NextResult();
                // The file-type combo source is built from the CFILEDESC and NNFILETYPE columns of
                // the second set.
                mComboFileType = BLLHelper.FillComboBoxSource(reader, "CFILEDESC", "NNFILETYPE", false);
                reader.NextResult();
                mlistMarketTypeSC = FillMarketTypeDetails(reader);
            });
            
            /*Serilaise*/
            lListContainer.AddCollection(mComboFileType, mlistExchangeDetailsSC, mlistMarketTypeSC);
            // The container holds the combo source first, then the exchanges, then the market
            // types. This differs from the order in which the sets were read.
            return lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
        }


        public Model.ServiceResponse SaveMarketTypeDetails(int vFirmNumber, string vicuact, MarketTypeSC vMarketTypeSC)
        {
            Model.ServiceResponse lServiceResponse = null;
            List<string> lresult = null;
            MarketTypeDAL staff = new MarketTypeDAL(CurrUserObj);
            Model.ListContainer lListContainer = new ListContainer();
            lresult = staff.SaveMarketTypeDetails(vFirmNumber, vicuact, vMarketTypeSC);
            // The string list from the data layer goes into the container through Add and is
            // serialized the same way as the read results.
            lListContainer.Add(lresult);
            return lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
        }
        /// <summary>
        /// Maps the first result set to exchange entries and returns null when that set is empty.
        /// ToList reads the whole set before the caller calls NextResult.
        /// </summary>
        private static List<Model.Masters.ExchangeDetailsSC> FillExchangeIDDetails(DbDataReader vDbDataReader)
        {
            List<Model.Masters.ExchangeDetailsSC> FillExchangeIDDetails = null;
            if (!vDbDataReader.HasRows)
                return null;
            FillExchangeIDDetails = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.ExchangeDetailsSC()
            {
                NEXCHANGEID = ReaderHelper.GetInt32(dr, "NEXCHANGEID"),
                NCLEARINGHOUSEID = ReaderHelper.GetInt64(dr, "NCLEARINGHOUSEID"),
                CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                CCLEARINGHOUSEDESCRIPTION = ReaderHelper.GetString(dr, "CCLEARINGHOUSEDESCRIPTION"),
            }).ToList();
            return FillExchangeIDDetails;
        }

        /// <summary>
        /// Maps the third result set. NEXCHANGECODE is read through the nullable getter, so that
        /// field may hold no value.
        /// </summary>
        private static List<Model.Masters.MarketTypeSC> FillMarketTypeDetails(DbDataReader vDbDataReader)
        {
            List<Model.Masters.MarketTypeSC> FillMarketTypeDetails = null;
            if (!vDbDataReader.HasRows)
                return null;
            FillMarketTypeDetails = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.MarketTypeSC
            {
                NFILETYPE = ReaderHelper.GetInt32(dr, "NFILETYPE"),
                CFILETYPE = ReaderHelper.GetString(dr, "CFILETYPE"),
                CMARKETCODE = ReaderHelper.GetString(dr, "CMARKETCODE"),
                CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                NEXCHANGECODE = ReaderHelper.GetNullableInt32(dr, "NEXCHANGECODE"),
            }).ToList();
            return FillMarketTypeDetails;
        }
    }
}
