/*
 * Fetches the rows shown when changing an execution date and forwards the save of a new date to
 * ChangeExecutionDateDAL. getChangeExeDate maps the first result set of the DAL query into a list,
 * advances the reader past it, and serializes the list. SaveChangeExeDate returns the DAL's string
 * unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using System.Data.Common;
using DAL.AddOnUtility;
using static DAL.DALBase;
using BelmeRa.Model.Authentication;

namespace BLL.AddOnUtility
{
    public sealed class ChangeExecutionDateBLL
    {
        /// <summary>
        /// User object passed to every ChangeExecutionDateDAL built here.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public ChangeExecutionDateBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse getChangeExeDate(int vFirmNumber, string vAllDP, string vICOption, string ICExeDate)
        {
            List<ChangeExecutionDateSC> mlistChangeExecutionDateSC = null;
            ChangeExecutionDateDAL mChangeExecutionDateDAL = null;
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;

            mChangeExecutionDateDAL = new ChangeExecutionDateDAL(CurrUserObj);
            mListContainer = new ListContainer();
            mChangeExecutionDateDAL.GetChangeExeDate(vFirmNumber,vAllDP,vICOption,ICExeDate, new BorrowReader(delegate(DbDataReader vReader)
            {
                mlistChangeExecutionDateSC = FillChangeExeDate(vReader);
                // Moves the reader to its next result set after the first is mapped; nothing is
                // read from that next set here.
                vReader.NextResult();
            }));
            // Null when the first result set had no rows or the callback did not run.
            mListContainer.Add(mlistChangeExecutionDateSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        private static List<ChangeExecutionDateSC> FillChangeExeDate(DbDataReader vDbDataReader)
        {
            List<ChangeExecutionDateSC> mChangeExeDate = null;
            // No rows gives null, not an empty list.
            if (!vDbDataReader.HasRows)
                return null;
            mChangeExeDate = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new ChangeExecutionDateSC()
                                 {       
                                     // NSERIALNO is read as a string and NQUANTITY as a 32-bit
                                     // integer; CEXCHANGED takes cexchangeid and CMARTYPE takes
                                     // cmarkettypedesc.
                                     NSERIALNO = ReaderHelper.GetString(dr, "nserialno"),
                                     CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                     CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                     CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                                     CISINSHORTNAME = ReaderHelper.GetString(dr, "cisinshortname"),
                                     CEXCHANGED = ReaderHelper.GetString(dr, "cexchangeid"),
                                     CMARTYPE = ReaderHelper.GetString(dr, "cmarkettypedesc"),
                                     CSETTLEMENT = ReaderHelper.GetString(dr, "csettlementtype"),
                                     NQUANTITY = ReaderHelper.GetInt32(dr, "nquantity")
                                 }).ToList();

            return mChangeExeDate;
        }
        public string SaveChangeExeDate(int vFirmNumber, string vICUAct, string ICOption, string IDDateOfIssue, string IDExeDate, string IMultiDP)
        {
            string StrSave = null;
            // All six arguments are passed through in the order received, and the string the DAL
            // returns is the method's result.
            StrSave = new ChangeExecutionDateDAL(CurrUserObj).SaveChangeExeDate(vFirmNumber,vICUAct,ICOption,IDDateOfIssue,IDExeDate,IMultiDP);
            return StrSave;
        }
    }
}
