/*
 * Fetches online/offline activity data for a firm and a date range as a DataSet through
 * MISReports, filtered by file type and an option code. It returns null when the status does not
 * start with "OK" or when an exception occurs.
 */
using TelraVio;
using Model;
using Model.Authentication;
using Model.MISReports;
using System;
using System.Data;
using System.Data.Common;

namespace DAL.MISReport
{
    public sealed class ReportOnLineOffLineDAL : DALBase
    {
        public ReportOnLineOffLineDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public DataSet GetDataForOnLineOffLine(ReportOnLineOffLineParamSC vReportOnLineOffLineParamSC)
        {
            string sSTATE = "";
            try
            {
                MISReports obj_MISReports = new MISReports();
                obj_MISReports.OraConnection = currentDatabase;
                DataSet data =  obj_MISReports.GetDataForOnLineOffLine(vReportOnLineOffLineParamSC.NFIRMNUMBER, vReportOnLineOffLineParamSC.DFROMDATE, vReportOnLineOffLineParamSC.DTODATE, vReportOnLineOffLineParamSC.nFiletype,vReportOnLineOffLineParamSC.cOption, ref sSTATE, true);
                // Any status beginning with "OK" passes. A status shorter than two characters
                // after trimming throws inside the try, so it also yields null.
                if (sSTATE.Trim().Substring(0, 2) != "OK")
                    return null;
                return data;
            }
            catch (Exception objException) { DALException.SendException(objException); return null; }
            
        }
    }
}
