/*
 * Builds and runs the Oracle work behind client password generation for a firm.
 * GetClientListForPasswordGeneration assembles a select over the client master, DP status and
 * client detail tables, and returns the first table of the result. GeneratePassword turns the
 * optional filters of a ClientPasswordGenerationSC into a string of SQL conditions. It passes that
 * string, with the password options, to the dpcdsl.sp_clpassSL procedure. Both methods use the
 * currentDatabase inherited from DALBase, hand any exception to DALException.SendException and
 * dispose their command in finally. Text filters placed in SQL go through EscapeQuote, except the
 * client list, which ToSqlInList renders.
 */
using DAL;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace DAL.AddOnUtility
{
    public sealed class ClientPasswordGenerationDAL : DALBase
    {
        public ClientPasswordGenerationDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Returns active clients of one firm whose account opening date lies from vFromdate to
        /// vTodate, both bounds inclusive, ordered by BO id. Values are written straight into the
        /// SQL text. Dates are formatted as day/month/four-digit year to match the to_date mask.
        /// </summary>
        public DataTable GetClientListForPasswordGeneration(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vIncludeinstabo)
        {
            DataSet lResultDataSet = null;
            DbCommand lDbCommand = null;
            StringBuilder lSBuilder = null;
            try
            {
                lSBuilder = new StringBuilder();
                // distinct collapses identical rows that the three-table join produces.
                lSBuilder.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                lSBuilder.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription," +
                                       "TBLCDSLCLMAST.cclientstatus,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate ");
                lSBuilder.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS ");
                // The status is trimmed before the test, so a padded value such as 'A ' still
                // counts as active.
                lSBuilder.AppendLine(" where trim(TBLCDSLCLMAST.cclientstatus) in ('A','ACT') ");

                // Only the exact string "N" excludes insta-flagged clients; null, "n" or any other
                // value keeps them.
                if (vIncludeinstabo == "N")
                    lSBuilder.AppendFormat(" and TBLCDSLCLMAST.cinstaflag<>'Y' ");

                lSBuilder.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                // The (+) marks an Oracle outer join: a client whose status has no row in
                // TBLCDSLDPSTATUS is kept, with a null status description.
                lSBuilder.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                // The detail table is an inner join on both firm number and BO id, so a client
                // without a detail row is dropped.
                lSBuilder.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber =TBLCDSLCLDETAILS.nfirmnumber ");
                lSBuilder.AppendFormat(" and TBLCDSLCLMAST.cClientBoId =TBLCDSLCLDETAILS.cClientBoId ");
                lSBuilder.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                // to_date with this mask yields midnight of the given day, so the upper bound
                // compares against the start of vTodate.
                lSBuilder.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                lSBuilder.AppendLine(" order by TBLCDSLCLMAST.cclientboid");


                lDbCommand = currentDatabase.GetSqlStringCommand(lSBuilder.ToString());
                lResultDataSet = currentDatabase.ExecuteDataSet(lDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
            return lResultDataSet.Tables[0];
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// A'B becomes A''B. Null stays null, which string.Format then renders as an empty literal
        /// ''.
        /// </summary>
        private static string EscapeQuote(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }
        /// <summary>
        /// Builds a string of "and ..." conditions from the filters that are filled in, then runs
        /// dpcdsl.sp_clpassSL and returns the text GetResult reads. Rows of cur_out_table reach the
        /// caller through vBorrowReader.
        /// </summary>
        public string GeneratePassword(ClientPasswordGenerationSC vClientPasswordGenerationSC, BorrowReader vBorrowReader)
        {
            string lResult = string.Empty;
            String lParamsdebug = string.Empty;
            StringBuilder lWhereClause = new StringBuilder();
            DbCommand lDbCommand = null;
            // Each filter is added only when its inputs are non-blank. A search object with none
            // filled and CIncludeinstabo not "N" sends an empty string as icsqlstring.
            if (!string.IsNullOrWhiteSpace(vClientPasswordGenerationSC.UDSClients))
            {
                lParamsdebug = string.Format(" and TBLCDSLCLMAST.cclientboid in {0} ", ToSqlInList(vClientPasswordGenerationSC.UDSClients));
            }
            if (!string.IsNullOrWhiteSpace(vClientPasswordGenerationSC.CBRANCHCODE))
            {
                lParamsdebug +=
                    string.Format(" and TBLCDSLCLMAST.cbranchcode in ( '{0}' )", EscapeQuote(vClientPasswordGenerationSC.CBRANCHCODE));
            }
            // The family code range needs both ends; with only one end filled, no family condition
            // is added. Codes compare as strings, both bounds inclusive.
            if (!string.IsNullOrWhiteSpace(vClientPasswordGenerationSC.CFROMFAMILYCODE) && !string.IsNullOrWhiteSpace(vClientPasswordGenerationSC.CTOFAMILYCODE))
            {
                lParamsdebug += string.Format(" and (TBLCDSLCLMAST.cfamilycode >=  '{0}'  and TBLCDSLCLMAST.cfamilycode <=  '{1}' )", EscapeQuote(vClientPasswordGenerationSC.CFROMFAMILYCODE), EscapeQuote(vClientPasswordGenerationSC.CTOFAMILYCODE));

            }
            // The name range is added only when both names are non-blank and ALPHA is true. Stored
            // names are trimmed before the inclusive comparison.
            if (!string.IsNullOrWhiteSpace(vClientPasswordGenerationSC.CFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vClientPasswordGenerationSC.CTOCLIENTNAME) && vClientPasswordGenerationSC.ALPHA)
            {
                lParamsdebug += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeQuote(vClientPasswordGenerationSC.CFROMCLIENTNAME));
                lParamsdebug += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeQuote(vClientPasswordGenerationSC.CTOCLIENTNAME));
            }
            // The BO id range likewise needs both ids and the CODE flag to be set.
            if (!string.IsNullOrWhiteSpace(vClientPasswordGenerationSC.CFROMCLIENTID) & !string.IsNullOrWhiteSpace(vClientPasswordGenerationSC.CTOCLIENTID) && vClientPasswordGenerationSC.CODE)
            {
                lParamsdebug += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeQuote(vClientPasswordGenerationSC.CFROMCLIENTID));
                lParamsdebug += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeQuote(vClientPasswordGenerationSC.CTOCLIENTID));
            }
            if (vClientPasswordGenerationSC.CIncludeinstabo == "N")
                lParamsdebug += string.Format(" And TBLCDSLCLMAST.cinstaflag<>'Y' ");
            try
            {

                lWhereClause.AppendLine(lParamsdebug);

                // SetResult is called right after the command is created and before the inputs are
                // added. GetResult reads the result only after the reader has run.
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_clpassSL");
                DALDatabase.SetResult(currentDatabase, lDbCommand);

                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vClientPasswordGenerationSC.NFIRMNUMBER);
                // icuact is always sent as an empty string from this method.
                currentDatabase.AddInParameter(lDbCommand, "icuact", DbType.String, "");
                // The procedure receives the assembled conditions as plain text.
                currentDatabase.AddInParameter(lDbCommand, "icsqlstring", DbType.String, lParamsdebug.ToString());
                currentDatabase.AddInParameter(lDbCommand, "icclientpass", DbType.String, vClientPasswordGenerationSC.CCLIENTPASS);
                currentDatabase.AddInParameter(lDbCommand, "icdpinertpass", DbType.String, vClientPasswordGenerationSC.CDPINERTPASS);
                currentDatabase.AddInParameter(lDbCommand, "iclowerpass", DbType.String, vClientPasswordGenerationSC.CLOWERPASS);
                currentDatabase.AddInParameter(lDbCommand, "icnumericpass", DbType.String, vClientPasswordGenerationSC.CNUMERICPASS);
                currentDatabase.AddInParameter(lDbCommand, "icupperpass", DbType.String, vClientPasswordGenerationSC.CUPPERPASS);
                currentDatabase.AddInParameter(lDbCommand, "icpan", DbType.String, vClientPasswordGenerationSC.CPAN);
                // Dates are sent as day/month/four-digit year text, not as date parameters.
                currentDatabase.AddInParameter(lDbCommand, "icstdate", DbType.String, vClientPasswordGenerationSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lDbCommand, "icendate", DbType.String, vClientPasswordGenerationSC.DTODATE.ToString("dd/MM/yyyy"));


                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_table");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);

                lResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
            return lResult;
        }
    }
}
