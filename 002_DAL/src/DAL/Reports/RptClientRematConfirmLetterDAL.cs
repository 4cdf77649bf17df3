/*
 * Reads remat confirmation letter data through RptLetters and reuses the destat parameter type for
 * the letter dataset. Two methods list clients for a firm and date range, and the second also
 * passes an optional vnsrno to GetRRNForClientRematCloseLetter. Each method binds a new RptLetters
 * to currentDatabase and appends CurrUserObj's branch flag, financial year and login name. It
 * returns null unless the trimmed status is exactly "OK", and no exceptions are caught.
 */
using System;
using System.Data;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using TelraVio;

namespace DAL.Reports
{
	public sealed class RptClientRematConfirmLetterDAL : DALBase
	{
		#region Constructor -------------------------------------------------------------------------------------------

		public RptClientRematConfirmLetterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
		{
		}

		#endregion ----------------------------------------------------------------------------------------------------
		
        public DataTable GetBoSingleClientRematCloseLetter(Int64 vFirmnumber, DateTime vFromdate , DateTime vTodate )
		{
				string _Err = "";
				RptLetters _RptLettersObj = null;
				
				_RptLettersObj = new RptLetters();
				_RptLettersObj.OraConnection = currentDatabase;

				// vFirmnumber is Int64 here but Int32 in GetSingleDrnClientRematClose; the dates
				// are passed through unchanged.
				DataTable _DataTable = _RptLettersObj.GetBoSingleClientRematCloseLetter(vFirmnumber, vFromdate, vTodate , CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref _Err);
			
                if (_Err.Trim() != "OK")
				{
					return null;
				}
				else
                {
				    return _DataTable;
                }
		}

        public DataTable GetSingleDrnClientRematClose(Int32 vFirmnumber, DateTime vFromDate , DateTime vToDate ,Int64? vnsrno)
		{
			string _Err = "";
			RptLetters _RptLettersObj = null;
			
			_RptLettersObj = new RptLetters();
			_RptLettersObj.OraConnection = currentDatabase;

			// The method name says Drn, but the call goes to GetRRNForClientRematCloseLetter;
			// vnsrno has no default and is passed as given, including null.
			DataTable _DataTable = _RptLettersObj.GetRRNForClientRematCloseLetter(vFirmnumber, vFromDate, vToDate,vnsrno, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref _Err);

			if (_Err.Trim() != "OK")
			{
				return null;
			}
            else
            {
			    return _DataTable;
            }
        }
        
        public DataSet GetDataForClientRematCloseLetterData(RptClientDestatLettersParamSC vRptClientDestatLettersParamSC)
		{
				string _Err = "";

				RptLetters _RptLettersObj = new RptLetters();
				_RptLettersObj.OraConnection = currentDatabase;

				// The argument list matches the destat dataset call, except that an empty string
				// goes before the ref status; RptLetters defines what that value means.
				DataSet _DataSet = _RptLettersObj.GetDataForClientRematCloseLetterData(vRptClientDestatLettersParamSC.NFIRMNUMBER, vRptClientDestatLettersParamSC.CODE, vRptClientDestatLettersParamSC.CFROMCLIENTID
                    , vRptClientDestatLettersParamSC.CTOCLIENTID, vRptClientDestatLettersParamSC.ALPHA, vRptClientDestatLettersParamSC.CFROMCLIENTNAME ,vRptClientDestatLettersParamSC.CTOCLIENTNAME
                    , vRptClientDestatLettersParamSC.NONE, vRptClientDestatLettersParamSC.UDSClients, vRptClientDestatLettersParamSC.cDrnNoFrom, vRptClientDestatLettersParamSC.cDrnNoTo, vRptClientDestatLettersParamSC.NSORTORDER, vRptClientDestatLettersParamSC.DFROMDATE, vRptClientDestatLettersParamSC.DTODATE,CurrUserObj.IsBranchLogin == "Y" ? true : false,  CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, "", ref _Err, false);

				if (_Err.Trim() != "OK")
				{
					return null;
				}

				return _DataSet;
		}	
	}
}
