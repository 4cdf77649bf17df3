/*
 * Reads and writes the lookup tables for customers, accounts, pledges, freezes and instructions
 * through stored procedures in the dpcdsl.pk_othermaster package, with one procedure for each read
 * and one for each save. Each read method builds a stored-procedure command and registers one or
 * more named output cursors. It then hands the command and the caller's BorrowReader callback to
 * DALDatabase.ExecuteReader, so rows reach the caller only through that callback. Each save method
 * calls DALDatabase.SetResult, binds fields of a model object as inputs, runs ExecuteNonQuery and
 * reads the outcome back from the executed command as a string or a one-item list. Every method
 * creates and disposes its own command, and any exception inside its try block is handed to
 * DALException.SendException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using DAL;
using Oracle.ManagedDataAccess.Client;


using BelmeRa.Model;
using BelmeRa.Model.Masters; 
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

namespace BelmeRa.DAL.Masters
{
    /// <summary>
    /// Groups the lookup reads and saves. The class holds no command or reader between calls, and
    /// no method here relies on another having run first. The database handle currentDatabase and
    /// the helper types come from DALBase and the DAL namespace.
    /// </summary>
    public class CategoryMasterDAL : DALBase
    {
        /// <summary>
        /// Window type that callers can set and read on this instance. It is a plain auto-property
        /// with no validation, so any WindowType value, including its default, is accepted.
        /// </summary>
        public WindowType CurrWindowType
        {
            get;
            set;
        }

        /// <summary>
        /// Passes the current user's object straight to DALBase and does nothing else. The
        /// currentDatabase used by every method below is inherited from the base class, not created
        /// here.
        /// </summary>
        public CategoryMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Sends the customer category list to the caller's callback. Only one cursor,
        /// cur_out_custcategory, is bound. ExecuteReader gets just three arguments here, without
        /// the trailing true that most other reads pass. Compare with GetProductMasterDetails,
        /// which returns the same category cursor as its second result set.
        /// </summary>
        public void GetCategoryMasterDetails(DALBase.BorrowReader vBorrowReader)
        {
            // Declared outside the try so the finally block can reach it. It is still null if
            // GetStoredProcCommand throws, which is why the finally block tests for null before
            // disposing.
            DbCommand vDbCommand = null;

            try
            {
                // The procedure name is qualified as schema.package.procedure. The database checks
                // it only when the command runs, so a changed name shows up as a failure at
                // execution, not when the command is built.
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcustcategory");
                // Adds the single output cursor that this procedure fills. Cursor names are passed
                // as string literals, so they have to follow the procedure's declaration whenever
                // either side changes.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custcategory");
                // Runs the command and lends the reader to vBorrowReader. The method returns void,
                // so the callback is the only way the rows leave this method.
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                // Every failure inside the try block, from building the command to executing it,
                // is handed to SendException. If SendException returns without throwing, the
                // method just ends and the caller has received no rows.
                DALException.SendException(ex);
            }
            finally
            {
                // Runs after success and after failure alike. The null check covers a command that
                // was never created, so a failed GetStoredProcCommand does not add a
                // NullReferenceException on top of the original error.
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Returns two result sets from one execution of sp_getcustproduct: the product cursor
        /// first, then the category cursor. A caller can fill a product list and its category
        /// choices without a second round trip. SaveProductMasterDetails writes back through the
        /// matching save procedure.
        /// </summary>
        public void GetProductMasterDetails(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;
            try
            {
                // The product procedure is expected to open both cursors registered below. The two
                // AddCursor calls must match the cursors the procedure actually declares.
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcustproduct");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custproduct");
                // The category cursor is added after the product cursor. These calls add the
                // cursors to the command in the order they are made, so swapping them changes
                // their order on the command.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custcategory");
                // Passes true as a fourth argument, as most reads in this class do.
                // GetCategoryMasterDetails, the two pledge reads without the Cdsl prefix, and the
                // DIS cancel, dispatch mode, DIS status, freeze reason, freeze sub-option,
                // statement frequency and account type reads leave it out.
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                // Same error route as every other method: the exception goes to SendException, and
                // nothing in this method retries or returns partial rows.
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Reads the customer status list from sp_getcuststatus through one cursor and passes the
        /// trailing true flag. SaveStatusMasterDetails writes the same table, using an integer
        /// status code together with a fee category and an entity code.
        /// </summary>
        public void GetStatusMasterDetails(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcuststatus");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custstatus");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }

        /// <summary>
        /// The widest read in the class. One call to sp_getsubstatus returns three cursors:
        /// sub-statuses, statuses and product statuses. The callback can then load the sub-status
        /// rows and both related lookups from a single execution.
        /// </summary>
        public void GetSubStatusMasterDetails(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getsubstatus");
                // The sub-status cursor comes first, so it is the first of the three cursors on
                // the command.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custsubstatus");
                // The status cursor is the second of three. It has the same name as the one
                // GetStatusMasterDetails binds, but here it is served by a different procedure.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custstatus");
                // This third and last cursor means the command carries three output cursors before
                // it runs. Removing any of them changes what the callback receives.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custproductstatus");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                // A failure here loses all three result sets together, because they come from one
                // execution.
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Reads the education lookup from sp_getcusteducation through the cur_out_custeducation
        /// cursor, with the trailing true flag. SaveEducationMasterDetails writes an entry back
        /// with a code and a description.
        /// </summary>
        public void GetEducationMasterDetails(DALBase.BorrowReader vBorrowReader)
        {
            // The command is local to this call and disposed in the finally block, so two calls
            // never share one.
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcusteducation");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custeducation");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the nationality lookup from sp_getnationality through a single cursor, with the
        /// trailing true flag. Its save counterpart is SaveNationalityMasterDetails.
        /// </summary>
        public void GetNationalityMasterDetails(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getnationality");
                // The cursor parameter name passed here is whatever the call sends to the
                // procedure, and it is fixed in this string literal.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custeducation");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the geographical lookup from sp_getgeolookup through one cursor, with the trailing
        /// true flag. SaveGeographicalMaster writes a code and a description through
        /// sp_savegeolookup.
        /// </summary>
        public void GetGeographicalMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getgeolookup");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custeducation");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the language lookup from sp_getlanguagelookup into the cur_out_custlanguage
        /// cursor. SaveLanguageLookup writes a language code and description back.
        /// </summary>
        public void GetLanguageLookup(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getlanguagelookup");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custlanguage");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the lookup served by sp_getailookup through one cursor, with the trailing true
        /// flag. SaveAnnualLookup is its save counterpart and writes a string code with a
        /// description.
        /// </summary>
        public void GetAnnualLookup(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getailookup");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custlanguage");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the billing frequency lookup from sp_getbillingfreq into cur_out_custbillingfreq.
        /// SaveBillingFrequencyMaster writes a frequency code and a description through
        /// sp_savebillingfreq.
        /// </summary>
        public void GetBillingFrequencyMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getbillingfreq");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custbillingfreq");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the case mode lookup from sp_getcasemode through the cur_out_custcasemode cursor.
        /// SaveCaseModeMaster writes a mode code with its description.
        /// </summary>
        public void GetCaseModeMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcasemode");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custcasemode");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the preferred-DP lookup from sp_getprefereddp into cur_out_prefereddp, with the
        /// trailing true flag. SavePreferedDPMaster writes a code and description pair back.
        /// </summary>
        public void GetPreferedDPMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getprefereddp");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_prefereddp");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the case flag lookup from sp_getcaseflag. Its save counterpart,
        /// SaveCaseFlagMaster, returns a list instead of a string, so the two sides of this lookup
        /// use different result shapes.
        /// </summary>
        public void GetCaseFlagMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcaseflag");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custcaseflag");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the AMC description lookup from sp_getamcdesc into cur_out_amcdesc.
        /// SaveAMCDescriptionMaster writes an integer code and a fee description and returns its
        /// outcome as a list.
        /// </summary>
        public void GetAMCDescriptionMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getamcdesc");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_amcdesc");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the bona fide flag lookup from sp_getbonafiedflag through one cursor.
        /// SaveBonafiedFlagMaster writes a flag and its description and returns a one-item list.
        /// </summary>
        public void GetBonafiedFlagMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getbonafiedflag");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_bonafiedflag");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the BO closure balance lookup from sp_getboclosurebal. This is the first of three
        /// closure lookups, each with its own procedure and cursor.
        /// </summary>
        public void GetBOClosureBalanceMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getboclosurebal");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_boclosurebal");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the BO closure type lookup from sp_getboclosuretype through cur_out_boclosuretype.
        /// SaveBOClosureTypeMaster returns its outcome as a list.
        /// </summary>
        public void GetBOClosureTypeMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getboclosuretype");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_boclosuretype");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the BO closure reason lookup from sp_getboclosurereason. Its save counterpart
        /// returns a string and, unlike the other two closure saves, also sends a status value.
        /// </summary>
        public void GetBOClosureReasonMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getboclosurereason");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_boclosurereason");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the pledge type lookup from sp_getpledgetype. Like GetCategoryMasterDetails, it
        /// calls ExecuteReader with only three arguments and no trailing true.
        /// </summary>
        public void GetpledgetypeMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getpledgetype");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_pledgetype");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Returns two cursors from sp_getpledgesubtype: pledge types first, then pledge subtypes.
        /// The callback can then show subtypes next to the types they belong to. ExecuteReader is
        /// called without the trailing true flag.
        /// </summary>
        public void GetpledgeSubtypeMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getpledgesubtype");
                // The pledge type cursor is registered first, with the same name that
                // GetpledgetypeMaster uses.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_pledgetype");
                // The second cursor name is sent exactly as written. The procedure has to declare
                // a parameter by this exact name for the binding to line up.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "asmitcur_out_pledgesubtype");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the DIS cancel lookup from sp_getdiscancel into cur_out_discancel, with no
        /// trailing true flag. SaveDISCancelMaster writes an integer status code and a description.
        /// </summary>
        public void GetDISCancelMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getdiscancel");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_discancel");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the dispatch mode lookup from sp_getdispatchmode with the three-argument
        /// ExecuteReader. SaveDispatchModeMaster writes an integer dispatch code and a description.
        /// </summary>
        public void GetDispatchModeMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getdispatchmode");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_dispatchmode");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the DIS status lookup from sp_getdisstatus. Its save counterpart binds the status
        /// code as a string, while the DIS cancel save binds its code as Int32.
        /// </summary>
        public void GetDISStatusMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getdisstatus");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_disstatus");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the freeze reason lookup from sp_getfreezreason into cur_out_freezreason, without
        /// the trailing true flag. This is the first of several freeze-related lookups in this
        /// class.
        /// </summary>
        public void GetFreezeReasonMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getfreezreason");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_freezreason");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the freeze sub-option lookup from sp_getfreesuboption through one cursor.
        /// SaveFreezeSubOptionMaster writes through sp_savefreezsuboption.
        /// </summary>
        public void GetFreezeSubOptionMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getfreesuboption");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_freezsuboption");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the statement frequency lookup from sp_getstatementfreq with the three-argument
        /// ExecuteReader. Its save counterpart sends three strings, including a separate CDSL
        /// frequency value.
        /// </summary>
        public void GetStatementFrequencyMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getstatementfreq");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custstatementfreq");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the bank account type lookup from sp_getaccounttype into cur_out_custaccounttype.
        /// This is the last read that leaves out the trailing true flag.
        /// </summary>
        public void GetAccountTypeMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getaccounttype");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_custaccounttype");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the name-change reason lookup from sp_getchangename, passing the trailing true
        /// flag again. SaveChangeNameReasonMaster writes a reason code and a description.
        /// </summary>
        public void GetChangeNameReasonMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getchangename");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_changename");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the document type lookup from sp_getdocument into cur_out_document.
        /// SaveDocumentTypeMaster writes an integer document code with its description.
        /// </summary>
        public void GetDocumentTypeMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getdocument");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_document");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the client document lookup from sp_getcldocuments. It is a separate table from
        /// GetDocumentTypeMaster, with its own procedure and cursor name.
        /// </summary>
        public void GetClientDocumentTypeMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcldocuments");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_cldocuments");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the freeze activation type lookup from sp_getfreezeacttype through one cursor.
        /// SaveFreezeActivationTypeMaster writes an integer code and a type description.
        /// </summary>
        public void GetFreezeActivationTypeMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getfreezeacttype");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_freezeacttype");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the "freezed for" lookup from sp_getfreezedfor with the trailing true flag. The
        /// cursor is registered under the literal name passed below.
        /// </summary>
        public void GetFreezedForMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getfreezedfor");
                // The cursor name is a literal string, and the procedure has to declare a
                // parameter by exactly this name for it to bind.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "sp_getfreezedfor");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the freeze-initiated-by lookup from sp_getfreezinitby into cur_out_freezinitby.
        /// SaveFreezeInitiatedBy writes an integer code and a description.
        /// </summary>
        public void GetFreezeInitiatedBy(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getfreezinitby");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_freezinitby");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the freeze quantity type lookup from sp_getfreezqtytype through one cursor. Its
        /// save counterpart binds both the code and the description as strings.
        /// </summary>
        public void GetFreezeQuantityType(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getfreezqtytype");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_freezqtytype");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the instruction payment mode lookup from sp_getinstpaymode.
        /// SaveInstructionPaymentMode writes an integer mode code and a description.
        /// </summary>
        public void GetInstructionPaymentMode(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getinstpaymode");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_instpaymode");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the instruction mode lookup from sp_getinstmode into cur_out_instmode, with the
        /// trailing true flag.
        /// </summary>
        public void GetInstructionMode(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getinstmode");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_instmode");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the instruction transfer lookup from sp_getinsttrf. Its save counterpart also
        /// sends an active indicator, so rows can be switched on or off instead of only described.
        /// </summary>
        public void GetInstructionTransfer(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getinsttrf");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_insttrf");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the CDSL pledge type lookup from sp_getcdslpledgetype. Unlike GetpledgetypeMaster,
        /// it passes the trailing true flag.
        /// </summary>
        public void GetCdslPledgeType(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcdslpledgetype");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_cdslpledgetype");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Returns two cursors from sp_getcdslpledgesubtype: CDSL pledge types first, then
        /// subtypes. This follows the same two-cursor pattern as GetpledgeSubtypeMaster, but with
        /// the trailing true flag.
        /// </summary>
        public void GetCdslPledgeSubType(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcdslpledgesubtype");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_cdslpledgetype");
                // Second cursor; the subtype set is added after the type set, so it is the second
                // cursor on the command.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_cdslpledgesubtype");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the consent flag lookup from sp_getconsentflag through the cursor named
        /// cur_Consent_master. The name is written in mixed case, unlike the other cursor names
        /// here.
        /// </summary>
        public void GetConsentFlag(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getconsentflag");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_Consent_master");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads the segment lookup from sp_getsegmentmaster into cur_segment_master.
        /// SaveSegmentMaster writes a segment code, a description and a third segment value.
        /// </summary>
        public void GetSegmentMaster(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getsegmentmaster");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_segment_master");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
        }
        #region Save
        /// <summary>
        /// Sends a category code and name to sp_savecustcategory and returns the string that
        /// DALDatabase.GetResult reads from the executed command. It returns null when the catch
        /// path runs and SendException returns without throwing, so callers can tell "no outcome"
        /// apart from any string the procedure sends back.
        /// </summary>
        public string SaveCategoryMasterDetails(CategoryMasterSC vCategoryMasterSC)
        {
            DbCommand vDbCommand = null;
            // Starts as null so the method has a defined return value even when execution never
            // reaches GetResult.
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecustcategory");
                // Called before any input is added, so whatever SetResult places on the command
                // comes before the inputs. Every save method in this class keeps this order.
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                // The model values go straight into the command. Nothing in this method trims,
                // validates or defaults them.
                currentDatabase.AddInParameter(vDbCommand, "iccustomercategorycode", DbType.String, vCategoryMasterSC.CCUSTOMERCATEGORYCODE);
                currentDatabase.AddInParameter(vDbCommand, "iccustomercategory", DbType.String, vCategoryMasterSC.CCUSTOMERCATEGORY);
                // No reader is opened here. The outcome is read back from the command after this
                // call instead of from returned rows.
                currentDatabase.ExecuteNonQuery(vDbCommand);
                // Read only after execution. Calling GetResult before ExecuteNonQuery would look
                // at the command before the procedure had run.
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                // If this path runs and SendException does not throw, strResult is still null when
                // the method returns.
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            // Returned after the finally block has disposed the command, so the string is the only
            // thing from the call that the caller gets back.
            return strResult;
        }
        /// <summary>
        /// Sends three strings (product number, product status and category code) to
        /// sp_savecustproduct and returns GetResult's string. The category code ties the product to
        /// an entry that GetCategoryMasterDetails lists.
        /// </summary>
        public string SaveProductMasterDetails(ProductMasterSC vProductMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecustproduct");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "incustomerproductno", DbType.String, vProductMasterSC.CCUSTOMERPRODUCTNO);
                currentDatabase.AddInParameter(vDbCommand, "iccustomerproductstatus", DbType.String, vProductMasterSC.CCUSTOMERPRODUCTSTATUS);
                currentDatabase.AddInParameter(vDbCommand, "iccustomercategorycode", DbType.String, vProductMasterSC.CCUSTOMERCATEGORYCODE);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a customer status with four inputs. The status code is bound as Int32, and the
        /// status name, fee category and entity code are bound as strings. With SetResult's
        /// addition, the command carries at least five parameters when it runs.
        /// </summary>
        public string SaveStatusMasterDetails(StatusMasterSC vStatusMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecuststatus");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                // Bound as a 32-bit integer, unlike the three string inputs that follow it.
                currentDatabase.AddInParameter(vDbCommand, "incustomerstatuscode", DbType.Int32, vStatusMasterSC.NCUSTOMERSTATUSCODE);
                currentDatabase.AddInParameter(vDbCommand, "iccuststatus", DbType.String, vStatusMasterSC.CCUSTOMERSTATUS);
                currentDatabase.AddInParameter(vDbCommand, "icfeescategory", DbType.String, vStatusMasterSC.CFEESCATEGORY);
                currentDatabase.AddInParameter(vDbCommand, "icentitycode", DbType.String, vStatusMasterSC.CENTITYCODE);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Saves a sub-status row with four inputs in a mixed order: status code as Int32,
        /// sub-status code as a string, status name as a string and product number as Int32. For
        /// example, status code 3 with product number 7 goes out as two Int32 values around the two
        /// strings.
        /// </summary>
        public string SaveSubStatusMasterDetails(SubStatusMasterSC vSubStatusMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecustsubstatus");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                // The parent status code comes first, ahead of the sub-status code that is sent
                // next as a string.
                currentDatabase.AddInParameter(vDbCommand, "incustomerstatuscode", DbType.Int32, vSubStatusMasterSC.NCUSTOMERSTATUSCODE);
                currentDatabase.AddInParameter(vDbCommand, "incustomersubstatuscode", DbType.String, vSubStatusMasterSC.NCUSTOMERSUBSTATUSCODE);
                currentDatabase.AddInParameter(vDbCommand, "iccustomerstatus", DbType.String, vSubStatusMasterSC.CCUSTOMERSTATUS);
                currentDatabase.AddInParameter(vDbCommand, "incustomerproductno", DbType.Int32, vSubStatusMasterSC.NCUSTOMERPRODUCTNO);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                // The outcome is read the same way as in the other string-returning saves, after
                // execution, through GetResult.
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves an education entry through sp_savecusteducation. The code is bound as Int32 and
        /// the description as a string, and GetResult's string is returned, or null if the catch
        /// path runs and does not throw.
        /// </summary>
        public string SaveEducationMasterDetails(EducationMasterSC vEducationMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecusteducation");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                // The parameter name is sent to the provider exactly as written in this literal.
                currentDatabase.AddInParameter(vDbCommand, "iccustomereducationcode ", DbType.Int32, vEducationMasterSC.CCUSTOMEREDUCATIONCODE);
                currentDatabase.AddInParameter(vDbCommand, "iccustomereducation", DbType.String, vEducationMasterSC.CCUSTOMEREDUCATION);

                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Saves a nationality entry through sp_savenationality. The nationality code is bound as
        /// Int32 and the description as a string, then the outcome string is read after
        /// ExecuteNonQuery.
        /// </summary>
        public string SaveNationalityMasterDetails(NationalityMasterSC vNationalityMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savenationality");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "icnationalitycode ", DbType.Int32, vNationalityMasterSC.CNATIONALITYCODE);
                currentDatabase.AddInParameter(vDbCommand, "icnationdescription", DbType.String, vNationalityMasterSC.CNATIONDESCRIPTION);

                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a geographical entry through sp_savegeolookup with an Int32 code and a string
        /// description. It follows the same SetResult, inputs, execute, GetResult order as every
        /// string-returning save.
        /// </summary>
        public string SaveGeographicalMaster(GeographicalMasterSC vGeographicalMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savegeolookup");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "icgeocode ", DbType.Int32, vGeographicalMasterSC.CGEOCODE);
                currentDatabase.AddInParameter(vDbCommand, "icgeodescription", DbType.String, vGeographicalMasterSC.CGEODESCRIPTION);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a language entry through sp_savelanguagelookup. The language code is bound as
        /// Int32 and the description as a string, and GetResult's string is returned.
        /// </summary>
        public string SaveLanguageLookup(LanguageLookupSC vLanguageLookupSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savelanguagelookup");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "inlanguagecode ", DbType.Int32, vLanguageLookupSC.NLANGUAGECODE);
                currentDatabase.AddInParameter(vDbCommand, "iclanguagedescription", DbType.String, vLanguageLookupSC.CLANGUAGEDESCRIPTION);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves the lookup behind sp_saveailookup with a string code and a string description.
        /// Both are strings, unlike most code fields in this class, which are bound as Int32.
        /// </summary>
        public string SaveAnnualLookup(AnnualLookupSC vAnnualLookupSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveailookup");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "iCaicode ", DbType.String, vAnnualLookupSC.CAICODE);
                currentDatabase.AddInParameter(vDbCommand, "icaidescription", DbType.String, vAnnualLookupSC.CAIDESCRIPTION);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a billing frequency entry through sp_savebillingfreq with an Int32 frequency code
        /// and a string description. The result is read back once the procedure has run.
        /// </summary>
        public string SaveBillingFrequencyMaster(BillingFrequencyMasterSC vBillingFrequencyMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savebillingfreq");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "inbillingfrequency ", DbType.Int32, vBillingFrequencyMasterSC.NBILLINGFREQUENCY);
                currentDatabase.AddInParameter(vDbCommand, "icbillingdescription", DbType.String, vBillingFrequencyMasterSC.CBILLINGDESCRIPTION);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a case mode entry through sp_savecasemode with a mode code and a description, both
        /// strings. The description parameter has the same name, iccasdesc, as in
        /// SaveCaseFlagMaster.
        /// </summary>
        public string SaveCaseModeMaster(CaseModeMasterSC vCaseModeMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecasemode");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "iccasmode", DbType.String, vCaseModeMasterSC.CCASMODE);
                currentDatabase.AddInParameter(vDbCommand, "iccasdesc", DbType.String, vCaseModeMasterSC.CCASDESC);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a preferred-DP entry through sp_saveprefereddp with a code and a description, both
        /// bound as strings, and returns GetResult's string.
        /// </summary>
        public string SavePreferedDPMaster(PreferedDPMasterSC vPreferedDPMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveprefereddp");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "icprefdp", DbType.String, vPreferedDPMasterSC.CPREFEREDDP);
                currentDatabase.AddInParameter(vDbCommand, "icprefdpdesc", DbType.String, vPreferedDPMasterSC.CPREFEREDDPDESC);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a case flag and returns a list, not a string. After execution it reads the value
        /// named ocresult with GetValue and adds it to the list. On success the list holds exactly
        /// one entry; if SendException returns without throwing, the list comes back empty.
        /// </summary>
        public List<string> SaveCaseFlagMaster(CaseFlagMasterSC vCaseFlagMasterSC)
        {
            DbCommand vDbCommand = null;
            // Created before the try, so this method never returns null, even on failure. Callers
            // should check Count instead.
            List<string> lstRes = new List<string>();
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecaseflag");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "iccasflag", DbType.String, vCaseFlagMasterSC.CCASFLAG);
                currentDatabase.AddInParameter(vDbCommand, "iccasdesc", DbType.String, vCaseFlagMasterSC.CCASDESC);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                // Reads the named value ocresult directly instead of calling GetResult, and adds
                // it as the single entry of the list.
                lstRes.Add(DALDatabase.GetValue(currentDatabase, vDbCommand, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            // On success this list holds exactly one entry; an empty list means the catch path
            // ran.
            return lstRes;
        }
        /// <summary>
        /// Saves an AMC description with an Int32 code and a fee description string, then returns
        /// the ocresult value wrapped in a one-item list. The list is empty when the catch path
        /// runs and SendException does not throw.
        /// </summary>
        public List<string> SaveAMCDescriptionMaster(AMCDescriptionMasterSC vAMCDescriptionMasterSC)
        {
            DbCommand vDbCommand = null;
            List<string> lstRes = new List<string>();
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveamcdesc");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "inamccode", DbType.Int32, vAMCDescriptionMasterSC.NAMCCODE);
                currentDatabase.AddInParameter(vDbCommand, "icfeesdesc", DbType.String, vAMCDescriptionMasterSC.CFEESDESC);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                // This is the only value the procedure's outcome adds, so the list never holds
                // more than one item.
                lstRes.Add(DALDatabase.GetValue(currentDatabase, vDbCommand, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return lstRes;
        }
        /// <summary>
        /// Saves a bona fide flag and its description, both as strings, through
        /// sp_savebonafiedflag. Like the other list-returning saves, it reads ocresult after
        /// execution and returns a list with at most one entry.
        /// </summary>
        public List<string> SaveBonafiedFlagMaster(BonafiedFlagMasterSC vBonafiedFlagMasterSC)
        {
            DbCommand vDbCommand = null;
            List<string> lstRes = new List<string>();

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savebonafiedflag");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "icbonafideflag", DbType.String, vBonafiedFlagMasterSC.CBONAFIDEFLAG);
                currentDatabase.AddInParameter(vDbCommand, "icbonafidedesc", DbType.String, vBonafiedFlagMasterSC.CBONAFIDEDESC);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                lstRes.Add(DALDatabase.GetValue(currentDatabase, vDbCommand, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return lstRes;
        }
        /// <summary>
        /// Saves a BO closure balance entry, a code and a description, both strings. The outcome is
        /// the ocresult value in a list that holds at most one entry.
        /// </summary>
        public List<string> SaveBOClosureBalanceMaster(BOClosureBalanceMasterSC vBOClosureBalanceMasterSC)
        {
            DbCommand vDbCommand = null;
            List<string> lstRes = new List<string>();
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveboclosurebal");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "icclosurebalance", DbType.String, vBOClosureBalanceMasterSC.CCLOSUREBALANCE);
                currentDatabase.AddInParameter(vDbCommand, "icclosuredesc", DbType.String, vBOClosureBalanceMasterSC.CCLOSUREDESC);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                lstRes.Add(DALDatabase.GetValue(currentDatabase, vDbCommand, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return lstRes;
        }
        /// <summary>
        /// Saves a BO closure type entry through sp_saveboclosuretype with a type code and a
        /// description. It returns a list holding ocresult on success and an empty list on a
        /// failure that SendException does not rethrow.
        /// </summary>
        public List<string> SaveBOClosureTypeMaster(BOClosureTypeMasterSC vBOClosureTypeMasterSC)
        {
            DbCommand vDbCommand = null;
            List<string> lstRes = new List<string>();
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveboclosuretype");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "icclosuretype", DbType.String, vBOClosureTypeMasterSC.CCLOSURETYPE);
                currentDatabase.AddInParameter(vDbCommand, "icclosuredesc", DbType.String, vBOClosureTypeMasterSC.CCLOSUREDESC);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                lstRes.Add(DALDatabase.GetValue(currentDatabase, vDbCommand, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return lstRes;
        }
        /// <summary>
        /// Saves a BO closure reason with three inputs: an Int32 closure code, a string description
        /// and a string status. Unlike the other two closure saves, it returns GetResult's string,
        /// not a list.
        /// </summary>
        public string SaveBOClosureReasonMaster(BOClosureReasonMasterSC vBOClosureReasonMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveboclosurereason");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "inclosurecode", DbType.Int32, vBOClosureReasonMasterSC.NCLOSURECODE);
                currentDatabase.AddInParameter(vDbCommand, "icclosuredesc", DbType.String, vBOClosureReasonMasterSC.CCLOSUREDESC);
                // The extra status input is what sets this save apart from the balance and type
                // saves, which each send only a code and a description.
                currentDatabase.AddInParameter(vDbCommand, "icstatus", DbType.String, vBOClosureReasonMasterSC.CSTATUS);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a pledge type through sp_savepledgetype with a pledge code and a type name, both
        /// strings, and returns GetResult's string.
        /// </summary>
        public string SavepledgetypeMaster(pledgetypeMasterSC vpledgetypeMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savepledgetype");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "icpledgecode", DbType.String, vpledgetypeMasterSC.CPLEDGECODE);
                currentDatabase.AddInParameter(vDbCommand, "icpledgetype", DbType.String, vpledgetypeMasterSC.CPLEDGETYPE);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a pledge subtype with three strings: the parent pledge code, the subtype code and
        /// the subtype name. The parent code links the row to a type that GetpledgeSubtypeMaster
        /// returns in its first cursor.
        /// </summary>
        public string SavepledgeSubtypeMaster(pledgeSubtypeMasterSC vpledgeSubtypeMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savepledgesubtype");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "icpledgecode", DbType.String, vpledgeSubtypeMasterSC.CPLEDGECODE);
                // The subtype inputs follow the parent code. All three are bound by the literal
                // names shown.
                currentDatabase.AddInParameter(vDbCommand, "cpledgesubcode", DbType.String, vpledgeSubtypeMasterSC.CPLEDGESUBCODE);
                currentDatabase.AddInParameter(vDbCommand, "cpledgesubtype", DbType.String, vpledgeSubtypeMasterSC.CPLEDGESUBTYPE);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a DIS cancel entry through sp_savediscancel with an Int32 status code and a string
        /// description, then returns the outcome string read after execution.
        /// </summary>
        public string SaveDISCancelMaster(DISCancelMasterSC vDISCancelMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savediscancel");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "indisstatus", DbType.Int32, vDISCancelMasterSC.NDISSTATUS);
                currentDatabase.AddInParameter(vDbCommand, "icdisstatusdesc", DbType.String, vDISCancelMasterSC.CDISSTATUSDESC);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
  

        /// <summary>
        /// Saves a dispatch mode entry through sp_savedispatchmode with an Int32 dispatch code and
        /// a string description. GetResult's string is returned, or null when the catch path runs
        /// without a rethrow.
        /// </summary>
        public string SaveDispatchModeMaster(DispatchModeMasterSC vDispatchModeMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savedispatchmode");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "indispatchcode", DbType.Int32, vDispatchModeMasterSC.NDISPATCHCODE);
                currentDatabase.AddInParameter(vDbCommand, "icdespatchdesc", DbType.String, vDispatchModeMasterSC.CDESPATCHDESC);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a DIS status entry through sp_savedisstatus. Its code is bound as a string, while
        /// the DIS cancel save binds its status code as Int32.
        /// </summary>
        public string SaveDISStatusMaster(DISStatusMasterSC vDISStatusMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savedisstatus");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "icdisstatus", DbType.String, vDISStatusMasterSC.CDISSTATUS);
                currentDatabase.AddInParameter(vDbCommand, "icdisstatusdesc", DbType.String, vDISStatusMasterSC.CDISSTATUSDESC);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a freeze reason through sp_savefreezreason with an Int32 reason code and a string
        /// reason text, and returns GetResult's string.
        /// </summary>
        public string SaveFreezeReasonMaster(FreezeReasonMasterSC vFreezeReasonMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savefreezreason");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "infreezereasoncode", DbType.Int32, vFreezeReasonMasterSC.NFREEZEREASONCODE);
                currentDatabase.AddInParameter(vDbCommand, "icfreezereason", DbType.String, vFreezeReasonMasterSC.CFREEZEREASON);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a freeze sub-option through sp_savefreezsuboption with an Int32 code and a string
        /// description, using the same execute-then-read order as the other saves.
        /// </summary>
        public string SaveFreezeSubOptionMaster(FreezeSubOptionMasterSC vFreezeSubOptionMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savefreezsuboption");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "infreezesuboptioncode", DbType.Int32, vFreezeSubOptionMasterSC.NFREEZESUBOPTIONCODE);
                currentDatabase.AddInParameter(vDbCommand, "icfreezesuboption", DbType.String, vFreezeSubOptionMasterSC.CFREEZESUBOPTION);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a statement frequency with three strings: the frequency code, its description and
        /// a separate CDSL frequency value. The command therefore has one input more than most
        /// two-field saves.
        /// </summary>
        public string SaveStatementFrequencyMaster(StatementFrequencyMasterSC vStatementFrequencyMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savestatementfreq");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "icstatementfrequency", DbType.String, vStatementFrequencyMasterSC.CSTATEMENTFREQUENCY);
                currentDatabase.AddInParameter(vDbCommand, "icstatementdescription", DbType.String, vStatementFrequencyMasterSC.CSTATEMENTDESCRIPTION);
                currentDatabase.AddInParameter(vDbCommand, "iccdslstatementfrequenct", DbType.String, vStatementFrequencyMasterSC.CCDSLSTATEMENTFREQUENCT);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a bank account type through sp_saveaccounttype with a type code and a description,
        /// both strings, and returns the outcome string.
        /// </summary>
        public string SaveAccountTypeMaster(AccountTypeMasterSC vAccountTypeMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveaccounttype");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "icbankaccounttype", DbType.String, vAccountTypeMasterSC.CBANKACCOUNTTYPE);
                currentDatabase.AddInParameter(vDbCommand, "icbankaccounttypedesc", DbType.String, vAccountTypeMasterSC.CBANKACCOUNTTYPEDESC);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a name-change reason through sp_savechangename with a reason code and a
        /// description, both strings. The result is read by GetResult once ExecuteNonQuery has
        /// returned.
        /// </summary>
        public string SaveChangeNameReasonMaster(ChangeNameReasonMasterSC vChangeNameReasonMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savechangename");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "icreasoncode", DbType.String, vChangeNameReasonMasterSC.CREASONCODE);
                currentDatabase.AddInParameter(vDbCommand, "icdescription", DbType.String, vChangeNameReasonMasterSC.CDESCRIPTION);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;

        }
        /// <summary>
        /// Saves a document type through sp_savedocument with an Int32 document code and a string
        /// description. GetDocumentTypeMaster reads the same lookup back.
        /// </summary>
        public string SaveDocumentTypeMaster(DocumentTypeMasterSC vDocumentTypeMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savedocument");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "indocumentcode", DbType.Int32, vDocumentTypeMasterSC.NDOCUMENTCODE);
                currentDatabase.AddInParameter(vDbCommand, "icdocumentdesc", DbType.String, vDocumentTypeMasterSC.CDOCUMENTDESC);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a client document type through sp_savecldocuments with an Int32 document number
        /// and a string description. It has its own table, separate from the document type save
        /// above.
        /// </summary>
        public string SaveClientDocumentTypeMaster(ClientDocumentTypeMasterSC vClientDocumentTypeMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecldocuments");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "indocnumber", DbType.Int32, vClientDocumentTypeMasterSC.NDOCNUMBER);
                currentDatabase.AddInParameter(vDbCommand, "icdocumentdesc", DbType.String, vClientDocumentTypeMasterSC.CDOCUMENTDESC);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;

        }
        /// <summary>
        /// Saves a freeze activation type through sp_savefreezeacttype with an Int32 code and a
        /// string type name, and returns GetResult's string.
        /// </summary>
        public string SaveFreezeActivationTypeMaster(FreezeActivationTypesSC vFreezeActivationTypesSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savefreezeacttype");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "infreezeactivationtypecode", DbType.Int32, vFreezeActivationTypesSC.NFREEZEACTIVATIONTYPECODE);
                currentDatabase.AddInParameter(vDbCommand, "icfreezeactivationtype", DbType.String, vFreezeActivationTypesSC.CFREEZEACTIVATIONTYPE);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a "freezed for" entry through sp_savefreezedfor. The first input is bound as Int32
        /// and the description as a string.
        /// </summary>
        public string SaveFreezedForMaster(FreezedForMasterSC vFreezedForMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savefreezedfor");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "infreezedforcode", DbType.Int32, vFreezedForMasterSC.CFREEZEDFORCODE);
                currentDatabase.AddInParameter(vDbCommand, "icfreezedfor", DbType.String, vFreezedForMasterSC.CFREEZEDFOR);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a freeze-initiated-by entry through sp_savefreezinitby with an Int32 code and a
        /// string description, and returns the outcome string.
        /// </summary>
        public string SaveFreezeInitiatedBy(FreezeInititatedBySC vFreezeInititatedBySC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savefreezinitby");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "infreezeinitiatedbycode", DbType.Int32, vFreezeInititatedBySC.NFREEZEINITIATEDBYCODE);
                currentDatabase.AddInParameter(vDbCommand, "icfreezeinitiatedby", DbType.String, vFreezeInititatedBySC.CFREEZEINITIATEDBY);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a freeze quantity type through sp_savefreezqtytype. Both the code and the
        /// description are bound as strings.
        /// </summary>
        public string SaveFreezeQuantityType(FreezeQuantityTypeSC vFreezeQuantityTypeSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savefreezqtytype");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "icfreezeqtytypecode", DbType.String, vFreezeQuantityTypeSC.CFREEZEQTYTYPECODE);
                currentDatabase.AddInParameter(vDbCommand, "icfreezeqtytype", DbType.String, vFreezeQuantityTypeSC.CFREEZEQTYTYPE);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves an instruction payment mode through sp_saveinstpaymode. The mode is bound as Int32
        /// and the description as a string, and the outcome string is read after execution.
        /// </summary>
        public string SaveInstructionPaymentMode(InstructionPaymentModeSC vInstructionPaymentModeSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveinstpaymode");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "ininstpaymentmode", DbType.Int32, vInstructionPaymentModeSC.CINSTPAYMENTMODE);
                currentDatabase.AddInParameter(vDbCommand, "icinstpaymentdesc", DbType.String, vInstructionPaymentModeSC.CINSTPAYMENTDESC);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves an instruction mode through sp_saveinstmode with an Int32 mode and a string
        /// description. It mirrors GetInstructionMode, which reads the same lookup.
        /// </summary>
        public string SaveInstructionMode(InstructionModeSC vInstructionModeSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveinstmode");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "ininstmode", DbType.Int32, vInstructionModeSC.NINSTMODE);
                currentDatabase.AddInParameter(vDbCommand, "icinstmodedesc", DbType.String, vInstructionModeSC.CINSTMODEDESC);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves an instruction transfer code with three inputs: an Int32 transfer code, a string
        /// description and the model's IsActive value. IsActive is bound as DbType.String, so the
        /// procedure receives it as text.
        /// </summary>
        public string SaveInstructionTransfer(InstructionTransferSC vInstructionTransferSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveinsttrf");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "intransfercode", DbType.Int32, vInstructionTransferSC.NTRANSFERCODE);
                currentDatabase.AddInParameter(vDbCommand, "icdescription", DbType.String, vInstructionTransferSC.CDESCRIPTION);
                // The active indicator lets the procedure mark a transfer code as usable or not.
                // It is bound as a string, whatever its type in the model.
                currentDatabase.AddInParameter(vDbCommand, "ictrfcodeactive", DbType.String, vInstructionTransferSC.IsActive);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a CDSL pledge type through sp_savecdslpledgetype with a code and a type name, both
        /// strings, and returns GetResult's string.
        /// </summary>
        public string SaveCdslPledgeType(CdslPledgeTypeSC vCdslPledgeTypeSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecdslpledgetype");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "iccdslpledgecode", DbType.String, vCdslPledgeTypeSC.CCDSLPLEDGECODE);
                currentDatabase.AddInParameter(vDbCommand, "iccdslpledgetype", DbType.String, vCdslPledgeTypeSC.CCDSLPLEDGETYPE);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Saves a CDSL pledge subtype with three strings: the parent CDSL pledge code, the subtype
        /// code and the subtype name. The parent code ties it to a type that GetCdslPledgeSubType
        /// returns first.
        /// </summary>
        public string SaveCdslPledgeSubType(CdslPledgeSubTypeSC vCdslPledgeSubTypeSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecdslpledgesubtype");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "iccdslpledgecode", DbType.String, vCdslPledgeSubTypeSC.CCDSLPLEDGECODE);
                currentDatabase.AddInParameter(vDbCommand, "iccdslpledgesubcode", DbType.String, vCdslPledgeSubTypeSC.CCDSLPLEDGESUBCODE);
                currentDatabase.AddInParameter(vDbCommand, "iccdslpledgesubtype", DbType.String, vCdslPledgeSubTypeSC.CCDSLPLEDGESUBTYPE);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a consent flag through sp_saveconsentflag with an Int32 flag value and a string
        /// description, and returns the outcome string or null.
        /// </summary>
        public string SaveConsentFlag(ConsentFlagSC vConsentFlagSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveconsentflag");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "inconsentflag", DbType.Int32, vConsentFlagSC.NCONSENTFLAG);
                currentDatabase.AddInParameter(vDbCommand, "icconsentdesc", DbType.String, vConsentFlagSC.CCONSENTDESC);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Saves a segment through sp_savesegmentmaster with three strings: the segment code, its
        /// description and a third segment value. This is the last save in the class, and it
        /// follows the same SetResult, inputs, ExecuteNonQuery and GetResult sequence.
        /// </summary>
        public string SaveSegmentMaster(SegmentMasterSC vSegmentMasterSC)
        {
            DbCommand vDbCommand = null;
            string strResult = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savesegmentmaster");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "icsegmentcode", DbType.String, vSegmentMasterSC.CSEGMENTCODE);
                currentDatabase.AddInParameter(vDbCommand, "icsegmentdesc", DbType.String, vSegmentMasterSC.CSEGMENTDESC);
                currentDatabase.AddInParameter(vDbCommand, "icldsegment", DbType.String, vSegmentMasterSC.CLDSEGMENT);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            // As in every string-returning save, a null here means the catch path ran and
            // SendException returned instead of throwing.
            return strResult;
        }
        #endregion
    }
}
