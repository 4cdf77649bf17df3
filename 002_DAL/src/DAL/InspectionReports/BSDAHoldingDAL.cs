/*
 * Loads holding rows for one firm through InspectionRptConnection. The filters are date range,
 * valuation amount, date-check value, branch, group, family-code range and sort order, plus the
 * user's branch flag, financial year and login name. The table is returned only when the status
 * text set through the ref argument starts with "OK". Any other status gives null, and so does any
 * exception, after it is passed to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using DAL;
using BelmeRaAccess;
using TelraVio;
using Model.InspectionReports;

namespace DAL.InspectionReports
{
    public sealed class BSDAHoldingDAL : DALBase
    {
        /// <summary>
        /// BSDAHoldingDAL
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        /// <remarks></remarks>
        public BSDAHoldingDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// GetDataForBSDAHolding
        /// </summary>
        /// <param name="vBSDAHoldingSC"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public DataTable GetDataForBSDAHolding(BSDAHoldingSC vBSDAHoldingSC)
        {
            string lcErrmsg = "";
            try
            {
                InspectionRptConnection connRpt = new InspectionRptConnection();
                connRpt.OraConnection = currentDatabase;
                // The arguments are positional and must stay in this order. Only an IsBranchLogin
                // of "Y" counts as a branch login.
                DataTable getInspectionDetails = connRpt.GetDataForBSDAHolding(Convert.ToInt32(vBSDAHoldingSC.NFIRMNUMBER), vBSDAHoldingSC.DFROMDATE, vBSDAHoldingSC.DTODATE, vBSDAHoldingSC.NAMTVALUATION, vBSDAHoldingSC.CDATECHECKVALUE, vBSDAHoldingSC.CBRANCHCODE, vBSDAHoldingSC.CGROUPCODE, vBSDAHoldingSC.CFROMFAMILYCODE, vBSDAHoldingSC.CTOFAMILYCODE, vBSDAHoldingSC.NSORTORDER, vBSDAHoldingSC.nTransactionValue, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref lcErrmsg, true);

                // Trim removes leading spaces, so a status such as " OK" still passes the check.
                if (lcErrmsg.Trim().Substring(0, 2) != "OK") { return null; }
                return getInspectionDetails;
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                return null;
            }
        }
    }
}
