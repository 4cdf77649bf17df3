/*
 * Loads and saves pledge-release entries through the dpcdsl Pk_pledge package. GetUnPledgeDetails
 * calls Spunpledgewpf with the same four inputs and four cursors as the accept/reject loader and
 * passes the reader to the supplied BorrowReader. SaveUnPledgeDetails sends the action code and
 * file name to spunpledgedetailswpf and returns its result string. Each method creates its command
 * on currentDatabase, sends failures to DALException.SendException and disposes the command in
 * finally.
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
    /// Summary description for UnPledgeDAL.
    /// </summary>
    public sealed class UnPledgeDAL : DALBase
    {
        public UnPledgeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetUnPledgeDetails(Model.Transactions.UnPledgeParam vUnPledgeParam, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;

            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_pledge.Spunpledgewpf");

                // The firm number and sequence number are bound as Int64, and the option and
                // client BOID as strings.
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int64, vUnPledgeParam.NFirmNumber);
                currentDatabase.AddInParameter(dbCmd, "icoption", DbType.String, vUnPledgeParam.ICoption);
                currentDatabase.AddInParameter(dbCmd, "Insequenceno", DbType.Int64, vUnPledgeParam.NSequenceNo);
                currentDatabase.AddInParameter(dbCmd, "Icclientboid", DbType.String, vUnPledgeParam.CClientBoid);

                DALDatabase.AddCursor(currentDatabase, dbCmd, "Cpledgedetails");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "CpledgeType");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "CpledgesubType");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_addunpledge");


                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);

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
        }

        public string SaveUnPledgeDetails(Model.Transactions.UnPledgeParam vUnPledgeParam, string vUact)
        {
            DbCommand dbCmd = null;
            string result = string.Empty;

            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_Pledge.spunpledgedetailswpf");
                // SetResult comes before the inputs and the execution, and GetResult reads back
                // what it registered.
                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(dbCmd, "Icfilename", DbType.String,vUnPledgeParam.CFilename);
                // Only CFilename is taken from vUnPledgeParam, and the directory is always a
                // single space.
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

            // If the call failed and SendException did not throw, the method returns string.Empty.
            return result;
        }
    }
}
