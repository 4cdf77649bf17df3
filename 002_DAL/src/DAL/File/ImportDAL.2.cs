/*
 * Runs file imports into the database for a set of import kinds. For each kind it picks a stored
 * procedure, binds the caller's parameter object to its in, out and cursor parameters, and
 * executes it through DALDatabase with the caller's BorrowReader. Most import methods first ask
 * TelraVio.ValidateConnection.checkRoles about the current login and pass any answer other than OK
 * to DALException.SendMessage; they then build one command, run it, and collect the result text
 * and chosen out values into a list of strings. ImportFile, ImportAllFiles, ImportTransactions and
 * ImportHolding can then run a second LD or CCM procedure, depending on the first result and on
 * flags on the parameter object. Several methods write file codes, options or result text back
 * onto the parameter object they receive. A few helpers run plain SQL for the import log, a
 * certificate file name, a client count and bill comparison data.
 */
namespace DAL.File
{
    using BelmeRa.Model.Import;
    using BelmeRa.Model;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Configuration;
    using System.Data.Common;
    using System.Data.OleDb;
    // The import kind (ImportParamSC.ImportType) is a WindowType.
    using ImportType = BelmeRa.Model.WindowType;
  /// <summary>
  /// Import class for Import Data Access Layer. This class is inherited 
  /// from DALBase class. This class implements the import of various files
  /// to the database using Stored Procedures.
  /// </summary>
  public sealed class ImportDAL : DALBase
  {
    /// <summary>
    /// Constructor of ImportDAL. 
    /// </summary>
    /// <param name="vCurrUserObj"></param>
    public ImportDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        : base(vCurrUserObj)
    {
    }
    /// <summary>
    /// getting Reason for Instruction Transfer
    /// </summary>
     /// <param name="vInstructionsSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public string GetInstTranReasonCode(BelmeRa.Model.Transactions.InstructionsSC vInstructionsSC, BorrowReader vBorrowReader)
    {
      // dbCommand starts as null so the finally block can tell whether a command was created
      // before a failure. Every method in this class follows this pattern.
      DbCommand dbCommand = null;
      string vTransferReason = string.Empty;
      try
      {
           
        // The command carries only the output cursor cur_out_transferreason and no input
        // parameters, so every call runs the same procedure with nothing from vInstructionsSC.
        dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodetails.sp_getinsttrfreason");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_transferreason");

        // The reason rows are handed to DALDatabase.ExecuteReader together with the caller's
        // BorrowReader. What happens to them after that is decided there, not in this method.
        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader,true);
      }
      catch (Exception ex)
      {
        // Any failure raised while building or running the command goes to
        // DALException.SendException. If that call returns, execution continues to the finally
        // block and then the return.
        DALException.SendException(ex);
      }
      finally
      {
        // The command is disposed whether execution succeeded or failed. The null test covers a
        // failure inside GetStoredProcCommand itself.
        if (dbCommand != null)
          dbCommand.Dispose();
      }
      return vTransferReason;
    }

    /// <summary>
    /// Calls the Store Procedure to import a Master File
    /// Import.bas
    /// </summary>
    /// <param name="vImportSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportFile(ImportParamSC vImportSC, BorrowReader vBorrowReader)
    {
      // vOutparamValues collects the values of whichever procedure this import kind runs, in the
      // order they are added. The order of Add calls in each branch fixes what each list position
      // holds, and the branches differ in both length and order.
      List<string> vOutparamValues = new List<string>();           
      // lineval receives the result text of the follow-up ISIN procedure in the CD03 step. It is
      // then joined onto entry 0 when it is not empty.
      string lineval = string.Empty;
      DbCommand dbCommand = null;
      // dbCommand2 is created only by the CD03 step or the CCM step of the generic branch. The
      // finally block disposes it when it is set.
      DbCommand dbCommand2 = null;
      try
      {
        // The validator is given this class's database, so the role lookups below run against the
        // same database the import then uses.
        TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
        objValidateConnection.OraConnection = this.currentDatabase;
        //Get Role Rights....        

        if (vImportSC.ImportType.ToString() == "ImportRTADetails")
        {
          // Role checks compare the enum member name of the import kind as text. A WindowType
          // member whose name no longer matches a string here gets no role check. Kinds that are
          // not named anywhere in this chain, such as the harmonized kinds, go on to the import
          // without any role check.
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPRTADETAILS", CurrUserObj.LoginName, 0);
          // Only the exact text OK counts as a pass. Any other answer from checkRoles is treated
          // as the message text and handed to DALException.SendMessage.
          if (vMessage != "OK") DALException.SendMessage(vMessage);

        }
        else if (vImportSC.ImportType.ToString() == "ImportISINDetails")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPISINDETAILS", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportExchangeDetails")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPEXCHDETAILS", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportSettlementDetails")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPSETTDETAILS", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportBankDetails")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPBANKDETAILS", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);

        }
        else if (vImportSC.ImportType.ToString() == "ImportClosingRatesDetails")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPCLRATEDETAILS", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportCMIDdpa7")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPCMIDDPA7", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportCMIDcd11")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPCMIDCD11", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportPOALink")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPPOALINK", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportNewPOALink")
        {
          // ImportNewPOALink checks a different role code from ImportPOALink, although both are
          // POA link imports of this method.
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPPOASETUP", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportSMSAlert")
            {
            string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPSMSALERTDETAILS", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportAcctOpeningDPS8")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPBODPS8", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportAcctOpeningDPS9")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPBODPS9", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportAcctOpeningDPB9")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPBODPB9", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportPinCodes")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPPINCODEMASTER", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportIssuerDetails")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPISSUERDETAILS", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportBSDADetailsDPK3")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPBSDADETAILS", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportDpDetails")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPDPDETAILS", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportDPC2")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPDPC2", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportPoorDemat")
        {
          // ImportPoorDemat is role-checked here by name. Its import runs in the later PEND/PDEM
          // block, not in the generic read, because it is on the exclusion list.
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPPDEM", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportBannedDE")
        {
            string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPD", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportNSDLMaster")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPNSDLDPDETAILS", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }

          // Dispatch by import kind. Corporate action, buyers details and harmonized buyers
          // details each call their own procedure. Every other kind reaches the else branch, and
          // its generic read is skipped for the sixteen kinds that have dedicated blocks after
          // this chain.
          if ((int)vImportSC.ImportType == (int)ImportType.ImportCorporateAction)
                 {
            // Corporate action files use their own read procedure. They still use the generic
            // master read's parameter layout of three out values, six inputs and three cursors,
            // and they also send the caller's icfilecode.
            dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_corporateaction.sp_readlines");
            // SetResult is called right after the command is created and before any parameter is
            // added, here and in every branch of this class. GetResult is always called after
            // execution on the same command.
            DALDatabase.SetResult(this.currentDatabase, dbCommand);
            // The 100 given to each out parameter is the size argument of AddOutParameter. The
            // values are read back through DALDatabase.GetValue and stored in the list as strings.
            this.currentDatabase.AddOutParameter(dbCommand, "onumberoflines", DbType.Int64, 100);
            this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
            this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.AnsiString, 100);
            this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
            this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportSC.icfilecode);
            this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
            // The file date is DCLOSINGRATEDATE when set, else DefaultValue.Date, written as
            // dd/MM/yyyy. In a .NET custom format the slash is replaced by the current culture's
            // date separator, so the exact text depends on the thread culture.
            this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, vImportSC.DCLOSINGRATEDATE == null ? DefaultValue.Date.ToString("dd/MM/yyyy") : vImportSC.DCLOSINGRATEDATE.Value.ToString("dd/MM/yyyy"));
            // hh is the 12-hour hour in .NET formats and no AM/PM marker is added. A time of 14:05
            // is sent as 02:05, the same text as 02:05 in the morning.
            this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
            // iccalledfrom carries the fixed literal .NET. The other generic reads in this class
            // send the same text, except ImportSMSAlert, which sends it in lower case.
            this.currentDatabase.AddInParameter(dbCommand, "iccalledfrom", DbType.String, ".NET");
            this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
            this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
            this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
            // Analyser.AnalyseParameter receives the finished command just before execution. In
            // this method every branch calls it except the NSIS branch.
            Analyser.AnalyseParameter(dbCommand, false);
            // Some branches pass a trailing true to ExecuteReader and some do not. Its effect is
            // defined in DALDatabase, so keep each branch's choice as written when copying a
            // block.
            DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
            // This branch returns two entries: the result text, then the onsuccessrecs count as
            // text.
            vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
            vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
            
          }

                 else if ((int)vImportSC.ImportType == (int)ImportType.ImportBuyersDetails)
                 {

                     // Buyers details names its success count onsuccess rather than onsuccessrecs
                     // and sends no file code, date or caller marker. The list gets the result,
                     // then that count.
                     dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_managebuyersdetails.sp_importdpu9");
                     DALDatabase.SetResult(this.currentDatabase, dbCommand);
                     this.currentDatabase.AddOutParameter(dbCommand, "onumberoflines", DbType.Int64, 100);
                     this.currentDatabase.AddOutParameter(dbCommand, "onsuccess", DbType.Int64, 100);
                     this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.AnsiString, 100);
                     this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
                     this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);

                     this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
                     this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
                     this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
                     Analyser.AnalyseParameter(dbCommand, false);
                     DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
                     vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
                     vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccess"));

                 }
                 else if ((int)vImportSC.ImportType == (int)ImportType.ImportBuyersDetailsHarmonized)
                 {

                     // The harmonized buyers procedure takes the file name under icfilename, not
                     // icimportfilename, and declares no ofiledate out value. It returns the same
                     // two entries as the branch above.
                     dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_managebuyersdetails.sp_importbuyersdetails");
                     DALDatabase.SetResult(this.currentDatabase, dbCommand);
                     this.currentDatabase.AddOutParameter(dbCommand, "onumberoflines", DbType.Int64, 100);
                     this.currentDatabase.AddOutParameter(dbCommand, "onsuccess", DbType.Int64, 100);
                     this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
                     this.currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vImportSC.icimportfilename);

                     this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
                     this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
                     this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
                     Analyser.AnalyseParameter(dbCommand, false);
                     DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
                     vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
                     vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccess"));

                 }
                 else
                 {

                     // The generic master read runs for every remaining kind except these sixteen,
                     // and each of those is imported by its own block after this chain. A kind
                     // added to one of those later blocks must also be listed here. Otherwise both
                     // the generic read and its own block run, and the list gains extra entries
                     // ahead of its own.
                     if ((int)vImportSC.ImportType != (int)ImportType.ImportPendingInstruction &&
                       (int)vImportSC.ImportType != (int)ImportType.ImportPoorDemat &&
                       (int)vImportSC.ImportType != (int)ImportType.ImportNSISFile &&
                       (int)vImportSC.ImportType != (int)ImportType.ImportSettlementDetailsWithoutCalendar &&
                       (int)vImportSC.ImportType != (int)ImportType.ImportUccSegmentDetails &&
                       (int)vImportSC.ImportType != (int)ImportType.ImportDPE6 &&
                       (int)vImportSC.ImportType != (int)ImportType.ImportSettlementDetailsFile &&
                       (int)vImportSC.ImportType != (int)ImportType.ImportSettlementNFTFile &&
                       (int)vImportSC.ImportType != (int)ImportType.ImportSettlementVirtualFile &&
                       (int)vImportSC.ImportType != (int)ImportType.ImportISINDetailsHarmonized &&
                       (int)vImportSC.ImportType != (int)ImportType.ImportClosingRatesDetailsHarmonized &&
                       (int)vImportSC.ImportType != (int)ImportType.ImportSettlementDetailsHarmonized &&
                       (int)vImportSC.ImportType != (int)ImportType.ImportMemberMasterHarmonized &&
                       (int)vImportSC.ImportType != (int)ImportType.ImportCorporateActionHarmonized &&
                       (int)vImportSC.ImportType != (int)ImportType.ImportDPZ6FileSID &&
                       (int)vImportSC.ImportType != (int)ImportType.ImportDPZ6File
                       )
                     {
                         

              // Generic master read. The kind-specific value sent is the caller's icfilecode,
              // which this branch passes through unchanged.
              dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_readlines");
              DALDatabase.SetResult(this.currentDatabase, dbCommand);
              this.currentDatabase.AddOutParameter(dbCommand, "onumberoflines", DbType.Int64, 100);
              this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
              this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.AnsiString, 100);
              this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
              this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportSC.icfilecode);
              this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
              this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, vImportSC.DCLOSINGRATEDATE == null ? DefaultValue.Date.ToString("dd/MM/yyyy") : vImportSC.DCLOSINGRATEDATE.Value.ToString("dd/MM/yyyy"));
              this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
              this.currentDatabase.AddInParameter(dbCommand, "iccalledfrom", DbType.String, ".NET");
                         this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
              this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
              this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
              Analyser.AnalyseParameter(dbCommand, false);
              DALDatabase.ExecuteReader(this.currentDatabase, dbCommand,vBorrowReader);
              // Entry 0 is the result text of the master read. The CD03 step may later rewrite it
              // in place, and the CD03 and file-date steps may append further entries.
              vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));

              // The CD03 step is chosen from the import file name, not from the import kind. Any
              // file whose name contains CD03, in that case, triggers it.
              if (vImportSC.icimportfilename.Contains("CD03"))
              {
                DAL.Authentication.DataDAL dataDAL = new DAL.Authentication.DataDAL(CurrUserObj);
                // The LD connection is checked with a four-character year key made from
                // icCurFinYear by taking characters 2-3 and 7-8, so abcd-efgh gives cdgh. A value
                // shorter than nine characters makes Substring throw, which ends in the catch
                // block.
                string vMessage = dataDAL.checkLdConnection(vImportSC.infirmnumber, vImportSC.icCurFinYear.Substring(2, 2) + vImportSC.icCurFinYear.Substring(7, 2));
                if (vMessage == "OK")
                {
                  // When LD answers OK, the ocresult value of the master read command is appended
                  // as the next entry. ocresult is not among the parameters this method adds to
                  // that command.
                  vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ocresult"));
                  //Call LD SP to update the ISIN 
                  dbCommand2 = this.currentDatabase.GetStoredProcCommand("dpcdsl.sp_ldisin");
                  // The ISIN follow-up sends the firm number and an empty icuact. It reuses the
                  // caller's BorrowReader, so its rows go to the same reader as the main import.
                  DALDatabase.SetResult(this.currentDatabase, dbCommand2);
                  this.currentDatabase.AddInParameter(dbCommand2, "infirmnumber", DbType.String, vImportSC.infirmnumber);
                  this.currentDatabase.AddInParameter(dbCommand2, "icuact", DbType.String, "");
                  Analyser.AnalyseParameter(dbCommand2, false);
                  DALDatabase.ExecuteReader(this.currentDatabase, dbCommand2, vBorrowReader);
                  lineval = DALDatabase.GetResult(this.currentDatabase, dbCommand2);
                  // A non-empty ISIN result is joined onto entry 0. With R from the import and L
                  // from the ISIN step, entry 0 becomes R, then And, then a newline, then L. An
                  // empty result leaves entry 0 unchanged.
                  vOutparamValues[0] = lineval == "" ? vOutparamValues[0] : vOutparamValues[0] + " And " + Environment.NewLine + lineval;
                }
              }

              // The DPS8 and DPS9 account-opening steps are chosen here by import kind.
              // ImportAllFiles chooses the same steps by searching its result text.
              if (vImportSC.ImportType == ImportType.ImportAcctOpeningDPS8 ||
                vImportSC.ImportType == ImportType.ImportAcctOpeningDPS9)
              {
                // When the account-opening import reports ERROR, the method returns early so that
                // the CCM client-master update never runs on a failed load. dbCommand2 is still
                // disposed by the finally block.
                if (vOutparamValues[0].Contains("ERROR")) {
                  return vOutparamValues; }
                 // The CCM client master load runs only when icusingCCM is exactly Y. The firm
                 // number is bound as Int32 here, while the master read above bound it as String.
                 if (vImportSC.icusingCCM == "Y")
                {
                  dbCommand2 = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_ldccmdetails.sp_ldccmclmast");
                  this.currentDatabase.AddInParameter(dbCommand2, "infirmnumber", DbType.Int32, vImportSC.infirmnumber);
                  Analyser.AnalyseParameter(dbCommand2, false);
                  DALDatabase.ExecuteReader(this.currentDatabase, dbCommand2, vBorrowReader);
                }
              }
              else
              {
                // For these five file codes the file date reported by the procedure is appended.
                // The comparison is exact and case-sensitive, so clrt or a code with surrounding
                // spaces does not match.
                if (vImportSC.icfilecode == "CLRT" || vImportSC.icfilecode == "POAL" || vImportSC.icfilecode == "DPB9" || vImportSC.icfilecode == "DPS9"|| vImportSC .icfilecode == "DPK3" )
                {
                  // For example, a CLRT file without the CD03 step returns the result and the file
                  // date. A file named with CD03, with code DPK3 and LD answering OK, returns the
                  // result, ocresult, and then the file date.
                  vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofiledate"));
                }
              }              
            }
          }
                    // Each kind excluded from the generic read has its own block from here on.
                    // These are separate if statements, not one else chain, but each block tests
                    // distinct kinds, so for any kind at most one of them runs.
                    if ((int)vImportSC.ImportType == (int)ImportType.ImportDPE6)
                    {
                    // DPE6 records FILECODE on the caller's object, but the transaction read
                    // procedure takes no file code parameter. It receives icmainoption and
                    // icoption instead, together with the file name.
                    vImportSC.FILECODE = "DPE6";
                    dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdsltransactions.spreadlines");
                    DALDatabase.SetResult(this.currentDatabase, dbCommand);
                    this.currentDatabase.AddOutParameter(dbCommand, "ontotalrecords", DbType.Int64, 100);
                    this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
                    this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.AnsiString, 100);
                    this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
                    this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
                    this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
                    // The import date sent is DefaultValue.Date formatted dd/MM/yyyy, not a date
                    // taken from the caller.
                    this.currentDatabase.AddInParameter(dbCommand, "icimportdate", DbType.String, DefaultValue.Date.ToString("dd/MM/yyyy"));
                    // Transaction reads declare six cursors: the three shared record, impexp and
                    // result cursors, then crtransaction, displaynil and displayfresh.
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_crtransaction");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_displaynil");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_displayfresh");
                    Analyser.AnalyseParameter(dbCommand, false);
                    DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader,true);
                    // Returns the result text, then the onsuccessrecs count.
                    vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
                    vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
                }
                    if ((int)vImportSC.ImportType == (int)ImportType.ImportDPZ6File)
                    {
                    // DPZ6 goes to the newer client master package. The SID variant below uses the
                    // older package with the same parameters but only three cursors.
                    vImportSC.FILECODE = "DPZ6";
                    dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslclientmasternew.sp_importfile");
                    DALDatabase.SetResult(this.currentDatabase, dbCommand);
                    // This procedure reports only a success count. There is no line-count or
                    // file-date out value, so the list ends after the count.
                    this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
                    this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vImportSC.infirmnumber);
                    this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportSC.FILECODE);
                    this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
                    this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
                    this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
                    // The file date here is today's date, not DCLOSINGRATEDATE as in the generic
                    // read. The time again uses the 12-hour hh pattern.
                    this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
                    this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
                    // Forty cursors in all: impexp and result first, then record details numbered
                    // 1 to 38, declared in that order.
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_1");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_2");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_3");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_4");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_5");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_6");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_7");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_8");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_9");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_10");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_11");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_12");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_13");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_14");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_15");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_16");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_17");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_18");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_19");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_20");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_21");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_22");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_23");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_24");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_25");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_26");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_27");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_28");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_29");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_30");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_31");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_32");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_33");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_34");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_35");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_36");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_37");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails_38");
                    Analyser.AnalyseParameter(dbCommand, false);
                    DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader,true);
                    vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
                    vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
                }
                     // The SID variant sends the same file code DPZ6 as the block above. The two
                     // differ in package and cursor set, not in file code or parameters.
                     if ((int)vImportSC.ImportType == (int)ImportType.ImportDPZ6FileSID)
                    {
                    vImportSC.FILECODE = "DPZ6";
                    dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslclientmaster.sp_importfile");
                    DALDatabase.SetResult(this.currentDatabase, dbCommand);
                    this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
                    this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vImportSC.infirmnumber);
                    this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportSC.FILECODE);
                    this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
                    this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
                    this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
                    this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
                    this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
                    Analyser.AnalyseParameter(dbCommand, false);
                    DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader,true);
                    vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
                    vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
                }
                    else if ((int)vImportSC.ImportType == (int)ImportType.ImportISINDetailsHarmonized ||
                        (int)vImportSC.ImportType == (int)ImportType.ImportClosingRatesDetailsHarmonized ||
                        (int)vImportSC.ImportType == (int)ImportType.ImportSettlementDetailsHarmonized ||
                        (int)vImportSC.ImportType == (int)ImportType.ImportMemberMasterHarmonized ||
                        (int)vImportSC.ImportType == (int)ImportType.ImportCorporateActionHarmonized)
                    {
                    // Each harmonized kind maps to a fixed file code for the new masters package:
                    // ISIN to CD03, settlement to CD07, closing rates to CLRT, member master to
                    // MMST, and corporate action to COAC. RecentImportFile filters on these same
                    // codes.
                    if ((int)vImportSC.ImportType == (int)ImportType.ImportISINDetailsHarmonized)
                        vImportSC.FILECODE = "CD03";
                    else if ((int)vImportSC.ImportType == (int)ImportType.ImportSettlementDetailsHarmonized)
                        vImportSC.FILECODE = "CD07";
                    else if ((int)vImportSC.ImportType == (int)ImportType.ImportClosingRatesDetailsHarmonized)
                        vImportSC.FILECODE = "CLRT";
                    else if ((int)vImportSC.ImportType == (int)ImportType.ImportMemberMasterHarmonized)
                        vImportSC.FILECODE = "MMST";
                    else if ((int)vImportSC.ImportType == (int)ImportType.ImportCorporateActionHarmonized)
                        vImportSC.FILECODE = "COAC";
                    // The harmonized path never runs the CD03 LD step, even for ISIN files,
                    // because that step is only in the generic branch. It returns the result and
                    // success count.
                    dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmastersnew.sp_importfile");
                    DALDatabase.SetResult(this.currentDatabase, dbCommand);
                    this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
                    this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vImportSC.infirmnumber);
                    this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportSC.FILECODE);
                    this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
                    this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
                    this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
                    this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
                    this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
                    Analyser.AnalyseParameter(dbCommand, false);
                    DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
                    vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
                    vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
                }

            
            // These five kinds use the generic master read procedure, but in a block of their own,
            // so the CD03, account-opening and file-date steps never apply to them. Two of them
            // force their file code; the other three send the caller's icfilecode.
            if (vImportSC.ImportType == ImportType.ImportSettlementDetailsWithoutCalendar ||
                vImportSC.ImportType == ImportType.ImportUccSegmentDetails
                || vImportSC.ImportType == ImportType.ImportSettlementDetailsFile
                || vImportSC.ImportType == ImportType.ImportSettlementNFTFile
                || vImportSC.ImportType == ImportType.ImportSettlementVirtualFile)
            {
                // The forced code overwrites icfilecode on the caller's object, so after the call
                // the caller sees SECT or CLUC there.
                if (vImportSC.ImportType == ImportType.ImportSettlementDetailsWithoutCalendar)
                    vImportSC.icfilecode = "SECT";
                if (vImportSC.ImportType == ImportType.ImportUccSegmentDetails)
                    vImportSC.icfilecode = "CLUC";
                dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_readlines");
                DALDatabase.SetResult(this.currentDatabase, dbCommand);
                this.currentDatabase.AddOutParameter(dbCommand, "onumberoflines", DbType.Int64, 100);
                this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
                this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.AnsiString, 100);
                this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
                this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportSC.icfilecode);
                this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
                this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, vImportSC.DCLOSINGRATEDATE == null ? DefaultValue.Date.ToString("dd/MM/yyyy") : vImportSC.DCLOSINGRATEDATE.Value.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
                this.currentDatabase.AddInParameter(dbCommand, "iccalledfrom", DbType.String, ".NET");
                this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
                this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
                this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
                Analyser.AnalyseParameter(dbCommand, false);
                DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
                // Returns the result text, then onsuccessrecs.
                vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
                vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
            }

                 // Pending instruction and poor demat share one block and differ only in FILECODE:
                 // PEND for pending, PDEM for poor demat.
                 if ((int)vImportSC.ImportType == (int)ImportType.ImportPendingInstruction ||
          (int)vImportSC.ImportType == (int)ImportType.ImportPoorDemat)
                  {
          if ((int)vImportSC.ImportType == (int)ImportType.ImportPendingInstruction)
          {
            vImportSC.FILECODE = "PEND";
          }
          else
            vImportSC.FILECODE = "PDEM";

          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_readlines");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          // The line-count out parameter is spelled onnumberoflines here and typed Int32. The NSIS
          // block reads its value back under this same spelling, so keep each call's spelling as
          // written.
          this.currentDatabase.AddOutParameter(dbCommand, "onnumberoflines", DbType.Int32, 100);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
          this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.String, 100);
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vImportSC.infirmnumber);
          this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportSC.FILECODE);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
          // File date and time sent are now, not DCLOSINGRATEDATE.
          this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
          this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
          this.currentDatabase.AddInParameter(dbCommand, "iccalledfrom", DbType.String, ".NET");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          Analyser.AnalyseParameter(dbCommand, false);
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
          // Returns the result text, then onsuccessrecs.
          vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
        }
        
           else if ((int)vImportSC.ImportType == (int)ImportType.ImportNSISFile)
            {
          // NSIS is the only branch of this method without AnalyseParameter. It is also the only
          // one whose list ends with the result text: line count, success count, file date, then
          // result.
          vImportSC.FILECODE = "NSIS";

          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_readlines");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "onnumberoflines", DbType.Int32, 100);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
          this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.String, 100);
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vImportSC.infirmnumber);
          this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportSC.FILECODE);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
          this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
          this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
          this.currentDatabase.AddInParameter(dbCommand, "iccalledfrom", DbType.String, ".NET");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onnumberoflines"));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofiledate"));
          vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
        }
      }
      catch (Exception ex)
      {
        // A failure anywhere in the try block, including the Substring calls on icCurFinYear,
        // lands here. If SendException returns, the method returns whatever entries were added
        // before the failure.
        DALException.SendException(ex);
      }
      finally
      {
        // Both commands are disposed here. dbCommand2 is the one the CD03 and CCM steps can
        // create.
        if (dbCommand != null) dbCommand.Dispose();
        if (dbCommand2 != null) dbCommand2.Dispose();
      }
      return vOutparamValues;
    }
    /// <summary>
    /// ImportAllFolder Importation
    /// </summary>
    /// <param name="vImportParamSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportAllFiles(ImportParamSC vImportParamSC, BorrowReader vBorrowReader)
    {
      // Runs every import in one procedure call, then decides the follow-up steps by searching the
      // returned result text.
      List<string> vOutparamValues = new List<string>();
      DbCommand dbCommand = null;
     DbCommand dbCommand2 = null;
     string lineval = string.Empty;
      try
      {
        TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
        objValidateConnection.OraConnection = this.currentDatabase;
        //Get Role Rights....        
        if (vImportParamSC.ImportType.ToString() == "ImportAllFiles")
        {
          // The role is checked only when the kind's name is ImportAllFiles. Called with any other
          // kind, the import runs with no role check.
          string vMessage = objValidateConnection.checkRoles("CDSLIMPALLFILES", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }

        // The all-files procedure takes only the firm, the file name and the closing-rate date,
        // and declares no out counts. Its result text is the main value read back.
        dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_importallfiles");
        DALDatabase.SetResult(this.currentDatabase, dbCommand);
        this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vImportParamSC.infirmnumber);
        this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportParamSC.icimportfilename);
        // When DCLOSINGRATEDATE has no value a null is bound. ImportFile sends DefaultValue.Date
        // in that case.
        this.currentDatabase.AddInParameter(dbCommand, "DCLOSINGRATEDATE", DbType.String, vImportParamSC.DCLOSINGRATEDATE.HasValue ? vImportParamSC.DCLOSINGRATEDATE.Value.ToString("dd/MM/yyyy") : null);
        // Twenty-one cursors: result and impexp, then nineteen cursors named after the file
        // families the procedure covers.
        this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_bankdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_dpdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_rtadetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_isindetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_issuredetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_exchdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_settlementdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_nsdldpdetails");        
        this.currentDatabase.AddCursor(dbCommand, "cur_out_cmiddetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_dpa7details");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_clratesdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_clientsdps89");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_clientsdpb9");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_bsdadetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_pindetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_clpoadetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_smsdetails");
                this.currentDatabase.AddCursor(dbCommand, "cur_out_trandetails");
                this.currentDatabase.AddCursor(dbCommand, "cur_out_holdingdetails");

                Analyser.AnalyseParameter(dbCommand, false);
        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand,vBorrowReader,true);
        // Entry 0 is the result text. The tests below search inside it for file codes and for
        // ERROR.
        vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
          // The CD03 step is triggered by CD03 appearing anywhere in the result text, since this
          // method handles no single file name.
          if (vOutparamValues[0].Contains("CD03"))
          {
            DAL.Authentication.DataDAL dataDAL = new DAL.Authentication.DataDAL(CurrUserObj);
            // Same four-character year key as in ImportFile: characters 2-3 and 7-8 of
            // icCurFinYear, so abcd-efgh gives cdgh.
            string vMessage = dataDAL.checkLdConnection(vImportParamSC.infirmnumber, vImportParamSC.icCurFinYear.Substring(2, 2) + vImportParamSC.icCurFinYear.Substring(7, 2));
            if (vMessage == "OK")
            {
              vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ocresult"));
              //Call LD SP to update the ISIN 
              dbCommand2 = this.currentDatabase.GetStoredProcCommand("dpcdsl.sp_ldisin");
              DALDatabase.SetResult(this.currentDatabase, dbCommand2);
              this.currentDatabase.AddInParameter(dbCommand2, "infirmnumber", DbType.String, vImportParamSC.infirmnumber);
              this.currentDatabase.AddInParameter(dbCommand2, "icuact", DbType.String, "");
              Analyser.AnalyseParameter(dbCommand2, false);
              DALDatabase.ExecuteReader(this.currentDatabase, dbCommand2, vBorrowReader);
              lineval = DALDatabase.GetResult(this.currentDatabase, dbCommand2);
              // A non-empty ISIN result is joined onto entry 0 with And and a newline, as in
              // ImportFile. An empty one leaves entry 0 as it is.
              vOutparamValues[0] = lineval == "" ? vOutparamValues[0] : vOutparamValues[0] + " And " + Environment.NewLine + lineval;
            }
          }
          // DPS8 or DPS9 anywhere in the result text triggers the account-opening follow-up.
          if (vOutparamValues[0].Contains("DPS8") || vOutparamValues[0].Contains("DPS9"))
          {
             // An ERROR anywhere in entry 0 returns the list as built, so the CCM load never runs
             // after a reported error.
             if (vOutparamValues[0].Contains("ERROR")) {
               return vOutparamValues; }
             // The CCM client master load requires icusingCCM to be exactly Y.
             if (vImportParamSC.icusingCCM == "Y")
            {
              dbCommand2 = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_ldccmdetails.sp_ldccmclmast");
              this.currentDatabase.AddInParameter(dbCommand2, "infirmnumber", DbType.Int32, vImportParamSC.infirmnumber);
              Analyser.AnalyseParameter(dbCommand2, false);
              DALDatabase.ExecuteReader(this.currentDatabase, dbCommand2, vBorrowReader);
            }
          }
         
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
      }
      return vOutparamValues;
    }
    /// <summary>
    /// Method which handles the BO Modify Response Files
    /// (DPH2,DPH1, DPH4, DPN3, DPG3).
    /// </summary>
    /// <param name="vImportSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportResponseFile(ImportParamSC vImportSC, BorrowReader vBorrowReader)
    {
      // Imports BO modify response files through the response read procedure. The import kind
      // selects only the role, the file-name source and the file date.
      List<string> vOutparamValues = new List<string>();
            DbCommand dbCommand = null;
            try
            {
                TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
                objValidateConnection.OraConnection = this.currentDatabase;
                // The role chain compares enum member names as text. Kinds not named here, such as
                // the harmonized BO response, run without a role check.
                if (vImportSC.ImportType.ToString() == "ImportBoModifyDPH2")
                {
                    string vMessage = objValidateConnection.checkRoles("CDSLIMPRESPONSEDPH2", CurrUserObj.LoginName, 0);
                    if (vMessage != "OK") DALException.SendMessage(vMessage);
                }
                else if (vImportSC.ImportType.ToString() == "ImportBoModifyDPH1")
                {
                    string vMessage = objValidateConnection.checkRoles("CDSLIMPRESPONSEDPH1", CurrUserObj.LoginName, 0);
                    if (vMessage != "OK") DALException.SendMessage(vMessage);
                }
                else if (vImportSC.ImportType.ToString() == "ImportBoModifyDPH4")
                {
                    // DPH4, DPN3 and DPG3 all reuse the role checked for DPH1.
                    string vMessage = objValidateConnection.checkRoles("CDSLIMPRESPONSEDPH1", CurrUserObj.LoginName, 0);
                    if (vMessage != "OK") DALException.SendMessage(vMessage);
                }
                else if (vImportSC.ImportType.ToString() == "ImportBoModifyDPN3")
                {
                    string vMessage = objValidateConnection.checkRoles("CDSLIMPRESPONSEDPH1", CurrUserObj.LoginName, 0);
                    if (vMessage != "OK") DALException.SendMessage(vMessage);
                }
                else if (vImportSC.ImportType.ToString() == "ImportBoModifyDPG3")
                {
                    string vMessage = objValidateConnection.checkRoles("CDSLIMPRESPONSEDPH1", CurrUserObj.LoginName, 0);
                    if (vMessage != "OK") DALException.SendMessage(vMessage);
                }

                // All response kinds share this procedure. The caller's icfilecode is the
                // kind-specific value sent.
                dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslresponse.sp_readlines");
                DALDatabase.SetResult(this.currentDatabase, dbCommand);
                this.currentDatabase.AddOutParameter(dbCommand, "onnumberoflines", DbType.Int64, 100);
                this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
                this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.AnsiString, 100);

                // The firm number is bound as Int16 here, while most calls use String or Int32.
                // Int16 holds values only up to 32767.
                this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int16, vImportSC.infirmnumber);
                this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportSC.icfilecode);

                // The harmonized BO response sends HarmonizedfileName. Every other kind sends
                // icimportfilename.
                if ((int)vImportSC.ImportType == (int)ImportType.ImportBoResponseBOHarmonized)
                {
                    this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.HarmonizedfileName);
                }
                else
                {
                    this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
                }

                // Only ImportDPD1 sends its own ictrandate as the file date. Every other kind
                // sends today's date, both as dd/MM/yyyy.
                if (vImportSC.ImportType.ToString() == "ImportDPD1")
                    this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, vImportSC.ictrandate.ToString("dd/MM/yyyy"));
                else
                    this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));

                this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, vImportSC.icfiledirectory);
                this.currentDatabase.AddInParameter(dbCommand, "iccalledfrom", DbType.String, ".NET");
                this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
                this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
                this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
                Analyser.AnalyseParameter(dbCommand, false);
                DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
                // Returns two entries: the result text, then the file date out value.
                vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
                vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofiledate"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return vOutparamValues;
        
    }   
    /// <summary>
    /// Slip Book File Importation
    /// </summary>
    /// <param name="vImportParamSc"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportSlipBook(ref ImportParamSC vImportParamSc, BorrowReader vBorrowReader)
    {
      // Reads a slip book file through the generic master read, using the caller's icfilecode and
      // today's date and time. No role is checked and the parameter object is not modified.
      DbCommand dbCommand = null;
      List<string> vOutparamValues = new List<string>();
      try
      {
        dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_readlines");
        DALDatabase.SetResult(this.currentDatabase, dbCommand);
        this.currentDatabase.AddOutParameter(dbCommand, "onumberoflines", DbType.Int64, 100);
        this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
        this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.AnsiString, 100);
        this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportParamSc.infirmnumber);
        this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportParamSc.icfilecode);
        this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportParamSc.icimportfilename);
        this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
        this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
        this.currentDatabase.AddInParameter(dbCommand, "iccalledfrom", DbType.String, ".NET");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
        Analyser.AnalyseParameter(dbCommand, false);
        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
        // Returns a single entry, the result text.
        vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null)
          dbCommand.Dispose();
      }
      return vOutparamValues;
    }
    /// <summary>
    /// Transactions Importation
    /// </summary>
    /// <param name="vImportParamSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportTransactions(ref ImportParamSC vImportParamSC, BorrowReader vBorrowReader)
    {
      // Imports transaction files. Harmonized DPM6 goes either to a demat status update or to the
      // new transactions package, every other kind goes to the transaction read, and a DP57 option
      // can then push pledge data to LD.
      DbCommand dbCommand = null;
      DbCommand dbCommand2 = null;
      string lineval = string.Empty;
      List<string> vOutparamValues = new List<string>();
      
      try
      {
        TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
        objValidateConnection.OraConnection = this.currentDatabase;
        //Get Role Rights....        
        if (vImportParamSC.ImportType.ToString() == "ImportTransactions")
        {
          // The role is checked only when the kind's name is ImportTransactions. DPM6Harmonized
          // and other kinds reach the import with no role check.
          string vMessage = objValidateConnection.checkRoles("CDSLIMPALLTRANSDP57", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        if (vImportParamSC.ImportType == ImportType.ImportDPM6Harmonized)
        {
          // BoolUpdateDematStatus switches the harmonized path from importing a file to a
          // procedure that takes only the firm number.
          if (vImportParamSC.BoolUpdateDematStatus)
          {
                        dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.SP_TRANSACTIONSFORDEMAT");
                        DALDatabase.SetResult(this.currentDatabase, dbCommand);
                        this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportParamSC.infirmnumber);
                        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
                        // Both harmonized paths read ocresult by name into CRESULT, which reaches
                        // the caller through the ref parameter, and return it as the only entry.
                        vImportParamSC.CRESULT = DALDatabase.GetValue(this.currentDatabase, dbCommand, "ocresult");
                        vOutparamValues.Add(vImportParamSC.CRESULT);
          }
          else
          {
            // File code TRAN is written to the caller's icfilecode and sent. The file name sent is
            // HarmonizedfileName, not icimportfilename.
            vImportParamSC.icfilecode = "TRAN";
            dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdsltransactionsnew.sp_importfile");
            DALDatabase.SetResult(this.currentDatabase, dbCommand);
            this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
            this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportParamSC.infirmnumber);
            this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportParamSC.icfilecode);
            // The transaction date goes through DALDatabase.GetDate here.
            // ImportHoldingValuationDPJ9 instead formats ictrandate itself as dd/MM/yyyy.
            this.currentDatabase.AddInParameter(dbCommand, "ictrandate", DbType.String, DALDatabase.GetDate(vImportParamSC.ictrandate));
            this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportParamSC.icmainoption);
            this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportParamSC.icoption);
            this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportParamSC.HarmonizedfileName);
            this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
            this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));                       
            this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
            this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
            this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");                        
            this.currentDatabase.AddCursor(dbCommand, "cur_out_displaynil");
            this.currentDatabase.AddCursor(dbCommand, "cur_out_displayfresh");
            this.currentDatabase.AddCursor(dbCommand, "cur_out_crtransaction");
            DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
            vImportParamSC.CRESULT = DALDatabase.GetValue(this.currentDatabase, dbCommand, "ocresult");
            vOutparamValues.Add(vImportParamSC.CRESULT);
          }
          
        }
        else
        {
          // Non-harmonized kinds use the transaction read. CRESULT takes the result text, and the
          // list gets the result then the file date.
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdsltransactions.spreadlines");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "ontotalrecords", DbType.Int64, 100);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
          this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.AnsiString, 100);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportParamSC.icimportfilename);
          this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportParamSC.icmainoption);
          this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportParamSC.icoption);
          this.currentDatabase.AddInParameter(dbCommand, "icimportdate", DbType.String, DALDatabase.GetDate(vImportParamSC.ictrandate));
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_crtransaction");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_displaynil");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_displayfresh");
          Analyser.AnalyseParameter(dbCommand, false);
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand,vBorrowReader);
          vImportParamSC.CRESULT = DALDatabase.GetResult(this.currentDatabase, dbCommand);
          vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofiledate"));
        }
          // The LD pledge follow-up needs three things: icoption containing Transactions-DP57
          // after trimming, icupdateholdinginld equal to Y, and a non-blank icldconstring.
          // icoption, and icldconstring once the first two hold, must be non-null, or Trim throws
          // into the catch block.
          if (vImportParamSC.icoption.Trim().Contains("Transactions-DP57") && vImportParamSC.icupdateholdinginld == "Y")
          {
          if (vImportParamSC.icldconstring.Trim() != "")
          {
            DAL.Authentication.DataDAL dataDAL = new DAL.Authentication.DataDAL(CurrUserObj);
            string vMessage = "OK";
            if (vMessage == "OK")
            {
              // The LD pledge procedure receives the LD firm number, icldfirmnumber, rather than
              // infirmnumber. It gets the financial year unchanged, the EOD file name as both
              // import and main file name, and the fixed directory LDOUTPUT.
              dbCommand2 = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_ldpoastock.sp_ldplledgedata");
              this.currentDatabase.AddInParameter(dbCommand2, "icFirmnumber", DbType.String, vImportParamSC.icldfirmnumber);
              this.currentDatabase.AddInParameter(dbCommand2, "icFinancialyear", DbType.String, vImportParamSC.icCurFinYear);
              this.currentDatabase.AddInParameter(dbCommand2, "idTrandate", DbType.String, DALDatabase.GetDate(vImportParamSC.ictrandate));
              this.currentDatabase.AddInParameter(dbCommand2, "icDpid", DbType.String, vImportParamSC.icdpid);
              this.currentDatabase.AddInParameter(dbCommand2, "icImportFile", DbType.String, vImportParamSC.icimportEodfilename);
              this.currentDatabase.AddInParameter(dbCommand2, "icMainFilename", DbType.String, vImportParamSC.icimportEodfilename);
              this.currentDatabase.AddInParameter(dbCommand2, "icFiledirectory", DbType.String, "LDOUTPUT");
              // The four numeric flags are fixed in this call. ImportHolding takes its equivalent
              // flags from the caller's checkbox fields.
              this.currentDatabase.AddInParameter(dbCommand2, "inIgnoreHolidays", DbType.Int64, 1);
              this.currentDatabase.AddInParameter(dbCommand2, "inIntraday", DbType.Int64, 1);
              this.currentDatabase.AddInParameter(dbCommand2, "inDp37file", DbType.Int64, 0);
              this.currentDatabase.AddInParameter(dbCommand2, "inIncludesaturday", DbType.Int64, 1);

              // Nothing from this call is added to the list or copied into CRESULT.
              DALDatabase.ExecuteReader(this.currentDatabase, dbCommand2, vBorrowReader);
                        }
            else
            {
              vImportParamSC.LDUPDATERESULT = "Error" + vMessage;
               vImportParamSC.CRESULT = lineval == "" ? vImportParamSC.CRESULT : vImportParamSC.CRESULT + " And " + Environment.NewLine + lineval;
            }
          }
        }
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
        if (dbCommand2 != null) dbCommand2.Dispose();

      }
      return vOutparamValues;
    }
    /// <summary>
    /// Easiest and On Line Importation
    /// </summary>
    /// <param name="vInstructionParamSC"></param>
    /// <param name="vImportStats"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportEasiestOnLine(InstructionsParamSC vInstructionParamSC, out ImportStatsSC vImportStats, BorrowReader vBorrowReader)
    {
      // vImportStats is set to null first, so the out parameter is assigned even if a role check
      // or a later step fails. It becomes a new ImportStatsSC only after the role checks.
      DbCommand dbCommand = null;
      vImportStats = null;
      List<string> vOutparamValues = new List<string>();
      try
      {
        TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
        objValidateConnection.OraConnection = this.currentDatabase;
        //Get Role Rights....        
        if (vInstructionParamSC.ImportType.ToString() == "ImportEasiestOnLine")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPEASIESTINSTDPN6", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vInstructionParamSC.ImportType.ToString() == "ImportEDISInstructions")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPEDISInstructions", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        vImportStats = new ImportStatsSC();
        // ImportEasiestOnLine selects the DPN6 procedure. Every other kind goes to the EDIS
        // procedure, not only ImportEDISInstructions.
        if (vInstructionParamSC.ImportType == ImportType.ImportEasiestOnLine)
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importldinstructions.sp_importdpn6");
        else
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importldinstructions.sp_importedis");
        DALDatabase.SetResult(this.currentDatabase, dbCommand);
        this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
        this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vInstructionParamSC.infirmnumber);
        this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vInstructionParamSC.icmainoption);
        this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vInstructionParamSC.icoption);
        this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vInstructionParamSC.icimportfilename);
        // idimpexpdate is bound exactly as the caller supplied it, with no date formatting here.
        this.currentDatabase.AddInParameter(dbCommand, "icimportdate", DbType.String, vInstructionParamSC.idimpexpdate);
        this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
        Analyser.AnalyseParameter(dbCommand, false);
        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
        // The success count is read as a long, matching the Int64 output parameter.
        vImportStats.NSUCESSFULNOOFLINES = this.currentDatabase.GetValue<long>(dbCommand, "onsuccessrecs");
        // CRESULT in the stats and the single list entry both hold the result text.
        vImportStats.CRESULT = DALDatabase.GetResult(this.currentDatabase, dbCommand);
        vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null)
          dbCommand.Dispose();
      }
      return vOutparamValues;
    }
    /// <summary>
    /// Signature File Importation
    /// </summary>
    /// <param name="vFirmNumber"></param>
    /// <param name="vDpid"></param>
    /// <param name="vCdptype"></param>
    /// <param name="vFileName"></param>
    /// <param name="vBorrowReader"></param>
    /// <param name="icoption"></param>
    /// <returns></returns>
    public List<string> ImportSignatures(int vFirmNumber, long vDpid, string vCdptype, string vFileName, BorrowReader vBorrowReader,string icoption)
    {
      // Imports a signature file. The role depends on icoption, and the procedure depends on the
      // DP id.
      List<string> vOutparamValues = new List<string>();
      DbCommand dbCommand = null;
      try
      {
        TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
        objValidateConnection.OraConnection = this.currentDatabase;
        //Get Role Rights....
        if (icoption == "POA")
        {
          // Only the POA and BO options are role-checked. Any other icoption value runs unchecked.
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPPOASIGNATURE", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (icoption == "BO")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLMASTIMPBOSIGNATURE", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }

        // These two DP ids are sent to the unzip-preparation procedure instead of the signature
        // import. Both procedures receive the same parameters and cursors.
        if (vDpid == 16000 || vDpid == 33300)
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_unzipfiles.sp_prepareunzip");
        else
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_impsigns");

        DALDatabase.SetResult(this.currentDatabase, dbCommand);
        this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
        this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vFileName);
        this.currentDatabase.AddInParameter(dbCommand, "icdptype", DbType.String, vCdptype);
        // The signature folder name is the fixed literal ALLSIGNS.
        this.currentDatabase.AddInParameter(dbCommand, "icsignfolder", DbType.String, "ALLSIGNS");
        this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, icoption);
        this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
        // Runs without AnalyseParameter and returns one entry, the result text.
        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
        vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null)
          dbCommand.Dispose();
      }
      return vOutparamValues;
    }
    /// <summary>
    /// The Most Recent Imported File in the period.
    /// </summary>
    /// <param name="vFilterBy"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public string RecentImportFile(string vFilterBy, BorrowReader vBorrowReader)
    {
      // Looks up import log rows for one file code, newest first. The caller's filter is first
      // mapped from an import kind or alias to the code stored in the log.
      string vFileName = string.Empty;
      DbCommand dbCommand = null;
      string vSelQuery = string.Empty;
            // Single quotes are doubled first because the code is later placed inside a quoted SQL
            // literal. This runs before the mappings, so the quotes that the DP37 mapping adds
            // stay single.
            if (vFilterBy != null) vFilterBy = vFilterBy.Replace("'", "''");
            // Each mapping is a separate if. No mapping produces a value that another mapping
            // takes as input, so the order of these lines does not change the result.
            if (vFilterBy == "ISIN_MSTR") vFilterBy = "CD03";
            if (vFilterBy == "TXN_RESP") vFilterBy = "DPM6";
      if (vFilterBy == "ImportSettlementDetailsHarmonized") vFilterBy = "CD07";
            if (vFilterBy == "ISIN_RATE") vFilterBy = "CLRT";
            if (vFilterBy == "ImportMemberMasterHarmonized") vFilterBy = "MMST";
            if (vFilterBy == "ImportCorporateActionHarmonized") vFilterBy = "COAC";
            // Client master harmonized maps to DPZ6, the file code that ImportFile sends for both
            // DPZ6 imports.
            if (vFilterBy == "ImportClientMasterHarmonized") vFilterBy = "DPZ6";

            if (vFilterBy == "ImportBuyersDetails") vFilterBy = "BUDT";
            if (vFilterBy == "ImportDPU9") vFilterBy = "DPU9";
            if (vFilterBy == "FIU") vFilterBy = "FIUT";
            if (vFilterBy == "ImportMarginUnPledgeFromLD") vFilterBy = "MAPU";
            if (vFilterBy == "ImportMarginPledgeFromLD") vFilterBy = "MAPL";
            if (vFilterBy == "ImportMarginRePledgeFromLD") vFilterBy = "MARE";
            if (vFilterBy == "ImportMarginConfiscateFromLD") vFilterBy = "MAPC";

            if (vFilterBy == "ImportMTFPledge") vFilterBy = "MTPL";
            if (vFilterBy == "ImportMTFUnPledge") vFilterBy = "MTUP";
            if (vFilterBy == "ImportMTFConfiscate") vFilterBy = "MTCN";

            if (vFilterBy == "ImportEDISRegResponse") vFilterBy = "DPT2";
            if (vFilterBy == "ImportUccSegmentDetails") vFilterBy = "CLUC";
            if (vFilterBy == "ImportDPE6") vFilterBy = "DPE6";

            if (vFilterBy == "BoModifyFilesUsingAPIDPH1") vFilterBy = "DPH1";
            if (vFilterBy == "BoModifyFilesUsingAPIDPM6") vFilterBy = "DPM6";
            // DPK8 maps to HOLD and uses the default query. DPK7 maps to HOLDK7, which selects the
            // DPK7-or-HOLD query below.
            if (vFilterBy == "ImportHoldingDPK8Harmonized") vFilterBy = "HOLD";
            if (vFilterBy == "ImportHoldingDPK7Harmonized") vFilterBy = "HOLDK7";
            if (vFilterBy == "ImportTransactionsHarmonized") vFilterBy = "TRAN";
            // DP37 becomes DP36','DP37, so inside IN ('{0}') the query reads IN ('DP36','DP37')
            // and returns rows of both codes.
            if (vFilterBy == "DP37") vFilterBy = "DP36','DP37";
      try
      {
        // DPM3 is not produced by any mapping, so only a caller passing it directly reaches this
        // query. It keeps DPM3 rows when the firm's cimpholdingusingdpm4 flag is Y and DPMH rows
        // when it is N. The HOLDK7 query works the same way with DPK7 and HOLD. For any other flag
        // value the CASE has no ELSE and yields null, so 1 = null drops the row.
        if (vFilterBy == "DPM3")
          vSelQuery = string.Format(@"select    t.NFIRMNUMBER,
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
                    from TBLCDSLIMPEXP t, TBLCDSLCOMPANY c,tblcdslparameter h
                    where  1 = (case
                          when h.cimpholdingusingdpm4='Y'  and t.CFILECODE in ('DPM3')   then
                      1
                          when h.cimpholdingusingdpm4='N'  and t.CFILECODE in ('DPMH') then
                      1
                          end) 
                    and t.nfirmnumber = c.nfirmnumber
                    and t.nfirmnumber=h.nfirmnumber
                    order by t.CIMPEXPDATE desc  ");
                else if (vFilterBy == "HOLDK7")
                    vSelQuery = string.Format(@"select    t.NFIRMNUMBER,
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
                    from TBLCDSLIMPEXP t, TBLCDSLCOMPANY c,tblcdslparameter h
                    where  1 = (case
                          when h.cimpholdingusingdpm4='Y'  and t.CFILECODE in ('DPK7')   then
                      1
                          when h.cimpholdingusingdpm4='N'  and t.CFILECODE in ('HOLD') then
                      1
                          end) 
                    and t.nfirmnumber = c.nfirmnumber
                    and t.nfirmnumber=h.nfirmnumber
                    order by t.CIMPEXPDATE desc  ");
                else if (vFilterBy == "BUDT")
                    vSelQuery = string.Format(@"select    t.NFIRMNUMBER,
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
                    from TBLCDSLIMPEXP t, TBLCDSLCOMPANY c
                    where t.CFILECODE in ('BUDT') and t.cfiletype='I'
                    and t.nfirmnumber = c.nfirmnumber
                    order by t.CIMPEXPDATE desc  ");
                else
          vSelQuery = String.Format(@"select    t.NFIRMNUMBER,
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
                    from TBLCDSLIMPEXP t, TBLCDSLCOMPANY c
                    where t.CFILECODE in ('{0}')
                    and t.nfirmnumber = c.nfirmnumber
                    order by t.CIMPEXPDATE desc  ", vFilterBy);
        // All variants return the same sixteen columns ordered by CIMPEXPDATE descending. The BUDT
        // variant also keeps only rows whose file type is I. The rows go to
        // DALDatabase.ExecuteReader with the caller's BorrowReader.
        dbCommand = this.currentDatabase.GetSqlStringCommand(vSelQuery);
        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null)
          dbCommand.Dispose();
      }
      return vFileName;
    }
    /// <summary>
    /// The Certificate File name for Digital Signature
    /// </summary>
    /// <param name="vFirmNumber"></param>
    /// <returns></returns>
    public string GetDigitalSignature(int vFirmNumber)
    {
      // Reads the firm's certificate file name as a single scalar string from its parameter row.
      // vFirmNumber is an int, so it is formatted into the SQL as digits.
      string vFileName = null;
      DbCommand dbCommand = null;
      string vSelQuery = string.Empty;
      try
      {
        vSelQuery = string.Format(@"Select cdigicertificate From TBLCDSLPARAMETER Where nfirmnumber={0} ", vFirmNumber);
        dbCommand = this.currentDatabase.GetSqlStringCommand(vSelQuery);
        vFileName = DALDatabase.ExecuteScalarString(this.currentDatabase, dbCommand);
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null)
          dbCommand.Dispose();
      }
      return vFileName;
    }
    /// <summary>
    /// Method to know the number of client records
    /// </summary>
    /// <param name="vFirmNumber"></param>
    /// <returns></returns>
    public double GetClientRecords(int vFirmNumber)
    {
      // Counts the firm's client master rows and returns the count as a double. The count stays 0
      // if the query fails and SendException returns.
      double vClientCount = 0;
      DbCommand dbCommand = null;
      string vSelQuery = string.Empty;
      try
      {
        vSelQuery = string.Format(@"Select count(*) From TBLCDSLCLMAST Where nfirmnumber={0} ", vFirmNumber);
        dbCommand = this.currentDatabase.GetSqlStringCommand(vSelQuery);
        vClientCount = DALDatabase.ExecuteScalarDouble(this.currentDatabase, dbCommand);
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null)
          dbCommand.Dispose();
      }
      return vClientCount;
    }
    /// <summary>
    /// Calls the Store Procedure to import an POA or Normal Instruction File
    /// Import.bas
    /// </summary>
    /// <param name="vParamSC"></param>
    /// <param name="vImportStats"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public string ImportInstructionsData(InstructionsParamSC vParamSC, out ImportStatsSC vImportStats, BorrowReader vBorrowReader)
    {
      // Imports a POA or normal instruction file. The role comes from MainWindowType, the
      // procedure from the format named in icoption, and the outcome goes out through
      // vImportStats.
      DbCommand dbCommand = null;
      vImportStats = null;
      string vResult = null;
      try
      {
        TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
        objValidateConnection.OraConnection = this.currentDatabase;
        //Get Role Rights....
        if (vParamSC.MainWindowType.ToString() == "ImportPOAInstructions")
        {
          // Roles here are keyed on MainWindowType, not ImportType.
          string vMessage = objValidateConnection.checkRoles("CDSLIMPINSTPOA", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vParamSC.MainWindowType.ToString() == "ImportInstructions")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPINSTNORMAL", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }

        vImportStats = new ImportStatsSC();
        // Convert.ToString of an enum value gives its member name, so this looks for First Format
        // or Second Format inside icoption. Either one selects the sp_importldeasiinst procedure.
        if (vParamSC.icoption.Contains(Convert.ToString(InstructionsParamSC.SelectTypeFormat.First) + " Format")
          || vParamSC.icoption.Contains(Convert.ToString(InstructionsParamSC.SelectTypeFormat.Second) + " Format"))
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importldinstructions.sp_importldeasiinst");
        else
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importldinstructions.sp_importldinstructions");
        DALDatabase.SetResult(this.currentDatabase, dbCommand);
        // The success count is read below as an int, matching this Int32 output parameter.
        this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int32, int.MaxValue);
        this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vParamSC.infirmnumber);
        this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vParamSC.icmainoption);
        this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vParamSC.icoption);
        this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vParamSC.icimportfilename);
        this.currentDatabase.AddInParameter(dbCommand, "icusername", DbType.String, vParamSC.icusername);
        this.currentDatabase.AddInParameter(dbCommand, "idimpexpdate", DbType.String, vParamSC.idimpexpdate );
        this.currentDatabase.AddInParameter(dbCommand, "icimpexptime", DbType.String, vParamSC.icimpexptime);
        this.currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, vParamSC.icfiledirectory);
        this.currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int32, vParamSC.infiletype);
        this.currentDatabase.AddInParameter(dbCommand, "icchecksettlement", DbType.String, vParamSC.icchecksettlement);
        this.currentDatabase.AddInParameter(dbCommand, "icsettlement", DbType.String, vParamSC.icsettlement);
        this.currentDatabase.AddInParameter(dbCommand, "inpmstransfer", DbType.Int32, vParamSC.inpmstransfer);
        this.currentDatabase.AddInParameter(dbCommand, "icpoaimport", DbType.String, vParamSC.icpoaimport);

        this.currentDatabase.AddInParameter(dbCommand, "icdigital", DbType.String, vParamSC.ISDIGITALIMPORT);
        this.currentDatabase.AddInParameter(dbCommand, "intransfercode", DbType.String, vParamSC.InstReasoncode);

        // The same two-format test is repeated so that icautoimport N is bound only for the
        // procedure chosen above. The two tests must stay identical, or the parameter set and the
        // procedure disagree.
        if (vParamSC.icoption.Contains(Convert.ToString(InstructionsParamSC.SelectTypeFormat.First) + " Format")
            || vParamSC.icoption.Contains(Convert.ToString(InstructionsParamSC.SelectTypeFormat.Second) + " Format"))
          this.currentDatabase.AddInParameter(dbCommand, "icautoimport", DbType.String, "N");            
          
        this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
        vImportStats.NSUCESSFULNOOFLINES = this.currentDatabase.GetValue<int>(dbCommand, "onsuccessrecs");
        // Success count and result text go to vImportStats.
        vImportStats.CRESULT = DALDatabase.GetResult(this.currentDatabase, dbCommand);
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
      }
      return vResult;
    }   
    /// <summary>
    /// Calls the Store Procedure to import a Holding/Dormant File
    /// Import.bas
    /// </summary>
    /// <param name="vImportParam"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportHolding(ref ImportParamSC vImportParam, BorrowReader vBorrowReader)
    {
            // Imports holding files. The two harmonized kinds go to the new transactions package
            // with file code HOLD, the rest go to the transaction read, and DPM3 can then push
            // holding data to LD.
            List<string> vOutparamValues = new List<string>();
            string lineval = string.Empty;
            DbCommand dbCommand = null;
            DbCommand dbCommand2 = null;
            try
            {
                TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
                objValidateConnection.OraConnection = this.currentDatabase;
                //Get Role Rights....
                if (vImportParam.ImportType.ToString() == "ImportHoldingDPM3")
                {
                    string vMessage = objValidateConnection.checkRoles("CDSLIMPHOLDINGDPM3", CurrUserObj.LoginName, 0);
                    if (vMessage != "OK") DALException.SendMessage(vMessage);
                }
                else if (vImportParam.ImportType.ToString() == "ImportHolding")
                {
                    string vMessage = objValidateConnection.checkRoles("CDSLIMPHOLDINGDPM45", CurrUserObj.LoginName, 0);
                    if (vMessage != "OK") DALException.SendMessage(vMessage);
                }
                else if (vImportParam.ImportType.ToString() == "ImportHoldingDPK7Harmonized")
                {
                    // DPK7 harmonized reuses the DPM3 role. DPK8 harmonized is not named, so it
                    // gets no role check here.
                    string vMessage = objValidateConnection.checkRoles("CDSLIMPHOLDINGDPM3", CurrUserObj.LoginName, 0);
                    if (vMessage != "OK") DALException.SendMessage(vMessage);
                }

        if ((int)vImportParam.ImportType == (int)ImportType.ImportHoldingDPK8Harmonized || (int)vImportParam.ImportType == (int)ImportType.ImportHoldingDPK7Harmonized)
        {
                // Both harmonized kinds send HOLD. The Holding-DPK7 option test assigns the same
                // value again.
                vImportParam.icfilecode = "HOLD";
                if (vImportParam.icoption == "Holding-DPK7")
                {
                    vImportParam.icfilecode = "HOLD";
                    }
                    dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdsltransactionsnew.sp_importfile");
                    DALDatabase.SetResult(this.currentDatabase, dbCommand);
                    this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
                    this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportParam.infirmnumber);
                    this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportParam.icfilecode);
                    this.currentDatabase.AddInParameter(dbCommand, "ictrandate", DbType.String, DALDatabase.GetDate(vImportParam.ictrandate));
                    this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportParam.icmainoption);
                    this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportParam.icoption);
                    // The file name sent is HarmonizedfileName, as in the harmonized DPM6 path of
                    // ImportTransactions.
                    this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportParam.HarmonizedfileName);
                    this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
                    this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_displaynil");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_displayfresh");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_crtransaction");
                    DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
                    // CRESULT takes ocresult by name and is returned as the only entry.
                    vImportParam.CRESULT = DALDatabase.GetValue(this.currentDatabase, dbCommand, "ocresult");
                    vOutparamValues.Add(vImportParam.CRESULT);
                }
                else
        {
          // Non-harmonized holding kinds use the transaction read with the caller's options and
          // ictrandate.
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdsltransactions.spreadlines");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "ontotalrecords", DbType.Int64, 100);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
          this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.AnsiString, 100);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportParam.icimportfilename);
          this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportParam.icmainoption);
          this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportParam.icoption);
          this.currentDatabase.AddInParameter(dbCommand, "icimportdate", DbType.String, DALDatabase.GetDate(vImportParam.ictrandate));
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_crtransaction");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_displaynil");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_displayfresh");
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
          // This path also reads ocresult by name rather than through GetResult, and returns it as
          // the single entry.
          vImportParam.CRESULT = DALDatabase.GetValue(this.currentDatabase, dbCommand, "ocresult");
          vOutparamValues .Add( vImportParam.CRESULT);
          if (vImportParam.ImportType.ToString() == "ImportHoldingDPM3")
          {
                        // A CRESULT that starts with ERROR ends the method before the LD step. A
                        // CRESULT shorter than five characters, or a null one, makes this test
                        // throw into the catch block.
                        if (vImportParam.CRESULT.Substring(0, 5) == "ERROR")
                        {
                            return vOutparamValues;
                        }
              // The LD holding load needs a non-blank icldconstring, icupdateholdinginld equal to
              // Y, and icimpholdingusingdpm4 equal to N.
              if (vImportParam.icldconstring.Trim() != "" && vImportParam.icupdateholdinginld == "Y" && vImportParam.icimpholdingusingdpm4 == "N")
              {
                DAL.Authentication.DataDAL dataDAL = new DAL.Authentication.DataDAL(CurrUserObj);
                // Same year key as ImportFile: characters 2-3 and 7-8 of icCurFinYear, so
                // abcd-efgh gives cdgh.
                string vMessage = dataDAL.checkLdConnection(vImportParam.infirmnumber, vImportParam.icCurFinYear.Substring(2, 2) + vImportParam.icCurFinYear.Substring(7, 2));
                if (vMessage == "OK")
                 {
                    dbCommand2 = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_ldpoastock.sp_ldholdingdata");
                    this.currentDatabase.AddInParameter(dbCommand2, "icfirmnumber", DbType.String, vImportParam.icldfirmnumber);
                    this.currentDatabase.AddInParameter(dbCommand2, "icFinancialyear", DbType.String, vImportParam.icCurFinYear);
                    this.currentDatabase.AddInParameter(dbCommand2, "idTrandate", DbType.String, DALDatabase.GetDate(vImportParam.ictrandate));
                    this.currentDatabase.AddInParameter(dbCommand2, "icdpid", DbType.String, vImportParam.icdpid);
                    this.currentDatabase.AddInParameter(dbCommand2, "icImportFile", DbType.String, vImportParam.icimportEodfilename);
                    this.currentDatabase.AddInParameter(dbCommand2, "icMainFilename", DbType.String, vImportParam.icimportEodfilename);
                    this.currentDatabase.AddInParameter(dbCommand2, "icFiledirectory", DbType.String, "LDOUTPUT");
                    // Each checkbox flag becomes 1 when it is Y, and 0 for any other value,
                    // including null.
                    this.currentDatabase.AddInParameter(dbCommand2, "inIgnoreHolidays", DbType.Int64, vImportParam.ChkIgnoreHolidaysDefault == "Y" ? 1 : 0);
                    this.currentDatabase.AddInParameter(dbCommand2, "inIgnoreinactive", DbType.Int64, vImportParam.ChkIgnoreInactive == "Y" ? 1 : 0);
                    this.currentDatabase.AddInParameter(dbCommand2, "inignorenonpoa", DbType.Int64, vImportParam.ChkUIgnoreNonPOA == "Y" ? 1 : 0);
                    Analyser.AnalyseParameter(dbCommand2, false);
                    DALDatabase.ExecuteReader(this.currentDatabase, dbCommand2, vBorrowReader);
                  }
                else
                  {
                    // When LD does not answer OK, the answer is stored in LDUPDATERESULT with an
                    // Error prefix. lineval is still empty at this point, so CRESULT keeps its
                    // value.
                    vImportParam.LDUPDATERESULT = "Error" + vMessage;
                    vImportParam.CRESULT = lineval == "" ? vImportParam.CRESULT : vImportParam.CRESULT + " And " + Environment.NewLine + lineval;
                  }
              }
            }
          }
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
        if (dbCommand2 != null) dbCommand2.Dispose();
        
      }
      return vOutparamValues;
    }
    /// <summary>
    /// Calls the Store Procedure to import a BO Details File
    /// Import.bas
    /// </summary>
    /// <param name="vImportParam"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public string ImportBoDetails(ref ImportParamSC vImportParam, BorrowReader vBorrowReader)
    {
      // Reads a BO details file through the generic master read and reports the result in
      // vImportParam.CRESULT. No role is checked and no caller marker is bound.
      string vResult = null;
      DbCommand dbCommand = null;
      try
      {
        dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_readlines");
        DALDatabase.SetResult(this.currentDatabase, dbCommand);
        this.currentDatabase.AddOutParameter(dbCommand, "onumberoflines", DbType.Int64, 100);
        this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
        this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.AnsiString, 100);
        // The firm number is bound as Int16 here, which holds values only up to 32767.
        this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int16, vImportParam.infirmnumber);
        this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportParam.icfilecode);
        this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportParam.icimportfilename);
        this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
        this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
                this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
        vImportParam.CRESULT = DALDatabase.GetResult(this.currentDatabase, dbCommand);
            }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null)
          dbCommand.Dispose();
      }
      return vResult;
    }
    /// <summary>
    /// Calls the Store Procedure to import a SMS Alert File
    /// Import.bas
    /// </summary>
    /// <param name="vImportParamSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public string ImportSMSAlert(ref ImportParamSC vImportParamSC, BorrowReader vBorrowReader)
    {
      // Reads an SMS alert file with the generic master read and returns the result text directly,
      // not in a list.
      string vImportResult = string.Empty;
      DbCommand dbCommand = null;
      try
      {
        dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_readlines");
        DALDatabase.SetResult(this.currentDatabase, dbCommand);
        this.currentDatabase.AddOutParameter(dbCommand, "onumberoflines", DbType.Int64, 100);
        this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
        this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.AnsiString, 100);
        this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportParamSC.infirmnumber);
        this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportParamSC.icfilecode);
        this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportParamSC.icimportfilename);
        this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
        this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
        // The caller marker is the lower-case literal .net in this call.
        this.currentDatabase.AddInParameter(dbCommand, "iccalledfrom", DbType.String, ".net");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
        vImportResult = DALDatabase.GetResult(this.currentDatabase, dbCommand);
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null)
          dbCommand.Dispose();
      }
      return vImportResult;
    }
    /// <summary>
    /// NBFC FILES IMPORTATION
    /// </summary>
    /// <param name="vImportSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportNBFCFiles(ImportParamSC vImportSC, BorrowReader vBorrowReader)
    {
      // Imports NBFC pledge files. Unpledge uses its own procedure, pledge uses the setup
      // procedure, and every other kind uses the pledge instructions procedure. Each returns the
      // result text and success count.
      List<string> vOutparamValues = new List<string>();
      DbCommand dbCommand = null;
      try
      {
        TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
        objValidateConnection.OraConnection = this.currentDatabase;
        //Get Role Rights....        
        if (vImportSC.ImportType.ToString() == "ImportNBFCPledge")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPNBFCPLEDGE", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportNBFCAutoUnpledge")
        {
          // Auto-unpledge and unpledge check the same role.
          string vMessage = objValidateConnection.checkRoles("CDSLIMPNBFCUNPLEDGE", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportNBFCUnpledge")
        {
            string vMessage = objValidateConnection.checkRoles("CDSLIMPNBFCUNPLEDGE", CurrUserObj.LoginName, 0);
            if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportNBFCConfiscate")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPRESPONSENBFCCON", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }

        // Unpledge is the only kind here executed without the trailing true argument.
        if (vImportSC.ImportType == ImportType.ImportNBFCUnpledge)
        {
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spimpunpledgeinstructions");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
          this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
          this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
          this.currentDatabase.AddInParameter(dbCommand, "icusername", DbType.String, vImportSC.icusername);
          // ictrandate is DCLOSINGRATEDATE when set, else DefaultValue.Date, as dd/MM/yyyy.
          this.currentDatabase.AddInParameter(dbCommand, "ictrandate", DbType.String, vImportSC.DCLOSINGRATEDATE.HasValue ? vImportSC.DCLOSINGRATEDATE.Value.ToString("dd/MM/yyyy") : DefaultValue.Date.ToString("dd/MM/yyyy"));
          this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          Analyser.AnalyseParameter(dbCommand, false);
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
          vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
        }
        else
        {
                    // Pledge goes to the setup procedure. Auto-unpledge, confiscate and any other
                    // kind reaching this branch go to the instructions procedure.
                    if (vImportSC.ImportType == ImportType.ImportNBFCPledge)
                        dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spimppledgesetupinst");
                    else
                        dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spimppledgeinstructions");
                    DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
          this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
          this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
          this.currentDatabase.AddInParameter(dbCommand, "icusername", DbType.String, vImportSC.icusername);
          this.currentDatabase.AddInParameter(dbCommand, "ictrandate", DbType.String, vImportSC.DCLOSINGRATEDATE.HasValue ? vImportSC.DCLOSINGRATEDATE.Value.ToString("dd/MM/yyyy") : DefaultValue.Date.ToString("dd/MM/yyyy"));
          this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          Analyser.AnalyseParameter(dbCommand, false);
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
          vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
        }
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
      }
      return vOutparamValues;
    }

    /// <summary>
    /// IMPORT MARGIN PLEDGE FILES.
    /// </summary>
    /// <param name="vImportSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportMarginPledgeFromLDFiles(ImportParamSC vImportSC, BorrowReader vBorrowReader)
    {
      // Imports margin pledge, repledge, unpledge and confiscate files. Any other kind falls back
      // to the NBFC pledge procedures in the last branch.
      List<string> vOutparamValues = new List<string>();
      DbCommand dbCommand = null;
      try
      {
        TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
        objValidateConnection.OraConnection = this.currentDatabase;
        //Get Role Rights....        
        if (vImportSC.ImportType.ToString() == "ImportMarginPledgeFromLD")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPMARGINPLEDGESETUP", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        // The role checks are separate if statements rather than an else chain. Each tests a
        // different name, so at most one runs.
        if (vImportSC.ImportType.ToString() == "ImportMarginRePledgeFromLD")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPMARGINREPLEDGESETUP", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        if (vImportSC.ImportType.ToString() == "ImportMarginUnPledgeFromLD")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPMARGINUNPLEDGESETUP", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        if (vImportSC.ImportType.ToString() == "ImportMarginConfiscateFromLD")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPMARGINCONFISCATESETUP", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }

        // Pledge and repledge share one procedure. Between the two, only the caller's icmainoption
        // and icoption differ.
        if (vImportSC.ImportType == ImportType.ImportMarginPledgeFromLD || vImportSC.ImportType == ImportType.ImportMarginRePledgeFromLD)
        {
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginpledge.sp_importldpledge");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccess", DbType.Int64, 100);
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
          this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
          this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
          // icautoimport is bound as N on every margin call.
          this.currentDatabase.AddInParameter(dbCommand, "icautoimport", DbType.String, "N");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          Analyser.AnalyseParameter(dbCommand, false);
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
          vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccess"));
        }
        else if (vImportSC.ImportType == ImportType.ImportMarginUnPledgeFromLD)
        {
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginunpledge.sp_importldunpledge");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccess", DbType.Int64, 100);
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
          this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
          this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
          this.currentDatabase.AddInParameter(dbCommand, "icautoimport", DbType.String, "N");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          Analyser.AnalyseParameter(dbCommand, false);
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
          vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccess"));
        }
        else if (vImportSC.ImportType == ImportType.ImportMarginConfiscateFromLD)
        {
          // Confiscate declares only the record and impexp cursors, with no result cursor.
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginconfiscate.sp_importldconfiscate");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccess", DbType.Int64, 100);
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
          this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
          this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
          this.currentDatabase.AddInParameter(dbCommand, "icautoimport", DbType.String, "N");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          Analyser.AnalyseParameter(dbCommand, false);
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
          vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccess"));
        }
        else
        {
          // Fallback for other kinds, with the same procedures and parameters as the non-unpledge
          // branch of ImportNBFCFiles.
          if (vImportSC.ImportType == ImportType.ImportNBFCPledge)
            dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spimppledgesetupinst");
          else
            dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spimppledgeinstructions");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
          this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
          this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
          this.currentDatabase.AddInParameter(dbCommand, "icusername", DbType.String, vImportSC.icusername);
          this.currentDatabase.AddInParameter(dbCommand, "ictrandate", DbType.String, vImportSC.DCLOSINGRATEDATE.HasValue ? vImportSC.DCLOSINGRATEDATE.Value.ToString("dd/MM/yyyy") : DefaultValue.Date.ToString("dd/MM/yyyy"));
          this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          Analyser.AnalyseParameter(dbCommand, false);
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
          vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
        }
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
      }
      return vOutparamValues;
    }
    /// <summary>
    /// IMPORT MTF PLEDGE FILES.
    /// </summary>
    /// <param name="vImportSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportMTFPledge(ImportParamSC vImportSC, BorrowReader vBorrowReader)
    {
      // Imports MTF pledge, unpledge and confiscate files, each through its own procedure. A kind
      // outside these three creates no command and returns an empty list.
      List<string> vOutparamValues = new List<string>();
      DbCommand dbCommand = null;
      try
      {
        TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
        objValidateConnection.OraConnection = this.currentDatabase;
        //Get Role Rights....        
        if (vImportSC.ImportType.ToString() == "ImportMTFPledge")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPMTFPLEDGESETUP", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        if (vImportSC.ImportType.ToString() == "ImportMTFUnPledge")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPMTFUNPLEDGESETUP", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        if (vImportSC.ImportType.ToString() == "ImportMTFConfiscate")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPMTFCONFISCATESETUP", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }

                // Each kind has its own procedure and there is no fallback branch.
                if (vImportSC.ImportType == ImportType.ImportMTFPledge)
                {
                    dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_mtfpledge.sp_importldpledge");
                    DALDatabase.SetResult(this.currentDatabase, dbCommand);
                    this.currentDatabase.AddOutParameter(dbCommand, "onsuccess", DbType.Int64, 100);
                    this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
                    this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
                    this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
                    this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
                    this.currentDatabase.AddInParameter(dbCommand, "icautoimport", DbType.String, "N");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
                    Analyser.AnalyseParameter(dbCommand, false);
                    DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
                    vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
                    vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccess"));
                }
                else if (vImportSC.ImportType == ImportType.ImportMTFUnPledge)
                {
                    dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_mtfpledge.sp_importldunpledge");
                    DALDatabase.SetResult(this.currentDatabase, dbCommand);
                    this.currentDatabase.AddOutParameter(dbCommand, "onsuccess", DbType.Int64, 100);
                    this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
                    this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
                    this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
                    this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
                    this.currentDatabase.AddInParameter(dbCommand, "icautoimport", DbType.String, "N");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
                    Analyser.AnalyseParameter(dbCommand, false);
                    DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
                    vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
                    vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccess"));
                }
                else if (vImportSC.ImportType == ImportType.ImportMTFConfiscate)
                {
                    dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_mtfpledge.sp_importldconfiscate");
                    DALDatabase.SetResult(this.currentDatabase, dbCommand);
                    this.currentDatabase.AddOutParameter(dbCommand, "onsuccess", DbType.Int64, 100);
                    this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
                    this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
                    this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
                    this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
                    this.currentDatabase.AddInParameter(dbCommand, "icautoimport", DbType.String, "N");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
                    this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
                    Analyser.AnalyseParameter(dbCommand, false);
                    DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
                    vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
                    vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccess"));
                }

            }
            catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
      }
      return vOutparamValues;
    }


    /// <summary>
    /// IMPORT NORMAL PLEDGE FILES.
    /// </summary>
    /// <param name="vImportSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportNormalPledge(ImportParamSC vImportSC, BorrowReader vBorrowReader)
    {
      // Same shape as ImportMTFPledge for normal pledge, unpledge and confiscate. Any other kind
      // creates no command and returns an empty list.
      List<string> vOutparamValues = new List<string>();
      DbCommand dbCommand = null;
      try
      {
        TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
        objValidateConnection.OraConnection = this.currentDatabase;
        //Get Role Rights....        
        if (vImportSC.ImportType.ToString() == "ImportNormalPledge")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPNORMALPLEDGESETUP", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        if (vImportSC.ImportType.ToString() == "ImportNormalUnPledge")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPNORMALUNPLEDGESETUP", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        if (vImportSC.ImportType.ToString() == "ImportNormalConfiscate")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPNORMALCONFISCATESETUP", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }

        if (vImportSC.ImportType == ImportType.ImportNormalPledge)
        {
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_normalpledge.sp_importldpledge");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccess", DbType.Int64, 100);
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
          this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
          this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
          this.currentDatabase.AddInParameter(dbCommand, "icautoimport", DbType.String, "N");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          Analyser.AnalyseParameter(dbCommand, false);
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
          vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccess"));
        }
        else if (vImportSC.ImportType == ImportType.ImportNormalUnPledge)
        {
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_normalpledge.sp_importldunpledge");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccess", DbType.Int64, 100);
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
          this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
          this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
          this.currentDatabase.AddInParameter(dbCommand, "icautoimport", DbType.String, "N");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          Analyser.AnalyseParameter(dbCommand, false);
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
          vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccess"));
        }
        else if (vImportSC.ImportType == ImportType.ImportNormalConfiscate)
        {
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_normalpledge.sp_importldconfiscate");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccess", DbType.Int64, 100);
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
          this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
          this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
          this.currentDatabase.AddInParameter(dbCommand, "icautoimport", DbType.String, "N");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          Analyser.AnalyseParameter(dbCommand, false);
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
          vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccess"));
        }
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
      }
      return vOutparamValues;
    }

    /// <summary>
    /// IMPORT THE BANK STATEMENT
    /// </summary>
    /// <param name="vTempBankStatementParam"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public string ImportBankStatement(TempBankStatementParam vTempBankStatementParam, BorrowReader vBorrowReader)
    {
      // Imports a bank statement file. The role is checked on every call, with no test of the
      // import kind.
      string vOutparamValue = string.Empty;
      DbCommand dbCommand = null;
      try
      {
        TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
        objValidateConnection.OraConnection = this.currentDatabase;
        //Get Role Rights....                    
        string vMessage = objValidateConnection.checkRoles("CDSLIMPBANKSTATEMENT", CurrUserObj.LoginName, 0);
        if (vMessage != "OK") DALException.SendMessage(vMessage);

        dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_bankreco.sp_impbankstatement");
        DALDatabase.SetResult(this.currentDatabase, dbCommand);
        this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vTempBankStatementParam.infirmnumber);
        this.currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vTempBankStatementParam.icuact);
        this.currentDatabase.AddInParameter(dbCommand, "icbank", DbType.String, vTempBankStatementParam.icbank);
        this.currentDatabase.AddInParameter(dbCommand, "icbankcode", DbType.String, vTempBankStatementParam.icbankcode);
        this.currentDatabase.AddInParameter(dbCommand, "icbankaccountno", DbType.String, vTempBankStatementParam.icbankaccountno);
        this.currentDatabase.AddInParameter(dbCommand, "icimportfile", DbType.String, vTempBankStatementParam.icimportfile);  
        this.currentDatabase.AddInParameter(dbCommand, "icfiletype", DbType.String, vTempBankStatementParam.icfiletype);
        this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");        
        Analyser.AnalyseParameter(dbCommand, false);
        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
        // Returns the result text alone.
        vOutparamValue = DALDatabase.GetResult(this.currentDatabase, dbCommand);
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
      }
      return vOutparamValue;
    }
    /// <summary>
    /// Easiest And Common Response Files Importation
    /// </summary>
    /// <param name="vImportSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportEasiestAndCommonResponse(ImportParamSC vImportSC, BorrowReader vBorrowReader)
    {
      // Imports common or easiest response files. The harmonized common response goes to the new
      // response package with fixed option strings; all others go to the response read.
      List<string> vOutparamValues = new List<string>();
      DbCommand dbCommand = null;
      try
      {
        TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
        objValidateConnection.OraConnection = this.currentDatabase;
        //Get Role Rights....        
        if (vImportSC.ImportType.ToString() == "ImportCommonResponse" || vImportSC.ImportType.ToString() == "ImportCommonResponseHarmonized")
        {
          // Both common response kinds share this role check. The harmonized one is still told
          // apart by name below.
          string vMessage = objValidateConnection.checkRoles("CDSLIMPRESPONSEDPM6", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        else if (vImportSC.ImportType.ToString() == "ImportEasiestResponse")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPRESPONSEDPR2", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }

        if (vImportSC.ImportType.ToString() == "ImportCommonResponseHarmonized")
        {
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslresponsenew.spimpcdslresponse");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
          // The main option and option texts are fixed literals, not the caller's values, and are
          // sent exactly as written.
          this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, "CommonFileResponse");
          this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, "CommonFileRespone(Harmonize)");
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.HarmonizedfileName);
          this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
          this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          Analyser.AnalyseParameter(dbCommand, false);
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader,true);
          vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
        }
        else
        {
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslresponse.sp_readlines");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "onumberoflines", DbType.Int64, 100);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
          this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.AnsiString, 100);
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
          this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportSC.icfilecode);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
          this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
          this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
          this.currentDatabase.AddInParameter(dbCommand, "iccalledfrom", DbType.String, ".NET");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          Analyser.AnalyseParameter(dbCommand, false);
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
          vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
          // The non-harmonized list has four entries: result, line count, success count and file
          // date. The harmonized list has two.
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onumberoflines"));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofiledate"));
        }
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
      }
      return vOutparamValues;
    }
    /// <summary>
    /// Pledge Unpledge Files
    /// </summary>
    /// <param name="vImportParamSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportPledgeUnpledgeData(ImportParamSC vImportParamSC, BorrowReader vBorrowReader)
    {
      // Builds one of two commands, the margin DP37 import or the transaction read, then runs it
      // in one shared step and returns only the result text.
      List<string> vOutparamValues = new List<string>();
      DbCommand dbCommand = null;
      try
      {
        TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
        objValidateConnection.OraConnection = this.currentDatabase;
        //Get Role Rights....        
        if (vImportParamSC.ImportType.ToString() == "ImportPledgeUnPledge" ||
            vImportParamSC.ImportType.ToString() == "ImportPledgeUnPledgeMargin")
        {
          // Both pledge kinds check the same role. Other kinds run unchecked.
          string vMessage = objValidateConnection.checkRoles("CDSLPLEDGEUNPLEDGEIMP", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        if (vImportParamSC.ImportType.ToString() == "ImportPledgeUnPledgeMargin")
        {
          // The margin path types both counts as Int32 and sends the firm number as Int32.
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginpledge.sp_importdp37");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "ontotalrecords", DbType.Int32, 100);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int32, 100);
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vImportParamSC.infirmnumber);
          this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportParamSC.icmainoption);
          this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportParamSC.icoption);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportParamSC.icimportfilename);
          this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
          this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
        }
        else
        {
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdsltransactions.spreadlines");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "ontotalrecords", DbType.Int32, 100);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
          this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.String, 100);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportParamSC.icimportfilename);
          this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportParamSC.icmainoption);
          this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportParamSC.icoption);
          this.currentDatabase.AddInParameter(dbCommand, "icimportdate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails"); 
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_crtransaction");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_displaynil");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_displayfresh");
        }
        // Both branches reach this one execution, which runs without AnalyseParameter.
        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
        // The out counts are not read back; the list holds only the result.
        vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
      }
      return vOutparamValues;
    }
    /// <summary>
    /// Importation of DPF7 File.
    /// </summary>
    /// <param name="vImportParamSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportDormantTransactionsDPF7(ImportParamSC vImportParamSC, BorrowReader vBorrowReader)
    {
      // Reads a DPF7 file through the response read with the caller's icfilecode. Returns the
      // result, success count and file date.
      List<string> vOutparamValues = new List<string>();
      DbCommand dbCommand = null;
      try
      {
        TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
        objValidateConnection.OraConnection = this.currentDatabase;
        //Get Role Rights....        
        if (vImportParamSC.ImportType.ToString() == "ImportDormantTransactionsDPF7")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPHOLDINGDPF7", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslresponse.sp_readlines");
        DALDatabase.SetResult(this.currentDatabase, dbCommand);
        this.currentDatabase.AddOutParameter(dbCommand, "onnumberoflines", DbType.Int32, 100);
        this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
        this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.String, 100);
        this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vImportParamSC.infirmnumber);
        this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportParamSC.icfilecode);
        this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportParamSC.icimportfilename);
        this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
        this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
        this.currentDatabase.AddInParameter(dbCommand, "iccalledfrom", DbType.String, ".NET");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
        vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
        vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
        vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofiledate"));
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
      }
      return vOutparamValues;
    }
    /// <summary>
    /// DPJ9 File Importation
    /// </summary>
    /// <param name="vImportParamSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportHoldingValuationDPJ9(ImportParamSC vImportParamSC, BorrowReader vBorrowReader)
    {
      // Reads a DPJ9 file through the transaction read, using ictrandate as dd/MM/yyyy for the
      // import date. Returns the result, total records, success count and file date.
      List<string> vOutparamValues = new List<string>();
      DbCommand dbCommand = null;
      try
      {
        TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
        objValidateConnection.OraConnection = this.currentDatabase;
        //Get Role Rights....        
        if (vImportParamSC.ImportType.ToString() == "ImportHoldingValuationDPJ9")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPHOLDINGDPJ9", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdsltransactions.spreadlines");
        DALDatabase.SetResult(this.currentDatabase, dbCommand);
        this.currentDatabase.AddOutParameter(dbCommand, "ontotalrecords", DbType.Int32, 100);
        this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
        this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.String, 100);
        this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportParamSC.icimportfilename);
        this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportParamSC.icmainoption);
        this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportParamSC.icoption);
        this.currentDatabase.AddInParameter(dbCommand, "icimportdate", DbType.String, vImportParamSC.ictrandate.ToString("dd/MM/yyyy"));
        this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_crtransaction");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_displaynil");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_displayfresh");
        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
        vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
        vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ontotalrecords"));
        vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
        vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofiledate"));
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
      }
      return vOutparamValues;
    }
    /// <summary>
    /// Bo Setup FILE
    /// DP59 and DP09
    /// </summary>
    /// <param name="vImportParamSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportBoSetup(ImportParamSC vImportParamSC, BorrowReader vBorrowReader)
    {
      // Imports BO setup response files. The harmonized response goes to the new BO setup
      // procedure; anything else goes to the response read.
      List<string> vOutparamValues = new List<string>();
      DbCommand dbCommand = null;
      try
      {
        TelraVio.ValidateConnection objValidateConnection = new TelraVio.ValidateConnection();
        objValidateConnection.OraConnection = this.currentDatabase;
        //Get Role Rights....        
        if (vImportParamSC.ImportType.ToString() == "ImportBoSetup")
        {
          string vMessage = objValidateConnection.checkRoles("CDSLIMPRESPONSEDP59", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }
        if (vImportParamSC.ImportType.ToString() == "ImportResponseBOHarmonized")
        {
          // The harmonized response checks the same role as ImportBoSetup.
          string vMessage = objValidateConnection.checkRoles("CDSLIMPRESPONSEDP59", CurrUserObj.LoginName, 0);
          if (vMessage != "OK") DALException.SendMessage(vMessage);
        }

        if (vImportParamSC.ImportType == ImportType.ImportResponseBOHarmonized)
        {
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslbosetupnew.sp_impboresponse");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vImportParamSC.infirmnumber);
          this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportParamSC.icmainoption);
          this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportParamSC.icoption);
          // This procedure takes the file name as icfilename.
          this.currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vImportParamSC.icimportfilename);
          this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
          this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          Analyser.AnalyseParameter(dbCommand, false);
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader,true);
          vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
        }
        else
        {
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslresponse.sp_readlines");
          DALDatabase.SetResult(this.currentDatabase, dbCommand);
          this.currentDatabase.AddOutParameter(dbCommand, "onnumberoflines", DbType.Int32, 100);
          this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
          this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.String, 100);
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vImportParamSC.infirmnumber);
          this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportParamSC.icfilecode);
          this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportParamSC.icimportfilename);
          this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DateTime.Now.ToString("dd/MM/yyyy"));
          this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
          this.currentDatabase.AddInParameter(dbCommand, "iccalledfrom", DbType.String, ".NET");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
          this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
          DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
          vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
          // Four entries on this path (result, line count, success count, file date), compared
          // with two on the harmonized path.
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onnumberoflines"));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
          vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofiledate"));
        }
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
      }
      return vOutparamValues;
    }
    /// <summary>
    /// Method which handles the Insta BO Id list.
    /// </summary>
    /// <param name="vImportSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportInstaBOIDList(ImportParamSC vImportSC, BorrowReader vBorrowReader)
    {
      // Reads an Insta BO ID list with the generic master read, with DefaultValue.Date as the file
      // date and no role check. Returns the result and success count.
      List<string> vOutparamValues = new List<string>();
      DbCommand dbCommand = null;
      try
      {
        dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_readlines");
        DALDatabase.SetResult(this.currentDatabase, dbCommand);
        this.currentDatabase.AddOutParameter(dbCommand, "onumberoflines", DbType.Int64, 100);
        this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
        this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.AnsiString, 100);
        this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.String, vImportSC.infirmnumber);
        this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportSC.icfilecode);
        this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
        this.currentDatabase.AddInParameter(dbCommand, "icfiledate", DbType.String, DefaultValue.Date.ToString("dd/MM/yyyy"));
        this.currentDatabase.AddInParameter(dbCommand, "icfiletime", DbType.String, DateTime.Now.ToString("hh:mm"));
        this.currentDatabase.AddInParameter(dbCommand, "iccalledfrom", DbType.String, ".NET");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
        vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
        vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "onsuccessrecs"));
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
      }
      return vOutparamValues;
    }
    /// <summary>
    /// Method which handles the DEMAT file.
    /// </summary>
    /// <param name="vImportSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportDemat(ImportParamSC vImportSC, BorrowReader vBorrowReader)
    {
      // Reads a demat file through the transaction read after fixing FILECODE to DEMA and
      // icmainoption to Demat on the caller's object.
      List<string> vOutparamValues = new List<string>();
      DbCommand dbCommand = null;
      try
      {
        vImportSC.FILECODE = "DEMA";
        // icmainoption is overwritten before it is bound, so the caller's own main option is never
        // sent.
        vImportSC.icmainoption = "Demat";
        dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdsltransactions.spreadlines");
        DALDatabase.SetResult(this.currentDatabase, dbCommand);
        this.currentDatabase.AddOutParameter(dbCommand, "ontotalrecords", DbType.Int64, 100);
        this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
        this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.AnsiString, 100);
        this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
        this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
        this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
        this.currentDatabase.AddInParameter(dbCommand, "icimportdate", DbType.String, DefaultValue.Date.ToString("dd/MM/yyyy"));
        this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_crtransaction");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_displaynil");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_displayfresh");
        Analyser.AnalyseParameter(dbCommand, false);
        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
        // CRESULT and entry 0 both hold the result text; entry 1 is the file date.
        vImportSC.CRESULT = DALDatabase.GetResult(this.currentDatabase, dbCommand);
        vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
        vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofiledate"));
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
      }
      return vOutparamValues;
    }
    /// <summary>
    /// FIU Transactions FILE
    /// </summary>
    /// <param name="vImportSC"></param>
    /// <param name="vBorrowReader"></param>
    /// <returns></returns>
    public List<string> ImportFIUTransaction(ImportParamSC vImportSC, BorrowReader vBorrowReader)
    {
      // Reads an FIU transaction file through its own read procedure with four cursors and no
      // display cursors. Returns the result and the file date.
      List<string> vOutparamValues = new List<string>();
      DbCommand dbCommand = null;
      try
      {
        dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importfiutransactions.Spreadlines");
        DALDatabase.SetResult(this.currentDatabase, dbCommand);
        this.currentDatabase.AddOutParameter(dbCommand, "ontotalrecords", DbType.Int64, 100);
        this.currentDatabase.AddOutParameter(dbCommand, "onsuccessrecs", DbType.Int64, 100);
        this.currentDatabase.AddOutParameter(dbCommand, "ofiledate", DbType.AnsiString, 100);
        this.currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportSC.icimportfilename);
        this.currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, vImportSC.icmainoption);
        this.currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vImportSC.icoption);
        this.currentDatabase.AddInParameter(dbCommand, "icimportdate", DbType.String, DefaultValue.Date.ToString("dd/MM/yyyy"));
        this.currentDatabase.AddCursor(dbCommand, "cur_out_recorddetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_impexpdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_resultdetails");
        this.currentDatabase.AddCursor(dbCommand, "cur_out_crtransaction");
        DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
        vOutparamValues.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
        vOutparamValues.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofiledate"));
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null) dbCommand.Dispose();
      }
      return vOutparamValues;
    }
    /// <summary>
    /// method to get the bill file code data
    /// </summary>
    /// <returns></returns>
    public DataTable GetImportBillFilecodeData()
    {
      // Plain SQL for DP id and category description. Its where clause filters only the category
      // code and has no join condition, so each matching category row is paired with every company
      // row. The first table of the DataSet is returned.
      DataSet dataSet = null;
      DbCommand dbCommand = null;
      StringBuilder sb = null;
      try
      {
        sb = new StringBuilder();
         sb.AppendFormat(" select TBLCDSLCOMPANY.ndpid as ndpid,cCatdesc from TBLCDSLGENCAT,TBLCDSLCOMPANY where ncatcd=28");
                dbCommand = this.currentDatabase.GetSqlStringCommand(sb.ToString());
        dataSet = this.currentDatabase.ExecuteDataSet(dbCommand);
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null)
          dbCommand.Dispose();
      }
      return dataSet.Tables[0];
    }
    /// <summary>
    /// method to get the import bill file data
    /// </summary>
    /// <param name="vImportBillFileParamSC"></param>
    /// <returns></returns>
       public DataSet GetImportBillFileData(ImportBillFileParamSC vImportBillFileParamSC)
    {
      // Builds bill comparison data in two steps. TelraVio.Import fills a DataSet for the firm,
      // date range and file code, then a procedure's cursor is loaded into table TblGr5 of that
      // same DataSet. The result is null unless the access message starts with OK.
      DataSet dataSetBillDetails = null;
      DbCommand dbCommand = null;
      string vSListAccessMessage = "";
      string vTranCodeCon = "";
      try
      {
        {
          #region Object Creation : CDSL managed dll Object
          TelraVio.Import objSlImport = new TelraVio.Import();
          objSlImport.OraConnection = this.currentDatabase;
          #endregion Object Creation : CDSL managed dll Object

          #region Method Call : Dll method to get bill details file
          // Each file code maps to a bracketed list of transaction codes sent as text. Matching is
          // case-sensitive on these lower-case codes, and an unknown code leaves vTranCodeCon as
          // initialised.
          switch (vImportBillFileParamSC.cFileCode)
          {
            case "cicl":
            // cicl and ciov share one list.
            case "ciov":
              {
                vTranCodeCon = "( 42 ,47 , 26) "; break;
              }
            case "epay":
              {
                vTranCodeCon = "( 23) "; break;
              }
            case "ofse":
              {
                vTranCodeCon = "( 10 ,11 , 12 ,13 ,14 , 15) "; break;
              }
            case "onse":
              {
                vTranCodeCon = "(  6 , 7 ,8 , 9) "; break;
              }
            case "idse":
              {
                vTranCodeCon = "(   16 , 17) ";
                break;
              }
            case "nscl":
              {
                vTranCodeCon = "(  18 , 19) "; break;
              }
            case "remt":
              {
                vTranCodeCon = "(  5 , 39) "; break;
              }
            // psor and psee map to the same list, as do pior and piee.
            case "psor":
              {
                vTranCodeCon = "( 20) "; break;
              }
            case "psee":
              {
                vTranCodeCon = "( 20) "; break;
              }
            case "pior":
              {
                vTranCodeCon = "( 22) "; break;
              }
            case "piee":
              {
                vTranCodeCon = "( 22) "; break;
              }
            case "unpl":
              {
                vTranCodeCon = "( 21) "; break;
              }
          }
          // GetDataForCompareFile returns the DataSet and writes its access message into
          // vSListAccessMessage through ref. The final false is passed as given.
          dataSetBillDetails = objSlImport.GetDataForCompareFile(vImportBillFileParamSC.nFirmNumber
                    , vImportBillFileParamSC.dFromDate
                    , vImportBillFileParamSC.dToDate
                    , vImportBillFileParamSC.cFileCode
                    , ref vSListAccessMessage
                    , false);


          // The procedure receives the firm, both dates as dd/MM/yyyy, the transaction code list
          // text and the file code.
          dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_billtran.sp_trnbillcompSL");
          this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vImportBillFileParamSC.nFirmNumber);
          this.currentDatabase.AddInParameter(dbCommand, "icfromdate", DbType.String, vImportBillFileParamSC.dFromDate.ToString("dd/MM/yyyy"));
          this.currentDatabase.AddInParameter(dbCommand, "ictodate", DbType.String, vImportBillFileParamSC.dToDate.ToString("dd/MM/yyyy"));
          this.currentDatabase.AddInParameter(dbCommand, "ictrancode", DbType.String, vTranCodeCon);
          this.currentDatabase.AddInParameter(dbCommand, "icfilecode", DbType.String, vImportBillFileParamSC.cFileCode);
          this.currentDatabase.AddCursor(dbCommand, "cur_out_first_table");
          // LoadDataSet puts the procedure's cursor rows into table TblGr5 of the DataSet returned
          // by the first step.
          this.currentDatabase.LoadDataSet(dbCommand, dataSetBillDetails, "TblGr5");

          // The access check runs only after both data steps have run. A trimmed message not
          // starting with OK returns null, and a trimmed message shorter than two characters makes
          // Substring throw into the catch block.
          if (vSListAccessMessage.Trim().Substring(0, 2) != "OK")
          {
            return (null);
          }
          #endregion Method Call : Dll method to get bill details file

          #region Data Return
          // Returning from inside the try block still runs the finally block, which disposes the
          // command.
          return (dataSetBillDetails);
          #endregion Data Return
        }
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (dbCommand != null)
          dbCommand.Dispose();
      }
      return dataSetBillDetails;
    }
    /// <summary>
    /// Generic Exception Log of Import Module.
    /// </summary>
    /// <param name="vContent"></param>
    private void GenerateLog(string vContent)
    {
      // Appends one line, the text followed by the current time, to Temp.log under the UploadPath
      // setting. The path is plain string concatenation, so uploads/ gives uploads/Temp.log while
      // uploads gives uploadsTemp.log.
      StreamWriter objStreamWriter = new StreamWriter(ConfigurationManager.AppSettings["UploadPath"] + "Temp.log", true);
      objStreamWriter.WriteLine(vContent + " " + DateTime.Now.ToString());
      objStreamWriter.Close();
    }
    #region Saving Slab Charges
    /// <summary>
    /// Saves the client CAS mode charges from the import file.
    /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="CsvFileName"></param>
    /// <param name="vNarration"></param>
    /// <param name="vOption"></param>
    /// <returns></returns>
        public string SaveClCASModeCharges(int vFirmNumber, string CsvFileName, string vNarration, string vOption)
    {
      // Saves CAS mode charges from a CSV file with one procedure call run as a non-query, then
      // returns the ocresult value as text.
      DbCommand vcommand = null;
      string vres = string.Empty;
      try
      {
        vcommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_importcdslmasters.sp_saveclcasmodecharges");
        DALDatabase.SetResult(this.currentDatabase, vcommand);
        this.currentDatabase.AddInParameter(vcommand, "infirmnumber", System.Data.DbType.Int32, vFirmNumber);
        this.currentDatabase.AddInParameter(vcommand, "icimportfilename", System.Data.DbType.String, CsvFileName);
        this.currentDatabase.AddInParameter(vcommand, "icoption", System.Data.DbType.String, vOption);
        this.currentDatabase.AddInParameter(vcommand, "icnarration", System.Data.DbType.String, vNarration);
        this.currentDatabase.ExecuteNonQuery(vcommand);
        // ocresult is not among the parameters added here. It is read back by name after
        // execution.
        vres = DALDatabase.GetValue(this.currentDatabase, vcommand, "ocresult");

      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        if (vcommand != null)
        {
          vcommand.Dispose();
        }
      }
      return vres;
    }
    #endregion
  }
}
