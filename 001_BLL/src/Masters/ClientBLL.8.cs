/*
 * Maps rows from an open DbDataReader onto client, back-office, nominee, nominee-guardian, minor,
 * signature and duplicate-contact record objects, and each helper returns null when the reader has
 * no rows. The single-record helpers build one object through ReaderHelper.Single with a
 * column-to-property lambda. The list helpers enumerate the reader as DbDataRecord items and
 * materialise them with ToList. Where an ISDISABLEMASK argument is taken, any value other than "Y"
 * overwrites phone, PAN and e-mail properties with starred copies after the object is built, while
 * the raw values stay in the matching FORMASK properties read from the same columns.
 * WriteMessageLog stands apart and appends one timestamped line to a per-code, per-day file under
 * the application's log\Err folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using CDSL;
using CDSL.Write2XMLUpdated;
using Model;
using Model.Masters;
using BLL;
using Model.Transaction;
using Model.Masters.Client;
using System.IO;
using Model.Masters.ClientMaster;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Data;
using Model.Masters.ClientModify;

namespace BLL.Masters
{
    public sealed partial class ClientBLL
    {
        private static string lcclientstatusforstar = " ";

        #region >> FILL CLIENTBASESC FOR MASKING

        /// <summary>
        /// Builds one ClientBaseSC from the current row and, unless masking is off, stars
        /// CEMAILFORSMS so only its last four characters show. The unmasked value survives in
        /// CEMAILADDRESSFORMASK, which is read from the same CEMAILFORSMS column and is not touched
        /// by the masking step.
        /// </summary>
        private static ClientBaseSC FillOtherRevertDetailsSC(DbDataReader vDbDataReader, string ISDISABLEMASK)
        {
            string StarEmailId = null;
            // An empty result gives null rather than an empty object, so callers have to check
            // before using the record.
            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            ClientBaseSC mClientBaseSC = null;
            // Several properties read differently named columns: CSUBSTATUS comes from
            // CBOSUBSTATUS, NCUSTOMERSUBSTATUSCODE from NBOSUBSTATUS and NISDCODEIIND from
            // nisdcode. A rename in the query has to be mirrored here.
            mClientBaseSC = ReaderHelper.Single(vDbDataReader,
               dr =>
                   new ClientBaseSC
                   {
                       DDATEOFBIRTH = ReaderHelper.GetNullableDateTime(dr, "DDATEOFBIRTH"),
                       CNATIONALITY = ReaderHelper.GetString(dr, "CNATIONALITY"),
                       NCUSTOMEROCCUPATION = ReaderHelper.GetInt32(dr, "NCUSTOMEROCCUPATION"),
                       CSEX = ReaderHelper.GetString(dr, "CSEX"),
                       CCUSTOMEREDUCATIONCODE = ReaderHelper.GetString(dr, "CCUSTOMEREDUCATIONCODE"),
                       NAICODE = ReaderHelper.GetInt32(dr, "NAICODE"),
                       CITPANNUMBER = ReaderHelper.GetString(dr, "CITPANNUMBER"),
                       CITCIRCLEWARDDISTRICT = ReaderHelper.GetString(dr, "CITCIRCLEWARDDISTRICT"),
                       CTAXDEDUCTIONSTATUS = ReaderHelper.GetString(dr, "CTAXDEDUCTIONSTATUS"),
                       CSUBSTATUS = ReaderHelper.GetString(dr, "CBOSUBSTATUS"),
                       CCUSTOMERSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERSTATUS"),
                       NCUSTOMERSUBSTATUSCODE = ReaderHelper.GetInt32(dr, "NBOSUBSTATUS"),
                       NCUSTOMERSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSTATUSCODE"),
                       NCUSTOMERPRODUCTNO = ReaderHelper.GetInt32(dr, "NCUSTOMERPRODUCTNO"),
                       CBSDAACCOUNT = ReaderHelper.GetString(dr, "CBSDAACCOUNT"),
                       DDATEOFINCORPORATION = ReaderHelper.GetNullableDateTime(dr, "DDATEOFINCORPORATION"),
                       CUID = ReaderHelper.GetString(dr, "CUID"),
                       CEMAILFORSMS = ReaderHelper.GetString(dr, "CEMAILFORSMS"),
                       CEMAILADDRESSFORMASK = ReaderHelper.GetString(dr, "CEMAILFORSMS"),
                       CCLIENTTELEPHONENO2 = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO2"),
                       NISDCODEIIND = ReaderHelper.GetInt16(dr, "nisdcode"),
                       CSMARTREGIND = ReaderHelper.GetString(dr, "CSMARTREGIND"),
                   });

            // The raw value is taken before masking so the starred string can be built from it.
            string MyEmailId = mClientBaseSC.CEMAILFORSMS;

            // The comparison is exact and case-sensitive: only "Y" turns masking off, so null,
            // empty, "N" and "y" all mask.
            if (ISDISABLEMASK != "Y")
            {
                // Keeps the total length and hides all but the tail. A 20-character value becomes
                // 16 stars followed by its last 4 characters; Count() here equals Length.
                StarEmailId = MyEmailId == null ? null : MyEmailId.Length < 4 ? "".PadLeft(MyEmailId.Length, '*') : "".PadLeft(MyEmailId.Count() - 4, '*') + MyEmailId.Substring(MyEmailId.Length - 4);
                mClientBaseSC.CEMAILFORSMS = StarEmailId;
            }
            else
            {
                mClientBaseSC.CEMAILFORSMS = mClientBaseSC.CEMAILFORSMS;
            }

            return mClientBaseSC;
        }

        #endregion

        #region >> FILL BACKOFFICESECONDSC FOR MASKING

        /// <summary>
        /// Builds one BackOfficeSecondSC from the current row, with each property read from the
        /// column of the same name. There is no mask flag and no masking step, and the method
        /// returns null when the reader has no rows.
        /// </summary>
        private static BackOfficeSecondSC FillOtherRevertDetails2SC(DbDataReader vDbDataReader)
        {             
            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            BackOfficeSecondSC mClientBaseSC = null;
            mClientBaseSC = ReaderHelper.Single(vDbDataReader,
               dr =>
                   new BackOfficeSecondSC
                   {
                       XUSERDEFINED1 =  ReaderHelper.GetString(dr, "XUSERDEFINED1"),
                       XUSERDEFINED2 =  ReaderHelper.GetString(dr, "XUSERDEFINED2"),
                       NUSERDEFINED3 =  ReaderHelper.GetInt32(dr, "NUSERDEFINED3"),
                       CCASMODE = ReaderHelper.GetString(dr, "CCASMODE"),
                       CCASFLAG =  ReaderHelper.GetString(dr, "CCASFLAG"),
                       CPREFEREDDP =  ReaderHelper.GetString(dr, "CPREFEREDDP"),
                       CRGESS =  ReaderHelper.GetString(dr, "CRGESS"),
                       CDOWNLOADEMAILIDTORTA = ReaderHelper.GetString(dr, "CDOWNLOADEMAILIDTORTA"),
                       CPLPROCESSINGSTANDINST = ReaderHelper.GetString(dr, "CPLPROCESSINGSTANDINST"),
                       CEMAILSTMT = ReaderHelper.GetString(dr, "CEMAILSTMT"),
                       NARTYPE =  ReaderHelper.GetInt32(dr, "NARTYPE")
                   }); 
            
            return mClientBaseSC;
        }

        #endregion

        #region >> FILL NOMINEERELATIVESC FOR MASKING

        /// <summary>
        /// Builds one NomineeSC from the nominee row and, unless ISDISABLEMASK is "Y", masks its
        /// phone, PAN and e-mail in place. Before masking, the unmasked values are also stored in
        /// CNMGUARDIANPHONEFORMASK, CNMGUARDIANPANFORMASK and CNMGUARDIANEMAILFORMASK. Here those
        /// properties hold the nominee's own values, although the guardian method fills the same
        /// properties. Returns null when there are no rows.
        /// </summary>
        private static NomineeSC FillNomineeRevertDetailsSC(DbDataReader vDbDataReader, string ISDISABLEMASK)
        {
            string StarHolderMobileNo = null;
            string StarHolderPanNo = null;
            string StarHolderEmailId = null;
            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            NomineeSC mStarNomineeSC = null;
            // NNOMINEERELATIONSHIP is read from nrelationcode through GetInt32, while the guardian
            // method reads the same column name through GetInt16.
            mStarNomineeSC = ReaderHelper.Single(vDbDataReader,
               dr =>
                   new NomineeSC
                   {
                       NREGNO = ReaderHelper.GetInt32(dr, "NREGNO"),
                       DNOMINEEDOB = ReaderHelper.GetNullableDateTime(dr, "NOMINEEDOB"),
                       CNOMINEENAME = ReaderHelper.GetString(dr, "CNOMINEENAME"),
                       CNOMINEEMIDDLENAME = ReaderHelper.GetString(dr, "CNOMINEEMIDDLENAME"),
                       CNOMINEELASTNAME = ReaderHelper.GetString(dr, "CNOMINEELASTNAME"),
                       CNOMINEEADDRESS1 = ReaderHelper.GetString(dr, "CNOMINEEADDRESS1"),
                       CNOMINEEADDRESS2 = ReaderHelper.GetString(dr, "CNOMINEEADDRESS2"),
                       CNOMINEEADDRESS3 = ReaderHelper.GetString(dr, "CNOMINEEADDRESS3"),
                       CNOMINEECITY = ReaderHelper.GetString(dr, "CNOMINEECITY"),
                       CNOMINEESTATE = ReaderHelper.GetString(dr, "CNOMINEESTATE"),
                       CNOMINEECOUNTRY = ReaderHelper.GetString(dr, "CNOMINEECOUNTRY"),
                       CNOMINEEPIN = ReaderHelper.GetString(dr, "CNOMINEEPIN"),
                       CNOMINEEPAN = ReaderHelper.GetString(dr, "CNOMINEEPAN"),
                       CNMGUARDIANPANFORMASK = ReaderHelper.GetString(dr, "CNOMINEEPAN"),
                       NNOMINEEISDCODE = ReaderHelper.GetInt32(dr, "NISDCODE"),
                       CNOMINEEFAX = ReaderHelper.GetString(dr, "CNOMINEEFAX"),
                       CNOMINEEPHONE = ReaderHelper.GetString(dr, "CNOMINEEPHONE"),
                       CNMGUARDIANPHONEFORMASK = ReaderHelper.GetString(dr, "CNOMINEEPHONE"),
                       CNOMINEEUID = ReaderHelper.GetString(dr, "CNOMINEEUID"),
                       NNOMINEEUIDSTATUS = ReaderHelper.GetInt32(dr, "NUIDFLAG"),
                       CNOMINEEEMAIL = ReaderHelper.GetString(dr, "cnomineeemail"),
                       CNMGUARDIANEMAILFORMASK = ReaderHelper.GetString(dr, "cnomineeemail"),
                       NNOMINEERELATIONSHIP = (int?)ReaderHelper.GetInt32(dr, "nrelationcode"),
                       NNOMINEESHARES = ReaderHelper.GetDouble(dr, "nsharepercent"),
                       CNOMINEERESIDUALFLAG = ReaderHelper.GetString(dr, "cresidualcode"),
                       CNOMINEESTATUS = ReaderHelper.GetString(dr, "cstatus"),
                   });

            // The three raw values are copied out first, and each masking block below writes only
            // its own property.
            string lcNomineePhone = mStarNomineeSC.CNOMINEEPHONE;
            string lcNomineePan = mStarNomineeSC.CNOMINEEPAN;
            string lcNomineeEmailId = mStarNomineeSC.CNOMINEEEMAIL;

            if (ISDISABLEMASK != "Y")
            {
                // Uses the same last-four rule as the client e-mail: a 10-digit phone becomes 6
                // stars plus its last 4 digits.
                StarHolderMobileNo = lcNomineePhone == null ? null : lcNomineePhone.Length < 4 ? "".PadLeft(lcNomineePhone.Length, '*') : "".PadLeft(lcNomineePhone.Count() - 4, '*') + lcNomineePhone.Substring(lcNomineePhone.Length - 4);
                mStarNomineeSC.CNOMINEEPHONE = StarHolderMobileNo;
            }
            else
            {
                mStarNomineeSC.CNOMINEEPHONE = mStarNomineeSC.CNOMINEEPHONE;
            }

            if (ISDISABLEMASK != "Y")
            {
                // Shows the first 2 and last 4 characters with stars between them, keeping the
                // length. A 10-character PAN yields 2 characters, then 4 stars, then 4 characters.
                StarHolderPanNo = lcNomineePan == null ? null : lcNomineePan.Length < 6 ? "".PadLeft(lcNomineePan.Length, '*') : lcNomineePan.Substring(0, 2) + "".PadLeft(lcNomineePan.Count() - 6, '*') + lcNomineePan.Substring(lcNomineePan.Length - 4);
                mStarNomineeSC.CNOMINEEPAN = StarHolderPanNo;
            }
            else
            {
                mStarNomineeSC.CNOMINEEPAN = mStarNomineeSC.CNOMINEEPAN;
            }

            if (ISDISABLEMASK != "Y" && lcNomineeEmailId != null)
            {
                // An address containing '@' keeps its domain visible, while a value without one is
                // cut to its first two characters plus padding.
                if (lcNomineeEmailId.Contains("@"))
                {
                    // Stars the local part after its first two characters. With '@' at index 7,
                    // the result is 2 characters, 5 stars, then '@' and the unchanged domain, so
                    // the length is preserved.
                    StarHolderEmailId = lcNomineeEmailId.Substring(0, Math.Min(lcNomineeEmailId.IndexOf('@'), 2)) + "".PadLeft(Math.Max(lcNomineeEmailId.IndexOf('@') - 2, 0), '*') + lcNomineeEmailId.Substring(lcNomineeEmailId.IndexOf('@'));
                }
                else
                {
                    // This branch keeps the first 2 characters and stars the rest, so the length
                    // is preserved. A 6-character value becomes its first 2 characters and 4
                    // stars. Values of length 2 or less become stars only.
                    StarHolderEmailId = lcNomineeEmailId.Length > 2 ? lcNomineeEmailId.Substring(0, 2) + "".PadRight(lcNomineeEmailId.Length - 2, '*') : "".PadRight(lcNomineeEmailId.Length, '*');
                }
                mStarNomineeSC.CNOMINEEEMAIL = StarHolderEmailId;
            }
            else
            {
                mStarNomineeSC.CNOMINEEEMAIL = mStarNomineeSC.CNOMINEEEMAIL;
            }


            return mStarNomineeSC;
        }

        #endregion

        #region >> FILL NOMINEEGUARDIANSC FOR MASKING

        /// <summary>
        /// Builds one NomineeSC for the nominee's guardian from the guardian row. Unless
        /// ISDISABLEMASK is "Y", it masks the guardian phone, PAN and e-mail with the same rules as
        /// FillNomineeRevertDetailsSC. The raw values go into the same FORMASK properties, read
        /// from the guardian columns. Returns null when there are no rows.
        /// </summary>
        private static NomineeSC FillNomineeGuardianRevertDetailsSC(DbDataReader vDbDataReader, string ISDISABLEMASK)
        {
            string StarHolderMobileNo = null;
            string StarHolderPanNo = null;
            string StarHolderEmailId = null;
            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            NomineeSC mStarNomineeSC = null;
            // Relationship, share, status and residual flag come from nrelationcode,
            // nsharepercent, cstatus and cresidualcode, the same column names the nominee row
            // uses, but they fill the guardian-specific properties. Here nrelationcode is read
            // through GetInt16.
            mStarNomineeSC = ReaderHelper.Single(vDbDataReader,
               dr =>
                   new NomineeSC
                   {
                       CNMGUARDIANFIRSTNAME =  ReaderHelper.GetString(dr, "CNMGUARDIANFIRSTNAME"),
                       CNMGUARDIANMIDDLENAME =  ReaderHelper.GetString(dr, "CNMGUARDIANMIDDLENAME"),
                       CNMGUARDIANLASTNAME =  ReaderHelper.GetString(dr, "CNMGUARDIANLASTNAME"),
                       CNMGUARDIANADDRESS1 =  ReaderHelper.GetString(dr, "CNMGUARDIANADDRESS1"),
                       CNMGUARDIANADDRESS2 =  ReaderHelper.GetString(dr, "CNMGUARDIANADDRESS2"),
                       CNMGUARDIANADDRESS3 =  ReaderHelper.GetString(dr, "CNMGUARDIANADDRESS3"),
                       CNMGUARDIANCITY =  ReaderHelper.GetString(dr, "CNMGUARDIANCITY"),
                       CNMGUARDIANSTATE =  ReaderHelper.GetString(dr, "CNMGUARDIANSTATE"),
                       CNMGUARDIANCOUNTRY =  ReaderHelper.GetString(dr, "CNMGUARDIANCOUNTRY"),
                       CNMGUARDIANPIN =  ReaderHelper.GetString(dr, "CNMGUARDIANPIN"),
                       CNMGUARDIANPHONE =  ReaderHelper.GetString(dr, "CNMGUARDIANPHONE"),
                       CNMGUARDIANPHONEFORMASK =  ReaderHelper.GetString(dr, "CNMGUARDIANPHONE"),
                       CNMGUARDIANEMAIL =  ReaderHelper.GetString(dr, "CNMGUARDIANEMAIL"),
                       CNMGUARDIANEMAILFORMASK =  ReaderHelper.GetString(dr, "CNMGUARDIANEMAIL"),
                       CNMGUARDIANFAX =  ReaderHelper.GetString(dr, "CNMGUARDIANFAX"),
                       CNMGUARDIANPAN =  ReaderHelper.GetString(dr, "CNMGUARDIANPAN"),
                       CNMGUARDIANPANFORMASK =  ReaderHelper.GetString(dr, "CNMGUARDIANPAN"),
                       CNMGUARDIANUID =  ReaderHelper.GetString(dr, "CNMGUARDIANUID"),
                       NNMGUARDIANISDCODE =  ReaderHelper.GetInt32(dr, "NISDCODE"),
                       NNOMINEEUIDSTATUS =  ReaderHelper.GetInt32(dr, "NUIDFLAG"),
                       NNOMINEEGUARDIANRELATIONSHIP =  (int?)ReaderHelper.GetInt16(dr, "nrelationcode"),
                       NNOMINEEGUARDIANSHARES =  ReaderHelper.GetDouble(dr, "nsharepercent"),
                       CNMGUARDIANSTATUS = ReaderHelper.GetString(dr, "cstatus"),
                       CNOMINEEGUARDIANRESIDUALFLAG = ReaderHelper.GetString(dr, "cresidualcode"),
                   });

            // Despite the lcNominee names, these locals hold the guardian's phone, PAN and e-mail.
            string lcNomineePhone = mStarNomineeSC.CNMGUARDIANPHONE;
            string lcNomineePan = mStarNomineeSC.CNMGUARDIANPAN;
            string lcNomineeEmailId = mStarNomineeSC.CNMGUARDIANEMAIL;

            if (ISDISABLEMASK != "Y")
            {
                // Only the last four digits stay visible: an 11-character phone gives 7 stars and
                // 4 digits.
                StarHolderMobileNo = lcNomineePhone == null ? null : lcNomineePhone.Length < 4 ? "".PadLeft(lcNomineePhone.Length, '*') : "".PadLeft(lcNomineePhone.Count() - 4, '*') + lcNomineePhone.Substring(lcNomineePhone.Length - 4);
                mStarNomineeSC.CNMGUARDIANPHONE = StarHolderMobileNo;
            }
            else
            {
                mStarNomineeSC.CNMGUARDIANPHONE = mStarNomineeSC.CNMGUARDIANPHONE;
            }

            if (ISDISABLEMASK != "Y")
            {
                // The first two and last four PAN characters stay visible, as for the nominee.
                StarHolderPanNo = lcNomineePan == null ? null : lcNomineePan.Length < 6 ? "".PadLeft(lcNomineePan.Length, '*') : lcNomineePan.Substring(0, 2) + "".PadLeft(lcNomineePan.Count() - 6, '*') + lcNomineePan.Substring(lcNomineePan.Length - 4);
                mStarNomineeSC.CNMGUARDIANPAN = StarHolderPanNo;
            }
            else
            {
                mStarNomineeSC.CNMGUARDIANPAN = mStarNomineeSC.CNMGUARDIANPAN;
            }

            if (ISDISABLEMASK != "Y" && lcNomineeEmailId != null)
            {
                // Keeps the domain when an '@' is present; otherwise only the first two characters
                // survive.
                if (lcNomineeEmailId.Contains("@"))
                {
                    StarHolderEmailId = lcNomineeEmailId.Substring(0, Math.Min(lcNomineeEmailId.IndexOf('@'), 2)) + "".PadLeft(Math.Max(lcNomineeEmailId.IndexOf('@') - 2, 0), '*') + lcNomineeEmailId.Substring(lcNomineeEmailId.IndexOf('@'));
                }
                else
                {
                    // As in the nominee method, stars follow the first two characters and the
                    // length is preserved.
                    StarHolderEmailId = lcNomineeEmailId.Length > 2 ? lcNomineeEmailId.Substring(0, 2) + "".PadRight(lcNomineeEmailId.Length - 2, '*') : "".PadRight(lcNomineeEmailId.Length, '*');
                }
                mStarNomineeSC.CNMGUARDIANEMAIL = StarHolderEmailId;
            }
            else
            {
                mStarNomineeSC.CNMGUARDIANEMAIL = mStarNomineeSC.CNMGUARDIANEMAIL;
            }

            return mStarNomineeSC;
        }

        #endregion

        #region >> FILL MINOR DETAILSC FOR MASKING

        /// <summary>
        /// Builds one MinorSC from the minor's row and, unless ISDISABLEMASK is "Y", masks the
        /// guardian telephone and the minor's PAN. The guardian e-mail is read but left unmasked.
        /// Raw values are kept in CGUARDIANTELEPHONENOFORMASk and CMINORPANFORMASk. Returns null
        /// when there are no rows.
        /// </summary>
        private static MinorSC FillMinorRevertDetailsSC(DbDataReader vDbDataReader, string ISDISABLEMASK)
        {
            string StarHolderMobileNo = null;
            string StarHolderPanNo = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            MinorSC mStarMinorSC = null;
            mStarMinorSC = ReaderHelper.Single(vDbDataReader,
               dr =>
                   new MinorSC
                   {
                       CGUARDIANNAME = ReaderHelper.GetString(dr, "CGUARDIANNAME"),
                       CGUARDIANRELATIONSHIP = ReaderHelper.GetString(dr, "CGUARDIANRELATIONSHIP"),
                       CGUARDIANADDRESS1 = ReaderHelper.GetString(dr, "CGUARDIANADDRESS1"),
                       CGUARDIANADDRESS2 = ReaderHelper.GetString(dr, "CGUARDIANADDRESS2"),
                       CGUARDIANADDRESS3 = ReaderHelper.GetString(dr, "CGUARDIANADDRESS3"),
                       CGUARDIANCITY = ReaderHelper.GetString(dr, "CGUARDIANCITY"),
                       CGUARDIANSTATE = ReaderHelper.GetString(dr, "CGUARDIANSTATE"),
                       CGUARDIANCOUNTRY = ReaderHelper.GetString(dr, "CGUARDIANCOUNTRY"),
                       CGUARDIANPINCODE = ReaderHelper.GetString(dr, "CGUARDIANPINCODE"),
                       CGUARDIANTELEPHONENO = ReaderHelper.GetString(dr, "CGUARDIANTELEPHONENO"),
                       CGUARDIANTELEPHONENOFORMASk = ReaderHelper.GetString(dr, "CGUARDIANTELEPHONENO"),
                       CGUARDIANFAXNO = ReaderHelper.GetString(dr, "CGUARDIANFAXNO"),
                       CGUARDIANEMAIL = ReaderHelper.GetString(dr, "CGUARDIANEMAIL"),
                       NGUARDIANISDCODE = (int?)ReaderHelper.GetInt32(dr, "NISDCODE"),
                       CMINORPAN = ReaderHelper.GetString(dr, "CMINORPAN"),
                       CMINORPANFORMASk = ReaderHelper.GetString(dr, "CMINORPAN"),
                       CMINORUID = ReaderHelper.GetString(dr, "CMINORUID"),
                       NMINORUIDFLAG = ReaderHelper.GetInt32(dr, "NMINORUIDFLAG"),
                   });

            // Despite the lcNominee names, these hold the guardian's telephone and the minor's
            // PAN.
            string lcNomineePhone = mStarMinorSC.CGUARDIANTELEPHONENO;
            string lcNomineePan = mStarMinorSC.CMINORPAN;

            if (ISDISABLEMASK != "Y")
            {
                // A 10-digit number becomes 6 stars followed by its last 4 digits.
                StarHolderMobileNo = lcNomineePhone == null ? null : lcNomineePhone.Length < 4 ? "".PadLeft(lcNomineePhone.Length, '*') : "".PadLeft(lcNomineePhone.Count() - 4, '*') + lcNomineePhone.Substring(lcNomineePhone.Length - 4);
                mStarMinorSC.CGUARDIANTELEPHONENO = StarHolderMobileNo;
            }
            else
            {
                mStarMinorSC.CGUARDIANTELEPHONENO = mStarMinorSC.CGUARDIANTELEPHONENO;
            }

            if (ISDISABLEMASK != "Y")
            {
                // With a 10-character PAN the result is the first 2 characters, 4 stars and the
                // last 4 characters, so the length is unchanged.
                StarHolderPanNo = lcNomineePan == null ? null : lcNomineePan.Length < 6 ? "".PadLeft(lcNomineePan.Length, '*') : lcNomineePan.Substring(0, 2) + "".PadLeft(lcNomineePan.Count() - 6, '*') + lcNomineePan.Substring(lcNomineePan.Length - 4);
                mStarMinorSC.CMINORPAN = StarHolderPanNo;
            }
            else
            {
                mStarMinorSC.CMINORPAN = mStarMinorSC.CMINORPAN;
            }
            return mStarMinorSC;
        }

        #endregion

        #region >> FILL EMAIL REVERTDETAILSC FOR MASKING

        /// <summary>
        /// Builds one BackOfficeFirstSC with the client's e-mail and phone numbers exactly as
        /// stored, since this method takes no mask flag. CEMAILADDRESS is filled from the
        /// CEMAILFORSMS column and CCLIENTMOBILE from CMOBILENUMBER1. Returns null when there are
        /// no rows.
        /// </summary>
        private static BackOfficeFirstSC FillEmailRevertDetailsSC(DbDataReader vDbDataReader)
        {            
            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            BackOfficeFirstSC mClientBaseSC = null;
            mClientBaseSC = ReaderHelper.Single(vDbDataReader,
               dr =>
                   new BackOfficeFirstSC
                   {
                        CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILFORSMS"),
                        CCLIENTMOBILE = ReaderHelper.GetString(dr, "CMOBILENUMBER1"),
                        CCLIENTTELEPHONENO2 = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO2"),
                        CADDITIONALPHONE = ReaderHelper.GetString(dr, "CADDITIONALPHONE")
                   });

            return mClientBaseSC;
        }

        #endregion

        #region FillDuplicationMobileAndEmailIDSC

        /// <summary>
        /// Turns every row of a report-style result into a DuplicationMobileAndEmailIDSC. Column
        /// names such as "Client BO ID" and "A/c Op Date" contain spaces and a slash, so they have
        /// to match the query's aliases character for character. Unlike the other helpers this is
        /// an instance method. Returns null, not an empty list, when there are no rows.
        /// </summary>
        private List<DuplicationMobileAndEmailIDSC> FillDuplicationMobileAndEmailIDSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            // Enumerating a DbDataReader yields its rows as DbDataRecord objects. ToList reads
            // them all at once while the reader is still open on this result set, because the
            // reader is forward-only and can be walked just once.
            List<DuplicationMobileAndEmailIDSC> lstDuplicateEmailIDSC = vDbDataReader.Cast<DbDataRecord>().Select
            (dr =>
                 new DuplicationMobileAndEmailIDSC
                 {
                     CCLIENBOID = ReaderHelper.GetString(dr, "Client BO ID"),
                     CCLIENTNAME = ReaderHelper.GetString(dr, "Client Name"),
                     CBRANCH = ReaderHelper.GetString(dr, "Branch"),
                     CFAMILY = ReaderHelper.GetString(dr, "Family"),
                     CACCOUNTOPDATE = ReaderHelper.GetDateTime(dr, "A/c Op Date"),
                     CTYPE = ReaderHelper.GetString(dr, "TYPE"),
                 }).ToList();

            return lstDuplicateEmailIDSC;
        }

        #endregion

        #region FillBOSignatureSC

        /// <summary>
        /// Public helper that maps every signature row to a BOSignatureSC and returns null for an
        /// empty result. Each item starts with CROWSTATE set to "U" and with COLDSTATUSFLAG holding
        /// the same status as CSTATUSFLAG, so the status as loaded is kept separately if
        /// CSTATUSFLAG is changed later.
        /// </summary>
        public static List<BOSignatureSC> FillBOSignatureSC(DbDataReader vDbDataReader)
        {
            List<BOSignatureSC> lstBOSignatureSC = null;
            string[] lcColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
     
            lstBOSignatureSC = vDbDataReader.Cast<DbDataRecord>().Select
            (dr =>
                 new BOSignatureSC
                 {
                     NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                     NSIGNATURENUMBER = ReaderHelper.GetInt32(dr, "NSIGNATURENUMBER"),
                     CFILENAME =   ReaderHelper.GetString(dr, "CFILENAME"),
                     CSTATUSFLAG =   ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                     COLDSTATUSFLAG =   ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                     CCLIENTBOID =   ReaderHelper.GetString(dr, "CCLIENTBOID"),
                     CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                     CPSIGN = ReaderHelper.GetString(dr, "CPSIGN"),
                     CROWSTATE = "U",
                 }).ToList();

            return lstBOSignatureSC;
        }

        #endregion
        #region FillInstaBOIDList

        /// <summary>
        /// Collects the cclientboid value of every row into a list of strings in reader order.
        /// Duplicates are kept, and an empty result gives null.
        /// </summary>
        static private List<string> FillInstaBOIDList(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            List<string> lList = null;
            lList = vDbDataReader.Cast<DbDataRecord>().Select
                (dr =>
                     ReaderHelper.GetString(dr, "cclientboid")
                     ).ToList();
            return lList;
        }

        #endregion

        #region LogAuditInformation

        /// <summary>
        /// Appends one line to the daily message log for lcFileCode. The line is lcExchange
        /// followed directly by "Date : ", the day as dd/MM/yyyy, " Time : ", the time as hh:mm:ss,
        /// then " Message : " and the message. lcExchange therefore needs its own trailing
        /// separator if one is wanted.
        /// </summary>
        private void WriteMessageLog(string lcExchange, string lcFileCode, string lcMessage)
        {
            string lcMessageUpdated;
            string lcFileName;
            
            // hh is the 12-hour clock with no AM/PM marker, so 3 p.m. is written as 03. Date and
            // time pass through ToString and Convert.ToDateTime under the current culture before
            // they are formatted.
            lcMessageUpdated = (lcExchange + "Date : " + System.Convert.ToDateTime(DateTime.Today.ToString()).ToString("dd/MM/yyyy") + " Time : " + System.Convert.ToDateTime(DateTime.Now.ToString()).ToString("hh:mm:ss") + " Message : " + lcMessage);

            // Gives one file per code per day: the name is MessageLog, then lcFileCode, then the
            // date as ddMMyyyy with no separator, so a code ending in digits runs straight into
            // the date. The log\Err folder under the application base directory has to exist
            // already, because File.Open creates the file but not missing folders.
            lcFileName = (AppDomain.CurrentDomain.BaseDirectory + "\\log\\Err\\MessageLog" + lcFileCode + System.Convert.ToDateTime(DateTime.Today.ToString()).ToString("ddMMyyyy") + ".log");
            // FileMode.Append opens an existing file at its end or creates a new one, and it is
            // allowed only with FileAccess.Write. FileShare.ReadWrite lets other handles read and
            // write the file while this one is open.
            FileStream lcFileStream = File.Open(lcFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            
            // Disposing the writer also closes the underlying FileStream, so the stream needs no
            // using block of its own, and Dispose repeats the explicit Close harmlessly.
            using (StreamWriter lcStreamWriter = new StreamWriter(lcFileStream))
            {
                lcStreamWriter.WriteLine(lcMessageUpdated);
                lcStreamWriter.Close();
            }
        }
        #endregion
    }
}
