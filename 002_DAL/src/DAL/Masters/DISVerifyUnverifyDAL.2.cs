/*
 * Fetches DIS records for a firm and a date range, and runs the matching verify procedures. This
 * is done in two parallel variants, one for DIS issue and one for POA DIS issue. The reads run
 * packaged stored procedures with a firm number, an option string and from/to dates, and pass the
 * run to the caller's BorrowReader. The saves first check the logged-in user's role through
 * ValidateConnection.checkRoles, with the role chosen by window type V or U. They then run a
 * pk_chequebook procedure for the firm and file name and return its result text. All work uses the
 * per-user currentDatabase from DALBase.
 */
#region USING DIRECTIVES
using System;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using System.Data.Common;
using TelraVio;
#endregion

namespace DAL.Masters
{
    public sealed class DISVerifyUnverifyDAL : DALBase
    {
        #region   CONSTRUCTORS

        public DISVerifyUnverifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Get
        public void GetDISVerifyUnverify(int vFirmNumber, string coption, string dFromDate, string dToDate, BorrowReader vBorrowReader)
        {
            DbCommand cmdGet = null;

            try
            {
                cmdGet = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequeryverify.sp_getbodisrecords");

                // The firm number is bound as Int64, and both dates go through as strings
                // unchanged. These parameter names differ from those in GetPOADISVerifyUnverify,
                // so each procedure keeps its own names.
                currentDatabase.AddInParameter(cmdGet, "nfirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(cmdGet, "vICOption", DbType.String, coption);
                currentDatabase.AddInParameter(cmdGet, "FromDate", DbType.String, dFromDate);
                currentDatabase.AddInParameter(cmdGet, "ToDate", DbType.String, dToDate);

                // Two cursors are registered, records first and POA details second; the POA
                // variant below registers only the records cursor.
                DALDatabase.AddCursor(currentDatabase, cmdGet, "cur_out_borecords_table");
                DALDatabase.AddCursor(currentDatabase, cmdGet, "cur_out_poadetails_table");
                DALDatabase.ExecuteReader(currentDatabase, cmdGet, vBorrowReader, true);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdGet != null)
                    cmdGet.Dispose();
            }
        }

        public void GetPOADISVerifyUnverify(int vFirmNumber, string coption, string dFromDate, string dToDate, BorrowReader vBorrowReader)
        {
            DbCommand cmdGet = null;

            try
            {
                cmdGet = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getpoadisrecords");

                currentDatabase.AddInParameter(cmdGet, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(cmdGet, "icoption", DbType.String, coption);
                currentDatabase.AddInParameter(cmdGet, "icfromdate", DbType.String, dFromDate);
                currentDatabase.AddInParameter(cmdGet, "ictodate", DbType.String, dToDate);

                DALDatabase.AddCursor(currentDatabase, cmdGet, "cur_out_borecords_table");
                DALDatabase.ExecuteReader(currentDatabase, cmdGet, vBorrowReader, true);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdGet != null)
                    cmdGet.Dispose();
            }
        }

        #endregion

        #region Save
        public string SaveDISVerifyUnverify(int vFirmNumber, string vICFileName, string vWindowTypeString)
        {
            DbCommand cmdSave = null;
            string vResult=string.Empty;

            try
            {
                // The role checker is pointed at the same currentDatabase the save will use,
                // before any role is looked up.
                ValidateConnection ocx = new ValidateConnection();
                ocx.OraConnection = currentDatabase;
                // V checks the verify role and U the unverify role for CurrUserObj.LoginName. Any
                // other window type skips the role check and goes straight to the procedure call.
                if (vWindowTypeString == "V")
                {
                    string vPermission = ocx.checkRoles("CDSLVERIFYDISBOOKISSUE", CurrUserObj.LoginName, 0);

                    // Only the exact text OK counts as permission, compared case-sensitively. Any
                    // other reply is passed to DALException.SendMessage, and the save continues
                    // only if that call returns.
                    if (vPermission != @"OK")
                        DALException.SendMessage(vPermission);
                }
                else if (vWindowTypeString == "U")
                {
                    string vPermission = ocx.checkRoles("CDSLUNVERIFYDISBOOKISSUE", CurrUserObj.LoginName, 0);

                    if (vPermission != @"OK")
                        DALException.SendMessage(vPermission);
                }

                cmdSave = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spdisverify");

                DALDatabase.SetResult(currentDatabase, cmdSave);

                // Only the firm number and the file name are bound; the window type affects
                // nothing beyond the role check above.
                currentDatabase.AddInParameter(cmdSave, "vFirmNumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmdSave, "vICFileName", DbType.String, vICFileName);

                currentDatabase.ExecuteNonQuery(cmdSave);

                vResult = DALDatabase.GetResult(currentDatabase, cmdSave);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdSave != null)
                {
                    cmdSave.Dispose();
                }
            }
            // string.Empty if a failure was passed to SendException and that call returned.
            return vResult;
        }

        /// <summary>
        /// Mirrors SaveDISVerifyUnverify but checks the POA issue roles, calls sppoadisverify, and
        /// binds the file name as icimportfilename.
        /// </summary>
        public string SavePOADISVerifyUnverify(int vFirmNumber, string vICFileName, string vWindowTypeString)
        {
            DbCommand cmdSave = null;
            string vResult = string.Empty;

            try
            {
                ValidateConnection ocx = new ValidateConnection();
                ocx.OraConnection = currentDatabase;
                if (vWindowTypeString == "V")
                {
                    string vPermission = ocx.checkRoles("CDSLDISPOAISSUEVERIFY", CurrUserObj.LoginName, 0);

                    if (vPermission != @"OK")
                        DALException.SendMessage(vPermission);
                }
                else if (vWindowTypeString == "U")
                {
                    string vPermission = ocx.checkRoles("CDSLDISPOAISSUEUNVERIFY", CurrUserObj.LoginName, 0);

                    if (vPermission != @"OK")
                        DALException.SendMessage(vPermission);
                }

                cmdSave = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.sppoadisverify");

                DALDatabase.SetResult(currentDatabase, cmdSave);

                currentDatabase.AddInParameter(cmdSave, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmdSave, "icimportfilename", DbType.String, vICFileName);

                currentDatabase.ExecuteNonQuery(cmdSave);

                vResult = DALDatabase.GetResult(currentDatabase, cmdSave);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdSave != null)
                {
                    cmdSave.Dispose();
                }
            }
            return vResult;
        }
        #endregion
    }
}
