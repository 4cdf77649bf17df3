/*
 * Supports the closure and transfer screen for client BO accounts. GetBoDetails builds an Oracle
 * SQL query that lists either the accounts eligible for a new closure transaction (ADD) or the
 * accounts that already have closure rows (EDIT). The other methods call stored procedures for
 * lookup lists, the details of one BO and transaction, a BO name, a two-value status lookup, the
 * ledger balance, and saving a closure record. Row sets reach the caller through a BorrowReader
 * filled from named output cursors, while status text comes back through the SetResult/GetResult
 * pair. Each method disposes its command in finally and hands exceptions to
 * DALException.SendException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using TelraVio;
using BelmeRa.Model.Masters.Client;
namespace DAL.Masters
{
    public sealed class AccountClosingTransferDAL : DALBase
    {
        public AccountClosingTransferDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// vOption selects the query: ADD or EDIT; any other value builds no SQL text. When vBoid
        /// is not blank, it narrows the result to one BO and is bound as a parameter, while the
        /// integer firm number is formatted straight into the text.
        /// </summary>
        public void GetBoDetails(int vFirmNumber, string vBoid, string vOption, BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            StringBuilder _SqlString = new StringBuilder();
            // Counts the :vboidN placeholders written so far, so each gets a distinct name and the
            // loop below binds one parameter per placeholder. For example, ADD with a BOID writes
            // :vboid1 and :vboid2, EDIT writes only :vboid1, and a blank BOID writes none.
            int vBoidCount = 0;

            try
            {
                if (vOption == "ADD")
                {
                    // First half of the ADD union: accounts with no row at all in
                    // TBLCDSLCLBOCLOSURE, each offered with transaction number 1.
                    _SqlString.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                    _SqlString.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,1 as ntransactionno,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate,TBLCDSLCLMAST.cclientstatus,   ");
                    _SqlString.AppendLine(" tblcdslclmast.cldclientcode, tblcdslclmast.cdpinternalreferenceno ");
                    _SqlString.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS ");
                    _SqlString.AppendLine(" where not exists (select 'x' from TBLCDSLCLBOCLOSURE where TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBOCLOSURE.nfirmnumber and TBLCDSLCLMAST.cClientBoId=TBLCDSLCLBOCLOSURE.cClientBoId ) ");
                    // The (+) marks are Oracle outer joins, so an account with no status
                    // description or no details row is still listed, with nulls in those columns.
                    _SqlString.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                    _SqlString.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+) ");
                    _SqlString.AppendLine(" and TBLCDSLCLMAST.cClientBoId = TBLCDSLCLDETAILS.cClientBoId(+) ");
                    // Rows whose BO id equals the internal reference number are left out, in both
                    // halves of the union and in EDIT.
                    _SqlString.AppendLine(" and TBLCDSLCLMAST.cClientBoId != TBLCDSLCLMAST.Cdpinternalreferenceno ");
                    _SqlString.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmNumber);

                    if (!string.IsNullOrWhiteSpace(vBoid))
                    {
                        vBoidCount++;
                        _SqlString.AppendFormat(" and TBLCDSLCLDETAILS.cClientBoId = :vboid{0} ", vBoidCount);
                    }

                    // Second half: accounts that already have closure rows, offered with their
                    // next transaction number. UNION also drops rows that are identical across the
                    // two halves.
                    _SqlString.AppendLine(" union select  TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                    // The derived table already holds the highest transaction number per BO, so
                    // max()+1 over the grouped rows gives the next number. A BO whose closures are
                    // numbered 1 and 2 is offered as 3.
                    _SqlString.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,max(TBLCDSLCLBOCLOSURE.ntransactionno)+1 as ntransactionno, tblcdslclmast.cbranchcode,tblcdslclmast.CFAMILYCODE,tblcdslclmast.cgroupcode,initcap(tblcdsldpstatus.cdpstatusdescription) as cdpstatusdescription,tblcdslcldetails.daccountopeningdate,tblcdslcldetails.daccountclosingdate,tblcdslclmast.cclientstatus,tblcdslclmast.cldclientcode,tblcdslclmast.cdpinternalreferenceno   ");
                    _SqlString.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS , ");
                    _SqlString.AppendLine("     (select max(ntransactionno) as ntransactionno,cclientboid,nfirmnumber, ");
                    _SqlString.AppendLine("  min(cstatusflag) as cminstatusflag, max(cstatusflag) as cmaxstatusflag from TBLCDSLCLBOCLOSURE ");
                    _SqlString.AppendFormat("  where nfirmnumber =  {0} ", vFirmNumber);
                    _SqlString.AppendFormat("  group by cclientboid, nfirmnumber ");
                    // A BO qualifies for a new transaction only if both its smallest and its
                    // largest cstatusflag lie outside A and V.
                    _SqlString.AppendFormat("  having min(cstatusflag) not in('A', 'V') and max(cstatusflag) not in('A','V')) TBLCDSLCLBOCLOSURE ");
                    _SqlString.AppendLine(" where   TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBOCLOSURE.nfirmnumber and TBLCDSLCLMAST.cClientBoId=TBLCDSLCLBOCLOSURE.cClientBoId   ");
                    _SqlString.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                    _SqlString.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+) ");
                    _SqlString.AppendLine(" and TBLCDSLCLMAST.cClientBoId = TBLCDSLCLDETAILS.cClientBoId(+) ");
                    _SqlString.AppendLine(" and TBLCDSLCLMAST.cClientBoId != tblcdslclmast.Cdpinternalreferenceno ");
                    _SqlString.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmNumber);

                    if (!string.IsNullOrWhiteSpace(vBoid))
                    {
                        vBoidCount++;
                        _SqlString.AppendFormat(" and TBLCDSLCLDETAILS.cClientBoId = :vboid{0} ", vBoidCount);
                    }

                    // The account must also appear in the holdings table on the latest holding
                    // date up to today, taken from tblcdsldatesnew for the same firm.
                    // trunc(sysdate) drops the time of day, so a holding dated today still counts.
                    _SqlString.AppendFormat("    and exists (select 'x' ");
                    _SqlString.AppendFormat("   from tblcdslclholdingdatesnew  ");

                    _SqlString.AppendFormat("  where dholdingdate=(select max(dholdingdate) from tblcdsldatesnew where      dholdingdate    <= trunc(sysdate) and tblcdsldatesnew.nfirmnumber={0} )   ", vFirmNumber);
                    _SqlString.AppendFormat("   and tblcdslclholdingdatesnew.nfirmnumber = {0} ", vFirmNumber);
                    _SqlString.AppendFormat("    and TBLCDSLCLMAST.Cclientboid=tblcdslclholdingdatesnew.cclientboid  ");

                    _SqlString.AppendFormat("   and TBLCDSLCLMAST.nfirmnumber=tblcdslclholdingdatesnew.nfirmnumber) ");
                    // The GROUP BY lists every select column of this half that is not aggregated,
                    // as Oracle requires when max() is used.
                    _SqlString.AppendFormat("    group by TBLCDSLCLMAST.nfirmnumber , TBLCDSLCLMAST.cclientboid, TBLCDSLCLMAST.cclientname , tblcdslclmast.cbranchcode, ");
                    _SqlString.AppendFormat("   tblcdslclmast.CFAMILYCODE, tblcdslclmast.cgroupcode, tblcdsldpstatus.cdpstatusdescription, tblcdslcldetails.daccountopeningdate, ");
                    _SqlString.AppendFormat("    tblcdslcldetails.daccountclosingdate, tblcdslclmast.cclientstatus, tblcdslclmast.cldclientcode,  tblcdslclmast.cdpinternalreferenceno ");
                    // This ORDER BY applies to the whole union and sorts by the cClientBoId alias.
                    _SqlString.AppendLine(" order by cClientBoId ");
                }
                else if (vOption == "EDIT")
                {
                    // EDIT lists existing closure transactions. The inner join to
                    // tblcdslclboclosure gives one row per BO and transaction number, and DISTINCT
                    // removes repeats.
                    _SqlString.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                    _SqlString.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,tblcdslclboclosure.ntransactionno as ntransactionno, TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(tblcdsldpstatus.cdpstatusdescription) as cdpstatusdescription,tblcdslcldetails.daccountopeningdate,tblcdslcldetails.daccountclosingdate,TBLCDSLCLMAST.cclientstatus,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.cdpinternalreferenceno   ");
                    _SqlString.AppendLine(" from TBLCDSLCLMAST,   tblcdsldpstatus,tblcdslcldetails ,tblcdslclboclosure");
                    _SqlString.AppendLine(" where   TBLCDSLCLMAST.nfirmnumber=tblcdslclboclosure.nfirmnumber and TBLCDSLCLMAST.cClientBoId=tblcdslclboclosure.cClientBoId   ");
                    _SqlString.AppendLine(" and TBLCDSLCLMAST.cclientstatus = tblcdsldpstatus.cdpstatus(+) ");
                    _SqlString.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslcldetails.nfirmnumber(+) ");
                    _SqlString.AppendLine(" and TBLCDSLCLMAST.cClientBoId = tblcdslcldetails.cClientBoId(+) ");
                    _SqlString.AppendLine(" and TBLCDSLCLMAST.cClientBoId != TBLCDSLCLMAST.Cdpinternalreferenceno ");
                    _SqlString.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmNumber);

                    if (!string.IsNullOrWhiteSpace(vBoid))
                    {
                        vBoidCount++;
                        _SqlString.AppendFormat(" and TBLCDSLCLDETAILS.cClientBoId = :vboid{0} ", vBoidCount);
                    }

                    _SqlString.AppendLine(" order by TBLCDSLCLMAST.cclientboid");
                }

                // The built text runs as a plain SQL command, not as a stored procedure.
                dbCmd = currentDatabase.GetSqlStringCommand(_SqlString.ToString());

                // Binds the same vBoid value once per placeholder. The loop runs zero times when
                // no BOID filter was written.
                for (int i = 1; i <= vBoidCount; i++)
                    currentDatabase.AddInParameter(dbCmd, "vboid" + i, DbType.String, vBoid);

                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
        }

        /// <summary>
        /// vFormOption is passed straight to sp_getinstclosure. Its four output cursors, for
        /// closure type, closure balance, transfer type and BO closure reason, all reach the caller
        /// through vBorrowReader.
        /// </summary>
        public void GetAccountClosingDefaultDetails(string vFormOption, BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;

            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getinstclosure");
                
                currentDatabase.AddInParameter(dbCmd, "coption", System.Data.DbType.String, vFormOption);

                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_closuretype");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_closurebalance");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_transfertype");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_boclosurereason");

                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
        }

        /// <summary>
        /// Runs two commands in order. First the sp_getbodetails procedure fills vBorrowReader from
        /// five cursors; then a plain query reads the CSHOWLDLEDGERBALANCE setting, which is
        /// returned through showledgerbalance.
        /// </summary>
        public void GetAccountClosingTransferDetails(AcClsTranfOnetoOneParam vAcClsTranfOnetoOneParam, out string showledgerbalance, BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;

            // Set first so the out parameter has a value even when either command fails and the
            // exception is passed to SendException.
            showledgerbalance = string.Empty;

            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_getbodetails.sp_getbodetails");

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", System.Data.DbType.Int64, vAcClsTranfOnetoOneParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icclientboid", System.Data.DbType.String, vAcClsTranfOnetoOneParam.CCLIENTBOID);
                // NTRANNO is bound as Int16 here, while the save procedure binds the same kind of
                // field as Int32.
                currentDatabase.AddInParameter(dbCmd, "intranno", System.Data.DbType.Int16, vAcClsTranfOnetoOneParam.NTRANNO);
                currentDatabase.AddInParameter(dbCmd, "icurrentyear", System.Data.DbType.String, vAcClsTranfOnetoOneParam.CFINANCIALYEAR);               
                currentDatabase.AddInParameter(dbCmd, "icuat", System.Data.DbType.String, vAcClsTranfOnetoOneParam.UACT);
                currentDatabase.AddInParameter(dbCmd, "icoption", System.Data.DbType.String, vAcClsTranfOnetoOneParam.ICOPTION);

                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_bodetails");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_otherdetails");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_boholding");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "CUR_OUT_CLOSUREDETAILS");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_instdetails");
               

                // The reader is filled before dbCmd is reassigned below.
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);

                dbCmd.Dispose();

                // dbCmd is replaced here, so only this second command reaches the finally block.
                // The procedure command is disposed just above.
                dbCmd = currentDatabase.GetSqlStringCommand("select CSHOWLDLEDGERBALANCE from TBLCDSLPARAMETER");

                // The query has no WHERE clause, so the flag is read from TBLCDSLPARAMETER without
                // any firm filter.
                showledgerbalance = DALDatabase.ExecuteScalarString(currentDatabase, dbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
        }

        /// <summary>
        /// Sends one closure record to dpcdsl.sp_clientBoClosure and returns its result text, or an
        /// empty string after an exception. Dates are sent as dd/MM/yyyy strings, and vUACT is
        /// passed as Icuact.
        /// </summary>
        public string SaveAcClosingTrnsfOneToOne(AccClsTransferOneToOneSC vAccClsTransferOneToOneSC, string vUACT)
        {
            string vresult = string.Empty;

            DbCommand dbCmd = null;

            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_clientBoClosure");

                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "Infirmnumber", System.Data.DbType.Int32, vAccClsTransferOneToOneSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "Icuact", System.Data.DbType.String, vUACT);
                currentDatabase.AddInParameter(dbCmd, "Icclientboid", System.Data.DbType.String, vAccClsTransferOneToOneSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCmd, "INTRANNO", System.Data.DbType.Int32, vAccClsTransferOneToOneSC.NTRANNO);
                // A null closure type is sent as a single space rather than as null; CMARKETTYPE
                // below is handled the same way.
                currentDatabase.AddInParameter(dbCmd, "ICCLOSURETYPE", System.Data.DbType.String, vAccClsTransferOneToOneSC.CCLOSURETYPE == null ? " " : vAccClsTransferOneToOneSC.CCLOSURETYPE);
                currentDatabase.AddInParameter(dbCmd, "ICCLOSUREREASONCODE", System.Data.DbType.String, vAccClsTransferOneToOneSC.CCLOSUREREASONCODE);
                // CREQUESTEDCLOSUREDATE and DDATEOFRECEIPT are read with .Value. A null in either
                // raises InvalidOperationException, which lands in the catch and leaves the result
                // empty.
                currentDatabase.AddInParameter(dbCmd, "ICREQUESTEDCLOSUREDATE", System.Data.DbType.String, vAccClsTransferOneToOneSC.CREQUESTEDCLOSUREDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "ICCLOSUREBALANCE", System.Data.DbType.String, vAccClsTransferOneToOneSC.CCLOSUREBALANCE);
                currentDatabase.AddInParameter(dbCmd, "ICREMARKS", System.Data.DbType.String, vAccClsTransferOneToOneSC.CREMARKS);
                // A missing approval date is sent as the literal "/  /" instead of a date string;
                // DDATEOFNOTICE below uses the same placeholder.
                currentDatabase.AddInParameter(dbCmd, "ICCLOSUREAPPROVALDATE", System.Data.DbType.String, vAccClsTransferOneToOneSC.CCLOSUREAPPROVALDATE.HasValue ? vAccClsTransferOneToOneSC.CCLOSUREAPPROVALDATE.Value.ToString("dd/MM/yyyy") : "/  /");
                currentDatabase.AddInParameter(dbCmd, "ININITIATEDBYDP", System.Data.DbType.Int32, vAccClsTransferOneToOneSC.NINITIATEDBYDP);
                currentDatabase.AddInParameter(dbCmd, "ICLOOSESLIP", System.Data.DbType.String, vAccClsTransferOneToOneSC.CLOOSESLIP);
                currentDatabase.AddInParameter(dbCmd, "ICFILENAME", System.Data.DbType.String, vAccClsTransferOneToOneSC.CFILENAME);
                // The file directory is always sent as an empty string.
                currentDatabase.AddInParameter(dbCmd, "ICFILEDIR", System.Data.DbType.String, "");
                currentDatabase.AddInParameter(dbCmd, "ICMARKETTYPE", System.Data.DbType.String, vAccClsTransferOneToOneSC.CMARKETTYPE == null ? " " : vAccClsTransferOneToOneSC.CMARKETTYPE);
                currentDatabase.AddInParameter(dbCmd, "ICREFNO", System.Data.DbType.String, vAccClsTransferOneToOneSC.CREFNO);
                currentDatabase.AddInParameter(dbCmd, "icdateofreceipt", System.Data.DbType.String, vAccClsTransferOneToOneSC.DDATEOFRECEIPT.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icdateofnotice", System.Data.DbType.String, vAccClsTransferOneToOneSC.DDATEOFNOTICE.HasValue ? vAccClsTransferOneToOneSC.DDATEOFNOTICE.Value.ToString("dd/MM/yyyy") : "/  /");


                currentDatabase.ExecuteNonQuery(dbCmd);
                vresult = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }

            return vresult;
        }

        /// <summary>
        /// Looks up the name for the given BO and firm through a single cursor, cur_out_boname,
        /// which is read via vBorrowReader.
        /// </summary>
        public void GettransfertoBoName(int vFirmnumber, string vClientBOID, BorrowReader vBorrowReader)
        {
            DbCommand vDbCmd = null;

            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_getbodetails.sp_gettransfertoboname");

                currentDatabase.AddInParameter(vDbCmd, "infirmnumber", System.Data.DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(vDbCmd, "icclientboid", System.Data.DbType.String, vClientBOID);

                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_boname");

                DALDatabase.ExecuteReader(currentDatabase, vDbCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null)
                    vDbCmd.Dispose();
            }
        }

        /// <summary>
        /// Returns a list whose first element is the procedure's result text and whose second is
        /// the odormantaccount output value. After an exception the list can hold fewer than two
        /// items, so callers must check Count before indexing.
        /// </summary>
        public List<string> GetBOFreezeLederBal(int vFirmNumber, string vClientBoid, string vCurrentYear, string vUACT)
        {
            List<string> vlistresult = new List<string>();

            DbCommand vDbCmd = null;

            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodetails.sp_getbofreezelederbal");

                DALDatabase.SetResult(currentDatabase, vDbCmd);

                // odormantaccount is declared as a string output parameter of size 30.
                currentDatabase.AddOutParameter(vDbCmd, "odormantaccount", DbType.String, 30);

                currentDatabase.AddInParameter(vDbCmd, "infirmnumber", System.Data.DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(vDbCmd, "icclientboid", System.Data.DbType.String, vClientBoid);
                currentDatabase.AddInParameter(vDbCmd, "icuact", System.Data.DbType.String, vUACT);

                currentDatabase.ExecuteNonQuery(vDbCmd);

                // The order of these two Add calls fixes the list positions that callers read.
                vlistresult.Add(DALDatabase.GetResult(currentDatabase, vDbCmd));
                vlistresult.Add(DALDatabase.GetValue(currentDatabase, vDbCmd, "odormantaccount"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null)
                    vDbCmd.Dispose();
            }

            return vlistresult;
        }

        /// <summary>
        /// Fills vBorrowReader from cur_out_1_table and then returns the result text. icShowBal is
        /// always sent as Y from here.
        /// </summary>
        public string GetLedgerBalance(int vFirmNumber, string vClientBoid, string vCurrentYear, BorrowReader vBorrowReader)
        {
            string vresult = string.Empty;

            DbCommand vDbCmd = null;

            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_ldledgerbal");

                DALDatabase.SetResult(currentDatabase, vDbCmd);

                currentDatabase.AddInParameter(vDbCmd, "infirmnumber", System.Data.DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(vDbCmd, "icclientboid", System.Data.DbType.String, vClientBoid);
                currentDatabase.AddInParameter(vDbCmd, "icurrentyear", System.Data.DbType.String, vCurrentYear);
                currentDatabase.AddInParameter(vDbCmd, "icShowBal", System.Data.DbType.String, "Y");

                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_1_table");

                DALDatabase.ExecuteReader(currentDatabase, vDbCmd, vBorrowReader, true);

                // The result is read only after ExecuteReader has run the procedure that sets it.
                vresult = DALDatabase.GetResult(currentDatabase, vDbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null)
                    vDbCmd.Dispose();
            }

            return vresult;
        }
    }
}
