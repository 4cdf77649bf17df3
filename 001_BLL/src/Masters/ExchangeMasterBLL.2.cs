/*
 * Loads the exchange list for the current user context. GetExchangeMaster builds a DAL bound to
 * the stored UserSC and lets it run the query. The DAL hands back an open DbDataReader through a
 * callback, and FillExchangeMasterSC maps its rows to ExchangeMasterSC items. The list is then
 * serialized by BLLCompressor into a ServiceResponse. Apart from the UserSC given to the
 * constructor, no state is kept between calls.
 */
namespace BLL.Masters
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using BelmeRa.Model;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Masters;
    using DAL.Masters;

    /// <summary>
    /// Summary description for ExchangeMaster.
    /// </summary>
    public sealed class ExchangeMasterBLL
    {
        //Initial
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructor call by Top Layer
        /// </summary>
        /// <param name="vCurrUserObj">UserSC</param>
        public ExchangeMasterBLL(UserSC vCurrUserObj)
        {
            // Stored without a null check and passed on to the DAL built in GetExchangeMaster.
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// This method is used to GetExchangeMaster
        /// </summary>
        /// <returns>Returns BelmeRa.Model.ServiceResponse Object</returns>
        public BelmeRa.Model.ServiceResponse GetExchangeMaster()
        {
            List<BelmeRa.Model.Masters.ExchangeMasterSC> mExchangeMasterSC = null;
            ExchangeMasterDAL objExchangeMasterDAL = new ExchangeMasterDAL(this.CurrUserObj);
            // The list is filled inside the callback because the reader is only handed to this
            // lambda. If the DAL never invokes it, mExchangeMasterSC stays null and null is what
            // gets serialized.
            objExchangeMasterDAL.GetExchangeMaster(vReader =>
                {
                    mExchangeMasterSC = FillExchangeMasterSC(vReader);
                });
            return BLLCompressor.Serialize<List<BelmeRa.Model.Masters.ExchangeMasterSC>>(ref mExchangeMasterSC);
        }

        /// <summary>
        /// This method is used to FillExchangeMasterSC Collection
        /// </summary>
        /// <param name="vDbDataReader">DbDataReader</param>
        /// <returns>Returns List of ExchangeMasterSC</returns>
        public static List<BelmeRa.Model.Masters.ExchangeMasterSC> FillExchangeMasterSC(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Masters.ExchangeMasterSC> lstExchangeMasterSC = null;
            // An empty result yields null, not an empty list, so callers must handle null.
            if (!vDbDataReader.HasRows)
                return null;
            // ToList reads every row at once, while the reader is still open. Each row is
            // enumerated as a DbDataRecord, and its values are fetched by column name.
            lstExchangeMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new BelmeRa.Model.Masters.ExchangeMasterSC
                       {
                           CEXCHSHORTCODE = ReaderHelper.GetString(dr, "cExchshortcode"),
							CEXCHANGEID = ReaderHelper.GetString(dr, "nExchangeId")
                       }).ToList();
            return lstExchangeMasterSC;

        }
    }
}
