/*
 * Supplies the slip-verification screens. It lists a client's latest holding in one ISIN, the
 * settlement types and clearing-member IDs in tblonmarket, and the slips of each instruction type
 * to verify. It then saves a verification decision. The lookups either build SQL text or pick a
 * stored procedure from the window or instruction type, and stream rows into the caller's
 * BorrowReader. SaveInstructionVerify first checks the login's role for the chosen option through
 * ValidateConnection. It then runs dpcdsl.Sp_instverify and returns the string read back with
 * DALDatabase.GetResult. WriteLog appends the save's progress to a log file.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Configuration;
using Model;
using Model.Masters;
using Model.Authentication;
using Model.Transactions;

using TelraVio;


namespace DAL.Transactions
{
    /// <summary>
    /// This class Provides database opertaion related to Instruction Slip Varification window.
    /// </summary>
    public sealed class InstructionVerifyDAL : DALBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj">UserSC</param>
        public InstructionVerifyDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Returns ISIN code and holding quantity rows for one client and ISIN, limited to holding
        /// type 1 and to the latest holding date that tbldatesnew records for the firm.
        /// </summary>
        public void GetVerifyHoldingDetails(string vClientBOID, string vISINCode, int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand lvDbCommand = null;
            string lvQuery = string.Empty;

            try
            {
                // The two text values are quote-doubled by EscapeSqlLiteral before being placed
                // inside single quotes, while the int firm number is written as plain digits.
                // Placeholder {2} appears twice, so the holdings and the date subquery are limited
                // to the same firm, e.g. firm 12 gives nfirmnumber= 12 in both places.
                lvQuery = string.Format("select cisincode,nholdingqty from tblboholdingnew \r\nwhere nfirmnumber= {2} and cclientboid='{0}'\r\nand cisincode='{1}'and nholdingtype = 1 and dholdingdate=(select max(dholdingdate) \r\nfrom tbldatesnew where nfirmnumber = {2}) ", EscapeSqlLiteral(vClientBOID), EscapeSqlLiteral(vISINCode), vFirmNumber);
                lvDbCommand = currentDatabase.GetSqlStringCommand(lvQuery);
                
                DALDatabase.ExecuteReader(currentDatabase, lvDbCommand, vBorrowReader);
            }
            catch (Exception lvExp)
            {
                DALException.SendException(lvExp);
            }
            finally
            {
                if (lvDbCommand != null)
                    lvDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Lists the distinct settlement types in tblonmarket for one exchange, file type and firm,
        /// with the window type deciding which status rows count.
        /// </summary>
        public void GetSettlementDetails(WindowType vWindowType, int vExchangeID, int vFileType, int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand lvDbCommand = null;
            string lvQuery = string.Empty;

            try
            {
                // Plain settlement details take rows with status flag A. The dormant re-verify
                // window takes flag R and the unverify window flag U, both only where creverify is
                // Y.
                if (vWindowType == WindowType.InstructionVerifyCriteria_SettlementDetails)
                {
                    // The same column is selected twice under the aliases cSet1 and cSet2, so each
                    // row holds two identical values. The int arguments are written inside quotes,
                    // e.g. exchange 1 becomes NEXCHANGEID='1'.
                    lvQuery = string.Format("select distinct cSettlementtype as cSet1,cSettlementtype as cSet2 from tblonmarket \r\nwhere NEXCHANGEID='{0}' and nfiletype='{1}' and nfirmnumber = '{2}' and cstatusflag='A' ", vExchangeID, vFileType, vFirmNumber);
                }
                else if (vWindowType == WindowType.InstructionVerifyCriteria_SettlementDetailsForDormantRe)
                {
                    lvQuery = string.Format("select distinct cSettlementtype as cSet1,cSettlementtype as cSet2 from tblonmarket \r\nwhere NEXCHANGEID='{0}' and nfiletype='{1}' and nfirmnumber = '{2}' and cstatusflag='R'  and creverify='Y' ", vExchangeID, vFileType, vFirmNumber);
                }
                else if (vWindowType == WindowType.InstructionVerifyCriteria_SettlementDetailsForUnverify)
                {
                    lvQuery = string.Format("select distinct cSettlementtype as cSet1,cSettlementtype as cSet2 from tblonmarket \r\nwhere NEXCHANGEID='{0}' and nfiletype='{1}' and nfirmnumber = '{2}' and cstatusflag='U'  and creverify='Y' ", vExchangeID, vFileType, vFirmNumber);
                }

                lvDbCommand = currentDatabase.GetSqlStringCommand(lvQuery);

                DALDatabase.ExecuteReader(currentDatabase, lvDbCommand, vBorrowReader);
            }
            catch (Exception lvExp)
            {
                DALException.SendException(lvExp);
            }
            finally
            {
                if (lvDbCommand != null)
                    lvDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Lists the distinct clearing-member IDs for one exchange, file type, firm and settlement
        /// type. Only the plain window (flag A) and the dormant re-verify window (flag R with
        /// creverify Y) build a query here.
        /// </summary>
        public void GetInstructionCMIDDetails(WindowType vWindowType, int vExchangeID, int vFileType, int vFirmNumber, int vSettlementType, BorrowReader vBorrowReader)
        {
            DbCommand lvDbCommand = null;
            string lvQuery = string.Empty;

            try
            {
                if (vWindowType == WindowType.InstructionVerifyCriteria_SettlementDetails)
                {
                    // ccmid is returned twice as cmid1 and cmid2. The int vSettlementType is
                    // compared as quoted text, e.g. 2 becomes CSETTLEMENTTYPE = '2'.
                    lvQuery = string.Format("select distinct ccmid as cmid1,ccmid as cmid2 from tblonmarket \r\nwhere NEXCHANGEID='{0}' and nfiletype='{1}' and nfirmnumber = '{2}' and CSETTLEMENTTYPE = '{3}'  and cstatusflag='A'", vExchangeID, vFileType, vFirmNumber, vSettlementType);
                }
                else if (vWindowType == WindowType.InstructionVerifyCriteria_SettlementDetailsForDormantRe)
                {
                    lvQuery = string.Format("select distinct ccmid as cmid1,ccmid as cmid2 from tblonmarket\r\nwhere NEXCHANGEID='{0}' and nfiletype='{1}' and nfirmnumber = '{2}' and CSETTLEMENTTYPE = '{3}'  and creverify='Y' and cstatusflag='R' ", vExchangeID, vFileType, vFirmNumber, vSettlementType);
                }

                lvDbCommand = currentDatabase.GetSqlStringCommand(lvQuery);

                DALDatabase.ExecuteReader(currentDatabase, lvDbCommand, vBorrowReader);
            }
            catch (Exception lvExp)
            {
                DALException.SendException(lvExp);
            }
            finally
            {
                if (lvDbCommand != null)
                    lvDbCommand.Dispose();
            }
        }

        /// <summary>
        /// This method gets getInterdepositoryOffMarket.
        /// </summary>
        /// <param name="?">InstructionVerifyParamSC</param>
        /// <param name="?">BorrowReader</param>
        public void GetInterdepositoryOffMarket(InstructionVerifyParamSC vInstructionVerifyParam, BorrowReader vBorrowReader)
        {
            DbCommand lvDbCommand = null;
            try
            {
                // The instruction type picks the procedure: ISLI uses sp_getinstinterdepository
                // and SLOM uses sp_getinstoffmarket. Both get the identical parameter list below,
                // so both procedures must accept the same argument names.
                switch (vInstructionVerifyParam.InstructionType)
                {
                    case Instructions.ISLI:
                        lvDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getinstinterdepository");
                        break;
                    case Instructions.SLOM:
                        lvDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getinstoffmarket");
                        break;
                }
                
                // The firm number is sent as DbType.Double here, where GetOnMarketEarlyPayIn sends
                // it as Int32.
                currentDatabase.AddInParameter(lvDbCommand, "Infirmnumber", DbType.Double, vInstructionVerifyParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(lvDbCommand, "Icoption", DbType.String, vInstructionVerifyParam.COPTION);
                currentDatabase.AddInParameter(lvDbCommand, "Icbulkverify", DbType.String, vInstructionVerifyParam.CBULKVERIFY);
                currentDatabase.AddInParameter(lvDbCommand, "Icrestrict", DbType.String, vInstructionVerifyParam.CRESTRICT);
                currentDatabase.AddInParameter(lvDbCommand, "Icselectbranchfamily", DbType.String, vInstructionVerifyParam.CSELECTBRANCHFAMILY);
                currentDatabase.AddInParameter(lvDbCommand, "Icselectbranch", DbType.String, vInstructionVerifyParam.CSELECTBRANCH);
                currentDatabase.AddInParameter(lvDbCommand, "Icselectfamily", DbType.String, vInstructionVerifyParam.CSELECTFAMILY);
                currentDatabase.AddInParameter(lvDbCommand, "Icselectslipcriteria", DbType.String, vInstructionVerifyParam.CSELECTSLIPCRITERIA);
                currentDatabase.AddInParameter(lvDbCommand, "Icbranchcode", DbType.String, vInstructionVerifyParam.CBRANCHCODE);
                currentDatabase.AddInParameter(lvDbCommand, "Icfamilycode", DbType.String, vInstructionVerifyParam.CFAMILYCODE);
                // The issue date goes as dd/MM/yyyy text, and the slip range NSLIPFROM to NSLIPTO
                // follows as numbers.
                currentDatabase.AddInParameter(lvDbCommand, "Icdateofissue", DbType.String, vInstructionVerifyParam.DDATEOFISSUE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lvDbCommand, "inslipfrom", DbType.Double, vInstructionVerifyParam.NSLIPFROM);
                currentDatabase.AddInParameter(lvDbCommand, "Inslipto", DbType.Double, vInstructionVerifyParam.NSLIPTO);
                // Both procedures return their rows in a cursor named Cur_out_inst_verify, which
                // ExecuteReader feeds into vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, lvDbCommand, "Cur_out_inst_verify");

                DALDatabase.ExecuteReader(currentDatabase, lvDbCommand, vBorrowReader, true);
            }
            catch (Exception lvExp)
            {
                DALException.SendException(lvExp);
            }
            finally
            {
                if (lvDbCommand != null)
                    lvDbCommand.Dispose();
            }
        }

        /// <summary>
        /// This method gets OnMarketEarlyPayIn.
        /// </summary>
        /// <param name="?">InstructionVerifyParamSC</param>
        /// <param name="?">BorrowReader</param>
        public void GetOnMarketEarlyPayIn(InstructionVerifyParamSC vInstructionVerifyParam, BorrowReader vBorrowReader)
        {
            DbCommand lvDbCommand = null;
            try
            {
                // SLON uses sp_getinstonmarket and ERPI uses Sp_getinstearlypayin. Both get the
                // same parameters, including exchange, settlement type and clearing-member ID, the
                // kinds of values listed by GetSettlementDetails and GetInstructionCMIDDetails.
                switch (vInstructionVerifyParam.InstructionType)
                {
                    case Instructions.SLON:
                        lvDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getinstonmarket");
                        break;
                    case Instructions.ERPI:
                        lvDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequeryverify.Sp_getinstearlypayin");
                        break;
                }

                currentDatabase.AddInParameter(lvDbCommand, "Infirmnumber", DbType.Int32, vInstructionVerifyParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(lvDbCommand, "Icoption", DbType.String, vInstructionVerifyParam.COPTION);
                currentDatabase.AddInParameter(lvDbCommand, "Icbulkverify", DbType.String, vInstructionVerifyParam.CBULKVERIFY);
                currentDatabase.AddInParameter(lvDbCommand, "Icrestrict", DbType.String, vInstructionVerifyParam.CRESTRICT);
                currentDatabase.AddInParameter(lvDbCommand, "Icselectbranchfamily", DbType.String, vInstructionVerifyParam.CSELECTBRANCHFAMILY);
                currentDatabase.AddInParameter(lvDbCommand, "Icselectbranch", DbType.String, vInstructionVerifyParam.CSELECTBRANCH);
                currentDatabase.AddInParameter(lvDbCommand, "Icselectfamily", DbType.String, vInstructionVerifyParam.CSELECTFAMILY);
                currentDatabase.AddInParameter(lvDbCommand, "Icselectexchangecriteris", DbType.String, vInstructionVerifyParam.CSELECTEXCHANGECRITERIS);
                currentDatabase.AddInParameter(lvDbCommand, "Icbranchcode", DbType.String, vInstructionVerifyParam.CBRANCHCODE);
                currentDatabase.AddInParameter(lvDbCommand, "Icfamilycode", DbType.String, vInstructionVerifyParam.CFAMILYCODE);
                currentDatabase.AddInParameter(lvDbCommand, "Inexchangeid", DbType.Int32, vInstructionVerifyParam.NEXCHANGEID);
                // Settlement type goes as a string here, while the lookup methods above take it as
                // an int.
                currentDatabase.AddInParameter(lvDbCommand, "Icsettlementtype", DbType.String, vInstructionVerifyParam.CSETTLEMENTTYPE);
                currentDatabase.AddInParameter(lvDbCommand, "Iccmid", DbType.String, vInstructionVerifyParam.CCMID);
                DALDatabase.AddCursor(currentDatabase, lvDbCommand, "Cur_out_inst_verify");

                DALDatabase.ExecuteReader(currentDatabase, lvDbCommand, vBorrowReader, true);
            }
            catch (Exception lvExp)
            {
                DALException.SendException(lvExp);
            }
            finally
            {
                if (lvDbCommand != null)
                    lvDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Checks that the current login holds the role for the requested option, then runs
        /// dpcdsl.Sp_instverify with firm, action code, file type, option, checker names and file
        /// name. Returns the string read back by DALDatabase.GetResult.
        /// </summary>
        public string SaveInstructionVerify(SaveInstVerifyParamSC vSaveInstVerifyParamSC, string vUACT)
        {
            // The WriteLog calls bracket each stage of the save: entry, before and after the
            // procedure, and before return. The log therefore shows how far a call got.
            WriteLog("In DAL");

            DbCommand lvDbCommand = null;
            string lvResult = string.Empty;
            string lvDirectory = "";
            try
            {
                // The role check goes through ValidateConnection, which is given the same database
                // object this class uses.
                ValidateConnection lvValidateConnection = new ValidateConnection();
                lvValidateConnection.OraConnection = currentDatabase;

                string lvResultRoles;
                // COPTION picks the role: V needs INSTVERIFY, R INSTREVERIFY, D
                // INSTDORMANTREVERIFY and U INSTUNVERIFY. The comparison is exact and
                // case-sensitive, so any other value, lower-case v included, reaches the procedure
                // with no role check.
                if (vSaveInstVerifyParamSC.COPTION == "V")
                {
                    lvResultRoles = lvValidateConnection.checkRoles("INSTVERIFY", CurrUserObj.LoginName);
                    // checkRoles returns "OK" when the login may act, and any other text it
                    // returns is passed to DALException.SendMessage as the message.
                    if (lvResultRoles != "OK")
                        DALException.SendMessage(lvResultRoles);
                }
                else if (vSaveInstVerifyParamSC.COPTION == "R")
                {
                    lvResultRoles = lvValidateConnection.checkRoles("INSTREVERIFY", CurrUserObj.LoginName);
                    if (lvResultRoles != "OK")
                        DALException.SendMessage(lvResultRoles);
                }
                else if (vSaveInstVerifyParamSC.COPTION == "D")
                {
                    lvResultRoles = lvValidateConnection.checkRoles("INSTDORMANTREVERIFY", CurrUserObj.LoginName);
                    if (lvResultRoles != "OK")
                        DALException.SendMessage(lvResultRoles);
                }
                else if (vSaveInstVerifyParamSC.COPTION == "U")
                {
                    lvResultRoles = lvValidateConnection.checkRoles("INSTUNVERIFY", CurrUserObj.LoginName);
                    if (lvResultRoles != "OK")
                        DALException.SendMessage(lvResultRoles);
                }


                lvDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Sp_instverify");

                // SetResult is called on the command before the inputs are added, and GetResult
                // after execution. The value GetResult yields is this method's return value.
                DALDatabase.SetResult(currentDatabase, lvDbCommand);

                currentDatabase.AddInParameter(lvDbCommand, "INFIRMNUMBER", DbType.Double, vSaveInstVerifyParamSC.NFIRMNUMBER);
                // vUACT comes from the caller, not from the parameter object, and is passed
                // unchanged as ICUACT.
                currentDatabase.AddInParameter(lvDbCommand, "ICUACT", DbType.String, vUACT);
                currentDatabase.AddInParameter(lvDbCommand, "INFILETYPE", DbType.Double, vSaveInstVerifyParamSC.NFILETYPE);
                currentDatabase.AddInParameter(lvDbCommand, "ICOPTION", DbType.String, vSaveInstVerifyParamSC.COPTION);
                // All three checker fields are sent on every call, whichever option is chosen.
                currentDatabase.AddInParameter(lvDbCommand, "ICCHECKER", DbType.String, vSaveInstVerifyParamSC.CCHECKER);
                currentDatabase.AddInParameter(lvDbCommand, "ICRECHECKER", DbType.String, vSaveInstVerifyParamSC.CRECHECKER);
                currentDatabase.AddInParameter(lvDbCommand, "ICDORMANTCHECKER", DbType.String, vSaveInstVerifyParamSC.CDORMANTCHECKER);
                currentDatabase.AddInParameter(lvDbCommand, "ICFILENAME", DbType.String, vSaveInstVerifyParamSC.CFILENAME);
                currentDatabase.AddInParameter(lvDbCommand, "ICDIRECTORY", DbType.String, lvDirectory);

                WriteLog("Before Executequery");

                currentDatabase.ExecuteNonQuery(lvDbCommand);

                WriteLog("After Executequery");

                // If anything fails before this line, lvResult stays string.Empty, and that is
                // what the method returns if control reaches the return.
                lvResult = DALDatabase.GetResult(currentDatabase, lvDbCommand);
            }
            catch (Exception lvExp)
            {
                DALException.SendException(lvExp);
            }
            finally
            {
                if (lvDbCommand != null)
                    lvDbCommand.Dispose();
            }

            WriteLog("Before return from DAL");

            return lvResult;
        }

        /// <summary>
        /// Appends one line to Temp.log: the text plus DateTime.Now in current-culture format. The
        /// file name is joined straight onto the UploadPath setting, so the setting needs a
        /// trailing separator, e.g. a value of Logs gives LogsTemp.log. StreamWriter with append
        /// true creates the file when it is missing.
        /// </summary>
        private static void WriteLog(string Content)
        {
            string strlogdata = ConfigurationManager.AppSettings["UploadPath"];
            StreamWriter SW = new StreamWriter(strlogdata + "Temp.log", true);
            SW.WriteLine(Content + " " + DateTime.Now);
            SW.Close();
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. A'B
        /// becomes A''B. A null input is returned as null.
        /// </summary>
        private static string EscapeSqlLiteral(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }
    }
}
