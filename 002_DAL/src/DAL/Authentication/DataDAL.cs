/*
 * Data access for the reference data a signed-in user loads once, and for the check of a second
 * database that a query is run on.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Authentication;

namespace DAL.Authentication
{
    public sealed class DataDAL : DALBase
    {
        public DataDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        /// <summary>
        /// Nine cursors in this order: branches, families, exchanges, companies, instruction types,
        /// groups, the drop-down source, report settings and LD/FTP settings. A branch login first
        /// needs the branch licence of TelraVio's CheckBranchAccess; without it the result is null.
        /// </summary>
        public DataSet GetGlobalData(int vFirmNumber, string vFinancialyear, bool vIsBranchLogin, string vUserName, string cmultidp)
        {
            DbCommand cmd = null;
            DataSet ds = null;
            try
            {
                if (vIsBranchLogin)
                {
                    TelraVio.ValidateConnection branchChk = new TelraVio.ValidateConnection();
                    branchChk.OraConnection = currentDatabase;
                    string errorMessage = string.Empty;
                    string branchAccess = branchChk.CheckBranchAccess(vFirmNumber, (int)CurrUserObj.NDPID, "Branch", vUserName, vFinancialyear, ref errorMessage);
                    // "25~" and "26~" are the refusals CheckBranchAccess answers a branch check with.
                    if (branchAccess.StartsWith("25~") || branchAccess.StartsWith("26~"))
                        return null;
                }

                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getglobaldata");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "icfinancialyear", DbType.String, vFinancialyear);
                currentDatabase.AddInParameter(cmd, "icbranchlogin", DbType.String, vIsBranchLogin ? "Y" : "N");
                currentDatabase.AddInParameter(cmd, "icuser", DbType.String, vUserName);
                currentDatabase.AddInParameter(cmd, "icmultidp", DbType.String, cmultidp);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_branch");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_family");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_exchange");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_company");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_instructiontype");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_group");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_combo");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_reportsetting");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_ldftpsetting");
                ds = currentDatabase.ExecuteDataSet(cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return ds;
        }

        /// <summary>
        /// Runs lcquery once the database that lcdatahandler names has been reached, and returns its
        /// first value. A failure comes back as "~" followed by the error.
        /// </summary>
        public string checkdigiConnection(string lcquery, string lcdatahandler)
        {
            TelraVio.ValidateConnection connectionChk = new TelraVio.ValidateConnection();
            connectionChk.OraConnection = currentDatabase;
            string errorMessage = string.Empty;
            string result = connectionChk.DigitalConnection(lcquery, lcdatahandler, ref errorMessage);
            if (errorMessage != string.Empty)
                return "~" + errorMessage;
            return result;
        }

        /// <summary>
        /// Checks that the firm's back-office (LD) database for the financial-year key lcFinYear can
        /// be reached; "OK" when it can. A failure comes back as "~" followed by the error.
        /// </summary>
        public string checkLdConnection(int lnFirmnumber, string lcFinYear)
        {
            TelraVio.ValidateConnection connectionChk = new TelraVio.ValidateConnection();
            connectionChk.OraConnection = currentDatabase;
            string errorMessage = string.Empty;
            string result = connectionChk.LdConnection(lnFirmnumber, lcFinYear, ref errorMessage);
            if (errorMessage != string.Empty)
                return "~" + errorMessage;
            return result;
        }
    }
}
