/*
 * Builds client-master section models from single database records: a nominee together with that
 * nominee's guardian, a minor's guardian, and four groups of back-office settings. Each static
 * helper takes one DbDataRecord, reads columns by name through ReaderHelper into a newly created
 * model and returns it. The helpers share no state, so callers may use them in any order and as
 * often as they like. The nominee and minor helpers also take a mask switch. Unless that switch is
 * exactly "Y", they partly replace phone numbers, PAN values and e-mail addresses with asterisks
 * in the display fields, while matching ...FORMASK fields keep the values as read. The back-office
 * helpers only copy columns, apart from a few fixed or derived values.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using DAL;
using System.Data.Common;
using Model.Masters;
using DAL.Masters;
using Model;
using Enumeration;
using Model.Masters.Client;

namespace BLL.Masters
{
    public sealed partial class ClientBLL
    {

        /// <summary>
        /// Maps the nominee columns (mostly prefixed N3) and the nominee-guardian columns (mostly
        /// prefixed NM3) of one record into a NomineeSC3. Masking then runs on the nominee phone,
        /// PAN and e-mail and on the guardian phone, PAN and e-mail, in that order. Each value is
        /// copied into a local, rewritten there, and written back to the model only when it was
        /// actually masked.
        /// </summary>
        private static NomineeSC3 FillNomineeSC3(DbDataRecord dr, string ISDISABLEMASK)
        {
           
            // Working copies for the six maskable values; each one is filled from the model just
            // before its own masking step.
            var x3CNOMINEEPHONE = "";
            var x3CNOMINEEPAN = "";
            var x3CNOMINEEEMAIL = "";
            var x3CNMGUARDIANPHONE = "";
            var x3CNMGUARDIANPAN = "";
            var x3CNMGUARDIANEMAIL = "";
            NomineeSC3 model = new NomineeSC3();
            // Every field is read by column name, so a renamed or missing column in the query
            // feeding this record affects only the field that reads it.
            model.NREGNO = ReaderHelper.GetInt32(dr, "N3NREGNO");
            model.CMINOR = ReaderHelper.GetString(dr, "N3CMINOR");
            model.DNOMINEEDOB = ReaderHelper.GetNullableDateTime(dr, "N3DMINORDATEOFBIRTH");
            model.CNOMINEENAME = ReaderHelper.GetString(dr, "N3CNOMINEENAME");
            model.CNOMINEEMIDDLENAME = ReaderHelper.GetString(dr, "N3CNOMINEEMIDDLENAME");
            model.CNOMINEELASTNAME = ReaderHelper.GetString(dr, "NM3CNOMINEELASTNAME");
            model.CNOMINEEADDRESS1 = ReaderHelper.GetString(dr, "N3CNOMINEEADDRESS1");
            model.CNOMINEEADDRESS2 = ReaderHelper.GetString(dr, "N3CNOMINEEADDRESS2");
            model.CNOMINEEADDRESS3 = ReaderHelper.GetString(dr, "N3CNOMINEEADDRESS3");
            model.CNOMINEECITY = ReaderHelper.GetString(dr, "N3CNOMINEECITY");
            model.CNOMINEESTATE = ReaderHelper.GetString(dr, "N3CNOMINEESTATE");
            model.CNOMINEECOUNTRY = ReaderHelper.GetString(dr, "N3CNOMINEECOUNTRY");
            model.NNOMINEEISDCODE = ReaderHelper.GetInt32(dr, "n3nisdcode");
            model.CNOMINEEPIN = ReaderHelper.GetString(dr, "N3CNOMINEEPIN");
            // The PAN is read twice: this field may be replaced by its masked form below, while
            // CNOMINEEPANFORMASK keeps the value exactly as read.
            model.CNOMINEEPAN = ReaderHelper.GetString(dr, "N3CNOMINEEPAN");
            model.CNOMINEEPANFORMASK = ReaderHelper.GetString(dr, "N3CNOMINEEPAN");
            // Same pairing for the e-mail: the masking below changes only CNOMINEEEMAIL, never
            // CNOMINEEEMAILFORMASK.
            model.CNOMINEEEMAIL = ReaderHelper.GetString(dr, "N3CNOMINEEEMAIL");
            model.CNOMINEEEMAILFORMASK = ReaderHelper.GetString(dr, "N3CNOMINEEEMAIL");
            model.CNOMINEEFAX = ReaderHelper.GetString(dr, "N3CNOMINEEFAX");
            model.CNOMINEEUID = ReaderHelper.GetString(dr, "N3CNOMINEEUID");
            // Same pairing for the phone; CNOMINEEPHONEFORMASK always holds the unmasked number.
            model.CNOMINEEPHONE = ReaderHelper.GetString(dr, "N3CNOMINEEPHONE");
            model.CNOMINEEPHONEFORMASK = ReaderHelper.GetString(dr, "N3CNOMINEEPHONE");
            // Relationship codes are read as nullable, so an absent code stays null instead of
            // turning into a number.
            model.NNOMINEERELATIONSHIP = ReaderHelper.GetNullableInt32(dr, "N3NRELATIONCODE");
            model.CNOMINEERESIDUALFLAG = ReaderHelper.GetString(dr, "N3CRESIDUALCODE");
            // The share percentage is read as a double.
            model.NNOMINEESHARES = ReaderHelper.GetDouble(dr, "N3NSHAREPERCENT");
            model.CNMGUARDIANFIRSTNAME = ReaderHelper.GetString(dr, "NM3CNMGUARDIANFIRSTNAME");
            model.CNMGUARDIANMIDDLENAME = ReaderHelper.GetString(dr, "NM3CNMGUARDIANMIDDLENAME");
            model.CNMGUARDIANLASTNAME = ReaderHelper.GetString(dr, "NM3CNMGUARDIANLASTNAME");
            model.CNMGUARDIANADDRESS1 = ReaderHelper.GetString(dr, "NM3CNMGUARDIANADDRESS1");
            model.CNMGUARDIANADDRESS2 = ReaderHelper.GetString(dr, "NM3CNMGUARDIANADDRESS2");
            model.CNMGUARDIANADDRESS3 = ReaderHelper.GetString(dr, "NM3CNMGUARDIANADDRESS3");
            model.CNMGUARDIANCITY = ReaderHelper.GetString(dr, "NM3CNMGUARDIANCITY");
            model.CNMGUARDIANSTATE = ReaderHelper.GetString(dr, "NM3CNMGUARDIANSTATE");
            model.CNMGUARDIANCOUNTRY = ReaderHelper.GetString(dr, "NM3CNMGUARDIANCOUNTRY");
            model.NNMGUARDIANISDCODE = ReaderHelper.GetInt32(dr, "nm3nisdcode");
            // The guardian's phone, PAN and e-mail follow the same pattern: the plain field is
            // masked later, and its ...FORMASK twin keeps the value as read.
            model.CNMGUARDIANPHONE = ReaderHelper.GetString(dr, "nm3cnmguardianphone");
            model.CNMGUARDIANPHONEFORMASK = ReaderHelper.GetString(dr, "nm3cnmguardianphone");
            model.CNMGUARDIANPAN = ReaderHelper.GetString(dr, "nm3cnmguardianpan");
            model.CNMGUARDIANPANFORMASK = ReaderHelper.GetString(dr, "nm3cnmguardianpan");
            model.CNMGUARDIANUID = ReaderHelper.GetString(dr, "nm3cnmguardianuid");
            model.NUIDFLAG = ReaderHelper.GetInt32(dr, "nm3nuidflag");
            model.CNMGUARDIANEMAIL = ReaderHelper.GetString(dr, "nm3cnmguardianemail");
            model.CNMGUARDIANEMAILFORMASK = ReaderHelper.GetString(dr, "nm3cnmguardianemail");
            model.CNMGUARDIANFAX = ReaderHelper.GetString(dr, "nm3cnmguardianfax");
            model.CNMGUARDIANPIN = ReaderHelper.GetString(dr, "NM3CNMGUARDIANPIN");
            model.NNOMINEEGUARDIANRELATIONSHIP = ReaderHelper.GetNullableInt32(dr, "NM3NRELATIONCODE");
            model.CNOMINEEGUARDIANRESIDUALFLAG = ReaderHelper.GetString(dr, "NM3CRESIDUALCODE");
            model.NNOMINEEGUARDIANSHARES = ReaderHelper.GetDouble(dr, "NM3NSHAREPERCENT");
            // The status is derived rather than read. A blank or whitespace-only nominee first
            // name gives "S", and any other name gives "M". The guardian status on the next line
            // follows the same rule on the guardian first name.
            model.CNOMINEESTATUS = string.IsNullOrWhiteSpace(ReaderHelper.GetString(dr, "N3CNOMINEENAME")) ? "S" : "M";
            model.CNMGUARDIANSTATUS = string.IsNullOrWhiteSpace(ReaderHelper.GetString(dr, "NM3CNMGUARDIANFIRSTNAME")) ? "S" : "M";
            model.DNOMINEESETUPDATE = ReaderHelper.GetNullableDateTime(dr, "N3DNOMINEESETUPDATE");
            model.CREASONCODE = ReaderHelper.GetString(dr, "N3CREASONCODE");
            model.CGRREASONCODE = ReaderHelper.GetString(dr, "NM3CREASONCODE");
            model.NNOMINEEUIDSTATUS = ReaderHelper.GetInt32(dr, "NUIDFLAG3"); ;
            // Masking starts here. Each value is handled independently, so an empty phone does not
            // stop the PAN or the e-mail from being masked.
            x3CNOMINEEPHONE = model.CNOMINEEPHONE;
            // Only the exact string "Y" switches masking off. Any other value, including "y", "N",
            // an empty string or null, leaves masking on.
            if ((ISDISABLEMASK) != "Y")
            {
                // Phones of four characters or fewer are left as read, because there would be
                // nothing to hide once the last four are kept.
                if (x3CNOMINEEPHONE.Length > 4)
                {
                    // Every character except the last four becomes '*', and the length stays the
                    // same: "9876543210" (10 characters) gives 6 asterisks plus "3210", that is
                    // "******3210".
                    x3CNOMINEEPHONE = "".PadLeft(x3CNOMINEEPHONE.Count() - 4, '*') + x3CNOMINEEPHONE.Substring(x3CNOMINEEPHONE.Length - 4);
                    model.CNOMINEEPHONE = x3CNOMINEEPHONE;
                }
            }
            else
            {
                // With masking switched off, the phone keeps the value that was read.
                model.CNOMINEEPHONE = model.CNOMINEEPHONE;
            }
            // The PAN keeps its first two and last four characters. Everything between them is
            // starred out.
            x3CNOMINEEPAN = model.CNOMINEEPAN;
            if ((ISDISABLEMASK) != "Y")
            {
                if (x3CNOMINEEPAN.Length > 5)
                {
                    // Worked example for a 10-character value: "ABCDE1234F" gives "AB" + "****"
                    // (10 - 6 = 4 asterisks) + "234F", that is "AB****234F".
                    x3CNOMINEEPAN = x3CNOMINEEPAN.Substring(0, 2) + "".PadLeft(x3CNOMINEEPAN.Count() - 6, '*') + x3CNOMINEEPAN.Substring(x3CNOMINEEPAN.Length - 4);
                    model.CNOMINEEPAN = x3CNOMINEEPAN;

                }
            }
            else
            {
                model.CNOMINEEPAN = model.CNOMINEEPAN;
            }
            // The e-mail is masked only when it is longer than four characters. With an '@', the
            // part before the '@' is hidden, and the '@' and the domain are kept.
            x3CNOMINEEEMAIL = model.CNOMINEEEMAIL;
            if ((ISDISABLEMASK) != "Y")
            {
                if (x3CNOMINEEEMAIL.Length > 4)
                {
                    if (x3CNOMINEEEMAIL.Contains("@"))
                    {
                        if (x3CNOMINEEEMAIL.IndexOf('@') < 3)
                        {
                            x3CNOMINEEEMAIL = "".PadLeft(x3CNOMINEEEMAIL.IndexOf('@'), '*') + x3CNOMINEEEMAIL.Substring(x3CNOMINEEEMAIL.IndexOf('@'));

                        }
                        else
                        {
                            x3CNOMINEEEMAIL = x3CNOMINEEEMAIL.Substring(0, 2) + "".PadLeft(x3CNOMINEEEMAIL.IndexOf('@') - 2, '*') + x3CNOMINEEEMAIL.Substring(x3CNOMINEEEMAIL.IndexOf('@'));
                        }
                    }
                    else
                    {
                        x3CNOMINEEEMAIL = x3CNOMINEEEMAIL.Length > 2 ? x3CNOMINEEEMAIL.Substring(0, 2) + "*".PadRight(x3CNOMINEEEMAIL.Length - 2) : "*".PadRight(x3CNOMINEEEMAIL.Length);
                    }
                    // The model field is overwritten only inside the length check, so e-mails of
                    // four characters or fewer keep their original value.
                    model.CNOMINEEEMAIL = x3CNOMINEEEMAIL;
                }
            }
            else
            {
                model.CNOMINEEEMAIL = model.CNOMINEEEMAIL;
            }
            // The guardian phone uses the same rule as the nominee phone: only the last four
            // characters stay visible, and values of four characters or fewer are unchanged.
            x3CNMGUARDIANPHONE = model.CNMGUARDIANPHONE;
            if ((ISDISABLEMASK) != "Y")
            {
                if (x3CNMGUARDIANPHONE.Length > 4)
                {
                    x3CNMGUARDIANPHONE = "".PadLeft(x3CNMGUARDIANPHONE.Count() - 4, '*') + x3CNMGUARDIANPHONE.Substring(x3CNMGUARDIANPHONE.Length - 4);
                    model.CNMGUARDIANPHONE = x3CNMGUARDIANPHONE;
                }
            }
            else
            {
                model.CNMGUARDIANPHONE = model.CNMGUARDIANPHONE;
            }
            // The guardian PAN uses the nominee PAN rule: the first two and last four characters
            // are kept, and the middle becomes asterisks.
            x3CNMGUARDIANPAN = model.CNMGUARDIANPAN;
            if ((ISDISABLEMASK) != "Y")
            {
                if (x3CNMGUARDIANPAN.Length > 5)
                {
                    x3CNMGUARDIANPAN = x3CNMGUARDIANPAN.Substring(0, 2) + "".PadLeft(x3CNMGUARDIANPAN.Count() - 6, '*') + x3CNMGUARDIANPAN.Substring(x3CNMGUARDIANPAN.Length - 4);
                    model.CNMGUARDIANPAN = x3CNMGUARDIANPAN;
                }
            }
            else
            {
                model.CNMGUARDIANPAN = model.CNMGUARDIANPAN;
            }
            // The guardian e-mail uses the nominee e-mail rule. The domain after the '@' always
            // stays visible, and only the part before it is hidden.
            x3CNMGUARDIANEMAIL = model.CNMGUARDIANEMAIL;
            if ((ISDISABLEMASK) != "Y")
            {
                if (x3CNMGUARDIANEMAIL.Length > 4)
                {
                    if (x3CNMGUARDIANEMAIL.Contains("@"))
                    {
                        if (x3CNMGUARDIANEMAIL.IndexOf('@') < 3)
                        {
                            x3CNMGUARDIANEMAIL = "".PadLeft(x3CNMGUARDIANEMAIL.IndexOf('@'), '*') + x3CNMGUARDIANEMAIL.Substring(x3CNMGUARDIANEMAIL.IndexOf('@'));
                        }
                        else
                        {
                            x3CNMGUARDIANEMAIL = x3CNMGUARDIANEMAIL.Substring(0, 2) + "".PadLeft(x3CNMGUARDIANEMAIL.IndexOf('@') - 2, '*') + x3CNMGUARDIANEMAIL.Substring(x3CNMGUARDIANEMAIL.IndexOf('@'));
                        }
                    }
                    else
                    {
                        x3CNMGUARDIANEMAIL = x3CNMGUARDIANEMAIL.Length > 2 ? x3CNMGUARDIANEMAIL.Substring(0, 2) + "*".PadRight(x3CNMGUARDIANEMAIL.Length - 2) : "*".PadRight(x3CNMGUARDIANEMAIL.Length);
                    }
                    model.CNMGUARDIANEMAIL = x3CNMGUARDIANEMAIL;
                }
            }
            else
            {
                model.CNMGUARDIANEMAIL = model.CNMGUARDIANEMAIL;
            }

            // The returned model carries masked display fields, unless masking was off, plus the
            // unmasked ...FORMASK copies. Callers needing the real values must read the ...FORMASK
            // fields.
            return model;
        }


        /// <summary>
        /// Maps the minor-holder columns and the minor's guardian columns into a MinorSC. It then
        /// masks the guardian telephone, the minor's PAN and the guardian e-mail under the same
        /// "Y"-only switch and the same rules as the nominee helper.
        /// </summary>
        private static MinorSC FillMinorSC(DbDataRecord dr, string ISDISABLEMASK)
        {
            var xCGUARDIANTELEPHONENO = "";
            var xCMINORPAN = "";
            var xCGUARDIANEMAIL = "";
            MinorSC model = new MinorSC();
            model.CGUARDIANNAME = ReaderHelper.GetString(dr, "CGUARDIANNAME");
            model.CGUARDIANRELATIONSHIP = ReaderHelper.GetString(dr, "CGUARDIANRELATIONSHIP");
            model.CGUARDIANADDRESS1 = ReaderHelper.GetString(dr, "CGUARDIANADDRESS1");
            model.CGUARDIANADDRESS2 = ReaderHelper.GetString(dr, "CGUARDIANADDRESS2");
            model.CGUARDIANADDRESS3 = ReaderHelper.GetString(dr, "CGUARDIANADDRESS3");
            model.CGUARDIANCITY = ReaderHelper.GetString(dr, "CGUARDIANCITY");
            model.CGUARDIANSTATE = ReaderHelper.GetString(dr, "CGUARDIANSTATE");
            model.CGUARDIANCOUNTRY = ReaderHelper.GetString(dr, "CGUARDIANCOUNTRY");
            model.NGUARDIANISDCODE = ReaderHelper.GetInt32(dr, "nminorisdcode");
            model.CGUARDIANPINCODE = ReaderHelper.GetString(dr, "CGUARDIANPINCODE");
            model.CGUARDIANTELEPHONENO = ReaderHelper.GetString(dr, "CGUARDIANTELEPHONENO");
            // The ...FORMASk fields receive the same columns as their plain twins and are never
            // touched by the masking below, so they always hold the values as read.
            model.CGUARDIANTELEPHONENOFORMASk = ReaderHelper.GetString(dr, "CGUARDIANTELEPHONENO");
            model.CGUARDIANFAXNO = ReaderHelper.GetString(dr, "CGUARDIANFAXNO");
            model.CGUARDIANEMAIL = ReaderHelper.GetString(dr, "CGUARDIANEMAIL");
            model.CGUARDIANEMAILFORMASk = ReaderHelper.GetString(dr, "CGUARDIANEMAIL");
            // The minor flag comes from the N1CMINOR column, not from the N3-prefixed column used
            // by the nominee helper.
            model.CMINOR = ReaderHelper.GetString(dr, "N1CMINOR");
            model.CMENTALLYDISABLED = ReaderHelper.GetString(dr, "CMENTALLYDISABLE");
            model.CGUARDIANREASONCODE = ReaderHelper.GetString(dr, "cgrreasoncode");
            model.CMINORPAN = ReaderHelper.GetString(dr, "cminorpan");
            model.CMINORPANFORMASk = ReaderHelper.GetString(dr, "cminorpan");
            model.CMINORUID = ReaderHelper.GetString(dr, "cminoruid");
            // The UID flag is read as a 16-bit integer, while the nominee helper reads its UID
            // flags as 32-bit integers.
            model.NMINORUIDFLAG = ReaderHelper.GetInt16(dr, "nminoruidflag");
            // Masking begins. The telephone keeps only its last four characters: "02212345678" (11
            // characters) gives 7 asterisks plus "5678".
            xCGUARDIANTELEPHONENO = model.CGUARDIANTELEPHONENO;
            // As in the nominee helper, any switch value other than exactly "Y" masks.
            if ((ISDISABLEMASK) != "Y")
            {
                if (xCGUARDIANTELEPHONENO.Length > 4)
                {
                    xCGUARDIANTELEPHONENO = "".PadLeft(xCGUARDIANTELEPHONENO.Count() - 4, '*') + xCGUARDIANTELEPHONENO.Substring(xCGUARDIANTELEPHONENO.Length - 4);
                    model.CGUARDIANTELEPHONENO = xCGUARDIANTELEPHONENO;
                }
            }
            else
            {
                model.CGUARDIANTELEPHONENO = model.CGUARDIANTELEPHONENO;
            }
            // The minor's PAN keeps its first two and last four characters, with asterisks in
            // between, as for nominee PANs.
            xCMINORPAN = model.CMINORPAN;
            if ((ISDISABLEMASK) != "Y")
            {
                if (xCMINORPAN.Length > 5)
                {
                    // For a 10-character PAN, 10 - 6 = 4 asterisks are inserted between the
                    // two-character head and the four-character tail.
                    xCMINORPAN = xCMINORPAN.Substring(0, 2) + "".PadLeft(xCMINORPAN.Count() - 6, '*') + xCMINORPAN.Substring(xCMINORPAN.Length - 4);
                    model.CMINORPAN = xCMINORPAN;
                }
            }
            else
            {
                model.CMINORPAN = model.CMINORPAN;
            }
            // The guardian e-mail is masked only above four characters. A local part of up to two
            // characters is starred out entirely, and a longer one keeps its first two characters.
            xCGUARDIANEMAIL = model.CGUARDIANEMAIL;
            if ((ISDISABLEMASK) != "Y")
            {
                if (xCGUARDIANEMAIL.Length > 4)
                {
                    if (xCGUARDIANEMAIL.Contains("@"))
                    {
                        if (xCGUARDIANEMAIL.IndexOf('@') < 3)
                        {
                            xCGUARDIANEMAIL = "".PadLeft(xCGUARDIANEMAIL.IndexOf('@'), '*') + xCGUARDIANEMAIL.Substring(xCGUARDIANEMAIL.IndexOf('@'));
                        }
                        else
                        {
                            xCGUARDIANEMAIL = xCGUARDIANEMAIL.Substring(0, 2) + "".PadLeft(xCGUARDIANEMAIL.IndexOf('@') - 2, '*') + xCGUARDIANEMAIL.Substring(xCGUARDIANEMAIL.IndexOf('@'));
                        }
                    }
                    else
                    {
                        xCGUARDIANEMAIL = xCGUARDIANEMAIL.Length > 2 ? xCGUARDIANEMAIL.Substring(0, 2) + "*".PadRight(xCGUARDIANEMAIL.Length - 2) : "*".PadRight(xCGUARDIANEMAIL.Length);
                    }
                    model.CGUARDIANEMAIL = xCGUARDIANEMAIL;
                }
            }
            else
            {
                model.CGUARDIANEMAIL = model.CGUARDIANEMAIL;
            }

            // Values that were not masked, whether short or because masking was off, are returned
            // as read.
            return model;
        }

        /// <summary>
        /// Copies the first group of back-office settings from one record into a BackOfficeFirstSC.
        /// No masking is applied here, so phone numbers, the PAN and the e-mail addresses come back
        /// as stored.
        /// </summary>
        private static BackOfficeFirstSC FillBackOfficeFirstSC(DbDataRecord dr)
        {
            BackOfficeFirstSC model = new BackOfficeFirstSC();
            model.CINTRODUCEDBY = ReaderHelper.GetString(dr, "CINTRODUCEDBY");
            model.CITCIRCLEWARDDISTRICT = ReaderHelper.GetString(dr, "CITCIRCLEWARDDISTRICT");
            model.CITPANNUMBER = ReaderHelper.GetString(dr, "CITPANNUMBER");
            // Amounts and rates are read as doubles, and the dates on the following lines as
            // nullable DateTime, so a missing date stays null.
            model.NADVANCEAMOUNT = ReaderHelper.GetDouble(dr, "NADVANCEAMOUNT");
            model.CNRIINDIANADDRESS1 = ReaderHelper.GetString(dr, "CNRIINDIANADDRESS1");
            model.CNRIINDIANADDRESS2 = ReaderHelper.GetString(dr, "CNRIINDIANADDRESS2");
            model.CNRIINDIANADDRESS3 = ReaderHelper.GetString(dr, "CNRIINDIANADDRESS3");
            model.CNRIINDIANCITY = ReaderHelper.GetString(dr, "CNRIINDIANCITY");
            model.CNRIINDIANSTATE = ReaderHelper.GetString(dr, "CNRIINDIANSTATE");
            model.CNRIINDIANPIN = ReaderHelper.GetString(dr, "CNRIINDIANPIN");
            model.CNRIINDIANPHONE = ReaderHelper.GetString(dr, "CNRIINDIANPHONE");
            model.CNRIINDIANFAX = ReaderHelper.GetString(dr, "CNRIINDIANFAX");
            model.CADDITIONALPHONE = ReaderHelper.GetString(dr, "CADDITIONALPHONE");
            model.CCLIENTTELEPHONENO2 = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO2");
            model.CEMAILADDRESSBCC = ReaderHelper.GetString(dr, "CEMAILADDRESSBCC");
            model.CEMAILADDRESSCC = ReaderHelper.GetString(dr, "CEMAILADDRESSCC");
            model.CGENERALREMARKS = ReaderHelper.GetString(dr, "CGENERALREMARKS");
            model.CFREEZEREASON = ReaderHelper.GetString(dr, "CFREEZEREASON");
            model.CPASSWORD = ReaderHelper.GetString(dr, "CPASSWORD");
            model.CRBIREFERENCENO = ReaderHelper.GetString(dr, "CRBIREFERENCENO");
            model.CRBIAPPROVALDATE = ReaderHelper.GetNullableDateTime(dr, "CRBIAPPROVALDATE");
            model.CSEBIROCREGISTRATIONDATE = ReaderHelper.GetNullableDateTime(dr, "CSEBIROCREGISTRATIONDATE");
            model.DDATEOFINCORPORATION = ReaderHelper.GetNullableDateTime(dr, "DDATEOFINCORPORATION");
            model.CREMARKS = ReaderHelper.GetString(dr, "CREMARKS");
            model.CREMIFEESCODE = ReaderHelper.GetString(dr, "CREMIFEESCODE");
            model.CREMISSIERCODE = ReaderHelper.GetString(dr, "CREMISSIERCODE");
            model.CSEBIROCREGISTRATIONNO = ReaderHelper.GetString(dr, "CSEBIROCREGISTRATIONNO");
            model.CSMARTCARDNUMBER = ReaderHelper.GetString(dr, "CSMARTCARDNUMBER");
            model.CSMARTCARDREQUIRED = ReaderHelper.GetString(dr, "CSMARTCARDREQUIRED");
            model.CTRADINGID = ReaderHelper.GetString(dr, "CTRADINGID");
            // The smart-card PIN is nullable, while the grace period, registration and exchange
            // identifiers are read as plain integers.
            model.NSMARTCARDPIN = ReaderHelper.GetNullableInt32(dr, "NSMARTCARDPIN");
            model.NGRACEPERIOD = ReaderHelper.GetInt32(dr, "NGRACEPERIOD");
            model.NRATEOFINTEREST = ReaderHelper.GetDouble(dr, "NRATEOFINTEREST");
            // The registration number comes from the N1NREGNO column; the nominee helper reads its
            // own from N3NREGNO.
            model.NREGNO = ReaderHelper.GetInt32(dr, "N1NREGNO");
            model.NCLEARINGCORPORATIONID = ReaderHelper.GetInt32(dr, "NCLEARINGCORPORATIONID");
            model.NEXCHANGEID = ReaderHelper.GetInt32(dr, "NEXCHANGEID");
            model.CCLEARINGMEMBERID = ReaderHelper.GetString(dr, "CCLEARINGMEMBERID");
            // Here the client mobile is read from the CMOBILENUMBER1 column and the e-mail from
            // CEMAILFORSMS. The model property names differ from the column names.
            model.CCLIENTMOBILE = ReaderHelper.GetString(dr, "CMOBILENUMBER1");
            model.CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILFORSMS");
            // The digital status is turned into "1" when the stored value is exactly "Y", and into
            // "0" for anything else, including blank or lowercase values.
            model.CDIGITALSTATUS = ReaderHelper.GetString(dr, "CDIGITALSTATUS") == "Y" ? "1" : "0";
            model.CCUSTODIANPMSEMAIL = ReaderHelper.GetString(dr, "ccustodianemail");
            // The e-mail status comes from the cemailstatus column into CMODIFYEMAILSTATUS.
            model.CMODIFYEMAILSTATUS = ReaderHelper.GetString(dr, "cemailstatus");
            return model;
        }

        /// <summary>
        /// Copies the second group of back-office settings into a BackOfficeSecondSC. These are
        /// flags for statements, billing and facilities, three mobile numbers, user-defined fields,
        /// closure details and CAS settings.
        /// </summary>
        private static BackOfficeSecondSC FillBackOfficeSecondSC(DbDataRecord dr)
        {
            var model = new BackOfficeSecondSC();
            model.NARTYPE = ReaderHelper.GetInt32(dr, "NARTYPE");
            model.CBSDAACCOUNT = ReaderHelper.GetString(dr, "CBSDAACCOUNT");
            model.CDOWNLOADEMAILIDTORTA = ReaderHelper.GetString(dr, "CDOWNLOADEMAILIDTORTA");
            model.CPLPROCESSINGSTANDINST = ReaderHelper.GetString(dr, "CPLPROCESSINGSTANDINST");
            model.CRGESS = ReaderHelper.GetString(dr, "CRGESS");
            // The three mobile numbers are copied unmasked. CMOBILENUMBER1 is also read by the
            // first back-office helper as the client mobile.
            model.CMOBILENUMBER1 = ReaderHelper.GetString(dr, "CMOBILENUMBER1");
            model.CMOBILENUMBER2 = ReaderHelper.GetString(dr, "CMOBILENUMBER2");
            model.CMOBILENUMBER3 = ReaderHelper.GetString(dr, "CMOBILENUMBER3");
            model.XUSERDEFINED1 = ReaderHelper.GetString(dr, "XUSERDEFINED1");
            model.XUSERDEFINED2 = ReaderHelper.GetString(dr, "XUSERDEFINED2");
            // The user-defined fields mix types: NUSERDEFINED3 and NUSERDEFINED5 are read as
            // integers, but NUSERDEFINED4 is read as a string.
            model.NUSERDEFINED3 = ReaderHelper.GetInt32(dr, "NUSERDEFINED3");
            model.NUSERDEFINED4 = ReaderHelper.GetString(dr, "NUSERDEFINED4");
            model.NUSERDEFINED5 = ReaderHelper.GetInt32(dr, "NUSERDEFINED5");
            model.CEASIESTFACILITY = ReaderHelper.GetString(dr, "CEASIESTFACILITY");
            model.CEASIFACILITY = ReaderHelper.GetString(dr, "CEASIFACILITY");
            model.CFINANCETRANSFER = ReaderHelper.GetString(dr, "CFINANCETRANSFER");
            model.COMITBILL = ReaderHelper.GetString(dr, "COMITBILL");
            model.COMITBOHOLDINGSTATEMENT = ReaderHelper.GetString(dr, "COMITBOHOLDINGSTATEMENT");
            model.COMITTRANSACTIONSTATEMENT = ReaderHelper.GetString(dr, "COMITTRANSACTIONSTATEMENT");
            model.COMITTRANSTMTWHILEBILLPRN = ReaderHelper.GetString(dr, "COMITTRANSTMTWHILEBILLPRN");
            model.CSIGNATTACHED = ReaderHelper.GetString(dr, "CSIGNATTACHED");
            // Closure dates are nullable, while the closure reason code and the initiated-by value
            // are read as plain integers.
            model.DCLOSUREAPPROVALDATE = ReaderHelper.GetNullableDateTime(dr, "DCLOSUREAPPROVALDATE");
            model.DREQUESTEDCLOSUREDATE = ReaderHelper.GetNullableDateTime(dr, "DREQUESTEDCLOSUREDATE");
            model.NCLEARINGCORPORATIONID = ReaderHelper.GetInt32(dr, "NCLEARINGCORPORATIONID");
            model.NCLOSUREREASONCODE = ReaderHelper.GetInt32(dr, "NCLOSUREREASONCODE");
            model.NEXCHANGEID = ReaderHelper.GetInt32(dr, "NEXCHANGEID");
            model.NINITIATEDBYDP = ReaderHelper.GetInt32(dr, "NINITIATEDBYDP");
            model.CEMAILSTMT = ReaderHelper.GetString(dr, "CEMAILSTMT");
            // The CAS mode, CAS flag and preferred-DP columns are also read by the fourth
            // back-office helper, so both models carry the same values.
            model.CCASMODE = ReaderHelper.GetString(dr, "CCASMODE");
            model.CCASFLAG = ReaderHelper.GetString(dr, "CCASFLAG");
            model.CPREFEREDDP = ReaderHelper.GetString(dr, "CPREFEREDDP");
            model.CCUSTODIANEMAIL = ReaderHelper.GetString(dr, "CCUSTODIANEMAIL");
            model.CFAMILYFLAG = ReaderHelper.GetString(dr, "CFAMILYFLAG");
            // CALLOWSMS is not read from the record. It is always set to "Y", whatever the
            // database holds.
            model.CALLOWSMS = "Y";
            model.CBONAFIDEFLAG = ReaderHelper.GetString(dr, "cbonafideflag");
            return model;
        }

        /// <summary>
        /// Copies the foreign address and the permanent client address, with their phone, fax and
        /// remarks, into a BackOfficeThirdSC. Every field is a plain string copy with no conversion
        /// or masking.
        /// </summary>
        private static BackOfficeThirdSC FillBackOfficeThirdSC(DbDataRecord dr)
        {
            var model = new BackOfficeThirdSC();
            model.CFOREIGNADDRESS1 = ReaderHelper.GetString(dr, "CFOREIGNADDRESS1");
            model.CFOREIGNADDRESS2 = ReaderHelper.GetString(dr, "CFOREIGNADDRESS2");
            model.CFOREIGNADDRESS3 = ReaderHelper.GetString(dr, "CFOREIGNADDRESS3");
            model.CFOREIGNCITY = ReaderHelper.GetString(dr, "CFOREIGNCITY");
            model.CFOREIGNSTATE = ReaderHelper.GetString(dr, "CFOREIGNSTATE");
            model.CFOREIGNCOUNTRY = ReaderHelper.GetString(dr, "CFOREIGNCOUNTRY");
            model.CFOREIGNZIP = ReaderHelper.GetString(dr, "CFOREIGNZIP");
            model.CFOREIGNPHONE = ReaderHelper.GetString(dr, "CFOREIGNPHONE");
            model.CFOREIGNFAX = ReaderHelper.GetString(dr, "CFOREIGNFAX");
            model.CPCLIENTADDRESS1 = ReaderHelper.GetString(dr, "CPCLIENTADDRESS1");
            model.CPCLIENTADDRESS2 = ReaderHelper.GetString(dr, "CPCLIENTADDRESS2");
            model.CPCLIENTADDRESS3 = ReaderHelper.GetString(dr, "CPCLIENTADDRESS3");
            model.CPCLIENTCITY = ReaderHelper.GetString(dr, "CPCLIENTCITY");
            model.CPCLIENTSTATE = ReaderHelper.GetString(dr, "CPCLIENTSTATE");
            model.CPCLIENTCOUNTRY = ReaderHelper.GetString(dr, "CPCLIENTCOUNTRY");
            model.CPCLIENTPINCODE = ReaderHelper.GetString(dr, "CPCLIENTPINCODE");
            model.CPCLIENTFAXNO = ReaderHelper.GetString(dr, "CPCLIENTFAXNO");
            model.CGENREMARKS = ReaderHelper.GetString(dr, "CGENREMARKS");
            return model;
        }

        /// <summary>
        /// Copies the fourth group of back-office settings into a BackOfficeFourthSC: freeze status
        /// and reason, KRA registration flags, KYC numbers for up to three holders, GST details and
        /// category flags.
        /// </summary>
        private static BackOfficeFourthSC FillBackOfficeFourthSC(DbDataRecord dr)
        {
            BackOfficeFourthSC model = new BackOfficeFourthSC();

            model.CBACKOFFICEFREEZ = ReaderHelper.GetString(dr, "CBACKOFFICEFREEZ");
            model.CBACKOFFFREEZREASON = ReaderHelper.GetString(dr, "CBACKOFFFREEZREASON");
            model.CKRAHOLDER1REG = ReaderHelper.GetString(dr, "CKRAHOLDER1REG");
            model.CKRAHOLDER2REG = ReaderHelper.GetString(dr, "CKRAHOLDER2REG");
            model.CKRAHOLDER3REG = ReaderHelper.GetString(dr, "CKRAHOLDER3REG");
            model.CFAXINDEMINITY = ReaderHelper.GetString(dr, "CFAXINDEMINITY");
            model.CEMAILFORSMS = ReaderHelper.GetString(dr, "CEMAILFORSMS");
            model.CTRUST = ReaderHelper.GetString(dr, "CTRUST");
            // The DIS flag is read as a 16-bit integer, and every other field in this helper is a
            // string.
            model.NDISFLAG = ReaderHelper.GetInt16(dr, "NDISFLAG");
            model.CCATEGORY = ReaderHelper.GetString(dr, "CCATEGORY");
            model.CECSFLAG = ReaderHelper.GetString(dr, "CECSFLAG");
            model.CCASMODE = ReaderHelper.GetString(dr, "CCASMODE");
            model.CCASFLAG = ReaderHelper.GetString(dr, "CCASFLAG");
            // CCASPREFERDP is read from the CPREFEREDDP column, the same column that the second
            // back-office helper stores in CPREFEREDDP.
            model.CCASPREFERDP = ReaderHelper.GetString(dr, "CPREFEREDDP");
            // The GST state and number come from the cclientservicestate and cclientgstno columns.
            model.CGSTSTATE = ReaderHelper.GetString(dr, "cclientservicestate");
            model.CGSTNUMBER = ReaderHelper.GetString(dr, "cclientgstno");
            model.CRESTRICTDISISSUE = ReaderHelper.GetString(dr, "crestrictdisissue");
            model.CKYCNUMBERHOLDER1 = ReaderHelper.GetString(dr, "ckycnumberHolder1");
            model.CKYCNUMBERHOLDER2 = ReaderHelper.GetString(dr, "ckycnumberHolder2");
            model.CKYCNUMBERHOLDER3 = ReaderHelper.GetString(dr, "ckycnumberHolder3");
            model.CSPECIALCATEGORY = ReaderHelper.GetString(dr, "cspecialcategory");
            // The model is returned with no derived values. Every field reflects its column
            // directly.
            return model;
        }




    }
}
