/*
 * Sends one client modification to the database as a single stored-procedure call, with its inputs
 * drawn from the nested sections of a ClientParamSC. The constructor hands the current user to
 * DALBase. SaveClientModify creates the command and calls DALDatabase.SetResult on it. It then
 * adds input parameters section by section: holders, addresses, bank, other details, three
 * nominees with their guardians, file names, minor, PMS, signature and UCC. It passes the finished
 * command to Analyser.AnalyseParameter, executes it and reads the outcome through
 * DALDatabase.GetResult. Any exception goes to DALException.SendException, the command is disposed
 * in finally, and a failed call returns an empty string.
 */
#region Using
using System;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters.Client;
using System.Data.Common;
using System.Data;
using BelmeRa.Model;
using DAL;
#endregion

namespace DAL.Masters
{
    /// <summary>
    /// Sealed data-access class built on DALBase. It declares no fields of its own. The
    /// currentDatabase it uses is reached through the base class, so the database it talks to is
    /// whichever one the base supplies.
    /// </summary>
    public sealed class ClientModifyDAL : DALBase
    {
        #region Constructor
        /// <summary>
        /// Forwards the caller's UserSC to DALBase and does nothing else. SaveClientModify reads
        /// currentDatabase from the base class and adds no state of its own, so one instance can
        /// serve repeated saves for the same user.
        /// </summary>
        public ClientModifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }
        #endregion
        #region Save

