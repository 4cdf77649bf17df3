/*
 * Fetches the market-type screen data for one firm and saves market-type changes. GetMarketType
 * reads three result sets from one DAL call: exchange details, then a file-type combo source, then
 * market types. It serializes them in a ListContainer whose slot order differs from that read
 * order. SaveMarketTypeDetails passes the firm, action code and model to the DAL and wraps the
 * returned string list the same way.
 */
using System;
using System.Text;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Contract = System.Diagnostics.Contracts.Contract;

using BelmeRa.Model.Authentication;

using DAL.Masters;
using static DAL.DALBase;

using BelmeRa.Model;
using BelmeRa.Model.Masters;

using System.ServiceModel;


namespace BLL.Masters
{
    public sealed class MarketTypeBLL
    {
        private UserSC CurrUserObj
        {
            get;
            set        
            ;}

        public MarketTypeBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetMarketType(Int32 vFirmNumber)
        {
            ServiceResponse lResponse = null;
            List<MarketTypeSC> mlistMarketTypeSC = null;
            List<ExchangeDetailsSC> mlistExchangeDetailsSC = null;
            ListContainer mlistContainer = null;
            MarketTypeDAL mMarketTypeDAL = null;
            // Starts as an empty source rather than null, so if the callback never runs the combo
            // slot is still non-null while the two list slots are null.
            ComboBoxSource mComboFileType = new ComboBoxSource();
            mMarketTypeDAL = new MarketTypeDAL(CurrUserObj);
            mlistContainer = new ListContainer();
            mMarketTypeDAL.GetMarketTypeDetails(vFirmNumber, delegate (DbDataReader vReader)
            {
                // Read order must follow the result sets the DAL returns, with a NextResult
                // between each step; reordering these calls would point each mapper at another
                // set's columns.
                mlistExchangeDetailsSC = FillExchangeIDDetails(vReader);
                vReader.NextResult();
                // The combo source is built from the CFILEDESC and NNFILETYPE columns of the
                // second set.
                mComboFileType = BLLHelper.FillComboBoxSource(vReader, "CFILEDESC", "NNFILETYPE", false);
                vReader.NextResult();
                mlistMarketTypeSC = FillMarketTypeDetails(vReader);
            });

      
           
            // Consumers index by position: 0 is the combo source, 1 the exchange list and 2 the
            // market types, unlike the order in which they were read.
            mlistContainer.AddCollection(new object[] { mComboFileType, mlistExchangeDetailsSC, mlistMarketTypeSC });
            lResponse = BLLCompressor.Serialize(ref mlistContainer);
            return lResponse;
        }

        public ServiceResponse SaveMarketTypeDetails(Int32 vFirmNumber, string vicuact, MarketTypeSC vMarketTypeSC)
        {
            ServiceResponse lResponse = null;
            List<String> lResult = null;
            MarketTypeDAL lMarketTypeDAL = new MarketTypeDAL(CurrUserObj);
            ListContainer lListContainer = new ListContainer();
            lResult = lMarketTypeDAL.SaveMarketTypeDetails(vFirmNumber, vicuact, vMarketTypeSC);
            // The whole string list goes in as one item via Add, not spread out with
            // AddCollection.
            lListContainer.Add(lResult);
            lResponse = BLLCompressor.Serialize(ref lListContainer); return lResponse;
        }
      
        private static List<ExchangeDetailsSC> FillExchangeIDDetails(DbDataReader vDbDataReader)
        {
            List<ExchangeDetailsSC> lResult = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
                lResult = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new ExchangeDetailsSC
                           {
                               NEXCHANGEID = ReaderHelper.GetInt32(dr, "NEXCHANGEID"),
                               CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                               NCLEARINGHOUSEID = ReaderHelper.GetInt64(dr, "NCLEARINGHOUSEID"),
                               CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                               CCLEARINGHOUSEDESCRIPTION = ReaderHelper.GetString(dr, "CCLEARINGHOUSEDESCRIPTION"),
                           }).ToList();
            return lResult;
        }

        /// <summary>
        /// NEXCHANGECODE is the only field read through GetNullableInt32, so a market type may
        /// carry no exchange code; an empty set returns null.
        /// </summary>
        private static List<MarketTypeSC> FillMarketTypeDetails(DbDataReader vDbDataReader)
        {
            List<MarketTypeSC> lResult = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
                lResult = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new MarketTypeSC
                           {
                               NFILETYPE = ReaderHelper.GetInt32(dr, "NFILETYPE"),
                               CFILETYPE = ReaderHelper.GetString(dr, "CFILETYPE"),
                               CMARKETCODE = ReaderHelper.GetString(dr, "CMARKETCODE"),
                               CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                               NEXCHANGECODE = ReaderHelper.GetNullableInt32(dr, "NEXCHANGECODE"),
                               CEXCHANGECODE = ReaderHelper.GetString(dr, "CEXCHANGECODE"),
                               CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                               CMARKETTYPE = ReaderHelper.GetString(dr, "CMARKETTYPE"),
                           }).ToList();
            return lResult;
        }
    }
}
