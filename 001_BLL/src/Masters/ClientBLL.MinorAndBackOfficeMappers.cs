/*
 * Turns one database record into the client-master screen models: a nominee with the guardian of a
 * minor nominee, the guardian of a minor client, and four back-office screens. Each mapper is a
 * private static method that reads named columns from the DbDataRecord it is given and returns a
 * new model object, so the mappers share no state and can be called in any order. The two
 * minor-related mappers then mask phone, PAN and e-mail display fields unless their ISDISABLEMASK
 * argument is exactly "Y", and keep the stored values in FORMASK properties. The four back-office
 * mappers copy columns with only a few conversions and fixed values. The record passed in must
 * expose every column the chosen mapper names.
 */
using DAL.Masters;
using DAL.Reports;
using Chilkat;
using Ionic.Zip;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Reports;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using System.Web;
using System.Windows.Forms;
namespace BLL.Masters
{
    public sealed partial class ClientBLL
    {
        #region Helper private functions for mapping the Dataset response to Model Object
        /// <summary>
        /// Builds one nominee row with its minor-nominee guardian from the record. Phone, PAN and
        /// e-mail for both nominee and guardian are masked unless ISDISABLEMASK is exactly "Y";
        /// null, "N" or any other value leaves masking on. Each masked field keeps its unmasked
        /// value in the matching FORMASK property.
        /// </summary>
        private static BelmeRa.Model.Masters.Client.NomineeSC3 FillNomineeSC3(DbDataRecord dr,string ISDISABLEMASK)
        {
            // These six locals hold masked results before they are copied onto the model. Each one
            // is set only inside its masking branch and stays null when that mask is skipped.
            string ncloutPhone = null;
            string cnomineePAN = null;
            string cnomineeEmail = null;
            string cnmGuardianPhone = null;
            string cnmGuardianPan = null;
            string cnmGuardianEmail = null;
            // Each FORMASK property is read from the same column as its display field. This
            // initializer runs before any masking, so the FORMASK copies always hold the stored
            // value; reading them after masking would copy the stars instead.
            BelmeRa.Model.Masters.Client.NomineeSC3 nomineeSC3 = new BelmeRa.Model.Masters.Client.NomineeSC3
            {
                NREGNO = dr.GetInt32("N3NREGNO"),
                CMINOR = dr.GetString("N3CMINOR"),
                DNOMINEEDOB = dr.GetNullableDateTime("N3DMINORDATEOFBIRTH"),
                CNOMINEENAME = dr.GetString("N3CNOMINEENAME"),
                CNOMINEEMIDDLENAME = dr.GetString("N3CNOMINEEMIDDLENAME"),
                CNOMINEELASTNAME = dr.GetString("NM3CNOMINEELASTNAME"),
                CNOMINEEADDRESS1 = dr.GetString("N3CNOMINEEADDRESS1"),
                CNOMINEEADDRESS2 = dr.GetString("N3CNOMINEEADDRESS2"),
                CNOMINEEADDRESS3 = dr.GetString("N3CNOMINEEADDRESS3"),
                CNOMINEECITY = dr.GetString("N3CNOMINEECITY"),
                CNOMINEESTATE = dr.GetString("N3CNOMINEESTATE"),
                CNOMINEECOUNTRY = dr.GetString("N3CNOMINEECOUNTRY"),
                CNOMINEEISDCODE = dr.GetString("n3cisdcode"),
                CNOMINEEPIN = dr.GetString("N3CNOMINEEPIN"),
                CNOMINEEPAN = dr.GetString("N3CNOMINEEPAN"),
                CNOMINEEPANFORMASK = dr.GetString("N3CNOMINEEPAN"),
                CNOMINEEEMAIL = dr.GetString("N3CNOMINEEEMAIL"),
                CNOMINEEEMAILFORMASK = dr.GetString("N3CNOMINEEEMAIL"),
                CNOMINEEFAX = dr.GetString("N3CNOMINEEFAX"),
                CNOMINEEUID = dr.GetString("N3CNOMINEEUID"),
                CNOMINEEPHONE = dr.GetString("N3CNOMINEEPHONE"),
                CNOMINEEPHONEFORMASK = dr.GetString("N3CNOMINEEPHONE"),
                CNOMINEERELATIONSHIP = dr.GetString("N3CRELATIONCODE"),
                CNOMINEERESIDUALFLAG = dr.GetString("N3CRESIDUALCODE"),
                NNOMINEESHARES = dr.GetDouble("N3NSHAREPERCENT"),
                CNMGUARDIANFIRSTNAME = dr.GetString("NM3CNMGUARDIANFIRSTNAME"),
                CNMGUARDIANMIDDLENAME = dr.GetString("NM3CNMGUARDIANMIDDLENAME"),
                CNMGUARDIANLASTNAME = dr.GetString("NM3CNMGUARDIANLASTNAME"),
                CNMGUARDIANADDRESS1 = dr.GetString("NM3CNMGUARDIANADDRESS1"),
                CNMGUARDIANADDRESS2 = dr.GetString("NM3CNMGUARDIANADDRESS2"),
                CNMGUARDIANADDRESS3 = dr.GetString("NM3CNMGUARDIANADDRESS3"),
                CNMGUARDIANCITY = dr.GetString("NM3CNMGUARDIANCITY"),
                CNMGUARDIANSTATE = dr.GetString("NM3CNMGUARDIANSTATE"),
                CNMGUARDIANCOUNTRY = dr.GetString("NM3CNMGUARDIANCOUNTRY"),
                CNMGUARDIANISDCODE = dr.GetString("nm3cisdcode"),
                CNMGUARDIANPHONE = dr.GetString("nm3cnmguardianphone"),
                CNMGUARDIANPHONEFORMASK = dr.GetString("nm3cnmguardianphone"),
                CNMGUARDIANPAN = dr.GetString("nm3cnmguardianpan"),
                CNMGUARDIANPANFORMASK = dr.GetString("nm3cnmguardianpan"),
                CNMGUARDIANUID = dr.GetString("nm3cnmguardianuid"),
                CUIDFLAG = dr.GetString("nm3cuidflag"),
                CNMGUARDIANEMAIL = dr.GetString("nm3cnmguardianemail"),
                CNMGUARDIANEMAILFORMASK = dr.GetString("nm3cnmguardianemail"),
                CNMGUARDIANFAX = dr.GetString("nm3cnmguardianfax"),
                CNMGUARDIANPIN = dr.GetString("NM3CNMGUARDIANPIN"),
                CNOMINEEGUARDIANRELATIONSHIP = dr.GetString("NM3CRELATIONCODE"),
                CNOMINEEGUARDIANRESIDUALFLAG = dr.GetString("NM3CRESIDUALCODE"),
                NNOMINEEGUARDIANSHARES = dr.GetDouble("NM3NSHAREPERCENT"),
                CNOMINEESTATUS = String.IsNullOrWhiteSpace(dr.GetString("N3CNOMINEENAME")) ? "S" : "M",
                CNMGUARDIANSTATUS = String.IsNullOrWhiteSpace(dr.GetString("NM3CNMGUARDIANFIRSTNAME")) ? "S" : "M",
                DNOMINEESETUPDATE = dr.GetNullableDateTime("N3DNOMINEESETUPDATE"),
                CREASONCODE = dr.GetString("N3CREASONCODE"),
                CGRREASONCODE = dr.GetString("NM3CREASONCODE"),
                CNOMINEEUIDSTATUS = dr.GetString("CUIDFLAG3")
            };
            // The phone keeps only its last 4 characters. For example, "9876543210" becomes
            // "******3210", with 6 stars and "3210". A value of 4 characters or fewer, or a blank
            // one, is left unchanged.
            string phone = nomineeSC3.CNOMINEEPHONE;
            // The flag comparison is ordinal and case-sensitive, so "y" or " Y" still masks. Both
            // a disabled flag and a blank phone fall through to the else branch.
            if ((ISDISABLEMASK != "Y") && !String.IsNullOrWhiteSpace(phone))
            {
                // Requiring more than 4 characters keeps the star count below at 1 or more. A
                // value of exactly 4 characters, such as "3210", is returned as stored.
                if (phone.Length > 4)
                {
                    // Count() counts characters, so it gives the same number as Length. PadLeft on
                    // an empty string yields exactly that many stars, for example 6 stars for a
                    // 10-character phone.
                    string firstPart = "".PadLeft(phone.Count() - 4, '*');
                    // Substring from Length - 4 takes the last four characters, which stay visible
                    // after the stars.
                    string secondPart = phone.Substring(phone.Length - 4);
                    ncloutPhone = firstPart + secondPart;
                    // Only the display field is overwritten. CNOMINEEPHONEFORMASK still holds the
                    // unmasked number from the initializer.
                    nomineeSC3.CNOMINEEPHONE = ncloutPhone;
                }
            }
            else
            {
                // Reached when the flag is "Y" or the phone is null or blank. The field keeps the
                // value read from the record.
                nomineeSC3.CNOMINEEPHONE = nomineeSC3.CNOMINEEPHONE;
            }

            // The PAN keeps the first 2 and last 4 characters and stars the middle. For example, a
            // 10-character PAN such as "ABCDE1234F" gives 2 + 4 stars + 4, which is "AB****234F".
            string nomineePan = nomineeSC3.CNOMINEEPAN;
            // Uses the same gate as the phone: masking only when the flag is not exactly "Y" and
            // the PAN is not blank.
            if ((ISDISABLEMASK != "Y") && !String.IsNullOrWhiteSpace(nomineePan))
            {
                // More than 5 characters means at least 6, so the star count (length minus 6) is
                // never negative. A 6-character value such as "ABCDEF" gets zero stars and comes
                // back unchanged as "AB" + "" + "CDEF".
                if (nomineePan.Length > 5)
                {
                    // The first two characters are kept. With 7 characters, "ABCDEFG" becomes "AB"
                    // + "*" + "DEFG".
                    string firstPart = nomineePan.Substring(0, 2);
                    // The star count is the full length minus the 2 kept at the front and the 4
                    // kept at the end.
                    string secondPart = "".PadLeft(nomineePan.Count() - 6, '*');
                    // The last four characters come from Length - 4. They never overlap the first
                    // two because the length is at least 6.
                    string thirdPart = nomineePan.Substring(nomineePan.Length - 4);
                    cnomineePAN = firstPart + secondPart + thirdPart;
                    nomineeSC3.CNOMINEEPAN = cnomineePAN;
                }
            }
            else
            {
                // Reached for a "Y" flag or a blank PAN. The stored value is kept, and so is any
                // PAN of 5 characters or fewer, because the inner check skips it.
                nomineeSC3.CNOMINEEPAN = nomineeSC3.CNOMINEEPAN;
            }

            // The e-mail is masked only when it is longer than 4 characters, and only the part
            // before '@' is starred. The domain is kept whole.
            string cNominieEmail = nomineeSC3.CNOMINEEEMAIL;
            // The gate matches the phone and PAN: the flag must not be exactly "Y" and the value
            // must not be null or whitespace.
            if ((ISDISABLEMASK != "Y") && !String.IsNullOrWhiteSpace(cNominieEmail))
            {
                // The length test counts the whole address, domain included, so a 4-character
                // value such as "a@bc" is never masked.
                if (cNominieEmail.Length > 4)
                {
                    // IndexOf finds the first '@'. If an address has two, the kept domain part
                    // starts at the first one.
                    if (cNominieEmail.Contains("@"))
                    {
                        if (cNominieEmail.IndexOf('@') < 3)
                        {
                            string firstPart = "".PadLeft(cNominieEmail.IndexOf('@'), '*');
                            string secondPart = cNominieEmail.Substring(cNominieEmail.IndexOf('@'));
                            cnomineeEmail = firstPart + secondPart;
                        }
                        else
                        {
                            string firstPart = cNominieEmail.Substring(0, 2);
                            string secondPart = "".PadLeft(cNominieEmail.IndexOf('@') - 2, '*');
                            string thirdPart = cNominieEmail.Substring(cNominieEmail.IndexOf('@'));
                            cnomineeEmail = firstPart + secondPart + thirdPart;
                        }
                    }
                    else
                    {
                        // Without an '@', the first 2 characters are kept and the rest starred, so
                        // "abcdef" becomes "ab****". The length is preserved.
                        if (cNominieEmail.Length > 2)
                        {
                            // The outer test already requires more than 4 characters, so this path
                            // is taken for any address without '@'.
                            string firstPart = cNominieEmail.Substring(0, 2);
                            string secondPart = "".PadRight(cNominieEmail.Length - 2, '*');
                            cnomineeEmail = firstPart + secondPart;
                        }
                        else
                        {
                            string firstPart = "".PadRight(cNominieEmail.Length, '*');
                            cnomineeEmail = firstPart;
                        }
                    }
                    // This assignment sits inside the length check, so addresses of 4 characters
                    // or fewer keep their stored value while CNOMINEEEMAILFORMASK holds the same
                    // text.
                    nomineeSC3.CNOMINEEEMAIL = cnomineeEmail;
                }
            }
            else
            {
                // Reached when masking is disabled or the address is blank. The value read from
                // the record is kept.
                nomineeSC3.CNOMINEEEMAIL = nomineeSC3.CNOMINEEEMAIL;
            }

            // The guardian phone follows the same rule as the nominee phone: the last 4 characters
            // are kept and everything before them is starred.
            string cnmguardianPhone = nomineeSC3.CNMGUARDIANPHONE;
            // This uses the same gate and the same rule as the nominee phone, with the result held
            // in cnmGuardianPhone.
            if ((ISDISABLEMASK != "Y") && !String.IsNullOrWhiteSpace(cnmguardianPhone))
            {
                // A guardian phone of 5 characters such as "98765" gets one star and becomes
                // "*8765". Four characters or fewer stay as stored.
                if (cnmguardianPhone.Length > 4)
                {
                    string firstPart = "".PadLeft(cnmguardianPhone.Count() - 4, '*');
                    string secondPart = cnmguardianPhone.Substring(cnmguardianPhone.Length - 4);
                    cnmGuardianPhone = firstPart + secondPart;
                    // Only CNMGUARDIANPHONE changes. CNMGUARDIANPHONEFORMASK keeps the number read
                    // in the initializer.
                    nomineeSC3.CNMGUARDIANPHONE = cnmGuardianPhone;
                }
            }
            else
            {
                // A "Y" flag or a blank guardian phone leaves the stored value in place.
                nomineeSC3.CNMGUARDIANPHONE = nomineeSC3.CNMGUARDIANPHONE;
            }

            // The guardian PAN follows the same rule as the nominee PAN: the first 2 and last 4
            // characters are kept and the middle is starred.
            string cnmguardianPan = nomineeSC3.CNMGUARDIANPAN;
            // This uses the same gate as the other masks. The ordinal comparison means only an
            // exact "Y" turns masking off.
            if ((ISDISABLEMASK != "Y") && !String.IsNullOrWhiteSpace(cnmguardianPan))
            {
                // At least 6 characters are needed, so the star count is at least zero. A
                // 6-character guardian PAN comes back unchanged.
                if (cnmguardianPan.Length > 5)
                {
                    string firstPart = cnmguardianPan.Substring(0, 2);
                    // The star count is the length minus the 2 leading and 4 trailing characters
                    // that are kept, so a 10-character PAN gets 4 stars.
                    string secondPart = "".PadLeft(cnmguardianPan.Count() - 6, '*');
                    string thirdPart = cnmguardianPan.Substring(cnmguardianPan.Length - 4);
                    cnmGuardianPan = firstPart + secondPart + thirdPart;
                    // CNMGUARDIANPANFORMASK still holds the stored PAN, because it was set before
                    // this overwrite.
                    nomineeSC3.CNMGUARDIANPAN = cnmGuardianPan;
                }
            }
            else
            {
                // A disabled flag or a blank PAN keeps the guardian PAN as read.
                nomineeSC3.CNMGUARDIANPAN = nomineeSC3.CNMGUARDIANPAN;
            }

            // The guardian e-mail follows the same rule as the nominee e-mail. The local part is
            // starred, with its first 2 characters kept when '@' is at index 3 or later.
            string cNmGuardianEmail = nomineeSC3.CNMGUARDIANEMAIL;
            // This uses the same gate as the nominee e-mail, applied to the guardian address.
            if ((ISDISABLEMASK != "Y") && !String.IsNullOrWhiteSpace(cNmGuardianEmail))
            {
                // The guardian address must be longer than 4 characters in total before any
                // masking happens.
                if (cNmGuardianEmail.Length > 4)
                {
                    // Only the local part before the first '@' is changed. The rest, starting with
                    // '@', is copied as is.
                    if (cNmGuardianEmail.Contains("@"))
                    {
                        if (cNmGuardianEmail.IndexOf('@') < 3)
                        {
                            string firstPart = "".PadLeft(cNmGuardianEmail.IndexOf('@'), '*');
                            string secondPart = cNmGuardianEmail.Substring(cNmGuardianEmail.IndexOf('@'));
                            cnmGuardianEmail = firstPart + secondPart;
                        }
                        else
                        {
                            string firstPart = cNmGuardianEmail.Substring(0, 2);
                            string secondPart = "".PadLeft(cNmGuardianEmail.IndexOf('@') - 2, '*');
                            string thirdPart = cNmGuardianEmail.Substring(cNmGuardianEmail.IndexOf('@'));
                            cnmGuardianEmail = firstPart + secondPart + thirdPart;
                        }
                    }
                    else
                    {
                        // Without '@', the first 2 characters are kept and the rest starred, so
                        // "abcdef" becomes "ab****".
                        if (cNmGuardianEmail.Length > 2)
                        {
                            string firstPart = cNmGuardianEmail.Substring(0, 2);
                            string secondPart = "".PadRight(cNmGuardianEmail.Length - 2, '*');
                            cnmGuardianEmail = firstPart + secondPart;
                        }
                        else
                        {
                            string firstPart = "".PadRight(cNmGuardianEmail.Length, '*');
                            cnmGuardianEmail = firstPart;
                        }
                    }
                    // This runs only after the length check passes. Otherwise CNMGUARDIANEMAIL and
                    // CNMGUARDIANEMAILFORMASK stay identical.
                    nomineeSC3.CNMGUARDIANEMAIL = cnmGuardianEmail;
                }
            }
            else
            {
                // A "Y" flag or a blank guardian address leaves the stored value in place.
                nomineeSC3.CNMGUARDIANEMAIL = nomineeSC3.CNMGUARDIANEMAIL;
            }
            // Each masked display field differs from its FORMASK copy only when its gate and
            // length check both passed.
            return nomineeSC3;
        }

