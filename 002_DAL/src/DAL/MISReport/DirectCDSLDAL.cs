/*
 * Reads the DirectCDSL report through MISReports using the firm, date range, mode, transaction
 * option and sort order from DIRECTCDSLParamSC.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using Model.MISReports;
using Model.Authentication;
using Model.Reports;
using BelmeRaAccess;
namespace DAL.MISReport
{
    public sealed class DirectCDSLDAL : DALBase
    {
        #region Constructor
        public DirectCDSLDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        /// <summary>
        /// get direct cdsl data
        /// </summary>
        public DataTable GetDirectCDSLData(DIRECTCDSLParamSC vDIRECTCDSLParamSC)
        {
            string vErrMsg = "";
            try
            {
                TelraVio.MISReports vMISReports = new TelraVio.MISReports();
                vMISReports.OraConnection = this.currentDatabase;
                // NFIRMNUMBER is cast to long for the library call. The table is returned only if
                // the trimmed message starts with OK; null is returned for any other message or
                // after an exception is sent to DALException.
                DataTable vDataTable = vMISReports.GetDirectCDSLData((long)vDIRECTCDSLParamSC.NFIRMNUMBER, vDIRECTCDSLParamSC.DFROMDATE, vDIRECTCDSLParamSC.DTODATE, vDIRECTCDSLParamSC.nModeOption, vDIRECTCDSLParamSC.cTranoption, vDIRECTCDSLParamSC.nSortorder, ref vErrMsg, true);
                if (vErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return vDataTable;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
    }
}
