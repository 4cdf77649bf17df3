/*
 * Turns one database reader that carries many result sets into a single keyed ListContainer for
 * the client master form. FillAllData walks the reader strictly in order. Each block fills one
 * typed list or ComboBoxSource from the current result set, adds it under a fixed key, then calls
 * NextResult so the next block sees the next set. The container is only correct if the batched
 * query returns its result sets in exactly this order and count; in a few places two NextResult
 * calls run back to back and pass over a set unread. After the BO POA holder list is read, the
 * method sets the CPOAID flag on the client record held at index 1 of the container, so that
 * record must already be there by then.
 */
#region Using Directives
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using Model;
using DAL;
using DAL.DataFactory;
using DAL.SQLQuery;
using Model.Masters;
using Model.Masters.Client;
using Model.ExceptionHandling;
using Model.UtilityModel;
using BLL.ExceptionHandling;
using BLL.UtilityClasses;
using System.Linq;
#endregion

namespace BLL.Masters
{
    /// <summary>
    /// Handles Client Debit and Credit  Transaction of all products
    /// </summary>
    public sealed partial class ClientBLL
    {
        #region Private Methods
        /// <summary>
        ///  this method is used to fill all data from datareader to ListContainer
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <param name="vGetAll"></param>
        /// <param name="vPagerOption"></param>
        /// <returns></returns>
        private ListContainer FillAllData(DbDataReader vDbDataReader, bool vGetAll, string vPagerOption)
        {
            // A new container is created on every call and returned at the end. Every list below
            // is stored in it, so nothing from an earlier call carries over.
            ListContainer vListContainer = new ListContainer();

            #region Fill List of Objects & ComboBoxSource

            // Each local starts null and is assigned from the reader in the sequence below. CBS is
            // reused for dozens of result sets. That is sound because reassigning a local never
            // changes an object that was already passed to Add.
            List<ClientDetailsSC> CDSC = null;
            List<FeesMainCodeSC> FMCSC = null;
            List<RemissierSC> RSC = null;
            List<RemissierIndividualSC> RISC = null;
            List<RemissierCodeSC> RCSC = null;
            List<SubStatusSC> SSSC = null;
            List<StatusSC> SCMain = null;
            List<ProductSC> PROSC = null;
            ComboBoxSource CBS = null;
            List<MasterPOASC> MPSC = null;
            List<BranchMasterSC> BMSC = null;
            List<FamilyMasterSC> FMSC = null;
            List<BankMasterSC> BnkSC = null;
            List<SendEmailSC> SESC = null;
            List<BOPOAHolderSC> BPHSC = null;
            List<BOAutorisedSignatorySC> BASC = null;
            List<SMSOutputSC> smssc = null;
            List<FreezeSC> fsc = null;
            List<TrustSC> tsc = null;
            List<KraNonIndSC> vKraNonIndsc = null;
            List<UCCSC> ucc = null; 
            #region Fees Scheme
            // Holds the remissier fee scheme list. It is the only list added without a key.
            List<RemiFeesSchemeSC> rmfee = null;
            #endregion
            // These hold the POA signature records and the BO signature detail records. Both are
            // filled near the end, after the signature byte array.
            List<Model.POASignatureSC> lsPOASC = null;
            List<Model.Masters.ClientModify.BOSignatureSC> lsBOSC = null; 
            #endregion

            // This is set before the first Add. Later code reads the container by integer position
            // (vListContainer[1]) as well as by key.
            vListContainer.AllowIndexing = true;

            //List 0
            if (vPagerOption.Equals("Y")) CDSC = BLLHelpList.FillClient(vDbDataReader);
           
            // CDSC stays null unless vPagerOption is exactly "Y" (Equals is case-sensitive). The
            // "0_Client" entry is still added and the reader is still advanced, so every later
            // list stays on its own result set whether or not the client list was read. A null
            // vPagerOption throws NullReferenceException at the Equals call.
            vListContainer.Add("0_Client", CDSC);
            // Each NextResult moves to the following result set, and its bool result is never
            // checked. Every step below therefore assumes the batch supplies that set at this
            // exact position. Adding or removing one call shifts every later list onto the wrong
            // data.
            vDbDataReader.NextResult();

            //List 1
            FillClientDetails(vDbDataReader, CurrUserObj.CISDISABLEMASK, ref vListContainer);
            // FillClientDetails, called just above, takes the container by ref and adds list 1
            // itself rather than returning it. It is passed the current user's CISDISABLEMASK.
            // This log line records that mask and the login name on every load.
            WriteMessageLog("WPF", "Calling From BLL", "Call Mobile CISDISABLEMASK " + CurrUserObj.CISDISABLEMASK + "-" + CurrUserObj.LoginName);
            
            // The log call does not touch the reader, so this advance still moves off the client
            // detail set.
            vDbDataReader.NextResult();

            //List 2
            PROSC = FillProductSC(vDbDataReader);
            // Products, statuses and sub-statuses use dedicated Fill methods that return typed
            // lists instead of the generic ComboBoxSource helper.
            vListContainer.Add("2_Product", PROSC);
            vDbDataReader.NextResult();

            //List 3
            SCMain = FillStatusSC(vDbDataReader);
            // The status list is added under 3_Status, one position after products, matching its
            // place in the batch.
            vListContainer.Add("3_Status", SCMain);
            vDbDataReader.NextResult();

            //List 4
            SSSC = FillSubStatusSC(vDbDataReader);
            // Sub-statuses follow statuses directly.
            vListContainer.Add("4_SubStatus", SSSC);
            vDbDataReader.NextResult();

            //List 5
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCUSTOMERCATEGORY", "NCUSTOMERCATEGORYCODE", false);
            // From here most lists go through BLLHelper.FillComboBoxSource, which is given two
            // column names from the current result set and a bool. The number prefix on each key
            // matches the list comment above it.
            vListContainer.Add("5_Category", CBS);
            vDbDataReader.NextResult();

            //List 6
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCATDESC", "CODE", false);
            // Lists 6, 7, 12 and 23 all read the columns CCATDESC and CODE. Only their position in
            // the batch tells them apart, so their relative order must not change.
            vListContainer.Add("6_StaffRelative", CBS);
            vDbDataReader.NextResult();

            //List 7            
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCATDESC", "CODE", false);            
            // A null result from the helper skips the reordering and is added as it is.
            if (CBS != null)
            {
                // SingleOrDefault looks for the one entry whose CValueMember is null, empty or
                // whitespace. It throws InvalidOperationException if the set yields two or more
                // such entries. If there are none, it returns null and the list keeps the query's
                // order.
                var vR = CBS.SingleOrDefault(x => String.IsNullOrWhiteSpace(x.CValueMember));
                if (vR != null)
                {
                    // The blank entry is shown as a single space and moved to the top. Example:
                    // entries Mr, Mrs and a blank one become " ", Mr, Mrs.
                    vR.DisplayMember = " ";

                    // RemoveAt at the index found by IndexOf, then Insert at 0, moves the same
                    // object instead of copying it, so the DisplayMember change made above goes
                    // with it.
                    CBS.RemoveAt(CBS.IndexOf(vR));
                    CBS.Insert(0, vR);
                }
            }
            // The list is added after the reordering, so the stored title list has the blank entry
            // first when one exists.
            vListContainer.Add("7_Title", CBS);
            vDbDataReader.NextResult();

            //List 8
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATENAME", "CODE", false);
            // 8_State reads CSTATENAME and CODE. The KYC sections further down load their own
            // state lists from separate sets, using CSTATEDESC with different code columns.
            vListContainer.Add("8_State", CBS);
            vDbDataReader.NextResult();

            //List 9
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CTELDESCRIPTION", "CDESC", false);
            // The phone indicator list uses CDESC as its second column, unlike the numeric-style
            // code columns around it.
            vListContainer.Add("9_PhoneIndicator", CBS);
            vDbDataReader.NextResult();

            //List 10
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CNATIONDESCRIPTION", "CNATIONALITYCODE", false);
            // 10_Nationality reads CNATIONALITYCODE. It is a separate set from 27_Nationality1
            // further down.
            vListContainer.Add("10_Nationality", CBS);
            vDbDataReader.NextResult();

            //List 11
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCUSTOMEROCCUPATIONTYPE", "NCUSTOMEROCCUPATION", false);
            // Occupation uses NCUSTOMEROCCUPATION. The KYC occupation lists later use
            // COCCUPATIONDESC with suffixed code columns.
            vListContainer.Add("11_Occupation", CBS);
            vDbDataReader.NextResult();

            //List 12
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCATDESC", "CODE", false);
            // This gender list reads CCATDESC and CODE. The KYC gender lists later read
            // CGENDERDESC instead.
            vListContainer.Add("12_Gender", CBS);
            vDbDataReader.NextResult();

            //List 13
            BMSC = FillBranchMasterSC(vDbDataReader);
            // Branch and family masters are typed lists from their own Fill methods rather than
            // ComboBoxSource.
            vListContainer.Add("13_BranchName", BMSC);
            vDbDataReader.NextResult();

            //List 14
            FMSC = FillFamilyMasterSC(vDbDataReader);
            // The family master list sits between branches and bank account types.
            vListContainer.Add("14_FamilyName", FMSC);
            vDbDataReader.NextResult();

            //List 15
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CBANKACCOUNTTYPEDESC", "NBANKACCOUNTTYPE", false);
            // Bank account types are read here. Bank names come much later as list 47.
            vListContainer.Add("15_BankAccountType", CBS);
            vDbDataReader.NextResult();

            //List 16
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCURRENCYDESCRIPTION", "NCURRENCY", false);
            // Currency is list 16.
            vListContainer.Add("16_Currency", CBS);
            vDbDataReader.NextResult();

            //List 17
            CBS = BLLHelper.FillComboBoxSourceWithOutTrim(vDbDataReader, "CCUSTOMEREDUCATION", "CCUSTOMEREDUCATIONCODE", false);
            // Education is the only list in this method filled by FillComboBoxSourceWithOutTrim,
            // called just above, instead of FillComboBoxSource. Its code column is
            // CCUSTOMEREDUCATIONCODE.
            vListContainer.Add("17_Education", CBS);
            vDbDataReader.NextResult();

            //List 18
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CBILLINGDESCRIPTION", "NBILLINGFREQUENCY", false);
            // Lists 18 and 19 read the billing and statement frequency sets.
            vListContainer.Add("18_Billing", CBS);
            vDbDataReader.NextResult();

            //List 19
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEMENTDESCRIPTION", "NSTATEMENTFREQUENCY", false);
            // The statement frequency list is keyed 19_Statement.
            vListContainer.Add("19_Statement", CBS);
            vDbDataReader.NextResult();

            //List 20
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CGEODESCRIPTION", "CGEOCODE", false);
            // The geography list reads CGEODESCRIPTION and CGEOCODE.
            vListContainer.Add("20_GEO", CBS);
            vDbDataReader.NextResult();

            //List 21
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CAIDESCRIPTION", "NAICODE", false);
            // 21_AI reads CAIDESCRIPTION and NAICODE. It is a different set from the suffixed KYC
            // annual-income lists that read CAIDESC.
            vListContainer.Add("21_AI", CBS);
            vDbDataReader.NextResult();

            //List 22
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CLANGUAGEDESCRIPTION", "NLANGUAGECODE", false);
            // This entry must be looked up by the exact key 22_Launguage, spelled as it is here.
            vListContainer.Add("22_Launguage", CBS);
            vDbDataReader.NextResult();

            //List 23
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCATDESC", "CODE", false);
            // 23_Category4 is the last of the four CCATDESC/CODE lists. It is distinguished only
            // by its position.
            vListContainer.Add("23_Category4", CBS);
            vDbDataReader.NextResult();

            //List 24
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CPANCOPYENCLOSED1", false);
            // Lists 24 to 38 use code columns with the suffix 1 (CPANCOPYENCLOSED1, CCORSTATECODE1
            // and so on). The same description columns come back later with the suffixes 2, 3 and
            // NI, each from a result set of its own.
            vListContainer.Add("24_PanEnclosed", CBS);
            vDbDataReader.NextResult();

            //List 25
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CPANEXEMPTDESC", "CPANEXEMPTCODE1", false);
            // PAN exempt codes for suffix 1.
            vListContainer.Add("25_PanExemptedCode", CBS);
            vDbDataReader.NextResult();

            //List 26
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOMPANYDESC", "CCOMPANYCODE1", false);
            // 26_CompanyCode reads CCOMPANYCODE1. Companytypeni later reads CCOMPANYCODENI from
            // its own set.
            vListContainer.Add("26_CompanyCode", CBS);
            vDbDataReader.NextResult();

            //List 27
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CNATIONALITYDESC", "CNATIONALITYCODE1", false);
            // 27_Nationality1 differs from 10_Nationality in both its result set and its column
            // pair.
            vListContainer.Add("27_Nationality1", CBS);
            vDbDataReader.NextResult();

            //List 28
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CRESDSTATUSDESC", "CRESDSTATUSCODE1", false);
            // Residential status with suffix 1.
            vListContainer.Add("28_ResdStatusCode1", CBS);
            vDbDataReader.NextResult();

            //List 29
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CNRIPROOFDESC", "CNRIPROOFCODE1", false);
            // NRI proof with suffix 1.
            vListContainer.Add("29_NRIProofCode1", CBS);
            vDbDataReader.NextResult();

            //List 30
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CCORSTATECODE1", false);
            // The state list for the suffix-1 correspondence fields, read from CCORSTATECODE1.
            vListContainer.Add("30_CorState", CBS);
            vDbDataReader.NextResult();

            //List 31
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCORCOUNTRYCODE1", false);
            // The country list for CCORCOUNTRYCODE1.
            vListContainer.Add("31_CorCountry", CBS);
            vDbDataReader.NextResult();

            //List 32
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDRESSPROOFDESC", "CCORADDRESSPROOFCODE1", false);
            // The address proof list for CCORADDRESSPROOFCODE1.
            vListContainer.Add("32_CorAddProof", CBS);
            vDbDataReader.NextResult();

            //List 33
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CAIDESC", "CAICODE1", false);
            // 33_AICode1 reads CAIDESC with CAICODE1.
            vListContainer.Add("33_AICode1", CBS);
            vDbDataReader.NextResult();

            //List 34
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "COCCUPATIONDESC", "COCCUPATIONCODE1", false);
            // The key 34_Occupation holds the suffix-1 occupation list. It is separate from
            // 11_Occupation.
            vListContainer.Add("34_Occupation", CBS);
            vDbDataReader.NextResult();

