/*
 * Reads bank and cash account lists and bank statement lines for a firm, and runs the stored
 * procedure that deletes bank reconciliation data. GetCBList and GetData build inline SQL text and
 * return the first table of the result set. DeleteData passes its arguments as parameters to a
 * procedure and returns the status text it reports. Each method creates its own command, routes
 * any exception to DALException.SendException and disposes the command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;

namespace DAL.AddOnUtility
{
    public sealed class BankDeleteDAL : DALBase
    {
        public BankDeleteDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Returns the name and code of the firm's accounts in the BANKACCTS or CASHACCTS groups,
        /// sorted by account name.
        /// </summary>
        public DataTable GetCBList(long vFirmnumber)
        {
            DataSet lDataSet = null;
            DbCommand lDbCommand =  null;
            StringBuilder lStringBuilder = null;
            try
            {
                lStringBuilder = new StringBuilder();
                lStringBuilder.AppendLine(" select caccountname as caccountname, caccountcode as caccountcode ");
                lStringBuilder.AppendLine(" from TBLCDSLGENERALACCT where ");
                // The firm number is a long, so it is formatted as plain digits and needs no
                // quoting. AppendFormat adds no line break, so the leading and trailing spaces
                // keep it apart from the next clause.
                lStringBuilder.AppendFormat(" nfirmnumber={0} ", vFirmnumber);
                lStringBuilder.AppendLine(" and (cgroupcode='BANKACCTS' OR cgroupcode='CASHACCTS') order by caccountname ");

                lDbCommand = currentDatabase.GetSqlStringCommand(lStringBuilder.ToString());
                lDataSet = currentDatabase.ExecuteDataSet(lDbCommand);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
            return lDataSet.Tables[0];
        }

        /// <summary>
        /// Lists the bank statement lines of one bank code whose value date falls from vFromdate to
        /// vTodate, both ends included, together with any matching cash/bank voucher. IsUnrecoOnly
        /// narrows the list to lines with no voucher set.
        /// </summary>
        public DataTable GetData(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBankcode, Boolean IsUnrecoOnly)
        {
            DataSet lDataSet = null;
            DbCommand lDbCommand =  null;
            StringBuilder lStringBuilder = null;
            try
            {
                lStringBuilder = new StringBuilder();
                lStringBuilder.AppendLine(" select TBLCDSLBANKSTMT.nentrynumber,dtrandate,dvaluedate, ");
                lStringBuilder.AppendLine(" TBLCDSLCASHBANKRP.cvouchernumber ,cfinancialyear,dcashbankdate as dcashbankdate ");
                lStringBuilder.AppendLine(" from TBLCDSLBANKSTMT,TBLCDSLCASHBANKRP  ");
                // The Oracle (+) marks turn these two conditions into an outer join. Statement
                // lines without a matching cash/bank entry still appear, with null voucher number,
                // financial year and cash/bank date.
                lStringBuilder.AppendLine(" where TBLCDSLBANKSTMT.nfirmnumber=TBLCDSLCASHBANKRP.nfirmnumber(+) ");
                lStringBuilder.AppendLine(" and TBLCDSLBANKSTMT.nentrynumber=TBLCDSLCASHBANKRP.nentrynumber(+) ");

                lStringBuilder.AppendFormat(" and TBLCDSLBANKSTMT.nfirmnumber = {0} ", vFirmnumber);
                // The .NET pattern dd/MM/yyyy lines up with the Oracle mask dd/mm/yyyy, since MM
                // means month in .NET and mm means month in Oracle. The fifth day of the third
                // month therefore reaches the query as 05/03 followed by the four-digit year.
                lStringBuilder.AppendFormat(" and TBLCDSLBANKSTMT.dvaluedate>=to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lStringBuilder.AppendFormat(" and TBLCDSLBANKSTMT.dvaluedate<=to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));

                // Unreconciled lines are recognised by a voucher number made only of blank
                // padding, so the literal must keep its exact spaces.
                if (IsUnrecoOnly) lStringBuilder.AppendLine(" and TBLCDSLBANKSTMT.cvouchernumber='              ' ");
                // A null bank code becomes an empty string before Replace is called. Each single
                // quote is doubled so the value stays inside the SQL literal.
                lStringBuilder.AppendFormat(" and TBLCDSLBANKSTMT.cbankcode='{0}' ", (vBankcode ?? string.Empty).Replace("'", "''"));

                lStringBuilder.AppendLine("  order by cfinancialyear,cvouchernumber,TBLCDSLBANKSTMT.nentrynumber ");

                lDbCommand = currentDatabase.GetSqlStringCommand(lStringBuilder.ToString());
                lDataSet = currentDatabase.ExecuteDataSet(lDbCommand);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
            return lDataSet.Tables[0];
        }

        /// <summary>
        /// Runs dpcdsl.sp_bankrecodeleteForSL with the firm, vIUCAct, bank code, unreconciled-only
        /// flag and date range. All of these except the firm are passed as strings exactly as
        /// given, so the caller sets their format. Returns the procedure's status text from
        /// GetResult.
        /// </summary>
        public string DeleteData(long vFirmNumber, string vIUCAct, string vICBankCode, string vIBUNRECOONLY, string vIDStartDate, string vIDEndDate)
        {
            string returnstring = string.Empty;
            DbCommand lCommand = null;
            try
            {
                lCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_bankrecodeleteForSL");

                // SetResult is registered on the command before execution so that GetResult can
                // read the status afterwards.
                DALDatabase.SetResult(currentDatabase, lCommand);

                currentDatabase.AddInParameter(lCommand, "vInFirmNumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(lCommand, "vIUCAct", DbType.String, vIUCAct);
                currentDatabase.AddInParameter(lCommand, "vICBankCode", DbType.String, vICBankCode);
                currentDatabase.AddInParameter(lCommand, "vICUnRecoOnly", DbType.String, vIBUNRECOONLY);
                currentDatabase.AddInParameter(lCommand, "vIDStartdate", DbType.String, vIDStartDate);
                currentDatabase.AddInParameter(lCommand, "vIDEndDate", DbType.String, vIDEndDate);

                // The affected-row count from ExecuteNonQuery is not kept; only the status text is
                // returned.
                currentDatabase.ExecuteNonQuery(lCommand);
                returnstring = DALDatabase.GetResult(currentDatabase, lCommand);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (lCommand != null)
                {
                    lCommand.Dispose();
                }
            }
            return returnstring;
        }
    }
}
