/*
 * Reads the demat, destat, remat and restat registers. The four list methods differ only in the
 * code string they pass to MISReports.GetListForClientDematDestatReg, together with the current
 * user's branch flag, login name and financial year. GetDataForDematReg runs the full filtered
 * register through GetDataForDematDestatReg, and takes its user values from the parameter object
 * instead. Each call creates a MISReports bound to currentDatabase and checks the status returned
 * by ref. Every method returns null both when the status is not OK and when an exception is caught
 * and reported.
 */
using System;
using System.Data;
using System.Data.Common;


using BelmeRa.Model.MISReports;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;
using TelraVio;

namespace DAL.MISReport
{
    /// <summary>
    /// The constructor forwards the user object to DALBase, and CurrUserObj and currentDatabase
    /// come from there.
    /// </summary>
    public sealed class rptDematRegDAL : DALBase
    {
        #region Constructors

        /// <summary>
        /// Parametrised Constructor
        /// </summary>
        /// <param name="vCurrUserObj">CurrUser Object</param>
        /// 
        public rptDematRegDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        /// <summary>
        /// Client list for the DEMAT register. The arguments are positional, and LoginName is
        /// passed before CFINANCIALYEAR here, the opposite of the status report calls, so copying
        /// argument lists between the two kinds of call needs care.
        /// </summary>
        public DataTable GetListForClientDematReg(int vfirmnumber ,string vClientid)
        {
            string errMsg = "";

            try
            {
                // Create base object 
                TelraVio.MISReports baseMISReports = new TelraVio.MISReports();
                baseMISReports.OraConnection = currentDatabase;
                // Selects the register type. The four list methods are otherwise the same line for
                // line, so a change to the shared call belongs in all four.
                string strCode = "DEMAT";

                // Call and return method 
                DataTable dtReturn = baseMISReports.GetListForClientDematDestatReg(vfirmnumber, vClientid, strCode
           , this.CurrUserObj.IsBranchLogin == "Y"
           , this.CurrUserObj.LoginName
           , this.CurrUserObj.CFINANCIALYEAR
           , ref errMsg);



                // Exact match after trimming. A status that is not OK returns null, the same as a
                // caught exception.
                if (errMsg.Trim() != "OK")
                {
                    return null;
                }

                return dtReturn;
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                return null;
            }

        }

        /// <summary>
        /// Same query as GetListForClientDematReg, for the DESTAT register.
        /// </summary>
        public DataTable GetListForClientDestatReg(int vfirmnumber, string vClientid)
        {
            string errMsg = "";

            try
            {
                // Create base object 
                TelraVio.MISReports baseMISReports = new TelraVio.MISReports();
                baseMISReports.OraConnection = currentDatabase;
                // Only this code string differs from the DEMAT list method.
                string strCode = "DESTAT";

                // Call and return method 

                DataTable dtReturn = baseMISReports.GetListForClientDematDestatReg(vfirmnumber, vClientid, strCode
           , this.CurrUserObj.IsBranchLogin == "Y"
           , this.CurrUserObj.LoginName
           , this.CurrUserObj.CFINANCIALYEAR
           , ref errMsg);



                if (errMsg.Trim() != "OK")
                {
                    return null;
                }

                return dtReturn;
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                return null;
            }

        }


        /// <summary>
        /// Same query as the other list methods, for the REMAT register.
        /// </summary>
        public DataTable GetListForClientRematReg(int vfirmnumber, string vClientid)
        {
            string errMsg = "";

            try
            {
                // Create base object 
                TelraVio.MISReports baseMISReports = new TelraVio.MISReports();
                baseMISReports.OraConnection = currentDatabase;
                // Register code passed as the third argument of the shared call.
                string strCode = "REMAT";

                // Call and return method 
                DataTable dtReturn = baseMISReports.GetListForClientDematDestatReg(vfirmnumber, vClientid, strCode
           , this.CurrUserObj.IsBranchLogin == "Y"
           , this.CurrUserObj.LoginName
           , this.CurrUserObj.CFINANCIALYEAR
           , ref errMsg);



                if (errMsg.Trim() != "OK")
                {
                    return null;
                }

                return dtReturn;
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                return null;
            }

        }


