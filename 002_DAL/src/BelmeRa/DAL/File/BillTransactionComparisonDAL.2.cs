/*
 * Reads bill import and comparison data from the database and hands every result set to the caller
 * through a BorrowReader. One method runs inline SQL over the import/export log joined to the
 * company table. One runs the bill import procedure and also returns its output message. One picks
 * between two comparison procedures by file code. Each method builds a command, adds parameters
 * and cursors, executes once and disposes the command in finally, and exceptions go to
 * DALException.SendException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DAL;
using BelmeRa.Model.Import;
using BelmeRa.Model.Authentication;
using System.Data.Common;
using System.Globalization;

namespace BelmeRa.DAL.File
{
    public sealed class BillTransactionComparisonDAL : DALBase
    {
        #region Constructor

        public BillTransactionComparisonDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Public Functions
        /// <summary>
        /// GET Bill Associated Recent Data
        /// </summary>
        /// <param name="vFilterBy"></param>
        /// <returns></returns>
        public string GetBillAssociatedRecentData(string vFilterBy, BorrowReader vBorrowReader)
        {
            // Nothing in the method assigns lcErrMsg, so the caller gets an empty string back and
            // the rows arrive only through vBorrowReader.
            string lcErrMsg = string.Empty;
            DbCommand dbCommand = null;
            string lcSelect = string.Empty;

            try
            {
                // Each log row is paired with its company row on nfirmnumber to pick up c.ndpid,
                // and rows come back newest first by CIMPEXPDATE. The IN list holds a single bind
                // variable, so it matches rows whose COPTION equals the whole vFilterBy string; a
                // value such as "A,B" is compared as one literal, not split into two options.
                lcSelect = @"select    t.NFIRMNUMBER,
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
                                                    from TBLCDSLIMPEXP t, TBLCDSLCOMPANY c
                                                    where t.COPTION in (:coption)
                                                    and t.nfirmnumber = c.nfirmnumber
                                                    order by t.CIMPEXPDATE desc  ";
                dbCommand = currentDatabase.GetSqlStringCommand(lcSelect);
                currentDatabase.AddInParameter(dbCommand, "coption", DbType.String, vFilterBy);
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return lcErrMsg;

        }

        /// <summary>
        /// Get the Bill Import Reports
        /// This calls the export to excel stored procedure to generate the dataset
        /// of the records for the Excel Sheets
        /// </summary>
        /// <param name="vFileName"></param>
        /// <returns></returns>
        public List<string> GetBillImportDetails(int vFirmNumber, string vFileName, BorrowReader vBorrowReader)
        {
            List<string> vErrMsg = new List<string>();
            DbCommand dbCommand = null;
            try
            {
                // The procedure is called with the fixed action "U", the import file name, and a
                // single space in place of a directory.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_billtransl.sp_importcdslbillsallfiles");


                //Output Parameter
                DALDatabase.SetResult(currentDatabase, dbCommand);
                //Input Parameters
                currentDatabase.AddInParameter(dbCommand, "vIUAct", DbType.String, "U");
                currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, " ");

                //Output Parameter      
                DALDatabase.AddCursor(currentDatabase, dbCommand, "rptmainquery");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "rptdetailquery");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "rptrecentimport");

                // The three report cursors are read into vBorrowReader here. The output message is
                // read only after this call, once the procedure has run and filled its output
                // values.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader,true);

                // On success the list holds exactly one entry, the "ocresult" output value. If an
                // exception reaches SendException before this line and SendException returns, the
                // list comes back empty.
                vErrMsg.Add(DALDatabase.GetValue(currentDatabase, dbCommand, "ocresult"));

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return vErrMsg;
        }

        /// <summary>
        /// Compares the Bill Data
        /// </summary>
        /// <param name="vCompareBillParamSC"></param>
        /// <param name="vBorrowReader"></param>
        /// 
        public void GetCompareBillData(CompareBillParamSC vCompareBillParamSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {

                //Compare Stamp duty Data:
                if (vCompareBillParamSC.CFILECODE == "StampDuty")
                {
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_billtransl.sp_stampbillcompsl");

                    //Input Parameters
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vCompareBillParamSC.NFIRMNUMBER);
                    // The dates are sent as dd/MM/yyyy strings with "/" as the separator,
                    // whatever the current culture.
                    currentDatabase.AddInParameter(dbCommand, "icfromdate", DbType.String, vCompareBillParamSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    currentDatabase.AddInParameter(dbCommand, "ictodate", DbType.String, vCompareBillParamSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    currentDatabase.AddInParameter(dbCommand, "ictrancode", DbType.String, vCompareBillParamSC.CTRANSCODE);
                    currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vCompareBillParamSC.CFILECODE);


                    //Output Parameters
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_main");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_unmatchbackoff");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_cdsl");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_unmatchcdsl");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_match");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_unmatchrate");
                }
                else
                {
                    // Only the first four characters of the file code are sent, so "ABCD123"
                    // becomes "ABCD". A shorter code throws ArgumentOutOfRangeException and a null
                    // code throws NullReferenceException, both before any command exists. In that
                    // case finally finds dbCommand null and the error goes to SendException.
                    string lcFileCode = vCompareBillParamSC.CFILECODE.Substring(0, 4);
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_billtransl.sp_trnbillcompsl");
                    //Input Parameters
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vCompareBillParamSC.NFIRMNUMBER);
                    // Both branches bind the same firm, date and transaction code values; only the
                    // file code and the cursor set differ.
                    currentDatabase.AddInParameter(dbCommand, "icfromdate", DbType.String, vCompareBillParamSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    currentDatabase.AddInParameter(dbCommand, "ictodate", DbType.String, vCompareBillParamSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    currentDatabase.AddInParameter(dbCommand, "ictrancode", DbType.String, vCompareBillParamSC.CTRANSCODE);
                    currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, lcFileCode);

                    //Output Parameters
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_main");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_cdsl");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_match");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_unmatchrate");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_unmatchall");
                }


                // This command is disposed in the finally block, as in the other methods.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        #endregion
    }


}