        /// <summary>
        /// Maps the minor's guardian details from the record. The guardian telephone, the minor's
        /// PAN and the guardian e-mail are masked by the same rules as in FillNomineeSC3, and only
        /// when ISDISABLEMASK is not "Y". The FORMASK properties keep the stored values.
        /// </summary>
        private static BelmeRa.Model.Masters.Client.MinorSC FillMinorSC(DbDataRecord dr,string ISDISABLEMASK)
        {
            // These hold the masked PAN, telephone and e-mail. Each is assigned only when its mask
            // runs.
            string cminorPAN = null;
            string ncloutPhone = null;
            string cnomineeEmail = null;
            // The FORMASK copies are set in this initializer, before the masking steps below
            // overwrite the display fields.
            BelmeRa.Model.Masters.Client.MinorSC minorSC = new BelmeRa.Model.Masters.Client.MinorSC
            {
                CGUARDIANNAME = dr.GetString("CGUARDIANNAME"),
                CGUARDIANRELATIONSHIP = dr.GetString("CGUARDIANRELATIONSHIP"),
                CGUARDIANADDRESS1 = dr.GetString("CGUARDIANADDRESS1"),
                CGUARDIANADDRESS2 = dr.GetString("CGUARDIANADDRESS2"),
                CGUARDIANADDRESS3 = dr.GetString("CGUARDIANADDRESS3"),
                CGUARDIANCITY = dr.GetString("CGUARDIANCITY"),
                CGUARDIANSTATE = dr.GetString("CGUARDIANSTATE"),
                CGUARDIANCOUNTRY = dr.GetString("CGUARDIANCOUNTRY"),
                CGUARDIANISDCODE = dr.GetString("cminorisdcode"),
                CGUARDIANPINCODE = dr.GetString("CGUARDIANPINCODE"),
                CGUARDIANTELEPHONENO = dr.GetString("CGUARDIANTELEPHONENO"),
                CGUARDIANTELEPHONENOFORMASk = dr.GetString("CGUARDIANTELEPHONENO"),
                CGUARDIANFAXNO = dr.GetString("CGUARDIANFAXNO"),
                CGUARDIANEMAIL = dr.GetString("CGUARDIANEMAIL"),
                CGUARDIANEMAILFORMASk = dr.GetString("CGUARDIANEMAIL"),
                CMINOR = dr.GetString("N1CMINOR"),
                CMENTALLYDISABLED = dr.GetString("CMENTALLYDISABLE"),
                CGUARDIANREASONCODE = dr.GetString("cgrreasoncode"),
                CMINORPAN = dr.GetString("cminorpan"),
                CMINORPANFORMASk = dr.GetString("cminorpan"),
                CMINORUID = dr.GetString("cminoruid"),
                CMINORUIDFLAG = dr.GetString("cminoruidflag")
            };
            // Keeps the last 4 characters, so "9876543210" becomes "******3210". Values of 4
            // characters or fewer, or blank ones, are left as stored.
            string guardianTelephone = minorSC.CGUARDIANTELEPHONENO;
            // Masking runs only when the flag is not exactly "Y" and the telephone is not blank. A
            // lower-case "y" still masks.
            if ((ISDISABLEMASK != "Y") && !String.IsNullOrWhiteSpace(guardianTelephone))
            {
                // More than 4 characters guarantees at least 1 star. A 4-character number is
                // returned as read.
                if (guardianTelephone.Length > 4)
                {
                    // The star count equals the length minus 4, so a 10-digit number gets 6 stars.
                    string firstPart = "".PadLeft(guardianTelephone.Count() - 4, '*');
                    string secondPart = guardianTelephone.Substring(guardianTelephone.Length - 4);
                    ncloutPhone = firstPart + secondPart;
                    // CGUARDIANTELEPHONENOFORMASk keeps the unmasked number from the initializer.
                    minorSC.CGUARDIANTELEPHONENO = ncloutPhone;
                }
            }
            else
            {
                // Reached for a "Y" flag or a blank telephone. The stored value is kept.
                minorSC.CGUARDIANTELEPHONENO = minorSC.CGUARDIANTELEPHONENO;
            }

            // Keeps the first 2 and last 4 characters, so a 10-character PAN such as "ABCDE1234F"
            // becomes "AB****234F".
            string cminorPan = minorSC.CMINORPAN;
            // This uses the same gate for the minor's PAN: masking only when the flag is not
            // exactly "Y" and the PAN is not blank.
            if ((ISDISABLEMASK != "Y") && !String.IsNullOrWhiteSpace(cminorPan))
            {
                // Requiring 6 or more characters keeps the star count from going negative. A
                // 6-character PAN is returned with zero stars, unchanged.
                if (cminorPan.Length > 5)
                {
                    string firstPart = cminorPan.Substring(0, 2);
                    // The star count is the full length minus the 2 characters kept at the front
                    // and the 4 at the end.
                    string secondPart = "".PadLeft(cminorPan.Count() - 6, '*');
                    string thirdPart = cminorPan.Substring(cminorPan.Length - 4);
                    // Only CMINORPAN is replaced. CMINORPANFORMASk still holds the value read from
                    // the record.
                    cminorPAN = firstPart + secondPart + thirdPart;
                    minorSC.CMINORPAN = cminorPAN;
                }
            }
            else
            {
                // A disabled flag or a blank PAN leaves CMINORPAN as stored.
                minorSC.CMINORPAN = minorSC.CMINORPAN;
            }

            // Stars the part before '@' and keeps the domain. When '@' is at index 3 or later, the
            // first 2 characters are kept as well.
            string guardianEmail = minorSC.CGUARDIANEMAIL;
            // This uses the same gate as the telephone and PAN, applied to the guardian e-mail.
            if ((ISDISABLEMASK != "Y") && !String.IsNullOrWhiteSpace(guardianEmail))
            {
                // Addresses of 4 characters or fewer in total, such as "a@bc", are never masked.
                if (guardianEmail.Length > 4)
                {
                    if (guardianEmail.Contains("@"))
                    {
                        if (guardianEmail.IndexOf('@') < 3)
                        {
                            string firstPart = "".PadLeft(guardianEmail.IndexOf('@'), '*');
                            string secondPart = guardianEmail.Substring(guardianEmail.IndexOf('@'));
                            cnomineeEmail = firstPart + secondPart;
                        }
                        else
                        {
                            string firstPart = guardianEmail.Substring(0, 2);
                            string secondPart = "".PadLeft(guardianEmail.IndexOf('@') - 2, '*');
                            string thirdPart = guardianEmail.Substring(guardianEmail.IndexOf('@'));
                            cnomineeEmail = firstPart + secondPart + thirdPart;
                        }
                    }
                    else
                    {
                        // An address without '@' that passed the length check keeps its first 2
                        // characters and has the rest starred.
                        if (guardianEmail.Length > 2)
                        {
                            string firstPart = guardianEmail.Substring(0, 2);
                            string secondPart = "".PadRight(guardianEmail.Length - 2, '*');
                            cnomineeEmail = firstPart + secondPart;
                        }
                        else
                        {
                            string firstPart = "".PadRight(guardianEmail.Length, '*');
                            cnomineeEmail = firstPart;
                        }
                    }
                    // This is set only inside the length check. CGUARDIANEMAILFORMASk keeps the
                    // stored address in every case.
                    minorSC.CGUARDIANEMAIL = cnomineeEmail;
                }
            }
            else
            {
                // Reached for a "Y" flag or a blank address. The value read from the record stays.
                minorSC.CGUARDIANEMAIL = minorSC.CGUARDIANEMAIL;
            }
            // The returned object carries masked display fields next to unmasked FORMASK copies
            // whenever masking ran.
            return minorSC;
        }

