/*
 * Builds nominee objects from one database row. FillNomineeSC fills a NomineeSC with a minor's
 * guardian, the first nominee (columns prefixed N1) and that nominee's guardian (columns prefixed
 * NM1). FillNomineeSC2 fills a NomineeSC2 with the second nominee (N2) and that nominee's guardian
 * (NM2). Each method first copies every column through ReaderHelper in an object initializer.
 * Then, unless ISDISABLEMASK is exactly "Y", it overwrites the phone, PAN and email of both the
 * nominee and the nominee's guardian with starred versions. The two methods are static and share
 * no state.
 */
using System;
using System.Linq;
using System.Text;
using BelmeRa.DAL.Masters;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Common;
using System.Data;
using System.Data.Common;

namespace BLL.Masters
{
    public sealed partial class ClientBLL
    {
        /// <summary>
        /// Maps the first-nominee columns of one row and masks six contact fields. ISDISABLEMASK is
        /// compared with "Y" by ordinal string equality, so "y", "N", an empty string or null all
        /// leave masking on. The *FORMASK properties are read from the same columns as the values
        /// that get masked, and the masking steps below never assign them, so they keep the text as
        /// read.
        /// </summary>
        private static NomineeSC FillNomineeSC(DbDataRecord dr, string ISDISABLEMASK)
        {


            // Hold the starred results for the nominee and the nominee's guardian. Each stays null
            // unless its value passes the length test below, and only then is it written back to
            // objNominee.
            string strPhone = null;
            string strPAN = null;
            string strEmail = null;
            string strPhone2 = null;
            string strPAN2 = null;
            string strEmail2 = null;



            // Most column names are the property name with an N1 or NM1 prefix, but several differ
            // and must match the query exactly. These are "Cminorisdcode" for the guardian ISD
            // code, "N1DMINORDATEOFBIRTH" for DNOMINEEDOB, the CRELATIONCODE and CRESIDUALCODE
            // columns for the relationship and residual flags, and "CUIDFLAG1" and
            // "CMENTALLYDISABLE" without a prefix. CNOMINEESTATUS is "S" when N1CNOMINEENAME reads
            // as null, empty or whitespace, otherwise "M". CNMGUARDIANSTATUS applies the same test
            // to NM1CNMGUARDIANFIRSTNAME.
            NomineeSC objNominee = new NomineeSC()
            {
                CGUARDIANNAME = ReaderHelper.GetString(dr, nameof(NomineeSC.CGUARDIANNAME)),
                CGUARDIANRELATIONSHIP = ReaderHelper.GetString(dr, nameof(NomineeSC.CGUARDIANRELATIONSHIP)),
                CGUARDIANADDRESS1 = ReaderHelper.GetString(dr, nameof(NomineeSC.CGUARDIANADDRESS1)),
                CGUARDIANADDRESS2 = ReaderHelper.GetString(dr, nameof(NomineeSC.CGUARDIANADDRESS2)),
                CGUARDIANADDRESS3 = ReaderHelper.GetString(dr, nameof(NomineeSC.CGUARDIANADDRESS3)),
                CGUARDIANCITY = ReaderHelper.GetString(dr, nameof(NomineeSC.CGUARDIANCITY)),
                CGUARDIANSTATE = ReaderHelper.GetString(dr, nameof(NomineeSC.CGUARDIANSTATE)),
                CGUARDIANCOUNTRY = ReaderHelper.GetString(dr, nameof(NomineeSC.CGUARDIANCOUNTRY)),
                CGUARDIANISDCODE = ReaderHelper.GetString(dr, "Cminorisdcode"),
                CGUARDIANPINCODE = ReaderHelper.GetString(dr, nameof(NomineeSC.CGUARDIANPINCODE)),
                CGUARDIANTELEPHONENO = ReaderHelper.GetString(dr, nameof(NomineeSC.CGUARDIANTELEPHONENO)),
                CGUARDIANFAXNO = ReaderHelper.GetString(dr, nameof(NomineeSC.CGUARDIANFAXNO)),
                CGUARDIANEMAIL = ReaderHelper.GetString(dr, nameof(NomineeSC.CGUARDIANEMAIL)),
                CMINORPAN = ReaderHelper.GetString(dr, nameof(NomineeSC.CMINORPAN)),
                CMINORUID = ReaderHelper.GetString(dr, nameof(NomineeSC.CMINORUID)),
                CMINORUIDFLAG = ReaderHelper.GetString(dr, "cminoruidflag"),

                CNOMINEEADDRESS3 = ReaderHelper.GetString(dr, "N1CNOMINEEADDRESS3"),
                CNOMINEECITY = ReaderHelper.GetString(dr, "N1CNOMINEECITY"),
                CNOMINEESTATE = ReaderHelper.GetString(dr, "N1CNOMINEESTATE"),
                CNOMINEECOUNTRY = ReaderHelper.GetString(dr, "N1CNOMINEECOUNTRY"),
                CNOMINEEISDCODE = ReaderHelper.GetString(dr, "n1cisdcode"),
                CNOMINEEPIN = ReaderHelper.GetString(dr, "N1CNOMINEEPIN"),
                CNOMINEENAME = ReaderHelper.GetString(dr, "N1CNOMINEENAME"),
                CNOMINEEADDRESS1 = ReaderHelper.GetString(dr, "N1CNOMINEEADDRESS1"),
                CNOMINEEADDRESS2 = ReaderHelper.GetString(dr, "N1CNOMINEEADDRESS2"),
                CNOMINEEMIDDLENAME = ReaderHelper.GetString(dr, "N1CNOMINEEMIDDLENAME"),
                CNOMINEELASTNAME = ReaderHelper.GetString(dr, "N1CNOMINEELASTNAME"),
                CNOMINEEEMAIL = ReaderHelper.GetString(dr, "N1CNOMINEEEMAIL"),
                CNOMINEEEMAILFORMASK = ReaderHelper.GetString(dr, "N1CNOMINEEEMAIL"),
                CNOMINEEFAX = ReaderHelper.GetString(dr, "N1CNOMINEEFAX"),
                CNOMINEEPHONE = ReaderHelper.GetString(dr, "N1CNOMINEEPHONE"),
                CNOMINEEPHONEFORMASK = ReaderHelper.GetString(dr, "N1CNOMINEEPHONE"),
                DNOMINEESETUPDATE = ReaderHelper.GetNullableDateTime(dr, "N1DNOMINEESETUPDATE"),
                DNOMINEEDOB = ReaderHelper.GetNullableDateTime(dr, "N1DMINORDATEOFBIRTH"),
                CMINOR = ReaderHelper.GetString(dr, "N1CMINOR"),
                NREGNO = ReaderHelper.GetInt32(dr, "N1NREGNO"),
                CNOMINEEPAN = ReaderHelper.GetString(dr, "N1CNOMINEEPAN"),
                CNOMINEEPANFORMASK = ReaderHelper.GetString(dr, "N1CNOMINEEPAN"),
                CNOMINEEUID = ReaderHelper.GetString(dr, "N1CNOMINEEUID"),
                CNOMINEERELATIONSHIP = ReaderHelper.GetString(dr, "N1CRELATIONCODE"),
                CNOMINEERESIDUALFLAG = ReaderHelper.GetString(dr, "N1CRESIDUALCODE"),
                NNOMINEESHARES = ReaderHelper.GetDouble(dr, "N1NSHAREPERCENT"),
                CNOMINEESTATUS = (String.IsNullOrWhiteSpace(ReaderHelper.GetString(dr, "N1CNOMINEENAME"))) ? "S" : "M",
                CNOMINEEUIDSTATUS = ReaderHelper.GetString(dr, "CUIDFLAG1"),
                CMENTALLYDISABLED = ReaderHelper.GetString(dr, "CMENTALLYDISABLE"),


                CNMGUARDIANFIRSTNAME = ReaderHelper.GetString(dr, "NM1CNMGUARDIANFIRSTNAME"),
                CNMGUARDIANMIDDLENAME = ReaderHelper.GetString(dr, "NM1CNMGUARDIANMIDDLENAME"),
                CNMGUARDIANLASTNAME = ReaderHelper.GetString(dr, "NM1CNMGUARDIANLASTNAME"),
                CNMGUARDIANADDRESS1 = ReaderHelper.GetString(dr, "NM1CNMGUARDIANADDRESS1"),
                CNMGUARDIANADDRESS2 = ReaderHelper.GetString(dr, "NM1CNMGUARDIANADDRESS2"),
                CNMGUARDIANADDRESS3 = ReaderHelper.GetString(dr, "NM1CNMGUARDIANADDRESS3"),
                CNMGUARDIANCITY = ReaderHelper.GetString(dr, "NM1CNMGUARDIANCITY"),
                CNMGUARDIANSTATE = ReaderHelper.GetString(dr, "NM1CNMGUARDIANSTATE"),
                CNMGUARDIANCOUNTRY = ReaderHelper.GetString(dr, "NM1CNMGUARDIANCOUNTRY"),
                CNMGUARDIANISDCODE = ReaderHelper.GetString(dr, "nm1cisdcode"),
                CNMGUARDIANPHONE = ReaderHelper.GetString(dr, "nm1cnmguardianphone"),
                CNMGUARDIANPHONEFORMASK = ReaderHelper.GetString(dr, "nm1cnmguardianphone"),
                CNMGUARDIANPAN = ReaderHelper.GetString(dr, "nm1cnmguardianpan"),
                CNMGUARDIANPANFORMASK = ReaderHelper.GetString(dr, "nm1cnmguardianpan"),
                CNMGUARDIANUID = ReaderHelper.GetString(dr, "nm1cnmguardianuid"),
                CUIDFLAG = ReaderHelper.GetString(dr, "nm1cuidflag"),
                CNMGUARDIANEMAIL = ReaderHelper.GetString(dr, "nm1cnmguardianemail"),
                CNMGUARDIANEMAILFORMASK = ReaderHelper.GetString(dr, "nm1cnmguardianemail"),
                CNMGUARDIANFAX = ReaderHelper.GetString(dr, "nm1cnmguardianfax"),
                CNMGUARDIANPIN = ReaderHelper.GetString(dr, "NM1CNMGUARDIANPIN"),
                CNMGUARDIANSTATUS = (String.IsNullOrWhiteSpace(ReaderHelper.GetString(dr, "NM1CNMGUARDIANFIRSTNAME"))) ? "S" : "M",
                CNOMINEEGUARDIANRELATIONSHIP = ReaderHelper.GetString(dr, "NM1CRELATIONCODE"),
                CNOMINEEGUARDIANRESIDUALFLAG = ReaderHelper.GetString(dr, "NM1CRESIDUALCODE"),
                NNOMINEEGUARDIANSHARES = ReaderHelper.GetDouble(dr, "NM1NSHAREPERCENT"),
                CREASONCODE = ReaderHelper.GetString(dr, "N1CREASONCODE"),
                CGRREASONCODE = ReaderHelper.GetString(dr, "NM1CREASONCODE")

            };


            // Nominee phone: when masking is on and a number is present, every character except
            // the last four becomes '*'. For example, "9876543210" (10 characters) gives six stars
            // followed by "3210".
            string S_CNOMINEEPHONE = objNominee.CNOMINEEPHONE;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(S_CNOMINEEPHONE))
            {
                // Numbers of four characters or fewer fail this test and keep the value read from
                // the row.
                if (S_CNOMINEEPHONE.Length > 4)
                {
                    // Count() is the LINQ character count and equals Length here. The pad width is
                    // therefore Length - 4, which is at least 1 after the check above. The result
                    // has the same length as the input.
                    strPhone = "".PadLeft(S_CNOMINEEPHONE.Count() - 4, '*') + S_CNOMINEEPHONE.Substring(S_CNOMINEEPHONE.Length - 4);



                    objNominee.CNOMINEEPHONE = strPhone;

                }
            }
            else
            {
                // Reached when ISDISABLEMASK is "Y" or the phone is null or whitespace. The field
                // keeps the value read from the row.
                objNominee.CNOMINEEPHONE = objNominee.CNOMINEEPHONE;

            }

