/*
 * Turns the multi-result reader for the client master form into one ListContainer, reading the
 * sets one by one in a fixed order. Each entry comes from one of three sources: the combo helper,
 * given two column names; a fill method called without a qualifier, for the typed model rows; or
 * code alone, for the yes/no and UID verification lists, which never touch the reader. Partway
 * through, the client record at position 1 gets its CPOAID flag from the POA holder rows just
 * read, which ties those two reads together. A few sets are advanced past and never read. So the
 * number of NextResult calls, not the number of entries, has to match the sets the query returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using BelmeRa.DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Masters.ClientModify;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Transactions;
using BelmeRa.DAL;

namespace BLL.Masters
{
    public sealed partial class ClientBLL
    {

        /// <summary>
        /// Builds the keyed container for the client master form from one reader that holds many
        /// result sets, read strictly in order. Each block below calls NextResult once and then
        /// reads that set. Adding, removing or reordering a set in the query means moving the
        /// matching block here too. Otherwise every later list is filled from the wrong set.
        /// </summary>
        private ListContainer FillAllData(DbDataReader vDbDataReader, bool vGetAll, string vPagerOption)
        {
            // A new container is made on every call, so nothing carries over from one load to the
            // next. Every Add below, and those inside FillClientDetails through the ref argument,
            // go into this one instance.
            ListContainer vListContainer = new ListContainer();
            // Later code reads an entry by integer position, not only by key, so the order of Add
            // calls matters as well as their keys.
            vListContainer.AllowIndexing = true;

            //1
            List<ClientDetailsSC> vClientSC = null;
            // Each typed list local starts null and is assigned once, by its own fill call, just
            // before its Add. So a null entry in the result means that fill call returned null.
            // The exception is 0_Client, which stays null whenever the pager option is not Y.
            List<FeesMainCodeSC> vFeesMainCodeSC = null;
            List<RemissierSC> vRemissierSC = null;
            List<RemissierIndividualSC> vRemissierIndividualSC = null;
            List<RemissierCodeSC> vRemissierCodeSC = null;
            List<SubStatusSC> vSubStatusSC = null;
            List<StatusSC> vStatusSC = null;
            List<ProductSC> vProductSC = null;
            // vComboBoxSource is the one local reused for most lists. Reassigning it never changes
            // an entry already added, because Add was handed the reference the variable held at
            // that moment.
            ComboBoxSource vComboBoxSource = null;
            List<MasterPOASC> vMaterPOASC = null;
            List<BranchMasterSC> vBranchMasterSC = null;
            List<FamilyMasterSC> vFamilyMasterSC = null;
            List<BankMasterSC> vBankMasterSC = null;
            List<SendEmailSC> vSendEmailSC = null;
            List<BOPOAHolderSC> vBOPOAHolderSC = null;
            List<BOAutorisedSignatorySC> vBOAutorisedSignatorySC = null;
            List<SMSOutputSC> vSMSOutputSC = null;
            List<FreezeSC> vFreezeSC = null;
            List<TrustSC> vTrustSC = null;
            List<KraNonIndSC> vKraNonInd = null;
            List<UCCSC> vUCCSC = null;
            List<RemiFeesSchemeSC> vRemiFeesSchemeSC = null;
            List<POASignatureSC> vPOASignatureSC = null;
            List<BOSignatureSC> vBOSignatureSC = null;
            List<CLIENTAMCFEESSC> vClientAmcFeesSC = null;
            List<AICODESC> vAICodeSC = null;
            // vAddnlKYCSC on this line and both lists on the next are filled only in the last
            // stretch of the walk, after the AMC fee lists.
            List<FeesMasterSC> vFeesMasterSC = null; List<AdditionalKYCSC> vAddnlKYCSC = null;
            List<CDSLPOAFLAGSC> vCdslPoaFlagSC = null; List<ACOPERATIONMODESC> vAcOperationModeSC = null;

            // The client list is read only when the pager option is "Y". Otherwise "0_Client" is
            // still added, with a null value, so the entries after it keep their positions. A null
            // vPagerOption throws here.
            if (vPagerOption.Equals("Y"))
                vClientSC = BLLHelpList.FillClient(vDbDataReader);
            // The comparison with Y is ordinal and case-sensitive, so y or " Y" does not load the
            // client list. In that case the first set is left unread and the NextResult below just
            // moves past it.
            vListContainer.Add("0_Client", vClientSC);

            //2
            vDbDataReader.NextResult();
            // FillClientDetails adds its own entries through the ref container. The POA flag step
            // below treats position 1 as a ClientBaseSC, so this call must add the client record
            // first, right after "0_Client".
            FillClientDetails(vDbDataReader, CurrUserObj.CISDISABLEMASK, ref vListContainer);

            //3
            vDbDataReader.NextResult();
            // Keys carry a numeric prefix, but the prefix is only part of the name. The entry's
            // real position is the number of Adds made before it, including those inside
            // FillClientDetails, so the two need not agree.
            vProductSC = FillProductSC(vDbDataReader);
            vListContainer.Add("2_Product", vProductSC);

            //4
            vDbDataReader.NextResult();
            vStatusSC = FillStatusSC(vDbDataReader);
            vListContainer.Add("3_Status", vStatusSC);

            //5
            vDbDataReader.NextResult();
            vSubStatusSC = FillSubStatusSC(vDbDataReader);
            vListContainer.Add("4_SubStatus", vSubStatusSC);

            //6
            vDbDataReader.NextResult();
            // From here, most lists come from BLLHelper.FillComboBoxSource, called with the reader
            // on its current set, two column names and false. Only the column names and the key
            // change from call to call.
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCUSTOMERCATEGORY", "CCUSTOMERCATEGORYCODE", false);
            vListContainer.Add("5_Category", vComboBoxSource);

            //7
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCATDESC", "CODE", false);
            // This set is read with CCATDESC and CODE, the same pair used for 7_Title, 12_Gender
            // and 23_Category4. Those four lists differ only in their place in the reader, and
            // nothing here checks which set is which. Swapping two of those sets in the query
            // would fill the wrong lists.
            vListContainer.Add("6_StaffRelative", vComboBoxSource);

            //8
            vDbDataReader.NextResult();
            // This title list gets extra handling: its blank-value entry is moved to the top.
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCATDESC", "CODE", false);
            if (vComboBoxSource != null)
            {
                // SingleOrDefault throws if more than one row has a blank or whitespace value
                // member. With exactly one, that row is moved. With none, the list is left as
                // read.
                var vItemToRemove = vComboBoxSource.SingleOrDefault(x => string.IsNullOrWhiteSpace(x.CValueMember));
                if (vItemToRemove != null)
                {
                    // The blank row shows a single space as its text and is put first, so the
                    // title combo can show no choice.
                    vItemToRemove.DisplayMember = " ";
                    // Example: rows [Mr, blank, Ms] give index 1 for the blank row. RemoveAt(1)
                    // leaves [Mr, Ms], and Insert(0, row) gives [blank, Mr, Ms]. Removing before
                    // inserting keeps the row from appearing twice.
                    vComboBoxSource.RemoveAt(vComboBoxSource.IndexOf(vItemToRemove));
                    vComboBoxSource.Insert(0, vItemToRemove);
                }
            }
            // The title list is added even when the helper returned null, so 7_Title keeps its
            // slot either way.
            vListContainer.Add("7_Title", vComboBoxSource);

            //9
            vDbDataReader.NextResult();
            // 8_State reads CSTATENAME. The later state lists read CSTATEDESC with suffixed code
            // columns instead, so this set must return its own column name.
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATENAME", "CODE", false);
            vListContainer.Add("8_State", vComboBoxSource);

            //10
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CTELDESCRIPTION", "CDESC", false);
            vListContainer.Add("9_PhoneIndicator", vComboBoxSource);

            //11
            vDbDataReader.NextResult();
            // 10_Nationality reads CNATIONDESCRIPTION with CNATIONALITYCODE. 27_Nationality1 and
            // the later nationality lists use other column pairs, so each needs its own set in the
            // query.
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CNATIONDESCRIPTION", "CNATIONALITYCODE", false);
            vListContainer.Add("10_Nationality", vComboBoxSource);

            //12
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCUSTOMEROCCUPATIONTYPE", "CCDSLOCCUPATION", false);
            vListContainer.Add("11_Occupation", vComboBoxSource);

            //13
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCATDESC", "CODE", false);
            vListContainer.Add("12_Gender", vComboBoxSource);

            //14
            vDbDataReader.NextResult();
            // Branch and family lists are built by fill methods called without a qualifier rather
            // than by the combo helper. Their entries hold BranchMasterSC and FamilyMasterSC
            // items, not combo items.
            vBranchMasterSC = FillBranchMasterSC(vDbDataReader);
            vListContainer.Add("13_BranchName", vBranchMasterSC);

            //15
            vDbDataReader.NextResult();
            vFamilyMasterSC = FillFamilyMasterSC(vDbDataReader);
            vListContainer.Add("14_FamilyName", vFamilyMasterSC);

            //16
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CBANKACCOUNTTYPEDESC", "CBANKACCOUNTTYPE", false);
            vListContainer.Add("15_BankAccountType", vComboBoxSource);

            //17
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCURRENCYDESCRIPTION", "NCURRENCY", false);
            vListContainer.Add("16_Currency", vComboBoxSource);

            //18
            vDbDataReader.NextResult();
            // Education codes are read without trimming, unlike the other lists, so any padding in
            // the stored code is kept.
            vComboBoxSource = BLLHelper.FillComboBoxSourceWithOutTrim(vDbDataReader, "CCUSTOMEREDUCATION", "CCUSTOMEREDUCATIONCODE", false);
            vListContainer.Add("17_Education", vComboBoxSource);

            //19
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CBILLINGDESCRIPTION", "NBILLINGFREQUENCY", false);
            vListContainer.Add("18_Billing", vComboBoxSource);

            //20
            vDbDataReader.NextResult();
            // The code column name CCDSLSTATEMENTFREQUENCT is passed exactly as written, so the
            // set the query returns here must carry a column of that exact name.
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEMENTDESCRIPTION", "CCDSLSTATEMENTFREQUENCT", false);
            vListContainer.Add("19_Statement", vComboBoxSource);

            //21
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CGEODESCRIPTION", "CGEOCODE", false);
            vListContainer.Add("20_GEO", vComboBoxSource);

            //22
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CAIDESCRIPTION", "CAICODE", false);
            vListContainer.Add("21_AI", vComboBoxSource);

            //23
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CLANGUAGEDESCRIPTION", "NLANGUAGECODE", false);
            // The key 22_Launguage is spelled as written. Any lookup by key must use that same
            // spelling.
            vListContainer.Add("22_Launguage", vComboBoxSource);

            //24
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCATDESC", "CODE", false);
            vListContainer.Add("23_Category4", vComboBoxSource);

            //25
            vDbDataReader.NextResult();
            // From 24_PanEnclosed through 38_PanExemptId, every code column ends in 1. The
            // Proposed region further down repeats many of these description columns with code
            // columns ending in 2, 3, NI, AI and so on.
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CPANCOPYENCLOSED1", false);
            vListContainer.Add("24_PanEnclosed", vComboBoxSource);

            //26
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CPANEXEMPTDESC", "CPANEXEMPTCODE1", false);
            vListContainer.Add("25_PanExemptedCode", vComboBoxSource);

            //27
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOMPANYDESC", "CCOMPANYCODE1", false);
            vListContainer.Add("26_CompanyCode", vComboBoxSource);

            //28
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CNATIONALITYDESC", "CNATIONALITYCODE1", false);
            vListContainer.Add("27_Nationality1", vComboBoxSource);

            //29
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CRESDSTATUSDESC", "CRESDSTATUSCODE1", false);
            vListContainer.Add("28_ResdStatusCode1", vComboBoxSource);

            //30
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CNRIPROOFDESC", "CNRIPROOFCODE1", false);
            vListContainer.Add("29_NRIProofCode1", vComboBoxSource);

            //31
            vDbDataReader.NextResult();
            // CSTATEDESC and CCOUNTRYDESC recur many times below. Apart from reader order, only
            // the code column tells those sets apart.
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CCORSTATECODE1", false);
            vListContainer.Add("30_CorState", vComboBoxSource);

            //32
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCORCOUNTRYCODE1", false);
            vListContainer.Add("31_CorCountry", vComboBoxSource);

            //33
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDRESSPROOFDESC", "CCORADDRESSPROOFCODE1", false);
            vListContainer.Add("32_CorAddProof", vComboBoxSource);

            //34
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CAIDESC", "CAICODE1", false);
            vListContainer.Add("33_AICode1", vComboBoxSource);

            //35
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "COCCUPATIONDESC", "COCCUPATIONCODE1", false);
            vListContainer.Add("34_Occupation", vComboBoxSource);

            //36
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CMARITALSTATUSDESC", "CMARITALSTATUSCODE1", false);
            vListContainer.Add("35_MaritalStatus1", vComboBoxSource);

            //37
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CPEPSTATUSDESC", "CPEPSTATUSCODE1", false);
            vListContainer.Add("36_PEPStatus1", vComboBoxSource);

            //38
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCSUBMISSIONDESC", "CDOCSUBMISSIONCODE1", false);
            vListContainer.Add("37_DocSubmission1", vComboBoxSource);

            //39
            vDbDataReader.NextResult();
            // 38_PanExemptId reads CIDPROOFDESC. The same description column serves the
            // Panexemptproof and Idproof lists of the later groups.
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CPANEXEMPTIDPROOF1", false);
            vListContainer.Add("38_PanExemptId", vComboBoxSource);

            //40
            vDbDataReader.NextResult();
            // The run of combo lists pauses here and typed model lists begin. Each Fill...SC
            // method reads the reader at its current set by itself.
            vFeesMainCodeSC = FillFeesMainCodeSC(vDbDataReader);
            vListContainer.Add("39_FeesMainCode", vFeesMainCodeSC);

            //41
            vDbDataReader.NextResult();
            vRemissierSC = FillRemissierSC(vDbDataReader);
            vListContainer.Add("40_Remissier", vRemissierSC);

            //42
            vDbDataReader.NextResult();
            vRemissierIndividualSC = FillRemissierIndividualSC(vDbDataReader);
            vListContainer.Add("41_RemissierIndividual", vRemissierIndividualSC);

            //43
            vDbDataReader.NextResult();
            // 42_SMSOutput is the last key before the gap in the numeric prefixes, which comes
            // from the skipped set that follows.
            vSMSOutputSC = FillSMSOutputSC(vDbDataReader);
            vListContainer.Add("42_SMSOutput", vSMSOutputSC);

            //44
            vDbDataReader.NextResult();

            //45
            vDbDataReader.NextResult();
            // Two advances come before this read. The one under //44 moves past a set that nothing
            // reads, so this list comes from the set after it. No entry is added for the skipped
            // set, which is why the keys jump from 42_ to 44_.
            vBOAutorisedSignatorySC = FillBOAutorisedSignatorySC(vDbDataReader);
            vListContainer.Add("44_BOAutorisedSignatory", vBOAutorisedSignatorySC);

            //46
            vDbDataReader.NextResult();
            vSendEmailSC = FillSendEmailSC(vDbDataReader);
            vListContainer.Add("45_SendEmail", vSendEmailSC);

            //47
            vDbDataReader.NextResult();
            // The POA holder list is kept in vBOPOAHolderSC as well as being added, because the
            // step below uses it. If this read moved after that step, the local would still be
            // null there and CPOAID would always be set to N.
            vBOPOAHolderSC = FillBOPOAHolderSC(vDbDataReader);
            vListContainer.Add("46_BOPOAHolder", vBOPOAHolderSC);

            // Sets CPOAID on the client record from the POA holders just read. It is "Y" when at
            // least one holder has CPOASTATUS "N". It is "N" when there are no holders, the list
            // is null, or no holder has that status. If position 1 is not a ClientBaseSC, the "as"
            // cast gives null and the assignment throws.
            if (vListContainer[1] != null)
            {
                // Example: holders with CPOASTATUS Y, N and Y give a filtered list of one, so
                // CPOAID becomes Y. Holders with Y and Y, or an empty list, give zero and N. The
                // match is exact and case-sensitive, so n, or N with padding, does not count.
                if (vBOPOAHolderSC != null)
                {
                    // ToList never returns null, so only the Count check can be true in the test
                    // below.
                    var vlist = vBOPOAHolderSC.Where(x => x.CPOASTATUS == "N").ToList();
                    if (vlist == null || vlist.Count == 0)
                        (vListContainer[1] as ClientBaseSC).CPOAID = "N";
                    else
                        (vListContainer[1] as ClientBaseSC).CPOAID = "Y";
                }
                else
                    (vListContainer[1] as ClientBaseSC).CPOAID = "N";
            }

            //48
            vDbDataReader.NextResult();
            // The bank list follows the POA step. From here the walk goes back to plain reads with
            // no logic across lists until the lists built in code.
            vBankMasterSC = FillBankMasterSC(vDbDataReader);
            vListContainer.Add("47_BankName", vBankMasterSC);

            //49
            vDbDataReader.NextResult();
            vMaterPOASC = FillMasterPOAID(vDbDataReader);
            vListContainer.Add("48_MasterPOA", vMaterPOASC);

            //50
            vDbDataReader.NextResult();
            vRemissierCodeSC = FillRemissierCode(vDbDataReader);
            vListContainer.Add("49_RemisserCode", vRemissierCodeSC);

            //51
            vDbDataReader.NextResult();
            vFeesMasterSC = FillMasterFeesCode(vDbDataReader);
            vListContainer.Add("50_FeesMaster", vFeesMasterSC);

            //52
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "cannualreport", "CARTYPE", false);
            // 51_AnnualRpt is the last key with a numeric prefix. The key lowercase column name
            // cannualreport is passed to the helper exactly as written.
            vListContainer.Add("51_AnnualRpt", vComboBoxSource);

            //53
            vDbDataReader.NextResult();
            // The Exchange list passes true as the last argument, unlike the lists above, which
            // pass false.
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CExchShortCode", "CExchangeID", true);
            // From Exchange on, keys have no numeric prefix. Code that reads these entries by key
            // uses these plain names.
            vListContainer.Add("Exchange", vComboBoxSource);

            //54
            vDbDataReader.NextResult();
            vFreezeSC = FillFreezeSC(vDbDataReader);
            // Freeze and Trust are typed lists from fill methods called without a qualifier, each
            // reading one set in turn.
            vListContainer.Add("Freeze", vFreezeSC);

            //55
            vDbDataReader.NextResult();
            vTrustSC = FillTrustSC(vDbDataReader);
            vListContainer.Add("Trust", vTrustSC);

            //56
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCATEGORYDESC", "CCATEGORY", false);
            // RiskCategory reads CCATEGORYDESC with CCATEGORY. The risk category lists in the
            // CKYC, CGRD and CPOA groups read a different pair, CRISKCATEGORYDESC with suffixed
            // codes.
            vListContainer.Add("RiskCategory", vComboBoxSource);

            //57
            vDbDataReader.NextResult();
            vRemiFeesSchemeSC = FillRemiFeesSchemeSC(vDbDataReader);
            // The fees scheme list is added without a key, so it can be reached only by its
            // position.
            vListContainer.Add(vRemiFeesSchemeSC);

            //59
            vDbDataReader.NextResult();

            //60
            byte[] vBOSignaturePhoto = null;
            // The BO signature set is read as a raw byte array, not as a list.
            vDbDataReader.NextResult();
            // Two advances come before this read, one under //59 and one under //60. So one set
            // between the fees scheme set and this one is stepped over unread.
            vBOSignaturePhoto = FillBOSignature(vDbDataReader);
            // Whatever FillBOSignature returns, null or an array, takes this slot under
            // BOSignatures.
            vListContainer.Add("BOSignatures", vBOSignaturePhoto);

            //61
            vDbDataReader.NextResult();
            // POA signatures come from a static call on BussinessLogic rather than a method of
            // this class. It still reads the same reader at its current set.
            vPOASignatureSC = BussinessLogic.FillPOASignatureSC(vDbDataReader);
            vListContainer.Add("POASignatures", vPOASignatureSC);

            //62
            vComboBoxSource = FillYesNo();
            vListContainer.Add("YesNo", vComboBoxSource);

            //63
            vDbDataReader.NextResult();

            //64
            vDbDataReader.NextResult();

            //65
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCASDESC", "CCASMODE", false);
            vListContainer.Add("CASMode", vComboBoxSource);

            //66
            vDbDataReader.NextResult();
            // CASMode and CASFlag read the same CCASDESC description column with different code
            // columns, CCASMODE and CCASFLAG.
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCASDESC", "CCASFLAG", false);
            vListContainer.Add("CASFlag", vComboBoxSource);

            //67
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CPREFDPDESC", "CPREFDP", false);
            vListContainer.Add("CASPreferDP", vComboBoxSource);

            //68
            vDbDataReader.NextResult();
            // BOSignatureDetails holds the typed signature rows, kept apart from the raw
            // BOSignatures bytes added earlier.
            vBOSignatureSC = FillBOSignatureSC(vDbDataReader);
            vListContainer.Add("BOSignatureDetails", vBOSignatureSC);

            //69
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CRELATIONSHIP", "CRELATIONCODE", false);
            vListContainer.Add("NomineeRelationship", vComboBoxSource);

            //70
            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CRESIDUALDESC", "CRESIDUALCODE", false);
            vListContainer.Add("NomineeResidualFlag", vComboBoxSource);

            //71
            vDbDataReader.NextResult();
            #region Proposed

            // The first list in this region has no NextResult of its own, because the call just
            // above already advanced the reader.
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CENTITYDESC", "CENTITYCODE1", false);
            // Entity opens the Proposed region. Every list in it comes from its own set under a
            // plain key. The groups below differ in which lists they include and in what order, so
            // no group's layout can be copied to another.
            vListContainer.Add("Entity", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CPANEXEMPTED1", false);
            // PanExempted reads CDOCIPVDESC, a description column it shares with IPVDocCode1 and
            // with the Ipvdoc and Panexempted lists of later groups. Those are told apart only by
            // order and by code column.
            vListContainer.Add("PanExempted", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CUPDATEDESC", "CUPDATECODE1", false);
            vListContainer.Add("UpdateType", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDRESSPROOFDESC", "CPFRADDRESSPROOFCODE1", false);
            vListContainer.Add("PFAddressCode", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CPFRSTATECODE1", false);
            // PFAState and PFACountry, like PFAddressCode, read code columns ending in 1. They are
            // read here, not with the earlier suffix-1 lists.
            vListContainer.Add("PFAState", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CPFRCOUNTRYCODE1", false);
            vListContainer.Add("PFACountry", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CNATIONALITYOTHERS1", false);
            // NationalityOthers1 reads CCOUNTRYDESC, not a nationality description column, with
            // CNATIONALITYOTHERS1 as its code column.
            vListContainer.Add("NationalityOthers1", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CDOCIPVCODE1", false);
            // IPVDocCode1 has a suffix-1 code column but is read here in the Proposed region. Its
            // set sits at this point in the query, not alongside 24_PanEnclosed to 38_PanExemptId.
            vListContainer.Add("IPVDocCode1", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CGENDERDESC", "CGENDERCODE1", false);
            // GenderCode1 reads CGENDERDESC with CGENDERCODE1, a different pair from the CCATDESC
            // and CODE used by 12_Gender, so the two need separate sets.
            vListContainer.Add("GenderCode1", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CAPPTYPEDESC", "CAPPTYPECODE", false);
            // AppTypeCode has no numeric suffix in its column or its key, unlike its neighbours in
            // this region.
            vListContainer.Add("AppTypeCode", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDRESSPROOFDESC", "CCORADDRESSPROOFCODE2", false);
            // The second group starts here: 21 lists whose code columns end in 2, from
            // Coraddproof2 through Others2. The third group after it repeats the same 21 lists in
            // the same order with suffix 3.
            vListContainer.Add("Coraddproof2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCORCOUNTRYCODE2", false);
            vListContainer.Add("Country2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CCORSTATECODE2", false);
            vListContainer.Add("States2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "COCCUPATIONDESC", "COCCUPATIONCODE2", false);
            vListContainer.Add("Occupation2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CAIDESC", "CAICODE2", false);
            // The key is spelled Anualincome2 and reads CAICODE2. Lookups by key must use this
            // exact spelling, and the same goes for Anualincome3 later.
            vListContainer.Add("Anualincome2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CMARITALSTATUSDESC", "CMARITALSTATUSCODE2", false);
            vListContainer.Add("Maritalstatus2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CPEPSTATUSDESC", "CPEPSTATUSCODE2", false);
            vListContainer.Add("Tpepstatus2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCSUBMISSIONDESC", "CDOCSUBMISSIONCODE2", false);
            vListContainer.Add("Docsubmission2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CGENDERDESC", "CGENDERCODE2", false);
            vListContainer.Add("Gendercode2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDRESSPROOFDESC", "CPFRADDRESSPROOFCODE2", false);
            vListContainer.Add("Pfadd2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CPFRSTATECODE2", false);
            vListContainer.Add("Pfstate2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CPFRCOUNTRYCODE2", false);
            vListContainer.Add("Pfcountry2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CRESDSTATUSDESC", "CRESDSTATUSCODE2", false);
            vListContainer.Add("Resdstatus2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CNRIPROOFDESC", "CNRIPROOFCODE2", false);
            vListContainer.Add("Nriprof2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CPANCOPYENCLOSED2", false);
            // Ipvdoc2 reads the CPANCOPYENCLOSED2 code column. That matches 24_PanEnclosed in the
            // first group rather than the IPV code lists.
            vListContainer.Add("Ipvdoc2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CPANEXEMPTED2", false);
            vListContainer.Add("Panexempted2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CPANEXEMPTDESC", "CPANEXEMPTCODE2", false);
            vListContainer.Add("Panexempt2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CPANEXEMPTIDPROOF2", false);
            vListContainer.Add("Panexemptproof2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CDOCIPVCODE2", false);
            // Ipvdoccode2 is the list for CDOCIPVCODE2. It and Ipvdoc2 both read CDOCIPVDESC, so
            // only their order and code column separate them.
            vListContainer.Add("Ipvdoccode2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CNATIONALITYDESC", "CNATIONALITYCODE2", false);
            // Nationality2 reads CNATIONALITYDESC, the same description column as 27_Nationality1.
            vListContainer.Add("Nationality2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CNATIONALITYOTHERS2", false);
            // Others2 ends the second group. The next set starts the third.
            vListContainer.Add("Others2", vComboBoxSource);

            //3rd address

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDRESSPROOFDESC", "CCORADDRESSPROOFCODE3", false);
            // Each list in this third group has a counterpart above, ending in 2, built from the
            // same description column. The sets must come in the same 21-list order.
            vListContainer.Add("Coraddproof3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCORCOUNTRYCODE3", false);
            vListContainer.Add("Country3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CCORSTATECODE3", false);
            vListContainer.Add("States3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "COCCUPATIONDESC", "COCCUPATIONCODE3", false);
            vListContainer.Add("Occupation3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CAIDESC", "CAICODE3", false);
            vListContainer.Add("Anualincome3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CMARITALSTATUSDESC", "CMARITALSTATUSCODE3", false);
            vListContainer.Add("Maritalstatus3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CPEPSTATUSDESC", "CPEPSTATUSCODE3", false);
            vListContainer.Add("Tpepstatus3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCSUBMISSIONDESC", "CDOCSUBMISSIONCODE3", false);
            vListContainer.Add("Docsubmission3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CGENDERDESC", "CGENDERCODE3", false);
            vListContainer.Add("Gendercode3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDRESSPROOFDESC", "CPFRADDRESSPROOFCODE3", false);
            vListContainer.Add("Pfadd3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CPFRSTATECODE3", false);
            vListContainer.Add("Pfstate3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CPFRCOUNTRYCODE3", false);
            vListContainer.Add("Pfcountry3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CRESDSTATUSDESC", "CRESDSTATUSCODE3", false);
            vListContainer.Add("Resdstatus3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CNRIPROOFDESC", "CNRIPROOFCODE3", false);
            vListContainer.Add("Nriprof3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CPANCOPYENCLOSED3", false);
            vListContainer.Add("Ipvdoc3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CPANEXEMPTED3", false);
            vListContainer.Add("Panexempted3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CPANEXEMPTDESC", "CPANEXEMPTCODE3", false);
            vListContainer.Add("Panexempt3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CPANEXEMPTIDPROOF3", false);
            vListContainer.Add("Panexemptproof3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CDOCIPVCODE3", false);
            vListContainer.Add("Ipvdoccode3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CNATIONALITYDESC", "CNATIONALITYCODE3", false);
            vListContainer.Add("Nationality3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CNATIONALITYOTHERS3", false);
            // Others3 closes the third group.
            vListContainer.Add("Others3", vComboBoxSource);

            //ni 4

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDRESSPROOFDESC", "CCORADDRESSPROOFCODENI", false);
            // The ni group begins here with 15 lists. It has no occupation, income, marital,
            // gender, nationality or others lists, so its sets follow this shorter order, not that
            // of the second or third group.
            vListContainer.Add("Coraddproofni", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCORCOUNTRYCODENI", false);
            vListContainer.Add("Countryni", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CCORSTATECODENI", false);
            vListContainer.Add("Statesni", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CPEPSTATUSDESC", "CPEPSTATUSCODENI", false);
            vListContainer.Add("Tpepstatusni", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCSUBMISSIONDESC", "CDOCSUBMISSIONCODENI", false);
            vListContainer.Add("Docsubmissionni", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDRESSPROOFDESC", "CPFRADDRESSPROOFCODENI", false);
            vListContainer.Add("Pfaddni", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CPFRSTATECODENI", false);
            vListContainer.Add("Pfstateni", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CPFRCOUNTRYCODENI", false);
            vListContainer.Add("Pfcountryni", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CRESDSTATUSDESC", "CRESDSTATUSCODENI", false);
            vListContainer.Add("Resdstatusni", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CNRIPROOFDESC", "CNRIPROOFCODENI", false);
            vListContainer.Add("Nriprofni", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CPANCOPYENCLOSEDNI", false);
            vListContainer.Add("Ipvdocni", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CPANEXEMPTEDNI", false);
            vListContainer.Add("Panexemptedni", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CPANEXEMPTDESC", "CPANEXEMPTCODENI", false);
            vListContainer.Add("Panexemptni", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CPANEXEMPTIDPROOFNI", false);
            vListContainer.Add("Panexemptproofni", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CDOCIPVCODENI", false);
            // Ipvdoccodeni is the last ni list.
            vListContainer.Add("Ipvdoccodeni", vComboBoxSource);

            // new ai

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCORCOUNTRYCODEAI", false);
            // The ai group reads five sets. The first four are country, state, PEP status and
            // relationship, with code columns ending in AI. The fifth is a company type list whose
            // code column and key end in NI, not AI.
            vListContainer.Add("Countryai", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CCORSTATECODEAI", false);
            vListContainer.Add("Statesai", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CPEPSTATUSDESC", "CPEPSTATUSCODEAI", false);
            vListContainer.Add("Tpepstatusai", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CRELATIONSHIPDESC", "CRELATIONSHIPCODEAI", false);
            vListContainer.Add("Relationai", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOMPANYDESC", "CCOMPANYCODENI", false);
            // Companytypeni reads CCOMPANYCODENI. It is a second company list beside
            // 26_CompanyCode, which reads CCOMPANYCODE1.
            vListContainer.Add("Companytypeni", vComboBoxSource);

            //VER kyc 1 CKYC

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CRISKCATEGORYDESC", "CRISKCATEGORYCKYC1", false);
            // The first CKYC group holds 11 lists with code columns ending in CKYC1. Unlike the
            // second and third CKYC groups, it has no father or spouse prefix list and no maiden
            // prefix list.
            vListContainer.Add("Riskcategoryckyc1", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPECODECKYC1", false);
            // Acholdertypeckyc1 and Acholdertypeflagckyc1 read the same CHOLDERTYPEDESC column
            // with different code columns. Their order in the query decides which is which.
            vListContainer.Add("Acholdertypeckyc1", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPEFLAGCODECKYC1", false);
            vListContainer.Add("Acholdertypeflagckyc1", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CACTYPEDESC", "CACTYPECODECKYC1", false);
            vListContainer.Add("Actypeckyc1", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODECKYC1", false);
            vListContainer.Add("Countryckyc1", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODERESDCKYC1", false);
            // Countryckyc1, Countryofresdckyc1 and Countryoftinckyc1 all read CCOUNTRYDESC. Only
            // their code columns and order keep them apart.
            vListContainer.Add("Countryofresdckyc1", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDTYPEDESC", "CIDTYPECODECKYC1", false);
            vListContainer.Add("Idtypeckyc1", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODETINCKYC1", false);
            vListContainer.Add("Countryoftinckyc1", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CPERADDTYPECODECKYC1", false);
            vListContainer.Add("Peraddflagckyc1", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CCORRADDTYPECODECKYC1", false);
            // The permanent and correspondence address type lists share CADDTYPEDESC. This pairing
            // repeats in every later group.
            vListContainer.Add("Corraddflagckyc1", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CIDPROOFCODECKYC1", false);
            vListContainer.Add("Idproofckyc1", vComboBoxSource);

            //2

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CRISKCATEGORYDESC", "CRISKCATEGORYCKYC2", false);
            // The second CKYC group has 13 lists. They are the CKYC1 lists plus Fsflagprefixckyc2
            // after Actypeckyc2 and Appmaidenprefixckyc2 at the end. The third group below has the
            // same 13 in the same order.
            vListContainer.Add("Riskcategoryckyc2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPECODECKYC2", false);
            vListContainer.Add("Acholdertypeckyc2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPEFLAGCODECKYC2", false);
            vListContainer.Add("Acholdertypeflagckyc2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CACTYPEDESC", "CACTYPECODECKYC2", false);
            vListContainer.Add("Actypeckyc2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEPREFIX", "CFATHERSPOUSEPREFIXCKYC2", false);
            // The Fsflagprefix and Appmaidenprefix lists both read the CFATHERSPOUSEPREFIX
            // description column, here and in the later groups.
            vListContainer.Add("Fsflagprefixckyc2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODECKYC2", false);
            vListContainer.Add("Countryckyc2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODERESDCKYC2", false);
            vListContainer.Add("Countryofresdckyc2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDTYPEDESC", "CIDTYPECODECKYC2", false);
            vListContainer.Add("Idtypeckyc2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODETINCKYC2", false);
            vListContainer.Add("Countryoftinckyc2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CPERADDTYPECODECKYC2", false);
            vListContainer.Add("Peraddflagckyc2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CCORRADDTYPECODECKYC2", false);
            vListContainer.Add("Corraddflagckyc2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CIDPROOFCODECKYC2", false);
            vListContainer.Add("Idproofckyc2", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEPREFIX", "CAPPMAIDENPREFIXCKYC2", false);
            vListContainer.Add("Appmaidenprefixckyc2", vComboBoxSource);

            //3

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CRISKCATEGORYDESC", "CRISKCATEGORYCKYC3", false);
            // Third CKYC group, suffix CKYC3, laid out like the second.
            vListContainer.Add("Riskcategoryckyc3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPECODECKYC3", false);
            vListContainer.Add("Acholdertypeckyc3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPEFLAGCODECKYC3", false);
            vListContainer.Add("Acholdertypeflagckyc3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CACTYPEDESC", "CACTYPECODECKYC3", false);
            vListContainer.Add("Actypeckyc3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEPREFIX", "CFATHERSPOUSEPREFIXCKYC3", false);
            vListContainer.Add("Fsflagprefixckyc3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODECKYC3", false);
            vListContainer.Add("Countryckyc3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODERESDCKYC3", false);
            vListContainer.Add("Countryofresdckyc3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDTYPEDESC", "CIDTYPECODECKYC3", false);
            vListContainer.Add("Idtypeckyc3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODETINCKYC3", false);
            vListContainer.Add("Countryoftinckyc3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CPERADDTYPECODECKYC3", false);
            vListContainer.Add("Peraddflagckyc3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CCORRADDTYPECODECKYC3", false);
            vListContainer.Add("Corraddflagckyc3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CIDPROOFCODECKYC3", false);
            vListContainer.Add("Idproofckyc3", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEPREFIX", "CAPPMAIDENPREFIXCKYC3", false);
            vListContainer.Add("Appmaidenprefixckyc3", vComboBoxSource);

            //CGRD

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPEFLAGCODECGRD", false);
            // The CGRD group reads 14 lists. It reads the holder type flag list before the holder
            // type list, the reverse of the CKYC groups. It also adds a father or spouse flag list
            // that the CKYC groups lack.
            vListContainer.Add("Acholdertypeflagcgrd", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPECODECGRD", false);
            vListContainer.Add("Acholdertypecgrd", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CACTYPEDESC", "CACTYPECODECGRD", false);
            vListContainer.Add("Actypecgrd", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEFLAGDESC", "CFATHERSPOUSEFLAGCGRD", false);
            // Fsflagcgrd reads CFATHERSPOUSEFLAGDESC, a different description column from the
            // prefix list that follows it.
            vListContainer.Add("Fsflagcgrd", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEPREFIX", "CFATHERSPOUSEPREFIXCGRD", false);
            vListContainer.Add("Fsflagprefixcgrd", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODECGRD", false);
            vListContainer.Add("Countrycgrd", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODERESDCGRD", false);
            vListContainer.Add("Countryofresdcgrd", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDTYPEDESC", "CIDTYPECODECGRD", false);
            vListContainer.Add("Idtypecgrd", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODETINCGRD", false);
            vListContainer.Add("Countryoftincgrd", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CPERADDTYPECODECGRD", false);
            vListContainer.Add("Peraddflagcgrd", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CCORRADDTYPECODECGRD", false);
            vListContainer.Add("Corraddflagcgrd", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CRISKCATEGORYDESC", "CRISKCATEGORYCGRD", false);
            // Riskcategorycgrd comes after the address type lists here. In the CKYC groups, the
            // risk category is read first.
            vListContainer.Add("Riskcategorycgrd", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEPREFIX", "CAPPMAIDENPREFIXCGRD", false);
            vListContainer.Add("Appmaidenprefixcgrd", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CIDPROOFCODECGRD", false);
            // Idproofcgrd is the last CGRD list.
            vListContainer.Add("Idproofcgrd", vComboBoxSource);

            //CPOA

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPEFLAGCODECPOA", false);
            // The CPOA group matches CGRD list for list and in the same order, with code columns
            // ending in CPOA.
            vListContainer.Add("Acholdertypeflagcpoa", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPECODECPOA", false);
            vListContainer.Add("Acholdertypecpoa", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CACTYPEDESC", "CACTYPECODECPOA", false);
            vListContainer.Add("Actypecpoa", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEFLAGDESC", "CFATHERSPOUSEFLAGCPOA", false);
            vListContainer.Add("Fsflagcpoa", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEPREFIX", "CFATHERSPOUSEPREFIXCPOA", false);
            vListContainer.Add("Fsflagprefixcpoa", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODECPOA", false);
            vListContainer.Add("Countrycpoa", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODERESDCPOA", false);
            vListContainer.Add("Countryofresdcpoa", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDTYPEDESC", "CIDTYPECODECPOA", false);
            vListContainer.Add("Idtypecpoa", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODETINCPOA", false);
            vListContainer.Add("Countryoftincpoa", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CPERADDTYPECODECPOA", false);
            vListContainer.Add("Peraddflagcpoa", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CCORRADDTYPECODECPOA", false);
            vListContainer.Add("Corraddflagcpoa", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CRISKCATEGORYDESC", "CRISKCATEGORYCPOA", false);
            vListContainer.Add("Riskcategorycpoa", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEPREFIX", "CAPPMAIDENPREFIXCPOA", false);
            // The key is used here exactly as written, and readers of the container must use the
            // same string.
            vListContainer.Add("Appmaidenprefixcpoa ", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CIDPROOFCODECPOA", false);
            // Idproofcpoa ends the CPOA group. The lists after it are not part of any group.
            vListContainer.Add("Idproofcpoa", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "cbonafidedesc", "cbonafideflag", false);
            vListContainer.Add("BonafiedFlag", vComboBoxSource);


            vDbDataReader.NextResult();
            // From here the walk mixes typed lists from fill methods called without a qualifier
            // with a few combo lists. Each still takes one set in turn.
            vUCCSC = FillUCCSC(vDbDataReader);
            vListContainer.Add("ClientUcc", vUCCSC);

            vDbDataReader.NextResult();
            vClientAmcFeesSC = FillCLIENTAMCFEES(vDbDataReader);
            // ClientAmcfees and ClientAmcfeesHelp come from consecutive sets, with the fee rows
            // first and the help list next.
            vListContainer.Add("ClientAmcfees", vClientAmcFeesSC);

            vDbDataReader.NextResult();
            // This overload takes a third column name instead of the bool flag, so each item also
            // carries the firm number column.
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CAMCSCHEMECODE", "SORTCODE", "NFIRMNUMBER");
            vListContainer.Add("ClientAmcfeesHelp", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CSOURCEDESC", "CACOPENSOURCE", false);
            vListContainer.Add("AcOpenSource", vComboBoxSource);

            vDbDataReader.NextResult();
            vComboBoxSource = BLLHelper.FillComboBoxSource(vDbDataReader, "CVERIFICATIONDESC", "CVERIFICATIONCODE", false);
            vListContainer.Add("PanVerify", vComboBoxSource);

            vDbDataReader.NextResult();
            vAICodeSC = FillAICodeSC(vDbDataReader);
            // AICode is a typed AICODESC list, separate from the 21_AI and 33_AICode1 combos read
            // earlier.
            vListContainer.Add("AICode", vAICodeSC);

            vDbDataReader.NextResult();
            vAddnlKYCSC = FillAdditionalKYCDtls(vDbDataReader);
            vListContainer.Add("AddnlKYC", vAddnlKYCSC);

            vDbDataReader.NextResult();
            vCdslPoaFlagSC = FillCdslPoaFlagSC(vDbDataReader);
            vListContainer.Add("CdslPoaFlag", vCdslPoaFlagSC);

            vDbDataReader.NextResult();
            vAcOperationModeSC = FillAcOperationModeSC(vDbDataReader);
            vListContainer.Add("AcOperationMode", vAcOperationModeSC);

            vDbDataReader.NextResult();
            // KraNonindividual is the last set this method reads. Everything added after it is
            // built in code, so the reader is left on this set when the method returns.
            vKraNonInd = FillKraNonInd(vDbDataReader);
            vListContainer.Add("KraNonindividual", vKraNonInd);

            // The nine UID verification lists are built in code and read no result set. Each key
            // gets the result of its own call rather than one shared value.
            vComboBoxSource = FillComboBoxSourceForUIDFLAG();
            vListContainer.Add("FirstUidVerify", vComboBoxSource);

            vComboBoxSource = FillComboBoxSourceForUIDFLAG();
            vListContainer.Add("SecondUidVerify", vComboBoxSource);

            vComboBoxSource = FillComboBoxSourceForUIDFLAG();
            vListContainer.Add("ThirdUidVerify", vComboBoxSource);

            vComboBoxSource = FillComboBoxSourceForUIDFLAG();
            vListContainer.Add("FirstNomineeUidVerify", vComboBoxSource);

            vComboBoxSource = FillComboBoxSourceForUIDFLAG();
            vListContainer.Add("SecondNomineeUidVerify", vComboBoxSource);

            vComboBoxSource = FillComboBoxSourceForUIDFLAG();
            vListContainer.Add("ThirdNomineeUidVerify", vComboBoxSource);

            vComboBoxSource = FillComboBoxSourceForUIDFLAG();
            vListContainer.Add("Nominee1GuardianUidVerify", vComboBoxSource);

            vComboBoxSource = FillComboBoxSourceForUIDFLAG();
            vListContainer.Add("Nominee2GuardianUidVerify", vComboBoxSource);

            vComboBoxSource = FillComboBoxSourceForUIDFLAG();
            // Nominee3GuardianUidVerify is the last Add, so it holds the highest position in the
            // container.
            vListContainer.Add("Nominee3GuardianUidVerify", vComboBoxSource);
            #endregion

            // The returned container holds every list in its Add order, and any caller reading by
            // position relies on that order.
            return vListContainer;
        }

    }
}
