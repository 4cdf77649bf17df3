/*
 * Totals a client's unbilled obligation charges between two dates by building one Oracle query and
 * running it through ExecuteDataTable. The result has one row per client, transaction date, ISIN
 * and fee description. The ref lcErrorMessage carries the query text on success. On failure it
 * carries the stack trace, and the exception is rethrown to the caller.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// vFromdate and vTodate go into Oracle to_date with the dd/mm/yyyy mask, so they must
        /// arrive as text in that form. vboid is passed through EscapeSqlLiteral and compared for
        /// an exact match with cclientboid.
        /// </summary>
        public DataTable GetObligationbillZoom(int vFirmnumber, string vFromdate, string vTodate, string vboid, ref string lcErrorMessage, bool lbReturnError = false)
        {

            StringBuilder lcquery = null;
            try
            {
                lcquery = new StringBuilder();
                lcquery.AppendFormat(" select TBLCDSLOBLIGETORYBILL.cclientboid,TBLCDSLOBLIGETORYBILL.dtransactiondate,TBLCDSLOBLIGETORYBILL.cisincode,TBLCDSLISIN.cisinshortname,  TBLCDSLDPCLFEES.cnewfeesdescription,");
                // nbillamt adds the rate to every tax column and the stamp duty, with nvl turning
                // each null into 0. For example, rate 10, CGST 0.9, SGST 0.9 and all others null
                // gives 11.8 for that row, and the rows in a group are then summed.
                lcquery.AppendFormat(" sum(nvl(TBLCDSLOBLIGETORYBILL.nrateapplied,0)+nvl(TBLCDSLOBLIGETORYBILL.nservicetax,0)+nvl(TBLCDSLOBLIGETORYBILL.nservicetaxiv,0) ");
                lcquery.AppendFormat(" +nvl(TBLCDSLOBLIGETORYBILL.nservicetaxv,0)+nvl(TBLCDSLOBLIGETORYBILL.ncgststax,0)+nvl(TBLCDSLOBLIGETORYBILL.nsgststax,0)+nvl(TBLCDSLOBLIGETORYBILL.nigststax,0)+nvl(TBLCDSLOBLIGETORYBILL.nugststax,0)+nvl(TBLCDSLOBLIGETORYBILL.nservicetaxkerala,0)+nvl(TBLCDSLOBLIGETORYBILL.nstampduty,0)) as nbillamt ,sum(nvl(TBLCDSLOBLIGETORYBILL.nservicetax,0)) as nservicetax, ");
                lcquery.AppendFormat(" sum(nvl(TBLCDSLOBLIGETORYBILL.nservicetaxiv,0)) as nservicetaxiv, ");
                lcquery.AppendFormat(" sum(nvl(TBLCDSLOBLIGETORYBILL.nservicetaxv,0))  as nservicetaxv ,sum(nvl(TBLCDSLOBLIGETORYBILL.ncgststax,0)) as ncgststax ,sum(nvl(TBLCDSLOBLIGETORYBILL.nsgststax,0)) as nsgststax, sum(nvl(TBLCDSLOBLIGETORYBILL.nigststax,0)) as nigststax , sum(nvl(TBLCDSLOBLIGETORYBILL.nugststax,0)) as nugststax, ");
                lcquery.AppendFormat(" sum(nvl(TBLCDSLOBLIGETORYBILL.nservicetaxkerala, 0)) as nservicetaxkerala , ");
                lcquery.AppendFormat(" sum(nvl(TBLCDSLOBLIGETORYBILL.nstampduty,0)) as nstampduty ");
                lcquery.AppendFormat(" from TBLCDSLOBLIGETORYBILL,TBLCDSLISIN,TBLCDSLDPCLFEES ");
                lcquery.AppendFormat(" where TBLCDSLOBLIGETORYBILL.nfirmnumber= {0} ", vFirmnumber);
                // The (+) makes this an Oracle outer join, so charges whose ISIN is missing from
                // TBLCDSLISIN still appear with a null short name. The fee join further down is an
                // inner join, so rows whose fee code has no match are left out.
                lcquery.AppendFormat(" and  TBLCDSLOBLIGETORYBILL.cisincode=TBLCDSLISIN.cisincode(+) ");
                // Only charges still flagged 'N' in ctransactionbilled are totalled.
                lcquery.AppendFormat(" and TBLCDSLOBLIGETORYBILL.ctransactionbilled='N' ");
                lcquery.AppendFormat(" and TBLCDSLOBLIGETORYBILL.cclientboid='{0}' ", EscapeSqlLiteral(vboid));
                lcquery.AppendFormat(" and TBLCDSLOBLIGETORYBILL.nfeescode=TBLCDSLDPCLFEES.nfeescode ");
                lcquery.AppendFormat(" and TBLCDSLOBLIGETORYBILL.dtransactiondate>= to_date('{0}', 'dd/mm/yyyy')  ", EscapeSqlLiteral(vFromdate));
                lcquery.AppendFormat(" and TBLCDSLOBLIGETORYBILL.dtransactiondate<=  to_date('{0}', 'dd/mm/yyyy')  ", EscapeSqlLiteral(vTodate));
                lcquery.AppendFormat(" group by TBLCDSLOBLIGETORYBILL.cclientboid,TBLCDSLOBLIGETORYBILL.dtransactiondate,TBLCDSLOBLIGETORYBILL.cisincode,TBLCDSLISIN.cisinshortname, TBLCDSLDPCLFEES.cnewfeesdescription  ");
                // This is set before the query runs, so if ExecuteDataTable throws, the catch
                // block overwrites it.
                lcErrorMessage = "OKQuery : " + lcquery.ToString();

                return ExecuteDataTable(lcquery.ToString());
            }
            catch (Exception ex)
            {

                // lcErrorMessage is a ref parameter, so this text reaches the caller even though
                // the exception is rethrown. The query text is added only when lbReturnError is
                // true.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage += System.Environment.NewLine + "Query : " + lcquery.ToString();
                }
                throw;
            }


        }

    }
}
