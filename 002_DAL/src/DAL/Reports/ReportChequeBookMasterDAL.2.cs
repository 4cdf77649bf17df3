/*
 * Wraps the POA cheque and slip book reports: all and lot-wise inventory maintenance with a zoom,
 * issue to POA, the POA list and issue zoom, two stop registers, pending and full slip book
 * summaries, and slips not allotted. Every method follows one pattern. It creates a
 * TelraVio.MainReport, points its OraConnection at currentDatabase, calls the matching report
 * method with the filters and a ref status string, and returns the DataTable. A status that is not
 * exactly OK after trimming, or an exception passed to DALException.SendException, gives null.
 * None of these methods sends the user's branch-login context.
 */
using System;

using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;

using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;

namespace DAL.Reports
{
    public sealed class ReportChequeBookMasterDAL : DALBase
    {
        public ReportChequeBookMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        #region POA Inventory Maintenance Report
        /// <summary>
        /// Covers the whole inventory for vFirmnumber between vFromDate and vTodate. The dates are
        /// passed to the report as DateTime values, not as formatted text.
        /// </summary>
        public DataTable GetRptAllInventMaintainData(long vFirmnumber, DateTime vFromDate, DateTime vTodate)
        {
            string lvRetVal = "";
            try
            {
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase ;

                DataTable dt = MR.GetRptAllInventMaintainData(vFirmnumber, vFromDate, vTodate, ref lvRetVal, false);
                MR = null;
                // The trimmed status must equal OK exactly, so a status that merely begins with OK
                // and carries more text is treated as a failure here.
                if (lvRetVal.Trim() != "OK") { return null; }
                return dt;
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }

        }

        /// <summary>
        /// Fetches detail rows for the values vInvFlag, vDate and vFlag. vSlipLot defaults to 0
        /// when the caller omits it and is forwarded unchanged, placed after vFlag in the report
        /// call.
        /// </summary>
        public DataTable GetRptAllInventMaintainDataZoom(long vFirmnumber,int vInvFlag,DateTime vDate,int vFlag, long vSlipLot=0)
        {
            string lvRetVal = "";
            try
            {
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase;

                DataTable dt = MR.GetRptAllInventMaintainDataZoom(vFirmnumber, vInvFlag,vDate,vFlag, vSlipLot, ref lvRetVal, false);
                MR = null;
                if (lvRetVal.Trim() != "OK") { return null; }
                return dt;
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }
        }

        /// <summary>
        /// Takes the same firm and date range and follows the same exact-OK rule as
        /// GetRptAllInventMaintainData, but calls the lot-wise report method.
        /// </summary>
        public DataTable GetRptLotWiseInventMaintainData(long vFirmnumber, DateTime vFromDate, DateTime vTodate)
        {
            string lvRetVal = "";
            try
            {
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase;

                DataTable dt = MR.GetRptLotWiseInventMaintainData(vFirmnumber, vFromDate, vTodate, ref lvRetVal, false);
                MR = null;
                if (lvRetVal.Trim() != "OK") { return null; }
                return dt;
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }
        }
        #endregion

        #region POA Cheque Book Issue To POA Report
        /// <summary>
        /// Passes the issue date range, the code and description ranges, and the CODE, ALPHA,
        /// UDSOTHERS and NONE flags straight through in positional order. The firm number is cast
        /// to long.
        /// </summary>
        public DataTable GetRptChqBookIssueToPoaData(RCheqbookIssueInfoSC vReportCheckBookMasterParam)
        {
            string lvRetVal = "";
            try
            {
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase;

                DataTable dt = MR.GetRptChqBookIssueToPoaData((long)vReportCheckBookMasterParam.NFIRMNUMBER,
                    vReportCheckBookMasterParam.DFROMDATE, vReportCheckBookMasterParam.DTODATE,
                    vReportCheckBookMasterParam.CFROMCODE, vReportCheckBookMasterParam.CTOCODE,
                    vReportCheckBookMasterParam.CODE,
                    vReportCheckBookMasterParam.CFROMDESC,
                    vReportCheckBookMasterParam.CTODESC,
                    vReportCheckBookMasterParam.ALPHA, vReportCheckBookMasterParam.UDSOTHERS,
                    vReportCheckBookMasterParam.NONE, ref lvRetVal, false);
                MR = null;
                if (lvRetVal.Trim() != "OK") { return null; }
                return dt;
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }
        }
        #endregion

        #region POA Cheque Book Issue To POA Report
        /// <summary>
        /// vMasterPOAID is forwarded with the firm and date range. The empty DataTable created
        /// first is replaced by whatever the report returns, so success yields the report's table.
        /// </summary>
        public DataTable GetPOAListData(long vNFirmnumber, DateTime vFromDate, DateTime vToDate, string vMasterPOAID)
        {
            string lvRetVal = "";
            DataTable lvTempDataTable = null;
            try
            {
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase;
                lvTempDataTable = new DataTable();
                lvTempDataTable = MR.GetPOAListData(vNFirmnumber, vFromDate, vToDate, vMasterPOAID, ref lvRetVal, false);
                MR = null;
                // A failed status returns null at once. Otherwise control leaves the try and
                // returns the report's table below.
                if (lvRetVal.Trim() != "OK") { return null; }
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }

            return lvTempDataTable;
        }
        #endregion

