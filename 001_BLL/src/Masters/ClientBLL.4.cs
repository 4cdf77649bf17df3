/*
 * Turns one joined database row into client detail objects: the second and third joint holders,
 * the first nominee with its guardian, and the second nominee with its guardian. Every column is
 * read through ReaderHelper. Each sensitive column is read twice, once into a display property and
 * once into a matching FORMASK property, so the full value is kept. After an object is built, its
 * builder masks only the display copies of phone numbers, tax IDs and e-mail addresses, in place.
 * Masking is skipped only when the caller passes exactly "Y". The builders share no state and each
 * returns a new object.
 */
using System;
using System.Data.Odbc;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace BLL.Masters
{
    /// <summary>
    /// Holds only private static builders and no fields, so no state is carried between calls and
    /// each builder can run for any record in any order.
    /// </summary>
    public sealed class ClientBLL
    {

        /// <summary>
        /// Builds the joint-holder object from one record. Second-holder columns use the SH prefix
        /// or the SECONDHOLDER spelling, and third-holder columns use TH or THIRDHOLDER. Masking
        /// then runs in a fixed order: second-holder mobile, tax ID and e-mail, then the same three
        /// for the third holder. A value is left as read when masking is off, or when it is four
        /// characters or fewer.
        /// </summary>
        private static Model.Masters.Client.SecondThirdHolderSC FillSecondThirdHolderSC(DbDataRecord dr, string ISDISABLEMASK)
        {
            // These locals only receive masked results. Each stays null when its field is not
            // masked, and each is copied onto the object right after it is built.
            string maskedShMobile=null;
                string maskedShPan=null;
                string maskedShEmail=null;
                string maskedThMobile=null;
                string maskedThPan=null;
                string maskedThEmail=null;
                // Several properties read columns with other names, such as NSHISDCODE for the
                // second-holder ISD code, NSHUIDFLAG for its UID status and cthemailid for the
                // third-holder e-mail. Renaming a column therefore means changing the string here,
                // not the property. The FORMASK properties read the same columns as their display
                // twins, and the masking below never writes them, so they keep the raw text.
                Model.Masters.Client.SecondThirdHolderSC cl=new Model.Masters.Client.SecondThirdHolderSC() {
                    CSHUID=ReaderHelper.GetString(dr ,"CSHUID")
                    ,
                    CTHUID=ReaderHelper.GetString(dr ,"CTHUID")
                    , 
                    CTHIRDHOLDERADD1=ReaderHelper.GetString(dr ,"CTHIRDHOLDERADD1")
                    , 
                    CTHIRDHOLDERADD2=ReaderHelper.GetString(dr ,"CTHIRDHOLDERADD2")
                    , 
                    CTHIRDHOLDERADD3=ReaderHelper.GetString(dr ,"CTHIRDHOLDERADD3")
                    , 
                    CTHIRDHOLDERCITY=ReaderHelper.GetString(dr ,"CTHIRDHOLDERCITY")
                    , 
                    NTHIRDHOLDERISDCODE = ReaderHelper.GetInt32(dr, "NTHISDCODE")
                    ,
                    CTHIRDHOLDERSTATE=ReaderHelper.GetString(dr ,"CTHIRDHOLDERSTATE")
                    , 
                    CTHIRDHOLDERCOUNTRY=ReaderHelper.GetString(dr ,"CTHIRDHOLDERCOUNTRY")
                    , 
                    CTHIRDHOLDERPIN=ReaderHelper.GetString(dr ,"CTHIRDHOLDERPIN")
                    , 
                    CSHFIRSTNAME=ReaderHelper.GetString(dr ,"CSHFIRSTNAME")
                    , 
                    CSHMIDDLENAME=ReaderHelper.GetString(dr ,"CSHMIDDLENAME")
                    , 
                    CSHLASTNAME=ReaderHelper.GetString(dr ,"CSHLASTNAME")
                    , 
                    CSHTITLE=ReaderHelper.GetString(dr ,"CSHTITLE")
                    , 
                    CSHSUFFIX=ReaderHelper.GetString(dr ,"CSHSUFFIX")
                    , 
                    CSHFATHERHUSBANDNAME=ReaderHelper.GetString(dr ,"CSHFATHERHUSBANDNAME")
                    , 
                    CSHITPANNUMBER=ReaderHelper.GetString(dr ,"CSHITPANNUMBER")
                    , 
                    CSHITPANNUMBERFORMASK=ReaderHelper.GetString(dr ,"CSHITPANNUMBER")
                    , 
                    CSHITWARDDISTRICT=ReaderHelper.GetString(dr ,"CSHITWARDDISTRICT")
                    , 
                    CTHFIRSTNAME=ReaderHelper.GetString(dr ,"CTHFIRSTNAME")
                    , 
                    CTHMIDDLENAME=ReaderHelper.GetString(dr ,"CTHMIDDLENAME")
                    , 
                    CTHLASTNAME=ReaderHelper.GetString(dr ,"CTHLASTNAME")
                    , 
                    CTHTITLE=ReaderHelper.GetString(dr ,"CTHTITLE")
                    , 
                    CTHSUFFIX=ReaderHelper.GetString(dr ,"CTHSUFFIX")
                    , 
                    CTHFATHERHUSBANDNAME=ReaderHelper.GetString(dr ,"CTHFATHERHUSBANDNAME")
                    , 
                    CTHITPANNUMBER=ReaderHelper.GetString(dr ,"CTHITPANNUMBER")
                    , 
                    CTHITPANNUMBERFORMASK=ReaderHelper.GetString(dr ,"CTHITPANNUMBER")
                    , 
                    CTHITWARDDISTRICT=ReaderHelper.GetString(dr ,"CTHITWARDDISTRICT")
                    , 
                    CSECONDHOLDERADD1=ReaderHelper.GetString(dr ,"CSECONDHOLDERADD1")
                    , 
                    CSECONDHOLDERADD2=ReaderHelper.GetString(dr ,"CSECONDHOLDERADD2")
                    , 
                    CSECONDHOLDERADD3=ReaderHelper.GetString(dr ,"CSECONDHOLDERADD3")
                    , 
                    CSECONDHOLDERCITY=ReaderHelper.GetString(dr ,"CSECONDHOLDERCITY")
                    , 
                    CSECONDHOLDERSTATE=ReaderHelper.GetString(dr ,"CSECONDHOLDERSTATE")
                    , 
                    CSECONDHOLDERCOUNTRY=ReaderHelper.GetString(dr ,"CSECONDHOLDERCOUNTRY")
                    , 
                    NSECONDHOLDERISDCODE = ReaderHelper.GetInt32(dr, "NSHISDCODE")
                    ,
                    CSECONDHOLDERPIN=ReaderHelper.GetString(dr ,"CSECONDHOLDERPIN")
                    , 
                    CSHREASONCODE=ReaderHelper.GetString(dr ,"cshreasoncode")
                    , 
                    CTHREASONCODE=ReaderHelper.GetString(dr ,"cthreasoncode")
                    , 
                    NSHUIDSTATUS =  ReaderHelper.GetInt32(dr, "NSHUIDFLAG")
                      ,
                     NTHUIDSTATUS =  ReaderHelper.GetInt32(dr, "NTHUIDFLAG")
                      ,
                    CTHIRDHOLDEREMAIL=ReaderHelper.GetString(dr ,"cthemailid")
                    , 
                    CTHIRDHOLDEREMAILFORMASK=ReaderHelper.GetString(dr ,"cthemailid")
                    , 
                    CTHIRDHOLDERMOBILE=ReaderHelper.GetString(dr ,"cthmobilenumber")
                    , 
                    CTHIRDHOLDERMOBILEFORMASK=ReaderHelper.GetString(dr ,"cthmobilenumber")
                    , 
                    CSECONDHOLDERMOBILE=ReaderHelper.GetString(dr ,"cshmobilenumber")
                    , 
                    CSECONDHOLDERMOBILEFORMASK=ReaderHelper.GetString(dr ,"cshmobilenumber")
                    , 
                    CSECONDHOLDEREMAIL=ReaderHelper.GetString(dr ,"cshemailid")
                    , 
                    CSECONDHOLDEREEMAILFORMASK=ReaderHelper.GetString(dr ,"cshemailid")
                    
                };
                // Mobile rule: every character except the last four becomes '*'. For the 10-digit
                // "9876543210", PadLeft(10 - 4) gives six stars and Substring(6) gives "3210". The
                // result is "******3210", the same length as the input.
                string stra1 = cl.CSECONDHOLDERMOBILE;
                // Any flag other than exactly "Y" turns masking on. Null, "N", an empty string and
                // lowercase "y" all mask, because != on strings is an ordinal, case-sensitive
                // comparison.
                if (ISDISABLEMASK != "Y")
                {
                    // Numbers of four characters or fewer are stored unmasked, because the rule
                    // keeps the last four and there would be nothing left to hide.
                    if (stra1.Length > 4)
                    {
                        // Count() here is the LINQ character count of the string, equal to Length,
                        // so the star count is the length minus the four kept digits.
                        maskedShMobile = "".PadLeft(stra1.Count() - 4, '*') + stra1.Substring(stra1.Length - 4);
                        cl.CSECONDHOLDERMOBILE = maskedShMobile;
                    }              
                }
                else { cl.CSECONDHOLDERMOBILE= cl.CSECONDHOLDERMOBILE; }
                // Tax ID rule: keep the first two and the last four characters and star everything
                // between. For a 10-character value, PadLeft(10 - 6) adds four stars, so two kept
                // characters, four stars and four kept characters give ten characters again.
                string pan1 = cl.CSHITPANNUMBER;
                if (ISDISABLEMASK != "Y")
                {
                    // The check is on more than five characters, and only this display field
                    // changes. CSHITPANNUMBERFORMASK still holds the value as read.
                    if (pan1.Length > 5)
                    {
                        maskedShPan = pan1.Substring(0, 2);
                        // The six subtracted from the count are the two leading characters kept by
                        // Substring(0, 2) plus the four trailing ones kept by Substring(Length -
                        // 4).
                        maskedShPan = maskedShPan + "".PadLeft(pan1.Count() - 6, '*') + pan1.Substring(pan1.Length - 4);

                        cl.CSHITPANNUMBER = maskedShPan;
                    }                
                }
                else { cl.CSHITPANNUMBER= cl.CSHITPANNUMBER; }
                // E-mail rule for text longer than four characters. With an '@', the local part
                // before the first '@' is starred, keeping its first two characters only when it
                // has three or more. Without an '@', the first two characters are kept and the
                // rest starred. The '@' and everything after it are always kept in full.
                string emailid = cl.CSECONDHOLDEREMAIL;
                if (ISDISABLEMASK != "Y")
                {
                    if (emailid.Length > 4)
                    {
                        // IndexOf finds the first '@', so with several '@' signs only the text
                        // before the first one is treated as the local part.
                        if (emailid.Contains("@"))
                        {
                            if (emailid.IndexOf('@') < 3)
                            {
                              maskedShEmail = "".PadLeft(emailid.IndexOf('@'), '*') + emailid.Substring(emailid.IndexOf('@'));
                            }
                            else
                            {
                                maskedShEmail = emailid.Substring(0, 2);
                                maskedShEmail = maskedShEmail + "".PadLeft(emailid.IndexOf('@') - 2, '*') + emailid.Substring(emailid.IndexOf('@'));
                            }
                        }
                        else
                        {
                            // Text without an '@' keeps its first two characters. For "abcdef",
                            // Substring(0, 2) gives "ab" and four stars follow, giving "ab******"
                            // trimmed to length: "ab****".
                            maskedShEmail = emailid.Length > 2 ? emailid.Substring(0, 2) + (new string('*', emailid.Length - 2)) : new string('*', emailid.Length);
                        }
                        // The assignment sits inside the length check, so an e-mail of four
                        // characters or fewer keeps its raw value on the display field.
                        cl.CSECONDHOLDEREMAIL = maskedShEmail;
                    }                  
                }
                else { cl.CSECONDHOLDEREMAIL= cl.CSECONDHOLDEREMAIL; }
                // The third-holder mobile uses the same keep-last-four rule. An 8-character number
                // becomes four stars followed by its last four characters.
                string thMobile = cl.CTHIRDHOLDERMOBILE;
                if (ISDISABLEMASK != "Y")
                {
                    if (thMobile.Length > 4)
                    {
                        maskedThMobile = "".PadLeft(thMobile.Count() - 4, '*') + thMobile.Substring(thMobile.Length - 4);
                        cl.CTHIRDHOLDERMOBILE = maskedThMobile;                      
                    }             
                }
                else { cl.CTHIRDHOLDERMOBILE = cl.CTHIRDHOLDERMOBILE; }
              // The third-holder tax ID uses the keep-two, star, keep-four rule. Only
              // CTHITPANNUMBER changes; CTHITPANNUMBERFORMASK keeps the full value.
              string pan1a1 = cl.CTHITPANNUMBER;
              if (ISDISABLEMASK != "Y")
              {
                  if (pan1a1.Length > 5)
                  {

                      maskedThPan = pan1a1.Substring(0, 2);
                      maskedThPan = maskedThPan + "".PadLeft(pan1a1.Count() - 6, '*') + pan1a1.Substring(pan1a1.Length - 4);

                      cl.CTHITPANNUMBER = maskedThPan;
                  } 
              }
              else { cl.CTHITPANNUMBER = cl.CTHITPANNUMBER; }
              // The third-holder e-mail uses the same three cases as the second holder: a short
              // local part fully starred, a longer local part keeping two characters, and text
              // without '@' keeping its first two characters.
              string emailida1 = cl.CTHIRDHOLDEREMAIL;
              if (ISDISABLEMASK != "Y")
              {
                  if (emailida1.Length > 4)
                  {
                      if (emailida1.Contains("@"))
                      {
                          if (emailida1.IndexOf('@') < 3)
                          {
                              maskedThEmail = "".PadLeft(emailida1.IndexOf('@'), '*') + emailida1.Substring(emailida1.IndexOf('@'));
                          }
                          else
                          {
                              maskedThEmail = emailida1.Substring(0, 2);
                              maskedThEmail = maskedThEmail + "".PadLeft(emailida1.IndexOf('@') - 2, '*') + emailida1.Substring(emailida1.IndexOf('@'));

                          }
                      }
                      else
                      {
                          maskedThEmail = emailida1.Length > 2 ? emailida1.Substring(0, 2) + (new string('*', emailida1.Length - 2)) : new string('*', emailida1.Length);
                      }
                      cl.CTHIRDHOLDEREMAIL = maskedThEmail;
                  }               
              }
              else { cl.CTHIRDHOLDEREMAIL = cl.CTHIRDHOLDEREMAIL; }
              // The returned object carries masked display fields and raw FORMASK fields side by
              // side, so a caller that needs the real value must read the FORMASK property.
              return cl;
        }

        /// <summary>
        /// Builds the first-nominee object from N1-prefixed columns and that nominee's guardian
        /// from NM1-prefixed columns. It also reads CGUARDIAN-prefixed fields, the minor PAN and
        /// UID, and a mentally-disabled flag. Masking covers the nominee phone, tax ID and e-mail,
        /// then the nominee-guardian phone, tax ID and e-mail. The CGUARDIAN e-mail, telephone and
        /// CMINORPAN are copied as read.
        /// </summary>
        private static Model.Masters.Client.NomineeSC FillNomineeSC(DbDataRecord dr, string ISDISABLEMASK)
        {
            // These locals receive masked values before they are stored on the object. mph1 is
            // used for both the nominee phone and the nominee-guardian phone.
            string str1 = null;
                 string pan1 = null;
                string emailid = null;
                 string mph1 = null;
                 string pan2 = null;
                 string emailid1 = null;
                // Two status fields are derived, not read. CNOMINEESTATUS is "S" when
                // N1CNOMINEENAME is null, empty or whitespace, and "M" otherwise.
                // CNMGUARDIANSTATUS applies the same test to NM1CNMGUARDIANFIRSTNAME. Some
                // properties read differently named columns: DNOMINEEDOB comes from
                // N1DMINORDATEOFBIRTH and NGUARDIANISDCODE from nminorisdcode. NMINORUIDFLAG is
                // read as a 16-bit integer, while the other UID flags are read as 32-bit.
                Model.Masters.Client.NomineeSC clMaster = new Model.Masters.Client.NomineeSC() {
                    CGUARDIANNAME=ReaderHelper.GetString(dr ,"CGUARDIANNAME")
                    , 
                    CGUARDIANRELATIONSHIP=ReaderHelper.GetString(dr ,"CGUARDIANRELATIONSHIP")
                    , 
                          CGUARDIANADDRESS1 = ReaderHelper.GetString(dr, "CGUARDIANADDRESS1")
                    , 
                    CGUARDIANADDRESS2 = ReaderHelper.GetString(dr, "CGUARDIANADDRESS2")
                    , 
                    CGUARDIANADDRESS3 = ReaderHelper.GetString(dr, "CGUARDIANADDRESS3")
                    , 
                    CGUARDIANCITY = ReaderHelper.GetString(dr, "CGUARDIANCITY")
                    , 
                    CGUARDIANSTATE = ReaderHelper.GetString(dr, "CGUARDIANSTATE")
                    , 
                    CGUARDIANCOUNTRY = ReaderHelper.GetString(dr, "CGUARDIANCOUNTRY")
                    , 
                    NGUARDIANISDCODE = ReaderHelper.GetInt32(dr, "nminorisdcode")
                    ,
                    
                    CGUARDIANPINCODE= ReaderHelper.GetString(dr, "CGUARDIANPINCODE")
                    , 
                    CGUARDIANTELEPHONENO=ReaderHelper.GetString(dr ,"CGUARDIANTELEPHONENO")
                    , 
                    CGUARDIANFAXNO=ReaderHelper.GetString(dr ,"CGUARDIANFAXNO")
                    , 
                    CGUARDIANEMAIL=ReaderHelper.GetString(dr ,"CGUARDIANEMAIL")
                    , 
                    CMINORPAN = ReaderHelper.GetString(dr, "CMINORPAN")
                    , 
                    CMINORUID=ReaderHelper.GetString(dr ,"CMINORUID")
                    , 
                    NMINORUIDFLAG = ReaderHelper.GetInt16(dr, "nminoruidflag")
                   ,
                    CNOMINEEADDRESS3=ReaderHelper.GetString(dr ,"N1CNOMINEEADDRESS3")
                    , 
                    CNOMINEECITY=ReaderHelper.GetString(dr ,"N1CNOMINEECITY")
                    , 
                    CNOMINEESTATE=ReaderHelper.GetString(dr ,"N1CNOMINEESTATE")
                    , 
                    CNOMINEECOUNTRY=ReaderHelper.GetString(dr ,"N1CNOMINEECOUNTRY")
                    , 
                    NNOMINEEISDCODE = ReaderHelper.GetInt32(dr, "n1nisdcode")
                    ,
                    CNOMINEEPIN=ReaderHelper.GetString(dr ,"N1CNOMINEEPIN")
                    , 
                    CNOMINEENAME=ReaderHelper.GetString(dr ,"N1CNOMINEENAME")
                    , 
                    CNOMINEEADDRESS1=ReaderHelper.GetString(dr ,"N1CNOMINEEADDRESS1")
                    , 
                    CNOMINEEADDRESS2=ReaderHelper.GetString(dr ,"N1CNOMINEEADDRESS2")
                    , 
                    CNOMINEEMIDDLENAME=ReaderHelper.GetString(dr ,"N1CNOMINEEMIDDLENAME")
                    , 
                    CNOMINEELASTNAME=ReaderHelper.GetString(dr ,"N1CNOMINEELASTNAME")
                    , 
                    CNOMINEEEMAIL=ReaderHelper.GetString(dr ,"N1CNOMINEEEMAIL")
                    , 
                    CNOMINEEEMAILFORMASK=ReaderHelper.GetString(dr ,"N1CNOMINEEEMAIL")
                    , 
                    CNOMINEEFAX=ReaderHelper.GetString(dr ,"N1CNOMINEEFAX")
                    , 
                    CNOMINEEPHONE=ReaderHelper.GetString(dr ,"N1CNOMINEEPHONE")
                    , 
                    CNOMINEEPHONEFORMASK=ReaderHelper.GetString(dr ,"N1CNOMINEEPHONE")
                    , 
                    DNOMINEESETUPDATE=ReaderHelper.GetNullableDateTime(dr ,"N1DNOMINEESETUPDATE")
                    , 
                    DNOMINEEDOB=ReaderHelper.GetNullableDateTime(dr ,"N1DMINORDATEOFBIRTH")
                    , 
                    NREGNO=ReaderHelper.GetInt32(dr ,"N1NREGNO")
                    , 
                    CMINOR=ReaderHelper.GetString(dr ,"N1CMINOR")
                    , 
                    CNOMINEEPAN=ReaderHelper.GetString(dr ,"N1CNOMINEEPAN")
                    ,
                    CNOMINEEPANFORMASK = ReaderHelper.GetString(dr, "N1CNOMINEEPAN")
                    ,
                    CNOMINEEUID=ReaderHelper.GetString(dr ,"N1CNOMINEEUID")
                    , 
                    NNOMINEERELATIONSHIP=ReaderHelper.GetNullableInt32(dr ,"N1NRELATIONCODE")
                    , 
                    CNOMINEERESIDUALFLAG=ReaderHelper.GetString(dr ,"N1CRESIDUALCODE")
                    , 
                    NNOMINEESHARES=ReaderHelper.GetDouble(dr ,"N1NSHAREPERCENT")
                    , 
                    CNOMINEESTATUS = string.IsNullOrWhiteSpace(ReaderHelper.GetString(dr, "N1CNOMINEENAME")) ? "S" : "M"
                    , NNOMINEEUIDSTATUS =  ReaderHelper.GetInt32(dr, "NUIDFLAG1")
                    ,
                     CMENTALLYDISABLED = ReaderHelper.GetString(dr, "CMENTALLYDISABLE")
                    ,
                    CNMGUARDIANFIRSTNAME=ReaderHelper.GetString(dr ,"NM1CNMGUARDIANFIRSTNAME")
                    , 
                    CNMGUARDIANMIDDLENAME=ReaderHelper.GetString(dr ,"NM1CNMGUARDIANMIDDLENAME")
                    , 
                    CNMGUARDIANLASTNAME=ReaderHelper.GetString(dr ,"NM1CNMGUARDIANLASTNAME")
                    , 
                    CNMGUARDIANADDRESS1=ReaderHelper.GetString(dr ,"NM1CNMGUARDIANADDRESS1")
                    , 
                    CNMGUARDIANADDRESS2=ReaderHelper.GetString(dr ,"NM1CNMGUARDIANADDRESS2")
                    , 
                    CNMGUARDIANADDRESS3=ReaderHelper.GetString(dr ,"NM1CNMGUARDIANADDRESS3")
                    , 
                    CNMGUARDIANCITY=ReaderHelper.GetString(dr ,"NM1CNMGUARDIANCITY")
                    , 
                    CNMGUARDIANSTATE=ReaderHelper.GetString(dr ,"NM1CNMGUARDIANSTATE")
                    , 
                    CNMGUARDIANCOUNTRY=ReaderHelper.GetString(dr ,"NM1CNMGUARDIANCOUNTRY")
                    , 
                    NNMGUARDIANISDCODE = ReaderHelper.GetInt32(dr, "nm1nisdcode")
                    ,
                    CNMGUARDIANPHONE = ReaderHelper.GetString(dr, "nm1cnmguardianphone")
                      ,
                      CNMGUARDIANPHONEFORMASK = ReaderHelper.GetString(dr, "nm1cnmguardianphone")
                      ,
                  CNMGUARDIANPAN = ReaderHelper.GetString(dr, "nm1cnmguardianpan")
                    ,
                  CNMGUARDIANPANFORMASK = ReaderHelper.GetString(dr, "nm1cnmguardianpan")
                    ,
                   CNMGUARDIANUID = ReaderHelper.GetString(dr, "nm1cnmguardianuid")
                    ,
                   NUIDFLAG = ReaderHelper.GetInt32(dr, "nm1nuidflag")
                    ,
                   CNMGUARDIANEMAIL = ReaderHelper.GetString(dr, "nm1cnmguardianemail")
                    ,
                    CNMGUARDIANEMAILFORMASK = ReaderHelper.GetString(dr, "nm1cnmguardianemail")
                    ,
                   CNMGUARDIANFAX = ReaderHelper.GetString(dr, "nm1cnmguardianfax")
                    , CNMGUARDIANPIN=ReaderHelper.GetString(dr ,"NM1CNMGUARDIANPIN")
                    , 
                    CNMGUARDIANSTATUS=string.IsNullOrWhiteSpace(ReaderHelper.GetString(dr,"NM1CNMGUARDIANFIRSTNAME")) ?"S":"M"
                    , 
                    NNOMINEEGUARDIANRELATIONSHIP=ReaderHelper.GetNullableInt32(dr ,"NM1NRELATIONCODE")
                    , 
                    CNOMINEEGUARDIANRESIDUALFLAG=ReaderHelper.GetString(dr ,"NM1CRESIDUALCODE")
                    , 
                    NNOMINEEGUARDIANSHARES=ReaderHelper.GetDouble(dr ,"NM1NSHAREPERCENT")
                    , 
                   
                    CREASONCODE=ReaderHelper.GetString(dr ,"N1CREASONCODE")
                    , 
                    CGRREASONCODE=ReaderHelper.GetString(dr ,"NM1CREASONCODE")
                    
                    
                };
                // The nominee phone keeps its last four characters. "0221234567" becomes
                // "******4567", while CNOMINEEPHONEFORMASK keeps all ten characters.
                string phone1 = clMaster.CNOMINEEPHONE;
                if (ISDISABLEMASK != "Y")
                {
                    if (phone1.Length > 4)
                    {
                        mph1 = "".PadLeft(phone1.Count() - 4, '*') + phone1.Substring(phone1.Length - 4);
                        clMaster.CNOMINEEPHONE = mph1;
                    }
                }
                else
                { clMaster.CNOMINEEPHONE = clMaster.CNOMINEEPHONE; }
                // The nominee tax ID keeps two leading and four trailing characters with stars
                // between. For ten characters, that is four stars in the middle.
                string pan1a = clMaster.CNOMINEEPAN;
                if (ISDISABLEMASK != "Y")
                {
                    if (pan1a.Length > 5)
                    {
                        pan1 = pan1a.Substring(0, 2);
                        pan1 = pan1 + "".PadLeft(pan1a.Count() - 6, '*') + pan1a.Substring(pan1a.Length - 4);

                        clMaster.CNOMINEEPAN = pan1;
                    }
                }
                else { clMaster.CNOMINEEPAN = clMaster.CNOMINEEPAN; }
                
                string emailida1 = clMaster.CNOMINEEEMAIL;
                if (ISDISABLEMASK != "Y")
                {
                    if (emailida1.Length > 4)
                    {
                        if (emailida1.Contains("@"))
                        {
                            if (emailida1.IndexOf('@') < 3)
                            {
                                // IndexOf('@') is below three here, so the whole local part, of
                                // zero to two characters, is replaced by stars.
                                emailid = "".PadLeft(emailida1.IndexOf('@'), '*') + emailida1.Substring(emailida1.IndexOf('@'));
                            }
                            else
                            {
                                emailid = emailida1.Substring(0, 2);
                                emailid = emailid + "".PadLeft(emailida1.IndexOf('@') - 2, '*') + emailida1.Substring(emailida1.IndexOf('@'));

                            }
                        }
                        else
                        {
                            // Only text with no '@' reaches this line. It keeps its first two
                            // characters and stars the rest, so the length is unchanged.
                            emailid = emailida1.Length > 2 ? emailida1.Substring(0, 2) + (new string('*', emailida1.Length - 2)) : new string('*', emailida1.Length);
                        }
                        clMaster.CNOMINEEEMAIL = emailid;
                    }
                }
                else { clMaster.CNOMINEEEMAIL = clMaster.CNOMINEEEMAIL; }
                // The nominee-guardian phone overwrites mph1. The nominee's masked phone is
                // already stored on the object, so reassigning the local leaves CNOMINEEPHONE as
                // it is.
                string phone1a1 = clMaster.CNMGUARDIANPHONE;
                if (ISDISABLEMASK != "Y")
                {
                    if (phone1a1.Length > 4)
                    {
                        mph1 = "".PadLeft(phone1a1.Count() - 4, '*') + phone1a1.Substring(phone1a1.Length - 4);
                        clMaster.CNMGUARDIANPHONE = mph1;
                    }
                }
                else { clMaster.CNMGUARDIANPHONE = clMaster.CNMGUARDIANPHONE; }
                // The nominee-guardian tax ID is masked into pan2 with the keep-two, keep-four
                // rule. CNMGUARDIANPANFORMASK still has the full value.
                string pan1a2 = clMaster.CNMGUARDIANPAN;
                if (ISDISABLEMASK != "Y")
                {
                    if (pan1a2.Length > 5)
                    {
                        pan2 = pan1a2.Substring(0, 2);
                        pan2 = pan2 + "".PadLeft(pan1a2.Count() - 6, '*') + pan1a2.Substring(pan1a2.Length - 4);

                        clMaster.CNMGUARDIANPAN = pan2;
                    }
                }
                else { clMaster.CNMGUARDIANPAN = clMaster.CNMGUARDIANPAN; }
                // The nominee-guardian e-mail follows the same rule. Its result goes to emailid1,
                // so the nominee's masked e-mail in emailid is not reused here.
                string emailida1b = clMaster.CNMGUARDIANEMAIL;
                if (ISDISABLEMASK != "Y")
                {
                    if (emailida1b.Length > 4)
                    {
                        if (emailida1b.Contains("@"))
                        {
                            if (emailida1b.IndexOf('@') < 3)
                            {
                                emailid1 = "".PadLeft(emailida1b.IndexOf('@'), '*') + emailida1b.Substring(emailida1b.IndexOf('@'));
                            }
                            else
                            {
                                emailid1 = emailida1b.Substring(0, 2);
                                emailid1 = emailid1 + "".PadLeft(emailida1b.IndexOf('@') - 2, '*') + emailida1b.Substring(emailida1b.IndexOf('@'));

                            }
                        }
                        else
                        {
                            emailid1 = emailida1b.Length > 2 ? emailida1b.Substring(0, 2) + (new string('*', emailida1b.Length - 2)) : new string('*', emailida1b.Length);
                        }
                        clMaster.CNMGUARDIANEMAIL = emailid1;
                    }
                }
                else { clMaster.CNMGUARDIANEMAIL = clMaster.CNMGUARDIANEMAIL; }
                // The object goes back with six display fields masked, unless masking was
                // disabled, and all FORMASK fields holding the values read from the record.
                return clMaster;
        }

        /// <summary>
        /// Builds the second-nominee object from N2-prefixed columns and that nominee's guardian
        /// from NM2-prefixed columns. Unlike the first-nominee builder, it reads no CGUARDIAN
        /// minor-guardian fields and no mentally-disabled flag, and its UID status comes from
        /// NUIDFLAG2. Masking covers the same six fields, in the same order and with the same
        /// rules.
        /// </summary>
        private static Model.Masters.Client.NomineeSC2 FillNomineeSC2(DbDataRecord dr,string ISDISABLEMASK )
        {
        // Here each masked value has its own local: mph1 and mph2 for the two phones, pan1 and
        // pan2 for the tax IDs, emailid and emailid1 for the e-mails.
        string mph1= null;
             string pan1 = null;
             string emailid = null;
                 string mph2 = null;
             string pan2 = null;
             string emailid1 = null;
            // CNOMINEESTATUS is "S" when N2CNOMINEENAME is null or blank, and "M" otherwise.
            // CNMGUARDIANSTATUS applies the same test to NM2CNMGUARDIANFIRSTNAME. DNOMINEEDOB is
            // read from N2DMINORDATEOFBIRTH, and NNOMINEESHARES and NNOMINEEGUARDIANSHARES are
            // read as doubles from the share-percent columns.
            Model.Masters.Client.NomineeSC2 clMaster = new Model.Masters.Client.NomineeSC2
                {
                    NREGNO=ReaderHelper.GetInt32(dr ,"N2NREGNO")
                    , 
                    CMINOR=ReaderHelper.GetString(dr ,"N2CMINOR")
                    , 
                    DNOMINEEDOB=ReaderHelper.GetNullableDateTime(dr ,"N2DMINORDATEOFBIRTH")
                    , 
                    CNOMINEENAME=ReaderHelper.GetString(dr ,"N2CNOMINEENAME")
                    , 
                    CNOMINEEMIDDLENAME=ReaderHelper.GetString(dr ,"N2CNOMINEEMIDDLENAME")
                    , 
                    CNOMINEELASTNAME=ReaderHelper.GetString(dr ,"N2CNOMINEELASTNAME")
                    , 
                    CNOMINEEADDRESS1=ReaderHelper.GetString(dr ,"N2CNOMINEEADDRESS1")
                    , 
                    CNOMINEEADDRESS2=ReaderHelper.GetString(dr ,"N2CNOMINEEADDRESS2")
                    , 
                    CNOMINEEADDRESS3=ReaderHelper.GetString(dr ,"N2CNOMINEEADDRESS3")
                    , 
                    CNOMINEECITY=ReaderHelper.GetString(dr ,"N2CNOMINEECITY")
                    , 
                    CNOMINEESTATE=ReaderHelper.GetString(dr ,"N2CNOMINEESTATE")
                    , 
                    CNOMINEECOUNTRY=ReaderHelper.GetString(dr ,"N2CNOMINEECOUNTRY")
                    , 
                    NNOMINEEISDCODE = ReaderHelper.GetInt32(dr, "n2nisdcode")
                    ,
                    CNOMINEEPIN=ReaderHelper.GetString(dr ,"N2CNOMINEEPIN")
                    , 
                    CNOMINEEPAN=ReaderHelper.GetString(dr ,"N2CNOMINEEPAN")
                    ,
                    CNOMINEEPANFORMASK = ReaderHelper.GetString(dr, "N2CNOMINEEPAN")
                    ,
                    CNOMINEEEMAIL=ReaderHelper.GetString(dr ,"N2CNOMINEEEMAIL")
                    ,
                    CNOMINEEEMAILFORMASK = ReaderHelper.GetString(dr, "N2CNOMINEEEMAIL")
                    ,
                    CNOMINEEFAX=ReaderHelper.GetString(dr ,"N2CNOMINEEFAX")
                    , 
                    CNOMINEEUID=ReaderHelper.GetString(dr ,"N2CNOMINEEUID")
                    , 
                    CNOMINEEPHONE=ReaderHelper.GetString(dr ,"N2CNOMINEEPHONE")
                    , 
                    CNOMINEEPHONEFORMASK=ReaderHelper.GetString(dr ,"N2CNOMINEEPHONE")
                    , 
                    NNOMINEERELATIONSHIP=ReaderHelper.GetNullableInt32(dr ,"N2NRELATIONCODE")
                    , 
                    CNOMINEERESIDUALFLAG=ReaderHelper.GetString(dr ,"N2CRESIDUALCODE")
                    , 
                    NNOMINEESHARES=ReaderHelper.GetDouble(dr ,"N2NSHAREPERCENT")
                    , 
                    CNMGUARDIANFIRSTNAME=ReaderHelper.GetString(dr ,"NM2CNMGUARDIANFIRSTNAME")
                    ,
                    CNMGUARDIANMIDDLENAME=ReaderHelper.GetString(dr ,"NM2CNMGUARDIANMIDDLENAME")
                    ,
                    CNMGUARDIANLASTNAME=ReaderHelper.GetString(dr ,"NM2CNMGUARDIANLASTNAME")
                    ,
                    CNMGUARDIANADDRESS1=ReaderHelper.GetString(dr ,"NM2CNMGUARDIANADDRESS1")
                    ,
                    CNMGUARDIANADDRESS2=ReaderHelper.GetString(dr ,"NM2CNMGUARDIANADDRESS2")
                    ,
                    CNMGUARDIANADDRESS3=ReaderHelper.GetString(dr ,"NM2CNMGUARDIANADDRESS3")
                    ,
                    CNMGUARDIANCITY=ReaderHelper.GetString(dr ,"NM2CNMGUARDIANCITY")
                    ,
                    CNMGUARDIANSTATE=ReaderHelper.GetString(dr ,"NM2CNMGUARDIANSTATE")
                    ,
                    CNMGUARDIANCOUNTRY=ReaderHelper.GetString(dr ,"NM2CNMGUARDIANCOUNTRY")
                    ,
                    NNMGUARDIANISDCODE = ReaderHelper.GetInt32(dr, "nm2nisdcode")
                    ,
                    CNMGUARDIANPHONE = ReaderHelper.GetString(dr, "nm2cnmguardianphone")
                    ,
                    CNMGUARDIANPHONEFORMASK = ReaderHelper.GetString(dr, "nm2cnmguardianphone")
                      ,
                  CNMGUARDIANPAN = ReaderHelper.GetString(dr, "nm2cnmguardianpan")
                    ,
                  CNMGUARDIANPANFORMASK = ReaderHelper.GetString(dr, "nm2cnmguardianpan")
                    ,
                   CNMGUARDIANUID = ReaderHelper.GetString(dr, "nm2cnmguardianuid")
                    ,
                   NUIDFLAG = ReaderHelper.GetInt32(dr, "nm2nuidflag")
                    ,
                   CNMGUARDIANEMAIL = ReaderHelper.GetString(dr, "nm2cnmguardianemail")
                    ,
                    CNMGUARDIANEMAILFORMASK = ReaderHelper.GetString(dr, "nm2cnmguardianemail")
                    ,
                   CNMGUARDIANFAX = ReaderHelper.GetString(dr, "nm2cnmguardianfax")
                    , CNMGUARDIANPIN=ReaderHelper.GetString(dr ,"NM2CNMGUARDIANPIN")
                    ,
                    NNOMINEEGUARDIANRELATIONSHIP=ReaderHelper.GetNullableInt32(dr ,"NM2NRELATIONCODE")
                    , 
                    CNOMINEEGUARDIANRESIDUALFLAG=ReaderHelper.GetString(dr ,"NM2CRESIDUALCODE")
                    , 
                    NNOMINEEGUARDIANSHARES=ReaderHelper.GetDouble(dr ,"NM2NSHAREPERCENT")
                    , 
                    CNOMINEESTATUS = string.IsNullOrWhiteSpace(ReaderHelper.GetString(dr, "N2CNOMINEENAME")) ? "S" : "M"
                    , 
                    CNMGUARDIANSTATUS=string.IsNullOrWhiteSpace(ReaderHelper.GetString(dr,"NM2CNMGUARDIANFIRSTNAME")) ?"S":"M"
                    ,DNOMINEESETUPDATE=ReaderHelper.GetNullableDateTime(dr,"N2DNOMINEESETUPDATE")
                    ,CREASONCODE=ReaderHelper.GetString(dr ,"N2CREASONCODE")
                    ,CGRREASONCODE=ReaderHelper.GetString(dr ,"NM2CREASONCODE")
                     ,
                   NNOMINEEUIDSTATUS = ReaderHelper.GetInt32(dr, "NUIDFLAG2")
                    
                };
                // The second-nominee phone keeps its last four characters and is left unmasked at
                // four characters or fewer.
                string phone1 = clMaster.CNOMINEEPHONE;
                if (ISDISABLEMASK != "Y")
                {
                    if (phone1.Length > 4)
                    {
                        mph1 = "".PadLeft(phone1.Count() - 4, '*') + phone1.Substring(phone1.Length - 4);
                        clMaster.CNOMINEEPHONE = mph1;
                    }
                }
                else { clMaster.CNOMINEEPHONE = clMaster.CNOMINEEPHONE; }
                // The second-nominee tax ID keeps the first two and last four characters. A
                // 10-character value gets four stars in the middle.
                string pan1a = clMaster.CNOMINEEPAN;
                if (ISDISABLEMASK != "Y")
                {
                    if (pan1a.Length > 5)
                    {
                        pan1 = pan1a.Substring(0, 2);
                        pan1 = pan1 + "".PadLeft(pan1a.Count() - 6, '*') + pan1a.Substring(pan1a.Length - 4);

                        clMaster.CNOMINEEPAN = pan1;
                    }
                }
                else { clMaster.CNOMINEEPAN = clMaster.CNOMINEEPAN; }
                string emailida1 = clMaster.CNOMINEEEMAIL;
                if (ISDISABLEMASK != "Y")
                {
                    if (emailida1.Length > 4)
                    {
                        if (emailida1.Contains("@"))
                        {
                            if (emailida1.IndexOf('@') < 3)
                            {
                                emailid = "".PadLeft(emailida1.IndexOf('@'), '*') + emailida1.Substring(emailida1.IndexOf('@'));
                            }
                            else
                            {
                                emailid = emailida1.Substring(0, 2);
                                emailid = emailid + "".PadLeft(emailida1.IndexOf('@') - 2, '*') + emailida1.Substring(emailida1.IndexOf('@'));

                            }
                        }
                        else
                        {
                            emailid = emailida1.Length > 2 ? emailida1.Substring(0, 2) + (new string('*', emailida1.Length - 2)) : new string('*', emailida1.Length);
                        }
                        clMaster.CNOMINEEEMAIL = emailid;
                    }
                }
                else { clMaster.CNOMINEEEMAIL = clMaster.CNOMINEEEMAIL; }
                // The second nominee-guardian phone uses its own local, mph2, with the same
                // keep-last-four rule.
                string phone1a1 = clMaster.CNMGUARDIANPHONE;
                 if (ISDISABLEMASK != "Y")
                {
                    if (phone1a1.Length > 4)
                    {
                        mph2 = "".PadLeft(phone1a1.Count() - 4, '*') + phone1a1.Substring(phone1a1.Length - 4);
                        clMaster.CNMGUARDIANPHONE = mph2;
                    }
                }
                else { clMaster.CNMGUARDIANPHONE = clMaster.CNMGUARDIANPHONE; }
                // The second nominee-guardian tax ID is masked into pan2. CNMGUARDIANPANFORMASK
                // keeps the unmasked text.
                string pan1a2 = clMaster.CNMGUARDIANPAN;
                 if (ISDISABLEMASK != "Y")
                {
                    if (pan1a2.Length > 5)
                    {
                        pan2 = pan1a2.Substring(0, 2);
                        pan2 = pan2 + "".PadLeft(pan1a2.Count() - 6, '*') + pan1a2.Substring(pan1a2.Length - 4);

                        clMaster.CNMGUARDIANPAN = pan2;
                    }
                }
                else { clMaster.CNMGUARDIANPAN = clMaster.CNMGUARDIANPAN; }
                // The second nominee-guardian e-mail uses the same three '@' cases. Its result is
                // stored only when the value is longer than four characters.
                string emailida1b = clMaster.CNMGUARDIANEMAIL;
                 if (ISDISABLEMASK != "Y")
                {
                    if (emailida1b.Length > 4)
                    {
                        if (emailida1b.Contains("@"))
                        {
                            if (emailida1b.IndexOf('@') < 3)
                            {
                                emailid1 = "".PadLeft(emailida1b.IndexOf('@'), '*') + emailida1b.Substring(emailida1b.IndexOf('@'));
                            }
                            else
                            {
                                emailid1 = emailida1b.Substring(0, 2);
                                emailid1 = emailid1 + "".PadLeft(emailida1b.IndexOf('@') - 2, '*') + emailida1b.Substring(emailida1b.IndexOf('@'));

                            }
                        }
                        else
                        {
                            emailid1 = emailida1b.Length > 2 ? emailida1b.Substring(0, 2) + (new string('*', emailida1b.Length - 2)) : new string('*', emailida1b.Length);
                        }
                        clMaster.CNMGUARDIANEMAIL = emailid1;
                    }
                }
                else { clMaster.CNMGUARDIANEMAIL = clMaster.CNMGUARDIANEMAIL; }
            // As with the other builders, the display fields may be masked while the FORMASK
            // fields keep the values read from the record.
            return clMaster;
        }

        
    }
}
