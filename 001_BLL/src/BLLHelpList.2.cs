/*
 * Serves the lookup ("help list") data behind the DP screens: clients, ISINs, settlements, banks,
 * reason codes, UCC parameters, operators and similar lists. Most public methods fill a
 * HelpListParamSC with a firm number, the text typed by the user and a SearchType. They pass it to
 * DAL.DALBussinessHelper.GetHelpList along with a callback. The callback receives the DbDataReader
 * and hands it to one of the private Fill methods, which map rows onto model objects. The captured
 * list is then packed by BLLCompressor.Serialize into a ServiceResponse. A few methods return
 * plain lists or strings instead, and GetFileBytes reads a file from the application's Documents
 * folder.
 */
#region <<< USING >>>

using BelmeRa.Model;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.HelpList;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Transactions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;

#endregion <<< USING >>>

namespace BLL
{
    /// <summary>
    /// Every member shown is static and no field is declared, so each lookup keeps its result only
    /// in locals captured by its reader callback. Nothing is shared between calls.
    /// </summary>
    public sealed class BLLHelpList
    {
        #region <<< FUNCTIONS >>>

        #region <<< GET HELP LIST STARTS >>>

        /// <summary>
        /// The sequence number typed by the user becomes HelpString, and
        /// SearchType.UNPLEDGEACCEPTREJECTSEQ chooses which list the data layer runs.
        /// </summary>
        public static ServiceResponse GetUnpledgeAcceptRejectSeqDetails(int vFirmNumber, string vSequenceNo, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                HelpString = vSequenceNo,
                SearchOption = SearchType.UNPLEDGEACCEPTREJECTSEQ,
            };