            //List 35
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CMARITALSTATUSDESC", "CMARITALSTATUSCODE1", false);
            // Marital status with suffix 1.
            vListContainer.Add("35_MaritalStatus1", CBS);
            vDbDataReader.NextResult();

            //List 36
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CPEPSTATUSDESC", "CPEPSTATUSCODE1", false);
            // PEP status with suffix 1.
            vListContainer.Add("36_PEPStatus1", CBS);
            vDbDataReader.NextResult();

            //List 37
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCSUBMISSIONDESC", "CDOCSUBMISSIONCODE1", false);
            // Document submission with suffix 1.
            vListContainer.Add("37_DocSubmission1", CBS);
            vDbDataReader.NextResult();

            //List 38
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CPANEXEMPTIDPROOF1", false);
            // 38_PanExemptId closes the suffix-1 run. The next lists switch back to typed Fill
            // methods.
            vListContainer.Add("38_PanExemptId", CBS);
            vDbDataReader.NextResult();

            //List 39
            FMCSC = FillFeesMainCodeSC(vDbDataReader);
            // Lists 39 to 42 are typed lists for fee main codes, remissiers, individual remissiers
            // and SMS output.
            vListContainer.Add("39_FeesMainCode", FMCSC);
            vDbDataReader.NextResult();

