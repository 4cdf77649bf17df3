/*
 * Builds Oracle SQL text for client letter reports and runs it through the class's
 * ExecuteDataTable and ExecuteQueryUsingThread helpers. Two methods return client pick lists. One
 * lists active clients whose account opening date falls in a range. The other lists active clients
 * with cheque records issued in a range, filtered by a firm parameter flag. A third method builds
 * the main letter dataset (address, holder names, status lookups and a ledger balance per client)
 * plus a signatory query, and returns the class's loDataSet. User text is placed into the SQL as
 * quoted literals through three private helpers, and each public method reports status through
 * lcErrorMessage and returns null after an exception.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        /// Returns one row per active client (cclientstatus 'A') of the firm whose account opening
        /// date lies between vFROMDATE and vTODATE inclusive, ordered by client ID. Dates are
        /// written as dd/MM/yyyy and parsed back by Oracle to_date with the matching mask, so the
        /// two formats must stay in step. lcErrorMessage is set to 'OK', with the SQL appended when
        /// lbReturnError is true. After an exception it holds the stack trace plus the SQL built so
        /// far, and null is returned.
        /// </summary>
        public DataTable GetClientListForCommonLetter(Int64 vFirmnumber, DateTime vFROMDATE, DateTime vTODATE,bool vIsBranchlogin,string vFinancialyear,string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder? loSqlQuery = null;
            try
            {
                loSqlQuery = new StringBuilder();


                // distinct removes identical rows that the three-table join could return.
                loSqlQuery.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                loSqlQuery.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLMAST.cclientstatus,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate ");
                loSqlQuery.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS ");
                loSqlQuery.AppendLine(" where TBLCDSLCLMAST.cclientstatus='A' ");
                loSqlQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                loSqlQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                loSqlQuery.AppendFormat("and TBLCDSLCLDETAILS.daccountopeningdate >=to_date('{0}', 'dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
                loSqlQuery.AppendFormat("and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vTODATE.ToString("dd/MM/yyyy"));
                loSqlQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                // The (+) makes this an Oracle outer join, so clients whose status code has no
                // TBLCDSLDPSTATUS row are still listed, with a null cdpstatusdescription.
                loSqlQuery.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");

				if (vIsBranchlogin)
				{
                    // The branch filter is an IN over a union of two sources. The first is branch
                    // codes assigned to the operator in tblCdslInetuser for the given financial
                    // year and firm. The second is sub-branches in TBLCDSLIESUBBRANCH with
                    // Callowdplogin 'Y'. The parenthesis opened here is closed by the next append,
                    // so both lines must stay together. Text values pass through EscapeSqlLiteral.
                    loSqlQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), vFirmnumber, EscapeSqlLiteral(vUsername));
                    loSqlQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlLiteral(vUsername));
				}


				loSqlQuery.AppendLine(" order by TBLCDSLCLMAST.cclientboid");

                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    // With lbReturnError the message is 'OK' followed directly by the SQL text,
                    // with no separator between them.
                    lcErrorMessage = "OK" + loSqlQuery.ToString();
                }
                return ExecuteDataTable(loSqlQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString() + " " + loSqlQuery.ToString();
                return null;
            }
        }

        /// <summary>
        /// Builds and runs two queries for the common letter. TblMain holds one row per matching
        /// client with contact details, holder names, status lookups, branch name and ledger
        /// balance. TblAuthSign holds the firm's signatory settings. Optional filters are collected
        /// in lcSearchCriteria and appended after the fixed joins, and vSORTORDER picks the ORDER
        /// BY. vFinancialYear drives the ledger filter while vFinancialyear drives the branch-login
        /// filter. On exception lcErrorMessage holds only the stack trace.
        /// </summary>
        public DataSet GetDataForCommonLetterData(Int64 lnFirmNumber, DateTime vFROMDATE, DateTime vTODATE,bool vIsincludeFinance,DateTime? vDLDBALANCEDATE,string vFinancialYear,double vLedgerBal,string vFROMCLIENTNAME,string vTOCLIENTNAME,bool vIsALPHA, string vFROMCLIENTID, string vTOCLIENTID, bool vIsCODE,string vUDSClients,bool vIsNONE,string vBranch,string vGroup,string vFromFamily,string vToFamily,string vEXTRAGROUPCODE,int vSORTORDER ,bool vIsBranchlogin, string vFinancialyear, string vUsername,ref string lcErrorMessage,bool lbReturnError = false)
        {
			string lcSearchCriteria = string.Empty;
            string lcOrderBy = string.Empty;
            StringBuilder? loSqlQuery = null;
            StringBuilder? loSqlQuery1 = null;
            try
            {
                loSqlQuery = new StringBuilder();
                loSqlQuery1 = new StringBuilder();

                  // Each filter below is added only when its inputs are non-blank. Every clause
                  // starts with And, so any combination can be concatenated after the fixed WHERE
                  // conditions.
                  if (!String.IsNullOrWhiteSpace(vBranch))
                  {
                    lcSearchCriteria += String.Format(" And trim(TBLCDSLCLMAST.cbranchcode) = '{0}' ", EscapeSqlLiteral(vBranch));
                  } 

                   if (!String.IsNullOrWhiteSpace(vGroup))
                   {
                    lcSearchCriteria += String.Format(" And trim(TBLCDSLCLMAST.cgroupcode) = '{0}' ", EscapeSqlLiteral(vGroup));
                   } 

                   // Family codes are compared as strings, inclusive at both ends. The range is
                   // applied only when both bounds are given; a single bound is ignored.
                   if (!String.IsNullOrWhiteSpace(vFromFamily) && !String.IsNullOrWhiteSpace(vToFamily))
                   {
                    lcSearchCriteria += String.Format(" And ( TBLCDSLCLMAST.cfamilycode >= '{0}' and  TBLCDSLCLMAST.cfamilycode <= '{1}' ) ", EscapeSqlLiteral(vFromFamily), EscapeSqlLiteral(vToFamily));
                    } 

                    // The name range needs both bounds and vIsALPHA. The stored name is trimmed
                    // before the inclusive string comparison, but the bounds are not. & evaluates
                    // all three operands, which gives the same result as && here.
                    if (!String.IsNullOrWhiteSpace(vFROMCLIENTNAME) & !String.IsNullOrWhiteSpace(vTOCLIENTNAME) & vIsALPHA)
                    {
                    lcSearchCriteria += String.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeSqlLiteral(vFROMCLIENTNAME));
                    lcSearchCriteria += String.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeSqlLiteral(vTOCLIENTNAME));
				}

                // Client ID range, gated by vIsCODE. For example, bounds 1000 and 1999 become
                // Cclientboid >= '1000' And Cclientboid <= '1999', compared as text.
                if (!String.IsNullOrWhiteSpace(vFROMCLIENTID) & !String.IsNullOrWhiteSpace(vTOCLIENTID) & vIsCODE)
                {
                    lcSearchCriteria += String.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlLiteral(vFROMCLIENTID));
                    lcSearchCriteria += String.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlLiteral(vTOCLIENTID));
                }
                if (!String.IsNullOrWhiteSpace(vEXTRAGROUPCODE))
                {
                    // ToSqlLiteral accepts the code bare or already in single quotes.
                    // tblcdslextragrmast is outer-joined, so this filter on its column keeps only
                    // clients that have a matching extra group row.
                    lcSearchCriteria += String.Format(" And  tblcdslextragrmast.cextragrcode = {0} ", ToSqlLiteral(vEXTRAGROUPCODE));
                }
                if (!String.IsNullOrWhiteSpace(vUDSClients) & vIsNONE)
                {
                    // vUDSClients is a comma list, with or without surrounding parentheses, and is
                    // used only when vIsNONE is set. ToSqlInList turns 1201,1202 into
                    // ('1201','1202').
                    lcSearchCriteria += String.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", ToSqlInList(vUDSClients));
                }

                if (vIsBranchlogin)
                {
                    // Same branch-login subquery as in GetClientListForCommonLetter, built here as
                    // a string and appended with the other criteria. The parenthesis opened here
                    // closes in the next line.
                    lcSearchCriteria += String.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), lnFirmNumber, EscapeSqlLiteral(vUsername));
                    lcSearchCriteria += String.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlLiteral(vUsername));
                }



                // Maps vSORTORDER 0 to 7 to an ORDER BY. Each ends with cclientboid as the final
                // tie-breaker; for example, 6 sorts by pincode, then branch name, then client ID.
                // Any other value leaves lcOrderBy empty, and the rows come back in no set order.
                switch (vSORTORDER)
                {
                    case 0://Client Code
                        lcOrderBy = " Order by cclientboid";
                        break;
                    case 1: // Client Name
						lcOrderBy =" Order by cclientname,cclientboid";
						break;
                    case 2://Branch Name
                        lcOrderBy = " Order by cbranchname,cclientboid";
                        break;
                    case 3://Branch Name with Client Name
						lcOrderBy = " Order by cbranchname,cclientname,cclientboid";
						break;
                    case 4:// Pincode  Client Code
						lcOrderBy = " Order by CCLIENTPINCODE,cclientboid";
						break;
                    case 5:// Pincode  Client Name
						lcOrderBy = " Order by CCLIENTPINCODE,cclientname,cclientboid";
						break;
                    case 6:// Pincode Branch Name
						lcOrderBy = " Order by CCLIENTPINCODE,cbranchname,cclientboid";
						break;
                    case 7:// Pincode Branch Name Client Name
						lcOrderBy = " Order by CCLIENTPINCODE,cbranchname,cclientname,cclientboid";
						break;
                }



				loSqlQuery.AppendLine("select TBLCDSLCLDETAILS.nfirmnumber,TBLCDSLCLDETAILS.cclientboid, TBLCDSLCLMAST.cclientname, ");
                loSqlQuery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                // cclientcityPin puts the initcapped city and ', ' (only when a city exists)
                // before 'Pin : ' and the pincode. For example, city ABC with pin 123456 gives
                // 'Abc, Pin : 123456'.
                loSqlQuery.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin,nvl(TBLCDSLCLDETAILS.cclientpincode,'') as cclientpincode, ");
                loSqlQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELNODIGITAL, ");
                loSqlQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress, TBLCDSLCLDETAILS.cemailaddress as CEMAILADDRESSORIGNAL, ");
                loSqlQuery.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname,");
                // Builds the holder name from suffix, title, first, middle and last name: each
                // part is trimmed, the parts are joined with single spaces, and the whole result
                // is trimmed. This is done for the sh columns (cClientShName) and the th columns
                // (cClientThName).
                loSqlQuery.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '')) || ' ' || ");
                loSqlQuery.AppendLine("     trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '')) || ' ' ||trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '')) || ' ' || ");
                loSqlQuery.AppendLine("       trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname, ''))) as cClientShName, ");
                loSqlQuery.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '')) || ' ' || ");
                loSqlQuery.AppendLine("     trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '')) || ' ' ||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '')) || ' ' || ");
                loSqlQuery.AppendLine("       trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname, ''))) as cClientThName, ");
                loSqlQuery.AppendLine(" TBLCDSLCUSTSTATUS.CCUSTOMERSTATUS,TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cSubStatus, ");
                loSqlQuery.AppendLine(" TBLCDSLAILOOKUP.CAIDESCRIPTION,TBLCDSLCUSTOCCUPATION.CCUSTOMEROCCUPATIONTYPE,TBLCDSLCUSTCATEGORY.CCUSTOMERCATEGORY, ");
                loSqlQuery.AppendLine(" TBLCDSLCLFLAGDETAILS.CEMAILOF,TBLCDSLCLFLAGDETAILS.CMOBILEOF,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLDETAILS.daccountopeningdate, ");
                loSqlQuery.AppendLine("nvl(tempbal.nledbal,0) as nledbal,nvl(TBLCDSLCLBACKOFFDETAILS.cemailaddresscc,' ') as cemailaddresscc,nvl(TBLCDSLCLBACKOFFDETAILS.cemailaddressbcc,' ') as cemailaddressbcc ,tblcdslcldetails.citpannumber ,tblcdslcldetails.citpannumber as CITPANNUMBERORIGNAL,  ");
                loSqlQuery.AppendLine("TBLCDSLCUSTSTHOLDER.CSHEMAILID,TBLCDSLCUSTSTHOLDER.Cshmobilenumber,TBLCDSLCUSTSTHOLDER.NSHISDCODE, ");
                loSqlQuery.AppendLine("TBLCDSLCUSTSTHOLDER.CTHEMAILID,TBLCDSLCUSTSTHOLDER.CThmobilenumber,TBLCDSLCUSTSTHOLDER.NtHISDCODE  ");
                loSqlQuery.AppendLine("from TBLCDSLCOMPANY, TBLCDSLCLDETAILS, TBLCDSLCLMAST,tblcdslbrmast,tblcdslextragrmast,TBLCDSLCUSTSTHOLDER, ");
                loSqlQuery.AppendLine("TBLCDSLCUSTSTATUS,TBLCDSLCUSTSUBSTATUS,TBLCDSLCUSTOCCUPATION,TBLCDSLCUSTCATEGORY,TBLCDSLAILOOKUP,TBLCDSLCLFLAGDETAILS,TBLCDSLCLBACKOFFDETAILS, ");
                // tempbal sums debits minus credits per firm and account code from TBLCDSLLEDGER,
                // and nvl turns a null difference into 0.
                loSqlQuery.AppendLine(" ( select TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.caccountcode,nvl(sum(TBLCDSLLEDGER.nledgerdebitamt)-sum(TBLCDSLLEDGER.nledgercreditamt),0) as nledbal from TBLCDSLLEDGER   ");
                // Without vIsincludeFinance the subquery is restricted to firm -1 and the join to
                // tempbal becomes outer further down. No ledger row can then join, because clients
                // carry lnFirmNumber (unless it is itself -1), so every client stays and nledbal
                // is 0 through the outer nvl.
                loSqlQuery.AppendFormat("where TBLCDSLLEDGER.nfirmnumber = {0} ", vIsincludeFinance == true ? lnFirmNumber : -1);
                if (vIsincludeFinance)
                {
                    loSqlQuery.AppendFormat("and TBLCDSLLEDGER.cfinancialyear='{0}' ", EscapeSqlLiteral(vFinancialYear));
                    // vDLDBALANCEDATE must have a value whenever vIsincludeFinance is true, since
                    // .Value is read here. Ledger entries of the given financial year up to and
                    // including that date are summed.
                    loSqlQuery.AppendFormat("and TBLCDSLLEDGER.dledgerdate<=to_date('{0}','dd/mm/yyyy') ", vDLDBALANCEDATE.Value.ToString("dd/MM/yyyy"));
                }
                loSqlQuery.AppendLine(" group by TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.caccountcode ");
                // A non-zero vLedgerBal keeps only accounts whose debit minus credit is at least
                // that amount. For example, with 500 a balance of 499.99 is dropped. Zero means no
                // threshold.
                if(vLedgerBal != 0)
                {
                    loSqlQuery.AppendFormat(" having sum(TBLCDSLLEDGER.nledgerdebitamt)-sum(TBLCDSLLEDGER.nledgercreditamt) >={0} ", vLedgerBal);
                }

                loSqlQuery.AppendLine(" ) tempbal ");
                // These are the fixed join conditions: client details join the master on firm and
                // client ID. The (+) joins keep clients that lack extra group, holder, flag,
                // back-office, status, occupation, category or lookup rows.
                loSqlQuery.AppendFormat("where TBLCDSLCOMPANY.nfirmnumber = {0} ", lnFirmNumber);
                loSqlQuery.AppendLine("and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                loSqlQuery.AppendLine("and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSqlQuery.AppendLine("and TBLCDSLCLDETAILS.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loSqlQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslextragrmast.nfirmnumber(+) ");
                loSqlQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslextragrmast.cclientboid(+) ");
                loSqlQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                loSqlQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                loSqlQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLFLAGDETAILS.nfirmnumber(+) ");
                loSqlQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLFLAGDETAILS.cclientboid(+) ");
                loSqlQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber(+) ");
                loSqlQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid(+) ");
                loSqlQuery.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                // The sub-status lookup matches on status code, sub-status code and product number
                // together.
                loSqlQuery.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode(+) ");
                loSqlQuery.AppendLine(" and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode(+) ");
                loSqlQuery.AppendLine(" and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTSUBSTATUS.ncustomerproductno(+) ");
                loSqlQuery.AppendLine(" and TBLCDSLCLDETAILS.ncustomeroccupation=TBLCDSLCUSTOCCUPATION.ncustomeroccupation(+) ");
                loSqlQuery.AppendLine(" and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode(+) ");
                loSqlQuery.AppendLine(" and TBLCDSLCLDETAILS.naicode=TBLCDSLAILOOKUP.naicode (+) ");
                loSqlQuery.AppendLine(" and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLAILOOKUP.ncustomerproductno(+)  ");
                // With finance included the join to tempbal is inner, so only clients whose ledger
                // sum survived the year, date and threshold filters are returned. Otherwise the
                // join is outer.
                if (vIsincludeFinance)
                {
                    loSqlQuery.AppendLine("and TBLCDSLCLMAST.nfirmnumber = tempbal.nfirmnumber ");
                    loSqlQuery.AppendLine("and TBLCDSLCLMAST.cclientboid = tempbal.caccountcode ");
                }
                else
                {
                    loSqlQuery.AppendLine("and TBLCDSLCLMAST.nfirmnumber = tempbal.nfirmnumber(+) ");
                    loSqlQuery.AppendLine("and TBLCDSLCLMAST.cclientboid = tempbal.caccountcode(+) ");
                }
              
                loSqlQuery.AppendFormat("and TBLCDSLCLDETAILS.daccountopeningdate >=to_date('{0}', 'dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
                loSqlQuery.AppendFormat("and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vTODATE.ToString("dd/MM/yyyy"));
                loSqlQuery.AppendLine("and TBLCDSLCLMAST.cclientstatus = 'A' ");
                // The branch master is joined without (+), so a client whose branch code has no
                // tblcdslbrmast row is left out.
                loSqlQuery.AppendLine("and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                loSqlQuery.AppendLine("and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");

                // Optional criteria go after every fixed condition and before ORDER BY. lcOrderBy
                // is appended even when it is empty.
                if (!string.IsNullOrWhiteSpace(lcSearchCriteria))
                {
                    loSqlQuery.AppendLine(lcSearchCriteria);
                }
                loSqlQuery.AppendLine(lcOrderBy);

                // The second query reads the signatory name and print-signature setting for the
                // firm, joined to TBLCDSLREPORT rows with report code 21.
                loSqlQuery1.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                loSqlQuery1.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                loSqlQuery1.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                loSqlQuery1.AppendFormat(" and TBLCDSLREPORT.nreportcode=21 ");

                // Each query is paired with a table name, TblMain or TblAuthSign, in an
                // lcQueryList entry handed to ExecuteQueryUsingThread.
                List<lcQueryList> loQuerylist = new List<lcQueryList>();

                lcQueryList loQueryMain = new lcQueryList();
                lcQueryList loQueryTransDetails = new lcQueryList();

                loQueryMain.lcQuery = loSqlQuery.ToString();
                loQueryMain.lcTableName = "TblMain";
                loQueryTransDetails.lcQuery = loSqlQuery1.ToString();
                loQueryTransDetails.lcTableName = "TblAuthSign";

                loQuerylist.Add(loQueryMain);
                loQuerylist.Add(loQueryTransDetails);

                ExecuteQueryUsingThread(loQuerylist);
                lcErrorMessage = "OK";

                if (lbReturnError)
                {
                    // Here both queries are included, separated by newlines, after the 'OK'.
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + loSqlQuery.ToString() + System.Environment.NewLine + loSqlQuery1.ToString();
                }

                // loDataSet is not declared in this method; it is the class's DataSet, returned
                // after ExecuteQueryUsingThread has run.
                return loDataSet;
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Lists active clients of the firm that have a TBLCDSLCLIENTCHQ row issued between
        /// vFROMDATE and vTODATE, ordered by client ID. It applies the same optional branch-login
        /// restriction, lcErrorMessage handling and null-on-exception as
        /// GetClientListForCommonLetter.
        /// </summary>
        public DataTable GetClientListForDISLetter(Int64 vFirmnumber, DateTime vFROMDATE, DateTime vTODATE, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder? loSqlQuery = null;
            try
            {
                loSqlQuery = new StringBuilder();


                // distinct is needed because a client with several cheque rows in the range would
                // otherwise appear once per row.
                loSqlQuery.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                loSqlQuery.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.cclientstatus,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate  ");
                loSqlQuery.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS,TBLCDSLCLIENTCHQ,tblcdslparameter ");
                loSqlQuery.AppendLine(" where TBLCDSLCLMAST.cclientstatus='A' ");
                loSqlQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                loSqlQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                loSqlQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                loSqlQuery.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                loSqlQuery.AppendFormat(" and TBLCDSLCLIENTCHQ.nfirmnumber = {0} ", vFirmnumber);
                loSqlQuery.AppendFormat(" and (TBLCDSLCLIENTCHQ.dissuedon >= to_date('{0}', 'dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
                loSqlQuery.AppendFormat(" and  TBLCDSLCLIENTCHQ.dissuedon <= to_date('{0}', 'dd/mm/yyyy') ) ", vTODATE.ToString("dd/MM/yyyy"));
                loSqlQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLIENTCHQ.nfirmnumber ");
                loSqlQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLIENTCHQ.cclientboid ");

                // tblcdslparameter is joined on firm number alone, so the firm's parameter row
                // applies to all its clients.
                loSqlQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tblcdslparameter.nfirmnumber ");

                // The CASE yields 1 when cdisletterpostresponse is 'Y' and the cheque's
                // Cstatusflag is 'T', or when cdisletterpostresponse is 'N'. Otherwise it yields
                // null, 1 = null is not true, and the row is dropped. So with 'Y' only cheques
                // flagged 'T' count, while with 'N' every cheque in range counts.
                loSqlQuery.AppendFormat(" and 1 = (case                                                                                  ");
                loSqlQuery.AppendFormat("      when tblcdslparameter.cdisletterpostresponse='Y' and  TBLCDSLCLIENTCHQ.Cstatusflag='T' then  ");
                loSqlQuery.AppendFormat("                                                                                                ");
                loSqlQuery.AppendFormat("       1                                                                                        ");
                loSqlQuery.AppendFormat("      when tblcdslparameter.cdisletterpostresponse='N' then                                        ");
                loSqlQuery.AppendFormat("       1                                                                                        ");
                loSqlQuery.AppendFormat("  end)                                                                                          ");
                if (vIsBranchlogin)
                {
                    // Same branch-login subquery as the other methods; the parenthesis opened here
                    // closes in the next line.
                    loSqlQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), vFirmnumber, EscapeSqlLiteral(vUsername));
                    loSqlQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlLiteral(vUsername));
                }

                loSqlQuery.AppendLine(" order by TBLCDSLCLMAST.cclientboid");

                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + loSqlQuery.ToString();
                }
                return ExecuteDataTable(loSqlQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString() + " " + loSqlQuery.ToString();
                return null;
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in SQL text, so O'Neil
        /// becomes O''Neil. A null value comes back as null.
        /// </summary>
        private static string EscapeSqlLiteral(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Trims the value, strips one pair of surrounding single quotes and undoes doubled quotes
        /// inside them, then re-escapes and wraps it in quotes. So 'A''B' and A'B both end as
        /// 'A''B', and an already quoted value is not quoted twice. vValue must not be null, since
        /// Trim is called on it.
        /// </summary>
        private static string ToSqlLiteral(string vValue)
        {
            string lcValue = vValue.Trim();
            if (lcValue.Length >= 2 && lcValue.StartsWith("'") && lcValue.EndsWith("'"))
            {
                lcValue = lcValue.Substring(1, lcValue.Length - 2).Replace("''", "'");
            }
            return "'" + EscapeSqlLiteral(lcValue) + "'";
        }

        /// <summary>
        /// Removes one pair of enclosing parentheses, splits on commas and quotes each item through
        /// ToSqlLiteral, which also trims it. Items may therefore be bare or already quoted: ('X',
        /// 'Y') and X,Y both give ('X','Y').
        /// </summary>
        private static string ToSqlInList(string vList)
        {
            string lcItems = vList.Trim();
            if (lcItems.StartsWith("(") && lcItems.EndsWith(")"))
            {
                lcItems = lcItems.Substring(1, lcItems.Length - 2);
            }
            List<string> loItems = new List<string>();
            foreach (string lcItem in lcItems.Split(','))
            {
                loItems.Add(ToSqlLiteral(lcItem));
            }
            return "(" + string.Join(",", loItems) + ")";
        }
    }
}
