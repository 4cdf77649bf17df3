/*
 * Turns the database result sets behind POA instruction screens into typed lists, packs them into
 * a ListContainer and serializes it into a ServiceResponse. GetPOAInstructionDetails reads a fixed
 * sequence of result sets from a single DAL callback: lookup lists first, then client details,
 * and, for the "U", "D" and "UV" actions, a further set holding the saved instruction header with
 * its ISIN rows. It then copies the caller's slip and POA identifiers onto that header.
 * GetImportPOAInstCSV passes a generated CSV file name to the DAL and reads two result sets,
 * accepted rows and rejected rows. Each Fill helper maps one result set and returns null when the
 * set has no rows, so callers must advance with NextResult in exactly the order the DAL emits the
 * sets.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BLL;
using DAL;
using static DAL.DALBase;
using DAL.Transactions;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;

namespace BLL.Transactions
{
    public sealed class POAInstructionBLL
    {
        /// <summary>
        /// User context handed to every DAL object this class creates; it is set only by the
        /// constructor.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public POAInstructionBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// The container's layout depends on the data: each of the first four lookup lists is added
        /// only when its result set has rows, so later entries shift forward when one is empty. The
        /// header, client details, ISIN rows and payment modes are always appended last, in that
        /// order, even when null.
        /// </summary>
        public ServiceResponse GetPOAInstructionDetails(POAInstructionSC vPOAInstructionSC, string vIUACT)
        {
            ServiceResponse mresp = null;
            ListContainer mListContainer = new ListContainer();
            // Starts as the caller's object so that actions without a saved instruction still
            // return the request's POA id and name; it is replaced only when ISIN rows are found.
            POAInstructionSC mPOAInstructionSC = vPOAInstructionSC;
            ComboBoxSource mComboBoxSource = null;
            List<POAInstructionMarketTypeSC> mPOAInstructionMarketTypeSC = null;
            List<POAInstructionISINSC> mPOAInstructionISINs = null;
            List<POAClientDetailsSC> mPOADetailList = null;
            List<POAInstructionPaymentModeSC> mPOAInstructionPaymentModeSC = null;
            new POAInstructionDAL(CurrUserObj).GetPOAINstructionDetails(vPOAInstructionSC, vIUACT, mReader =>
            {
                if (mReader.HasRows)
                {
                    mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CINSTMODEDESC", "NINSTMODE", false);
                    // The first instruction-mode entry always has its display text overwritten
                    // with "Manual", whatever the database returned for that row.
                    mComboBoxSource.FirstOrDefault().DisplayMember = "Manual";
                    mListContainer.Add(mComboBoxSource);
                }

                // NextResult is called even when the previous set was empty, so each block below
                // reads the set it expects; reordering these blocks would map columns from the
                // wrong set.
                mReader.NextResult();
                if (mReader.HasRows)
                {
                    mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CEXCHSHORTCODE", "CEXCHANGEID", false);
                    mListContainer.Add(mComboBoxSource);
                }

                mReader.NextResult();
                if (mReader.HasRows)
                {
                    mPOAInstructionMarketTypeSC = FillPOAInstructionMarketTypeSC(mReader);
                    mListContainer.Add(mPOAInstructionMarketTypeSC);

                }

                mReader.NextResult();
                if (mReader.HasRows)
                {
                    mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CDESCRIPTION", "CTRANSFERCODE", false);
                    mListContainer.Add(mComboBoxSource);
                }

                mReader.NextResult();
                // This set has no HasRows guard, so when it is empty the null returned by
                // FillPOAInstructionPaymentModeSC is still added and keeps its place in the
                // container.
                mPOAInstructionPaymentModeSC = FillPOAInstructionPaymentModeSC(mReader);
                mListContainer.Add(mPOAInstructionPaymentModeSC);

                mReader.NextResult();
                mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CRELATIONSHIPDESC", "CRELATIONSHIPCODE", false);
                mListContainer.Add(mComboBoxSource);

                mReader.NextResult();
                // Client details are only stored here and are added to the container after the
                // callback, behind the header.
                mPOADetailList = FillPOAClientDetaiList(mReader);

                // Only these three action codes read the extra result set with the saved
                // instruction; any other code leaves the ISIN list null.
                if ((vIUACT == "U" || vIUACT == "D") || vIUACT == "UV")
                {
                    mReader.NextResult();
                    var mPOAInstructionISINSCTuple = FillPOAInstructionISINSC(mReader);
                    // A null tuple means the set had no rows; an empty list is checked too. Either
                    // case goes to DALException.SendMessage, and the caller's object stays as the
                    // header.
                    if (mPOAInstructionISINSCTuple == null || mPOAInstructionISINSCTuple.Item1 == null || mPOAInstructionISINSCTuple.Item1.Count == 0)
                    {
                        DALException.SendMessage("No Details Found");
                    }
                    else
                    {
                        mPOAInstructionISINs = mPOAInstructionISINSCTuple.Item1;
                        // The header built from the first ISIN row replaces the caller's object,
                        // so the slip numbers are copied back from the request because the reader
                        // never sets them.
                        mPOAInstructionSC = mPOAInstructionISINSCTuple.Item2;
                        mPOAInstructionSC.NSLIPNO = vPOAInstructionSC.NSLIPNO;
                        mPOAInstructionSC.CSLIPNO = vPOAInstructionSC.CSLIPNO;
                        // The CMID name is looked up from the header's CMID and the exchange name,
                        // which is the third '~'-separated field of CEXCHANGEID (see
                        // GetExchangeName).
                        mPOAInstructionSC.CCMIDNAME = CheckCMIDDetails(mPOAInstructionSC.CCMIDBOID, GetExchangeName(mPOAInstructionSC.CEXCHANGEID));
                    }
                    // Moves past the set that follows the ISIN rows; nothing from it is read.
                    mReader.NextResult();
                }
            });

            if (mPOAInstructionSC != null)
            {
                // POA id and name always come from the request, even when the header was rebuilt
                // from the database.
                mPOAInstructionSC.CPOAID = vPOAInstructionSC.CPOAID;
                mPOAInstructionSC.CPOANAME = vPOAInstructionSC.CPOANAME;
            }

            mListContainer.Add(mPOAInstructionSC);
            mListContainer.Add(mPOADetailList);
            mListContainer.Add(mPOAInstructionISINs);
            mListContainer.Add(mPOAInstructionPaymentModeSC);
            // The container is passed by reference to the serializer, which builds the response
            // from it.
            mresp = BLLCompressor.Serialize(ref mListContainer);
            return mresp;
        }

        /// <summary>
        /// Delegates the CMID lookup to InstructionsDAL under the current user and returns its
        /// string unchanged.
        /// </summary>
        public string CheckCMIDDetails(string vCMID, string vExchangeID)
        {
            string mCMIDDP = string.Empty;

            InstructionsDAL mInstructionsDAL = null;

            mInstructionsDAL = new InstructionsDAL(CurrUserObj);

            mCMIDDP = mInstructionsDAL.CheckCMIDDetails(vCMID, vExchangeID);

            return mCMIDDP;
        }

        /// <summary>
        /// Returns the first two decimal digits of the value, for example 12345 gives "12345", then
        /// "12", then 12. Zero returns 0 directly; any other value must print as at least two
        /// characters, or Substring throws ArgumentOutOfRangeException.
        /// </summary>
        private int GetExchangeCode(int vValue)
        {
            if (vValue == 0)
                return 0;
            else
                return Convert.ToInt32(Convert.ToString(vValue).Substring(0, 2));
        }

        /// <summary>
        /// Returns the third '~'-separated field, for example "a~b~c" gives "c". Null, blank or "0"
        /// input returns a single space, and input with fewer than three fields throws
        /// IndexOutOfRangeException when words[2] is read.
        /// </summary>
        private string GetExchangeName(string vValue)
        {
            if (string.IsNullOrWhiteSpace(vValue) || vValue.Trim() == "0")
                return " ";

            char delimiter = '~';
            var words = vValue.Split(delimiter);
            var mExchangeName = words[2];
            return mExchangeName;
        }

        /// <summary>
        /// The given file name is replaced by whatever UploadFileBLL.GenerateCSVFile returns before
        /// it reaches the DAL. The DAL's first result set holds accepted rows and the second holds
        /// rejected rows; either list may be null when its set is empty.
        /// </summary>
        public ServiceResponse GetImportPOAInstCSV(POAInstructionSC vPOAInstructionSC, string vFileName)
        {
            ServiceResponse mresp = null;
            ListContainer mListContainer = new ListContainer();
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            List<POAInstructionISINSC> mPOADetailImportSuccessList = null;
            List<FailedPOAInstructionISINSC> mPOADetailImportFailList = null;
            new POAInstructionDAL(CurrUserObj).GetImportPOAInstCSV(vPOAInstructionSC, vFileName, mReader =>
            {
                mPOADetailImportSuccessList = FillImportPOAInstCSVSuccess(mReader);
                mReader.NextResult();
                mPOADetailImportFailList = FillImportPOAInstCSVFail(mReader);
            });

            mListContainer.AddCollection(mPOADetailImportSuccessList, mPOADetailImportFailList);

            mresp = BLLCompressor.Serialize(ref mListContainer);
            return mresp;
        }

        /// <summary>
        /// Builds one market-type entry per row, or returns null when the set has no rows.
        /// </summary>
        private static List<POAInstructionMarketTypeSC> FillPOAInstructionMarketTypeSC(DbDataReader vDbDataReader)
        {
            List<POAInstructionMarketTypeSC> mFillPOAInstructionMarketTypeSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mFillPOAInstructionMarketTypeSC =
                (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                    select new POAInstructionMarketTypeSC
                    {
                        NFILETYPE = ReaderHelper.GetInt32(dr, "NFILETYPE"),
                        CEXCHANGECODE = ReaderHelper.GetString(dr, "CEXCHANGECODE"),
                        CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                        CMARKETCODE = ReaderHelper.GetString(dr, "CMARKETCODE")
                    }
                ).ToList();

            return mFillPOAInstructionMarketTypeSC;
        }

        /// <summary>
        /// Reads the saved-instruction set. The instruction header is taken from the first row
        /// only, while every row, including the first, also yields one ISIN entry. It returns null
        /// when there are no rows; otherwise both tuple items are non-null.
        /// </summary>
        private static Tuple<List<POAInstructionISINSC>, POAInstructionSC> FillPOAInstructionISINSC(DbDataReader vDbDataReader)
        {
            POAInstructionSC mPOAInstructionSC = null;
            List<POAInstructionISINSC> mPOAInstructionISINs = null;

            if (!vDbDataReader.HasRows)
                return null;
            // Column names are read once, before the loop, and the same array is passed to every
            // TryGet call for optional columns.
            string[] cols = ReaderHelper.GetColumnNames(vDbDataReader);
            mPOAInstructionISINs = new List<POAInstructionISINSC>();

            foreach (DbDataRecord dr in vDbDataReader)
            {
                // The header is only filled while it is still null, so later rows never overwrite
                // it.
                if (mPOAInstructionSC == null)
                {
                    mPOAInstructionSC = new POAInstructionSC();
                    mPOAInstructionSC.CCMIDBOID = ReaderHelper.TryGetString(dr, "CCMID", cols);
                    mPOAInstructionSC.NINSTMODE = ReaderHelper.GetInt32(dr, "NINSTMODE");
                    string mCSETTLMENTTYPE = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE");
                    // The settlement code is split into its first four characters and its last
                    // three, for example "ABCDEFG" gives "ABCD" and "EFG". A five-character
                    // "ABCDE" gives "ABCD" and "CDE", because the two parts overlap. Codes shorter
                    // than four characters leave both fields unset.
                    if (mCSETTLMENTTYPE.Length >= 4)
                    {
                        mPOAInstructionSC.CSETTLEMENTYEAR = mCSETTLMENTTYPE.Substring(0, 4);
                        mPOAInstructionSC.NSETTLEMENTNUMBER = mCSETTLMENTTYPE.Substring(mCSETTLMENTTYPE.Length - 3);
                    }
                    mPOAInstructionSC.CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE");
                    mPOAInstructionSC.NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION");
                    mPOAInstructionSC.DHOLDINGDATE = ReaderHelper.GetDateTime(dr, "DDATEOFISSUE");
                    mPOAInstructionSC.DDATEOFEXECUTION = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE");
                    mPOAInstructionSC.CMARKETCODE = ReaderHelper.GetString(dr, "CMARKETTYPE");
                    mPOAInstructionSC.NLEDGERBALANCE = ReaderHelper.GetDouble(dr, "NLEDGERBALANCE");
                    // The bill date and last transaction date columns are read as strings, not as
                    // DateTime values.
                    mPOAInstructionSC.CLASTBILLDATE = ReaderHelper.GetString(dr, "DBILLDATE");
                    mPOAInstructionSC.CLASTTRANDATE = ReaderHelper.GetString(dr, "DLASTTRANDATE");
                    // The old client code is always fixed to "0" here, regardless of the row.
                    mPOAInstructionSC.COLDCLIENTCODE = "0";
                    mPOAInstructionSC.CTRFFROMPOOL = ReaderHelper.TryGetString(dr, "CTRFFROMPOOL", cols);
                    mPOAInstructionSC.CDORMANTVERIFY = ReaderHelper.GetString(dr, "CDORMANTVERIFY");
                    mPOAInstructionSC.CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID");
                    mPOAInstructionSC.CTRANSFERREASONCODE = ReaderHelper.GetString(dr, "CTRANSFERCODE");
                    mPOAInstructionSC.CREMARKS = ReaderHelper.TryGetString(dr, "CREMARKS", cols);

                    mPOAInstructionSC.NINSTRUCTIONTYPE = ReaderHelper.GetInt32(dr, "NINSTRUCTIONTYPE");
                    mPOAInstructionSC.CCLIENTTELEPHONENO = ReaderHelper.TryGetString(dr, "CCLIENTTELEPHONENO", cols);
                    mPOAInstructionSC.CEARLYPAYINBOID = ReaderHelper.TryGetString(dr, "CEARLYPAYINBOID", cols);
                    // A zero consideration amount becomes null; any other value is read a second
                    // time through the record extension method.
                    mPOAInstructionSC.NCONSIDERATIONAMT = ReaderHelper.TryGetDouble(dr, "NCONSIDERATIONAMT", cols) == 0D ? null : dr.TryGetDouble("NCONSIDERATIONAMT", cols);
                }

                POAInstructionISINSC mPOAInstructionISINSC = new POAInstructionISINSC();
                mPOAInstructionISINSC.CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID");
                mPOAInstructionISINSC.CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME");
                mPOAInstructionISINSC.CISINCODE = ReaderHelper.TryGetString(dr, "CISINCODE", cols);
                mPOAInstructionISINSC.CCMIDNAME = ReaderHelper.TryGetString(dr, "CCOUNTERCLIENTNAME", cols);
                mPOAInstructionISINSC.CISINSHORTNAME = ReaderHelper.TryGetString(dr, "CISINSHORTNAME", cols);
                mPOAInstructionISINSC.NQUANTITY = ReaderHelper.TryGetDouble(dr, "NQUANTITY", cols);
                mPOAInstructionISINSC.CCMIDBOID = ReaderHelper.TryGetString(dr, "CCOUNTERCDSLBOID", cols);
                mPOAInstructionISINSC.CCOUNTEREXCHANGEID = ReaderHelper.TryGetString(dr, "CCOUNTEREXCHANGEID", cols);
                mPOAInstructionISINSC.CCOUNTEREXCHANGE = ReaderHelper.TryGetString(dr, "CCOUNTEREXCHANGE", cols);
                mPOAInstructionISINSC.CCOUNTERMARKETTYPE = ReaderHelper.TryGetString(dr, "CMKTTYPE", cols);
                mPOAInstructionISINSC.NCLOSINGVALUE = ReaderHelper.TryGetDouble(dr, "NCLOSINGVALUE", cols);
                // The settlement year and number for each ISIN row come from the counter
                // financial-year and counter-settlement columns, not from the header's split
                // settlement code.
                mPOAInstructionISINSC.CSETTLEMENTYEAR = ReaderHelper.TryGetString(dr, "CCOUNTERFINANCIALYEAR", cols);
                mPOAInstructionISINSC.NSETTLEMENTNUMBER = ReaderHelper.TryGetString(dr, "CCOUNTERSETTLEMENT", cols);
                mPOAInstructionISINSC.NCONAMT = ReaderHelper.TryGetDouble(dr, "NCONAMT", cols);
                mPOAInstructionISINSC.DINSTPAYMENTDATE = ReaderHelper.TryGetDateTime(dr, "DINSTPAYMENTDATE", cols);
                mPOAInstructionISINSC.CINSTPAYMENTMODE = ReaderHelper.TryGetString(dr, "CINSTPAYMENTMODE", cols);
                mPOAInstructionISINSC.CINSTPAYMENTBANKAC = ReaderHelper.TryGetString(dr, "CINSTPAYMENTBANKAC", cols);
                mPOAInstructionISINSC.CINSTPAYMENTBANKNAME = ReaderHelper.TryGetString(dr, "CINSTPAYMENTBANKNAME", cols);
                mPOAInstructionISINSC.CINSTPAYMENTBANKBRANCH = ReaderHelper.TryGetString(dr, "CINSTPAYMENTBANKBRANCH", cols);
                mPOAInstructionISINSC.CINSTPAYMENTTRANSFREE = ReaderHelper.TryGetString(dr, "CINSTPAYMENTTRANSFEREE", cols);
                mPOAInstructionISINSC.CINSTPAYMENTCHEQUENUMBER = ReaderHelper.TryGetString(dr, "CINSTPAYMENTCHEQUENUMBER", cols);
                mPOAInstructionISINSC.CINSTPAYMENTDESC = ReaderHelper.TryGetString(dr, "CINSTPAYMENTDESC", cols);
                mPOAInstructionISINSC.CNSDLDPID = ReaderHelper.TryGetString(dr, "CCOUNTERDPID", cols);
                mPOAInstructionISINSC.CNSDLDPNAME = ReaderHelper.TryGetString(dr, "CDPNAME", cols);
                mPOAInstructionISINSC.CNSDLCLIENTID = ReaderHelper.TryGetString(dr, "CCOUNTERBOID", cols);
                mPOAInstructionISINSC.CUCCEXCHANGEID = ReaderHelper.TryGetString(dr, "CUCCEXCHID", cols);
                mPOAInstructionISINSC.CCMID = ReaderHelper.TryGetString(dr, "CUCCCMID", cols);
                mPOAInstructionISINSC.CTMID = ReaderHelper.TryGetString(dr, "CUCCTMCPID", cols);
                mPOAInstructionISINSC.CSEGMENTCODE = ReaderHelper.TryGetString(dr, "CUCCSEGMENT", cols);
                mPOAInstructionISINSC.CIdentifier = ReaderHelper.TryGetString(dr, "CENTITYFLAG", cols);
                mPOAInstructionISINSC.CUCC = ReaderHelper.TryGetString(dr, "CUCC", cols);
                mPOAInstructionISINSC.CCUSPAFLAG = ReaderHelper.TryGetString(dr, "CCUSPAFLAG", cols);
                mPOAInstructionISINSC.CCUSPABOID = ReaderHelper.TryGetString(dr, "CCUSPABOID", cols);
                mPOAInstructionISINSC.CCUSPADPID = ReaderHelper.TryGetString(dr, "CCUSPADPID", cols);
                mPOAInstructionISINs.Add(mPOAInstructionISINSC);
            }

            // Item1 holds the ISIN rows and Item2 holds the header built from the first row.
            var mFillPOAInstructionISINSC = new Tuple<List<POAInstructionISINSC>, POAInstructionSC>(mPOAInstructionISINs, mPOAInstructionSC);
            return mFillPOAInstructionISINSC;
        }

        /// <summary>
        /// Builds one client entry (BO id, name, branch) per row, or returns null when the set has
        /// no rows.
        /// </summary>
        private static List<POAClientDetailsSC> FillPOAClientDetaiList(DbDataReader vDbDataReader)
        {
            List<POAClientDetailsSC> mFillPOAClientDetaiList = null;

            if (!vDbDataReader.HasRows)
                return null;

            mFillPOAClientDetaiList =
                (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                 select new POAClientDetailsSC
                 {
                     CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                     CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                     CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE")
                 }
                ).ToList();

            return mFillPOAClientDetaiList;
        }

        /// <summary>
        /// Public and static, so it maps a payment-mode set without an instance; it returns null
        /// when the set has no rows.
        /// </summary>
        public static List<POAInstructionPaymentModeSC> FillPOAInstructionPaymentModeSC(DbDataReader vDbDataReader)
        {
            List<POAInstructionPaymentModeSC> mFillPOAInstructionPaymentModeSC = null;

            if (!vDbDataReader.HasRows)
                return null;
            mFillPOAInstructionPaymentModeSC =
                (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                 select new POAInstructionPaymentModeSC
                 {
                     CINSTPAYMENTMODE = ReaderHelper.GetString(dr, "CINSTPAYMENTMODE"),
                     CINSTPAYMENTDESC = ReaderHelper.GetString(dr, "CINSTPAYMENTDESC")
                 }
                ).ToList();

            return mFillPOAInstructionPaymentModeSC;
        }

        /// <summary>
        /// Maps the accepted import rows using plain Get calls with no column list. Several names
        /// differ between column and property: CCOUNTERBOID goes to CCMIDBOID, CNSDLBOID to
        /// CNSDLCLIENTID, and NCLOSINGRATE to NCLOSINGVALUE.
        /// </summary>
        private static List<POAInstructionISINSC> FillImportPOAInstCSVSuccess(DbDataReader vDbDataReader)
        {
            List<POAInstructionISINSC> mPOAInstructionISINs = null;

            if (!vDbDataReader.HasRows)
                return null;

            mPOAInstructionISINs =
                (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                 select new POAInstructionISINSC
                 {
                     CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                     CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                     CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                     CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                     NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                     CCMIDBOID = ReaderHelper.GetString(dr, "CCOUNTERBOID"),
                     CCMIDNAME = ReaderHelper.GetString(dr, "CCOUNTERBONAME"),
                     CNSDLDPID = ReaderHelper.GetString(dr, "CNSDLDPID"),
                     CNSDLCLIENTID = ReaderHelper.GetString(dr, "CNSDLBOID"),
                     CUCCEXCHANGEID = ReaderHelper.GetString(dr, "cuccexchid"),
                     CUCC = ReaderHelper.GetString(dr, "CUCC"),
                     CSEGMENTCODE = ReaderHelper.GetString(dr, "CUCCSEGMENT"),
                     CTMID = ReaderHelper.GetString(dr, "CUCCTMCPID"),
                     CIdentifier = ReaderHelper.GetString(dr, "CENTITYFLAG"),
                     CCUSPAFLAG = ReaderHelper.GetString(dr, "CCUSPAFLAG"),
                     CCUSPABOID = ReaderHelper.GetString(dr, "CCUSPABOID"),
                     CCMID = ReaderHelper.GetString(dr, "CUCCCMID"),
                     NCLOSINGVALUE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE")
                 }
                ).ToList();
            return mPOAInstructionISINs;
        }

        /// <summary>
        /// Maps the rejected import rows with the same column mapping as the accepted rows, plus
        /// CRECORDSTATUS and CSTATUS. The exchange id here comes from "nuccexchid" as an integer,
        /// not as a string.
        /// </summary>
        private static List<FailedPOAInstructionISINSC> FillImportPOAInstCSVFail(DbDataReader vDbDataReader)
        {
            List<FailedPOAInstructionISINSC> mPOAInstructionISINs = null;

            if (!vDbDataReader.HasRows)
                return null;

            mPOAInstructionISINs =
                (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                 select new FailedPOAInstructionISINSC
                 {
                     CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                     CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                     CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                     CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                     NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                     CCMIDBOID = ReaderHelper.GetString(dr, "CCOUNTERBOID"),
                     CCMIDNAME = ReaderHelper.GetString(dr, "CCOUNTERBONAME"),
                     CNSDLDPID = ReaderHelper.GetString(dr, "CNSDLDPID"),
                     CNSDLCLIENTID = ReaderHelper.GetString(dr, "CNSDLBOID"),
                     NUCCEXCHANGEID = ReaderHelper.GetInt32(dr, "nuccexchid"),
                     CUCC = ReaderHelper.GetString(dr, "CUCC"),
                     CSEGMENTCODE = ReaderHelper.GetString(dr, "CUCCSEGMENT"),
                     CTMID = ReaderHelper.GetString(dr, "CUCCTMCPID"),
                     CIdentifier = ReaderHelper.GetString(dr, "CENTITYFLAG"),
                     CCUSPAFLAG = ReaderHelper.GetString(dr, "CCUSPAFLAG"),
                     CCUSPABOID = ReaderHelper.GetString(dr, "CCUSPABOID"),
                     CCMID = ReaderHelper.GetString(dr, "CUCCCMID"),
                     NCLOSINGVALUE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                     CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                     CSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
                 }
                ).ToList();
            return mPOAInstructionISINs;
        }
    }
}