            // Nominee PAN: values longer than five characters keep their first two and last four
            // characters, and the middle becomes stars. For example, "AB12345678" becomes
            // "AB****5678", so the output is as long as the input.
            string S_CNOMINEEPAN = objNominee.CNOMINEEPAN;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(S_CNOMINEEPAN))
            {


                // The > 5 test makes the pad width Length - 6 zero or more. At exactly six
                // characters no star is added and the value comes out unchanged.
                if (S_CNOMINEEPAN.Length > 5)
                {
                    strPAN = S_CNOMINEEPAN.Substring(0, 2);
                    strPAN += "".PadLeft(S_CNOMINEEPAN.Count() - 6, '*') + S_CNOMINEEPAN.Substring(S_CNOMINEEPAN.Length - 4);
                    objNominee.CNOMINEEPAN = strPAN;

                }
            }
            else
            {
                // Reached when masking is disabled or the PAN is blank. The read value stays.
                objNominee.CNOMINEEPAN = objNominee.CNOMINEEPAN;

            }

            // Nominee email: only values longer than four characters are masked, and shorter ones
            // keep their read value.
            string S_CNOMINEEEMAIL = objNominee.CNOMINEEEMAIL;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(S_CNOMINEEEMAIL))
            {
                if (S_CNOMINEEEMAIL.Length > 4)
                {
                    // The first '@' splits the local part from the domain. The domain, starting at
                    // that '@', is always kept as is.
                    if (S_CNOMINEEEMAIL.Contains("@"))
                    {

                        if (S_CNOMINEEEMAIL.IndexOf('@') < 3)
                        {
                            strEmail = "".PadLeft(S_CNOMINEEEMAIL.IndexOf('@'), '*') + S_CNOMINEEEMAIL.Substring(S_CNOMINEEEMAIL.IndexOf('@'));

                        }
                        else
                        {
                            strEmail = S_CNOMINEEEMAIL.Substring(0, 2);
                            strEmail += "".PadLeft(S_CNOMINEEEMAIL.IndexOf('@') - 2, '*') + S_CNOMINEEEMAIL.Substring(S_CNOMINEEEMAIL.IndexOf('@'));
                        }
                    }
                    else
                    {
                        // Without an '@', the value keeps its first two characters and the rest
                        // become stars. For example, "abcdef" gives "ab****".
                        if (S_CNOMINEEEMAIL.Length > 2)
                            strEmail = S_CNOMINEEEMAIL.Substring(0, 2) + "".PadRight(S_CNOMINEEEMAIL.Length - 2, '*');
                        else
                            strEmail = "".PadRight(S_CNOMINEEEMAIL.Length, '*');


                    }
                    // The write-back sits inside the length > 4 branch, so a short email is left
                    // exactly as read.
                    objNominee.CNOMINEEEMAIL = strEmail;
                }
            }
            else
            {
                objNominee.CNOMINEEEMAIL = objNominee.CNOMINEEEMAIL;

            }


            // The nominee's guardian phone follows the same rule as the nominee phone: all but the
            // last four characters are starred, and values of four or fewer characters are kept.
            string S_CNMGUARDIANPHONE = objNominee.CNMGUARDIANPHONE;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(S_CNMGUARDIANPHONE))
            {
                if (S_CNMGUARDIANPHONE.Length > 4)
                {
                    // A five-character number such as "12345" gets one star, giving "*2345".
                    strPhone2 = "".PadLeft(S_CNMGUARDIANPHONE.Count() - 4, '*') + S_CNMGUARDIANPHONE.Substring(S_CNMGUARDIANPHONE.Length - 4);



                    objNominee.CNMGUARDIANPHONE = strPhone2;

                }
            }
            else
            {
                objNominee.CNMGUARDIANPHONE = objNominee.CNMGUARDIANPHONE;

            }

            // The nominee's guardian PAN follows the same first-two/last-four rule as the nominee
            // PAN, and values of five characters or fewer are kept.
            string S_CNMGUARDIANPAN = objNominee.CNMGUARDIANPAN;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(S_CNMGUARDIANPAN))
            {


                if (S_CNMGUARDIANPAN.Length > 5)
                {
                    strPAN2 = S_CNMGUARDIANPAN.Substring(0, 2);
                    strPAN2 += "".PadLeft(S_CNMGUARDIANPAN.Count() - 6, '*') + S_CNMGUARDIANPAN.Substring(S_CNMGUARDIANPAN.Length - 4);
                    objNominee.CNMGUARDIANPAN = strPAN2;

                }
            }
            else
            {
                objNominee.CNMGUARDIANPAN = objNominee.CNMGUARDIANPAN;

            }

            // The nominee's guardian email follows the same rules as the nominee email. The domain
            // after the first '@' is kept, at most the first two local characters are kept, and
            // values of four characters or fewer are untouched.
            string S_CNMGUARDIANEMAIL = objNominee.CNMGUARDIANEMAIL;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(S_CNMGUARDIANEMAIL))
            {
                if (S_CNMGUARDIANEMAIL.Length > 4)
                {
                    if (S_CNMGUARDIANEMAIL.Contains("@"))
                    {

                        if (S_CNMGUARDIANEMAIL.IndexOf('@') < 3)
                        {
                            strEmail2 = "".PadLeft(S_CNMGUARDIANEMAIL.IndexOf('@'), '*') + S_CNMGUARDIANEMAIL.Substring(S_CNMGUARDIANEMAIL.IndexOf('@'));

                        }
                        else
                        {
                            strEmail2 = S_CNMGUARDIANEMAIL.Substring(0, 2);
                            strEmail2 += "".PadLeft(S_CNMGUARDIANEMAIL.IndexOf('@') - 2, '*') + S_CNMGUARDIANEMAIL.Substring(S_CNMGUARDIANEMAIL.IndexOf('@'));
                        }
                    }
                    else
                    {
                        if (S_CNMGUARDIANEMAIL.Length > 2)
                            strEmail2 = S_CNMGUARDIANEMAIL.Substring(0, 2) + "".PadRight(S_CNMGUARDIANEMAIL.Length - 2, '*');
                        else
                            strEmail2 = "".PadRight(S_CNMGUARDIANEMAIL.Length, '*');


                    }
                    // As with the nominee email, only values longer than four characters reach
                    // this assignment.
                    objNominee.CNMGUARDIANEMAIL = strEmail2;
                }
            }
            else
            {
                objNominee.CNMGUARDIANEMAIL = objNominee.CNMGUARDIANEMAIL;

            }




            // The returned object carries masked display values in the main fields and the
            // unmasked text in the matching *FORMASK fields. When masking is disabled, both carry
            // the same text.
            return objNominee;
        }

        /// <summary>
        /// Maps the second-nominee columns (N2 and NM2) of the same kind of row and applies the
        /// same masking as FillNomineeSC. This object has no minor-guardian fields (CGUARDIAN*,
        /// CMINORPAN, CMINORUID) and no CMENTALLYDISABLED. Its UID status comes from "CUIDFLAG2".
        /// </summary>
        private static NomineeSC2 FillNomineeSC2(DbDataRecord dr, string ISDISABLEMASK)
        {
            // Hold the starred results. As in FillNomineeSC, each is assigned only when its value
            // passes the length test.
            string strPhone = null;
            string strPAN = null;
            string strEmail = null;
            string strPhone2 = null;
            string strPAN2 = null;
            string strEmail2 = null;

            // Column names use the N2 and NM2 prefixes. The date of birth comes from
            // "N2DMINORDATEOFBIRTH", and the ISD codes and the guardian contact columns use
            // lowercase names such as "n2cisdcode" and "nm2cnmguardianphone". The S/M statuses use
            // the same blank-name test as the first nominee, applied to N2CNOMINEENAME and
            // NM2CNMGUARDIANFIRSTNAME.
            NomineeSC2 objNominee = new NomineeSC2()
            {
                NREGNO = ReaderHelper.GetInt32(dr, "N2NREGNO"),
                CMINOR = ReaderHelper.GetString(dr, "N2CMINOR"),
                DNOMINEEDOB = ReaderHelper.GetNullableDateTime(dr, "N2DMINORDATEOFBIRTH"),
                CNOMINEENAME = ReaderHelper.GetString(dr, "N2CNOMINEENAME"),
                CNOMINEEMIDDLENAME = ReaderHelper.GetString(dr, "N2CNOMINEEMIDDLENAME"),
                CNOMINEELASTNAME = ReaderHelper.GetString(dr, "N2CNOMINEELASTNAME"),
                CNOMINEEADDRESS1 = ReaderHelper.GetString(dr, "N2CNOMINEEADDRESS1"),
                CNOMINEEADDRESS2 = ReaderHelper.GetString(dr, "N2CNOMINEEADDRESS2"),
                CNOMINEEADDRESS3 = ReaderHelper.GetString(dr, "N2CNOMINEEADDRESS3"),
                CNOMINEECITY = ReaderHelper.GetString(dr, "N2CNOMINEECITY"),
                CNOMINEESTATE = ReaderHelper.GetString(dr, "N2CNOMINEESTATE"),
                CNOMINEECOUNTRY = ReaderHelper.GetString(dr, "N2CNOMINEECOUNTRY"),
                CNOMINEEISDCODE = ReaderHelper.GetString(dr, "n2cisdcode"),
                CNOMINEEPIN = ReaderHelper.GetString(dr, "N2CNOMINEEPIN"),
                CNOMINEEPAN = ReaderHelper.GetString(dr, "N2CNOMINEEPAN"),
                CNOMINEEPANFORMASK = ReaderHelper.GetString(dr, "N2CNOMINEEPAN"),
                CNOMINEEEMAIL = ReaderHelper.GetString(dr, "N2CNOMINEEEMAIL"),
                CNOMINEEEMAILFORMASK = ReaderHelper.GetString(dr, "N2CNOMINEEEMAIL"),
                CNOMINEEFAX = ReaderHelper.GetString(dr, "N2CNOMINEEFAX"),
                CNOMINEEUID = ReaderHelper.GetString(dr, "N2CNOMINEEUID"),
                CNOMINEEPHONE = ReaderHelper.GetString(dr, "N2CNOMINEEPHONE"),
                CNOMINEEPHONEFORMASK = ReaderHelper.GetString(dr, "N2CNOMINEEPHONE"),
                CNOMINEERELATIONSHIP = ReaderHelper.GetString(dr, "N2CRELATIONCODE"),
                CNOMINEERESIDUALFLAG = ReaderHelper.GetString(dr, "N2CRESIDUALCODE"),
                NNOMINEESHARES = ReaderHelper.GetDouble(dr, "N2NSHAREPERCENT"),
                CNMGUARDIANFIRSTNAME = ReaderHelper.GetString(dr, "NM2CNMGUARDIANFIRSTNAME"),
                CNMGUARDIANMIDDLENAME = ReaderHelper.GetString(dr, "NM2CNMGUARDIANMIDDLENAME"),
                CNMGUARDIANLASTNAME = ReaderHelper.GetString(dr, "NM2CNMGUARDIANLASTNAME"),
                CNMGUARDIANADDRESS1 = ReaderHelper.GetString(dr, "NM2CNMGUARDIANADDRESS1"),
                CNMGUARDIANADDRESS2 = ReaderHelper.GetString(dr, "NM2CNMGUARDIANADDRESS2"),
                CNMGUARDIANADDRESS3 = ReaderHelper.GetString(dr, "NM2CNMGUARDIANADDRESS3"),
                CNMGUARDIANCITY = ReaderHelper.GetString(dr, "NM2CNMGUARDIANCITY"),
                CNMGUARDIANSTATE = ReaderHelper.GetString(dr, "NM2CNMGUARDIANSTATE"),
                CNMGUARDIANCOUNTRY = ReaderHelper.GetString(dr, "NM2CNMGUARDIANCOUNTRY"),
                CNMGUARDIANISDCODE = ReaderHelper.GetString(dr, "nm2cisdcode"),
                CNMGUARDIANPHONE = ReaderHelper.GetString(dr, "nm2cnmguardianphone"),
                CNMGUARDIANPHONEFORMASK = ReaderHelper.GetString(dr, "nm2cnmguardianphone"),
                CNMGUARDIANPAN = ReaderHelper.GetString(dr, "nm2cnmguardianpan"),
                CNMGUARDIANPANFORMASK = ReaderHelper.GetString(dr, "nm2cnmguardianpan"),
                CNMGUARDIANUID = ReaderHelper.GetString(dr, "nm2cnmguardianuid"),
                CUIDFLAG = ReaderHelper.GetString(dr, "nm2cuidflag"),
                CNMGUARDIANEMAIL = ReaderHelper.GetString(dr, "nm2cnmguardianemail"),
                CNMGUARDIANEMAILFORMASK = ReaderHelper.GetString(dr, "nm2cnmguardianemail"),
                CNMGUARDIANFAX = ReaderHelper.GetString(dr, "nm2cnmguardianfax"),
                CNMGUARDIANPIN = ReaderHelper.GetString(dr, "NM2CNMGUARDIANPIN"),
                CNOMINEEGUARDIANRELATIONSHIP = ReaderHelper.GetString(dr, "NM2CRELATIONCODE"),
                CNOMINEEGUARDIANRESIDUALFLAG = ReaderHelper.GetString(dr, "NM2CRESIDUALCODE"),
                NNOMINEEGUARDIANSHARES = ReaderHelper.GetDouble(dr, "NM2NSHAREPERCENT"),
                CNOMINEESTATUS = (String.IsNullOrWhiteSpace(ReaderHelper.GetString(dr, "N2CNOMINEENAME"))) ? "S" : "M",
                CNMGUARDIANSTATUS = (String.IsNullOrWhiteSpace(ReaderHelper.GetString(dr, "NM2CNMGUARDIANFIRSTNAME"))) ? "S" : "M",
                DNOMINEESETUPDATE = ReaderHelper.GetNullableDateTime(dr, "N2DNOMINEESETUPDATE"),
                CREASONCODE = ReaderHelper.GetString(dr, "N2CREASONCODE"),
                CGRREASONCODE = ReaderHelper.GetString(dr, "NM2CREASONCODE"),
                CNOMINEEUIDSTATUS = ReaderHelper.GetString(dr, "CUIDFLAG2"),
            };

            // Second nominee phone: when masking is on, all but the last four characters become
            // stars. Blank values and values of four or fewer characters stay as read.
            string S_CNOMINEEPHONE = objNominee.CNOMINEEPHONE;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(S_CNOMINEEPHONE))
            {
                if (S_CNOMINEEPHONE.Length > 4)
                {
                    strPhone = "".PadLeft(S_CNOMINEEPHONE.Count() - 4, '*') + S_CNOMINEEPHONE.Substring(S_CNOMINEEPHONE.Length - 4);



                    objNominee.CNOMINEEPHONE = strPhone;

                }
            }
            else
            {
                objNominee.CNOMINEEPHONE = objNominee.CNOMINEEPHONE;

            }

            // Second nominee PAN: the first two and last four characters stay and the middle is
            // starred. For example, a 10-character value gets four stars, and a 6-character value
            // is unchanged.
            string S_CNOMINEEPAN = objNominee.CNOMINEEPAN;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(S_CNOMINEEPAN))
            {


                if (S_CNOMINEEPAN.Length > 5)
                {
                    strPAN = S_CNOMINEEPAN.Substring(0, 2);
                    strPAN += "".PadLeft(S_CNOMINEEPAN.Count() - 6, '*') + S_CNOMINEEPAN.Substring(S_CNOMINEEPAN.Length - 4);
                    objNominee.CNOMINEEPAN = strPAN;

                }
            }
            else
            {
                objNominee.CNOMINEEPAN = objNominee.CNOMINEEPAN;

            }

            // Second nominee email: for values over four characters, the part from the first '@'
            // on is kept, and the local part is fully starred when it has up to two characters.
            // Otherwise the local part keeps its first two characters.
            string S_CNOMINEEEMAIL = objNominee.CNOMINEEEMAIL;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(S_CNOMINEEEMAIL))
            {
                if (S_CNOMINEEEMAIL.Length > 4)
                {
                    if (S_CNOMINEEEMAIL.Contains("@"))
                    {

                        if (S_CNOMINEEEMAIL.IndexOf('@') < 3)
                        {
                            strEmail = "".PadLeft(S_CNOMINEEEMAIL.IndexOf('@'), '*') + S_CNOMINEEEMAIL.Substring(S_CNOMINEEEMAIL.IndexOf('@'));

                        }
                        else
                        {
                            strEmail = S_CNOMINEEEMAIL.Substring(0, 2);
                            strEmail += "".PadLeft(S_CNOMINEEEMAIL.IndexOf('@') - 2, '*') + S_CNOMINEEEMAIL.Substring(S_CNOMINEEEMAIL.IndexOf('@'));
                        }
                    }
                    else
                    {
                        // With no '@', only the first two characters survive. For example,
                        // "abcdefg" becomes "ab*****".
                        if (S_CNOMINEEEMAIL.Length > 2)
                            strEmail = S_CNOMINEEEMAIL.Substring(0, 2) + "".PadRight(S_CNOMINEEEMAIL.Length - 2, '*');
                        else
                            strEmail = "".PadRight(S_CNOMINEEEMAIL.Length, '*');


                    }
                    objNominee.CNOMINEEEMAIL = strEmail;
                }
            }
            else
            {
                objNominee.CNOMINEEEMAIL = objNominee.CNOMINEEEMAIL;

            }


            // Second nominee's guardian phone is masked with the same last-four rule.
            string S_CNMGUARDIANPHONE = objNominee.CNMGUARDIANPHONE;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(S_CNMGUARDIANPHONE))
            {
                if (S_CNMGUARDIANPHONE.Length > 4)
                {
                    strPhone2 = "".PadLeft(S_CNMGUARDIANPHONE.Count() - 4, '*') + S_CNMGUARDIANPHONE.Substring(S_CNMGUARDIANPHONE.Length - 4);



                    objNominee.CNMGUARDIANPHONE = strPhone2;

                }
            }
            else
            {
                objNominee.CNMGUARDIANPHONE = objNominee.CNMGUARDIANPHONE;

            }

            // Second nominee's guardian PAN is masked with the same first-two/last-four rule. At
            // six characters the value is unchanged.
            string S_CNMGUARDIANPAN = objNominee.CNMGUARDIANPAN;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(S_CNMGUARDIANPAN))
            {


                if (S_CNMGUARDIANPAN.Length > 5)
                {
                    strPAN2 = S_CNMGUARDIANPAN.Substring(0, 2);
                    strPAN2 += "".PadLeft(S_CNMGUARDIANPAN.Count() - 6, '*') + S_CNMGUARDIANPAN.Substring(S_CNMGUARDIANPAN.Length - 4);
                    objNominee.CNMGUARDIANPAN = strPAN2;

                }
            }
            else
            {
                objNominee.CNMGUARDIANPAN = objNominee.CNMGUARDIANPAN;

            }

            // Second nominee's guardian email is masked with the same '@'-based rules. Values of
            // four or fewer characters are left as read.
            string S_CNMGUARDIANEMAIL = objNominee.CNMGUARDIANEMAIL;
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(S_CNMGUARDIANEMAIL))
            {
                if (S_CNMGUARDIANEMAIL.Length > 4)
                {
                    if (S_CNMGUARDIANEMAIL.Contains("@"))
                    {

                        if (S_CNMGUARDIANEMAIL.IndexOf('@') < 3)
                        {
                            strEmail2 = "".PadLeft(S_CNMGUARDIANEMAIL.IndexOf('@'), '*') + S_CNMGUARDIANEMAIL.Substring(S_CNMGUARDIANEMAIL.IndexOf('@'));

                        }
                        else
                        {
                            strEmail2 = S_CNMGUARDIANEMAIL.Substring(0, 2);
                            strEmail2 += "".PadLeft(S_CNMGUARDIANEMAIL.IndexOf('@') - 2, '*') + S_CNMGUARDIANEMAIL.Substring(S_CNMGUARDIANEMAIL.IndexOf('@'));
                        }
                    }
                    else
                    {
                        if (S_CNMGUARDIANEMAIL.Length > 2)
                            strEmail2 = S_CNMGUARDIANEMAIL.Substring(0, 2) + "".PadRight(S_CNMGUARDIANEMAIL.Length - 2, '*');
                        else
                            strEmail2 = "".PadRight(S_CNMGUARDIANEMAIL.Length, '*');


                    }
                    objNominee.CNMGUARDIANEMAIL = strEmail2;
                }
            }
            else
            {
                objNominee.CNMGUARDIANEMAIL = objNominee.CNMGUARDIANEMAIL;

            }
            // As in FillNomineeSC, the main fields hold the display values, and the *FORMASK
            // fields still hold the text read from the row.
            return objNominee;
        }
    }
}
