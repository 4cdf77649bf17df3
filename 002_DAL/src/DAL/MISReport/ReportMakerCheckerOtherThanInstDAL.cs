/*
 * Builds the maker-checker report for transaction types outside the instruction flow by choosing
 * one of eleven MISReports queries from a numeric type code. Each query gets the firm number and
 * the from and to dates formatted as dd/MM/yyyy text. Success here is signalled by an empty error
 * message, not by an OK status. Any other message, or an exception passed to
 * DALException.SendException, produces null.
 */
using System;
using System.Data;
using System.Globalization;
using TelraVio;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;

namespace DAL.MISReport
{
    /// <summary>
    /// Unlike the other report DAL classes in this folder, this class is not sealed.
    /// </summary>
    public class ReportMakerCheckerOtherThanInstDAL : DALBase
    {
        public ReportMakerCheckerOtherThanInstDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// To Get Details For Maker Checker MIS report
        /// </summary>
        /// <param name="vMakerCheckerOtherThanInstSC">Utilities.MISReports.MakerCheckerOtherThanInstSC vMakerCheckerOtherThanInstSC</param>
        /// <returns> DataTable </returns>
        public DataTable GetDataForMakerCheckerOtherThanInst(MakerCheckerOtherThanInstSC vMakerCheckerOtherThanInstSC)
        {
            string CErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports MISReport = new TelraVio.MISReports();
                MISReport.OraConnection = currentDatabase;

                // This empty table is always replaced by one of the branches below, because the
                // final else covers every code not listed.
                DataTable DtblBalancePositions = new DataTable();
                if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 1)
                {
                    // Code 1 selects the pledge query. The dates use InvariantCulture, so the
                    // slash stays a slash whatever culture the thread uses.
                    DtblBalancePositions = MISReport.getPledgeDetails(vMakerCheckerOtherThanInstSC.NFIRMNUMBER, vMakerCheckerOtherThanInstSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), vMakerCheckerOtherThanInstSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), ref CErrMsg, true);
                }
                else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 2)
                {
                    // Code 2 selects the unpledge query.
                    DtblBalancePositions = MISReport.getUnPledgeDetails(vMakerCheckerOtherThanInstSC.NFIRMNUMBER, vMakerCheckerOtherThanInstSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), vMakerCheckerOtherThanInstSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), ref CErrMsg, true);
                }
                else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 3)
                {
                    // Code 3 selects the confiscation query.
                    DtblBalancePositions = MISReport.getConfiscateDetails(vMakerCheckerOtherThanInstSC.NFIRMNUMBER, vMakerCheckerOtherThanInstSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), vMakerCheckerOtherThanInstSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), ref CErrMsg, true);
                }
                else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 4)
                {
                    // Codes 4 to 7 select the margin variants: 4 margin pledge, 5 re-pledge, 6
                    // unpledge, 7 confiscation.
                    DtblBalancePositions = MISReport.getMarginPledgeDetails(vMakerCheckerOtherThanInstSC.NFIRMNUMBER, vMakerCheckerOtherThanInstSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), vMakerCheckerOtherThanInstSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), ref CErrMsg, true);
                }
                else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 5)
                {
                    DtblBalancePositions = MISReport.getMarginRePledgeDetails(vMakerCheckerOtherThanInstSC.NFIRMNUMBER, vMakerCheckerOtherThanInstSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), vMakerCheckerOtherThanInstSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), ref CErrMsg, true);
                }
                else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 6)
                {
                    DtblBalancePositions = MISReport.getMarginUnPledgeDetails(vMakerCheckerOtherThanInstSC.NFIRMNUMBER, vMakerCheckerOtherThanInstSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), vMakerCheckerOtherThanInstSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), ref CErrMsg, true);
                }
                else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 7)
                {
                    DtblBalancePositions = MISReport.getMarginConfiscateDetails(vMakerCheckerOtherThanInstSC.NFIRMNUMBER, vMakerCheckerOtherThanInstSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), vMakerCheckerOtherThanInstSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), ref CErrMsg, true);
                }
                else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 8)
                {
                    // Code 8 selects the demat query and code 9 the remat query.
                    DtblBalancePositions = MISReport.getDematDetails(vMakerCheckerOtherThanInstSC.NFIRMNUMBER, vMakerCheckerOtherThanInstSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), vMakerCheckerOtherThanInstSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), ref CErrMsg, true);
                }
                else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 9)
                {
                    DtblBalancePositions = MISReport.getRematDetails(vMakerCheckerOtherThanInstSC.NFIRMNUMBER, vMakerCheckerOtherThanInstSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), vMakerCheckerOtherThanInstSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), ref CErrMsg, true);
                }
                else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 10)
                {
                    // Code 10 selects the destat query.
                    DtblBalancePositions = MISReport.getDestatDetails(vMakerCheckerOtherThanInstSC.NFIRMNUMBER, vMakerCheckerOtherThanInstSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), vMakerCheckerOtherThanInstSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), ref CErrMsg, true);
                }
                else
                {
                    // Any other value, including 0, negative numbers or 11 and above, falls
                    // through to the restat query.
                    DtblBalancePositions = MISReport.getRestatDetails(vMakerCheckerOtherThanInstSC.NFIRMNUMBER, vMakerCheckerOtherThanInstSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), vMakerCheckerOtherThanInstSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), ref CErrMsg, true);
                }
                // Trimming means a message of only spaces also counts as success. Any visible
                // text, even "OK", makes the method return null.
                if (CErrMsg.Trim() != string.Empty)
                {
                    return null;
                }
                return DtblBalancePositions;
            }
            catch (Exception err)
            {
                DALException.SendException(err);
                return null;
            }
        }
    }
}
