/*
 * Reads client fee scheme letter data through RptLetters: a client list for a firm and date range,
 * then the letter dataset for a filter object. Both methods bind a new RptLetters to
 * currentDatabase, add the user's branch flag, financial year and login name, and return null when
 * the status check fails. Neither method catches exceptions. The branch flag is true only for "Y".
 */
using System;
using System.Data;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using TelraVio;

namespace DAL.Reports
{
	public sealed class RptClientFeesSchemeLetterDAL : DALBase
	{
		#region Constructor -------------------------------------------------------------------------------------------

		public RptClientFeesSchemeLetterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
		{
		}

		#endregion ----------------------------------------------------------------------------------------------------

		public DataTable GetClientListForClientfeesletter(int vFirmnumber, DateTime vFromdate, DateTime vTodate)
		{
			string _Err = string.Empty;

			RptLetters _RptLettersObj = new RptLetters();
			_RptLettersObj.OraConnection = currentDatabase;

			DataTable _DataTable = _RptLettersObj.GetClientListForClientfeesletter(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref _Err);
			// An exact match: the trimmed status must be "OK".
			if (_Err.Trim() != "OK")
			{
				return null;
			}
			return _DataTable;
		}

		public DataSet GetReportDataForClientfees(RptInternalRejectionAndClientModifyLetterParamSC vRptClientfeesParamSC)
		{
			string _Err = string.Empty;

			RptLetters _RptClientfeesObj = new RptLetters();
			_RptClientfeesObj.OraConnection = currentDatabase;
            // Passes the same sixteen fields in the same order as the failed-instruction letter
            // dataset, because both calls use RptInternalRejectionAndClientModifyLetterParamSC.
            DataSet _DataSet = _RptClientfeesObj.GetReportDataForClientfees(vRptClientfeesParamSC.NFIRMNUMBER, vRptClientfeesParamSC.CBRANCHCODE, vRptClientfeesParamSC.CGROUPCODE, vRptClientfeesParamSC.CFROMFAMILYCODE, vRptClientfeesParamSC.CTOFAMILYCODE, vRptClientfeesParamSC.UDSClients, vRptClientfeesParamSC.CODE, vRptClientfeesParamSC.CFROMCLIENTID, vRptClientfeesParamSC.CTOCLIENTID, vRptClientfeesParamSC.ALPHA, vRptClientfeesParamSC.CFROMCLIENTNAME, vRptClientfeesParamSC.CTOCLIENTNAME, vRptClientfeesParamSC.NONE, vRptClientfeesParamSC.DFROMDATE, vRptClientfeesParamSC.DTODATE, vRptClientfeesParamSC.NSORTORDER, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref _Err, false);
			// Only the first two characters are compared, so this dataset accepts statuses that
			// the list method above would reject.
			if (_Err.Trim().Substring(0, 2) != "OK")
			{
				return null;
			}

			return _DataSet;
		}		
	}
}
