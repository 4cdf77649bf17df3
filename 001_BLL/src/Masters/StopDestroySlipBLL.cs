/*
 * Turns depository-slip queries into compressed service responses for a client or a
 * power-of-attorney holder. Each public method creates a fresh StopDestroySlipDAL with the current
 * user and gives it a callback that receives a DbDataReader. Inside that callback, the Fill
 * methods map rows into SlipInformation model lists. The lists are packed into a ListContainer in
 * a fixed order and passed through BLLCompressor.Serialize, so callers find each list by its
 * position. Every Fill method yields null, not an empty list, for a result set with no rows. The
 * option string "POA" switches the client id and name to the power-of-attorney columns.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Model;
using DAL.DALBase;
using DAL;
using Model.Masters;
using DAL.Masters;
using Model.Authentication;
using System.Data;

namespace BLL.Masters
{
    /// <summary>
    /// Holds no state except the user it was built with, and each public method creates its own
    /// StopDestroySlipDAL, so no reader or list outlives a single call.
    /// </summary>
    public sealed class StopDestroySlipBLL
    {
        #region Properties

        /// <summary>
        /// This user is passed to every StopDestroySlipDAL this class creates; in the code here it
        /// is set only by the constructor.
        /// </summary>
        private UserSC  CurrUserObj { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// The user object is stored as given, with no null check in this layer.
        /// </summary>
        public StopDestroySlipBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion
        //Stop Slip Page - first step
        public ServiceResponse GetStopSlip(StopSlipParamSC vStopSlipParamSC, out string vResult)
        {
            string mResult = string.Empty;
            ServiceResponse mServiceResponse = null;
            StopDestroySlipDAL mStopDestroySlipDAL = null;
            List<Model.Masters.SlipInformation.SlipInfoSC> mSlipInfoSC = null;
            ListContainer mListContainer = null;
            List<Model.Masters.SlipInformation.OnMarketSC> mOnMarketSC = null;
            List<Model.Masters.SlipInformation.OffMarketSC> mOffMarketSC = null;
            List<Model.Masters.SlipInformation.EarlyPayInSC> mEarlyPayInSC = null;
            List<Model.Masters.SlipInformation.InterdepositorySC> mInterdepositorySC = null;
            List<Model.Masters.SlipInformation.ChqStopSC> mChqStopSC = null;

            // One DAL call returns six result sets, read in this order: slip details, stopped
            // ranges, then on-market, off-market, inter-depository and early pay-in entries.
            mStopDestroySlipDAL = new StopDestroySlipDAL(CurrUserObj);
            mListContainer = new ListContainer();

            mResult = mStopDestroySlipDAL.GetStoppedSlip(vStopSlipParamSC, vReader =>
            {
                // Each Fill method ends in ToList, so every row of the current set is read before
                // NextResult moves on; a lazy query left unread here would later be enumerated
                // against a different result set.
                mSlipInfoSC = StopDestroySlipBLL.FillSlipInfo(vReader);
                // Every NextResult call is unconditional, so the procedure must return all six
                // sets in this exact order even when some are empty; an empty set makes its Fill
                // method return null.
                vReader.NextResult();
                mChqStopSC = StopDestroySlipBLL.FillAllStoppedSlip(vReader);
                vReader.NextResult();
                // COPTION reaches only the four instruction fillers; when it is exactly "POA"
                // their client id and name come from CMASTERPOAID and CACCOUNTNAME, and otherwise
                // from CCLIENTBOID and CCLIENTNAME.
                mOnMarketSC = FillOnMarket(vReader, vStopSlipParamSC.COPTION);
                vReader.NextResult();
                mOffMarketSC = FillOffMarket(vReader, vStopSlipParamSC.COPTION);
                vReader.NextResult();
                mInterdepositorySC = FillInterdepository(vReader, vStopSlipParamSC.COPTION);
                vReader.NextResult();
                mEarlyPayInSC = FillEarlyPayIn(vReader, vStopSlipParamSC.COPTION);
            });
            // vResult is copied from the DAL's return value after the callback has run, and this
            // layer does not inspect it.
            vResult = mResult;
            // The container order differs from the read order: early pay-in sits at index 4 and
            // inter-depository at index 5, so callers must index by this array, not by result-set
            // order. A list that came back null still takes its slot.
            mListContainer.AddCollection(new object[] { mSlipInfoSC, mChqStopSC, mOnMarketSC, mOffMarketSC, mEarlyPayInSC, mInterdepositorySC });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        //Load All Stopped Slip
        public ServiceResponse GetAllStoppedSlip(int vFirmNumber, WindowType vWindowType)
        {
            // The DAL returns one result set of stopped slip ranges for the given firm number and
            // window type.
            ServiceResponse mServiceResponse = null;
            StopDestroySlipDAL mStopDestroySlipDAL = null;
            ListContainer mListContainer = null;
            List<Model.Masters.SlipInformation.ChqStopSC> mChqStopSC = null;

            mListContainer = new ListContainer();

            mStopDestroySlipDAL = new StopDestroySlipDAL(CurrUserObj);

            mStopDestroySlipDAL.GetAllStoppedSlip(vFirmNumber, vWindowType, vReader =>
            {
                mChqStopSC = StopDestroySlipBLL.FillAllStoppedSlip(vReader);
            });

            // FillAllStoppedSlip returns null for a set with no rows, so both null and a zero
            // count lead to the "No Data Found" message.
            if (mChqStopSC == null || mChqStopSC.Count == 0)
                DALException.SendMessage("No Data Found");

            mListContainer.AddCollection(new object[] { mChqStopSC });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        //Destroy Slip Page - first step
        public ServiceResponse GetAllInstructions(Model.Masters.SlipInformation.SlipInfoSC vSlipInfoSC, int vStartSlipNo, int vEndSlipNo, WindowType vWindowType)
        { 
            // Only the first result set is read, and the slip's instruction type decides which
            // filler maps it; the slip range and window type are simply forwarded to the DAL.
            ServiceResponse mServiceResponse = null;
            StopDestroySlipDAL mStopDestroySlipDAL = null;
            ListContainer mListContainer = null;

            mStopDestroySlipDAL = new StopDestroySlipDAL(CurrUserObj);
            mListContainer = new ListContainer();

            mStopDestroySlipDAL.GetAllInstruction(vSlipInfoSC, vStartSlipNo, vEndSlipNo, vWindowType, vReader =>
            {
                // NFILETYPE is converted by InstructionTypeSC.GetInstructionType and cast to
                // Instructions; a type not matched below adds no list, so the serialized container
                // is then empty.
                switch ((Instructions)Model.InstructionTypeSC.GetInstructionType(vSlipInfoSC.NFILETYPE))
                {
                    case Instructions.OnMarket:
                        List<Model.Masters.SlipInformation.OnMarketSC> mOnMarketSC = null;
                        // An empty option string means that on this page the client id and name
                        // always come from CCLIENTBOID and CCLIENTNAME, never from the
                        // power-of-attorney columns.
                        mOnMarketSC = FillOnMarket(vReader, "");
                        mListContainer.AddCollection(new object[] { mOnMarketSC });
                        break;
                    case Instructions.OffMarket:
                        List<Model.Masters.SlipInformation.OffMarketSC> mOffMarketSC = null;
                        mOffMarketSC = FillOffMarket(vReader, "");
                        mListContainer.AddCollection(new object[] { mOffMarketSC });
                        break;
                    case Instructions.EarlyPayIn:
                        List<Model.Masters.SlipInformation.EarlyPayInSC> mEarlyPayInSC = null;
                        mEarlyPayInSC = FillEarlyPayIn(vReader, "");
                        mListContainer.AddCollection(new object[] { mEarlyPayInSC });
                        break;
                    // InternalTransfer rows are mapped with the inter-depository filler and its
                    // InterdepositorySC model.
                    case Instructions.InternalTransfer:
                        List<Model.Masters.SlipInformation.InterdepositorySC> mInterdepositorySC = null;
                        mInterdepositorySC = FillInterdepository(vReader, "");
                        mListContainer.AddCollection(new object[] { mInterdepositorySC });
                        break;
                }
            });

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// The DAL's result string is returned unchanged; no check or mapping happens in this
        /// layer.
        /// </summary>
        public string StopCheck(StopSlipParamSC vStopSlip, string vUact, int vSlipNo, string vOperator)
        {
            string Result = string.Empty;
            StopDestroySlipDAL mStopDestroySlipDAL = new StopDestroySlipDAL(CurrUserObj);
            Result = mStopDestroySlipDAL.StopCheck(vStopSlip, vUact, vSlipNo, vOperator);

            return Result;
        }

        public ServiceResponse GetCancelComboList()
        {
            ListContainer Result = null;
            // The container is created only inside the callback, so Result stays null if the DAL
            // never invokes it.
            new StopDestroySlipDAL(CurrUserObj).GetCancelComboList(vReader =>
            {
                Result = new ListContainer();
                // The combo source is built from the "Cancel Description" and "Cancel Code"
                // columns, and the false flag is passed to FillComboBoxSource as is.
                Result.Add(BLLHelper.FillComboBoxSource(vReader, "Cancel Description", "Cancel Code", false));
            });
            return BLLCompressor.Serialize(ref Result);
        }

        /// <summary>
        /// The single-letter book type is mapped to its label, for example "N" gives "Normal". Any
        /// other value, including null or a lower-case "n", returns null because the switch
        /// compares exact strings.
        /// </summary>
        static string GetDisBookDescription(string vDisBookType)
        {
            switch (vDisBookType)
            {
                case "L": return "Loose";
                case "N": return "Normal";
                case "O": return "Other";
            }
            return null;
        }

        static List<Model.Masters.SlipInformation.SlipInfoSC> FillSlipInfo(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<Model.Masters.SlipInformation.SlipInfoSC> mList = null;
            // With no rows this returns null rather than an empty list, and the caller puts that
            // null into its container slot.
            if (!vDbDataReader.HasRows) return null;
            // Column names are collected once per result set and passed to every TryGet call, so
            // the list is built once, not once per row.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // Enumerating a DbDataReader yields one DbDataRecord per row; ToList reads them all
            // now, before the caller advances the reader.
            mList = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr =>
            {
                // NENDNO is filled from the NENDCHEQUENO column. CDISBOOKTYPE holds the label from
                // GetDisBookDescription rather than the raw code, so an unknown code leaves it
                // null.
                return new Model.Masters.SlipInformation.SlipInfoSC()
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
                };
            }).ToList();

            return mList;
        }

        /// <summary>
        /// Shared by GetStopSlip and GetAllStoppedSlip; it maps each stopped-range row into a
        /// ChqStopSC.
        /// </summary>
        static List<Model.Masters.SlipInformation.ChqStopSC> FillAllStoppedSlip(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<Model.Masters.SlipInformation.ChqStopSC> mList = null;
            // The same null-on-no-rows rule applies here, and GetAllStoppedSlip depends on it for
            // its "No Data Found" check.
            if (!vDbDataReader.HasRows) return null;
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            mList = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr =>
            {
                // CSTARTCHEQUENO and CENDCHEQUENO join the untrimmed CSLIPNO text with the
                // untrimmed number text; for example "AB" and "1001" give "AB1001", and "AB "
                // would give "AB 1001". DDATEOFRECEIPT falls back to DSTOPPEDDATE whenever the
                // receipt date reads as default(DateTime).
                return new Model.Masters.SlipInformation.ChqStopSC()
                {
                    DSTOPPEDDATE = ReaderHelper.TryGetDateTime(dr, "DSTOPPEDDATE", mColumns),
                    CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", mColumns),
                    CMASTERPOAID = ReaderHelper.TryGetString(dr, "CMASTERPOAID", mColumns),
                    NSTARTCHEQUENO = ReaderHelper.TryGetInt32(dr, "NSTARTCHEQUENO", mColumns),
                    NENDCHEQUENO = ReaderHelper.TryGetInt32(dr, "NENDCHEQUENO", mColumns),
                    COPERATOR = ReaderHelper.TryGetString(dr, "COPERATOR", mColumns),
                    CSLIPDESTRUCTION = ReaderHelper.TryGetString(dr, "CSLIPDESTRUCTION", mColumns),
                    CREMARKS = ReaderHelper.TryGetString(dr, "CREMARKS", mColumns),
                    CSTARTCHEQUENO = string.Join("", new string[] { ReaderHelper.TryGetStringWithoutTrim(dr, "CSLIPNO", mColumns), ReaderHelper.TryGetStringWithoutTrim(dr, "NSTARTCHEQUENO", mColumns) }),
                    CENDCHEQUENO = string.Join("", new string[] { ReaderHelper.TryGetStringWithoutTrim(dr, "CSLIPNO", mColumns), ReaderHelper.TryGetStringWithoutTrim(dr, "NENDCHEQUENO", mColumns) }),
                    DDATEOFRECEIPT = (ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT", mColumns) == default(DateTime) ? ReaderHelper.TryGetDateTime(dr, "DSTOPPEDDATE", mColumns) : ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT", mColumns))
                };
            }).ToList();

            return mList;
        }

        /// <summary>
        /// Declared as an instance method, though it uses no instance state. Unlike FillSlipInfo,
        /// it reads columns by name through ReaderHelper Get calls without a column-name list.
        /// </summary>
        List<Model.Masters.SlipInformation.OnMarketSC> FillOnMarket(System.Data.Common.DbDataReader vDbDataReader, string vOption)
        {
            List<Model.Masters.SlipInformation.OnMarketSC> mList = null;
            if (!vDbDataReader.HasRows) return null;

            // ToList again drains the current result set before GetStopSlip calls NextResult.
            mList = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr =>
            {
                // NSERIALNO is read as untrimmed text into CSERIALNO and CEXCHCODE goes into
                // CEXCHANGECODE; CCMID is read only here and in FillEarlyPayIn.
                return new Model.Masters.SlipInformation.OnMarketSC
                {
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
                    CCLIENTNAME = vOption == "POA" ? ReaderHelper.GetString(dr, "CACCOUNTNAME") : ReaderHelper.GetString(dr, "CCLIENTNAME")
                };

            }).ToList();

            return mList;
        }

        /// <summary>
        /// Follows the same pattern as FillOnMarket, including the null return for an empty set and
        /// the "POA" switch for client id and name.
        /// </summary>
        List<Model.Masters.SlipInformation.OffMarketSC> FillOffMarket(System.Data.Common.DbDataReader vDbDataReader, string vOption)
        {
            List<Model.Masters.SlipInformation.OffMarketSC> mList = null;
            // With any option other than exactly "POA", including "" or "poa", the client columns
            // are used for every row.
            if (!vDbDataReader.HasRows) return null;

            mList = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr =>
            {
                // The mapping differs from FillOnMarket in two ways: CEXCHCODE goes into
                // CEXCHSHORTCODE, and the counterparty is read from CCOUNTERCDSLBOID instead of
                // CCMID.
                return new Model.Masters.SlipInformation.OffMarketSC
                {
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
                    CCLIENTNAME = vOption == "POA" ? ReaderHelper.GetString(dr, "CACCOUNTNAME") : ReaderHelper.GetString(dr, "CCLIENTNAME")
                };

            }).ToList();

            return mList;
        }

        /// <summary>
        /// Used both for the inter-depository set in GetStopSlip and for InternalTransfer slips in
        /// GetAllInstructions.
        /// </summary>
        List<Model.Masters.SlipInformation.InterdepositorySC> FillInterdepository(System.Data.Common.DbDataReader vDbDataReader, string vOption)
        {
            List<Model.Masters.SlipInformation.InterdepositorySC> mList = null;
            // An empty set returns null, as in the other fillers.
            if (!vDbDataReader.HasRows) return null;

            mList = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr =>
            {
                // Like FillOffMarket, but the counterparty is read as two columns, CCOUNTERDPID
                // and CCOUNTERBOID.
                return new Model.Masters.SlipInformation.InterdepositorySC
                {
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
                    CCLIENTNAME = vOption == "POA" ? ReaderHelper.GetString(dr, "CACCOUNTNAME") : ReaderHelper.GetString(dr, "CCLIENTNAME")
                };

            }).ToList();

            return mList;
        }

        /// <summary>
        /// In GetStopSlip this reads the last of the six result sets, so no NextResult follows it
        /// there.
        /// </summary>
        List<Model.Masters.SlipInformation.EarlyPayInSC> FillEarlyPayIn(System.Data.Common.DbDataReader vDbDataReader, string vOption)
        {
            List<Model.Masters.SlipInformation.EarlyPayInSC> mList = null;
            if (!vDbDataReader.HasRows) return null;

            mList = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr =>
            {
                // Keeps CCMID and CEXCHANGECODE as FillOnMarket does, and adds CEARLYPAYINBOID.
                return new Model.Masters.SlipInformation.EarlyPayInSC
                {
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
                    CCLIENTNAME = vOption == "POA" ? ReaderHelper.GetString(dr, "CACCOUNTNAME") : ReaderHelper.GetString(dr, "CCLIENTNAME")
                };

            }).ToList();

            // The list holds one entry per row in reader order; nothing is sorted or filtered in
            // this layer.
            return mList;
        }
    }
}
