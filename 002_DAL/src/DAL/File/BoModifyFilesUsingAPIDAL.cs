/*
 * Reads upload-status rows for a firm, upload date and file code through a stored procedure, and
 * checks one upload's status by handing the request to one of two TelraVio API classes chosen by
 * file code. Both methods work on the DALBase database for the current user, and the status check
 * gives that database to the API object before calling it. Rows from the reader method reach the
 * caller through the BorrowReader argument, and any exception is passed to
 * DALException.SendException.
 */
using BelmeRa.Model.Import;
using System;

namespace DAL.File
{
    public sealed class BoModifyFilesUsingAPIDAL : DALBase
    {
        public BoModifyFilesUsingAPIDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            :base(vCurrUserObj)
        {

        }

        public string GetBoModifyFilesData(BoModifyFilesUsingAPISC vInstructionsSC, BorrowReader vBorrowReader)
        {
            System.Data.Common.DbCommand lcDbCmd = null;
            string lcResult = string.Empty;
            try
            {

                lcDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslapiupload.sp_getuploadstatus");
                currentDatabase.AddInParameter(lcDbCmd, "infirmnumber", System.Data.DbType.String, vInstructionsSC.NFIRMNUMBER);
                // A null upload date falls back to BelmeRa.Model.DefaultValue.Date. Either value
                // is sent as text with day first and zero-padded, so day 5 of March becomes 05/03
                // followed by the four-digit year.
                currentDatabase.AddInParameter(lcDbCmd, "icuploaddate", System.Data.DbType.String,vInstructionsSC.DUPLOADDATE == null ? BelmeRa.Model.DefaultValue.Date.ToString("dd/MM/yyyy") : vInstructionsSC.DUPLOADDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcDbCmd, "icfilecode", System.Data.DbType.String, vInstructionsSC.CFILECODE);
                // The cursor is registered by name so the procedure's result set can be read back
                // on this command.
                DALDatabase.AddCursor(currentDatabase, lcDbCmd, "cur_out_status");

                // The command and the caller's vBorrowReader are handed to
                // DALDatabase.ExecuteReader. The command is disposed in finally once this returns
                // or throws.
                DALDatabase.ExecuteReader(currentDatabase, lcDbCmd, vBorrowReader, true);
            }

            catch (Exception e)
            {
                // If SendException returns rather than throwing, control reaches the return below
                // with the empty string.
                DALException.SendException(e);
            }

            finally
            {
                if (lcDbCmd != null)
                    lcDbCmd.Dispose();
            }

            return lcResult;
        }

        /// <summary>
        /// Two sets of key and URL parameters arrive. The lCDSLCF and lCCDSLCF ones, including a
        /// REF URL with no counterpart in the other set, are used only for file code COFE. The
        /// lccdslbm ones are used for every other code.
        /// </summary>
        public string CheckUploadStatus(
            string lcFileName,
            string lccdslbmapireqkey,
            string lcToken,
            string lccdslbmapiStatusurl, 
            string lccdslbmapiresurl, 
            string lcUploadFileName,
            long lnDpId,
            int lnFirmNumber,
            string lcAcknowledgementId,
            string lcUploadDate,
            string lcFilecode,
            string lCDSLCFAPIREQKEY,
            string lCCDSLCFAPISTATUSURL,
            string lCCDSLCFAPIREFURL,
            string lCCDSLCFAPIRESURL)
        {
            string lcretvalue = string.Empty;
            string lcbmresult = string.Empty;

            try
            {
                // The comparison is exact and case-sensitive, so "cofe" or a null code takes the
                // else branch.
                if (lcFilecode == "COFE")
                {
                    TelraVio.CdslCfAPI lobjCF = new TelraVio.CdslCfAPI();
                    lobjCF.OraConnection = currentDatabase;
                    lcbmresult = lobjCF.CheckUploadStatus(lcFileName,
                                                        lCDSLCFAPIREQKEY,
                                                        lcToken,
                                                        lCCDSLCFAPISTATUSURL,
                                                        lCCDSLCFAPIREFURL,
                                                        lCCDSLCFAPIRESURL,
                                                        lcUploadFileName,
                                                        lnDpId,
                                                        lnFirmNumber,
                                                        lcAcknowledgementId,
                                                        lcUploadDate);
                }
                else
                {
                    TelraVio.CdslBmApi lobjBM = new TelraVio.CdslBmApi();
                    lobjBM.OraConnection = currentDatabase;
                    lcbmresult = lobjBM.CheckUploadStatus(lcFileName,
                                                        lccdslbmapireqkey,
                                                        lcToken,
                                                        lccdslbmapiStatusurl,
                                                        lccdslbmapiresurl,
                                                        lcUploadFileName,
                                                        lnDpId,
                                                        lnFirmNumber,
                                                        lcAcknowledgementId,
                                                        lcUploadDate);
                }

                // The result is trimmed, and its first two characters are upper-cased and compared
                // with OK, so " ok-123" counts as OK. A null result, or one shorter than two
                // characters after trimming, throws here and ends in the catch. Both paths hand
                // back the API string unchanged.
                if (lcbmresult.Trim().Substring(0, 2).ToUpper() != "OK")
                {
                    lcretvalue = lcbmresult;
                    return lcretvalue;
                }
                return lcbmresult;


            }
            catch (Exception ex)
            {
                // If SendException returns, the caller gets null.
                DALException.SendException(ex);
                return default;
            }
        }

    }
}
