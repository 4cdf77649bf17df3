/*
 * Builds Oracle SQL for the account-closure notice letter and for a client picker list, and runs
 * it through the inherited helpers. Caller values for names and codes go through EscapeSqlLiteral.
 * List-shaped values are inserted as they stand, but only after RequireSqlLiteralList has checked
 * them character by character. The notice method picks one of two main queries: a plain client
 * query with a zero balance, or a ledger query that sums debit minus credit per client up to a
 * balance date. It queues that query with a report code 22 signatory query for
 * ExecuteQueryUsingThread and returns loDataSet. Both public methods report "OK" or error text
 * through the ref lcErrorMessage and return null on failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {

        /// <summary>
        /// Scans the value and throws ArgumentException unless, outside single-quoted strings, it
        /// holds only digits, whitespace, commas, brackets, dots, plus signs and single minus
        /// signs. It returns the value unchanged and adds no quoting. "('1201','B''C')" and "(-1,
        /// 2.5)" pass; "(A)", "1--2" and "('A" throw. A null value fails at value.Length.
        /// </summary>
        private static string RequireSqlLiteralList(string value)
        {
            bool lbInQuote = false;
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (c == '\'')
                {
                    // Inside a string, a doubled quote is an escaped quote: both characters are
                    // skipped and the string stays open. So 'B''C' is read as one literal, and
                    // '''' as a literal holding one quote.
                    if (lbInQuote && i + 1 < value.Length && value[i + 1] == '\'')
                    {
                        i++;
                        continue;
                    }
                    lbInQuote = !lbInQuote;
                }
                else if (!lbInQuote)
                {
                    // A minus passes only when the next character is not also a minus, so the --
                    // comment marker is rejected. Letters are refused outside quotes, so a text
                    // code must arrive quoted.
                    bool lbAllowed = char.IsDigit(c) || char.IsWhiteSpace(c) || c == ',' || c == '(' || c == ')' || c == '.' || c == '+'
                                     || (c == '-' && (i + 1 >= value.Length || value[i + 1] != '-'));
                    if (!lbAllowed)
                    {
                        throw new ArgumentException("Value must contain only literals.");
                    }
                }
            }
            // A string left open at the end, as in "('A", is rejected the same way.
            if (lbInQuote)
            {
                throw new ArgumentException("Value must contain only literals.");
            }
            return value;
        }

        /// <summary>
        /// Returns the closure-notice client rows, with address, holder names, CC and BCC addresses
        /// and a ledger balance, for accounts opened between vFROMDATE and vTODATE. It also returns
        /// the signatory settings for report code 22. vLDBALANCEDATE is needed only when
        /// vIsincludeFinance is true.
        /// </summary>
        public DataSet GetDataForRptNoticeForCLoseLetterData(Int64 lnFirmNumber, DateTime? vLDBALANCEDATE, DateTime vFROMDATE,
                                                           DateTime vTODATE, string vFROMCLIENTNAME, string vTOCLIENTNAME,
                                                           bool vIsALPHA, string vFROMCLIENTID, string vTOCLIENTID, bool vIsCODE,
                                                           string vUDSClients, bool vIsNONE, bool vIsincludeFinance, string vBRANCHCODE,
                                                           string vGROUPCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, string vEXTRAGROUPCODE, int vSORTORDER,
                                                           string vFinancialyear, bool vIsBranchlogin, string vUsername, string vReportoutput,
                                                           ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();
            // lcCondition starts as null; += on a null string concatenates as if it were empty,
            // and the emptiness test later covers the no-filter case.
            string lcCondition = null;
            string lcOrderBy = null;
            StringBuilder lcQuerySign = new StringBuilder();

            try
            {
                // The inclusive name range on the trimmed name applies only with vIsALPHA and both
                // ends non-blank; & evaluates all three tests.
                if (!string.IsNullOrWhiteSpace(vFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vTOCLIENTNAME) & vIsALPHA)
                {
                    lcCondition += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeSqlLiteral(vFROMCLIENTNAME));
                    lcCondition += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeSqlLiteral(vTOCLIENTNAME));
                }
                if (!string.IsNullOrWhiteSpace(vFROMCLIENTID) & !string.IsNullOrWhiteSpace(vTOCLIENTID) & vIsCODE)
                {
                    lcCondition += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlLiteral(vFROMCLIENTID));
                    lcCondition += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlLiteral(vTOCLIENTID));
                }
                if (!string.IsNullOrWhiteSpace(vUDSClients) & vIsNONE)
                {
                    // The client list must already be a bracketed literal list such as
                    // ('1201','1202'). It is validated and then inserted exactly as given.
                    lcCondition += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", RequireSqlLiteralList(vUDSClients));
                }
                if (!string.IsNullOrWhiteSpace(vEXTRAGROUPCODE))
                {
                    // The extra group code is validated and then inserted without added quotes, so
                    // a text code must come quoted, e.g. 'G1'. Because this compares the
                    // outer-joined table without (+), only clients with a matching extra-group row
                    // remain.
                    lcCondition += string.Format(" And  tblcdslextragrmast.cextragrcode = {0} ", RequireSqlLiteralList(vEXTRAGROUPCODE));
                }
                if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
                {
                    lcCondition += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlLiteral(vBRANCHCODE));
                }
                if (!string.IsNullOrWhiteSpace(vGROUPCODE))
                {
                    lcCondition += string.Format(" And TBLCDSLCLMAST.cgroupcode = '{0}' ", EscapeSqlLiteral(vGROUPCODE));
                }
                // The family code range needs no switch and applies as soon as both ends are
                // non-blank.
                if (!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
                {
                    lcCondition += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlLiteral(vFROMFAMILYCODE));
                    lcCondition += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlLiteral(vTOFAMILYCODE));
                }
                if (vReportoutput == "Digital")
                {
                    lcCondition += string.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y' ");
                }
                // Branch users see only branch codes from their tblCdslInetuser rows for the
                // financial year, unioned with sub-branches allowed DP login. The bracket closes
                // in the second fragment.
                if (vIsBranchlogin)
                {
                    lcCondition += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), lnFirmNumber, EscapeSqlLiteral(vUsername));
                    lcCondition += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlLiteral(vUsername));
                }
                // 0 sorts by BO id; any other value sorts by name and then BO id.
                if (vSORTORDER == 0)
                {
                    lcOrderBy = " order by TBLCDSLCLMAST.cclientboid";
                }
                else
                {
                    lcOrderBy = " order by TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid";
                }
                // Without finance there is no ledger join, and nledbal is a constant 0 on every
                // row.
                if (!vIsincludeFinance)
                {
                    lcQuery.AppendLine("select  TBLCDSLCLMAST.cclientboid, TBLCDSLCLMAST.cclientname,  ");
                    lcQuery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                    lcQuery.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin,nvl(TBLCDSLCLDETAILS.cclientpincode,'') as cclientpincode, ");
                    lcQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, TBLCDSLCLMAST.cldclientcode, ");
                    lcQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                    lcQuery.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname,");
                    lcQuery.AppendFormat(" trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,  ");
                    lcQuery.AppendFormat(" trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName,   ");
                    lcQuery.AppendLine("0 as nledbal,tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber   ");
                    lcQuery.AppendLine(" from  TBLCDSLCLDETAILS, TBLCDSLCLMAST,tblcdslextragrmast,tblcdslbrmast,TBLCDSLCUSTSTHOLDER,tblcdslclbackoffdetails ");
                    lcQuery.AppendFormat(" where ");
                    // Clients are chosen by account opening date within the range, and both bounds
                    // are inclusive.
                    lcQuery.AppendFormat("  TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat("and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy')", vTODATE.ToString("dd/MM/yyyy"));
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslextragrmast.nfirmnumber(+) ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslextragrmast.cclientboid(+) ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmNumber);
                    if (!string.IsNullOrWhiteSpace(lcCondition))
                    {
                        // The optional conditions follow the fixed joins; this path has no GROUP
                        // BY, so the ORDER BY can follow directly.
                        lcQuery.AppendFormat(" {0} ", lcCondition);
                    }
                }
                else
                {
                    lcQuery.AppendLine("select  TBLCDSLCLMAST.cclientboid, TBLCDSLCLMAST.cclientname,  ");
                    lcQuery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                    lcQuery.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin,nvl(TBLCDSLCLDETAILS.cclientpincode,'') as cclientpincode, ");
                    lcQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, TBLCDSLCLMAST.cldclientcode, ");
                    lcQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                    lcQuery.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname,");
                    // nledbal is total debit minus total credit over the grouped ledger rows.
                    // Debits of 1500 and 400 with a credit of 600 give 1300, so a positive value
                    // means debits exceed credits.
                    lcQuery.AppendLine("(sum(TBLCDSLLEDGER.nledgerdebitamt) - sum(TBLCDSLLEDGER.nledgercreditamt)) as nledbal,  ");
                    lcQuery.AppendFormat(" trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,  ");
                    lcQuery.AppendFormat(" trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName ,   ");
                    lcQuery.AppendFormat(" tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber  ");
                    // TBLCDSLLEDGER is an inner join on caccountcode = cclientboid, so clients
                    // with no ledger row for the financial year up to the balance date are left
                    // out of the finance variant.
                    lcQuery.AppendLine(" from TBLCDSLLEDGER, TBLCDSLCLDETAILS, TBLCDSLCLMAST,tblcdslextragrmast,tblcdslbrmast,TBLCDSLCUSTSTHOLDER,tblcdslclbackoffdetails ");
                    lcQuery.AppendFormat(" where ");
                    // .Value throws InvalidOperationException when vLDBALANCEDATE is null. The
                    // catch then returns null with that message.
                    lcQuery.AppendFormat(" dledgerdate <= to_date('{0}', 'dd/mm/yyyy')  ", vLDBALANCEDATE.Value.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat("and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy')", vTODATE.ToString("dd/MM/yyyy"));
                    lcQuery.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    lcQuery.AppendLine(" and TBLCDSLLEDGER.caccountcode = TBLCDSLCLMAST.cclientboid ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslextragrmast.nfirmnumber(+) ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslextragrmast.cclientboid(+) ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                    // Ledger rows are limited to the given financial year as well as to the
                    // balance date.
                    lcQuery.AppendFormat(" and TBLCDSLLEDGER.cfinancialyear = '{0}' ", EscapeSqlLiteral(vFinancialyear));
                    lcQuery.AppendFormat(" and TBLCDSLLEDGER.nfirmnumber = {0} ", lnFirmNumber);
                    if (!string.IsNullOrWhiteSpace(lcCondition))
                    {
                        lcQuery.AppendFormat(" {0} ", lcCondition);
                    }

                    // The GROUP BY lists every non-aggregated column that feeds the select list,
                    // so the sums are per client. A column added to the select list must be added
                    // here too.
                    lcQuery.AppendLine("  group by TBLCDSLCLMAST.cclientboid, TBLCDSLCLMAST.cclientname, TBLCDSLCLDETAILS.cclientaddress1, TBLCDSLCLDETAILS.cclientaddress2, TBLCDSLCLDETAILS.cclientaddress3, ");
                    lcQuery.AppendLine("  TBLCDSLCLDETAILS.cclientcity, TBLCDSLCLDETAILS.cclientstate, TBLCDSLCLDETAILS.cclientcountry,TBLCDSLCLDETAILS.citpannumber, TBLCDSLCLDETAILS.cclientpincode, ");
                    lcQuery.AppendLine("  TBLCDSLCLDETAILS.cclienttelephoneno, TBLCDSLCLMAST.cldclientcode, TBLCDSLLEDGER.nfirmnumber,TBLCDSLCLDETAILS.cclientfaxno,TBLCDSLCLDETAILS.cemailaddress,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname, ");
                    lcQuery.AppendLine("  TBLCDSLCUSTSTHOLDER.cshsuffix,TBLCDSLCUSTSTHOLDER.cshtitle,TBLCDSLCUSTSTHOLDER.cshfirstname,TBLCDSLCUSTSTHOLDER.cshmiddlename,TBLCDSLCUSTSTHOLDER.cshlastname, ");
                    lcQuery.AppendLine("  TBLCDSLCUSTSTHOLDER.cthsuffix,TBLCDSLCUSTSTHOLDER.cthtitle,TBLCDSLCUSTSTHOLDER.cthfirstname,TBLCDSLCUSTSTHOLDER.cthmiddlename,TBLCDSLCUSTSTHOLDER.cthlastname, ");
                    lcQuery.AppendLine("  tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber ");
                }
                // The ORDER BY comes after the conditions and, in the finance variant, after the
                // GROUP BY.
                lcQuery.AppendLine(lcOrderBy);
                //Report Data for Signature
                lcQuerySign.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lcQuerySign.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lcQuerySign.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                // Report code 22 selects this notice's print-signature setting and authorised
                // signatory.
                lcQuerySign.AppendFormat(" and TBLCDSLREPORT.nreportcode=22 ");
                List<lcQueryList> ldbOpQueryTableArrayList = new List<lcQueryList>();
                lcQueryList query1 = default(lcQueryList);
                lcQueryList query2 = default(lcQueryList);
                query1.lcQuery = lcQuery.ToString();
                query1.lcTableName = "TblMain";
                query2.lcQuery = lcQuerySign.ToString();
                query2.lcTableName = "TblAuthSign";
                ldbOpQueryTableArrayList.Add(query1);
                ldbOpQueryTableArrayList.Add(query2);
                // Both queries are passed together under TblMain and TblAuthSign. loDataSet is not
                // assigned in this method; its contents on return depend on this call and on
                // inherited state.
                ExecuteQueryUsingThread(ldbOpQueryTableArrayList);

                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    // When debugging, the message carries both SQL texts after "OK".
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString() + Environment.NewLine + lcQuerySign.ToString();
                }
                return loDataSet;
            }
            catch (Exception ex)
            {
                // Unlike the methods in the other partial, this keeps the exception message ahead
                // of the stack trace.
                lcErrorMessage = ex.Message + Environment.NewLine + ex.StackTrace;
                return null;
            }



        }

        /// <summary>
        /// Lists every client of the firm, with status description, client status, and account
        /// opening and closing dates, ordered by BO id. The optional branch restriction is the only
        /// filter beyond the firm.
        /// </summary>
        public DataTable GetClientListforClientHavingDebitFinancialLetter(Int64 vFirmnumber, bool vIsBranchlogin, string vFinancialyear,string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = null;
            try
            {
                lcQuery = new StringBuilder();
                lcQuery.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                lcQuery.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLMAST.cclientstatus,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate ");
                lcQuery.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS ");
                lcQuery.AppendFormat(" where ");
                lcQuery.AppendLine(" TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                // The outer join keeps clients whose status has no description row.
                lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                if (vIsBranchlogin)
                {
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), vFirmnumber, EscapeSqlLiteral(vUsername));
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlLiteral(vUsername));
                }
                lcQuery.AppendLine(" order by TBLCDSLCLMAST.cclientboid");

                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    // When debugging, the SQL text follows "OK" directly, with no separator.
                    lcErrorMessage = "OK" + lcQuery.ToString();
                }
                return ExecuteDataTable(lcQuery.ToString());

            }
            catch (Exception ex)
            {
                // The SQL text is appended to the stack trace; lcQuery is created first in the
                // try, so it is normally set by the time an exception is caught.
                lcErrorMessage = ex.StackTrace.ToString() + " " + lcQuery.ToString();
                return null;
            }

        }
    }
}
