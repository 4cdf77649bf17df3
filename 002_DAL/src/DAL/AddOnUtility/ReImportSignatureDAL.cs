/*
 * Lists and re-imports client signature records for a firm. GetResetSignatureDetails sends an
 * option code and an optional date range, and it streams the matching signature records into the
 * caller's BorrowReader. SaveResetSignatureDetails first asks ValidateConnection, on the same
 * database, whether the logged-in user holds the REIMPSIGNATURE role. It then runs the re-import
 * procedure with the option, sign criteria, file name and output folder, and it returns the result
 * text.
 */
using System;
using System.Data.Common;
using System.Data;
using TelraVio;
using Model.Authentication;
using BelmeRa.DAL;

namespace DAL.AddOnUtility
{
    public sealed class ReImportSignatureDAL: DALBase
    {
        public ReImportSignatureDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetResetSignatureDetails(Model.AddOnUtility.ReImportSignatureParam vReImportSignatureParam, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getresetsignature");

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int16, vReImportSignatureParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vReImportSignatureParam.COPTION);
                // Each end of the range is handled on its own: a missing date is bound as null,
                // and a present one as dd/MM/yyyy text.
                currentDatabase.AddInParameter(dbCommand, "icfromdate", DbType.String, 
                    !vReImportSignatureParam.DFROMDATE.HasValue ? null : vReImportSignatureParam.DFROMDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "ictodate", DbType.String,
                    !vReImportSignatureParam.DTODATE.HasValue ? null : vReImportSignatureParam.DTODATE.Value.ToString("dd/MM/yyyy"));
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_signrecs");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        public string SaveResetSignatureDetails(int vFirmNumber,string vICUact, string vOption, string vSignCriteria, string vFile, string vOutputFolder)
        {
            DbCommand dbCommand = null;
            // Starts as null, unlike the empty-string defaults in the other save methods here, so
            // null comes back if the result is never read.
            string vRetValue = null;
            try
            {
                // The role check is given currentDatabase, so it runs against the same database as
                // the procedure call below.
                ValidateConnection Vconn = new ValidateConnection();
                Vconn.OraConnection = currentDatabase;
                string vRS = Vconn.checkRoles("REIMPSIGNATURE", CurrUserObj.LoginName);
                // Any answer other than the exact text 'OK' is passed to DALException.SendMessage
                // as the message.
                if (vRS != "OK")
                {
                    DALException.SendMessage(vRS);
                }

                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_ALLREIMPSIGN");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vICUact);
                // The option is bound under the name ibopooption and the criteria under
                // isigncriteria.
                currentDatabase.AddInParameter(dbCommand, "ibopooption", DbType.String, vOption);
                currentDatabase.AddInParameter(dbCommand, "isigncriteria", DbType.String, vSignCriteria);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFile);
                currentDatabase.AddInParameter(dbCommand, "icfiledir", DbType.String, vOutputFolder);

                currentDatabase.ExecuteNonQuery(dbCommand);
                vRetValue = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return vRetValue;
        }
    }
}
