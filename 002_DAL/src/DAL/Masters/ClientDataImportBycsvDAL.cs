/*
 * Imports a firm's client data from a CSV file by calling the Oracle procedure
 * dpcdsl.pk_bodataimport.sp_bodataimport through the DALBase database. The one method first checks
 * that the current login holds the IMPCLIENTDATACSV role. It then passes the import arguments,
 * registers a result cursor and executes with the caller's BorrowReader. Finally it returns the
 * procedure's ocresult message in a list.
 */
using System;

using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using Model.DomainModels;
using Model;



using System.Data.Common;
using Model.Authentication;
using Model.DropDown;
using Model.Masters;
using TelraVio;

namespace DAL.Masters
{
    public sealed class ClientDataImportBycsvDAL : DALBase
    {
        public ClientDataImportBycsvDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
     
        public List<String> GetDataForClientImport(int vFirmNumber, String vIUACT, String vICOpt, String vICFileName,String vICFileDir, BorrowReader vBorrowReader)
        {
            DbCommand Cmd = null;
            List<String> lstReturnValue = new List<String>();
            try
            {
                ValidateConnection ObjConn = new ValidateConnection();
                ObjConn.OraConnection = this.currentDatabase;

                String Mst_IMPCLIENTDATACSV = ObjConn.checkRoles("IMPCLIENTDATACSV", CurrUserObj.LoginName);
                // Any reply other than the exact string "OK" is passed on as the message to
                // DALException.SendMessage.
                if (Mst_IMPCLIENTDATACSV != "OK") DALException.SendMessage(Mst_IMPCLIENTDATACSV);

                Cmd = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodataimport.sp_bodataimport");

                DALDatabase.SetResult(this.currentDatabase, Cmd);

                this.currentDatabase.AddInParameter(Cmd, "NFIRMNUMBER", DbType.Int32, vFirmNumber);
                this.currentDatabase.AddInParameter(Cmd, "IUACT", DbType.String, vIUACT);
                this.currentDatabase.AddInParameter(Cmd, "ICOPTION", DbType.String, vICOpt);
                this.currentDatabase.AddInParameter(Cmd, "FILENAME", DbType.String, vICFileName);
                this.currentDatabase.AddInParameter(Cmd, "FILEDIR", DbType.String, vICFileDir);

                DALDatabase.AddCursor(this.currentDatabase, Cmd, "cur_imp_bodata");
                // The output value ocresult is read only after this call, so it reflects the
                // finished procedure run.
                DALDatabase.ExecuteReader(this.currentDatabase, Cmd, vBorrowReader, true);




                lstReturnValue.Add(DALDatabase.GetValue(this.currentDatabase, Cmd, "ocresult"));

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // Cmd is still null if the role check fails before the command is created, hence
                // the guard.
                if (Cmd != null) Cmd.Dispose();

            }
            return lstReturnValue;
        }

     
    }
}
