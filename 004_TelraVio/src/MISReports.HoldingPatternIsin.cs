/*
 * Builds Oracle SQL text for depository holding-pattern and import/export batch reports and runs
 * it through ExecuteDataTable, returning the resulting DataTable. Each public method appends
 * clauses to a StringBuilder. Firm number, dates and filters go straight into the text, with dates
 * written as dd/MM/yyyy strings that to_date reads back on the database side. The holding-pattern
 * queries value each ISIN's quantity by a rate from the dpcdsl closing-rate functions, fed with
 * face-value and last-closing-rate settings taken from TBLCDSLPARAMETER for the firm. Results are
 * reported through the ref lcErrorMessage as an "OK" text or as "Error : " plus the stack trace,
 * and on failure the exception is rethrown.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Oracle.ManagedDataAccess.Client;
namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        /// <summary>
        /// Returns one ISIN's holdings of holding type 1 on vHolddate, valued at the rate for
        /// vMrkdate. vExchangecode is not used in the query. The query first derives a per-ISIN
        /// rate in the tblclosingrate CTE, then joins it to the summed holdings so each output row
        /// carries quantity, rate and value.
        /// </summary>
        public DataTable GetDataForHoldingPatterIsinZoom(long vFirmnumber, string vISINID, DateTime vHolddate, DateTime vMrkdate
               , long vExchangecode, ref string lcErrorMessage, bool lbReturnError = false)
        {

            StringBuilder lcQuery = new StringBuilder();
            string lcGetFaceValue = string.Empty;
            string lcGetlastclrate = string.Empty;

            try
            {
                // Doubles every single quote so the ISIN stays inside the quoted SQL literal it is
                // placed in. A null ISIN becomes an empty literal, which matches no rows.
                string lcIsinLiteral = (vISINID ?? string.Empty).Replace("'", "''");
                // tblparam holds the firm's face-value and last-closing-rate settings, so the rate
                // function below reads them by join instead of a separate round trip. If the firm
                // has no parameter row, tblparam is empty, tblclosingrate is empty too, and the
                // report returns no rows.
                lcQuery.AppendFormat(@" with tblparam as (select TBLCDSLPARAMETER.cgetfacevalue, TBLCDSLPARAMETER.cGetlastclrate,TBLCDSLPARAMETER.nfirmnumber ");
                lcQuery.AppendFormat(@" from TBLCDSLPARAMETER   where nfirmnumber = {0}), ", vFirmnumber);
                // The rate is taken for vMrkdate, while the holdings themselves are filtered on
                // vHolddate. The two dates are independent inputs.
                lcQuery.AppendFormat(@" tblclosingrate as (select TBLCDSLISINdetails.cisincode,dpcdsl.newclosingrate(TBLCDSLISINdetails.cisincode, to_date('{0}', 'dd/mm/yyyy'), tblparam.cgetfacevalue, tblparam.cGetlastclrate) ", vMrkdate.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(@" .getrate() as nclosingrate  from (select TBLCDSLBOHOLDINGNEW.cisincode, TBLCDSLBOHOLDINGNEW.nfirmnumber from TBLCDSLBOHOLDINGNEW, TBLCDSLISIN ");
                lcQuery.AppendFormat(@" where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0}  and TBLCDSLBOHOLDINGNEW.dholdingdate =  to_date('{1}', 'dd/mm/yyyy') ", vFirmnumber, vHolddate.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(@" and TBLCDSLBOHOLDINGNEW.cisincode = '{0}' ", lcIsinLiteral);
                // Grouping by ISIN and firm reduces the holding rows to one row per ISIN, so
                // newclosingrate is evaluated once per ISIN rather than once per holding row. The
                // join to TBLCDSLISIN drops ISINs that have no master row.
                lcQuery.AppendFormat(@" and TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode  group by TBLCDSLBOHOLDINGNEW.cisincode, TBLCDSLBOHOLDINGNEW.nfirmnumber) TBLCDSLISINdetails,  tblparam ");
                lcQuery.AppendFormat(@" where TBLCDSLISINdetails.nfirmnumber = tblparam.nfirmnumber)    ");
                lcQuery.AppendLine(@"Select TBLCDSLBOHOLDINGNEW.CISINCODE,TBLCDSLISIN.CISINSHORTNAME As CISINSHORTNAME,TBLCDSLHOLDINGTYPE.choldingtypedescription, ");
                // NFREEBAL is the summed quantity with null quantities counted as 0.
                lcQuery.AppendLine(@"DECODE(Sum(nvl(TBLCDSLBOHOLDINGNEW.nholdingqty, 0)),0,0,Sum(nvl(TBLCDSLBOHOLDINGNEW.nholdingqty, 0))) As NFREEBAL, ");
                lcQuery.AppendFormat(@"tblclosingrate.nclosingrate as NPER, ");
                // NVAL multiplies the summed quantity by the single rate for the group. For
                // example, 150 units at a rate of 42.5 give 6375.
                lcQuery.AppendFormat(@"sum(nvl(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY,0))*tblclosingrate.nclosingrate  as NVAL  ");
                lcQuery.AppendLine(@"from TBLCDSLBOHOLDINGNEW  TBLCDSLBOHOLDINGNEW,TBLCDSLISIN TBLCDSLISIN,   TBLCDSLHOLDINGTYPE,tblclosingrate ");
                lcQuery.AppendLine(@"Where TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode ");
                lcQuery.AppendLine(@" and TBLCDSLBOHOLDINGNEW.nholdingtype = TBLCDSLHOLDINGTYPE.nholdingtype ");
                lcQuery.AppendLine(string.Format(" and TBLCDSLBOHOLDINGNEW.nfirmnumber ={0} ", vFirmnumber));
                lcQuery.AppendLine(string.Format(" and TBLCDSLBOHOLDINGNEW.cisincode = '{0}' ", lcIsinLiteral));
                lcQuery.AppendLine(string.Format(" and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ", vHolddate.ToString("dd/MM/yyyy")));
                // Only positive quantities of holding type 1 are counted, so zero or negative rows
                // never reach the sums.
                lcQuery.AppendLine("  and TBLCDSLBOHOLDINGNEW.nholdingqty > 0 ");
                lcQuery.AppendLine(string.Format(" and TBLCDSLBOHOLDINGNEW.nholdingtype =1 "));
                // This is an inner join to tblclosingrate, so an ISIN without a computed rate row
                // is left out of the result.
                lcQuery.AppendLine(@" and TBLCDSLBOHOLDINGNEW.cisincode=tblclosingrate.cisincode ");
                lcQuery.AppendLine(@" group by TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLISIN.cisinshortname, ");
                lcQuery.AppendLine(@" TBLCDSLHOLDINGTYPE.choldingtypedescription,tblclosingrate.nclosingrate ");
                lcQuery.AppendLine(@" order by TBLCDSLISIN.cisinshortname ");
                // The message is set before execution, so on success the caller receives "OK"
                // followed by the full query text. The catch block overwrites it if execution
                // throws.
                lcErrorMessage = "OK" + lcQuery.ToString();
                return this.ExecuteDataTable(lcQuery.ToString());

            }
            catch (Exception ex)
            {
                // lcErrorMessage is a ref parameter, so the caller still sees this text even
                // though the exception is rethrown below.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }

        }

        /// <summary>
        /// Returns, for every ISIN held on vHolddate, the quantity and value per holding type and
        /// each row's percentage share of the total value across the selected types.
        /// vIsNewClosingRate selects between two SQL shapes. The old shape calls dpcdsl.closingrate
        /// with parameters fetched beforehand. The new shape calls dpcdsl.newclosingrate with
        /// parameters joined inside the SQL and computes the rate once in a shared CTE.
        /// </summary>
        public DataTable GetDataForHoldingPatterIsin(long vFirmnumber, string vHoldTypeOption, DateTime vHolddate
              , DateTime vMrkdate, bool vIsNewClosingRate
              , ref string lcErrorMessage, bool lbReturnError = false)
        {


            StringBuilder lcQuery = new StringBuilder();
            string lcClosingRateQuery = string.Empty;
            string lcGetFaceValue = string.Empty;
            string lcGetlastclrate = string.Empty;
            string cParamFields = string.Empty;
            try
            {
                // The comma-separated type list is rebuilt from parsed longs before it is placed
                // inside SQL "in (...)" clauses. A non-numeric or empty entry throws here, inside
                // the try, and is reported like any query failure.
                vHoldTypeOption = ToHoldTypeList(vHoldTypeOption);
                if (vIsNewClosingRate == false)
                {
                    string lcGetParamQuery = string.Format("select TBLCDSLPARAMETER.cgetfacevalue,TBLCDSLPARAMETER.cGetlastclrate from TBLCDSLPARAMETER where nfirmnumber= {0} ", vFirmnumber);
                    DataTable lcClRate = new DataTable();
                    // Reads the firm's settings first, so their values can be written into the
                    // closingrate calls as string literals. If the firm has no parameter row,
                    // Rows[0] throws and the method reports an error.
                    lcClRate = this.ExecuteDataTable(lcGetParamQuery.ToString());
                    lcGetFaceValue = lcClRate.Rows[0]["cgetfacevalue"].ToString();
                    lcGetlastclrate = lcClRate.Rows[0]["cGetlastclrate"].ToString();
                    // The holdingtype CTE restricts the selected types to those listed, and it
                    // later supplies each row's description through an inner join.
                    lcQuery.AppendFormat(@" with holdingtype as ");
                    lcQuery.AppendFormat(@" ( select TBLCDSLHOLDINGTYPE.nholdingtype, TBLCDSLHOLDINGTYPE.choldingtypedescription ");
                    lcQuery.AppendFormat(@" from TBLCDSLHOLDINGTYPE where TBLCDSLHOLDINGTYPE.nholdingtype in ({0})), ", vHoldTypeOption);

                    lcQuery.AppendFormat(@"  holdingvalue as     ");
                    // holdingvalue has no group by, so it yields exactly one row: the total value
                    // of all selected holdings. The market date is passed as a dd/MM/yyyy string
                    // rather than through to_date, and the two settings are passed as quoted
                    // literals.
                    lcQuery.AppendFormat(@"  (select sum(isinholding.ntotalholdingqty * dpcdsl.closingrate(isinholding.cisincode,'{0}','{1}','{2}') ", vMrkdate.ToString("dd/MM/yyyy"), lcGetFaceValue, lcGetlastclrate);
                    lcQuery.AppendFormat(@"               .getrate()) as totalholdingvalue  ");
                    // Quantities are summed per ISIN before being multiplied by the rate, so each
                    // ISIN's rate is applied once to its total quantity.
                    lcQuery.AppendFormat(@"     from (select TBLCDSLBOHOLDINGNEW.cisincode, sum(TBLCDSLBOHOLDINGNEW.nholdingqty) as ntotalholdingqty ");
                    lcQuery.AppendFormat(@"              from TBLCDSLBOHOLDINGNEW ");
                    lcQuery.AppendFormat(@"             where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                    lcQuery.AppendFormat(@"               and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}', 'dd/MM/yyyy') ", vHolddate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat(@"               and TBLCDSLBOHOLDINGNEW.nholdingtype in ({0}) ", vHoldTypeOption);
                    lcQuery.AppendFormat(@"             group by TBLCDSLBOHOLDINGNEW.cisincode) isinholding),                 ");

                    // clexposure yields one row per firm, ISIN and holding type, with the summed
                    // quantity as nfreebal and quantity times rate as namount.
                    lcQuery.AppendFormat(@" clexposure as                                                                 ");
                    lcQuery.AppendFormat(@"  (select TBLCDSLBOHOLDINGNEW.nfirmnumber, TBLCDSLBOHOLDINGNEW.cisincode,            ");
                    lcQuery.AppendFormat(@"          sum(TBLCDSLBOHOLDINGNEW.nholdingqty) as nfreebal,                        ");
                    lcQuery.AppendFormat(@"          sum(TBLCDSLBOHOLDINGNEW.nholdingqty * isinclrate.clrate) as namount,     ");
                    lcQuery.AppendFormat(@"          TBLCDSLBOHOLDINGNEW.nholdingtype                                         ");
                    lcQuery.AppendFormat(@"     from TBLCDSLBOHOLDINGNEW,                                                     ");
                    // isinclrate computes one rate per ISIN for the selected types and date. The
                    // group by leaves a single row per ISIN, so the join below does not multiply
                    // holding rows.
                    lcQuery.AppendFormat(@"          (select distinct TBLCDSLBOHOLDINGNEW.cisincode,                          ");
                    lcQuery.AppendFormat(@"                            dpcdsl.closingrate(TBLCDSLBOHOLDINGNEW.cisincode, '{0}','{1}','{2}') ", vMrkdate.ToString("dd/MM/yyyy"), lcGetFaceValue, lcGetlastclrate);
                    lcQuery.AppendFormat(@"                            .getrate() as clrate                               ");
                    lcQuery.AppendFormat(@"              from TBLCDSLBOHOLDINGNEW                                             ");
                    lcQuery.AppendFormat(@"             where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                    lcQuery.AppendFormat(@"               and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}', 'dd/MM/yyyy')  ", vHolddate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat(@"               and TBLCDSLBOHOLDINGNEW.nholdingtype in ({0})  ", vHoldTypeOption);
                    lcQuery.AppendFormat(@"             group by TBLCDSLBOHOLDINGNEW.cisincode) isinclrate          ");
                    lcQuery.AppendFormat(@"    where TBLCDSLBOHOLDINGNEW.nfirmnumber =  {0} ", vFirmnumber);
                    lcQuery.AppendFormat(@"      and TBLCDSLBOHOLDINGNEW.dholdingdate =  to_date('{0}', 'dd/MM/yyyy')  ", vHolddate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat(@"      and TBLCDSLBOHOLDINGNEW.nholdingtype in ({0})  ", vHoldTypeOption);
                    lcQuery.AppendFormat(@"      and TBLCDSLBOHOLDINGNEW.cisincode = isinclrate.cisincode          ");
                    lcQuery.AppendFormat(@"    group by TBLCDSLBOHOLDINGNEW.nfirmnumber, TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLBOHOLDINGNEW.nholdingtype)  ");

                    // holdingvalue's single row is cross joined with every clexposure row, so each
                    // row is divided by the same grand total.
                    lcQuery.AppendFormat(@" select clexposure.cisincode, TBLCDSLISIN.cisinshortname as cisinshortname, clexposure.nfreebal, clexposure.namount as nval, ");
                    // nper is the row's share of the total as a percentage, rounded to 4 places.
                    // For example, 2500 out of 10000 gives 2500*100/10000 = 25.0000. A zero total
                    // yields 0 instead of a division error.
                    lcQuery.AppendFormat(@"        case when holdingvalue.totalholdingvalue=0 then 0 else round(((clexposure.namount * 100) / holdingvalue.totalholdingvalue), 4) end as nper, holdingtype.nholdingtype, holdingtype.choldingtypedescription as CHOLDINGTYPEDESCRIPTION ");
                    lcQuery.AppendFormat(@"  from clexposure, TBLCDSLISIN, holdingvalue, holdingtype ");
                    // The (+) makes TBLCDSLISIN optional, so holdings whose ISIN has no master row
                    // still appear, with a null short name.
                    lcQuery.AppendFormat(@"  where clexposure.cisincode = TBLCDSLISIN.cisincode(+)  ");
                    lcQuery.AppendFormat(@"  and clexposure.nholdingtype = holdingtype.nholdingtype ");
                    lcQuery.AppendFormat(@"  order by clexposure.cisincode,clexposure.nholdingtype  ");
                }
                else
                {
                    // In this branch the settings are joined inside the SQL, so nothing is fetched
                    // beforehand. A firm without a parameter row gives empty results rather than
                    // an exception.
                    lcQuery.AppendFormat(@" with    tblparam as                  ");
                    lcQuery.AppendFormat(@" (select TBLCDSLPARAMETER.cgetfacevalue,  ");
                    lcQuery.AppendFormat(@"         TBLCDSLPARAMETER.cGetlastclrate, ");
                    lcQuery.AppendFormat(@"         TBLCDSLPARAMETER.nfirmnumber     ");
                    lcQuery.AppendFormat(@"    from TBLCDSLPARAMETER                 ");
                    lcQuery.AppendFormat(@"   where nfirmnumber =  {0} ), ", vFirmnumber);

                    lcQuery.AppendFormat(@" holdingtype as                    ");
                    lcQuery.AppendFormat(@" (select TBLCDSLHOLDINGTYPE.nholdingtype, TBLCDSLHOLDINGTYPE.choldingtypedescription ");
                    lcQuery.AppendFormat(@"    from TBLCDSLHOLDINGTYPE   ");
                    lcQuery.AppendFormat(@"   where TBLCDSLHOLDINGTYPE.nholdingtype in ({0}) ), ", vHoldTypeOption);

                    // tblclosingrate computes one rate per ISIN held by the firm on the holding
                    // date, whatever the holding type, and only for ISINs present in TBLCDSLISIN.
                    // holdingvalue and clexposure both reuse it.
                    lcQuery.AppendFormat(@" tblclosingrate as                   ");
                    lcQuery.AppendFormat(@" (select TBLCDSLISINdetails.cisincode,  ");
                    // Unlike the old branch, the market date reaches newclosingrate as a real date
                    // through to_date.
                    lcQuery.AppendFormat(@"         dpcdsl.newclosingrate(TBLCDSLISINdetails.cisincode, to_date('{0}', 'dd/mm/yyyy'), tblparam.cgetfacevalue, tblparam.cGetlastclrate) ", vMrkdate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat(@"         .getrate() as nclosingrate                                      ");
                    lcQuery.AppendFormat(@"    from (select TBLCDSLBOHOLDINGNEW.cisincode, TBLCDSLBOHOLDINGNEW.nfirmnumber  ");
                    lcQuery.AppendFormat(@"            from TBLCDSLBOHOLDINGNEW, TBLCDSLISIN                                ");
                    lcQuery.AppendFormat(@"           where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                    lcQuery.AppendFormat(@"             and TBLCDSLBOHOLDINGNEW.dholdingdate =  to_date('{0}', 'dd/mm/yyyy')  ", vHolddate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat(@"             and TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode           ");
                    lcQuery.AppendFormat(@"           group by TBLCDSLBOHOLDINGNEW.cisincode, TBLCDSLBOHOLDINGNEW.nfirmnumber) TBLCDSLISINdetails, ");
                    lcQuery.AppendFormat(@"         tblparam                                                                           ");
                    lcQuery.AppendFormat(@"   where TBLCDSLISINdetails.nfirmnumber = tblparam.nfirmnumber),                                ");

                    // This is the same single-row grand total as in the old branch, but it joins
                    // tblclosingrate. ISINs without a rate row therefore drop out of the total.
                    lcQuery.AppendFormat(@"   holdingvalue as                                                                          ");
                    lcQuery.AppendFormat(@" (select sum(isinholding.ntotalholdingqty * tblclosingrate.nclosingrate) as totalholdingvalue ");
                    lcQuery.AppendFormat(@"    from (select TBLCDSLBOHOLDINGNEW.cisincode,                             ");
                    lcQuery.AppendFormat(@"                 sum(TBLCDSLBOHOLDINGNEW.nholdingqty) as ntotalholdingqty   ");
                    lcQuery.AppendFormat(@"            from TBLCDSLBOHOLDINGNEW                                        ");
                    lcQuery.AppendFormat(@"           where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0}   ", vFirmnumber);
                    lcQuery.AppendFormat(@"             and TBLCDSLBOHOLDINGNEW.dholdingdate =  to_date('{0}', 'dd/MM/yyyy') ", vHolddate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat(@"             and TBLCDSLBOHOLDINGNEW.nholdingtype in ({0}) ", vHoldTypeOption);
                    lcQuery.AppendFormat(@"           group by TBLCDSLBOHOLDINGNEW.cisincode) isinholding,   ");
                    lcQuery.AppendFormat(@"         tblclosingrate                                       ");
                    lcQuery.AppendFormat(@"   where isinholding.cisincode = tblclosingrate.cisincode),   ");

                    // Each holding row is multiplied by its ISIN's rate and summed per firm, ISIN
                    // and type. The inner join to tblclosingrate excludes ISINs without a rate.
                    lcQuery.AppendFormat(@"   clexposure as                                              ");
                    lcQuery.AppendFormat(@" (select TBLCDSLBOHOLDINGNEW.nfirmnumber,                         ");
                    lcQuery.AppendFormat(@"          TBLCDSLBOHOLDINGNEW.cisincode,                          ");
                    lcQuery.AppendFormat(@"         sum(TBLCDSLBOHOLDINGNEW.nholdingqty) as nfreebal,        ");
                    lcQuery.AppendFormat(@"         sum(TBLCDSLBOHOLDINGNEW.nholdingqty * tblclosingrate.nclosingrate) as namount, ");
                    lcQuery.AppendFormat(@"         TBLCDSLBOHOLDINGNEW.nholdingtype          ");
                    lcQuery.AppendFormat(@"    from TBLCDSLBOHOLDINGNEW, tblclosingrate       ");
                    lcQuery.AppendFormat(@"   where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0}  ", vFirmnumber);
                    lcQuery.AppendFormat(@"     and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}', 'dd/MM/yyyy') ", vHolddate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat(@"     and TBLCDSLBOHOLDINGNEW.nholdingtype in ({0}) ", vHoldTypeOption);
                    lcQuery.AppendFormat(@"     and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode ");
                    lcQuery.AppendFormat(@"   group by TBLCDSLBOHOLDINGNEW.nfirmnumber,                      ");
                    lcQuery.AppendFormat(@"          TBLCDSLBOHOLDINGNEW.cisincode,                          ");
                    lcQuery.AppendFormat(@"         TBLCDSLBOHOLDINGNEW.nholdingtype)                     ");

                    lcQuery.AppendFormat(@"select clexposure.cisincode,                                  ");
                    lcQuery.AppendFormat(@"       TBLCDSLISIN.cisinshortname as cisinshortname,              ");
                    lcQuery.AppendFormat(@"       clexposure.nfreebal,                                   ");
                    lcQuery.AppendFormat(@"       clexposure.namount as nval,                            ");
                    // This is the same percentage rule as the old branch: rounded to 4 places, and
                    // 0 when the total is zero.
                    lcQuery.AppendFormat(@"      case when holdingvalue.totalholdingvalue=0 then 0 else round(((clexposure.namount * 100) / holdingvalue.totalholdingvalue), ");
                    lcQuery.AppendFormat(@"             4) end  as nper,           ");
                    lcQuery.AppendFormat(@"       holdingtype.nholdingtype,        ");
                    lcQuery.AppendFormat(@"       holdingtype.choldingtypedescription as CHOLDINGTYPEDESCRIPTION ");
                    lcQuery.AppendFormat(@"  from clexposure, TBLCDSLISIN, holdingvalue, holdingtype                 ");
                    lcQuery.AppendFormat(@" where clexposure.cisincode = TBLCDSLISIN.cisincode(+)                    ");
                    lcQuery.AppendFormat(@"   and clexposure.nholdingtype = holdingtype.nholdingtype             ");
                    lcQuery.AppendFormat(@" order by clexposure.cisincode, clexposure.nholdingtype               ");
                }

                // On success the caller receives "OK" followed by the query text, whichever branch
                // built it.
                lcErrorMessage = "OK" + lcQuery.ToString();
                DataTable lcTable = new DataTable();
                return this.ExecuteDataTable(lcQuery.ToString());

            }
            catch (Exception ex)
            {
                // The failure message already ends with the query text. When lbReturnError is set,
                // the query is appended again on its own line after "Query :".
                lcErrorMessage = "Error : " + ex.StackTrace.ToString() + lcQuery.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }

        }

        /// <summary>
        /// Normalises a comma-separated list by parsing each trimmed piece as a long with invariant
        /// culture and joining the results with commas. For example, " 1, 2 ,03" becomes "1,2,3". A
        /// null or empty input splits into one empty piece, and long.Parse throws FormatException
        /// for it, as it does for any non-numeric piece.
        /// </summary>
        private static string ToHoldTypeList(string vHoldTypeOption)
        {
            return string.Join(",", (vHoldTypeOption ?? string.Empty).Split(',')
                .Select(s => long.Parse(s.Trim(), System.Globalization.CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Lists the firm's import batches with readable labels for file type, batch type and
        /// status, optionally filtered by file type and import date. The filter text is built
        /// before the try, so only query building and execution are covered by the error handling.
        /// </summary>
        public DataTable GetDataForImportBatch(long vFirmnumber, int vFiletype, DateTime? vFromdate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();
            string lcCondition = string.Empty;
            string lcGetParamQuery = string.Empty;
            // Only file types 3, 4, 5 and 10 add a filter. Any other value leaves the condition
            // empty, so batches of every file type are returned.
            switch (vFiletype)
            {
                case 3:
                    lcCondition = " and TBLCDSLIMPBATCH.nfiletype = 3 ";
                    break;
                case 5:
                    lcCondition = " and TBLCDSLIMPBATCH.nfiletype = 5 ";
                    break;
                case 4:
                    lcCondition = " and  TBLCDSLIMPBATCH.nfiletype = 4 ";
                    break;
                case 10:
                    lcCondition = " and TBLCDSLIMPBATCH.nfiletype = 10 ";
                    break;
            }

            // A null vFromdate adds no date condition. Otherwise only batches imported on exactly
            // that day match.
            if (vFromdate != null)
            {
                lcCondition += string.Format(" and TBLCDSLIMPBATCH.dimportdate = to_date('{0}','dd/mm/yyyy') ", vFromdate.Value.ToString("dd/MM/yyyy"));
            }
            try
            {
                lcQuery.AppendLine("select TBLCDSLCOMPANY.ndpid,  ");
                lcQuery.AppendLine("TBLCDSLIMPBATCH.dimportdate as dimportdate, ");
                // The decode maps the four filterable codes to labels. Any other nfiletype gets a
                // null cfiletype.
                lcQuery.AppendLine("decode(TBLCDSLIMPBATCH.nfiletype, ");
                lcQuery.AppendLine("       3,'On Market',   ");
                lcQuery.AppendLine("       4,'Interdepository',  ");
                lcQuery.AppendLine("       5,'Off Market',  ");
                lcQuery.AppendLine("       10,'Early Pay-in') as cfiletype,  ");
                lcQuery.AppendLine("TBLCDSLIMPBATCH.nimpbatchno,  ");
                lcQuery.AppendLine("TBLCDSLIMPBATCH.nnoofinstructions,  ");
                // Batch type codes other than N and P, and status codes outside the six listed,
                // come back as null labels.
                lcQuery.AppendLine("decode(TBLCDSLIMPBATCH.cbatchtype, 'N', 'Normal', 'P', 'POA') as cbatchtype,  ");
                lcQuery.AppendLine("decode(TBLCDSLIMPBATCH.cbatchstatus,  ");
                lcQuery.AppendLine("       'A','Imported',  ");
                lcQuery.AppendLine("       'V','Verified',  ");
                lcQuery.AppendLine("       'R','Re-Verified',  ");
                lcQuery.AppendLine("       'U','Un-Verified',  ");
                lcQuery.AppendLine("       'D','Deleted',  ");
                lcQuery.AppendLine("       'E','Exported') as cbatchstatus ,  ");
                lcQuery.AppendLine(" TBLCDSLIMPBATCH.cimportformat  ");
                lcQuery.AppendLine(" From TBLCDSLIMPBATCH, TBLCDSLCOMPANY  ");
                lcQuery.AppendLine(string.Format(" where TBLCDSLIMPBATCH.nfirmnumber = {0} ", vFirmnumber));
                lcQuery.AppendLine("  and TBLCDSLIMPBATCH.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber  ");
                // The condition may hold a file-type filter, a date filter, both or neither. An
                // empty string adds nothing.
                if (string.IsNullOrWhiteSpace(lcCondition) == false)
                {
                    lcQuery.AppendLine(string.Format("{0}", lcCondition));
                }
                // Ordering uses the dimportdate column alias defined in the select list.
                lcQuery.AppendLine(" order by dimportdate ");
                lcErrorMessage = "OK";
                // Unlike the holding queries, the success message here is plain "OK" with no query
                // text.
                return this.ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Lists the distinct import/export entries recorded for the firm between two dates,
        /// optionally limited to one file-type flag.
        /// </summary>
        public DataTable GetListForImportExport(long lnFirmnumber, DateTime vFromdate, DateTime vTodate
          , string lcImpExpFlag, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = null;
            string lcQueryImpExp = string.Empty;
            string lcGroupby = string.Empty;
            try
            {
                lcQuery = new StringBuilder();
                // The first column combines option and file code as "option - code". The raw parts
                // are also returned separately as coption1 and cfilecode. Any cFILETYPE other than
                // 'I' is labelled Export.
                lcQuery.AppendLine("   select distinct coption||' - '||cfilecode as coption, decode(cFILETYPE, 'I', 'Import', 'Export') as cfiletype,  cfiledescription ,coption as coption1 ,cfilecode as cfilecode  ");
                lcQuery.AppendLine(" from TBLCDSLIMPEXP ");
                lcQuery.AppendFormat(" where nfirmnumber = {0} ", lnFirmnumber);
                // Both ends of the date range are inclusive.
                lcQuery.AppendFormat(" and (cimpexpdate >= to_date('{0}','dd/mm/yyyy') and cimpexpdate <=to_date('{1}','dd/mm/yyyy') ) ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcImpExpFlag))
                {
                    // The flag is compared with cfiletype after its quotes are doubled. Null,
                    // empty or whitespace flags skip the filter, so both imports and exports are
                    // listed.
                    lcQuery.AppendFormat("and cfiletype = '{0}' ", lcImpExpFlag.Replace("'", "''"));
                }
                lcQuery.AppendLine("order by coption, cFILETYPE, cfiledescription ");
                lcErrorMessage = "OK";
                // With lbReturnError set, the success message also carries the query text, in the
                // same "Query :" form used on failure.
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                return this.ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                // This follows the same failure pattern as the other methods: the stack trace,
                // optionally the query text, then a rethrow.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }
    }
}
