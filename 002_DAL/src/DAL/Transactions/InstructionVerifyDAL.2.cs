/*
 * Reads and saves instruction-verification data for one firm. The lookup methods build either
 * inline SQL over TBLCDSLONMARKET and the holding tables, or a call to a procedure in the
 * dpcdsl.pk_executequeryverify package. They then pass the command and the caller's vBorrowReader
 * to DALDatabase.ExecuteReader, so none of them returns rows itself. The settlement and CMID
 * lookups choose their status filter from the WindowType, and the two instruction readers choose a
 * procedure from InstructionType. SaveInstructionVerify checks the login's role for the chosen
 * option, calls dpcdsl.Sp_instverify and returns its result text, while every method disposes its
 * command in a finally block and passes failures to DALException.SendException.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Globalization;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Transactions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelraVio;
namespace DAL.Transactions
{
    public sealed class InstructionVerifyDAL : DALBase
    {
        /// <summary>
        /// The user object goes to DALBase. SaveInstructionVerify later reads CurrUserObj.LoginName
        /// from the base for its role checks.
        /// </summary>
        public InstructionVerifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Looks up the client's holding of one ISIN on the latest holding date recorded for the
        /// firm. The firm number is written into the text twice, once in the outer filter and once
        /// in the subquery that picks max(dholdingdate) from TBLCDSLDATESNEW, so both use the same
        /// firm. For vFirmNumber 12, both read nfirmnumber = 12. The BO ID and ISIN travel as bind
        /// parameters instead.
        /// </summary>
        public void GetVerifyHoldingDetails(string vClientBOID, string vISINCode, int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand lDBCmd = null;
            string lSQLCommand = string.Empty;
            try
            {

                // Only rows with nholdingtype = 1 on the single latest date match. If the firm has
                // no row in TBLCDSLDATESNEW, max() yields null, the equality is never true and the
                // reader gets no rows.
                lSQLCommand = string.Format(@"select cisincode,nholdingqty from TBLCDSLBOHOLDINGNEW 
where nfirmnumber= {0} and cclientboid=:vClientBOID
and cisincode=:vISINCode and nholdingtype = 1 and dholdingdate=(select max(dholdingdate) 
from TBLCDSLDATESNEW where nfirmnumber = {0}) ",
vFirmNumber);

                lDBCmd = currentDatabase.GetSqlStringCommand(lSQLCommand);
                // These names match the :vClientBOID and :vISINCode placeholders in the text, so
                // renaming one side without the other leaves a placeholder unbound.
                currentDatabase.AddInParameter(lDBCmd, "vClientBOID", DbType.String, vClientBOID);
                currentDatabase.AddInParameter(lDBCmd, "vISINCode", DbType.String, vISINCode);
                DALDatabase.ExecuteReader(currentDatabase, lDBCmd, vBorrowReader);

            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                // Runs after ExecuteReader has returned or after the exception has been handed on,
                // so the command lives only for the length of this call.
                if (lDBCmd != null) lDBCmd.Dispose();
            }
        }

        /// <summary>
        /// Fills the settlement-type list for the window that is open. The window decides which
        /// instruction status is read: 'A' for pending verification, 'R' for re-verify, 'U' for
        /// unverify and 'D' for dormant re-verify. All but the first also need creverify='Y'.
        /// </summary>
        public void GetSettlementDetails(WindowType vWindowType, int vExchangeID, int vFileType, int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand lDBCmd = null;
            string lSQLCommand = string.Empty;
            try
            {
                // The numeric arguments are formatted into quoted literals: exchange 1, file type
                // 2 and firm 12 give NEXCHANGEID='1', nfiletype='2' and nfirmnumber = '12'. The
                // same column is selected twice as cSet1 and cSet2, so each distinct settlement
                // type reaches the reader once, with two columns of equal value.
                if (vWindowType == WindowType.Pending_Instructions_Verification)
                {
                    lSQLCommand = string.Format(@"select distinct cSettlementtype as cSet1,cSettlementtype as cSet2 from TBLCDSLONMARKET 
where NEXCHANGEID='{0}' and nfiletype='{1}' and nfirmnumber = '{2}' and cstatusflag='A' ", vExchangeID, vFileType, vFirmNumber);
                }
                else if (vWindowType == WindowType.Instruction_ReVerify_Outword)
                {
                    lSQLCommand = string.Format(@"select distinct cSettlementtype as cSet1,cSettlementtype as cSet2 from TBLCDSLONMARKET 
where NEXCHANGEID='{0}' and nfiletype='{1}' and nfirmnumber = '{2}' and cstatusflag='R'  and creverify='Y' ", vExchangeID, vFileType, vFirmNumber);
                }
                else if (vWindowType == WindowType.Instruction_UnVerification_Outword)
                {
                    lSQLCommand = string.Format(@"select distinct cSettlementtype as cSet1,cSettlementtype as cSet2 from TBLCDSLONMARKET 
where NEXCHANGEID='{0}' and nfiletype='{1}' and nfirmnumber = '{2}' and cstatusflag='U'  and creverify='Y' ", vExchangeID, vFileType, vFirmNumber);
                }
                else if (vWindowType == WindowType.InstructionVerifyCriteria_SettlementDetailsForDormantRe)
                {
                    lSQLCommand = string.Format(@"select distinct cSettlementtype as cSet1,cSettlementtype as cSet2 from TBLCDSLONMARKET 
where NEXCHANGEID='{0}' and nfiletype='{1}' and nfirmnumber = '{2}' and cstatusflag='D'  and creverify='Y' ", vExchangeID, vFileType, vFirmNumber);
                }


                // For a WindowType outside the four branches, lSQLCommand is still string.Empty
                // when it reaches GetSqlStringCommand.
                lDBCmd = currentDatabase.GetSqlStringCommand(lSQLCommand);
                DALDatabase.ExecuteReader(currentDatabase, lDBCmd, vBorrowReader);

            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDBCmd != null) lDBCmd.Dispose();
            }
        }

        /// <summary>
        /// Lists the distinct CMIDs for one settlement type within the window's status. It uses the
        /// same literal formatting as GetSettlementDetails, with the settlement type added as
        /// '{3}'. Only the pending-verification window ('A') and the re-verify window ('R' with
        /// creverify='Y') have a query here. The unverify and dormant windows that
        /// GetSettlementDetails serves fall through, and the command is built from string.Empty.
        /// </summary>
        public void GetInstructionCMIDDetails(WindowType vWindowType, int vExchangeID, int vFileType, int vFirmNumber, int vSettlementType, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand lDBCmd = null;
            string lSQLCommand = string.Empty;
            try
            {
                if (vWindowType == WindowType.Pending_Instructions_Verification)
                {
                    // ccmid is selected twice, as cmid1 and cmid2, giving the same two-column
                    // shape as the settlement list.
                    lSQLCommand = string.Format(@"select distinct ccmid as cmid1,ccmid as cmid2 from TBLCDSLONMARKET 
where NEXCHANGEID='{0}' and nfiletype='{1}' and nfirmnumber = '{2}' and CSETTLEMENTTYPE = '{3}'  and cstatusflag='A'", vExchangeID, vFileType, vFirmNumber, vSettlementType);
                }
                else if (vWindowType == WindowType.Instruction_ReVerify_Outword)
                {
                    lSQLCommand = string.Format(@"select distinct ccmid as cmid1,ccmid as cmid2 from TBLCDSLONMARKET
where NEXCHANGEID='{0}' and nfiletype='{1}' and nfirmnumber = '{2}' and CSETTLEMENTTYPE = '{3}'  and creverify='Y' and cstatusflag='R' ", vExchangeID, vFileType, vFirmNumber, vSettlementType);
                }

                lDBCmd = currentDatabase.GetSqlStringCommand(lSQLCommand);
                DALDatabase.ExecuteReader(currentDatabase, lDBCmd, vBorrowReader);

            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDBCmd != null) lDBCmd.Dispose();
            }
        }

        /// <summary>
        /// Reads instructions of the interdepository or off-market kind through a procedure with
        /// one output cursor. Both procedures take the same slip-range and issue-date inputs, so
        /// only the procedure name depends on InstructionType. Any other type leaves lDBCmd null
        /// when the parameters are added.
        /// </summary>
        public void GetInterdepositoryOffMarket(InstructionVerifyParamSC vInstructionVerifyParam, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand lDBCmd = null;
            try
            {
                switch ((int)vInstructionVerifyParam.InstructionType)
                {
                    case (int)Instructions.Interdepository:
                        lDBCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getinstinterdepository");
                        break;
                    case (int)Instructions.OffMarket:
                        lDBCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getinstoffmarket");
                        break;
                }

                // The firm number and slip bounds are bound as DbType.Double here.
                // GetOnMarketEarlyPayIn binds its firm number as Int32.
                currentDatabase.AddInParameter(lDBCmd, "Infirmnumber", DbType.Double, vInstructionVerifyParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDBCmd, "Icoption", DbType.String, vInstructionVerifyParam.COPTION);
                currentDatabase.AddInParameter(lDBCmd, "Icbulkverify", DbType.String, vInstructionVerifyParam.CBULKVERIFY);
                currentDatabase.AddInParameter(lDBCmd, "Icrestrict", DbType.String, vInstructionVerifyParam.CRESTRICT);
                currentDatabase.AddInParameter(lDBCmd, "Icselectbranchfamily", DbType.String, vInstructionVerifyParam.CSELECTBRANCHFAMILY);
                currentDatabase.AddInParameter(lDBCmd, "Icselectbranch", DbType.String, vInstructionVerifyParam.CSELECTBRANCH);
                currentDatabase.AddInParameter(lDBCmd, "Icselectfamily", DbType.String, vInstructionVerifyParam.CSELECTFAMILY);
                currentDatabase.AddInParameter(lDBCmd, "Icselectslipcriteria", DbType.String, vInstructionVerifyParam.CSELECTSLIPCRITERIA);
                currentDatabase.AddInParameter(lDBCmd, "Icbranchcode", DbType.String, vInstructionVerifyParam.CBRANCHCODE);
                currentDatabase.AddInParameter(lDBCmd, "Icfamilycode", DbType.String, vInstructionVerifyParam.CFAMILYCODE);
                // The issue date is sent as text in dd/MM/yyyy using InvariantCulture. The
                // separator therefore stays a slash, with two digits for day and month and four
                // for year, whatever the thread's culture.
                currentDatabase.AddInParameter(lDBCmd, "Icdateofissue", DbType.String, vInstructionVerifyParam.DDATEOFISSUE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(lDBCmd, "inslipfrom", DbType.Double, vInstructionVerifyParam.NSLIPFROM);
                currentDatabase.AddInParameter(lDBCmd, "Inslipto", DbType.Double, vInstructionVerifyParam.NSLIPTO);
                // The cursor is declared after all inputs. The extra true argument on the next
                // call appears on every cursor-returning ExecuteReader call in these files, while
                // the plain-SQL readers leave it out.
                DALDatabase.AddCursor(currentDatabase, lDBCmd, "Cur_out_inst_verify");

                DALDatabase.ExecuteReader(currentDatabase, lDBCmd, vBorrowReader, true);

            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDBCmd != null) lDBCmd.Dispose();
            }
        }

        /// <summary>
        /// Same flow as GetInterdepositoryOffMarket, for on-market and early pay-in instructions.
        /// The slip range and issue date are swapped for exchange criteria, exchange id, settlement
        /// type and CMID. The default case leaves lDBCmd null, as an unmatched type does above.
        /// </summary>
        public void GetOnMarketEarlyPayIn(InstructionVerifyParamSC vInstructionVerifyParam, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand lDBCmd = null;
            try
            {
                switch ((int)vInstructionVerifyParam.InstructionType)
                {
                    case (int)Instructions.OnMarket:
                        lDBCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getinstonmarket");
                        break;
                    case (int)Instructions.EarlyPayIn:
                        lDBCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequeryverify.Sp_getinstearlypayin");
                        break;
                    default:
                        break;
                }

                currentDatabase.AddInParameter(lDBCmd, "Infirmnumber", DbType.Int32, vInstructionVerifyParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDBCmd, "Icoption", DbType.String, vInstructionVerifyParam.COPTION);
                currentDatabase.AddInParameter(lDBCmd, "Icbulkverify", DbType.String, vInstructionVerifyParam.CBULKVERIFY);
                currentDatabase.AddInParameter(lDBCmd, "Icrestrict", DbType.String, vInstructionVerifyParam.CRESTRICT);
                currentDatabase.AddInParameter(lDBCmd, "Icselectbranchfamily", DbType.String, vInstructionVerifyParam.CSELECTBRANCHFAMILY);
                currentDatabase.AddInParameter(lDBCmd, "Icselectbranch", DbType.String, vInstructionVerifyParam.CSELECTBRANCH);
                currentDatabase.AddInParameter(lDBCmd, "Icselectfamily", DbType.String, vInstructionVerifyParam.CSELECTFAMILY);
                currentDatabase.AddInParameter(lDBCmd, "Icselectexchangecriteris", DbType.String, vInstructionVerifyParam.CSELECTEXCHANGECRITERIS);
                currentDatabase.AddInParameter(lDBCmd, "Icbranchcode", DbType.String, vInstructionVerifyParam.CBRANCHCODE);
                currentDatabase.AddInParameter(lDBCmd, "Icfamilycode", DbType.String, vInstructionVerifyParam.CFAMILYCODE);
                // The exchange id is bound as Int32, and the settlement type and CMID as strings.
                currentDatabase.AddInParameter(lDBCmd, "Inexchangeid", DbType.Int32, vInstructionVerifyParam.CEXCHANGEID);
                currentDatabase.AddInParameter(lDBCmd, "Icsettlementtype", DbType.String, vInstructionVerifyParam.CSETTLEMENTTYPE);
                currentDatabase.AddInParameter(lDBCmd, "Iccmid", DbType.String, vInstructionVerifyParam.CCMID);
                DALDatabase.AddCursor(currentDatabase, lDBCmd, "Cur_out_inst_verify");

                DALDatabase.ExecuteReader(currentDatabase, lDBCmd, vBorrowReader, true);

            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDBCmd != null) lDBCmd.Dispose();
            }
        }

        /// <summary>
        /// To Save in database in instruction verification window.
        /// </summary>
        public string SaveInstructionVerify(SaveInstVerifyParamSC vSaveInstVerifyParamSC, string vUACT)
        {
            DbCommand lDBCmd = null;
            string lResult = string.Empty;
            try
            {
                // Before saving, the login's rights are checked for the option, each check scoped
                // by NMENUINDEX: V uses CDSLINSTVERIFY, R uses CDSLINSTREVERIFY, D uses
                // CDSLINSTDORMANTREVERIFY and U uses CDSLINSTUNVERIFY. A check counts as passed
                // only when checkRoles returns exactly "OK"; any other text goes to
                // DALException.SendMessage. An option outside these four letters skips the check
                // and goes straight to the procedure.
                TelraVio.ValidateConnection ObjVal = new TelraVio.ValidateConnection();
                // The role query runs on this DAL's own database object.
                ObjVal.OraConnection = currentDatabase;
                if (vSaveInstVerifyParamSC.COPTION == "V")
                {
                    string Strerr = ObjVal.checkRoles("CDSLINSTVERIFY", CurrUserObj.LoginName, vSaveInstVerifyParamSC.NMENUINDEX);
                    if (Strerr != "OK") DALException.SendMessage(Strerr);
                }
                else if (vSaveInstVerifyParamSC.COPTION == "R")
                {
                    string Strerr = ObjVal.checkRoles("CDSLINSTREVERIFY", CurrUserObj.LoginName, vSaveInstVerifyParamSC.NMENUINDEX);
                    if (Strerr != "OK") DALException.SendMessage(Strerr);
                }
                else if (vSaveInstVerifyParamSC.COPTION == "D")
                {
                    string Strerr = ObjVal.checkRoles("CDSLINSTDORMANTREVERIFY", CurrUserObj.LoginName, vSaveInstVerifyParamSC.NMENUINDEX);
                    if (Strerr != "OK") DALException.SendMessage(Strerr);
                }
                else if (vSaveInstVerifyParamSC.COPTION == "U")
                {
                    string Strerr = ObjVal.checkRoles("CDSLINSTUNVERIFY", CurrUserObj.LoginName, vSaveInstVerifyParamSC.NMENUINDEX);
                    if (Strerr != "OK") DALException.SendMessage(Strerr);
                }

                // SetResult is called right after the command is created and before the inputs,
                // and GetResult reads the result after ExecuteNonQuery.
                // InwardTransactionProcessingDAL uses the same pairing.
                lDBCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Sp_instverify");
                DALDatabase.SetResult(currentDatabase, lDBCmd);

                currentDatabase.AddInParameter(lDBCmd, "INFIRMNUMBER", DbType.Double, vSaveInstVerifyParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDBCmd, "ICUACT", DbType.String, vUACT);
                currentDatabase.AddInParameter(lDBCmd, "INFILETYPE", DbType.Double, vSaveInstVerifyParamSC.NFILETYPE);
                currentDatabase.AddInParameter(lDBCmd, "ICOPTION", DbType.String, vSaveInstVerifyParamSC.COPTION);
                // All three checker fields are sent for every option, not only the one matching
                // COPTION.
                currentDatabase.AddInParameter(lDBCmd, "ICCHECKER", DbType.String, vSaveInstVerifyParamSC.CCHECKER);
                currentDatabase.AddInParameter(lDBCmd, "ICRECHECKER", DbType.String, vSaveInstVerifyParamSC.CRECHECKER);
                currentDatabase.AddInParameter(lDBCmd, "ICDORMANTCHECKER", DbType.String, vSaveInstVerifyParamSC.CDORMANTCHECKER);
                currentDatabase.AddInParameter(lDBCmd, "ICFILENAME", DbType.String, vSaveInstVerifyParamSC.CFILENAME);
                // ICDIRECTORY is always sent as an empty string.
                currentDatabase.AddInParameter(lDBCmd, "ICDIRECTORY", DbType.String, "");
                currentDatabase.ExecuteNonQuery(lDBCmd);
                lResult = DALDatabase.GetResult(currentDatabase, lDBCmd);
            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDBCmd != null) lDBCmd.Dispose();
            }
            // lResult stays string.Empty unless GetResult has run.
            return lResult;
        }
    }
}