            //List 40
            RSC = FillRemissierSC(vDbDataReader);
            // The remissier list is keyed 40_Remissier. The remissier code list comes separately
            // as 49_RemisserCode.
            vListContainer.Add("40_Remissier", RSC);
            vDbDataReader.NextResult();

            //List 41
            RISC = FillRemissierIndividualSC(vDbDataReader);
            // The individual remissier list follows directly after remissiers.
            vListContainer.Add("41_RemissierIndividual", RISC);
            vDbDataReader.NextResult();

            //List 42
            smssc = FillSMSOutputSC(vDbDataReader);
            // The SMS output list is the last set read before the skipped set.
            vListContainer.Add("42_SMSOutput", smssc);
            vDbDataReader.NextResult();

            //List 44
            vDbDataReader.NextResult();
            // Two NextResult calls run back to back before this fill, so the set in position 43 is
            // passed over unread. Example: after list 42 is read, the first advance lands on set
            // 43 and the second on set 44, which this call reads. The key numbering skips 43 to
            // match.
            BASC = FillBOAutorisedSignatorySC(vDbDataReader);
            vListContainer.Add("44_BOAutorisedSignatory", BASC);
            vDbDataReader.NextResult();

            //List 45
            SESC = FillSendEmailSC(vDbDataReader);
            // The send-email list is list 45.
            vListContainer.Add("45_SendEmail", SESC);
            vDbDataReader.NextResult();