        /// <summary>
        /// Maps the first back-office screen from the record. No masking is applied here, so phone
        /// numbers and e-mail addresses are returned as stored.
        /// </summary>
        private static BelmeRa.Model.Masters.Client.BackOfficeFirstSC FillBackOfficeFirstSC(DbDataRecord dr)
        {
            // Some properties read columns with different names: NREGNO comes from N1NREGNO,
            // CCLIENTMOBILE from CMOBILENUMBER1, CEMAILADDRESS from CEMAILFORSMS, and
            // CCUSTODIANPMSEMAIL from ccustodianemail. The record must carry these exact columns.
            BelmeRa.Model.Masters.Client.BackOfficeFirstSC backOfficeFirstSC = new BelmeRa.Model.Masters.Client.BackOfficeFirstSC
            {
                CINTRODUCEDBY = dr.GetString("CINTRODUCEDBY"),
                CITCIRCLEWARDDISTRICT = dr.GetString("CITCIRCLEWARDDISTRICT"),
                CITPANNUMBER = dr.GetString("CITPANNUMBER"),
                NADVANCEAMOUNT = dr.GetDouble("NADVANCEAMOUNT"),
                CNRIINDIANADDRESS1 = dr.GetString("CNRIINDIANADDRESS1"),
                CNRIINDIANADDRESS2 = dr.GetString("CNRIINDIANADDRESS2"),
                CNRIINDIANADDRESS3 = dr.GetString("CNRIINDIANADDRESS3"),
                CNRIINDIANCITY = dr.GetString("CNRIINDIANCITY"),
                CNRIINDIANSTATE = dr.GetString("CNRIINDIANSTATE"),
                CNRIINDIANPIN = dr.GetString("CNRIINDIANPIN"),
                CNRIINDIANPHONE = dr.GetString("CNRIINDIANPHONE"),
                CNRIINDIANFAX = dr.GetString("CNRIINDIANFAX"),
                CADDITIONALPHONE = dr.GetString("CADDITIONALPHONE"),
                CCLIENTTELEPHONENO2 = dr.GetString("CCLIENTTELEPHONENO2"),
                CEMAILADDRESSBCC = dr.GetString("CEMAILADDRESSBCC"),
                CEMAILADDRESSCC = dr.GetString("CEMAILADDRESSCC"),
                CGENERALREMARKS = dr.GetString("CGENERALREMARKS"),
                CFREEZEREASON = dr.GetString("CFREEZEREASON"),
                CPASSWORD = dr.GetString("CPASSWORD"),
                CRBIREFERENCENO = dr.GetString("CRBIREFERENCENO"),
                CRBIAPPROVALDATE = dr.GetNullableDateTime("CRBIAPPROVALDATE"),
                CSEBIROCREGISTRATIONDATE = dr.GetNullableDateTime("CSEBIROCREGISTRATIONDATE"),
                DDATEOFINCORPORATION = dr.GetNullableDateTime("DDATEOFINCORPORATION"),
                CREMARKS = dr.GetString("CREMARKS"),
                CREMIFEESCODE = dr.GetString("CREMIFEESCODE"),
                CREMISSIERCODE = dr.GetString("CREMISSIERCODE"),
                CSEBIROCREGISTRATIONNO = dr.GetString("CSEBIROCREGISTRATIONNO"),
                CSMARTCARDNUMBER = dr.GetString("CSMARTCARDNUMBER"),
                CSMARTCARDREQUIRED = dr.GetString("CSMARTCARDREQUIRED"),
                CTRADINGID = dr.GetString("CTRADINGID"),
                NSMARTCARDPIN = dr.GetNullableInt32("NSMARTCARDPIN"),
                NGRACEPERIOD = dr.GetInt32("NGRACEPERIOD"),
                NRATEOFINTEREST = dr.GetDouble("NRATEOFINTEREST"),
                NREGNO = dr.GetInt32("N1NREGNO"),
                CCLEARINGCORPORATIONID = dr.GetString("CCLEARINGCORPORATIONID"),
                CEXCHANGEID = dr.GetString("CEXCHANGEID"),
                CCLEARINGMEMBERID = dr.GetString("CCLEARINGMEMBERID"),
                CCLIENTMOBILE = dr.GetString("CMOBILENUMBER1"),
                CEMAILADDRESS = dr.GetString("CEMAILFORSMS"),
                CDIGITALSTATUS = dr.GetString("CDIGITALSTATUS") == "Y" ? "1" : "0",
                CCUSTODIANPMSEMAIL = dr.GetString("ccustodianemail"),
                CMODIFYEMAILSTATUS = dr.GetString("cemailstatus"),
                NNETWORTH = dr.GetInt32("NNETWORTH"),
                COPTOUTNOMINATION = dr.GetString("COPTOUTNOMINATION"),
                CCOMMUNICATIONPREF = dr.GetString("CCOMMUNICATIONPREF")
            };

            // CDIGITALSTATUS is converted rather than copied. Only a stored "Y" becomes "1"; any
            // other value, including "y" or an empty string, becomes "0".
            return backOfficeFirstSC;
        }

