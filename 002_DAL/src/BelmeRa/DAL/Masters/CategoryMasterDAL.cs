/*
 * Reads and saves the back office's lookup tables through packaged stored procedures, one method
 * per table, all using the currentDatabase inherited from DALBase. Each getter builds a
 * stored-procedure command, binds one or more named output cursors with DALDatabase.AddCursor, and
 * passes the command with the caller's BorrowReader to DALDatabase.ExecuteReader, so rows reach
 * the caller through that reader rather than a return value. Each saver adds a result output
 * parameter with DALDatabase.SetResult, binds in-parameters taken from an SC object, executes, and
 * reads the outcome back afterwards. Every method disposes its own command in finally, so calls
 * can be made in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Model;
using Model.Masters;
using DAL;
using Model.Authentication;

namespace BelmeRa.DAL.Masters
{
    /// <summary>
    /// Each instance is tied to one user through the base constructor and declares no field of its
    /// own besides the window type, so every method builds, runs and disposes its own command and
    /// no call depends on an earlier one.
    /// </summary>
    public class CategoryMasterDAL : DALBase
    {
        private WindowType _currWindowType;
        /// <summary>
        /// Plain get and set over _currWindowType with no validation, so whatever the caller
        /// assigns is kept unchanged for the life of the instance.
        /// </summary>
        public WindowType CurrWindowType
        {
            get { return _currWindowType; }
            set { _currWindowType = value; }
        }

        /// <summary>
        /// Hands the user object to DALBase, where currentDatabase is declared; this class adds no
        /// setup of its own, so every method relies on the base having prepared that database
        /// object.
        /// </summary>
        public CategoryMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        #region GetDetails

        /// <summary>
        /// Follows the getter pattern with one cursor and the three-argument ExecuteReader
        /// overload, the same overload used by the pledge type, DIS, dispatch, freeze reason,
        /// freeze sub-option, statement frequency and account type getters. Most other getters pass
        /// true as a fourth argument, and what that flag changes is decided inside
        /// DALDatabase.ExecuteReader.
        /// </summary>
        public void GetCategoryMasterDetails(BorrowReader vBorrowReader)
        {
            // Declared outside try so finally can reach it; it is still null if
            // GetStoredProcCommand throws, which is why the finally block checks before disposing.
            DbCommand dCommand = null;
            try
            {
                // Only builds the command object for the packaged procedure; nothing is sent to
                // the database until ExecuteReader runs further down.
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcustcategory");
                // The cursor name is the output parameter the procedure fills, and it must be
                // bound before execution because the command goes out with exactly the parameters
                // it holds at that moment.
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custcategory");
                // Rows are handed on through vBorrowReader instead of being returned, so a caller
                // that finds nothing in the reader cannot tell an empty table from a failure that
                // was passed to DALException.
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader);
                
            }
            catch (Exception ex)
            {
                // Passes the error to the central handler and lets the method return normally, so
                // the caller gets no exception from a failed read.
                DALException.SendException(ex);
            }
            finally
            {
                // Runs on success and on failure alike, so the command is released once per call;
                // disposing inside try would skip it whenever the call throws.
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// Binds two cursors on one command, products first and categories second, so a single
        /// procedure call returns the product list together with the category list it refers to.
        /// They enter the command's parameter list in this order, so reordering these calls changes
        /// the order in which the cursors are bound.
        /// </summary>
        public void GetProductMasterDetails(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcustproduct");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custproduct");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custcategory");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader,true);
                
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// Single cursor with the true flag; the same status list also comes back as the second
        /// cursor of GetSubStatusMasterDetails, so a screen that needs sub-statuses does not need a
        /// separate call to this method.
        /// </summary>
        public void GetStatusMasterDetails(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcuststatus");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custstatus");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// Binds three cursors in a fixed order: sub-statuses, then statuses, then product
        /// statuses. One procedure call therefore feeds the sub-status list along with both lists
        /// its entries refer to, and any consumer that reads the result sets by position depends on
        /// this order.
        /// </summary>
        public void GetSubStatusMasterDetails(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getsubstatus");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custsubstatus");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custstatus");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custproductstatus");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// Single cursor named cur_out_custeducation with the true flag; the cursor binds to the
        /// procedure's output parameter of that name, and the nationality and geographical getters
        /// bind the same name against their own procedures.
        /// </summary>
        public void GetEducationMasterDetails(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcusteducation");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custeducation");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// Reads through sp_getnationality with one cursor and the true flag; the cursor parameter
        /// carries the name cur_out_custeducation, as written.
        /// </summary>
        public void GetNationalityMasterDetails(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getnationality");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custeducation");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// Reads through sp_getgeolookup, again binding its one cursor under the name
        /// cur_out_custeducation and passing the true flag to ExecuteReader.
        /// </summary>
        public void GetGeographicalMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getgeolookup");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custeducation");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// One cursor, cur_out_custlanguage, with the true flag; GetAnnualLookup binds this same
        /// cursor name against a different procedure.
        /// </summary>
        public void GetLanguageLookup(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getlanguagelookup");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custlanguage");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// Calls sp_getailookup, whose name differs from the method name, so search for the
        /// procedure name when tracing this call into the database; its cursor is bound as
        /// cur_out_custlanguage.
        /// </summary>
        public void GetAnnualLookup(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getailookup");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custlanguage");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// One cursor, cur_out_custbillingfreq, with the true flag; SaveBillingFrequencyMaster
        /// writes to the same table through sp_savebillingfreq.
        /// </summary>
        public void GetBillingFrequencyMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getbillingfreq");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custbillingfreq");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// One cursor, cur_out_custcasemode, with the true flag; the matching saver sends both code
        /// and description as strings.
        /// </summary>
        public void GetCaseModeMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcasemode");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custcasemode");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// One cursor, cur_out_prefereddp, with the true flag; the method, procedure and cursor all
        /// use the spelling prefered, so copy it exactly when searching.
        /// </summary>
        public void GetPreferedDPMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getprefereddp");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_prefereddp");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// One cursor, cur_out_custcaseflag, with the true flag; its saver, SaveCaseFlagMaster,
        /// returns a list rather than a string.
        /// </summary>
        public void GetCaseFlagMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcaseflag");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custcaseflag");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// One cursor, cur_out_amcdesc, with the true flag; the matching saver also returns its
        /// outcome as a list.
        /// </summary>
        public void GetAMCDescriptionMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getamcdesc");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_amcdesc");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// One cursor, cur_out_bonafiedflag, with the true flag; the saver's parameters use the
        /// spelling bonafide while the procedure and cursor use bonafied.
        /// </summary>
        public void GetBonafiedFlagMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getbonafiedflag");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_bonafiedflag");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// One cursor, cur_out_boclosurebal, with the true flag; the three closure getters each
        /// read their own procedure and cursor.
        /// </summary>
        public void GetBOClosureBalanceMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getboclosurebal");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_boclosurebal");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// One cursor, cur_out_boclosuretype, with the true flag; its saver shares the
        /// icclosuredesc parameter name with the other two closure savers.
        /// </summary>
        public void GetBOClosureTypeMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getboclosuretype");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_boclosuretype");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// One cursor, cur_out_boclosurereason, with the true flag; its saver is the only closure
        /// saver that returns a string and also sends a status.
        /// </summary>
        public void GetBOClosureReasonMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getboclosurereason");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_boclosurereason");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// Uses the three-argument ExecuteReader overload without the true flag, like the category
        /// getter, and binds one cursor, cur_out_pledgetype.
        /// </summary>
        public void GetpledgetypeMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getpledgetype");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_pledgetype");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// Binds the pledge type cursor first and the subtype cursor second on one command, so one
        /// call returns the subtypes together with the types they belong to; this uses the overload
        /// without the true flag.
        /// </summary>
        public void GetpledgeSubtypeMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getpledgesubtype");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_pledgetype");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_pledgesubtype");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// One cursor, cur_out_discancel, through the overload without the true flag; its saver
        /// binds the status code as Int32.
        /// </summary>
        public void GetDISCancelMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getdiscancel");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_discancel");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// One cursor, cur_out_dispatchmode, without the true flag; the saver's description
        /// parameter is spelled icdespatchdesc.
        /// </summary>
        public void GetDispatchModeMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getdispatchmode");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_dispatchmode");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// One cursor, cur_out_disstatus, without the true flag; its saver binds the status code as
        /// a string, unlike the DIS cancel saver.
        /// </summary>
        public void GetDISStatusMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getdisstatus");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_disstatus");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads through sp_getfreezreason with one cursor, cur_out_freezreason, without the true
        /// flag; the procedure name drops the e of freeze.
        /// </summary>
        public void GetFreezeReasonMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getfreezreason");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_freezreason");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// Reads through sp_getfreesuboption while binding cur_out_freezsuboption; the two names
        /// are spelled differently from each other and from the method, so copy each exactly. Uses
        /// the overload without the true flag.
        /// </summary>
        public void GetFreezeSubOptionMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getfreesuboption");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_freezsuboption");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// One cursor, cur_out_custstatementfreq, without the true flag; the matching saver sends
        /// three values, including a second frequency field as text.
        /// </summary>
        public void GetStatementFrequencyMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getstatementfreq");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custstatementfreq");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// One cursor, cur_out_custaccounttype, without the true flag; it is the last getter that
        /// uses this overload, and the getters after it all pass true.
        /// </summary>
        public void GetAccountTypeMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getaccounttype");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_custaccounttype");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// One cursor, cur_out_changename, passed to ExecuteReader with the true flag again, as are
        /// all the getters that follow.
        /// </summary>
        public void GetChangeNameReasonMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getchangename");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_changename");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// One cursor, cur_out_document, with the true flag; GetClientDocumentTypeMaster reads a
        /// separate client document list through its own procedure.
        /// </summary>
        public void GetDocumentTypeMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getdocument");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_document");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// One cursor, cur_out_cldocuments, with the true flag; its saver keys entries by an Int32
        /// document number.
        /// </summary>
        public void GetClientDocumentTypeMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcldocuments");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_cldocuments");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// One cursor, cur_out_freezeacttype, with the true flag; the freeze getters each read
        /// their own procedure and bind their own cursor.
        /// </summary>
        public void GetFreezeActivationTypeMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getfreezeacttype");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_freezeacttype");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// Binds its single cursor under the name sp_getfreezedfor, the same text as the
        /// procedure's short name, and passes the true flag.
        /// </summary>
        public void GetFreezedForMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getfreezedfor");
                DALDatabase.AddCursor(currentDatabase, dCommand, "sp_getfreezedfor");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// One cursor, cur_out_freezinitby, with the true flag; the procedure and cursor use the
        /// shortened form freezinitby.
        /// </summary>
        public void GetFreezeInitiatedBy(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getfreezinitby");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_freezinitby");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// One cursor, cur_out_freezqtytype, with the true flag; its saver sends both the code and
        /// the description as strings.
        /// </summary>
        public void GetFreezeQuantityType(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getfreezqtytype");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_freezqtytype");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// One cursor, cur_out_instpaymode, with the true flag; its saver binds the payment mode
        /// code as Int32.
        /// </summary>
        public void GetInstructionPaymentMode(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getinstpaymode");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_instpaymode");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }

        /// <summary>
        /// One cursor, cur_out_instmode, with the true flag; the matching saver binds the mode as
        /// Int32 and its description as a string.
        /// </summary>
        public void GetInstructionMode(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getinstmode");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_instmode");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// One cursor, cur_out_insttrf, with the true flag; its saver is the only one here that
        /// sends an active flag.
        /// </summary>
        public void GetInstructionTransfer(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getinsttrf");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_insttrf");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// One cursor with the true flag; this pledge type list is separate from the one
        /// GetpledgetypeMaster reads through sp_getpledgetype.
        /// </summary>
        public void GetCdslPledgeType(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcdslpledgetype");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_cdslpledgetype");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// Binds the pledge type cursor first and the subtype cursor second, the same pairing as
        /// GetpledgeSubtypeMaster but against its own procedure and with the true flag.
        /// </summary>
        public void GetCdslPledgeSubType(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getcdslpledgesubtype");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_cdslpledgetype");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_out_cdslpledgesubtype");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// One cursor named cur_Consent_master, which, unlike the others, has no out segment and is
        /// written in mixed case; it is sent with the true flag.
        /// </summary>
        public void GetConsentFlag(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getconsentflag");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_Consent_master");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        /// <summary>
        /// One cursor named cur_segment_master with the true flag; it is the last getter and
        /// follows the same dispose-in-finally pattern.
        /// </summary>
        public void GetSegmentMaster(BorrowReader vBorrowReader)
        {
            DbCommand dCommand = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_getsegmentmaster");
                DALDatabase.AddCursor(currentDatabase, dCommand, "cur_segment_master");
                DALDatabase.ExecuteReader(currentDatabase, dCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
        }
        #endregion

        #region SaveDetails

        /// <summary>
        /// Returns the procedure's outcome string, or null when anything inside try fails, because
        /// strResult is assigned only after ExecuteNonQuery succeeds. For example, if the database
        /// rejects the call, ExecuteNonQuery throws, GetResult never runs, the error goes to
        /// DALException and the caller receives null, so a caller has to treat null as a failed
        /// save.
        /// </summary>
        public string SaveCategoryMasterDetails(CategoryMasterSC vCategoryMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecustcategory");
                // Adds the output parameter that carries the procedure's outcome; it has to exist
                // before execution, since output values are written only into parameters present
                // when the command runs, and it sits first in the parameter list, ahead of the
                // in-parameters.
                DALDatabase.SetResult(currentDatabase, dCommand);
                // Values go straight from the SC object into the parameters with no null or range
                // check here, so anything the caller sets is sent as is and it is up to the
                // procedure to accept or reject it.
                currentDatabase.AddInParameter(dCommand, "incustomercategorycode", DbType.Int32, vCategoryMasterSC.NCUSTOMERCATEGORYCODE);
                currentDatabase.AddInParameter(dCommand, "iccustomercategory", DbType.String, vCategoryMasterSC.CCUSTOMERCATEGORY);
                // The affected-row count is discarded; the outcome comes back through the result
                // parameter, not through this return value.
                currentDatabase.ExecuteNonQuery(dCommand);
                // Read only after execution, because output parameters are filled when the
                // procedure returns; reading before ExecuteNonQuery would find nothing set.
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                // Reports the error without rethrowing, so control falls through to finally and
                // the method returns whatever strResult held, which is null if the failure came
                // before GetResult.
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            // Reached on both paths: the procedure's string after a successful call, or null after
            // a reported error.
            return strResult;
        }

        /// <summary>
        /// Sends the product number, its status text and the category code, in that order, after
        /// the result parameter; the category code uses the same parameter name,
        /// incustomercategorycode, as SaveCategoryMasterDetails.
        /// </summary>
        public string SaveProductMasterDetails(ProductMasterSC vProductMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecustproduct");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "incustomerproductno", DbType.Int32, vProductMasterSC.NCUSTOMERPRODUCTNO);
                currentDatabase.AddInParameter(dCommand, "iccustomerproductstatus", DbType.String, vProductMasterSC.CCUSTOMERPRODUCTSTATUS);
                currentDatabase.AddInParameter(dCommand, "incustomercategorycode", DbType.Int32, vProductMasterSC.NCUSTOMERCATEGORYCODE);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Sends four values: the Int32 status code and three strings for the status text, fee
        /// category and entity code; the outcome comes back the same way as in the other
        /// string-returning savers.
        /// </summary>
        public string SaveStatusMasterDetails(StatusMasterSC vStatusMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecuststatus");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "incustomerstatuscode", DbType.Int32, vStatusMasterSC.NCUSTOMERSTATUSCODE);
                currentDatabase.AddInParameter(dCommand, "iccuststatus", DbType.String, vStatusMasterSC.CCUSTOMERSTATUS);
                currentDatabase.AddInParameter(dCommand, "icfeescategory", DbType.String, vStatusMasterSC.CFEESCATEGORY);
                currentDatabase.AddInParameter(dCommand, "icentitycode", DbType.String, vStatusMasterSC.CENTITYCODE);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Binds the status code and product number as Int32 but the sub-status code as
        /// DbType.String, so that value is sent as text; the status text goes under
        /// iccustomerstatus, not iccuststatus as in SaveStatusMasterDetails.
        /// </summary>
        public string SaveSubStatusMasterDetails(SubStatusMasterSC vSubStatusMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecustsubstatus");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "incustomerstatuscode", DbType.Int32, vSubStatusMasterSC.NCUSTOMERSTATUSCODE);
                currentDatabase.AddInParameter(dCommand, "incustomersubstatuscode", DbType.String, vSubStatusMasterSC.NCUSTOMERSUBSTATUSCODE);
                currentDatabase.AddInParameter(dCommand, "iccustomerstatus", DbType.String, vSubStatusMasterSC.CCUSTOMERSTATUS);
                currentDatabase.AddInParameter(dCommand, "incustomerproductno", DbType.Int32, vSubStatusMasterSC.NCUSTOMERPRODUCTNO);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Sends the education code as Int32 and its description as a string; like every
        /// string-returning saver, a failure yields null and a success yields the procedure's
        /// outcome.
        /// </summary>
        public string SaveEducationMasterDetails(EducationMasterSC vEducationMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecusteducation");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "iccustomereducationcode ", DbType.Int32, vEducationMasterSC.CCUSTOMEREDUCATIONCODE);
                currentDatabase.AddInParameter(dCommand, "iccustomereducation", DbType.String, vEducationMasterSC.CCUSTOMEREDUCATION);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Sends the nationality code as Int32 and its description as a string, then reads the
        /// outcome through GetResult once the call has run.
        /// </summary>
        public string SaveNationalityMasterDetails(NationalityMasterSC vNationalityMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savenationality");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "icnationalitycode ", DbType.Int32, vNationalityMasterSC.CNATIONALITYCODE);
                currentDatabase.AddInParameter(dCommand, "icnationdescription", DbType.String, vNationalityMasterSC.CNATIONDESCRIPTION);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Same two-value pattern for the geographical lookup: an Int32 code and a string
        /// description, with the outcome read after execution.
        /// </summary>
        public string SaveGeographicalMaster(GeographicalMasterSC vGeographicalMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savegeolookup");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "icgeocode ", DbType.Int32, vGeographicalMasterSC.CGEOCODE);
                currentDatabase.AddInParameter(dCommand, "icgeodescription", DbType.String, vGeographicalMasterSC.CGEODESCRIPTION);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Sends the language code as Int32 and its description as a string through
        /// sp_savelanguagelookup.
        /// </summary>
        public string SaveLanguageLookup(LanguageLookupSC vLanguageLookupSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savelanguagelookup");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "inlanguagecode ", DbType.Int32, vLanguageLookupSC.NLANGUAGECODE);
                currentDatabase.AddInParameter(dCommand, "iclanguagedescription", DbType.String, vLanguageLookupSC.CLANGUAGEDESCRIPTION);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Writes through sp_saveailookup, the counterpart of the procedure GetAnnualLookup reads,
        /// sending an Int32 code and a string description.
        /// </summary>
        public string SaveAnnualLookup(AnnualLookupSC vAnnualLookupSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveailookup");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "inaicode ", DbType.Int32, vAnnualLookupSC.NAICODE);
                currentDatabase.AddInParameter(dCommand, "icaidescription", DbType.String, vAnnualLookupSC.CAIDESCRIPTION);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Sends the billing frequency as Int32 and its description as a string; the frequency
        /// value is passed to the procedure unchanged.
        /// </summary>
        public string SaveBillingFrequencyMaster(BillingFrequencyMasterSC vBillingFrequencyMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savebillingfreq");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "inbillingfrequency ", DbType.Int32, vBillingFrequencyMasterSC.NBILLINGFREQUENCY);
                currentDatabase.AddInParameter(dCommand, "icbillingdescription", DbType.String, vBillingFrequencyMasterSC.CBILLINGDESCRIPTION);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Both values are bound as strings here, the case mode code and its description, so no
        /// numeric conversion happens on this path.
        /// </summary>
        public string SaveCaseModeMaster(CaseModeMasterSC vCaseModeMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecasemode");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "iccasmode", DbType.String, vCaseModeMasterSC.CCASMODE);
                currentDatabase.AddInParameter(dCommand, "iccasdesc", DbType.String, vCaseModeMasterSC.CCASDESC);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Binds the preferred DP code and its description as strings; the parameter names use a
        /// shortened prefdp while the SC properties use PREFEREDDP.
        /// </summary>
        public string SavePreferedDPMaster(PreferedDPMasterSC vPreferedDPMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveprefereddp");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "icprefdp", DbType.String, vPreferedDPMasterSC.CPREFEREDDP);
                currentDatabase.AddInParameter(dCommand, "icprefdpdesc", DbType.String, vPreferedDPMasterSC.CPREFEREDDPDESC);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Returns a list instead of a string and reads the outcome by the parameter name ocresult
        /// through GetValue rather than GetResult. The list gets exactly one element when the call
        /// succeeds and stays empty after a reported error; for example, a successful save gives
        /// Count 1, while a failure in ExecuteNonQuery gives Count 0, so callers should check Count
        /// before reading index 0.
        /// </summary>
        public List<string> SaveCaseFlagMaster(CaseFlagMasterSC vCaseFlagMasterSC)
        {
            DbCommand dCommand = null;
            // Created before try so that, after a failure, the method returns an empty list rather
            // than null; the local is named List, the same as its type.
            var List = new List<string>();
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecaseflag");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "iccasflag", DbType.String, vCaseFlagMasterSC.CCASFLAG);
                currentDatabase.AddInParameter(dCommand, "iccasdesc", DbType.String, vCaseFlagMasterSC.CCASDESC);
                currentDatabase.ExecuteNonQuery(dCommand);
                // Added only after execution, so the single element is always the procedure's
                // output and never a value from before the call.
                List.Add(DALDatabase.GetValue(currentDatabase, dCommand, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return List;
        }
        /// <summary>
        /// Same list-returning pattern as SaveCaseFlagMaster: one element read from ocresult on
        /// success, an empty list on failure; the AMC code is bound as Int32.
        /// </summary>
        public List<string> SaveAMCDescriptionMaster(AMCDescriptionMasterSC vAMCDescriptionMasterSC)
        {
            DbCommand dCommand = null;
            var List = new List<string>();
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveamcdesc");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "inamccode", DbType.Int32, vAMCDescriptionMasterSC.NAMCCODE);
                currentDatabase.AddInParameter(dCommand, "icfeesdesc", DbType.String, vAMCDescriptionMasterSC.CFEESDESC);
                currentDatabase.ExecuteNonQuery(dCommand);
                List.Add(DALDatabase.GetValue(currentDatabase, dCommand, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return List;
        }
        /// <summary>
        /// List-returning saver sending the flag and its description as strings; after a reported
        /// error the caller gets an empty list, not null.
        /// </summary>
        public List<string> SaveBonafiedFlagMaster(BonafiedFlagMasterSC vBonafiedFlagMasterSC)
        {
            DbCommand dCommand = null;
            var List = new List<string>();
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savebonafiedflag");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "icbonafideflag", DbType.String, vBonafiedFlagMasterSC.CBONAFIDEFLAG);
                currentDatabase.AddInParameter(dCommand, "icbonafidedesc", DbType.String, vBonafiedFlagMasterSC.CBONAFIDEDESC);
                currentDatabase.ExecuteNonQuery(dCommand);
                List.Add(DALDatabase.GetValue(currentDatabase, dCommand, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return List;
        }
        /// <summary>
        /// List-returning saver for the closure balance; it shares the icclosuredesc parameter name
        /// with the closure type and reason savers.
        /// </summary>
        public List<string> SaveBOClosureBalanceMaster(BOClosureBalanceMasterSC vBOClosureBalanceMasterSC)
        {
            DbCommand dCommand = null;
            var List = new List<string>();
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveboclosurebal");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "icclosurebalance", DbType.String, vBOClosureBalanceMasterSC.CCLOSUREBALANCE);
                currentDatabase.AddInParameter(dCommand, "icclosuredesc", DbType.String, vBOClosureBalanceMasterSC.CCLOSUREDESC);
                currentDatabase.ExecuteNonQuery(dCommand);
                List.Add(DALDatabase.GetValue(currentDatabase, dCommand, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return List;
        }
        /// <summary>
        /// List-returning saver for the closure type, sending two strings; as with the other list
        /// savers, Count tells success (1) from failure (0).
        /// </summary>
        public List<string> SaveBOClosureTypeMaster(BOClosureTypeMasterSC vBOClosureTypeMasterSC)
        {
            DbCommand dCommand = null;
            var List = new List<string>();
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveboclosuretype");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "icclosuretype", DbType.String, vBOClosureTypeMasterSC.CCLOSURETYPE);
                currentDatabase.AddInParameter(dCommand, "icclosuredesc", DbType.String, vBOClosureTypeMasterSC.CCLOSUREDESC);
                currentDatabase.ExecuteNonQuery(dCommand);
                List.Add(DALDatabase.GetValue(currentDatabase, dCommand, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return List;
        }
        /// <summary>
        /// Returns a string, unlike the other two closure savers, and sends three values: an Int32
        /// closure code, a description and a status string.
        /// </summary>
        public string SaveBOClosureReasonMaster(BOClosureReasonMasterSC vBOClosureReasonMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveboclosurereason");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "inclosurecode", DbType.Int32, vBOClosureReasonMasterSC.NCLOSURECODE);
                currentDatabase.AddInParameter(dCommand, "icclosuredesc", DbType.String, vBOClosureReasonMasterSC.CCLOSUREDESC);
                currentDatabase.AddInParameter(dCommand, "icstatus", DbType.String, vBOClosureReasonMasterSC.CSTATUS);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Sends the pledge code and pledge type as strings through sp_savepledgetype; a failure
        /// yields null.
        /// </summary>
        public string SavepledgetypeMaster(pledgetypeMasterSC vpledgetypeMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savepledgetype");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "icpledgecode", DbType.String, vpledgetypeMasterSC.CPLEDGECODE);
                currentDatabase.AddInParameter(dCommand, "icpledgetype", DbType.String, vpledgetypeMasterSC.CPLEDGETYPE);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Sends the parent pledge code first, then the subcode and subtype, all as strings under
        /// the parameter names written here; the parent code uses the same name, icpledgecode, as
        /// SavepledgetypeMaster.
        /// </summary>
        public string SavepledgeSubtypeMaster(pledgeSubtypeMasterSC vpledgeSubtypeMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savepledgesubtype");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "icpledgecode", DbType.String, vpledgeSubtypeMasterSC.CPLEDGECODE);
                currentDatabase.AddInParameter(dCommand, "cpledgesubcode", DbType.String, vpledgeSubtypeMasterSC.CPLEDGESUBCODE);
                currentDatabase.AddInParameter(dCommand, "cpledgesubtype", DbType.String, vpledgeSubtypeMasterSC.CPLEDGESUBTYPE);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Binds the DIS status as Int32 and its description as a string; the description uses the
        /// same parameter name, icdisstatusdesc, as SaveDISStatusMaster.
        /// </summary>
        public string SaveDISCancelMaster(DISCancelMasterSC vDISCancelMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savediscancel");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "indisstatus", DbType.Int32, vDISCancelMasterSC.NDISSTATUS);
                currentDatabase.AddInParameter(dCommand, "icdisstatusdesc", DbType.String, vDISCancelMasterSC.CDISSTATUSDESC);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Sends the dispatch code as Int32 and its description as a string under icdespatchdesc.
        /// </summary>
        public string SaveDispatchModeMaster(DispatchModeMasterSC vDispatchModeMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savedispatchmode");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "indispatchcode", DbType.Int32, vDispatchModeMasterSC.NDISPATCHCODE);
                currentDatabase.AddInParameter(dCommand, "icdespatchdesc", DbType.String, vDispatchModeMasterSC.CDESPATCHDESC);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Here the DIS status is bound as a string, while SaveDISCancelMaster binds its status as
        /// Int32; both use icdisstatusdesc for the description.
        /// </summary>
        public string SaveDISStatusMaster(DISStatusMasterSC vDISStatusMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savedisstatus");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "icdisstatus", DbType.String, vDISStatusMasterSC.CDISSTATUS);
                currentDatabase.AddInParameter(dCommand, "icdisstatusdesc", DbType.String, vDISStatusMasterSC.CDISSTATUSDESC);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Sends the freeze reason code as Int32 and the reason text as a string through
        /// sp_savefreezreason.
        /// </summary>
        public string SaveFreezeReasonMaster(FreezeReasonMasterSC vFreezeReasonMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savefreezreason");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "infreezereasoncode", DbType.Int32, vFreezeReasonMasterSC.NFREEZEREASONCODE);
                currentDatabase.AddInParameter(dCommand, "icfreezereason", DbType.String, vFreezeReasonMasterSC.CFREEZEREASON);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Sends the sub-option code as Int32 and its text as a string; the outcome is read after
        /// execution, as in the other string savers.
        /// </summary>
        public string SaveFreezeSubOptionMaster(FreezeSubOptionMasterSC vFreezeSubOptionMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savefreezsuboption");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "infreezesuboptioncode", DbType.Int32, vFreezeSubOptionMasterSC.NFREEZESUBOPTIONCODE);
                currentDatabase.AddInParameter(dCommand, "icfreezesuboption", DbType.String, vFreezeSubOptionMasterSC.CFREEZESUBOPTION);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Sends three values: the statement frequency as Int32, its description, and a second
        /// frequency field as a string under iccdslstatementfrequenct, spelled as it stands.
        /// </summary>
        public string SaveStatementFrequencyMaster(StatementFrequencyMasterSC vStatementFrequencyMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savestatementfreq");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "instatementfrequency", DbType.Int32, vStatementFrequencyMasterSC.NSTATEMENTFREQUENCY);
                currentDatabase.AddInParameter(dCommand, "icstatementdescription", DbType.String, vStatementFrequencyMasterSC.CSTATEMENTDESCRIPTION);
                currentDatabase.AddInParameter(dCommand, "iccdslstatementfrequenct", DbType.String, vStatementFrequencyMasterSC.CCDSLSTATEMENTFREQUENCT);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Sends the bank account type code as Int32 and its description as a string; it is the
        /// counterpart of GetAccountTypeMaster.
        /// </summary>
        public string SaveAccountTypeMaster(AccountTypeMasterSC vAccountTypeMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveaccounttype");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "inbankaccounttype", DbType.Int32, vAccountTypeMasterSC.NBANKACCOUNTTYPE);
                currentDatabase.AddInParameter(dCommand, "icbankaccounttypedesc", DbType.String, vAccountTypeMasterSC.CBANKACCOUNTTYPEDESC);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Both the reason code and its description are bound as strings, so this path does no
        /// numeric conversion.
        /// </summary>
        public string SaveChangeNameReasonMaster(ChangeNameReasonMasterSC vChangeNameReasonMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savechangename");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "icreasoncode", DbType.String, vChangeNameReasonMasterSC.CREASONCODE);
                currentDatabase.AddInParameter(dCommand, "icdescription", DbType.String, vChangeNameReasonMasterSC.CDESCRIPTION);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        /// <summary>
        /// Sends the document code as Int32 and its description as a string; the client document
        /// saver below reuses the icdocumentdesc name.
        /// </summary>
        public string SaveDocumentTypeMaster(DocumentTypeMasterSC vDocumentTypeMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savedocument");
                DALDatabase.SetResult(currentDatabase, dCommand);

                //IN Parameter 
                currentDatabase.AddInParameter(dCommand, "indocumentcode", DbType.Int32, vDocumentTypeMasterSC.NDOCUMENTCODE);
                currentDatabase.AddInParameter(dCommand, "icdocumentdesc", DbType.String, vDocumentTypeMasterSC.CDOCUMENTDESC);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Keys the entry by an Int32 document number and reuses icdocumentdesc for the
        /// description, writing through sp_savecldocuments.
        /// </summary>
        public string SaveClientDocumentTypeMaster(ClientDocumentTypeMasterSC vClientDocumentTypeMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecldocuments");
                DALDatabase.SetResult(currentDatabase, dCommand);

                //IN Parameter 
                currentDatabase.AddInParameter(dCommand, "indocnumber", DbType.Int32, vClientDocumentTypeMasterSC.NDOCNUMBER);
                currentDatabase.AddInParameter(dCommand, "icdocumentdesc", DbType.String, vClientDocumentTypeMasterSC.CDOCUMENTDESC);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Sends the activation type code as Int32 and its text as a string; a failure leaves the
        /// result null.
        /// </summary>
        public string SaveFreezeActivationTypeMaster(FreezeActivationTypesSC vFreezeActivationTypesSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savefreezeacttype");
                DALDatabase.SetResult(currentDatabase, dCommand);

                //IN Parameter 
                currentDatabase.AddInParameter(dCommand, "infreezeactivationtypecode", DbType.Int32, vFreezeActivationTypesSC.NFREEZEACTIVATIONTYPECODE);
                currentDatabase.AddInParameter(dCommand, "icfreezeactivationtype", DbType.String, vFreezeActivationTypesSC.CFREEZEACTIVATIONTYPE);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Sends the code as Int32 and the text as a string through sp_savefreezedfor.
        /// </summary>
        public string SaveFreezedForMaster(FreezedForMasterSC vFreezedForMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savefreezedfor");
                DALDatabase.SetResult(currentDatabase, dCommand);

                //IN Parameter 
                currentDatabase.AddInParameter(dCommand, "infreezedforcode", DbType.Int32, vFreezedForMasterSC.NFREEZEDFORCODE);
                currentDatabase.AddInParameter(dCommand, "icfreezedfor", DbType.String, vFreezedForMasterSC.CFREEZEDFOR);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Sends the initiator code as Int32 and its text as a string; the SC type is named
        /// FreezeInititatedBySC, spelled as it stands.
        /// </summary>
        public string SaveFreezeInitiatedBy(FreezeInititatedBySC vFreezeInititatedBySC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savefreezinitby");
                DALDatabase.SetResult(currentDatabase, dCommand);

                //IN Parameter 
                currentDatabase.AddInParameter(dCommand, "infreezeinitiatedbycode", DbType.Int32, vFreezeInititatedBySC.NFREEZEINITIATEDBYCODE);
                currentDatabase.AddInParameter(dCommand, "icfreezeinitiatedby", DbType.String, vFreezeInititatedBySC.CFREEZEINITIATEDBY);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Binds both the quantity type code and its description as strings, unlike the other
        /// freeze savers, which use an Int32 code.
        /// </summary>
        public string SaveFreezeQuantityType(FreezeQuantityTypeSC vFreezeQuantityTypeSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savefreezqtytype");
                DALDatabase.SetResult(currentDatabase, dCommand);

                //IN Parameter 
                currentDatabase.AddInParameter(dCommand, "icfreezeqtytypecode", DbType.String, vFreezeQuantityTypeSC.CFREEZEQTYTYPECODE);
                currentDatabase.AddInParameter(dCommand, "icfreezeqtytype", DbType.String, vFreezeQuantityTypeSC.CFREEZEQTYTYPE);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Sends the payment mode as Int32 and its description as a string; the outcome is read
        /// through GetResult after execution.
        /// </summary>
        public string SaveInstructionPaymentMode(InstructionPaymentModeSC vInstructionPaymentModeSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveinstpaymode");
                DALDatabase.SetResult(currentDatabase, dCommand);

                //IN Parameter 
                currentDatabase.AddInParameter(dCommand, "ininstpaymentmode", DbType.Int32, vInstructionPaymentModeSC.NINSTPAYMENTMODE);
                currentDatabase.AddInParameter(dCommand, "icinstpaymentdesc", DbType.String, vInstructionPaymentModeSC.CINSTPAYMENTDESC);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Sends the instruction mode as Int32 and its description as a string through
        /// sp_saveinstmode.
        /// </summary>
        public string SaveInstructionMode(InstructionModeSC vInstructionModeSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveinstmode");
                DALDatabase.SetResult(currentDatabase, dCommand);

                //IN Parameter 
                currentDatabase.AddInParameter(dCommand, "ininstmode", DbType.Int32, vInstructionModeSC.NINSTMODE);
                currentDatabase.AddInParameter(dCommand, "icinstmodedesc", DbType.String, vInstructionModeSC.CINSTMODEDESC);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Sends three values: the Int32 transfer code, the description, and the IsActive value
        /// bound as DbType.String under ictrfcodeactive, so the active flag reaches the procedure
        /// as text.
        /// </summary>
        public string SaveInstructionTransfer(InstructionTransferSC vInstructionTransferSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveinsttrf");
                DALDatabase.SetResult(currentDatabase, dCommand);

                //IN Parameter 
                currentDatabase.AddInParameter(dCommand, "intransfercode", DbType.Int32, vInstructionTransferSC.NTRANSFERCODE);
                currentDatabase.AddInParameter(dCommand, "icdescription", DbType.String, vInstructionTransferSC.CDESCRIPTION);
                currentDatabase.AddInParameter(dCommand, "ictrfcodeactive", DbType.String, vInstructionTransferSC.IsActive);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Sends the pledge code and pledge type as strings; these go to a separate procedure from
        /// SavepledgetypeMaster.
        /// </summary>
        public string SaveCdslPledgeType(CdslPledgeTypeSC vCdslPledgeTypeSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecdslpledgetype");
                DALDatabase.SetResult(currentDatabase, dCommand);

                //IN Parameter 
                currentDatabase.AddInParameter(dCommand, "iccdslpledgecode", DbType.String, vCdslPledgeTypeSC.CCDSLPLEDGECODE);
                currentDatabase.AddInParameter(dCommand, "iccdslpledgetype", DbType.String, vCdslPledgeTypeSC.CCDSLPLEDGETYPE);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Sends the parent pledge code first, then the subcode and subtype, all as strings, the
        /// same order as SavepledgeSubtypeMaster but under ic-prefixed names.
        /// </summary>
        public string SaveCdslPledgeSubType(CdslPledgeSubTypeSC vCdslPledgeSubTypeSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savecdslpledgesubtype");
                DALDatabase.SetResult(currentDatabase, dCommand);

                //IN Parameter 
                currentDatabase.AddInParameter(dCommand, "iccdslpledgecode", DbType.String, vCdslPledgeSubTypeSC.CCDSLPLEDGECODE);
                currentDatabase.AddInParameter(dCommand, "iccdslpledgesubcode", DbType.String, vCdslPledgeSubTypeSC.CCDSLPLEDGESUBCODE);
                currentDatabase.AddInParameter(dCommand, "iccdslpledgesubtype", DbType.String, vCdslPledgeSubTypeSC.CCDSLPLEDGESUBTYPE);
                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }
        

        /// <summary>
        /// Sends the consent flag as Int32 and its description as a string; the outcome follows the
        /// usual null-on-failure rule.
        /// </summary>
        public string SaveConsentFlag(ConsentFlagSC vConsentFlagSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_saveconsentflag");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "inconsentflag", DbType.Int32, vConsentFlagSC.NCONSENTFLAG);
                currentDatabase.AddInParameter(dCommand, "icconsentdesc", DbType.String, vConsentFlagSC.CCONSENTDESC);


                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }

        /// <summary>
        /// Sends three strings, the segment code, its description and CLDSEGMENT under icldsegment;
        /// a success returns the procedure's outcome, and a failure returns null.
        /// </summary>
        public string SaveSegmentMaster(SegmentMasterSC vSegmentMasterSC)
        {
            DbCommand dCommand = null;
            string strResult = null;
            try
            {
                dCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_othermaster.sp_savesegmentmaster");
                DALDatabase.SetResult(currentDatabase, dCommand);
                currentDatabase.AddInParameter(dCommand, "icsegmentcode", DbType.String, vSegmentMasterSC.CSEGMENTCODE);
                currentDatabase.AddInParameter(dCommand, "icsegmentdesc", DbType.String, vSegmentMasterSC.CSEGMENTDESC);
                currentDatabase.AddInParameter(dCommand, "icldsegment", DbType.String, vSegmentMasterSC.CLDSEGMENT);


                currentDatabase.ExecuteNonQuery(dCommand);
                strResult = DALDatabase.GetResult(currentDatabase, dCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dCommand != null) dCommand.Dispose();
            }
            return strResult;
        }

        #endregion

    }
}
