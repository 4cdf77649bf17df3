/*
 * Serves the account closing and transfer screens in the business layer. Each public method
 * creates an AccountClosingTransferDAL for the current user and passes it a callback that reads
 * one or more result sets from a DbDataReader. The private Fill helpers map those rows into model
 * objects, and the results are packed into a ListContainer that BLLCompressor turns into a
 * ServiceResponse. Inside a callback, NextResult must be called between sets in the order the data
 * layer returns them, because each Fill helper reads named columns of whatever set is current.
 * Some lookups call DALException.SendMessage when a client status or missing closure setup blocks
 * the action.
 */
using System;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DAL;
using DAL.Masters;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Transactions;

namespace BLL.Masters
{
    /// <summary>
    /// Holds no state between calls other than the user, so its public methods can be called in any
    /// order.
    /// </summary>
    public sealed class AccountClosingTransferBLL
    {
        /// <summary>
        /// Set once by the constructor and handed to every AccountClosingTransferDAL this class
        /// creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public AccountClosingTransferBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Reads four result sets in a fixed order: closure types, closure balance options,
        /// transfer codes, then reason codes. vFormOption is passed unchanged to the data layer.
        /// </summary>
        public ServiceResponse GetAccountClosingDefaultDetails(string vFormOption)
        {
            ServiceResponse mServiceResponse = null;
            ComboBoxSource mClosureType = null;
            ComboBoxSource mClosureBalance = null;
            ComboBoxSource mTransferCodes = null;
            ListContainer mListContainer = new ListContainer();
            List<AcTransferReasonSC> mAcTransferReasonSCList = null;

            AccountClosingTransferDAL mAccountClosingTransferDAL = new AccountClosingTransferDAL(CurrUserObj);
            mAccountClosingTransferDAL.GetAccountClosingDefaultDetails(vFormOption, vReader =>
           {
               mClosureType = BLLHelper.FillComboBoxSource(vReader, "CCLOSUREDESC", "CCLOSURETYPE", false);
               // Moves the reader to the next set; without it the next Fill call would look for
               // its columns in the closure type set.
               vReader.NextResult();
               mClosureBalance = BLLHelper.FillComboBoxSource(vReader, "CCLOSUREDESC", "CCLOSUREBALANCE", false);
               vReader.NextResult();
               mTransferCodes = BLLHelper.FillComboBoxSource(vReader, "CDESCRIPTION", "CTRANSFERCODE", false);
               vReader.NextResult();
               mAcTransferReasonSCList = FillAcTransferReasonSC(vReader);
           });

            // Entries are stored under fixed names; ReasonCodes is null when its set has no rows,
            // because FillAcTransferReasonSC returns null in that case.
            mListContainer.AllowIndexing = true;
            mListContainer.Add("ClosureType", mClosureType);
            mListContainer.Add("ClosureBalance", mClosureBalance);
            mListContainer.Add("TransferCodes", mTransferCodes);
            mListContainer.Add("ReasonCodes", mAcTransferReasonSCList);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Builds one detail object from up to five result sets: client rows, ledger and bill
        /// details, holdings, the stored closure record and, for UACT "U" only, ISIN instructions.
        /// The data layer also sets an out flag that decides whether a second call for the ledger
        /// balance is made afterwards.
        /// </summary>
        public ServiceResponse GetAccountClosingTransferDetails(AcClsTranfOnetoOneParam vAcClsTranfOnetoOneParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            AccClsTransferOneToOneSC mAccClsTransferOneToOneSC = new AccClsTransferOneToOneSC();
            List<InstructionBOHoldingSC> mInstructionBOHoldingSC = null;
            List<AcClsISINDetails> mAcClsISINDetails = null;
            AccountClosingTransferDAL mAccountClosingTransferDAL = new AccountClosingTransferDAL(CurrUserObj);
            string mIsMininumBalVal = string.Empty;
            mAccountClosingTransferDAL.GetAccountClosingTransferDetails(vAcClsTranfOnetoOneParam, out mIsMininumBalVal, vReader =>
            {
                // Picks the client row whose transaction number matches the request, or the first
                // row otherwise; it is null when the set is empty, and the merges below then skip
                // their copies.
                mAccClsTransferOneToOneSC = FillAccClsTransferOneToOneSC(vReader, vAcClsTranfOnetoOneParam.NTRANNO);
                vReader.NextResult();
                // Returns the same instance it is given, with four more fields filled when this
                // set has a row.
                mAccClsTransferOneToOneSC = FillAccountClosureOtherDetails(vReader, mAccClsTransferOneToOneSC);
                vReader.NextResult();
                mInstructionBOHoldingSC = FillHoldingQty(vReader);
                vReader.NextResult();
                // The stored closure record is read into a separate object; the block below copies
                // its fields onto the client object.
                AccClsTransferOneToOneSC mFOtherClosureDetails = FillOtherClosureDetails(vReader);
                // A missing closure record is reported only for an update; for any other action it
                // is accepted and treated as a new closure below.
                if (mFOtherClosureDetails == null)
                {
                    if (vAcClsTranfOnetoOneParam.UACT == "U")
                        DALException.SendMessage("No Data Found, BOID is Not Setup for Closure");
                }
                if (mFOtherClosureDetails != null && mAccClsTransferOneToOneSC != null)
                {
                    // Copies the stored closure fields onto the client object so one object
                    // carries both. NTRANNO is taken from the request, not from the closure
                    // record.
                    mAccClsTransferOneToOneSC.NINITIATEDBYDP = mFOtherClosureDetails.NINITIATEDBYDP;
                    mAccClsTransferOneToOneSC.CCLOSUREREASONCODE = mFOtherClosureDetails.CCLOSUREREASONCODE;
                    mAccClsTransferOneToOneSC.CREQUESTEDCLOSUREDATE = mFOtherClosureDetails.CREQUESTEDCLOSUREDATE;
                    mAccClsTransferOneToOneSC.CCLOSUREAPPROVALDATE = mFOtherClosureDetails.CCLOSUREAPPROVALDATE;
                    mAccClsTransferOneToOneSC.CCLOSURETYPE = mFOtherClosureDetails.CCLOSURETYPE;
                    mAccClsTransferOneToOneSC.CCLOSUREBALANCE = mFOtherClosureDetails.CCLOSUREBALANCE;
                    mAccClsTransferOneToOneSC.CREMARKS = mFOtherClosureDetails.CREMARKS;
                    mAccClsTransferOneToOneSC.CTRANSFERTYPE = mFOtherClosureDetails.CTRANSFERTYPE;
                    mAccClsTransferOneToOneSC.CMARKETTYPE = mFOtherClosureDetails.CTRANSFERTYPE;
                    mAccClsTransferOneToOneSC.NSERIALNO = mFOtherClosureDetails.NSERIALNO;
                    mAccClsTransferOneToOneSC.CMAKER = mFOtherClosureDetails.CMAKER;
                    mAccClsTransferOneToOneSC.CMACHINEIP = mFOtherClosureDetails.CMACHINEIP;
                    mAccClsTransferOneToOneSC.CREFNO = mFOtherClosureDetails.CREFNO;
                    mAccClsTransferOneToOneSC.CCLOSUREDESC = mFOtherClosureDetails.CCLOSUREDESC;
                    mAccClsTransferOneToOneSC.CCLOSUREDESC1 = mFOtherClosureDetails.CCLOSUREDESC1;
                    mAccClsTransferOneToOneSC.CCLOSUREDESC2 = mFOtherClosureDetails.CCLOSUREDESC2;
                    mAccClsTransferOneToOneSC.DDATEOFRECEIPT = mFOtherClosureDetails.DDATEOFRECEIPT;
                    mAccClsTransferOneToOneSC.DDATEOFNOTICE = mFOtherClosureDetails.DDATEOFNOTICE;
                    mAccClsTransferOneToOneSC.NTRANNO = vAcClsTranfOnetoOneParam.NTRANNO;
                }

                // Runs when no closure record exists or the action is "I". It sets CSTATUSFLAG to
                // "A", replacing the flag read from the client row. Example: with UACT "I" and a
                // stored record present, the fields are copied first, then the flag becomes "A".
                if ((mFOtherClosureDetails == null || vAcClsTranfOnetoOneParam.UACT == "I") && mAccClsTransferOneToOneSC != null)
                {
                    mAccClsTransferOneToOneSC.NTRANNO = vAcClsTranfOnetoOneParam.NTRANNO;
                    mAccClsTransferOneToOneSC.CSTATUSFLAG = "A";
                }
                // The ISIN set is read only for updates; for other actions mAcClsISINDetails stays
                // null and is added to the response as null.
                if (vAcClsTranfOnetoOneParam.UACT == "U")
                {
                    vReader.NextResult();
                    mAcClsISINDetails = FillISINDEtails(vReader);
                }
                // On a DbDataReader this returns false without error when no further set exists.
                vReader.NextResult();
            });

            // Compares case-insensitively, so "Y" or "y" triggers the ledger lookup; null, empty
            // or any other value skips it.
            if (!string.IsNullOrEmpty(mIsMininumBalVal) && mIsMininumBalVal.ToLower().Equals("y"))
            {
                // The callback writes NLEDGERBALANCE onto the object built above; if that object
                // is null, FillLedgerBalance returns null unchanged.
                string mLedgerBal = mAccountClosingTransferDAL.GetLedgerBalance(vAcClsTranfOnetoOneParam.NFIRMNUMBER,
                vAcClsTranfOnetoOneParam.CCLIENTBOID, vAcClsTranfOnetoOneParam.CFINANCIALYEAR, vReader =>
                {
                    mAccClsTransferOneToOneSC = FillLedgerBalance(mAccClsTransferOneToOneSC, vReader);
                });
            }

            // Entries are added without names, in the order detail object, holdings, ISIN list;
            // either list may be null.
            mListContainer.AddCollection(mAccClsTransferOneToOneSC);
            mListContainer.Add(mInstructionBOHoldingSC);
            mListContainer.Add(mAcClsISINDetails);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// A non-blank CFILENAME is replaced with the result of UploadFileBLL.GenerateCSVFile
        /// before saving; a null or whitespace name is passed on as is. The data layer's string
        /// result is returned unchanged.
        /// </summary>
        public string SaveAcClosingTrnsfOneToOne(AccClsTransferOneToOneSC vAccClsTransferOneToOneSC, string vUACT)
        {
            string response = string.Empty;

            if (!string.IsNullOrWhiteSpace(vAccClsTransferOneToOneSC.CFILENAME))
                vAccClsTransferOneToOneSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vAccClsTransferOneToOneSC.CFILENAME);

            AccountClosingTransferDAL mAccountClosingTransferDAL = new AccountClosingTransferDAL(CurrUserObj);
            response = mAccountClosingTransferDAL.SaveAcClosingTrnsfOneToOne(vAccClsTransferOneToOneSC, vUACT);
            return response;
        }

        /// <summary>
        /// Looks up the name and status of the BO that holdings would move to. If no row is found,
        /// the null result is still added and serialized.
        /// </summary>
        public ServiceResponse GettransfertoBoName(int vFirmnumber, string vClientBOID)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            AcTranferToBOName mAcTranferToBOName = null;
            AccountClosingTransferDAL mAccountClosingTransferDAL = new AccountClosingTransferDAL(CurrUserObj);

            mAccountClosingTransferDAL.GettransfertoBoName(vFirmnumber, vClientBOID, vReader =>
            {
                mAcTranferToBOName = FillTransferToBOName(vReader);
            });

            if (mAcTranferToBOName != null)
            {
                // The three blocking statuses are checked one after another: "I", "C" and "X" each
                // produce their own message; any other status passes.
                if (mAcTranferToBOName.CCLIENTSTATUS == "I")
                    DALException.SendMessage("Client is InActive");
                if (mAcTranferToBOName.CCLIENTSTATUS == "C")
                    DALException.SendMessage("Client is Closed");
                if (mAcTranferToBOName.CCLIENTSTATUS == "X")
                    DALException.SendMessage("Client is To be Closed");
            }
            mListContainer.Add(mAcTranferToBOName);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// The client list is serialized directly, without a ListContainer; it is null when the
        /// data layer returns no rows.
        /// </summary>
        public ServiceResponse GetBoDetails(int vFirmNumber, string vBoid, string vOption)
        {
            ServiceResponse mServiceResponse = null;
            List<ACTranfClientDetailsSC> mClientDetailList = null;
            AccountClosingTransferDAL mAccountClosingTransferDAL = new AccountClosingTransferDAL(CurrUserObj);

            mAccountClosingTransferDAL.GetBoDetails(vFirmNumber, vBoid, vOption, vReader =>
            {
                mClientDetailList = FillBoDetails(vReader);
            });
            mServiceResponse = BLLCompressor.Serialize(ref mClientDetailList);
            return mServiceResponse;
        }

        /// <summary>
        /// The empty list created first is replaced by whatever the data layer returns.
        /// </summary>
        public List<string> GetBOFreezeLederBal(int vFirmNumber, string vClientBoid, string vCurrentYear, string vUACT)
        {
            List<string> mList = new List<string>();
            AccountClosingTransferDAL mAccountClosingTransferDAL = new AccountClosingTransferDAL(CurrUserObj);
            mList = mAccountClosingTransferDAL.GetBOFreezeLederBal(vFirmNumber, vClientBoid, vCurrentYear, vUACT);
            return mList;
        }

        #region FillMethods

        /// <summary>
        /// Returns null for an empty set. The column-name array is captured once, and the TryGet*
        /// reads use it for columns that need not be in the set; the Get* reads expect their column
        /// to be there. The consideration amount comes from the column "nconamt".
        /// </summary>
        private List<AcClsISINDetails> FillISINDEtails(DbDataReader vReader)
        {
            if (!vReader.HasRows)
                return null;
            List<AcClsISINDetails> mList = null;
            string[] cols = vReader.GetColumnNames();
            mList = vReader.Cast<DbDataRecord>().Select(dr => new AcClsISINDetails()
            {
                CISINCODE = dr.GetString("CISINCODE"),
                CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                NQUANTITY = dr.GetDouble("NQUANTITY"),
                CCOUNTERCDSLBOID = dr.TryGetString("CCOUNTERCDSLBOID", cols),
                DDATEOFISSUE = dr.GetDateTime("DDATEOFISSUE"),
                DEXECUTIONDATE = dr.GetDateTime("DEXECUTIONDATE"),
                CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                NSERIALNO = dr.GetInt64("NSERIALNO"),
                CEXCHANGEID = dr.GetString("CEXCHANGEID"),
                CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                CMARKETTYPE = dr.GetString("CMARKETTYPE"),
                NINSTMODE = dr.GetInt32("NINSTMODE"),
                CINSTMODEDESC = dr.GetString("CINSTMODEDESC"),
                CTRANSFERCODE = dr.TryGetString("CTRANSFERCODE", cols),
                CDESCRIPTION = dr.TryGetString("CDESCRIPTION", cols),
                NINSTRUCTION = dr.TryGetInt32("NINSTRUCTION", cols),
                NINSTRUCTIONTYPE = dr.TryGetInt32("NINSTRUCTIONTYPE", cols),
                NSUBTRANSACTION = dr.TryGetInt32("NSUBTRANSACTION", cols),
                DINSTRUCTIONDATETIME = dr.TryGetDateTime("DINSTRUCTIONDATETIME", cols),
                CMAKER = dr.GetString("CMAKER"),
                CSETTLEMENTTYPE = dr.TryGetString("CSETTLEMENTTYPE", cols),
                CCOUNTERDPID = dr.TryGetString("CCOUNTERDPID", cols),
                CCOUNTERBOID = dr.TryGetString("CCOUNTERBOID", cols),
                CCDSLBONAME = dr.TryGetString("CCDSLBONAME", cols),
                NCONSIDERATIONAMT = dr.TryGetDouble("nconamt", cols)
            }).ToList();
            return mList;
        }

        /// <summary>
        /// Builds one object from the current set with Single, or returns null when there are no
        /// rows. The D-prefixed date columns fill properties named with a C prefix, and
        /// ntransactionno is read as Int16 here.
        /// </summary>
        AccClsTransferOneToOneSC FillOtherClosureDetails(DbDataReader vDbDataReader)
        {
            AccClsTransferOneToOneSC mAccClsTransferOneToOneSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mAccClsTransferOneToOneSC = vDbDataReader.Single(dr => new AccClsTransferOneToOneSC()
            {

                NINITIATEDBYDP = dr.GetInt32("NINITIATEDBYDP"),
                CCLOSUREREASONCODE = dr.GetString("CCLOSUREREASONCODE"),
                CREQUESTEDCLOSUREDATE = dr.GetNullableDateTime("DREQUESTEDCLOSUREDATE"),
                CCLOSUREAPPROVALDATE = dr.GetNullableDateTime("DCLOSUREAPPROVALDATE"),
                CCLOSURETYPE = dr.GetString("CCLOSURETYPE"),
                CCLOSUREBALANCE = dr.GetString("CCLOSUREBALANCE"),
                CREMARKS = dr.GetString("CREMARKS"),
                CTRANSFERTYPE = dr.GetString("CTRANSFERTYPE"),
                NSERIALNO = dr.GetInt64("NSERIALNO"),
                CMAKER = dr.GetString("CMAKER"),
                CMACHINEIP = dr.GetString("CMACHINEIP"),
                CREFNO = dr.GetString("CREFNO"),
                CCLOSUREDESC = dr.GetString("cclosuretypedesc"),
                DDATEOFRECEIPT = dr.GetNullableDateTime("ddateofreceipt"),
                DDATEOFNOTICE = dr.GetNullableDateTime("dnoticedate"),
                NTRANNO = dr.GetInt16("ntransactionno")
            });
            return mAccClsTransferOneToOneSC;
        }

        /// <summary>
        /// Returns null for an empty set. CISINSTATUS gets the status description column, while
        /// CISINFLAG gets the raw CISINSTATUS column; the suspension fields keep description and
        /// flag the same way.
        /// </summary>
        List<InstructionBOHoldingSC> FillHoldingQty(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;
            List<InstructionBOHoldingSC> mHoldQtyList = null;
            mHoldQtyList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new InstructionBOHoldingSC()
            {
                CISINCODE = dr.GetString("CISINCODE"),
                CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                NHOLDINGQTY = dr.GetDouble("NHOLDINGQTY"),
                NCLOSINGRATE = dr.GetDouble("NCLOSINGRATE"),
                NVALUE = dr.GetDouble("NVALUE"),
                CISINSTATUS = dr.GetString("CISINSTATUSDESC"),
                CISINSUSPENSIONDESCRIPTION = dr.GetString("CISINSUSPENSIONDESCRIPTION"),
                CISINFLAG = dr.GetString("CISINSTATUS"),
                CISINSUSPENSIONFLAG = dr.GetString("CISINSUSPENSIONFLAG"),
                NHOLDINGTYPE = dr.GetInt32("NHOLDINGTYPE"),
                CHOLDINGTYPEDESCRIPTION = dr.GetString("CHOLDINGTYPEDESCRIPTION")
            }).ToList();
            return mHoldQtyList;
        }

