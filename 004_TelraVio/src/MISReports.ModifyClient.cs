/*
 * Builds one Oracle SQL report of changed client fields, with old and new values, runs it and
 * returns the rows as a DataTable. The method first collects optional conditions into one filter
 * string: branch, family range, client range, batch, status and branch-login access. It then
 * writes two common table expressions: changed-column records joined to client, branch, family and
 * update-header data, and column captions read from the Oracle dictionary views through synonyms.
 * A three-way UNION follows: ordinary and nominee/guardian columns, BOPOA holder columns matched
 * by substring, and bank-name entries from a separate modify-report table. The filter string and
 * the date and period conditions are placed into both the first common table expression and the
 * bank-name branch, so both see the same criteria.
 */
#region Using
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Xml.Serialization;


using System.Xml.Schema;
using TelraVio;
#endregion

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        /*
         Desc: CDSL LD and SL and Other modify wise and Upload Enter Date wise report for admin and branch  User with maker group by Client wise
         * */
        public DataTable GetDataForModifyClient(long vFirmnumber, Boolean vIsEnterdate, DateTime vFromdate, DateTime vTodate, Boolean vIsPeriod, DateTime vPeriodDate, Int32? vPeriodno, string vcBranchcode, string vcFamilyFrom,
                                 string vcFamilyTo, string vcClientCodeFrom, string vcClientCodeTo, Int32? vnBatch, string vcStatus, Boolean vIsbranchlogin, string vUsername, string vFinancialyear, string vOption,
                                 ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try block so that the catch block can still read the query text
            // built so far and add it to the error message when lbReturnError is set.
            StringBuilder sbQuery = null;
            // Holds the optional conditions. An empty string means no extra conditions. Every
            // piece starts with a space and "And", so the string continues a WHERE clause that is
            // already open. It names only TBLCDSLCLMAST and TBLCDSLCLUPDATED, plus user and
            // sub-branch tables inside a subquery. That is what lets the same text be placed into
            // both the clientrecord query and the bank-name query, since both FROM lists contain
            // those two tables.
            string cfilter = string.Empty;
            try
            {
                // Created before any text is appended. The catch block relies on it being non-null
                // when it reads the partial query.
                sbQuery = new StringBuilder();

                // A null, empty or whitespace-only branch code adds no condition, so every branch
                // of the firm is included. A supplied code must equal TBLCDSLCLMAST.Cbranchcode
                // exactly, and it goes through EscapeSqlText before being placed between quotes.
                if (!string.IsNullOrWhiteSpace(vcBranchcode))
                {
                    cfilter += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlText(vcBranchcode));
                }

                // The family range applies only when both bounds are present. With only one bound,
                // no family filter is added at all. Both ends are inclusive and compare as
                // strings: From "F100" and To "F199" keep "F150", and also "F1000", because string
                // comparison goes character by character.
                if (!string.IsNullOrWhiteSpace(vcFamilyFrom) & !string.IsNullOrWhiteSpace(vcFamilyTo))
                {
                    cfilter += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlText(vcFamilyFrom));
                    cfilter += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlText(vcFamilyTo));

                }

                // Same rule as the family range, applied to the client BO id. Both bounds must be
                // non-blank, and the generated condition is an inclusive string range wrapped in
                // parentheses so that it joins the other conditions as one unit.
                if (!string.IsNullOrWhiteSpace(vcClientCodeFrom) & !string.IsNullOrWhiteSpace(vcClientCodeTo))
                {
                    cfilter += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlText(vcClientCodeFrom));
                    cfilter += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlText(vcClientCodeTo));

                }

                // vnBatch is nullable. A lifted comparison gives false for null, so a null batch,
                // zero or a negative batch adds no condition. A positive value is written as plain
                // number text, without quotes, because nbatchno is compared as a number.
                if (vnBatch > 0)
                {
                    cfilter += string.Format(" And TBLCDSLCLUPDATED.nbatchno =  {0}  ", vnBatch);
                }


                // Status is compared for equality with the header's cstatusflag. A blank status
                // returns rows of every status.
                if (!string.IsNullOrWhiteSpace(vcStatus))
                {
                    cfilter += string.Format(" and TBLCDSLCLUPDATED.cstatusflag = '{0}' ", EscapeSqlText(vcStatus));
                }


                // For a branch user, the client's branch must be one of the branches linked to
                // that operator. These come from tblCdslInetuser for the given financial year and
                // firm, plus sub-branches where Callowdplogin is 'Y'. This condition is added with
                // AND alongside any vcBranchcode filter. If a branch code is also given and it is
                // not in the operator's set, the report returns no rows.
                if (vIsbranchlogin == true)
                {
                    // This string opens the IN subquery's parenthesis and leaves it open. The next
                    // line closes it, so the two appends must stay together and in this order.
                    cfilter += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vUsername));
                    // The UNION merges the two lists of branch codes and drops duplicates. The
                    // sub-branch half is limited by firm and operator only, with no financial-year
                    // condition.
                    cfilter += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlText(vUsername));
                }

                // Opens the WITH clause. clientrecord gathers one row per changed column of a
                // client, together with the client, branch, family and update-header data that the
                // outer selects repeat in every output row.
                sbQuery.AppendLine("  with clientrecord as ");
                // DISTINCT collapses rows that become identical after the joins, so each changed
                // column of an edit transaction appears once with its header data.
                sbQuery.AppendLine(" (select distinct TBLCDSLCLUPDATECOLS.nfirmnumber, TBLCDSLCLUPDATECOLS.cclientboid,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cfamilycode,TBLCDSLFAMILY.cfamilyname, ");
                // Oracle DECODE treats two nulls as equal. When ddateofincorporation is null the
                // birth date is used; otherwise the incorporation date is used. A client with only
                // a birth date gets that date as ddob, and a company row gets its incorporation
                // date.
                sbQuery.AppendLine("  TBLCDSLCLMAST.cclientname, decode(TBLCDSLCLDETAILS.ddateofincorporation,null,TBLCDSLCLDETAILS.ddateofbirth, TBLCDSLCLDETAILS.ddateofincorporation) as ddob,            ");
                // Status, batch, maker, checker and the update and upload timestamps come from the
                // update header. The date and period filters below test dupdatedon and duploadedon
                // on this same table.
                sbQuery.AppendLine("  TBLCDSLCLUPDATECOLS.cuploadstatus, TBLCDSLCLUPDATED.cstatusflag as cstatusflag,TBLCDSLCLUPDATED.nbatchno, TBLCDSLCLUPDATED.cmaker, TBLCDSLCLUPDATED.dupdatedon,TBLCDSLCLUPDATED.duploadedon,TBLCDSLCLUPDATED.cchecker, ");
                // The column and table names are upper-cased, and the table name is trimmed, so
                // the later equality tests against all_col_comments and all_synonyms do not depend
                // on case or trailing spaces in the stored values. coldvalue is carried through as
                // the report's old value.
                sbQuery.AppendLine("  upper(TBLCDSLCLUPDATECOLS.ccolumnname) as ccolumnname, upper(trim(TBLCDSLCLUPDATECOLS.ctablename)) as ctablename,TBLCDSLCLUPDATECOLS.nedittrannumber,TBLCDSLCLUPDATECOLS.coldvalue,TBLCDSLCLMAST.CLDCLIENTCODE,TBLCDSLCLDETAILS.citpannumber,TBLCDSLCLDETAILS.daccountopeningdate, ");
                // nflag is the single character at position 34 of the stored column name,
                // converted to a number, but only for rows whose ctablename is
                // 'TBLCDSLBOPOAHOLDERCDAS'; every other row gets 0. That character must be numeric
                // for to_number to succeed. The value is passed on only as the last argument of
                // the CREASONCODE lookup.
                sbQuery.AppendLine("    case                                                                         ");
                sbQuery.AppendLine("                      when ctablename = 'TBLCDSLBOPOAHOLDERCDAS' then                ");
                sbQuery.AppendLine("                       to_number(substr(TBLCDSLCLUPDATECOLS.ccolumnname, 34, 1))     ");
                sbQuery.AppendLine("                      else                                                       ");
                sbQuery.AppendLine("                       0                                                         ");
                sbQuery.AppendLine("                  end as nflag                                                   ");
                // Comma joins with the join conditions in the WHERE clause make these inner joins.
                // A changed column whose client lacks a details row, a branch row, a family row or
                // a header row is left out of the report.
                sbQuery.AppendLine("  from TBLCDSLCLUPDATECOLS, TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLCLUPDATED,tblcdslbrmast,TBLCDSLFAMILY   ");
                // AppendFormat adds no line break, so the next fragment depends on its own leading
                // spaces to stay separate from the firm number. The firm number is a long and is
                // written unquoted.
                sbQuery.AppendFormat(" where TBLCDSLCLUPDATECOLS.nfirmnumber = {0}  ", vFirmnumber);
                sbQuery.AppendLine("   and TBLCDSLCLUPDATECOLS.nfirmnumber = TBLCDSLCLMAST.nfirmnumber      ");
                sbQuery.AppendLine("   and TBLCDSLCLUPDATECOLS.cclientboid = TBLCDSLCLMAST.cclientboid      ");
                sbQuery.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber      ");
                sbQuery.AppendLine("   and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode      ");
                sbQuery.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber      ");
                sbQuery.AppendLine("   and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode      ");
                // Family rows are matched on firm, family code and branch code together. The same
                // family code under a different branch does not join, and a client whose family is
                // not registered under its own branch drops out.
                sbQuery.AppendLine("   and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode      ");
                sbQuery.AppendLine("   and TBLCDSLCLUPDATECOLS.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber   ");
                sbQuery.AppendLine("   and TBLCDSLCLUPDATECOLS.cclientboid = TBLCDSLCLDETAILS.cclientboid   ");
                sbQuery.AppendLine("   and TBLCDSLCLUPDATECOLS.nfirmnumber = TBLCDSLCLUPDATED.nfirmnumber   ");
                sbQuery.AppendLine("   and TBLCDSLCLUPDATECOLS.cclientboid = TBLCDSLCLUPDATED.cclientboid   ");
                // Each column change row belongs to the header with the same firm, client and edit
                // transaction number. One header can own many column rows, and each of them
                // repeats the header's status, batch and dates.
                sbQuery.AppendLine("    and TBLCDSLCLUPDATECOLS.nedittrannumber = TBLCDSLCLUPDATED.nedittrannumber ");





                // Optional conditions are placed after the fixed join conditions and before the
                // date conditions. Because each one starts with "And", the order among them does
                // not change the result.
                if (!string.IsNullOrWhiteSpace(cfilter))
                {
                    sbQuery.AppendLine(cfilter);
                }
                // The date-range filter applies only when vIsEnterdate is true. vOption then
                // chooses which header timestamp is tested.
                if (vIsEnterdate == true)
                {
                    // Option "E" tests dupdatedon. trunc removes the time part, so both ends count
                    // as whole days: a row updated late on the To date still passes, because it is
                    // truncated to that date before the comparison.
                    if (vOption == "E")
                    {
                        sbQuery.AppendLine(string.Format(" and trunc(TBLCDSLCLUPDATED.dupdatedon)  >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        sbQuery.AppendLine(string.Format(" and trunc(TBLCDSLCLUPDATED.dupdatedon) <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                    }
                    // Option "P" tests duploadedon in the same inclusive way. Any value other than
                    // "E" or "P" adds no date condition even when vIsEnterdate is true. A header
                    // with a null duploadedon never passes this test.
                    if (vOption == "P")
                    {
                        sbQuery.AppendLine(string.Format(" and trunc(TBLCDSLCLUPDATED.duploadedon)  >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        sbQuery.AppendLine(string.Format(" and trunc(TBLCDSLCLUPDATED.duploadedon) <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                    }

                }
                // Keeps rows uploaded more than vPeriodno days before vPeriodDate, because Oracle
                // date subtraction gives a count of days. With vPeriodno 7, an upload 10 days
                // before passes (10 > 7), while one exactly 7 days before does not (7 > 7 is
                // false). Null upload dates fail the test. This filter is independent of the date
                // range and can apply together with it.
                if (vIsPeriod == true)
                {
                    /*pending clients based on period wise*/
                    sbQuery.AppendLine(string.Format("and (to_date('{0}', 'dd/MM/yyyy') - trunc(TBLCDSLCLUPDATED.duploadedon) > {1})  ", vPeriodDate.ToString("dd/MM/yyyy"), vPeriodno));
                }

                // Closes clientrecord, and the trailing comma continues the WITH list. The ORDER
                // BY here does not fix the order of the final rows; only the ORDER BY at the end
                // of the whole statement does.
                sbQuery.AppendLine(" order by TBLCDSLCLUPDATECOLS.cclientboid),              ");


                // tablecolumns supplies, for each dictionary column of the listed tables, its
                // column comment (used as the report caption) and every synonym that points at its
                // table.
                sbQuery.AppendLine(" tablecolumns as                                        ");
                // The comments become ccaption in the outer selects. table_name and column_name
                // steer both the caption and the value lookup.
                sbQuery.AppendLine("  (select all_col_comments.comments as comments,        ");
                sbQuery.AppendLine("          all_col_comments.table_name as table_name,    ");
                sbQuery.AppendLine("          all_col_comments.column_name as column_name, all_synonyms.synonym_name  ");
                sbQuery.AppendLine("     from all_col_comments, all_synonyms                ");
                // Besides dropping comments that equal a single space, this condition also drops
                // columns whose comment is null, because a comparison with null is never true.
                // Such columns produce no report rows at all.
                sbQuery.AppendLine("    where all_col_comments.comments != ' '              ");
                // Joining on table name alone gives one row per synonym of a table. The first
                // outer select narrows this by requiring synonym_name to equal the stored
                // ctablename; the second select does not check the synonym.
                sbQuery.AppendLine("      and all_synonyms.table_name = all_col_comments.table_name ");

                // AND binds tighter than OR here. A column qualifies either when its table is in
                // the main list and the column is not one of the three key columns, or when it
                // belongs to the BOPOA holder master table and is not CFILENAME. The upper calls
                // leave these already-uppercase literals unchanged.
                sbQuery.AppendLine("      and (all_col_comments.table_name in                ");
                sbQuery.AppendLine("          ('TBLCDSLCLIENTMASTER', 'TBLCDSLCLIENTDETAILSCDAS', 'TBLCDSLCUSTOMERNOMINEECDAS',    ");
                sbQuery.AppendLine("            'TBLCDSLCUSTOMERSTHOLDERCDAS', 'TBLCDSLCLIENTBACKOFFICECDAS',  ");
                sbQuery.AppendLine("            'TBLCDSLCLIENTFLAGDETAILSCDAS', upper('TBLCDSLCUSTOMERFOREIGNDETAILS'),        ");
                sbQuery.AppendLine("            upper('TBLCDSLCUSTOMERNMGUARDIANCDAS'), upper('TBLCDSLCUSTOMERSIGNATURECDAS')) and ");
                // Key columns of the listed tables are left out, so changes recorded against them
                // find no caption and do not appear in the first two branches.
                sbQuery.AppendLine("          all_col_comments.column_name not in                           ");
                sbQuery.AppendLine("          ('NFIRMNUMBER', 'CCLIENTBOID', 'CDPINTERNALREFERENCENO') or   ");
                // For the BOPOA holder master table, every commented column except CFILENAME is
                // kept. These rows are used only by the second outer select.
                sbQuery.AppendLine("          (all_col_comments.table_name = 'TBLCDSLBOPOAHOLDERMASTERCDAS' and ");
                sbQuery.AppendLine("          all_col_comments.column_name not in 'CFILENAME')))    ");

                // First UNION branch. Its 20 columns (14 client and header fields, caption, new
                // value, old value, LD client code, PAN and account opening date) must keep the
                // same count, order and compatible types as the other two branches. The final
                // ORDER BY refers to positions 1 and 8 in this list.
                sbQuery.AppendLine(" select clientrecord.nedittrannumber,clientrecord.cclientboid as cclientboid,clientrecord.cclientname,clientrecord.cbranchcode,clientrecord.cfamilycode,clientrecord.ddob,clientrecord.dupdatedon,clientrecord.duploadedon,clientrecord.cstatusflag, clientrecord.nbatchno,clientrecord.cmaker, clientrecord.cchecker,clientrecord.cbranchname,clientrecord.cfamilyname,  case         ");
                // Nominee and guardian column names are stored with a one-character prefix. When
                // that prefix is 1, 2 or 3, it is placed directly before the comment with no
                // separator: a stored '2ABC' whose dictionary comment is 'Name' gives the caption
                // '2Name'.
                sbQuery.AppendLine("                     when tablecolumns.table_name in                                       ");
                sbQuery.AppendLine("                          ('TBLCDSLCUSTOMERNOMINEECDAS', 'TBLCDSLCUSTOMERNMGUARDIANCDAS') and      ");
                sbQuery.AppendLine("                          substr(clientrecord.ccolumnname, 1, 1) in ('1', '2', '3') then   ");
                sbQuery.AppendLine("                      substr(clientrecord.ccolumnname, 1, 1) || tablecolumns.comments      ");
                // Any other prefix character gives the caption '1' followed by the comment, so
                // these rows read as the first nominee or guardian.
                sbQuery.AppendLine("                     when tablecolumns.table_name in                                       ");
                sbQuery.AppendLine("                          ('TBLCDSLCUSTOMERNOMINEECDAS', 'TBLCDSLCUSTOMERNMGUARDIANCDAS') and      ");
                sbQuery.AppendLine("                          substr(clientrecord.ccolumnname, 1, 1) not in                    ");
                sbQuery.AppendLine("                          ('1', '2', '3') then                                             ");
                sbQuery.AppendLine("                      '1' || tablecolumns.comments                                         ");
                sbQuery.AppendLine("                       when tablecolumns.table_name in                                     ");
                sbQuery.AppendLine("                          ('TBLCDSLBOPOAHOLDERMASTERCDAS' ) then                               ");
                sbQuery.AppendLine("                    'BOPOAHOLDER - '|| substr(clientrecord.ccolumnname, 2, 1)||'  '||decode(substr(clientrecord.ccolumnname, 1, 1),'M','Modify','New')|| ");
                sbQuery.AppendLine("                           ' '||  tablecolumns.comments   ");
                sbQuery.AppendLine("                     else                                 ");
                sbQuery.AppendLine("                      tablecolumns.comments               ");
                sbQuery.AppendLine("                 end as ccaption,                         ");
                // The first matching WHEN decides the value. Every branch calls fn_getcolumnvalue
                // with the firm, the client, the dictionary table and a column name. Arguments
                // five to seven name a table and two columns where one applies, and are single
                // spaces otherwise. The last argument is 0 except in the CREASONCODE branch, which
                // passes nflag.
                sbQuery.AppendLine("    case -- tablecolumns.column_name                                       ");
                sbQuery.AppendLine("       when tablecolumns.column_name='NCUSTOMEROCCUPATION' then                                                                    ");
                sbQuery.AppendLine("        dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                                                   ");
                sbQuery.AppendLine("                                                       clientrecord.cclientboid,                                                   ");
                sbQuery.AppendLine("                                                       tablecolumns.table_name,                                                    ");
                sbQuery.AppendLine("                                                       tablecolumns.column_name,                                                   ");
                sbQuery.AppendLine("                                                       upper('TBLCDSLCUSTOCCUPATION'),                                             ");
                sbQuery.AppendLine("                                                       'NCUSTOMEROCCUPATION',                                                      ");
                sbQuery.AppendLine("                                                       upper('CCUSTOMEROCCUPATIONTYPE'),                                           ");
                sbQuery.AppendLine("                                                       0)                                                                          ");
                // In this branch only NDIVIDENDBANKACTYPE receives the bank-account-type
                // arguments. A changed NBANKACCOUNTTYPE column reaches the final ELSE and gets
                // blank arguments, whereas the second UNION branch lists both names in this WHEN.
                sbQuery.AppendLine("        when tablecolumns.column_name in                                                                                           ");
                sbQuery.AppendLine("                                       ('NDIVIDENDBANKACTYPE') then      ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('TBLCDSLBANKACCOUNTTYPE'),                     ");
                sbQuery.AppendLine("                                                                                  'NBANKACCOUNTTYPE',                              ");
                sbQuery.AppendLine("                                                                                  upper('CBANKACCOUNTTYPEDESC'),                   ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                                                                                                                   ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name in 'NCUSTOMEROCCUPATION' then                                      ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('TBLCDSLCUSTOCCUPATION'),                  ");
                sbQuery.AppendLine("                                                                                  'NCUSTOMEROCCUPATION',                           ");
                sbQuery.AppendLine("                                                                                  upper('CCUSTOMEROCCUPATIONTYPE'),                ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                                                                                                                   ");
                // Where an argument is written as upper of a lowercase literal, as with the
                // category table and column here, the value passed is the uppercase form of that
                // name.
                sbQuery.AppendLine("                                  when tablecolumns.column_name = 'NCUSTOMERCATEGORYCODE' then                                     ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('tblcdslcustomercategorylookup'),              ");
                sbQuery.AppendLine("                                                                                  'NCUSTOMERCATEGORYCODE',                         ");
                sbQuery.AppendLine("                                                                                  upper('ccustomercategory'),                      ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name = 'NAICODE' then                                                   ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('TBLCDSLAILOOKUP'),                  ");
                sbQuery.AppendLine("                                                                                  'NAICODE',                                       ");
                sbQuery.AppendLine("                                                                                  upper('caidescription'),                         ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name = 'NLANGUAGECODE' then                                             ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('TBLCDSLLANGUAGE'),                      ");
                sbQuery.AppendLine("                                                                                  'NLANGUAGECODE',                                 ");
                sbQuery.AppendLine("                                                                                  upper('clanguagedescription'),                   ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name = 'CNATIONALITY' then                                              ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('TBLCDSLCUSTNATIONALITYLOOKUP'),           ");
                sbQuery.AppendLine("                                                                                  'CNATIONALITYCODE',                              ");
                sbQuery.AppendLine("                                                                                  upper('cnationdescription'),                     ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name = 'NSTATEMENTFREQUENCY' then                                       ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('TBLCDSLSTMTFREQUENCYlookup'),            ");
                sbQuery.AppendLine("                                                                                  'NSTATEMENTFREQUENCY',                           ");
                sbQuery.AppendLine("                                                                                  upper('cstatementdescription'),                  ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name = 'CCUSTOMEREDUCATIONCODE' then                                    ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('TBLCDSLCUSTOMEREDUCATIONlookup'),             ");
                sbQuery.AppendLine("                                                                                  'CCUSTOMEREDUCATIONCODE',                        ");
                sbQuery.AppendLine("                                                                                  upper('CCUSTOMEREDUCATION'),                     ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name = 'NCUSTOMERSTATUSCODE' then                                       ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('tblcdslcustomerstatuslookup'),                ");
                sbQuery.AppendLine("                                                                                  'NCUSTOMERSTATUSCODE',                           ");
                sbQuery.AppendLine("                                                                                  upper('ccustomerstatus'),                        ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name = 'NBOSUBSTATUS' then                                              ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('tblcdslcustomersubstatuslookup'),             ");
                sbQuery.AppendLine("                                                                                  'ncustomersubstatuscode',                        ");
                sbQuery.AppendLine("                                                                                  upper('ccustomerstatus'),                        ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                // LIKE with wildcards on both sides catches every flag-details column whose name
                // contains CREASONCODE, not only a column of exactly that name. This is the only
                // branch that passes clientrecord.nflag instead of 0.
                sbQuery.AppendLine("                                  when tablecolumns.table_name = 'TBLCDSLCLIENTFLAGDETAILSCDAS'                                            ");
                sbQuery.AppendLine("                                       and tablecolumns.column_name like '%CREASONCODE%' then                                      ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('TBLCDSLCHANGENAMEREASON'),                    ");
                sbQuery.AppendLine("                                                                                  'CREASONCODE',                                   ");
                sbQuery.AppendLine("                                                                                  upper('cdescription'),                           ");
                sbQuery.AppendLine("                                                                                  clientrecord.nflag)                              ");
                sbQuery.AppendLine("                                                                                                                                   ");
                sbQuery.AppendLine("                                                                                                                                   ");
                sbQuery.AppendLine("                                                                                                                                   ");
                sbQuery.AppendLine("                                                                                                                                   ");
                sbQuery.AppendLine("                                                                                                                                   ");
                // For CFILENAME the stored column name from clientrecord is passed, not the
                // dictionary name, and all three name arguments are single spaces.
                sbQuery.AppendLine("       when tablecolumns.column_name='CFILENAME' then                                                                              ");
                sbQuery.AppendLine("        dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                                                   ");
                sbQuery.AppendLine("                                                       clientrecord.cclientboid,                                                   ");
                sbQuery.AppendLine("                                                       tablecolumns.table_name,                                                    ");
                sbQuery.AppendLine("                                                       clientrecord.ccolumnname,                                                   ");
                sbQuery.AppendLine("                                                       ' ',                                                                        ");
                sbQuery.AppendLine("                                                       ' ',                                                                        ");
                sbQuery.AppendLine("                                                       ' ',                                                                        ");
                sbQuery.AppendLine("                                                       0)                                                                          ");
                sbQuery.AppendLine("       else                                                                                                                        ");
                // Nominee and guardian rows pass the stored, prefixed column name, so the function
                // receives '2ABC' rather than 'ABC' and can tell which entry changed. Rows of
                // every other table pass the dictionary column name.
                sbQuery.AppendLine("        case tablecolumns.table_name                                                                                               ");
                sbQuery.AppendLine("          when 'TBLCDSLCUSTOMERNOMINEECDAS' then                                                                                       ");
                sbQuery.AppendLine("           dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                                                ");
                sbQuery.AppendLine("                                                          clientrecord.cclientboid,                                                ");
                sbQuery.AppendLine("                                                          tablecolumns.table_name,                                                 ");
                sbQuery.AppendLine("                                                          clientrecord.ccolumnname,                                                ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          0)                                                                       ");
                sbQuery.AppendLine("          when 'TBLCDSLCUSTOMERNMGUARDIANCDAS' then                                                                                    ");
                sbQuery.AppendLine("           dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                                                ");
                sbQuery.AppendLine("                                                          clientrecord.cclientboid,                                                ");
                sbQuery.AppendLine("                                                          tablecolumns.table_name,                                                 ");
                sbQuery.AppendLine("                                                          clientrecord.ccolumnname,                                                ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          0)                                                                       ");
                sbQuery.AppendLine("          else                                                                                                                     ");
                sbQuery.AppendLine("           dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                                                ");
                sbQuery.AppendLine("                                                          clientrecord.cclientboid,                                                ");
                sbQuery.AppendLine("                                                          tablecolumns.table_name,                                                 ");
                sbQuery.AppendLine("                                                          tablecolumns.column_name,                                                ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          0)                                                                       ");
                sbQuery.AppendLine("        end                                                                                                                        ");
                // ccolumnvalue is the value the function returns for the current record.
                // coldvalue, selected next, is the previous value saved with the change row, so
                // the two together show each change as a before-and-after pair.
                sbQuery.AppendLine("     end as ccolumnvalue,    ");
                sbQuery.AppendLine(" clientrecord.coldvalue ,  ");
                sbQuery.AppendLine("                clientrecord.CLDCLIENTCODE,clientrecord.citpannumber,clientrecord.daccountopeningdate           ");
                // The CTEs are cross-joined and then narrowed by the WHERE clause below. A change
                // row with no matching dictionary column produces no output in this branch.
                sbQuery.AppendLine("   from clientrecord, tablecolumns                                                                              ");
                // Plain columns match when the stored name and table equal a dictionary column and
                // one of its synonyms. The BOPOA holder master table is excluded here because the
                // second branch handles it by substring.
                sbQuery.AppendLine("  where (clientrecord.ccolumnname = tablecolumns.column_name and  tablecolumns.synonym_name = clientrecord.ctablename  and tablecolumns.table_name <> 'TBLCDSLBOPOAHOLDERMASTERCDAS' )  ");
                sbQuery.AppendLine("     or (tablecolumns.table_name in                                                                             ");
                sbQuery.AppendLine("        ('TBLCDSLCUSTOMERNOMINEECDAS', 'TBLCDSLCUSTOMERNMGUARDIANCDAS') and                                             ");
                // The prefixed nominee/guardian form matches when the stored first character
                // followed by the dictionary column name rebuilds the whole stored name. For
                // example, stored '3ABC' matches dictionary column 'ABC' through '3' || 'ABC'.
                sbQuery.AppendLine("        substr(clientrecord.ccolumnname, 1, 1) || tablecolumns.column_name =                                    ");
                sbQuery.AppendLine("        clientrecord.ccolumnname and                                                                            ");
                sbQuery.AppendLine("        tablecolumns.synonym_name = clientrecord.ctablename)                                                   ");



                // UNION, not UNION ALL, so rows that are identical across all 20 columns in any of
                // the branches appear once. This also removes duplicates caused by several
                // synonyms matching the same change.
                sbQuery.AppendLine("                             union                  ");
                // Second branch. It uses the same caption and value expressions over the same
                // CTEs, but its join keeps only BOPOA holder master columns.
                sbQuery.AppendLine(" select clientrecord.nedittrannumber,clientrecord.cclientboid as cclientboid,clientrecord.cclientname,clientrecord.cbranchcode,clientrecord.cfamilycode,clientrecord.ddob,clientrecord.dupdatedon,clientrecord.duploadedon,clientrecord.cstatusflag, clientrecord.nbatchno,clientrecord.cmaker, clientrecord.cchecker,clientrecord.cbranchname,clientrecord.cfamilyname,  case         ");
                sbQuery.AppendLine("                     when tablecolumns.table_name in                                       ");
                sbQuery.AppendLine("                          ('TBLCDSLCUSTOMERNOMINEECDAS', 'TBLCDSLCUSTOMERNMGUARDIANCDAS') and      ");
                sbQuery.AppendLine("                          substr(clientrecord.ccolumnname, 1, 1) in ('1', '2', '3') then   ");
                sbQuery.AppendLine("                      substr(clientrecord.ccolumnname, 1, 1) || tablecolumns.comments      ");
                sbQuery.AppendLine("                     when tablecolumns.table_name in                                       ");
                sbQuery.AppendLine("                          ('TBLCDSLCUSTOMERNOMINEECDAS', 'TBLCDSLCUSTOMERNMGUARDIANCDAS') and      ");
                sbQuery.AppendLine("                          substr(clientrecord.ccolumnname, 1, 1) not in                    ");
                sbQuery.AppendLine("                          ('1', '2', '3') then                                             ");
                sbQuery.AppendLine("                      '1' || tablecolumns.comments                                         ");
                sbQuery.AppendLine("                       when tablecolumns.table_name in                                     ");
                sbQuery.AppendLine("                          ('TBLCDSLBOPOAHOLDERMASTERCDAS' ) then                               ");
                // The BOPOA caption uses the stored name's second character as the holder number
                // and its first character to choose the wording: 'M' gives Modify and anything
                // else gives New. A stored 'M2ABC' with comment 'Name' gives 'BOPOAHOLDER - 2
                // Modify Name', with two spaces after the number.
                sbQuery.AppendLine("                    'BOPOAHOLDER - '|| substr(clientrecord.ccolumnname, 2, 1)||'  '||decode(substr(clientrecord.ccolumnname, 1, 1),'M','Modify','New')|| ");
                sbQuery.AppendLine("                           ' '||  tablecolumns.comments   ");
                sbQuery.AppendLine("                     else                                 ");
                sbQuery.AppendLine("                      tablecolumns.comments               ");
                sbQuery.AppendLine("                 end as ccaption,                         ");
                sbQuery.AppendLine("    case -- tablecolumns.column_name                                       ");
                sbQuery.AppendLine("       when tablecolumns.column_name='NCUSTOMEROCCUPATION' then                                                                    ");
                sbQuery.AppendLine("        dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                                                   ");
                sbQuery.AppendLine("                                                       clientrecord.cclientboid,                                                   ");
                sbQuery.AppendLine("                                                       tablecolumns.table_name,                                                    ");
                sbQuery.AppendLine("                                                       tablecolumns.column_name,                                                   ");
                sbQuery.AppendLine("                                                       upper('TBLCDSLCUSTOCCUPATION'),                                             ");
                sbQuery.AppendLine("                                                       'NCUSTOMEROCCUPATION',                                                      ");
                sbQuery.AppendLine("                                                       upper('CCUSTOMEROCCUPATIONTYPE'),                                           ");
                sbQuery.AppendLine("                                                       0)                                                                          ");
                sbQuery.AppendLine("        when tablecolumns.column_name in                                                                                           ");
                // In this branch both NDIVIDENDBANKACTYPE and NBANKACCOUNTTYPE take the
                // bank-account-type lookup arguments.
                sbQuery.AppendLine("                                       ('NDIVIDENDBANKACTYPE', 'NBANKACCOUNTTYPE') then                                            ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('TBLCDSLBANKACCOUNTTYPE'),                     ");
                sbQuery.AppendLine("                                                                                  'NBANKACCOUNTTYPE',                              ");
                sbQuery.AppendLine("                                                                                  upper('CBANKACCOUNTTYPEDESC'),                   ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                                                                                                                   ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name in 'NCUSTOMEROCCUPATION' then                                      ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('TBLCDSLCUSTOCCUPATION'),                  ");
                sbQuery.AppendLine("                                                                                  'NCUSTOMEROCCUPATION',                           ");
                sbQuery.AppendLine("                                                                                  upper('CCUSTOMEROCCUPATIONTYPE'),                ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                                                                                                                   ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name = 'NCUSTOMERCATEGORYCODE' then                                     ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('tblcdslcustomercategorylookup'),              ");
                sbQuery.AppendLine("                                                                                  'NCUSTOMERCATEGORYCODE',                         ");
                sbQuery.AppendLine("                                                                                  upper('ccustomercategory'),                      ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name = 'NAICODE' then                                                   ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('TBLCDSLAILOOKUP'),                  ");
                sbQuery.AppendLine("                                                                                  'NAICODE',                                       ");
                sbQuery.AppendLine("                                                                                  upper('caidescription'),                         ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name = 'NLANGUAGECODE' then                                             ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('TBLCDSLLANGUAGE'),                      ");
                sbQuery.AppendLine("                                                                                  'NLANGUAGECODE',                                 ");
                sbQuery.AppendLine("                                                                                  upper('clanguagedescription'),                   ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name = 'CNATIONALITY' then                                              ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('TBLCDSLCUSTNATIONALITYLOOKUP'),           ");
                sbQuery.AppendLine("                                                                                  'CNATIONALITYCODE',                              ");
                sbQuery.AppendLine("                                                                                  upper('cnationdescription'),                     ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name = 'NSTATEMENTFREQUENCY' then                                       ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('TBLCDSLSTMTFREQUENCYlookup'),            ");
                sbQuery.AppendLine("                                                                                  'NSTATEMENTFREQUENCY',                           ");
                sbQuery.AppendLine("                                                                                  upper('cstatementdescription'),                  ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name = 'CCUSTOMEREDUCATIONCODE' then                                    ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('TBLCDSLCUSTOMEREDUCATIONlookup'),             ");
                sbQuery.AppendLine("                                                                                  'CCUSTOMEREDUCATIONCODE',                        ");
                sbQuery.AppendLine("                                                                                  upper('CCUSTOMEREDUCATION'),                     ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name = 'NCUSTOMERSTATUSCODE' then                                       ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('tblcdslcustomerstatuslookup'),                ");
                sbQuery.AppendLine("                                                                                  'NCUSTOMERSTATUSCODE',                           ");
                sbQuery.AppendLine("                                                                                  upper('ccustomerstatus'),                        ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                  when tablecolumns.column_name = 'NBOSUBSTATUS' then                                              ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('tblcdslcustomersubstatuslookup'),             ");
                sbQuery.AppendLine("                                                                                  'ncustomersubstatuscode',                        ");
                sbQuery.AppendLine("                                                                                  upper('ccustomerstatus'),                        ");
                sbQuery.AppendLine("                                                                                  0)                                               ");
                sbQuery.AppendLine("                                  when tablecolumns.table_name = 'TBLCDSLCLIENTFLAGDETAILSCDAS'                                            ");
                sbQuery.AppendLine("                                       and tablecolumns.column_name like '%CREASONCODE%' then                                      ");
                sbQuery.AppendLine("                                   dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                        ");
                sbQuery.AppendLine("                                                                                  clientrecord.cclientboid,                        ");
                sbQuery.AppendLine("                                                                                  tablecolumns.table_name,                         ");
                sbQuery.AppendLine("                                                                                  tablecolumns.column_name,                        ");
                sbQuery.AppendLine("                                                                                  upper('TBLCDSLCHANGENAMEREASON'),                    ");
                sbQuery.AppendLine("                                                                                  'CREASONCODE',                                   ");
                sbQuery.AppendLine("                                                                                  upper('cdescription'),                           ");
                sbQuery.AppendLine("                                                                                  clientrecord.nflag)                              ");
                sbQuery.AppendLine("                                                                                                                                   ");
                sbQuery.AppendLine("                                                                                                                                   ");
                sbQuery.AppendLine("                                                                                                                                   ");
                sbQuery.AppendLine("                                                                                                                                   ");
                sbQuery.AppendLine("                                                                                                                                   ");
                sbQuery.AppendLine("       when tablecolumns.column_name='CFILENAME' then                                                                              ");
                sbQuery.AppendLine("        dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                                                   ");
                sbQuery.AppendLine("                                                       clientrecord.cclientboid,                                                   ");
                sbQuery.AppendLine("                                                       tablecolumns.table_name,                                                    ");
                sbQuery.AppendLine("                                                       clientrecord.ccolumnname,                                                   ");
                sbQuery.AppendLine("                                                       ' ',                                                                        ");
                sbQuery.AppendLine("                                                       ' ',                                                                        ");
                sbQuery.AppendLine("                                                       ' ',                                                                        ");
                sbQuery.AppendLine("                                                       0)                                                                          ");
                sbQuery.AppendLine("       else                                                                                                                        ");
                sbQuery.AppendLine("        case tablecolumns.table_name                                                                                               ");
                sbQuery.AppendLine("          when 'TBLCDSLCUSTOMERNOMINEECDAS' then                                                                                       ");
                sbQuery.AppendLine("           dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                                                ");
                sbQuery.AppendLine("                                                          clientrecord.cclientboid,                                                ");
                sbQuery.AppendLine("                                                          tablecolumns.table_name,                                                 ");
                sbQuery.AppendLine("                                                          clientrecord.ccolumnname,                                                ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          0)                                                                       ");
                sbQuery.AppendLine("          when 'TBLCDSLCUSTOMERNMGUARDIANCDAS' then                                                                                    ");
                sbQuery.AppendLine("           dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                                                ");
                sbQuery.AppendLine("                                                          clientrecord.cclientboid,                                                ");
                sbQuery.AppendLine("                                                          tablecolumns.table_name,                                                 ");
                sbQuery.AppendLine("                                                          clientrecord.ccolumnname,                                                ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          0)                                                                       ");
                sbQuery.AppendLine("          else                                                                                                                     ");
                sbQuery.AppendLine("           dpcdsl.pk_executequeryverify.fn_getcolumnvalue(clientrecord.nfirmnumber,                                                ");
                sbQuery.AppendLine("                                                          clientrecord.cclientboid,                                                ");
                sbQuery.AppendLine("                                                          tablecolumns.table_name,                                                 ");
                sbQuery.AppendLine("                                                          tablecolumns.column_name,                                                ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          ' ',                                                                     ");
                sbQuery.AppendLine("                                                          0)                                                                       ");
                sbQuery.AppendLine("        end                                                                                                                        ");
                sbQuery.AppendLine("     end as ccolumnvalue,    ");
                sbQuery.AppendLine(" clientrecord.coldvalue ,  ");
                sbQuery.AppendLine("                clientrecord.CLDCLIENTCODE,clientrecord.citpannumber,clientrecord.daccountopeningdate           ");
                sbQuery.AppendLine("   from clientrecord, tablecolumns                                                                              ");
                // The match is a substring test, and the stored table name is not compared. A
                // stored name that contains a BOPOA master column name anywhere yields a row for
                // that column, and if it contains several dictionary names, one row is produced
                // for each.
                sbQuery.AppendLine("  where (instr(clientrecord.ccolumnname, tablecolumns.column_name) > 0 and                                      ");
                sbQuery.AppendLine("        tablecolumns.table_name = 'TBLCDSLBOPOAHOLDERMASTERCDAS')                                                   ");


                #region "Other Modify changes"
                // Third branch: bank-name changes recorded in TBLCDSLCLMODIFYREPORT. They are
                // reported with the description, new value and old value stored there, not through
                // the dictionary captions and value function.
                sbQuery.AppendLine("                             union                  ");
                // The aggregates reduce the header rows that share a batch with the modify-report
                // entry to one output row. Each group shows the lowest edit transaction number and
                // the earliest update and upload times.
                sbQuery.AppendLine("       select min(TBLCDSLCLUPDATED.nedittrannumber) as nedittrannumber,                                 ");
                sbQuery.AppendLine("        TBLCDSLCLMODIFYREPORT.cclientboid,                                                              ");
                sbQuery.AppendLine("          TBLCDSLCLMAST.cclientname,                                                                    ");
                sbQuery.AppendLine("          TBLCDSLCLMAST.cbranchcode,                                                                    ");
                sbQuery.AppendLine("           TBLCDSLCLMAST.cfamilycode,                                                                   ");
                sbQuery.AppendLine("      decode(TBLCDSLCLDETAILS.ddateofincorporation,                                                     ");
                sbQuery.AppendLine("                               null,                                                                ");
                sbQuery.AppendLine("                               TBLCDSLCLDETAILS.ddateofbirth,                                           ");
                sbQuery.AppendLine("                               TBLCDSLCLDETAILS.ddateofincorporation) as ddob,                          ");
                // Every min() works on its own column, so the maker, checker, status and batch
                // shown can come from different header rows within the same group.
                sbQuery.AppendLine("         min(TBLCDSLCLUPDATED.dupdatedon) as   dupdatedon,                                              ");
                sbQuery.AppendLine("         min(TBLCDSLCLUPDATED.duploadedon ) as    duploadedon,                                          ");
                sbQuery.AppendLine("         min(TBLCDSLCLUPDATED.cstatusflag) as cstatusflag,                                              ");
                sbQuery.AppendLine("         min(TBLCDSLCLUPDATED.nbatchno) as nbatchno,                                                    ");
                sbQuery.AppendLine("         min(TBLCDSLCLUPDATED.cmaker) as cmaker,                                                        ");
                sbQuery.AppendLine("          min(TBLCDSLCLUPDATED.cchecker) as cchecker,                                                   ");
                sbQuery.AppendLine("                                 tblcdslbrmast.cbranchname,                                             ");
                sbQuery.AppendLine("                        TBLCDSLFAMILY.cfamilyname,                                                      ");
                // Aliases make these columns line up by name with ccaption, ccolumnvalue and
                // coldvalue of the first two branches. UNION matches columns by position, so their
                // place in the list is what counts.
                sbQuery.AppendLine("         TBLCDSLCLMODIFYREPORT.cdescription as ccaption,                                                ");
                sbQuery.AppendLine("         TBLCDSLCLMODIFYREPORT.cnewvalue as ccolumnvalue,                                               ");
                sbQuery.AppendLine("         TBLCDSLCLMODIFYREPORT.coldvalue as coldvalue   ,                                               ");
                sbQuery.AppendLine("         TBLCDSLCLMAST.cldclientcode ,                                                                  ");
                sbQuery.AppendLine("         TBLCDSLCLDETAILS.citpannumber,                                                                 ");
                sbQuery.AppendLine("         TBLCDSLCLDETAILS.daccountopeningdate                                                           ");
                // This FROM list also contains TBLCDSLCLMAST and TBLCDSLCLUPDATED, which is what
                // lets the shared filter string and the date conditions be placed into this query
                // unchanged.
                sbQuery.AppendLine("         from TBLCDSLCLMODIFYREPORT,                                                                    ");
                sbQuery.AppendLine("               TBLCDSLCLMAST,                                                                           ");
                sbQuery.AppendLine("               TBLCDSLCLDETAILS,                                                                        ");
                sbQuery.AppendLine("               TBLCDSLCLUPDATED,                                                                        ");
                sbQuery.AppendLine("               tblcdslbrmast,                                                                           ");
                sbQuery.AppendLine("               TBLCDSLFAMILY                                                                            ");
                // As with the first query, AppendFormat adds no line break. The next fragment's
                // leading spaces keep the firm number apart from "and".
                sbQuery.AppendFormat("         where TBLCDSLCLMODIFYREPORT.nfirmnumber =  {0}  ", vFirmnumber);
                sbQuery.AppendLine("           and TBLCDSLCLMODIFYREPORT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                ");
                sbQuery.AppendLine("           and TBLCDSLCLMODIFYREPORT.cclientboid = TBLCDSLCLMAST.cclientboid                                ");
                sbQuery.AppendLine("           and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber                                        ");
                sbQuery.AppendLine("           and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode                                        ");
                sbQuery.AppendLine("           and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber                                        ");
                sbQuery.AppendLine("           and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode                                        ");
                sbQuery.AppendLine("           and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode                                        ");
                sbQuery.AppendLine("           and TBLCDSLCLMODIFYREPORT.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber                             ");
                sbQuery.AppendLine("           and TBLCDSLCLMODIFYREPORT.cclientboid = TBLCDSLCLDETAILS.cclientboid                             ");
                sbQuery.AppendLine("           and TBLCDSLCLMODIFYREPORT.nfirmnumber = TBLCDSLCLUPDATED.nfirmnumber                             ");
                sbQuery.AppendLine("           and TBLCDSLCLMODIFYREPORT.cclientboid = TBLCDSLCLUPDATED.cclientboid                             ");
                // Modify-report entries are tied to header rows by firm, client and batch number,
                // not by edit transaction. One entry can therefore pair with several headers of
                // the same batch before grouping.
                sbQuery.AppendLine("           and TBLCDSLCLMODIFYREPORT.nbatchno = TBLCDSLCLUPDATED.nbatchno                                   ");
                // The comparison ignores case and accepts any description with BANK followed later
                // by NAME: 'Bank Name' and 'Bank Branch Name' both match, while 'Name of Bank'
                // does not.
                sbQuery.AppendLine("           and upper(TBLCDSLCLMODIFYREPORT.cdescription) like upper('%BANK%NAME%')                      ");

                // The same optional conditions go here, inside WHERE and before GROUP BY, so they
                // filter individual header rows before min() runs.
                if (!string.IsNullOrWhiteSpace(cfilter))
                {
                    sbQuery.AppendLine(cfilter);
                }
                // Repeats the date-range logic of the first query on the header rows joined here.
                // A change to one copy has to be made to the other, or the two parts of the report
                // will use different date rules.
                if (vIsEnterdate == true)
                {
                    if (vOption == "E")
                    {
                        sbQuery.AppendLine(string.Format(" and trunc(TBLCDSLCLUPDATED.dupdatedon)  >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        sbQuery.AppendLine(string.Format(" and trunc(TBLCDSLCLUPDATED.dupdatedon) <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                    }
                    if (vOption == "P")
                    {
                        sbQuery.AppendLine(string.Format(" and trunc(TBLCDSLCLUPDATED.duploadedon)  >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                        sbQuery.AppendLine(string.Format(" and trunc(TBLCDSLCLUPDATED.duploadedon) <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                    }

                }
                // Same pending-period rule as in clientrecord, applied to each header row before
                // grouping.
                if (vIsPeriod == true)
                {
                    /*pending clients based on period wise*/
                    sbQuery.AppendLine(string.Format("and (to_date('{0}', 'dd/MM/yyyy') - trunc(TBLCDSLCLUPDATED.duploadedon) > {1})  ", vPeriodDate.ToString("dd/MM/yyyy"), vPeriodno));
                }


                // Both the incorporation and birth dates are grouped so that the DECODE building
                // ddob may be selected. Entries that agree on client, description, new value and
                // old value merge into one row; a difference in any grouped column keeps them
                // apart.
                sbQuery.AppendLine("      group by                                                                                      ");
                sbQuery.AppendLine("       TBLCDSLCLMODIFYREPORT.cclientboid,                                                               ");
                sbQuery.AppendLine("       TBLCDSLCLMAST.cclientname,                                                                       ");
                sbQuery.AppendLine("       TBLCDSLCLMAST.cbranchcode,                                                                       ");
                sbQuery.AppendLine("       TBLCDSLCLMAST.cfamilycode,                                                                       ");
                sbQuery.AppendLine("       TBLCDSLCLDETAILS.ddateofincorporation,                                                           ");
                sbQuery.AppendLine("       TBLCDSLCLDETAILS.ddateofbirth,                                                                   ");
                sbQuery.AppendLine("       tblcdslbrmast.cbranchname,                                                                       ");
                sbQuery.AppendLine("       TBLCDSLFAMILY.cfamilyname,                                                                       ");
                sbQuery.AppendLine("         TBLCDSLCLMODIFYREPORT.cdescription  ,                                                          ");
                sbQuery.AppendLine("         TBLCDSLCLMODIFYREPORT.cnewvalue  ,                                                             ");
                sbQuery.AppendLine("         TBLCDSLCLMODIFYREPORT.coldvalue  ,                                                             ");
                sbQuery.AppendLine("         TBLCDSLCLMAST.cldclientcode ,                                                                  ");
                sbQuery.AppendLine("         TBLCDSLCLDETAILS.citpannumber,                                                                 ");
                sbQuery.AppendLine("         TBLCDSLCLDETAILS.daccountopeningdate                                                           ");

                #endregion
                // Applies to the whole UNION and uses positions: column 1 is the edit transaction
                // number and column 8 is the upload date. Adding or moving columns in any branch
                // changes what these positions refer to.
                sbQuery.AppendLine("  order by 1,8 ");

                // Set before execution. A caller that reads lcErrorMessage after a successful call
                // receives "OK" immediately followed by the full SQL text.
                lcErrorMessage = "OK" + sbQuery.ToString();
                // ExecuteDataTable runs the finished statement, and its result table is returned
                // unchanged.
                return ExecuteDataTable(sbQuery.ToString());
            }
            catch (Exception ex)
            {
                // lcErrorMessage is a ref parameter, so this text reaches the caller's variable
                // even though the exception is thrown again below. It holds the stack trace, not
                // the exception message.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                // lbReturnError defaults to false. Only when it is true is the query built so far
                // added after a line break.
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + sbQuery.ToString();
                }
                // A bare throw passes the original exception on with its stack intact. Callers
                // therefore get both the exception and the filled-in message.
                throw;
            }
        }

    }//end class

}
