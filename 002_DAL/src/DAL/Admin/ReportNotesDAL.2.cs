/*
 * Reads and saves a firm's report notes, which the save procedure takes as eighteen separate text
 * parameters. GetReportNotes binds the firm number and streams one output cursor into the caller's
 * BorrowReader. SaveReportNotes maps the list by position: element 0 goes to ictext1, element 1 to
 * ictext2, and so on up to element 17 in ictext18. It returns the outcome string from
 * DALDatabase.GetResult, or an empty string if an exception is caught and SendException returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;

namespace DAL.Admin
{
    public sealed class ReportNotesDAL : DALBase
    {
        #region Constructors
        public ReportNotesDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region Methods
        public void GetReportNotes(int vFirmNumber, BorrowReader vBorrowReader)
        {
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getreportnotes"))
            {
                try
                {
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                    // The cursor is added before ExecuteReader, whose rows go into the caller's
                    // BorrowReader.
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                    DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }
            }
        }

        /// <summary>
        /// The list must be non-null and hold at least eighteen lines. With twelve lines, for
        /// example, ictext1 to ictext12 are added, then ElementAt(12) throws
        /// ArgumentOutOfRangeException before the command runs. The catch passes it to
        /// SendException, and nothing is saved. Lines after the eighteenth are ignored. Order
        /// matters, because position alone decides which parameter each note fills.
        /// </summary>
        public string SaveReportNotes(List<ReportNoteLines> vReportNotesSC, int vINFIRMNUMBER, string vICUACT)
        {
            string vResult = string.Empty;
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_comnote"))
            {
                try
                {
                    // Paired with GetResult after execution; the returned string comes from that
                    // call.
                    DALDatabase.SetResult(currentDatabase, dbCommand);
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vINFIRMNUMBER);
                    currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vICUACT);
                    // For a List, ElementAt uses the indexer directly, so each of these eighteen
                    // lookups reads one slot without walking the list.
                    currentDatabase.AddInParameter(dbCommand, "ictext1", DbType.String, vReportNotesSC.ElementAt(0).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext2", DbType.String, vReportNotesSC.ElementAt(1).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext3", DbType.String, vReportNotesSC.ElementAt(2).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext4", DbType.String, vReportNotesSC.ElementAt(3).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext5", DbType.String, vReportNotesSC.ElementAt(4).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext6", DbType.String, vReportNotesSC.ElementAt(5).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext7", DbType.String, vReportNotesSC.ElementAt(6).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext8", DbType.String, vReportNotesSC.ElementAt(7).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext9", DbType.String, vReportNotesSC.ElementAt(8).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext10", DbType.String, vReportNotesSC.ElementAt(9).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext11", DbType.String, vReportNotesSC.ElementAt(10).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext12", DbType.String, vReportNotesSC.ElementAt(11).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext13", DbType.String, vReportNotesSC.ElementAt(12).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext14", DbType.String, vReportNotesSC.ElementAt(13).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext15", DbType.String, vReportNotesSC.ElementAt(14).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext16", DbType.String, vReportNotesSC.ElementAt(15).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext17", DbType.String, vReportNotesSC.ElementAt(16).Notes);
                    currentDatabase.AddInParameter(dbCommand, "ictext18", DbType.String, vReportNotesSC.ElementAt(17).Notes);
                    // Reached only after all eighteen parameters are added, so a short list never
                    // executes the procedure.
                    currentDatabase.ExecuteNonQuery(dbCommand);
                    vResult = DALDatabase.GetResult(currentDatabase, dbCommand);
                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }
                // Empty string if an exception was caught and SendException returned.
                return vResult;
            }
        }
        #endregion
    }
}
