/*
 * Maps database rows about a client into ClientBaseSC and SecondThirdHolderSC models, and masks
 * telephone or mobile numbers, PAN numbers and email addresses unless the caller passes exactly
 * "Y" as ISDISABLEMASK. FillClientBaseSC and FillSecondThirdHolderSC first copy every column into
 * a new model through ReaderHelper. They then overwrite the sensitive properties in place with
 * masked text, while the matching FORMASK properties, filled from the same columns, keep the
 * values as read. FillIntRefFirstHolderSC reads a smaller set of first-holder name, address and
 * contact columns from a whole reader and masks nothing. The methods share no state, and each
 * builds a new model.
 */
using BelmeRa.Model.Masters.Client;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml.Serialization;


namespace BLL.Masters
{
    public sealed partial class ClientBLL
    {
        /// <summary>
        /// Builds a ClientBaseSC from one record and returns it. Masking runs only after the
        /// initializer, so the FORMASK copies set there always hold what the row held. The masked
        /// values are the ones left in CCLIENTTELEPHONENO, CITPANNUMBER and CEMAILADDRESS. Masking
        /// is skipped when ISDISABLEMASK is exactly "Y"; the comparison is case-sensitive, so "y",
        /// "N", an empty string or null all leave masking on.
        /// </summary>
        private static BelmeRa.Model.Masters.Client.ClientBaseSC FillClientBaseSC(System.Data.Common.DbDataRecord dr, string ISDISABLEMASK)
        {
            // The column-name list is passed only to the NFIRMNUMBER read below; every other
            // property is read by name alone.
            var columnNames = ReaderHelper.GetColumnNames(dr);
            // These locals receive the masked text built below. When a value is too short, blank,
            // or masking is disabled, they stay "" and are not written to the model.
            var CCLIENTTELEPHONENO = "";
            var CITPANNUMBER = "";
            var CEMAILADDRESS = "";
            // Several properties read columns with other names: CCUSTOMERSTATUSCODE from
            // NCUSTOMERSTATUSCODE, CNATIONALITY from CNATIONALITYCODE, CISDCODE from cisdcode1,
            // NCURRENY from NCURRENCY, and CSETEMAILSTATEMENT from CEMAILSTMT. CECS keeps only its
            // first character, so "YES" becomes "Y", while null or "" is passed through unchanged.
            // CDIVIDEND is always "Y" and CUIDSTATUS always a single space, whatever the row
            // holds.
            var objClientBase = new BelmeRa.Model.Masters.Client.ClientBaseSC()
            {
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", columnNames),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CCLIENTSTATUS = ReaderHelper.GetString(dr, "CCLIENTSTATUS"),
                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                CCUSTOMERCATEGORY = ReaderHelper.GetString(dr, "CCUSTOMERCATEGORY"),
                CCUSTOMEROCCUPATIONTYPE = ReaderHelper.GetString(dr, "CCUSTOMEROCCUPATIONTYPE"),
                CCUSTOMERPRODUCTSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTSTATUS"),
                CCUSTOMERSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERSTATUS"),
                CDPSTATUSDESCRIPTION = ReaderHelper.GetString(dr, "CDPSTATUSDESCRIPTION"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                CFREEZACCOUNT = ReaderHelper.GetString(dr, "CFREEZACCOUNT"),
                CSUBSTATUS = ReaderHelper.GetString(dr, "CSUBSTATUS"),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                CCUSTOMERSUBSTATUSCODE = ReaderHelper.GetString(dr, "CCUSTOMERSUBSTATUSCODE"),
                CCUSTOMERCATEGORYCODE = ReaderHelper.GetString(dr, "CCUSTOMERCATEGORYCODE"),
                CCUSTOMERPRODUCTNO = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTNO"),
                CCUSTOMERSTATUSCODE = ReaderHelper.GetString(dr, "NCUSTOMERSTATUSCODE"),
                NENTRYMETHOD = ReaderHelper.GetInt32(dr, "NENTRYMETHOD"),
                CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                CSTAFFRELATIVE = ReaderHelper.GetString(dr, "CSTAFFRELATIVE"),
                CCLIENTCITY = ReaderHelper.GetString(dr, "CCLIENTCITY"),
                CCLIENTSTATE = ReaderHelper.GetString(dr, "CCLIENTSTATE"),
                CCLIENTCOUNTRY = ReaderHelper.GetString(dr, "CCLIENTCOUNTRY"),
                CCLIENTPINCODE = ReaderHelper.GetString(dr, "CCLIENTPINCODE"),
                CCLIENTFIRSTNAME = ReaderHelper.GetString(dr, "CCLIENTFIRSTNAME"),
                CCLIENTMIDDLENAME = ReaderHelper.GetString(dr, "CCLIENTMIDDLENAME"),
                CCLIENTLASTNAME = ReaderHelper.GetString(dr, "CCLIENTLASTNAME"),
                CSUFFIX = ReaderHelper.GetString(dr, "CSUFFIX"),
                CCUSTOMEREDUCATION = ReaderHelper.GetString(dr, "CCUSTOMEREDUCATION"),
                CCUSTOMEREDUCATIONCODE = ReaderHelper.GetString(dr, "CCUSTOMEREDUCATIONCODE"),
                CCLIENTADDRESS1 = ReaderHelper.GetString(dr, "CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = ReaderHelper.GetString(dr, "CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = ReaderHelper.GetString(dr, "CCLIENTADDRESS3"),
                CFATHERHUSBANDNAME = ReaderHelper.GetString(dr, "CFATHERHUSBANDNAME"),
                DACCOUNTOPENINGDATE = ReaderHelper.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                DACCOUNTCLOSINGDATE = ReaderHelper.GetNullableDateTime(dr, "DACCOUNTCLOSINGDATE"),
                CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
                CEMAILADDRESSFORMASK = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
                DDATEOFBIRTH = ReaderHelper.GetNullableDateTime(dr, "DDATEOFBIRTH"),
                CCUSTOMEROCCUPATION = ReaderHelper.GetString(dr, "CCUSTOMEROCCUPATION"),
                CSTATEMENTFREQUENCY = ReaderHelper.GetString(dr, "CSTATEMENTFREQUENCY"),
                NDIVIDENDBANKID = ReaderHelper.GetInt32(dr, "NDIVIDENDBANKID"),
                CDIVIDENDBANKCODE = ReaderHelper.GetString(dr, "CDIVIDENDBANKCODE"),
                CDIVIDENDBANKACNO = ReaderHelper.GetString(dr, "CDIVIDENDBANKACNO"),
                CDIVBANKNAME = ReaderHelper.GetString(dr, "CDIVBANKNAME"),
                CTITLE = ReaderHelper.GetString(dr, "CTITLE"),
                CSEX = ReaderHelper.GetString(dr, "CSEX"),
                CCLIENTTELEPHONENO = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO"),
                CCLIENTTELEPHONENOFORMASk = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO"),
                CCLIENTFAXNO = ReaderHelper.GetString(dr, "CCLIENTFAXNO"),
                CITPANNUMBER = ReaderHelper.GetString(dr, "CITPANNUMBER"),
                CITPANNUMBERFORMASK = ReaderHelper.GetString(dr, "CITPANNUMBER"),
                CITCIRCLEWARDDISTRICT = ReaderHelper.GetString(dr, "CITCIRCLEWARDDISTRICT"),
                CMINORSTATUS = ReaderHelper.GetString(dr, "CMINORSTATUS"),
                DMINORDATEOFBIRTH = ReaderHelper.GetNullableDateTime(dr, "DMINORDATEOFBIRTH"),
                CPOAID = ReaderHelper.GetString(dr, "CPOAID"),
                CBILLINGDESCRIPTION = ReaderHelper.GetString(dr, "CBILLINGDESCRIPTION"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME"),
                CCDSLSTATEMENTFREQUENCT = ReaderHelper.GetString(dr, "CCDSLSTATEMENTFREQUENCT"),
                CECS = string.IsNullOrEmpty(ReaderHelper.GetString(dr, "CECS")) ? ReaderHelper.GetString(dr, "CECS") : ReaderHelper.GetString(dr, "CECS").Substring(0, 1),
                CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                CFAMILYNAME = ReaderHelper.GetString(dr, "CFAMILYNAME"),
                CLANGUAGEDESCRIPTION = ReaderHelper.GetString(dr, "CLANGUAGEDESCRIPTION"),
                CGEOCODE = ReaderHelper.GetString(dr, "CGEOCODE"),
                CGEODESCRIPTION = ReaderHelper.GetString(dr, "CGEODESCRIPTION"),
                CNATIONALITY = ReaderHelper.GetString(dr, "CNATIONALITYCODE"),
                COCCUPATIONDESC = ReaderHelper.GetString(dr, "COCCUPATIONDESC"),
                CPURCHASEWAIVER = ReaderHelper.GetString(dr, "CPURCHASEWAIVER"),
                CSTATEMENTDESCRIPTION = ReaderHelper.GetString(dr, "CSTATEMENTDESCRIPTION"),
                CISDCODE = ReaderHelper.GetString(dr, "cisdcode1"),
                CAICODE = ReaderHelper.GetString(dr, "CAICODE"),
                NBILLINGFREQUENCY = ReaderHelper.GetInt32(dr, "NBILLINGFREQUENCY"),
                CDIVIDENDBANKACTYPE = ReaderHelper.GetString(dr, "CDIVIDENDBANKACTYPE"),
                NLANGUAGECODE = ReaderHelper.GetInt32(dr, "NLANGUAGECODE"),
                CAIDESCRIPTION = ReaderHelper.GetString(dr, "CAIDESCRIPTION"),
                CDIVIDEND = "Y",
                CDIVIDENDBANKBRANCH = ReaderHelper.GetString(dr, "CDIVIDENDBANKBRANCH"),
                CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                CTAXDEDUCTIONSTATUS = ReaderHelper.GetString(dr, "CTAXDEDUCTIONSTATUS"),
                NCURRENY = ReaderHelper.GetInt32(dr, "NCURRENCY"),
                CENTRYDESCRIPTION = ReaderHelper.GetString(dr, "CENTRYDESCRIPTION"),
                CREASONCODE = ReaderHelper.GetString(dr, "CREASONCODE"),
                CINCLEXCL = ReaderHelper.GetString(dr, "CINCLEXCL"),
                CSETEMAILSTATEMENT = ReaderHelper.GetString(dr, "CEMAILSTMT"),
                CMENTALLYDISABLE = ReaderHelper.GetString(dr, "CMENTALLYDISABLE"),
                CBSDAACCOUNT = ReaderHelper.GetString(dr, "CBSDAACCOUNT"),
                DDATEOFINCORPORATION = ReaderHelper.GetNullableDateTime(dr, "DDATEOFINCORPORATION"),
                CEMAILIDOF = ReaderHelper.GetString(dr, "CEMAILOF"),
                CPHONENOOF = ReaderHelper.GetString(dr, "CMOBILEOF"),
                DRECEIPTDATE = ReaderHelper.GetDateTime(dr, "ddateofreceipt"),
                CSETFAMILYACC = ReaderHelper.GetString(dr, "cfamilyflag"),
                CUID = ReaderHelper.GetString(dr, "CUID"),
                CUIDSTATUS = " ",
                CFirstHolderuidverifyflag = ReaderHelper.GetString(dr, "cuidverifyflag"),
                CEMAILFORSMS = ReaderHelper.GetString(dr, "CEMAILFORSMS"),
                CCLIENTTELEPHONENO2 = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO2"),
                CISDCODEIIND = ReaderHelper.GetString(dr, "Cisdcode2"),
                CSMARTREGIND = ReaderHelper.GetString(dr, "csmartregind"),
                CNACHID = ReaderHelper.GetString(dr, "cnachid"),
                CUPIID = ReaderHelper.GetString(dr, "cupiid"),
                CACOPENSOURCE = ReaderHelper.GetString(dr, "CACOPENSOURCE"),
                CSOURCEDESC = ReaderHelper.GetString(dr, "CSOURCEDESC"),
                CPANVERIFYFLAG = ReaderHelper.GetString(dr, "CPANVERIFYFLAG"),
                CVERIFICATIONDESC1 = ReaderHelper.GetString(dr, "CVERIFICATIONDESC1"),
                CFHDELETEFLAG = ReaderHelper.GetString(dr, "cfhdeleteflag"),
                CSHDELETEFLAG = ReaderHelper.GetString(dr, "cshdeleteflag"),
                CTHDELETEFLAG = ReaderHelper.GetString(dr, "cthdeleteflag"),
                NBATCHNO = ReaderHelper.GetInt64(dr, "nbatchno"),
                NFHDELBATCHNO = ReaderHelper.GetInt64(dr, "nfhdelbatchno")
            };

            // The telephone number is masked first. Only the value already placed in the model is
            // used, so the order of the three masking blocks does not matter.
            string CCLIENTTELEPHONENO1 = objClientBase.CCLIENTTELEPHONENO;
            // Masking runs when it is not disabled and the number has a non-whitespace character.
            // A number of four characters or fewer passes the outer check but fails the length
            // check below, so it stays unmasked.
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(CCLIENTTELEPHONENO1))
            {
                // Customer Telephone Number

                if (CCLIENTTELEPHONENO1.Length > 4)
                {
                    // Stars replace every character except the last four. For example,
                    // "9876543210" (10 characters) becomes six stars followed by "3210".
                    CCLIENTTELEPHONENO = "".PadLeft(CCLIENTTELEPHONENO1.Count() - 4, '*') + CCLIENTTELEPHONENO1.Substring(CCLIENTTELEPHONENO1.Length - 4);
                    objClientBase.CCLIENTTELEPHONENO = CCLIENTTELEPHONENO;
                }
            }
            else
            {
                // Masking is disabled or the number is blank, so the value read from the row stays
                // as it is.
                objClientBase.CCLIENTTELEPHONENO = objClientBase.CCLIENTTELEPHONENO;
            }

            // The PAN number is masked next, keeping its first two and last four characters.
            string CITPANNUMBER1 = objClientBase.CITPANNUMBER;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(CITPANNUMBER1))
            {
                // Holder PAN Number

                if (CITPANNUMBER1.Length > 5)
                {
                    // Only values of at least six characters reach here, so Count() - 6 below is
                    // never negative.
                    CITPANNUMBER = CITPANNUMBER1.Substring(0, 2);
                    // For example, "ABCDE1234F" (10 characters) becomes "AB" + four stars +
                    // "234F", giving "AB****234F". A six-character value gets zero stars and comes
                    // out unchanged.
                    CITPANNUMBER = CITPANNUMBER + "".PadLeft(CITPANNUMBER1.Count() - 6, '*') + CITPANNUMBER1.Substring(CITPANNUMBER1.Length - 4);
                    objClientBase.CITPANNUMBER = CITPANNUMBER;
                }
            }
            else
            {
                // Masking is disabled or the PAN is blank, so the PAN read from the row is kept.
                objClientBase.CITPANNUMBER = objClientBase.CITPANNUMBER;
            }

            // The email is masked last. Only values longer than four characters are changed;
            // shorter ones stay as read.
            string CEMAILADDRESS1 = objClientBase.CEMAILADDRESS;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(CEMAILADDRESS1))
            {
                // Holder Email

                if (CEMAILADDRESS1.Length > 4)
                {
                    // With an '@', everything from the '@' onward stays visible and only the local
                    // part is hidden.
                    if (CEMAILADDRESS1.Contains("@") == true)
                    {
                        // When the local part is shorter than three characters, all of it is
                        // starred.
                        if (CEMAILADDRESS1.IndexOf('@') < 3)
                        {
                            CEMAILADDRESS = "".PadLeft(CEMAILADDRESS1.IndexOf('@'), '*') + CEMAILADDRESS1.Substring(CEMAILADDRESS1.IndexOf('@'));
                        }
                        else
                        {
                            // When the local part is three or more characters long, its first two
                            // are kept.
                            CEMAILADDRESS = CEMAILADDRESS1.Substring(0, 2);
                            CEMAILADDRESS = CEMAILADDRESS + "".PadLeft(CEMAILADDRESS1.IndexOf('@') - 2, '*') + CEMAILADDRESS1.Substring(CEMAILADDRESS1.IndexOf('@'));
                        }
                    }
                    else
                    {
                        // Without an '@', the first two characters are kept and the rest starred.
                        // For example, "abcdefg" becomes "ab*****".
                        CEMAILADDRESS = CEMAILADDRESS1.Length > 2 ? CEMAILADDRESS1.Substring(0, 2) + "".PadRight(CEMAILADDRESS1.Length - 2, '*') : "".PadRight(CEMAILADDRESS1.Length, '*');
                    }
                    // The masked email is written back only inside the length check, so blank or
                    // short values are never overwritten.
                    objClientBase.CEMAILADDRESS = CEMAILADDRESS;
                }
            }
            else
            {
                // Masking is disabled or the email is blank, so the address read from the row is
                // kept.
                objClientBase.CEMAILADDRESS = objClientBase.CEMAILADDRESS;
            }
            return objClientBase;
        }
        
