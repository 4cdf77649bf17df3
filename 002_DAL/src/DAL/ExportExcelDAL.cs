/**************************************************************************************
System         : Network Depository System And Model
Module Name    : Excel DAL
Description    : The ExportExcelDAL is a Data Access Layer for getting the Excel Report.
Date           : 19/Aug/2016
Version        : 1.0.0.0
**************************************************************************************/
using System;
using System.Data;
using Model.Authentication;
using TelraVio.Excel;
using System.Data.Common;
namespace DAL
{
    /// <summary>
    /// Fetches the data behind spreadsheet exports. Most methods hand the inherited currentDatabase
    /// to a new MastersExcel object and call one of its report methods with a firm number and a
    /// by-reference status string. They return the DataTable only when that status begins with
    /// "OK". The sub-family and client exports build their own SQL, pass it through Refine so the
    /// quote markers become Oracle syntax, and stream rows into a BorrowReader supplied by the
    /// caller. GetExportSettings reads one saved configuration value for a given user. Every
    /// failure goes to DALException.SendException, and the table methods then return null.
    /// </summary>
    public sealed class ExportExcelDAL : DALBase
    {
        /// <summary>
        /// Passes the user on to DALBase. Every method queries through the inherited
        /// currentDatabase, and the transaction exports read the branch-login flag, login name and
        /// financial year from CurrUserObj.
        /// </summary>
        public ExportExcelDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Lets the hand-written SQL in this class put column aliases in single quotes and write
        /// string literals with $. For example, as 'Pin Code' becomes as "Pin Code", which Oracle
        /// reads as a quoted alias, and rpad(x, 3, $ $) becomes rpad(x, 3, ' ').
        /// </summary>
        private string Refine(string mQuery)
        {
            // Any real single-quoted literal in the input is also turned into a double-quoted
            // identifier, so queries sent here must write their literals with $.
            mQuery = mQuery.Replace("'", "\"");
            // The order of the two replacements matters. If $ were replaced first, the new single
            // quotes would be turned into double quotes by the other step, and every intended
            // literal would end up as an identifier.
            mQuery = mQuery.Replace("$", "'");
            return mQuery;
        }


        #region "Export Excel"

