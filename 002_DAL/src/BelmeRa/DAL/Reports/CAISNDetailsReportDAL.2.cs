/*
 * Runs one stored procedure that reports over a date range and streams its single result cursor
 * into the caller's BorrowReader. The class keeps no state, so each call builds, runs and disposes
 * its own command through the inherited currentDatabase.
 */
namespace BelmeRa.DAL.Reports
{
    using global::DAL;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Reports.Main_Reports;
    using System;
    using System.Data;
    using System.Data.Common;


    sealed public class CAISNDetailsReportDAL : DALBase
    {
        #region ------ CONSTANT DECLARATION ------
        #endregion

        #region ------ MEMBER VARIABLES DECLARATION ------
        #endregion

        #region ------ CONSTRUCTORS AND END METHODS ------
        public CAISNDetailsReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }
        #endregion

        #region ------ PUBLIC METHODS ------
        public void GetCaisinDetailsReport(CAISNDetailsReportParam vCAISNDetailsReportParam, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand ("dpcdsl.pk_corporateaction.sp_getcaisindetails");
                // Both bounds go over as text, not as dates. No culture is given, so "/" becomes
                // the current culture's date separator, with day and month as two digits and the
                // year as four.
                currentDatabase.AddInParameter(cmd, "idsetupdatefrom", DbType.String, vCAISNDetailsReportParam.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idsetupdateto", DbType.String, vCAISNDetailsReportParam.DTODATE.ToString("dd/MM/yyyy"));
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_caisindetails");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }
        #endregion  
    }
}
