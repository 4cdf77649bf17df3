/*
 * Fetches client pick-lists and register report rows by handing each request to a new MISReports
 * lookup bound to the base class's currentDatabase connection. The four client-list methods differ
 * only in the window-type code they pass. GetDataForDematReg forwards every filter field of its
 * parameter object, window type included. Each lookup reports a status through a ref string, and
 * both a non-OK status and any exception become a null return, so callers must check for null
 * before binding.
 */
using System;
using System.Data;
using TelraVio;
using Model;
using Model.CommonReports;
using Model.MISReports;
using DAL.MISReport;
using DAL.Setup.BranchSetup;


namespace DAL.MISReport
{
    /// <summary>
    /// Every method builds its own MISReports lookup, so no state is kept between calls apart from
    /// the user held by the base class.
    /// </summary>
    public sealed class rptDematRegDAL : DALBase
    {
        /// <summary>
        /// The user object goes to DALBase and is read back through CurrUserObj for branch login,
        /// financial year and login name.
        /// </summary>
        public rptDematRegDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        public DataTable GetListForClientDematReg(int vfirmnumber, string vClientid)
        {
            string vErr = "";
            try
            {
                MISReports lookup = new MISReports();
                lookup.OraConnection = currentDatabase;
                string vWinTYPE = "DEMAT";
                // Only an IsBranchLogin of exactly "Y" gives true; any other value, lowercase "y"
                // included, gives false.
                DataTable dt = lookup.GetListForClientDematDestatReg(vfirmnumber, vClientid, vWinTYPE, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vErr);

                // The status must be exactly "OK" after trimming; anything else, such as "OK-1" or
                // an error text, returns null, so callers cannot tell a failed query from a thrown
                // exception.
                if (vErr.Trim() != "OK")
                {
                    return null;
                }

                return dt;
            }
            catch (Exception ex)
            {
                // The exception is reported here and not rethrown, so the caller only sees null.
                DALException.SendException(ex);
                return null;
            }
        }


        public DataTable GetListForClientDestatReg(int vfirmnumber, string vClientid)
        {
            string vErr = "";
            try
            {
                MISReports lookup = new MISReports();
                lookup.OraConnection = currentDatabase;
                // Same flow as the demat list, with "DESTAT" as the window type.
                string vWinTYPE = "DESTAT";
                DataTable dt = lookup.GetListForClientDematDestatReg(vfirmnumber, vClientid, vWinTYPE, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vErr);

                if (vErr.Trim() != "OK")
                {
                    return null;
                }

                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }


        public DataTable GetListForClientRematReg(int vfirmnumber, string vClientid)
        {
            string vErr = "";
            try
            {
                MISReports lookup = new MISReports();
                lookup.OraConnection = currentDatabase;
                // Same flow again, with "REMAT" as the window type.
                string vWinTYPE = "REMAT";
                DataTable dt = lookup.GetListForClientDematDestatReg(vfirmnumber, vClientid, vWinTYPE, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vErr);

                if (vErr.Trim() != "OK")
                {
                    return null;
                }

                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        public DataTable GetListForClientRestatReg(int vfirmnumber, string vClientid)
        {
            string vErr = "";
            try
            {
                MISReports lookup = new MISReports();
                lookup.OraConnection = currentDatabase;
                // Same flow again, with "RESTAT" as the window type.
                string vWinTYPE = "RESTAT";
                DataTable dt = lookup.GetListForClientDematDestatReg(vfirmnumber, vClientid, vWinTYPE, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vErr);

                if (vErr.Trim() != "OK")
                {
                    return null;
                }

                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
       
        public DataTable GetDataForDematReg(Model.MISReports.ReportDematRegParamSC vReportDematRegParamSC)
        {
             // Starting at "NA" means that if the lookup never sets the status, the check below
             // fails and null is returned.
             string vErr = "NA";
             try
             {
                 MISReports lookup = new MISReports();
                 lookup.OraConnection = currentDatabase;

                 // The window type comes from CWINTYPE. Branch login, user name and financial year
                 // also come from the parameter object rather than from CurrUserObj.
                 DataTable dt = lookup.GetDataForDematDestatReg(vReportDematRegParamSC.NFIRMNUMBER, vReportDematRegParamSC.CWINTYPE, vReportDematRegParamSC.DFROMDATE,
                     vReportDematRegParamSC.DTODATE, vReportDematRegParamSC.CODE, vReportDematRegParamSC.CFROMCLIENTID, vReportDematRegParamSC.CTOCLIENTID,
                     vReportDematRegParamSC.ALPHA, vReportDematRegParamSC.CFROMCLIENTNAME, vReportDematRegParamSC.CTOCLIENTNAME, vReportDematRegParamSC.NONE,
                      vReportDematRegParamSC.UDSClients, vReportDematRegParamSC.CBRANCHCODE, vReportDematRegParamSC.CFROMFAMILYCODE, vReportDematRegParamSC.CTOFAMILYCODE,
                      vReportDematRegParamSC.IsSetupDate, vReportDematRegParamSC.IsAcceptAmtCreteria, vReportDematRegParamSC.IsRejectAmtCreteria, vReportDematRegParamSC.IsPendingAmtCreteria,
                      vReportDematRegParamSC.IsBranchLogin, vReportDematRegParamSC.UserName, vReportDematRegParamSC.CFINANCIALYEAR, ref vErr, true);

                 // Unlike the list methods, only the first two characters are compared, so "OK"
                 // with any suffix, e.g. "OK 42 rows", still counts as success.
                 if (vErr.Trim().Substring(0, 2) != "OK")
                 {
                     return null;
                 }

                 return dt;
             }
             catch (Exception ex)
             {
                 DALException.SendException(ex);
                 return null;
             }
        }

    }
}
