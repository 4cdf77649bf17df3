/*
 * Fetches everything recorded against one slip and returns it as a single serialized response.
 * GetSlipInfoByNo asks SlipInfoDAL for one multi-result query and reads its result sets in a fixed
 * order inside the borrowed-reader callback: the slip header, then on-market, interdepository,
 * off-market and early pay-in rows. A second DAL call fetches the slip's stop records. Each
 * private Fill method maps one result set to model objects and returns null, not an empty list,
 * when the set has no rows. The six results are packed into a ListContainer and passed to
 * BLLCompressor for the response.
 */
#region USING

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

using DAL;
using static DAL.DALBase;
using DAL.Masters;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters.SlipInformation;


#endregion

namespace BLL.Masters
{
    /// <summary>
    /// BLL class for database related operation on Slip Information
    /// </summary>
	public sealed class SlipInfoBLL
    {
        /// <summary>
        /// Private property containing the UserSC object
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Parametrized constructor that initializes the private CurrUserObj
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public SlipInfoBLL(UserSC vCurrUserObj)
        {
            // The stored user object is handed to every SlipInfoDAL instance this class creates,
            // so both queries run under the same user context.
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Gets Slip Information by slip number
        /// </summary>
        /// <param name="vFirmNumber">Firm Number</param>
        /// <param name="vSlipNumber">Slip No</param>
        /// <param name="vcSlipNo">CSlipNo</param>
        /// <param name="vcUserId">User id</param>
        /// <param name="vcFinYEar">Finyear</param>
        /// <returns></returns>
        public ServiceResponse GetSlipInfoByNo(int vFirmNumber, long vSlipNumber, string vcSlipNo, string vcUserId, string vcFinYEar)
        {
            // Every result starts as null and is only replaced when its result set has rows, so a
            // missing section reaches the container as null rather than an empty list.
            ServiceResponse mServiceResponse = null;
            SlipInfoDAL mSlipInfoDAL = null;
            List<OffMarketSC> mOffMarketSC = null;
            List<OnMarketSC> mOnMarketSC = null;
            List<InterdepositorySC> mInterdepositporySC = null;
            List<EarlyPayInSC> mEarlypayInSC = null;
            SlipInfoSC mSlipInfoSC = null;
            List<ChqStopSC> mChqStopSC = null;
            ListContainer mListContainer = null;

            // One DAL instance serves both queries below, and the container is filled only after
            // both have run.
            mSlipInfoDAL = new SlipInfoDAL(CurrUserObj);
            mListContainer = new ListContainer();
            // The five identifiers are passed straight through to the DAL. The callback runs while
            // the reader is open, so all mapping has to finish inside it.
            mSlipInfoDAL.GetSlipInfo(vFirmNumber, vSlipNumber, vcSlipNo, vcUserId, vcFinYEar,
                    new BorrowReader
                    (vReader =>
                    {
                        // The read order must match the order of result sets produced by the
                        // query: the header set first, then each detail set after a NextResult.
                        // Swapping two Fill calls would map one set's columns onto another model
                        // and fail on names that set lacks.
                        mSlipInfoSC = FillSlipInfo(vReader);
                        // Moves the reader to the on-market set. The Fill call before it has
                        // already materialized its rows, so advancing here loses nothing.
                        vReader.NextResult();
                        // Reads the on-market rows from the second result set.
                        mOnMarketSC = FillOnMarket(vReader);
                        vReader.NextResult();
                        // Reads the interdepository rows from the third result set. This is the
                        // third set even though off-market is added to the container before it.
                        mInterdepositporySC = FillInterdepository(vReader);
                        vReader.NextResult();
                        // Reads the off-market rows from the fourth result set.
                        mOffMarketSC = FillOffMarket(vReader);
                        vReader.NextResult();
                        // Reads the early pay-in rows from the fifth and last set. No NextResult
                        // follows, because nothing else is read from this reader.
                        mEarlypayInSC = FillEarlyPayIn(vReader);
                    }));

            // The message is sent only when all five sections came back empty. A slip with just a
            // header, or with just one kind of detail row, passes this check.
            if (mSlipInfoSC == null && mOnMarketSC == null && mInterdepositporySC == null && mOffMarketSC == null && mEarlypayInSC == null)
            {
                // The text is handed to DALException.SendMessage. If that call returns to this
                // method, the stopped-slip query below still runs and the empty results are
                // serialized as usual.
                DALException.SendMessage("No Slip Info Found");
            }

            // The stop-record query takes only the firm number and the two slip identifiers, not
            // the user id or financial year used by the first query.
            mSlipInfoDAL.GetStoppedSlipInfo(vFirmNumber, vSlipNumber, vcSlipNo,
                    new BorrowReader
                    (vReader =>
                    {
                        // Only one result set is read here, so no NextResult call is needed.
                        mChqStopSC = FillStoppedSlipInfo(vReader);
                    }));

            // The container gets header, stop records, on-market, off-market, interdepository and
            // early pay-in in that sequence. This differs from the read order above, so reordering
            // these arguments changes the layout of the serialized response.
            mListContainer.AddCollection(mSlipInfoSC, mChqStopSC, mOnMarketSC, mOffMarketSC, mInterdepositporySC, mEarlypayInSC);
            // The container is passed by ref to the serializer, and the method returns whatever
            // the serializer produces.
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Returns Slip Information
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static SlipInfoSC FillSlipInfo(DbDataReader vDbDataReader)
        {
            // Maps the first result set to one header object, or returns null when that set is
            // empty.
            SlipInfoSC mSlipInfoSC = null;
            // An empty header set yields null. The caller treats this as one of the five empty
            // sections it checks together.
            if (vDbDataReader.HasRows == false)
                return null;

            // Only one record is taken from the header set, read through the Single extension with
            // an identity selector. Any further rows are not mapped into this object.
            DbDataRecord mRec = vDbDataReader.Single(p => p);
            // Property and column names do not always match: NENDNO is read from the NENDCHEQUENO
            // column. DDISPATCHDATE is read as a nullable date, while DISSUEDON uses the
            // non-nullable getter.
            mSlipInfoSC =
                new SlipInfoSC
                {
                    NBOOKNUMBER = mRec.GetInt32("NBOOKNUMBER"),
                    DISSUEDON = mRec.GetDateTime("DISSUEDON"),
                    NSTARTCHEQUENO = mRec.GetInt64("NSTARTCHEQUENO"),
                    NENDNO = mRec.GetInt64("NENDCHEQUENO"),
                    NTOTALCHEQUES = mRec.GetInt32("NTOTALCHEQUES"),
                    COPERATOR = mRec.GetString("COPERATOR"),
                    DDISPATCHDATE = mRec.GetNullableDateTime("DDISPATCHDATE"),
                    CDESPATCHDESC = mRec.GetString("CDESPATCHDESC"),
                    CREFERENCE = mRec.GetString("CREFERENCE"),
                    NFILETYPE = mRec.GetInt32("NFILETYPE"),
                    NFIRMNUMBER = mRec.GetInt32("NFIRMNUMBER"),
                    CCLIENTBOID = mRec.GetString("CCLIENTBOID"),
                    CCLIENTNAME = mRec.GetString("CCLIENTNAME"),
                    CDPSTATUSDESCRIPTION = mRec.GetString("CDPSTATUSDESCRIPTION"),
                    CBRANCHCODE = mRec.GetString("CBRANCHCODE"),
                    CBRANCHNAME = mRec.GetString("CBRANCHNAME"),
                    CFAMILYCODE = mRec.GetString("CFAMILYCODE"),
                    CFAMILYNAME = mRec.GetString("CFAMILYNAME"),
                    CINSTRUCTIONTYPE = mRec.GetString("CINSTRUCTIONTYPE"),
                    CSLIPNO = mRec.GetString("CSLIPNO"),
                };
            // The header object is returned to the callback before the reader moves on to the
            // on-market set.
            return mSlipInfoSC;
        }

        /// <summary>
        /// Returns Stooped slip information
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<ChqStopSC> FillStoppedSlipInfo(DbDataReader vDbDataReader)
        {
            // Maps each stop record into a ChqStopSC. The method returns null for an empty set and
            // a list otherwise.
            List<ChqStopSC> mChqStopSC = null;

            // With no stop records the method returns null, so the container receives null for
            // this section.
            if (vDbDataReader.HasRows == false)
                return null;

            // ToList reads all rows right away. This keeps the projection from running later,
            // after the borrowed reader has been released.
            mChqStopSC = vDbDataReader
                                    .Cast<DbDataRecord>()
                                    .Select(
                                        dr =>
                                        new ChqStopSC
                                        {
                                            CREMARKS = dr.GetString("CREMARKS"),
                                            COPERATOR = dr.GetString("COPERATOR"),
                                            CSLIPDESTRUCTION = dr.GetString("CSLIPDESTRUCTION"),
                                            DSTOPPEDDATE = dr.GetDateTime("DSTOPPEDDATE")
                                        }
                                      )
                                     .ToList();
            // The list is assigned to the outer variable in the callback and added to the
            // container as the second collection.
            return mChqStopSC;
        }

        /// <summary>
        /// Returns Onmarket slip info
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<OnMarketSC> FillOnMarket(DbDataReader vDbDataReader)
        {
            // Maps the on-market result set. Each row carries instruction, maker/checker, payment
            // and UCC fields.
            List<OnMarketSC> mOnMarketSC = null;

            // Empty set gives null rather than an empty list, matching the other Fill methods.
            if (vDbDataReader.HasRows == false)
                return null;

            // The serial number column NSERIALNO is read as text through the non-trimming getter,
            // unlike the other text columns. DINSTPAYMENTDATE is built as text: when the stored
            // date equals the minimum DateTime value it becomes an empty string, otherwise it is
            // formatted day/month/year, so day 5 of month 3 begins with "05/03". In this custom
            // format the slash is replaced by the current culture's date separator. ToList must
            // run here, because the caller calls NextResult right after.
            mOnMarketSC = vDbDataReader
                            .Cast<DbDataRecord>()
                            .Select(dr =>
                                    new OnMarketSC
                                    {
                                        CSERIALNO = dr.GetStringWithoutTrim("NSERIALNO"),
                                        DDATEOFISSUE = dr.GetDateTime("DDATEOFISSUE"),
                                        DEXECUTIONDATE = dr.GetDateTime("DEXECUTIONDATE"),
                                        CISINCODE = dr.GetString("CISINCODE"),
                                        CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                                        NQUANTITY = dr.GetDouble("NQUANTITY"),
                                        CEXCHANGECODE = dr.GetString("CEXCHANGECODE"),
                                        CMARKETTYPEDESC = dr.GetString("CMARKETTYPEDESC"),
                                        CSETTLEMENTTYPE = dr.GetString("CSETTLEMENTTYPE"),
                                        CCMID = dr.GetString("CCMID"),
                                        CSTATUSFLAG = dr.GetString("CSTATUSFLAG"),
                                        CREVERIFY = dr.GetString("CREVERIFY"),
                                        CINSTRUCTIONREFERENCENO = dr.GetString("CINSTRUCTIONREFERENCENO"),
                                        CCDSLPROBABLESTATUS = dr.GetString("CCDSLPROBABLESTATUS"),
                                        CMAKER = dr.GetString("CMAKER"),
                                        CCHECKER = dr.GetString("CCHECKER"),
                                        CRECHECKER = dr.GetString("CRECHECKER"),
                                        NENTRYMETHOD = dr.GetInt32("NENTRYMETHOD"),
                                        CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                                        CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                                        DINSTRUCTIONDATETIME = dr.GetDateTime("DINSTRUCTIONDATETIME"),
                                        CINSTRUCTIONDATETIME = dr.GetString("CINSTRUCTIONDATETIME"),
                                        NTRANSACTION = dr.GetInt32("NTRANSACTION"),
                                        NSUBTRANSACTION = dr.GetInt32("NSUBTRANSACTION"),
                                        NVALUE = dr.GetDouble("NVALUE"),
                                        CDORMANTCHECKER = dr.GetString("CDORMANTCHECKER"),
                                        CDORMANTVERIFY = dr.GetString("CDORMANTVERIFY"),


                                        nconsiderationamt = dr.GetDouble("nconsiderationamt"),
                                        DINSTPAYMENTDATE = dr.GetDateTime("dinstpaymentdate") == Convert.ToDateTime("01/01/0001") ? string.Empty : dr.GetDateTime("dinstpaymentdate").ToString("dd/MM/yyyy"),
                                        CINSTPAYMENTDESC = dr.GetString("cinstpaymentdesc"),
                                        CINSTPAYMENTBANKAC = dr.GetString("cinstpaymentbankac"),
                                        CINSTPAYMENTBANKNAME = dr.GetString("cinstpaymentbankname"),
                                        CINSTPAYMENTBANKBRANCH = dr.GetString("cinstpaymentbankbranch"),
                                        CINSTPAYMENTCHEQUENUMBER = dr.GetString("cinstpaymentchequenumber"),
                                        CINSTPAYMENTTRANSFREE = dr.GetString("cinstpaymenttransferee"),
                                        CUCCEXCHID = dr.GetString("CUCCEXCHID"),
                                        CUCC = dr.GetString("CUCC"),
                                        CUCCSEGMENT = dr.GetString("CUCCSEGMENT"),
                                        CUCCCMID = dr.GetString("CUCCCMID"),
                                        CUCCTMCPID = dr.GetString("CUCCTMCPID"),
                                        }
                                    ).ToList();
            // Returned before the caller advances to the interdepository set.
            return mOnMarketSC;
        }

        /// <summary>
        /// Returns offmarket slip info
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<OffMarketSC> FillOffMarket(DbDataReader vDbDataReader)
        {
            // Maps the off-market result set. Unlike the on-market mapping, several columns here
            // are read through TryGet helpers that receive the result set's column names.
            List<OffMarketSC> mOffMarketSC = null;

            // An empty set returns before the column names are fetched.
            if (vDbDataReader.HasRows == false)
                return null;

            // Column names are gathered once per result set and shared by every row's TryGet
            // calls, instead of being looked up again for each row.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            // CERRORCODE, DINSTRUCTIONDATETIME, CINSTRUCTIONDATETIME, NTRANSACTION,
            // NSUBTRANSACTION and COFFTRAN go through the TryGet helpers with the column list.
            // Everything else uses the plain getters. The counterparty fields come from columns
            // whose names contain spaces ("Cont MrkType", "Cont Set", "Cont Exc"). CEXCHSHORTCODE
            // is read from CEXCHANGECODE. The payment date uses the same empty-or-formatted rule
            // as the on-market mapping.
            mOffMarketSC = vDbDataReader
                            .Cast<DbDataRecord>()
                            .Select(dr =>
                                    new OffMarketSC
                                    {
                                        CSERIALNO = dr.GetStringWithoutTrim("NSERIALNO"),
                                        DDATEOFISSUE = dr.GetDateTime("DDATEOFISSUE"),
                                        DEXECUTIONDATE = dr.GetDateTime("DEXECUTIONDATE"),
                                        CISINCODE = dr.GetString("CISINCODE"),
                                        CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                                        NQUANTITY = dr.GetDouble("NQUANTITY"),
                                        CMARKETTYPEDESC = dr.GetString("CMARKETTYPEDESC"),
                                        CSETTLEMENTTYPE = dr.GetString("CSETTLEMENTTYPE"),
                                        CCOUNTERCDSLBOID = dr.GetString("CCOUNTERCDSLBOID"),
                                        CSTATUSFLAG = dr.GetString("CSTATUSFLAG"),
                                        CREVERIFY = dr.GetString("CREVERIFY"),
                                        CINSTRUCTIONREFERENCENO = dr.GetString("CINSTRUCTIONREFERENCENO"),
                                        CERRORCODE = dr.TryGetString("CERRORCODE", mColumns),
                                        CMAKER = dr.GetString("CMAKER"),
                                        CCHECKER = dr.GetString("CCHECKER"),
                                        CRECHECKER = dr.GetString("CRECHECKER"),
                                        NENTRYMETHOD = dr.GetInt32("NENTRYMETHOD"),
                                        CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                                        CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                                        DINSTRUCTIONDATETIME = dr.TryGetDateTime("DINSTRUCTIONDATETIME", mColumns),
                                        CINSTRUCTIONDATETIME = dr.TryGetString("CINSTRUCTIONDATETIME", mColumns),
                                        NTRANSACTION = dr.TryGetInt32("NTRANSACTION", mColumns),
                                        NSUBTRANSACTION = dr.TryGetInt32("NSUBTRANSACTION", mColumns),
                                        CCOUNTERMARKETTYPE = dr.GetString("Cont MrkType"),
                                        CCOUNTERSETTLEMENT = dr.GetString("Cont Set"),
                                        NVALUE = dr.GetDouble("NVALUE"),
                                        CEXCHSHORTCODE = dr.GetString("CEXCHANGECODE"),
                                        CCOUNTEREXCHANGE = dr.GetString("Cont Exc"),
                                        COFFTRAN = dr.TryGetString("COFFTRAN", mColumns),
                                        CDORMANTCHECKER = dr.GetString("CDORMANTCHECKER"),
                                        CDORMANTVERIFY = dr.GetString("CDORMANTVERIFY"),
                                        nconsiderationamt = dr.GetDouble("nconsiderationamt"),
                                        DINSTPAYMENTDATE = dr.GetDateTime("dinstpaymentdate") == Convert.ToDateTime("01/01/0001") ? string.Empty : dr.GetDateTime("dinstpaymentdate").ToString("dd/MM/yyyy"),
                                        CINSTPAYMENTDESC = dr.GetString("cinstpaymentdesc"),
                                        CINSTPAYMENTBANKAC = dr.GetString("cinstpaymentbankac"),
                                        CINSTPAYMENTBANKNAME = dr.GetString("cinstpaymentbankname"),
                                        CINSTPAYMENTBANKBRANCH = dr.GetString("cinstpaymentbankbranch"),
                                        CINSTPAYMENTCHEQUENUMBER = dr.GetString("cinstpaymentchequenumber"),
                                        CINSTPAYMENTTRANSFREE = dr.GetString("cinstpaymenttransferee"),
                                        CUCCEXCHID = dr.GetString("CUCCEXCHID"),
                                        CUCC = dr.GetString("CUCC"),
                                        CUCCSEGMENT = dr.GetString("CUCCSEGMENT"),
                                        CUCCCMID = dr.GetString("CUCCCMID"),
                                        CUCCTMCPID = dr.GetString("CUCCTMCPID"),
                                        }
                                    ).ToList();
            // Returned to the callback as the fourth section read. In the container it is placed
            // before the interdepository list.
            return mOffMarketSC;
        }

        /// <summary>
        /// Returns Early pay in slip information
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<EarlyPayInSC> FillEarlyPayIn(DbDataReader vDbDataReader)
        {
            // Maps the early pay-in result set, the last one read from the first query.
            List<EarlyPayInSC> mEarlyPayInSC = null;

            // An empty set returns null before any column lookup is done.
            if (vDbDataReader.HasRows == false)
                return null;

            // This column list is used for just one field, NTOTALCLOSINGRATE, the only value in
            // this mapping read through a TryGet helper.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            // Apart from NTOTALCLOSINGRATE, every column is read with the plain getters, including
            // the instruction date and transaction numbers that the off-market mapping reads
            // through TryGet. CEARLYPAYINBOID is specific to this set. The payment date again
            // becomes an empty string for the minimum DateTime and day/month/year text otherwise.
            // ToList reads all rows while the reader is still on this set.
            mEarlyPayInSC = vDbDataReader
                            .Cast<DbDataRecord>()
                            .Select(dr =>
                                    new EarlyPayInSC
                                    {
                                        CSERIALNO = dr.GetStringWithoutTrim("NSERIALNO"),
                                        DDATEOFISSUE = dr.GetDateTime("DDATEOFISSUE"),
                                        DEXECUTIONDATE = dr.GetDateTime("DEXECUTIONDATE"),
                                        CISINCODE = dr.GetString("CISINCODE"),
                                        CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                                        NQUANTITY = dr.GetDouble("NQUANTITY"),
                                        CMARKETTYPEDESC = dr.GetString("CMARKETTYPEDESC"),
                                        CSETTLEMENTTYPE = dr.GetString("CSETTLEMENTTYPE"),
                                        CCMID = dr.GetString("CCMID"),
                                        CEARLYPAYINBOID = dr.GetString("CEARLYPAYINBOID"),
                                        CSTATUSFLAG = dr.GetString("CSTATUSFLAG"),
                                        CREVERIFY = dr.GetString("CREVERIFY"),
                                        CINSTRUCTIONREFERENCENO = dr.GetString("CINSTRUCTIONREFERENCENO"),
                                        CMAKER = dr.GetString("CMAKER"),
                                        CCHECKER = dr.GetString("CCHECKER"),
                                        CRECHECKER = dr.GetString("CRECHECKER"),
                                        NENTRYMETHOD = dr.GetInt32("NENTRYMETHOD"),
                                        NTOTALCLOSINGRATE = dr.TryGetDouble("NTOTALCLOSINGRATE", mColumns),
                                        CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                                        CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                                        DINSTRUCTIONDATETIME = dr.GetDateTime("DINSTRUCTIONDATETIME"),
                                        CINSTRUCTIONDATETIME = dr.GetString("CINSTRUCTIONDATETIME"),
                                        NTRANSACTION = dr.GetInt32("NTRANSACTION"),
                                        NSUBTRANSACTION = dr.GetInt32("NSUBTRANSACTION"),
                                        CEXCHANGECODE = dr.GetString("CEXCHANGECODE"),
                                        NVALUE = dr.GetDouble("NVALUE"),
                                        CDORMANTCHECKER = dr.GetString("CDORMANTCHECKER"),
                                        CDORMANTVERIFY = dr.GetString("CDORMANTVERIFY"),
                                        nconsiderationamt = dr.GetDouble("nconsiderationamt"),
                                        DINSTPAYMENTDATE = dr.GetDateTime("dinstpaymentdate") == Convert.ToDateTime("01/01/0001") ? string.Empty : dr.GetDateTime("dinstpaymentdate").ToString("dd/MM/yyyy"),
                                        CINSTPAYMENTDESC = dr.GetString("cinstpaymentdesc"),
                                        CINSTPAYMENTBANKAC = dr.GetString("cinstpaymentbankac"),
                                        CINSTPAYMENTBANKNAME = dr.GetString("cinstpaymentbankname"),
                                        CINSTPAYMENTBANKBRANCH = dr.GetString("cinstpaymentbankbranch"),
                                        CINSTPAYMENTCHEQUENUMBER = dr.GetString("cinstpaymentchequenumber"),
                                        CINSTPAYMENTTRANSFREE = dr.GetString("cinstpaymenttransferee"),
                                        CUCCEXCHID = dr.GetString("CUCCEXCHID"),
                                        CUCC = dr.GetString("CUCC"),
                                        CUCCSEGMENT = dr.GetString("CUCCSEGMENT"),
                                        CUCCCMID = dr.GetString("CUCCCMID"),
                                        CUCCTMCPID = dr.GetString("CUCCTMCPID"),
                                        }
                                    ).ToList();
            // This is the last section mapped inside the first callback. No further NextResult is
            // issued after it.
            return mEarlyPayInSC;
        }

        /// <summary>
        /// returns interdeposit slip information
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<InterdepositorySC> FillInterdepository(DbDataReader vDbDataReader)
        {
            // Maps the interdepository result set, the third one read by the caller. It carries
            // counterparty identifiers and a status description.
            List<InterdepositorySC> mInterdepositorySC = null;

            // Empty set returns null, which counts toward the all-empty check in the caller.
            if (vDbDataReader.HasRows == false)
                return null;

            // No column list is fetched here, so every column, including instruction date and
            // transaction numbers, is read with the plain getters. Counterparty market, settlement
            // and exchange come from the spaced "Cont" columns, with CCOUNTERDPID added. COFFTRAN
            // is read from the cdescription column, not a COFFTRAN column as in the off-market
            // mapping. The payment date follows the same empty-or-formatted rule.
            mInterdepositorySC = vDbDataReader
                            .Cast<DbDataRecord>()
                            .Select(dr =>
                                    new InterdepositorySC
                                    {
                                        CSERIALNO = dr.GetStringWithoutTrim("NSERIALNO"),
                                        DDATEOFISSUE = dr.GetDateTime("DDATEOFISSUE"),
                                        DEXECUTIONDATE = dr.GetDateTime("DEXECUTIONDATE"),
                                        CISINCODE = dr.GetString("CISINCODE"),
                                        CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                                        NQUANTITY = dr.GetDouble("NQUANTITY"),
                                        CMARKETTYPEDESC = dr.GetString("CMARKETTYPEDESC"),
                                        CSETTLEMENTTYPE = dr.GetString("CSETTLEMENTTYPE"),
                                        CCOUNTERBOID = dr.GetString("CCOUNTERBOID"),
                                        CSTATUSFLAG = dr.GetString("CSTATUSFLAG"),
                                        CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                                        CREVERIFY = dr.GetString("CREVERIFY"),
                                        CINSTRUCTIONREFERENCENO = dr.GetString("CINSTRUCTIONREFERENCENO"),
                                        CSTATUSDESCRIPTION = dr.GetString("CSTATUSDESCRIPTION"),
                                        CMAKER = dr.GetString("CMAKER"),
                                        CCHECKER = dr.GetString("CCHECKER"),
                                        CRECHECKER = dr.GetString("CRECHECKER"),
                                        NENTRYMETHOD = dr.GetInt32("NENTRYMETHOD"),
                                        CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                                        DINSTRUCTIONDATETIME = dr.GetDateTime("DINSTRUCTIONDATETIME"),
                                        CINSTRUCTIONDATETIME = dr.GetString("CINSTRUCTIONDATETIME"),
                                        NTRANSACTION = dr.GetInt32("NTRANSACTION"),
                                        NSUBTRANSACTION = dr.GetInt32("NSUBTRANSACTION"),
                                        CCOUNTERMARKETTYPE = dr.GetString("Cont MrkType"),
                                        CCOUNTERSETTLEMENT = dr.GetString("Cont Set"),
                                        NVALUE = dr.GetDouble("NVALUE"),
                                        CEXCHSHORTCODE = dr.GetString("CEXCHANGECODE"),
                                        CCOUNTERDPID = dr.GetString("CCOUNTERDPID"),
                                        CCOUNTEREXCHANGE = dr.GetString("Cont Exc"),
                                        CDORMANTCHECKER = dr.GetString("CDORMANTCHECKER"),
                                        CDORMANTVERIFY = dr.GetString("CDORMANTVERIFY"),
                                        nconsiderationamt = dr.GetDouble("nconsiderationamt"),
                                        COFFTRAN = dr.GetString("cdescription"),
                                        DINSTPAYMENTDATE = dr.GetDateTime("dinstpaymentdate") == Convert.ToDateTime("01/01/0001") ? string.Empty : dr.GetDateTime("dinstpaymentdate").ToString("dd/MM/yyyy"),
                                        CINSTPAYMENTDESC = dr.GetString("cinstpaymentdesc"),
                                        CINSTPAYMENTBANKAC = dr.GetString("cinstpaymentbankac"),
                                        CINSTPAYMENTBANKNAME = dr.GetString("cinstpaymentbankname"),
                                        CINSTPAYMENTBANKBRANCH = dr.GetString("cinstpaymentbankbranch"),
                                        CINSTPAYMENTCHEQUENUMBER = dr.GetString("cinstpaymentchequenumber"),
                                        CINSTPAYMENTTRANSFREE = dr.GetString("cinstpaymenttransferee"),
                                        CUCCEXCHID = dr.GetString("CUCCEXCHID"),
                                        CUCC = dr.GetString("CUCC"),
                                        CUCCSEGMENT = dr.GetString("CUCCSEGMENT"),
                                        CUCCCMID = dr.GetString("CUCCCMID"),
                                        CUCCTMCPID = dr.GetString("CUCCTMCPID"),
                                        }
                                    ).ToList();
            // Returned to the callback, which then calls NextResult and reads the off-market set.
            return mInterdepositorySC;
        }
    }
}
