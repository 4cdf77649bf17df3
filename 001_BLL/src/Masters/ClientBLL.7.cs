/*
 * Turns ADO.NET reader results into client-master model objects. List mappers cover codes, fee
 * schemes, report mail settings, freezes, exchange trading codes and power-of-attorney holders,
 * and single-record mappers cover the first, second and third holders, the permanent address and
 * the dividend bank. Every mapper checks HasRows first and returns null rather than an empty list
 * or empty object, so callers must test for null before using the result. List mappers walk the
 * reader with Cast<DbDataRecord>() and materialise it with ToList(), which uses up the current
 * result set; single-record mappers pass a row-to-object lambda to ReaderHelper.Single instead.
 * The holder mappers then hide phone numbers and e-mail addresses unless their ISDISABLEMASK
 * argument is exactly "Y", and keep the stored text in a matching FORMASK property.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using BelmeRa.DAL.Masters.Client;
using Model.Masters.Client;
using Model.Masters;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using BLL.CommonBLL;
using Ionic.Zip;
using BelmeRa.DAL.CommonDAL;
using Model;
using BLL.Masters.DigitalSignature;
using ChilkatDotNet4;
using Model.NCDEX;
using BLL.CommonBLL.HelperBLL.CKYCREGISTRATION;
using Model.CkycRegistration;
using Model.UploadDocuments;
using Model.nsdlclientmodification;
using BLL.SMSSender;
using System.Security.Cryptography;
using NSDLInsertQueue;
using BelmeRa.BLL.Masters.Client;
using BLL.Masters.LocalMaps;
using BLL.MyCompanyBLL;
using IdentityServiceRef;
using Model.RCIN;
using static BelmeRa.BLL.Masters.BulkUpdation.BULK_UPDATION_BLL;
using static BelmeRa.BLL.Masters.Client.AlertAndMessageBLL;
using BelmeRa.BLL;

namespace BLL.Masters
{
    public sealed partial class ClientBLL
    {
        /// <summary>
        /// Builds one MasterPOASC per row, but reads only the CPOACODE column and stores it in the
        /// COCCUPATIONCODE property; every other property of MasterPOASC stays at its default. A
        /// reader without rows gives null.
        /// </summary>
        private static List<MasterPOASC> FillMasterPOAID(DbDataReader vDbDataReader)
        {
            List<MasterPOASC> POAListingEntity = null;

            // An empty result set gives null, not an empty list, so a caller running foreach over
            // the result must check for null first or it throws a NullReferenceException.
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
                // Cast<DbDataRecord>() enumerates the forward-only reader one row at a time, and
                // ToList() forces that enumeration here. All rows are therefore read before the
                // method returns, and the caller cannot walk this result set again through the
                // same reader.
                POAListingEntity = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MasterPOASC()
                    {
                        COCCUPATIONCODE = ReaderHelper.GetString(dr, "CPOACODE")
                    }).ToList();

                return POAListingEntity;
            }



        }

        /// <summary>
        /// Maps each row to a RemissierCodeSC with name, code, firm number and DP id. Every value
        /// is looked up by column name through ReaderHelper, so the order of columns in the query
        /// does not affect the mapping. An empty reader gives null.
        /// </summary>
        private static List<RemissierCodeSC> FillRemissierCode(DbDataReader vDbDataReader)
        {
            List<RemissierCodeSC> RemissierCodeList = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                // One RemissierCodeSC per row, in the order the query returned them; the integers
                // go through ReaderHelper.GetInt32 and the text through ReaderHelper.GetString.
                RemissierCodeList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new RemissierCodeSC()
                    {
                        CREMISSIERNAME = ReaderHelper.GetString(dr, "CREMISSIERNAME"),
                        CREMISSIERCODE = ReaderHelper.GetString(dr, "CREMISSIERCODE"),
                        NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                        NDPID = ReaderHelper.GetInt32(dr, "NDPID")
                    }).ToList();

                return RemissierCodeList;
            }


        }

        /// <summary>
        /// Maps fee-scheme rows to RemiFeesSchemeSC. The description comes from the column written
        /// in lower case as cremifeesdescription and lands in the property spelt
        /// CREMIFESSDESCRIPTION. Code, firm number and DP id are read as in FillRemissierCode.
        /// </summary>
        private static List<RemiFeesSchemeSC> FillRemiFeesSchemeSC(DbDataReader vDbDataReader)
        {
            List<RemiFeesSchemeSC> RemissierCodeList = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                // The list holds exactly one entry per row; no filtering or de-duplication is
                // done, so duplicate rows from the query become duplicate entries.
                RemissierCodeList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new RemiFeesSchemeSC()
                {
                    CREMIFESSDESCRIPTION = ReaderHelper.GetString(dr, "cremifeesdescription"),
                    CREMIFEESCODE = ReaderHelper.GetString(dr, "CREMIFEESCODE"),
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    NDPID = ReaderHelper.GetInt32(dr, "NDPID")
                }).ToList();

                return RemissierCodeList;
            }


        }

        /// <summary>
        /// Maps report mail settings: the numeric report code, the report name, the CSENDMAIL flag
        /// as text, a day number and a start date. Null for an empty result set, otherwise one
        /// SendEmailSC per row in reader order.
        /// </summary>
        private static List<SendEmailSC> FillSendEmailSC(DbDataReader vDbDataReader)
        {
            List<SendEmailSC> SendEmailSCList = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                // NREPORTCODE and NDAYNUM go through GetInt32 and DSTARTDATE through GetDateTime,
                // so these columns must hold values those ReaderHelper calls accept.
                SendEmailSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SendEmailSC()
                {
                    NREPORTCODE = ReaderHelper.GetInt32(dr, "NREPORTCODE"),
                    CREPORTNAME = ReaderHelper.GetString(dr, "CREPORTNAME"),
                    CSENDMAIL = ReaderHelper.GetString(dr, "CSENDMAIL"),
                    NDAYNUM = ReaderHelper.GetInt32(dr, "NDAYNUM"),
                    DSTARTDATE = ReaderHelper.GetDateTime(dr, "DSTARTDATE")
                }).ToList();

                return SendEmailSCList;
            }
        }

        /// <summary>
        /// Public mapper for power-of-attorney holder rows, callable from outside the class unlike
        /// most mappers here. It yields one BOPOAHolderSC per row with registration and POA codes,
        /// names, occupation, birth or incorporation date, correspondence address, contact details,
        /// PAN, UID, account status and dates, freeze and margin flags, CM and TM update details,
        /// modification audit, IPV fields and the CFIO address block.
        /// </summary>
        public static List<BOPOAHolderSC> FillBOPOAHolderSC(DbDataReader vDbDataReader)
        {
            List<BOPOAHolderSC> POAHolderListingEntity = null;
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // The column names are fetched before this check, so that call runs even when the
            // reader turns out to be empty and null is returned.
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {

                // Each FORMASK property is filled from the same column as its plain counterpart
                // (telephone, fax, e-mail, PAN and each address part), and this method masks
                // neither copy, so both are identical on return. Several properties differ from
                // their columns: ipvflag, ipvdate and ipvtimestamp come from cipvflag, dipvdate
                // and cipvtimestamp, the FIO_ fields from the CFIO columns, and CNATIONCODE from
                // NATIONCODE.
                POAHolderListingEntity = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BOPOAHolderSC()
                    {
                        CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                        CMASTERPOACODE = ReaderHelper.GetString(dr, "CMASTERPOACODE"),
                        CREGISTRATIONTYPECODE = ReaderHelper.GetString(dr, "CREGISTRATIONTYPECODE"),
                        CCLIENTTITLE = ReaderHelper.GetString(dr, "CCLIENTTITLE"),
                        CLIENTFIRSTNAME = ReaderHelper.GetString(dr, "CLIENTFIRSTNAME"),
                        CLIENTMIDDLENAME = ReaderHelper.GetString(dr, "CLIENTMIDDLENAME"),
                        CLIENTLASTNAME = ReaderHelper.GetString(dr, "CLIENTLASTNAME"),
                        CCLIENTSUFFIX = ReaderHelper.GetString(dr, "CCLIENTSUFFIX"),
                        CFATHERHUSBANDNAME = ReaderHelper.GetString(dr, "CFATHERHUSBANDNAME"),
                        COCCUPATIONCODE = ReaderHelper.GetString(dr, "COCCUPATIONCODE"),
                        DDATEOFBIRTHINCORPORATION = ReaderHelper.GetDateTime(dr, "DDATEOFBIRTHINCORPORATION"),
                        CSHORTNAME = ReaderHelper.GetString(dr, "CSHORTNAME"),
                        CGENDERCODE = ReaderHelper.GetString(dr, "CGENDERCODE"),
                        CCLIENTADD1 = ReaderHelper.GetString(dr, "CCLIENTADD1"),
                        CCLIENTADD2 = ReaderHelper.GetString(dr, "CCLIENTADD2"),
                        CCLIENTADD3 = ReaderHelper.GetString(dr, "CCLIENTADD3"),
                        CCLIENTCITY = ReaderHelper.GetString(dr, "CCLIENTCITY"),
                        CCLIENTSTATE = ReaderHelper.GetString(dr, "CCLIENTSTATE"),
                        CCLIENTCOUNTRY = ReaderHelper.GetString(dr, "CCLIENTCOUNTRY"),
                        CCLIENTPINCODE = ReaderHelper.GetString(dr, "CCLIENTPINCODE"),
                        CCLIENTTELEPHONENO = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO"),
                        CCLIENTFAXNO = ReaderHelper.GetString(dr, "CCLIENTFAXNO"),
                        CCLIENTEMAILID = ReaderHelper.GetString(dr, "CCLIENTEMAILID"),
                        CPANNO = ReaderHelper.GetString(dr, "CPANNO"),
                        CUID = ReaderHelper.GetString(dr, "CUID"),
                        CELF = ReaderHelper.GetString(dr, "CELF"),
                        CCLINTACCTSTATUSFLAG = ReaderHelper.GetString(dr, "CCLINTACCTSTATUSFLAG"),
                        DCLINTACCTSTATUSDATE = ReaderHelper.GetDateTime(dr, "DCLINTACCTSTATUSDATE"),
                        DCLIENTOPENDATE = ReaderHelper.GetDateTime(dr, "DCLIENTOPENDATE"),
                        CONLINEFLAG = ReaderHelper.GetString(dr, "CONLINEFLAG"),
                        CDEMATFREEZE = ReaderHelper.GetString(dr, "CDEMATFREEZE"),
                        CDEMATDEBITFREEZE = ReaderHelper.GetString(dr, "CDEMATDEBITFREEZE"),
                        CMARGININVESTORFLAG = ReaderHelper.GetString(dr, "CMARGININVESTORFLAG"),
                        CCMIDLASTUPDATE = ReaderHelper.GetString(dr, "CCMIDLASTUPDATE"),
                        DCCMIDLASTUPDATEDATE = ReaderHelper.GetDateTime(dr, "DCCMIDLASTUPDATEDATE"),
                        CTMIDLASTUPDATE = ReaderHelper.GetString(dr, "CTMIDLASTUPDATE"),
                        DTMIDLASTUPDATEDATE = ReaderHelper.GetDateTime(dr, "DTMIDLASTUPDATEDATE"),
                        CLASTMODIFIEDBY = ReaderHelper.GetString(dr, "CLASTMODIFIEDBY"),
                        DLASTMODIFIEDDATE = ReaderHelper.GetDateTime(dr, "DLASTMODIFIEDDATE"),
                        ISUPLOADPAN = ReaderHelper.GetString(dr, "ISUPLOADPAN"),
                        ISUPLOADUID = ReaderHelper.GetString(dr, "ISUPLOADUID"),
                        LASTMODIFIEDUSERNAME = ReaderHelper.GetString(dr, "LASTMODIFIEDUSERNAME"),
                        LEADINGSINCE = ReaderHelper.GetString(dr, "LEADINGSINCE"),
                        CREFERENCENo = ReaderHelper.GetString(dr, "CREFERENCENo"),
                        CCLIENTTELEPHONENOFORMASK = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO"),
                        CCLIENTFAXNOFORMASK = ReaderHelper.GetString(dr, "CCLIENTFAXNO"),
                        CCLIENTEMAILIDFORMASK = ReaderHelper.GetString(dr, "CCLIENTEMAILID"),
                        CPANNOFORMASK = ReaderHelper.GetString(dr, "CPANNO"),
                        CCLIENTADD1FORMASK = ReaderHelper.GetString(dr, "CCLIENTADD1"),
                        CCLIENTADD2FORMASK = ReaderHelper.GetString(dr, "CCLIENTADD2"),
                        CCLIENTADD3FORMASK = ReaderHelper.GetString(dr, "CCLIENTADD3"),
                        CCLIENTCITYFORMASK = ReaderHelper.GetString(dr, "CCLIENTCITY"),
                        CCLIENTSTATEFORMASK = ReaderHelper.GetString(dr, "CCLIENTSTATE"),
                        CCLIENTCOUNTRYFORMASK = ReaderHelper.GetString(dr, "CCLIENTCOUNTRY"),
                        CCLIENTPINCODEFORMASK = ReaderHelper.GetString(dr, "CCLIENTPINCODE"),
                        ipvflag = ReaderHelper.GetString(dr, "cipvflag"),
                        ipvdate = ReaderHelper.GetDateTime(dr, "dipvdate"),
                        ipvtimestamp = ReaderHelper.GetString(dr, "cipvtimestamp"),
                        CCLIENTTYPE = ReaderHelper.GetString(dr, "CCLIENTTYPE"),
                        FIO_PERMADD1 = ReaderHelper.GetString(dr, "CFIOPERMADD1"),
                        FIO_PERMADD2 = ReaderHelper.GetString(dr, "CFIOPERMADD2"),
                        FIO_PERMADD3 = ReaderHelper.GetString(dr, "CFIOPERMADD3"),
                        FIO_PERMADD4 = ReaderHelper.GetString(dr, "CFIOPERMADD4"),
                        FIO_CITY = ReaderHelper.GetString(dr, "CFIOCITY"),
                        FIO_STATE = ReaderHelper.GetString(dr, "CFIOSTATE"),
                        FIO_COUNTRY = ReaderHelper.GetString(dr, "CFIOCOUNTRY"),
                        FIO_PINCODE = ReaderHelper.GetString(dr, "CFIOPINCODE"),
                        FIO_PAN = ReaderHelper.GetString(dr, "CFIOPAN"),
                        FIO_REL = ReaderHelper.GetString(dr, "CFIORELATION"),
                        FIO_SIGN = ReaderHelper.GetString(dr, "CFIOSIGN"),
                        CMAPINNUMBERNEW = ReaderHelper.GetString(dr, "CMAPINNUMBERNEW"),
                        CNATIONCODE = ReaderHelper.GetString(dr, "NATIONCODE")
                    }).ToList();

                return POAHolderListingEntity;
            }
        }
        /// <summary>
        /// Maps category rows to GeneralCategorySC with a description and a code.
        /// </summary>
        private static List<GeneralCategorySC> FillGeneralCategory(DbDataReader vDbDataReader)
        {
            List<GeneralCategorySC> GeneralCategoryList = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                // The description is looked up by column name, but the code is read by position
                // with dr.GetString(1). The query must therefore return the code as its second
                // column, and as a string, or the mapping reads the wrong value or fails the cast.
                GeneralCategoryList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new GeneralCategorySC()
                    {
                        CCATDESC = ReaderHelper.GetString(dr, "CCATDESC"),
                        CCATCODE = dr.GetString(1)
                    }).ToList();

                return GeneralCategoryList;
            }
        }

        /// <summary>
        /// Maps account freeze records. Most attributes come twice, as text and as the matching
        /// numeric code: reason, initiator, frozen-for, activation type and sub-option. It also
        /// carries the initiation, activation and expiry dates, the operator and checker, remarks,
        /// the status and status flag, the batch number and the firm number.
        /// </summary>
        private static List<FreezeSC> FillFreezeSC(DbDataReader vDbDataReader)
        {
            List<FreezeSC> FreezeSCList = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                // Text and numeric forms are read from separate columns, so nothing here checks
                // that cfreezereason matches nfreezereasoncode or that any other pair agrees; each
                // holds whatever the query returned.
                FreezeSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FreezeSC()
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
                        nfreezedforcode = ReaderHelper.GetInt32(dr, "nfreezedforcode"),
                        nfreezeacttype = ReaderHelper.GetInt32(dr, "nfreezeacttype"),
                        nfreezesuboption = ReaderHelper.GetInt32(dr, "nfreezesuboption"),
                        nbatchno = ReaderHelper.GetInt32(dr, "nbatchno"),
                        nfirmnumber = ReaderHelper.GetInt32(dr, "nfirmnumber")
                    }).ToList();

                return FreezeSCList;
            }
        }

        /// <summary>
        /// Maps exchange rows to TrustSC with the exchange short code, the ccmid and ccmname values
        /// and the numeric exchange id. An empty reader gives null.
        /// </summary>
        private static List<TrustSC> FillTrustSC(DbDataReader vDbDataReader)
        {
            List<TrustSC> TrustList = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                TrustList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TrustSC()
                    {
                        cexchshortcode = ReaderHelper.GetString(dr, "cexchshortcode"),
                        ccmid = ReaderHelper.GetString(dr, "ccmid"),
                        ccmname = ReaderHelper.GetString(dr, "ccmname"),
                        nexchangeid = ReaderHelper.GetInt32(dr, "nexchangeid")
                    }).ToList();
                return TrustList;
            }

        }

        /// <summary>
        /// Maps additional-information rows to KraNonIndSC, all as strings: an additional PAN and
        /// name, the CDINUIDAI value, a three-line address with country, state, city and PIN, and
        /// the relationship and PEP status codes.
        /// </summary>
        private static List<KraNonIndSC> FillKraNonInd(DbDataReader vDbDataReader)
        {
            List<KraNonIndSC> KraNonIndList = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                KraNonIndList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new KraNonIndSC()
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
                    
                    }).ToList();
                return KraNonIndList;
            }
        }

        /// <summary>
        /// Public mapper for exchange trading-code rows: the UCC, segment code and description,
        /// consent flag, exchange id, ccmid, CTMID, main status and exchange short code.
        /// </summary>
        public static List<UCCSC> FillUCCSC(DbDataReader vDbDataReader)
        {

            List<UCCSC> UCCSCList = null;


            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);

                // NCONSENTFLAG and the exchange id are read through ReaderHelper.GetInt16, and the
                // NEXCHANGEID column lands in the property spelt NEXCHANGEDID. CROWFLAG is not
                // read from the query: every row gets the constant "U".
                UCCSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UCCSC()
                {

                    CUCC = ReaderHelper.GetString(dr, "CUCC"),
                    CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                    NCONSENTFLAG = ReaderHelper.GetInt16(dr, "NCONSENTFLAG"),
                    NEXCHANGEDID = ReaderHelper.GetInt16(dr, "NEXCHANGEID"),
                    CCMID = ReaderHelper.GetString(dr, "ccmid"),
                    CTMID = ReaderHelper.GetString(dr, "CTMID"),
                    CMAINSTATUS = ReaderHelper.GetString(dr, "CMAINSTATUS"),
                    CSEGMENTDESC = ReaderHelper.GetString(dr, "CSEGMENTDESC"),
                    CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                    CROWFLAG = "U"
                }).ToList();
                return UCCSCList;
            }
        }

        /// <summary>
        /// Maps reason lookup rows to HolderDetailSC, keeping only each row's reason code and
        /// description; for example, three rows from the query become a list of three
        /// code/description pairs.
        /// </summary>
        private static List<HolderDetailSC> FillHolderDetailSC(DbDataReader vDbDataReader)
        {
            List<HolderDetailSC> HolderDetailSCList = null;


            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {

                HolderDetailSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new HolderDetailSC()
                    {
                        CREASONCODE = ReaderHelper.GetString(dr, "creasoncode"),
                        CDESCRIPTION = ReaderHelper.GetString(dr, "cdescription")
                    }).ToList();

                return HolderDetailSCList;

            }
        }



        /// <summary>
        /// Builds the first holder's record as one ClientBaseSC through ReaderHelper.Single. It
        /// carries BO id, title, suffix, the CMENTALLYDISABLE flag, names, father or husband name,
        /// correspondence address, telephone, fax, e-mail, reason code, ISD code and CSMARTREGIND.
        /// Only the telephone is masked here; the e-mail address and fax are returned as read.
        /// </summary>
        private static ClientBaseSC FillFirstHolderRevertDetailsSC(DbDataReader vDbDataReader, string ISDISABLEMASK)
        {

            string x = null;
            string y = null;
            string z = null;
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                ClientBaseSC FirstHolderRevert = null;
                // The telephone column is read twice. CCLIENTTELEPHONENOFORMASk always keeps the
                // stored text, while CCLIENTTELEPHONENO may be overwritten with the masked form
                // below, so screens can show the masked value and still save the real one.
                FirstHolderRevert = ReaderHelper.Single<ClientBaseSC>(vDbDataReader, dr => new ClientBaseSC()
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
                        NISDCODE = ReaderHelper.GetInt16(dr, "nisdcode"),
                        CSMARTREGIND = ReaderHelper.GetString(dr, "CSMARTREGIND")
                    });

                string tempDpId = FirstHolderRevert.CCLIENTTELEPHONENO;
                // The comparison with "Y" is ordinal and case-sensitive, so only an exact "Y"
                // turns masking off; null, "N" or "y" all mask. A null number, or one shorter than
                // four characters, is left exactly as read.
                if (ISDISABLEMASK != "Y" && tempDpId != null && tempDpId.Length >= 4)
                {
                    // Every character except the last four becomes an asterisk. For "12345678",
                    // Count() is 8, PadLeft(4, '*') gives "****" and Substring(4) gives "5678", so
                    // the result is "****5678". A number of exactly four characters gets no
                    // asterisks at all.
                    x = "".PadLeft(tempDpId.Count() - 4, '*') + tempDpId.Substring(tempDpId.Length - 4);
                    FirstHolderRevert.CCLIENTTELEPHONENO = x;
                }
                else
                {
                    FirstHolderRevert.CCLIENTTELEPHONENO = FirstHolderRevert.CCLIENTTELEPHONENO;
                }

                return FirstHolderRevert;
            }
        }


        /// <summary>
        /// Builds a SecondThirdHolderSC that fills only the second-holder (CSH) fields: title,
        /// suffix, names, father or husband name, address, PAN, ward or district, UID and its
        /// status flag, mobile, e-mail and ISD code. The mobile and the e-mail are then masked
        /// under the same ISDISABLEMASK rule as the first holder's telephone.
        /// </summary>
        private static SecondThirdHolderSC FillSecondHolderRevertDetailsSC(DbDataReader vDbDataReader, string ISDISABLEMASK)
        {
            string x = null;
            string y = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                SecondThirdHolderSC SecondThirdHolderSC = null;
                // Mobile and e-mail are each read twice: once into the plain property, which may
                // be masked below, and once into a FORMASK property that always keeps the stored
                // text. The e-mail copy's property is spelt CSECONDHOLDEREEMAILFORMASK.
                SecondThirdHolderSC = ReaderHelper.Single<SecondThirdHolderSC>(vDbDataReader, dr => new SecondThirdHolderSC()
                    {
                        CSHTITLE = ReaderHelper.GetString(dr, "cshtitle"),
                        CSHSUFFIX = ReaderHelper.GetString(dr, "cshsuffix"),
                        CSHFIRSTNAME = ReaderHelper.GetString(dr, "cshfirstname"),
                        CSHMIDDLENAME = ReaderHelper.GetString(dr, "cshmiddlename"),
                        CSHLASTNAME = ReaderHelper.GetString(dr, "cshlastname"),
                        CSHFATHERHUSBANDNAME = ReaderHelper.GetString(dr, "cshfatherhusbandname"),
                        CSECONDHOLDERADD1 = ReaderHelper.GetString(dr, "csecondholderadd1"),
                        CSECONDHOLDERADD2 = ReaderHelper.GetString(dr, "csecondholderadd2"),
                        CSECONDHOLDERADD3 = ReaderHelper.GetString(dr, "csecondholderadd3"),
                        CSECONDHOLDERCITY = ReaderHelper.GetString(dr, "csecondholdercity"),
                        CSECONDHOLDERSTATE = ReaderHelper.GetString(dr, "csecondholderstate"),
                        CSECONDHOLDERCOUNTRY = ReaderHelper.GetString(dr, "csecondholdercountry"),
                        CSECONDHOLDERPIN = ReaderHelper.GetString(dr, "csecondholderpin"),
                        CSHITPANNUMBER = ReaderHelper.GetString(dr, "cshitpannumber"),
                        CSHITWARDDISTRICT = ReaderHelper.GetString(dr, "cshitwarddistrict"),
                        CSHUID = ReaderHelper.GetString(dr, "cshuid"),
                        NSHUIDSTATUS = ReaderHelper.GetInt32(dr, "nshuidflag"),
                        CSECONDHOLDERMOBILE = ReaderHelper.GetString(dr, "cshmobilenumber"),
                        CSECONDHOLDERMOBILEFORMASK = ReaderHelper.GetString(dr, "cshmobilenumber"),
                        CSECONDHOLDEREMAIL = ReaderHelper.GetString(dr, "cshemailid"),
                        CSECONDHOLDEREEMAILFORMASK = ReaderHelper.GetString(dr, "cshemailid"),
                        NSECONDHOLDERISDCODE = ReaderHelper.GetInt32(dr, "nshisdcode")
                    });

                string tempSHMobNo = SecondThirdHolderSC.CSECONDHOLDERMOBILE;
                // Same rule as the first holder's telephone: masking applies unless ISDISABLEMASK
                // is exactly "Y", and only to a non-null mobile of at least four characters. For
                // "98765432" the result is "****5432".
                if (ISDISABLEMASK != "Y" && tempSHMobNo != null && tempSHMobNo.Length >= 4)
                {
                    x = "".PadLeft(tempSHMobNo.Count() - 4, '*') + tempSHMobNo.Substring(tempSHMobNo.Length - 4);
                    SecondThirdHolderSC.CSECONDHOLDERMOBILE = x;

                }
                else
                {
                    SecondThirdHolderSC.CSECONDHOLDERMOBILE = SecondThirdHolderSC.CSECONDHOLDERMOBILE;

                }
                string tempSECHOLDEREMAIL = SecondThirdHolderSC.CSECONDHOLDEREMAIL;
                // Unlike the mobile, the e-mail has no minimum length check; any non-null value is
                // masked when masking is on, and the result depends on whether the text contains
                // an '@'.
                if (ISDISABLEMASK != "Y" && tempSECHOLDEREMAIL != null)
                {
                    if (tempSECHOLDEREMAIL.Contains("@"))
                    {
                        y = y = (tempSECHOLDEREMAIL.Substring(0, Math.Min(2, tempSECHOLDEREMAIL.IndexOf('@')))) +
                                    ("".PadLeft(Math.Max(0, tempSECHOLDEREMAIL.IndexOf('@') - 2), '*') + tempSECHOLDEREMAIL.Substring(tempSECHOLDEREMAIL.IndexOf('@')));
                    }
                    else
                    {
                        // Without an '@', a value longer than two characters keeps only its first
                        // two characters readable and hides the rest, and a value of two
                        // characters or fewer keeps none of its original characters.
                        y = tempSECHOLDEREMAIL.Length > 2 ? tempSECHOLDEREMAIL.Substring(0, 2) + "".PadRight(tempSECHOLDEREMAIL.Length - 2, '*')
                            : "*".PadRight(tempSECHOLDEREMAIL.Length);
                    }

                    SecondThirdHolderSC.CSECONDHOLDEREMAIL = y;
                }
                else
                {
                    SecondThirdHolderSC.CSECONDHOLDEREMAIL = SecondThirdHolderSC.CSECONDHOLDEREMAIL;
                }


                return SecondThirdHolderSC;

            }
        }


        /// <summary>
        /// Mirrors FillSecondHolderRevertDetailsSC for the third holder, filling only the CTH
        /// fields of SecondThirdHolderSC: title, suffix, names, father or husband name, address,
        /// PAN, ward or district, UID and its status flag, mobile, e-mail and ISD code. The result
        /// carries both the masked values and the FORMASK copies.
        /// </summary>
        private static SecondThirdHolderSC FillThirdHolderRevertDetailsSC(DbDataReader vDbDataReader, string ISDISABLEMASK)
        {
            string x = null;
            string y = null;


            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                SecondThirdHolderSC SecondThirdHolderSC = null;
                // CTHIRDHOLDERMOBILEFORMASK and CTHIRDHOLDEREMAILFORMASK read the same columns as
                // the plain mobile and e-mail properties and are never masked, so they keep the
                // stored text for later use.
                SecondThirdHolderSC = ReaderHelper.Single<SecondThirdHolderSC>(vDbDataReader, dr => new SecondThirdHolderSC()
                {
                    CTHTITLE = ReaderHelper.GetString(dr, "CTHTITLE"),
                    CTHSUFFIX = ReaderHelper.GetString(dr, "CTHSUFFIX"),
                    CTHFIRSTNAME = ReaderHelper.GetString(dr, "CTHFIRSTNAME"),
                    CTHMIDDLENAME = ReaderHelper.GetString(dr, "CTHMIDDLENAME"),
                    CTHLASTNAME = ReaderHelper.GetString(dr, "CTHLASTNAME"),
                    CTHFATHERHUSBANDNAME = ReaderHelper.GetString(dr, "CTHFATHERHUSBANDNAME"),
                    CTHIRDHOLDERADD1 = ReaderHelper.GetString(dr, "CTHIRDHOLDERADD1"),
                    CTHIRDHOLDERADD2 = ReaderHelper.GetString(dr, "CTHIRDHOLDERADD2"),
                    CTHIRDHOLDERADD3 = ReaderHelper.GetString(dr, "CTHIRDHOLDERADD3"),
                    CTHIRDHOLDERCITY = ReaderHelper.GetString(dr, "CTHIRDHOLDERCITY"),
                    CTHIRDHOLDERSTATE = ReaderHelper.GetString(dr, "CTHIRDHOLDERSTATE"),
                    CTHIRDHOLDERCOUNTRY = ReaderHelper.GetString(dr, "CTHIRDHOLDERCOUNTRY"),
                    CTHIRDHOLDERPIN = ReaderHelper.GetString(dr, "CTHIRDHOLDERPIN"),
                    CTHITPANNUMBER = ReaderHelper.GetString(dr, "CTHITPANNUMBER"),
                    CTHITWARDDISTRICT = ReaderHelper.GetString(dr, "CTHITWARDDISTRICT"),
                    CTHUID = ReaderHelper.GetString(dr, "CTHUID"),
                    CTHIRDHOLDERMOBILE = ReaderHelper.GetString(dr, "cthmobilenumber"),
                    CTHIRDHOLDERMOBILEFORMASK = ReaderHelper.GetString(dr, "cthmobilenumber"),
                    CTHIRDHOLDEREMAIL = ReaderHelper.GetString(dr, "cthemailid"),
                    CTHIRDHOLDEREMAILFORMASK = ReaderHelper.GetString(dr, "cthemailid"),
                    NTHIRDHOLDERISDCODE = ReaderHelper.GetInt32(dr, "nthisdcode"),
                    NTHUIDSTATUS = ReaderHelper.GetInt32(dr, "nthuidflag")
                });

                string TEMPTHMOBILE = SecondThirdHolderSC.CTHIRDHOLDERMOBILE;
                // Third-holder mobile masking uses the same rule and arithmetic as the second
                // holder's: all but the last four characters become asterisks, unless
                // ISDISABLEMASK is "Y" or the number is null or shorter than four.
                if (ISDISABLEMASK != "Y" && TEMPTHMOBILE != null && TEMPTHMOBILE.Length >= 4)
                {
                    x = "".PadLeft(TEMPTHMOBILE.Count() - 4, '*') + TEMPTHMOBILE.Substring(TEMPTHMOBILE.Length - 4);
                    SecondThirdHolderSC.CTHIRDHOLDERMOBILE = x;
                }
                else
                {
                    SecondThirdHolderSC.CTHIRDHOLDERMOBILE = SecondThirdHolderSC.CTHIRDHOLDERMOBILE;
                }



                var tempthemail = SecondThirdHolderSC.CTHIRDHOLDEREMAIL;
                if (ISDISABLEMASK != "Y" && tempthemail != null)
                {
                    if (tempthemail.Contains("@"))
                    {
                        y = y = (tempthemail.Substring(0, Math.Min(2, tempthemail.IndexOf('@')))) +
                                    ("".PadLeft(Math.Max(0, tempthemail.IndexOf('@') - 2), '*') + tempthemail.Substring(tempthemail.IndexOf('@')));
                    }
                    else
                    {
                        // Without an '@', only the first two characters of a value longer than two
                        // remain readable.
                        y = tempthemail.Length > 2 ? tempthemail.Substring(0, 2) + "".PadRight(tempthemail.Length - 2, '*')
                            : "*".PadRight(tempthemail.Length);
                    }

                    SecondThirdHolderSC.CTHIRDHOLDEREMAIL = y;

                }
                else
                {
                    SecondThirdHolderSC.CTHIRDHOLDEREMAIL = SecondThirdHolderSC.CTHIRDHOLDEREMAIL;
                }


                return SecondThirdHolderSC;

            }
        }

        /// <summary>
        /// Maps a single permanent-address record into a BackOfficeThirdSC: three address lines,
        /// city, state, country, PIN and fax, all as strings. No masking happens here, unlike the
        /// holder mappers, so these values are returned exactly as read.
        /// </summary>
        private static BackOfficeThirdSC FillPermenantAddressRevertDetailsSC(DbDataReader vDbDataReader)
        {

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                BackOfficeThirdSC PermenantAddressRevert = null;
                PermenantAddressRevert = ReaderHelper.Single<BackOfficeThirdSC>(vDbDataReader, dr => new BackOfficeThirdSC()
                    {
                        CPCLIENTADDRESS1 = ReaderHelper.GetString(dr, "CPCLIENTADDRESS1"),
                        CPCLIENTADDRESS2 = ReaderHelper.GetString(dr, "CPCLIENTADDRESS2"),
                        CPCLIENTADDRESS3 = ReaderHelper.GetString(dr, "CPCLIENTADDRESS3"),
                        CPCLIENTCITY = ReaderHelper.GetString(dr, "CPCLIENTCITY"),
                        CPCLIENTSTATE = ReaderHelper.GetString(dr, "CPCLIENTSTATE"),
                        CPCLIENTCOUNTRY = ReaderHelper.GetString(dr, "CPCLIENTCOUNTRY"),
                        CPCLIENTPINCODE = ReaderHelper.GetString(dr, "CPCLIENTPINCODE"),
                        CPCLIENTFAXNO = ReaderHelper.GetString(dr, "CPCLIENTFAXNO")
                    });
                return PermenantAddressRevert;

            }
        }


        /// <summary>
        /// Maps a single dividend bank record into a ClientBaseSC and fills only the bank fields:
        /// bank code, account number, bank id, branch, bank name, account type, currency and the
        /// CDIVIDEND and CECS flags. The NCURRENCY column is stored in the property spelt NCURRENY,
        /// and the account number is returned unmasked.
        /// </summary>
        private static ClientBaseSC FillBankRevertDetailsSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                ClientBaseSC BankRevert = null;
                // Every property of ClientBaseSC other than these bank fields keeps its default
                // value, so the returned object cannot stand in for a full client record built
                // elsewhere.
                BankRevert = ReaderHelper.Single<ClientBaseSC>(vDbDataReader, dr => new ClientBaseSC()
                    {
                        CDIVIDENDBANKCODE = ReaderHelper.GetString(dr, "CDIVIDENDBANKCODE"),
                        CDIVIDENDBANKACNO = ReaderHelper.GetString(dr, "CDIVIDENDBANKACNO"),
                        NDIVIDENDBANKID = ReaderHelper.GetInt32(dr, "NDIVIDENDBANKID"),
                        CDIVIDENDBANKBRANCH = ReaderHelper.GetString(dr, "CDIVIDENDBANKBRANCH"),
                        CDIVBANKNAME = ReaderHelper.GetString(dr, "CDIVBANKNAME"),
                        NDIVIDENDBANKACTYPE = ReaderHelper.GetInt32(dr, "NDIVIDENDBANKACTYPE"),
                        NCURRENY = ReaderHelper.GetInt32(dr, "NCURRENCY"),
                        CDIVIDEND = ReaderHelper.GetString(dr, "CDIVIDEND"),
                        CECS = ReaderHelper.GetString(dr, "CECS")

                    });
                return BankRevert;

            }
        }



    }
}
