/*
 * Loads, checks and saves depository transfer instructions. Multi-result-set queries are read
 * through InstructionsDAL callbacks, and each result set is mapped into model lists by the static
 * Fill helpers. Those lists go into a ListContainer that BLLCompressor serializes into a
 * ServiceResponse. The slip-loading methods read the reader's result sets strictly in order,
 * calling NextResult between them, so the Fill calls must match the order of the query's result
 * sets. For the "U", "D" and "UV" actions, the first row of the ISIN result set also supplies the
 * instruction header, which replaces the header passed in. Saving goes to one of three DAL save
 * calls by window type; the other methods are single lookups plus an entry-cutoff check that moves
 * the execution date past holidays.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Transactions;
using DAL;
using static DAL.DALBase;
using DAL.Transactions;
using System.Data;
using System.Data.SqlClient;

namespace BLL.Transactions
{
    /// <summary>
    /// Each public method that reaches the database creates its own InstructionsDAL for the current
    /// user instead of sharing one across calls.
    /// </summary>
    public sealed class InstructionsBLL
    {
        private CompanySC _CompanyDetails;

        /// <summary>
        /// User context handed to every InstructionsDAL created here and to the name-lookup
        /// helpers; it also supplies the branch-login and cloud-database flags read in
        /// GetInstructionDetails.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// The user is held for the lifetime of the instance, so a different user needs a new
        /// instance.
        /// </summary>
        public InstructionsBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #region New

        /// <summary>
        /// Returns a message and the execution date for an entry made now, judged against the
        /// inter-depository cutoff in vCINTERDPEXECTIME. Before the cutoff the message is empty and
        /// the date is the current server date with its time. At or after the cutoff, the date
        /// moves to the next non-holiday day and the message explains the move.
        /// </summary>
        public Tuple<string, DateTime> CheckInstructionEntryDate(UserSC vUserSC, int vFirmNumber, DateTime vUserDate, string vCINTERDPEXECTIME, int vNFILETYPE)
        {
            string mOutput = string.Empty;
            DateTime mServerDate = default(DateTime);
            string mWindowBehaviour = "tommarow";
            List<DateTime> HolidayDate = null;
            Tuple<string, DateTime> Output = null;

            mServerDate = BussinessLogic.GetServerDate(CurrUserObj);
            // The cutoff is expected as HH:MM. Padding to five characters keeps both Substring
            // calls in range, but a value shorter than five characters leaves blanks in the minute
            // slot, and Convert.ToInt16 then throws FormatException.
            vCINTERDPEXECTIME = vCINTERDPEXECTIME.PadRight(5).Substring(0, 5);
            // Hours come from characters 0-1 and minutes from 3-4, skipping the separator at index
            // 2; "15:30" gives 15 and 30.
            int mHours = Convert.ToInt16(vCINTERDPEXECTIME.Substring(0, 2));
            int mMinutes = Convert.ToInt16(vCINTERDPEXECTIME.Substring(3, 2));

            // Both sides are minutes since midnight. "15:30" gives a cutoff of 930, so a server
            // time of 16:10 (970) takes this branch and 15:29 (929) does not. An entry exactly on
            // the cutoff minute counts as late.
            if ((int)mServerDate.TimeOfDay.TotalMinutes >= (mHours * 60) + mMinutes)
            {
                // Holidays are fetched only on the late path, for the firm and the server date.
                HolidayDate = BussinessLogic.GetHolidayMaster(vUserSC, vFirmNumber, mServerDate);

                // The date moves forward to the next day that is not a returned holiday. The
                // "on <date>" wording replaces "tommarow" only when one or more holidays are
                // skipped. With an empty holiday list the date is the next day and the message
                // says "tommarow".
                mServerDate = mServerDate.AddDays(1);
                while (HolidayDate.Any(date => date.Date == mServerDate.Date))
                {
                    mServerDate = mServerDate.AddDays(1);
                    mWindowBehaviour = "on " + mServerDate.ToString("dd-MMM-yyyy");
                }

                // The entry time prints in a 12-hour form with no AM/PM and unpadded minutes:
                // 16:05 becomes "4:5", and hours up to 12 print as they are, so 00:30 shows as
                // "0:30". AddDays leaves the time of day unchanged, so this is still the server
                // entry time.
                mOutput = string.Format("Entry Time is {0} & Default Interdepository Entry Time is {1} . Instruction will be executed {2}", (mServerDate.TimeOfDay.Hours <= 12 ? mServerDate.TimeOfDay.Hours : mServerDate.TimeOfDay.Hours - 12) + ":" + mServerDate.TimeOfDay.Minutes, vCINTERDPEXECTIME, mWindowBehaviour);
            }

            // On the early path the message is the empty string, which is what separates it from
            // the late path in the returned pair.
            Output = new Tuple<string, DateTime>(mOutput, mServerDate);

            return Output;
        }

        /// <summary>
        /// Loads a loose slip's BO holdings. The header travels by ref so the DAL call can replace
        /// it, and the holdings result set is mapped in the callback. The container holds the
        /// header first and the holdings second; the holdings are null when their result set has no
        /// rows.
        /// </summary>
        public ServiceResponse GetBOHoldingDetailsForLooseSlip(InstructionsSC vInstructionsSC, string vIUACT)
        {
            ServiceResponse mOutput = null;
            InstructionsSC mInstructionsSC = vInstructionsSC;
            List<InstructionBOHoldingSC> mInstructionBOHoldingSC = null;
            ListContainer mListContainer = null;
            mListContainer = new ListContainer();
            InstructionsDAL mInstructionsDAL = null;
            mInstructionsDAL = new InstructionsDAL(CurrUserObj);

            mInstructionsDAL.GetBOHoldingDetailsForLooseSlip(ref mInstructionsSC, vIUACT, (mReader) =>
            {
                mInstructionBOHoldingSC = FillInstructionBOHoldingSC(mReader);
            });

            mListContainer.Add(mInstructionsSC);
            mListContainer.Add(mInstructionBOHoldingSC);
            mOutput = BLLCompressor.Serialize(ref mListContainer);
            return mOutput;
        }

        /// <summary>
        /// Loads lookup lists and, for "U" and "D", an existing slip's lines and holdings. Result
        /// sets are read in a fixed order: instruction modes, exchanges, market types, transfer
        /// reason codes, payment modes, then for "U" and "D" the ISIN lines and the holdings. Any
        /// other action adds no ISIN lines or holdings, so those container slots stay null.
        /// </summary>
        public ServiceResponse CheckSlipNoForLooseSlip(InstructionsSC vInstructionsSC, string vUACT)
        {
            string mResult;
            ServiceResponse mOutput = null;
            InstructionsSC mInstructionsSC = vInstructionsSC;
            ListContainer mListContainer = null;
            InstructionsDAL mInstructionsDAL = null;

            List<InstructionMarketTypeSC> mInstructionMarketTypeSC = null;
            List<InstructionBOHoldingSC> mInstructionBOHoldingSC = null;
            List<InstructionsSC> mInstructionTranReasonCodeSC = null;
            List<InstructionISINSC> mInstructionISINs = null;
            List<InstructionPaymentModeSC> mInstructionPaymentModeSC = null;

            ComboBoxSource mComboBoxSource = null;

            mListContainer = new ListContainer();
            mInstructionsDAL = new InstructionsDAL(CurrUserObj);

            // All the reading below runs inside this callback and walks the single reader it is
            // given.
            mInstructionsDAL.GetInstructionDetailsForUpdate(mInstructionsSC, vUACT, (mReader) =>
            {
                // The first mode entry is relabelled "Manual", whatever text the query returned
                // for it.
                mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CINSTMODEDESC", "NINSTMODE", false);
                mComboBoxSource.FirstOrDefault().DisplayMember = "Manual";
                mListContainer.Add(mComboBoxSource);
                // NextResult must follow each consumed set; dropping one would feed the next
                // filler the columns of the wrong set.
                mReader.NextResult();
                mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CEXCHSHORTCODE", "CEXCHANGEID", false);
                mListContainer.Add(mComboBoxSource);
                mReader.NextResult();

                mInstructionMarketTypeSC = FillInstructionMarketTypeSC(mReader);
                mListContainer.Add(mInstructionMarketTypeSC);
                mReader.NextResult();

                mInstructionTranReasonCodeSC = FillInstructionTranReasonCodeSC(mReader);
                mListContainer.Add(mInstructionTranReasonCodeSC);

                mReader.NextResult();
                mInstructionPaymentModeSC = FillInstructionPaymentModeSC(mReader);
                mListContainer.Add(mInstructionPaymentModeSC);

                // Only "U" and "D" read two further result sets here: the ISIN lines, then the
                // holdings.
                if (vUACT == "U" || vUACT == "D")
                {
                    mReader.NextResult();
                    var output = FillInstructionISINSC(mReader);

                    // An empty ISIN set is reported as "No Details Found", and this branch does
                    // not replace the header.
                    if (output == null || output.Item1 == null || output.Item1.Count == 0)
                    {
                        DALException.SendMessage("No Details Found");
                    }
                    else
                    {
                        mInstructionISINs = output.Item1;
                        // The ISIN rows carry no slip number, so it is copied from the request
                        // before the loaded header replaces mInstructionsSC. CCMIDNAME is then
                        // looked up from the first row's CM ID and exchange.
                        output.Item2.NSLIPNO = vInstructionsSC.NSLIPNO;
                        output.Item2.CCMIDNAME = CheckCMIDDetails(output.Item2.CCMIDBOID, output.Item2.CEXCHANGEID.ToString());
                        mInstructionsSC = output.Item2;
                    }
                    mReader.NextResult();
                    mInstructionBOHoldingSC = FillInstructionBOHoldingSC(mReader);
                }
                else if (vUACT == "I")
                {
                    // For "I" the slip number is checked through the DAL, which receives the
                    // header by ref.
                    mResult = mInstructionsDAL.CheckSlipNoForLooseSlip(ref mInstructionsSC, vUACT, (vReader) =>{});
                }

            });
            // These four are appended after the lists added inside the callback. The payment modes
            // therefore appear twice in the container: once from the callback and once here.
            mListContainer.Add(mInstructionsSC);
            mListContainer.Add(mInstructionBOHoldingSC);
            mListContainer.Add(mInstructionISINs);
            mListContainer.Add(mInstructionPaymentModeSC);
            mOutput = BLLCompressor.Serialize(ref mListContainer);
            return mOutput;
        }


        #endregion

        /// <summary>
        /// Follows the same pattern as CheckSlipNoForLooseSlip, with a sixth shared result set of
        /// relationship codes. "UV" joins "U" and "D" in loading ISIN lines and holdings. After the
        /// action-specific part, it fetches the LD ledger balance when asked, then the instruction
        /// count and share total for whichever header is current by then.
        /// </summary>
        public ServiceResponse GetInstructionDetails(InstructionsSC vInstructionsSC, string vIUACT)
        {
            ServiceResponse mOutput = null;
            InstructionsSC mInstructionsSC = vInstructionsSC;
            ListContainer mListContainer = null;
            List<InstructionBOHoldingSC> mInstructionBOHoldingSC = null;
            ComboBoxSource mComboBoxSource = null;
            string mOutput_ = string.Empty;

            List<InstructionMarketTypeSC> mInstructionMarketTypeSC = null;
            List<InstructionISINSC> mInstructionISINs = null;
            List<InstructionPaymentModeSC> mInstructionPaymentModeSC = null;
            List<InstructionsSC> mInstructionTranReasonCodeSC = null;

            InstructionsDAL mInstructionsDAL = null;

            mListContainer = new ListContainer();
            mInstructionsDAL = new InstructionsDAL(CurrUserObj);

            mInstructionsDAL.GetInstructionDetailsForUpdate(mInstructionsSC, vIUACT, (mReader) =>
            {
                mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CINSTMODEDESC", "NINSTMODE", false);
                mComboBoxSource.FirstOrDefault().DisplayMember = "Manual";
                mListContainer.Add(mComboBoxSource);
                mReader.NextResult();

                mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CEXCHSHORTCODE", "CEXCHANGEID", false);
                mListContainer.Add(mComboBoxSource);
                mReader.NextResult();

                mInstructionMarketTypeSC = FillInstructionMarketTypeSC(mReader);
                mListContainer.Add(mInstructionMarketTypeSC);
                mReader.NextResult();

                mInstructionTranReasonCodeSC = FillInstructionTranReasonCodeSC(mReader);
                mListContainer.Add(mInstructionTranReasonCodeSC);
                mReader.NextResult();

                mInstructionPaymentModeSC = FillInstructionPaymentModeSC(mReader);
                mListContainer.Add(mInstructionPaymentModeSC);
                mReader.NextResult();

                // Relationship codes arrive as a sixth shared set, after payment modes;
                // CheckSlipNoForLooseSlip does not read this set.
                mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CRELATIONSHIPDESC", "CRELATIONSHIPCODE", false);
                mListContainer.Add(mComboBoxSource);

                if (vIUACT == "U" || vIUACT == "D" || vIUACT == "UV")
                {
                    mReader.NextResult();
                    var output = FillInstructionISINSC(mReader);

                    if (output == null || output.Item1 == null || output.Item1.Count == 0)
                    {
                        DALException.SendMessage("No Details Found");
                    }
                    else
                    {
                        mInstructionISINs = output.Item1;
                        output.Item2.NSLIPNO = vInstructionsSC.NSLIPNO;
                        // Both slip-number forms are copied from the request. GetExchangeCode
                        // turns a null or empty exchange into "0" before the CM lookup.
                        output.Item2.CSLIPNO = vInstructionsSC.CSLIPNO;
                        output.Item2.CCMIDNAME = CheckCMIDDetails(output.Item2.CCMIDBOID, GetExchangeCode(output.Item2.CEXCHANGEID));
                        mInstructionsSC = output.Item2;
                    }
                    mReader.NextResult();
                    mInstructionBOHoldingSC = FillInstructionBOHoldingSC(mReader);
                }
                else if (vIUACT == "I")
                {
                    // For "I" the DAL returns a message string and passes the holdings to the
                    // callback. Upper-casing makes the "ACCOUNT IS DORMANT" match
                    // case-insensitive, so "Account is dormant" sets CDORMANTVERIFY to "Y"; any
                    // other text sets "N". The full message is kept in Metadata.
                    mOutput_ = mInstructionsDAL.GetInstructionDetails(ref mInstructionsSC, vIUACT, (vReader) => { mInstructionBOHoldingSC = FillInstructionBOHoldingSC(vReader); });
                    if (mOutput_.ToUpper().Contains("ACCOUNT IS DORMANT"))
                    {
                        mInstructionsSC.CDORMANTVERIFY = "Y";
                    }
                    else
                    {
                        mInstructionsSC.CDORMANTVERIFY = "N";
                    }
                    mInstructionsSC.Metadata = mOutput_;
                }

                // GetLDLedgerBalance is called on either path, so the balance is set exactly when
                // the request's CSHOWLDLEGERBALANCE is "Y", whatever the login and cloud flags
                // hold. The flag is read from the request, not from a header loaded above.
                if ((CurrUserObj.IsBranchLogin.Equals("Y") || CurrUserObj.IsCloudDatabase.Equals("Y")) && vInstructionsSC.CSHOWLDLEGERBALANCE == "Y")
                {
                    mInstructionsSC.NLDLEDGERBALANCE = mInstructionsDAL.GetLDLedgerBalance(mInstructionsSC);
                }
                else if (vInstructionsSC.CSHOWLDLEGERBALANCE == "Y")
                {
                    mInstructionsSC.NLDLEDGERBALANCE = mInstructionsDAL.GetLDLedgerBalance(mInstructionsSC);
                }

                // The returned array holds the instruction count at element 0 and the share total
                // at element 1. The call uses the current header, which for "U", "D" and "UV" is
                // the one loaded from the ISIN rows when rows were found.
                object[] mResult = mInstructionsDAL.GetNoofInstrcutions(mInstructionsSC);
                mInstructionsSC.NNOOFINSTRUCTION = Convert.ToInt32(mResult[0]);
                mInstructionsSC.NNOOFSHARES = Convert.ToDouble(mResult[1]);
            });
            mListContainer.Add(mInstructionsSC);
            mListContainer.Add(mInstructionBOHoldingSC);
            mListContainer.Add(mInstructionISINs);
            mListContainer.Add(mInstructionPaymentModeSC);
            mOutput = BLLCompressor.Serialize(ref mListContainer);
            return mOutput;
        }


        /// <summary>
        /// Saves an instruction through the DAL call for its window: on-market and early pay-in
        /// share one call, while inter-depository and off-market each have their own. Whatever the
        /// callback receives is mapped by FillCommonResultSC and appended. A window type outside
        /// these four makes no DAL call and returns a container holding only the empty string.
        /// </summary>
        public ServiceResponse SaveInstruction(InstructionsParam vParam, string vIUACT, string vFileName)
        {
            ServiceResponse mOutput = null;
            ListContainer mListContainer = null;
            InstructionsDAL mInstructionsDAL = null;

            string mResult = string.Empty;
            // The file name is passed through GenerateCSVFile before any DAL call, and the
            // returned value is what the save receives.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            mInstructionsDAL = new InstructionsDAL(CurrUserObj);
            mListContainer = new ListContainer();

            // The scan file is uploaded only when both its name and its size are present. The
            // upload happens before the save, and nothing here reverses it if the save fails.
            if (vParam.CSCANFILENAME != null && vParam.SCANFILESIZE != null)
            {
                UploadFileBLL.UploadInstruction(vParam.CSCANFILENAME, vParam.SCANFILESIZE, false);
            }

            // A null or empty scan content becomes null; any other content gets the same
            // GenerateCSVFile treatment as the file name.
            vParam.CSCANFILECONTENT = string.IsNullOrEmpty(vParam.CSCANFILECONTENT) ? null : UploadFileBLL.GenerateCSVFile(vParam.CSCANFILECONTENT);
            switch (vParam.WindowType)
            {
                case WindowType.Onmarket:
                case WindowType.EarlyPayIn:
                    {
                        mResult = mInstructionsDAL.SaveOnMarketEarlyPayIn(vParam, vIUACT, vFileName, (vReader) =>
                        {
                            mListContainer.Add(BussinessLogic.FillCommonResultSC(vReader));
                        });
                    }
                    break;

                case WindowType.InterDepository:
                    {
                        mResult = mInstructionsDAL.SaveInterdepository(vParam, vIUACT, vFileName, (vReader) =>
                        {
                             mListContainer.Add(BussinessLogic.FillCommonResultSC(vReader));
                        });
                    }
                    break;

                case WindowType.OffMarket:
                    {
                        mResult = mInstructionsDAL.SaveOffMarket(vParam, vIUACT, vFileName, (vReader) =>
                        {
                            mListContainer.Add(BussinessLogic.FillCommonResultSC(vReader));
                        });
                    }
                    break;
            }
            // The DAL's string result is appended after any common-result entries the callback
            // added.
            mListContainer.Add(mResult);
            mOutput = BLLCompressor.Serialize(mListContainer);

            return mOutput;
        }

        public object FillResult(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;
            string[] mDbColumns = ReaderHelper.GetColumnNames(vDbDataReader);
           
            return null;
        }

        /// <summary>
        /// Each call builds a new InstructionsDAL and returns its CM ID lookup text unchanged.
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
        /// Same wrapper shape as CheckCMIDDetails, for a settlement lookup.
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
        /// Returns the ISIN rows for the code. The result is null when the lookup returns no rows
        /// or never invokes the callback.
        /// </summary>
        public List<ISINDetailsSC> CheckISINDetails(string vISINCode)
        {
            List<ISINDetailsSC> mISINDetailsSC = null;
            DAL.DALBussinessHelper.CheckAndRetrieveISIN(vISINCode, CurrUserObj, (vReader) =>
            {
                mISINDetailsSC = FillISINDetails(vReader);
            });
            return mISINDetailsSC;
        }

        /// <summary>
        /// Returns the ISIN rows for the code and closing date, or null when the lookup returns no
        /// rows.
        /// </summary>
        public List<ISINDetailsSC> CheckISINDetails(string vISINCode, DateTime vClosingDate)
        {
            List<ISINDetailsSC> mISINDetailsSC = null;
            DAL.DALBussinessHelper.CheckAndRetrieveISIN(vISINCode, vClosingDate, CurrUserObj, (vReader) =>
            {
                mISINDetailsSC = FillISINDetails(vReader);
            });
            return mISINDetailsSC;
        }

        /// <summary>
        /// Flattens each row into four consecutive strings: CM ID, CM name, counter BO ID and
        /// counter client name. Two rows give eight entries, with row k starting at index 4k. No
        /// rows give an empty list, not null.
        /// </summary>
        public List<string> GetEarlyPayInBOIDAndCMID(string vExchangeID, int vFirmNumber)
        {
            List<string> mOutput = null;
            InstructionsDAL mInstructionsDAL = null;
            mInstructionsDAL = new InstructionsDAL(CurrUserObj);
            mOutput = new List<string>();

            mInstructionsDAL.GetEarlyPayInBOIDAndCMID(vExchangeID, vFirmNumber, (vReader) =>
             {
                 while (vReader.Read())
                 {
                     mOutput.Add(ModelConverters.String(vReader["CCMID"]));
                     mOutput.Add(ModelConverters.String(vReader["CCMNAME"]));
                     mOutput.Add(ModelConverters.String(vReader["COUNTERBOID"]));
                     mOutput.Add(ModelConverters.String(vReader["COUNTERCLIENTNAME"]));
                 }
             });

            return mOutput;
        }

        /// <summary>
        /// Returns the DAL's name for the given NSDL DP ID, using a new DAL per call.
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
        /// Resolves a name for a BO ID by its length. Up to 8 characters counts as a short code,
        /// which ConvertToBOID expands before the client-name lookup. A 16-character ID goes
        /// through the DP check below. Any other length returns the empty string, and a null vBOID
        /// throws on Length.
        /// </summary>
        public string GetCMIDName(CompanySC vCompanySC, string vBOID, string vHelpstring)
        {
            string mOutput = string.Empty;
            if (vBOID.Length == 16)
            {
                // Characters 3-7 are compared as text with the company's NDPID. With NDPID 12345,
                // an ID holding "12345" there takes the client-name path. One holding "67890" is
                // parsed to DP ID 67890, and the DP name is returned.
                if (!vBOID.Substring(3, 5).Equals(vCompanySC.NDPID.ToString()))
                {
                    int mDPID = Convert.ToInt32(vBOID.ToString().Substring(3, 5));
                    mOutput = BLLHelpList.GetDPName(mDPID, CurrUserObj);
                }
                else
                {
                    vBOID = DefaultValue.ConvertToBOID(vBOID, vCompanySC);
                    mOutput = BLLHelpList.GetClientName(vCompanySC.NFIRMNUMBER, vBOID, CurrUserObj, vHelpstring);
                }
            }
            else if (vBOID.Length <= 8)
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

        #region Private Methods

        /// <summary>
        /// Maps a null or empty exchange ID to "0" and returns any other value unchanged.
        /// </summary>
        private string GetExchangeCode(string vValue)
        {
            if (string.IsNullOrEmpty(vValue)) return "0";
            string mExchangeCode = vValue;
            return mExchangeCode;
        }

        /// <summary>
        /// Maps each ISIN row to code, short name, closing rate, status and suspension fields.
        /// Returns null for an empty result set, so callers get null rather than an empty list.
        /// </summary>
        private List<ISINDetailsSC> FillISINDetails(DbDataReader vDbDataReader)
        {
            List<ISINDetailsSC> mOutput = null;
            if (!vDbDataReader.HasRows) return null;

            mOutput = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new ISINDetailsSC()
                       {
                           CISIN = ReaderHelper.GetString(dr, "cisincode"),
                           CISINNAME = ReaderHelper.GetString(dr, "cisinshortname"),
                           NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                           CISINSTATUS = ReaderHelper.GetString(dr, "cisinstatusdesc"),
                           CISINSUSPENSIONDESCRIPTION = ReaderHelper.GetString(dr, "CISINSUSPENSIONDESCRIPTION"),
                           CISINFLAG = ReaderHelper.GetString(dr, "cisinstatus"),
                           CISINSUSPENSIONFLAG = ReaderHelper.GetString(dr, "CISINSUSPENSIONFLAG")
                       }).ToList();

            return mOutput;
        }

        /// <summary>
        /// Turns the ISIN result set into a header plus one line per row. Only the first row fills
        /// the header; later rows only add lines. Returns null when the set has no rows, which is
        /// what the callers' null check tests.
        /// </summary>
        private static Tuple<List<InstructionISINSC>, InstructionsSC> FillInstructionISINSC(DbDataReader vDbDataReader)
        {
            InstructionsSC mInstructionsSC = null;
            List<InstructionISINSC> mInstructionISINSC = null;

            if (!vDbDataReader.HasRows) return null;
            // Column names are read once and passed to every TryGet reader in the loop.
            string[] mDbColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            mInstructionISINSC = new List<InstructionISINSC>();
            string mSETTYPE = string.Empty;
            foreach (DbDataRecord mDataRecord in vDbDataReader)
            {
                if (mInstructionsSC == null)
                {
                    mInstructionsSC = new InstructionsSC();
                    mInstructionsSC.CCMIDBOID = ReaderHelper.TryGetString(mDataRecord, "CCMID", mDbColumns);
                    mInstructionsSC.NINSTMODE = ReaderHelper.GetInt32(mDataRecord, "NINSTMODE");
                    // The settlement type from the first row is kept in mSETTYPE and reused for
                    // every line below.
                    mSETTYPE = ReaderHelper.GetString(mDataRecord, "CSETTLEMENTTYPE");
                    // A 13-character value is stored whole as a number, so "1234567890123" becomes
                    // 1234567890123; a non-numeric value makes Convert.ToInt64 throw. Lengths 4 to
                    // 12 split into a year from the first four characters and a number from the
                    // last three, so "0001234" gives "0001" and "234". Shorter values set neither.
                    if (mSETTYPE.Length == 13)
                    {
                        mInstructionsSC.NCORPSETTLEMENT = Convert.ToInt64(mSETTYPE);
                    }
                    else if (mSETTYPE.Length >= 4)
                    {
                        mInstructionsSC.CSETTLEMENTYEAR = mSETTYPE.Substring(0, 4);
                        mInstructionsSC.NSETTLEMENTNUMBER = mSETTYPE.Substring(mSETTYPE.Length - 3);
                    }

                    mInstructionsSC.CCLIENTBOID = ReaderHelper.GetString(mDataRecord, "CCLIENTBOID");
                    mInstructionsSC.CCLIENTNAME = ReaderHelper.GetString(mDataRecord, "CCLIENTNAME");
                    mInstructionsSC.CBRANCHCODE = ReaderHelper.GetString(mDataRecord, "CBRANCHCODE");
                    mInstructionsSC.NTRANSACTION = ReaderHelper.GetInt32(mDataRecord, "NTRANSACTION");
                    mInstructionsSC.DHOLDINGDATE = ReaderHelper.GetDateTime(mDataRecord, "DDATEOFISSUE");
                    mInstructionsSC.DDATEOFEXECUTION = ReaderHelper.GetDateTime(mDataRecord, "DEXECUTIONDATE");
                    mInstructionsSC.CMARKETCODE = ReaderHelper.GetString(mDataRecord, "CMARKETTYPE");
                    mInstructionsSC.NLEDGERBALANCE = ReaderHelper.GetDouble(mDataRecord, "NLEDGERBALANCE");
                    mInstructionsSC.CLASTBILLDATE = ReaderHelper.GetString(mDataRecord, "DBILLDATE");
                    mInstructionsSC.CLASTTRANDATE = ReaderHelper.GetString(mDataRecord, "DLASTTRANDATE");
                    // Headers built here always get "0" as the old client code.
                    mInstructionsSC.COLDCLIENTCODE = "0";
                    mInstructionsSC.CTRFFROMPOOL = ReaderHelper.TryGetString(mDataRecord, "CTRFFROMPOOL", mDbColumns);
                    mInstructionsSC.CDORMANTVERIFY = ReaderHelper.GetString(mDataRecord, "CDORMANTVERIFY");
                    mInstructionsSC.CEXCHANGEID = ReaderHelper.GetString(mDataRecord, "CEXCHANGEID");
                    mInstructionsSC.CTRANSFERREASONCODE = ReaderHelper.GetString(mDataRecord, "CTRANSFERCODE");
                    mInstructionsSC.CDESCRIPTION = ReaderHelper.GetString(mDataRecord, "CDESCRIPTION");
                    mInstructionsSC.CREMARKS = ReaderHelper.TryGetString(mDataRecord, "CREMARKS", mDbColumns);
                    mInstructionsSC.CRELATIONSHIPCODE = ReaderHelper.TryGetString(mDataRecord, "CRELATIONSHIPCODE", mDbColumns);

                    mInstructionsSC.NINSTRUCTIONTYPE = ReaderHelper.GetInt32(mDataRecord, "NINSTRUCTIONTYPE");
                    mInstructionsSC.CCLIENTTELEPHONENO = ReaderHelper.TryGetString(mDataRecord, "CCLIENTTELEPHONENO", mDbColumns);
                    mInstructionsSC.CEARLYPAYINBOID = ReaderHelper.TryGetString(mDataRecord, "CEARLYPAYINBOID", mDbColumns);
                    var mConAmt = ReaderHelper.TryGetDouble(mDataRecord, "NCONSIDERATIONAMT", mDbColumns);
                    // A zero consideration amount is stored as null, so zero and absent read the
                    // same.
                    mInstructionsSC.NCONSIDERATIONAMT = (mConAmt == 0) ? null : mConAmt;
                    mInstructionsSC.CEDISSLIP = ReaderHelper.GetString(mDataRecord, "CDIGITAL");
                    mInstructionsSC.CSTAMPDUTYPAID = ReaderHelper.GetString(mDataRecord, "CSTAMPDUTYPAIDBY"); //Duty.Paid.At
                    mInstructionsSC.CEPFLAG = ReaderHelper.TryGetString(mDataRecord, "CEPFLAG", mDbColumns);
                }

                InstructionISINSC mInstructionISINSC_ = new InstructionISINSC();
                mInstructionISINSC_.CISINCODE = ReaderHelper.TryGetString(mDataRecord, "CISINCODE", mDbColumns);
                mInstructionISINSC_.CCMIDNAME = ReaderHelper.TryGetString(mDataRecord, "CCOUNTERCLIENTNAME", mDbColumns);
                mInstructionISINSC_.CISINSHORTNAME = ReaderHelper.TryGetString(mDataRecord, "CISINSHORTNAME", mDbColumns);
                mInstructionISINSC_.NQUANTITY = ReaderHelper.TryGetDouble(mDataRecord, "NQUANTITY", mDbColumns);
                mInstructionISINSC_.CCMIDBOID = ReaderHelper.TryGetString(mDataRecord, "CCOUNTERCDSLBOID", mDbColumns);
                mInstructionISINSC_.CCOUNTEREXCHANGEID = ReaderHelper.TryGetString(mDataRecord, "CCOUNTEREXCHANGEID", mDbColumns);
                mInstructionISINSC_.CCOUNTEREXCHANGE = ReaderHelper.TryGetString(mDataRecord, "CCOUNTEREXCHANGE", mDbColumns);
                mInstructionISINSC_.CCOUNTERMARKETTYPE = ReaderHelper.TryGetString(mDataRecord, "CMKTTYPE", mDbColumns);
                mInstructionISINSC_.NCLOSINGVALUE = ReaderHelper.TryGetDouble(mDataRecord, "NCLOSINGVALUE", mDbColumns);
                mInstructionISINSC_.CSETTLEMENTYEAR = ReaderHelper.TryGetString(mDataRecord, "CCOUNTERFINANCIALYEAR", mDbColumns);
                mInstructionISINSC_.NSETTLEMENTNUMBER = ReaderHelper.TryGetString(mDataRecord, "CCOUNTERSETTLEMENT", mDbColumns);
                mInstructionISINSC_.NCONAMT = ReaderHelper.TryGetDouble(mDataRecord, "NCONAMT", mDbColumns);
                mInstructionISINSC_.CFEESCODEU = ReaderHelper.TryGetString(mDataRecord, "CFEESCODE", mDbColumns);

                mInstructionISINSC_.DINSTPAYMENTDATE = ReaderHelper.TryGetDateTime(mDataRecord, "DINSTPAYMENTDATE", mDbColumns);
                // DateTime.MinValue is turned into null so that the line reads as having no
                // payment date.
                if (mInstructionISINSC_.DINSTPAYMENTDATE == Convert.ToDateTime("01/01/0001"))
                    mInstructionISINSC_.DINSTPAYMENTDATE = null;

                mInstructionISINSC_.CINSTPAYMENTMODE = ReaderHelper.TryGetString(mDataRecord, "CINSTPAYMENTMODE", mDbColumns);
                mInstructionISINSC_.CINSTPAYMENTBANKAC = ReaderHelper.TryGetString(mDataRecord, "CINSTPAYMENTBANKAC", mDbColumns);
                mInstructionISINSC_.CINSTPAYMENTBANKNAME = ReaderHelper.TryGetString(mDataRecord, "CINSTPAYMENTBANKNAME", mDbColumns);
                mInstructionISINSC_.CINSTPAYMENTBANKBRANCH = ReaderHelper.TryGetString(mDataRecord, "CINSTPAYMENTBANKBRANCH", mDbColumns);
                mInstructionISINSC_.CINSTPAYMENTTRANSFREE = ReaderHelper.TryGetString(mDataRecord, "CINSTPAYMENTTRANSFEREE", mDbColumns);
                mInstructionISINSC_.CINSTPAYMENTCHEQUENUMBER = ReaderHelper.TryGetString(mDataRecord, "CINSTPAYMENTCHEQUENUMBER", mDbColumns);

                mInstructionISINSC_.CNSDLDPID = ReaderHelper.TryGetString(mDataRecord, "CCOUNTERDPID", mDbColumns);
                mInstructionISINSC_.CNSDLDPNAME = ReaderHelper.TryGetString(mDataRecord, "CDPNAME", mDbColumns);
                mInstructionISINSC_.CNSDLCLIENTID = ReaderHelper.TryGetString(mDataRecord, "CCOUNTERBOID", mDbColumns);
                mInstructionISINSC_.NSUBTRANSACTION = ReaderHelper.GetInt32(mDataRecord, "NSUBTRANSACTION");

                // For a 13-character settlement type, each line takes its year from characters 6-9
                // and its number from the last three, overriding the counter values read above.
                // "1234567890123" gives "7890" and "123".
                if (mSETTYPE.Length == 13)
                {
                    mInstructionISINSC_.CSETTLEMENTYEAR = mSETTYPE.Substring(6, 4);
                    mInstructionISINSC_.NSETTLEMENTNUMBER = mSETTYPE.Substring(mSETTYPE.Length - 3);
                }
                mInstructionISINSC_.CUCCEXCHANGEID = ReaderHelper.TryGetString(mDataRecord, "CUCCEXCHID", mDbColumns);
                mInstructionISINSC_.CCMID = ReaderHelper.TryGetString(mDataRecord, "CUCCCMID", mDbColumns);
                mInstructionISINSC_.CTMID = ReaderHelper.TryGetString(mDataRecord, "CUCCTMCPID", mDbColumns);
                mInstructionISINSC_.CSEGMENTCODE = ReaderHelper.TryGetString(mDataRecord, "CUCCSEGMENT", mDbColumns);
                mInstructionISINSC_.CIdentifier = ReaderHelper.TryGetString(mDataRecord, "CENTITYFLAG", mDbColumns);
                mInstructionISINSC_.CUCC = ReaderHelper.TryGetString(mDataRecord, "CUCC", mDbColumns);
                mInstructionISINSC_.CCUSPAFLAG = ReaderHelper.TryGetString(mDataRecord, "CCUSPAFLAG", mDbColumns);
                mInstructionISINSC_.CCUSPABOID = ReaderHelper.TryGetString(mDataRecord, "CCUSPABOID", mDbColumns);
                mInstructionISINSC_.CCUSPADPID = ReaderHelper.TryGetString(mDataRecord, "CCUSPADPID", mDbColumns);

                mInstructionISINSC.Add(mInstructionISINSC_);


            }
            var COTRRMAND = string.Empty;
            // The header's fees code is the first line's. The list is never empty here, because a
            // set with rows yields at least one line.
            COTRRMAND = mInstructionISINSC.Select(x => x.CFEESCODEU).FirstOrDefault();
            mInstructionsSC.CFEESCODE = COTRRMAND;
            Tuple<List<InstructionISINSC>, InstructionsSC> mOutput = new Tuple<List<InstructionISINSC>, InstructionsSC>(mInstructionISINSC, mInstructionsSC);
            return mOutput;
        }

        /// <summary>
        /// Maps holding rows to ISIN, quantity, closing rate, value and status fields; returns null
        /// when there are no rows.
        /// </summary>
        private static List<InstructionBOHoldingSC> FillInstructionBOHoldingSC(DbDataReader vDbDataReader)
        {
            List<InstructionBOHoldingSC> mOutput = null;
            string[] mDbColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            if (!vDbDataReader.HasRows) return null;

            mOutput = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new InstructionBOHoldingSC
                       {
                           CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                           CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                           NHOLDINGQTY = ReaderHelper.GetDouble(dr, "NHOLDINGQTY"),
                           NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                           NVALUE = ReaderHelper.GetDouble(dr, "NVALUE"),
                           CISINSTATUS = ReaderHelper.GetString(dr, "CISINSTATUSDESC"),
                           CISINSUSPENSIONDESCRIPTION = ReaderHelper.GetString(dr, "CISINSUSPENSIONDESCRIPTION"),
                           CISINFLAG = ReaderHelper.GetString(dr, "CISINSTATUS"),
                           CISINSUSPENSIONFLAG = ReaderHelper.GetString(dr, "CISINSUSPENSIONFLAG")
                       }).ToList();

            return mOutput;
        }

        /// <summary>
        /// Maps market-type rows to file type, exchange code, description and market code; returns
        /// null when empty.
        /// </summary>
        private static List<InstructionMarketTypeSC> FillInstructionMarketTypeSC(DbDataReader vDbDataReader)
        {
            List<InstructionMarketTypeSC> mOutput = null;
            if (!vDbDataReader.HasRows) return null;

            mOutput = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new InstructionMarketTypeSC
                       {
                           NFILETYPE = ReaderHelper.GetInt32(dr, "NFILETYPE"),
                           CEXCHANGECODE = ReaderHelper.GetString(dr, "CEXCHANGECODE"),
                           CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                           CMARKETCODE = ReaderHelper.GetString(dr, "CMARKETCODE")
                       }).ToList();

            return mOutput;
        }

        /// <summary>
        /// Maps payment-mode code and description pairs; returns null when empty.
        /// </summary>
        public static List<InstructionPaymentModeSC> FillInstructionPaymentModeSC(DbDataReader vDbDataReader)
        {
            List<InstructionPaymentModeSC> mOutput = null;
            if (!vDbDataReader.HasRows) return null;

            mOutput = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new InstructionPaymentModeSC
                       {
                           CINSTPAYMENTMODE = ReaderHelper.GetString(dr, "CINSTPAYMENTMODE"),
                           CINSTPAYMENTDESC = ReaderHelper.GetString(dr, "CINSTPAYMENTDESC")
                       }).ToList();

            return mOutput;
        }

        /// <summary>
        /// Transfer reason codes reuse InstructionsSC with only the code and description filled;
        /// returns null when empty.
        /// </summary>
        public static List<InstructionsSC> FillInstructionTranReasonCodeSC(DbDataReader vDbDataReader)
        {
            List<InstructionsSC> mOutput = null;
            if (!vDbDataReader.HasRows) return null;

            mOutput = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new InstructionsSC
                       {
                           CTRANSFERREASONCODE = ReaderHelper.GetString(dr, "CTRANSFERCODE"),
                           CDESCRIPTION = ReaderHelper.GetString(dr, "CDESCRIPTION")
                       }).ToList();

            return mOutput;
        }

        #endregion Private Methods

        /// <summary>
        /// Appends one line to a daily log file under the application's base directory. The path
        /// joins log\Err\MessageLog, the file code and the date as ddMMyyyy, so each file code gets
        /// a new file each day. The line puts lcExchange directly before "Date :", then the date as
        /// dd/MM/yyyy and a 12-hour hh:mm:ss time with no AM/PM.
        /// </summary>
        private void WriteMessageLog(string lcExchange, string lcFileCode, string lcMessage)
        {
            string lcString, lcPath;
           

            lcString = lcExchange + "Date : " + System.Convert.ToDateTime(DateTime.Today.ToString()).ToString("dd/MM/yyyy") + " Time : " + System.Convert.ToDateTime(DateTime.Now.ToString()).ToString("hh:mm:ss") + " Message : " + lcMessage;

            lcPath = (AppDomain.CurrentDomain.BaseDirectory) + @"\log\Err\MessageLog" + lcFileCode + System.Convert.ToDateTime(DateTime.Today.ToString()).ToString("ddMMyyyy") + ".log";
            // Append mode creates the file when needed but not the log\Err folder, which must
            // already exist. FileShare.ReadWrite lets other readers and writers hold the file open
            // at the same time.
            FileStream mFile = System.IO.File.Open(lcPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            using (StreamWriter Writer = new StreamWriter(mFile))
            {
                Writer.WriteLine(lcString);
                Writer.Close();
            }

        }
    }
}
