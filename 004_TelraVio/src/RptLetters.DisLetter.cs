/*
 * Builds the DIS letter query and hands it to an Oracle stored procedure that returns three result
 * sets. GetDataForRptDISLetter turns its filter arguments into a condition fragment. It writes a
 * main select over client, address, holder and cheque-book tables that embeds that fragment. It
 * passes the text, the dates and the unused-slip flag as parameters to
 * dpcdsl.pk_data.sp_getdatafordislet and loads the three output cursors into the class's
 * loDataSet. Two private helpers turn user text into quoted SQL literals and IN lists for the
 * filters.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        /// Returns cheque-book data for clients whose books were issued in the date range, narrowed
        /// by optional filters that are skipped when null or blank. User text is quoted by doubling
        /// single quotes before it enters the SQL.
        /// </summary>
        public DataSet GetDataForRptDISLetter(Int64 lnFirmNumber, DateTime vFROMDATE, DateTime vTODATE, string vBRANCHCODE,
                                                string vGROUPCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, string vFROMCLIENTNAME,
                                                string vTOCLIENTNAME, bool vIsALPHA, string vFROMCLIENTID, string vTOCLIENTID,
                                                bool vIsCODE, string vUDSClients, bool vIsNONE, string vEXTRAGROUPCODE,
                                                int vSORTORDER, bool vIsunusedslip, bool vIsBranchlogin,
                                                string vFinancialyear, string vUsername, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // lcCondition gathers And-prefixed conditions; it is embedded in the main query and is
            // also passed to the procedure on its own.
            DbCommand lcmdMaster = null; string lcCondition = string.Empty; string lcOrderBy = string.Empty;
            string[] lcTableNames = null;
            StringBuilder lcQuery = null;

            try
            {
                lcQuery = new StringBuilder();

                // The name range needs both ends and vIsALPHA; bounds are inclusive and are
                // compared against the trimmed stored name.
                if (!string.IsNullOrWhiteSpace(vFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vTOCLIENTNAME) && vIsALPHA)
                {
                    lcCondition += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", vFROMCLIENTNAME.Replace("'", "''"));
                    lcCondition += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", vTOCLIENTNAME.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(vFROMCLIENTID) & !string.IsNullOrWhiteSpace(vTOCLIENTID) && vIsCODE)
                {
                    lcCondition += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", vFROMCLIENTID.Replace("'", "''"));
                    lcCondition += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", vTOCLIENTID.Replace("'", "''"));
                }

                if (!string.IsNullOrWhiteSpace(vUDSClients) && vIsNONE)
                {
                    // vUDSClients may be a bare comma list or a parenthesised quoted list;
                    // ToDisLetterInList turns either form into an IN list of quoted codes.
                    lcCondition += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", ToDisLetterInList(vUDSClients));
                }
                if (!string.IsNullOrWhiteSpace(vEXTRAGROUPCODE))
                {
                    // vEXTRAGROUPCODE filters the cheque table's COPERATOR column, not the client
                    // master; a value already wrapped in quotes is accepted without being quoted
                    // twice.
                    lcCondition += string.Format(" And TBLCDSLCLIENTCHQ.COPERATOR = {0} ", ToDisLetterLiteral(vEXTRAGROUPCODE));
                }
                if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
                {
                    lcCondition += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", vBRANCHCODE.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(vGROUPCODE))
                {
                    lcCondition += string.Format(" And TBLCDSLCLMAST.cgroupcode = '{0}' ", vGROUPCODE.Replace("'", "''"));
                }
                // The family range needs both ends and has no flag of its own.
                if (!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
                {
                    lcCondition += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", vFROMFAMILYCODE.Replace("'", "''"));
                    lcCondition += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", vTOFAMILYCODE.Replace("'", "''"));
                }


                // Same branch-login restriction as in
                // GetDataForRptClientHavingDebitFinancialLetter. A null year or user becomes empty
                // text, so Replace is never called on null.
                if (vIsBranchlogin == true)
                {
                    lcCondition += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ",(vFinancialyear ?? string.Empty).Replace("'", "''"),lnFirmNumber,(vUsername ?? string.Empty).Replace("'", "''"));
                    lcCondition += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ",lnFirmNumber,(vUsername ?? string.Empty).Replace("'", "''"));
                }
                if (vReportoutput == "Digital" )
                {
                    lcCondition += string.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y' "); 
                }

                    // Here sort order 0 sorts by client code first, the reverse of the debit
                    // letter, where 0 sorts by name. Book number is the last key, so each client's
                    // books come out in order.
                    if (vSORTORDER == 0)
                {
                    lcOrderBy = " order by TBLCDSLCLMAST.cclientboid,TBLCDSLCLIENTCHQ.nbooknumber";
                }
                else
                {
                    lcOrderBy = " order by TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid,TBLCDSLCLIENTCHQ.nbooknumber";
                }


                // Each distinct combination of client and cheque-book values gives one row, with
                // address and holder columns repeated on each.
                lcQuery.AppendLine("select distinct TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cclientboid, TBLCDSLCLMAST.cclientname, ");
                lcQuery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                lcQuery.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin,nvl(TBLCDSLCLDETAILS.cclientpincode,'') as  cclientpincode, ");
                lcQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO,nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELNODIGITAL,  ");
                lcQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress, tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber,  ");
                lcQuery.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,tblcdslbrmast.cbranchcode, tblcdslbrmast.cbranchname,");
                lcQuery.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                lcQuery.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                lcQuery.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                lcQuery.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                lcQuery.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                lcQuery.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName, ");
                lcQuery.AppendLine(" TBLCDSLCLIENTCHQ.nstartchequeno, TBLCDSLCLIENTCHQ.ntotalcheques,TBLCDSLCLIENTCHQ.nbooknumber ");
                lcQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast, TBLCDSLCUSTSTHOLDER, TBLCDSLCLIENTCHQ,tblcdslparameter,tblcdslclbackoffdetails ");
                // Books count when their dissuedon falls between the two dates, written dd/MM/yyyy
                // to match the to_date mask.
                lcQuery.AppendFormat(" where TBLCDSLCLIENTCHQ.nfirmnumber = {0} ", lnFirmNumber);
                lcQuery.AppendFormat(" and (TBLCDSLCLIENTCHQ.dissuedon >= to_date('{0}', 'dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" and  TBLCDSLCLIENTCHQ.dissuedon <= to_date('{0}', 'dd/mm/yyyy') ) ", vTODATE.ToString("dd/MM/yyyy"));

                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");

                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");

                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");

                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLIENTCHQ.nfirmnumber ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLIENTCHQ.cclientboid ");

                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");

                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tblcdslparameter.nfirmnumber ");
                // The CASE decides which books qualify from the firm's parameter row. With
                // cdisletterpostresponse 'Y', only books whose Cstatusflag is 'T' give 1; with
                // 'N', every book gives 1. Any other value, including null, makes the CASE null,
                // which never equals 1, so no rows come back.
                lcQuery.AppendFormat(" and 1 = (case                                                                                  ");
                lcQuery.AppendFormat("      when tblcdslparameter.cdisletterpostresponse='Y' and  TBLCDSLCLIENTCHQ.Cstatusflag='T' then  ");
                lcQuery.AppendFormat("                                                                                                ");
                lcQuery.AppendFormat("       1                                                                                        ");
                lcQuery.AppendFormat("      when tblcdslparameter.cdisletterpostresponse='N' then                                        ");
                lcQuery.AppendFormat("       1                                                                                        ");
                lcQuery.AppendFormat("  end)                                                                                          ");

                // The condition follows the CASE, so its leading And continues the WHERE clause;
                // the ORDER BY has to come after it.
                if (!string.IsNullOrWhiteSpace(lcCondition))
                {
                    lcQuery.AppendLine(lcCondition);
                }
                lcQuery.AppendLine(lcOrderBy);

                // The SQL is not executed here; it travels as a string parameter to the stored
                // procedure, which returns the three cursors added below.
                lcmdMaster = OraConnection.GetStoredProcCommand("dpcdsl.pk_data.sp_getdatafordislet");

                OraConnection.AddInParameter(lcmdMaster, "infirmnumber", DbType.Int64, lnFirmNumber);
                OraConnection.AddInParameter(lcmdMaster, "icfromdate", DbType.String, vFROMDATE.ToString("dd/MM/yyyy"));
                OraConnection.AddInParameter(lcmdMaster, "ictodate", DbType.String, vTODATE.ToString("dd/MM/yyyy"));
                // vIsunusedslip is sent as 'Y' or 'N'.
                OraConnection.AddInParameter(lcmdMaster, "icunuseddis", DbType.String, vIsunusedslip ? "Y" : "N");
                OraConnection.AddInParameter(lcmdMaster, "icmaindata", DbType.String, lcQuery.ToString());
                // A single space is sent when there is no condition, so the parameter is never
                // empty.
                OraConnection.AddInParameter(lcmdMaster, "iccond", DbType.String, !string.IsNullOrWhiteSpace(lcCondition) ? lcCondition : " ");

                // Cursor order must match lcTableNames: LoadDataSet names the result sets in
                // order, so the first cursor becomes TblMain, the second TblUnUsedDis and the
                // third TblAuthSign.
                DALDatabase.AddCursor(lcmdMaster, "cur_out_1_table");
                DALDatabase.AddCursor(lcmdMaster, "cur_out_2_table");
                DALDatabase.AddCursor(lcmdMaster, "cur_out_3_table");

                lcTableNames = new string[] { "TblMain", "TblUnUsedDis", "TblAuthSign" };

                OraConnection.LoadDataSet(lcmdMaster, loDataSet, lcTableNames);

                lcErrorMessage = "OK";

                return loDataSet;
            }
            catch (Exception lofException)
            {
                // Failures record the stack trace, add the query text only when lbReturnError is
                // set, and rethrow.
                lcErrorMessage = "Error : " + lofException.StackTrace.ToString();
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + (lcQuery != null ? lcQuery.ToString() : string.Empty);
                throw;
            }
        }

        /// <summary>
        /// Produces a quoted SQL literal whether or not the value was already quoted. abc gives
        /// 'abc' and O'Neil gives 'O''Neil'; 'O''Neil' is unwrapped to O'Neil and re-escaped to the
        /// same 'O''Neil'. Spaces around the value are trimmed first, and a null value throws on
        /// Trim, so both callers pass only checked or split text.
        /// </summary>
        private static string ToDisLetterLiteral(string value)
        {
            string lcValue = value.Trim();
            if (lcValue.Length >= 2 && lcValue.StartsWith("'") && lcValue.EndsWith("'"))
                lcValue = lcValue.Substring(1, lcValue.Length - 2).Replace("''", "'");
            return "'" + lcValue.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Accepts a list with or without surrounding parentheses and quotes each comma-separated
        /// item after trimming: A, B and ('A','B') both give ('A','B'). An empty item, as in A,,B,
        /// becomes ''.
        /// </summary>
        private static string ToDisLetterInList(string value)
        {
            string lcList = value.Trim();
            if (lcList.Length >= 2 && lcList.StartsWith("(") && lcList.EndsWith(")"))
                lcList = lcList.Substring(1, lcList.Length - 2);
            return "(" + string.Join(",", lcList.Split(',').Select(ToDisLetterLiteral)) + ")";
        }
    }
}
