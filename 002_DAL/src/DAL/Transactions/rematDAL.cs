/*
 * Reads and saves rematerialisation requests for a firm. GetRematDetails looks up one request by
 * its form number and returns details and data cursors. SaveRemat sends the full request,
 * including lock-in and certificate fields, to dpcdsl.sp_remat, which returns the affected record
 * through a cursor and a status through the result parameter. vRematParam supplies the firm and
 * the action code; vRematSC supplies the request itself.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

using Model.Transactions;
using TelraVio;
using Model;

namespace DAL.Transactions

{
    public sealed class RematDAL : DALBase
    {
        public RematDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// The action code ICUACT and the request form number are passed as text, and both cursors
        /// are streamed into vBorrowReader.
        /// </summary>
        public void GetRematDetails(Model.Transactions.RematParamSC vRematParam, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {

                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getrematdetails");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vRematParam.NFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vRematParam.ICUACT);
                currentDatabase.AddInParameter(dbCommand, "icrrfnumber", DbType.String, vRematParam.ICReqFormNo);

                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_rematdetails");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_rematdata");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception vEx)
            {
                DAL.DALException.SendException(vEx);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Returns the procedure's result string, or null if it was never read. The record cursor
        /// is streamed into vBorrowReader before the result is read.
        /// </summary>
        public string SaveRemat(RematParamSC vRematParam, RematSC vRematSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string cResult = null;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_remat");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vRematParam.NFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vRematParam.ICUACT);
                currentDatabase.AddInParameter(dbCommand, "icrrfnumber", DbType.String, vRematSC.CReqFormNo);
                currentDatabase.AddInParameter(dbCommand, "inrrnnumber", DbType.Int32, vRematSC.NRefNo);
                currentDatabase.AddInParameter(dbCommand, "identrydate", DbType.String, vRematSC.DEntryDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "icclientboid", DbType.String, vRematSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCommand, "icisincode", DbType.String, vRematSC.CISINCode);
                currentDatabase.AddInParameter(dbCommand, "inquantity", DbType.Double, vRematSC.NQuantity);
                currentDatabase.AddInParameter(dbCommand, "inlockincode", DbType.Int32, vRematSC.NLockingCode);
                currentDatabase.AddInParameter(dbCommand, "iclockinid", DbType.String, vRematSC.CLockinID);
                // When the lock-in status is F, the release date is sent as null. For any other
                // status DLockinReleaseDate must have a value, because .Value on an empty nullable
                // throws InvalidOperationException.
                currentDatabase.AddInParameter(dbCommand, "idlockinreleasedate", DbType.String, (vRematSC.CLockinStatus == "F" ? null : vRematSC.DLockinReleaseDate.Value.ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(dbCommand, "iclockinremarks", DbType.String, vRematSC.CRemarks);
                currentDatabase.AddInParameter(dbCommand, "ictypeoflot", DbType.String, vRematSC.CLotType);
                currentDatabase.AddInParameter(dbCommand, "iclockinstatus", DbType.String, vRematSC.CLockinStatus);
                // The RRN status is always sent as null.
                currentDatabase.AddInParameter(dbCommand, "icrrnstatus", DbType.String, null);
                currentDatabase.AddInParameter(dbCommand, "intransaction", DbType.Int32, (vRematParam.ICUACT == "I" ? 0 : vRematSC.NTransaction));
                currentDatabase.AddInParameter(dbCommand, "inqtycertificateno", DbType.Int32, vRematSC.NQtyCertificateNo);
                currentDatabase.AddInParameter(dbCommand, "incertificateno", DbType.Int32, vRematSC.NCertificateNo);
                // The receipt date includes the time. It is sent as fourteen digits with no
                // separators: day, month, four-digit year, then 24-hour hours, minutes and
                // seconds. The entry date instead uses dd/MM/yyyy.
                currentDatabase.AddInParameter(dbCommand, "inDateofreceipt", DbType.String, vRematSC.DDATEOFRECEIPT.ToString("ddMMyyyyHHmmss"));
                   
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_recorddetails");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);

                cResult = DALDatabase.GetResult(currentDatabase, dbCommand);

            }
            catch (Exception vEx)
            {
                DAL.DALException.SendException(vEx);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return cResult;
        }
    }
}
