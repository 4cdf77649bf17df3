/*
 * Reads and saves depository account closures and the data around them. It lists accounts that can
 * be closed or are already closed, loads the closure form's lookup lists, and loads one account's
 * details and holdings together with a flag from tblparameter. It also saves a closure and looks
 * up the transfer target's name, its freeze and dormant status, and its ledger balance. Each
 * method builds one command on currentDatabase, binds its inputs, and registers Oracle ref cursors
 * so the result sets stream into the caller's BorrowReader. Every failure goes to
 * DALException.SendException, and each command is disposed in finally.
 */
using TelraVio;
using Model;
using Model.Masters.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;


namespace DAL.Masters
{
    /// <summary>
    /// All methods share only the currentDatabase connection from DALBase, so they can be called in
    /// any order, and each call is independent of the others.
    /// </summary>
    public sealed class AccountClosingTransferDAL : DALBase
    {
        public AccountClosingTransferDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        #region Bo Details
        /// <summary>
        /// Function to Get BO Details
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vBoid"></param>
        /// <param name="vOption"></param>
        /// <param name="vBorrowReader"></param>
        public void GetBoDetails(int vFirmNumber, string vBoid, string vOption, BorrowReader vBorrowReader)
        {
            // Kept outside the try so that finally can dispose whatever command was created, even
            // when building the SQL or running it throws.
            DbCommand dbCommand = null;
            StringBuilder builder = new StringBuilder();
            try
            {
                // ADD keeps accounts that have no row in tblclboclosure, which are the candidates
                // for a new closure. EDIT below is the same query with exists in place of not
                // exists, so it lists only accounts that already have a closure row.
                if (vOption == "ADD")
                {
                    builder.AppendLine(" select distinct tblclmast.nfirmnumber as nfirmnumber, ");
                    builder.AppendLine(" tblclmast.cclientboid as cClientBoId,tblclmast.cclientname as cClientName,tblclmast.cbranchcode,tblclmast.CFAMILYCODE,tblclmast.cgroupcode,initcap(tbldpstatus.cdpstatusdescription) as cdpstatusdescription,tblcldetails.daccountopeningdate,tblcldetails.daccountclosingdate,tblclmast.cclientstatus   ");
                    builder.AppendLine(" from tblclmast,   tbldpstatus,tblcldetails ");
                    builder.AppendLine(" where not exists (select 'x' from tblclboclosure where tblclmast.nfirmnumber=tblclboclosure.nfirmnumber and tblclmast.cClientBoId=tblclboclosure.cClientBoId ) ");
                    // The (+) marks are Oracle outer joins. An account with no status description
                    // or no tblcldetails row is still listed, with those columns null.
                    builder.AppendLine(" and tblclmast.cclientstatus = tbldpstatus.cdpstatus(+) ");
                    builder.AppendLine(" and tblclmast.nfirmnumber = tblcldetails.nfirmnumber(+) ");
                    builder.AppendLine(" and tblclmast.cClientBoId = tblcldetails.cClientBoId(+) ");
                    // Rows whose BO id equals the account's own DP internal reference number are
                    // left out.
                    builder.AppendLine(" and tblclmast.cClientBoId != tblclmast.Cdpinternalreferenceno ");
                    // The firm number is an int, so it is written straight into the text.
                    // AppendFormat adds no line break, and the next fragment's leading space keeps
                    // the tokens apart.
                    builder.AppendFormat(" and tblclmast.nfirmnumber = {0} ", vFirmNumber);
                    // The filter is added only for a non-blank BO id, and a blank one lists every
                    // matching account in the firm. With a BO id, the test on
                    // tblcldetails.cClientBoId also drops accounts that have no details row,
                    // because the outer-joined column is null for them.
                    if (!string.IsNullOrWhiteSpace(vBoid))
                        builder.AppendLine(" and tblcldetails.cClientBoId = :cClientBoId ");
                    builder.AppendLine(" order by tblclmast.cclientboid");
                }
                else if (vOption == "EDIT")
                {
                    builder.AppendLine(" select distinct tblclmast.nfirmnumber as nfirmnumber, ");
                    builder.AppendLine(" tblclmast.cclientboid as cClientBoId,tblclmast.cclientname as cClientName,tblclmast.cbranchcode,tblclmast.CFAMILYCODE,tblclmast.cgroupcode,initcap(tbldpstatus.cdpstatusdescription) as cdpstatusdescription,tblcldetails.daccountopeningdate,tblcldetails.daccountclosingdate,tblclmast.cclientstatus   ");
                    builder.AppendLine(" from tblclmast,   tbldpstatus,tblcldetails ");
                    builder.AppendLine(" where  exists (select 'x' from tblclboclosure where tblclmast.nfirmnumber=tblclboclosure.nfirmnumber and tblclmast.cClientBoId=tblclboclosure.cClientBoId ) ");
                    builder.AppendLine(" and tblclmast.cclientstatus = tbldpstatus.cdpstatus(+) ");
                    builder.AppendLine(" and tblclmast.nfirmnumber = tblcldetails.nfirmnumber(+) ");
                    builder.AppendLine(" and tblclmast.cClientBoId = tblcldetails.cClientBoId(+) ");
                    builder.AppendLine(" and tblclmast.cClientBoId != tblclmast.Cdpinternalreferenceno ");
                    builder.AppendFormat(" and tblclmast.nfirmnumber = {0} ", vFirmNumber);
                    if (!string.IsNullOrWhiteSpace(vBoid))
                        builder.AppendLine(" and tblcldetails.cClientBoId = :cClientBoId ");
                    builder.AppendLine(" order by tblclmast.cclientboid");
                }
                // The same text-building rules apply to both branches, so a change to the column
                // list must be made in both to keep the reader's columns the same for ADD and
                // EDIT.
                dbCommand = currentDatabase.GetSqlStringCommand(builder.ToString());
                // The bind value is added under exactly the condition that put :cClientBoId into
                // the text. If the two drift apart, the statement and its parameters no longer
                // match.
                if ((vOption == "ADD" || vOption == "EDIT") && !string.IsNullOrWhiteSpace(vBoid))
                    currentDatabase.AddInParameter(dbCommand, "cClientBoId", DbType.String, vBoid);
                // The rows are not returned. They are pushed into the caller's BorrowReader, which
                // consumes them while the command is still alive.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Get Account Closing Default Details
        /// </summary>
        /// <param name="vFormOption"></param>
        /// <param name="vBorrowReader"></param>
        public void GetAccountClosingDefaultDetails(string vFormOption, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                // The option string is passed straight through to the procedure, which decides
                // what the four lists contain.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getinstclosure");
                currentDatabase.AddInParameter(dbCommand, "coption", System.Data.DbType.String, vFormOption);
                // The cursors are registered in this order: closure types, closure balances,
                // transfer types, closure reasons. The caller's reader should expect the result
                // sets in the same sequence.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_closuretype");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_closurebalance");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_transfertype");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_boclosurereason");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        #endregion

        #region public method
        /// <summary>
        ///  Function to Get Account Closing Transfer Details
        /// </summary>
        /// <param name="vAcClsTranfOnetoOneParam"></param>
        /// <param name="vBorrowReader"></param>
        public void GetAccountClosingTransferDetails(AcClsTranfOnetoOneParam vAcClsTranfOnetoOneParam, out string showledgerbalance, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            // Assigned before the try so the out parameter always has a value, even when a call
            // fails and the exception is handed to SendException.
            showledgerbalance = string.Empty;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_getbodetails.sp_getbodetails");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", System.Data.DbType.Int64, vAcClsTranfOnetoOneParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icclientboid", System.Data.DbType.String, vAcClsTranfOnetoOneParam.CCLIENTBOID);
                // The financial year and user text are passed as strings exactly as the parameter
                // object holds them.
                currentDatabase.AddInParameter(dbCommand, "icurrentyear", System.Data.DbType.String, vAcClsTranfOnetoOneParam.CFINANCIALYEAR);
                currentDatabase.AddInParameter(dbCommand, "icuat", System.Data.DbType.String, vAcClsTranfOnetoOneParam.UACT);
                currentDatabase.AddInParameter(dbCommand, "icoption", System.Data.DbType.String, vAcClsTranfOnetoOneParam.ICOPTION);
                // Five cursors come back from one call: BO details, other details, holdings,
                // closure details and instruction details, in this order.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_bodetails");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_otherdetails");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_boholding");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "CUR_OUT_CLOSUREDETAILS");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_instdetails");
                // The procedure's rows are fully handed to the reader before the command variable
                // is replaced by the parameter query.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
                dbCommand.Dispose();
                // This is a plain query with no filter, so the value comes from whatever row
                // tblparameter holds. It reaches the caller through showledgerbalance, and stays
                // empty if anything above failed.
                dbCommand = currentDatabase.GetSqlStringCommand("select CSHOWLDLEDGERBALANCE from tblparameter");
                showledgerbalance = DALDatabase.ExecuteScalarString(currentDatabase, dbCommand);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Function to Save Ac Closing Transfer One to One
        /// </summary>
        /// <param name="vAccClsTransferOneToOneSC"></param>
        /// <param name="vUACT"></param>
        /// <returns></returns>
        public string SaveAcClosingTrnsfOneToOne(AccClsTransferOneToOneSC vAccClsTransferOneToOneSC, string vUACT)
        {
            string returnResult = string.Empty;
            DbCommand dbCommand = null;
            try
            {
                // The procedure writes the closure using the values below and reports its outcome
                // through the result slot.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_clientBoClosure");
                // The result slot is registered before the inputs, and GetResult reads it back
                // once the procedure has run.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int32, vAccClsTransferOneToOneSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "Icuact", DbType.String, vUACT);
                currentDatabase.AddInParameter(dbCommand, "Icclientboid", DbType.String, vAccClsTransferOneToOneSC.CCLIENTBOID);
                // A null closure type is sent as a single space, not as a database null. Market
                // type below follows the same rule.
                currentDatabase.AddInParameter(dbCommand, "ICCLOSURETYPE", DbType.String, vAccClsTransferOneToOneSC.CCLOSURETYPE == null ? " " : vAccClsTransferOneToOneSC.CCLOSURETYPE);
                currentDatabase.AddInParameter(dbCommand, "INCLOSUREREASONCODE", DbType.Int32, vAccClsTransferOneToOneSC.NCLOSUREREASONCODE);
                // The requested closure date must be set: .Value on an empty nullable throws, and
                // the catch block takes over. Dates are sent as text with a two-digit day, a
                // two-digit month and a four-digit year, separated by slashes.
                currentDatabase.AddInParameter(dbCommand, "ICREQUESTEDCLOSUREDATE", DbType.String, vAccClsTransferOneToOneSC.CREQUESTEDCLOSUREDATE.Value.ToString("dd/MM/yyyy"));

                currentDatabase.AddInParameter(dbCommand, "ICCLOSUREBALANCE", DbType.String, vAccClsTransferOneToOneSC.CCLOSUREBALANCE);
                currentDatabase.AddInParameter(dbCommand, "ICREMARKS", DbType.String, vAccClsTransferOneToOneSC.CREMARKS);
                // An approval date that is not set is sent as the literal text "/  /", not as a
                // null.
                currentDatabase.AddInParameter(dbCommand, "ICCLOSUREAPPROVALDATE", DbType.String, vAccClsTransferOneToOneSC.CCLOSUREAPPROVALDATE.HasValue ? vAccClsTransferOneToOneSC.CCLOSUREAPPROVALDATE.Value.ToString("dd/MM/yyyy") : "/  /");
                currentDatabase.AddInParameter(dbCommand, "ININITIATEDBYDP", DbType.Int32, vAccClsTransferOneToOneSC.NINITIATEDBYDP);
                currentDatabase.AddInParameter(dbCommand, "ICLOOSESLIP", DbType.String, vAccClsTransferOneToOneSC.CLOOSESLIP);
                currentDatabase.AddInParameter(dbCommand, "ICFILENAME", DbType.String, vAccClsTransferOneToOneSC.CFILENAME);
                // The file directory is always sent empty. Only the file name from the object is
                // passed.
                currentDatabase.AddInParameter(dbCommand, "ICFILEDIR", DbType.String, "");
                currentDatabase.AddInParameter(dbCommand, "ICMARKETTYPE", DbType.String, vAccClsTransferOneToOneSC.CMARKETTYPE == null ? " " : vAccClsTransferOneToOneSC.CMARKETTYPE);
                currentDatabase.AddInParameter(dbCommand, "ICREFNO", DbType.String, vAccClsTransferOneToOneSC.CREFNO);
                // The date of receipt is required in the same way as the requested closure date,
                // and a null value throws here.
                currentDatabase.AddInParameter(dbCommand, "icdateofreceipt", DbType.String, vAccClsTransferOneToOneSC.DDATEOFRECEIPT.Value.ToString("dd/MM/yyyy"));

                // No cursors are registered, so the command runs as a non-query, and only the
                // result slot carries information back.
                currentDatabase.ExecuteNonQuery(dbCommand);
                returnResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            // This stays empty when the call failed and SendException returned without throwing.
            return returnResult;
        }
        #endregion

        #region Reports
        /// <summary>
        ///Get transfer to Bo Name
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vClientBOID"></param>
        /// <param name="vBorrowReader"></param>
        public void GettransfertoBoName(int vFirmnumber, string vClientBOID, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                // A single cursor returns the name row for the given BO id, which is the account
                // that holdings are transferred to.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_getbodetails.sp_gettransfertoboname");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", System.Data.DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "icclientboid", System.Data.DbType.String, vClientBOID);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_boname");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Function to Get BO Freeze Leder Bal
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vClientBoid"></param>
        /// <param name="vCurrentYear"></param>
        /// <param name="vUACT"></param>
        /// <returns></returns>
        public List<string> GetBOFreezeLederBal(int vFirmNumber, string vClientBoid, string vCurrentYear, string vUACT)
        {
            List<string> lstresult = new List<string>();
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodetails.sp_getbofreezelederbal");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                // The dormant-account flag comes back as an output parameter of up to 30
                // characters, declared ahead of the inputs.
                currentDatabase.AddOutParameter(dbCommand, "odormantaccount", System.Data.DbType.String, 30);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", System.Data.DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "icclientboid", System.Data.DbType.String, vClientBoid);
                currentDatabase.AddInParameter(dbCommand, "icurrentyear", System.Data.DbType.String, vCurrentYear);
                currentDatabase.AddInParameter(dbCommand, "icuact", System.Data.DbType.String, vUACT);
                currentDatabase.ExecuteNonQuery(dbCommand);
                // The list has a fixed layout: index 0 is the procedure's result text and index 1
                // is the dormant-account value. A failure before these Adds leaves the list empty,
                // so callers should check its count before indexing.
                lstresult.Add(DALDatabase.GetResult(currentDatabase, dbCommand));
                lstresult.Add(DALDatabase.GetValue(currentDatabase, dbCommand, "odormantaccount"));
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return lstresult;
        }

        /// <summary>
        /// Function to Get Ledger Balance
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vClientBoid"></param>
        /// <param name="vCurrentYear"></param>
        /// <param name="vBorrowReader"></param>
        /// <returns></returns>
        public string GetLedgerBalance(int vFirmNumber, string vClientBoid, string vCurrentYear, BorrowReader vBorrowReader)
        {
            string returnresult = string.Empty;
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_ldledgerbal");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", System.Data.DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "icclientboid", System.Data.DbType.String, vClientBoid);
                currentDatabase.AddInParameter(dbCommand, "icurrentyear", System.Data.DbType.String, vCurrentYear);
                // Show-balance is always sent as "Y". This method has no way to ask for the
                // balance to be hidden.
                currentDatabase.AddInParameter(dbCommand, "icShowBal", System.Data.DbType.String, "Y");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_1_table");
                // The balance rows are streamed into the reader first, and only then is the status
                // read from the same command.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);

                returnresult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            // This is empty when the procedure failed and the exception was handed off.
            return returnresult;
        }
        #endregion
    }
}
