/*
 * Lists and saves a firm's financial years. GetFinancialYear registers one output cursor and hands
 * the command and the caller's BorrowReader to DALDatabase.ExecuteReader. SaveFinancialYear sends
 * the year label, its start and end dates and an action code to the write procedure and returns
 * the result text from DALDatabase.GetResult. Both dispose the command in finally and route errors
 * to DALException.SendException.
 */
using Model.Admin;
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace DAL.Admin
{
    public sealed class FinancialYearDAL : DALBase
    {
        public FinancialYearDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        public void GetFinancialYear(int vFirmNumber,BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getfinancialyear");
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
        /// Returns an empty string if the catch path is taken; the firm number and action code come
        /// from the arguments, the year itself from the model.
        /// </summary>
        public string SaveFinancialYear(CompanyFinancialYearSC vCompFinYear, int vFirmnumber,string vUact)
        {
            DbCommand lDbCommand = null;
            string lOutResult = string.Empty;

            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_finyear");
                DALDatabase.SetResult(currentDatabase, lDbCommand);

                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(lDbCommand, "iuact", DbType.String, vUact);
                currentDatabase.AddInParameter(lDbCommand, "icfinancialyear", DbType.String, vCompFinYear.CFINANCIALYEAR);
                // Both dates go to the procedure as text in day/month/four-digit-year form rather
                // than as date parameters, so any change to this format string changes the text
                // the procedure receives.
                currentDatabase.AddInParameter(lDbCommand, "idstartdate", DbType.String, vCompFinYear.DSTARTDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(lDbCommand, "idenddate", DbType.String, vCompFinYear.DENDDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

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
