/*
 * Fetches sub-broker tracker data at three levels. The first is a firm-wide table over branch,
 * family-code and date ranges. The second is a zoom DataSet for one client ID. The third is a
 * sub-zoom table for that client, narrowed by ccounterdp, ccounterbenid and cdrcr. Each level
 * creates its own MISReports object on the inherited connection and takes the date range from the
 * same parameter type. Each returns null when the trimmed status is not exactly "OK", or when an
 * exception is forwarded to DALException.SendException.
 */
using TelraVio;
using Model.MISReports;
using Model.Authentication;
using System;
using System.Data;

namespace DAL.MISReport
{
    public sealed class ReportSubbrokertrackerDAL : DALBase
    {
        public ReportSubbrokertrackerDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// The top level filters by branch and family-code range, not by client.
        /// </summary>
        public DataTable GetDataForSubbrokertracker(ReportSubbrokertrackerParam vReportSubbrokertrackerParamSC)
        {
            string sSTATE = "";
            try
            {
                MISReports obj_MISReports = new MISReports();
                obj_MISReports.OraConnection = currentDatabase;
                
                // The date range comes from DFROMDATE and DTODATE of the same parameter type the
                // zoom levels use, so one object can carry the dates down every level.
                DataTable data = obj_MISReports.GetDataForSubbrokertracker(vReportSubbrokertrackerParamSC.NFIRMNUMBER, 
                                                                         vReportSubbrokertrackerParamSC.CBRANCHCODE,
                                                                         vReportSubbrokertrackerParamSC.CFROMFAMILYCODE, 
                                                                         vReportSubbrokertrackerParamSC.CTOFAMILYCODE, 
                                                                         vReportSubbrokertrackerParamSC.DFROMDATE, 
                                                                         vReportSubbrokertrackerParamSC.DTODATE, 
                                                                         ref sSTATE,false);
                // This is an exact match, so any text after "OK" makes the method return null.
                if (sSTATE.Trim() != "OK")
                    return null;
                return data;
            }
            catch (Exception objException) { DALException.SendException(objException); return null; }
        }

        /// <summary>
        /// Returns a DataSet as MISReports produces it, keyed by CFROMCLIENTID alone within the
        /// date range.
        /// </summary>
        public DataSet GetDataForSubbrokertrackerZoom(ReportSubbrokertrackerParam vReportSubbrokertrackerParamSC)
        {
            string sSTATE = "";
            try
            {
                MISReports obj_MISReports = new MISReports();
                obj_MISReports.OraConnection = currentDatabase;

                DataSet data = obj_MISReports.GetDataForSubbrokertrackerZoom(vReportSubbrokertrackerParamSC.NFIRMNUMBER, 
                                                                         vReportSubbrokertrackerParamSC.CFROMCLIENTID, vReportSubbrokertrackerParamSC.DFROMDATE,vReportSubbrokertrackerParamSC.DTODATE, ref sSTATE,false);
                  if (sSTATE.Trim() != "OK")
                    return null;
                return data;
            }
            catch (Exception objException) { DALException.SendException(objException); return null; }
        }

        public DataTable GetDataForSubbrokertrackerSubZoom(ReportSubbrokertrackerParam vReportSubbrokertrackerParamSC)
        {
            string sSTATE = "";
            try
            {
                MISReports obj_MISReports = new MISReports();
                obj_MISReports.OraConnection = currentDatabase;

                // ccounterdp, ccounterbenid and cdrcr are passed unchanged with no blank or
                // default substituted, so empty values reach MISReports as they are.
                DataTable data = obj_MISReports.GetDataForSubbrokertrackerSubZoom(vReportSubbrokertrackerParamSC.NFIRMNUMBER,
                                                                         vReportSubbrokertrackerParamSC.CFROMCLIENTID,
                                                                         vReportSubbrokertrackerParamSC.ccounterdp,
                                                                         vReportSubbrokertrackerParamSC.ccounterbenid,
                                                                         vReportSubbrokertrackerParamSC.cdrcr, 
                                                                         vReportSubbrokertrackerParamSC.DFROMDATE, 
                                                                         vReportSubbrokertrackerParamSC.DTODATE, 
                                                                         ref sSTATE,false);
                // This is an exact match on "OK" and returns null for any other status, like the
                // two levels above. The SMS and e-mail status reports differ: they return an empty
                // table instead.
                if (sSTATE.Trim() != "OK")
                    return null;
                return data;
            }
            catch (Exception objException) { DALException.SendException(objException); return null; }
        }
    }
}