        /// <summary>
        /// Maps the second back-office screen from the record.
        /// </summary>
        private static BelmeRa.Model.Masters.Client.BackOfficeSecondSC FillBackOfficeSecondSC(DbDataRecord dr)
        {
            // CDOWNLOADEMAILIDTORTA keeps only its first character when it is not null or empty,
            // so "YES" becomes "Y". Null or empty passes through unchanged. CUSERDEFINED5 is
            // always a single space and CALLOWSMS is always "Y", whatever the record holds.
            BelmeRa.Model.Masters.Client.BackOfficeSecondSC backOfficeSecondSC = new BelmeRa.Model.Masters.Client.BackOfficeSecondSC
            {
                CARTYPE = dr.GetString("CARTYPE"),
                CBSDAACCOUNT = dr.GetString("CBSDAACCOUNT"),
                CDOWNLOADEMAILIDTORTA = String.IsNullOrEmpty(dr.GetString("CDOWNLOADEMAILIDTORTA")) ?
                        dr.GetString("CDOWNLOADEMAILIDTORTA") : dr.GetString("CDOWNLOADEMAILIDTORTA").Substring(0, 1),
                CPLPROCESSINGSTANDINST = dr.GetString("CPLPROCESSINGSTANDINST"),
                CRGESS = dr.GetString("CRGESS"),
                CMOBILENUMBER1 = dr.GetString("CMOBILENUMBER1"),
                CMOBILENUMBER2 = dr.GetString("CMOBILENUMBER2"),
                CMOBILENUMBER3 = dr.GetString("CMOBILENUMBER3"),
                CUSERDEFINED5 = " ",
                CEASIESTFACILITY = dr.GetString("CEASIESTFACILITY"),
                CEASIFACILITY = dr.GetString("CEASIFACILITY"),
                CFINANCETRANSFER = dr.GetString("CFINANCETRANSFER"),
                COMITBILL = dr.GetString("COMITBILL"),
                COMITBOHOLDINGSTATEMENT = dr.GetString("COMITBOHOLDINGSTATEMENT"),
                COMITTRANSACTIONSTATEMENT = dr.GetString("COMITTRANSACTIONSTATEMENT"),
                COMITTRANSTMTWHILEBILLPRN = dr.GetString("COMITTRANSTMTWHILEBILLPRN"),
                CSIGNATTACHED = dr.GetString("CSIGNATTACHED"),
                DCLOSUREAPPROVALDATE = dr.GetNullableDateTime("DCLOSUREAPPROVALDATE"),
                DREQUESTEDCLOSUREDATE = dr.GetNullableDateTime("DREQUESTEDCLOSUREDATE"),
                CCLEARINGCORPORATIONID = dr.GetString("CCLEARINGCORPORATIONID"),
                NCLOSUREREASONCODE = dr.GetInt32("NCLOSUREREASONCODE"),
                CEXCHANGEID = dr.GetString("CEXCHANGEID"),
                NINITIATEDBYDP = dr.GetInt32("NINITIATEDBYDP"),
                CEMAILSTMT = dr.GetString("CEMAILSTMT"),
                CCASMODE = dr.GetString("CCASMODE"),
                CCASFLAG = dr.GetString("CCASFLAG"),
                CPREFEREDDP = dr.GetString("CPREFEREDDP"),
                CCUSTODIANEMAIL = dr.GetString("CCUSTODIANEMAIL"),
                CFAMILYFLAG = dr.GetString("CFAMILYFLAG"),
                CALLOWSMS = "Y",
                CBONAFIDEFLAG = dr.GetString("cbonafideflag"),
                COPTOUTNOMINATION = dr.GetString("COPTOUTNOMINATION"),
                CCOMMUNICATIONPREF = dr.GetString("CCOMMUNICATIONPREF"),
                COPERATIONMODE = dr.GetString("COPERATIONMODE")
            };
            // Several columns read here, such as CCASMODE, CCASFLAG and COPTOUTNOMINATION, are
            // also read by the other back-office mappers from the same record, so those models
            // carry the same values.
            return backOfficeSecondSC;
        }