        /// <summary>
        /// Returns the input unchanged when the set is empty. Otherwise it reads one row and copies
        /// its ledger balance, last bill date, last transaction date and pool flag onto the input,
        /// then returns that same instance, which is null if the input was null.
        /// </summary>
        AccClsTransferOneToOneSC FillAccountClosureOtherDetails(DbDataReader vDbDataReader, AccClsTransferOneToOneSC vAccClsTransferOneToOneSC)
        {
            AccClsTransferOneToOneSC mAccClsTransferOneToOneSC = null;
            if (!vDbDataReader.HasRows)
                return vAccClsTransferOneToOneSC;
            mAccClsTransferOneToOneSC = vDbDataReader.Single(dr => new AccClsTransferOneToOneSC()
            {

                NCDSLLEDGERBAL = dr.GetNullableDouble("NLEDGERBALANCE"),
                DLASTBILLDATE = dr.GetNullableDateTime("DLASTBILLDATE"),
                DLASTTRANDATE = dr.GetNullableDateTime("DLASTTRANDATE"),
                CTRFFROMPOOL = dr.GetString("CTRFFROMPOOL")
            });

            if (mAccClsTransferOneToOneSC != null && vAccClsTransferOneToOneSC != null)
            {
                vAccClsTransferOneToOneSC.NCDSLLEDGERBAL = mAccClsTransferOneToOneSC.NCDSLLEDGERBAL;
                vAccClsTransferOneToOneSC.DLASTBILLDATE = mAccClsTransferOneToOneSC.DLASTBILLDATE;
                vAccClsTransferOneToOneSC.DLASTTRANDATE = mAccClsTransferOneToOneSC.DLASTTRANDATE;
                vAccClsTransferOneToOneSC.CTRFFROMPOOL = mAccClsTransferOneToOneSC.CTRFFROMPOOL;
            }
            return vAccClsTransferOneToOneSC;
        }

