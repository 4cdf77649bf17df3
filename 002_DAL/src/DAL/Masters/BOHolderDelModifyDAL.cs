/*
 * Fetches, for one firm, the BO holder list returned by the revert-client-details procedure, and
 * hands its single output cursor to a borrowed reader.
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
    public class BOHolderDelModifyDAL : DALBase
    {
        public BOHolderDelModifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Only NFIRMNUMBER is read from vBOHolderRevertDeleteSC. The call matches
        /// BOHolderRevertDeleteDAL.GetBOHolderDeletelist parameter for parameter, and the command
        /// is disposed in finally whether or not the call fails.
        /// </summary>
        public void GetBOHolderDeletelist(BOHolderDelModifySC vBOHolderRevertDeleteSC, DALBase.BorrowReader vBorrowReader)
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
    }
}
