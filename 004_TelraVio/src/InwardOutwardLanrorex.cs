/*
 * Reads one firm's inward/outward register rows for a single day from an Oracle table into a
 * DataTable via the inherited ExecuteDataTable. The ref message reports "OK" or the failure, while
 * any exception still reaches the caller.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Globalization;
using System.Text;

namespace TelraVio
{
    public class InwardOutwardLanrorex : ValidateConnection
    {
        public DataTable GetDataForInwardOutward(long vFirmnumber, DateTime vIODate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            var lcSql = new StringBuilder();
            try
            {
                lcSql.AppendFormat(" Select Diodate, Cinwardoutward, Cioreceivedfrom, Ciodpid, Ciotradingcode, Cioname, Cioparticulars, Ciodescription,");
                lcSql.AppendFormat(" Ciodrfdrnnumber, Nioquantity, Nionoofcertificate, Ciosignature, Cioactiontaken,");
                lcSql.AppendFormat(" Cioreasonforpending, Cioremarks, Cioremarks1, Ciodestination, Ciocity, Ciopincode, Ciothrough,");
                // ROWID is returned as Crowid, giving each row its physical address.
                lcSql.AppendFormat(" Ciowaybillnumber, Diortodate, Ciortoreason, Cioresenddetails, Rowid As Crowid");
                lcSql.AppendFormat("  From TBLCDSLINWARDINSToutwarddetails");
                lcSql.AppendFormat(" Where Nfirmnumber ={0} ", vFirmnumber);
                // Only the day is sent, so a vIODate of 14:30 still matches only rows whose
                // Diodate is that day's midnight.
                lcSql.AppendFormat(CultureInfo.InvariantCulture, " And Diodate = TO_DATE('{0:yyyyMMdd}', 'YYYYMMDD')", vIODate);
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcSql.ToString());
            }
            catch (Exception ex)
            {
                // On failure, the stack trace replaces "OK", and the SQL is added only if
                // lbReturnError is set.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcSql.ToString();
                }
                throw;
            }
        }
    }
}
