/*
 * Lists and re-initialises batch numbers for a firm in either an individual or a common form,
 * chosen by the ICOPTION value "COMMON". GetInitBatchDetails picks one of two stored procedures
 * with the matching parameter set and streams the batch rows into a BorrowReader. SaveInitBatchNo
 * first checks that the logged-in user holds the re-initialise role. It then runs the save
 * procedure and returns its result text.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.IO;
using System.Data.SqlClient;
using System.Data.Common;
using BelmeRa.Model.Utilities;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;


namespace DAL.Utilities
{
    public sealed class ReinitializeBatchNoDAL : DALBase
    {
        public ReinitializeBatchNoDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }


        public void GetInitBatchDetails(InitializeBatchNoSC vInitializeParam, BorrowReader vBorrowReader)
        {
            DbCommand command = null;

            try
            {
                string vSPName = string.Empty;
                string parCursor = string.Empty;
                // Any ICOPTION other than exactly "COMMON" selects the individual-batch procedure.
                vSPName = "dpcdsl.pk_initbatch.sp_individualbatch";
                if (vInitializeParam.ICOPTION == "COMMON")
                    vSPName = "dpcdsl.pk_initbatch.sp_commonbatch";

                command = currentDatabase.GetStoredProcCommand(vSPName);
              
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int32, vInitializeParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(command, "inbatchno", DbType.String, vInitializeParam.INBATCHNO);
                // The two procedures take different parameters. The individual one gets icoption
                // and the common one gets idexecutiondate instead, and each is added only in its
                // own branch.
                if (vInitializeParam.ICOPTION != "COMMON")
                    currentDatabase.AddInParameter(command, "icoption", DbType.String, vInitializeParam.ICOPTION);
                // A missing issue date is sent as null instead of throwing, and a set one becomes
                // a dd/MM/yyyy string.
                currentDatabase.AddInParameter(command, "iduploaddate", DbType.String, (vInitializeParam.IDDATEOFISSUE == null ? (object)null : vInitializeParam.IDDATEOFISSUE.Value.ToString("dd/MM/yyyy")));
                // In the common case IDEXECUTIONDATE must be set. Calling .Value on an empty date
                // throws, and the exception goes to SendException.
                if (vInitializeParam.ICOPTION == "COMMON")
                    currentDatabase.AddInParameter(command, "idexecutiondate", DbType.String, vInitializeParam.IDEXECUTIONDATE.Value.ToString("dd/MM/yyyy"));

                DALDatabase.AddCursor(currentDatabase, command, "cur_out_batchdetails");

                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader);

            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                if (command != null) command.Dispose();
               
            }

        }


        public string SaveInitBatchNo(InitializeBatchNoSC vInitializeParam, string vUact)
        {
            DbCommand command = null;
           
            string output = string.Empty;
            try
            {
                TelraVio.ValidateConnection vValidateConnection = new TelraVio.ValidateConnection();
                vValidateConnection.OraConnection = currentDatabase;
                // The role check runs on the same connection. Any result other than "OK" is passed
                // to SendMessage, and the method returns "ERROR" without running the save
                // procedure.
                string outputstatus = vValidateConnection.checkRoles("CDSLREINITBATCHOTHERS", CurrUserObj.LoginName, 0);


                if (outputstatus != "OK")
                {
                    DALException.SendMessage(outputstatus);
                    return "ERROR";
                }
                string vFileDirectory = string.Empty;

                // "COMMON" is rewritten to "Common File" for the save procedure. The change is
                // made on the caller's object, so after this call that object no longer holds
                // "COMMON".
                if (vInitializeParam.ICOPTION == "COMMON")
                    vInitializeParam.ICOPTION = "Common File";


                command = currentDatabase.GetStoredProcCommand("dpcdsl.SP_INITBATCH");
                DALDatabase.SetResult(currentDatabase, command);


                currentDatabase.AddInParameter(command, "INFIRMNUMBER", DbType.Int32, vInitializeParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(command, "IUACT", DbType.String, vUact);
                currentDatabase.AddInParameter(command, "ICOPTION", DbType.String, vInitializeParam.ICOPTION);
                // Unlike in the lookup, both dates are required here, and .Value throws if either
                // is empty.
                currentDatabase.AddInParameter(command, "IDDATEOFISSUE", DbType.String, vInitializeParam.IDDATEOFISSUE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "INBATCHNO", DbType.String, vInitializeParam.INBATCHNO);
                currentDatabase.AddInParameter(command, "IDEXECDATE", DbType.String, vInitializeParam.IDEXECUTIONDATE.Value.ToString("dd/MM/yyyy"));
               
                currentDatabase.ExecuteNonQuery(command);

                output = DALDatabase.GetResult(currentDatabase, command);
            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                if (command != null) command.Dispose();
               
            }

            return output;

        }



    }
}