        /// <summary>
        /// Returns the input unchanged when the set is empty; otherwise it copies the same four
        /// fields onto the input from an object built by Single, then returns the input.
        /// </summary>
        AccClsTransferOneToOneSC FillClosureDetails(DbDataReader vDbDataReader, AccClsTransferOneToOneSC vAccClsTransferOneToOneSC)
        {
            AccClsTransferOneToOneSC mAccClsTransferOneToOneSC = null;
            if (!vDbDataReader.HasRows)
                return vAccClsTransferOneToOneSC;
            mAccClsTransferOneToOneSC = vDbDataReader.Single(dr => new AccClsTransferOneToOneSC()
            {

            });
            if (mAccClsTransferOneToOneSC != null)
            {
                vAccClsTransferOneToOneSC.NCDSLLEDGERBAL = mAccClsTransferOneToOneSC.NCDSLLEDGERBAL;
                vAccClsTransferOneToOneSC.DLASTBILLDATE = mAccClsTransferOneToOneSC.DLASTBILLDATE;
                vAccClsTransferOneToOneSC.DLASTTRANDATE = mAccClsTransferOneToOneSC.DLASTTRANDATE;
                vAccClsTransferOneToOneSC.CTRFFROMPOOL = mAccClsTransferOneToOneSC.CTRFFROMPOOL;
            }
            return vAccClsTransferOneToOneSC;
        }

