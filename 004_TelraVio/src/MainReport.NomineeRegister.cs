/*
 * Builds and runs the nominee register query, written in Oracle SQL, over tables of clients,
 * nominees and nominee guardians. ReportNomineeRegData first gathers the optional client filters
 * into one string, then writes a guardian subquery and a select of clients whose nominee has a
 * name. When asked, it adds by union all the clients with a blank nominee name and those with no
 * nominee row, and each branch gets the same filters. A numbered sort clause closes the text
 * before it goes to ExecuteDataTable, and QuoteClientList turns the caller's client list into a
 * quoted SQL list.
 */
using System;
using System.Linq;
using System.Text;


namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Each range filter applies only when its flag (vALPHA for names, vCODE for client ids,
        /// vNONE for the listed clients) is true and its inputs are not blank. vIsACOpenDate
        /// chooses which date the From/To range tests, and vCINCLUDENONOMINEE set to "Y" adds the
        /// clients without a nominee. The result is whatever ExecuteDataTable returns, or null if
        /// an exception is thrown; lcErrorMessage reports which of these happened.
        /// </summary>
        public System.Data.DataTable ReportNomineeRegData(long vFirmnumber,
                                                  DateTime vFromdate,
                                                  DateTime vTodate,
                                                  string vCFROMCLIENTNAME,
                                                  string vCTOCLIENTNAME,
                                                  bool vALPHA,
                                                  string vCFROMCLIENTID,
                                                  string vCTOCLIENTID,
                                                  bool vCODE,
                                                  string vUDSClients,
                                                  bool vNONE,
                                                  bool vIsACOpenDate,
                                                  string vCINCLUDENONOMINEE,
                                                  int vNSORTORDER,
                                                  string vIsBranch,
                                                  string vFinancialyear,
                                                  string vUsername,
                                                  ref string lcErrorMessage,
                                                  bool lbReturnError = false)
        {
            // Declared outside the try so that the catch block can still report the SQL built up
            // to the point of failure.
            StringBuilder sb3 = new StringBuilder();
            // One filter string, each part starting with " And", that is appended unchanged to the
            // end of every select branch so all branches pick the same clients.
            string lcwhere = string.Empty;
            try
            {
                // The non-short-circuit & evaluates all three operands, which is harmless here
                // because IsNullOrWhiteSpace accepts null; a null bound simply turns the filter
                // off.
                if (!string.IsNullOrWhiteSpace(vCFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vCTOCLIENTNAME) & vALPHA)
                {
                    // Single quotes are doubled so a name such as O'Neil stays inside the SQL
                    // literal; the trimmed name is compared as text, so the range is alphabetical
                    // and includes both ends.
                    lcwhere += string.Format(" And (trim(TBLCDSLCLMAST.cclientname) >= '{0}' ", vCFROMCLIENTNAME.Replace("'", "''"));
                    lcwhere += string.Format(" And trim(TBLCDSLCLMAST.cclientname) <= '{0}' )", vCTOCLIENTNAME.Replace("'", "''"));

                }

                if (!string.IsNullOrWhiteSpace(vCFROMCLIENTID) & !string.IsNullOrWhiteSpace(vCTOCLIENTID) & vCODE)
                {
                    // Client ids are compared as strings, so "100" sorts before "20"; both bounds
                    // are inclusive.
                    lcwhere += string.Format(" And (TBLCDSLCLMAST.cclientboid >= '{0}' ", vCFROMCLIENTID.Replace("'", "''"));
                    lcwhere += string.Format(" And TBLCDSLCLMAST.cclientboid <= '{0}' )", vCTOCLIENTID.Replace("'", "''"));
                }

                if (!string.IsNullOrWhiteSpace(vUDSClients) & vNONE)
                {
                    // vUDSClients may come with or without parentheses and quotes; QuoteClientList
                    // normalises it to a form such as ('A1','B2') for the in clause.
                    lcwhere += string.Format(" And TBLCDSLCLMAST.cclientboid  in {0} ", QuoteClientList(vUDSClients));
                }

                // Zero or a negative firm number means no firm filter, so clients of all firms are
                // included.
                if (vFirmnumber > 0)
                {
                    lcwhere += string.Format(" And TBLCDSLCLMAST.nfirmnumber  = {0} ", vFirmnumber);
                }

                // Only the exact string "Y" restricts clients to the branches of the operator
                // named by vUsername.
                if (vIsBranch == "Y")
                {
                    // This part opens the in (...) subquery and the next part closes it after the
                    // union, so both must always be appended together or the SQL is left with an
                    // unbalanced parenthesis.
                    lcwhere += string.Format(
                        @" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ",
                        (vFinancialyear ?? string.Empty).Replace("'", "''"), vFirmnumber, (vUsername ?? string.Empty).Replace("'", "''"));
                    // Adds the sub-branches the same operator is allowed to log in to, so the
                    // allowed set is the union of both tables' branch codes.
                    lcwhere += string.Format(
                        @" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ",
                        vFirmnumber, (vUsername ?? string.Empty).Replace("'", "''"));
                }

                // The with clause defines nomineegr1, one row per nominee guardian carrying the
                // guardian's joined name, address, share and relationship, which the main select
                // joins by firm, client and nominee number.
                sb3.AppendFormat(" with ");
                sb3.AppendFormat(" nomineegr1 as (select TBLCDSLCUSTNMGUARDIAN.nfirmnumber,TBLCDSLCUSTNMGUARDIAN.cclientboid,TBLCDSLCUSTNMGUARDIAN.nnomineeno , ");
                // Each name part is trimmed and the whole is trimmed again, so a missing middle
                // name leaves a double space inside the result but none at the ends.
                sb3.AppendFormat("   trim(trim(TBLCDSLCUSTNMGUARDIAN.cnmguardianfirstname) || ' ' ||                     ");
                sb3.AppendFormat("              trim(TBLCDSLCUSTNMGUARDIAN.cnmguardianmiddlename) || ' ' ||              ");
                sb3.AppendFormat("              trim(TBLCDSLCUSTNMGUARDIAN.cnmguardianlastname)) as cnmguardianname,     ");                                                         
                sb3.AppendFormat("        trim(TBLCDSLCUSTNMGUARDIAN.cnmguardianaddress1) as cnmguardianaddress1,        ");
                sb3.AppendFormat("        trim(TBLCDSLCUSTNMGUARDIAN.cnmguardianaddress2) as cnmguardianaddress2,        ");
                sb3.AppendFormat("        trim(TBLCDSLCUSTNMGUARDIAN.cnmguardianaddress3) as cnmguardianaddress3,        ");
                sb3.AppendFormat("        trim(TBLCDSLCUSTNMGUARDIAN.cnmguardiancity) as cnmguardiancity,                ");
                sb3.AppendFormat("        trim(TBLCDSLCUSTNMGUARDIAN.cnmguardianstate) as cnmguardianstate,              ");
                sb3.AppendFormat("        trim(TBLCDSLCUSTNMGUARDIAN.cnmguardiancountry) as cnmguardiancountry,          ");
                sb3.AppendFormat("        trim(TBLCDSLCUSTNMGUARDIAN.cnmguardianpin) as cnmguardianpin,                   ");
                sb3.AppendFormat("        TBLCDSLCUSTNMGUARDIAN.cresidualcode as cnmgrresidualcode,                   ");
                sb3.AppendFormat("        TBLCDSLCUSTNMGUARDIAN.nsharepercent as nnmgrsharepercent,                   ");
                sb3.AppendFormat("        TBLCDSLNOMINEERELATION.crelationship as cnmgrrelation                   ");
                sb3.AppendFormat("        from TBLCDSLCUSTNMGUARDIAN, TBLCDSLNOMINEERELATION                                       ");

                // The (+) outer join keeps guardians whose relation code has no match; for them
                // cnmgrrelation comes back null.
                sb3.AppendFormat("   where TBLCDSLCUSTNMGUARDIAN.nrelationcode  = TBLCDSLNOMINEERELATION.nrelationcode (+) ");
                // Narrowing the subquery to the requested firm keeps it consistent with the firm
                // filter that lcwhere applies to the main select.
                if (vFirmnumber>0)
                {
                    sb3.AppendFormat("   and TBLCDSLCUSTNMGUARDIAN.nfirmnumber  = {0} ", vFirmnumber);
                }
                sb3.AppendFormat(" ) ");

                // Generate the first select statement for nominee table
                sb3.AppendFormat(" select TBLCDSLCUSTNOMINEE.nfirmnumber as nfirmnumber, TBLCDSLCUSTNOMINEE.cclientboid as cclientboid, ");
                sb3.AppendFormat(" TBLCDSLCUSTNOMINEE.cdpinternalreferenceno as cdpinternalreferenceno, tblcdslcustnominee.nnomineeno,TBLCDSLCUSTNOMINEE.cnomineename as cnomineename, ");
                sb3.AppendFormat(" nvl(TBLCDSLCUSTNOMINEE.cnomineeaddress1, ' ') as cnomineeaddress1, ");
                sb3.AppendFormat(" nvl(TBLCDSLCUSTNOMINEE.cnomineeaddress2, ' ') as cnomineeaddress2, TBLCDSLCUSTNOMINEE.cminor as cminor, ");
                // Joining a character to the date makes this column text, which matches the ' '
                // text that the no-nominee branches put in the same position of the union.
                sb3.AppendFormat(" chr(160) || TBLCDSLCUSTNOMINEE.dminordateofbirth as dminordateofbirth, ");
                sb3.AppendFormat(" nvl(TBLCDSLCUSTNOMINEE.cnomineemiddlename, ' ') as cnomineemiddlename, ");
                sb3.AppendFormat(" nvl(TBLCDSLCUSTNOMINEE.cnomineelastname, ' ') as cnomineelastname, TBLCDSLCUSTNOMINEE.nregno as nregno, ");
                sb3.AppendFormat(" nvl(TBLCDSLCUSTNOMINEE.cnomineeaddress3, ' ') as cnomineeaddress3, nvl(TBLCDSLCUSTNOMINEE.cnomineecity, ' ') as cnomineecity, ");
                sb3.AppendFormat(" nvl(TBLCDSLCUSTNOMINEE.cnomineestate, ' ') as cnomineestate, nvl(TBLCDSLCUSTNOMINEE.cnomineecountry, ' ') as cnomineecountry, ");
                sb3.AppendFormat(" nvl(TBLCDSLCUSTNOMINEE.cnomineepin, ' ') as cnomineepin,  TBLCDSLCUSTNOMINEE.dnomineesetupdate as dnomineesetupdate, ");
                sb3.AppendFormat(" TBLCDSLCUSTNOMINEE.cnomineeemail as cnomineeemail, TBLCDSLCUSTNOMINEE.cnomineephone as cnomineephone, ");
                sb3.AppendFormat(" TBLCDSLCLMAST.cclientname as cclientname, TBLCDSLDPSTATUS.cdpstatusdescription as cdpstatusdescription,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cldclientcode, ");
                // add_months with 18 * 12 = 216 months gives the date the minor turns eighteen,
                // e.g. a birth date of 15/03/2010 yields '15/03/2028'; a null birth date gives
                // null.
                sb3.AppendFormat(" to_char(add_months(TBLCDSLCUSTNOMINEE.dminordateofbirth, 18 * 12),'dd/mm/yyyy') as cpoaminordate, ");
                sb3.AppendFormat(" TBLCDSLCUSTNOMINEE.nsharepercent,");
                sb3.AppendFormat(" TBLCDSLCUSTNOMINEE.cresidualcode,");
                sb3.AppendFormat(" TBLCDSLNOMINEERELATION.crelationship,");
                sb3.AppendFormat(" TBLCDSLCUSTNOMINEE.CNOMINEEPAN,TBLCDSLCUSTNOMINEE.CNOMINEEUID,tblcdslcldetails.daccountopeningdate, ");
                // Builds the second holder's full name from suffix, title and three name parts;
                // the outer join on TBLCDSLCUSTSTHOLDER keeps clients with no such row, and the
                // name then comes out empty.
                sb3.AppendFormat(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,''))||' ' || trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,");  // Client Second Holder Name
                sb3.AppendFormat(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName, "); // Client Third Holder Name
                // Nomineee Guardian Details
                sb3.AppendFormat(" nomineegr1.cnmguardianname, "); //NomineeGuardian Name
                sb3.AppendFormat("  nomineegr1.cnmguardianaddress1, nomineegr1.cnmguardianaddress2, nomineegr1.cnmguardianaddress3, "); // Nominee Guardian Address
                sb3.AppendFormat(" nomineegr1.cnmguardiancity, nomineegr1.cnmguardianstate, nomineegr1.cnmguardiancountry,  nomineegr1.cnmguardianpin, "); // Nominee Guardian Address
                sb3.AppendFormat(" nomineegr1.cnmgrresidualcode,nomineegr1.nnmgrsharepercent,nomineegr1.cnmgrrelation,");
                // The column order and count here must match the two union branches below exactly,
                // since union all pairs columns by position.
                sb3.AppendFormat(" TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cremark ");
                sb3.AppendFormat(" from TBLCDSLCUSTNOMINEE, TBLCDSLCLMAST, TBLCDSLCLDETAILS,TBLCDSLCUSTSTHOLDER, TBLCDSLDPSTATUS, nomineegr1, TBLCDSLCUSTSTATUS, TBLCDSLCUSTSUBSTATUS,TBLCDSLNOMINEERELATION ");
                sb3.AppendFormat(" where TBLCDSLCUSTNOMINEE.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                sb3.AppendFormat(" and TBLCDSLCUSTNOMINEE.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                sb3.AppendFormat(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus  ");
                // Outer join, so a nominee with an unknown relation code is still listed, with a
                // null relationship.
                sb3.AppendFormat(" and TBLCDSLCUSTNOMINEE.nrelationcode = TBLCDSLNOMINEERELATION.nrelationcode(+)");
                // A nominee name that is one space or null fails this test and is left out here;
                // the second union branch picks up exactly those rows.
                sb3.AppendFormat(" and TBLCDSLCUSTNOMINEE.cnomineename != ' '  ");
                sb3.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid  ");
                sb3.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                sb3.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                sb3.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");
                // These three outer joins attach the guardian by firm, client and nominee number,
                // so nominees without a guardian keep their row with null guardian columns.
                sb3.AppendFormat(" and TBLCDSLCUSTNOMINEE.cclientboid = nomineegr1.cclientboid(+) ");
                sb3.AppendFormat(" and TBLCDSLCUSTNOMINEE.nfirmnumber = nomineegr1.nfirmnumber(+) ");
                sb3.AppendFormat(" and TBLCDSLCUSTNOMINEE.nnomineeno=nomineegr1.nnomineeno(+)  ");
                // The status tables are outer joined, so clients without a matching status or
                // sub-status are kept and cremark is null for them.
                sb3.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+)  ");
                sb3.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode(+)  ");
                sb3.AppendFormat(" and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode(+)  ");
                sb3.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTSUBSTATUS.ncustomerproductno(+)  ");
                sb3.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTNOMINEE.nfirmnumber  ");
                sb3.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTNOMINEE.cclientboid  ");

                if (vIsACOpenDate)
                {
                    // Dates are sent as dd/MM/yyyy text and read back by to_date, which drops the
                    // time of day, so both bounds fall at midnight of the given days.
                    sb3.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    sb3.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                }
                else
                {
                    // Without the opening-date flag, the range is tested against the date the
                    // nominee was set up.
                    sb3.AppendFormat(" and TBLCDSLCUSTNOMINEE.DNOMINEESETUPDATE >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    sb3.AppendFormat(" and TBLCDSLCUSTNOMINEE.DNOMINEESETUPDATE <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                }

                // The shared client filters go last so their leading " And" continues this
                // branch's where clause.
                if (!string.IsNullOrWhiteSpace(lcwhere))
                {
                    sb3.AppendFormat("{0}", lcwhere);
                }


                // The exact string "Y" adds two more branches: clients whose nominee row has a
                // blank name and clients with no nominee row at all.
                if (vCINCLUDENONOMINEE == "Y")
                {
                    // Generate the second select statement for clients whose nominee name is blank
                    sb3.AppendFormat(" union all ");
                    sb3.AppendFormat(" select TBLCDSLCLMAST.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientboid as cclientboid, ");
                    // Constant placeholders fill the nominee and guardian columns so this branch
                    // has the same shape as the first select.
                    sb3.AppendFormat("  TBLCDSLCLMAST.cdpinternalreferenceno as cdpinternalreferenceno,0 as nnomineeno, 'No Nominee  ' as cnomineename, ' ' as cnomineeaddress1, ");
                    sb3.AppendFormat("  ' ' as cnomineeaddress2, ' ' as cminor, ' ' as dminordateofbirth, ' ' as cnomineemiddlename, ' ' as cnomineelastname, ");
                    sb3.AppendFormat("  0 as nregno, ' ' as cnomineeaddress3, ' ' as cnomineecity, ' ' as cnomineestate, ' ' as cnomineecountry, ");
                    // A null setup date puts these rows where Oracle places nulls, after dated
                    // rows in ascending order, when sort order 2 or 3 is chosen.
                    sb3.AppendFormat("  ' ' as cnomineepin, null as dnomineesetupdate, ' ' as cnomineeemail, ' ' as cnomineephone, ");
                    sb3.AppendFormat("  TBLCDSLCLMAST.cclientname as cclientname, TBLCDSLDPSTATUS.cdpstatusdescription as cdpstatusdescription,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cldclientcode, ");
                    sb3.AppendFormat(" ' ' as cpoaminordate, ");
                    sb3.AppendFormat(" 0 as nsharepercent,");
                    sb3.AppendFormat(" ' ' as cresidualcode,");
                    sb3.AppendFormat(" ' ' as crelationship,");
                    sb3.AppendFormat(" ' ' as CNOMINEEPAN,' ' as  CNOMINEEUID,tblcdslcldetails.daccountopeningdate, ");
                    sb3.AppendFormat(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,''))||' ' || trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,");  // Client Second Holder Name
                    sb3.AppendFormat(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName, "); // Client Third Holder Name
                    // Nomineee Guardian Details
                    sb3.AppendFormat(" ' ' as cnmguardianname, "); //NomineeGuardian Name
                    sb3.AppendFormat(" ' ' as cnmguardianaddress1, ' ' as cnmguardianaddress2, ' ' as cnmguardianaddress3, "); // Nominee Guardian Address
                    sb3.AppendFormat(" ' ' as cnmguardiancity,' ' as cnmguardianstate, ' '  as cnmguardiancountry,  ' ' as cnmguardianpin, "); // Nominee Guardian Address
                    sb3.AppendFormat(" ' ' as cnmgrresidualcode, 0 as nnmgrsharepercent,' ' as cnmgrrelation,");
                    sb3.AppendFormat("   TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cremark ");
                    sb3.AppendFormat("  from TBLCDSLCUSTNOMINEE, TBLCDSLCLMAST, TBLCDSLCLDETAILS,TBLCDSLCUSTSTHOLDER, TBLCDSLDPSTATUS, TBLCDSLCUSTSTATUS, TBLCDSLCUSTSUBSTATUS ");
                    sb3.AppendFormat("  where TBLCDSLCUSTNOMINEE.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    sb3.AppendFormat("  and TBLCDSLCUSTNOMINEE.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    sb3.AppendFormat("  and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                    sb3.AppendFormat("  and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                    sb3.AppendFormat("  and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode(+) ");
                    sb3.AppendFormat("  and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode(+) ");
                    sb3.AppendFormat("  and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTSUBSTATUS.ncustomerproductno(+) ");
                    // nvl turns a null name into ' ', so both null and single-space nominee names
                    // count as having no nominee.
                    sb3.AppendFormat("  and nvl(TBLCDSLCUSTNOMINEE.cnomineename,' ') = ' ' ");
                    sb3.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    sb3.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                    sb3.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                    sb3.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");
                    // This branch keeps the nominee rows, so either date can be tested, the same
                    // way as in the first select.
                    if (vIsACOpenDate)
                    {
                        sb3.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                        sb3.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        sb3.AppendFormat(" and TBLCDSLCUSTNOMINEE.DNOMINEESETUPDATE >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                        sb3.AppendFormat(" and TBLCDSLCUSTNOMINEE.DNOMINEESETUPDATE <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    }


                    // Applying the same filters again keeps the no-nominee rows limited to the
                    // clients chosen for the first branch.
                    if (!string.IsNullOrWhiteSpace(lcwhere))
                    {
                        sb3.AppendFormat("{0}", lcwhere);
                    }

                    // Generate the third select statement for clients without any nominee record
                    sb3.AppendFormat(" union all ");
                    // The third branch reads only client tables, so it lists each client with no
                    // nominee row at all.
                    sb3.AppendFormat(" select TBLCDSLCLMAST.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientboid as cclientboid, ");
                    sb3.AppendFormat("  TBLCDSLCLMAST.cdpinternalreferenceno as cdpinternalreferenceno,0 as nnomineeno, 'No Nominee  ' as cnomineename, ' ' as cnomineeaddress1, ");
                    sb3.AppendFormat("  ' ' as cnomineeaddress2, ' ' as cminor, ' ' as dminordateofbirth, ' ' as cnomineemiddlename, ' ' as cnomineelastname, ");
                    sb3.AppendFormat("  0 as nregno, ' ' as cnomineeaddress3, ' ' as cnomineecity, ' ' as cnomineestate, ' ' as cnomineecountry, ");
                    sb3.AppendFormat("  ' ' as cnomineepin, null as dnomineesetupdate, ' ' as cnomineeemail, ' ' as cnomineephone, ");
                    sb3.AppendFormat("  TBLCDSLCLMAST.cclientname as cclientname, TBLCDSLDPSTATUS.cdpstatusdescription as cdpstatusdescription,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cldclientcode, ");
                    sb3.AppendFormat(" ' ' as cpoaminordate, ");
                    sb3.AppendFormat(" 0 as nsharepercent,");
                    sb3.AppendFormat(" ' ' as cresidualcode,");
                    sb3.AppendFormat(" ' ' as crelationship,");
                    sb3.AppendFormat(" ' ' as CNOMINEEPAN,' ' as  CNOMINEEUID,tblcdslcldetails.daccountopeningdate, ");
                    sb3.AppendFormat(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,''))||' ' || trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,");  // Client Second Holder Name
                    sb3.AppendFormat(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName, "); // Client Third Holder Name
                    sb3.AppendFormat(" ' ' as cnmguardianname, "); //NomineeGuardian Name
                    sb3.AppendFormat(" ' ' as cnmguardianaddress1, ' ' as cnmguardianaddress2, ' ' as cnmguardianaddress3, "); // Nominee Guardian Address
                    sb3.AppendFormat(" ' ' as cnmguardiancity,' ' as cnmguardianstate, ' '  as cnmguardiancountry,  ' ' as cnmguardianpin, "); // Nominee Guardian Address
                    sb3.AppendFormat(" ' ' as cnmgrresidualcode, 0 as nnmgrsharepercent,' ' as cnmgrrelation,");
                    sb3.AppendFormat("  TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cremark ");
                    sb3.AppendFormat("  from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLCUSTSTHOLDER, TBLCDSLDPSTATUS, TBLCDSLCUSTSTATUS, TBLCDSLCUSTSUBSTATUS ");
                    // not exists ties the subquery to the outer client by firm and client id, so a
                    // client with even one nominee row, named or blank, is excluded here.
                    sb3.AppendFormat("  where not exists (select 'X' ");
                    sb3.AppendFormat("  from TBLCDSLCUSTNOMINEE ");
                    sb3.AppendFormat("  where TBLCDSLCUSTNOMINEE.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    sb3.AppendFormat("  and TBLCDSLCUSTNOMINEE.nfirmnumber = TBLCDSLCLMAST.nfirmnumber) ");
                    sb3.AppendFormat("  and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                    sb3.AppendFormat("  and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                    sb3.AppendFormat("  and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode(+) ");
                    sb3.AppendFormat("  and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode(+) ");
                    sb3.AppendFormat("  and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTSUBSTATUS.ncustomerproductno(+) ");
                    sb3.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    sb3.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                    sb3.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                    sb3.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");

                    // These clients have no nominee row, so there is no setup date to test; only
                    // the account opening date can filter this branch, and without that flag no
                    // date range applies.
                    if (vIsACOpenDate)
                    {
                        sb3.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                        sb3.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    }

                    if (!string.IsNullOrWhiteSpace(lcwhere))
                    {
                        sb3.AppendFormat("{0}", lcwhere);
                    }
                }


                // In a union the order by uses the column names of the first select, so these
                // names refer to its aliases; any value outside 0 to 4 adds no order by clause.
                switch (vNSORTORDER)
                {
                    case 0:
                        sb3.AppendFormat(" order by cClientname");
                        break;
                    case 1:
                        sb3.AppendFormat(" order by cclientboid ");
                        break;
                    case 2:
                        sb3.AppendFormat(" order by dnomineesetupdate,cClientname");
                        break;
                    case 3:
                        sb3.AppendFormat(" order by dnomineesetupdate,cclientboid ");
                        break;
                    case 4:
                        // The no-nominee branches set nregno to 0, so with this order they appear
                        // together in one group.
                        sb3.AppendFormat(" order by nRegno");
                        break;
                }

                // "OK" is set before the query runs; if ExecuteDataTable throws, the catch block
                // overwrites it.
                lcErrorMessage = "OK";

                // With lbReturnError set, the SQL text follows "OK" so the caller can inspect the
                // exact query that ran.
                if (lbReturnError == true)
                {
                    lcErrorMessage = "OK" + sb3.ToString();
                }
                return this.ExecuteDataTable(sb3.ToString());

            }
            catch (Exception ex)
            {
                // On failure the message holds the stack trace followed by the SQL built so far,
                // and null is returned, so callers must check the result before using it.
                lcErrorMessage = ex.StackTrace.ToString() + " " + sb3.ToString();
                return null;
            }
        }

        /// <summary>
        /// The caller passes only a non-blank list, so Trim never sees null here. Example: "(A1,
        /// 'B2', O'C)" is trimmed and stripped of its outer parentheses, then split at commas into
        /// "A1", "'B2'" and "O'C". Each item is unquoted if needed and re-quoted with single quotes
        /// doubled, giving ('A1','B2','O''C').
        /// </summary>
        private static string QuoteClientList(string list)
        {
            string body = list.Trim();
            // The outer parentheses are removed only when both are present, so a list like "A1,B2"
            // passes through as it is.
            if (body.StartsWith("(") && body.EndsWith(")"))
            {
                body = body.Substring(1, body.Length - 2);
            }
            // A quoted item first has its quotes removed and its doubled quotes undone, so
            // "'O''C'" becomes O'C and is re-escaped once, not twice. An item of one quote
            // character stays as it is, and an empty item from ",," becomes ''.
            var items = body.Split(',')
                            .Select(s => s.Trim())
                            .Select(s => s.Length >= 2 && s.StartsWith("'") && s.EndsWith("'") ? s.Substring(1, s.Length - 2).Replace("''", "'") : s)
                            .Select(s => "'" + s.Replace("'", "''") + "'");
            return "(" + string.Join(",", items) + ")";
        }
    }
}
