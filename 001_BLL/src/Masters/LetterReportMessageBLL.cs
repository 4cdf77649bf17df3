/*
 * Reads and saves letter and report message texts. GetReportMsgList passes the filter object to
 * the data-access layer, maps the returned rows to code, description and data entries, and returns
 * them compressed in a container. SaveReportMsgList passes the entry and an action value straight
 * through and returns the string the data layer gives back.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Model.Masters;
using Model;
using Model.Authentication;
using BelmeRa.DAL.Masters;

namespace BLL.Masters
{
    public class LetterReportMessageBLL
    {
        /// <summary>
        /// The caller's user, set by the constructor and handed to every LetterReportMessageDAL
        /// this class creates.
        /// </summary>
        UserSC CurrUserObj { get; set; }
        public LetterReportMessageBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public Model.ServiceResponse GetReportMsgList(LetterReportMessageSC vLetterReportMessageSC)
        {
            Model.ServiceResponse lServiceResponse = null;
            Model.ListContainer lListContainer = new ListContainer();
            List<LetterReportMessageSC> mLetterReportMessageSC = null;

            LetterReportMessageDAL lLetterReportMessageDAL = new LetterReportMessageDAL(this.CurrUserObj);
            // The callback maps only the first result set. If it is never called, the list stays
            // null and null is added to the container.
            lLetterReportMessageDAL.GetReportMsgList(vLetterReportMessageSC,
                (reader) =>
                {
                    string[] lColumnNames = ReaderHelper.GetColumnNames(reader);
                    mLetterReportMessageSC = FillReportMsgList(reader);
                }
            );

            lListContainer.AddCollection(mLetterReportMessageSC);
            lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
            return lServiceResponse;
        }
        public string SaveReportMsgList(LetterReportMessageSC vLetterReportMessageSC, string vUact)
        {
            string lsave = string.Empty;
            string vMsg = null;
            LetterReportMessageDAL lsaveReport = new LetterReportMessageDAL(this.CurrUserObj);

            lsave = lsaveReport.SaveReportMsgList(vLetterReportMessageSC, vUact, ref vMsg);
            return lsave;
        }
        /// <summary>
        /// This method is public and static, so other code can use it to map any reader positioned
        /// on a set with NCODE, CCODEDESC and CCODEDATA columns. It returns null when that set has
        /// no rows. Otherwise it returns a list built by reading the reader to the end of the set.
        /// </summary>
        public static List<LetterReportMessageSC> FillReportMsgList(DbDataReader vDbDataReader)
        {
            List<LetterReportMessageSC> FillReportMsgList = null;
            if (!vDbDataReader.HasRows)
                return null;
            FillReportMsgList = vDbDataReader.Cast<DbDataRecord>()
                .Select(
                dr =>
                new Model.Masters.LetterReportMessageSC
                {
                    NCODE = ReaderHelper.GetInt32(dr, "NCODE"),

                    CCODEDESC = ReaderHelper.GetString(dr, "CCODEDESC"),
                    CCODEDATA = ReaderHelper.GetString(dr, "CCODEDATA"),

                }
                ).ToList();
            return FillReportMsgList;
        }
    }
}
