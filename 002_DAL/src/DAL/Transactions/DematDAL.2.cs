/*
 * Reads and checks demat data on an Oracle-style database, using stored procedures and inline SQL
 * with colon binds. Every method builds its command on the inherited currentDatabase, binds
 * firm-scoped inputs, runs it and disposes the command in a finally block. GetDemat returns a
 * DataSet filled from several cursors. SaveDemat streams a procedure cursor into a caller-supplied
 * BorrowReader. The Check methods return scalar or output-parameter results. Errors go to
 * DALException.SendException; if that call returns instead of throwing, each method falls through
 * to its default result: null, an empty string or false.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;

namespace DAL.Transactions
{
    public sealed class DematDAL : DALBase
    {
        #region Constuctor
        /// <summary>
        /// Only forwards the user object to DALBase.
        /// </summary>
        public DematDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion
        #region Public Function
        #region Public Function

        /// <summary>
        /// Fetches demat data for one firm and DRF number; vSearchList is passed through to the
        /// procedure unchanged.
        /// </summary>
        public DataSet GetDemat(int vFirmnumber, string vDRFNumber, string vSearchList)
        {
            // Stays null if anything fails before ExecuteDataSet completes, so callers must handle
            // a null DataSet.
            DataSet returnValueDS = null;
            DbCommand dbDeleteCmd = null;

            try
            {
                dbDeleteCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getdematwpf");

                // SetResult is applied before any parameter is added, the same order SaveDemat
                // uses.
                DALDatabase.SetResult(currentDatabase, dbDeleteCmd);              

                currentDatabase.AddInParameter(dbDeleteCmd, "infirmnumber", DbType.Int64, vFirmnumber);
                // Financial year and branch-login flag come from the current user rather than from
                // the arguments, so the same call can return different data for different users.
                currentDatabase.AddInParameter(dbDeleteCmd, "icfinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                currentDatabase.AddInParameter(dbDeleteCmd, "icbranchlogin", DbType.String, CurrUserObj.IsBranchLogin);
                currentDatabase.AddInParameter(dbDeleteCmd, "icdrfnumber", DbType.String, vDRFNumber);

                currentDatabase.AddInParameter(dbDeleteCmd, "icsearchlist", DbType.String, vSearchList);

                // The four output cursors are registered after all inputs, and ExecuteDataSet
                // fills the returned DataSet from them.
                DALDatabase.AddCursor(currentDatabase, dbDeleteCmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, dbDeleteCmd, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, dbDeleteCmd, "cur_out_isinsectype");             
                DALDatabase.AddCursor(currentDatabase, dbDeleteCmd, "cur_out_documenttyp");
                returnValueDS = currentDatabase.ExecuteDataSet(dbDeleteCmd);           
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbDeleteCmd != null)
                    dbDeleteCmd.Dispose();
            }

            return returnValueDS;
        }

        /// <summary>
        /// Sends one demat record to sp_Demat: file name, error date, code, remark, status and
        /// general remarks from vDematParamSC. It returns the procedure's result text.
        /// </summary>
        public string SaveDemat(string vUact, DematParamSC vDematParamSC, BorrowReader vBorrowReader)
        {
            DbCommand saveDematCmd = null;
            string saveDematRes = null;
            try
            {
                saveDematCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_Demat");
                DALDatabase.SetResult(currentDatabase, saveDematCmd);

                currentDatabase.AddInParameter(saveDematCmd, "Icfilename", DbType.String, vDematParamSC.ImportFileName);
                currentDatabase.AddInParameter(saveDematCmd, "Icfiledir", DbType.String, "");
                currentDatabase.AddInParameter(saveDematCmd, "Icerrordate", DbType.String, vDematParamSC.ErrorDate);
                currentDatabase.AddInParameter(saveDematCmd, "Icerrorcode", DbType.String, vDematParamSC.ErrorCode);
                currentDatabase.AddInParameter(saveDematCmd, "Icerrorremark", DbType.String, vDematParamSC.ErrorRemark);
                currentDatabase.AddInParameter(saveDematCmd, "Icerrorstatus", DbType.String, vDematParamSC.ErrorStatus);
                currentDatabase.AddInParameter(saveDematCmd, "Icgenremarks", DbType.String, vDematParamSC.GeneralRemarks);

                DALDatabase.AddCursor(currentDatabase, saveDematCmd, "cur_out_recorddetails");
                // Rows of cur_out_recorddetails are delivered through vBorrowReader, so the caller
                // gets record details through that object while the return value carries only the
                // result string.
                DALDatabase.ExecuteReader(currentDatabase, saveDematCmd, vBorrowReader);
                // The result is read only after the reader call, once the procedure has run.
                saveDematRes = DALDatabase.GetResult(currentDatabase, saveDematCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (saveDematCmd != null)
                    saveDematCmd.Dispose();
            }
            return saveDematRes;
        }

        public string CheckDematDetails(int vFIRMNUMBER, string vCCLIENTBOID, string CurrYear, string vIUACT, out string[] vParam)
        {
            DbCommand vChkDematCmd = null;
            // vParam is set to null up front because an out parameter must be assigned on every
            // path, including the one where an exception is caught.
            string returnRes = string.Empty; vParam = null;
            try
            {
                vChkDematCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_checkdematdetails");
                currentDatabase.AddOutParameter(vChkDematCmd, "ocresultoutchar", DbType.AnsiString, 5000);
                currentDatabase.AddOutParameter(vChkDematCmd, "ocledgerbalanceoutchar", DbType.String, 5000);
                currentDatabase.AddOutParameter(vChkDematCmd, "ocldclientcodeoutchar", DbType.String, 5000);
                currentDatabase.AddInParameter(vChkDematCmd, "infirmnumbernumber,", DbType.Int32, vFIRMNUMBER);
                currentDatabase.AddInParameter(vChkDematCmd, "icuactchar,", DbType.String, vIUACT);
                currentDatabase.AddInParameter(vChkDematCmd, "icclientboidchar,", DbType.String, vCCLIENTBOID);
                currentDatabase.AddInParameter(vChkDematCmd, "icurrentyearchar,", DbType.String, CurrYear);
                DALDatabase.AddCursor(currentDatabase, vChkDematCmd, "cur_out_clsignatureoutsys_refcursor");
                DALDatabase.AddCursor(currentDatabase, vChkDematCmd, "cur_out_poasignatureoutsys_refcursor");
                currentDatabase.ExecuteNonQuery(vChkDematCmd);
                // Callers index vParam by position: [0] is the ledger balance output and [1] is
                // the ocldclientcodeoutchar value. The main result string is returned separately.
                vParam = new string[] { DALDatabase.GetValue(currentDatabase, vChkDematCmd, "ocledgerbalanceoutchar"), DALDatabase.GetValue(currentDatabase, vChkDematCmd, "ocldclientcodeoutchar") };
                returnRes = DALDatabase.GetValue(currentDatabase, vChkDematCmd, "ocresultoutchar");
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vChkDematCmd != null)
                    vChkDematCmd.Dispose();
            }
            return returnRes;
        }

        /// <summary>
        /// Calls the database function fn_checkpancarddetails in pk_bodetails as a scalar select
        /// from dual, so the function's single return value is the one cell of the result.
        /// </summary>
        public string CheckPanStatus(int vFIRMNUMBER, string vCCLIENTBOID, string vOpttion)
        {
            DbCommand vChkPancmd = null;
            string returnRes = string.Empty;
            string strSqlQuery = string.Empty;
            try
            {
                strSqlQuery = "select dpcdsl.pk_bodetails.fn_checkpancarddetails(:pfirmnumber, :pclientboid, :poption) from dual";
                vChkPancmd = currentDatabase.GetSqlStringCommand(strSqlQuery);
                currentDatabase.AddInParameter(vChkPancmd, "pfirmnumber", DbType.Int32, vFIRMNUMBER);
                currentDatabase.AddInParameter(vChkPancmd, "pclientboid", DbType.String, vCCLIENTBOID);
                currentDatabase.AddInParameter(vChkPancmd, "poption", DbType.String, vOpttion);
                object obj = currentDatabase.ExecuteScalar(vChkPancmd);
                // Convert.ToString turns both a null reference and DBNull into an empty string, so
                // a null function result reads the same as the initial empty result.
                returnRes = Convert.ToString(obj);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vChkPancmd != null)
                    vChkPancmd.Dispose();
            }
            return returnRes;
        }

        /// <summary>
        /// Returns true when the DRF number already exists for the firm in any of three tables. The
        /// tables are checked in order, and the search stops at the first one with a matching row.
        /// </summary>
        public bool CheckDRFNo(string vDRFNo, int vFirmNumber)
        {
            DbCommand vChkDRFCmd = null;
            bool returnRes = false;
            string strQuery = string.Empty;
            try
            {
                // In the reject table only rows whose drevokeddate is null are counted, so revoked
                // entries are ignored.
                strQuery = "select count(*) from TBLCDSLDEMATREJECT where nfirmnumber = :pfirmnumber and cdrfnumber = :pdrfnumber and TBLCDSLDEMATREJECT.drevokeddate is null";
                vChkDRFCmd = currentDatabase.GetSqlStringCommand(strQuery);
                currentDatabase.AddInParameter(vChkDRFCmd, "pfirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(vChkDRFCmd, "pdrfnumber", DbType.String, vDRFNo);
                object obj = currentDatabase.ExecuteScalar(vChkDRFCmd);
                // count(*) comes back as a provider numeric type, and Convert.ToInt32 reduces it
                // to an int for the greater-than-zero test.
                if (Convert.ToInt32(obj) > 0)
                    returnRes = true;
                else
                    returnRes = false;

                if (!returnRes)
                {
                    // Reached only when no unrevoked reject row exists. For example, a number with
                    // only a revoked reject row but one TBLCDSLPHYSHARE row runs two queries and
                    // returns true.
                    strQuery = "select count(*) from TBLCDSLPHYSHARE where cdrfnumber = :pdrfnumber and nfirmnumber = :pfirmnumber";
                    vChkDRFCmd = currentDatabase.GetSqlStringCommand(strQuery);
                    currentDatabase.AddInParameter(vChkDRFCmd, "pdrfnumber", DbType.String, vDRFNo);
                    currentDatabase.AddInParameter(vChkDRFCmd, "pfirmnumber", DbType.Int32, vFirmNumber);
                    obj = currentDatabase.ExecuteScalar(vChkDRFCmd);
                    if (Convert.ToInt32(obj) > 0)
                        returnRes = true;
                    else
                        returnRes = false;
                    if (!returnRes)
                    {
                        // Last fallback: if this count is also zero, the method returns false,
                        // meaning none of the three tables holds the number for this firm.
                        strQuery = "select count(*) from TBLCDSLPHYSICALTODEMAT where cdrfnumber = :pdrfnumber and nfirmnumber = :pfirmnumber";
                        vChkDRFCmd = currentDatabase.GetSqlStringCommand(strQuery);
                        currentDatabase.AddInParameter(vChkDRFCmd, "pdrfnumber", DbType.String, vDRFNo);
                        currentDatabase.AddInParameter(vChkDRFCmd, "pfirmnumber", DbType.Int32, vFirmNumber);
                        obj = currentDatabase.ExecuteScalar(vChkDRFCmd);
                        if (Convert.ToInt32(obj) > 0)
                            returnRes = true;
                        else
                            returnRes = false;
                    }
                }

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vChkDRFCmd != null)
                    vChkDRFCmd.Dispose();
            }
            return returnRes;
        }

        #endregion


        #endregion
    }
}
