/*
 * Reads and updates ISIN status data for an LD firm through two procedures in pk_lddatabasequery.
 * GetIsinStatus opens a cursor for the caller's BorrowReader with no role check. SaveIsinStatus
 * checks CDSLACTINACTISINOTHERS for the current login, runs sp_setisinstatus as a non-query and
 * returns the text DALDatabase.GetResult reads back.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;

using BelmeRa.Model.Authentication;
using TelraVio ;

namespace DAL.Utilities
{
    public sealed class IsinStatusDAL : DALBase
    {
        public IsinStatusDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Binds ICLDFIRMNUMBER from vLDFirmNumber and leaves the rows on vBorrowReader; no result
        /// value is registered.
        /// </summary>
        public void GetIsinStatus(int vFirmNumber, string vLDFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand vCmdObj = null;
            try
            {
                vCmdObj = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_getisinstatus");
                currentDatabase.AddInParameter(vCmdObj, "ICLDFIRMNUMBER", System.Data.DbType.String, vLDFirmNumber);
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "cur_out_isindetails out sys_refcursor");
                DALDatabase.ExecuteReader(currentDatabase, vCmdObj, vBorrowReader, true);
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
        }

        /// <summary>
        /// vIsinCode starts as string.Empty, so that is what comes back if the call fails before
        /// GetResult and SendException returns. The input here is named LDFIRMNUMBER, without the
        /// IC prefix that GetIsinStatus uses.
        /// </summary>
        public string SaveIsinStatus(string vLDFirmNumber)
        {
            DbCommand vCmdObj = null;
            string vIsinCode = string.Empty;
            try
            {
                ValidateConnection vValCon = new ValidateConnection();
                vValCon.OraConnection = currentDatabase;
                string vResult = vValCon.checkRoles("CDSLACTINACTISINOTHERS", CurrUserObj.LoginName, 0);
                if (vResult != "OK")
                    DALException.SendMessage(vResult);



                vCmdObj = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_setisinstatus");
                DALDatabase.SetResult(currentDatabase, vCmdObj);
                currentDatabase.AddInParameter(vCmdObj, "LDFIRMNUMBER", System.Data.DbType.String, vLDFirmNumber);
                // ExecuteNonQuery is used because no cursor is registered; the only output read is
                // through GetResult, which pairs with the earlier SetResult.
                currentDatabase.ExecuteNonQuery(vCmdObj);
                vIsinCode = DALDatabase.GetResult(currentDatabase, vCmdObj);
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
            return vIsinCode;
        }
    }
    
   
}
