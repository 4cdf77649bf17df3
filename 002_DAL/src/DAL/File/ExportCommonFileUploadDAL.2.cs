/*
 * Runs the database side of a common export file for a firm. One method fetches export records and
 * lookup lists through a stored procedure with nine output cursors. Another runs the export
 * procedure that writes the file and, when asked, passes that file to an upload API. A third runs
 * a caller-given scalar query and then reads an export description for a firm and batch. Each
 * method builds its own DbCommand on the inherited currentDatabase, passes any exception to
 * DALException.SendException and disposes the command in finally.
 */
using System;
using System.Linq;
using System.Data.Common;
using System.IO;
using System.Net.Security;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Export;
using System.Data;
using DAL;
using System.Net.NetworkInformation;


namespace DAL.File
{
    /// <summary>
    /// Each public method creates, uses and disposes its own command, so calls on one instance do
    /// not depend on each other's order. Dates go to the procedures as dd/MM/yyyy strings, and in
    /// the export call each transaction kind is switched on by an integer flag.
    /// </summary>
    public class ExportCommonFileUploadDAL : DALBase
    {
        /// <summary>
        /// The string fields start as empty strings rather than null, so calling a string method on
        /// one before it is assigned does not throw.
        /// </summary>
        string lcauthPassword1 = string.Empty;
        string lcauthPassword = string.Empty;
        string lcAuthURl = string.Empty;
        string mResponse = string.Empty;
        string lcbody = string.Empty;
        string lcAuthUserName = string.Empty;
        string Sha256HashedData = string.Empty;
        string FileComputeHashData = string.Empty;
        string UplodSha256HashedData = string.Empty;
        string lcUPbody = string.Empty;
        /// <summary>
        /// Unlike the string fields this starts null, so it must be assigned before its Rows are
        /// read.
        /// </summary>
        DataTable mAppsettingDataTable = null;
        string lckey = "YOUR_KEY_HERE";
        string lcToken = string.Empty; 
       string upAcknowledgmentID = string.Empty;
        string mfile1 = string.Empty;
        /// <summary>
        /// vCurrUserObj goes to DALBase; ExportCommonFileRecords later reads the inherited
        /// CurrUserObj and currentDatabase for its role check and upload.
        /// </summary>
        public ExportCommonFileUploadDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Returns the cexportdesc column of the first TBLCDSLAUTOBATCH row matching vNFirmNumber
        /// and vBatchno, after first running mstring as a scalar query.
        /// </summary>
        public string GetFtpAutoResponse(string mstring, int vNFirmNumber, string vBatchno)
        {
            // Declared outside try so that finally can reach whichever command was created last.
            DbCommand cmd = null;
            string Result = string.Empty;
            string lcsql = string.Empty;
            // lcSql3 stays empty until the lookup succeeds, so if control reaches the return after
            // a failure the result is an empty string, not null.
            string lcSql3 = string.Empty;
            try
            {
                // string.Format with no arguments only turns doubled braces into single ones; a
                // placeholder such as {0} in mstring makes it throw FormatException, which goes to
                // the catch.
                lcsql = string.Format(mstring);
                cmd = currentDatabase.GetSqlStringCommand(lcsql.ToString());
                // The caller's statement runs before the batch lookup, so any effect it has on the
                // database happens first.
                Result = DALDatabase.ExecuteScalarString(currentDatabase, cmd);
                DataTable dt = new DataTable();
                // The values reach the :nfirmnumber and :nbatchno binds through the two
                // AddInParameter calls below, so firm and batch never become part of the SQL text.
                string lcsql4 = "select * from TBLCDSLAUTOBATCH where nfirmnumber = :nfirmnumber and nbatchno = :nbatchno";
                cmd = currentDatabase.GetSqlStringCommand(lcsql4.ToString());
                currentDatabase.AddInParameter(cmd, "nfirmnumber", DbType.Int32, vNFirmNumber);
                currentDatabase.AddInParameter(cmd, "nbatchno", DbType.String, vBatchno);
                dt = currentDatabase.ExecuteDataSet(cmd).Tables[0];
                // Only the first row is read. If no row matches, Rows[0] throws
                // IndexOutOfRangeException and the catch receives it.
                lcSql3 = dt.Rows[0]["cexportdesc"].ToString();
            }
            catch (Exception ex)
            {
                // Any failure ends up here, including a FormatException from mstring or a missing
                // batch row.
                DALException.SendException(ex);
            }
            finally
            {
                // cmd is still null if GetSqlStringCommand failed, so the check prevents a
                // NullReferenceException in finally.
                if (cmd != null)
                    cmd.Dispose();
            }
            return lcSql3;
        }


