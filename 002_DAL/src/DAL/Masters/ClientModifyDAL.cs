/*
 * Builds one stored-procedure call that carries every section of a depository client modification
 * and returns the text the procedure hands back. SaveClientModify reads ClientParamSC, its
 * ClientBaseSC and each section object hanging off it, and adds their values as input parameters
 * in a fixed sequence. It then runs the command through the inherited currentDatabase and reads
 * the result through DALDatabase. The only shared state is that database and the user object given
 * to DALBase at construction. Each call creates, executes and disposes its own command, and every
 * date is turned into a string before it is added.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model.Masters.Client;

namespace DAL.Masters
{
    /// <summary>
    /// ClientModify DAL Contorller
    /// </summary>
    public sealed class ClientModifyDAL : DALBase
    {
        #region Constructor

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ClientModifyDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        /// <summary>
        /// To save client modify details in specified database
        /// </summary>
        /// <param name="vClientParamSC">Object of client param class</param>
        /// <param name="vFirmNumber">firm number</param>
        /// <param name="vUact">string of a or 'E' (Active)</param>
        /// <param name="vOptionList">option list</param>
        /// <returns>result of the procedure</returns>
        public string SaveClientModify(ClientParamSC vClientParamSC, int vFirmNumber, string vUact, string vOptionList)
        {
            // Starts as string.Empty and changes only after the procedure has run and GetResult
            // has been read. If any earlier step throws and DALException.SendException returns
            // instead of throwing, the caller gets string.Empty, not a result text.
            string lvResult = string.Empty;
            // Declared outside the try so the finally block can reach it. It stays null if
            // GetStoredProcCommand itself throws, which is why the finally block checks for null
            // before calling Dispose.
            DbCommand lvCommand = null;
            try
            {
                // Execute Procedure
                lvCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslbomodify.sp_clientbomodify");
                // Called right after the command is created and before any input parameter. It
                // pairs with DALDatabase.GetResult after execution, and both receive the same
                // database and command objects. Each AddInParameter call appends to the command's
                // parameter collection in call order. So anything SetResult places on the command
                // comes before all the inputs, and moving this call lower would change that
                // position.
                DALDatabase.SetResult(currentDatabase, lvCommand);

                #region AddInparametersFirmClientView
                // The int firm number is declared to the command as DbType.Int16. From here to the
                // execute call, every parameter is appended in the order written. The collection
                // therefore follows this listing section by section, and a new parameter should go
                // into its own section's block.
                currentDatabase.AddInParameter(lvCommand, "infirmnumber", DbType.Int16, vFirmNumber);
                // vUact is passed through unchanged. No check, trimming or case change is applied
                // here, so whatever the caller supplies reaches the procedure as is.
                currentDatabase.AddInParameter(lvCommand, "icuact", DbType.String, vUact);
                // vClientParamSC and its ClientBaseSC must both be non-null at this point.
                // Otherwise a NullReferenceException is raised before the command runs, and
                // control goes straight to the catch block.
                currentDatabase.AddInParameter(lvCommand, "icclientboid", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTBOID);
                // The custom pattern gives a two-digit day, a two-digit month and a four-digit
                // year, then the 24-hour hour, minutes and seconds, with no separators. The string
                // is always fourteen characters. For example, day 9 of month 4 at 08:05:03 gives
                // 0904, then the year, then 080503. The procedure therefore receives the receipt
                // moment as text, not as a date type.
                string lvDate = vClientParamSC.ClientBaseSC.DRECEIPTDATE.ToString("ddMMyyyyHHmmss");
                currentDatabase.AddInParameter(lvCommand, "icreceiptdate", DbType.String, lvDate);
                // The option-list parameter takes its value from iCImportFileName2 on the param
                // object. The other numbered import file names (1, 3, 4 and 10) feed the
                // authorised-signatory, power-of-attorney, signature and CKYC parameters near the
                // end of the method.
                currentDatabase.AddInParameter(lvCommand, "icoptionlist", DbType.String, vClientParamSC.iCImportFileName2);

                //First Holder Details
                currentDatabase.AddInParameter(lvCommand, "icresoncode_fh", DbType.String, vClientParamSC.ClientBaseSC.CREASONCODE);
                // Each first-holder value is read straight from ClientBaseSC, with no trimming or
                // validation in this method. A null string property is handed to AddInParameter as
                // null.
                currentDatabase.AddInParameter(lvCommand, "icsuffix_fh", DbType.String, vClientParamSC.ClientBaseSC.CSUFFIX);
                currentDatabase.AddInParameter(lvCommand, "icfirstname_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTFIRSTNAME);
                currentDatabase.AddInParameter(lvCommand, "icmiddlename_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTMIDDLENAME);
                currentDatabase.AddInParameter(lvCommand, "iclastname_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTLASTNAME);
                currentDatabase.AddInParameter(lvCommand, "icfatherhusband_fh", DbType.String, vClientParamSC.ClientBaseSC.CFATHERHUSBANDNAME);
                currentDatabase.AddInParameter(lvCommand, "icaddress1_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTADDRESS1);
                currentDatabase.AddInParameter(lvCommand, "icaddress2_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTADDRESS2);
                currentDatabase.AddInParameter(lvCommand, "icaddress3_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTADDRESS3);
                currentDatabase.AddInParameter(lvCommand, "iccity_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTCITY);
                currentDatabase.AddInParameter(lvCommand, "iccountry_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTCOUNTRY);
                currentDatabase.AddInParameter(lvCommand, "icpin_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTPINCODE);
                // Phone and email are sent from the FORMASK properties of ClientBaseSC, not from
                // the plain ones. Which member of such a pair is sent varies from field to field
                // further down, so keep each line's property as written when editing.
                currentDatabase.AddInParameter(lvCommand, "icphone_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTTELEPHONENOFORMASk);
                currentDatabase.AddInParameter(lvCommand, "icfax_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTFAXNO);
                currentDatabase.AddInParameter(lvCommand, "ictitle_fh", DbType.String, vClientParamSC.ClientBaseSC.CTITLE);
                currentDatabase.AddInParameter(lvCommand, "icstate_fh", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTSTATE);
                // The first holder's ISD code is declared DbType.Int16, like the second- and
                // third-holder ISD codes. The additional ISD code in the Other Details block is
                // declared Int32.
                currentDatabase.AddInParameter(lvCommand, "inisdcode_fh", DbType.Int16, vClientParamSC.ClientBaseSC.NISDCODE);
                currentDatabase.AddInParameter(lvCommand, "icemailaddress_fh", DbType.String, vClientParamSC.ClientBaseSC.CEMAILADDRESSFORMASK);
                currentDatabase.AddInParameter(lvCommand, "icmentallydisable_fh", DbType.String, vClientParamSC.ClientBaseSC.CMENTALLYDISABLE);
                currentDatabase.AddInParameter(lvCommand, "icsmartregind_fh", DbType.String, vClientParamSC.ClientBaseSC.CSMARTREGIND);
                // This is the first holder's pin-change flag. The permanent address, each nominee,
                // each nominee guardian and the minor have their own pin-change flags later on.
                // All of them are read from ClientBaseSC, not from their section objects.
                currentDatabase.AddInParameter(lvCommand, "iCFIRSTPINCHG_fh", DbType.String, vClientParamSC.ClientBaseSC.CFIRSTPINCHG);
                // Every section closes with its own revert parameter, as here for the first
                // holder. A field added to a section belongs before that section's revert line to
                // keep the grouping intact.
                currentDatabase.AddInParameter(lvCommand, "icFirstholdrevert", DbType.String, vClientParamSC.ClientBaseSC.CFirstHolderRevertStatus);

                //Second Holder Details

                currentDatabase.AddInParameter(lvCommand, "icresoncode_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHREASONCODE);
                // Second-holder values come from ModifySecondHolderSC. Every property is
                // dereferenced unconditionally, so that object must be populated even for an
                // account with a single holder, or the call ends in the catch block.
                currentDatabase.AddInParameter(lvCommand, "icsuffix_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHSUFFIX);
                currentDatabase.AddInParameter(lvCommand, "icfirstname_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHFIRSTNAME);
                currentDatabase.AddInParameter(lvCommand, "icmiddlename_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHMIDDLENAME);
                currentDatabase.AddInParameter(lvCommand, "iclastname_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHLASTNAME);
                currentDatabase.AddInParameter(lvCommand, "icfatherhusband_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHFATHERHUSBANDNAME);
                // The second holder's PAN is sent from CSHITPANNUMBERFORMASK directly, with no
                // asterisk test. The first holder's PAN in Other Details, by contrast, chooses
                // between a masked and a plain value.
                currentDatabase.AddInParameter(lvCommand, "icpannumber_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHITPANNUMBERFORMASK);
                currentDatabase.AddInParameter(lvCommand, "icitcircleward_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHITWARDDISTRICT);
                currentDatabase.AddInParameter(lvCommand, "icuid_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHUID);
                currentDatabase.AddInParameter(lvCommand, "icaddress1_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERADD1);
                currentDatabase.AddInParameter(lvCommand, "icaddress2_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERADD2);
                currentDatabase.AddInParameter(lvCommand, "icaddress3_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERADD3);
                currentDatabase.AddInParameter(lvCommand, "iccity_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERCITY);
                currentDatabase.AddInParameter(lvCommand, "icstate_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERSTATE);
                currentDatabase.AddInParameter(lvCommand, "iccountry_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERCOUNTRY);
                currentDatabase.AddInParameter(lvCommand, "icpin_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERPIN);
                currentDatabase.AddInParameter(lvCommand, "inisdcode_sh", DbType.Int16, vClientParamSC.ModifySecondHolderSC.NSECONDHOLDERISDCODE);
                currentDatabase.AddInParameter(lvCommand, "icmobile_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDERMOBILEFORMASK);
                currentDatabase.AddInParameter(lvCommand, "icemail_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSECONDHOLDEREEMAILFORMASK);
                currentDatabase.AddInParameter(lvCommand, "ictitle_sh", DbType.String, vClientParamSC.ModifySecondHolderSC.CSHTITLE);
                // inuid_sh carries the numeric UID status NSHUIDSTATUS as Int32. icuid_sh, a few
                // lines up, carries the UID text as a string, so each holder's UID travels in two
                // parameters.
                currentDatabase.AddInParameter(lvCommand, "inuid_sh", DbType.Int32, vClientParamSC.ModifySecondHolderSC.NSHUIDSTATUS);
                // Second-holder revert flag, read from the same ModifySecondHolderSC object as the
                // rest of this block.
                currentDatabase.AddInParameter(lvCommand, "icsecondholdrevert", DbType.String, vClientParamSC.ModifySecondHolderSC.CSecondHolderRevertStatus);




                //Third Holder Details

                currentDatabase.AddInParameter(lvCommand, "icresoncode_th", DbType.String, vClientParamSC.ModifySecondHolderSC.CTHREASONCODE);
                // ModifyThirdHolderSC is dereferenced for these properties whether or not a third
                // holder exists. The caller must therefore always supply a non-null instance.
                currentDatabase.AddInParameter(lvCommand, "icsuffix_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHSUFFIX);
                currentDatabase.AddInParameter(lvCommand, "icfirstname_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHFIRSTNAME);
                currentDatabase.AddInParameter(lvCommand, "icmiddlename_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHMIDDLENAME);
                currentDatabase.AddInParameter(lvCommand, "iclastname_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHLASTNAME);
                currentDatabase.AddInParameter(lvCommand, "icfatherhusband_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHFATHERHUSBANDNAME);
                // The third holder's PAN, like the second holder's, is sent from its FORMASK
                // property with no test on its content.
                currentDatabase.AddInParameter(lvCommand, "icpannumber_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHITPANNUMBERFORMASK);
                currentDatabase.AddInParameter(lvCommand, "icitcircleward_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHITWARDDISTRICT);
                currentDatabase.AddInParameter(lvCommand, "icuid_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHUID);
                currentDatabase.AddInParameter(lvCommand, "icaddress1_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHIRDHOLDERADD1);
                currentDatabase.AddInParameter(lvCommand, "icaddress2_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHIRDHOLDERADD2);
                currentDatabase.AddInParameter(lvCommand, "icaddress3_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHIRDHOLDERADD3);
                currentDatabase.AddInParameter(lvCommand, "iccity_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHIRDHOLDERCITY);
                currentDatabase.AddInParameter(lvCommand, "icstate_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHIRDHOLDERSTATE);
                currentDatabase.AddInParameter(lvCommand, "iccountry_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHIRDHOLDERCOUNTRY);
                currentDatabase.AddInParameter(lvCommand, "icpin_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHIRDHOLDERPIN);
                currentDatabase.AddInParameter(lvCommand, "inisdcode_th", DbType.Int16, vClientParamSC.ModifySecondHolderSC.NTHIRDHOLDERISDCODE);
                currentDatabase.AddInParameter(lvCommand, "icmobile_th", DbType.String, vClientParamSC.ModifySecondHolderSC.CTHIRDHOLDERMOBILEFORMASK);
                currentDatabase.AddInParameter(lvCommand, "icemail_th", DbType.String, vClientParamSC.ModifySecondHolderSC.CTHIRDHOLDEREMAILFORMASK);
                currentDatabase.AddInParameter(lvCommand, "ictitle_th", DbType.String, vClientParamSC.ModifyThirdHolderSC.CTHTITLE);
                currentDatabase.AddInParameter(lvCommand, "inuid_th", DbType.Int32, vClientParamSC.ModifySecondHolderSC.NTHUIDSTATUS);
                // Third-holder revert flag, read from ModifyThirdHolderSC and placed last in the
                // third-holder group.
                currentDatabase.AddInParameter(lvCommand, "icThirdholdrevert", DbType.String, vClientParamSC.ModifyThirdHolderSC.CThirdHolderRevertStatus);

                //Permanent Address Details

                currentDatabase.AddInParameter(lvCommand, "icaddress1_pa", DbType.String, vClientParamSC.ModifyPermanentSC.CPCLIENTADDRESS1);
                // Permanent address lines, city, country, pin, fax and state come from
                // ModifyPermanentSC. The pin-change flag of this block, however, is read from
                // ClientBaseSC.CPERMADDRPINCHG.
                currentDatabase.AddInParameter(lvCommand, "icaddress2_pa", DbType.String, vClientParamSC.ModifyPermanentSC.CPCLIENTADDRESS2);
                currentDatabase.AddInParameter(lvCommand, "icaddress3_pa", DbType.String, vClientParamSC.ModifyPermanentSC.CPCLIENTADDRESS3);
                currentDatabase.AddInParameter(lvCommand, "iccity_pa", DbType.String, vClientParamSC.ModifyPermanentSC.CPCLIENTCITY);
                currentDatabase.AddInParameter(lvCommand, "iccountry_pa", DbType.String, vClientParamSC.ModifyPermanentSC.CPCLIENTCOUNTRY);
                currentDatabase.AddInParameter(lvCommand, "icpin_pa", DbType.String, vClientParamSC.ModifyPermanentSC.CPCLIENTPINCODE);
                currentDatabase.AddInParameter(lvCommand, "icfax_pa", DbType.String, vClientParamSC.ModifyPermanentSC.CPCLIENTFAXNO);
                currentDatabase.AddInParameter(lvCommand, "icstate_pa", DbType.String, vClientParamSC.ModifyPermanentSC.CPCLIENTSTATE);
                currentDatabase.AddInParameter(lvCommand, "icpermaddrpinchgcfirstpinchg_pa", DbType.String, vClientParamSC.ClientBaseSC.CPERMADDRPINCHG);
                // Revert flag for the permanent address, taken from ModifyPermanentSC itself.
                currentDatabase.AddInParameter(lvCommand, "icPermenentAddressrevert", DbType.String, vClientParamSC.ModifyPermanentSC.CPerAddressDetailsRevertStatus);

                //Bank Details

                currentDatabase.AddInParameter(lvCommand, "icdividendbankcode_bd", DbType.String, vClientParamSC.ModifyBankDetails.CDIVIDENDBANKCODE);
                // Bank details come from ModifyBankDetails. The bank ID, account type and currency
                // are declared Int32. The bank code, account number, branch, ECS and dividend
                // values are strings.
                currentDatabase.AddInParameter(lvCommand, "icdividendbankacno_bd", DbType.String, vClientParamSC.ModifyBankDetails.CDIVIDENDBANKACNO);
                currentDatabase.AddInParameter(lvCommand, "individendbankid_bd", DbType.Int32, vClientParamSC.ModifyBankDetails.NDIVIDENDBANKID);
                currentDatabase.AddInParameter(lvCommand, "icdividendbankbranch_bd ", DbType.String, vClientParamSC.ModifyBankDetails.CDIVIDENDBANKBRANCH);
                currentDatabase.AddInParameter(lvCommand, "icecs_bd", DbType.String, vClientParamSC.ModifyBankDetails.CECS);
                currentDatabase.AddInParameter(lvCommand, "icdividendbank_bd", DbType.String, vClientParamSC.ModifyBankDetails.CDIVIDEND);
                currentDatabase.AddInParameter(lvCommand, "individendbankactype_bd", DbType.Int32, vClientParamSC.ModifyBankDetails.NDIVIDENDBANKACTYPE);
                currentDatabase.AddInParameter(lvCommand, "incurrency_bd", DbType.Int32, vClientParamSC.ModifyBankDetails.NCURRENY);
                // Bank revert flag, read from ModifyBankDetails like the rest of the bank block.
                currentDatabase.AddInParameter(lvCommand, "icBankDetrevert", DbType.String, vClientParamSC.ModifyBankDetails.CBankDetailsRevertStatus);


                //Other Details
                currentDatabase.AddInParameter(lvCommand, "icpannumber_od", DbType.String, vClientParamSC.ModifyOtherDetails.CITPANNUMBER.Contains("**") ? vClientParamSC.ModifyOtherDetails.CITPANNUMBERFORMASK : vClientParamSC.ModifyOtherDetails.CITPANNUMBER);
                currentDatabase.AddInParameter(lvCommand, "iccircleward_od", DbType.String, vClientParamSC.ModifyOtherDetails.CITCIRCLEWARDDISTRICT);
                currentDatabase.AddInParameter(lvCommand, "ictaxdeductionstatus_od", DbType.String, vClientParamSC.ModifyOtherDetails.CTAXDEDUCTIONSTATUS);


                // Nationality, gender and education code go as strings. Occupation, AI code,
                // language code, status, sub-status and product number go as Int32.
                currentDatabase.AddInParameter(lvCommand, "icnationality_od", DbType.String, vClientParamSC.ModifyOtherDetails.CNATIONALITY);
                currentDatabase.AddInParameter(lvCommand, "incustoccupation_od", DbType.Int32, vClientParamSC.ModifyOtherDetails.NCUSTOMEROCCUPATION);
                currentDatabase.AddInParameter(lvCommand, "icgender_od", DbType.String, vClientParamSC.ModifyOtherDetails.CSEX);
                currentDatabase.AddInParameter(lvCommand, "iceducation_od", DbType.String, vClientParamSC.ModifyOtherDetails.CCUSTOMEREDUCATIONCODE);
                currentDatabase.AddInParameter(lvCommand, "inaicode_od", DbType.Int32, vClientParamSC.ModifyOtherDetails.NAICODE);
                currentDatabase.AddInParameter(lvCommand, "inlanguagecode", DbType.Int32, vClientParamSC.ModifyOtherDetails.NLANGUAGECODE);
                // A null birth date becomes an empty string. Otherwise the value is passed through
                // Convert.ToDateTime and formatted as day/month/four-digit year. In a custom
                // format string, "/" is replaced by the current culture's date separator. So day 3
                // of month 7 gives "03/07/" plus the year under a slash culture, and "03.07." plus
                // the year where the separator is a dot.
                string dateofbirth = ((vClientParamSC.ModifyOtherDetails.DDATEOFBIRTH == null) ? "" : Convert.ToDateTime(vClientParamSC.ModifyOtherDetails.DDATEOFBIRTH).ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lvCommand, "icdateofbirth_od", DbType.String, dateofbirth);
                currentDatabase.AddInParameter(lvCommand, "incuststauts_od", DbType.Int32, vClientParamSC.ModifyOtherDetails.NCUSTOMERSTATUSCODE);
                currentDatabase.AddInParameter(lvCommand, "incustsubstauts_od", DbType.Int32, vClientParamSC.ModifyOtherDetails.NCUSTOMERSUBSTATUSCODE);
                currentDatabase.AddInParameter(lvCommand, "incustproductcode_od", DbType.Int32, vClientParamSC.ModifyOtherDetails.NCUSTOMERPRODUCTNO);
                // The incorporation date follows the same null test and pattern as the birth date.
                // An absent date is sent as an empty string, and a present one uses the current
                // culture's date separator.
                string incorporatedate = ((vClientParamSC.ModifyOtherDetails.DDATEOFINCORPORATION == null) ? "" : Convert.ToDateTime(vClientParamSC.ModifyOtherDetails.DDATEOFINCORPORATION).ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lvCommand, "icincorcoratedate_od", DbType.String, incorporatedate);
                currentDatabase.AddInParameter(lvCommand, "icbsdaflag_od", DbType.String, vClientParamSC.ModifyOtherDetails.CBSDAACCOUNT);
                // The UID text and its numeric status (NUIDSTATUS, as Int32) both come from
                // ClientBaseSC. They are added inside the Other Details block even though one
                // parameter name ends in _fh.
                currentDatabase.AddInParameter(lvCommand, "icuid_othII", DbType.String, vClientParamSC.ClientBaseSC.CUID);  //----UID
                currentDatabase.AddInParameter(lvCommand, "icuid_fh", DbType.Int32, vClientParamSC.ClientBaseSC.NUIDSTATUS);  //---UIDFLAG

                // The additional ISD code, second telephone number and SMS email are also taken
                // from ClientBaseSC. The ISD code here is declared Int32.
                currentDatabase.AddInParameter(lvCommand, "inisdcode_od", DbType.Int32, vClientParamSC.ClientBaseSC.NISDCODEIIND); //--ISDCODE
                currentDatabase.AddInParameter(lvCommand, "icclienttelphone2_od", DbType.String, vClientParamSC.ClientBaseSC.CCLIENTTELEPHONENO2);// --Mobile No
                currentDatabase.AddInParameter(lvCommand, "icemailforsms_od", DbType.String, vClientParamSC.ClientBaseSC.CEMAILFORSMS);//--Email ID
                // Other Details revert flag, read from ModifyOtherDetails. The UID and contact
                // values above are part of this group even though they are read from ClientBaseSC.
                currentDatabase.AddInParameter(lvCommand, "icOtherDetrevert", DbType.String, vClientParamSC.ModifyOtherDetails.COtherDetailsRevertStatus);


                //Nominee I Details
                currentDatabase.AddInParameter(lvCommand, "icnomineefirstname_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEENAME); //--CNOMINEENAME
                currentDatabase.AddInParameter(lvCommand, "icnomineemiddlename_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEMIDDLENAME);
                currentDatabase.AddInParameter(lvCommand, "icnomineelastname_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEELASTNAME);
                currentDatabase.AddInParameter(lvCommand, "icnomineeaddress1_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEADDRESS1);
                currentDatabase.AddInParameter(lvCommand, "icnomineeaddress2_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEADDRESS2);
                currentDatabase.AddInParameter(lvCommand, "icnomineeaddress3_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEADDRESS3);
                currentDatabase.AddInParameter(lvCommand, "icnomineecity_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEECITY);
                currentDatabase.AddInParameter(lvCommand, "icnomineestate_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEESTATE);
                currentDatabase.AddInParameter(lvCommand, "icnomineecountry_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEECOUNTRY);
                currentDatabase.AddInParameter(lvCommand, "icnomineepin_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEPIN);
                currentDatabase.AddInParameter(lvCommand, "icnomineeemail_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEEMAILFORMASK);
                currentDatabase.AddInParameter(lvCommand, "icnomineefax_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEFAX);
                currentDatabase.AddInParameter(lvCommand, "icnomineephone_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEPHONEFORMASK);
                // DNOMINEEDOB is a nullable date. With no value, the null itself is passed instead
                // of an empty string. With a value, .Value is read and formatted
                // day/month/four-digit year, using the current culture's date separator.
                if (vClientParamSC.NomineeSC.DNOMINEEDOB == null)
                    currentDatabase.AddInParameter(lvCommand, "icnomineedob_i", DbType.String, vClientParamSC.NomineeSC.DNOMINEEDOB);
                else
                    currentDatabase.AddInParameter(lvCommand, "icnomineedob_i", DbType.String, vClientParamSC.NomineeSC.DNOMINEEDOB.Value.ToString("dd/MM/yyyy"));
                // The nominee PAN, phone and email are sent from their FORMASK properties on
                // NomineeSC.
                currentDatabase.AddInParameter(lvCommand, "icnomineepan_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEPANFORMASK);
                currentDatabase.AddInParameter(lvCommand, "innomineeisdcode_i", DbType.Int16, vClientParamSC.NomineeSC.NNOMINEEISDCODE);
                currentDatabase.AddInParameter(lvCommand, "inrelationcode_i", DbType.Int32, vClientParamSC.NomineeSC.NNOMINEERELATIONSHIP);
                currentDatabase.AddInParameter(lvCommand, "icresidualcode_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEERESIDUALFLAG);
                // The nominee share percentage is declared DbType.Double, so a fractional value
                // such as 33.33 can be passed. The guardian share parameter further down is
                // declared Int32.
                currentDatabase.AddInParameter(lvCommand, "insharepercent_i", DbType.Double, vClientParamSC.NomineeSC.NNOMINEESHARES);
                currentDatabase.AddInParameter(lvCommand, "icnomineeuid_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEUID);
                currentDatabase.AddInParameter(lvCommand, "icnomineereason_i", DbType.String, vClientParamSC.NomineeSC.CREASONCODE);
                currentDatabase.AddInParameter(lvCommand, "icnomineestatus_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEESTATUS);
                currentDatabase.AddInParameter(lvCommand, "innomineeuid_i", DbType.Int32, vClientParamSC.NomineeSC.NNOMINEEUIDSTATUS);
                // Nominee I's pin-change flag is read from ClientBaseSC.CNMIADDRPINCHG, not from
                // NomineeSC.
                currentDatabase.AddInParameter(lvCommand, "icnmaddrpinchg_i", DbType.String, vClientParamSC.ClientBaseSC.CNMIADDRPINCHG);
                currentDatabase.AddInParameter(lvCommand, "icnomineerevert_i", DbType.String, vClientParamSC.NomineeSC.CNomineeDetailsRevertStatus);


                //Nominee I Guardian Details
                currentDatabase.AddInParameter(lvCommand, "inmguardiancresoncode_i", DbType.String, vClientParamSC.NomineeSC.CGRREASONCODE); //---CGRREASONCODE
                currentDatabase.AddInParameter(lvCommand, "icnmguardianfirstname_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANFIRSTNAME); // --CNMGUARDIANNAME
                currentDatabase.AddInParameter(lvCommand, "icnmguardianmiddlename_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANMIDDLENAME);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianlastname_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANLASTNAME);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianaddress1_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANADDRESS1);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianaddress2_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANADDRESS2);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianaddress3_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANADDRESS3);
                currentDatabase.AddInParameter(lvCommand, "icnmguardiancity_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANCITY);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianstate_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANSTATE);
                currentDatabase.AddInParameter(lvCommand, "icnmguardiancountry_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANCOUNTRY);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianpin_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANPIN);
                currentDatabase.AddInParameter(lvCommand, "innmguardianphoneisd_i", DbType.String, vClientParamSC.NomineeSC.NNMGUARDIANISDCODE);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianphone_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANPHONEFORMASK);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianemail_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANEMAIL);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianfax_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANFAX);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianuid_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANUID);
                currentDatabase.AddInParameter(lvCommand, "innmguardianuidstatus_i", DbType.String, vClientParamSC.NomineeSC.NUIDFLAG);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianpan_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANPAN);
                // The guardian relation code and share are declared Int32, and the residual flag
                // and status are strings.
                currentDatabase.AddInParameter(lvCommand, "innmguardianrelationcode_i", DbType.Int32, vClientParamSC.NomineeSC.NNOMINEEGUARDIANRELATIONSHIP);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianresidualcode_i", DbType.String, vClientParamSC.NomineeSC.CNOMINEEGUARDIANRESIDUALFLAG);
                currentDatabase.AddInParameter(lvCommand, "innmguardiansharepercent_i", DbType.Int32, vClientParamSC.NomineeSC.NNOMINEEGUARDIANSHARES);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianstatus_i", DbType.String, vClientParamSC.NomineeSC.CNMGUARDIANSTATUS);
                // The guardian's pin-change flag is read from ClientBaseSC.CNMGIADDRPINCHG.
                currentDatabase.AddInParameter(lvCommand, "icnmgraddrpinchg_i", DbType.String, vClientParamSC.ClientBaseSC.CNMGIADDRPINCHG);
                currentDatabase.AddInParameter(lvCommand, "icnomineegardrevert_i", DbType.String, vClientParamSC.NomineeSC.CNomineeGuardianDetailsRevertStatus);

                //Nominee II Details
                currentDatabase.AddInParameter(lvCommand, "icnomineefirstname_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEENAME); //--CNOMINEENAME
                // Nominee II values come from NomineeSC2. That object must be non-null even when
                // only one nominee is recorded, because every property is read unconditionally.
                currentDatabase.AddInParameter(lvCommand, "icnomineemiddlename_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEMIDDLENAME);
                currentDatabase.AddInParameter(lvCommand, "icnomineelastname_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEELASTNAME);
                currentDatabase.AddInParameter(lvCommand, "icnomineeaddress1_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEADDRESS1);
                currentDatabase.AddInParameter(lvCommand, "icnomineeaddress2_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEADDRESS2);
                currentDatabase.AddInParameter(lvCommand, "icnomineeaddress3_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEADDRESS3);
                currentDatabase.AddInParameter(lvCommand, "icnomineecity_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEECITY);
                currentDatabase.AddInParameter(lvCommand, "icnomineestate_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEESTATE);
                currentDatabase.AddInParameter(lvCommand, "icnomineecountry_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEECOUNTRY);
                currentDatabase.AddInParameter(lvCommand, "icnomineepin_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEPIN);
                currentDatabase.AddInParameter(lvCommand, "icnomineeemail_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEEMAILFORMASK);
                currentDatabase.AddInParameter(lvCommand, "icnomineefax_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEFAX);
                currentDatabase.AddInParameter(lvCommand, "icnomineephone_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEPHONEFORMASK);
                // Same nullable-date handling as for Nominee I. Null is passed as null, and a
                // value is formatted day/month/four-digit year with the culture's separator.
                if (vClientParamSC.NomineeSC2.DNOMINEEDOB == null)
                    currentDatabase.AddInParameter(lvCommand, "icnomineedob_ii", DbType.String, vClientParamSC.NomineeSC2.DNOMINEEDOB);
                else
                    currentDatabase.AddInParameter(lvCommand, "icnomineedob_ii", DbType.String, vClientParamSC.NomineeSC2.DNOMINEEDOB.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lvCommand, "icnomineepan_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEPANFORMASK);
                currentDatabase.AddInParameter(lvCommand, "innomineeisdcode_ii", DbType.Int16, vClientParamSC.NomineeSC2.NNOMINEEISDCODE);
                currentDatabase.AddInParameter(lvCommand, "inrelationcode_ii", DbType.Int32, vClientParamSC.NomineeSC2.NNOMINEERELATIONSHIP);
                currentDatabase.AddInParameter(lvCommand, "icresidualcode_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEERESIDUALFLAG);
                currentDatabase.AddInParameter(lvCommand, "insharepercent_ii", DbType.Double, vClientParamSC.NomineeSC2.NNOMINEESHARES);
                currentDatabase.AddInParameter(lvCommand, "icnomineeuid_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEUID);
                currentDatabase.AddInParameter(lvCommand, "icnomineereason_ii", DbType.String, vClientParamSC.NomineeSC2.CREASONCODE);
                currentDatabase.AddInParameter(lvCommand, "icnomineestatus_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEESTATUS);
                currentDatabase.AddInParameter(lvCommand, "innomineeuid_ii", DbType.Int32, vClientParamSC.NomineeSC2.NNOMINEEUIDSTATUS);
                // Nominee II's pin-change flag is read from ClientBaseSC.CNMIIADDRPINCHG.
                currentDatabase.AddInParameter(lvCommand, "icnmaddrpinchg_ii", DbType.String, vClientParamSC.ClientBaseSC.CNMIIADDRPINCHG);
                currentDatabase.AddInParameter(lvCommand, "icnomineerevert_ii", DbType.String, vClientParamSC.NomineeSC2.CNomineeDetailsRevertStatus);


                //Nominee II Guardian Details
                currentDatabase.AddInParameter(lvCommand, " inmguardiancresoncode_ii", DbType.String, vClientParamSC.NomineeSC2.CGRREASONCODE); //---CGRREASONCODE
                // Guardian values for Nominee II come from NomineeSC2, in the same order as the
                // guardian block of Nominee I.
                currentDatabase.AddInParameter(lvCommand, "icnmguardianfirstname_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANFIRSTNAME); // --CNMGUARDIANNAME
                currentDatabase.AddInParameter(lvCommand, "icnmguardianmiddlename_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANMIDDLENAME);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianlastname_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANLASTNAME);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianaddress1_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANADDRESS1);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianaddress2_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANADDRESS2);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianaddress3_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANADDRESS3);
                currentDatabase.AddInParameter(lvCommand, "icnmguardiancity_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANCITY);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianstate_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANSTATE);
                currentDatabase.AddInParameter(lvCommand, "icnmguardiancountry_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANCOUNTRY);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianpin_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANPIN);
                currentDatabase.AddInParameter(lvCommand, "innmguardianphoneisd_ii", DbType.String, vClientParamSC.NomineeSC2.NNMGUARDIANISDCODE);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianphone_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANPHONEFORMASK);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianemail_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANEMAILFORMASK);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianfax_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANFAX);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianuid_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANUID);
                currentDatabase.AddInParameter(lvCommand, "innmguardianuidstatus_ii", DbType.String, vClientParamSC.NomineeSC2.NUIDFLAG);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianpan_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANPANFORMASK);
                currentDatabase.AddInParameter(lvCommand, "innmguardianrelationcode_ii", DbType.Int32, vClientParamSC.NomineeSC2.NNOMINEEGUARDIANRELATIONSHIP);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianresidualcode_ii", DbType.String, vClientParamSC.NomineeSC2.CNOMINEEGUARDIANRESIDUALFLAG);
                // The guardian share for Nominee II is declared Int32.
                currentDatabase.AddInParameter(lvCommand, "innmguardiansharepercent_ii", DbType.Int32, vClientParamSC.NomineeSC2.NNOMINEEGUARDIANSHARES);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianstatus_ii", DbType.String, vClientParamSC.NomineeSC2.CNMGUARDIANSTATUS);
                // The guardian's pin-change flag for Nominee II is read from
                // ClientBaseSC.CNMGIIADDRPINCHG.
                currentDatabase.AddInParameter(lvCommand, "icnmgraddrpinchg_ii", DbType.String, vClientParamSC.ClientBaseSC.CNMGIIADDRPINCHG);
                currentDatabase.AddInParameter(lvCommand, "icnomineegardrevert_ii", DbType.String, vClientParamSC.NomineeSC2.CNomineeGuardianDetailsRevertStatus);


                //Nominee III Details
                currentDatabase.AddInParameter(lvCommand, "icnomineefirstname_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEENAME); //--CNOMINEENAME
                // Nominee III values come from NomineeSC3, which must be non-null for the same
                // reason as NomineeSC and NomineeSC2.
                currentDatabase.AddInParameter(lvCommand, "icnomineemiddlename_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEMIDDLENAME);
                currentDatabase.AddInParameter(lvCommand, "icnomineelastname_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEELASTNAME);
                currentDatabase.AddInParameter(lvCommand, "icnomineeaddress1_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEADDRESS1);
                currentDatabase.AddInParameter(lvCommand, "icnomineeaddress2_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEADDRESS2);
                currentDatabase.AddInParameter(lvCommand, "icnomineeaddress3_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEADDRESS3);
                currentDatabase.AddInParameter(lvCommand, "icnomineecity_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEECITY);
                currentDatabase.AddInParameter(lvCommand, "icnomineestate_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEESTATE);
                currentDatabase.AddInParameter(lvCommand, "icnomineecountry_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEECOUNTRY);
                currentDatabase.AddInParameter(lvCommand, "icnomineepin_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEPIN);
                currentDatabase.AddInParameter(lvCommand, "icnomineeemail_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEEMAILFORMASK);
                currentDatabase.AddInParameter(lvCommand, "icnomineefax_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEFAX);
                currentDatabase.AddInParameter(lvCommand, "icnomineephone_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEPHONEFORMASK);
                // Same nullable-date rule as the other two nominees. Null is passed through; a
                // value is formatted day/month/four-digit year.
                if (vClientParamSC.NomineeSC3.DNOMINEEDOB == null)
                    currentDatabase.AddInParameter(lvCommand, "icnomineedob_iii", DbType.String, vClientParamSC.NomineeSC3.DNOMINEEDOB);
                else
                    currentDatabase.AddInParameter(lvCommand, "icnomineedob_iii", DbType.String, vClientParamSC.NomineeSC3.DNOMINEEDOB.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lvCommand, "icnomineepan_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEPANFORMASK);
                currentDatabase.AddInParameter(lvCommand, "innomineeisdcode_iii", DbType.Int16, vClientParamSC.NomineeSC3.NNOMINEEISDCODE);
                currentDatabase.AddInParameter(lvCommand, "inrelationcode_iii", DbType.Int32, vClientParamSC.NomineeSC3.NNOMINEERELATIONSHIP);
                currentDatabase.AddInParameter(lvCommand, "icresidualcode_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEERESIDUALFLAG);
                // Declared Double, like the other nominee share parameters.
                currentDatabase.AddInParameter(lvCommand, "insharepercent_iii", DbType.Double, vClientParamSC.NomineeSC3.NNOMINEESHARES);
                currentDatabase.AddInParameter(lvCommand, "icnomineeuid_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEUID);
                currentDatabase.AddInParameter(lvCommand, "icnomineereason_iii", DbType.String, vClientParamSC.NomineeSC3.CREASONCODE);
                currentDatabase.AddInParameter(lvCommand, "icnomineestatus_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEESTATUS);
                currentDatabase.AddInParameter(lvCommand, "innomineeuid_iii", DbType.Int32, vClientParamSC.NomineeSC3.NNOMINEEUIDSTATUS);
                // Nominee III's pin-change flag is read from ClientBaseSC.CNMIIIADDRPINCHG.
                currentDatabase.AddInParameter(lvCommand, "icnmaddrpinchg_iii", DbType.String, vClientParamSC.ClientBaseSC.CNMIIIADDRPINCHG);
                currentDatabase.AddInParameter(lvCommand, "icnomineerevert_iii", DbType.String, vClientParamSC.NomineeSC3.CNomineeDetailsRevertStatus);


                //Nominee III Guardian Details
                currentDatabase.AddInParameter(lvCommand, "inmguardiancresoncode_iii", DbType.String, vClientParamSC.NomineeSC3.CGRREASONCODE); //---CGRREASONCODE
                // Guardian values for Nominee III come from NomineeSC3, in the same order as the
                // other two guardian blocks.
                currentDatabase.AddInParameter(lvCommand, "icnmguardianfirstname_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANFIRSTNAME);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianmiddlename_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANMIDDLENAME);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianlastname_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANLASTNAME);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianaddress1_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANADDRESS1);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianaddress2_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANADDRESS2);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianaddress3_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANADDRESS3);
                currentDatabase.AddInParameter(lvCommand, "icnmguardiancity_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANCITY);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianstate_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANSTATE);
                currentDatabase.AddInParameter(lvCommand, "icnmguardiancountry_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANCOUNTRY);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianpin_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANPIN);
                currentDatabase.AddInParameter(lvCommand, "innmguardianphoneisd_iii", DbType.String, vClientParamSC.NomineeSC3.NNMGUARDIANISDCODE);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianphone_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANPHONEFORMASK);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianemail_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANEMAILFORMASK);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianfax_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANFAX);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianuid_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANUID);
                currentDatabase.AddInParameter(lvCommand, "innmguardianuidstatus_iii", DbType.String, vClientParamSC.NomineeSC3.NUIDFLAG);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianpan_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANPANFORMASK);
                currentDatabase.AddInParameter(lvCommand, "innmguardianrelationcode_iii", DbType.Int32, vClientParamSC.NomineeSC3.NNOMINEEGUARDIANRELATIONSHIP);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianresidualcode_iii", DbType.String, vClientParamSC.NomineeSC3.CNOMINEEGUARDIANRESIDUALFLAG);
                // The guardian share for Nominee III is declared Int32.
                currentDatabase.AddInParameter(lvCommand, "innmguardiansharepercent_iii", DbType.Int32, vClientParamSC.NomineeSC3.NNOMINEEGUARDIANSHARES);
                currentDatabase.AddInParameter(lvCommand, "icnmguardianstatus_iii", DbType.String, vClientParamSC.NomineeSC3.CNMGUARDIANSTATUS);
                // The guardian's pin-change flag for Nominee III is read from
                // ClientBaseSC.CNMGIIIADDRPINCHG.
                currentDatabase.AddInParameter(lvCommand, "icnmgraddrpinchg_iii", DbType.String, vClientParamSC.ClientBaseSC.CNMGIIIADDRPINCHG);
                // Guardian revert flag for Nominee III. It ends the last nominee group.
                currentDatabase.AddInParameter(lvCommand, "icnomineegardrevert_iii", DbType.String, vClientParamSC.NomineeSC3.CNomineeGuardianDetailsRevertStatus);


                //Email and Phone Details
                currentDatabase.AddInParameter(lvCommand, "icemailaddress_ed", DbType.String, " "); //---Email adress
                // Every parameter of this section, from the email address to its revert flag, is a
                // constant single space rather than a value from the param object. Nothing the
                // caller sets for these fields reaches the procedure through this method.
                currentDatabase.AddInParameter(lvCommand, "iccmobilenumber1_ed", DbType.String, " ");  //---Mobile
                currentDatabase.AddInParameter(lvCommand, "icemailstatus_ed", DbType.String, " ");     //E_mail Status

                // The additional phone parameters and the section's revert flag below are also
                // fixed single spaces.
                currentDatabase.AddInParameter(lvCommand, "icclienttelephoneno2_adp", DbType.String, " "); //---AdditinalISDCODE and  Additinal Phone ---
                currentDatabase.AddInParameter(lvCommand, "icadditionalphone_adp", DbType.String, " "); //---AdditinalISDCODE and  Additinal Phone ---
                currentDatabase.AddInParameter(lvCommand, "ictelindicator2_adp", DbType.String, " ");
                currentDatabase.AddInParameter(lvCommand, "icEmailPhrevert", DbType.String, " ");

                //authorisedSignatory file

                currentDatabase.AddInParameter(lvCommand, "icfilename_as", DbType.String, vClientParamSC.iCImportFileName1);
                // The authorised-signatory file name comes from iCImportFileName1 on the param
                // object. Its revert flag is read from ClientBaseSC.CAuthorisedSignRevertStatus.
                currentDatabase.AddInParameter(lvCommand, "icAuthorityrevert", DbType.String, vClientParamSC.ClientBaseSC.CAuthorisedSignRevertStatus);

                //PowerOfAttorney File

                currentDatabase.AddInParameter(lvCommand, "icfilename_poa", DbType.String, vClientParamSC.iCImportFileName3);
                // The power-of-attorney file name comes from iCImportFileName3. Its revert flag is
                // read from BOPOAHolderSC, which must therefore be non-null.
                currentDatabase.AddInParameter(lvCommand, "icPoarevert", DbType.String, vClientParamSC.BOPOAHolderSC.CPOAHolderRevertStatus);

                //0therDetailsII
                currentDatabase.AddInParameter(lvCommand, "icfiledirectory", DbType.String, "");
                // The file directory parameter just above is a constant. The remaining Other
                // Details II values come from BackOfficeSecondSC. Of these, only NUSERDEFINED3 is
                // declared Int32; NARTYPE and the others are declared String.
                currentDatabase.AddInParameter(lvCommand, "ixuserdefined1_othII", DbType.String, vClientParamSC.BackOfficeSecondSC.XUSERDEFINED1);
                currentDatabase.AddInParameter(lvCommand, "ixuserdefined2_othII", DbType.String, vClientParamSC.BackOfficeSecondSC.XUSERDEFINED2);
                currentDatabase.AddInParameter(lvCommand, "inuserdefined3_othII", DbType.Int32, vClientParamSC.BackOfficeSecondSC.NUSERDEFINED3);
                currentDatabase.AddInParameter(lvCommand, "iCDOWNLOADEMAILIDTORTA_othII", DbType.String, vClientParamSC.BackOfficeSecondSC.CDOWNLOADEMAILIDTORTA);
                currentDatabase.AddInParameter(lvCommand, "iCPLPROCESSINGSTANDINST_othII", DbType.String, vClientParamSC.BackOfficeSecondSC.CPLPROCESSINGSTANDINST);
                currentDatabase.AddInParameter(lvCommand, "icrgess_othII", DbType.String, vClientParamSC.BackOfficeSecondSC.CRGESS);
                currentDatabase.AddInParameter(lvCommand, "icemailstmt_othII", DbType.String, vClientParamSC.BackOfficeSecondSC.CEMAILSTMT);
                currentDatabase.AddInParameter(lvCommand, "iccasmode_othII", DbType.String, vClientParamSC.BackOfficeSecondSC.CCASMODE);
                currentDatabase.AddInParameter(lvCommand, "iccasflag_othII", DbType.String, vClientParamSC.BackOfficeSecondSC.CCASFLAG);
                currentDatabase.AddInParameter(lvCommand, "icprefereddp_othII", DbType.String, vClientParamSC.BackOfficeSecondSC.CPREFEREDDP);
                currentDatabase.AddInParameter(lvCommand, "iccustodianemail_othii", DbType.String, vClientParamSC.BackOfficeSecondSC.CCUSTODIANEMAIL);
                currentDatabase.AddInParameter(lvCommand, "icfamilyflag_othii", DbType.String, vClientParamSC.BackOfficeSecondSC.CFAMILYFLAG);
                currentDatabase.AddInParameter(lvCommand, "inartype_othii", DbType.String, vClientParamSC.BackOfficeSecondSC.NARTYPE);
                // Other Details II revert flag, read from BackOfficeSecondSC.
                currentDatabase.AddInParameter(lvCommand, "icOtherDetIIrevert", DbType.String, vClientParamSC.BackOfficeSecondSC.COtherDetails2RevertStatus);



                /////////////Minor Details//
                currentDatabase.AddInParameter(lvCommand, "icguardianname_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANNAME);
                // Minor details come from MinorDetailSC. The guardian's ISD code and UID flag are
                // declared Int16, and the rest are strings.
                currentDatabase.AddInParameter(lvCommand, "icguardianaddress1_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANADDRESS1);
                currentDatabase.AddInParameter(lvCommand, "icguardianaddress2_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANADDRESS2);
                currentDatabase.AddInParameter(lvCommand, "icguardianaddress3_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANADDRESS3);
                currentDatabase.AddInParameter(lvCommand, "icguardiancity_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANCITY);
                currentDatabase.AddInParameter(lvCommand, "icguardianstate_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANSTATE);
                currentDatabase.AddInParameter(lvCommand, "icguardiancountry_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANCOUNTRY);
                currentDatabase.AddInParameter(lvCommand, "icguardianpin_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANPINCODE);
                // The minor's phone, PAN and email are sent from their FORMASK properties.
                currentDatabase.AddInParameter(lvCommand, "icguardianphone_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANTELEPHONENOFORMASk);
                currentDatabase.AddInParameter(lvCommand, "icguardianphoneisd_minor", DbType.Int16, vClientParamSC.MinorDetailSC.NGUARDIANISDCODE);
                currentDatabase.AddInParameter(lvCommand, "icguardianpan_minor", DbType.String, vClientParamSC.MinorDetailSC.CMINORPANFORMASk);
                currentDatabase.AddInParameter(lvCommand, "icguardianuid_minor", DbType.String, vClientParamSC.MinorDetailSC.CMINORUID);
                currentDatabase.AddInParameter(lvCommand, "inguardianuidflag_minor", DbType.Int16, vClientParamSC.MinorDetailSC.NMINORUIDFLAG);
                currentDatabase.AddInParameter(lvCommand, "icguardianfax_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANFAXNO);
                currentDatabase.AddInParameter(lvCommand, "icguardianemail_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANEMAILFORMASk);
                currentDatabase.AddInParameter(lvCommand, "icguardianrelationship_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANRELATIONSHIP);
                currentDatabase.AddInParameter(lvCommand, "icguardiancresoncode_minor", DbType.String, vClientParamSC.MinorDetailSC.CGUARDIANREASONCODE);
                // The minor's pin-change flag is read from ClientBaseSC.CMINORADDRPINCHG, like
                // every other pin-change flag in this method.
                currentDatabase.AddInParameter(lvCommand, "iCMINORADDRPINCHG_minor", DbType.String, vClientParamSC.ClientBaseSC.CMINORADDRPINCHG);
                // Minor details revert flag, taken from MinorDetailSC.
                currentDatabase.AddInParameter(lvCommand, "icMinorGuadrevert", DbType.String, vClientParamSC.MinorDetailSC.CMinorDetailsRevertStatus);



                //Signature Details
                currentDatabase.AddInParameter(lvCommand, "icsignfile", DbType.String, vClientParamSC.iCImportFileName4);
                // The signature file name comes from iCImportFileName4. Its revert flag is read
                // from ModifyBOSignatureSC.
                currentDatabase.AddInParameter(lvCommand, "icsignrevert", DbType.String, vClientParamSC.ModifyBOSignatureSC.CBOSIGNATUREREVERTSTATUS);


                //CKYC Details
                currentDatabase.AddInParameter(lvCommand, "icuccfile", DbType.String, vClientParamSC.iCImportFileName10);
                // The CKYC file name comes from iCImportFileName10. Its revert flag is read from
                // ModifyUCCHolderSC, and it is the last input parameter added.
                currentDatabase.AddInParameter(lvCommand, "icuccrevert", DbType.String, vClientParamSC.ModifyUCCHolderSC.CUCCRevertStatus);

                //Execute the Storedprocedure
                Analyser.AnalyseParameter(lvCommand, false);
                // The procedure runs once for all sections together. No transaction is opened in
                // this method. The Enterprise Library Database opens a connection for this call
                // and closes it afterwards.
                currentDatabase.ExecuteNonQuery(lvCommand);
                // Read only after ExecuteNonQuery, because values the procedure sets on the
                // command are available only once it has run. This is the only assignment that
                // gives lvResult a non-empty value.
                lvResult = DALDatabase.GetResult(currentDatabase, lvCommand);
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception from building or running the command goes to
                // DALException.SendException. If that call returns instead of throwing, execution
                // continues past finally to the return, with lvResult still empty.
                DALException.SendException(ex);
            }
            finally
            {
                // Disposes the command on both the success and the failure paths. The null check
                // covers a failure inside GetStoredProcCommand, before lvCommand was assigned.
                if (lvCommand != null) lvCommand.Dispose();
            }
            // Returns the procedure's result text on success, or string.Empty when execution did
            // not complete and SendException returned.
            return lvResult;
        }

    }
}
