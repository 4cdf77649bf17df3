/*
 * Runs the BSDA holding query through InspectionRptConnection on the current database and returns
 * the resulting table. It returns null when the status message written back does not start with
 * OK. It also returns null after an exception is handed to DALException.SendException, if that
 * call returns.
 */
using System;
using System.Data;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.InspectionReports;
using TelraVio;

namespace DAL.InspectionReports
{
    public sealed class BSDAHoldingDAL :DALBase
    {
        public BSDAHoldingDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
		{
           
		}

        /// <summary>
        /// To Get Data for BSDAHoldings
        /// </summary>
        public DataTable GetDataForBSDAHolding(BSDAHoldingSC vBSDAHoldingSC)
        {
            string strMessage = string.Empty;
            try
            {
                InspectionRptConnection objInspectionRptDll = new InspectionRptConnection();
                objInspectionRptDll.OraConnection = this.currentDatabase;
                // Every filter comes from the search object. The branch flag is true only when the
                // user's IsBranchLogin is exactly "Y". The financial year and login name come from
                // the current user, not from the caller.
                DataTable dtbBSDAHolding = objInspectionRptDll.GetDataForBSDAHolding(vBSDAHoldingSC.NFIRMNUMBER, vBSDAHoldingSC.DFROMDATE, vBSDAHoldingSC.DTODATE, vBSDAHoldingSC.NAMTVALUATION, vBSDAHoldingSC.CDATECHECKVALUE, vBSDAHoldingSC.CBRANCHCODE, vBSDAHoldingSC.CGROUPCODE, vBSDAHoldingSC.CFROMFAMILYCODE, vBSDAHoldingSC.CTOFAMILYCODE, vBSDAHoldingSC.NSORTORDER, vBSDAHoldingSC.nTransactionValue, (this.CurrUserObj.IsBranchLogin == "Y") ? true : false, this.CurrUserObj.CFINANCIALYEAR, this.CurrUserObj.LoginName, ref strMessage, true);
                // The connection reports success through strMessage, so the table is discarded
                // unless the trimmed message begins with OK.
                if (strMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dtbBSDAHolding;
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                return null;
            }           
        }        
    }
}
