/*
 * Imports depository files by handing a server-side file name and options to Oracle stored
 * procedures in the dpcdsl packages, and also reads import history and a few firm settings. Most
 * import methods follow the same order: an optional ValidateConnection.checkRoles call for a role
 * code picked from the import type, then a stored-procedure command on the inherited
 * currentDatabase, built with DALDatabase.SetResult first, then output parameters, input
 * parameters and named ref cursors, then DALDatabase.ExecuteReader into the caller's BorrowReader.
 * Status text and counters are read back from the finished command and either returned as a list
 * of strings, whose order differs from method to method, or written into an ImportStatsSC. Every
 * method disposes its command in finally and hands exceptions to DALException.SendException, so a
 * caller can get an empty or partly filled list if that call returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using TelraVio;
using Model;
using Model.Authentication;
using Model.Import;
using Model.Transactions;
using DAL.Authentication;

namespace DAL.File
{
    /// <summary>
    /// Sealed data-access class whose methods all use two things supplied by DALBase: the
    /// connection object currentDatabase, on which every command and every role check is built, and
    /// CurrUserObj, whose LoginName is what each checkRoles call tests and which is also handed to
    /// DataDAL whenever a connection check through checkLdConnection is needed.
    /// </summary>
    public sealed class ImportDAL : DALBase
    {
        /// <summary>
        /// Only forwards the user to DALBase; no other state is set here, so every method depends
        /// on the base having prepared currentDatabase and CurrUserObj from this user.
        /// </summary>
        public ImportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Runs dpcdsl.pk_bodetails.sp_getinsttrfreason and streams its one cursor into
        /// vBorrowReader, which is the only way the reason rows reach the caller. The string
        /// returned is always the empty string it starts as, and vInstructionsSC is not read, so
        /// callers should look only at the reader.
        /// </summary>
        public string GetInstTranReasonCode(InstructionsSC vInstructionsSC, BorrowReader vBorrowReader)
        {
            DbCommand VoGetInstTranReasonList = null;
            string ret = string.Empty;
            try
            {
                
                // The procedure takes no inputs, so the same list of reasons comes back whatever
                // the caller passes.
                VoGetInstTranReasonList = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodetails.sp_getinsttrfreason");
                // The ref-cursor output is registered by the name cur_out_transferreason;
                // ExecuteReader hands the rows of that cursor to the borrowed reader.
                DALDatabase.AddCursor(currentDatabase, VoGetInstTranReasonList, "cur_out_transferreason");
                DALDatabase.ExecuteReader(currentDatabase, VoGetInstTranReasonList, vBorrowReader, true);

            }
            catch (Exception excep)
            {
                // Any failure while creating, filling or executing the command is passed to
                // DALException.SendException; if that call returns, the method still returns the
                // empty string.
                DALException.SendException(excep);
            }
            finally
            {
                // The null test covers a failure inside GetStoredProcCommand itself, when no
                // command was ever assigned; otherwise the command is disposed on both the success
                // and the failure path.
                if (VoGetInstTranReasonList != null)
                    VoGetInstTranReasonList.Dispose();
            }

            return ret;
        }

        //R1.1 Import Impexp files from Ld
        public List<string> ImportFile(ImportParamSC vImportSC, BorrowReader vBorrowReader)
        {
            
            // ImportFile result list; its length and order depend on the branch taken. Corporate
            // responses and the two Easiest pending imports give [status, success count]; the
            // masters path gives [status], [status, ocresult] for a CD03 file whose connection
            // check returns OK, or [status, file date] for CLRT, POAL, DPB9, DPS9 and DPK3; the
            // NSDL pending import gives [line count, success count, file date, status], with the
            // status last.
            List<string> result = new List<string>();
            // Holds the status text from dpcdsl.sp_ldisin; it is merged into the first entry only
            // when it is non-empty.
            string sIsin = string.Empty;
            DbCommand VoImportStored = null;

            // Second command, created only on the masters path for a file whose name contains CD03
            // and only after the connection check returns OK.
            DbCommand VoImportWithISIN = null;
            try
            {
                // One ValidateConnection bound to the same connection serves whichever role branch
                // below matches; it is created even when no branch matches.
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                string VsRoleRes;
                // Each branch compares the enum value's name as text and asks checkRoles whether
                // LoginName holds the matching role code; any answer other than "OK" is passed to
                // DALException.SendMessage as the message. Types with no branch, such as
                // ImportCorporateResponse and the three pending imports, reach the stored
                // procedures with no role check at all.
                if (vImportSC.ImportType.ToString() == "ImportRTADetails")
                {
                    // The RTA, ISIN, exchange and settlement imports each have their own MASTIMP
                    // role, so a user can be allowed one master file and refused another.
                    VsRoleRes = objvalidate.checkRoles("MASTIMPRTADETAILS", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportISINDetails")
                {
                    VsRoleRes = objvalidate.checkRoles("MASTIMPISINDETAILS", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes );
                }
                else if (vImportSC.ImportType.ToString() == "ImportExchangeDetails")
                {
                    VsRoleRes = objvalidate.checkRoles("MASTIMPEXCHDETAILS", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportSettlementDetails")
                {
                    VsRoleRes = objvalidate.checkRoles("MASTIMPSETTDETAILS", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportBankDetails")
                {
                    // IMPBANKDETAILS, like IMPPINCODEMASTER, IMPISSUERDETAILS and IMPBSDADETAILS
                    // below, lacks the MASTIMP prefix most master roles here carry, so role codes
                    // cannot be built from a pattern and have to be copied exactly as written.
                    VsRoleRes = objvalidate.checkRoles("IMPBANKDETAILS", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportClosingRatesDetails")
                {
                    VsRoleRes = objvalidate.checkRoles("MASTIMPCLRATEDETAILS", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportCMIDdpa7")
                {
                    // The two CMID imports, dpa7 and cd11, are checked against separate roles even
                    // though both go through the same readlines procedure below.
                    VsRoleRes = objvalidate.checkRoles("MASTIMPCMIDDPA7", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportCMIDcd11")
                {
                    VsRoleRes = objvalidate.checkRoles("MASTIMPCMIDCD11", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportPOALink")
                {
                    // ImportPOALink is checked against MASTIMPPOALINK, while ImportNewPOALink in
                    // the next branch is checked against the POA setup role, so the two POA
                    // imports can be granted separately.
                    VsRoleRes = objvalidate.checkRoles("MASTIMPPOALINK", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportNewPOALink")
                {
                    VsRoleRes = objvalidate.checkRoles("MASTIMPPOASETUP", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportSMSAlert")
                {
                    VsRoleRes = objvalidate.checkRoles("MASTIMPSMSALERTDETAILS", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportAcctOpeningDPS8")
                {
                    // The three account-opening imports, DPS8, DPS9 and DPB9, each map to their
                    // own MASTIMPBO role code.
                    VsRoleRes = objvalidate.checkRoles("MASTIMPBODPS8", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportAcctOpeningDPS9")
                {
                    VsRoleRes = objvalidate.checkRoles("MASTIMPBODPS9", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportAcctOpeningDPB9")
                {
                    VsRoleRes = objvalidate.checkRoles("MASTIMPBODPB9", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportPinCodes")
                {
                    VsRoleRes = objvalidate.checkRoles("IMPPINCODEMASTER", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportIssuerDetails")
                {
                    VsRoleRes = objvalidate.checkRoles("IMPISSUERDETAILS", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportBSDADetailsDPK3")
                {
                    // The enum name carries the DPK3 suffix but the role code does not; the code
                    // DPK3 also appears in the file-date list further down.
                    VsRoleRes = objvalidate.checkRoles("IMPBSDADETAILS", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportDpDetails")
                {
                    VsRoleRes = objvalidate.checkRoles("MASTIMPCDSLDPDETAILS", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportDPC2")
                {
                    VsRoleRes = objvalidate.checkRoles("MASTIMPDPC2", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportPoorDemat")
                {
                    VsRoleRes = objvalidate.checkRoles("MASTIMPPDEM", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportBannedDE")
                {
                    // ImportBannedDE is checked against the short role code MASTIMPD, used here
                    // exactly as it stands.
                    VsRoleRes = objvalidate.checkRoles("MASTIMPD", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportNSDLMaster")
                {
                    // Last role branch; any ImportType not named in this chain skips the check and
                    // goes straight to the procedure selection below.
                    VsRoleRes = objvalidate.checkRoles("MASTIMPNSDLDPDETAILS", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }

                // Corporate-action responses go to dpcdsl.pk_corporateaction.sp_readlines with the
                // same parameter set as the masters import; every other type falls to the else
                // branch.
                if (vImportSC.ImportType == ImportType.ImportCorporateResponse)
                {
                    VoImportStored = currentDatabase.GetStoredProcCommand("dpcdsl.pk_corporateaction.sp_readlines");
                    // SetResult is called before any other parameter on every command in this
                    // class, and GetResult reads the status back only after execution.
                    DALDatabase.SetResult(currentDatabase, VoImportStored);
                    // Line count, success count and file date are declared as outputs of size 100;
                    // on this path only the success count is read back.
                    currentDatabase.AddOutParameter((VoImportStored), "onumberoflines", System.Data.DbType.Int64, 100);
                    currentDatabase.AddOutParameter((VoImportStored), "onsuccessrecs", System.Data.DbType.Int64, 100);
                    currentDatabase.AddOutParameter((VoImportStored), "ofiledate", System.Data.DbType.AnsiString, 100);

                    currentDatabase.AddInParameter((VoImportStored), "infirmnumber", System.Data.DbType.String, vImportSC.infirmnumber);
                    currentDatabase.AddInParameter((VoImportStored), "icfilecode", System.Data.DbType.String, vImportSC.icfilecode);
                    currentDatabase.AddInParameter((VoImportStored), "icimportfilename", System.Data.DbType.String, vImportSC.icimportfilename);
                    // The file date comes from DCLOSINGRATEDATE when it is set and from
                    // DefaultValue.Date otherwise, formatted as two-digit day, two-digit month and
                    // four-digit year separated by slashes, so the procedure receives text, not a
                    // date value.
                    currentDatabase.AddInParameter((VoImportStored), "icfiledate", System.Data.DbType.String, vImportSC.DCLOSINGRATEDATE == null ? DefaultValue.Date.ToString("dd/MM/yyyy") : vImportSC.DCLOSINGRATEDATE.Value.ToString("dd/MM/yyyy"));
                    // The file time is the current clock time in the "hh:mm" pattern, taken at
                    // call time and not from the file.
                    currentDatabase.AddInParameter((VoImportStored), "icfiletime", System.Data.DbType.String, System.DateTime.Now.ToString("hh:mm"));
                    // iccalledfrom is the fixed marker ".NET" on every readlines call in this
                    // class except ImportSMSAlert, which sends ".net".
                    currentDatabase.AddInParameter((VoImportStored), "iccalledfrom", System.Data.DbType.String, ".NET");

                    // Three named ref-cursor outputs; the same three names appear on every
                    // readlines call in this class, though their registration order varies between
                    // methods.
                    DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_resultdetails");
                    DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_recorddetails");
                    DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_impexpdetails");
                    Analyser.AnalyseParameter(VoImportStored);
                    DALDatabase.ExecuteReader(currentDatabase, VoImportStored, vBorrowReader,true);
                    // First entry is the status text and the second the success count as text; the
                    // line count and file date outputs are left unread.
                    result.Add(DALDatabase.GetResult(currentDatabase, VoImportStored));
                    result.Add(DALDatabase.GetValue(currentDatabase, VoImportStored, "onsuccessrecs"));
                }
                else
                {
                    // Every type other than the three pending imports enters this block; those
                    // three skip it and are handled by the two ifs after it, so exactly one
                    // procedure call is made per invocation.
                    if (vImportSC.ImportType != ImportType.ImportEasiestCDSLPend && vImportSC.ImportType != ImportType.ImportEasiestCDSLPendDemat && vImportSC.ImportType != ImportType.ImportEasiestNSDLPend)
                    {
                        // All master file types share this one procedure name, so the caller's
                        // icfilecode is the only input that tells one master file from another.
                        VoImportStored = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_readlines");
                        DALDatabase.SetResult(currentDatabase, VoImportStored);
                        currentDatabase.AddOutParameter((VoImportStored), "onumberoflines", System.Data.DbType.Int64, 100);
                        currentDatabase.AddOutParameter((VoImportStored), "onsuccessrecs", System.Data.DbType.Int64, 100);
                        // ofiledate is declared AnsiString here but String in the pending branches
                        // below; the output names also differ, onumberoflines here against
                        // onnumberoflines there, so the two parameter blocks are not
                        // interchangeable.
                        currentDatabase.AddOutParameter((VoImportStored), "ofiledate", System.Data.DbType.AnsiString, 100);

                        currentDatabase.AddInParameter((VoImportStored), "infirmnumber", System.Data.DbType.String, vImportSC.infirmnumber);
                        currentDatabase.AddInParameter((VoImportStored), "icfilecode", System.Data.DbType.String, vImportSC.icfilecode);
                        currentDatabase.AddInParameter((VoImportStored), "icimportfilename", System.Data.DbType.String, vImportSC.icimportfilename);
                        currentDatabase.AddInParameter((VoImportStored), "icfiledate", System.Data.DbType.String, vImportSC.DCLOSINGRATEDATE == null ? DefaultValue.Date.ToString("dd/MM/yyyy") : vImportSC.DCLOSINGRATEDATE.Value.ToString("dd/MM/yyyy"));
                        currentDatabase.AddInParameter((VoImportStored), "icfiletime", System.Data.DbType.String, System.DateTime.Now.ToString("hh:mm"));
                        currentDatabase.AddInParameter((VoImportStored), "iccalledfrom", System.Data.DbType.String, ".NET");

                        DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_resultdetails");
                        DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_recorddetails");
                        DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_impexpdetails");
                        Analyser.AnalyseParameter(VoImportStored);

                        DALDatabase.ExecuteReader(currentDatabase, VoImportStored,vBorrowReader);
                        // The status is always the first entry; whatever is added next depends on
                        // the file name and code tests below.
                        result.Add(DALDatabase.GetResult(currentDatabase, VoImportStored));
                        // The CD03 test is made on the file name here; ImportAllFiles makes the
                        // same test on the returned status text instead.
                        if (vImportSC.icimportfilename.Contains("CD03"))
                        {
                            // A DataDAL for the same user performs the connection check, so this
                            // method relies on checkLdConnection returning the exact text "OK" on
                            // success.
                            DataDAL objDataDAL = new DataDAL(this.CurrUserObj);
                            // The period key is two slices of icCurFinYear, characters 2-3 and 7-8
                            // joined; a ten-character value "0123456789" gives "23" + "78" =
                            // "2378". icCurFinYear must therefore be at least nine characters
                            // long, or Substring throws and control goes to the catch.
                            string vsResult = objDataDAL.checkLdConnection(vImportSC.infirmnumber, vImportSC.icCurFinYear.Substring(2, 2) + vImportSC.icCurFinYear.Substring(7, 2));

                            // A connection check that fails adds nothing to the list and records
                            // no error; the caller then sees only the single status entry.
                            if (vsResult == "OK")
                            {
                                // The second entry is the ocresult output, read by name; no
                                // parameter of that name is declared in this method.
                                result.Add(DALDatabase.GetValue(currentDatabase, VoImportStored, "ocresult"));
                                // dpcdsl.sp_ldisin runs only after the masters import has
                                // finished, with the firm number and an empty icuact; only its
                                // status text is used.
                                VoImportWithISIN = currentDatabase.GetStoredProcCommand("dpcdsl.sp_ldisin");
                                DALDatabase.SetResult(currentDatabase, VoImportWithISIN);
                                currentDatabase.AddInParameter((VoImportWithISIN), "infirmnumber", System.Data.DbType.String, vImportSC.infirmnumber);
                                currentDatabase.AddInParameter((VoImportWithISIN), "icuact", System.Data.DbType.String, "");
                                Analyser.AnalyseParameter(VoImportWithISIN);
                                DALDatabase.ExecuteReader(currentDatabase, VoImportWithISIN,vBorrowReader,true);
                                // The sp_ldisin status is kept apart first so the merge below can
                                // tell an empty status from a real one.
                                sIsin = DALDatabase.GetResult(currentDatabase, VoImportWithISIN);

                                // Merges the two statuses into the first entry: with an import
                                // status "A" and an sp_ldisin status "B" the entry becomes "A And
                                // " plus a newline plus "B"; an empty sp_ldisin status leaves the
                                // entry unchanged.
                                result[0] = sIsin == "" ? result[0] : result[0] + " And " + Environment.NewLine + sIsin;
                            }
                        }

                        else
                        {
                            // For these five file codes the file date reported by the procedure
                            // becomes the second entry; any other code leaves the list at one
                            // entry. The comparison is exact and case-sensitive.
                            if (vImportSC.icfilecode == "CLRT" || vImportSC.icfilecode == "POAL" || vImportSC.icfilecode == "DPB9" || vImportSC.icfilecode == "DPS9" || vImportSC.icfilecode == "DPK3")
                            {
                                result.Add(DALDatabase.GetValue(currentDatabase, VoImportStored, "ofiledate"));
                            }

                        }

                    }
                    //For importing EasiestCDSLPend and Common Demat Securities
                    if (vImportSC.ImportType == ImportType.ImportEasiestCDSLPend || vImportSC.ImportType == ImportType.ImportEasiestCDSLPendDemat)
                    {
                        // The cast needs the caller's object to be an ImportStatsSC; any other
                        // ImportParamSC throws InvalidCastException, which goes to the catch
                        // before a procedure runs. The FILECODE chosen, PEND or PDEM, stays on the
                        // caller's object and is also what the procedure receives as icfilecode,
                        // so the caller's own icfilecode is ignored on this path.
                        if ( vImportSC.ImportType == ImportType.ImportEasiestCDSLPend)
                        {
                            ((ImportStatsSC)vImportSC).FILECODE = "PEND";
                        }
                        else
                            ((ImportStatsSC)vImportSC).FILECODE = "PDEM";

                        // Same readlines procedure as the masters path, but here the line-count
                        // output is named onnumberoflines and declared Int32, ofiledate is String
                        // and infirmnumber is bound as Int32.
                        VoImportStored = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_readlines");
                        DALDatabase.SetResult(currentDatabase, VoImportStored);
                        currentDatabase.AddOutParameter((VoImportStored), "onnumberoflines", System.Data.DbType.Int32, 100);
                        currentDatabase.AddOutParameter((VoImportStored), "onsuccessrecs", System.Data.DbType.Int64, 100);
                        currentDatabase.AddOutParameter((VoImportStored), "ofiledate", System.Data.DbType.String, 100);


                        currentDatabase.AddInParameter((VoImportStored), "infirmnumber", System.Data.DbType.Int32, vImportSC.infirmnumber);
                        currentDatabase.AddInParameter((VoImportStored), "icfilecode", System.Data.DbType.String, ((ImportStatsSC)vImportSC).FILECODE);
                        currentDatabase.AddInParameter((VoImportStored), "icimportfilename", System.Data.DbType.String, vImportSC.icimportfilename);
                        // Pending imports always date the file today and ignore DCLOSINGRATEDATE.
                        currentDatabase.AddInParameter((VoImportStored), "icfiledate", System.Data.DbType.String, System.DateTime.Now.ToString("dd/MM/yyyy"));
                        currentDatabase.AddInParameter((VoImportStored), "icfiletime", System.Data.DbType.String, System.DateTime.Now.ToString("hh:mm"));
                        currentDatabase.AddInParameter((VoImportStored), "iccalledfrom", System.Data.DbType.String, ".NET");
                        // Cursors here are registered as record, impexp, result, the reverse of
                        // the order used on the masters path.
                        DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_recorddetails");
                        DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_impexpdetails");
                        DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_resultdetails");
                        Analyser.AnalyseParameter(VoImportStored);
                        DALDatabase.ExecuteReader(currentDatabase, VoImportStored, vBorrowReader,true);
                        result.Add(DALDatabase.GetResult(currentDatabase, VoImportStored));
                        // Returns [status, success count], the same shape as the corporate branch.
                        result.Add(DALDatabase.GetValue(currentDatabase, VoImportStored, "onsuccessrecs"));
                    }
                    //Added for Nsdl Demat Statement Import
                    if (vImportSC.ImportType == ImportType.ImportEasiestNSDLPend)
                    {
                        ((ImportStatsSC)vImportSC).FILECODE = "NSIS";
                        // NSDL pending import: the same call as the previous block except for the
                        // fixed code NSIS and no AnalyseParameter call before execution.
                        VoImportStored = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_readlines");
                        DALDatabase.SetResult(currentDatabase, VoImportStored);
                        currentDatabase.AddOutParameter((VoImportStored), "onnumberoflines", System.Data.DbType.Int32, 100);
                        currentDatabase.AddOutParameter((VoImportStored), "onsuccessrecs", System.Data.DbType.Int64, 100);
                        currentDatabase.AddOutParameter((VoImportStored), "ofiledate", System.Data.DbType.String, 100);

                        currentDatabase.AddInParameter((VoImportStored), "infirmnumber", System.Data.DbType.Int32, vImportSC.infirmnumber);
                        currentDatabase.AddInParameter((VoImportStored), "icfilecode", System.Data.DbType.String, ((ImportStatsSC)vImportSC).FILECODE);
                        currentDatabase.AddInParameter((VoImportStored), "icimportfilename", System.Data.DbType.String, vImportSC.icimportfilename);
                        currentDatabase.AddInParameter((VoImportStored), "icfiledate", System.Data.DbType.String, System.DateTime.Now.ToString("dd/MM/yyyy"));
                        currentDatabase.AddInParameter((VoImportStored), "icfiletime", System.Data.DbType.String, System.DateTime.Now.ToString("hh:mm"));
                        currentDatabase.AddInParameter((VoImportStored), "iccalledfrom", System.Data.DbType.String, ".NET");
                        DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_recorddetails");
                        DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_impexpdetails");
                        DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_resultdetails");
                        DALDatabase.ExecuteReader(currentDatabase, VoImportStored,vBorrowReader,true);
                        // Entries are added as line count, success count, file date and only then
                        // status, so a caller of this type must read the status from the fourth
                        // entry, not the first as in every other branch.
                        result.Add(DALDatabase.GetValue(currentDatabase, VoImportStored, "onnumberoflines"));
                        result.Add(DALDatabase.GetValue(currentDatabase, VoImportStored, "onsuccessrecs"));
                        result.Add(DALDatabase.GetValue(currentDatabase, VoImportStored, "ofiledate"));
                        result.Add(DALDatabase.GetResult(currentDatabase, VoImportStored));
                    }
                }
            }
            catch (Exception excep)
            {
                // If SendException returns instead of throwing, the partly filled list is
                // returned, so its length alone does not show whether the import completed.
                DALException.SendException(excep);
            }
            finally
            {
                // Exactly one of the branches above assigned VoImportStored, so this single
                // dispose covers the main command.
                if (VoImportStored != null)
                    VoImportStored.Dispose();
                if (VoImportWithISIN != null)
                    VoImportWithISIN.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Imports every master file in one call to dpcdsl.pk_importcdslmasters.sp_importallfiles,
        /// whose twenty-one ref cursors all stream into vBorrowReader. The list holds the status
        /// text and, when that status mentions CD03 and the connection check returns OK, the
        /// ocresult output as a second entry, with the sp_ldisin status merged into the first.
        /// </summary>
        public List<string> ImportAllFiles(ImportParamSC vImportParamSC, BorrowReader vBorrowReader)
        {
            List<string> result = new List<string>();
            DbCommand VoImportAll = null;
            string sIsin = string.Empty;

            DbCommand VoImportWithISIN = null;
            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                string VsRoleRes;
                // The IMPALLFILES role is checked only when ImportType is ImportAllFiles; called
                // with any other type, the procedure runs with no check.
                if (vImportParamSC.ImportType.ToString() == "ImportAllFiles")
                {
                    VsRoleRes = objvalidate.checkRoles("IMPALLFILES", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                // No line-count or success-count outputs are declared on this command, so the only
                // scalars read back are the status and, on the CD03 path, ocresult.
                VoImportAll = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_importallfiles");
                DALDatabase.SetResult(currentDatabase, VoImportAll);

                // Firm number is bound as Int32 here, where ImportFile binds the same field as
                // String for the masters procedure.
                currentDatabase.AddInParameter((VoImportAll), "infirmnumber", System.Data.DbType.Int32, vImportParamSC.infirmnumber);
                currentDatabase.AddInParameter((VoImportAll), "icimportfilename", System.Data.DbType.String, vImportParamSC.icimportfilename);
                // A missing DCLOSINGRATEDATE is sent as null here, whereas ImportFile substitutes
                // DefaultValue.Date; a set value goes as day/month/year text.
                currentDatabase.AddInParameter((VoImportAll), "DCLOSINGRATEDATE", System.Data.DbType.String, vImportParamSC.DCLOSINGRATEDATE.HasValue?vImportParamSC.DCLOSINGRATEDATE.Value.ToString("dd/MM/yyyy"):null);

                // Twenty-one named ref-cursor outputs, all feeding the one vBorrowReader; names
                // such as cur_out_issuredetails are used exactly as spelled.
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_resultdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_impexpdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_bankdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_dpdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_rtadetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_isindetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_issuredetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_exchdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_settlementdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_nsdldpdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_cmiddetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_dpa7details");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_clratesdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_clientsdps89");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_clientsdpb9");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_bsdadetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_pindetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_clpoadetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_smsdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_trandetails");
                DALDatabase.AddCursor(currentDatabase, VoImportAll, "cur_out_holdingdetails");
                Analyser.AnalyseParameter(VoImportAll);
                DALDatabase.ExecuteReader(currentDatabase, VoImportAll, vBorrowReader,true);
                // The status is the first entry and is also the text the CD03 test below searches.
                result.Add(DALDatabase.GetResult(currentDatabase, VoImportAll));
                // Unlike ImportFile, the CD03 test reads the procedure's status text, so it
                // depends on the procedure mentioning CD03 in its message rather than on the file
                // name.
                if (result[0].Contains("CD03"))
                {
                    DataDAL objDataDAL = new DataDAL(this.CurrUserObj);
                    // Same period key as in ImportFile: characters 2-3 and 7-8 of icCurFinYear
                    // joined, so that value must be at least nine characters long.
                    string vsResult = objDataDAL.checkLdConnection(vImportParamSC.infirmnumber, vImportParamSC.icCurFinYear.Substring(2, 2) + vImportParamSC.icCurFinYear.Substring(7, 2));

                    if (vsResult == "OK")
                    {
                        // The ocresult output becomes the second entry only when the connection
                        // check passed.
                        result.Add(DALDatabase.GetValue(currentDatabase, VoImportAll, "ocresult"));
                        VoImportWithISIN = currentDatabase.GetStoredProcCommand("dpcdsl.sp_ldisin");
                        DALDatabase.SetResult(currentDatabase, VoImportWithISIN);
                        currentDatabase.AddInParameter((VoImportWithISIN), "infirmnumber", System.Data.DbType.String, vImportParamSC.infirmnumber);
                        currentDatabase.AddInParameter((VoImportWithISIN), "icuact", System.Data.DbType.String, "");
                        Analyser.AnalyseParameter(VoImportWithISIN);
                        // This execution of sp_ldisin passes no fourth argument to ExecuteReader,
                        // while the same call in ImportFile passes true.
                        DALDatabase.ExecuteReader(currentDatabase, VoImportWithISIN,vBorrowReader);
                        sIsin = DALDatabase.GetResult(currentDatabase, VoImportWithISIN);
                        // Same merge as in ImportFile: non-empty sp_ldisin text is joined to the
                        // first entry with " And " and a newline.
                        result[0] = sIsin == "" ? result[0] : result[0] + " And " + Environment.NewLine + sIsin;
                    }
                }
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                // Disposes the main command on every path, including when the role check or a
                // parameter step fails.
                if (VoImportAll != null)
                    VoImportAll.Dispose();
                if (VoImportWithISIN != null)
                    VoImportWithISIN.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Imports a response file through dpcdsl.pk_importcdslresponse.sp_readlines and returns
        /// [status, file date]. The role chain covers four BO-modify types, with DPN3 and DPG3
        /// checked against the same IMPRESPONSEDPH1 role as DPH1; any other type runs with no
        /// check.
        /// </summary>
        public List<string> ImportResponseFile(ImportParamSC vImportSC, BorrowReader vBorrowReader)
        {
            List<string> result = new List<string>();
            DbCommand VoImportStored = null;
            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                string VsRoleRes;
                if (vImportSC.ImportType.ToString() == "ImportBoModifyDPH2")
                {
                    VsRoleRes = objvalidate.checkRoles("IMPRESPONSEDPH2", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportBoModifyDPH1")
                {
                    VsRoleRes = objvalidate.checkRoles("IMPRESPONSEDPH1", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportBoModifyDPN3")
                {
                    VsRoleRes = objvalidate.checkRoles("IMPRESPONSEDPH1", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == "ImportBoModifyDPG3")
                {
                    VsRoleRes = objvalidate.checkRoles("IMPRESPONSEDPH1", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                // The response package has its own readlines procedure, separate from the masters
                // one, but takes the same six inputs and three counter outputs.
                VoImportStored = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslresponse.sp_readlines");
                DALDatabase.SetResult(currentDatabase, VoImportStored);
                currentDatabase.AddOutParameter((VoImportStored), "onnumberoflines", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportStored), "onsuccessrecs", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportStored), "ofiledate", System.Data.DbType.AnsiString, 100);
                // Firm number is bound as Int16 here, where most other methods bind it as String
                // or Int32.
                currentDatabase.AddInParameter((VoImportStored), "infirmnumber", System.Data.DbType.Int16, vImportSC.infirmnumber);
                currentDatabase.AddInParameter((VoImportStored), "icfilecode", System.Data.DbType.String, vImportSC.icfilecode);
                currentDatabase.AddInParameter((VoImportStored), "icimportfilename", System.Data.DbType.String, vImportSC.icimportfilename);
                // The file date sent is always today's date; the date the procedure takes from the
                // file comes back through ofiledate.
                currentDatabase.AddInParameter((VoImportStored), "icfiledate", System.Data.DbType.String, System.DateTime.Now.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter((VoImportStored), "icfiletime", System.Data.DbType.String, System.DateTime.Now.ToString("hh:mm"));
                currentDatabase.AddInParameter((VoImportStored), "iccalledfrom", System.Data.DbType.String, ".NET");
                DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_resultdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_impexpdetails");
                Analyser.AnalyseParameter(VoImportStored);
                DALDatabase.ExecuteReader(currentDatabase, VoImportStored,vBorrowReader,true);
                // Status is the first entry; the line-count and success-count outputs are not read
                // back by this method.
                result.Add(DALDatabase.GetResult(currentDatabase, VoImportStored));
                // Second entry is the ofiledate output as text.
                result.Add(DALDatabase.GetValue(currentDatabase, VoImportStored, "ofiledate"));
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportStored != null)
                    VoImportStored.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Imports a slip-book file through the masters readlines procedure with the caller's
        /// icfilecode and returns only the status text. No role check is made, and although
        /// vImportParamSc is passed by ref it is neither reassigned nor changed here.
        /// </summary>
        public List<string> ImportSlipBook(ref ImportParamSC vImportParamSc, BorrowReader vBorrowReader)
        {
            List<string> result = new List<string>();
            DbCommand VoImportSlipBook = null;
            try
            {
                VoImportSlipBook = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_readlines");
                DALDatabase.SetResult(currentDatabase, VoImportSlipBook);
                currentDatabase.AddOutParameter((VoImportSlipBook), "onumberoflines", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportSlipBook), "onsuccessrecs", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportSlipBook), "ofiledate", System.Data.DbType.AnsiString, 100);

                currentDatabase.AddInParameter((VoImportSlipBook), "infirmnumber", System.Data.DbType.String, vImportParamSc.infirmnumber);
                currentDatabase.AddInParameter((VoImportSlipBook), "icfilecode", System.Data.DbType.String, vImportParamSc.icfilecode);
                currentDatabase.AddInParameter((VoImportSlipBook), "icimportfilename", System.Data.DbType.String, vImportParamSc.icimportfilename);
                // File date and time are both taken from the clock at call time.
                currentDatabase.AddInParameter((VoImportSlipBook), "icfiledate", System.Data.DbType.String, System.DateTime.Now.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter((VoImportSlipBook), "icfiletime", System.Data.DbType.String, System.DateTime.Now.ToString("hh:mm"));
                currentDatabase.AddInParameter((VoImportSlipBook), "iccalledfrom", System.Data.DbType.String, ".NET");
                DALDatabase.AddCursor(currentDatabase, VoImportSlipBook, "cur_out_resultdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportSlipBook, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoImportSlipBook, "cur_out_impexpdetails");
                Analyser.AnalyseParameter(VoImportSlipBook);
                // Executes with three arguments only, like the masters path in ImportFile.
                DALDatabase.ExecuteReader(currentDatabase, VoImportSlipBook,vBorrowReader);
                // Only the status is returned; the success count and file date outputs stay
                // unread.
                result.Add(DALDatabase.GetResult(currentDatabase, VoImportSlipBook));

            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportSlipBook != null)
                    VoImportSlipBook.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Imports a transactions file through dpcdsl.pk_importcdsltransactions.spreadlines and
        /// returns [status, file date]; the status is also written into the caller's object, which
        /// must therefore be an ImportStatsSC or the cast throws.
        /// </summary>
        public List<string> ImportTransactions(ref ImportParamSC vImportParamSC, BorrowReader vBorrowReader)
        {
            
            DbCommand VoImportStored = null;
            List<string> result = new List<string>();
            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;

                // nameof(ImportType.ImportTransactions) yields the same text as the enum value's
                // ToString, so this compares enum values while keeping the name checked at compile
                // time; other types skip the role check.
                if (vImportParamSC.ImportType.ToString() == nameof(ImportType.ImportTransactions))
                {
                    string VsRoleRes = objvalidate.checkRoles("IMPALLTRANSDP57", this.CurrUserObj.LoginName);

                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }

                // The transactions procedure is spreadlines without an underscore, unlike the
                // readlines procedures, and takes no firm number input.
                VoImportStored = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdsltransactions.spreadlines");
                DALDatabase.SetResult(currentDatabase, VoImportStored);
                // Its line-count output is named ontotalrecords rather than onumberoflines.
                currentDatabase.AddOutParameter((VoImportStored), "ontotalrecords", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportStored), "onsuccessrecs", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportStored), "ofiledate", System.Data.DbType.AnsiString, 100);

                currentDatabase.AddInParameter((VoImportStored), "icimportfilename", System.Data.DbType.String, vImportParamSC.icimportfilename);
                currentDatabase.AddInParameter((VoImportStored), "icmainoption", System.Data.DbType.String, vImportParamSC.icmainoption);
                currentDatabase.AddInParameter((VoImportStored), "icoption", System.Data.DbType.String, vImportParamSC.icoption);
                // The import date is converted by DALDatabase.GetDate before binding, whereas
                // ImportHoldingValuationDPJ9 formats ictrandate itself.
                currentDatabase.AddInParameter((VoImportStored), "icimportdate", System.Data.DbType.String, DALDatabase.GetDate(vImportParamSC.ictrandate));

                // Six cursor outputs, three more than the readlines procedures: crtransaction,
                // displaynil and displayfresh join the usual record, impexp and result cursors,
                // all delivered through vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_impexpdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_resultdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_crtransaction");
                DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_displaynil");
                DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_displayfresh");

                Analyser.AnalyseParameter(VoImportStored);
                // The reader is filled before any output is read, so the counters and status below
                // come from the completed call.
                DALDatabase.ExecuteReader(currentDatabase, VoImportStored, vBorrowReader);
                ((ImportStatsSC)vImportParamSC).CRESULT = DALDatabase.GetResult(currentDatabase, VoImportStored);
                // GetResult is read twice, once into CRESULT on the caller's object and once as
                // the first list entry; both read the same completed command.
                result.Add(DALDatabase.GetResult(currentDatabase, VoImportStored));
                // Second entry is the file date; the total and success counts are not returned.
                result.Add(DALDatabase.GetValue(currentDatabase, VoImportStored, "ofiledate"));

            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportStored != null)
                    VoImportStored.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Imports online instructions through sp_importdpn6 for ImportEasiestOnLine and
        /// sp_importedis for any other type. Counts and status go into a new ImportStatsSC handed
        /// out through vImportStats, which stays null if a failure happens before it is created;
        /// the list carries only the status text.
        /// </summary>
        public List<string> ImportEasiestOnLine(InstructionsParamSC vInstructionParamSC, out ImportStatsSC vImportStats, BorrowReader vBorrowReader)
        {
           
            DbCommand VoImportStored = null;
            // An out parameter must be assigned before any return, so it is set to null first; a
            // failing role check therefore leaves the caller with null.
            vImportStats = null;
            List<string> result = new List<string>();

            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                string VsRoleRes;
                // ImportEasiestOnLine is checked against IMPEASIESTINSTDPN6 and
                // ImportEDISInstructions against IMPEDISInstructions, a role code in mixed case
                // used exactly as written.
                if (vInstructionParamSC.ImportType.ToString() == nameof(ImportType.ImportEasiestOnLine))
                {
                    VsRoleRes = objvalidate.checkRoles("IMPEASIESTINSTDPN6", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vInstructionParamSC.ImportType.ToString() == nameof(ImportType.ImportEDISInstructions))
                {
                    VsRoleRes = objvalidate.checkRoles("IMPEDISInstructions", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                // Created only after the role checks have run.
                vImportStats = new ImportStatsSC();
                // Any type other than ImportEasiestOnLine, not just ImportEDISInstructions,
                // selects the EDIS procedure.
                if (vInstructionParamSC.ImportType == ImportType.ImportEasiestOnLine)
                    VoImportStored = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importldinstructions.sp_importdpn6");
                else
                    VoImportStored = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importldinstructions.sp_importedis");

                DALDatabase.SetResult(currentDatabase, VoImportStored);
                // The only scalar output besides the result is the success count; no line count or
                // file date is declared for these procedures.
                currentDatabase.AddOutParameter((VoImportStored), "onsuccessrecs", System.Data.DbType.Int64, 100);

                currentDatabase.AddInParameter((VoImportStored), "infirmnumber", System.Data.DbType.String, vInstructionParamSC.infirmnumber);
                currentDatabase.AddInParameter((VoImportStored), "icmainoption", System.Data.DbType.String, vInstructionParamSC.icmainoption);
                currentDatabase.AddInParameter((VoImportStored), "icoption", System.Data.DbType.String, vInstructionParamSC.icoption);
                currentDatabase.AddInParameter((VoImportStored), "icimportfilename", System.Data.DbType.String, vInstructionParamSC.icimportfilename);
                // idimpexpdate is bound as a String input with no date formatting applied here.
                currentDatabase.AddInParameter((VoImportStored), "icimportdate", System.Data.DbType.String, vInstructionParamSC.idimpexpdate);

                // Only the record and impexp cursors are registered; there is no result cursor for
                // these procedures.
                DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_impexpdetails");

                Analyser.AnalyseParameter(VoImportStored);
                DALDatabase.ExecuteReader(currentDatabase, VoImportStored, vBorrowReader);
                // The success count is read with GetValue<Int16>, a narrower type than the Int64
                // the output is declared with.
                vImportStats.NSUCESSFULNOOFLINES = DALDatabase.GetValue<Int16>(currentDatabase, VoImportStored, "onsuccessrecs");
                // CRESULT and the list's single entry hold the same status text.
                vImportStats.CRESULT = DALDatabase.GetResult( currentDatabase, VoImportStored);
                result.Add(DALDatabase.GetResult(currentDatabase, VoImportStored));
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportStored != null)
                    VoImportStored.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Imports signature images for one firm through dpcdsl.pk_importcdslmasters.sp_impsigns
        /// and returns the status text. icoption picks the role, POA or BO, and is also passed to
        /// the procedure; any other value runs with no role check.
        /// </summary>
        public List<string> ImportSignatures(int vFirmNumber, string vFileName, BorrowReader vBorrowReader, string icoption )
        {
            List<string> result = new List<string>();
            DbCommand VoImportSignatures = null;

            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                string VsRoleRes;
                // The comparison is exact and case-sensitive, so "poa" or "Poa" skips the check.
                if (icoption == "POA")
                {
                    VsRoleRes = objvalidate.checkRoles("MASTIMPPOASIGNATURE", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (icoption == "BO")
                {
                    VsRoleRes = objvalidate.checkRoles("MASTIMPBOSIGNATURE", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }

                VoImportSignatures = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_impsigns");
                DALDatabase.SetResult(currentDatabase, VoImportSignatures);
                currentDatabase.AddInParameter((VoImportSignatures), "infirmnumber", System.Data.DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter((VoImportSignatures), "icimportfilename", System.Data.DbType.String, vFileName);
                // icdptype and icsignfolder are fixed to "2" and "ALLSIGNS" on every call; only
                // firm, file name and option vary.
                currentDatabase.AddInParameter((VoImportSignatures), "icdptype", System.Data.DbType.String, "2");
                currentDatabase.AddInParameter((VoImportSignatures), "icsignfolder", System.Data.DbType.String, "ALLSIGNS");
                currentDatabase.AddInParameter((VoImportSignatures), "icoption", System.Data.DbType.String, icoption );

                // Two cursor outputs only, result and record details; this procedure has no impexp
                // cursor and no counter outputs.
                DALDatabase.AddCursor(currentDatabase, VoImportSignatures, "cur_out_resultdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportSignatures, "cur_out_recorddetails");

                DALDatabase.ExecuteReader(currentDatabase, VoImportSignatures, vBorrowReader);
                result.Add(DALDatabase.GetResult(currentDatabase, VoImportSignatures));
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportSignatures != null)
                    VoImportSignatures.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Lists import history rows from tblimpexp joined to tblcompany for one or more file
        /// codes, newest import date first, into vBorrowReader; the returned string is always
        /// empty. vFilterBy is a single code, one of the aliases rewritten below, or several codes
        /// separated by the three characters quote, comma, quote.
        /// </summary>
        public string RecentImportFile(string vFilterBy, BorrowReader vBorrowReader)
        {
            string ret = string.Empty;
            DbCommand VoRecentImportFileStored = null;
            string VsQry = string.Empty;
            // The FIU filter is rewritten to the file code FIUT before querying.
            if (vFilterBy == "FIU")
            {
                vFilterBy = "FIUT";
            }
            //Added for Edis Registration response
            if (vFilterBy == "ImportEDISRegResponse")
            {
                // EDIS registration responses are looked up under file code DPT2.
                vFilterBy = "DPT2";
            }
            // DP37 expands to two codes joined by the quote-comma-quote separator, so rows for
            // both DP36 and DP37 are listed; the split below breaks on that same separator.
            vFilterBy = vFilterBy == "DP37" ? "DP36','DP37" : vFilterBy;
            try
            {
                // Splits into single codes: "DP36','DP37" gives ["DP36", "DP37"], a plain code
                // gives a one-element array, and null becomes an empty string giving [""], so
                // there is always at least one placeholder and the IN list is never empty.
                string[] VsFileCodes = (vFilterBy ?? string.Empty).Split(new[] { "','" }, StringSplitOptions.None);
                // Builds one named placeholder per code, ":pfilecode0,:pfilecode1" for two codes,
                // so the code text is bound as parameters and only the placeholder list is
                // inserted into the SQL.
                string VsCodeList = string.Join(",", VsFileCodes.Select((code, index) => ":pfilecode" + index));

                // Rows are kept only where the firm number exists in both tables, so a firm
                // missing from tblcompany lists no history; ordering is by CIMPEXPDATE descending.
                VsQry = $@"select    t.NFIRMNUMBER,
c.ndpid,
t.CFILEDESCRIPTION,
t.CFILENAME,
t.CFILETYPE,
t.CFILEDIR,
t.CUSERNAME,
t.CIMPEXPDATE,
t.CIMPEXPTIME,
t.NNOOFRECORDS,
t.COPTION,
t.CIMPEXPSTATUS,
t.CFILECODE,
t.DFILEDATE,
t.DFILEDATEFROM,
CFILETIME 
from tblimpexp t, tblcompany c
where t.CFILECODE in ({VsCodeList})
and t.nfirmnumber = c.nfirmnumber
order by t.CIMPEXPDATE desc  ";

                // A plain SQL text command, not a stored procedure, unlike the import methods.
                VoRecentImportFileStored = currentDatabase.GetSqlStringCommand(VsQry);
                // Parameter names here carry no colon; index i runs over the same array positions
                // used to build the placeholders, so each name matches its placeholder.
                for (int i = 0; i < VsFileCodes.Length; i++)
                    currentDatabase.AddInParameter(VoRecentImportFileStored, "pfilecode" + i, DbType.String, VsFileCodes[i]);
                DALDatabase.ExecuteReader(currentDatabase, VoRecentImportFileStored, vBorrowReader);
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoRecentImportFileStored != null)
                    VoRecentImportFileStored.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Reads the cdigicertificate column of tblparameter for one firm as a string, or returns
        /// null when the query fails and SendException returns.
        /// </summary>
        public string GetDigitalSignature(int vFirmNumber)
        {
            string psuccess = null;
            DbCommand VoImportSignatures = null;
            string VsQry = string.Empty;
            try
            {

                VsQry = $@"Select cdigicertificate From tblparameter Where nfirmnumber={vFirmNumber} ";
                VoImportSignatures = currentDatabase.GetSqlStringCommand(VsQry);
                // ExecuteScalarString takes the first column of the first row returned.
                psuccess = DALDatabase.ExecuteScalarString(currentDatabase, VoImportSignatures);
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportSignatures != null)
                    VoImportSignatures.Dispose();
            }

            return psuccess;
        }

        /// <summary>
        /// Counts the rows of tblclmast for one firm and returns the count as a double; 0 is
        /// returned when the query fails and SendException returns.
        /// </summary>
        public double GetClientRecords(int vFirmNumber)
        {
            double vRec = 0;
            DbCommand VoImportSignatures = null;
            string VsQry = string.Empty;
            try
            {
                VsQry = $@"Select count(*) From tblclmast Where nfirmnumber={vFirmNumber} ";
                VoImportSignatures = currentDatabase.GetSqlStringCommand(VsQry);
                // COUNT(*) always yields one row, so for a firm with no clients the result is 0.
                vRec = DALDatabase.ExecuteScalarDouble(currentDatabase, VoImportSignatures);
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportSignatures != null)
                    VoImportSignatures.Dispose();
            }

            return vRec;
        }

        /// <summary>
        /// Imports instruction files through one of two procedures, chosen by whether icoption
        /// mentions the Easiest format. Counts and status go into the new ImportStatsSC in
        /// vImportStats; the return value is always null, so callers must read vImportStats.
        /// </summary>
        public string ImportInstructionsData(InstructionsParamSC vParamSC, out ImportStatsSC vImportStats, BorrowReader vBorrowReader)
        {
        
            DbCommand VoImportStored = null;
            vImportStats = null;
            string ret = null;
            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                string VsRoleRes;
                // Here the role is chosen from MainWindowType, not ImportType: POA instructions
                // need IMPINSTPOA and normal instructions IMPINSTNORMAL, and other window types
                // run with no check.
                if (vParamSC.MainWindowType.ToString() == "ImportPOAInstructions")
                {
                    VsRoleRes = objvalidate.checkRoles("IMPINSTPOA", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vParamSC.MainWindowType.ToString() == "ImportInstructions")
                {
                    VsRoleRes = objvalidate.checkRoles("IMPINSTNORMAL", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                vImportStats = new ImportStatsSC();

                // Convert.ToString on the enum value yields its name, so this tests whether
                // icoption contains "Easiest Format"; a null icoption makes Contains throw, which
                // goes to the catch with no procedure run.
                if (vParamSC.icoption.Contains(Convert.ToString((InstructionsParamSC.SelectTypeFormat.Easiest) + " Format")))
                    VoImportStored = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importldinstructions.sp_importldeasiinst");
                else
                    VoImportStored = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importldinstructions.sp_importldinstructions");

                DALDatabase.SetResult(currentDatabase, VoImportStored);
                // The success count output is declared with size Int32.MaxValue, unlike the size
                // 100 used everywhere else in this class.
                currentDatabase.AddOutParameter((VoImportStored), "onsuccessrecs", System.Data.DbType.Int64, Int32.MaxValue);

                currentDatabase.AddInParameter((VoImportStored), "infirmnumber", System.Data.DbType.Int32, vParamSC.infirmnumber);
                currentDatabase.AddInParameter((VoImportStored), "icmainoption", System.Data.DbType.String, vParamSC.icmainoption);
                currentDatabase.AddInParameter((VoImportStored), "icoption", System.Data.DbType.String, vParamSC.icoption);
                currentDatabase.AddInParameter((VoImportStored), "icimportfilename", System.Data.DbType.String, vParamSC.icimportfilename);
                currentDatabase.AddInParameter((VoImportStored), "icusername", System.Data.DbType.String, vParamSC.icusername);
                currentDatabase.AddInParameter((VoImportStored), "idimpexpdate", System.Data.DbType.String, vParamSC.idimpexpdate);
                currentDatabase.AddInParameter((VoImportStored), "icimpexptime", System.Data.DbType.String, vParamSC.icimpexptime);
                currentDatabase.AddInParameter((VoImportStored), "icfiledirectory", System.Data.DbType.String, vParamSC.icfiledirectory);
                // infiletype and inpmstransfer are the only integer inputs here; all other values,
                // including the dates and the digital flag, are bound as strings.
                currentDatabase.AddInParameter((VoImportStored), "infiletype", System.Data.DbType.Int32, vParamSC.infiletype);
                currentDatabase.AddInParameter((VoImportStored), "icchecksettlement", System.Data.DbType.String, vParamSC.icchecksettlement);
                currentDatabase.AddInParameter((VoImportStored), "icsettlement", System.Data.DbType.String, vParamSC.icsettlement);
                currentDatabase.AddInParameter((VoImportStored), "inpmstransfer", System.Data.DbType.Int32, vParamSC.inpmstransfer);
                currentDatabase.AddInParameter((VoImportStored), "icpoaimport", System.Data.DbType.String, vParamSC.icpoaimport);
                currentDatabase.AddInParameter((VoImportStored), "icdigital", System.Data.DbType.String, vParamSC.ISDIGITALIMPORT);
                // The transfer reason code chosen by the caller, for example from the list
                // GetInstTranReasonCode supplies, is sent as intransfercode.
                currentDatabase.AddInParameter((VoImportStored), "intransfercode", DbType.String, vParamSC.InstReasoncode);
                // Uses the same test as the procedure choice above, so icautoimport "N" is only
                // ever sent to sp_importldeasiinst; changing one test without the other would
                // break that pairing.
                if (vParamSC.icoption.Contains(Convert.ToString((InstructionsParamSC.SelectTypeFormat.Easiest) + " Format")))
                    currentDatabase.AddInParameter((VoImportStored), "icautoimport", System.Data.DbType.String, "N");


                // Only record and impexp cursors are registered; no result cursor is declared for
                // either instruction procedure.
                DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoImportStored, "cur_out_impexpdetails");
                DALDatabase.ExecuteReader(currentDatabase, VoImportStored, vBorrowReader);
                // As in ImportEasiestOnLine, the success count is read as Int16.
                vImportStats.NSUCESSFULNOOFLINES = DALDatabase.GetValue<Int16>(currentDatabase, VoImportStored, "onsuccessrecs");
                vImportStats.CRESULT = DALDatabase.GetResult(currentDatabase, VoImportStored);
                
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportStored != null)
                    VoImportStored.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Imports a holding file through the transactions spreadlines procedure. The status comes
        /// from the ocresult output via GetValue rather than GetResult; it is stored into CRESULT
        /// on the caller's ImportStatsSC and returned as the first entry, and for DPMH options the
        /// file date follows as a second entry.
        /// </summary>
        public List<string> ImportHolding(ref ImportParamSC vImportParam, BorrowReader vBorrowReader)
        {
            List<string> result = new List<string>();
            string sIsin = string.Empty;
            DbCommand VoImportHolding = null;
            DbCommand VoImportWithISIN = null;
            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                string VsRoleRes;
                // ImportHoldingDPM3 and ImportHolding have separate roles; any other type runs
                // with no check.
                if (vImportParam.ImportType.ToString() == "ImportHoldingDPM3")
                {
                    VsRoleRes = objvalidate.checkRoles("IMPHOLDINGDPM3", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportParam.ImportType.ToString() == "ImportHolding")
                {
                    VsRoleRes = objvalidate.checkRoles("IMPHOLDINGDPM45", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                // Shares the procedure and parameter set of ImportTransactions, so icoption is
                // what separates a holding file from a transactions file.
                VoImportHolding = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdsltransactions.spreadlines");
                DALDatabase.SetResult(currentDatabase, VoImportHolding);
                currentDatabase.AddOutParameter((VoImportHolding), "ontotalrecords", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportHolding), "onsuccessrecs", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportHolding), "ofiledate", System.Data.DbType.AnsiString, 100);

                currentDatabase.AddInParameter((VoImportHolding), "icimportfilename", System.Data.DbType.String, vImportParam.icimportfilename);
                currentDatabase.AddInParameter((VoImportHolding), "icmainoption", System.Data.DbType.String, vImportParam.icmainoption);
                currentDatabase.AddInParameter((VoImportHolding), "icoption", System.Data.DbType.String, vImportParam.icoption);
                currentDatabase.AddInParameter((VoImportHolding), "icimportdate", System.Data.DbType.String, DALDatabase.GetDate(vImportParam.ictrandate));

                DALDatabase.AddCursor(currentDatabase, VoImportHolding, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoImportHolding, "cur_out_impexpdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportHolding, "cur_out_resultdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportHolding, "cur_out_crtransaction");
                DALDatabase.AddCursor(currentDatabase, VoImportHolding, "cur_out_displaynil");
                DALDatabase.AddCursor(currentDatabase, VoImportHolding, "cur_out_displayfresh");
                
                // No AnalyseParameter call precedes this execution, unlike ImportTransactions,
                // which uses the same procedure.
                DALDatabase.ExecuteReader(currentDatabase, VoImportHolding, vBorrowReader);
                ((ImportStatsSC)vImportParam).CRESULT = DALDatabase.GetValue(currentDatabase, VoImportHolding, "ocresult");
                // The first entry is the CRESULT just written, so list and object hold the same
                // text.
                result.Add(((ImportStatsSC)vImportParam).CRESULT);
                // Trim and Contains mean a DPMH code anywhere inside icoption takes this path.
                if ((vImportParam.icoption).Trim().Contains("DPMH"))
                {
                    // The file date is added only for DPMH options; other holding options return a
                    // single entry.
                    result.Add(DALDatabase.GetValue(currentDatabase, VoImportHolding, "ofiledate"));

                    // The connection check runs only when icldconstring holds text; a blank value
                    // skips it, and a null value makes Trim throw into the catch.
                    if ((vImportParam.icldconstring).Trim() != "")
                    {
                        DataDAL objDataDAL = new DataDAL(this.CurrUserObj);
                        // Same period key as elsewhere: characters 2-3 and 7-8 of icCurFinYear,
                        // which must be at least nine characters long.
                        string vsResult = objDataDAL.checkLdConnection(vImportParam.infirmnumber, vImportParam.icCurFinYear.Substring(2, 2) + vImportParam.icCurFinYear.Substring(7, 2));

                        // Only a failed check is recorded: LDUPDATERESULT gets "Error" followed by
                        // the message, so a message "X" becomes "ErrorX" with no separator; a
                        // passing check changes nothing.
                        if (vsResult != "OK")
                        {
                            ((ImportStatsSC)vImportParam).LDUPDATERESULT = "Error" + vsResult;
                            ((ImportStatsSC)vImportParam).CRESULT = sIsin == "" ? ((ImportStatsSC)vImportParam).CRESULT : ((ImportStatsSC)vImportParam).CRESULT + " And " + Environment.NewLine + sIsin;
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                // Both command slots are checked separately so each is disposed only when it was
                // assigned.
                if (VoImportHolding != null)
                    VoImportHolding.Dispose();
                if (VoImportWithISIN != null)
                    VoImportWithISIN.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Imports BO details through the masters readlines procedure and writes the status to
        /// CRESULT on the caller's ImportStatsSC; the return value is always null and no role check
        /// is made.
        /// </summary>
        public string ImportBoDetails(ref ImportParamSC vImportParam, BorrowReader vBorrowReader)
        {
            string ret = null;
            DbCommand VoImportBoDetails = null;
            try
            {
                VoImportBoDetails = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_readlines");
                DALDatabase.SetResult(currentDatabase, VoImportBoDetails);
                currentDatabase.AddOutParameter((VoImportBoDetails), "onumberoflines", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportBoDetails), "onsuccessrecs", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportBoDetails), "ofiledate", System.Data.DbType.AnsiString, 100);
                // Firm number is bound as Int16, and no iccalledfrom input is sent, unlike the
                // other readlines calls in this class.
                currentDatabase.AddInParameter((VoImportBoDetails), "infirmnumber", System.Data.DbType.Int16, vImportParam.infirmnumber);
                currentDatabase.AddInParameter((VoImportBoDetails), "icfilecode", System.Data.DbType.String, vImportParam.icfilecode);
                currentDatabase.AddInParameter((VoImportBoDetails), "icimportfilename", System.Data.DbType.String, vImportParam.icimportfilename);
                currentDatabase.AddInParameter((VoImportBoDetails), "icfiledate", System.Data.DbType.String, System.DateTime.Now.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter((VoImportBoDetails), "icfiletime", System.Data.DbType.String, System.DateTime.Now.ToString("hh:mm"));
                DALDatabase.AddCursor(currentDatabase, VoImportBoDetails, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoImportBoDetails, "cur_out_impexpdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportBoDetails, "cur_out_resultdetails");
                // The counter outputs are declared but never read back here.
                DALDatabase.ExecuteReader(currentDatabase, VoImportBoDetails, vBorrowReader);
                ((ImportStatsSC)vImportParam).CRESULT = DALDatabase.GetResult(currentDatabase, VoImportBoDetails);
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportBoDetails != null)
                    VoImportBoDetails.Dispose();
            }
            return ret;
        }
        //SMS Import Import service
        public string ImportSMSAlert(ref ImportParamSC vImportParamSC, BorrowReader vBorrowReader)
        {
            // ImportSMSAlert returns the status text as a string, not a list; it starts empty, so
            // a failed call yields the empty string if SendException returns. No role check is
            // made.
            string ret = string.Empty;
            DbCommand VoSMSAlip = null;
            try
            {
                VoSMSAlip = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_readlines");
                DALDatabase.SetResult(currentDatabase, VoSMSAlip);

                currentDatabase.AddOutParameter((VoSMSAlip), "onumberoflines", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoSMSAlip), "onsuccessrecs", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoSMSAlip), "ofiledate", System.Data.DbType.AnsiString, 100);

                currentDatabase.AddInParameter((VoSMSAlip), "infirmnumber", System.Data.DbType.String, vImportParamSC.infirmnumber);
                currentDatabase.AddInParameter((VoSMSAlip), "icfilecode", System.Data.DbType.String, vImportParamSC.icfilecode);
                currentDatabase.AddInParameter((VoSMSAlip), "icimportfilename", System.Data.DbType.String, vImportParamSC.icimportfilename);
                currentDatabase.AddInParameter((VoSMSAlip), "icfiledate", System.Data.DbType.String, System.DateTime.Now.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter((VoSMSAlip), "icfiletime", System.Data.DbType.String, System.DateTime.Now.ToString("hh:mm"));
                // The marker is lowercase ".net" here, unlike ".NET" on every other call; it is
                // sent as written.
                currentDatabase.AddInParameter((VoSMSAlip), "iccalledfrom", System.Data.DbType.String, ".net");

                DALDatabase.AddCursor(currentDatabase, VoSMSAlip, "cur_out_resultdetails");
                DALDatabase.AddCursor(currentDatabase, VoSMSAlip, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoSMSAlip, "cur_out_impexpdetails");
                DALDatabase.ExecuteReader(currentDatabase, VoSMSAlip, vBorrowReader);
                // Only the status is returned; line count, success count and file date stay
                // unread.
                ret = DALDatabase.GetResult(currentDatabase, VoSMSAlip);
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoSMSAlip != null)
                    VoSMSAlip.Dispose();
            }
            return ret;
        }
        //R 1.2 NBFC
        public List<string> ImportNBFCFiles(ImportParamSC vImportSC, BorrowReader vBorrowReader)
        {
            // ImportNBFCFiles result: [status, success count] from one of three dpcdsl.pk_pledge
            // procedures.
            List<string> result = new List<string>();
            DbCommand VoImportNBFCPledge = null;
            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                string VsRoleRes;
                // AutoUnpledge and Unpledge share the IMPNBFCUNPLEDGE role; Confiscate is checked
                // against IMPRESPONSENBFCCON; other types run with no check.
                if (vImportSC.ImportType.ToString() == nameof(ImportType.ImportNBFCPledge))
                {
                    VsRoleRes = objvalidate.checkRoles("IMPNBFCPLEDGE", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == nameof(ImportType.ImportNBFCAutoUnpledge))
                {
                    VsRoleRes = objvalidate.checkRoles("IMPNBFCUNPLEDGE", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == nameof(ImportType.ImportNBFCUnpledge))
                {
                    VsRoleRes = objvalidate.checkRoles("IMPNBFCUNPLEDGE", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                else if (vImportSC.ImportType.ToString() == nameof(ImportType.ImportNBFCConfiscate))// R2.0
                {
                    VsRoleRes = objvalidate.checkRoles("IMPRESPONSENBFCCON", this.CurrUserObj.LoginName);

                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                // Confiscation is sent to the unpledge-instructions procedure,
                // spimpunpledgeinstructions; every other type takes the else branch.
                if (vImportSC.ImportType == ImportType.ImportNBFCConfiscate)
                {
                    VoImportNBFCPledge = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spimpunpledgeinstructions");
                    DALDatabase.SetResult(currentDatabase, VoImportNBFCPledge);
                    // The pledge procedures report only a success count; no line count or file
                    // date output is declared.
                    currentDatabase.AddOutParameter((VoImportNBFCPledge), "onsuccessrecs", System.Data.DbType.Int64, 100);

                    currentDatabase.AddInParameter((VoImportNBFCPledge), "infirmnumber", System.Data.DbType.String, vImportSC.infirmnumber);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icmainoption", System.Data.DbType.String, vImportSC.icmainoption);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icoption", System.Data.DbType.String, vImportSC.icoption);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icimportfilename", System.Data.DbType.String, vImportSC.icimportfilename);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icusername", System.Data.DbType.String, vImportSC.icusername);
                    // ictrandate comes from DCLOSINGRATEDATE, or DefaultValue.Date when it is
                    // null, as day/month/year text.
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "ictrandate", System.Data.DbType.String, vImportSC.DCLOSINGRATEDATE == null ? DefaultValue.Date.ToString("dd/MM/yyyy") : vImportSC.DCLOSINGRATEDATE.Value.ToString("dd/MM/yyyy"));
                    // icfiletime is the current clock time in "hh:mm"; no date-of-file input is
                    // sent besides ictrandate.
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icfiletime", System.Data.DbType.String, System.DateTime.Now.ToString("hh:mm"));

                    DALDatabase.AddCursor(currentDatabase, VoImportNBFCPledge, "cur_out_resultdetails");
                    DALDatabase.AddCursor(currentDatabase, VoImportNBFCPledge, "cur_out_recorddetails");
                    DALDatabase.AddCursor(currentDatabase, VoImportNBFCPledge, "cur_out_impexpdetails");
                    Analyser.AnalyseParameter(VoImportNBFCPledge);
                    // This execution passes no fourth argument to ExecuteReader, while the pledge
                    // branch below passes true.
                    DALDatabase.ExecuteReader(currentDatabase, VoImportNBFCPledge, vBorrowReader);
                    result.Add(DALDatabase.GetResult(currentDatabase, VoImportNBFCPledge));
                    result.Add(DALDatabase.GetValue(currentDatabase, VoImportNBFCPledge, "onsuccessrecs"));
                }
                else
                {
                    // ImportNBFCPledge calls the setup procedure spimppledgesetupinst;
                    // AutoUnpledge, Unpledge and any other type reach spimppledgeinstructions.
                    if (vImportSC.ImportType == ImportType.ImportNBFCPledge)
                        VoImportNBFCPledge = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spimppledgesetupinst");
                    else
                        VoImportNBFCPledge = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spimppledgeinstructions");

                    DALDatabase.SetResult(currentDatabase, VoImportNBFCPledge);
                    currentDatabase.AddOutParameter((VoImportNBFCPledge), "onsuccessrecs", System.Data.DbType.Int64, 100);

                    currentDatabase.AddInParameter((VoImportNBFCPledge), "infirmnumber", System.Data.DbType.String, vImportSC.infirmnumber);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icmainoption", System.Data.DbType.String, vImportSC.icmainoption);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icoption", System.Data.DbType.String, vImportSC.icoption);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icimportfilename", System.Data.DbType.String, vImportSC.icimportfilename);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icusername", System.Data.DbType.String, vImportSC.icusername);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "ictrandate", System.Data.DbType.String, vImportSC.DCLOSINGRATEDATE == null ? DefaultValue.Date.ToString("dd/MM/yyyy") : vImportSC.DCLOSINGRATEDATE.Value.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icfiletime", System.Data.DbType.String, System.DateTime.Now.ToString("hh:mm"));

                    DALDatabase.AddCursor(currentDatabase, VoImportNBFCPledge, "cur_out_resultdetails");
                    DALDatabase.AddCursor(currentDatabase, VoImportNBFCPledge, "cur_out_recorddetails");
                    DALDatabase.AddCursor(currentDatabase, VoImportNBFCPledge, "cur_out_impexpdetails");
                    Analyser.AnalyseParameter(VoImportNBFCPledge);
                    DALDatabase.ExecuteReader(currentDatabase, VoImportNBFCPledge, vBorrowReader, true);
                    result.Add(DALDatabase.GetResult(currentDatabase, VoImportNBFCPledge));
                    // Both branches return the same [status, success count] shape, so callers need
                    // not know which procedure ran.
                    result.Add(DALDatabase.GetValue(currentDatabase, VoImportNBFCPledge, "onsuccessrecs"));
                }
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportNBFCPledge != null)
                    VoImportNBFCPledge.Dispose();
            }
            return result;
        }

        //R2.0 Import pledge from Ldfiles
        public List<string> ImportMarginPledgeFromLDFiles(ImportParamSC vImportSC, BorrowReader vBorrowReader)
        {
            // ImportMarginPledgeFromLDFiles result: [status, success count] from one of the margin
            // procedures or, for other types, the NBFC pledge procedures.
            List<string> result = new List<string>();
            DbCommand VoImportNBFCPledge = null;
            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                string VsRoleRes;
                // These are separate ifs rather than else-ifs, but an ImportType value can equal
                // at most one name, so at most one role check runs.
                if (vImportSC.ImportType.ToString() == nameof(ImportType.ImportMarginPledgeFromLD))
                {
                    VsRoleRes = objvalidate.checkRoles("IMPMARGINPLEDGESETUP", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                if (vImportSC.ImportType.ToString() == nameof(ImportType.ImportMarginRePledgeFromLD))
                {
                    VsRoleRes = objvalidate.checkRoles("IMPMARGINREPLEDGESETUP", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                if (vImportSC.ImportType.ToString() == nameof(ImportType.ImportMarginUnPledgeFromLD))
                {
                    VsRoleRes = objvalidate.checkRoles("IMPMARGINUNPLEDGESETUP", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                if (vImportSC.ImportType.ToString() == nameof(ImportType.ImportMarginConfiscateFromLD))
                {
                    VsRoleRes = objvalidate.checkRoles("IMPMARGINCONFISCATESETUP", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                // Pledge and re-pledge share sp_importldpledge; within the parameters sent, only
                // icmainoption and icoption can tell the two apart.
                if (vImportSC.ImportType == ImportType.ImportMarginPledgeFromLD || vImportSC.ImportType == ImportType.ImportMarginRePledgeFromLD)
                {
                    VoImportNBFCPledge = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginpledge.sp_importldpledge");
                    DALDatabase.SetResult(currentDatabase, VoImportNBFCPledge);
                    // The margin procedures name the success output onsuccess rather than
                    // onsuccessrecs, and that same name is read back below.
                    currentDatabase.AddOutParameter((VoImportNBFCPledge), "onsuccess", System.Data.DbType.Int64, 100);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "infirmnumber", System.Data.DbType.String, vImportSC.infirmnumber);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icmainoption", System.Data.DbType.String, vImportSC.icmainoption);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icoption", System.Data.DbType.String, vImportSC.icoption);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icimportfilename", System.Data.DbType.String, vImportSC.icimportfilename);
                    // icautoimport is fixed to "N" on every margin call, and no user name or date
                    // is sent.
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icautoimport", System.Data.DbType.String, "N");

                    // Only record and impexp cursors; there is no result cursor for the margin
                    // procedures.
                    DALDatabase.AddCursor(currentDatabase, VoImportNBFCPledge, "cur_out_recorddetails");
                    DALDatabase.AddCursor(currentDatabase, VoImportNBFCPledge, "cur_out_impexpdetails");
                    Analyser.AnalyseParameter(VoImportNBFCPledge);
                    DALDatabase.ExecuteReader(currentDatabase, VoImportNBFCPledge, vBorrowReader, true);
                    result.Add(DALDatabase.GetResult(currentDatabase, VoImportNBFCPledge));
                    result.Add(DALDatabase.GetValue(currentDatabase, VoImportNBFCPledge, "onsuccess"));
                }
                else if (vImportSC.ImportType == ImportType.ImportMarginUnPledgeFromLD)
                {
                    // Unpledging uses its own package, pk_marginunpledge, with the same inputs as
                    // the pledge call.
                    VoImportNBFCPledge = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginunpledge.sp_importldunpledge");
                    DALDatabase.SetResult(currentDatabase, VoImportNBFCPledge);
                    currentDatabase.AddOutParameter((VoImportNBFCPledge), "onsuccess", System.Data.DbType.Int64, 100);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "infirmnumber", System.Data.DbType.String, vImportSC.infirmnumber);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icmainoption", System.Data.DbType.String, vImportSC.icmainoption);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icoption", System.Data.DbType.String, vImportSC.icoption);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icimportfilename", System.Data.DbType.String, vImportSC.icimportfilename);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icautoimport", System.Data.DbType.String, "N");

                    DALDatabase.AddCursor(currentDatabase, VoImportNBFCPledge, "cur_out_recorddetails");
                    DALDatabase.AddCursor(currentDatabase, VoImportNBFCPledge, "cur_out_impexpdetails");
                    Analyser.AnalyseParameter(VoImportNBFCPledge);
                    DALDatabase.ExecuteReader(currentDatabase, VoImportNBFCPledge, vBorrowReader, true);
                    result.Add(DALDatabase.GetResult(currentDatabase, VoImportNBFCPledge));
                    result.Add(DALDatabase.GetValue(currentDatabase, VoImportNBFCPledge, "onsuccess"));
                }
                else if (vImportSC.ImportType == ImportType.ImportMarginConfiscateFromLD)
                {
                    // Confiscation likewise uses its own package, pk_marginconfiscate, with
                    // identical inputs.
                    VoImportNBFCPledge = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginconfiscate.sp_importldconfiscate");
                    DALDatabase.SetResult(currentDatabase, VoImportNBFCPledge);
                    currentDatabase.AddOutParameter((VoImportNBFCPledge), "onsuccess", System.Data.DbType.Int64, 100);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "infirmnumber", System.Data.DbType.String, vImportSC.infirmnumber);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icmainoption", System.Data.DbType.String, vImportSC.icmainoption);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icoption", System.Data.DbType.String, vImportSC.icoption);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icimportfilename", System.Data.DbType.String, vImportSC.icimportfilename);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icautoimport", System.Data.DbType.String, "N");

                    DALDatabase.AddCursor(currentDatabase, VoImportNBFCPledge, "cur_out_recorddetails");
                    DALDatabase.AddCursor(currentDatabase, VoImportNBFCPledge, "cur_out_impexpdetails");
                    Analyser.AnalyseParameter(VoImportNBFCPledge);
                    DALDatabase.ExecuteReader(currentDatabase, VoImportNBFCPledge, vBorrowReader, true);
                    result.Add(DALDatabase.GetResult(currentDatabase, VoImportNBFCPledge));
                    result.Add(DALDatabase.GetValue(currentDatabase, VoImportNBFCPledge, "onsuccess"));
                }
                else
                {
                    // Any other type falls back to the NBFC pledge procedures with exactly the
                    // parameters ImportNBFCFiles sends, including ictrandate from DCLOSINGRATEDATE
                    // or DefaultValue.Date.
                    if (vImportSC.ImportType == ImportType.ImportNBFCPledge)
                        VoImportNBFCPledge = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spimppledgesetupinst");
                    else
                        VoImportNBFCPledge = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spimppledgeinstructions");
                    DALDatabase.SetResult(currentDatabase, VoImportNBFCPledge);
                    currentDatabase.AddOutParameter((VoImportNBFCPledge), "onsuccessrecs", System.Data.DbType.Int64, 100);

                    currentDatabase.AddInParameter((VoImportNBFCPledge), "infirmnumber", System.Data.DbType.String, vImportSC.infirmnumber);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icmainoption", System.Data.DbType.String, vImportSC.icmainoption);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icoption", System.Data.DbType.String, vImportSC.icoption);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icimportfilename", System.Data.DbType.String, vImportSC.icimportfilename);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icusername", System.Data.DbType.String, vImportSC.icusername);
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "ictrandate", System.Data.DbType.String, vImportSC.DCLOSINGRATEDATE == null ? DefaultValue.Date.ToString("dd/MM/yyyy") : vImportSC.DCLOSINGRATEDATE.Value.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter((VoImportNBFCPledge), "icfiletime", System.Data.DbType.String, System.DateTime.Now.ToString("hh:mm"));

                    DALDatabase.AddCursor(currentDatabase, VoImportNBFCPledge, "cur_out_resultdetails");
                    DALDatabase.AddCursor(currentDatabase, VoImportNBFCPledge, "cur_out_recorddetails");
                    DALDatabase.AddCursor(currentDatabase, VoImportNBFCPledge, "cur_out_impexpdetails");
                    Analyser.AnalyseParameter(VoImportNBFCPledge);
                    DALDatabase.ExecuteReader(currentDatabase, VoImportNBFCPledge, vBorrowReader, true);
                    result.Add(DALDatabase.GetResult(currentDatabase, VoImportNBFCPledge));
                    result.Add(DALDatabase.GetValue(currentDatabase, VoImportNBFCPledge, "onsuccessrecs"));
                }
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportNBFCPledge != null)
                    VoImportNBFCPledge.Dispose();
            }
            return result;
        }

        //R2.0 Import Bank Statement
        public string ImportBankStatement(TempBankStatementParam vTempBankStatementParam, BorrowReader vBorrowReader)
        {
            // ImportBankStatement returns the status text; IMPBANKSTATEMENT is checked on every
            // call, not only for one import type.
            string ret = string.Empty;
            DbCommand VoImportBank = null;
            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                string VsRoleRes = objvalidate.checkRoles("IMPBANKSTATEMENT", this.CurrUserObj.LoginName);
                if (VsRoleRes != "OK")
                    DALException.SendMessage(VsRoleRes);
                // dpcdsl.pk_bankreco.sp_impbankstatement declares no counter outputs, only the
                // result and three cursors.
                VoImportBank = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bankreco.sp_impbankstatement");
                DALDatabase.SetResult(currentDatabase, VoImportBank);
                // All inputs come from TempBankStatementParam and are bound as given; here the
                // file name input is icimportfile, not icimportfilename.
                currentDatabase.AddInParameter((VoImportBank), "infirmnumber", System.Data.DbType.Int32, vTempBankStatementParam.infirmnumber);
                currentDatabase.AddInParameter((VoImportBank), "icuact", System.Data.DbType.String, vTempBankStatementParam.icuact);
                currentDatabase.AddInParameter((VoImportBank), "icbank", System.Data.DbType.String, vTempBankStatementParam.icbank);
                currentDatabase.AddInParameter((VoImportBank), "icbankcode", System.Data.DbType.String, vTempBankStatementParam.icbankcode);
                currentDatabase.AddInParameter((VoImportBank), "icbankaccountno", System.Data.DbType.String, vTempBankStatementParam.icbankaccountno);
                currentDatabase.AddInParameter((VoImportBank), "icimportfile", System.Data.DbType.String, vTempBankStatementParam.icimportfile);
                currentDatabase.AddInParameter((VoImportBank), "icfiletype", System.Data.DbType.String, vTempBankStatementParam.icfiletype);

                DALDatabase.AddCursor(currentDatabase, VoImportBank, "cur_out_resultdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportBank, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoImportBank, "cur_out_impexpdetails");
                Analyser.AnalyseParameter(VoImportBank);
                DALDatabase.ExecuteReader(currentDatabase, VoImportBank, vBorrowReader);
                // Only the status is returned; row details reach the caller through vBorrowReader.
                ret = DALDatabase.GetResult(currentDatabase, VoImportBank);
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportBank != null)
                    VoImportBank.Dispose();
            }
            return ret;
        }

        //r2.5 import response for easiest and common format
        public List<string> ImportEasiestAndCommonResponse(ImportParamSC vImportSC, BorrowReader vBorrowReader)
        {
            // ImportEasiestAndCommonResponse result: [status, line count, success count, file
            // date].
            List<string> result = new List<string>();
            DbCommand VoEasiestStored = null;
            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                string VsRoleRes;
                // Common responses need IMPRESPONSEDPM6 and Easiest responses IMPRESPONSEDPR2;
                // other types run with no check.
                if (vImportSC.ImportType.ToString() == nameof(ImportType.ImportCommonResponse))
                {
                    VsRoleRes = objvalidate.checkRoles("IMPRESPONSEDPM6", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);

                }
                else if (vImportSC.ImportType.ToString() == nameof(ImportType.ImportEasiestResponse))
                {
                    VsRoleRes = objvalidate.checkRoles("IMPRESPONSEDPR2", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                VoEasiestStored = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslresponse.sp_readlines");
                DALDatabase.SetResult(currentDatabase, VoEasiestStored);
                currentDatabase.AddOutParameter((VoEasiestStored), "onumberoflines", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoEasiestStored), "onsuccessrecs", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoEasiestStored), "ofiledate", System.Data.DbType.AnsiString, 100);

                currentDatabase.AddInParameter((VoEasiestStored), "infirmnumber", System.Data.DbType.String, vImportSC.infirmnumber);
                currentDatabase.AddInParameter((VoEasiestStored), "icfilecode", System.Data.DbType.String, vImportSC.icfilecode);
                currentDatabase.AddInParameter((VoEasiestStored), "icimportfilename", System.Data.DbType.String, vImportSC.icimportfilename);
                // File date and time are taken from the clock at call time, not from the file.
                currentDatabase.AddInParameter((VoEasiestStored), "icfiledate", System.Data.DbType.String, System.DateTime.Now.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter((VoEasiestStored), "icfiletime", System.Data.DbType.String, System.DateTime.Now.ToString("hh:mm"));
                currentDatabase.AddInParameter((VoEasiestStored), "iccalledfrom", System.Data.DbType.String, ".NET");

                DALDatabase.AddCursor(currentDatabase, VoEasiestStored, "cur_out_resultdetails");
                DALDatabase.AddCursor(currentDatabase, VoEasiestStored, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoEasiestStored, "cur_out_impexpdetails");
                Analyser.AnalyseParameter(VoEasiestStored);
                DALDatabase.ExecuteReader(currentDatabase, VoEasiestStored, vBorrowReader);
                result.Add(DALDatabase.GetResult(currentDatabase, VoEasiestStored));
                // Unlike ImportResponseFile, all three outputs are read back, in the order they
                // were declared.
                result.Add(DALDatabase.GetValue(currentDatabase, VoEasiestStored, "onumberoflines"));
                result.Add(DALDatabase.GetValue(currentDatabase, VoEasiestStored, "onsuccessrecs"));
                result.Add(DALDatabase.GetValue(currentDatabase, VoEasiestStored, "ofiledate"));
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoEasiestStored != null)
                    VoEasiestStored.Dispose();
            }
            return result;
        }

        //FIV collateral pledge/unpledge
        public List<string> ImportPledgeUnpledgeData(ImportParamSC vImportParamSC, BorrowReader vBorrowReader)
        {
            // ImportPledgeUnpledgeData returns [status] only; counters and file date are not read.
            List<string> result = new List<string>();
            DbCommand VoImportHolding = null;
            try
            {

                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                if (vImportParamSC.ImportType.ToString() == nameof(ImportType.ImportPledgeUnPledge))
                {
                    string VsRoleRes = objvalidate.checkRoles("PLEDGEUNPLEDGEIMP", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                VoImportHolding = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdsltransactions.spreadlines");
                DALDatabase.SetResult(currentDatabase, VoImportHolding);
                // ontotalrecords is declared Int32 and ofiledate String here, while
                // ImportTransactions declares Int64 and AnsiString for the same procedure.
                currentDatabase.AddOutParameter((VoImportHolding), "ontotalrecords", System.Data.DbType.Int32, 100);
                currentDatabase.AddOutParameter((VoImportHolding), "onsuccessrecs", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportHolding), "ofiledate", System.Data.DbType.String, 100);

                currentDatabase.AddInParameter((VoImportHolding), "icimportfilename", System.Data.DbType.String, vImportParamSC.icimportfilename);
                currentDatabase.AddInParameter((VoImportHolding), "icmainoption", System.Data.DbType.String, vImportParamSC.icmainoption);
                currentDatabase.AddInParameter((VoImportHolding), "icoption", System.Data.DbType.String, vImportParamSC.icoption);
                // The import date is always today, as day/month/year text, whatever ictrandate
                // holds.
                currentDatabase.AddInParameter((VoImportHolding), "icimportdate", System.Data.DbType.String, System.DateTime.Now.ToString("dd/MM/yyyy"));

                DALDatabase.AddCursor(currentDatabase, VoImportHolding, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoImportHolding, "cur_out_impexpdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportHolding, "cur_out_resultdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportHolding, "cur_out_crtransaction");
                DALDatabase.AddCursor(currentDatabase, VoImportHolding, "cur_out_displaynil");
                DALDatabase.AddCursor(currentDatabase, VoImportHolding, "cur_out_displayfresh");
                
                // No AnalyseParameter call precedes this execution.
                DALDatabase.ExecuteReader(currentDatabase, VoImportHolding, vBorrowReader);
                result.Add(DALDatabase.GetResult(currentDatabase, VoImportHolding));
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportHolding != null)
                    VoImportHolding.Dispose();
            }
            return result;
        }

        //R 3.5 - import dormant account percentage
        public List<string> ImportDormantTransactionsDPF7(ImportParamSC vImportParamSC, BorrowReader vBorrowReader)
        {
            // ImportDormantTransactionsDPF7 result: [status, success count, file date].
            List<string> result = new List<string>();
            DbCommand VoImportHolding = null;
            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                if (vImportParamSC.ImportType.ToString() == nameof(ImportType.ImportDormantTransactionsDPF7))
                {
                    string VsRoleRes = objvalidate.checkRoles("IMPHOLDINGDPF7", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }

                // Uses the response package's readlines procedure with the caller's icfilecode
                // rather than the transactions spreadlines procedure.
                VoImportHolding = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslresponse.sp_readlines");
                DALDatabase.SetResult(currentDatabase, VoImportHolding);
                // Output names and types here, onnumberoflines as Int32 and ofiledate as String,
                // follow the pending-import branches of ImportFile rather than ImportResponseFile.
                currentDatabase.AddOutParameter((VoImportHolding), "onnumberoflines", System.Data.DbType.Int32, 100);
                currentDatabase.AddOutParameter((VoImportHolding), "onsuccessrecs", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportHolding), "ofiledate", System.Data.DbType.String, 100);

                currentDatabase.AddInParameter((VoImportHolding), "infirmnumber", System.Data.DbType.Int32, vImportParamSC.infirmnumber);
                currentDatabase.AddInParameter((VoImportHolding), "icfilecode", System.Data.DbType.String, vImportParamSC.icfilecode);
                currentDatabase.AddInParameter((VoImportHolding), "icimportfilename", System.Data.DbType.String, vImportParamSC.icimportfilename);
                currentDatabase.AddInParameter((VoImportHolding), "icfiledate", System.Data.DbType.String, System.DateTime.Now.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter((VoImportHolding), "icfiletime", System.Data.DbType.String, System.DateTime.Now.ToString("hh:mm"));
                currentDatabase.AddInParameter((VoImportHolding), "iccalledfrom", System.Data.DbType.String, ".NET");

                DALDatabase.AddCursor(currentDatabase, VoImportHolding, "cur_out_resultdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportHolding, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoImportHolding, "cur_out_impexpdetails");
                DALDatabase.ExecuteReader(currentDatabase, VoImportHolding, vBorrowReader);
                result.Add(DALDatabase.GetResult(currentDatabase, VoImportHolding));
                // The line count is not returned; the success count comes second, before the file
                // date.
                result.Add(DALDatabase.GetValue(currentDatabase, VoImportHolding, "onsuccessrecs"));
                result.Add(DALDatabase.GetValue(currentDatabase, VoImportHolding, "ofiledate"));
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportHolding != null)
                    VoImportHolding.Dispose();
            }
            return result;
        }

        //R 5.7 - import demat for valuation on NSDL - h1 file
        public List<string> ImportHoldingValuationDPJ9(ImportParamSC vImportParamSC, BorrowReader vBorrowReader)
        {
            // ImportHoldingValuationDPJ9 result: [status, total records, success count, file
            // date].
            List<string> result = new List<string>();
            DbCommand VoImportHoldingvaluation = null;
            try
            {

                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                if (vImportParamSC.ImportType.ToString() == nameof(ImportType.ImportHoldingValuationDPJ9))
                {
                    string VsRoleRes = objvalidate.checkRoles("IMPHOLDINGDPJ9", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);
                }
                VoImportHoldingvaluation = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdsltransactions.spreadlines");
                DALDatabase.SetResult(currentDatabase, VoImportHoldingvaluation);
                currentDatabase.AddOutParameter((VoImportHoldingvaluation), "ontotalrecords", System.Data.DbType.Int32, 100);
                currentDatabase.AddOutParameter((VoImportHoldingvaluation), "onsuccessrecs", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportHoldingvaluation), "ofiledate", System.Data.DbType.String, 100);
                currentDatabase.AddInParameter((VoImportHoldingvaluation), "icimportfilename", System.Data.DbType.String, vImportParamSC.icimportfilename);
                currentDatabase.AddInParameter((VoImportHoldingvaluation), "icmainoption", System.Data.DbType.String, vImportParamSC.icmainoption);
                currentDatabase.AddInParameter((VoImportHoldingvaluation), "icoption", System.Data.DbType.String, vImportParamSC.icoption);
                // ictrandate is formatted directly as day/month/year text, whereas
                // ImportTransactions and ImportHolding pass it through DALDatabase.GetDate.
                currentDatabase.AddInParameter((VoImportHoldingvaluation), "icimportdate", System.Data.DbType.String, vImportParamSC.ictrandate.ToString("dd/MM/yyyy"));
                DALDatabase.AddCursor(currentDatabase, VoImportHoldingvaluation, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoImportHoldingvaluation, "cur_out_impexpdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportHoldingvaluation, "cur_out_resultdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportHoldingvaluation, "cur_out_crtransaction");
                DALDatabase.AddCursor(currentDatabase, VoImportHoldingvaluation, "cur_out_displaynil");
                DALDatabase.AddCursor(currentDatabase, VoImportHoldingvaluation, "cur_out_displayfresh");
                
                DALDatabase.ExecuteReader(currentDatabase, VoImportHoldingvaluation, vBorrowReader);
                result.Add(DALDatabase.GetResult(currentDatabase, VoImportHoldingvaluation));
                // ontotalrecords is returned here as the second entry, which ImportTransactions
                // never does.
                result.Add(DALDatabase.GetValue(currentDatabase, VoImportHoldingvaluation, "ontotalrecords"));
                result.Add(DALDatabase.GetValue(currentDatabase, VoImportHoldingvaluation, "onsuccessrecs"));
                result.Add(DALDatabase.GetValue(currentDatabase, VoImportHoldingvaluation, "ofiledate"));
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportHoldingvaluation != null)
                    VoImportHoldingvaluation.Dispose();
            }
            return result;
        }

        // R3.0 Advalorem 
        public List<string> ImportBoSetup(ImportParamSC vImportParamSC, BorrowReader vBorrowReader)
        {
            // ImportBoSetup result: [status, line count, success count, file date], checked
            // against the IMPRESPONSEDP59 role when the type matches.
            List<string> result = new List<string>();
            DbCommand VoImportBOSetup = null;
            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                if (vImportParamSC.ImportType.ToString() == nameof(ImportType.ImportBoSetup))
                {
                    string VsRoleRes = objvalidate.checkRoles("IMPRESPONSEDP59", this.CurrUserObj.LoginName);
                    if (VsRoleRes != "OK")
                        DALException.SendMessage(VsRoleRes);

                }
                VoImportBOSetup = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslresponse.sp_readlines");
                DALDatabase.SetResult(currentDatabase, VoImportBOSetup);
                currentDatabase.AddOutParameter((VoImportBOSetup), "onnumberoflines", System.Data.DbType.Int32, 100);
                currentDatabase.AddOutParameter((VoImportBOSetup), "onsuccessrecs", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportBOSetup), "ofiledate", System.Data.DbType.String, 100);

                currentDatabase.AddInParameter((VoImportBOSetup), "infirmnumber", System.Data.DbType.Int32, vImportParamSC.infirmnumber);
                currentDatabase.AddInParameter((VoImportBOSetup), "icfilecode", System.Data.DbType.String, vImportParamSC.icfilecode);
                currentDatabase.AddInParameter((VoImportBOSetup), "icimportfilename", System.Data.DbType.String, vImportParamSC.icimportfilename);
                currentDatabase.AddInParameter((VoImportBOSetup), "icfiledate", System.Data.DbType.String, System.DateTime.Now.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter((VoImportBOSetup), "icfiletime", System.Data.DbType.String, System.DateTime.Now.ToString("hh:mm"));
                currentDatabase.AddInParameter((VoImportBOSetup), "iccalledfrom", System.Data.DbType.String, ".NET");

                // The cursors are registered as record, impexp, result here, the reverse of
                // ImportResponseFile's order for the same procedure.
                DALDatabase.AddCursor(currentDatabase, VoImportBOSetup, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoImportBOSetup, "cur_out_impexpdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportBOSetup, "cur_out_resultdetails");
                DALDatabase.ExecuteReader(currentDatabase, VoImportBOSetup, vBorrowReader);
                result.Add(DALDatabase.GetResult(currentDatabase, VoImportBOSetup));
                result.Add(DALDatabase.GetValue(currentDatabase, VoImportBOSetup, "onnumberoflines"));
                result.Add(DALDatabase.GetValue(currentDatabase, VoImportBOSetup, "onsuccessrecs"));
                result.Add(DALDatabase.GetValue(currentDatabase, VoImportBOSetup, "ofiledate"));
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportBOSetup != null)
                    VoImportBOSetup.Dispose();
            }
            return result;
        }


        // R2.3 import instabo id list

        public List<string> ImportInstaBOIDList(ImportParamSC vImportSC, BorrowReader vBorrowReader)
        {
            // ImportInstaBOIDList result: [status, success count]; no role check is made.
            List<string> result = new List<string>();
            DbCommand VoImportBOSetup = null;
            try
            {
                VoImportBOSetup = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_readlines");
                DALDatabase.SetResult(currentDatabase, VoImportBOSetup);
                currentDatabase.AddOutParameter((VoImportBOSetup), "onumberoflines", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportBOSetup), "onsuccessrecs", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportBOSetup), "ofiledate", System.Data.DbType.AnsiString, 100);

                currentDatabase.AddInParameter((VoImportBOSetup), "infirmnumber", System.Data.DbType.String, vImportSC.infirmnumber);
                currentDatabase.AddInParameter((VoImportBOSetup), "icfilecode", System.Data.DbType.String, vImportSC.icfilecode);
                currentDatabase.AddInParameter((VoImportBOSetup), "icimportfilename", System.Data.DbType.String, vImportSC.icimportfilename);
                // The file date is always DefaultValue.Date, with no DCLOSINGRATEDATE lookup.
                currentDatabase.AddInParameter((VoImportBOSetup), "icfiledate", System.Data.DbType.String, DefaultValue.Date.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter((VoImportBOSetup), "icfiletime", System.Data.DbType.String, System.DateTime.Now.ToString("hh:mm"));
                currentDatabase.AddInParameter((VoImportBOSetup), "iccalledfrom", System.Data.DbType.String, ".NET");

                DALDatabase.AddCursor(currentDatabase, VoImportBOSetup, "cur_out_resultdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportBOSetup, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoImportBOSetup, "cur_out_impexpdetails");
                DALDatabase.ExecuteReader(currentDatabase, VoImportBOSetup, vBorrowReader);
                result.Add(DALDatabase.GetResult(currentDatabase, VoImportBOSetup));
                result.Add(DALDatabase.GetValue(currentDatabase, VoImportBOSetup, "onsuccessrecs"));
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportBOSetup != null)
                    VoImportBOSetup.Dispose();
            }
            return result;
        }

        // R3.0 poor demat
        public List<string> ImportDemat(ImportParamSC vImportSC, BorrowReader vBorrowReader)
        {
            // ImportDemat result: [status, file date]; the status is also written into CRESULT, so
            // the caller's object must be an ImportStatsSC.
            List<string> result = new List<string>();
            DbCommand VoImportWithISIN = null;
            try
            {
                ((ImportStatsSC)vImportSC).FILECODE = "DEMA";
                // Changes the caller's object: FILECODE becomes DEMA and icmainoption becomes
                // Demat, and both stay set after the call. Only icmainoption is sent to the
                // procedure; FILECODE is not a parameter here.
                vImportSC.icmainoption = "Demat";

                // Despite its name, VoImportWithISIN here holds the spreadlines command.
                VoImportWithISIN = currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdsltransactions.spreadlines");
                DALDatabase.SetResult(currentDatabase, VoImportWithISIN);
                currentDatabase.AddOutParameter((VoImportWithISIN), "ontotalrecords", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportWithISIN), "onsuccessrecs", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportWithISIN), "ofiledate", System.Data.DbType.AnsiString, 100);
                currentDatabase.AddInParameter((VoImportWithISIN), "icimportfilename", System.Data.DbType.String, vImportSC.icimportfilename);
                currentDatabase.AddInParameter((VoImportWithISIN), "icmainoption", System.Data.DbType.String, vImportSC.icmainoption);
                currentDatabase.AddInParameter((VoImportWithISIN), "icoption", System.Data.DbType.String, vImportSC.icoption);
                // The import date sent is DefaultValue.Date, not ictrandate.
                currentDatabase.AddInParameter((VoImportWithISIN), "icimportdate", System.Data.DbType.String, DefaultValue.Date.ToString("dd/MM/yyyy"));

                DALDatabase.AddCursor(currentDatabase, VoImportWithISIN, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoImportWithISIN, "cur_out_impexpdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportWithISIN, "cur_out_resultdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportWithISIN, "cur_out_crtransaction");
                DALDatabase.AddCursor(currentDatabase, VoImportWithISIN, "cur_out_displaynil");
                DALDatabase.AddCursor(currentDatabase, VoImportWithISIN, "cur_out_displayfresh");
                Analyser.AnalyseParameter(VoImportWithISIN);
                DALDatabase.ExecuteReader(currentDatabase, VoImportWithISIN, vBorrowReader);
                ((ImportStatsSC)vImportSC).CRESULT = DALDatabase.GetResult(currentDatabase, VoImportWithISIN);
                // Status and CRESULT hold the same text, read from the same finished command.
                result.Add(DALDatabase.GetResult(currentDatabase, VoImportWithISIN));
                result.Add(DALDatabase.GetValue(currentDatabase, VoImportWithISIN, "ofiledate"));
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportWithISIN != null)
                    VoImportWithISIN.Dispose();
            }
            return result;
        }


        // r3.1 Import FIU Transaction
        public List<string> ImportFIUTransaction(ImportParamSC vImportSC, BorrowReader vBorrowReader)
        {
            // ImportFIUTransaction result: [status, file date]; no role check is made.
            List<string> result = new List<string>();
            DbCommand VoImportWithISIN = null;
            try
            {
                // The package name has no dpcdsl schema prefix, so Oracle resolves it against the
                // session's current schema and its synonyms.
                VoImportWithISIN = currentDatabase.GetStoredProcCommand("pk_importfiutransactions.Spreadlines");
                DALDatabase.SetResult(currentDatabase, VoImportWithISIN);
                currentDatabase.AddOutParameter((VoImportWithISIN), "ontotalrecords", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportWithISIN), "onsuccessrecs", System.Data.DbType.Int64, 100);
                currentDatabase.AddOutParameter((VoImportWithISIN), "ofiledate", System.Data.DbType.AnsiString, 100);

                currentDatabase.AddInParameter((VoImportWithISIN), "icimportfilename", System.Data.DbType.String, vImportSC.icimportfilename);
                currentDatabase.AddInParameter((VoImportWithISIN), "icmainoption", System.Data.DbType.String, vImportSC.icmainoption);
                currentDatabase.AddInParameter((VoImportWithISIN), "icoption", System.Data.DbType.String, vImportSC.icoption);
                // The import date is DefaultValue.Date, as in ImportDemat.
                currentDatabase.AddInParameter((VoImportWithISIN), "icimportdate", System.Data.DbType.String, DefaultValue.Date.ToString("dd/MM/yyyy"));

                DALDatabase.AddCursor(currentDatabase, VoImportWithISIN, "cur_out_recorddetails");
                DALDatabase.AddCursor(currentDatabase, VoImportWithISIN, "cur_out_impexpdetails");
                DALDatabase.AddCursor(currentDatabase, VoImportWithISIN, "cur_out_resultdetails");
                // Only four cursor outputs are registered, without displaynil and displayfresh.
                DALDatabase.AddCursor(currentDatabase, VoImportWithISIN, "cur_out_crtransaction");

                DALDatabase.ExecuteReader(currentDatabase, VoImportWithISIN, vBorrowReader);
                result.Add(DALDatabase.GetResult(currentDatabase, VoImportWithISIN));
                result.Add(DALDatabase.GetValue(currentDatabase, VoImportWithISIN, "ofiledate"));
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VoImportWithISIN != null)
                    VoImportWithISIN.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Returns the first table of a query over tblgencat rows whose ncatcd is 28 and
        /// tblcompany's ndpid. The FROM clause lists both tables with no join condition, so the
        /// result holds one row per pairing of a matching category row with a company row.
        /// </summary>
        public DataTable GetImportBillFilecodeData()
        {
            DataSet dataSet = null;
            DbCommand Command = null;
            StringBuilder vSbQuery = null;
            try
            {
                vSbQuery = new StringBuilder();
                // AppendFormat is given no arguments, so the text is used as written; a brace
                // added to it would make AppendFormat throw.
                vSbQuery.AppendFormat(" select tblcompany.ndpid as ndpid,cCatdesc from tblgencat,tblcompany where ncatcd=28");
                Command = currentDatabase.GetSqlStringCommand(vSbQuery.ToString());
                dataSet = currentDatabase.ExecuteDataSet(Command);
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (Command != null)
                    Command.Dispose();
            }
            // Tables[0] is the single result set of the query.
            return dataSet.Tables[0];
        }

        //r3.2 Import Billfiles for comparing with our database
        public DataSet GetImportBillFileData(ImportBillFileParamSC vImportBillFileParamSC)
        {
            // GetImportBillFileData fills one DataSet from two sources, the TelraVio.Import
            // compare data and the first cursor of dpcdsl.pk_billtran.sp_trnbillcompSL, and
            // returns null when the first source reports an error.
            DataSet dataSet = null;
            DbCommand VsSecStored = null;
            string cerror = "";
            string categoryID = "";
            try
            {
                // Maps the lowercase file code to a parenthesised list of transaction codes sent
                // as text in ictrancode. Matching is case-sensitive; codes that share a list, such
                // as cicl and ciov, send identical text; an unknown code leaves categoryID empty.
                switch (vImportBillFileParamSC.cFileCode)
                {
                    case "cicl": categoryID = "( 42 ,47 , 26) "; break;
                    case "ciov": categoryID = "( 42 ,47 , 26) "; break;
                    case "epay": categoryID = "( 23) "; break;
                    case "ofse": categoryID = "( 10 ,11 , 12 ,13 ,14 , 15) "; break;
                    case "onse": categoryID = "(  6 , 7 ,8 , 9) "; break;
                    case "idse": categoryID = "(   16 , 17) "; break;
                    case "nscl": categoryID = "(  18 , 19) "; break;
                    case "remt": categoryID = "(  5 , 39) "; break;
                    case "psor": categoryID = "( 20) "; break;
                    case "psee": categoryID = "( 20) "; break;
                    case "pior": categoryID = "( 22) "; break;
                    case "piee": categoryID = "( 22) "; break;
                    case "unpl": categoryID = "( 21) "; break;
                    default: break;
                }

                // The Import object is given the same connection and fills cerror through ref; the
                // DataSet it returns becomes the container for the second load.
                dataSet = new TelraVio.Import { OraConnection = currentDatabase }.GetDataForCompareFile(vImportBillFileParamSC.nFirmNumber, vImportBillFileParamSC.dFromDate, vImportBillFileParamSC.dToDate, vImportBillFileParamSC.cFileCode, ref cerror, false);
                // The stored procedure runs whatever cerror says, because the error test happens
                // only after both loads.
                VsSecStored = currentDatabase.GetStoredProcCommand("dpcdsl.pk_billtran.sp_trnbillcompSL");
                currentDatabase.AddInParameter((VsSecStored), "infirmnumber", System.Data.DbType.Int64, vImportBillFileParamSC.nFirmNumber);
                currentDatabase.AddInParameter((VsSecStored), "icfromdate", System.Data.DbType.String, vImportBillFileParamSC.dFromDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter((VsSecStored), "ictodate", System.Data.DbType.String, vImportBillFileParamSC.dToDate.ToString("dd/MM/yyyy"));
                // ictrancode receives the list text from the switch, spaces included, or the empty
                // string for an unknown code.
                currentDatabase.AddInParameter((VsSecStored), "ictrancode", System.Data.DbType.String, categoryID);
                currentDatabase.AddInParameter((VsSecStored), "icfilecode", System.Data.DbType.String, vImportBillFileParamSC.cFileCode);
                DALDatabase.AddCursor(currentDatabase, VsSecStored, "cur_out_first_table");
                // Adds the procedure's first cursor to the same DataSet under the table name
                // TblGr5, so the caller gets both sources together.
                currentDatabase.LoadDataSet(VsSecStored, dataSet, "TblGr5");
                // Any cerror whose trimmed text does not start with OK makes the method return
                // null and drops the loaded data; Substring(0, 2) needs at least two characters
                // after trimming.
                if (cerror.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                // Success path: the DataSet with the compare tables plus TblGr5.
                return dataSet;
            }
            catch (Exception excep)
            {
                DALException.SendException(excep);
            }
            finally
            {
                if (VsSecStored != null)
                    VsSecStored.Dispose();
            }
            // Reached only when an exception went to SendException and that call returned; dataSet
            // then holds whatever was assigned before the failure.
            return dataSet;
        }

        /// <summary>
        /// Appends one line, the content followed by a space and the current date and time, to
        /// Temp.log in the folder named by the UploadPath app setting; the setting is joined by
        /// plain concatenation, so it must end with a path separator.
        /// </summary>
        private void GenerateLog(string vContent)
        {
            // The true argument opens the file in append mode, creating it when it does not exist.
            System.IO.StreamWriter swlog = new System.IO.StreamWriter(System.Configuration.ConfigurationManager.AppSettings["UploadPath"] + "Temp.log", true);
            swlog.WriteLine(vContent + " " + DateTime.Now);
            // Close flushes the line to the file and releases it for the next call.
            swlog.Close();
        }
    }
}
