/*
 * Reads and saves pledge-release accept/reject data through stored procedures in the
 * dpcdsl.Pk_pledge package. GetUnPledgeAcceptRejectDetails sends the firm number, option, sequence
 * number and client BOID to Spunpledgewpf, registers four output cursors and hands the reader to
 * the caller's BorrowReader instead of returning rows. SaveUnPledgeAcceptRejectDetails sends an
 * action code and a file name to spunpledgeaccept and returns the procedure's result string. Both
 * methods build the command on the inherited currentDatabase, pass any exception to
 * DALException.SendException and dispose the command in finally.
 */
using System;
using System.Data;
using System.Data.Common;

using Model;
using Model.Transactions;
using Model.Authentication;

namespace DAL.Transactions
{
    /// <summary>
    /// Summary description for UnPledgeAcceptRejectDAL.
    /// </summary>
    public sealed class UnPledgeAcceptRejectDAL : DALBase
    {
        public UnPledgeAcceptRejectDAL(UserSC vCurrUserObj)	: base(vCurrUserObj)
        {
        }

        public void GetUnPledgeAcceptRejectDetails(Model.Transactions.UnPledgeParam vUnPledgeParam, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;

            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_pledge.Spunpledgewpf");

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int64, vUnPledgeParam.NFirmNumber);
                currentDatabase.AddInParameter(dbCmd, "icoption", DbType.String, vUnPledgeParam.ICoption);
                currentDatabase.AddInParameter(dbCmd, "Insequenceno", DbType.Int64, vUnPledgeParam.NSequenceNo);
                currentDatabase.AddInParameter(dbCmd, "Icclientboid", DbType.String, vUnPledgeParam.CClientBoid);

                // The four cursors are registered after all inputs and in this order, so the
                // reader receives Cpledgedetails first and cur_out_addunpledge last.
                DALDatabase.AddCursor(currentDatabase, dbCmd, "Cpledgedetails");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "CpledgeType");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "CpledgesubType");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_addunpledge");


                // GetUnPledgeDetails calls the same procedure with the same inputs and cursors;
                // the only difference is that it passes true as a fourth argument here.
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // The null check covers a failure inside GetStoredProcCommand, where there is no
                // command to dispose.
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
        }

        public string SaveUnPledgeAcceptRejectDetails(Model.Transactions.UnPledgeParam vUnPledgeParam, string vUact)
        {
            DbCommand dbCmd = null;
            string result = string.Empty;

            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_pledge.spunpledgeaccept");
                // SetResult is registered on the command before execution so that GetResult can
                // read the procedure's outcome after ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(dbCmd, "Icfilename", DbType.String, vUnPledgeParam.CFilename);
                currentDatabase.AddInParameter(dbCmd, "Icfiledirectory", DbType.String, " ");
                currentDatabase.ExecuteNonQuery(dbCmd);

                result = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }

            // If SendException returns instead of throwing, result still holds string.Empty at
            // this point.
            return result;
        }
    }
}