        /// <summary>
        /// Same query as the other list methods, for the RESTAT register.
        /// </summary>
        public DataTable GetListForClientRestatReg(int vfirmnumber, string vClientid)
        {
            string errMsg = "";

            try
            {
                // Create base object 
                TelraVio.MISReports baseMISReports = new TelraVio.MISReports();
                baseMISReports.OraConnection = currentDatabase;
                // Register code passed as the third argument of the shared call.
                string strCode = "RESTAT";

                // Call and return method 
                DataTable dtReturn = baseMISReports.GetListForClientDematDestatReg(vfirmnumber, vClientid, strCode
           , this.CurrUserObj.IsBranchLogin == "Y"
           , this.CurrUserObj.LoginName
           , this.CurrUserObj.CFINANCIALYEAR
           , ref errMsg);



                if (errMsg.Trim() != "OK")
                {
                    return null;
                }

                return dtReturn;
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                return null;
            }

        }


        /// <summary>
        /// Full register query. The branch login flag, user name and financial year come from the
        /// parameter object, not CurrUserObj, so whatever the caller set there is sent. CWINTYPE
        /// and the three amount criteria flags are passed straight through.
        /// </summary>
        public DataTable GetDataForDematReg(ReportDematRegParamSC vReportDematRegParamSC)
        {
            string errMsg = string.Empty;

            try
            {
                // Create base object 
                TelraVio.MISReports baseMISReports = new TelraVio.MISReports();
                // The call ends with a fixed true after the ref status argument, so this method
                // always passes that same final flag.
                baseMISReports.OraConnection = currentDatabase;
                // Call and return method 
                DataTable dtReturn = baseMISReports.GetDataForDematDestatReg(vReportDematRegParamSC.NFIRMNUMBER,
                                                                                   vReportDematRegParamSC.CWINTYPE,
                                                                                    vReportDematRegParamSC.DFROMDATE,
                                                                                    vReportDematRegParamSC.DTODATE,
                                                                                    vReportDematRegParamSC.CODE,
                                                                                    vReportDematRegParamSC.CFROMCLIENTID,
                                                                                    vReportDematRegParamSC.CTOCLIENTID,
                                                                                    vReportDematRegParamSC.ALPHA,
                                                                                    vReportDematRegParamSC.CFROMCLIENTNAME,
                                                                                    vReportDematRegParamSC.CTOCLIENTNAME,
                                                                                    vReportDematRegParamSC.NONE,
                                                                                    vReportDematRegParamSC.UDSClients,
                                                                                    vReportDematRegParamSC.CBRANCHCODE,
                                                                                    vReportDematRegParamSC.CFROMFAMILYCODE,
                                                                                    vReportDematRegParamSC.CTOFAMILYCODE,
                                                                                    vReportDematRegParamSC.IsSetupDate,
                                                                                    vReportDematRegParamSC.IsAcceptAmtCreteria,
                                                                                    vReportDematRegParamSC.IsRejectAmtCreteria,
                                                                                    vReportDematRegParamSC.IsPendingAmtCreteria,
                                                                                    vReportDematRegParamSC.IsBranchLogin,
                                                                                    vReportDematRegParamSC.UserName,
                                                                                    vReportDematRegParamSC.CFINANCIALYEAR,
                                                                                    ref errMsg,
                                                                                    true);


                // Only the first two characters are checked, so a status starting with OK passes.
                // A status shorter than two characters throws, is caught below and gives null, the
                // same result as a failed status.
                if (errMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return dtReturn;
            }
            catch (Exception e)
            {
                // Reports the exception, and the method then returns null.
                DALException.SendException(e);
                return null;
            }

        }
    }
}
