/*
 * Serves data to Excel export screens. Most public methods follow one pattern: build a new
 * MastersExcel helper, give it currentDatabase, call one of its report methods, and return its
 * DataTable only when the status string filled through ref starts with "OK". Otherwise they return
 * null. Three methods build SQL here instead. GetExportSettings reads one user's stored
 * ExcelSettings value, while MastersSubFamily and MastersClient stream rows into a caller-supplied
 * BorrowReader. The SQL in those two uses single-quoted aliases and $ markers, which Refine
 * rewrites before the command is built. Each catch block reports through
 * DALException.SendException and then returns null, the value gathered so far, or nothing.
 */
using System;
using System.Data.Common;
using System.Data;
using BelmeRa.Model.Authentication;
using TelraVio.Excel;

namespace DAL
{
    /// <summary>
    /// The class declares no fields. Each method works from locals plus currentDatabase and
    /// CurrUserObj inherited from DALBase, so the methods do not depend on being called in any
    /// order.
    /// </summary>
    public sealed class ExportExcelDAL : DALBase
    {
        #region Constructor

        /// <summary>
        /// Hands the session user to DALBase. Several methods below pass the financial year,
        /// branch-login flag and login name onward, and they read these later through CurrUserObj
        /// at call time.
        /// </summary>
        public ExportExcelDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion Constructor
        /// <summary>
        /// Rewrites SQL written in C# verbatim strings in two passes. Single quotes become double
        /// quotes, so 'Pin Code' becomes the quoted Oracle alias "Pin Code". Then each $ becomes a
        /// single quote, so rpad(x, 3, $ $) becomes rpad(x, 3, ' '). The order matters: replacing $
        /// first would make single quotes that the second pass would then turn into double quotes,
        /// changing string literals into identifiers.
        /// </summary>
        private string Refine(string mQuery)
        {
            mQuery = mQuery.Replace("'", "\"");
            mQuery = mQuery.Replace("$", "'");
            return mQuery;
        }
        /// <summary>
        /// Returns the CVALUE stored under the ExcelSettings key for the login name of the user
        /// passed in, not CurrUserObj. The result travels in vError. If an exception is caught,
        /// vError keeps its empty start value, and that is what comes back once the catch block
        /// finishes.
        /// </summary>
        public string GetExportSettings(UserSC vUserSC)
        {
            string vError = string.Empty, mQuery;
            // Declared outside the try so that the finally block can dispose it.
            DbCommand cmd = null;
            try
            {

                // The key is a fixed constant formatted into the text. The login name goes in as
                // the bound :CUSER parameter, so the user's value is never spliced into the SQL.
                mQuery = string.Format("select t.CVALUE from TBLCDSLUSERCONFIG t where t.CKEY = '{0}' and t.CUSER = :CUSER", "ExcelSettings");
                cmd = currentDatabase.GetSqlStringCommand(mQuery);
                currentDatabase.AddInParameter(cmd, "CUSER", DbType.String, vUserSC.LoginName);
                vError = DALDatabase.ExecuteScalarString(currentDatabase, cmd);

            }
            catch (Exception ex)
            {
                // Any failure lands here and leaves vError empty. This includes a null vUserSC,
                // whose LoginName cannot be read when the parameter is added.
                DALException.SendException(ex);
            }
            finally
            {
                // The command stays null if GetSqlStringCommand itself failed, hence the null
                // check before disposing.
                if (cmd != null)
                    cmd.Dispose();
            }
            return vError;
        }


