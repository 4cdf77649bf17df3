/*
 * Serves the courier master report. GetCourierList fetches couriers for one code.
 * GetDataForCourierMaster passes the description and code ranges, selection flags and sort order
 * to TelraVio.MainReport. Both return the report's DataTable when the trimmed status starts with
 * OK, and null otherwise or after an exception passed to DALException.SendException.
 */
using System;

using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;

using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;

namespace DAL.Reports
{
    public sealed class ReportCourierMasterDAL : DALBase
    {
        public ReportCourierMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public DataTable GetCourierList(string vCode)
        {
            string lvRetVal = "";
            try
            {
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase;

                DataTable dt = MR.GetCourierList(vCode, ref lvRetVal,false);
                MR = null;
                // Only the first two characters are compared, so a status beginning with OK and
                // followed by more text is accepted.
                if (lvRetVal.Trim().Substring(0,2) != "OK") { return null; }
                return dt;
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }
        }

        public DataTable GetDataForCourierMaster(ReportCourierMasterParamSC vReportCourierMasterParamSC)
        {
            string lvRetVal = "";
            try
            {
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase;

                // Arguments are positional, with descriptions before codes and the sort order
                // last. Reordering them would feed the wrong values into the report's parameters.
                DataTable dt = MR.GetDataForCourierMaster(vReportCourierMasterParamSC.CFROMDESC,vReportCourierMasterParamSC.CTODESC,vReportCourierMasterParamSC.ALPHA,vReportCourierMasterParamSC.CFROMCODE, vReportCourierMasterParamSC.CTOCODE,vReportCourierMasterParamSC.CODE, vReportCourierMasterParamSC.UDSOTHERS,vReportCourierMasterParamSC.NONE,vReportCourierMasterParamSC.NSORTORDER, ref lvRetVal,false);
                MR = null;
                if (lvRetVal.Trim().Substring(0, 2) != "OK") { return null; }
                return dt;
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }
        }
    }
}
