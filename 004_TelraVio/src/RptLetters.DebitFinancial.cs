/*
 * Builds Oracle SQL text for two client letter reports and runs it through the class's shared
 * query helpers. GetDataForRptClientHavingDebitFinancialLetter turns its filter arguments into one
 * shared WHERE fragment. It then either writes a ledger-balance query itself or has
 * MainReport.ClientFinancialStquery write one. It queues three named queries (main data,
 * per-account balances, signatory settings) for ExecuteQueryUsingThread and returns the class's
 * loDataSet. GetClientListForDormentLetter lists active clients whose accounts opened in a date
 * range and returns one DataTable. Both methods report status through the ref message string; the
 * first rethrows failures, while the second returns null.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace TelraVio

{
    public partial class RptLetters : TelraVio.ValidateConnection
    {
        #region Client having debit
        /// <summary>
        /// Returns ledger data for clients whose debit-minus-credit balance for the financial year
        /// passes a threshold. Every filter argument is optional: a null or blank value leaves that
        /// filter out. Range filters need both ends, and the name, code and list filters also need
        /// vIsALPHA, vIsCODE or vIsNONE respectively.
        /// </summary>
        public DataSet GetDataForRptClientHavingDebitFinancialLetter(long lnFirmNumber, DateTime vFROMDATE, DateTime vTODATE, string vBRANCHCODE, string vGROUPCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, string vFROMCLIENTNAME, string vTOCLIENTNAME, bool vIsALPHA, string vFROMCLIENTID, string vTOCLIENTID, bool vIsCODE, string vUDSClients, bool vIsNONE, string vFinancialyear, bool IsIncludeFinance, double nLedgerbal, int vSORTORDER, string vReportOutput, bool vIsBranchlogin, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // lcWhere collects extra conditions, each starting with And, so it can follow any
            // fixed WHERE clause; the main and balance queries and ClientFinancialStquery all
            // reuse it.
            string lcWhere = string.Empty;
            string lcOrderby = string.Empty;
            StringBuilder lcDebitQuery = null;
            StringBuilder lcJournalamountQuery = null;
            StringBuilder lcReportFetching = null;
            // Held apart from lcWhere and passed to ClientFinancialStquery as its own argument; it
            // refers to TBLCDSLCLBACKOFFDETAILS, so any query that uses it must join that table.
            string lcDigitalWhereCondition = string.Empty;
            try
            {
                lcDebitQuery = new StringBuilder();
                DataSet loDataset = new DataSet();
                lcJournalamountQuery = new StringBuilder();
                lcReportFetching = new StringBuilder();

                
                // Sort order 0 sorts by client name, then account code; 1 and any other value sort
                // by account code alone. This text is only appended in the non-finance branch,
                // while the finance path receives vSORTORDER itself.
                switch (vSORTORDER)
                {
                    case 0:
                        lcOrderby = " Order By cclientname,caccountcode ";
                        break;
                    case 1:
                        lcOrderby = " Order By caccountcode";
                        break;
                    default:
                        lcOrderby = " Order By caccountcode ";
                        break;
                }

                // Both ends must be non-blank and vIsALPHA set. Bounds are inclusive and are
                // compared against the trimmed stored name, so a name stored with leading spaces
                // is placed by its first real character.
                if (!string.IsNullOrWhiteSpace(vFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vTOCLIENTNAME) & (vIsALPHA == true))
                {
                    lcWhere += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeSqlText(vFROMCLIENTNAME));
                    lcWhere += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeSqlText(vTOCLIENTNAME));

                }
                // Client code range, inclusive at both ends, applied only when vIsCODE is set.
                if (!string.IsNullOrWhiteSpace(vFROMCLIENTID) & !string.IsNullOrWhiteSpace(vTOCLIENTID) & (vIsCODE == true))
                {
                    lcWhere += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", vFROMCLIENTID);
                    lcWhere += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", vTOCLIENTID);

                }
                // vUDSClients is turned into an IN list by BuildSqlTextList and applies only when
                // vIsNONE is set.
                if (!string.IsNullOrWhiteSpace(vUDSClients) & (vIsNONE == true))
                {
                    lcWhere += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlTextList(vUDSClients));
                }
                // Branch and group are exact matches; a blank value means all branches or all
                // groups.
                if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
                {
                    lcWhere += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", vBRANCHCODE);
                }
                if (!string.IsNullOrWhiteSpace(vGROUPCODE))
                {
                    lcWhere += string.Format(" And TBLCDSLCLMAST.cgroupcode = '{0}' ", vGROUPCODE);
                }
                // The family code range needs both ends and has no flag of its own.
                if (!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
                {
                    lcWhere += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", vFROMFAMILYCODE);
                    lcWhere += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", vTOFAMILYCODE);
                }
                // For a branch login, the client's branch must be one the operator holds in
                // tblCdslInetuser for this year and firm, or a sub-branch with Callowdplogin 'Y'.
                // The parenthesis opened here is closed by the second fragment, so the two lines
                // belong together.
                if (vIsBranchlogin == true)
                {
                    lcWhere += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), lnFirmNumber, EscapeSqlText(vUsername));
                    lcWhere += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlText(vUsername));
                }
                //Start Digital OR Physical Change
                if (vReportOutput == "Digital")
                {
                    // Only the exact, case-sensitive text Digital adds the cDigitalStatus = 'Y'
                    // filter; any other output value leaves digital status unfiltered.
                    lcDigitalWhereCondition += string.Format("  And tblcdslclbackoffdetails.cDigitalStatus = 'Y' ");
                }
                //End Digital OR Physical Change
                if (IsIncludeFinance == false)
                {
                    // With finance off, the method writes the main query itself. It returns one
                    // row per active client account with address, contact, branch and holder-name
                    // columns, plus nledbal as total debits minus total credits.
                    lcDebitQuery.AppendLine(" select TBLCDSLLEDGER.caccountcode, dpcdsl.fnchkvalue('Clmast', TBLCDSLLEDGER.nfirmnumber, TBLCDSLLEDGER.caccountcode) cclientname, ");
                    lcDebitQuery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                    // cclientcityPin joins city and pin: city Nagpur and pin 440001 give 'Nagpur,
                    // Pin : 440001'. With no city, decode maps the null to '' and the result is
                    // just 'Pin : 440001'.
                    lcDebitQuery.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin,nvl(TBLCDSLCLDETAILS.cclientpincode,'') as cclientpincode, ");
                    lcDebitQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, TBLCDSLCLMAST.cldclientcode, ");
                    lcDebitQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress, TBLCDSLCLBACKOFFDETAILS.cemailaddressbcc ,TBLCDSLCLBACKOFFDETAILS.cemailaddresscc,  ");
                    lcDebitQuery.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,TBLCDSLCLDETAILS.citpannumber,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname, ");
                    lcDebitQuery.AppendLine(" (sum(TBLCDSLLEDGER.nledgerdebitamt) - sum(TBLCDSLLEDGER.nledgercreditamt)) as nledbal, ");
                    // Holder names join suffix, title, first, middle and last name with single
                    // spaces and trim the ends. Because of the outer join below, a client with no
                    // TBLCDSLCUSTSTHOLDER row still appears, with these name columns empty.
                    lcDebitQuery.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '')) || ' ' || ");
                    lcDebitQuery.AppendLine("     trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '')) || ' ' ||trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '')) || ' ' || ");
                    lcDebitQuery.AppendLine("       trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname, ''))) as cClientShName, ");
                    lcDebitQuery.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '')) || ' ' || ");
                    lcDebitQuery.AppendLine("     trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '')) || ' ' ||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '')) || ' ' || ");
                    lcDebitQuery.AppendLine("       trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname, ''))) as cClientThName ");
                    lcDebitQuery.AppendLine(" from TBLCDSLLEDGER, TBLCDSLCLDETAILS, TBLCDSLCLMAST,tblcdslbrmast,TBLCDSLCLBACKOFFDETAILS,TBLCDSLCUSTSTHOLDER ");
                    lcDebitQuery.AppendFormat(" where ");
                    // Rows dated between vFROMDATE and vTODATE count, but entries with nentrycode
                    // 1 are taken for the whole financial year whatever their date. Dates are
                    // written dd/MM/yyyy to match the to_date mask.
                    lcDebitQuery.AppendFormat(" ((dledgerdate >= to_date('{0}', 'dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
                    lcDebitQuery.AppendFormat(" and dledgerdate <= to_date('{0}', 'dd/mm/yyyy') and nentrycode <> 1 and TBLCDSLLEDGER.cfinancialyear = '{1}') or ", vTODATE.ToString("dd/MM/yyyy"), vFinancialyear);
                    lcDebitQuery.AppendFormat("(nentrycode = 1 and TBLCDSLLEDGER.cfinancialyear = '{0}')) ", vFinancialyear);
                    lcDebitQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    lcDebitQuery.AppendLine(" and TBLCDSLLEDGER.caccountcode = TBLCDSLCLMAST.cclientboid ");
                    lcDebitQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                    lcDebitQuery.AppendLine(" and TBLCDSLLEDGER.caccountcode = TBLCDSLCLDETAILS.cclientboid ");
                    lcDebitQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                    lcDebitQuery.AppendLine(" and TBLCDSLLEDGER.caccountcode = TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                    lcDebitQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                    lcDebitQuery.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                    // (+) is Oracle's outer-join marker: holder rows are optional, while every
                    // other joined table needs a matching row or the client drops out.
                    lcDebitQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                    lcDebitQuery.AppendLine(" and TBLCDSLLEDGER.caccountcode = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                    lcDebitQuery.AppendFormat(" and TBLCDSLLEDGER.cfinancialyear = '{0}' ", vFinancialyear);
                    lcDebitQuery.AppendFormat(" and TBLCDSLLEDGER.nfirmnumber = {0} ", lnFirmNumber);
                    lcDebitQuery.AppendFormat(" and TBLCDSLCLMAST.cclientstatus = 'A' ");
                    // Each fragment is appended only when non-blank; each starts with And, so it
                    // continues the WHERE clause directly.
                    if (!string.IsNullOrWhiteSpace(lcDigitalWhereCondition))
                    {
                        lcDebitQuery.AppendFormat(" {0} ", lcDigitalWhereCondition);
                    }

                    if (!string.IsNullOrWhiteSpace(lcWhere))
                    {
                        lcDebitQuery.AppendFormat(" {0} ", lcWhere);
                    }
                    // Every non-aggregated column in the select list must also appear in this
                    // GROUP BY; a column added above without being added here makes Oracle reject
                    // the query.
                    lcDebitQuery.AppendLine("  group by caccountcode, TBLCDSLCLDETAILS.cclientaddress1, TBLCDSLCLDETAILS.cclientaddress2, TBLCDSLCLDETAILS.cclientaddress3, ");
                    lcDebitQuery.AppendLine("  TBLCDSLCLDETAILS.cclientcity, TBLCDSLCLDETAILS.cclientstate, TBLCDSLCLDETAILS.cclientcountry,TBLCDSLCLDETAILS.citpannumber, TBLCDSLCLDETAILS.cclientpincode, ");
                    lcDebitQuery.AppendLine("  TBLCDSLCLDETAILS.cclienttelephoneno, TBLCDSLCLMAST.cldclientcode,TBLCDSLLEDGER.nfirmnumber,TBLCDSLCLDETAILS.cclientfaxno,TBLCDSLCLDETAILS.cemailaddress, TBLCDSLCLBACKOFFDETAILS.cemailaddressbcc,TBLCDSLCLBACKOFFDETAILS.cemailaddresscc ,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname, ");
                    lcDebitQuery.AppendLine(" TBLCDSLCUSTSTHOLDER.cshsuffix,TBLCDSLCUSTSTHOLDER.cshtitle,TBLCDSLCUSTSTHOLDER.cshfirstname,TBLCDSLCUSTSTHOLDER.cshmiddlename,TBLCDSLCUSTSTHOLDER.cshlastname, ");
                    lcDebitQuery.AppendLine(" TBLCDSLCUSTSTHOLDER.cthsuffix,TBLCDSLCUSTSTHOLDER.cthtitle,TBLCDSLCUSTSTHOLDER.cthfirstname,TBLCDSLCUSTSTHOLDER.cthmiddlename,TBLCDSLCUSTSTHOLDER.cthlastname ");
                    // A non-zero nLedgerbal sets a minimum balance. With 500, a client with debits
                    // 1200 and credits 600 (balance 600) is kept, and one with 800 and 400
                    // (balance 400) is dropped. With zero, every positive balance is kept and nil
                    // or credit balances are excluded.
                    if (nLedgerbal != 0)
                    {
                        lcDebitQuery.AppendFormat(" having sum(TBLCDSLLEDGER.nledgerdebitamt) - sum(TBLCDSLLEDGER.nledgercreditamt) >= {0} ", nLedgerbal);
                    }
                    else
                    {
                        lcDebitQuery.AppendFormat(" having sum(TBLCDSLLEDGER.nledgerdebitamt) - sum(TBLCDSLLEDGER.nledgercreditamt) >0 ");
                    }
                    // lcOrderby holds no format placeholders, so AppendFormat copies it unchanged.
                    lcDebitQuery.AppendFormat(lcOrderby);

                    // With finance off, the balance table comes from a one-row select on dual with
                    // a blank code and zero balance, so the TBLCDSLLEDGER query still runs and
                    // returns a row.
                    lcJournalamountQuery.AppendFormat("select ' ' as caccountcode,  0 as nledbal  from dual ");

                }

                // This path is exclusive of the block above, so lcDebitQuery is still empty when
                // it is handed to ClientFinancialStquery; whatever that call appends becomes the
                // TblMain query.
                if (IsIncludeFinance == true)
                {
                    MainReport objMainreport = new MainReport();

                    // The call receives both filter fragments, the dates as dd/MM/yyyy, the firm
                    // number cast to int, the sort order and the ledger threshold, so TblMain's
                    // filters and ordering are decided there rather than by lcOrderby.
                    objMainreport.ClientFinancialStquery(lcDebitQuery, lcDigitalWhereCondition, lcWhere, " ", vFROMDATE.ToString("dd/MM/yyyy"), vTODATE.ToString("dd/MM/yyyy"), vFinancialyear, (int)lnFirmNumber, vSORTORDER, false, nLedgerbal, "DebitFinancialSTNew", vUsername, vReportOutput);

                    // Per-account code and balance only. It uses the same date, year, firm,
                    // status, digital and filter rules and the same HAVING threshold as the
                    // non-finance main query above.
                    lcJournalamountQuery.AppendLine(" select TBLCDSLLEDGER.caccountcode, ");
                    lcJournalamountQuery.AppendLine(" (sum(TBLCDSLLEDGER.nledgerdebitamt) - sum(TBLCDSLLEDGER.nledgercreditamt)) as nledbal ");
                    lcJournalamountQuery.AppendLine(" from TBLCDSLLEDGER, TBLCDSLCLDETAILS, TBLCDSLCLMAST ,tblcdslclbackoffdetails ");
                    lcJournalamountQuery.AppendFormat(" where ");
                    lcJournalamountQuery.AppendFormat(" ((dledgerdate >= to_date('{0}', 'dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
                    lcJournalamountQuery.AppendFormat(" and dledgerdate <= to_date('{0}', 'dd/mm/yyyy') and nentrycode <> 1 and TBLCDSLLEDGER.cfinancialyear = '{1}') or ", vTODATE.ToString("dd/MM/yyyy"), vFinancialyear);
                    lcJournalamountQuery.AppendFormat("(nentrycode = 1 and TBLCDSLLEDGER.cfinancialyear = '{0}')) ", vFinancialyear);
                    lcJournalamountQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    lcJournalamountQuery.AppendLine(" and TBLCDSLLEDGER.caccountcode = TBLCDSLCLMAST.cclientboid ");
                    lcJournalamountQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                    lcJournalamountQuery.AppendLine(" and TBLCDSLLEDGER.caccountcode = TBLCDSLCLDETAILS.cclientboid ");
                    lcJournalamountQuery.AppendFormat(" and TBLCDSLLEDGER.cfinancialyear = '{0}' ", vFinancialyear);
                    lcJournalamountQuery.AppendFormat(" and TBLCDSLLEDGER.nfirmnumber = {0} ", lnFirmNumber);
                    lcJournalamountQuery.AppendFormat(" and TBLCDSLCLMAST.cclientstatus = 'A' ");
                    //Begin Digital OR Physical Change
                    lcJournalamountQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
                    lcJournalamountQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                    //End Digital OR Physical Change
                    if (!string.IsNullOrWhiteSpace(lcDigitalWhereCondition))
                    {
                        lcJournalamountQuery.AppendFormat(" {0} ", lcDigitalWhereCondition);
                    }

                    if (!string.IsNullOrWhiteSpace(lcWhere))
                    {
                        lcJournalamountQuery.AppendFormat(" {0} ", lcWhere);
                    }
                    // Grouping by account code alone gives one balance row per client.
                    lcJournalamountQuery.AppendLine("  group by caccountcode ");
                    if (nLedgerbal != 0)
                    {
                        lcJournalamountQuery.AppendFormat(" having sum(TBLCDSLLEDGER.nledgerdebitamt) - sum(TBLCDSLLEDGER.nledgercreditamt) >= {0} ", nLedgerbal);
                    }
                    else
                    {
                        lcJournalamountQuery.AppendFormat(" having sum(TBLCDSLLEDGER.nledgerdebitamt) - sum(TBLCDSLLEDGER.nledgercreditamt) >0 ");
                    }
                }
                // Reads the firm's authorised signatory and print-signature setting from the
                // TBLCDSLREPORT row with report code 19; this query is the same whichever path
                // ran.
                lcReportFetching.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lcReportFetching.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lcReportFetching.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                lcReportFetching.AppendFormat(" and TBLCDSLREPORT.nreportcode=19 ");
                // Each lcQueryList pairs SQL text with the table name given to its result; the
                // three are queued in this order and handed together to ExecuteQueryUsingThread.
                List<lcQueryList> lcResultQueries = new List<lcQueryList>();
                lcQueryList lcResult;
                lcResult = new lcQueryList();
                lcQueryList lcResult1;
                lcResult1 = new lcQueryList();
                lcQueryList lcResult2;
                lcResult2 = new lcQueryList();

                lcResult.lcQuery = lcDebitQuery.ToString();
                lcResult.lcTableName = "TblMain";

                lcResult1.lcQuery = lcJournalamountQuery.ToString();
                lcResult1.lcTableName = "TBLCDSLLEDGER";

                lcResult2.lcQuery = lcReportFetching.ToString();
                lcResult2.lcTableName = "TblAuthSign";

                lcResultQueries.Add(lcResult);
                lcResultQueries.Add(lcResult1);
                lcResultQueries.Add(lcResult2);
                ExecuteQueryUsingThread(lcResultQueries);
                // On success the message always carries OK followed by both generated queries,
                // whether or not lbReturnError is set.
                lcErrorMessage = "OK   " + System.Environment.NewLine + "Query : " + lcDebitQuery.ToString() + System.Environment.NewLine + lcJournalamountQuery.ToString();
                // Returns the member loDataSet once ExecuteQueryUsingThread has been called with
                // the three queries.
                return loDataSet;
            }
            catch (Exception ex)
            {
                // Failures record the stack trace, add both queries only when lbReturnError is
                // set, and rethrow, so callers receive the exception as well as the message.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + lcDebitQuery.ToString() + System.Environment.NewLine + lcJournalamountQuery.ToString();
                }
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Lists active clients (status A) of the firm whose account opening date lies between the
        /// two dates, with their DP status description, ordered by client code. A branch login
        /// narrows the list to the operator's branches, as in the debit letter.
        /// </summary>
        public DataTable GetClientListForDormentLetter(long vFirmnumber, DateTime vFROMDATE, DateTime vTODATE, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcStrQuery = null;

            try
            {
                lcStrQuery = new StringBuilder();
                // distinct removes repeated rows produced by the joins.
                lcStrQuery.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                lcStrQuery.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLMAST.cclientstatus,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate ");
                lcStrQuery.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS ");
                lcStrQuery.AppendLine(" where TBLCDSLCLMAST.cclientstatus='A' ");
                lcStrQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                lcStrQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
                lcStrQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vTODATE.ToString("dd/MM/yyyy"));
                // The status description is outer-joined, so a client whose status has no
                // TBLCDSLDPSTATUS row is still listed, with a null description.
                lcStrQuery.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                lcStrQuery.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                lcStrQuery.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                lcStrQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber =TBLCDSLCLDETAILS.nfirmnumber ");
                lcStrQuery.AppendFormat(" and TBLCDSLCLMAST.cClientBoId =TBLCDSLCLDETAILS.cClientBoId ");
                if (vIsBranchlogin == true)
                {
                    lcStrQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vUsername));
                    lcStrQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlText(vUsername));
                }
                lcStrQuery.AppendLine(" order by TBLCDSLCLMAST.cclientboid");
                
                // The message is set to OK before the query runs; if ExecuteDataTable throws, the
                // catch below replaces it.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + lcStrQuery.ToString();
                }                
                return ExecuteDataTable(lcStrQuery.ToString());
            }
            catch (Exception ex)
            {
                // Errors are not rethrown here: the message gets the stack trace and the query
                // text, and the method returns null, so callers must test for null.
                lcErrorMessage = ex.StackTrace.ToString() + " " + lcStrQuery.ToString();
                return null;
            }
        }
    }
}
