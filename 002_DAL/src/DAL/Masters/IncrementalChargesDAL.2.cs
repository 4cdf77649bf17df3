/*
 * Reads and imports fee slabs that are stored per firm and per date range. The three read methods
 * run inline SQL with bound parameters, each narrower than the last: the distinct date ranges,
 * then the distinct fee codes with their ranges, then the slab rows for one firm, one range and
 * one fee code. Each one streams its results into the caller's BorrowReader. The save sends a file
 * name and a date range to a stored procedure and returns that procedure's result text. Every
 * method sends exceptions to DALException.SendException and disposes its command in finally.
 */
using System;
using System.Data;
using System.Data.Common;

using BelmeRa.Model.Authentication;
using BelmeRa.Model;
using BelmeRa.Model.Masters;

namespace DAL.Masters
{
    public sealed class IncrementalChargesDAL : DALBase
    {
        #region Constructor
        public IncrementalChargesDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion Constructor

        #region Public Methods
        #region Gets
        #region IncrementalCharges

        /// <summary>
        /// Returns, through vBorrowReader, one row for each distinct pair of from-date and to-date
        /// held for the firm.
        /// </summary>
        public void GetAllIncrementalChargesDateRange(int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string vSqlString = null;
            try
            {
                // DISTINCT collapses every slab that shares the same pair of dates into a single
                // row.
                vSqlString = "select distinct dfromdate, dtodate from tblcdslfees where tblcdslfees.nfirmnumber = :nfirmnumber";
                dbCommand = currentDatabase.GetSqlStringCommand(vSqlString);
                currentDatabase.AddInParameter(dbCommand, "nfirmnumber", DbType.Int32, vFirmNumber);
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);

            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Adds the fee code to the distinct key, so one range that holds two fee codes gives two
        /// rows.
        /// </summary>
        public void GetIncrementalChargesInitialData(int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string vSqlString = null;
            try
            {
                vSqlString = "select distinct ncdslfeescode as nFeesCode, dfromdate, dtodate from tblcdslfees where tblcdslfees.nfirmnumber = :nfirmnumber";
                dbCommand = currentDatabase.GetSqlStringCommand(vSqlString);
                currentDatabase.AddInParameter(dbCommand, "nfirmnumber", DbType.Int32, vFirmNumber);
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);

            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }


        /// <summary>
        /// Returns each slab's from-amount, to-amount and rate, plus its fee code and transaction
        /// number, for an exact match on firm, dates and fee code.
        /// </summary>
        public void GetIncrementalChargeData(int vFirmNumber, DateTime vDateFrom, DateTime vDateTo, int vFeesCode, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string vSqlString = null;
            try
            {

                vSqlString = "select tblcdslfees.nfromamount as FromBillAmt, tblcdslfees.ntoamount as ToBillAmt, tblcdslfees.ncdslrate as RateDebitTrans, " +
                                "TBLCDSLFEES.ncdslfeescode as nFeesCode, TBLCDSLFEES.ntransactionno as nTransactionNo " +
                                "from tblcdslfees where nfirmnumber = :nfirmnumber and dfromdate = :dfromdate and dtodate = :dtodate and ncdslfeescode = :ncdslfeescode";

                dbCommand = currentDatabase.GetSqlStringCommand(vSqlString);
                currentDatabase.AddInParameter(dbCommand, "nfirmnumber", DbType.Int32, vFirmNumber);
                // Only the date part of each argument is bound. Any time of day on the caller's
                // DateTime is discarded before the equality comparison in SQL.
                currentDatabase.AddInParameter(dbCommand, "dfromdate", DbType.Date, vDateFrom.Date);
                currentDatabase.AddInParameter(dbCommand, "dtodate", DbType.Date, vDateTo.Date);
                currentDatabase.AddInParameter(dbCommand, "ncdslfeescode", DbType.Int32, vFeesCode);
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        #endregion IncrementalCharges
        #endregion Gets




        #region Save
        #region IncrementalCharges
        /// <summary>
        /// Sends the import file name and the range dates to the procedure. Returns its result
        /// text, or an empty string if an exception is caught and SendException returns.
        /// </summary>
        public string SaveIncrementalChargeData(string vICFILENAME, string vICUACT, DateTime vFromDate, DateTime vToDate, int vFirmNumber)
        {
            string vResult = string.Empty;
            DbCommand dbCommand = null;
            try
            {

                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_cdslcharges");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);

                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vICUACT);

                // The current culture's date separator replaces "/" here as well, because no
                // culture is given.
                currentDatabase.AddInParameter(dbCommand, "icfromdate", DbType.String, vFromDate.ToString("dd/MM/yyyy"));

                currentDatabase.AddInParameter(dbCommand, "ictodate", DbType.String, vToDate.ToString("dd/MM/yyyy"));

                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vICFILENAME);

                // The file directory is always an empty string.
                currentDatabase.AddInParameter(dbCommand, "icfiledir", DbType.String, string.Empty);

                currentDatabase.ExecuteNonQuery(dbCommand);

                vResult = DALDatabase.GetResult(currentDatabase, dbCommand);

            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return vResult;
        }
        #endregion IncrementalCharges
        #endregion Save
        #endregion Public Methods
    }
}
