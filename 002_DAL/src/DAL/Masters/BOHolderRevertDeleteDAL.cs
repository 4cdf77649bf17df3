/*
 * Lists a firm's BO holder deletions that can be reverted, and reverts one client's deletion.
 * GetBOHolderDeletelist streams the candidates' cursor to a borrowed reader.
 * SaveBOHolderRevertlist sends the firm number and client BO ID from the same
 * BOHolderRevertDeleteSC type and returns the procedure's result text.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.Client;
using TelraVio;

namespace DAL.Masters
{
    public class BOHolderRevertDeleteDAL : DALBase
    {
        public BOHolderRevertDeleteDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Only NFIRMNUMBER is read from the argument; the rows reach the caller through
        /// vBorrowReader.
        /// </summary>
        public void GetBOHolderDeletelist(BOHolderRevertDeleteSC vBOHolderRevertDeleteSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand currentCommand = null;

            try
            {
                currentCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientmasterdelete.sp_getrevertclientdetails");
                this.currentDatabase.AddInParameter(currentCommand, "Infirmnumber", DbType.Int32, vBOHolderRevertDeleteSC.NFIRMNUMBER);
                this.currentDatabase.AddCursor(currentCommand, "cur_out_holderdetails");
                this.currentDatabase.ExecuteReader(currentCommand, vBorrowReader, true);
            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }

        }
        /// <summary>
        /// Only NFIRMNUMBER and CCLIENTBOID are read from the argument. SetResult is registered
        /// before the inputs, and GetResult is read only after ExecuteNonQuery. If the call fails
        /// and SendException returns, string.Empty is returned.
        /// </summary>
        public string SaveBOHolderRevertlist(BOHolderRevertDeleteSC vBOHolderRevertDeleteSC)
        {
            DbCommand currentCommand = null;
            string lresult = string.Empty;
            try
            {
                currentCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientmasterdelete.sp_revertclientdetails");
                currentDatabase.SetResult(currentCommand);

                currentDatabase.AddInParameter(currentCommand, "infirmnumber", DbType.Int32, vBOHolderRevertDeleteSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(currentCommand, "icclientboid", DbType.String, vBOHolderRevertDeleteSC.CCLIENTBOID);
                currentDatabase.ExecuteNonQuery(currentCommand);

                lresult = currentDatabase.GetResult(currentCommand);

            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                // currentCommand is still null if GetStoredProcCommand threw, hence the check
                // before Dispose.
                if (currentCommand != null)
                {
                    currentCommand.Dispose();
                }
            }
            return lresult;

        }
    }
}
