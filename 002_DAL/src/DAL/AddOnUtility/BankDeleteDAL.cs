/*
 * Serves the bank reconciliation delete screen. GetCBList lists a firm's bank and cash accounts to
 * pick from, and GetData lists one account's statement entries in a value-date window. DeleteData
 * passes the same choices to a stored procedure and returns its result text. The two reads build
 * SQL text and return the first table of the result; the delete sends every value as a parameter.
 * Each method disposes its command whether or not the call fails.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace DAL.AddOnUtility
{
    public sealed class BankDeleteDAL : DALBase
    {
        #region "Constructor"
        public BankDeleteDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// Returns account names and codes in either the BANKACCTS or CASHACCTS group, sorted by
        /// name; the firm number is written straight into the SQL text.
        /// </summary>
        public DataTable GetCBList(Int64 vFirmnumber)
        {
            DataSet ldsCbList = null;
            DbCommand ldbCmd = null;
            StringBuilder sb = null;
            try
            {
                sb = new StringBuilder();
                sb.AppendLine(" select caccountname as caccountname, caccountcode as caccountcode ");
                sb.AppendLine(" from tblgeneralacct where ");
                sb.AppendFormat(" nfirmnumber={0} ", vFirmnumber);
                sb.AppendLine(" and (cgroupcode='BANKACCTS' OR cgroupcode='CASHACCTS') order by caccountname ");
                ldbCmd = currentDatabase.GetSqlStringCommand(sb.ToString());                
                ldsCbList = currentDatabase.ExecuteDataSet(ldbCmd);               
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (ldbCmd != null) ldbCmd.Dispose();
            }
            return ldsCbList.Tables[0];            
        }

        /// <summary>
        /// Returns the statement entries for bank code vBankcode whose value date lies between
        /// vFromdate and vTodate inclusive. Each row carries any matching cash-bank voucher number,
        /// financial year and date.
        /// </summary>
        public DataTable GetData(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBankcode, bool IsUnrecoOnly)
        {
            DataSet ldsCbList = null;
            DbCommand ldbCmd = null;
            StringBuilder sb = null;
            try
            {
                sb = new StringBuilder();
                sb.AppendLine(" select tblbankstmt.nentrynumber,dtrandate,dvaluedate, ");
                sb.AppendLine(" tblcashbankrp.cvouchernumber ,cfinancialyear,dcashbankdate as dcashbankdate ");
                sb.AppendLine(" from tblbankstmt,tblcashbankrp  ");
                // The (+) marks make this an Oracle outer join, so statement entries with no
                // cash-bank row still appear, with empty voucher columns.
                sb.AppendLine(" where tblbankstmt.nfirmnumber=tblcashbankrp.nfirmnumber(+) ");
                sb.AppendLine(" and tblbankstmt.nentrynumber=tblcashbankrp.nentrynumber(+) ");
                sb.AppendFormat(" and tblbankstmt.nfirmnumber = {0} ", vFirmnumber);
                // Both bounds are formatted dd/MM/yyyy to match the to_date mask, so any time of
                // day on the arguments is dropped.
                sb.AppendFormat(" and tblbankstmt.dvaluedate>=to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                sb.AppendFormat(" and tblbankstmt.dvaluedate<=to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));

                // With IsUnrecoOnly, only entries whose statement voucher number equals the
                // all-spaces value are kept.
                if (IsUnrecoOnly)
                    sb.AppendLine(" and tblbankstmt.cvouchernumber='              ' ");

                // The bank code is bound as the :cbankcode parameter instead of being written into
                // the text.
                sb.Append(" and tblbankstmt.cbankcode=:cbankcode ");
                sb.AppendLine("  order by cfinancialyear,cvouchernumber,tblbankstmt.nentrynumber ");

                ldbCmd = currentDatabase.GetSqlStringCommand(sb.ToString());                
                currentDatabase.AddInParameter(ldbCmd, "cbankcode", DbType.String, vBankcode);
                ldsCbList = currentDatabase.ExecuteDataSet(ldbCmd);               
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (ldbCmd != null) ldbCmd.Dispose();
            }
            return ldsCbList.Tables[0];            
        }

        /// <summary>
        /// Runs the delete procedure with the firm, vIUCAct, the bank code, the unreconciled-only
        /// flag and the start and end dates as strings. It returns the procedure's result read
        /// through GetResult, or an empty string if the call fails and control reaches the return.
        /// </summary>
        public string DeleteData(Int64 vFirmNumber, string vIUCAct, string vICBankCode, string vIBUNRECOONLY, string vIDStartDate, string vIDEndDate)
        {
            string Result = string.Empty;
            DbCommand ldbCmd = null;
            try
            {
                ldbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_bankrecodeleteForSL");
                // The result parameter is registered before the inputs, and GetResult reads it
                // after ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, ldbCmd);
                currentDatabase.AddInParameter(ldbCmd, "vInFirmNumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(ldbCmd, "vIUCAct", DbType.String, vIUCAct);
                currentDatabase.AddInParameter(ldbCmd, "vICBankCode", DbType.String, vICBankCode);
                currentDatabase.AddInParameter(ldbCmd, "vICUnRecoOnly", DbType.String, vIBUNRECOONLY);
                currentDatabase.AddInParameter(ldbCmd, "vIDStartdate", DbType.String, vIDStartDate);
                currentDatabase.AddInParameter(ldbCmd, "vIDEndDate", DbType.String, vIDEndDate);
                currentDatabase.ExecuteNonQuery(ldbCmd);
                Result = DALDatabase.GetResult(currentDatabase, ldbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (ldbCmd != null)
                {
                    ldbCmd.Dispose();
                }
            }
            return Result;
        }
        #endregion
    }   
}