        /// <summary>
        /// Maps the third back-office screen, which holds the foreign address and the permanent
        /// address, straight from the record.
        /// </summary>
        private static BelmeRa.Model.Masters.Client.BackOfficeThirdSC FillBackOfficeThirdSC(DbDataRecord dr)
        {
            // Every property is a direct column copy with no conversion, including COPERATIONMODE,
            // which FillBackOfficeSecondSC also reads.
            BelmeRa.Model.Masters.Client.BackOfficeThirdSC backOfficeThirdSC = new BelmeRa.Model.Masters.Client.BackOfficeThirdSC
            {
                CFOREIGNADDRESS1 = dr.GetString("CFOREIGNADDRESS1"),
                CFOREIGNADDRESS2 = dr.GetString("CFOREIGNADDRESS2"),
                CFOREIGNADDRESS3 = dr.GetString("CFOREIGNADDRESS3"),
                CFOREIGNCITY = dr.GetString("CFOREIGNCITY"),
                CFOREIGNSTATE = dr.GetString("CFOREIGNSTATE"),
                CFOREIGNCOUNTRY = dr.GetString("CFOREIGNCOUNTRY"),
                CFOREIGNZIP = dr.GetString("CFOREIGNZIP"),
                CFOREIGNPHONE = dr.GetString("CFOREIGNPHONE"),
                CFOREIGNFAX = dr.GetString("CFOREIGNFAX"),
                CPCLIENTADDRESS1 = dr.GetString("CPCLIENTADDRESS1"),
                CPCLIENTADDRESS2 = dr.GetString("CPCLIENTADDRESS2"),
                CPCLIENTADDRESS3 = dr.GetString("CPCLIENTADDRESS3"),
                CPCLIENTCITY = dr.GetString("CPCLIENTCITY"),
                CPCLIENTSTATE = dr.GetString("CPCLIENTSTATE"),
                CPCLIENTCOUNTRY = dr.GetString("CPCLIENTCOUNTRY"),
                CPCLIENTPINCODE = dr.GetString("CPCLIENTPINCODE"),
                CPCLIENTFAXNO = dr.GetString("CPCLIENTFAXNO"),
                CGENREMARKS = dr.GetString("CGENREMARKS"),
                COPERATIONMODE = dr.GetString("COPERATIONMODE"),
                CLEGALENTITYIDENTIFIER = dr.GetString("CLEGALENTITYIDENTIFIER")
            };
            // No masking is applied, so the foreign phone and the permanent-address fax are
            // returned as stored.
            return backOfficeThirdSC;
        }

