/*
 * Wraps the procedures of the dpcdsl.pk_internalrejection package for five kinds of internal
 * rejection: demat, pledge, remat, destat and restat. Each kind has a loader and a saver. The
 * loader sends the request keys, registers four cursors and copies twelve output parameters into a
 * DematInternalRejectSC. The saver sends the entered rejection and returns a status. One further
 * lookup lists help entries for a chosen window. Every method builds its command from the
 * inherited currentDatabase, executes it, hands any exception to DALException.SendException and
 * disposes the command in a finally block. Each loader fills NTRANSACTION from ontransaction, and
 * each saver sends NTRANSACTION as intransaction.
 */
#region NameSpaces
using DAL;
using System;
using BelmeRa.Model;
using System.Data.Common;
using DBHelp = DAL.DALDatabase;
using BelmeRa.Model.Transactions;
using System.Collections.Generic;
using System.Data;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
#endregion

namespace DAL.Transactions
{
    /// <summary>
    /// Sealed data-access class built on DALBase. It declares no fields of its own, so each method
    /// works only through the inherited currentDatabase and its own arguments. Separate calls share
    /// nothing here beyond what the base class keeps.
    /// </summary>
    public sealed class DematInternalRejectDAL : DALBase
    {
        #region Constructor
        /// <summary>
        /// Hands the user object straight to the DALBase constructor and sets up nothing else, so
        /// currentDatabase comes entirely from the base.
        /// </summary>
        public DematInternalRejectDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        #endregion

