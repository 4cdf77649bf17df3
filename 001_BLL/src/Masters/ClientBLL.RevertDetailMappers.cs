/*
 * Maps result rows from a DbDataReader into model objects holding a client's revert details:
 * second and third holder, permanent address, bank, other client data, nominee, nominee guardian,
 * minor and contact data. Each method returns null when the reader has no rows. Otherwise it
 * builds one object through the reader's Single helper, reading each column by name. Methods that
 * take ISDISABLEMASK then mask phone, PAN or email fields in place unless that flag is exactly
 * "Y". A parallel FORMASK member, read from the same column, keeps the text as it came from the
 * reader. The methods are static and share no state, so they can be called in any order.
 */
using DAL.Masters;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.Client;
using System;
using System.Data;
using System.Web;
using System.Data.Common;
using BelmeRa.Model.Common;
using System.Linq;
using Microsoft.Win32;


namespace BLL.Masters
{
    public sealed partial class ClientBLL
    {




        /// <summary>
        /// Builds a SecondThirdHolderSC carrying only the second holder's data from the cs/csh
        /// columns, then masks its mobile and email unless ISDISABLEMASK is "Y". Only the CSH* and
        /// CSECONDHOLDER* members are set here; the third-holder members are filled by
        /// FillThirdHolderRevertDetailsSC on a separate object.
        /// </summary>
        private static SecondThirdHolderSC FillSecondHolderRevertDetailsSC(DbDataReader vDbDataReader, string ISDISABLEMASK)
        {
            // Scratch holders for the masked mobile and email; they stay null when masking is
            // skipped.
            String str = null;
            String strEmail = null;

            // An empty reader yields null rather than an empty object, so callers must handle a
            // client with no second-holder row.
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                SecondThirdHolderSC details = null;
                // Mobile and email are each read twice. The plain member is rewritten by the
                // masking below, while the FORMASK member keeps the value exactly as read.
                details = vDbDataReader.Single(dr => new SecondThirdHolderSC
                {
                    CSHTITLE = dr.GetString("cshtitle"),
                    CSHSUFFIX = dr.GetString("cshsuffix"),
                    CSHFIRSTNAME = dr.GetString("cshfirstname"),
                    CSHMIDDLENAME = dr.GetString("cshmiddlename"),
                    CSHLASTNAME = dr.GetString("cshlastname"),
                    CSHFATHERHUSBANDNAME = dr.GetString("cshfatherhusbandname"),
                    CSECONDHOLDERADD1 = dr.GetString("csecondholderadd1"),
                    CSECONDHOLDERADD2 = dr.GetString("csecondholderadd2"),
                    CSECONDHOLDERADD3 = dr.GetString("csecondholderadd3"),
                    CSECONDHOLDERCITY = dr.GetString("csecondholdercity"),
                    CSECONDHOLDERSTATE = dr.GetString("csecondholderstate"),
                    CSECONDHOLDERCOUNTRY = dr.GetString("csecondholdercountry"),
                    CSECONDHOLDERPIN = dr.GetString("csecondholderpin"),
                    CSHITPANNUMBER = dr.GetString("cshitpannumber"),
                    CSHITWARDDISTRICT = dr.GetString("cshitwarddistrict"),
                    CSHUID = dr.GetString("cshuid"),
                    CSHUIDSTATUS = dr.GetString("cshuidflag"),                    
                    CSECONDHOLDERMOBILE = dr.GetString("cshmobilenumber"),
                    CSECONDHOLDERMOBILEFORMASK = dr.GetString("cshmobilenumber"),
                    CSECONDHOLDEREMAIL = dr.GetString("cshemailid"),
                    CSECONDHOLDEREEMAILFORMASK = dr.GetString("cshemailid"),
                    CSECONDHOLDERISDCODE = dr.GetString("Cshisdcode")
                });
                String PhoneNo = details.CSECONDHOLDERMOBILE;
                // Masking runs only when ISDISABLEMASK is not exactly "Y", so null, "N" and a
                // lower-case "y" all mask. The mobile must also be non-blank; null or
                // whitespace-only values pass through untouched.
                if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(PhoneNo))
                {
                    // Keeps the last four characters and replaces the rest with stars, so the
                    // length is preserved: "9876543210" gives six stars plus "3210". A value of
                    // four characters or fewer gets no stars and is returned whole, because both
                    // Math.Max calls clamp to zero.
                    str = "".PadLeft(Math.Max(PhoneNo.Count() - 4, 0), '*') + PhoneNo.Substring(Math.Max(PhoneNo.Length - 4, 0));
                    details.CSECONDHOLDERMOBILE = str;
                }
                else
                {
                    // Masking skipped: the member keeps the value read from the reader.
                    details.CSECONDHOLDERMOBILE = details.CSECONDHOLDERMOBILE;
                }
                String Email = details.CSECONDHOLDEREMAIL;
                // Same gate as for the mobile: an exact "Y" or a blank email leaves the value as
                // read.
                if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(Email))
                {
                    // An address with an '@' keeps up to two leading characters and the whole part
                    // from the '@' onward; everything in between becomes stars.
                    if (Email.Contains("@"))
                    {
                        strEmail = Email.Substring(0, Math.Min(2, Email.IndexOf('@')));
                        // The number of stars is IndexOf('@') - 2 (never below zero), so the masked
                        // text is the same length as the input.
                        strEmail = strEmail + ("".PadLeft(Math.Max(Email.IndexOf('@') - 2, 0), '*') + Email.Substring(Email.IndexOf('@')));
                    }
                    else
                    {
                        // Without an '@' the whole value is treated as plain text. A value longer
                        // than two characters keeps its first two ("abcdef" gives "ab****"). A
                        // value of two characters or fewer becomes all stars ("ab" gives "**").
                        strEmail = Email.Length > 2 ? Email.Substring(0, 2) + "".PadRight(Email.Length - 2, '*') : "".PadRight(Email.Length, '*');
                    }

                    details.CSECONDHOLDEREMAIL = strEmail;
                }
                else
                {
                    // Masking skipped: the email keeps the value read from the reader.
                    details.CSECONDHOLDEREMAIL = details.CSECONDHOLDEREMAIL;
                }
                return details;
            }
        }
        /// <summary>
        /// Third-holder counterpart of FillSecondHolderRevertDetailsSC. It fills only the CTH* and
        /// CTHIRDHOLDER* members of a new SecondThirdHolderSC from the CTH/cth columns, then
        /// applies the same mobile and email masking under the same ISDISABLEMASK rule.
        /// </summary>
        private static SecondThirdHolderSC FillThirdHolderRevertDetailsSC(DbDataReader vDbDataReader, string ISDISABLEMASK)
        {
            String str = null;
            String strEmail = null;

            // No rows means no third holder, and the caller receives null.
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                SecondThirdHolderSC details = null;
                // As with the second holder, mobile and email are read into both the plain member
                // and the FORMASK member, so the unmasked text survives the masking below.
                // CTHUIDSTATUS comes from the cthuidflag column.
                details = vDbDataReader.Single(dr => new SecondThirdHolderSC
                {
                    CTHTITLE = dr.GetString("CTHTITLE"),
                    CTHSUFFIX = dr.GetString("CTHSUFFIX"),
                    CTHFIRSTNAME = dr.GetString("CTHFIRSTNAME"),
                    CTHMIDDLENAME = dr.GetString("CTHMIDDLENAME"),
                    CTHLASTNAME = dr.GetString("CTHLASTNAME"),
                    CTHFATHERHUSBANDNAME = dr.GetString("CTHFATHERHUSBANDNAME"),
                    CTHIRDHOLDERADD1 = dr.GetString("CTHIRDHOLDERADD1"),
                    CTHIRDHOLDERADD2 = dr.GetString("CTHIRDHOLDERADD2"),
                    CTHIRDHOLDERADD3 = dr.GetString("CTHIRDHOLDERADD3"),
                    CTHIRDHOLDERCITY = dr.GetString("CTHIRDHOLDERCITY"),
                    CTHIRDHOLDERSTATE = dr.GetString("CTHIRDHOLDERSTATE"),
                    CTHIRDHOLDERCOUNTRY = dr.GetString("CTHIRDHOLDERCOUNTRY"),
                    CTHIRDHOLDERPIN = dr.GetString("CTHIRDHOLDERPIN"),
                    CTHITPANNUMBER = dr.GetString("CTHITPANNUMBER"),
                    CTHITWARDDISTRICT = dr.GetString("CTHITWARDDISTRICT"),
                    CTHUID = dr.GetString("CTHUID"),
                    CTHIRDHOLDERMOBILE = dr.GetString("cthmobilenumber"),
                    CTHIRDHOLDERMOBILEFORMASK = dr.GetString("cthmobilenumber"),
                    CTHIRDHOLDEREMAIL = dr.GetString("cthemailid"),
                    CTHIRDHOLDEREMAILFORMASK = dr.GetString("cthemailid"),
                    CTHIRDHOLDERISDCODE = dr.GetString("Cthisdcode"),
                    CTHUIDSTATUS = dr.GetString("cthuidflag")
                });
                String PhoneNo = details.CTHIRDHOLDERMOBILE;
                // Masks only when ISDISABLEMASK is not exactly "Y" and the mobile is non-blank.
                if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(PhoneNo))
                {
                    // Keeps the last four characters behind stars: "12345" becomes "*2345", and
                    // "1234" stays "1234".
                    str = "".PadLeft(Math.Max(PhoneNo.Count() - 4, 0), '*') + PhoneNo.Substring(Math.Max(PhoneNo.Length - 4, 0));
                    details.CTHIRDHOLDERMOBILE = str;
                }
                else
                {
                    details.CTHIRDHOLDERMOBILE = details.CTHIRDHOLDERMOBILE;
                }
                String Email = details.CTHIRDHOLDEREMAIL;
                if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(Email))
                {
                    // Same email rule as the second holder. Up to two characters before the '@'
                    // stay visible and the domain part is kept. Values without an '@' keep their
                    // first two characters only if longer than two, else become all stars.
                    if (Email.Contains("@"))
                    {
                        strEmail = Email.Substring(0, Math.Min(2, Email.IndexOf('@')));
                        strEmail = strEmail + ("".PadLeft(Math.Max(Email.IndexOf('@') - 2, 0), '*') + Email.Substring(Email.IndexOf('@')));
                    }
                    else
                    {
                        strEmail = Email.Length > 2 ? Email.Substring(0, 2) + "".PadRight(Email.Length - 2, '*') : "".PadRight(Email.Length, '*');
                    }

                    details.CTHIRDHOLDEREMAIL = strEmail;
                }
                else
                {
                    details.CTHIRDHOLDEREMAIL = details.CTHIRDHOLDEREMAIL;
                }
                return details;
            }
        }
        /// <summary>
        /// Reads the permanent-address columns (CP prefix) into a BackOfficeThirdSC. Nothing is
        /// masked here, so there is no ISDISABLEMASK parameter; an empty reader gives null.
        /// </summary>
        private static BackOfficeThirdSC FillPermenantAddressRevertDetailsSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                BackOfficeThirdSC details = null;
                details = vDbDataReader.Single(dr => new BackOfficeThirdSC
                {

                    CPCLIENTADDRESS1 = dr.GetString("CPCLIENTADDRESS1"),
                    CPCLIENTADDRESS2 = dr.GetString("CPCLIENTADDRESS2"),
                    CPCLIENTADDRESS3 = dr.GetString("CPCLIENTADDRESS3"),
                    CPCLIENTCITY = dr.GetString("CPCLIENTCITY"),
                    CPCLIENTSTATE = dr.GetString("CPCLIENTSTATE"),
                    CPCLIENTCOUNTRY = dr.GetString("CPCLIENTCOUNTRY"),
                    CPCLIENTPINCODE = dr.GetString("CPCLIENTPINCODE"),
                    CPCLIENTFAXNO = dr.GetString("CPCLIENTFAXNO")

                });
                return details;
            }
        }
        /// <summary>
        /// Reads the dividend bank details into a ClientBaseSC without masking; an empty reader
        /// gives null.
        /// </summary>
        private static ClientBaseSC FillBankRevertDetailsSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                ClientBaseSC details = null;
                // NDIVIDENDBANKID and NCURRENY are read with GetInt32 while the rest are strings.
                // NCURRENY is filled from the column spelled NCURRENCY.
                details = vDbDataReader.Single(dr => new ClientBaseSC
                {

                    CDIVIDENDBANKCODE = dr.GetString("CDIVIDENDBANKCODE"),
                    CDIVIDENDBANKACNO = dr.GetString("CDIVIDENDBANKACNO"),
                    NDIVIDENDBANKID = dr.GetInt32("NDIVIDENDBANKID"),
                    CDIVIDENDBANKBRANCH = dr.GetString("CDIVIDENDBANKBRANCH"),
                    CDIVBANKNAME = dr.GetString("CDIVBANKNAME"),
                    CDIVIDENDBANKACTYPE = dr.GetString("CDIVIDENDBANKACTYPE"),
                    NCURRENY = dr.GetInt32("NCURRENCY"),
                    CDIVIDEND = dr.GetString("CDIVIDEND"),
                    CECS = dr.GetString("CECS")
                });
                return details;
            }
        }

        /// <summary>
        /// Reads general client data into a ClientBaseSC. Only CEMAILFORSMS is then masked, and it
        /// uses the keep-last-four rule applied to phone numbers rather than the email rule.
        /// CEMAILADDRESSFORMASK is read from the same column and keeps the unmasked text.
        /// </summary>
        private static ClientBaseSC FillOtherRevertDetailsSC(DbDataReader vDbDataReader, string ISDISABLEMASK)
        {
            String str = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                ClientBaseSC details = null;


                // Dates go through GetNullableDateTime, so DDATEOFBIRTH and DDATEOFINCORPORATION
                // may come back null. CSUBSTATUS reads column CBOSUBSTATUS and CISDCODEIIND reads
                // CISDCODE; property and column names differ there.
                details = vDbDataReader.Single(dr => new ClientBaseSC
                {
                    
                    DDATEOFBIRTH = dr.GetNullableDateTime("DDATEOFBIRTH"),
                    CNATIONALITY = dr.GetString("CNATIONALITY"),
                    CCUSTOMEROCCUPATION = dr.GetString("CCUSTOMEROCCUPATION"),                    
                    CSEX = dr.GetString("CSEX"),
                    CCUSTOMEREDUCATIONCODE = dr.GetString("CCUSTOMEREDUCATIONCODE"),
                    CAICODE = dr.GetString("CAICODE"),                    
                    CITPANNUMBER = dr.GetString("CITPANNUMBER"),
                    CITCIRCLEWARDDISTRICT = dr.GetString("CITCIRCLEWARDDISTRICT"),
                    CTAXDEDUCTIONSTATUS = dr.GetString("CTAXDEDUCTIONSTATUS"),
                    CSUBSTATUS = dr.GetString("CBOSUBSTATUS"),
                    CCUSTOMERSTATUS = dr.GetString("CCUSTOMERSTATUS"),
                    CCUSTOMERSUBSTATUSCODE = dr.GetString("CCUSTOMERSUBSTATUSCODE"),
                    CCUSTOMERSTATUSCODE = dr.GetString("CCUSTOMERSTATUSCODE"),
                    CCUSTOMERPRODUCTNO = dr.GetString("CCUSTOMERPRODUCTNO"),
                    CBSDAACCOUNT = dr.GetString("CBSDAACCOUNT"),
                    DDATEOFINCORPORATION = dr.GetNullableDateTime("DDATEOFINCORPORATION"),
                    CUID = dr.GetString("CUID"),
                    CEMAILFORSMS = dr.GetString("CEMAILFORSMS"),
                    CEMAILADDRESSFORMASK = dr.GetString("CEMAILFORSMS"),
                    CCLIENTTELEPHONENO2 = dr.GetString("CCLIENTTELEPHONENO2"),
                    CISDCODEIIND = dr.GetString("CISDCODE"),
                    CSMARTREGIND = dr.GetString("CSMARTREGIND")
                });

                String PhoneNo = details.CEMAILFORSMS;
                // Masks only when ISDISABLEMASK is not exactly "Y" and the value is non-blank.
                if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(PhoneNo))
                {
                    str = "".PadLeft(Math.Max(PhoneNo.Count() - 4, 0), '*') + PhoneNo.Substring(Math.Max(PhoneNo.Length - 4, 0));
                    details.CEMAILFORSMS = str;
                }
                else
                {
                    details.CEMAILFORSMS = details.CEMAILFORSMS;
                }
                return details;
            }
        }
        /// <summary>
        /// Reads the remaining back-office flags into a BackOfficeSecondSC as plain strings, with
        /// no masking. An empty reader gives null.
        /// </summary>
        private static BackOfficeSecondSC FillOtherRevertDetails2SC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                BackOfficeSecondSC details = null;

                details = vDbDataReader.Single(dr => new BackOfficeSecondSC
                {
                    CCASMODE = dr.GetString("CCASMODE"),
                    CCASFLAG = dr.GetString("CCASFLAG"),
                    CPREFEREDDP = dr.GetString("CPREFEREDDP"),
                    CRGESS = dr.GetString("CRGESS"),
                    CDOWNLOADEMAILIDTORTA = dr.GetString("CDOWNLOADEMAILIDTORTA"),
                    CPLPROCESSINGSTANDINST = dr.GetString("CPLPROCESSINGSTANDINST"),
                    CEMAILSTMT = dr.GetString("CEMAILSTMT"),
                    CARTYPE = dr.GetString("CARTYPE")
                });
                return details;
            }
        }
        /// <summary>
        /// Builds a NomineeSC for the nominee, then masks phone, PAN and email unless ISDISABLEMASK
        /// is "Y". The unmasked PAN, phone and email are stored in the CNMGUARDIAN*FORMASK members
        /// of this object. FillNomineeGuardianRevertDetailsSC uses the same members for the
        /// guardian's values on its own, separate object.
        /// </summary>
        private static NomineeSC FillNomineeRevertDetailsSC(DbDataReader vDbDataReader, string ISDISABLEMASK)
        {
            String str = null;
            String strPan = null;
            String strEmail = null;

            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                NomineeSC details = null;
                // DNOMINEEDOB reads column NOMINEEDOB and may be null. NNOMINEESHARES is read as a
                // double from nsharepercent, and NREGNO as an Int32.
                details = vDbDataReader.Single(dr => new NomineeSC
                {
                    
                    NREGNO = dr.GetInt32("NREGNO"),
                    DNOMINEEDOB = dr.GetNullableDateTime("NOMINEEDOB"),
                    CNOMINEENAME = dr.GetString("CNOMINEENAME"),
                    CNOMINEEMIDDLENAME = dr.GetString("CNOMINEEMIDDLENAME"),
                    CNOMINEELASTNAME = dr.GetString("CNOMINEELASTNAME"),
                    CNOMINEEADDRESS1 = dr.GetString("CNOMINEEADDRESS1"),
                    CNOMINEEADDRESS2 = dr.GetString("CNOMINEEADDRESS2"),
                    CNOMINEEADDRESS3 = dr.GetString("CNOMINEEADDRESS3"),
                    CNOMINEECITY = dr.GetString("CNOMINEECITY"),
                    CNOMINEESTATE = dr.GetString("CNOMINEESTATE"),
                    CNOMINEECOUNTRY = dr.GetString("CNOMINEECOUNTRY"),
                    CNOMINEEPIN = dr.GetString("CNOMINEEPIN"),
                    CNOMINEEPAN = dr.GetString("CNOMINEEPAN"),
                    CNMGUARDIANPANFORMASK = dr.GetString("CNOMINEEPAN"),
                    CNOMINEEISDCODE = dr.GetString("CISDCODE"),
                    CNOMINEEFAX = dr.GetString("CNOMINEEFAX"),
                    CNOMINEEPHONE = dr.GetString("CNOMINEEPHONE"),
                    CNMGUARDIANPHONEFORMASK = dr.GetString("CNOMINEEPHONE"),
                    CNOMINEEUID = dr.GetString("CNOMINEEUID"),
                    CNOMINEEUIDSTATUS = dr.GetString("CUIDFLAG"),
                    CNOMINEEEMAIL = dr.GetString("cnomineeemail"),
                    CNMGUARDIANEMAILFORMASK = dr.GetString("cnomineeemail"),
                    CNOMINEERELATIONSHIP = dr.GetString("Crelationcode"),
                    NNOMINEESHARES = dr.GetDouble("nsharepercent"),
                    CNOMINEERESIDUALFLAG = dr.GetString("cresidualcode"),
                    CNOMINEESTATUS = dr.GetString("cstatus")
                });
                String PhoneNo = details.CNOMINEEPHONE;
                // Phone masking runs only when ISDISABLEMASK is not exactly "Y" and the phone is
                // non-blank.
                if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(PhoneNo))
                {
                    // Same keep-last-four rule: "9876543210" becomes "******3210".
                    str = "".PadLeft(Math.Max(PhoneNo.Count() - 4, 0), '*') + PhoneNo.Substring(Math.Max(PhoneNo.Length - 4, 0));
                    details.CNOMINEEPHONE = str;
                }
                else
                {
                    details.CNOMINEEPHONE = details.CNOMINEEPHONE;
                }
                String Pan = details.CNOMINEEPAN;
                // PAN masking uses the same gate: an exact "Y" or a blank PAN leaves it as read.
                if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(Pan))
                {
                    // Keeps up to the first two characters; Math.Min stops a one-character PAN
                    // from overrunning.
                    strPan = Pan.Substring(0, Math.Min(2, Pan.Length));
                    // Stars fill Length - 6 places. The tail starts at Length - 4, but never
                    // before the kept prefix, so no character is shown twice and the length is
                    // preserved. "ABCDE1234F" gives "AB****234F". A seven-character value gives
                    // two characters, one star and its last four. Six characters or fewer come
                    // back unchanged.
                    strPan = strPan + ("".PadLeft(Math.Max(Pan.Count() - 6, 0), '*') + Pan.Substring(Math.Max(Pan.Length - 4, strPan.Length)));

                    details.CNOMINEEPAN = strPan;
                }
                else
                {
                    details.CNOMINEEPAN = details.CNOMINEEPAN;
                }
                String Email = details.CNOMINEEEMAIL;
                if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(Email))
                {
                    if (Email.Contains("@"))
                    {
                        strEmail = Email.Substring(0, Math.Min(2, Email.IndexOf('@')));
                        strEmail = strEmail + ("".PadLeft(Math.Max(Email.IndexOf('@') - 2, 0), '*') + Email.Substring(Email.IndexOf('@')));
                    }
                    else
                    {
                        strEmail = Email.Length > 2 ? Email.Substring(0, 2) + "".PadRight(Email.Length - 2, '*') : "".PadRight(Email.Length, '*');
                    }

                    details.CNOMINEEEMAIL = strEmail;
                }
                else
                {
                    details.CNOMINEEEMAIL = details.CNOMINEEEMAIL;
                }
                return details;
            }
        }
        /// <summary>
        /// Builds a NomineeSC for the nominee's guardian. It applies the same phone, PAN and email
        /// masking as FillNomineeRevertDetailsSC to the CNMGUARDIAN* members. The FORMASK members
        /// keep the unmasked values.
        /// </summary>
        private static NomineeSC FillNomineeGuardianRevertDetailsSC(DbDataReader vDbDataReader, string ISDISABLEMASK)
        {
            String str = null;
            String strPan = null;
            String strEmail = null;

            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                NomineeSC details = null;
                // The reader's CISDCODE, Crelationcode, nsharepercent, cstatus and cresidualcode
                // columns are mapped to guardian members here. CUIDFLAG still goes to
                // CNOMINEEUIDSTATUS, the same member the nominee method fills.
                details = vDbDataReader.Single(dr => new NomineeSC
                {
                   
                    CNMGUARDIANFIRSTNAME = dr.GetString("CNMGUARDIANFIRSTNAME"),
                    CNMGUARDIANMIDDLENAME = dr.GetString("CNMGUARDIANMIDDLENAME"),
                    CNMGUARDIANLASTNAME = dr.GetString("CNMGUARDIANLASTNAME"),
                    CNMGUARDIANADDRESS1 = dr.GetString("CNMGUARDIANADDRESS1"),
                    CNMGUARDIANADDRESS2 = dr.GetString("CNMGUARDIANADDRESS2"),
                    CNMGUARDIANADDRESS3 = dr.GetString("CNMGUARDIANADDRESS3"),
                    CNMGUARDIANCITY = dr.GetString("CNMGUARDIANCITY"),
                    CNMGUARDIANSTATE = dr.GetString("CNMGUARDIANSTATE"),
                    CNMGUARDIANCOUNTRY = dr.GetString("CNMGUARDIANCOUNTRY"),
                    CNMGUARDIANPIN = dr.GetString("CNMGUARDIANPIN"),
                    CNMGUARDIANPHONE = dr.GetString("CNMGUARDIANPHONE"),
                    CNMGUARDIANPHONEFORMASK = dr.GetString("CNMGUARDIANPHONE"),
                    CNMGUARDIANEMAIL = dr.GetString("CNMGUARDIANEMAIL"),
                    CNMGUARDIANEMAILFORMASK = dr.GetString("CNMGUARDIANEMAIL"),
                    CNMGUARDIANFAX = dr.GetString("CNMGUARDIANFAX"),
                    CNMGUARDIANPAN = dr.GetString("CNMGUARDIANPAN"),
                    CNMGUARDIANPANFORMASK = dr.GetString("CNMGUARDIANPAN"),
                    CNMGUARDIANUID = dr.GetString("CNMGUARDIANUID"),
                    CNMGUARDIANISDCODE = dr.GetString("CISDCODE"),
                    CNOMINEEUIDSTATUS = dr.GetString("CUIDFLAG"),
                    CNOMINEEGUARDIANRELATIONSHIP = dr.GetString("Crelationcode"),
                    NNOMINEEGUARDIANSHARES = dr.GetDouble("nsharepercent"),
                    CNMGUARDIANSTATUS = dr.GetString("cstatus"),
                    CNOMINEEGUARDIANRESIDUALFLAG = dr.GetString("cresidualcode")
                });

                String PhoneNo = details.CNMGUARDIANPHONE;
                // Masks the guardian phone only when ISDISABLEMASK is not exactly "Y" and the
                // phone is non-blank.
                if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(PhoneNo))
                {
                    // Last four characters stay visible; values of four characters or fewer are
                    // unchanged.
                    str = "".PadLeft(Math.Max(PhoneNo.Count() - 4, 0), '*') + PhoneNo.Substring(Math.Max(PhoneNo.Length - 4, 0));
                    details.CNMGUARDIANPHONE = str;
                }
                else
                {
                    details.CNMGUARDIANPHONE = details.CNMGUARDIANPHONE;
                }
                String Pan = details.CNMGUARDIANPAN;
                // PAN masking uses the same gate as the phone.
                if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(Pan))
                {
                    strPan = Pan.Substring(0, Math.Min(2, Pan.Length));
                    // Same PAN rule as the nominee: the first two and last four characters stay,
                    // stars fill the middle. Six characters or fewer come back unchanged.
                    strPan = strPan + ("".PadLeft(Math.Max(Pan.Count() - 6, 0), '*') + Pan.Substring(Math.Max(Pan.Length - 4, strPan.Length)));

                    details.CNMGUARDIANPAN = strPan;
                }
                else
                {
                    details.CNMGUARDIANPAN = details.CNMGUARDIANPAN;
                }
                String Email = details.CNMGUARDIANEMAIL;
                // Email masking uses the same gate, keeping up to two leading characters and the
                // domain part.
                if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(Email))
                {
                    if (Email.Contains("@"))
                    {
                        strEmail = Email.Substring(0, Math.Min(2, Email.IndexOf('@')));
                        strEmail = strEmail + ("".PadLeft(Math.Max(Email.IndexOf('@') - 2, 0), '*') + Email.Substring(Email.IndexOf('@')));
                    }
                    else
                    {
                        strEmail = Email.Length > 2 ? Email.Substring(0, 2) + "".PadRight(Email.Length - 2, '*') : "".PadRight(Email.Length, '*');
                    }

                    details.CNMGUARDIANEMAIL = strEmail;
                }
                else
                {
                    details.CNMGUARDIANEMAIL = details.CNMGUARDIANEMAIL;
                }
                return details;
            }
        }

        /// <summary>
        /// Reads the minor's guardian and the minor's own identifiers into a MinorSC. It masks the
        /// guardian telephone and the minor PAN unless ISDISABLEMASK is "Y". CGUARDIANEMAIL has no
        /// masking step and is returned as read.
        /// </summary>
        private static MinorSC FillMinorRevertDetailsSC(DbDataReader vDbDataReader, string ISDISABLEMASK)
        {
            String str = null;
            String strPan = null;

            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                MinorSC details = null;
                // The FORMASk members keep the telephone and PAN as read, since only
                // CGUARDIANTELEPHONENO and CMINORPAN are rewritten below. CGUARDIANISDCODE comes
                // from the CISDCODE column.
                details = vDbDataReader.Single(dr => new MinorSC
                {
                    
                    CGUARDIANNAME = dr.GetString("CGUARDIANNAME"),
                    CGUARDIANRELATIONSHIP = dr.GetString("CGUARDIANRELATIONSHIP"),
                    CGUARDIANADDRESS1 = dr.GetString("CGUARDIANADDRESS1"),
                    CGUARDIANADDRESS2 = dr.GetString("CGUARDIANADDRESS2"),
                    CGUARDIANADDRESS3 = dr.GetString("CGUARDIANADDRESS3"),
                    CGUARDIANCITY = dr.GetString("CGUARDIANCITY"),
                    CGUARDIANSTATE = dr.GetString("CGUARDIANSTATE"),
                    CGUARDIANCOUNTRY = dr.GetString("CGUARDIANCOUNTRY"),
                    CGUARDIANPINCODE = dr.GetString("CGUARDIANPINCODE"),
                    CGUARDIANTELEPHONENO = dr.GetString("CGUARDIANTELEPHONENO"),
                    CGUARDIANTELEPHONENOFORMASk = dr.GetString("CGUARDIANTELEPHONENO"),
                    CGUARDIANFAXNO = dr.GetString("CGUARDIANFAXNO"),
                    CGUARDIANEMAIL = dr.GetString("CGUARDIANEMAIL"),
                    CGUARDIANISDCODE = dr.GetString("CISDCODE"),
                    CMINORPAN = dr.GetString("CMINORPAN"),
                    CMINORPANFORMASk = dr.GetString("CMINORPAN"),
                    CMINORUID = dr.GetString("CMINORUID"),
                    CMINORUIDFLAG = dr.GetString("CMINORUIDFLAG")
                });
                String PhoneNo = details.CGUARDIANTELEPHONENO;
                // Telephone masking runs only when ISDISABLEMASK is not exactly "Y" and the value
                // is non-blank.
                if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(PhoneNo))
                {
                    // The last four characters stay and the rest become stars, preserving length.
                    str = "".PadLeft(Math.Max(PhoneNo.Count() - 4, 0), '*') + PhoneNo.Substring(Math.Max(PhoneNo.Length - 4, 0));
                    details.CGUARDIANTELEPHONENO = str;
                }
                else
                {
                    details.CGUARDIANTELEPHONENO = details.CGUARDIANTELEPHONENO;
                }
                String Pan = details.CMINORPAN;
                // PAN masking uses the same gate as the telephone.
                if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(Pan))
                {
                    strPan = Pan.Substring(0, Math.Min(2, Pan.Length));
                    // Two leading and four trailing characters stay visible. "ABCDE1234F" gives
                    // "AB****234F", and a PAN of six characters or fewer is returned unchanged.
                    strPan = strPan + ("".PadLeft(Math.Max(Pan.Count() - 6, 0), '*') + Pan.Substring(Math.Max(Pan.Length - 4, strPan.Length)));

                    details.CMINORPAN = strPan;
                }
                else
                {
                    details.CMINORPAN = details.CMINORPAN;
                }
                return details;
            }
        }
        /// <summary>
        /// Reads the contact columns into a BackOfficeFirstSC with no masking and no ISDISABLEMASK
        /// parameter. CEMAILADDRESS comes from CEMAILFORSMS and CCLIENTMOBILE from CMOBILENUMBER1.
        /// The same CEMAILFORSMS column is masked in FillOtherRevertDetailsSC but is returned as
        /// read here.
        /// </summary>
        private static BackOfficeFirstSC FillEmailRevertDetailsSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                BackOfficeFirstSC details = null;
                details = vDbDataReader.Single(dr => new BackOfficeFirstSC
                {

                    CEMAILADDRESS = dr.GetString("CEMAILFORSMS"),
                    CCLIENTMOBILE = dr.GetString("CMOBILENUMBER1"),
                    CCLIENTTELEPHONENO2 = dr.GetString("CCLIENTTELEPHONENO2"),
                    CADDITIONALPHONE = dr.GetString("CADDITIONALPHONE"),
                });
                // The object is returned exactly as mapped; an empty reader gave null above
                // instead.
                return details;
            }
        }
    }
}