        /// <summary>
        /// Fetches the records for a common export through
        /// dpcdsl.Pk_executequeryexports.Sp_getcommonexportrecords. It passes the firm, the option
        /// list, maker and exchange filters, slip ranges and one date per transaction kind. The
        /// method returns nothing; the cursor rows are read through vBorrowReader.
        /// </summary>
        public void GetExportCommonFileUploadRecords(CommonFileUploadSC vCommonFileUploadSC, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequeryexports.Sp_getcommonexportrecords");

                currentDatabase.AddInParameter(cmd, "Infirmnumber", DbType.Int64, vCommonFileUploadSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "Icoptionlist", DbType.String, vCommonFileUploadSC.coptionlist);
                // The one CMAKER value is bound to all four parameters icmakeronmkt,
                // icmakeroffmkt, icmakerinterdp and icmakerepay, so a single maker filter applies
                // to each of them.
                currentDatabase.AddInParameter(cmd, "icmakeronmkt", DbType.String, vCommonFileUploadSC.CMAKER);
                currentDatabase.AddInParameter(cmd, "icmakeroffmkt", DbType.String, vCommonFileUploadSC.CMAKER);
                currentDatabase.AddInParameter(cmd, "icmakerinterdp", DbType.String, vCommonFileUploadSC.CMAKER);
                currentDatabase.AddInParameter(cmd, "icmakerepay", DbType.String, vCommonFileUploadSC.CMAKER);
                // OM-prefixed fields feed the onmkt parameters and EP-prefixed fields the epay
                // ones, each passed unchanged as a string.
                currentDatabase.AddInParameter(cmd, "icexchangeidonmkt", DbType.String, vCommonFileUploadSC.OMcexchangeid);
                currentDatabase.AddInParameter(cmd, "icsettleementidonmkt", DbType.String, vCommonFileUploadSC.OMcsettlementid);
                currentDatabase.AddInParameter(cmd, "iccmidonmkt", DbType.String, vCommonFileUploadSC.OMccmid);
                currentDatabase.AddInParameter(cmd, "icexchangeidepay", DbType.String, vCommonFileUploadSC.EPcexchangeid);
                currentDatabase.AddInParameter(cmd, "icsettleementidepay", DbType.String, vCommonFileUploadSC.EPcsettlementid);
                currentDatabase.AddInParameter(cmd, "iccmidepay", DbType.String, vCommonFileUploadSC.EPccmid);
                // Slip ranges are bound as Int64 from/to pairs, one pair from the OFM fields and
                // one from the ID fields.
                currentDatabase.AddInParameter(cmd, "inslipnofromoffmkt", DbType.Int64, vCommonFileUploadSC.OFMnslipnofrom);
                currentDatabase.AddInParameter(cmd, "inslipnotooffmkt", DbType.Int64, vCommonFileUploadSC.OFMnslipnoto);
                currentDatabase.AddInParameter(cmd, "inslipnofrominterdp", DbType.Int64, vCommonFileUploadSC.IDnslipnofrom);
                currentDatabase.AddInParameter(cmd, "inslipnotointerdp", DbType.Int64, vCommonFileUploadSC.IDnslipnoto);
                // ?. turns an unset nullable date into null, so the parameter is sent as NULL
                // instead of throwing. A set date with day 5 and month 3 becomes 05/03/ followed
                // by the four-digit year, and the / in the format is replaced by the current
                // culture's date separator.
                currentDatabase.AddInParameter(cmd, "ictrandateoffmkt", DbType.String, vCommonFileUploadSC.OFMICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "ictrandateinterdp", DbType.String, vCommonFileUploadSC.IDICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "icmakerdisissued", DbType.String, vCommonFileUploadSC.DISIssuedToClFilterBy);
                currentDatabase.AddInParameter(cmd, "icmakerdiscancel", DbType.String, vCommonFileUploadSC.DISCancelToClFilterBy);

                currentDatabase.AddInParameter(cmd, "idestatexpdate", DbType.String, vCommonFileUploadSC.DSICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idrestatexpdate", DbType.String, vCommonFileUploadSC.RSICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "iddematexpdate", DbType.String, vCommonFileUploadSC.DMICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idfreezeinitdate", DbType.String, vCommonFileUploadSC.BLFICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idisinfreezinitdate", DbType.String, vCommonFileUploadSC.BILFICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idunfreezedate", DbType.String, vCommonFileUploadSC.UFICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idpledgeexportdate", DbType.String, vCommonFileUploadSC.PLICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idunpledgeexportdate", DbType.String, vCommonFileUploadSC.UPLICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idAutounplegdeexportdate", DbType.String, vCommonFileUploadSC.AUPLICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idconfpledgeexportdate", DbType.String, vCommonFileUploadSC.CSICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idextpledgeaccrej", DbType.String, vCommonFileUploadSC.EXTPLARICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idextunpledgeaccrej", DbType.String, vCommonFileUploadSC.EXTUPLARICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idextconfaccrej", DbType.String, vCommonFileUploadSC.EXTCSARICTRANDATE?.ToString("dd/MM/yyyy"));


                currentDatabase.AddInParameter(cmd, "idissuedtobofrom", DbType.String, vCommonFileUploadSC.DISISSUEDCLIENTFROM?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idissuedtoboupto", DbType.String, vCommonFileUploadSC.DISISSUEDCLIENTTO?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idissuedtopoa", DbType.String, vCommonFileUploadSC.DISSUEDISPOA?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idcancelofbofrom", DbType.String, vCommonFileUploadSC.DISCANCELCLIENTFROM?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idcancelofboto", DbType.String, vCommonFileUploadSC.DISCANCELCLIENTTO?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idcancelofpoa", DbType.String, vCommonFileUploadSC.DCANCELDISPOA?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idoffexportclosuredate", DbType.String, vCommonFileUploadSC.OFFMCLOSRDCLOSERDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "ididpexportclosuredate", DbType.String, vCommonFileUploadSC.INERDPCLOSUREDATE?.ToString("dd/MM/yyyy"));
                // DINCLEXCLFROMDATE and DINCLEXCLTODATE call ToString(format) without ?., which
                // compiles only for a non-nullable DateTime, so these two always carry a value; an
                // unset one formats as 01/01/0001.
                currentDatabase.AddInParameter(cmd, "ididpexportclosuredate", DbType.String, vCommonFileUploadSC.DINCLEXCLFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "ididpexportclosuredate", DbType.String, vCommonFileUploadSC.DINCLEXCLTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "iidswichiodate", DbType.String, vCommonFileUploadSC.DSWITCHISSUEDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idmarginpledgeexportdate", DbType.String, vCommonFileUploadSC.MPICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idmarginRepledgeexportdate", DbType.String, vCommonFileUploadSC.MRICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idmarginUnpledgeexportdate", DbType.String, vCommonFileUploadSC.MUNICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idmarginConfiscateexportdate", DbType.String, vCommonFileUploadSC.MCFICTRANDATE?.ToString("dd/MM/yyyy"));
                // idextmpdate through idextmconfdate reuse the four margin dates bound just above,
                // so each pair of parameters receives the same value.
                currentDatabase.AddInParameter(cmd, "idextmpdate", DbType.String, vCommonFileUploadSC.MPICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idextmrpdate", DbType.String, vCommonFileUploadSC.MRICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idextmupdate", DbType.String, vCommonFileUploadSC.MUNICTRANDATE?.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idextmconfdate", DbType.String, vCommonFileUploadSC.MCFICTRANDATE?.ToString("dd/MM/yyyy"));
                // The output cursors are registered after all the inputs, and each name given here
                // identifies one output cursor of the procedure.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_export_records");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_onexchetails");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_onsettdetails");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_oncmiddetails");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_epexchetails");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_epsettdetails");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_epcmiddetails");
                DALDatabase.AddCursor(currentDatabase, cmd, "cmsettlementpocket");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_pending_records");

                Analyser.AnalyseParameter(cmd, false);
                // Execution goes through vBorrowReader, so the caller reads the cursors through
                // that object; the command itself is disposed in finally once ExecuteReader
                // returns.
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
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
        /// Produces the common export file. It checks the CDSLEXPUPLOADCOMMONFILE role, runs the
        /// export procedure chosen by ExportType, returns the procedure's result and sets the
        /// export and log file values in the out parameters. When CCALLAPI is "Y" and CEASYEXPORT
        /// is "N", it uploads the export file and returns the upload result instead.
        /// </summary>
        public string ExportCommonFileRecords(CommonFileUploadSC vCommonFileUploadSC, out string vOutExportFile, out string vOutExportLogFile, BorrowReader vBorrowReader)
        {
            // lcResult starts null, so a failure before it is assigned leaves null as the return
            // value if control reaches the return.
            string lcResult = null;
            string lcFtpautoupload =string.Empty;
            // Out parameters must be assigned before any return, and setting them first means the
            // caller sees null for both when the procedure never ran.
            vOutExportFile = null;
            vOutExportLogFile = null;
            string lcRealmresult = null;
            DbCommand cmd = null;
            try
            {
                // When CEASYEXPORT is "N", CCLIENTBOID on the caller's own object is replaced by a
                // single space, and the caller still sees that change after the method returns.
                if (vCommonFileUploadSC.CEASYEXPORT == "N") vCommonFileUploadSC.CCLIENTBOID = " ";
                TelraVio.ValidateConnection lccommon = new TelraVio.ValidateConnection();
                lccommon.OraConnection = currentDatabase;
                // The role check uses the same connection and the current login. Any answer other
                // than the exact string "OK" is passed to DALException.SendMessage as the message.
                string lcresult1 = lccommon.checkRoles("CDSLEXPUPLOADCOMMONFILE", CurrUserObj.LoginName, 0);
                if (lcresult1 != "OK") DALException.SendMessage(lcresult1);

                // ExportType 300 selects the Pk_exportcdsldatanew package. Any other value,
                // including 0, uses Pk_exportcdsldata, and both receive the same parameter list.
                if (vCommonFileUploadSC.ExportType == 300)
                {
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_exportcdsldatanew.spexportcdsldatawpf");
                }
                else
                {
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_exportcdsldata.spexportcdsldatawpf");
                }

                // SetResult prepares cmd before any other parameter is added, and GetResult reads
                // that result back after execution.
                DALDatabase.SetResult(currentDatabase, cmd);
                // Both file outputs are sized 5000, which bounds the length of each value the
                // procedure can return.
                currentDatabase.AddOutParameter(cmd, "OexportFile", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "Ocexplogfile", DbType.String, 5000);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vCommonFileUploadSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "indpid", DbType.Int64, vCommonFileUploadSC.NDPID);
                // Oracle stores an empty string as NULL, so a single space keeps this value
                // non-null; the same holds for Icexpfolder and icexpfilename below.
                currentDatabase.AddInParameter(cmd, "icpledgesubcode", DbType.String, " ");

                // The slip range comes from the same OFM fields that
                // GetExportCommonFileUploadRecords sends as inslipnofromoffmkt and
                // inslipnotooffmkt.
                currentDatabase.AddInParameter(cmd, "instartserialno", DbType.Int64, vCommonFileUploadSC.OFMnslipnofrom);
                currentDatabase.AddInParameter(cmd, "inendserialno", DbType.Int64, vCommonFileUploadSC.OFMnslipnoto);
                // A date is sent only when its flag is nonzero, and a nonzero flag needs the
                // nullable date to have a value, because .Value on an empty one throws
                // InvalidOperationException into the catch. For example, noffmarket 0 sends NULL
                // whatever OFMICTRANDATE holds, while noffmarket 1 sends OFMICTRANDATE as
                // dd/MM/yyyy.
                currentDatabase.AddInParameter(cmd, "idoffexpdate", DbType.String, (vCommonFileUploadSC.noffmarket == 0) ? null : vCommonFileUploadSC.OFMICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idinstexpdate", DbType.String, (vCommonFileUploadSC.ninterdp == 0) ? null : vCommonFileUploadSC.IDICTRANDATE.Value.ToString("dd/MM/yyyy"));

                currentDatabase.AddInParameter(cmd, "idestatexpdate", DbType.String, (vCommonFileUploadSC.ndestat == 0) ? null : vCommonFileUploadSC.DSICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idrestatexpdate", DbType.String, (vCommonFileUploadSC.nrestat == 0) ? null : vCommonFileUploadSC.RSICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "iddematexpdate", DbType.String, (vCommonFileUploadSC.ndemat == 0) ? null : vCommonFileUploadSC.DMICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idfreezeinitdate", DbType.String, (vCommonFileUploadSC.nbofreeze == 0) ? null : vCommonFileUploadSC.BLFICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idisinfreezinitdate", DbType.String, (vCommonFileUploadSC.nboisinunfreeze == 0) ? null : vCommonFileUploadSC.BILFICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idunfreezedate", DbType.String, (vCommonFileUploadSC.nunfreeze == 0) ? null : vCommonFileUploadSC.UFICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idpledgeexportdate", DbType.String, (vCommonFileUploadSC.npledge == 0) ? null : vCommonFileUploadSC.PLICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idunpledgeexportdate", DbType.String, (vCommonFileUploadSC.nunpledge == 0) ? null : vCommonFileUploadSC.UPLICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idAutounplegdeexportdate", DbType.String, (vCommonFileUploadSC.nautounpledge == 0) ? null : vCommonFileUploadSC.AUPLICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idconfpledgeexportdate", DbType.String, (vCommonFileUploadSC.nconfiscate == 0) ? null : vCommonFileUploadSC.CSICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idextpledgeaccrej", DbType.String, (vCommonFileUploadSC.nextpledgeaccrej == 0) ? null : vCommonFileUploadSC.EXTPLARICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idextunpledgeaccrej", DbType.String, (vCommonFileUploadSC.nextunpledgeaccrej == 0) ? null : vCommonFileUploadSC.EXTUPLARICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idextconfaccrej", DbType.String, (vCommonFileUploadSC.nextconfaccrej == 0) ? null : vCommonFileUploadSC.EXTCSARICTRANDATE.Value.ToString("dd/MM/yyyy"));
                // NISSUEDISCLIENT gates both ends of the from/to range, so the two dates are sent
                // together or both as NULL; NCANCELDISCLIENT does the same for the cancel range
                // below.
                currentDatabase.AddInParameter(cmd, "idissuedtobofrom", DbType.String, (vCommonFileUploadSC.NISSUEDISCLIENT == 0) ? null : vCommonFileUploadSC.DISISSUEDCLIENTFROM.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idissuedtoboupto", DbType.String, (vCommonFileUploadSC.NISSUEDISCLIENT == 0) ? null : vCommonFileUploadSC.DISISSUEDCLIENTTO.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idissuedtopoa", DbType.String, (vCommonFileUploadSC.NISSUEDISPOA == 0) ? null : vCommonFileUploadSC.DISSUEDISPOA.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idcancelofbofrom", DbType.String, (vCommonFileUploadSC.NCANCELDISCLIENT == 0) ? null : vCommonFileUploadSC.DISCANCELCLIENTFROM.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idcancelofboto", DbType.String, (vCommonFileUploadSC.NCANCELDISCLIENT == 0) ? null : vCommonFileUploadSC.DISCANCELCLIENTTO.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idcancelofpoa", DbType.String, (vCommonFileUploadSC.NCANCELDISPOA == 0) ? null : vCommonFileUploadSC.DCANCELDISPOA.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idoffexportclosuredate", DbType.String, (vCommonFileUploadSC.NOFFMARKETCLOSURE == 0) ? null : vCommonFileUploadSC.OFFMCLOSRDCLOSERDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "ididpexportclosuredate", DbType.String, (vCommonFileUploadSC.NINTERDPCLOSURE == 0) ? null : vCommonFileUploadSC.INERDPCLOSUREDATE.Value.ToString("dd/MM/yyyy"));
                // These two dates are non-nullable and need no .Value; NINCLEXCLSTMTFREQ alone
                // decides whether they are sent.
                currentDatabase.AddInParameter(cmd, "ididpexportclosuredate", DbType.String, (vCommonFileUploadSC.NINCLEXCLSTMTFREQ == 0) ? null : vCommonFileUploadSC.DINCLEXCLFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "ididpexportclosuredate", DbType.String, (vCommonFileUploadSC.NINCLEXCLSTMTFREQ == 0) ? null : vCommonFileUploadSC.DINCLEXCLTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "iidswichiodate", DbType.String, (vCommonFileUploadSC.NISSUEDISSWITCH == 0) ? null : vCommonFileUploadSC.DSWITCHISSUEDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idmarginpledgeexportdate", DbType.String, (vCommonFileUploadSC.nmarginpledge == 0) ? null : vCommonFileUploadSC.MPICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idmarginRepledgeexportdate", DbType.String, (vCommonFileUploadSC.nmarginRepledge == 0) ? null : vCommonFileUploadSC.MRICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idmarginUnpledgeexportdate", DbType.String, (vCommonFileUploadSC.nmarginUnpledge == 0) ? null : vCommonFileUploadSC.MUNICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idmarginConfiscateexportdate", DbType.String, (vCommonFileUploadSC.nmarginConfiscate == 0) ? null : vCommonFileUploadSC.MCFICTRANDATE.Value.ToString("dd/MM/yyyy"));
                // The nextmargin flags gate the same four dates used by the nmargin flags above,
                // so when both flags of a pair are set, both parameters carry the same date.
                currentDatabase.AddInParameter(cmd, "idextmpdate", DbType.String, (vCommonFileUploadSC.nextmarginpledge == 0) ? null : vCommonFileUploadSC.MPICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idextmrpdate", DbType.String, (vCommonFileUploadSC.nextmarginRepledge == 0) ? null : vCommonFileUploadSC.MRICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idextmupdate", DbType.String, (vCommonFileUploadSC.nextmarginUnpledge == 0) ? null : vCommonFileUploadSC.MUNICTRANDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idextmconfdate", DbType.String, (vCommonFileUploadSC.nextmarginConfiscate == 0) ? null : vCommonFileUploadSC.MCFICTRANDATE.Value.ToString("dd/MM/yyyy"));

                // User filters for each transaction kind are passed as given; the two DIS filters
                // are the same fields the record fetch sends as icmakerdisissued and
                // icmakerdiscancel.
                currentDatabase.AddInParameter(cmd, "Iconmarkuser", DbType.String, vCommonFileUploadSC.OMFilterBy);
                currentDatabase.AddInParameter(cmd, "Icoffmarkuser", DbType.String, vCommonFileUploadSC.OFMFilterBy);
                currentDatabase.AddInParameter(cmd, "Icinterdepouser", DbType.String, vCommonFileUploadSC.IDFilterBy);
                currentDatabase.AddInParameter(cmd, "Icearlypayuser", DbType.String, vCommonFileUploadSC.EPFilterBy);
                currentDatabase.AddInParameter(cmd, "icdistobouserissue", DbType.String, vCommonFileUploadSC.DISIssuedToClFilterBy);
                currentDatabase.AddInParameter(cmd, "icdistobousercancel", DbType.String, vCommonFileUploadSC.DISCancelToClFilterBy);

                currentDatabase.AddInParameter(cmd, "Icexpfolder", DbType.String, " ");

                // Each flag that gated a date above is also sent here, so the procedure sees both
                // the switch and its date. Flags such as nonmarket, nremat and npledgeaccrej have
                // no date parameter of their own.
                currentDatabase.AddInParameter(cmd, "Inonmarket", DbType.Int64, vCommonFileUploadSC.nonmarket);
                currentDatabase.AddInParameter(cmd, "Inoffmarket", DbType.Int64, vCommonFileUploadSC.noffmarket);
                currentDatabase.AddInParameter(cmd, "Ininterdp", DbType.Int64, vCommonFileUploadSC.ninterdp);
                currentDatabase.AddInParameter(cmd, "Inearlypayin", DbType.Int64, vCommonFileUploadSC.nearlypayin);

                currentDatabase.AddInParameter(cmd, "Inpledge", DbType.Int64, vCommonFileUploadSC.npledge);
                currentDatabase.AddInParameter(cmd, "Inunpledge", DbType.Int64, vCommonFileUploadSC.nunpledge);
                currentDatabase.AddInParameter(cmd, "Inautounpledge", DbType.Int64, vCommonFileUploadSC.nautounpledge);
                currentDatabase.AddInParameter(cmd, "Inconfiscate", DbType.Int64, vCommonFileUploadSC.nconfiscate);

                currentDatabase.AddInParameter(cmd, "Indemat", DbType.Int64, vCommonFileUploadSC.ndemat);
                currentDatabase.AddInParameter(cmd, "Inremat", DbType.Int64, vCommonFileUploadSC.nremat);
                currentDatabase.AddInParameter(cmd, "Indestat", DbType.Int64, vCommonFileUploadSC.ndestat);
                currentDatabase.AddInParameter(cmd, "Inrestat", DbType.Int64, vCommonFileUploadSC.nrestat);

                currentDatabase.AddInParameter(cmd, "Inbofreeze", DbType.Int64, vCommonFileUploadSC.nbofreeze);
                currentDatabase.AddInParameter(cmd, "Inboisinunfreeze", DbType.Int64, vCommonFileUploadSC.nboisinunfreeze);
                currentDatabase.AddInParameter(cmd, "Inunfreeze", DbType.Int64, vCommonFileUploadSC.nunfreeze);

                currentDatabase.AddInParameter(cmd, "Inpledgeaccrej", DbType.Int64, vCommonFileUploadSC.npledgeaccrej);
                currentDatabase.AddInParameter(cmd, "Inunpledgeaccrej", DbType.Int64, vCommonFileUploadSC.nunpledgeaccrej);
                currentDatabase.AddInParameter(cmd, "Inextpledgeaccrej", DbType.Int64, vCommonFileUploadSC.nextpledgeaccrej);
                currentDatabase.AddInParameter(cmd, "Inextunpledgeaccrej", DbType.Int64, vCommonFileUploadSC.nextunpledgeaccrej);
                currentDatabase.AddInParameter(cmd, "Inextconfaccrej", DbType.Int64, vCommonFileUploadSC.nextconfaccrej);


                currentDatabase.AddInParameter(cmd, "inoffmarketclosure", DbType.Int64, vCommonFileUploadSC.NOFFMARKETCLOSURE);
                currentDatabase.AddInParameter(cmd, "ininterdpclosure", DbType.Int64, vCommonFileUploadSC.NINTERDPCLOSURE);
                currentDatabase.AddInParameter(cmd, "inissuedtobo", DbType.Int64, vCommonFileUploadSC.NISSUEDISCLIENT);
                currentDatabase.AddInParameter(cmd, "inissuedtopoa", DbType.Int64, vCommonFileUploadSC.NISSUEDISPOA);
                currentDatabase.AddInParameter(cmd, "incancelofbo", DbType.Int64, vCommonFileUploadSC.NCANCELDISCLIENT);
                currentDatabase.AddInParameter(cmd, "incancelofpoa", DbType.Int64, vCommonFileUploadSC.NCANCELDISPOA);
                currentDatabase.AddInParameter(cmd, "ininclexclstmtfreq", DbType.Int64, vCommonFileUploadSC.NINCLEXCLSTMTFREQ);
                currentDatabase.AddInParameter(cmd, "inswichio", DbType.Int64, vCommonFileUploadSC.NISSUEDISSWITCH);
                currentDatabase.AddInParameter(cmd, "inmarginpledge", DbType.Int64, vCommonFileUploadSC.nmarginpledge);
                currentDatabase.AddInParameter(cmd, "inmarginRepledge", DbType.Int64, vCommonFileUploadSC.nmarginRepledge);
                currentDatabase.AddInParameter(cmd, "inmarginUnpledge", DbType.Int64, vCommonFileUploadSC.nmarginUnpledge);
                currentDatabase.AddInParameter(cmd, "inmarginConfiscate", DbType.Int64, vCommonFileUploadSC.nmarginConfiscate);
                currentDatabase.AddInParameter(cmd, "inextmarginpl", DbType.Int64, vCommonFileUploadSC.nextmarginpledge);
                currentDatabase.AddInParameter(cmd, "inextmarginrepl", DbType.Int64, vCommonFileUploadSC.nextmarginRepledge);
                currentDatabase.AddInParameter(cmd, "inextmarginunpl", DbType.Int64, vCommonFileUploadSC.nextmarginUnpledge);
                currentDatabase.AddInParameter(cmd, "inextmarginconf", DbType.Int64, vCommonFileUploadSC.nextmarginConfiscate);

                currentDatabase.AddInParameter(cmd, "iceasiexport", DbType.String, vCommonFileUploadSC.CEASYEXPORT);
                // When CEASYEXPORT is "N" the file name is a single space; since CCLIENTBOID was
                // already blanked at the start for "N", both paths give a single space in that
                // case.
                currentDatabase.AddInParameter(cmd, "icexpfilename", DbType.String, (vCommonFileUploadSC.CEASYEXPORT == "N") ? " " : vCommonFileUploadSC.CCLIENTBOID);
                // The only output cursor here, cur_out_impexpdetails, is read through
                // vBorrowReader while ExecuteReader runs.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_impexpdetails");
                Analyser.AnalyseParameter(cmd, false);
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
                // Output values are read only after ExecuteReader, once the procedure has filled
                // them; ocresult and the SetResult value come before the file names.
                lcRealmresult = currentDatabase.GetParameterValue(cmd, "ocresult").ToString();
                lcResult = DALDatabase.GetResult(currentDatabase, cmd);

                // The two out parameters take the file values from the outputs declared before the
                // inputs.
                vOutExportFile = DALDatabase.GetValue(currentDatabase, cmd, "OexportFile");
                vOutExportLogFile = DALDatabase.GetValue(currentDatabase, cmd, "Ocexplogfile");



                // The upload runs only when CCALLAPI is exactly "Y" and CEASYEXPORT exactly "N".
                // String == is ordinal and case-sensitive, so "y" or "n" skips the upload.
                if (vCommonFileUploadSC.CCALLAPI == "Y" && vCommonFileUploadSC.CEASYEXPORT == "N")
                {
                    // Reading the same two outputs again gives the same strings that were assigned
                    // just above.
                    vOutExportFile = DALDatabase.GetValue(currentDatabase, cmd, "OexportFile");
                    vOutExportLogFile = DALDatabase.GetValue(currentDatabase, cmd, "Ocexplogfile");

                    // The API object gets the same connection and user object as the export, so
                    // the upload works in that session.
                    TelraVio.CdslCfAPI Cdslapi = new TelraVio.CdslCfAPI();
                    Cdslapi.OraConnection = currentDatabase;
                    Cdslapi.vCurUserObj = CurrUserObj;

                    // The export file value from the procedure is passed with NFIRMNUMBER, NDPID
                    // and the label "Common File". The upload's return string replaces the
                    // procedure's result, so in this branch the caller receives the upload
                    // outcome.
                    lcFtpautoupload = Cdslapi.UploadCommonFile(vCommonFileUploadSC.NFIRMNUMBER, vOutExportFile, vCommonFileUploadSC.NDPID, "Common File");
                    lcResult = lcFtpautoupload;
                }


            }
            catch (Exception ex)
            {
                // A failure anywhere, whether in the role check, a missing date or the upload, is
                // passed here, and the out parameters keep whatever they held at that point.
                DALException.SendException(ex);
            }
            finally
            {
                // cmd is null only when the failure came before a stored procedure command was
                // created, for example in the role check.
                if (cmd != null)
                    cmd.Dispose();
            }

            // Returns the procedure's result, or the upload result in the API branch, or null when
            // the failure came before either was assigned.
            return lcResult;
        }

    }
}
