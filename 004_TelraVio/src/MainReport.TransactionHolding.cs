/*
 * Builds Oracle SQL text for two client reports over a firm's depository data and runs it through
 * ExecuteDataTable or ExecuteQueryUsingThread. GetListForTranHoldReport starts from a fixed client
 * join and adds one filter block chosen by vOption, then returns the resulting DataTable.
 * TransactionTypeData assembles a WITH query that prices each selected transaction by closing rate
 * and corporate-action amount, filters it by type, date range, debit or credit side and optional
 * codes, and returns the loDataSet member after execution. Both methods set the ref message to OK
 * or to a stack trace, can append the query text, and rethrow on failure.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        #region Public Function

        /// <summary>
        /// Returns client master rows joined to detail, back-office and status tables. The base
        /// filters always apply; vOption picks at most one extra block, and an option string that
        /// matches none of the blocks returns every client of the firm that passes the base
        /// filters. Which date parameters matter depends on the option: the transaction range for
        /// the transaction options, vHoldDate for the holding options, and the open or close range
        /// for the account options.
        /// </summary>
        public DataTable GetListForTranHoldReport(Int64 vnFirmnumber, string vcDestination, string vclientstatus, string vOption, DateTime vFromTranDate, DateTime vToTranDate, DateTime vHoldDate, DateTime vAcOpenCloseFromDate, DateTime vAcOpenCloseToDate, string vClient, Boolean vIsBranch, string vFinancialyear, string vUsername, ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            // Declared outside the try so the catch block can append whatever query text had been
            // built when the failure happened.
            StringBuilder lcSQL = null;
            string lcWhere = string.Empty;
            try
            {

                lcSQL = new StringBuilder();

                // initcap turns the status description into capitalised words for display.
                lcSQL.AppendLine("select TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.Cclientboid,TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.Cbranchcode, ");
                lcSQL.AppendLine(" TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.Cfamilycode, ");
                lcSQL.AppendLine("initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate,TBLCDSLCLMAST.cclientstatus , ");
                lcSQL.AppendLine("TBLCDSLCLBACKOFFDETAILS.CEASIESTFACILITY,TBLCDSLCLBACKOFFDETAILS.COMITTRANSACTIONSTATEMENT,TBLCDSLCLBACKOFFDETAILS.cDigitalStatus,  ");
                lcSQL.AppendLine("TBLCDSLCLBACKOFFDETAILS.cEasiFacility ,TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement,TBLCDSLCLDETAILS.CCLIENTADDRESS1,TBLCDSLCLDETAILS.CPCLIENTADDRESS1,TBLCDSLCLDETAILS.citpannumber  ");
                lcSQL.AppendLine("from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLDPSTATUS ");
                lcSQL.AppendFormat("where TBLCDSLCLMAST.nfirmnumber= {0} ", vnFirmnumber);
                // Drops master rows whose BO id equals their internal reference number, so only
                // rows where the two differ are reported.
                lcSQL.AppendFormat("and TBLCDSLCLMAST.Cclientboid<>TBLCDSLCLMAST.cdpinternalreferenceno ");
                // The (+) markers make these Oracle outer joins, so a client with no status,
                // detail or back-office row is still listed, with nulls in those columns.
                lcSQL.AppendLine("and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                lcSQL.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+)  ");
                lcSQL.AppendLine("and TBLCDSLCLMAST.cClientBoId = TBLCDSLCLDETAILS.cClientBoId(+)  ");
                lcSQL.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS .nfirmnumber(+)  ");
                lcSQL.AppendLine("and TBLCDSLCLMAST.cClientBoId = TBLCDSLCLBACKOFFDETAILS .cClientBoId(+)  ");
                


                // Limits the result to branches the operator may see: branches in tblCdslInetuser
                // for this financial year, firm and operator, joined by union to sub-branches
                // marked Callowdplogin = 'Y'. The subquery opened here closes with the parenthesis
                // at the end of the next line.
                if (vIsBranch)
                {
                    lcSQL.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), vnFirmnumber, EscapeSqlText(vUsername));
                    lcSQL.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vnFirmnumber, EscapeSqlText(vUsername));
                }
                // For closed accounts, status C also needs a closing date inside the open/close
                // range, while status X is matched on status alone. Any other vclientstatus value
                // adds no filter here.
                if (vOption == "AccountClosedTranHolding")
                {
                    if (vclientstatus == "C")
                    {
                        // Both dates are written as dd/MM/yyyy text and read back by to_date, and
                        // the two bounds are inclusive.
                        lcSQL.AppendFormat(" and (TBLCDSLCLDETAILS.daccountclosingdate >=  to_date('{0}','dd/mm/yyyy') and TBLCDSLCLDETAILS.daccountclosingdate <= to_date('{1}', 'dd/mm/yyyy'))  and TBLCDSLCLMAST.cclientstatus = 'C' ", vAcOpenCloseFromDate.ToString("dd/MM/yyyy"),vAcOpenCloseToDate.ToString("dd/MM/yyyy"));
                    }
                    if (vclientstatus == "X")
                    {
                        lcSQL.AppendFormat(" and TBLCDSLCLMAST.cclientstatus='X' ");
                    }
                }
                // Keeps clients that have at least one TBLCDSLBODATESNEW row dated within the
                // inclusive transaction range. Inside the subquery, TBLCDSLCLDETAILS refers to the
                // subquery's own FROM entry, and the master row is matched on BO id and firm.
                if (vOption == "havingTransactionHolding")
                {
                    lcSQL.AppendFormat(" and exists (select 'X' from TBLCDSLBODATESNEW,TBLCDSLCLDETAILS where TBLCDSLBODATESNEW.nfirmnumber= " + vnFirmnumber.ToString());
                    lcSQL.AppendFormat(" and TBLCDSLBODATESNEW.dholdingdate >= TO_DATE('{0}', 'dd/MM/yyyy')   ", vFromTranDate.ToString("dd/MM/yyyy"));
                    lcSQL.AppendFormat(" and TBLCDSLBODATESNEW.dholdingdate <= TO_DATE('{0}', 'dd/MM/yyyy')   ", vToTranDate.ToString("dd/MM/yyyy"));
                    lcSQL.AppendFormat(" and TBLCDSLBODATESNEW.cclientboid=TBLCDSLCLMAST.cclientboid  ");
                    lcSQL.AppendFormat(" and TBLCDSLBODATESNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber  ");
                    lcSQL.AppendFormat(" and TBLCDSLBODATESNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid  ");
                    lcSQL.AppendFormat(" and TBLCDSLBODATESNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber " + lcWhere + " ) ");
                }
                // Keeps clients that have a holding row on exactly vHoldDate; the transaction and
                // account date parameters are not used for this option.
                if (vOption == "havingSpcPeriodTranHolding")
                {
                    lcSQL.AppendFormat("  and exists (select 'X' from TBLCDSLCLHOLDINGDATESNEW where TBLCDSLCLHOLDINGDATESNEW.cclientboid=TBLCDSLCLMAST.cclientboid and ");
                    lcSQL.AppendFormat(" TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCLHOLDINGDATESNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ) ",vHoldDate.ToString("dd/MM/yyyy") );
                }
                // Keeps accounts opened within the open/close range that have no closing date and
                // do hold something on vHoldDate.
                if (vOption == "ExcHoldWithAcOpen")
                {
                    lcSQL.AppendFormat(" and (TBLCDSLCLDETAILS.daccountopeningdate >=TO_DATE('{0}','dd/MM/yyyy')  and TBLCDSLCLDETAILS.daccountopeningdate <= TO_DATE('{1}','dd/MM/yyyy') ) and TBLCDSLCLDETAILS.DACCOUNTCLOSINGDATE IS NULL ", vAcOpenCloseFromDate.ToString("dd/MM/yyyy"), vAcOpenCloseToDate.ToString("dd/MM/yyyy"));
                    lcSQL.AppendFormat("  and exists (select 'x' from TBLCDSLCLHOLDINGDATESNEW where ");
                    lcSQL.AppendFormat("  TBLCDSLCLHOLDINGDATESNEW.nfirmnumber= TBLCDSLCLMAST.Nfirmnumber ");
                    lcSQL.AppendFormat("  and TBLCDSLCLHOLDINGDATESNEW.cclientboid= TBLCDSLCLMAST.cclientboid ");
                    lcSQL.AppendFormat("  AND TBLCDSLCLHOLDINGDATESNEW.NFIRMNUMBER = {0}   ", vnFirmnumber);
                    lcSQL.AppendFormat("  and TBLCDSLCLHOLDINGDATESNEW.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy')) ", vHoldDate.ToString("dd/MM/yyyy"));
                }
                // Keeps clients that hold something on vHoldDate but appear in no transaction list
                // for the range. The NOT IN list holds BO ids of accounts opened on or before the
                // range end and still open, with any TBLCDSLBODATESNEW row inside the range.
                if (vOption == "ExcHoldWithNoTran")
                {
                    lcSQL.AppendFormat(" AND TBLCDSLCLMAST.CCLIENTBOID NOT IN   (SELECT DISTINCT TBLCDSLBODATESNEW.CCLIENTBOID ");
                    lcSQL.AppendFormat(" From TBLCDSLBODATESNEW, TBLCDSLCLMAST, TBLCDSLCLDETAILS   Where TBLCDSLBODATESNEW.cClientBoId = TBLCDSLCLMAST.cClientBoId ");
                    lcSQL.AppendFormat(" AND TBLCDSLBODATESNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER ");
                    lcSQL.AppendFormat(" AND TBLCDSLBODATESNEW.CCLIENTBOID = TBLCDSLCLDETAILS.CCLIENTBOID ");
                    lcSQL.AppendFormat(" AND TBLCDSLBODATESNEW.NFIRMNUMBER = TBLCDSLCLDETAILS.NFIRMNUMBER ");
                    lcSQL.AppendFormat(" and TBLCDSLBODATESNEW.dholdingdate >= TO_DATE('{0}','dd/MM/yyyy')  ", vFromTranDate.ToString("dd/MM/yyyy"));
                    lcSQL.AppendFormat(" AND TBLCDSLBODATESNEW.dholdingdate <= TO_DATE('{0}','dd/MM/yyyy')  ", vToTranDate.ToString("dd/MM/yyyy"));
                    // The trailing parenthesis closes the NOT IN subquery opened above; the exists
                    // block that follows is the same holding test the ExcHoldWithAcOpen option
                    // uses.
                    lcSQL.AppendFormat(" AND (TBLCDSLCLDETAILS.DACCOUNTOPENINGDATE <=  TO_DATE('{0}', 'dd/MM/yyyy') AND (TBLCDSLCLDETAILS.DACCOUNTCLOSINGDATE IS NULL)) )", vToTranDate.ToString("dd/MM/yyyy"));
                    lcSQL.AppendFormat("  and exists (select 'x' from TBLCDSLCLHOLDINGDATESNEW where ");
                    lcSQL.AppendFormat("  TBLCDSLCLHOLDINGDATESNEW.nfirmnumber= TBLCDSLCLMAST.Nfirmnumber ");
                    lcSQL.AppendFormat("  and TBLCDSLCLHOLDINGDATESNEW.cclientboid= TBLCDSLCLMAST.cclientboid ");
                    lcSQL.AppendFormat("  AND TBLCDSLCLHOLDINGDATESNEW.NFIRMNUMBER = {0}   ", vnFirmnumber);
                    lcSQL.AppendFormat("  and TBLCDSLCLHOLDINGDATESNEW.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy')) ", vHoldDate.ToString("dd/MM/yyyy"));

                }
                // Keeps clients with neither a holding on vHoldDate nor a transaction in the
                // range. The holding test only counts detail rows whose account was still open on
                // vHoldDate, where the closing date is null or on or after that date.
                if (vOption == "ExcNoHoldWithNoTran")
                {
                    lcSQL.AppendLine("and not exists(select 'X' from TBLCDSLCLHOLDINGDATESNEW,TBLCDSLCLDETAILS where TBLCDSLCLHOLDINGDATESNEW.nfirmnumber= " + vnFirmnumber.ToString());
                    lcSQL.AppendFormat("and TBLCDSLCLHOLDINGDATESNEW.dholdingdate = TO_DATE('{0}','dd/MM/yyyy') ", vHoldDate.ToString("dd/MM/yyyy"));
                    lcSQL.AppendLine("and TBLCDSLCLHOLDINGDATESNEW.cclientboid=TBLCDSLCLMAST.cclientboid  ");
                    lcSQL.AppendLine("and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber  ");
                    lcSQL.AppendLine("and TBLCDSLCLHOLDINGDATESNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid  ");
                    lcSQL.AppendLine("and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber  ");
                    // The final parenthesis closes the not exists subquery; the NOT IN block after
                    // it closes on its last line.
                    lcSQL.AppendFormat("and (TBLCDSLCLDETAILS.daccountclosingdate is null or TBLCDSLCLDETAILS.daccountclosingdate>=TO_DATE('{0}','dd/MM/yyyy')) ) ", vHoldDate.ToString("dd/MM/yyyy"));
                    lcSQL.AppendFormat(" AND TBLCDSLCLMAST.CCLIENTBOID NOT IN   (SELECT DISTINCT TBLCDSLBODATESNEW.CCLIENTBOID ");
                    lcSQL.AppendFormat(" From TBLCDSLBODATESNEW, TBLCDSLCLMAST, TBLCDSLCLDETAILS   Where TBLCDSLBODATESNEW.cClientBoId = TBLCDSLCLMAST.cClientBoId ");
                    lcSQL.AppendFormat(" AND TBLCDSLBODATESNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER ");
                    lcSQL.AppendFormat(" AND TBLCDSLBODATESNEW.CCLIENTBOID = TBLCDSLCLDETAILS.CCLIENTBOID ");
                    lcSQL.AppendFormat(" AND TBLCDSLBODATESNEW.NFIRMNUMBER = TBLCDSLCLDETAILS.NFIRMNUMBER ");
                    lcSQL.AppendFormat(" and  TBLCDSLBODATESNEW.dholdingdate >= TO_DATE('{0}', 'dd/MM/yyyy')  ", vFromTranDate.ToString("dd/MM/yyyy"));
                    lcSQL.AppendFormat(" AND  TBLCDSLBODATESNEW.dholdingdate <= TO_DATE('{0}', 'dd/MM/yyyy') ) ", vToTranDate.ToString("dd/MM/yyyy"));

                }


                

                // Success is reported before execution. If ExecuteDataTable throws, the catch
                // overwrites this value.
                lcErrorMessage = "OK";

                // With lbReturnError the caller also receives the exact SQL text, which helps when
                // reproducing a report by hand.
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + Environment.NewLine +
                                     "Query : " + lcSQL.ToString();
                }

                return ExecuteDataTable(lcSQL.ToString());
            }
            catch (Exception ex)
            {
                // The message holds the stack trace, not the exception message. Because
                // lcErrorMessage is a ref parameter, the caller still sees it after the rethrow
                // below.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine +
                                            "Query : " + lcSQL.ToString();

                }

                // A bare throw keeps the original exception and its stack for the caller.
                throw;
            }
        }

    
        

        /// <summary>
        /// Returns transactions for the firm and date range, limited to the comma-separated type
        /// codes in vCTRANSACTIONTYPE. Code 10 is handled apart from the others: it selects status
        /// codes from 1000 up to, but not including, 1100. Each other text filter is added only
        /// when its value is not blank, and vCDRCR "A" means both sides.
        /// </summary>
        public DataSet TransactionTypeData(Int64 vFirmnumber, string vCTRANSACTIONTYPE, DateTime vFromdate, DateTime vTodate, string vCFROMCODE, string vCCLIENTBOID, string vBranchcode, string vFamilyFromcode, string vFamilyTocode, string vGroupcode, string vCDRCR, Boolean vIsBranch, string vFinancialyear, string vUsername, ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            StringBuilder lcSQL = new StringBuilder();

            try
            {
                // lcSQLBulder is the same builder as lcSQL, so the catch block prints the partial
                // query built so far.
                StringBuilder lcSQLBulder = lcSQL;
                string lcstatuscodenew = string.Empty;

                string lctrtype = vCTRANSACTIONTYPE;
                // Example: "2, 10, 5" contains 10, so the status range is joined with or, lctrtype
                // becomes "2, 5", and ToNumericList later rewrites it to "2,5". The generated text
                // is then "and ( ntransactiontype in (2,5) or (status range) )".
                if (vCTRANSACTIONTYPE.Split(',').Any(x => x.Trim() == "10") == true)
                {
                    // The closing parenthesis here ends the "and (" group that the type IN clause
                    // opens below.
                    lcstatuscodenew = " or (TBLCDSLTRNHISTORYNEW.NTRANSACTIONSTATUSCODE >=1000 AND TBLCDSLTRNHISTORYNEW.NTRANSACTIONSTATUSCODE<1100 ) ) ";



                    if (vCTRANSACTIONTYPE == "10" && vCTRANSACTIONTYPE.Length == 2)
                    {
                        // When 10 is the only code, no IN clause is written and the status range
                        // is applied alone with and.
                        lcstatuscodenew = " and  (TBLCDSLTRNHISTORYNEW.NTRANSACTIONSTATUSCODE >=1000 AND TBLCDSLTRNHISTORYNEW.NTRANSACTIONSTATUSCODE<1100 ) ";
                    }
                    else
                        lctrtype = string.Join(",", lctrtype.Split(',').Where(x => x.Trim() != "10"));
                }
                else
                {
                    // With no 10 in the list, this supplies only the parenthesis that closes the
                    // "and (" group around the IN clause.
                    lcstatuscodenew = " ) ";
                }

                // Only the lone "10" case skips parsing, because that value is never placed in an
                // IN clause.
                if (lctrtype != "10")
                {
                    lctrtype = ToNumericList(lctrtype);
                }


                // TBLCDSLISINCA1 finds the latest setup date per ISIN, and TBLCDSLISINCAmain takes
                // the maximum description and amount among rows on that date. Each ISIN therefore
                // yields one row, so the outer join below cannot multiply transaction rows.
                lcSQLBulder.AppendLine(" with TBLCDSLISINCA1 as (select (max(TBLCDSLISINCA1.DSETUPDATE)) as DSETUPDATE,TBLCDSLISINCA1.Cisincode  ");
                lcSQLBulder.AppendLine(" from  TBLCDSLISINCA  TBLCDSLISINCA1   group by TBLCDSLISINCA1.Cisincode ),  ");
                lcSQLBulder.AppendLine(" TBLCDSLISINCAmain as (   select max(TBLCDSLISINCA.ccatypedesc) as ccatypedesc,max(TBLCDSLISINCA.ndivintamt) as ndivintamt, TBLCDSLISINCA.Cisincode  as Cisincode  from TBLCDSLISINCA,TBLCDSLISINCA1 ");
                lcSQLBulder.AppendLine("    where TBLCDSLISINCA.DSETUPDATE =  TBLCDSLISINCA1.DSETUPDATE  ");
                lcSQLBulder.AppendLine("   and  TBLCDSLISINCA.Cisincode= TBLCDSLISINCA1.Cisincode ");
                lcSQLBulder.AppendLine("   group by TBLCDSLISINCA.Cisincode), ");

                // isindetails collects each distinct ISIN, date and firm among the selected
                // transactions. The closing-rate call then runs once per pair rather than once per
                // transaction row.
                lcSQLBulder.AppendLine(" isindetails as                                      ");
                lcSQLBulder.AppendLine("  (select distinct TBLCDSLTRNHISTORYNEW.cisincode,                   ");
                lcSQLBulder.AppendLine("                   TBLCDSLTRNHISTORYNEW.Dtransactiondate,            ");
                lcSQLBulder.AppendLine("                   TBLCDSLTRNHISTORYNEW.nfirmnumber                  ");
                lcSQLBulder.AppendLine("     from TBLCDSLTRNHISTORYNEW                                       ");
                lcSQLBulder.AppendLine(string.Format("     where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmnumber));
                lcSQLBulder.AppendLine("       AND TBLCDSLTRNHISTORYNEW.Cincludetransaction = 'Y'            ");

                // The same type and status filter is written into isindetails and, further down,
                // into the main query. If the two copies differ, rates are computed for rows that
                // are never shown, or shown rows get no rate.
                if (lctrtype == "10")
                {
                    lcSQLBulder.AppendLine(string.Format(" {0} ", lcstatuscodenew));
                
                }
                else
                {
                    lcSQLBulder.AppendLine(string.Format(" and ( TBLCDSLTRNHISTORYNEW.ntransactiontype in  ({0}) ", lctrtype));
                
                    lcSQLBulder.AppendLine(string.Format(" {0} ", lcstatuscodenew));
                }


                // The dates are written as quoted ddMMMyyyy text without to_date, so the database
                // converts the literal. The month abbreviation comes from the current culture,
                // because string.Format is given no format provider.
                lcSQLBulder.AppendLine(string.Format("      and TBLCDSLTRNHISTORYNEW.dtransactiondate >= '{0}' ", string.Format("{0:ddMMMyyyy}", vFromdate)));
                lcSQLBulder.AppendLine(string.Format("      and TBLCDSLTRNHISTORYNEW.dtransactiondate <= '{0}' ), ", string.Format("{0:ddMMMyyyy}", vTodate)));

                lcSQLBulder.AppendLine(" tblclosingrate as                                                 ");
                lcSQLBulder.AppendLine("  (select isindetails.nfirmnumber,                                 ");
                lcSQLBulder.AppendLine("          isindetails.cisincode,                                   ");
                lcSQLBulder.AppendLine("          isindetails.Dtransactiondate,                            ");
                // The rate comes from dpcdsl.newclosingrate(...).getrate(), using the firm's
                // cgetfacevalue and cgetlastclrate flags from tblcdslparameter. One rate is
                // produced per ISIN and date pair.
                lcSQLBulder.AppendLine("          dpcdsl.newclosingrate(isindetails.cisincode, isindetails.Dtransactiondate, parameter.cgetfacevalue, parameter.cgetlastclrate)  ");
                lcSQLBulder.AppendLine("          .getrate() as nclosingrate                              ");
                lcSQLBulder.AppendLine("     from isindetails, tblcdslparameter parameter                 ");
                lcSQLBulder.AppendLine("    where isindetails.nfirmnumber = parameter.nfirmnumber)        ");

                lcSQLBulder.AppendLine("select tblcdsltrantype.ctrantypedescription,  TBLCDSLTRNHISTORYNEW.dtransactiondate, TBLCDSLTRNHISTORYNEW.ncdsltransactionno, ");
                lcSQLBulder.AppendLine("TBLCDSLTRNHISTORYNEW.cclientboid, TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.cgroupcode,TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLISIN.cisinshortname, ");
                lcSQLBulder.AppendLine("case TBLCDSLTRNHISTORYNEW.cdrcr ");
                // Any cdrcr value other than 'D', including null, is shown as Credit.
                lcSQLBulder.AppendLine(" when 'D' then 'Debit' else 'Credit' ");
                // namt is quantity times closing rate. Since tblclosingrate is outer-joined, a
                // transaction with no rate row gets a null amount, because arithmetic with null
                // yields null in Oracle.
                lcSQLBulder.AppendLine(" end as cdrcr, TBLCDSLTRNHISTORYNEW.nquantity,  tblclosingrate.nclosingrate, TBLCDSLTRNHISTORYNEW.nquantity * tblclosingrate.nclosingrate as namt, TBLCDSLTRNHISTORYNEW.csettleno, TBLCDSLTRNHISTORYNEW.ccounterdp,TBLCDSLTRNHISTORYNEW.ccounterbenid, ");
                // When no error description exists, or it is blank after trim, the numeric status
                // code is shown as text instead.
                lcSQLBulder.AppendLine(" case when nvl(trim(tblcdslerrorcdas.cerrordescription),' ')=' ' then  to_char(TBLCDSLTRNHISTORYNEW.Ntransactionstatuscode) else tblcdslerrorcdas.cerrordescription end ctranstatus, ");
                // ndividend multiplies quantity by the per-ISIN corporate-action amount and is
                // null for ISINs with no TBLCDSLISINCA row.
                lcSQLBulder.AppendLine(" TBLCDSLISINCAmain.ccatypedesc, TBLCDSLISINCAmain.ndivintamt, (TBLCDSLTRNHISTORYNEW.nquantity * TBLCDSLISINCAmain.ndivintamt) as ndividend, TBLCDSLCLMAST.cldclientcode,TBLCDSLCLDETAILS.Citpannumber,TBLCDSLCUSTSUBSTATUS.ccustomerstatus,o.nconsiderationamt, ");

                // The counterparty name is taken from TBLCDSLDPMAST first, then TBLCDSLNSDLDP, and
                // becomes a single space when neither matches.
                lcSQLBulder.AppendLine(" case when TBLCDSLDPMAST.CDPNAME is null then nvl(TBLCDSLNSDLDP.CDPNAME,' ') else TBLCDSLDPMAST.CDPNAME end as cdpname  ");

                lcSQLBulder.AppendLine(" from TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLISINCAmain, TBLCDSLCLDETAILS, TBLCDSLCUSTSUBSTATUS ,tblcdsltrnhistoryothers o ,tblclosingrate,tblcdsltrantype,tblcdslerrorcdas, ");
                // cdpid is built by concatenating '1', the trimmed CDPTYPE, '0' and the DP id as
                // text; for example, type A with id 45 gives '1A045'. The result is compared
                // against ccounterdp.
                lcSQLBulder.AppendLine(" (select '1'||trim(TBLCDSLDPMAST.CDPTYPE)||'0'||trim(to_char(TBLCDSLDPMAST.ndpid)) as cdpid,TBLCDSLDPMAST.CDPNAME from  TBLCDSLDPMAST) TBLCDSLDPMAST ,TBLCDSLNSDLDP ");

                lcSQLBulder.AppendLine(string.Format(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmnumber));
                lcSQLBulder.AppendLine(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcSQLBulder.AppendLine(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcSQLBulder.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                lcSQLBulder.AppendLine(" AND TBLCDSLTRNHISTORYNEW.Cincludetransaction='Y' ");
                lcSQLBulder.AppendLine(" and TBLCDSLTRNHISTORYNEW.ntransactiontype=tblcdsltrantype.ntransactiontype   ");
                lcSQLBulder.AppendLine(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = tblclosingrate.nfirmnumber(+)            ");
                lcSQLBulder.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = tblclosingrate.cisincode(+)                ");
                lcSQLBulder.AppendLine(" and TBLCDSLTRNHISTORYNEW.dtransactiondate = tblclosingrate.dtransactiondate(+)  ");
              

              
                lcSQLBulder.AppendLine(" and tblcdsltrnhistorynew.ccounterdp= TBLCDSLDPMAST.cdpid(+)                  ");
                lcSQLBulder.AppendLine(" and tblcdsltrnhistorynew.ccounterdp=TBLCDSLNSDLDP.CDPID(+)                   ");
              
                lcSQLBulder.AppendLine("  and TBLCDSLTRNHISTORYNEW.nfirmnumber = o.nfirmnumber(+)  ");
                lcSQLBulder.AppendLine("  and TBLCDSLTRNHISTORYNEW.dtransactiondate = o.dtransactiondate(+)   ");
                lcSQLBulder.AppendLine("  and TBLCDSLTRNHISTORYNEW.cclientboid = o.cclientboid(+)             ");
                lcSQLBulder.AppendLine("  and TBLCDSLTRNHISTORYNEW.ntransactiontype = o.ntransactiontype(+)   ");
                lcSQLBulder.AppendLine("  and TBLCDSLTRNHISTORYNEW.cisincode = o.cisincode(+)                 ");
                lcSQLBulder.AppendLine("  and TBLCDSLTRNHISTORYNEW.ncdsltransactionno = o.ncdsltransactionno(+) ");
                // rpad pads or cuts both settlement ids to 13 characters, so values that differ
                // only in trailing blanks still compare equal in this outer join.
                lcSQLBulder.AppendLine("  and rpad(TBLCDSLTRNHISTORYNEW.ccountersettlementid, 13, ' ' ) = rpad(o.ccountersettlementid(+), 13,  ' ' ) ");
                lcSQLBulder.AppendLine("  and TBLCDSLTRNHISTORYNEW.ncdsltradeno = o.ncdsltradeno(+) ");
                lcSQLBulder.AppendLine("  and TBLCDSLTRNHISTORYNEW.ntransactionstatuscode = o.ntransactionstatuscode(+) ");
                lcSQLBulder.AppendLine("  and TBLCDSLTRNHISTORYNEW.ntransactioncode = o.ntransactioncode(+) ");
                lcSQLBulder.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISINCAmain.cisincode(+) ");
                // These detail joins have no (+), so a transaction whose client has no
                // TBLCDSLCLDETAILS row is left out of the result.
                lcSQLBulder.AppendLine(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                lcSQLBulder.AppendLine(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                lcSQLBulder.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode(+) ");
                lcSQLBulder.AppendLine(" and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode(+) ");
                lcSQLBulder.AppendLine(" and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTSUBSTATUS.ncustomerproductno(+) ");

                // The numeric status code is converted to trimmed text to match the character
                // error code column.
                lcSQLBulder.AppendLine(" and trim(to_char(TBLCDSLTRNHISTORYNEW.Ntransactionstatuscode))=trim(tblcdslerrorcdas.cerrorcode(+)) ");



                if (lctrtype == "10")
                {
                    lcSQLBulder.AppendLine(string.Format(" {0} ", lcstatuscodenew));
                   
                }
                else
                {
                    lcSQLBulder.AppendLine(string.Format(" and ( TBLCDSLTRNHISTORYNEW.ntransactiontype in  ({0}) ", lctrtype));
                  
                    lcSQLBulder.AppendLine(string.Format(" {0} ", lcstatuscodenew));
                }


               

                // "A" selects both debits and credits; any other value is matched exactly against
                // cdrcr.
                if (vCDRCR != "A")
                {
                    lcSQLBulder.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.cdrcr = '{0}' ", EscapeSqlText(vCDRCR)));
                }

                lcSQLBulder.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= '{0}' ", string.Format("{0:ddMMMyyyy}", vFromdate)));
                lcSQLBulder.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <= '{0}' ", string.Format("{0:ddMMMyyyy}", vTodate)));

                if (!string.IsNullOrWhiteSpace(vCFROMCODE))
                {
                    lcSQLBulder.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.cisincode = '{0}' ", EscapeSqlText(vCFROMCODE)));

                }
                if (!string.IsNullOrWhiteSpace(vCCLIENTBOID))
                {
                    lcSQLBulder.AppendLine(string.Format(" and TBLCDSLTRNHISTORYNEW.cclientboid = '{0}' ", EscapeSqlText(vCCLIENTBOID)));
                }
                if (!string.IsNullOrWhiteSpace(vBranchcode))
                {
                    lcSQLBulder.AppendLine(string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", EscapeSqlText(vBranchcode)));
                }
                // The family range applies only when both ends are given and is inclusive. If
                // either end is blank, no family filter is added.
                if (!string.IsNullOrWhiteSpace(vFamilyFromcode) && !string.IsNullOrWhiteSpace(vFamilyTocode))
                {
                    lcSQLBulder.AppendLine(string.Format(" and (TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}') ", EscapeSqlText(vFamilyFromcode), EscapeSqlText(vFamilyTocode)));
                }
                if (!string.IsNullOrWhiteSpace(vGroupcode))
                {
                    lcSQLBulder.AppendLine(string.Format(" and TBLCDSLCLMAST.cgroupcode = '{0}' ", EscapeSqlText(vGroupcode)));
                }
                // Same branch restriction as in GetListForTranHoldReport; it is added here to the
                // main query only, not to the isindetails CTE.
                if (vIsBranch)
                {
                    lcSQLBulder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vUsername));
                    lcSQLBulder.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlText(vUsername));
                 
                }

                // The whole query runs as one entry whose result table is named TblMain.
                List<lcQueryList> loQueryList = new List<lcQueryList>() 
                          {
                              new lcQueryList(){ lcQuery = lcSQLBulder.ToString(),lcTableName = "TblMain"}
                          };

                this.ExecuteQueryUsingThread(loQueryList);

                lcErrorMessage = "OK";

                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine +
                                     "Query : " + lcSQLBulder.ToString() + Environment.NewLine;
                }

                // The DataSet returned is the loDataSet member, which this method does not assign
                // directly. Its content depends on what ExecuteQueryUsingThread puts into it.
                return loDataSet;
            }
            catch (Exception ex)
            {
                // As in the first method, the catch records the stack trace, optionally adds the
                // partial query, and rethrows the original exception.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine +
                                            "Query : " + lcSQL.ToString();

                }

                throw;
            }
        }
        #endregion

        /// <summary>
        /// Rewrites each comma-separated item as a plain integer using invariant culture, so only
        /// digits, signs and commas reach the IN clause. Example: " 2, 05" becomes "2,5". An item
        /// that is not an integer, such as an empty one from "2,,3", throws ArgumentException
        /// naming vCTRANSACTIONTYPE.
        /// </summary>
        private static string ToNumericList(string vValue)
        {
            string[] laItems = vValue.Split(',');
            for (int i = 0; i < laItems.Length; i++)
            {
                long lnValue;
                // NumberStyles.Integer allows surrounding white space and a leading sign, so " -3
                // " parses to -3, but separators, decimals and letters fail.
                if (!long.TryParse(laItems[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out lnValue))
                {
                    throw new ArgumentException("Invalid transaction type list.", "vCTRANSACTIONTYPE");
                }
                laItems[i] = lnValue.ToString(CultureInfo.InvariantCulture);
            }
            return string.Join(",", laItems);
        }
    }
}
