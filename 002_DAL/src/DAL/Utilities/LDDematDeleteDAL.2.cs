/*
 * Runs an LD demat delete for one firm or for all firms, returning the procedure's result text and
 * leaving its CUR_OUT_UPDATETRAN cursor with the caller's BorrowReader.
 */
using System;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;

using BelmeRa.Model.Authentication;
using TelraVio;

namespace DAL.Utilities
{
   public sealed class LdDematDeleteDAL : DALBase
    {
       public LdDematDeleteDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
       {
       }

       /// <summary>
       /// A vFirmNumber of 0 picks sp_lddematDeleteAll and any other value picks sp_lddematDelete.
       /// The firm number is bound either way, so 7 runs sp_lddematDelete with INFIRMNUMBER 7,
       /// while 0 reaches the All procedure as INFIRMNUMBER 0.
       /// </summary>
       public String DeleteLDdemat(int vFirmNumber, string vUact, string vFromDate, string vToDate, string vOption, int vSelectedIndex, BorrowReader vBorrowReader)
       {
           DbCommand vCmdObj = null;
           string vResultString = string.Empty;
           try
           {
               if (vFirmNumber == 0)
               {
                   vCmdObj = currentDatabase.GetStoredProcCommand("dpcdsl.sp_lddematDeleteAll");
               }
               else
               {
                   vCmdObj = currentDatabase.GetStoredProcCommand("dpcdsl.sp_lddematDelete");
               }
               DALDatabase.SetResult(currentDatabase, vCmdObj);
               currentDatabase.AddInParameter(vCmdObj, "INFIRMNUMBER", System.Data.DbType.Int32, vFirmNumber);
               currentDatabase.AddInParameter(vCmdObj, "IUACT", System.Data.DbType.String, vUact);
               currentDatabase.AddInParameter(vCmdObj, "IDFROMDATE", System.Data.DbType.String, vFromDate);
               currentDatabase.AddInParameter(vCmdObj, "ITODate", System.Data.DbType.String, vToDate);
               // ICFILEDIRECTORY is a fixed literal rather than a caller argument.
               currentDatabase.AddInParameter(vCmdObj, "ICFILEDIRECTORY", System.Data.DbType.String, "");
               currentDatabase.AddInParameter(vCmdObj, "ICOPTION", System.Data.DbType.String, vOption);
               currentDatabase.AddInParameter(vCmdObj, "ICINDEX", System.Data.DbType.String, vSelectedIndex);
               DALDatabase.AddCursor(currentDatabase, vCmdObj, "CUR_OUT_UPDATETRAN");
               DALDatabase.ExecuteReader(currentDatabase, vCmdObj, vBorrowReader);
               // Read after the reader has been handed to vBorrowReader; the cursor rows and the
               // result text are separate outputs.
               vResultString = DALDatabase.GetResult(currentDatabase, vCmdObj);

           }
           catch (Exception ex)
           {
               DALException.SendException(ex);
          }
           finally
           {
               if (vCmdObj != null)
                   vCmdObj.Dispose();
             }
            // string.Empty if the call failed before GetResult and SendException returned.
            return vResultString;
        }

    }
}
