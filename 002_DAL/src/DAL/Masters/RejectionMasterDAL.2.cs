/*
 * Lists rejection master entries and saves one entry at a time through stored procedures. The list
 * takes no filter and streams one cursor into the caller's BorrowReader. The save sends the firm,
 * an action code, a rejection code and a description, then returns the procedure's result message.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using TelraVio;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;

namespace DAL.Masters
{
    public sealed class RejectionMasterDAL : DALBase
    {
        public RejectionMasterDAL(UserSC vCurrUserObj)  
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// No firm number or other input is bound, so the procedure alone decides which rejection
        /// rows come back.
        /// </summary>
        public void GetRejectionMaster( BorrowReader vBorrowReader)
        {
            DbCommand DALCommand = null;

            try
            {
                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getrejectiondetails");                
                DALDatabase.AddCursor(currentDatabase, DALCommand, "Cur_out_rejectiondetails");
                DALDatabase.ExecuteReader(currentDatabase, DALCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DALCommand != null)
                    DALCommand.Dispose();
            }
           
        }

        public string SaveRejectionMaster(RejectionMasterSC vRejectionMasterSC, string vUact)
        {
            string lMessage = string.Empty;
            DbCommand DALCommand = null;
            try
            {
                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_rejectionmaster");
                // The result slot is registered before the in-parameters and read back only after
                // ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, DALCommand);
                currentDatabase.AddInParameter(DALCommand, "Infirmnumber", System.Data.DbType.Int64, vRejectionMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(DALCommand, "Icuact", System.Data.DbType.String, vUact);
                // The rejection code is sent as an Int64 numeric parameter, the same type as the
                // firm number.
                currentDatabase.AddInParameter(DALCommand, "Inrejectioncode", System.Data.DbType.Int64, vRejectionMasterSC.CREJECTIONCODE);
                currentDatabase.AddInParameter(DALCommand, "Icrejectiondesc", System.Data.DbType.String, vRejectionMasterSC.CREJECTIONDESC);
                currentDatabase.ExecuteNonQuery(DALCommand);

                lMessage = DALDatabase.GetResult(currentDatabase, DALCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DALCommand != null)
                    DALCommand.Dispose();

            }
            // Empty when execution did not reach GetResult.
            return lMessage;
        }

    }
}