        /// <summary>
        /// Branch master list for one firm. A fresh helper is built per call and handed this
        /// instance's currentDatabase, so no helper state carries over between exports.
        /// </summary>
        public DataTable MastersBranch(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                // The connection is assigned before the report call so that the helper queries the
                // same database this DAL instance uses.
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.BranchMst(vFirmNumber, ref vError, true);

                // Trim runs before the first two characters are taken, so " OK" and "OK - done"
                // both pass, and any other prefix gives null. A status shorter than two characters
                // after trimming, such as the empty start value left untouched, makes Substring
                // throw ArgumentOutOfRangeException. The catch below reports that and returns
                // null.
                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                // Exceptions from the helper and from the status check both end here. The caller
                // only sees null, the same result as a non-OK status.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Holiday list for one firm. Unlike the branch export, it also passes
        /// CurrUserObj.CFINANCIALYEAR, so the session user's year goes to the helper along with the
        /// firm.
        /// </summary>
        public DataTable MastersHoliday(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                // A null CurrUserObj would throw here, inside the try, and come back as null after
                // being reported.
                DataTable dt = dllMaster.MastersHoliday(vFirmNumber, CurrUserObj.CFINANCIALYEAR, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// General accounts master for one firm. It passes only the firm number, and the status and
        /// null handling are the same as in MastersBranch.
        /// </summary>
        public DataTable MastersGeneralAccounts(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.MastersGeneralAccounts(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Family master, read through the helper's FamilyMst. Sub-family rows come from
        /// MastersSubFamily, which uses its own SQL and a reader instead of a table.
        /// </summary>
        public DataTable MastersFamily(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.FamilyMst(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        /// <summary>
        /// Passes only the firm number. It returns the table when the status starts with "OK", and
        /// null otherwise or after an exception.
        /// </summary>
        public DataTable MastersBSDACHG(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.MastersBSDACHG(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        /// <summary>
        /// Same construct, call and check pattern, with MastersExcludeIsinForBill as the helper
        /// call.
        /// </summary>
        public DataTable MastersExcludeIsinForBill(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.MastersExcludeIsinForBill(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        /// <summary>
        /// Same wrapper shape over MastersRemissierChg. vFirmNumber is passed through unchanged, so
        /// zero or a negative value reaches the helper as is.
        /// </summary>
        public DataTable MastersRemissierChg(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {

                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.MastersRemissierChg(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        /// <summary>
        /// Fee charges for one firm through MastersFeeCharges, using the same two-character "OK"
        /// test on the returned status.
        /// </summary>
        public DataTable MastersFeeCharges(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.MastersFeeCharges(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        /// <summary>
        /// Inward control list for one firm, with the same null-on-failure rule.
        /// </summary>
        public DataTable MastersInwardControl(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.MastersInwardControl(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        /// <summary>
        /// One of three instruction-issue exports, along with MastersInstructionIssueBranch and
        /// MastersInstructionIssueClient below. All three pass only the firm number.
        /// </summary>
        public DataTable MastersInstructionIssuePOA(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.MastersInstructionIssuePOA(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        /// <summary>
        /// Branch variant of the instruction-issue export, identical apart from the helper method
        /// it calls.
        /// </summary>
        public DataTable MastersInstructionIssueBranch(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.MastersInstructionIssueBranch(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        /// <summary>
        /// First of the internal rejection exports. Each rejection method in this run has a Revoke
        /// counterpart built the same way, where only the helper method differs.
        /// </summary>
        public DataTable InternalRejectionClient(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.InternalRejectionClient(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Revoke counterpart of InternalRejectionClient.
        /// </summary>
        public DataTable InternalRejectionClientRevoke(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.InternalRejectionClientRevoke(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Slip-level rejection export, paired with InternalRejectionSlipRevoke below.
        /// </summary>
        public DataTable InternalRejectionSlip(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.InternalRejectionSlip(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Revoke counterpart of InternalRejectionSlip.
        /// </summary>
        public DataTable InternalRejectionSlipRevoke(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.InternalRejectionSlipRevoke(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Demat rejection export. Unlike DematEntry further down, it passes only the firm number,
        /// not the session user's values.
        /// </summary>
        public DataTable DematInternalRejection(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.DematInternalRejection(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Revoke counterpart of DematInternalRejection.
        /// </summary>
        public DataTable DematInternalRevoke(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.DematInternalRevoke(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Pledge rejection export, paired with PledgeInternalRevoke.
        /// </summary>
        public DataTable PledgeInternalRejection(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.PledgeInternalRejection(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Revoke counterpart of PledgeInternalRejection.
        /// </summary>
        public DataTable PledgeInternalRevoke(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.PledgeInternalRevoke(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Remat rejection export, paired with RematInternalRevoke.
        /// </summary>
        public DataTable RematInternalRejection(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.RematInternalRejection(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Revoke counterpart of RematInternalRejection.
        /// </summary>
        public DataTable RematInternalRevoke(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.RematInternalRevoke(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Destat rejection export, paired with DestatInternalRevoke.
        /// </summary>
        public DataTable DestatInternalRejection(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.DestatInternalRejection(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Revoke counterpart of DestatInternalRejection.
        /// </summary>
        public DataTable DestatInternalRevoke(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.DestatInternalRevoke(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Restat rejection export, paired with RestatInternalRevoke.
        /// </summary>
        public DataTable RestatInternalRejection(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.RestatInternalRejection(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Revoke counterpart of RestatInternalRejection, which closes the rejection and revoke
        /// run.
        /// </summary>
        public DataTable RestatInternalRevoke(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.RestatInternalRevoke(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Client variant of the instruction-issue export, built the same way as the POA and branch
        /// variants.
        /// </summary>
        public DataTable MastersInstructionIssueClient(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.MastersInstructionIssueClient(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Voucher series list for one firm, following the usual wrapper pattern.
        /// </summary>
        public DataTable MastersVoucherSeries(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.MastersVoucherSeries(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        /// <summary>
        /// Streams sub-family rows into vBorrowReader instead of returning a table, so errors are
        /// only reported. With a firm number, only that firm's rows come back, ordered by name.
        /// With 0, every firm is read: the company table is joined to add a DP ID column, and rows
        /// are ordered by firm and then by name.
        /// </summary>
        public void MastersSubFamily(int vFirmNumber, BorrowReader vBorrowReader)
        {
            // Declared outside the try so that finally can dispose it whichever branch built the
            // query.
            DbCommand cmd = null;
            string mQuery = string.Empty;

            try
            {
                // Zero is the all-firms switch here, as it is in MastersClient. Any other value,
                // negative included, is used as a filter.
                if (vFirmNumber != 0)
                {
                    // The aliases are single-quoted because Refine later turns them into
                    // double-quoted Oracle identifiers. {0} is the only brace pair in this text,
                    // which String.Format needs in order not to throw.
                    mQuery = @"
select 
TBLCDSLSUBFAMILY.csubfamilycode as 'Family Code',
TBLCDSLSUBFAMILY.csubfamilyname as 'Family Name',
TBLCDSLSUBFAMILY.cfamilycode as 'Family Code',
TBLCDSLSUBFAMILY.caddress1 as 'Address 1',
TBLCDSLSUBFAMILY.caddress2 as 'Address 2',
TBLCDSLSUBFAMILY.caddress3 as 'Address 3',
TBLCDSLSUBFAMILY.ccountry as 'Country',     
TBLCDSLSUBFAMILY.cstate as 'State',
TBLCDSLSUBFAMILY.ccity as 'City',
TBLCDSLSUBFAMILY.cpin as 'Pin Code'
from TBLCDSLSUBFAMILY
where TBLCDSLSUBFAMILY.nfirmnumber={0}
order by TBLCDSLSUBFAMILY.csubfamilyname";
                    // The firm number is an int, so formatting it yields only digits. For example,
                    // 12 gives nfirmnumber=12 in the where clause.
                    mQuery = String.Format(mQuery, vFirmNumber);
                }
                else
                {
                    // This text has no {0}, so it is not formatted. The join to TBLCDSLCOMPANY is
                    // an inner join, so a sub-family whose firm has no company row drops out of
                    // this variant.
                    mQuery = @"
select 
TBLCDSLCOMPANY.ndpid as 'DP ID',
TBLCDSLSUBFAMILY.csubfamilycode as 'Family Code',
TBLCDSLSUBFAMILY.csubfamilyname as 'Family Name',
TBLCDSLSUBFAMILY.cfamilycode as 'Family Code',
TBLCDSLSUBFAMILY.caddress1 as 'Address 1',
TBLCDSLSUBFAMILY.caddress2 as 'Address 2',
TBLCDSLSUBFAMILY.caddress3 as 'Address 3',
TBLCDSLSUBFAMILY.ccountry as 'Country',
TBLCDSLSUBFAMILY.cstate as 'State',
TBLCDSLSUBFAMILY.ccity as 'City',
TBLCDSLSUBFAMILY.cpin as 'Pin Code'
from TBLCDSLSUBFAMILY,TBLCDSLCOMPANY
where TBLCDSLSUBFAMILY.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber
order by TBLCDSLSUBFAMILY.nfirmnumber,TBLCDSLSUBFAMILY.csubfamilyname";
                }
                // Refine runs after Format and before the command is built. Built from the
                // unrefined text, the command would carry single-quoted aliases, which Oracle does
                // not accept as column aliases.
                mQuery = Refine(mQuery);
                cmd = currentDatabase.GetSqlStringCommand(mQuery);
                // DALDatabase.ExecuteReader delivers the result to vBorrowReader. The command is
                // disposed in finally only after this call returns.
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// The courier master takes no firm number. It calls the helper's MatersCourier with only
        /// the status reference and the flag.
        /// </summary>
        public DataTable MastersCourier()
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.MatersCourier(ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    // Null here means either a non-OK status or a status too short to take two
                    // characters from.
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Streams one row per joined client record into vBorrowReader, for one firm, or for all
        /// firms when vFirmNumber is 0.
        /// </summary>
        public void MastersClient(int vFirmNumber, BorrowReader vBorrowReader)
        {
            // The base SQL ends on a where condition, which lets an optional firm filter be
            // appended later with a plain " and ...".
            string mQuery = string.Empty;
            DbCommand cmd = null;
            try
            {
                // The (+) marks are Oracle outer joins: a client master row survives a missing
                // lookup, detail or vwkracldetails row, and those columns come back null. The
                // plain joins on company, branch, family and client details do drop clients that
                // lack those rows. Only TBLCDSLCUSTSTHOLDER.cshuid is selected. The -- fragments
                // are SQL line comments that end at the newlines the verbatim string keeps, so
                // these lines must not be joined onto one. After Refine, each $ $ becomes ' ', so
                // rpad pads both nationality codes with spaces to three characters, and 'IN' and
                // 'IN ' both compare as 'IN '.
                mQuery = @"select  
TBLCDSLCUSTSTHOLDER.cshuid  as 'Nation Description'  
                  from TBLCDSLCOMPANY, TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLBRMAST, TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTMINOR, TBLCDSLCUSTFOREIGN, TBLCDSLCUSTNOMINEE,
                       TBLCDSLCUSTCATEGORY, TBLCDSLCUSTSTATUS, (select ccustomersubstatuscode,max(ccustomerstatus) as ccustomerstatus from tblcdslcustsubstatus group by ccustomersubstatuscode)    TBLCDSLCUSTSUBSTATUS, TBLCDSLCUSTOMEREDUCATION, TBLCDSLCUSTOCCUPATION,
                       TBLCDSLDPSTATUS, TBLCDSLCURRENCY, TBLCDSLBANKACCOUNTTYPE divbankactype,-- TBLCDSLBANKACCOUNTTYPE benbankactype,
                       TBLCDSLBILLINGFREQUENCY, TBLCDSLSTMTFREQUENCY, TBLCDSLFAMILY, TBLCDSLCUSTNATIONLOOKUP, TBLCDSLCUSTSUBTBLCDSLCUSTOMERTELLOOKUPSTATUS,
                       TBLCDSLGEOLOOKUP, TBLCDSLAILOOKUP, TBLCDSLLANGUAGE,  tblcdslbank divbankname, --tblcdslbank,
                       TBLCDSLCLBACKOFFDETAILS, TBLCDSLCLIENTPOA, TBLCDSLCUSTREMISCHEME, TBLCDSLCUSTNMGUARDIAN,  
                       TBLCDSLKRAUPDATETYPE, TBLCDSLKRAENTITY, TBLCDSLKRADOCIPVSTATUS, TBLCDSLKRAPANEXEMPT, TBLCDSLKRAIDPROOF, TBLCDSLKRAGENDER,
                       TBLCDSLKRANATIONALITY, TBLCDSLKRACOUNTRY, TBLCDSLKRACOUNTRY corraddcountry, TBLCDSLKRACOUNTRY pfraddcountry,
                       TBLCDSLKRACOMPANYTYPE, TBLCDSLKRARESDSTATUS, TBLCDSLKRANRIPROOF, TBLCDSLKRAADDRESSPROOF, TBLCDSLKRAANNUALINCOME,
                       TBLCDSLKRAPEPSTATUS, TBLCDSLKRADOCSUBMISSION, TBLCDSLKRAMARITALSTATUS, TBLCDSLKRAREJECTREASON, TBLCDSLKRAOCCUPATION,
                       TBLCDSLKRASTATES corraddstate, TBLCDSLKRASTATES pfraddstate, TBLCDSLCLFLAGDETAILS, TBLCDSLARTYPE, vwkracldetails
                 where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber
                   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLBRMAST.nfirmnumber
                   and TBLCDSLCLMAST.cbranchcode = TBLCDSLBRMAST.cbranchcode
                   and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode
                   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber
                   and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode  
                   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid
                   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber
                   and TBLCDSLCLMAST.cdpinternalreferenceno = TBLCDSLCLDETAILS.cdpinternalreferenceno
                   and TBLCDSLCLDETAILS.ccustomercategorycode = TBLCDSLCUSTCATEGORY.ccustomercategorycode(+)
                   and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+)
                   and TBLCDSLCLDETAILS.Ccustomersubstatuscode = TBLCDSLCUSTSUBSTATUS.Ccustomersubstatuscode(+)
                   and TBLCDSLCLDETAILS.ccustomereducationcode = TBLCDSLCUSTOMEREDUCATION.ccustomereducationcode(+)
                   and TBLCDSLCLDETAILS.ccustomeroccupation = TBLCDSLCUSTOCCUPATION.ccustomeroccupation(+)
                   and TBLCDSLCLDETAILS.ncurrency = TBLCDSLCURRENCY.ncurrency(+)
                  -- and TBLCDSLCLDETAILS.nbankaccounttype = benbankactype.nbankaccounttype(+)
                   and TBLCDSLCLDETAILS.cdividendbankactype = divbankactype.cbankaccounttype(+)
                   and TBLCDSLCLDETAILS.nbillingfrequency = TBLCDSLBILLINGFREQUENCY.nbillingfrequency(+)
                   and TBLCDSLCLDETAILS.cstatementfrequency = TBLCDSLSTMTFREQUENCY.CCDSLSTATEMENTFREQUENCT(+)
                   and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+)
                   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+)
                   and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+)
                   and TBLCDSLCLMAST.cdpinternalreferenceno = TBLCDSLCUSTSTHOLDER.cdpinternalreferenceno(+)
                   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTMINOR.nfirmnumber(+)
                   and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTMINOR.cclientboid(+)
                   and TBLCDSLCLMAST.cdpinternalreferenceno = TBLCDSLCUSTMINOR.cdpinternalreferenceno(+)
                   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTFOREIGN.nfirmnumber(+)
                   and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTFOREIGN.cclientboid(+)
                   and TBLCDSLCLMAST.cdpinternalreferenceno = TBLCDSLCUSTFOREIGN.cdpinternalreferenceno(+)
                   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTNOMINEE.nfirmnumber(+)
                   and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTNOMINEE.cclientboid(+)
                   and TBLCDSLCLMAST.cdpinternalreferenceno = TBLCDSLCUSTNOMINEE.cdpinternalreferenceno(+)
                   and rpad(TBLCDSLCLDETAILS.cnationality, 3, $ $) = rpad(TBLCDSLCUSTNATIONLOOKUP.cnationalitycode(+), 3, $ $)
                   and TBLCDSLCLDETAILS.ctelindicator = TBLCDSLCUSTSUBTBLCDSLCUSTOMERTELLOOKUPSTATUS.ctelephoneindicator(+)
                   and TBLCDSLCLDETAILS.cgeocode = TBLCDSLGEOLOOKUP.cgeocode(+)
                   and TBLCDSLCLDETAILS.caicode = TBLCDSLAILOOKUP.caicode(+)
                    and TBLCDSLCLDETAILS.nCustomerProductNo = TBLCDSLAILOOKUP.nCustomerProductNo(+)
                   and TBLCDSLCLDETAILS.nlanguagecode = TBLCDSLLANGUAGE.nlanguagecode(+)
                --   and rtrim(ltrim(TBLCDSLCLDETAILS.cclientbankcode)) = rtrim(ltrim(tblcdslbank.cdpbankmicrcode(+)))
                   and rtrim(ltrim(TBLCDSLCLDETAILS.cdividendbankcode)) = rtrim(ltrim(divbankname.cdpbankmicrcode(+)))
                   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid(+)
                   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber(+)
                   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLIENTPOA.cclientboid(+)
                   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLIENTPOA.nfirmnumber(+)
                   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTREMISCHEME.nfirmnumber(+)
                   and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTREMISCHEME.cclientboid(+)
                   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTNMGUARDIAN.nfirmnumber(+)
                   and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTNMGUARDIAN.cclientboid(+)
                   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLFLAGDETAILS.nfirmnumber(+)
                   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLFLAGDETAILS.cclientboid(+)
                   and TBLCDSLCLFLAGDETAILS.cartype = TBLCDSLARTYPE.cartype(+)
                   and vwkracldetails.cupdatecode1 = TBLCDSLKRAUPDATETYPE.cupdatecode(+)
                   and vwkracldetails.centitycode1 = TBLCDSLKRAENTITY.centitycode(+)
                   and vwkracldetails.cdocipvcode1 = TBLCDSLKRADOCIPVSTATUS.cdocipvcode(+)
                   and vwkracldetails.cpanexemptcode1 = TBLCDSLKRAPANEXEMPT.cpanexemptcode(+)
                   and vwkracldetails.cpanexemptidproof1 = TBLCDSLKRAIDPROOF.cidproofcode(+)
                   and vwkracldetails.cgendercode1 = TBLCDSLKRAGENDER.cgendercode(+)
                   and vwkracldetails.cnationalitycode1 = TBLCDSLKRANATIONALITY.cnationalitycode(+)
                   and vwkracldetails.cnationalityothers1 = TBLCDSLKRACOUNTRY.ccountrycode(+)
                   and vwkracldetails.ccompanycode1 = TBLCDSLKRACOMPANYTYPE.ccompanycode(+)
                   and vwkracldetails.cresdstatuscode1 = TBLCDSLKRARESDSTATUS.cresdstatuscode(+)
                   and vwkracldetails.cnriproofcode1 = TBLCDSLKRANRIPROOF.cnriproofcode(+)
                   and vwkracldetails.ccoraddressproofcode1 = TBLCDSLKRAADDRESSPROOF.caddressproofcode(+)
                   and vwkracldetails.caicode1 = TBLCDSLKRAANNUALINCOME.caicode(+)
                   and vwkracldetails.cpepstatuscode1 = TBLCDSLKRAPEPSTATUS.cpepstatuscode(+)
                   and vwkracldetails.cdocsubmissioncode1 = TBLCDSLKRADOCSUBMISSION.cdocsubmissioncode(+)
                   and vwkracldetails.cmaritalstatuscode1 = TBLCDSLKRAMARITALSTATUS.cmaritalstatuscode(+)
                   and vwkracldetails.cerrorcode1 = TBLCDSLKRAREJECTREASON.crejectcode(+)
                   and vwkracldetails.coccupationcode1 = TBLCDSLKRAOCCUPATION.coccupationcode(+)
                   and vwkracldetails.ccorstatecode1 = corraddstate.cstatecode(+)
                   and vwkracldetails.ccorcountrycode1 = corraddcountry.ccountrycode(+)
                   and vwkracldetails.cpfrstatecode1 = pfraddstate.cstatecode(+)
                   and vwkracldetails.cpfrcountrycode1 = pfraddcountry.ccountrycode(+)
                   and vwkracldetails.cupdatecode2 = TBLCDSLKRAUPDATETYPE.cupdatecode(+)
                   and vwkracldetails.centitycode2 = TBLCDSLKRAENTITY.centitycode(+)
                   and vwkracldetails.cdocipvcode2 = TBLCDSLKRADOCIPVSTATUS.cdocipvcode(+)
                   and vwkracldetails.cpanexemptcode2 = TBLCDSLKRAPANEXEMPT.cpanexemptcode(+)
                   and vwkracldetails.cpanexemptidproof2 = TBLCDSLKRAIDPROOF.cidproofcode(+)
                   and vwkracldetails.cgendercode2 = TBLCDSLKRAGENDER.cgendercode(+)
                   and vwkracldetails.cnationalitycode2 = TBLCDSLKRANATIONALITY.cnationalitycode(+)
                   and vwkracldetails.cnationalityothers2 = TBLCDSLKRACOUNTRY.ccountrycode(+)
                   and vwkracldetails.ccompanycode2 = TBLCDSLKRACOMPANYTYPE.ccompanycode(+)
                   and vwkracldetails.cresdstatuscode2 = TBLCDSLKRARESDSTATUS.cresdstatuscode(+)
                   and vwkracldetails.cnriproofcode2 = TBLCDSLKRANRIPROOF.cnriproofcode(+)
                   and vwkracldetails.ccoraddressproofcode2 = TBLCDSLKRAADDRESSPROOF.caddressproofcode(+)
                   and vwkracldetails.caicode2 = TBLCDSLKRAANNUALINCOME.caicode(+)
                   and vwkracldetails.cpepstatuscode2 = TBLCDSLKRAPEPSTATUS.cpepstatuscode(+)
                   and vwkracldetails.cdocsubmissioncode2 = TBLCDSLKRADOCSUBMISSION.cdocsubmissioncode(+)
                   and vwkracldetails.cmaritalstatuscode2 = TBLCDSLKRAMARITALSTATUS.cmaritalstatuscode(+)
                   and vwkracldetails.cerrorcode2 = TBLCDSLKRAREJECTREASON.crejectcode(+)
                   and vwkracldetails.coccupationcode2 = TBLCDSLKRAOCCUPATION.coccupationcode(+)
                   and vwkracldetails.ccorstatecode2 = corraddstate.cstatecode(+)
                   and vwkracldetails.ccorcountrycode2 = corraddcountry.ccountrycode(+)
                   and vwkracldetails.cpfrstatecode2 = pfraddstate.cstatecode(+)
                   and vwkracldetails.cpfrcountrycode2 = pfraddcountry.ccountrycode(+)
                   and vwkracldetails.cupdatecode3 = TBLCDSLKRAUPDATETYPE.cupdatecode(+)
                   and vwkracldetails.centitycode3 = TBLCDSLKRAENTITY.centitycode(+)
                   and vwkracldetails.cdocipvcode3 = TBLCDSLKRADOCIPVSTATUS.cdocipvcode(+)
                   and vwkracldetails.cpanexemptcode3 = TBLCDSLKRAPANEXEMPT.cpanexemptcode(+)
                   and vwkracldetails.cpanexemptidproof3 = TBLCDSLKRAIDPROOF.cidproofcode(+)
                   and vwkracldetails.cgendercode3 = TBLCDSLKRAGENDER.cgendercode(+)
                   and vwkracldetails.cnationalitycode3 = TBLCDSLKRANATIONALITY.cnationalitycode(+)
                   and vwkracldetails.cnationalityothers3 = TBLCDSLKRACOUNTRY.ccountrycode(+)
                   and vwkracldetails.ccompanycode3 = TBLCDSLKRACOMPANYTYPE.ccompanycode(+)
                   and vwkracldetails.cresdstatuscode3 = TBLCDSLKRARESDSTATUS.cresdstatuscode(+)
                   and vwkracldetails.cnriproofcode3 = TBLCDSLKRANRIPROOF.cnriproofcode(+)
                   and vwkracldetails.ccoraddressproofcode3 = TBLCDSLKRAADDRESSPROOF.caddressproofcode(+)
                   and vwkracldetails.caicode3 = TBLCDSLKRAANNUALINCOME.caicode(+)
                   and vwkracldetails.cpepstatuscode3 = TBLCDSLKRAPEPSTATUS.cpepstatuscode(+)
                   and vwkracldetails.cdocsubmissioncode3 = TBLCDSLKRADOCSUBMISSION.cdocsubmissioncode(+)
                   and vwkracldetails.cmaritalstatuscode3 = TBLCDSLKRAMARITALSTATUS.cmaritalstatuscode(+)
                   and vwkracldetails.cerrorcode3 = TBLCDSLKRAREJECTREASON.crejectcode(+)
                   and vwkracldetails.coccupationcode3 = TBLCDSLKRAOCCUPATION.coccupationcode(+)
                   and vwkracldetails.ccorstatecode3 = corraddstate.cstatecode(+)
                   and vwkracldetails.ccorcountrycode3 = corraddcountry.ccountrycode(+)
                   and vwkracldetails.cpfrstatecode3 = pfraddstate.cstatecode(+)
                   and vwkracldetails.cpfrcountrycode3 = pfraddcountry.ccountrycode(+)
                   and TBLCDSLCLMAST.nfirmnumber = vwkracldetails.nfirmnumber(+)
                   and TBLCDSLCLMAST.cclientboid = vwkracldetails.cclientboid(+)";
                // The filter is appended before Refine. The parameter below is added under the
                // same vFirmNumber != 0 test, so the :nfirmnumber placeholder and its bound value
                // are present together or not at all, and 0 leaves every firm in.
                if (vFirmNumber != 0)
                    mQuery += " and TBLCDSLCLMAST.nfirmnumber = :nfirmnumber";
                // Refine turns the alias into "Nation Description" and the $ markers into quoted
                // spaces. The appended filter contains neither character, so appending it before
                // Refine changes nothing in it.
                mQuery = Refine(mQuery); ;
                cmd = currentDatabase.GetSqlStringCommand(mQuery);
                if (vFirmNumber != 0)
                    currentDatabase.AddInParameter(cmd, "nfirmnumber", DbType.Int32, vFirmNumber);
                // Rows go straight into vBorrowReader, and this method returns nothing. A caught
                // failure therefore reaches the caller only through whatever SendException does.
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }
        /// <summary>
        /// Stop BO list for one firm, with the usual construct, call and status check.
        /// </summary>
        public DataTable MastersStopBO(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {

                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.MastersStopBO(vFirmNumber, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// First of the entry exports. Besides the firm, each one passes CurrUserObj's
        /// IsBranchLogin, LoginName and CFINANCIALYEAR, read at the moment of the call, and handles
        /// the status exactly like the masters wrappers.
        /// </summary>
        public DataTable DematEntry(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.DematEntry(vFirmNumber, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Remat entry export, taking the same session values from CurrUserObj as DematEntry.
        /// </summary>
        public DataTable RematEntry(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.RematEntry(vFirmNumber, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Restat entry export, with the same four firm and session arguments.
        /// </summary>
        public DataTable RestatEntry(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.RestatEntry(vFirmNumber, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Destat entry export, with the same four firm and session arguments.
        /// </summary>
        public DataTable DestatEntry(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.DestatEntry(vFirmNumber, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Pledge setup export. Like the entry exports, it sends the session user's branch flag,
        /// login name and financial year with the firm.
        /// </summary>
        public DataTable TransactionsPledgeSetup(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.TransactionsPledgeSetup(vFirmNumber, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Pledge accept and reject export, using the same session-aware argument list as
        /// TransactionsPledgeSetup.
        /// </summary>
        public DataTable TransactionsPledgeAcceptReject(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.TransactionsPledgeAcceptReject(vFirmNumber, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// External pledgor accept and reject export, the last of the session-aware wrappers. A
        /// null CurrUserObj makes it throw inside the try and return null after the report.
        /// </summary>
        public DataTable TransactionsExternalPledgorAcceptReject(int vFirmNumber)
        {
            string vError = string.Empty;
            try
            {
                MastersExcel dllMaster = new MastersExcel();
                dllMaster.OraConnection = currentDatabase;
                DataTable dt = dllMaster.TransactionsExternalPledgorAcceptReject(vFirmNumber, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref vError, true);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

    }
}
