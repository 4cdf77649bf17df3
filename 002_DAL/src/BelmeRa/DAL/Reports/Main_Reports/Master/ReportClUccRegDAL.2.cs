/*
 * Supplies two queries for the UCC register screens: a single-client lookup through
 * Utility.GetBoSingle and the register data through MainReport.ReportUCCRegData. Both attach the
 * inherited currentDatabase to the helper object before calling it. Both take branch login,
 * financial year and login name from the current user rather than from the caller. A ref status
 * beginning with "OK" means success. Any other status, or a caught exception once
 * DALException.SendException returns, yields null.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using DAL;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.Main_Reports;
using BelmeRa.Model.Reports;

namespace BelmeRa.DAL.Reports.Main_Reports.Master
{
    public sealed class ReportClUccRegDAL : DALBase
    {
        public ReportClUccRegDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// After a caught exception this returns null, as it does for a non-"OK" status.
        /// </summary>
        public DataTable GetBoSingle(long vFirmnumber, DateTime vFromDate, DateTime vToDate, string vCode)
        {
            DataTable vDataTable = null;
            try
            {
                vDataTable = new DataTable();
                string vResult = "";
                // The long firm number is cast to int for the call, which keeps only the low 32
                // bits unless overflow checking is enabled for the build.
                Utility vUtility = new Utility();
                vUtility.OraConnection = currentDatabase;

                // GetBoSingle is TelraVio's Utility query, which takes the branch login as a boolean.
                vDataTable = vUtility.GetBoSingle((int)vFirmnumber, vFromDate, vToDate, vCode, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName , ref vResult, false);

                // Dropping the local reference does not affect vDataTable, which already holds the
                // call's result.
                vUtility = null;
                                
                // Prefix test: a trimmed status starting with "OK" passes.
                if (vResult.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vDataTable;
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
                vDataTable = null;
            }
            finally
            {
            }
            return vDataTable;
        }

        /// <summary>
        /// Takes a PoaAndNomineeRegisterParamSC and feeds its fields to ReportUCCRegData.
        /// </summary>
        public DataTable GetData(PoaAndNomineeRegisterParamSC vPoaAndNomineeRegisterParamSC)
        {
            string vResult = string.Empty;

            try
            {
                MainReport vMainReport = new MainReport();
                vMainReport.OraConnection = currentDatabase;

                // Branch login goes through as the user's raw string, not converted to a boolean
                // as in GetBoSingle. The last argument is true here.
                DataTable vDataTable = vMainReport.ReportUCCRegData(vPoaAndNomineeRegisterParamSC.NFIRMNUMBER, vPoaAndNomineeRegisterParamSC.DFROMDATE, vPoaAndNomineeRegisterParamSC.DTODATE, vPoaAndNomineeRegisterParamSC.ISFirst,
                                                    vPoaAndNomineeRegisterParamSC.CFROMCLIENTNAME, vPoaAndNomineeRegisterParamSC.CTOCLIENTNAME, vPoaAndNomineeRegisterParamSC.ALPHA, vPoaAndNomineeRegisterParamSC.CFROMCLIENTID, vPoaAndNomineeRegisterParamSC.CTOCLIENTID,
                                                    vPoaAndNomineeRegisterParamSC.CODE, vPoaAndNomineeRegisterParamSC.UDSClients, vPoaAndNomineeRegisterParamSC.NONE, vPoaAndNomineeRegisterParamSC.CMID, vPoaAndNomineeRegisterParamSC.IsACOpenDate, vPoaAndNomineeRegisterParamSC.CINCLUDENONOMINEE,
                                                    vPoaAndNomineeRegisterParamSC.NSORTORDER, CurrUserObj.IsBranchLogin, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vResult, true);

                vMainReport = null;

                // A trimmed status starting with "OK" passes; otherwise the method returns null.
                if (vResult.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vDataTable;
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
                return null;
            }
        }
    }
}
