/*
 * Reads and writes the inward/outward register for a firm. GetDataForInwardOutward delegates the
 * read to an InwardOutwardLanrorex object bound to the current database. It returns that object's
 * DataTable only when the status comes back exactly "OK", and null otherwise or on any exception.
 * SaveInwardOutwardRegister maps every field of the register object onto a stored procedure call
 * with an action code, executes it and returns the procedure's result text.
 */
using System;
using TelraVio;
using System.Data;
using DAL;
using BelmeRa.Model.Authentication;
using Oracle.ManagedDataAccess.Client;
using System.Data.Common;
using BelmeRa.Model.Transactions;

namespace BelmeRa.DAL.Transactions
{
    public sealed class InwardOutwardRegisterDAL : DALBase
    {
         public InwardOutwardRegisterDAL(UserSC vCurrUserObj)
             : base(vCurrUserObj)
         {
         }
         public DataTable GetDataForInwardOutward(long vFirmnumber, DateTime vIODate)
         {
             String vResult = "";
             try
             {
                 // The helper is given this class's currentDatabase before the call, so its read
                 // runs against the same database object as the save below.
                 InwardOutwardLanrorex oObj = new InwardOutwardLanrorex();
                 oObj.OraConnection = currentDatabase;
                 DataTable oTable = oObj.GetDataForInwardOutward(vFirmnumber, vIODate, ref vResult, true);
                 // This requires the whole trimmed status to equal "OK", whereas the financial
                 // status report checks only a two-character prefix. So " OK " passes, but "OK
                 // done" returns null.
                 if (vResult.Trim() != "OK")
                 {
                     return null;
                 }
                 return oTable;
             }
             catch (Exception ex)
             {
                 DALException.SendException(ex);
                 // Null is returned for exceptions as well as for a non-OK status. Callers cannot
                 // tell the two cases apart from the return value.
                 return null;
             }
         }
         public string SaveInwardOutwardRegister(InwardOutwardRegisterSC vInwardOutwardRegisterSC ,string vIUAct)
         {
             DbCommand oCmd = null;
             string vResult = string.Empty;
             try
             {
                 // This procedure is called at schema level rather than through a package like the
                 // other saves.
                 oCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_inwardoutwardreg");
                 DALDatabase.SetResult(currentDatabase, oCmd);
                 currentDatabase.AddInParameter(oCmd, "iNfirmnumber", DbType.Int32, vInwardOutwardRegisterSC.NFIRMNUMBER);
                 // vIUAct is passed straight through as the action code. Its accepted values are
                 // decided by callers and the procedure.
                 currentDatabase.AddInParameter(oCmd, "iuact", DbType.String, vIUAct);
                 // Dates go as DbType.DateTime values here, not as the "dd/MM/yyyy" strings the
                 // report and invoice queries use. So no culture formatting applies.
                 currentDatabase.AddInParameter(oCmd, "iDiodate", DbType.DateTime, vInwardOutwardRegisterSC.DDATE);
                 // The row identifier is sent as a string, taken unchanged from the register
                 // object.
                 currentDatabase.AddInParameter(oCmd, "iROWID", DbType.String, vInwardOutwardRegisterSC.ROWID);                 
                 currentDatabase.AddInParameter(oCmd, "iCinwardoutward", DbType.String, vInwardOutwardRegisterSC.CINOUTCBO);
                 currentDatabase.AddInParameter(oCmd, "iCioreceivedfrom", DbType.String, vInwardOutwardRegisterSC.CRECEIVEDFROM);
                 currentDatabase.AddInParameter(oCmd, "iCiodpid", DbType.String, vInwardOutwardRegisterSC.CDPID);
                 currentDatabase.AddInParameter(oCmd, "iCioname", DbType.String, vInwardOutwardRegisterSC.CNAME);
                 currentDatabase.AddInParameter(oCmd, "iCioparticulars", DbType.String, vInwardOutwardRegisterSC.CPARTICULAR);
                 currentDatabase.AddInParameter(oCmd, "iCiodescription", DbType.String, vInwardOutwardRegisterSC.CDESCRIPTION);
                 currentDatabase.AddInParameter(oCmd, "iCiodrfdrnnumber", DbType.String, vInwardOutwardRegisterSC.CDRFDRNNUMBER);
                 // The quantity and certificate count are sent as 32-bit integers.
                 currentDatabase.AddInParameter(oCmd, "iNioquantity", DbType.Int32, vInwardOutwardRegisterSC.NQUANTITY);
                 currentDatabase.AddInParameter(oCmd, "iNionoofcertificate", DbType.Int32, vInwardOutwardRegisterSC.NNOOFCERTIFICATE);
                 currentDatabase.AddInParameter(oCmd, "iCiosignature", DbType.String, vInwardOutwardRegisterSC.CSIGNATURE);
                 currentDatabase.AddInParameter(oCmd, "iCioactiontaken", DbType.String, vInwardOutwardRegisterSC.CACTIONTAKEN);
                 currentDatabase.AddInParameter(oCmd, "iCioreasonforpending", DbType.String, vInwardOutwardRegisterSC.CREASONFORPENDING);
                 currentDatabase.AddInParameter(oCmd, "iCioremarks", DbType.String, vInwardOutwardRegisterSC.CREMARKS);
                 currentDatabase.AddInParameter(oCmd, "iCioremarks1", DbType.String, vInwardOutwardRegisterSC.CREMARKS1);
                 currentDatabase.AddInParameter(oCmd, "iCiodestination   ", DbType.String, vInwardOutwardRegisterSC.CDESTINATION);
                 currentDatabase.AddInParameter(oCmd, "iCiocity", DbType.String, vInwardOutwardRegisterSC.CCITY);
                 currentDatabase.AddInParameter(oCmd, "iCiopincode", DbType.String, vInwardOutwardRegisterSC.CPINCODE);
                 currentDatabase.AddInParameter(oCmd, "iCiothrough", DbType.String, vInwardOutwardRegisterSC.CTHROUGH);
                 currentDatabase.AddInParameter(oCmd, "iCiowaybillnumber", DbType.String, vInwardOutwardRegisterSC.CWAYBILLNO);
                 // The return-to-origin date is also bound as a DateTime rather than a formatted
                 // string.
                 currentDatabase.AddInParameter(oCmd, "iDiortodate", DbType.DateTime, vInwardOutwardRegisterSC.DRTODATE);
                 currentDatabase.AddInParameter(oCmd, "iCiortoreason", DbType.String, vInwardOutwardRegisterSC.CRTOREASON);
                 currentDatabase.AddInParameter(oCmd, "iCioresenddetails", DbType.String, vInwardOutwardRegisterSC.CRESENDDETAILS);
                 currentDatabase.AddInParameter(oCmd, "iCiotradingcode", DbType.String, vInwardOutwardRegisterSC.CTRADINGCODE);
                 currentDatabase.ExecuteNonQuery(oCmd);
                 // The result is read only after execution. It stays empty when a failure is
                 // handed to SendException and that returns.
                 vResult = DALDatabase.GetResult(currentDatabase, oCmd);

             }
             catch (Exception ex)
             {
                 DALException.SendException(ex);
             }
             finally
             {
                 if (oCmd != null)
                     oCmd.Dispose();
             }
             return vResult;
         }
    }
}
