/*
 * Lists and saves narration master codes and descriptions using the stored UserSC.
 * GetNarrationMasterDetails maps the DAL's single result set with FillNarrationMasterSC and
 * returns it serialized in a one-slot ListContainer. SaveNarrationMasterDetails passes the record
 * and action code to NarrationMasterDAL and returns its string.
 */
using System.Text;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Contract = System.Diagnostics.Contracts.Contract;

using BelmeRa.Model.Authentication;

using static DAL.DALBase;
using DAL.Masters;

using BelmeRa.Model;
using BelmeRa.Model.Masters;

using System.ServiceModel;

namespace BLL.Masters
{
    public class NarrationMasterBLL
    {
        private UserSC CurrUserObj { get; set; }

        public NarrationMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetNarrationMasterDetails()
        {
            ServiceResponse lResponse = null;
            ListContainer mListContainer = new ListContainer();
            // Remains null when the result set is empty or the callback is not invoked.
            List<NarrationMasterSC> mNarrationMasterSC = null;
            NarrationMasterDAL lNarrationMasterDAL = new NarrationMasterDAL(CurrUserObj);
            lNarrationMasterDAL.GetNarrationMasterDetails(delegate (DbDataReader vReader)
            {
                string[] ColumnNames = ReaderHelper.GetColumnNames(vReader);
                mNarrationMasterSC = FillNarrationMasterSC(vReader);
            });
            mListContainer.AddCollection(new object[] { mNarrationMasterSC });
            lResponse = BLLCompressor.Serialize(ref mListContainer);
            return lResponse;
        }

        public string SaveNarrationMasterDetails(NarrationMasterSC vNarrationMasterSC, string vUact)
        {
            string lReturnMsg = string.Empty;
            // A new DAL is built on each call with the stored UserSC, and nothing is kept between
            // saves.
            lReturnMsg = new NarrationMasterDAL(CurrUserObj).SaveNarrationMasterDetails(vNarrationMasterSC, vUact);
            return lReturnMsg;
        }

        /// <summary>
        /// Public and static, so it can be reused on any reader positioned at a set with CNACODE
        /// and CNADESC columns; ToList reads the set at once, and no rows returns null.
        /// </summary>
        public static List<NarrationMasterSC> FillNarrationMasterSC(DbDataReader vDbDataReader)
        {
            List<NarrationMasterSC> lResult = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
                lResult = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new NarrationMasterSC
                           {
                               CNACODE = ReaderHelper.GetString(dr, "CNACODE"),
                               CNADESC = ReaderHelper.GetString(dr, "CNADESC")
                           }).ToList();
            return lResult;
        }
    }
}
