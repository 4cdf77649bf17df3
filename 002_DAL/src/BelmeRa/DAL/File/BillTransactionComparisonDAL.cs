/*
 * Three data-access calls for the depository back office, each built on the inherited
 * currentDatabase and run through DALDatabase.ExecuteReader. Each call fills the caller's
 * BorrowReader with result rows instead of returning them. The first lists import and export log
 * rows with company ids, the second runs the bill import procedure and returns its result text,
 * and the third runs the bill comparison procedure. Errors go to DALException.SendException
 * instead of being rethrown here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL;
using System.Data;
using System.Data.Common;
using Model.Import;
using Model.Enums;
using Model;


namespace BelmeRa.DAL.File
{
    public sealed class BillTransactionComparisonDAL : DALBase
    {
        public BillTransactionComparisonDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Builds an IN list of bind parameters rather than pasting the filter text into the SQL,
        /// then streams the rows, newest import or export date first, into vBorrowReader.
        /// </summary>
        public String GetBillAssociatedRecentData(String vFilterBy, BorrowReader vBorrowReader)
        {
            String voutHeader = String.Empty;
            DbCommand DBCommand = null;
            String sqlQuery = String.Empty;
            try
            {
                // The filter arrives as values joined by "','", so "IMP','EXP" splits into IMP and
                // EXP and the IN list becomes ":pcoption0, :pcoption1". A null or empty filter
                // still yields one empty value and therefore one placeholder, so the SQL stays
                // valid.
                String[] filterValues = (vFilterBy ?? String.Empty).Split(new String[] { "','" }, StringSplitOptions.None);
                String[] filterPlaceholders = new String[filterValues.Length];
                for (Int32 i = 0; i < filterValues.Length; i++)
                    filterPlaceholders[i] = ":pcoption" + i;

                sqlQuery = String.Format(@"select    t.NFIRMNUMBER,
                            c.ndpid,
                            t.CFILEDESCRIPTION,
                            t.CFILENAME,
                            t.CFILETYPE,
                            t.CFILEDIR,
                            t.CUSERNAME,
                            t.CIMPEXPDATE,
                            t.CIMPEXPTIME,
                            t.NNOOFRECORDS,
                            t.COPTION,
                            t.CIMPEXPSTATUS,
                            t.CFILECODE,
                            t.DFILEDATE,
                            t.DFILEDATEFROM,
                            CFILETIME 
                            from tblimpexp t, tblcompany c
                            where t.COPTION in ({0})
                            and t.nfirmnumber = c.nfirmnumber
                            order by t.CIMPEXPDATE desc  ", String.Join(", ", filterPlaceholders));

                DBCommand = currentDatabase.GetSqlStringCommand(sqlQuery);
                // Uses the same bound and index as the placeholder loop, so every :pcoptionN in
                // the query gets exactly one value.
                for (Int32 i = 0; i < filterValues.Length; i++)
                    currentDatabase.AddInParameter(DBCommand, "pcoption" + i, DbType.String, filterValues[i]);
                DALDatabase.ExecuteReader(currentDatabase, DBCommand, vBorrowReader);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DBCommand != null)
                    DBCommand.Dispose();
            }
            // voutHeader is never assigned after initialisation, so this always returns
            // String.Empty; callers get the rows only through vBorrowReader.
            return voutHeader;
        }

        public List<String> GetBillImportDetails(Int32 vFirmNumber, String vFileName, BorrowReader vBorrowReader)
        {
            List<String> StrResult = new List<String>();
            DbCommand DBCommand = null;
            try
            {
                // Runs the import with action "U", the given file name and a single-space
                // directory; vFirmNumber is not passed to the procedure.
                DBCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_billtransl.sp_importcdslbillsallfiles");
                DALDatabase.SetResult(currentDatabase, DBCommand);
                currentDatabase.AddInParameter(DBCommand, "vIUAct", DbType.String, "U");
                currentDatabase.AddInParameter(DBCommand, "icimportfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(DBCommand, "icfiledirectory", DbType.String, " ");
                DALDatabase.AddCursor(currentDatabase, DBCommand, "rptmainquery");
                DALDatabase.AddCursor(currentDatabase, DBCommand, "rptdetailquery");
                DALDatabase.AddCursor(currentDatabase, DBCommand, "rptrecentimport");
                DALDatabase.ExecuteReader(currentDatabase, DBCommand, vBorrowReader, true);
                // Reads ocresult only after ExecuteReader has run the procedure, so this line must
                // stay after the execute call.
                StrResult.Add(DALDatabase.GetValue(currentDatabase, DBCommand, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DBCommand != null)
                    DBCommand.Dispose();
            }
            // Holds one entry when the call succeeds, or none if an exception was caught before
            // the result was read.
            return StrResult;
        }

        /// <summary>
        /// Sends the firm, date range, transaction code and file code to the comparison procedure,
        /// which fills five cursors: main, depository side, matched, rate mismatches and all
        /// mismatches.
        /// </summary>
        public void GetCompareBillData(CompareBillParamSC vCompareBillParamSC, BorrowReader vBorrowReader)
        {
            DbCommand DBCommand = null;
            try
            {
                DBCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_billtransl.sp_trnbillcompsl");
                currentDatabase.AddInParameter(DBCommand, "infirmnumber", DbType.Int32, vCompareBillParamSC.NFIRMNUMBER);
                // Dates go to the procedure as day-first text, not as DbType.Date. In a .NET
                // custom format "/" becomes the current culture's date separator, so the exact
                // text follows the thread culture.
                currentDatabase.AddInParameter(DBCommand, "icfromdate", DbType.String, vCompareBillParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(DBCommand, "ictodate", DbType.String, vCompareBillParamSC.DTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(DBCommand, "ictrancode", DbType.String, vCompareBillParamSC.CTRANSCODE);
                currentDatabase.AddInParameter(DBCommand, "icfilecode", DbType.String, vCompareBillParamSC.CFILECODE);

                DALDatabase.AddCursor(currentDatabase, DBCommand, "cur_out_main");
                DALDatabase.AddCursor(currentDatabase, DBCommand, "cur_out_cdsl");
                DALDatabase.AddCursor(currentDatabase, DBCommand, "cur_out_match");
                DALDatabase.AddCursor(currentDatabase, DBCommand, "cur_out_unmatchrate");
                DALDatabase.AddCursor(currentDatabase, DBCommand, "cur_out_unmatchall");

                DALDatabase.ExecuteReader(currentDatabase, DBCommand, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DBCommand != null)
                    DBCommand.Dispose();
            }
        }


    }
}
