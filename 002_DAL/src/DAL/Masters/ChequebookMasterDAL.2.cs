/*
 * Reads and saves bank cheque-book records for a firm through Oracle stored procedures.
 * GetChequebookMaster streams two cursors into the caller's BorrowReader: bank names first, then
 * cheque-book details. SaveChequebookMaster sends one book's account code, book number and
 * cheque-number range together with an action code, and returns the procedure's status text.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Authentication;
using TelraVio;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Masters;
using DAL.Reports;
namespace DAL.Masters
{
    public sealed class ChequebookMasterDAL : DALBase
    {
        public ChequebookMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { 
        }

        
        /// <summary>
        /// Returns nothing, so the caller reads both result sets from vBorrowReader after this
        /// call.
        /// </summary>
        public void GetChequebookMaster(int vFirmnumber, BorrowReader vBorrowReader)
        {
         
            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getbankchequebook");
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int64, vFirmnumber);
                // Unlike the save method, this command gets no SetResult, so no status text is
                // read back and failures show up only through SendException.
                DALDatabase.AddCursor(currentDatabase, dbCmd, "Cur_out_bankname");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "Cur_out_Bankchequedetails");
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader);
                

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
                      
        }
         /// <summary>
         /// Returns the procedure's status string, or string.Empty when an exception is caught;
         /// vUact is passed through unchanged as the action code.
         /// </summary>
         public string SaveChequebookMaster(ChequebookMasterSC vChequebookMaster, string vUact)
        {
            string strResult = string.Empty;
            DbCommand dbCmd = null;
            try
            {
                // This procedure is named without the package prefix used by the read method, so
                // it is resolved directly in the dpcdsl schema.
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_bankchqbookmaster");
                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "Infirmnumber", DbType.Int32, vChequebookMaster.NFIRMNUMBER);


                currentDatabase.AddInParameter(dbCmd, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(dbCmd, "Icaccountcode", DbType.String, vChequebookMaster.CACCOUNTCODE);
                currentDatabase.AddInParameter(dbCmd, "Inbooknumber", DbType.Int32, vChequebookMaster.NBOOKNUMBER);
                currentDatabase.AddInParameter(dbCmd, "Instartcheque", DbType.Int64, vChequebookMaster.NSTARTCHEQUE);
                currentDatabase.AddInParameter(dbCmd, "Inendcheque", DbType.Int64, vChequebookMaster.NENDCHEQUE);

                Analyser.AnalyseParameter(dbCmd, false);
                currentDatabase.ExecuteNonQuery(dbCmd);
                strResult = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
            return strResult;
        }
    }
}