        /// <summary>
        /// Maps the fourth back-office screen straight from the record.
        /// </summary>
        private static BelmeRa.Model.Masters.Client.BackOfficeFourthSC FillBackOfficeFourthSC(DbDataRecord dr)
        {
            // CCASPREFERDP is read from the CPREFEREDDP column, and NDISFLAG is read as a 16-bit
            // integer. CGSTSTATE is the cclientservicestate column converted to upper case, so a
            // mixed-case value is stored in capitals.
            BelmeRa.Model.Masters.Client.BackOfficeFourthSC backOfficeFourthSC = new BelmeRa.Model.Masters.Client.BackOfficeFourthSC
            {
                CBACKOFFICEFREEZ = dr.GetString("CBACKOFFICEFREEZ"),
                CBACKOFFFREEZREASON = dr.GetString("CBACKOFFFREEZREASON"),
                CKRAHOLDER1REG = dr.GetString("CKRAHOLDER1REG"),
                CKRAHOLDER2REG = dr.GetString("CKRAHOLDER2REG"),
                CKRAHOLDER3REG = dr.GetString("CKRAHOLDER3REG"),
                CFAXINDEMINITY = dr.GetString("CFAXINDEMINITY"),
                CEMAILFORSMS = dr.GetString("CEMAILFORSMS"),
                CTRUST = dr.GetString("CTRUST"),
                NDISFLAG = dr.GetInt16("NDISFLAG"),
                CCATEGORY = dr.GetString("CCATEGORY"),
                CECSFLAG = dr.GetString("CECSFLAG"),
                CCASMODE = dr.GetString("CCASMODE"),
                CCASFLAG = dr.GetString("CCASFLAG"),
                CCASPREFERDP = dr.GetString("CPREFEREDDP"),
                CGSTSTATE = dr.GetString("cclientservicestate").ToUpper(),
                CGSTNUMBER = dr.GetString("cclientgstno"),
                CRESTRICTDISISSUE = dr.GetString("crestrictdisissue"),
                CKYCNUMBERHOLDER1 = dr.GetString("ckycnumberHolder1"),
                CKYCNUMBERHOLDER2 = dr.GetString("ckycnumberHolder2"),
                CKYCNUMBERHOLDER3 = dr.GetString("ckycnumberHolder3"),
                CSPECIALCATEGORY = dr.GetString("cspecialcategory")
            };
            // Apart from the upper-cased CGSTSTATE, every property is returned exactly as read
            // from the record.
            return backOfficeFourthSC;
        }
        #endregion
    }
}
