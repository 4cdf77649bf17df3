/*
 * Builds Oracle SQL text for three reports over CDSL import/export logs and scanned instruction
 * forms, runs it through the class's ExecuteDataTable and returns the resulting DataTable. Each
 * method puts its argument values straight into the SQL string through a StringBuilder. Each one
 * also reports through the ref lcErrorMessage, which can carry the query text when lbReturnError
 * is true. On failure each method records the stack trace and rethrows. The three methods share no
 * state and need no call order, apart from whatever ExecuteDataTable needs from the base class.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {

        /// <summary>
        ///     This Function is used to fetch CDSL Explorer IMP EXP.
        /// </summary>
        public DataTable GetDataForImportExport(long lnFirmnumber, DateTime vFromdate, DateTime vTodate, string lcImpExpCond, int lnSuccessflag, string coption, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try so the catch block can append whatever query text was built
            // before the failure.
            StringBuilder oSearchQryromTable = null;
            try
            {
                oSearchQryromTable = new StringBuilder();

                // coption only picks the report shape and is never written into either query. Any
                // value other than "NOT", null included, lists the logged import/export runs;
                // "NOT" lists the days on which an expected file has no log record.
                if (coption != "NOT")
                {
                    // dFileFrom falls back to DFILEDATE when DFILEDATEFROM is null. Any CFILETYPE
                    // other than 'I' is labelled 'Export'.
                    oSearchQryromTable.AppendLine("select coption as coption,cfilecode, decode(CFILETYPE, 'I', 'Import', 'Export') as ctype, CFILENAME, CUSERNAME, nvl(DFILEDATEFROM, DFILEDATE) as dFileFrom, ");
                    // Status 'S' and 'W' get their own labels and every other status, null
                    // included, is shown as 'Fail'. The label text is kept as written because
                    // callers may compare against it.
                    oSearchQryromTable.AppendLine("DFILEDATE, CIMPEXPDATE as dIMPEXPDATE, to_char(CIMPEXPDATE,'DAY') as cday, CIMPEXPTIME, NNOOFRECORDS, decode(CIMPEXPSTATUS, 'S', 'Sucessful', 'W', 'Warning', 'Fail') as cstatus ");
                    oSearchQryromTable.AppendLine("from TBLCDSLIMPEXP ");
                    oSearchQryromTable.AppendFormat(" where nfirmnumber = {0} ", lnFirmnumber);

                    if (!string.IsNullOrWhiteSpace(lcImpExpCond))
                    {
                        // lcImpExpCond is copied into the SQL unchanged right after the firm
                        // filter, so it must start with its own connector, for example " and
                        // coption = ... ".
                        oSearchQryromTable.AppendFormat(" {0} ", lcImpExpCond);
                    }

                    // A flag of 1 keeps only successful runs and 2 keeps only unsuccessful ones.
                    // Any other value adds no status filter.
                    if (lnSuccessflag == 1)
                    {
                        oSearchQryromTable.AppendLine(" and cimpexpstatus = 'S' ");
                    }
                    if (lnSuccessflag == 2)
                    {
                        oSearchQryromTable.AppendLine(" and cimpexpstatus <> 'S' ");
                    }

                    // Both bounds are formatted from the date part only, so any time of day on
                    // vFromdate or vTodate is ignored and each bound becomes midnight of that day.
                    oSearchQryromTable.AppendFormat(" and (cimpexpdate >= to_date('{0}','dd/mm/yyyy') and cimpexpdate <=to_date('{1}','dd/mm/yyyy') ) ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy"));
                    // Sorting by option, then status, then date keeps each option's failures and
                    // successes grouped together.
                    oSearchQryromTable.AppendLine("order by coption, CIMPEXPSTATUS, cimpexpdate ");
                }
                else
                {
                    // First CTE: one row per calendar day from vFromdate to vTodate inclusive. The
                    // main query crosses these days with every option/file-code/type seen in the
                    // range.
                    oSearchQryromTable.AppendLine(" with tempdaterange as  ");
                    oSearchQryromTable.AppendFormat(" (SELECT  x.dateval   ");
                    oSearchQryromTable.AppendFormat("     FROM  (          ");
                    // Counts back from the To date one day per ROWNUM while ROWNUM stays below the
                    // day gap. For From 1 Jan and To 5 Jan the gap is 4, so ROWNUM 1..3 yields 4,
                    // 3 and 2 Jan.
                    oSearchQryromTable.AppendFormat("           SELECT  (TRUNC(TO_DATE('{0}', 'YYYYMMDD')) - ROWNUM)  dateval ", vTodate.ToString("yyyyMMdd"));
                    oSearchQryromTable.AppendFormat("           FROM  dual CONNECT BY ROWNUM  < (TRUNC(TO_DATE('{0}', 'YYYYMMDD'))-TRUNC(TO_DATE('{1}', 'YYYYMMDD'))) ", vTodate.ToString("yyyyMMdd"), vFromdate.ToString("yyyyMMdd"));
                    // Drops any generated day on or before the From date, so a zero or negative
                    // gap adds no extra day before the range.
                    oSearchQryromTable.AppendFormat("         ) x where x.dateval > TRUNC(TO_DATE('{0}', 'YYYYMMDD'))        ", vFromdate.ToString("yyyyMMdd"));
                    oSearchQryromTable.AppendFormat("   union all                                                          ");
                    // The From date is added on its own because the countdown stops one day after
                    // it.
                    oSearchQryromTable.AppendFormat("   select TRUNC(TO_DATE('{0}', 'YYYYMMDD')) as dateval from dual ", vFromdate.ToString("yyyyMMdd"));
                    // Plain UNION here removes duplicates across the whole set, so when From
                    // equals To that single day appears once.
                    oSearchQryromTable.AppendFormat("    union                                                             ");
                    oSearchQryromTable.AppendFormat("   select TRUNC(TO_DATE('{0}', 'YYYYMMDD')) as dateval from dual ", vTodate.ToString("yyyyMMdd"));
                    oSearchQryromTable.AppendFormat("    order by 1                                                        ");
                    oSearchQryromTable.AppendFormat("         ),                                                           ");
                    oSearchQryromTable.AppendFormat(" tblmain as (                                                         ");
                    // tblmain holds each distinct option, file code and type that has at least one
                    // log record for this firm in the range. Combinations never logged in the
                    // range are not reported as missing.
                    oSearchQryromTable.AppendFormat("        select distinct coption as coption, cfilecode as cfilecode,decode(cFILETYPE, 'I', 'Import', 'Export') as ctype, ");
                    oSearchQryromTable.AppendFormat("        cfiletype               ");
                    oSearchQryromTable.AppendFormat("        from TBLCDSLIMPEXP          ");
                    oSearchQryromTable.AppendFormat("        where nfirmnumber = {0} ", lnFirmnumber);
                    // The same caller condition is applied to tblmain. lnSuccessflag is not
                    // applied in this branch, so a failed run still counts as a record for that
                    // day.
                    if (!string.IsNullOrWhiteSpace(lcImpExpCond))
                    {
                        oSearchQryromTable.AppendFormat(" {0} ", lcImpExpCond);
                    }
                    oSearchQryromTable.AppendFormat(" and (cimpexpdate >= to_date('{0}','dd/mm/yyyy') and cimpexpdate <=to_date('{1}','dd/mm/yyyy') ) ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy"));
                    oSearchQryromTable.AppendFormat("                 order by coption, ctype )                                               ");

                    // The placeholder columns keep the same names and order as the listing branch,
                    // so callers can read either result the same way.
                    oSearchQryromTable.AppendFormat("    select tblmain.coption,tblmain.cfilecode, tblmain.ctype, ' ' as cfilename,           ");
                    oSearchQryromTable.AppendFormat("        ' ' as cusername, null as dfilefrom, null as dfiledate, tempdaterange.dateval as dimpexpdate, to_char(tempdaterange.dateval,'DAY') as cday, ");
                    oSearchQryromTable.AppendFormat("        null as cimpexptime, 0 as nnoofrecords,                    ");
                    oSearchQryromTable.AppendFormat("        'Not Imported' as cstatus                                  ");
                    // The comma join is a cross product: every day paired with every combination.
                    // The NOT EXISTS below keeps only the pairs that have no log record.
                    oSearchQryromTable.AppendFormat("   from tempdaterange,tblmain                                      ");
                    oSearchQryromTable.AppendFormat("  where                                                            ");
                    oSearchQryromTable.AppendFormat("   not exists (select 'x' from TBLCDSLIMPEXP where                     ");
                    // trunc removes the time of day so any run on that calendar day counts as
                    // present.
                    oSearchQryromTable.AppendFormat("      trunc(TBLCDSLIMPEXP.cimpexpdate) =tempdaterange.dateval          ");
                    oSearchQryromTable.AppendFormat("    and  nfirmnumber = {0} ", lnFirmnumber);
                    oSearchQryromTable.AppendFormat("    and tblmain.coption=TBLCDSLIMPEXP.coption                          ");
                    oSearchQryromTable.AppendFormat("    and tblmain.cfilecode=TBLCDSLIMPEXP.cfilecode                      ");
                    // ctype was decoded from cfiletype, so its first letter ('I' or 'E') is
                    // compared with the first character of the raw file type.
                    oSearchQryromTable.AppendFormat("    and substr(tblmain.ctype,1,1)=substr(TBLCDSLIMPEXP.cfiletype,1,1)  ");
                    // This window runs from midnight of the From date to midnight of the To date.
                    oSearchQryromTable.AppendFormat("    and cimpexpdate   between   TRUNC(TO_DATE('{0}', 'YYYYMMDD')) and   ", vFromdate.ToString("yyyyMMdd"));
                    oSearchQryromTable.AppendFormat("         TRUNC(TO_DATE('{0}', 'YYYYMMDD'))) ", vTodate.ToString("yyyyMMdd"));
                    oSearchQryromTable.AppendFormat(" order by  ctype,coption,cfilecode, dimpexpdate  ");
                }

                // "OK" is set before execution, so a failure inside ExecuteDataTable replaces it
                // in the catch block.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    // With lbReturnError the caller also receives the exact SQL that was sent,
                    // which helps with debugging.
                    lcErrorMessage = "OK" + Environment.NewLine + "Query : " + oSearchQryromTable.ToString();
                }
                return ExecuteDataTable(oSearchQryromTable.ToString());
            }
            catch (Exception exe)
            {
                // The message holds only the stack trace, not the exception text. The rethrow
                // means callers get both the exception and this ref message.
                lcErrorMessage = "Error : " + exe.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + oSearchQryromTable.ToString();
                }
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// This method is used to fetch CDSL Import Export Error Details
        /// </summary>
        /// <param name="lnFirmnumber">firm number</param>
        /// <param name="vFromdate">from date</param>
        /// <param name="lcImpExpFile">import export file name</param>
        /// <param name="vCfilecode">file code</param>
        /// <param name="lcErrorMessage">error msg</param>
        /// <param name="lbReturnError">return error or not</param>
        /// <returns></returns>
        public DataTable GetDataForImportExportErrorDet(long lnFirmnumber, DateTime vFromdate, string lcImpExpFile, string vCfilecode, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder oSearchQryromTable = null;
            try
            {
                oSearchQryromTable = new StringBuilder();

                // Returns the error-log entries of one import/export run, identified by firm, day,
                // file code and file name.
                oSearchQryromTable.AppendLine("  select tblcdslimplog.dimpexpdate, tblcdslimplog.cusername, tblcdslimplog.cerrorlog ");
                oSearchQryromTable.AppendLine(" from tblcdslimplog ");
                oSearchQryromTable.AppendFormat(" where nfirmnumber = {0} ", (lnFirmnumber));
                // Matches the whole calendar day of vFromdate, whatever the time stored in
                // dimpexpdate.
                oSearchQryromTable.AppendFormat(" and  trunc(dimpexpdate)  = to_date('{0}','dd/mm/yyyy')", (vFromdate.ToString("dd/MM/yyyy")));
                // A null file code becomes an empty literal. Single quotes are doubled so the
                // value stays inside the Oracle string literal, e.g. AB'C becomes 'AB''C'.
                oSearchQryromTable.AppendFormat(" and  tblcdslimplog.cfilecode ='{0}' ", ((vCfilecode ?? string.Empty).Replace("'", "''")));
                // Both sides are trimmed so padding in the stored name does not block a match.
                // lcImpExpFile must not be null; Trim would throw, and the catch block would
                // record it and rethrow.
                oSearchQryromTable.AppendFormat(" and trim(tblcdslimplog.cfilename) ='{0}' ", (lcImpExpFile.Trim().Replace("'", "''")));
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + Environment.NewLine + "Query : " + oSearchQryromTable.ToString();
                }
                return ExecuteDataTable(oSearchQryromTable.ToString());
            }
            catch (Exception exe)
            {
                lcErrorMessage = "Error : " + exe.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + oSearchQryromTable.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// This method is used to fetch CDSL Instscan Image Data.
        /// </summary>
        /// <param name="vfirmnumber">firm number</param>
        /// <param name="vdFromDate">from date</param>
        /// <param name="vdToDate">to date</param>
        /// <param name="vIsissue">filter on date of issue instead of execution date</param>
        /// <param name="vFiletype">file type</param>
        /// <param name="lcErrorMessage">error msg</param>
        /// <param name="lbReturnError">return error or not</param>
        /// <returns>Instscan Image Data</returns>
        public DataTable GetInstscanImageData(long vfirmnumber, DateTime vdFromDate, DateTime vdToDate, bool vIsissue, int vFiletype, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Created before the try, so the catch block can always read it.
            var oSearchQry = new StringBuilder();
            // Each string collects the date and file-type filters for one instruction source: 1
            // on-market type 3, 2 off-market type 5, 3 inter-depository type 4, 4 on-market type
            // 10. An empty string means that source is left out.
            string lcreqdate1 = string.Empty;
            string lcreqdate2 = string.Empty;
            string lcreqdate3 = string.Empty;
            string lcreqdate4 = string.Empty;
            try
            {
                // vIsissue picks the date column that both bounds test: date of issue when true,
                // execution date when false.
                if (vIsissue == true)
                {
                    // vFiletype 0 turns on all four sources, while 3, 5, 4 or 10 turns on just
                    // one. Any other value leaves all four strings empty, so clmast gets no
                    // select.
                    if (vFiletype == 3 || vFiletype == 0)
                    {
                        lcreqdate1 = lcreqdate1 + string.Format(" and TBLCDSLONMARKET.ddateofissue >= TO_DATE('{0}','dd/mm/yyyy') ", vdFromDate.ToString("dd/MM/yyyy"));
                        lcreqdate1 = lcreqdate1 + string.Format(" and TBLCDSLONMARKET.ddateofissue <= TO_DATE('{0}','dd/mm/yyyy') ", vdToDate.ToString("dd/MM/yyyy"));
                        lcreqdate1 = lcreqdate1 + string.Format(" and TBLCDSLONMARKET.nfiletype = 3 ");
                    }
                    if (vFiletype == 5 || vFiletype == 0)
                    {
                        lcreqdate2 = lcreqdate2 + string.Format(" and TBLCDSLOFFMARKET.ddateofissue >= TO_DATE('{0}','dd/mm/yyyy') ", vdFromDate.ToString("dd/MM/yyyy"));
                        lcreqdate2 = lcreqdate2 + string.Format(" and TBLCDSLOFFMARKET.ddateofissue <= TO_DATE('{0}','dd/mm/yyyy') ", vdToDate.ToString("dd/MM/yyyy"));
                        lcreqdate2 = lcreqdate2 + string.Format(" and TBLCDSLOFFMARKET.nfiletype = 5 ");
                    }
                    if (vFiletype == 4 || vFiletype == 0)
                    {
                        lcreqdate3 = lcreqdate3 + string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue >= TO_DATE('{0}','dd/mm/yyyy') ", vdFromDate.ToString("dd/MM/yyyy"));
                        lcreqdate3 = lcreqdate3 + string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue <= TO_DATE('{0}','dd/mm/yyyy') ", vdToDate.ToString("dd/MM/yyyy"));
                        lcreqdate3 = lcreqdate3 + string.Format(" and TBLCDSLINTERDEPOSITORY.nfiletype = 4 ");
                    }
                    // Type 10 reads the same on-market table as type 3 and is told apart only by
                    // its nfiletype filter.
                    if (vFiletype == 10 || vFiletype == 0)
                    {
                        lcreqdate4 = lcreqdate4 + string.Format(" and TBLCDSLONMARKET.ddateofissue >= TO_DATE('{0}','dd/mm/yyyy') ", vdFromDate.ToString("dd/MM/yyyy"));
                        lcreqdate4 = lcreqdate4 + string.Format(" and TBLCDSLONMARKET.ddateofissue <= TO_DATE('{0}','dd/mm/yyyy') ", vdToDate.ToString("dd/MM/yyyy"));
                        lcreqdate4 = lcreqdate4 + string.Format(" and TBLCDSLONMARKET.nfiletype = 10 ");
                    }
                }
                else
                {
                    // Same four filters as above, but bounded on the execution date.
                    if (vFiletype == 3 || vFiletype == 0)
                    {
                        lcreqdate1 = lcreqdate1 + string.Format(" and TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vdFromDate.ToString("dd/MM/yyyy"));
                        lcreqdate1 = lcreqdate1 + string.Format(" and TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vdToDate.ToString("dd/MM/yyyy"));
                        lcreqdate1 = lcreqdate1 + string.Format(" and TBLCDSLONMARKET.nfiletype = 3 ");
                    }
                    if (vFiletype == 5 || vFiletype == 0)
                    {
                        lcreqdate2 = lcreqdate2 + string.Format(" and TBLCDSLOFFMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vdFromDate.ToString("dd/MM/yyyy"));
                        lcreqdate2 = lcreqdate2 + string.Format(" and TBLCDSLOFFMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vdToDate.ToString("dd/MM/yyyy"));
                        lcreqdate2 = lcreqdate2 + string.Format(" and TBLCDSLOFFMARKET.nfiletype = 5 ");
                    }
                    if (vFiletype == 4 || vFiletype == 0)
                    {
                        lcreqdate3 = lcreqdate3 + string.Format(" and TBLCDSLINTERDEPOSITORY.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vdFromDate.ToString("dd/MM/yyyy"));
                        lcreqdate3 = lcreqdate3 + string.Format(" and TBLCDSLINTERDEPOSITORY.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vdToDate.ToString("dd/MM/yyyy"));
                        lcreqdate3 = lcreqdate3 + string.Format(" and TBLCDSLINTERDEPOSITORY.nfiletype = 4 ");
                    }
                    if (vFiletype == 10 || vFiletype == 0)
                    {
                        lcreqdate4 = lcreqdate4 + string.Format(" and TBLCDSLONMARKET.dexecutiondate >= TO_DATE('{0}','dd/mm/yyyy') ", vdFromDate.ToString("dd/MM/yyyy"));
                        lcreqdate4 = lcreqdate4 + string.Format(" and TBLCDSLONMARKET.dexecutiondate <= TO_DATE('{0}','dd/mm/yyyy') ", vdToDate.ToString("dd/MM/yyyy"));
                        lcreqdate4 = lcreqdate4 + string.Format(" and TBLCDSLONMARKET.nfiletype = 10 ");
                    }
                }

                // The CTE clmast gathers, for each instruction slip, its client BO id and name
                // together with its issue and execution dates, taken from whichever source tables
                // are enabled.
                oSearchQry.AppendLine(" with clmast as ");
                oSearchQry.AppendLine("  ( ");
                // The type 3 branch always comes first when it is present, so the UNION keywords
                // added below never start the CTE.
                if (!string.IsNullOrWhiteSpace(lcreqdate1))
                {
                    oSearchQry.AppendLine(" select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,tblcdslinstform.nserialno,tblcdslinstform.cslipno,TBLCDSLONMARKET.ddateofissue as ddateofissue,TBLCDSLONMARKET.dexecutiondate as dexecutiondate from TBLCDSLCLMAST ,tblcdslinstform ,TBLCDSLONMARKET   ");
                    oSearchQry.AppendFormat("  where tblcdslinstform.nfirmnumber= {0} ", vfirmnumber);
                    oSearchQry.AppendLine("  and tblcdslinstform.nserialno=TBLCDSLONMARKET.nserialno                       ");
                    oSearchQry.AppendLine("  and tblcdslinstform.cslipno=TBLCDSLONMARKET.cslipno                           ");
                    oSearchQry.AppendLine("  and TBLCDSLONMARKET.cclientboid=TBLCDSLCLMAST.cclientboid                     ");
                    oSearchQry.AppendLine("  and TBLCDSLONMARKET.nfirmnumber=TBLCDSLCLMAST.nfirmnumber                     ");
                    oSearchQry.AppendFormat(" {0} ", lcreqdate1);
                }
                if (!string.IsNullOrWhiteSpace(lcreqdate4))
                {
                    // UNION is added only when vFiletype is 0. That is the only case in which more
                    // than one branch is present, and then the type 3 branch always precedes this
                    // one.
                    if (vFiletype == 0)
                    {
                        oSearchQry.AppendLine("  union                                                                 ");
                    }
                    // Every branch joins the instruction form to its source table on serial and
                    // slip number, and the source table to the client master on BO id and firm.
                    oSearchQry.AppendLine("   select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,tblcdslinstform.nserialno,tblcdslinstform.cslipno,TBLCDSLONMARKET.ddateofissue as ddateofissue,TBLCDSLONMARKET.dexecutiondate as dexecutiondate from TBLCDSLCLMAST ,tblcdslinstform ,TBLCDSLONMARKET   ");
                    oSearchQry.AppendFormat("  where tblcdslinstform.nfirmnumber= {0} ", vfirmnumber);
                    oSearchQry.AppendLine("  and tblcdslinstform.nserialno=TBLCDSLONMARKET.nserialno                       ");
                    oSearchQry.AppendLine("  and tblcdslinstform.cslipno=TBLCDSLONMARKET.cslipno                           ");
                    oSearchQry.AppendLine("  and TBLCDSLONMARKET.cclientboid=TBLCDSLCLMAST.cclientboid                     ");
                    oSearchQry.AppendLine("  and TBLCDSLONMARKET.nfirmnumber=TBLCDSLCLMAST.nfirmnumber                     ");
                    oSearchQry.AppendFormat(" {0} ", lcreqdate4);
                }
                if (!string.IsNullOrWhiteSpace(lcreqdate2))
                {
                    if (vFiletype == 0)
                    {
                        oSearchQry.AppendLine("  union                                                                 ");
                    }
                    // Off-market branch; built the same way as the on-market ones but over
                    // TBLCDSLOFFMARKET.
                    oSearchQry.AppendLine("  select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,tblcdslinstform.nserialno,tblcdslinstform.cslipno,TBLCDSLOFFMARKET.ddateofissue as ddateofissue,TBLCDSLOFFMARKET.dexecutiondate as dexecutiondate from TBLCDSLCLMAST ,tblcdslinstform ,TBLCDSLOFFMARKET  ");
                    oSearchQry.AppendFormat("  where tblcdslinstform.nfirmnumber= {0} ", vfirmnumber);
                    oSearchQry.AppendLine("  and tblcdslinstform.nserialno=TBLCDSLOFFMARKET.nserialno                       ");
                    oSearchQry.AppendLine("  and tblcdslinstform.cslipno=TBLCDSLOFFMARKET.cslipno                           ");
                    oSearchQry.AppendLine("  and TBLCDSLOFFMARKET.cclientboid=TBLCDSLCLMAST.cclientboid                     ");
                    oSearchQry.AppendLine("  and TBLCDSLOFFMARKET.nfirmnumber=TBLCDSLCLMAST.nfirmnumber                     ");
                    oSearchQry.AppendFormat(" {0} ", lcreqdate2);
                }
                if (!string.IsNullOrWhiteSpace(lcreqdate3))
                {
                    if (vFiletype == 0)
                    {
                        oSearchQry.AppendLine("  union                                                                  ");
                    }
                    // Inter-depository branch, the last one appended.
                    oSearchQry.AppendLine("  select distinct  TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,tblcdslinstform.nserialno,tblcdslinstform.cslipno,TBLCDSLINTERDEPOSITORY.ddateofissue as ddateofissue,TBLCDSLINTERDEPOSITORY.dexecutiondate as dexecutiondate from TBLCDSLCLMAST ,tblcdslinstform ,TBLCDSLINTERDEPOSITORY ");
                    oSearchQry.AppendFormat("  where tblcdslinstform.nfirmnumber={0} ", vfirmnumber);
                    oSearchQry.AppendLine("  and tblcdslinstform.nserialno=TBLCDSLINTERDEPOSITORY.nserialno                 ");
                    oSearchQry.AppendLine("  and tblcdslinstform.cslipno=TBLCDSLINTERDEPOSITORY.cslipno                     ");
                    oSearchQry.AppendLine("  and TBLCDSLINTERDEPOSITORY.cclientboid=TBLCDSLCLMAST.cclientboid               ");
                    oSearchQry.AppendLine("  and TBLCDSLINTERDEPOSITORY.nfirmnumber=TBLCDSLCLMAST.nfirmnumber               ");
                    oSearchQry.AppendFormat(" {0} ", lcreqdate3);
                }
                oSearchQry.AppendLine("  )                                                                      ");
                // The final select attaches the scanned image and status details of each form row
                // that has a matching slip in clmast.
                oSearchQry.AppendLine("  Select   tblcdslinstform.nfirmnumber,tblcdslinstform.nserialno,tblcdslinstform.cslipno,clmast.cclientboid,clmast.cclientname,tblcdslinstform.pscannedimage,  ");
                // Status codes become display labels. Any cstatusflag other than 'Y' reads 'Not
                // Scanned'. Scan types other than O, F and R pass through as stored.
                oSearchQry.AppendLine("  case when tblcdslinstform.cstatusflag='Y' then 'Scanned'  else 'Not Scanned' end as cstatusflag,               ");
                oSearchQry.AppendLine("  tblcdslinstform.cfilename ,tblcdslinstform.npageno,case when tblcdslinstform.cscantype ='O' then 'Original'            ");
                oSearchQry.AppendLine("  when tblcdslinstform.cscantype ='F' then 'Fax Instruction' when tblcdslinstform.cscantype ='R' then 'Rescanned DIS'   else tblcdslinstform.cscantype end as cscantype, ");
                oSearchQry.AppendLine("  case when tblcdslinstform.ccdsluploadstatus ='Y' then 'Uploaded' else 'Not Uploaded' end as ccdsluploadstatus,  ");
                // A file type other than 3, 5, 4 or 10 matches no WHEN and yields null.
                oSearchQry.AppendLine("  case when tblcdslinstform.nfiletype=3 then 'On Market' when tblcdslinstform.nfiletype=5 then 'Off Market'           ");
                oSearchQry.AppendLine("    when tblcdslinstform.nfiletype=4 then 'Interdepository' when tblcdslinstform.nfiletype=10 then 'Early Pay-In' end as cfiletype,  ");
                oSearchQry.AppendLine("      tblcdslinstform.nfilesize,                  ");
                // The firm filter is repeated here because clmast is joined only on serial and
                // slip number.
                oSearchQry.AppendFormat("  clmast.ddateofissue as ddateofissue,clmast.dexecutiondate From tblcdslinstform ,clmast   where tblcdslinstform.nfirmnumber={0} ", vfirmnumber);
                oSearchQry.AppendLine("  and tblcdslinstform.nserialno=clmast.nserialno  ");
                oSearchQry.AppendLine("  and tblcdslinstform.cslipno=clmast.cslipno      ");
                // On success lcErrorMessage is left as the caller passed it, and the query text is
                // returned only if a failure occurs.
                return ExecuteDataTable(oSearchQry.ToString());
            }
            catch (Exception exe)
            {
                // Same reporting as the other methods: stack trace, optional query text, then
                // rethrow.
                lcErrorMessage = "Error : " + exe.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + oSearchQry.ToString();
                }
                throw;
            }
        }

    }
}