        /// <summary>
        /// Maps the whole ClientParamSC graph onto the inputs of one stored procedure, runs it once
        /// and returns the string read back by DALDatabase.GetResult. Every nested section used
        /// below must be non-null, because each is dereferenced without a check. This covers
        /// ClientBaseSC, the holder, address, bank and other-detail objects, NomineeSC to
        /// NomineeSC3, BackOfficeSecondSC, MinorDetailSC, PMSDetailsSC, BOPOAHolderSC,
        /// ModifyBOSignatureSC and ModifyUCCHolderSC. A null one throws inside the try and reaches
        /// the catch, and the method then returns the empty string.
        /// </summary>
        public string SaveClientModify(ClientParamSC vClientParamSC, int vFirmNumber, string vUact, string vOptionList)
        {
            // Starts empty and is assigned only after the procedure has run, so any failure before
            // the read-back leaves the empty string as the return value.
            string strReturnValue = string.Empty;
            // Declared outside the try and set to null so the finally block can tell whether a
            // command was ever created. If GetStoredProcCommand itself throws, there is nothing to
            // dispose.
            DbCommand dbCmd = null;
            // Command creation, every parameter add, execution and the read-back form one
            // protected region. A failure at any step skips all later steps, including execution,
            // so a partly built parameter list is never executed.
            try
            {
                // Creates a command for the named stored procedure. Every parameter added below is
                // attached to this one command object, which is executed once and then disposed in
                // finally.
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslbomodifynew.sp_clientbomodify");

                // Called on the fresh command before any input is added, and paired with
                // DALDatabase.GetResult after execution. The method's return value comes from that
                // pair, so both calls must stay on the same command object.
                DALDatabase.SetResult(currentDatabase, dbCmd);
                // The firm number is declared as a 16-bit integer even though the argument is an
                // int, so the declared type covers only -32768 to 32767.
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int16, vFirmNumber);
                // vUact is passed through as a string; this method neither checks nor transforms
                // it.
                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, vUact);
                // The client id comes from ClientBaseSC. The same object also supplies the
                // first-holder fields, the receipt date, the signatory revert status and every
                // pin-change flag except the PMS one.
                currentDatabase.AddInParameter(dbCmd, "icclientboid", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTBOID);
               // Formats the receipt date with a digits-only custom pattern: two-digit day,
               // two-digit month, four-digit year, then hour on a 24-hour clock, minutes and
               // seconds. That gives a 14-character string (2+2+4+2+2+2). The pattern contains no
               // separator characters, so unlike the dd/MM/yyyy dates further down, no culture
               // separator is inserted.
               string vModifyDate = vClientParamSC.ClientBaseSC.DRECEIPTDATE.ToString("ddMMyyyyHHmmss");
                // The receipt date travels as text rather than as a date type. Any change to the
                // format string above changes the exact text the procedure receives.
                currentDatabase.AddInParameter(dbCmd, "icreceiptdate", DbType.String, vModifyDate);
                currentDatabase.AddInParameter(dbCmd, "icoptionlist", DbType.String, vClientParamSC.iCImportFileName2);
                // First-holder block. Each value is read from ClientBaseSC and sent as a string
                // exactly as held, with no trimming, defaulting or null substitution in this
                // method.
                currentDatabase.AddInParameter(dbCmd, "icresoncode_fh", DbType.String, vClientParamSC.ClientBaseSC.CREASONCODE);
                currentDatabase.AddInParameter(dbCmd, "icsuffix_fh", DbType.String, vClientParamSC.ClientBaseSC.CSUFFIX);
                currentDatabase.AddInParameter(dbCmd, "icfirstname_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTFIRSTNAME);
                currentDatabase.AddInParameter(dbCmd, "icmiddlename_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTMIDDLENAME);
                currentDatabase.AddInParameter(dbCmd, "iclastname_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTLASTNAME);
                currentDatabase.AddInParameter(dbCmd, "icfatherhusband_fh", DbType.String, vClientParamSC.ClientBaseSC.CFATHERHUSBANDNAME);
                currentDatabase.AddInParameter(dbCmd, "icaddress1_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTADDRESS1);
                currentDatabase.AddInParameter(dbCmd, "icaddress2_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTADDRESS2);
                currentDatabase.AddInParameter(dbCmd, "icaddress3_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTADDRESS3);
                currentDatabase.AddInParameter(dbCmd, "iccity_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTCITY);
                currentDatabase.AddInParameter(dbCmd, "iccountry_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTCOUNTRY);
                currentDatabase.AddInParameter(dbCmd, "icpin_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTPINCODE);
                // The FORMASk and FORMASK members are sent for phone here and for email below.
                // This choice of member recurs for phone, email and pan values across the holder,
                // nominee and minor sections.
                currentDatabase.AddInParameter(dbCmd, "icphone_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTTELEPHONENOFORMASk);
                currentDatabase.AddInParameter(dbCmd, "icfax_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTFAXNO);
                currentDatabase.AddInParameter(dbCmd, "ictitle_fh", DbType.String, vClientParamSC.ClientBaseSC.CTITLE);
                currentDatabase.AddInParameter(dbCmd, "icstate_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTSTATE);
                currentDatabase.AddInParameter(dbCmd, "icisdcode_fh", DbType.String, vClientParamSC.ClientBaseSC.CISDCODE);
                // The first holder's email, the mentally-disable value and the smart-registration
                // indicator are all sent as plain strings taken directly from ClientBaseSC.
                currentDatabase.AddInParameter(dbCmd, "icemailaddress_fh", DbType.String, vClientParamSC.ClientBaseSC.CEMAILADDRESSFORMASK);
                currentDatabase.AddInParameter(dbCmd, "icmentallydisable_fh", DbType.String, vClientParamSC.ClientBaseSC.CMENTALLYDISABLE);
                currentDatabase.AddInParameter(dbCmd, "icsmartregind_fh", DbType.String, vClientParamSC.ClientBaseSC.CSMARTREGIND);
                // Change flags such as this pin-change indicator are sent alongside the data they
                // qualify, so the procedure receives the new values and their flags in the same
                // call.
                currentDatabase.AddInParameter(dbCmd, "iCFIRSTPINCHG_fh", DbType.String, vClientParamSC.ClientBaseSC.CFIRSTPINCHG);
                // Most sections end with a revert status parameter: first holder here, then second
                // and third holder, permanent address, bank, other details, each nominee and
                // guardian, signatories, POA, other details 2, minor, PMS, signature and UCC. One
                // call can therefore carry a separate status value per section.
                currentDatabase.AddInParameter(dbCmd, "icFirstholdrevert", DbType.String, vClientParamSC.ClientBaseSC.CFirstHolderRevertStatus);

                // Second-holder block. Every value from here to the section's revert status is
                // read from ModifySecondHolderSC, ending with its uid flag, pan-verify flag and
                // revert status.
                currentDatabase.AddInParameter(dbCmd, "icresoncode_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHREASONCODE);
                currentDatabase.AddInParameter(dbCmd, "icsuffix_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHSUFFIX);
                currentDatabase.AddInParameter(dbCmd, "icfirstname_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHFIRSTNAME);
                currentDatabase.AddInParameter(dbCmd, "icmiddlename_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHMIDDLENAME);
                currentDatabase.AddInParameter(dbCmd, "iclastname_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHLASTNAME);
                currentDatabase.AddInParameter(dbCmd, "icfatherhusband_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHFATHERHUSBANDNAME);
                currentDatabase.AddInParameter(dbCmd, "icpannumber_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHITPANNUMBERFORMASK);
                currentDatabase.AddInParameter(dbCmd, "icitcircleward_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHITWARDDISTRICT);
                currentDatabase.AddInParameter(dbCmd, "icuid_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHUID);
                currentDatabase.AddInParameter(dbCmd, "icaddress1_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERADD1);
                currentDatabase.AddInParameter(dbCmd, "icaddress2_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERADD2);
                currentDatabase.AddInParameter(dbCmd, "icaddress3_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERADD3);
                currentDatabase.AddInParameter(dbCmd, "iccity_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERCITY);
                currentDatabase.AddInParameter(dbCmd, "icstate_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERSTATE);
                currentDatabase.AddInParameter(dbCmd, "iccountry_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERCOUNTRY);
                currentDatabase.AddInParameter(dbCmd, "icpin_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERPIN);
                currentDatabase.AddInParameter(dbCmd, "icisdcode_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERISDCODE);
                currentDatabase.AddInParameter(dbCmd, "icmobile_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERMOBILEFORMASK);
                currentDatabase.AddInParameter(dbCmd, "icemail_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDEREEMAILFORMASK);
                currentDatabase.AddInParameter(dbCmd, "ictitle_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHTITLE);
                currentDatabase.AddInParameter(dbCmd, "icuidflag_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHUIDSTATUS);
                currentDatabase.AddInParameter(dbCmd, "icpanverifyflag_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHPANVERIFYFLAG);
                currentDatabase.AddInParameter(dbCmd, "icsecondholdrevert", DbType.String, vClientParamSC.ModifySecondHolderSC.CSecondHolderRevertStatus);

                // The third-holder block mixes two sources. This reason code, and the ISD code,
                // mobile, email, uid flag and pan-verify flag, are read from CTH-prefixed members
                // of ModifySecondHolderSC. The suffix, names, identifiers, address, title and
                // revert status come from ModifyThirdHolderSC. Both objects must be non-null
                // whenever this method runs.
                currentDatabase.AddInParameter(dbCmd, "icresoncode_th", DbType.String, vClientParamSC.ModifySecondHolderSC.CTHREASONCODE);
                // From here the suffix, names, father or husband name, pan, ward district, uid and
                // address lines are read from ModifyThirdHolderSC under CTH-prefixed names.
                currentDatabase.AddInParameter(dbCmd, "icsuffix_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHSUFFIX);
                currentDatabase.AddInParameter(dbCmd, "icfirstname_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHFIRSTNAME);
                currentDatabase.AddInParameter(dbCmd, "icmiddlename_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHMIDDLENAME);
                currentDatabase.AddInParameter(dbCmd, "iclastname_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHLASTNAME);
                currentDatabase.AddInParameter(dbCmd, "icfatherhusband_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHFATHERHUSBANDNAME);
                currentDatabase.AddInParameter(dbCmd, "icpannumber_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHITPANNUMBERFORMASK);
                currentDatabase.AddInParameter(dbCmd, "icitcircleward_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHITWARDDISTRICT);
                currentDatabase.AddInParameter(dbCmd, "icuid_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHUID);
                currentDatabase.AddInParameter(dbCmd, "icaddress1_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHIRDHOLDERADD1);
                currentDatabase.AddInParameter(dbCmd, "icaddress2_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHIRDHOLDERADD2);
                currentDatabase.AddInParameter(dbCmd, "icaddress3_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHIRDHOLDERADD3);
                currentDatabase.AddInParameter(dbCmd, "iccity_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHIRDHOLDERCITY);
                currentDatabase.AddInParameter(dbCmd, "icstate_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHIRDHOLDERSTATE);
                currentDatabase.AddInParameter(dbCmd, "iccountry_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHIRDHOLDERCOUNTRY);
                currentDatabase.AddInParameter(dbCmd, "icpin_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHIRDHOLDERPIN);
                // Read from ModifySecondHolderSC, like the reason code at the head of this block.
                // The mobile and email values that follow, and the uid and pan-verify flags after
                // the title, do the same.
                currentDatabase.AddInParameter(dbCmd, "icisdcode_th", DbType.String, vClientParamSC.ModifySecondHolderSC.CTHIRDHOLDERISDCODE);
                currentDatabase.AddInParameter(dbCmd, "icmobile_th", DbType.String, vClientParamSC.ModifySecondHolderSC.CTHIRDHOLDERMOBILEFORMASK);
                currentDatabase.AddInParameter(dbCmd, "icemail_th", DbType.String, vClientParamSC.ModifySecondHolderSC.CTHIRDHOLDEREMAILFORMASK);
                currentDatabase.AddInParameter(dbCmd, "ictitle_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHTITLE);
                currentDatabase.AddInParameter(dbCmd, "icuidflag_th", DbType.String, vClientParamSC.ModifySecondHolderSC.CTHUIDSTATUS);
                currentDatabase.AddInParameter(dbCmd, "icpanverifyflag_th", DbType.String, vClientParamSC.ModifySecondHolderSC.CTHPANVERIFYFLAG);
                currentDatabase.AddInParameter(dbCmd, "icThirdholdrevert", DbType.String, vClientParamSC.ModifyThirdHolderSC.CThirdHolderRevertStatus);

                // Permanent-address block. The address lines, city, country, pin, fax, state and
                // revert status come from ModifyPermanentSC under CP-prefixed names.
                currentDatabase.AddInParameter(dbCmd, "icaddress1_pa", DbType.String, vClientParamSC.ModifyPermanentSC.CPCLIENTADDRESS1);
                currentDatabase.AddInParameter(dbCmd, "icaddress2_pa", DbType.String, vClientParamSC.ModifyPermanentSC.CPCLIENTADDRESS2);
                currentDatabase.AddInParameter(dbCmd, "icaddress3_pa", DbType.String, vClientParamSC.ModifyPermanentSC.CPCLIENTADDRESS3);
                currentDatabase.AddInParameter(dbCmd, "iccity_pa", DbType.String, vClientParamSC.ModifyPermanentSC.CPCLIENTCITY);
                currentDatabase.AddInParameter(dbCmd, "iccountry_pa", DbType.String, vClientParamSC.ModifyPermanentSC.CPCLIENTCOUNTRY);
                currentDatabase.AddInParameter(dbCmd, "icpin_pa", DbType.String, vClientParamSC.ModifyPermanentSC.CPCLIENTPINCODE);
                currentDatabase.AddInParameter(dbCmd, "icfax_pa", DbType.String, vClientParamSC.ModifyPermanentSC.CPCLIENTFAXNO);
                currentDatabase.AddInParameter(dbCmd, "icstate_pa", DbType.String, vClientParamSC.ModifyPermanentSC.CPCLIENTSTATE);
                // The permanent-address pin-change flag is taken from ClientBaseSC, not
                // ModifyPermanentSC. The caller must set it on the base object even when only the
                // permanent address changes.
                currentDatabase.AddInParameter(dbCmd, "icpermaddrpinchgcfirstpinchg_pa", DbType.String, vClientParamSC.ClientBaseSC.CPERMADDRPINCHG);
                currentDatabase.AddInParameter(dbCmd, "icPermenentAddressrevert", DbType.String, vClientParamSC.ModifyPermanentSC.CPerAddressDetailsRevertStatus);

                // Bank-detail block from ModifyBankDetails. The code, account number, branch,
                // CECS, dividend value and account type go as strings, while the bank id and
                // NCURRENY go as 32-bit integers.
                currentDatabase.AddInParameter(dbCmd, "icdividendbankcode_bd", DbType.String, vClientParamSC.ModifyBankDetails.CDIVIDENDBANKCODE);
                currentDatabase.AddInParameter(dbCmd, "icdividendbankacno_bd", DbType.String, vClientParamSC.ModifyBankDetails.CDIVIDENDBANKACNO);
                currentDatabase.AddInParameter(dbCmd, "individendbankid_bd", DbType.Int32, vClientParamSC.ModifyBankDetails.NDIVIDENDBANKID);
                currentDatabase.AddInParameter(dbCmd, "icdividendbankbranch_bd ", DbType.String, vClientParamSC.ModifyBankDetails.CDIVIDENDBANKBRANCH);
                currentDatabase.AddInParameter(dbCmd, "icecs_bd", DbType.String, vClientParamSC.ModifyBankDetails.CECS);
                currentDatabase.AddInParameter(dbCmd, "icdividendbank_bd", DbType.String, vClientParamSC.ModifyBankDetails.CDIVIDEND);
                currentDatabase.AddInParameter(dbCmd, "icdividendbankactype_bd", DbType.String, vClientParamSC.ModifyBankDetails.CDIVIDENDBANKACTYPE);
                currentDatabase.AddInParameter(dbCmd, "incurrency_bd", DbType.Int32, vClientParamSC.ModifyBankDetails.NCURRENY);
                currentDatabase.AddInParameter(dbCmd, "icBankDetrevert", DbType.String, vClientParamSC.ModifyBankDetails.CBankDetailsRevertStatus);


                // Unlike the masked fields that send their FORMASK member unconditionally, this
                // line chooses at run time. If CITPANNUMBER contains two adjacent asterisks (an
                // ordinal match, as in "AB**12"), CITPANNUMBERFORMASK is sent. Otherwise
                // CITPANNUMBER itself is sent; "AB*12", with one asterisk, goes as is. A null
                // CITPANNUMBER throws here and the whole save ends in the catch block.
                currentDatabase.AddInParameter(dbCmd, "icpannumber_od", DbType.String, (vClientParamSC.ModifyOtherDetails.CITPANNUMBER.Contains("**") == true ? vClientParamSC.ModifyOtherDetails.CITPANNUMBERFORMASK : vClientParamSC.ModifyOtherDetails.CITPANNUMBER));
                currentDatabase.AddInParameter(dbCmd, "iccircleward_od", DbType.String, vClientParamSC.ModifyOtherDetails.CITCIRCLEWARDDISTRICT);
                currentDatabase.AddInParameter(dbCmd, "ictaxdeductionstatus_od", DbType.String, vClientParamSC.ModifyOtherDetails.CTAXDEDUCTIONSTATUS);
                currentDatabase.AddInParameter(dbCmd, "icnationality_od", DbType.String, vClientParamSC.ModifyOtherDetails.CNATIONALITY);
                currentDatabase.AddInParameter(dbCmd, "iccustoccupation_od", DbType.String, vClientParamSC.ModifyOtherDetails.CCUSTOMEROCCUPATION);
                currentDatabase.AddInParameter(dbCmd, "icgender_od", DbType.String, vClientParamSC.ModifyOtherDetails.CSEX);
                currentDatabase.AddInParameter(dbCmd, "iceducation_od", DbType.String, vClientParamSC.ModifyOtherDetails.CCUSTOMEREDUCATIONCODE);
                currentDatabase.AddInParameter(dbCmd, "inaicode_od", DbType.String, vClientParamSC.ModifyOtherDetails.CAICODE);
                // The language code is the only integer in the other-details block; every other
                // value in that block travels as a string.
                currentDatabase.AddInParameter(dbCmd, "inlanguagecode", DbType.Int32, vClientParamSC.ModifyOtherDetails.NLANGUAGECODE);
                // A missing date of birth becomes the empty string; a present one is formatted
                // dd/MM/yyyy. In a .NET custom format "/" stands for the current culture's date
                // separator. The text is therefore 10 characters (2+1+2+1+4), but its separator
                // follows the thread's culture.
                string vDOB = vClientParamSC.ModifyOtherDetails.DDATEOFBIRTH.HasValue == false ? "" : vClientParamSC.ModifyOtherDetails.DDATEOFBIRTH.Value.ToString("dd/MM/yyyy");
                currentDatabase.AddInParameter(dbCmd, "icdateofbirth_od", DbType.String, vDOB);
                // The customer status is always sent as the constant "0", whatever
                // ModifyOtherDetails holds. The sub-status and product code that follow do come
                // from the model.
                currentDatabase.AddInParameter(dbCmd, "iccuststauts_od", DbType.String, "0");
                currentDatabase.AddInParameter(dbCmd, "iccustsubstauts_od", DbType.String, vClientParamSC.ModifyOtherDetails.CCUSTOMERSUBSTATUSCODE);
                currentDatabase.AddInParameter(dbCmd, "iccustproductcode_od", DbType.String, vClientParamSC.ModifyOtherDetails.CCUSTOMERPRODUCTNO);
                // The date of incorporation follows the same rule as the date of birth: empty
                // string when missing, otherwise dd/MM/yyyy with the culture's separator.
                string vDOI = vClientParamSC.ModifyOtherDetails.DDATEOFINCORPORATION.HasValue == false ? "" : vClientParamSC.ModifyOtherDetails.DDATEOFINCORPORATION.Value.ToString("dd/MM/yyyy");
                currentDatabase.AddInParameter(dbCmd, "icincorcoratedate_od", DbType.String, vDOI);
                // The BSDA account value is sent as held. The uid after it also comes from
                // ModifyOtherDetails, under a parameter name in the other-details-2 family.
                currentDatabase.AddInParameter(dbCmd, "icbsdaflag_od", DbType.String, vClientParamSC.ModifyOtherDetails.CBSDAACCOUNT);
                //**************UID*******
                currentDatabase.AddInParameter(dbCmd, "icuid_othII", DbType.String, vClientParamSC.ModifyOtherDetails.CUID);
                // The first holder's uid verify flag comes from ModifyOtherDetails next to the uid
                // itself, rather than from ClientBaseSC with the other first-holder fields.
                currentDatabase.AddInParameter(dbCmd, "icuidflag_od", DbType.String, vClientParamSC.ModifyOtherDetails.CFirstHolderuidverifyflag);
                currentDatabase.AddInParameter(dbCmd, "icisdcode_od", DbType.String, vClientParamSC.ModifyOtherDetails.CISDCODEIIND);
                currentDatabase.AddInParameter(dbCmd, "icclienttelphone2_od", DbType.String, vClientParamSC.ModifyOtherDetails.CCLIENTTELEPHONENO2);
                currentDatabase.AddInParameter(dbCmd, "icemailforsms_od", DbType.String, vClientParamSC.ModifyOtherDetails.CEMAILFORSMS);
                // The pan-verify flag, then the other-details revert status, close this block.
                // Both are read from ModifyOtherDetails like the rest of the section.
                currentDatabase.AddInParameter(dbCmd, "icpanverifyft_od", DbType.String, vClientParamSC.ModifyOtherDetails.CPANVERIFYFLAG);
                currentDatabase.AddInParameter(dbCmd, "icOtherDetrevert", DbType.String, vClientParamSC.ModifyOtherDetails.COtherDetailsRevertStatus);
                #region nominee
                // First nominee block, read from NomineeSC except for its two pin-change flags,
                // which come from ClientBaseSC. It sends the nominee's names, address, contact
                // values, date of birth, identifiers, relationship, residual flag, share, status
                // and revert status. Then it sends the guardian's details with their own revert
                // status. The second and third blocks repeat this layout under _ii and _iii names.
                currentDatabase.AddInParameter(dbCmd, "icnomineefirstname_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEENAME);
                currentDatabase.AddInParameter(dbCmd, "icnomineemiddlename_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEMIDDLENAME);
                currentDatabase.AddInParameter(dbCmd, "icnomineelastname_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEELASTNAME);
                currentDatabase.AddInParameter(dbCmd, "icnomineeaddress1_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEADDRESS1);
                currentDatabase.AddInParameter(dbCmd, "icnomineeaddress2_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEADDRESS2);
                currentDatabase.AddInParameter(dbCmd, "icnomineeaddress3_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEADDRESS3);
                currentDatabase.AddInParameter(dbCmd, "icnomineecity_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEECITY);
                currentDatabase.AddInParameter(dbCmd, "icnomineestate_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEESTATE);
                currentDatabase.AddInParameter(dbCmd, "icnomineecountry_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEECOUNTRY);
                currentDatabase.AddInParameter(dbCmd, "icnomineepin_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEPIN);
                currentDatabase.AddInParameter(dbCmd, "icnomineeemail_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEEMAILFORMASK);
                currentDatabase.AddInParameter(dbCmd, "icnomineefax_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEFAX);
                currentDatabase.AddInParameter(dbCmd, "icnomineephone_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEPHONEFORMASK);
                // When the date of birth is missing, the Nullable itself is passed. Boxing a
                // Nullable with no value yields null, so the parameter value is null, not the
                // empty string that the other-details dates use. A present date is formatted
                // dd/MM/yyyy with the culture's separator.
                if (vClientParamSC.NomineeSC.DNOMINEEDOB.HasValue == false) currentDatabase.AddInParameter(dbCmd, "icnomineedob_i", DbType.String, vClientParamSC.NomineeSC.DNOMINEEDOB);
                else currentDatabase.AddInParameter(dbCmd, "icnomineedob_i", DbType.String, vClientParamSC.NomineeSC.DNOMINEEDOB.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icnomineepan_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEPANFORMASK);
                currentDatabase.AddInParameter(dbCmd, "icnomineeisdcode_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEISDCODE);
                currentDatabase.AddInParameter(dbCmd, "icrelationcode_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEERELATIONSHIP);
                currentDatabase.AddInParameter(dbCmd, "icresidualcode_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEERESIDUALFLAG);
                // The nominee's share percent goes as Double, so a value such as 33.5 keeps its
                // fraction. The guardian share further down is declared Int32.
                currentDatabase.AddInParameter(dbCmd, "insharepercent_i", DbType.Double, vClientParamSC.NomineeSC.NNOMINEESHARES);
                currentDatabase.AddInParameter(dbCmd, "icnomineeuid_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEUID);
                currentDatabase.AddInParameter(dbCmd, "icnomineereason_i", DbType.String, vClientParamSC.NomineeSC.CREASONCODE);
                currentDatabase.AddInParameter(dbCmd, "icnomineestatus_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEESTATUS);
                currentDatabase.AddInParameter(dbCmd, "icnomineeuidflag_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEUIDSTATUS);
                // This nominee's pin-change flag is read from ClientBaseSC. So are the guardian
                // flag later in this block and the matching flags for the second and third
                // nominees.
                currentDatabase.AddInParameter(dbCmd, "icnmaddrpinchg_i", DbType.String, vClientParamSC.ClientBaseSC.CNMIADDRPINCHG);
                // The nominee revert status here and the guardian revert status at the end of the
                // block give the nominee and its guardian separate status values in the same call.
                currentDatabase.AddInParameter(dbCmd, "icnomineerevert_i", DbType.String, vClientParamSC.NomineeSC.CNomineeDetailsRevertStatus);
                // The first nominee's guardian section starts here with its reason code. Its uid
                // status is read from the CUIDFLAG member of NomineeSC.
                currentDatabase.AddInParameter(dbCmd, "inmguardiancresoncode_i", DbType.String, vClientParamSC.NomineeSC.CGRREASONCODE);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianfirstname_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANFIRSTNAME);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianmiddlename_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANMIDDLENAME);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianlastname_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANLASTNAME);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianaddress1_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANADDRESS1);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianaddress2_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANADDRESS2);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianaddress3_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANADDRESS3);
                currentDatabase.AddInParameter(dbCmd, "icnmguardiancity_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANCITY);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianstate_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANSTATE);
                currentDatabase.AddInParameter(dbCmd, "icnmguardiancountry_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANCOUNTRY);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianpin_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANPIN);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianphoneisd_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANISDCODE);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianphone_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANPHONEFORMASK);
                // For the first nominee, the guardian email and pan come from the plain
                // CNMGUARDIANEMAIL and CNMGUARDIANPAN members. The second and third blocks send
                // the FORMASK members of both.
                currentDatabase.AddInParameter(dbCmd, "icnmguardianemail_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANEMAIL);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianfax_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANFAX);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianuid_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANUID);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianuidstatus_i", DbType.String, vClientParamSC.NomineeSC.CUIDFLAG);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianpan_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANPAN);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianrelationcode_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEGUARDIANRELATIONSHIP);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianresidualcode_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEGUARDIANRESIDUALFLAG);
                // The guardian share is declared as a 32-bit integer, unlike the Double used for
                // the nominee share above.
                currentDatabase.AddInParameter(dbCmd, "innmguardiansharepercent_i", DbType.Int32, vClientParamSC.NomineeSC.NNOMINEEGUARDIANSHARES);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianstatus_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANSTATUS);
                currentDatabase.AddInParameter(dbCmd, "icnmgraddrpinchg_i", DbType.String, vClientParamSC.ClientBaseSC.CNMGIADDRPINCHG);
                // The guardian revert status closes the first nominee's section; the next
                // parameter starts the second nominee.
                currentDatabase.AddInParameter(dbCmd, "icnomineegardrevert_i", DbType.String, vClientParamSC.NomineeSC.CNomineeGuardianDetailsRevertStatus);


                // Second nominee block, read from NomineeSC2 under _ii names. Its layout matches
                // the first block, and its two pin-change flags again come from ClientBaseSC.
                currentDatabase.AddInParameter(dbCmd, "icnomineefirstname_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEENAME);
                currentDatabase.AddInParameter(dbCmd, "icnomineemiddlename_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEMIDDLENAME);
                currentDatabase.AddInParameter(dbCmd, "icnomineelastname_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEELASTNAME);
                currentDatabase.AddInParameter(dbCmd, "icnomineeaddress1_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEADDRESS1);
                currentDatabase.AddInParameter(dbCmd, "icnomineeaddress2_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEADDRESS2);
                currentDatabase.AddInParameter(dbCmd, "icnomineeaddress3_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEADDRESS3);
                currentDatabase.AddInParameter(dbCmd, "icnomineecity_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEECITY);
                currentDatabase.AddInParameter(dbCmd, "icnomineestate_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEESTATE);
                currentDatabase.AddInParameter(dbCmd, "icnomineecountry_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEECOUNTRY);
                currentDatabase.AddInParameter(dbCmd, "icnomineepin_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEPIN);
                currentDatabase.AddInParameter(dbCmd, "icnomineeemail_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEEMAILFORMASK);
                currentDatabase.AddInParameter(dbCmd, "icnomineefax_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEFAX);
                currentDatabase.AddInParameter(dbCmd, "icnomineephone_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEPHONEFORMASK);
                // Same choice as for the first nominee: no date sends a null value, a present date
                // sends dd/MM/yyyy text.
                if (vClientParamSC.NomineeSC2.DNOMINEEDOB.HasValue == false) currentDatabase.AddInParameter(dbCmd, "icnomineedob_ii", DbType.String, vClientParamSC.NomineeSC2.DNOMINEEDOB);
                else currentDatabase.AddInParameter(dbCmd, "icnomineedob_ii", DbType.String, vClientParamSC.NomineeSC2.DNOMINEEDOB.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icnomineepan_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEPANFORMASK);
                currentDatabase.AddInParameter(dbCmd, "icnomineeisdcode_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEISDCODE);
                currentDatabase.AddInParameter(dbCmd, "icrelationcode_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEERELATIONSHIP);
                currentDatabase.AddInParameter(dbCmd, "icresidualcode_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEERESIDUALFLAG);
                currentDatabase.AddInParameter(dbCmd, "insharepercent_ii", DbType.Double, vClientParamSC.NomineeSC2.NNOMINEESHARES);
                currentDatabase.AddInParameter(dbCmd, "icnomineeuid_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEUID);
                currentDatabase.AddInParameter(dbCmd, "icnomineereason_ii", DbType.String, vClientParamSC.NomineeSC2.CREASONCODE);
                currentDatabase.AddInParameter(dbCmd, "icnomineestatus_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEESTATUS);
                currentDatabase.AddInParameter(dbCmd, "icnomineeuid_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEUIDSTATUS);
                currentDatabase.AddInParameter(dbCmd, "icnmaddrpinchg_ii", DbType.String, vClientParamSC.ClientBaseSC.CNMIIADDRPINCHG);
                currentDatabase.AddInParameter(dbCmd, "icnomineerevert_ii", DbType.String, vClientParamSC.NomineeSC2.CNomineeDetailsRevertStatus);
                currentDatabase.AddInParameter(dbCmd, " inmguardiancresoncode_ii", DbType.String, vClientParamSC.NomineeSC2.CGRREASONCODE);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianfirstname_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANFIRSTNAME);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianmiddlename_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANMIDDLENAME);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianlastname_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANLASTNAME);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianaddress1_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANADDRESS1);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianaddress2_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANADDRESS2);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianaddress3_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANADDRESS3);
                currentDatabase.AddInParameter(dbCmd, "icnmguardiancity_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANCITY);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianstate_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANSTATE);
                currentDatabase.AddInParameter(dbCmd, "icnmguardiancountry_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANCOUNTRY);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianpin_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANPIN);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianphoneisd_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANISDCODE);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianphone_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANPHONEFORMASK);
                // From here the second nominee's guardian email and pan use the FORMASK members of
                // NomineeSC2.
                currentDatabase.AddInParameter(dbCmd, "icnmguardianemail_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANEMAILFORMASK);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianfax_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANFAX);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianuid_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANUID);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianuidstatus_ii", DbType.String, vClientParamSC.NomineeSC2.CUIDFLAG);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianpan_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANPANFORMASK);
                currentDatabase.AddInParameter(dbCmd, "iCnmguardianrelationcode_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEGUARDIANRELATIONSHIP);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianresidualcode_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEGUARDIANRESIDUALFLAG);
                currentDatabase.AddInParameter(dbCmd, "innmguardiansharepercent_ii", DbType.Int32, vClientParamSC.NomineeSC2.NNOMINEEGUARDIANSHARES);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianstatus_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANSTATUS);
                currentDatabase.AddInParameter(dbCmd, "icnmgraddrpinchg_ii", DbType.String, vClientParamSC.ClientBaseSC.CNMGIIADDRPINCHG);
                currentDatabase.AddInParameter(dbCmd, "icnomineegardrevert_ii", DbType.String, vClientParamSC.NomineeSC2.CNomineeGuardianDetailsRevertStatus);

                // Third nominee block, read from NomineeSC3 under _iii names. Like the other two,
                // it carries nominee data, guardian data, pin-change flags from ClientBaseSC and
                // two revert statuses.
                currentDatabase.AddInParameter(dbCmd, "icnomineefirstname_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEENAME);
                currentDatabase.AddInParameter(dbCmd, "icnomineemiddlename_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEMIDDLENAME);
                currentDatabase.AddInParameter(dbCmd, "icnomineelastname_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEELASTNAME);
                currentDatabase.AddInParameter(dbCmd, "icnomineeaddress1_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEADDRESS1);
                currentDatabase.AddInParameter(dbCmd, "icnomineeaddress2_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEADDRESS2);
                currentDatabase.AddInParameter(dbCmd, "icnomineeaddress3_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEADDRESS3);
                currentDatabase.AddInParameter(dbCmd, "icnomineecity_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEECITY);
                currentDatabase.AddInParameter(dbCmd, "icnomineestate_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEESTATE);
                currentDatabase.AddInParameter(dbCmd, "icnomineecountry_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEECOUNTRY);
                currentDatabase.AddInParameter(dbCmd, "icnomineepin_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEPIN);
                currentDatabase.AddInParameter(dbCmd, "icnomineeemail_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEEMAILFORMASK);
                currentDatabase.AddInParameter(dbCmd, "icnomineefax_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEFAX);
                currentDatabase.AddInParameter(dbCmd, "icnomineephone_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEPHONEFORMASK);
                if (vClientParamSC.NomineeSC3.DNOMINEEDOB.HasValue == false) currentDatabase.AddInParameter(dbCmd, "icnomineephone_iii", DbType.String, vClientParamSC.NomineeSC3.DNOMINEEDOB);
                else currentDatabase.AddInParameter(dbCmd, "icnomineedob_iii", DbType.String, vClientParamSC.NomineeSC3.DNOMINEEDOB.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icnomineepan_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEPANFORMASK);
                currentDatabase.AddInParameter(dbCmd, "iCnomineeisdcode_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEISDCODE);
                currentDatabase.AddInParameter(dbCmd, "icrelationcode_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEERELATIONSHIP);
                currentDatabase.AddInParameter(dbCmd, "icresidualcode_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEERESIDUALFLAG);
                currentDatabase.AddInParameter(dbCmd, "insharepercent_iii", DbType.Double, vClientParamSC.NomineeSC3.NNOMINEESHARES);
                currentDatabase.AddInParameter(dbCmd, "icnomineeuid_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEUID);
                currentDatabase.AddInParameter(dbCmd, "icnomineereason_iii", DbType.String, vClientParamSC.NomineeSC3.CREASONCODE);
                currentDatabase.AddInParameter(dbCmd, "icnomineestatus_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEESTATUS);
                currentDatabase.AddInParameter(dbCmd, "icnomineeuid_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEUIDSTATUS);
                currentDatabase.AddInParameter(dbCmd, "icnmaddrpinchg_iii", DbType.String, vClientParamSC.ClientBaseSC.CNMIIIADDRPINCHG);
                currentDatabase.AddInParameter(dbCmd, "icnomineerevert_iii", DbType.String, vClientParamSC.NomineeSC3.CNomineeDetailsRevertStatus);
                currentDatabase.AddInParameter(dbCmd, "inmguardiancresoncode_iii", DbType.String, vClientParamSC.NomineeSC3.CGRREASONCODE);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianfirstname_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANFIRSTNAME);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianmiddlename_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANMIDDLENAME);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianlastname_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANLASTNAME);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianaddress1_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANADDRESS1);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianaddress2_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANADDRESS2);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianaddress3_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANADDRESS3);
                currentDatabase.AddInParameter(dbCmd, "icnmguardiancity_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANCITY);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianstate_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANSTATE);
                currentDatabase.AddInParameter(dbCmd, "icnmguardiancountry_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANCOUNTRY);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianpin_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANPIN);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianphoneisd_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANISDCODE);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianphone_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANPHONEFORMASK);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianemail_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANEMAILFORMASK);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianfax_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANFAX);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianuid_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANUID);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianuidstatus_iii", DbType.String, vClientParamSC.NomineeSC3.CUIDFLAG);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianpan_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANPANFORMASK);
                currentDatabase.AddInParameter(dbCmd, "iCnmguardianrelationcode_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEGUARDIANRELATIONSHIP);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianresidualcode_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEGUARDIANRESIDUALFLAG);
                currentDatabase.AddInParameter(dbCmd, "innmguardiansharepercent_iii", DbType.Int32, vClientParamSC.NomineeSC3.NNOMINEEGUARDIANSHARES);
                currentDatabase.AddInParameter(dbCmd, "icnmguardianstatus_i", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANSTATUS);
                currentDatabase.AddInParameter(dbCmd, "icnmgraddrpinchg_iii", DbType.String, vClientParamSC.ClientBaseSC.CNMGIIIADDRPINCHG);
                currentDatabase.AddInParameter(dbCmd, "icnomineegardrevert_iii", DbType.String, vClientParamSC.NomineeSC3.CNomineeGuardianDetailsRevertStatus);
                #endregion
                #region Email Detail
                // The email-detail and additional-phone parameters, and this section's revert
                // status, are filled with a single space rather than model values. A single space
                // is a one-character, non-empty string, unlike the empty string sent for the file
                // directory below.
                currentDatabase.AddInParameter(dbCmd, "icemailaddress_ed", DbType.String, " ");
                currentDatabase.AddInParameter(dbCmd, "iccmobilenumber1_ed", DbType.String, " ");
                currentDatabase.AddInParameter(dbCmd, "icemailstatus_ed", DbType.String, " ");
                currentDatabase.AddInParameter(dbCmd, "icclienttelephoneno2_adp", DbType.String, " ");
                currentDatabase.AddInParameter(dbCmd, "icadditionalphone_adp", DbType.String, " ");
                currentDatabase.AddInParameter(dbCmd, "ictelindicator2_adp", DbType.String, " ");
                currentDatabase.AddInParameter(dbCmd, "icEmailPhrevert", DbType.String, " ");
                #endregion
                //*********************Authorisin signatory files name
                currentDatabase.AddInParameter(dbCmd, "icfilename_as", DbType.String, vClientParamSC.iCImportFileName1);
                // The authorised-signatory file name comes from iCImportFileName1 and its revert
                // status from ClientBaseSC. The POA, signature and declaration files below use
                // iCImportFileName3, iCImportFileName4 and iCImportFileName10.
                currentDatabase.AddInParameter(dbCmd, "icAuthorityrevert", DbType.String, vClientParamSC.ClientBaseSC.CAuthorisedSignRevertStatus);
                //******************POA File
                currentDatabase.AddInParameter(dbCmd, "icfilename_poa", DbType.String, vClientParamSC.iCImportFileName3);
                // POA revert status; this is the only value in the call read from BOPOAHolderSC.
                currentDatabase.AddInParameter(dbCmd, "icPoarevert", DbType.String, vClientParamSC.BOPOAHolderSC.CPOAHolderRevertStatus);
                // The file directory is always the empty string, so no directory from the model
                // reaches the procedure through this method.
                currentDatabase.AddInParameter(dbCmd, "icfiledirectory", DbType.String, "");
                #region Other Details 2
                // The first two user-defined values are a single space and the third is the
                // integer 0, all constants. The remaining other-details-2 values come from
                // BackOfficeSecondSC.
                currentDatabase.AddInParameter(dbCmd, "ixuserdefined1_othII", DbType.String, " ");
                currentDatabase.AddInParameter(dbCmd, "ixuserdefined2_othII", DbType.String, " ");
                currentDatabase.AddInParameter(dbCmd, "inuserdefined3_othII", DbType.Int32, 0);
                // From here to the section's revert status, each value is read from
                // BackOfficeSecondSC and sent as a string.
                currentDatabase.AddInParameter(dbCmd, "iCDOWNLOADEMAILIDTORTA_othII", DbType.String, vClientParamSC.BackOfficeSecondSC.CDOWNLOADEMAILIDTORTA);
                currentDatabase.AddInParameter(dbCmd, "iCPLPROCESSINGSTANDINST_othII", DbType.String, vClientParamSC.BackOfficeSecondSC.CPLPROCESSINGSTANDINST);
                currentDatabase.AddInParameter(dbCmd, "icrgess_othII", DbType.String, vClientParamSC.BackOfficeSecondSC.CRGESS);
                currentDatabase.AddInParameter(dbCmd, "icemailstmt_othII", DbType.String, vClientParamSC.BackOfficeSecondSC.CEMAILSTMT);
                currentDatabase.AddInParameter(dbCmd, "iccasmode_othII", DbType.String, vClientParamSC.BackOfficeSecondSC.CCASMODE);
                currentDatabase.AddInParameter(dbCmd, "iccasflag_othII", DbType.String, vClientParamSC.BackOfficeSecondSC.CCASFLAG);
                currentDatabase.AddInParameter(dbCmd, "icprefereddp_othII", DbType.String, vClientParamSC.BackOfficeSecondSC.CPREFEREDDP);
                currentDatabase.AddInParameter(dbCmd, "iccustodianemail_othii", DbType.String, vClientParamSC.BackOfficeSecondSC.CCUSTODIANEMAIL);
                currentDatabase.AddInParameter(dbCmd, "icfamilyflag_othii", DbType.String, vClientParamSC.BackOfficeSecondSC.CFAMILYFLAG);
                currentDatabase.AddInParameter(dbCmd, "icartype_othii", DbType.String, vClientParamSC.BackOfficeSecondSC.CARTYPE);
                currentDatabase.AddInParameter(dbCmd, "icoptoutnomination_othii", DbType.String, vClientParamSC.BackOfficeSecondSC.COPTOUTNOMINATION);
                currentDatabase.AddInParameter(dbCmd, "iccommunicationpref_othii", DbType.String, vClientParamSC.BackOfficeSecondSC.CCOMMUNICATIONPREF);
                currentDatabase.AddInParameter(dbCmd, "icoperationmode_othii", DbType.String, vClientParamSC.BackOfficeSecondSC.COPERATIONMODE);
                currentDatabase.AddInParameter(dbCmd, "icOtherDetIIrevert", DbType.String, vClientParamSC.BackOfficeSecondSC.COtherDetails2RevertStatus);
                #endregion
                #region Minor Details

                // Minor block, read from MinorDetailSC with the FORMASk members for phone, pan and
                // email. The pin-change flag comes from ClientBaseSC, while the revert status
                // comes back from MinorDetailSC.
                currentDatabase.AddInParameter(dbCmd, "icguardianname_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANNAME);
                currentDatabase.AddInParameter(dbCmd, "icguardianaddress1_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANADDRESS1);
                currentDatabase.AddInParameter(dbCmd, "icguardianaddress2_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANADDRESS2);
                currentDatabase.AddInParameter(dbCmd, "icguardianaddress3_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANADDRESS3);
                currentDatabase.AddInParameter(dbCmd, "icguardiancity_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANCITY);
                currentDatabase.AddInParameter(dbCmd, "icguardianstate_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANSTATE);
                currentDatabase.AddInParameter(dbCmd, "icguardiancountry_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANCOUNTRY);
                currentDatabase.AddInParameter(dbCmd, "icguardianpin_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANPINCODE);
                currentDatabase.AddInParameter(dbCmd, "icguardianphone_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANTELEPHONENOFORMASk);
                currentDatabase.AddInParameter(dbCmd, "icguardianphoneisd_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANISDCODE);
                currentDatabase.AddInParameter(dbCmd, "icguardianpan_minor", DbType.String, vClientParamSC.MinorDetailSC.CMINORPANFORMASk);
                currentDatabase.AddInParameter(dbCmd, "icguardianuid_minor", DbType.String, vClientParamSC.MinorDetailSC.CMINORUID);
                currentDatabase.AddInParameter(dbCmd, "icguardianuidflag_minor", DbType.String, vClientParamSC.MinorDetailSC.CMINORUIDFLAG);
                currentDatabase.AddInParameter(dbCmd, "icguardianfax_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANFAXNO);
                currentDatabase.AddInParameter(dbCmd, "icguardianemail_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANEMAILFORMASk);
                currentDatabase.AddInParameter(dbCmd, "icguardianrelationship_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANRELATIONSHIP);
                currentDatabase.AddInParameter(dbCmd, "icguardiancresoncode_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANREASONCODE);
                currentDatabase.AddInParameter(dbCmd, "iCMINORADDRPINCHG_minor", DbType.String, vClientParamSC.ClientBaseSC.CMINORADDRPINCHG);
                currentDatabase.AddInParameter(dbCmd, "icMinorGuadrevert", DbType.String, vClientParamSC.MinorDetailSC.CMinorDetailsRevertStatus);
                #endregion
                #region PMS Details
                // PMS block, read entirely from PMSDetailsSC: names, title, suffix, address,
                // contact values, date of birth, identifiers, user-defined fields, its pin-change
                // flag and its revert status.
                currentDatabase.AddInParameter(dbCmd, "icpmsfirstname", DbType.String, vClientParamSC.PMSDetailsSC.CPMSFIRSTNAME);
                currentDatabase.AddInParameter(dbCmd, "icpmsmiddlename", DbType.String, vClientParamSC.PMSDetailsSC.CPMSMIDDLENAME);
                currentDatabase.AddInParameter(dbCmd, "icpmslastname", DbType.String, vClientParamSC.PMSDetailsSC.CPMSLASTNAME);
                currentDatabase.AddInParameter(dbCmd, "icpmstitle", DbType.String, vClientParamSC.PMSDetailsSC.CPMSTITLE);
                currentDatabase.AddInParameter(dbCmd, "icpmssuffix", DbType.String, vClientParamSC.PMSDetailsSC.CPMSSUFFIX);
                currentDatabase.AddInParameter(dbCmd, "icpmsfatherhusbandname", DbType.String, vClientParamSC.PMSDetailsSC.CPMSFATHERHUSBANDNAME);
                currentDatabase.AddInParameter(dbCmd, "icpmsaddress1", DbType.String, vClientParamSC.PMSDetailsSC.CPMSADDRESS1);
                currentDatabase.AddInParameter(dbCmd, "icpmsaddress2", DbType.String, vClientParamSC.PMSDetailsSC.CPMSADDRESS2);
                currentDatabase.AddInParameter(dbCmd, "icpmsaddress3", DbType.String, vClientParamSC.PMSDetailsSC.CPMSADDRESS3);
                currentDatabase.AddInParameter(dbCmd, "icpmscountry", DbType.String, vClientParamSC.PMSDetailsSC.CPMSCOUNTRY);
                currentDatabase.AddInParameter(dbCmd, "icpmspincode", DbType.String, vClientParamSC.PMSDetailsSC.CPMSPINCODE);
                currentDatabase.AddInParameter(dbCmd, "icpmsstate", DbType.String, vClientParamSC.PMSDetailsSC.CPMSSTATE);
                currentDatabase.AddInParameter(dbCmd, "icpmscity", DbType.String, vClientParamSC.PMSDetailsSC.CPMSCITY);
                currentDatabase.AddInParameter(dbCmd, "icpmsisdcode", DbType.String, vClientParamSC.PMSDetailsSC.CPMSISDCODE);
                currentDatabase.AddInParameter(dbCmd, "icpmsmobileno", DbType.String, vClientParamSC.PMSDetailsSC.CPMSMOBILENO);
                // Unlike the other dates, which are formatted inline, the PMS date of birth is
                // converted by DALDatabase.GetDate and sent as a string. Its text form is whatever
                // that helper produces.
                currentDatabase.AddInParameter(dbCmd, "idpmsdateofbirth", DbType.String, DALDatabase.GetDate(vClientParamSC.PMSDetailsSC.DPMSDATEOFBIRTH));
                currentDatabase.AddInParameter(dbCmd, "icpmsfaxno", DbType.String, vClientParamSC.PMSDetailsSC.CPMSFAXNO);
                currentDatabase.AddInParameter(dbCmd, "icpmsitpan", DbType.String, vClientParamSC.PMSDetailsSC.CPMSITPAN);
                currentDatabase.AddInParameter(dbCmd, "icaadharnumber", DbType.String, vClientParamSC.PMSDetailsSC.CAADHARNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icpmsuidverifyflag", DbType.String, vClientParamSC.PMSDetailsSC.CPMSUIDVERIFYFLAG);
                currentDatabase.AddInParameter(dbCmd, "icpmsitcircle", DbType.String, vClientParamSC.PMSDetailsSC.CPMSITCIRCLE);
                currentDatabase.AddInParameter(dbCmd, "icpmsemailaddress", DbType.String, vClientParamSC.PMSDetailsSC.CPMSEMAILADDRESS);
                currentDatabase.AddInParameter(dbCmd, "icpmsuserdefined1", DbType.String, vClientParamSC.PMSDetailsSC.CPMSUSERDEFINED1);
                currentDatabase.AddInParameter(dbCmd, "icpmsuserdefined2", DbType.String, vClientParamSC.PMSDetailsSC.CPMSUSERDEFINED2);
                // User-defined fields 3 and 5 are sent as Double from N-prefixed members, while
                // fields 1, 2 and 4 go as strings.
                currentDatabase.AddInParameter(dbCmd, "icpmsuserdefined3", DbType.Double, vClientParamSC.PMSDetailsSC.NPMSUSERDEFINED3);
                currentDatabase.AddInParameter(dbCmd, "icpmsuserdefined4", DbType.String, vClientParamSC.PMSDetailsSC.CPMSUSERDEFINED4);
                currentDatabase.AddInParameter(dbCmd, "icpmsuserdefined5", DbType.Double, vClientParamSC.PMSDetailsSC.NPMSUSERDEFINED5);
                // The PMS pin-change flag is the only pin-change flag read from its own section
                // instead of ClientBaseSC.
                currentDatabase.AddInParameter(dbCmd, "icpmspinchg", DbType.String, vClientParamSC.PMSDetailsSC.CPMSPINCHG);
                currentDatabase.AddInParameter(dbCmd, "icpmcrevert", DbType.String, vClientParamSC.PMSDetailsSC.CPMSDetailsRevertStatus);

                #endregion

                #region signature

                // The signature file name comes from iCImportFileName4, and its revert status on
                // the next line from ModifyBOSignatureSC.
                currentDatabase.AddInParameter(dbCmd, "icsignfile", DbType.String, vClientParamSC.iCImportFileName4);
                currentDatabase.AddInParameter(dbCmd, "icsignrevert", DbType.String, vClientParamSC.ModifyBOSignatureSC.CBOSIGNATUREREVERTSTATUS);

                #endregion
                #region nomince declaraion
                // Declaration file name from iCImportFileName10. Together with the revert status
                // from ModifyUCCHolderSC, it is the last input added before the command is
                // analysed and run.
                currentDatabase.AddInParameter(dbCmd, "icuccfile", DbType.String, vClientParamSC.iCImportFileName10);
                currentDatabase.AddInParameter(dbCmd, "icuccrevert", DbType.String, vClientParamSC.ModifyUCCHolderSC.CUCCRevertStatus);
                #endregion
                // Called after every parameter has been added and before execution, so it receives
                // the complete command. If it throws, execution is skipped through the catch
                // block.
                Analyser.AnalyseParameter(dbCmd, false);

                // Any value returned by ExecuteNonQuery is not used; the method's outcome is read
                // back separately afterwards.
                currentDatabase.ExecuteNonQuery(dbCmd);

                // Reads the result from the same command that SetResult prepared. This is the only
                // assignment to strReturnValue, so only a run that gets this far replaces the
                // empty default.
                strReturnValue = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                // Disposes the command whether the save succeeded or failed. The null check covers
                // the case where creating the command threw.
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            // Returns the GetResult string on success, and the empty string whenever an exception
            // reached the catch block and SendException returned.
            return strReturnValue;
        }
        #endregion
    }
}
