/*
 * Maps database result rows into model lists for depository import screens: reason codes, staged
 * bank statement lines and the log of recent file imports. Each mapper enumerates the open reader
 * row by row and materialises the rows with ToList, so the list is complete before control returns
 * to the caller. That matters because the reader is forward-only and may be advanced to its next
 * result set afterwards. ReplaceNullDateTime is the shared helper that turns a missing database
 * date into the current time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.IO;
using System.ServiceModel;
using Model.Transactions;
using Model.Settlement;
using Model.Import;
using BLL.File;
using Model.Master;
using System.Data.Sql;



namespace BLL.File
{
    public sealed partial class ImportBLL
    {


        /// <summary>
        /// Builds one InstructionsSC per row of the reader's current result set. It keeps the raw
        /// code and description and also a combined display text. An empty result gives an empty
        /// list, not null.
        /// </summary>
        public static List<Model.Transactions.InstructionsSC> FillReasonCode(DbDataReader mReader)
        {
            List<Model.Transactions.InstructionsSC> mInstructionsSC = null;
            mInstructionsSC = (from DbDataRecord dr in mReader.Cast<DbDataRecord>()
                               select new Model.Transactions.InstructionsSC
                               {
                                   // The display value joins code and description with a hyphen
                                   // and a space, so code "R1" with description "Rejected" becomes
                                   // "R1- Rejected".
                                   InstructionId = ReaderHelper.GetString(dr, "ReasonCode") + "- " + ReaderHelper.GetString(dr, "Description"),
                                   ReasonCode = ReaderHelper.GetString(dr, "ReasonCode"),
                                   ReasonDescription = ReaderHelper.GetString(dr, "Description")
                               }).ToList();
            return mInstructionsSC;
        }
        /// <summary>
        /// Reads staged bank statement rows: client, date text, narration, cheque, amount,
        /// debit/credit type and account code. The date stays a string exactly as stored.
        /// </summary>
        private static List<Model.Import.TempBankStatementSC> FillTempBankStatementSC(DbDataReader vReader)
        {
            List<Model.Import.TempBankStatementSC> mTempBankStatementSC = null;
            mTempBankStatementSC = (from DbDataRecord dr in vReader.Cast<DbDataRecord>()
                                    select new Model.Import.TempBankStatementSC
                                    {
                                        ClientName = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                        TransactionDate = ReaderHelper.GetString(dr, "CDATE"),
                                        Narration = ReaderHelper.GetString(dr, "CNARRATION"),
                                        ChequeNumber = ReaderHelper.GetString(dr, "CCHEQUENUMBER"),
                                        Amount = ReaderHelper.GetDouble(dr, "NAMOUNT"),
                                        DebitCreditType = ReaderHelper.GetString(dr, "CCREDITDEBITTYPE"),
                                        AccountCode = ReaderHelper.GetString(dr, "CACCOUNTCODE")
                                    }).ToList();
            return mTempBankStatementSC;
        }
        private static List<Model.Import.RecentImportSC> FillRecentImportSC<T>(DbDataReader vReader) where T : class
        {
            List<Model.Import.RecentImportSC> mRecentImportSC = null;
            // Column names are read once before the rows are enumerated, so that NDPID is looked
            // up against the result's actual columns rather than read unconditionally.
            string[] mColumns = ReaderHelper.GetColumnNames(vReader);
            // A NULL DFILEDATE does not fail here: ReplaceNullDateTime gives it the current time,
            // so callers cannot tell a missing file date from one stamped now.
            mRecentImportSC = (from DbDataRecord dr in vReader.Cast<DbDataRecord>()
                               select new Model.Import.RecentImportSC
                               {
                                   FirmNumber = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                   FileDescription = ReaderHelper.GetString(dr, "CFILEDESCRIPTION"),
                                   FileName = ReaderHelper.GetString(dr, "CFILENAME"),
                                   FileType = ReaderHelper.GetString(dr, "CFILETYPE"),
                                   FileDir = ReaderHelper.GetString(dr, "CFILEDIR"),
                                   UserName = ReaderHelper.GetString(dr, "CUSERNAME"),
                                   ImpExpDate = ReaderHelper.GetDateTime(dr, "CIMPEXPDATE"),
                                   ImpExpTime = ReaderHelper.GetString(dr, "CIMPEXPTIME"),
                                   NoOfRecords = ReaderHelper.GetInt64(dr, "NNOOFRECORDS"),

                                   Option = ReaderHelper.GetString(dr, "COPTION"),
                                   ImpExpStatus = ReaderHelper.GetString(dr, "CIMPEXPSTATUS"),
                                   FileCode = ReaderHelper.GetString(dr, "CFILECODE"),
                                   FileDate = ReplaceNullDateTime(dr["DFILEDATE"]),
                                   FileDateFrom = ReaderHelper.GetString(dr, "DFILEDATEFROM"),
                                   FileTime = ReaderHelper.GetString(dr, "CFILETIME"),
                                   NDPID = ReaderHelper.TryGetInt32(dr, "NDPID", mColumns),
                               }).ToList();
            return mRecentImportSC;
        }

        /// <summary>
        /// Returns the value converted to DateTime, or DateTime.Now when it is null or DBNull. For
        /// example, DBNull becomes the time of the call.
        /// </summary>
        public static DateTime ReplaceNullDateTime(Object vObject)
        {
            DateTime vDATETIME = System.DateTime.Now;
            if (vObject != null && vObject != DBNull.Value)
            {
                vDATETIME = Convert.ToDateTime(vObject);
            }
            else
            {
                vDATETIME = System.DateTime.Now;
            }
            return vDATETIME;
        }

    }
}
