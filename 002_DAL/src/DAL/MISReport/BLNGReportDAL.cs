/*
 * Lists clients whose holder details are missing (name, address, PAN, mobile, e-mail, income
 * range) and whose accounts opened within a date range. The rows are streamed to a caller-supplied
 * reader rather than returned. A plain SQL text joins the missing-detail table to client master
 * and client details on firm number and BO id. It binds the two dates as parameters and runs
 * through DALDatabase.ExecuteReader.
 */
using System;
using System.Data;
using System.Data.Common;
 
using MISModel = BelmeRa.Model.MISReports;
using ReportModel = BelmeRa.Model.Reports;
using TransactionModel = BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;


namespace DAL.MISReport
{
    public sealed class BLNGReportDAL : DALBase
    {
        public BLNGReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetBLNGReport(int nFirmnuber, string cAcfromdate, string cActodate, BorrowReader vBorrowReader)
        {
            DbCommand cmdSelect = null;
            try
            {

                // Both date bounds are inclusive and Oracle parses them with the dd/mm/yyyy mask,
                // so callers must pass day/month/year text. The firm number is appended to the SQL
                // as its integer text instead of being bound.
                cmdSelect = currentDatabase.GetSqlStringCommand(
                "Select tblcdslmissingdet.cClientboid         as cClientboid,       tblcdslclmast.cClientname             as cClientname,       tblcdslmissingdet.nHolder             as nHolder,       tblcdslmissingdet.cMissingname        as cMissingname,       tblcdslmissingdet.cMissingaddress     as cMissingaddress,       tblcdslmissingdet.cMissingpan         as cMissingpan,       tblcdslmissingdet.cMissingmobile      as cMissingmobile,       tblcdslmissingdet.cMissingemail       as cMissingemail,       tblcdslmissingdet.cMissingincomerange as cMissingincomerange,       tblcdslmissingdet.dUpdatedon          as dUpdatedon ,       tblcdslclmast.cbranchcode, tblcdslclmast.cfamilycode, tblcdslclmast.cldclientcode from tblcdslmissingdet tblcdslmissingdet, tblcdslclmast, tblcdslcldetails where tblcdslmissingdet.cClientboid = tblcdslclmast.cClientboid   and tblcdslmissingdet.nFirmnumber = tblcdslclmast.nFirmnumber   and tblcdslclmast.nfirmnumber = tblcdslcldetails.nfirmnumber   and tblcdslclmast.cclientboid = tblcdslcldetails.cclientboid   and tblcdslcldetails.daccountopeningdate >= to_date(:cAcfromdate, 'dd/mm/yyyy')   and tblcdslcldetails.daccountopeningdate <= to_date(:cActodate, 'dd/mm/yyyy')   and tblcdslclmast.nfirmnumber = " + nFirmnuber.ToString() + "");
                // A null date string is sent as DBNull. to_date then yields null, and the
                // comparison matches no rows.
                currentDatabase.AddInParameter(cmdSelect, "cAcfromdate", DbType.String, (object)cAcfromdate ?? DBNull.Value);
                currentDatabase.AddInParameter(cmdSelect, "cActodate", DbType.String, (object)cActodate ?? DBNull.Value);

                DALDatabase.ExecuteReader(currentDatabase, cmdSelect, vBorrowReader);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the only sign of failure is that the reader
                // may never be called. The finally block disposes the command in every case.
                DALException.SendException(ex);
            }
            finally
            {
                if (cmdSelect != null) cmdSelect.Dispose();
            }
        }

    }
}
