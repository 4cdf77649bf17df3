/*
 * Runs a stored procedure that returns client query columns and hands the result to a
 * caller-supplied BorrowReader instead of returning a value. The command is built on
 * currentDatabase with four input parameters and an output cursor, executed through DALDatabase,
 * and disposed in finally whether or not execution succeeds.
 */
using System;
using System.Data;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;
using BelmeRa.Model.Authentication;
using TelraVio;

namespace DAL.Reports
{
	public sealed class ClientFilterDAL : DALBase
	{
		#region Constructor --------------------------------------------------------------------------------------------------------------------
		
		public ClientFilterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
		{
		}

		#endregion -----------------------------------------------------------------------------------------------------------------------------

        public void GetClientFilterColumns(
            int vFirmNumber,  string vQuery1, string vCalledFrom, string vQuery2 ,BorrowReader vBorrowReader)
		{
			DbCommand vDbCommand = null;
			string ex = string.Empty;

			try
			{
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getclientquerycolumns");

                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "lcQuery", DbType.String, vQuery1);
                currentDatabase.AddInParameter(vDbCommand, "icCalledFrom", DbType.String, vCalledFrom);
                // vQuery1 goes to lcQuery and vQuery2 goes to icQuery1; keep this crossed mapping
                // when editing the parameters.
                currentDatabase.AddInParameter(vDbCommand, "icQuery1", DbType.String, vQuery2);                

                // The output cursor is added after the inputs and before execution, so the
                // procedure has a parameter to return its result set through.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_table_1");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);

            }
			catch (Exception ex1)
			{
				// Errors are reported, not rethrown, so the caller cannot tell from the return
				// value whether the reader received any rows.
				DALException.SendException(ex1);
			}
			finally
			{
				if (vDbCommand != null)
					vDbCommand.Dispose();
			}
		}
	}
}
