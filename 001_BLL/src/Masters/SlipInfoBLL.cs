/*
 * Builds the full picture of one delivery-instruction slip for a service call. GetSlipInfoByNo
 * runs one multi-result query through SlipInfoDAL. Inside the reader callback it walks five result
 * sets in a fixed order and hands each to a private Fill method that maps rows to model objects. A
 * second DAL call fetches the stop records for the same slip. Each Fill method returns null rather
 * than an empty list when its result set has no rows, and the six results are gathered in a
 * ListContainer and serialized into a ServiceResponse by BLLCompressor.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using Ionic.Zip;
using Model;
using Model.Authentication;
using Model.Masters;
using Ionic.Zlib;
using System.Data;
using Model.Masters.SlipInformation;
using DAL;
using DAL.Masters;

namespace BLL.Masters
{
    /// <summary>
    /// Keeps the caller's user object as its only state and passes it to every data-access object
    /// it creates; all row-mapping helpers are static and hold no state.
    /// </summary>
    public sealed class SlipInfoBLL
    {
        #region Propeties

        /// <summary>
        /// Set once by the constructor and never changed afterwards; forwarded to each SlipInfoDAL
        /// created by this class.
        /// </summary>
        private UserSC CurrUserObj
        {
            get;
            set;
        }

        #endregion Propeties

        #region Constructors
        /// <summary>
        /// Stores the given user as is; nothing here checks it for null, so a null user reaches the
        /// DAL constructor unchanged.
        /// </summary>
        public SlipInfoBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Looks up one slip by firm number and by both the numeric and the text slip number, and
        /// returns all its details in one response. The user id and financial-year arguments go
        /// only to the main lookup; the stop-record lookup uses the firm and slip numbers alone.
        /// </summary>
        public ServiceResponse GetSlipInfoByNo(int vFirmNumber, Int64 vSlipNumber, string vcSlipNo, string vcUserId, string vcFinYEar)
        {
            ServiceResponse vServiceResponse = null;
            SlipInfoDAL vSlipInfoDAL = null;
            ListContainer vListContainer = null;
            List<OffMarketSC> mOffMarketSC = null;
            List<OnMarketSC> mOnMarketSC = null;
            List<InterdepositorySC> mInterdepositporySC = null;
            List<EarlyPayInSC> mEarlypayInSC = null;
            SlipInfoSC mSlipInfoSC = null;
            List<ChqStopSC> mChqStopSC = null;

            // One DAL instance serves both queries below.
            vSlipInfoDAL = new SlipInfoDAL(CurrUserObj);
            vListContainer = new ListContainer();

            // The callback receives one reader over several result sets. Each Fill call must
            // finish reading before NextResult moves on, which is why every list mapper ends in
            // ToList: a lazy query would only be enumerated after the reader had already advanced.
            vSlipInfoDAL.GetSlipInfo(vFirmNumber, vSlipNumber, vcSlipNo, vcUserId, vcFinYEar, vReader =>
            {
                // The result sets must arrive in this order: slip and book details, on-market,
                // inter-depository, off-market, early pay-in. Swapping two calls would map one
                // set's rows against another set's column names.
                mSlipInfoSC = FillSlipInfo(vReader);
                vReader.NextResult();

                mOnMarketSC = FillOnMarket(vReader);
                vReader.NextResult();

                mInterdepositporySC = FillInterdepository(vReader);
                vReader.NextResult();

                mOffMarketSC = FillOffMarket(vReader);
                vReader.NextResult();
                // No NextResult follows the last set, so any further result sets from the query
                // are left unread.
                mEarlypayInSC = FillEarlyPayIn(vReader);
            });

            // Each Fill method returns null only when its result set had no rows, so this holds
            // exactly when all five result sets were empty; the message text is then passed to
            // DALException.SendMessage.
            if (mSlipInfoSC == null && mOnMarketSC == null && mInterdepositporySC == null && mOffMarketSC== null && mEarlypayInSC==null)
            {
                DALException.SendMessage("No Slip Info Found");
            }

            // Stop records come from a separate query; mChqStopSC stays null when that query
            // returns no rows.
            vSlipInfoDAL.GetStoppedSlipInfo(vFirmNumber, vSlipNumber, vcSlipNo, vReader =>
            {
                mChqStopSC = FillStoppedSlipInfo(vReader);
            });


            // The collections are added in the order slip, stop records, on-market, off-market,
            // inter-depository, early pay-in, which differs from the order they were read in; any
            // of them may be null.
            vListContainer.AddCollection(mSlipInfoSC, mChqStopSC, mOnMarketSC, mOffMarketSC, mInterdepositporySC, mEarlypayInSC);
            // The container is passed by reference to the serializer, and the response it returns
            // is this method's only output.
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

       
        #endregion Public Methods

        #region Private Methods


        /// <summary>
        /// Maps the first result set to one SlipInfoSC, or returns null when the set has no rows;
        /// the row is taken as the set's single record through Single with an identity selector.
        /// </summary>
        private static SlipInfoSC FillSlipInfo(DbDataReader vDbDataReader)
        {
            SlipInfoSC vSlipInfoSC = null;
            // A set without rows yields null here, which counts toward the all-empty check in
            // GetSlipInfoByNo.
            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            DbDataRecord dr = vDbDataReader.Single(p => p);
                // NENDNO is filled from the NENDCHEQUENO column, and DDISPATCHDATE is the only
                // date read through the nullable helper, unlike DISSUEDON.
                vSlipInfoSC = new SlipInfoSC
                {
                    NBOOKNUMBER = ReaderHelper.GetInt32(dr, "NBOOKNUMBER"),
                    DISSUEDON = ReaderHelper.GetDateTime(dr, "DISSUEDON"),
                    NSTARTCHEQUENO = ReaderHelper.GetInt64(dr, "NSTARTCHEQUENO"),
                    NENDNO = ReaderHelper.GetInt64(dr, "NENDCHEQUENO"),
                    NTOTALCHEQUES = ReaderHelper.GetInt32(dr, "NTOTALCHEQUES"),
                    COPERATOR = ReaderHelper.GetString(dr, "COPERATOR"),
                    DDISPATCHDATE = ReaderHelper.GetNullableDateTime(dr, "DDISPATCHDATE"),
                    CDESPATCHDESC = ReaderHelper.GetString(dr, "CDESPATCHDESC"),
                    CREFERENCE = ReaderHelper.GetString(dr, "CREFERENCE"),
                    NFILETYPE = ReaderHelper.GetInt32(dr, "NFILETYPE"),
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    CDPSTATUSDESCRIPTION = ReaderHelper.GetString(dr, "CDPSTATUSDESCRIPTION"),
                    CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                    CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME"),
                    CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                    CFAMILYNAME = ReaderHelper.GetString(dr, "CFAMILYNAME"),
                    CINSTRUCTIONTYPE=ReaderHelper.GetString(dr,"CINSTRUCTIONTYPE"),
                    CSLIPNO = ReaderHelper.GetString(dr, "CSLIPNO")
                   
                };
                
            return vSlipInfoSC;
        }

        /// <summary>
        /// Maps every row of the stop-record query to a ChqStopSC with remarks, operator,
        /// destruction flag and stop date. With no rows it returns null, so callers must treat null
        /// as "no stop records" and not expect an empty list.
        /// </summary>
        private static List<ChqStopSC> FillStoppedSlipInfo(DbDataReader vDbDataReader)
        {
            List<ChqStopSC> lstChqStopSC = null;
            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            // Cast yields one DbDataRecord per row as the reader advances, and ToList reads them
            // all now, while the reader is still open.
            lstChqStopSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ChqStopSC
            {
                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
             COPERATOR = ReaderHelper.GetString(dr, "COPERATOR"),
                CSLIPDESTRUCTION = ReaderHelper.GetString(dr, "CSLIPDESTRUCTION"),
                DSTOPPEDDATE = ReaderHelper.GetDateTime(dr, "DSTOPPEDDATE")
               
            }).ToList();

            return lstChqStopSC;
        }

        /// <summary>
        /// Maps the on-market result set, one OnMarketSC per row, and returns null when the set is
        /// empty. DINSTPAYMENTDATE is a string: when dinstpaymentdate reads as 01/01/0001, the
        /// first day of year 1, it becomes empty; otherwise it is formatted as two-digit day,
        /// two-digit month and four-digit year. The column is read twice for this. The other three
        /// instruction mappers apply the same rule.
        /// </summary>
        private static List<OnMarketSC> FillOnMarket(DbDataReader vDbDataReader)
        {
            List<OnMarketSC> lstOnMarketSC = null;
            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            // The NSERIALNO column is read with GetStringWithoutTrim into the string field
            // CSERIALNO, unlike the other text columns, which use GetString.
            lstOnMarketSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new OnMarketSC
            {
                CSERIALNO=ReaderHelper.GetStringWithoutTrim(dr, "NSERIALNO"),
                DDATEOFISSUE = ReaderHelper.GetDateTime(dr, "DDATEOFISSUE"),
                DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                CEXCHANGECODE = ReaderHelper.GetString(dr, "CEXCHANGECODE"),
                CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                CSETTLEMENTTYPE = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE"),
                CCMID = ReaderHelper.GetString(dr, "CCMID"),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                CREVERIFY = ReaderHelper.GetString(dr, "CREVERIFY"),
                CINSTRUCTIONREFERENCENO = ReaderHelper.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                CCDSLPROBABLESTATUS = ReaderHelper.GetString(dr, "CCDSLPROBABLESTATUS"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                CRECHECKER = ReaderHelper.GetString(dr, "CRECHECKER"),
                NENTRYMETHOD = ReaderHelper.GetInt32(dr, "NENTRYMETHOD"),
    
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                DINSTRUCTIONDATETIME = ReaderHelper.GetDateTime(dr, "DINSTRUCTIONDATETIME"),
                CINSTRUCTIONDATETIME = ReaderHelper.GetString(dr, "CINSTRUCTIONDATETIME"),
                NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                NVALUE = ReaderHelper.GetDouble(dr, "NVALUE"),
                CDORMANTCHECKER = ReaderHelper.GetString(dr, "CDORMANTCHECKER"),
                CDORMANTVERIFY = ReaderHelper.GetString(dr, "CDORMANTVERIFY"),
                nconsiderationamt = ReaderHelper.GetDouble(dr, "nconsiderationamt"),
                DINSTPAYMENTDATE = ReaderHelper.GetDateTime(dr, "dinstpaymentdate")==Convert.ToDateTime("01/01/0001") ? string.Empty: ReaderHelper.GetDateTime(dr, "dinstpaymentdate").ToString("dd/MM/yyyy") ,
                CINSTPAYMENTDESC = ReaderHelper.GetString(dr, "cinstpaymentdesc"),
                CINSTPAYMENTBANKAC = ReaderHelper.GetString(dr, "cinstpaymentbankac"),
                CINSTPAYMENTBANKNAME = ReaderHelper.GetString(dr, "cinstpaymentbankname"),
                CINSTPAYMENTBANKBRANCH = ReaderHelper.GetString(dr, "cinstpaymentbankbranch"),
                CINSTPAYMENTCHEQUENUMBER = ReaderHelper.GetString(dr, "cinstpaymentchequenumber"),
                CINSTPAYMENTTRANSFREE = ReaderHelper.GetString(dr, "cinstpaymenttransferee")
            }).ToList();

            return lstOnMarketSC;
        }

        /// <summary>
        /// Maps the off-market result set to OffMarketSC objects and returns null when the set is
        /// empty. The counterparty market type, settlement and exchange come from the columns named
        /// "Cont MrkType", "Cont Set" and "Cont Exc", and CEXCHSHORTCODE is filled from
        /// CEXCHANGECODE.
        /// </summary>
        private static List<OffMarketSC> FillOffMarket(DbDataReader vDbDataReader)
        {
            List<OffMarketSC> lstOffMarketSC = null;
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            // Column names are read once per result set, before the row loop, and captured by the
            // row lambda. CERRORCODE, DINSTRUCTIONDATETIME, CINSTRUCTIONDATETIME, NTRANSACTION,
            // NSUBTRANSACTION and COFFTRAN go through the TryGet helpers with this list; the other
            // columns use the plain getters.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            lstOffMarketSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new OffMarketSC
            {
                CSERIALNO =ReaderHelper.GetStringWithoutTrim(dr, "NSERIALNO"),
                DDATEOFISSUE = ReaderHelper.GetDateTime(dr, "DDATEOFISSUE"),
                DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),

                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                CSETTLEMENTTYPE = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE"),
                CCOUNTERCDSLBOID = ReaderHelper.GetString(dr, "CCOUNTERCDSLBOID"),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                CREVERIFY = ReaderHelper.GetString(dr, "CREVERIFY"),
                CINSTRUCTIONREFERENCENO = ReaderHelper.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                CERRORCODE = ReaderHelper.TryGetString(dr, "CERRORCODE",mColumns),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                CRECHECKER = ReaderHelper.GetString(dr, "CRECHECKER"),
                NENTRYMETHOD = ReaderHelper.GetInt32(dr, "NENTRYMETHOD"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                DINSTRUCTIONDATETIME = ReaderHelper.TryGetDateTime(dr,"DINSTRUCTIONDATETIME",mColumns),
                CINSTRUCTIONDATETIME = ReaderHelper.TryGetString(dr, "CINSTRUCTIONDATETIME",mColumns),
                NTRANSACTION = ReaderHelper.TryGetInt32(dr,"NTRANSACTION",mColumns),
                NSUBTRANSACTION = ReaderHelper.TryGetInt32(dr,"NSUBTRANSACTION",mColumns),
                CCOUNTERMARKETTYPE = ReaderHelper.GetString(dr, "Cont MrkType"),
                CCOUNTERSETTLEMENT = ReaderHelper.GetString(dr, "Cont Set"),
                NVALUE = ReaderHelper.GetDouble(dr, "NVALUE"),
                CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHANGECODE"),
                CCOUNTEREXCHANGE = ReaderHelper.GetString(dr, "Cont Exc"),
                COFFTRAN = ReaderHelper.TryGetString(dr,"COFFTRAN",mColumns),
                CDORMANTCHECKER = ReaderHelper.GetString(dr, "CDORMANTCHECKER"),
                CDORMANTVERIFY = ReaderHelper.GetString(dr, "CDORMANTVERIFY"),
                nconsiderationamt = ReaderHelper.GetDouble(dr, "nconsiderationamt"),
                DINSTPAYMENTDATE = ReaderHelper.GetDateTime(dr, "dinstpaymentdate") == Convert.ToDateTime("01/01/0001") ? string.Empty : ReaderHelper.GetDateTime(dr, "dinstpaymentdate").ToString("dd/MM/yyyy"),
                CINSTPAYMENTDESC = ReaderHelper.GetString(dr, "cinstpaymentdesc"),
                CINSTPAYMENTBANKAC = ReaderHelper.GetString(dr, "cinstpaymentbankac"),
                CINSTPAYMENTBANKNAME = ReaderHelper.GetString(dr, "cinstpaymentbankname"),
                CINSTPAYMENTBANKBRANCH = ReaderHelper.GetString(dr, "cinstpaymentbankbranch"),
                CINSTPAYMENTCHEQUENUMBER = ReaderHelper.GetString(dr, "cinstpaymentchequenumber"),
                CINSTPAYMENTTRANSFREE = ReaderHelper.GetString(dr, "cinstpaymenttransferee")

            }).ToList();

            return lstOffMarketSC;
        }

        /// <summary>
        /// Maps the early pay-in result set to EarlyPayInSC objects and returns null when the set
        /// is empty. It carries the early pay-in account in CEARLYPAYINBOID and follows the same
        /// payment-date rule as the on-market mapper.
        /// </summary>
        private static List<EarlyPayInSC> FillEarlyPayIn(DbDataReader vDbDataReader)
        {
            List<EarlyPayInSC> lstEarlyPayInSC = null;
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            // Of all the columns, only NTOTALCLOSINGRATE is read through a TryGet helper with this
            // column list.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            lstEarlyPayInSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new EarlyPayInSC
            {
                CSERIALNO = ReaderHelper.GetStringWithoutTrim(dr, "NSERIALNO"),
                DDATEOFISSUE = ReaderHelper.GetDateTime(dr, "DDATEOFISSUE"),
                DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                CSETTLEMENTTYPE = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE"),
                CCMID = ReaderHelper.GetString(dr, "CCMID"),
                CEARLYPAYINBOID = ReaderHelper.GetString(dr, "CEARLYPAYINBOID"),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                CREVERIFY = ReaderHelper.GetString(dr, "CREVERIFY"),
                CINSTRUCTIONREFERENCENO = ReaderHelper.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                CRECHECKER = ReaderHelper.GetString(dr, "CRECHECKER"),
                NENTRYMETHOD = ReaderHelper.GetInt32(dr, "NENTRYMETHOD"),
                NTOTALCLOSINGRATE = ReaderHelper.TryGetDouble(dr, "NTOTALCLOSINGRATE",mColumns),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                DINSTRUCTIONDATETIME = ReaderHelper.GetDateTime(dr, "DINSTRUCTIONDATETIME"),
                CINSTRUCTIONDATETIME = ReaderHelper.GetString(dr, "CINSTRUCTIONDATETIME"),
                NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                CEXCHANGECODE = ReaderHelper.GetString(dr, "CEXCHANGECODE"),
                NVALUE = ReaderHelper.GetDouble(dr, "NVALUE"),
                CDORMANTCHECKER = ReaderHelper.GetString(dr, "CDORMANTCHECKER"),
                CDORMANTVERIFY = ReaderHelper.GetString(dr, "CDORMANTVERIFY"),
                nconsiderationamt = ReaderHelper.GetDouble(dr, "nconsiderationamt"),
                DINSTPAYMENTDATE = ReaderHelper.GetDateTime(dr, "dinstpaymentdate") == Convert.ToDateTime("01/01/0001") ? string.Empty : ReaderHelper.GetDateTime(dr, "dinstpaymentdate").ToString("dd/MM/yyyy"),
                CINSTPAYMENTDESC = ReaderHelper.GetString(dr, "cinstpaymentdesc"),
                CINSTPAYMENTBANKAC = ReaderHelper.GetString(dr, "cinstpaymentbankac"),
                CINSTPAYMENTBANKNAME = ReaderHelper.GetString(dr, "cinstpaymentbankname"),
                CINSTPAYMENTBANKBRANCH = ReaderHelper.GetString(dr, "cinstpaymentbankbranch"),
                CINSTPAYMENTCHEQUENUMBER = ReaderHelper.GetString(dr, "cinstpaymentchequenumber"),
                CINSTPAYMENTTRANSFREE = ReaderHelper.GetString(dr, "cinstpaymenttransferee")
            }).ToList();

            return lstEarlyPayInSC;
        }

        /// <summary>
        /// Maps the inter-depository result set to InterdepositorySC objects and returns null when
        /// the set is empty. Unlike the off-market mapper, it fills COFFTRAN from the cdescription
        /// column, adds CCOUNTERDPID and CSTATUSDESCRIPTION, and reads every column, including the
        /// "Cont" counterparty columns, with the plain getters.
        /// </summary>
        private static List<InterdepositorySC> FillInterdepository(DbDataReader vDbDataReader)
        {
            List<InterdepositorySC> lstInterdepositorySC = null;
            if (!vDbDataReader.HasRows)
            {
                return null;
            }

            lstInterdepositorySC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new InterdepositorySC
            {
                CSERIALNO = ReaderHelper.GetStringWithoutTrim(dr, "NSERIALNO"),
                DDATEOFISSUE = ReaderHelper.GetDateTime(dr, "DDATEOFISSUE"),
                DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                CSETTLEMENTTYPE = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE"),
                CCOUNTERBOID = ReaderHelper.GetString(dr, "CCOUNTERBOID"),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CREVERIFY = ReaderHelper.GetString(dr, "CREVERIFY"),
                CINSTRUCTIONREFERENCENO = ReaderHelper.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                CSTATUSDESCRIPTION = ReaderHelper.GetString(dr, "CSTATUSDESCRIPTION"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                CRECHECKER = ReaderHelper.GetString(dr, "CRECHECKER"),
                NENTRYMETHOD = ReaderHelper.GetInt32(dr, "NENTRYMETHOD"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                DINSTRUCTIONDATETIME = ReaderHelper.GetDateTime(dr, "DINSTRUCTIONDATETIME"),
                CINSTRUCTIONDATETIME = ReaderHelper.GetString(dr, "CINSTRUCTIONDATETIME"),
                NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                CCOUNTERMARKETTYPE = ReaderHelper.GetString(dr, "Cont MrkType"),
                CCOUNTERSETTLEMENT = ReaderHelper.GetString(dr, "Cont Set"),
                NVALUE = ReaderHelper.GetDouble(dr, "NVALUE"),
                CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHANGECODE"),
                CCOUNTERDPID = ReaderHelper.GetString(dr, "CCOUNTERDPID"),
                CCOUNTEREXCHANGE = ReaderHelper.GetString(dr, "Cont Exc"),
                CDORMANTCHECKER = ReaderHelper.GetString(dr, "CDORMANTCHECKER"),
                CDORMANTVERIFY = ReaderHelper.GetString(dr, "CDORMANTVERIFY"),
                nconsiderationamt = ReaderHelper.GetDouble(dr, "nconsiderationamt"),
                COFFTRAN = ReaderHelper.GetString(dr, "cdescription"),
                DINSTPAYMENTDATE = ReaderHelper.GetDateTime(dr, "dinstpaymentdate") == Convert.ToDateTime("01/01/0001") ? string.Empty : ReaderHelper.GetDateTime(dr, "dinstpaymentdate").ToString("dd/MM/yyyy"),
                CINSTPAYMENTDESC = ReaderHelper.GetString(dr, "cinstpaymentdesc"),
                CINSTPAYMENTBANKAC = ReaderHelper.GetString(dr, "cinstpaymentbankac"),
                CINSTPAYMENTBANKNAME = ReaderHelper.GetString(dr, "cinstpaymentbankname"),
                CINSTPAYMENTBANKBRANCH = ReaderHelper.GetString(dr, "cinstpaymentbankbranch"),
                CINSTPAYMENTCHEQUENUMBER = ReaderHelper.GetString(dr, "cinstpaymentchequenumber"),
                CINSTPAYMENTTRANSFREE = ReaderHelper.GetString(dr, "cinstpaymenttransferee")
        }).ToList();

            return lstInterdepositorySC;
        }
        #endregion

    }
}
