/*
 * Builds and runs two Oracle queries for a client modification letter report and returns their
 * combined result as a DataSet. Filter fragments from the name range, ID range, client list,
 * digital and branch options are collected into one shared snippet. That snippet is attached to
 * both halves of a UNION query, and vOnlineModify chooses which source tables the union reads. The
 * union's first half reports changes against the current address and its second half against the
 * alternate address table. A second query reads signatory data, and both are handed together to
 * ExecuteQueryUsingThread. BuildClientIdList turns a caller-supplied client list into quoted SQL
 * literals for an IN clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace TelraVio
{
    /// <summary>
    /// Repository class for retrieving data related to letters, such as digital letters.
    /// </summary>
    public partial class RptLetters : ValidateConnection
    {
        // Method to retrieve data for a client modify letter, including client details and modification details
        /// <summary>
        /// Retrieves data for client modification letters, including client details and modification details.
        /// </summary>
        /// <param name="lnFirmNumber">The firm number.</param>
        /// <param name="vFROMDATE">The start date for the data retrieval.</param>
        /// <param name="vTODATE">The end date for the data retrieval.</param>
        /// <param name="vFROMCLIENTNAME">The starting client name for filtering.</param>
        /// <param name="vTOCLIENTNAME">The ending client name for filtering.</param>
        /// <param name="vIsALPHA">Flag indicating whether to filter by client name.</param>
        /// <param name="vFROMCLIENTID">The starting client ID for filtering.</param>
        /// <param name="vTOCLIENTID">The ending client ID for filtering.</param>
        /// <param name="vIsCODE">Flag indicating whether to filter by client ID.</param>
        /// <param name="vUDSClients">Filter for UIDSClients.</param>
        /// <param name="vOnlineModify">Flag to indicate online modification.</param>
        /// <param name="vIsNONE">Flag indicating whether to use NONE criteria.</param>
        /// <param name="vSORTORDER">The sort order for the results.</param>
        /// <param name="vIsBranchlogin">Flag indicating whether the login is for a branch.</param>
        /// <param name="vFinancialyear">The financial year.</param>
        /// <param name="vUsername">The username of the user performing the operation.</param>
        /// <param name="vReportoutput">The report output  SD or Digital.</param>
        /// <param name="lcErrorMessage">Error message if any.</param>
        /// <param name="lbReturnError">Flag indicating whether to return an error if any occurred.</param>
        /// <returns>DataSet containing client modification letter data.</returns>        
        public DataSet GetDataClientModifyLetterData(long lnFirmNumber, DateTime vFROMDATE, DateTime vTODATE, string vFROMCLIENTNAME, string vTOCLIENTNAME, bool vIsALPHA, string vFROMCLIENTID, string vTOCLIENTID, bool vIsCODE, string vUDSClients, bool vOnlineModify, bool vIsNONE, int vSORTORDER, bool vIsBranchlogin, string vFinancialyear, string vUsername, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            #region VARIABLES

            // Holds every optional filter fragment, each starting with " And". It is written once
            // and appended to both halves of the union, so it has to stay valid SQL after any
            // WHERE clause. If no option applies it stays empty and is never appended.
            string sqlSnippet = string.Empty;
            // Filled below with an ORDER BY that is added once, after the whole union, so it sorts
            // the combined rows.
            string orderby = string.Empty;
            StringBuilder sbMain = null;
            StringBuilder sbAuth = null;
            #endregion
            try
            {
                #region INITIALISE OBJECTS

                // The main builder holds the report query and the auth builder holds the signatory
                // query; they run as two separate result sets.
                sbMain = new StringBuilder();
                sbAuth = new StringBuilder();

                #endregion
                #region Filter Clauses
                // Dynamically add filter conditions based on the provided parameters
                if (!string.IsNullOrWhiteSpace(vFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vTOCLIENTNAME) & vIsALPHA)
                {
                    // Added only when both bounds are non-blank and vIsALPHA is set. The single
                    // '&' evaluates all three operands, which is harmless here because
                    // IsNullOrWhiteSpace accepts null. Names are trimmed and compared as strings
                    // with both ends inclusive. Each single quote is doubled so a name such as
                    // O'Neil is written into the SQL as O''Neil.
                    sqlSnippet += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", vFROMCLIENTNAME.Replace("'", "''"));
                    sqlSnippet += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", vTOCLIENTNAME.Replace("'", "''"));

                }
                if (!string.IsNullOrWhiteSpace(vFROMCLIENTID) & !string.IsNullOrWhiteSpace(vTOCLIENTID) & vIsCODE)
                {
                    // The ID range is also compared as strings, so the order is lexical: with
                    // bounds "10" and "20", an ID of "1500" falls inside because "1500" sorts
                    // between them. Both bounds are inclusive and quotes are doubled as in the
                    // name filter.
                    sqlSnippet += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", vFROMCLIENTID.Replace("'", "''"));
                    sqlSnippet += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", vTOCLIENTID.Replace("'", "''"));
                }

                if (!string.IsNullOrWhiteSpace(vUDSClients) & vIsNONE)
                {
                    // Used only when vIsNONE is set and the list is non-blank, which is also the
                    // precondition BuildClientIdList relies on, since it trims its input without a
                    // null check.
                    sqlSnippet += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildClientIdList(vUDSClients));
                }
                #endregion

                #region Digital Check
                // Filter for digital report output
                if(vReportoutput == "Digital")
                {
                    // The comparison with "Digital" is exact and case-sensitive, so any other
                    // output value, including "digital", adds no digital-status filter.
                    sqlSnippet += string.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y' ");
                }
                #endregion

                #region BOFilter
                // Filter for branch login
                if (vIsBranchlogin)
                {
                    // Limits clients to branch codes linked to the operator. The set is the union
                    // of codes from tblCdslInetuser for the given financial year and firm and
                    // codes from TBLCDSLIESUBBRANCH where Callowdplogin is 'Y'. Null year or user
                    // strings become empty before their quotes are doubled.
                    sqlSnippet += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", (vFinancialyear ?? string.Empty).Replace("'", "''"), lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));
                    sqlSnippet += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));
                }
                #endregion

                #region OrderBy Clauses
                // Order the records based on the specified sorting option
                if (vSORTORDER == 0)
                {
                    // Sort order 0 sorts by client ID. Every other value, including negative ones,
                    // sorts by client name and then ID. These are unqualified column names, which
                    // the outer ORDER BY of the union resolves through the select-list aliases.
                    orderby = " order by cclientboid";
                }
                else
                {
                    orderby = " order by cclientname,cclientboid";
                }                
                #endregion

                #region Online Modification Data
                // When the flag is false, changes come from TBLCDSLCLUPDATED joined to
                // TBLCDSLCLMODIFYREPORT by batch number. When it is true, the else branch reads
                // TBLCDSLDPD1 instead. Both branches produce the same column list and the same
                // nflag values.
                if (vOnlineModify == false)
                {
                    #region Main Query
                    // The first half of the union takes the address from TBLCDSLCLDETAILS and tags
                    // each row with nflag 1, so the letter can tell these rows apart from the
                    // alternate-address rows tagged 2.
                    sbMain.AppendLine("select distinct TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLUPDATED.cclientboid,nvl(TBLCDSLCLMAST.cclientname, ' ') as cclientname, TBLCDSLCLMAST.cbranchcode as cbranchcode,  ");
                    sbMain.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                    // cclientcityPin combines the city and pin code. For city "north town" and pin
                    // "123456" the result is "North Town, Pin : 123456". For a null city the
                    // decode matches the empty or null case and yields only "Pin : 123456".
                    sbMain.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                    sbMain.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                    sbMain.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,TBLCDSLCLBACKOFFDETAILS.cemailaddresscc,TBLCDSLCLBACKOFFDETAILS.cemailaddressbcc,TBLCDSLCLDETAILS.citpannumber,  ");
                    sbMain.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,");
                    // The first and second holder names join suffix, title, first, middle and last
                    // name with single spaces, then the outer trim removes the spaces left by
                    // missing parts. These lines use AppendFormat with no newline, so the leading
                    // spaces of the next fragment keep the SQL tokens apart.
                    sbMain.AppendFormat("  trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,  ");
                    sbMain.AppendFormat(" trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName,   ");
                    sbMain.AppendLine(" nvl(TBLCDSLCLMODIFYREPORT.cdescription, ' ') as cdescription, nvl(TBLCDSLCLMODIFYREPORT.coldvalue, ' ') as coldvalue,  ");
                    sbMain.AppendLine(" nvl(TBLCDSLCLMODIFYREPORT.cnewvalue, ' ') as cnewvalue ,TBLCDSLCLUPDATED.duploadedon, 1 as nflag ");
                    // The tables are joined with old-style comma syntax. Every join condition is
                    // therefore in the WHERE clause below, and if one is dropped the query becomes
                    // a cross product.
                    sbMain.AppendLine("  from TBLCDSLCLUPDATED, TBLCDSLCLMAST, TBLCDSLCLMODIFYREPORT, TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS ,TBLCDSLCUSTSTHOLDER ");
                    sbMain.AppendFormat(" where TBLCDSLCLUPDATED.nfirmnumber = {0}  ", lnFirmNumber);
                    sbMain.AppendLine("   and TBLCDSLCLUPDATED.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                    sbMain.AppendLine("   and TBLCDSLCLUPDATED.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                    sbMain.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                    sbMain.AppendLine("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid  ");

                    sbMain.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber  ");
                    sbMain.AppendLine("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid  ");

                    sbMain.AppendLine("   and TBLCDSLCLUPDATED.nfirmnumber = TBLCDSLCLMODIFYREPORT.nfirmnumber  ");
                    sbMain.AppendLine("   and TBLCDSLCLUPDATED.cclientboid = TBLCDSLCLMODIFYREPORT.cclientboid  ");
                    // Modify-report rows whose description is 'Product number' never appear in
                    // this half. The union's second half below repeats the same exclusion.
                    sbMain.AppendLine("   and TBLCDSLCLMODIFYREPORT.cdescription!='Product number'  ");
                    sbMain.AppendLine("   and TBLCDSLCLUPDATED.nbatchno = TBLCDSLCLMODIFYREPORT.nbatchno  ");
                    // to_char followed by to_date with 'dd/mm/yyyy' drops the time of day from the
                    // upload timestamp. Both bounds are therefore whole days and inclusive: an
                    // upload late in the evening of vTODATE still matches. The C# side formats the
                    // dates as dd/MM/yyyy to match that Oracle mask.
                    sbMain.AppendFormat(" and (trunc(to_date(to_char(TBLCDSLCLUPDATED.duploadedon,'dd/mm/yyyy'),'dd/mm/yyyy')) >= to_date('{0}', 'dd/mm/yyyy')  ", vFROMDATE.ToString("dd/MM/yyyy"));
                    sbMain.AppendFormat(" and trunc(to_date(to_char(TBLCDSLCLUPDATED.duploadedon,'dd/mm/yyyy'),'dd/mm/yyyy')) <= to_date('{0}', 'dd/mm/yyyy'))  ", vTODATE.ToString("dd/MM/yyyy"));

                    // These are Oracle (+) outer joins, so clients with no TBLCDSLCUSTSTHOLDER row
                    // are kept and their holder-name columns come out empty.
                    sbMain.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                    sbMain.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");

                    if (!string.IsNullOrWhiteSpace(sqlSnippet))
                    {
                        // At this point the snippet filters only the first SELECT. The copy
                        // appended after the if/else at the end filters the second SELECT, because
                        // it lands after that half's last condition.
                        sbMain.AppendLine(sqlSnippet);
                    }


                    // UNION also removes rows that are identical across the two halves. The nflag
                    // column is 1 in one half and 2 in the other, so rows from different halves
                    // never merge.
                    sbMain.AppendLine(" union ");
                    sbMain.AppendLine("select distinct TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLUPDATED.cclientboid,nvl(TBLCDSLCLMAST.cclientname, ' ') as cclientname, TBLCDSLCLMAST.cbranchcode as cbranchcode,  ");
                    // The second half reads the CP-prefixed address columns of the table aliased t
                    // (TBLCDSLCLDETAILScdas) but returns them under the same aliases as the first
                    // half, because UNION matches columns by position.
                    sbMain.AppendLine(" initcap(nvl(t.CPCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(t.CPCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(t.CPCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                    sbMain.AppendLine(" initcap(t.CPCLIENTCITY) as CCLIENTCITY,initcap(t.CPCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(t.cPclientcity,''),'','',initcap(nvl(t.cPclientcity,''))||', ') || 'Pin : ' || nvl(t.cPclientpincode,'')  AS cclientcityPin, ");
                    sbMain.AppendLine(" nvl(t.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                    sbMain.AppendLine(" nvl(t.cclientfaxno,' ') as cclientfaxno, t.cemailaddress,TBLCDSLCLBACKOFFDETAILS.cemailaddresscc,TBLCDSLCLBACKOFFDETAILS.cemailaddressbcc,TBLCDSLCLDETAILS.citpannumber,  ");
                    sbMain.AppendLine(" initcap(t.cclientcountry) as cclientcountry ,");
                    sbMain.AppendFormat("  trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,  ");
                    sbMain.AppendFormat(" trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName,   ");
                    sbMain.AppendLine(" nvl(TBLCDSLCLMODIFYREPORT.cdescription, ' ') as cdescription, nvl(TBLCDSLCLMODIFYREPORT.coldvalue, ' ') as coldvalue,  ");
                    sbMain.AppendLine(" nvl(TBLCDSLCLMODIFYREPORT.cnewvalue, ' ') as cnewvalue ,TBLCDSLCLUPDATED.duploadedon,2 as nflag ");
                    sbMain.AppendLine("  from TBLCDSLCLUPDATED, TBLCDSLCLMAST, TBLCDSLCLMODIFYREPORT, TBLCDSLCLDETAILS,TBLCDSLCLDETAILScdas t,TBLCDSLCLBACKOFFDETAILS,TBLCDSLCUSTSTHOLDER  ");
                    sbMain.AppendFormat(" where TBLCDSLCLUPDATED.nfirmnumber = {0}  ", lnFirmNumber);
                    sbMain.AppendLine("   and TBLCDSLCLUPDATED.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                    sbMain.AppendLine("   and TBLCDSLCLUPDATED.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                    sbMain.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                    sbMain.AppendLine("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid  ");
                    sbMain.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = t.nfirmnumber  ");
                    sbMain.AppendLine("   and TBLCDSLCLMAST.cclientboid = t.cclientboid  ");
                    // A row qualifies only if the two address tables differ. Each side joins
                    // address1-3, city, state, country and pin, trimmed and upper-cased, with null
                    // parts turned into a space. Case and whitespace differences at the edges of
                    // each part therefore do not count as a change.
                    sbMain.AppendLine(" and upper(trim(nvl(trim(TBLCDSLCLDETAILS.cclientaddress1),' ')||nvl(trim(TBLCDSLCLDETAILS.cclientaddress2),' ')||nvl(trim(TBLCDSLCLDETAILS.cclientaddress3),' ')||nvl(trim(TBLCDSLCLDETAILS.CCLIENTCITY),' ')||nvl(trim(TBLCDSLCLDETAILS.CCLIENTSTATE),' ')||nvl(trim(TBLCDSLCLDETAILS.CCLIENTCOUNTRY),' ')||nvl(trim(TBLCDSLCLDETAILS.CCLIENTPINCODE),' '))) ");
                    sbMain.AppendLine(" !=  upper(trim(nvl(trim(t.cclientaddress1),' ')||nvl(trim(t.cclientaddress2),' ')||nvl(trim(t.cclientaddress3),' ')||nvl(trim(t.CCLIENTCITY),' ')||nvl(trim(t.CCLIENTSTATE),' ')||nvl(trim(t.CCLIENTCOUNTRY),' ')||nvl(trim(t.CCLIENTPINCODE),' '))) ");

                    sbMain.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber  ");
                    sbMain.AppendLine("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid  ");

                    sbMain.AppendLine("   and TBLCDSLCLUPDATED.nfirmnumber = TBLCDSLCLMODIFYREPORT.nfirmnumber  ");
                    sbMain.AppendLine("   and TBLCDSLCLUPDATED.cclientboid = TBLCDSLCLMODIFYREPORT.cclientboid  ");
                    sbMain.AppendLine("   and TBLCDSLCLUPDATED.nbatchno = TBLCDSLCLMODIFYREPORT.nbatchno  ");
                    sbMain.AppendLine("   and TBLCDSLCLMODIFYREPORT.cdescription!='Product number'  ");
                    // This half requires at least one TBLCDSLCLUPDATECOLS row for the same edit
                    // transaction that names an address column, either from the plain set or from
                    // the CP-prefixed set.
                    sbMain.AppendLine("  and exists (select 'x' from TBLCDSLCLUPDATECOLS where TBLCDSLCLUPDATECOLS.nedittrannumber=TBLCDSLCLUPDATED.nedittrannumber ");
                    sbMain.AppendLine("  and TBLCDSLCLUPDATECOLS.ccolumnname in ('CCLIENTADDRESS1','CCLIENTADDRESS2','CCLIENTADDRESS3','CCLIENTCITY','CCLIENTSTATE','CCLIENTCOUNTRY','CCLIENTPINCODE','CPCLIENTADDRESS1','CPCLIENTADDRESS2','CPCLIENTADDRESS3','CPCLIENTCITY','CPCLIENTSTATE','CPCLIENTCOUNTRY','CPCLIENTPINCODE') ");
                    sbMain.AppendFormat(" and (trunc(to_date(to_char(TBLCDSLCLUPDATED.duploadedon,'dd/mm/yyyy'),'dd/mm/yyyy')) >= to_date('{0}', 'dd/mm/yyyy')  ", vFROMDATE.ToString("dd/MM/yyyy"));
                    // The extra closing parenthesis here ends the EXISTS subquery, so the date
                    // range on this line and the one above belongs to the subquery. That range
                    // still tests the outer TBLCDSLCLUPDATED row.
                    sbMain.AppendFormat(" and trunc(to_date(to_char(TBLCDSLCLUPDATED.duploadedon,'dd/mm/yyyy'),'dd/mm/yyyy')) <= to_date('{0}', 'dd/mm/yyyy')))  ", vTODATE.ToString("dd/MM/yyyy"));

                    // After the EXISTS has closed, the same inclusive day range is applied to the
                    // outer row of this half as well.
                    sbMain.AppendFormat(" and (trunc(to_date(to_char(TBLCDSLCLUPDATED.duploadedon,'dd/mm/yyyy'),'dd/mm/yyyy')) >= to_date('{0}', 'dd/mm/yyyy')  ", vFROMDATE.ToString("dd/MM/yyyy"));
                    sbMain.AppendFormat(" and trunc(to_date(to_char(TBLCDSLCLUPDATED.duploadedon,'dd/mm/yyyy'),'dd/mm/yyyy')) <= to_date('{0}', 'dd/mm/yyyy'))  ", vTODATE.ToString("dd/MM/yyyy"));

                    sbMain.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                    sbMain.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                    #endregion
                }
                #endregion
                #region Modified Online Data
                else
                {
                    #region Main Query
                    // This is the online branch. TBLCDSLDPD1 is aliased TBLCDSLDPD1MASTER so that
                    // the EXISTS subquery below can read the same table again under the alias j.
                    sbMain.AppendLine("select distinct TBLCDSLCLMAST.nfirmnumber, TBLCDSLDPD1MASTER.cclientboid,nvl(TBLCDSLCLMAST.cclientname, ' ') as cclientname, TBLCDSLCLMAST.cbranchcode as cbranchcode,  ");
                    sbMain.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                    sbMain.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                    sbMain.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                    sbMain.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,TBLCDSLCLBACKOFFDETAILS.cemailaddresscc,TBLCDSLCLBACKOFFDETAILS.cemailaddressbcc,TBLCDSLCLDETAILS.citpannumber,  ");
                    sbMain.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,");
                    sbMain.AppendFormat("  trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,  ");
                    sbMain.AppendFormat(" trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName,   ");
                    // The CDSL, old and new description columns are renamed to cdescription,
                    // coldvalue and cnewvalue so that both branches return the same column names
                    // to the report.
                    sbMain.AppendFormat("   nvl(TBLCDSLDPD1MASTER.CCDSLDESCRIPTION , ' ') as cdescription,");
                    sbMain.AppendFormat(" nvl(TBLCDSLDPD1MASTER.COLDDESCRIPTION, ' ') as coldvalue,");
                    sbMain.AppendFormat(" nvl(TBLCDSLDPD1MASTER.Cnewdescription, ' ') as cnewvalue,");
                    // DTRANDATE is exposed as duploadedon so that online and offline results have
                    // the same shape. No 'Product number' exclusion is applied in this branch.
                    sbMain.AppendFormat("   TBLCDSLDPD1MASTER.DTRANDATE as  duploadedon, 1 as nflag");

                    sbMain.AppendLine("  from TBLCDSLDPD1 TBLCDSLDPD1MASTER, TBLCDSLCLMAST,   TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS ,TBLCDSLCUSTSTHOLDER ");
                    sbMain.AppendFormat(" where TBLCDSLDPD1MASTER.nfirmnumber = {0}  ", lnFirmNumber);
                    sbMain.AppendLine("   and TBLCDSLDPD1MASTER.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                    sbMain.AppendLine("   and TBLCDSLDPD1MASTER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                    sbMain.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                    sbMain.AppendLine("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid  ");

                    sbMain.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber  ");
                    sbMain.AppendLine("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid  ");
                    // The same whole-day inclusive date range is used, this time on the
                    // transaction date instead of the upload date.
                    sbMain.AppendFormat(" and (trunc(to_date(to_char(TBLCDSLDPD1MASTER.DTRANDATE,'dd/mm/yyyy'),'dd/mm/yyyy')) >= to_date('{0}', 'dd/mm/yyyy')  ", vFROMDATE.ToString("dd/MM/yyyy"));
                    sbMain.AppendFormat(" and trunc(to_date(to_char(TBLCDSLDPD1MASTER.DTRANDATE,'dd/mm/yyyy'),'dd/mm/yyyy')) <= to_date('{0}', 'dd/mm/yyyy'))  ", vTODATE.ToString("dd/MM/yyyy"));

                    sbMain.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                    sbMain.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");


                    if (!string.IsNullOrWhiteSpace(sqlSnippet))
                    {
                        // As in the offline branch, this copy filters only the first SELECT of the
                        // online union.
                        sbMain.AppendLine(sqlSnippet);
                    }


                    sbMain.AppendLine(" union ");
                    sbMain.AppendLine("select distinct TBLCDSLCLMAST.nfirmnumber, TBLCDSLDPD1MASTER.cclientboid,nvl(TBLCDSLCLMAST.cclientname, ' ') as cclientname, TBLCDSLCLMAST.cbranchcode as cbranchcode,  ");
                    // As offline, the second half reports the CP-prefixed address columns of t
                    // under the ordinary address aliases.
                    sbMain.AppendLine(" initcap(nvl(t.CPCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(t.CPCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(t.CPCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                    sbMain.AppendLine(" initcap(t.CPCLIENTCITY) as CCLIENTCITY,initcap(t.CPCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(t.cPclientcity,''),'','',initcap(nvl(t.cPclientcity,''))||', ') || 'Pin : ' || nvl(t.cPclientpincode,'')  AS cclientcityPin, ");
                    sbMain.AppendLine(" nvl(t.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                    sbMain.AppendLine(" nvl(t.cclientfaxno,' ') as cclientfaxno, t.cemailaddress,TBLCDSLCLBACKOFFDETAILS.cemailaddresscc,TBLCDSLCLBACKOFFDETAILS.cemailaddressbcc,TBLCDSLCLDETAILS.citpannumber,  ");
                    sbMain.AppendLine(" initcap(t.cclientcountry) as cclientcountry ,");
                    sbMain.AppendFormat("  trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,  ");
                    sbMain.AppendFormat(" trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName,   ");
                    sbMain.AppendFormat("   nvl(TBLCDSLDPD1MASTER.CCDSLDESCRIPTION , ' ') as cdescription,");
                    sbMain.AppendFormat(" nvl(TBLCDSLDPD1MASTER.COLDDESCRIPTION, ' ') as coldvalue,");
                    sbMain.AppendFormat(" nvl(TBLCDSLDPD1MASTER.Cnewdescription, ' ') as cnewvalue,");
                    sbMain.AppendFormat("   TBLCDSLDPD1MASTER.DTRANDATE as  duploadedon,2 as nflag");

                    sbMain.AppendLine("  from TBLCDSLDPD1 TBLCDSLDPD1MASTER, TBLCDSLCLMAST, TBLCDSLCLDETAILS,TBLCDSLCLDETAILScdas t,TBLCDSLCLBACKOFFDETAILS,TBLCDSLCUSTSTHOLDER  ");
                    sbMain.AppendFormat(" where TBLCDSLDPD1MASTER.nfirmnumber = {0}  ", lnFirmNumber);
                    sbMain.AppendLine("   and TBLCDSLDPD1MASTER.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                    sbMain.AppendLine("   and TBLCDSLDPD1MASTER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                    sbMain.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                    sbMain.AppendLine("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid  ");
                    sbMain.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = t.nfirmnumber  ");
                    sbMain.AppendLine("   and TBLCDSLCLMAST.cclientboid = t.cclientboid  ");
                    // The same normalized address comparison as offline: the row is kept only if
                    // TBLCDSLCLDETAILS and t hold different addresses.
                    sbMain.AppendLine(" and upper(trim(nvl(trim(TBLCDSLCLDETAILS.cclientaddress1),' ')||nvl(trim(TBLCDSLCLDETAILS.cclientaddress2),' ')||nvl(trim(TBLCDSLCLDETAILS.cclientaddress3),' ')||nvl(trim(TBLCDSLCLDETAILS.CCLIENTCITY),' ')||nvl(trim(TBLCDSLCLDETAILS.CCLIENTSTATE),' ')||nvl(trim(TBLCDSLCLDETAILS.CCLIENTCOUNTRY),' ')||nvl(trim(TBLCDSLCLDETAILS.CCLIENTPINCODE),' '))) ");
                    sbMain.AppendLine(" !=  upper(trim(nvl(trim(t.cclientaddress1),' ')||nvl(trim(t.cclientaddress2),' ')||nvl(trim(t.cclientaddress3),' ')||nvl(trim(t.CCLIENTCITY),' ')||nvl(trim(t.CCLIENTSTATE),' ')||nvl(trim(t.CCLIENTCOUNTRY),' ')||nvl(trim(t.CCLIENTPINCODE),' '))) ");

                    sbMain.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber  ");
                    sbMain.AppendLine("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid  ");

                    // The client needs some TBLCDSLDPD1 row, not necessarily the outer one, whose
                    // new description contains 'Permanent Address' and whose transaction date
                    // falls inside the range.
                    sbMain.AppendLine("  and exists (select 'x' from TBLCDSLDPD1 j where  j.nfirmnumber=TBLCDSLDPD1MASTER.nfirmnumber and j.cclientboid=TBLCDSLDPD1MASTER.cclientboid ");
                    // instr returns the 1-based position of the match, or 0 if it is absent, so >
                    // 0 means the text appears anywhere in the description. The match is
                    // case-sensitive.
                    sbMain.AppendLine("  and instr(j.Cnewdescription,'Permanent Address')>0  ");
                    sbMain.AppendFormat(" and (trunc(to_date(to_char(j.DTRANDATE,'dd/mm/yyyy'),'dd/mm/yyyy')) >= to_date('{0}', 'dd/mm/yyyy')  ", vFROMDATE.ToString("dd/MM/yyyy"));
                    sbMain.AppendFormat(" and trunc(to_date(to_char(j.DTRANDATE,'dd/mm/yyyy'),'dd/mm/yyyy')) <= to_date('{0}', 'dd/mm/yyyy')))  ", vTODATE.ToString("dd/MM/yyyy"));



                    // This range tests the outer TBLCDSLDPD1MASTER row itself, separately from the
                    // subquery's row j.
                    sbMain.AppendFormat(" and (trunc(to_date(to_char(TBLCDSLDPD1MASTER.DTRANDATE,'dd/mm/yyyy'),'dd/mm/yyyy')) >= to_date('{0}', 'dd/mm/yyyy')  ", vFROMDATE.ToString("dd/MM/yyyy"));
                    sbMain.AppendFormat(" and trunc(to_date(to_char(TBLCDSLDPD1MASTER.DTRANDATE,'dd/mm/yyyy'),'dd/mm/yyyy')) <= to_date('{0}', 'dd/mm/yyyy'))  ", vTODATE.ToString("dd/MM/yyyy"));



                    sbMain.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                    sbMain.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                    #endregion
                }
                #endregion

                // Appending here places the filters after the last condition of the second SELECT
                // in either branch. This gives both union halves the same client, digital and
                // branch restrictions.
                if (!string.IsNullOrWhiteSpace(sqlSnippet))
                {
                    sbMain.AppendLine(sqlSnippet);
                }

                #region Sort Statement & Auth Query
                // The ORDER BY comes last so Oracle applies it to the whole union, not to one
                // half.
                sbMain.AppendLine(orderby);
                // The signatory query is independent of the report filters. It takes firm rows
                // from TBLCDSLSIGNATORY joined on firm number to TBLCDSLREPORT rows with
                // nreportcode 11.
                sbAuth.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                sbAuth.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                sbAuth.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                sbAuth.AppendFormat(" and TBLCDSLREPORT.nreportcode=11 "); 
                #endregion
                #region Execute Query
                // Each lcQueryList pairs one SQL text with a table name. TblMain and TblAuthSign
                // are the names the two result sets are given.
                List<lcQueryList> lstQueries = new List<lcQueryList>();
                lcQueryList lcMain;
                lcMain = new lcQueryList();

                lcQueryList lcAuth;
                lcAuth = new lcQueryList();

                lcMain.lcQuery = sbMain.ToString();
                lcMain.lcTableName = "TblMain";

                lcAuth.lcQuery = sbAuth.ToString();
                lcAuth.lcTableName = "TblAuthSign";

                lstQueries.Add(lcMain);
                lstQueries.Add(lcAuth);
                // Both queries are passed together in one call. The method then returns loDataSet
                // as it stands once this call has completed.
                ExecuteQueryUsingThread(lstQueries);
                #endregion
                // "OK" signals success to the caller. On failure the catch block overwrites the
                // message instead.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    // When lbReturnError is set, the full text of both queries follows "OK" on new
                    // lines, so the caller can see the exact SQL that ran.
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + sbMain.ToString() + Environment.NewLine + sbAuth.ToString();
                }

                // loDataSet is a member, not a local, so the returned object is whatever the
                // instance holds after the queries run.
                return loDataSet;

            }
            catch (Exception ex)
            {
                // On any exception, including one from building the SQL or from BuildClientIdList,
                // the message becomes the stack trace and not the exception message.
                lcErrorMessage = ex.StackTrace.ToString();

                // A null return, together with a message other than "OK", tells the caller that
                // the report data could not be produced.
                return null;

            }
        }

        /// <summary>
        /// Rebuilds a bracketed, comma-separated client ID list as a list of quoted SQL string literals.
        /// </summary>
        private static string BuildClientIdList(string clientList)
        {
            // The input is trimmed first, so surrounding spaces do not stop the outer parentheses
            // from being found. The caller only passes non-blank input, and null would throw here.
            string body = clientList.Trim();
            if (body.StartsWith("(") && body.EndsWith(")"))
            {
                // Only one pair of outer parentheses is removed, and only when both are present. A
                // list with just one of them keeps that character in its first or last item.
                body = body.Substring(1, body.Length - 2);
            }
            // The body is split on every comma and each item is trimmed. An item wrapped in single
            // quotes loses the quotes, and its doubled quotes are turned back into single ones.
            // Each item is then quoted again with its quotes doubled. For "(A1, 'B''2')" the items
            // become A1 and B'2, then 'A1' and 'B''2'.
            IEnumerable<string> items = body.Split(',')
                .Select(s => s.Trim())
                .Select(s => s.Length >= 2 && s.StartsWith("'") && s.EndsWith("'") ? s.Substring(1, s.Length - 2).Replace("''", "'") : s)
                .Select(s => "'" + s.Replace("'", "''") + "'");
            // The result is always parenthesized. A body that is empty after trimming, such as
            // "()", still yields one empty item and returns ('').
            return "(" + string.Join(",", items) + ")";
        }

    }

}
