/*
 * Handles a firm's opening balances for a financial year. GetOpeningBalanceDate returns one date
 * string through an out parameter. GetOpeningBalanceMaster and GetDataForImportOpBalTrans read
 * cursors into a BorrowReader. ImportOpeningBalanceMaster loads balances from a named file, fills
 * a reader and also returns result text. SaveOpeningBalanceMaster sends file, tally and branch
 * details and returns result text. Each method builds its own command on currentDatabase, passes
 * exceptions to DALException.SendException and disposes that command in finally, so no command is
 * shared between calls.
 */
#region Using Directives
using BelmeRa.Model.Masters;
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Authentication;
#endregion

namespace DAL.Masters
{
    public sealed class OpeningBalanceMasterDAL : DALBase
    {
        public OpeningBalanceMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        #region GetOpeningBalanceDate
        public void GetOpeningBalanceDate(int vNFIRMNUMBER, string vCFINALCIALYEAR, out string vOPENINGDATE)
        {
            // Assigned first because an out parameter must have a value on every path. If the call
            // fails and SendException returns, the caller receives an empty string.
            vOPENINGDATE = string.Empty;
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getopeningbalDate");
                // The output is declared as a string of up to 5000 characters, so the date comes
                // back as text and not as a DateTime.
                currentDatabase.AddOutParameter(dbCommand, "odate", DbType.String, 5000);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vNFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icfinancialyear", DbType.String, vCFINALCIALYEAR);
                // ExecuteScalar runs the procedure, and its return value is discarded. The date is
                // taken from the output parameter "odate" on the next line.
                currentDatabase.ExecuteScalar(dbCommand);
                vOPENINGDATE = DALDatabase.GetValue(currentDatabase, dbCommand, "odate");
            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        #endregion

        #region GetOpeningBalanceMaster
        /// <summary>
        /// This Method is used to Get OpeningBalance Master details
        /// </summary>
        /// <param name="vFirmnumber">Holds the constant value of vFirmnumber</param>
        /// <param name="vBranchCode">Holds the string value of BranchCode</param>
        /// <param name="vFinancialyear">Holds the string value of Financialyear</param>
        /// <param name="vBorrowReader">Holds the Borrow IDataReader..</param>
        public void GetOpeningBalanceMaster(Int32 vFirmnumber, String vBranchCode, String vFinancialyear, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getopeningbal");
                // Firm number, branch code and financial year are the only inputs. One cursor of
                // balances comes back through vBorrowReader.
                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "Icbranchcode", DbType.String, vBranchCode);
                currentDatabase.AddInParameter(dbCommand, "Icfinancialyear", DbType.String, vFinancialyear);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_opbal");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        #endregion

        #region ImportOpeningBalanceMaster
        /// <summary>
        /// This Method is used to Get ImportOpeningBalance Master details
        /// </summary>
        /// <param name="vOpeningBalMstrSCParam">Holds the OpeningBalMstrSCParam Value</param>
        /// <param name="vOutResult">Holds the result Value</param>
        /// <param name="vBorrowReader">Holds the Borrow IDataReader.</param>
        public void ImportOpeningBalanceMaster(OpeningBalMstrSCParam vOpeningBalMstrSCParam, out String vOutResult, BorrowReader vBorrowReader)
        {
            // Assigned before the try so the out parameter has a value even when the call fails
            // and SendException returns.
            vOutResult = string.Empty;
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Sp_impopeningbalsl");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int32, vOpeningBalMstrSCParam.NFIRMNUMBER);
                // The start date is sent as text in day/month/year form; for example, day 5 of
                // month 3 becomes "05/03/" followed by the four-digit year. The "/" in the format
                // is replaced by the current culture's date separator, so a culture with another
                // separator changes this text.
                currentDatabase.AddInParameter(dbCommand, "Idstartdate", DbType.String, vOpeningBalMstrSCParam.DStartdate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "Icfinancialyear", DbType.String, vOpeningBalMstrSCParam.CFinancialyear);
                currentDatabase.AddInParameter(dbCommand, "Ictempac", DbType.String, vOpeningBalMstrSCParam.CTEMPACC);
                currentDatabase.AddInParameter(dbCommand, "Icfilename", DbType.String, vOpeningBalMstrSCParam.CFilename);
                // A single space is sent for the file directory instead of
                // vOpeningBalMstrSCParam.CFiledirectory, which SaveOpeningBalanceMaster does send.
                currentDatabase.AddInParameter(dbCommand, "Icfiledirectory", DbType.String, " ");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_opbalance");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
                // The result text is read after ExecuteReader has delivered the Cur_out_opbalance
                // rows, so the caller gets both the rows and the message from one call.
                vOutResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        #endregion

        #region SaveOpeningBalanceMaster
        /// <summary>
        /// This Method is used to Save OpeningBalance Master details.
        /// </summary>
        /// <param name="vOpeningBalMstrSCParam">Holds the OpeningBalMstrSCParam Value</param> 
        public string SaveOpeningBalanceMaster(OpeningBalMstrSCParam vOpeningBalMstrSCParam)
        {
            // Returned as an empty string if the call fails and SendException returns.
            string vResult = String.Empty;
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_openingbalance");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int32, vOpeningBalMstrSCParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "Icfinancialyear", DbType.String, vOpeningBalMstrSCParam.CFinancialyear);
                currentDatabase.AddInParameter(dbCommand, "Icfilename", DbType.String, vOpeningBalMstrSCParam.CFilename);
                // Unlike the import, this call sends the directory taken from the parameter
                // object, together with CTally and CBranchcode.
                currentDatabase.AddInParameter(dbCommand, "Icfiledirectory", DbType.String, vOpeningBalMstrSCParam.CFiledirectory);
                currentDatabase.AddInParameter(dbCommand, "Ictally", DbType.String, vOpeningBalMstrSCParam.CTally);
                // The same "dd/MM/yyyy" text form as the import is used here, but the start date
                // comes near the end of the parameter list instead of second.
                currentDatabase.AddInParameter(dbCommand, "Idstartdate", DbType.String, vOpeningBalMstrSCParam.DStartdate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "Icbranchcode", DbType.String, vOpeningBalMstrSCParam.CBranchcode);
                currentDatabase.ExecuteNonQuery(dbCommand);
                // GetResult is read after ExecuteNonQuery and before the finally block disposes
                // the command.
                vResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return vResult;
        }
        #endregion
        #region GetDataForImportOpBalTrans
        /// <summary>
        /// This Method is used to Get DataForImportOpBalTrans
        /// </summary>
        /// <param name="vFirmNumber">Firm Number</param>
        /// <param name="vBorrowReader">BorrowReader</param>
        public void GetDataForImportOpBalTrans(int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                // Uses the utilities query package, not the masters one. The firm number is the
                // only input, and one cursor comes back.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_gettempacforopbaltran");
                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int32, vFirmNumber);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        #endregion
    }
}
