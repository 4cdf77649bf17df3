/*
 * Loads and saves a firm's operating parameters and lists firms, all through the currentDatabase
 * inherited from DALBase. The two reads return nothing themselves: the parameter read binds a firm
 * number and eight output cursors to a stored procedure, the firm list runs a fixed SQL query, and
 * both pass their result to a caller-supplied BorrowReader. The save maps one CompanyParametersSC,
 * an action code and four import file names onto input parameters of a single procedure and
 * returns the text read back from its result parameter. Every method builds one command per call,
 * sends exceptions to DALException.SendException and disposes the command in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.Admin;
using System.Data.Common;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL.Admin
{
    /// <summary>
    /// Sealed; holds no state of its own, and each method builds and disposes its own command.
    /// </summary>
    public sealed  class CompanyParametersDAL : DALBase
    {
        /// <summary>
        /// Passes the current user to DALBase; nothing is shared between calls beyond the base
        /// state.
        /// </summary>
        public CompanyParametersDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj) { }

        #region Get CompanyParameters
        /// <summary>
        /// Get Company Parameters
        /// </summary>
        /// <param name="vNfirmNumber">vNfirmNumber</param>
        /// <param name="vBorrowReader">vBorrowReader</param>
        public void GetCompanyParameters(int vNfirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            // Kept outside the try so finally can dispose it; null means command creation itself
            // failed.
            DbCommand dbcomm = null;

            try
            {
                dbcomm = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getparameter");
                // The firm number is the only input and is bound before the cursors are
                // registered.
                currentDatabase.AddInParameter(dbcomm, "infirmnumber", DbType.Int32, vNfirmNumber);
                // Eight output cursors follow, named first through eighth; their names, including
                // the spelling 'eightth', must match the arguments sp_getparameter declares, and
                // they are registered in ordinal order.
                DALDatabase.AddCursor(currentDatabase, dbcomm, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, dbcomm, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, dbcomm, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, dbcomm, "cur_out_fourth_table");
                DALDatabase.AddCursor(currentDatabase, dbcomm, "cur_out_fifth_table");
                DALDatabase.AddCursor(currentDatabase, dbcomm, "cur_out_sixth_table");
                DALDatabase.AddCursor(currentDatabase, dbcomm, "cur_out_seventh_table");
                DALDatabase.AddCursor(currentDatabase, dbcomm, "cur_out_eightth_table");

                // Unlike every other read in this document, passes true as a fourth argument to
                // DALDatabase.ExecuteReader; the result reaches the caller only through
                // vBorrowReader.
                DALDatabase.ExecuteReader(currentDatabase, dbcomm, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                // When SendException does not throw, the method returns normally after the finally
                // block.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbcomm != null)
                    dbcomm.Dispose();
            }
        }
        #endregion

        #region GetFirmList
        /// <summary>
        /// Getting Firm List
        /// </summary>
        /// <param name="vBorrowReader">vBorrowReader</param>
        public void GetFirmList(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbComm = null;
            // Holds the query text; it never includes caller input, since the method takes no
            // parameters besides the reader.
            string strSql = string.Empty;

            try
            {
                // Reads two columns, firm name then user firm code, from tblfirmcreation across
                // the database link dpldlink; with no WHERE or ORDER BY it returns every row in
                // whatever order the database yields.
                strSql = @"select cFirmname,cuserFirmcode from tblfirmcreation@dpldlink";

                // A plain text command with no parameters, so nothing needs binding before
                // execution.
                dbComm = currentDatabase.GetSqlStringCommand(strSql);

                // Same delivery path as the other reads: rows reach the caller through
                // vBorrowReader.
                DALDatabase.ExecuteReader(currentDatabase, dbComm, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbComm != null)
                    dbComm.Dispose();
            }

        }
        #endregion

        #region SetCompanyParameters
        /// <summary>
        /// Save and Update of Company Parameters
        /// </summary>
        /// <param name="vCompPara">vCompPara object</param>
        /// <param name="vUact">vUact</param>
        /// <returns></returns>
        public string SetCompanyParameters(CompanyParametersSC vCompPara, string vUact, List <string> vFiles)
        {
            // Null until the command is created, so the finally check covers a failure inside
            // GetStoredProcCommand.
            DbCommand dbcomm = null;
            // Returned unchanged when an exception is caught and SendException does not rethrow.
            string output = string.Empty;
            
            try
            {
                // A single procedure call serves both saving and updating; vUact, passed as iuact,
                // is forwarded as-is and this method never inspects it.
                dbcomm = currentDatabase.GetStoredProcCommand("dpcdsl.pk_parameter.sp_parameterwpf");
                // The result parameter is registered before any input parameter, and GetResult
                // reads it after execution.
                DALDatabase.SetResult(currentDatabase, dbcomm);
                // Every parameter name from here on must match an argument of sp_parameterwpf
                // exactly, so names are kept as they stand even where they break the pattern, such
                // as cprintphysharetranno and capplybsdaamcrate without the ic prefix or the
                // upper-case names further down.
                currentDatabase.AddInParameter(dbcomm, "infirmnumber", DbType.Int32, vCompPara.NFirmNumber);
                currentDatabase.AddInParameter(dbcomm, "iuact", DbType.String, vUact);
                // Numeric settings such as report top, dormant days, payment due days, advance
                // amount and high value go as Int32; most flags and texts go as strings.
                currentDatabase.AddInParameter(dbcomm, "inreporttop", DbType.Int32, vCompPara.NReportTop);
                currentDatabase.AddInParameter(dbcomm, "icldconnectionstring", DbType.String, vCompPara.CLdConnectionString);
                currentDatabase.AddInParameter(dbcomm, "icpreprinted", DbType.String, vCompPara.CPrePrinted);
                currentDatabase.AddInParameter(dbcomm, "icmergecouriercharges", DbType.String, vCompPara.CMergeCourierCharges);
                currentDatabase.AddInParameter(dbcomm, "icmanagedisinstwise", DbType.String, vCompPara.CManagedIsinStWise);
                currentDatabase.AddInParameter(dbcomm, "icroundoffbillamount", DbType.String, vCompPara.CRoundOffBillAmount);
                currentDatabase.AddInParameter(dbcomm, "icbillonclosingrate", DbType.String, vCompPara.CBillOnClosingRate);
                currentDatabase.AddInParameter(dbcomm, "iconmktepaysame", DbType.String, vCompPara.COnMktEPaySame);
                currentDatabase.AddInParameter(dbcomm, "icprintzero", DbType.String, vCompPara.CPrintZero);
                currentDatabase.AddInParameter(dbcomm, "indormantdays", DbType.Int32, vCompPara.NDormantDays);
                currentDatabase.AddInParameter(dbcomm, "inpaymentduedays", DbType.Int32, vCompPara.NPaymentDueDays);
                currentDatabase.AddInParameter(dbcomm, "inadvanceamount", DbType.Int32, vCompPara.NAdvanceAmount);
                currentDatabase.AddInParameter(dbcomm, "icprintbranchname", DbType.String, vCompPara.CPrintBranchName);
                currentDatabase.AddInParameter(dbcomm, "icprintfamilyname", DbType.String, vCompPara.CPrintFamilyName);
                currentDatabase.AddInParameter(dbcomm, "icshowldledgerbalance", DbType.String, vCompPara.CShowLdLedgerBalance);
                currentDatabase.AddInParameter(dbcomm, "icinterdpexectime", DbType.String, vCompPara.CInterDpExecTime);
                currentDatabase.AddInParameter(dbcomm, "icincludecdslchg", DbType.String, vCompPara.CIncludeCdslChg);
                currentDatabase.AddInParameter(dbcomm, "iccheckpoainimpinst", DbType.String, vCompPara.CCheckPoaInImpInst);
                currentDatabase.AddInParameter(dbcomm, "inhighvalue", DbType.Int32, vCompPara.NHighValue);
                currentDatabase.AddInParameter(dbcomm, "iccombinealldpforrpt", DbType.String, vCompPara.CCombineAllDpForRpt);
                currentDatabase.AddInParameter(dbcomm, "iccombinealldpforac", DbType.String, vCompPara.CCombineAllDpForAc);
                currentDatabase.AddInParameter(dbcomm, "icincludecdslincharges", DbType.String, vCompPara.CIncludeCdslInCharges);
                currentDatabase.AddInParameter(dbcomm, "icprintpasswordinletter", DbType.String, vCompPara.CPrintPasswordInLetter);
                currentDatabase.AddInParameter(dbcomm, "icgenerateslipbookauto", DbType.String, vCompPara.CGenerateSlipBookAuto);
                currentDatabase.AddInParameter(dbcomm, "icgetmaxslipbookonlot", DbType.String, vCompPara.CGetMaxSlipBookOnLot);
                currentDatabase.AddInParameter(dbcomm, "icpromptprintvouchermsg", DbType.String, vCompPara.CPromptPrintVoucherMsg);
                currentDatabase.AddInParameter(dbcomm, "icoptforsettlementpocket", DbType.String, vCompPara.COptForSettlementPocket);
                currentDatabase.AddInParameter(dbcomm, "icincludespan", DbType.String, vCompPara.CIncludeSpan);
                currentDatabase.AddInParameter(dbcomm, "icencryptinstfiles", DbType.String, vCompPara.CEncryptInstFiles);
                currentDatabase.AddInParameter(dbcomm, "icdefaultfolder", DbType.String, vCompPara.CDefaultFolder);
                currentDatabase.AddInParameter(dbcomm, "icdefaultbillfreq", DbType.String, vCompPara.CDefaultBillFreq);
                currentDatabase.AddInParameter(dbcomm, "icdefaultstate", DbType.String, vCompPara.CDefaultState);
                currentDatabase.AddInParameter(dbcomm, "icdefaultcity", DbType.String, vCompPara.CDefaultCity);
                currentDatabase.AddInParameter(dbcomm, "icdigicertificate", DbType.String, vCompPara.CDigiCertificate);
                currentDatabase.AddInParameter(dbcomm, "icenableupfrontinstcharges", DbType.String, vCompPara.CEnableUpFrontInstCharges);
                currentDatabase.AddInParameter(dbcomm, "icapplylatepayincharges", DbType.String, vCompPara.CApplyLatePayInCharges);
                currentDatabase.AddInParameter(dbcomm, "iclatepayintime", DbType.String, vCompPara.CLatePayInTime);
                currentDatabase.AddInParameter(dbcomm, "icldjvindividual", DbType.String, vCompPara.CLdJvIndividual);
                currentDatabase.AddInParameter(dbcomm, "icignoredefaultldfirm", DbType.String, vCompPara.CIgnoreDefaultLdFirm);
                currentDatabase.AddInParameter(dbcomm, "icaplconfpledgechg", DbType.String, vCompPara.CAplConfPledgeChrg);
                currentDatabase.AddInParameter(dbcomm, "icsetaimandatory", DbType.String, vCompPara.CSetAiMandatory);
                currentDatabase.AddInParameter(dbcomm, "icrtaisinaddress", DbType.String, vCompPara.CRtaIsinAddress);
                currentDatabase.AddInParameter(dbcomm, "icrkconstring", DbType.String, vCompPara.CRkConString);
                // The property CLynuxox is used as it stands for the iclynuxos argument.
                currentDatabase.AddInParameter(dbcomm, "iclynuxos", DbType.String, vCompPara.CLynuxox);
                currentDatabase.AddInParameter(dbcomm, "icignorecpaddsetting", DbType.String, vCompPara.CIgnoreRecPAddSetting);
                currentDatabase.AddInParameter(dbcomm, "icscansignwithsetupac", DbType.String, vCompPara.CScanSignWithSetupAc);
                currentDatabase.AddInParameter(dbcomm, "cprintphysharetranno", DbType.String, vCompPara.CPrintPhyShareTranNo);
                // Always sends 'N' for icusesinglefiledownload; no property of vCompPara affects
                // it.
                currentDatabase.AddInParameter(dbcomm, "icusesinglefiledownload", DbType.String, "N");
                currentDatabase.AddInParameter(dbcomm, "icmonthlyamcfornewac", DbType.String, vCompPara.CMonthlyAmcForNewAc);
                currentDatabase.AddInParameter(dbcomm, "icshowpledgeeholding", DbType.String, vCompPara.CShowPledgeeHolding);
                currentDatabase.AddInParameter(dbcomm, "icusingccmsoftware", DbType.String, vCompPara.CUsingCcmSoftware);
                currentDatabase.AddInParameter(dbcomm, "icprintrundate", DbType.String, vCompPara.CPrintRunDate);
                currentDatabase.AddInParameter(dbcomm, "ICEXCLUDECLOSEDAC", DbType.String, vCompPara.CExcludeClosedAc);
                currentDatabase.AddInParameter(dbcomm, "ICCHARGEINSTLATEFEES", DbType.String, vCompPara.CChargeInstLateFees);
                currentDatabase.AddInParameter(dbcomm, "ICENABLEBSDABILLING", DbType.String, vCompPara.CEnableBSDABilling);
                currentDatabase.AddInParameter(dbcomm, "ICCHGPLCLOSURETOPLEDGEE", DbType.String, vCompPara.CChgPldgClosureToPledgee);
                currentDatabase.AddInParameter(dbcomm, "ICMULTIPLEREMISHARING", DbType.String, vCompPara.CMultipleRemiSharing);
                currentDatabase.AddInParameter(dbcomm, "ICCHECKDEFAULTDPINLD", DbType.String, vCompPara.CCHECKDEFAULTDPINLD);
                currentDatabase.AddInParameter(dbcomm, "icclientexchactiveinld", DbType.String, vCompPara.CCLIENTEXCHACTIVEINLD);
                currentDatabase.AddInParameter(dbcomm, "icdefaultexpuser", DbType.String, vCompPara.CDefaultExpUser);
                currentDatabase.AddInParameter(dbcomm, "icprinttrnnoinbill", DbType.String, vCompPara.CPRINTTRNNOINBILL);
                currentDatabase.AddInParameter(dbcomm, "icchargeamc", DbType.String, vCompPara.CCHARGEAMC);
                // Always sends 'Y' for icallowmultiplenominee, whatever vCompPara holds.
                currentDatabase.AddInParameter(dbcomm, "icallowmultiplenominee", DbType.String, "Y");
                currentDatabase.AddInParameter(dbcomm, "icgetfacevalue", DbType.String, vCompPara.CGETFACEVALUE);
                // icapplytoallholders takes CPOASetting; argument and property names do not always
                // line up, so check the mapping here rather than relying on names.
                currentDatabase.AddInParameter(dbcomm, "icapplytoallholders", DbType.String, vCompPara.CPOASetting);
                currentDatabase.AddInParameter(dbcomm, "icgetlastclrate", DbType.String, vCompPara.CGETLASTCLRATE);
                currentDatabase.AddInParameter(dbcomm, "icprintolddosformat", DbType.String, vCompPara.CPRINTOLDDOSFORMAT);
                // The round-off option, instruction inward control and NHTMLPASSWORD are sent as
                // Int32 values.
                currentDatabase.AddInParameter(dbcomm, "inroundoffoption", DbType.Int32, vCompPara.NRoundOffOption);
                currentDatabase.AddInParameter(dbcomm, "icldfirmcode", DbType.String, vCompPara.CLdFirmCode);
                currentDatabase.AddInParameter(dbcomm, "ininstinwardcontrolon", DbType.Int32, vCompPara.NInstInwardControlOn);
                currentDatabase.AddInParameter(dbcomm, "INHTMLPASSWORD", DbType.Int32, vCompPara.NHTMLPASSWORD);
                currentDatabase.AddInParameter(dbcomm, "icbillpostdate", DbType.String, vCompPara.CBILLPOSTDATE);
                currentDatabase.AddInParameter(dbcomm, "capplybsdaamcrate", DbType.String, vCompPara.CAPPLYBSDAAMCRATE);
                currentDatabase.AddInParameter(dbcomm, "iccreatedepositac", DbType.String, vCompPara.CCREATEDEPOSITAC);
                currentDatabase.AddInParameter(dbcomm, "icdisplaynilholding", DbType.String, vCompPara.CDISPLAYNILHOLDING);
                currentDatabase.AddInParameter(dbcomm, "icdisplaycrtran", DbType.String, vCompPara.CDISPLAYCRTRAN);
                currentDatabase.AddInParameter(dbcomm, "icdisplayfreshholding", DbType.String, vCompPara.CDISPLAYFRESHHOLDING);
                currentDatabase.AddInParameter(dbcomm, "icsplitpoaposting", DbType.String, vCompPara.CSPLITPOA);
                currentDatabase.AddInParameter(dbcomm, "iccombineinvoice", DbType.String, vCompPara.CCOMBINEINVOICE);
                // The service account code goes as Int64, the widest integer type in this call.
                currentDatabase.AddInParameter(dbcomm, "inserviceaccode", DbType.Int64, vCompPara.NSERVICEACCCODE);
                currentDatabase.AddInParameter(dbcomm, "icshortcdsldesc", DbType.String, vCompPara.CSHORTDESCRIPTION);
                currentDatabase.AddInParameter(dbcomm, "icincludezeroinvoice", DbType.String, vCompPara.CINCLUDEZEROINVOICE);
                // The two net-worth values are the only arguments typed Double.
                currentDatabase.AddInParameter(dbcomm, "innetworthcheckamt", DbType.Double, vCompPara.NNETWORTHCHECKAMT);
                currentDatabase.AddInParameter(dbcomm, "innetworthpercent", DbType.Double, vCompPara.NNETWORTHPERCENT);
                currentDatabase.AddInParameter(dbcomm, "icinvoiceprefix", DbType.String, vCompPara.CINVOICEPREFIX);
                // These three use properties whose names lack the leading C of their neighbours:
                // IGNOREACPREFIX, INCLUDEALLDPEXP and CHKLDACCSTATUS.
                currentDatabase.AddInParameter(dbcomm, "icignoreacprefix", DbType.String, vCompPara.IGNOREACPREFIX);
                currentDatabase.AddInParameter(dbcomm, "icincludealldpinexp", DbType.String, vCompPara.INCLUDEALLDPEXP);
                currentDatabase.AddInParameter(dbcomm, "icchkldacstatus", DbType.String, vCompPara.CHKLDACCSTATUS);
                currentDatabase.AddInParameter(dbcomm, "icoldexcelformat", DbType.String, vCompPara.COLDEXCELFORMAT);
                currentDatabase.AddInParameter(dbcomm, "iccrautovoucherseries", DbType.String, vCompPara.CCRAUTOVOUCHERSEIES);
                currentDatabase.AddInParameter(dbcomm, "ictrfcrbalonlyclosedac", DbType.String, vCompPara.CTRFCRBALONLYCLOSEDAC);
                currentDatabase.AddInParameter(dbcomm, "icpostgstinldseperateac", DbType.String, vCompPara.CPOSTGSTINLDSEPERATEAC);
                currentDatabase.AddInParameter(dbcomm, "icdispamcdescinbillFirstPg", DbType.String, vCompPara.CDISPAMCDESCINBILLFIRSTPG);
                currentDatabase.AddInParameter(dbcomm, "icsumspecificchgs", DbType.String, vCompPara.CSUMSPECIFICCHGS);
                currentDatabase.AddInParameter(dbcomm, "icignorebillpostchgs", DbType.String, vCompPara.CIGNOREBILLPOSTCHGS);
                currentDatabase.AddInParameter(dbcomm, "iccheckpoordematisin", DbType.String, vCompPara.CCHECKPOORDEMATISIN);
                currentDatabase.AddInParameter(dbcomm, "icignorezeroclrate", DbType.String, vCompPara.CIGNOREZEROCLRATE);
                currentDatabase.AddInParameter(dbcomm, "icignoremultiplepoa", DbType.String, vCompPara.CIGNOREMULTIPLEPOA);
                // Branch service state and individual SMTP email flags come from
                // CHKBranchServiceState and ChkSMTPEmailForIndividual.
                currentDatabase.AddInParameter(dbcomm, "icchkbranchservicestate", DbType.String, vCompPara.CHKBranchServiceState);
                currentDatabase.AddInParameter(dbcomm, "icusesmtpforindemail", DbType.String, vCompPara.ChkSMTPEmailForIndividual);
                // Four FTP path settings, export and response paths, each passed as text.
                currentDatabase.AddInParameter(dbcomm, "icftpexpbopath", DbType.String, vCompPara.CFTPEXPBOPATH);
                currentDatabase.AddInParameter(dbcomm, "icftpexpinstpath", DbType.String, vCompPara.CFTPEXPINSTPATH);
                currentDatabase.AddInParameter(dbcomm, "icftpboresppath", DbType.String, vCompPara.CFTPBORESPPATH);
                currentDatabase.AddInParameter(dbcomm, "icftpinstresppath", DbType.String, vCompPara.CFTPINSTRESPPATH);
                currentDatabase.AddInParameter(dbcomm, "icgetfacevalueforbilling", DbType.String, vCompPara.CGETFACEVALUEFORBILLING);
                currentDatabase.AddInParameter(dbcomm, "icallowmultipleaddchgs", DbType.String, vCompPara.CALLOWMULTIPLEADDCHGS);
                currentDatabase.AddInParameter(dbcomm, "iccarrypmtdetailsininst", DbType.String, vCompPara.CCARRYPMTDETAILSININST);
                currentDatabase.AddInParameter(dbcomm, "icapplyamconholdingvalslab", DbType.String, vCompPara.CAPPLYAMCONHOLDINGVALSLAB);
                currentDatabase.AddInParameter(dbcomm, "icdepositoryacgroupcode", DbType.String, vCompPara.CDEPOSITORYACGROUPCODE);
                currentDatabase.AddInParameter(dbcomm, "icdepositorysubgroupcode", DbType.String, vCompPara.CDEPOSITORYSUBGROUPCODE);
                currentDatabase.AddInParameter(dbcomm, "icboidsubgroupcode", DbType.String, vCompPara.CBOIDSUBGROUPCODE);
                currentDatabase.AddInParameter(dbcomm, "icapplyamcperiodindesc", DbType.String, vCompPara.CAPPLYAMCPERIODINDESC);
                currentDatabase.AddInParameter(dbcomm, "icfiledirectory", DbType.String, vCompPara.CFILEDIRECTORY);
                // vFiles must hold at least four entries: indexes 0 to 3 are read and any further
                // entries are ignored. With three entries, vFiles[3] throws
                // ArgumentOutOfRangeException when the fourth file name is added, after all
                // earlier parameters are bound; the catch passes it to SendException and the
                // procedure never runs. A null list fails the same way with NullReferenceException
                // on vFiles[0].
                currentDatabase.AddInParameter(dbcomm, "icimportfilename1", DbType.String, vFiles[0]);
                currentDatabase.AddInParameter(dbcomm, "icimportfilename2", DbType.String, vFiles[1]);
                currentDatabase.AddInParameter(dbcomm, "icimportfilename3", DbType.String, vFiles[2]);
                currentDatabase.AddInParameter(dbcomm, "icexcludeamcmonth", DbType.String, vCompPara.CExcludeAmcMonth);
                // The fourth file name follows icexcludeamcmonth instead of sitting with the other
                // three file names.
                currentDatabase.AddInParameter(dbcomm, "icimportfilename4", DbType.String, vFiles[3]);
                // Always sends the fixed text '.NET' as iccalledfrom.
                currentDatabase.AddInParameter(dbcomm, "iccalledfrom", DbType.String, ".NET");
                // The procedure runs only once every parameter above is bound; a failure while
                // binding skips it.
                currentDatabase.ExecuteNonQuery(dbcomm);
                // Read only after execution, when the procedure has filled its result parameter;
                // this text is what the method returns.
                output = DALDatabase.GetResult(currentDatabase, dbcomm);
            }
            catch(Exception ex)
            {
                // Exceptions from binding, execution or reading the result all end here, whichever
                // step failed.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbcomm != null)
                    dbcomm.Dispose();
            }
            // Either the procedure's result text or, after a caught exception that SendException
            // does not rethrow, the empty string.
            return output;
        }
        #endregion


    }
}