            //List 46
            BPHSC = FillBOPOAHolderSC(vDbDataReader);
            // BPHSC is the BO POA holder list. Besides being stored, it decides the client's
            // CPOAID flag just below.
            vListContainer.Add("46_BOPOAHolder", BPHSC);
            // The item at position 1 is cast with as to ClientBaseSC, which assumes
            // FillClientDetails placed the client record there. If that item is not a
            // ClientBaseSC, the cast yields null and setting CPOAID throws NullReferenceException.
            if (vListContainer[1] != null)
            {
                // CPOAID is "Y" whenever FillBOPOAHolderSC returned a list object and "N" only
                // when it returned null. An empty but non-null list still gives "Y".
                if (BPHSC != null)
                    (vListContainer[1] as ClientBaseSC).CPOAID = "Y";
                else
                    (vListContainer[1] as ClientBaseSC).CPOAID = "N";
            }
            // The flag uses only the list already read, so advancing after it does not affect the
            // result.
            vDbDataReader.NextResult();

            //List 47
            BnkSC = FillBankMasterSC(vDbDataReader);
            // Bank names are list 47.
            vListContainer.Add("47_BankName", BnkSC);
            vDbDataReader.NextResult();

            //List 48
            MPSC = FillMasterPOAID(vDbDataReader);
            // Master POA IDs come from FillMasterPOAID.
            vListContainer.Add("48_MasterPOA", MPSC);
            vDbDataReader.NextResult();

            //List 49
            RCSC = FillRemissierCode(vDbDataReader);
            // Remissier codes are list 49, separate from the remissier list at 40.
            vListContainer.Add("49_RemisserCode", RCSC);
            vDbDataReader.NextResult();

            //List 50
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "cfeesmaincode", "sortcode", "NFirmNumber");
            // List 50 uses the FillComboBoxSource overload that takes a third column name,
            // NFirmNumber, in place of the bool. Its columns are given in lower case
            // (cfeesmaincode, sortcode).
            vListContainer.Add("50_FeesMaster", CBS);
            vDbDataReader.NextResult();

