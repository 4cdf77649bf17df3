/*
 * Queries and saves ISIN-level freeze data for clients through dpcdsl stored procedures. The query
 * passes firm, client BO id, an optional date range and an internal reference number, then reads
 * eight output cursors into the caller's BorrowReader. Freeze and unfreeze are both driven by an
 * import file name. Freeze also sends an action code, and both return the procedure's result
 * string via the SetResult/GetResult pair. Commands are disposed in finally, and exceptions go to
 * DALException.SendException.
 */
using System;

using Model.Masters.Client;
using Model.Authentication;
using BelmeRaAccess;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using TelraVio;
using System.Data.OracleClient;
using Oracle.ManagedDataAccess.Client;

namespace DAL.Masters
{
    sealed public class FreezeClientISINDAL : DALBase
    {
        public FreezeClientISINDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { 
        }

        public void GetFreezeClientISINDetails(FreezeClientISINSC vFreezeClientISINSC,BorrowReader vBorrowReader)
        {
            DbCommand lCommand = null;
            try
            {
                lCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getclientisinfreezed");
                currentDatabase.AddInParameter(lCommand, "infirmnumber", DbType.Int32, (Int32)vFreezeClientISINSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lCommand, "icclientboid", DbType.String, vFreezeClientISINSC.CCLIENTBOID);
                // Null dates bind as null; present dates become dd/MM/yyyy strings, for example
                // "05/03/2024".
                currentDatabase.AddInParameter(lCommand, "icfromdate", DbType.String, vFreezeClientISINSC.DFREEZEINITDATE == null ? null : vFreezeClientISINSC.DFREEZEINITDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lCommand, "ictodate", DbType.String, vFreezeClientISINSC.DUNFREEZEDATE == null ? null : vFreezeClientISINSC.DUNFREEZEDATE.Value.ToString("dd/MM/yyyy"));
                // The reference number is sent as-is, including when it is null.
                currentDatabase.AddInParameter(lCommand, "ICINTERNALREFNO", DbType.String, vFreezeClientISINSC.CFREEZEINTREFNO);
                
                // Eight cursors, two more than the account-level query: ISIN details and client
                // holding. Their names must match the OUT cursors of sp_getclientisinfreezed.
                DALDatabase.AddCursor(currentDatabase, lCommand, "cur_out_freezedetails");
                DALDatabase.AddCursor(currentDatabase, lCommand, "cur_out_freezeisindetails");
                DALDatabase.AddCursor(currentDatabase, lCommand, "cur_out_freezereason");
                DALDatabase.AddCursor(currentDatabase, lCommand, "cur_out_freezefor");
                DALDatabase.AddCursor(currentDatabase, lCommand, "cur_out_activationtype");
                DALDatabase.AddCursor(currentDatabase, lCommand, "cur_out_suboption");
                DALDatabase.AddCursor(currentDatabase, lCommand, "cur_out_initiatedby");
                DALDatabase.AddCursor(currentDatabase, lCommand, "cur_out_clientholding");
                DALDatabase.ExecuteReader(currentDatabase, lCommand, vBorrowReader, true);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lCommand != null)
                {
                    lCommand.Dispose();
                }
            }
        }

        /// <summary>
        /// Both the freeze and the unfreeze save take their ISIN rows from the file named in
        /// CFILENAME, not from individual fields.
        /// </summary>
        public String SaveFreezeClientISINDetails(FreezeClientISINSC vFreezeClientISINSC,String vIUACT)
        {
            string lResult = string.Empty;
            DbCommand lCommand = null;
            try
            {
                lCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientfreezeunfreeze.sp_cdslfreezeisin");
                DALDatabase.SetResult(currentDatabase, lCommand);
                currentDatabase.AddInParameter(lCommand, "infirmnumber", DbType.Int32, (Int32)vFreezeClientISINSC.NFIRMNUMBER);
                // Here the action code is bound as DbType.String, unlike the AnsiString binding
                // used for account-level freezes.
                currentDatabase.AddInParameter(lCommand, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(lCommand, "icimportfilename", DbType.AnsiString, vFreezeClientISINSC.CFILENAME);
                currentDatabase.ExecuteNonQuery(lCommand);
                lResult = DALDatabase.GetResult(currentDatabase, lCommand);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lCommand != null)
                {
                    lCommand.Dispose();
                }
            }
            // Returns string.Empty when execution fails and SendException returns.
            return lResult;
        }


        public String SaveUnFreezeClientISINDetails(FreezeClientISINSC vFreezeClientISINSC)
        {
            string lResult = string.Empty;
            DbCommand lCommand = null;
            try
            {
                // Same shape as the freeze call above, but it sends no action code.
                lCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientfreezeunfreeze.sp_cdslunfreezeisin");
                DALDatabase.SetResult(currentDatabase, lCommand);
                currentDatabase.AddInParameter(lCommand, "infirmnumber", DbType.Int32, (Int32)vFreezeClientISINSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lCommand, "icimportfilename", DbType.AnsiString, vFreezeClientISINSC.CFILENAME);
                currentDatabase.ExecuteNonQuery(lCommand);
                lResult = DALDatabase.GetResult(currentDatabase, lCommand);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lCommand != null)
                {
                    lCommand.Dispose();
                }
            }
            return lResult;
        }
    }
}
