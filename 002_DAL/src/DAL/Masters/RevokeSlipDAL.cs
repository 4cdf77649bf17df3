/*
 * Lists stopped instruction slip ranges for client or POA accounts and revokes them through a
 * stored procedure. In both methods the WindowType value chooses the branch.
 * IssuerRevokeStoppedSlipClient selects the client query, role and procedure; for the query and
 * the procedure, every other value selects the POA ones. GetStoppedSlipToRevoke runs an inline SQL
 * query, filtered by firm number, into a BorrowReader. SaveClientSlipToRevoke first checks the
 * current user's role through TelraVio.ValidateConnection, then executes the revoke procedure
 * with the import file name and returns its result text.
 */
using System;
using System.Linq;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Common;
using Model.Authentication;
using Model;
using Model.Masters;

namespace DAL.Masters
{
    public sealed class RevokeSlipDAL : DALBase
    {
        public RevokeSlipDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetStoppedSlipToRevoke(int vFirmNumber, WindowType vWindowType, BorrowReader vBorrowReader)
        {
            DbCommand lobjDBCommand = null;
            string lstrSql = string.Empty;
            try
            {
                // Both queries build a full slip number by appending the start or end cheque
                // number, left-padded with zeros to 12 digits, to cslipno. For example, cslipno
                // "AB" with NSTARTCHEQUENO 345 gives "AB000000000345". Rows are ordered by the
                // numeric start cheque number, not by the built string, and only the client query
                // also returns nchequeno.
                if (vWindowType == WindowType.IssuerRevokeStoppedSlipClient)
                    lstrSql = "select tblclientchqstop.cclientboid,tblclmast.cclientname,tblclientchqstop.nchequeno,tblclientchqstop.cslipno || lpad(to_char(tblclientchqstop.NSTARTCHEQUENO),12,'0') as nstartchequeno,\r\n                            tblclientchqstop.cslipno || lpad(to_char(tblclientchqstop.NENDCHEQUENO),12,'0') as nendchequeno,tblclientchqstop.cremarks,tblclientchqstop.coperator,tblclientchqstop.cslipdestruction,tblclientchqstop.dstoppeddate\r\n                            from tblclientchqstop, tblclmast where tblclientchqstop.nfirmnumber = :infirmnumber and tblclientchqstop.nfirmnumber = tblclmast.nfirmnumber and tblclientchqstop.cclientboid = tblclmast.cclientboid order by tblclientchqstop.nstartchequeno";
                else
                    lstrSql = "select tblpoachqstop.CMASTERPOAID,tblpoaassignment.CACCOUNTNAME,tblpoachqstop.cslipno || lpad(to_char(tblpoachqstop.NSTARTCHEQUENO),12,'0') as nstartchequeno,tblpoachqstop.cslipno || lpad(to_char(tblpoachqstop.NENDCHEQUENO),12,'0') as nendchequeno,\r\n                            tblpoachqstop.CREMARKS,tblpoachqstop.COPERATOR,tblpoachqstop.CSLIPDESTRUCTION,tblpoachqstop.dstoppeddate from tblpoachqstop,tblpoaassignment where \r\n                            tblpoachqstop.nfirmnumber=:infirmnumber and tblpoachqstop.nfirmnumber=tblpoaassignment.nfirmnumber and tblpoachqstop.CMASTERPOAID=tblpoaassignment.CMASTERPOAID order by tblpoachqstop.NSTARTCHEQUENO";


                // The firm number is bound through the :infirmnumber placeholder rather than
                // written into the SQL text. Both queries are inner joins on firm number and
                // account id, so a stopped range whose account has no row in tblclmast or
                // tblpoaassignment is not listed.
                lobjDBCommand = currentDatabase.GetSqlStringCommand(lstrSql);
                currentDatabase.AddInParameter(lobjDBCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                DALDatabase.ExecuteReader(currentDatabase, lobjDBCommand, vBorrowReader, true);
            }
            catch (Exception objException)
            {
                DALException.SendException(objException);
            }
            finally
            {
                if (lobjDBCommand != null)
                    lobjDBCommand.Dispose();
            }
        }

        /// <summary>
        /// vUact is sent as iuact and vImportFileName as icimportfilename. The returned result text
        /// stays null unless the procedure has run and GetResult has been read.
        /// </summary>
        public string SaveClientSlipToRevoke(int vFirmNumber, string vUact, string vImportFileName, WindowType vWindowType)
        {
            DbCommand lobjDBCommand = null;
            String lstrResult = null;

            try
            {
                // The role checker is given the same database object this class uses, so the role
                // lookup runs on the same connection settings as the revoke.
                TelraVio.ValidateConnection lobjVC = new TelraVio.ValidateConnection();
                lobjVC.OraConnection = currentDatabase;

                if (vWindowType == WindowType.IssuerRevokeStoppedSlipClient)
                {
                    string lstrRoleStatus;
                    lstrRoleStatus = lobjVC.checkRoles("DISBOOKREVOKEOTHERS", CurrUserObj.LoginName);
                    // Any status other than the exact string "OK" is passed as message text to
                    // DALException.SendMessage. The comparison is ordinal and case-sensitive, so
                    // "ok" would not count as success.
                    if (lstrRoleStatus != "OK")
                    {
                        DALException.SendMessage(lstrRoleStatus);
                    }
                }

                else if (vWindowType == WindowType.IssuerRevokeStoppedSlipPOA)
                {
                    // The POA window checks DISPOAREVOKEOTHERS in the same way. A window type that
                    // is neither client nor POA skips both role checks.
                    string lstrRoleStatus;
                    lstrRoleStatus = lobjVC.checkRoles("DISPOAREVOKEOTHERS", CurrUserObj.LoginName);
                    if (lstrRoleStatus != "OK")
                    {
                        DALException.SendMessage(lstrRoleStatus);
                    }
                }


                string lstrStoredProc = string.Empty;
                // Only the client window uses sp_clientchequerevoke; any other WindowType runs
                // sp_poachequerevoke.
                if (vWindowType == WindowType.IssuerRevokeStoppedSlipClient)
                    lstrStoredProc = "dpcdsl.sp_clientchequerevoke";
                else
                    lstrStoredProc = "dpcdsl.sp_poachequerevoke";

                lobjDBCommand = currentDatabase.GetStoredProcCommand(lstrStoredProc);
                DALDatabase.SetResult(currentDatabase, lobjDBCommand);
                
                // The int firm number is sent as DbType.Double, and every int value is represented
                // exactly as a double.
                currentDatabase.AddInParameter(lobjDBCommand, "infirmnumber", DbType.Double, vFirmNumber);
                currentDatabase.AddInParameter(lobjDBCommand, "iuact", DbType.String, vUact);
                currentDatabase.AddInParameter(lobjDBCommand, "icfiledirectory", DbType.String,"");        
                currentDatabase.AddInParameter(lobjDBCommand, "icimportfilename", DbType.String, vImportFileName);
                
                currentDatabase.ExecuteNonQuery(lobjDBCommand);
                // The result is read only after ExecuteNonQuery, once the procedure has set it.
                lstrResult = DALDatabase.GetResult(currentDatabase, lobjDBCommand);

            }
            catch (Exception lobjException)
            {
                DALException.SendException(lobjException);
            }
            finally
            {
                if (lobjDBCommand != null)
                    lobjDBCommand.Dispose();
            }
            return lstrResult;
        }
    }
}
