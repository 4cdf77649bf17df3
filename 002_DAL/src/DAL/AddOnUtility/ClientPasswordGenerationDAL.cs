/*
 * Supports bulk client password generation for a firm. GetClientListForPasswordGeneration builds a
 * literal Oracle query for distinct active clients whose accounts opened inside a date range, and
 * it returns the first result table. GeneratePassword turns the optional filters on its parameter
 * object into one text fragment of extra where-conditions. These are a client list, a branch, and
 * family, name and client-id ranges. It hands that fragment, the password composition settings and
 * a date range to a stored procedure. The procedure streams a result cursor into the BorrowReader
 * and reports a result string. The filter text is built before the try block, so errors raised
 * while building it do not go through DALException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data;
using Model.Authentication;
using BelmeRa.DAL;

namespace DAL.AddOnUtility
{
    public sealed class ClientPasswordGenerationDAL : DALBase
    {
        public ClientPasswordGenerationDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Gets Client List For Password generation
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vFromdate"></param>
        /// <param name="vTodate"></param>
        /// <returns></returns>
        public DataTable GetClientListForPasswordGeneration(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            DataSet ds = null;
            DbCommand dbCommand = null;
            StringBuilder vSql = null;
            try
            {
                vSql = new StringBuilder();

                vSql.AppendLine(" select distinct tblclmast.nfirmnumber as nfirmnumber, ");
                // initcap returns the status description with the first letter of each word in
                // capitals and the rest in lower case.
                vSql.AppendLine(" tblclmast.cclientboid as cClientBoId,tblclmast.cclientname as cClientName,tblclmast.cbranchcode,tblclmast.CFAMILYCODE,tblclmast.cgroupcode,initcap(tbldpstatus.cdpstatusdescription) as cdpstatusdescription,tblclmast.cclientstatus,tblcldetails.daccountopeningdate,tblcldetails.daccountclosingdate ");
                vSql.AppendLine(" from tblclmast,   tbldpstatus,tblcldetails ");
                // Only clients whose status code is 'A' are listed.
                vSql.AppendLine(" where tblclmast.cclientstatus='A' ");
                vSql.AppendFormat(" and tblclmast.nfirmnumber = {0} ", vFirmnumber);
                // The Oracle (+) marks an outer join onto tbldpstatus, so a client with no
                // matching status row still appears, with a null description.
                vSql.AppendLine(" and tblclmast.cclientstatus = tbldpstatus.cdpstatus(+) ");
                // Master and detail rows are matched on both firm number and client id.
                vSql.AppendFormat(" and tblclmast.nfirmnumber =tblcldetails.nfirmnumber ");
                vSql.AppendFormat(" and tblclmast.cClientBoId =tblcldetails.cClientBoId ");
                // Both bounds are inclusive (>= and <=). Each date is passed as dd/MM/yyyy text
                // and turned back into a date by to_date with the matching mask.
                vSql.AppendFormat(" and tblcldetails.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                vSql.AppendFormat(" and tblcldetails.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                vSql.AppendLine(" order by tblclmast.cclientboid");
                
                dbCommand = currentDatabase.GetSqlStringCommand(vSql.ToString());
                ds = currentDatabase.ExecuteDataSet(dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            // Only the first table of the returned DataSet is handed back.
            return ds.Tables[0];
        }

        /// <summary>
        /// Method is used to Generate Password
        /// </summary>
        /// <param name="vClientPasswordGenerationSC"></param>
        /// <param name="vBorrowReader"></param>
        /// <returns></returns>
        public string GeneratePassword(Model.AddOnUtility.ClientPasswordGenerationSC vClientPasswordGenerationSC, BorrowReader vBorrowReader)
        {
            string vReturnValue = string.Empty;
            string vQuery = string.Empty;
            StringBuilder vSql = new StringBuilder();
            DbCommand dbCommand = null;

            // Each filter below is added only when its inputs are non-blank; when none apply,
            // vQuery stays empty and the procedure receives an empty condition string.
            if (!string.IsNullOrWhiteSpace(vClientPasswordGenerationSC.UDSClients))
            {
                // This is the first fragment, so it assigns vQuery, and every later filter appends
                // with +=; whatever ToSqlInList returns is placed right after 'in'.
                vQuery = string.Format(" and tblclmast.cclientboid in {0} ", ToSqlInList(vClientPasswordGenerationSC.UDSClients));
            }

            if (!string.IsNullOrWhiteSpace(vClientPasswordGenerationSC.CBRANCHCODE))
            {
                // Single quotes are doubled so the value stays inside its SQL string literal, e.g.
                // A'B becomes A''B; the whole branch value sits in one quoted literal, so it
                // matches a single branch code.
                vQuery += string.Format(" and tblclmast.cbranchcode in ( '{0}' )", vClientPasswordGenerationSC.CBRANCHCODE.Replace("'", "''"));
            }

            if (!string.IsNullOrWhiteSpace(vClientPasswordGenerationSC.CFROMFAMILYCODE) && !string.IsNullOrWhiteSpace(vClientPasswordGenerationSC.CTOFAMILYCODE))
            {
                    // Family codes are compared as text, both ends inclusive; with F1 and F9 this
                    // appends ' and (tblclmast.cfamilycode >=  'F1'  and tblclmast.cfamilycode <=
                    // 'F9' )'.
                    vQuery += string.Format(" and (tblclmast.cfamilycode >=  '{0}'  and tblclmast.cfamilycode <=  '{1}' )", vClientPasswordGenerationSC.CFROMFAMILYCODE.Replace("'", "''"), vClientPasswordGenerationSC.CTOFAMILYCODE.Replace("'", "''"));
            }

            // The name range is added only when both names are given and ALPHA is true; the stored
            // names are trimmed before comparison.
            if (!string.IsNullOrWhiteSpace(vClientPasswordGenerationSC.CFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vClientPasswordGenerationSC.CTOCLIENTNAME) && vClientPasswordGenerationSC.ALPHA)
            {
                vQuery += string.Format(" And (trim(Tblclmast.cClientname) >= '{0}' ", vClientPasswordGenerationSC.CFROMCLIENTNAME.Replace("'", "''"));
                vQuery += string.Format(" And trim(Tblclmast.cClientname) <= '{0}' )", vClientPasswordGenerationSC.CTOCLIENTNAME.Replace("'", "''"));
            }
            // The client-id range likewise needs both ids and the CODE flag; ALPHA and CODE are
            // checked separately, so both ranges can be added together.
            if (!string.IsNullOrWhiteSpace(vClientPasswordGenerationSC.CFROMCLIENTID) & !string.IsNullOrWhiteSpace(vClientPasswordGenerationSC.CTOCLIENTID) && vClientPasswordGenerationSC.CODE)
            {
                vQuery += string.Format(" And (Tblclmast.Cclientboid >= '{0}' ", vClientPasswordGenerationSC.CFROMCLIENTID.Replace("'", "''"));
                vQuery += string.Format(" And Tblclmast.Cclientboid <= '{0}' )", vClientPasswordGenerationSC.CTOCLIENTID.Replace("'", "''"));
            }
            vSql.AppendLine(vQuery);
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_clpassSL");

                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vClientPasswordGenerationSC.NFIRMNUMBER);
                // icuact is always sent as an empty string by this method.
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, "");
                // The assembled fragment travels as text in icsqlstring; with only branch B1 set
                // it is ' and tblclmast.cbranchcode in ( 'B1' )'.
                currentDatabase.AddInParameter(dbCommand, "icsqlstring", DbType.String, vQuery.ToString());

                // The five pass settings and the PAN value are forwarded unchanged from the
                // parameter object.
                currentDatabase.AddInParameter(dbCommand, "icclientpass", DbType.String, vClientPasswordGenerationSC.CCLIENTPASS);
                currentDatabase.AddInParameter(dbCommand, "icdpinertpass", DbType.String, vClientPasswordGenerationSC.CDPINERTPASS);
                currentDatabase.AddInParameter(dbCommand, "iclowerpass", DbType.String, vClientPasswordGenerationSC.CLOWERPASS);
                currentDatabase.AddInParameter(dbCommand, "icnumericpass", DbType.String, vClientPasswordGenerationSC.CNUMERICPASS);
                currentDatabase.AddInParameter(dbCommand, "icupperpass", DbType.String, vClientPasswordGenerationSC.CUPPERPASS);
                currentDatabase.AddInParameter(dbCommand, "icpan", DbType.String, vClientPasswordGenerationSC.CPAN);
                currentDatabase.AddInParameter(dbCommand, "icstdate", DbType.String, vClientPasswordGenerationSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "icendate", DbType.String, vClientPasswordGenerationSC.DTODATE.ToString("dd/MM/yyyy"));

                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_table");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);

                // GetResult is read after the reader has been filled, and that string is what the
                // method returns.
                vReturnValue = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return vReturnValue;
        }
    }
}
