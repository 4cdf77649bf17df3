/*
 * Builds Oracle SQL text for a holdings report by client, ISIN and holding type on one holding
 * date, valued at the closing rates of a market date, and runs it into a DataSet. A second method
 * lists the holding types a caller can choose from. GetHoldingTypeWiseData appends one or two
 * SELECTs to a single StringBuilder, depending on ZeroHolding, and adds the optional filters from
 * the criteria object. Only when the text is complete does it create the command and bind the
 * holding-type parameters it collected along the way. Free-text criteria are placed inline, with
 * their quotes doubled by EscapeSqlValue.
 */
using System;
using System.Data;
using DAL;
using Model.Authentication;
using Model.Reports;
using Model.Reports.Main_Reports;
using System.Data.Common;
using System.Text;
using System.Collections.Generic;

namespace BelmeRa.DAL.Reports
{
    public sealed class HoldingTypeWiseReportDAL : DALBase
    {
        public HoldingTypeWiseReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }


        /// <summary>
        /// Returns holding type numbers and descriptions ordered by number, leaving out type 9. The
        /// caller gets the first table of the result.
        /// </summary>
        public DataTable GetHoldingTypeDetails()
        {
            DataSet vHoldingTypeData = null;
            DbCommand command = null;
            string vQuery = string.Empty;
            try
            {
                vQuery = @"select tblholdingtype.nholdingtype,tblholdingtype.choldingtypedescription from tblholdingtype where nholdingtype<>9  order by nholdingtype ";

                command = currentDatabase.GetSqlStringCommand(vQuery);
                vHoldingTypeData = currentDatabase.ExecuteDataSet(command);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
            return vHoldingTypeData.Tables[0];
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside one quoted SQL literal; for
        /// example, AB'C becomes AB''C.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// ZeroHolding chooses the result: E gives only held positions, Z gives only clients with
        /// no holding on the date, and A gives both joined by UNION. Any other value appends no SQL
        /// at all. Both halves must keep the same column count and order for the UNION to work.
        /// </summary>
        public DataSet GetHoldingTypeWiseData(HoldingTypeWiseReportSC vHoldingTypeWiseReportSC)
        {
            DataSet dsHoldingTypeData = null;
            DbCommand command = null;
            var vQuery = new StringBuilder();
            var vHoldingTypes = new List<string>();
            try
            {
                if (vHoldingTypeWiseReportSC.ZeroHolding == "A" || vHoldingTypeWiseReportSC.ZeroHolding == "E")
                {
                    // The market date is used only for the closing-rate lookup, while DFROMDATE
                    // picks the holding snapshot, so the two dates may differ.
                    var vMarketDate = vHoldingTypeWiseReportSC.DMARKETDATE.ToString("dd/MM/yyyy");

                    // tblparam yields the firm's settings row, with both flags defaulting to N
                    // when null. Every rate call and the group by read these two columns.
                    vQuery.AppendLine("with tblparam as (select nfirmnumber,nvl(tblparameter.cgetlastclrate,'N') as cgetlastclrate ,");
                    vQuery.AppendFormat("nvl(tblparameter.cgetfacevalue,'N') as cgetfacevalue from tblparameter where nfirmnumber= {0} ) ",
                        vHoldingTypeWiseReportSC.NFIRMNUMBER);

                    // With IsNewClosingRate, the rate is computed once per distinct ISIN that the
                    // firm holds on the holding date, in the tblclosingrate subquery, and then
                    // joined in. Otherwise closingrate is called twice per row further down.
                    if (vHoldingTypeWiseReportSC.IsNewClosingRate)
                    {
                        vQuery.AppendLine(" ,  isindetails as ");
                        vQuery.AppendLine("   (select distinct  tblboholdingnew.cisincode, tblboholdingnew.nfirmnumber ");
                        vQuery.AppendLine("   from tblboholdingnew ");
                        vQuery.AppendFormat(" where tblboholdingnew.nfirmnumber = {0} ", vHoldingTypeWiseReportSC.NFIRMNUMBER);
                        vQuery.AppendFormat(" and tblboholdingnew.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ",
                            vHoldingTypeWiseReportSC.DFROMDATE.ToString("dd/MM/yyyy"));
                        vQuery.AppendLine("   group by tblboholdingnew.cisincode, tblboholdingnew.nfirmnumber), ");
                        vQuery.AppendLine("   tblclosingrate as ");
                        vQuery.AppendLine("   (select isindetails.cisincode, ");
                        vQuery.AppendFormat(
                            "         dpcdsl.newclosingrate(isindetails.cisincode, to_date('{0}', 'dd/mm/yyyy'),tblparam.CGETFACEVALUE,tblparam.cgetlastclrate)  ",
                            vMarketDate);
                        // .getrate() continues the function call from the previous append, so
                        // these two appends must stay together and in this order.
                        vQuery.AppendLine("           .getrate() as nclosingrate ");
                        vQuery.AppendLine("   from isindetails,tblparam where isindetails.nfirmnumber=tblparam.nfirmnumber) ");
                    }

                    vQuery.AppendLine(
                        "select tblclmast.nfirmnumber,tblclmast.cclientboid,tblclmast.cclientname,tblholdingtype.choldingtypedescription, ");
                    vQuery.AppendLine("tblboholdingnew.cisincode,tblisin.cisinshortname,tblboholdingnew.csettlementid,tblboholdingnew.nholdingqty, ");
                    if (vHoldingTypeWiseReportSC.IsNewClosingRate)
                    {
                        vQuery.AppendFormat("tblclosingrate.nclosingrate as nrate, ");
                        // namt is the group's summed quantity times the rate; for example, 100
                        // shares at 25.50 give 2550.
                        vQuery.AppendFormat("sum(nvl(tblboholdingnew.NHOLDINGQTY,0))*tblclosingrate.nclosingrate  as namt, ");
                    }
                    else
                    {
                        // This path calls dpcdsl.closingrate twice per row with the same
                        // arguments, once for nrate and again inside namt.
                        vQuery.AppendFormat(
                            "dpcdsl.closingrate(tblboholdingnew.cisincode,to_date('{0}','dd/mm/yyyy'),tblparam.CGETFACEVALUE,tblparam.cgetlastclrate).getrate() as nrate, ",
                            vMarketDate);
                        vQuery.AppendFormat(
                            "sum(nvl(tblboholdingnew.NHOLDINGQTY,0))*dpcdsl.closingrate(tblboholdingnew.cisincode,to_date('{0}','dd/mm/yyyy'),tblparam.CGETFACEVALUE,tblparam.cgetlastclrate).getrate()  as namt, ",
                            vMarketDate);
                    }
                    vQuery.AppendLine("tblisin.Csecuritytypedescription,nvl(tblisinstatus.cisinlisteddescription,' ') as cisinlisteddescription,tblcuststatus.ccustomerstatus as cstatus,tblcustsubstatus.ccustomerstatus as csubstatus,tblcustcategory.CCUSTOMERCATEGORY, ");
                    vQuery.AppendLine("tbldpstatus.cdpstatusdescription as cclientstatus,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cldclientcode,tblclmast.cgroupcode ");
                    // Uses Append rather than AppendLine, so the optional ,tblclosingrate joins
                    // the same FROM list.
                    vQuery.Append(
                        "from tblclmast,tblcldetails,tblcuststatus,tblcustsubstatus,tbldpstatus,tblboholdingnew,tblisin,tblisinstatus,tblholdingtype,tblparam,tblcustcategory");
                    vQuery.AppendLine(vHoldingTypeWiseReportSC.IsNewClosingRate ? ",tblclosingrate " : " ");
                    vQuery.AppendLine("where tblboholdingnew.nholdingtype=tblholdingtype.nholdingtype ");
                    vQuery.AppendLine("and tblboholdingnew.cisincode=tblisin.cisincode ");
                    if (vHoldingTypeWiseReportSC.IsNewClosingRate)
                        vQuery.AppendLine("and tblboholdingnew.cisincode=tblclosingrate.cisincode ");
                    // (+) marks an Oracle outer join: an ISIN with no listed-status row still
                    // appears, and the nvl above gives it a blank description.
                    vQuery.AppendLine("and tblisin.cisinunlisted= tblisinstatus.cisinlistedstatus(+) ");
                    vQuery.AppendLine("and  tblboholdingnew.nfirmnumber=tblparam.nfirmnumber ");
                    vQuery.AppendLine("and  tblboholdingnew.nfirmnumber=tblclmast.nfirmnumber ");
                    vQuery.AppendLine("and  tblboholdingnew.cclientboid=tblclmast.cclientboid ");
                    vQuery.AppendLine("and  tblclmast.nfirmnumber=tblcldetails.nfirmnumber ");
                    vQuery.AppendLine("and  tblclmast.cclientboid=tblcldetails.cclientboid ");
                    vQuery.AppendLine("and  tblclmast.cclientstatus=tbldpstatus.cdpstatus ");
                    // Customer status and sub-status rows may also be missing. tblcustcategory,
                    // however, is an inner join, so a client with no matching category drops out
                    // of both halves.
                    vQuery.AppendLine("and  tblcldetails.ncustomerstatuscode=tblcuststatus.ncustomerstatuscode(+) ");
                    vQuery.AppendLine("and  tblcldetails.ncustomerstatuscode=tblcustsubstatus.ncustomerstatuscode(+) ");
                    vQuery.AppendLine("and  tblcldetails.nbosubstatus=tblcustsubstatus.ncustomersubstatuscode(+) ");
                    vQuery.AppendLine("and  tblcldetails.ncustomerproductno=tblcustsubstatus.ncustomerproductno(+) ");
                    vQuery.AppendLine("and  tblcldetails.NCUSTOMERCATEGORYCODE = tblcustcategory.NCUSTOMERCATEGORYCODE ");

                    var vHoldingTypeNames = new List<string>();
                    // Turns the comma list into bind names. For example, "1, 4" gives
                    // :pholdingtype0 and :pholdingtype1 with trimmed values 1 and 4. The names are
                    // taken from vHoldingTypes.Count before each Add, so each name's index matches
                    // its value's position.
                    foreach (var vHoldingType in Convert.ToString(vHoldingTypeWiseReportSC.cHOLDINGTYPE).Split(','))
                    {
                        vHoldingTypeNames.Add(":pholdingtype" + vHoldingTypes.Count);
                        vHoldingTypes.Add(vHoldingType.Trim());
                    }
                    vQuery.AppendLine(string.Format(" and tblboholdingnew.nholdingtype in ({0}) ",
                        string.Join(",", vHoldingTypeNames.ToArray())));
                    // Both halves use DFROMDATE as the holding date.
                    vQuery.AppendLine(string.Format(" and tblboholdingnew.dholdingdate = to_date('{0}','dd/mm/yyyy') ",
                        vHoldingTypeWiseReportSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    // Each optional filter is added only when its criterion is not blank. The ISIN
                    // filter exists only in this half.
                    if (!string.IsNullOrWhiteSpace(vHoldingTypeWiseReportSC.CFROMCODE))
                        vQuery.AppendLine(string.Format(" and tblboholdingnew.cisincode = '{0}' ",
                            EscapeSqlValue(vHoldingTypeWiseReportSC.CFROMCODE)));
                    if (!string.IsNullOrWhiteSpace(vHoldingTypeWiseReportSC.CCLIENTBOID))
                        vQuery.AppendLine(string.Format(" and tblboholdingnew.cclientboid = '{0}' ",
                            EscapeSqlValue(vHoldingTypeWiseReportSC.CCLIENTBOID)));
                    if (!string.IsNullOrWhiteSpace(vHoldingTypeWiseReportSC.CBRANCHCODE))
                        vQuery.AppendLine(string.Format(" and tblclmast.cbranchcode = '{0}' ",
                            EscapeSqlValue(vHoldingTypeWiseReportSC.CBRANCHCODE)));
                    // The family code range applies only when both ends are given. It compares
                    // strings, so 'A10' sorts before 'A9'.
                    if (!string.IsNullOrWhiteSpace(vHoldingTypeWiseReportSC.CFROMFAMILYCODE) &&
                        !string.IsNullOrWhiteSpace(vHoldingTypeWiseReportSC.CTOFAMILYCODE))
                        vQuery.AppendLine(string.Format(
                            " and (tblclmast.cfamilycode >= '{0}' and tblclmast.cfamilycode <= '{1}') ",
                            EscapeSqlValue(vHoldingTypeWiseReportSC.CFROMFAMILYCODE), EscapeSqlValue(vHoldingTypeWiseReportSC.CTOFAMILYCODE)));
                    if (!string.IsNullOrWhiteSpace(vHoldingTypeWiseReportSC.CGROUPCODE))
                        vQuery.AppendLine(string.Format(" and tblclmast.cgroupcode = '{0}' ",
                            EscapeSqlValue(vHoldingTypeWiseReportSC.CGROUPCODE)));
                    // Branch users see only branches tied to their operator name in
                    // tblInternetUser for the financial year, plus sub-branches with
                    // Callowdplogin='Y'. The first append opens the IN list's parenthesis and the
                    // second closes it, so they must stay together.
                    if (vHoldingTypeWiseReportSC.IsBranchLogin)
                    {
                        vQuery.AppendFormat(
                            " and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ",
                            EscapeSqlValue(vHoldingTypeWiseReportSC.CFINANCIALYEAR), vHoldingTypeWiseReportSC.NFIRMNUMBER,
                            EscapeSqlValue(vHoldingTypeWiseReportSC.UserName));
                        vQuery.AppendFormat(
                            " union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ",
                            vHoldingTypeWiseReportSC.NFIRMNUMBER, EscapeSqlValue(vHoldingTypeWiseReportSC.UserName));
                    }

                    // Every selected column that is not summed must appear here. That includes
                    // tblparam's two flags used by the rate call and, in the new-rate path,
                    // nclosingrate. Adding a select column means adding it to this group by too.
                    vQuery.AppendLine(
                        " group by tblclmast.nfirmnumber,tblclmast.cclientboid,tblclmast.cclientname,tblholdingtype.choldingtypedescription, ");
                    vQuery.AppendLine(
                        " tblboholdingnew.cisincode,tblisin.cisinshortname,tblboholdingnew.csettlementid,tblboholdingnew.nholdingqty,tblisin.Csecuritytypedescription,tblisinstatus.cisinlisteddescription,tblcuststatus.ccustomerstatus  , ");
                    vQuery.Append(
                        " tblcustsubstatus.ccustomerstatus,tblcustcategory.CCUSTOMERCATEGORY,tbldpstatus.cdpstatusdescription  ,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cldclientcode,tblclmast.cgroupcode,tblparam.CGETFACEVALUE, tblparam.cgetlastclrate");
                    vQuery.AppendLine(vHoldingTypeWiseReportSC.IsNewClosingRate ? ",tblclosingrate.nclosingrate " : " ");
                }

                // Lists the firm's clients with no holding row at all on DFROMDATE. It fills the
                // holding columns with placeholder text and zeros so the row shape matches the
                // first half.
                if (vHoldingTypeWiseReportSC.ZeroHolding == "A" || vHoldingTypeWiseReportSC.ZeroHolding == "Z")
                {
                    if (vHoldingTypeWiseReportSC.ZeroHolding == "A")
                    {
                        // UNION, not UNION ALL, so identical rows collapse into one.
                        vQuery.AppendLine(" union ");
                    }
                    vQuery.AppendLine(
                        "select tblclmast.nfirmnumber,tblclmast.cclientboid,tblclmast.cclientname,'No Holding ' as choldingtypedescription, ");
                    vQuery.AppendLine("' ' as cisincode,' ' as cisinshortname,' ' as csettlementid,0 as nholdingqty, ");
                    vQuery.AppendFormat("0 as nrate, ");
                    vQuery.AppendFormat("0  as namt, ");
                    vQuery.AppendLine("   ' ' as Csecuritytypedescription, ' ' as cisinlisteddescription,tblcuststatus.ccustomerstatus as cstatus,tblcustsubstatus.ccustomerstatus as csubstatus,tblcustcategory.CCUSTOMERCATEGORY, ");
                    vQuery.AppendLine("tbldpstatus.cdpstatusdescription as cclientstatus,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cldclientcode,tblclmast.cgroupcode ");
                    vQuery.AppendLine(
                        "from tblclmast,tblcldetails,tblcuststatus,tblcustsubstatus,tbldpstatus,tblcustcategory  ");
                    vQuery.AppendFormat("where  tblclmast.nfirmnumber= {0}   ", vHoldingTypeWiseReportSC.NFIRMNUMBER);
                    vQuery.AppendLine("and  tblclmast.nfirmnumber=tblcldetails.nfirmnumber ");
                    vQuery.AppendLine("and  tblclmast.cclientboid=tblcldetails.cclientboid ");
                    vQuery.AppendLine("and  tblclmast.cclientstatus=tbldpstatus.cdpstatus ");
                    vQuery.AppendLine("and  tblcldetails.ncustomerstatuscode=tblcuststatus.ncustomerstatuscode(+) ");
                    vQuery.AppendLine("and  tblcldetails.ncustomerstatuscode=tblcustsubstatus.ncustomerstatuscode(+) ");
                    vQuery.AppendLine("and  tblcldetails.nbosubstatus=tblcustsubstatus.ncustomersubstatuscode(+) ");
                    vQuery.AppendLine("and  tblcldetails.ncustomerproductno=tblcustsubstatus.ncustomerproductno(+) ");
                    vQuery.AppendLine("and  tblcldetails.NCUSTOMERCATEGORYCODE = tblcustcategory.NCUSTOMERCATEGORYCODE ");               
                                      // Skips clients whose BO id equals their
                                      // cdpinternalreferenceno.
                                      vQuery.AppendLine("and  tblclmast.cclientboid<>tblclmast.cdpinternalreferenceno ");
                    // This test ignores the holding-type list. A client holding only types that
                    // were not selected counts as holding and is not listed here.
                    vQuery.AppendLine(
                        string.Format(
                            " and not exists (select 'x' from tblboholdingnew  where tblclmast.nfirmnumber=tblboholdingnew.nfirmnumber and  tblclmast.cclientboid=tblboholdingnew.cclientboid and tblboholdingnew.dholdingdate = to_date('{0}','dd/mm/yyyy') ) ",
                            vHoldingTypeWiseReportSC.DFROMDATE.ToString("dd/MM/yyyy")));
                    // Only the client, branch, family, group code and branch-login filters apply to this half.
                    if (!string.IsNullOrWhiteSpace(vHoldingTypeWiseReportSC.CGROUPCODE))
                        vQuery.AppendLine(string.Format(" and tblclmast.cgroupcode = '{0}' ",
                            EscapeSqlValue(vHoldingTypeWiseReportSC.CGROUPCODE)));
                    if (!string.IsNullOrWhiteSpace(vHoldingTypeWiseReportSC.CCLIENTBOID))
                        vQuery.AppendLine(string.Format(" and tblclmast.cclientboid = '{0}' ",
                            EscapeSqlValue(vHoldingTypeWiseReportSC.CCLIENTBOID)));
                    if (!string.IsNullOrWhiteSpace(vHoldingTypeWiseReportSC.CBRANCHCODE))
                        vQuery.AppendLine(string.Format(" and tblclmast.cbranchcode = '{0}' ",
                            EscapeSqlValue(vHoldingTypeWiseReportSC.CBRANCHCODE)));
                    if (!string.IsNullOrWhiteSpace(vHoldingTypeWiseReportSC.CFROMFAMILYCODE) &&
                        !string.IsNullOrWhiteSpace(vHoldingTypeWiseReportSC.CTOFAMILYCODE))
                        vQuery.AppendLine(string.Format(
                            " and (tblclmast.cfamilycode >= '{0}' and tblclmast.cfamilycode <= '{1}') ",
                            EscapeSqlValue(vHoldingTypeWiseReportSC.CFROMFAMILYCODE), EscapeSqlValue(vHoldingTypeWiseReportSC.CTOFAMILYCODE)));
                    if (vHoldingTypeWiseReportSC.IsBranchLogin)
                    {
                        vQuery.AppendFormat(
                            " and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ",
                            EscapeSqlValue(vHoldingTypeWiseReportSC.CFINANCIALYEAR), vHoldingTypeWiseReportSC.NFIRMNUMBER,
                            EscapeSqlValue(vHoldingTypeWiseReportSC.UserName));
                        vQuery.AppendFormat(
                            " union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ",
                            vHoldingTypeWiseReportSC.NFIRMNUMBER, EscapeSqlValue(vHoldingTypeWiseReportSC.UserName));
                    }
                }
                // The command is created only once the SQL text is final. In the Z path no
                // holding-type names were collected, so the loop binds nothing.
                command = currentDatabase.GetSqlStringCommand(vQuery.ToString());
                for (int i = 0; i < vHoldingTypes.Count; i++)
                {
                    // Parameter names are given without the colon used in the SQL text, and every
                    // value is bound as a string.
                    currentDatabase.AddInParameter(command, "pholdingtype" + i, DbType.String, vHoldingTypes[i]);
                }

                // Any exception goes to DALException.SendException, and the command is disposed in
                // finally.
                dsHoldingTypeData = currentDatabase.ExecuteDataSet(command);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
            return dsHoldingTypeData;
        }
    }
}
