/*
 * Loads and writes bulk fee-code settings through Oracle stored procedures. Each method switches
 * between a CDSL set and a general set of procedures, choosing the CDSL one only when the option
 * string equals "BulkCDSLModFeesCode". GetBulkFeesCodeData reads through a Master helper that
 * shares this object's connection, and returns the DataSet only when the status text starts with
 * "OK". The other two methods send the same seventeen fee fields from one BulkModFeesCodeSC to a
 * lookup or an update procedure. Both stream the returned rptquery cursor into the caller's
 * BorrowReader, and all three methods route errors to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using BelmeRa.Model.Authentication;
using TelraVio;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Reports;

namespace DAL.Masters
{
    public sealed class BulkModFeesCodeDAL : DALBase
    {
        public BulkModFeesCodeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Returns the fee-code rows for one firm, or null when the status text does not start with
        /// OK or an exception is caught; coption selects GetCDSLCHGData for "BulkCDSLModFeesCode"
        /// and GetData for any other value, null included.
        /// </summary>
        public DataSet GetBulkFeesCodeData(int vFirmnumber, string coption)
        {
            string strResult = string.Empty;
            DataSet dsBulkCDSLFEES = new DataSet();
            try
            {
                Master master = new Master();
                // Master has to be given this DAL's currentDatabase connection before either Get
                // call runs on it.
                master.OraConnection = currentDatabase;

                if (coption == "BulkCDSLModFeesCode")
                    dsBulkCDSLFEES = master.GetCDSLCHGData(vFirmnumber, ref strResult, false);
                else
                    dsBulkCDSLFEES = master.GetData(vFirmnumber, ref strResult, false);

                // The status is trimmed before its first two characters are taken, so "  OK ..."
                // passes while "ER..." yields null; a status shorter than two characters makes
                // Substring throw ArgumentOutOfRangeException, which lands in the catch block
                // below.
                if (strResult.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dsBulkCDSLFEES;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Runs a lookup procedure for a single fee code taken from a CSV row and hands the
        /// rptquery cursor rows to vBorrowReader; the method returns nothing, so the caller sees
        /// results only through the reader.
        /// </summary>
        public void GetBulkModFeesDateforSave(BulkModFeesCodeSC vSaveBulkModFeesCode, BorrowReader vBorrowReader)

        {
            string strResult = string.Empty;

            DbCommand dbCmd = null;
            try
            {
                // The comparison is exact and case-sensitive, so any other COPTION value goes to
                // the general procedure.
                if (vSaveBulkModFeesCode.COPTION == "BulkCDSLModFeesCode")
                    dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chargecodevariation.getsinglecdslfeescodebycsvfile");
                else
                    dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chargecodevariation.getsinglefeescodebycsvfile");

                // SetResult is applied to the command before the inputs are added, and GetResult
                // reads it back after execution, the same order the save method follows.
                DALDatabase.SetResult(currentDatabase, dbCmd);

                // Parameter names and order must match the procedure's signature; flags travel as
                // strings and amounts as doubles, and the firm number is sent as Int16.
                currentDatabase.AddInParameter(dbCmd, "infirmnumber",  DbType.Int16,  vSaveBulkModFeesCode.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "infeescode",  DbType.Double ,vSaveBulkModFeesCode.NFEESCODE);
                currentDatabase.AddInParameter(dbCmd, "icallfeescode",  DbType.String ,vSaveBulkModFeesCode.CAPPLYTOALL);
                currentDatabase.AddInParameter(dbCmd, "icmainfeescode",  DbType.String ,vSaveBulkModFeesCode.CFEESMAINCODE);
                // The cutoff date is sent as text produced by DALDatabase.GetDate rather than as a
                // DbType.Date value, so its format has to match what the procedure parses.
                currentDatabase.AddInParameter(dbCmd, "idcutoffdate",   DbType.String ,DALDatabase.GetDate(vSaveBulkModFeesCode.DCUTOFFDATE));
                currentDatabase.AddInParameter(dbCmd, "icisfixed",  DbType.String ,vSaveBulkModFeesCode.CFIXEDAMOUNTFLAG);
                currentDatabase.AddInParameter(dbCmd, "infixedamt",  DbType.Double ,vSaveBulkModFeesCode.NFIXEDAMOUNT);
                currentDatabase.AddInParameter(dbCmd, "icismin",   DbType.String, vSaveBulkModFeesCode.CMINIMUMFLAG);
                currentDatabase.AddInParameter(dbCmd, "inmin",  DbType.Double ,vSaveBulkModFeesCode.NMINIMUM);
                currentDatabase.AddInParameter(dbCmd, "icismax",  DbType.String ,vSaveBulkModFeesCode.CMAXIMUMFLAG);
                currentDatabase.AddInParameter(dbCmd, "inmax",  DbType.Double ,vSaveBulkModFeesCode.NMAXIMUM);
                currentDatabase.AddInParameter(dbCmd, "icispercentage",  DbType.String ,vSaveBulkModFeesCode.CPERCENTAGEFLAG);
                currentDatabase.AddInParameter(dbCmd, "inpercentage",  DbType.Double ,vSaveBulkModFeesCode.NPERCENTAGE);
                currentDatabase.AddInParameter(dbCmd, "icispercertificate",   DbType.String,vSaveBulkModFeesCode.CPERCERTIFICATEFLAG);
                currentDatabase.AddInParameter(dbCmd, "inpercertificate",  DbType.Double, vSaveBulkModFeesCode.NPERCERTIFICATE);
                currentDatabase.AddInParameter(dbCmd, "icisfreeinst",  DbType.String ,vSaveBulkModFeesCode.CFREEINSTRUCTIONSFLAG);
                currentDatabase.AddInParameter(dbCmd, "infreeinst",  DbType.Double ,vSaveBulkModFeesCode.NFREEINSTRUCTIONS);

                // The cursor is added after the inputs and before ExecuteReader, which fills
                // vBorrowReader from it.
                DALDatabase.AddCursor(currentDatabase, dbCmd, "rptquery");
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, false);
                strResult = DALDatabase.GetResult(currentDatabase, dbCmd);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // dbCmd is still null if GetStoredProcCommand fails, which is why it is checked
                // before Dispose.
                if (dbCmd != null) dbCmd.Dispose();
            }


        }

        /// <summary>
        /// Sends the same seventeen fields as GetBulkModFeesDateforSave, in the same order, to an
        /// update procedure and returns its rptquery rows through vBorrowReader, so keep the two
        /// parameter lists in step when editing either one.
        /// </summary>
        public void SaveBulkModFeesCode(BulkModFeesCodeSC vSaveBulkModFeesCode, BorrowReader vBorrowReader)
        {
            string strResult = string.Empty;

            DbCommand dbCmd = null;
            try
            {

                    // This uses the same exact-match switch: "BulkCDSLModFeesCode" selects the
                    // CDSL update procedure, and any other value selects the general one.
                    if (vSaveBulkModFeesCode.COPTION == "BulkCDSLModFeesCode")
                        dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chargecodevariation.updateCDSLsinglefeescodebycsv");
                    else
                        dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chargecodevariation.updatesinglefeescodebycsvfile");

                    DALDatabase.SetResult(currentDatabase, dbCmd);

                    currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int16, vSaveBulkModFeesCode.NFIRMNUMBER);
                    currentDatabase.AddInParameter(dbCmd, "infeescode", DbType.Double, vSaveBulkModFeesCode.NFEESCODE);
                    currentDatabase.AddInParameter(dbCmd, "icallfeescode", DbType.String, vSaveBulkModFeesCode.CAPPLYTOALL);
                    currentDatabase.AddInParameter(dbCmd, "icmainfeescode", DbType.String, vSaveBulkModFeesCode.CFEESMAINCODE);
                    currentDatabase.AddInParameter(dbCmd, "idcutoffdate", DbType.String, DALDatabase.GetDate(vSaveBulkModFeesCode.DCUTOFFDATE));
                    currentDatabase.AddInParameter(dbCmd, "icisfixed", DbType.String, vSaveBulkModFeesCode.CFIXEDAMOUNTFLAG);
                    currentDatabase.AddInParameter(dbCmd, "infixedamt", DbType.Double, vSaveBulkModFeesCode.NFIXEDAMOUNT);
                    currentDatabase.AddInParameter(dbCmd, "icismin", DbType.String, vSaveBulkModFeesCode.CMINIMUMFLAG);
                    currentDatabase.AddInParameter(dbCmd, "inmin", DbType.Double, vSaveBulkModFeesCode.NMINIMUM);
                    currentDatabase.AddInParameter(dbCmd, "icismax", DbType.String, vSaveBulkModFeesCode.CMAXIMUMFLAG);
                    currentDatabase.AddInParameter(dbCmd, "inmax", DbType.Double, vSaveBulkModFeesCode.NMAXIMUM);
                    currentDatabase.AddInParameter(dbCmd, "icispercentage", DbType.String, vSaveBulkModFeesCode.CPERCENTAGEFLAG);
                    currentDatabase.AddInParameter(dbCmd, "inpercentage", DbType.Double, vSaveBulkModFeesCode.NPERCENTAGE);
                    currentDatabase.AddInParameter(dbCmd, "icispercertificate", DbType.String, vSaveBulkModFeesCode.CPERCERTIFICATEFLAG);
                    currentDatabase.AddInParameter(dbCmd, "inpercertificate", DbType.Double, vSaveBulkModFeesCode.NPERCERTIFICATE);
                    currentDatabase.AddInParameter(dbCmd, "icisfreeinst", DbType.String, vSaveBulkModFeesCode.CFREEINSTRUCTIONSFLAG);
                    currentDatabase.AddInParameter(dbCmd, "infreeinst", DbType.Double, vSaveBulkModFeesCode.NFREEINSTRUCTIONS);
                    DALDatabase.AddCursor(currentDatabase, dbCmd, "rptquery");

                    DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, false);
                    strResult = DALDatabase.GetResult(currentDatabase, dbCmd);

            }
            catch (Exception ex)
            {
                // Failures go only to SendException, because the method has no return value to
                // report them.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
        }
    }
}
