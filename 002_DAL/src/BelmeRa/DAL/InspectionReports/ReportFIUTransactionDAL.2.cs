/*
 * Loads FIU transaction report rows for a firm, date range, branch, group and family code range.
 * It does so by passing the current database to an InspectionRptConnection and calling its data
 * method. The call reports a status through lcErrMsg. The table is returned only when that status
 * starts with "OK"; otherwise, or after an exception is passed to DALException.SendException, the
 * method returns null.
 */
using System;
using System.Data;
using DAL;
using TelraVio;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.InspectionReports;

namespace BelmeRa.DAL.InspectionReports
{
    public sealed class ReportFIUTransactionDAL : DALBase
    {
        #region Constructor

        public ReportFIUTransactionDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        /// <summary>
        /// NAME ::: GetDataReportFIUTransaction
        /// Parameter :: vRptFIUTransactionSC
        /// DISPLAY REPORT HOLDING FIU TRANSACTION
        /// </summary>
        /// <param name="vRptFIUTransactionSC"></param>
        /// <returns>Datatable</returns>

        public DataTable GetDataReportFIUTransaction(RptFIUTransactionSC vRptFIUTransactionSC)
        {
            String lcErrMsg   =   String.Empty;
            try
            {
                InspectionRptConnection connRptFIUTrans = new InspectionRptConnection();
                connRptFIUTrans.OraConnection = currentDatabase;

                DataTable DTLIST =  connRptFIUTrans.GetDataForFiudata(vRptFIUTransactionSC.NFIRMNUMBER,vRptFIUTransactionSC.DFROMDATE , vRptFIUTransactionSC.DTODATE,
                                                           vRptFIUTransactionSC.CBRANCHCODE,vRptFIUTransactionSC.CGROUPCODE,vRptFIUTransactionSC.CFROMFAMILYCODE,
                                                           vRptFIUTransactionSC.CTOFAMILYCODE,(CurrUserObj.IsBranchLogin == "Y"?true:false),CurrUserObj.CFINANCIALYEAR,CurrUserObj.LoginName,ref lcErrMsg,true);
                // The status is trimmed before its first two characters are compared, so " OK"
                // passes. If the call leaves lcErrMsg empty or shorter than two characters,
                // Substring throws ArgumentOutOfRangeException and the catch returns null.
                if (lcErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return DTLIST;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        
    }
}
