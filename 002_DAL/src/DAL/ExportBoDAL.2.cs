/*
 * Runs the export procedures for a firm's BO records and reads back the names of the files they
 * produce. It also provides read-only lookups of past export runs and of records waiting to be
 * exported. ExportBoRecords first checks the user's role for the chosen ExportType and picks a
 * procedure and an ICOPTION text. A second switch then binds the parameters that procedure expects
 * and copies its outputs into a new TempExportParamSC. Some paths append a line to a daily log
 * file under c:\temp, and the modify path can pass the produced file to TelraVio.CdslBmApi for
 * upload.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Export;
using System.Linq;
using System.IO;
namespace DAL
{
    /// <summary>
    /// Every method works through currentDatabase and CurrUserObj, which are inherited from DALBase
    /// and set up from the UserSC given to the constructor.
    /// </summary>
    public class ExportBoDAL : DALBase
    {
        public ExportBoDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {

        }

        /// <summary>
        /// Returns the procedure's result text, or on the API upload path the upload's return
        /// value, and places produced file names in vOutTempExportParamSC. The input object is
        /// changed too, since ICOPTION is overwritten for most export types.
        /// </summary>
        public string ExportBoRecords(TempExportParamSC vTempExportParamSC, out TempExportParamSC vOutTempExportParamSC)
        {
            // Starts as null, so a path that builds the command but never executes it returns
            // null.
            string result = null;
            string kraFile = string.Empty;
            DbCommand cmdApprove = null;
            // Created before the try block, so the caller receives an instance whenever the method
            // returns, even if no file name is filled in.
            vOutTempExportParamSC = new TempExportParamSC();
            try
            {
                TelraVio.ValidateConnection rightsChk = new TelraVio.ValidateConnection();
                rightsChk.OraConnection = currentDatabase;
                string messageOut = null;
                string lcCommand = null;
                // For each type that has a role name, checkRoles is called and any reply other
                // than "OK" goes to DALException.SendMessage. Each case then sets the procedure in
                // lcCommand and the ICOPTION text used later. INSTAACCEXPORT, EDISBOREEXPORT and
                // DELFIRSTBOREEXPORT make no role check here.
                switch (vTempExportParamSC.FileExportType)
                {
                    case ExportType.ExpBO:
                        messageOut = rightsChk.checkRoles("CDSLEXPBONEWACCOUNTS", CurrUserObj.LoginName, 0);
                        if (messageOut != "OK")
                            DALException.SendMessage(messageOut);
                        if (vTempExportParamSC.WindowTypeExportType == WindowType.Weeklybsdautomation)
                        {
                            lcCommand = "dpcdsl.pk_cdslbosetupnew.sp_exportbodata";
                        }
                        vTempExportParamSC.ICOPTION = "BoDetailsWithMultiplePOA-SL";
                        break;
                    case ExportType.BOCRHF:
                        messageOut = rightsChk.checkRoles("CDSLEXPBONEWACCOUNTS", CurrUserObj.LoginName, 0);
                        if (messageOut != "OK")
                            DALException.SendMessage(messageOut);
                        lcCommand = "dpcdsl.pk_cdslbosetup.sp_exportbodata";
                        vTempExportParamSC.ICOPTION = "BoDetailsWithMultiplePOA-SL";
                        break;
                    case ExportType.BOMODIFIED:
                        messageOut = rightsChk.checkRoles("CDSLEXPORTBOMODIFIED", CurrUserObj.LoginName, 0);
                        if (messageOut != "OK")
                            DALException.SendMessage(messageOut);
                        if (vTempExportParamSC.WindowTypeExportType == WindowType.Weeklybsdmodifyautomation)
                        {
                            lcCommand = "dpcdsl.pk_cdslboclosenew.sp_exportmodifybodata";
                        }
                        else
                        {
                            // Here ICOPTION is read as input. "MutipleBsda" selects the bsda
                            // procedure and is kept, so the second switch can test it again. Any
                            // other value is replaced.
                            if (vTempExportParamSC.ICOPTION == "MutipleBsda")
                            {
                                lcCommand = "dpcdsl.pk_cdslbomodify.sp_expbodataforbomodifybsda";
                            }
                            else
                            {
                                lcCommand = "dpcdsl.pk_cdslbomodify.sp_expbodataforbomodifynm";
                                // For example, CCALLAPI "Y" gives "ModifiedBoDetails-SLAPI", while
                                // "N", null or anything else gives "ModifiedBoDetails-SL".
                                vTempExportParamSC.ICOPTION = (vTempExportParamSC.CCALLAPI == "Y" ? "ModifiedBoDetails-SLAPI" : "ModifiedBoDetails-SL");
                            }
                        }
                        break;
                    case ExportType.BOCLOSE:
                        messageOut = rightsChk.checkRoles("CDSLEXPBOCLOSURE", CurrUserObj.LoginName, 0);
                        if (messageOut != "OK")
                            DALException.SendMessage(messageOut);
                        lcCommand = "dpcdsl.sp_expboclose";
                        vTempExportParamSC.ICOPTION = "BoDetailsWithClose";
                        break;
                    case ExportType.BOCLHF:
                        messageOut = rightsChk.checkRoles("CDSLEXPBOCLOSURE", CurrUserObj.LoginName, 0);
                        if (messageOut != "OK")
                            DALException.SendMessage(messageOut);
                        lcCommand = "dpcdsl.pk_cdslbosetupnew.sp_expboclosenew";
                        vTempExportParamSC.ICOPTION = "BoDetailsWithClose";
                        break;
                    // POA and PRB use the same role and procedure as BOCLOSE and differ only in
                    // the ICOPTION text sent.
                    case ExportType.POA:
                        messageOut = rightsChk.checkRoles("CDSLEXPBOCLOSURE", CurrUserObj.LoginName, 0);
                        if (messageOut != "OK")
                            DALException.SendMessage(messageOut);
                        lcCommand = "dpcdsl.sp_expboclose";
                        vTempExportParamSC.ICOPTION = "BoDetailsWithCloseApprove";
                        break;
                    case ExportType.PRB:
                        messageOut = rightsChk.checkRoles("CDSLEXPBOCLOSURE", CurrUserObj.LoginName, 0);
                        if (messageOut != "OK")
                            DALException.SendMessage(messageOut);
                        lcCommand = "dpcdsl.sp_expboclose";
                        vTempExportParamSC.ICOPTION = "BoDetailsWithCloseCancell";
                        break;
                    case ExportType.POAMASTEREXPORT:
                        messageOut = rightsChk.checkRoles("CDSLEXPORTPOAMASTEREXPORT", CurrUserObj.LoginName, 0);
                        if (messageOut != "OK")
                            DALException.SendMessage(messageOut);
                        lcCommand = "dpcdsl.pk_cdslbosetup.sp_exportbodata";
                        vTempExportParamSC.ICOPTION = "POA Master Setup";
                        break;
                    case ExportType.INSTAACCEXPORT:
                        lcCommand = "dpcdsl.pk_cdslbosetup.sp_expbodatainsta";
                        vTempExportParamSC.ICOPTION = "BoDetailsInsta";
                        break;
                    case ExportType.EDISBOREEXPORT:
                        lcCommand = "dpcdsl.pk_cdslbosetup.sp_expedisreg";
                        vTempExportParamSC.ICOPTION = "EdisBOReg";
                        break;
                    case ExportType.DELFIRSTBOREEXPORT:
                        lcCommand = "dpcdsl.pk_cdslbosetup.sp_expbodatainsta";
                        vTempExportParamSC.ICOPTION = "BoDeleteFirstHolder";
                        break;
                    default:
                        // The message carries the type's name, so an unexpected ExportType shows
                        // up in the reported text.
                        DALException.SendException(string.Format("Export Type not found. Current export type is : {0}", vTempExportParamSC.FileExportType), "");
                        break;

                }
                // The first switch only chose the procedure. All parameters are added in the
                // second switch, whose cases differ in which inputs, outputs and cursors they
                // declare.
                cmdApprove = currentDatabase.GetStoredProcCommand(lcCommand);
                switch (vTempExportParamSC.FileExportType)
                {
                    // BOCLHF executes only in the Approveboclosure window and sends a fixed
                    // icoption. In any other window the command is created but never run, and
                    // result remains null.
                    case ExportType.BOCLHF:
                        if (vTempExportParamSC.WindowTypeExportType == WindowType.Approveboclosure)
                        {
                            DALDatabase.SetResult(currentDatabase, cmdApprove);
                            currentDatabase.AddOutParameter(cmdApprove, "ocexportfile", DbType.String, 5000);
                            currentDatabase.AddInParameter(cmdApprove, "infirmnumber", DbType.Int32, vTempExportParamSC.FirmNumber);
                            currentDatabase.AddInParameter(cmdApprove, "icmainoption", DbType.String, "Master");
                            currentDatabase.AddInParameter(cmdApprove, "icoption", DbType.String, "BoDetailsWithClose");
                            currentDatabase.AddInParameter(cmdApprove, "indpid", DbType.Int32, vTempExportParamSC.Dpid);

                            Analyser.AnalyseParameter(cmdApprove, false);
                            currentDatabase.ExecuteNonQuery(cmdApprove);
                            result = DALDatabase.GetResult(currentDatabase, cmdApprove);

                            vOutTempExportParamSC.ExportFile = DALDatabase.GetValue(currentDatabase, cmdApprove, "ocexportfile");
                        }
                        break;
                    // Declares a record-count output and a cursor but reads back only the file
                    // name. The firm number is bound as Int64 here, where the other paths use
                    // Int32.
                    case ExportType.EDISBOREEXPORT:
                        DALDatabase.SetResult(currentDatabase, cmdApprove);
                        currentDatabase.AddOutParameter(cmdApprove, "onexprecords", DbType.Int64, 5000);
                        currentDatabase.AddOutParameter(cmdApprove, "ocexpfile", DbType.String, 5000);
                        currentDatabase.AddInParameter(cmdApprove, "infirmnumber", DbType.Int64, vTempExportParamSC.FirmNumber);
                        DALDatabase.AddCursor(currentDatabase, cmdApprove, "cur_out_impexpdetails");

                        currentDatabase.ExecuteNonQuery(cmdApprove);
                        result = DALDatabase.GetResult(currentDatabase, cmdApprove);
                        // String.Join over a one-element array returns that element unchanged, so
                        // "x.txt" stays "x.txt".
                        vOutTempExportParamSC.ExportFile = String.Join(",", new string[] { DALDatabase.GetValue(currentDatabase, cmdApprove, "ocexpfile") });
                        break;
                    case ExportType.BOMODIFIED:
                        // The automation window sends a fixed icoption, empty file and flag texts
                        // and a zero record count. It reads a single export file and logs its
                        // name.
                        if (vTempExportParamSC.WindowTypeExportType == WindowType.Weeklybsdmodifyautomation)
                        {
                            DALDatabase.SetResult(currentDatabase, cmdApprove);
                            currentDatabase.AddOutParameter(cmdApprove, "OexportFile", DbType.String, 5000);
                            currentDatabase.AddInParameter(cmdApprove, "infirmnumber", DbType.Int32, vTempExportParamSC.FirmNumber);
                            currentDatabase.AddInParameter(cmdApprove, "icmainoption", DbType.String, "Master");
                            currentDatabase.AddInParameter(cmdApprove, "icoption", DbType.String, "Bo Modify Harmonized");
                            currentDatabase.AddInParameter(cmdApprove, "icusername", DbType.String, vTempExportParamSC.UserName);
                            currentDatabase.AddInParameter(cmdApprove, "indpid", DbType.Int32, vTempExportParamSC.Dpid);
                            currentDatabase.AddInParameter(cmdApprove, "icfilename", DbType.String, "");
                            currentDatabase.AddInParameter(cmdApprove, "icfiledirectory", DbType.String, "");
                            currentDatabase.AddInParameter(cmdApprove, "icsignflag", DbType.String, "");
                            currentDatabase.AddInParameter(cmdApprove, "icboflag", DbType.String, "");
                            currentDatabase.AddInParameter(cmdApprove, "icpoaflag", DbType.String, "");
                            currentDatabase.AddInParameter(cmdApprove, "innumberofrecs", DbType.Int32, 0);


                            Analyser.AnalyseParameter(cmdApprove, false);
                            currentDatabase.ExecuteNonQuery(cmdApprove);
                            result = DALDatabase.GetResult(currentDatabase, cmdApprove);
                            vOutTempExportParamSC.ExportFile = DALDatabase.GetValue(currentDatabase, cmdApprove, "OexportFile");
                            // Uses file code "BOCLOSE", the same as the default case, so both
                            // paths write to the same daily log file.
                            WriteMessageLog("WPF", "BOCLOSE", vOutTempExportParamSC.ExportFile);
                        }
                        else
                        {
                            // Other windows ask for both an export file and a signature file. For
                            // "MutipleBsda" the option sent becomes "ModifiedBoDetails-SL" and the
                            // caller's FileName is passed; otherwise the option chosen earlier is
                            // sent with an empty file name.
                            DALDatabase.SetResult(currentDatabase, cmdApprove);
                            currentDatabase.AddOutParameter(cmdApprove, "OexportFile", DbType.String, 5000);
                            currentDatabase.AddOutParameter(cmdApprove, "oexportsignfile", DbType.String, 5000);
                            currentDatabase.AddInParameter(cmdApprove, "infirmnumber", DbType.Int32, vTempExportParamSC.FirmNumber);
                            currentDatabase.AddInParameter(cmdApprove, "icmainoption", DbType.String, "Master");
                            if (vTempExportParamSC.ICOPTION== "MutipleBsda")
                                currentDatabase.AddInParameter(cmdApprove, "icoption", DbType.String, "ModifiedBoDetails-SL");
                            else
                                currentDatabase.AddInParameter(cmdApprove, "icoption", DbType.String, vTempExportParamSC.ICOPTION);
                            currentDatabase.AddInParameter(cmdApprove, "icusername", DbType.String, vTempExportParamSC.UserName);
                            currentDatabase.AddInParameter(cmdApprove, "indpid", DbType.Int32, vTempExportParamSC.Dpid);
                            if (vTempExportParamSC.ICOPTION == "MutipleBsda")
                            {
                                currentDatabase.AddInParameter(cmdApprove, "icfilename", DbType.String, vTempExportParamSC.FileName);
                            }
                            else
                            {
                                currentDatabase.AddInParameter(cmdApprove, "icfilename", DbType.String, "");
                            }
                            currentDatabase.AddInParameter(cmdApprove, "icfiledirectory", DbType.String, "");
                            currentDatabase.ExecuteNonQuery(cmdApprove);
                            result = DALDatabase.GetResult(currentDatabase, cmdApprove);
                            // The two names are joined with a comma. For example, "mod.txt" and
                            // "sign.txt" give "mod.txt,sign.txt".
                            vOutTempExportParamSC.ExportFile = String.Join(",", new string[] { DALDatabase.GetValue(currentDatabase, cmdApprove, "OexportFile"), DALDatabase.GetValue(currentDatabase, cmdApprove, "oexportsignfile") });
                            // When CCALLAPI is "Y", ExportFile is reset to the main file alone
                            // before the upload, and the upload's return value replaces the
                            // procedure result as the method's return.
                            if (vTempExportParamSC.CCALLAPI == "Y")
                            {
                                vOutTempExportParamSC.ExportFile = DALDatabase.GetValue(currentDatabase, cmdApprove, "OexportFile");
                                // The upload object is given this instance's currentDatabase and
                                // CurrUserObj rather than its own.
                                TelraVio.CdslBmApi realTimeBoObj = new TelraVio.CdslBmApi
                                {
                                    OraConnection = this.currentDatabase,
                                    vCurUserObj = CurrUserObj
                                };
                                kraFile = realTimeBoObj.UploadBoModifyFile(vTempExportParamSC.FirmNumber, vOutTempExportParamSC.ExportFile, vTempExportParamSC.Dpid, "BO Modify");
                                result = kraFile;
                            }
                        }
                        break;
                    default:
                        // Handles ExpBO, BOCRHF, BOCLOSE, POA, PRB, POAMASTEREXPORT,
                        // INSTAACCEXPORT and DELFIRSTBOREEXPORT. All of them send the common
                        // inputs below and read OexportFile.
                        DALDatabase.SetResult(currentDatabase, cmdApprove);
                        currentDatabase.AddOutParameter(cmdApprove, "OexportFile", DbType.String, 5000);

                        // Ockraexportfile is declared for these five types but read back only for
                        // ExpBO, BOCRHF and DELFIRSTBOREEXPORT. For POAMASTEREXPORT and
                        // INSTAACCEXPORT, KraExportFile stays unset.
                        if (vTempExportParamSC.FileExportType == ExportType.ExpBO || vTempExportParamSC.FileExportType == ExportType.BOCRHF || vTempExportParamSC.FileExportType == ExportType.POAMASTEREXPORT ||
                            vTempExportParamSC.FileExportType == ExportType.INSTAACCEXPORT || vTempExportParamSC.FileExportType == ExportType.DELFIRSTBOREEXPORT)
                            currentDatabase.AddOutParameter(cmdApprove, "Ockraexportfile", DbType.String, 5000);

                        currentDatabase.AddInParameter(cmdApprove, "infirmnumber", DbType.Int32, vTempExportParamSC.FirmNumber);
                        currentDatabase.AddInParameter(cmdApprove, "icmainoption", DbType.String, "Master");
                        currentDatabase.AddInParameter(cmdApprove, "icoption", DbType.String, vTempExportParamSC.ICOPTION);
                        currentDatabase.AddInParameter(cmdApprove, "icusername", DbType.String, vTempExportParamSC.UserName);
                        currentDatabase.AddInParameter(cmdApprove, "indpid", DbType.Int32, vTempExportParamSC.Dpid);
                        currentDatabase.AddInParameter(cmdApprove, "icfilename", DbType.String, "");
                        currentDatabase.AddInParameter(cmdApprove, "icfiledirectory", DbType.String, "");
                        // BOMODIFIED never reaches this case, so the test in effect leaves out
                        // only ExpBO. Every other default type gets three empty flags and a zero
                        // record count.
                        if (vTempExportParamSC.FileExportType != ExportType.BOMODIFIED && vTempExportParamSC.FileExportType != ExportType.ExpBO)
                        {
                            currentDatabase.AddInParameter(cmdApprove, "icsignflag", DbType.String, "");
                            currentDatabase.AddInParameter(cmdApprove, "icboflag", DbType.String, "");
                            currentDatabase.AddInParameter(cmdApprove, "icpoaflag", DbType.String, "");
                            currentDatabase.AddInParameter(cmdApprove, "innumberofrecs", DbType.Int32, 0);
                        }

                        // ExpBO gets the three flags only in the Weeklybsdautomation window and
                        // never the record count, so the two blocks never add the same parameter
                        // twice.
                        if (vTempExportParamSC.FileExportType == ExportType.ExpBO)
                        {
                            if (vTempExportParamSC.WindowTypeExportType == WindowType.Weeklybsdautomation)
                            {
                                currentDatabase.AddInParameter(cmdApprove, "icsignflag", DbType.String, "");
                                currentDatabase.AddInParameter(cmdApprove, "icboflag", DbType.String, "");
                                currentDatabase.AddInParameter(cmdApprove, "icpoaflag", DbType.String, "");
                            }
                        }

                        Analyser.AnalyseParameter(cmdApprove, false);
                        currentDatabase.ExecuteNonQuery(cmdApprove);
                        result = DALDatabase.GetResult(currentDatabase, cmdApprove);
                        vOutTempExportParamSC.ExportFile = DALDatabase.GetValue(currentDatabase, cmdApprove, "OexportFile");
                        // Every default-case export writes its file name to the daily log.
                        WriteMessageLog("WPF", "BOCLOSE", vOutTempExportParamSC.ExportFile);
                        if (vTempExportParamSC.FileExportType == ExportType.ExpBO || vTempExportParamSC.FileExportType == ExportType.BOCRHF || vTempExportParamSC.FileExportType == ExportType.DELFIRSTBOREEXPORT)
                            vOutTempExportParamSC.KraExportFile = DALDatabase.GetValue(currentDatabase, cmdApprove, "Ockraexportfile");
                        break;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmdApprove != null)
                    cmdApprove.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Appends one line per call to a log file named from the file code and today's date. For
        /// example, code "BOCLOSE" gives c:\temp\BOCLOSEBOCLOSE, then ddMMyyyy, then .log, so each
        /// day gets a new file. The line is lcExchange joined with no space to "Date : dd/MM/yyyy
        /// Time : hh:mm:ss Message : " and the text, giving "WPFDate : ...". The hh format is a
        /// 12-hour clock with no AM/PM marker.
        /// </summary>
        private void WriteMessageLog(string lcExchange, string lcFileCode, string lcMessage)
        {
            string message = lcExchange + "Date : " + System.Convert.ToDateTime(System.DateTime.Today.ToString()).ToString("dd/MM/yyyy") + " Time : " + System.Convert.ToDateTime(System.DateTime.Now.ToString()).ToString("hh:mm:ss") + " Message : " + lcMessage;
            string file = @"c:\temp\BOCLOSE" + lcFileCode + System.Convert.ToDateTime(System.DateTime.Today.ToString()).ToString("ddMMyyyy") + ".log";
            // FileMode.Append creates the file if it is absent and writes at its end.
            // FileShare.ReadWrite lets other handles open the file meanwhile. Disposing the
            // StreamWriter also closes this stream.
            FileStream objFilestream = new FileStream(file, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            using (StreamWriter w = new StreamWriter(objFilestream))
            {
                w.WriteLine(message);
                w.Close();
            }
        }
        /// <summary>
        /// Getting Export file table data
        /// </summary>
        /// <returns></returns>
        public DataTable GetImpexp(TempExportParamSC vTempExportParamSC)
        {
            DataSet dsSlipsTran = null;
            DbCommand dbCommand = null;
            DataTable dataTable = null;
            try
            {

                // Lists past export runs for the firm from TBLCDSLIMPEXP, newest first by date and
                // then by time, keeping only cfiletype E or S. AppendFormat writes an enum as its
                // name, so ExportType.BOCLOSE is compared as 'BOCLOSE'.
                StringBuilder cmdimpexp = new StringBuilder();
                cmdimpexp.AppendFormat("select TBLCDSLIMPEXP.cimpexpdate, TBLCDSLIMPEXP.cimpexptime, TBLCDSLIMPEXP.dfiledate,");
                cmdimpexp.AppendFormat("TBLCDSLIMPEXP.cfiledescription, TBLCDSLIMPEXP.cfilename, TBLCDSLIMPEXP.cusername, ");
                cmdimpexp.AppendFormat("TBLCDSLIMPEXP.nnoofrecords, TBLCDSLIMPEXP.cimpexpstatus ");
                cmdimpexp.AppendFormat("from TBLCDSLIMPEXP ");
                cmdimpexp.AppendFormat("where TBLCDSLIMPEXP.nfirmnumber = {0} ", vTempExportParamSC.FirmNumber);
                cmdimpexp.AppendFormat("and TBLCDSLIMPEXP.cfilecode = '{0}' ", vTempExportParamSC.FileExportType);
                cmdimpexp.AppendFormat("and TBLCDSLIMPEXP.cfiletype in ('E','S') ");
                cmdimpexp.AppendFormat("order by TBLCDSLIMPEXP.cimpexpdate desc, TBLCDSLIMPEXP.cimpexptime desc");
                // Set to an empty table before the query. It is replaced by the first table of the
                // returned data set once the query succeeds.
                dataTable = new DataTable();

                dbCommand = currentDatabase.GetSqlStringCommand(cmdimpexp.ToString());
                dsSlipsTran = currentDatabase.ExecuteDataSet(dbCommand);
                dataTable = dsSlipsTran.Tables[0];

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

            return dataTable;

        }

        /// <summary>
        /// Fills the caller's reader with three cursors in this order: import/export rows, BO
        /// records and BO details, for the firm and the type's name as option.
        /// </summary>
        public void GetExportBoRecords(int vFirmNumber, ExportType vExportType, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                // BOCLHF is looked up under the BOCLOSE option, so both closure exports list the
                // same records. GetExportBORecordsDetails does not remap it.
                if(vExportType.ToString()=="BOCLHF")
                {
                    vExportType = ExportType.BOCLOSE;
                }
             cmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequeryexports.sp_getborecords");
                // The firm number is bound as Int64 here but as Int32 in the details lookup.
                currentDatabase.AddInParameter(cmd, "Infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "Icoption", DbType.String, vExportType.ToString());
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_impexp_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_borecords_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_bodetails_table");

                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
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
        /// Reads one BO's detail rows into the caller's reader. The option is the type's name as
        /// text, for example "BOMODIFIED".
        /// </summary>
        public void GetExportBORecordsDetails(int vFirmNumber, string vboid, ExportType vExportType, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequeryexports.sp_getbodetailsrecords");
                currentDatabase.AddInParameter(cmd, "Infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "Icoption", DbType.String, Convert.ToString(vExportType));
                currentDatabase.AddInParameter(cmd, "icboid", DbType.String, vboid);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_bodetails_table");

                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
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


    }

}
