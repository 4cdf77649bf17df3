/*
 * Returns direct CDSL report data for a firm and date range through the MISReports component. It
 * also passes the mode option, transaction option and sort order from the parameter model, but no
 * user or branch context. A status beginning with OK returns the table. A different status, or any
 * exception (which is logged), returns null.
 */
using System;
using System.Data;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using BelmeRa.Model.MISReports;

using TelraVio;

namespace DAL.MISReport
{
    public sealed class DirectCDSLDAL : DALBase
    {

        #region Constructor

        public DirectCDSLDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// get data for direct CDSL report
        /// </summary>
        /// <param name="vDIRECTCDSLParamSC">Model Direct CDSL parameters</param>
        /// <returns>Data Table</returns>
        public DataTable GetDirectCDSLData(DIRECTCDSLParamSC vDIRECTCDSLParamSC)
        {
            string cGenerateReport = string.Empty;

            try
            {
                TelraVio.MISReports oReport = new TelraVio.MISReports();
                oReport.OraConnection = currentDatabase;
                // The status variable is named cGenerateReport here but plays the same role: it is
                // filled via ref, then checked by its first two characters.
                DataTable vDtbl = oReport.GetDirectCDSLData(vDIRECTCDSLParamSC.NFIRMNUMBER, vDIRECTCDSLParamSC.DFROMDATE, vDIRECTCDSLParamSC.DTODATE, vDIRECTCDSLParamSC.nModeOption, vDIRECTCDSLParamSC.cTranoption, vDIRECTCDSLParamSC.nSortorder, ref cGenerateReport, true);

                if (cGenerateReport.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return vDtbl;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        #endregion
    }
}
