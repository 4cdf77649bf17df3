/*
 * Loads and saves a firm's financial year settings through stored procedures on the inherited
 * currentDatabase. GetFinancialYear binds the firm number and registers one output cursor. It then
 * lets DALDatabase.ExecuteReader pass the rows into the caller's BorrowReader, so the method
 * returns nothing itself. SaveFinancialYear sends the year label and its start and end dates as
 * text, and returns the outcome string read by DALDatabase.GetResult. Exceptions in either method
 * go to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;

namespace DAL.Admin
{
    public sealed class FinancialYearDAL : DALBase
    {
        #region Constructors
        public FinancialYearDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region Methods
        public void GetFinancialYear(int vFirmNumber,BorrowReader vBorrowReader)
        {
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getfinancialyear"))
            {
                try
                {
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                    // The cursor has to be added before ExecuteReader runs, because its rows are
                    // what the BorrowReader is given.
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                    DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }
            }

        }
        public string SaveFinancialYear(CompanyFinancialYearSC vCompFinYear, int vFirmnumber, string vUact)
        {
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_finyear"))
            {

                string vResult = string.Empty;
                try
                {
                    // Paired with GetResult after execution; the returned string comes from that
                    // call.
                    DALDatabase.SetResult(currentDatabase, dbCommand);
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                    currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vUact);
                    currentDatabase.AddInParameter(dbCommand, "icfinancialyear", DbType.String, vCompFinYear.CFINANCIALYEAR);
                    // Dates are sent as strings in day/month/year order, with two-digit day and
                    // month and a four-digit year. InvariantCulture keeps the separator a slash
                    // whatever the thread's culture is.
                    currentDatabase.AddInParameter(dbCommand, "idstartdate", DbType.String, vCompFinYear.DSTARTDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    currentDatabase.AddInParameter(dbCommand, "idenddate", DbType.String, vCompFinYear.DENDDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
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
