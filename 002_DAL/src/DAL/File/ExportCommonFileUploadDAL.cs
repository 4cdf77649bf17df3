/*
 * Data access for the common export screen, built on the Enterprise Library currentDatabase that
 * DALBase provides. GetExportCommonFileUploadRecords calls a procedure that opens nine output
 * cursors and passes the command to DALDatabase.ExecuteReader with a caller-supplied BorrowReader.
 * ExportCommonFileRecords first checks the user's role. It then sends the export procedure one
 * flag per export kind, plus a dd/MM/yyyy date for each kind whose flag is nonzero, and returns
 * the procedure's result along with export and log file values. GetFtpAutoResponse runs a
 * caller-supplied SQL string and then looks up an export description in tblautobatch. Each method
 * disposes its command in finally and routes exceptions to DALException.SendException.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using Model.Export;
using Model.Authentication;
using Model.Masters.Reports;
using Model.DropDown;
using DAL;
using TelraVio;
using Model.Holdings;

namespace DAL.File
{
    public class ExportCommonFileUploadDAL : DALBase
    {
        public ExportCommonFileUploadDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }


        /// <summary>
        /// mstring is executed as raw SQL text after string.Format with no arguments, which still
        /// parses braces: an unescaped { or } raises a FormatException that lands in the catch
        /// block, and doubled braces come through as single ones.
        /// </summary>
        public string GetFtpAutoResponse(string mstring, int vNFirmNumber, string vBatchno)
        {
            DbCommand vDbCommand = null;
            string vStatus = string.Empty;
            string vmySqlqry = string.Empty;
            string exportpath = string.Empty;
            try
            {
                vmySqlqry = string.Format(mstring);
                vDbCommand = currentDatabase.GetSqlStringCommand(vmySqlqry.ToString());

                vStatus = DALDatabase.ExecuteScalarString(currentDatabase, vDbCommand);
                // The first command is disposed here because vDbCommand is reassigned next; the
                // finally block only reaches the second command.
                vDbCommand.Dispose();

                DataTable dt = new DataTable();
                // The firm number is written into the SQL text, while the batch number is bound
                // through the :nbatchno parameter as a string.
                string strqryYes = string.Format("select * from tblautobatch where nfirmnumber = {0} and nbatchno = :nbatchno", vNFirmNumber);
                vDbCommand = currentDatabase.GetSqlStringCommand(strqryYes.ToString());
                currentDatabase.AddInParameter(vDbCommand, "nbatchno", DbType.String, vBatchno);
                dt = currentDatabase.ExecuteDataSet(vDbCommand).Tables[0];

                // Only the first matching row is read; if the query returns no rows, Rows[0]
                // throws, and the method returns string.Empty should DALException.SendException
                // return.
                exportpath  = dt.Rows[0]["cexportdesc"].ToString();

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            return exportpath;
        }

        /// <summary>
        /// Nothing is returned here; results reach the caller only through vBorrowReader, which is
        /// passed on to DALDatabase.ExecuteReader together with the command.
        /// </summary>
        public void GetExportCommonFileUploadRecords(CommonFileUploadSC vCommonFileUploadSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequeryexports.Sp_getcommonexportrecords");
                currentDatabase.AddInParameter(vDbCommand, "Infirmnumber", DbType.Int64, vCommonFileUploadSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCommand, "Icoptionlist", DbType.String, vCommonFileUploadSC.coptionlist);

                // The same CMAKER value is bound to all four maker parameters, so the onmkt,
                // offmkt, interdp and epay records are filtered by one maker.
                currentDatabase.AddInParameter(vDbCommand, "icmakeronmkt", DbType.String, vCommonFileUploadSC.CMAKER);
                currentDatabase.AddInParameter(vDbCommand, "icmakeroffmkt", DbType.String, vCommonFileUploadSC.CMAKER);
                currentDatabase.AddInParameter(vDbCommand, "icmakerinterdp", DbType.String, vCommonFileUploadSC.CMAKER);
                currentDatabase.AddInParameter(vDbCommand, "icmakerepay", DbType.String, vCommonFileUploadSC.CMAKER);

                // OM-prefixed fields feed the onmkt exchange, settlement and ccmid parameters, and
                // EP-prefixed fields feed the matching epay ones.
                currentDatabase.AddInParameter(vDbCommand, "inexchangeidonmkt", DbType.Int64, vCommonFileUploadSC.OMnexchangeid);
                currentDatabase.AddInParameter(vDbCommand, "icsettleementidonmkt", DbType.String, vCommonFileUploadSC.OMcsettlementid);
                currentDatabase.AddInParameter(vDbCommand, "iccmidonmkt", DbType.String, vCommonFileUploadSC.OMccmid);
                currentDatabase.AddInParameter(vDbCommand, "inexchangeidepay", DbType.Int64, vCommonFileUploadSC.EPnexchangeid);
                currentDatabase.AddInParameter(vDbCommand, "icsettleementidepay", DbType.String, vCommonFileUploadSC.EPcsettlementid);
                currentDatabase.AddInParameter(vDbCommand, "iccmidepay", DbType.String, vCommonFileUploadSC.EPccmid);

                // Slip number ranges go as Int64 from/to pairs, one pair for offmkt and one for
                // interdp.
                currentDatabase.AddInParameter(vDbCommand, "inslipnofromoffmkt", DbType.Int64, vCommonFileUploadSC.OFMnslipnofrom);
                currentDatabase.AddInParameter(vDbCommand, "inslipnotooffmkt", DbType.Int64, vCommonFileUploadSC.OFMnslipnoto);
                currentDatabase.AddInParameter(vDbCommand, "inslipnofrominterdp", DbType.Int64, vCommonFileUploadSC.IDnslipnofrom);
                currentDatabase.AddInParameter(vDbCommand, "inslipnotointerdp", DbType.Int64, vCommonFileUploadSC.IDnslipnoto);

                // Both transaction dates are formatted unconditionally, so OFMICTRANDATE and
                // IDICTRANDATE must hold values. Calling .Value on an empty nullable throws
                // InvalidOperationException, which ends in the catch block before any cursor is
                // added.
                currentDatabase.AddInParameter(vDbCommand, "ictrandateoffmkt", DbType.String, vCommonFileUploadSC.OFMICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "ictrandateinterdp", DbType.String, vCommonFileUploadSC.IDICTRANDATE.Value.ToString("dd/MM/yyyy"));

                // The DIS issue and cancel filters are sent as the disissued and discancel maker
                // parameters.
                currentDatabase.AddInParameter(vDbCommand, "icmakerdisissued", DbType.String, vCommonFileUploadSC.DISIssuedToClFilterBy);
                currentDatabase.AddInParameter(vDbCommand, "icmakerdiscancel", DbType.String, vCommonFileUploadSC.DISCancelToClFilterBy);

                // The nine output cursors are added after all the inputs, starting with the export
                // records cursor and ending with the pending records cursor.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_export_records");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_onexchetails");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_onsettdetails");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_oncmiddetails");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_epexchetails");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_epsettdetails");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_epcmiddetails");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cmsettlementpocket");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_pending_records");

                // Analyser.AnalyseParameter runs once every parameter and cursor is on the
                // command, just before execution.
                Analyser.AnalyseParameter(vDbCommand, false);
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }






        /// <summary>
        /// Returns the procedure's result string and sets vOutExportFile and vOutExportLogFile from
        /// its OexportFile and Ocexplogfile outputs. All three start as null and stay null if an
        /// exception goes to DALException.SendException before they are read and that call returns.
        /// </summary>
        public string ExportCommonFileRecords(CommonFileUploadSC vCommonFileUploadSC, out string vOutExportFile, out string vOutExportLogFile,DALBase.BorrowReader vBorrowReader)
        {
            string vResult = null;
            vOutExportFile = null;
            vOutExportLogFile = null;
            DbCommand vDbCommand = null;
            try
            {
                // When CEASYEXPORT is "N", the caller's CCLIENTBOID is overwritten with a single
                // space, so the object passed in is changed by this call.
                if (vCommonFileUploadSC.CEASYEXPORT == "N")
                    vCommonFileUploadSC.CCLIENTBOID = " ";
                // The role check runs before any export command is built; a reply other than
                // exactly "OK" is passed, as its own text, to DALException.SendMessage.
                ValidateConnection vValidateConnection = new ValidateConnection() { OraConnection = currentDatabase };
                string vValidateMsg = vValidateConnection.checkRoles("EXPUPLOADCOMMONFILE", CurrUserObj.LoginName);
                if (vValidateMsg != "OK")
                    DALException.SendMessage(vValidateMsg);


                // SetResult is added before the output and input parameters, and GetResult reads
                // it back after execution, as in the other export methods.
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_exportcdsldata.spexportcdsldatawpf");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                // Both output strings are declared with a size of 5000 and are read back by name
                // once ExecuteReader has returned.
                currentDatabase.AddOutParameter(vDbCommand, "OexportFile", DbType.String, 5000);
                currentDatabase.AddOutParameter(vDbCommand, "Ocexplogfile", DbType.String, 5000);
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int64, vCommonFileUploadSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCommand, "indpid", DbType.Int64, vCommonFileUploadSC.NDPID);
                // icpledgesubcode here, and Icexpfolder further down, are always sent as a single
                // space.
                currentDatabase.AddInParameter(vDbCommand, "icpledgesubcode", DbType.String, " ");

                // OFMnslipnofrom and OFMnslipnoto, the off-market slip range, are reused as the
                // start and end serial numbers.
                currentDatabase.AddInParameter(vDbCommand, "instartserialno", DbType.Int64, vCommonFileUploadSC.OFMnslipnofrom);
                currentDatabase.AddInParameter(vDbCommand, "inendserialno", DbType.Int64, vCommonFileUploadSC.OFMnslipnoto);
                // Each date pairs with a flag. When the flag is 0 the parameter is null; otherwise
                // the matching nullable date's .Value is formatted, so a nonzero flag with no date
                // throws InvalidOperationException. For example, noffmarket 0 sends null for
                // idoffexpdate, while noffmarket 1 sends OFMICTRANDATE as a two-digit day, a
                // two-digit month and a four-digit year. In .NET format strings, the '/' becomes
                // the current culture's date separator.
                currentDatabase.AddInParameter(vDbCommand, "idoffexpdate", DbType.String, vCommonFileUploadSC.noffmarket== 0 ? null : vCommonFileUploadSC.OFMICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idinstexpdate", DbType.String, vCommonFileUploadSC.ninterdp == 0 ? null : vCommonFileUploadSC.IDICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idestatexpdate", DbType.String, vCommonFileUploadSC.ndestat == 0 ? null : vCommonFileUploadSC.DSICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idrestatexpdate", DbType.String, vCommonFileUploadSC.nrestat == 0 ? null : vCommonFileUploadSC.RSICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "iddematexpdate", DbType.String, vCommonFileUploadSC.ndemat == 0 ? null : vCommonFileUploadSC.DMICTRANDATE.Value.ToString("dd/MM/yyyy"));
                // The freeze dates follow nbofreeze, nboisinunfreeze and nunfreeze, using
                // BLFICTRANDATE, BILFICTRANDATE and UFICTRANDATE respectively; renaming any of
                // these flags means changing it here and in the Int64 block below.
                currentDatabase.AddInParameter(vDbCommand, "idfreezeinitdate", DbType.String, vCommonFileUploadSC.nbofreeze == 0 ? null : vCommonFileUploadSC.BLFICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idisinfreezinitdate", DbType.String, vCommonFileUploadSC.nboisinunfreeze == 0 ? null : vCommonFileUploadSC.BILFICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idunfreezedate", DbType.String, vCommonFileUploadSC.nunfreeze == 0 ? null : vCommonFileUploadSC.UFICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idpledgeexportdate", DbType.String, vCommonFileUploadSC.npledge == 0 ? null : vCommonFileUploadSC.PLICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idunpledgeexportdate", DbType.String, vCommonFileUploadSC.nunpledge == 0 ? null : vCommonFileUploadSC.UPLICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idAutounplegdeexportdate", DbType.String, vCommonFileUploadSC.nautounpledge == 0 ? null : vCommonFileUploadSC.AUPLICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idconfpledgeexportdate", DbType.String, vCommonFileUploadSC.nconfiscate == 0 ? null : vCommonFileUploadSC.CSICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idextpledgeaccrej", DbType.String, vCommonFileUploadSC.nextpledgeaccrej == 0 ? null : vCommonFileUploadSC.EXTPLARICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idextunpledgeaccrej", DbType.String, vCommonFileUploadSC.nextunpledgeaccrej == 0 ? null : vCommonFileUploadSC.EXTUPLARICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idextconfaccrej", DbType.String, vCommonFileUploadSC.nextconfaccrej == 0 ? null : vCommonFileUploadSC.EXTCSARICTRANDATE.Value.ToString("dd/MM/yyyy"));

                // NISSUEDISCLIENT gates both the from and to dates of the issued range, and
                // NCANCELDISCLIENT does the same for the cancel range, so each nonzero flag needs
                // both of its dates set.
                currentDatabase.AddInParameter(vDbCommand, "idissuedtobofrom", DbType.String, vCommonFileUploadSC.NISSUEDISCLIENT == 0 ? null : vCommonFileUploadSC.DISISSUEDCLIENTFROM.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idissuedtoboupto", DbType.String, vCommonFileUploadSC.NISSUEDISCLIENT == 0 ? null : vCommonFileUploadSC.DISISSUEDCLIENTTO.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idissuedtopoa", DbType.String, vCommonFileUploadSC.NISSUEDISPOA == 0 ? null : vCommonFileUploadSC.DISSUEDISPOA.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idcancelofbofrom", DbType.String, vCommonFileUploadSC.NCANCELDISCLIENT == 0 ? null : vCommonFileUploadSC.DISCANCELCLIENTFROM.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idcancelofboto", DbType.String, vCommonFileUploadSC.NCANCELDISCLIENT == 0 ? null : vCommonFileUploadSC.DISCANCELCLIENTTO.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idcancelofpoa", DbType.String, vCommonFileUploadSC.NCANCELDISPOA == 0 ? null : vCommonFileUploadSC.DCANCELDISPOA.Value.ToString("dd/MM/yyyy"));

                // The closure dates follow NOFFMARKETCLOSURE and NINTERDPCLOSURE in the same way,
                // and the switch issue date follows NISSUEDISSWITCH.
                currentDatabase.AddInParameter(vDbCommand, "idoffexportclosuredate", DbType.String, vCommonFileUploadSC.NOFFMARKETCLOSURE == 0 ? null : vCommonFileUploadSC.OFFMCLOSRDCLOSERDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "ididpexportclosuredate", DbType.String, vCommonFileUploadSC.NINTERDPCLOSURE == 0 ? null : vCommonFileUploadSC.INERDPCLOSUREDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "ididpexportclosuredate", DbType.String, vCommonFileUploadSC.NINCLEXCLSTMTFREQ == 0 ? null : vCommonFileUploadSC.DINCLEXCLFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "ididpexportclosuredate", DbType.String, vCommonFileUploadSC.NINCLEXCLSTMTFREQ == 0 ? null : vCommonFileUploadSC.DINCLEXCLTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "iidswichiodate", DbType.String, vCommonFileUploadSC.NISSUEDISSWITCH == 0 ? null : vCommonFileUploadSC.DSWITCHISSUEDATE.Value.ToString("dd/MM/yyyy"));

                // The four margin dates follow the same rule, where zero means null, each gated by
                // its own nmargin flag.
                currentDatabase.AddInParameter(vDbCommand, "idmarginpledgeexportdate", DbType.String, vCommonFileUploadSC.nmarginpledge == 0 ? null : vCommonFileUploadSC.MPICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idmarginRepledgeexportdate", DbType.String, vCommonFileUploadSC.nmarginRepledge == 0 ? null : vCommonFileUploadSC.MRICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idmarginUnpledgeexportdate", DbType.String, vCommonFileUploadSC.nmarginUnpledge == 0 ? null : vCommonFileUploadSC.MUNICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idmarginConfiscateexportdate", DbType.String, vCommonFileUploadSC.nmarginConfiscate == 0 ? null : vCommonFileUploadSC.MCFICTRANDATE.Value.ToString("dd/MM/yyyy"));


                // The per-kind user filters go as plain strings; the DIS issue and cancel filters
                // are the same values that GetExportCommonFileUploadRecords sends as maker
                // filters.
                currentDatabase.AddInParameter(vDbCommand, "Iconmarkuser", DbType.String, vCommonFileUploadSC.OMFilterBy);
                currentDatabase.AddInParameter(vDbCommand, "Icoffmarkuser", DbType.String, vCommonFileUploadSC.OFMFilterBy);
                currentDatabase.AddInParameter(vDbCommand, "Icinterdepouser", DbType.String, vCommonFileUploadSC.IDFilterBy);
                currentDatabase.AddInParameter(vDbCommand, "Icearlypayuser", DbType.String, vCommonFileUploadSC.EPFilterBy);
                currentDatabase.AddInParameter(vDbCommand, "icdistobouserissue", DbType.String, vCommonFileUploadSC.DISIssuedToClFilterBy);
                currentDatabase.AddInParameter(vDbCommand, "icdistobousercancel", DbType.String, vCommonFileUploadSC.DISCancelToClFilterBy);
                currentDatabase.AddInParameter(vDbCommand, "Icexpfolder", DbType.String, " ");

                // Every flag used above to choose a date is also sent here as Int64. nonmarket,
                // nearlypayin, nremat, npledgeaccrej and nunpledgeaccrej are sent only here and
                // have no date.
                currentDatabase.AddInParameter(vDbCommand, "Inonmarket", DbType.Int64, vCommonFileUploadSC.nonmarket);
                currentDatabase.AddInParameter(vDbCommand, "Inoffmarket", DbType.Int64, vCommonFileUploadSC.noffmarket);
                currentDatabase.AddInParameter(vDbCommand, "Ininterdp", DbType.Int64, vCommonFileUploadSC.ninterdp);
                currentDatabase.AddInParameter(vDbCommand, "Inearlypayin", DbType.Int64, vCommonFileUploadSC.nearlypayin);
                currentDatabase.AddInParameter(vDbCommand, "Inpledge", DbType.Int64, vCommonFileUploadSC.npledge);
                currentDatabase.AddInParameter(vDbCommand, "Inunpledge", DbType.Int64, vCommonFileUploadSC.nunpledge);
                currentDatabase.AddInParameter(vDbCommand, "Inautounpledge", DbType.Int64, vCommonFileUploadSC.nautounpledge);
                currentDatabase.AddInParameter(vDbCommand, "Inconfiscate", DbType.Int64, vCommonFileUploadSC.nconfiscate);
                currentDatabase.AddInParameter(vDbCommand, "Indemat", DbType.Int64, vCommonFileUploadSC.ndemat);
                currentDatabase.AddInParameter(vDbCommand, "Inremat", DbType.Int64, vCommonFileUploadSC.nremat);
                currentDatabase.AddInParameter(vDbCommand, "Indestat", DbType.Int64, vCommonFileUploadSC.ndestat);
                currentDatabase.AddInParameter(vDbCommand, "Inrestat", DbType.Int64, vCommonFileUploadSC.nrestat);
                currentDatabase.AddInParameter(vDbCommand, "Inbofreeze", DbType.Int64, vCommonFileUploadSC.nbofreeze);
                currentDatabase.AddInParameter(vDbCommand, "Inboisinunfreeze", DbType.Int64, vCommonFileUploadSC.nboisinunfreeze);
                currentDatabase.AddInParameter(vDbCommand, "Inunfreeze", DbType.Int64, vCommonFileUploadSC.nunfreeze);
                currentDatabase.AddInParameter(vDbCommand, "Inpledgeaccrej", DbType.Int64, vCommonFileUploadSC.npledgeaccrej);
                currentDatabase.AddInParameter(vDbCommand, "Inunpledgeaccrej", DbType.Int64, vCommonFileUploadSC.nunpledgeaccrej);
                currentDatabase.AddInParameter(vDbCommand, "Inextpledgeaccrej", DbType.Int64, vCommonFileUploadSC.nextpledgeaccrej);
                currentDatabase.AddInParameter(vDbCommand, "Inextunpledgeaccrej", DbType.Int64, vCommonFileUploadSC.nextunpledgeaccrej);
                currentDatabase.AddInParameter(vDbCommand, "Inextconfaccrej", DbType.Int64, vCommonFileUploadSC.nextconfaccrej);
                currentDatabase.AddInParameter(vDbCommand, "inoffmarketclosure", DbType.Int64, vCommonFileUploadSC.NOFFMARKETCLOSURE);
                currentDatabase.AddInParameter(vDbCommand, "ininterdpclosure", DbType.Int64, vCommonFileUploadSC.NINTERDPCLOSURE);
                currentDatabase.AddInParameter(vDbCommand, "inissuedtobo", DbType.Int64, vCommonFileUploadSC.NISSUEDISCLIENT);
                currentDatabase.AddInParameter(vDbCommand, "inissuedtopoa", DbType.Int64, vCommonFileUploadSC.NISSUEDISPOA);
                currentDatabase.AddInParameter(vDbCommand, "incancelofbo", DbType.Int64, vCommonFileUploadSC.NCANCELDISCLIENT);
                currentDatabase.AddInParameter(vDbCommand, "incancelofpoa", DbType.Int64, vCommonFileUploadSC.NCANCELDISPOA);
                currentDatabase.AddInParameter(vDbCommand, "ininclexclstmtfreq", DbType.Int64, vCommonFileUploadSC.NINCLEXCLSTMTFREQ);
                currentDatabase.AddInParameter(vDbCommand, "inswichio", DbType.Int64, vCommonFileUploadSC.NISSUEDISSWITCH);

                currentDatabase.AddInParameter(vDbCommand, "inmarginpledge", DbType.Int64, vCommonFileUploadSC.nmarginpledge);
                currentDatabase.AddInParameter(vDbCommand, "inmarginRepledge", DbType.Int64, vCommonFileUploadSC.nmarginRepledge);
                currentDatabase.AddInParameter(vDbCommand, "inmarginUnpledge", DbType.Int64, vCommonFileUploadSC.nmarginUnpledge);
                currentDatabase.AddInParameter(vDbCommand, "inmarginConfiscate", DbType.Int64, vCommonFileUploadSC.nmarginConfiscate);

                currentDatabase.AddInParameter(vDbCommand, "iceasiexport", DbType.String, vCommonFileUploadSC.CEASYEXPORT);
                // With CEASYEXPORT "N" the file name is a single space; otherwise CCLIENTBOID is
                // sent as the file name, untouched by the reset at the top.
                currentDatabase.AddInParameter(vDbCommand, "icexpfilename", DbType.String, vCommonFileUploadSC.CEASYEXPORT == "N" ? " " : vCommonFileUploadSC.CCLIENTBOID);

                // Only one cursor is added here, unlike the nine in
                // GetExportCommonFileUploadRecords.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_impexpdetails");

                Analyser.AnalyseParameter(vDbCommand, false);
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);

                // The result and both output values are read only after ExecuteReader has
                // returned, from the same command.
                vResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
                vOutExportFile = DALDatabase.GetValue(currentDatabase, vDbCommand, "OexportFile");
                vOutExportLogFile = DALDatabase.GetValue(currentDatabase, vDbCommand, "Ocexplogfile");
               
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            return vResult;
        }
    }
}
