/*
 * Handles the margin pledge entry screen in four ways. It loads pledge data and lookup lists,
 * saves a pledge file, fetches a BO's name with holdings, and checks whether a serial number is
 * already used for a firm. The first three go through pk_marginpledge procedures.
 * CheckPRFNoForMargin instead runs a plain counting query against tblcdslmarginpl. Each method
 * creates and disposes its own command. The readers write into the caller's BorrowReader, and the
 * save returns result text.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Authentication;
using Model.Transactions;

namespace DAL.Transactions
{
    public sealed class MarginPledgeDAL : DALBase
    {
        #region MarginePledgeMethod
        public MarginPledgeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Seven output cursors are registered: type and subtype lists, pledge main, details, ISIN,
        /// holding and client UCC. The load flag, pager option, serial number and BO id narrow what
        /// the procedure returns.
        /// </summary>
        public void GetMarginPledgeDetails(MarginPledgeParam vMarginPledgeParam, BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginpledge.sp_getpledgedata");

                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int64, vMarginPledgeParam.FirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "iconformload", DbType.String, vMarginPledgeParam.CONFORMLOAD);
                currentDatabase.AddInParameter(vDbCommand, "icgetonlypager", DbType.String, vMarginPledgeParam.PagerOption);
                currentDatabase.AddInParameter(vDbCommand, "inserialno", DbType.Int64, vMarginPledgeParam.SerialNo);
                currentDatabase.AddInParameter(vDbCommand, "icclientboid", DbType.String, vMarginPledgeParam.ClientBoid);

                AddCursor(currentDatabase, vDbCommand, "cur_out_pledge_type");
                AddCursor(currentDatabase, vDbCommand, "cur_out_pledge_subtype");
                AddCursor(currentDatabase, vDbCommand, "Cur_out_pledge_main");
                AddCursor(currentDatabase, vDbCommand, "Cur_out_pledge_details");
                AddCursor(currentDatabase, vDbCommand, "Cur_out_pledge_isin");
                AddCursor(currentDatabase, vDbCommand, "Cur_out_holding");
                AddCursor(currentDatabase, vDbCommand, "cur_out_clientucc");
                ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);

            }
            catch (Exception Ex)
            {
                SendException(Ex);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Adda New Margin Details
        /// </summary>
        /// <param name="vMarginPledgeParam"></param>
        /// <returns></returns>
        public string SaveMarginPledgeDetails(MarginPledgeParam vMarginPledgeParam)
        {
            // Only the firm number and IFileName reach the procedure. The empty vResult is
            // returned if the exception is passed to SendException and that call returns.
            DbCommand vDbCommand = null;

            string vResult = string.Empty;
            try
            {
                string SpCommand = string.Empty;

                SpCommand = "dpcdsl.pk_marginpledge.sp_marginpledge";

                vDbCommand = currentDatabase.GetStoredProcCommand(SpCommand);

                // SetResult is applied before execution, so GetResult can read the outcome from
                // this command afterwards.
                SetResult(currentDatabase, vDbCommand);

                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int64, vMarginPledgeParam.FirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "icfilename", DbType.String, vMarginPledgeParam.IFileName);

                currentDatabase.ExecuteNonQuery(vDbCommand);
                vResult = GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception Ex)
            {
                SendException(Ex);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            return vResult;
        }

        /// <summary>
        /// This method has no catch block, so any database exception reaches the caller. The
        /// command still gets disposed in finally.
        /// </summary>
        public string MPGetBOName(int vNFirmnumber, string vClientBoid, BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;
            string vResult = string.Empty;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginpledge.sp_getboname");

                SetResult(currentDatabase, vDbCommand);

                currentDatabase.AddInParameter(vDbCommand, "infirmnumber,", DbType.Int32, vNFirmnumber);
                currentDatabase.AddInParameter(vDbCommand, "icclientboid,", DbType.String, vClientBoid);

                AddCursor(currentDatabase, vDbCommand, "cur_out_clientucc");
                AddCursor(currentDatabase, vDbCommand, "cur_out_holding");
                ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);

                currentDatabase.ExecuteNonQuery(vDbCommand);

                // The result is read by the output name ocresult through GetValue, not through
                // GetResult.
                vResult = GetValue(currentDatabase, vDbCommand, "ocresult");
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            return vResult;
        }

        /// <summary>
        /// Returns true when at least one row of tblcdslmarginpl has both this firm number and this
        /// serial number. For example, a count of 2 gives true and a count of 0 gives false.
        /// </summary>
        public bool CheckPRFNoForMargin(int vPRFNo, int vFirmNumber)
        {
            DbCommand vDbCommand = null;
            bool vResult = false;
            // added for firm number
            string SqlStatement = string.Empty;
            try
            {
                // The values go in as bind variables, not by joining strings. The parameters are
                // added in the same order as the placeholders appear. That order matters because
                // Oracle commands bind by position unless BindByName is set.
                SqlStatement = "select count(*) from tblcdslmarginpl where tblcdslmarginpl.nfirmnumber = :infirmnumber and tblcdslmarginpl.nserialno = :inserialno";
                vDbCommand = currentDatabase.GetSqlStringCommand(SqlStatement);
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "inserialno", DbType.Int32, vPRFNo);
                object vValue = currentDatabase.ExecuteScalar(vDbCommand);
                // ExecuteScalar returns Oracle's count as a numeric object, and Convert.ToInt32
                // turns it into an int for the comparison.
                if (Convert.ToInt32(vValue) > 0)
                    vResult = true;
                else
                    vResult = false;

            }
            catch (Exception Ex)
            {
                // If SendException returns, vResult stays false, so a failed query gives the same
                // answer as an unused number.
                SendException(Ex);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            return vResult;
        }
        #endregion //MarginePledgeMethod

    }
}
