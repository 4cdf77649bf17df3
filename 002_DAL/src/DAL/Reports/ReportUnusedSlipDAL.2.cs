/*
 * Gathers data for the unused slip report. GetClientList fetches a client table through
 * Utility.GetBoSingle and returns it only when the returned message starts with "OK".
 * GetDataForUnusedSlip calls the stored procedure sp_getdatafordislet with the date range and a
 * WHERE fragment built from the chosen client ranges and the user's branch access. Both methods
 * send exceptions to DALException.SendException; after that, GetClientList returns null and
 * GetDataForUnusedSlip returns an empty DataSet.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using TelraVio;
using BelmeRa.Model.Reports;

namespace DAL.Reports
{
    public sealed class ReportUnusedSlipDAL : DALBase
    {
        #region Constructors
        public ReportUnusedSlipDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        #endregion
        #region Functions
        public DataTable GetClientList(int vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBoid)
        {
            string vMessage = "";
            try
            {
                Utility p_utility = new Utility();
                p_utility.OraConnection = currentDatabase;
                // IsBranchLogin is turned into a bool here, and any value other than exactly "Y",
                // "y" included, counts as false.
                DataTable dtbl = p_utility.GetBoSingle(vFirmnumber, vFromdate, vTodate, vBoid, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vMessage, true);

                // Anything not starting with "OK" returns null. A message shorter than two
                // characters after trimming makes Substring throw into the catch, which also
                // returns null.
                if (vMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dtbl;
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                return null;
            }
        }



        public DataSet GetDataForUnusedSlip(BelmeRa.Model.Reports.ReportUnusedSlipParamSC vReportUnusedSlipParamSC)
        {


            DataSet p_out_DataSet = new DataSet();
            DbCommand dbCommand = null;

            string vUptoPrintFilter = string.Empty;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.PK_DATA.sp_getdatafordislet");

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vReportUnusedSlipParamSC.NFIRMNUMBER);
                // Dates go to the procedure as dd/MM/yyyy text; the '/' in a .NET format string is
                // the current culture's date separator, so a culture with another separator sends
                // a different string.
                currentDatabase.AddInParameter(dbCommand, "icfromdate", DbType.String, vReportUnusedSlipParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "ictodate", DbType.String, vReportUnusedSlipParamSC.DTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "icunuseddis", DbType.String, "Y");
                currentDatabase.AddInParameter(dbCommand, "icmaindata", DbType.String, "select '1' as  nst from dual");

                // The BO id range applies only when both bounds are non-blank and CODE is set. The
                // bounds are inclusive text comparisons, so "100" to "199" also admits "1000".
                if (!string.IsNullOrWhiteSpace(vReportUnusedSlipParamSC.CFROMCLIENTID) && !string.IsNullOrWhiteSpace(vReportUnusedSlipParamSC.CTOCLIENTID) && vReportUnusedSlipParamSC.CODE)
                {
                    vUptoPrintFilter = string.Format(" and (TBLCDSLCLMAST.cclientboid>='{0}' and TBLCDSLCLMAST.cclientboid<='{1}')", vReportUnusedSlipParamSC.CFROMCLIENTID.Replace("'", "''"), vReportUnusedSlipParamSC.CTOCLIENTID.Replace("'", "''"));

                }


                // The name range works the same way under ALPHA and is appended with AND, so
                // setting both flags narrows by id and by name together.
                if (!string.IsNullOrWhiteSpace(vReportUnusedSlipParamSC.CFROMCLIENTNAME) && !string.IsNullOrWhiteSpace(vReportUnusedSlipParamSC.CTOCLIENTNAME) && vReportUnusedSlipParamSC.ALPHA)
                {
                    vUptoPrintFilter += string.Format(" and (TBLCDSLCLMAST.cclientname>='{0}' and TBLCDSLCLMAST.cclientname<='{1}')", vReportUnusedSlipParamSC.CFROMCLIENTNAME.Replace("'", "''"), vReportUnusedSlipParamSC.CTOCLIENTNAME.Replace("'", "''"));

                }

                if (vReportUnusedSlipParamSC.IsBranchLogin)
                {
                    // The parenthesis opened here is closed by the union in the next statement, so
                    // the two pieces must stay together. The allowed branches are those in the
                    // operator's user rows for the firm and year, plus sub-branches whose
                    // Callowdplogin is 'Y'.
                    vUptoPrintFilter += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vReportUnusedSlipParamSC.CFINANCIALYEAR?.Replace("'", "''"), vReportUnusedSlipParamSC.NFIRMNUMBER, vReportUnusedSlipParamSC.UserName?.Replace("'", "''"));

                    vUptoPrintFilter += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vReportUnusedSlipParamSC.NFIRMNUMBER, vReportUnusedSlipParamSC.UserName?.Replace("'", "''"));
                }
                currentDatabase.AddInParameter(dbCommand, "iccond", DbType.String, vUptoPrintFilter);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_third_table");

                string[] vDSReportTableMapping = { "TblDummy", "TblUnusedslip", "TblAuthorisesign" };
                // ExecuteDataSet replaces the empty DataSet created above; if it throws, the
                // caller receives that empty DataSet instead of null.
                p_out_DataSet = currentDatabase.ExecuteDataSet(dbCommand);
            }

            catch (Exception rex)
            {
                DALException.SendException(rex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }

            return p_out_DataSet;

        }
        #endregion

    }
}