        /// <summary>
        /// Method for to Export Settings.
        /// </summary>
        /// <param name="vUserSC"></param>
        /// <returns></returns>
        public string GetExportSettings(UserSC vUserSC)
        {
            // Stays empty when the lookup throws and SendException returns normally, so in that
            // case the caller gets an empty string rather than an exception.
            string finalData = string.Empty;
            string mQuery = string.Empty;
            DbCommand cmdToExecute = null;
            try
            {
                // The key is formatted into the text inside real single quotes. This query never
                // goes through Refine, so those quotes stay literal. Only the user is bound,
                // through the :CUSER placeholder, which pairs with the CUSER parameter added below
                // without its colon.
                mQuery = string.Format("select t.CVALUE from tbluserconfig t where t.CKEY = '{0}' and t.CUSER = :CUSER", "ExcelSettings");

                // Builds a plain-text command on the same currentDatabase that every other method
                // in this class uses.
                cmdToExecute = currentDatabase.GetSqlStringCommand(mQuery);
                // Reads the login name from the user passed in, not from CurrUserObj, so one
                // instance can read another user's settings. The cast to object lets ?? swap a
                // null login for DBNull.Value. The comparison CUSER = NULL then matches no row.
                currentDatabase.AddInParameter(cmdToExecute, "CUSER", DbType.String, (object)vUserSC.LoginName ?? DBNull.Value);
                // Takes the scalar result of the query as a string. What comes back when no row
                // matches, or when CVALUE is null, is decided inside
                // DALDatabase.ExecuteScalarString.
                finalData = DALDatabase.ExecuteScalarString(currentDatabase, cmdToExecute);
            }
            catch (Exception exc)
            {
                // Passes the exception to the shared handler. This method does not rethrow it or
                // log it itself.
                DALException.SendException(exc);
            }
            finally
            {
                // Disposes the command on both the success and failure paths. The null check
                // covers a failure that happens before GetSqlStringCommand returns.
                if (cmdToExecute != null) cmdToExecute.Dispose();
            }
            return finalData;
        }
        /// <summary>
        /// Method for Export Branch Master
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable MastersBranch(int vFirmNumber)
        {
            // Starts empty and is filled through ref by the MastersExcel call. Afterwards only its
            // first two characters are read, as a status.
            string mQuery="";
            try
            {
                // A new MastersExcel is created on every call and given currentDatabase, so each
                // export runs on this DAL's connection object and nothing is kept between exports.
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Branch master for one firm. The table and the status arrive together from this
                // single call.
                DataTable vTable=vExcel.BranchMst(vFirmNumber,ref mQuery,true);
                // This success rule is shared by every wrapper below: after trimming, the status
                // must begin with exactly "OK", and the match is case-sensitive. For example, " OK
                // 12 rows" passes, while "ok" or "ERR" gives null. A status that is null or
                // shorter than two characters makes Trim or Substring throw, and the catch below
                // also turns that into null.
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    // Any table that came back alongside a non-OK status is dropped here.
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                // Exceptions from MastersExcel or from the status check are reported and then null
                // is returned. This is the same result as a non-OK status, so callers cannot tell
                // the two cases apart.
                DALException.SendException(exc);
                return null;
            }

        }
        /// <summary>
        /// Method for Export Holiday Master
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable MastersHoliday(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Besides the firm number, the holiday list also passes the session user's
                // financial year from CurrUserObj. The same firm can therefore give different rows
                // to users working in different years.
                DataTable vTable = vExcel.MastersHoliday(vFirmNumber,CurrUserObj.CFINANCIALYEAR, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }

        }
        /// <summary>
        /// Method for Export General Accounts Master
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable MastersGeneralAccounts(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports the general accounts master. Only the firm number is passed, with no
                // user or year values.
                DataTable vTable = vExcel.MastersGeneralAccounts(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }

        }
        /// <summary>
        /// Method for Export Family Master
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable MastersFamily(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Calls FamilyMst on MastersExcel, whose name differs from this wrapper's. It
                // returns the family master for the given firm.
                DataTable vTable = vExcel.FamilyMst(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }

        }
        /// <summary>
        /// Method for Export BSDA Charge Master
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable MastersBSDACHG(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Same pattern as the branch export, applied to the MastersBSDACHG report.
                DataTable vTable = vExcel.MastersBSDACHG(vFirmNumber,ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Exclude isin for bill transaction Master
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable MastersExcludeIsinForBill(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports the list of ISINs excluded from billing. A non-OK status and a thrown
                // exception both give the same null result.
                DataTable vTable = vExcel.MastersExcludeIsinForBill(vFirmNumber,ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Remissier charges master
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable MastersRemissierChg(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports remissier charges for the firm. The MastersExcel instance goes out of
                // scope once this method returns.
                DataTable vTable = vExcel.MastersRemissierChg(vFirmNumber,ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Fee charges master
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable MastersFeeCharges(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                DataTable vTable = vExcel.MastersFeeCharges(vFirmNumber,ref mQuery, true);
                // The table is returned exactly as MastersExcel built it. This method does not
                // alter any rows, columns or column names.
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }

        /// <summary>
        /// Method for Export Inward Control
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable MastersInwardControl(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports the inward control settings for the firm, checked by the same "OK"
                // prefix rule.
                DataTable vTable = vExcel.MastersInwardControl(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Instruction Issue POA
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable MastersInstructionIssuePOA(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports the instruction-issue records for the POA side of the firm.
                DataTable vTable = vExcel.MastersInstructionIssuePOA(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Instruction Issue Branch
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable MastersInstructionIssueBranch(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // The branch variant of the instruction-issue export. Its MastersExcel method name
                // mirrors the name of this wrapper.
                DataTable vTable = vExcel.MastersInstructionIssueBranch(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export InternalRejection Client
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable InternalRejectionClient(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports internal rejections recorded at client level. The revoke variant that
                // follows uses a separate MastersExcel method.
                DataTable vTable = vExcel.InternalRejectionClient(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export InternalRejection Client Revoke
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable InternalRejectionClientRevoke(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports revocations of client-level internal rejections, for the firm number
                // passed in.
                DataTable vTable = vExcel.InternalRejectionClientRevoke(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export InternalRejection Slip
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable InternalRejectionSlip(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports slip-level internal rejections. A failure surfaces to the caller only as
                // null.
                DataTable vTable = vExcel.InternalRejectionSlip(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export InternalRejection Slip Revoke
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable InternalRejectionSlipRevoke(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports revocations of slip-level rejections, following the same status and
                // exception handling as above.
                DataTable vTable = vExcel.InternalRejectionSlipRevoke(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Demat InternalRejection
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable DematInternalRejection(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports demat internal rejections. Unlike the demat entry export further down,
                // it does not pass any user or year values.
                DataTable vTable = vExcel.DematInternalRejection(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Demat InternalRejection Revoke
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable DematInternalRevoke(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports demat rejection revocations for the firm.
                DataTable vTable = vExcel.DematInternalRevoke(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Pledge InternalRejection
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable PledgeInternalRejection(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports pledge internal rejections. The status string is read only to decide
                // between returning the table and returning null.
                DataTable vTable = vExcel.PledgeInternalRejection(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Pledge InternalRejection Revoke
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable PledgeInternalRevoke(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports pledge rejection revocations for the firm.
                DataTable vTable = vExcel.PledgeInternalRevoke(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Remat InternalRejection
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable RematInternalRejection(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports remat internal rejections for the firm.
                DataTable vTable = vExcel.RematInternalRejection(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Remat InternalRejection Revoke
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable RematInternalRevoke(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports remat rejection revocations. A status without a leading "OK" gives null,
                // even if a table was built.
                DataTable vTable = vExcel.RematInternalRevoke(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Destat InternalRejection
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable DestatInternalRejection(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports destat internal rejections for the firm.
                DataTable vTable = vExcel.DestatInternalRejection(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Destat InternalRejection Revoke
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable DestatInternalRevoke(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports destat rejection revocations.
                DataTable vTable = vExcel.DestatInternalRevoke(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Restat InternalRejection
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable RestatInternalRejection(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports restat internal rejections for the firm.
                DataTable vTable = vExcel.RestatInternalRejection(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Restat InternalRejection Revoke
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable RestatInternalRevoke(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports restat rejection revocations, with the same null on failure.
                DataTable vTable = vExcel.RestatInternalRevoke(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Instruction Issue Client
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable MastersInstructionIssueClient(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // The client variant of the instruction-issue export, kept separate from the POA
                // and branch variants.
                DataTable vTable = vExcel.MastersInstructionIssueClient(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Voucher Series
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable MastersVoucherSeries(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports voucher series for the firm. Only the table comes back to the caller;
                // the status text is not returned.
                DataTable vTable = vExcel.MastersVoucherSeries(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Sub Family
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vBorrowReader"></param>
        public void MastersSubFamily(int vFirmNumber, BorrowReader vBorrowReader)
        {
            // The command is created and disposed in this method. The caller's BorrowReader is
            // only passed through to DALDatabase.
            DbCommand cmdToExecute = null;
            string mQuery = string.Empty;
            try
            {
                // A firm number of zero selects every firm: the query then joins tblcompany to add
                // a DP ID column and sorts by firm first. Any other value, including a negative
                // one, is formatted into the where clause as an integer, and a firm with no
                // sub-families simply yields no rows.
                if (vFirmNumber != 0)
                {
                    // For firm 12, the filter reads nfirmnumber=12 and rows are sorted by
                    // sub-family name. The single-quoted aliases are valid only after Refine
                    // converts them to double quotes.
                    mQuery = string.Format(@"
select 
tblsubfamily.csubfamilycode as 'Family Code',
tblsubfamily.csubfamilyname as 'Family Name',
tblsubfamily.cfamilycode as 'Family Code',
tblsubfamily.caddress1 as 'Address 1',
tblsubfamily.caddress2 as 'Address 2',
tblsubfamily.caddress3 as 'Address 3',
tblsubfamily.ccountry as 'Country',     
tblsubfamily.cstate as 'State',
tblsubfamily.ccity as 'City',
tblsubfamily.cpin as 'Pin Code'
from tblsubfamily
where tblsubfamily.nfirmnumber={0}
order by tblsubfamily.csubfamilyname", vFirmNumber);
                }
                else
                {
                    // Sub-families are inner-joined to tblcompany on firm number, so a sub-family
                    // whose firm has no tblcompany row is left out of the all-firms export.
                    mQuery = @"
select 
tblcompany.ndpid as 'DP ID',
tblsubfamily.csubfamilycode as 'Family Code',
tblsubfamily.csubfamilyname as 'Family Name',
tblsubfamily.cfamilycode as 'Family Code',
tblsubfamily.caddress1 as 'Address 1',
tblsubfamily.caddress2 as 'Address 2',
tblsubfamily.caddress3 as 'Address 3',
tblsubfamily.ccountry as 'Country',
tblsubfamily.cstate as 'State',
tblsubfamily.ccity as 'City',
tblsubfamily.cpin as 'Pin Code'
from tblsubfamily,tblcompany
where tblsubfamily.nfirmnumber=tblcompany.nfirmnumber
order by tblsubfamily.nfirmnumber,tblsubfamily.csubfamilyname";
                }
                // Must run before the command is built, because Oracle does not accept
                // single-quoted aliases and the statement would fail to parse without this step.
                mQuery = Refine(mQuery);
                cmdToExecute = currentDatabase.GetSqlStringCommand(mQuery);
                // Rows are handed to vBorrowReader inside DALDatabase.ExecuteReader, so the caller
                // reads the results from its own reader object.
                DALDatabase.ExecuteReader(currentDatabase, cmdToExecute, vBorrowReader);
            }
            catch (Exception exc)
            {
                // After a reported failure there is no return value to signal it. The caller's
                // reader may simply have received nothing.
                DALException.SendException(exc);
            }
            finally
            {
                // Runs even when ExecuteReader throws, so the command never outlives this call.
                if (cmdToExecute != null) cmdToExecute.Dispose();
            }
        }
        /// <summary>
        /// Method for Export Courier
        /// </summary>
        /// <returns></returns>
        public DataTable MastersCourier()
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                DataTable vTable = vExcel.MatersCourier(ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export Client
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vBorrowReader"></param>
        public void MastersClient(int vFirmNumber, BorrowReader vBorrowReader)
        {
            string mQuery = string.Empty;
            DbCommand cmdToExecute = null;
            try
            {
                // Joins the client master to its details, branch, family and many lookup tables.
                // Joins written without (+) are inner joins. A client is therefore excluded if it
                // lacks a branch row, a family row matching firm, branch and code, or a detail row
                // matching firm, BO id and internal reference. Joins marked (+) are Oracle outer
                // joins, which keep the client when the lookup row is missing.
                mQuery = @"select  
tblcuststholder.cshuid  as 'Nation Description'  
                  from tblcompany, tblclmast, tblcldetails, tblbrmast, tblcuststholder, tblcustminor, tblcustforeign, tblcustnominee,
                       tblcustcategory, tblcuststatus, tblcustsubstatus, tblcustomereducation, tblcustomeroccupation,
                       tbldpstatus, tblcurrency, tblbankaccounttype benbankactype, tblbankaccounttype divbankactype,
                       tblbillingfrequency, tblstatementfrequency, tblfamily, tblnationlookup, tblcustomertellookup,
                       tblgeolookup, tblannualincomelookup, tbllanguagelookup, tblbank, tblbank divbankname,
                       tblclbackoffdetails, tblclientpoa, tblcustremischeme, tblcustnmguardian, tblcustproduct,
                       tblkraupdatetype, tblkraentity, tblkradocipvstatus, tblkrapanexempt, tblkraidproof, tblkragender,
                       tblkranationality, tblkracountry, tblkracountry corraddcountry, tblkracountry pfraddcountry,
                       tblkracompanytype, tblkraresidencestatus, tblkranriproof, tblkraaddressproof, tblkraannualincome,
                       tblkrapepstatus, tblkradocsubmission, tblkramaritalstatus, tblkrarejectreason, tblkraoccupation,
                       tblkrastates corraddstate, tblkrastates pfraddstate, tblclflagdetails, tblartype, vwkracldetails
                 where tblclmast.nfirmnumber = tblbrmast.nfirmnumber
                   and tblclmast.cbranchcode = tblbrmast.cbranchcode
                   and tblclmast.cfamilycode = tblfamily.cfamilycode
                   and tblclmast.nfirmnumber = tblfamily.nfirmnumber
                   and tblclmast.cbranchcode = tblfamily.cbranchcode  
                   and tblclmast.cclientboid = tblcldetails.cclientboid
                   and tblclmast.nfirmnumber = tblcldetails.nfirmnumber
                   and tblclmast.cdpinternalreferenceno = tblcldetails.cdpinternalreferenceno
                   and tblcldetails.ncustomercategorycode = tblcustcategory.ncustomercategorycode(+)
                   and tblcldetails.ncustomerstatuscode = tblcuststatus.ncustomerstatuscode(+)
                   and tblcldetails.ncustomerstatuscode = tblcustsubstatus.ncustomerstatuscode(+)
                   and tblcldetails.nbosubstatus = tblcustsubstatus.ncustomersubstatuscode(+)
                   and tblcldetails.ncustomerproductno = tblcustsubstatus.ncustomerproductno(+)
                   and tblcldetails.ncustomerproductno = tblcustproduct.ncustomerproductno(+)
                   and tblcldetails.ccustomereducationcode = tblcustomereducation.ccustomereducationcode(+)
                   and tblcldetails.ncustomeroccupation = tblcustomeroccupation.ncustomeroccupation(+)
                   and tblcldetails.ncurrency = tblcurrency.ncurrency(+)
                   and tblcldetails.nbankaccounttype = benbankactype.nbankaccounttype(+)
                   and tblcldetails.ndividendbankactype = divbankactype.nbankaccounttype(+)
                   and tblcldetails.nbillingfrequency = tblbillingfrequency.nbillingfrequency(+)
                   and tblcldetails.nstatementfrequency = tblstatementfrequency.nstatementfrequency(+)
                   and tblclmast.cclientstatus = tbldpstatus.cdpstatus(+)
                   and tblclmast.nfirmnumber = tblcuststholder.nfirmnumber(+)
                   and tblclmast.cclientboid = tblcuststholder.cclientboid(+)
                   and tblclmast.cdpinternalreferenceno = tblcuststholder.cdpinternalreferenceno(+)
                   and tblclmast.nfirmnumber = tblcustminor.nfirmnumber(+)
                   and tblclmast.cclientboid = tblcustminor.cclientboid(+)
                   and tblclmast.cdpinternalreferenceno = tblcustminor.cdpinternalreferenceno(+)
                   and tblclmast.nfirmnumber = tblcustforeign.nfirmnumber(+)
                   and tblclmast.cclientboid = tblcustforeign.cclientboid(+)
                   and tblclmast.cdpinternalreferenceno = tblcustforeign.cdpinternalreferenceno(+)
                   and tblclmast.nfirmnumber = tblcustnominee.nfirmnumber(+)
                   and tblclmast.cclientboid = tblcustnominee.cclientboid(+)
                   and tblclmast.cdpinternalreferenceno = tblcustnominee.cdpinternalreferenceno(+)
                   and rpad(tblcldetails.cnationality, 3, $ $) = rpad(tblnationlookup.cnationalitycode(+), 3, $ $)
                   and tblcldetails.ctelindicator = tblcustomertellookup.ctelephoneindicator(+)
                   and tblcldetails.cgeocode = tblgeolookup.cgeocode(+)
                   and tblcldetails.naicode = tblannualincomelookup.naicode(+)
                   and tblcldetails.nlanguagecode = tbllanguagelookup.nlanguagecode(+)
                   and rtrim(ltrim(tblcldetails.cclientbankcode)) = rtrim(ltrim(tblbank.cdpbankmicrcode(+)))
                   and rtrim(ltrim(tblcldetails.cdividendbankcode)) = rtrim(ltrim(divbankname.cdpbankmicrcode(+)))
                   and tblclmast.cclientboid = tblclbackoffdetails.cclientboid(+)
                   and tblclmast.nfirmnumber = tblclbackoffdetails.nfirmnumber(+)
                   and tblclmast.cclientboid = tblclientpoa.cclientboid(+)
                   and tblclmast.nfirmnumber = tblclientpoa.nfirmnumber(+)
                   and tblclmast.nfirmnumber = tblcustremischeme.nfirmnumber(+)
                   and tblclmast.cclientboid = tblcustremischeme.cclientboid(+)
                   and tblclmast.nfirmnumber = tblcustnmguardian.nfirmnumber(+)
                   and tblclmast.cclientboid = tblcustnmguardian.cclientboid(+)
                   and tblclmast.nfirmnumber = tblclflagdetails.nfirmnumber(+)
                   and tblclmast.cclientboid = tblclflagdetails.cclientboid(+)
                   and tblclflagdetails.nartype = tblartype.nartype(+)
                   and vwkracldetails.cupdatecode1 = tblkraupdatetype.cupdatecode(+)
                   and vwkracldetails.centitycode1 = tblkraentity.centitycode(+)
                   and vwkracldetails.cdocipvcode1 = tblkradocipvstatus.cdocipvcode(+)
                   and vwkracldetails.cpanexemptcode1 = tblkrapanexempt.cpanexemptcode(+)
                   and vwkracldetails.cpanexemptidproof1 = tblkraidproof.cidproofcode(+)
                   and vwkracldetails.cgendercode1 = tblkragender.cgendercode(+)
                   and vwkracldetails.cnationalitycode1 = tblkranationality.cnationalitycode(+)
                   and vwkracldetails.cnationalityothers1 = tblkracountry.ccountrycode(+)
                   and vwkracldetails.ccompanycode1 = tblkracompanytype.ccompanycode(+)
                   and vwkracldetails.cresdstatuscode1 = tblkraresidencestatus.cresdstatuscode(+)
                   and vwkracldetails.cnriproofcode1 = tblkranriproof.cnriproofcode(+)
                   and vwkracldetails.ccoraddressproofcode1 = tblkraaddressproof.caddressproofcode(+)
                   and vwkracldetails.caicode1 = tblkraannualincome.caicode(+)
                   and vwkracldetails.cpepstatuscode1 = tblkrapepstatus.cpepstatuscode(+)
                   and vwkracldetails.cdocsubmissioncode1 = tblkradocsubmission.cdocsubmissioncode(+)
                   and vwkracldetails.cmaritalstatuscode1 = tblkramaritalstatus.cmaritalstatuscode(+)
                   and vwkracldetails.cerrorcode1 = tblkrarejectreason.crejectcode(+)
                   and vwkracldetails.coccupationcode1 = tblkraoccupation.coccupationcode(+)
                   and vwkracldetails.ccorstatecode1 = corraddstate.cstatecode(+)
                   and vwkracldetails.ccorcountrycode1 = corraddcountry.ccountrycode(+)
                   and vwkracldetails.cpfrstatecode1 = pfraddstate.cstatecode(+)
                   and vwkracldetails.cpfrcountrycode1 = pfraddcountry.ccountrycode(+)
                   and vwkracldetails.cupdatecode2 = tblkraupdatetype.cupdatecode(+)
                   and vwkracldetails.centitycode2 = tblkraentity.centitycode(+)
                   and vwkracldetails.cdocipvcode2 = tblkradocipvstatus.cdocipvcode(+)
                   and vwkracldetails.cpanexemptcode2 = tblkrapanexempt.cpanexemptcode(+)
                   and vwkracldetails.cpanexemptidproof2 = tblkraidproof.cidproofcode(+)
                   and vwkracldetails.cgendercode2 = tblkragender.cgendercode(+)
                   and vwkracldetails.cnationalitycode2 = tblkranationality.cnationalitycode(+)
                   and vwkracldetails.cnationalityothers2 = tblkracountry.ccountrycode(+)
                   and vwkracldetails.ccompanycode2 = tblkracompanytype.ccompanycode(+)
                   and vwkracldetails.cresdstatuscode2 = tblkraresidencestatus.cresdstatuscode(+)
                   and vwkracldetails.cnriproofcode2 = tblkranriproof.cnriproofcode(+)
                   and vwkracldetails.ccoraddressproofcode2 = tblkraaddressproof.caddressproofcode(+)
                   and vwkracldetails.caicode2 = tblkraannualincome.caicode(+)
                   and vwkracldetails.cpepstatuscode2 = tblkrapepstatus.cpepstatuscode(+)
                   and vwkracldetails.cdocsubmissioncode2 = tblkradocsubmission.cdocsubmissioncode(+)
                   and vwkracldetails.cmaritalstatuscode2 = tblkramaritalstatus.cmaritalstatuscode(+)
                   and vwkracldetails.cerrorcode2 = tblkrarejectreason.crejectcode(+)
                   and vwkracldetails.coccupationcode2 = tblkraoccupation.coccupationcode(+)
                   and vwkracldetails.ccorstatecode2 = corraddstate.cstatecode(+)
                   and vwkracldetails.ccorcountrycode2 = corraddcountry.ccountrycode(+)
                   and vwkracldetails.cpfrstatecode2 = pfraddstate.cstatecode(+)
                   and vwkracldetails.cpfrcountrycode2 = pfraddcountry.ccountrycode(+)
                   and vwkracldetails.cupdatecode3 = tblkraupdatetype.cupdatecode(+)
                   and vwkracldetails.centitycode3 = tblkraentity.centitycode(+)
                   and vwkracldetails.cdocipvcode3 = tblkradocipvstatus.cdocipvcode(+)
                   and vwkracldetails.cpanexemptcode3 = tblkrapanexempt.cpanexemptcode(+)
                   and vwkracldetails.cpanexemptidproof3 = tblkraidproof.cidproofcode(+)
                   and vwkracldetails.cgendercode3 = tblkragender.cgendercode(+)
                   and vwkracldetails.cnationalitycode3 = tblkranationality.cnationalitycode(+)
                   and vwkracldetails.cnationalityothers3 = tblkracountry.ccountrycode(+)
                   and vwkracldetails.ccompanycode3 = tblkracompanytype.ccompanycode(+)
                   and vwkracldetails.cresdstatuscode3 = tblkraresidencestatus.cresdstatuscode(+)
                   and vwkracldetails.cnriproofcode3 = tblkranriproof.cnriproofcode(+)
                   and vwkracldetails.ccoraddressproofcode3 = tblkraaddressproof.caddressproofcode(+)
                   and vwkracldetails.caicode3 = tblkraannualincome.caicode(+)
                   and vwkracldetails.cpepstatuscode3 = tblkrapepstatus.cpepstatuscode(+)
                   and vwkracldetails.cdocsubmissioncode3 = tblkradocsubmission.cdocsubmissioncode(+)
                   and vwkracldetails.cmaritalstatuscode3 = tblkramaritalstatus.cmaritalstatuscode(+)
                   and vwkracldetails.cerrorcode3 = tblkrarejectreason.crejectcode(+)
                   and vwkracldetails.coccupationcode3 = tblkraoccupation.coccupationcode(+)
                   and vwkracldetails.ccorstatecode3 = corraddstate.cstatecode(+)
                   and vwkracldetails.ccorcountrycode3 = corraddcountry.ccountrycode(+)
                   and vwkracldetails.cpfrstatecode3 = pfraddstate.cstatecode(+)
                   and vwkracldetails.cpfrcountrycode3 = pfraddcountry.ccountrycode(+)
                   and tblclmast.nfirmnumber = vwkracldetails.nfirmnumber(+)
                   and tblclmast.cclientboid = vwkracldetails.cclientboid(+)
                   and tblclmast.nfirmnumber = tblcompany.nfirmnumber(+)";
                // A firm number of zero keeps every firm, as in the sub-family export.
                if (vFirmNumber != 0)
                {
                    mQuery += " and tblclmast.nfirmnumber = :nfirmnumber";
                }
                // Turns $ $ into ' ' so rpad pads nationality codes with spaces to three
                // characters, making 'AB' and 'AB ' compare equal. It also turns 'Nation
                // Description' into a quoted alias; without this step the statement would not
                // parse.
                mQuery = Refine(mQuery);
                cmdToExecute = currentDatabase.GetSqlStringCommand(mQuery);
                if (vFirmNumber != 0)
                    currentDatabase.AddInParameter(cmdToExecute, "nfirmnumber", DbType.Int32, vFirmNumber);
                // Streams rows into the caller's BorrowReader, like the sub-family export. The
                // reader receives only the single selected column, however many tables are joined.
                DALDatabase.ExecuteReader(currentDatabase, cmdToExecute, vBorrowReader);
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
            }
            finally
            {
                if (cmdToExecute != null) cmdToExecute.Dispose();
            }
        }
        /// <summary>
        /// Method for Export Stop BO
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable MastersStopBO(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports stop-BO records for the firm. A non-OK status gives null.
                DataTable vTable = vExcel.MastersStopBO(vFirmNumber, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export DematEntry
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable DematEntry(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Transaction exports pass three more values from CurrUserObj, in this order:
                // branch-login flag, login name, financial year. The order must match what
                // MastersExcel declares for these arguments.
                DataTable vTable = vExcel.DematEntry(vFirmNumber,CurrUserObj.IsBranchLogin,CurrUserObj.LoginName,CurrUserObj.CFINANCIALYEAR, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export RematEntry
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable RematEntry(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports remat entries for the current session user, with the same three user
                // values passed in the same order as for demat.
                DataTable vTable = vExcel.RematEntry(vFirmNumber, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export RestatEntry
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable RestatEntry(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports restat entries for the firm. The same user values decide which rows the
                // session sees.
                DataTable vTable = vExcel.RestatEntry(vFirmNumber, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export DestatEntry
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable DestatEntry(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports destat entries, filtered the same way by firm and session user.
                DataTable vTable = vExcel.DestatEntry(vFirmNumber, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export PledgeSetup
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable TransactionsPledgeSetup(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports pledge setup transactions for the firm, scoped by the session user's
                // values from CurrUserObj.
                DataTable vTable = vExcel.TransactionsPledgeSetup(vFirmNumber, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export PledgeAcceptReject
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable TransactionsPledgeAcceptReject(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports pledge accept and reject transactions for the firm and session user.
                DataTable vTable = vExcel.TransactionsPledgeAcceptReject(vFirmNumber, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        /// <summary>
        /// Method for Export ExternalPledgorAcceptReject
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public DataTable TransactionsExternalPledgorAcceptReject(int vFirmNumber)
        {
            string mQuery = "";
            try
            {
                MastersExcel vExcel = new MastersExcel();
                vExcel.OraConnection = currentDatabase;
                // Exports accept and reject actions on the external pledgor side. As with the
                // other exports, a null result stands for either a non-OK status or an exception.
                DataTable vTable = vExcel.TransactionsExternalPledgorAcceptReject(vFirmNumber, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref mQuery, true);
                if (mQuery.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vTable;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        #endregion
    }
}
