/*
 * Wraps stored procedures in the dpcdsl schema behind small data-access classes for restat
 * verification, instruction scanning, slip reconciliation, status lookups, and unpledge entry,
 * acceptance and verification. Each class is built from the current user object handed to DALBase.
 * Its methods use the inherited currentDatabase to create a stored-procedure command, bind input
 * parameters, and then take one of two paths. Read methods register named cursors with
 * DALDatabase.AddCursor and stream rows into a caller-supplied BorrowReader through
 * DALDatabase.ExecuteReader. Save methods register a result slot with DALDatabase.SetResult, run
 * ExecuteNonQuery and return the string read back by DALDatabase.GetResult, several of them first
 * asking TelraVio.ValidateConnection whether the login holds a named role. Exceptions raised
 * inside the try blocks go to DALException.SendException, and any command that was created is
 * disposed in a finally block.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace DAL.Transactions
{
    /// <summary>
    /// Reads and saves restat verification state for a firm. The read side maps a window type to a
    /// one-letter status flag, and the save side checks a role chosen by the status string before
    /// calling the top-level sp_instverify procedure.
    /// </summary>
    public sealed class RestatVerifyUnverifyDAL : DALBase
    {
        /// <summary>
        /// The user object is handed to DALBase unchanged; later role checks read LoginName through
        /// CurrUserObj.
        /// </summary>
        public RestatVerifyUnverifyDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Fills vBorrowReader from the cur_out_restatdetails cursor; vWindowType only selects the
        /// status flag sent to the procedure.
        /// </summary>
        public void GetRestatVerifyUnverify(int vFirmNumber,BelmeRa.Model.WindowType vWindowType, BorrowReader vBorrowReader)
        {
            // Declared outside the try so the finally block can reach it. It stays null if
            // GetStoredProcCommand throws, which the null check in finally allows for.
            DbCommand currentCommand = null;
            try
            {
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getrestatverify");
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", System.Data.DbType.Int32, vFirmNumber);
                // RestatVerify maps to "V"; every other WindowType value maps to "U", so an
                // unrelated window type still sends "U".
                currentDatabase.AddInParameter(currentCommand, "icstatusflag", System.Data.DbType.String, vWindowType == BelmeRa.Model.WindowType.RestatVerify?"V":"U");
                // The cursor is registered after the in-parameters and just before ExecuteReader,
                // the same order used by every reader in this file.
                DALDatabase.AddCursor(currentDatabase, currentCommand, "cur_out_restatdetails");
                // No fourth argument here, unlike most of the readers below, which pass true.
                DALDatabase.ExecuteReader(currentDatabase, currentCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                // Any exception from building or running the command is handed here; this method
                // itself rethrows nothing.
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
        }

        /// <summary>
        /// Checks the caller's role for vStatus "V" or "UV", then runs dpcdsl.sp_instverify with
        /// the firm, file and checker details and returns the procedure's result string. vStatus is
        /// also forwarded as icoption.
        /// </summary>
        public string SaveRestatVerifyUnverify(int vFirmnumber, BelmeRa.Model.Transactions.RestatVerifyUnverifyParamSC vRestatVerifyUnverifyParamSC, string vStatus)
        {
            DbCommand currentCommand = null;
            // Starts as null, whereas the other save methods start from string.Empty, so if the
            // catch block completes this method returns null.
            string vResult = null;
            try
            {
                // The role checker is given this DAL's currentDatabase as its OraConnection before
                // any check runs.
                TelraVio.ValidateConnection coa = new TelraVio.ValidateConnection();
                coa.OraConnection = currentDatabase;
                // The comparison is ordinal and case-sensitive: "V" and "UV" trigger checks, while
                // "v", "U", null or any other value run no role check and go straight to the save.
                if (vStatus == "V")
                {
                    // Only the exact reply "OK" counts as permission; any other text returned by
                    // checkRoles is passed on to DALException.SendMessage.
                    string roles = coa.checkRoles("CDSLVERIFYRESTAT", CurrUserObj.LoginName, 0);
                    if (roles != "OK")
                        DALException.SendMessage(roles);
                }
                else if (vStatus == "UV")
                {
                    string roles1 = coa.checkRoles("CDSLUNVERIFYRESTAT", CurrUserObj.LoginName, 0);
                    if (roles1 != "OK")
                        DALException.SendMessage(roles1);
                }
                // Built after the role checks, so if checkRoles throws, control reaches the catch
                // with currentCommand still null.
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_instverify");
                // The result slot is registered right after the command is created and before the
                // in-parameters; GetResult reads the same slot after execution.
                DALDatabase.SetResult(currentDatabase, currentCommand);
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", System.Data.DbType.Int32, vFirmnumber);
                // icuact is sent as a single space, not a value from the caller.
                currentDatabase.AddInParameter(currentCommand, "icuact", System.Data.DbType.String, " ");
                currentDatabase.AddInParameter(currentCommand, "infiletype", System.Data.DbType.Int32, vRestatVerifyUnverifyParamSC.FileType);
                // The same vStatus string that picked the role check is also the option value the
                // procedure receives.
                currentDatabase.AddInParameter(currentCommand, "icoption", System.Data.DbType.String, vStatus);
                // Checker, rechecker, dormant checker, file name and directory come straight from
                // the parameter object, with no null or empty handling here.
                currentDatabase.AddInParameter(currentCommand, "icchecker", System.Data.DbType.String, vRestatVerifyUnverifyParamSC.Checker);
                currentDatabase.AddInParameter(currentCommand, "icrechecker", System.Data.DbType.String, vRestatVerifyUnverifyParamSC.Rechecker);
                currentDatabase.AddInParameter(currentCommand, "icdormantchecker", System.Data.DbType.String, vRestatVerifyUnverifyParamSC.DormantChecker);
                currentDatabase.AddInParameter(currentCommand, "icfilename", System.Data.DbType.String, vRestatVerifyUnverifyParamSC.FileName);
                currentDatabase.AddInParameter(currentCommand, "icfiledirectory", System.Data.DbType.String, vRestatVerifyUnverifyParamSC.FileDirectory);
                // The row count returned by ExecuteNonQuery is ignored; the outcome is taken from
                // the result slot instead.
                currentDatabase.ExecuteNonQuery(currentCommand);
                vResult = DALDatabase.GetResult(currentDatabase, currentCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
            // Returns the procedure's result string, or null when the catch block handled an
            // exception.
            return vResult;
        }
    }
    /// <summary>
    /// Reads instruction-form details for scanning and records scanned instruction files or their
    /// zip batches. Both writes require the CDSLOTHERSSCANINST role.
    /// </summary>
    public sealed class ScanInstructionDAL : DALBase
    {
        public ScanInstructionDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Streams cur_out_inst_details for one firm, file type, scan flag and issue date into
        /// vBorrowReader.
        /// </summary>
        public void GetScanInstructionDetails(BelmeRa.Model.Transactions.ScanInstructionParam vScanInstructionParam, BorrowReader vBorrowReader)
        {
            DbCommand currentCommand = null;
            try
            {
                // A member of pk_executequerytransactions, the same package the DR status reader
                // uses.
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getinstformdetails");
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", System.Data.DbType.Int32, vScanInstructionParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(currentCommand, "infiletype", System.Data.DbType.Int32, vScanInstructionParam.NFILETYPE);
                currentDatabase.AddInParameter(currentCommand, "icscan", System.Data.DbType.String, vScanInstructionParam.CSCAN);
                // The issue date is sent as text in day/month/year order, with two-digit day and
                // month and a four-digit year. In .NET, the '/' in a custom format string is
                // replaced by the current culture's date separator.
                currentDatabase.AddInParameter(currentCommand, "icdateofissue", System.Data.DbType.String, vScanInstructionParam.DDATEOFISSUE.ToString("dd/MM/yyyy"));
                DALDatabase.AddCursor(currentDatabase, currentCommand, "cur_out_inst_details");
                DALDatabase.ExecuteReader(currentDatabase, currentCommand, vBorrowReader,true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
        }

        public string SaveScanInstructionDetails(int vNFIRMNUMBER,string vFileName)
        {
            // string.Empty is what comes back when the catch block handles an exception.
            string vResult = string.Empty;
            DbCommand currentCommand = null;
            try
            {
                TelraVio.ValidateConnection coa = new TelraVio.ValidateConnection();
                coa.OraConnection = currentDatabase;
                // Runs inside the try, so an exception from the role check is routed to
                // SendException and no command is built.
                string roles = coa.checkRoles("CDSLOTHERSSCANINST", CurrUserObj.LoginName, 0);
                if (roles != "OK")
                    DALException.SendMessage(roles);  
                // Only the firm number and the instruction file name are sent; no file type or
                // date is involved in this save.
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_scansignatures.sp_scaninstructions");
                DALDatabase.SetResult(currentDatabase, currentCommand);
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", System.Data.DbType.Int32, vNFIRMNUMBER);
                currentDatabase.AddInParameter(currentCommand, "icinstfile",System.Data.DbType.String,vFileName);
                currentDatabase.ExecuteNonQuery(currentCommand);
                vResult = DALDatabase.GetResult(currentDatabase, currentCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
            return vResult;
        }

        /// <summary>
        /// Updates zip-import details for a firm, keyed by instruction date (passed as
        /// caller-formatted text), import file name and batch number.
        /// </summary>
        public string UpdateScanInstructionZip(int vNFIRMNUMBER, string vFileName,string vInstDate,long vbatchno)
        {
            string vResult = string.Empty;
            DbCommand currentCommand = null;
            try
            {
                TelraVio.ValidateConnection coa = new TelraVio.ValidateConnection();
                coa.OraConnection = currentDatabase;
                string roles = coa.checkRoles("CDSLOTHERSSCANINST", CurrUserObj.LoginName, 0);
                if (roles != "OK")
                    DALException.SendMessage(roles);  
                // Lives in pk_exportcdsldata, not in the pk_scansignatures package used by the
                // save above.
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_exportcdsldata.sp_updatezipinst");
                DALDatabase.SetResult(currentDatabase, currentCommand);
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", System.Data.DbType.Int32, vNFIRMNUMBER);
                // vInstDate is passed through unchanged, so its format is set by the caller,
                // unlike the readers that format DateTime values here.
                currentDatabase.AddInParameter(currentCommand, "icinstdate", System.Data.DbType.String, vInstDate);
                currentDatabase.AddInParameter(currentCommand, "icimportfilename", System.Data.DbType.String, vFileName);
                // The long batch number is bound as Int64, so its full range is kept.
                currentDatabase.AddInParameter(currentCommand, "inbacthno", System.Data.DbType.Int64, vbatchno);
                currentDatabase.ExecuteNonQuery(currentCommand);
                vResult = DALDatabase.GetResult(currentDatabase, currentCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
            return vResult;
        }
    }
    /// <summary>
    /// Lists instruction slips for reconciliation, shows per-slip detail rows, saves reconciliation
    /// uploads and runs a spreadsheet export. None of these methods performs a role check.
    /// </summary>
    public sealed class SlipReconciliationDAL : DALBase
    {
        public SlipReconciliationDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Filters slips by firm, option, date range, POA, branch, received mode and reconciliation
        /// status, and streams cur_out_instslips into vBorrowReader.
        /// </summary>
        public void GetSlipReconciliation(BelmeRa.Model.Transactions.SlipReconciliationSC vSlipReconciliationSC, BorrowReader vBorrowReader)
        {
            DbCommand currentCommand = null;
            try
            {
                // ExportToExcelForSlipReco calls sp_instslipsexcel in the same package with the
                // same eight filters.
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_slipreco.sp_instslipsnew");
                currentDatabase.AddInParameter(currentCommand, "INFIRMNUMBER", System.Data.DbType.Int32, vSlipReconciliationSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(currentCommand, "ICOPTION", System.Data.DbType.String, vSlipReconciliationSC.ICOPTION);
                // Both dates are converted with dd/MM/yyyy; the export method repeats the same
                // conversion, so both calls receive identically formatted ranges.
                currentDatabase.AddInParameter(currentCommand, "ICFROMDATE", System.Data.DbType.String, vSlipReconciliationSC.ICFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(currentCommand, "ICTODATE", System.Data.DbType.String, vSlipReconciliationSC.ICTODATE.ToString("dd/MM/yyyy"));
                // ICPOA feeds CPOA, and ICRECEIVEDMODE and ICSTATUS feed ICMODE and ICRECOSTATUS,
                // so property names and parameter names do not line up one-to-one.
                currentDatabase.AddInParameter(currentCommand, "CPOA", System.Data.DbType.String, vSlipReconciliationSC.ICPOA);
                currentDatabase.AddInParameter(currentCommand, "CBRANCHCODE", System.Data.DbType.String, vSlipReconciliationSC.CBRANCHCODE);
                currentDatabase.AddInParameter(currentCommand, "ICMODE", System.Data.DbType.String, vSlipReconciliationSC.ICRECEIVEDMODE);
                currentDatabase.AddInParameter(currentCommand, "ICRECOSTATUS", System.Data.DbType.String, vSlipReconciliationSC.ICSTATUS);
                DALDatabase.AddCursor(currentDatabase, currentCommand, "cur_out_instslips");
                DALDatabase.ExecuteReader(currentDatabase, currentCommand, vBorrowReader,true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
        }

        /// <summary>
        /// Fetches detail rows for the slip grid. Unlike GetSlipReconciliation, the from and to
        /// dates are bound exactly as the SC supplies them, with no formatting here.
        /// </summary>
        public void GetSlipGridDetails(BelmeRa.Model.Transactions.SlipDetailsSC vSlipDetailsSC, BorrowReader vBorrowReader)
        {
            DbCommand currentCommand = null;
            try
            {
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_slipreco.sp_slipdetails");
                // These parameter names differ from the list procedure's, for example NFIRMNUMBER
                // rather than INFIRMNUMBER.
                currentDatabase.AddInParameter(currentCommand, "NFIRMNUMBER", System.Data.DbType.Int32,vSlipDetailsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(currentCommand, "ICHELPOPTION", System.Data.DbType.String,vSlipDetailsSC.ICHELPOPTION);
                currentDatabase.AddInParameter(currentCommand, "ICFROMDATE", System.Data.DbType.String,vSlipDetailsSC.ICFROMDATE);
                currentDatabase.AddInParameter(currentCommand, "ICTODATE", System.Data.DbType.String,vSlipDetailsSC.ICTODATE);
                currentDatabase.AddInParameter(currentCommand, "IRECOSTATUS", System.Data.DbType.String,vSlipDetailsSC.IRECOSTATUS);
                currentDatabase.AddInParameter(currentCommand, "ISLIPNO", System.Data.DbType.String,vSlipDetailsSC.ISLIPNO);
                currentDatabase.AddInParameter(currentCommand, "ICCLIENTBOID", System.Data.DbType.String,vSlipDetailsSC.ICCLIENTBOID);
                currentDatabase.AddInParameter(currentCommand, "ICSLIPNO", System.Data.DbType.String,vSlipDetailsSC.ICSLIPNO);
                currentDatabase.AddInParameter(currentCommand, "ICALLEDFROM", System.Data.DbType.String, vSlipDetailsSC.ICALLEDFROM);
                DALDatabase.AddCursor(currentDatabase, currentCommand, "cslipdetails out pk_slipreco.cslipdetails");
                DALDatabase.ExecuteReader(currentDatabase, currentCommand, vBorrowReader,true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
        }

        /// <summary>
        /// Saves reconciliation data described by an action code, file name and file directory; no
        /// firm number or role check is involved.
        /// </summary>
        public string SaveSlipReco(string vICUACT, string vICFILENAME, string vICFILEDIR)
        {
            DbCommand currentCommand = null;
            string vResult = string.Empty;
            try
            {
                // A top-level dpcdsl procedure rather than a pk_slipreco member.
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_allslipreco");
                DALDatabase.SetResult(currentDatabase, currentCommand);
                currentDatabase.AddInParameter(currentCommand, "ICUACT", System.Data.DbType.String, vICUACT);
                currentDatabase.AddInParameter(currentCommand, "ICFILENAME", System.Data.DbType.String, vICFILENAME);
                currentDatabase.AddInParameter(currentCommand, "ICFILEDIRECTORY", System.Data.DbType.String, vICFILEDIR);
                currentDatabase.ExecuteNonQuery(currentCommand);
                vResult = DALDatabase.GetResult(currentDatabase, currentCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
            return vResult;
        }

        /// <summary>
        /// Runs the export procedure with the list filters plus an export file name. No cursor or
        /// result slot is registered, so nothing is read back, and a failure shows only through the
        /// catch block.
        /// </summary>
        public void ExportToExcelForSlipReco(BelmeRa.Model.Transactions.SlipReconciliationSC vSlipReconciliationSC, string vCEXPORTFILENAME)
        {
            DbCommand currentCommand = null;
            try
            {
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_slipreco.sp_instslipsexcel");
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", System.Data.DbType.Int32, vSlipReconciliationSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(currentCommand, "icoption", System.Data.DbType.String, vSlipReconciliationSC.ICOPTION);
                currentDatabase.AddInParameter(currentCommand, "icfromdate", System.Data.DbType.String, vSlipReconciliationSC.ICFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(currentCommand, "ictodate", System.Data.DbType.String, vSlipReconciliationSC.ICTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(currentCommand, "icpoa", System.Data.DbType.String, vSlipReconciliationSC.ICPOA);
                currentDatabase.AddInParameter(currentCommand, "icbranch", System.Data.DbType.String, vSlipReconciliationSC.CBRANCHCODE);
                currentDatabase.AddInParameter(currentCommand, "icmode", System.Data.DbType.String, vSlipReconciliationSC.ICRECEIVEDMODE);
                currentDatabase.AddInParameter(currentCommand, "icrecostatus", System.Data.DbType.String, vSlipReconciliationSC.ICSTATUS);
                // The only parameter beyond the list filters; the lower-case names otherwise
                // mirror GetSlipReconciliation's filters one for one.
                currentDatabase.AddInParameter(currentCommand, "icexportfilename", System.Data.DbType.String, vCEXPORTFILENAME);
                currentDatabase.ExecuteNonQuery(currentCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
        }
    }
    /// <summary>
    /// Reads DR status rows, combining filters from the SC with identity values from the logged-in
    /// user.
    /// </summary>
    public sealed class StatusFormDAL : DALBase
    {
        public StatusFormDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Streams cur_out_drstatus for the firm, option, print transaction number and date range,
        /// scoped by the user's financial year, login name and branch-login flag.
        /// </summary>
        public void GetDrStatusDetails(BelmeRa.Model.Transactions.StatusFormSC vStatusFormSC, BorrowReader vBorrowReader)
        {
            DbCommand currentCommand = null;
            try
            {
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getdrstatus");
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", System.Data.DbType.Int32, vStatusFormSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(currentCommand, "icoption", System.Data.DbType.String, vStatusFormSC.COPTION);
                currentDatabase.AddInParameter(currentCommand, "icprinttranno", System.Data.DbType.String, vStatusFormSC.CPRINTTRANNO);
                currentDatabase.AddInParameter(currentCommand, "idfromdate", System.Data.DbType.String, vStatusFormSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(currentCommand, "idtodate", System.Data.DbType.String, vStatusFormSC.DTODATE.ToString("dd/MM/yyyy"));
                // These three values come from CurrUserObj rather than vStatusFormSC, so a caller
                // cannot change the financial year, user or branch scope through the SC.
                currentDatabase.AddInParameter(currentCommand, "icfinancialyear", System.Data.DbType.String, CurrUserObj.CFINANCIALYEAR);
                currentDatabase.AddInParameter(currentCommand, "icuser", System.Data.DbType.String, CurrUserObj.LoginName);
                currentDatabase.AddInParameter(currentCommand, "icbranchlogin", System.Data.DbType.String, CurrUserObj.IsBranchLogin);
                DALDatabase.AddCursor(currentDatabase, currentCommand, "cur_out_drstatus");
                DALDatabase.ExecuteReader(currentDatabase, currentCommand, vBorrowReader,true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
        }
    }
    /// <summary>
    /// Loads and saves unpledge accept/reject data, using the same pk_pledge reader as UnPledgeDAL
    /// together with its own accept procedure.
    /// </summary>
    public sealed class UnPledgeAcceptRejectDAL : DALBase
    {
        public UnPledgeAcceptRejectDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Same procedure and four cursors as UnPledgeDAL.GetUnPledgeDetails; the only difference
        /// is that ExecuteReader gets no true argument here.
        /// </summary>
        public void GetUnPledgeAcceptRejectDetails(BelmeRa.Model.Transactions.UnPledgeParam vUnPledgeParam, BorrowReader vBorrowReader)
        {
            DbCommand currentCommand = null;
            try
            {
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_pledge.Spunpledgewpf");
                // Firm number and sequence number are bound as Int64 here, while most other
                // classes in this file bind the firm as Int32.
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", System.Data.DbType.Int64, vUnPledgeParam.NFirmNumber);
                currentDatabase.AddInParameter(currentCommand, "icoption", System.Data.DbType.String, vUnPledgeParam.ICoption);
                currentDatabase.AddInParameter(currentCommand, "Insequenceno", System.Data.DbType.Int64, vUnPledgeParam.NSequenceNo);
                currentDatabase.AddInParameter(currentCommand, "Icclientboid", System.Data.DbType.String, vUnPledgeParam.CClientBoid);
                // Four cursors are registered in a fixed order: pledge details, pledge type,
                // pledge subtype and the add-unpledge list.
                DALDatabase.AddCursor(currentDatabase, currentCommand, "Cpledgedetails");
                DALDatabase.AddCursor(currentDatabase, currentCommand, "CpledgeType");
                DALDatabase.AddCursor(currentDatabase, currentCommand, "CpledgesubType");
                DALDatabase.AddCursor(currentDatabase, currentCommand, "cur_out_addunpledge");
                DALDatabase.ExecuteReader(currentDatabase, currentCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
        }

        /// <summary>
        /// Sends the accept/reject action code and file name to Pk_pledge.spunpledgeaccept and
        /// returns its result string.
        /// </summary>
        public string SaveUnPledgeAcceptRejectDetails(BelmeRa.Model.Transactions.UnPledgeParam vUnPledgeParam,string vUact)
        {
            DbCommand currentCommand = null;
            string vResult = string.Empty;
            try
            {
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_pledge.spunpledgeaccept");
                DALDatabase.SetResult(currentDatabase, currentCommand);
                currentDatabase.AddInParameter(currentCommand, "icuact", System.Data.DbType.String, vUact);
                currentDatabase.AddInParameter(currentCommand, "Icfilename", System.Data.DbType.String, vUnPledgeParam.CFilename);
                // The file directory is fixed to a single space; only the file name from
                // vUnPledgeParam is forwarded.
                currentDatabase.AddInParameter(currentCommand, "Icfiledirectory", System.Data.DbType.String, " ");
                currentDatabase.ExecuteNonQuery(currentCommand);
                vResult = DALDatabase.GetResult(currentDatabase, currentCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
            return vResult;
        }
    }
    /// <summary>
    /// Reads unpledge details and saves unpledge entries; UnPledgeEditDAL reuses both methods.
    /// </summary>
    public sealed class UnPledgeDAL : DALBase
    {
        public UnPledgeDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Same procedure and cursors as the accept/reject reader, but this one passes true to
        /// ExecuteReader.
        /// </summary>
        public void GetUnPledgeDetails(BelmeRa.Model.Transactions.UnPledgeParam vUnPledgeParam, BorrowReader vBorrowReader)
        {
            DbCommand currentCommand = null;
            try
            {
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_pledge.Spunpledgewpf");
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", System.Data.DbType.Int64, vUnPledgeParam.NFirmNumber);
                currentDatabase.AddInParameter(currentCommand, "icoption", System.Data.DbType.String, vUnPledgeParam.ICoption);
                currentDatabase.AddInParameter(currentCommand, "Insequenceno", System.Data.DbType.Int64, vUnPledgeParam.NSequenceNo);
                currentDatabase.AddInParameter(currentCommand, "Icclientboid", System.Data.DbType.String, vUnPledgeParam.CClientBoid);
                DALDatabase.AddCursor(currentDatabase, currentCommand, "Cpledgedetails");
                DALDatabase.AddCursor(currentDatabase, currentCommand, "CpledgeType");
                DALDatabase.AddCursor(currentDatabase, currentCommand, "CpledgesubType");
                DALDatabase.AddCursor(currentDatabase, currentCommand, "cur_out_addunpledge");
                DALDatabase.ExecuteReader(currentDatabase, currentCommand, vBorrowReader,true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
        }
        /// <summary>
        /// Saves through Pk_Pledge.spunpledgedetailswpf with the action code and file name; this is
        /// also the save path used for edits.
        /// </summary>
        public string SaveUnPledgeDetails(BelmeRa.Model.Transactions.UnPledgeParam vUnPledgeParam, string vUact)
        {
            DbCommand currentCommand = null;
            string vResult = string.Empty;
            try
            {
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_Pledge.spunpledgedetailswpf");
                DALDatabase.SetResult(currentDatabase, currentCommand);
                currentDatabase.AddInParameter(currentCommand, "icuact", System.Data.DbType.String, vUact);
                currentDatabase.AddInParameter(currentCommand, "Icfilename", System.Data.DbType.String, vUnPledgeParam.CFilename);
                currentDatabase.AddInParameter(currentCommand, "Icfiledirectory", System.Data.DbType.String, " ");
                currentDatabase.ExecuteNonQuery(currentCommand);
                vResult = DALDatabase.GetResult(currentDatabase, currentCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
            return vResult;
        }
    }
    /// <summary>
    /// Edit screens go through UnPledgeDAL for both reading and saving, so any change to
    /// UnPledgeDAL's procedures or parameters also changes edit behaviour.
    /// </summary>
    public sealed class UnPledgeEditDAL : DALBase
    {
        public UnPledgeEditDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
    }
        public void GetUnPledgeEditDetails(BelmeRa.Model.Transactions.UnPledgeParam vUnPledgeParam, BorrowReader vBorrowReader)
        {
            DbCommand currentCommand = null;
            try
            {
                // A fresh UnPledgeDAL built with the same user object does the work. Its own catch
                // block handles failures first, so this outer catch sees only what escapes that
                // inner handling.
                new UnPledgeDAL(CurrUserObj).GetUnPledgeDetails(vUnPledgeParam, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
        }
        public string SaveUnPledgeEditDetails(BelmeRa.Model.Transactions.UnPledgeParam vUnPledgeParam, string vUact)
        {
            DbCommand currentCommand = null;
            string vResult = string.Empty;
            try
            {
                // Returns whatever UnPledgeDAL.SaveUnPledgeDetails returns, including its empty
                // string after a handled failure.
                vResult = new UnPledgeDAL(CurrUserObj).SaveUnPledgeDetails(vUnPledgeParam, vUact);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
            return vResult;
        }
    }
    /// <summary>
    /// Reads and saves verification or unverification of unpledge, accept/reject, external
    /// unpledgor and external confiscate entries. When reading, the procedure is picked by the
    /// WindowType enum; when saving, the role is picked by a window-type name string.
    /// </summary>
    public sealed class UnPledgeVerifyUnVerifyDAL : DALBase
    {
        public UnPledgeVerifyUnVerifyDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj): base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Chooses a pk_pledge procedure from the window type, binds firm and transaction date,
        /// adds one window-type-dependent option parameter for some types, and streams the
        /// cpledgedetails cursor.
        /// </summary>
        public void GetUnPledgeVerifyUnVerifyDetails(BelmeRa.Model.Transactions.UnPledgeVerifyUnVerifySC vUnPledgeVerifyUnVerifySC, BorrowReader vBorrowReader)
        {  
            DbCommand currentCommand = null;
            try
            {
                // Seven window types map to named procedures; for example,
                // TransactionsExternalConfiscateAcceptRejectUnverify selects
                // spunverifyconfiscateextrev.
                switch (vUnPledgeVerifyUnVerifySC.WindowType)
                {
                    case BelmeRa.Model.WindowType.TransactionsUnPledgeVerify:
                        currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.SPVERIFYUNPLEDGE");
                        break;
                    case BelmeRa.Model.WindowType.TransactionsUnPledgeAcceptRejectVerify:
                        currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spverifyunpledgeaccept");
                        break;
                    case BelmeRa.Model.WindowType.TransactionsUnPledgeAcceptRejectUnverify:
                        currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spunverifyunpledgeaccept");
                        break;
                    case BelmeRa.Model.WindowType.TransactionsExternalUnPledgorAcceptRejectVerify:
                        currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spverifyunpledgeextaccept");
                        break;
                    case BelmeRa.Model.WindowType.TransactionsExternalUnPledgorAcceptRejectUnverify:
                        currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spunverifyunpledgeextaccept");
                        break;
                    case BelmeRa.Model.WindowType.TransactionsExternalConfiscateAcceptRejectVerify:
                        currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spverifyconfiscateextaccept");
                        break;
                    case BelmeRa.Model.WindowType.TransactionsExternalConfiscateAcceptRejectUnverify:
                        currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spunverifyconfiscateextrev");
                        break;
                    default:
                        // Any window type not listed above falls back to SPUNVERIFYUNPLEDGE.
                        currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.SPUNVERIFYUNPLEDGE");
                        break;
                }
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", System.Data.DbType.Int32, vUnPledgeVerifyUnVerifySC.NFIRMNUMBER);
                // The transaction date goes as day/month/year text, the same pattern used
                // elsewhere in this file.
                currentDatabase.AddInParameter(currentCommand, "idate", System.Data.DbType.String, vUnPledgeVerifyUnVerifySC.TransactionDate.ToString("dd/MM/yyyy"));
                // Only TransactionsUnPledgeVerify and three external types get an extra parameter
                // carrying CWindowType. The accept/reject verify and unverify types, external
                // confiscate unverify and the default case are called with firm number and date
                // alone.
                if (vUnPledgeVerifyUnVerifySC.WindowType == BelmeRa.Model.WindowType.TransactionsUnPledgeVerify)
                {
                    currentDatabase.AddInParameter(currentCommand, "Icoption,", System.Data.DbType.String, vUnPledgeVerifyUnVerifySC.CWindowType);
                }
                else if (vUnPledgeVerifyUnVerifySC.WindowType == BelmeRa.Model.WindowType.TransactionsExternalUnPledgorAcceptRejectVerify || vUnPledgeVerifyUnVerifySC.WindowType == BelmeRa.Model.WindowType.TransactionsExternalUnPledgorAcceptRejectUnverify ||
                        vUnPledgeVerifyUnVerifySC.WindowType == BelmeRa.Model.WindowType.TransactionsExternalConfiscateAcceptRejectVerify)
                {
                    // The same CWindowType value as above, sent under a different parameter name
                    // for the three external procedures.
                    currentDatabase.AddInParameter(currentCommand, "lcunpledgear,", System.Data.DbType.String, vUnPledgeVerifyUnVerifySC.CWindowType);
                }
                // A single cursor is registered, whichever procedure was chosen.
                DALDatabase.AddCursor(currentDatabase, currentCommand, "cpledgedetails");
                DALDatabase.ExecuteReader(currentDatabase, currentCommand, vBorrowReader,true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
        }

        /// <summary>
        /// Checks a role picked by the window-type name, then records the action through
        /// dpcdsl.SP_instverify and returns its result string.
        /// </summary>
        public string SaveUnPledgeVerifyUnVerifyDetails(BelmeRa.Model.Transactions.UnPledgeVerifyUnVerifyParam vUnPledgeVerifyUnVerifyParam, string vUact)
        {
            // The role checks sit before the try block, so an exception thrown while checking is
            // not passed to DALException.SendException by this method.
            TelraVio.ValidateConnection coa = new TelraVio.ValidateConnection();
            coa.OraConnection = currentDatabase;
            // Matching is by exact, case-sensitive string against eight names. A name outside
            // these eight runs no role check, and the save still proceeds.
            if (vUnPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsUnPledgeVerify")
            {
                string roles = coa.checkRoles("CDSLUNPLEDGEVERIFY", CurrUserObj.LoginName, 0);
                if (roles != "OK")
                    DALException.SendMessage(roles);
            }
            else if (vUnPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsUnPledgeUnVerify")
            {
                string roles1 = coa.checkRoles("CDSLUNPLEDGEUNVERIFY", CurrUserObj.LoginName, 0);
                if (roles1 != "OK")
                    DALException.SendMessage(roles1);
            }
            else if (vUnPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsUnPledgeAcceptRejectVerify")
            {
                string roles2 = coa.checkRoles("CDSLUNPLEDGEARVERIFY", CurrUserObj.LoginName, 0);
                if (roles2 != "OK")
                    DALException.SendMessage(roles2);
            }
            else if (vUnPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsUnPledgeAcceptRejectUnverify")
            {
                string roles3 = coa.checkRoles("CDSLUNPLEDGEARUNVERIFY", CurrUserObj.LoginName, 0);
                if (roles3 != "OK")
                    DALException.SendMessage(roles3);    
            }
            else if (vUnPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsExternalUnPledgorAcceptRejectVerify")
            {
                string roles6 = coa.checkRoles("CDSLEXTUNPLEDGEARVERIFY", CurrUserObj.LoginName, 0);
                if (roles6 != "OK")
                    DALException.SendMessage(roles6);
            }
            else if (vUnPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsExternalUnPledgorAcceptRejectUnverify")
            {
                string roles7 = coa.checkRoles("CDSLEXTUNPLEDGEARUNVERIFY", CurrUserObj.LoginName, 0);
                if (roles7 != "OK")
                    DALException.SendMessage(roles7);
            }
            else if (vUnPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsExternalConfiscateAcceptRejectVerify")
            {
                string roles8 = coa.checkRoles("CDSLEXTCONFISCATEVERIFY", CurrUserObj.LoginName, 0);
                if (roles8 != "OK")
                    DALException.SendMessage(roles8);
            }
            else if (vUnPledgeVerifyUnVerifyParam.WindowTypeString == "TransactionsExternalConfiscateAcceptRejectUnverify")
            {
                string roles9 = coa.checkRoles("CDSLEXTCONFISCATEUNVERIFY", CurrUserObj.LoginName, 0);
                if (roles9 != "OK")
                    DALException.SendMessage(roles9);
            }
            // Command setup starts only after the role branches have run.
            DbCommand currentCommand = null;
            string vResult = string.Empty;
            try
            {
                // Same top-level instverify procedure as RestatVerifyUnverifyDAL, with rechecker,
                // dormant checker and directory fixed to a single space.
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_instverify");
                DALDatabase.SetResult(currentDatabase, currentCommand);
                currentDatabase.AddInParameter(currentCommand, "infirmnumber,", System.Data.DbType.Int32, vUnPledgeVerifyUnVerifyParam.FirmNumber);
                currentDatabase.AddInParameter(currentCommand, "Icuact,", System.Data.DbType.String, vUact);
                currentDatabase.AddInParameter(currentCommand, "Infiletype,", System.Data.DbType.Int32, vUnPledgeVerifyUnVerifyParam.FileType);
                // The WindowType property of the param object, not the WindowTypeString used for
                // the role checks, is sent as the option value.
                currentDatabase.AddInParameter(currentCommand, "Icoption", System.Data.DbType.String, vUnPledgeVerifyUnVerifyParam.WindowType);
                currentDatabase.AddInParameter(currentCommand, "Icchecker", System.Data.DbType.String, vUnPledgeVerifyUnVerifyParam.Checker);
                currentDatabase.AddInParameter(currentCommand, "Icrechecker", System.Data.DbType.String, " ");
                currentDatabase.AddInParameter(currentCommand, "Icdormantchecker", System.Data.DbType.String, " ");
                currentDatabase.AddInParameter(currentCommand, "Icfilename", System.Data.DbType.String, vUnPledgeVerifyUnVerifyParam.FileName);
                currentDatabase.AddInParameter(currentCommand, "Icfiledirectory", System.Data.DbType.String, " ");
                currentDatabase.ExecuteNonQuery(currentCommand);
                // The procedure's result string, or string.Empty when the catch block handled an
                // exception.
                vResult = DALDatabase.GetResult(currentDatabase, currentCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
            return vResult;
        }
    }
}