        /// <summary>
        /// Reads every row, then selects by transaction number. Example: rows numbered 1 and 2 with
        /// vNTRANNO 2 give the second row; with vNTRANNO 5 nothing matches, so the first row is
        /// used. Returns null when the set is empty.
        /// </summary>
        private AccClsTransferOneToOneSC FillAccClsTransferOneToOneSC(DbDataReader vDbDataReader, int vNTRANNO)
        {
            AccClsTransferOneToOneSC mAccClsTransferOneToOneSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            List<AccClsTransferOneToOneSC> mAccClsTransferOneToOneSCList = null;
            mAccClsTransferOneToOneSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new AccClsTransferOneToOneSC()
            {
                NFIRMNUMBER = dr.GetInt16("NFIRMNUMBER"),
                CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                CBRANCHNAME = dr.GetString("CBRANCHNAME"),
                CFAMILYNAME = dr.GetString("CFAMILYNAME"),
                CCLIENTSTATUS = dr.GetString("CCLIENTSTATUS"),
                CFREEZACCOUNT = dr.GetString("CFREEZACCOUNT"),
                CCLIENTADDRESS1 = dr.GetString("CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = dr.GetString("CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = dr.GetString("CCLIENTADDRESS3"),
                CCLIENTCITY = dr.GetString("CCLIENTCITY"),
                CCLIENTSTATE = dr.GetString("CCLIENTSTATE"),
                CCLIENTCOUNTRY = dr.GetString("CCLIENTCOUNTRY"),
                CCLIENTPINCODE = dr.GetString("CCLIENTPINCODE"),
                CPCLIENTADDRESS1 = dr.GetString("CPCLIENTADDRESS1"),
                CPCLIENTADDRESS2 = dr.GetString("CPCLIENTADDRESS2"),
                CPCLIENTADDRESS3 = dr.GetString("CPCLIENTADDRESS3"),
                CPCLIENTCITY = dr.GetString("CPCLIENTCITY"),
                CPCLIENTSTATE = dr.GetString("CPCLIENTSTATE"),
                CPCLIENTCOUNTRY = dr.GetString("CPCLIENTCOUNTRY"),
                CPCLIENTPINCODE = dr.GetString("CPCLIENTPINCODE"),
                CFAMILYCODE = dr.GetString("CFAMILYCODE"),
                CLDCLIENTCODE = dr.GetString("CLDCLIENTCODE"),
                CSTATUSFLAG = dr.GetString("CSTATUSFLAG"),
                CSTATUSDESCRIPTION = dr.GetString("CDPSTATUSDESCRIPTION"),
                NTRANNO = dr.GetInt32("ntransactionno")
            }).ToList();

            // SingleOrDefault throws if two rows share the requested transaction number; no match
            // gives null, which leads to the First fallback.
            mAccClsTransferOneToOneSC = mAccClsTransferOneToOneSCList.Where(x => x.NTRANNO == vNTRANNO).SingleOrDefault();
            if (mAccClsTransferOneToOneSC == null)
            {
                mAccClsTransferOneToOneSC = mAccClsTransferOneToOneSCList.First();
            }
            return mAccClsTransferOneToOneSC;
        }

