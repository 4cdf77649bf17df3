/*
 * Fetches the pledge register report data and four client lists, selected by the option strings
 * PledgeSetup, DESTAT, REMAT and RESTAT. Every query is handed to a MISReports object that runs
 * over this DAL's current database connection. The four list methods differ only in the option
 * they pass to one shared MISReports call, together with the user's branch-login flag, login name
 * and financial year. Each method returns null when the reported status is not OK, or after an
 * exception has been passed to DALException.SendException, so callers must treat null as failure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using BelmeRa.Model.Authentication;
using Oracle.ManagedDataAccess.Client;
using BelmeRa.Model.Reports;
using BelmeRa.Model.MISReports;
using TelraVio;

namespace DAL.MISReport
{
    public sealed class RptPledgeRegDAL: DALBase
    {
        public RptPledgeRegDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        /// <summary>
        /// The list comes from GetListForClientDematDestatReg with the option PledgeSetup. The ref
        /// vResult must come back as OK after trimming, otherwise the table is dropped and null is
        /// returned.
        /// </summary>
        public DataTable GetListForClientPledgeReg(int vfirmnumber,string vClientid)
        {
            string vResult = "";
            try
            {
                // A new MISReports object is made for each call and given currentDatabase, so the
                // report runs on this DAL's connection.
                TelraVio.MISReports objMISReports = new TelraVio.MISReports();
                objMISReports.OraConnection = currentDatabase;
                string icoption = "PledgeSetup";

                // Only an IsBranchLogin value of exactly Y becomes true; any other value,
                // including y or an empty string, is sent as false.
                DataTable dt = objMISReports.GetListForClientDematDestatReg(vfirmnumber, vClientid, icoption, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref vResult, false);
                // Trim lets the status carry padding, so "OK  " passes, but "OK done" does not,
                // unlike the prefix test in GetDataForPledgeReg.
                if (vResult.Trim() != "OK")
                    return null;

                return dt;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }

        /// <summary>
        /// Same call as the pledge list, with the option DESTAT.
        /// </summary>
        public DataTable GetListForClientDestatReg(int vfirmnumber, string vClientid)
        {
            string vResult = "";
            try
            {
                TelraVio.MISReports objMISReports = new TelraVio.MISReports();
                objMISReports.OraConnection = currentDatabase;
                string icoption = "DESTAT";

                DataTable dt = objMISReports.GetListForClientDematDestatReg(vfirmnumber, vClientid, icoption, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref vResult, false);
                if (vResult.Trim() != "OK")
                    return null;

                return dt;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }

        /// <summary>
        /// Same call as the pledge list, with the option REMAT.
        /// </summary>
        public DataTable GetListForClientRematReg(int vfirmnumber, string vClientid)
        {
            string vResult = "";
            try
            {
                TelraVio.MISReports objMISReports = new TelraVio.MISReports();
                objMISReports.OraConnection = currentDatabase;
                string icoption = "REMAT";

                DataTable dt = objMISReports.GetListForClientDematDestatReg(vfirmnumber, vClientid, icoption, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref vResult, false);
                if (vResult.Trim() != "OK")
                    return null;

                return dt;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }

        /// <summary>
        /// Same call as the pledge list, with the option RESTAT.
        /// </summary>
        public DataTable GetListForClientRestatReg(int vfirmnumber, string vClientid)
        {
            string vResult = "";
            try
            {
                TelraVio.MISReports objMISReports = new TelraVio.MISReports();
                objMISReports.OraConnection = currentDatabase;
                string icoption = "RESTAT";

                DataTable dt = objMISReports.GetListForClientDematDestatReg(vfirmnumber, vClientid, icoption, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref vResult, false);
                if (vResult.Trim() != "OK")
                    return null;

                return dt;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }

        /// <summary>
        /// Unpacks every field of the parameter object into one positional MISReports call,
        /// covering firm number, date range, client id, name and family code ranges, branch login,
        /// user and financial year. The argument order must match that method's signature, because
        /// several neighbouring arguments share a type and a swap would still compile.
        /// </summary>
        public DataTable GetDataForPledgeReg(ReportPledgeRegParamSC vReportPledgeRegParamSC)
        {
            string vResult = string.Empty;
            try
            {
                TelraVio.MISReports objMISReports = new TelraVio.MISReports();
                objMISReports.OraConnection = currentDatabase;
                DataTable dt = objMISReports.GetDataForPledgeReg(vReportPledgeRegParamSC.NFIRMNUMBER, vReportPledgeRegParamSC.CWINTYPE, vReportPledgeRegParamSC.DFROMDATE, vReportPledgeRegParamSC.DTODATE, vReportPledgeRegParamSC.CODE, vReportPledgeRegParamSC.CFROMCLIENTID, vReportPledgeRegParamSC.CTOCLIENTID, vReportPledgeRegParamSC.ALPHA, vReportPledgeRegParamSC.CFROMCLIENTNAME, vReportPledgeRegParamSC.CTOCLIENTNAME, vReportPledgeRegParamSC.NONE, vReportPledgeRegParamSC.UDSClients, vReportPledgeRegParamSC.CBRANCHCODE, vReportPledgeRegParamSC.CFROMFAMILYCODE, vReportPledgeRegParamSC.CTOFAMILYCODE, vReportPledgeRegParamSC.IsBranchLogin, vReportPledgeRegParamSC.UserName,vReportPledgeRegParamSC.CFINANCIALYEAR, ref vResult, true);
                // Only the first two characters of the trimmed status are compared, so any result
                // starting with OK, such as OK followed by a message, is accepted.
                if (vResult.Trim().Substring(0, 2) != "OK")
                    return null;

                return dt;
            }
            catch (Exception Ex)
            {
                // After SendException the caller gets null, the same as for a status that is not
                // OK.
                DALException.SendException(Ex);
                return null;
            }
        }
    }
}
