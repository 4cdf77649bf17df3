/*
 * Lists signature records for reset and re-imports signatures through dpcdsl procedures.
 * GetResetSignatureDetails sends an option and an optional date range, and streams
 * cur_out_signrecs to the caller's BorrowReader. SaveResetSignatureDetails first runs a role check
 * for the logged-in user on the same database connection. It then calls SP_ALLREIMPSIGN with the
 * option, sign criteria, file name and output folder, and returns the procedure's result text.
 */
using DAL;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using TelraVio;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Data.Common;

namespace DAL.AddOnUtility
{
    public sealed class ReImportSignatureDAL : DALBase
    {
        public ReImportSignatureDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// No rows come back from this method itself; the caller reads them from vBorrowReader
        /// after ExecuteReader.
        /// </summary>
        public void GetResetSignatureDetails(ReImportSignatureParam vReImportSignatureParam, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getresetsignature");
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int16, vReImportSignatureParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "icoption", DbType.String, vReImportSignatureParam.COPTION);
                // A missing from or to date is sent as a null parameter. A present one is sent as
                // day/month/four-digit year text.
                currentDatabase.AddInParameter(lDbCommand, "icfromdate", DbType.String, vReImportSignatureParam.DFROMDATE == null ? null : vReImportSignatureParam.DFROMDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lDbCommand, "ictodate", DbType.String, vReImportSignatureParam.DTODATE == null ? null : vReImportSignatureParam.DTODATE.Value.ToString("dd/MM/yyyy"));

                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_signrecs");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }
        /// <summary>
        /// vOption is bound to ibopooption and vOutputFolder to icfiledir. The returned string is
        /// whatever GetResult reads once the procedure has run.
        /// </summary>
        public string SaveResetSignatureDetails(int vFirmNumber, string vICUact, string vOption, string vSignCriteria, string vFile, string vOutputFolder)
        {
            DbCommand lDbCommand = null;
            string lResult = null;
            try
            {
                ValidateConnection objUser = new ValidateConnection();
                // The validator is given the current database, so the role lookup uses the same
                // connection as the procedure call.
                objUser.OraConnection = currentDatabase;
                // checkRoles is asked about the CDSLREIMPSIGNATURE role for the current login; the
                // text "OK" means the check passed.
                string lResul_validateUser = objUser.checkRoles("CDSLREIMPSIGNATURE", CurrUserObj.LoginName, 0);
                if (lResul_validateUser != "OK")
                {
                    // Any other reply text is passed on as a message. This method has no return of
                    // its own here, so what follows depends on SendMessage.
                    DALException.SendMessage(lResul_validateUser);
                }

                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_ALLREIMPSIGN");
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(lDbCommand, "icuact", DbType.String, vICUact);
                currentDatabase.AddInParameter(lDbCommand, "ibopooption", DbType.String, vOption);
                currentDatabase.AddInParameter(lDbCommand, "isigncriteria", DbType.String, vSignCriteria);
                currentDatabase.AddInParameter(lDbCommand, "icfilename", DbType.String, vFile);
                currentDatabase.AddInParameter(lDbCommand, "icfiledir", DbType.String, vOutputFolder);
                currentDatabase.ExecuteNonQuery(lDbCommand);
                lResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
            return lResult;
        }
    }
}
