/*
 * Builds and runs Oracle-style SQL for three reports and returns each result as a DataTable. The
 * first is a register of demat, destat, remat and restat requests over a date range, with optional
 * branch, family, client and branch-login filters. The second loads the stored file and signature
 * images of one imported digital file. The third lists digital files imported in a date range,
 * grouped by file type. Each method assembles its query in a StringBuilder and passes it to
 * ExecuteDataTable. On an exception it writes the stack trace, and optionally the query text, into
 * the ref error string and then rethrows.
 */
using System;
using System.Data;
using System.Text;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {

        /// <summary>
        /// Turns a user-typed list of client ids into a SQL IN list. Quoted items may hold commas
        /// and doubled quotes, and unquoted items are trimmed. Every item is passed through
        /// EscapeSqlLiteral and re-quoted. For example, ('A','B''C', D ) yields three items: A, B'C
        /// and D. Each is escaped, wrapped in single quotes and joined with commas inside
        /// parentheses. The value must not be null, because Trim is called on it at once; the only
        /// call here first checks IsNullOrWhiteSpace.
        /// </summary>
        private static string BuildQuotedInList(string value)
        {
            // One outer pair of parentheses is removed only when both ends are present. With input
            // like (A,B the opening parenthesis stays and becomes part of the first unquoted item.
            string lcList = value.Trim();
            if (lcList.StartsWith("(") && lcList.EndsWith(")"))
            {
                lcList = lcList.Substring(1, lcList.Length - 2);
            }
            StringBuilder lcResult = new StringBuilder();
            int i = 0;
            // Each pass either skips one separator character or consumes one whole item, so i only
            // moves forward and the loop ends.
            while (i < lcList.Length)
            {
                char c = lcList[i];
                // Blank space and commas between items are skipped, so A,,B or a trailing comma
                // gives no empty item.
                if (char.IsWhiteSpace(c) || c == ',')
                {
                    i++;
                    continue;
                }
                StringBuilder lcItem = new StringBuilder();
                // Quoted item: a doubled quote inside stands for one literal quote, and the next
                // lone quote ends the item. If the closing quote is missing, the item runs to the
                // end of the string. Any characters after the closing quote and before the next
                // comma start a new item.
                if (c == '\'')
                {
                    i++;
                    while (i < lcList.Length)
                    {
                        if (lcList[i] == '\'')
                        {
                            if (i + 1 < lcList.Length && lcList[i + 1] == '\'')
                            {
                                lcItem.Append('\'');
                                i += 2;
                                continue;
                            }
                            i++;
                            break;
                        }
                        lcItem.Append(lcList[i++]);
                    }
                }
                else
                {
                    // Unquoted item: everything up to the next comma, inner spaces included. Only
                    // leading and trailing white space is dropped by the Trim below.
                    while (i < lcList.Length && lcList[i] != ',')
                    {
                        lcItem.Append(lcList[i++]);
                    }
                    lcItem = new StringBuilder(lcItem.ToString().Trim());
                }
                // A comma is written only between items, so the list never starts or ends with
                // one.
                if (lcResult.Length > 0)
                {
                    lcResult.Append(',');
                }
                lcResult.Append('\'').Append(EscapeSqlLiteral(lcItem.ToString())).Append('\'');
            }
            // When no item was found, (null) is returned so the IN clause stays valid SQL. An IN
            // test against null matches no rows, so the report comes back empty rather than
            // failing.
            return lcResult.Length == 0 ? "(null)" : "(" + lcResult.ToString() + ")";
        }

        /// <summary>
        /// Returns one register row per request for the request kind named by lcOption: DEMAT,
        /// DESTAT, REMAT or RESTAT, matched exactly and case-sensitively. Each branch aliases its
        /// columns to the DEMAT names, so callers read the same column set whatever the option.
        /// vCode, vAlpha and vNone switch on the client-code range, the client-name range and the
        /// explicit client list. vSetupDate picks which date column the from/to window applies to.
        /// When lbReturnError is true, the SQL text is also written into lcErrorMessage.
        /// </summary>
        public DataTable GetDataForDematDestatReg(
            long vFirmnumber,
            string lcOption,
            DateTime vFromdate,
            DateTime vTodate,
            bool vCode,
            string vFromClientCode,
            string vToClientCode,
            bool vAlpha,
            string vFromClientName,
            string vToClientName,
            bool vNone,
            string vUdsclient,
            string vBranchcode,
            string vFamilyFrom,
            string vFamilyTo,
            bool vSetupDate,
            bool vAcceptAmtCreteria, bool vRejectAmtCreteria, bool vPendingAmtCreteria, bool vIsBranchlogin, 
            string vUsername, string vFinancialyear,
            ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcCommand = null;
            string lcSqlCommand = string.Empty;
            string lcCriteria = string.Empty;
            try
            {
                
                lcCommand = new StringBuilder();

                // The shared filters are collected first and appended after the option-specific
                // WHERE clause. Each one starts with and, and each refers to TBLCDSLCLMAST, which
                // every option puts in its FROM list.
                if (!string.IsNullOrWhiteSpace(vBranchcode))
                {
                    lcCriteria += string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", EscapeSqlLiteral(vBranchcode));
                }

                // The family range is applied only when both bounds are non-blank, and both bounds
                // are inclusive. Values are compared as strings, so the order follows the
                // database's string ordering, not numeric order.
                if (!string.IsNullOrWhiteSpace(vFamilyFrom) && !string.IsNullOrWhiteSpace(vFamilyTo))
                {
                    lcCriteria += string.Format(" and ( TBLCDSLCLMAST.cfamilycode >= '{0}' ", EscapeSqlLiteral(vFamilyFrom));
                    lcCriteria += string.Format(" and TBLCDSLCLMAST.cfamilycode <= '{0}' ) ", EscapeSqlLiteral(vFamilyTo));
                }
                // The client-code range needs the vCode switch as well as both bounds. With only
                // one bound given, no code filter is added at all.
                if (!string.IsNullOrWhiteSpace(vFromClientCode) && !string.IsNullOrWhiteSpace(vToClientCode) && vCode)
                {
                    lcCriteria += string.Format(" and ( TBLCDSLCLMAST.cclientboid >= '{0}' ", EscapeSqlLiteral(vFromClientCode));
                    lcCriteria += string.Format(" and TBLCDSLCLMAST.cclientboid <= '{0}' ) ", EscapeSqlLiteral(vToClientCode));

                }
                // The client-name range works like the code range but is switched on by vAlpha;
                // the names are compared as strings.
                if (!string.IsNullOrWhiteSpace(vFromClientName) && !string.IsNullOrWhiteSpace(vToClientName) && vAlpha)
                {
                    lcCriteria += string.Format(" and ( TBLCDSLCLMAST.cclientname >= '{0}' ", EscapeSqlLiteral(vFromClientName));
                    lcCriteria += string.Format(" and TBLCDSLCLMAST.cclientname <= '{0}' ) ", EscapeSqlLiteral(vToClientName));
                }
                // The explicit client list is used only when vNone is set. It goes through
                // BuildQuotedInList, so the text can be a plain comma list or a parenthesised list
                // of quoted ids.
                if (!string.IsNullOrWhiteSpace(vUdsclient) && vNone)
                {
                    lcCriteria += string.Format(" and  TBLCDSLCLMAST.cclientboid in {0} ", BuildQuotedInList(vUdsclient));
                }
                // Branch-login users see only the branches assigned to their operator for the
                // given financial year, plus sub-branches marked Callowdplogin='Y'. The
                // parenthesis opened here is closed at the end of the union on the next line.
                if (vIsBranchlogin == true)
                {
                    lcCriteria += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), vFirmnumber, EscapeSqlLiteral(vUsername));
                    lcCriteria += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlLiteral(vUsername));
                }



                // DEMAT first defines tblphysh: distinct physical-share rows that match a demat
                // request on client, firm, DRF number, ISIN and request number, and fall inside
                // the same firm and date window. This CTE supplies the receipt date, maker and
                // checker.
                if (lcOption == "DEMAT")
                {

                    lcCommand.AppendLine("  with tblphysh as (select distinct tblcdslphyshare.ddateofreceipt,tblcdslphyshare.cclientboid,tblcdslphyshare.nfirmnumber,tblcdslphyshare.cdrfnumber,tblcdslphyshare.Cisincode, ");
                    lcCommand.AppendLine(" tblcdslphyshare.ndrnnumber,tblcdslphyshare.cmaker,tblcdslphyshare.cchecker from tblcdslphyshare where exists (select 'x' from TBLCDSLPHYSICALTODEMAT where TBLCDSLPHYSICALTODEMAT.cclientboid = tblcdslphyshare.cclientboid ");
                   
                    lcCommand.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = tblcdslphyshare.nfirmnumber ");
                    lcCommand.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cdrfnumber = tblcdslphyshare.cdrfnumber ");
                    lcCommand.AppendLine(" and TBLCDSLPHYSICALTODEMAT.Cisincode = tblcdslphyshare.Cisincode  ");
                    lcCommand.AppendLine(" and TBLCDSLPHYSICALTODEMAT.Ndematrequestnumber= tblcdslphyshare.ndrnnumber  ");
                    lcCommand.AppendLine(string.Format(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", vFirmnumber));

                    // The window text here also closes the date group, the exists subquery and the
                    // WITH definition, which is why it ends with three closing parentheses. The
                    // main query repeats the same vSetupDate choice so the CTE and the outer rows
                    // use one window.
                    if (vSetupDate == true)
                    {
                        lcCommand.AppendLine(string.Format(" and (TBLCDSLPHYSICALTODEMAT.DDRNSETUPDATE >= to_date('{0}','dd/mm/yyyy') And  TBLCDSLPHYSICALTODEMAT.DDRNSETUPDATE <= to_date('{1}','dd/mm/yyyy') ))) ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                    }
                    else
                    {
                        lcCommand.AppendLine(string.Format(" and (TBLCDSLPHYSICALTODEMAT.DCLOSEDATE >= to_date('{0}','dd/mm/yyyy') And  TBLCDSLPHYSICALTODEMAT.DCLOSEDATE <= to_date('{1}','dd/mm/yyyy') ))) ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                    }
                   
                    // Start of the main DEMAT select, which follows straight after the WITH
                    // clause.
                    lcCommand.AppendLine(" Select TBLCDSLPHYSICALTODEMAT.Ndematreqqty,TBLCDSLPHYSICALTODEMAT.Ndematacceptedqty,  ");

                    lcCommand.AppendLine(" TBLCDSLPHYSICALTODEMAT.Ndematrejectedqty,TBLCDSLPHYSICALTODEMAT.Ndematrequestnumber,  ");

                    lcCommand.AppendLine(" TBLCDSLPHYSICALTODEMAT.Cdrfnumber,TBLCDSLPHYSICALTODEMAT.Ddrnsetupdate,TBLCDSLPHYSICALTODEMAT.Dclosedate,TBLCDSLPHYSICALTODEMAT.Cisincode,  ");

                    // Pending quantity is requested minus accepted plus rejected, with nulls
                    // counted as zero. For example, 100 requested, 60 accepted and 15 rejected
                    // gives 25 pending.
                    lcCommand.AppendLine(" (nvl(TBLCDSLPHYSICALTODEMAT.NDEMATREQQTY,0)-(nvl(TBLCDSLPHYSICALTODEMAT.NDEMATACCEPTEDQTY,0)+nvl(TBLCDSLPHYSICALTODEMAT.NDEMATREJECTEDQTY,0))) as npendqty,  ");
                    
                    // The 'No Error' rejection text comes back as null, so only real rejection
                    // reasons appear in CREJECTIONREASON.
                    lcCommand.AppendLine("  case when  trim(TBLCDSLPHYTODEMATREJCODE.cRejectionReason)   = 'No Error' THEN null ELSE trim(TBLCDSLPHYTODEMATREJCODE.cRejectionReason)  end as CREJECTIONREASON,  ");
                    lcCommand.AppendLine("  TBLCDSLCLMAST.cClientboid,  ");
                    lcCommand.AppendLine("  TBLCDSLCLMAST.cClientname,    ");
                    lcCommand.AppendLine("  TBLCDSLCLMAST.cClientstatus,  ");
                    lcCommand.AppendLine("  TBLCDSLISIN.CISINSHORTNAME,   ");
                    lcCommand.AppendLine("  TBLCDSLCLMAST.nfirmnumber, tblphysh.ddateofreceipt, tblphysh.cmaker,tblphysh.cchecker,TBLCDSLPHYSICALTODEMAT.Nrtaid,tblcdslrtamast.crtafirstname    ");

                    // Comma joins with (+) mark the optional side as an outer join. The
                    // rejection-code join has no (+), so each DEMAT row needs a matching
                    // rejection-code row to appear.
                    lcCommand.AppendLine(" From TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLPHYSICALTODEMAT, TBLCDSLPHYTODEMATREJCODE ,tblphysh,tblcdslrtamast ");

                    lcCommand.AppendLine(" WHERE TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                    lcCommand.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                    // The five tblphysh conditions are all outer-joined, so a request with no
                    // physical-share row still appears, with a null receipt date, maker and
                    // checker.
                    lcCommand.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cclientboid = tblphysh.cclientboid(+)  ");
                    lcCommand.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = tblphysh.nfirmnumber(+)  ");
                    lcCommand.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cdrfnumber = tblphysh.cdrfnumber(+)  ");
                    lcCommand.AppendLine(" and TBLCDSLPHYSICALTODEMAT.Cisincode = tblphysh.Cisincode(+)  ");
                    lcCommand.AppendLine(" and TBLCDSLPHYSICALTODEMAT.Ndematrequestnumber= tblphysh.ndrnnumber(+)  ");
                    lcCommand.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nRejectioncode =  TBLCDSLPHYTODEMATREJCODE.nRejectioncode                 ");
                    lcCommand.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+)     ");
                    lcCommand.AppendLine(" and TBLCDSLPHYSICALTODEMAT.NRTAID = tblcdslrtamast.nrtaid(+)  ");
                    // The firm filter is repeated here because the CTE's own firm filter only
                    // limits tblphysh, not the request rows.
                    lcCommand.AppendLine(string.Format(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", vFirmnumber));

                    if (vSetupDate == true)
                    {
                        lcCommand.AppendLine(string.Format(" and (TBLCDSLPHYSICALTODEMAT.DDRNSETUPDATE >= to_date('{0}','dd/mm/yyyy') And  TBLCDSLPHYSICALTODEMAT.DDRNSETUPDATE <= to_date('{1}','dd/mm/yyyy') ) ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                    }
                    else
                    {
                        lcCommand.AppendLine(string.Format(" and (TBLCDSLPHYSICALTODEMAT.DCLOSEDATE >= to_date('{0}','dd/mm/yyyy') And  TBLCDSLPHYSICALTODEMAT.DCLOSEDATE <= to_date('{1}','dd/mm/yyyy') ) ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                    }
                    // The accepted, rejected and pending switches are each ANDed in. Setting two
                    // of them returns only rows that meet both.
                    if (vAcceptAmtCreteria == true)
                    {
                        lcCommand.AppendLine(" and  TBLCDSLPHYSICALTODEMAT.ndematacceptedqty>0 ");

                    }

                    if (vRejectAmtCreteria == true)
                    {
                        lcCommand.AppendLine(" and TBLCDSLPHYSICALTODEMAT.ndematrejectedqty>0 ");

                    }
                    if (vPendingAmtCreteria == true)
                    {
                        // Same formula as npendqty, so this keeps exactly the rows whose pending
                        // column is above zero.
                        lcCommand.AppendLine(" and nvl(TBLCDSLPHYSICALTODEMAT.NDEMATREQQTY,0)-(nvl(TBLCDSLPHYSICALTODEMAT.ndematacceptedqty,0)+nvl(TBLCDSLPHYSICALTODEMAT.ndematrejectedqty,0))>0 ");

                    }
                  

                }

                // DESTAT joins the request header to its detail rows on DRF number and firm,
                // giving one output row per detail row. Maker and checker are returned as single
                // spaces.
                if (lcOption == "DESTAT")
                {


                    // Detail quantity and DRN number are aliased to the DEMAT column names so the
                    // result has the same shape.
                    lcCommand.AppendLine(" Select TBLCDSLPHYSICALTODESTATDET.nquantity as  Ndematreqqty, ");
                    lcCommand.AppendLine("  TBLCDSLPHYSICALTODESTATDET.Ndematacceptedqty,                  ");
                    lcCommand.AppendLine("  TBLCDSLPHYSICALTODESTATDET.Ndematrejectedqty,                   ");
                    lcCommand.AppendLine("  TBLCDSLPHYSICALTODESTATDET.ndrnnumber as Ndematrequestnumber,   ");
                    lcCommand.AppendLine("  TBLCDSLPHYSICALTODESTAT.cdrfnumber as Cdrfnumber,               ");
                    // The header entry date is returned as the setup date, and the setup-date
                    // filter below uses the same column.
                    lcCommand.AppendLine("  TBLCDSLPHYSICALTODESTAT.dentrydate as Ddrnsetupdate,            ");
                    lcCommand.AppendLine("  TBLCDSLPHYSICALTODESTATDET.dclosedate as Dclosedate,            ");
                    lcCommand.AppendLine("  TBLCDSLPHYSICALTODESTATDET.Cisincode,                           ");
                    lcCommand.AppendLine("  (nvl(TBLCDSLPHYSICALTODESTATDET.nquantity, 0) -                 ");
                    lcCommand.AppendLine("  (nvl(TBLCDSLPHYSICALTODESTATDET.NDEMATACCEPTEDQTY, 0) +         ");
                    lcCommand.AppendLine("  nvl(TBLCDSLPHYSICALTODESTATDET.NDEMATREJECTEDQTY, 0))) as npendqty, ");
                    lcCommand.AppendLine("  case                                                        ");
                    lcCommand.AppendLine("    when trim(TBLCDSLPHYTODEMATREJCODE.cRejectionReason) = 'No Error' THEN ");
                    lcCommand.AppendLine("     null                                                      ");
                    lcCommand.AppendLine("    ELSE                                                       ");
                    lcCommand.AppendLine("     trim(TBLCDSLPHYTODEMATREJCODE.cRejectionReason)           ");
                    lcCommand.AppendLine("  end as CREJECTIONREASON,                                     ");
                    lcCommand.AppendLine("  TBLCDSLCLMAST.cClientboid,                                       ");
                    lcCommand.AppendLine("  TBLCDSLCLMAST.cClientname,                                       ");
                    lcCommand.AppendLine("  TBLCDSLCLMAST.cClientstatus,                                     ");
                    lcCommand.AppendLine("  TBLCDSLISIN.CISINSHORTNAME,                                      ");
                    lcCommand.AppendLine("  TBLCDSLCLMAST.nfirmnumber,TBLCDSLPHYSICALTODESTAT.Ddateofreceipt,' ' as cmaker,' ' as cchecker,TBLCDSLPHYSICALTODESTATDET.Nrtaid,tblcdslrtamast.crtafirstname  ");
                    lcCommand.AppendLine("  From TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLPHYSICALTODESTATDET,TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYTODEMATREJCODE ,tblcdslrtamast");
                    lcCommand.AppendLine("  WHERE TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid            ");
                    lcCommand.AppendLine("  and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber             ");
                    lcCommand.AppendLine("  and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber  ");
                    lcCommand.AppendLine("  and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber ");
                    // Unlike DEMAT, the rejection-code join is outer here, so detail rows with no
                    // matching code are kept, with a null reason.
                    lcCommand.AppendLine("  and TBLCDSLPHYSICALTODESTATDET.nRejectioncode =                             ");
                    lcCommand.AppendLine("      TBLCDSLPHYTODEMATREJCODE.nRejectioncode(+)                             ");
                    lcCommand.AppendLine("  and TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode(+)             ");
                    lcCommand.AppendLine("  and TBLCDSLPHYSICALTODESTATDET.Nrtaid = tblcdslrtamast.Nrtaid(+)             ");
                    // AppendFormat adds no line break here. The next fragment starts with a space,
                    // which keeps the SQL words apart.
                    lcCommand.AppendFormat("  and TBLCDSLPHYSICALTODESTAT.nfirmnumber =  {0} ", vFirmnumber);

                    // For DESTAT the setup-date window is on the header entry date, and the
                    // close-date window is on each detail row's close date.
                    if (vSetupDate == true)
                    {
                        lcCommand.AppendLine(string.Format(" and (TBLCDSLPHYSICALTODESTAT.dentrydate >= to_date('{0}','dd/mm/yyyy') And  TBLCDSLPHYSICALTODESTAT.dentrydate <= to_date('{1}','dd/mm/yyyy') ) ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                    }
                    else
                    {
                        lcCommand.AppendLine(string.Format(" and (TBLCDSLPHYSICALTODESTATDET.dclosedate >= to_date('{0}','dd/mm/yyyy') And  TBLCDSLPHYSICALTODESTATDET.dclosedate <= to_date('{1}','dd/mm/yyyy') ) ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                    }

                    // Accepted, rejected and pending filters are ANDed, as in the DEMAT branch.
                    if (vAcceptAmtCreteria == true)
                    {
                        lcCommand.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.Ndematacceptedqty>0 ");

                    }

                    if (vRejectAmtCreteria == true)
                    {
                        lcCommand.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.Ndematrejectedqty>0 ");

                    }
                    if (vPendingAmtCreteria == true)
                    {
                        // The pending test uses the detail quantity, accepted and rejected
                        // columns, which are the same columns behind npendqty.
                        lcCommand.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.nquantity-(TBLCDSLPHYSICALTODESTATDET.Ndematacceptedqty+TBLCDSLPHYSICALTODESTATDET.Ndematrejectedqty)>0 ");

                    }


                }
                // REMAT reads a single request table. Its RRN and RRF numbers are aliased to the
                // demat request and DRF column names, and its rejection remark fills
                // CREJECTIONREASON.
                if (lcOption == "REMAT")
                {


                    lcCommand.AppendLine(" Select TBLCDSLREMAT.nquantity as  Ndematreqqty, ");
                    lcCommand.AppendLine("  TBLCDSLREMAT.Ndematacceptedqty,                  ");
                    lcCommand.AppendLine("  TBLCDSLREMAT.Ndematrejectedqty,                   ");
                    lcCommand.AppendLine("  TBLCDSLREMAT.NRRNNUMBER as Ndematrequestnumber,   ");
                    lcCommand.AppendLine("  TBLCDSLREMAT.CRRFNUMBER as Cdrfnumber,               ");
                    lcCommand.AppendLine("  TBLCDSLREMAT.dentrydate as Ddrnsetupdate,            ");
                    lcCommand.AppendLine("  TBLCDSLREMAT.dclosedate as Dclosedate,            ");
                    lcCommand.AppendLine("  TBLCDSLREMAT.Cisincode,                           ");
                    lcCommand.AppendLine("  (nvl(TBLCDSLREMAT.nquantity, 0) -                 ");
                    lcCommand.AppendLine("  (nvl(TBLCDSLREMAT.NDEMATACCEPTEDQTY, 0) +         ");
                    lcCommand.AppendLine("  nvl(TBLCDSLREMAT.NDEMATREJECTEDQTY, 0))) as npendqty, ");
                    // The remark is trimmed but kept as is; there is no 'No Error' mapping in this
                    // branch.
                    lcCommand.AppendLine("  trim(TBLCDSLREMAT.CREJREMARK)   as CREJECTIONREASON,          ");
                    lcCommand.AppendLine("  TBLCDSLCLMAST.cClientboid,                                       ");
                    lcCommand.AppendLine("  TBLCDSLCLMAST.cClientname,                                       ");
                    lcCommand.AppendLine("  TBLCDSLCLMAST.cClientstatus,                                     ");
                    lcCommand.AppendLine("  TBLCDSLISIN.CISINSHORTNAME,                                      ");
                    lcCommand.AppendLine("  TBLCDSLCLMAST.nfirmnumber,TBLCDSLREMAT.Ddateofreceipt ,TBLCDSLREMAT.cmaker,TBLCDSLREMAT.cchecker,TBLCDSLREMAT.Nrtaid,tblcdslrtamast.crtafirstname    ");
                    lcCommand.AppendLine("  From TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLREMAT,tblcdslrtamast ");
                    lcCommand.AppendLine("  WHERE TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid            ");
                    lcCommand.AppendLine("  and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber             ");
                    lcCommand.AppendLine("  and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode(+)             ");
                    lcCommand.AppendLine("  and TBLCDSLREMAT.nrtaid = tblcdslrtamast.nrtaid(+)             ");
                    // As in DESTAT, no line break is added here; the date condition that follows
                    // starts with a space.
                    lcCommand.AppendFormat("  and TBLCDSLREMAT.nfirmnumber =  {0} ", vFirmnumber);

                    // The setup-date window is on the entry date, and the close-date window on the
                    // close date.
                    if (vSetupDate == true)
                    {
                        lcCommand.AppendLine(string.Format(" and (TBLCDSLREMAT.dentrydate >= to_date('{0}','dd/mm/yyyy') And  TBLCDSLREMAT.dentrydate <= to_date('{1}','dd/mm/yyyy') ) ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                    }
                    else
                    {
                        lcCommand.AppendLine(string.Format(" and (TBLCDSLREMAT.dclosedate >= to_date('{0}','dd/mm/yyyy') And  TBLCDSLREMAT.dclosedate <= to_date('{1}','dd/mm/yyyy') ) ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                    }

                    if (vAcceptAmtCreteria == true)
                    {
                        lcCommand.AppendLine(" and TBLCDSLREMAT.Ndematacceptedqty>0 ");

                    }

                    if (vRejectAmtCreteria == true)
                    {
                        lcCommand.AppendLine(" and TBLCDSLREMAT.Ndematrejectedqty>0 ");

                    }
                    if (vPendingAmtCreteria == true)
                    {
                        lcCommand.AppendLine(" and TBLCDSLREMAT.nquantity-(TBLCDSLREMAT.Ndematacceptedqty+TBLCDSLREMAT.Ndematrejectedqty)>0 ");

                    }


                }
                // RESTAT fixes accepted, rejected and pending at zero and reports the entry date
                // as both setup and close date. Because of this, the quantity switches are not
                // applied in this branch. The RTA id comes from the ISIN master, not from the
                // request row.
                if (lcOption == "RESTAT")
                {


                    lcCommand.AppendLine(" Select TBLCDSLRESTAT.nquantity as  Ndematreqqty, ");
                    lcCommand.AppendLine("  0 as Ndematacceptedqty,                  ");
                    lcCommand.AppendLine("  0 as Ndematrejectedqty,                   ");
                    lcCommand.AppendLine("  TBLCDSLRESTAT.NRRNNUMBER as Ndematrequestnumber,   ");
                    lcCommand.AppendLine("  TBLCDSLRESTAT.CMFRRFNUMBER as Cdrfnumber,               ");
                    lcCommand.AppendLine("  TBLCDSLRESTAT.dentrydate as Ddrnsetupdate,            ");
                    lcCommand.AppendLine("  TBLCDSLRESTAT.dentrydate as Dclosedate,            ");
                    lcCommand.AppendLine("  TBLCDSLRESTAT.Cisincode,                           ");
                    // An extra column that only RESTAT returns. 'A' shows as All, and any other
                    // value, null included, shows as Partial, because a null fails the equality
                    // test.
                    lcCommand.AppendLine("  case when CALLQTYFLAG='A' then 'All' else 'Partial' end as CALLQTYFLAG,");
                    lcCommand.AppendLine("  0 as npendqty,                 ");
                    lcCommand.AppendLine("  trim(TBLCDSLRESTAT.CREMARKS)   as CREJECTIONREASON,          ");
                    lcCommand.AppendLine("  TBLCDSLCLMAST.cClientboid,                                       ");
                    lcCommand.AppendLine("  TBLCDSLCLMAST.cClientname,                                       ");
                    lcCommand.AppendLine("  TBLCDSLCLMAST.cClientstatus,                                     ");
                    lcCommand.AppendLine("  TBLCDSLISIN.CISINSHORTNAME,                                      ");
                    // Maker and checker are blank, as in DESTAT, so every option returns these two
                    // columns.
                    lcCommand.AppendLine("  TBLCDSLCLMAST.nfirmnumber , TBLCDSLRESTAT.Ddateofreceipt,' ' as cmaker,' '  as cchecker,TBLCDSLISIN.Nrtaid,tblcdslrtamast.crtafirstname  ");
                    lcCommand.AppendLine("  From TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLRESTAT,tblcdslrtamast  ");
                    lcCommand.AppendLine("  WHERE TBLCDSLRESTAT.cclientboid = TBLCDSLCLMAST.cclientboid            ");
                    lcCommand.AppendLine("  and TBLCDSLRESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber             ");
                    lcCommand.AppendLine("  and TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode(+)             ");
                    lcCommand.AppendLine("  and TBLCDSLISIN.nrtaid = tblcdslrtamast.nrtaid(+)             ");
                    lcCommand.AppendFormat("  and TBLCDSLRESTAT.nfirmnumber =  {0} ", vFirmnumber);

                    // The restat window is on dentrydate, the same column used for both setup and
                    // close date above.
                    if (vSetupDate == true)
                    {
                        lcCommand.AppendLine(string.Format(" and (TBLCDSLRESTAT.dentrydate >= to_date('{0}','dd/mm/yyyy') And  TBLCDSLRESTAT.dentrydate <= to_date('{1}','dd/mm/yyyy') ) ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                    }
                    else
                    {
                        lcCommand.AppendLine(string.Format(" and (TBLCDSLRESTAT.dentrydate >= to_date('{0}','dd/mm/yyyy') And  TBLCDSLRESTAT.dentrydate <= to_date('{1}','dd/mm/yyyy') ) ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                    }
                



                }

                // The shared filters go after the option's own conditions, which is why each one
                // starts with and.
                if (!string.IsNullOrWhiteSpace(lcCriteria))
                {
                    lcCommand.AppendFormat("{0}", lcCriteria);
                }

            

                // Results are sorted by client name, a column that every option selects from
                // TBLCDSLCLMAST.
                lcCommand.AppendLine("  Order by cclientname     ");        

                // OK is set before the query runs. With lbReturnError, the SQL text is appended
                // after OK so callers can log the exact query even on success.
                lcErrorMessage = "OK";

                if (lbReturnError)
                {
                    lcErrorMessage = "OK  " + lcCommand.ToString();

                }

                // The built text goes to ExecuteDataTable, and any exception it throws is handled
                // by the catch below.
                return ExecuteDataTable(lcCommand.ToString());
            }
            catch (Exception ex)
            {
                // Because lcErrorMessage is a ref parameter, the caller sees the stack trace and
                // optional query text even though the exception is rethrown. The message holds the
                // stack trace, not the exception message.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine +
                                     "Query : " + lcCommand.ToString();
                }
                // throw without an argument rethrows the same exception and keeps its original
                // stack trace.
                throw;
            }
        }


        /// <summary>
        /// Loads the stored file image and signature image of one imported digital file. The file
        /// is identified by firm, import day, numeric file type and import file name.
        /// lcErrorMessage is written only on failure; on success it keeps whatever the caller
        /// passed in.
        /// </summary>
        public DataTable GetCertificateImageData(

            long vfirmnumber,
            DateTime vdImportDate,
            int vFiletype,
            string vFilename,
            ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcCommand = new StringBuilder();

            string lcSqlCommand = string.Empty;
            string lcPKColumnValue = string.Empty;
            try
            {

                lcCommand.AppendLine("Select pFileImage,pSignImage from TBLCDSLDIGIFILES ");
                lcCommand.AppendLine(string.Format(" where nfirmnumber={0} ", vfirmnumber));
                // The import date is matched to the day, written as day, month and four-digit year
                // to fit the dd/mm/yyyy mask of to_date.
                lcCommand.AppendLine(string.Format(" And dImportDate=to_date('{0}','dd/mm/yyyy') ", vdImportDate.ToString("dd/MM/yyyy")));
                lcCommand.AppendLine(string.Format(" And nFileType={0} ", vFiletype));
                lcCommand.AppendLine(string.Format(" And cImportfilename='{0}' ", EscapeSqlLiteral(vFilename)));
                return ExecuteDataTable(lcCommand.ToString());
            }
            catch (Exception ex)
            {
                // As in the register method, the stack trace goes into the ref message, the query
                // is added when lbReturnError is set, and the exception is rethrown.
                lcErrorMessage = "Error : " +  ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine +
                                     "Query : " + lcCommand.ToString();
                }
                throw;
            }
        }



        /// <summary>
        /// Lists digital files imported in an inclusive date range for one firm, with a readable
        /// type label and the parameter table's certificate column. vFiletype picks a group of
        /// related file-type codes. Unlike GetCertificateImageData, this method sets lcErrorMessage
        /// to OK before running the query.
        /// </summary>
        public DataTable GetDataForDigitalSTATUS(long vFirmnumber,int vFiletype,
            DateTime vFromdate, DateTime vTodate,
           ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcCommand = new StringBuilder();
            string lcCriteria = string.Empty;
            string lcSqlCommand = string.Empty;
            string lcPKColumnValue = string.Empty;
            try
            {

                // Each recognised code expands to its group: 3 gives 3 and 6, 5 gives 5 and 11, 4
                // gives 4 and 8, and 10 gives 10, 9 and 7. Any other value leaves lcCriteria
                // empty, so no type filter is added. For example, vFiletype 9 returns files of
                // every type.
                switch (vFiletype)
                {
                    case 3:
                        lcCriteria =  " and nFileType in(3,6) ";
                        break;
                    case 5:

                        lcCriteria = " and nFileType in (5,11) ";
                        break;

                    

                    case 4:
                        lcCriteria = " and  nFileType in (4,8) ";
                        break;

                    case 10:
                        lcCriteria = " and nFileType in(10,9,7) ";
                        break;

                   


                }
                lcCommand.AppendLine(" Select TBLCDSLDIGIFILES.nfirmnumber as nfirmnumber, ");
                lcCommand.AppendLine(" dImportDate as dimportdate, ");
                // The decode labels use the same groups as the switch above. A stored type outside
                // these lists gets a null cfiletype.
                lcCommand.AppendLine(" decode(nFileType,3,'On Market',6,'On Market', ");
                lcCommand.AppendLine("        4,'Interdepository',8,'Interdepository', ");
                lcCommand.AppendLine("        5,'Off Market',11,'Off Market', ");
                lcCommand.AppendLine("        10,'Early Payin',9,'Early Payin',7,'Early Payin') as cfiletype, ");
                lcCommand.AppendLine(" cImportFileName, ");
                lcCommand.AppendLine(" cSignFileName, ");
                lcCommand.AppendLine(" cOperator, ");
                lcCommand.AppendLine(" cimpexpflag, ");
                lcCommand.AppendLine(" nnoofrecords, ");
                lcCommand.AppendLine(" cimpexptime, ");
                lcCommand.AppendLine(" cimpexpstatus, ");
                lcCommand.AppendLine(" nFileType,TBLCDSLPARAMETER.cdigicertificate,TBLCDSLDIGIFILES.pfileimage,TBLCDSLDIGIFILES.psignimage ");
                // Company and parameter rows are inner-joined by firm, so a firm missing from
                // either table returns no files.
                lcCommand.AppendLine("  from TBLCDSLDIGIFILES, TBLCDSLCOMPANY,TBLCDSLPARAMETER ");
                lcCommand.AppendLine(" Where TBLCDSLDIGIFILES.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                lcCommand.AppendLine(" and  TBLCDSLDIGIFILES.nfirmnumber = TBLCDSLPARAMETER.nfirmnumber ");


                // Both import-date bounds are inclusive and use the same day/month/four-digit-year
                // text as the to_date mask.
                lcCommand.AppendLine(string.Format(" And dImportDate >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy")));
                lcCommand.AppendLine(string.Format(" And dImportDate <= to_date('{0}', 'dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy")));
                lcCommand.AppendLine(string.Format(" and TBLCDSLDIGIFILES.nFirmnumber = {0}   ", vFirmnumber));
                // The type filter is added only when the switch matched one of its four codes.
                if (!string.IsNullOrWhiteSpace(lcCriteria ))
                {
                    lcCommand.AppendLine(string.Format("{0}", lcCriteria));
                }
              
           
                // Rows are sorted by import date, using the column's lower-case alias.
                lcCommand.AppendLine(" order by dimportdate ");
               
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcCommand.ToString());
            }
            catch (Exception ex)
            {
                // The same error handling as the other two methods: stack trace, optional query
                // text, then rethrow.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
               
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine +
                                     "Query : " + lcCommand.ToString();
                }
                throw;
            }
        }



    }
}
