/*
 * Reads holidays for a firm within a date range and saves a single holiday entry, using stored
 * procedures. The read passes the range bounds through as strings. It gets back a holiday cursor
 * for the caller's BorrowReader, plus the database's current date as an output string. The save
 * turns its DateTime fields into day/month/year text with the invariant culture before sending
 * them. It returns the result text that is registered through SetResult and read with GetResult.
 * Exceptions go to DALException.SendException, and the command is disposed in finally.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Globalization;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL.Masters
{
    public sealed class HolidayMasterDAL : DALBase
    {
        #region Constructor
        public HolidayMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion Constructor

        #region Public Methods
        #region Gets
        #region HolidayDetails
        /// <summary>
        /// vStartDate and vEndDate are sent as given, with no parsing or format check here.
        /// vOutSysDate is set to null first, so the out parameter is assigned even when an
        /// exception is caught before the procedure returns.
        /// </summary>
        public void GetHolidayDetails(int vFirmnumber, string vStartDate, string vEndDate, out string vOutSysDate, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            vOutSysDate = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_holidaymaster");

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vFirmnumber);

                currentDatabase.AddInParameter(dbCommand, "Icstartdate", DbType.String, vStartDate);

                currentDatabase.AddInParameter(dbCommand, "Icenddate", DbType.String, vEndDate);

                // Reserves 100 characters for the current-date text that the procedure writes
                // back.
                currentDatabase.AddOutParameter(dbCommand, "ocurrdate", DbType.String, 100);

                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_holidaydetails");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);

                // Read only after ExecuteReader returns. Convert.ToString gives an empty string if
                // the parameter holds DBNull.
                vOutSysDate = Convert.ToString(currentDatabase.GetParameterValue(dbCommand, "ocurrdate"));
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
        #endregion HolidayDetails
        #endregion Gets

        #region Saves
        #region HolidayDetails
        /// <summary>
        /// Returns the procedure's result text, or an empty string if any step throws and
        /// SendException returns.
        /// </summary>
        public string SaveHolidayDetails(string vIUACT, HolidayMasterSC vHolidayMasterSC)
        {
            string Result = string.Empty;

            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Sp_holiday");

                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vHolidayMasterSC.NFIRMNUMBER);

                currentDatabase.AddInParameter(dbCommand, "Icuact", DbType.AnsiString, vIUACT);

                // DHOLIDAYDATE is nullable. If it has no value, .Value throws
                // InvalidOperationException, which goes to the catch block before the procedure
                // runs. The invariant culture keeps the separator a slash whatever the server's
                // culture.
                currentDatabase.AddInParameter(dbCommand, "Idholidaydate", DbType.String, vHolidayMasterSC.DHOLIDAYDATE.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

                currentDatabase.AddInParameter(dbCommand, "icHolidayDescription", DbType.String, vHolidayMasterSC.CHOLIDAYDESCRIPTION);

                // DLASTMODIFIEDDATE is read directly without .Value, and it uses the same
                // invariant two-digit-day, two-digit-month, four-digit-year text.
                currentDatabase.AddInParameter(dbCommand, "Idlastmodifieddate", DbType.String, vHolidayMasterSC.DLASTMODIFIEDDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

                // The apply-to-all flag goes as a 16-bit integer, while the firm number in this
                // method goes as Int32.
                currentDatabase.AddInParameter(dbCommand, "Inapplytoall", DbType.Int16, vHolidayMasterSC.INAPPLTTOALL);

                currentDatabase.AddInParameter(dbCommand, "Icoperator", DbType.String, vHolidayMasterSC.COPERATOR);

                currentDatabase.ExecuteNonQuery(dbCommand);

                Result = DALDatabase.GetResult(currentDatabase, dbCommand);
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
            return Result;
        }
        #endregion
        #endregion Saves
        #endregion Public Methods
    }
}
