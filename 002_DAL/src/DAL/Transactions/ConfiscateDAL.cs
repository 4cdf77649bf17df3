/*
 * Wraps three procedures of dpcdsl.pk_pledge for confiscation screens. The two read methods bind
 * their inputs, attach named ref cursors and hand the reader to the caller's BorrowReader,
 * returning nothing themselves. The save sends only an action code and a file name and returns the
 * procedure's result message. Each call creates and disposes its own command on the inherited
 * currentDatabase.
 */
using System;
using System.Data;
using System.Data.Common;
using DAL.Utility;
using Model.Transactions;

namespace DAL.Transactions
{
    public sealed class ConfiscateDAL : DALBase
    {
        public ConfiscateDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj) { }
        /// <summary>
        /// To Retrieve the Table Data for the grid
        /// </summary>
        public void GetConfiscateDetails(ConfiscateParam vConfiscateParam, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vSqlCmd = null;
            try
            {
                // All four ConfiscateParam values are sent as given, with no defaulting here; the
                // rows are available only through vBorrowReader.
                vSqlCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spconfiscatewpf");
                currentDatabase.AddInParameter(vSqlCmd, "infirmnumber", DbType.Int64, vConfiscateParam.NFirmNumber);
                currentDatabase.AddInParameter(vSqlCmd, "icoption", DbType.String, vConfiscateParam.ICoption);
                currentDatabase.AddInParameter(vSqlCmd, "inpledgesequenceno", DbType.Int64, vConfiscateParam.NSequenceNo);
                currentDatabase.AddInParameter(vSqlCmd, "icclientboid", DbType.String, vConfiscateParam.CClientBoid);
                // The cursors are attached by name, and vBorrowReader must expect exactly these
                // four.
                DALDatabase.AddCursor(currentDatabase, vSqlCmd, "cpledgedetails");
                DALDatabase.AddCursor(currentDatabase, vSqlCmd, "CpledgeType");
                DALDatabase.AddCursor(currentDatabase, vSqlCmd, "CpledgesubType");
                DALDatabase.AddCursor(currentDatabase, vSqlCmd, "addconfiscate");
                DALDatabase.ExecuteReader(currentDatabase, vSqlCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vSqlCmd != null) vSqlCmd.Dispose();
            }
        }
        /// <summary>
        /// Geting Table Columns Into Edit Window.
        /// </summary>
        public void GetConfiscateEditDetails(ConfiscateParam vConfiscateParam, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vSqlCmd = null;

            try
            {

                // Unlike GetConfiscateDetails, the firm number is the only input this procedure
                // receives.
                vSqlCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spconfiscateeditsl");
                currentDatabase.AddInParameter(vSqlCmd, "infirmnumber", DbType.Int64, vConfiscateParam.NFirmNumber);
                DALDatabase.AddCursor(currentDatabase, vSqlCmd, "cur_out_confiscate_details");
                DALDatabase.AddCursor(currentDatabase, vSqlCmd, "cur_out_pledgecode");
                DALDatabase.AddCursor(currentDatabase, vSqlCmd, "cur_out_pledgesubcode");

                DALDatabase.ExecuteReader(currentDatabase, vSqlCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vSqlCmd != null) vSqlCmd.Dispose();
            }
        }
        /// <summary>
        /// to Inserting,Updating and Deleting of the Table Column
        /// </summary>
        public string SaveConfiscateDetails(ConfiscateParam vConfiscateParam, string vUact)
        {

            DbCommand vSqlCmd = null;
            string strMsg = string.Empty;
            try
            {
                // The save carries no pledge fields: icuact and CFilename are the only caller
                // values, and icfiledir is always a single space.
                vSqlCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spconfiscatedetailswpf");
                // SetResult comes before the parameters; GetResult after ExecuteNonQuery yields
                // the returned message.
                DALDatabase.SetResult(currentDatabase, vSqlCmd);
                currentDatabase.AddInParameter(vSqlCmd, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(vSqlCmd, "Icfilename", DbType.String, vConfiscateParam.CFilename);
                currentDatabase.AddInParameter(vSqlCmd, "icfiledir", DbType.String, " ");
                currentDatabase.ExecuteNonQuery(vSqlCmd);
                strMsg = DALDatabase.GetResult(currentDatabase, vSqlCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vSqlCmd != null) vSqlCmd.Dispose();
            }
            // Empty when a failure was passed to SendException and it returned.
            return strMsg;
        }
    }
}
