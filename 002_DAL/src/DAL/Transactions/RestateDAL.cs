/*
 * Reads and saves restatement requests for one firm through Oracle stored procedures in the dpcdsl
 * schema. GetRestatDetails binds the firm, action code and reference number, opens two output
 * cursors and passes the rows to the caller's BorrowReader. SaveRestat sends one request's fields
 * and returns the procedure's result text. Each method builds its own command on the inherited
 * currentDatabase, sends any exception to DALException.SendException and disposes the command in
 * finally, so no state is kept between calls.
 */
using System;
using Model.Authentication;
using Model.Transactions;
using System.Data.Common;
using Model;

namespace DAL.Transactions
{
    public sealed class RestateDAL : DALBase
    {
        public RestateDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        public void GetRestatDetails(int vFirmnumber, string vICUACT, string vRRFNo, BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getrestatdetails");
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", System.Data.DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(dbCmd, "iuact", System.Data.DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCmd, "icmfrrfnumber", System.Data.DbType.String, vRRFNo);

                // Two output cursors are registered, details before data, and the procedure fills
                // both in this one call.
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_restatdetails");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_restatdata");

                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader,true);
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                // Disposal sits in finally so the command is released whether the call succeeds or
                // the catch handles an error.
                if (dbCmd != null) dbCmd.Dispose();
            }
        }

        public string SaveRestat(RestateParamSC vRestateParamSC, RestateSC vRestateSC)
        {
            DbCommand dbCmd = null;
            string vRetVal = null;
            try
            {
                // The result parameter is registered before any input, and GetResult reads it back
                // once the procedure has run.
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_restatwpf");

                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", System.Data.DbType.Int32, vRestateParamSC.NFirmNumber);
                currentDatabase.AddInParameter(dbCmd, "iuact", System.Data.DbType.String, vRestateParamSC.ICUACT);
                currentDatabase.AddInParameter(dbCmd, "icmfrrfnumber", System.Data.DbType.String, vRestateParamSC.ICRRFNo);
                currentDatabase.AddInParameter(dbCmd, "inrrnnumber", System.Data.DbType.Int32, vRestateSC.NRRNNUMBER);
                // The entry date goes as day/month/year text, so its time of day is dropped. For
                // example, day 5 of month 3 becomes "05/03/" followed by the four-digit year when
                // the current culture's date separator is a slash.
                currentDatabase.AddInParameter(dbCmd, "identrydate", System.Data.DbType.String, vRestateSC.DENTRYDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icclientboid", System.Data.DbType.String, vRestateSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCmd, "icisincode", System.Data.DbType.String, vRestateSC.CISINCODE);
                currentDatabase.AddInParameter(dbCmd, "inquantity", System.Data.DbType.Double, vRestateSC.NQUANTITY);
                currentDatabase.AddInParameter(dbCmd, "inmfamount", System.Data.DbType.Double, vRestateSC.NMFAMOUNT);
                currentDatabase.AddInParameter(dbCmd, "icmftype", System.Data.DbType.String, vRestateSC.CMFTYPE);
                currentDatabase.AddInParameter(dbCmd, "iclockinstatus", System.Data.DbType.String, vRestateSC.CLOCKINSTATUS);
                currentDatabase.AddInParameter(dbCmd, "icremarks", System.Data.DbType.String, vRestateSC.CREMARKS);
                currentDatabase.AddInParameter(dbCmd, "icmaker", System.Data.DbType.String, vRestateSC.CMAKER);
                // The transaction number is forced to 0 when ICUACT is "I"; for any other value
                // the stored NTRANSACTION is sent. So an NTRANSACTION of 42 goes as 0 under "I"
                // and as 42 otherwise.
                currentDatabase.AddInParameter(dbCmd, "intransaction", System.Data.DbType.Int32, vRestateParamSC.ICUACT == "I" ? 0 : vRestateSC.NTRANSACTION);
                currentDatabase.AddInParameter(dbCmd, "inlockcode", System.Data.DbType.Int32, vRestateSC.NLOCKINCODE);
                // When there is no release date the parameter gets null instead of a formatted
                // string.
                currentDatabase.AddInParameter(dbCmd, "iclockinreasedate", System.Data.DbType.String, vRestateSC.DLOCKINRELEASEDATE.HasValue? vRestateSC.DLOCKINRELEASEDATE.Value.ToString("dd/MM/yyyy") : null);
                // The receipt time is packed as fourteen digits with no separators: two-digit day,
                // two-digit month, four-digit year, then 24-hour hours, minutes and seconds.
                currentDatabase.AddInParameter(dbCmd, "inddateofreceipt", System.Data.DbType.String, vRestateSC.DDATEOFRECEIPT.ToString("ddMMyyyyHHmmss"));
                currentDatabase.AddInParameter(dbCmd, "ctrantype", System.Data.DbType.String, vRestateSC.CTRANTYPE);

                currentDatabase.ExecuteNonQuery(dbCmd);

                vRetVal = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
            // vRetVal stays null unless GetResult is reached.
            return vRetVal;
        }
    }
}
