/*
 * Turns help-list and lookup queries into results for the caller. Most public methods fill a
 * HelpListParamSC with the firm number, the search text, a SearchType and sometimes an extra
 * ICSLQUERY value. They pass it to DALBussinessHelper with a delegate, and inside that delegate
 * the DbDataReader rows go through one of the Fill methods into model objects or a ComboBoxSource.
 * The mapped value is kept in a local and then passed by ref to BLLCompressor.Serialize to build
 * the ServiceResponse, though a few methods return the list, combo source or string as it is.
 * Every member is static and keeps no state between calls; the reader-based mappers return null
 * rather than an empty list when the query yields no rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL;
using DAL.Reports;
using Model;
using System.Data;
using System.Data.Common;
using Model.Authentication;
using Model.HelpList;
using Model.Transactions;
using Model.Masters.Client;
using Model.Admin;
using Model.Masters;
using System.IO;
namespace BLL
{
    /// <summary>
    /// Holds only static members, so there is no instance to create and nothing is shared between
    /// calls except the Fill helpers in the region at the end, which each public lookup reuses to
    /// map its result set.
    /// </summary>
    public sealed class BLLHelpList
    {
        /// <summary>
        /// Looks up one pledge sequence number for the pledgor side. The sequence number travels as
        /// HelpString and the rows are mapped by FillmUnPledgeHelpSC; with no matching rows the
        /// serialized value is a null list.
        /// </summary>
        public static ServiceResponse GetUnpledgeAcceptRejectSeqDetails(int vFirmNumber, string vSequenceNo, UserSC vUserSC)
        {

            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, HelpString = vSequenceNo, SearchOption = SearchType.GetUnPledgeHelpForPledgor };
            List<UnPledgeHelpSC> mUnPledgeHelpSC = null;
            // The list is assigned inside the delegate, not returned by GetHelpList, so after the
            // call it holds whatever the callback produced; if the callback is never invoked it
            // keeps its initial null. The same capture pattern is used by almost every method
            // below.
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mUnPledgeHelpSC = FillmUnPledgeHelpSC(vReader);
            });

            // The list is passed by ref even when it is still null, for example when the reader
            // had no rows and FillmUnPledgeHelpSC returned null.
            retResult = BLLCompressor.Serialize(ref mUnPledgeHelpSC);


            return retResult;
        }
        /// <summary>
        /// Same flow as GetUnpledgeAcceptRejectSeqDetails but with the external SearchType and a
        /// mapper that also reads the unpledge date and DP id.
        /// </summary>
        public static ServiceResponse GetExternalUnpledgorAcceptRejectDetails(int vFirmNumber, string vSequenceNo, UserSC vUserSC)
        {
            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, HelpString = vSequenceNo, SearchOption = SearchType.GetUnPledgeHelpForPledgor_External };
            List<ExternalUnPledgorAcceptRejectSC> mExternalUnPledgorAcceptRejectSC = null;
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mExternalUnPledgorAcceptRejectSC = FillExternalUnPledgorAcceptRejectSC(vReader);
            });

            retResult = BLLCompressor.Serialize(ref mExternalUnPledgorAcceptRejectSC);

            return retResult;
        }
        /// <summary>
        /// Uses the one-argument FillISINDetails, so the CISBANNED column is never read on this
        /// path, whatever SearchType the caller of GetAllISINDetails might otherwise choose.
        /// </summary>
        public static ServiceResponse GetISINDetails(int vFirmNumber, string vISINCode, UserSC vUserSC)
        {

            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, HelpString = vISINCode, SearchOption = SearchType.GetISINDetails };
            List<ISINDetailsSC> mISINDetailsSC = null;
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mISINDetailsSC = FillISINDetails(vReader);
            });


            retResult = BLLCompressor.Serialize(ref mISINDetailsSC);


            return retResult;
        }
        /// <summary>
        /// Lets the caller choose the SearchType, and passes the enum's name to the two-argument
        /// mapper so one query path can return two row shapes. Example: a SearchType whose
        /// ToString() is "ISINDEMAT" also fills CISBANNED; any other name maps the same fields as
        /// GetISINDetails.
        /// </summary>
        public static ServiceResponse GetAllISINDetails(int vFirmNumber, string vISINCode, SearchType vSearchType, UserSC vUserSC)
        {
            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, HelpString = vISINCode, SearchOption = vSearchType };
            List<ISINDetailsSC> mISINDetailsSC = null;
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                // vSearchType.ToString() gives the enum member's name, and that name is compared
                // with a string literal inside the mapper, so renaming the enum member changes
                // which branch runs.
                mISINDetailsSC = FillISINDetails(vReader, vSearchType.ToString());
            });

            retResult = BLLCompressor.Serialize(ref mISINDetailsSC);

            return retResult;
        }
        /// <summary>
        /// Looks up settlements by ID within a firm; each row carries start and end dates read with
        /// GetDateTime.
        /// </summary>
        public static ServiceResponse GetSettlementDetails(int vFirmnumber, string vSettlementID, UserSC vUserSC)
        {
            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmnumber, HelpString = vSettlementID, SearchOption = SearchType.GetSettlementDetails };
            // The empty list set here is overwritten by the callback. When the reader has no rows
            // FillSettlementSC returns null, so a query with no match serializes null, not this
            // empty list.
            List<SettlementSC> mSettlementSC = new List<SettlementSC>();
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mSettlementSC = FillSettlementSC(vReader);
            });

            retResult = BLLCompressor.Serialize(ref mSettlementSC);

            return retResult;
        }
        /// <summary>
        /// Returns the bank list itself instead of a ServiceResponse. No HelpString is set, so the
        /// lookup is keyed only by firm number; the result is null when there are no rows.
        /// </summary>
        public static List<BankMasterSC> GetBanks(int vFirmNumber, UserSC vUserSC)
        {

            HelpListParamSC vHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, SearchOption = Model.SearchType.BANK_LIST };
            List<BankMasterSC> mBankMasterSC = null;
            DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mBankMasterSC = FillBanks(vReader);
            });

            return mBankMasterSC;
        }
        /// <summary>
        /// The DP ID is the search text; FillNSDLDetails reads the "DP Name" and "DP ID" result
        /// columns, whose spaces must match the query exactly.
        /// </summary>
        public static ServiceResponse GetNSDLDPDetails(int vFirmNumber, string vNSDLDPID, UserSC vUserSC)
        {

            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, HelpString = vNSDLDPID, SearchOption = SearchType.GetNSDLDPDetails };
            List<NSDLDetailsSC> mNSDLDetailsSC = null;
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mNSDLDetailsSC = FillNSDLDetails(vReader);
            });

            retResult = BLLCompressor.Serialize(ref mNSDLDetailsSC);

            return retResult;
        }
        /// <summary>
        /// Uses a separate DAL entry point keyed by ISIN and closing date instead of a
        /// HelpListParamSC, and wraps the result in a ListContainer rather than serializing a list
        /// directly.
        /// </summary>
        public static ServiceResponse CheckAndRetrieveISIN(string vISIN, DateTime vClosingDate, UserSC vUserSC)
        {

            ServiceResponse retResult = null;
            ListContainer lContainer = new ListContainer();
            DALBussinessHelper.CheckAndRetrieveISIN(vISIN, vClosingDate, vUserSC, delegate(DbDataReader vReader)
            {
                // FillISIN returns null when the reader has no rows, and that null is still added,
                // so the container holds one entry per callback invocation whether or not the ISIN
                // was found.
                ISINDetailsSC msc = FillISIN(vReader);
                lContainer.Add(msc);

            });

            retResult = BLLCompressor.Serialize(ref lContainer);

            return retResult;
        }
        /// <summary>
        /// Builds the parameter object with property assignments instead of an initializer; only
        /// the firm number and SearchType are set, so HelpString is left at its default.
        /// </summary>
        public static ServiceResponse GetCMIDDetails(int vFirmNumber, UserSC vUserSC)
        {
            ServiceResponse retResult = null;
            HelpListParamSC vHelpListParamSC = new HelpListParamSC();
            ComboBoxSource vComboBoxSource = null;
            vHelpListParamSC.FirmNumber = vFirmNumber;
            vHelpListParamSC.SearchOption = SearchType.GET_CMID_LIST;
            DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                // "CM Name" and "CMID" are result-set column headers passed to FillComboBoxSource;
                // they must match the headers the query returns, spaces included.
                vComboBoxSource = BLLHelper.FillComboBoxSource(vReader, "CM Name", "CMID");
            });

            retResult = BLLCompressor.Serialize(ref vComboBoxSource);


            return retResult;
        }
        /// <summary>
        /// ConvertBOID picks between two sources: true (the default) runs the master-details help
        /// list, false reads the financial-statement table instead. Both paths map into
        /// ClientDetailsSC, but the financial path fills only BOID, name, branch, family and group.
        /// </summary>
        public static ServiceResponse GetClientList(int vFirmNumber, string vBOID, UserSC vUserSC, bool ConvertBOID = true)
        {
            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, HelpString = vBOID, SearchOption = ConvertBOID == true ? SearchType.GetMasterDetails : SearchType.GetFinancialMasterDetails };
            List<ClientDetailsSC> mClientDetailsSC = null;
            // Tests the SearchOption just chosen rather than ConvertBOID itself; the two agree
            // because the option is derived from ConvertBOID one line above.
            if (sHelpListParamSC.SearchOption == SearchType.GetFinancialMasterDetails)
            {
                ReportFinancialStDAL sReportFinancialStDAL = new ReportFinancialStDAL(vUserSC);
                // The financial table comes from ReportFinancialStDAL for the user's
                // CFINANCIALYEAR, with vBOID passed in two argument positions and a single space
                // as the last argument. GetHelpList is not called on this branch.
                System.Data.DataTable sClientFinancialStTable = sReportFinancialStDAL.GetClientFinancialStSingle(vFirmNumber, vUserSC.CFINANCIALYEAR, vBOID, vBOID, " ");
                mClientDetailsSC = FillFinancialClient(sClientFinancialStTable);
            }
            else
            {
                // Default path: the master-details help list for the BOID, mapped by FillClient.
                DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
                {
                    mClientDetailsSC = FillClient(vReader);
                });
            }
            retResult = BLLCompressor.Serialize(ref mClientDetailsSC);


            return retResult;
        }
        /// <summary>
        /// To View UCC BD
        /// </summary>
        public static ServiceResponse GetUCCList(int vFirmNumber, UCCPARAMSC vUCCPARAMSC, UserSC vUserSC)
        {
            // Serves six lookup kinds chosen by the COPTION string. Each kind has its own
            // SearchType, result type and mapper, and each result list is declared here so that
            // the matching branch in the callback can fill and serialize it.
            ServiceResponse mResult = null;
            List<UCCCMID> mUCCCMID = null;
            List<UCCCEXCH> mUCCCEXCH = null;
            List<UCCCONSENT> mUCCCONSENT = null;
            List<UCCSEGMENT> mUUCCSEGMENT = null;
            List<UCCTMID> mUCCTMID = null;
            List<UCCCCCID> mUCCCCCID = null;
            // If COPTION matches none of the strings below, this default HelpListParamSC is what
            // reaches GetHelpList, and none of the callback branches assigns mResult.
            HelpListParamSC sHelpListParamSC = new HelpListParamSC();
            // ICSLQUERY gets CCHKDATA only when CCALLFROM names the field this option checks;
            // otherwise it is an empty string. Example: COPTION "UCCCMID", CCALLFROM "CCMID",
            // NEXCHANGEDID 5, CCHKDATA "X" gives HelpString "5" and ICSLQUERY "X", while CCALLFROM
            // "CTMID" would leave ICSLQUERY "".
            if (vUCCPARAMSC.COPTION == "UCCCMID") sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, SearchOption = SearchType.GetUCCCMID_Data, HelpString = vUCCPARAMSC.NEXCHANGEDID.ToString(), ICSLQUERY = vUCCPARAMSC.CCALLFROM == "CCMID" ? vUCCPARAMSC.CCHKDATA.ToString() : "" };
            if (vUCCPARAMSC.COPTION == "UCCEXCH") sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, SearchOption = SearchType.GetUCCEXCH_Data, ICSLQUERY = vUCCPARAMSC.CCALLFROM == "NEXCHANGEDID" ? vUCCPARAMSC.CCHKDATA.ToString() : "" };
            if (vUCCPARAMSC.COPTION == "UCCCONSENT") sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, SearchOption = SearchType.GetUCCCONSENT_Data, ICSLQUERY = vUCCPARAMSC.CCALLFROM == "NCONSENTFLAG" ? vUCCPARAMSC.CCHKDATA.ToString() : "" };
            // "UCCSEGMENT" and "UCCPLSEGMENT" share this branch and the same mapper; only the
            // SearchType differs between them.
            if (vUCCPARAMSC.COPTION == "UCCSEGMENT" || vUCCPARAMSC.COPTION == "UCCPLSEGMENT") sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, SearchOption = vUCCPARAMSC.COPTION == "UCCSEGMENT" ? SearchType.GetUCCSEGMENT_Data : SearchType.GetUCCPLSEGMENT_Data, ICSLQUERY = vUCCPARAMSC.CCALLFROM == "CSEGMENTCODE" ? vUCCPARAMSC.CCHKDATA.ToString() : "" };
            if (vUCCPARAMSC.COPTION == "UCCTMID") sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, SearchOption = SearchType.GetUCCTMID_Data, HelpString = vUCCPARAMSC.NEXCHANGEDID.ToString(), ICSLQUERY = vUCCPARAMSC.CCALLFROM == "CTMID" ? vUCCPARAMSC.CCHKDATA.ToString() : "" };
            if (vUCCPARAMSC.COPTION == "UCCCCID") sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, SearchOption = SearchType.GetUCCCCID, HelpString = vUCCPARAMSC.NEXCHANGEDID.ToString(), ICSLQUERY = vUCCPARAMSC.CCALLFROM == "NCCID" ? vUCCPARAMSC.CCHKDATA.ToString() : "" };
            // Unlike most methods here, serialization happens inside the callback, so mResult is
            // only set if the callback runs and COPTION matches one of the branches.
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                if (vUCCPARAMSC.COPTION == "UCCCMID")
                {
                    mUCCCMID = FillUCCCMID(vReader);
                    mResult = BLLCompressor.Serialize(ref mUCCCMID);
                }
                if (vUCCPARAMSC.COPTION == "UCCEXCH")
                {
                    mUCCCEXCH = FillUCCEXCH(vReader);
                    mResult = BLLCompressor.Serialize(ref mUCCCEXCH);
                }
                if (vUCCPARAMSC.COPTION == "UCCCONSENT")
                {
                    mUCCCONSENT = FillUCCCONSENT(vReader);
                    mResult = BLLCompressor.Serialize(ref mUCCCONSENT);
                }
                if (vUCCPARAMSC.COPTION == "UCCSEGMENT" || vUCCPARAMSC.COPTION == "UCCPLSEGMENT")
                {
                    mUUCCSEGMENT = FillUCCSEGMENT(vReader);
                    mResult = BLLCompressor.Serialize(ref mUUCCSEGMENT);
                }
                if (vUCCPARAMSC.COPTION == "UCCTMID")
                {
                    mUCCTMID = FillUCCTMID(vReader);
                    mResult = BLLCompressor.Serialize(ref mUCCTMID);
                }
                if (vUCCPARAMSC.COPTION == "UCCCCID")
                {
                    mUCCCCCID = FillUCCCCID(vReader);
                    mResult = BLLCompressor.Serialize(ref mUCCCCCID);
                }
            });
            // Null when COPTION was unrecognised or the callback did not run. When the option
            // matched but there were no rows, the mapper's null list was still passed to
            // Serialize.
            return mResult;
        }
        /// <summary>
        /// The caller chooses the SearchType, and the exchange ID travels in ICSLQUERY next to the
        /// BOID in HelpString; rows are read as early pay-in account and name.
        /// </summary>
        public static ServiceResponse GetOtherClientList(int vFirmNumber, string vBOID, string vExchangeID, UserSC vUserSC, SearchType vSearchOption)
        {
            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, HelpString = vBOID, SearchOption = vSearchOption, ICSLQUERY = vExchangeID };
            List<EarlyPayInClientsSC> mEarlyPayInClientsSC = null;
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mEarlyPayInClientsSC = FillEarlyPayInClientsSC(vReader);
            });

            retResult = BLLCompressor.Serialize(ref mEarlyPayInClientsSC);

            return retResult;
        }
        /// <summary>
        /// Client lookup for cash-at-bank work, mapped by FillAccountListSC, which projects rows in
        /// parallel.
        /// </summary>
        public static ServiceResponse GetClientListForCashBank(int vFirmNumber, string vBOID, UserSC vUserSC)
        {
            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, HelpString = vBOID, SearchOption = SearchType.GetMasterDetailsForCashatbank };
            List<AccountListSC> mAccountList = null;
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mAccountList = FillAccountListSC(vReader);
            });


            retResult = BLLCompressor.Serialize(ref mAccountList);


            return retResult;
        }
        /// <summary>
        /// No HelpString is set, so the PAN list is requested for the whole firm rather than one
        /// client.
        /// </summary>
        public static ServiceResponse GetPanCardList(int vFirmNumber, UserSC vUserSC)
        {
            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, SearchOption = SearchType.GetPanCardDetails };
            List<ClientPanCardSC> mClientPanCardSC = null;
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mClientPanCardSC = FillClientPanCardSC(vReader);
            });

            retResult = BLLCompressor.Serialize(ref mClientPanCardSC);

            return retResult;
        }
        /// <summary>
        /// The group code is the search text; FillGroupCodeSC reads spaced headers such as "Group
        /// Code" and "Group Name".
        /// </summary>
        public static ServiceResponse GetBoGroupList(int vFirmNumber, string vGroupCode, UserSC vUserSC)
        {
            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, HelpString = vGroupCode, SearchOption = SearchType.GetBOGroupDetails };
            List<GroupCodeSC> mGroupCodeSC = null;
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mGroupCodeSC = FillGroupCodeSC(vReader);
            });


            retResult = BLLCompressor.Serialize(ref mGroupCodeSC);


            return retResult;
        }
        /// <summary>
        /// The country code is the search text; rows map to code, name and ISD code.
        /// </summary>
        public static ServiceResponse GetCountryList(int vFirmNumber, string vCountryCode, UserSC vUserSC)
        {
            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, HelpString = vCountryCode, SearchOption = SearchType.GetCountryMasterDetails };
            List<CountrySC> mCountrySC = null;
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mCountrySC = FillCountrySC(vReader);
            });


            retResult = BLLCompressor.Serialize(ref mCountrySC);


            return retResult;
        }
        /// <summary>
        /// FirmNumber is fixed at 0 here, so the pin-code lookup is not scoped by the caller's
        /// firm.
        /// </summary>
        public static ServiceResponse GetPinCodelist(string vPincode, UserSC vUserSC)
        {
            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = 0, HelpString = vPincode, SearchOption = SearchType.GET_PINCODE_MASTER_HELP };
            // This empty list is replaced by FillPinCode's result, which is null when nothing
            // matches the pin code.
            List<PinCodeSC> mPinCodeSC = new List<PinCodeSC>();
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mPinCodeSC = FillPinCode(vReader);
            });


            retResult = BLLCompressor.Serialize(ref mPinCodeSC);


            return retResult;
        }
        /// <summary>
        /// Takes a fully built HelpListParamSC from the caller and serializes the mapped rows;
        /// GetAllSearchIssueDetails runs the same query and mapping but returns the list directly.
        /// </summary>
        public static ServiceResponse GetSearchIssueDetails(HelpListParamSC vHelpListParamSC, UserSC vUserSC)
        {
            ServiceResponse retResult = null;
            List<SearchIssueInstructionBookSC> mSearchIssueInstructionBookSC = null;
            DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mSearchIssueInstructionBookSC = FillSearchIssueDetails(vReader);
            });

            retResult = BLLCompressor.Serialize(ref mSearchIssueInstructionBookSC);

            return retResult;
        }
        /// <summary>
        /// Same query and mapper as GetSearchIssueDetails, returned unserialized; callers receive
        /// null when there are no rows.
        /// </summary>
        public static List<SearchIssueInstructionBookSC> GetAllSearchIssueDetails(HelpListParamSC vHelpListParamSC, UserSC vUserSC)
        {
            List<SearchIssueInstructionBookSC> mSearchIssueInstructionBookSC = null;
            DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mSearchIssueInstructionBookSC = FillSearchIssueDetails(vReader);
            });

            return mSearchIssueInstructionBookSC;
        }
        /// <summary>
        /// The second column name, "Courier ", is passed exactly as written, including its trailing
        /// space, and has to match the query's column header.
        /// </summary>
        public static ServiceResponse GetCourierDetails(int vFirmNumber, string vCourierCode, UserSC vUserSC)
        {
            ServiceResponse retResult = null;

            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, HelpString = vCourierCode, SearchOption = SearchType.GetCourierDetails };
            ComboBoxSource mCourierDetailsSC = null;
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mCourierDetailsSC = BLLHelper.FillComboBoxSource(vReader, "Courier Name", "Courier ");
            });

            retResult = BLLCompressor.Serialize(ref mCourierDetailsSC);

            return retResult;
        }
        /// <summary>
        /// Firm-wide lock-in code list for a combo box; no search text is sent.
        /// </summary>
        public static ServiceResponse GetLockinCode(int vFirmNumber, UserSC vUserSC)
        {
            ServiceResponse retResult = null;

            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, SearchOption = SearchType.GetLockInDetails };
            ComboBoxSource mLockInDetailsSC = null;
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mLockInDetailsSC = BLLHelper.FillComboBoxSource(vReader, "Lock In Reason", "Lock In Code");
            });

            retResult = BLLCompressor.Serialize(ref mLockInDetailsSC);

            return retResult;
        }
        /// <summary>
        /// Unlike the spaced headers used by other combo lookups, this one passes lowercase
        /// database column names to FillComboBoxSource.
        /// </summary>
        public static ServiceResponse GetRejectionDetails(int vFirmNumber, UserSC vUserSC)
        {
            ServiceResponse retResult = null;

            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, SearchOption = SearchType.GetRejectionDetails };
            ComboBoxSource mRejectionDetailsSC = null;
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mRejectionDetailsSC = BLLHelper.FillComboBoxSource(vReader, "crejectiondesc", "nrejectioncode");
            });

            retResult = BLLCompressor.Serialize(ref mRejectionDetailsSC);

            return retResult;
        }
        /// <summary>
        /// Thin pass-through to the DAL; the optional help string is forwarded unchanged, null by
        /// default, and the initial empty string is always replaced by the DAL's return value.
        /// </summary>
        public static string GetClientName(int vFirmNumber, string vClientBOID, UserSC vUserSC, String vHelpstring = null)
        {
            string retVal = string.Empty;
            retVal = DALBussinessHelper.GetClientName(vFirmNumber, vClientBOID, vUserSC, vHelpstring);
            return retVal;
        }
        /// <summary>
        /// Thin pass-through returning the DP name for a numeric DP ID.
        /// </summary>
        public static string GetDPName(Int32 vDPID, UserSC vUserSC)
        {
            string retVal = string.Empty;
            retVal = DALBussinessHelper.GetDPName(vDPID, vUserSC);
            return retVal;
        }
        /// <summary>
        /// vQuery is forwarded as ICSLQUERY next to the book number; rows map to book number and
        /// slip range via FillBookNoSC.
        /// </summary>
        public static ServiceResponse GetSlipBookNoList(int vFirmNumber, string vSlipBookNo, string vQuery, UserSC vUserSC)
        {
            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, HelpString = vSlipBookNo, SearchOption = SearchType.GetSlipBookNoDetails, ICSLQUERY = vQuery };
            List<BookNoSC> mBookNoSC = null;
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mBookNoSC = FillBookNoSC(vReader);
            });


            retResult = BLLCompressor.Serialize(ref mBookNoSC);


            return retResult;
        }
        /// <summary>
        /// Reads three result sets from one DAL call and returns them together as three combo
        /// sources in one container.
        /// </summary>
        public static ServiceResponse GetBankDetails(UserSC vUserSC)
        {
            ServiceResponse retResult = null;
            ComboBoxSource mBankSelectionCombo = null;
            ComboBoxSource mBankNameCombo = null;
            ComboBoxSource mFileTypeCombo = null;
            ListContainer vListContainer = new ListContainer();
            DALBussinessHelper.GetBankDetails(vUserSC, delegate(DbDataReader vReader)
            {
                // The reader starts on the first result set; each NextResult call moves to the
                // next one, so the order of these three fills must match the order in which the
                // query returns its sets.
                mBankSelectionCombo = BLLHelper.FillComboBoxSource(vReader, "CBANK1", "CBANK2");
                vReader.NextResult();
                mBankNameCombo = BLLHelper.FillComboBoxSource(vReader, "C2", "C1");
                vReader.NextResult();
                mFileTypeCombo = BLLHelper.FillComboBoxSource(vReader, "CFILETYPE1", "CFILETYPE2");
            });

            // The container keeps the order bank selection, bank name, file type, and callers rely
            // on that position to tell the three apart. An entry stays null if its fill never ran.
            vListContainer.AddCollection(new object[] { mBankSelectionCombo, mBankNameCombo, mFileTypeCombo });
            retResult = BLLCompressor.Serialize(ref vListContainer);


            return retResult;
        }
        /// <summary>
        /// Like GetClientList but with the unfreeze SearchType. With ConvertBOID false it still
        /// goes through GetHelpList using GetFinancialMasterDetails and FillClient, rather than the
        /// financial-statement table that GetClientList uses.
        /// </summary>
        public static ServiceResponse GetUnFreezeClientList(int vFirmNumber, string vBOID, UserSC vUserSC, bool ConvertBOID = true)
        {
            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, HelpString = vBOID, SearchOption = ConvertBOID == true ? SearchType.UnFreezeClient_GetMasterDetails : SearchType.GetFinancialMasterDetails };
            List<ClientDetailsSC> mClientDetailsSC = null;
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mClientDetailsSC = FillClient(vReader);
            });

            retResult = BLLCompressor.Serialize(ref mClientDetailsSC);

            return retResult;
        }
        /// <summary>
        /// ISIN-unfreeze client lookup; differs from GetUnFreezeClientList in its SearchType and in
        /// using FillUnFreezeISINClient, which takes the reference number from the freeze column.
        /// </summary>
        public static ServiceResponse GetUnFreezeISINClientList(int vFirmNumber, string vBOID, UserSC vUserSC, bool ConvertBOID = true)
        {
            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, HelpString = vBOID, SearchOption = ConvertBOID == true ? SearchType.UnFreezeISINClient_GetMasterDetails : SearchType.GetFinancialMasterDetails };
            List<ClientDetailsSC> mClientDetailsSC = null;
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mClientDetailsSC = FillUnFreezeISINClient(vReader);
            });

            retResult = BLLCompressor.Serialize(ref mClientDetailsSC);

            return retResult;
        }
        /// <summary>
        /// Wraps the charge-code combo in a ListContainer instead of serializing the combo
        /// directly.
        /// </summary>
        public static ServiceResponse GetCDSLChargeCode(Int32 vFIRMNUMBER, UserSC vUserSC)
        {
            ServiceResponse retResult = null;
            ComboBoxSource mCDSLChargeCode = null;
            ListContainer vListContainer = new ListContainer();
            DALBussinessHelper.GetCDSLChargeCode(vFIRMNUMBER, vUserSC, delegate(DbDataReader vReader)
            {
                // The same column, CFEESMAINCODE, is given for both column arguments of
                // FillComboBoxSource.
                mCDSLChargeCode = BLLHelper.FillComboBoxSource(vReader, "CFEESMAINCODE", "CFEESMAINCODE");
            });
            vListContainer.Add(mCDSLChargeCode);
            retResult = BLLCompressor.Serialize(ref vListContainer);

            return retResult;
        }
        /// <summary>
        /// Returns the combo source itself, not a ServiceResponse; it stays null if the callback
        /// never assigns it.
        /// </summary>
        public static ComboBoxSource GetChangeNameReasonList(int vFirmnumber, string vReasonCode, UserSC vUserSC)
        {
            ComboBoxSource mResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmnumber, HelpString = vReasonCode, SearchOption = SearchType.GetReasonCodes };
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mResult = BLLHelper.FillComboBoxSource(vReader, "CDESCRIPTION", "CREASONCODE");
            });

            return mResult;
        }
        /// <summary>
        /// Same shape as GetChangeNameReasonList, with exemption codes and descriptions in place of
        /// reason codes.
        /// </summary>
        public static ComboBoxSource GetPanExemptionList(int vFirmnumber, string vExemptionCode, UserSC vUserSC)
        {
            ComboBoxSource mResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmnumber, HelpString = vExemptionCode, SearchOption = SearchType.GetExemptionCodes };
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mResult = BLLHelper.FillComboBoxSource(vReader, "cexemptiondescription", "cexemptioncode");
            });

            return mResult;
        }
        /// <summary>
        /// Returns the bytes of a file from the Documents folder under the application base
        /// directory, wrapped in a ListContainer. The container is empty when the name does not
        /// resolve to an existing file inside that folder.
        /// </summary>
        public static ServiceResponse GetFileBytes(String vFileName, UserSC vUserSC)
        {
            ServiceResponse retResult = null;
            String vFilePath = AppDomain.CurrentDomain.BaseDirectory;
            ListContainer vListContainer = new ListContainer();
            byte[] vFileInByteArray = null;
            // GetFullPath resolves the folder to an absolute path with a trailing separator, so
            // the prefix test below compares against a complete directory path.
            String vDocPath = Path.GetFullPath(vFilePath + "Documents\\");
            // GetFullPath also collapses "." and ".." segments in the caller's file name before
            // the prefix test.
            String vFullPath = Path.GetFullPath(vDocPath + vFileName);
            // Bytes are read only if the resolved path still begins with the Documents path (case
            // ignored) and the file exists. Example: "..\\app.config" resolves to the base
            // directory itself, fails the prefix test, and the container is serialized empty.
            if (vFullPath.StartsWith(vDocPath, StringComparison.OrdinalIgnoreCase) && File.Exists(vFullPath))
            {
                vFileInByteArray = ConvertFileToByteArr(vFullPath);
                vListContainer.Add(vFileInByteArray);
            }
            retResult = BLLCompressor.Serialize(ref vListContainer);
            return retResult;
        }
        /// <summary>
        /// Reads a whole file into a new byte array. The file is opened read-only with
        /// FileShare.Read, so other readers may keep it open at the same time.
        /// </summary>
        private static byte[] ConvertFileToByteArr(string path)
        {
            Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            // The buffer is sized to the file length so one Read can usually fetch the whole file,
            // but the loop below does not depend on that.
            byte[] b = new byte[stream.Length];
            using (var ms = new MemoryStream())
            {
                int count;
                // Read may return fewer bytes than requested, so reading repeats until it returns
                // 0. Example: a 10-byte file returns 10 on the first call and 0 on the second, and
                // the loop copies the 10 bytes.
                while ((count = stream.Read(b, 0, b.Length)) > 0)
                {
                    ms.Write(b, 0, count);
                }
                // ToArray copies only the bytes written to the memory stream, so the result is
                // exactly as long as the data read, not the buffer.
                b = ms.ToArray();
                ms.Close();
                stream.Close();
                return b;
            }
        }
        /// <summary>
        /// The caller chooses the SearchType. The mapped charge list, null when there are no rows,
        /// becomes the container's single entry.
        /// </summary>
        public static ServiceResponse GetFeesCodeDetails(int vFirmnumber, SearchType vSearchType, UserSC vUserSC)
        {
            List<BSDAChargesSC> mBSDAChargesSC = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmnumber, SearchOption = vSearchType };
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mBSDAChargesSC = FillBSDAChargesSC(vReader);
            });
            ListContainer vListContainer = new ListContainer();
            vListContainer.Add(mBSDAChargesSC);
            return BLLCompressor.Serialize(ref vListContainer);
        }
        /// <summary>
        /// The user's financial year is sent as ICSLQUERY. Each operator row fills both code and
        /// name from the same "User" column.
        /// </summary>
        public static ServiceResponse GetOperatorDetails(Int32 vFirmNumber, UserSC vUserSC)
        {
            ServiceResponse retResult = null;
            HelpListParamSC sHelpListParamSC = new HelpListParamSC() { FirmNumber = vFirmNumber, SearchOption = SearchType.GetOperatorDetails, ICSLQUERY = vUserSC.CFINANCIALYEAR };
            List<BranchOperatorSC> mListOperatorSC = new List<BranchOperatorSC>();
            DALBussinessHelper.GetHelpList(sHelpListParamSC, vUserSC, delegate(DbDataReader vReader)
            {
                mListOperatorSC = FillOperatorDetails(vReader);
            });

            // Null covers the no-rows case of FillOperatorDetails, and Count == 0 covers the empty
            // list set before the query; either one triggers the "No Operator Found" message.
            if (mListOperatorSC == null || mListOperatorSC.Count == 0)
            {
                DALException.SendMessage("No Operator Found");
            }
            // Reached only if DALException.SendMessage returns, in which case the null or empty
            // list is serialized.
            retResult = BLLCompressor.Serialize(ref mListOperatorSC);
            return retResult;
        }
        /// <summary>
        /// Returns null both when the DAL gives no table and when the table has no rows, because
        /// FillGetAutoImportInstructions is only called for a non-empty table.
        /// </summary>
        public static List<AutoLDImportInstructionsSC> GetAutoImportInstructions(UserSC vUserSC)
        {
            DataTable vAutoImportDataTable = DALBussinessHelper.GetAutoImportInstructions(vUserSC);
            List<AutoLDImportInstructionsSC> vAutoLDImportInstructionsSC = null;
            // The table is checked here because FillGetAutoImportInstructions does no empty check
            // of its own and would return an empty list instead of null.
            if (vAutoImportDataTable != null && vAutoImportDataTable.Rows.Count > 0)
            {
                vAutoLDImportInstructionsSC = FillGetAutoImportInstructions(vAutoImportDataTable);
            }
            return vAutoLDImportInstructionsSC;
        }
        /// <summary>
        /// Pass-through to the DAL check for an import file name within a firm; the result is
        /// returned unchanged.
        /// </summary>
        public static bool CheckImportFileName(Int32 vFirmNumber, String vFileName, UserSC vUserSC)
        {
            return DALBussinessHelper.CheckImportFileName(vFirmNumber, vFileName, vUserSC);
        }
        #region Fill Methods
        /// <summary>
        /// Maps each pin-code row, including both the pin-based and the CDSL/BO state names and
        /// codes, into PinCodeSC.
        /// </summary>
        private static List<PinCodeSC> FillPinCode(DbDataReader vDbDataReader)
        {
            List<PinCodeSC> msc = null;
            // A reader with no rows yields null, not an empty list; every reader-based mapper in
            // this region follows that rule, and the public methods pass the null on.
            if (vDbDataReader.HasRows == false) return null;
            else msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new PinCodeSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                CPINCODE = ReaderHelper.GetString(dr, "cpincode"),
                CDISTRICTNAME = ReaderHelper.GetString(dr, "cdistrictname"),
                CSTATENAMEINPIN = ReaderHelper.GetString(dr, "CSTATENAMEINPIN"),
                CSTATENAMEINCDSL = ReaderHelper.GetString(dr, "CSTATENAMEINCDSL"),
                CSTATECODEINCDSL = ReaderHelper.GetString(dr, "CSTATECODEINCDSL"),
                CSTATENAMEINBO = ReaderHelper.GetString(dr, "CSTATENAMEINBO"),
                CSTATECODEINBO = ReaderHelper.GetString(dr, "CSTATECODEINBO"),
                NDCSEQNOINPIN = ReaderHelper.GetInt32(dr, "NDCSEQNOINPIN")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Public so other code can map search-issue rows. Every field is read with a TryGet helper
        /// against the column list, so one mapper serves queries that return different column sets.
        /// </summary>
        public static List<SearchIssueInstructionBookSC> FillSearchIssueDetails(DbDataReader vDbDataReader)
        {
            List<SearchIssueInstructionBookSC> msc = null;
            if (vDbDataReader.HasRows == false) return null;
            // The column names are read once from the reader, before the rows are enumerated, and
            // reused for every row.
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // CMASTERPOAID and CCLIENTBOID are both read from the CCLIENTBOID column, and CPOANAME
            // and CCLIENTNAME both from CCLIENTNAME.
            msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SearchIssueInstructionBookSC()
            {
                CBRANCHCODE = ReaderHelper.TryGetString(dr, "CBRANCHCODE",mColumns),
                CBRANCHNAME = ReaderHelper.TryGetString(dr, "CBRANCHNAME",mColumns),
                CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME",mColumns),
                CMASTERPOAID = ReaderHelper.TryGetString(dr, "CCLIENTBOID",mColumns),
                CPOANAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME",mColumns),
                CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", mColumns),
                NSTARTCHQ = ReaderHelper.TryGetInt64(dr, "NSTARTCHQ", mColumns),
                NENDCHQ = ReaderHelper.TryGetInt64(dr, "NENDCHQ", mColumns),
                NTOTALCHQ = ReaderHelper.TryGetInt32(dr, "NTOTALCHQ", mColumns),
                CDPSTATUSDESCRIPTION = ReaderHelper.TryGetString(dr, "CDPSTATUSDESCRIPTION", mColumns),
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                CLDCLIENTCODE = ReaderHelper.TryGetString(dr, "CLDCLIENTCODE", mColumns),
                CRESTRICTDISISSUE = ReaderHelper.TryGetString(dr, "CRESTRICTDISISSUE", mColumns)
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Reads columns by their display headers "FirmNumber", "Group Code" and "Group Name", so
        /// the query's aliases have to stay in step with these strings.
        /// </summary>
        private static List<GroupCodeSC> FillGroupCodeSC(DbDataReader vDbDataReader)
        {
            List<GroupCodeSC> msc = null;
            if (vDbDataReader.HasRows == false) return null;
            else msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new GroupCodeSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "FirmNumber"),
                CGROUPCODE = ReaderHelper.GetString(dr, "Group Code"),
                CGROUPNAME = ReaderHelper.GetString(dr, "Group Name")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// The column list is read but the fields use plain Get helpers, so each of the four named
        /// columns is read directly from every row.
        /// </summary>
        private static List<CountrySC> FillCountrySC(DbDataReader vDbDataReader)
        {
            List<CountrySC> msc = null;
            if (vDbDataReader.HasRows == false) return null;
            else
            {
                var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
                msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CountrySC
                {
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                    CCOUNTRYCODE = ReaderHelper.GetString(dr, "ccountrycode"),
                    CCOUNTRYNAME = ReaderHelper.GetString(dr, "ccountryname"),
                    NISDCODE = ReaderHelper.GetInt32(dr, "NISDCODE")
                }).ToList();
                return msc;
            }
        }
        /// <summary>
        /// Maps clearing-member ID and name for the "UCCCMID" option of GetUCCList.
        /// </summary>
        public static List<UCCCMID> FillUCCCMID(DbDataReader vDbDataReader)
        {
            List<UCCCMID> msc = null;
            if (vDbDataReader.HasRows == false) return null;
            else msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UCCCMID
            {
                CCMID = ReaderHelper.GetString(dr, "ccmid"),
                CCMNAME = ReaderHelper.GetString(dr, "ccmname")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Maps exchange short code and a 16-bit exchange ID for the "UCCEXCH" option.
        /// </summary>
        public static List<UCCCEXCH> FillUCCEXCH(DbDataReader vDbDataReader)
        {
            List<UCCCEXCH> msc = null;
            if (vDbDataReader.HasRows == false) return null;
            else msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UCCCEXCH
            {
                CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                NEXCHANGEID = ReaderHelper.GetInt16(dr, "NEXCHANGEID")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Maps consent description and a 16-bit consent flag for the "UCCCONSENT" option.
        /// </summary>
        public static List<UCCCONSENT> FillUCCCONSENT(DbDataReader vDbDataReader)
        {
            List<UCCCONSENT> msc = null;
            if (vDbDataReader.HasRows == false) return null;
            else msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UCCCONSENT
            {
                CCONSENTDESC = ReaderHelper.GetString(dr, "CCONSENTDESC"),
                NCONSENTFLAG = ReaderHelper.GetInt16(dr, "NCONSENTFLAG")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Serves both the "UCCSEGMENT" and "UCCPLSEGMENT" options, mapping segment code and
        /// description.
        /// </summary>
        public static List<UCCSEGMENT> FillUCCSEGMENT(DbDataReader vDbDataReader)
        {
            List<UCCSEGMENT> msc = null;
            if (vDbDataReader.HasRows == false) return null;
            else msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UCCSEGMENT
            {
                CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                CSEGMENTDESC = ReaderHelper.GetString(dr, "CSEGMENTDESC")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Maps trading-member ID with the ccmname column for the "UCCTMID" option.
        /// </summary>
        public static List<UCCTMID> FillUCCTMID(DbDataReader vDbDataReader)
        {
            List<UCCTMID> msc = null;
            if (vDbDataReader.HasRows == false) return null;
            else msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UCCTMID
            {
                CTMID = ReaderHelper.GetString(dr, "CTMID"),
                CCMNAME = ReaderHelper.GetString(dr, "ccmname")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Maps exchange ID and clearing-house ID, both read as 16-bit values, for the "UCCCCID"
        /// option.
        /// </summary>
        public static List<UCCCCCID> FillUCCCCID(DbDataReader vDbDataReader)
        {
            List<UCCCCCID> msc = null;
            if (vDbDataReader.HasRows == false) return null;
            else msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UCCCCCID
            {
                NEXCHANGEID = ReaderHelper.GetInt16(dr, "nexchangeid"),
                nclearinghouseid = ReaderHelper.GetInt16(dr, "nclearinghouseid")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Every mapped row gets CROWFLAG "A" regardless of the data, and NEXCHANGEDID is read from
        /// the column named NEXCHANGEID.
        /// </summary>
        public static List<UCCSC> FillUCCSC(DbDataReader vDbDataReader)
        {
            List<UCCSC> msc = null;
            if (vDbDataReader.HasRows == false) return null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UCCSC
            {
                CUCC = ReaderHelper.TryGetString(dr, "CUCC", mColumns),
                NEXCHANGEDID = ReaderHelper.TryGetInt32(dr, "NEXCHANGEID", mColumns),
                NCONSENTFLAG = ReaderHelper.TryGetInt32(dr, "NCONSENTFLAG", mColumns),
                CCMID = ReaderHelper.TryGetString(dr, "CCMID", mColumns),
                CTMID = ReaderHelper.TryGetString(dr, "CTMID", mColumns),
                CROWFLAG = "A"
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Uses TryGet reads against the column list; CBRANCH and CFAMILY come from the CBRANCHCODE
        /// and CFAMILYCODE columns, and DACCTOPDATE from DACCOUNTOPENINGDATE.
        /// </summary>
        public static List<ClientPanCardSC> FillClientPanCardSC(DbDataReader vDbDataReader)
        {
            List<ClientPanCardSC> msc = null;
            if (vDbDataReader.HasRows == false) return null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ClientPanCardSC
            {
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER",mColumns),
                CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME",mColumns),
                CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID",mColumns),
                CBRANCH = ReaderHelper.TryGetString(dr, "CBRANCHCODE",mColumns),
                CFAMILY = ReaderHelper.TryGetString(dr, "CFAMILYCODE",mColumns),
                DACCTOPDATE = ReaderHelper.TryGetDateTime(dr, "DACCOUNTOPENINGDATE",mColumns),
                CPANNUMBER = ReaderHelper.TryGetString(dr, "CPANNUMBER",mColumns)
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Shared by GetClientList and both unfreeze-client lookups. Every field is a TryGet read,
        /// so result sets lacking some columns are mapped by the same code; CINTERNALREFERENCENO
        /// comes from CDPINTERNALREFERENCENO and the holder names from the first-name columns.
        /// </summary>
        public static List<ClientDetailsSC> FillClient(DbDataReader vDbDataReader)
        {
            List<ClientDetailsSC> msc = null;
            if (vDbDataReader.HasRows == false) return null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ClientDetailsSC
            {
                CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID",mColumns),
                CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME",mColumns),
                CBRANCHCODE = ReaderHelper.TryGetString(dr, "CBRANCHCODE",mColumns),
                CFAMILYCODE = ReaderHelper.TryGetString(dr, "CFAMILYCODE",mColumns),
                CDPSTATUSDESCRIPTION = ReaderHelper.TryGetString(dr, "CDPSTATUSDESCRIPTION",mColumns),
                CINTERNALREFERENCENO = ReaderHelper.TryGetString(dr, "CDPINTERNALREFERENCENO",mColumns),
                CBRANCHNAME = ReaderHelper.TryGetString(dr, "CBRANCHNAME",mColumns),
                DACCOUNTOPENINGDATE = ReaderHelper.TryGetDateTime(dr, "DACCOUNTOPENINGDATE",mColumns),
                CFAMILYNAME = ReaderHelper.TryGetString(dr, "CFAMILYNAME",mColumns),
                CSECONDHOLDER = ReaderHelper.TryGetString(dr, "CSHFIRSTNAME",mColumns),
                CTHIRDHOLDER = ReaderHelper.TryGetString(dr, "CTHFIRSTNAME",mColumns),
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER",mColumns),
                CMAKER = ReaderHelper.TryGetString(dr, "CMAKER",mColumns),
                CITPANNUMBER = ReaderHelper.TryGetString(dr, "CITPANNUMBER",mColumns),
                CLDCLIENTCODE = ReaderHelper.TryGetString(dr, "CLDCLIENTCODE",mColumns),
                CBACKOFFICEFREEZ = ReaderHelper.TryGetString(dr, "CBACKOFFICEFREEZ",mColumns),
                CBACKOFFREEZREASON = ReaderHelper.TryGetString(dr, "CBACKOFFREEZREASON",mColumns),
                CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER",mColumns),
                CFEESCODE=ReaderHelper.TryGetString(dr,"CFEESCODE",mColumns)
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Same fields as FillClient except that CINTERNALREFERENCENO comes from CFREEZEINTREFNO
        /// and CCHECKER and CFEESCODE are not mapped.
        /// </summary>
        public static List<ClientDetailsSC> FillUnFreezeISINClient(DbDataReader vDbDataReader)
        {
            List<ClientDetailsSC> msc = null;
            if (vDbDataReader.HasRows == false) return null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ClientDetailsSC
            {
                CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID",mColumns),
                CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME",mColumns),
                CBRANCHCODE = ReaderHelper.TryGetString(dr, "CBRANCHCODE",mColumns),
                CFAMILYCODE = ReaderHelper.TryGetString(dr, "CFAMILYCODE",mColumns),
                CDPSTATUSDESCRIPTION = ReaderHelper.TryGetString(dr, "CDPSTATUSDESCRIPTION",mColumns),
                CINTERNALREFERENCENO = ReaderHelper.TryGetString(dr, "CFREEZEINTREFNO",mColumns),
                CBRANCHNAME = ReaderHelper.TryGetString(dr, "CBRANCHNAME",mColumns),
                DACCOUNTOPENINGDATE = ReaderHelper.TryGetDateTime(dr, "DACCOUNTOPENINGDATE",mColumns),
                CFAMILYNAME = ReaderHelper.TryGetString(dr, "CFAMILYNAME",mColumns),
                CSECONDHOLDER = ReaderHelper.TryGetString(dr, "CSHFIRSTNAME",mColumns),
                CTHIRDHOLDER = ReaderHelper.TryGetString(dr, "CTHFIRSTNAME",mColumns),
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER",mColumns),
                CMAKER = ReaderHelper.TryGetString(dr, "CMAKER",mColumns),
                CITPANNUMBER = ReaderHelper.TryGetString(dr, "CITPANNUMBER",mColumns),
                CLDCLIENTCODE = ReaderHelper.TryGetString(dr, "CLDCLIENTCODE",mColumns),
                CBACKOFFICEFREEZ = ReaderHelper.TryGetString(dr, "CBACKOFFICEFREEZ",mColumns),
                CBACKOFFREEZREASON = ReaderHelper.TryGetString(dr, "CBACKOFFREEZREASON",mColumns)
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Maps the early pay-in account into CEARLYPAYINBOID and the ccmname column into
        /// CEARLYPAYINNAME.
        /// </summary>
        private static List<EarlyPayInClientsSC> FillEarlyPayInClientsSC(DbDataReader vDbDataReader)
        {
            if (vDbDataReader.HasRows == false) return null;
            List<EarlyPayInClientsSC> msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new EarlyPayInClientsSC
            {
                CEARLYPAYINBOID = ReaderHelper.GetString(dr, "CEARLYPAYINACCOUNT"),
                CEARLYPAYINNAME = ReaderHelper.GetString(dr, "CCMNAME")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// CFEESCODE is read from cfeesmaincode and CFEESDESC from cfeesdescription, while CAMCCAL
        /// is read from a separate column named CFEESDESC; the firm number is read as 16-bit.
        /// </summary>
        private static List<BSDAChargesSC> FillBSDAChargesSC(DbDataReader vDbDataReader)
        {
            if (vDbDataReader.HasRows == false) return null;
            List<BSDAChargesSC> msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BSDAChargesSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt16(dr, "nfirmnumber"),
                CFEESCODE = ReaderHelper.GetString(dr, "cfeesmaincode"),
                CFEESDESC = ReaderHelper.GetString(dr, "cfeesdescription"),
                CAMCCAL = ReaderHelper.GetString(dr, "CFEESDESC")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// AsParallel projects the rows with PLINQ without AsOrdered, so the resulting list is not
        /// guaranteed to keep the reader's row order.
        /// </summary>
        private static List<AccountListSC> FillAccountListSC(DbDataReader vDbDataReader)
        {
            List<AccountListSC> msc = null;
            if (vDbDataReader.HasRows == false) return null;
            else msc = vDbDataReader.Cast<DbDataRecord>().AsParallel().Select(dr => new AccountListSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME"),
                CDIVIDENDBANKCODE = ReaderHelper.GetString(dr, "CDIVIDENDBANKCODE"),
                CDIVIDENDBANKACNO = ReaderHelper.GetString(dr, "CDIVIDENDBANKACNO"),
                CDPACCOUNT = ReaderHelper.GetString(dr, "CDPACCOUNT"),
                CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                CLIENTSTATUS = ReaderHelper.GetString(dr, "cclientstatus")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Maps rows of a DataTable, not a reader, and returns null for a table with zero rows.
        /// Only BOID, name, branch code, family code and group code are filled.
        /// </summary>
        private static List<ClientDetailsSC> FillFinancialClient(DataTable vDataTable)
        {
            List<ClientDetailsSC> msc = null;
            if (vDataTable.Rows.Count == 0) return null;
            else
            {
                string[] mColumns = BLLConverter.GetColumnNames(vDataTable);
                msc = vDataTable.Rows.Cast<DataRow>().Select(dr => new ClientDetailsSC
                {
                    CCLIENTBOID = BLLConverter.GetString(dr, "cClientBoId"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "cClientName"),
                    CBRANCHCODE = BLLConverter.GetString(dr, "cBranchCode"),
                    CFAMILYCODE = BLLConverter.GetString(dr, "cFamilyCode"),
                    CGROUPCODE = BLLConverter.GetString(dr, "cgroupcode")
                }).ToList();
                return msc;
            }
        }
        /// <summary>
        /// Public DataTable mapper. NDPID and the two dates use TryGet, while the transaction, DRN
        /// and firm numbers use plain Get readers; the firm number is read as 16-bit.
        /// </summary>
        public static List<DematSCList> FillDematList(DataTable vDataTable)
        {
            List<DematSCList> msc = null;
            if (vDataTable.Rows.Count == 0) return null;
            else
            {
                msc = vDataTable.Rows.Cast<DataRow>().Select(dr => new DematSCList
                {
                    NDPID = BLLConverter.TryGetInt32(dr, "NDPID"),
                    NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                    CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                    DENTRYDATE = BLLConverter.TryGetDateTime(dr, "DENTRYDATE"),
                    DDATEOFRECEIPT = BLLConverter.TryGetDateTime(dr, "DDATEOFRECEIPT"),
                    NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                    NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER")
                }).ToList();
                return msc;
            }
        }
        /// <summary>
        /// Both operator code and name are read from the single "User" column, so the two fields
        /// hold the same value.
        /// </summary>
        private static List<BranchOperatorSC> FillOperatorDetails(DbDataReader vDataReader)
        {
            List<BranchOperatorSC> msc = null;
            if (vDataReader.HasRows == false) return null;
            else msc = vDataReader.Cast<DbDataRecord>().Select(dr => new BranchOperatorSC
            {
                coperatorcode = ReaderHelper.GetString(dr, "User"),
                coperatorname = ReaderHelper.GetString(dr, "User")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Does no empty-table check, so an empty table gives an empty list;
        /// GetAutoImportInstructions calls it only for a non-empty table.
        /// </summary>
        private static List<AutoLDImportInstructionsSC> FillGetAutoImportInstructions(DataTable vDataTable)
        {
            List<AutoLDImportInstructionsSC> msc = null;
            msc = vDataTable.Rows.Cast<DataRow>().Select(dr => new AutoLDImportInstructionsSC
            {
                CINSTRUCTIONTYPE = BLLConverter.GetString(dr, "coption"),
                CSLIPNO = BLLConverter.GetString(dr, "cslipnumbers"),
                NNOOFINSTRUCTIONS = BLLConverter.GetInt32(dr, "nnoofrecords")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Returns a single ISINDetailsSC built by ReaderHelper.Single, or null when the reader has
        /// no rows; only name, security-type description and paid-up value are set, the last read
        /// as Int32.
        /// </summary>
        private static Model.ISINDetailsSC FillISIN(DbDataReader vDbDataReader)
        {
            if (vDbDataReader.HasRows == false) return null;
            else return ReaderHelper.Single(vDbDataReader, dr =>
            {
                var msc = new ISINDetailsSC
                {
                    CISINNAME = ReaderHelper.GetString(dr, "cisinshortname"),
                    CSECURITYTYPEDESCRIPTION = ReaderHelper.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
                    NISINPAIDUPVAL = ReaderHelper.GetInt32(dr, "nisinpaidupval")
                };
                return msc;
            });
        }
        /// <summary>
        /// Maps the "Bank Code" header into the MICR code field and "Bank Name" into the bank name.
        /// </summary>
        private static List<BankMasterSC> FillBanks(DbDataReader vDbDataReader)
        {
            if (vDbDataReader.HasRows == false) return null;
            List<BankMasterSC> msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BankMasterSC
            {
                CDPBANKMICRCODE = ReaderHelper.GetString(dr, "Bank Code"),
                CDPBANKNAME = ReaderHelper.GetString(dr, "Bank Name")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Reads spaced headers such as "Start Date" and "End Date" with GetDateTime.
        /// </summary>
        private static List<SettlementSC> FillSettlementSC(DbDataReader vDbDataReader)
        {
            if (vDbDataReader.HasRows == false) return null;
            List<SettlementSC> msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SettlementSC
            {
                NFirmnumber = ReaderHelper.GetInt32(dr, "Firmnumber"),
                CSettlement = ReaderHelper.GetString(dr, "Settlement"),
                DStartDate = ReaderHelper.GetDateTime(dr, "Start Date"),
                DEndDate = ReaderHelper.GetDateTime(dr, "End Date")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Book number and both slip bounds are read as 64-bit values, and the slip number as a
        /// string.
        /// </summary>
        private static List<BookNoSC> FillBookNoSC(DbDataReader vDbDataReader)
        {
            if (vDbDataReader.HasRows == false) return null;
            List<BookNoSC> msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BookNoSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NBOOKNUMBER = ReaderHelper.GetInt64(dr, "NBOOKNUMBER"),
                NSTARTSLIPNO = ReaderHelper.GetInt64(dr, "NSTARTSLIPNO"),
                NENDSLIPNO = ReaderHelper.GetInt64(dr, "NENDSLIPNO"),
                CSLIPNO = ReaderHelper.GetString(dr, "CSLIPNO")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Reads the firm number from "FIRMNUMBER" and the DP fields from the spaced "DP Name" and
        /// "DP ID" headers.
        /// </summary>
        private static List<NSDLDetailsSC> FillNSDLDetails(DbDataReader vDbDataReader)
        {
            if (vDbDataReader.HasRows == false) return null;
            List<NSDLDetailsSC> msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new NSDLDetailsSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "FIRMNUMBER"),
                CDPNAME = ReaderHelper.GetString(dr, "DP Name"),
                CDPID = ReaderHelper.GetString(dr, "DP ID")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// The ISIN code is read from the header "ISIN " as written, including its trailing space,
        /// and the paid-up value is read as a double.
        /// </summary>
        private static List<ISINDetailsSC> FillISINDetails(DbDataReader vDbDataReader)
        {
            if (vDbDataReader.HasRows == false) return null;
            List<ISINDetailsSC> msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ISINDetailsSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "FIRMNUMBER"),
                CISINNAME = ReaderHelper.GetString(dr, "ISIN Name"),
                CISIN = ReaderHelper.GetString(dr, "ISIN "),
                CSECURITYTYPEDESCRIPTION = ReaderHelper.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
                NISINPAIDUPVAL = ReaderHelper.GetDouble(dr, "NISINPAIDUPVAL"),
                CISINSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                NSECURITYTYPE = ReaderHelper.GetInt32(dr, "NSECURITYTYPE")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// The HasRows test comes first, so an empty reader returns null before the search-type
        /// name is compared.
        /// </summary>
        private static List<ISINDetailsSC> FillISINDetails(DbDataReader vDbDataReader, string vSearchType)
        {
            if (vDbDataReader.HasRows == false) return null;
            List<ISINDetailsSC> msc = null;
            // Only the exact name "ISINDEMAT" adds CISBANNED, read without trimming; otherwise the
            // mapping is the same as the one-argument overload.
            if (vSearchType == "ISINDEMAT")
            {
                msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ISINDetailsSC
                {
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "FIRMNUMBER"),
                    CISINNAME = ReaderHelper.GetString(dr, "ISIN Name"),
                    CISIN = ReaderHelper.GetString(dr, "ISIN "),
                    CSECURITYTYPEDESCRIPTION = ReaderHelper.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
                    NISINPAIDUPVAL = ReaderHelper.GetDouble(dr, "NISINPAIDUPVAL"),
                    CISINSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                    NSECURITYTYPE = ReaderHelper.GetInt32(dr, "NSECURITYTYPE"),
                    CISBANNED = ReaderHelper.GetStringWithoutTrim(dr, "CISBANNED")
                }).ToList();
            }
            else
            {
                msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ISINDetailsSC
                {
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "FIRMNUMBER"),
                    CISINNAME = ReaderHelper.GetString(dr, "ISIN Name"),
                    CISIN = ReaderHelper.GetString(dr, "ISIN "),
                    CSECURITYTYPEDESCRIPTION = ReaderHelper.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
                    NISINPAIDUPVAL = ReaderHelper.GetDouble(dr, "NISINPAIDUPVAL"),
                    CISINSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                    NSECURITYTYPE = ReaderHelper.GetInt32(dr, "NSECURITYTYPE")
                }).ToList();
            }
            return msc;
        }
        /// <summary>
        /// Maps firm number, pledge sequence number (64-bit), pledgor BO and name from spaced
        /// headers such as "PSN Number" and "Pledger BO".
        /// </summary>
        private static List<UnPledgeHelpSC> FillmUnPledgeHelpSC(DbDataReader vDbDataReader)
        {

            if (vDbDataReader.HasRows == false) return null;
            List<UnPledgeHelpSC> msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UnPledgeHelpSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "Firm Number"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "PSN Number"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "Pledger BO"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "Pledger Name")
            }).ToList();
            return msc;
        }
        /// <summary>
        /// Reads database-style column names, not spaced headers; NPLEDGESEQUENCENO is read as
        /// Int32 here, whereas FillmUnPledgeHelpSC reads its sequence number as Int64.
        /// </summary>
        private static List<ExternalUnPledgorAcceptRejectSC> FillExternalUnPledgorAcceptRejectSC(DbDataReader vDbDataReader)
        {

            if (vDbDataReader.HasRows == false) return null;
            List<ExternalUnPledgorAcceptRejectSC> msc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ExternalUnPledgorAcceptRejectSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt32(dr, "NPLEDGESEQUENCENO"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CPLEDGORNAME = ReaderHelper.GetString(dr, "CPLEDGORNAME"),
                DDATEOFUNPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFUNPLEDGE"),
                NDPID = ReaderHelper.GetInt32(dr, "NDPID")
            }).ToList();
            return msc;
        }
        #endregion
    }
}
