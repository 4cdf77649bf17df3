/*
 * Loads and saves restate requests. GetRestatDetails streams two cursors for a request number into
 * the caller's BorrowReader. SaveRestat binds fields from RestateSC, together with firm, action
 * and request number from RestateParamSC, runs sp_restatwpf with ExecuteNonQuery, and returns the
 * result text. Insert calls (action "I") always send transaction 0, and dates travel as formatted
 * text. The command is disposed in finally, and errors go to DALException.SendException.
 */
using System;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL.Transactions
{
    public sealed class RestateDAL : DALBase
    {
        public RestateDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #region Restate
        /// <summary>
        /// Get Restate Details
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vICUACT"></param>
        /// <param name="vRRFNo"></param>
        /// <param name="vBorrowReader"></param>
        public void GetRestatDetails(int vFirmnumber, string vICUACT, string vRRFNo, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                // Reads the request identified by firm and vRRFNo, with vICUACT passed as the
                // action code.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getrestatdetails");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCommand, "icmfrrfnumber", DbType.String, vRRFNo);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_restatdetails");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_restatdata");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                //Rethrow the exception so that the LogFactory can catch the exception
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Save Restat Details
        /// </summary>
        /// <param name="vRestateParamSC"></param>
        /// <param name="vRestateSC"></param>
        /// <returns></returns>
        public string SaveRestat(RestateParamSC vRestateParamSC, RestateSC vRestateSC)
        {
            DbCommand dbCommand = null;
            string Result = null;
            try
            {
                // No cursor is bound, so the save runs with ExecuteNonQuery and reports back only
                // through the result slot.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_restatwpf");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vRestateParamSC.NFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vRestateParamSC.ICUACT);
                currentDatabase.AddInParameter(dbCommand, "icmfrrfnumber", DbType.String, vRestateParamSC.ICRRFNo);
                currentDatabase.AddInParameter(dbCommand, "inrrnnumber", DbType.Int32, vRestateSC.NRRNNUMBER);
                // The entry date goes as dd/MM/yyyy text, using the current culture's separator.
                currentDatabase.AddInParameter(dbCommand, "identrydate", DbType.String, vRestateSC.DENTRYDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "icclientboid", DbType.String, vRestateSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCommand, "icisincode", DbType.String, vRestateSC.CISINCODE);
                // Quantity and amount are bound as Double, so fractional values pass through.
                currentDatabase.AddInParameter(dbCommand, "inquantity", DbType.Double, vRestateSC.NQUANTITY);
                currentDatabase.AddInParameter(dbCommand, "inmfamount", DbType.Double, vRestateSC.NMFAMOUNT);
                currentDatabase.AddInParameter(dbCommand, "icmftype", DbType.String, vRestateSC.CMFTYPE);
                currentDatabase.AddInParameter(dbCommand, "iclockinstatus", DbType.String, vRestateSC.CLOCKINSTATUS);
                currentDatabase.AddInParameter(dbCommand, "icremarks", DbType.String, vRestateSC.CREMARKS);
                currentDatabase.AddInParameter(dbCommand, "icmaker", DbType.String, vRestateSC.CMAKER);
                // An insert ("I") sends transaction 0, and every other action sends NTRANSACTION.
                currentDatabase.AddInParameter(dbCommand, "intransaction", DbType.Int32, ((vRestateParamSC.ICUACT == "I") ? 0 : vRestateSC.NTRANSACTION));
                currentDatabase.AddInParameter(dbCommand, "iclockcode", DbType.String, vRestateSC.CLOCKINCODE);
                // A missing release date is sent as null, and any other value goes as dd/MM/yyyy
                // text. This branch tests the date itself, whereas SaveRemat decides by lock-in
                // status.
                currentDatabase.AddInParameter(dbCommand, "iclockinreasedate", DbType.String, ((vRestateSC.DLOCKINRELEASEDATE == null) ? null : vRestateSC.DLOCKINRELEASEDATE.Value.ToString("dd/MM/yyyy")));
                // The receipt time uses the same fourteen-digit form as SaveRemat: day first, then
                // month and year, then a 24-hour time.
                currentDatabase.AddInParameter(dbCommand, "inddateofreceipt", DbType.String, vRestateSC.DDATEOFRECEIPT.ToString("ddMMyyyyHHmmss"));
                //Added for CTran type
                currentDatabase.AddInParameter(dbCommand, "ctrantype", DbType.String, vRestateSC.CTRANTYPE);
                currentDatabase.AddInParameter(dbCommand, "iCLockinID", DbType.String, vRestateSC.CLockinID);
                currentDatabase.ExecuteNonQuery(dbCommand);
                // The result slot is read after ExecuteNonQuery, once the procedure has filled it.
                Result = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                //Rethrow the exception so that the LogFactory can catch the exception
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            // Result stays null if SendException returns after an error.
            return Result;
        }

        #endregion
    }
}
