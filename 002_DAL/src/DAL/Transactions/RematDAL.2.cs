/*
 * Loads and saves remat requests. GetRematDetails streams two cursors for a request form number
 * into the caller's BorrowReader. SaveRemat binds the request fields from RematSC, runs the save
 * procedure, streams its record-detail cursor into the reader, and returns the result text. Dates
 * are sent as formatted strings, and an insert (action code "I") always sends transaction 0. Both
 * methods dispose the command in finally and send errors to DALException.SendException.
 */
using System;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL.Transactions
{
    public sealed class RematDAL : DALBase
    {
        public RematDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #region Remat
        /// <summary>
        /// Get Remat Details
        /// </summary>
        /// <param name="vRematParam"></param>
        /// <param name="vBorrowReader"></param>
        public void GetRematDetails(RematParamSC vRematParam, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                // Reads the request identified by firm and ICReqFormNo, with ICUACT passed through
                // as the action code.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getrematdetails");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vRematParam.NFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vRematParam.ICUACT);
                currentDatabase.AddInParameter(dbCommand, "icrrfnumber", DbType.String, vRematParam.ICReqFormNo);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_rematdetails");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_rematdata");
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
        /// Save the Remat
        /// </summary>
        /// <param name="vRematParam"></param>
        /// <param name="vRematSC"></param>
        /// <param name="vBorrowReader"></param>
        /// <returns></returns>
        public string SaveRemat(RematParamSC vRematParam, RematSC vRematSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string sResult = null;
            try
            {
                // Firm and action code come from vRematParam, and every other request field,
                // including the form number, comes from vRematSC.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_remat");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vRematParam.NFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vRematParam.ICUACT);
                currentDatabase.AddInParameter(dbCommand, "icrrfnumber", DbType.String, vRematSC.CReqFormNo);
                currentDatabase.AddInParameter(dbCommand, "inrrnnumber", DbType.Int32, vRematSC.NRefNo);
                // The entry date goes as dd/MM/yyyy text, using the current culture's separator.
                currentDatabase.AddInParameter(dbCommand, "identrydate", DbType.String, vRematSC.DEntryDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "icclientboid", DbType.String, vRematSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCommand, "icisincode", DbType.String, vRematSC.CISINCode);
                // Quantity is bound as Double, so fractional quantities pass through.
                currentDatabase.AddInParameter(dbCommand, "inquantity", DbType.Double, vRematSC.NQuantity);
                currentDatabase.AddInParameter(dbCommand, "iclockincode", DbType.String, vRematSC.CLockingCode);
                currentDatabase.AddInParameter(dbCommand, "iclockinid", DbType.String, vRematSC.CLockinID);
                // Lock-in status "F" sends a null release date. For any other status
                // DLockinReleaseDate must hold a value, because .Value on an empty nullable throws
                // InvalidOperationException, which the catch block passes on.
                currentDatabase.AddInParameter(dbCommand, "idlockinreleasedate", DbType.String, ((vRematSC.CLockinStatus=="F") ? null:  vRematSC.DLockinReleaseDate.Value.ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(dbCommand, "iclockinremarks", DbType.String, vRematSC.CRemarks);
                currentDatabase.AddInParameter(dbCommand, "ictypeoflot", DbType.String, vRematSC.CLotType);
                currentDatabase.AddInParameter(dbCommand, "iclockinstatus", DbType.String, vRematSC.CLockinStatus);
                // The RRN status is always sent as null from this method.
                currentDatabase.AddInParameter(dbCommand, "icrrnstatus", DbType.String, null);
                // An insert (ICUACT "I") always sends 0 for the transaction number, and every
                // other action sends vRematSC.NTransaction.
                currentDatabase.AddInParameter(dbCommand, "intransaction", DbType.Int32, ((vRematParam.ICUACT == "I") ? 0 : vRematSC.NTransaction));
                currentDatabase.AddInParameter(dbCommand, "inqtycertificateno", DbType.Int32, vRematSC.NQtyCertificateNo);
                currentDatabase.AddInParameter(dbCommand, "incertificateno", DbType.Int32, vRematSC.NCertificateNo);
                // The receipt time goes as fourteen digits: day, month and four-digit year, then
                // hours, minutes and seconds on a 24-hour clock. For example, 9:05:07 in the
                // evening ends with "210507".
                currentDatabase.AddInParameter(dbCommand, "inDateofreceipt", DbType.String, vRematSC.DDATEOFRECEIPT.ToString("ddMMyyyyHHmmss"));
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_recorddetails");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
                // The result is read only after the reader call has run the procedure.
                sResult = DALDatabase.GetResult(currentDatabase, dbCommand);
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
            return sResult;
        }
        #endregion

    }

}
