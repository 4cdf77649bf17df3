/*
 * Reads data for destat confirmation letters through RptLetters, each call on a new instance bound
 * to currentDatabase. Two methods return client lists for a date range, and a third builds a
 * letter dataset from RptClientDestatLettersParamSC. Every method requires the trimmed status to
 * equal "OK" exactly and returns null otherwise. Nothing is caught here, so RptLetters failures
 * reach the caller. The branch flag, financial year and login name always come from CurrUserObj,
 * never from the arguments.
 */
using System;
using System.Data;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using TelraVio;

namespace DAL.Reports
{
	public sealed class RptClientDestatConfirmLetterDAL : DALBase
	{
		#region Constructor -------------------------------------------------------------------------------------------

		public RptClientDestatConfirmLetterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
		{
		}

		#endregion ----------------------------------------------------------------------------------------------------
		
        /// <summary>
        /// vFirmnumber is Int64 here but Int32 in GetSingleDrnClientDestatClose, so the two methods
        /// take the firm number as different types.
        /// </summary>
        public DataTable GetBoSingleClientDestatClose(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate)
		{
				string _Err = "";
				RptLetters _RptLettersObj = null;

				_RptLettersObj = new RptLetters();
				_RptLettersObj.OraConnection = currentDatabase;

				DataTable _DataTable = _RptLettersObj.GetBoSingleClientDestatClose(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref _Err);
				
                if (_Err.Trim() != "OK")
				{
					return null;
				}
				else
                {
				    return _DataTable;
                }
        }

        /// <summary>
        /// vnsrno is nullable and has no default, so callers must always pass it, even if the value
        /// is null.
        /// </summary>
        public DataTable GetSingleDrnClientDestatClose(Int32 vFirmnumber, DateTime vFromDate, DateTime vToDate,Int64? vnsrno)
		{
			string _Err = "";
			RptLetters _RptLettersObj = null;

			_RptLettersObj = new RptLetters();
			_RptLettersObj.OraConnection = currentDatabase;

			DataTable _DataTable = _RptLettersObj.GetSingleDrnClientDestatClose(vFirmnumber, vFromDate, vToDate ,vnsrno, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref _Err);

			if (_Err.Trim() != "OK")
			{
				return null;
			}
			else
                return _DataTable;
		}
        
        public DataSet GetDataClientDestatCloseData(RptClientDestatLettersParamSC vRptClientDestatLettersParamSC)
		{
				string _Err = "";

				RptLetters _RptLettersObj = new RptLetters();
				_RptLettersObj.OraConnection = currentDatabase;

				// The field order differs from the demat dataset call. Here the DRN range and the
				// sort order come before the date range, then the user values, the ref status and
				// a false flag. The remat letter DAL uses this same parameter type.
				DataSet _DataSet = _RptLettersObj.GetDataClientDestatCloseData(vRptClientDestatLettersParamSC.NFIRMNUMBER, vRptClientDestatLettersParamSC.CODE, vRptClientDestatLettersParamSC.CFROMCLIENTID
                    , vRptClientDestatLettersParamSC.CTOCLIENTID, vRptClientDestatLettersParamSC.ALPHA, vRptClientDestatLettersParamSC.CFROMCLIENTNAME ,vRptClientDestatLettersParamSC.CTOCLIENTNAME
                    , vRptClientDestatLettersParamSC.NONE, vRptClientDestatLettersParamSC.UDSClients, vRptClientDestatLettersParamSC.cDrnNoFrom, vRptClientDestatLettersParamSC.cDrnNoTo, vRptClientDestatLettersParamSC.NSORTORDER, vRptClientDestatLettersParamSC.DFROMDATE, vRptClientDestatLettersParamSC.DTODATE,CurrUserObj.IsBranchLogin == "Y" ? true : false,  CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref _Err, false);

				// Any status other than exactly "OK" gives null, with no distinction between an
				// empty result and a failure.
				if (_Err.Trim() != "OK")
				{
					return null;
				}

				return _DataSet;
		}	
	}
}
