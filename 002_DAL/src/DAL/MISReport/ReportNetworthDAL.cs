/*
 * Fetches net-worth report data for a firm as of a date through MISReports, passing the company
 * and allowed net-worth figures, and returns null on a non-OK status or an exception.
 */
namespace DAL.MISReport
{
	#region
	using System;
	using Model.Reports;
	using System.Data;
	using Model.MISReports;
	using Model.Authentication;
	using TelraVio;

	#endregion

	public sealed class ReportNetworthDAL : DALBase
	{
		public ReportNetworthDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
		{
		}

		public DataTable GetDataForNetworth(ReportNetworthParamSC vReportNetworthParamSC)
		{
			string sSTATE = "";
			try
			{
				MISReports obj_MISReports = new MISReports();
				obj_MISReports.OraConnection = currentDatabase;
                DataTable data = obj_MISReports.GetDataForNetworth(vReportNetworthParamSC.NFIRMNUMBER, vReportNetworthParamSC.DFROMDATE, vReportNetworthParamSC.nCompanynetworth, vReportNetworthParamSC.nallownetworth, ref sSTATE, false);
				// Only the first two characters are checked, so "OK" followed by any text passes.
				// A status shorter than two characters after trimming makes Substring throw, which
				// ends in the catch with null.
				if (sSTATE.Trim().Substring(0,2) != "OK")
					return null;
				return data;
			}
			catch (Exception objException) { DALException.SendException(objException); return null; }
		}
	}
}
