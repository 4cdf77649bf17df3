/*
 * Builds and runs one SQL query that lists the clients of a firm who meet one exceptional
 * condition, picked by the text in vOptioncode, such as a ledger balance above a limit, holdings
 * of a given type, or no activity between two dates. Input strings are quote-escaped first. A
 * shared prefix of two common table expressions and a shared client filter are then built, and at
 * most one option branch appends a select that reuses both. The finished text is reported through
 * the ref message, and the DataTable that ExecuteDataTable returns is passed back. On failure the
 * message is filled in and the exception is rethrown.
 */
using System;
using System.Text;
using System.Data;
using Ionic.Zip;
using System.Data.SqlClient;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        /// <summary>
        /// vAmount is the threshold in the Having clause of most options; the options that select a
        /// constant 0 ignore it. Every option but the last-transaction one filters on vTodate and
        /// on vAcOpendate. Only the options that test a date range read vFromdate. vFinancialyear
        /// is read by the ledger-based options and by the branch-login filter. The option texts are
        /// compared exactly, case and spacing included, and all of them differ, so at most one
        /// branch adds a select. The SQL uses Oracle forms such as to_date, nvl and the (+) marker.
        /// </summary>
        public DataTable GetDataForExceptionalreport(Int64 vFirmnumber, string vFinancialyear, DateTime vFromdate, DateTime vTodate,
                                                       string vBRANCHCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, string vGROUPCODE,
                                                       DateTime vAcOpendate, string vOptioncode, Boolean vIsactiveclient, Boolean vIsclientadrees, double vAmount, Boolean IsBranchLogin, string UserName, ref string lcErrorMessage, bool lbReturnError = true)
        {
            // Both builders are created before the try block so the catch block can still add the
            // query text, as far as it was built, to the error message. lcSQLStatement collects
            // the whole statement in order: the optional WITH prefix first, then one option's
            // select. strClientWhere holds only " and ..." fragments. Each option pastes those
            // fragments into its own Where clause, so the same family, group, branch and login
            // filters apply to every option.
            StringBuilder lcSQLStatement = new StringBuilder();
            StringBuilder strClientWhere = new StringBuilder();

            try
            {
                // Doubling each single quote keeps a value inside its quoted SQL literal. For
                // example, a code typed as AB'C becomes AB''C, which the database reads back as
                // AB'C. A null argument becomes an empty string, so the IsNullOrWhiteSpace checks
                // below leave its filter out. vFirmnumber is an Int64 and the dates are formatted
                // before insertion, so they are not escaped. vOptioncode is only compared and
                // never inserted. vAmount is inserted as a number.
                vFinancialyear = (vFinancialyear ?? string.Empty).Replace("'", "''");
                vBRANCHCODE = (vBRANCHCODE ?? string.Empty).Replace("'", "''");
                vFROMFAMILYCODE = (vFROMFAMILYCODE ?? string.Empty).Replace("'", "''");
                vTOFAMILYCODE = (vTOFAMILYCODE ?? string.Empty).Replace("'", "''");
                vGROUPCODE = (vGROUPCODE ?? string.Empty).Replace("'", "''");
                UserName = (UserName ?? string.Empty).Replace("'", "''");

                // The shared prefix is skipped only for the combined "No Holding and Ledger
                // Outstanding" option, which starts its own WITH clause. A second WITH in front of
                // it would not form a valid statement. Every other branch joins clientbranch and
                // clientfamily by name, so the prefix must stay in front of their select. The
                // last-transaction branch goes further and extends this WITH list with a comma of
                // its own.
                if (vOptioncode != "No Holding and Ledger Outstanding Greater than")
                { 
                // clientbranch is the firm's branch master, limited to vFirmnumber. The option
                // selects use it to add the branch name to each client row. Because the join to it
                // is an inner join, a client whose branch code has no row here for the same firm
                // drops out of every report that uses the prefix.
                lcSQLStatement.AppendFormat("with clientbranch as ");
                lcSQLStatement.AppendFormat("(select tblcdslbrmast.nfirmnumber, tblcdslbrmast.cbranchcode, tblcdslbrmast.cbranchname ");
                lcSQLStatement.AppendFormat("from tblcdslbrmast ");
                lcSQLStatement.AppendFormat("where tblcdslbrmast.nfirmnumber = {0} ),", vFirmnumber);

                // clientfamily pairs each family with its branch, keeping only families whose
                // branch exists in the branch master for the same firm. It adds csubfamilycode and
                // csubfamilyname as a single space each, so every option can select those columns
                // even though no table here supplies them. The later joins match a client on firm,
                // family code and branch code together, so a client whose family is recorded under
                // a different branch is left out.
                lcSQLStatement.AppendFormat("clientfamily as ");
                lcSQLStatement.AppendFormat("(select TBLCDSLFAMILY.nfirmnumber, TBLCDSLFAMILY.cfamilycode, TBLCDSLFAMILY.cfamilyname,' ' as csubfamilycode,' ' as csubfamilyname,tblcdslbrmast.cbranchcode ");
                lcSQLStatement.AppendFormat("from TBLCDSLFAMILY,tblcdslbrmast ");
                // The closing parenthesis ends the second common table expression. No select
                // follows yet: the statement is incomplete until an option branch appends its own
                // select, or its ", name as (...)" continuation in the last-transaction case.
                // AppendFormat adds no line break, which is why each fragment keeps a leading or
                // trailing space.
                lcSQLStatement.AppendFormat("where TBLCDSLFAMILY.nfirmnumber = {0} and TBLCDSLFAMILY.cbranchcode=tblcdslbrmast.cbranchcode  and TBLCDSLFAMILY.nfirmnumber=tblcdslbrmast.nfirmnumber  ) ", vFirmnumber);
                }

            // The family range is applied only when both ends are given. If only one is filled in,
            // no family filter is added at all. The comparison is on strings and includes both
            // ends, so from F001 to F010 keeps F001, F005 and F010. With codes of unequal length
            // the string order still rules, so F2 falls outside the range F1 to F10.
            if (string.IsNullOrWhiteSpace(vFROMFAMILYCODE) == false && string.IsNullOrWhiteSpace(vTOFAMILYCODE) == false)
                {
                    strClientWhere.AppendFormat(" and (TBLCDSLCLMAST.cfamilycode >= '{0}'  and TBLCDSLCLMAST.cfamilycode <= '{1}' ) ", vFROMFAMILYCODE, vTOFAMILYCODE);
                }

                // The group code must match exactly. The filter is added only when the value is
                // not blank after the earlier null-to-empty step. It references TBLCDSLCLMAST by
                // name, so every option must have that table in scope at the point where
                // strClientWhere is pasted.
                if (string.IsNullOrWhiteSpace(vGROUPCODE) == false)
                {
                    strClientWhere.AppendFormat(" and TBLCDSLCLMAST.cgroupcode = '{0}' ", vGROUPCODE);
                }
                // An explicit branch code is ANDed with the branch-login restriction below. For a
                // branch login, the chosen branch must also be one the operator is allowed to see,
                // or the report is empty.
                if (string.IsNullOrWhiteSpace(vBRANCHCODE) == false)
                {
                    strClientWhere.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", vBRANCHCODE);
                }

                  // For a branch login, clients are limited to branches tied to the operator in
                  // UserName. Those branches come from tblCdslInetuser rows for the same financial
                  // year and firm, united with TBLCDSLIESUBBRANCH rows for the same firm whose
                  // Callowdplogin is 'Y'. The parenthesis opened after "in" is closed only by the
                  // next append, so the two appends must stay together and in this order.
                  if (IsBranchLogin == true)
                { 
                strClientWhere.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, UserName);

                strClientWhere.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, UserName);
                }

              
                // Ledger balance option. Each client's ledger rows for the financial year, up to
                // vTodate, are summed and compared with vAmount. The two option texts share one
                // query and differ only in which side of the balance the Having clause tests. Only
                // accounts with cDpaccount = 'Y' in TBLCDSLGENERALACCT are counted.
                if (vOptioncode == "Ledger Debit Greater than" || vOptioncode == "Ledger Credit Greater than")
                {

                    lcSQLStatement.AppendLine(" Select   ");
                    lcSQLStatement.AppendLine(" TBLCDSLLEDGER.cAccountcode as cclientboid, ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cClientname as Clientname,TBLCDSLCLMAST.cbranchcode,   ");
                    lcSQLStatement.AppendLine(" clientbranch.CBranchname,");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cfamilycode,clientfamily.CFamilyname, ");
                    lcSQLStatement.AppendLine(" clientfamily.CFamilyname,TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendLine(" TBLCDSLDPSTATUS.cDpstatusdescription,                                                        ");
                    // nextradetails holds the absolute net balance, whichever way it leans. With
                    // debits of 5000 and credits of 1200 it shows 3800. With debits of 1200 and
                    // credits of 5000 it also shows 3800. The direction is decided only by the
                    // Having clause further down.
                    lcSQLStatement.AppendLine(" abs(Sum(TBLCDSLLEDGER.nLedgerdebitamt) - Sum(TBLCDSLLEDGER.nLedgercreditamt))  as nextradetails,       ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate ");
                    // The address columns start with a comma, so they attach directly after
                    // daccountopeningdate. When vIsclientadrees is false, the select list ends at
                    // that column. The same flag adds the same columns to the Group by clause
                    // below. The two blocks must change together, because every plain column in a
                    // grouped select has to appear in the Group by.
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendLine(" ,TBLCDSLCLDETAILS.cclientaddress1,                                                           ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cclientaddress2,                                                            ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cclientaddress3,                                                            ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cclientcity,                                                                ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cclientstate,                                                               ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cclientcountry,                                                             ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cclientpincode,                                                             ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno,                                                         ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cclientfaxno,                                                               ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cemailaddress,                                                              ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.citpannumber      ");
                    }



                    // The tables are joined in the old comma style, so every join condition is
                    // written in the Where clause below. Dropping one of them would turn that pair
                    // of tables into a cross product and multiply the ledger sums. clientbranch
                    // and clientfamily here are the common table expressions from the shared
                    // prefix.
                    lcSQLStatement.AppendLine("From TBLCDSLLEDGER,                                                                             ");
                    lcSQLStatement.AppendLine("     TBLCDSLGENERALACCT,                                                                        ");
                    lcSQLStatement.AppendLine("     TBLCDSLDPSTATUS,                                                                           ");
                    lcSQLStatement.AppendLine("     TBLCDSLCLMAST,                                                                             ");
                    lcSQLStatement.AppendLine("     TBLCDSLCLDETAILS,                                                                          ");
                    lcSQLStatement.AppendLine("     clientbranch,clientfamily                                                                           ");
                    lcSQLStatement.AppendLine("Where TBLCDSLLEDGER.nFirmnumber = TBLCDSLCLMAST.nFirmnumber                                          ");
                    lcSQLStatement.AppendLine("  And TBLCDSLLEDGER.cAccountcode = TBLCDSLCLMAST.cClientboid                                         ");
                    // This is the first AppendFormat in a run of AppendLine calls. It adds no line
                    // break, and the leading space of the next fragment keeps the SQL words apart.
                    // The same firm test is repeated on later lines; the repeats do not change the
                    // result.
                    lcSQLStatement.AppendFormat("  And TBLCDSLLEDGER.nfirmnumber = {0} ", vFirmnumber);                                      
                    lcSQLStatement.AppendLine("  and TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber                                       ");
                    lcSQLStatement.AppendLine("  And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid                                       ");
                    lcSQLStatement.AppendLine("  And TBLCDSLLEDGER.nFirmnumber = TBLCDSLGENERALACCT.nFirmnumber                                     ");
                    lcSQLStatement.AppendLine("  And TBLCDSLLEDGER.cAccountcode = TBLCDSLGENERALACCT.cAccountcode                                   ");
                    // The flag test keeps only ledger accounts marked 'Y' in TBLCDSLGENERALACCT. A
                    // client whose account is not listed there, or is listed with another flag,
                    // has no ledger rows left and does not appear.
                    lcSQLStatement.AppendLine("  And TBLCDSLGENERALACCT.cDpaccount = 'Y'                                                        ");
                    lcSQLStatement.AppendLine("  And TBLCDSLDPSTATUS.cDpstatus = TBLCDSLCLMAST.cClientstatus ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientbranch.nfirmnumber  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientbranch.cbranchcode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientfamily.nfirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = clientfamily.cfamilycode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientfamily.cbranchcode ");

                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                    lcSQLStatement.AppendFormat(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vFirmnumber);
                    // Ledger rows are taken from the start of vFinancialyear up to and including
                    // vTodate, so the balance is cumulative up to that day. vFromdate plays no
                    // part in this option. Dates are written as two-digit day and month with a
                    // four-digit year, matching the 'dd/mm/yyyy' mask that to_date uses to read
                    // them back.
                    lcSQLStatement.AppendFormat("  And TBLCDSLLEDGER.dLedgerdate <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat("  And TBLCDSLLEDGER.cFinancialyear = '{0}' ", vFinancialyear);
                    // The account-opening test is strict: a client opened on vAcOpendate itself is
                    // excluded, and only clients opened before it remain. The same test appears in
                    // every option but the last-transaction one.
                    lcSQLStatement.AppendFormat("  And TBLCDSLCLDETAILS.dAccountOpeningdate <  to_date('{0}','dd/mm/yyyy') ", vAcOpendate.ToString("dd/MM/yyyy"));
                    // There is no choice that covers both groups. True keeps only clients whose
                    // status is 'A'. False keeps every other status, and clients with status 'A'
                    // are then left out.
                    if (vIsactiveclient)
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus = 'A'  ");
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus != 'A'  ");
                    }
                    // strClientWhere is always a builder here, so its text is always appended.
                    // When no filter was set, it adds only spaces. Each of its fragments begins
                    // with " and", so it must follow at least one Where condition, as it does in
                    // every branch.
                    if (strClientWhere != null)
                    {
                        lcSQLStatement.AppendFormat(" {0} ", strClientWhere);
                    }

                    // The Group by clause must list every column the select shows outside an
                    // aggregate. This includes both CFamilyname references, the blank sub-family
                    // columns and daccountopeningdate. A column added to the select above must be
                    // added here as well, or the database rejects the statement.
                    lcSQLStatement.AppendLine("Group by TBLCDSLLEDGER.cAccountcode,              ");
                    lcSQLStatement.AppendLine("         TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,   ");
                    lcSQLStatement.AppendLine("         TBLCDSLDPSTATUS.cDpstatusdescription,    ");
                    lcSQLStatement.AppendLine("         clientbranch.CBranchname,clientfamily.CFamilyname, ");
                    lcSQLStatement.AppendLine("         TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendLine("         TBLCDSLLEDGER.nfirmnumber,TBLCDSLCLDETAILS.daccountopeningdate  ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendLine("         ,TBLCDSLCLDETAILS.cclientaddress1,   ");
                        lcSQLStatement.AppendLine("         TBLCDSLCLDETAILS.cclientaddress2,    ");
                        lcSQLStatement.AppendLine("         TBLCDSLCLDETAILS.cclientaddress3,    ");
                        lcSQLStatement.AppendLine("         TBLCDSLCLDETAILS.cclientcity,        ");
                        lcSQLStatement.AppendLine("         TBLCDSLCLDETAILS.cclientstate,       ");
                        lcSQLStatement.AppendLine("         TBLCDSLCLDETAILS.cclientcountry,     ");
                        lcSQLStatement.AppendLine("         TBLCDSLCLDETAILS.cclientpincode,     ");
                        lcSQLStatement.AppendLine("         TBLCDSLCLDETAILS.cclienttelephoneno, ");
                        lcSQLStatement.AppendLine("         TBLCDSLCLDETAILS.cclientfaxno,       ");
                        lcSQLStatement.AppendLine("         TBLCDSLCLDETAILS.cemailaddress,      ");
                        lcSQLStatement.AppendLine("         TBLCDSLCLDETAILS.citpannumber        ");
                    }

                    // Only the Having clause differs between the two ledger option texts. With
                    // debits of 5000, credits of 1200 and vAmount of 3000, the debit option
                    // computes 3800 > 3000 and keeps the client. The credit option computes -3800
                    // > 3000 and drops it. A balance exactly equal to vAmount is excluded in both
                    // cases.
                    if (vOptioncode == "Ledger Credit Greater than")
                    {
                        lcSQLStatement.AppendFormat("Having Sum(TBLCDSLLEDGER.nLedgercreditamt) - Sum(TBLCDSLLEDGER.nLedgerdebitamt) > {0} ",vAmount);
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("Having Sum(TBLCDSLLEDGER.nLedgerdebitamt) - Sum(TBLCDSLLEDGER.nLedgercreditamt) > {0} ", vAmount);
                    }

                    // "Order by 1" sorts on the first select column, which is the client id,
                    // aliased as cclientboid. If a column is inserted before it, the sort key
                    // changes with it.
                    lcSQLStatement.AppendLine(" Order by 1 ");

                }


                // Lists clients with no ledger row at all in the financial year between vFromdate
                // and vTodate, both days included. The test is done with a correlated "not
                // exists", so no grouping is needed. nextradetails is the constant 0, and vAmount
                // is ignored.
                if (vOptioncode == "No Entries in Ledger")
                {


                    lcSQLStatement.AppendLine(" Select   ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cClientboid as cclientboid,    ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cClientname as Clientname, TBLCDSLCLMAST.cbranchcode,    ");
                    lcSQLStatement.AppendLine(" clientbranch.CBranchname, ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cfamilycode,clientfamily.CFamilyname,  ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendLine(" TBLCDSLDPSTATUS.cDpstatusdescription,                                                        ");
                    lcSQLStatement.AppendLine(" 0 as nextradetails ,                                                                      ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendLine(" ,TBLCDSLCLDETAILS.cclientaddress1,                                                            ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cclientaddress2,                                                            ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cclientaddress3,                                                            ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cclientcity,                                                                ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cclientstate,                                                               ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cclientcountry,                                                             ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cclientpincode,                                                             ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno,                                                         ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cclientfaxno,                                                               ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.cemailaddress,                                                              ");
                        lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.citpannumber                                                                ");
                    }

                    // The three base tables and the two common table expressions are joined in the
                    // Where clause. The "not exists" subquery comes first, so the other join
                    // conditions must be ANDed after its closing parenthesis.
                    lcSQLStatement.AppendLine("   From  clientbranch,clientfamily , TBLCDSLCLMAST, TBLCDSLDPSTATUS, TBLCDSLCLDETAILS                                                               ");
                    lcSQLStatement.AppendLine("  Where not exists                                                                                                     ");
                    lcSQLStatement.AppendLine("  (Select cAccountcode                                                                                                 ");
                    lcSQLStatement.AppendLine("   From TBLCDSLLEDGER TBLCDSLLEDGER                                                                                    ");
                    lcSQLStatement.AppendLine("  Where TBLCDSLLEDGER.cAccountcode = TBLCDSLCLMAST.cClientboid                                             ");
                    lcSQLStatement.AppendLine("    And TBLCDSLLEDGER.nFirmnumber = TBLCDSLCLMAST.nFirmnumber                                              ");
                    // The subquery matches ledger rows on client id, firm and financial year. The
                    // closing parenthesis after the vTodate test ends the subquery, so the
                    // conditions that follow apply to the outer client row again.
                    lcSQLStatement.AppendFormat("  And TBLCDSLLEDGER.cFinancialyear =  '{0}' ",vFinancialyear);
                    lcSQLStatement.AppendFormat("  And TBLCDSLLEDGER.dLedgerdate >= to_date('{0}','dd/mm/yyyy')  ",vFromdate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat("  And TBLCDSLLEDGER.dLedgerdate <= to_date('{0}','dd/mm/yyyy') )  ",vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat("  And TBLCDSLCLMAST.nFirmnumber =  {0} ",vFirmnumber);
                    lcSQLStatement.AppendLine(" And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber                                                   ");
                    lcSQLStatement.AppendLine(" And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid                                                   ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLMAST.nfirmnumber =  {0} ",vFirmnumber);
                    lcSQLStatement.AppendLine(" And TBLCDSLDPSTATUS.cDpstatus = TBLCDSLCLMAST.cClientstatus                                                    ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientbranch.nfirmnumber  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientbranch.cbranchcode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientfamily.nfirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = clientfamily.cfamilycode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientfamily.cbranchcode ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.dAccountOpeningdate <   to_date('{0}','dd/mm/yyyy') ",vAcOpendate.ToString("dd/MM/yyyy"));
                    if (vIsactiveclient)
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus = 'A'  ");
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus != 'A'  ");
                    }
                    if (strClientWhere != null)
                    {
                        lcSQLStatement.AppendFormat(" {0}  ", strClientWhere);
                    }

                    lcSQLStatement.AppendLine("  Order by 1  ");
                }

                // Counts a client's holding rows with nholdingtype above 0 on the single day
                // vTodate, and keeps clients whose count exceeds vAmount. With vAmount 0, any
                // client with at least one such row is listed. With vAmount 2, a client needs
                // three or more rows. The count goes to nextradetails.
                if (vOptioncode == "At least One Scrip in Holding")
                {

                    // From here on most fragments are added with AppendFormat and no line break.
                    // Each one keeps a leading or trailing space so that keywords and column names
                    // from neighbouring fragments do not run together.
                    lcSQLStatement.AppendFormat(" Select      ");                         
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientboid as cclientboid,   ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientname as Clientname,TBLCDSLCLMAST.cbranchcode,    ");
                    lcSQLStatement.AppendFormat(" clientbranch.CBranchname, ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cfamilycode,clientfamily.CFamilyname, ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat(" TBLCDSLDPSTATUS.cDpstatusdescription,   ");
                    lcSQLStatement.AppendFormat(" count(*) as nextradetails ,          ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate ");

                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat(" ,TBLCDSLCLDETAILS.cclientaddress1,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress2,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress3,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcity,           ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientstate,          ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcountry,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientpincode,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno,    ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientfaxno,          ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cemailaddress,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.citpannumber           ");
                    }
                    // TBLCDSLBOHOLDINGNEW is joined to the client on firm and client id. The
                    // branch and family joins for this option come after the shared client filter
                    // rather than before it. The order of ANDed conditions does not change the
                    // result.
                    lcSQLStatement.AppendFormat(" From clientbranch,clientfamily , TBLCDSLBOHOLDINGNEW, TBLCDSLDPSTATUS, TBLCDSLCLMAST, TBLCDSLCLDETAILS ");
                    lcSQLStatement.AppendFormat(" Where TBLCDSLBOHOLDINGNEW.nholdingtype > 0  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nFirmnumber =  {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat(" And TBLCDSLBOHOLDINGNEW.nFirmnumber = TBLCDSLCLMAST.nFirmnumber   ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cClientboid = TBLCDSLCLMAST.cClientboid   ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber      ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid      ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLDPSTATUS.cDpstatus = TBLCDSLCLMAST.cClientstatus       ");
                    // Holdings are read from a single day only. A client with no holding row dated
                    // exactly vTodate does not appear, even if it has holdings on other days.
                    lcSQLStatement.AppendFormat(" And TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.dAccountOpeningdate < to_date('{0}','dd/mm/yyyy') ", vAcOpendate.ToString("dd/MM/yyyy"));
                    if (vIsactiveclient)
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus = 'A'  ");
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus != 'A'  ");
                    }
                    if (strClientWhere != null)
                    {
                        lcSQLStatement.AppendFormat(" {0}  ", strClientWhere);
                    }
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientbranch.nfirmnumber  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientbranch.cbranchcode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientfamily.nfirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = clientfamily.cfamilycode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientfamily.cbranchcode ");
                    // The Group by clause lists every plain select column, plus
                    // TBLCDSLCLMAST.nfirmnumber, which is not selected. Grouping by the firm adds
                    // no extra split, because the Where clause already fixes the firm.
                    lcSQLStatement.AppendFormat(" Group by TBLCDSLCLMAST.cClientboid,        ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,    ");
                    lcSQLStatement.AppendLine("   TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat(" TBLCDSLDPSTATUS.cDpstatusdescription,     ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.nfirmnumber,                ");
                    lcSQLStatement.AppendFormat(" clientbranch.CBranchname,clientfamily.CFamilyname,TBLCDSLCLDETAILS.daccountopeningdate     ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat(" ,TBLCDSLCLDETAILS.cclientaddress1,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress2,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress3,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcity,             ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientstate,            ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcountry,          ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientpincode,          ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientfaxno,            ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cemailaddress,           ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.citpannumber             ");
                    }
                    // count(*) is compared with vAmount as a number. The comparison is strict, so
                    // a client with exactly vAmount rows is excluded.
                    lcSQLStatement.AppendFormat(" Having count(*) > {0} ", vAmount);
                    lcSQLStatement.AppendFormat("  Order by 1                            ");

                }
                // Sums nholdingqty over a client's holding rows whose nholdingtype is 10 or 11, on
                // the day vTodate, and keeps clients whose total exceeds vAmount. For example,
                // rows of 40 and 75 give 115, which passes a vAmount of 100. The total appears as
                // nextradetails.
                if (vOptioncode == "Pending Demat Holding")
                {

                    lcSQLStatement.AppendFormat(" Select   ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientboid as cclientboid,  ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientname as Clientname, TBLCDSLCLMAST.cbranchcode,  ");
                    lcSQLStatement.AppendFormat(" clientbranch.CBranchname,   ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cfamilycode,clientfamily.CFamilyname,  ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat(" TBLCDSLDPSTATUS.cDpstatusdescription,   ");
                    lcSQLStatement.AppendFormat(" sum(TBLCDSLBOHOLDINGNEW.nholdingqty) as nextradetails , ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat(" ,TBLCDSLCLDETAILS.cclientaddress1,    ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress2,    ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress3,    ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcity,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientstate,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcountry,     ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientpincode,     ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno, ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientfaxno,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cemailaddress,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.citpannumber        ");
                    }

                    lcSQLStatement.AppendFormat(" From clientbranch,clientfamily , TBLCDSLBOHOLDINGNEW, TBLCDSLDPSTATUS, TBLCDSLCLMAST, TBLCDSLCLDETAILS  ");
                    // Both types 10 and 11 go into the same sum. A client with rows of each type
                    // gets one combined total, not two rows.
                    lcSQLStatement.AppendFormat(" Where TBLCDSLBOHOLDINGNEW.nholdingtype in (10, 11)  ");
                    lcSQLStatement.AppendFormat("  and TBLCDSLBOHOLDINGNEW.nFirmnumber =  {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat("  And TBLCDSLBOHOLDINGNEW.nFirmnumber = TBLCDSLCLMAST.nFirmnumber  ");
                    lcSQLStatement.AppendFormat("  and TBLCDSLBOHOLDINGNEW.cClientboid = TBLCDSLCLMAST.cClientboid    ");
                    lcSQLStatement.AppendFormat("  And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber       ");
                    lcSQLStatement.AppendFormat("  And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid       ");
                    lcSQLStatement.AppendFormat("  And TBLCDSLDPSTATUS.cDpstatus = TBLCDSLCLMAST.cClientstatus        ");
                    lcSQLStatement.AppendFormat("  And TBLCDSLBOHOLDINGNEW.dholdingdate =  to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.dAccountOpeningdate < to_date('{0}','dd/mm/yyyy') ", vAcOpendate.ToString("dd/MM/yyyy"));
                    if (vIsactiveclient)
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus = 'A'  ");
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus != 'A'  ");
                    }
                    if (strClientWhere != null)
                    {
                        lcSQLStatement.AppendFormat(" {0}  ", strClientWhere);
                    }
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientbranch.nfirmnumber  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientbranch.cbranchcode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientfamily.nfirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = clientfamily.cfamilycode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientfamily.cbranchcode ");
                    lcSQLStatement.AppendFormat("Group by TBLCDSLCLMAST.cClientboid,       ");
                    lcSQLStatement.AppendFormat("         TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,   ");
                    lcSQLStatement.AppendFormat("         TBLCDSLDPSTATUS.cDpstatusdescription,  ");
                    lcSQLStatement.AppendFormat("         TBLCDSLCLMAST.nfirmnumber,               ");
                    lcSQLStatement.AppendFormat("         clientbranch.CBranchname,clientfamily.CFamilyname,                    ");
                    lcSQLStatement.AppendLine("           TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname,TBLCDSLCLDETAILS.daccountopeningdate   ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat("         ,TBLCDSLCLDETAILS.cclientaddress1,        ");
                        lcSQLStatement.AppendFormat("         TBLCDSLCLDETAILS.cclientaddress2,        ");
                        lcSQLStatement.AppendFormat("         TBLCDSLCLDETAILS.cclientaddress3,        ");
                        lcSQLStatement.AppendFormat("         TBLCDSLCLDETAILS.cclientcity,            ");
                        lcSQLStatement.AppendFormat("         TBLCDSLCLDETAILS.cclientstate,           ");
                        lcSQLStatement.AppendFormat("         TBLCDSLCLDETAILS.cclientcountry,         ");
                        lcSQLStatement.AppendFormat("         TBLCDSLCLDETAILS.cclientpincode,         ");
                        lcSQLStatement.AppendFormat("         TBLCDSLCLDETAILS.cclienttelephoneno,     ");
                        lcSQLStatement.AppendFormat("         TBLCDSLCLDETAILS.cclientfaxno,           ");
                        lcSQLStatement.AppendFormat("         TBLCDSLCLDETAILS.cemailaddress,          ");
                        lcSQLStatement.AppendFormat("         TBLCDSLCLDETAILS.citpannumber            ");
                    }
                    lcSQLStatement.AppendFormat(" Having sum(TBLCDSLBOHOLDINGNEW.nholdingqty) > {0} ", vAmount);
                    lcSQLStatement.AppendFormat("  Order by 1  ");

                }

                // Same shape as the option above, but only rows with nholdingtype 3 on vTodate are
                // summed. Clients whose total quantity exceeds vAmount are listed.
                if (vOptioncode == "Pledged Holding")
                {

                    lcSQLStatement.AppendFormat("   Select    ");
                    lcSQLStatement.AppendFormat("   TBLCDSLCLMAST.cClientboid as cclientboid,    ");
                    lcSQLStatement.AppendFormat("   TBLCDSLCLMAST.cClientname as Clientname,TBLCDSLCLMAST.cbranchcode,     ");
                    lcSQLStatement.AppendFormat("   clientbranch.cBranchname,    ");
                    lcSQLStatement.AppendFormat("   TBLCDSLCLMAST.cfamilycode,clientfamily.cFamilyname,    ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat("   TBLCDSLDPSTATUS.cDpstatusdescription,   ");
                    lcSQLStatement.AppendFormat("   sum(TBLCDSLBOHOLDINGNEW.nholdingqty) as nextradetails,    ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat("   ,TBLCDSLCLDETAILS.cclientaddress1,      ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclientaddress2,      ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclientaddress3,      ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclientcity,          ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclientstate,         ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclientcountry,       ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclientpincode,       ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclienttelephoneno,   ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclientfaxno,         ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cemailaddress,        ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.citpannumber          ");
                    }

                    lcSQLStatement.AppendFormat("   From clientbranch,clientfamily , TBLCDSLBOHOLDINGNEW, TBLCDSLDPSTATUS, TBLCDSLCLMAST, TBLCDSLCLDETAILS   ");
                    lcSQLStatement.AppendFormat("   Where TBLCDSLBOHOLDINGNEW.nFirmnumber = TBLCDSLCLMAST.nFirmnumber    ");
                    lcSQLStatement.AppendFormat("   and TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat("   and TBLCDSLBOHOLDINGNEW.cClientboid = TBLCDSLCLMAST.cClientboid      ");
                    lcSQLStatement.AppendFormat("   And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber         ");
                    lcSQLStatement.AppendFormat("   And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid         ");
                    lcSQLStatement.AppendFormat("   And TBLCDSLDPSTATUS.cDpstatus = TBLCDSLCLMAST.cClientstatus          ");
                    // Like every holding-based option, this reads only the vTodate snapshot, so
                    // vFromdate is not used. The firm test on TBLCDSLBOHOLDINGNEW appears twice in
                    // this branch; the second one changes nothing.
                    lcSQLStatement.AppendFormat("   And TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat("   and TBLCDSLBOHOLDINGNEW.nholdingtype = 3 ");
                    lcSQLStatement.AppendFormat("  and TBLCDSLBOHOLDINGNEW.nFirmnumber =  {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.dAccountOpeningdate < to_date('{0}','dd/mm/yyyy') ", vAcOpendate.ToString("dd/MM/yyyy"));
                    if (vIsactiveclient)
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus = 'A'  ");
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus != 'A'  ");
                    }
                    if (strClientWhere != null)
                    {
                        lcSQLStatement.AppendFormat(" {0} ", strClientWhere);
                    }
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientbranch.nfirmnumber  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientbranch.cbranchcode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientfamily.nfirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = clientfamily.cfamilycode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientfamily.cbranchcode ");
                    lcSQLStatement.AppendFormat("  Group by TBLCDSLCLMAST.cClientboid,                   ");
                    lcSQLStatement.AppendFormat("   TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,    ");
                    lcSQLStatement.AppendFormat("   TBLCDSLDPSTATUS.cDpstatusdescription,         ");
                    lcSQLStatement.AppendFormat("   clientbranch.CBranchname,clientfamily.CFamilyname,    ");
                    lcSQLStatement.AppendLine("     TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat("   TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLDETAILS.daccountopeningdate           ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat("   ,TBLCDSLCLDETAILS.cclientaddress1,             ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclientaddress2,             ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclientaddress3,             ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclientcity,                 ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclientstate,                ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclientcountry,              ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclientpincode,              ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclienttelephoneno,          ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclientfaxno,                ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cemailaddress,               ");
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.citpannumber                 ");
                    }

                    lcSQLStatement.AppendFormat("  Having sum(TBLCDSLBOHOLDINGNEW.nholdingqty) > {0}  ", vAmount);
                    lcSQLStatement.AppendFormat("  Order by 1 ");

                }

                // Same shape again, summing only holding rows whose nholdingtype is 2 on vTodate.
                // Clients whose total quantity exceeds vAmount are listed, with the total shown as
                // nextradetails.
                if (vOptioncode == "Locked-In Holding")
                {

                    lcSQLStatement.AppendFormat(" Select  ");
                    lcSQLStatement.AppendFormat("  TBLCDSLCLMAST.cClientboid as cclientboid, ");
                    lcSQLStatement.AppendFormat("  TBLCDSLCLMAST.cClientname as Clientname,TBLCDSLCLMAST.cbranchcode,  ");
                    lcSQLStatement.AppendFormat("  clientbranch.CBranchname,  ");
                    lcSQLStatement.AppendFormat("  TBLCDSLCLMAST.cfamilycode,clientfamily.CFamilyname, ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat("  TBLCDSLDPSTATUS.cDpstatusdescription, ");
                    lcSQLStatement.AppendFormat("  sum(TBLCDSLBOHOLDINGNEW.nholdingqty) as nextradetails,  ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat("  ,TBLCDSLCLDETAILS.cclientaddress1,      ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientaddress2,      ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientaddress3,      ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientcity,          ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientstate,         ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientcountry,       ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientpincode,       ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclienttelephoneno,   ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientfaxno,         ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cemailaddress,        ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.citpannumber          ");
                    }
                    lcSQLStatement.AppendFormat(" From clientbranch,clientfamily , TBLCDSLBOHOLDINGNEW, TBLCDSLDPSTATUS, TBLCDSLCLMAST, TBLCDSLCLDETAILS ");
                    lcSQLStatement.AppendFormat(" Where TBLCDSLBOHOLDINGNEW.nFirmnumber = TBLCDSLCLMAST.nFirmnumber ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLBOHOLDINGNEW.cClientboid = TBLCDSLCLMAST.cClientboid  ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber     ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLMAST.nfirmnumber = {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid     ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLDPSTATUS.cDpstatus = TBLCDSLCLMAST.cClientstatus      ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nholdingtype = 2 ");
                    lcSQLStatement.AppendFormat("  and TBLCDSLBOHOLDINGNEW.nFirmnumber =  {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.dAccountOpeningdate < to_date('{0}','dd/mm/yyyy') ", vAcOpendate.ToString("dd/MM/yyyy"));
                    if (vIsactiveclient)
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus = 'A'  ");
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus != 'A'  ");
                    }
                    if (strClientWhere != null)
                    {
                        lcSQLStatement.AppendFormat(" {0}  ", strClientWhere);
                    }
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientbranch.nfirmnumber  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientbranch.cbranchcode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientfamily.nfirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = clientfamily.cfamilycode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientfamily.cbranchcode ");
                    lcSQLStatement.AppendFormat(" Group by TBLCDSLCLMAST.cClientboid,              ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,    ");
                    lcSQLStatement.AppendLine("   TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat(" TBLCDSLDPSTATUS.cDpstatusdescription,     ");
                    lcSQLStatement.AppendFormat(" clientbranch.CBranchname,clientfamily.CFamilyname,    ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLDETAILS.daccountopeningdate  ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat(" ,TBLCDSLCLDETAILS.cclientaddress1,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress2,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress3,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcity,             ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientstate,            ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcountry,          ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientpincode,          ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientfaxno,            ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cemailaddress,           ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.citpannumber             ");
                    }

                    lcSQLStatement.AppendFormat(" Having sum(TBLCDSLBOHOLDINGNEW.nholdingqty)   > {0}  ", vAmount);
                    lcSQLStatement.AppendFormat(" Order by 1 ");
                }
                // Values each client's holding rows with nholdingtype 1 on vTodate. Each quantity
                // is multiplied by the closing rate from TBLCDSLMARKEThistory, matched on ISIN,
                // exchange id 11 and a rate date equal to vTodate. Clients whose total value
                // exceeds vAmount are listed.
                if (vOptioncode == "Holding Value Greater than")
                {


                    lcSQLStatement.AppendFormat(" Select     ");
                    lcSQLStatement.AppendFormat("  TBLCDSLCLMAST.cClientboid as cclientboid,  ");
                    lcSQLStatement.AppendFormat("  TBLCDSLCLMAST.cClientname as Clientname,TBLCDSLCLMAST.cbranchcode,   ");
                    lcSQLStatement.AppendFormat("  clientbranch.CBranchname, ");
                    lcSQLStatement.AppendFormat("  TBLCDSLCLMAST.cfamilycode,clientfamily.CFamilyname,  ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat("  TBLCDSLDPSTATUS.cDpstatusdescription,  ");
                    // Example: 100 units at 25.5 plus 40 units at 10 give 2550 + 400 = 2950. With
                    // vAmount 2500 the client is listed with 2950. With vAmount 3000 it is not.
                    lcSQLStatement.AppendFormat("  sum(TBLCDSLBOHOLDINGNEW.nholdingqty * TBLCDSLMARKEThistory.nclosingrate) as nextradetails ,  ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat("  ,TBLCDSLCLDETAILS.cclientaddress1,       ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientaddress2,       ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientaddress3,       ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientcity,           ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientstate,          ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientcountry,        ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientpincode,        ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclienttelephoneno,    ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientfaxno,          ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cemailaddress,         ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.citpannumber           ");
                    }


                    lcSQLStatement.AppendFormat(" From clientbranch,clientfamily ,    ");
                    lcSQLStatement.AppendFormat(" TBLCDSLBOHOLDINGNEW,                    ");
                    lcSQLStatement.AppendFormat(" TBLCDSLDPSTATUS,                        ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST,                          ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS,                       ");
                    lcSQLStatement.AppendFormat(" TBLCDSLMARKEThistory                    ");
                    lcSQLStatement.AppendFormat(" Where TBLCDSLBOHOLDINGNEW.nFirmnumber = TBLCDSLCLMAST.nFirmnumber    ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLBOHOLDINGNEW.cClientboid = TBLCDSLCLMAST.cClientboid    ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber       ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid       ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLMAST.nfirmnumber = {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat(" And TBLCDSLDPSTATUS.cDpstatus = TBLCDSLCLMAST.cClientstatus        ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nFirmnumber =  {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat(" And TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    // The rate table is linked to the holding by ISIN code alone. The exchange id
                    // and the rate date pick out which of that ISIN's rate rows is used.
                    lcSQLStatement.AppendFormat(" And TBLCDSLBOHOLDINGNEW.cIsincode = TBLCDSLMARKEThistory.cIsincode  ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLMARKEThistory.nExchangeid(+) = 11  ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLMARKEThistory.dMarketrateason = to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nholdingtype = 1  ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.dAccountOpeningdate < to_date('{0}','dd/mm/yyyy') ", vAcOpendate.ToString("dd/MM/yyyy"));
                    if (vIsactiveclient)
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus = 'A'  ");
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus != 'A'  ");
                    }
                    if (strClientWhere != null)
                    {
                        lcSQLStatement.AppendFormat(" {0}  ", strClientWhere);
                    }
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientbranch.nfirmnumber  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientbranch.cbranchcode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientfamily.nfirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = clientfamily.cfamilycode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientfamily.cbranchcode ");
                    lcSQLStatement.AppendFormat(" Group by TBLCDSLCLMAST.cClientboid,             ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,   ");
                    lcSQLStatement.AppendLine("   TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat(" TBLCDSLDPSTATUS.cDpstatusdescription,   ");
                    lcSQLStatement.AppendFormat(" clientbranch.CBranchname,clientfamily.CFamilyname,         ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLDETAILS.daccountopeningdate     ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat(" ,TBLCDSLCLDETAILS.cclientaddress1,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress2,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress3,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcity,           ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientstate,          ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcountry,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientpincode,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno,    ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientfaxno,          ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cemailaddress,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.citpannumber           ");
                    }

                    // The Having clause repeats the same product as the select. A change to the
                    // valuation must be made in both places, or the listed figure and the filter
                    // will disagree.
                    lcSQLStatement.AppendFormat(" Having sum(TBLCDSLBOHOLDINGNEW.nholdingqty * TBLCDSLMARKEThistory.nclosingrate) > {0}  ", vAmount);
                    lcSQLStatement.AppendFormat(" Order by 1 ");
                }

                // Lists clients with no row in TBLCDSLCLHOLDINGDATESNEW for the firm between
                // vFromdate and vTodate, both days included. No grouping is used. nextradetails is
                // 0, and vAmount is ignored.
                if (vOptioncode == "No Holding")
                {


                    lcSQLStatement.AppendFormat("  Select   ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientboid as cclientboid, ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientname as Clientname,TBLCDSLCLMAST.cbranchcode,  ");
                    lcSQLStatement.AppendFormat(" clientbranch.cBranchname, ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cfamilycode,clientfamily.cFamilyname, ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat(" TBLCDSLDPSTATUS.cDpstatusdescription, ");
                    lcSQLStatement.AppendFormat(" 0 as nextradetails,                ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat(" ,TBLCDSLCLDETAILS.cclientaddress1,     ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress2,     ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress3,     ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcity,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientstate,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcountry,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientpincode,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno,  ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientfaxno,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cemailaddress,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.citpannumber         ");
                    }


                    // In this option the shared client filter, the status test and the
                    // opening-date test come after the branch and family joins. The order does not
                    // change the result, but the closing parenthesis of the "not exists" subquery
                    // must come before any of them.
                    lcSQLStatement.AppendFormat("  From  TBLCDSLCLMAST, TBLCDSLDPSTATUS, TBLCDSLCLDETAILS,clientbranch,clientfamily ");
                    lcSQLStatement.AppendFormat(" Where not exists      ");
                    lcSQLStatement.AppendFormat(" (Select cClientboid  ");
                    lcSQLStatement.AppendFormat("  From TBLCDSLCLHOLDINGDATESNEW TBLCDSLCLHOLDINGDATESNEW ");
                    lcSQLStatement.AppendFormat(" Where TBLCDSLCLHOLDINGDATESNEW.cClientboid = TBLCDSLCLMAST.cClientboid  ");
                    lcSQLStatement.AppendFormat("   And TBLCDSLCLHOLDINGDATESNEW.nFirmnumber = TBLCDSLCLMAST.nFirmnumber  ");
                    lcSQLStatement.AppendFormat("  and TBLCDSLCLHOLDINGDATESNEW.nFirmnumber =  {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat("   And TBLCDSLCLHOLDINGDATESNEW.dHoldingdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat("   And TBLCDSLCLHOLDINGDATESNEW.dHoldingdate <= to_date('{0}','dd/mm/yyyy')) ", vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLDPSTATUS.cDpstatus = TBLCDSLCLMAST.cClientstatus  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientbranch.nfirmnumber  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientbranch.cbranchcode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientfamily.nfirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = clientfamily.cfamilycode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientfamily.cbranchcode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nFirmnumber =  {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.dAccountOpeningdate < to_date('{0}','dd/mm/yyyy') ", vAcOpendate.ToString("dd/MM/yyyy"));
                    if (vIsactiveclient)
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus = 'A'  ");
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus != 'A'  ");
                    }
                    if (strClientWhere != null)
                    {
                        lcSQLStatement.AppendFormat(" {0} ", strClientWhere);
                    }
                    lcSQLStatement.AppendFormat(" Order by 1 ");
                }

                // Same shape as "No Holding", but the test is against TBLCDSLBODATESNEW. Clients
                // with no row there for the firm between vFromdate and vTodate are listed, with
                // nextradetails 0.
                if (vOptioncode == "No Transaction Between")
                {


                    lcSQLStatement.AppendFormat("  Select  ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientboid as cclientboid, ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientname as Clientname,TBLCDSLCLMAST.cbranchcode,  ");
                    lcSQLStatement.AppendFormat(" clientbranch.CBranchname, ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cfamilycode,clientfamily.CFamilyname, ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat(" TBLCDSLDPSTATUS.cDpstatusdescription, ");
                    lcSQLStatement.AppendFormat(" 0 as nextradetails,                ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat(" ,TBLCDSLCLDETAILS.cclientaddress1,     ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress2,     ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress3,     ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcity,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientstate,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcountry,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientpincode,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno,  ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientfaxno,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cemailaddress,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.citpannumber         ");
                    }


                    lcSQLStatement.AppendFormat(" From clientbranch,clientfamily , TBLCDSLCLMAST, TBLCDSLDPSTATUS, TBLCDSLCLDETAILS ");
                    lcSQLStatement.AppendFormat(" Where not exists (Select cClientboid                     ");
                    lcSQLStatement.AppendFormat("  From TBLCDSLBODATESNEW TBLCDSLBODATESNEW                 ");
                    lcSQLStatement.AppendFormat(" Where TBLCDSLBODATESNEW.cClientboid = TBLCDSLCLMAST.cClientboid ");
                    lcSQLStatement.AppendFormat("  And TBLCDSLBODATESNEW.nFirmnumber = TBLCDSLCLMAST.nFirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLBODATESNEW.nFirmnumber =  {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat("  And TBLCDSLBODATESNEW.dHoldingdate >=  to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat("  And TBLCDSLBODATESNEW.dHoldingdate <=  to_date('{0}','dd/mm/yyyy')) ", vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat("  And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber  ");
                    lcSQLStatement.AppendFormat("  And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid  ");
                    lcSQLStatement.AppendFormat("  And TBLCDSLDPSTATUS.cDpstatus = TBLCDSLCLMAST.cClientstatus   ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nFirmnumber =  {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.dAccountOpeningdate < to_date('{0}','dd/mm/yyyy') ", vAcOpendate.ToString("dd/MM/yyyy"));
                    if (vIsactiveclient)
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus = 'A'  ");
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus != 'A'  ");
                    }
                    if (strClientWhere != null)
                    {
                        lcSQLStatement.AppendFormat(" {0}  ", strClientWhere);
                    }
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientbranch.nfirmnumber  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientbranch.cbranchcode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientfamily.nfirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = clientfamily.cfamilycode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientfamily.cbranchcode ");
                    lcSQLStatement.AppendFormat(" Order by 1 ");
                }

                // Combined option: clients with no holding-date row in the date range whose net
                // ledger debit, up to vTodate in the financial year, exceeds vAmount. The shared
                // prefix was skipped for this option, so the branch builds its own WITH list. That
                // list has two parts, exceptdata and cldata, followed by a grouped select over the
                // ledger.
                if (vOptioncode == "No Holding and Ledger Outstanding Greater than")
                {

                
                    // exceptdata holds the id and firm of every client in TBLCDSLCLMAST with no
                    // TBLCDSLCLHOLDINGDATESNEW row for vFirmnumber between vFromdate and vTodate.
                    // It has no firm test of its own on TBLCDSLCLMAST, so the later join on
                    // nFirmnumber is what ties it to the firm.
                    lcSQLStatement.AppendFormat("with  exceptdata as  ");
                    lcSQLStatement.AppendFormat(" (Select TBLCDSLCLMAST.cClientboid,TBLCDSLCLMAST.nfirmnumber ");
                    lcSQLStatement.AppendFormat("   From TBLCDSLCLMAST where not exists (select 'x' from TBLCDSLCLHOLDINGDATESNEW TBLCDSLCLHOLDINGDATESNEW ");
                    lcSQLStatement.AppendFormat("  Where TBLCDSLCLHOLDINGDATESNEW.nFirmnumber =  {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat("    and TBLCDSLCLHOLDINGDATESNEW.cClientboid = TBLCDSLCLMAST.cClientboid  ");
                    lcSQLStatement.AppendFormat("    And TBLCDSLCLHOLDINGDATESNEW.nFirmnumber = TBLCDSLCLMAST.nFirmnumber  ");
                    lcSQLStatement.AppendFormat("    And TBLCDSLCLHOLDINGDATESNEW.dHoldingdate >=to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    // The double closing parenthesis ends both the "not exists" subquery and
                    // exceptdata. The trailing comma starts the next table expression in the same
                    // WITH list.
                    lcSQLStatement.AppendFormat("    And TBLCDSLCLHOLDINGDATESNEW.dHoldingdate <=to_date('{0}','dd/mm/yyyy') ) ),  ", vTodate.ToString("dd/MM/yyyy"));
                    // cldata gathers the client, branch, family, status and detail columns by
                    // joining tblcdslbrmast and TBLCDSLFAMILY directly, because clientbranch and
                    // clientfamily were not built for this option. Like clientfamily, it supplies
                    // blank sub-family columns, so the final select has the same column set as the
                    // other options.
                    lcSQLStatement.AppendFormat("  cldata as ( Select TBLCDSLCLMAST.nfirmnumber,  ");
                    lcSQLStatement.AppendFormat("  TBLCDSLCLMAST.cclientboid as cclientboid,  ");
                    lcSQLStatement.AppendFormat("  TBLCDSLCLMAST.cClientname as Clientname,TBLCDSLCLMAST.cbranchcode,    ");
                    lcSQLStatement.AppendFormat(" tblcdslbrmast.cBranchname, ");
                    lcSQLStatement.AppendFormat("  TBLCDSLCLMAST.cfamilycode,TBLCDSLFAMILY.cFamilyname, ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,' ' as csubfamilycode,' ' as csubfamilyname , ");
                    lcSQLStatement.AppendFormat("  TBLCDSLDPSTATUS.cDpstatusdescription,  ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat("  ,TBLCDSLCLDETAILS.cclientaddress1,     ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientaddress2,     ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientaddress3,     ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientcity,         ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientstate,        ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientcountry,      ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientpincode,      ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclienttelephoneno,  ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cclientfaxno,        ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.cemailaddress,       ");
                        lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS.citpannumber         ");
                    }

                   lcSQLStatement.AppendFormat("  From tblcdslbrmast,TBLCDSLFAMILY ,  ");
                    lcSQLStatement.AppendFormat("  TBLCDSLDPSTATUS,                      ");
                    lcSQLStatement.AppendFormat("  TBLCDSLCLMAST,                        ");
                    lcSQLStatement.AppendFormat("  TBLCDSLCLDETAILS                      ");
                    lcSQLStatement.AppendFormat("  Where TBLCDSLCLMAST.nFirmnumber = {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat("  And TBLCDSLCLMAST.nFirmnumber = TBLCDSLCLDETAILS.nFirmnumber  ");
                    lcSQLStatement.AppendFormat("  And TBLCDSLCLMAST.cClientboid = TBLCDSLCLDETAILS.cClientboid  ");
                    lcSQLStatement.AppendFormat("  And TBLCDSLDPSTATUS.cDpstatus = TBLCDSLCLMAST.cClientstatus ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.dAccountOpeningdate < to_date('{0}','dd/mm/yyyy') ", vAcOpendate.ToString("dd/MM/yyyy"));
                    if (vIsactiveclient)
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus = 'A'  ");
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus != 'A'  ");
                    }
                    // The shared client filter is pasted inside cldata because that is the only
                    // place where TBLCDSLCLMAST is in scope. The main select further down sees
                    // only cldata's columns, so the filter would not resolve there.
                    if (strClientWhere != null)
                    {
                        lcSQLStatement.AppendFormat(" {0}  ", strClientWhere);
                    }
                    
                     lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ");
                    // This parenthesis closes cldata, and the main select follows directly without
                    // a separator. The branch and family conditions above must stay before it.
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ) ");
                    lcSQLStatement.AppendFormat("   Select   ");
                    lcSQLStatement.AppendFormat("  cldata.cclientboid as cclientboid,  ");
                    lcSQLStatement.AppendFormat("  cldata.Clientname,cldata.cbranchcode,    ");
                    lcSQLStatement.AppendFormat(" cldata.cBranchname, ");
                    lcSQLStatement.AppendFormat("  cldata.cfamilycode,cldata.cFamilyname, ");
                    lcSQLStatement.AppendLine(" cldata.cgroupcode,cldata.CLDCLIENTCODE,cldata.csubfamilycode,cldata.csubfamilyname , ");
                    lcSQLStatement.AppendFormat("  cldata.cDpstatusdescription , ");
                    // Unlike the ledger option, no abs is taken here. A client with debits of 9000
                    // and credits of 4000 shows 5000. A credit balance shows as a negative number
                    // and cannot pass the Having test for any vAmount of 0 or more.
                    lcSQLStatement.AppendFormat("  Sum(TBLCDSLLEDGER.nLedgerdebitamt) - Sum(TBLCDSLLEDGER.nLedgercreditamt) as nextradetails,   ");
                    lcSQLStatement.AppendLine(" cldata.daccountopeningdate ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat("  ,cldata.cclientaddress1,     ");
                        lcSQLStatement.AppendFormat("  cldata.cclientaddress2,     ");
                        lcSQLStatement.AppendFormat("  cldata.cclientaddress3,     ");
                        lcSQLStatement.AppendFormat("  cldata.cclientcity,         ");
                        lcSQLStatement.AppendFormat("  cldata.cclientstate,        ");
                        lcSQLStatement.AppendFormat("  cldata.cclientcountry,      ");
                        lcSQLStatement.AppendFormat("  cldata.cclientpincode,      ");
                        lcSQLStatement.AppendFormat("  cldata.cclienttelephoneno,  ");
                        lcSQLStatement.AppendFormat("  cldata.cclientfaxno,        ");
                        lcSQLStatement.AppendFormat("  cldata.cemailaddress,       ");
                        lcSQLStatement.AppendFormat("  cldata.citpannumber         ");
                    }


                    // Inner joins with exceptdata and TBLCDSLLEDGER mean a client needs both no
                    // holding-date row in the range and at least one ledger row up to vTodate in
                    // the financial year. Joining exceptdata on both firm and client id keeps one
                    // ledger sum per client.
                    lcSQLStatement.AppendFormat("  From cldata,exceptdata,   ");
                    lcSQLStatement.AppendFormat("  TBLCDSLLEDGER      ");
                    lcSQLStatement.AppendFormat("  Where TBLCDSLLEDGER.nFirmnumber = {0} ", vFirmnumber);
                    lcSQLStatement.AppendFormat("  And cldata.nFirmnumber = TBLCDSLLEDGER.nFirmnumber     ");
                    lcSQLStatement.AppendFormat("  And cldata.cclientboid = TBLCDSLLEDGER.cAccountcode    ");
                    lcSQLStatement.AppendFormat("  And cldata.nFirmnumber = exceptdata.nFirmnumber  ");
                    lcSQLStatement.AppendFormat("  And cldata.cClientboid = exceptdata.cClientboid  ");
                    lcSQLStatement.AppendFormat("  And TBLCDSLLEDGER.dLedgerdate <=  to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat("  And TBLCDSLLEDGER.cFinancialyear = '{0}' ", vFinancialyear);
                    // With debits of 9000, credits of 4000 and vAmount 3000, the balance is 5000
                    // and the client is listed. With vAmount 5000 it is not, because the test is
                    // strict.
                    lcSQLStatement.AppendFormat(" Having Sum(TBLCDSLLEDGER.nLedgerdebitamt) - Sum(TBLCDSLLEDGER.nLedgercreditamt) > {0} ", vAmount);
                    // The grouping columns come from cldata and include every plain select column.
                    // The address columns are added below under the same vIsclientadrees flag that
                    // added them to the select.
                    lcSQLStatement.AppendFormat(" Group by cldata.cclientboid ,            ");
                    lcSQLStatement.AppendFormat("  cldata.Clientname, cldata.cbranchcode,cldata.cfamilycode,  ");
                    lcSQLStatement.AppendFormat("  cldata.cDpstatusdescription,  ");
                    lcSQLStatement.AppendFormat("  cldata.CBranchname,cldata.CFamilyname,    ");
                    lcSQLStatement.AppendLine("    cldata.cgroupcode,cldata.CLDCLIENTCODE,cldata.csubfamilycode,cldata.csubfamilyname,cldata.daccountopeningdate  ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat("  ,cldata.cclientaddress1,      ");
                        lcSQLStatement.AppendFormat("  cldata.cclientaddress2,      ");
                        lcSQLStatement.AppendFormat("  cldata.cclientaddress3,      ");
                        lcSQLStatement.AppendFormat("  cldata.cclientcity,          ");
                        lcSQLStatement.AppendFormat("  cldata.cclientstate,         ");
                        lcSQLStatement.AppendFormat("  cldata.cclientcountry,       ");
                        lcSQLStatement.AppendFormat("  cldata.cclientpincode,       ");
                        lcSQLStatement.AppendFormat("  cldata.cclienttelephoneno,   ");
                        lcSQLStatement.AppendFormat("  cldata.cclientfaxno,         ");
                        lcSQLStatement.AppendFormat("  cldata.cemailaddress,        ");
                        lcSQLStatement.AppendFormat("  cldata.citpannumber          ");
                    }
                    lcSQLStatement.AppendFormat(" Order by 1 ");

                }

                // Lists clients whose net ledger debit, up to vTodate in the financial year,
                // exceeds both the market value of their holdings with nholdingtype 1 on vTodate
                // and vAmount. The holding value is worked out per client in the inline view
                // tbltemp and joined to the ledger rows by client id and firm.
                if (vOptioncode == "Holding Value Less than Ledger Outstanding Greater than")
                {

                    lcSQLStatement.AppendFormat(" Select        ");
                    lcSQLStatement.AppendFormat(" TBLCDSLLEDGER.cAccountcode as cclientboid, ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientname as Clientname,TBLCDSLCLMAST.cbranchcode,   ");
                    lcSQLStatement.AppendFormat(" clientbranch.CBranchname,");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cfamilycode,clientfamily.CFamilyname, ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat(" TBLCDSLDPSTATUS.cDpstatusdescription,                                                        ");

                    // nextradetails is debits minus credits without abs, so only debit balances
                    // can pass the Having test.
                    lcSQLStatement.AppendFormat(" Sum(TBLCDSLLEDGER.nLedgerdebitamt) - Sum(TBLCDSLLEDGER.nLedgercreditamt) as nextradetails,        ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate ");

                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat(" ,TBLCDSLCLDETAILS.cclientaddress1,    ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress2,    ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress3,    ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcity,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientstate,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcountry,     ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientpincode,     ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno, ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientfaxno,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cemailaddress,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.citpannumber        ");
                    }

                    lcSQLStatement.AppendFormat(" From clientbranch,clientfamily ,     ");
                    lcSQLStatement.AppendFormat(" TBLCDSLLEDGER,                      ");
                    lcSQLStatement.AppendFormat(" TBLCDSLGENERALACCT,                 ");
                    lcSQLStatement.AppendFormat(" TBLCDSLDPSTATUS,                    ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST,                      ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS,                   ");
                    // tbltemp sums, per client, each holding quantity on vTodate times the rate
                    // returned by dpcdsl.fn_marketclrate. That function is called with the
                    // holding's firm, date and ISIN and the exchange id 11. Because tbltemp is
                    // inner-joined, a client with no type-1 holding row on vTodate has no row in
                    // it and does not appear in this option.
                    lcSQLStatement.AppendFormat(" (Select sum(TBLCDSLBOHOLDINGNEW.nholdingqty * ");
                    lcSQLStatement.AppendFormat("             dpcdsl.fn_marketclrate(TBLCDSLBOHOLDINGNEW.nfirmnumber,  ");
                    lcSQLStatement.AppendFormat("                                    TBLCDSLBOHOLDINGNEW.dholdingdate, ");
                    lcSQLStatement.AppendFormat("                                    TBLCDSLBOHOLDINGNEW.cisincode,    ");
                    lcSQLStatement.AppendFormat("                                    11)) as nmrkvalue,            ");
                    lcSQLStatement.AppendFormat("         TBLCDSLBOHOLDINGNEW.cclientboid as cclientboid,              ");
                    lcSQLStatement.AppendFormat("         TBLCDSLBOHOLDINGNEW.nfirmnumber as nfirmnumber               ");
                    lcSQLStatement.AppendFormat("    From TBLCDSLBOHOLDINGNEW TBLCDSLBOHOLDINGNEW, TBLCDSLCLMAST               ");
                    lcSQLStatement.AppendFormat("   Where TBLCDSLBOHOLDINGNEW.nFirmnumber = {0} ", vFirmnumber);
                    lcSQLStatement.AppendFormat("     and TBLCDSLBOHOLDINGNEW.cClientboid = TBLCDSLCLMAST.cClientboid      ");
                    lcSQLStatement.AppendFormat("     And TBLCDSLBOHOLDINGNEW.nFirmnumber = TBLCDSLCLMAST.nFirmnumber      ");
                    lcSQLStatement.AppendFormat("     And TBLCDSLBOHOLDINGNEW.dHoldingdate = to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat("     And TBLCDSLBOHOLDINGNEW.nholdingtype = 1 ");
                    // Grouping tbltemp by client and firm makes one nmrkvalue per client. Each
                    // ledger row then joins to exactly one tbltemp row, and the ledger sums are
                    // not multiplied.
                    lcSQLStatement.AppendFormat("   group by TBLCDSLBOHOLDINGNEW.cclientboid, TBLCDSLBOHOLDINGNEW.nfirmnumber) tbltemp ");
                    lcSQLStatement.AppendFormat(" Where TBLCDSLLEDGER.nFirmnumber = {0} ", vFirmnumber);
                    lcSQLStatement.AppendFormat("And TBLCDSLLEDGER.nFirmnumber = TBLCDSLCLMAST.nFirmnumber                                  ");
                    lcSQLStatement.AppendFormat("And TBLCDSLLEDGER.cAccountcode = TBLCDSLCLMAST.cClientboid                                 ");

                    lcSQLStatement.AppendFormat("And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber                               ");
                    lcSQLStatement.AppendFormat("And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid                               ");

                    lcSQLStatement.AppendFormat("And TBLCDSLLEDGER.nFirmnumber = TBLCDSLGENERALACCT.nFirmnumber                             ");
                    lcSQLStatement.AppendFormat("And TBLCDSLLEDGER.cAccountcode = TBLCDSLGENERALACCT.cAccountcode                           ");
                    lcSQLStatement.AppendFormat("and TBLCDSLGENERALACCT.cDpaccount = 'Y'                                                ");

                    lcSQLStatement.AppendFormat("And TBLCDSLDPSTATUS.cDpstatus = TBLCDSLCLMAST.cClientstatus                                ");
                    lcSQLStatement.AppendFormat("And TBLCDSLLEDGER.dLedgerdate <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat("And TBLCDSLLEDGER.cFinancialyear = '{0}' ", vFinancialyear);
                    // These two conditions tie tbltemp to the ledger. Several conditions are
                    // written twice in this Where clause, and the repeats do not change the
                    // result.
                    lcSQLStatement.AppendFormat("And TBLCDSLLEDGER.nfirmnumber = tbltemp.nfirmnumber                                    ");
                    lcSQLStatement.AppendFormat("and TBLCDSLLEDGER.caccountcode = tbltemp.cclientboid                                   ");
                    lcSQLStatement.AppendFormat("And TBLCDSLCLMAST.nFirmnumber = {0} ", vFirmnumber);
                    lcSQLStatement.AppendFormat("And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber                               ");
                    lcSQLStatement.AppendFormat("And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid                               ");
                    lcSQLStatement.AppendFormat("And TBLCDSLDPSTATUS.cDpstatus = TBLCDSLCLMAST.cClientstatus                                ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.dAccountOpeningdate < to_date('{0}','dd/mm/yyyy') ", vAcOpendate.ToString("dd/MM/yyyy"));
                    if (vIsactiveclient)
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus = 'A'  ");
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus != 'A'  ");
                    }
                    if (strClientWhere != null)
                    {
                        lcSQLStatement.AppendFormat(" {0} ", strClientWhere);
                    }
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientbranch.nfirmnumber  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientbranch.cbranchcode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientfamily.nfirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = clientfamily.cfamilycode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientfamily.cbranchcode ");
                    lcSQLStatement.AppendFormat(" Group by TBLCDSLLEDGER.cAccountcode,                ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,   ");
                    lcSQLStatement.AppendFormat(" TBLCDSLDPSTATUS.cDpstatusdescription,       ");
                    lcSQLStatement.AppendFormat(" clientbranch.CBranchname,clientfamily.CFamilyname,   ");
                    lcSQLStatement.AppendLine("   TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat(" TBLCDSLLEDGER.nfirmnumber,                  ");
                    // nmrkvalue must be in the Group by because the Having clause compares with it
                    // outside any aggregate. The grouping does not split clients, since tbltemp
                    // has one row per client.
                    lcSQLStatement.AppendFormat(" tbltemp.nmrkvalue , TBLCDSLCLDETAILS.daccountopeningdate     ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat(" ,TBLCDSLCLDETAILS.cclientaddress1,           ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress2,           ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress3,           ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcity,               ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientstate,              ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcountry,            ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientpincode,            ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientfaxno,              ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cemailaddress,             ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.citpannumber               ");
                    }

                    // Both tests must hold. With debits of 10000 and credits of 2000, the balance
                    // is 8000. A holding value of 5000 and vAmount 6000 list the client. A holding
                    // value of 9000 does not, and neither does vAmount 8000.
                    lcSQLStatement.AppendFormat(" Having (Sum(TBLCDSLLEDGER.nLedgerdebitamt) - Sum(TBLCDSLLEDGER.nLedgercreditamt) > tbltemp.nmrkvalue ) and Sum(TBLCDSLLEDGER.nLedgerdebitamt) - Sum(TBLCDSLLEDGER.nLedgercreditamt) > {0} ", vAmount);
                    lcSQLStatement.AppendFormat("Order by 1 ");
                }

                // Lists clients with no usable nominee who still have a holding-date row between
                // vFromdate and vTodate. nextradetails is 0, vAmount is ignored, and the query has
                // no grouping.
                if (vOptioncode == "Having Holding with No Nominee")
                {
                    lcSQLStatement.AppendFormat(" Select  ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientboid as cclientboid,              ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientname as Clientname,TBLCDSLCLMAST.cbranchcode,      ");
                    lcSQLStatement.AppendFormat(" clientbranch.CBranchname, ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cfamilycode, clientfamily.CFamilyname,  ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat(" TBLCDSLDPSTATUS.cDpstatusdescription,  ");
                    lcSQLStatement.AppendFormat(" 0 as nextradetails ,                ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat(" ,TBLCDSLCLDETAILS.cclientaddress1,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress2,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress3,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcity,          ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientstate,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcountry,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientpincode,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno,   ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientfaxno,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cemailaddress,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.citpannumber          ");
                    }


                    lcSQLStatement.AppendFormat(" From clientbranch,clientfamily, TBLCDSLCLMAST, TBLCDSLDPSTATUS, TBLCDSLCLDETAILS  ");
                    lcSQLStatement.AppendFormat(" Where ");
                    // Two cases count as no nominee, joined by "or" inside an outer parenthesis.
                    // In the first, a tblcdslcustnominee row for the client has a null name, or a
                    // name that is empty after trim. For example, a name of only spaces trims to
                    // null, length gives null, and nvl turns it into 0. In the second, no nominee
                    // row exists at all.
                    lcSQLStatement.AppendFormat("   (( exists (select 'x' from tblcdslcustnominee where (TBLCDSLCUSTNOMINEE.CNOMINEENAME is null or ");
                    lcSQLStatement.AppendFormat("     nvl(length(trim(TBLCDSLCUSTNOMINEE.CNOMINEENAME)), 0) = 0)  ");
                    lcSQLStatement.AppendFormat("   and   TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTNOMINEE.cclientboid  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTNOMINEE.nfirmnumber )) ");
                    lcSQLStatement.AppendFormat("      or ");
                    lcSQLStatement.AppendFormat("      not exists (select 'x' from tblcdslcustnominee where TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTNOMINEE.cclientboid ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTNOMINEE.nfirmnumber)  ");
                    // The parenthesis closed here wraps both nominee tests. Without it, the "or"
                    // would bind looser than the "and" conditions that follow, and clients without
                    // nominee rows would skip every other filter.
                    lcSQLStatement.AppendFormat("  )  ");


                    // The holding requirement is a correlated "exists" against
                    // TBLCDSLCLHOLDINGDATESNEW for the firm, with dates between vFromdate and
                    // vTodate, both days included.
                    lcSQLStatement.AppendFormat(" and exists   ");
                    lcSQLStatement.AppendFormat(" (Select cClientboid  ");
                    lcSQLStatement.AppendFormat("  From TBLCDSLCLHOLDINGDATESNEW TBLCDSLCLHOLDINGDATESNEW                 ");
                    lcSQLStatement.AppendFormat(" Where TBLCDSLCLHOLDINGDATESNEW.nFirmnumber =  {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat("   and TBLCDSLCLHOLDINGDATESNEW.cClientboid = TBLCDSLCLMAST.cClientboid  ");
                    lcSQLStatement.AppendFormat("   And TBLCDSLCLHOLDINGDATESNEW.nFirmnumber = TBLCDSLCLMAST.nFirmnumber  ");
                    lcSQLStatement.AppendFormat("   And TBLCDSLCLHOLDINGDATESNEW.dHoldingdate >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat("   And TBLCDSLCLHOLDINGDATESNEW.dHoldingdate <=to_date('{0}','dd/mm/yyyy') )  ", vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLMAST.nFirmnumber = {0} ", vFirmnumber);
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber  ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid  ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLDPSTATUS.cDpstatus = TBLCDSLCLMAST.cClientstatus   ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.dAccountOpeningdate < to_date('{0}','dd/mm/yyyy') ", vAcOpendate.ToString("dd/MM/yyyy"));
                    if (vIsactiveclient)
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus = 'A'  ");
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus != 'A'  ");
                    }
                    if (strClientWhere != null)
                    {
                        lcSQLStatement.AppendFormat(" {0}  ", strClientWhere);
                    }
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientbranch.nfirmnumber  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientbranch.cbranchcode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientfamily.nfirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = clientfamily.cfamilycode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientfamily.cbranchcode ");
                    lcSQLStatement.AppendFormat(" Order by 1 ");
                }

                // Lists clients that have a TBLCDSLBODATESNEW row in the date range but no
                // TBLCDSLCLHOLDINGDATESNEW row in the same range. Both tests use vFromdate and
                // vTodate with both days included. nextradetails is 0, and vAmount is ignored.
                if (vOptioncode == "No Holding With Transaction")
                {

                    lcSQLStatement.AppendFormat(" Select           ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientboid as cclientboid,  ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientname as Clientname,TBLCDSLCLMAST.cbranchcode,   ");
                    lcSQLStatement.AppendFormat(" clientbranch.cBranchname, ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cfamilycode,clientfamily.cFamilyname, ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat(" TBLCDSLDPSTATUS.cDpstatusdescription,  ");
                    lcSQLStatement.AppendFormat(" 0 as nextradetails  ,              ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat(" ,TBLCDSLCLDETAILS.cclientaddress1,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress2,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress3,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcity,          ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientstate,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcountry,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientpincode,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno,   ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientfaxno,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cemailaddress,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.citpannumber          ");
                    }


                    lcSQLStatement.AppendFormat(" From clientbranch,clientfamily , TBLCDSLCLMAST, TBLCDSLDPSTATUS, TBLCDSLCLDETAILS ");
                    lcSQLStatement.AppendFormat(" Where exists (Select cClientboid ");
                    lcSQLStatement.AppendFormat("  From TBLCDSLBODATESNEW TBLCDSLBODATESNEW ");
                    lcSQLStatement.AppendFormat(" Where TBLCDSLBODATESNEW.nFirmnumber = {0} ", vFirmnumber);
                    lcSQLStatement.AppendFormat("   and TBLCDSLBODATESNEW.cClientboid = TBLCDSLCLMAST.cClientboid ");
                    lcSQLStatement.AppendFormat("   And TBLCDSLBODATESNEW.nFirmnumber = TBLCDSLCLMAST.nFirmnumber ");
                    lcSQLStatement.AppendFormat("   And TBLCDSLBODATESNEW.dHoldingdate >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat("   And TBLCDSLBODATESNEW.dHoldingdate <= to_date('{0}','dd/mm/yyyy') ) ", vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLMAST.nFirmnumber = {0} ", vFirmnumber);
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber  ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid  ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLDPSTATUS.cDpstatus = TBLCDSLCLMAST.cClientstatus   ");
                    // The "not exists" test shares the outer client row with the "exists" test
                    // above. Each subquery is closed by its own final parenthesis before the next
                    // condition.
                    lcSQLStatement.AppendFormat(" and not exists                                        ");
                    lcSQLStatement.AppendFormat(" (Select cClientboid                                     ");
                    lcSQLStatement.AppendFormat("  From TBLCDSLCLHOLDINGDATESNEW TBLCDSLCLHOLDINGDATESNEW  ");
                    lcSQLStatement.AppendFormat(" Where TBLCDSLCLHOLDINGDATESNEW.nFirmnumber = {0} ", vFirmnumber);
                    lcSQLStatement.AppendFormat("   and TBLCDSLCLHOLDINGDATESNEW.cClientboid = TBLCDSLCLMAST.cClientboid ");
                    lcSQLStatement.AppendFormat("   And TBLCDSLCLHOLDINGDATESNEW.nFirmnumber = TBLCDSLCLMAST.nFirmnumber ");
                    lcSQLStatement.AppendFormat("   And TBLCDSLCLHOLDINGDATESNEW.dHoldingdate >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat("   And TBLCDSLCLHOLDINGDATESNEW.dHoldingdate <=to_date('{0}','dd/mm/yyyy') ) ", vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.dAccountOpeningdate < to_date('{0}','dd/mm/yyyy') ", vAcOpendate.ToString("dd/MM/yyyy"));
                    if (vIsactiveclient)
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus = 'A'  ");
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus != 'A'  ");
                    }
                    if (strClientWhere != null)
                    {
                        lcSQLStatement.AppendFormat(" {0}  ", strClientWhere);
                    }
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientbranch.nfirmnumber  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientbranch.cbranchcode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientfamily.nfirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = clientfamily.cfamilycode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientfamily.cbranchcode ");
                    lcSQLStatement.AppendFormat(" Order by 1 ");
                }

                // The opposite of "No Transaction Between": clients with at least one
                // TBLCDSLBODATESNEW row between vFromdate and vTodate are listed, with
                // nextradetails 0.
                if (vOptioncode == "Transaction Between")
                {
                    lcSQLStatement.AppendFormat("  Select  ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientboid as cclientboid, ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientname as Clientname,TBLCDSLCLMAST.cbranchcode,  ");
                    lcSQLStatement.AppendFormat(" clientbranch.CBranchname, ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cfamilycode,clientfamily.CFamilyname, ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat(" TBLCDSLDPSTATUS.cDpstatusdescription, ");
                    lcSQLStatement.AppendFormat(" 0 as nextradetails ,               ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat(" ,TBLCDSLCLDETAILS.cclientaddress1,     ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress2,     ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress3,     ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcity,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientstate,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcountry,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientpincode,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno,  ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientfaxno,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cemailaddress,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.citpannumber         ");
                    }


                    lcSQLStatement.AppendFormat(" From clientbranch,clientfamily , TBLCDSLCLMAST, TBLCDSLDPSTATUS, TBLCDSLCLDETAILS ");
                    lcSQLStatement.AppendFormat(" Where exists (Select cClientboid                     ");
                    lcSQLStatement.AppendFormat("  From TBLCDSLBODATESNEW TBLCDSLBODATESNEW                 ");            
                    lcSQLStatement.AppendFormat(" Where TBLCDSLBODATESNEW.cClientboid = TBLCDSLCLMAST.cClientboid ");
                    lcSQLStatement.AppendFormat("  And TBLCDSLBODATESNEW.nFirmnumber = TBLCDSLCLMAST.nFirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLBODATESNEW.nFirmnumber =  {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat("  And TBLCDSLBODATESNEW.dHoldingdate >=  to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat("  And TBLCDSLBODATESNEW.dHoldingdate <=  to_date('{0}','dd/mm/yyyy')) ", vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat("  And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber  ");
                    lcSQLStatement.AppendFormat("  And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid  ");
                    lcSQLStatement.AppendFormat("  And TBLCDSLDPSTATUS.cDpstatus = TBLCDSLCLMAST.cClientstatus   ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nFirmnumber =  {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.dAccountOpeningdate < to_date('{0}','dd/mm/yyyy') ", vAcOpendate.ToString("dd/MM/yyyy"));
                    if (vIsactiveclient)
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus = 'A'  ");
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus != 'A'  ");
                    }
                    if (strClientWhere != null)
                    {
                        lcSQLStatement.AppendFormat(" {0}  ", strClientWhere);
                    }
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientbranch.nfirmnumber  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientbranch.cbranchcode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientfamily.nfirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = clientfamily.cfamilycode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientfamily.cbranchcode ");
                    lcSQLStatement.AppendFormat(" Order by 1 ");
                }
                // Lists each client's latest TBLCDSLBODATESNEW date as dtransactiondate, together
                // with the client, branch, family and status details. This option applies the
                // shared client filter and the status test. It does not read vFromdate, vTodate,
                // vAcOpendate or vAmount.
                if (vOptioncode == "Last Transaction Done Report")
                {
                    // The leading comma adds tbllasttran to the WITH list that the shared prefix
                    // opened. This option can only work after that prefix, and a different option
                    // text that skipped the prefix would break it.
                    lcSQLStatement.AppendFormat(", tbllasttran as ");
                    // max(dholdingdate), grouped by firm and client, gives one latest date per
                    // client for vFirmnumber over all dates on record. Any date range is ignored.
                    lcSQLStatement.AppendFormat(" (select distinct TBLCDSLBODATESNEW.nfirmnumber, TBLCDSLBODATESNEW.cclientboid,");
                    lcSQLStatement.AppendFormat(" max(TBLCDSLBODATESNEW.dholdingdate) as dtransactiondate ");
                    lcSQLStatement.AppendFormat("     from TBLCDSLBODATESNEW ");
                    lcSQLStatement.AppendFormat("    where TBLCDSLBODATESNEW.nfirmnumber = {0} ", vFirmnumber);
                    lcSQLStatement.AppendFormat("group by TBLCDSLBODATESNEW.nfirmnumber, TBLCDSLBODATESNEW.cclientboid ");
                    lcSQLStatement.AppendFormat("   order by TBLCDSLBODATESNEW.nfirmnumber, TBLCDSLBODATESNEW.cclientboid) ");
                    lcSQLStatement.AppendFormat("select tbllasttran.cclientboid, TBLCDSLCLMAST.cclientname as clientname, TBLCDSLCLMAST.cbranchcode, clientbranch.cbranchname, ");
                    lcSQLStatement.AppendFormat("       tbllasttran.dtransactiondate as dtransactiondate, TBLCDSLCLMAST.cldclientcode,");
                    lcSQLStatement.AppendFormat("TBLCDSLCLMAST.cfamilycode, clientfamily.cfamilyname, TBLCDSLCLMAST.cgroupcode,");
                    lcSQLStatement.AppendFormat("clientfamily.csubfamilycode, clientfamily.csubfamilyname, TBLCDSLDPSTATUS.cdpstatusdescription,");
                    lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate , ");
                    // Only the address, city, state, country and pincode columns depend on
                    // vIsclientadrees. Telephone, fax, email and PAN are selected either way. The
                    // comma that ends the opening-date line is followed either by the address
                    // block or directly by the telephone column. This select has no Group by, so
                    // nothing else has to change with the flag.
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat("   TBLCDSLCLDETAILS.cclientaddress1, TBLCDSLCLDETAILS.cclientaddress2,");
                        lcSQLStatement.AppendFormat("TBLCDSLCLDETAILS.cclientaddress3, TBLCDSLCLDETAILS.cclientcity, TBLCDSLCLDETAILS.cclientstate,");
                        lcSQLStatement.AppendFormat("TBLCDSLCLDETAILS.cclientcountry, TBLCDSLCLDETAILS.cclientpincode,");
                    }
                    lcSQLStatement.AppendFormat("TBLCDSLCLDETAILS.cclienttelephoneno, TBLCDSLCLDETAILS.cclientfaxno, TBLCDSLCLDETAILS.cemailaddress, TBLCDSLCLDETAILS.citpannumber ");
                    lcSQLStatement.AppendFormat("from tbllasttran, TBLCDSLCLMAST, clientbranch, clientfamily, TBLCDSLDPSTATUS, TBLCDSLCLDETAILS ");
                    lcSQLStatement.AppendFormat("where tbllasttran.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    lcSQLStatement.AppendFormat("and tbllasttran.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcSQLStatement.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = clientbranch.nfirmnumber ");
                    lcSQLStatement.AppendFormat("and TBLCDSLCLMAST.cbranchcode = clientbranch.cbranchcode ");
                    lcSQLStatement.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = clientfamily.nfirmnumber ");
                    lcSQLStatement.AppendFormat("and TBLCDSLCLMAST.cfamilycode = clientfamily.cfamilycode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientfamily.cbranchcode ");
                    lcSQLStatement.AppendFormat("and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                    lcSQLStatement.AppendFormat("and tbllasttran.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                    lcSQLStatement.AppendFormat("and tbllasttran.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    // Here the shared client filter comes before the status test, and no
                    // opening-date test is added. Every condition is ANDed, so the order does not
                    // change the rows returned.
                    if (strClientWhere != null)
                    {
                        lcSQLStatement.AppendFormat(" {0} ", strClientWhere);
                    }
                    if (vIsactiveclient)
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus = 'A'  ");
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus != 'A'  ");
                    }
                    // This option sorts on the client id by name, not by position. The result is
                    // the same first-column order that "Order by 1" gives elsewhere.
                    lcSQLStatement.AppendLine("order by tbllasttran.cclientboid ");
                }

                // Counts a client's holding rows with nholdingtype above 0 on vTodate whose ISIN
                // has a TBLCDSLISIN status description other than Active. Clients whose count
                // exceeds vAmount are listed. With vAmount 0, a single such holding is enough.
                if (vOptioncode == "Suspended Isin Scrip in Holding")
                {

                    lcSQLStatement.AppendFormat(" Select      ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientboid as cclientboid,   ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientname as Clientname,TBLCDSLCLMAST.cbranchcode,    ");
                    lcSQLStatement.AppendFormat(" clientbranch.CBranchname, ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cfamilycode,clientfamily.CFamilyname, ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat(" TBLCDSLDPSTATUS.cDpstatusdescription,   ");
                    lcSQLStatement.AppendFormat(" count(*) as nextradetails  ,         ");                  
                    lcSQLStatement.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat(" ,TBLCDSLCLDETAILS.cclientaddress1,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress2,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress3,       ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcity,           ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientstate,          ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcountry,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientpincode,        ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno,    ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientfaxno,          ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cemailaddress,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.citpannumber           ");
                    }
                    lcSQLStatement.AppendFormat(" From clientbranch,clientfamily , TBLCDSLBOHOLDINGNEW, TBLCDSLDPSTATUS, TBLCDSLCLMAST, TBLCDSLCLDETAILS,TBLCDSLISIN ");
                    lcSQLStatement.AppendFormat(" Where TBLCDSLBOHOLDINGNEW.nholdingtype > 0  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nFirmnumber =  {0} ",vFirmnumber);
                    lcSQLStatement.AppendFormat(" And TBLCDSLBOHOLDINGNEW.nFirmnumber = TBLCDSLCLMAST.nFirmnumber   ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cClientboid = TBLCDSLCLMAST.cClientboid   ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber      ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid      ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLDPSTATUS.cDpstatus = TBLCDSLCLMAST.cClientstatus       ");
                     lcSQLStatement.AppendFormat(" And TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode         ");
                     // Both sides are upper-cased and the description is trimmed, so " active "
                     // and "ACTIVE" both count as Active and are excluded. A null description
                     // makes the comparison unknown, so such ISINs are not counted.
                     lcSQLStatement.AppendFormat(" And TRIM(UPPER(TBLCDSLISIN.CISINSTATUSDESC))!=UPPER('Active')        ");
                    lcSQLStatement.AppendFormat(" And TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendFormat(" And TBLCDSLCLDETAILS.dAccountOpeningdate < to_date('{0}','dd/mm/yyyy') ", vAcOpendate.ToString("dd/MM/yyyy"));
                    if (vIsactiveclient)
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus = 'A'  ");
                    }
                    else
                    {
                        lcSQLStatement.AppendFormat("  and TBLCDSLDPSTATUS.cDpstatus != 'A'  ");
                    }
                    if (strClientWhere != null)
                    {
                        lcSQLStatement.AppendFormat(" {0}  ", strClientWhere);
                    }
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientbranch.nfirmnumber  ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientbranch.cbranchcode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = clientfamily.nfirmnumber ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = clientfamily.cfamilycode ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = clientfamily.cbranchcode ");
                    lcSQLStatement.AppendFormat(" Group by TBLCDSLCLMAST.cClientboid,        ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,    ");
                    lcSQLStatement.AppendLine("   TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.CLDCLIENTCODE,clientfamily.csubfamilycode,clientfamily.csubfamilyname , ");
                    lcSQLStatement.AppendFormat(" TBLCDSLDPSTATUS.cDpstatusdescription,     ");
                    lcSQLStatement.AppendFormat(" TBLCDSLCLMAST.nfirmnumber,                ");
                    lcSQLStatement.AppendFormat(" clientbranch.CBranchname,clientfamily.CFamilyname ,TBLCDSLCLDETAILS.daccountopeningdate    ");
                    if (vIsclientadrees)
                    {
                        lcSQLStatement.AppendFormat(" ,TBLCDSLCLDETAILS.cclientaddress1,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress2,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress3,         ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcity,             ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientstate,            ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientcountry,          ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientpincode,          ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno,      ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cclientfaxno,            ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.cemailaddress,           ");
                        lcSQLStatement.AppendFormat(" TBLCDSLCLDETAILS.citpannumber             ");
                    }
                    // As with the other count-based option, the comparison is strict, and the
                    // count appears as nextradetails.
                    lcSQLStatement.AppendFormat(" Having count(*) > {0} ", vAmount);
                    lcSQLStatement.AppendFormat("  Order by 1                            ");

                }
                // "OK" is set before the query runs. If the run then fails, the catch block
                // overwrites it. When lbReturnError is true, which is the default, the full SQL
                // text is added after a line break so the caller can see exactly what was sent.
                lcErrorMessage = "OK";
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcSQLStatement.ToString();
                }
                // Only here is the built text executed. Nothing before this point touches the
                // database, so any failure while building the text is a .NET exception, not a
                // database error.
                return ExecuteDataTable(lcSQLStatement.ToString());

            }
            catch (Exception ex)
            {
                // The message holds the stack trace, not ex.Message. Because lcErrorMessage is a
                // ref parameter, a caller that catches the rethrown exception still sees this
                // text.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();

                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcSQLStatement.ToString();
                }
                // A bare throw rethrows the same exception with its original stack trace. No
                // DataTable is returned on failure; the ref message is the only extra output.
                throw;
            }

        }
    }
}