            // Starts as null and is only replaced inside the callback. If the result set has no
            // rows, FillmUnPledgeHelpSC also returns null, so the serialized payload can hold null
            // rather than an empty list.
            List<UnPledgeHelpSC> mUnPledgeHelpSC = null;
            // The callback maps every row with ToList before it returns. Nothing built here keeps
            // a reference to the reader after GetHelpList finishes.
            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mUnPledgeHelpSC = FillmUnPledgeHelpSC(vReader);
            });
            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mUnPledgeHelpSC); // 16-Jan-2024
            // Callers receive the compressed ServiceResponse and must deserialize it back to
            // List<UnPledgeHelpSC>. The payload type has to stay in step with what the client
            // expects.
            return mResult;
        }

        /// <summary>
        /// Same flow as the unpledge sequence lookup, but it uses
        /// SearchType.EXTERNALUNPLEDGORACCEPTREJECT and a different row shape. That shape carries
        /// the pledgor name, the unpledge date and the DP id.
        /// </summary>
        public static ServiceResponse GetExternalUnpledgorAcceptRejectDetails(int vFirmNumber, string vSequenceNo, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                HelpString = vSequenceNo,
                SearchOption = SearchType.EXTERNALUNPLEDGORACCEPTREJECT,
            };

            List<ExternalUnPledgorAcceptRejectSC> mExternalUnPledgorAcceptRejectSC = null;
            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mExternalUnPledgorAcceptRejectSC = FillExternalUnPledgorAcceptRejectSC(vReader);
            });
            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mExternalUnPledgorAcceptRejectSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Looks up ISINs by code with the fixed SearchType.ISIN. It uses the two-column-set-free
        /// overload of FillISINDetails, so the banned flag is never filled here.
        /// </summary>
        public static ServiceResponse GetISINDetails(int vFirmNumber, string vISINCode, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                HelpString = vISINCode,
                SearchOption = SearchType.ISIN,
            };

            List<ISINDetailsSC> mlstISINDetailsSC = null;
            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mlstISINDetailsSC = FillISINDetails(vReader);
            });

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mlstISINDetailsSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// The caller picks the SearchType, and its enum name is passed on to FillISINDetails. For
        /// example, a search type whose name is "ISINDEMAT" adds the CISBANNED column to each row;
        /// any other name produces the same seven fields as GetISINDetails.
        /// </summary>
        public static ServiceResponse GetAllISINDetails(int vFirmNumber, string vISINCode, SearchType vSearchType, UserSC vUserSC)
        {
            ServiceResponse mResult = null;
            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                HelpString = vISINCode,
                SearchOption = vSearchType,
            };

            List<ISINDetailsSC> mISINDetailsSC = null;
            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                // vSearchType.ToString() gives the enum member's name, so the string comparison in
                // FillISINDetails depends on that name not being renamed.
                mISINDetailsSC = FillISINDetails(vReader, vSearchType.ToString());
            });
            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mISINDetailsSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// 173899: Compress the DataService.GetHelpList because win64 was consume memory more than 800MB (Nov_2023, 10C1_List_Comp_Win64_384MB)
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vSettlementID"></param>
        /// <param name="vUserSC"></param>
        /// <returns></returns>
        public static ServiceResponse GetSettlementDetails(int vFirmnumber, string vSettlementID, UserSC vUserSC)
        {
            ServiceResponse mResult = null;
            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmnumber,
                HelpString = vSettlementID,
                SearchOption = SearchType.SettlementId,
            };
            // The empty list made here is overwritten by the callback. When no rows come back,
            // FillSettlementSC returns null, so the serialized value is null, not this empty list.
            List<SettlementSC> mSettlementSC = new List<SettlementSC>();
            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mSettlementSC = FillSettlementSC(vReader);
            });
            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mSettlementSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Unlike most lookups here, the bank list is returned as a plain List&lt;BankMasterSC&gt;
        /// without compression. No HelpString is set, so the query is filtered only by firm number.
        /// </summary>
        public static List<BankMasterSC> GetBanks(int vFirmNumber, UserSC vUserSC)
        {
            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                SearchOption = SearchType.Banks,
            };

            List<BankMasterSC> mBankMasterSC = null;
            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mBankMasterSC = FillBanks(vReader);
            });

            // Null when the firm has no banks, because FillBanks returns null for an empty reader.
            return mBankMasterSC;
        }

        /// <summary>
        /// NSDL DP lookup. The DP id text goes into HelpString, and each row is mapped to firm
        /// number, DP name and DP id.
        /// </summary>
        public static ServiceResponse GetNSDLDPDetails(int vFirmNumber, string vNSDLDPID, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                HelpString = vNSDLDPID,
                SearchOption = SearchType.NSDLDPID,
            };

            List<NSDLDetailsSC> mNSDLDetailsSC = null;
            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mNSDLDetailsSC = FillNSDLDetails(vReader);
            });
            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mNSDLDetailsSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Uses a dedicated data-layer call rather than GetHelpList. The single ISIN record is
        /// wrapped in a ListContainer, so callers read element zero of the container instead of a
        /// list.
        /// </summary>
        public static ServiceResponse CheckAndRetrieveISIN(string vISIN, UserSC vUserSC)
        {
            ListContainer mListContainer = new ListContainer();
            ServiceResponse mResult = null;

            DAL.DALBussinessHelper.CheckAndRetrieveISIN(vISIN, vUserSC, vReader =>
            {
                // FillISIN returns null when the reader has no rows. The container can therefore
                // hold a null entry rather than being empty.
                ISINDetailsSC mISINDetailsSC = FillISIN(vReader);
                mListContainer.Add(mISINDetailsSC);
            });

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mListContainer); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Central member (CM) ids are returned as a ComboBoxSource. "CM Name" is the display
        /// column and "CMID" the value column, and both must match the aliases in the result set
        /// exactly.
        /// </summary>
        public static ServiceResponse GetCMIDDetails(int vFirmNumber, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC();
            vHelpListParamSC.FirmNumber = vFirmNumber;
            vHelpListParamSC.SearchOption = SearchType.CMID;

            ComboBoxSource mComboBoxSource = null;
            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mComboBoxSource = BLLHelper.FillComboBoxSource(vReader, "CM Name", "CMID", false);
            });
            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mComboBoxSource); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Only the external margin-pledgor search actually queries the database. For any other
        /// _SearchOption, the list stays null and a serialized null is returned.
        /// </summary>
        public static ServiceResponse GetClientListForExternalMP(SearchType _SearchOption, int vFirmNumber, string vBOID, UserSC vUserSC, Boolean ConvertBOID = true)
        {
            ServiceResponse mResult = null;

            List<ClientDetailsSC> mExternalMarginPledgorBoIDHelpSC = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                HelpString = vBOID,
                SearchOption = _SearchOption,
            };

            // The check reads SearchOption back from the parameter object, which holds the
            // caller's _SearchOption unchanged.
            if (vHelpListParamSC.SearchOption == SearchType.EXTERNALMPPLEDGORBOID)
            {
                DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
                {
                    mExternalMarginPledgorBoIDHelpSC = FillExternalMarginPledgorBoIDHelpSC(vReader);
                });
            }

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mExternalMarginPledgorBoIDHelpSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Chooses the search mode from vBOID and ConvertBOID. With a blank BOID, ConvertBOID true
        /// gives SearchType.CLIENT and false gives CONVERTEDCLIENTBOID.
        /// </summary>
        public static ServiceResponse GetClientList(int vFirmNumber, string vBOID, UserSC vUserSC, Boolean ConvertBOID = true)
        {
            ServiceResponse mResult = null;

            List<ClientDetailsSC> mClientDetailsSC = null;

            HelpListParamSC vHelpListParamSC = null;
            if (string.IsNullOrWhiteSpace(vBOID))
            {
                vHelpListParamSC = new HelpListParamSC
                {
                    FirmNumber = vFirmNumber,
                    HelpString = vBOID,
                    SearchOption = ConvertBOID ? SearchType.CLIENT : SearchType.CONVERTEDCLIENTBOID,
                };
            }
            else
            {
                // A BOID carrying the marker "DELETEBO~" switches to the deleted-client search.
                // The first nine characters (the marker's length) are dropped, so "DELETEBO~12345"
                // searches for "12345" under DELCONVERTEDCLIENTBOID. Because Contains is checked
                // but a fixed nine characters are cut, the marker is only handled correctly at the
                // start of the string.
                vHelpListParamSC = new HelpListParamSC
                {
                    FirmNumber = vFirmNumber,
                    HelpString = vBOID.Contains(@"DELETEBO~") ? vBOID.Substring(9).ToString() : vBOID,
                    SearchOption = vBOID.Contains(@"DELETEBO~") ? SearchType.DELCONVERTEDCLIENTBOID : (ConvertBOID ? SearchType.CLIENT : SearchType.CONVERTEDCLIENTBOID),
                };
            }

            // The converted-BOID case does not use the help list at all. It reads a DataTable from
            // the financial-statement report layer for the user's current financial year, with
            // vBOID as both the start and end of the range.
            if (vHelpListParamSC.SearchOption == SearchType.CONVERTEDCLIENTBOID)
            {
                // The " " and null arguments are passed as written to GetClientFinancialStSingle.
                // Their meaning is defined there, not in this class.
                DataTable dt = new DAL.Reports.ReportFinancialStDAL(vUserSC).GetClientFinancialStSingle(vFirmNumber, vUserSC.CFINANCIALYEAR, vBOID, vBOID, " ", null);
                // FillFinancialClient returns null for an empty table, and otherwise keeps only
                // BOID, name, branch, family and group code.
                mClientDetailsSC = FillFinancialClient(dt);
            }
            else
            {
                // All other modes use FillClient, whose rows carry many more fields (holders, PAN,
                // freeze flags, maker/checker, fees code) than the converted path.
                DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
                {
                    mClientDetailsSC = FillClient(vReader);
                });
            }

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mClientDetailsSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// The reason list depends on vOptionName. Only the exact string "PledgeReason" selects
        /// PledgeReasonCode; anything else, including null or a different case, selects
        /// LifterReasonCode.
        /// </summary>
        public static ServiceResponse GetPOAReasonCodeList(int vFirmNumber, string vBOID, UserSC vUserSC, string vOptionName)
        {
            ServiceResponse mResult = null;

            List<POAReasonCodeSC> mPOAReasonCodeSC = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                HelpString = vBOID,
                SearchOption = vOptionName == "PledgeReason" ? SearchType.PledgeReasonCode : SearchType.LifterReasonCode
            };

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mPOAReasonCodeSC = FillPOAReasonCodeList(vReader);
            });

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mPOAReasonCodeSC); // 16-Jan-2024
            return mResult;
        }
        //CCMID~EXCHGD~CONSENT~SEGMENT~TMID~CCID
        public static ServiceResponse GetUCCList(int vFirmNumber, UCCPARAMSC vUCCPARAMSC, UserSC vUserSC)
        {
            ServiceResponse mResult = null;
            List<UCCCEXCH> mUCCCEXCH = null;
            List<UCCCMID> mUCCCMID = null;
            List<UCCCONSENT> mUCCCONSENT = null;
            List<UCCSEGMENT> mUUCCSEGMENT = null;
            List<UCCTMID> mUCCTMID = null;
            List<UCCCCCID> mUCCCCCID = null;

            // Default parameters that stay in use only when COPTION matches none of the six known
            // values. In that case no branch in the callback runs, and the method returns null.
            HelpListParamSC vHelpListParamSC = new HelpListParamSC(); ;

            // For each option, ICSLQUERY carries CCHKDATA only when CCALLFROM names that option's
            // own field; otherwise it is "". For example, COPTION "UCCTMID" with CCALLFROM "CTMID"
            // sends the exchange id as HelpString and CCHKDATA as ICSLQUERY, while CCALLFROM
            // "CCMID" would send "".
            if (vUCCPARAMSC.COPTION == "UCCCMID") vHelpListParamSC = new HelpListParamSC { FirmNumber = vFirmNumber, SearchOption = SearchType.UCCCMID, HelpString = vUCCPARAMSC.CEXCHANGEDID.ToString(), ICSLQUERY = vUCCPARAMSC.CCALLFROM == "CCMID" ? vUCCPARAMSC.CCHKDATA.ToString() : "" };
            if (vUCCPARAMSC.COPTION == "UCCEXCH") vHelpListParamSC = new HelpListParamSC { FirmNumber = vFirmNumber, SearchOption = SearchType.UCCEXCH, ICSLQUERY = vUCCPARAMSC.CCALLFROM == "CEXCHANGEDID" ? vUCCPARAMSC.CCHKDATA.ToString() : "" };
            if (vUCCPARAMSC.COPTION == "UCCCONSENT") vHelpListParamSC = new HelpListParamSC { FirmNumber = vFirmNumber, SearchOption = SearchType.UCCCONSENT, ICSLQUERY = vUCCPARAMSC.CCALLFROM == "NCONSENTFLAG" ? vUCCPARAMSC.CCHKDATA.ToString() : "" };
            // Three segment options share one mapper but keep separate SearchTypes. "UCCPLSEGMENT"
            // and "UCCINSTSEGMENT" pick their own queries, and any other of the three falls to
            // UCCSEGMENT.
            if (vUCCPARAMSC.COPTION == "UCCSEGMENT" || vUCCPARAMSC.COPTION == "UCCPLSEGMENT" || vUCCPARAMSC.COPTION == "UCCINSTSEGMENT") vHelpListParamSC = new HelpListParamSC { FirmNumber = vFirmNumber, SearchOption = vUCCPARAMSC.COPTION == "UCCSEGMENT" ? SearchType.UCCSEGMENT : vUCCPARAMSC.COPTION == "UCCPLSEGMENT" ? SearchType.UCCPLSEGMENT : SearchType.UCCINSTSEGMENT, ICSLQUERY = vUCCPARAMSC.CCALLFROM == "CSEGMENTCODE" ? vUCCPARAMSC.CCHKDATA.ToString() : "" };
            if (vUCCPARAMSC.COPTION == "UCCTMID") vHelpListParamSC = new HelpListParamSC { FirmNumber = vFirmNumber, SearchOption = SearchType.UCCTMID, HelpString = vUCCPARAMSC.CEXCHANGEDID.ToString(), ICSLQUERY = vUCCPARAMSC.CCALLFROM == "CTMID" ? vUCCPARAMSC.CCHKDATA.ToString() : "" };
            if (vUCCPARAMSC.COPTION == "UCCCCID") vHelpListParamSC = new HelpListParamSC { FirmNumber = vFirmNumber, SearchOption = SearchType.UCCCCID, HelpString = vUCCPARAMSC.CEXCHANGEDID.ToString(), ICSLQUERY = vUCCPARAMSC.CCALLFROM == "NCCID" ? vUCCPARAMSC.CCHKDATA.ToString() : "" };

            // Serialization happens inside the callback, so mResult is set only if the data layer
            // invokes it. The option checks are separate ifs, but the option strings differ, so at
            // most one branch runs per call.
            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                if (vUCCPARAMSC.COPTION == "UCCCMID")
                {
                    mUCCCMID = FillUCCCMID(vReader);
                    //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
                    //173899: For Win64 NRE Done Compress and Byte Array for Web
                    mResult = BLLCompressor.Serialize(ref mUCCCMID); // 16-Jan-2024
                }
                if (vUCCPARAMSC.COPTION == "UCCEXCH")
                {
                    mUCCCEXCH = FillUCCEXCH(vReader);
                    //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
                    //173899: For Win64 NRE Done Compress and Byte Array for Web
                    mResult = BLLCompressor.Serialize(ref mUCCCEXCH); // 16-Jan-2024
                }
                if (vUCCPARAMSC.COPTION == "UCCCONSENT")
                {
                    mUCCCONSENT = FillUCCCONSENT(vReader);
                    //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
                    //173899: For Win64 NRE Done Compress and Byte Array for Web
                    mResult = BLLCompressor.Serialize(ref mUCCCONSENT); // 16-Jan-2024
                }
                // All three segment options come back as List<UCCSEGMENT>, whichever query
                // produced the rows.
                if (vUCCPARAMSC.COPTION == "UCCSEGMENT" || vUCCPARAMSC.COPTION == "UCCPLSEGMENT" || vUCCPARAMSC.COPTION == "UCCINSTSEGMENT")
                {
                    mUUCCSEGMENT = FillUCCSEGMENT(vReader);
                    //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
                    //173899: For Win64 NRE Done Compress and Byte Array for Web
                    mResult = BLLCompressor.Serialize(ref mUUCCSEGMENT); // 16-Jan-2024
                }
                if (vUCCPARAMSC.COPTION == "UCCTMID")
                {
                    mUCCTMID = FillUCCTMID(vReader);
                    //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
                    //173899: For Win64 NRE Done Compress and Byte Array for Web
                    mResult = BLLCompressor.Serialize(ref mUCCTMID); // 16-Jan-2024
                }
                if (vUCCPARAMSC.COPTION == "UCCCCID")
                {
                    mUCCCCCID = FillUCCCCID(vReader);
                    //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
                    //173899: For Win64 NRE Done Compress and Byte Array for Web
                    mResult = BLLCompressor.Serialize(ref mUCCCCCID); // 16-Jan-2024
                }
            });


            // May be null, either for an unknown COPTION or when the callback never assigned
            // mResult.
            return mResult;
        }
        /// <summary>
        /// The caller chooses the search type, and the exchange id travels in ICSLQUERY. The same
        /// code therefore serves any list whose rows carry an early pay-in account and a CM name.
        /// </summary>
        public static ServiceResponse GetOtherClientList(int vFirmNumber, string vBOID, string vExchangeID, UserSC vUserSC, SearchType vSearchOption)
        {
            ServiceResponse mResult = null;
            List<EarlyPayInClientsSC> mEarlyPayInClientsSC = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                HelpString = vBOID,
                SearchOption = vSearchOption,
                // 78916 - Client Protection                 
                ICSLQUERY = vExchangeID
            };

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mEarlyPayInClientsSC = FillEarlyPayInClientsSC(vReader);
            });

            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mEarlyPayInClientsSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Client accounts for cash/bank entry, using SearchType.CASHBANK. Rows carry bank and DP
        /// account details plus client status.
        /// </summary>
        public static ServiceResponse GetClientListForCashBank(int vFirmNumber, string vBOID, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            List<AccountListSC> mAccountList = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                HelpString = vBOID,
                SearchOption = SearchType.CASHBANK,
            };

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mAccountList = FillAccountListSC(vReader);
            });

            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mAccountList); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Same row set as the cash/bank list but with SearchType.CLIENTBOID.
        /// FillAccountListIncomeSC also reads the tax fields and the four GST percentages, so the
        /// query must return those columns or GetString/GetDouble will be asked for absent columns.
        /// </summary>
        public static ServiceResponse GetClientListForJVIncome(int vFirmNumber, string vBOID, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            List<AccountListSC> mAccountList = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                HelpString = vBOID,
                SearchOption = SearchType.CLIENTBOID,
            };

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mAccountList = FillAccountListIncomeSC(vReader);
            });

            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mAccountList); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// PAN card list for a firm. No HelpString is sent, so there is no search text, and rows
        /// are mapped with the TryGet readers against the reader's column list.
        /// </summary>
        public static ServiceResponse GetPanCardList(int vFirmNumber, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            List<ClientPanCardSC> mClientPanCardSC = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                SearchOption = SearchType.PANCARD
            };

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mClientPanCardSC = FillClientPanCardSC(vReader);
            });

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mClientPanCardSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Group lookup by code. The mapper reads the aliased columns "FirmNumber", "Group Code"
        /// and "Group Name", not the raw column names.
        /// </summary>
        public static ServiceResponse GetBoGroupList(int vFirmNumber, string vGroupCode, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            List<GroupCodeSC> mGroupCodeSC = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                HelpString = vGroupCode,
                SearchOption = SearchType.BOGROUP
            };

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mGroupCodeSC = FillGroupCodeSC(vReader);
            });

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mGroupCodeSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Country lookup by code, returning code, name and ISD code per row.
        /// </summary>
        public static ServiceResponse GetCountryList(int vFirmNumber, string vCountryCode, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            List<CountrySC> mCountrySC = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                HelpString = vCountryCode,
                SearchOption = SearchType.Country
            };

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mCountrySC = FillCountrySC(vReader);
            });

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mCountrySC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Firm number 0 is sent rather than a caller's firm, and the pincode text is the only
        /// filter passed.
        /// </summary>
        public static ServiceResponse GetPinCodelist(string vPincode, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            // Replaced by the callback's result; an empty reader leaves the serialized value null.
            List<PinCodeSC> mPinCodeSC = new List<PinCodeSC>();
            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = 0,
                HelpString = vPincode,
                SearchOption = SearchType.PINCODE
            };

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mPinCodeSC = FillPinCode(vReader);
            });

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mPinCodeSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Takes a parameter object already built by the caller, so the search option and all
        /// filters come from outside. This method only maps and compresses.
        /// </summary>
        public static ServiceResponse GetSearchIssueDetails(HelpListParamSC vHelpListParamSC, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            List<SearchIssueInstructionBookSC> mSearchIssueInstructionBookSC = null;

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mSearchIssueInstructionBookSC = FillSearchIssueDetails(vReader);
            });

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mSearchIssueInstructionBookSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Same mapping as GetSearchIssueDetails but returns the list uncompressed for in-process
        /// callers. It is null when nothing matches.
        /// </summary>
        public static List<SearchIssueInstructionBookSC> GetAllSearchIssueDetails(HelpListParamSC vHelpListParamSC, UserSC vUserSC)
        {
            List<SearchIssueInstructionBookSC> mSearchIssueInstructionBookSC = null;

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mSearchIssueInstructionBookSC = FillSearchIssueDetails(vReader);
            });

            return mSearchIssueInstructionBookSC;
        }

        /// <summary>
        /// Couriers as a ComboBoxSource. The value column name "Courier " is passed with its
        /// trailing space and must match the query's alias character for character.
        /// </summary>
        public static ServiceResponse GetCourierDetails(int vFirmNumber, string vCourierCode, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC()
            {
                FirmNumber = vFirmNumber,
                HelpString = vCourierCode,
                SearchOption = SearchType.Courier
            };

            ComboBoxSource mCourierDetailsSC = null;

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mCourierDetailsSC = BLLHelper.FillComboBoxSource(vReader, "Courier Name", "Courier ", false);
            });

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mCourierDetailsSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Lock-in reasons as a combo source, filtered only by firm number.
        /// </summary>
        public static ServiceResponse GetLockinCode(int vFirmNumber, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC()
            {
                FirmNumber = vFirmNumber,
                SearchOption = SearchType.LOCKIN
            };

            ComboBoxSource mLockInDetailsSC = null;

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mLockInDetailsSC = BLLHelper.FillComboBoxSource(vReader, "Lock In Reason", "Lock In Code", false);
            });

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            mResult = BLLCompressor.Serialize(ref mLockInDetailsSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Rejection codes as a combo source. The display column is crejectiondesc and the value
        /// column is nrejectioncode.
        /// </summary>
        public static ServiceResponse GetRejectionDetails(int vFirmNumber, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                SearchOption = SearchType.RejectionCode,
            };

            ComboBoxSource mRejectionDetailsSC = null;

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mRejectionDetailsSC = BLLHelper.FillComboBoxSource(vReader, "crejectiondesc", "nrejectioncode", false);
            });

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mRejectionDetailsSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Pass-through to the data layer, with no compression or wrapping. The optional help
        /// string is forwarded as given, including null.
        /// </summary>
        public static string GetClientName(int vFirmNumber, string vClientBOID, UserSC vUserSC, string vHelpstring = null)
        {
            string mResult = string.Empty;
            mResult = DAL.DALBussinessHelper.GetClientName(vFirmNumber, vClientBOID, vUserSC, vHelpstring);
            return mResult;
        }

        /// <summary>
        /// Pass-through returning the DP name for a numeric DP id as a plain string.
        /// </summary>
        public static string GetDPName(int vDPID, UserSC vUserSC)
        {
            string mResult = string.Empty;
            mResult = DAL.DALBussinessHelper.GetDPName(vDPID, vUserSC);
            return mResult;
        }

        /// <summary>
        /// Slip book lookup. Besides the book number typed by the user, the caller's vQuery is
        /// forwarded in ICSLQUERY for the data layer to use.
        /// </summary>
        public static ServiceResponse GetSlipBookNoList(int vFirmNumber, string vSlipBookNo, string vQuery, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            List<BookNoSC> mBookNoSC = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                HelpString = vSlipBookNo,
                SearchOption = SearchType.SLIPBOOKNO,
                ICSLQUERY = vQuery,
            };

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mBookNoSC = FillBookNoSC(vReader);
            });
            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mBookNoSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Fills three combo sources from one reader that carries three result sets in a fixed
        /// order.
        /// </summary>
        public static ServiceResponse GetBankDetails(int vFirmNumber, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            ComboBoxSource mBankNameCombo = null;
            ComboBoxSource mBankSelectionCombo = null;
            ComboBoxSource mFileTypeCombo = null;

            ListContainer mListContainer = new ListContainer();

            DAL.DALBussinessHelper.GetBankDetails(vFirmNumber, vUserSC, vReader =>
            {
                // The first result set is read before any NextResult call. Reordering these three
                // blocks, or the result sets the procedure returns, would fill each combo from the
                // wrong data.
                mBankSelectionCombo = BLLHelper.FillComboBoxSource(vReader, "CBANK1", "CBANK2", false);

                // NextResult moves to the second result set. Its return value is not checked, so a
                // procedure that returns fewer sets leaves the reader with no more results when
                // FillComboBoxSource reads it.
                vReader.NextResult();
                mBankNameCombo = BLLHelper.FillComboBoxSource(vReader, "C2", "C1", false);

                vReader.NextResult();
                mFileTypeCombo = BLLHelper.FillComboBoxSource(vReader, "CFILETYPE1", "CFILETYPE2", false);
            });

            // The container order — selection, bank name, file type — is the order callers index
            // into, so it must not change independently of the client.
            mListContainer.AddCollection(new object[] { mBankSelectionCombo, mBankNameCombo, mFileTypeCombo });

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mListContainer); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Freeze-client lookup. ConvertBOID false switches the search to CONVERTEDCLIENTBOID, but
        /// the same FillFreezeClient mapping is used for both.
        /// </summary>
        public static ServiceResponse GetUnFreezeClientList(int vFirmNumber, string vBOID, UserSC vUserSC, Boolean ConvertBOID = true)
        {
            ServiceResponse mResult = null;

            List<UnFreezeClientDetailsListSC> mClientDetailsSC = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                HelpString = vBOID,
                SearchOption = ConvertBOID ? SearchType.FREEZECLIENT : SearchType.CONVERTEDCLIENTBOID,
            };

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mClientDetailsSC = FillFreezeClient(vReader);
            });
            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mClientDetailsSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Works like GetUnFreezeClientList but maps with FillUnFreezeISINClient. That mapper takes
        /// the internal reference number from CFREEZEINTREFNO.
        /// </summary>
        public static ServiceResponse GetUnFreezeISINClientList(int vFirmNumber, string vBOID, UserSC vUserSC, Boolean ConvertBOID = true)
        {
            ServiceResponse mResult = null;

            List<ClientDetailsSC> mClientDetailsSC = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                HelpString = vBOID,
                SearchOption = ConvertBOID ? SearchType.UNFREEZEISINCLIENT : SearchType.CONVERTEDCLIENTBOID,
            };

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mClientDetailsSC = FillUnFreezeISINClient(vReader);
            });
            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mClientDetailsSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// CDSL charge codes come from a dedicated data-layer call. CFEESMAINCODE serves as both
        /// display and value, and the single combo is wrapped in a ListContainer.
        /// </summary>
        public static ServiceResponse GetCDSLChargeCode(int vFIRMNUMBER, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            ComboBoxSource mCDSLChargeCode = null;

            ListContainer mListContainer = new ListContainer();

            DAL.DALBussinessHelper.GetCDSLChargeCode(vFIRMNUMBER, vUserSC, vReader =>
            {
                mCDSLChargeCode = BLLHelper.FillComboBoxSource(vReader, "CFEESMAINCODE", "CFEESMAINCODE", false);
            });

            mListContainer.Add(mCDSLChargeCode);

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mListContainer); // 16-Jan-2024

            return mResult;
        }

        /// <summary>
        /// Builds a ComboBoxSource and returns it where a ServiceResponse is declared. Unlike its
        /// neighbours, it does not pass through BLLCompressor.
        /// </summary>
        public static ServiceResponse GetChangeNameReasonList(int vFirmnumber, string vReasonCode, UserSC vUserSC)
        {
            ComboBoxSource mResult = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmnumber,
                HelpString = vReasonCode,
                SearchOption = SearchType.CHANGENAMEREASON,
            };

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mResult = BLLHelper.FillComboBoxSource(vReader, "CDESCRIPTION", "CREASONCODE", false);
            });
            return mResult;
        }

        /// <summary>
        /// PAN exemption codes for a firm, returned as exemption code and description pairs.
        /// </summary>
        public static ServiceResponse GetPanExemptionList(int vFirmNumber, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            List<PANEXEMPTSC> mPANEXEMPTSC = null;

            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmNumber,
                SearchOption = SearchType.PANEXEMPTION
            };

            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mPANEXEMPTSC = FillPanExmptcodeSC(vReader);
            });

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            mResult = BLLCompressor.Serialize(ref mPANEXEMPTSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Reads a named file from the Documents folder under the application base directory and
        /// returns its bytes inside a compressed ListContainer.
        /// </summary>
        public static ServiceResponse GetFileBytes(string vFileName, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            string lPath = AppDomain.CurrentDomain.BaseDirectory;

            ListContainer mListContainer = new ListContainer();

            Byte[] vBytes = null;

            // The name is accepted only if its full path stays inside Documents\ and the file
            // exists. For example, "..\app.config" resolves outside the folder and is refused. In
            // that case the container is serialized empty rather than raising an error.
            if (IsPathInFolder(lPath + @"Documents\", lPath + @"Documents\" + vFileName) && System.IO.File.Exists(lPath + @"Documents\" + vFileName))
            {
                vBytes = ConvertFileToByteArr(lPath + @"Documents\" + vFileName);
                mListContainer.Add(vBytes);
            }
            mResult = BLLCompressor.Serialize(ref mListContainer);

            return mResult;
        }

        /// <summary>
        /// Normalises both paths with Path.GetFullPath, which resolves ".." segments, then compares
        /// them as prefixes without regard to case. Any exception from an invalid path yields
        /// false, so bad names are treated as outside the folder.
        /// </summary>
        private static bool IsPathInFolder(string vFolder, string vPath)
        {
            try
            {
                string lFolder = Path.GetFullPath(vFolder);
                string lFullPath = Path.GetFullPath(vPath);
                // The folder string keeps its trailing backslash, so "Documents2\x" does not count
                // as inside "Documents\".
                return lFullPath.StartsWith(lFolder, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Converts a FileStream to a Byte[]
        /// </summary>
        /// <param name="path">path to the file to convert</param>
        /// <returns>Byte array generatexd from the input file path</returns>
        private static byte[] ConvertFileToByteArr(string path)
        {
            Stream streamSource = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] bytes = new byte[streamSource.Length];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                // Loops until Read returns 0, because a single Read call may return fewer bytes
                // than requested.
                while ((read = streamSource.Read(bytes, 0, bytes.Length)) > 0)
                {
                    ms.Write(bytes, 0, read);
                }
                bytes = ms.ToArray();
                ms.Close();
                streamSource.Close();
                return bytes;
            }
        }
        // 173899: Compress the DataService.GetFeesCodeDetails because win64 was consume memory more than 800MB (30 Nov_2023, 10C14_Win64_384MB)
        public static ServiceResponse GetFeesCodeDetails(int vFirmnumber, SearchType vSearchType, UserSC vUserSC)
        {
            List<BSDAChargesSC> mBSDAChargesSC = null;
            HelpListParamSC vHelpListParamSC = new HelpListParamSC
            {
                FirmNumber = vFirmnumber,
                SearchOption = vSearchType,
            };
            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mBSDAChargesSC = FillBSDAChargesSC(vReader);
            });
            ListContainer mListContainer = new ListContainer();
            mListContainer.Add(mBSDAChargesSC);
            return BLLCompressor.Serialize(ref mListContainer);
        }

        /// <summary>
        /// Operator list for the firm. The user's current financial year travels in ICSLQUERY.
        /// </summary>
        public static ServiceResponse GetOperatorDetails(int vFirmNumber, UserSC vUserSC)
        {
            ServiceResponse mResult = null;

            List<BranchOperatorSC> mListOperatorSC = new List<BranchOperatorSC>();

            HelpListParamSC vHelpListParamSC = new HelpListParamSC()
            {
                FirmNumber = vFirmNumber,
                SearchOption = SearchType.Operator,
                // 78916 - Client Protection                 
                ICSLQUERY = vUserSC.CFINANCIALYEAR
            };
            DAL.DALBussinessHelper.GetHelpList(vHelpListParamSC, vUserSC, vReader =>
            {
                mListOperatorSC = FillOperatorDetails(vReader);
            });
            // An empty or missing result is reported through DALException.SendMessage with "No
            // Operator Found" before serialization is reached.
            if (mListOperatorSC == null || mListOperatorSC.Count == 0)
            {
                DAL.DALException.SendMessage("No Operator Found");
            }

            //16-Jan-2024: As no need to win text data so i have done compress and return the Byte Array. 
            //173899: For Win64 NRE Done Compress and Byte Array for Web
            mResult = BLLCompressor.Serialize(ref mListOperatorSC); // 16-Jan-2024
            return mResult;
        }

        /// <summary>
        /// Reads auto-import instructions as a DataTable rather than through a reader callback.
        /// Both a null table and an empty one give a null result instead of an empty list.
        /// </summary>
        public static List<AutoLDImportInstructionsSC> GetAutoImportInstructions(UserSC vUserSC)
        {
            DataTable mDataTable = DAL.DALBussinessHelper.GetAutoImportInstructions(vUserSC);
            List<AutoLDImportInstructionsSC> mAutoLDImportInstructionsSC = null;
            if(mDataTable != null && mDataTable.Rows.Count > 0)
            {
                mAutoLDImportInstructionsSC = FillGetAutoImportInstructions(mDataTable);
            }
            return mAutoLDImportInstructionsSC;
        }

        /// <summary>
        /// Pass-through to the data layer, which decides whether the import file name is acceptable
        /// for the firm.
        /// </summary>
        public static bool CheckImportFileName(int vFirmNumber, string vFileName, UserSC vUserSC)
        {
            return DAL.DALBussinessHelper.CheckImportFileName(vFirmNumber, vFileName, vUserSC);
        }

        #region <<<< SENDING >>>

        /// <summary>
        /// >>> Reader Helper On >>>
        /// </summary> 
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<PinCodeSC> FillPinCode(DbDataReader vDbDataReader)
        {
            List<PinCodeSC> mPinCodeSCList = null;

            if (!vDbDataReader.HasRows) return null;
            // Maps one PinCodeSC per row using exact column names. The strict GetString/GetInt32
            // readers expect every listed column to be present in the result.
            mPinCodeSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new PinCodeSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                CPINCODE = ReaderHelper.GetString(dr, "cpincode"),
                CDISTRICTNAME = ReaderHelper.GetString(dr, "cdistrictname"),
                CSTATENAMEINPIN = ReaderHelper.GetString(dr, "CSTATENAMEINPIN"),
                CSTATENAMEINCDSL = ReaderHelper.GetString(dr, "CSTATENAMEINCDSL"),
                CSTATECODEINCDSL = ReaderHelper.GetString(dr, "CSTATECODEINCDSL"),
                CSTATENAMEINBO = ReaderHelper.GetString(dr, "CSTATENAMEINBO"),
                CSTATECODEINBO = ReaderHelper.GetString(dr, "CSTATECODEINBO"),
                NDCSEQNOINPIN = ReaderHelper.GetInt32(dr, "NDCSEQNOINPIN"),
            }).ToList();
            return mPinCodeSCList;
        }

        /// <summary>
        /// Public, so it also serves callers outside this class. It reads the column list once and
        /// passes it to each TryGet call for every row.
        /// </summary>
        public static List<SearchIssueInstructionBookSC> FillSearchIssueDetails(DbDataReader vDbDataReader)
        {
            List<SearchIssueInstructionBookSC> vSearchIssueInstructionBookSC = null;

            if (!vDbDataReader.HasRows) return null;
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            vSearchIssueInstructionBookSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SearchIssueInstructionBookSC
            {
                CBRANCHCODE = ReaderHelper.TryGetString(dr, "CBRANCHCODE", mColumns),
                CBRANCHNAME = ReaderHelper.TryGetString(dr, "CBRANCHNAME", mColumns),
                CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME", mColumns),
                CMASTERPOAID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", mColumns),
                CPOANAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME", mColumns),
                CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", mColumns),
                NSTARTCHQ = ReaderHelper.TryGetInt64(dr, "NSTARTCHQ", mColumns),
                NENDCHQ = ReaderHelper.TryGetInt64(dr, "NENDCHQ", mColumns),
                NTOTALCHQ = ReaderHelper.TryGetInt32(dr, "NTOTALCHQ", mColumns),
                CDPSTATUSDESCRIPTION = ReaderHelper.TryGetString(dr, "CDPSTATUSDESCRIPTION", mColumns),
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                CLDCLIENTCODE = ReaderHelper.TryGetString(dr, "CLDCLIENTCODE", mColumns),
                CRESTRICTDISISSUE = ReaderHelper.TryGetString(dr, "CRESTRICTDISISSUE", mColumns),
                CITPANNUMBER = ReaderHelper.TryGetString(dr, "CITPANNUMBER", mColumns),
                CGROUPCODE = ReaderHelper.TryGetString(dr, "CGROUPCODE", mColumns),
                CDORMANT = ReaderHelper.TryGetString(dr, "CDORMANT", mColumns),
            }).ToList();
            return vSearchIssueInstructionBookSC;
        }

        private static List<GroupCodeSC> FillGroupCodeSC(DbDataReader vDbDataReader)
        {
            List<GroupCodeSC> vGroupCodeSC = null;

            if (!vDbDataReader.HasRows) return null;
            // Column names here are display aliases with spaces, such as "Group Code". The query
            // must keep those aliases for the mapping to find them.
            vGroupCodeSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new GroupCodeSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "FirmNumber"),
                CGROUPCODE = ReaderHelper.GetString(dr, "Group Code"),
                CGROUPNAME = ReaderHelper.GetString(dr, "Group Name")
            }).ToList();
            return vGroupCodeSC;
        }

        private static List<CountrySC> FillCountrySC(DbDataReader vDbDataReader)
        {
            List<CountrySC> vCountrySC = null;

            if (!vDbDataReader.HasRows) return null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // Reads nfirmnumber, ccountrycode, ccountryname and CISDCODE by name with the strict
            // readers.
            vCountrySC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CountrySC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                CCOUNTRYCODE = ReaderHelper.GetString(dr, "ccountrycode"),
                CCOUNTRYNAME = ReaderHelper.GetString(dr, "ccountryname"),
                CISDCODE = ReaderHelper.GetString(dr, "CISDCODE")
            }).ToList();
            return vCountrySC;
        }

        public static List<UCCCMID> FillUCCCMID(DbDataReader vDbDataReader)
        {
            List<UCCCMID> mUCCCMID = null;
            if (!vDbDataReader.HasRows) return null;
            // Each UCC mapper turns one small two-column result into a list. The caller serializes
            // whichever list matches its COPTION.
            mUCCCMID = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UCCCMID
            {
                CCMID = ReaderHelper.GetString(dr, "ccmid"),
                CCMNAME = ReaderHelper.GetString(dr, "ccmname")
            }).ToList();
            return mUCCCMID;
        }
        public static List<UCCCEXCH> FillUCCEXCH(DbDataReader vDbDataReader)
        {
            List<UCCCEXCH> mUCCCEXCH = null;
            if (!vDbDataReader.HasRows) return null;
            mUCCCEXCH = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UCCCEXCH
            {
                CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID")
            }).ToList();
            return mUCCCEXCH;
        }
        public static List<UCCCONSENT> FillUCCCONSENT(DbDataReader vDbDataReader)
        {
            List<UCCCONSENT> mUCCCONSENT = null;
            if (!vDbDataReader.HasRows) return null;
            {
                mUCCCONSENT = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UCCCONSENT
                {
                    CCONSENTDESC = ReaderHelper.GetString(dr, "CCONSENTDESC"),
                    CCONSENTFLAG = ReaderHelper.GetString(dr, "CCONSENTFLAG")
                }).ToList();
            }
            return mUCCCONSENT;
        }
        public static List<UCCSEGMENT> FillUCCSEGMENT(DbDataReader vDbDataReader)
        {
            List<UCCSEGMENT> mUUCCSEGMENT = null;
            if (!vDbDataReader.HasRows) return null;
            mUUCCSEGMENT = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UCCSEGMENT
            {
                CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                CSEGMENTDESC = ReaderHelper.GetString(dr, "CSEGMENTDESC")
            }).ToList();
            return mUUCCSEGMENT;
        }
        public static List<UCCTMID> FillUCCTMID(DbDataReader vDbDataReader)
        {
            List<UCCTMID> mUCCTMID = null;
            if (!vDbDataReader.HasRows) return null;
            mUCCTMID = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UCCTMID
            {
                CTMID = ReaderHelper.GetString(dr, "CTMID"),
                CCMNAME = ReaderHelper.GetString(dr, "ccmname")
            }).ToList();
            return mUCCTMID;
        }
        public static List<UCCCCCID> FillUCCCCID(DbDataReader vDbDataReader)
        {
            List<UCCCCCID> mUCCCCCID = null;
            if (!vDbDataReader.HasRows) return null;
            // nclearinghouseid is read as Int16, so the column must fit that type's range.
            mUCCCCCID = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UCCCCCID
            {
                CEXCHANGEID = ReaderHelper.GetString(dr, "cexchangeid"),
                nclearinghouseid = ReaderHelper.GetInt16(dr, "nclearinghouseid")
            }).ToList();
            return mUCCCCCID;
        }
        public static List<UCCSC> FillUCCSC(DbDataReader vDbDataReader)
        {
            string[] mColumns;
            List<UCCSC> vUCC = null;

            if (!vDbDataReader.HasRows) return null;
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // Every row gets CROWFLAG "A" regardless of data. The exchange id comes from the
            // CEXCHANGEID column into the CEXCHANGEDID property.
            vUCC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UCCSC
            {
                CUCC = ReaderHelper.TryGetString(dr, "CUCC", mColumns),
                CEXCHANGEDID = ReaderHelper.TryGetString(dr, "CEXCHANGEID", mColumns),
                CCONSENTFLAG = ReaderHelper.TryGetString(dr, "CCONSENTFLAG", mColumns),
                CCMID = ReaderHelper.TryGetString(dr, "CCMID", mColumns),
                CTMID = ReaderHelper.TryGetString(dr, "CTMID", mColumns),
                CROWFLAG = "A"
            }).ToList();
            return vUCC;
        }
        public static List<ClientPanCardSC> FillClientPanCardSC(DbDataReader vDbDataReader)
        {
            string[] mColumns;
            List<ClientPanCardSC> vClientPanCardSC = null;

            if (!vDbDataReader.HasRows) return null;
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // The branch and family codes are read from CBRANCHCODE and CFAMILYCODE into the
            // shorter CBRANCH and CFAMILY properties. The account opening date comes from
            // DACCOUNTOPENINGDATE.
            vClientPanCardSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ClientPanCardSC
            {
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME", mColumns),
                CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", mColumns),
                CBRANCH = ReaderHelper.TryGetString(dr, "CBRANCHCODE", mColumns),
                CFAMILY = ReaderHelper.TryGetString(dr, "CFAMILYCODE", mColumns),
                DACCTOPDATE = ReaderHelper.TryGetDateTime(dr, "DACCOUNTOPENINGDATE", mColumns),
                CPANNUMBER = ReaderHelper.TryGetString(dr, "CPANNUMBER", mColumns)
            }).ToList();
            return vClientPanCardSC;
        }

        public static List<ClientDetailsSC> FillClient(DbDataReader vDbDataReader)
        {
            string[] mColumns;
            List<ClientDetailsSC> vClientDetailsSC = null;

            if (!vDbDataReader.HasRows) return null;
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // 78916 - Client Protection
            vClientDetailsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ClientDetailsSC
            {
                CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", mColumns),
                CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME", mColumns),
                CBRANCHCODE = ReaderHelper.TryGetString(dr, "CBRANCHCODE", mColumns),
                CFAMILYCODE = ReaderHelper.TryGetString(dr, "CFAMILYCODE", mColumns),
                CDPSTATUSDESCRIPTION = ReaderHelper.TryGetString(dr, "CDPSTATUSDESCRIPTION", mColumns),
                CINTERNALREFERENCENO = ReaderHelper.TryGetString(dr, "CDPINTERNALREFERENCENO", mColumns),
                CBRANCHNAME = ReaderHelper.TryGetString(dr, "CBRANCHNAME", mColumns),
                DACCOUNTOPENINGDATE = ReaderHelper.TryGetDateTime(dr, "DACCOUNTOPENINGDATE", mColumns),
                CFAMILYNAME = ReaderHelper.TryGetString(dr, "CFAMILYNAME", mColumns),
                CSECONDHOLDER = ReaderHelper.TryGetString(dr, "CSHFIRSTNAME", mColumns),
                CTHIRDHOLDER = ReaderHelper.TryGetString(dr, "CTHFIRSTNAME", mColumns),
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                CMAKER = ReaderHelper.TryGetString(dr, "CMAKER", mColumns),
                CITPANNUMBER = ReaderHelper.TryGetString(dr, "CITPANNUMBER", mColumns),
                CLDCLIENTCODE = ReaderHelper.TryGetString(dr, "CLDCLIENTCODE", mColumns),
                CBACKOFFICEFREEZ = ReaderHelper.TryGetString(dr, "CBACKOFFICEFREEZ", mColumns),
                CBACKOFFREEZREASON = ReaderHelper.TryGetString(dr, "CBACKOFFFREEZREASON", mColumns),
                CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns), // 71957: 20 Features of Best-in-Class Fund-House BO Portal
                CFEESCODE = ReaderHelper.TryGetString(dr, "CFEESCODE", mColumns) // 173899: C10C3L601 CP Fee Code Default Fix N-Tier
            }).ToList();
            return vClientDetailsSC;
        }
        public static List<ClientDetailsSC> FillCloseClient(DbDataReader vDbDataReader)
        {
            string[] mColumns;
            List<ClientDetailsSC> vClientDetailsSC = null;

            if (!vDbDataReader.HasRows) return null;
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // The same mapping as FillClient, plus NTRANSACTIONNO for each closed-client row.
            vClientDetailsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ClientDetailsSC
            {
                CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", mColumns),
                CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME", mColumns),
                CBRANCHCODE = ReaderHelper.TryGetString(dr, "CBRANCHCODE", mColumns),
                CFAMILYCODE = ReaderHelper.TryGetString(dr, "CFAMILYCODE", mColumns),
                CDPSTATUSDESCRIPTION = ReaderHelper.TryGetString(dr, "CDPSTATUSDESCRIPTION", mColumns),
                CINTERNALREFERENCENO = ReaderHelper.TryGetString(dr, "CDPINTERNALREFERENCENO", mColumns),
                CBRANCHNAME = ReaderHelper.TryGetString(dr, "CBRANCHNAME", mColumns),
                DACCOUNTOPENINGDATE = ReaderHelper.TryGetDateTime(dr, "DACCOUNTOPENINGDATE", mColumns),
                CFAMILYNAME = ReaderHelper.TryGetString(dr, "CFAMILYNAME", mColumns),
                CSECONDHOLDER = ReaderHelper.TryGetString(dr, "CSHFIRSTNAME", mColumns),
                CTHIRDHOLDER = ReaderHelper.TryGetString(dr, "CTHFIRSTNAME", mColumns),
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                CMAKER = ReaderHelper.TryGetString(dr, "CMAKER", mColumns),
                CITPANNUMBER = ReaderHelper.TryGetString(dr, "CITPANNUMBER", mColumns),
                CLDCLIENTCODE = ReaderHelper.TryGetString(dr, "CLDCLIENTCODE", mColumns),
                CBACKOFFICEFREEZ = ReaderHelper.TryGetString(dr, "CBACKOFFICEFREEZ", mColumns),
                CBACKOFFREEZREASON = ReaderHelper.TryGetString(dr, "CBACKOFFFREEZREASON", mColumns),
                CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns), // 71957: 20 Features of Best-in-Class Fund-House BO Portal,
                CFEESCODE = ReaderHelper.TryGetString(dr, "CFEESCODE", mColumns), // 173899: C10C3L601 CP Fee Code Default Fix N-Tier
                NTRANSACTIONNO = ReaderHelper.TryGetInt32(dr, "NTRANSACTIONNO", mColumns),
            }).ToList();
            return vClientDetailsSC;
        }

        public static List<POAReasonCodeSC> FillPOAReasonCodeList(DbDataReader vDbDataReader)
        {
            string[] vColumns;
            List<POAReasonCodeSC> vPOAReason = null;

            if (!vDbDataReader.HasRows) return null;
            vColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // Only the reason code and description are taken; any other columns in the result are
            // ignored.
            vPOAReason = vDbDataReader.Cast<DbDataRecord>().Select(dr => new POAReasonCodeSC
            {
                CREASONCODE = ReaderHelper.GetString(dr, "CREASONCODE"),
                CDESCRIPTION = ReaderHelper.GetString(dr, "CDESCRIPTION")
            }).ToList();
            return vPOAReason;
        }

        private static List<AccountListSC> FillAccountListSC(DbDataReader vDbDataReader)
        {
            List<AccountListSC> vAccountListSC = null;

            if (!vDbDataReader.HasRows) return null;
            // Rows are mapped through PLINQ via AsParallel. Without AsOrdered, PLINQ does not
            // promise that the list keeps the reader's row order.
            vAccountListSC = vDbDataReader.AsParallel().Cast<DbDataRecord>().Select(dr => new AccountListSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME"),
                CDIVIDENDBANKCODE = ReaderHelper.GetString(dr, "CDIVIDENDBANKCODE"),
                CDIVIDENDBANKACNO = ReaderHelper.GetString(dr, "CDIVIDENDBANKACNO"),
                CDPACCOUNT = ReaderHelper.GetString(dr, "CDPACCOUNT"),
                CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                // 78916 - Client Protection  Added Client Status For Net Receivable Payable
                CLIENTSTATUS = ReaderHelper.GetString(dr, "cclientstatus"),
            }).ToList();
            return vAccountListSC;
        }

        private static List<AccountListSC> FillAccountListIncomeSC(DbDataReader vDbDataReader)
        {
            List<AccountListSC> vAccountListSC = null;

            if (!vDbDataReader.HasRows) return null;
            // The tax and GST values use GetString and GetDouble, so every row must supply these
            // columns.
            vAccountListSC = vDbDataReader.AsParallel().Cast<DbDataRecord>().Select(dr => new AccountListSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME"),
                CDIVIDENDBANKCODE = ReaderHelper.GetString(dr, "CDIVIDENDBANKCODE"),
                CDIVIDENDBANKACNO = ReaderHelper.GetString(dr, "CDIVIDENDBANKACNO"),
                CDPACCOUNT = ReaderHelper.GetString(dr, "CDPACCOUNT"),
                CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                // 78916 - Client Protection  Added Client Status For Net Receivable Payable
                CLIENTSTATUS = ReaderHelper.GetString(dr, "cclientstatus"),
                //Income Tax Parameter to be fetch on screen load 
                CSERVICESTI = ReaderHelper.GetString(dr, "CSERVICESTI"),
                CSERVICESTII = ReaderHelper.GetString(dr, "CSERVICESTII"),
                NCGSTPERCENT = ReaderHelper.GetDouble(dr, "NCGSTPERCENT"),
                NSGSTPERCENT = ReaderHelper.GetDouble(dr, "NSGSTPERCENT"),
                NIGSTPERCENT = ReaderHelper.GetDouble(dr, "NIGSTPERCENT"),
                NUGSTPERCENT = ReaderHelper.GetDouble(dr, "NUGSTPERCENT"),
            }).ToList();
            return vAccountListSC;
        }

        private static List<NSDLDetailsSC> FillNSDLDetails(DbDataReader vDbDataReader)
        {
            List<NSDLDetailsSC> mNSDLDetailsSC = null;
            if (!vDbDataReader.HasRows) return null;
            // The DP details come from aliased columns: "FIRMNUMBER", "DP Name" and "DP ID".
            mNSDLDetailsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new NSDLDetailsSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "FIRMNUMBER"),
                CDPNAME = ReaderHelper.GetString(dr, "DP Name"),
                CDPID = ReaderHelper.GetString(dr, "DP ID")
            }).ToList();
            return mNSDLDetailsSC;
        }

        private static List<ISINDetailsSC> FillISINDetails(DbDataReader vDbDataReader)
        {
            List<ISINDetailsSC> vISINDetailsSC = null;
            if (!vDbDataReader.HasRows) return null;
            // The ISIN code column alias is read as "ISIN " with a trailing space, and the status
            // comes from CSTATUS.
            vISINDetailsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ISINDetailsSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "FIRMNUMBER"),
                CISINNAME = ReaderHelper.GetString(dr, "ISIN Name"),
                CISIN = ReaderHelper.GetString(dr, "ISIN "),
                CSECURITYTYPEDESCRIPTION = ReaderHelper.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
                NISINPAIDUPVAL = ReaderHelper.GetDouble(dr, "NISINPAIDUPVAL"),
                CISINSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE")
            }).ToList();
            return vISINDetailsSC;
        }
        private static List<ISINDetailsSC> FillISINDetails(DbDataReader vDbDataReader, string vSearchType)
        {
            List<ISINDetailsSC> vISINDetailsSC = null;
            if (!vDbDataReader.HasRows) return null;
            // The exact, case-sensitive string "ISINDEMAT" is the only value that adds CISBANNED.
            // That flag is read without trimming, so its padding is kept.
            if (vSearchType == "ISINDEMAT")
            {
                vISINDetailsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ISINDetailsSC
                {
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "FIRMNUMBER"),
                    CISINNAME = ReaderHelper.GetString(dr, "ISIN Name"),
                    CISIN = ReaderHelper.GetString(dr, "ISIN "),
                    CSECURITYTYPEDESCRIPTION = ReaderHelper.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
                    NISINPAIDUPVAL = ReaderHelper.GetDouble(dr, "NISINPAIDUPVAL"),
                    CISINSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                    CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                    CISBANNED = ReaderHelper.GetStringWithoutTrim(dr, "CISBANNED")
                }).ToList();
            }
            else
            {
                vISINDetailsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ISINDetailsSC
                {
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "FIRMNUMBER"),
                    CISINNAME = ReaderHelper.GetString(dr, "ISIN Name"),
                    CISIN = ReaderHelper.GetString(dr, "ISIN "),
                    CSECURITYTYPEDESCRIPTION = ReaderHelper.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
                    NISINPAIDUPVAL = ReaderHelper.GetDouble(dr, "NISINPAIDUPVAL"),
                    CISINSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                    CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE")
                }).ToList();
            }
            return vISINDetailsSC;
        }

        /// <summary>
        /// Builds at most one ISINDetailsSC through ReaderHelper.Single. The paid-up value is read
        /// as Int32 here, whereas the list mappers read NISINPAIDUPVAL as a double.
        /// </summary>
        private static ISINDetailsSC FillISIN(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;
                return ReaderHelper.Single(vDbDataReader, dr =>
            {
                return new ISINDetailsSC
                {
                    CISINNAME = ReaderHelper.GetString(dr, "cisinshortname"),
                    CSECURITYTYPEDESCRIPTION = ReaderHelper.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
                    NISINPAIDUPVAL = ReaderHelper.GetInt32(dr, "nisinpaidupval"),
                };
            });
        }

        private static List<BankMasterSC> FillBanks(DbDataReader vDbDataReader)
        {
            List<BankMasterSC> mBankMasterSC = null;

            if (!vDbDataReader.HasRows) return null;
            // The MICR code comes from "Bank Code" and the name from "Bank Name".
            mBankMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BankMasterSC
            {
                CDPBANKMICRCODE = ReaderHelper.GetString(dr, "Bank Code"),
                CDPBANKNAME = ReaderHelper.GetString(dr, "Bank Name"),
            }).ToList();
            return mBankMasterSC;
        }

        private static List<SettlementSC> FillSettlementSC(DbDataReader vDbDataReader)
        {
            List<SettlementSC> mSettlementSC = null;
            if (!vDbDataReader.HasRows) return null;
            // Settlement start and end dates come from the aliases "Start Date" and "End Date".
            mSettlementSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SettlementSC
            {
                NFirmnumber = ReaderHelper.GetInt32(dr, "Firmnumber"),
                CSettlement = ReaderHelper.GetString(dr, "Settlement"),
                DStartDate = ReaderHelper.GetDateTime(dr, "Start Date"),
                DEndDate = ReaderHelper.GetDateTime(dr, "End Date")
            }).ToList();
            return mSettlementSC;
        }

        private static List<BookNoSC> FillBookNoSC(DbDataReader vDbDataReader)
        {
            List<BookNoSC> mBookNoSC = null;
            if (!vDbDataReader.HasRows) return null;
            // Book and slip numbers are read as Int64, and the slip number text is read separately
            // from CSLIPNO.
            mBookNoSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BookNoSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NBOOKNUMBER = ReaderHelper.GetInt64(dr, "NBOOKNUMBER"),
                NSTARTSLIPNO = ReaderHelper.GetInt64(dr, "NSTARTSLIPNO"),
                NENDSLIPNO = ReaderHelper.GetInt64(dr, "NENDSLIPNO"),
                CSLIPNO = ReaderHelper.GetString(dr, "CSLIPNO")
            }).ToList();
            return mBookNoSC;
        }

        private static List<UnPledgeHelpSC> FillmUnPledgeHelpSC(DbDataReader vDbDataReader)
        {
            List<UnPledgeHelpSC> mUnPledgeHelpSC = null;
            if (!vDbDataReader.HasRows) return null;
            // The pledge sequence number is read as Int64 from the alias "PSN Number". The pledgor
            // BOID and name come from "Pledger BO" and "Pledger Name".
            mUnPledgeHelpSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UnPledgeHelpSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "Firm Number"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "PSN Number"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "Pledger BO"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "Pledger Name")
            }).ToList();
            return mUnPledgeHelpSC;
        }

        private static List<ExternalUnPledgorAcceptRejectSC> FillExternalUnPledgorAcceptRejectSC(DbDataReader vDbDataReader)
        {
            List<ExternalUnPledgorAcceptRejectSC> mExternalUnPledgorAcceptRejectSC = null;
            if (!vDbDataReader.HasRows) return null;
            // Here the sequence number is read as Int32 while NDPID is read as Int64, matching the
            // column types this query returns.
            mExternalUnPledgorAcceptRejectSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ExternalUnPledgorAcceptRejectSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt32(dr, "NPLEDGESEQUENCENO"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CPLEDGORNAME = ReaderHelper.GetString(dr, "CPLEDGORNAME"),
                DDATEOFUNPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFUNPLEDGE"),
                NDPID = ReaderHelper.GetInt64(dr, "NDPID")
            }).ToList();
            return mExternalUnPledgorAcceptRejectSC;
        }

        public static List<ClientDetailsSC> FillUnFreezeISINClient(DbDataReader vDbDataReader)
        {
            string[] mColumns;
            List<ClientDetailsSC> vClientDetailsSC = null;

            if (!vDbDataReader.HasRows) return null;
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // Differs from FillClient in taking the internal reference from CFREEZEINTREFNO and
            // the freeze reason from CBACKOFFREEZREASON.
            vClientDetailsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ClientDetailsSC
            {
                CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", mColumns),
                CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME", mColumns),
                CBRANCHCODE = ReaderHelper.TryGetString(dr, "CBRANCHCODE", mColumns),
                CFAMILYCODE = ReaderHelper.TryGetString(dr, "CFAMILYCODE", mColumns),
                CDPSTATUSDESCRIPTION = ReaderHelper.TryGetString(dr, "CDPSTATUSDESCRIPTION", mColumns),
                CINTERNALREFERENCENO = ReaderHelper.TryGetString(dr, "CFREEZEINTREFNO", mColumns),
                CBRANCHNAME = ReaderHelper.TryGetString(dr, "CBRANCHNAME", mColumns),
                DACCOUNTOPENINGDATE = ReaderHelper.TryGetDateTime(dr, "DACCOUNTOPENINGDATE", mColumns),
                CFAMILYNAME = ReaderHelper.TryGetString(dr, "CFAMILYNAME", mColumns),
                CSECONDHOLDER = ReaderHelper.TryGetString(dr, "CSHFIRSTNAME", mColumns),
                CTHIRDHOLDER = ReaderHelper.TryGetString(dr, "CTHFIRSTNAME", mColumns),
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                CMAKER = ReaderHelper.TryGetString(dr, "CMAKER", mColumns),
                CITPANNUMBER = ReaderHelper.TryGetString(dr, "CITPANNUMBER", mColumns),
                CLDCLIENTCODE = ReaderHelper.TryGetString(dr, "CLDCLIENTCODE", mColumns),
                CBACKOFFICEFREEZ = ReaderHelper.TryGetString(dr, "CBACKOFFICEFREEZ", mColumns),
                CBACKOFFREEZREASON = ReaderHelper.TryGetString(dr, "CBACKOFFREEZREASON", mColumns)
            }).ToList();
            return vClientDetailsSC;
        }

        private static List<EarlyPayInClientsSC> FillEarlyPayInClientsSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;
            // Only two fields are kept: the early pay-in account from CEARLYPAYINACCOUNT and the
            // CM name.
            List<EarlyPayInClientsSC> vEarlyPayInClientsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new EarlyPayInClientsSC
            {
                CEARLYPAYINBOID = ReaderHelper.GetString(dr, "CEARLYPAYINACCOUNT"),
                CEARLYPAYINNAME = ReaderHelper.GetString(dr, "CCMNAME")
            }).ToList();

            return vEarlyPayInClientsSC;
        }

        private static List<BSDAChargesSC> FillBSDAChargesSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;
            // The firm number is read as Int16. CAMCCAL is filled from the CFEESDESC column while
            // CFEESDESC comes from cfeesdescription, so the two description-like fields come from
            // different columns.
            List<BSDAChargesSC> vBSDAChargesSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BSDAChargesSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt16(dr, "nfirmnumber"),
                CFEESCODE = ReaderHelper.GetString(dr, "cfeesmaincode"),
                CFEESDESC = ReaderHelper.GetString(dr, "cfeesdescription"),
                CAMCCAL = ReaderHelper.GetString(dr, "CFEESDESC"),
            }).ToList();
            return vBSDAChargesSC;
        }

        private static List<ClientDetailsSC> FillFinancialClient(DataTable vDataTable)
        {
            List<ClientDetailsSC> vClientDetailsSC = null;
            // Returns null for an empty table. It uses BLLConverter's DataRow readers because this
            // path gets a DataTable, not a reader.
            if (vDataTable.Rows.Count == 0) return null;
            string[] mColumns = BLLConverter.GetColumnNames(vDataTable);
            vClientDetailsSC = vDataTable.Rows.OfType<DataRow>().Select(dr => new ClientDetailsSC
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "cClientBoId"),
                CCLIENTNAME = BLLConverter.GetString(dr, "cClientName"),
                CBRANCHCODE = BLLConverter.GetString(dr, "cBranchCode"),
                CFAMILYCODE = BLLConverter.GetString(dr, "cFamilyCode"),
                CGROUPCODE = BLLConverter.GetString(dr, "cgroupcode")
            }).ToList();
            return vClientDetailsSC;
        }

        /// <summary>
        /// 16-Nov-2023: Services Performance (10C1_Dematform Compression) 
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        public static List<DematSCList> FillDematList(DataTable vDataTable)
        {
            List<DematSCList> vDematSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            // NDPID and the two dates use the TryGet readers, which pass the row with no column
            // list. The remaining fields use strict readers that expect their columns.
            vDematSC = vDataTable.Rows.OfType <DataRow>().Select(dr => new DematSCList
            {
                NDPID = BLLConverter.TryGetInt32(dr, "NDPID"),
                NTRANSACTION = BLLConverter.GetInt64(dr, "NTRANSACTION"),
                CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                DENTRYDATE = BLLConverter.TryGetDateTime(dr, "DENTRYDATE"),
                DDATEOFRECEIPT = BLLConverter.TryGetDateTime(dr, "DDATEOFRECEIPT"),
                NDRNNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
            }).ToList();
            return vDematSC;
        }

        private static List<BranchOperatorSC> FillOperatorDetails(DbDataReader vDataReader)
        {
            List<BranchOperatorSC> vBranchOperatorSC = null;

            if (!vDataReader.HasRows) return null;
            // Both the operator code and the operator name are taken from the single "User"
            // column.
            vBranchOperatorSC = vDataReader.Cast<DbDataRecord>().Select(dr => new BranchOperatorSC
            {
                coperatorcode = ReaderHelper.GetString(dr, "User"),
                coperatorname = ReaderHelper.GetString(dr, "User")
            }).ToList();
            return vBranchOperatorSC;
        }

        private static List<AutoLDImportInstructionsSC> FillGetAutoImportInstructions(DataTable vDataTable)
        {
            List<AutoLDImportInstructionsSC> mAutoLDImportInstructionsSC = null;
            // Has no empty-table check of its own, because its only caller in this class maps only
            // when rows exist.
            mAutoLDImportInstructionsSC = vDataTable.Rows.OfType<DataRow>().Select(dr => new AutoLDImportInstructionsSC
            {
                CINSTRUCTIONTYPE = BLLConverter.GetString(dr, "coption"), 
                CSLIPNO = BLLConverter.GetString(dr, "cslipnumbers"),
                NNOOFINSTRUCTIONS = BLLConverter.GetInt32(dr, "nnoofrecords")
            }).ToList();
            return mAutoLDImportInstructionsSC;
        }

        private static List<ClientDetailsSC> FillExternalMarginPledgorBoIDHelpSC(DbDataReader vDbDataReader)
        {

            List<ClientDetailsSC> vExternalMarginPledgorBoIDHelp = null;

            if (!vDbDataReader.HasRows) return null;
            // The pledgor BOID and name are read from the aliases "Pledgor Bo Id" and "Pledgor
            // Name" into client fields, so the list reuses ClientDetailsSC.
            vExternalMarginPledgorBoIDHelp = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ClientDetailsSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "Pledgor Bo Id"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "Pledgor Name")
            }).ToList();
            return vExternalMarginPledgorBoIDHelp;
        }

        public static List<UnFreezeClientDetailsListSC> FillFreezeClient(DbDataReader vDbDataReader)
        {
            string[] mColumns;
            List<UnFreezeClientDetailsListSC> vClientDetailsSC = null;

            if (!vDbDataReader.HasRows) return null;
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // Maps freeze rows including the freeze start date and the 64-bit freeze id that
            // identify which freeze to lift.
            vClientDetailsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UnFreezeClientDetailsListSC
            {
                CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", mColumns),
                CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME", mColumns),
                CBRANCHCODE = ReaderHelper.TryGetString(dr, "CBRANCHCODE", mColumns),
                CFAMILYCODE = ReaderHelper.TryGetString(dr, "CFAMILYCODE", mColumns),
                CDPSTATUSDESCRIPTION = ReaderHelper.TryGetString(dr, "CDPSTATUSDESCRIPTION", mColumns),
                CINTERNALREFERENCENO = ReaderHelper.TryGetString(dr, "CDPINTERNALREFERENCENO", mColumns),
                DFREEZEINITDATE = ReaderHelper.TryGetDateTime(dr, "DFREEZEINITDATE", mColumns),
                NFREEZEID = ReaderHelper.TryGetInt64(dr, "NFREEZEID", mColumns),
                CSECONDHOLDER = ReaderHelper.TryGetString(dr, "CSHFIRSTNAME", mColumns),
                CTHIRDHOLDER = ReaderHelper.TryGetString(dr, "CTHFIRSTNAME", mColumns),
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                CITPANNUMBER = ReaderHelper.TryGetString(dr, "CITPANNUMBER", mColumns),
                CLDCLIENTCODE = ReaderHelper.TryGetString(dr, "CLDCLIENTCODE", mColumns)
            }).ToList();
            return vClientDetailsSC;
        }

        private static List<PANEXEMPTSC> FillPanExmptcodeSC(DbDataReader vDbDataReader)
        {
            List<PANEXEMPTSC> vPANEXEMPTSC = null;

            if (!vDbDataReader.HasRows) return null;
            // Returns exemption code and description pairs for the PAN exemption combo.
            vPANEXEMPTSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new PANEXEMPTSC
            {
                CEXEMPTIONCODE = ReaderHelper.GetString(dr, "CEXEMPTIONCODE"),
                CEXEMPTIONDESCRIPTION = ReaderHelper.GetString(dr, "CEXEMPTIONDESCRIPTION")
            }).ToList();
            return vPANEXEMPTSC;
        }

        #endregion <<< END >>>

        #endregion <<< GET HELP LIST ENDS >>>
        #endregion <<< FUNCTIONS >>>
    }
}
