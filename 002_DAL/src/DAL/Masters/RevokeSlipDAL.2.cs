/*
 * Lists stopped slip ranges and submits revocations, taking a client book path or a POA path
 * according to the WindowType. The read builds a SQL text query for one firm, joining the stop
 * table to the client master or to the POA assignment table, and streams the rows into a
 * BorrowReader. The save checks the role for the window type, then runs the client or POA revoke
 * procedure with an import file name and returns the procedure's result message.
 */
using BelmeRa.Model;
using TelraVio;
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters.Client;

namespace DAL.Masters
{
    public sealed class RevokeSlipDAL : DALBase
    {
        public RevokeSlipDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Only WindowType.DisBookRevoke selects the client query; every other window type,
        /// including DisPOARevoke, selects the POA query.
        /// </summary>
        public void GetStoppedSlipToRevoke(int vFirmNumber, WindowType vWindowType, BorrowReader vBorrowReader)
        {
            DbCommand DALCommand = null;
            string strextractQuery = string.Empty;
            try
            {

                // Each start and end value is cslipno followed by the number left-padded with
                // zeros to 12 characters. For example, prefix "AB" and number 345 give
                // "AB000000000345", and LPAD cuts a longer number down to 12 characters. The int
                // firm number is placed into the WHERE clause as text, and rows are ordered by the
                // numeric start number.
                if (vWindowType == WindowType.DisBookRevoke)
                    strextractQuery = "select TBLCDSLCLIENTCHQstop.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLIENTCHQstop.nchequeno,TBLCDSLCLIENTCHQstop.cslipno || lpad(to_char(TBLCDSLCLIENTCHQstop.NSTARTCHEQUENO),12,'0') as nstartchequeno,\r\n                            TBLCDSLCLIENTCHQstop.cslipno || lpad(to_char(TBLCDSLCLIENTCHQstop.NENDCHEQUENO),12,'0') as nendchequeno,TBLCDSLCLIENTCHQstop.cremarks,TBLCDSLCLIENTCHQstop.coperator,TBLCDSLCLIENTCHQstop.cslipdestruction,TBLCDSLCLIENTCHQstop.dstoppeddate\r\n                            from TBLCDSLCLIENTCHQstop, TBLCDSLCLMAST where TBLCDSLCLIENTCHQstop.nfirmnumber = " + vFirmNumber.ToString() + " and TBLCDSLCLIENTCHQstop.nfirmnumber = TBLCDSLCLMAST.nfirmnumber and TBLCDSLCLIENTCHQstop.cclientboid = TBLCDSLCLMAST.cclientboid order by TBLCDSLCLIENTCHQstop.nstartchequeno";
                else
                    strextractQuery = "select TBLCDSLPOACHQstop.CMASTERPOAID,TBLCDSLPOAASSIGNMENT.CACCOUNTNAME,TBLCDSLPOACHQstop.cslipno || lpad(to_char(TBLCDSLPOACHQstop.NSTARTCHEQUENO),12,'0') as nstartchequeno,TBLCDSLPOACHQstop.cslipno || lpad(to_char(TBLCDSLPOACHQstop.NENDCHEQUENO),12,'0') as nendchequeno,\r\n                            TBLCDSLPOACHQstop.CREMARKS,TBLCDSLPOACHQstop.COPERATOR,TBLCDSLPOACHQstop.CSLIPDESTRUCTION,TBLCDSLPOACHQstop.dstoppeddate from TBLCDSLPOACHQstop,TBLCDSLPOAASSIGNMENT where \r\n                            TBLCDSLPOACHQstop.nfirmnumber=" + vFirmNumber.ToString() + " and TBLCDSLPOACHQstop.nfirmnumber=TBLCDSLPOAASSIGNMENT.nfirmnumber and TBLCDSLPOACHQstop.CMASTERPOAID=TBLCDSLPOAASSIGNMENT.CMASTERPOAID order by TBLCDSLPOACHQstop.NSTARTCHEQUENO";

                // The text runs as a plain SQL command with no cursor registered, so the query's
                // columns reach vBorrowReader directly. Client rows carry a cheque number column
                // that POA rows lack, and POA rows carry the master POA id and account name
                // instead.
                DALCommand = currentDatabase.GetSqlStringCommand(strextractQuery);
                DALDatabase.ExecuteReader(currentDatabase, DALCommand, vBorrowReader,true);            
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DALCommand != null)
                    DALCommand.Dispose();
            }
        }

        /// <summary>
        /// Returns the procedure's message, or null if GetResult is never reached; the other save
        /// methods start from an empty string instead.
        /// </summary>
        public string SaveClientSlipToRevoke(int vFirmNumber, string vUact, string vImportFileName,WindowType vWindowType)
        {
            DbCommand DALCommand = null;
            string lMsg = null;

            try
            {
                ValidateConnection lobjValidate = new ValidateConnection();
                lobjValidate.OraConnection = currentDatabase;

                // Role checks exist only for DisBookRevoke and DisPOARevoke. Any other window type
                // runs no role check before the procedure call.
                if (vWindowType == WindowType.DisBookRevoke)
                {
                    string lRetmsg = lobjValidate.checkRoles("CDSLDISBOOKREVOKEOTHERS", CurrUserObj.LoginName, 0);
                    if (lRetmsg != "OK")
                        DALException.SendMessage(lRetmsg);
                }
                else if (vWindowType == WindowType.DisPOARevoke)
                {
                    string lRetmsg = lobjValidate.checkRoles("CDSLDISPOAREVOKEOTHERS", CurrUserObj.LoginName, 0);
                    if (lRetmsg != "OK")
                        DALException.SendMessage(lRetmsg);
                }

                string lProcedure=string.Empty;
                // The same test picks the procedure: DisBookRevoke uses the client revoke
                // procedure, and every other window type uses the POA one.
                if (vWindowType == WindowType.DisBookRevoke)
                    lProcedure = "dpcdsl.sp_clientchequerevoke";
                else
                    lProcedure = "dpcdsl.sp_poachequerevoke";


                DALCommand = currentDatabase.GetStoredProcCommand(lProcedure);
                DALDatabase.SetResult(currentDatabase,DALCommand);
                // The firm number is widened to Double for binding, and the file directory is
                // always sent as an empty string.
                currentDatabase.AddInParameter(DALCommand, "infirmnumber", DbType.Double, vFirmNumber);                
                currentDatabase.AddInParameter(DALCommand, "iuact", DbType.String, vUact);
                currentDatabase.AddInParameter(DALCommand, "icfiledirectory", DbType.String, "");
                currentDatabase.AddInParameter(DALCommand, "icimportfilename", DbType.String, vImportFileName);
                currentDatabase.ExecuteNonQuery(DALCommand);
                lMsg = DALDatabase.GetResult(currentDatabase, DALCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DALCommand != null)
                    DALCommand.Dispose();
            }

            return lMsg;

        }

    }
}
