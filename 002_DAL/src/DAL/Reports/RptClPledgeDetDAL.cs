/*
 * Builds Oracle SQL text by string concatenation, runs it through the inherited currentDatabase,
 * and returns the first table of the result. One query lists the distinct clients who are pledgors
 * on pledges in a firm and pledge-date window. The other returns the pledge rows themselves,
 * either row by row or summed. When a market date is given, it values the balance quantity at that
 * date's closing rate. Both queries limit clients to the login's branches when
 * CurrUserObj.IsBranchLogin is "Y", using the same subquery. Every caller-supplied string passes
 * through SqlText before it is placed inside quotes, and dates are written as dd/MM/yyyy and read
 * back with a matching to_date mask.
 */
#region
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Authentication;

#endregion

namespace DAL.Reports
{
    public sealed class RptClPledgeDetDAL : DALBase
    {
        /// <summary>
        /// The user object is handed to DALBase and read back as CurrUserObj. Its branch-login
        /// flag, financial year and login name shape the branch restriction in both queries.
        /// </summary>
        public RptClPledgeDetDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Returns one row per distinct client who is pledgor on a pledge with a positive sequence
        /// number, dated between vFromdate and vTodate inclusive. Each row carries the client's
        /// branch, family and group codes and a status description. A blank or whitespace
        /// vClientBOID means every client of the firm.
        /// </summary>
        public DataTable GetSingleClientListForClPledge(long vFirmnumber, string vClientBOID, DateTime vFromdate, DateTime vTodate)
        {
            var vSqlQuery = string.Empty;
              DataSet ds=null;
            DbCommand cmd = null;
            try
            {
                
                // distinct collapses the many pledge rows of one client into a single row.
                // tbldpstatus is joined only to turn the client status code into a description,
                // with initcap applied to it.
                vSqlQuery = "select distinct tblpledgedtl.nfirmnumber,tblpledgedtl.cpledgorboid as cclientboid, tblclmast.cclientname,  ";
                vSqlQuery += " tblclmast.cbranchcode,tblclmast.CFAMILYCODE,tblclmast.cgroupcode,initcap(tbldpstatus.cdpstatusdescription) as cdpstatusdescription   ";
                // The tables are joined in the old comma style, so the join conditions sit in the
                // where clause below. Each later fragment must therefore begin with " and ", and
                // dropping a join condition would turn that join into a cross product.
                vSqlQuery += " from tblpledgedtl tblpledgedtl, tblclmast tblclmast,tbldpstatus ";
                vSqlQuery += " where tblclmast.nfirmnumber = tblpledgedtl.nfirmnumber ";
                // SqlText doubles single quotes, so a code written as AB'C reaches Oracle as the
                // literal 'AB''C' and cannot end the string early.
                if (!string.IsNullOrWhiteSpace(vClientBOID))
                    vSqlQuery += string.Format(" and tblclmast.cclientboid='{0}'", SqlText(vClientBOID));
                // Only the exact string "Y" turns the restriction on; any other value, including
                // null, leaves all branches visible. Branch users see clients whose branch is
                // assigned to their login for the current financial year and firm in
                // tblInternetUser. They also see clients in a sub-branch listed for them in
                // tbliesubbranch with Callowdplogin = 'Y'.
                if (CurrUserObj.IsBranchLogin == "Y")  
                
                
                {
                    // The in-list subquery opens here and is closed by the ")" at the end of the
                    // next fragment, so the two lines must stay together. The union also removes
                    // duplicate branch codes.
                    vSqlQuery += string.Format("  and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", SqlText(CurrUserObj.CFINANCIALYEAR), vFirmnumber, SqlText(CurrUserObj.LoginName));
                    vSqlQuery += string.Format("  union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, SqlText(CurrUserObj.LoginName));
                }
                // These conditions tie each client master row to the pledge's pledgor BOID and to
                // its status row. Without them the comma joins above would pair every row with
                // every row.
                vSqlQuery += " and tblclmast.cclientboid = tblpledgedtl.cpledgorboid ";
                vSqlQuery += " and tblclmast.cclientstatus = tbldpstatus.cdpstatus ";

                // vFirmnumber is a long and goes in unquoted. The client master's firm is tied to
                // it through the firm join above.
                vSqlQuery += string.Format(" and tblpledgedtl.nfirmnumber = {0} ", vFirmnumber);
                // Both bounds are formatted day/month/year and parsed with the matching Oracle
                // mask, so the DateTime's time of day is dropped. Each bound is therefore compared
                // as midnight of its day.
                vSqlQuery +=
                    string.Format(" and tblpledgedtl.ddateofpledge >= to_date('{0}','dd/mm/yyyy') ",
                        vFromdate.ToString("dd/MM/yyyy"));
                vSqlQuery +=
                    string.Format(" and tblpledgedtl.ddateofpledge <= to_date('{0}','dd/mm/yyyy') ",
                        vTodate.ToString("dd/MM/yyyy"));
                // Rows with a sequence number of zero or less are left out. GetDataForClientPledge
                // applies the same condition in all its query shapes.
                vSqlQuery += " and tblpledgedtl.npledgesequenceno > 0 ";
                
                
                // The Enterprise Library Database builds a plain text command. ExecuteDataSet
                // opens and closes the connection itself.
                cmd = currentDatabase.GetSqlStringCommand(vSqlQuery.ToString());
                ds = currentDatabase.ExecuteDataSet(cmd);
                
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
             finally
            {
                // The command is disposed on both the success and the failure path.
                if (cmd != null)
                    cmd.Dispose();
            }
            // The query yields a single result set, so the first table holds all the rows.
            return ds.Tables[0];
        }


        /// <summary>
        /// This procedure is the main function for client pledge detail with flat/non
        /// </summary>
        /// <param name="vFirmnumber"> Firmnumber</param>
        /// <param name="vPledgerBoid"> Pledger boid</param>
        /// <param name="vBranchcode"> branch code</param>
        /// <param name="vFamilyfromcode"> from family</param>
        /// <param name="vFamilytocode"> to family</param>
        /// <param name="vGrpuopcode"> group</param>
        /// <param name="vFromIsin"> fromisin</param>
        /// <param name="vToIsin"> to isin</param>
        /// <param name="vFromdate"> from date</param>
        /// <param name="vTodate"> to date</param>
        /// <param name="vMarketdate">market date</param>
        /// <param name="vIsdetails"> with details</param>
        public DataTable GetDataForClientPledge(long vFirmnumber, string vPledgerBoid, string vBranchcode,
                                                string vFamilyfromcode, string vFamilytocode,
                                                string vGrpuopcode, string vFromIsin, string vToIsin,
                                                DateTime vFromdate, DateTime vTodate,
                                                DateTime? vMarketdate, bool vIsdetails
            )
        {
            DataSet ds =null;
            DbCommand cmd =null;
            var vSqlQuery = string.Empty;
              // vAdditonquery collects the client master filters shared by all four query shapes.
              // It is built before the shape is chosen and appended after the pledge filters,
              // always ahead of any group by.
              string vAdditonquery ="";
            try
            {
                // This empty DataSet is replaced by the result of ExecuteDataSet when the query
                // runs.
                ds = new DataSet();
                
                // Each filter is added only when its value is non-blank, so a blank parameter
                // widens the report instead of matching an empty code.
                if (!string.IsNullOrWhiteSpace(vBranchcode))
                    vAdditonquery += string.Format(" and tblclmast.cbranchcode='{0}' ", SqlText(vBranchcode));

                // The family range applies only when both ends are given; a single bound on its
                // own is ignored. Bounds are inclusive and compared as strings, so with from "F10"
                // and to "F2", a code "F15" falls inside because "1" sorts before "2".
                if (!string.IsNullOrWhiteSpace(vFamilyfromcode) && !string.IsNullOrWhiteSpace(vFamilytocode))
                    vAdditonquery +=
                        string.Format(" and (tblclmast.cfamilycode >='{0}' and tblclmast.cfamilycode <='{1}' ) ",
                                      SqlText(vFamilyfromcode), SqlText(vFamilytocode));

                   if (!string.IsNullOrWhiteSpace(vGrpuopcode))
                        vAdditonquery += string.Format(" and tblclmast.cgroupcode='{0}' ", SqlText(vGrpuopcode));

                    // This is the same branch restriction as in GetSingleClientListForClPledge.
                    // The in-subquery spans both fragments and is closed by the ")" in the second.
                    if (CurrUserObj.IsBranchLogin == "Y")
                    {
                        vAdditonquery +=
                            string.Format(
                                "  and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ",
                                SqlText(CurrUserObj.CFINANCIALYEAR), vFirmnumber, SqlText(CurrUserObj.LoginName));
                        vAdditonquery +=
                            string.Format(
                                "  union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ",
                                vFirmnumber, SqlText(CurrUserObj.LoginName));
                    }

                // Two switches pick one of four query shapes. A market date adds valuation from
                // tblmarkethistory, and vIsdetails chooses between one row per pledge row and sums
                // grouped by the pledge's attributes. All four shapes return the same column
                // names.
                if (!vMarketdate.HasValue)
                {
                    // Detail shape with no market date: each pledge row is returned as stored,
                    // with null quantities and values turned into 0 by nvl.
                    if (vIsdetails)
                    {
                        vSqlQuery =
                            " select  tblPledgedtl.cPledgorboid,tblClmast.cclientname,  tblpledgedtl.ddateofpledge, tblpledgedtl.npledgesequenceno, tblpledgedtl.cisincode, ";
                        vSqlQuery +=
                            " tblisin.cisinshortname, tblpledgedtl.cpledgeeboid,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cgroupcode,tblClmast.Cldclientcode, tblpledgedtl.dpledgeexpdate,    ";
                        vSqlQuery += " tblpledgesubtype.cpledgesubtype, nvl(tblpledgedtl.nquantity, 0) as nquantity, ";
                        vSqlQuery += " nvl(tblpledgedtl.npledgevalue, 0) as npledgevalue,                            ";
                        vSqlQuery += " nvl(tblpledgedtl.nunpledgequantity, 0) as nunpledgequantity, ";
                        vSqlQuery += " nvl(tblpledgedtl.nunpledgevalue, 0) as nunpledgevalue,  ";
                        vSqlQuery += " nvl(tblpledgedtl.nconfiscatequantity, 0) as nconfiscatequantity, ";
                        vSqlQuery += " nvl(tblpledgedtl.nconfiscatevalue, 0) as nconfiscatevalue, ";
                        // The balance quantity is the quantity minus the unpledged and confiscated
                        // quantities. It is forced to 0 when ccdslpledgecode is one of the listed
                        // codes. For example, 1000 pledged, 300 unpledged and 200 confiscated
                        // gives a balance of 500.
                        vSqlQuery += " case  ";
                        vSqlQuery += "   when tblpledgedtl.ccdslpledgecode in ";
                        vSqlQuery += "        ('I', 'N', 'R', 'C', 'T') then  ";
                        vSqlQuery += "    0  ";
                        vSqlQuery += "   else   ";
                        vSqlQuery += "    nvl(tblpledgedtl.nquantity, 0) -  ";
                        vSqlQuery += "    (nvl(tblpledgedtl.nunpledgequantity, 0) +  ";
                        vSqlQuery += "    nvl(tblpledgedtl.nconfiscatequantity, 0))  ";
                        vSqlQuery += " end as nbalqty,  ";
                        // With no market date there is no rate to value the balance, so nbalvalue
                        // is a one-space text column. This keeps the same column set as the valued
                        // shapes.
                        vSqlQuery += " ' ' as nbalvalue ";
                        // tblclmast has no alias and is written as both tblClmast and tblclmast.
                        // Unquoted Oracle identifiers are case-insensitive, so both spellings name
                        // the same table.
                        vSqlQuery += " from tblisin tblisin, tblpledgedtl tblpledgedtl, tblpledgesubtype tblpledgesubtype,tblclmast ";
                        vSqlQuery += " where tblisin.cisincode = tblpledgedtl.cisincode ";
                        vSqlQuery += " and tblpledgedtl.npledgesequenceno > 0 ";
                        vSqlQuery += " and tblpledgedtl.cpledgecode = tblpledgesubtype.cpledgecode ";
                        vSqlQuery += " and tblpledgedtl.cpledgesubcode = tblpledgesubtype.cpledgesubcode ";
                        vSqlQuery += " and tblClmast.nFirmnumber = tblPledgedtl.nFirmnumber ";
                        vSqlQuery += " And tblClmast.cClientboid = tblPledgedtl.cPledgorboid  ";
                        vSqlQuery += string.Format(" and tblpledgedtl.nfirmnumber = {0} ", vFirmnumber);
                        vSqlQuery +=
                            string.Format(" and tblpledgedtl.ddateofpledge >= to_date('{0}','dd/mm/yyyy') ",
                                          vFromdate.ToString("dd/MM/yyyy"));
                        vSqlQuery +=
                            string.Format(" and tblpledgedtl.ddateofpledge <= to_date('{0}','dd/mm/yyyy') ",
                                          vTodate.ToString("dd/MM/yyyy"));
                        // Like the family range, the ISIN range is applied only when both bounds
                        // are non-blank, is inclusive at both ends and is compared as strings.
                        if (!string.IsNullOrWhiteSpace(vFromIsin) && !string.IsNullOrWhiteSpace(vToIsin))
                        {
                            vSqlQuery += string.Format("  and tblisin.cisincode >= '{0}' ", SqlText(vFromIsin));
                            vSqlQuery += string.Format("  and tblisin.cisincode <= '{0}' ", SqlText(vToIsin));
                        }
                        // A blank vPledgerBoid reports every pledgor that passes the other
                        // filters.
                        if (!string.IsNullOrWhiteSpace(vPledgerBoid))
                            vSqlQuery += string.Format(" and tblpledgedtl.cpledgorboid = '{0}' ", SqlText(vPledgerBoid));
                        if (!string.IsNullOrWhiteSpace(vAdditonquery))
                            vSqlQuery += vAdditonquery;
                    }
                    else
                    {
                        // Summary shape with no market date: rows are grouped by every non-summed
                        // column plus ccdslpledgecode. Pledge rows that agree on pledgor, date,
                        // sequence number, ISIN, pledgee, expiry, subtype and client codes are
                        // added together.
                        vSqlQuery =
                            " select distinct tblPledgedtl.cPledgorboid,tblClmast.cclientname,  tblpledgedtl.ddateofpledge, tblpledgedtl.npledgesequenceno, tblpledgedtl.cisincode, ";
                        vSqlQuery +=
                            " tblisin.cisinshortname, tblpledgedtl.cpledgeeboid,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cgroupcode,tblClmast.Cldclientcode, tblpledgedtl.dpledgeexpdate,    ";
                        vSqlQuery += " tblpledgesubtype.cpledgesubtype, sum(nvl(tblpledgedtl.nquantity, 0)) as nquantity, ";
                        vSqlQuery += " sum(nvl(tblpledgedtl.npledgevalue, 0)) as npledgevalue,                            ";
                        vSqlQuery += " sum(nvl(tblpledgedtl.nunpledgequantity, 0)) as nunpledgequantity, ";
                        vSqlQuery += " sum(nvl(tblpledgedtl.nunpledgevalue, 0)) as nunpledgevalue,  ";
                        vSqlQuery += " sum(nvl(tblpledgedtl.nconfiscatequantity, 0)) as nconfiscatequantity, ";
                        vSqlQuery += " sum(nvl(tblpledgedtl.nconfiscatevalue, 0)) as nconfiscatevalue, ";
                        // The case can test ccdslpledgecode only because that column is in the
                        // group by. The balance is worked out from the group sums; for example,
                        // sums of 1000, 300 and 200 give 500.
                        vSqlQuery += " case  ";
                        vSqlQuery += "   when tblpledgedtl.ccdslpledgecode in ";
                        vSqlQuery += "        ('I', 'N', 'R', 'C', 'T') then  ";
                        vSqlQuery += "    0  ";
                        vSqlQuery += "   else   ";
                        vSqlQuery += "    sum(nvl(tblpledgedtl.nquantity, 0)) -  ";
                        vSqlQuery += "    (sum(nvl(tblpledgedtl.nunpledgequantity, 0)) +  ";
                        vSqlQuery += "     sum(nvl(tblpledgedtl.nconfiscatequantity, 0)))  ";
                        vSqlQuery += " end as nbalqty,  ";
                        vSqlQuery += " ' ' as nbalvalue ";
                        vSqlQuery += " from tblisin tblisin, tblpledgedtl tblpledgedtl, tblpledgesubtype tblpledgesubtype,tblclmast ";
                        vSqlQuery += " where tblisin.cisincode = tblpledgedtl.cisincode ";
                        vSqlQuery += " and tblpledgedtl.npledgesequenceno > 0 ";
                        vSqlQuery += " and tblpledgedtl.cpledgecode = tblpledgesubtype.cpledgecode ";
                        vSqlQuery += " and tblpledgedtl.cpledgesubcode = tblpledgesubtype.cpledgesubcode ";
                        vSqlQuery += " and tblClmast.nFirmnumber = tblPledgedtl.nFirmnumber ";
                        vSqlQuery += " And tblClmast.cClientboid = tblPledgedtl.cPledgorboid  ";
                        vSqlQuery += string.Format(" and tblpledgedtl.nfirmnumber = {0} ", vFirmnumber);
                        vSqlQuery +=
                            string.Format(" and tblpledgedtl.ddateofpledge >= to_date('{0}','dd/mm/yyyy') ",
                                          vFromdate.ToString("dd/MM/yyyy"));
                        vSqlQuery +=
                            string.Format(" and tblpledgedtl.ddateofpledge <= to_date('{0}','dd/mm/yyyy') ",
                                          vTodate.ToString("dd/MM/yyyy"));
                        if (!string.IsNullOrWhiteSpace(vFromIsin) && !string.IsNullOrWhiteSpace(vToIsin))
                        {
                            vSqlQuery += string.Format("  and tblisin.cisincode >= '{0}' ", SqlText(vFromIsin));
                            vSqlQuery += string.Format("  and tblisin.cisincode <= '{0}' ", SqlText(vToIsin));
                        }
                        if (!string.IsNullOrWhiteSpace(vPledgerBoid))
                            vSqlQuery += string.Format(" and tblpledgedtl.cpledgorboid = '{0}' ", SqlText(vPledgerBoid));
                        if (!string.IsNullOrWhiteSpace(vAdditonquery))
                            vSqlQuery += vAdditonquery;


                        // The group by must list every selected non-aggregate column plus the
                        // ccdslpledgecode used by the case. A column added to the select list but
                        // not here makes Oracle reject the query.
                        vSqlQuery +=
                            " group by  tblPledgedtl.cPledgorboid,tblClmast.cclientname, tblpledgedtl.ddateofpledge, tblpledgedtl.npledgesequenceno, tblpledgedtl.cpledgeeboid, ";
                        vSqlQuery += " tblpledgedtl.dpledgeexpdate, tblpledgesubtype.cpledgesubtype, tblpledgedtl.cisincode, ";
                        vSqlQuery += " tblisin.cisinshortname,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cgroupcode,tblClmast.Cldclientcode,tblpledgedtl.ccdslpledgecode ";
                    }
                }
                else
                {
                    // Detail shape with a market date: the same per-row columns, plus
                    // tblmarkethistory joined in to value each row's balance.
                    if (vIsdetails)
                    {
                        vSqlQuery =
                            " select   tblPledgedtl.cPledgorboid,tblClmast.cclientname, tblpledgedtl.ddateofpledge, tblpledgedtl.npledgesequenceno, tblpledgedtl.cisincode, ";
                        vSqlQuery +=
                            " tblisin.cisinshortname, tblpledgedtl.cpledgeeboid,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cgroupcode,tblClmast.Cldclientcode, tblpledgedtl.dpledgeexpdate,    ";
                        vSqlQuery += " tblpledgesubtype.cpledgesubtype, nvl(tblpledgedtl.nquantity, 0) as nquantity, ";
                        vSqlQuery += " nvl(tblpledgedtl.npledgevalue, 0) as npledgevalue,  ";
                        vSqlQuery += " nvl(tblpledgedtl.nunpledgequantity, 0) as nunpledgequantity, ";
                        vSqlQuery += " nvl(tblpledgedtl.nunpledgevalue, 0) as nunpledgevalue,  ";
                        vSqlQuery += " nvl(tblpledgedtl.nconfiscatequantity, 0) as nconfiscatequantity, ";
                        vSqlQuery += " nvl(tblpledgedtl.nconfiscatevalue, 0) as nconfiscatevalue, ";
                        vSqlQuery += " case  ";
                        vSqlQuery += "   when tblpledgedtl.ccdslpledgecode in ";
                        vSqlQuery += "        ('I', 'N', 'R', 'C', 'T') then  ";
                        vSqlQuery += "    0  ";
                        vSqlQuery += "   else   ";
                        vSqlQuery += "    nvl(tblpledgedtl.nquantity, 0) -  ";
                        vSqlQuery += "    (nvl(tblpledgedtl.nunpledgequantity, 0) +  ";
                        vSqlQuery += "    nvl(tblpledgedtl.nconfiscatequantity, 0))  ";
                        vSqlQuery += " end as nbalqty,  ";
                        // nbalvalue repeats the balance-quantity case and multiplies it by the
                        // closing rate, counting a missing rate as 0. For example, a balance of
                        // 500 at a closing rate of 12.5 gives 6250, and a row forced to a zero
                        // balance is valued at 0.
                        vSqlQuery += " case  ";
                        vSqlQuery += "   when tblpledgedtl.ccdslpledgecode in ";
                        vSqlQuery += "        ('I', 'N', 'R', 'C', 'T') then  ";
                        vSqlQuery += "    0  ";
                        vSqlQuery += "   else   ";
                        vSqlQuery += "    nvl(tblpledgedtl.nquantity, 0)  -  ";
                        vSqlQuery += "    (nvl(tblpledgedtl.nunpledgequantity, 0) +  ";
                        vSqlQuery += "     nvl(tblpledgedtl.nconfiscatequantity, 0))  ";
                        vSqlQuery += " end * nvl(tblmarkethistory.nclosingrate, 0) as nbalvalue   ";
                        vSqlQuery += " from tblisin tblisin, tblpledgedtl tblpledgedtl, tblpledgesubtype tblpledgesubtype , tblmarkethistory tblmarkethistory,tblclmast  ";
                        vSqlQuery += " where tblisin.cisincode = tblpledgedtl.cisincode ";
                        vSqlQuery += " and tblClmast.nFirmnumber = tblPledgedtl.nFirmnumber ";
                        vSqlQuery += " And tblClmast.cClientboid = tblPledgedtl.cPledgorboid  ";
                        // The (+) markers make tblmarkethistory an Oracle outer join, so pledges
                        // with no matching rate still appear, with a null rate that nvl turns into
                        // 0. Every condition on tblmarkethistory needs its (+). Dropping it from
                        // any one condition would turn the join into an inner join and remove the
                        // unrated pledges.
                        vSqlQuery += " and tblpledgedtl.cisincode = tblmarkethistory.cisincode(+) ";
                        vSqlQuery += " and tblmarkethistory.nexchangeid(+) = 11 ";
                        // Only a rate dated exactly on the market date is matched, and the market
                        // date's time of day is dropped by the format.
                        vSqlQuery +=
                            string.Format(" and tblmarkethistory.dmarketrateason(+) = to_date('{0}','dd/mm/yyyy')  ",
                                          vMarketdate.Value.ToString("dd/MM/yyyy"));
                        vSqlQuery += " and tblpledgedtl.npledgesequenceno > 0 ";
                        vSqlQuery += " and tblpledgedtl.cpledgecode = tblpledgesubtype.cpledgecode ";
                        vSqlQuery += " and tblpledgedtl.cpledgesubcode = tblpledgesubtype.cpledgesubcode ";
                        vSqlQuery += string.Format(" and tblpledgedtl.nfirmnumber   = {0} ", vFirmnumber);
                        vSqlQuery +=
                            string.Format(" and tblpledgedtl.ddateofpledge >= to_date('{0}','dd/mm/yyyy') ",
                                          vFromdate.ToString("dd/MM/yyyy"));
                        vSqlQuery +=
                            string.Format(" and tblpledgedtl.ddateofpledge <= to_date('{0}','dd/mm/yyyy') ",
                                          vTodate.ToString("dd/MM/yyyy"));
                        if (!string.IsNullOrWhiteSpace(vFromIsin) && !string.IsNullOrWhiteSpace(vToIsin))
                        {
                            vSqlQuery += string.Format("  and tblisin.cisincode >= '{0}' ", SqlText(vFromIsin));
                            vSqlQuery += string.Format("  and tblisin.cisincode <= '{0}' ", SqlText(vToIsin));
                        }
                        if (!string.IsNullOrWhiteSpace(vPledgerBoid))
                            vSqlQuery += string.Format(" and tblpledgedtl.cpledgorboid = '{0}' ", SqlText(vPledgerBoid));
                        if (!string.IsNullOrWhiteSpace(vAdditonquery))
                            vSqlQuery += vAdditonquery;
                    }
                    else
                    {
                        // Summary shape with a market date: it groups the same way as the summary
                        // shape without a date and values the balance from the joined rates.
                        vSqlQuery =
                            " select distinct  tblPledgedtl.cPledgorboid,tblClmast.cclientname, tblpledgedtl.ddateofpledge, tblpledgedtl.npledgesequenceno, tblpledgedtl.cisincode, ";
                        vSqlQuery +=
                            " tblisin.cisinshortname, tblpledgedtl.cpledgeeboid,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cgroupcode,tblClmast.Cldclientcode, tblpledgedtl.dpledgeexpdate,    ";
                        vSqlQuery += " tblpledgesubtype.cpledgesubtype, sum(nvl(tblpledgedtl.nquantity, 0)) as nquantity, ";
                        vSqlQuery += " sum(nvl(tblpledgedtl.npledgevalue, 0)) as npledgevalue,  ";
                        vSqlQuery += " sum(nvl(tblpledgedtl.nunpledgequantity, 0)) as nunpledgequantity, ";
                        vSqlQuery += " sum(nvl(tblpledgedtl.nunpledgevalue, 0)) as nunpledgevalue,  ";
                        vSqlQuery += " sum(nvl(tblpledgedtl.nconfiscatequantity, 0)) as nconfiscatequantity, ";
                        vSqlQuery += " sum(nvl(tblpledgedtl.nconfiscatevalue, 0)) as nconfiscatevalue, ";
                        vSqlQuery += " case  ";
                        vSqlQuery += "   when tblpledgedtl.ccdslpledgecode in ";
                        vSqlQuery += "        ('I', 'N', 'R', 'C', 'T') then  ";
                        vSqlQuery += "    0  ";
                        vSqlQuery += "   else   ";
                        vSqlQuery += "    sum(nvl(tblpledgedtl.nquantity, 0)) -  ";
                        vSqlQuery += "    (sum(nvl(tblpledgedtl.nunpledgequantity, 0)) +  ";
                        vSqlQuery += "     sum(nvl(tblpledgedtl.nconfiscatequantity, 0)))  ";
                        vSqlQuery += " end as nbalqty,  ";
                        // nbalvalue uses the same case as nbalqty, multiplied by an aggregate of
                        // the closing rate. The aggregate keeps the expression valid under the
                        // group by.
                        vSqlQuery += " case  ";
                        vSqlQuery += "   when tblpledgedtl.ccdslpledgecode in ";
                        vSqlQuery += "        ('I', 'N', 'R', 'C', 'T') then  ";
                        vSqlQuery += "    0  ";
                        vSqlQuery += "   else   ";
                        vSqlQuery += "    sum(nvl(tblpledgedtl.nquantity, 0)) -  ";
                        vSqlQuery += "    (sum(nvl(tblpledgedtl.nunpledgequantity, 0)) +  ";
                        vSqlQuery += "     sum(nvl(tblpledgedtl.nconfiscatequantity, 0)))  ";
                        vSqlQuery += " end * max(nvl(tblmarkethistory.nclosingrate, 0)) as nbalvalue   ";
                        vSqlQuery += " from tblisin tblisin, tblpledgedtl tblpledgedtl, tblpledgesubtype tblpledgesubtype , tblmarkethistory tblmarkethistory,tblclmast  ";
                        vSqlQuery += " where tblisin.cisincode = tblpledgedtl.cisincode ";
                        vSqlQuery += " and tblClmast.nFirmnumber = tblPledgedtl.nFirmnumber ";
                        vSqlQuery += " And tblClmast.cClientboid = tblPledgedtl.cPledgorboid  ";
                        vSqlQuery += " and tblpledgedtl.cisincode = tblmarkethistory.cisincode(+) ";
                        vSqlQuery += " and tblmarkethistory.nexchangeid(+) = 11 ";
                        vSqlQuery +=
                            string.Format(" and tblmarkethistory.dmarketrateason(+) = to_date('{0}','dd/mm/yyyy')  ",
                                          vMarketdate.Value.ToString("dd/MM/yyyy"));
                        vSqlQuery += " and tblpledgedtl.npledgesequenceno > 0 ";
                        vSqlQuery += " and tblpledgedtl.cpledgecode = tblpledgesubtype.cpledgecode ";
                        vSqlQuery += " and tblpledgedtl.cpledgesubcode = tblpledgesubtype.cpledgesubcode ";
                        vSqlQuery += string.Format(" and tblpledgedtl.nfirmnumber   = {0} ", vFirmnumber);
                        vSqlQuery +=
                            string.Format(" and tblpledgedtl.ddateofpledge >= to_date('{0}','dd/mm/yyyy') ",
                                          vFromdate.ToString("dd/MM/yyyy"));
                        vSqlQuery +=
                            string.Format(" and tblpledgedtl.ddateofpledge <= to_date('{0}','dd/mm/yyyy') ",
                                          vTodate.ToString("dd/MM/yyyy"));
                        if (!string.IsNullOrWhiteSpace(vFromIsin) && !string.IsNullOrWhiteSpace(vToIsin))
                        {
                            vSqlQuery += string.Format("  and tblisin.cisincode >= '{0}' ", SqlText(vFromIsin));
                            vSqlQuery += string.Format("  and tblisin.cisincode <= '{0}' ", SqlText(vToIsin));
                        }
                        if (!string.IsNullOrWhiteSpace(vPledgerBoid))
                            vSqlQuery += string.Format(" and tblpledgedtl.cpledgorboid = '{0}' ", SqlText(vPledgerBoid));
                        if (!string.IsNullOrWhiteSpace(vAdditonquery))
                            vSqlQuery += vAdditonquery;


                        // This group by list matches the one in the summary shape without a market
                        // date. Keep both in step with their select lists.
                        vSqlQuery +=
                            " group by  tblPledgedtl.cPledgorboid,tblClmast.cclientname, tblpledgedtl.ddateofpledge, tblpledgedtl.npledgesequenceno, tblpledgedtl.cpledgeeboid, ";
                        vSqlQuery += " tblpledgedtl.dpledgeexpdate, tblpledgesubtype.cpledgesubtype, tblpledgedtl.cisincode, ";
                        vSqlQuery += " tblisin.cisinshortname,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cgroupcode,tblClmast.Cldclientcode,tblpledgedtl.ccdslpledgecode ";
                    }
                }
                // The order by is appended after any group by, so every shape comes back ordered
                // by pledge sequence number. Rows sharing a sequence number have no set order
                // among themselves.
                vSqlQuery += " order by tblpledgedtl.npledgesequenceno ";
                cmd = currentDatabase.GetSqlStringCommand(vSqlQuery);
                ds = currentDatabase.ExecuteDataSet(cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
             finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            return ds.Tables[0];
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside an SQL string literal.
        /// </summary>
        private static string SqlText(object vValue)
        {
            // Convert.ToString accepts any object. Each single quote becomes two, so AB'C turns
            // into AB''C, which Oracle reads back as AB'C inside a quoted literal.
            return Convert.ToString(vValue).Replace("'", "''");
        }
    }
}
