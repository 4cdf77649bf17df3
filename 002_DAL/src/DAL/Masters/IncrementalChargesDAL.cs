/*
 * Reads and saves the fee slabs held in tblcdslfees for one firm. The two initial-data queries
 * list the stored date ranges. GetIncrementalChargeData then takes a chosen firm, range and fee
 * code and fetches the slab rows for it. The read methods return nothing themselves, so rows reach
 * the caller only through the vBorrowReader they pass on. SaveIncrementalChargeData sends an
 * upload to a stored procedure and returns that procedure's message.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
namespace DAL.Masters
{
    public sealed class IncrementalChargesDAL : DALBase
    {
        #region Constructor

        public IncrementalChargesDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion Constructor
        #region NcdslDidirectory
        /// <summary>
        /// Returns each distinct from/to date pair without fee codes, so a range shared by several
        /// fee codes appears only once.
        /// </summary>
        public void GetAllIncrementalChargesDateRange(int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string spName = String.Empty;

            try
            {
                spName = "select distinct dfromdate, dtodate from tblcdslfees where tblcdslfees.nfirmnumber = " + vFirmNumber;
                dbCommand = currentDatabase.GetSqlStringCommand(spName);

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }

            catch (Exception ex)
            {

                DALException.SendException(ex);

            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();

            }
        }

        /// <summary>
        /// Adds ncdslfeescode as nFeesCode to the range query, so the same date range appears once
        /// for each fee code it carries.
        /// </summary>
        public void GetIncrementalChargesInitialData(int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string spName = String.Empty;

            try
            {
                spName = "select distinct ncdslfeescode as nFeesCode, dfromdate, dtodate from tblcdslfees where tblcdslfees.nfirmnumber = " + vFirmNumber;
                dbCommand = currentDatabase.GetSqlStringCommand(spName);

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }

            catch (Exception ex)
            {

                DALException.SendException(ex);

            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();

            }
        }

        public void GetIncrementalChargeData(int vFirmNumber, DateTime vDateFrom, DateTime vDateTo, int vFeesCode, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string spName = String.Empty;

            try
            {
                // Both dates are written as dd-MM-yyyy text converted with an explicit format and
                // compared by equality, so only slabs whose stored range matches both ends exactly
                // come back. The text is formatted with the invariant culture. Callers read the
                // columns under the aliases FromBillAmt, ToBillAmt and RateDebitTrans.
                spName = "select tblcdslfees.nfromamount as FromBillAmt, tblcdslfees.ntoamount as ToBillAmt, tblcdslfees.ncdslrate as RateDebitTrans, TBLCDSLFEES.ncdslfeescode as nFeesCode, TBLCDSLFEES.ntransactionno as nTransactionNo from tblcdslfees where nfirmnumber = " + vFirmNumber + " and dfromdate = to_date('" + vDateFrom.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture) + "', 'DD-MM-YYYY') and dtodate = to_date('" + vDateTo.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture) + "', 'DD-MM-YYYY') and ncdslfeescode = " + vFeesCode;
                dbCommand = currentDatabase.GetSqlStringCommand(spName);
                

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }

            catch (Exception ex)
            {

                DALException.SendException(ex);

            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();

            }
        }

        public string SaveIncrementalChargeData(string vICFILENAME,string vICUACT, DateTime vFromDate, DateTime vToDate, int vFirmNumber)
        {
            string strReturnMessage = string.Empty;

            DbCommand dbCommand = null;

            try
            {

                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_cdslcharges");
                // The result output is registered before the inputs and read back by GetResult
                // after ExecuteNonQuery. If an exception occurs and SendException returns, the
                // method returns the empty string it started with.
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vICUACT);
                // Dates go to the procedure as dd/MM/yyyy strings, not date values. In a .NET
                // custom format, '/' becomes the current culture's date separator.
                currentDatabase.AddInParameter(dbCommand, "icfromdate", DbType.String, vFromDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "ictodate", DbType.String, vToDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vICFILENAME);
                // The directory argument is always empty, so only the file name identifies the
                // upload.
                currentDatabase.AddInParameter(dbCommand, "icfiledir", DbType.String, System.String.Empty);

                currentDatabase.ExecuteNonQuery(dbCommand);

                strReturnMessage = DALDatabase.GetResult(currentDatabase, dbCommand);
            }

            catch (Exception ex)
            {

                DALException.SendException(ex);

            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();

            }

            return strReturnMessage;
        }
        #endregion NcdslDidirectory
    }
}
