/*
 * Looks up and reinitializes batch numbers for a firm. The lookup chooses between two procedures
 * in package dpcdsl.pk_initbatch by the ICOPTION value, builds a matching parameter list and
 * passes the batchdetails cursor to the caller's BorrowReader. The save checks the
 * REINITBATCHOTHERS role and changes the option "COMMON" to "Common File" on the passed object. It
 * then runs dpcdsl.SP_INITBATCH with both dates as dd/MM/yyyy strings and returns the procedure's
 * reply. Because the save rewrites ICOPTION on the caller's object, a later lookup with the same
 * object no longer takes the common path.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using Model.Authentication;
using Model.Reports;
using Model.Utilities;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DAL.Authentication;

namespace DAL.Utilities
{
    public sealed class ReinitializeBatchNoDAL : DALBase
    {
        public ReinitializeBatchNoDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        public void GetInitBatchDetails(InitializeBatchNoSC vInitializeParam,DALBase.BorrowReader vBorrowReader)
        {
            DbCommand commandWrapper = null;
            try
            {
                string lStoreProcName = string.Empty;
                string lUploadtype = string.Empty;
                lStoreProcName = "dpcdsl.pk_initbatch.sp_individualbatch";
                // Only the exact value "COMMON" picks sp_commonbatch; every other option,
                // including "Common File", runs sp_individualbatch.
                if (vInitializeParam.ICOPTION == "COMMON")
                    lStoreProcName = "dpcdsl.pk_initbatch.sp_commonbatch";
                commandWrapper = currentDatabase.GetStoredProcCommand(lStoreProcName);

                currentDatabase.AddInParameter(commandWrapper, "infirmnumber", DbType.Int32, vInitializeParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(commandWrapper, "inbatchno", DbType.String, vInitializeParam.INBATCHNO);

                // The common procedure gets no option parameter but does get an execution date,
                // and the individual one gets the reverse. For example, "COMMON" sends
                // infirmnumber, inbatchno, iduploaddate and idexecutiondate.
                if (vInitializeParam.ICOPTION != "COMMON")
                    currentDatabase.AddInParameter(commandWrapper, "icoption", DbType.String, vInitializeParam.ICOPTION);

                // A missing issue date is bound as null, so the lookup can run without an upload
                // date.
                currentDatabase.AddInParameter(commandWrapper, "iduploaddate", DbType.String, vInitializeParam.IDDATEOFISSUE == null ? null : vInitializeParam.IDDATEOFISSUE.Value.ToString("dd/MM/yyyy"));

                // On the common path the execution date is read through .Value, so it must be set.
                if (vInitializeParam.ICOPTION == "COMMON")
                    currentDatabase.AddInParameter(commandWrapper, "idexecutiondate", DbType.String, vInitializeParam.IDEXECUTIONDATE.Value.ToString("dd/MM/yyyy"));

                DALDatabase.AddCursor(currentDatabase, commandWrapper, "cur_out_batchdetails");
                DALDatabase.ExecuteReader(currentDatabase, commandWrapper, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (commandWrapper != null) { commandWrapper.Dispose(); }
            }
        }

        public string SaveInitBatchNo(InitializeBatchNoSC vInitializeParam, string vUact)
        {
            DbCommand commandWrapper = null;
            string lResultString = string.Empty;
            try
            {
                string lRetString = new TelraVio.ValidateConnection
                {
                    OraConnection = currentDatabase
                }.checkRoles("REINITBATCHOTHERS", CurrUserObj.LoginName);

                if (lRetString != "OK")
                {
                    DALException.SendMessage(lRetString);
                    // The procedure is not reached when the role check fails. If SendMessage
                    // returns normally, the method gives back "ERROR".
                    return "ERROR";
                }
                string lSupplierId = string.Empty;
                // This changes the caller's object, so after the call its ICOPTION reads "Common
                // File" instead of "COMMON".
                if(vInitializeParam.ICOPTION == "COMMON")
                    vInitializeParam.ICOPTION = "Common File";
                commandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.SP_INITBATCH");
                DALDatabase.SetResult(currentDatabase, commandWrapper);

                currentDatabase.AddInParameter(commandWrapper, "INFIRMNUMBER", DbType.Int32, vInitializeParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(commandWrapper, "IUACT", DbType.String, vUact);
                currentDatabase.AddInParameter(commandWrapper, "ICOPTION", DbType.String, vInitializeParam.ICOPTION);
                // Both nullable dates are read through .Value here, so the issue date and the
                // execution date must both be set before saving.
                currentDatabase.AddInParameter(commandWrapper, "IDDATEOFISSUE", DbType.String, vInitializeParam.IDDATEOFISSUE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(commandWrapper, "INBATCHNO", DbType.String, vInitializeParam.INBATCHNO);
                currentDatabase.AddInParameter(commandWrapper, "IDEXECDATE", DbType.String, vInitializeParam.IDEXECUTIONDATE.Value.ToString("dd/MM/yyyy"));

                currentDatabase.ExecuteNonQuery(commandWrapper);
                // The reply is read after ExecuteNonQuery, once the procedure has filled the
                // result parameter registered by SetResult.
                lResultString = DALDatabase.GetResult(currentDatabase, commandWrapper);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (commandWrapper != null) { commandWrapper.Dispose(); }
            }
            return lResultString;
        }
      
    }
}