            //List 51
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "cannualreport", "nartype", false);
            // The annual report list reads the lower-case columns cannualreport and nartype.
            vListContainer.Add("51_AnnualRpt", CBS);
            vDbDataReader.NextResult();

            //List 52
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CExchShortCode", "NExchangeID", true);
            // The exchange list is the only one in this method passed true as the last argument.
            // From here on, keys drop the numeric prefix (Exchange, Freeze, Trust, RiskCategory).
            vListContainer.Add("Exchange", CBS);
            vDbDataReader.NextResult();

            fsc = FillFreezeSC(vDbDataReader);
            // Freeze records are a typed list from FillFreezeSC.
            vListContainer.Add("Freeze", fsc);
            vDbDataReader.NextResult();

            tsc = FillTrustSC(vDbDataReader);
            // Trust records are a typed list from FillTrustSC.
            vListContainer.Add("Trust", tsc);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCATEGORYDESC", "CCATEGORY", false);
            // RiskCategory reads CCATEGORYDESC and CCATEGORY. The CKYC groups later load their own
            // risk category lists under suffixed keys.
            vListContainer.Add("RiskCategory", CBS);
            vDbDataReader.NextResult();

           #region Fees Scheme
            // Fee scheme records for remissiers.
            rmfee = FillRemiFeesSchemeSC(vDbDataReader);
            // Unlike every other entry, this one goes through the Add overload that takes no key,
            // so none of the string keys set in this method points to it.
            vListContainer.Add(rmfee);
            vDbDataReader.NextResult();
           #endregion

            // Another back-to-back advance passes over one set unread. The BO signature data comes
            // from the set after the one that follows the fee scheme.
            vDbDataReader.NextResult();
            // FillBOSignature returns a byte array rather than a list. The array is stored under
            // BOSignatures as it is.
            byte[] ls = FillBOSignature(vDbDataReader);
            vListContainer.Add("BOSignatures", ls);
            vDbDataReader.NextResult();
            // POA signatures are filled by the static BussinessLogic.FillPOASignatureSC instead of
            // a method of this class.
            lsPOASC = BussinessLogic.FillPOASignatureSC(vDbDataReader);
            vListContainer.Add("POASignatures", lsPOASC);

            // List YesNo
            CBS = FillYesNo();
            // FillYesNo builds its list without the reader and consumes no result set. The
            // NextResult after it is what moves off the POA signature set.
            vListContainer.Add("YesNo", CBS);
            vDbDataReader.NextResult();

            // A back-to-back advance: the set right after the POA signatures is passed over, and
            // CASMode reads the next one.
            vDbDataReader.NextResult();
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCASDESC", "CCASMODE", false); ;
            // CASMode and CASFlag both read CCASDESC, each from its own set, and differ only in
            // the code column (CCASMODE versus CCASFLAG).
            vListContainer.Add("CASMode", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCASDESC", "CCASFLAG", false); ;
            // The CAS flag list.
            vListContainer.Add("CASFlag", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CPREFDPDESC", "CPREFDP", false); ;
            // The preferred DP list reads CPREFDPDESC and CPREFDP.
            vListContainer.Add("CASPreferDP", CBS);
            vDbDataReader.NextResult();
           
            //Nominee
            lsBOSC = FillBOSignatureSC(vDbDataReader);
            // This is a typed list of ClientModify.BOSignatureSC records. It is a separate entry
            // from the BOSignatures byte array stored earlier.
            vListContainer.Add("BOSignatureDetails", lsBOSC);
            vDbDataReader.NextResult();
            
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CRELATIONSHIP", "NRELATIONCODE", false);
            // Nominee relationship codes come from NRELATIONCODE.
            vListContainer.Add("NomineeRelationship", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CRESIDUALDESC", "CRESIDUALCODE", false);
            // Nominee residual flag codes come from CRESIDUALCODE.
            vListContainer.Add("NomineeResidualFlag", CBS);
            vDbDataReader.NextResult();

            //CKYCR
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CENTITYDESC", "CENTITYCODE1", false);
            // The CKYCR entries continue the suffix-1 columns from list 24 onward. These keys
            // carry no number, so only position in the batch ties each key to its set.
            vListContainer.Add("Entity", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CPANEXEMPTED1", false);
            // PanExempted reads CDOCIPVDESC with CPANEXEMPTED1, the same description column as
            // 24_PanEnclosed but a different code column.
            vListContainer.Add("PanExempted", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CUPDATEDESC", "CUPDATECODE1", false);
            // Update type codes with suffix 1.
            vListContainer.Add("UpdateType", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDRESSPROOFDESC", "CPFRADDRESSPROOFCODE1", false);
            // PFAddressCode, PFAState and PFACountry read the CPFR code columns with suffix 1.
            vListContainer.Add("PFAddressCode", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CPFRSTATECODE1", false);
            // The PF state list with suffix 1.
            vListContainer.Add("PFAState", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CPFRCOUNTRYCODE1", false);
            // The PF country list with suffix 1.
            vListContainer.Add("PFACountry", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CNATIONALITYOTHERS1", false);
            // NationalityOthers1 pairs the country description column with a nationality-others
            // code column, so the same country names serve a different field.
            vListContainer.Add("NationalityOthers1", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CDOCIPVCODE1", false);
            // The IPV document code list with suffix 1.
            vListContainer.Add("IPVDocCode1", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CGENDERDESC", "CGENDERCODE1", false);
            // GenderCode1 reads CGENDERDESC, unlike 12_Gender, which reads CCATDESC.
            vListContainer.Add("GenderCode1", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CAPPTYPEDESC", "CAPPTYPECODE", false);
            // AppTypeCode has no suffix and closes this part of the suffix-1 lookups.
            vListContainer.Add("AppTypeCode", CBS);
            vDbDataReader.NextResult();

            //CKYCR Individual2
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDRESSPROOFDESC", "CCORADDRESSPROOFCODE2", false);
            // The suffix-2 block repeats the suffix-1 lookups in its own order, with address
            // proof, country and state first. Each list must be read in exactly this sequence even
            // though many column names look interchangeable.
            vListContainer.Add("Coraddproof2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCORCOUNTRYCODE2", false);
            // The country list for CCORCOUNTRYCODE2.
            vListContainer.Add("Country2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CCORSTATECODE2", false);
            // The state list for CCORSTATECODE2.
            vListContainer.Add("States2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "COCCUPATIONDESC", "COCCUPATIONCODE2", false);
            // Occupation with suffix 2.
            vListContainer.Add("Occupation2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CAIDESC", "CAICODE2", false);
            // Annual income with suffix 2, keyed Anualincome2.
            vListContainer.Add("Anualincome2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CMARITALSTATUSDESC", "CMARITALSTATUSCODE2", false);
            // Marital status with suffix 2.
            vListContainer.Add("Maritalstatus2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CPEPSTATUSDESC", "CPEPSTATUSCODE2", false);
            // PEP status with suffix 2, keyed Tpepstatus2.
            vListContainer.Add("Tpepstatus2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCSUBMISSIONDESC", "CDOCSUBMISSIONCODE2", false);
            // Document submission with suffix 2.
            vListContainer.Add("Docsubmission2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CGENDERDESC", "CGENDERCODE2", false);
            // Gender with suffix 2.
            vListContainer.Add("Gendercode2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDRESSPROOFDESC", "CPFRADDRESSPROOFCODE2", false);
            // Pfadd2, Pfstate2 and Pfcountry2 mirror the suffix-1 PF lists.
            vListContainer.Add("Pfadd2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CPFRSTATECODE2", false);
            // The PF state list with suffix 2.
            vListContainer.Add("Pfstate2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CPFRCOUNTRYCODE2", false);
            // The PF country list with suffix 2.
            vListContainer.Add("Pfcountry2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CRESDSTATUSDESC", "CRESDSTATUSCODE2", false);
            // Residential status with suffix 2.
            vListContainer.Add("Resdstatus2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CNRIPROOFDESC", "CNRIPROOFCODE2", false);
            // NRI proof with suffix 2.
            vListContainer.Add("Nriprof2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CPANCOPYENCLOSED2", false);
            // Ipvdoc2, Panexempted2 and Ipvdoccode2 all read CDOCIPVDESC with different code
            // columns. Each is a separate result set, not a shared list.
            vListContainer.Add("Ipvdoc2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CPANEXEMPTED2", false);
            // Panexempted2 reads CPANEXEMPTED2.
            vListContainer.Add("Panexempted2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CPANEXEMPTDESC", "CPANEXEMPTCODE2", false);
            // PAN exempt codes with suffix 2.
            vListContainer.Add("Panexempt2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CPANEXEMPTIDPROOF2", false);
            // PAN exempt ID proof with suffix 2.
            vListContainer.Add("Panexemptproof2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CDOCIPVCODE2", false);
            // The IPV document code list with suffix 2.
            vListContainer.Add("Ipvdoccode2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CNATIONALITYDESC", "CNATIONALITYCODE2", false);
            // Nationality with suffix 2.
            vListContainer.Add("Nationality2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CNATIONALITYOTHERS2", false);
            // Others2 pairs country descriptions with CNATIONALITYOTHERS2 and ends the suffix-2
            // block.
            vListContainer.Add("Others2", CBS);
            vDbDataReader.NextResult();

            //CKYCR Individual 3
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDRESSPROOFDESC", "CCORADDRESSPROOFCODE3", false);
            // The suffix-3 block follows the suffix-2 order key for key, with 3 in place of 2. The
            // two blocks must stay in step with the query's set order.
            vListContainer.Add("Coraddproof3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCORCOUNTRYCODE3", false);
            // The country list for CCORCOUNTRYCODE3.
            vListContainer.Add("Country3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CCORSTATECODE3", false);
            // The state list for CCORSTATECODE3.
            vListContainer.Add("States3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "COCCUPATIONDESC", "COCCUPATIONCODE3", false);
            // Occupation with suffix 3.
            vListContainer.Add("Occupation3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CAIDESC", "CAICODE3", false);
            // Annual income with suffix 3.
            vListContainer.Add("Anualincome3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CMARITALSTATUSDESC", "CMARITALSTATUSCODE3", false);
            // Marital status with suffix 3.
            vListContainer.Add("Maritalstatus3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CPEPSTATUSDESC", "CPEPSTATUSCODE3", false);
            // PEP status with suffix 3.
            vListContainer.Add("Tpepstatus3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCSUBMISSIONDESC", "CDOCSUBMISSIONCODE3", false);
            // Document submission with suffix 3.
            vListContainer.Add("Docsubmission3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CGENDERDESC", "CGENDERCODE3", false);
            // Gender with suffix 3.
            vListContainer.Add("Gendercode3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDRESSPROOFDESC", "CPFRADDRESSPROOFCODE3", false);
            // The PF address proof list with suffix 3.
            vListContainer.Add("Pfadd3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CPFRSTATECODE3", false);
            // The PF state list with suffix 3.
            vListContainer.Add("Pfstate3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CPFRCOUNTRYCODE3", false);
            // The PF country list with suffix 3.
            vListContainer.Add("Pfcountry3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CRESDSTATUSDESC", "CRESDSTATUSCODE3", false);
            // Residential status with suffix 3.
            vListContainer.Add("Resdstatus3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CNRIPROOFDESC", "CNRIPROOFCODE3", false);
            // NRI proof with suffix 3.
            vListContainer.Add("Nriprof3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CPANCOPYENCLOSED3", false);
            // Ipvdoc3 reads CPANCOPYENCLOSED3.
            vListContainer.Add("Ipvdoc3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CPANEXEMPTED3", false);
            // Panexempted3 reads CPANEXEMPTED3.
            vListContainer.Add("Panexempted3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CPANEXEMPTDESC", "CPANEXEMPTCODE3", false);
            // PAN exempt codes with suffix 3.
            vListContainer.Add("Panexempt3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CPANEXEMPTIDPROOF3", false);
            // PAN exempt ID proof with suffix 3.
            vListContainer.Add("Panexemptproof3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CDOCIPVCODE3", false);
            // The IPV document code list with suffix 3.
            vListContainer.Add("Ipvdoccode3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CNATIONALITYDESC", "CNATIONALITYCODE3", false);
            // Nationality with suffix 3.
            vListContainer.Add("Nationality3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CNATIONALITYOTHERS3", false);
            // Others3 ends the suffix-3 block.
            vListContainer.Add("Others3", CBS);
            vDbDataReader.NextResult();

            //CKYCR Non individual
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDRESSPROOFDESC", "CCORADDRESSPROOFCODENI", false);
            // The NI block is shorter than the individual blocks. It loads no occupation, annual
            // income, marital status, gender or nationality lists, and it is followed directly by
            // the AI-suffixed lists.
            vListContainer.Add("Coraddproofni", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCORCOUNTRYCODENI", false);
            // The country list for CCORCOUNTRYCODENI.
            vListContainer.Add("Countryni", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CCORSTATECODENI", false);
            // The state list for CCORSTATECODENI.
            vListContainer.Add("Statesni", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CPEPSTATUSDESC", "CPEPSTATUSCODENI", false);
            // PEP status with the NI suffix.
            vListContainer.Add("Tpepstatusni", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCSUBMISSIONDESC", "CDOCSUBMISSIONCODENI", false);
            // Document submission with the NI suffix.
            vListContainer.Add("Docsubmissionni", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDRESSPROOFDESC", "CPFRADDRESSPROOFCODENI", false);
            // PF address proof with the NI suffix.
            vListContainer.Add("Pfaddni", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CPFRSTATECODENI", false);
            // PF state with the NI suffix.
            vListContainer.Add("Pfstateni", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CPFRCOUNTRYCODENI", false);
            // PF country with the NI suffix.
            vListContainer.Add("Pfcountryni", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CRESDSTATUSDESC", "CRESDSTATUSCODENI", false);
            // Residential status with the NI suffix.
            vListContainer.Add("Resdstatusni", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CNRIPROOFDESC", "CNRIPROOFCODENI", false);
            // NRI proof with the NI suffix.
            vListContainer.Add("Nriprofni", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CPANCOPYENCLOSEDNI", false);
            // Ipvdocni reads CPANCOPYENCLOSEDNI.
            vListContainer.Add("Ipvdocni", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CPANEXEMPTEDNI", false);
            // Panexemptedni reads CPANEXEMPTEDNI.
            vListContainer.Add("Panexemptedni", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CPANEXEMPTDESC", "CPANEXEMPTCODENI", false);
            // PAN exempt codes with the NI suffix.
            vListContainer.Add("Panexemptni", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CPANEXEMPTIDPROOFNI", false);
            // PAN exempt ID proof with the NI suffix.
            vListContainer.Add("Panexemptproofni", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CDOCIPVDESC", "CDOCIPVCODENI", false);
            // Ipvdoccodeni ends the NI lists.
            vListContainer.Add("Ipvdoccodeni", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCORCOUNTRYCODEAI", false);
            // Countryai, Statesai, Tpepstatusai and Relationai use code columns with the AI
            // suffix. Relationai reads CRELATIONSHIPDESC rather than the nominee CRELATIONSHIP
            // column.
            vListContainer.Add("Countryai", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATEDESC", "CCORSTATECODEAI", false);
            // The state list with the AI suffix.
            vListContainer.Add("Statesai", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CPEPSTATUSDESC", "CPEPSTATUSCODEAI", false);
            // PEP status with the AI suffix.
            vListContainer.Add("Tpepstatusai", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CRELATIONSHIPDESC", "CRELATIONSHIPCODEAI", false);
            // The relationship list with the AI suffix.
            vListContainer.Add("Relationai", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOMPANYDESC", "CCOMPANYCODENI", false);
            // Companytypeni comes after the AI lists, apart from the other NI lists.
            vListContainer.Add("Companytypeni", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CRISKCATEGORYDESC", "CRISKCATEGORYCKYC1", false);
            // The CKYC1 group loads risk category, holder type, holder type flag, account type,
            // two country lists, ID type, TIN country, both address flags and ID proof. Unlike
            // CKYC2 and CKYC3, it loads no CFATHERSPOUSEPREFIX lists.
            vListContainer.Add("Riskcategoryckyc1", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPECODECKYC1", false);
            // Holder type with the CKYC1 suffix.
            vListContainer.Add("Acholdertypeckyc1", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPEFLAGCODECKYC1", false);
            // Acholdertypeckyc1 and Acholdertypeflagckyc1 share CHOLDERTYPEDESC but come from
            // separate sets with different code columns.
            vListContainer.Add("Acholdertypeflagckyc1", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CACTYPEDESC", "CACTYPECODECKYC1", false);
            // Account type with the CKYC1 suffix.
            vListContainer.Add("Actypeckyc1", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODECKYC1", false);
            // Countryckyc1 and Countryofresdckyc1 both read CCOUNTRYDESC, each from its own set.
            vListContainer.Add("Countryckyc1", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODERESDCKYC1", false);
            // The country-of-residence list with the CKYC1 suffix.
            vListContainer.Add("Countryofresdckyc1", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDTYPEDESC", "CIDTYPECODECKYC1", false);
            // ID type with the CKYC1 suffix.
            vListContainer.Add("Idtypeckyc1", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODETINCKYC1", false);
            // The TIN country list with the CKYC1 suffix.
            vListContainer.Add("Countryoftinckyc1", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CPERADDTYPECODECKYC1", false);
            // Peraddflagckyc1 and Corraddflagckyc1 both read CADDTYPEDESC and differ in the code
            // column.
            vListContainer.Add("Peraddflagckyc1", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CCORRADDTYPECODECKYC1", false);
            // The correspondence address flag list with the CKYC1 suffix.
            vListContainer.Add("Corraddflagckyc1", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CIDPROOFCODECKYC1", false);
            // ID proof closes the CKYC1 group.
            vListContainer.Add("Idproofckyc1", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CRISKCATEGORYDESC", "CRISKCATEGORYCKYC2", false);
            // CKYC2 has the same lists as CKYC1 plus two prefix lists: one after account type and
            // one at the end.
            vListContainer.Add("Riskcategoryckyc2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPECODECKYC2", false);
            // Holder type with the CKYC2 suffix.
            vListContainer.Add("Acholdertypeckyc2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPEFLAGCODECKYC2", false);
            // Holder type flag with the CKYC2 suffix.
            vListContainer.Add("Acholdertypeflagckyc2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CACTYPEDESC", "CACTYPECODECKYC2", false);
            // Account type with the CKYC2 suffix.
            vListContainer.Add("Actypeckyc2", CBS);
            vDbDataReader.NextResult();

            // for showing fsflag, prefixpan
            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEPREFIX", "CFATHERSPOUSEPREFIXCKYC2", false);
            // Reads CFATHERSPOUSEPREFIX with the code column CFATHERSPOUSEPREFIXCKYC2.
            // Appmaidenprefixckyc2 reads the same description column with CAPPMAIDENPREFIXCKYC2.
            vListContainer.Add("Fsflagprefixckyc2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODECKYC2", false);
            // The country list with the CKYC2 suffix.
            vListContainer.Add("Countryckyc2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODERESDCKYC2", false);
            // The country-of-residence list with the CKYC2 suffix.
            vListContainer.Add("Countryofresdckyc2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDTYPEDESC", "CIDTYPECODECKYC2", false);
            // ID type with the CKYC2 suffix.
            vListContainer.Add("Idtypeckyc2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODETINCKYC2", false);
            // The TIN country list with the CKYC2 suffix.
            vListContainer.Add("Countryoftinckyc2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CPERADDTYPECODECKYC2", false);
            // The permanent address flag list with the CKYC2 suffix.
            vListContainer.Add("Peraddflagckyc2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CCORRADDTYPECODECKYC2", false);
            // The correspondence address flag list with the CKYC2 suffix.
            vListContainer.Add("Corraddflagckyc2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CIDPROOFCODECKYC2", false);
            // ID proof with the CKYC2 suffix.
            vListContainer.Add("Idproofckyc2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEPREFIX", "CAPPMAIDENPREFIXCKYC2", false);
            // The maiden prefix list ends CKYC2 here, after ID proof.
            vListContainer.Add("Appmaidenprefixckyc2", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CRISKCATEGORYDESC", "CRISKCATEGORYCKYC3", false);
            // CKYC3 follows the CKYC2 order exactly, with 3 in place of 2.
            vListContainer.Add("Riskcategoryckyc3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPECODECKYC3", false);
            // Holder type with the CKYC3 suffix.
            vListContainer.Add("Acholdertypeckyc3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPEFLAGCODECKYC3", false);
            // Holder type flag with the CKYC3 suffix.
            vListContainer.Add("Acholdertypeflagckyc3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CACTYPEDESC", "CACTYPECODECKYC3", false);
            // Account type with the CKYC3 suffix.
            vListContainer.Add("Actypeckyc3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEPREFIX", "CFATHERSPOUSEPREFIXCKYC3", false);
            // The father/spouse prefix list with the CKYC3 suffix.
            vListContainer.Add("Fsflagprefixckyc3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODECKYC3", false);
            // The country list with the CKYC3 suffix.
            vListContainer.Add("Countryckyc3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODERESDCKYC3", false);
            // The country-of-residence list with the CKYC3 suffix.
            vListContainer.Add("Countryofresdckyc3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDTYPEDESC", "CIDTYPECODECKYC3", false);
            // ID type with the CKYC3 suffix.
            vListContainer.Add("Idtypeckyc3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODETINCKYC3", false);
            // The TIN country list with the CKYC3 suffix.
            vListContainer.Add("Countryoftinckyc3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CPERADDTYPECODECKYC3", false);
            // The permanent address flag list with the CKYC3 suffix.
            vListContainer.Add("Peraddflagckyc3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CCORRADDTYPECODECKYC3", false);
            // The correspondence address flag list with the CKYC3 suffix.
            vListContainer.Add("Corraddflagckyc3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CIDPROOFCODECKYC3", false);
            // ID proof with the CKYC3 suffix.
            vListContainer.Add("Idproofckyc3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEPREFIX", "CAPPMAIDENPREFIXCKYC3", false);
            // The maiden prefix list closes CKYC3.
            vListContainer.Add("Appmaidenprefixckyc3", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPEFLAGCODECGRD", false);
            // The CGRD group reads the holder type flag before the holder type, the reverse of the
            // CKYC groups. It adds Fsflagcgrd from CFATHERSPOUSEFLAGDESC, and its risk category
            // comes near the end instead of first.
            vListContainer.Add("Acholdertypeflagcgrd", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPECODECGRD", false);
            // Holder type with the CGRD suffix.
            vListContainer.Add("Acholdertypecgrd", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CACTYPEDESC", "CACTYPECODECGRD", false);
            // Account type with the CGRD suffix.
            vListContainer.Add("Actypecgrd", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEFLAGDESC", "CFATHERSPOUSEFLAGCGRD", false);
            // Fsflagcgrd reads CFATHERSPOUSEFLAGDESC, a column the CKYC groups do not load.
            vListContainer.Add("Fsflagcgrd", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEPREFIX", "CFATHERSPOUSEPREFIXCGRD", false);
            // The father/spouse prefix list with the CGRD suffix.
            vListContainer.Add("Fsflagprefixcgrd", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODECGRD", false);
            // The country list with the CGRD suffix.
            vListContainer.Add("Countrycgrd", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODERESDCGRD", false);
            // The country-of-residence list with the CGRD suffix.
            vListContainer.Add("Countryofresdcgrd", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDTYPEDESC", "CIDTYPECODECGRD", false);
            // ID type with the CGRD suffix.
            vListContainer.Add("Idtypecgrd", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODETINCGRD", false);
            // The TIN country list with the CGRD suffix.
            vListContainer.Add("Countryoftincgrd", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CPERADDTYPECODECGRD", false);
            // The permanent address flag list with the CGRD suffix.
            vListContainer.Add("Peraddflagcgrd", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CCORRADDTYPECODECGRD", false);
            // The correspondence address flag list with the CGRD suffix.
            vListContainer.Add("Corraddflagcgrd", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CRISKCATEGORYDESC", "CRISKCATEGORYCGRD", false);
            // Risk category sits here in CGRD, after the address flags.
            vListContainer.Add("Riskcategorycgrd", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEPREFIX", "CAPPMAIDENPREFIXCGRD", false);
            // The maiden prefix list with the CGRD suffix.
            vListContainer.Add("Appmaidenprefixcgrd", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CIDPROOFCODECGRD", false);
            // ID proof closes CGRD.
            vListContainer.Add("Idproofcgrd", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPEFLAGCODECPOA", false);
            // The CPOA group follows the CGRD order list for list, with CPOA code columns.
            vListContainer.Add("Acholdertypeflagcpoa", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CHOLDERTYPEDESC", "CHOLDERTYPECODECPOA", false);
            // Holder type with the CPOA suffix.
            vListContainer.Add("Acholdertypecpoa", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CACTYPEDESC", "CACTYPECODECPOA", false);
            // Account type with the CPOA suffix.
            vListContainer.Add("Actypecpoa", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEFLAGDESC", "CFATHERSPOUSEFLAGCPOA", false);
            // The father/spouse flag list with the CPOA suffix.
            vListContainer.Add("Fsflagcpoa", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEPREFIX", "CFATHERSPOUSEPREFIXCPOA", false);
            // The father/spouse prefix list with the CPOA suffix.
            vListContainer.Add("Fsflagprefixcpoa", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODECPOA", false);
            // The country list with the CPOA suffix.
            vListContainer.Add("Countrycpoa", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODERESDCPOA", false);
            // The country-of-residence list with the CPOA suffix.
            vListContainer.Add("Countryofresdcpoa", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDTYPEDESC", "CIDTYPECODECPOA", false);
            // ID type with the CPOA suffix.
            vListContainer.Add("Idtypecpoa", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CCOUNTRYDESC", "CCOUNTRYCODETINCPOA", false);
            // The TIN country list with the CPOA suffix.
            vListContainer.Add("Countryoftincpoa", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CPERADDTYPECODECPOA", false);
            // The permanent address flag list with the CPOA suffix.
            vListContainer.Add("Peraddflagcpoa", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CADDTYPEDESC", "CCORRADDTYPECODECPOA", false);
            // The correspondence address flag list with the CPOA suffix.
            vListContainer.Add("Corraddflagcpoa", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CRISKCATEGORYDESC", "CRISKCATEGORYCPOA", false);
            // Risk category with the CPOA suffix.
            vListContainer.Add("Riskcategorycpoa", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CFATHERSPOUSEPREFIX", "CAPPMAIDENPREFIXCPOA", false);
            // The key is stored with a trailing space exactly as written here, so any lookup must
            // use the same string.
            vListContainer.Add("Appmaidenprefixcpoa ", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "CIDPROOFDESC", "CIDPROOFCODECPOA", false);
            // ID proof closes CPOA.
            vListContainer.Add("Idproofcpoa", CBS);
            vDbDataReader.NextResult();

            CBS = BLLHelper.FillComboBoxSource(vDbDataReader, "cbonafidedesc", "cbonafideflag", false);
            // The key is spelled BonafiedFlag, while its columns are the lower-case cbonafidedesc
            // and cbonafideflag.
            vListContainer.Add("BonafiedFlag", CBS);
            vDbDataReader.NextResult();

            ucc = FillUCCSC(vDbDataReader);
            // Client UCC records are a typed list from FillUCCSC.
            vListContainer.Add("ClientUcc", ucc);
            vDbDataReader.NextResult();

            //KraNonIndividual
            vKraNonIndsc = FillKraNonInd(vDbDataReader);
            // No NextResult follows this last fill, so the reader is left on the final result set
            // it read.
            vListContainer.Add("KraNonindividual", vKraNonIndsc);

            // This method never closes or disposes the reader.
            return vListContainer;
        }



        #endregion
    }
}
