/*
 * Fetches annual income and transaction value report data by passing search criteria to MainReport
 * over the inherited currentDatabase. It returns null when the ref status does not start with
 * "OK", or when an exception is caught and DALException.SendException returns.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using DAL;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.Main_Reports;
using BelmeRa.Model.Reports;

namespace BelmeRa.DAL.Reports.Main_Reports
{
    public class AnnulIncomeTranValueDAL : DALBase
    {
        public AnnulIncomeTranValueDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        public DataTable GetAnnualIncomeTranValueData(AnnulIncomeTranValueSC vAnnulIncomeTranValue)
        {
            string vResult = "";

            try
            {
                MainReport vMainReport = new MainReport();
                vMainReport.OraConnection = currentDatabase;

                // Date range, branch, family range, group and client come from the search object.
                // Branch login, financial year and login name come from the current user. "Y"
                // becomes true, and any other value, including lowercase "y", becomes false.
                DataTable vDataTable = vMainReport.GetAnnualIncomeTranValueData(vAnnulIncomeTranValue.NFIRMNUMBER, vAnnulIncomeTranValue.DFROMDATE, vAnnulIncomeTranValue.DTODATE, vAnnulIncomeTranValue.CBRANCHCODE, vAnnulIncomeTranValue.FAMILYFROMCODE, vAnnulIncomeTranValue.FAMILYTOCODE, vAnnulIncomeTranValue.GROUPCODE, vAnnulIncomeTranValue.CCLIENTBOID,
                                                                                                    (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vResult, false);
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