        /// <summary>
        /// Reads first-holder name, address and contact details from a whole reader rather than
        /// from one record, and masks nothing. The result is null when the reader has no rows.
        /// </summary>
        private static BelmeRa.Model.Masters.Client.ClientBaseSC FillIntRefFirstHolderSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            BelmeRa.Model.Masters.Client.ClientBaseSC model = null;
            // The HasRows check keeps ReaderHelper.Single from being called on an empty result. In
            // that case the caller receives null and must handle it.
            if (vDbDataReader.HasRows)
            {
                // Column names differ from property names here: CTITLE is filled from CGROUPCODE,
                // the address lines from CADDRESSLINE1 to 3, and city, state, country, pin,
                // telephone and fax from their short column names. Properties not listed keep
                // their defaults.
                model = ReaderHelper.Single<BelmeRa.Model.Masters.Client.ClientBaseSC>(vDbDataReader, dr => new BelmeRa.Model.Masters.Client.ClientBaseSC
                {
                    CCLIENTFIRSTNAME = ReaderHelper.GetString(dr, "CCLIENTFIRSTNAME"),
                    CCLIENTMIDDLENAME = ReaderHelper.GetString(dr, "CCLIENTMIDDLENAME"),
                    CCLIENTLASTNAME = ReaderHelper.GetString(dr, "CCLIENTLASTNAME"),
                    CTITLE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                    CCLIENTADDRESS1 = ReaderHelper.GetString(dr, "CADDRESSLINE1"),
                    CCLIENTADDRESS2 = ReaderHelper.GetString(dr, "CADDRESSLINE2"),
                    CCLIENTADDRESS3 = ReaderHelper.GetString(dr, "CADDRESSLINE3"),
                    CCLIENTCITY = ReaderHelper.GetString(dr, "CCITY"),
                    CCLIENTSTATE = ReaderHelper.GetString(dr, "CSTATE"),
                    CCLIENTCOUNTRY = ReaderHelper.GetString(dr, "CCOUNTRY"),
                    CCLIENTPINCODE = ReaderHelper.GetString(dr, "CPINCODE"),
                    CCLIENTTELEPHONENO = ReaderHelper.GetString(dr, "CTELEPHONENO"),
                    CCLIENTFAXNO = ReaderHelper.GetString(dr, "CFAXNO"),
                    CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
                    CISDCODE = ReaderHelper.GetString(dr, "CISDCODE"),
                });
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a SecondThirdHolderSC from one record. It masks the second and third holders'
        /// mobile, PAN and email in that order, using the same rules and ISDISABLEMASK check as
        /// FillClientBaseSC. The FORMASK properties are filled from the same columns and keep the
        /// values as read.
        /// </summary>
        private static BelmeRa.Model.Masters.Client.SecondThirdHolderSC FillSecondThirdHolderSC(System.Data.Common.DbDataRecord dr, string ISDISABLEMASK)
        {
            // These locals receive the masked text for each of the six fields. They stay "" when
            // the matching value is not masked.
            var CSHITPANNUMBERFORMASk = "";
            var CSHEMAILADDRESS = "";
            var CTHEMAILADDRESS = "";
            var CTHITPANNUMBER1 = "";
            var CSCMOBILENUMBER = "";
            var CTHMOBILENUMBER2 = "";
            // The ISD codes come from CSHISDCODE and CTHISDCODE, and the UID statuses from
            // CSHUIDFLAG and CTHUIDFLAG. A blank or whitespace PAN verification flag is stored as
            // a single space, so those two properties are never null or empty.
            var objClientBase = new BelmeRa.Model.Masters.Client.SecondThirdHolderSC
            {

                CSHUID = ReaderHelper.GetString(dr, "CSHUID"),
                CTHUID = ReaderHelper.GetString(dr, "CTHUID"),
                CTHIRDHOLDERADD1 = ReaderHelper.GetString(dr, "CTHIRDHOLDERADD1"),
                CTHIRDHOLDERADD2 = ReaderHelper.GetString(dr, "CTHIRDHOLDERADD2"),
                CTHIRDHOLDERADD3 = ReaderHelper.GetString(dr, "CTHIRDHOLDERADD3"),
                CTHIRDHOLDERCITY = ReaderHelper.GetString(dr, "CTHIRDHOLDERCITY"),
                CTHIRDHOLDERISDCODE = ReaderHelper.GetString(dr, "CTHISDCODE"),
                CTHIRDHOLDERSTATE = ReaderHelper.GetString(dr, "CTHIRDHOLDERSTATE"),
                CTHIRDHOLDERCOUNTRY = ReaderHelper.GetString(dr, "CTHIRDHOLDERCOUNTRY"),
                CTHIRDHOLDERPIN = ReaderHelper.GetString(dr, "CTHIRDHOLDERPIN"),
                CSHFIRSTNAME = ReaderHelper.GetString(dr, "CSHFIRSTNAME"),
                CSHMIDDLENAME = ReaderHelper.GetString(dr, "CSHMIDDLENAME"),
                CSHLASTNAME = ReaderHelper.GetString(dr, "CSHLASTNAME"),
                CSHTITLE = ReaderHelper.GetString(dr, "CSHTITLE"),
                CSHSUFFIX = ReaderHelper.GetString(dr, "CSHSUFFIX"),
                CSHFATHERHUSBANDNAME = ReaderHelper.GetString(dr, "CSHFATHERHUSBANDNAME"),
                CSHITPANNUMBER = ReaderHelper.GetString(dr, "CSHITPANNUMBER"),
                CSHITPANNUMBERFORMASK = ReaderHelper.GetString(dr, "CSHITPANNUMBER"),
                CSHITWARDDISTRICT = ReaderHelper.GetString(dr, "CSHITWARDDISTRICT"),
                CTHFIRSTNAME = ReaderHelper.GetString(dr, "CTHFIRSTNAME"),
                CTHMIDDLENAME = ReaderHelper.GetString(dr, "CTHMIDDLENAME"),
                CTHLASTNAME = ReaderHelper.GetString(dr, "CTHLASTNAME"),
                CTHTITLE = ReaderHelper.GetString(dr, "CTHTITLE"),
                CTHSUFFIX = ReaderHelper.GetString(dr, "CTHSUFFIX"),
                CTHFATHERHUSBANDNAME = ReaderHelper.GetString(dr, "CTHFATHERHUSBANDNAME"),
                CTHITPANNUMBER = ReaderHelper.GetString(dr, "CTHITPANNUMBER"),
                CTHITPANNUMBERFORMASK = ReaderHelper.GetString(dr, "CTHITPANNUMBER"),
                CTHITWARDDISTRICT = ReaderHelper.GetString(dr, "CTHITWARDDISTRICT"),
                CSECONDHOLDERADD1 = ReaderHelper.GetString(dr, "CSECONDHOLDERADD1"),
                CSECONDHOLDERADD2 = ReaderHelper.GetString(dr, "CSECONDHOLDERADD2"),
                CSECONDHOLDERADD3 = ReaderHelper.GetString(dr, "CSECONDHOLDERADD3"),
                CSECONDHOLDERCITY = ReaderHelper.GetString(dr, "CSECONDHOLDERCITY"),
                CSECONDHOLDERSTATE = ReaderHelper.GetString(dr, "CSECONDHOLDERSTATE"),
                CSECONDHOLDERCOUNTRY = ReaderHelper.GetString(dr, "CSECONDHOLDERCOUNTRY"),
                CSECONDHOLDERISDCODE = ReaderHelper.GetString(dr, "CSHISDCODE"),
                CSECONDHOLDERPIN = ReaderHelper.GetString(dr, "CSECONDHOLDERPIN"),
                CSHREASONCODE = ReaderHelper.GetString(dr, "cshreasoncode"),
                CTHREASONCODE = ReaderHelper.GetString(dr, "cthreasoncode"),
                CSHUIDSTATUS = ReaderHelper.GetString(dr, "CSHUIDFLAG"),
                CTHUIDSTATUS = ReaderHelper.GetString(dr, "CTHUIDFLAG"),
                CTHIRDHOLDEREMAIL = ReaderHelper.GetString(dr, "cthemailid"),
                CTHIRDHOLDEREMAILFORMASK = ReaderHelper.GetString(dr, "cthemailid"),
                CTHIRDHOLDERMOBILE = ReaderHelper.GetString(dr, "cthmobilenumber"),
                CTHIRDHOLDERMOBILEFORMASK = ReaderHelper.GetString(dr, "cthmobilenumber"),
                CSECONDHOLDERMOBILE = ReaderHelper.GetString(dr, "cshmobilenumber"),
                CSECONDHOLDERMOBILEFORMASK = ReaderHelper.GetString(dr, "cshmobilenumber"),
                CSECONDHOLDEREMAIL = ReaderHelper.GetString(dr, "cshemailid"),
                CSECONDHOLDEREEMAILFORMASK = ReaderHelper.GetString(dr, "cshemailid"),
                CSHPANVERIFYFLAG = String.IsNullOrWhiteSpace(ReaderHelper.GetString(dr, "CSHPANVERIFYFLAG")) ? " " : ReaderHelper.GetString(dr, "CSHPANVERIFYFLAG"),
                CVERIFICATIONDESC2 = ReaderHelper.GetString(dr, "CVERIFICATIONDESC2"),
                CTHPANVERIFYFLAG = String.IsNullOrWhiteSpace(ReaderHelper.GetString(dr, "CTHPANVERIFYFLAG")) ? " " : ReaderHelper.GetString(dr, "CTHPANVERIFYFLAG"),
                CVERIFICATIONDESC3 = ReaderHelper.GetString(dr, "CVERIFICATIONDESC3"),


            };

            // The second holder's mobile is masked first. Numbers of four characters or fewer pass
            // the outer check but fail the length check below, so they stay unmasked.
            string CSHMOBILENUMBER1 = objClientBase.CSECONDHOLDERMOBILE;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(CSHMOBILENUMBER1))
            {
                //Second holder mobile number

                if (CSHMOBILENUMBER1.Length > 4)
                {
                    // All characters except the last four become stars. For example, "9123456789"
                    // becomes six stars followed by "6789".
                    CSCMOBILENUMBER = "".PadLeft(CSHMOBILENUMBER1.Count() - 4, '*') + CSHMOBILENUMBER1.Substring(CSHMOBILENUMBER1.Length - 4);
                    objClientBase.CSECONDHOLDERMOBILE = CSCMOBILENUMBER;
                }
            }
            else
            {
                objClientBase.CSECONDHOLDERMOBILE = objClientBase.CSECONDHOLDERMOBILE;
            }

            // The second holder's PAN keeps its first two and last four characters. Only values of
            // at least six characters are changed.
            string CSHITPANNUMBERFORMASM = objClientBase.CSHITPANNUMBER;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(CSHITPANNUMBERFORMASM))
            {
                // Second holder PAN Number

                if (CSHITPANNUMBERFORMASM.Length > 5)
                {
                    CSHITPANNUMBERFORMASk = CSHITPANNUMBERFORMASM.Substring(0, 2);
                    // For example, "PQRST6789K" becomes "PQ****789K". A six-character value gets
                    // zero stars and comes out unchanged.
                    CSHITPANNUMBERFORMASk = CSHITPANNUMBERFORMASk + "".PadLeft(CSHITPANNUMBERFORMASM.Count() - 6, '*') + CSHITPANNUMBERFORMASM.Substring(CSHITPANNUMBERFORMASM.Length - 4);
                    objClientBase.CSHITPANNUMBER = CSHITPANNUMBERFORMASk;
                }
            }
            else
            {
                objClientBase.CSHITPANNUMBER = objClientBase.CSHITPANNUMBER;
            }

