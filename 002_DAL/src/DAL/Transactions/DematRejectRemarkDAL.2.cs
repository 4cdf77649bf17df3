/*
 * Reads reject-remark records for a firm within a date range, and saves reject remarks from a
 * file, choosing the stored procedure by an option string. The read binds the firm, the option and
 * the two dates as text, then fills the caller's BorrowReader from one cursor. The save picks one
 * of two procedures by matching the option against four literals, binds that procedure's inputs,
 * runs it and returns its text result.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Globalization;

using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;

using Oracle.ManagedDataAccess.Client; //oracle

namespace DAL.Transactions
{
    public sealed class DematRejectRemarkDAL : DALBase
    {
        #region Constructor

        public DematRejectRemarkDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        #endregion

        #region public Methods

        /// <summary>
        /// This method calls the stored procedure to get Demat Reject Remark details
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vDematRejectRemarkSC"></param>
        /// <param name="vlcOption"></param>
        /// <param name="vBorrowReader"></param>
        public void GetDematRejectRemarkDetails(int vFirmnumber,
            DematRejectRemarkSC vDematRejectRemarkSC,
            string vlcOption,
            BorrowReader vBorrowReader)
        {
            DbCommand objCmd = null;

            try
            {
                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getdematreject");
                currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(objCmd, "icoption", DbType.String, vlcOption);
                // Dates are sent as text, not as date values. The dd/MM/yyyy format with the
                // invariant culture gives a two-digit day and month, a four-digit year and '/'
                // separators whatever the machine's culture, and any time of day is dropped.
                currentDatabase.AddInParameter(objCmd, "icfromdate", DbType.String, vDematRejectRemarkSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(objCmd, "ictodate", DbType.String, vDematRejectRemarkSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                // The single output cursor is registered after the four inputs, so the command
                // carries every parameter when ExecuteReader runs.
                DALDatabase.AddCursor(currentDatabase, objCmd, "cur_out_dematreject");
                DALDatabase.ExecuteReader(currentDatabase, objCmd, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }
        }

        /// <summary>
        /// Returns the procedure's text result. The value is null if the try block is left before
        /// GetResult runs.
        /// </summary>
        public string SaveDematRejectRemarkDetails(int vFirmnumber,
            string vFileName,
            string vlcOption)
        {
            DbCommand objCmd = null;
            string strReturn = null;

            try
            {
                // Options are compared with ==, which is exact and case-sensitive, so the literals
                // must match character for character. The four literals differ, so at most one
                // block builds the command even though they are separate ifs.
                if (vlcOption == "DematRejectRemark")
                {
                    // Only this option uses the standalone procedure, together with a fixed
                    // updation flag and a numeric report option. Its report option parameter is
                    // named inreportoption and bound as Int32, while the other three blocks bind
                    // icreportoption as a string.
                    objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_dematremark");
                    DALDatabase.SetResult(currentDatabase, objCmd);

                    currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                    currentDatabase.AddInParameter(objCmd, "icupdationflag", DbType.String, "U");
                    currentDatabase.AddInParameter(objCmd, "icfilename", DbType.String, vFileName);
                    currentDatabase.AddInParameter(objCmd, "icfiledirectory", DbType.String, "");
                    currentDatabase.AddInParameter(objCmd, "inreportoption", DbType.Int32, 14);
                }

                if (vlcOption == "RematRejectRemark")
                {
                    // Remat, destat and restat remarks all call this same procedure and are told
                    // apart only by the option text passed as icreportoption. The three blocks
                    // differ in nothing but the literal they test.
                    objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_rematremark");
                    DALDatabase.SetResult(currentDatabase, objCmd);

                    currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                    currentDatabase.AddInParameter(objCmd, "icfilename", DbType.String, vFileName);
                    currentDatabase.AddInParameter(objCmd, "icfiledirectory", DbType.String, "");
                    currentDatabase.AddInParameter(objCmd, "icreportoption", DbType.String, vlcOption);
                }
                if (vlcOption == "DeStatRejectRemark")
                {
                    objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_rematremark");
                    DALDatabase.SetResult(currentDatabase, objCmd);

                    currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                    currentDatabase.AddInParameter(objCmd, "icfilename", DbType.String, vFileName);
                    currentDatabase.AddInParameter(objCmd, "icfiledirectory", DbType.String, "");
                    currentDatabase.AddInParameter(objCmd, "icreportoption", DbType.String, vlcOption);
                }
                if (vlcOption == "ReStatRejectRemark")
                {
                    objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_rematremark");
                    DALDatabase.SetResult(currentDatabase, objCmd);

                    currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                    currentDatabase.AddInParameter(objCmd, "icfilename", DbType.String, vFileName);
                    currentDatabase.AddInParameter(objCmd, "icfiledirectory", DbType.String, "");
                    currentDatabase.AddInParameter(objCmd, "icreportoption", DbType.String, vlcOption);
                }

                // Runs whichever command the matching block built. That block added the result
                // slot through SetResult before it bound the inputs.
                currentDatabase.ExecuteNonQuery(objCmd);
                strReturn = DALDatabase.GetResult(currentDatabase, objCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }

            // This is null unless GetResult ran.
            return strReturn;
        }
        #endregion
    }
}
