/*
 * Reads freeze and unfreeze letter data through RptLetters. It gets a client list for a firm and
 * date range, and the letter dataset for a RptDormantCommonDebitDISCloseNoteLetterParamSC filter.
 * Both methods bind a new RptLetters to currentDatabase and add the user's branch flag, financial
 * year and login name. Neither method catches exceptions. A failed status gives null: the list
 * requires exactly "OK", and the dataset needs only an "OK" prefix.
 */
using System;
using System.Data;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using TelraVio;

namespace DAL.Reports
{
	public sealed class RptFreezeUnfreezeLetterDAL : DALBase
	{
		#region Constructor -------------------------------------------------------------------------------------------

		public RptFreezeUnfreezeLetterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
		{
		}

		#endregion ----------------------------------------------------------------------------------------------------

		public DataTable GetClientListForFrUnfrletter(int vFirmnumber, DateTime vFromdate, DateTime vTodate)
		{
			string _Err = string.Empty;

			RptLetters _RptLettersObj = new RptLetters();
			_RptLettersObj.OraConnection = currentDatabase;

			// IsBranchLogin becomes true only for exactly "Y"; the dates are passed unchanged, so
			// any time-of-day part reaches RptLetters as given.
			DataTable _DataTable = _RptLettersObj.GetClientListForFrUnfrletter(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref _Err);
			// Trimmed exact comparison, so any text after "OK" makes this method return null.
			if (_Err.Trim() != "OK")
			{
				return null;
			}
			return _DataTable;
		}

        public DataSet GetReportDataForFrUnfrLetterData(RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitLetterParamSC)
		{
			string _Err = string.Empty;

			RptLetters _RptDormantandCommaandDebitObj = new RptLetters();
			_RptDormantandCommaandDebitObj.OraConnection = currentDatabase;
            // Passes sixteen fields in the same order as the fees and failed-instruction dataset
            // calls, although the parameter type differs. All values are positional, so swapping
            // two fields of the same type would still compile.
            DataSet _DataSet = _RptDormantandCommaandDebitObj.GetReportDataForFrUnfrLetterData(vRptDormantAndCommonAndDebitLetterParamSC.NFIRMNUMBER, vRptDormantAndCommonAndDebitLetterParamSC.CBRANCHCODE, vRptDormantAndCommonAndDebitLetterParamSC.CGROUPCODE, vRptDormantAndCommonAndDebitLetterParamSC.CFROMFAMILYCODE, vRptDormantAndCommonAndDebitLetterParamSC.CTOFAMILYCODE, vRptDormantAndCommonAndDebitLetterParamSC.UDSClients, vRptDormantAndCommonAndDebitLetterParamSC.CODE, vRptDormantAndCommonAndDebitLetterParamSC.CFROMCLIENTID, vRptDormantAndCommonAndDebitLetterParamSC.CTOCLIENTID, vRptDormantAndCommonAndDebitLetterParamSC.ALPHA, vRptDormantAndCommonAndDebitLetterParamSC.CFROMCLIENTNAME, vRptDormantAndCommonAndDebitLetterParamSC.CTOCLIENTNAME, vRptDormantAndCommonAndDebitLetterParamSC.NONE, vRptDormantAndCommonAndDebitLetterParamSC.DFROMDATE, vRptDormantAndCommonAndDebitLetterParamSC.DTODATE, vRptDormantAndCommonAndDebitLetterParamSC.NSORTORDER, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref _Err, false);
			
            // A prefix check: a status such as "OK" followed by trailing text counts as success.
            if (_Err.Trim().Substring(0, 2) != "OK")
			{
				return null;
			}

			return _DataSet;
		}		
	}
}
