/*
 * Reads the exchange list for the current user and returns it compressed. The data layer calls
 * back with its reader and the public static FillExchangeMasterSC maps the rows. The list itself,
 * not a ListContainer, is serialized.
 */
#region ********************* NAMESPACES *********************
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

using DAL.DALBase;
using DAL.Masters;

using Model;
using Model.Authentication;
using Model.BLLBaseClasses;
using Model.Masters;
using Model.SQLHandler;

#endregion

namespace BLL.Masters
{
    /// <summary>
    /// Purpose: To deal with Exchange Maintenance  
    /// </summary>
    public sealed class ExchangeMasterBLL
    {
        private UserSC CurrUserObj { set; get; }

        public ExchangeMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// To get the List Of exchange master details
        /// </summary>
        public ServiceResponse GetExchangeMaster()
        {
            List<ExchangeMasterSC> mExchangeMasterSC = null;
            
            ExchangeMasterDAL mExchangeMasterDAL = new ExchangeMasterDAL(CurrUserObj);
            mExchangeMasterDAL.GetExchangeMaster(delegate(DbDataReader vReader)
            {
                mExchangeMasterSC = FillExchangeMasterSC(vReader);
                 
            });
           
            // If the reader had no rows, the list is still null here, and that null is what gets
            // serialized.
            return BLLCompressor.Serialize(ref mExchangeMasterSC);
        }

        /// <summary>
        /// Public and static, so it can map any reader whose rows carry cExchshortcode and
        /// nExchangeId. Returns null, not an empty list, when there are no rows.
        /// </summary>
        public static List<ExchangeMasterSC> FillExchangeMasterSC(DbDataReader vDbDataReader)
        {
            List<ExchangeMasterSC> mExchangeMasterSC = null;
            if (!vDbDataReader.HasRows) return null;
            mExchangeMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ExchangeMasterSC()
            {
                CEXCHSHORTCODE = ReaderHelper.GetString(dr, "cExchshortcode"),
                NEXCHANGEID = ReaderHelper.GetInt32(dr, "nExchangeId")
                
            }).ToList();

            return mExchangeMasterSC;
        }

           
        
    }
}
