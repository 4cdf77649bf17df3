/*
 * Loads and saves a firm's company parameters through stored procedures in the dpcdsl schema, and
 * lists firms read over a database link. Each public method builds its own DbCommand from the
 * inherited currentDatabase, runs it, and disposes it in a finally block, so no command outlives a
 * call. GetCompanyParameters and GetFirmList stream their rows into the caller's BorrowReader
 * instead of returning data. SetCompanyParameters maps one CompanyParametersSC object plus five
 * import file names onto a single procedure call, and returns the result string that
 * DALDatabase.GetResult reads back. Failures in every method are handed to
 * DALException.SendException rather than handled locally.
 */
#region Using directives

using System;
using System.Collections.Generic;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Admin;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;

#endregion
namespace DAL.Admin
{
    /// <summary>
    /// The class declares no fields, so each call is independent and shares only what DALBase
    /// provides, such as currentDatabase.
    /// </summary>
    public sealed class CompanyParametersDAL : DALBase
    {
        /// <summary>
        /// Passes the current user object straight to DALBase; nothing is stored here.
        /// </summary>
        public CompanyParametersDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        /// <summary>
        /// Used to get all the Company Parameters and Combo values from the database
        /// </summary>
        /// <param name="vNfirmNumber"></param>
        /// <param name="vBorrowReader"></param>
        public void GetCompanyParameters(int vNfirmNumber, BorrowReader vBorrowReader)
        {
            // Starts as null so the finally block disposes only a command that was actually
            // created; if GetStoredProcCommand throws, there is nothing to dispose.
            DbCommand cmd = null;
            try
            {
                // The name is qualified as schema.package.procedure and must match the database
                // object exactly; the firm number is the only input, and everything else comes
                // back through the cursors below.
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getparameter");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vNfirmNumber);
                // Nine output cursors are registered in a fixed order, and the reader receives
                // what they return, so adding, dropping or reordering one changes what the caller
                // finds at each position; keep names and order in step with the procedure's
                // declaration.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fourth_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fifth_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_sixth_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_seventh_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_eightth_table");
                // The MTF clients cursor comes last, after the eight numbered tables, so
                // positional readers find it ninth.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_mtf_clients");//added for MTF
                // Runs the procedure and fills the caller's vBorrowReader; this call passes true
                // as the fourth argument, while GetFirmList passes only three.
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception exp)
            {
                // Any failure, including one raised while binding parameters, goes to
                // SendException; the method returns nothing, so the caller learns of it only
                // through what SendException does.
                DALException.SendException(exp);
            }
            finally
            {
                // Runs on success and failure alike, releasing the command after the reader call
                // has finished.
                if (cmd != null)
                    cmd.Dispose();
            }
        }


