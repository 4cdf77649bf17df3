/*
 * MIS summaries the DAL asks for and no other piece of MISReports holds: the DP performance
 * summary (the counts behind GetDataForDpperformenceZoom), the DPJ9 holding-value list of BSDA
 * clients and the DP income by fee. Each reads the tables its neighbours read for the same data,
 * binds every value as a parameter, answers "OK" through lcErrorMessage (an out value where the
 * DAL passes it so) and, like the neighbours, adds the query to the message when lbReturnError is
 * set and the query fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        /// <summary>
        /// The values of one query, bound by position in the order Bind is called (:p1, :p2, ...),
        /// so each place in the text gets its own name.
        /// </summary>
        private sealed class QueryValues
        {
            public readonly List<KeyValuePair<string, object>> Values = new List<KeyValuePair<string, object>>();

            public string Bind(object vValue)
            {
                string lcName = "p" + (Values.Count + 1);
                Values.Add(new KeyValuePair<string, object>(lcName, vValue));
                return ":" + lcName;
            }
        }

        private DataTable ExecuteDataTable(string lcQuery, QueryValues loValues)
        {
            DbCommand loCommand = null;
            try
            {
                loCommand = OraConnection.GetSqlStringCommand(lcQuery);
                foreach (KeyValuePair<string, object> loValue in loValues.Values)
                {
                    DbType leType = loValue.Value is DateTime ? DbType.Date : loValue.Value is long ? DbType.Int64 : DbType.String;
                    OraConnection.AddInParameter(loCommand, loValue.Key, leType, loValue.Value);
                }
                DataSet loDataSet = OraConnection.ExecuteDataSet(loCommand);
                return loDataSet.Tables.Count > 0 ? loDataSet.Tables[0] : null;
            }
            finally
            {
                if (loCommand != null)
                {
                    loCommand.Dispose();
                }
            }
        }

        /// <summary>
        /// One row a caption of the DP performance zoom (CINSTTYPE): for the three account captions
        /// the number of accounts opened, opened and still active, or closed in the period; for each
        /// transaction caption the number of transactions, of slips and of accounts, over the same
        /// fee codes, dates, branch and family range as the zoom.
        /// </summary>
        public DataTable GetDataForDpperformence(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBranchcode,
                                                 string vFamilyFromcode, string vFamilyTocode,
                                                 out string lcErrorMessage, bool lbReturnError = false)
        {
            var loQueryBuilder = new StringBuilder();
            var loValues = new QueryValues();
            try
            {
                loQueryBuilder.AppendLine(" with tblclient as (select TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cclientboid, TBLCDSLCLMAST.cclientstatus ");
                loQueryBuilder.AppendLine("   from TBLCDSLCLMAST ");
                loQueryBuilder.AppendLine(string.Format("  where TBLCDSLCLMAST.nfirmnumber = {0} ", loValues.Bind(vFirmnumber)));
                if (!string.IsNullOrWhiteSpace(vBranchcode))
                {
                    loQueryBuilder.AppendLine(string.Format("    and TBLCDSLCLMAST.cbranchcode = {0} ", loValues.Bind(vBranchcode)));
                }
                if (!string.IsNullOrWhiteSpace(vFamilyFromcode) && !string.IsNullOrWhiteSpace(vFamilyTocode))
                {
                    loQueryBuilder.AppendLine(string.Format("    and TBLCDSLCLMAST.cfamilycode >= {0} and TBLCDSLCLMAST.cfamilycode <= {1} ", loValues.Bind(vFamilyFromcode), loValues.Bind(vFamilyTocode)));
                }
                loQueryBuilder.AppendLine(" ), tbltrn as (select TBLCDSLTRNHISTORYNEW.nfeescode, TBLCDSLTRNHISTORYNEW.ntransactioncode, TBLCDSLTRNHISTORYNEW.ntransactiontype, ");
                loQueryBuilder.AppendLine("   TBLCDSLTRNHISTORYNEW.cincludetransaction, TBLCDSLTRNHISTORYNEW.nserialno, TBLCDSLTRNHISTORYNEW.ndrnnumber, TBLCDSLTRNHISTORYNEW.cclientboid ");
                loQueryBuilder.AppendLine("   from TBLCDSLTRNHISTORYNEW, tblclient ");
                loQueryBuilder.AppendLine("  where TBLCDSLTRNHISTORYNEW.nfirmnumber = tblclient.nfirmnumber ");
                loQueryBuilder.AppendLine("    and TBLCDSLTRNHISTORYNEW.cclientboid = tblclient.cclientboid ");
                loQueryBuilder.AppendLine(string.Format("    and TBLCDSLTRNHISTORYNEW.dtransactiondate >= {0} and TBLCDSLTRNHISTORYNEW.dtransactiondate <= {1} ", loValues.Bind(vFromdate), loValues.Bind(vTodate)));
                loQueryBuilder.AppendLine("    and TBLCDSLTRNHISTORYNEW.ntransactiontype <> -10 ) ");

                string[,] loAccounts =
                {
                    { "Accounts Opened", "daccountopeningdate", "" },
                    { "Accounts Opened and Active", "daccountopeningdate", " and tblclient.cclientstatus = 'A' " },
                    { "Accounts Closed", "daccountclosingdate", "" }
                };
                for (int i = 0; i < loAccounts.GetLength(0); i++)
                {
                    loQueryBuilder.AppendLine(i == 0 ? " select " : " union all select ");
                    loQueryBuilder.AppendLine(string.Format(" '{0}' as cinsttype, null as ntotaltransaction, null as ntotalslips, count(*) as noofaccounts ", loAccounts[i, 0]));
                    loQueryBuilder.AppendLine("   from TBLCDSLCLDETAILS, tblclient ");
                    loQueryBuilder.AppendLine("  where TBLCDSLCLDETAILS.nfirmnumber = tblclient.nfirmnumber and TBLCDSLCLDETAILS.cclientboid = tblclient.cclientboid ");
                    loQueryBuilder.AppendLine(string.Format("    and TBLCDSLCLDETAILS.{0} >= {1} and TBLCDSLCLDETAILS.{0} <= {2} {3}", loAccounts[i, 1], loValues.Bind(vFromdate), loValues.Bind(vTodate), loAccounts[i, 2]));
                }

                // The captions and fee-code conditions of the zoom's transaction options; demat
                // slips are counted by DRN number as the zoom lists them.
                string[,] loTransactions =
                {
                    { "Pledge", "nfeescode = 20", "nserialno" },
                    { "Un-Pledge", "nfeescode = 22", "nserialno" },
                    { "Inter Depository", "nfeescode in (16, 17)", "nserialno" },
                    { "On Market", "nfeescode in (6, 9)", "nserialno" },
                    { "Early Pay-In", "((nfeescode = 23 and ntransactioncode = 2277) or (nfeescode = 0 and ntransactioncode = 2277 and ntransactiontype = 4 and cincludetransaction = 'Y'))", "nserialno" },
                    { "Off Market", "nfeescode in (10, 11, 12, 13)", "nserialno" },
                    { "Demat Confirm", "nfeescode = 4", "ndrnnumber" },
                    { "Demat Rejection", "nfeescode = 27", "ndrnnumber" },
                    { "Remat Confirm", "nfeescode = 5", "nserialno" },
                    { "NSCCL", "nfeescode in (18, 19)", "nserialno" },
                    { "Restat Confirm", "nfeescode = 60", "nserialno" },
                    { "Destat Confirm", "nfeescode = 57", "nserialno" }
                };
                for (int i = 0; i < loTransactions.GetLength(0); i++)
                {
                    loQueryBuilder.AppendLine(string.Format(" union all select '{0}' as cinsttype, count(*) as ntotaltransaction, count(distinct {1}) as ntotalslips, count(distinct cclientboid) as noofaccounts ", loTransactions[i, 0], loTransactions[i, 2]));
                    loQueryBuilder.AppendLine(string.Format("   from tbltrn where {0} ", loTransactions[i, 1]));
                }

                DataTable loTable = ExecuteDataTable(loQueryBuilder.ToString(), loValues);
                lcErrorMessage = "OK";
                return loTable;
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loQueryBuilder.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// The DPJ9 list: each BSDA client's holding values on the holding dates of the period
        /// (TBLCDSLCLHOLDINGVALUE, as the BSDA holding report reads it) with their total, the BSDA
        /// flag of the client's last bill on or before the holding date (CBSDASTATUSASON) and the
        /// client's BSDA flag now (CBSDASTATUSCURRENT).
        /// </summary>
        public DataTable GetDataForDPJ9(long vFirmnumber, DateTime vFromdate, DateTime vTodate, out string lcErrorMessage, bool lbReturnError = false)
        {
            var loQueryBuilder = new StringBuilder();
            var loValues = new QueryValues();
            try
            {
                loQueryBuilder.AppendLine(" select TBLCDSLCLHOLDINGVALUE.cclientboid, TBLCDSLCLMAST.cclientname, TBLCDSLCLMAST.cldclientcode, TBLCDSLCLHOLDINGVALUE.dholdingdate, ");
                loQueryBuilder.AppendLine("        nvl(TBLCDSLCLHOLDINGVALUE.nholdingvalue, 0) as nholdingvalue, nvl(TBLCDSLCLHOLDINGVALUE.nholdingvaluendebt, 0) as nholdingvaluendebt, ");
                loQueryBuilder.AppendLine("        nvl(TBLCDSLCLHOLDINGVALUE.nholdingvalue, 0) + nvl(TBLCDSLCLHOLDINGVALUE.nholdingvaluendebt, 0) as ntotalvalue, ");
                loQueryBuilder.AppendLine("        nvl((select max(TBLCDSLBILLSUMMARY.cbsdaaccount) keep (dense_rank last order by TBLCDSLBILLSUMMARY.dbilldate) ");
                loQueryBuilder.AppendLine("               from TBLCDSLBILLSUMMARY ");
                loQueryBuilder.AppendLine("              where TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLHOLDINGVALUE.nfirmnumber ");
                loQueryBuilder.AppendLine("                and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLHOLDINGVALUE.cclientboid ");
                loQueryBuilder.AppendLine("                and TBLCDSLBILLSUMMARY.dbilldate <= TBLCDSLCLHOLDINGVALUE.dholdingdate), 'N') as cbsdastatusason, ");
                loQueryBuilder.AppendLine("        nvl(TBLCDSLCLFLAGDETAILS.cbsdaaccount, 'N') as cbsdastatuscurrent ");
                loQueryBuilder.AppendLine("   from TBLCDSLCLHOLDINGVALUE, TBLCDSLCLMAST, TBLCDSLCLFLAGDETAILS ");
                loQueryBuilder.AppendLine(string.Format("  where TBLCDSLCLHOLDINGVALUE.nfirmnumber = {0} ", loValues.Bind(vFirmnumber)));
                loQueryBuilder.AppendLine(string.Format("    and TBLCDSLCLHOLDINGVALUE.dholdingdate >= {0} and TBLCDSLCLHOLDINGVALUE.dholdingdate <= {1} ", loValues.Bind(vFromdate), loValues.Bind(vTodate)));
                loQueryBuilder.AppendLine("    and TBLCDSLCLHOLDINGVALUE.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loQueryBuilder.AppendLine("    and TBLCDSLCLHOLDINGVALUE.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loQueryBuilder.AppendLine("    and TBLCDSLCLHOLDINGVALUE.nfirmnumber = TBLCDSLCLFLAGDETAILS.nfirmnumber(+) ");
                loQueryBuilder.AppendLine("    and TBLCDSLCLHOLDINGVALUE.cclientboid = TBLCDSLCLFLAGDETAILS.cclientboid(+) ");
                loQueryBuilder.AppendLine("  order by TBLCDSLCLHOLDINGVALUE.dholdingdate, TBLCDSLCLMAST.cclientname ");

                DataTable loTable = ExecuteDataTable(loQueryBuilder.ToString(), loValues);
                lcErrorMessage = "OK";
                return loTable;
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loQueryBuilder.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// The DP income of the period by fee (CFEESDESCRIPTION), over the billed transactions as the
        /// transaction breakup reads them: value of the securities moved (NVAL), accounts (NCOUNT),
        /// slips (NTOTSLIP), amount billed (NBILLAMT, the manual rate where one was set) and number
        /// of transactions.
        /// </summary>
        public DataTable GetDataForDpIncome(long vFirmnumber, DateTime vFromdate, DateTime vTodate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            var loQueryBuilder = new StringBuilder();
            var loValues = new QueryValues();
            try
            {
                loQueryBuilder.AppendLine(string.Format(" with tblparam as (select nfirmnumber, cgetfacevalue, cgetlastclrate from TBLCDSLPARAMETER where nfirmnumber = {0}) ", loValues.Bind(vFirmnumber)));
                loQueryBuilder.AppendLine(" select TBLCDSLDPCLFEES.cfeesdescription, ");
                loQueryBuilder.AppendLine("        sum(nvl(TBLCDSLTRNHISTORYNEW.nquantity, 0) * decode(nvl(TBLCDSLTRNHISTORYNEW.ncdslrateapplicable, 0), 0, 0, ");
                loQueryBuilder.AppendLine("            dpcdsl.NEWCLOSINGRATE(TBLCDSLTRNHISTORYNEW.cisincode, TBLCDSLTRNHISTORYNEW.dtransactiondate, tblparam.cgetfacevalue, tblparam.cgetlastclrate).getrate())) as nval, ");
                loQueryBuilder.AppendLine("        count(distinct TBLCDSLTRNHISTORYNEW.cclientboid) as ncount, ");
                loQueryBuilder.AppendLine("        count(distinct TBLCDSLTRNHISTORYNEW.nserialno) as ntotslip, ");
                loQueryBuilder.AppendLine("        sum(decode(nvl(TBLCDSLTRNHISTORYNEW.nmanualrate, 0), 0, nvl(TBLCDSLTRNHISTORYNEW.nrateapplied, 0), TBLCDSLTRNHISTORYNEW.nmanualrate)) as nbillamt, ");
                loQueryBuilder.AppendLine("        count(*) as ntransactions ");
                loQueryBuilder.AppendLine("   from TBLCDSLTRNHISTORYNEW, TBLCDSLDPCLFEES, tblparam ");
                loQueryBuilder.AppendLine("  where TBLCDSLTRNHISTORYNEW.nfirmnumber = tblparam.nfirmnumber ");
                loQueryBuilder.AppendLine("    and TBLCDSLTRNHISTORYNEW.nfeescode = TBLCDSLDPCLFEES.nfeescode ");
                loQueryBuilder.AppendLine("    and TBLCDSLTRNHISTORYNEW.ctransactionbilled = 'Y' ");
                loQueryBuilder.AppendLine("    and TBLCDSLTRNHISTORYNEW.ntransactiontype <> -10 ");
                loQueryBuilder.AppendLine(string.Format("    and TBLCDSLTRNHISTORYNEW.dtransactiondate >= {0} and TBLCDSLTRNHISTORYNEW.dtransactiondate <= {1} ", loValues.Bind(vFromdate), loValues.Bind(vTodate)));
                loQueryBuilder.AppendLine("  group by TBLCDSLDPCLFEES.cfeesdescription ");
                loQueryBuilder.AppendLine("  order by TBLCDSLDPCLFEES.cfeesdescription ");

                DataTable loTable = ExecuteDataTable(loQueryBuilder.ToString(), loValues);
                lcErrorMessage = "OK";
                return loTable;
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loQueryBuilder.ToString();
                }
                throw;
            }
        }
    }
}
