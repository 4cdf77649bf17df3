/*
 * Reads and saves a firm's bank cheque book ranges through Oracle stored procedures. The read path
 * binds the firm number, registers two output cursors and hands the results to the caller's
 * BorrowReader. The save path sends one cheque book's account, book number and start and end
 * cheque numbers with an action code, then returns the procedure's message. Both paths pass
 * exceptions to DALException.SendException and dispose their command in finally. No role check
 * runs before either procedure.
 */
#region Using Directives
using System;
using Model.Reports;
using Model.Masters;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
#endregion

namespace DAL.Masters
{
    public sealed class ChequebookMasterDAL : DALBase
    {
        public ChequebookMasterDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        public void GetChequebookMaster(Int32 vFirmnumber, BorrowReader vBorrowReader)
        {
            DbCommand _vGetStoredProc = null;

            try
            {
                _vGetStoredProc = this.currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getbankchequebook");
                // The Int32 firm number is bound as Int64, which widens it without loss.
                this.currentDatabase.AddInParameter(_vGetStoredProc, "infirmnumber", DbType.Int64, vFirmnumber);
                // Cursors are registered in this order: bank names first, then cheque details.
                DALDatabase.AddCursor(currentDatabase, _vGetStoredProc, "Cur_out_bankname");
                DALDatabase.AddCursor(currentDatabase, _vGetStoredProc, "Cur_out_Bankchequedetails");
                DALDatabase.ExecuteReader(currentDatabase, _vGetStoredProc, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (_vGetStoredProc != null)
                    _vGetStoredProc.Dispose();
            }
        }
        /// <summary>
        /// vUact goes to the procedure unchanged as Icuact. The returned message stays empty if
        /// GetResult is not reached.
        /// </summary>
        public string SaveChequebookMaster(ChequebookMasterSC vChequebookMaster, string vUact)
        {
            string _vReturnMessage = string.Empty;
            DbCommand _vExecuteCommand = null;

            try
            {
                _vExecuteCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_bankchqbookmaster");
                // SetResult runs before the inputs are added, and GetResult reads from the same
                // command only after ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, _vExecuteCommand);
                this.currentDatabase.AddInParameter(_vExecuteCommand, "Infirmnumber", DbType.Int32, vChequebookMaster.NFIRMNUMBER);
                this.currentDatabase.AddInParameter(_vExecuteCommand, "Icuact", DbType.String, vUact);
                this.currentDatabase.AddInParameter(_vExecuteCommand, "Icaccountcode", DbType.String, vChequebookMaster.CACCOUNTCODE);
                this.currentDatabase.AddInParameter(_vExecuteCommand, "Inbooknumber", DbType.Int32, vChequebookMaster.NBOOKNUMBER);
                // Cheque numbers are bound as 64-bit values and the book number as 32-bit; nothing
                // here checks that the start is at or below the end.
                this.currentDatabase.AddInParameter(_vExecuteCommand, "Instartcheque", DbType.Int64, vChequebookMaster.NSTARTCHEQUE);
                this.currentDatabase.AddInParameter(_vExecuteCommand, "Inendcheque", DbType.Int64, vChequebookMaster.NENDCHEQUE);
                Analyser.AnalyseParameter(_vExecuteCommand, false);
                currentDatabase.ExecuteNonQuery(_vExecuteCommand);
                _vReturnMessage = DALDatabase.GetResult(currentDatabase, _vExecuteCommand);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (_vExecuteCommand != null)
                    _vExecuteCommand.Dispose();
            }
            return _vReturnMessage;
        }
    }

}
