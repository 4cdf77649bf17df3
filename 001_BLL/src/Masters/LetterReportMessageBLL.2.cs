/*
 * Reads and saves letter and report message codes through LetterReportMessageDAL using the stored
 * UserSC. GetReportMsgList passes the caller's filter object to the DAL, maps the single result
 * set with FillReportMsgList and returns it serialized in a one-slot ListContainer.
 * SaveReportMsgList forwards the object and an action code to the DAL and returns the DAL's
 * string.
 */
using System.Text;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Contract = System.Diagnostics.Contracts.Contract;

using BelmeRa.Model.Authentication;

using static DAL.DALBase;
using BelmeRa.DAL.Masters;

using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.View;

using System.ServiceModel;



namespace BLL.Masters
{
    public class LetterReportMessageBLL
    {
        private UserSC CurrUserObj { get; set; }

        public LetterReportMessageBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetReportMsgList(LetterReportMessageSC vLetterReportMessageSC)
        {
            ServiceResponse lResponse = null;
            ListContainer mListContainer = new ListContainer();
            // Stays null when the result set is empty or the callback is not invoked, and that
            // null is then what the container's only slot holds.
            List<LetterReportMessageSC> mLetterReportMessageSC = null;
            LetterReportMessageDAL lLetterReportMessageDAL = new LetterReportMessageDAL(CurrUserObj);
            lLetterReportMessageDAL.GetReportMsgList(vLetterReportMessageSC, delegate (DbDataReader vReader)
            {
                string[] ColumnNames = ReaderHelper.GetColumnNames(vReader);
                mLetterReportMessageSC = FillReportMsgList(vReader);
            });
            mListContainer.AddCollection(new object[] { mLetterReportMessageSC });
            lResponse = BLLCompressor.Serialize(ref mListContainer);
            return lResponse;
        }

        public string SaveReportMsgList(LetterReportMessageSC vLetterReportMessageSC, string vUact)
        {
            string lReturnMsg = string.Empty;
            string lmessage = null;
            // The DAL also sets an out message, which is kept in a local and not returned; callers
            // see only the returned string.
            lReturnMsg = new LetterReportMessageDAL(CurrUserObj).SaveReportMsgList(vLetterReportMessageSC, vUact, out lmessage);
            return lReturnMsg;
        }

        /// <summary>
        /// Public and static, so it can map any reader positioned on a set with NCODE, CCODEDESC
        /// and CCODEDATA columns; no rows gives null.
        /// </summary>
        public static List<LetterReportMessageSC> FillReportMsgList(DbDataReader vDbDataReader)
        {
            List<LetterReportMessageSC> lResult = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
                lResult = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new LetterReportMessageSC
                           {
                               NCODE = ReaderHelper.GetInt32(dr, "NCODE"),
                               CCODEDESC = ReaderHelper.GetString(dr, "CCODEDESC"),
                               CCODEDATA = ReaderHelper.GetString(dr, "CCODEDATA")
                           }).ToList();
            return lResult;
        }
    }
}