        /// <summary>
        /// Gets the list of firms
        /// </summary>
        /// <param name="vBorrowReader"></param>
        public void GetFirmList(BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            // Holds a fixed query only; no caller input is ever placed in the SQL text.
            string vSqlString = String.Empty;

            try
            {
                // Plain SQL instead of a stored procedure: it reads firm name and user firm code
                // from tblfirmcreation through the dpldlink database link, with no WHERE or ORDER
                // BY clause, so every firm row comes back in whatever order the database yields.
                vSqlString = "select cFirmname,cuserFirmcode from tblfirmcreation@dpldlink";

                // Wraps the text as a command with no parameters.
                cmd = currentDatabase.GetSqlStringCommand(vSqlString);

                // Rows go straight into the caller's reader; this method keeps none of them.
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Sends every company setting in one call to sp_parameterwpf and returns the string read
        /// by DALDatabase.GetResult. vFiles must hold at least five entries, because indexes 0 to 4
        /// are read directly.
        /// </summary>
        public string SetCompanyParameters(CompanyParametersSC vCompPara, string vUact, List<string> vFiles)
        {
            DbCommand cmd = null;
            // This empty string is what the caller gets back when an exception is caught before
            // GetResult runs and SendException does not throw.
            string vKey = string.Empty;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_parameter.sp_parameterwpf");

                // this is introduced to populate the message incase of Oracle exception.
                DALDatabase.SetResult(currentDatabase, cmd);
                // When CMultipleDp is exactly "Y", the firm number is sent as 0 instead of the
                // real one. For example, CMultipleDp "Y" with NFirmNumber 7 sends 0, while "N",
                // "y" or null sends 7, because == on strings is ordinal and case-sensitive.
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vCompPara.CMultipleDp == "Y" ? 0 : vCompPara.NFirmNumber);
                // From here on, each model property is bound to one named input. Most settings
                // travel as DbType.String, and numeric ones use the Int32, Int64 or Double type
                // shown on their line, so a property's value must fit the type chosen for it.
                currentDatabase.AddInParameter(cmd, "inreporttop", DbType.Int32, vCompPara.NReportTop);
                currentDatabase.AddInParameter(cmd, "icldconnectionstring", DbType.String, vCompPara.CLdConnectionString);
                currentDatabase.AddInParameter(cmd, "icpreprinted", DbType.String, vCompPara.CPrePrinted);
                currentDatabase.AddInParameter(cmd, "icmergecouriercharges", DbType.String, vCompPara.CMergeCourierCharges);
                currentDatabase.AddInParameter(cmd, "icmanagedisinstwise", DbType.String, vCompPara.CManagedIsinStWise);
                currentDatabase.AddInParameter(cmd, "icroundoffbillamount", DbType.String, vCompPara.CRoundOffBillAmount);
                currentDatabase.AddInParameter(cmd, "icbillonclosingrate", DbType.String, vCompPara.CBillOnClosingRate);
                currentDatabase.AddInParameter(cmd, "iconmktepaysame", DbType.String, vCompPara.COnMktEPaySame);
                currentDatabase.AddInParameter(cmd, "icprintzero", DbType.String, vCompPara.CPrintZero);
                // Day counts are bound as Int32.
                currentDatabase.AddInParameter(cmd, "indormantdays", DbType.Int32, vCompPara.NDormantDays);
                currentDatabase.AddInParameter(cmd, "inpaymentduedays", DbType.Int32, vCompPara.NPaymentDueDays);
                // The advance amount is bound as Int32, so only whole values in the 32-bit range
                // can be passed.
                currentDatabase.AddInParameter(cmd, "inadvanceamount", DbType.Int32, vCompPara.NAdvanceAmount);
                currentDatabase.AddInParameter(cmd, "icprintbranchname", DbType.String, vCompPara.CPrintBranchName);
                currentDatabase.AddInParameter(cmd, "icprintfamilyname", DbType.String, vCompPara.CPrintFamilyName);
                currentDatabase.AddInParameter(cmd, "icshowldledgerbalance", DbType.String, vCompPara.CShowLdLedgerBalance);
                currentDatabase.AddInParameter(cmd, "icinterdpexectime", DbType.String, vCompPara.CInterDpExecTime);
                currentDatabase.AddInParameter(cmd, "icincludecdslchg", DbType.String, vCompPara.CIncludeCdslChg);
                currentDatabase.AddInParameter(cmd, "iccheckpoainimpinst", DbType.String, vCompPara.CCheckPoaInImpInst);
                // The high value threshold is also bound as Int32.
                currentDatabase.AddInParameter(cmd, "inhighvalue", DbType.Int32, vCompPara.NHighValue);
                currentDatabase.AddInParameter(cmd, "iccombinealldpforrpt", DbType.String, vCompPara.CCombineAllDpForRpt);
                currentDatabase.AddInParameter(cmd, "iccombinealldpforac", DbType.String, vCompPara.CCombineAllDpForAc);
                currentDatabase.AddInParameter(cmd, "icincludecdslincharges", DbType.String, vCompPara.CIncludeCdslInCharges);
                currentDatabase.AddInParameter(cmd, "icprintpasswordinletter", DbType.String, vCompPara.CPrintPasswordInLetter);

                currentDatabase.AddInParameter(cmd, "icgenerateslipbookauto", DbType.String, vCompPara.CGenerateSlipBookAuto);
                currentDatabase.AddInParameter(cmd, "icgetmaxslipbookonlot", DbType.String, vCompPara.CGetMaxSlipBookOnLot);
                currentDatabase.AddInParameter(cmd, "icpromptprintvouchermsg", DbType.String, vCompPara.CPromptPrintVoucherMsg);
                currentDatabase.AddInParameter(cmd, "icincludespan", DbType.String, vCompPara.CIncludeSpan);
                currentDatabase.AddInParameter(cmd, "icencryptinstfiles", DbType.String, vCompPara.CEncryptInstFiles);

                // The default folder is passed as a plain string with no path checks here.
                currentDatabase.AddInParameter(cmd, "icdefaultfolder", DbType.String, vCompPara.CDefaultFolder);

                currentDatabase.AddInParameter(cmd, "icdefaultbillfreq", DbType.String, vCompPara.CDefaultBillFreq);
                currentDatabase.AddInParameter(cmd, "icdefaultstate", DbType.String, vCompPara.CDefaultState);
                currentDatabase.AddInParameter(cmd, "icdefaultcity", DbType.String, vCompPara.CDefaultCity);
                currentDatabase.AddInParameter(cmd, "icdigicertificate", DbType.String, vCompPara.CDigiCertificate);
                currentDatabase.AddInParameter(cmd, "icenableupfrontinstcharges", DbType.String, vCompPara.CEnableUpFrontInstCharges);
                currentDatabase.AddInParameter(cmd, "icapplylatepayincharges", DbType.String, vCompPara.CApplyLatePayInCharges);
                currentDatabase.AddInParameter(cmd, "iclatepayintime", DbType.String, vCompPara.CLatePayInTime);
                currentDatabase.AddInParameter(cmd, "icldjvindividual", DbType.String, vCompPara.CLdJvIndividual);
                currentDatabase.AddInParameter(cmd, "icignoredefaultldfirm", DbType.String, vCompPara.CIgnoreDefaultLdFirm);
                currentDatabase.AddInParameter(cmd, "icaplconfpledgechg", DbType.String, vCompPara.CAplConfPledgeChrg);
                currentDatabase.AddInParameter(cmd, "icsetaimandatory", DbType.String, vCompPara.CSetAiMandatory);
                currentDatabase.AddInParameter(cmd, "icrtaisinaddress", DbType.String, vCompPara.CRtaIsinAddress);
                currentDatabase.AddInParameter(cmd, "icrkconstring", DbType.String, vCompPara.CRkConString);
                currentDatabase.AddInParameter(cmd, "iclynuxos", DbType.String, vCompPara.CLynuxox);
                currentDatabase.AddInParameter(cmd, "icignorecpaddsetting", DbType.String, vCompPara.CIgnoreRecPAddSetting);
                currentDatabase.AddInParameter(cmd, "icscansignwithsetupac", DbType.String, vCompPara.CScanSignWithSetupAc);

                // Bound under the name cprintphysharetranno exactly as written, without the ic
                // prefix of its neighbours, so any rename must match the procedure's parameter
                // name.
                currentDatabase.AddInParameter(cmd, "cprintphysharetranno", DbType.String, vCompPara.CPrintPhyShareTranNo);
                // Always sends "N" whatever the model holds, so this method cannot turn the
                // single-file download setting on.
                currentDatabase.AddInParameter(cmd, "icusesinglefiledownload", DbType.String, "N");
                currentDatabase.AddInParameter(cmd, "icmonthlyamcfornewac", DbType.String, vCompPara.CMonthlyAmcForNewAc);
                currentDatabase.AddInParameter(cmd, "icshowpledgeeholding", DbType.String, vCompPara.CShowPledgeeHolding);
                currentDatabase.AddInParameter(cmd, "icusingccmsoftware", DbType.String, vCompPara.CUsingCcmSoftware);

                currentDatabase.AddInParameter(cmd, "icprintrundate", DbType.String, vCompPara.CPrintRunDate);
                // The upper-case parameter names in this group are passed exactly as written,
                // mixed with lower-case names elsewhere.
                currentDatabase.AddInParameter(cmd, "ICEXCLUDECLOSEDAC", DbType.String, vCompPara.CExcludeClosedAc);
                currentDatabase.AddInParameter(cmd, "ICCHARGEINSTLATEFEES", DbType.String, vCompPara.CChargeInstLateFees);
                currentDatabase.AddInParameter(cmd, "ICENABLEBSDABILLING", DbType.String, vCompPara.CEnableBSDABilling);
                currentDatabase.AddInParameter(cmd, "ICCHGPLCLOSURETOPLEDGEE", DbType.String, vCompPara.CChgPldgClosureToPledgee);
                currentDatabase.AddInParameter(cmd, "ICMULTIPLEREMISHARING", DbType.String, vCompPara.CMultipleRemiSharing);
                //To Check whether the holding DP is Default DP in LD
                currentDatabase.AddInParameter(cmd, "ICCHECKDEFAULTDPINLD", DbType.String, vCompPara.CCHECKDEFAULTDPINLD);
                currentDatabase.AddInParameter(cmd, "icclientexchactiveinld", DbType.String, vCompPara.CCLIENTEXCHACTIVEINLD);
                //Default Touser for export
                currentDatabase.AddInParameter(cmd, "icdefaultexpuser", DbType.String, vCompPara.CDefaultExpUser);
                //Default Print TrnNo in bill
                currentDatabase.AddInParameter(cmd, "icprinttrnnoinbill", DbType.String, vCompPara.CPRINTTRNNOINBILL);
                //To Check whether AMC Should be Charged for all AC or Only Holding AC
                currentDatabase.AddInParameter(cmd, "icchargeamc", DbType.String, vCompPara.CCHARGEAMC);

                //Allow Multiple Nominee
                currentDatabase.AddInParameter(cmd, "icallowmultiplenominee", DbType.String, "Y");
                //To Check whether the FaceValue from DAT or DPM
                currentDatabase.AddInParameter(cmd, "icgetfacevalue", DbType.String, vCompPara.CGETFACEVALUE);
                //To Check whether POA Setting in LD is applicable for existing holder (Y - All Holders N- only new holder)
                currentDatabase.AddInParameter(cmd, "icapplytoallholders", DbType.String, vCompPara.CPOASetting);
                //To Check whether LAST CL RATE should be returned
                currentDatabase.AddInParameter(cmd, "icgetlastclrate", DbType.String, vCompPara.CGETLASTCLRATE);
                //To Check whether the DOS format should be old or New
                currentDatabase.AddInParameter(cmd, "icprintolddosformat", DbType.String, vCompPara.CPRINTOLDDOSFORMAT);
                //To check which round off option user wants to choose.
                currentDatabase.AddInParameter(cmd, "inroundoffoption", DbType.Int32, vCompPara.NRoundOffOption);
                currentDatabase.AddInParameter(cmd, "icldfirmcode", DbType.String, vCompPara.CLdFirmCode);
                // Both the inward control option and the HTML password setting are bound as Int32
                // values.
                currentDatabase.AddInParameter(cmd, "ininstinwardcontrolon", DbType.Int32, vCompPara.NInstInwardControlOn);
                currentDatabase.AddInParameter(cmd, "INHTMLPASSWORD", DbType.Int32, vCompPara.NHTMLPASSWORD);
                currentDatabase.AddInParameter(cmd, "icbillpostdate", DbType.String, vCompPara.CBILLPOSTDATE);
                currentDatabase.AddInParameter(cmd, "capplybsdaamcrate", DbType.String, vCompPara.CAPPLYBSDAAMCRATE);
                currentDatabase.AddInParameter(cmd, "iccreatedepositac", DbType.String, vCompPara.CCREATEDEPOSITAC); //Affects all the DP 
                currentDatabase.AddInParameter(cmd, "icdisplaynilholding", DbType.String, vCompPara.CDISPLAYNILHOLDING); //Affects all the DP 
                currentDatabase.AddInParameter(cmd, "icdisplaycrtran", DbType.String, vCompPara.CDISPLAYCRTRAN); //Affects all the DP 
                currentDatabase.AddInParameter(cmd, "icdisplayfreshholding", DbType.String, vCompPara.CDISPLAYFRESHHOLDING);
                currentDatabase.AddInParameter(cmd, "icsplitpoaposting", DbType.String, vCompPara.CSPLITPOA); //Affects all the DP 
                currentDatabase.AddInParameter(cmd, "iccombineinvoice", DbType.String, vCompPara.CCOMBINEINVOICE);
                // The service account code is bound as Int64, one of only two 64-bit inputs along
                // with incustomparametre2, so its property can carry values beyond the Int32
                // range.
                currentDatabase.AddInParameter(cmd, "inserviceaccode", DbType.Int64, vCompPara.NSERVICEACCCODE);
                currentDatabase.AddInParameter(cmd, "icshortcdsldesc", DbType.String, vCompPara.CSHORTDESCRIPTION);
                currentDatabase.AddInParameter(cmd, "icincludezeroinvoice", DbType.String, vCompPara.CINCLUDEZEROINVOICE);
                //BOID Amendment Start
                currentDatabase.AddInParameter(cmd, "innetworthcheckamt", DbType.Double, vCompPara.NNETWORTHCHECKAMT);
                // Paired with innetworthcheckamt above; both are Double, as are
                // insubstantialpercent and inmoreorlesspercent further down, so fractional amounts
                // and percentages are kept.
                currentDatabase.AddInParameter(cmd, "innetworthpercent", DbType.Double, vCompPara.NNETWORTHPERCENT);
                // BOID Amendment Stop  


                currentDatabase.AddInParameter(cmd, "icinvoiceprefix", DbType.String, vCompPara.CINVOICEPREFIX);
                currentDatabase.AddInParameter(cmd, "icignoreacprefix", DbType.String, vCompPara.IGNOREACPREFIX);
                currentDatabase.AddInParameter(cmd, "icincludealldpinexp", DbType.String, vCompPara.INCLUDEALLDPEXP);
                currentDatabase.AddInParameter(cmd, "icchkldacstatus", DbType.String, vCompPara.CHKLDACCSTATUS);
                currentDatabase.AddInParameter(cmd, "icoldexcelformat", DbType.String, vCompPara.COLDEXCELFORMAT);
                currentDatabase.AddInParameter(cmd, "iccrautovoucherseries", DbType.String, vCompPara.CCRAUTOVOUCHERSEIES);
                currentDatabase.AddInParameter(cmd, "ictrfcrbalonlyclosedac", DbType.String, vCompPara.CTRFCRBALONLYCLOSEDAC);
                currentDatabase.AddInParameter(cmd, "icpostgstinldseperateac", DbType.String, vCompPara.CPOSTGSTINLDSEPERATEAC);
                currentDatabase.AddInParameter(cmd, "icdispamcdescinbillFirstPg", DbType.String, vCompPara.CDISPAMCDESCINBILLFIRSTPG);
                //Sum up the OLE charge and False Remat Charge            
                currentDatabase.AddInParameter(cmd, "icsumspecificchgs", DbType.String, vCompPara.CSUMSPECIFICCHGS);                
                currentDatabase.AddInParameter(cmd, "icignorebillpostchgs", DbType.String, vCompPara.CIGNOREBILLPOSTCHGS);
                currentDatabase.AddInParameter(cmd, "iccheckpoordematisin", DbType.String, vCompPara.CCHECKPOORDEMATISIN);
                currentDatabase.AddInParameter(cmd, "icignorezeroclrate", DbType.String, vCompPara.CIGNOREZEROCLRATE);
                currentDatabase.AddInParameter(cmd, "icignoremultiplepoa", DbType.String, vCompPara.CIGNOREMULTIPLEPOA);
                currentDatabase.AddInParameter(cmd, "icchkbranchservicestate", DbType.String, vCompPara.CHKBranchServiceState);
                currentDatabase.AddInParameter(cmd, "icusesmtpforindemail", DbType.String, vCompPara.ChkSMTPEmailForIndividual);
                // The four FTP paths, for BO and instruction exports and their responses, are
                // passed as separate strings.
                currentDatabase.AddInParameter(cmd, "icftpexpbopath", DbType.String, vCompPara.CFTPEXPBOPATH);
                currentDatabase.AddInParameter(cmd, "icftpexpinstpath", DbType.String, vCompPara.CFTPEXPINSTPATH);
                currentDatabase.AddInParameter(cmd, "icftpboresppath", DbType.String, vCompPara.CFTPBORESPPATH);
                currentDatabase.AddInParameter(cmd, "icftpinstresppath", DbType.String, vCompPara.CFTPINSTRESPPATH);
                currentDatabase.AddInParameter(cmd, "icgetfacevalueforbilling", DbType.String, vCompPara.CGETFACEVALUEFORBILLING);
                currentDatabase.AddInParameter(cmd, "icallowmultipleaddchgs", DbType.String, vCompPara.CALLOWMULTIPLEADDCHGS);
                currentDatabase.AddInParameter(cmd, "iccarrypmtdetailsininst", DbType.String, vCompPara.CCARRYPMTDETAILSININST);
                currentDatabase.AddInParameter(cmd, "icapplyamconholdingvalslab", DbType.String, vCompPara.CAPPLYAMCONHOLDINGVALSLAB);
                currentDatabase.AddInParameter(cmd, "icdepositoryacgroupcode", DbType.String, vCompPara.CDEPOSITORYACGROUPCODE);
                currentDatabase.AddInParameter(cmd, "icdepositorysubgroupcode", DbType.String, vCompPara.CDEPOSITORYSUBGROUPCODE);

                currentDatabase.AddInParameter(cmd, "icboidsubgroupcode", DbType.String, vCompPara.CBOIDSUBGROUPCODE);
                currentDatabase.AddInParameter(cmd, "icapplyamcperiodindesc", DbType.String, vCompPara.CAPPLYAMCPERIODINDESC);
                currentDatabase.AddInParameter(cmd, "icupdateholdinginld", DbType.String, vCompPara.ChkUpdateHoldingInAldeRia);
                currentDatabase.AddInParameter(cmd, "icimpholdingusingdpm4", DbType.String, vCompPara.ChkImportHoldingUsingDPM4);
                currentDatabase.AddInParameter(cmd, "icexclbrchgentinprint", DbType.String, vCompPara.ChkBranchChangeEntriesPrint);
                currentDatabase.AddInParameter(cmd, "icignoreholidys", DbType.String, vCompPara.ChkIgnoreHolidaysDefault);
                currentDatabase.AddInParameter(cmd, "icignoreinactive", DbType.String, vCompPara.ChkIgnoreInactive);
                currentDatabase.AddInParameter(cmd, "icignorenonpoa", DbType.String, vCompPara.ChkUIgnoreNonPOA);
                // The two generic custom parameters carry specific settings: iccustomparameter1
                // takes CNotStartWith, and incustomparametre2 takes NMTFPledgeMarginCharges as
                // Int64. The spelling "parametre" in the second name is bound as written.
                currentDatabase.AddInParameter(cmd, "iccustomparameter1", DbType.String, vCompPara.CNotStartWith);
                currentDatabase.AddInParameter(cmd, "incustomparametre2", DbType.Int64, vCompPara.NMTFPledgeMarginCharges);
                currentDatabase.AddInParameter(cmd, "icsplitcouriercharges", DbType.String, vCompPara.CSPLITCOURIERCHARGES);
                currentDatabase.AddInParameter(cmd, "icccmcdsldatamerged", DbType.String, vCompPara.CCCMCDSLDataMerged);
                currentDatabase.AddInParameter(cmd, "Icapplyepblockchgs", DbType.String, vCompPara.CAPPLYEPBLOCKCHGS);

                currentDatabase.AddInParameter(cmd, "inincomemultiplier", DbType.String, vCompPara.NINCOMEMULTIPLIER);
                currentDatabase.AddInParameter(cmd, "icdisletterpostresponse", DbType.String, vCompPara.CDISLETTERPOSTRESPONSE);
                currentDatabase.AddInParameter(cmd, "iccheckdp57dpm4impdaily", DbType.String, vCompPara.ChkImportDP57DPM4ondaily);
                currentDatabase.AddInParameter(cmd, "icprintfeescodeinholding", DbType.String, vCompPara.CPRINTFEESCODEINHOLDING);
                currentDatabase.AddInParameter(cmd, "icignorehighvaluereverify", DbType.String, vCompPara.CIGNOREHIGHVALUEREVERIFY);
                currentDatabase.AddInParameter(cmd, "icignoredormantreverify", DbType.String, vCompPara.CIGNOREDORMANTREVERIFY);
                currentDatabase.AddInParameter(cmd, "icrechecker", DbType.String, vCompPara.CRECHECKER);
                currentDatabase.AddInParameter(cmd, "icdormantchecker", DbType.String, vCompPara.CDORMANTRECHECKER);
                // The number of days is bound as Int32.
                currentDatabase.AddInParameter(cmd, "inaccountclosedindays", DbType.Int32, vCompPara.NACCOUNTCLOSEDINDAYS);
                currentDatabase.AddInParameter(cmd, "insubstantialpercent", DbType.Double, vCompPara.NSUBSTANTIALPERCENT);
                currentDatabase.AddInParameter(cmd, "icincomeflaginldjv", DbType.String, vCompPara.CINCOMEFLAGINLDJV);
                currentDatabase.AddInParameter(cmd, "icbomodifyautoreinitbatch", DbType.String, vCompPara.CBOMODIFYAUTOREINITBATCH);
                currentDatabase.AddInParameter(cmd, "inmoreorlesspercent", DbType.Double, vCompPara.NMOREORLESSPERCENT);
                currentDatabase.AddInParameter(cmd, "icgetfacevalueforui", DbType.String, vCompPara.CGETFACEVALUEFORUI);
                currentDatabase.AddInParameter(cmd, "icallowcbjventryinclac", DbType.String, vCompPara.CALLOWCBJVENTRYINCLAC);
                currentDatabase.AddInParameter(cmd, "icblockdematentforfrzac", DbType.String, vCompPara.CBLOCKDEMATENTFORFRZAC);
                currentDatabase.AddInParameter(cmd, "icblockrematentforfrzac", DbType.String, vCompPara.CBLOCKREMATENTFORFRZAC);
                currentDatabase.AddInParameter(cmd, "icblockdestatentforfrzac", DbType.String, vCompPara.CBLOCKDESTATENTFORFRZAC);
                currentDatabase.AddInParameter(cmd, "icblockrestatentforfrzac", DbType.String, vCompPara.CBLOCKRESTATENTFORFRZAC);
                currentDatabase.AddInParameter(cmd, "icappchgformultiplefeescode", DbType.String, vCompPara.CAPPCHGFORMULTIPLEFEESCODE);
                currentDatabase.AddInParameter(cmd, "icdefaultexchid", DbType.String, vCompPara.CDEFAULTEXCHID);
                // Five separate flags choose automatic serial numbers per entry type: demat,
                // remat, destat, restat and pledge.
                currentDatabase.AddInParameter(cmd, "icautoserialnofordemat", DbType.String, vCompPara.CAUTOSERIALNOFORDEMAT);
                currentDatabase.AddInParameter(cmd, "icautoserialnoforremat", DbType.String, vCompPara.CAUTOSERIALNOFORREMAT);
                currentDatabase.AddInParameter(cmd, "icautoserialnofordestat", DbType.String, vCompPara.CAUTOSERIALNOFORDESTAT);
                currentDatabase.AddInParameter(cmd, "icautoserialnoforrestat", DbType.String, vCompPara.CAUTOSERIALNOFORRESTAT);
                currentDatabase.AddInParameter(cmd, "icautoserialnoforpledge", DbType.String, vCompPara.CAUTOSERIALNOFORPLEDGE);
                currentDatabase.AddInParameter(cmd, "ichelpwithdetails", DbType.String, vCompPara.CHELPWITHDETAILS);

                // The import file names come from vFiles by position, with index 0 going to
                // icimportfilename1 through index 4 to icimportfilename5. A list shorter than five
                // throws ArgumentOutOfRangeException, and a null list throws
                // NullReferenceException; either is caught below before the procedure runs, so
                // nothing is saved.
                currentDatabase.AddInParameter(cmd, "icimportfilename1", DbType.String, vFiles[0]);
                currentDatabase.AddInParameter(cmd, "icimportfilename2", DbType.String, vFiles[1]);
                currentDatabase.AddInParameter(cmd, "icimportfilename3", DbType.String, vFiles[2]);
                // icexcludeamcmonth sits between the third and fourth file names, and this
                // placement does not shift the vFiles index mapping.
                currentDatabase.AddInParameter(cmd, "icexcludeamcmonth", DbType.String, vCompPara.CExcludeAmcMonth);
                currentDatabase.AddInParameter(cmd, "icimportfilename4", DbType.String, vFiles[3]);
                currentDatabase.AddInParameter(cmd, "icimportfilename5", DbType.String, vFiles[4]);

                // The procedure runs only once every parameter above is bound.
                currentDatabase.ExecuteNonQuery(cmd);
                // GetResult reads the value after the procedure has run, so it must stay after
                // ExecuteNonQuery.
                vKey = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception exp)
            {
                // On failure, vKey keeps its empty initial value, and that value is returned below
                // if SendException does not throw.
                DALException.SendException(exp);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            // Callers receive the procedure's result text, or an empty string when the call failed
            // before GetResult.
            return vKey;
        }
    }
}
