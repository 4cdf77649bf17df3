/*
 * Reads data for demat confirmation letters through RptLetters, each call on a new instance bound
 * to currentDatabase. Two methods list clients for a firm and date range: the Bo one has no other
 * key, and the Drn one takes an optional vNDRNNO. A third method builds the full letter dataset
 * from a filter object. No method catches exceptions, so failures from RptLetters reach the caller
 * unchanged. A status that fails the check gives null: the list methods require exactly "OK", and
 * the dataset method accepts any status that starts with "OK".
 */
using System;
using System.Data;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using TelraVio;

namespace DAL.Reports
{
	public sealed class RptClientDematConfirmationLetterDAL : DALBase
	{
		#region Constructor -------------------------------------------------------------------------------------------

		public RptClientDematConfirmationLetterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
		{
		}

		#endregion ----------------------------------------------------------------------------------------------------
		public DataTable GetBoSingleClientDematCloseLetter(Int32 vFirmnumber, DateTime vFromdate , DateTime vTodate)
		{
				string _Err = "";

				RptLetters _RptLettersObj = new RptLetters();
				_RptLettersObj.OraConnection = currentDatabase;
				
				// The branch flag is true only when IsBranchLogin is exactly "Y"; the dates are
				// passed unchanged.
				DataTable _DataTable = _RptLettersObj.GetBoSingleClientDematCloseLetter(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref _Err);
				if (_Err.Trim() != "OK")
				{
					return null;
				}
				
				return _DataTable;
		}        
        
        /// <summary>
        /// vNDRNNO defaults to null and goes between the dates and the branch flag; RptLetters
        /// decides what a null value selects.
        /// </summary>
        public DataTable GetDrnSingleClientDematCloseLetter(Int32 vFirmNumber, DateTime vFromdate, DateTime vTodate ,Int64? vNDRNNO = null)
        {
            string _Err = "";

            RptLetters _RptLettersObj = new RptLetters();
            _RptLettersObj.OraConnection = currentDatabase;

            DataTable _DataTable = _RptLettersObj.GetDrnSingleClientDematCloseLetter(vFirmNumber, vFromdate, vTodate, vNDRNNO,CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref _Err);
            if (_Err.Trim() != "OK")
            {
                return null;
            }

            return _DataTable;
        }
        
        public DataSet GetDataForClientDematCloseLetterData(RptClientDematLetterParamSC vRptClientDematLetterParamSC)
		{
				string _Err = "";

				RptLetters _RptLettersObj = new RptLetters();
				_RptLettersObj.OraConnection = currentDatabase;

				// REPORTOUTPUTTYPE is passed as its ToString text. This is the only RptLetters
				// call in these DALs whose trailing flag is true.
				DataSet _DataSet = _RptLettersObj.GetDataForClientDematCloseLetterData(vRptClientDematLetterParamSC.NFIRMNUMBER, vRptClientDematLetterParamSC.ALPHA,vRptClientDematLetterParamSC.CFROMCLIENTNAME, vRptClientDematLetterParamSC.CTOCLIENTNAME ,vRptClientDematLetterParamSC.CODE,vRptClientDematLetterParamSC.CFROMCLIENTID,vRptClientDematLetterParamSC.CTOCLIENTID, vRptClientDematLetterParamSC.NONE, vRptClientDematLetterParamSC.UDSClients, vRptClientDematLetterParamSC.DFROMDATE, vRptClientDematLetterParamSC.DTODATE,vRptClientDematLetterParamSC.cDrnNoFrom,vRptClientDematLetterParamSC.cDrnNoTo, vRptClientDematLetterParamSC.NSORTORDER, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, vRptClientDematLetterParamSC.REPORTOUTPUTTYPE.ToString(), ref _Err, true);

				// A prefix check: "OK" followed by any text counts as success here, unlike the
				// exact comparisons in the two list methods.
				if (_Err.Trim().Substring(0, 2) != "OK")
				{
					return null;
				}

				return _DataSet;
		}
	}
}