        #region POA Cheque Book Issue To POA Report
        /// <summary>
        /// Fetches detail for one POA master id and the slip number range vFromslipno to vToslipno.
        /// vOption is forwarded as given.
        /// </summary>
        public DataTable GetPoaIssueZoomData(long vFirmnumber, string vPoamasterid, long vFromslipno, long vToslipno, string vOption)
        {
            string lvRetVal = "";
            DataTable lvTempDataTable = null;
            try
            {
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase;
                lvTempDataTable = new DataTable();
                lvTempDataTable = MR.GetPoaIssueZoomData(vFirmnumber, vPoamasterid, vFromslipno, vToslipno, vOption, ref lvRetVal, false);
                MR = null;
                if (lvRetVal.Trim() != "OK") { return null; }
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }

            // Reached only when the status was exactly OK; an exception returns null from the
            // catch instead.
            return lvTempDataTable;
        }
        #endregion

        #region POA Cheque Book Stop Register
        /// <summary>
        /// Only the firm number, cast to long, and the From and To dates reach the report.
        /// </summary>
        public DataTable GetRptChqBookStopRegData(RCheqbookIssueInfoSC vReportCheckBookMasterParam)
        {
            string lvRetVal = "";
            DataTable lvTempDataTable = null;
            try
            {
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase;
                lvTempDataTable = new DataTable();

                lvTempDataTable = MR.GetRptChqBookStopRegData((long)vReportCheckBookMasterParam.NFIRMNUMBER,
                    vReportCheckBookMasterParam.DFROMDATE, vReportCheckBookMasterParam.DTODATE, ref lvRetVal, false);

                MR = null;
                if (lvRetVal.Trim() != "OK") { return null; }
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }

            // Reached only after an OK status; any exception has already returned null.
            return lvTempDataTable;
        }
        #endregion

        #region POA Cheque Book Stop Register
        /// <summary>
        /// Takes the same inputs as GetRptChqBookStopRegData but calls the POA stop register report
        /// method, so callers choose the register by method rather than by a flag.
        /// </summary>
        public DataTable GetRptPoaChqBookStopRegData(RCheqbookIssueInfoSC vReportCheckBookMasterParam)
        {
            string lvRetVal = "";
            DataTable lvTempDataTable = null;
            try
            {
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase;
                lvTempDataTable = new DataTable();

                lvTempDataTable = MR.GetRptPoaChqBookStopRegData((long)vReportCheckBookMasterParam.NFIRMNUMBER,
                    vReportCheckBookMasterParam.DFROMDATE, vReportCheckBookMasterParam.DTODATE, ref lvRetVal, false);

                MR = null;
                if (lvRetVal.Trim() != "OK") { return null; }
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }

            return lvTempDataTable;
        }
        #endregion

        #region POA Slip Book Pending Summary
        /// <summary>
        /// Sends the firm number and date range to the pending slip book summary report. An exact
        /// OK status is needed for a non-null result.
        /// </summary>
        public DataTable GetRptSlipBookPendingSummaryData(RCheqbookIssueInfoSC vReportCheckBookMasterParam)
        {
            string lvRetVal = "";
            DataTable lvTempDataTable = null;
            try
            {
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase;
                lvTempDataTable = new DataTable();

                lvTempDataTable = MR.GetRptSlipBookPendingSummaryData((long)vReportCheckBookMasterParam.NFIRMNUMBER,
                    vReportCheckBookMasterParam.DFROMDATE, vReportCheckBookMasterParam.DTODATE, ref lvRetVal, false);

                MR = null;
                if (lvRetVal.Trim() != "OK") { return null; }
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }

            return lvTempDataTable;
        }
        #endregion

        #region POA Slip Not Alloted Report
        /// <summary>
        /// Sends the firm number and date range to the slips-not-allotted report, with the same
        /// status and error handling as the other methods here.
        /// </summary>
        public DataTable GetRptChqNotAllotedData(RCheqbookIssueInfoSC vReportCheckBookMasterParam)
        {
            string lvRetVal = "";
            DataTable lvTempDataTable = null;
            try
            {
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase;
                lvTempDataTable = new DataTable();

                lvTempDataTable = MR.GetRptChqNotAllotedData((long)vReportCheckBookMasterParam.NFIRMNUMBER,
                    vReportCheckBookMasterParam.DFROMDATE, vReportCheckBookMasterParam.DTODATE, ref lvRetVal, false);

                MR = null;
                if (lvRetVal.Trim() != "OK") { return null; }
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }

            return lvTempDataTable;
        }
        #endregion

        #region POA Slip Book Summary Report
        /// <summary>
        /// Sends the firm number and date range to the slip book summary report. A non-OK status or
        /// an exception gives null.
        /// </summary>
        public DataTable GetRptSlipBookSummaryData(RCheqbookIssueInfoSC vReportCheckBookMasterParam)
        {
            string lvRetVal = "";
            DataTable lvTempDataTable = null;
            try
            {
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase;
                lvTempDataTable = new DataTable();

                lvTempDataTable = MR.GetRptSlipBookSummaryData((long)vReportCheckBookMasterParam.NFIRMNUMBER,
                    vReportCheckBookMasterParam.DFROMDATE, vReportCheckBookMasterParam.DTODATE, ref lvRetVal, false);

                MR = null;
                if (lvRetVal.Trim() != "OK") { return null; }
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }

            return lvTempDataTable;
        }
        #endregion

    }
}