        /// <summary>
        /// Loads the demat rejection details for one reference number. It sends the firm number,
        /// vICUACT, CREFNO, CCLIENTBOID and CCURRENTYEAR, registers four cursors, executes through
        /// vBorrowReader and then copies the output parameters into the model. Because the model is
        /// passed by ref, the caller's variable sees every copied field. The return value is the
        /// status read by GetResult.
        /// </summary>
        public string GetDematInternalRejectDetails(string vICUACT, ref DematInternalRejectSC vDematInternalRejectSC, DALBase.BorrowReader vBorrowReader)
        {
            // Declared outside the try so the finally block can reach it. It stays null if
            // GetStoredProcCommand itself throws, which is why the finally tests for null before
            // disposing.
            DbCommand dbCommandWrapper = null;
            // Starts as null. GetResult is the last statement that can set it, so any exception
            // inside the try leaves it null when the method returns after SendException.
            string voStatus = null;

            try
            {
                // The parameters added below belong to this procedure's signature, so a change to
                // the procedure's parameters needs matching changes here.
                dbCommandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getdematreject");
                // Called right after the command is created and before any parameter is added. It
                // is paired with DALDatabase.GetResult after execution, which supplies the
                // returned status.
                DALDatabase.SetResult(currentDatabase, dbCommandWrapper);

                #region output parameters
                // Every output, numeric and date ones included, is declared as a 5000-character
                // string. Conversion to int, double and DateTime happens later in
                // DALDatabase.GetValue<T> and GetDateTime, so the DbType declared here does not
                // decide the model's field types.
                currentDatabase.AddOutParameter(dbCommandWrapper, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "ocbranchcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "onlasttran", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "oddissuedon", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "oledgerbalance", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "olastbilldate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "olasttrandate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "oldclientcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "octrffrompool", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "onrecordcount", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "ontransaction", DbType.String, 5000);
                #endregion

                #region input paramenters
                // NFIRMNUMBER is sent as Int32. The other keys are sent as strings exactly as the
                // model holds them, with no trimming or checking in this method.
                currentDatabase.AddInParameter(dbCommandWrapper, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommandWrapper, "icuact", DbType.String, vICUACT);
                // Here the reference number goes out as icdrfnumber. The other procedures take the
                // same CREFNO under icprfnumber (pledge), icrrfnumber (remat) or icmfrrfnumber
                // (restat), while destat reuses icdrfnumber.
                currentDatabase.AddInParameter(dbCommandWrapper, "icdrfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                currentDatabase.AddInParameter(dbCommandWrapper, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCommandWrapper, "icurrentyear", DbType.String, vDematInternalRejectSC.CCURRENTYEAR); 
                #endregion

                #region output cursor
                // Registers four cursors in this order: the rejection rows, cur_out_isinreject,
                // cur_out_boholding and the revoked rows. No rows are read in this method; they
                // are left to ExecuteReader and vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_dematreject");
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_isinreject");
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_boholding");
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_dematrevoked");
                #endregion

                // The trailing true is passed by this loader, the pledge, destat and restat
                // loaders and the help lookup. The remat loader leaves it out.
                DALDatabase.ExecuteReader(currentDatabase, dbCommandWrapper, vBorrowReader, true);
                // Read only after execution, because the status comes from running the procedure.
                voStatus = DALDatabase.GetResult(currentDatabase, dbCommandWrapper);

                // Overwrites the BO id that was sent as input with the value the procedure
                // returns, so after the call the model holds the procedure's value even if the
                // caller passed a different one.
                vDematInternalRejectSC.CCLIENTBOID = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "occlientboid");
                vDematInternalRejectSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "occlientname");
                vDematInternalRejectSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "ocbranchcode");
                // onlasttran arrives as a string output and GetValue<int> turns it into the int
                // NLASTTRANSACTION. onrecordcount and ontransaction are converted the same way
                // below.
                vDematInternalRejectSC.NLASTTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCommandWrapper, "onlasttran");
                // oddissuedon is turned into DDISSUEDON by GetDateTime. olastbilldate and
                // olasttrandate stay strings in CLASTBILLDATE and CTRANDATE.
                vDematInternalRejectSC.DDISSUEDON = DALDatabase.GetDateTime(currentDatabase, dbCommandWrapper, "oddissuedon");
                // The string output oledgerbalance becomes the double NCDSLLEDGBAL through
                // GetValue<double>.
                vDematInternalRejectSC.NCDSLLEDGBAL = DALDatabase.GetValue<double>(currentDatabase, dbCommandWrapper, "oledgerbalance");
                vDematInternalRejectSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "olastbilldate");
                vDematInternalRejectSC.CTRANDATE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "olasttrandate");
                vDematInternalRejectSC.CLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "oldclientcode");
                vDematInternalRejectSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "octrffrompool");
                vDematInternalRejectSC.NRECORDCOUNT = DALDatabase.GetValue<int>(currentDatabase, dbCommandWrapper, "onrecordcount");
                // ontransaction lands in NTRANSACTION, the field SaveDematInternalReject sends as
                // intransaction. Loading and then saving with the same model instance therefore
                // carries this value across.
                vDematInternalRejectSC.NTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCommandWrapper, "ontransaction");

            }
            catch (Exception voExec)
            {
                // Any exception from building, running or reading the command ends up here. The
                // statements after the failing one in the try do not run, so the later model
                // fields keep whatever they held before the call.
                DALException.SendException(voExec);
            }
            finally
            {
                // Runs on success and on failure and releases the command. The null check covers a
                // throw from GetStoredProcCommand.
                if (dbCommandWrapper != null) dbCommandWrapper.Dispose();
            }

            // The string carries only the procedure's status; the loaded values reach the caller
            // through the ref model.
            return voStatus;

        }

        /// <summary>
        /// Saves a demat internal rejection. It takes its inputs from the model plus vFileName,
        /// runs the procedure without a reader and returns the status from GetResult. It reads the
        /// model but never writes to it, so the model is not passed by ref.
        /// </summary>
        public string SaveDematInternalReject(string vICUACT, DematInternalRejectSC vDematInternalRejectSC, string vFileName)
        {
            DbCommand dbCommandWrapper = null;
            string voStatus = null;

            try
            {
                // Apart from whatever SetResult registers, this procedure gets only input
                // parameters. No output is read back into the model.
                dbCommandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_dematreject");
                DALDatabase.SetResult(currentDatabase, dbCommandWrapper);

                #region input paramenters
                currentDatabase.AddInParameter(dbCommandWrapper, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommandWrapper, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCommandWrapper, "icdrfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                // DEXECDATE is nullable, and GetValueOrDefault turns null into DateTime.MinValue,
                // which this format renders as 01/01/0001. The slash in a custom .NET format is
                // replaced by the current culture's date separator, so the text sent depends on
                // the thread culture as well as on the date.
                currentDatabase.AddInParameter(dbCommandWrapper, "icentrydate", DbType.String, vDematInternalRejectSC.DEXECDATE.GetValueOrDefault().ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommandWrapper, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                // icisincode and inquantity are fixed constants rather than model values, so
                // nothing in the model affects what these two parameters carry.
                currentDatabase.AddInParameter(dbCommandWrapper, "icisincode", DbType.String,"");
                currentDatabase.AddInParameter(dbCommandWrapper, "inquantity", DbType.Int32, 0);
                // The loaders in this class never set NREASONCODE, so the rejection code always
                // comes from whatever the caller put in the model.
                currentDatabase.AddInParameter(dbCommandWrapper, "inrejectioncode", DbType.Int32, vDematInternalRejectSC.NREASONCODE);
                currentDatabase.AddInParameter(dbCommandWrapper, "icremarks", DbType.String, vDematInternalRejectSC.CREMARKS);
                // NTRANSACTION normally holds what the loader copied from ontransaction. A model
                // that never went through a loader sends whatever the caller set, or the field's
                // default.
                currentDatabase.AddInParameter(dbCommandWrapper, "intransaction", DbType.Int32, vDematInternalRejectSC.NTRANSACTION);
                // The file name comes from the caller's argument, not from the model.
                currentDatabase.AddInParameter(dbCommandWrapper, "icfilename", DbType.String, vFileName);
                #endregion

                // Enterprise Library's ExecuteNonQuery returns an affected-row count, which is
                // discarded; the outcome is taken only from GetResult.
                currentDatabase.ExecuteNonQuery(dbCommandWrapper);
                voStatus = DALDatabase.GetResult(currentDatabase, dbCommandWrapper);
            }
            catch (Exception voExec)
            {
                // GetResult is the try block's last statement, so every exception routed here
                // leaves voStatus null for the return below.
                DALException.SendException(voExec);
            }
            finally
            {
                if (dbCommandWrapper != null) dbCommandWrapper.Dispose();
            }

            return voStatus;

        }

        /// <summary>
        /// Fills the help list for one of five internal-reject windows. The window type chooses an
        /// option string, stored on the passed help model, which is sent with the firm number. The
        /// single cursor is consumed through vBorrowReader. There is no status or return value, so
        /// results exist only in what the reader receives.
        /// </summary>
        public void GetInternalRejectHelpDetails(RematInternalRejectHelpSC vRematInternalRejectHelpSC, WindowType vWindowType, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommandWrapper = null;

            try
            {
                // These are separate if blocks, not else-if, but each compares against a different
                // WindowType, so at most one assigns. For example, WindowType.PledgeInternalReject
                // yields PLEDGEREJECT. Any other window type leaves icoption as the caller set it,
                // possibly null, and that value is still sent.
                if (vWindowType == WindowType.DematInternalReject)
                {
                    // Writes onto the caller's object, so after the call the help model still
                    // holds the option that was sent.
                    vRematInternalRejectHelpSC.icoption = "DEMATREJECT";
                }
                if (vWindowType == WindowType.RematInternalReject)
                {
                    vRematInternalRejectHelpSC.icoption = "REMATREJECT";
                }
                if (vWindowType == WindowType.RestatInternalReject)
                {
                    vRematInternalRejectHelpSC.icoption = "RESTATREJECT";
                }
                if (vWindowType == WindowType.DestatInternalReject)
                {
                    vRematInternalRejectHelpSC.icoption = "DESTATREJECT";
                }
                if (vWindowType == WindowType.PledgeInternalReject)
                {
                    vRematInternalRejectHelpSC.icoption = "PLEDGEREJECT";
                }

                // The command is created only after icoption has been chosen. Unlike every other
                // method in the class, this one calls neither SetResult nor GetResult.
                dbCommandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getinternalrejecthelp");
                #region input paramenters
                // Only two inputs go to this procedure: NFIRMNUMBER as Int32 and the option chosen
                // above.
                currentDatabase.AddInParameter(dbCommandWrapper, "infirmnumber", DbType.Int32, vRematInternalRejectHelpSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommandWrapper, "icoption", DbType.String, vRematInternalRejectHelpSC.icoption);
                #endregion

                #region output cursor
                // This one cursor is the procedure's only result; there are no output parameters
                // to read back.
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_clmastrevoke");
                #endregion

                // Called with true; after it returns, nothing is read from the command.
                DALDatabase.ExecuteReader(currentDatabase, dbCommandWrapper,vBorrowReader,true);
            }
            catch (Exception voExec)
            {
                // With no return value, a failure passed to SendException leaves the caller with
                // only whatever the reader received before the error.
                DALException.SendException(voExec);
            }
            finally
            {
                if (dbCommandWrapper != null) dbCommandWrapper.Dispose();
            }
        }

        /// <summary>
        /// Pledge version of the detail loader. It uses the same five inputs, the same twelve
        /// outputs and the same copy-back into the ref model. It differs in the procedure, in
        /// sending the reference number as icprfnumber and in the names of its first and last
        /// cursors.
        /// </summary>
        public string GetPledgeInternalRejectDetails(string vICUACT, ref DematInternalRejectSC vDematInternalRejectSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommandWrapper = null;
            string voStatus = null;

            try
            {
                // The parameter names below go with this procedure's signature and are added in
                // the same order as in the demat loader: outputs, then inputs, then cursors.
                dbCommandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getpledgereject");
                DALDatabase.SetResult(currentDatabase, dbCommandWrapper);

                #region output parameters
                // These are string outputs of 5000 characters, exactly as in the other loaders,
                // and are converted to typed fields only after execution.
                currentDatabase.AddOutParameter(dbCommandWrapper, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "ocbranchcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "onlasttran", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "oddissuedon", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "oledgerbalance", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "olastbilldate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "olasttrandate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "oldclientcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "octrffrompool", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "onrecordcount", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "ontransaction", DbType.String, 5000);
                #endregion

                #region input paramenters
                currentDatabase.AddInParameter(dbCommandWrapper, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommandWrapper, "icuact", DbType.String, vICUACT);
                // CREFNO is sent as icprfnumber, the same name SavePledgeInternalReject uses when
                // sending this reference.
                currentDatabase.AddInParameter(dbCommandWrapper, "icprfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                currentDatabase.AddInParameter(dbCommandWrapper, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCommandWrapper, "icurrentyear", DbType.String, vDematInternalRejectSC.CCURRENTYEAR); 
                #endregion

                #region output cursor
                // The first and last cursors are named for pledges; cur_out_isinreject and
                // cur_out_boholding carry the same names in every loader.
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_pledgereject");
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_isinreject");
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_boholding");
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_pledgerevoked");
                #endregion

                // Passes true like the demat, destat and restat loaders.
                DALDatabase.ExecuteReader(currentDatabase, dbCommandWrapper, vBorrowReader,true);
                // The status is read after the reader has run and before the outputs are copied,
                // so the order matches the demat loader.
                voStatus = DALDatabase.GetResult(currentDatabase, dbCommandWrapper);

                // Copies back field for field as the demat loader does, so each model field holds
                // the same output whichever of these loaders filled it.
                vDematInternalRejectSC.CCLIENTBOID = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "occlientboid");
                vDematInternalRejectSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "occlientname");
                vDematInternalRejectSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "ocbranchcode");
                vDematInternalRejectSC.NLASTTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCommandWrapper, "onlasttran");
                vDematInternalRejectSC.DDISSUEDON = DALDatabase.GetDateTime(currentDatabase, dbCommandWrapper, "oddissuedon");
                vDematInternalRejectSC.NCDSLLEDGBAL = DALDatabase.GetValue<double>(currentDatabase, dbCommandWrapper, "oledgerbalance");
                vDematInternalRejectSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "olastbilldate");
                vDematInternalRejectSC.CTRANDATE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "olasttrandate");
                vDematInternalRejectSC.CLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "oldclientcode");
                vDematInternalRejectSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "octrffrompool");
                vDematInternalRejectSC.NRECORDCOUNT = DALDatabase.GetValue<int>(currentDatabase, dbCommandWrapper, "onrecordcount");
                // Leaves NTRANSACTION ready for SavePledgeInternalReject, which sends it as
                // intransaction.
                vDematInternalRejectSC.NTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCommandWrapper, "ontransaction");

            }
            catch (Exception voExec)
            {
                // As in the other methods, every exception from the try reaches SendException with
                // voStatus still null.
                DALException.SendException(voExec);
            }
            finally
            {
                // Disposes the command whether the call succeeded or failed; the null test covers
                // a failure to create it.
                if (dbCommandWrapper != null) dbCommandWrapper.Dispose();
            }

            // Returns the procedure's status; the loaded values travel back through the ref model.
            return voStatus;

        }

        /// <summary>
        /// Pledge version of the saver. It sends the same eleven inputs as SaveDematInternalReject,
        /// except that the reference number is named icprfnumber.
        /// </summary>
        public string SavePledgeInternalReject(string vICUACT, DematInternalRejectSC vDematInternalRejectSC, string vFileName)
        {
            DbCommand dbCommandWrapper = null;
            string voStatus = null;

            try
            {
                // Pairs with sp_getpledgereject above; this procedure takes only inputs besides
                // whatever SetResult registers.
                dbCommandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_pledgereject");
                DALDatabase.SetResult(currentDatabase, dbCommandWrapper);

                #region input paramenters
                currentDatabase.AddInParameter(dbCommandWrapper, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommandWrapper, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCommandWrapper, "icprfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                // Same nullable-date formatting as the other savers: a null DEXECDATE goes out as
                // 01/01/0001, and the separator follows the current culture.
                currentDatabase.AddInParameter(dbCommandWrapper, "icentrydate", DbType.String, vDematInternalRejectSC.DEXECDATE.GetValueOrDefault().ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommandWrapper, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                // Fixed constants again: nothing from the model is sent in icisincode or
                // inquantity.
                currentDatabase.AddInParameter(dbCommandWrapper, "icisincode", DbType.String, "");
                currentDatabase.AddInParameter(dbCommandWrapper, "inquantity", DbType.Int32, 0);
                // The loaders never fill NREASONCODE, so the caller must have put the rejection
                // code in the model.
                currentDatabase.AddInParameter(dbCommandWrapper, "inrejectioncode", DbType.Int32, vDematInternalRejectSC.NREASONCODE);
                currentDatabase.AddInParameter(dbCommandWrapper, "icremarks", DbType.String, vDematInternalRejectSC.CREMARKS);
                currentDatabase.AddInParameter(dbCommandWrapper, "intransaction", DbType.Int32, vDematInternalRejectSC.NTRANSACTION);
                // vFileName is passed through untouched, separately from the model.
                currentDatabase.AddInParameter(dbCommandWrapper, "icfilename", DbType.String, vFileName);
                #endregion

                // Runs without a reader; the row count returned by ExecuteNonQuery is not used.
                currentDatabase.ExecuteNonQuery(dbCommandWrapper);
                voStatus = DALDatabase.GetResult(currentDatabase, dbCommandWrapper);
            }
            catch (Exception voExec)
            {
                // Failure is passed to SendException and the method then returns null, because
                // GetResult had not yet run.
                DALException.SendException(voExec);
            }
            finally
            {
                if (dbCommandWrapper != null) dbCommandWrapper.Dispose();
            }

            return voStatus;

        }

        /// <summary>
        /// Remat version of the detail loader. It sends the reference number as icrrfnumber and
        /// registers remat-named first and last cursors. Unlike the other four loaders, it calls
        /// ExecuteReader without the trailing true argument.
        /// </summary>
        public string GetRematInternalRejectDetails(string vICUACT, ref DematInternalRejectSC vDematInternalRejectSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommandWrapper = null;
            string voStatus = null;

            try
            {
                // Outputs, inputs and cursors follow the same order and names as the other
                // loaders; only the reference name and two cursor names change.
                dbCommandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getrematreject");
                DALDatabase.SetResult(currentDatabase, dbCommandWrapper);

                #region output parameters
                // String outputs of 5000 characters, converted after execution exactly as in the
                // other loaders.
                currentDatabase.AddOutParameter(dbCommandWrapper, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "ocbranchcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "onlasttran", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "oddissuedon", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "oledgerbalance", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "olastbilldate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "olasttrandate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "oldclientcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "octrffrompool", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "onrecordcount", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "ontransaction", DbType.String, 5000);
                #endregion

                #region input paramenters
                currentDatabase.AddInParameter(dbCommandWrapper, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommandWrapper, "icuact", DbType.String, vICUACT);
                // The reference number is sent as icrrfnumber, the name SaveRematInternalReject
                // also uses.
                currentDatabase.AddInParameter(dbCommandWrapper, "icrrfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                currentDatabase.AddInParameter(dbCommandWrapper, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCommandWrapper, "icurrentyear", DbType.String, vDematInternalRejectSC.CCURRENTYEAR);
                #endregion

                #region output cursor
                // cur_out_rematreject and cur_out_rematrevoked are specific to this loader; the
                // middle two cursors are the same as in the others.
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_rematreject");
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_isinreject");
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_boholding");
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_rematrevoked");
                #endregion

                // With no third argument, ExecuteReader uses its own default for that parameter,
                // whereas the other loaders and the help lookup pass true.
                DALDatabase.ExecuteReader(currentDatabase, dbCommandWrapper, vBorrowReader);
                // The status comes from the command after the reader call, in the same order as in
                // the other loaders.
                voStatus = DALDatabase.GetResult(currentDatabase, dbCommandWrapper);

                // The copy-back matches the other loaders, so CCLIENTBOID again ends up holding
                // the procedure's value rather than the input that was sent.
                vDematInternalRejectSC.CCLIENTBOID = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "occlientboid");
                vDematInternalRejectSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "occlientname");
                vDematInternalRejectSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "ocbranchcode");
                vDematInternalRejectSC.NLASTTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCommandWrapper, "onlasttran");
                vDematInternalRejectSC.DDISSUEDON = DALDatabase.GetDateTime(currentDatabase, dbCommandWrapper, "oddissuedon");
                vDematInternalRejectSC.NCDSLLEDGBAL = DALDatabase.GetValue<double>(currentDatabase, dbCommandWrapper, "oledgerbalance");
                vDematInternalRejectSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "olastbilldate");
                vDematInternalRejectSC.CTRANDATE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "olasttrandate");
                vDematInternalRejectSC.CLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "oldclientcode");
                vDematInternalRejectSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "octrffrompool");
                vDematInternalRejectSC.NRECORDCOUNT = DALDatabase.GetValue<int>(currentDatabase, dbCommandWrapper, "onrecordcount");
                // NTRANSACTION is filled here so SaveRematInternalReject can send it back as
                // intransaction.
                vDematInternalRejectSC.NTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCommandWrapper, "ontransaction");
            }
            catch (Exception voExec)
            {
                // Any exception, including one during the copy-back, comes here. The fields not
                // yet copied keep their previous values and the method returns null.
                DALException.SendException(voExec);
            }
            finally
            {
                if (dbCommandWrapper != null) dbCommandWrapper.Dispose();
            }

            return voStatus;
        }

        /// <summary>
        /// Remat version of the saver. It sends the same eleven inputs as the other savers, with
        /// the reference number named icrrfnumber, and leaves the model unchanged.
        /// </summary>
        public string SaveRematInternalReject(string vICUACT, DematInternalRejectSC vDematInternalRejectSC, string vFileName)
        {
            DbCommand dbCommandWrapper = null;
            string voStatus = null;

            try
            {
                // Pairs with sp_getrematreject; the only value read back is the status from
                // GetResult.
                dbCommandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_rematreject");
                DALDatabase.SetResult(currentDatabase, dbCommandWrapper);

                #region input paramenters
                currentDatabase.AddInParameter(dbCommandWrapper, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommandWrapper, "icuact", DbType.String, vICUACT);
                // Uses icrrfnumber, matching the remat loader's name for the same CREFNO value.
                currentDatabase.AddInParameter(dbCommandWrapper, "icrrfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                // Formatted as day, month and four-digit year joined by the culture's date
                // separator; a null DEXECDATE becomes 01/01/0001.
                currentDatabase.AddInParameter(dbCommandWrapper, "icentrydate", DbType.String, vDematInternalRejectSC.DEXECDATE.GetValueOrDefault().ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommandWrapper, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCommandWrapper, "icisincode", DbType.String,"");
                // icisincode and inquantity are fixed constants, so no value from the model is
                // sent for them.
                currentDatabase.AddInParameter(dbCommandWrapper, "inquantity", DbType.Int32, 0);
                currentDatabase.AddInParameter(dbCommandWrapper, "inrejectioncode", DbType.Int32, vDematInternalRejectSC.NREASONCODE);
                currentDatabase.AddInParameter(dbCommandWrapper, "icremarks", DbType.String, vDematInternalRejectSC.CREMARKS);
                currentDatabase.AddInParameter(dbCommandWrapper, "intransaction", DbType.Int32, vDematInternalRejectSC.NTRANSACTION);
                currentDatabase.AddInParameter(dbCommandWrapper, "icfilename", DbType.String, vFileName);
                #endregion

                // The outcome of the save is judged only by the status that follows; the
                // affected-row count is dropped.
                currentDatabase.ExecuteNonQuery(dbCommandWrapper);
                voStatus = DALDatabase.GetResult(currentDatabase, dbCommandWrapper);
            }
            catch (Exception voExec)
            {
                // Hands the exception to SendException; voStatus is still null at this point.
                DALException.SendException(voExec);
            }
            finally
            {
                if (dbCommandWrapper != null) dbCommandWrapper.Dispose();
            }

            return voStatus;

        }

        /// <summary>
        /// Destat version of the detail loader. It sends the reference number as icdrfnumber, the
        /// same name the demat procedures use, and registers destat-named first and last cursors.
        /// Inputs, outputs and copy-back are the same as in the other loaders.
        /// </summary>
        public string GetDestatInternalRejectDetails(string vICUACT, ref DematInternalRejectSC vDematInternalRejectSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommandWrapper = null;
            string voStatus = null;

            try
            {
                // Parameters are added in the same output, input, cursor order used by every
                // loader in this class.
                dbCommandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getdestatreject");
                DALDatabase.SetResult(currentDatabase, dbCommandWrapper);

                #region output parameters
                // Declared as 5000-character strings like every other output here; the typed
                // conversion happens in the copy-back below.
                currentDatabase.AddOutParameter(dbCommandWrapper, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "ocbranchcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "onlasttran", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "oddissuedon", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "oledgerbalance", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "olastbilldate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "olasttrandate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "oldclientcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "octrffrompool", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "onrecordcount", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "ontransaction", DbType.String, 5000);
                #endregion

                #region input paramenters
                currentDatabase.AddInParameter(dbCommandWrapper, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommandWrapper, "icuact", DbType.String, vICUACT);
                // Although this is the destat procedure, the reference number is named
                // icdrfnumber, shared with the demat loader and saver.
                currentDatabase.AddInParameter(dbCommandWrapper, "icdrfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                currentDatabase.AddInParameter(dbCommandWrapper, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCommandWrapper, "icurrentyear", DbType.String, vDematInternalRejectSC.CCURRENTYEAR); 
                #endregion

                #region output cursor
                // cur_out_destatreject and cur_out_destatrevoked are specific to this loader;
                // cur_out_isinreject and cur_out_boholding are common to all five.
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_destatreject");
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_isinreject");
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_boholding");
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_destatrevoked");
                #endregion

                // Passes true, as do the demat, pledge and restat loaders.
                DALDatabase.ExecuteReader(currentDatabase, dbCommandWrapper, vBorrowReader, true);
                // The status is read after the reader call and before the model fields are filled.
                voStatus = DALDatabase.GetResult(currentDatabase, dbCommandWrapper);

                // The copy-back is identical to the other loaders, so the model's fields keep the
                // same meaning across rejection kinds.
                vDematInternalRejectSC.CCLIENTBOID = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "occlientboid");
                vDematInternalRejectSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "occlientname");
                vDematInternalRejectSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "ocbranchcode");
                vDematInternalRejectSC.NLASTTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCommandWrapper, "onlasttran");
                vDematInternalRejectSC.DDISSUEDON = DALDatabase.GetDateTime(currentDatabase, dbCommandWrapper, "oddissuedon");
                vDematInternalRejectSC.NCDSLLEDGBAL = DALDatabase.GetValue<double>(currentDatabase, dbCommandWrapper, "oledgerbalance");
                vDematInternalRejectSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "olastbilldate");
                vDematInternalRejectSC.CTRANDATE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "olasttrandate");
                vDematInternalRejectSC.CLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "oldclientcode");
                vDematInternalRejectSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "octrffrompool");
                vDematInternalRejectSC.NRECORDCOUNT = DALDatabase.GetValue<int>(currentDatabase, dbCommandWrapper, "onrecordcount");
                // Feeds SaveDestatInternalReject, which sends NTRANSACTION as intransaction.
                vDematInternalRejectSC.NTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCommandWrapper, "ontransaction");

            }
            catch (Exception voExec)
            {
                // Every exception from the try reaches SendException and leaves voStatus null.
                DALException.SendException(voExec);
            }
            finally
            {
                if (dbCommandWrapper != null) dbCommandWrapper.Dispose();
            }

            return voStatus;

        }

        /// <summary>
        /// Destat version of the saver, with the reference number named icdrfnumber. It takes the
        /// same eleven inputs and returns only the status.
        /// </summary>
        public string SaveDestatInternalReject(string vICUACT, DematInternalRejectSC vDematInternalRejectSC, string vFileName)
        {
            DbCommand dbCommandWrapper = null;
            string voStatus = null;

            try
            {
                // Pairs with sp_getdestatreject above; it gets inputs only, apart from whatever
                // SetResult adds.
                dbCommandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_destatreject");
                DALDatabase.SetResult(currentDatabase, dbCommandWrapper);

                #region input paramenters
                currentDatabase.AddInParameter(dbCommandWrapper, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommandWrapper, "icuact", DbType.String, vICUACT);
                // icdrfnumber is also the name used by the destat loader and by both demat
                // procedures.
                currentDatabase.AddInParameter(dbCommandWrapper, "icdrfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                // A null DEXECDATE is sent as 01/01/0001, and the slash follows the thread
                // culture's date separator.
                currentDatabase.AddInParameter(dbCommandWrapper, "icentrydate", DbType.String, vDematInternalRejectSC.DEXECDATE.GetValueOrDefault().ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommandWrapper, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                // Fixed constant values, as in every saver, rather than fields from the model.
                currentDatabase.AddInParameter(dbCommandWrapper, "icisincode", DbType.String, "");
                currentDatabase.AddInParameter(dbCommandWrapper, "inquantity", DbType.Int32, 0);
                currentDatabase.AddInParameter(dbCommandWrapper, "inrejectioncode", DbType.Int32, vDematInternalRejectSC.NREASONCODE);
                currentDatabase.AddInParameter(dbCommandWrapper, "icremarks", DbType.String, vDematInternalRejectSC.CREMARKS);
                currentDatabase.AddInParameter(dbCommandWrapper, "intransaction", DbType.Int32, vDematInternalRejectSC.NTRANSACTION);
                // The file name comes straight from the caller's argument.
                currentDatabase.AddInParameter(dbCommandWrapper, "icfilename", DbType.String, vFileName);
                #endregion

                // Runs the save without a reader; the return value of ExecuteNonQuery is ignored.
                currentDatabase.ExecuteNonQuery(dbCommandWrapper);
                voStatus = DALDatabase.GetResult(currentDatabase, dbCommandWrapper);
            }
            catch (Exception voExec)
            {
                // A failed save returns null after SendException, because the status is never
                // read.
                DALException.SendException(voExec);
            }
            finally
            {
                // Disposes the command on every path; the null test covers a failure in
                // GetStoredProcCommand.
                if (dbCommandWrapper != null) dbCommandWrapper.Dispose();
            }

            return voStatus;
        }

        /// <summary>
        /// Restat version of the detail loader. It sends the reference number as icmfrrfnumber and
        /// registers restat-named first and last cursors, with the same twelve outputs copied into
        /// the ref model.
        /// </summary>
        public string GetRestatInternalRejectDetails(string vICUACT, ref DematInternalRejectSC vDematInternalRejectSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommandWrapper = null;
            string voStatus = null;

            try
            {
                // Parameters follow the same order as in the other loaders, and the names below go
                // with this procedure's signature.
                dbCommandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getrestatreject");
                DALDatabase.SetResult(currentDatabase, dbCommandWrapper);

                #region output parameters
                // String outputs of 5000 characters, converted to int, double or DateTime only in
                // the copy-back.
                currentDatabase.AddOutParameter(dbCommandWrapper, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "ocbranchcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "onlasttran", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "oddissuedon", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "oledgerbalance", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "olastbilldate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "olasttrandate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "oldclientcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "octrffrompool", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "onrecordcount", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommandWrapper, "ontransaction", DbType.String, 5000);
                #endregion

                #region input paramenters
                currentDatabase.AddInParameter(dbCommandWrapper, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommandWrapper, "icuact", DbType.String, vICUACT);
                // The reference number is named icmfrrfnumber here and in
                // SaveRestatInternalReject, unlike the names used by the other kinds.
                currentDatabase.AddInParameter(dbCommandWrapper, "icmfrrfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                currentDatabase.AddInParameter(dbCommandWrapper, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCommandWrapper, "icurrentyear", DbType.String, vDematInternalRejectSC.CCURRENTYEAR); 
                #endregion

                #region output cursor
                // Only the first and last cursor names are restat-specific; the middle two match
                // every other loader.
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_restatreject");
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_isinreject");
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_boholding");
                DALDatabase.AddCursor(currentDatabase, dbCommandWrapper, "cur_out_restatrevoked");
                #endregion

                // Passes true, as the demat, pledge and destat loaders do.
                DALDatabase.ExecuteReader(currentDatabase, dbCommandWrapper, vBorrowReader, true);
                voStatus = DALDatabase.GetResult(currentDatabase, dbCommandWrapper);

                // Same copy-back order as the other loaders. If one conversion throws, the fields
                // after it keep their earlier values.
                vDematInternalRejectSC.CCLIENTBOID = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "occlientboid");
                vDematInternalRejectSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "occlientname");
                vDematInternalRejectSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "ocbranchcode");
                vDematInternalRejectSC.NLASTTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCommandWrapper, "onlasttran");
                vDematInternalRejectSC.DDISSUEDON = DALDatabase.GetDateTime(currentDatabase, dbCommandWrapper, "oddissuedon");
                vDematInternalRejectSC.NCDSLLEDGBAL = DALDatabase.GetValue<double>(currentDatabase, dbCommandWrapper, "oledgerbalance");
                vDematInternalRejectSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "olastbilldate");
                vDematInternalRejectSC.CTRANDATE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "olasttrandate");
                vDematInternalRejectSC.CLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "oldclientcode");
                vDematInternalRejectSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, dbCommandWrapper, "octrffrompool");
                vDematInternalRejectSC.NRECORDCOUNT = DALDatabase.GetValue<int>(currentDatabase, dbCommandWrapper, "onrecordcount");
                // NTRANSACTION set here is what SaveRestatInternalReject later sends as
                // intransaction.
                vDematInternalRejectSC.NTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCommandWrapper, "ontransaction");

            }
            catch (Exception voExec)
            {
                // Any failure goes to SendException, and the method returns null.
                DALException.SendException(voExec);
            }
            finally
            {
                if (dbCommandWrapper != null) dbCommandWrapper.Dispose();
            }

            return voStatus;

        }

        /// <summary>
        /// Restat version of the saver, with the reference number named icmfrrfnumber and the same
        /// eleven inputs as the other savers.
        /// </summary>
        public string SaveRestatInternalReject(string vICUACT, DematInternalRejectSC vDematInternalRejectSC, string vFileName)
        {
            DbCommand dbCommandWrapper = null;
            string voStatus = null;

            try
            {
                // Pairs with sp_getrestatreject; the status from GetResult is the only value read
                // back.
                dbCommandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_restatreject");
                DALDatabase.SetResult(currentDatabase, dbCommandWrapper);

                #region input paramenters
                currentDatabase.AddInParameter(dbCommandWrapper, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommandWrapper, "icuact", DbType.String, vICUACT);
                // icmfrrfnumber matches the name used by the restat loader for the same CREFNO.
                currentDatabase.AddInParameter(dbCommandWrapper, "icmfrrfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                // A null DEXECDATE becomes DateTime.MinValue and is sent as 01/01/0001, with the
                // separator taken from the current culture.
                currentDatabase.AddInParameter(dbCommandWrapper, "icentrydate", DbType.String, vDematInternalRejectSC.DEXECDATE.GetValueOrDefault().ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommandWrapper, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCommandWrapper, "icisincode", DbType.String, "");
                // inquantity is always 0 here, and icisincode is fixed two lines above; neither
                // comes from the model.
                currentDatabase.AddInParameter(dbCommandWrapper, "inquantity", DbType.Int32, 0);
                currentDatabase.AddInParameter(dbCommandWrapper, "inrejectioncode", DbType.Int32, vDematInternalRejectSC.NREASONCODE);
                currentDatabase.AddInParameter(dbCommandWrapper, "icremarks", DbType.String, vDematInternalRejectSC.CREMARKS);
                currentDatabase.AddInParameter(dbCommandWrapper, "intransaction", DbType.Int32, vDematInternalRejectSC.NTRANSACTION);
                // vFileName is sent exactly as the caller passed it.
                currentDatabase.AddInParameter(dbCommandWrapper, "icfilename", DbType.String, vFileName);
                #endregion

                // The procedure runs without a reader, and the returned row count is not kept.
                currentDatabase.ExecuteNonQuery(dbCommandWrapper);
                voStatus = DALDatabase.GetResult(currentDatabase, dbCommandWrapper);
            }
            catch (Exception voExec)
            {
                // The exception goes to SendException; since GetResult has not run, the method
                // returns null.
                DALException.SendException(voExec);
            }
            finally
            {
                if (dbCommandWrapper != null) dbCommandWrapper.Dispose();
            }

            // Returns the status from GetResult on success; the saver never writes to the model.
            return voStatus;

        }
    }
}
