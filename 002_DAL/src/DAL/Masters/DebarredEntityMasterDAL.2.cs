/*
 * Reads, saves and imports debarred entity records for a firm through stored procedures on the
 * per-user currentDatabase from DALBase. GetDebarredEntityMaster passes one cursor to the caller's
 * BorrowReader. SaveDebarredEntityMaster converts and binds one record, then returns the
 * procedure's result text. ImportDebarred processes a named import file and reports its outcome
 * through a ref string. Each method builds and disposes its own command, and failures go to
 * DALException.SendException.
 */
#region USING DIRECTIVES
using System;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
#endregion

namespace DAL.Masters
{
    public sealed class DebarredEntityMasterDAL : DALBase
    {
        #region   CONSTRUCTORS

        public DebarredEntityMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Get
        public void GetDebarredEntityMaster(int vFirmNumber, BorrowReader vBorrowReader)
        {
            System.Data.Common.DbCommand cmdGet = null;

            try
            {
                cmdGet = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_debarredmaster");
                // The firm number, bound as Int64, is the procedure's only input.
                currentDatabase.AddInParameter(cmdGet, "Infirmnumber", DbType.Int64, vFirmNumber);

                DALDatabase.AddCursor(currentDatabase, cmdGet, "Cur_out_debarred");

                DALDatabase.ExecuteReader(currentDatabase, cmdGet, vBorrowReader);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdGet != null)
                    cmdGet.Dispose();
            }
        }

        #endregion

        public string SaveDebarredEntityMaster(DebarredEntityMasterSC vDebarredEntityMasterSC,string vUact)
        {
            System.Data.Common.DbCommand cmdSave = null;
            string vResult = string.Empty;
            
            try
            {
                cmdSave = currentDatabase.GetStoredProcCommand("dpcdsl.SP_debarredmaster");
                DALDatabase.SetResult(currentDatabase, cmdSave);

                // Text fields pass through unchanged, while the pin code and both dates are
                // converted below. A failed conversion lands in the catch before the procedure
                // runs.
                currentDatabase.AddInParameter(cmdSave, "Infirmnumber", DbType.Int64, vDebarredEntityMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmdSave, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(cmdSave, "Icaccountname", DbType.String, vDebarredEntityMasterSC.CACCOUNTNAME);
                currentDatabase.AddInParameter(cmdSave, "Icpannumber", DbType.String, vDebarredEntityMasterSC.CPANNUMBER);
                currentDatabase.AddInParameter(cmdSave, "Icaddress1", DbType.String, vDebarredEntityMasterSC.CADDRESS1);
                currentDatabase.AddInParameter(cmdSave, "Icaddress2", DbType.String, vDebarredEntityMasterSC.CADDRESS2);
                currentDatabase.AddInParameter(cmdSave, "Icaddress3", DbType.String, vDebarredEntityMasterSC.CADDRESS3);
                currentDatabase.AddInParameter(cmdSave, "Iccity", DbType.String, vDebarredEntityMasterSC.CCITY);
                // Convert.ToInt64 turns a null pin code into 0, but throws on text that is not a
                // whole number in the Int64 range, such as 400 001 with a space.
                currentDatabase.AddInParameter(cmdSave, "Inpincode", DbType.Int64, Convert.ToInt64(vDebarredEntityMasterSC.CPINCODE));
                currentDatabase.AddInParameter(cmdSave, "Ictelephone1", DbType.String, vDebarredEntityMasterSC.CTELEPHONE1);
                currentDatabase.AddInParameter(cmdSave, "Ictelephone2", DbType.String, vDebarredEntityMasterSC.CTELEPHONE2);
                // Both dates must have values, because .Value on an empty nullable throws
                // InvalidOperationException. Set values are formatted as dd/MM/yyyy, with the
                // slash taken from the current culture's date separator.
                currentDatabase.AddInParameter(cmdSave, "Idstartdate", DbType.String, vDebarredEntityMasterSC.DSTARTDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmdSave, "Idenddate", DbType.String, vDebarredEntityMasterSC.DENDDATE.Value.ToString("dd/MM/yyyy"));

                currentDatabase.ExecuteNonQuery(cmdSave);

                vResult = DALDatabase.GetResult(currentDatabase, cmdSave);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdSave != null)
                    cmdSave.Dispose();
            }


            return vResult;
        }

        #region Import Debarred
        /// <summary>
        /// StrResult is written only after the reader has run; if anything fails earlier, the
        /// caller's value is left as it was passed in.
        /// </summary>
        public void ImportDebarred(DebarredEntityMasterSC vDebarredEntityMasterSC, ref string StrResult, BorrowReader vBorrowReader)
        {
            System.Data.Common.DbCommand cmdGet = null;

            try
            {
                cmdGet = currentDatabase.GetStoredProcCommand("pk_executequerymasters.sp_debarredimport");

                // The ocresult output is declared directly here as a 500-character ANSI string,
                // rather than through DALDatabase.SetResult as the save method does. It is read
                // back by name after execution.
                currentDatabase.AddOutParameter(cmdGet, "ocresult", DbType.AnsiString, 500);

                currentDatabase.AddInParameter(cmdGet, "infirmnumber", DbType.Int32,
                vDebarredEntityMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmdGet, "icimportfile", DbType.String, vDebarredEntityMasterSC.icimportfilename);
                DALDatabase.AddCursor(currentDatabase, cmdGet, "cur_out_table_1");
                DALDatabase.ExecuteReader(currentDatabase, cmdGet, vBorrowReader);

                // Convert.ToString turns a null or DBNull output value into an empty string rather
                // than throwing.
                StrResult = Convert.ToString(currentDatabase.GetParameterValue(cmdGet, "ocresult"));
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdGet != null)
                    cmdGet.Dispose();
            }
        }
        #endregion
    }
}