            // The second holder's email follows the same rules as the client's email: values of
            // five or more characters are masked, and shorter or blank values stay as read.
            string CSHEMAILADDRESSFORM = objClientBase.CSECONDHOLDEREMAIL;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(CSHEMAILADDRESSFORM))
            {
                // Second Holder Email

                if (CSHEMAILADDRESSFORM.Length > 4)
                {
                    if (CSHEMAILADDRESSFORM.Contains("@") == true)
                    {
                        if (CSHEMAILADDRESSFORM.IndexOf('@') < 3)
                        {
                            CSHEMAILADDRESS = "".PadLeft(CSHEMAILADDRESSFORM.IndexOf('@'), '*') + CSHEMAILADDRESSFORM.Substring(CSHEMAILADDRESSFORM.IndexOf('@'));
                        }
                        else
                        {
                            CSHEMAILADDRESS = CSHEMAILADDRESSFORM.Substring(0, 2);
                            CSHEMAILADDRESS = CSHEMAILADDRESS + "".PadLeft(CSHEMAILADDRESSFORM.IndexOf('@') - 2, '*') + CSHEMAILADDRESSFORM.Substring(CSHEMAILADDRESSFORM.IndexOf('@'));
                        }
                    }
                    else
                    {
                        // Without an '@', the first two characters are kept. For example, "abcdef"
                        // becomes "ab****".
                        CSHEMAILADDRESS = CSHEMAILADDRESSFORM.Length > 2 ? CSHEMAILADDRESSFORM.Substring(0, 2) + "".PadRight(CSHEMAILADDRESSFORM.Length - 2, '*') : "".PadRight(CSHEMAILADDRESSFORM.Length, '*');
                    }
                    objClientBase.CSECONDHOLDEREMAIL = CSHEMAILADDRESS;
                }
            }
            else
            {
                objClientBase.CSECONDHOLDEREMAIL = objClientBase.CSECONDHOLDEREMAIL;
            }