        /// <summary>
        /// Maps each reason row to its description, code and status; returns null rather than an
        /// empty list when there are no rows.
        /// </summary>
        private List<AcTransferReasonSC> FillAcTransferReasonSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;
            List<AcTransferReasonSC> mAcTransferReasonSCList = null;
            mAcTransferReasonSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new AcTransferReasonSC()
            {
                CCLOSUREDESC = dr.GetString("CCLOSUREDESC"),
                CCLOSURECODE = dr.GetString("CCLOSURECODE"),
                CSTATUS = dr.GetString("CSTATUS")
            }).ToList();
            return mAcTransferReasonSCList;
        }

        /// <summary>
        /// Reads only the client name and status, which GettransfertoBoName uses for its status
        /// checks; returns null when the set is empty.
        /// </summary>
        private AcTranferToBOName FillTransferToBOName(DbDataReader vDbDataReader)
        {
            AcTranferToBOName mAcTranferToBOName = null;

            if (!vDbDataReader.HasRows)
                return null;
            mAcTranferToBOName = vDbDataReader.Single(dr => new AcTranferToBOName()
            {
                CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                CCLIENTSTATUS = dr.GetString("CCLIENTSTATUS")
            });
            return mAcTranferToBOName;
        }

        /// <summary>
        /// Columns are addressed by the names the data layer returns, including mixed-case ones.
        /// CINTERNALREFERENCENO comes from cdpinternalreferenceno, and ntransactionno is read as
        /// Int16.
        /// </summary>
        private List<ACTranfClientDetailsSC> FillBoDetails(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;
            List<ACTranfClientDetailsSC> mClientDetailsList = null;
            mClientDetailsList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ACTranfClientDetailsSC()
            {
                NFIRMNUMBER = dr.GetInt32("nfirmnumber"),
                CCLIENTBOID = dr.GetString("cClientBoId"),
                CCLIENTNAME = dr.GetString("cClientName"),
                CBRANCHCODE = dr.GetString("cbranchcode"),
                CFAMILYCODE = dr.GetString("CFAMILYCODE"),
                NTRANNO = dr.GetInt16("ntransactionno"),
                CDPSTATUSDESCRIPTION = dr.GetString("cdpstatusdescription"),
                DACCOUNTOPENINGDATE = dr.GetDateTime("daccountopeningdate"),
                DACCOUNTCLOSINGDATE = dr.GetDateTime("daccountclosingdate"),
                CCLIENTSTATUS = dr.GetString("cclientstatus"),
                CINTERNALREFERENCENO = dr.GetString("cdpinternalreferenceno")
            }).ToList();
            return mClientDetailsList;
        }

        /// <summary>
        /// Unlike the other merge helpers, this one takes the target object first and the reader
        /// second. It fills NLEDGERBALANCE from the NLDBAL column, which is a different property
        /// from the NCDSLLEDGERBAL set by FillAccountClosureOtherDetails. It returns the input
        /// unchanged when the set is empty or the input is null.
        /// </summary>
        private AccClsTransferOneToOneSC FillLedgerBalance(AccClsTransferOneToOneSC vAccClsTransferOneToOneSC, DbDataReader vDbDataReader)
        {
            AccClsTransferOneToOneSC mAccClsTransferOneToOneSC = null;
            if (!vDbDataReader.HasRows)
                return vAccClsTransferOneToOneSC;
            mAccClsTransferOneToOneSC = vDbDataReader.Single(dr => new AccClsTransferOneToOneSC()
            {
                NLEDGERBALANCE = dr.GetNullableDouble("NLDBAL")
            });

            if (mAccClsTransferOneToOneSC != null && vAccClsTransferOneToOneSC != null)
            {
                vAccClsTransferOneToOneSC.NLEDGERBALANCE = mAccClsTransferOneToOneSC.NLEDGERBALANCE;
            }
            return vAccClsTransferOneToOneSC;
        }

        #endregion
    }
}
