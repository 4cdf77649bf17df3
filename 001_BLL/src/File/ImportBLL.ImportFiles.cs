/*
 * Runs one file import for a request and returns its outcome as a serialized ListContainer.
 * ImportFiles builds an ImportDAL from CurrUserObj, switches on vImportSC.ImportType and calls the
 * matching DAL import method. It passes a lambda that reads the returned result sets in order and
 * adds them to the container, mostly under the keys StatsDetails, ResultDetails and RecentDetails.
 * The List<string> from the DAL call is then added, with or without a key depending on the case.
 * Every lambda writes into the same container through its closure, and BLLCompressor.Serialize
 * runs once, after the switch.
 */
namespace BLL.File
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using static DAL.DALBase;
    using DAL.File;
    using BelmeRa.Model;
    using BelmeRa.Model.Import;

    /// <summary>
    /// A import bll.
    /// </summary>
    public sealed partial class ImportBLL
    {
        /// <summary>
        /// Imports the files.
        /// </summary>
        /// <param name="vImportSC">   The import stats sc.</param>
        /// <returns>A BelmeRa.Model.ServiceResponse.</returns>
        public BelmeRa.Model.ServiceResponse ImportFiles(ImportParamSC vImportSC)
        {
            // This method runs the import that matches vImportSC.ImportType and collects its
            // statistics, imported or rejected rows and recent imports into one container, which
            // is returned serialized. Each callback reads the DAL's result sets in a fixed order.
            // Every Fill call consumes the current set and NextResult moves on, so the calls must
            // match the procedure's output order exactly. Removing, adding or reordering a step
            // shifts every later read onto the wrong set.
            BelmeRa.Model.ServiceResponse serviceResponse = null;

            // mContainer is a local that every callback lambda below captures. Rows read inside a
            // DAL call and the ImportResult list added after it therefore go into the same
            // container that is serialized at the end of the method.
            ListContainer mContainer = null;

            ImportDAL vImportDAL = null;

            // A new ImportDAL is created for each ImportFiles call and used for one import call in
            // the matching case. COMMONRESPONSEFILE also makes at most one call, because
            // icfilecode cannot equal both "DPH1" and "DPM6" at once.
            vImportDAL = new ImportDAL(CurrUserObj);

            // Entries are added both with keys ("StatsDetails", "ResultDetails", "RecentDetails",
            // "ImportResult") and without them, so the serialized shape depends on the window
            // type.
            mContainer = new ListContainer();
            // Indexing is switched on before anything is added.
            mContainer.AllowIndexing = true;

            // ImportResult is assigned only inside the branches that read it. Branches that skip
            // the assignment (TEXT, IMPORTALLFILES, BO_ACCOUNT_OPENING/BO_MODIFICATION, and
            // COMMONRESPONSEFILE with other codes) never read it either.
            List<string> ImportResult;

            // The switch has no default section. An ImportType with no case runs no import and
            // adds nothing, just like TEXT. The method then serializes the container exactly as it
            // was created, with only AllowIndexing set.
            switch (vImportSC.ImportType)
            {
                // Most cases from here down to ISSUERMASTERFILE call ImportFile and read three
                // sets. They differ mainly in which Fill method reads the middle set of rows. C#
                // forbids fall-through between non-empty sections, so each body ends in break, and
                // cases share a body only where their labels are stacked.
                case WindowType.DESKBANKDETAILS:
                    // ImportFile receives the request and this lambda, and returns the
                    // List<string> held in ImportResult. The lambda only reads from the reader and
                    // advances it. It never closes or disposes it.
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        // The stats, results and recent-imports order shown here is shared by most
                        // ImportFile cases below.
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        // The bool returned by NextResult is not checked here or in any later
                        // case. Each sequence of Fill calls therefore relies on the procedure
                        // returning every set that the sequence expects.
                        vReader.NextResult();
                        // FillBankDetailsSC also reads the third set of the IMPORTALLFILES
                        // sequence. Any change to the columns it reads has to fit the result sets
                        // of both paths.
                        mContainer.Add("ResultDetails", FillBankDetailsSC(vReader));
                        vReader.NextResult();
                        // FillLatestImport reads the recent imports on most paths. IMPORTALLFILES
                        // uses FillRecentImportSC instead. The CSF, margin, MTF, normal pledge,
                        // unpledge and confiscation paths use NBFCRecentImport.
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    // The list returned by the DAL is added after the callback has filled the
                    // other entries.
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // PROCEEDINGCLIENT keeps the stats, results, recent order of DESKBANKDETAILS and
                // swaps in FillBuyersDetailsSC for the middle set. Its procedure must return
                // buyer-shaped rows in that position.
                case WindowType.PROCEEDINGCLIENT:
                    ImportResult = vImportDAL.ImportFile(vImportSC,
                        vReader =>
                        {
                            mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                            vReader.NextResult();
                            mContainer.Add("ResultDetails", FillBuyersDetailsSC(vReader));
                            vReader.NextResult();
                            mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        });
                    mContainer.Add("ImportResult", ImportResult);
                    break;

                // CONSOLIDATEDCIRCULAR reads its rows with FillDPU9DetailsSC, a reader that no
                // other case in this method uses.
                case WindowType.CONSOLIDATEDCIRCULAR:
                    ImportResult = vImportDAL.ImportFile(vImportSC,
                        vReader =>
                        {
                            mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                            vReader.NextResult();
                            mContainer.Add("ResultDetails", FillDPU9DetailsSC(vReader));
                            vReader.NextResult();
                            mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // FillDpDetailsSC is shared with the IMPORTALLFILES sequence, where it reads the
                // fourth set. The DP master file and that set must therefore keep the same
                // columns.
                case WindowType.DPMASTERFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillDpDetailsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // FillDPC2SC reads the rows only on this path. The statistics and recent-import
                // readers around it are the shared FillImportStatsSC and FillLatestImport.
                case WindowType.DPCDSLPOORDEMATACCFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillDPC2SC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                    // POORDEMATACC and POORDEMATISINWISE below have identical bodies built from
                    // FillImportStatsSC, FillPoorDemat and FillLatestImport. The procedures behind
                    // both window types must therefore return sets of the same shapes in the same
                    // order.
                    case WindowType.POORDEMATACC:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillPoorDemat(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.POORDEMATISINWISE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillPoorDemat(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                            break;
                case WindowType.POORDEMATBOWISE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {

                        // POORDEMATBOWISE reads its statistics with FillImportNDSLISIN, not
                        // FillImportStatsSC. Its statistics result set therefore has a different
                        // shape from the other POORDEMAT cases.
                        mContainer.Add("StatsDetails", FillImportNDSLISIN(vReader));
                        vReader.NextResult();
                        // The rows here come from FillNSDLISINSC rather than FillPoorDemat.
                        // POORDEMATBOWISE thus differs from its two neighbours in the shape of
                        // both its statistics set and its row set.
                        mContainer.Add("ResultDetails", FillNSDLISINSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.DEMATEXECUTIONFILE:
                    // DEMATEXECUTIONFILE is the only case that calls ImportDemat. Its statistics,
                    // read last, use FillMultipleImportStatsSC, not the FillImportStatsSC used by
                    // the ImportFile cases around it.
                    ImportResult = vImportDAL.ImportDemat(vImportSC, vReader =>
                    {

                        // The demat execution import returns results, then recent imports, then
                        // statistics. This is the reverse of the ImportFile order used by most
                        // cases above.
                        mContainer.Add("ResultDetails", FillDEMATIMPORTSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));

                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // FillRTADetailsSC also reads the fifth set of the IMPORTALLFILES sequence, so
                // both paths depend on the same column layout.
                case WindowType.DPTRANSACTIONRTAFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillRTADetailsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // FillNSDLMasterSC is shared with IMPORTALLFILES, where it reads the tenth set.
                case WindowType.DPMASTERDTLSRTAFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillNSDLMasterSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // The non-harmonized ISIN holding file uses FillISINDetailsSC and the stats-first
                // order. The harmonized case below uses FillISINDetailsHarmonizedSC and reads
                // stats last, so the two window types cannot share a body.
                case WindowType.ISINHOLDINGDTLSRTAFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillISINDetailsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.ISINHOLDINGDTLSRTAFILEHARMONIZED:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {

                        // The harmonized RTA files return results first and statistics last. The
                        // Fill calls must follow that order, not the stats-first order used by the
                        // non-harmonized cases.
                        mContainer.Add("ResultDetails", FillISINDetailsHarmonizedSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // SETTLEMENTDTLSRTAFILE and SETTLEMENTMASTERFILE further down both read rows with
                // FillSettlementDetailsSC. This case expects results, recent, stats, while
                // SETTLEMENTMASTERFILE expects stats, results, recent, so the same reader sits at
                // different set positions.
                case WindowType.SETTLEMENTDTLSRTAFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {

                        mContainer.Add("ResultDetails", FillSettlementDetailsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // ISINRATERTAFILEHARMONIZED follows the results, recent, stats order of the other
                // harmonized cases and reads its rows with FillISINRateMastHarmonizedSC.
                case WindowType.ISINRATERTAFILEHARMONIZED:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {

                        mContainer.Add("ResultDetails", FillISINRateMastHarmonizedSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // Only the row reader, FillMemberMasterHarmonizedSC, differs from the harmonized
                // ISIN rate case above. The set order and the stats reader are the same.
                case WindowType.MEMBERMASTERRTAFILEHARMONIZED:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("ResultDetails", FillMemberMasterHarmonizedSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // The corporate action harmonized file keeps the results-first order and reads its
                // rows with FillCorporateActionHarmonizedSC, which no other case uses.
                case WindowType.CORPORATEACTIONRTAFILEHARMONIZED:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {

                        mContainer.Add("ResultDetails", FillCorporateActionHarmonizedSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.CLIENTMASTERFILEHARMONIZED:
                     ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                     {
                         // The client master harmonized import returns 39 result sets. Recent
                         // imports come first, then the imported rows, then the error sets Err and
                         // Err2nd through Err38 in that order. Every set after the first is added
                         // under the same "ResultDetails" key, so they are distinguished only by
                         // the order they were added in. No statistics set is read on this path.
                         mContainer.Add("RecentDetails", FillLatestImport(vReader));
                         vReader.NextResult();
                         // FillImportClientMasterHarmonized reads the second set. On this path
                         // alone the recent imports come first rather than after the rows or the
                         // statistics.
                         mContainer.Add("ResultDetails", FillImportClientMasterHarmonized(vReader));
                         vReader.NextResult();
                         // FillImportClMstHarmonizedErr is also the only row reader on the
                         // SHORTCLIENTMASTERFILEHARMONIZED path. The first error set must have the
                         // same shape for both window types.
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr2nd(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr3(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr4(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr5(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr6(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr7(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr8(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr9(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr10(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr11(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr12(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr13(vReader));
                         vReader.NextResult();
                         // Each error reader from Err3 upward is a separate method. Adding or
                         // removing an error set means adding or removing both a Fill method and
                         // the NextResult call paired with it here.
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr14(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr15(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr16(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr17(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr18(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr19(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr20(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr21(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr22(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr23(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr24(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr25(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr26(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr27(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr28(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr29(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr30(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr31(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr32(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr33(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr34(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr35(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr36(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr37(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr38(vReader));
                         // The trailing NextResult moves past the last error set and reads nothing
                         // more.
                         vReader.NextResult();
                     });
                    mContainer.Add("ImportResult", ImportResult);
                    break;

                case WindowType.SHORTCLIENTMASTERFILEHARMONIZED:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        // The short client master reads just the first error set and files it
                        // under "ResultDetails".
                        mContainer.Add("ResultDetails", FillImportClMstHarmonizedErr(vReader));
                        vReader.NextResult();
                        // After the first error set, the short variant follows the results,
                        // recent, stats order of the other harmonized cases. The full client
                        // master above has no statistics set.
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // ISINSECTORFILEHARMONIZED is named as harmonized but reads stats first, results
                // second and recent imports last, like the non-harmonized cases. It must not be
                // copied from the results-first harmonized bodies above.
                case WindowType.ISINSECTORFILEHARMONIZED:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {

                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillISINSectorDetailsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // FillClosingDetailsSC also reads the thirteenth set of the IMPORTALLFILES
                // sequence, the last of the unkeyed sets before the two keyed account-opening
                // sets.
                case WindowType.CLOSINGRATERTAFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillClosingDetailsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // FillExchangeDetailsSC is shared with IMPORTALLFILES, where it reads the eighth
                // set.
                case WindowType.EXCHANGEMASTERFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillExchangeDetailsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // FillSettlementDetailsSC here is the same reader that IMPORTALLFILES uses for its
                // ninth set and that SETTLEMENTDTLSRTAFILE uses at the first position.
                case WindowType.SETTLEMENTMASTERFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillSettlementDetailsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // FillCMIDcd11SC is shared with IMPORTALLFILES, where it reads the eleventh set.
                case WindowType.DPCMDPACCFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillCMIDcd11SC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.DPCMDPAREGFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        // DPCMDPAREGFILE reads multi-file statistics even though it goes through
                        // ImportFile, so its first result set differs from the DPCMDPACCFILE case
                        // above it.
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        // FillTempPOALinkSC reads the rows. It is the same reader that
                        // IMPORTALLFILES uses for its eighteenth set.
                        mContainer.Add("ResultDetails", FillTempPOALinkSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // DPCMNEWPOALINKFILE reads stats with FillImportStatsSC and rows with
                // FillTempNewPOALinkSC. Both of its readers therefore differ from those of
                // DPCMDPAREGFILE above.
                case WindowType.DPCMNEWPOALINKFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillTempNewPOALinkSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.IMPORTALLFILES:
                    // The list returned by ImportAllFiles is not kept, and no "ImportResult" entry
                    // is added for this window type. Most entries are added without a key, so the
                    // consumer has to locate them by position or type.
                    vImportDAL.ImportAllFiles(vImportSC, vReader =>
                    {
                        // ImportAllFiles returns 21 result sets in a fixed order: stats, recent
                        // imports, then one set per file kind down to holdings. Each Fill call has
                        // to stay in line with that sequence.
                        mContainer.Add("StatsDetails", FillAllFilesImportStatsSC(vReader));
                        vReader.NextResult();
                        // FillRecentImportSC replaces FillLatestImport on this path only, so the
                        // recent-imports set here can have a shape of its own.
                        mContainer.Add("RecentDetails", FillRecentImportSC(vReader));
                        vReader.NextResult();
                        // From the third set on, entries are added without a key, except the two
                        // account-opening sets further down. The unkeyed Add calls run in the same
                        // order as the result sets. Inserting or dropping a reader changes which
                        // set every later reader gets, and also changes the sequence of unkeyed
                        // entries after it.
                        mContainer.Add(FillBankDetailsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillDpDetailsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillRTADetailsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillISINDetailsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillIssuerSC(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillExchangeDetailsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillSettlementDetailsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillNSDLMasterSC(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillCMIDcd11SC(vReader));
                        vReader.NextResult();
                        // FillCMIDdpa72SC reads the twelfth set and is used on no other path.
                        // CMDPACCOUNTFILE reads its rows with FillCMIDdpa7SC instead.
                        mContainer.Add(FillCMIDdpa72SC(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillClosingDetailsSC(vReader));
                        vReader.NextResult();
                        // The key for this entry comes from vImportSC.DPS89 at run time, while the
                        // next one uses the literal "DPB9". Both are filled by
                        // FillTempAcctOpeningSC from consecutive result sets. The two sets can
                        // only be told apart by their keys.
                        mContainer.Add(vImportSC.DPS89, FillTempAcctOpeningSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("DPB9", FillTempAcctOpeningSC(vReader));
                        vReader.NextResult();
                        // Sets 16 to 19 reuse the row readers of BSDAFILE, PINCODEFILE,
                        // DPCMDPAREGFILE and SMSALERTFILE, in that order. Each of those
                        // single-type procedures and this one have to agree on the columns.
                        mContainer.Add(FillTempBsdaSC(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillPinCodeSC(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillTempPOALinkSC(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillTempSMSAlertSC(vReader));
                        vReader.NextResult();
                        // FillTransactionsSC reads the twentieth set. TransactionFile,
                        // ALLIMPORTFILE, NBFCOLDFILE, the EASIEST/CDAS group and the DPM6 response
                        // branch use the same reader for their rows.
                        mContainer.Add(FillTransactionsSC(vReader));
                        vReader.NextResult();
                        // FillHoldingsSC reads the last of the 21 sets, and no NextResult follows
                        // it, unlike the trailing call on the client master path.
                        mContainer.Add(FillHoldingsSC(vReader));
                    });
                    break;
                // CMDPACCOUNTFILE reads its rows with FillCMIDdpa7SC, together with the shared
                // FillImportStatsSC and FillLatestImport readers.
                case WindowType.CMDPACCOUNTFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                     {
                         mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                         vReader.NextResult();
                         mContainer.Add("ResultDetails", FillCMIDdpa7SC(vReader));
                         vReader.NextResult();
                         mContainer.Add("RecentDetails", FillLatestImport(vReader));
                     });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // SMSALERTFILE reads its stats with FillMultipleImportStatsSC, which many of the
                // later cases share, rather than FillImportStatsSC.
                case WindowType.SMSALERTFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillTempSMSAlertSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.SLIPBOOKFILE:
                    // vImportSC is passed by ref, so ImportSlipBook may update the request that
                    // later code sees.
                    ImportResult = vImportDAL.ImportSlipBook(ref vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        // FillTempSlipBookSC reads the rows only on this path, after the
                        // statistics set.
                        mContainer.Add("ResultDetails", FillTempSlipBookSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.BSDAFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillTempBsdaSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.BILLINGFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        // Only a file code of exactly "CASC" is read as CASC billing. Any other
                        // code, including null, is read as sign-off billing. Both readers take the
                        // same result-set position.
                        if (vImportSC.icfilecode == "CASC")
                        {
                            mContainer.Add("ResultDetails", FillImportCASCBLNGSCC(vReader));
                        }
                        else
                        {
                            mContainer.Add("ResultDetails", FillImportSIGNOFFBLNGSCC(vReader));
                        }
                        // NextResult is called once after whichever billing reader ran. Both
                        // branches therefore leave the reader on the recent-imports set.
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // BSDA billing has one fixed row reader, FillImportBSDABLNGSCC, and no file-code
                // check like the one in BILLINGFILE.
                case WindowType.BSDABILLINGFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillImportBSDABLNGSCC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.PINCODEFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillPinCodeSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // FillIssuerSC is shared with the seventh set of the IMPORTALLFILES sequence.
                case WindowType.ISSUERMASTERFILE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillIssuerSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // TEXT performs no import and adds nothing, so the response is the serialized
                // empty container.
                case WindowType.TEXT:
                    break;
                case WindowType.SETTLEMENTABSORDPATRANSACTIONS:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        // FillUCCImportStatsSC reads the statistics only here and in
                        // CDASMISINGDATA below. Those two procedures must return stats of the same
                        // shape.
                        mContainer.Add("StatsDetails", FillUCCImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillUCCSegmrntSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    // From here on, several cases add ImportResult without a key, while earlier
                    // cases use the "ImportResult" key. The consumer has to handle both forms.
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.CDASMISINGDATA:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillUCCImportStatsSC(vReader));
                        vReader.NextResult();
                        // FillMelvonoMissingData reads the rows and is used on no other path.
                        mContainer.Add("ResultDetails", FillMelvonoMissingData(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add(ImportResult);
                    break;
                // CDSLFREEZE reads results, recent, stats. Like the two cases above, it adds
                // ImportResult without a key.
                case WindowType.CDSLFREEZE:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        mContainer.Add("ResultDetails", FillTempCDSLFreezeUnfreezeDPE6SC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.DPMASTERSIGN:
                    // DPMASTERSIGN has the same body as the BOACCOUNTOPENING group, ClosureDP,
                    // ModifyDP and the DPH1 branch of COMMONRESPONSEFILE. Each calls
                    // ImportResponseFile with FillMultipleImportStatsSC, FillImportDPH1 and
                    // FillLatestImport, and adds ImportResult under its key.
                    ImportResult = vImportDAL.ImportResponseFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillImportDPH1(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                // EDISREPORT also calls ImportResponseFile, but reads its rows with
                // FillImportEDISResponse, a reader no other case uses.
                case WindowType.EDISREPORT:
                    ImportResult = vImportDAL.ImportResponseFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillImportEDISResponse(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.BOACCOUNTOPENING:
                // BOACCOUNTOPENING, POAACCOUNTOPENING and UCCAPPLICATION share the DPH1 response
                // reader. ClosureDP and ModifyDP below repeat the same sequence.
                case WindowType.POAACCOUNTOPENING: //POAACCOUNTOPENING
                case WindowType.UCCAPPLICATION://UCCAPPLICATION
                    ImportResult = vImportDAL.ImportResponseFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillImportDPH1(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.ClosureDP:
                    ImportResult = vImportDAL.ImportResponseFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillImportDPH1(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.ModifyDP:
                    ImportResult = vImportDAL.ImportResponseFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillImportDPH1(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.SignatureReceviedCircular:
                case WindowType.SignatureReceviedCircular1:

                    string vPOASignature = string.Empty;
                    // SignatureReceviedCircular1 maps to "POA" and every other case reaching this
                    // branch (SignatureReceviedCircular) maps to "BO". The value picks the file
                    // generator below and is also passed to ImportSignatures as its last argument.
                    vPOASignature = vImportSC.ImportType == WindowType.SignatureReceviedCircular1 ? "POA" : "BO";

                    string vBOPOAType = string.Empty;
                    vBOPOAType = vImportSC.icdptype;


                    // When NDPID is exactly 16000 or 33300, the file name supplied in the request
                    // is imported as it stands. For any other NDPID the file is produced first, by
                    // GenerateFileForPOA for "POA" or by GenerateFile for "BO". The file is
                    // generated before ImportSignatures is called, so a failure there happens
                    // before any import.
                    ImportResult = vImportDAL.ImportSignatures(vImportSC.infirmnumber, vImportSC.NDPID, vImportSC.icdptype,
                        vImportSC.NDPID == 16000L || vImportSC.NDPID == 33300L ? vImportSC.icimportfilename : (vPOASignature == "POA") ? GenerateFileForPOA() : GenerateFile(),
                        vReader =>
                        {
                            // This callback reads the signature rows before the statistics, so the
                            // procedure behind ImportSignatures must return its result sets in
                            // that order.
                            var vResultDetails = FillSignaturesSC(vReader);
                            // The signature rows are kept in a local rather than added inline. The
                            // same list feeds the line counts below and then becomes the
                            // ResultDetails entry.
                            vReader.NextResult();
                            // FillImportStatsSC is the same stats reader used by the stats-first
                            // ImportFile cases. Here its totals can be replaced by counts taken
                            // from the rows.
                            var vStatsDetails = FillImportStatsSC(vReader);

                            // The line counts come from the returned rows, not from the statistics
                            // result set. For example, 10 rows with 7 of them having CRECORDSTATUS
                            // "Succeeded" give NSUCESSFULNOOFLINES 7 and NTOTALNOOFLINES 10. The
                            // match is an exact, case-sensitive string comparison, so a status of
                            // "succeeded" is not counted. When vResultDetails is null, the counts
                            // stay as FillImportStatsSC read them.
                            if (vResultDetails != null)
                            {
                                vStatsDetails.NSUCESSFULNOOFLINES = vResultDetails.Count(x => x.CRECORDSTATUS == "Succeeded");
                                // A list that is non-null but empty sets both counts to 0,
                                // replacing whatever the statistics set held.
                                vStatsDetails.NTOTALNOOFLINES = vResultDetails.Count;
                            }

                            // Stats are added ahead of the result rows here, even though the rows
                            // are read first. Only the keys matter to the consumer, not the order
                            // of insertion.
                            mContainer.Add("StatsDetails", vStatsDetails);
                            mContainer.Add("ResultDetails", vResultDetails);
                        },vPOASignature);

                    // ImportResult is added under its key after the callback's two entries, in the
                    // same keyed form the DPH1 response paths use.
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.TransactionFile:
                    // vImportSC is passed by ref, so any changes ImportTransactions makes to it
                    // remain visible after the call.
                    ImportResult = vImportDAL.ImportTransactions(ref vImportSC, vReader =>
                    {
                        // TransactionFile reads results, recent, stats and then a fourth set. The
                        // first three entries are keyed and the fourth is not.
                        mContainer.Add("ResultDetails", FillTransactionsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        // The fourth result set, the credit transactions, is added without a key
                        // after the stats.
                        mContainer.Add(FillDisplayCreadittransaction(vReader));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.ALLIMPORTFILE:
                    ImportResult = vImportDAL.ImportTransactions(ref vImportSC, vReader =>
                    {
                        // ALLIMPORTFILE passes vImportSC by ref to the same ImportTransactions
                        // call that TransactionFile and NBFCOLDFILE use. The three callbacks read
                        // different numbers and orders of sets, so the set layout depends on the
                        // request passed in, not on the DAL method alone.
                        mContainer.Add("ResultDetails", FillTransactionsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        // ALLIMPORTFILE reads six result sets: transactions, recent, stats, nil
                        // holdings, fresh holdings, then credit transactions. This is two more
                        // than TransactionFile, placed before the credit set.
                        mContainer.Add(FillDisplayNillHolding(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillDisplayFreshHolding(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillDisplayCreadittransaction(vReader));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.NBFCOLDFILE:
                    ImportResult = vImportDAL.ImportTransactions(ref vImportSC, vReader =>
                    {
                        // NBFCOLDFILE returns stats before recent imports, which is the reverse of
                        // the other ImportTransactions callers.
                        mContainer.Add("ResultDetails", FillTransactionsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.HOLDINGFIRST:
                case WindowType.HOLDINGLAST:
                    // HOLDINGFIRST and HOLDINGLAST share one path and differ only in the
                    // ImportType that vImportSC carries into ImportHolding.
                    ImportResult = vImportDAL.ImportHolding(ref vImportSC, vReader =>
                    {
                        // FillHoldingsSC reads the rows here. HOLDINGHARMONISED and COMMON_HOLDING
                        // below read theirs with FillHoldingsHarmonizedSC instead.
                        mContainer.Add("ResultDetails", FillHoldingsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        // The second NextResult skips a whole result set between the statistics
                        // and the nil-holding rows, and nothing is read from it. Removing either
                        // call moves FillDisplayNillHolding and FillDisplayFreshHolding onto the
                        // wrong result sets.
                        vReader.NextResult();
                        vReader.NextResult();
                        mContainer.Add(FillDisplayNillHolding(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillDisplayFreshHolding(vReader));
                    });
                    // vImportSC is passed by ref, so ImportHolding can set or replace it.
                    // LDUPDATERESULT must therefore be read after the call returns. It is appended
                    // as the last entry of ImportResult, and this assumes the DAL returned a
                    // non-null list.
                    ImportResult.Add(vImportSC.LDUPDATERESULT);
                    // The list, which now ends with LDUPDATERESULT, is added to the container
                    // without a key.
                    mContainer.Add(ImportResult);

                    break;
                case WindowType.HOLDINGHARMONISED:
                    // HOLDINGHARMONISED makes one NextResult call, not two, between the stats and
                    // the nil-holding set. It also does not append LDUPDATERESULT to ImportResult.
                    ImportResult = vImportDAL.ImportHolding(ref vImportSC, vReader =>
                    {
                        mContainer.Add("ResultDetails", FillHoldingsHarmonizedSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillDisplayNillHolding(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillDisplayFreshHolding(vReader));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.COMMON_HOLDING:
                    // COMMON_HOLDING repeats the HOLDINGHARMONISED body exactly, through the same
                    // ImportHolding call with vImportSC passed by ref.
                    ImportResult = vImportDAL.ImportHolding(ref vImportSC, vReader =>
                    {
                        mContainer.Add("ResultDetails", FillHoldingsHarmonizedSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillDisplayNillHolding(vReader));
                        vReader.NextResult();
                        mContainer.Add(FillDisplayFreshHolding(vReader));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.BO_ACCOUNT_OPENING:
                case WindowType.BO_MODIFICATION:
                    // The return value of ImportBoDetails is discarded, and no ImportResult entry
                    // is added for these window types.
                    vImportDAL.ImportBoDetails(ref vImportSC, vReader =>
                    {
                        // FillBoSC reads the rows first, then the stats, then the recent imports.
                        // The statistics come second here rather than first or last.
                        mContainer.Add("ResultDetails", FillBoSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    break;

                case WindowType.SECOND_HOLDER:
                case WindowType.THIRD_HOLDER:
                case WindowType.ACCOUNT_OPENING:
                    ImportResult = vImportDAL.ImportFile(vImportSC, vReader =>
                    {
                        // All three result sets are read into locals before anything is added. The
                        // extra NextResult after the recent imports advances past the last set
                        // read.
                        var vStats = FillMultipleImportStatsSC(vReader);
                        vReader.NextResult();
                        var vTempAccounts = FillTempAcctOpeningSC(vReader);
                        vReader.NextResult();
                        var vRecentDetails = FillLatestImport(vReader);
                        vReader.NextResult();
                        // Insertion order here is results, stats, then recent, which differs from
                        // the order the sets were read in. Consumers use the keys, not the order.
                        mContainer.Add("ResultDetails", vTempAccounts);
                        mContainer.Add("StatsDetails", vStats);
                        mContainer.Add("RecentDetails", vRecentDetails);
                    });
                    // For these three grouped window types, ImportResult is added without a key.
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.CSF_SCREEN:
                case WindowType.ECSF_SCREEN:
                    ImportResult = vImportDAL.ImportNBFCFiles(vImportSC, vReader =>
                    {
                        // CSF_SCREEN and ECSF_SCREEN share one body. It reads stats with
                        // FillImportStatsSC and rows with FillPledgeNBFCSC through
                        // ImportNBFCFiles.
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillPledgeNBFCSC(vReader));
                        vReader.NextResult();
                        // The type argument of NBFCRecentImport selects the row model for the
                        // recent-import set. PledgeNBFCSC is used here, and the unpledge and
                        // confiscation cases below use UnpledgeNBFCSC, NBFCUnpledgeSC and
                        // ConfiscateNBFCSC. The ImportType is also passed along for filtering.
                        mContainer.Add("RecentDetails", NBFCRecentImport<PledgeNBFCSC>(vReader,vImportSC.ImportType));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.MARGINPLEDGECREATION:
                case WindowType.MARGINNONFOLIOPLEDGECREATION:
                    ImportResult = vImportDAL.ImportMarginPledgeFromLDFiles(vImportSC, vReader =>
                    {
                        // For the margin, MTF and normal pledge paths, both the first and the
                        // second result sets are added under "StatsDetails". The pledge rows from
                        // the second set therefore share a key with the statistics.
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        // FillMARGINPledgeFromLD serves both margin creation window types, because
                        // their labels are stacked on one body.
                        mContainer.Add("StatsDetails", FillMARGINPledgeFromLD(vReader));
                        vReader.NextResult();
                        // Every margin, MTF and normal pledge path reads its recent imports with
                        // NBFCRecentImport<PledgeNBFCSC>, including the unpledge and confiscate
                        // ones. Among all the NBFCRecentImport calls, only AUTO_UNPLEDGE, UNPLEDGE
                        // and SECURITYCONFISCATION use another type argument.
                        mContainer.Add("RecentDetails", NBFCRecentImport<PledgeNBFCSC>(vReader,vImportSC.ImportType));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.MARGINUNPLEDGE:
                    // MARGINUNPLEDGE has the margin creation layout and DAL call, but reads its
                    // rows with FillMARGINUnPledgeFromLD.
                    ImportResult = vImportDAL.ImportMarginPledgeFromLDFiles(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillMARGINUnPledgeFromLD(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", NBFCRecentImport<PledgeNBFCSC>(vReader,vImportSC.ImportType));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.MARGINCONFISCATE:
                    ImportResult = vImportDAL.ImportMarginPledgeFromLDFiles(vImportSC, vReader =>
                    {
                        // MARGINCONFISCATE reads one fewer result set than the other margin paths.
                        // Its first set is the confiscation rows, and the recent imports follow
                        // immediately after.
                        mContainer.Add("StatsDetails", FillMARGINConfiscateFromLD(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", NBFCRecentImport<PledgeNBFCSC>(vReader,vImportSC.ImportType));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.MTFPLEDGECREATION:
                    // The MTF cases call ImportMTFPledge rather than
                    // ImportMarginPledgeFromLDFiles. They keep the same three-set layout, with the
                    // second set again keyed as StatsDetails.
                    ImportResult = vImportDAL.ImportMTFPledge(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillMTFPLEDGE(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", NBFCRecentImport<PledgeNBFCSC>(vReader,vImportSC.ImportType));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.MTFUNPLEDGE:
                    // MTFUNPLEDGE differs from MTFPLEDGECREATION only in reading its rows with
                    // FillMTFUnPledge.
                    ImportResult = vImportDAL.ImportMTFPledge(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillMTFUnPledge(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", NBFCRecentImport<PledgeNBFCSC>(vReader,vImportSC.ImportType));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.MTFCONFISCATE:
                    // MTFCONFISCATE reads three sets, with stats first, unlike MARGINCONFISCATE,
                    // which reads two.
                    ImportResult = vImportDAL.ImportMTFPledge(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillMTFConfiscate(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", NBFCRecentImport<PledgeNBFCSC>(vReader,vImportSC.ImportType));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.NORMALPLEDGECREATION:
                    // The normal pledge cases call ImportNormalPledge. They read rows with
                    // FillNormalPLEDGE, FillNormalUnPledge or FillNormalConfiscate, and again key
                    // the second set as StatsDetails.
                    ImportResult = vImportDAL.ImportNormalPledge(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillNormalPLEDGE(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", NBFCRecentImport<PledgeNBFCSC>(vReader,vImportSC.ImportType));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.NORMALUNPLEDGE:
                    ImportResult = vImportDAL.ImportNormalPledge(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillNormalUnPledge(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", NBFCRecentImport<PledgeNBFCSC>(vReader,vImportSC.ImportType));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.NORMALCONFISCATE:
                    ImportResult = vImportDAL.ImportNormalPledge(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillNormalConfiscate(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", NBFCRecentImport<PledgeNBFCSC>(vReader,vImportSC.ImportType));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.AUTO_UNPLEDGE:
                    ImportResult = vImportDAL.ImportNBFCFiles(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        // FillAutoUnpledgeNBFCSC reads the rows through the same ImportNBFCFiles
                        // call that the CSF screens use.
                        mContainer.Add("ResultDetails", FillAutoUnpledgeNBFCSC(vReader));
                        vReader.NextResult();
                        // AUTO_UNPLEDGE uses UnpledgeNBFCSC, while UNPLEDGE below uses
                        // NBFCUnpledgeSC. These are different types, and they have to match what
                        // each procedure returns.
                        mContainer.Add("RecentDetails", NBFCRecentImport<UnpledgeNBFCSC>(vReader, vImportSC.ImportType));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.UNPLEDGE:
                    ImportResult = vImportDAL.ImportNBFCFiles(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillUnpledgeNBFCSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", NBFCRecentImport<NBFCUnpledgeSC>(vReader, vImportSC.ImportType));
                    });
                    mContainer.Add(ImportResult);
                    break;
                // SECURITYCONFISCATION is the only case that reads recent imports with
                // NBFCRecentImport<ConfiscateNBFCSC>, paired with FillConfiscateNBFCSC for the
                // rows.
                case WindowType.SECURITYCONFISCATION:
                    ImportResult = vImportDAL.ImportNBFCFiles(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillConfiscateNBFCSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", NBFCRecentImport<ConfiscateNBFCSC>(vReader, vImportSC.ImportType));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.EASIEST_TRANSACTION_AUTOMATIC:
                case WindowType.CDAStransactionrecords:
                case WindowType.CDASholdingrecords:
                    // These three window types share ImportEasiestAndCommonResponse and the
                    // transaction reader, so their responses must return transaction-shaped rows.
                    ImportResult = vImportDAL.ImportEasiestAndCommonResponse(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillTransactionsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    // ImportResult is added without a key here. The DPM6 branch of
                    // COMMONRESPONSEFILE, which runs the same DAL call and readers, does the same.
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.CDSPledgeMargin:
                case WindowType.CDSPledgeNormal:
                    // CDS margin and normal pledges share one reader. Results come first and
                    // statistics last.
                    ImportResult = vImportDAL.ImportPledgeUnpledgeData(vImportSC, vReader =>
                     {
                         mContainer.Add("ResultDetails", FillPledgeUnpledgeSC(vReader));
                         vReader.NextResult();
                         mContainer.Add("RecentDetails", FillLatestImport(vReader));
                         vReader.NextResult();
                         mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                     });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.DormantMassTransaction:
                    // DormantMassTransaction and SAVEDITTransactionFile below call the same DAL
                    // method with identical readers and differ only in the ImportType they pass.
                    ImportResult = vImportDAL.ImportDormantTransactionsDPF7(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        // FillDormantTransactionsDPF7 is read only by DormantMassTransaction and
                        // SAVEDITTransactionFile.
                        mContainer.Add("ResultDetails", FillDormantTransactionsDPF7(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add(ImportResult);
                    break;

                case WindowType.SAVEDITTransactionFile:
                    ImportResult = vImportDAL.ImportDormantTransactionsDPF7(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillDormantTransactionsDPF7(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add(ImportResult);
                    break;

                case WindowType.HoldingValuationDPJ9:
                    // HoldingValuationDPJ9 is the only caller of ImportHoldingValuationDPJ9. It
                    // reads results, recent, stats.
                    ImportResult = vImportDAL.ImportHoldingValuationDPJ9(vImportSC, vReader =>
                    {
                        mContainer.Add("ResultDetails", FillImportHoldingValuationDPJ9(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                    });
                    mContainer.Add(ImportResult);
                    break;

                case WindowType.InstaBOIDsetup:
                    ImportResult = vImportDAL.ImportBoSetup(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillImportBoSetup(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add(ImportResult);
                    break;
                case WindowType.InstaEDISResponse:
                    // InstaEDISResponse calls ImportBoSetup like InstaBOIDsetup above, but reads
                    // results first and stats last. The same DAL call must therefore yield a
                    // different set order for each of the two requests.
                    ImportResult = vImportDAL.ImportBoSetup(vImportSC, vReader =>
                    {
                        mContainer.Add("ResultDetails", FillImportBoSetupResponseHarmonized(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        vReader.NextResult();
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                    });

                    mContainer.Add(ImportResult);
                    break;
                  // Both FIU transaction window types read their rows with
                  // FillImportBSDAResponseDPI5.
                  case WindowType.FIUImportTransactionRTA:
                case WindowType.FIUImportTransactionSettlement:
                    ImportResult = vImportDAL.ImportResponseFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillImportBSDAResponseDPI5(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.FIUImportMasterResponse:
                    // FIUImportMasterResponse also goes through ImportResponseFile and reads its
                    // rows with FillImportBOCloseResponseDPI1, which no other case uses.
                    ImportResult = vImportDAL.ImportResponseFile(vImportSC, vReader =>
                    {
                        mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                        vReader.NextResult();
                        mContainer.Add("ResultDetails", FillImportBOCloseResponseDPI1(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.FIUImportInstantAccOpenFileIDList:
                    ImportResult = vImportDAL.ImportInstaBOIDList(vImportSC, vReader =>
                    {
                        // The instant BO ID list reads its statistics with
                        // FillImportStatusInstaBo, not one of the shared stats readers.
                        mContainer.Add("StatsDetails", FillImportStatusInstaBo(vReader));
                        vReader.NextResult();
                        // FillImportInstaBOID reads the rows for the instant BO ID list and
                        // appears on no other path.
                        mContainer.Add("ResultDetails", FillImportInstaBOID(vReader));
                        vReader.NextResult();
                        mContainer.Add("RecentDetails", FillLatestImport(vReader));
                    });
                    mContainer.Add("ImportResult", ImportResult);
                    break;
                case WindowType.FIUResponseTransactionRTA:

                   // The FIU RTA response returns results, recent imports and statistics, in that
                   // order.
                   ImportResult = vImportDAL.ImportFIUTransaction(vImportSC, vReader =>
                     {
                         // ImportFIUTransaction is called only here, and FillFIUIMPORTSC reads the
                         // rows on this path alone.
                         mContainer.Add("ResultDetails", FillFIUIMPORTSC(vReader));
                         vReader.NextResult();
                         mContainer.Add("RecentDetails", FillLatestImport(vReader));
                         vReader.NextResult();
                         mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));

                     });
                    mContainer.Add("ImportResult", ImportResult);

                    break;

                case WindowType.COMMONRESPONSEFILE:
                    // The two file-code checks are separate ifs, not if/else. A code other than
                    // "DPH1" or "DPM6" runs no import, and only the serialized empty container is
                    // returned. The comparison is exact and case-sensitive.
                    if (vImportSC.icfilecode == "DPH1")
                    {
                        // The DPH1 branch runs the same DAL call and readers as DPMASTERSIGN, and
                        // adds ImportResult under its key.
                        ImportResult = vImportDAL.ImportResponseFile(vImportSC, vReader =>
                        {
                            mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                            vReader.NextResult();
                            mContainer.Add("ResultDetails", FillImportDPH1(vReader));
                            vReader.NextResult();
                            mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        });
                        mContainer.Add("ImportResult", ImportResult);
                    }
                    // DPM6 responses go through ImportEasiestAndCommonResponse and reuse the
                    // transaction reader. Their ImportResult is added without a key, unlike the
                    // DPH1 branch above.
                    if (vImportSC.icfilecode == "DPM6")
                    {
                        ImportResult = vImportDAL.ImportEasiestAndCommonResponse(vImportSC, vReader =>
                        {
                            mContainer.Add("StatsDetails", FillMultipleImportStatsSC(vReader));
                            vReader.NextResult();
                            mContainer.Add("ResultDetails", FillTransactionsSC(vReader));
                            vReader.NextResult();
                            mContainer.Add("RecentDetails", FillLatestImport(vReader));
                        });
                        mContainer.Add(ImportResult);
                    }
                    break;
            }

            // The container is passed by ref. Whatever the serializer leaves in mContainer is not
            // read again afterwards.
            serviceResponse = BLLCompressor.Serialize(ref mContainer);

            // serviceResponse holds whatever Serialize returned. There is no try/catch in this
            // method, so an exception from a DAL call, a Fill reader or Serialize leaves the
            // method without returning a response.
            return serviceResponse;
        }
    }
}
