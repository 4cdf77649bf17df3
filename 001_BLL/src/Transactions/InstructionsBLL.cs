/*
 * Loads, checks and saves depository transfer instructions for the user given to the constructor.
 * Each public method creates a DAL object for that user and passes it a callback that turns the
 * open reader into model objects. The results go into a ListContainer, which BLLCompressor turns
 * into a ServiceResponse. The detail loaders read a fixed sequence of result sets (lookup lists
 * first, then ISIN lines and holdings), so their NextResult steps must follow the order the DAL
 * returns them in. The private fill methods map columns to model objects and return null when a
 * result set has no rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.Transactions;
using Model;
using DAL;
using Model.Authentication;
using DAL.Transactions;
using System.Data.OleDb;
using BelmeRa.CompressionDLL;
using System.Data.Common;
using DAL.DALBase;

namespace BLL.Transactions
{
    /// <summary>
    /// Has no state besides the current user. Every DAL or helper call made here is given that
    /// user, so one instance serves one user's session.
    /// </summary>
    public sealed class InstructionsBLL
    {
        #region Private Variables
        private CompanySC _CompanyDetails = null;
        /// <summary>
        /// Set once by the constructor and passed to every InstructionsDAL, BussinessLogic and
        /// help-list call below.
        /// </summary>
        private Model.Authentication.UserSC _CurrUserObj;

        #endregion

        #region Public Property
        private Model.Authentication.UserSC CurrUserObj
        {
            get { return _CurrUserObj; }
            set { _CurrUserObj = value; }
        }

        #endregion Public Propert


        #region Constructor

        /// <summary>
        /// The user object is kept as given. A null here would only surface later, when the DAL
        /// objects are created with it.
        /// </summary>
        public InstructionsBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Works out whether an instruction entered now misses the depository cut-off. It returns a
        /// message and the date it would run on. Before the cut-off the message is empty and the
        /// server date is returned unchanged. vUserDate and vNFILETYPE are not read.
        /// </summary>
        public Tuple<string, DateTime> CheckInstructionEntryDate(Model.Authentication.UserSC vUserSC, int vFirmNumber, DateTime vUserDate, string vCINTERDPEXECTIME, int vNFILETYPE)
        {
            string vResult = string.Empty;
            DateTime vServerDate = new DateTime();
            // Default wording for the message when no holiday shifts the execution day.
            string vDayConstant = "tommarow";

            // Server time, not the client clock, is compared with the cut-off.
            vServerDate = BussinessLogic.GetServerDate(CurrUserObj);

            List<DateTime> vHoliday = null;
            Tuple<string, DateTime> vOutput = null;

            // The cut-off is expected as "HH:mm". Padding and trimming to five characters lets
            // hour and minute be read at fixed offsets 0-1 and 3-4.
            vCINTERDPEXECTIME = vCINTERDPEXECTIME.PadRight(5).Substring(0, 5);
            Int16 vRunningDepositoryHour = Convert.ToInt16(vCINTERDPEXECTIME.Substring(0, 2));
            Int16 vRunningDepositoryMinute = Convert.ToInt16(vCINTERDPEXECTIME.Substring(3, 2));

            // Compares minutes since midnight. For a cut-off "15:30" the limit is 15*60+30 = 930.
            // A server time of 16:05 is 965 minutes, which is not below 930, so the entry counts
            // as after the cut-off and the holiday handling runs.
            if (!(Convert.ToInt16(vServerDate.TimeOfDay.TotalMinutes) < (vRunningDepositoryHour * 60) + vRunningDepositoryMinute))
            {
                // Holidays are fetched only on the after-cut-off path, so a timely entry never
                // makes this call.
                vHoliday = BussinessLogic.GetHolidayMaster(vUserSC, vFirmNumber, vServerDate);

                // The date moves forward one day for each entry in the holiday list. When a moved
                // date equals that entry, the message names the date instead of the default word.
                foreach (DateTime vItem in vHoliday)
                {
                    vServerDate = vServerDate.AddDays(1.0);

                    if (vServerDate == vItem)
                    {
                        vDayConstant = "on " + vServerDate.ToString("dd-MMM-yyyy");
                    }
                }

                // The hour is shown on a 12-hour clock without AM/PM, and the minutes are not
                // zero-padded. For example, 16:05 prints as "4:5".
                vResult = string.Format("Entry Time is {0} & Default Interdepository Entry Time is {1} . Instruction will be executed {2}", (vServerDate.TimeOfDay.Hours <= 12 ? vServerDate.TimeOfDay.Hours : vServerDate.TimeOfDay.Hours - 12) + ":" + vServerDate.TimeOfDay.Minutes, vCINTERDPEXECTIME, vDayConstant);

            }
            vOutput = new Tuple<string, DateTime>(vResult, vServerDate);
            return vOutput;
        }

        /// <summary>
        /// Fills the instruction passed by ref and the holdings read from the reader, in that
        /// order. Callers unpack the container by position.
        /// </summary>
        public ServiceResponse GetBOHoldingDetailsForLooseSlip(InstructionsSC vInstructionsSC, string vIUACT) 
        {
            ServiceResponse vOutput = null;
            InstructionsSC mInstructionsSC = vInstructionsSC;
            List<InstructionBOHoldingSC> mInstructionBOHoldingSC = null;
            ListContainer mListContainer = null;
            InstructionsDAL mInstructionDAL = null;
            mListContainer = new ListContainer();
            mInstructionDAL = new InstructionsDAL(CurrUserObj);
            // The DAL may update mInstructionsSC through the ref parameter before the reader
            // callback runs. The updated object is the one added to the container.
            mInstructionDAL.GetBOHoldingDetailsForLooseSlip(ref mInstructionsSC, vIUACT, new DAL.DALBase.BorrowReader
            (
                mReader =>
                {
                    mInstructionBOHoldingSC = FillInstructionBOHoldingSC(mReader);
                }
            ));
            
            mListContainer.Add(mInstructionsSC);
            mListContainer.Add(mInstructionBOHoldingSC);

            vOutput = BLLCompressor.Serialize(ref mListContainer);
            return vOutput;
        }

        /// <summary>
        /// Loads a loose slip for viewing or editing. It first reads five lookup result sets, then
        /// reads the slip's ISIN lines and holdings for "U" and "D", or runs the slip-number check
        /// for "I".
        /// </summary>
        public ServiceResponse CheckSlipNoForLooseSlip(InstructionsSC vInstructionsSC, string vUACT)
        {
            ServiceResponse vOutput = null;
            InstructionsSC mInstructionsSC = vInstructionsSC;
            string mResult = null;
            ListContainer mListContainer = null;
            InstructionsDAL mInstructionsDAL = null;
            List<Model.Transactions.InstructionMarketTypeSC> mInstructionMarketTypeSC = null;
            List<InstructionBOHoldingSC> mInstructionBOHoldingSC = null;
            List<InstructionsSC> mInstructionTranReasonCodeSC = null;
            List<InstructionISINSC> mInstructionISINs = null;
            List<InstructionPaymentModeSC> mInstructionPaymentModeSC = null;
            ComboBoxSource mComboBoxSource = null;

            mListContainer = new ListContainer();
            mInstructionsDAL = new InstructionsDAL(CurrUserObj);
            // Everything inside this callback runs while the DAL holds the reader open. Each
            // NextResult must match the order of result sets the DAL query returns.
            mInstructionsDAL.GetInstructionDetailsForUpdate(mInstructionsSC , vUACT , new DAL.DALBase.BorrowReader
            (
                mReader => 
                {
                    // First result set: instruction modes. The first entry's display text is
                    // replaced with "Manual".
                    mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CINSTMODEDESC", "NINSTMODE", false);
                    mComboBoxSource.FirstOrDefault().DisplayMember = "Manual";
                    mListContainer.Add(mComboBoxSource);

                    mReader.NextResult();
                    // Second result set: exchanges, keyed by NEXCHANGEID.
                    mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CEXCHSHORTCODE", "NEXCHANGEID", false);
                    mListContainer.Add(mComboBoxSource);

                    mReader.NextResult();
                    mInstructionMarketTypeSC = InstructionsBLL.FillInstructionMarketTypeSC(mReader);
                    mListContainer.Add(mInstructionMarketTypeSC);

                    mReader.NextResult();
                    mInstructionTranReasonCodeSC = InstructionsBLL.FillInstructionTranReasonCodeSC(mReader);
                    mListContainer.Add(mInstructionTranReasonCodeSC);

                    mReader.NextResult();
                    mInstructionPaymentModeSC = InstructionsBLL.FillInstructionPaymentModeSC(mReader);
                    mListContainer.Add(mInstructionPaymentModeSC);

                    // Only update and delete read the two extra result sets holding the saved
                    // slip. Other actions stop after the payment modes.
                    if (vUACT == "U" || vUACT == "D")
                    {
                        mReader.NextResult();
                        var output = InstructionsBLL.FillInstructionISINSC(mReader);
                        // With no ISIN rows the user gets a "No Details Found" message and
                        // mInstructionsSC stays the object that came in.
                        if (output == null || output.Item1 == null || output.Item1.Count == 0)
                        {
                            DALException.SendMessage(Model.WindowType.NSDLInstruction, "No Details Found");
                        }
                        else
                        {
                            mInstructionISINs = output.Item1;
                            // The header row is rebuilt from the database, so the slip number
                            // typed by the user is copied back onto it.
                            output.Item2.NSLIPNO = vInstructionsSC.NSLIPNO; // given by user
                            // NEXCHANGEID is passed through GetExchangeCode first, as in
                            // GetInstructionDetails.
                            output.Item2.CCMIDNAME = CheckCMIDDetails(output.Item2.CCMIDBOID, GetExchangeCode(output.Item2.NEXCHANGEID).ToString());
                            mInstructionsSC = output.Item2;
                        }

                        mReader.NextResult();
                        mInstructionBOHoldingSC = InstructionsBLL.FillInstructionBOHoldingSC(mReader);
                    }
                    else if (vUACT == "I")
                    {
                        // The slip check reuses the same mInstructionsSC by ref, and its reader
                        // callback is empty. mResult is not put in the container.
                        mResult = mInstructionsDAL.CheckSlipNoForLooseSlip(ref mInstructionsSC, vUACT, new DAL.DALBase.BorrowReader
                        (
                            vReader =>
                            {
                            }
                        ));
                    }
                }
            ));

            // Container order is: mode list, exchange list, market types, reason codes, payment
            // modes, instruction, holdings, ISIN lines, and payment modes a second time. Any entry
            // may be null.
            mListContainer.Add(mInstructionsSC);
            mListContainer.Add(mInstructionBOHoldingSC);
            mListContainer.Add(mInstructionISINs);
            mListContainer.Add(mInstructionPaymentModeSC);
            
            vOutput = BLLCompressor.Serialize(ref mListContainer);
            return vOutput;
        }
        

        /// <summary>
        /// Same sequence as CheckSlipNoForLooseSlip with a sixth lookup for relationship codes.
        /// "UV" is also accepted for reading a saved instruction. For "I" it loads holdings and
        /// dormancy status. For every action it then adds ledger balance and instruction counts.
        /// </summary>
        public ServiceResponse GetInstructionDetails(InstructionsSC vInstructionsSC, string vIUACT)
        {
            ServiceResponse vOutput = null;
            InstructionsSC mInstructionsSC = vInstructionsSC;
            ListContainer mListContainer = null;
            List<Model.Transactions.InstructionBOHoldingSC> mInstructionBOHoldingSC = null;
            ComboBoxSource mComboBoxSource = null;
            string mOutput = string.Empty;
            List<InstructionMarketTypeSC> mInstructionMarketTypeSC = null;
            List<InstructionISINSC> mInstructionISINs = null;
            List<InstructionPaymentModeSC> mInstructionPaymentModeSC = null;
            List<InstructionsSC> mInstructionTranReasonCodeSC = null;
            InstructionsDAL mInstructionsDAL = null;

            mListContainer = new ListContainer();
            mInstructionsDAL = new InstructionsDAL(CurrUserObj);
            mInstructionsDAL.GetInstructionDetailsForUpdate(mInstructionsSC, vIUACT, new DAL.DALBase.BorrowReader
            (
                mReader=>
                {
                    mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CINSTMODEDESC", "NINSTMODE", false);
                    mComboBoxSource.FirstOrDefault().DisplayMember = "Manual";
                    mListContainer.Add(mComboBoxSource);

                    mReader.NextResult();
                    mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CEXCHSHORTCODE", "NEXCHANGEID", false);
                    mListContainer.Add(mComboBoxSource);

                    mReader.NextResult();
                    mInstructionMarketTypeSC = InstructionsBLL.FillInstructionMarketTypeSC(mReader);
                    mListContainer.Add(mInstructionMarketTypeSC);

                    mReader.NextResult();
                    mInstructionTranReasonCodeSC = InstructionsBLL.FillInstructionTranReasonCodeSC(mReader);
                    mListContainer.Add(mInstructionTranReasonCodeSC);

                    mReader.NextResult();
                    mInstructionPaymentModeSC = InstructionsBLL.FillInstructionPaymentModeSC(mReader);
                    mListContainer.Add(mInstructionPaymentModeSC);

                    mReader.NextResult();
                    // Sixth result set: relationship codes. This is the extra one compared with
                    // the loose-slip loader.
                    mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CRELATIONSHIPDESC", "NRELATIONSHIPCODE", false);
                    mListContainer.Add(mComboBoxSource);

                    if (vIUACT == "U" || vIUACT == "D" || vIUACT == "UV")
                    {
                        mReader.NextResult();

                        var output = InstructionsBLL.FillInstructionISINSC(mReader);
                        if (output == null || output.Item1 == null || output.Item1.Count == 0)
                        {
                            DALException.SendMessage(Model.WindowType.NSDLInstruction, "No Details Found");
                        }
                        else
                        {
                            mInstructionISINs = output.Item1;
                            output.Item2.NSLIPNO = vInstructionsSC.NSLIPNO; // given by user
                            // Both slip number forms typed by the user are restored, because the
                            // rebuilt header does not carry the user's values.
                            output.Item2.CSLIPNO = vInstructionsSC.CSLIPNO; // given by user
                            // The exchange id is cut to its first two digits before the name
                            // lookup. For example, 1234 becomes 12 and 0 stays 0.
                            output.Item2.CCMIDNAME = CheckCMIDDetails(output.Item2.CCMIDBOID, GetExchangeCode(output.Item2.NEXCHANGEID).ToString());
                            mInstructionsSC = output.Item2;
                        }

                        mReader.NextResult();
                        mInstructionBOHoldingSC = InstructionsBLL.FillInstructionBOHoldingSC(mReader);
                    }
                    else if (vIUACT == "I")
                    {
                        // The "I" path makes a second DAL call with its own reader for holdings.
                        // The returned text is a status message, not a result-set value.
                        mOutput = mInstructionsDAL.GetInstructionDetails(ref mInstructionsSC, vIUACT, new DAL.DALBase.BorrowReader
                        (
                            vReader =>
                            {
                                mInstructionBOHoldingSC = FillInstructionBOHoldingSC(vReader);
                            }
                        ));

                        // The check is case-insensitive because the message is upper-cased first.
                        // Any message containing the dormant phrase marks the instruction for
                        // dormant verification, and anything else resets the flag to "N".
                        if (mOutput.ToUpper().Contains("ACCOUNT IS DORMANT"))
                        {
                            mInstructionsSC.CDORMANTVERIFY = "Y";
                        }
                        else
                        {
                            mInstructionsSC.CDORMANTVERIFY = "N";

                        }
                        // The full DAL message is kept in Metadata so the client can show it.
                        mInstructionsSC.Metadata = mOutput;
                    }

                    // A branch login always gets the ledger balance. Other logins get it only when
                    // the company parameter CShowLdLedgerBalance is "Y".
                    if (CurrUserObj.IsBranchLogin.Equals("Y"))
                        mInstructionsSC.NLDLEDGERBALANCE = mInstructionsDAL.GetLDLedgerBalance(mInstructionsSC);
                    else if (BelmeRa.Company.Parameters.CShowLdLedgerBalance.Equals("Y"))
                    {
                        // Only "UV" copies the show-balance flag onto the instruction. The other
                        // actions fetch the balance without setting that flag.
                        if (vIUACT == "UV")
                        {
                            mInstructionsSC.CSHOWLDLEGERBALANCE = BelmeRa.Company.Parameters.CShowLdLedgerBalance;
                        }
                        mInstructionsSC.NLDLEDGERBALANCE = mInstructionsDAL.GetLDLedgerBalance(mInstructionsSC); 
                    }

                    // The DAL returns an object array: index 0 is the number of instructions and
                    // index 1 the number of shares. Both are converted with Convert, so the DAL
                    // must fill both positions.
                    Object[] mdata = mInstructionsDAL.GetNoofInstrcutions(mInstructionsSC);
                    mInstructionsSC.NNOOFINSTRUCTION = Convert.ToInt32(mdata[0]);
                    mInstructionsSC.NNOOFSHARES = Convert.ToDouble(mdata[1]);
                }
            ));

            // Same tail order as the loose-slip loader: instruction, holdings, ISIN lines, payment
            // modes.
            mListContainer.Add(mInstructionsSC);
            mListContainer.Add(mInstructionBOHoldingSC);
            mListContainer.Add(mInstructionISINs);
            mListContainer.Add(mInstructionPaymentModeSC);
            
            vOutput = BLLCompressor.Serialize(ref mListContainer);
            return vOutput;
        }

        /// <summary>
        /// Saves one instruction through the DAL save routine chosen by window type. The container
        /// holds one common result per save callback, followed by the DAL result string.
        /// </summary>
        public ServiceResponse SaveInstruction(Model.Transactions.InstructionsParam vParam, string vIUACT, string vFileName)
        {
            string mResult = string.Empty;
            ServiceResponse vOutput = null;
            ListContainer mListContainer = null;
            InstructionsDAL mInstructionDAL = null;

            // The file name is passed through GenerateCSVFile before any save uses it, and the
            // converted value replaces the original.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            mInstructionDAL = new InstructionsDAL(CurrUserObj);
            mListContainer = new ListContainer(); 

            // The scan upload runs only when both the scan file name and its size are present.
            if (vParam.CSCANFILENAME != null && vParam.SCANFILESIZE != null)
            {
                UploadFileBLL.UploadInstruction(vParam.CSCANFILENAME, vParam.SCANFILESIZE, false);
            }
            // An empty scan content is sent as null. Otherwise it goes through the same conversion
            // as the file name.
            vParam.CSCANFILECONTENT = String.IsNullOrEmpty(vParam.CSCANFILECONTENT)? null: UploadFileBLL.GenerateCSVFile(vParam.CSCANFILECONTENT);

            switch(vParam.WindowType)
            {
                // Plain on-market and early pay-in share one DAL save.
                case Model.WindowType.OnMarket :
                case Model.WindowType.OnMarketEarlyPayIn :
                    mResult = mInstructionDAL.SaveOnMarketEarlyPayIn(vParam, vIUACT, vFileName, new DAL.DALBase.BorrowReader
                    (
                        vReader =>
                        {
                            mListContainer.Add(BussinessLogic.FillCommonResultSC(vReader));
                        }
                    ));
                    break;
                case Model.WindowType.InterDepository :
                    mResult = mInstructionDAL.SaveInterdepository(vParam, vIUACT, vFileName, new DAL.DALBase.BorrowReader
                    (
                        vReader =>
                        {
                            mListContainer.Add(BussinessLogic.FillCommonResultSC(vReader));
                        }
                    ));
                    break;
                // Any window type not listed reaches no save. mResult then stays the empty string,
                // and the container holds only that string.
                case Model.WindowType.OffMarket :
                    mResult = mInstructionDAL.SaveOffMarket(vParam, vIUACT, vFileName, new DAL.DALBase.BorrowReader
                    (
                        vReader =>
                        {
                            mListContainer.Add(BussinessLogic.FillCommonResultSC(vReader));
                        }
                    ));
                    break;
            }
            // The result string is always last in the container, after whatever the save callback
            // added.
            mListContainer.Add(mResult);
            vOutput = BLLCompressor.Serialize((object)mListContainer);
            return vOutput;
        }

        public object FillResult(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;
            string[] cols = vDbDataReader.GetColumnNames();
            return null;
        }

        /// <summary>
        /// Looks up the clearing member name for a CM id and exchange through a new DAL instance.
        /// </summary>
        public string CheckCMIDDetails(string vCMID, string vExchangeID)
        {
            string mOutput = string.Empty;
            InstructionsDAL mInstructionsDAL = null;
            mInstructionsDAL = new InstructionsDAL(CurrUserObj);

            mOutput = mInstructionsDAL.CheckCMIDDetails(vCMID, vExchangeID);
            return mOutput;
        }
        /// <summary>
        /// Settlement lookup. It does no work itself and returns the DAL string as is.
        /// </summary>
        public string CheckSettlementDetails(string vSettlement)
        {
            string mOutput = string.Empty;
            InstructionsDAL mInstructionsDAL = null;
            mInstructionsDAL = new InstructionsDAL(CurrUserObj);
            mOutput = mInstructionsDAL.CheckSettlementDetails(vSettlement);
            return mOutput;
        }
        /// <summary>
        /// Returns the ISIN rows for the code and closing date, or null when the lookup returns no
        /// rows.
        /// </summary>
        public List<ISINDetailsSC> CheckISINDetails(string vISINCode, DateTime vClosingDate)
        {
            List<ISINDetailsSC> mISINDetailsSC = null;
            DALBussinessHelper.CheckAndRetrieveISIN(vISINCode, vClosingDate, CurrUserObj, new DAL.DALBase.BorrowReader
            (
                vReader =>
                {
                    mISINDetailsSC = FillISINDetails(vReader);
                }
            ));
            return mISINDetailsSC;
        }

        /// <summary>
        /// Builds a flat list with four strings per row, in the order CM id, CM name, counter BO
        /// id, counter client name. Row n starts at index 4n. With no rows the list is empty, not
        /// null.
        /// </summary>
        public List<string> GetEarlyPayInBOIDAndCMID(int vExchangeID, int vFirmNumber)
        {
            List<string> mOutput = null;
            InstructionsDAL mInstructionDAL = null;
            mInstructionDAL = new InstructionsDAL(CurrUserObj);
            mOutput = new List<string>();
            mInstructionDAL.GetEarlyPayInBOIDAndCMID(vExchangeID, vFirmNumber, new DAL.DALBase.BorrowReader
            (
                vReader =>
                {
                    while (vReader.Read())
                    {
                        mOutput.Add(vReader["CCMID"].String());
                        mOutput.Add(vReader["CCMNAME"].String());
                        mOutput.Add(vReader["COUNTERBOID"].String());
                        mOutput.Add(vReader["COUNTERCLIENTNAME"].String());
                    }
                }
            ));
            return mOutput;
        }

        /// <summary>
        /// Fetches the DP name for the given DP id from the DAL.
        /// </summary>
        public string GetNSDLDPName(string vNSDLDPID)
        {
            string mOutput = string.Empty;
            InstructionsDAL mInstructionsDAL = null;
            mInstructionsDAL = new InstructionsDAL(CurrUserObj);
            mOutput = mInstructionsDAL.GetNSDLDPName(vNSDLDPID);
            return mOutput;
        }

        /// <summary>
        /// Resolves a name for a BO id. A 16-character id is split into its DP part and compared
        /// with the company's DP. Ids of 8 characters or fewer are treated as short client codes.
        /// Any other length returns an empty string.
        /// </summary>
        public string GetCMIDName(CompanySC vCompanySC, string vBOID, string vHelpstring)
        {
            string mOutput = string.Empty;
            if (vBOID.Length == 16)
            {
                // Characters 3 to 7 hold the DP id. A mismatch with the company's DP means the
                // account is held elsewhere, so only the DP name is looked up.
                if (!vBOID.Substring(3, 5).Equals(vCompanySC.NDPID.ToString()))
                {
                    int mNDPID = Convert.ToInt32(vBOID.ToString().Substring(3, 5));
                    mOutput = BLLHelpList.GetDPName(mNDPID, CurrUserObj);
                }
                else 
                {
                    // For an account at the company's own DP, the id is put into the firm's BO
                    // form before the client name lookup.
                    vBOID = DefaultValue.ConvertToBOID(vBOID, vCompanySC);
                    mOutput = BLLHelpList.GetClientName(vCompanySC.NFIRMNUMBER, vBOID, CurrUserObj, vHelpstring);
                }
            }
            else if( !(vBOID.Length > 8))
            {
                vBOID = DefaultValue.ConvertToBOID(vBOID, vCompanySC);
                mOutput = BLLHelpList.GetClientName(vCompanySC.NFIRMNUMBER, vBOID, CurrUserObj, vHelpstring);
            }
            else
            {
                mOutput = string.Empty;
            }

            return mOutput;
        }

        #endregion Public Method

        #region Private Methods

        /// <summary>
        /// Returns the first two digits of the exchange id, with zero kept as zero. For example,
        /// 1234 gives 12.
        /// </summary>
        private int GetExchangeCode(int vValue)
        {
            if (vValue == 0) return 0;
            return Convert.ToInt32(vValue.ToString().Substring(0, 2));
        }

        /// <summary>
        /// Maps ISIN lookup rows from lower-case column names. The suspended field is filled from
        /// the description column as an int.
        /// </summary>
        private List<ISINDetailsSC> FillISINDetails(DbDataReader vDbDataReader)
        {
            List<ISINDetailsSC> mOutput = null;
            if (!vDbDataReader.HasRows) return null;
            mOutput = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr=> new ISINDetailsSC
                                                                                {
                                                                                     CISIN = dr.GetString("cisincode"),
                                                                                     CISINNAME = dr.GetString("cisinshortname"),
                                                                                     NCLOSINGRATE = dr.GetDouble("NCLOSINGRATE"),
                                                                                     CISINSTATUS = dr.GetString("cisinstatusdesc"),
                                                                                     NISINSUSPENDED = dr.GetInt32("nisinsuspendeddesc"),
                                                                                     CISINFLAG = dr.GetString("cisinstatus"),
                                                                                     NISINSUSPENDEDCODE = dr.GetInt32("nisinsuspended")
                                                                                }).ToList();
            return mOutput;
        }
        
        /// <summary>
        /// Splits a result set in which every row repeats the instruction header and carries one
        /// ISIN line. The header is taken from the first row only, and each row becomes an ISIN
        /// line. Returns null when there are no rows, which is why both callers check for null.
        /// </summary>
        private static Tuple<List<InstructionISINSC>,InstructionsSC> FillInstructionISINSC(DbDataReader vDbDataReader)
        {
            InstructionsSC mInstructionSC = null;
            List<InstructionISINSC> mSCInstructionISINSC = null;
            if (!vDbDataReader.HasRows) return null;
            // Column names are read once and passed to each TryGet call instead of being looked up
            // per field.
            string[] ColsArr = vDbDataReader.GetColumnNames();
            mSCInstructionISINSC = new List<InstructionISINSC>();
            var mSettlemnmentType = string.Empty;
            foreach (System.Data.Common.DbDataRecord dr in vDbDataReader)
            {
                if (mInstructionSC == null)
                {
                    mInstructionSC = new InstructionsSC
                    {
                        CCMIDBOID = dr.TryGetString("CCMID", ColsArr),
                        NINSTMODE = dr.GetInt32("NINSTMODE"),
                    };
                    // The settlement type string is kept for the whole loop, because its length
                    // also controls how each ISIN line's settlement is filled.
                    mSettlemnmentType = dr.GetString("CSETTLEMENTTYPE");
                    // A 13-character value is stored whole as a number in NCORPSETTLEMENT. A value
                    // of 4 to 12 characters gives the year from its first 4 characters and the
                    // number from its last 3; for a 7-character value these do not overlap.
                    // Shorter values set neither field.
                    if (mSettlemnmentType.Length == 13)
                    {
                        mInstructionSC.NCORPSETTLEMENT = Convert.ToInt64(mSettlemnmentType);
                    }
                    else if (mSettlemnmentType.Length >= 4)
                    {
                        mInstructionSC.CSETTLEMENTYEAR = mSettlemnmentType.Substring(0, 4);
                        mInstructionSC.NSETTLEMENTNUMBER = mSettlemnmentType.Substring(mSettlemnmentType.Length - 3);
                    }

                    mInstructionSC.CCLIENTBOID = dr.GetString("CCLIENTBOID");
                    mInstructionSC.CCLIENTNAME = dr.GetString("CCLIENTNAME");
                    mInstructionSC.CBRANCHCODE = dr.GetString("CBRANCHCODE");
                    mInstructionSC.NTRANSACTION = dr.GetInt32("NTRANSACTION");
                    mInstructionSC.DHOLDINGDATE = dr.GetDateTime("DDATEOFISSUE");
                    mInstructionSC.DDATEOFEXECUTION = dr.GetDateTime("DEXECUTIONDATE");
                    mInstructionSC.CMARKETCODE = dr.GetString("CMARKETTYPE");
                    mInstructionSC.NLEDGERBALANCE = dr.GetDouble("NLEDGERBALANCE");
                    mInstructionSC.CLASTBILLDATE = dr.GetString("DBILLDATE");
                    mInstructionSC.CLASTTRANDATE = dr.GetString("DLASTTRANDATE");
                    // The old client code is always set to "0" here, whatever the row holds.
                    mInstructionSC.COLDCLIENTCODE = "0";
                    mInstructionSC.CTRFFROMPOOL = dr.TryGetString("CTRFFROMPOOL", ColsArr);
                    mInstructionSC.CDORMANTVERIFY = dr.GetString("CDORMANTVERIFY");
                    mInstructionSC.NEXCHANGEID = dr.GetInt32("NEXCHANGEID");
                    mInstructionSC.NTRANSFERREASONCODE = dr.GetInt32("NTRANSFERCODE");
                    mInstructionSC.CDESCRIPTION = dr.GetString("CDESCRIPTION");
                    mInstructionSC.CREMARKS = dr.TryGetString("CREMARKS", ColsArr);
                    mInstructionSC.NRELATIONSHIPCODE = dr.TryGetString("NRELATIONSHIPCODE", ColsArr);
                    mInstructionSC.NINSTRUCTIONTYPE = dr.GetInt32("NINSTRUCTIONTYPE");
                    mInstructionSC.CCLIENTTELEPHONENO = dr.TryGetString("CCLIENTTELEPHONENO", ColsArr);
                    mInstructionSC.CEARLYPAYINBOID = dr.TryGetString("CEARLYPAYINBOID", ColsArr);
                    var vNCONSIDERATIONAMT = new double?(dr.TryGetDouble("NCONSIDERATIONAMT", ColsArr));
                    // A consideration amount of zero becomes null. Any other amount is kept as
                    // read.
                    mInstructionSC.NCONSIDERATIONAMT = (double)(vNCONSIDERATIONAMT ?? 0) != 0 || vNCONSIDERATIONAMT == null ? vNCONSIDERATIONAMT : (double?)null;
                }

                InstructionISINSC mIstructionISINSC = new InstructionISINSC();
                mIstructionISINSC.CISINCODE = dr.TryGetString("CISINCODE", ColsArr);
                mIstructionISINSC.CCMIDNAME = dr.TryGetString("CCOUNTERCLIENTNAME", ColsArr);
                mIstructionISINSC.CISINSHORTNAME = dr.TryGetString("CISINSHORTNAME", ColsArr);
                mIstructionISINSC.NQUANTITY = dr.TryGetDouble("NQUANTITY", ColsArr);
                mIstructionISINSC.CCMIDBOID = dr.TryGetString("CCOUNTERCDSLBOID", ColsArr);
                mIstructionISINSC.NCOUNTEREXCHANGEID = dr.TryGetInt32("NCOUNTEREXCHANGEID", ColsArr);
                mIstructionISINSC.CCOUNTEREXCHANGE = dr.TryGetString("CCOUNTEREXCHANGE", ColsArr);
                mIstructionISINSC.CCOUNTERMARKETTYPE = dr.TryGetString("CMKTTYPE", ColsArr);
                mIstructionISINSC.NCLOSINGVALUE = dr.TryGetDouble("NCLOSINGVALUE", ColsArr);
                mIstructionISINSC.CSETTLEMENTYEAR = dr.TryGetString("CCOUNTERFINANCIALYEAR", ColsArr);
                mIstructionISINSC.NSETTLEMENTNUMBER = dr.TryGetString("CCOUNTERSETTLEMENT", ColsArr);
                mIstructionISINSC.NCONAMT = dr.TryGetDouble("NCONAMT", ColsArr);
                mIstructionISINSC.CFEESCODEU = dr.TryGetString("CFEESCODE", ColsArr);
                mIstructionISINSC.DINSTPAYMENTDATE = dr.TryGetDateTime("DINSTPAYMENTDATE", ColsArr);
                // A payment date equal to DateTime.MinValue, the default when no date is read, is
                // cleared to null so it is not shown as a real date.
                if (mIstructionISINSC.DINSTPAYMENTDATE == Convert.ToDateTime("01/01/0001")) { mIstructionISINSC.DINSTPAYMENTDATE = null; }
                mIstructionISINSC.NINSTPAYMENTMODE = dr.TryGetInt32("NINSTPAYMENTMODE", ColsArr);
                mIstructionISINSC.CINSTPAYMENTBANKAC = dr.TryGetString("CINSTPAYMENTBANKAC", ColsArr);
                mIstructionISINSC.CINSTPAYMENTBANKNAME = dr.TryGetString("CINSTPAYMENTBANKNAME", ColsArr);
                mIstructionISINSC.CINSTPAYMENTBANKBRANCH = dr.TryGetString("CINSTPAYMENTBANKBRANCH", ColsArr);
                mIstructionISINSC.CINSTPAYMENTTRANSFREE = dr.TryGetString("CINSTPAYMENTTRANSFEREE", ColsArr);
                mIstructionISINSC.CINSTPAYMENTCHEQUENUMBER = dr.TryGetString("CINSTPAYMENTCHEQUENUMBER", ColsArr);
                mIstructionISINSC.CNSDLDPID = dr.TryGetString("CCOUNTERDPID", ColsArr);
                mIstructionISINSC.CNSDLDPNAME = dr.TryGetString("CDPNAME", ColsArr);
                mIstructionISINSC.CNSDLCLIENTID = dr.TryGetString("CCOUNTERBOID", ColsArr);
                mIstructionISINSC.NSUBTRANSACTION = dr.GetInt32("NSUBTRANSACTION");
                

                // For 13-character settlement values, each line's year is taken from characters 6
                // to 9 and the number from the last 3. This overwrites the counter settlement
                // columns read just above.
                if (mSettlemnmentType.Length == 13)
                {
                    mIstructionISINSC.CSETTLEMENTYEAR = mSettlemnmentType.Substring(6, 4);
                    mIstructionISINSC.NSETTLEMENTNUMBER = mSettlemnmentType.Substring(mSettlemnmentType.Length - 3);
                }

                mSCInstructionISINSC.Add(mIstructionISINSC);
            }

            // The header's fees code comes from the first ISIN line. All lines are assumed to
            // share it.
            var vFEESCODE = mSCInstructionISINSC.Select(x => x.CFEESCODEU).FirstOrDefault();
            mInstructionSC.CFEESCODE = vFEESCODE;
            return new Tuple<List<Model.Transactions.InstructionISINSC>, Model.Transactions.InstructionsSC>
            (
                mSCInstructionISINSC,
                mInstructionSC
            );
        }
        
        /// <summary>
        /// Maps holding rows for the client's account. With no rows it returns null rather than an
        /// empty list, so callers' containers may carry null.
        /// </summary>
        private static List<InstructionBOHoldingSC> FillInstructionBOHoldingSC(DbDataReader vDbDataReader)
        {
            List<InstructionBOHoldingSC> mInstructionBOHoldingSC = null;
            string[] cols = vDbDataReader.GetColumnNames();
            if (!vDbDataReader.HasRows) return null;
            mInstructionBOHoldingSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new InstructionBOHoldingSC
                                          {
                                              CISINCODE = dr.GetString("CISINCODE"),
                                              CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                                              NHOLDINGQTY = dr.GetDouble("NHOLDINGQTY"),
                                              NCLOSINGRATE = dr.GetDouble("NCLOSINGRATE"),
                                              NVALUE = dr.GetDouble("NVALUE"),
                                              CISINSTATUS = dr.GetString("CISINSTATUSDESC"),
                                              NISINSUSPENDED = dr.GetString("NISINSUSPENDEDDESC"),
                                              CISINFLAG = dr.GetString("CISINSTATUS"),
                                              NISINSUSPENDEDCODE = dr.GetInt32("NISINSUSPENDED")
                                          }).ToList();
            return mInstructionBOHoldingSC;
        }
        
        /// <summary>
        /// Maps market types with their file type and exchange code. Returns null when the result
        /// set is empty.
        /// </summary>
        private static List<Model.Transactions.InstructionMarketTypeSC> FillInstructionMarketTypeSC(DbDataReader vDbDataReader)
        {
            List<Model.Transactions.InstructionMarketTypeSC> mInstructionMarketTypeSC = null;
            if (!vDbDataReader.HasRows) return null;
            try
            {
                mInstructionMarketTypeSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new Model.Transactions.InstructionMarketTypeSC
                                      {
                                          NFILETYPE = dr.GetInt32("NFILETYPE"),
                                          NEXCHANGECODE = dr.GetInt32("NEXCHANGECODE"),
                                          CMARKETTYPEDESC = dr.GetString("CMARKETTYPEDESC"),
                                          CMARKETCODE = dr.GetString("CMARKETCODE")
                                      }).ToList();
                return mInstructionMarketTypeSC;
            }
            finally { }            
        }

        /// <summary>
        /// Maps payment modes for the payment mode list. Returns null when there are no rows.
        /// </summary>
        public static List<Model.Transactions.InstructionPaymentModeSC> FillInstructionPaymentModeSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;
            var mInstructionPaymentModeSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new Model.Transactions.InstructionPaymentModeSC
            {
                NINSTPAYMENTMODE = dr.GetInt32("NINSTPAYMENTMODE"),
                CINSTPAYMENTDESC = dr.GetString("CINSTPAYMENTDESC")
            }).ToList();
            return mInstructionPaymentModeSC;
        }
        
        /// <summary>
        /// Reason codes are carried in InstructionsSC objects that have only the code and
        /// description filled.
        /// </summary>
        public static List<Model.Transactions.InstructionsSC> FillInstructionTranReasonCodeSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;
            var mInstructionTranReasonCodeSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new Model.Transactions.InstructionsSC
            {
                NTRANSFERREASONCODE = dr.GetInt32("NTRANSFERCODE"),
                CDESCRIPTION = dr.GetString("CDESCRIPTION")
            }).ToList();
            return mInstructionTranReasonCodeSC;
        }

        #endregion Private Methods
    }
}
