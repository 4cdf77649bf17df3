/*
 * Loads and stops depository slips for the business layer. Each public method creates a
 * StopDestroySlipDAL for the stored user and hands it a delegate that turns the returned
 * DbDataReader into lists of model objects. Those lists are packed into a ListContainer and
 * serialized by BLLCompressor into a ServiceResponse. GetStopSlip reads six result sets back to
 * back, so the order of its NextResult calls must match the order in which the DAL returns them.
 * The instruction fill helpers take an option string, and the value "POA" switches the client id
 * and name to the master POA columns.
 */
using DAL;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.SlipInformation;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Masters
{
    /// <summary>
    /// Sealed business class whose only state is the user passed to the constructor; every call
    /// builds a fresh DAL object from that user, so calls share nothing else.
    /// </summary>
    public sealed class StopDestroySlipBLL
    {
        /// <summary>
        /// Set once by the constructor and handed to every StopDestroySlipDAL built in this class.
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj
        {
            get; set;
        }

        public StopDestroySlipBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns the DAL message through vResult and a response holding six lists, any of which
        /// is null when its result set has no rows or the callback never runs.
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetStopSlip(BelmeRa.Model.Masters.StopSlipParamSC vStopSlipParamSC, out string vResult)
        {
            string vMessage = string.Empty;
            BelmeRa.Model.ServiceResponse DMATAccountDetailResponse = null;
            StopDestroySlipDAL mStopDestroySlipDAL = null;
            List<SlipInfoSC> mSlipInfoSC = null;
            ListContainer mListContainer = null;
            List<OnMarketSC> mOnMarketSC = null;
            List<OffMarketSC> mOffMarketSC = null;
            List<EarlyPayInSC> mEarlyPayInSC = null;
            List<InterdepositorySC> mInterdepositorySC = null;
            List<ChqStopSC> mChqStopSC = null;

            mStopDestroySlipDAL = new StopDestroySlipDAL(CurrUserObj);
            mListContainer = new ListContainer();

            // Reads the result sets in this order: slip info, stopped slips, on-market,
            // off-market, interdepository, early pay-in; dropping or moving a NextResult call
            // would map every later set with the wrong fill method.
            vMessage = mStopDestroySlipDAL.GetStoppedSlip(vStopSlipParamSC, delegate (DbDataReader vReader)
            {
                mSlipInfoSC = FillSlipInfo(vReader);

                vReader.NextResult();
                mChqStopSC = FillAllStoppedSlip(vReader);

                vReader.NextResult();
                // COPTION is passed to each instruction fill so that "POA" reads CMASTERPOAID and
                // CACCOUNTNAME instead of the client BO id and name.
                mOnMarketSC = FillOnMarket(vReader, vStopSlipParamSC.COPTION);

                vReader.NextResult();
                mOffMarketSC = FillOffMarket(vReader, vStopSlipParamSC.COPTION);

                vReader.NextResult();
                mInterdepositorySC = FillInterdepository(vReader, vStopSlipParamSC.COPTION);

                vReader.NextResult();
                mEarlyPayInSC = FillEarlyPayIn(vReader, vStopSlipParamSC.COPTION);
            });

            vResult = vMessage;
            // Callers find each list by its position, and here early pay-in comes before
            // interdepository, which is the reverse of the order they were read in.
            mListContainer.AddCollection(new object[] { mSlipInfoSC, mChqStopSC, mOnMarketSC, mOffMarketSC, mEarlyPayInSC, mInterdepositorySC });
            DMATAccountDetailResponse = BLLCompressor.Serialize(ref mListContainer);
            return DMATAccountDetailResponse;
        }

        /// <summary>
        /// Reads a single result set of stopped slips for the firm and window type and returns it
        /// as the only list in the container.
        /// </summary>
        public ServiceResponse GetAllStoppedSlip(int vFirmNumber, WindowType vWindowType)
        {
            ServiceResponse mServiceResponse = null;
            StopDestroySlipDAL mStopDestroySlipDAL = null;
            List<ChqStopSC> mChqStopSC = null;
            ListContainer mListContainer = new ListContainer();

            mStopDestroySlipDAL = new StopDestroySlipDAL(CurrUserObj);

            mStopDestroySlipDAL.GetAllStoppedSlip(vFirmNumber, vWindowType, delegate (DbDataReader vReader)
            {
                mChqStopSC = FillAllStoppedSlip(vReader);
            });
            // FillAllStoppedSlip gives null when the result set has no rows, so both the null case
            // and the empty case report "No Data Found" through DALException.SendMessage.
            if (mChqStopSC == null)
                DALException.SendMessage("No Data Found");
            if (mChqStopSC.Count == 0)
                DALException.SendMessage("No Data Found");
            mListContainer.AddCollection(new object[] { mChqStopSC });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Reads one result set and picks its mapper from vSlipInfoSC.NFILETYPE through
        /// InstructionTypeSC.GetInstructionType; the container then holds at most one list, or none
        /// if the type matches no case.
        /// </summary>
        public ServiceResponse GetAllInstructions(SlipInfoSC vSlipInfoSC, int vStartSlipNo, int vEndSlipNo, WindowType vWindowType)
        {
            ServiceResponse mServiceResponse = null;
            StopDestroySlipDAL mStopDestroySlipDAL = null;
            ListContainer mListContainer = null;

            mStopDestroySlipDAL = new StopDestroySlipDAL(CurrUserObj);

            mListContainer = new ListContainer();

            mStopDestroySlipDAL.GetAllInstruction(vSlipInfoSC, vStartSlipNo, vEndSlipNo, vWindowType, delegate (DbDataReader vReader)
            {
                // An empty option is passed to every fill here, so client id and name always come
                // from CCLIENTBOID and CCLIENTNAME, never the POA columns.
                switch (InstructionTypeSC.GetInstructionType(vSlipInfoSC.NFILETYPE))
                {
                    case Instructions.OnMarket:
                        List<OnMarketSC> mOnMarketSC = FillOnMarket(vReader, "");
                        mListContainer.AddCollection(new object[] { mOnMarketSC });
                        break;
                    case Instructions.OffMarket:
                        List<OffMarketSC> mOffMarketSC = FillOffMarket(vReader, "");
                        mListContainer.AddCollection(new object[] { mOffMarketSC });
                        break;
                    case Instructions.EarlyPayIn:
                        List<EarlyPayInSC> mEarlyPayInSC = FillEarlyPayIn(vReader, "");
                        mListContainer.AddCollection(new object[] { mEarlyPayInSC });
                        break;
                    case Instructions.Interdepository:
                        List<InterdepositorySC> mInterdepositorySC = FillInterdepository(vReader, "");
                        mListContainer.AddCollection(new object[] { mInterdepositorySC });
                        break;
                }
            });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Passes the stop request, action code, slip number and operator to the DAL and returns
        /// its message unchanged.
        /// </summary>
        public string StopCheck(StopSlipParamSC vStopSlip, string vUact, int vSlipNo, string vOperator)
        {
            string vMessage = string.Empty;
            StopDestroySlipDAL mStopDestroySlipDAL = new StopDestroySlipDAL(CurrUserObj);
            vMessage = mStopDestroySlipDAL.StopCheck(vStopSlip, vUact, vSlipNo, vOperator);
            return vMessage;
        }

        /// <summary>
        /// Builds combo-box source data with "Cancel Description" as the display column and "Cancel
        /// Code" as the value column.
        /// </summary>
        public ServiceResponse GetCancelComboList()
        {

            ListContainer mListContainer = null;
            StopDestroySlipDAL mDMATAccountDetailDAL = new StopDestroySlipDAL(CurrUserObj);

            mDMATAccountDetailDAL.GetCancelComboList(delegate (DbDataReader vReader)
            {
                // The container is created only inside the callback, so mListContainer stays null
                // unless the DAL invokes it.
                mListContainer = new ListContainer
                {
                    BLLHelper.FillComboBoxSource(vReader, "Cancel Description", "Cancel Code", false)
                };


            });

            return BLLCompressor.Serialize(ref mListContainer);

        }


        /// <summary>
        /// Maps the one-letter book type to its label: "L" gives Loose, "N" gives Normal and "O"
        /// gives Other. Any other value, including null, falls to default and gives null.
        /// </summary>
        private static string GetDisBookDescription(string vDisBookType)
        {
            switch (vDisBookType)
            {
                case "L": return "Loose";
                case "N": return "Normal";
                case "O": return "Other";
                default: return null;
            }
        }
        /// <summary>
        /// Maps slip rows to SlipInfoSC and returns null instead of an empty list when the result
        /// set has no rows. The column names are read once and passed to every TryGet helper.
        /// NENDNO is filled from the NENDCHEQUENO column, and CDISBOOKTYPE holds the label from
        /// GetDisBookDescription rather than the raw code.
        /// </summary>
        private static List<SlipInfoSC> FillSlipInfo(DbDataReader vDbDataReader)
        {
            string[] mColumns; //CA1804: 11/5/2016
            List<SlipInfoSC> mList = null;

            if (!vDbDataReader.HasRows)
                return null;

            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            // ToList reads every row before returning, which must happen before the caller calls
            // NextResult on the same reader.
            mList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                     select new SlipInfoSC
                     {
                         DISSUEDON = ReaderHelper.TryGetDateTime(dr, "DISSUEDON", mColumns),
                         NBOOKNUMBER = ReaderHelper.TryGetInt32(dr, "NBOOKNUMBER", mColumns),
                         NSTARTCHEQUENO = ReaderHelper.TryGetInt64(dr, "NSTARTCHEQUENO", mColumns),
                         NENDNO = ReaderHelper.TryGetInt64(dr, "NENDCHEQUENO", mColumns),
                         NTOTALCHEQUES = ReaderHelper.TryGetInt32(dr, "NTOTALCHEQUES", mColumns),
                         CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", mColumns),
                         CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME", mColumns),
                         CACCOUNTNAME = ReaderHelper.TryGetString(dr, "CACCOUNTNAME", mColumns),
                         CMASTERPOAID = ReaderHelper.TryGetString(dr, "CMASTERPOAID", mColumns),
                         CBRANCHCODE = ReaderHelper.TryGetString(dr, "CBRANCHCODE", mColumns),
                         CBRANCHNAME = ReaderHelper.TryGetString(dr, "CBRANCHNAME", mColumns),
                         CFAMILYCODE = ReaderHelper.TryGetString(dr, "CFAMILYCODE", mColumns),
                         CFAMILYNAME = ReaderHelper.TryGetString(dr, "CFAMILYNAME", mColumns),
                         NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                         COPERATOR = ReaderHelper.TryGetString(dr, "COPERATOR", mColumns),
                         CDISBOOKTYPE = GetDisBookDescription(ReaderHelper.TryGetString(dr, "CDISBOOKTYPE", mColumns))
                     }).ToList();
            return mList;
        }
        /// <summary>
        /// Maps stopped-slip rows to ChqStopSC, or returns null when there are no rows. The display
        /// start and end numbers join the untrimmed CSLIPNO text to the untrimmed number text; for
        /// example, "AB" and "1001" give "AB1001".
        /// </summary>
        private static List<ChqStopSC> FillAllStoppedSlip(DbDataReader vDbDataReader)
        {
            string[] mColumns; //CA1804: 11/5/2016
            List<ChqStopSC> mList = null;

            if (!vDbDataReader.HasRows)
                return null;

            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            mList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                     select new ChqStopSC
                     {
                         // DDATEOFRECEIPT falls back to DSTOPPEDDATE when the receipt date reads
                         // as DateTime.MinValue; otherwise the receipt date is kept.
                         DSTOPPEDDATE = ReaderHelper.TryGetDateTime(dr, "DSTOPPEDDATE", mColumns),

                         CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", mColumns),
                         CMASTERPOAID = ReaderHelper.TryGetString(dr, "CMASTERPOAID", mColumns),
                         NSTARTCHEQUENO = ReaderHelper.TryGetInt32(dr, "NSTARTCHEQUENO", mColumns),
                         NENDCHEQUENO = ReaderHelper.TryGetInt32(dr, "NENDCHEQUENO", mColumns),
                         COPERATOR = ReaderHelper.TryGetString(dr, "COPERATOR", mColumns),

                         CSLIPDESTRUCTION = ReaderHelper.TryGetString(dr, "CSLIPDESTRUCTION", mColumns),

                         CREMARKS = ReaderHelper.TryGetString(dr, "CREMARKS", mColumns),

                         CSTARTCHEQUENO = ReaderHelper.TryGetStringWithoutTrim(dr, "CSLIPNO", mColumns) +
                                          ReaderHelper.TryGetStringWithoutTrim(dr, "NSTARTCHEQUENO", mColumns),

                         CENDCHEQUENO = ReaderHelper.TryGetStringWithoutTrim(dr, "CSLIPNO", mColumns) +
                                        ReaderHelper.TryGetStringWithoutTrim(dr, "NENDCHEQUENO", mColumns),

                         DDATEOFRECEIPT = ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT", mColumns) == DateTime.MinValue ?
                                          ReaderHelper.TryGetDateTime(dr, "DSTOPPEDDATE", mColumns) :
                                          ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT", mColumns),

                     }).ToList();
            return mList;
        }
        /// <summary>
        /// Maps on-market instruction rows, or returns null when there are no rows. Unlike the slip
        /// mappers, it passes no column list to the ReaderHelper Get calls. When vOption is "POA",
        /// the client id and name come from CMASTERPOAID and CACCOUNTNAME; any other value,
        /// including "", uses CCLIENTBOID and CCLIENTNAME.
        /// </summary>
        private List<OnMarketSC> FillOnMarket(DbDataReader vDbDataReader, string vOption)
        {
            List<OnMarketSC> mList = null;

            if (!vDbDataReader.HasRows)
                return null;

            mList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                     select new OnMarketSC
                     {
                         // The serial number is kept as untrimmed text from NSERIALNO, and the
                         // exchange code is read from the CEXCHCODE column.
                         CSERIALNO = ReaderHelper.GetStringWithoutTrim(dr, "NSERIALNO"),
                         DDATEOFISSUE = ReaderHelper.GetDateTime(dr, "DDATEOFISSUE"),
                         DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE"),
                         CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                         CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                         NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                         CEXCHANGECODE = ReaderHelper.GetString(dr, "CEXCHCODE"),
                         CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                         CSETTLEMENTTYPE = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE"),
                         CCMID = ReaderHelper.GetString(dr, "CCMID"),
                         CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                         CREVERIFY = ReaderHelper.GetString(dr, "CREVERIFY"),
                         CINSTRUCTIONREFERENCENO = ReaderHelper.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                         CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                         CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                         CRECHECKER = ReaderHelper.GetString(dr, "CRECHECKER"),
                         NENTRYMETHOD = ReaderHelper.GetInt32(dr, "NENTRYMETHOD"),
                         CCLIENTBOID = vOption == "POA" ? ReaderHelper.GetString(dr, "CMASTERPOAID") : ReaderHelper.GetString(dr, "CCLIENTBOID"),
                         CCLIENTNAME = vOption == "POA" ? ReaderHelper.GetString(dr, "CACCOUNTNAME") : ReaderHelper.GetString(dr, "CCLIENTNAME"),
                     }).ToList();
            return mList;
        }
        /// <summary>
        /// Same mapping and POA rule as FillOnMarket, but it puts CEXCHCODE into CEXCHSHORTCODE and
        /// reads the counter CDSL BO id instead of CCMID.
        /// </summary>
        private List<OffMarketSC> FillOffMarket(DbDataReader vDbDataReader, string vOption)
        {
            List<OffMarketSC> mList = null;

            if (!vDbDataReader.HasRows)
                return null;
            mList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                     select new OffMarketSC
                     {
                         // The field set differs from the on-market row only in the exchange short
                         // code and CCOUNTERCDSLBOID.
                         CSERIALNO = ReaderHelper.GetStringWithoutTrim(dr, "NSERIALNO"),
                         DDATEOFISSUE = ReaderHelper.GetDateTime(dr, "DDATEOFISSUE"),
                         DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE"),
                         CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                         CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                         NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                         CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHCODE"),
                         CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                         CSETTLEMENTTYPE = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE"),
                         CCOUNTERCDSLBOID = ReaderHelper.GetString(dr, "CCOUNTERCDSLBOID"),
                         CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                         CREVERIFY = ReaderHelper.GetString(dr, "CREVERIFY"),
                         CINSTRUCTIONREFERENCENO = ReaderHelper.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                         CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                         CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                         CRECHECKER = ReaderHelper.GetString(dr, "CRECHECKER"),
                         NENTRYMETHOD = ReaderHelper.GetInt32(dr, "NENTRYMETHOD"),
                         CCLIENTBOID = vOption == "POA" ? ReaderHelper.GetString(dr, "CMASTERPOAID") : ReaderHelper.GetString(dr, "CCLIENTBOID"),
                         CCLIENTNAME = vOption == "POA" ? ReaderHelper.GetString(dr, "CACCOUNTNAME") : ReaderHelper.GetString(dr, "CCLIENTNAME"),
                     }).ToList();
            return mList;
        }
        /// <summary>
        /// Same mapping and POA rule as the other instruction fills, with the counter DP id and
        /// counter BO id added for interdepository rows.
        /// </summary>
        private List<InterdepositorySC> FillInterdepository(DbDataReader vDbDataReader, string vOption)
        {
            List<InterdepositorySC> mList = null;

            if (!vDbDataReader.HasRows)
                return null;
            mList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                     select new InterdepositorySC
                     {
                         // CCOUNTERDPID and CCOUNTERBOID are the fields that set this row apart;
                         // the rest matches the off-market mapping.
                         CSERIALNO = ReaderHelper.GetStringWithoutTrim(dr, "NSERIALNO"),
                         DDATEOFISSUE = ReaderHelper.GetDateTime(dr, "DDATEOFISSUE"),
                         DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE"),
                         CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                         CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                         NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                         CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHCODE"),
                         CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                         CSETTLEMENTTYPE = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE"),
                         CCOUNTERDPID = ReaderHelper.GetString(dr, "CCOUNTERDPID"),
                         CCOUNTERBOID = ReaderHelper.GetString(dr, "CCOUNTERBOID"),
                         CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                         CREVERIFY = ReaderHelper.GetString(dr, "CREVERIFY"),
                         CINSTRUCTIONREFERENCENO = ReaderHelper.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                         CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                         CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                         CRECHECKER = ReaderHelper.GetString(dr, "CRECHECKER"),
                         NENTRYMETHOD = ReaderHelper.GetInt32(dr, "NENTRYMETHOD"),
                         CCLIENTBOID = vOption == "POA" ? ReaderHelper.GetString(dr, "CMASTERPOAID") : ReaderHelper.GetString(dr, "CCLIENTBOID"),
                         CCLIENTNAME = vOption == "POA" ? ReaderHelper.GetString(dr, "CACCOUNTNAME") : ReaderHelper.GetString(dr, "CCLIENTNAME"),
                     }).ToList();
            return mList;
        }
        /// <summary>
        /// Same mapping and POA rule as FillOnMarket, adding CEARLYPAYINBOID next to CCMID.
        /// </summary>
        private List<EarlyPayInSC> FillEarlyPayIn(DbDataReader vDbDataReader, string vOption)
        {
            List<EarlyPayInSC> mList = null;

            if (!vDbDataReader.HasRows)
                return null;
            mList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                     select new EarlyPayInSC
                     {
                         // The field set is the on-market one plus CEARLYPAYINBOID.
                         CSERIALNO = ReaderHelper.GetStringWithoutTrim(dr, "NSERIALNO"),
                         DDATEOFISSUE = ReaderHelper.GetDateTime(dr, "DDATEOFISSUE"),
                         DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE"),
                         CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                         CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                         NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                         CEXCHANGECODE = ReaderHelper.GetString(dr, "CEXCHCODE"),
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
                         CCLIENTBOID = vOption == "POA" ? ReaderHelper.GetString(dr, "CMASTERPOAID") : ReaderHelper.GetString(dr, "CCLIENTBOID"),
                         CCLIENTNAME = vOption == "POA" ? ReaderHelper.GetString(dr, "CACCOUNTNAME") : ReaderHelper.GetString(dr, "CCLIENTNAME"),
                     }).ToList();
            // A list with at least one entry, since the no-rows case already returned null.
            return mList;
        }
    }
}
