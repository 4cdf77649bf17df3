/*
 * Reads and saves the fixed set of report note lines for a firm. GetReportNotes runs the notes
 * query with one output cursor and passes the command and the caller's BorrowReader to
 * DALDatabase.ExecuteReader. SaveReportNotes flattens a list of ReportNoteLines into eighteen
 * separate text parameters, one per line, and returns the result text from DALDatabase.GetResult.
 * Both dispose the command in finally and route errors to DALException.SendException.
 */
using Model.Admin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace DAL.Admin
{
    public sealed class ReportNotesDAL : DALBase
    {
        public ReportNotesDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        public void GetReportNotes(int vFirmNumber, BorrowReader vBorrowReader)
        {
            System.Data.Common.DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getreportnotes");
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_first_table");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                lDbCommand?.Dispose();
            }
        }

        /// <summary>
        /// Expects at least eighteen entries in a fixed order; entries after the eighteenth are
        /// never sent. A shorter list makes ElementAt throw ArgumentOutOfRangeException at the
        /// first missing index, and a null list throws ArgumentNullException; both go to the catch
        /// block, leaving the result empty if SendException returns.
        /// </summary>
        public string SaveReportNotes(List<ReportNoteLines> vReportNotesSC, int vINFIRMNUMBER, string vICUACT)
        {
            string lOutResult = string.Empty;
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_comnote");
                DALDatabase.SetResult(currentDatabase, lDbCommand);

                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vINFIRMNUMBER);
                // The action code is bound as icuact, the same name the multi-DP save uses.
                currentDatabase.AddInParameter(lDbCommand, "icuact", DbType.String, vICUACT);
                // Position decides the slot: the entry at index n goes to ictext(n+1), so index 4
                // fills ictext5 and index 17 fills ictext18. Reordering the list moves notes
                // between slots.
                currentDatabase.AddInParameter(lDbCommand, "ictext1", DbType.String, vReportNotesSC.ElementAt(0).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext2", DbType.String, vReportNotesSC.ElementAt(1).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext3", DbType.String, vReportNotesSC.ElementAt(2).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext4", DbType.String, vReportNotesSC.ElementAt(3).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext5", DbType.String, vReportNotesSC.ElementAt(4).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext6", DbType.String, vReportNotesSC.ElementAt(5).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext7", DbType.String, vReportNotesSC.ElementAt(6).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext8", DbType.String, vReportNotesSC.ElementAt(7).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext9", DbType.String, vReportNotesSC.ElementAt(8).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext10", DbType.String, vReportNotesSC.ElementAt(9).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext11", DbType.String, vReportNotesSC.ElementAt(10).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext12", DbType.String, vReportNotesSC.ElementAt(11).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext13", DbType.String, vReportNotesSC.ElementAt(12).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext14", DbType.String, vReportNotesSC.ElementAt(13).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext15", DbType.String, vReportNotesSC.ElementAt(14).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext16", DbType.String, vReportNotesSC.ElementAt(15).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext17", DbType.String, vReportNotesSC.ElementAt(16).Notes);
                currentDatabase.AddInParameter(lDbCommand, "ictext18", DbType.String, vReportNotesSC.ElementAt(17).Notes);

                currentDatabase.ExecuteNonQuery(lDbCommand);
                lOutResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                lDbCommand?.Dispose();
            }

            return lOutResult;
        }
    }
}