            // The third holder's mobile is masked the same way as the second holder's: last four
            // characters visible, and only when longer than four characters.
            string CTHMOBILENUMBER1 = objClientBase.CTHIRDHOLDERMOBILE;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(CTHMOBILENUMBER1))
            {
                //Third holder mobile number

                if (CTHMOBILENUMBER1.Length > 4)
                {
                    CTHMOBILENUMBER2 = "".PadLeft(CTHMOBILENUMBER1.Count() - 4, '*') + CTHMOBILENUMBER1.Substring(CTHMOBILENUMBER1.Length - 4);
                    objClientBase.CTHIRDHOLDERMOBILE = CTHMOBILENUMBER2;
                }
            }
            else
            {
                objClientBase.CTHIRDHOLDERMOBILE = objClientBase.CTHIRDHOLDERMOBILE;
            }

            // The third holder's PAN keeps its first two and last four characters, for example
            // "LMNOP4321Q" becomes "LM****321Q"; values shorter than six characters stay as read.
            string CTHITPANNUMBERFORMASk = objClientBase.CTHITPANNUMBER;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(CTHITPANNUMBERFORMASk))
            {
                // Third holder PAN Number

                if (CTHITPANNUMBERFORMASk.Length > 5)
                {
                    CTHITPANNUMBER1 = CTHITPANNUMBERFORMASk.Substring(0, 2);
                    CTHITPANNUMBER1 = CTHITPANNUMBER1 + "".PadLeft(CTHITPANNUMBERFORMASk.Count() - 6, '*') + CTHITPANNUMBERFORMASk.Substring(CTHITPANNUMBERFORMASk.Length - 4);
                    objClientBase.CTHITPANNUMBER = CTHITPANNUMBER1;
                }
            }
            else
            {
                objClientBase.CTHITPANNUMBER = objClientBase.CTHITPANNUMBER;
            }

            string CTHEMAILADDRESSFORM = objClientBase.CTHIRDHOLDEREMAIL;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(CTHEMAILADDRESSFORM))
            {
                // Third Holder Email

                if (CTHEMAILADDRESSFORM.Length > 4)
                {
                    if (CTHEMAILADDRESSFORM.Contains("@") == true)
                    {
                        if (CTHEMAILADDRESSFORM.IndexOf('@') < 3)
                        {
                            CTHEMAILADDRESS = "".PadLeft(CTHEMAILADDRESSFORM.IndexOf('@'), '*') + CTHEMAILADDRESSFORM.Substring(CTHEMAILADDRESSFORM.IndexOf('@'));
                        }
                        else
                        {
                            CTHEMAILADDRESS = CTHEMAILADDRESSFORM.Substring(0, 2);
                            CTHEMAILADDRESS = CTHEMAILADDRESS + "".PadLeft(CTHEMAILADDRESSFORM.IndexOf('@') - 2, '*') + CTHEMAILADDRESSFORM.Substring(CTHEMAILADDRESSFORM.IndexOf('@'));
                        }
                    }
                    else
                    {
                        CTHEMAILADDRESS = CTHEMAILADDRESSFORM.Length > 2 ? CTHEMAILADDRESSFORM.Substring(0, 2) + "".PadRight(CTHEMAILADDRESSFORM.Length - 2, '*') : "".PadRight(CTHEMAILADDRESSFORM.Length, '*');
                    }
                    objClientBase.CTHIRDHOLDEREMAIL = CTHEMAILADDRESS;
                }
            }
            else
            {
                objClientBase.CTHIRDHOLDEREMAIL = objClientBase.CTHIRDHOLDEREMAIL;
            }
            // The returned model holds masked second and third holder values in the main
            // properties, unless masking was disabled, and the values as read in the FORMASK
            // properties.
            return objClientBase;
        }
    }
}
