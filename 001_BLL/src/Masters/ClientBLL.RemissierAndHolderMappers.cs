/*
 * Maps the rows of open database readers into lists of client-master transfer objects, one static
 * mapper per row type, all inside the partial ClientBLL class. Each mapper checks HasRows first
 * and returns null rather than an empty list, so callers must test for null. Otherwise it
 * enumerates the reader as DbDataRecord items and projects each row through ReaderHelper
 * accessors, then materialises everything with ToList. Mappers that handle optional columns read
 * the column names once and pass them to the TryGet accessors. The last mapper builds a single
 * client record and can mask its telephone number before returning it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.Client;
using DAL.Masters;
using System.Data;
using System.Web;

namespace BLL.Masters
{
    /// <summary>
    /// Client Business Logic
    /// </summary>
    public sealed partial class ClientBLL
    {
        #region Fill
        /// <summary>
        /// Builds the remissier sharing list from the reader; both sharing figures go through
        /// GetNullableInt32, so a null column stays null instead of being forced to a number.
        /// </summary>
        private static List<RemissierSC> FillRemissierSC(DbDataReader vDbDataReader)
        {
            List<RemissierSC> mRemissierSCList = null;

            // Returning null here instead of an empty list is the contract every mapper in this
            // class follows; a caller that iterates the result without a null check would fail on
            // an empty result set.
            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            // Enumerating a DbDataReader yields DbDataRecord objects in forward-only order, and
            // ToList forces the whole projection now, so the reader is consumed exactly once here
            // and cannot be read again afterwards.
            mRemissierSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new RemissierSC
            {
                CREMISSIERCODE = ReaderHelper.GetString(dr,"CREMISSIERCODE"),
                CRP = ReaderHelper.GetString(dr,"CRP"),
                NSHARINGPERCENT = ReaderHelper.GetNullableInt32(dr,"NSHARINGPERCENT"),
                NSHARINGONNET = ReaderHelper.GetNullableInt32(dr,"NSHARINGONNET"),
                CINDIVIDUALBREAKUP = ReaderHelper.GetString(dr, "CINDIVIDUALBREAKUP"),
                CREMISSIERNAME = ReaderHelper.GetString(dr, "CREMISSIERNAME"),
            }).ToList<RemissierSC>();


            return mRemissierSCList;
        }

        /// <summary>
        /// Maps the SMS output rows; NSMSOUTPUTTYPE uses the non-nullable Int32 accessor, unlike
        /// the nullable reads in the remissier mapper.
        /// </summary>
        private static List<SMSOutputSC> FillSMSOutputSC(DbDataReader vDbDataReader)
        {
            List<SMSOutputSC> mSMSOutputSCList = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            mSMSOutputSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SMSOutputSC
            {
                NSMSOUTPUTTYPE = ReaderHelper.GetInt32(dr, "NSMSOUTPUTTYPE"),
                CSMSOUTPUTDESC = ReaderHelper.GetString(dr, "CSMSOUTPUTDESC"),
                CSMSTOBESEND = ReaderHelper.GetString(dr, "CSMSTOBESEND")
                
            }).ToList<SMSOutputSC>();


            return mSMSOutputSCList;
        }

        /// <summary>
        /// Public mapper for authorised signatory rows; one shape covers both plain signatory
        /// results and POA results, because the POA fields are read through TryGet accessors that
        /// are given the result set's column list.
        /// </summary>
        public static List<BOAutorisedSignatorySC> FillBOAutorisedSignatorySC(DbDataReader vDbDataReader)
        {
            List<BOAutorisedSignatorySC> mBOAutorisedSignatorySCList = null;
            String[] mColumns;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            // The column names are captured once before projecting, so every row reuses the same
            // array instead of reading the schema again for each record.
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            // CASSTATUSNEW and CASSTATUSOLD are both filled from the same CASTYPE column, so each
            // object starts with equal old and new status. CGridStateStatus is fixed to "N" for
            // every loaded row.
            mBOAutorisedSignatorySCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BOAutorisedSignatorySC
            {
                //Common for all
                CASNAME = ReaderHelper.GetString(dr, "CASNAME"),
                NASNUMBER = ReaderHelper.GetInt32(dr, "NASNUMBER"),
                CASSTATUSNEW = ReaderHelper.GetString(dr, "CASTYPE"),
                CASSTATUSOLD =  ReaderHelper.GetString(dr, "CASTYPE"),
                //for POA details
                CMASTERPOAID = ReaderHelper.TryGetString(dr, "CMASTERPOAID",mColumns),
                POAImageByte = ReaderHelper.TryGetBytes(dr,"PSCANNEDIMAGE",mColumns),
                NORDER = ReaderHelper.TryGetInt32(dr, "NORDER", mColumns),
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                CTYPE = ReaderHelper.TryGetString(dr,"CTYPE",mColumns),
                CGridStateStatus="N"
                
            }).ToList<BOAutorisedSignatorySC>();


            return mBOAutorisedSignatorySCList;
        }

        /// <summary>
        /// Maps bank master rows into name, MICR code, branch and numeric bank id.
        /// </summary>
        private static List<BankMasterSC> FillBankMasterSC(DbDataReader vDbDataReader)
        {
            List<BankMasterSC> mBankMasterSCList = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            mBankMasterSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BankMasterSC
            {
                CDPBANKNAME = ReaderHelper.GetString(dr, "CDPBANKNAME"),
                CDPBANKMICRCODE = ReaderHelper.GetString(dr, "CDPBANKMICRCODE"),
                CDPBRANCH = ReaderHelper.GetString(dr, "CDPBRANCH"),
                NDPBANKID = ReaderHelper.GetInt32(dr, "NDPBANKID")
            }).ToList<BankMasterSC>();


            return mBankMasterSCList;
        }

        /// <summary>
        /// Maps master POA rows; NFIRMNUMBER is the only field read through a TryGet accessor, so a
        /// result set without that column can still be mapped while the other three columns are
        /// read unconditionally.
        /// </summary>
        private static List<MasterPOASC> FillMasterPOAID(DbDataReader vDbDataReader)
        {
            List<MasterPOASC> mMasterPOASCList = null;

            string[] mColumns;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            // Read after the HasRows check, so the schema is only inspected when there is at least
            // one row to map.
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            mMasterPOASCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MasterPOASC
            {
                CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                CMASTERPOATYPE = ReaderHelper.GetString(dr, "CMASTERPOATYPE"),
            }).ToList<MasterPOASC>();


            return mMasterPOASCList;
        }
        /// <summary>
        /// Maps fee master rows; CSORTCODE is filled from a column named SORTCODE, not CSORTCODE,
        /// so the query must expose it under that name.
        /// </summary>
        private static List<FeesMasterSC> FillMasterFeesCode(DbDataReader vDbDataReader)
        {
            List<FeesMasterSC> mFeesMasterSCList = null;


            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            string[] mColumns;

            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            mFeesMasterSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FeesMasterSC
            {
                CFEESMAINCODE = ReaderHelper.GetString(dr, "CFEESMAINCODE"),
                CFEESDESCRIPTION = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CSORTCODE = ReaderHelper.GetString(dr, "SORTCODE")
            }).ToList<FeesMasterSC>();


            return mFeesMasterSCList;
        }

        /// <summary>
        /// Maps remissier code rows; NDPID is read as Int64 while NFIRMNUMBER is Int32, so the
        /// column types in the query need to fit those widths.
        /// </summary>
        private static List<RemissierCodeSC> FillRemissierCode(DbDataReader vDbDataReader)
        {
            List<RemissierCodeSC> mRemissierCodeSCList = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            mRemissierCodeSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new RemissierCodeSC
            {
                CREMISSIERNAME = ReaderHelper.GetString(dr, "CREMISSIERNAME"),
                CREMISSIERCODE = ReaderHelper.GetString(dr, "CREMISSIERCODE"),
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NDPID = ReaderHelper.GetInt64(dr, "NDPID")
            }).ToList<RemissierCodeSC>();


            return mRemissierCodeSCList;
        }

        /// <summary>
        /// Maps remissier fee scheme rows; the description property CREMIFESSDESCRIPTION is fed
        /// from the column cremifeesdescription, whose spelling differs from the property name.
        /// </summary>
        private static List<RemiFeesSchemeSC> FillRemiFeesSchemeSC(DbDataReader vDbDataReader)
        {
            List<RemiFeesSchemeSC> mRemiFeesSchemeSCList = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            mRemiFeesSchemeSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new RemiFeesSchemeSC
            {
                CREMIFESSDESCRIPTION = ReaderHelper.GetString(dr, "cremifeesdescription"),
                CREMIFEESCODE = ReaderHelper.GetString(dr, "CREMIFEESCODE"),
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NDPID = ReaderHelper.GetInt64(dr, "NDPID")
            }).ToList<RemiFeesSchemeSC>();


            return mRemiFeesSchemeSCList;
        }

        /// <summary>
        /// Maps report email schedule rows, including a day number and a start date read with the
        /// non-nullable DateTime accessor.
        /// </summary>
        private static List<SendEmailSC> FillSendEmailSC(DbDataReader vDbDataReader)
        {
            List<SendEmailSC> mSendEmailSCList = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            mSendEmailSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SendEmailSC
            {
                NREPORTCODE = ReaderHelper.GetInt32(dr, "NREPORTCODE"),
                CREPORTNAME = ReaderHelper.GetString(dr, "CREPORTNAME"),
                CSENDMAIL = ReaderHelper.GetString(dr, "CSENDMAIL"),
                NDAYNUM = ReaderHelper.GetInt32(dr, "NDAYNUM"),
                DSTARTDATE = ReaderHelper.GetDateTime(dr, "DSTARTDATE")
               
            }).ToList<SendEmailSC>();


            return mSendEmailSCList;
        }

        /// <summary>
        /// Public mapper for POA holder rows, covering setup, effective-from and effective-end
        /// dates, flags, status and remarks.
        /// </summary>
        public static List<BOPOAHolderSC> FillBOPOAHolderSC(DbDataReader vDbDataReader)
        {

            List<BOPOAHolderSC> mBOPOAHolderSCList = null;
            // The column names are read before the HasRows check, unlike the other mappers in this
            // class, so the schema is inspected even when the method then returns null.
            String[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            // DSETUPDATE is optional through TryGetDateTime, DEFFECTIVEENDDATE allows null, and
            // DEFFECTIVEFROMDATE uses the plain accessor. COLDGPABPAFLAG reads the same
            // CGPABPAFLAG column as CGPABPAFLAG, so both flags start out equal.
            mBOPOAHolderSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BOPOAHolderSC
            {
                CHOLDER = ReaderHelper.GetString(dr, "CHOLDER"),
                CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                CPOAID = ReaderHelper.GetString(dr, "CPOAID"),
                DSETUPDATE = ReaderHelper.TryGetDateTime(dr, "DSETUPDATE", mColumns),
                DEFFECTIVEFROMDATE = ReaderHelper.GetDateTime(dr, "DEFFECTIVEFROMDATE"),
                DEFFECTIVEENDDATE = ReaderHelper.GetNullableDateTime(dr, "DEFFECTIVEENDDATE"),
                CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                CGPABPAFLAG = ReaderHelper.GetString(dr, "CGPABPAFLAG"),
                CPOASTATUS = ReaderHelper.GetString(dr, "CPOASTATUS"),
                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                CPOATOOPERATEACCOUNT = ReaderHelper.GetString(dr, "CPOATOOPERATEACCOUNT"),

                CCDSLStatus = ReaderHelper.GetString(dr, "CCDSLStatus"),
                COLDGPABPAFLAG = ReaderHelper.GetString(dr, "CGPABPAFLAG")
                

            }).ToList<BOPOAHolderSC>();


            return mBOPOAHolderSCList;
        }


        /// <summary>
        /// Maps general category rows into description and code pairs.
        /// </summary>
        private static List<GeneralCategorySC> FillGeneralCategory(DbDataReader vDbDataReader)
        {
            List<GeneralCategorySC> mGeneralCategorySCList = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            // CCATCODE is read by ordinal 1, the second column, rather than by name, so it depends
            // on the column order of the query; reordering the select list changes which value
            // lands here.
            mGeneralCategorySCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new GeneralCategorySC
            {
                CCATDESC = ReaderHelper.GetString(dr, "CCATDESC"),
                CCATCODE = dr.GetString(1)
            }).ToList<GeneralCategorySC>();


            return mGeneralCategorySCList;
        }
        /// <summary>
        /// Maps freeze records, with their description and numeric-code pairs such as reason,
        /// initiator, activation type and sub-option.
        /// </summary>
        private static List<FreezeSC> FillFreezeSC(DbDataReader vDbDataReader)
        {
            List<FreezeSC> mFreezeSCList = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            // Every date here, including dexpirydate, uses the non-nullable DateTime accessor, and
            // every numeric code uses GetInt32, so the row must supply values the accessor accepts
            // for each of them.
            mFreezeSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FreezeSC
            {
                NFREEZEID = ReaderHelper.GetInt32(dr, "NFREEZEID"),
                dfreezeinitdate = ReaderHelper.GetDateTime(dr, "dfreezeinitdate"),
                dfreezeactdate = ReaderHelper.GetDateTime(dr, "dfreezeactdate"),
                cfreezereason = ReaderHelper.GetString(dr, "cfreezereason"),
                cfreezeinitiatedby = ReaderHelper.GetString(dr, "cfreezeinitiatedby"),
                cfreezedfor = ReaderHelper.GetString(dr, "cfreezedfor"),
                cfreezestatus = ReaderHelper.GetString(dr, "cfreezestatus"),
                cfreezeactivationtype = ReaderHelper.GetString(dr, "cfreezeactivationtype"),
                cfreezesuboption = ReaderHelper.GetString(dr, "cfreezesuboption"),
                dexpirydate = ReaderHelper.GetDateTime(dr, "dexpirydate"),
                coperator = ReaderHelper.GetString(dr, "coperator"),
                cchecker = ReaderHelper.GetString(dr, "cchecker"),
                cremarks = ReaderHelper.GetString(dr, "cremarks"),
                cstatusflag = ReaderHelper.GetString(dr, "cstatusflag"),
                nfreezereasoncode = ReaderHelper.GetInt32(dr, "nfreezereasoncode"),
                nfreezeinitiatedby = ReaderHelper.GetInt32(dr, "nfreezeinitiatedby"),
                cfreezedforcode = ReaderHelper.GetString(dr, "cfreezedforcode"),
                nfreezeacttype = ReaderHelper.GetInt32(dr, "nfreezeacttype"),
                nfreezesuboption = ReaderHelper.GetInt32(dr, "nfreezesuboption"),
                nbatchno = ReaderHelper.GetInt32(dr, "nbatchno"),
                nfirmnumber = ReaderHelper.GetInt32(dr, "nfirmnumber"),
            }).ToList<FreezeSC>();


            return mFreezeSCList;
        }

        /// <summary>
        /// Maps exchange and clearing member rows into TrustSC objects.
        /// </summary>
        private static List<TrustSC> FillTrustSC(DbDataReader vDbDataReader)
        {
            List<TrustSC> mTrustSC = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            // The exchange id is read as an Int32 from nexchangeid and stored as text through
            // Convert.ToString, so a value of 12 becomes "12" in cexchangeid.
            mTrustSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TrustSC
            {
                cexchshortcode = ReaderHelper.GetString(dr, "cexchshortcode"),
                ccmid = ReaderHelper.GetString(dr, "ccmid"),
                ccmname = ReaderHelper.GetString(dr, "ccmname"),
                cexchangeid = Convert.ToString(ReaderHelper.GetInt32(dr, "nexchangeid")),
            }).ToList<TrustSC>();


            return mTrustSC;
        }

        /// <summary>
        /// Maps the additional-information rows for non-individual KRA entities (PAN, name,
        /// DIN/UID, three address lines, location, relationship and PEP status codes) using string
        /// accessors only.
        /// </summary>
        private static List<KraNonIndSC> FillKraNonInd(DbDataReader vDbDataReader)
        {
            List<KraNonIndSC> mKraNonIndSC = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            mKraNonIndSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new KraNonIndSC
            {
                CADDITIONALPANAI = ReaderHelper.GetString(dr, "CADDITIONALPANAI"),
                CADDITIONALNAMEAI = ReaderHelper.GetString(dr, "CADDITIONALNAMEAI"),
                CDINUIDAI = ReaderHelper.GetString(dr, "CDINUIDAI"),
                CADDRESS1AI = ReaderHelper.GetString(dr, "CADDRESS1AI"),
                CADDRESS2AI = ReaderHelper.GetString(dr, "CADDRESS2AI"),
                CADDRESS3AI = ReaderHelper.GetString(dr, "CADDRESS3AI"),
                CCOUNTRYAI = ReaderHelper.GetString(dr, "CCOUNTRYAI"),
                CSTATEAI = ReaderHelper.GetString(dr, "CSTATEAI"),
                CCITYAI = ReaderHelper.GetString(dr, "CCITYAI"),
                CPINAI = ReaderHelper.GetString(dr, "CPINAI"),
                CRELATIONSHIPCODEAI = ReaderHelper.GetString(dr, "CRELATIONSHIPCODEAI"),
                CPEPSTATUSCODEAI = ReaderHelper.GetString(dr, "CPEPSTATUSCODEAI")

            }).ToList<KraNonIndSC>();


            return mKraNonIndSC;
        }
        /// <summary>
        /// Maps additional KYC rows keyed by signatory name and number, each carrying a KYC number.
        /// </summary>
        private static List<AdditionalKYCSC> FillAdditionalKYCDtls(DbDataReader vDbDataReader)
        {
            List<AdditionalKYCSC> mAdditionalKYCDtls = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            mAdditionalKYCDtls = vDbDataReader.Cast<DbDataRecord>().Select(dr => new AdditionalKYCSC
            {
                CASNAME = ReaderHelper.GetString(dr, "CASNAME"),
                NASNUMBER = ReaderHelper.GetInt32(dr, "NASNUMBER"),
                CKYCNUMBER = ReaderHelper.GetString(dr, "CKYCNUMBER")


            }).ToList<AdditionalKYCSC>();


            return mAdditionalKYCDtls;
        }
        /// <summary>
        /// Public mapper for UCC segment rows. CEXCHANGEDID is filled from the column CEXCHANGEID,
        /// and CCMID from ccmid.
        /// </summary>
        public static List<UCCSC> FillUCCSC(DbDataReader vDbDataReader)
        {
            List<UCCSC> mUCCSC = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            string[] mColumns;

            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // CROWFLAG is set to "U" on every row loaded here, so each mapped item carries the
            // same row-state marker. The column array is read above but no TryGet accessor in this
            // projection uses it.
            mUCCSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UCCSC
            {
                CUCC = ReaderHelper.GetString(dr, "CUCC"),
                CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                CCONSENTFLAG = ReaderHelper.GetString(dr, "CCONSENTFLAG"),
                CEXCHANGEDID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                CCMID = ReaderHelper.GetString(dr, "ccmid"),
                CTMID = ReaderHelper.GetString(dr, "CTMID"),
                CMAINSTATUS = ReaderHelper.GetString(dr, "CMAINSTATUS"),
                CSEGMENTDESC = ReaderHelper.GetString(dr, "CSEGMENTDESC"),
                CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                CROWFLAG ="U"


            }).ToList<UCCSC>();


            return mUCCSC;
        }

        /// <summary>
        /// Maps reason code and description pairs into HolderDetailSC items.
        /// </summary>
        private static List<HolderDetailSC> FillHolderDetailSC(DbDataReader vDbDataReader)
        {
            List<HolderDetailSC> mHolderDetailSCList = null;


            if (!vDbDataReader.HasRows)
            {
                return null;
            }


            mHolderDetailSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new HolderDetailSC
            {
                CREASONCODE = ReaderHelper.GetString(dr, "creasoncode"),
                CDESCRIPTION = ReaderHelper.GetString(dr, "cdescription")

            }).ToList<HolderDetailSC>();


            return mHolderDetailSCList;
        }

        /// <summary>
        /// Builds a single first-holder ClientBaseSC from the reader and, unless ISDISABLEMASK is
        /// "Y", replaces the telephone number with a masked form that keeps only its last four
        /// characters.
        /// </summary>
        private static ClientBaseSC FillFirstHolderRevertDetailsSC(DbDataReader vDbDataReader, string ISDISABLEMASK)
        {
            string mDispTelePhoneNo = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            ClientBaseSC mClientBaseSC = null;


            // ReaderHelper.Single builds one object from the reader with the given projection.
            // CCLIENTTELEPHONENOFORMASk reads the same CCLIENTTELEPHONENO column, so it keeps the
            // unmasked number after masking changes CCLIENTTELEPHONENO below.
            mClientBaseSC = ReaderHelper.Single(vDbDataReader, dr => new ClientBaseSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                CTITLE = ReaderHelper.GetString(dr, "CTITLE"),
                CSUFFIX = ReaderHelper.GetString(dr, "CSUFFIX"),
                CMENTALLYDISABLE = ReaderHelper.GetString(dr, "CMENTALLYDISABLE"),
                CCLIENTFIRSTNAME = ReaderHelper.GetString(dr, "CCLIENTFIRSTNAME"),
                CCLIENTMIDDLENAME = ReaderHelper.GetString(dr, "CCLIENTMIDDLENAME"),
                CCLIENTLASTNAME = ReaderHelper.GetString(dr, "CCLIENTLASTNAME"),
                CFATHERHUSBANDNAME = ReaderHelper.GetString(dr, "CFATHERHUSBANDNAME"),
                CCLIENTADDRESS1 = ReaderHelper.GetString(dr, "CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = ReaderHelper.GetString(dr, "CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = ReaderHelper.GetString(dr, "CCLIENTADDRESS3"),
                CCLIENTCITY = ReaderHelper.GetString(dr, "CCLIENTCITY"),
                CCLIENTSTATE = ReaderHelper.GetString(dr, "CCLIENTSTATE"),
                CCLIENTCOUNTRY = ReaderHelper.GetString(dr, "CCLIENTCOUNTRY"),
                CCLIENTPINCODE = ReaderHelper.GetString(dr, "CCLIENTPINCODE"),
                CCLIENTTELEPHONENO = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO"),
                CCLIENTTELEPHONENOFORMASk = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO"),
                CCLIENTFAXNO = ReaderHelper.GetString(dr, "CCLIENTFAXNO"),
                CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
                CREASONCODE = ReaderHelper.GetString(dr, "CREASONCODE"),
                CISDCODE = ReaderHelper.GetString(dr, "CISDCODE"),
                CSMARTREGIND = ReaderHelper.GetString(dr, "CSMARTREGIND"),

            });

               // Masking works on the value already placed in the object, so it must run after the
               // Single projection has filled CCLIENTTELEPHONENO.
               string mTelephoneNo = mClientBaseSC.CCLIENTTELEPHONENO;
               // Masking happens only when ISDISABLEMASK is not exactly "Y" (case-sensitive, so
               // "y" still masks) and the number has non-whitespace content; a null or blank
               // number is left unchanged.
               if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(mTelephoneNo))
               {
                   // For "9876543210" (10 characters), PadLeft pads to 10 - 4 = 6 stars and
                   // Substring(6) keeps "3210", giving "******3210". For "123", both Math.Max
                   // calls clamp -1 to 0, so no stars are added and the whole string is kept. The
                   // string's Count() is the LINQ character count, which equals its Length.
                   mDispTelePhoneNo = "".PadLeft(Math.Max((mTelephoneNo.Count()) - 4, 0), '*') + mTelephoneNo.Substring(Math.Max(mTelephoneNo.Length - 4, 0));
                   mClientBaseSC.CCLIENTTELEPHONENO = mDispTelePhoneNo;

               }
               else {
                   mClientBaseSC.CCLIENTTELEPHONENO = mClientBaseSC.CCLIENTTELEPHONENO;
               }
               // Returns the single record, which is masked only when the condition above holds.
               return mClientBaseSC;
           
        }

        #endregion
    }

}
